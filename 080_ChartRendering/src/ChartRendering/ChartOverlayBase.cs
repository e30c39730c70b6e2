/*
 * Base for chart overlays tied to a ChartDataLoader host. Most virtual members are empty or return
 * defaults, for subclasses to override. The one concrete routine draws a rounded panel of
 * comma-joined keys and values near a point, kept inside the chart's working width and control
 * height. Anchor holds a point that starts as NaN.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using unvell.D2DLib;
using unvell.D2DLib.WinForm;

using DataFeed;
using StockChartDX;
using System.Runtime.CompilerServices;

namespace ChartRendering
{
    internal class ChartOverlayBase
    {
        protected ChartDataLoader Host = null;
        /// <summary>
        /// Starts null and is never assigned in this class, so readers must allow for null.
        /// </summary>
        internal ConcurrentDictionary<double, double> PriceCache = null;

        /// <summary>
        /// NaN means no anchor point has been set yet.
        /// </summary>
        private D2DPoint snappedPoint = D2DPoint.NaN;

        public ChartOverlayBase(ChartDataLoader host)
        {
            this.Host = host;
        }

        #region Properties
        public virtual D2DPoint Anchor
        {
            get { return snappedPoint; }
            set { snappedPoint = value; }
        }
        #endregion Properties

        public virtual void Render(D2DGraphics g)
        {
        }

        public virtual void Reset()
        {
        }

        public virtual void OnDetach()
        {
        }

        public virtual void OnTick(Tick tk, int i)
        {
        }

        /// <summary>
        /// The default never reports a hit, so a base overlay cannot be picked by pointer position.
        /// </summary>
        public virtual bool HitTest(D2DPoint p)
        {
            bool bInside = false;
            return bInside;
        }

        public virtual void Draw(D2DGraphics g)
        {
        }

        protected virtual void DrawValuePanel(D2DGraphics g, D2DPoint pos, Dictionary<string, string> infos)
        {
            if (g == null)
                return;

            // Returns without drawing when the host, its chart id or the chart is missing; infos
            // is used without a check, so it must not be null.
            if (this.Host?.ChartId()?.chart == null)
                return;

            var keys = string.Join(", ", infos.Keys);
            var values = string.Join(", ", infos.Values);

            var ks = this.Host.ChartId().chart.MeasureText(g, keys, this.Host.ChartId().chart.Font);
            var ss = this.Host.ChartId().chart.MeasureText(g, values, this.Host.ChartId().chart.Font);

            // The width is key text plus an 8-pixel gap plus value text, and the height is the
            // taller of the two strings.
            var trackingInfoSize = new D2DSize(ks.width + 8 /* left={4}, right={4} */ + ss.width, Math.Max(ks.height, ss.height));

            float px = pos.x + 10;

            // The right edge is compared with the working span (workingRight minus workingLeft).
            // For example, with a span of 500, a width of 200 and pos.x of 350, px is 360, and
            // 360+208 exceeds 500, so px becomes 292.
            if (px + trackingInfoSize.width + 8 >
                        this.Host.ChartId().chart.workingRight - this.Host.ChartId().chart.workingLeft)
            {
                px = this.Host.ChartId().chart.workingRight - this.Host.ChartId().chart.workingLeft - trackingInfoSize.width - 8;
            }

            // The panel sits 21 pixels below the point and is pulled up if it would pass the
            // control's height.
            float py = pos.y + 21;

            if (py + trackingInfoSize.height > this.Host.ChartId().Height)
            {
                py = (float)(this.Host.ChartId().Height - trackingInfoSize.height);
            }

            var trackingInfo = new D2DRect(px, py, trackingInfoSize.width + 8, trackingInfoSize.height + 8);
            var keyRect = new D2DRect(px + 2, py + 2, ks.width + 4, trackingInfoSize.height + 4);
            // The value box starts after the key width and the 8-pixel gap, both inset 2 pixels
            // from the panel edge.
            var valueRect = new D2DRect(px + 2 + ks.width + 8, py + 2, ss.width + 4, trackingInfoSize.height + 4);

            var frameColor = this.Host.ChartId().chart.ValuePanelBackgroundColor;

            g.FillRoundRectangle(trackingInfo, frameColor);

            var txtColor = frameColor.GetInverted();
            // The text takes the inverted background colour with alpha forced to 1, so it is fully
            // opaque even on a translucent panel.
            txtColor.a = 1f;

            g.DrawText(keys as string, txtColor, this.Host.ChartId().chart.Font, keyRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center,
                    this.Host.ChartId().chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                    this.Host.ChartId().chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                    DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
            g.DrawText(values as string, txtColor, this.Host.ChartId().chart.Font, valueRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center,
                    this.Host.ChartId().chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                    this.Host.ChartId().chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                    DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
        }

        /// <summary>
        /// The default reports no state: outputs are null or NaN and the result is false.
        /// </summary>
        internal virtual bool TryReadState(out string name, out Dictionary<string, string> values, out double pos)
        {
            name = null;
            values = null;
            pos = Double.NaN;

            return false;
        }

        /// <summary>
        /// Rounding is handed to KagiChartPainter.RoundPriceValue with fixed arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected static double Normalize(double price)
        {
            return KagiChartPainter.RoundPriceValue(price, false, 584, 526);
        }
    }
}
