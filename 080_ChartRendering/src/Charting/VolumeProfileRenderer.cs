/*
 * Draws a horizontal volume-by-price histogram along one side of the chart's plot area, with a
 * tooltip for the price level under the cursor. Render adds the two bounds of each level item into
 * one total per price, keeps these totals in priceCache, and draws one bar per price scaled
 * against the largest total. HitTest snaps the cursor price to a tick and looks it up in
 * priceCache, keeping the match in rangeBounds and the cursor point in Anchor. RenderOverlay and
 * TryReadContent then read rangeBounds. Render clears priceCache at its start, so nothing can be
 * selected until a Render call finishes with data.
 */
namespace Charting
{
    using DataFeed;
    using StockChartDX;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using unvell.D2DLib;
    using unvell.D2DLib.WinForm;

    /// <summary>
    /// Class VolumeProfileRenderer.
    /// Implements the <see cref="ValuePanelElement" />
    /// </summary>
    /// <seealso cref="ValuePanelElement" />
    internal sealed partial class VolumeProfileRenderer : ValuePanelElement
    {
        /// <summary>
        /// Initializes new instance of the <see
        /// cref="VolumeProfileRenderer" /> class.
        /// </summary>
        /// <param name="dataSource"></param>
        public VolumeProfileRenderer(AverageTrueRangeIndicator dataSource)
            : base(dataSource)
        {
        }

        /// <summary>
        /// Reads the title and the values of the selected price level.
        /// </summary>
        /// <param name="text">The title of the content.</param>
        /// <param name="otherValues">The values of the selected price level.</param>
        /// <param name="price">The selected price.</param>
        /// <returns>True if a price level is selected, otherwise false.</returns>
        internal override bool TryReadContent(out string text, out Dictionary<string, string> otherValues, out double price)
        {
            // Out parameters are given defaults first so that every early false return leaves them
            // as null or NaN.
            text = null;
            otherValues = null;
            price = double.NaN;
            // rangeBounds is set only by HitTest when the tick-snapped cursor price matched a
            // cached level, so null means no level is selected.
            if (this.rangeBounds == null)
                return false;
            text = calneVo.Extensions.EnumToString(VolumeOverlay.RealTime);
            otherValues = new Dictionary<string, string>();
            price = this.rangeBounds.Item1;
            // Uses the host's value formatting when a host exists, and a fixed one-decimal format
            // otherwise.
            string formattedPrice = this.host != null
                ? this.host.FormatValue(price)
                : price.ToString("F1", DrawingTool.GetCulture(400, 491));
            otherValues.Add("Date", formattedPrice);
            otherValues.Add("Price", DrawingObjectBase.FormatScaled(this.rangeBounds.Item2, 1, 616, 576));
            return true;
        }

        /// <summary>
        /// Contains realTime volume to process.
        /// </summary>
        /// <param name="point">The point to process.</param>
        /// <returns>True if realTime volume contains specified point, otherwise
        /// false.</returns>
        public override bool HitTest(D2DPoint point)
        {
            // Cleared first so that a failed hit test leaves no stale selection for RenderOverlay
            // or TryReadContent.
            this.rangeBounds = null;
            var store = ((ChartIndicator2)this.host)?.GetHost();
            if (store?.Chart == null)
                return false;
            // The bars take up at most 15% of the usable plot width. Example: plotWidth 1000 and
            // rightPadding 60 give w = 940 and width = 141, so on the right side the hit zone is x
            // > 799.
            var w = store.Chart.plotWidth - store.Chart.rightPadding;
            var width = w * 0.15f;
            var realTimeVolumeParams = this.GetRealTimeVolumeParams();
            if (realTimeVolumeParams == null)
                return false;

            bool isOverBars = realTimeVolumeParams.DrawSide == RealTimeVolumeParameters.DrawSideEnum.Left ? point.x < width : point.x > w - width;
            // Anchor is set before the price checks, so a cursor inside the band but over no
            // cached level gets an anchor while rangeBounds stays null, and RenderOverlay then
            // draws nothing.
            this.Anchor = isOverBars ? point : D2DPoint.NaN;

            var price = store.YToPrice(point.y);
            if (VolumeOverlayParameters.IsInvalidValue(price, 310, 361) || OnExceptionEventArgs.IsInfiniteValue(price, 632, 'ȳ'))
                return false;

            // The lookup below matches double keys exactly, so it succeeds only when the
            // tick-rounded price equals a price stored by Render.
            double tickSize = RegressionChannelTool.RoundPriceToTick<SymbolSelection>(this.host.GetFillColor(), price, '̢', '͎');
            price = DrawingObjectBase.RoundToTick(price, tickSize, 889, 'ͧ');

            double volume;
            if (this.priceCache == null || !this.priceCache.TryGetValue(price, out volume))
                return false;

            // rangeBounds is set even when the cursor is outside the bar band. TryReadContent then
            // reports the level although this method returns false.
            this.rangeBounds = new Tuple<double, double>(price, volume);
            return isOverBars;
        }

        /// <summary>
        /// Draws the realTime volume.
        /// </summary>
        /// <param name="graphics">Direct2D graphics object.</param>
        public override void Render(D2DGraphics graphics)
        {
            // Cleared first so that every early return below leaves no cache, which keeps HitTest
            // and RenderOverlay from finding a level.
            this.priceCache = null;
            if (graphics == null)
                return;

            var store = ((ChartIndicator2)this.host)?.GetHost();
            var chart = store?.Chart;
            if (chart == null)
                return;

            var @params = this.GetRealTimeVolumeParams();

            if (@params == null)
                return;

            var levels = this.host.GetLevelsByPrice();
            if (levels == null)
                return;

            // AddOrUpdate merges items that share a price across levels. Example: items at 101.5
            // with bounds (3, 2) and (4, 1) give a total of 10.
            var prices = new ConcurrentDictionary<double, double>();
            foreach (var level in levels)
            {
                if (level.Value == null)
                    continue;

                foreach (var item in level.Value)
                {
                    if (item.Value == null)
                        continue;

                    double total = item.Value.UpperBound + item.Value.LowerBound;
                    prices.AddOrUpdate(item.Key, total, (key, existing) => existing + total);
                }
            }

            // With no prices nothing is drawn and priceCache stays null.
            if (prices.Count < 1)
                return;

            // The cache is stored before the checks on the maximum, so HitTest still finds levels
            // even if those checks stop the drawing.
            this.priceCache = prices;
            double max = prices.Values.Max();

            if (VolumeOverlayParameters.IsInvalidValue(max, 639, 544) || OnExceptionEventArgs.IsInfiniteValue(max, 905, 'ς'))
                return;

            // A zero maximum would divide by zero when the bar widths are computed below.
            if (MathHelpers.Abs(max, 717, 727) < double.Epsilon)
                return;
            var w = chart.plotWidth - chart.rightPadding;
            float maxWidth = w * 0.15f;
            // The text height is measured once and later hides the value labels on rows shorter
            // than the text.
            D2DSize textSize = chart.MeasureText(graphics, OpenPositionSettingsExtensions.DecodeString(6, 0L, 1323761978), AlertLine.GetControlFont<Control>(chart, 676, 'ʪ'));

            // Y positions are kept per price because the upper edge of one row is often the base
            // price of the next row.
            var yPositions = new Dictionary<double, float>();
            // Fills use alpha 0.36, and outlines use the stronger alpha 0.6.
            var normalColor = new D2DColor(0.36f, @params.Color);
            var normalHoverColor = new D2DColor(0.6f, @params.Color);

            var maxColor = new D2DColor(0.36f, @params.MaxVolumeColor);
            var maxHoverColor = new D2DColor(0.6f, @params.MaxVolumeColor);
            // Labels sit at the end of the bar that faces the plot interior: trailing for
            // left-side bars, leading for right-side bars.
            var alignment = @params.DrawSide == RealTimeVolumeParameters.DrawSideEnum.Left ? DWriteTextAlignment.Trailing : DWriteTextAlignment.Leading;

            D2DColor border = AreaSeriesRenderer2.InvertColor(ref @params.Color, 'ɽ', 'ɵ');
            D2DColor maxBorder = AreaSeriesRenderer2.InvertColor(ref @params.MaxVolumeColor, 'ɡ', 'ɩ');

            // Bars are drawn in ascending price order, and zero totals are skipped.
            foreach (var kvp in prices.OrderBy(x => x.Key))
            {
                if (MathHelpers.Abs(kvp.Value, 329, 339) < double.Epsilon)
                    continue;

                D2DColor color;
                D2DColor hoverColor;
                D2DColor currentBorder;
                // Every total equal to the maximum within float.Epsilon gets the max-volume
                // colours, so tied maximums are all highlighted.
                if (MathHelpers.Abs(max - kvp.Value, 374, 364) < float.Epsilon)
                {
                    color = maxColor;
                    hoverColor = maxHoverColor;
                    currentBorder = maxBorder;
                }
                else
                {
                    color = normalColor;
                    hoverColor = normalHoverColor;
                    currentBorder = border;
                }

                double price = kvp.Key;
                float y1;
                if (!yPositions.TryGetValue(price, out y1))
                {
                    y1 = (float)store.PriceToY(price);
                    yPositions.Add(price, y1);
                }

                // Moves to the row's upper edge by adding the tick size, obtained the same way as
                // in HitTest.
                price += RegressionChannelTool.RoundPriceToTick<SymbolSelection>(this.host.GetFillColor(), price, 'Ŏ', 'Ģ');

                float y2;
                if (!yPositions.TryGetValue(price, out y2))
                {
                    y2 = (float)store.PriceToY(price);
                    yPositions.Add(price, y2);
                }

                float height = ChartStateRecord.ComputeMagnitude(y1 - y2, 'ū', 'ġ');
                // Takes 2 pixels off the row height, with 1 passed as the other bound, which
                // leaves a gap between neighbouring bars.
                float barHeight = ITextEditorForm.ResolveMaximum(height - 2f, 1f, 116, 'f');
                float halfHeight = barHeight * 0.5f;
                // The width is proportional to the share of the maximum. Example: max 500, value
                // 250 and maxWidth 141 give 70.5.
                float width = (float)(maxWidth * (kvp.Value / max));
                // Left-side bars start at x = 1, and right-side bars end at w.
                float x = @params.DrawSide == RealTimeVolumeParameters.DrawSideEnum.Left
                              ? 1f
                              : w - width;

                // The fill is drawn only when the bar is taller than 2 pixels, while the outline
                // is always drawn.
                if (halfHeight > 1f)
                    VolumeByPriceParameters.BarColoringEnumExtensions.FillColoredRect(graphics, x, y1 - halfHeight, width, barHeight, color, 813, '͐');
                CandlesParameters.DrawStyledRectangle(graphics, x, y1 - halfHeight, width, barHeight, hoverColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ŧ', 306);

                // The label uses the inverted border colour as its text colour and is centred on
                // y1 across the full row height. It is drawn only when values are enabled and the
                // row can fit the text.
                if (@params.DisplayValues && height >= textSize.height)
                {
                    graphics.DrawText(
                        kvp.Value.ToString("F1", DrawingTool.GetCulture(914, 1001)),
                        currentBorder,
                        AlertLine.GetControlFont<Control>(chart, 301, 'ģ'),
                        new D2DRect(x, y1 - height * 0.5f, width, height),
                        alignment,
                        DWriteParagraphAlignment.Center,
                        chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                        chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                        DWriteFontStretch.Normal,
                        DWriteWordWrapping.NoWrap,
                        DWriteTextOptions.Clip);
                }
            }
        }

        /// <summary>
        /// Draws the tooltip of the selected price level at the anchor point.
        /// </summary>
        /// <param name="graphics">Direct2D graphics object.</param>
        public override void RenderOverlay(D2DGraphics graphics)
        {
            // Anchor is copied to a local because the NaN check below takes it by reference.
            var anchor = this.Anchor;
            if (graphics == null)
                return;

            // A NaN anchor means the last HitTest was outside the bar band.
            if (VerticalLineIndicator.IsNaNPoint(ref anchor, 34, 24))
                return;

            if (this.priceCache == null)
                return;

            if (((ChartIndicator2)this.host)?.GetHost() == null)
                return;

            // rangeBounds is null when the last HitTest matched no cached level.
            if (this.rangeBounds == null)
                return;

            var otherValues = new Dictionary<string, string>
            {
                { "Price", DrawingObjectBase.FormatScaled(this.rangeBounds.Item2, 1, 494, 454) },
                { "Date", this.host.FormatValue(this.rangeBounds.Item1) },
            };

            this.DrawTooltip(graphics, anchor, otherValues);
        }

        /// <summary>
        /// Gets the applied indicator for current drawing.
        /// </summary>
        /// <returns>Applied indicator.</returns>
        private RealTimeVolumeParameters GetRealTimeVolumeParams()
        {
            // A null host, store, chart or settings map yields null.
            var value = ((ChartIndicator2)this.host)?.GetHost()?.Chart?.VolumeOverlaySettings;
            // Returns null when the RealTime entry is missing or is not a
            // RealTimeVolumeParameters.
            return value == null || !value.TryGetValue(VolumeOverlay.RealTime, out var copy) ? null : copy as RealTimeVolumeParameters;
        }

        /// <summary>
        /// Holds the drawing state of a display item.
        /// </summary>
        internal sealed class RenderState
        {
            /// <summary>
            /// Plain mutable fields with no initialisation logic, and the constructor is internal,
            /// so instances can be created only inside this assembly.
            /// </summary>
            internal D2DColor FillColor;
            internal TradesAndVolumesTotalCandleDisplayItem TotalItem;
            internal TradesAndVolumesDisplayItem DisplayItem;
            internal StockChartDX.PriceStyles.Settings.Interfaces.FootprintDrawingStyle DrawingStyle;
            internal D2DColor BorderColor;
            internal int Index;
            internal double Volume;
            internal int Count;
            internal D2DColor Tint;

            internal RenderState()
            {
            }
        }
    }
}
