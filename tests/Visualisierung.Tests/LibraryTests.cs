using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Visualisierung_BSP1;
using Visualisierung_BSP2;
using Xunit;

namespace Visualisierung.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void RoundNRoundsHalvesAwayFromZero()
        {
            Assert.Equal(-1.515, Program.roundN(-1.5149, 3), 9);
            Assert.Equal(-3.0, Program.roundN(-2.5, 0), 9);
            Assert.Equal(3.0, Program.roundN(2.5, 0), 9);
        }

        [Fact]
        public void AlphaSetsAreKeptApartInTheirTextures()
        {
            TransferFunction tf = new TransferFunction();
            tf.setHistogram(new int[11]);
            tf.addAlpha(0, 0.2f, 0.5f);
            tf.CurrentAlphaPickerSet = 1;
            tf.setAlphas(1, new[] { new TFalpha(0.5f, 0.9f) });

            Assert.Equal(new[] { 0.5f }, tf.getAlphas(0).Select(a => a.HistPos));
            Assert.Equal(0.9f, tf.getAlphas(1).Single().Alpha);
            // Texel 5 of 11 sits at 0.5; RGBA, so its alpha is float 23.
            Assert.Equal(0.2f, tf.getTranferTex(0)[23], 4);
            Assert.Equal(0.9f, tf.getTranferTex(1)[23], 4);
            Assert.Equal(44, tf.getTranferTex(1).Length);

            // Loaded out of order into the set that is not shown: 0.5 lies halfway between them.
            tf.setAlphas(0, new[] { new TFalpha(0.8f, 1), new TFalpha(0.2f, 0) });
            Assert.Equal(0.5f, tf.getTranferTex(0)[23], 4);
        }

        [Fact]
        public void AnEditorSmallerThanItsMarginsGrowsBackWithItsImages()
        {
            TransferFunction tf = new TransferFunction();
            tf.setHistogram(new[] { 1, 4, 9, 4, 1 });
            tf.Size = new Size(50, 50);
            tf.Size = new Size(300, 200);
            using (Form form = new Form())
            {
                form.Controls.Add(tf);
                form.Show();
                // The gradient's right end, 11 px in from the right edge and 35 px up, is black.
                Ui.Near(Color.Black, Ui.Shot(tf).GetPixel(tf.Width - 13, tf.Height - 35), 8);
            }
        }
    }
}
