using System;
using System.IO;
using System.Text;

namespace Visualisierung.Tests
{
    /// <summary>
    /// Writes a dataset in the program's format: "name.gri" (40-character SN4DB header, then x, y, z
    /// of every vertex) and "name.00000.dat" (velocity x, y, z and four scalars a vertex).
    /// </summary>
    static class Dataset
    {
        public static string Write(float[] xs, float[] ys, Func<float, float, float[]> values)
        {
            string dir = Path.Combine(Path.GetTempPath(), "flowtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string grid = Path.Combine(dir, "flow.gri");
            using (BinaryWriter w = new BinaryWriter(File.Create(grid)))
            {
                w.Write(Encoding.ASCII.GetBytes(("SN4DB " + xs.Length + " " + ys.Length + " 1 4 1 0.1").PadRight(40, '\0')));
                foreach (float y in ys)
                    foreach (float x in xs)
                    {
                        w.Write(x); w.Write(y); w.Write(0f);
                    }
            }
            using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(dir, "flow.00000.dat"))))
            {
                foreach (float y in ys)
                    foreach (float x in xs)
                        foreach (float v in values(x, y))
                            w.Write(v);
            }
            return grid;
        }

        /// <summary>
        /// 6 x 6 vertices with uneven spacing in x over [0, 6] x [0, 4]; the flow runs along +x
        /// with speed x, scalar 1 is y, scalar 2 is x*y + x.
        /// </summary>
        public static string WriteRamp()
        {
            return Write(new float[] { 0, 1, 3, 4, 5, 6 }, new float[] { 0, 0.5f, 1, 2, 3, 4 },
                (x, y) => new float[] { x, 0, 0, y, x * y + x, 1, 2 });
        }
    }
}
