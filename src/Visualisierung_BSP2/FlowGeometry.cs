using System;
using System.IO;

namespace Visualisierung_BSP2
{
	/// <summary>
	/// The rectilinear 2D grid of a dataset: DimX*DimY vertices, vertex (i, j) at index i + j*DimX,
	/// read from the .gri file, with its bounding box and bilinear interpolation inside its cells.
	/// </summary>
	public class FlowGeometry
	{
		// Feldvariablen
		public int DimX { get; private set; }
		public int DimY { get; private set; }
		public Vec3[] GeometryData { get; private set; }
		public float MinX { get; private set; }
		public float MaxX { get; private set; }
		public float MinY { get; private set; }
		public float MaxY { get; private set; }
		public float SizeX { get { return MaxX - MinX; } }
		public float SizeY { get { return MaxY - MinY; } }

		// Methoden

		/// <summary>
		/// Reads dimX and dimY from the header ("SN4DB dimX dimY dimZ channels timesteps dt", padded
		/// with NUL) and then x, y, z of every vertex. False for another header or fewer than two
		/// vertices along an axis; a file that ends early throws.
		/// </summary>
		public bool readFromFile(string header, BinaryReader file)
		{
			if (!header.StartsWith("SN4DB"))
			{
				return false;
			}
			string[] info = header.Substring(5).Trim(' ', '\0').Split(' ');
			int dimX = Convert.ToInt32(info[0]);
			int dimY = Convert.ToInt32(info[1]);
			if (dimX < 2 || dimY < 2)
			{
				return false;
			}

			Vec3[] vertices = new Vec3[dimX * dimY];
			for (int i = 0; i < vertices.Length; i++)
			{
				vertices[i] = new Vec3(file.ReadSingle(), file.ReadSingle(), file.ReadSingle());
			}

			DimX = dimX;
			DimY = dimY;
			GeometryData = vertices;
			MinX = MinY = float.MaxValue;
			MaxX = MaxY = float.MinValue;
			foreach (Vec3 v in vertices)
			{
				MinX = Math.Min(MinX, v[0]);
				MaxX = Math.Max(MaxX, v[0]);
				MinY = Math.Min(MinY, v[1]);
				MaxY = Math.Max(MaxY, v[1]);
			}
			return true;
		}

		/// <summary>
		/// Finds the cell holding pos (x steps along the first row, y steps along the first column)
		/// and writes its four vertices and their bilinear weights. False outside the bounding box.
		/// </summary>
		public bool getInterpolationAt(Vec3 pos, int[] vtxID, float[] coef)
		{
			if (pos[0] < MinX || pos[0] > MaxX || pos[1] < MinY || pos[1] > MaxY)
			{
				return false;
			}

			int i = 0;
			while (i < DimX - 2 && GeometryData[i + 1][0] <= pos[0])
			{
				i++;
			}
			int j = 0;
			while (j < DimY - 2 && GeometryData[(j + 1) * DimX][1] <= pos[1])
			{
				j++;
			}

			float x0 = GeometryData[i][0];
			float y0 = GeometryData[j * DimX][1];
			float fx = (pos[0] - x0) / (GeometryData[i + 1][0] - x0);
			float fy = (pos[1] - y0) / (GeometryData[(j + 1) * DimX][1] - y0);

			vtxID[0] = i + j * DimX;
			vtxID[1] = i + 1 + j * DimX;
			vtxID[2] = i + (j + 1) * DimX;
			vtxID[3] = i + 1 + (j + 1) * DimX;
			coef[0] = (1 - fx) * (1 - fy);
			coef[1] = fx * (1 - fy);
			coef[2] = (1 - fx) * fy;
			coef[3] = fx * fy;
			return true;
		}

		/// <summary>
		/// Maps [0, 1] onto the bounding box: 0 gives Min, 1 gives Max.
		/// </summary>
		public Vec3 unNormalizeCoords(Vec3 pos)
		{
			return new Vec3(MinX + pos[0] * SizeX, MinY + pos[1] * SizeY);
		}
	}
}
