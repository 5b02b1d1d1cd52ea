using System.Drawing;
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
        [Fact]
        public void OpeningADatasetDrawsTheMagnitudeThroughItsEditor()
        {
            using (MainWindow window = Ui.Open(Dataset.WriteRamp()))
            {
                Bitmap shot = Ui.Shot(window.viewer);
                Ui.Near(window.magTF.getColor4HistIndex(0.2f), Ui.At(shot, 0.2f, 0.5f));
                Ui.Near(window.magTF.getColor4HistIndex(0.7f), Ui.At(shot, 0.7f, 0.5f));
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
    }
}
