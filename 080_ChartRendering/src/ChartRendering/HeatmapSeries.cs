/*
 * Renders an order-book heatmap from per-bar price levels. Each bar's levels (price to value) are
 * turned into colored cells, and the cells are colored against a running mean and spread of the
 * newest bar's values. Draw builds or refreshes a cache of HeatmapColumn objects and paints them
 * with two step lines taken from each column's Delta and Volume. GetVisibleRange gives the price
 * span of the visible levels, and IsInsideRect paints time labels. OnMouseLeave clears every
 * cached threshold and column, so the next Draw seeds and rebuilds from scratch. Attach,
 * OnMouseLeave and OnResize manage the depth subscription and the tick selection on the owning
 * ChartPanelRenderer.
 */
namespace ChartRendering {
    using StockChartDX;
    using PriceStyleParameters = StockChartDX.PriceStyleParameters;
    using StockChartDX.PriceStyles.Settings;
    using DataFeed;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using unvell.D2DLib;

    /// <summary>
    /// Chart element that keeps its built columns and color thresholds between draws. Only the
    /// newest columns are rebuilt when the cache already exists.
    /// </summary>
    internal class HeatmapSeries : ChartElement
    {
        /// <summary>
        /// One bar's worth of heatmap cells plus two per-bar values that Draw plots as prices for
        /// the bid and ask step lines.
        /// </summary>
        private class HeatmapColumn
        {
            /// <summary>
            /// Keyed by the price returned from GetTickSize, so two levels that land on the same
            /// price leave only the last cell written.
            /// </summary>
            public ConcurrentDictionary<double, HeatmapCell> Cells = new ConcurrentDictionary<double, HeatmapCell>();
            /// <summary>
            /// Set from levels.GetLastValue() and passed to ToY as a price by GetBestAskPoint.
            /// </summary>
            public double Volume;
            /// <summary>
            /// Set from levels.GetScore() and passed to ToY as a price by GetBestBidPoint.
            /// </summary>
            public double Delta;
        }

        /// <summary>
        /// A single colored price band. LowPrice and HighPrice are Price minus and plus half a tick
        /// step, and they give the rectangle's vertical extent.
        /// </summary>
        private class HeatmapCell
        {
            public double Volume;

            public double Price;
            public double LowPrice;
            public double HighPrice;

            /// <summary>
            /// Color chosen in BuildColumn from the value band the level's Volume falls in.
            /// </summary>
            public D2DColor Fill;
        }

        internal sealed class PriceRange
        {
            internal double Min;
            internal double Max;
        }

        /// <summary>
        /// Columns keyed by bar index. Null means the next Draw rebuilds every column from index 0
        /// to the bar count.
        /// </summary>
        ConcurrentDictionary<int, HeatmapColumn> columns = null;
        /// <summary>
        /// Upper bound of the regular color band, equal to rangeStep + deviation after each Draw.
        /// </summary>
        private double regularThreshold;
        /// <summary>
        /// Lower bound of the regular band, a quarter of rangeStep. Values below it get the faint
        /// minimum color.
        /// </summary>
        private double lowThreshold;
        /// <summary>
        /// Spread of the newest bar's level values, blended over draws in the same way as
        /// rangeStep.
        /// </summary>
        private double deviation;
        /// <summary>
        /// Its Ⴈ field holds the same value as regularThreshold and serves as the lower bound of
        /// the significant band in BuildColumn.
        /// </summary>
        private ChartRenderer.ScaleState scaleState = new ChartRenderer.ScaleState();

        public HeatmapSeries()
        {
            // New instances start selected.
            SetSelected(true);
        }

        public override void Attach(StockChartControl chart, DrawingObject2 owner)
        {
            // Chart is updated on every call, even when the owner is unchanged and the method
            // returns early.
            Chart = chart;

            if (Owner == owner)
                return;

            // Runs before Owner is replaced, so the reset clears thresholds and columns while
            // still using the previous owner for its subscription checks.
            OnMouseLeave();

            Owner = owner;
            var _parameters = owner as ChartPanelRenderer;

            if (_parameters != null)
            {
                // Falls back to 10 depth levels when no heatmap parameters are registered on the
                // chart.
                int _timeFrames = GetHeatmapParameters()?.NumDOMLevels ?? 10;

                _parameters.SubscribeDepth(_timeFrames);
            }

            // Once the new owner is in place, this makes sure the panel's selection is a tick
            // series at the configured interval.
            OnDetach();
        }

        /// <summary>
        /// Passes a tick-series selection to the chart when the owner's current selection is not
        /// already tick periodicity at TimeframeTicks. It returns quietly whenever the owner, the
        /// selection, the chart's ႤႨႭ map or the heatmap parameters are missing.
        /// </summary>
        public override void OnDetach()
        {
            var _parameters = Owner as ChartPanelRenderer;

            if (_parameters == null)
                return;

            if (_parameters.Selection()?.SymbolSelection == null)
                return;

            if (Chart?.ႤႨႭ == null)
                return;

            PriceStyleParameters _heatmapParameters;

            if (!Chart.ႤႨႭ.TryGetValue(PriceStyleEnum.psHeatmap, out _heatmapParameters))
                _heatmapParameters = null;

            HeatmapParameters _settings = _heatmapParameters as HeatmapParameters;

            if (_settings == null)
                return;

            // A selection that already matches the tick interval is left alone, so repeated calls
            // do not issue a new request.
            if (_parameters.Selection().Periodicity != Periodicity.Tick || _parameters.Selection().Interval != _settings.TimeframeTicks)
            {
                // Copies the current selection and overrides only the bar count, periodicity and
                // interval. FilterData is off and DontRequestData is on.
                ChartSelection bars = new ChartSelection(_parameters.Selection())
                {
                    BarsCount = 1000,
                    Periodicity = Periodicity.Tick,
                    Interval = _settings.TimeframeTicks,
                    FilterData = false,
                    DontRequestData = true,
                };

                // Chart is re-read into a local and checked again before use.
                var _chart = Chart;

                if (_chart == null)
                    return;

                _chart.ႠႭႼ(bars);
            }

        }

        /// <summary>
        /// Moves the view to the newest bar and shows 16 bars. For example, with 100 bars ႤႤႣ
        /// becomes 99 and ႤႰႰ becomes 84, and with 10 bars the start clamps to 0.
        /// </summary>
        public override void OnLayoutChanged()
        {
            if (Chart == null)
                return;

            int _barsCount = Chart.ႠႤႤ();

            if (_barsCount < 1)
                return;

            Chart.ႤႤႣ = _barsCount - 1;

            int _firstBarIndex = _barsCount - 1 - 15;

            if (_firstBarIndex < 0)
                _firstBarIndex = 0;

            Chart.ႤႰႰ = _firstBarIndex;

        }

        /// <summary>
        /// Only drops the owner's depth subscription, passing false. Nothing cached here is
        /// touched.
        /// </summary>
        public override void OnResize()
        {
            var _parameters = Owner as ChartPanelRenderer;

            if (_parameters != null)
                _parameters.UnsubscribeDepth(false);
        }

        /// <summary>
        /// Zeroes every threshold and drops the column cache, so the next Draw seeds rangeStep and
        /// deviation directly from the newest bar and rebuilds all columns.
        /// </summary>
        public override void OnMouseLeave()
        {
            deviation = 0;
            rangeStep = 0;
            lowThreshold = 0;
            regularThreshold = 0;
            rangeScale = 0;
            scaleState.Ⴈ = 0;

            columns = null;

            var settings = GetHeatmapParameters();

            // Default parameters stand in for missing ones, so the periodicity and depth checks
            // below still run.
            if (settings == null)
                settings = new HeatmapParameters();

            var _parameters = Owner as ChartPanelRenderer;

            if (_parameters == null)
                return;

            if (_parameters.Selection() == null)
                return;

            // Switches the chart to tick periodicity when the owner's selection differs in
            // periodicity or interval from the heatmap settings.
            if (_parameters.Selection().Periodicity != Periodicity.Tick || _parameters.Selection().Interval != settings.TimeframeTicks)
                Chart?.ႠႭႳ(Periodicity.Tick, settings.TimeframeTicks);

            // Resubscribes only when the owner's GetStrokeWidth value differs from the configured
            // number of depth levels.
            if (_parameters.GetStrokeWidth() != settings.NumDOMLevels)
            {
                _parameters.UnsubscribeDepth(false);
                _parameters.SubscribeDepth(settings.NumDOMLevels);
            }
        }

        /// <summary>
        /// Renders one frame in three stages. It first updates the running mean and spread, then
        /// builds or refreshes the cached columns, then collects the rectangles and step-line
        /// points for the visible range. Passing rebuild = true discards the column cache first.
        /// Any exception is handed to Chart.ႠႷႼ rather than propagated.
        /// </summary>
        public override void Draw(D2DGraphics graphics, bool rebuild = false)
        {
            try
            {
                var _parameters = Owner as ChartPanelRenderer;

                if (_parameters == null)
                    return;

                if (graphics == null)
                    return;

                if (Chart == null)
                    return;

                if (_parameters.GetContext() == null)
                    return;

                if (_parameters.InitializeDefaults() == null)
                    return;

                if (_parameters.InitializeDefaults().Count < 1)
                    return;

                if (_parameters.CurrentSymbol() == null)
                    return;

                BarSerie _bars = _parameters.PrimarySeries();

                // The bar count is 0 when there is no primary series, and the guard further down
                // then ends the draw.
                int _barsCount = _bars == null ? 0 : LineSegment.GetBarCount<BarSerieInterface>(_bars, '\u0331', '\u0362');

                if (!_parameters.IsInitialized)
                    return;

                if (!(_bars is BarSerie))
                    return;

                if (_barsCount < 1)
                    return;

                if (_parameters.InitializeDefaults() == null)
                    return;

                if (_parameters.InitializeDefaults().Count < 1)
                    return;

                // When GetLabel is true, a localized message is drawn in semi-transparent red at
                // (10, 30). The heatmap is still drawn after it.
                if (_parameters.GetLabel())
                {
                    string _text = ResourceStrings.LocalizedText18();

                    var _size = Chart.ႷႰႨ(graphics, _text, Chart.ႤႥႰ);

                    D2DRect _messageRect = new D2DRect(10, 30, _size.width, _size.height);
                    D2DColor _messageColor = new D2DColor(0.25F, 1, 0, 0);
                    StringFormatter.Ⴃ<System.Drawing.Font, D2DGraphics, string>(graphics, _text, _messageColor, Chart.ႤႥႰ, _messageRect, DWriteTextAlignment.DWRITE_TEXT_ALIGNMENT_LEADING, DWriteParagraphAlignment.DWRITE_PARAGRAPH_ALIGNMENT_NEAR, StockChartDX.DrawingObject.Ⴍ<System.Drawing.Font>(Chart.ႤႥႰ, 837, 883) ? DWriteFontWeight.DWRITE_FONT_WEIGHT_BOLD : DWriteFontWeight.DWRITE_FONT_WEIGHT_NORMAL, ClusterSummary.ႤႭ<System.Drawing.Font>(Chart.ႤႥႰ, 732, '\u02FD') ? DWriteFontStyle.DWRITE_FONT_STYLE_ITALIC : DWriteFontStyle.DWRITE_FONT_STYLE_NORMAL, DWriteFontStretch.DWRITE_FONT_STRETCH_NORMAL, DWriteWordWrapping.DWRITE_WORD_WRAPPING_NO_WRAP, DWriteTextOptions.DWRITE_TEXT_OPTIONS_CLIP, 856, 851);
                }

                HeatmapParameters _settings = GetHeatmapParameters();

                if (_settings == null)
                    _settings = new HeatmapParameters();

                if (Chart.ႤႰႰ < 0)
                    Chart.ႤႰႰ = 0;

                // One past the last visible index. The draw loop goes up to and including it, and
                // indices with no cached column are skipped.
                int _lastBarIndex = Chart.ႤႤႣ + 1;
                int _barsOnScreenCount = Chart.ႤႤႣ - Chart.ႤႰႰ + 1;

                if (_barsOnScreenCount < 1)
                    return;

                // Column width is the span ႤႰႷ minus ႤႥႨ and ႤႤႼ, shared evenly by the visible
                // bars. For example, a span of 800 with 20 bars gives 40 per column.
                var _levelHeight = (Chart.ႤႰႷ - Chart.ႤႥႨ - Chart.ႤႤႼ) / (float)_barsOnScreenCount;

                // The result is passed to BuildRectangles as the half width of every cell.
                var _zIndexZoomRatio = StockChartDX.OnChangeChartStyleParametersEventArgs.Ⴅ(_levelHeight * 0.5f, 1f, 865, 849);

                var _lastKey = -1;

                if (_parameters.InitializeDefaults().Count > 0)
                {
                    // The largest key in the level map is treated as the newest bar, and its
                    // values drive the thresholds.
                    _lastKey = _parameters.InitializeDefaults().Keys.Max();

                    ScoreTracker _lastLevels;

                    if (!_parameters.InitializeDefaults().TryGetValue(_lastKey, out _lastLevels))
                        _lastLevels = null;

                    int _count = _lastLevels != null ? (_lastLevels.GetCache()?.Count).GetValueOrDefault() : 0;

                    if (_count > 0)
                    {
                        // _mean starts as the sum of all level values and becomes the average on
                        // the next line.
                        double _mean = _lastLevels.GetCache().Sum(o => o.Value);

                        _mean = _mean / _count;

                        // The squared deviations from the mean are summed. With a single level
                        // this is 0, so deviation stays 0.
                        var _stdDev = _lastLevels.GetCache().Sum
                            (
                                o => (_mean - o.Value) * (_mean - o.Value)
                            );

                        // With more than one level, the sum is divided by count - 1 and passed
                        // through RoundToTick.
                        if (_count > 1)
                            _stdDev = ImbalanceRenderer.RoundToTick(_stdDev / (_count - 1), 819, '\u0347');

                        // A zero rangeStep means nothing has been seeded since the last reset, so
                        // the newest bar's figures are taken as is.
                        if (FibonacciRetracementTool.AbsoluteValue(rangeStep, 913, '\u0392') < double.Epsilon)
                        {
                            rangeStep = _mean;
                            deviation = _stdDev;
                        }
                        else
                        {
                            // Otherwise the stored and new figures are combined by ႤႥ, which also
                            // receives the number of bars in the level map.
                            rangeStep = StockChartDX.CandlesImbalanceParameters.ႤႥ(rangeStep, _mean, _parameters.InitializeDefaults().Count, 771, 837);
                            deviation = StockChartDX.CandlesImbalanceParameters.ႤႥ(deviation, _stdDev, _parameters.InitializeDefaults().Count, 176, 246);
                        }
                    }
                }

                // For example, with rangeStep 100 and deviation 20 the regular threshold is 120,
                // rangeScale is 140 and lowThreshold is 25. These four bounds split values into
                // faint, regular, significant and maximum colors.
                scaleState.Ⴈ = rangeStep + deviation;
                rangeScale = rangeStep + 2 * deviation;
                regularThreshold = scaleState.Ⴈ;
                lowThreshold = rangeStep * 0.25;

                if (rebuild)
                    columns = null;

                // Price-to-Y cache for this frame only. A fresh dictionary each draw keeps
                // coordinates from going stale when the scale changes.
                var _yCache = new Dictionary<double, float>();

                // Tick-size cache shared by every column built in this draw.
                var _levelsByPriceCache = new ConcurrentDictionary<double, Tuple<double, double>>();

                ConcurrentDictionary<int, HeatmapColumn> concurrentDictionary = null;
                if (columns == null)
                {
                    concurrentDictionary = new ConcurrentDictionary<int, HeatmapColumn>();

                    // The full build covers indices 0 through the bar count inclusive and skips
                    // indices that have no levels.
                    for (int number = 0; number <= _barsCount; ++number)
                    {
                        ScoreTracker _levels;

                        if (!_parameters.InitializeDefaults().TryGetValue(number, out _levels))
                            _levels = null;

                        if (_levels == null)
                            continue;

                        var _column = BuildColumn
                        (
                            _settings,
                            _parameters,
                            _levels,
                            rangeStep,
                            deviation,
                            _levelsByPriceCache
                        );

                        if (_column != null)
                            concurrentDictionary.AddOrUpdate(number, _column, (o, d) => _column);
                    }
                }
                else
                {
                    // On an incremental draw, only the newest bar and the one before it are
                    // rebuilt. For example, with _lastKey 57 these are 56 and 57. Older columns
                    // keep the colors computed under the thresholds in force when they were built.
                    concurrentDictionary = columns;

                    // Clamped so that a _lastKey of 0 or -1 still starts at index 0.
                    int _firstUpdatedKey = _lastKey - 1;

                    if (_firstUpdatedKey < 0)
                        _firstUpdatedKey = 0;

                    for (int number = _firstUpdatedKey; number <= _lastKey; ++number)
                    {
                        ScoreTracker _levels;

                        if (!_parameters.InitializeDefaults().TryGetValue(number, out _levels))
                            _levels = null;

                        if (_levels == null)
                            continue;

                        var _column = BuildColumn
                        (
                            _settings,
                            _parameters,
                            _levels,
                            rangeStep,
                            deviation,
                            _levelsByPriceCache
                        );

                        if (_column != null)
                            concurrentDictionary.AddOrUpdate(number, _column, (o, d) => _column);
                    }
                }

                // The same dictionary instance is stored back, so later incremental draws update
                // it in place.
                columns = concurrentDictionary;

                List<Tuple<D2DRect, D2DColor>> _drawingData = new List<Tuple<D2DRect, D2DColor>>();

                List<D2DPoint> _bestBidPoints = new List<D2DPoint>();

                List<D2DPoint> _bestAskPoints = new List<D2DPoint>();

                float _lastBidY = float.NaN;

                float _lastAskY = float.NaN;

                for (int i = Chart.ႤႰႰ; i <= _lastBarIndex; i++)
                {
                    // For example, with width 40 the third column after the start has left 120,
                    // right 160 and center 140.
                    var left = (i - Chart.ႤႰႰ) * _levelHeight;

                    var right = left + _levelHeight;

                    var x1 = (right + left) * 0.5F;

                    HeatmapColumn _column;

                    if (!columns.TryGetValue(i, out _column))
                        _column = null;

                    if (_column == null)
                        continue;

                    // Cell rectangles are centered on the column's midpoint.
                    var _isolines = BuildRectangles(_column, x1, _zIndexZoomRatio, rangeStep, deviation, _yCache);

                    if (_isolines is List<Tuple<D2DRect, D2DColor>> && _isolines.Count > 0)
                        _drawingData.AddRange(_isolines);

                    var _bestBidPoint = GetBestBidPoint(_column, x1, _yCache);

                    var _bestAskPoint = GetBestAskPoint(_column, x1, _yCache);

                    // Each bid column adds a horizontal segment from left to right at its Y. When
                    // the Y differs from the previous one, a vertical step at the left edge is
                    // added first: after 200, a column at 210 adds (left,200), (left,210),
                    // (right,210). Columns with no point leave _lastBidY unchanged, so the step
                    // bridges gaps.
                    if (!ChartElement.IsNaNPoint(ref _bestBidPoint, 339, 335))
                    {
                        // _lastBidY starts as NaN, so the first bid point gets no connecting step.
                        if (!AreaIndicator.IsInvalidValue(_lastBidY, 219, 248) && ScoreTracker.ToAbsolute(_bestBidPoint.y - _lastBidY, '\u0308', 860) > float.Epsilon)
                            _bestBidPoints.Add(new D2DPoint(left, _lastBidY));

                        _bestBidPoints.Add(new D2DPoint(left, _bestBidPoint.y));

                        _bestBidPoints.Add(new D2DPoint(right, _bestBidPoint.y));

                        _lastBidY = _bestBidPoint.y;
                    }

                    // When the ask point is NaN the rest of the loop body is skipped. Since the
                    // ask step is the last thing in the body, only the ask line is affected.
                    if (ChartElement.IsNaNPoint(ref _bestAskPoint, 81, 77))
                        continue;

                    // Same stepping as the bid line, driven by _lastAskY.
                    if (!AreaIndicator.IsInvalidValue(_lastAskY, 318, 285) && ScoreTracker.ToAbsolute(_bestAskPoint.y - _lastAskY, '{', 47) > float.Epsilon)
                        _bestAskPoints.Add(new D2DPoint(left, _lastAskY));

                    _bestAskPoints.Add(new D2DPoint(left, _bestAskPoint.y));

                    _bestAskPoints.Add(new D2DPoint(right, _bestAskPoint.y));

                    _lastAskY = _bestAskPoint.y;
                } // End For

                // Both lines are drawn before the rectangles, so the cells paint over them.
                if (_bestBidPoints.Count > 0)
                    graphics.DrawLines(_bestBidPoints.ToArray(), _settings.BestBidLineColor, _settings.BestBidAskLineWidth, _settings.BestBidAskLineStyle);

                if (_bestAskPoints.Count > 0)
                    graphics.DrawLines(_bestAskPoints.ToArray(), _settings.BestAskLineColor, _settings.BestBidAskLineWidth, _settings.BestBidAskLineStyle);

                if (_drawingData.Count > 0)
                {
                    foreach (var item1 in _drawingData)
                    {
                        graphics.FillRectangle(item1.Item1, item1.Item2);
                    }
                }
            }
            catch (Exception ex)
            {
                Chart?.ႠႷႼ(ex);
            }
        }

        /// <summary>
        /// Reports the lowest and highest level price across the visible bars, each widened by the
        /// step that Ⴜ returns for that price. Whenever the owner, chart, levels, symbol or bars
        /// are missing, the base range is used instead. If an exception occurs, both outputs keep
        /// the NaN they were set to at the start.
        /// </summary>
        public override void GetVisibleRange(out double minimum, out double maximum)
        {
            minimum = maximum = double.NaN;

            try
            {
                var _parameters = Owner as ChartPanelRenderer;

                if (_parameters == null)
                {
                    base.GetVisibleRange(out minimum, out maximum);
                    return;
                }

                if (Chart == null)
                {
                    base.GetVisibleRange(out minimum, out maximum);
                    return;
                }

                if (_parameters.GetContext() == null)
                {
                    base.GetVisibleRange(out minimum, out maximum);
                    return;
                }

                if (_parameters.InitializeDefaults() == null)
                {
                    base.GetVisibleRange(out minimum, out maximum);
                    return;
                }

                if (_parameters.InitializeDefaults().Count < 1)
                {
                    base.GetVisibleRange(out minimum, out maximum);
                    return;
                }

                if (_parameters.CurrentSymbol() == null)
                {
                    base.GetVisibleRange(out minimum, out maximum);
                    return;
                }

                BarSerieInterface _bars = _parameters.PrimarySeries();

                int _barsCount = _bars is BarSerie ? LineSegment.GetBarCount<BarSerieInterface>((BarSerie)_bars, '\u0176', '\u0125') : 0;

                if (!_parameters.IsInitialized)
                {
                    base.GetVisibleRange(out minimum, out maximum);
                    return;
                }

                if (!(_bars is BarSerie) || _barsCount < 1)
                {
                    base.GetVisibleRange(out minimum, out maximum);
                    return;
                }

                if (_parameters.InitializeDefaults() == null)
                {
                    base.GetVisibleRange(out minimum, out maximum);
                    return;
                }

                if (_parameters.InitializeDefaults().Count < 1)
                {
                    base.GetVisibleRange(out minimum, out maximum);
                    return;
                }

                if (Chart.ႤႰႰ < 0)
                    Chart.ႤႰႰ = 0;

                int _lastBarIndex = Chart.ႤႤႣ + 1;

                double _maxPrice = double.NegativeInfinity;
                double _minPrice = double.PositiveInfinity;

                // Unlike Draw, this loop stops before _lastBarIndex, so it covers indices ႤႰႰ
                // through ႤႤႣ.
                for (int i = Chart.ႤႰႰ; i < _lastBarIndex; i++)
                {
                    ScoreTracker _Levels;

                    if (!_parameters.InitializeDefaults().TryGetValue(i, out _Levels))
                        _Levels = null;

                    var _Prices = _Levels?.GetCache();

                    if (_Prices == null)
                        continue;

                    foreach (var item1 in _Levels.GetCache())
                    {
                        // Level prices that IsNotZero rejects are left out of the range.
                        if (!DateConversionExtensions.IsNotZero(item1.Key))
                            continue;

                        _maxPrice = StockChartDX.HeikinAshiParameters.ႳႳ(_maxPrice, item1.Key, 35, 66);
                        _minPrice = ChartRenderer.MinimumOf(_minPrice, item1.Key, 297, '\u017E');
                    }
                }

                // Infinite bounds mean no visible level passed the filter, and the base range is
                // used.
                if (double.IsInfinity(_minPrice) || double.IsInfinity(_maxPrice) || !DateConversionExtensions.IsNotZero(_minPrice) || !DateConversionExtensions.IsNotZero(_maxPrice))
                {
                    base.GetVisibleRange(out minimum, out maximum);
                    return;
                }

                // Ⴜ is the same call GetTickSize uses for its step, so each bound is padded by one
                // step for its price when that step is non-zero.
                double _maxSpread = StockChartDX.EquiVolumeParameters.Ⴜ<SymbolSelection>(_parameters.CurrentSymbol(), _maxPrice, '\u024A', '\u022E');

                if (DateConversionExtensions.IsNotZero(_maxSpread))
                    _maxPrice += _maxSpread;

                double _minSpread = StockChartDX.EquiVolumeParameters.Ⴜ<SymbolSelection>(_parameters.CurrentSymbol(), _minPrice, '\u02E4', '\u0280');

                if (DateConversionExtensions.IsNotZero(_minSpread))
                    _minPrice -= _minSpread;

                minimum = _minPrice;
                maximum = _maxPrice;
            }
            catch (Exception ex)
            {
                Chart?.ႠႷႼ(ex);
            }
        }

        /// <summary>
        /// Despite its name, this draws the time scale into rect and returns true once drawn. It
        /// paints the background and a top border, then places time labels and vertical grid lines,
        /// and records label positions in Chart.ႤႨႳ. It returns false without drawing when the
        /// rect, font, owner or bars are unusable.
        /// </summary>
        public override bool IsInsideRect(D2DGraphics graphics, D2DRect rect)
        {
            if (graphics == null)
                return false;

            if (PriceLabel.IsRectNaN(ref rect, 971, 900))
                return false;

            if (StockChartDX.OpenPositionSettings.ႰႰ(ref rect, 280, 257))
                return false;

            var _font = Chart == null ? null : BarSeriesView.GetControlFont<System.Windows.Forms.Control>(Chart, 181, 177);

            if (_font == null)
                return false;

            var _parameters = Owner as ChartPanelRenderer;

            if (_parameters == null)
                return false;

            BarSerie _bars = _parameters.PrimarySeries();

            int _barsCount = _bars == null ? 0 : LineSegment.GetBarCount<BarSerieInterface>(_bars, '\u0173', '\u0120');

            if (_barsCount < 1)
                return false;

            StockChartDX.VolumeByPriceParameters.BarColoringEnumExtensions.Ⴈ<D2DGraphics>(graphics, rect, Chart.BackGradientTop, '\u02E9', 670);

            graphics.DrawLine(rect.left, rect.top, rect.right, rect.top, Chart.ႤႭႨ, 1);

            if (Chart.ႤႰႰ < 0)
                Chart.ႤႰႰ = 0;

            // Clamps the end index to the last bar so the per-bar lookups below stay in range.
            if (Chart.ႤႤႣ >= _barsCount)
                Chart.ႤႤႣ = _barsCount - 1;

            var _barsOnScreenCount = Chart.ႤႤႣ - Chart.ႤႰႰ + 1;

            if (_barsOnScreenCount < 1)
                return false;

            Chart.ႤႨႳ.Clear();

            // One zeroed slot per visible bar. Only slots from index 1 upward are filled below,
            // because _gridBarIndex is incremented before each write.
            Chart.ႤႨႳ.AddRange(new int[_barsOnScreenCount]);

            var _levelWidth = (Chart.ႤႰႷ - Chart.ႤႥႨ - Chart.ႤႤႼ) / (float)_barsOnScreenCount;

            int _gridBarIndex = 0;

            float x = 0;

            float _lastLabelRight = float.NegativeInfinity;

            int _lastLabelTimeUnit = -1;

            // Every label is given the measured width of "N/A". That width also sets the spacing
            // before the next label may appear.
            var _messageSize = Chart.ႷႰႨ(graphics, "N/A", BarSeriesView.GetControlFont<System.Windows.Forms.Control>(Chart, 738, 742));

            for (int i = Chart.ႤႰႰ; i <= Chart.ႤႤႣ; i++)
            {
                // A new label is only tried once x has moved past the right edge of the previous
                // label plus its 3-unit padding.
                if (x > _lastLabelRight)
                {
                    DateTime _time = default(DateTime);
                    double _open = 0, _high = 0, _low = 0, _close = 0, _volume = 0;

                    StockChartDX.PriceStyleParametersSerialization.Ⴀ<BarSerieInterface>(_parameters.PrimarySeries(), i, ref _time, ref _open, ref _high, ref _low, ref _close, ref _volume, '\u0295', 692);

                    TimeSpan _timeDifference = StockChartDX.OnMouseButtonEventArgs.Ⴈ(ref _time, 104, ';');

                    int _timeUnit = (int)MathHelpers.Ⴀ(DateRounding.Ⴀ(ref _timeDifference, 261, 333), 707, 641);

                    // A label is drawn only when the time unit computed from this bar's time
                    // differs from the last labelled one. This avoids repeating the same label on
                    // consecutive bars.
                    if (_timeUnit != _lastLabelTimeUnit)
                    {
                        var _text = ChartStateSerializer.FormatDate<string>(ref _time, "t", 544, 537) as string;

                        var _messageRect = new D2DRect(x + 3, rect.top, _messageSize.width, OverlayInteraction.ScaleRect(ref rect, 513, '\u0260'));

                        StringFormatter.Ⴃ<System.Drawing.Font, D2DGraphics, string>
                        (
                            graphics,
                            _text,
                            Chart.ႤႭႨ,
                            BarSeriesView.GetControlFont<System.Windows.Forms.Control>(Chart, 84, 80),
                            _messageRect,
                            DWriteTextAlignment.DWRITE_TEXT_ALIGNMENT_LEADING,
                            DWriteParagraphAlignment.DWRITE_PARAGRAPH_ALIGNMENT_CENTER,
                            StockChartDX.DrawingObject.Ⴍ<System.Drawing.Font>(BarSeriesView.GetControlFont<System.Windows.Forms.Control>(Chart, 772, 768), 450, 500) ? DWriteFontWeight.DWRITE_FONT_WEIGHT_BOLD : DWriteFontWeight.DWRITE_FONT_WEIGHT_NORMAL,
                            ClusterSummary.ႤႭ<System.Drawing.Font>(BarSeriesView.GetControlFont<System.Windows.Forms.Control>(Chart, 785, 789), 502, '\u01D7') ? DWriteFontStyle.DWRITE_FONT_STYLE_ITALIC : DWriteFontStyle.DWRITE_FONT_STYLE_NORMAL,
                            DWriteFontStretch.DWRITE_FONT_STRETCH_NORMAL,
                            DWriteWordWrapping.DWRITE_WORD_WRAPPING_NO_WRAP,
                            DWriteTextOptions.DWRITE_TEXT_OPTIONS_CLIP,
                            471,
                            476
                        );

                        graphics.DrawLine(x, rect.top, x, rect.bottom, Chart.ႤႭႨ, 1);

                        _lastLabelTimeUnit = _timeUnit;
                        _lastLabelRight = x + _messageSize.width + 3;
                        ++_gridBarIndex;

                        // Stores x, the label's left edge minus its 3-unit padding, rounded to an
                        // int.
                        if (Chart.ႤႨႳ.Count > _gridBarIndex)
                            Chart.ႤႨႳ[_gridBarIndex] = (int)Math.Round((double)(_messageRect.left - 3f));
                    }
                }

                x += _levelWidth;

            } // End For

            return true;
        }

        /// <summary>
        /// Turns one bar's price-to-value levels into cells. Each cell spans half a tick step on
        /// either side of its price and is colored by the band its value falls in. The mean and
        /// stdDeviation arguments are not read. The bands come from the fields set in Draw.
        /// </summary>
        private HeatmapColumn BuildColumn(HeatmapParameters settings, ChartPanelRenderer panel, ScoreTracker levels, double mean, double stdDeviation, ConcurrentDictionary<double, Tuple<double, double>> priceCache)
        {
            var pricePointData = new HeatmapColumn();

            if (levels == null)
                return pricePointData;

            ConcurrentDictionary<double, double> _prices = levels.GetCache();

            if (_prices == null)
                return pricePointData;

            foreach (var item1 in levels.GetCache())
            {
                double _price = item1.Key;
                double _value = item1.Value;

                // GetTickSize may round _price through its ref parameter before the cell bounds
                // are taken. For example, step 0.25 at price 100 gives low 99.875 and high
                // 100.125.
                double _height = GetTickSize(ref _price, panel.CurrentSymbol(), ref priceCache) * 0.5D;
                double _lowPrice = _price - _height;
                double _highPrice = _price + _height;
                D2DColor _color;

                // Below lowThreshold, for example 10 when lowThreshold is 25, the cell gets the
                // minimum regular color at alpha 0.1.
                if (_value < lowThreshold)
                {
                    _color = settings.RegularLevelsColorMin;
                    _color.a = 0.1f;
                }
                else if (_value < regularThreshold)
                {
                    // In the regular band the value is scaled to 0–1. With bounds 25 and 120, a
                    // value of 72.5 gives 0.5. That scaled value weights the blend of the min and
                    // max colors and sets alpha through ToAlpha, here to 0.3.
                    var left = (float)Normalize(_value, lowThreshold, regularThreshold);
                    float num5 = 1 - left;
                    _color = StockChartDX.VolumeByPriceParameters.BarColoringEnumExtensions.Ⴀ
                    (
                        StockChartDX.OnOrderCancelledEventArgs.Ⴀ(settings.RegularLevelsColorMin, num5, 161, '\u00C0'),
                        StockChartDX.OnOrderCancelledEventArgs.Ⴀ(settings.RegularLevelsColorMax, left, 341, '\u0134'),
                        '\u027C',
                        532
                    );
                    _color.a = ToAlpha((double)left, 0, 1);
                }
                else if (_value < rangeScale)
                {
                    // In the significant band, from scaleState.Ⴈ up to rangeScale, the same
                    // scaling applies. For example, 130 between 120 and 140 gives 0.5. Alpha is
                    // fixed at 0.5.
                    float _zIndex = (float)Normalize(_value, scaleState.Ⴈ, rangeScale);

                    float num6 = 1 - _zIndex;

                    _color = StockChartDX.VolumeByPriceParameters.BarColoringEnumExtensions.Ⴀ
                    (
                        StockChartDX.OnOrderCancelledEventArgs.Ⴀ(settings.SignificantLevelsColorMin, num6, 464, '\u01B1'),
                        StockChartDX.OnOrderCancelledEventArgs.Ⴀ(settings.SignificantLevelsColorMax, _zIndex, 125, '\u001C'),
                        '\u037C',
                        788
                    );
                    _color.a = 0.5f;
                }
                else
                {
                    // Values at or above rangeScale get the full significant color.
                    _color = settings.SignificantLevelsColorMax;
                    _color.a = 0.5f;
                }

                var _cell = new HeatmapCell
                {
                    Volume = _value,
                    Price = _price,
                    LowPrice = _lowPrice,
                    HighPrice = _highPrice,
                    Fill = _color
                };
                pricePointData.Cells.AddOrUpdate(_price, _cell, (o, d) => _cell);
            }

            pricePointData.Delta = levels.GetScore();
            pricePointData.Volume = levels.GetLastValue();
            return pricePointData;
        }

        /// <summary>
        /// Converts each cell into a rectangle 2 × halfWidth wide, centered on x. Its top is the Y
        /// of HighPrice, and its height is the Y of LowPrice minus that. Returns an empty list for
        /// a null or empty column.
        /// </summary>
        private List<Tuple<D2DRect, D2DColor>> BuildRectangles(HeatmapColumn column, float x, float halfWidth, double mean, double stdDeviation, Dictionary<double, float> yCache)
        {

            var o = new List<Tuple<D2DRect, D2DColor>>();

            if (!((column != null && column.Cells != null ? (int?)column.Cells.Count : default) > 0))
                return o;

            foreach (var item1 in column.Cells)
            {
                HeatmapCell _value = item1.Value;

                if (_value != null)
                {
                    var point1 = ToY(_value.LowPrice, ref yCache);
                    var point2 = ToY(_value.HighPrice, ref yCache);
                    var height = point1 - point2;
                    var rectangle = new D2DRect(x - halfWidth, point2, 2 * halfWidth, height);
                    var data = new Tuple<D2DRect, D2DColor>(rectangle, _value.Fill);
                    o.Add(data);
                }
            }
            return o;
        }

        /// <summary>
        /// Returns a NaN point when the column is missing or when Ⴀ rejects Delta. Otherwise Delta
        /// is plotted as a price at the column center.
        /// </summary>
        private D2DPoint GetBestBidPoint(HeatmapColumn column, float x, Dictionary<double, float> yCache)
        {
            float f;
            if (column == null || StockChartDX.OnPanelsIndexesChangedArgs.Ⴀ(column.Delta, 525, '\u0210'))
                return D2DPoint.NaN;
            else
                f = ToY(column.Delta, ref yCache);

            return new D2DPoint(x, f);
        }

        /// <summary>
        /// Same as GetBestBidPoint but plots the column's Volume value.
        /// </summary>
        private D2DPoint GetBestAskPoint(HeatmapColumn column, float x, Dictionary<double, float> yCache)
        {
            float f;

            if (column == null || StockChartDX.OnPanelsIndexesChangedArgs.Ⴀ(column.Volume, 950, '\u03AB'))
                return D2DPoint.NaN;
            else
                f = ToY(column.Volume, ref yCache);

            return new D2DPoint(x, f);
        }

        /// <summary>
        /// Clamps a to [c, e] and scales it to 0–1. For example, Normalize(72.5, 25, 120) = 47.5 /
        /// 95 = 0.5.
        /// </summary>
        private static double Normalize(double a, double c, double e)
        {
            if (a < c)
                return 0.0F;
            else if (a > e)
                return 1.0F;

            return (a - c) / (e - c);
        }

        /// <summary>
        /// Maps 0–1 linearly onto an alpha of 0.1–0.5 and clamps outside values. For example, 0.5
        /// becomes 0.1 + 0.5 × 0.4 = 0.3.
        /// </summary>
        private static float ToAlpha(double a, double c, double e)
        {
            if (a < c)
                return 0.1F;
            else
            if (a > e)
                return 0.5F;

            return (float)(0.1F + ((a - c) / (e - c)) * 0.4F);
        }

        /// <summary>
        /// Converts a price to a Y coordinate through the owner and memoizes the result per price.
        /// A null cache means every call converts directly.
        /// </summary>
        private float ToY(double a, ref Dictionary<double, float> c)
        {
            float e = float.NaN;

            if (c == null)
            {
                e = (float)Owner.ConvertCoordinate(a);
            }
            else
            {
                if (c.TryGetValue(a, out e))
                    return e;
                else
                {
                    e = (float)Owner.ConvertCoordinate(a);
                    c.Add(a, e);
                }
            }

            return e;
        }

        /// <summary>
        /// Returns the price step for a level and rounds price to it in place. With no symbol it
        /// returns 0.001 and leaves price untouched.
        /// </summary>
        private static double GetTickSize(ref double price, SymbolSelection symbol, ref ConcurrentDictionary<double, Tuple<double, double>> cache)
        {
            
            var _testStep = 0.001D;

            if (symbol == null)
                return _testStep;
            
            if (cache == null)
            {
                _testStep = StockChartDX.EquiVolumeParameters.Ⴜ<SymbolSelection>(symbol, price, 'x', '\u001C');
                price = calneVo.Extensions.RoundTick(price, _testStep);
            }
            else
            {
                Tuple<double, double> _Result = null;

                // Inserts a null placeholder for a new price, or returns the existing entry
                // unchanged. A non-null entry is a cache hit, and on a hit price is left as
                // passed.
                _Result = cache.AddOrUpdate(price, _Result, (o, d) => d);

                if (_Result != null)
                    return _Result.Item2;

                _testStep = StockChartDX.EquiVolumeParameters.Ⴜ<SymbolSelection>(symbol, price, '\u00EA', '\u008E');

                price = StockChartDX.EquiVolumeShadowParameters.Ⴜ(price, _testStep, 58, 58);

                _Result = new Tuple<double, double>(price, _testStep);

                // The computed step is stored under the rounded price, which may differ from the
                // key the placeholder was added under.
                cache.AddOrUpdate(price, _Result, (o, d) => _Result);
            }

            return _testStep;

        }

        /// <summary>
        /// Looks up the heatmap entry in the chart's ႤႨႭ map. Returns null when the chart is
        /// missing, the entry is absent, or the entry is not HeatmapParameters.
        /// </summary>
        private HeatmapParameters GetHeatmapParameters()
        {
            if (Chart == null)
                return null;

            StockChartDX.PriceStyleParameters _parameters;

            if (!Chart.ႤႨႭ.TryGetValue(PriceStyleEnum.psHeatmap, out _parameters))
                _parameters = null;

            return _parameters as HeatmapParameters;
        }
    }
}
