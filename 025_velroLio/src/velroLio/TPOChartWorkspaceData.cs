/*
 * Stores a workspace record (a Guid, TPO options and a chart selection) in a binary format. Saving
 * writes a magic number, a format version and the three fields into a memory buffer, then passes
 * that buffer to the outer writer in one call. Reading fills a buffer from the outer reader,
 * rewinds it and reads the fields back in the same order, so both methods must change together.
 */
using System;
using System.IO;

namespace velroLio
{
	[Serializable]
	public class TPOChartWorkspaceData
	{
		/// <summary>
		/// Stays empty until assigned; it is saved as its 16-byte array form.
		/// </summary>
		public System.Guid Id = System.Guid.Empty;

		public TPOOptions options;
		public DataFeed.ChartSelection selection;

		#region Binary serialization
		private const int MAGIC_NUMBER = 670339605;
		private const int BINARYWRITER_VERSION = 1;
		internal void SaveBinaryWriter(BinaryWriter bw)
		{
			if(bw == null)
				return;
			using(MemoryStream ms = new MemoryStream()) 
			{
				using(BinaryWriter w = new BinaryWriter(ms))		
				{
					w.Write(MAGIC_NUMBER);
					w.Write(BINARYWRITER_VERSION);
					
					w.Write(Id.ToByteArray());
					SerializationSupport.WriteOptions(w, options);
					TPOPointInfo.WriteSelection<BinaryWriter, DataFeed.ChartSelection>(w, selection, 'ʉ', 762);
				}
				calneVo.LoadSave.Write(bw, ms);
			}
		}

		internal static TPOChartWorkspaceData ReadBinaryReader(BinaryReader br)
		{
			if(br == null)
				return null;
			using(MemoryStream ms = new MemoryStream()) 
			{
				App.Formatting.TpoOptionsPanel2.ReadData<MemoryStream, BinaryReader>(br, ms, 683, 674);
				// Rewinds so reading starts at the magic number rather than wherever filling left
				// the position.
				ms.Seek(0, System.IO.SeekOrigin.Begin);
				using(BinaryReader r = new BinaryReader(ms))
				{
					int magic;
					magic = SerializationSupport.ReadInt<BinaryReader>(r, 185, 226);
					// A mismatch yields null instead of an exception, the same result as a null
					// reader.
					if(magic != MAGIC_NUMBER)
						return null;
					int version;
					version = SerializationSupport.ReadInt<BinaryReader>(r, 679, 764);

					TPOChartWorkspaceData data = new TPOChartWorkspaceData();
					data.Id = new System.Guid(Quadrant.ReadByteArray<BinaryReader>(r, 16, 615, 'ɛ'));
					data.options = SerializationSupport.ReadOptions(r);
					data.selection = TPOChart.ReadChartSelection<BinaryReader>(r, '<', 20);
					return data;
				}
			}
		}

		#endregion
	}
}
