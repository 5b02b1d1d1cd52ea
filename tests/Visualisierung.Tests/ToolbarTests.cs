/*
 * Drives MainWindow, opened on the ramp dataset, through its toolbar actions and checks the result
 * on the window and on screen. Transfer functions are compared through Markers, which turns an
 * editor's markers into one string, so saving from one editor and loading into another can be
 * checked for equality. A file with a bad line must raise exactly one message box and leave the
 * markers as they were. Screenshots are checked by their PNG signature, their size and one sampled
 * colour, and fullscreen by border style and bounds.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using Visualisierung_BSP1;
using Visualisierung_BSP2;
using Xunit;

namespace Visualisierung.Tests
{
    /// <summary>
    /// The toolbar's fullscreen, transfer function and screenshot buttons, on the ramp dataset.
    /// </summary>
    public class ToolbarTests
    {
        private static string Markers(TransferFunction tf)
        {
            // Each marker becomes its position and ARGB value, so two strings match only for the
            // same markers in the order getColors returns them.
            return string.Join("; ", tf.getColors().Select(c => c.HistPos + " " + c.Color.ToArgb()));
        }

        [Fact]
        public void ATransferFunctionSavedFromOneEditorLoadsIntoAnother()
        {
            string file = Path.GetTempFileName();
            using (MainWindow window = Ui.Open(Dataset.WriteRamp()))
            {
                window.magTF.addColor(Color.Blue, 0.1f);
                window.magTF.addColor(Color.Red, 0.3f);
                window.magTF.addColor(Color.Red, 0.7f);
                window.saveTransferFunction(file);

                // The assertion below expects the loaded file to land in s1TF once scalar 1 is
                // selected.
                window.scalar1Radio.Checked = true;
                window.loadTransferFunction(file);
                Assert.Equal(Markers(window.magTF), Markers(window.s1TF));
                // Scalar 1 is y, drawn from top to bottom: its middle rows lie between the red markers.
                Ui.Near(Color.Red, Ui.At(Ui.Shot(window.viewer), 0.3f, 0.5f), 60);
            }
        }

        [Fact]
        public void AFileWithABadLineLeavesTheEditorAsItWas()
        {
            string file = Path.GetTempFileName();
            // The second line gives its colour as a word instead of three numbers, so the load has
            // to reject the whole file.
            File.WriteAllLines(file, new[] { "0.5 255 0 0", "0.7 red" });
            using (MainWindow window = Ui.Open(Dataset.WriteRamp()))
            {
                window.magTF.addColor(Color.Blue, 0.25f);
                string before = Markers(window.magTF);
                Assert.Equal(1, Ui.ClosingMessageBoxes(() => window.loadTransferFunction(file)));
                Assert.Equal(before, Markers(window.magTF));
            }
        }

        [Fact]
        public void AScreenshotIsAPngOfTheViewer()
        {
            string file = Path.GetTempFileName();
            using (MainWindow window = Ui.Open(Dataset.WriteRamp()))
            {
                window.saveScreenshot(file);
                Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(file).Take(4));
                using (Bitmap shot = new Bitmap(file))
                {
                    Assert.Equal(window.viewer.Size, shot.Size);
                    Ui.Near(window.magTF.getColor4HistIndex(0.2f), Ui.At(shot, 0.2f, 0.5f));
                }
            }
        }

        [Fact]
        public void FullscreenAndBackRestoresTheWindow()
        {
            using (MainWindow window = Ui.Open(Dataset.WriteRamp()))
            {
                Rectangle bounds = window.Bounds;
                window.fullscreenButton.PerformClick();
                // Pump lets the window handle the resize before its bounds are read.
                Ui.Pump();
                Assert.Equal(System.Windows.Forms.FormBorderStyle.None, window.FormBorderStyle);
                Assert.Equal(System.Windows.Forms.Screen.FromControl(window).Bounds, window.Bounds);
                window.fullscreenButton.PerformClick();
                Ui.Pump();
                Assert.Equal(bounds, window.Bounds);
            }
        }
    }
}
