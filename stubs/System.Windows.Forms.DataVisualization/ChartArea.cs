// Stands in for the MS Chart library (System.Windows.Forms.DataVisualization) under Mono, whose own copy throws
// NotImplementedException: chart areas and their axes, which map values to pixels over the area's plot rectangle.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
	public partial class ChartArea : ChartNamedElement
	{
		public ChartArea()
		{
			AxisX = new Axis(this, AxisName.X);
			AxisY = new Axis(this, AxisName.Y);
			AxisX2 = new Axis(this, AxisName.X2);
			AxisY2 = new Axis(this, AxisName.Y2);
			CursorX = new Cursor(AxisX);
			CursorY = new Cursor(AxisY);
			Position = new ElementPosition(() => Owner == null ? new RectangleF(0f, 0f, 100f, 100f) : Owner.AutoAreaPosition(this));
			InnerPlotPosition = new ElementPosition(AutoInnerPlotPosition);
		}

		public ChartArea(string name) : this()
		{
			Name = name;
		}

		public Axis AxisX { get; }

		public Axis AxisY { get; }

		public Axis AxisX2 { get; }

		public Axis AxisY2 { get; }

		public Axis[] Axes => new Axis[] { AxisX, AxisY, AxisX2, AxisY2 };

		public Cursor CursorX { get; }

		public Cursor CursorY { get; }

		public ElementPosition Position { get; set; }

		public ElementPosition InnerPlotPosition { get; set; }

		public ChartArea3DStyle Area3DStyle { get; } = new ChartArea3DStyle();

		public string AlignWithChartArea { get; set; } = "NotSet";

		public Color BackColor { get; set; }

		public GradientStyle BackGradientStyle { get; set; }

		public Color BackSecondaryColor { get; set; }

		public ChartImageAlignmentStyle BackImageAlignment { get; set; }

		public ChartImageWrapMode BackImageWrapMode { get; set; }

		public Color BorderColor { get; set; }

		public Color ShadowColor { get; set; } = Color.FromArgb(128, 0, 0, 0);

		public int ShadowOffset { get; set; }

		public bool Visible { get; set; } = true;

		public void RecalculateAxesScale()
		{
			// Automatic axis ranges are computed from the data each time they are read.
		}

		// Inner plot rectangle in percent of the area: room for the labels of the value axes shown and of the X axis.
		private RectangleF AutoInnerPlotPosition()
		{
			RectangleF area = Owner == null ? RectangleF.Empty : Owner.ToPixels(Position.ToRectangleF());
			if (area.Width <= 0f || area.Height <= 0f)
			{
				return new RectangleF(0f, 0f, 100f, 100f);
			}
			float left = LeftMargin(area), right = RightMargin(area);
			// Areas aligned with each other share the widest side margins, so their plots line up.
			foreach (ChartArea other in Owner.ChartAreas)
			{
				if (other != this && (other.Name == AlignWithChartArea || other.AlignWithChartArea == Name))
				{
					RectangleF otherArea = Owner.ToPixels(other.Position.ToRectangleF());
					left = Math.Max(left, other.LeftMargin(otherArea));
					right = Math.Max(right, other.RightMargin(otherArea));
				}
			}
			float top = Math.Min(8f, area.Height / 10f), bottom = Math.Min(22f, area.Height / 3f);
			return new RectangleF(left * 100f / area.Width, top * 100f / area.Height, (area.Width - left - right) * 100f / area.Width, (area.Height - top - bottom) * 100f / area.Height);
		}

		private float LeftMargin(RectangleF area)
		{
			return Math.Min(Owner.Plots(this, AxisY) || !Owner.Plots(this, AxisY2) ? LabelWidth(AxisY) + 8f : 10f, area.Width / 3f);
		}

		private float RightMargin(RectangleF area)
		{
			return Math.Min(Owner.Plots(this, AxisY2) ? LabelWidth(AxisY2) + 8f : 10f, area.Width / 3f);
		}

		private static float LabelWidth(Axis axis)
		{
			return Math.Max(TextRenderer.MeasureText(Chart.LabelText(axis, axis.Minimum, false), axis.LabelStyle.Font).Width, TextRenderer.MeasureText(Chart.LabelText(axis, axis.Maximum, false), axis.LabelStyle.Font).Width);
		}

		// The plot rectangle in pixels of the chart control.
		internal RectangleF? FrozenPlot;

		internal RectangleF PlotRectangle()
		{
			if (FrozenPlot.HasValue)
			{
				return FrozenPlot.Value;
			}
			if (Owner == null)
			{
				return RectangleF.Empty;
			}
			RectangleF area = Owner.ToPixels(Position.ToRectangleF());
			RectangleF inner = InnerPlotPosition.ToRectangleF();
			return new RectangleF(area.X + area.Width * inner.X / 100f, area.Y + area.Height * inner.Y / 100f, area.Width * inner.Width / 100f, area.Height * inner.Height / 100f);
		}
	}

	public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
	{
		internal ChartAreaCollection(Chart owner) : base(owner, "ChartArea")
		{
		}
	}

	public partial class ChartArea3DStyle
	{
		public LightStyle LightStyle { get; set; }
	}

	public enum AxisName
	{
		X,
		Y,
		X2,
		Y2
	}

	public partial class Axis : ChartNamedElement
	{
		private double minimum = double.NaN, maximum = double.NaN;
		internal readonly ChartArea Area;
		public readonly AxisName AxisName;

		internal Axis(ChartArea area, AxisName axisName)
		{
			Area = area;
			AxisName = axisName;
			Name = axisName.ToString();
			IsStartedFromZero = axisName == AxisName.Y || axisName == AxisName.Y2;
		}

		internal bool IsHorizontal => AxisName == AxisName.X || AxisName == AxisName.X2;

		internal Tuple<double, double> Frozen;

		public double Minimum { get => double.IsNaN(minimum) ? (Frozen ?? AutoRange()).Item1 : minimum; set => minimum = value; }

		public double Maximum { get => double.IsNaN(maximum) ? (Frozen ?? AutoRange()).Item2 : maximum; set => maximum = value; }

		public double Interval { get; set; }

		public IntervalAutoMode IntervalAutoMode { get; set; }

		public LabelStyle LabelStyle { get; } = new LabelStyle();

		public Grid MajorGrid { get; } = new Grid();

		public TickMark MajorTickMark { get; } = new TickMark();

		public TickMark MinorTickMark { get; } = new TickMark();

		public AxisScaleView ScaleView { get; } = new AxisScaleView();

		public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();

		public StripLinesCollection StripLines { get; } = new StripLinesCollection(null);

		public CustomLabelsCollection CustomLabels { get; } = new CustomLabelsCollection(null);

		public string Title { get; set; } = "";

		public Font TitleFont { get; set; } = new Font("Microsoft Sans Serif", 8f);

		public Color TitleForeColor { get; set; } = Color.Black;

		public Color LineColor { get; set; } = Color.Black;

		public int LineWidth { get; set; } = 1;

		public bool IsLabelAutoFit { get; set; } = true;

		public int LabelAutoFitMaxFontSize { get; set; } = 10;

		public int LabelAutoFitMinFontSize { get; set; } = 6;

		public LabelAutoFitStyles LabelAutoFitStyle { get; set; } = LabelAutoFitStyles.IncreaseFont | LabelAutoFitStyles.DecreaseFont | LabelAutoFitStyles.StaggeredLabels | LabelAutoFitStyles.LabelsAngleStep30 | LabelAutoFitStyles.WordWrap;

		public bool IsMarginVisible { get; set; } = true;

		public bool IsLogarithmic { get; set; }

		public double LogarithmBase { get; set; } = 10.0;

		public bool IsStartedFromZero { get; set; }

		public TextOrientation TextOrientation { get; set; }

		// Whether a series is drawn against this axis (series always stand on the primary X axis).
		internal bool Plots(Series series)
		{
			return IsHorizontal ? AxisName == AxisName.X : (series.YAxisType == AxisType.Secondary) == (AxisName == AxisName.Y2);
		}

		// Automatic range: the values of the series plotted on this axis.
		internal Tuple<double, double> AutoRange()
		{
			double min = double.MaxValue, max = double.MinValue;
			Chart chart = Area.Owner;
			if (chart != null)
			{
				foreach (Series series in chart.Series)
				{
					if (!series.Enabled || chart.AreaOf(series) != Area || !Plots(series))
					{
						continue;
					}
					bool indexed = series.IsIndexed();
					for (int i = 0; i < series.Points.Count; i++)
					{
						DataPoint point = series.Points[i];
						if (point.IsEmpty)
						{
							continue;
						}
						if (IsHorizontal)
						{
							double x = series.XOf(i, indexed);
							min = Math.Min(min, x);
							max = Math.Max(max, x);
						}
						else
						{
							foreach (double y in point.YValues)
							{
								if (!double.IsNaN(y))
								{
									min = Math.Min(min, y);
									max = Math.Max(max, y);
								}
							}
						}
					}
				}
			}
			if (min > max)
			{
				min = 0.0;
				max = 100.0;
			}
			else if (IsHorizontal && chart != null)
			{
				// Points and columns stand clear of the ends: half a step of room on each side.
				double step = chart.SmallestStep(Area);
				min -= step / 2.0;
				max += step / 2.0;
			}
			if (IsStartedFromZero)
			{
				min = Math.Min(min, 0.0);
				max = Math.Max(max, 0.0);
			}
			if (min == max)
			{
				min -= 1.0;
				max += 1.0;
			}
			if (!IsHorizontal)
			{
				// Value axes end on whole label steps.
				double step = Chart.NiceStep(max - min);
				min = Math.Floor(min / step) * step;
				max = Math.Ceiling(max / step) * step;
			}
			if (!double.IsNaN(minimum))
			{
				min = minimum;
			}
			if (!double.IsNaN(maximum))
			{
				max = maximum;
			}
			return Tuple.Create(min, max);
		}

		public double ValueToPixelPosition(double axisValue)
		{
			RectangleF plot = Area.PlotRectangle();
			double min = Minimum, max = Maximum;
			double ratio = max == min ? 0.0 : (axisValue - min) / (max - min);
			return IsHorizontal ? plot.Left + ratio * plot.Width : plot.Bottom - ratio * plot.Height;
		}

		public double PixelPositionToValue(double position)
		{
			RectangleF plot = Area.PlotRectangle();
			double min = Minimum, max = Maximum;
			double ratio = IsHorizontal ? (plot.Width == 0f ? 0.0 : (position - plot.Left) / plot.Width) : (plot.Height == 0f ? 0.0 : (plot.Bottom - position) / plot.Height);
			return min + ratio * (max - min);
		}

		// Position in percent of the chart.
		public double ValueToPosition(double axisValue)
		{
			Chart chart = Area.Owner;
			if (chart == null)
			{
				return 0.0;
			}
			double pixel = ValueToPixelPosition(axisValue);
			return IsHorizontal ? (chart.Width == 0 ? 0.0 : pixel * 100.0 / chart.Width) : (chart.Height == 0 ? 0.0 : pixel * 100.0 / chart.Height);
		}
	}

	public class Grid
	{
		public bool Enabled { get; set; } = true;

		public Color LineColor { get; set; } = Color.Black;

		public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;

		public double IntervalOffset { get; set; }
	}

	public class TickMark : Grid
	{
	}

	public partial class LabelStyle
	{
		public bool Enabled { get; set; } = true;

		public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8f);

		public Color ForeColor { get; set; } = Color.Black;

		public string Format { get; set; } = "";

		public int Angle { get; set; }

		public double Interval { get; set; }

		public bool TruncatedLabels { get; set; }
	}

	public partial class AxisScaleView
	{
		public double MinSize { get; set; } = double.NaN;

		public DateTimeIntervalType SizeType { get; set; } = DateTimeIntervalType.Auto;

		// No zoom views are kept by this stand-in, so there is nothing to reset.
		public void ZoomReset(int numberOfViews)
		{
		}

		public bool IsZoomed => false;
	}

	public partial class AxisScrollBar
	{
		// No scroll bar is drawn by this stand-in.
		public bool Enabled { get; set; } = true;
	}

	public partial class Cursor
	{
		private readonly Axis axis;

		internal Cursor(Axis axis)
		{
			this.axis = axis;
		}

		public AxisType AxisType { get; set; }

		public double Position { get; set; } = double.NaN;

		public bool IsUserEnabled { get; set; }

		public bool IsUserSelectionEnabled { get; set; }

		public Color LineColor { get; set; } = Color.Red;

		public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;

		public Color SelectionColor { get; set; } = Color.LightGray;

		public void SetCursorPixelPosition(PointF point, bool roundToBoundary)
		{
			Axis target = AxisType == AxisType.Secondary ? (axis.IsHorizontal ? axis.Area.AxisX2 : axis.Area.AxisY2) : axis;
			Position = target.PixelPositionToValue(axis.IsHorizontal ? point.X : point.Y);
			axis.Area.Owner?.Invalidate();
		}

		public void SetCursorPosition(double position)
		{
			Position = position;
			axis.Area.Owner?.Invalidate();
		}
	}

	public class StripLine : ChartElement
	{
		public double IntervalOffset { get; set; }

		public double Interval { get; set; }

		public DateTimeIntervalType IntervalType { get; set; }

		public double StripWidth { get; set; }

		public Color BackColor { get; set; }

		public GradientStyle BackGradientStyle { get; set; }

		public Color BackSecondaryColor { get; set; }

		public Color BorderColor { get; set; }

		public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;

		public int BorderWidth { get; set; } = 1;

		public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8f);

		public Color ForeColor { get; set; } = Color.Black;

		public string Text { get; set; } = "";

		public StringAlignment TextAlignment { get; set; } = StringAlignment.Far;

		public StringAlignment TextLineAlignment { get; set; } = StringAlignment.Near;

		public TextOrientation TextOrientation { get; set; }

		public string ToolTip { get; set; } = "";
	}

	public class StripLinesCollection : ChartElementCollection<StripLine>
	{
		internal StripLinesCollection(Chart owner) : base(owner)
		{
		}
	}

	public partial class CustomLabel : ChartNamedElement
	{
		public double FromPosition { get; set; }

		public double ToPosition { get; set; }

		public string Text { get; set; } = "";

		internal int RowIndex;

		internal LabelMarkStyle LabelMark;
	}

	public class CustomLabelsCollection : ChartElementCollection<CustomLabel>
	{
		internal CustomLabelsCollection(Chart owner) : base(owner)
		{
		}

		public CustomLabel Add(double fromPosition, double toPosition, string text, int rowIndex, LabelMarkStyle markStyle)
		{
			CustomLabel label = new CustomLabel { FromPosition = fromPosition, ToPosition = toPosition, Text = text, RowIndex = rowIndex, LabelMark = markStyle };
			Add(label);
			return label;
		}
	}
}
