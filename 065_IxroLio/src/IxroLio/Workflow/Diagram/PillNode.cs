/*
 * Defines a diagram node that draws a pill-shaped element with text over it and saves and loads
 * itself in a binary format. The PillElement in pill draws the shape, while the inherited
 * TextNodeElement fields hold a matching copy of location, size, border, opacity and visibility,
 * which the overridden setters update together. Saving writes a type tag and the node body into a
 * memory buffer before copying it out. Loading reads that tag to decide whether a PillNode,
 * StartNode or EndNode is rebuilt.
 */
namespace IxroLio.Workflow.Diagram
{
    using App.Labels;
    using System;
    using System.Drawing;
    using System.IO;

    [Serializable]
    public class PillNode : TextNodeElement, IControllable
    {
        /// <summary>
        /// Holds the shape's own drawing state; FillColor1 and FillColor2 live only here, with no
        /// copy in the base class.
        /// </summary>
        protected PillElement pill;
        /// <summary>
        /// Not serialized, so after deserialization it is null until IControllable.GetElement
        /// creates it again.
        /// </summary>
        [NonSerialized]
        private RoundedShapeElement controller;
        internal const int MAGIC_NUMBER = 993206742;
        private const int BINARYWRITER_VERSION = 1;

        /// <summary>
        /// Builds a 100 by 100 node whose first two constructor arguments are 0.
        /// </summary>
        public PillNode()
          : this(0, 0, 100, 100)
        {
        }

        /// <summary>
        /// rec.X and rec.Y go to the first and second parameters of the four-argument constructor,
        /// in that order.
        /// </summary>
        public PillNode(Rectangle rec)
          : this(rec.X, rec.Y, rec.Width, rec.Height)
        {
        }

        public PillNode(Point l, Size s)
          : this(l.X, l.Y, s.Width, s.Height)
        {
        }

        public PillNode(int top, int left, int width, int height)
          : base(top, left, width, height)
        {
            // The pill is built from the same four values as the base, and SyncContructors then
            // copies its state back so both sides start equal.
            pill = new PillElement(top, left, width, height);
            SyncContructors();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each field is nulled after disposal, so a second Dispose call skips it instead
                // of disposing it again.
                if (pill != null)
                {
                    pill.Dispose();
                    pill = null;
                }
                if (controller != null)
                {
                    controller.Dispose();
                    controller = null;
                }
            }
            base.Dispose(disposing);
        }

        public override Color BorderColor
        {
            get
            {
                return base.BorderColor;
            }
            set
            {
                // Each setter below updates pill first and then the base; the getters read only
                // the base copy, so the two stay equal only while changes go through these
                // properties.
                pill.BorderColor = value;
                base.BorderColor = value;
            }
        }

        public Color FillColor1
        {
            get
            {
                return pill.FillColor1;
            }
            set
            {
                pill.FillColor1 = value;
            }
        }

        public Color FillColor2
        {
            get
            {
                return pill.FillColor2;
            }
            set
            {
                pill.FillColor2 = value;
            }
        }

        public override int Opacity
        {
            get
            {
                return base.Opacity;
            }
            set
            {
                pill.Opacity = value;
                base.Opacity = value;
            }
        }

        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                pill.Visible = value;
                base.Visible = value;
            }
        }

        public override Point Location
        {
            get
            {
                return base.Location;
            }
            set
            {
                pill.Location = value;
                base.Location = value;
            }
        }

        public override Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                pill.Size = value;
                base.Size = value;
            }
        }

        public override int BorderWidth
        {
            get
            {
                return base.BorderWidth;
            }
            set
            {
                pill.BorderWidth = value;
                base.BorderWidth = value;
            }
        }

        protected void SyncContructors()
        {
            // Assigns the base backing fields directly rather than through the overridden
            // properties, whose setters would write the same values back into pill.
            location = pill.Location;
            size = pill.Size;
            borderColor = pill.BorderColor;
            borderWidth = pill.BorderWidth;
            opacity = pill.Opacity;
            visible = pill.Visible;
        }

        internal override void Draw(Graphics g)
        {
            // The flag is cleared before drawing; the shape comes from pill and the text is drawn
            // into the node's rectangle after GetUnsignedRectangle.
            IsInvalidated = false;
            pill.Draw(g);
            Rectangle rec = BaseElement.GetUnsignedRectangle(new Rectangle(location.X, location.Y, size.Width, size.Height));
            DrawText(g, rec);
        }

        ConnectorLink IControllable.GetElement()
        {
            // Created lazily on the first request and then reused for every later call.
            if (controller == null)
            {
                controller = new RoundedShapeElement(this);
            }
            return controller;
        }

        internal override void INT_SaveBinaryWriter(BinaryWriter b)
        {
            if (b == null)
            {
                return;
            }
            base.INT_SaveBinaryWriter(b);
            // Writes the format version (1, matching BINARYWRITER_VERSION) after the base data and
            // before the pill data.
            ResourceText.WriteInt<BinaryWriter>(b, 1, 586, 'Ȩ');
            SerializationSupport.SavePillElement(b, pill);
        }

        internal override void INT_ReadBinaryReader(BinaryReader b)
        {
            if (b == null)
            {
                return;
            }
            base.INT_ReadBinaryReader(b);
            // Consumes the version integer so that the pill data can be read next; the order must
            // mirror INT_SaveBinaryWriter.
            LabelElementController.ReadInt<BinaryReader>(b, '.', 63);
            pill = SerializationSupport.ReadPillElement(b);
        }

        internal override void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
            {
                return;
            }
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter b = new BinaryWriter(ms))
                {
                    // The type tag comes first so ReadBinaryReader(MemoryStream) can tell this
                    // node type from StartNode and EndNode.
                    ResourceText.WriteInt<BinaryWriter>(b, 993206742, 185, 'Û');
                    INT_SaveBinaryWriter(b);
                    // Only after the whole node is buffered in ms is it handed to WriteStreamTo
                    // for output on bw.
                    ElementRenderer.WriteStreamTo<MemoryStream, BinaryWriter>(bw, ms, 'á', 128);
                }
            }
        }

        internal static PillNode ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }
            using (MemoryStream ms = new MemoryStream())
            {
                // Fills ms from br, then parses the buffered bytes with the MemoryStream overload.
                RoundedShapeElement.ReadItems<MemoryStream, BinaryReader>(br, ms, 249, 213);
                return ReadBinaryReader(ms);
            }
        }

        internal static PillNode ReadBinaryReader(MemoryStream ms)
        {
            if (ms == null)
            {
                return null;
            }
            // Rewinds to the start because the type tag is the first value in the buffer.
            ResourceText.SeekStream<Stream>(ms, 0L, SeekOrigin.Begin, 953, 'σ');
            using (BinaryReader b = new BinaryReader(ms))
            {
                int num = LabelElementController.ReadInt<BinaryReader>(b, 'ǒ', 451);
                // Known tags hand the same stream to StartNode or EndNode; any tag other than
                // those two or MAGIC_NUMBER gives null.
                if (num == 565698736)
                {
                    return EndNode.ReadBinaryReader(ms);
                }
                if (num == 746281501)
                {
                    return StartNode.ReadBinaryReader(ms);
                }
                if (num != 993206742)
                {
                    return null;
                }
                PillNode pillNode = new PillNode();
                pillNode.INT_ReadBinaryReader(b);
                return pillNode;
            }
        }

        [System.Security.SecuritySafeCritical]
        static PillNode()
        {
            RoundedShapeElement.RegisterResourceResolver();
        }
    }
}
