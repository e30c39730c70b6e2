/*
 * A pill-shaped diagram node whose constructors all lead to the four-integer one, which creates
 * its PillElement, calls SyncContructors and sets the node's starting text. Saving writes
 * MAGIC_NUMBER and then the inherited fields into a private memory stream, which is handed to the
 * outer writer. Loading fills a memory stream from the outer reader, rewinds it, checks the magic
 * number and fills a fresh default node from the remaining bytes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using App.Labels;

namespace IxroLio.Workflow.Diagram
{
	[Serializable()]
	public class EndNode : PillNode
	{
		/// <summary>
		/// Written first in each saved block and checked first on load; a block that starts with
		/// any other value makes loading return null.
		/// </summary>
		internal const int MAGIC_NUMBER = 0x21B7E0B0;
		private const int BINARYWRITER_VERSION = 1;

		/// <summary>
		/// The default node sits at 0,0 with a 100 by 100 size.
		/// </summary>
		public EndNode() : this(0,0,100,100)
		{
		}

		public EndNode(Rectangle rec) : this(rec.Location,rec.Size)
		{
		}
        
		public EndNode(Point l, Size s) : this(l.X,l.Y,s.Width,s.Height)
		{
		}
        
		public EndNode(int top, int left, int width, int height):base(top,left,width,height)
		{
			pill = new PillElement(top,left,width,height);
			
			SyncContructors();
			
			m_text = Designer.DecodeString(typeof(RhomboidNode), 4, 1693385570);
		}
        #region Binary Serialization
        internal override void SaveBinaryWriter(BinaryWriter bw)
		{
			if (bw == null)
				return;

			using (MemoryStream ms = new MemoryStream())
			using (BinaryWriter b = new BinaryWriter(ms))
			{
                b.Write(MAGIC_NUMBER);
                INT_SaveBinaryWriter(b);
                ElementRenderer.WriteStreamTo(bw, ms, '\u0335', 852);
            }
			return;
		}

		internal static EndNode ReadBinaryReader(BinaryReader br) 
		{
			if (br == null) 
				return null;

			using (MemoryStream ms = new MemoryStream())
			{
                RoundedShapeElement.ReadItems(br, ms, 367, 323);
                return ReadBinaryReader(ms);
            }			
		}

		internal static EndNode ReadBinaryReader(MemoryStream ms) 
		{
			if (ms == null) 
				return null;
			// Rewind so the magic number is read from the first byte, whatever position the stream
			// was left at.
			ms.Seek(0, SeekOrigin.Begin);
			using (BinaryReader b = new BinaryReader(ms))
			{
                if (b.ReadInt32() != MAGIC_NUMBER)
					return null;
				
				// A default node is built first and its fields are then replaced by the stored
				// ones.
				EndNode node = new EndNode();
				node.INT_ReadBinaryReader(b);
				return node;
            }
		}
        #endregion
    }
}
