namespace Charting
{
    using System;
    using System.Collections.Generic;
    using DataFeed;
    using StockChartDX;
    using unvell.D2DLib;

    /// <summary>
    /// The Base study class. Extend this class and override the methods in order to create your study.
    /// </summary>
    internal class SeriesIndicator
    {
        internal static float GetFontHeight<T0>(T0 font, int key, int salt) where T0 : class => (font as global::System.Drawing.Font).Size;
        internal static float GetFontSize<T0>(T0 font, int key, int salt) where T0 : class => (font as global::System.Drawing.Font).Size;

        public StockChartControl Chart;
        public ChartIndicator2 Owner;
        private bool _isVisible;
        internal string title;
        internal IEnumerable<PageCache2> items;
        internal double minimum;
        internal double maximum;
        internal double spacing;

        public bool GetVisible()
        {
            return _isVisible;
        }

        protected void SetVisible(bool value)
        {
            _isVisible = value;
        }

        public bool GetEnabled()
        {
            return _flags.IsEnabled;
        }

        protected void SetEnabled(bool value)
        {
            _flags.IsEnabled = value;
        }

        /// <summary>
        /// Extend this method to draw the study.
        /// </summary>
        public virtual void Draw(D2DGraphics graph, bool isInvalidate = false)
        {
        }

        /// <summary>
        /// Provides a link to the chart and the owner.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="owner"></param>
        public virtual void Initialize(StockChartControl parent, ChartIndicator2 owner)
        {
            Chart = parent;
            Owner = owner;
        }

        /// <summary>
        /// Use this method to calculate max and min yvalues for chart displayed range. 
        /// </summary>
        /// <param name="min">Minimum Y value for displayed range.</param>
        /// <param name="max">Maximum Y value for displayed range.</param>
        public virtual void GetValueRange(out double min, out double max)
        {
            // Both outputs start as NaN and stay NaN on every early return, so callers must treat
            // NaN as "no range".
            max = double.NaN;
            min = max;

            if (Chart == null)
                return;
            if (Owner == null)
                return;

            // A range is only found when the owner is an AverageTrueRangeIndicator whose
            // GetLineWidth result is a BarSerie.
            var indicator = Owner as AverageTrueRangeIndicator;
            if (indicator == null)
                return;

            // A negative first visible index is written back to the chart as 0, so this getter
            // also changes chart state.
            if (Chart.FirstVisibleIndex < 0)
                Chart.FirstVisibleIndex = 0;

            var barSerie = indicator.GetLineWidth();
            if (barSerie == null)
                return;

            int barCount = OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(barSerie, '\u0355', 860);
            // If the visible window starts past the bars the series holds, there is nothing to
            // measure and the range stays NaN.
            if (barCount < Chart.FirstVisibleIndex)
                return;

            // Caps the end of the scan at the last bar index. With 100 bars and Chart.LastIndex at
            // 120, the scan stops at bar 99.
            int lastIndex = DepthLevel.ClampValue(Chart.LastIndex, barCount - 1, 368, 336);

            barSerie.GetHighestLowest(Chart.FirstVisibleIndex, lastIndex, ref max, ref min);
        }

        public virtual void Reset()
        {
        }

        /// <summary>
        /// Extend this method to process ticks.
        /// </summary>
        public virtual void ProcessTick(Tick tick, int tickIndex)
        {
        }

        public virtual void Update()
        {
        }

        public virtual void Refresh()
        {
        }

        public virtual void Invalidate()
        {
        }

        /// <summary>
        /// The base study cannot be removed unless a subclass overrides this.
        /// </summary>
        public virtual bool CanRemove()
        {
            return false;
        }

        public virtual void OnDetach()
        {
        }

        public virtual void Recalculate()
        {
        }

        public virtual bool ContainsRect(D2DGraphics graph, D2DRect rect)
        {
            return false;
        }

        public virtual bool ContainsPoint(D2DPoint coordinates)
        {
            return false;
        }

        public virtual bool HitTest(D2DPoint coordinates)
        {
            return false;
        }

        /// <summary>
        /// Holds the enabled flag read and written by GetEnabled and SetEnabled.
        /// </summary>
        private FibonacciTimeZones.ToolFlags _flags = new FibonacciTimeZones.ToolFlags();

        /// <summary>
        /// The two int arguments are not used; the call only passes time through to the symbol's
        /// GetTradingHours.
        /// </summary>
        internal static void LoadTradingHours<T>(T symbol, DateTime time, ref TimeSpan start, ref TimeSpan end, ref bool isTrading, int key1, int key2) where T : SymbolSelection
        {
            symbol.GetTradingHours(time, out start, out end, out isTrading);
        }
    }
}
