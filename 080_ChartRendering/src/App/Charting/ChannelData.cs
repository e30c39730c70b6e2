/*
 * Draws candlesticks with a band of per-price volume figures on each side of the body, and can add
 * translucent support and resistance zones that fade with age. Draw either reuses the cached
 * per-bar level data or rebuilds it through BuildCoordinatesCache. Each rebuilt bar takes its
 * per-price tick entries, computes buy and sell ratios between adjacent price steps, optionally
 * groups steps, drops empty levels and marks runs of imbalanced levels. Draw then paints the
 * candles and calls DrawImbalanceLevels for each visible bar, which draws the labelled bands and
 * hands flagged runs to DrawSupportResistanceZones and DrawZone. The layer's fields carry the
 * cache and the computed body offset from one draw to the next.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace App.Charting
{
    /// <summary>
    /// Draws candles with per-price buy and sell volume bands beside the body, highlighting
    /// imbalanced levels and optional fading support and resistance zones. The levels computed for
    /// the visible bars, and for earlier bars when zones are shown, are cached between draws.
    /// </summary>
    internal sealed class ChannelData : ChartLayer
    {
        /// <summary>
        /// Per-bar level data from the last draw, together with the first visible bar and end bar
        /// it was built for; null means the next draw rebuilds it.
        /// </summary>
        private BarEntryMap mCoordinatesCache = null;
        /// <summary>
        /// Half-gap between neighbouring candle bodies in pixels, recomputed in Draw and read by
        /// DrawImbalanceLevels to place the side bands.
        /// </summary>
        private double mBodyOffset;
        /// <summary>
        /// Background for non-imbalanced bands, derived from the settings' buy and sell colours at
        /// alpha 0.33; Transparent means not yet computed.
        /// </summary>
        private D2DColor mImbalanceColorBuyTransparent = D2DColor.Transparent;
        private D2DColor mImbalanceColorSellTransparent = D2DColor.Transparent;

        public ChannelData()
        {
            SetAttached(true);
        }

        #region Public methods

        /// <summary>
        /// Widens the base price range by one tick below the minimum and one tick above the
        /// maximum, so the outermost price bands keep some room. The base range is returned
        /// unchanged when the host is not a CandleCursorHandler or has no symbol selection.
        /// </summary>
        public override void GetPriceRange(out double minPrice, out double maxPrice)
        {
            base.GetPriceRange(out minPrice, out maxPrice);

            var candleHandler = Host as CandleCursorHandler;
            if (candleHandler == null)
                return;
            var symbolSelection = candleHandler.ChartSelection()?.SymbolSelection;
            if (symbolSelection == null)
                return;

            // A NaN or infinite tick size leaves that bound as the base range gave it.
            double tickSize = AreaDrawing.ComputeMinTickValue<SymbolSelection>(symbolSelection, minPrice, 996, '\u03D5');
            if (!double.IsNaN(tickSize) && !double.IsInfinity(tickSize))
                minPrice = minPrice - tickSize;

            tickSize = AreaDrawing.ComputeMinTickValue<SymbolSelection>(symbolSelection, maxPrice, 411, '\u01AA');
            if (double.IsNaN(tickSize) || double.IsInfinity(tickSize))
                return;
            maxPrice = maxPrice + tickSize;
        }

        /// <summary>
        /// Binds the layer to a chart and host, then moves the view to the latest bars through
        /// Dispose2.
        /// </summary>
        public override void Attach(StockChartControl owner, ChartDrawingObject host)
        {
            Chart = owner;
            // Cached levels and band colours belong to the previous host, so Refresh clears them
            // only when the host actually changes.
            if (host != Host)
                Refresh();
            Host = host;
            Dispose2();
        }

        /// <summary>
        /// Scrolls the chart so the last bar is the last visible one and shows up to five bars
        /// before it; does nothing without a chart or bars.
        /// </summary>
        public override void Dispose2()
        {
            if (Chart == null)
                return;
            int barsCount = Chart.GetBarsCount();
            if (barsCount < 1)
                return;
            Chart.LastVisibleBar = barsCount - 1;
            // Example: 100 bars gives LastVisibleBar 99 and FirstVisibleBar 94; with 3 bars the
            // first visible bar is clamped to 0.
            int firstBar = barsCount - 1 - 5;
            if (firstBar < 0)
                firstBar = 0;
            Chart.FirstVisibleBar = firstBar;
        }

        /// <summary>
        /// Drops the level cache so the next Draw rebuilds it, and recomputes the translucent band
        /// colours from the current settings.
        /// </summary>
        public override void Refresh()
        {
            mCoordinatesCache = null;
            var settings = GetPriceStyleParameters();
            if (settings == null)
                return;
            mImbalanceColorSellTransparent = new D2DColor(0.33f, settings.SellColor);
            mImbalanceColorBuyTransparent = new D2DColor(0.33f, settings.BuyColor);
        }

        /// <summary>
        /// Paints one frame: validates the host, reuses or rebuilds the level cache, sizes the body
        /// and side bands from the bar spacing, draws zones for earlier bars, then each visible
        /// candle with its level bands, and the optional last-price line. Any exception is passed
        /// to the chart rather than thrown.
        /// </summary>
        public override void Draw(D2DGraphics g, bool isInvalidated = false)
        {
            try
            {
                if (Chart == null)
                    return;
                if (Host == null)
                    return;
                if (Host.GetPanel() == null)
                    return;
                var candleHandler = Host as CandleCursorHandler;
                if (candleHandler == null)
                    return;
                if (candleHandler.GetThickness() == null)
                    return;
                BarSerie barSerie = candleHandler.Bars();
                int barsCount = barSerie != null ? barSerie.Count : 0;
                if (!Host.IsCreated)
                    return;
                if (barSerie == null)
                    return;
                if (barsCount < 1)
                    return;

                var currentSettings = GetPriceStyleParameters();
                if (currentSettings == null)
                    return;

                // Clamped before the cache key, the loops and the price arrays use it.
                if (Chart.FirstVisibleBar < 0)
                    Chart.FirstVisibleBar = 0;
                int endBar = Chart.LastVisibleBar + 1;

                // Covers a draw that runs before Refresh has set the band colours.
                if (mImbalanceColorBuyTransparent.Equals(D2DColor.Transparent))
                {
                    mImbalanceColorSellTransparent = new D2DColor(0.33f, currentSettings.SellColor);
                    mImbalanceColorBuyTransparent = new D2DColor(0.33f, currentSettings.BuyColor);
                }

                // Fresh per draw, so price-to-pixel results never outlive a change of scale
                // between frames.
                var yCache = new Dictionary<double, float>();
                BarEntryMap coordinatesCache = null;
                // An invalidated draw discards the cache and takes the full rebuild branch below.
                if (isInvalidated)
                    mCoordinatesCache = null;

                #region Coordinates cache

                // The cache is reused only when it is non-empty and was built for the same first
                // visible bar and end bar.
                if (mCoordinatesCache?.Entries != null && mCoordinatesCache.Entries.Count > 0
                    && mCoordinatesCache.Cursor == Chart.FirstVisibleBar && mCoordinatesCache.Anchor == endBar)
                {
                    int lastCachedBar = mCoordinatesCache.Entries.Keys.Max();
                    // When the view ends before the newest cached bar, the cache is used as it
                    // stands.
                    if (endBar < lastCachedBar)
                    {
                        coordinatesCache = mCoordinatesCache;
                    }
                    else
                    {
                        // Otherwise the bars from one before the newest cached bar up to the end
                        // bar are rebuilt and merged in, replacing the older entries for those
                        // indices.
                        var newBars = BuildCoordinatesCache(g, candleHandler, lastCachedBar - 1);
                        coordinatesCache = mCoordinatesCache;
                        if (newBars != null)
                        {
                            foreach (var entry in newBars.Entries)
                                coordinatesCache.Entries.AddOrUpdate(entry.Key, entry.Value, (key, existing) => entry.Value);
                        }
                    }
                }
                else
                {
                    // A full rebuild starts at bar 0 when zones are shown, because zones of
                    // earlier bars need their levels; otherwise -1 makes BuildCoordinatesCache
                    // start at the first visible bar.
                    coordinatesCache = BuildCoordinatesCache(g, candleHandler, currentSettings.ShowSupportResistanceZones ? 0 : -1);
                }

                // Stamps the cache with the range it now serves, which the reuse test above
                // compares on the next draw.
                if (coordinatesCache != null)
                {
                    coordinatesCache.Cursor = Chart.FirstVisibleBar;
                    coordinatesCache.Anchor = endBar;
                }
                mCoordinatesCache = coordinatesCache;
                if (mCoordinatesCache == null)
                    return;

                #endregion

                #region Bar spacing

                // Measures the pixel distance between two neighbouring periods to size the body
                // and the side bands.
                double x = 0d;
                double y = 0d;
                double spaceWidth = 0d;
                int visibleBars = Chart.GetVisibleBarsCount();
                if (visibleBars > 1)
                {
                    x = Chart.XPixelFromPeriod(visibleBars - 1, false);
                    y = Chart.XPixelFromPeriod(visibleBars, false);
                    spaceWidth = y - x;
                    // Half the gap minus half the bar width, capped at 5 pixels. Example: spacing
                    // 20 and BarWidth 6 give 10 - 3 = 7, capped to 5.
                    mBodyOffset = (y - x) * 0.5 - Chart.BarWidth * 0.5;
                    if (mBodyOffset > 5d)
                        mBodyOffset = 5d;
                    if (mBodyOffset > Chart.CandleOffset)
                        Chart.CandleOffset = (int)Math.Round(mBodyOffset);
                }

                x = 0d;
                y = 0d;
                // Keeps three quarters, rounded down; the capped 5 becomes floor(3.75) = 3. The
                // chart's candle offset is raised to at least this value.
                mBodyOffset = Math.Floor(mBodyOffset * 0.75);
                if (mBodyOffset > Chart.CandleOffset)
                    Chart.CandleOffset = (int)Math.Round(mBodyOffset);

                #endregion

                // Host glow and fill colours, when not transparent, replace the chart's up and
                // down candle colours.
                D2DColor upColor = !Host.GetGlowColor().Equals(D2DColor.Transparent) ? Host.GetGlowColor() : Chart.CandleUpColor;
                D2DColor downColor = !Host.GetFillColor().Equals(D2DColor.Transparent) ? Host.GetFillColor() : Chart.CandleDownColor;
                // Per-bar colours apply only when the chart names this host, compared without
                // case, as the bar colour series.
                bool useBarColors = string.Compare(Chart.BarColorsSeriesName, Host.Name, true) == 0;

                int barWidth = Chart.BarWidth;
                int halfBarWidth = barWidth / 2;
                if (halfBarWidth < 1)
                    halfBarWidth = 0;
                // Wick offset is half the bar width, at most 3 pixels.
                float wickOffset = Math.Min(halfBarWidth, 3f);
                // x and y were reset to zero, so the body width is 2 * (offset + wick); with
                // offset 3 and wick 3 it is 12 pixels.
                float bodyWidth = (float)(y - x + 2d * (mBodyOffset + wickOffset));
                // Each side band takes half of what is left of the spacing after the body and a 4
                // pixel margin: (20 - 4 - 12) / 2 = 2 pixels.
                float labelWidth = (float)(spaceWidth - 4d - bodyWidth) * 0.5f;

                int visibleCount = Chart.LastVisibleBar - Chart.FirstVisibleBar + 1;
                // Four arrays, one slot per visible bar, for open, high, low and close in that
                // order.
                var prices = new List<double[]>();
                prices.Add(new double[visibleCount]);
                prices.Add(new double[visibleCount]);
                prices.Add(new double[visibleCount]);
                prices.Add(new double[visibleCount]);

                #region Support/resistance zones of the bars before the visible ones

                // Zones of bars left of the view are drawn from the left edge, so their extension
                // still shows inside the visible area.
                if (currentSettings.ShowSupportResistanceZones)
                {
                    for (int barIndex = 0; barIndex < Chart.FirstVisibleBar; barIndex++)
                    {
                        if (!mCoordinatesCache.Entries.TryGetValue(barIndex, out var barData))
                            barData = null;
                        if (barData == null)
                            continue;
                        if (barData.Levels == null || barData.Levels.Count < 1)
                            continue;
                        if (barData.SortedPrices == null || barData.SortedPrices.Count < 1)
                            continue;
                        DrawSupportResistanceZones(g, 0f, barIndex, barsCount, currentSettings, ref yCache, barData, mCoordinatesCache);
                    }
                }

                #endregion

                int index = 0;
                // First pass only collects prices; the candles are drawn in a second pass after
                // the host has filled the arrays.
                for (int bar = Chart.FirstVisibleBar; bar < endBar; bar++)
                {
                    DateTime time = default;
                    double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;
                    ChartStateRecord.ReadBarItem<BarSerieInterface>(barSerie, bar, ref time, ref open, ref high, ref low, ref close, ref volume, 792, '\u0301');
                    prices[0][index] = open;
                    prices[1][index] = high;
                    prices[2][index] = low;
                    prices[3][index] = close;
                    index++;
                }

                // After FillData the candle loop reads these entries as panel y positions.
                Host.FillData(ref prices);
                if (Chart.DrawPricePanel)
                    (Host as CandleCursorHandler)?.DrawPanel(g);

                #region Candles

                index = 0;
                for (int bar = Chart.FirstVisibleBar; bar < endBar; bar++)
                {
                    x = Chart.XPixelFromPeriod(bar, false);
                    y = x;
                    DateTime time = default;
                    double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;
                    ChartStateRecord.ReadBarItem<BarSerieInterface>(barSerie, bar, ref time, ref open, ref high, ref low, ref close, ref volume, 65, '\u0018');

                    if (Host.IsOdd(barWidth) == Host.IsOdd((int)mBodyOffset)
                        && !Host.IsOdd((int)mBodyOffset) && barWidth == 1 && mBodyOffset > 1d)
                        mBodyOffset -= 1d;

                    double openY = prices[0][index];
                    double highY = prices[1][index];
                    double lowY = prices[2][index];
                    double closeY = prices[3][index];

                    // A wick is drawn only when the bar has a range; a bar with equal high and low
                    // gets no vertical line.
                    if (Math.Abs(high - low) > double.Epsilon)
                    {
                        g.DrawLine((float)x, (float)highY, (float)y, (float)lowY, Host.GetBorderColor(), (float)Host.GetThickness(),
                            NumberChecks.ToDashStyle(Host.GetStrokeStyle()), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
                            D2DLineJoinStyle.Miter, null);
                    }

                    // The body is centred on x, spans offset plus wick on each side, and runs from
                    // the smaller of the open and close positions.
                    var bodyRect = new D2DRect((float)(x - mBodyOffset - wickOffset), (float)Math.Min(openY, closeY),
                        (float)(y - x + 2d * (mBodyOffset + wickOffset)), (float)Math.Abs(closeY - openY));

                    // Bars past the end of the per-bar colour list get Transparent, which falls
                    // through to the normal up or down colour.
                    D2DColor barColor = bar < Chart.BarColors.Count ? Chart.BarColors[bar] : D2DColor.Transparent;
                    if (useBarColors && !barColor.Equals(D2DColor.Transparent))
                    {
                        g.FillRectangle(bodyRect, barColor);
                        if (open < close)
                        {
                            if (!Chart.CandleUpOutlineColor.Equals(D2DColor.Transparent))
                                g.DrawRectangle(bodyRect, Chart.CandleUpOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat,
                                    D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                        }
                        else if (open > close)
                        {
                            if (!Chart.CandleDownOutlineColor.Equals(D2DColor.Transparent))
                                g.DrawRectangle(bodyRect, Chart.CandleDownOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat,
                                    D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                        }
                    }
                    else if (open > close)
                    {
                        g.FillRectangle(bodyRect, downColor);
                        if (!Chart.CandleDownOutlineColor.Equals(D2DColor.Transparent))
                            g.DrawRectangle(bodyRect, Chart.CandleDownOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat,
                                D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    }
                    else if (open < close)
                    {
                        g.FillRectangle(bodyRect, upColor);
                        if (!Chart.CandleUpOutlineColor.Equals(D2DColor.Transparent))
                            g.DrawRectangle(bodyRect, Chart.CandleUpOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat,
                                D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    }
                    else
                    {
                        // Open equal to close: a line across the body width in the border colour
                        // stands in for the body.
                        double lineTop = closeY;
                        double lineBottom = openY;
                        // When open and close land on the same pixel row, one end is raised a
                        // pixel.
                        if (Math.Abs(lineBottom - lineTop) < double.Epsilon)
                            lineTop = lineBottom - 1d;
                        g.DrawLine((float)(x - mBodyOffset - wickOffset), (float)lineTop, (float)(y + mBodyOffset + wickOffset), (float)lineBottom,
                            Host.GetBorderColor(), (float)Host.GetThickness(), NumberChecks.ToDashStyle(Host.GetStrokeStyle()),
                            D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    }

                    // Level bands and this bar's zones are drawn after the candle, so they paint
                    // over it.
                    DrawImbalanceLevels(g, bar, barsCount, (float)x, wickOffset, labelWidth, mCoordinatesCache, ref yCache);
                    index++;
                }

                #endregion

                #region Draw Last Price Line Extension

                // Horizontal line at the last price, from x = 0 across the width between the
                // chart's two last-price extension edges.
                if (currentSettings.DrawLastPriceLine)
                {
                    float lastPriceY = (float)Host.ToPanelCoordinate(barSerie.GetLastPrice());
                    int wx = Chart.mLastPriceExtensionEdge - Chart.mLastPriceExtensionLeftEdge;
                    g.DrawLine(0f, lastPriceY, wx, lastPriceY,
                        currentSettings.LastPriceLineColor,
                        currentSettings.LastPriceLineWidth,
                        currentSettings.LastPriceLineStyle,
                        D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }

                #endregion
            }
            catch (Exception exe)
            {
                // Drawing errors are reported through the chart's event and the frame stops where
                // it failed.
                Chart?.RaiseOnChartUnhandledException(exe);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Draws one bar's cached levels as pairs of rectangles, the sell side left of the body and
        /// the buy side right of it, each labelled when its text fits. It returns without drawing
        /// when any input, the font, settings, symbol selection or the bar's cache entry is missing
        /// or empty.
        /// </summary>
        private void DrawImbalanceLevels(D2DGraphics g, int barIndex, int barsCount, float x, float wickOffset, float labelWidth,
            BarEntryMap coordinatesCache, ref Dictionary<double, float> yCache)
        {
            if (g == null)
                return;
            if (Host == null)
                return;
            var font = Chart?.Font;
            if (font == null)
                return;
            if (coordinatesCache?.Entries == null)
                return;
            if (coordinatesCache.Entries.Count < 1)
                return;

            var candleHandler = Host as CandleCursorHandler;
            var symbolSelection = candleHandler?.ChartSelection()?.SymbolSelection;
            if (symbolSelection == null)
                return;

            var settings = GetPriceStyleParameters();
            if (settings == null)
                return;

            if (!coordinatesCache.Entries.TryGetValue(barIndex, out var barData))
                barData = null;
            if (barData == null)
                return;
            if (barData.Levels == null || barData.Levels.Count < 1)
                return;
            if (barData.SortedPrices == null || barData.SortedPrices.Count < 1)
                return;

            var dataFeed = symbolSelection.DataFeed as IDataFeed;
            // Bands sit just outside the body, whose half-width is offset plus wick, matching the
            // body rectangle in Draw.
            float leftX = (float)(x - mBodyOffset - wickOffset - labelWidth);
            float rightX = (float)(x + mBodyOffset + wickOffset);

            // Levels are drawn in ascending price order.
            foreach (var level in barData.Levels.OrderBy(l => l.Key))
            {
                if (level.Value == null)
                    continue;

                double price = level.Key;
                float priceY = PriceToY(price, ref yCache);
                // The band's far edge is the price moved by TickGrouping ticks, stepped through
                // the data feed when there is one.
                if (dataFeed != null)
                {
                    for (int i = 0; i < settings.TickGrouping; i++)
                        price = dataFeed.GetNextTick(symbolSelection, price);
                }
                else
                {
                    // Without a data feed the band height is TickGrouping times the minimum tick
                    // at this price.
                    double tickSize = AreaDrawing.ComputeMinTickValue<SymbolSelection>(symbolSelection, price, 910, '\u03BF');
                    price += tickSize * settings.TickGrouping;
                }

                float nextY = PriceToY(price, ref yCache);
                // Pixel height of one grouped band, from the level price to the price TickGrouping
                // ticks further on.
                float rectHeight = priceY - nextY;
                float rectHeightHalf = rectHeight * 0.5f;
                // Placed half a band past the far edge's y plus 1 pixel and made 2 pixels shorter,
                // leaving a 1 pixel gap between stacked bands.
                var r01 = new D2DRect(leftX, nextY + 1f + rectHeightHalf, labelWidth, rectHeight - 2f);
                var r02 = new D2DRect(rightX, nextY + 1f + rectHeightHalf, labelWidth, rectHeight - 2f);

                var sellSide = level.Value.SellSide;
                var buySide = level.Value.BuySide;
                // Backgrounds are drawn even when the label is too large to draw.
                g.FillRectangle(r01, sellSide.BackColor);
                g.FillRectangle(r02, buySide.BackColor);

                // Text is drawn only when the size measured during the cache build fits inside the
                // band.
                if (sellSide.LabelSize.width <= r01.Width && sellSide.LabelSize.height <= r01.Height)
                {
                    g.DrawText(sellSide.Label, sellSide.TextColor, Chart.Font, r01, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center,
                        Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                        Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                        DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
                }

                if (buySide.LabelSize.width <= r02.Width && buySide.LabelSize.height <= r02.Height)
                {
                    g.DrawText(buySide.Label, buySide.TextColor, Chart.Font, r02, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center,
                        Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                        Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                        DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
                }
            }

            // The zones start at this bar's x, so they extend right from the candle.
            if (settings.ShowSupportResistanceZones)
                DrawSupportResistanceZones(g, x, barIndex, barsCount, settings, ref yCache, barData, coordinatesCache);
        }

        /// <summary>
        /// Finds runs of flagged levels in the bar's sorted prices and draws one zone per run:
        /// sell-flagged runs scanning upward, then buy-flagged runs scanning downward. Prices
        /// missing from the level map are skipped without ending a run, while a present level that
        /// is not flagged ends it.
        /// </summary>
        private void DrawSupportResistanceZones(D2DGraphics g, float left, int barIndex, int barsCount,
            CandlesImbalanceParameters settings, ref Dictionary<double, float> yCache, BarData barData, BarEntryMap coordinatesCache)
        {
            if (g == null)
                return;
            if (barData == null)
                return;
            if (barData.SortedPrices == null)
                return;
            if (barData.Levels == null || barData.Levels.Count < 1)
                return;
            if (coordinatesCache == null)
                return;

            int pricesCount = barData.SortedPrices.Count;
            if (pricesCount < 1)
                return;

            // Infinities mark an empty run; each flagged price widens the run to its lowest and
            // highest y.
            float bottom = float.NegativeInfinity;
            float top = float.PositiveInfinity;
            for (int i = 0; i < pricesCount; i++)
            {
                double price = barData.SortedPrices[i];
                if (!barData.Levels.TryGetValue(price, out var level))
                    continue;
                if (level == null)
                    continue;
                // Flagged sell levels extend the current run; the first unflagged level closes it
                // below.
                if (level.SellSide.IsFlagged)
                {
                    float priceY = PriceToY(price, ref yCache);
                    bottom = Math.Max(bottom, priceY);
                    top = Math.Min(top, priceY);
                    continue;
                }
                // No run open, so there is nothing to close.
                if (float.IsInfinity(bottom))
                    continue;
                if (!float.IsInfinity(top))
                    DrawZone(g, left, top, bottom, barIndex, barsCount, settings.ImbalanceColor, settings, coordinatesCache);
                bottom = float.NegativeInfinity;
                top = float.PositiveInfinity;
            }

            // A run that reaches the last price is drawn after the loop.
            if (!float.IsInfinity(bottom) && !float.IsInfinity(top))
                DrawZone(g, left, top, bottom, barIndex, barsCount, settings.ImbalanceColor, settings, coordinatesCache);

            bottom = float.NegativeInfinity;
            top = float.PositiveInfinity;
            // Buy side scans from the highest price down, the same order
            // MarkSupportResistanceLevels uses for buy runs.
            for (int i = pricesCount - 1; i >= 0; i--)
            {
                double price = barData.SortedPrices[i];
                if (!barData.Levels.TryGetValue(price, out var level))
                    continue;
                if (level == null)
                    continue;
                if (level.BuySide.IsFlagged)
                {
                    float priceY = PriceToY(price, ref yCache);
                    bottom = Math.Max(bottom, priceY);
                    top = Math.Min(top, priceY);
                    continue;
                }
                if (!float.IsInfinity(bottom) && !float.IsInfinity(top))
                    DrawZone(g, left, top, bottom, barIndex, barsCount, settings.ImbalanceColor, settings, coordinatesCache);
                bottom = float.NegativeInfinity;
                top = float.PositiveInfinity;
            }

            if (float.IsInfinity(bottom))
                return;
            if (float.IsInfinity(top))
                return;
            DrawZone(g, left, top, bottom, barIndex, barsCount, settings.ImbalanceColor, settings, coordinatesCache);
        }

        /// <summary>
        /// Fills one zone from left to the right edge chosen by the length setting, with an alpha
        /// that fades as the bar gets older. The default width spans the last-price extension and
        /// the default fade length is 30 bars.
        /// </summary>
        private void DrawZone(D2DGraphics g, float left, float top, float bottom, int barIndex, int barsCount, D2DColor color,
            CandlesImbalanceParameters settings, BarEntryMap coordinatesCache)
        {
            float width = Chart.mLastPriceExtensionEdge - Chart.mLastPriceExtensionLeftEdge;
            float fadeLength = 30f;

            if (settings != null)
            {
                var zonesLength = settings.SRZonesLength;
                // Extends the zone to the first later bar in the cache holding any flagged buy or
                // sell level; without one the default width stays.
                if (zonesLength == SupportResistanceZonesLength.ToNextSupportResistance)
                {
                    if (coordinatesCache?.Entries != null && barIndex < barsCount - 1)
                    {
                        for (int nextBar = barIndex + 1; nextBar < barsCount; nextBar++)
                        {
                            if (!coordinatesCache.Entries.TryGetValue(nextBar, out var nextData))
                                nextData = null;
                            if (nextData == null)
                                continue;
                            if (!nextData.Levels.Any(l => l.Value.BuySide.IsFlagged || l.Value.SellSide.IsFlagged))
                                continue;
                            // The width runs to the x of that bar's slot relative to the first
                            // visible bar, plus one period.
                            width = (float)Chart.XPixelFromPeriod(nextBar - Chart.FirstVisibleBar + 1, true) - left;
                            break;
                        }
                    }
                }
                else if (zonesLength == SupportResistanceZonesLength.FixedBars)
                {
                    if (settings.SRLengthBars > 0)
                    {
                        // FixedBars extends the zone SRLengthBars bars past this one and makes
                        // that count the fade length; a count of 0 or less keeps the defaults.
                        width = (float)Chart.XPixelFromPeriod(barIndex + settings.SRLengthBars - Chart.FirstVisibleBar + 1, true) - left;
                        fadeLength = settings.SRLengthBars;
                    }
                }
            }

            // A right edge left of the start means the zone is not drawn.
            if (width < 0f)
                return;

            // Age counts bars since this one, clamped to 0 and to the fade length rounded to an
            // integer.
            int age = barsCount - barIndex - 1;
            age = Math.Max(age, 0);
            age = Math.Min(age, (int)Math.Round(fadeLength));
            // Alpha falls linearly from 0.66 at age 0 to 0.16 at the full fade length. Example:
            // fade length 30 and age 15 give 0.66 - 0.25 = 0.41.
            float alpha = 0.66f - age / fadeLength * 0.5f;
            var zoneColor = new D2DColor(alpha, color);
            g.FillRectangle(left, top, width, bottom - top, zoneColor);
        }

        /// <summary>
        /// Returns the chart's candle-imbalance style parameters, or null when there is no chart,
        /// no parameter table, no psCandleImbalance entry, or an entry of another type.
        /// </summary>
        private CandlesImbalanceParameters GetPriceStyleParameters()
        {
            if (Chart == null)
                return null;
            if (Chart.PriceStylesParameters == null)
                return null;
            if (!Chart.PriceStylesParameters.TryGetValue(PriceStyleEnum.psCandleImbalance, out var priceStyleParameters))
                priceStyleParameters = null;
            return priceStyleParameters as CandlesImbalanceParameters;
        }

        /// <summary>
        /// Maps a ratio to an alpha between about one third and one: ratio 0 gives about 0.33, a
        /// ratio equal to the bar's maximum gives about 1.0, half of it about 0.67.
        /// </summary>
        private static float GetImbalanceAlpha(double ratio, double maxRatio)
        {
            return (float)(ratio / maxRatio * 0.6666659712791443 + 0.33333298563957214);
        }

        /// <summary>
        /// Converts a price to a panel y through the host, keeping each result in yCache for the
        /// rest of the draw; a null cache converts without storing.
        /// </summary>
        private float PriceToY(double price, ref Dictionary<double, float> yCache)
        {
            float y = float.NaN;
            if (yCache == null)
            {
                y = (float)Host.ToPanelCoordinate(price);
                return y;
            }
            // Prices already seen return their cached y without another conversion.
            if (yCache.TryGetValue(price, out y))
                return y;
            y = (float)Host.ToPanelCoordinate(price);
            yCache.Add(price, y);
            return y;
        }

        #region Calc Imbalance

        /// <summary>
        /// Removes levels that are null or whose buy-side and sell-side BuyVolume together sum to
        /// less than double.Epsilon. Keys are collected first and removed after the enumeration.
        /// </summary>
        private static void RemoveEmptyLevels(ref ConcurrentDictionary<double, PriceLevel> levels)
        {
            var emptyPrices = new List<double>();
            foreach (var level in levels)
            {
                if (level.Value == null)
                {
                    emptyPrices.Add(level.Key);
                    continue;
                }
                // Only the BuyVolume fields are summed here; SellVolume does not keep a level
                // alive.
                if (level.Value.SellSide.BuyVolume + level.Value.BuySide.BuyVolume < double.Epsilon)
                    emptyPrices.Add(level.Key);
            }

            foreach (var price in emptyPrices)
                levels.TryRemove(price, out _);
        }

        /// <summary>
        /// Fills the buy side of each price step from the top down: buy volume is this step's
        /// GetClose value, sell volume is the GetOpen value of the step just below, and the level
        /// is imbalanced when their absolute ratio reaches ImbalanceRatio.
        /// </summary>
        private static void CalculateBuyImbalances(CandlesImbalanceParameters cParameters,
            ConcurrentDictionary<double, CandleCursorHandler.CacheEntry> ticks, List<double> response,
            ref ConcurrentDictionary<double, PriceLevel> levels)
        {
            int totalSteps = response != null ? response.Count : 0;
            if (totalSteps < 1)
                return;

            // Stops at index 1, so the lowest price never gets a buy side from this pass.
            for (int i = totalSteps - 1; i > 0; i--)
            {
                double currentStep = response[i];
                double previousStep = response[i - 1];
                if (!ticks.TryGetValue(currentStep, out var current))
                    continue;
                if (!ticks.TryGetValue(previousStep, out var previous))
                    continue;

                // Both imbalance passes share one PriceLevel per price; a null entry is replaced
                // with a new one.
                var level = levels.AddOrUpdate(currentStep, new PriceLevel(), (key, existing) => existing ?? new PriceLevel());
                // Example: GetClose 300 here and GetOpen 100 on the step below give ratio 3, which
                // is imbalanced when ImbalanceRatio is 3 or less.
                level.BuySide.BuyVolume = current.GetClose();
                level.BuySide.SellVolume = previous.GetOpen();
                level.BuySide.Ratio = Math.Abs(level.BuySide.SellVolume) > double.Epsilon
                    ? Math.Abs(level.BuySide.BuyVolume / level.BuySide.SellVolume)
                    : 0d;
                // A zero sell volume gives ratio 0, which counts as imbalanced only when
                // ImbalanceRatio is 0 or below.
                level.BuySide.IsImbalanced = level.BuySide.Ratio >= cParameters.ImbalanceRatio;
            }
        }

        /// <summary>
        /// Mirror of the buy pass for the sell side: buy volume is this step's GetOpen value, sell
        /// volume the GetClose value of the step above, scanning upward so the highest price gets
        /// no sell side.
        /// </summary>
        private static void CalculateSellImbalances(CandlesImbalanceParameters cParameters,
            ConcurrentDictionary<double, CandleCursorHandler.CacheEntry> ticks, List<double> response,
            ref ConcurrentDictionary<double, PriceLevel> levels)
        {
            int totalSteps = response != null ? response.Count : 0;
            if (totalSteps < 1)
                return;

            for (int i = 0; i < totalSteps - 1; i++)
            {
                double currentStep = response[i];
                double nextStep = response[i + 1];
                if (!ticks.TryGetValue(currentStep, out var current))
                    continue;
                if (!ticks.TryGetValue(nextStep, out var next))
                    continue;

                var level = levels.AddOrUpdate(currentStep, new PriceLevel(), (key, existing) => existing ?? new PriceLevel());
                level.SellSide.BuyVolume = current.GetOpen();
                level.SellSide.SellVolume = next.GetClose();
                level.SellSide.Ratio = Math.Abs(level.SellSide.SellVolume) > double.Epsilon
                    ? Math.Abs(level.SellSide.BuyVolume / level.SellSide.SellVolume)
                    : 0d;
                level.SellSide.IsImbalanced = level.SellSide.Ratio >= cParameters.ImbalanceRatio;
            }
        }

        /// <summary>
        /// Merges consecutive levels in ascending order into groups, keying each group at the price
        /// whose tick index is a multiple of TickGrouping. Ratios and imbalance flags are
        /// recomputed from the summed volumes. A grouping of 1 or less, or no symbol selection,
        /// leaves the levels unchanged.
        /// </summary>
        private static void GroupLevels(CandlesImbalanceParameters cParameters, SymbolSelection symbolSelection,
            ref ConcurrentDictionary<double, PriceLevel> levels)
        {
            if (symbolSelection == null)
                return;
            if (cParameters.TickGrouping <= 1)
                return;

            var grouped = new ConcurrentDictionary<double, PriceLevel>();
            var current = new PriceLevel();
            // Sums accumulate from the level after the previous group key up to and including the
            // next key.
            foreach (var level in levels.OrderBy(l => l.Key))
            {
                current.BuySide.BuyVolume += level.Value.BuySide.BuyVolume;
                current.BuySide.SellVolume += level.Value.BuySide.SellVolume;
                current.BuySide.Ratio = Math.Abs(current.BuySide.SellVolume) > double.Epsilon
                    ? Math.Abs(current.BuySide.BuyVolume / current.BuySide.SellVolume)
                    : 0d;
                current.BuySide.IsImbalanced = current.BuySide.Ratio >= cParameters.ImbalanceRatio;

                current.SellSide.BuyVolume += level.Value.SellSide.BuyVolume;
                current.SellSide.SellVolume += level.Value.SellSide.SellVolume;
                current.SellSide.Ratio = Math.Abs(current.SellSide.SellVolume) > double.Epsilon
                    ? Math.Abs(current.SellSide.BuyVolume / current.SellSide.SellVolume)
                    : 0d;
                current.SellSide.IsImbalanced = current.SellSide.Ratio >= cParameters.ImbalanceRatio;

                double tickSize = AreaDrawing.ComputeMinTickValue<SymbolSelection>(symbolSelection, level.Key, 197, '\u00F4');
                // Example with a 0.25 tick and grouping 4: 100.25, 100.50, 100.75 and 101.00 have
                // tick indices 401 to 404, and only 404 is a multiple of 4, so all four sums are
                // stored under 101.00.
                if ((int)Math.Round(level.Key / tickSize) % cParameters.TickGrouping != 0)
                    continue;

                // Levels after the last multiple of TickGrouping are not stored in the grouped
                // map.
                grouped.AddOrUpdate(level.Key, current, (key, existing) => current);
                current = new PriceLevel();
            }

            // The grouped map replaces the caller's dictionary through the ref parameter.
            levels = grouped;
        }

        /// <summary>
        /// Flags runs of at least SupportResistanteConsecutiveImbalance imbalanced levels: sell
        /// sides scanning prices upward, buy sides scanning downward. Once a run reaches that
        /// length every level in it is flagged, and each further imbalanced level in the same run
        /// is flagged as it is reached.
        /// </summary>
        private static void MarkSupportResistanceLevels(CandlesImbalanceParameters cParameters, List<double> response,
            ref ConcurrentDictionary<double, PriceLevel> levels)
        {
            int totalSteps = response != null ? response.Count : 0;
            if (totalSteps < 1)
                return;

            int consecutive = 0;
            for (int i = 0; i < totalSteps; i++)
            {
                // A price with no level, or a null level, breaks the run.
                if (!levels.TryGetValue(response[i], out var level))
                {
                    consecutive = 0;
                    continue;
                }
                if (level == null)
                {
                    consecutive = 0;
                    continue;
                }

                if (level.SellSide.IsImbalanced)
                    consecutive++;
                else
                    consecutive = 0;

                if (consecutive < cParameters.SupportResistanteConsecutiveImbalance)
                    continue;

                // The run already spans the count, so indices i - 1 back to i - count + 1 exist
                // and are flagged with this level.
                level.SellSide.IsFlagged = true;
                for (int back = 1; back < cParameters.SupportResistanteConsecutiveImbalance; back++)
                {
                    if (!levels.TryGetValue(response[i - back], out var previous))
                        continue;
                    if (previous == null)
                        continue;
                    previous.SellSide.IsFlagged = true;
                }
            }

            consecutive = 0;
            // Buy runs are counted from the top, so the earlier members sit at i + 1 and above,
            // which stay inside the list.
            for (int i = totalSteps - 1; i >= 0; i--)
            {
                if (!levels.TryGetValue(response[i], out var level))
                {
                    consecutive = 0;
                    continue;
                }
                if (level == null)
                {
                    consecutive = 0;
                    continue;
                }

                if (level.BuySide.IsImbalanced)
                    consecutive++;
                else
                    consecutive = 0;

                if (consecutive < cParameters.SupportResistanteConsecutiveImbalance)
                    continue;

                level.BuySide.IsFlagged = true;
                for (int forward = 1; forward < cParameters.SupportResistanteConsecutiveImbalance; forward++)
                {
                    if (!levels.TryGetValue(response[i + forward], out var next))
                        continue;
                    if (next == null)
                        continue;
                    next.BuySide.IsFlagged = true;
                }
            }
        }

        /// <summary>
        /// Builds level data for each bar from firstBar, or from the first visible bar when
        /// firstBar is negative, through the last visible bar. Bars without tick entries are
        /// skipped. Each bar's levels get labels measured with g and colours, so text sizes are
        /// ready before drawing.
        /// </summary>
        private BarEntryMap BuildCoordinatesCache(D2DGraphics g, CandleCursorHandler candleHandler, int firstBar = -1)
        {
            var currentSettings = GetPriceStyleParameters();
            if (currentSettings == null)
                return null;

            var coordinatesCache = new BarEntryMap();
            int endBar = Chart.LastVisibleBar + 1;
            int bar = firstBar >= 0 ? firstBar : Chart.FirstVisibleBar;
            for (; bar < endBar; bar++)
            {
                // Per-bar dictionaries of tick entries keyed by price come from the handler's
                // GetThickness map.
                if (!candleHandler.GetThickness().TryGetValue(bar, out var ticks))
                    ticks = null;
                if (ticks == null)
                    continue;

                var levels = new ConcurrentDictionary<double, PriceLevel>();
                // Sorted tick prices give the step order both imbalance passes depend on.
                var response = ticks.Keys.ToList();
                response.Sort();
                if (response.Count < 1)
                    continue;

                CalculateBuyImbalances(currentSettings, ticks, response, ref levels);
                CalculateSellImbalances(currentSettings, ticks, response, ref levels);
                // Grouping runs after both passes, so it sums the already computed volumes.
                GroupLevels(currentSettings, candleHandler?.ChartSelection()?.SymbolSelection, ref levels);
                // Prices are captured before empty levels are removed; the removed prices then
                // break runs when support and resistance levels are marked.
                var levelPrices = levels.Keys.OrderBy(p => p).ToList();
                RemoveEmptyLevels(ref levels);
                if (currentSettings.ShowSupportResistanceZones)
                    MarkSupportResistanceLevels(currentSettings, levelPrices, ref levels);

                // SortedPrices holds the tick prices before grouping, which is the list the zone
                // drawing walks.
                var barData = new BarData { BarIndex = bar, Levels = levels, SortedPrices = response };
                // The maximum ratios stay at their default of 1 when a bar has no levels.
                if (barData.Levels.Count > 0)
                {
                    barData.MaxBuyRatio = barData.Levels.Select(l => l.Value.BuySide.Ratio).Max();
                    barData.MaxSellRatio = barData.Levels.Select(l => l.Value.SellSide.Ratio).Max();
                }

                foreach (var level in barData.Levels.OrderBy(l => l.Key))
                {
                    if (level.Value == null)
                        continue;

                    var buySide = level.Value.BuySide;
                    // Each side's label is that side's BuyVolume with one decimal.
                    buySide.Label = buySide.BuyVolume.ToString("N1");
                    buySide.LabelSize = Chart.MeasureText(g, buySide.Label, Chart.Font);
                    // Imbalanced sides use the imbalance colour with an alpha scaled by their
                    // ratio against the bar's maximum; the rest use the translucent buy or sell
                    // colour.
                    buySide.BackColor = buySide.IsImbalanced
                        ? new D2DColor(GetImbalanceAlpha(buySide.Ratio, barData.MaxBuyRatio), currentSettings.ImbalanceColor)
                        : mImbalanceColorBuyTransparent;
                    buySide.TextColor = ColorFactory.GetContrastColor(ref buySide.BackColor);

                    var sellSide = level.Value.SellSide;
                    sellSide.Label = sellSide.BuyVolume.ToString("N1");
                    sellSide.LabelSize = Chart.MeasureText(g, sellSide.Label, Chart.Font);
                    sellSide.BackColor = sellSide.IsImbalanced
                        ? new D2DColor(GetImbalanceAlpha(sellSide.Ratio, barData.MaxSellRatio), currentSettings.ImbalanceColor)
                        : mImbalanceColorSellTransparent;
                    sellSide.TextColor = ColorFactory.GetContrastColor(ref sellSide.BackColor);
                }

                // Bars already in this new map are replaced by the newly built entry.
                coordinatesCache.Entries.AddOrUpdate(bar, barData, (key, existing) => barData);
            }

            return coordinatesCache;
        }

        #endregion

        #endregion

        #region Data classes

        /// <summary>
        /// One side of a price level: its volumes, their ratio, the imbalance and
        /// support/resistance flags, and the prepared label, text size and colours.
        /// </summary>
        private sealed class LevelSide
        {
            public D2DColor BackColor;
            public double SellVolume;
            public D2DColor TextColor;
            public bool IsImbalanced;
            public bool IsFlagged;
            public double Ratio;
            public string Label;
            public D2DSize LabelSize;
            public double BuyVolume;
        }

        /// <summary>
        /// Buy and sell side results for a single price; both sides exist from construction.
        /// </summary>
        private sealed class PriceLevel
        {
            public readonly LevelSide BuySide = new LevelSide();
            public readonly LevelSide SellSide = new LevelSide();
        }

        /// <summary>
        /// Levels of one bar keyed by price, together with the bar's sorted tick prices and its
        /// largest buy and sell ratios.
        /// </summary>
        private sealed class BarData
        {
            public int BarIndex;
            public ConcurrentDictionary<double, PriceLevel> Levels;
            public List<double> SortedPrices;
            /// <summary>
            /// Default 1 keeps GetImbalanceAlpha from dividing by zero for a bar whose levels were
            /// never measured.
            /// </summary>
            public double MaxBuyRatio = 1d;
            public double MaxSellRatio = 1d;
        }

        /// <summary>
        /// Cache of BarData keyed by bar index.
        /// </summary>
        private sealed class BarEntryMap
        {
            /// <summary>
            /// First visible bar at the time the cache was last stamped in Draw.
            /// </summary>
            public int Cursor { get; set; }

            /// <summary>
            /// End bar, one past the last visible bar, at the time the cache was last stamped in
            /// Draw.
            /// </summary>
            public int Anchor { get; set; }

            public readonly ConcurrentDictionary<int, BarData> Entries = new ConcurrentDictionary<int, BarData>();
        }

        internal sealed class PointMarker
        {
            internal D2DPoint Location;
            internal bool IsSelected;
        }

        internal sealed class ChannelSettings
        {
            internal List<LineSegment> Segments;
            internal DragHandle Handle;
            internal float Width;
        }

        #endregion
    }
}
