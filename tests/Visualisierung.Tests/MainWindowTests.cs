using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Visualisierung_BSP2;
using Xunit;

namespace Visualisierung.Tests
{
    /// <summary>
    /// The ramp dataset is drawn 6 x 6, so the data quad spans the viewer's width: the flow's speed
    /// (the magnitude) grows with x from left to right, scalar 1 (y) from top to bottom.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Each dataset fills the view as soon as it is open, with no redraw after it, also when
        /// it replaces another.
        /// </summary>
        [Fact]
        public void OpeningADatasetDrawsTheMagnitudeThroughItsEditor()
        {
            using (MainWindow window = Ui.Open(Dataset.WriteRamp()))
            {
                Bitmap shot = Ui.OnScreen(window.viewer);
                Ui.Near(window.magTF.getColor4HistIndex(0.2f), Ui.At(shot, 0.2f, 0.5f));
                Ui.Near(window.magTF.getColor4HistIndex(0.7f), Ui.At(shot, 0.7f, 0.5f));
                // From the last column's centre, at 11/12 of the width, to the right edge the
                // field keeps that column's value.
                Ui.Near(Ui.At(shot, 11 / 12f + 0.01f, 0.5f), Ui.At(shot, 0.995f, 0.5f), 6);

                // The speed now falls from left to right.
                window.openDataset(Dataset.Write(new float[] { 0, 1, 3, 4, 5, 6 }, new float[] { 0, 1, 2, 3, 4 }, (x, y) => new float[] { 6 - x, 0, 0, y, x, 0, 0 }));
                Ui.Pump();
                shot = Ui.OnScreen(window.viewer);
                Ui.Near(window.magTF.getColor4HistIndex(0.9f), Ui.At(shot, 0.2f, 0.5f));
                Ui.Near(window.magTF.getColor4HistIndex(0.4f), Ui.At(shot, 0.7f, 0.5f));
            }
        }

        [Fact]
        public void AFileThatIsNoDatasetKeepsTheCurrentView()
        {
            string notADataset = Path.GetTempFileName();
            File.WriteAllText(notADataset, "no flow here");
            using (MainWindow window = Ui.Open(Dataset.WriteRamp()))
            {
                FlowViewer viewer = window.viewer;
                Assert.Equal(1, Ui.ClosingMessageBoxes(() => window.openDataset(notADataset)));
                Assert.Same(viewer, window.viewer);
            }
        }

        [Fact]
        public void SwitchingTheChannelDrawsAnotherField()
        {
            using (MainWindow window = Ui.Open(Dataset.WriteRamp()))
            {
                window.scalar1Radio.Checked = true;
                Bitmap shot = Ui.Shot(window.viewer);
                Assert.True(window.s1TF.Visible);
                Assert.False(window.magTF.Visible);
                Ui.Near(Ui.At(shot, 0.2f, 0.7f), Ui.At(shot, 0.7f, 0.7f), 4);
                Assert.NotEqual(Ui.At(shot, 0.2f, 0.4f), Ui.At(shot, 0.2f, 0.7f));
                // The field is as high as the viewer is wide; its last row keeps the value of the
                // last row's centre, a twelfth of its height above its lower edge.
                int bottom = (shot.Height + shot.Width) / 2 - 3;
                Ui.Near(shot.GetPixel(shot.Width / 2, bottom - shot.Width / 12 + 6), shot.GetPixel(shot.Width / 2, bottom), 6);

                window.noneRadio.Checked = true;
                Ui.Near(Color.Black, Ui.At(Ui.Shot(window.viewer), 0.5f, 0.5f), 0);
            }
        }

        [Fact]
        public void AColourMarkerChangesTheFieldAndTheLegend()
        {
            using (MainWindow window = Ui.Open(Dataset.WriteRamp()))
            {
                window.magTF.addColor(Color.Red, 0.5f);
                Bitmap shot = Ui.Shot(window.viewer);
                Ui.Near(Color.Red, Ui.At(shot, 0.5f, 0.5f), 60);
                // The legend's colour bar is 30 px wide, 55 px from the viewer's right edge, and
                // runs from y 25 (maximum) to 205 (minimum).
                Ui.Near(Color.Red, shot.GetPixel(shot.Width - 40, 115), 60);
            }
        }

        /// <summary>
        /// The speed is the same everywhere, so the magnitude is drawn in the editor's colour at 0;
        /// scalar 1 (y) still varies. On the uneven grid, interpolated speeds differ from the
        /// vertices' in the last bits.
        /// </summary>
        [Fact]
        public void AUniformFlowOpensAndShowsItsFields()
        {
            float[] axis = { 0, 1.1f, 2.3f, 3.7f, 5.2f, 6 };
            using (MainWindow window = Ui.Open(Dataset.Write(axis, axis, (x, y) => new float[] { 1, 0, 0, y, x, 0, 0 })))
            {
                Bitmap shot = Ui.Shot(window.viewer);
                Ui.Near(window.magTF.getColor4HistIndex(0), Ui.At(shot, 0.3f, 0.5f), 4);
                Ui.Near(window.magTF.getColor4HistIndex(0), Ui.At(shot, 0.7f, 0.5f), 4);
                window.scalar1Radio.Checked = true;
                shot = Ui.Shot(window.viewer);
                Assert.NotEqual(Ui.At(shot, 0.5f, 0.3f), Ui.At(shot, 0.5f, 0.7f));
            }
        }

        /// <summary>
        /// Zoom in twice enlarges the field about the centre, so the speed shown at 0.2 of the
        /// width grows; zooming out twice brings it back. A drag of 100 px moves the field by a
        /// tenth of the viewer's width, as 500 px move it by half the width; scalar 2 (x*y + x)
        /// shows that in both directions.
        /// </summary>
        [Fact]
        public void ZoomAndDragMoveTheField()
        {
            using (MainWindow window = Ui.Open(Dataset.WriteRamp()))
            {
                Color before = Ui.At(Ui.Shot(window.viewer), 0.2f, 0.5f);
                window.zoomInButton.PerformClick();
                window.zoomInButton.PerformClick();
                Color zoomed = Ui.At(Ui.Shot(window.viewer), 0.2f, 0.5f);
                Assert.True(before.R - zoomed.R > 15, before + " then " + zoomed);
                window.zoomOutButton.PerformClick();
                window.zoomOutButton.PerformClick();
                Ui.Near(before, Ui.At(Ui.Shot(window.viewer), 0.2f, 0.5f), 4);

                window.scalar2Radio.Checked = true;
                Bitmap shot = Ui.Shot(window.viewer);
                MethodInfo raise(string name) => typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
                raise("OnMouseDown").Invoke(window.viewer, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 200, 200, 0) });
                raise("OnMouseMove").Invoke(window.viewer, new object[] { new MouseEventArgs(MouseButtons.Left, 0, 300, 300, 0) });
                Bitmap moved = Ui.Shot(window.viewer);
                float down = 0.1f * window.viewer.Width / window.viewer.Height;
                foreach (float f in new[] { 0.3f, 0.6f })
                {
                    Ui.Near(Ui.At(shot, f, f), Ui.At(moved, f + 0.1f, f + down), 4);
                }
            }
        }
    
        [Fact]
        public void ArrowsAppearOverTheFieldAndGrowWithTheirSize()
        {
            Color green = Color.FromArgb(0, 255, 0);
            using (MainWindow window = Ui.Open(Dataset.WriteRamp()))
            {
                Assert.Equal(0, Ui.Count(Ui.Shot(window.viewer), green)[0]);
                window.arrowsCheck.Checked = true;
                int small = Ui.Count(Ui.Shot(window.viewer), green)[0];
                window.arrowSize.Value = 40;
                int large = Ui.Count(Ui.Shot(window.viewer), green)[0];
                Assert.True(small > 100 && large > 2 * small, small + " then " + large);
            }
        }

        /// <summary>
        /// The flow runs along +x, so every kind of streamline is drawn as horizontal lines.
        /// </summary>
        [Fact]
        public void StreamlinesFollowTheFlow()
        {
            float[] axis = { 0, 1, 2, 3, 4, 5, 6 };
            Color green = Color.FromArgb(0, 255, 0);
            using (MainWindow window = Ui.Open(Dataset.Write(axis, axis, (x, y) => new float[] { 1 + y / 4, 0, 0, x, y, 0, 0 })))
            {
                window.noneRadio.Checked = true;
                window.lineStep.Value = 0.2m;
                void drawsHorizontalLines(string mode)
                {
                    Bitmap shot = Ui.Shot(window.viewer);
                    int[] count = Ui.Count(shot, green);
                    Assert.True(count[1] > shot.Width / 2 && count[2] < shot.Height / 10, mode + ": " + string.Join(", ", count));
                }
                window.linesCheck.Checked = true;
                drawsHorizontalLines("Euler");
                window.rungeKuttaRadio.Checked = true;
                drawsHorizontalLines("Runge-Kutta");
                window.evenlySpacedCheck.Checked = true;
                drawsHorizontalLines("evenly spaced");
            }
        }
    }
}
