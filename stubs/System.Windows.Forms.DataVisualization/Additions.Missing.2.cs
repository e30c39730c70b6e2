// Stands in for the MS Chart library (System.Windows.Forms.DataVisualization): the cursor event arguments, the colour
// palettes and the point sort order the backtest report window (003) names.
namespace System.Windows.Forms.DataVisualization.Charting
{
	public class CursorEventArgs : EventArgs
	{
		public CursorEventArgs(ChartArea chartArea, Axis axis, double newPosition)
		{
			ChartArea = chartArea;
			Axis = axis;
			NewPosition = newPosition;
			NewSelectionStart = double.NaN;
			NewSelectionEnd = double.NaN;
		}

		public CursorEventArgs(ChartArea chartArea, Axis axis, double newSelectionStart, double newSelectionEnd)
		{
			ChartArea = chartArea;
			Axis = axis;
			NewPosition = double.NaN;
			NewSelectionStart = newSelectionStart;
			NewSelectionEnd = newSelectionEnd;
		}

		public ChartArea ChartArea { get; }

		public Axis Axis { get; }

		public double NewPosition { get; set; }

		public double NewSelectionStart { get; set; }

		public double NewSelectionEnd { get; set; }
	}

	public enum ChartColorPalette
	{
		None, Bright, Grayscale, Excel, Light, Pastel, EarthTones, SemiTransparent, Berry, Chocolate, Fire, SeaGreen, BrightPastel
	}

	public enum PointSortOrder
	{
		Ascending, Descending
	}
}

namespace System.Windows.Forms.DataVisualization.Charting
{
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Printing;

	public enum LegendStyle
	{
		Column, Row, Table
	}

	public enum TextStyle
	{
		Default, Shadow, Emboss, Embed, Frame
	}

	public partial class Chart
	{
		public ChartColorPalette Palette { get; set; }

		public event EventHandler<CursorEventArgs> SelectionRangeChanged;

		public event EventHandler<CursorEventArgs> SelectionRangeChanging;

		public event EventHandler<CursorEventArgs> CursorPositionChanged;

		public event EventHandler AnnotationPlaced;

		// Raised when an annotation's placement ends (Annotation.EndPlacement).
		internal void OnAnnotationPlaced(Annotation annotation)
		{
			AnnotationPlaced?.Invoke(annotation, EventArgs.Empty);
		}
	}

	public partial class ChartGraphics
	{
		internal Chart Chart;

		// Relative coordinates (0-100 of the chart's size) to pixels.
		public PointF GetAbsolutePoint(PointF point)
		{
			if (Chart == null)
			{
				return point;
			}
			return new PointF(point.X * Chart.Width / 100f, point.Y * Chart.Height / 100f);
		}

		// An axis value as a relative coordinate (0-100 of the chart's size).
		public double GetPositionFromAxis(string chartAreaName, AxisName axis, double axisValue)
		{
			if (Chart == null)
			{
				return 0.0;
			}
			ChartArea area = Chart.ChartAreas[chartAreaName];
			Axis target = axis == AxisName.X ? area.AxisX : axis == AxisName.Y ? area.AxisY : axis == AxisName.X2 ? area.AxisX2 : area.AxisY2;
			double pixel = target.ValueToPixelPosition(axisValue);
			double size = target.IsHorizontal ? Chart.Width : Chart.Height;
			return size > 0 ? pixel * 100.0 / size : 0.0;
		}
	}

	public partial class HitTestResult
	{
		public object SubObject { get; internal set; }
	}

	public partial class PrintingManager
	{
		private PrintDocument printDocument;

		public PrintDocument PrintDocument
		{
			get
			{
				if (printDocument == null)
				{
					printDocument = new PrintDocument();
					printDocument.PrintPage += (sender, e) => PrintPaint(e.Graphics, e.MarginBounds);
				}
				return printDocument;
			}
			set => printDocument = value;
		}

		public void PrintPreview()
		{
			using (PrintPreviewDialog dialog = new PrintPreviewDialog())
			{
				dialog.Document = PrintDocument;
				dialog.ShowDialog();
			}
		}
	}

	public partial class Cursor
	{
		public double Interval { get; set; } = 1.0;

		public DateTimeIntervalType IntervalType { get; set; } = DateTimeIntervalType.Auto;

		public double IntervalOffset { get; set; }

		public double SelectionStart { get; set; } = double.NaN;

		public double SelectionEnd { get; set; } = double.NaN;
	}

	public partial class Axis
	{
		public double Crossing { get; set; } = double.NaN;
	}

	public partial class AxisScrollBar
	{
		public double Size { get; set; } = 14.0;
	}

	public partial class ChartArea3DStyle
	{
		public bool Enable3D { get; set; }

		public int Perspective { get; set; }

		public int Inclination { get; set; } = 30;

		public int Rotation { get; set; } = 30;

		public int WallWidth { get; set; } = 7;

		public bool IsRightAngleAxes { get; set; } = true;
	}

	public partial class DataPointCustomProperties
	{
		// Sets one "name=value" pair of CustomProperties, replacing the pair of that name.
		public void SetCustomProperty(string name, string propertyValue)
		{
			ArrayList pairs = new ArrayList();
			foreach (string pair in (CustomProperties ?? "").Split(','))
			{
				string text = pair.Trim();
				if (text.Length > 0 && !text.StartsWith(name + "=", StringComparison.Ordinal))
				{
					pairs.Add(text);
				}
			}
			pairs.Add(name + "=" + propertyValue);
			CustomProperties = string.Join(", ", (string[])pairs.ToArray(typeof(string)));
		}

		public string GetCustomProperty(string name)
		{
			foreach (string pair in (CustomProperties ?? "").Split(','))
			{
				string text = pair.Trim();
				if (text.StartsWith(name + "=", StringComparison.Ordinal))
				{
					return text.Substring(name.Length + 1);
				}
			}
			return null;
		}
	}

	public partial class DataPoint
	{
		public void SetValueXY(object xValue, params object[] yValue)
		{
			XValue = DataPointCollection.ToDouble(xValue);
			YValues = new double[yValue.Length == 0 ? 1 : yValue.Length];
			for (int i = 0; i < yValue.Length; i++)
			{
				YValues[i] = DataPointCollection.ToDouble(yValue[i]);
			}
		}
	}

	public partial class DataPointCollection
	{
		// One point per x value; the Y values of point i are the i-th items of the Y sources.
		public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
		{
			Clear();
			ArrayList xs = new ArrayList();
			foreach (object x in xValue)
			{
				xs.Add(x);
			}
			ArrayList[] ys = ToLists(yValues);
			for (int i = 0; i < xs.Count; i++)
			{
				DataPoint point = new DataPoint();
				point.XValue = ToDouble(xs[i]);
				point.YValues = YAt(ys, i);
				Add(point);
			}
		}

		// One point per Y item, its X the point's 1-based index.
		public void DataBindY(params IEnumerable[] yValue)
		{
			Clear();
			ArrayList[] ys = ToLists(yValue);
			int count = ys.Length == 0 ? 0 : ys[0].Count;
			for (int i = 0; i < count; i++)
			{
				DataPoint point = new DataPoint();
				point.XValue = i + 1;
				point.YValues = YAt(ys, i);
				Add(point);
			}
		}

		private static ArrayList[] ToLists(IEnumerable[] sources)
		{
			ArrayList[] lists = new ArrayList[sources.Length];
			for (int i = 0; i < sources.Length; i++)
			{
				lists[i] = new ArrayList();
				foreach (object value in sources[i])
				{
					lists[i].Add(value);
				}
			}
			return lists;
		}

		private static double[] YAt(ArrayList[] ys, int index)
		{
			double[] values = new double[ys.Length == 0 ? 1 : ys.Length];
			for (int j = 0; j < ys.Length; j++)
			{
				values[j] = index < ys[j].Count ? ToDouble(ys[j][index]) : 0.0;
			}
			return values;
		}
	}

	public partial class Series
	{
		public int ShadowOffset { get; set; }

		public ChartColorPalette Palette { get; set; }

		public void ResetIsValueShownAsLabel()
		{
			IsValueShownAsLabel = false;
		}
	}

	public partial class Legend
	{
		public string Title { get; set; } = "";

		public LegendSeparatorStyle TitleSeparator { get; set; }

		public Color TitleBackColor { get; set; }

		public LegendStyle LegendStyle { get; set; } = LegendStyle.Table;

		public string DockedToChartArea { get; set; } = "NotSet";
	}

	public partial class LegendCellColumn
	{
		public string Text { get; set; } = "";

		public string ToolTip { get; set; } = "";

		public string HeaderText { get; set; } = "";

		public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleCenter;

		public StringAlignment HeaderAlignment { get; set; } = StringAlignment.Center;
	}

	public partial class Title
	{
		public TextStyle TextStyle { get; set; }

		public Color BorderColor { get; set; }

		public Color BackColor { get; set; }
	}

	public abstract partial class Annotation
	{
		public double Y { get; set; } = double.NaN;

		public double Width { get; set; } = double.NaN;

		public double Height { get; set; } = double.NaN;

		public int ShadowOffset { get; set; }

		public bool AllowSelecting { get; set; }

		public bool AllowPathEditing { get; set; }

		public bool AllowResizing { get; set; }

		public GradientStyle BackGradientStyle { get; set; }

		public Color BackSecondaryColor { get; set; }

		internal bool Placing;

		public void BeginPlacement()
		{
			Placing = true;
		}

		public void EndPlacement()
		{
			Placing = false;
			Owner?.OnAnnotationPlaced(this);
		}

		// Brings the annotation to the end of its chart's collection, so it paints last.
		public void BringToFront()
		{
			AnnotationCollection annotations = Owner?.Annotations;
			if (annotations != null && annotations.Remove(this))
			{
				annotations.Add(this);
			}
		}
	}

	public partial class LineAnnotation
	{
		public LineAnchorCapStyle StartCap { get; set; }

		public LineAnchorCapStyle EndCap { get; set; }

		public bool IsInfinitive { get; set; }
	}

	public class PolylineAnnotation : Annotation
	{
		public bool IsFreeDrawPlacement { get; set; }
	}

	public class RectangleAnnotation : TextAnnotation
	{
	}
}
