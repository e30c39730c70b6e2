/*
 * Draws a diagram element as a pill: two half-circle ends, each as wide as the element is tall,
 * joined by straight top and bottom edges. The shape is filled with the brush from GetBrush and
 * then outlined. A rounded-shape controller is created lazily on request and disposed with the
 * element. Saving writes a magic number and the base fields into a memory stream that goes to the
 * outer writer; reading checks that number before restoring the fields into a new instance.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using calneVo;
using App.Labels;

namespace IxroLio.Workflow.Diagram
{
  [Serializable()]
	public class PillElement : RectangleElement, IControllable
	{
		/// <summary>
		/// Not serialized, so after deserialization it stays null until GetElement builds a new
		/// one.
		/// </summary>
		[NonSerialized()]
		RoundedShapeElement controller;
    /// <summary>
    /// Leads every saved pill record, so a reader can reject data that is not a pill.
    /// </summary>
    internal const int MAGIC_NUMBER = 0x137F3227;
    private const int BINARYWRITER_VERSION = 0x01;

		public PillElement()
		{
			setDefaultProperties();
		}

		public PillElement(Rectangle rec) : base(rec)
		{
			setDefaultProperties();
		}

		public PillElement(Point l, Size s) : base(l, s)
		{
			setDefaultProperties();
		}

    public PillElement(int top, int left, int width, int height) : base(top, left, width, height)
    {
      setDefaultProperties();
    }

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(controller != null)
				{
					controller.Dispose();
					controller = null;
				}
			}
					
			base.Dispose (disposing);
		}

		internal override void Draw(Graphics g)
		{
			IsInvalidated = false;
			var rec = BaseElement.GetUnsignedRectangle(new Rectangle(this.location.X, this.location.Y, this.size.Width, this.size.Height));

			// Half the height, so each end is a true half circle; for example, a height of 40
			// gives a radius of 20 and 40x40 arc squares.
			int radius = rec.Height / 2;
			using(Brush b = GetBrush(rec))
			{
				using(GraphicsPath gp = new GraphicsPath())
				{
					// Sweeps clockwise from the top (270) to the bottom, so the path flows into
					// the bottom edge running leftward; the left arc then goes from 90 back up to
					// the top.
					gp.AddArc(rec.Right - rec.Height, rec.Top, rec.Height, rec.Height, 270, 180);
					gp.AddLine(rec.Right - radius, rec.Bottom, rec.Left + radius, rec.Bottom);
					gp.AddArc(rec.Left, rec.Top, rec.Height, rec.Height, 90, 180);
					gp.AddLine(rec.Left + radius, rec.Top, rec.Right - radius, rec.Top);
					gp.CloseFigure();
					g.FillPath(b, gp);
				}
			}

			// Drawn after the fill so the border sits on top of it.
			using(Pen p = new Pen(borderColor, borderWidth))
			{
                g.DrawArc(p, rec.Right - rec.Height, rec.Top, rec.Height, rec.Height, 270, 180);
                g.DrawLine(p, rec.Right - radius, rec.Bottom, rec.Left + radius, rec.Bottom);
                g.DrawArc(p, rec.Left, rec.Top, rec.Height, rec.Height, 90, 180);
                g.DrawLine(p, rec.Left + radius, rec.Top, rec.Right - radius, rec.Top);
			}
		}

		ConnectorLink IControllable.GetElement()
		{
			if(controller == null)
				controller = new RoundedShapeElement(this);

			return controller;
		}
		
		private void setDefaultProperties()
		{
			fillColor1 = Designer.GetColorFromStringRepresentation("BrandeisBlue");
			fillColor2 = Designer.GetColorFromStringRepresentation("BlizzardBlue");
			borderColor = Color.BlueViolet;
			borderWidth = 3;
		}

    internal override void SaveBinaryWriter(BinaryWriter bw)
    {
      // A null writer writes nothing, with no error.
      if (bw == null)
        return;

      using (MemoryStream ms = new MemoryStream())
      using (BinaryWriter bwChild = new BinaryWriter(ms))
      {
        bwChild.Write(MAGIC_NUMBER);
        this.INT_SaveBinaryWriter(bwChild);

        bw.Write(ms);
      }
    }

    static internal PillElement ReadBinaryReader(BinaryReader br)
    {

      if (br == null)
        return null;


      using (MemoryStream ms = new MemoryStream())
      {
        br.Read(ms);
        return ReadBinaryReader(ms);
      }
    }

    static internal PillElement ReadBinaryReader(MemoryStream ms)
    {
      if (ms == null)
        return null;

      // Rewind so the magic number is read from the start of the stream, wherever its position was
      // left.
      ms.Seek(0, SeekOrigin.Begin);
      using (BinaryReader br = new BinaryReader(ms))
      {
        // A mismatch yields null instead of an exception.
        if (br.ReadInt32() != MAGIC_NUMBER)
          return null;

        var r = new PillElement();
        r.INT_ReadBinaryReader(br);
        return r;
      }
    }
  }
}
