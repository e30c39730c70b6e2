/*
 * Draws ellipse-shaped diagram elements and saves them to, and loads them from, a binary format.
 * EllipseElement fills and outlines an ellipse. EllipseNode owns an EllipseElement for the shape,
 * draws its text on top, and copies each shape property it overrides onto both the inner ellipse
 * and itself. Saving writes a leading magic number and then the element's body into a private
 * memory stream, and hands that stream to the outer writer. Loading rebuilds a memory stream,
 * checks the leading number, and fills a new instance only when the number matches.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using calneVo;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using App.Labels;
namespace IxroLio.Workflow.Diagram
{
    #region EllipseElement

    [Serializable()]
    public class EllipseElement : RectangleElement, IControllable
    {
        /// <summary>
        /// Marked NonSerialized, so after deserialization this is null until GetElement runs again.
        /// </summary>
        [NonSerialized()]
        private ElementRenderer controller = null;
        internal const int MAGIC_NUMBER = 627113525;
        private const int BINARYWRITER_VERSION = 1;
        public EllipseElement()
        {
        }
        public EllipseElement(Rectangle rec)
            : base(rec)
        {
        }
        public EllipseElement(Point l, Size s)
            : base(l, s)
        {
        }
        public EllipseElement(int top, int left, int width, int height)
            : base(top, left, width, height)
        {
        }

		protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (controller != null)
                {
                    controller.Dispose();
                    controller = null;
                }
            }
            base.Dispose(disposing);
        }

        internal override void Draw(Graphics g)
        {
            this.IsInvalidated = false;
            // The fill and the outline use this same rectangle, so both cover the same bounds.
            Rectangle rec = BaseElement.GetUnsignedRectangle(new Rectangle(location.X, location.Y, size.Width, size.Height));
            Brush brush =  this.GetBrush(rec);
            try
            {		
                // The brush is disposed in the outer finally and the pen in the inner one, so both
                // are released even if a draw call throws.
                g.FillEllipse(brush, rec);
                Pen pen = new Pen(borderColor, borderWidth);
                try
                {
                    g.DrawEllipse(pen, rec);
                }
                finally
                {
                    pen.Dispose();
                }
            }
            finally
            {
                brush.Dispose();
            }
        }

        ConnectorLink IControllable.GetElement()
        {
            // The renderer is created on the first call and reused after that.
            if (controller == null)
                controller = new ElementRenderer(this);
            return controller;
        }

        internal override void SaveBinaryWriter(BinaryWriter bw)
        {
            // A null writer writes nothing, not even the magic number.
            if (bw == null)
                return;
			
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter w = new BinaryWriter(ms))
                {
                    // The magic number comes first so that ReadBinaryReader can reject data of
                    // another type before it reads the body.
                    w.Write(MAGIC_NUMBER);
                    this.INT_SaveBinaryWriter(w);
                    bw.Write(ms);
                }				
            }
        }

        internal static EllipseElement
            ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;
            using (MemoryStream ms = new MemoryStream())
            {
                // The contents are loaded into a separate memory stream, and the MemoryStream
                // overload parses them.
                br.Read(ms);
                return ReadBinaryReader(ms);
            }
        }

        internal static EllipseElement
            ReadBinaryReader(MemoryStream ms)
        {
            if (ms == null)
                return null;
            // Rewinds the stream so the first value read is the magic number.
            ms.Seek(0, SeekOrigin.Begin);

            EllipseElement n;
            using (BinaryReader br = new BinaryReader(ms))
            {            
                // On a mismatch the method returns null and reads nothing more. Disposing the
                // BinaryReader also closes the memory stream.
                if (br.ReadInt32() != MAGIC_NUMBER)
                {
                    n = null;
                }
                else
                {
                    n = new EllipseElement();
                    n.INT_ReadBinaryReader(br);
                }
            }
            return n;
        }
    }
    #endregion

    #region EllipseNode

    [Serializable()]
    public class EllipseNode : TextNodeElement, IControllable
    {
        /// <summary>
        /// Holds the drawn shape and the only copy of the fill colours. The node's own fields
        /// repeat its bounds, border, opacity and visibility for the text and the base class.
        /// </summary>
        protected EllipseElement ellipse = null;
        [NonSerialized()]
        private ElementRenderer controller = null;
        internal const int MAGIC_NUMBER = 832537512;
        private const int BINARYWRITER_VERSION = 1;
        public EllipseNode()
            : this(0, 0, 100, 100)
        {
        }
        public EllipseNode(Rectangle rec)
            : this(rec.Location, rec.Size)
        {
        }
        public EllipseNode(Point l, Size s)
            : this(l.X, l.Y, s.Width, s.Height)
        {
        }
        public EllipseNode(int top, int left, int width, int height)
            : base(top, left, width, height)
        {
            ellipse = new EllipseElement(top, left, width, height);
            // Copies the new ellipse's values into the node's fields so that both start out equal.
            SyncContructors();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (ellipse != null)
                {
                    ellipse.Dispose();
                    ellipse = null;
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
			get{return base.BorderColor;}
			set
			{			
				// Each overridden setter writes to the ellipse and then to the base, keeping the
				// two copies in step. A setter that updated only the base would leave the ellipse
				// drawn with the old value.
				ellipse.BorderColor = value;
				base.BorderColor = value;
			}
		}
		public Color FillColor1
		{
			// The node has no fill colour fields of its own, so these read and write the ellipse
			// directly.
			get{return ellipse.FillColor1;}
			set{ellipse.FillColor1 = value;}
		}
		public Color FillColor2
		{
			get{return ellipse.FillColor2;}
			set{ellipse.FillColor2 = value;}
		}
		public override int Opacity
		{
			get{return base.Opacity;}
			set{ellipse.Opacity = value;base.Opacity = value;}
		}
		public override bool Visible
		{
			get{return base.Visible;}
			set{ellipse.Visible = value;base.Visible = value;}
		}
		public override Point Location
		{
			get{return base.Location;}
			set{ellipse.Location = value;base.Location = value;}
		}
		public override Size Size
		{
			get{return base.Size;}
			set{ellipse.Size = value;base.Size = value;}
		}
	
		public override int BorderWidth
		{
			get{return base.BorderWidth;}
			set{ellipse.BorderWidth = value;base.BorderWidth = value;}
		}

		protected void SyncContructors()
        {
            location = ellipse.Location;
            size = ellipse.Size;
            borderColor = ellipse.BorderColor;
            borderWidth = ellipse.BorderWidth;			
            opacity = ellipse.Opacity;
            visible = ellipse.Visible;
        }

        internal override void Draw(Graphics g)
        {
            this.IsInvalidated = false;
            // The ellipse is drawn first so that the text drawn next appears on top of it.
            ellipse.Draw(g);
            Rectangle rec = BaseElement.GetUnsignedRectangle(new Rectangle(location.X, location.Y, size.Width, size.Height));
            DrawText(g, rec);
        }

        ConnectorLink IControllable.GetElement()
        {
            if (controller == null)
                controller = new ElementRenderer(this);
            return controller;
        }

    
        internal override void INT_SaveBinaryWriter(BinaryWriter b)
        {
            if (b == null)
                return;
            base.INT_SaveBinaryWriter(b);
            // Writes a fixed int 1 between the base data and the ellipse. INT_ReadBinaryReader
            // reads that int and discards it, so the two methods must keep the same order.
            b.Write(1);
            SerializationSupport.SaveEllipseElement(b, ellipse);
        }

        internal override void INT_ReadBinaryReader(BinaryReader b)
        {
            if (b == null)
                return;
            base.INT_ReadBinaryReader(b);
            // Skips the int 1 that INT_SaveBinaryWriter wrote between the base data and the
            // ellipse.
            b.ReadInt32();
            // Replaces the ellipse that the constructor built with the stored one.
            ellipse = SerializationSupport.ReadEllipseElement(b);
        }
		
        internal override void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;
            // Follows the same format as EllipseElement.SaveBinaryWriter, with the node's own
            // magic number and body. The finally blocks dispose the writer and then the stream.
            MemoryStream ms = new MemoryStream();
            try
            {
                BinaryWriter w = new BinaryWriter(ms);
                try
                {
                    w.Write(MAGIC_NUMBER);
                    this.INT_SaveBinaryWriter(w);
                    bw.Write(ms);
                    
                }
                finally
                {
                    if (w != null)
                        w.Dispose();
                }
            }
            finally
            {
                if (ms != null)
                    ms.Dispose();
            }
        }

        internal static EllipseNode ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;
            using (MemoryStream ms = new MemoryStream())
            {
                br.Read(ms);
                return ReadBinaryReader(ms);
            }
        }

        internal static EllipseNode ReadBinaryReader(MemoryStream ms)
        {
            if (ms == null)
                return null;
            ms.Seek(0, SeekOrigin.Begin);

            EllipseNode n;
            BinaryReader br = new BinaryReader(ms);
            try
            {
                int specialId = br.ReadInt32();
                // A leading value of 591228133 hands the stream to
                // IntermediateNode.ReadBinaryReader instead of reading an EllipseNode body.
                if (specialId == 591228133)
                {
                    n = IntermediateNode.ReadBinaryReader(ms);                    
                }
                else if (specialId == EllipseNode.MAGIC_NUMBER)
                {
                    // The parameterless constructor first builds a 100 by 100 ellipse at 0,0.
                    // INT_ReadBinaryReader then overwrites the node's state and its ellipse.
                    n = new EllipseNode();
                    n.INT_ReadBinaryReader(br);	
                }
                else
                {
                    // An unknown leading value returns null. The finally block still disposes the
                    // reader.
                    return null;
                }
            }
            finally
            {
                if (br != null)
                    br.Dispose();
            }
            return n;
        }
    }
    #endregion
} 
