/*
 * Holds one chart panel's index, two Y values and drawing objects, and copies, prints and
 * round-trips them through a binary stream. SaveBinaryWriter buffers a magic number, version, the
 * three fields, a count and each drawing object in a memory stream, then hands it to
 * LoadSave.Write. ReadBinaryReader gets the block back with LoadSave.Read and reads in the same
 * order, so the two methods must change together.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using calneVo;

namespace beeChart
{
	public partial class PanelData
	{
		public int Index;

		public double Y1;

		public double Y2;

		public List<DrawingObject> DrawingObjects = new List<DrawingObject>();

		/// <summary>
		/// Written first and checked first on read; a mismatch makes ReadBinaryReader return null
		/// instead of a panel.
		/// </summary>
		private const int MAGIC_NUMBER = 271276502;
		private const int BINARYWRITER_VERSION = 1;
		
		public PanelData()
		{
		}

		/// <summary>
		/// Deep copy: each drawing object is rebuilt through its copy constructor rather than
		/// shared by reference. A null rhs leaves the defaults.
		/// </summary>
		public PanelData(PanelData rhs)
		{
			if (rhs == null)
				return;

			Index = rhs.Index;
			Y1 = rhs.Y1;
			Y2 = rhs.Y2;

			foreach(DrawingObject Obj in rhs.DrawingObjects)
				DrawingObjects.Add(new DrawingObject(Obj));
		}
		
		private void ProtoAfterDeserialization()
		{
			if (DrawingObjects == null)
				DrawingObjects = new List<DrawingObject>();
		}


		public override string ToString() 
		{
			StringBuilder sb = new StringBuilder();
			// Invariant culture keeps the decimal separator fixed, so 1.5 prints as 1.5 whatever
			// the system locale.
			sb	.AppendLine( "Index = " + Index.ToString() )
				.AppendLine( "Y1 = " + Y1.ToString( CultureInfo.InvariantCulture ) )
				.AppendLine( "Y2 = " + Y2.ToString( CultureInfo.InvariantCulture ) )
				.AppendLine( "DrawingsObects.Count = " + DrawingObjects.Count );
			int i=0;
			foreach (DrawingObject Obj in DrawingObjects)
				sb.Append( miraFen.SerializationSupport.Ⴍ('븅', 1753475034, 15, 4) ).Append( i++ ).Append( '=' ).AppendLine( Obj.ToString() );
			return sb.ToString();
		}


		internal void SaveBinaryWriter(BinaryWriter bw)
		{
			if (bw == null)
				return;

			using (MemoryStream ms = new MemoryStream())
			{
				using (BinaryWriter pnlW= new BinaryWriter(ms))
				{
					pnlW.Write(MAGIC_NUMBER);
					
					pnlW.Write(BINARYWRITER_VERSION);
					
					pnlW.Write(Index);
					pnlW.Write(Y1);
					pnlW.Write(Y2);

					// A null list is written as count 0, which reads back as an empty list.
					int recordCount = (DrawingObjects != null ? DrawingObjects.Count : 0);
					pnlW.Write(recordCount);

					// saving Drawing objects
					if (recordCount > 0)
					{
						foreach (DrawingObject DrawObj in DrawingObjects)
						{
							SerializationSupport.Write(pnlW, DrawObj);
						}
					}
	
					// finishing writing. Put into BinaryWriter stream
					LoadSave.Write(bw, ms);	
				}
			}
		}

		
		internal static PanelData ReadBinaryReader(BinaryReader br)
		{
			if (br == null)
				return default(PanelData);

			using (MemoryStream ms = new MemoryStream())
			{
				// reads ms from BinaryReader stream.
				LoadSave.Read(br, ms);
				
				// set position as 0 to prepare to read true position.
				ms.Seek(0, SeekOrigin.Begin);
				
				using (BinaryReader pnlr = new BinaryReader(ms))
				{
					if (pnlr.ReadInt32() != MAGIC_NUMBER)
						return default(PanelData);
						
					// The version is read only to move past it; its value isn't used.
					pnlr.ReadInt32();

					PanelData pnl = new PanelData
					{
						Index	= pnlr.ReadInt32(),
						Y1		= pnlr.ReadDouble(),
						Y2		= pnlr.ReadDouble()
					};
					
					// reading drawing objects
					int NumDrawObjects = pnlr.ReadInt32();
					// A zero or negative count reads no objects. Null results are dropped, so the
					// list can hold fewer than the written count.
					if (NumDrawObjects > 0)
					{
						for (int i = 0; i < NumDrawObjects; ++i)
						{
							DrawingObject DrawObj = SerializationSupport.ReadDrawingObject(pnlr);
		
							if (DrawObj != null)
								pnl.DrawingObjects.Add(DrawObj);
						}
					}
					
					// Test Hooking Proto routine.
					pnl.ProtoAfterDeserialization();
					
					return pnl;
				}					
			}
		}
	}

}
