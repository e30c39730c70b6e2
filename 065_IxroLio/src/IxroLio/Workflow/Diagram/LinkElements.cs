// The line, label, right-angle link, "yes" link, rectangle node and comment box elements: not in the source.
// Written from their callers (Document, Designer, the other elements and the controllers of this folder).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using App.Labels;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace IxroLio.Workflow.Diagram
{
	/// <summary>
	/// A straight line from Point1 to Point2; Location/Size are its bounding box.
	/// </summary>
	[Serializable]
	public class LineElement : BaseElement, IControllable
	{
		internal const int MAGIC_NUMBER = 1317619469;
		private const int BINARYWRITER_VERSION = 1;

		protected Point point1;
		protected Point point2;
		protected LineCap startCap = LineCap.Flat;
		protected LineCap endCap = LineCap.Flat;

		public LineElement(int x1, int y1, int x2, int y2)
		{
			point1 = new Point(x1, y1);
			point2 = new Point(x2, y2);
			CalcLine();
		}

		public LineElement(Point p1, Point p2) : this(p1.X, p1.Y, p2.X, p2.Y)
		{
		}

		[NonSerialized]
		private LineElementPainter controller;

		ConnectorLink IControllable.GetElement()
		{
			if (controller == null)
				controller = new LineElementPainter(this);
			return controller;
		}

		public virtual Point Point1 { get { return point1; } set { point1 = value; CalcLine(); } }

		public virtual Point Point2 { get { return point2; } set { point2 = value; CalcLine(); } }

		public virtual LineCap StartCap { get { return startCap; } set { startCap = value; OnAppearanceChanged(EventArgs.Empty); } }

		public virtual LineCap EndCap { get { return endCap; } set { endCap = value; OnAppearanceChanged(EventArgs.Empty); } }

		internal void CalcLine()
		{
			location = new Point(Math.Min(point1.X, point2.X), Math.Min(point1.Y, point2.Y));
			size = new Size(Math.Abs(point1.X - point2.X), Math.Abs(point1.Y - point2.Y));
		}

		internal override void Draw(Graphics g)
		{
			IsInvalidated = false;
			Color c = opacity == 100 ? borderColor : Color.FromArgb((int)(255f * (opacity / 100f)), borderColor);
			using (Pen p = new Pen(c, borderWidth))
			{
				p.StartCap = startCap;
				p.EndCap = endCap;
				g.DrawLine(p, point1, point2);
			}
		}

		internal override void SaveBinaryWriter(BinaryWriter bw)
		{
			if (bw == null)
				return;
			using (MemoryStream ms = new MemoryStream())
			using (BinaryWriter w = new BinaryWriter(ms))
			{
				w.Write(MAGIC_NUMBER);
				INT_SaveBinaryWriter(w);
				LoadSave.Write(bw, ms);
			}
		}

		internal override void INT_SaveBinaryWriter(BinaryWriter b)
		{
			if (b == null)
				return;
			base.INT_SaveBinaryWriter(b);
			b.Write(BINARYWRITER_VERSION);
			b.Write(point1.X);
			b.Write(point1.Y);
			b.Write(point2.X);
			b.Write(point2.Y);
			b.Write((int)startCap);
			b.Write((int)endCap);
		}

		internal override void INT_ReadBinaryReader(BinaryReader b)
		{
			if (b == null)
				return;
			base.INT_ReadBinaryReader(b);
			b.ReadInt32();
			point1 = new Point(b.ReadInt32(), b.ReadInt32());
			point2 = new Point(b.ReadInt32(), b.ReadInt32());
			startCap = (LineCap)b.ReadInt32();
			endCap = (LineCap)b.ReadInt32();
			CalcLine();
		}

		internal static new LineElement ReadBinaryReader(BinaryReader br)
		{
			if (br == null)
				return null;
			using (MemoryStream ms = new MemoryStream())
			{
				LoadSave.Read(br, ms);
				return ReadBinaryReader(ms);
			}
		}

		internal static LineElement ReadBinaryReader(MemoryStream ms)
		{
			if (ms == null)
				return null;
			ms.Seek(0, SeekOrigin.Begin);
			using (BinaryReader br = new BinaryReader(ms))
			{
				if (br.ReadInt32() != MAGIC_NUMBER)
					return null;
				LineElement l = new LineElement(0, 0, 0, 0);
				l.INT_ReadBinaryReader(br);
				return l;
			}
		}
	}

	/// <summary>
	/// A text drawn in a rectangle; SetParent makes it follow another element's bounds.
	/// </summary>
	[Serializable]
	public class LabelElement : BaseElement
	{
		internal const int MAGIC_NUMBER = 1492660283;
		private const int BINARYWRITER_VERSION = 1;

		protected string text = string.Empty;
		protected Color foreColor = Color.Black;

		[NonSerialized]
		private BaseElement parent;

		public LabelElement() : this(0, 0, 100, 20)
		{
		}

		public LabelElement(int x, int y, int width, int height)
		{
			location = new Point(x, y);
			size = new Size(width, height);
			visible = false;
		}

		public virtual string Text { get { return text; } set { text = value ?? string.Empty; OnAppearanceChanged(EventArgs.Empty); } }

		public virtual Color ForeColor { get { return foreColor; } set { foreColor = value; OnAppearanceChanged(EventArgs.Empty); } }

		/// <summary>
		/// The label takes the bounds of parent when it is drawn.
		/// </summary>
		internal void SetParent(BaseElement parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Puts the label on a link's line: it follows that line's bounds.
		/// </summary>
		internal void SetLines(LineElement line)
		{
			SetParent(line);
		}

		internal override void Draw(Graphics g)
		{
			IsInvalidated = false;
			if (!visible || string.IsNullOrEmpty(text) || g == null)
				return;
			Rectangle r = parent != null ? parent.GetUnsignedRectangle() : GetUnsignedRectangle();
			using (SolidBrush b = new SolidBrush(foreColor))
			using (Font font = new Font(FontFamily.GenericSansSerif, 8.25f))
			using (StringFormat sf = new StringFormat())
			{
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;
				g.DrawString(text, font, b, r, sf);
			}
		}

		internal override void SaveBinaryWriter(BinaryWriter bw)
		{
			if (bw == null)
				return;
			using (MemoryStream ms = new MemoryStream())
			using (BinaryWriter w = new BinaryWriter(ms))
			{
				w.Write(MAGIC_NUMBER);
				INT_SaveBinaryWriter(w);
				LoadSave.Write(bw, ms);
			}
		}

		internal override void INT_SaveBinaryWriter(BinaryWriter b)
		{
			if (b == null)
				return;
			base.INT_SaveBinaryWriter(b);
			b.Write(BINARYWRITER_VERSION);
			b.Write(text ?? string.Empty);
			b.Write(foreColor.ToArgb());
		}

		internal override void INT_ReadBinaryReader(BinaryReader b)
		{
			if (b == null)
				return;
			base.INT_ReadBinaryReader(b);
			b.ReadInt32();
			text = b.ReadString();
			foreColor = Color.FromArgb(b.ReadInt32());
		}

		internal static new LabelElement ReadBinaryReader(BinaryReader br)
		{
			if (br == null)
				return null;
			using (MemoryStream ms = new MemoryStream())
			{
				LoadSave.Read(br, ms);
				return ReadBinaryReader(ms);
			}
		}

		internal static LabelElement ReadBinaryReader(MemoryStream ms)
		{
			if (ms == null)
				return null;
			ms.Seek(0, SeekOrigin.Begin);
			using (BinaryReader br = new BinaryReader(ms))
			{
				if (br.ReadInt32() != MAGIC_NUMBER)
					return null;
				LabelElement l = new LabelElement();
				l.INT_ReadBinaryReader(br);
				return l;
			}
		}
	}

	/// <summary>
	/// A link drawn as three lines at right angles: out of the first connector, across, into the second.
	/// </summary>
	[Serializable]
	public class RightAngleLinkElement : BaseLinkElement, IControllable, ILabelElement
	{
		internal const int MAGIC_NUMBER = 1031587403;
		private const int BINARYWRITER_VERSION = 1;

		internal LineElement[] lines = { new LineElement(0, 0, 0, 0), new LineElement(0, 0, 0, 0), new LineElement(0, 0, 0, 0) };
		internal Orientation orientation = Orientation.Horizontal;
		protected CardinalDirection conn1Dir = CardinalDirection.East;
		protected CardinalDirection conn2Dir = CardinalDirection.West;
		protected LabelElement label = new LabelElement();

		[NonSerialized]
		private RightAngleLinkLabelController controller;

		internal RightAngleLinkElement(ConnectorElement conn1, ConnectorElement conn2) : base(conn1, conn2)
		{
			MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
			borderColor = metroParameters.CanvasColor.R > 127 ? Color.Black : Color.White;
			ApplyLineStyle();
		}

		protected RightAngleLinkElement()
		{
			ApplyLineStyle();
		}

		private void ApplyLineStyle()
		{
			for (int i = 0; i < lines.Length; i++)
			{
				lines[i].BorderColor = borderColor;
				lines[i].BorderWidth = borderWidth;
			}
			lines[lines.Length - 1].EndCap = endCap;
		}

		public override Point Point1 { get { return lines[0].Point1; } }

		public override Point Point2 { get { return lines[lines.Length - 1].Point2; } }

		public override LineElement[] Lines { get { return lines; } }

		public override Color BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; ApplyLineStyle(); OnAppearanceChanged(EventArgs.Empty); }
		}

		public override int BorderWidth
		{
			get { return borderWidth; }
			set { borderWidth = value; ApplyLineStyle(); OnAppearanceChanged(EventArgs.Empty); }
		}

		public override LineCap EndCap
		{
			get { return endCap; }
			set { endCap = value; ApplyLineStyle(); OnAppearanceChanged(EventArgs.Empty); }
		}

		public override Point Location { get { CalcLink(); return location; } }

		public override Size Size { get { CalcLink(); return size; } }

		public virtual LabelElement Label { get { return label; } set { label = value; OnAppearanceChanged(EventArgs.Empty); } }

		internal override void CalcLink()
		{
			if (!needCalcLink || connector1 == null || connector2 == null)
				return;
			Point p1 = Centre(connector1);
			Point p2 = Centre(connector2);
			conn1Dir = connector1.GetDirection();
			conn2Dir = connector2.GetDirection();
			// a link leaving a side connector runs horizontally first; from the top or bottom, vertically
			orientation = (conn1Dir == CardinalDirection.North || conn1Dir == CardinalDirection.South) ? Orientation.Vertical : Orientation.Horizontal;
			Point m1, m2;
			if (orientation == Orientation.Horizontal)
			{
				int mx = (p1.X + p2.X) / 2;
				m1 = new Point(mx, p1.Y);
				m2 = new Point(mx, p2.Y);
			}
			else
			{
				int my = (p1.Y + p2.Y) / 2;
				m1 = new Point(p1.X, my);
				m2 = new Point(p2.X, my);
			}
			lines[0].Point1 = p1;
			lines[0].Point2 = m1;
			lines[1].Point1 = m1;
			lines[1].Point2 = m2;
			lines[2].Point1 = m2;
			lines[2].Point2 = p2;
			location = new Point(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y));
			size = new Size(Math.Abs(p1.X - p2.X), Math.Abs(p1.Y - p2.Y));
			needCalcLink = false;
		}

		private static Point Centre(ConnectorElement c)
		{
			return new Point(c.Location.X + c.Size.Width / 2, c.Location.Y + c.Size.Height / 2);
		}

		internal override void Draw(Graphics g)
		{
			IsInvalidated = false;
			CalcLink();
			// the kinds of link set their colour on the field, so the lines take it here
			ApplyLineStyle();
			foreach (LineElement l in lines)
				l.Draw(g);
		}

		ConnectorLink IControllable.GetElement()
		{
			if (controller == null)
				controller = new RightAngleLinkLabelController(this);
			return controller;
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
				if (label != null)
				{
					label.Dispose();
					label = null;
				}
			}
			base.Dispose(disposing);
		}

		internal override void SaveBinaryWriter(BinaryWriter bw)
		{
			if (bw == null)
				return;
			using (MemoryStream ms = new MemoryStream())
			using (BinaryWriter w = new BinaryWriter(ms))
			{
				w.Write(MAGIC_NUMBER);
				INT_SaveBinaryWriter(w);
				LoadSave.Write(bw, ms);
			}
		}

		internal override void INT_SaveBinaryWriter(BinaryWriter b)
		{
			if (b == null)
				return;
			base.INT_SaveBinaryWriter(b);
			b.Write(BINARYWRITER_VERSION);
			SerializationSupport.SaveLabelElement(b, label);
		}

		internal override void INT_ReadBinaryReader(BinaryReader b)
		{
			if (b == null)
				return;
			base.INT_ReadBinaryReader(b);
			b.ReadInt32();
			label = SerializationSupport.ReadLabelElement(b) ?? new LabelElement();
			ApplyLineStyle();
		}

		internal static new RightAngleLinkElement ReadBinaryReader(BinaryReader br)
		{
			if (br == null)
				return null;
			using (MemoryStream ms = new MemoryStream())
			{
				LoadSave.Read(br, ms);
				return ReadBinaryReader(ms);
			}
		}

		internal static new RightAngleLinkElement ReadBinaryReader(MemoryStream ms)
		{
			if (ms == null)
				return null;
			ms.Seek(0, SeekOrigin.Begin);
			using (BinaryReader br = new BinaryReader(ms))
			{
				if (br.ReadInt32() != MAGIC_NUMBER)
					return null;
				RightAngleLinkElement r = new RightAngleLinkElement();
				r.INT_ReadBinaryReader(br);
				return r;
			}
		}
	}

	/// <summary>
	/// The "yes" branch out of a decision (rhomboid) node.
	/// </summary>
	[Serializable]
	public class YesLinkElement : RightAngleLinkElement
	{
		internal new const int MAGIC_NUMBER = 1843507297;

		public YesLinkElement(ConnectorElement conn1, ConnectorElement conn2) : base(conn1, conn2)
		{
			borderColor = StyleManager.MetroColorGeneratorParameters.CanvasColor.R > 127 ? Color.Green : Color.Lime;
		}

		protected YesLinkElement() : base()
		{
			borderColor = StyleManager.MetroColorGeneratorParameters.CanvasColor.R > 127 ? Color.Green : Color.Lime;
		}

		internal override void SaveBinaryWriter(BinaryWriter bw)
		{
			if (bw == null)
				return;
			using (MemoryStream ms = new MemoryStream())
			using (BinaryWriter w = new BinaryWriter(ms))
			{
				w.Write(MAGIC_NUMBER);
				INT_SaveBinaryWriter(w);
				bw.Write(ms);
			}
		}

		internal static new YesLinkElement ReadBinaryReader(MemoryStream ms)
		{
			if (ms == null)
				return null;
			ms.Seek(0, SeekOrigin.Begin);
			using (BinaryReader br = new BinaryReader(ms))
			{
				if (br.ReadInt32() != MAGIC_NUMBER)
					return null;
				YesLinkElement r = new YesLinkElement();
				r.INT_ReadBinaryReader(br);
				return r;
			}
		}
	}

	/// <summary>
	/// A node drawn as a rectangle with its text.
	/// </summary>
	[Serializable]
	public class RectangleNode : TextNodeElement, IControllable
	{
		internal new const int MAGIC_NUMBER = 1398012627;

		protected RectangleElement rectangle;

		[NonSerialized]
		private ResourceText controller;

		[NonSerialized]
		private IxroLio.UI.IWorkflowIterationCounter workflowCounter;

		/// <summary>
		/// The action of the node, asked for the run count drawn in the node's corner.
		/// </summary>
		public IxroLio.UI.IWorkflowIterationCounter WorkflowCounter { get { return workflowCounter; } set { workflowCounter = value; } }

		public RectangleNode() : this(0, 0, 100, 100)
		{
		}

		public RectangleNode(Rectangle rec) : this(rec.X, rec.Y, rec.Width, rec.Height)
		{
		}

		public RectangleNode(int top, int left, int width, int height) : base(top, left, width, height)
		{
			rectangle = new RectangleElement(top, left, width, height);
			borderColor = rectangle.BorderColor;
			borderWidth = rectangle.BorderWidth;
		}

		public override Point Location { get { return base.Location; } set { rectangle.Location = value; base.Location = value; } }

		public override Size Size { get { return base.Size; } set { rectangle.Size = value; base.Size = value; } }

		public override Color BorderColor { get { return base.BorderColor; } set { rectangle.BorderColor = value; base.BorderColor = value; } }

		public override int Opacity { get { return base.Opacity; } set { rectangle.Opacity = value; base.Opacity = value; } }

		public Color FillColor1 { get { return rectangle.FillColor1; } set { rectangle.FillColor1 = value; } }

		public Color FillColor2 { get { return rectangle.FillColor2; } set { rectangle.FillColor2 = value; } }

		internal override void Draw(Graphics g)
		{
			IsInvalidated = false;
			rectangle.Draw(g);
			DrawText(g, GetUnsignedRectangle());
			int counter;
			if (workflowCounter != null && workflowCounter.GetDisplayCounter(out counter))
			{
				Rectangle r = GetUnsignedRectangle();
				g.DrawString(counter.ToString(), SystemFonts.DefaultFont, Brushes.Black, r.Right - 20, r.Top + 2);
			}
		}

		/// <summary>
		/// Draws the node's text in r (the designer uses it for the node under a dragged tool).
		/// </summary>
		internal void DrawCounter(Graphics g, Rectangle r)
		{
			DrawText(g, BaseElement.GetUnsignedRectangle(r));
		}

		ConnectorLink IControllable.GetElement()
		{
			if (controller == null)
				controller = new ResourceText(this);
			return controller;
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
				if (rectangle != null)
				{
					rectangle.Dispose();
					rectangle = null;
				}
			}
			base.Dispose(disposing);
		}

		internal override void INT_SaveBinaryWriter(BinaryWriter b)
		{
			if (b == null)
				return;
			base.INT_SaveBinaryWriter(b);
			b.Write(1);
			SerializationSupport.SaveRectangleElement(b, rectangle);
		}

		internal override void INT_ReadBinaryReader(BinaryReader b)
		{
			if (b == null)
				return;
			base.INT_ReadBinaryReader(b);
			b.ReadInt32();
			rectangle = SerializationSupport.ReadRectangleElement(b) ?? new RectangleElement(GetRectangle());
		}

		internal override void SaveBinaryWriter(BinaryWriter bw)
		{
			if (bw == null)
				return;
			using (MemoryStream ms = new MemoryStream())
			using (BinaryWriter w = new BinaryWriter(ms))
			{
				w.Write(MAGIC_NUMBER);
				INT_SaveBinaryWriter(w);
				bw.Write(ms);
			}
		}

		internal static new RectangleNode ReadBinaryReader(BinaryReader br)
		{
			if (br == null)
				return null;
			using (MemoryStream ms = new MemoryStream())
			{
				LoadSave.Read(br, ms);
				return ReadBinaryReader(ms);
			}
		}

		internal static new RectangleNode ReadBinaryReader(MemoryStream ms)
		{
			if (ms == null)
				return null;
			ms.Seek(0, SeekOrigin.Begin);
			using (BinaryReader br = new BinaryReader(ms))
			{
				if (br.ReadInt32() != MAGIC_NUMBER)
					return null;
				RectangleNode n = new RectangleNode();
				n.INT_ReadBinaryReader(br);
				return n;
			}
		}
	}

	/// <summary>
	/// A rectangle holding a free comment text.
	/// </summary>
	[Serializable]
	public class CommentBoxElement : RectangleElement
	{
		internal new const int MAGIC_NUMBER = 785227562;

		protected string text = string.Empty;

		public CommentBoxElement() : this(new Rectangle(0, 0, 200, 200))
		{
		}

		public CommentBoxElement(Rectangle rec) : base(rec)
		{
			fillColor1 = Color.LightYellow;
			fillColor2 = Color.Empty;
			borderColor = Color.Goldenrod;
			borderWidth = 1;
		}

		public string Text { get { return text; } set { text = value ?? string.Empty; OnAppearanceChanged(EventArgs.Empty); } }

		internal override void Draw(Graphics g)
		{
			base.Draw(g);
			if (string.IsNullOrEmpty(text))
				return;
			using (SolidBrush b = new SolidBrush(Color.Black))
			using (Font font = new Font(FontFamily.GenericSansSerif, 8.25f))
				g.DrawString(text, font, b, GetUnsignedRectangle());
		}

		internal override void INT_SaveBinaryWriter(BinaryWriter b)
		{
			if (b == null)
				return;
			base.INT_SaveBinaryWriter(b);
			b.Write(text ?? string.Empty);
		}

		internal override void INT_ReadBinaryReader(BinaryReader b)
		{
			if (b == null)
				return;
			base.INT_ReadBinaryReader(b);
			text = b.ReadString();
		}

		internal override void SaveBinaryWriter(BinaryWriter bw)
		{
			if (bw == null)
				return;
			using (MemoryStream ms = new MemoryStream())
			using (BinaryWriter w = new BinaryWriter(ms))
			{
				w.Write(MAGIC_NUMBER);
				INT_SaveBinaryWriter(w);
				bw.Write(ms);
			}
		}

		internal static new CommentBoxElement ReadBinaryReader(BinaryReader br)
		{
			if (br == null)
				return null;
			using (MemoryStream ms = new MemoryStream())
			{
				LoadSave.Read(br, ms);
				return ReadBinaryReader(ms);
			}
		}

		internal static new CommentBoxElement ReadBinaryReader(MemoryStream ms)
		{
			if (ms == null)
				return null;
			ms.Seek(0, SeekOrigin.Begin);
			using (BinaryReader br = new BinaryReader(ms))
			{
				if (br.ReadInt32() != MAGIC_NUMBER)
					return null;
				CommentBoxElement c = new CommentBoxElement();
				c.INT_ReadBinaryReader(br);
				return c;
			}
		}
	}
}
