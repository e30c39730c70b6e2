/*
 * Draws a volume-by-price histogram over a chart and reports the price level under the mouse.
 * Render sums buy and sell volume per price across every entry of the host's footprint dictionary
 * and stores the totals in PriceCache. It then draws one horizontal bar per non-zero level, scaled
 * against the largest total. HitTest maps the cursor's y position to a tick-rounded price, looks
 * it up in PriceCache and keeps the match in _hoveringItem, which Draw and TryReadState read, so
 * Render must have run before any hover result appears. The static helpers at the end each perform
 * a single call only when two of their arguments combine to a fixed value.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace ChartRendering
{
    internal sealed class VolumeByPriceDrawing : ChartOverlayBase
    {
        /// <summary>
        /// Price (Item1) and accumulated volume (Item2) of the level under the cursor, set by
        /// HitTest; null when no cached level matches.
        /// </summary>
        private Tuple<double, double> _hoveringItem;

        public VolumeByPriceDrawing(ChartDataLoader loader) : base(loader)
        {

        }

        public override void Render(D2DGraphics graphics)
        {
            // Cleared first so that any early return below leaves HitTest and Draw with no cached
            // levels rather than totals from an earlier pass.
            PriceCache = null;

            if (graphics == null) return;

            var chart = ((DrawingObject2)Host)?.ChartId()?.Chart;
            if (chart == null) return;

            var parameters = this.GetParameters();
            if (!(parameters is RealTimeVolumeParameters)) return;


            // The int keys of the outer entries are ignored, so volumes for the same price from
            // different outer entries are merged into one total.
            if (!(Host.FootprintsByPrice() is ConcurrentDictionary<int, ConcurrentDictionary<double, ChartDataLoader.LevelBucket>> symbols)) return;

            var accVolumes = new ConcurrentDictionary<double, double>();

            foreach (var symbol in symbols)
            {
                if (symbol.Value == null) continue;

                foreach (var bar in symbol.Value)
                {
                    if (bar.Value == null) continue;

                    var accumulated = new
                    {
                        volume = bar.Value.SellVolume + bar.Value.BuyVolume
                    };

                    // Sums per price: two buckets at 10.5 holding 3+2 and 4+1 produce a single
                    // entry of 10.
                    accVolumes.AddOrUpdate(bar.Key, accumulated.volume, (l, d) => d + accumulated.volume);
                }
            }


            if (accVolumes.Count < 1) return;

            PriceCache = accVolumes;

            var maxVolume = accVolumes.Values.Max();

            // Drawing stops if the peak is flagged invalid or infinite, or is zero, since every
            // bar width below divides by it.
            if (CursorController.IsInvalidValue(maxVolume, 123, '\u000F')) return;

            if (KagiChartPainter.IsInfiniteValue(maxVolume, 791, 801)) return;

            if (Math.Abs(maxVolume) < double.Epsilon) return;

            var canvasWidth = chart.ChartAreaRight - chart.ChartAreaLeft;

            // Bars take at most 15% of the chart area width; with an area 800 wide the longest bar
            // is 120 pixels.
            var maxWidth = canvasWidth * 0.15f;

            // The measured text height decides later whether a level row is tall enough to carry
            // its volume label.
            var textSize = chart.MeasureText(graphics, CandlesPainter.DecodeString(14, null, 1539749216, 8), ((Control)chart).Font);

            // Caches the pixel y of each price, so the upper edge computed for one level is reused
            // when the ascending loop reaches that next price.
            var drawedPriceLevels = new Dictionary<double, float>();


            var normalFillColor = new D2DColor(0.36f, ((RealTimeVolumeParameters)parameters).Color);
            var normalBorderColor = new D2DColor(0.6f, ((RealTimeVolumeParameters)parameters).Color);

            var maxFillColor = new D2DColor(0.36f, ((RealTimeVolumeParameters)parameters).MaxVolumeColor);
            var maxBorderColor = new D2DColor(0.6f, ((RealTimeVolumeParameters)parameters).MaxVolumeColor);

            // Labels on left-side bars align to the trailing edge, and labels on right-side bars
            // to the leading edge.
            var textAlignment = ((RealTimeVolumeParameters)parameters).DrawSide == VolumeByPriceDrawSide.Left ? DWriteTextAlignment.Trailing : DWriteTextAlignment.Leading;

            var normalTextColor = HeikinAshiParameters.ToD2DColor(ref ((RealTimeVolumeParameters)parameters).Color, 929, 1010);
            var maxTextColor = HeikinAshiParameters.ToD2DColor(ref ((RealTimeVolumeParameters)parameters).MaxVolumeColor, 97, 50);

            foreach (var level in accVolumes.OrderBy(val => val.Key))
            {
                if (Math.Abs(level.Value) < double.Epsilon) continue;

                var color = normalFillColor;
                var borderColor = normalBorderColor;
                var textColor = normalTextColor;

                // Every level whose total equals the peak within float.Epsilon gets the max
                // colours, so tied levels are all highlighted.
                if (Math.Abs(maxVolume - level.Value) < float.Epsilon)
                {
                    color = maxFillColor;
                    borderColor = maxBorderColor;
                    textColor = maxTextColor;
                }

                var price = level.Key;

                if (!drawedPriceLevels.TryGetValue(price, out var priceOnScreen))
                {
                    priceOnScreen = (float)((DrawingObject2)Host).ChartId().PriceToPixel(price);
                    drawedPriceLevels.Add(price, priceOnScreen);
                }

                // The next price is one price step above, and the pixel distance between the two
                // prices sets the bar thickness.
                price += OnHLineMovedEventArgs.GetPriceStep<DataFeed.SymbolSelection>(Host.GetName(), price, 54, 21);

                if (!drawedPriceLevels.TryGetValue(price, out var nextPriceOnScreen))
                {
                    nextPriceOnScreen = (float)((DrawingObject2)Host).ChartId().PriceToPixel(price);
                    drawedPriceLevels.Add(price, nextPriceOnScreen);
                }

                var scaledPriceIncrement = Math.Abs(priceOnScreen - nextPriceOnScreen);

                // Two pixels are left as a gap between rows, but the height never drops below one:
                // with levels at y 300 and 290 the increment is 10, the height 8, and the bar
                // spans y 296 to 304.
                var height = Math.Max(scaledPriceIncrement - 2f, 1f);

                var halfHeight = height * 0.5f;

                // Width is proportional to the level's share of the peak: 250 of 1000 with a max
                // width of 120 gives 30.
                var width = (float)(maxWidth * (level.Value / maxVolume));

                // Left-side bars start one pixel in, and right-side bars end at the canvas width,
                // so a 30-pixel bar on an 800-wide area starts at 770.
                var startFrom = ((RealTimeVolumeParameters)parameters).DrawSide == VolumeByPriceDrawSide.Left ? 1f : canvasWidth - width;

                // When the half height is one or less, only the outline is drawn; an increment of
                // 3 gives a height of 1 and no fill.
                if (halfHeight > 1f)
                {
                    graphics.FillRectangle(startFrom, priceOnScreen - halfHeight, width, height, color);
                }

                graphics.DrawRectangle(startFrom, priceOnScreen - halfHeight, width, height, borderColor, 1f);

                // The label is written only when enabled and when the full row spacing is at least
                // the measured text height; it is centred vertically in that spacing and clipped
                // to the bar's width.
                if (((RealTimeVolumeParameters)parameters).DisplayValues && scaledPriceIncrement >= textSize.height)
                {
                    graphics.DrawText(level.Value.ToString(ResourceStrings.DecodeString(null, 4, 1794150041), CultureInfo.InvariantCulture), textColor, ((Control)chart).Font,
                        new D2DRect(startFrom, priceOnScreen - (scaledPriceIncrement * 0.5f), width, scaledPriceIncrement),
                        textAlignment, DWriteParagraphAlignment.Center,
                        ((Control)chart).Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                        ((Control)chart).Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                        DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
                }
            }
        }

        public override bool HitTest(D2DPoint cursor)
        {
            // Cleared up front so that a failed lookup leaves nothing for Draw or TryReadState to
            // show.
            _hoveringItem = null;

            var chart = ((DrawingObject2)Host)?.ChartId()?.Chart;
            if (chart == null) return false;

            var canvasWidth = chart.ChartAreaRight - chart.ChartAreaLeft;

            var maxWidth = canvasWidth * 0.15f;

            var parameters = GetParameters();

            if (!(parameters is RealTimeVolumeParameters)) return false;

            // The cursor counts as on a bar when it falls in the same 15% strip that Render uses
            // on the configured side, whatever the price.
            var isCursorOnItem = (((RealTimeVolumeParameters)parameters).DrawSide == VolumeByPriceDrawSide.Left ? cursor.x < maxWidth : cursor.x > (canvasWidth - maxWidth));

            // Passes the cursor point when it is inside the strip, otherwise D2DPoint.NaN.
            SetHighlightedPivot(isCursorOnItem ? cursor : D2DPoint.NaN);

            var cursorPrice = ((DrawingObject2)Host).ChartId().PixelToPrice(cursor.y);

            if (CursorController.IsInvalidValue(cursorPrice, 511, '\u018B')) return false;

            if (KagiChartPainter.IsInfiniteValue(cursorPrice, 944, 902)) return false;

            var increment = OnHLineMovedEventArgs.GetPriceStep<DataFeed.SymbolSelection>(Host.GetName(), cursorPrice, 89, 122);

            // Rounding to the tick size lets the price match a PriceCache key built from footprint
            // prices, because the lookup compares exact doubles.
            cursorPrice = SeriesBuilder.RoundToTick(cursorPrice, increment, '\u01E2', 474);

            if (PriceCache == null || !PriceCache.TryGetValue(cursorPrice, out var volume)) return false;

            // _hoveringItem is filled whenever the price matches, even outside the bar strip,
            // while the return value reports only whether the cursor is inside the strip.
            _hoveringItem = new Tuple<double, double>(cursorPrice, volume);

            return isCursorOnItem;
        }

        public override void Draw(D2DGraphics graphics)
        {
            var anchor = Anchor();

            // Draws nothing unless the anchor is non-empty, Render has cached levels, the chart is
            // reachable and HitTest found a level.
            if (graphics == null) return;

            if (OnEndPanelResizeEventArgs.IsEmptyPoint(ref anchor, 'j', 37)) return;

            if (PriceCache == null) return;

            if (((DrawingObject2)Host)?.ChartId() == null) return;

            if (_hoveringItem == null) return;

            // Two labelled entries, the formatted volume and the price formatted by the host, feed
            // the value panel drawn at the anchor.
            var attachments = new Dictionary<string, string>();

            attachments.Add(ChartDataLoader.LevelBucket.Decode(16901311, 8L, null, 0), HeikinAshiParameters.FormatVolume(_hoveringItem.Item2, 657, 641));
            attachments.Add(AreaSeriesRenderer.DecodeText(null, typeof(RectangleDrawing), 0, 1562233477), Host.FormatValue(_hoveringItem.Item1));

            DrawValuePanel(graphics, anchor, attachments);
        }

        /// <summary>
        /// Looks up the real-time volume settings among the chart's active overlays, returning null
        /// if the host, chart, overlay table or entry is missing or of another type.
        /// </summary>
        private RealTimeVolumeParameters GetParameters()
        {
            var overlays = ((DrawingObject2)Host)?.ChartId()?.Chart?.ActiveOverlays;

            if (overlays == null) return null;

            if (!overlays.TryGetValue(VolumeOverlay.RealTime, out var parameters)) return null;

            return parameters as RealTimeVolumeParameters;
        }

        /// <summary>
        /// Reports the hovered level as the overlay's name, the price as the numeric value, and a
        /// two-entry list of price and volume texts; it returns false with null outputs and NaN
        /// when nothing is hovered.
        /// </summary>
        internal override bool TryReadState(out string displayStr, out Dictionary<string, string> list, out double val)
        {
            displayStr = null;
            list = null;
            val = double.NaN;

            if (_hoveringItem == null) return false;

            displayStr = VolumeOverlay.RealTime.AsText();

            list = new Dictionary<string, string>();

            val = _hoveringItem.Item1;

            string dtToStr;

            // Without a host, the price is formatted with an invariant-culture format string
            // instead of the host's formatting.
            if (Host == null)
            {
                dtToStr = val.ToString(ResourceStrings.DecodeString(null, 2, 1794150047), CultureInfo.InvariantCulture);
            }
            else
            {
                dtToStr = Host.FormatValue(val);
            }

            list.Add(AreaSeriesRenderer.DecodeText(null, typeof(PriceStyleGroups), 3, 1562233478), dtToStr);

            list.Add(ChartDataLoader.LevelBucket.Decode(16901305, 3L, null, 6), HeikinAshiParameters.FormatVolume(_hoveringItem.Item2, 417, 433));

            return true;
        }

        /// <summary>
        /// Returns string.Format of inStr with attribs when param XOR compo equals 69, and null for
        /// any other pair; if inStr is not a string, string.Format receives a null format and
        /// throws ArgumentNullException.
        /// </summary>
        [SecuritySafeCritical] internal static string FormatText<T0, T1>(T1 inStr, T0 attribs, short compo, short param) where T1 : class
        {
            IEnumerable<char> fmValue = null;

            switch ((param ^ compo) - 69)
            {
                case 0:
                    fmValue = string.Format(inStr as string, attribs);
                    break;
            }

            return fmValue as string;
        }

        /// <summary>
        /// Assigns name to the bar only when compo XOR param equals 97; a name that is not a string
        /// sets Name to null.
        /// </summary>
        [SecuritySafeCritical] internal static void SetBarName<T0, T1>(T0 that, T1 name, char param, int compo) where T0 : DevComponents.DotNetBar.Bar where T1 : class
        {
            switch ((compo ^ param) - 97)
            {
                case 0:
                    that.Name = name as string;
                    break;
            }
        }

        /// <summary>
        /// Writes pos as a four-byte int only when param XOR compo equals 117; otherwise nothing is
        /// written.
        /// </summary>
        [SecuritySafeCritical] internal static void WriteHeader<T0>(T0 that, int pos, char param, short compo) where T0 : System.IO.BinaryWriter
        {
            switch (((param ^ compo) - 117))
            {
                case 0:
                    that.Write(pos);
                    break;
            }
        }

        /// <summary>
        /// Calls Resize on the device only when param XOR dec equals 88.
        /// </summary>
        [SecuritySafeCritical] internal static void ResizeDevice<T0>(T0 that, short param, int dec) where T0 : D2DDevice
        {
            switch (((param ^ dec) - 88))
            {
                case 0:
                    that.Resize();
                    break;
            }
        }

        /// <summary>
        /// Looks up the data feed for the selection only when param XOR compo equals 124; it
        /// returns null otherwise, or when the result is not an IDataFeed.
        /// </summary>
        [SecuritySafeCritical] internal static DataFeed.IDataFeed GetDataFeed<T0>(T0 that, short param, int compo) where T0 : DataFeed.ChartSelection
        {
            var val = default(object);

            switch (((param ^ compo) - 124))
            {
                case 0:
                    val = DataFeed.AvailableDataFeeds.GetByChartSelection(that);
                    break;
            }

            return val as DataFeed.IDataFeed;
        }
    }
}
