/*
 * Draws a chart panel driven by a depth-of-market data loader and heatmap price-style settings.
 * Attach stores the chart, runs OnStop against the previous series, subscribes the new loader to a
 * number of depth levels and then calls OnReset. OnReset and OnStop switch the chart to tick bars
 * at the configured interval when it is not already set that way. GetPriceRange builds the
 * vertical range from the price keys cached for each visible bar. CanDrawIn paints a time-axis
 * strip with minute labels and records label x-positions in Chart.BarsXCoord.
 */
using System;
using System.Linq;
using System.Collections.Concurrent;
using System.Collections.Generic;

using unvell.D2DLib;

using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using DataFeed;

namespace ChartRendering
{
    internal sealed class HeatmapOverlay : ChartPanel
	{
		#region Private members
		#endregion

		public HeatmapOverlay()
		{
			SetShowLabels(true);
        }

		public override void Attach(StockChartControl chart, DrawingObject2 series)
		{
			// Chart is assigned before the same-series check, so re-attaching the same series to
			// another chart still updates the chart reference.
			Chart = chart;

			// Re-attaching the current series stops here, so there is no second depth subscription
			// and no reset.
			if (series == Series)
			{
				return;
			}

			// OnStop runs while Series still points to the previous series, so its statistics
			// reset and subscription checks apply to that earlier loader.
			OnStop();
			Series = series;

			ChartDataLoader loader = series as ChartDataLoader;

			if (loader != null)
			{
				// Falls back to 10 depth levels when no heatmap parameters are available.
				int levels = GetHeatmapParameters()?.NumDOMLevels ?? 10;
				loader.SubscribeDepth(levels);
			}

			OnReset();
        }

        /// <summary>
        /// Stops silently as soon as the loader, its symbol, the chart's style table or the heatmap
        /// entry is missing, so a reset before full setup does nothing.
        /// </summary>
        public override void OnReset()
        {
            ChartDataLoader loader = Series as ChartDataLoader;
            if (loader == null)
            {
                return;
            }

            SymbolSelection symbol = loader.GetTextColor()?.SymbolSelection;
            if (symbol == null)
            {
                return;
            }

            if (Chart?.PriceStylesParameters == null)
            {
                return;
            }

            if (!Chart.PriceStylesParameters.TryGetValue(PriceStyleEnum.psHeatmap, out PriceStyleParameters priceStyleParameters))
            {
                priceStyleParameters = null;
            }

            HeatmapParameters heatmapParameters = priceStyleParameters as HeatmapParameters;
            if (heatmapParameters == null)
            {
                return;
            }

            // Example: a selection of Minute/1 with TimeframeTicks 100 gives true, and a new
            // selection is pushed. Tick with Interval 100 gives false, and the chart is left as it
            // is.
            bool needsTickSelection = loader.GetTextColor().Periodicity != Periodicity.Tick
                || loader.GetTextColor().Interval != heatmapParameters.TimeframeTicks;
            if (!needsTickSelection)
            {
                return;
            }

            // Asks for 1000 tick bars at the configured interval; DontRequestData is set on the
            // selection.
            ChartSelection selection = new ChartSelection(loader.GetTextColor())
            {
                BarsCount = 1000,
                Periodicity = Periodicity.Tick,
                Interval = heatmapParameters.TimeframeTicks,
                FilterData = false,
                DontRequestData = true
            };

            Chart?.SetChartSelection(selection);
        }

		/// <summary>
		/// Scrolls the view to the newest 16 bars. With 100 bars it shows 84 to 99; with 10 bars
		/// the first bar clamps to 0, showing 0 to 9.
		/// </summary>
		public override void OnDetach()
		{
            if (Chart == null)
            {
                return;
            }

            int barsCount = Chart.GetTotalBars();
            if (barsCount < 1)
            {
                return;
            }

            Chart.LastVisibleBarNumber = barsCount - 1;
            int firstBar = barsCount - 1 - 15;
            if (firstBar < 0)
            {
                firstBar = 0;
            }
            Chart.FirstVisibleBarNumber = firstBar;
        }

		public override void OnStart()
		{
			ChartDataLoader loader = Series as ChartDataLoader;

			if (loader != null)
			{
				// Calls Unsubscribe with false on the loader; nothing else is changed.
				loader.Unsubscribe(false);
			}
		}

		public override void OnStop()
		{
            // The volume statistics and thresholds are zeroed and the per-level history is
            // dropped, so they start empty for the next series.
            volumeDeviation = 0d;
            volumeRange.Average = 0d;
            regularThreshold = 0d;
            volumeRange.Threshold = 0d;
            significantThreshold = 0d;
            strongThreshold = 0d;

            heatmapHistoryByLevel = null;

            HeatmapParameters heatmapParameters = GetHeatmapParameters();
            if (heatmapParameters == null)
            {
                // With no configured parameters, the defaults of a new HeatmapParameters instance
                // drive the periodicity and depth checks below.
                heatmapParameters = new HeatmapParameters();
            }

            ChartDataLoader loader = Series as ChartDataLoader;
            if (loader == null || loader.GetTextColor() == null)
            {
                return;
            }

            if (loader.GetTextColor().Periodicity != Periodicity.Tick
                || loader.GetTextColor().Interval != heatmapParameters.TimeframeTicks)
            {
                // Periodicity is only changed on a mismatch, which avoids a needless reload when
                // the chart already uses the right tick interval.
                Chart?.ChangePeriodicity(Periodicity.Tick, heatmapParameters.TimeframeTicks);
            }

            if (loader.Level() != heatmapParameters.NumDOMLevels)
            {
                // Unsubscribing before SubscribeDepth replaces the current depth subscription.
                // This happens only when the subscribed level count differs from NumDOMLevels.
                loader.Unsubscribe(false);
                loader.SubscribeDepth(heatmapParameters.NumDOMLevels);
            }
		}

        public override void GetPriceRange(out double min, out double max)
        {
            // min and max stay NaN if an exception is thrown before any assignment, because the
            // catch block only reports the error.
            min = max = double.NaN;

            try
            {
                ChartDataLoader loader = Series as ChartDataLoader;
                if (loader == null
                    || Chart == null
                    || ((DrawingObject2)loader).ChartId() == null
                    || loader.LayoutsByVolume() == null
                    || loader.LayoutsByVolume().Count < 1
                    || loader.GetName() == null)
                {
                    base.GetPriceRange(out min, out max);
                    return;
                }

                BarSerie barSerie = loader.GetLineStyle();
                int barsCount = barSerie != null ? barSerie.Count : 0;

                if (!loader.IsActive
                    || barSerie == null
                    || barsCount < 1
                    || loader.LayoutsByVolume() == null
                    || loader.LayoutsByVolume().Count < 1)
                {
                    base.GetPriceRange(out min, out max);
                    return;
                }

                // This mutates chart state: a negative first visible bar is clamped to 0 before it
                // is used as the loop start.
                if (Chart.FirstVisibleBarNumber < 0)
                {
                    Chart.FirstVisibleBarNumber = 0;
                }

                // An exclusive bound, so LastVisibleBarNumber itself is included in the scan.
                int lastBar = Chart.LastVisibleBarNumber + 1;
                double high = double.NegativeInfinity;
                double low = double.PositiveInfinity;

                for (int ii = Chart.FirstVisibleBarNumber; ii < lastBar; ii++)
                {
                    // Bars with no dictionary entry or no value cache add nothing to the range.
                    if (!loader.LayoutsByVolume().TryGetValue(ii, out SmoothedValueCache item))
                    {
                        item = null;
                    }

                    if (item?.GetValueCache() == null)
                    {
                        continue;
                    }

                    // Only the keys (prices) of each bar's cache count toward high and low; the
                    // values are ignored.
                    foreach (KeyValuePair<double, double> level in item.GetValueCache())
                    {
                        if (DoubleUtil.IsValid(level.Key))
                        {
                            high = Math.Max(high, level.Key);
                            low = Math.Min(low, level.Key);
                        }
                    }
                }

                if (!DoubleUtil.IsValid(low) || !DoubleUtil.IsValid(high))
                {
                    base.GetPriceRange(out min, out max);
                    return;
                }

                // Tick size is taken at each bound's own price. Example: keys from 100.25 to
                // 101.00 with a 0.25 tick give a range of 100.00 to 101.25.
                double highTick = loader.GetName().GetTickSize(high);
                if (DoubleUtil.IsValid(highTick))
                {
                    high += highTick;
                }

                double lowTick = loader.GetName().GetTickSize(low);
                if (DoubleUtil.IsValid(lowTick))
                {
                    low -= lowTick;
                }

                min = low;
                max = high;
            }
            catch (Exception ex)
            {
                Chart?.ExceptionHandler(ex);
            }
        }

        /// <summary>
        /// Returns false without drawing for null graphics, an empty rectangle, a missing font, a
        /// non-loader series or zero bars. Otherwise it paints the background and top border,
        /// clamps the visible range to the existing bars and draws labels.
        /// </summary>
        public override bool CanDrawIn(D2DGraphics g, D2DRect r)
        {
            if (g == null)
            {
                return false;
            }

            if (r.Width <= 0f || r.Height <= 0f)
            {
                return false;
            }

            if (Chart?.Font == null)
            {
                return false;
            }

            ChartDataLoader loader = Series as ChartDataLoader;
            if (loader == null)
            {
                return false;
            }

            BarSerie barSerie = loader.GetLineStyle();
            int barsCount = barSerie != null ? barSerie.Count : 0;
            if (barsCount < 1)
            {
                return false;
            }

            g.FillRectangle(r, Chart.BackGradientTop);
            g.DrawLine(r.left, r.top, r.right, r.top, Chart.BorderPen, 1f,
                D2DDashStyle.Solid,
                D2DCapStyle.Flat,
                D2DCapStyle.Flat,
                D2DCapStyle.Round,
                D2DLineJoinStyle.Miter,
                null);

            if (Chart.FirstVisibleBarNumber < 0)
            {
                Chart.FirstVisibleBarNumber = 0;
            }

            if (Chart.LastVisibleBarNumber >= barsCount)
            {
                // Clamping both visible-bar bounds here changes the chart's own scroll state, not
                // just local values.
                Chart.LastVisibleBarNumber = barsCount - 1;
            }

            var visibleBars = Chart.LastVisibleBarNumber - Chart.FirstVisibleBarNumber + 1;
            if (visibleBars < 1)
            {
                return false;
            }

            Chart.BarsXCoord.Clear();
            // BarsXCoord is refilled with one zero per visible bar; only entries at label
            // positions are overwritten below.
            Chart.BarsXCoord.AddRange(new int[visibleBars]);

            // Example: PanelWidth 1000, right scale 60, left scale 0 and 47 visible bars give 940
            // / 47 = 20 pixels per bar.
            float barWidth = (float)(Chart.PanelWidth - Chart.RightScaleWidth - Chart.LeftScaleWidth) / (float)visibleBars;

            int localBarOnPriceAxis = 0;
            float XPixel = 0f;
            float rightXCoord = float.NegativeInfinity;
            int prevTimeBucket = -1;
            // The width is measured once from a fixed string and used as the width of every label.
            D2DSize textSize = Chart.MeasureText(g, TpoProfile.ResolveString(775985681, typeof(PriceStyleEnum), 8, null), Chart.Font);

            for (int barNum = Chart.FirstVisibleBarNumber; barNum <= Chart.LastVisibleBarNumber; barNum++)
            {
                // A label may only start past the end of the previous one plus 3 pixels of
                // padding. Bars under a label are skipped without reading their data.
                if (XPixel > rightXCoord)
                {
                    DateTime barDate = default(DateTime);
                    double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;
                    loader.GetLineStyle().GetBarItem(barNum, ref barDate, ref open, ref high, ref low, ref close, ref volume);

                    // Minute of the day. Example: 09:30:45 gives 570, so every bar in that minute
                    // shares one label.
                    int timeBucket = (int)Math.Floor(barDate.TimeOfDay.TotalMinutes);
                    if (timeBucket != prevTimeBucket)
                    {
                        string formattedLabel = barDate.ToString(CandlesPainter.DecodeString(3, null, 1539749276, 8));
                        var textPoint = new D2DRect(XPixel + 3f, r.top, textSize.width, r.Height);
                        g.DrawText(formattedLabel,
                            Chart.BorderPen,
                            Chart.Font,
                            textPoint,
                            DWriteTextAlignment.Leading,
                            DWriteParagraphAlignment.Center,
                            Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                            Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                            DWriteFontStretch.Normal,
                            DWriteWordWrapping.NoWrap,
                            DWriteTextOptions.Clip);
                        g.DrawLine(
                            XPixel,
                            r.top,
                            XPixel,
                            r.bottom,
                            Chart.BorderPen,
                            1f,
                            D2DDashStyle.Solid,
                            D2DCapStyle.Flat,
                            D2DCapStyle.Flat,
                            D2DCapStyle.Round,
                            D2DLineJoinStyle.Miter,
                            null);

                        prevTimeBucket = timeBucket;
                        // Sets where the next label may start: the label's left edge plus the
                        // measured width plus 3 pixels.
                        rightXCoord = XPixel + textSize.width + 3f;
                        // The index is incremented before the write, so the first label lands at
                        // index 1 and index 0 stays zero.
                        localBarOnPriceAxis++;

                        if (Chart.BarsXCoord.Count > localBarOnPriceAxis)
                        {
                            // textPoint.left - 3 equals XPixel, so this stores the rounded x of
                            // the label's vertical line.
                            Chart.BarsXCoord[localBarOnPriceAxis] = (int)Math.Round(textPoint.left - 3f);
                        }
                    }
                }

                // XPixel advances for every visible bar, labelled or not, so labels stay aligned
                // with bar positions.
                XPixel = XPixel + barWidth;
            }

            return true;
        }

    }
}
