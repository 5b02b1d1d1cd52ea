/*
 * Holds a flow dataset as up to 16 FlowChannel slots that share one FlowGeometry, with a free flag
 * tracking each slot. loadDataset reads the geometry file and parses the channel and timestep
 * counts from its 40-character header. It then reads interleaved floats from the data file and
 * places each channel, plus three more for the geometry, into the first free slots. Further
 * channels can be derived from the geometry coordinates or as vector magnitudes of existing
 * channels. Every creation goes through createChannel, and slots return to the pool through
 * deleteChannel.
 */
using System;
using System.IO;

namespace Visualisierung_BSP2
{
	public class FlowData
	{
		private const int max_channels = 16;
		private bool loaded;
		private int timesteps;

		// Feldvariablen
		bool[] freeChannel;
		/// <summary>
		/// Indexed by slot; an entry is non-null exactly while its freeChannel flag is false.
		/// </summary>
		FlowChannel[] channels;

		// Konstruktor
		public FlowData()
		{
			this.Geometry = new FlowGeometry();
			this.channels = new FlowChannel[max_channels];
			this.freeChannel = new bool[max_channels];
			for (int i = 0; i < max_channels; ++i)
			{
				this.channels[i] = null;
				this.freeChannel[i] = true;
			}
		}

		// Destruktor
		~FlowData()
		{
			// Releases every occupied slot during finalization.
			for (int i = 0; i < max_channels; ++i)
			{
				if (false == this.freeChannel[i])
				{
					deleteChannel(i);
				}
			}
		}

		/// <summary>
		/// Derives "&lt;base&gt;.gri" and "&lt;base&gt;.00000.dat" from any extension (the data
		/// file's ".00000.dat" included), reads the geometry, then splits the interleaved float
		/// data into channels. Returns false only when the geometry read fails; I/O and parse
		/// errors throw.
		/// </summary>
		public bool loadDataset(string filename)
		{
			BinaryReader gridFile = null;
			BinaryReader gridData = null;
			string header;
			string filenameGrid;
			string filenameData;

			// Example: "flow.00000.dat" first loses ".dat" and then ".00000", leaving "flow";
			// "flow.gri" likewise loses ".gri".
			int extIndex = filename.LastIndexOf(".");
			if (extIndex != -1)
			{
				filename = filename.Substring(0, extIndex);
			}
			if (filename.EndsWith(".00000"))
				filename = filename.Substring(0, filename.Length - 6);
			filenameGrid = filename + ".gri";
			filenameData = filename + ".00000.dat";

			Console.WriteLine("- Loading grid file '" + filenameGrid + "' ... ");

			gridFile = new BinaryReader(File.OpenRead(filenameGrid));
			// The header is the first 40 characters; the geometry reader continues from the same
			// stream after it.
			header = new string(gridFile.ReadChars(40));
			if (false == this.Geometry.readFromFile(header, gridFile))
			{
				gridFile.Close();
				return false;
			}
			gridFile.Close();


			// parse informations
			int nIndex = header.IndexOf("\0") - 6;
			if (nIndex < 0)
			{
				nIndex = (header.Length - 6);
			}

			string info = header.Substring(6, nIndex).Trim();

			// The first three numbers are parsed only to step past them, and a non-numeric one
			// throws FormatException. The fourth number is the channel count and the fifth is the
			// timestep count.
			Convert.ToInt32(info.Substring(0, info.IndexOf(" ")));
			info = info.Substring(info.IndexOf(" ") + 1).Trim();
			Convert.ToInt32(info.Substring(0, info.IndexOf(" ")));
			info = info.Substring(info.IndexOf(" ") + 1).Trim();
			Convert.ToInt32(info.Substring(0, info.IndexOf(" ")));
			info = info.Substring(info.IndexOf(" ") + 1).Trim();
			int numChannels = Convert.ToInt32(info.Substring(0, info.IndexOf(" ")));
			info = info.Substring(info.IndexOf(" ") + 1).Trim();
			this.timesteps = Convert.ToInt32(info.Substring(0, info.IndexOf(" ")));
			if (-1 != info.IndexOf(" "))
				info = info.Substring(info.IndexOf(" ") + 1);
			Convert.ToSingle(info);

			Console.WriteLine("Channels: {0}\nTimesteps: {1}\n", numChannels, this.timesteps);

			Console.WriteLine("- Loading grid file '" + filenameData + "' ... ");
			gridData = new BinaryReader(File.OpenRead(filenameData));
			// 3 channels more for the geometry
			numChannels += 3;
			int[] chan = new int[numChannels];

			// Values arrive interleaved, with all channels of one grid point together, so the
			// buffer holds numChannels × DimX × DimY floats, read four bytes at a time.
			float[] tempData = new float[numChannels * this.Geometry.DimX * this.Geometry.DimY];
			for (int i = 0; i < numChannels * this.Geometry.DimX * this.Geometry.DimY; ++i)
			{
				tempData[i] = BitConverter.ToSingle(gridData.ReadBytes(4), 0);
			}
			gridData.Close();

			for (int channel = 0; channel < numChannels; ++channel)
			{
				// Each channel takes the next free slot and copies its values out of the
				// interleaved buffer, given the channel count and its own position within each
				// group.
				chan[channel] = this.createChannel();
				this.channels[chan[channel]].copyValues(tempData, numChannels, channel);
			}

			return true;
		}

		public int NumTimesteps
		{
			get
			{
				return this.timesteps;
			}
		}

		// Methoden
		public int createChannel()
		{
			int c;
			// find free channel
			for (c = 0; c < max_channels && this.freeChannel[c] == false; ++c) ;
			if (c < max_channels)
			{
				Console.WriteLine("Creating channel at " + c + " ... ");
				this.channels[c] = new FlowChannel(this.Geometry);
				this.freeChannel[c] = false;
				return c;
			}
			else
			{
				Console.WriteLine("There is no free channel slot!");
				// All 16 slots are in use.
				return -1;
			}
		}


		public void deleteChannel(int i)
		{
			// delete channel
			if (false == this.freeChannel[i])
			{
				Console.WriteLine("Deleting channel at " + i + " ... ");
				this.channels[i] = null;
				this.freeChannel[i] = true;
			}
			else
			{
				Console.WriteLine("Tried to delete a non-existing channel at " + i + ".");
			}
		}

		public FlowChannel getChannel(int i)
		{
			return this.channels[i];
		}


		public int createChannelGeometry(int dimension)
		{
			int dataChannel = this.createChannel();
			// Packs the three per-point geometry components in triples, so copying with 3 per
			// group and position dimension (0, 1 or 2) extracts one component.
			float[] values = new float[this.Geometry.GeometryData.Length * 3];
			for(int i = 0; i < this.Geometry.GeometryData.Length; i++)
			{
				values[i * 3] = this.Geometry.GeometryData[i][0];
				values[i * 3 + 1] = this.Geometry.GeometryData[i][1];
                values[i * 3 + 2] = this.Geometry.GeometryData[i][2];
			}
			channels[dataChannel].copyValues(values, 3, dimension);
			return dataChannel;
		}

		public int createChannelVectorLength(int chX, int chY, int chZ)
		{
			// A negative chZ selects the two-dimensional magnitude.
			if (chZ >= 0)
			{
				return createChannelVectorLength(this.getChannel(chX), this.getChannel(chY), this.getChannel(chZ));
			}
			else
			{
				return createChannelVectorLength(this.getChannel(chX), this.getChannel(chY), null);
			}
		}

		public int createChannelVectorLength(FlowChannel chX, FlowChannel chY, FlowChannel chZ)
		{
			int dataChannel = this.createChannel();
			if (null != chZ)
			{
				// Computes the Euclidean length per grid point; for example, components (3, 4)
				// give 5 in 2D and (2, 3, 6) give 7 in 3D.
				for (int n = 0; n < this.Geometry.DimX * this.Geometry.DimY; ++n)
				{
					channels[dataChannel].setValue(n, (float)Math.Sqrt(chX.getValue(n) * chX.getValue(n)
					                                                   + chY.getValue(n) * chY.getValue(n)
					                                                   + chZ.getValue(n) * chZ.getValue(n)));
				}
			}
			else
			{
				for (int n = 0; n < this.Geometry.DimX * this.Geometry.DimY; ++n)
				{
					channels[dataChannel].setValue(n, (float)Math.Sqrt(chX.getValue(n) * chX.getValue(n)
					                                                   + chY.getValue(n) * chY.getValue(n)));
				}
			}
			return dataChannel;
		}

		public FlowGeometry Geometry
		{
			get;
			set;
		}
	}
}
