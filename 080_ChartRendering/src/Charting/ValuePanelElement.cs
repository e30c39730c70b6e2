/*
 * Base type for a value panel that belongs to an indicator. Its render, attach, detach, tick,
 * hit-test and overlay hooks do nothing by default, and TryReadContent reports no content, so
 * subclasses supply the behaviour. DrawTooltip draws a two-part box of joined keys and values near
 * a point, kept inside the chart's plot area. All chart measurements come from the host, cast to
 * ChartIndicator2, through GetHost().Chart.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DataFeed;
using StockChartDX.PriceStyles.Settings.Interfaces;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace Charting
{
    internal partial class ValuePanelElement
    {
        /// <summary>
        /// the owning indicator
        /// </summary>
        protected AverageTrueRangeIndicator host;

        /// <summary>
        /// Holds D2DPoint.NaN until Anchor is assigned.
        /// </summary>
        private D2DPoint pixelLimit = D2DPoint.NaN;

        /// <summary>
        /// A ConcurrentDictionary permits access from several threads without outside locking.
        /// </summary>
        internal ConcurrentDictionary<double, double> priceCache = new ConcurrentDictionary<double, double>();

        internal Tuple<double, double> rangeBounds = null;

        /// <summary>
        /// constructor
        /// </summary>
        public ValuePanelElement(AverageTrueRangeIndicator host)
        {
            this.host = host;
        }

        /// <summary>
        /// Plain get and set over pixelLimit; overrides may replace it.
        /// </summary>
        public virtual D2DPoint Anchor { get { return this.pixelLimit; } set { this.pixelLimit = value; } }

        public virtual void Render(D2DGraphics g)
        {
        }

        public virtual void Attach()
        {
        }

        public virtual void Detach()
        {
        }

        public virtual void OnTick(Tick curTick, int tickIndex)
        {
        }

        public virtual bool HitTest(D2DPoint mousePoint)
        {
            // The base element never claims a mouse point.
            return false;
        }

        public virtual void RenderOverlay(D2DGraphics e)
        {
        }

        protected virtual void DrawTooltip(D2DGraphics g, D2DPoint pos, Dictionary<string, string> dicTooltips)
        {
            // Returns quietly when there is no graphics context or no chart is reachable through
            // the host.
            if (g == null) return;

            if (((ChartIndicator2)this.host)?.GetHost()?.Chart == null) return;

            // Keys are joined with ":" and values with ","; keys {"H","L"} and values {"5","3"}
            // give "H:L" and "5,3".
            string label = string.Join(":", dicTooltips.Keys);
            string txt = string.Join(",", dicTooltips.Values);

            D2DSize sizeLabel = ((ChartIndicator2)this.host).GetHost().Chart.MeasureString(g, label, ((ChartIndicator2)this.host).GetHost().Chart.Font);
            D2DSize sizeValue = ((ChartIndicator2)this.host).GetHost().Chart.MeasureString(g, txt, ((ChartIndicator2)this.host).GetHost().Chart.Font);
            // The panel width is the label width plus an 8 px gap plus the value width, and its
            // height is the taller of the two texts.
            D2DSize sizePanel = new D2DSize(sizeLabel.width + 8 + sizeValue.width, Math.Max(sizeLabel.height, sizeValue.height));


            // The panel starts 10 px right of pos. With PanelWidth 800, RightPanelWidth 60, width
            // 100 and pos.x 700, pl is 710 and 710+108 exceeds 740, so pl becomes
            // 800-60-100-8=632.
            float pl = pos.x + 10;
            if (pl + sizePanel.width + 8 > ((ChartIndicator2)this.host).GetHost().Chart.PanelWidth - ((ChartIndicator2)this.host).GetHost().Chart.RightPanelWidth)
            {
                // no more, layout to right
                pl = ((ChartIndicator2)this.host).GetHost().Chart.PanelWidth - ((ChartIndicator2)this.host).GetHost().Chart.RightPanelWidth - sizePanel.width - 8;
            }

            // The panel starts 21 px below pos and is raised so its text height ends at
            // RenderHeight.
            float pt = pos.y + 21;
            if (pt + sizePanel.height > ((ChartIndicator2)this.host).GetHost().RenderHeight)
            {
                // no more, layout to top
                pt = (float)(((ChartIndicator2)this.host).GetHost().RenderHeight - sizePanel.height);
            }

            // The outer box adds 8 px padding, and each text box is inset 2 px; the value box
            // starts after the label width plus the 8 px gap.
            D2DRect rtPanel = new D2DRect(pl, pt, sizePanel.width + 8, sizePanel.height + 8);
            D2DRect rtGray = new D2DRect(pl + 2, pt + 2, sizeLabel.width + 4, sizePanel.height + 4);
            D2DRect rtWhite = new D2DRect(pl + 2 + sizeLabel.width + 8, pt + 2, sizeValue.width + 4, sizePanel.height + 4);

            D2DColor clrBack = ((ChartIndicator2)this.host).GetHost().Chart.ValuePanelBackgroundColor;
            g.FillRectangle(rtPanel, clrBack);

            // The text colour comes from the background colour, and alpha is set to 1 so the text
            // is opaque.
            D2DColor clrFore = AreaSeriesRenderer2.InvertColor(ref clrBack, 'j', 'b');
            clrFore.a = 1;

            // The chart font's bold and italic flags are kept, with no wrapping and clipping to
            // the box.
            g.DrawText(label, clrFore, ((ChartIndicator2)this.host).GetHost().Chart.Font, rtGray, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, ((ChartIndicator2)this.host).GetHost().Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, (((ChartIndicator2)this.host).GetHost().Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal), DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
            g.DrawText(txt, clrFore, ((ChartIndicator2)this.host).GetHost().Chart.Font, rtWhite, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, ((ChartIndicator2)this.host).GetHost().Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, (((ChartIndicator2)this.host).GetHost().Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal), DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
        }

        internal virtual bool TryReadContent(out string title, out Dictionary<string, string> dicTooltips, out double ts)
        {
            // By default there is no content: null outputs, NaN timestamp and false.
            title = null;
            dicTooltips = null;
            ts = double.NaN;
            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected static double AdjustScale(double v)
        {
            // Delegates rounding to RoundPrettyValue, with an inlining hint for frequent calls.
            return FootprintDrawingStyleExtensions.RoundPrettyValue(v, false, 17, 'h');
        }
    }
}
