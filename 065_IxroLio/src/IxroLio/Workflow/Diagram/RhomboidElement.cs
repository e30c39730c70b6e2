/*
 * Draws a diamond-shaped diagram element and saves or loads it in a binary format. Draw fits a
 * four-point polygon inside the element's rectangle, fills it with the brush from GetBrush and
 * outlines it with the border pen. IControllable.GetElement creates a DecisionElement for this
 * shape on first call and keeps it until disposal. Saving writes MAGIC_NUMBER and then the
 * INT_SaveBinaryWriter output; reading rewinds the stream, checks that marker and fills a new
 * element through INT_ReadBinaryReader.
 */
using System;
using System.IO;
using calneVo;
using System.Drawing;
using System.Windows.Forms;
using App.Labels;

namespace IxroLio.Workflow.Diagram
{
	[Serializable]
	public class RhomboidElement : RectangleElement, IControllable
	{
		/// <summary>
		/// Not serialized, so a deserialized element starts with no controller and GetElement
		/// builds a new one when asked.
		/// </summary>
		[NonSerialized]
		private DecisionElement controller;

		internal const int MAGIC_NUMBER = 102793289;

		private const Int32 BINARYWRITER_VERSION = 1;


		public RhomboidElement()
		{
			SetDefaultColors();
		}

		public RhomboidElement(Rectangle rec) : base(rec)
		{
			SetDefaultColors();
		}

		public RhomboidElement(Point l, Size s) : base(l, s)
		{
			SetDefaultColors();
		}

		public RhomboidElement(int top, int left, int width, int height) : base(top, left, width, height)
		{
			SetDefaultColors();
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
			base.Dispose(disposing);
		}
		
		internal override void Draw(Graphics g)
		{
			IsInvalidated = false;

			Rectangle r = GetUnsignedRectangle(new Rectangle(location.X, location.Y, size.Width, size.Height));
			
			// The vertices sit at the midpoints of the sides; for a width of 5, Math.Round(2.5)
			// rounds to even, giving an offset of 2.
			Int32 x = r.Left + (int)Math.Round(r.Width / 2d);
			Int32 y = r.Top + (int)Math.Round(r.Height / 2d);
			Point[] points = new Point[4];

			points[0] = new Point(x, r.Top);
			points[1] = new Point(r.Right, y);
			points[2] = new Point(x, r.Bottom);
			points[3] = new Point(r.Left, y);

			Brush b = GetBrush(r);
			try
			{
				g.FillPolygon(b, points);
				using(Pen p = new Pen(borderColor, borderWidth))
				{
					g.DrawPolygon(p, points);
				}
			}
			finally
			{
				// The brush is disposed even if filling or outlining throws.
				if(b != null) ((IDisposable)b).Dispose();
			}

		}

		ConnectorLink IControllable.GetElement()
		{
			if(controller == null)
				controller = new DecisionElement(this);

			return controller;
		}


		internal void SetDefaultColors()
		{
			fillColor1 = Color.FromArgb(164, 128, 0);
			fillColor2 = Color.FromArgb(82, 64, 0);
			borderColor = Color.DarkOrange;
			borderWidth = 3;
		}
		
		internal override void SaveBinaryWriter(BinaryWriter bw)
		{
			if(bw == null) return;

			using(MemoryStream ms = new MemoryStream())
			using(BinaryWriter msbw = new BinaryWriter(ms))
			{
				msbw.Write(MAGIC_NUMBER);

				INT_SaveBinaryWriter(msbw);

				bw.Write(ms);
			}
		}


		internal static new RhomboidElement ReadBinaryReader(BinaryReader br)
		{
			if(br == null) return null;
			using(MemoryStream ms = new MemoryStream())
			{
				br.Read(ms);
				
				return ReadBinaryReader(ms);
			}
		}
		
		internal static RhomboidElement ReadBinaryReader(MemoryStream ms)
		{
			if(ms == null) return null;

			ms.Seek(0, SeekOrigin.Begin);
			using(BinaryReader br = new BinaryReader(ms))
			{
				// A stream that does not begin with the marker yields null instead of an element.
				if(br.ReadInt32() != MAGIC_NUMBER) return null;

				RhomboidElement re = new RhomboidElement();
				re.INT_ReadBinaryReader(br);
				return re;
			}
		}
	}
}
