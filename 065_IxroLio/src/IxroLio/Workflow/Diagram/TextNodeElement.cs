/*
 * A diagram node that holds a text string and a colour, draws that text centred and trimmed with
 * an ellipsis, and writes itself to and reads itself from a binary stream. Drawing goes either
 * into the node's own rectangle or into the bounds of a clipping path, with the previous clip
 * restored afterwards. Saving puts a magic number, then the base fields, a version, the text and
 * the ARGB colour into a memory stream that is handed to the outer writer. Loading reads the
 * leading magic number and dispatches to the reader of the matching node type, so the save and
 * read methods must keep the same field order.
 */
using System;
using System.IO;
using calneVo;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace IxroLio.Workflow.Diagram
{
    [Serializable]
    public class TextNodeElement : NodeElement
    {
        /// <summary>
        /// Leading value written by SaveBinaryWriter; ReadBinaryReader compares the first Int32 of
        /// a stream against this and the other node types' magic numbers to pick the type to build.
        /// </summary>
        internal const int MAGIC_NUMBER = 1144707;
        /// <summary>
        /// Written after the base fields and before the text and colour.
        /// </summary>
        private const int BINARYWRITER_VERSION = 1;

        public string Text { get => m_text; }
        public Color TextColor { get => m_color; }

        /// <summary>
        /// Carries the colour as a 32-bit ARGB int for the binary format; a loaded colour is
        /// rebuilt with FromArgb, so it is never a named Color even if a named one was saved.
        /// </summary>
        private int Proto_m_color { get => m_color.ToArgb(); set => m_color = Color.FromArgb(value); }

        protected string m_text = string.Empty;
        protected Color m_color = NodeElement.DEFAULT_TEXT_COLOR;

        public TextNodeElement(int top, int left, int width, int height) : base(top, left, width, height) { }
        protected TextNodeElement()
        {
            m_text = string.Empty;
            m_color = NodeElement.DEFAULT_TEXT_COLOR;
        }

        /// <summary>
        /// Returns true only when the text actually changes, so assigning the same string reports
        /// no change.
        /// </summary>
        public bool setText(string value)
        {
            if (m_text == value)
                return false;

            m_text = value;
            return true;
        }

        /// <summary>
        /// Color equality also compares the name state, so a named colour and an unnamed one with
        /// the same ARGB value count as different here.
        /// </summary>
        public bool setColor(Color value)
        {
            if (m_color == value)
                return false;

            m_color = value;
            return true;
        }

        /// <summary>
        /// Clears the invalidated flag before painting the text into the node's unsigned rectangle.
        /// </summary>
        internal override void Draw(Graphics g)
        {
            IsInvalidated = false;
            DrawText(g, GetUnsignedRectangle());
        }

        /// <summary>
        /// Does nothing for null or empty text or a null Graphics; the brush, font and format are
        /// created for each call and disposed straight after.
        /// </summary>
        protected void DrawText(Graphics g, Rectangle r)
        {
            if (string.IsNullOrEmpty(m_text))
                return;

            if (g == null)
                return;

            using (SolidBrush b = new SolidBrush(m_color))
            using (Font font = new Font(Prototiper.ℜ, 9f))
            using (StringFormat sf = new StringFormat())
            {
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                sf.Trimming = StringTrimming.EllipsisCharacter;
                g.DrawString(m_text, font, b, r, sf);
            }
        }
        /// <summary>
        /// Lays the text out on the bounding box of the path's region while clipping to the path,
        /// so text wider than the shape is cut at its outline.
        /// </summary>
        protected void DrawText(Graphics g, GraphicsPath path)
        {
            if (string.IsNullOrEmpty(m_text))
                return;

            if (g == null)
                return;
            if (path == null)
                return;

            Region old_clip;
            using (Region region = new Region(path))
            {
                // Saved so the clip can be restored below; without that, later drawing on the same
                // Graphics would stay confined to this path.
                old_clip = g.Clip;
                g.SetClip(region, System.Drawing.Drawing2D.CombineMode.Replace);
                RectangleF r = region.GetBounds(g);
                using (SolidBrush b = new SolidBrush(m_color))
                using (Font font = new Font(Prototiper.ℜ, 9f))
                using (StringFormat sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    sf.Trimming = StringTrimming.EllipsisCharacter;
                    g.DrawString(m_text, font, b, r, sf);
                }

                g.Clip = old_clip;
            }
        }

        /// <summary>
        /// Writes the base fields first, then the version, the text and the colour; a null text is
        /// replaced with an empty string because BinaryWriter.Write(string) throws on null.
        /// </summary>
        internal override void INT_SaveBinaryWriter(BinaryWriter b)
        {
            if (b == null)
                return;

            base.INT_SaveBinaryWriter(b);

            if (m_text == null)
                m_text = string.Empty;

            b.Write(BINARYWRITER_VERSION);

            b.Write(m_text);
            b.Write(Proto_m_color);
        }
        /// <summary>
        /// Must read in exactly the order INT_SaveBinaryWriter writes; the version is read only to
        /// move the stream past it.
        /// </summary>
        internal override void INT_ReadBinaryReader(BinaryReader b)
        {
            if (b == null)
                return;

            base.INT_ReadBinaryReader(b);

            int binarywriter_version = b.ReadInt32();
            m_text = b.ReadString();
            Proto_m_color = b.ReadInt32();
        }

        internal override void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            using (MemoryStream m = new MemoryStream())
            using (BinaryWriter b = new BinaryWriter(m))
            {
                // The magic number comes first so ReadBinaryReader(MemoryStream) can tell which
                // node type follows.
                b.Write(MAGIC_NUMBER);
                INT_SaveBinaryWriter(b);

                bw.Write(m);
            }
        }
        internal static TextNodeElement ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;
            using (MemoryStream m = new MemoryStream())
            {
                br.Read(m);
                return ReadBinaryReader(m);
            }
        }
        internal static TextNodeElement ReadBinaryReader(MemoryStream ms)
        {
            if (ms == null)
                return null;
            
            // Rewinds so the first Int32 read is the magic number.
            if (ms.Position > 0)
                ms.Seek(0, SeekOrigin.Begin);

            // Disposing this reader with its default settings also closes ms, so the stream cannot
            // be reused after this method.
            using (BinaryReader b = new BinaryReader(ms))
            {
                TextNodeElement ret = null;
                while (true)
                {
                    // The loop body runs once: every branch either breaks or returns, and an
                    // unknown magic number returns null.
                    int magic_number = b.ReadInt32();
                    if (magic_number == TextNodeElement.MAGIC_NUMBER)
                    {
                        TextNodeElement t = new TextNodeElement();
                        t.INT_ReadBinaryReader(b);
                        ret = t;
                        break;
                    }
                    else if (magic_number == EllipseNode.MAGIC_NUMBER)
                    {
                        // The other node readers get the same stream after the magic number has
                        // been read; where they start reading is up to them.
                        ret = EllipseNode.ReadBinaryReader(ms);
                        break;
                    }
                    else if (magic_number == IntermediateNode.MAGIC_NUMBER)
                    {
                        ret = IntermediateNode.ReadBinaryReader(ms);
                        break;
                    }
                    else if (magic_number == PillNode.MAGIC_NUMBER)
                    {
                        ret = PillNode.ReadBinaryReader(ms);
                        break;
                    }
                    else if (magic_number == EndNode.MAGIC_NUMBER)
                    {
                        ret = EndNode.ReadBinaryReader(ms);
                        break;
                    }
                    else if (magic_number == StartNode.MAGIC_NUMBER)
                    {
                        ret = StartNode.ReadBinaryReader(ms);
                        break;
                    }
                    else if (magic_number == RectangleNode.MAGIC_NUMBER)
                    {
                        ret = RectangleNode.ReadBinaryReader(ms);
                        break;
                    }
                    else if (magic_number == RhomboidNode.MAGIC_NUMBER)
                    {
                        ret = RhomboidNode.ReadBinaryReader(ms);
                        break;
                    }
                    else 
                        return null;
                }
                return ret;
            }
        }
    }
}
