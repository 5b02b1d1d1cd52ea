using System;
using System.Reflection;
using System.Threading.Tasks;
using Visualisierung_BSP2;
using Xunit;

namespace Visualisierung.Tests
{
    /// <summary>
    /// The rules FlowViewer.CreateStreamlines rests on, read from the segment ends it leaves for
    /// drawing (normalised onto [-1, 1]). Tracing runs on a task, so that a line that never ends
    /// fails the test instead of hanging it.
    /// </summary>
    public class StreamlineTests
    {
        private static readonly float[] Axis = { 0, 1, 2, 3, 4 };

        private static Vec3[] Trace(FlowViewer viewer)
        {
            Task trace = Task.Run(() => viewer.CreateStreamlines());
            Assert.True(trace.Wait(TimeSpan.FromSeconds(20)), "the lines did not end");
            return (Vec3[])typeof(FlowViewer).GetField("linePoints", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(viewer);
        }

        private static FlowViewer Viewer(Func<float, float, float[]> values)
        {
            FlowData fd = new FlowData();
            Assert.True(fd.loadDataset(Dataset.Write(Axis, Axis, values)));
            return new FlowViewer(fd);
        }

        [Fact]
        public void LinesStopAtTheDomainsEdge()
        {
            // A diagonal flow of speed 1 leaves the 4 x 4 domain through its right and lower edges.
            FlowViewer viewer = Viewer((x, y) => new float[] { 0.8f, 0.6f, 0, x, y, 0, 0 });
            viewer.LineDT = 0.5f;
            viewer.LineLength = 100;
            foreach (bool evenly in new[] { false, true })
            {
                viewer.EvenlySpaced = evenly;
                Vec3[] points = Trace(viewer);
                Assert.NotEmpty(points);
                // One step (0.5 seeded, Dsep 1 evenly spaced) may end past the edge: 0.25 or 0.5
                // in normalised units.
                float reach = 1 + (evenly ? 0.5f : 0.25f) + 1e-4f;
                foreach (Vec3 p in points)
                {
                    Assert.InRange(p[0], -reach, reach);
                    Assert.InRange(p[1], -reach, reach);
                }
            }
        }

        [Fact]
        public void EvenlySpacedLinesKeepDtestApart()
        {
            // Lines converge on y = 2 and stop where they come closer to another line than Dtest.
            FlowViewer viewer = Viewer((x, y) => new float[] { 1, 2 - y, 0, x, y, 0, 0 });
            viewer.EvenlySpaced = true;
            viewer.Dsep = 0.5f;
            viewer.Dtest = 0.3f;
            viewer.LineMethod = true;
            Vec3[] points = Trace(viewer);
            Assert.True(points.Length > 20);

            // Every second point is a traced one; a unit of the 4 x 4 domain is 0.5 normalised.
            for (int i = 1; i < points.Length; i += 2)
                for (int j = 1; j < i; j += 2)
                    Assert.True((points[i] - points[j]).Length2D() >= 0.3f * 0.5f - 1e-4f, "points " + j + " and " + i + " are too close");
        }
    }
}
