/*
 * Base class for chart drawing objects. The constructor stores the name, kind and owning renderer,
 * then ResetDefaults restores appearance and takes the chart from that renderer. The virtual
 * drawing, hit-test, drag and resize hooks do nothing or return false here, so a subclass
 * overrides only the ones it supports. ScaleValue and FillPoints pass work to the renderer and
 * stop early once either reference is cleared, which Dispose does.
 */
using System;
using System.Collections.Generic;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
	/// <summary>
	/// Base class for drawing objects shown on a chart.
	/// </summary>
	internal class DrawingObject2 : IDisposable
	{
		#region Fields

		internal StockChartControl Chart;

		protected D2DColor BackgroundColor;

		public int Index;

		public Indicators Indicator;

		protected D2DColor DefaultColor;

		protected bool IsHighlighted;

		protected D2DColor LineColor;

		protected LineStyle Style;

		protected int LineWidth;

		protected ChartBackgroundRenderer Series;

		public string Name;

		public bool IsVisible;

		public bool Selected;

		public ObjectType Kind;

		public bool IsResizable;

		public string Label;

		protected D2DColor TextColor;

		public bool IsActive;

		private bool disposed;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DrawingObject2"/> class.
		/// </summary>
		/// <param name="name">The name of the drawing object.</param>
		/// <param name="kind">The type of the drawing object.</param>
		/// <param name="owner">The renderer that owns the drawing object.</param>
		public DrawingObject2(string name, ObjectType kind, ChartBackgroundRenderer owner)
		{
			// ResetDefaults runs after this and sets Label to an empty string, so after
			// construction the label does not hold the name.
			Label = name;
			Name = name;
			// The owner must be stored before ResetDefaults, because ResetDefaults reads
			// ChartId.Chart to fill Chart.
			ChartId = owner;
			Kind = kind;
			ResetDefaults();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the renderer that owns the drawing object.
		/// </summary>
		public ChartBackgroundRenderer ChartId
		{
			get { return Series; }
			set { Series = value; }
		}

		/// <summary>
		/// Gets a value indicating whether the drawing object has released its resources.
		/// </summary>
		public bool IsDisposed2
		{
			get { return disposed; }
			private set { disposed = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Restores the default appearance and state.
		/// </summary>
		public virtual void ResetDefaults()
		{
			IsActive = true;
			BackgroundColor = D2DColor.Transparent;
			TextColor = D2DColor.Transparent;
			Selected = false;
			IsVisible = true;
			IsResizable = true;
			LineColor = D2DColor.Red;
			DefaultColor = D2DColor.LightCyan;
			LineWidth = 1;
			Style = LineStyle.Solid;
			Label = string.Empty;
			Indicator = Indicators.NO_INDICATOR;

			// With no renderer, or a renderer without a chart, Chart is cleared, and ScaleValue
			// and FillPoints then return without calling the renderer.
			if (ChartId?.Chart == null)
			{
				Chart = null;
				return;
			}

			Chart = ChartId.Chart;
		}

		public virtual void SetChart(StockChartControl chart)
		{
			Chart = chart;
		}

		public virtual int GetLayer()
		{
			return 0;
		}

		/// <summary>
		/// Converts a price to its pixel position on the chart.
		/// </summary>
		public double ScaleValue(double value)
		{
			// Returns NaN when the renderer or chart is missing, for example after Dispose has
			// cleared both.
			if (ChartId == null || Chart == null) return double.NaN;
			return ChartId.PriceToPixel(value);
		}

		public void FillPoints(ref List<double[]> points)
		{
			// Leaves the list unchanged when the renderer or chart is missing.
			if (ChartId == null || Chart == null) return;
			ChartId.ProcessBars(ref points);
		}

		public virtual void Draw(D2DGraphics gs, bool isForExport = false)
		{
		}

		public virtual bool HitTest(D2DPoint ptClick)
		{
			return false;
		}

		public virtual void BeginDrag(D2DPoint ptStart)
		{
		}

		public virtual bool CanDrag(D2DPoint pt)
		{
			return false;
		}

		public virtual void Drag(D2DPoint ptMoved)
		{
		}

		public virtual bool CanResize(D2DPoint pt)
		{
			return false;
		}

		public virtual void ResizeTo(D2DPoint pt)
		{
		}

		public bool IsOddIndex(int index)
		{
			// A remainder only counts when it is positive: 3 gives 1 and returns true, but -3
			// gives -1 in C# and returns false.
			if (index == 0) return false;
			return index % 2 > 0;
		}

		public virtual string GetName()
		{
			return Name;
		}

		public D2DColor GetTextColor()
		{
			return TextColor;
		}

		public D2DColor GetBackgroundColor()
		{
			return BackgroundColor;
		}

		public D2DColor GetLineColor()
		{
			return LineColor;
		}

		public int GetLineWidth()
		{
			return LineWidth;
		}

		public LineStyle GetLineStyle()
		{
			return Style;
		}

		public void SetLineColor(D2DColor color)
		{
			LineColor = color;
		}

		public void SetLineWidth(int width)
		{
			LineWidth = width;
		}

		public virtual D2DColor GetDefaultColor()
		{
			return DefaultColor;
		}

		public virtual Dictionary<string, string> GetParameters(int row)
		{
			return null;
		}

		public virtual List<Tuple<D2DColor, double>> GetColorStops()
		{
			return null;
		}

		public virtual void GetBounds(int startRow, int endRow, out double min, out double max)
		{
			// NaN for both bounds means this object adds no value range for the rows.
			min = max = double.NaN;
		}

		public virtual HashSet<string> GetNames()
		{
			// The set holds only Name, and that entry is null when Name is null.
			return new HashSet<string>() { Name };
		}

		public override string ToString()
		{
			// A null or empty Name falls back to the default type name.
			if (string.IsNullOrEmpty(Name)) return base.ToString();
			return Name;
		}

		protected virtual void ReleaseResources(bool disposing)
		{
			// Only the first call clears the renderer and chart references and sets the flag, so
			// any later call returns at once.
			if (IsDisposed2) return;

			ChartId = null;
			Chart = null;
			IsDisposed2 = true;
		}

		public void Dispose()
		{
			ReleaseResources(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		internal sealed class RenderCache
		{
			internal StockChartControl Chart;
			internal D2DRect ClipRect;
			internal D2DRect BoundsRect;
			internal D2DRect TextRect;
			internal D2DRect HitRect;
			internal bool IsCached;
			internal float Scale;

			internal RenderCache()
			{
			}
		}

		internal sealed class StrokeAppearance
		{
			internal D2DColor BorderColor;
			internal D2DColor FillColor;
			internal D2DColor HighlightColor;
			internal bool ShowBorder;
			internal D2DDashStyle Dash;

			internal StrokeAppearance()
			{
			}
		}
	}
}
