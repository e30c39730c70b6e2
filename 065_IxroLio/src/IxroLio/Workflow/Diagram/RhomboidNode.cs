using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security;
using System.Windows.Forms;
using System.IO;
using calneVo;
using App.Labels;
using IxroLio.Workflow.Diagram.Resources;

namespace IxroLio.Workflow.Diagram {
    /// <summary>
    /// Represents a rhomboid shape.
    /// </summary>
    [Serializable]
    public partial class RhomboidNode : TextNodeElement, IControllable {
        
        #region Fields (3)
        protected RhomboidElement rhomboid;
        /// <summary>
        /// Not serialized. GetElement recreates it on first use after loading.
        /// </summary>
        [NonSerialized]
        private DecisionElement controller;
        protected LabelElement label = new LabelElement();
        #endregion Fields

        /// <summary>
        /// Handlers are not serialized, so a deserialized node has no tooltip subscribers.
        /// </summary>
        [field: NonSerialized]
        public event OnTooltipNeededDelegate OnTooltipNeeded;

        public string FireOnTooltipNeeded() {
            // With several handlers, only the last handler's return value is returned. With none,
            // the result is an empty string.
            if (OnTooltipNeeded != null) {
                return OnTooltipNeeded(this);
            }
            return String.Empty;
        }

        #region Constructors (5)

        /// <summary>
        /// Creates a new instance of the RhomboidNode class.
        /// </summary>
        public RhomboidNode() : this(0, 0, 100, 100) { }

        /// <summary>
        /// Creates a new instance of the RhomboidNode class.
        /// </summary>
        /// <param name="location">The location of the node.</param>
        /// <param name="size">The size of the node.</param>
        public RhomboidNode(Point location, Size size) :
            this(location.X, location.Y, size.Width, size.Height) { }
        

        /// <summary>
        /// Creates a new instance of the RhomboidNode class.
        /// </summary>
        /// <param name="top">The top coord of the node.</param>
        /// <param name="left">The left coord of the node.</param>
        /// <param name="width">The width of the node.</param>
        /// <param name="height">The height of the node.</param>
        public RhomboidNode(int top, int left, int width, int height) : base(top, left, width, height) {
            rhomboid = new RhomboidElement(top, left, width, height);
            // The base constructor stored its own copies. This makes them match the shape built
            // from the same coordinates.
            SyncContructors();
        }

        /// <summary>
        /// Creates a rectangular node at the coords contained in the rectangle rec.
        /// </summary>
        /// <param name="rec"></param>
        public RhomboidNode(Rectangle rec) : this(rec.Location, rec.Size) { }
        #endregion Constructors

        #region Overrides of BaseElement (19)

        /// <summary>
        /// Releases the unmanaged resources used by the Shape and optionally
        /// releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources;
        /// false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Each field is nulled after disposal, so a second Dispose call skips it.
                if (rhomboid != null) {
                    rhomboid.Dispose();
                    rhomboid = null;
                }

                if (label != null) {
                    label.Dispose();
                    label = null;
                }
                if (controller != null) {
                    controller.Dispose();
                    controller = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets or sets the border color for this node.
        /// </summary>
        public override Color BorderColor {
            get { return base.BorderColor; }
            // The value is mirrored into the shape, which does the drawing, and into the base,
            // which the getter reads. Both copies must be set to stay in step.
            set {
                rhomboid.BorderColor = value;
                base.BorderColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the color used to fill the first node.
        /// </summary>
        /// <value>A Color Structure</value>
        public Color FillColor1 {
            // The fill colours are held only by the shape, with no base copy.
            get { return rhomboid.FillColor1; }
            set { rhomboid.FillColor1 = value; }
        }

        /// <summary>
        /// Gets or sets the color used to fill the second node.
        /// </summary>
        public Color FillColor2 {
            get {
                return rhomboid.FillColor2;
            }
            set { rhomboid.FillColor2 = value; }
        }

        /// <summary>
        /// Gets or sets the opacity for the node.
        /// </summary>
        public override int Opacity {
            get { return base.Opacity; }
            set {
                rhomboid.Opacity = value;
                base.Opacity = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the element
        /// is visible.
        /// </summary>
        public override bool Visible {
            get { return base.Visible; }
            set {
                rhomboid.Visible = value;
                base.Visible = value;
            }
        }

        /// <summary>
        /// Gets or sets the location of the element.
        /// </summary>
        public override Point Location {
            get { return base.Location; }
            set {
                rhomboid.Location = value;
                base.Location = value;
            }
        }

        /// <summary>
        /// Gets or sets the size of the element.
        /// </summary>
        public override Size Size {
            get { return base.Size; }
            set {
                rhomboid.Size = value;
                base.Size = value;
            }
        }

        /// <summary>
        /// Gets or sets the borderWidth for this node.
        /// </summary>
        public override int BorderWidth {
            get { return base.BorderWidth; }
            set {
                rhomboid.BorderWidth = value;
                base.BorderWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the label associated with the node.<br/>
        /// Note that this property overrides the Text property.
        /// </summary>
        public virtual LabelElement Label {
            get { return label; }
            set {
                label = value;
                OnAppearanceChanged(EventArgs.Empty);
            }
        }
        #endregion Overrides of BaseElement

        #region Additional Methods (7)

        /// <summary>
        /// Sync inherited members for base constructors.
        /// </summary>
        private void SyncContructors() {
            // Fields are assigned directly rather than through the overridden setters, so the base
            // copies take the shape's values without each setter writing the same value back into
            // the shape.
            location = rhomboid.Location;
            size = rhomboid.Size;

            borderColor = rhomboid.BorderColor;
            borderWidth = rhomboid.BorderWidth;

            opacity = rhomboid.Opacity;
            visible = rhomboid.Visible;
        }

        #region IControllable Members

        /// <summary>
        /// Draws the RhomboidNode to the specified surface.
        /// </summary>
        internal override void Draw(Graphics g) {
            // The flag is cleared before painting begins.
            IsInvalidated = false;
            rhomboid.Draw(g);

            //-- Dibuja el texto
            Rectangle r = GetUnsignedRectangle(
                new Rectangle(location, size));
            //-- Puntos de referencía
            int midWidth = r.Left + (int)Math.Round(r.Width / 2.0f);
            // Math.Round rounds halves to even. With Left 10 and Width 101, half is 50.5, which
            // rounds to 50, so midWidth is 60. With Width 103, half is 51.5, which rounds to 52.
            int midHeight = r.Top + ((int) Math.Round(r.Height / 2.0f));
            Point[] points = new Point[4];
            // The points run top, right, bottom, left, so the text is laid out inside the diamond
            // rather than the bounding box.
            points[0] = new Point(midWidth, r.Top);
            points[1] = new Point(r.Right, midHeight);
            points[2] = new Point(midWidth, r.Bottom);
            points[3] = new Point(r.Left, midHeight);
            //-- Dibuja el texto
            GraphicsPath path = new GraphicsPath();
            try {
                path.AddPolygon(points);
                path.CloseAllFigures();
                DrawText(g, path);
            } finally {
                if (path != null) path.Dispose();
            }
        }

        /// <summary>
        /// Get the controller for this element.
        /// </summary>
        /// <returns>The controller of this element, created on first use.</returns>
        ConnectorLink IControllable.GetElement() {
            // Created lazily and then reused, so every caller gets the same controller until
            // Dispose clears it.
            if (controller == null)
                controller = new DecisionElement(this);
            return controller;
        }

        #endregion

        #region Methods of binary serialization

        /// <summary>
        /// Magic number for start object.
        /// </summary>
        internal const int MAGIC_NUMBER = 99675708;

        /// <summary>
        /// Version of BinaryWriter format.
        /// </summary>
        private const int BINARYWRITER_VERSION = 1;

        /// <summary>
        /// Save object to a BinaryWriter.
        /// </summary>
        /// <param name="bw">BinaryWriter to use.</param>
        internal override void SaveBinaryWriter(BinaryWriter bw) {
            // A null writer writes nothing and raises no error.
            if (bw == null) return;
            // The record is built in its own stream and handed to bw as one byte block.
            // ReadByteArrayTo takes that block back whole.
            using (MemoryStream msTemp = new MemoryStream())
            using (BinaryWriter bwTemp = new BinaryWriter(msTemp)) {
                // The field order is magic number, base data, version, shape, label.
                // ReadBinaryReader(MemoryStream) reads in exactly this order, so both must change
                // together.
                bwTemp.Write(MAGIC_NUMBER);
                INT_SaveBinaryWriter(bwTemp);
                bwTemp.Write(BINARYWRITER_VERSION);

                //-- Guarda información del objeto actual
                SerializationSupport.SaveRhomboidElement(bwTemp, rhomboid);
                SerializationSupport.SaveLabelElement(bwTemp, label);

                //-- Guarda los bytes en bw
                bw.Write(msTemp);
            }
        }

        /// <summary>
        /// Read object from a BinaryReader.
        /// </summary>
        /// <param name="br">BinaryReader to use.</param>
        internal static RhomboidNode ReadBinaryReader(BinaryReader br) {
            // A null reader yields null, the same as a bad record.
            if (br == null) return null;
            using (MemoryStream msTemp = new MemoryStream()) {
                br.Read(msTemp);
                return ReadBinaryReader(msTemp);
            }
        }

        /// <summary>
        /// Read object from a MemoryStream.
        /// </summary>
        /// <param name="msTemp">MemoryStream to use.</param>
        internal static RhomboidNode ReadBinaryReader(MemoryStream msTemp) {
            if (msTemp == null) return null;
            // Rewinds first, because a stream just filled by ReadByteArrayTo is positioned at its
            // end.
            msTemp.Seek(0, SeekOrigin.Begin);
            // Disposing this reader also closes msTemp, so a stream passed in by the caller cannot
            // be used after this call.
            using (BinaryReader br = new BinaryReader(msTemp)) {
                // A record with the wrong magic number yields null rather than an exception. The
                // stream is left four bytes in.
                if (br.ReadInt32() != RhomboidNode.MAGIC_NUMBER) return null;
                // The default constructor builds a 100x100 shape, which is then replaced by the
                // stored one.
                RhomboidNode ret = new RhomboidNode();
                ret.INT_ReadBinaryReader(br);

                // This is the format version, read so the stream moves past it. Its value is not
                // checked.
                br.ReadInt32();
                ret.rhomboid = SerializationSupport.ReadRhomboidElement(br);
                ret.label = SerializationSupport.ReadLabelElement(br);

                return ret;
            }
        }
        #endregion Methods of binary serialization
        #endregion Additional Methods
    }
}
