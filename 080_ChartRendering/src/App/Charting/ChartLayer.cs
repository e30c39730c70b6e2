/*
 * Base type for chart layers: it holds the chart and host given by Attach, an attached flag, a
 * visibility flag and virtual hooks for drawing, ticks, hit tests and lifecycle, most of which do
 * nothing here. GetPriceRange is its one real computation: it asks the host's bar series for the
 * highest and lowest values between two index fields of the chart.
 */
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace App.Charting
{
	internal class ChartLayer
	{
		public bool IsAttached()
		{
			return this.isAttached;
		}

		protected void SetAttached(bool value)
		{
			this.isAttached = value;
		}

		public bool IsVisible()
		{
			return this.visibilityState.IsFlagged;
		}

		protected void SetVisible(bool value)
		{
			ChartLayer layer = this;
			layer.visibilityState.IsFlagged = value;
		}

		public virtual void Draw(unvell.D2DLib.D2DGraphics g, bool isMain = false)
		{
		}

		/// <summary>
		/// Only stores the references; the attached flag stays as it was until SetAttached is
		/// called.
		/// </summary>
		public virtual void Attach(StockChartDX.StockChartControl chart, ChartDrawingObject host)
		{
			this.Chart = chart;
			this.Host = host;
		}

		public virtual void GetPriceRange(out double lowest, out double highest)
		{
			// Both outputs start as NaN, so every early return below reports no range.
			highest = lowest = double.NaN;
			if (this.Chart == null || this.Host == null)
			{
				return;
			}
			CandleCursorHandler handler = this.Host as CandleCursorHandler;
			if (handler == null)
			{
				return;
			}
			// A negative start index is written back to the chart as zero, so this call changes
			// chart state.
			if (this.Chart.ႣႳႳ < 0)
			{
				this.Chart.ႣႳႳ = 0;
			}
			BarSerieInterface barSerieInterface = handler.Bars();
			BarSerie barSerie = barSerieInterface as BarSerie;
			if (barSerie == null)
			{
				return;
			}
			int count = StockChartDX.CandlesFootprintParameters.ႥႤ<BarSerieInterface>(barSerie, 347, 'ŀ');
			// If the series has fewer entries than the start index, the range stays NaN.
			if (count < this.Chart.ႣႳႳ)
			{
				return;
			}
			// count - 1 is the last valid index, and it is passed with ႣႣႰ to ClampLength to get
			// the end.
			int end = RealTimeVolumeRenderer.ClampLength(this.Chart.ႣႣႰ, count - 1, 'ǅ', 'Ư');
			((BarSerieInterface)barSerie).GetHighestLowest(this.Chart.ႣႳႳ, end, ref highest, ref lowest);
		}

		public virtual void Reset()
		{
		}

		public virtual void OnTick(Tick tick, int timeFrameRatio)
		{
		}

		public virtual void Initialize()
		{
		}

		public virtual void Dispose2()
		{
		}

		public virtual void Update()
		{
		}

		public virtual bool AdvanceState()
		{
			return false;
		}

		public virtual void ResetHeatmapState()
		{
		}

		public virtual void Refresh()
		{
		}

		public virtual bool TryDraw(unvell.D2DLib.D2DGraphics g, D2DRect panelR)
		{
			return false;
		}

		public virtual bool HitTest2(D2DPoint point)
		{
			return false;
		}

		public virtual bool HitTest(D2DPoint point)
		{
			return false;
		}

		public StockChartDX.StockChartControl Chart;

		public ChartDrawingObject Host;

		private bool isAttached;

		internal ReferenceLineState State;

		internal PriceAggregator Layout;

		internal PriceBar Style;

		internal float Scale;

		internal unvell.D2DLib.D2DRect Bounds;

		/// <summary>
		/// The visibility flag lives in this holder's IsFlagged, which IsVisible reads and
		/// SetVisible writes.
		/// </summary>
		private HeikinAshiRenderer.StateHolder visibilityState = new HeikinAshiRenderer.StateHolder();
	}
}
