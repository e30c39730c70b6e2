/*
 * Builds a per-period, per-price-level profile from a list of bars and returns it as a PageCache2,
 * or null when the inputs or the price interval are unusable. Each bar is assigned to a time
 * period and to integer price levels (price divided by the interval). Its volume is spread over
 * one PlotBox per period and level in pages, and one PlotSettings per level in bars. An open range
 * is tracked over the first OpenRangeDurationInMin units of the session. After the loop, the
 * oldest and newest boxes are relabeled, an extent is taken over the first periods, and the
 * derived ranges, levels and bands are computed in a fixed order on the filled cache.
 */
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;
using StockChartDX.Resources;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Charting
{
    internal sealed partial class ChartTooltipProvider : SeriesIndicator
    {
        /// <summary>
        /// Builds the TPO (Time Price Opportunity) profile for the specified bars.
        /// </summary>
        /// <param name="bars">Input bars.</param>
        /// <param name="beg">Index of the first bar.</param>
        /// <param name="indicator">The owning indicator.</param>
        /// <param name="parameters">The TPO parameters.</param>
        /// <param name="actualPriceInterval">The price interval.</param>
        /// <returns>Result of the TPO profile calculation.</returns>
        private static PageCache2 BuildProfile(List<BarInterface> bars, int beg, AverageTrueRangeIndicator indicator, TPOParameters parameters, double actualPriceInterval)
        {
            // state carries the cache under construction; its BuildRange method is used later as
            // the builder for the three initial ranges.
            var state = new ProfileBuildState();

            // Every price is divided by actualPriceInterval to find its level, so the interval
            // must be finite and nonzero; any failed check returns null rather than an empty
            // cache.
            if (bars == null || bars.Count < 1 || parameters == null
                || VolumeOverlayParameters.IsInvalidValue(actualPriceInterval, 377, 294)
                || OnExceptionEventArgs.IsInfiniteValue(actualPriceInterval, 737, 'ʪ')
                || MathHelpers.Abs(actualPriceInterval, 231, 253) < double.Epsilon)
                return null;

            // The chosen label string supplies one marker letter per period, wrapping around when
            // periods outnumber letters.
            string letters = parameters.IsYZABCEnabled ? AlternateLabel : PrimaryLabel;
            // The first period lasts the open range duration; once it closes, timeInterval
            // switches to TpoTimeFrame for every later period.
            int timeInterval = parameters.OpenRangeDurationInMin;
            int period = 0;

            state.Prices = new PageCache2();
            state.Prices.Close = ITextEditorControl.GetOpenPrice<BarInterface>(bars[0], 'Ͻ', 'Ψ');
            // PageIndex and Depth span absolute bar indices, e.g. beg 50 with 20 bars gives 50 and
            // 70.
            state.Prices.PageIndex = beg;
            state.Prices.Depth = beg + bars.Count;
            // Weight and High start at the infinities so the first bar's low and high take over
            // when folded in.
            state.Prices.Weight = double.PositiveInfinity;
            state.Prices.High = double.NegativeInfinity;
            state.Prices.LoadedAt = ColoredAreaDataExtensions.GetBarDate<BarInterface>(bars[0], '\u0382', 'Ί');

            DateTime timeOnLastLevel = state.Prices.LoadedAt;
            // sessionStart stays at the first bar's time for the open range test, while
            // timeOnLastLevel moves forward at each new period.
            DateTime sessionStart = timeOnLastLevel;
            // Upper is folded with each bar's low and Lower with its high, so they start at the
            // opposite infinities.
            var openRange = new EquiVolumeShadowModel(double.PositiveInfinity, double.NegativeInfinity);

            // These locals are reused across iterations and filled by reference for each bar.
            DateTime barTime = default(DateTime);
            double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;

            for (int i = 0; i < bars.Count; ++i)
            {
                PointAndFigureParameters.ExtractBarValues<BarInterface>(bars[i], ref barTime, ref open, ref high, ref low, ref close, ref volume, 258, 346);

                TimeSpan elapsed = Images.GetTimeSpanBetween(barTime, sessionStart, 1006, 995);
                // Only bars within the open range duration of the first bar contribute to
                // openRange.
                if (QuadrantLinesSeries.TimeSpanToUnit(ref elapsed, 'Ϟ', 1017) <= parameters.OpenRangeDurationInMin)
                {
                    openRange.SetUpper(OnFlatOpenPositionArgs.SelectMathResult(openRange.GetUpper(), low, 850, 866));
                    openRange.SetLower(RectangleTool.ClampMax(openRange.GetLower(), high, 37, '9'));
                }

                state.Prices.Weight = OnFlatOpenPositionArgs.SelectMathResult(state.Prices.Weight, low, 1005, 989);
                state.Prices.High = RectangleTool.ClampMax(state.Prices.High, high, 273, 'č');
                // LastAccess ends as the time of the last bar.
                state.Prices.LastAccess = barTime;

                elapsed = Images.GetTimeSpanBetween(barTime, timeOnLastLevel, 978, 991);
                // With an open range of 30 and a TPO frame of 30, a bar 31 units after the first
                // starts period 1, and later periods are measured from that bar.
                if (QuadrantLinesSeries.TimeSpanToUnit(ref elapsed, 'ʷ', 656) > timeInterval)
                {
                    timeInterval = parameters.TpoTimeFrame;
                    period++;
                    timeOnLastLevel = barTime;
                }

                PlotBox lastBox = null;
                PlotSettings lastSettings = null;
                // For example, with interval 0.25, if rounding gives levels 400 and 402,
                // levelCount is 3 and a volume of 900 credits 300 to each level.
                int lowLevel = (int)OhlcSeriesPainter.RoundValue(low / actualPriceInterval, 'ʗ', 704);
                int highLevel = (int)OhlcSeriesPainter.RoundValue(high / actualPriceInterval, 'Μ', 971);
                int levelCount = highLevel - lowLevel + 1;

                double volumePerLevel = 0d;
                // Volume is credited per level here. A bar spanning a single level credits its
                // whole volume to that level; a bar spanning several levels spreads it evenly.
                if (levelCount <= 1)
                    volumePerLevel = volume;
                else
                    volumePerLevel = volume / levelCount;

                // The remainder is added after the level loop to the topmost level reached.
                double remainder = RectangleTool.ClampMax(volume - volumePerLevel * levelCount, 0d, 609, 'ɽ');

                for (int level = lowLevel; level <= highLevel; level++)
                {
                    // Columns are keyed by period; AddOrUpdate returns the existing column when
                    // one is present, so earlier boxes are kept.
                    var column = state.Prices.pages.AddOrUpdate(period, new ConcurrentDictionary<int, PlotBox>(), (key, existing) => existing);

                    var box = column.AddOrUpdate(level, new PlotBox(), (key, existing) => existing);
                    if (box != null)
                    {
                        // The box's start and end times widen to cover every bar that touched it.
                        if (OnItemMouseEventArgs.CompareDates(barTime, box.StartTime(), 557, 'Ȣ'))
                            box.StartTime(barTime);

                        if (VolumeByPriceParameters.BarColoringEnumExtensions.IsAfter(barTime, box.EndTime(), 503, 510))
                            box.EndTime(barTime);

                        box.Position(level);
                        box.Minimum(level * actualPriceInterval);
                        box.Maximum(box.Minimum() + actualPriceInterval);
                        // Colors come from LetterColor when Custom is chosen; otherwise the
                        // palettes cycle by period.
                        box.Background(parameters.SpecificLetterColor == TPOParameters.SpecificLetterColorEnum.Custom
                            ? AverageTrueRangeIndicator.ConvertColor(parameters.LetterColor, 'Ǭ', 477)
                            : DefaultFillPalette[period % DefaultFillPalette.Length]);
                        box.BorderColor(parameters.SpecificLetterColor == TPOParameters.SpecificLetterColorEnum.Custom
                            ? AverageTrueRangeIndicator.ConvertColor(parameters.LetterColor, 'ʳ', 642)
                            : DefaultOutlinePalette[period % DefaultOutlinePalette.Length]);
                        // The marker is the letter at period modulo the label length, e.g. period
                        // 27 with 26 letters uses index 1.
                        box.Marker(ICandleColorsParametersExtensions.ReadCharAt<string>(letters, period % PriceRange.GetTextLength<string>(letters, 465, 452), 436, 386));
                        // Count stores the period number rather than a tally.
                        box.Count(period);
                        // Scale accumulates the volume credited to this period and level.
                        box.Scale(box.Scale() + volumePerLevel);

                        lastBox = box;
                    }

                    // Settings are keyed by level alone, so they aggregate volume from all periods
                    // at that price.
                    var settings = state.Prices.bars.AddOrUpdate(level, new PlotSettings(), (key, existing) => existing);
                    if (settings != null)
                    {
                        settings.Threshold(level * actualPriceInterval);
                        settings.Lower(settings.Minimum() + actualPriceInterval);
                        settings.Weight(settings.Spacing() + volumePerLevel);
                        settings.Color(parameters.SpecificLetterColor == TPOParameters.SpecificLetterColorEnum.Custom
                            ? AverageTrueRangeIndicator.ConvertColor(parameters.LetterColor, 'ϴ', 965)
                            : DefaultFillPalette[period % DefaultFillPalette.Length]);
                        settings.BrushColor(parameters.SpecificLetterColor == TPOParameters.SpecificLetterColorEnum.Custom
                            ? AverageTrueRangeIndicator.ConvertColor(parameters.LetterColor, 'Ζ', 935)
                            : DefaultOutlinePalette[period % DefaultOutlinePalette.Length]);
                        settings.Period(level);

                        lastSettings = settings;
                    }
                }

                // Bias totals the full volume of every bar.
                state.Prices.Bias += volume;

                // The level loop ascends, so lastBox and lastSettings belong to the highest level
                // of this bar.
                if (lastBox != null)
                    lastBox.Scale(lastBox.Scale() + remainder);

                if (lastSettings != null)
                    lastSettings.Weight(lastSettings.Spacing() + remainder);
            }

            // HitCount is the number of boxes across all periods.
            state.Prices.HitCount = 0;
            foreach (var page in state.Prices.pages)
                state.Prices.HitCount += page.Value?.Count ?? 0;

            state.Prices.Window = openRange;

            // The oldest and newest boxes get fixed markers and colors that replace their period
            // letter and palette color.
            var oldest = state.Prices.FindOldestPage();
            if (oldest != null)
            {
                oldest.Marker('O');
                oldest.Background(AverageTrueRangeIndicator.ConvertColor(parameters.OpenLetterColor, 'ǟ', 494));
            }

            var newest = state.Prices.FindNewestPage();
            if (newest != null)
            {
                newest.Marker('#');
                newest.Background(AverageTrueRangeIndicator.ConvertColor(parameters.ClosePriceColor, 'Z', 107));
            }

            // Open receives the last bar's close price.
            state.Prices.Open = ChartStateRecord.GetClosePrice<BarInterface>(bars[bars.Count - 1], 471, 456);

            if (state.Prices.pages.Count > 0)
            {
                var extent = new EquiVolumeShadowModel();
                extent.SetLower(double.NegativeInfinity);
                extent.SetUpper(double.PositiveInfinity);
                state.Prices.Extent = extent;

                // Scale sets how many initial periods feed the extent.
                state.Scale = DepthLevel.ClampValue(parameters.InitialBalanceLettersCount, 1, 479, 448);

                // Period keys are sorted ascending so the earliest periods are taken.
                var keys = state.Prices.pages.Keys.OrderBy(x => x).Take(state.Scale);

                foreach (var key in keys)
                {
                    ConcurrentDictionary<int, PlotBox> column;

                    if (!state.Prices.pages.TryGetValue(key, out column))
                        continue;

                    if (column == null || column.Count <= 0)
                        continue;

                    // Across these periods, the extent lower bound becomes the largest column
                    // maximum and the upper bound the smallest column minimum.
                    double max = column.Select<KeyValuePair<int, PlotBox>, double>(DelegateCache.Instance.GetMax).Max();
                    double min = column.Select<KeyValuePair<int, PlotBox>, double>(DelegateCache.Instance.GetMin).Min();

                    state.Prices.Extent.SetLower(Math.Max(state.Prices.Extent.GetLower(), max));
                    state.Prices.Extent.SetUpper(Math.Min(state.Prices.Extent.GetUpper(), min));
                }

                // The same builder is applied to each of the three configured percentages.
                Func<double, EquiVolumeShadowModel> getValueArea = state.BuildRange;

                state.Prices.Anchor = getValueArea(parameters.InitialBalance1Percent);
                state.Prices.Leader = getValueArea(parameters.InitialBalance2Percent);
                state.Prices.Selection = getValueArea(parameters.InitialBalance3Percent);
            }

            // This runs after the loop, on the fully filled cache.
            state.Prices.Volume = state.Prices.GetWeightedPrice();

            int first, second, third;
            // GroupPages yields the groups and three indices that both ComputeLevels and
            // ComputeBands take, along with the same 0.7 factor.
            var groups = state.Prices.GroupPages(out first, out second, out third);
            state.Prices.ComputeLevels(groups, first, second, third, 0.7);

            // The point of control by volume is taken between the value area by letters and the one by volume.
            state.Prices.Score = state.Prices.GetVolumePrice();
            state.Prices.ComputeBands(groups, first, second, third, 0.7);

            return state.Prices;
        }
    }
}
