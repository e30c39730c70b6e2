// The diagram's base element, node and link classes and the element collection: not in the source.
// Written from their callers (Document, the element classes and the controllers of this folder).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using calneVo;

namespace IxroLio.Workflow.Diagram
{
	public delegate void ElementEventHandler(object sender, ElementEventArgs e);
	public delegate void ElementMouseEventHandler(object sender, ElementMouseEventArgs e);
	public delegate void ElementSelectionEventHandler(object sender, ElementSelectionEventArgs e);
	public delegate void ElementDeletedEventHandler(object sender, BaseElement e);
	public delegate void StatusMessageDelegate(string message);
	public delegate void ZoomChangedEvent(float zoom);
	public delegate string OnTooltipNeededDelegate(RhomboidNode node);

	/// <summary>
	/// Base of every shape, node, connector and link of a document.
	/// </summary>
	[Serializable]
	public abstract class BaseElement : IDisposable
	{
		private const int BINARYWRITER_VERSION = 2;

		public delegate List<byte> OnSerializeTagHandler(object tag);
		public delegate object OnDeserializeTagHandler(List<byte> data);

		/// <summary>
		/// Turn an element's Tag into bytes and back when a document is saved and loaded; the program that keeps its
		/// objects in the tags sets them. Without them tags are not saved.
		/// </summary>
		public static OnSerializeTagHandler OnSerializeTag;
		public static OnDeserializeTagHandler OnDeserializeTag;

		protected Point location;
		protected Size size;
		protected bool visible = true;
		protected Color borderColor = Color.Black;
		protected int borderWidth = 1;
		protected int opacity = 100;
		private Guid id = Guid.NewGuid();

		[NonSerialized]
		private Document parentDocument;

		[NonSerialized]
		private EventHandler appearanceChanged;

		internal bool IsInvalidated = true;

		[NonSerialized]
		private object tag;

		[NonSerialized]
		private BaseElement treeSourceElement;

		public Guid ID { get { return id; } }

		/// <summary>
		/// The program's object held by the element (a workflow's condition or action).
		/// </summary>
		public object Tag { get { return tag; } set { tag = value; } }

		/// <summary>
		/// The element a walk of the document came from to reach this one.
		/// </summary>
		public BaseElement TreeSourceElement { get { return treeSourceElement; } set { treeSourceElement = value; } }

		/// <summary>
		/// One step back along the walk that reached this element.
		/// </summary>
		public BaseElement Ascend()
		{
			return treeSourceElement;
		}

		internal Document ParentDocument { get { return parentDocument; } set { parentDocument = value; } }

		public virtual Point Location { get { return location; } set { location = value; OnAppearanceChanged(EventArgs.Empty); } }

		public virtual Size Size { get { return size; } set { size = value; OnAppearanceChanged(EventArgs.Empty); } }

		public virtual bool Visible { get { return visible; } set { visible = value; OnAppearanceChanged(EventArgs.Empty); } }

		public virtual Color BorderColor { get { return borderColor; } set { borderColor = value; OnAppearanceChanged(EventArgs.Empty); } }

		public virtual int BorderWidth { get { return borderWidth; } set { borderWidth = value; OnAppearanceChanged(EventArgs.Empty); } }

		public virtual int Opacity { get { return opacity; } set { opacity = value; OnAppearanceChanged(EventArgs.Empty); } }

		public event EventHandler AppearanceChanged { add { appearanceChanged += value; } remove { appearanceChanged -= value; } }

		protected virtual void OnAppearanceChanged(EventArgs e)
		{
			appearanceChanged?.Invoke(this, e);
		}

		public virtual void Invalidate()
		{
			IsInvalidated = true;
		}

		public virtual Rectangle GetRectangle()
		{
			return new Rectangle(Location, Size);
		}

		public virtual Rectangle GetUnsignedRectangle()
		{
			return GetUnsignedRectangle(GetRectangle());
		}

		/// <summary>
		/// The same rectangle with a positive width and height (a rectangle dragged up or left has negative ones).
		/// </summary>
		internal static Rectangle GetUnsignedRectangle(Rectangle r)
		{
			Rectangle u = r;
			if (r.Width < 0)
			{
				u.X = r.X + r.Width;
				u.Width = -r.Width;
			}
			if (r.Height < 0)
			{
				u.Y = r.Y + r.Height;
				u.Height = -r.Height;
			}
			return u;
		}

		internal abstract void Draw(Graphics g);

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				appearanceChanged = null;
			}
		}

		#region Save/Load

		internal abstract void SaveBinaryWriter(BinaryWriter bw);

		internal virtual void INT_SaveBinaryWriter(BinaryWriter b)
		{
			if (b == null)
				return;
			b.Write(BINARYWRITER_VERSION);
			b.Write(id.ToByteArray());
			b.Write(location.X);
			b.Write(location.Y);
			b.Write(size.Width);
			b.Write(size.Height);
			b.Write(visible);
			b.Write(borderColor.ToArgb());
			b.Write(borderWidth);
			b.Write(opacity);
			List<byte> tagData = (tag != null && OnSerializeTag != null) ? OnSerializeTag(tag) : null;
			b.Write(tagData != null ? tagData.Count : 0);
			if (tagData != null)
				b.Write(tagData.ToArray());
		}

		internal virtual void INT_ReadBinaryReader(BinaryReader b)
		{
			if (b == null)
				return;
			int version = b.ReadInt32();
			id = new Guid(b.ReadBytes(16));
			location = new Point(b.ReadInt32(), b.ReadInt32());
			size = new Size(b.ReadInt32(), b.ReadInt32());
			visible = b.ReadBoolean();
			borderColor = Color.FromArgb(b.ReadInt32());
			borderWidth = b.ReadInt32();
			opacity = b.ReadInt32();
			if (version < 2)
				return;
			int count = b.ReadInt32();
			List<byte> tagData = new List<byte>(b.ReadBytes(count));
			tag = (count > 0 && OnDeserializeTag != null) ? OnDeserializeTag(tagData) : null;
		}

		/// <summary>
		/// Writes the block an element has built in ms (see LoadSave.Write).
		/// </summary>
		protected void SaveMemoryStream(BinaryWriter bw, MemoryStream ms)
		{
			LoadSave.Write(bw, ms);
		}

		/// <summary>
		/// Reads back a block written by SaveMemoryStream into ms.
		/// </summary>
		protected static void CopyStream(BinaryReader br, MemoryStream ms)
		{
			LoadSave.Read(br, ms);
		}

		/// <summary>
		/// Reads one element of any kind: the leading magic number of its block picks the loader.
		/// </summary>
		internal static BaseElement ReadBinaryReader(BinaryReader br)
		{
			if (br == null)
				return null;
			using (MemoryStream ms = new MemoryStream())
			{
				LoadSave.Read(br, ms);
				ms.Seek(0, SeekOrigin.Begin);
				int magic = new BinaryReader(ms).ReadInt32();
				switch (magic)
				{
					case RectangleElement.MAGIC_NUMBER:
					case 102793289:
					case 627113525:
					case 327103015:
					case ConnectorElement.MAGIC_NUMBER:
					case CommentBoxElement.MAGIC_NUMBER:
						return RectangleElement.ReadBinaryReader(ms);
					case TextNodeElement.MAGIC_NUMBER:
					case EllipseNode.MAGIC_NUMBER:
					case IntermediateNode.MAGIC_NUMBER:
					case PillNode.MAGIC_NUMBER:
					case EndNode.MAGIC_NUMBER:
					case StartNode.MAGIC_NUMBER:
					case RectangleNode.MAGIC_NUMBER:
					case RhomboidNode.MAGIC_NUMBER:
						return TextNodeElement.ReadBinaryReader(ms);
					case StraightLinkElement.MAGIC_NUMBER:
					case RightAngleLinkElement.MAGIC_NUMBER:
					case YesLinkElement.MAGIC_NUMBER:
					case NoLinkElement.MAGIC_NUMBER:
						return BaseLinkElement.ReadBinaryReader(ms);
					case LineElement.MAGIC_NUMBER:
						return LineElement.ReadBinaryReader(ms);
					case LabelElement.MAGIC_NUMBER:
						return LabelElement.ReadBinaryReader(ms);
				}
				return null;
			}
		}

		#endregion
	}

	/// <summary>
	/// A shape with four connectors (north, south, east, west) that links start from and end at.
	/// </summary>
	[Serializable]
	public abstract class NodeElement : BaseElement
	{
		public static readonly Color DEFAULT_TEXT_COLOR = Color.Black;

		protected ConnectorElement[] connectors;

		protected NodeElement(int top, int left, int width, int height)
		{
			location = new Point(top, left);
			size = new Size(width, height);
			CreateConnectors();
		}

		protected NodeElement()
		{
			CreateConnectors();
		}

		private void CreateConnectors()
		{
			connectors = new ConnectorElement[4];
			for (int i = 0; i < connectors.Length; i++)
				connectors[i] = new ConnectorElement(this);
			UpdateConnectorsPosition();
		}

		public ConnectorElement[] Connectors { get { return connectors; } }

		public override Point Location
		{
			get { return base.Location; }
			set { base.Location = value; UpdateConnectorsPosition(); }
		}

		public override Size Size
		{
			get { return base.Size; }
			set { base.Size = value; UpdateConnectorsPosition(); }
		}

		/// <summary>
		/// Puts the connectors at the middle of the top, bottom, right and left sides.
		/// </summary>
		protected virtual void UpdateConnectorsPosition()
		{
			if (connectors == null)
				return;
			Rectangle r = BaseElement.GetUnsignedRectangle(new Rectangle(location, size));
			const int cs = 8;
			Point[] centres = new Point[]
			{
				new Point(r.X + r.Width / 2, r.Y),
				new Point(r.X + r.Width / 2, r.Bottom),
				new Point(r.Right, r.Y + r.Height / 2),
				new Point(r.X, r.Y + r.Height / 2)
			};
			for (int i = 0; i < connectors.Length && i < centres.Length; i++)
			{
				if (connectors[i] == null)
					continue;
				connectors[i].Location = new Point(centres[i].X - cs / 2, centres[i].Y - cs / 2);
				connectors[i].Size = new Size(cs, cs);
			}
		}

		internal virtual void Draw(Graphics g, bool drawConnectors)
		{
			Draw(g);
			if (!drawConnectors || connectors == null)
				return;
			foreach (ConnectorElement c in connectors)
			{
				if (c != null)
					c.Draw(g);
			}
		}

		internal override void INT_ReadBinaryReader(BinaryReader b)
		{
			base.INT_ReadBinaryReader(b);
			UpdateConnectorsPosition();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && connectors != null)
			{
				foreach (ConnectorElement c in connectors)
				{
					if (c != null)
						c.Dispose();
				}
				connectors = null;
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// A link between two connectors.
	/// </summary>
	[Serializable]
	public abstract class BaseLinkElement : BaseElement
	{
		private const int BINARYWRITER_VERSION = 1;

		protected ConnectorElement connector1;
		protected ConnectorElement connector2;
		protected LineCap startCap = LineCap.Flat;
		protected LineCap endCap = LineCap.ArrowAnchor;
		protected bool needCalcLink = true;

		internal BaseLinkElement(ConnectorElement conn1, ConnectorElement conn2)
		{
			borderWidth = 2;
			InitLinks(conn1, conn2);
		}

		protected BaseLinkElement()
		{
			borderWidth = 2;
		}

		internal void InitLinks(ConnectorElement conn1, ConnectorElement conn2)
		{
			connector1 = conn1;
			connector2 = conn2;
			if (connector1 != null)
				connector1.AddLink(this);
			if (connector2 != null)
				connector2.AddLink(this);
			needCalcLink = true;
		}

		public ConnectorElement Connector1
		{
			get { return connector1; }
			set { SetConnector(ref connector1, value); }
		}

		public ConnectorElement Connector2
		{
			get { return connector2; }
			set { SetConnector(ref connector2, value); }
		}

		private void SetConnector(ref ConnectorElement field, ConnectorElement value)
		{
			if (field == value)
				return;
			if (field != null)
				field.RemoveLink(this);
			field = value;
			if (field != null)
				field.AddLink(this);
			needCalcLink = true;
		}

		public bool NeedCalcLink { get { return needCalcLink; } set { needCalcLink = value; } }

		public abstract Point Point1 { get; }

		public abstract Point Point2 { get; }

		public virtual LineCap StartCap { get { return startCap; } set { startCap = value; OnAppearanceChanged(EventArgs.Empty); } }

		public virtual LineCap EndCap { get { return endCap; } set { endCap = value; OnAppearanceChanged(EventArgs.Empty); } }

		public abstract LineElement[] Lines { get; }

		internal abstract void CalcLink();

		internal override void INT_SaveBinaryWriter(BinaryWriter b)
		{
			if (b == null)
				return;
			base.INT_SaveBinaryWriter(b);
			b.Write(BINARYWRITER_VERSION);
			b.Write((int)startCap);
			b.Write((int)endCap);
			SerializationSupport.SaveConnectorElement(b, connector1);
			SerializationSupport.SaveConnectorElement(b, connector2);
		}

		internal override void INT_ReadBinaryReader(BinaryReader b)
		{
			if (b == null)
				return;
			base.INT_ReadBinaryReader(b);
			b.ReadInt32();
			startCap = (LineCap)b.ReadInt32();
			endCap = (LineCap)b.ReadInt32();
			// the connectors come back without their parent node: Document relinks them by ParentElementID
			connector1 = SerializationSupport.ReadConnectorElement(b);
			connector2 = SerializationSupport.ReadConnectorElement(b);
			needCalcLink = true;
		}

		internal static new BaseLinkElement ReadBinaryReader(BinaryReader br)
		{
			if (br == null)
				return null;
			using (MemoryStream ms = new MemoryStream())
			{
				LoadSave.Read(br, ms);
				return ReadBinaryReader(ms);
			}
		}

		internal static BaseLinkElement ReadBinaryReader(MemoryStream ms)
		{
			if (ms == null)
				return null;
			ms.Seek(0, SeekOrigin.Begin);
			int magic = new BinaryReader(ms).ReadInt32();
			switch (magic)
			{
				case StraightLinkElement.MAGIC_NUMBER: return StraightLinkElement.ReadBinaryReader(ms);
				case RightAngleLinkElement.MAGIC_NUMBER: return RightAngleLinkElement.ReadBinaryReader(ms);
				case YesLinkElement.MAGIC_NUMBER: return YesLinkElement.ReadBinaryReader(ms);
				case NoLinkElement.MAGIC_NUMBER: return NoLinkElement.ReadBinaryReader(ms);
			}
			return null;
		}

		protected override void Dispose(bool disposing)
		{
			connector1 = null;
			connector2 = null;
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// The elements of a document or of a selection, in drawing order, with the window (bounding box) they cover.
	/// </summary>
	[Serializable]
	public class ElementCollection : IEnumerable<BaseElement>
	{
		internal const int MAGIC_NUMBER = 1210357241;
		private const int BINARYWRITER_VERSION = 1;

		private readonly List<BaseElement> items = new List<BaseElement>();
		private bool enabledCalc = true;
		private bool needCalc = true;
		private Point windowLocation = Point.Empty;
		private Size windowSize = Size.Empty;

		public int Count { get { return items.Count; } }

		public BaseElement this[int index] { get { return items[index]; } }

		public int Add(BaseElement element)
		{
			items.Add(element);
			needCalc = true;
			return items.Count - 1;
		}

		public void Remove(BaseElement element)
		{
			if (items.Remove(element))
				needCalc = true;
		}

		public bool Contains(BaseElement element)
		{
			return items.Contains(element);
		}

		public int IndexOf(BaseElement element)
		{
			return items.IndexOf(element);
		}

		public void Clear()
		{
			items.Clear();
			needCalc = true;
		}

		public BaseElement[] GetArray()
		{
			return items.ToArray();
		}

		/// <summary>
		/// Swaps the element at index i with the one at index j.
		/// </summary>
		internal void ChangeIndex(int i, int j)
		{
			BaseElement el = items[i];
			items[i] = items[j];
			items[j] = el;
		}

		/// <summary>
		/// While false, CalcWindow leaves the window as it is (used during batch adds and removes).
		/// </summary>
		internal bool EnabledCalc
		{
			get { return enabledCalc; }
			set { enabledCalc = value; if (value) CalcWindow(true); }
		}

		internal Point WindowLocation { get { CalcWindow(false); return windowLocation; } }

		internal Size WindowSize { get { CalcWindow(false); return windowSize; } }

		internal void CalcWindow(bool forceCalc)
		{
			if (!enabledCalc || (!forceCalc && !needCalc))
				return;
			int left = int.MaxValue, top = int.MaxValue, right = int.MinValue, bottom = int.MinValue;
			foreach (BaseElement el in items)
			{
				if (el == null)
					continue;
				Rectangle r = el.GetUnsignedRectangle();
				left = Math.Min(left, r.Left);
				top = Math.Min(top, r.Top);
				right = Math.Max(right, r.Right);
				bottom = Math.Max(bottom, r.Bottom);
			}
			if (left == int.MaxValue)
			{
				windowLocation = Point.Empty;
				windowSize = Size.Empty;
			}
			else
			{
				windowLocation = new Point(left, top);
				windowSize = new Size(right - left, bottom - top);
			}
			needCalc = false;
		}

		public IEnumerator<BaseElement> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return items.GetEnumerator();
		}

		internal void SaveBinaryWriter(BinaryWriter bw)
		{
			if (bw == null)
				return;
			using (MemoryStream ms = new MemoryStream())
			using (BinaryWriter w = new BinaryWriter(ms))
			{
				w.Write(MAGIC_NUMBER);
				w.Write(BINARYWRITER_VERSION);
				w.Write(items.Count);
				foreach (BaseElement el in items)
					SerializationSupport.SaveBaseElement(w, el);
				LoadSave.Write(bw, ms);
			}
		}

		internal static ElementCollection ReadBinaryReader(BinaryReader br)
		{
			if (br == null)
				return null;
			using (MemoryStream ms = new MemoryStream())
			{
				LoadSave.Read(br, ms);
				ms.Seek(0, SeekOrigin.Begin);
				using (BinaryReader r = new BinaryReader(ms))
				{
					if (r.ReadInt32() != MAGIC_NUMBER)
						return null;
					r.ReadInt32();
					int count = r.ReadInt32();
					ElementCollection c = new ElementCollection();
					for (int i = 0; i < count; i++)
					{
						BaseElement el = SerializationSupport.ReadBaseElement(r);
						if (el != null)
							c.Add(el);
					}
					return c;
				}
			}
		}
	}
}
