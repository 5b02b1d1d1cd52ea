using System;
using System.IO;
using System.Linq;
using System.Text;
using Visualisierung_BSP2;
using Xunit;

namespace Visualisierung.Tests
{
    public class FlowDataTests
    {
        private static FlowData Load()
        {
            FlowData fd = new FlowData();
            Assert.True(fd.loadDataset(Dataset.WriteRamp()));
            return fd;
        }

        [Fact]
        public void LoadsChannelsBoundsAndInterpolatesBilinearly()
        {
            // Opened by its data file, as the open dialog allows.
            FlowData fd = new FlowData();
            Assert.True(fd.loadDataset(Path.ChangeExtension(Dataset.WriteRamp(), ".00000.dat")));
            FlowGeometry g = fd.Geometry;

            Assert.Equal(new float[] { 0, 6, 0, 4 }, new[] { g.MinX, g.MaxX, g.MinY, g.MaxY });
            // Vertex (2, 3) lies at x 3, y 2: velocity x is x, scalar 1 is y, scalar 2 is x*y + x.
            Assert.Equal(3f, fd.getChannel(0).getValue(2 + 3 * 6));
            Assert.Equal(2f, fd.getChannel(3).getValue(2 + 3 * 6));
            Assert.Equal(9f, fd.getChannel(4).getValue(2 + 3 * 6));
            // Inside the cell x 1..3, y 1..2 the bilinear value of x*y + x is exact; outside it is 0.
            Assert.Equal(2.2f * 1.5f + 2.2f, fd.getChannel(4).getValue(new Vec3(2.2f, 1.5f)), 4);
            Assert.Equal(0f, fd.getChannel(4).getValue(new Vec3(6.5f, 1f)));
        }

        [Fact]
        public void ChannelCallsWorkOnTheLoadedGrid()
        {
            FlowData fd = Load();

            int xChannel = fd.createChannelGeometry(0);
            Assert.Equal(7, xChannel);
            Assert.Equal(3f, fd.getChannel(xChannel).getValue(2 + 3 * 6));
            fd.deleteChannel(xChannel);
            Assert.Null(fd.getChannel(xChannel));
            Assert.Equal(xChannel, fd.createChannel());

            // Scalar 1 is y, six vertices a row: rows y 0 and 0.5 both round into the first class.
            Assert.Equal(new[] { 12, 6, 6, 6, 6 }, fd.getChannel(3).getHistogram(5));
            // Channel 5 is 1 everywhere: its value maps to 0 and all 36 fall into the first class.
            Assert.Equal(0f, fd.getChannel(5).normalizeValue(1));
            Assert.Equal(new[] { 36, 0, 0, 0, 0 }, fd.getChannel(5).getHistogram(5));
            // The normalised centre is x 3, y 2.
            Assert.Equal(9f, fd.getChannel(4).getValueNormPos(0.5f, 0.5f), 4);
        }

        [Fact]
        public void LoadRefusesAForeignHeaderAndThrowsOnAShortGrid()
        {
            // loadDataset leaves the grid file open on both paths, so each case has its own.
            string grid = Dataset.WriteRamp();
            byte[] bytes = File.ReadAllBytes(grid);
            Encoding.ASCII.GetBytes("XXXXX").CopyTo(bytes, 0);
            File.WriteAllBytes(grid, bytes);
            Assert.False(new FlowData().loadDataset(grid));

            grid = Dataset.WriteRamp();
            File.WriteAllBytes(grid, File.ReadAllBytes(grid).Take(100).ToArray());
            Assert.Throws<EndOfStreamException>(() => new FlowData().loadDataset(grid));
        }
    }
}
