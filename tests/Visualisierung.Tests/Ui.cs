using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Visualisierung_BSP2;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Visualisierung.Tests
{
    /// <summary>
    /// Drives MainWindow on the X display the tests run under and reads what it draws off the screen.
    /// </summary>
    static class Ui
    {
        public static MainWindow Open(string dataset)
        {
            MainWindow window = new MainWindow();
            window.StartPosition = FormStartPosition.Manual;
            window.Location = new Point(0, 0);
            window.Show();
            Pump();
            window.openDataset(dataset);
            Pump();
            return window;
        }

        /// <summary>
        /// Runs the action and closes every message box it opens; returns how many there were.
        /// </summary>
        public static int ClosingMessageBoxes(Action action)
        {
            int closed = 0;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (form.GetType().Name.Contains("MessageBox"))
                        {
                            form.Close();
                            closed++;
                        }
                    }
                };
                timer.Start();
                action();
            }
            return closed;
        }

        public static void Pump()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// The picture of the control as it stands on the screen, after it has drawn again.
        /// </summary>
        public static Bitmap Shot(Control control)
        {
            control.Refresh();
            Pump();
            return OnScreen(control);
        }

        /// <summary>
        /// The picture of the control as it stands on the screen, with no redraw first.
        /// </summary>
        public static Bitmap OnScreen(Control control)
        {
            Bitmap shot = new Bitmap(control.Width, control.Height);
            using (Graphics g = Graphics.FromImage(shot))
            {
                g.CopyFromScreen(control.PointToScreen(Point.Empty), Point.Empty, control.Size);
            }
            return shot;
        }

        /// <summary>
        /// The pixel at a fraction of the control's width and height.
        /// </summary>
        public static Color At(Bitmap shot, float fx, float fy)
        {
            return shot.GetPixel((int)(fx * (shot.Width - 1)), (int)(fy * (shot.Height - 1)));
        }

        /// <summary>
        /// How many pixels of the colour the picture holds: in all, in its fullest row and in its
        /// fullest column.
        /// </summary>
        public static int[] Count(Bitmap shot, Color color)
        {
            int[] rows = new int[shot.Height];
            int[] columns = new int[shot.Width];
            int all = 0;
            for (int y = 0; y < shot.Height; y++)
                for (int x = 0; x < shot.Width; x++)
                {
                    Color c = shot.GetPixel(x, y);
                    if (Math.Abs(c.R - color.R) + Math.Abs(c.G - color.G) + Math.Abs(c.B - color.B) < 60)
                    {
                        all++;
                        rows[y]++;
                        columns[x]++;
                    }
                }
            return new[] { all, rows.Max(), columns.Max() };
        }

        public static void Near(Color expected, Color actual, int tolerance = 24)
        {
            Assert.True(Math.Abs(expected.R - actual.R) <= tolerance && Math.Abs(expected.G - actual.G) <= tolerance
                && Math.Abs(expected.B - actual.B) <= tolerance, "expected " + expected + ", drawn " + actual);
        }
    }
}
