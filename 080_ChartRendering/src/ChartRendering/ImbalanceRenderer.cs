/*
 * Draws each bar in a window of recent bars as a candle flanked by per-price sell cells on the
 * left and buy cells on the right, coloring a cell by how far its volume ratio against the
 * neighboring price crosses a threshold, and can shade runs of such cells as support/resistance
 * zones. Draw checks state, then reuses the cached `_data` when the start and end indexes match or
 * rebuilds it with BuildBuckets. BuildBuckets turns each period's price levels from the panel
 * context into buy and sell stats, optionally merges them into tick groups, drops empty levels,
 * marks consecutive runs and prepares labels and colors. Draw then converts OHLC prices to pixels
 * through Owner.CollectPoints, draws wicks and bodies, calls DrawImbalances per bar and optionally
 * a last-price line. `_data`, the two base colors and `_scale.HalfWidth` persist between calls;
 * OnMouseLeave and `force` discard the cache.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace ChartRendering
{
    /// <summary>
    /// Chart element for the candle-imbalance price style; drawing needs Chart to be set and Owner
    /// to be a ChartPanelRenderer, and all settings come from the psCandleImbalance entry returned
    /// by GetCI.
    /// </summary>
    internal sealed class ImbalanceRenderer : ChartElement
    {
        #region private data members

        /// <summary>
        /// Buckets from the last Draw, stamped with the start index (Period) and exclusive end
        /// index (BarCount) they were built for; a later Draw reuses them only when both stamps
        /// still match.
        /// </summary>
        private PriceLevelBucket _data;
        /// <summary>
        /// Fill for buy cells that are not imbalanced; Transparent means not yet loaded, and Draw
        /// tests only this field before loading both base colors.
        /// </summary>
        private D2DColor _buyColor;
        private D2DColor _sellColor;
        /// <summary>
        /// Only HalfWidth is used; Draw recomputes it each frame and DrawImbalances reads it to
        /// place the cells beside the candle body.
        /// </summary>
        private ChartRenderer.ScaleState _scale;
        #endregion
        #region constructors/destructors

        /// <summary>
        /// Base colors start Transparent so the first Draw loads them from the parameters at 33%
        /// alpha.
        /// </summary>
        public ImbalanceRenderer()
        {
            _scale = new ChartRenderer.ScaleState();
            _buyColor = D2DColor.Transparent;
            _sellColor = D2DColor.Transparent;
            SetActive(true);
        }
        #endregion
        #region public methods

        /// <summary>
        /// Widens the base range by one tick at each end, with the tick size taken at that end's
        /// price. Example: a range of 100 to 110 with a 0.25 tick becomes 99.75 to 110.25. An end
        /// whose tick is NaN or infinite stays as it was, and without a panel or symbol selection
        /// the base range is returned unchanged.
        /// </summary>
        public override void GetVisibleRange(out double min, out double max)
        {
            base.GetVisibleRange(out min, out max);

            var panel = Owner as ChartPanelRenderer;
            if (panel == null)
                return;

            var symbolSelection = panel.Selection?.SymbolSelection;
            if (symbolSelection == null)
                return;

            var tick = EquiVolumeParameters.GetTickSize(symbolSelection, min, '\u03A9', '\u03CD');
            if (!double.IsNaN(tick) && !double.IsInfinity(tick))
                min = min - tick;

            tick = EquiVolumeParameters.GetTickSize(symbolSelection, max, '\u038D', '\u03E9');
            if (double.IsNaN(tick) || double.IsInfinity(tick))
                return;
            max = max + tick;
        }

        public override void Attach(StockChartControl chart, DrawingObject2 owner)
        {
            // Chart is taken on every call, but an unchanged owner returns here so the cached
            // buckets survive.
            Chart = chart;
            if (owner == Owner)
                return;
            // Clears the cache and reloads the colors before the owner and the index window
            // change.
            OnMouseLeave();
            Owner = owner;
            OnLayoutChanged();
        }

        /// <summary>
        /// Sets the calculated window to the last six records: end is count - 1 and start is end -
        /// 5, clamped to 0. Example: 20 records give 14..19, and 3 records give 0..2. With no
        /// records both indexes are left untouched.
        /// </summary>
        public override void OnLayoutChanged()
        {
            if (Chart == null)
                return;

            var count = Chart.GetRecordCount();
            if (count < 1)
                return;

            Chart.EndCalculatedIndex = count - 1;
            var start = count - 1 - 5;
            if (start < 0)
                start = 0;
            Chart.StartCalculatedIndex = start;
        }

        public override void OnMouseLeave()
        {
            // The cache is cleared even when the parameters below are missing, in which case the
            // colors keep their previous values.
            _data = null;
            var parameters = GetCI();
            if (parameters == null)
                return;
            _sellColor = new D2DColor(0.33f, parameters.SellColor);
            _buyColor = new D2DColor(0.33f, parameters.BuyColor);
        }

        /// <summary>
        /// Any exception thrown while drawing is passed to Chart.PriceStyleLogError and not
        /// rethrown, so a failing frame draws only what was done before the failure.
        /// </summary>
        public override void Draw(D2DGraphics g, bool force = false)
        {
            try
            {
                #region Some checks
                if (Chart == null) return;

                if (Owner == null) return;

                if (Owner.GetContext() == null) return;

                var panel = Owner as ChartPanelRenderer;
                if (panel == null) return;

                if (panel.GetContext() == null) return;

                var serie = panel.PrimarySeries;
                // The bar count is also the upper limit that the zone methods use when they look
                // at later periods.
                var barCount = serie != null ? LineSegment.GetBarCount(serie, '\u0188', '\u01DB') : 0;

                if (!Owner.IsInitialized) return;

                if (serie == null) return;

                if (barCount < 1) return;

                var parameters = GetCI();
                if (parameters == null) return;
                #endregion checks

                if (Chart.StartCalculatedIndex < 0)
                    Chart.StartCalculatedIndex = 0;

                // Exclusive upper bound for every per-period loop, one past EndCalculatedIndex.
                var endIndex = Chart.EndCalculatedIndex + 1;
                if (_buyColor.Equals(D2DColor.Transparent))
                {
                    _sellColor = new D2DColor(0.33f, parameters.SellColor);
                    _buyColor = new D2DColor(0.33f, parameters.BuyColor);
                }

                // Price-to-pixel lookups shared by every bar in this frame so each price is
                // converted only once; the dictionary is rebuilt per frame because the vertical
                // scale can change between frames.
                var drawingCache = new Dictionary<double, float>();
                PriceLevelBucket data;
                if (force)
                    _data = null;

                // Reuse path: the window is unchanged, so only the periods from the newest cached
                // group minus one onward are rebuilt and merged over the cached groups, which
                // refreshes the most recent bars. When the newest group is period 0, the start of
                // -1 makes BuildBuckets fall back to StartCalculatedIndex.
                if (_data?.Groups != null && _data.Groups.Count > 0 &&
                    _data.Period == Chart.StartCalculatedIndex && _data.BarCount == endIndex)
                {
                    var lastGroup = _data.Groups.Keys.Max();
                    data = _data;
                    if (endIndex >= lastGroup)
                    {
                        var update = BuildBuckets(g, panel, lastGroup - 1);
                        if (update != null)
                        {
                            foreach (var pair in update.Groups)
                                data.Groups.AddOrUpdate(pair.Key, pair.Value, (key, old) => pair.Value);
                        }
                    }
                }
                else
                {
                    // Full rebuild: starting at period 0 when zones are shown so zones of bars
                    // before the window can be drawn; otherwise -1 makes BuildBuckets start at
                    // StartCalculatedIndex.
                    data = BuildBuckets(g, panel, parameters.ShowSupportResistanceZones ? 0 : -1);
                }

                if (data != null)
                {
                    // Stamps the window on the result so the next Draw can decide whether to reuse
                    // it.
                    data.Period = Chart.StartCalculatedIndex;
                    data.BarCount = endIndex;
                }

                _data = data;
                if (_data == null)
                    return;

                // The bar pitch is the pixel distance between the last two visible periods; half
                // of it minus half the bar spacing gives the body half-width, capped at 5.
                // Example: a 12 px pitch with spacing 2 gives 6 - 1 = 5. When the visible index is
                // 1 or less, HalfWidth keeps its previous value and barWidth stays 0.
                double x = 0d, y = 0d, barWidth = 0d;
                var barIndex = Chart.GetVisibleBarIndex();
                if (barIndex > 1)
                {
                    x = Chart.XPixelFromPeriod(barIndex - 1, false);
                    y = Chart.XPixelFromPeriod(barIndex, false);
                    barWidth = y - x;
                    _scale.HalfWidth = (y - x) * 0.5 - Chart.BarSpacing * 0.5;
                    if (_scale.HalfWidth > 5d)
                        _scale.HalfWidth = 5d;
                    if (_scale.HalfWidth > Chart.MaxBarHalfWidth)
                        Chart.MaxBarHalfWidth = (int)MathHelpers.Round(_scale.HalfWidth, 877, 815);
                }

                // Zeroing x and y makes the candle width below depend only on the half-width and
                // wick space.
                x = 0d;
                y = 0d;
                // Scales the half-width to 75% and rounds up, e.g. 5 becomes ceil(3.75) = 4;
                // MaxBarHalfWidth on the chart is only ever raised here.
                _scale.HalfWidth = Math.Ceiling(_scale.HalfWidth * 0.75);
                if (_scale.HalfWidth > Chart.MaxBarHalfWidth)
                    Chart.MaxBarHalfWidth = (int)MathHelpers.Round(_scale.HalfWidth, 658, 720);

                // Owner border and fill colors override the chart's up and down colors unless they
                // are Transparent.
                var upColor = !Owner.GetBorderColor().Equals(D2DColor.Transparent) ? Owner.GetBorderColor() : Chart.UpColor;
                var downColor = !Owner.GetFillColor().Equals(D2DColor.Transparent) ? Owner.GetFillColor() : Chart.DownColor;
                // Per-bar colors from Chart.BarColors apply only when the owner label matches the
                // main series label, compared without case.
                var isMainSeries = string.Compare(Chart.MainSeriesLabel, Owner.Label, true) == 0;

                var spacing = Chart.BarSpacing;
                var halfSpacing = spacing / 2;
                // Spacing below 2 adds no wick space, and wick space is capped at 3 px; e.g.
                // spacing 4 gives a wick space of 2.
                if (halfSpacing < 1)
                    halfSpacing = 0;
                var wickSpace = Math.Min(halfSpacing, 3f);
                // With x and y at 0 this is 2 * (HalfWidth + wickSpace); each side cell gets half
                // of what remains of the bar pitch after the candle and 4 px. Example: pitch 20,
                // half-width 4 and wick space 2 give a candle of 12 and cells of (20 - 4 - 12) / 2
                // = 2.
                var candleWidth = (float)(y - x + 2d * (_scale.HalfWidth + wickSpace));
                var cellWidth = (float)(barWidth - 4d - candleWidth) * 0.5f;

                // Four arrays holding open, high, low and close, one slot per period in the
                // window; after CollectPoints the second loop reads the same slots back as y
                // pixels.
                var points = Chart.EndCalculatedIndex - Chart.StartCalculatedIndex + 1;
                var values = new List<double[]>
                {
                    new double[points],
                    new double[points]
                };
                values.Add(new double[points]);
                values.Add(new double[points]);
                var visiblePoints = 0;

                // Zones of bars before the window are drawn from x = 0 first, so the window's
                // candles and cells are drawn over them.
                if (parameters.ShowSupportResistanceZones)
                {
                    for (var period = 0; period < Chart.StartCalculatedIndex; period++)
                    {
                        BarGroup group;
                        if (!data.Groups.TryGetValue(period, out group))
                            group = null;
                        if (group?.Buckets == null || group.Buckets.Count < 1)
                            continue;
                        if (group.Keys == null || group.Keys.Count < 1)
                            continue;
                        DrawSupportResistanceZones(g, 0f, period, barCount, parameters, ref drawingCache, group, data);
                    }
                }

                var currentDate = default(DateTime);
                double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;

                // First pass: copies raw prices into the slots in period order; the second loop
                // walks the same order so slot indexes stay aligned.
                for (var period = Chart.StartCalculatedIndex; period < endIndex; period++)
                {
                    PriceStyleParametersSerialization.GetBarValues(serie, period, ref currentDate, ref open,
                        ref high, ref low, ref close, ref volume, '\u026D', 588);

                    values[0][visiblePoints] = open;
                    values[1][visiblePoints] = high;
                    values[2][visiblePoints] = low;
                    values[3][visiblePoints] = close;

                    visiblePoints++;
                }

                Owner.CollectPoints(ref values);

                // Price bars are drawn before the candles so the candles appear on top.
                if (Chart.ShowPriceBars)
                    (Owner as ChartPanelRenderer)?.DrawPriceBars(g);

                visiblePoints = 0;
                var halfWidthIsOdd = Owner.IsOdd((int)_scale.HalfWidth);
                // When the oddness of the spacing and the half-width differ, or both are even
                // with spacing other than 1, the half-width is reduced by 1, never below 1.
                // This adjustment is applied once, before the bars are drawn.
                if (Owner.IsOdd(spacing) != halfWidthIsOdd || (!halfWidthIsOdd && spacing != 1))
                {
                    if (_scale.HalfWidth > 1d)
                        _scale.HalfWidth = _scale.HalfWidth - 1d;
                }
                // Second pass: draws the wick, body and imbalance cells for each period.
                for (var period = Chart.StartCalculatedIndex; period < endIndex; period++)
                {
                    x = Chart.XPixelFromPeriod(period, false);
                    // With y equal to x the wick is vertical and the body width reduces to 2 *
                    // (HalfWidth + wickSpace).
                    y = x;
                    PriceStyleParametersSerialization.GetBarValues(serie, period, ref currentDate, ref open,
                        ref high, ref low, ref close, ref volume, '\u02C7', 742);

                    var openY = values[0][visiblePoints];
                    var highY = values[1][visiblePoints];
                    var lowY = values[2][visiblePoints];
                    var closeY = values[3][visiblePoints];

                    // A bar whose high equals its low gets no wick.
                    if (Math.Abs(high - low) > double.Epsilon)
                        ChartStateSerializer.DrawStyledLine(g, (float)x, (float)highY, (float)y, (float)lowY,
                            Owner.GetLineColor(), Owner.GetStrokeWidth(),
                            DateConversionExtensions.ToDashStyle(Owner.GetStrokeStyle()),
                            D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null,
                            296, '\u0168');

                    // The body runs from the higher of the open and close pixels down by their
                    // difference, so it is drawn correctly for up and down bars.
                    var rect = new D2DRect((float)(x - _scale.HalfWidth - wickSpace), (float)Math.Min(openY, closeY),
                        (float)(y - x + 2d * (_scale.HalfWidth + wickSpace)), (float)Math.Abs(closeY - openY));

                    // BarColors is indexed by absolute period; periods past its end count as
                    // uncolored.
                    var barColor = period < Chart.BarColors.Count ? Chart.BarColors[period] : D2DColor.Transparent;

                    // A custom-colored main-series bar is filled with that color and outlined by
                    // direction; when open equals close it gets only the fill, without the flat
                    // line below.
                    if (isMainSeries && !barColor.Equals(D2DColor.Transparent))
                    {
                        g.FillRectangle(rect, barColor);
                        if (open < close)
                        {
                            if (!Chart.CandleUpOutlineColor.Equals(D2DColor.Transparent))
                                SpeedLinesOverlay.DrawRectangleWithStyle(g, rect, Chart.CandleUpOutlineColor, 1f,
                                    D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
                                    D2DLineJoinStyle.Miter, null, 993, 968);
                        }
                        else if (open > close)
                        {
                            if (!Chart.CandleDownOutlineColor.Equals(D2DColor.Transparent))
                                SpeedLinesOverlay.DrawRectangleWithStyle(g, rect, Chart.CandleDownOutlineColor, 1f,
                                    D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
                                    D2DLineJoinStyle.Miter, null, 570, 531);
                        }
                    }
                    else if (open > close)
                    {
                        g.FillRectangle(rect, downColor);
                        if (!Chart.CandleDownOutlineColor.Equals(D2DColor.Transparent))
                            SpeedLinesOverlay.DrawRectangleWithStyle(g, rect, Chart.CandleDownOutlineColor, 1f,
                                D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
                                D2DLineJoinStyle.Miter, null, 141, 164);
                    }
                    else if (open < close)
                    {
                        g.FillRectangle(rect, upColor);
                        if (!Chart.CandleUpOutlineColor.Equals(D2DColor.Transparent))
                            SpeedLinesOverlay.DrawRectangleWithStyle(g, rect, Chart.CandleUpOutlineColor, 1f,
                                D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
                                D2DLineJoinStyle.Miter, null, 824, 785);
                    }
                    else
                    {
                        // Open equal to close: a line across the body width; when both ends land
                        // on the same pixel the left end is moved by one pixel so the line still
                        // has extent.
                        var bottom = closeY;
                        var top = openY;
                        if (Math.Abs(top - bottom) < double.Epsilon)
                            bottom = top - 1d;
                        g.DrawLine((float)(x - _scale.HalfWidth - wickSpace), (float)bottom,
                            (float)(y + _scale.HalfWidth + wickSpace), (float)top,
                            Owner.GetLineColor(), (float)Owner.GetStrokeWidth(),
                            DateConversionExtensions.ToDashStyle(Owner.GetStrokeStyle()),
                            D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    }

                    // Cells are drawn after the candle, outside its body on both sides.
                    DrawImbalances(g, period, barCount, (float)x, wickSpace, cellWidth, data, ref drawingCache);
                    visiblePoints++;
                }

                if (!parameters.DrawLastPriceLine) return;
                // The line runs from the left edge to the start of the right axis at the pixel of
                // the series' last price.
                var hy = (float)Owner.ConvertCoordinate(((BarSerieInterface)serie).GetLastPrice());
                var right = Chart.AvailableWidth - Chart.RightAxisWidth;
                g.DrawLine(0f, hy, (float)right, hy, parameters.LastPriceLineColor, parameters.LastPriceLineWidth,
                    parameters.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
                    D2DLineJoinStyle.Miter, null);
            }
            catch (Exception error)
            {
                Chart?.PriceStyleLogError(error);
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Draws one period's cells, one row per bucket in ascending price order, with sell cells
        /// left of the candle and buy cells right of it. A row spans from the bucket price to the
        /// price TickGrouping ticks higher, stepped with the data feed's GetNextTick when a feed
        /// exists and otherwise with the tick size times TickGrouping. Example: price 100, tick
        /// 0.25 and grouping 4 give a row up to 101. Each period without a group, buckets or keys
        /// draws nothing.
        /// </summary>
        private void DrawImbalances(D2DGraphics g, int period, int barCount, float x, float wickSpace, float cellWidth,
            PriceLevelBucket data, ref Dictionary<double, float> drawingCache)
        {
            if (g == null)
                return;

            if (Owner == null)
                return;

            if (Chart?.Font == null)
                return;

            if (data?.Groups == null)
                return;
            if (data.Groups.Count < 1)
                return;

            var panel = Owner as ChartPanelRenderer;
            var symbolSelection = panel?.Selection?.SymbolSelection;
            if (symbolSelection == null)
                return;

            var parameters = GetCI();
            if (parameters == null)
                return;

            BarGroup group;
            if (!data.Groups.TryGetValue(period, out group))
                group = null;
            if (group?.Buckets == null || group.Buckets.Count < 1)
                return;
            if (group.Keys == null || group.Keys.Count < 1)
                return;

            var dataFeed = (IDataFeed)ReflectionHelpers.GetDataFeed(symbolSelection, 555, 588);
            // Sell cells end where the body and wick space begin, and buy cells start where they
            // end, so both flank the candle.
            var sellLeft = (float)(x - _scale.HalfWidth - wickSpace - cellWidth);
            var buyLeft = (float)(x + _scale.HalfWidth + wickSpace);

            foreach (var bucket in group.Buckets.OrderBy(p => p.Key))
            {
                if (bucket.Value == null)
                    continue;

                var price = bucket.Key;
                var y1 = GetYPixelWithCache(price, ref drawingCache);
                if (dataFeed != null)
                {
                    for (var i = 0; i < parameters.TickGrouping; i++)
                        price = dataFeed.GetNextTick(symbolSelection, price);
                }
                else
                {
                    var tick = EquiVolumeParameters.GetTickSize(symbolSelection, price, '\u02C9', '\u02AD');
                    price += tick * parameters.TickGrouping;
                }
                var y2 = GetYPixelWithCache(price, ref drawingCache);

                // The lower price maps to the larger pixel, so y1 - y2 is the row height; the cell
                // is shifted down by half a row and loses 1 px at top and bottom. Example: y1 200
                // and y2 180 give a cell at 191 that is 18 px high.
                var height = y1 - y2;
                var offset = height * 0.5f;
                var sellRect = new D2DRect(sellLeft, y2 + 1f + offset, cellWidth, height - 2f);
                var buyRect = new D2DRect(buyLeft, y2 + 1f + offset, cellWidth, height - 2f);

                var sell = bucket.Value.Sell;
                var buy = bucket.Value.Buy;

                g.FillRectangle(sellRect, sell.FillColor);
                g.FillRectangle(buyRect, buy.FillColor);

                var font = Chart.Font;
                // A label is drawn only when its measured size from BuildBuckets fits the cell;
                // otherwise only the fill shows.
                if (sell.LabelSize.width <= sellRect.Width && sell.LabelSize.height <= sellRect.Height)
                    g.DrawText(sell.Label, sell.OutlineColor, font, sellRect,
                        DWriteTextAlignment.Center,
                        DWriteParagraphAlignment.Center,
                        font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                        font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                        DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);

                if (buy.LabelSize.width <= buyRect.Width && buy.LabelSize.height <= buyRect.Height)
                    g.DrawText(buy.Label, buy.OutlineColor, font, buyRect,
                        DWriteTextAlignment.Center,
                        DWriteParagraphAlignment.Center,
                        font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                        font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                        DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
            }

            // Zones for window bars are drawn per bar after its cells, starting at the bar's x.
            if (parameters.ShowSupportResistanceZones)
                DrawSupportResistanceZones(g, x, period, barCount, parameters, ref drawingCache, group, data);
        }

        /// <summary>
        /// Scans the sorted keys upward, grouping consecutive prices whose sell side is marked as
        /// support, then downward for the buy side, and draws one zone per run between the highest
        /// and lowest pixel in it. A key missing from Buckets is skipped without ending a run, so
        /// after tick grouping only grouped prices take part. A run of a single price gives a zone
        /// of zero height.
        /// </summary>
        private void DrawSupportResistanceZones(D2DGraphics g, float x, int period, int barCount,
            CandlesImbalanceParameters parameters, ref Dictionary<double, float> drawingCache, BarGroup group,
            PriceLevelBucket data)
        {
            if (g == null)
                return;
            if (group?.Keys == null)
                return;
            if (group.Buckets == null || group.Buckets.Count < 1)
                return;
            if (data == null)
                return;

            var count = group.Keys.Count;
            if (count < 1)
                return;

            // Infinite bounds mean the current run is empty; any found price replaces both.
            var bottom = float.NegativeInfinity;
            var top = float.PositiveInfinity;
            for (var i = 0; i < count; i++)
            {
                var key = group.Keys[i];
                ImbalancePair pair;
                if (!group.Buckets.TryGetValue(key, out pair) || pair == null)
                    continue;

                if (pair.Sell.IsSupport)
                {
                    var pixel = GetYPixelWithCache(key, ref drawingCache);
                    bottom = Math.Max(bottom, pixel);
                    top = Math.Min(top, pixel);
                    continue;
                }

                // A non-support price ends the run, so a collected span is drawn and the bounds
                // are reset.
                if (!float.IsInfinity(bottom) && !float.IsInfinity(top))
                    DrawZone(g, x, top, bottom, period, barCount, parameters.ImbalanceColor, parameters, data);
                bottom = float.NegativeInfinity;
                top = float.PositiveInfinity;
            }

            // Closes a run that reaches the highest key.
            if (!float.IsInfinity(bottom) && !float.IsInfinity(top))
                DrawZone(g, x, top, bottom, period, barCount, parameters.ImbalanceColor, parameters, data);

            bottom = float.NegativeInfinity;
            top = float.PositiveInfinity;
            for (var i = count - 1; i >= 0; i--)
            {
                var key = group.Keys[i];
                ImbalancePair pair;
                if (!group.Buckets.TryGetValue(key, out pair) || pair == null)
                    continue;

                if (pair.Buy.IsSupport)
                {
                    var pixel = GetYPixelWithCache(key, ref drawingCache);
                    bottom = Math.Max(bottom, pixel);
                    top = Math.Min(top, pixel);
                    continue;
                }

                if (!float.IsInfinity(bottom) && !float.IsInfinity(top))
                    DrawZone(g, x, top, bottom, period, barCount, parameters.ImbalanceColor, parameters, data);
                bottom = float.NegativeInfinity;
                top = float.PositiveInfinity;
            }

            // Closes a run that reaches the lowest key.
            if (float.IsInfinity(bottom) || float.IsInfinity(top))
                return;
            DrawZone(g, x, top, bottom, period, barCount, parameters.ImbalanceColor, parameters, data);
        }

        /// <summary>
        /// Fills one zone from `left`, by default up to the start of the right axis.
        /// ToNextSupportResistance ends it at the next later period whose group has any support
        /// flag, and FixedBars ends it SRLengthBars periods later, with both converted through
        /// indexes relative to StartCalculatedIndex. Opacity falls with the number of bars after
        /// the period, clamped to the rounded length: alpha = 0.66 - remaining / length * 0.5.
        /// Example: with length 30, the newest bar gives 0.66, 15 bars give 0.41 and 30 or more
        /// give 0.16.
        /// </summary>
        private void DrawZone(D2DGraphics g, float left, float top, float bottom, int period, int barCount,
            D2DColor color, CandlesImbalanceParameters parameters, PriceLevelBucket data)
        {
            float width = Chart.AvailableWidth - Chart.RightAxisWidth;
            float length = 30f;

            if (parameters != null)
            {
                var zonesLength = parameters.SRZonesLength;
                if (zonesLength == SupportResistanceZonesLength.ToNextSupportResistance)
                {
                    if (data?.Groups != null && period < barCount - 1)
                    {
                        for (var next = period + 1; next < barCount; next++)
                        {
                            BarGroup group;
                            if (!data.Groups.TryGetValue(next, out group))
                                group = null;
                            if (group == null)
                                continue;
                            if (!group.Buckets.Any(p => p.Value.Buy.IsSupport || p.Value.Sell.IsSupport))
                                continue;
                            width = (float)Chart.XPixelFromPeriod(next - Chart.StartCalculatedIndex + 1, true) - left;
                            break;
                        }
                    }
                }
                else if (zonesLength == SupportResistanceZonesLength.FixedBars)
                {
                    if (parameters.SRLengthBars > 0)
                    {
                        width = (float)Chart.XPixelFromPeriod(period + parameters.SRLengthBars - Chart.StartCalculatedIndex + 1, true) - left;
                        length = parameters.SRLengthBars;
                    }
                }
            }

            // A zone whose end lies left of its start is skipped.
            if (width < 0f)
                return;

            var remaining = barCount - period - 1;
            remaining = Math.Max(remaining, 0);
            remaining = Math.Min(remaining, (int)MathHelpers.Round(length, 752, 690));
            var alpha = 0.66f - remaining / length * 0.5f;
            g.FillRectangle(left, top, width, bottom - top, new D2DColor(alpha, color));
        }

        /// <summary>
        /// Returns null when the chart, its parameter map or the psCandleImbalance entry is
        /// missing, or when that entry is of another type.
        /// </summary>
        private CandlesImbalanceParameters GetCI()
        {
            if (Chart == null)
                return null;
            if (Chart.PriceStylesParameters == null)
                return null;
            PriceStyleParameters tmp;
            if (!Chart.PriceStylesParameters.TryGetValue(PriceStyleEnum.psCandleImbalance, out tmp))
                return null;
            return tmp as CandlesImbalanceParameters;
        }

        /// <summary>
        /// Maps ratio / maxRatio from 0..1 to an alpha of about one third up to about one: a ratio
        /// of 3 against a maximum of 6 gives about 0.667, so the strongest cell in a bar is nearly
        /// opaque.
        /// </summary>
        private static float GetIntensity(double ratio, double maxRatio)
        {
            return (float)(ratio / maxRatio * 0.6666659712791443 + 0.33333298563957214);
        }

        /// <summary>
        /// Caching uses exact double keys, so only identical prices share an entry; with a null
        /// cache each call converts directly.
        /// </summary>
        private float GetYPixelWithCache(double value, ref Dictionary<double, float> cache)
        {
            float ret;
            if (cache == null)
                return (float)Owner.ConvertCoordinate(value);
            if (cache.TryGetValue(value, out ret))
                return ret;
            ret = (float)Owner.ConvertCoordinate(value);
            cache.Add(value, ret);
            return ret;
        }

        /// <summary>
        /// Removes prices whose pair is null or whose buy and sell volumes sum to under
        /// double.Epsilon, collecting the keys first and removing them afterwards.
        /// </summary>
        private static void ConsolidateImbalancesAreas(ref ConcurrentDictionary<double, ImbalancePair> a)
        {
            var l = new List<double>();

            foreach (var q in a)
            {
                if (q.Value == null || q.Value.Sell.Volume + q.Value.Buy.Volume < double.Epsilon)
                    l.Add(q.Key);
            }

            foreach (var q in l)
            {
                a.TryRemove(q, out var so);
            }
        }

        /// <summary>
        /// Ratio is |Volume / Total|, or 0 when Total is about zero, so a zero total is never
        /// flagged unless the threshold is 0 or less. Example: volume 300 against a total of 100
        /// gives 3.0, which is imbalanced for a threshold of 3.
        /// </summary>
        private static void UpdateRatio(ImbalanceStats stats, CandlesImbalanceParameters parameters)
        {
            stats.Ratio = Math.Abs(stats.Total) > double.Epsilon ? Math.Abs(stats.Volume / stats.Total) : 0d;
            stats.IsImbalanced = stats.Ratio >= parameters.ImbalanceRatio;
        }

        /// <summary>
        /// From the highest price down to the second-lowest, compares each price's Lower value with
        /// the Upper value of the next lower price. The lowest price gets no buy stats, and a
        /// single key gives none at all.
        /// </summary>
        private static void BuildBuyImbalances(CandlesImbalanceParameters parameters,
            ConcurrentDictionary<double, ChartPanelRenderer.PriceLevel> levels, List<double> keys,
            ref ConcurrentDictionary<double, ImbalancePair> buckets)
        {
            var points = keys?.Count ?? 0;
            if (points < 1)
                return;

            for (var i = points - 1; i > 0; i--)
            {
                var key = keys[i];
                ChartPanelRenderer.PriceLevel level, lowerLevel;
                if (!levels.TryGetValue(key, out level))
                    continue;
                if (!levels.TryGetValue(keys[i - 1], out lowerLevel))
                    continue;

                // AddOrUpdate returns the stored pair, so the buy and sell passes fill the same
                // pair for each price.
                var pair = buckets.AddOrUpdate(key, new ImbalancePair(), (k, existing) => existing ?? new ImbalancePair());
                if (pair == null)
                    continue;

                pair.Buy.Volume = level.Lower;
                pair.Buy.Total = lowerLevel.Upper;
                UpdateRatio(pair.Buy, parameters);
            }
        }

        /// <summary>
        /// Mirror of the buy pass: each price's Upper value against the Lower value of the next
        /// higher price; the highest price gets no sell stats.
        /// </summary>
        private static void BuildSellImbalances(CandlesImbalanceParameters parameters,
            ConcurrentDictionary<double, ChartPanelRenderer.PriceLevel> levels, List<double> keys,
            ref ConcurrentDictionary<double, ImbalancePair> buckets)
        {
            var points = keys?.Count ?? 0;
            if (points < 1)
                return;

            for (var i = 0; i < points - 1; i++)
            {
                var key = keys[i];
                ChartPanelRenderer.PriceLevel level, upperLevel;
                if (!levels.TryGetValue(key, out level))
                    continue;
                if (!levels.TryGetValue(keys[i + 1], out upperLevel))
                    continue;

                var pair = buckets.AddOrUpdate(key, new ImbalancePair(), (k, existing) => existing ?? new ImbalancePair());
                if (pair == null)
                    continue;

                pair.Sell.Volume = level.Upper;
                pair.Sell.Total = upperLevel.Lower;
                UpdateRatio(pair.Sell, parameters);
            }
        }

        /// <summary>
        /// With TickGrouping above 1, walks the prices in ascending order, summing volumes and
        /// totals and recomputing ratios on the sums, and emits a pair each time a price's tick
        /// index is a multiple of TickGrouping, keyed by that price. Example: tick 0.25 and
        /// grouping 2 give 100.25 (index 401, held) and 100.5 (index 402, emitted as their sum).
        /// Prices above the last emitted boundary are dropped, and the dictionary is replaced
        /// through the ref.
        /// </summary>
        private static void GetAggregatedAreas(CandlesImbalanceParameters parameters, SymbolSelection symbolSelection,
            ref ConcurrentDictionary<double, ImbalancePair> aggregatedCache)
        {
            if (symbolSelection == null)
                return;
            if (parameters.TickGrouping <= 1)
                return;

            var current = new ImbalancePair();
            var collection = new ConcurrentDictionary<double, ImbalancePair>();

            foreach (var q in aggregatedCache.OrderBy(p => p.Key))
            {
                current.Buy.Volume += q.Value.Buy.Volume;
                current.Buy.Total += q.Value.Buy.Total;
                UpdateRatio(current.Buy, parameters);

                current.Sell.Volume += q.Value.Sell.Volume;
                current.Sell.Total += q.Value.Sell.Total;
                UpdateRatio(current.Sell, parameters);

                var tick = EquiVolumeParameters.GetTickSize(symbolSelection, q.Key, '\u0210', '\u0274');
                if ((int)MathHelpers.Round(q.Key / tick, 898, 960) % parameters.TickGrouping != 0)
                    continue;

                collection.AddOrUpdate(q.Key, current, (a, s) => current);
                current = new ImbalancePair();
            }

            aggregatedCache = collection;
        }

        /// <summary>
        /// Marks runs of at least SupportResistanteConsecutiveImbalance consecutive imbalanced
        /// sides as support. Sells are scanned upward, marking the current price and the ones below
        /// it in the run; buys are scanned downward, marking the ones above. A missing or null
        /// entry resets the count. Example: with 3, sells imbalanced at positions 2 to 5 mark 2..4
        /// at position 4 and 3..5 at position 5, so all four are marked.
        /// </summary>
        private static void AggregateImbalances(CandlesImbalanceParameters parameters, List<double> indexes,
            ref ConcurrentDictionary<double, ImbalancePair> aggregatedCache)
        {
            var points = indexes?.Count ?? 0;
            if (points < 1)
                return;

            var consecutive = 0;
            for (var i = 0; i < points; i++)
            {
                ImbalancePair data1;
                if (!aggregatedCache.TryGetValue(indexes[i], out data1) || data1 == null)
                {
                    consecutive = 0;
                    continue;
                }

                if (data1.Sell.IsImbalanced)
                    consecutive++;
                else
                    consecutive = 0;

                if (consecutive < parameters.SupportResistanteConsecutiveImbalance)
                    continue;

                data1.Sell.IsSupport = true;
                for (var j = 1; j < parameters.SupportResistanteConsecutiveImbalance; j++)
                {
                    ImbalancePair data2;
                    if (aggregatedCache.TryGetValue(indexes[i - j], out data2) && data2 != null)
                        data2.Sell.IsSupport = true;
                }
            }

            consecutive = 0;
            for (var i = points - 1; i >= 0; i--)
            {
                ImbalancePair data1;
                if (!aggregatedCache.TryGetValue(indexes[i], out data1) || data1 == null)
                {
                    consecutive = 0;
                    continue;
                }

                if (data1.Buy.IsImbalanced)
                    consecutive++;
                else
                    consecutive = 0;

                if (consecutive < parameters.SupportResistanteConsecutiveImbalance)
                    continue;

                data1.Buy.IsSupport = true;
                for (var j = 1; j < parameters.SupportResistanteConsecutiveImbalance; j++)
                {
                    ImbalancePair data2;
                    if (aggregatedCache.TryGetValue(indexes[i + j], out data2) && data2 != null)
                        data2.Buy.IsSupport = true;
                }
            }
        }

        /// <summary>
        /// Builds a group for each period from startPeriod, or from StartCalculatedIndex when it is
        /// negative, through EndCalculatedIndex; periods without levels in the panel context are
        /// skipped. Buy and sell stats must be built before grouping, grouping before removing
        /// empty levels, and marking and coloring last, since each step reads the one before.
        /// </summary>
        private PriceLevelBucket BuildBuckets(D2DGraphics g, ChartPanelRenderer panel, int startPeriod = -1)
        {
            var parameters = GetCI();
            if (parameters == null)
                return null;

            var result = new PriceLevelBucket();
            var endIndex = Chart.EndCalculatedIndex + 1;
            var period = startPeriod >= 0 ? startPeriod : Chart.StartCalculatedIndex;

            for (; period < endIndex; period++)
            {
                ConcurrentDictionary<double, ChartPanelRenderer.PriceLevel> levels;
                if (!panel.GetContext().TryGetValue(period, out levels))
                    levels = null;
                if (levels == null)
                    continue;

                var buckets = new ConcurrentDictionary<double, ImbalancePair>();
                // Sorting puts neighboring prices next to each other, which the buy and sell
                // passes compare.
                var orderedKeys = levels.Keys.ToList();
                orderedKeys.Sort();
                if (orderedKeys.Count < 1)
                    continue;

                BuildBuyImbalances(parameters, levels, orderedKeys, ref buckets);
                BuildSellImbalances(parameters, levels, orderedKeys, ref buckets);

                GetAggregatedAreas(parameters, panel?.Selection?.SymbolSelection, ref buckets);
                // Grouped keys are taken before empty levels are removed, so the run scan can
                // still meet removed prices, which then reset the count.
                var groupedKeys = buckets.Keys.OrderBy(k => k).ToList();

                ConsolidateImbalancesAreas(ref buckets);

                // Run detection must walk keys that exist in the buckets, so the grouped keys are
                // used when grouping is active.
                if (parameters.ShowSupportResistanceZones)
                    AggregateImbalances(parameters,
                        parameters.TickGrouping > 1 ? groupedKeys : orderedKeys,
                        ref buckets);

                // Keys holds the raw sorted prices even after grouping; lookups in the zone scan
                // simply skip prices that are no longer buckets.
                var group = new BarGroup
                {
                    Index = period,
                    Buckets = buckets,
                    Keys = orderedKeys
                };

                // The highest buy and sell ratios serve as denominators for the intensity of this
                // bar's cells; they stay at 1 when no buckets remain.
                if (group.Buckets.Count > 0)
                {
                    group.Scale = group.Buckets.Max(p => p.Value.Buy.Ratio);
                    group.Weight = group.Buckets.Max(p => p.Value.Sell.Ratio);
                }

                foreach (var bucket in group.Buckets.OrderBy(p => p.Key))
                {
                    if (bucket.Value == null)
                        continue;

                    var buy = bucket.Value.Buy;
                    buy.Label = StringFormatter.FormatValue(buy.Volume, '\u00FE', 152);
                    buy.LabelSize = Chart.MeasureText(g, buy.Label, Chart.Font);
                    // Imbalanced cells use the imbalance color at an intensity-based alpha; others
                    // use the 33% base colors that Draw loads before any build.
                    buy.FillColor = buy.IsImbalanced
                        ? new D2DColor(GetIntensity(buy.Ratio, group.Scale), parameters.ImbalanceColor)
                        : _buyColor;
                    buy.OutlineColor = AreaIndicator.GetInverseColor(ref buy.FillColor, 853, 878);

                    var sell = bucket.Value.Sell;
                    sell.Label = StringFormatter.FormatValue(sell.Volume, '\u015F', 313);
                    sell.LabelSize = Chart.MeasureText(g, sell.Label, Chart.Font);
                    sell.FillColor = sell.IsImbalanced
                        ? new D2DColor(GetIntensity(sell.Ratio, group.Weight), parameters.ImbalanceColor)
                        : _sellColor;
                    sell.OutlineColor = AreaIndicator.GetInverseColor(ref sell.FillColor, 215, 236);
                }

                // Replaces any earlier group for the period, which lets the reuse path in Draw
                // merge refreshed periods.
                result.Groups.AddOrUpdate(period, group, (a, s) => group);
            }

            return result;
        }
        #endregion

        /// <summary>
        /// One side of a price: Volume and Total come from the build passes, Ratio and IsImbalanced
        /// from UpdateRatio, IsSupport from the run scan, and the label and colors from
        /// BuildBuckets.
        /// </summary>
        private sealed class ImbalanceStats
        {
            public D2DColor FillColor;
            public double Total;
            public D2DColor OutlineColor;
            public bool IsImbalanced;
            public bool IsSupport;
            public double Ratio;
            public string Label;
            public D2DSize LabelSize;
            public double Volume;
        }

        /// <summary>
        /// Both sides are created with the pair and are readonly, so only the pair itself can be
        /// missing from a dictionary.
        /// </summary>
        private sealed class ImbalancePair
        {
            public readonly ImbalanceStats Buy = new ImbalanceStats();
            public readonly ImbalanceStats Sell = new ImbalanceStats();
        }

        /// <summary>
        /// Per-period data: Buckets by price, Keys as the raw sorted level prices, and Scale and
        /// Weight as the highest buy and sell ratios, defaulting to 1.
        /// </summary>
        private sealed class BarGroup
        {
            public int Index;
            public ConcurrentDictionary<double, ImbalancePair> Buckets;
            public List<double> Keys;
            public double Scale = 1d;
            public double Weight = 1d;
        }

        /// <summary>
        /// Groups keyed by period; Period and BarCount record the start and exclusive end of the
        /// window that Draw last built for.
        /// </summary>
        private sealed class PriceLevelBucket
        {
            public int Period { get; set; }

            public int BarCount { get; set; }

            public readonly ConcurrentDictionary<int, BarGroup> Groups = new ConcurrentDictionary<int, BarGroup>();
        }
    }
}
