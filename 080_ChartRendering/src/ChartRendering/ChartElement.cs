/*
 * Base type for chart drawing elements: it holds the chart and owner it is attached to, active and
 * selected flags, range fields and a label. Its virtual hooks for drawing, render lifecycle,
 * ticks, layout and hit testing do nothing or return false here. Attach must run before
 * GetVisibleRange can return values.
 */
using DataFeed;
using StockChartDX;
using unvell.D2DLib;
namespace ChartRendering
{
    internal class ChartElement
    {
        public StockChartControl Chart;
        public DrawingObject2 Owner;
        private bool active;
        private bool selected;
        internal double rangeStart;
        internal double rangeEnd;
        internal double rangeStep;
        internal double rangeScale;
        internal string label;

        public bool GetActive()
        {
            return active;
        }
        /// <summary>
        /// The flag setters are protected, so only subclasses change them and other code reads
        /// through the getters.
        /// </summary>
        protected void SetActive(bool value)
        {
            active = value;
        }
        public bool GetSelected()
        {
            return selected;
        }
        protected void SetSelected(bool value)
        {
            selected = value;
        }

        public virtual void Draw(D2DGraphics g, bool isIndicatorIntegration = false)
        {
        }      
        public virtual void Attach(StockChartControl chart, DrawingObject2 p)
        {
            Chart = chart;
            Owner = p;
        }
        /// <summary>
        /// Gives the primary series' high and low over the chart's visible bars. Both outputs stay
        /// NaN if the chart, owner panel or series is missing, or if the series has fewer bars than
        /// the start index.
        /// </summary>
        public virtual void GetVisibleRange(out double bottom, out double top)
        {
            top = bottom = double.NaN;

            if (Chart == null)
                return;
            if (Owner == null)
                return;

            var panel = Owner as ChartPanelRenderer;
            if (panel == null)
                return;

            // A negative start is reset to zero on the shared chart, so this call changes
            // Chart.mStart for all its readers.
            if (Chart.mStart < 0)
                Chart.mStart = 0;

            BarSerieInterface serie = panel.PrimarySeries();
            if (serie == null)
                return;

            int count = LineSegment.GetBarCount(serie, 'Þ', '\u008D');
            if (count < Chart.mStart)
                return;

            // The end index comes from Chart.mEnd, with count - 1, the last bar, given as the
            // limit.
            int end = VolumeOverlayController.ClampIndex(Chart.mEnd, count - 1, 'ʽ', 679);

            // top and bottom are passed by ref, so they enter as NaN and the series writes its
            // extremes into them.
            serie.GetHighestLowest(Chart.mStart, end, ref top, ref bottom);
        }
        public virtual void OnBeforeRender()
        {
        }
        public virtual void OnTick(Tick t, int objs)
        {
        }

        public virtual void OnAfterRender()
        {
        }

        public virtual void OnLayoutChanged()
        {
        }

        public virtual void OnDetach()
        {
        }

        public virtual bool HasData()
        {
            return false;
        }

        public virtual void OnResize()
        {
        }

        public virtual void OnMouseLeave()
        {
        }

        public virtual bool IsInsideRect(D2DGraphics g, D2DRect rect)
        {
            return false;
        }

        public virtual bool HitTest(D2DPoint pt)
        {
            return false;
        }

        public virtual bool ContainsPoint(D2DPoint pt)
        {
            return false;
        }
    }

}
