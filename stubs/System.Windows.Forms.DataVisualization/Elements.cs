// Stands in for the MS Chart library (System.Windows.Forms.DataVisualization) under Mono, whose own copy throws
// NotImplementedException: the chart's element base classes and collections, titles, legends and annotations.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
	public abstract class ChartElement : IDisposable
	{
		internal Chart Owner;

		public object Tag { get; set; }

		public virtual void Dispose()
		{
		}
	}

	public abstract class ChartNamedElement : ChartElement
	{
		public virtual string Name { get; set; } = "";
	}

	public class ChartElementCollection<T> : Collection<T> where T : ChartElement
	{
		private readonly Chart owner;

		internal ChartElementCollection(Chart owner)
		{
			this.owner = owner;
		}

		internal virtual Chart Owner => owner;

		public void SuspendUpdates()
		{
		}

		public void ResumeUpdates()
		{
			Owner?.Invalidate();
		}

		protected override void InsertItem(int index, T item)
		{
			item.Owner = Owner;
			base.InsertItem(index, item);
			Owner?.Invalidate();
		}

		protected override void SetItem(int index, T item)
		{
			item.Owner = Owner;
			base.SetItem(index, item);
			Owner?.Invalidate();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			Owner?.Invalidate();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			Owner?.Invalidate();
		}
	}

	public class ChartNamedElementCollection<T> : ChartElementCollection<T> where T : ChartNamedElement
	{
		private readonly string prefix;

		internal ChartNamedElementCollection(Chart owner, string prefix) : base(owner)
		{
			this.prefix = prefix;
		}

		public T this[string name]
		{
			get
			{
				T item = FindByName(name);
				if (item == null)
				{
					throw new ArgumentException("No element named '" + name + "' in the collection.");
				}
				return item;
			}
		}

		public T FindByName(string name)
		{
			foreach (T item in this)
			{
				if (item.Name == name)
				{
					return item;
				}
			}
			return null;
		}

		protected override void InsertItem(int index, T item)
		{
			if (string.IsNullOrEmpty(item.Name))
			{
				int i = 1;
				while (FindByName(prefix + i) != null)
				{
					i++;
				}
				item.Name = prefix + i;
			}
			base.InsertItem(index, item);
		}
	}

	// A position in percent: computed from the chart's layout when read while Auto, else the one set (setting a side turns Auto off).
	public class ElementPosition
	{
		private readonly Func<RectangleF> rect;

		private RectangleF manual;

		internal ElementPosition(Func<RectangleF> rect)
		{
			this.rect = rect;
		}

		public ElementPosition(float x, float y, float width, float height)
		{
			manual = new RectangleF(x, y, width, height);
			Auto = false;
		}

		public bool Auto { get; set; } = true;

		public float X { get => ToRectangleF().X; set { manual.X = value; Auto = false; } }

		public float Y { get => ToRectangleF().Y; set { manual.Y = value; Auto = false; } }

		public float Width { get => ToRectangleF().Width; set { manual.Width = value; Auto = false; } }

		public float Height { get => ToRectangleF().Height; set { manual.Height = value; Auto = false; } }

		public RectangleF ToRectangleF()
		{
			return Auto ? rect() : manual;
		}
	}

	public partial class Title : ChartNamedElement
	{
		public string Text { get; set; } = "";

		public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8f);

		public Color ForeColor { get; set; } = Color.Black;

		public bool Visible { get; set; } = true;

		public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleCenter;

		public Docking Docking { get; set; } = Docking.Top;

		public int DockingOffset { get; set; }

		public string DockedToChartArea { get; set; } = "";

		public bool IsDockedInsideChartArea { get; set; } = true;

		internal RectangleF Bounds;
	}

	public class TitleCollection : ChartNamedElementCollection<Title>
	{
		internal TitleCollection(Chart owner) : base(owner, "Title")
		{
		}

		public Title Add(string name)
		{
			Title title = new Title { Name = name };
			Add(title);
			return title;
		}
	}

	public partial class Legend : ChartNamedElement
	{
		public Legend() : this(string.Empty)
		{
		}

		public Legend(string name)
		{
			Name = name;
			CustomItems = new LegendItemsCollection(null);
			CellColumns = new LegendCellColumnCollection(null);
		}

		public LegendItemsCollection CustomItems { get; }

		public LegendCellColumnCollection CellColumns { get; }

		public int TextWrapThreshold { get; set; } = 25;

		public StringAlignment Alignment { get; set; }

		public Color BackColor { get; set; }

		public Color ForeColor { get; set; } = Color.Black;

		public Color TitleForeColor { get; set; } = Color.Black;

		public Docking Docking { get; set; }

		public bool IsTextAutoFit { get; set; } = true;

		public bool Enabled { get; set; } = true;

		public Color BackSecondaryColor { get; set; }


		public Color BorderColor { get; set; }
		public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8f);
	}

	public class LegendCollection : ChartNamedElementCollection<Legend>
	{
		internal LegendCollection(Chart owner) : base(owner, "Legend")
		{
		}
	}

	public class LegendItem : ChartNamedElement
	{
		public LegendItem()
		{
			Cells = new LegendCellCollection(null);
		}

		public LegendCellCollection Cells { get; }

		public string SeriesName { get; set; } = "";

		public Color Color { get; set; }

		public GradientStyle BackGradientStyle { get; set; }

		public ChartHatchStyle BackHatchStyle { get; set; }

		public Color BackSecondaryColor { get; set; }

		public Color BorderColor { get; set; } = Color.Black;

		public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;

		public int BorderWidth { get; set; } = 1;

		public LegendImageStyle ImageStyle { get; set; }

		public Color MarkerBorderColor { get; set; }

		public int MarkerBorderWidth { get; set; } = 1;

		public Color MarkerColor { get; set; }

		public Color MarkerImageTransparentColor { get; set; }

		public int MarkerSize { get; set; } = 5;

		public MarkerStyle MarkerStyle { get; set; }

		public LegendSeparatorStyle SeparatorType { get; set; }

		public Color SeparatorColor { get; set; } = Color.Black;

		public Color ShadowColor { get; set; }

		public string ToolTip { get; set; } = "";

		public bool Enabled { get; set; } = true;

		public Color BackImageTransparentColor { get; set; }
	}

	public class LegendItemsCollection : ChartElementCollection<LegendItem>
	{
		internal LegendItemsCollection(Chart owner) : base(owner)
		{
		}
	}

	public class LegendCell : ChartNamedElement
	{
		public LegendCell()
		{
		}

		public LegendCell(LegendCellType cellType, string text) : this(cellType, text, ContentAlignment.MiddleCenter)
		{
		}

		public LegendCell(LegendCellType cellType, string text, ContentAlignment alignment)
		{
			CellType = cellType;
			Text = text;
			Alignment = alignment;
		}

		public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleCenter;

		public Color BackColor { get; set; }

		public LegendCellType CellType { get; set; }

		public Font Font { get; set; }

		public Color ForeColor { get; set; }

		public string Image { get; set; } = "";

		public Size SeriesSymbolSize { get; set; } = new Size(200, 70);

		public string Text { get; set; } = "";

		public string ToolTip { get; set; } = "";
	}

	public class LegendCellCollection : ChartNamedElementCollection<LegendCell>
	{
		internal LegendCellCollection(Chart owner) : base(owner, "Cell")
		{
		}

		public int Add(LegendCellType cellType, string text, ContentAlignment alignment)
		{
			Add(new LegendCell(cellType, text, alignment));
			return Count - 1;
		}
	}

	public partial class LegendCellColumn : ChartNamedElement
	{
		public LegendCellColumnType ColumnType { get; set; }

		public Color HeaderForeColor { get; set; } = Color.Black;
	}

	public class LegendCellColumnCollection : ChartNamedElementCollection<LegendCellColumn>
	{
		internal LegendCellColumnCollection(Chart owner) : base(owner, "Column")
		{
		}
	}

	public class CustomizeLegendEventArgs : EventArgs
	{
		public LegendItemsCollection LegendItems { get; }

		public string LegendName { get; }
	}

	public abstract partial class Annotation : ChartNamedElement
	{
		public bool AllowMoving { get; set; }

		public Axis AxisX { get; set; }

		public Axis AxisY { get; set; }

		public double AnchorX { get; set; } = double.NaN;

		public double AnchorY { get; set; } = double.NaN;

		public Color BackColor { get; set; }

		public Font Font { get; set; }

		public Color ForeColor { get; set; } = Color.Black;

		public Color LineColor { get; set; } = Color.Black;

		public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;

		public int LineWidth { get; set; } = 1;

		public bool Visible { get; set; } = true;

		public double X { get; set; } = double.NaN;

		public DataPoint AnchorDataPoint { get; set; }

		public Color ShadowColor { get; set; }

		public string ToolTip { get; set; } = "";
	}

	public partial class LineAnnotation : Annotation
	{
	}

	public class VerticalLineAnnotation : LineAnnotation
	{
	}

	public class TextAnnotation : Annotation
	{
		public string Text { get; set; } = "";
	}

	public class CalloutAnnotation : Annotation
	{
		public string Text { get; set; } = "";

		public LineAnchorCapStyle CalloutAnchorCap { get; set; }

		public CalloutStyle CalloutStyle { get; set; }
	}

	public class AnnotationCollection : ChartNamedElementCollection<Annotation>
	{
		internal AnnotationCollection(Chart owner) : base(owner, "Annotation")
		{
		}
	}
}
