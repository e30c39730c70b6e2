// The heatmap price style's drawing (StockChartControl.PriceStyle = psHeatmap) and its set-up on the chart and price
// range; lines moved from the left-out ChartRendering/HeatmapOverlay.cs, another version of this renderer, with the
// calls renamed to this version's (Attach = Initialize, OnReset = Invalidate, OnDetach = Refresh, OnStop = Recalculate,
// GetPriceRange = GetValueRange, as the sibling renderers ImbalanceSeries and ChartTooltipProvider hold them; OnStart,
// which gives back the depth subscription Attach took, = OnDetach, the setter's call on the outgoing renderer).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using unvell.D2DLib;

namespace Charting
{
    internal sealed partial class DomHeatmapIndicator
    {
		private ConcurrentDictionary<int, PriceBin> heatmapHistoryByLevel = null;
	    private double significantThreshold;
	    private double regularThreshold;
	    private double strongThreshold;
        private double volumeDeviation;
	    private double volumeAverage;

		public DomHeatmapIndicator()
		{
			SetEnabled(true);
        }

		/// <summary>
		/// Re-attaching the same series only refreshes Chart. A new series stops the old state,
		/// subscribes depth with the configured level count (10 if there are no parameters), then
		/// resets the selection.
		/// </summary>
		public override void Initialize(StockChartControl chart, ChartIndicator2 series)
		{
			Chart = chart;

			if (series == Owner)
			{
				return;
			}

			Recalculate();
			Owner = series;

			AverageTrueRangeIndicator loader = series as AverageTrueRangeIndicator;

			if (loader != null)
			{
				int levels = GetHeatmapParameters()?.NumDOMLevels ?? 10;
				loader.SubscribeMarketDepth(levels);
			}

			Invalidate();
        }

        public override void Invalidate()
        {
            AverageTrueRangeIndicator loader = Owner as AverageTrueRangeIndicator;
            if (loader == null)
            {
                return;
            }

            SymbolSelection symbol = loader.GetSecondaryColor()?.SymbolSelection;
            if (symbol == null)
            {
                return;
            }

            if (Chart?.priceStyleParameters == null)
            {
                return;
            }

            if (!Chart.priceStyleParameters.TryGetValue(PriceStyleEnum.psHeatmap, out PriceStyleParameters priceStyleParameters))
            {
                priceStyleParameters = null;
            }

            HeatmapParameters heatmapParameters = priceStyleParameters as HeatmapParameters;
            if (heatmapParameters == null)
            {
                return;
            }

            // The selection is replaced only when the loader is not already on the tick timeframe
            // that the parameters ask for. This avoids a reload loop.
            bool needsTickSelection = loader.GetSecondaryColor().Periodicity != Periodicity.Ticks
                || loader.GetSecondaryColor().Interval != heatmapParameters.TimeframeTicks;
            if (!needsTickSelection)
            {
                return;
            }

            ChartSelection selection = new ChartSelection(loader.GetSecondaryColor())
            {
                BarsCount = 1000,
                Periodicity = Periodicity.Ticks,
                Interval = heatmapParameters.TimeframeTicks,
                FilterData = false,
                DontRequestData = true
            };

            Chart?.RaiseChartSelectionChanged(selection);
        }

		public override void Refresh()
		{
            if (Chart == null)
            {
                return;
            }

            int barsCount = Chart.CountSeriesItems();
            if (barsCount < 1)
            {
                return;
            }

            // The view is moved to the newest bars, showing the last 16 (or fewer if there are
            // fewer bars).
            Chart.LastIndex = barsCount - 1;
            int firstBar = barsCount - 1 - 15;
            if (firstBar < 0)
            {
                firstBar = 0;
            }
            Chart.FirstVisibleIndex = firstBar;
        }

		// Called by the PriceStyle setter on the outgoing renderer: gives back the market-depth subscription that
		// Initialize took for the series.
		public override void OnDetach()
		{
			AverageTrueRangeIndicator loader = Owner as AverageTrueRangeIndicator;

			if (loader != null)
			{
				loader.UnsubscribeMarketDepth(false);
			}
		}

		/// <summary>
		/// Clears all statistics and the cached history so the next Draw starts again from the
		/// first snapshot. The timeframe and depth subscription are switched only when they differ
		/// from the parameters.
		/// </summary>
		public override void Recalculate()
		{
            // The other version held the running mean and the strong threshold in a RangeState
            // (not in the tree); here they are the two fields.
            volumeDeviation = 0d;
            volumeAverage = 0d;
            regularThreshold = 0d;
            strongThreshold = 0d;
            significantThreshold = 0d;

            heatmapHistoryByLevel = null;

            HeatmapParameters heatmapParameters = GetHeatmapParameters();
            if (heatmapParameters == null)
            {
                heatmapParameters = new HeatmapParameters();
            }

            AverageTrueRangeIndicator loader = Owner as AverageTrueRangeIndicator;
            if (loader == null || loader.GetSecondaryColor() == null)
            {
                return;
            }

            if (loader.GetSecondaryColor().Periodicity != Periodicity.Ticks
                || loader.GetSecondaryColor().Interval != heatmapParameters.TimeframeTicks)
            {
                Chart?.RaiseTimeframeChanged(Periodicity.Ticks, heatmapParameters.TimeframeTicks);
            }

            if (loader.GetStateIndex() != heatmapParameters.NumDOMLevels)
            {
                // Unsubscribes before resubscribing, so that a change in the number of levels
                // takes effect.
                loader.UnsubscribeMarketDepth(false);
                loader.SubscribeMarketDepth(heatmapParameters.NumDOMLevels);
            }
		}

        public override void GetValueRange(out double min, out double max)
        {
            // The outputs stay NaN if an exception is passed to the handler.
            min = max = double.NaN;

            try
            {
                AverageTrueRangeIndicator loader = Owner as AverageTrueRangeIndicator;
                if (loader == null
                    || Chart == null
                    || ((ChartIndicator2)loader).GetHost() == null
                    || loader.GetSeriesByIndex() == null
                    || loader.GetSeriesByIndex().Count < 1
                    || loader.GetFillColor() == null)
                {
                    base.GetValueRange(out min, out max);
                    return;
                }

                BarSerie barSerie = loader.GetLineWidth();
                int barsCount = barSerie != null ? barSerie.Count : 0;

                if (!loader.IsEnabled
                    || barSerie == null
                    || barsCount < 1
                    || loader.GetSeriesByIndex() == null
                    || loader.GetSeriesByIndex().Count < 1)
                {
                    base.GetValueRange(out min, out max);
                    return;
                }

                if (Chart.FirstVisibleIndex < 0)
                {
                    Chart.FirstVisibleIndex = 0;
                }

                int lastBar = Chart.LastIndex + 1;
                double high = double.NegativeInfinity;
                double low = double.PositiveInfinity;

                // Unlike Draw, this range stops before LastIndex + 1. It scans the raw
                // snapshot prices, not the rounded cell prices.
                for (int ii = Chart.FirstVisibleIndex; ii < lastBar; ii++)
                {
                    if (!loader.GetSeriesByIndex().TryGetValue(ii, out ChartSeriesState item))
                    {
                        item = null;
                    }

                    if (item?.GetValueCache() == null)
                    {
                        continue;
                    }

                    foreach (KeyValuePair<double, double> level in item.GetValueCache())
                    {
                        if (!double.IsNaN(level.Key) && !double.IsInfinity(level.Key))
                        {
                            high = Math.Max(high, level.Key);
                            low = Math.Min(low, level.Key);
                        }
                    }
                }

                // If no visible snapshot has a valid price, the base range is used. The infinity
                // seeds count as invalid here.
                if (double.IsNaN(low) || double.IsInfinity(low) || double.IsNaN(high) || double.IsInfinity(high))
                {
                    base.GetValueRange(out min, out max);
                    return;
                }

                // One tick is added above and below so that the outermost cells, which extend half
                // a tick past their price, are not clipped.
                double highTick = loader.GetFillColor().GetMinTick(high);
                if (!double.IsNaN(highTick) && !double.IsInfinity(highTick))
                {
                    high += highTick;
                }

                double lowTick = loader.GetFillColor().GetMinTick(low);
                if (!double.IsNaN(lowTick) && !double.IsInfinity(lowTick))
                {
                    low -= lowTick;
                }

                min = low;
                max = high;
            }
            catch (Exception ex)
            {
                Chart?.HandleException(ex);
            }
        }

        public override void Draw(D2DGraphics g, bool IsPreview = false)
        {
            try
            {
                AverageTrueRangeIndicator loader = Owner as AverageTrueRangeIndicator;
                if (loader == null || g == null || Chart == null)
                {
                    return;
                }

                if (((ChartIndicator2)loader).GetHost() == null)
                {
                    return;
                }

                if (loader.GetSeriesByIndex() == null || loader.GetSeriesByIndex().Count < 1)
                {
                    return;
                }

                if (loader.GetFillColor() == null)
                {
                    return;
                }

                BarSerie barSerie = loader.GetLineWidth();
                int barsCount = barSerie != null ? barSerie.Count : 0;

                if (!loader.IsEnabled || barSerie == null || barsCount < 1)
                {
                    return;
                }

                if (loader.GetSeriesByIndex() == null || loader.GetSeriesByIndex().Count < 1)
                {
                    return;
                }

                // While work is pending, a notice is drawn but the heatmap is still painted from
                // the data already available.
                if (loader.HasPendingChanges())
                {
                    // The 18th text of the table, as the other version's LocalizedText18.
                    string pendingText = LocalizedStrings.GetImbalanceText();
                    D2DSize pendingSize = Chart.MeasureText(g, pendingText, Chart.Font);
                    D2DRect pendingRect = new D2DRect(10f, 30f, pendingSize.width, pendingSize.height);
                    D2DColor pendingColor = new D2DColor(0.25f, 1f, 0f, 0f);
                    g.DrawText(pendingText,
                        pendingColor,
                        Chart.Font,
                        pendingRect,
                        DWriteTextAlignment.Leading,
                        DWriteParagraphAlignment.Near,
                        Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                        Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                        DWriteFontStretch.Normal,
                        DWriteWordWrapping.NoWrap,
                        DWriteTextOptions.Clip);
                }

                HeatmapParameters heatmapParameters = GetHeatmapParameters();
                if (heatmapParameters == null)
                {
                    heatmapParameters = new HeatmapParameters();
                }

                if (Chart.FirstVisibleIndex < 0)
                {
                    Chart.FirstVisibleIndex = 0;
                }

                int lastBar = Chart.LastIndex + 1;
                int numBarsInGraph = Chart.LastIndex - Chart.FirstVisibleIndex + 1;
                if (numBarsInGraph < 1)
                {
                    return;
                }

                float barWidth = (Chart.plotWidth - Chart.rightPadding - Chart.CandleWidth) / (float)numBarsInGraph;
                // The cell width never drops below 2 px, even when the bars are narrower, so
                // levels stay visible when zoomed out.
                float halfWidth = Math.Max(barWidth * 0.5f, 1f);
                int lastSnapshot = -1;

                if (loader.GetSeriesByIndex().Count > 0)
                {
                    lastSnapshot = loader.GetSeriesByIndex().Keys.Max();
                    if (!loader.GetSeriesByIndex().TryGetValue(lastSnapshot, out ChartSeriesState latest))
                    {
                        latest = null;
                    }

                    int snapshotSize = latest?.GetValueCache()?.Count ?? 0;
                    if (snapshotSize > 0)
                    {
                        double mean = latest.GetValueCache().Sum(s => s.Value) / snapshotSize;
                        double deviation = latest.GetValueCache().Sum(s => (mean - s.Value) * (mean - s.Value));
                        if (snapshotSize > 1)
                        {
                            // This is the sample deviation, dividing by n-1. With a single level,
                            // the sum of squares is 0 and is kept as it is, which avoids dividing
                            // by zero.
                            deviation = Math.Sqrt(deviation / (snapshotSize - 1));
                        }

                        // A running average of exactly zero means nothing has been accumulated
                        // since this renderer was made or Recalculate cleared it, so
                        // the first snapshot seeds both the average and the deviation directly
                        // instead of being blended in.
                        if (Math.Abs(volumeAverage) < double.Epsilon)
                        {
                            volumeAverage = mean;
                            volumeDeviation = deviation;
                        }
                        else
                        {
                            int count = loader.GetSeriesByIndex().Count;
                            // Blends the newest snapshot into a running mean weighted by the
                            // snapshot count. For example, with 4 snapshots, an average of 100 and
                            // a new mean of 120, the result is (100*3 + 120)/4 = 105. Each Draw
                            // call adds one more blend, so repeated redraws without a new snapshot
                            // still move the value.
                            volumeAverage = (volumeAverage * (count - 1) + mean) / count;
                            volumeDeviation = (volumeDeviation * (count - 1) + deviation) / count;
                        }

                        // The bands are set from the running values. With an average of 100 and a
                        // deviation of 20, strong is 120, significant is 140 and regular is 25.
                        // BuildBin compares volumes against these fields, so they must be set
                        // before any bin is built.
                        strongThreshold = volumeAverage + 1d * volumeDeviation;
                        significantThreshold = volumeAverage + 2d * volumeDeviation;
                        regularThreshold = volumeAverage * 0.25;
                    }
                }

                if (IsPreview)
                {
                    // A preview always discards the cached history, so the bins are rebuilt from
                    // every snapshot with the current thresholds.
                    heatmapHistoryByLevel = null;
                }

                var yCache = new Dictionary<double, float>();
                var tickCache = new ConcurrentDictionary<double, Tuple<double, double>>();
                ConcurrentDictionary<int, PriceBin> history = null;

                if (heatmapHistoryByLevel == null)
                {
                    history = new ConcurrentDictionary<int, PriceBin>();
                    // On a full rebuild every snapshot index from 0 through barsCount inclusive is
                    // tried. Missing indexes are skipped, so gaps in the snapshot dictionary leave
                    // no bin.
                    for (int barIndex = 0; barIndex <= barsCount; barIndex++)
                    {
                        if (!loader.GetSeriesByIndex().TryGetValue(barIndex, out ChartSeriesState snapshot))
                        {
                            snapshot = null;
                        }
                        if (snapshot == null)
                        {
                            continue;
                        }

                        PriceBin bin = BuildBin(heatmapParameters, loader, snapshot, volumeAverage, volumeDeviation, tickCache);
                        if (bin != null)
                        {
                            history.AddOrUpdate(barIndex, bin, (key, existing) => bin);
                        }
                    }
                }
                else
                {
                    history = heatmapHistoryByLevel;
                    // On incremental redraws only the newest snapshot and the one before it are
                    // rebuilt, because older bins are kept from the cached history. Their colours
                    // keep the thresholds that were in force when they were built.
                    int firstUpdate = lastSnapshot - 1;
                    if (firstUpdate < 0)
                    {
                        firstUpdate = 0;
                    }

                    for (int barIndex = firstUpdate; barIndex <= lastSnapshot; barIndex++)
                    {
                        if (!loader.GetSeriesByIndex().TryGetValue(barIndex, out ChartSeriesState snapshot))
                        {
                            snapshot = null;
                        }
                        if (snapshot == null)
                        {
                            continue;
                        }

                        PriceBin bin = BuildBin(heatmapParameters, loader, snapshot, volumeAverage, volumeDeviation, tickCache);
                        if (bin != null)
                        {
                            history.AddOrUpdate(barIndex, bin, (key, existing) => bin);
                        }
                    }
                }

                heatmapHistoryByLevel = history;

                var regularLevels = new List<Tuple<D2DRect, D2DColor>>();
                var bestBidPoints = new List<D2DPoint>();
                var bestAskPoints = new List<D2DPoint>();
                float prevBestBidYCoord = float.NaN;
                float prevbestAskYCoord = float.NaN;

                // The loop goes one bar past the last visible bar, inclusive. Bars without a bin
                // are skipped.
                for (int VisibleBarNumber = Chart.FirstVisibleIndex; VisibleBarNumber <= lastBar; VisibleBarNumber++)
                {
                    // x is measured from the left of the plot area. For example, a plot width of
                    // 900 px over 30 bars gives a 30 px bar, and bar index 5 then spans 150 to
                    // 180.
                    float rectLeft = (VisibleBarNumber - Chart.FirstVisibleIndex) * barWidth;
                    float rectRight = rectLeft + barWidth;
                    float mid = (rectRight + rectLeft) * 0.5f;
                    if (!heatmapHistoryByLevel.TryGetValue(VisibleBarNumber, out PriceBin item))
                    {
                        item = null;
                    }
                    if (item == null)
                    {
                        continue;
                    }

                    var levelsData = GetLevelRects(
                        item,
                        mid,
                        halfWidth,
                        volumeAverage,
                        volumeDeviation,
                        yCache
                    );
                    if (levelsData != null && levelsData.Count > 0)
                    {
                        regularLevels.AddRange(levelsData);
                    }

                    var bestBidXY0 = GetBestBidPoint(item, mid, yCache);
                    var bestBidXY1 = GetBestAskPoint(item, mid, yCache);

                    // A NaN x marks a bin without a best price. That bar adds no points, and the
                    // previous y carries over to the next bar that has one.
                    if (!float.IsNaN(bestBidXY0.x))
                    {
                        // When the price changes between bars, a vertical segment is inserted at
                        // the bar's left edge so that the line draws as steps rather than
                        // diagonals.
                        if (!float.IsNaN(prevBestBidYCoord) && Math.Abs(bestBidXY0.y - prevBestBidYCoord) > float.Epsilon)
                        {
                            bestBidPoints.Add(new D2DPoint(rectLeft, prevBestBidYCoord));
                        }
                        bestBidPoints.Add(new D2DPoint(rectLeft, bestBidXY0.y));
                        bestBidPoints.Add(new D2DPoint(rectRight, bestBidXY0.y));
                        prevBestBidYCoord = bestBidXY0.y;
                    }

                    if (!float.IsNaN(bestBidXY1.x))
                    {
                        if (!float.IsNaN(prevbestAskYCoord) && Math.Abs(bestBidXY1.y - prevbestAskYCoord) > float.Epsilon)
                        {
                            bestAskPoints.Add(new D2DPoint(rectLeft, prevbestAskYCoord));
                        }
                        bestAskPoints.Add(new D2DPoint(rectLeft, bestBidXY1.y));
                        bestAskPoints.Add(new D2DPoint(rectRight, bestBidXY1.y));
                        prevbestAskYCoord = bestBidXY1.y;
                    }
                }

                if (bestBidPoints.Count > 0)
                {
                    g.DrawLines(bestBidPoints.ToArray(),
                        heatmapParameters.BestBidLineColor,
                        heatmapParameters.BestBidAskLineWidth,
                        heatmapParameters.BestBidAskLineStyle,
                        D2DCapStyle.Flat,
                        D2DCapStyle.Flat,
                        D2DCapStyle.Round,
                        D2DLineJoinStyle.Miter,
                        null
                    );
                }
                if (bestAskPoints.Count > 0)
                {
                    g.DrawLines(bestAskPoints.ToArray(),
                        heatmapParameters.BestAskLineColor,
                        heatmapParameters.BestBidAskLineWidth,
                        heatmapParameters.BestBidAskLineStyle,
                        D2DCapStyle.Flat,
                        D2DCapStyle.Flat,
                        D2DCapStyle.Round,
                        D2DLineJoinStyle.Miter,
                        null
                    );
                }

                // The cells are filled after the best bid and ask lines, so they paint over them.
                if (regularLevels.Count > 0)
                {
                    foreach (var regularLevel in regularLevels)
                    {
                        g.FillRectangle(regularLevel.Item1, regularLevel.Item2);
                    }
                }
            }
            catch (Exception ex)
            {
                Chart?.HandleException(ex);
            }
        }


        private PriceBin BuildBin(HeatmapParameters heatmapParameters, AverageTrueRangeIndicator loader, ChartSeriesState snapshot, double mean, double deviation, ConcurrentDictionary<double, Tuple<double, double>> tickCache)
        {
            PriceBin bin = new PriceBin();

            if (snapshot?.GetValueCache() == null)
            {
                return bin;
            }

            foreach (KeyValuePair<double, double> level in snapshot.GetValueCache())
            {
                double price = level.Key;
                double volume = level.Value;
                // Each level becomes a cell one tick tall, centred on its price. With a tick of
                // 0.25 at a price of 100, the cell runs from 99.875 to 100.125.
                double halfTick = GetTickSize(ref price, loader.GetFillColor(), ref tickCache) * 0.5;
                double lowerBound = price - halfTick;
                double upperBound = price + halfTick;
                D2DColor color;

                // The bands are checked in rising order, and each branch assumes the ones before
                // it failed. Below regular the cell is faint (alpha 0.1). Between regular and
                // strong the colour is blended from the regular colours. Between strong and
                // significant it is blended from the significant colours. At or above significant
                // the cell takes the maximum significant colour.
                if (volume < regularThreshold)
                {
                    color = heatmapParameters.RegularLevelsColorMin;
                    color.a = 0.1f;
                }
                else if (volume < strongThreshold)
                {
                    // With regular at 25, strong at 120 and a volume of 72.5, the ratio is 0.5.
                    // The colour is the midpoint of the two regular colours, and its alpha is then
                    // overridden from the ratio.
                    float ratio = (float)Normalize(volume, regularThreshold, strongThreshold);
                    float inverse = 1f - ratio;
                    D2DColor colorMin = heatmapParameters.RegularLevelsColorMin;
                    D2DColor colorMax = heatmapParameters.RegularLevelsColorMax;
                    color = new D2DColor(
                        colorMin.a * inverse + colorMax.a * ratio,
                        colorMin.r * inverse + colorMax.r * ratio,
                        colorMin.g * inverse + colorMax.g * ratio,
                        colorMin.b * inverse + colorMax.b * ratio);
                    // The alpha from the colour blend is replaced by one that runs from 0.1 to 0.5
                    // with the ratio.
                    color.a = LevelAlpha(ratio, 0d, 1d);
                }
                else if (volume < significantThreshold)
                {
                    float ratio = (float)Normalize(volume, strongThreshold, significantThreshold);
                    float inverse = 1f - ratio;
                    D2DColor colorMin = heatmapParameters.SignificantLevelsColorMin;
                    D2DColor colorMax = heatmapParameters.SignificantLevelsColorMax;
                    color = new D2DColor(
                        colorMin.a * inverse + colorMax.a * ratio,
                        colorMin.r * inverse + colorMax.r * ratio,
                        colorMin.g * inverse + colorMax.g * ratio,
                        colorMin.b * inverse + colorMax.b * ratio);
                    color.a = 0.5f;
                }
                else
                {
                    color = heatmapParameters.SignificantLevelsColorMax;
                    color.a = 0.5f;
                }

                LevelCell cell = new LevelCell
                {
                    Volume = volume,
                    Price = price,
                    LowerBound = lowerBound,
                    UpperBound = upperBound,
                    Color = color
                };
                // A later level with the same rounded price replaces the earlier cell.
                bin.Cells.AddOrUpdate(price, cell, (key, existing) => cell);
            }

            // Fields on the bin are filled from the snapshot's state and last values. They are
            // read back as the y positions of the two best-price lines.
            bin.MaxVolume = snapshot.GetLastValue();
            bin.NumLevels = snapshot.GetStateLevel();
            return bin;
        }

        private List<Tuple<D2DRect, D2DColor>> GetLevelRects(PriceBin bin, float mid, float halfWidth, double mean, double deviation, Dictionary<double, float> yCache)
        {
            var levels = new List<Tuple<D2DRect, D2DColor>>();

            if ((bin?.Cells?.Count ?? 0) < 1)
            {
                return levels;
            }

            foreach (KeyValuePair<double, LevelCell> entry in bin.Cells)
            {
                LevelCell cell = entry.Value;
                if (cell == null)
                {
                    continue;
                }

                float bottom = GetYCoordinate(cell.LowerBound, ref yCache);
                float top = GetYCoordinate(cell.UpperBound, ref yCache);
                // The upper bound maps to a smaller y, so the height is positive when the scale
                // grows upward.
                float height = bottom - top;

                levels.Add(new Tuple<D2DRect, D2DColor>(new D2DRect(mid - halfWidth, top, 2f * halfWidth, height), cell.Color));
            }

            return levels;
        }

        private D2DPoint GetBestBidPoint(PriceBin bin, float x, Dictionary<double, float> yCache)
        {
            if (bin == null || double.IsNaN(bin.MaxVolume))
            {
                return D2DPoint.NaN;
            }

            float y = GetYCoordinate(bin.MaxVolume, ref yCache);
            return new D2DPoint(x, y);
        }

        private D2DPoint GetBestAskPoint(PriceBin bin, float x, Dictionary<double, float> yCache)
        {
            if (bin == null || double.IsNaN(bin.NumLevels))
            {
                return D2DPoint.NaN;
            }

            float y = GetYCoordinate(bin.NumLevels, ref yCache);
            return new D2DPoint(x, y);
        }

        /// <summary>
        /// The value is clamped to [0, 1]. If low equals high and the value equals both, the result
        /// is 0/0, which is NaN.
        /// </summary>
        private static double Normalize(double value, double low, double high)
        {
            if (value < low)
            {
                return 0d;
            }

            if (value > high)
            {
                return 1d;
            }

            return (value - low) / (high - low);
        }

        /// <summary>
        /// Maps a value from [low, high] onto an alpha of 0.1 to 0.5. For example, 0.5 in [0, 1]
        /// gives 0.3.
        /// </summary>
        private static float LevelAlpha(double value, double low, double high)
        {
            if (value < low)
            {
                return 0.1f;
            }

            if (value > high)
            {
                return 0.5f;
            }

            double ratio = (value - low) / (high - low);
            return (float)(0.1f + ratio * 0.4f);
        }

        /// <summary>
        /// The y cache is keyed by exact price, so it only avoids repeated ScaleValue calls within
        /// one Draw, where the same bounds recur.
        /// </summary>
        private float GetYCoordinate(double price, ref Dictionary<double, float> yCache)
        {
            float y = float.NaN;

            if (yCache == null)
            {
                y = (float)Owner.ConvertToPixel(price);
                return y;
            }

            if (!yCache.TryGetValue(price, out y))
            {
                y = (float)Owner.ConvertToPixel(price);
                yCache.Add(price, y);
            }

            return y;
        }

        private static double GetTickSize(ref double price, SymbolSelection symbol, ref ConcurrentDictionary<double, Tuple<double, double>> tickCache)
        {
            // Fallback tick size used when no symbol is available. The cell then spans ±0.0005
            // around the price.
            double tickSize = 0.001;

            if (symbol == null)
            {
                return tickSize;
            }

            if (tickCache == null)
            {
                tickSize = symbol.GetMinTick(price);
                price = calneVo.Extensions.RoundTick(price, tickSize);
                return tickSize;
            }

            Tuple<double, double> cached = null;
            // Looks up the pair stored for this price. Only a non-null stored pair short-circuits
            // and returns its tick size, and in that case the ref price is left unrounded.
            cached = tickCache.AddOrUpdate(price, cached, (key, existing) => existing);
            if (cached != null)
            {
                return cached.Item2;
            }

            // On a miss the tick size is fetched and the price is rounded to the tick through the
            // ref parameter. The caller's price therefore changes, and the cell is keyed by the
            // rounded value.
            tickSize = symbol.GetMinTick(price);
            price = calneVo.Extensions.RoundTick(price, tickSize);
            cached = new Tuple<double, double>(price, tickSize);
            tickCache.AddOrUpdate(price, cached, (key, existing) => cached);
            return tickSize;
        }

        private HeatmapParameters GetHeatmapParameters()
        {
            if (Chart == null)
            {
                return null;
            }

            return Chart.priceStyleParameters.TryGetValue(
                PriceStyleEnum.psHeatmap,
                out PriceStyleParameters priceStyleParameters)
                ? priceStyleParameters as HeatmapParameters
                : null;
        }

        private sealed class LevelCell
        {
            public D2DColor Color;
            public double UpperBound;
            public double LowerBound;
            public double Price;
            public double Volume;
        }

        private sealed class PriceBin
        {
            public double NumLevels;
            public double MaxVolume;
            /// <summary>
            /// Cells are keyed by the tick-rounded price, one per level.
            /// </summary>
            public readonly ConcurrentDictionary<double, LevelCell> Cells = new ConcurrentDictionary<double, LevelCell>();
        }
    }
}
