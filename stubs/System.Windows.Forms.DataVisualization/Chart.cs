// Stands in for the MS Chart library (System.Windows.Forms.DataVisualization) under Mono, whose own copy throws
// NotImplementedException: the Chart control. It paints plainly: background, titles, each area's grid, strip lines,
// series (lines, markers, areas, columns, high-low bars, pies) scaled from the axes' ranges, axis labels and cursors.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace System.Windows.Forms.DataVisualization.Charting
{
	public partial class Chart : Control, ISupportInitialize
	{
		private static readonly Color[] palette = new Color[]
		{
			Color.SteelBlue, Color.DarkOrange, Color.ForestGreen, Color.Firebrick, Color.MediumPurple, Color.SaddleBrown,
			Color.HotPink, Color.Gray, Color.Olive, Color.DarkCyan
		};

		public Chart()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.White;
			ChartAreas = new ChartAreaCollection(this);
			Series = new SeriesCollection(this);
			Titles = new TitleCollection(this);
			Legends = new LegendCollection(this);
			Annotations = new AnnotationCollection(this);
		}

		public ChartAreaCollection ChartAreas { get; }

		public SeriesCollection Series { get; }

		public TitleCollection Titles { get; }

		public LegendCollection Legends { get; }

		public AnnotationCollection Annotations { get; }

		public AntiAliasingStyles AntiAliasing { get; set; }

		public TextAntiAliasingQuality TextAntiAliasingQuality { get; set; }

		public GradientStyle BackGradientStyle { get; set; }

		public Color BackSecondaryColor { get; set; }

		public Color BorderlineColor { get; set; }

		public int BorderlineWidth { get; set; } = 1;

		public ChartDashStyle BorderlineDashStyle { get; set; }

		public ChartImageAlignmentStyle BackImageAlignment { get; set; }

		public ChartImageWrapMode BackImageWrapMode { get; set; }

		public BorderSkin BorderSkin { get; } = new BorderSkin();

		public PrintingManager Printing => new PrintingManager(this);

		public event EventHandler<ChartPaintEventArgs> PrePaint;

		public event EventHandler<ChartPaintEventArgs> PostPaint;

		public event EventHandler<CustomizeLegendEventArgs> CustomizeLegend;

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		// Gives each series without a colour its palette colour.
		public void ApplyPaletteColors()
		{
			for (int i = 0; i < Series.Count; i++)
			{
				if (Series[i].Color.IsEmpty)
				{
					Series[i].Color = palette[i % palette.Length];
				}
			}
		}

		public void ResetAutoValues()
		{
			// Automatic values (axis ranges, layout) are computed each time they are read.
		}

		public void SaveImage(string imageFileName, ImageFormat format)
		{
			using (Bitmap bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					Draw(graphics);
				}
				bitmap.Save(imageFileName, format);
			}
		}

		public void SaveImage(string imageFileName, ChartImageFormat format)
		{
			ImageFormat imageFormat = ImageFormat.Png;
			switch (format)
			{
			case ChartImageFormat.Bmp:
				imageFormat = ImageFormat.Bmp;
				break;
			}
			SaveImage(imageFileName, imageFormat);
		}

		internal RectangleF ToPixels(RectangleF percent)
		{
			return new RectangleF(percent.X * Width / 100f, percent.Y * Height / 100f, percent.Width * Width / 100f, percent.Height * Height / 100f);
		}

		internal ChartArea AreaOf(Series series)
		{
			ChartArea area = ChartAreas.FindByName(series.ChartArea);
			return area ?? (ChartAreas.Count > 0 ? ChartAreas[0] : null);
		}

		private Color ColorOf(Series series)
		{
			return series.Color.IsEmpty ? palette[Math.Max(0, Series.IndexOf(series)) % palette.Length] : series.Color;
		}

		private bool DocksInArea(Title title)
		{
			return !string.IsNullOrEmpty(title.DockedToChartArea) && ChartAreas.FindByName(title.DockedToChartArea) != null;
		}

		// Titles of the chart (not docked to an area) take their text height at the top or bottom; the areas whose
		// position is automatic share the rest, stacked from the top. Result in percent of the chart.
		internal RectangleF AutoAreaPosition(ChartArea area)
		{
			if (Width <= 0 || Height <= 0)
			{
				return new RectangleF(0f, 0f, 100f, 100f);
			}
			float top = 0f, bottom = Height;
			foreach (Title title in Titles)
			{
				if (!title.Visible || string.IsNullOrEmpty(title.Text) || DocksInArea(title))
				{
					continue;
				}
				float height = title.Font.GetHeight() + 4f;
				if (title.Docking == Docking.Bottom)
				{
					bottom -= height;
				}
				else
				{
					top += height;
				}
			}
			int count = ChartAreas.Count, index = Math.Max(0, ChartAreas.IndexOf(area));
			float each = (bottom - top) / Math.Max(1, count);
			return new RectangleF(0f, (top + index * each) * 100f / Height, 100f, each * 100f / Height);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Draw(e.Graphics);
			base.OnPaint(e);
		}

		internal void DrawTo(Graphics g)
		{
			Draw(g);
		}

		private void Draw(Graphics g)
		{
			Rectangle bounds = new Rectangle(0, 0, Width, Height);
			if (bounds.Width <= 0 || bounds.Height <= 0)
			{
				return;
			}
			FreezeRanges(true);
			FillBackground(g, bounds, BackColor, BackGradientStyle, BackSecondaryColor);
			ChartGraphics chartGraphics = new ChartGraphics(g) { Chart = this };
			PrePaint?.Invoke(this, new ChartPaintEventArgs(this, chartGraphics));
			DrawTitles(g);
			foreach (ChartArea area in ChartAreas)
			{
				if (area.Visible)
				{
					DrawArea(g, area);
				}
			}
			PostPaint?.Invoke(this, new ChartPaintEventArgs(this, chartGraphics));
			FreezeRanges(false);
		}

		// While painting or hit testing, each axis range is computed once.
		private void FreezeRanges(bool frozen)
		{
			foreach (ChartArea area in ChartAreas)
			{
				area.FrozenPlot = null;
				area.FrozenPlot = frozen ? area.PlotRectangle() : (RectangleF?)null;
				foreach (Axis axis in area.Axes)
				{
					axis.Frozen = null;
					axis.Frozen = frozen ? axis.AutoRange() : null;
				}
			}
		}

		private static void FillBackground(Graphics g, RectangleF rect, Color color, GradientStyle style, Color secondary)
		{
			if (color.IsEmpty || color == Color.Transparent || rect.Width <= 0f || rect.Height <= 0f)
			{
				return;
			}
			if (style != GradientStyle.None && !secondary.IsEmpty)
			{
				using (LinearGradientBrush brush = new LinearGradientBrush(rect, color, secondary, style == GradientStyle.LeftRight ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical))
				{
					g.FillRectangle(brush, rect);
				}
				return;
			}
			using (SolidBrush brush = new SolidBrush(color))
			{
				g.FillRectangle(brush, rect);
			}
		}

		private static Pen MakePen(Color color, int width, ChartDashStyle dash)
		{
			Pen pen = new Pen(color, Math.Max(1, width));
			switch (dash)
			{
			case ChartDashStyle.Dash:
				pen.DashStyle = DashStyle.Dash;
				break;
			case ChartDashStyle.Dot:
				pen.DashStyle = DashStyle.Dot;
				break;
			}
			return pen;
		}

		private void DrawTitles(Graphics g)
		{
			float top = 0f, bottom = Height;
			System.Collections.Generic.Dictionary<string, float> areaTop = new System.Collections.Generic.Dictionary<string, float>(), areaBottom = new System.Collections.Generic.Dictionary<string, float>();
			foreach (Title title in Titles)
			{
				title.Bounds = RectangleF.Empty;
				if (!title.Visible || string.IsNullOrEmpty(title.Text))
				{
					continue;
				}
				float height = title.Font.GetHeight() + 4f;
				RectangleF rect;
				if (DocksInArea(title))
				{
					RectangleF plot = ChartAreas[title.DockedToChartArea].PlotRectangle();
					float used;
					if (title.Docking == Docking.Bottom)
					{
						areaBottom.TryGetValue(title.DockedToChartArea, out used);
						rect = new RectangleF(plot.X, plot.Bottom - used - height, plot.Width, height);
						areaBottom[title.DockedToChartArea] = used + height;
					}
					else
					{
						areaTop.TryGetValue(title.DockedToChartArea, out used);
						rect = new RectangleF(plot.X, plot.Y + used, plot.Width, height);
						areaTop[title.DockedToChartArea] = used + height;
					}
				}
				else if (title.Docking == Docking.Bottom)
				{
					bottom -= height;
					rect = new RectangleF(0f, bottom, Width, height);
				}
				else
				{
					rect = new RectangleF(0f, top, Width, height);
					top += height;
				}
				title.Bounds = rect;
				using (SolidBrush brush = new SolidBrush(title.ForeColor))
				{
					using (StringFormat format = new StringFormat { Alignment = Horizontal(title.Alignment), LineAlignment = StringAlignment.Center })
					{
						g.DrawString(title.Text, title.Font, brush, rect, format);
					}
				}
			}
		}

		private static StringAlignment Horizontal(ContentAlignment alignment)
		{
			switch (alignment)
			{
			case ContentAlignment.TopLeft:
			case ContentAlignment.MiddleLeft:
			case ContentAlignment.BottomLeft:
				return StringAlignment.Near;
			case ContentAlignment.TopRight:
			case ContentAlignment.MiddleRight:
			case ContentAlignment.BottomRight:
				return StringAlignment.Far;
			default:
				return StringAlignment.Center;
			}
		}

		private void DrawArea(Graphics g, ChartArea area)
		{
			RectangleF plot = area.PlotRectangle();
			if (plot.Width <= 1f || plot.Height <= 1f)
			{
				return;
			}
			FillBackground(g, plot, area.BackColor, area.BackGradientStyle, area.BackSecondaryColor);
			foreach (Axis axis in area.Axes)
			{
				// An axis shows when a series stands on it; the primary Y axis also when no series uses the secondary.
				if (axis == area.AxisX || Plots(area, axis) || (axis == area.AxisY && !Plots(area, area.AxisY2)))
				{
					DrawGridAndLabels(g, area, axis, plot);
					using (Pen pen = new Pen(axis.LineColor))
					{
						float x = axis == area.AxisY2 ? plot.Right : plot.Left, y = axis == area.AxisX2 ? plot.Top : plot.Bottom;
						g.DrawLine(pen, x, y, axis.IsHorizontal ? plot.Right : x, axis.IsHorizontal ? y : plot.Top);
					}
				}
			}
			GraphicsState state = g.Save();
			g.SetClip(plot);
			foreach (Axis axis in area.Axes)
			{
				DrawStripLines(g, axis, plot);
			}
			foreach (Series series in Series)
			{
				if (series.Enabled && AreaOf(series) == area)
				{
					DrawSeries(g, area, series, plot);
				}
			}
			DrawCursor(g, area.CursorX, area.AxisX, plot);
			DrawCursor(g, area.CursorY, area.AxisY, plot);
			g.Restore(state);
		}

		internal bool Plots(ChartArea area, Axis axis)
		{
			foreach (Series series in Series)
			{
				if (series.Enabled && AreaOf(series) == area && axis.Plots(series))
				{
					return true;
				}
			}
			return false;
		}

		internal static double NiceStep(double range)
		{
			if (range <= 0.0 || double.IsNaN(range) || double.IsInfinity(range))
			{
				return 1.0;
			}
			double raw = range / 5.0;
			double magnitude = Math.Pow(10.0, Math.Floor(Math.Log10(raw)));
			double fraction = raw / magnitude;
			return (fraction < 1.5 ? 1.0 : fraction < 3.0 ? 2.0 : fraction < 7.0 ? 5.0 : 10.0) * magnitude;
		}

		private bool IsDateAxis(ChartArea area, Axis axis)
		{
			if (!axis.IsHorizontal)
			{
				return false;
			}
			foreach (Series series in Series)
			{
				if (AreaOf(series) == area && (series.XValueType == ChartValueType.Date || series.XValueType == ChartValueType.DateTime))
				{
					return true;
				}
			}
			return false;
		}

		private void DrawGridAndLabels(Graphics g, ChartArea area, Axis axis, RectangleF plot)
		{
			double min = axis.Minimum, max = axis.Maximum;
			if (!(max > min))
			{
				return;
			}
			bool primary = axis == area.AxisX || axis == area.AxisY;
			bool dates = IsDateAxis(area, axis);
			double step = axis.Interval > 0.0 ? axis.Interval : NiceStep(max - min);
			if ((max - min) / step > 200.0)
			{
				step = NiceStep(max - min);
			}
			using (Pen gridPen = MakePen(axis.MajorGrid.LineColor, 1, axis.MajorGrid.LineDashStyle))
			{
				using (SolidBrush brush = new SolidBrush(axis.LabelStyle.ForeColor))
				{
					float last = float.NaN;
					if (axis.CustomLabels.Count > 0)
					{
						foreach (CustomLabel label in axis.CustomLabels)
						{
							DrawLabel(g, axis, plot, primary, (label.FromPosition + label.ToPosition) / 2.0, label.Text, brush, ref last);
						}
						return;
					}
					bool pointLabels = axis == area.AxisX && axis.LabelStyle.Enabled && DrawPointLabels(g, area, plot, brush);
					for (double value = Math.Ceiling(min / step) * step; value <= max + step * 1e-9; value += step)
					{
						float pixel = (float)axis.ValueToPixelPosition(value);
						if (axis.MajorGrid.Enabled)
						{
							if (axis.IsHorizontal)
							{
								g.DrawLine(gridPen, pixel, plot.Top, pixel, plot.Bottom);
							}
							else
							{
								g.DrawLine(gridPen, plot.Left, pixel, plot.Right, pixel);
							}
						}
						if (axis.LabelStyle.Enabled && !pointLabels)
						{
							string text = LabelText(axis, value, dates);
							DrawLabel(g, axis, plot, primary, value, text, brush, ref last);
						}
					}
				}
			}
		}

		// The X axis shows the points' own axis labels where a series of the area has them.
		private bool DrawPointLabels(Graphics g, ChartArea area, RectangleF plot, Brush brush)
		{
			foreach (Series series in Series)
			{
				if (!series.Enabled || AreaOf(series) != area || series.Points.Count == 0 || string.IsNullOrEmpty(series.Points[0].AxisLabel))
				{
					continue;
				}
				bool indexed = series.IsIndexed();
				float last = float.NaN;
				for (int i = 0; i < series.Points.Count; i++)
				{
					DrawLabel(g, area.AxisX, plot, true, series.XOf(i, indexed), series.Points[i].AxisLabel, brush, ref last);
				}
				return true;
			}
			return false;
		}

		internal static string LabelText(Axis axis, double value, bool dates)
		{
			return dates ? DateTime.FromOADate(value).ToString(string.IsNullOrEmpty(axis.LabelStyle.Format) ? "d" : axis.LabelStyle.Format) : value.ToString(axis.LabelStyle.Format);
		}

		// A label that would overlap the one drawn before it is skipped.
		private static void DrawLabel(Graphics g, Axis axis, RectangleF plot, bool primary, double value, string text, Brush brush, ref float last)
		{
			float pixel = (float)axis.ValueToPixelPosition(value);
			SizeF size = g.MeasureString(text, axis.LabelStyle.Font);
			float extent = axis.IsHorizontal ? size.Width + 4f : size.Height;
			if (!float.IsNaN(last) && Math.Abs(pixel - last) < extent)
			{
				return;
			}
			last = pixel;
			if (axis.IsHorizontal)
			{
				g.DrawString(text, axis.LabelStyle.Font, brush, pixel - size.Width / 2f, primary ? plot.Bottom + 2f : plot.Top - size.Height - 2f);
			}
			else
			{
				g.DrawString(text, axis.LabelStyle.Font, brush, primary ? plot.Left - size.Width - 2f : plot.Right + 2f, pixel - size.Height / 2f);
			}
		}

		private static void DrawStripLines(Graphics g, Axis axis, RectangleF plot)
		{
			double min = axis.Minimum, max = axis.Maximum;
			foreach (StripLine strip in axis.StripLines)
			{
				double from = strip.IntervalOffset;
				{
					float a = (float)axis.ValueToPixelPosition(from), b = (float)axis.ValueToPixelPosition(from + strip.StripWidth);
					RectangleF rect = axis.IsHorizontal ? new RectangleF(Math.Min(a, b), plot.Top, Math.Abs(b - a), plot.Height) : new RectangleF(plot.Left, Math.Min(a, b), plot.Width, Math.Abs(b - a));
					if (strip.StripWidth > 0.0)
					{
						FillBackground(g, rect, strip.BackColor, strip.BackGradientStyle, strip.BackSecondaryColor);
					}
					if (!strip.BorderColor.IsEmpty && strip.BorderWidth > 0)
					{
						using (Pen pen = MakePen(strip.BorderColor, strip.BorderWidth, strip.BorderDashStyle))
						{
							if (axis.IsHorizontal)
							{
								g.DrawLine(pen, a, plot.Top, a, plot.Bottom);
							}
							else
							{
								g.DrawLine(pen, plot.Left, a, plot.Right, a);
							}
						}
					}
					if (!string.IsNullOrEmpty(strip.Text))
					{
						using (SolidBrush brush = new SolidBrush(strip.ForeColor))
						{
							g.DrawString(strip.Text, strip.Font, brush, rect.X + 2f, rect.Y + 2f);
						}
					}
				}
			}
		}

		private static void DrawCursor(Graphics g, Cursor cursor, Axis axis, RectangleF plot)
		{
			if (double.IsNaN(cursor.Position))
			{
				return;
			}
			float pixel = (float)axis.ValueToPixelPosition(cursor.Position);
			using (Pen pen = new Pen(cursor.LineColor))
			{
				if (axis.IsHorizontal)
				{
					g.DrawLine(pen, pixel, plot.Top, pixel, plot.Bottom);
				}
				else
				{
					g.DrawLine(pen, plot.Left, pixel, plot.Right, pixel);
				}
			}
		}

		private static bool IsColumn(SeriesChartType type)
		{
			return type == SeriesChartType.Column || type == SeriesChartType.StackedColumn || type == SeriesChartType.RangeBar;
		}

		private static bool IsArea(SeriesChartType type)
		{
			return type == SeriesChartType.Area || type == SeriesChartType.Range;
		}

		private static bool IsHighLow(SeriesChartType type)
		{
			return type == SeriesChartType.Stock || type == SeriesChartType.Candlestick;
		}

		private static Axis XAxis(ChartArea area, Series series)
		{
			return area.AxisX;
		}

		private static Axis YAxis(ChartArea area, Series series)
		{
			return series.YAxisType == AxisType.Secondary ? area.AxisY2 : area.AxisY;
		}

		// Pixel position of a point (its first Y value).
		private static PointF PixelOf(ChartArea area, Series series, int index, bool indexed)
		{
			DataPoint point = series.Points[index];
			double y = point.YValues.Length > 0 ? point.YValues[0] : 0.0;
			return new PointF((float)XAxis(area, series).ValueToPixelPosition(series.XOf(index, indexed)), (float)YAxis(area, series).ValueToPixelPosition(y));
		}

		// Column series of an area; they stand side by side, each in its slot.
		private System.Collections.Generic.List<Series> ColumnSeries(ChartArea area)
		{
			System.Collections.Generic.List<Series> list = new System.Collections.Generic.List<Series>();
			foreach (Series series in Series)
			{
				if (series.Enabled && AreaOf(series) == area && IsColumn(series.ChartType))
				{
					list.Add(series);
				}
			}
			return list;
		}

		// The smallest distance between the X values of the area's series (1 when there is none).
		internal double SmallestStep(ChartArea area)
		{
			double step = double.MaxValue;
			foreach (Series series in Series)
			{
				if (!series.Enabled || AreaOf(series) != area)
				{
					continue;
				}
				bool indexed = series.IsIndexed();
				for (int i = 1; i < series.Points.Count; i++)
				{
					double gap = Math.Abs(series.XOf(i, indexed) - series.XOf(i - 1, indexed));
					if (gap > 0.0)
					{
						step = Math.Min(step, gap);
					}
				}
			}
			return step == double.MaxValue ? 1.0 : step;
		}

		// Width of one column and the offset of the series' slot from the point's X position.
		private float ColumnWidth(ChartArea area, Series series, out float offset)
		{
			System.Collections.Generic.List<Series> columns = ColumnSeries(area);
			Axis axis = area.AxisX;
			float step = (float)Math.Abs(axis.ValueToPixelPosition(axis.Minimum + SmallestStep(area)) - axis.ValueToPixelPosition(axis.Minimum));
			float slot = Math.Max(1f, step * 0.8f / Math.Max(1, columns.Count));
			offset = (Math.Max(0, columns.IndexOf(series)) - (columns.Count - 1) / 2f) * slot;
			return slot;
		}

		private void DrawSeries(Graphics g, ChartArea area, Series series, RectangleF plot)
		{
			SeriesChartType type = series.ChartType;
			Color color = ColorOf(series);
			bool indexed = series.IsIndexed();
			if (type == SeriesChartType.Pie || type == SeriesChartType.Doughnut)
			{
				DrawPie(g, series, plot);
				return;
			}
			Axis yAxis = YAxis(area, series);
			float baseline = (float)yAxis.ValueToPixelPosition(Math.Max(yAxis.Minimum, Math.Min(yAxis.Maximum, 0.0)));
			float columnOffset;
			float columnWidth = ColumnWidth(area, series, out columnOffset);
			PointF? previous = null;
			for (int i = 0; i < series.Points.Count; i++)
			{
				DataPoint point = series.Points[i];
				if (point.IsEmpty)
				{
					previous = null;
					continue;
				}
				PointF pixel = PixelOf(area, series, i, indexed);
				Color pointColor = point.Color.IsEmpty ? color : point.Color;
				if (IsColumn(type) || IsHighLow(type) || IsArea(type))
				{
					float from = baseline;
					if ((type == SeriesChartType.RangeBar || type == SeriesChartType.Range || IsHighLow(type)) && point.YValues.Length > 1)
					{
						from = (float)yAxis.ValueToPixelPosition(point.YValues[1]);
					}
					if (IsArea(type))
					{
						if (previous.HasValue)
						{
							PointF before = previous.Value;
							float fromBefore = type == SeriesChartType.Range && series.Points[i - 1].YValues.Length > 1 ? (float)yAxis.ValueToPixelPosition(series.Points[i - 1].YValues[1]) : baseline;
							using (SolidBrush brush = new SolidBrush(pointColor))
							{
								g.FillPolygon(brush, new PointF[] { before, pixel, new PointF(pixel.X, from), new PointF(before.X, fromBefore) });
							}
							// The border (BorderColor) outlines the top edge, and for a range also the bottom edge.
							if (!series.BorderColor.IsEmpty && series.BorderWidth > 0)
							{
								using (Pen pen = MakePen(series.BorderColor, series.BorderWidth, series.BorderDashStyle))
								{
									g.DrawLine(pen, before, pixel);
									if (type == SeriesChartType.Range)
										g.DrawLine(pen, before.X, fromBefore, pixel.X, from);
								}
							}
						}
					}
					else if (IsHighLow(type))
					{
						using (Pen pen = new Pen(pointColor, Math.Max(1, series.BorderWidth)))
						{
							g.DrawLine(pen, pixel.X, pixel.Y, pixel.X, from);
						}
						if (point.YValues.Length > 3)
						{
							float open = (float)yAxis.ValueToPixelPosition(point.YValues[2]), close = (float)yAxis.ValueToPixelPosition(point.YValues[3]);
							using (SolidBrush brush = new SolidBrush(pointColor))
							{
								g.FillRectangle(brush, pixel.X - columnWidth / 4f, Math.Min(open, close), columnWidth / 2f, Math.Max(1f, Math.Abs(close - open)));
							}
						}
					}
					else
					{
						using (SolidBrush brush = new SolidBrush(pointColor))
						{
							g.FillRectangle(brush, pixel.X + columnOffset - columnWidth / 2f, Math.Min(pixel.Y, from), columnWidth, Math.Max(1f, Math.Abs(from - pixel.Y)));
						}
					}
				}
				else if (type != SeriesChartType.Point && previous.HasValue)
				{
					using (Pen pen = MakePen(pointColor, series.BorderWidth, series.BorderDashStyle))
					{
						g.DrawLine(pen, previous.Value, pixel);
					}
				}
				MarkerStyle marker = point.MarkerStyle != MarkerStyle.None ? point.MarkerStyle : series.MarkerStyle;
				if (marker == MarkerStyle.None && type == SeriesChartType.Point)
				{
					marker = MarkerStyle.Circle;
				}
				if (marker != MarkerStyle.None)
				{
					Color markerColor = !point.MarkerColor.IsEmpty ? point.MarkerColor : !series.MarkerColor.IsEmpty ? series.MarkerColor : pointColor;
					Color borderColor = !point.MarkerBorderColor.IsEmpty ? point.MarkerBorderColor : series.MarkerBorderColor;
					DrawMarker(g, marker, pixel, Math.Max(point.MarkerSize, series.MarkerSize), markerColor, borderColor, Math.Max(point.MarkerBorderWidth, series.MarkerBorderWidth));
				}
				previous = pixel;
			}
		}

		// A marker is filled with its colour and outlined with its border colour.
		private static void DrawMarker(Graphics g, MarkerStyle marker, PointF center, int size, Color color, Color borderColor, int borderWidth)
		{
			float half = Math.Max(1, size) / 2f;
			using (GraphicsPath path = new GraphicsPath())
			{
				switch (marker)
				{
				case MarkerStyle.Square:
					path.AddRectangle(new RectangleF(center.X - half, center.Y - half, half * 2f, half * 2f));
					break;
				case MarkerStyle.Diamond:
					path.AddPolygon(new PointF[] { new PointF(center.X, center.Y - half), new PointF(center.X + half, center.Y), new PointF(center.X, center.Y + half), new PointF(center.X - half, center.Y) });
					break;
				case MarkerStyle.Triangle:
					path.AddPolygon(new PointF[] { new PointF(center.X, center.Y - half), new PointF(center.X + half, center.Y + half), new PointF(center.X - half, center.Y + half) });
					break;
				default:
					path.AddEllipse(center.X - half, center.Y - half, half * 2f, half * 2f);
					break;
				}
				using (SolidBrush brush = new SolidBrush(color))
				{
					g.FillPath(brush, path);
				}
				if (!borderColor.IsEmpty && borderWidth > 0)
				{
					using (Pen pen = new Pen(borderColor, borderWidth))
					{
						g.DrawPath(pen, path);
					}
				}
			}
		}

		private void DrawPie(Graphics g, Series series, RectangleF plot)
		{
			double total = 0.0;
			foreach (DataPoint point in series.Points)
			{
				total += point.IsEmpty ? 0.0 : Math.Abs(point.YValues[0]);
			}
			if (total <= 0.0)
			{
				return;
			}
			float side = Math.Min(plot.Width, plot.Height);
			RectangleF rect = new RectangleF(plot.X + (plot.Width - side) / 2f, plot.Y + (plot.Height - side) / 2f, side, side);
			float angle = -90f;
			for (int i = 0; i < series.Points.Count; i++)
			{
				DataPoint point = series.Points[i];
				if (point.IsEmpty)
				{
					continue;
				}
				float sweep = (float)(Math.Abs(point.YValues[0]) / total * 360.0);
				using (SolidBrush brush = new SolidBrush(point.Color.IsEmpty ? palette[i % palette.Length] : point.Color))
				{
					g.FillPie(brush, rect.X, rect.Y, rect.Width, rect.Height, angle, sweep);
				}
				angle += sweep;
			}
		}

		// The element under a pixel: a data point near it, a title, the plotting area, or nothing.
		public HitTestResult HitTest(int x, int y)
		{
			FreezeRanges(true);
			try
			{
				return FindElement(x, y);
			}
			finally
			{
				FreezeRanges(false);
			}
		}

		public HitTestResult HitTest(int x, int y, ChartElementType requestedElement)
		{
			HitTestResult result = HitTest(x, y);
			return result.ChartElementType == requestedElement ? result : new HitTestResult(ChartElementType.Nothing, null, null, -1);
		}

		private HitTestResult FindElement(int x, int y)
		{
			for (int s = Series.Count - 1; s >= 0; s--)
			{
				Series series = Series[s];
				ChartArea area = AreaOf(series);
				if (!series.Enabled || area == null || series.ChartType == SeriesChartType.Pie || series.ChartType == SeriesChartType.Doughnut)
				{
					continue;
				}
				RectangleF plot = area.PlotRectangle();
				if (!plot.Contains(x, y))
				{
					continue;
				}
				bool indexed = series.IsIndexed();
				float reach = Math.Max(5f, series.MarkerSize / 2f + 2f), offset = 0f;
				if (IsColumn(series.ChartType))
				{
					reach = Math.Max(reach, ColumnWidth(area, series, out offset) / 2f);
				}
				for (int i = 0; i < series.Points.Count; i++)
				{
					if (series.Points[i].IsEmpty)
					{
						continue;
					}
					PointF pixel = PixelOf(area, series, i, indexed);
					pixel.X += offset;
					if (Math.Abs(pixel.X - x) <= reach && (IsColumn(series.ChartType) ? y >= Math.Min(pixel.Y, plot.Bottom) - reach : Math.Abs(pixel.Y - y) <= reach))
					{
						return new HitTestResult(ChartElementType.DataPoint, series.Points[i], series, i);
					}
				}
			}
			foreach (Title title in Titles)
			{
				if (title.Bounds.Contains(x, y))
				{
					return new HitTestResult(ChartElementType.Title, title, null, -1);
				}
			}
			foreach (ChartArea area in ChartAreas)
			{
				if (area.PlotRectangle().Contains(x, y))
				{
					return new HitTestResult(ChartElementType.PlottingArea, area, null, -1);
				}
			}
			return new HitTestResult(ChartElementType.Nothing, null, null, -1);
		}
	}

	// Paints the chart onto a printer's page, as it paints on screen.
	public partial class PrintingManager
	{
		private readonly Chart chart;

		internal PrintingManager(Chart chart)
		{
			this.chart = chart;
		}

		public void PrintPaint(Graphics graphics, Rectangle position)
		{
			GraphicsState state = graphics.Save();
			graphics.TranslateTransform(position.X, position.Y);
			if (chart.Width > 0 && chart.Height > 0)
			{
				graphics.ScaleTransform((float)position.Width / chart.Width, (float)position.Height / chart.Height);
			}
			chart.DrawTo(graphics);
			graphics.Restore(state);
		}
	}

	public class BorderSkin
	{
		public Color BorderColor { get; set; }
	}

	public partial class HitTestResult
	{
		internal HitTestResult(ChartElementType type, object element, Series series, int pointIndex)
		{
			ChartElementType = type;
			Object = element;
			Series = series;
			PointIndex = pointIndex;
		}

		public ChartElementType ChartElementType { get; }

		public object Object { get; }

		public Series Series { get; }

		public int PointIndex { get; }
	}

	public partial class ChartGraphics
	{
		internal ChartGraphics(Graphics graphics)
		{
			Graphics = graphics;
		}

		public Graphics Graphics { get; }
	}

	public class ChartPaintEventArgs : EventArgs
	{
		internal ChartPaintEventArgs(Chart chart, ChartGraphics chartGraphics)
		{
			Chart = chart;
			ChartGraphics = chartGraphics;
			ChartElement = chart;
		}

		// The element being painted: the stand-in paints the whole chart at once.
		public object ChartElement { get; }

		public Chart Chart { get; }

		public ChartGraphics ChartGraphics { get; }
	}
}
