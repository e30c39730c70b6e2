/*
 * Builds a TPO price profile from a list of bars, returning a PriceAggregator or null when the
 * bars, parameters or tick size are unusable. Each bar's price span is cut into tick-sized integer
 * levels, and each level's volume share goes into two stores on the aggregator: a per-period
 * PriceBar keyed by period and level, and a cross-period ShapeStyle keyed by level only. Periods
 * advance by elapsed minutes, and the period number picks the letter and palette colours. After
 * the loop, the earliest and latest cells are relabelled, the first periods set the
 * initial-balance bounds, and the aggregator's own helpers finish the total, median and expansion
 * steps.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace App.Charting
{
    internal sealed partial class TpoProfileBuilder : ChartLayer
    {
        private static PriceAggregator BuildProfile(List<BarInterface> bars,
            int startBar, CandleCursorHandler series,
            TPOParameters tpoParameters, double tickSize)
        {
            // The context is created before the guards, but nothing is stored in it until all of
            // them pass.
            var context = new ProfileContext();

            if (bars == null)
            {
                return null;
            }

            if (bars.Count < 1)
            {
                return null;
            }

            if (tpoParameters == null)
            {
                return null;
            }

            if (double.IsNaN(tickSize))
            {
                return null;
            }

            if (double.IsInfinity(tickSize))
            {
                return null;
            }

            // A tick size within double.Epsilon of zero is rejected because it is the divisor for
            // every price level below.
            if (Math.Abs(tickSize) < double.Epsilon)
            {
                return null;
            }

            string letters = tpoParameters.IsYZABCEnabled ? FallbackLabel : FirstLabel;
            // The first period lasts OpenRangeDurationInMin minutes, and every later period lasts
            // TpoTimeFrame minutes.
            int periodLength = tpoParameters.OpenRangeDurationInMin;
            int period = 0;

            context.Source = new PriceAggregator();
            context.Source.LowPrice(bars[0].Open);
            context.Source.PeriodLength(startBar);
            context.Source.Lookback(startBar + bars.Count);
            // OpenPrice and HighPrice start at opposite infinities so the first bar's low and high
            // replace them through Min and Max.
            context.Source.OpenPrice(double.PositiveInfinity);
            context.Source.HighPrice(double.NegativeInfinity);
            context.Source.StartTime(bars[0].Date);

            DateTime periodStart = context.Source.StartTime();
            DateTime sessionStart = periodStart;
            var openRange = new PriceRange(double.PositiveInfinity, double.NegativeInfinity);

            for (int i = 0; i < bars.Count; i++)
            {
                BarInterface bar = bars[i];
                DateTime barTime = bar.Date;
                double barHigh = bar.High;
                double barLow = bar.Low;
                double barVolume = bar.Volume;

                // The open range covers bars no more than OpenRangeDurationInMin minutes after the
                // first bar, measured from a fixed session start.
                if ((barTime - sessionStart).TotalMinutes <= tpoParameters.OpenRangeDurationInMin)
                {
                    openRange.Low(Math.Min(openRange.Low(), barLow));
                    openRange.High(Math.Max(openRange.High(), barHigh));
                }

                // OpenPrice holds the running minimum of bar lows and HighPrice the running
                // maximum of highs across all bars.
                context.Source.OpenPrice(Math.Min(context.Source.OpenPrice(), barLow));
                context.Source.HighPrice(Math.Max(context.Source.HighPrice(), barHigh));
                context.Source.EndTime(barTime);

                // A new period starts only when a bar is strictly more than periodLength minutes
                // past the current period start. That bar becomes the new start, so period lengths
                // are measured from actual bar times rather than a fixed grid.
                if ((barTime - periodStart).TotalMinutes > periodLength)
                {
                    periodLength = tpoParameters.TpoTimeFrame;
                    period++;
                    periodStart = barTime;
                }

                PriceBar lastBar = null;
                ShapeStyle lastStyle = null;
                // Prices map to integer levels by rounding to the nearest tick. For example, with
                // a 0.25 tick, a low of 100.12 gives 400.48, which rounds to level 400, and a high
                // of 100.5 gives level 402, so levelCount is 3.
                int lowLevel = (int)Math.Round(barLow / tickSize);
                int highLevel = (int)Math.Round(barHigh / tickSize);
                int levelCount = highLevel - lowLevel + 1;

                double volumePerLevel = 0d;
                double remainder = 0d;
                // With more than one level, the bar volume is spread evenly over the levels; any
                // remainder, clamped at zero, is added once to the top level after the loop. A
                // single-level bar adds its volume inside the loop instead.
                if (levelCount > 1)
                {
                    // In that example, a volume of 90 gives 30 per level, and the remainder is
                    // only the floating-point leftover.
                    volumePerLevel = barVolume / levelCount;
                    remainder = Math.Max(barVolume - volumePerLevel * levelCount, 0d);
                }
                else
                {
                    volumePerLevel = barVolume;
                }

                for (int level = lowLevel; level <= highLevel; level++)
                {
                    // AddOrUpdate with an updater that returns the existing value acts as
                    // get-or-add. The new dictionary argument is still built on every call and is
                    // discarded when the key already exists.
                    var periodLevels = context.Source.BarsByPeriod.AddOrUpdate(period,
                        new ConcurrentDictionary<int, PriceBar>(),
                        (key, existing) => existing);

                    var priceBar = periodLevels.AddOrUpdate(level, new PriceBar(), (key, existing) => existing);

                    // A cell's time span widens to include every bar that touches its level in
                    // this period.
                    if (barTime < priceBar.StartTime)
                    {
                        priceBar.StartTime = barTime;
                    }

                    if (barTime > priceBar.EndTime)
                    {
                        priceBar.EndTime = barTime;
                    }

                    priceBar.Rank = level;
                    // The cell's price band is rebuilt from the integer level, so Low and High are
                    // always exact tick multiples whatever the bar prices were.
                    priceBar.Low = level * tickSize;
                    priceBar.High = priceBar.Low + tickSize;
                    // Custom letter colour overrides the palettes. Otherwise the colour index
                    // wraps on the palette length, so colours repeat once the period count passes
                    // the palette size.
                    priceBar.Fill = tpoParameters.SpecificLetterColor == TPOParameters.SpecificLetterColorEnum.Custom
                        ? D2DColor.FromGDIColor(tpoParameters.LetterColor)
                        : FadedPalette[period % FadedPalette.Length];
                    priceBar.Highlight = tpoParameters.SpecificLetterColor == TPOParameters.SpecificLetterColorEnum.Custom
                        ? D2DColor.FromGDIColor(tpoParameters.LetterColor)
                        : BasePalette[period % BasePalette.Length];
                    // Letters cycle the same way, so period letters.Length reuses the first
                    // letter.
                    priceBar.Code = letters[period % letters.Length];
                    priceBar.Index = period;
                    // The level's per-level volume share is added on top of the cell's current
                    // Open value through ChartRendering.
                    priceBar.ChartRendering(priceBar.Open + volumePerLevel);
                    lastBar = priceBar;

                    // The ShapeStyle for a level is shared across all periods, so its Radius
                    // accumulates the volume of every bar at that price. Its colours end up set by
                    // whichever period touched it last.
                    var style = context.Source.LevelsByKey.AddOrUpdate(level, new ShapeStyle(), (key, existing) => existing);
                    style.Weight = level * tickSize;
                    style.Offset = style.Weight + tickSize;
                    style.Radius = style.Radius + volumePerLevel;
                    style.Stroke = tpoParameters.SpecificLetterColor == TPOParameters.SpecificLetterColorEnum.Custom
                        ? D2DColor.FromGDIColor(tpoParameters.LetterColor)
                        : FadedPalette[period % FadedPalette.Length];
                    style.Backdrop = tpoParameters.SpecificLetterColor == TPOParameters.SpecificLetterColorEnum.Custom
                        ? D2DColor.FromGDIColor(tpoParameters.LetterColor)
                        : BasePalette[period % BasePalette.Length];
                    style.Mode = level;
                    lastStyle = style;
                }

                // AverageValue receives the whole bar volume, remainder included, so it sums the
                // volume of all bars.
                context.Source.AverageValue(context.Source.AverageValue() + barVolume);

                // The remainder is added only to the top level touched by this bar. It stays zero
                // for single-level bars, whose whole volume was added inside the loop.
                if (lastBar != null)
                {
                    lastBar.ChartRendering(lastBar.Open + remainder);
                }

                if (lastStyle != null)
                {
                    lastStyle.Radius = lastStyle.Radius + remainder;
                }
            }

            // Index ends up as the total number of period-level cells across all periods.
            context.Source.Index(0);
            foreach (var pair in context.Source.BarsByPeriod)
            {
                context.Source.Index(context.Source.Index() + (pair.Value?.Count ?? 0));
            }

            context.Source.LeftMarker(openRange);

            // The open and close markers are applied after all cells are built, overriding those
            // two cells' letter and fill.
            var earliest = context.Source.EarliestBar();
            if (earliest != null)
            {
                earliest.Code = 'O';
                earliest.Fill = D2DColor.FromGDIColor(tpoParameters.OpenLetterColor);
            }

            var latest = context.Source.LatestBar();
            if (latest != null)
            {
                latest.Code = '#';
                latest.Fill = D2DColor.FromGDIColor(tpoParameters.ClosePriceColor);
            }

            context.Source.ClosePrice(bars[bars.Count - 1].Close);

            // The initial-balance bounds come from the lowest-numbered periods only, taking at
            // least one period even when InitialBalanceLettersCount is zero or negative.
            if (context.Source.BarsByPeriod.Count > 0)
            {
                var bounds = new PriceRange();
                bounds.High(double.NegativeInfinity);
                bounds.Low(double.PositiveInfinity);
                context.Source.Bounds(bounds);

                context.Precision = Math.Max(tpoParameters.InitialBalanceLettersCount, 1);

                foreach (int periodKey in context.Source.BarsByPeriod.Keys.OrderBy(key => key).Take(context.Precision))
                {
                    // Missing or empty periods are skipped, so the bounds can stay at their
                    // infinite start values if none qualify.
                    if (!context.Source.BarsByPeriod.TryGetValue(periodKey, out var levels) || levels == null || levels.Count <= 0)
                    {
                        continue;
                    }

                    double maxPrice = levels.Select(pair => pair.Value.High).Max();
                    double minPrice = levels.Select(pair => pair.Value.Low).Min();
                    context.Source.Bounds().High(Math.Max(context.Source.Bounds().High(), maxPrice));
                    context.Source.Bounds().Low(Math.Min(context.Source.Bounds().Low(), minPrice));
                }

                // The same range calculation runs for each of the three initial-balance
                // percentages to fill Lower, Center and Extent.
                Func<double, PriceRange> computeRange = context.ComputeRange;
                context.Source.Lower(computeRange((double)tpoParameters.InitialBalance1Percent));
                context.Source.Center(computeRange((double)tpoParameters.InitialBalance2Percent));
                context.Source.Extent(computeRange((double)tpoParameters.InitialBalance3Percent));
            }

            context.Source.VolumeTotal(context.Source.ComputeTotalVolume());

            // The three group indices from BuildLevelGroups feed both expansion passes. Spread is
            // assigned from the median price between the integer pass and the double pass.
            var levelGroups = context.Source.BuildLevelGroups(out int firstGroup, out int secondGroup, out int thirdGroup);
            context.Source.ExpandAroundCenterInt(levelGroups, firstGroup, secondGroup, thirdGroup, 0.7);

            context.Source.Spread(context.Source.ComputeMedianPrice());
            context.Source.ExpandAroundCenterDouble(levelGroups, firstGroup, secondGroup, thirdGroup, 0.7);

            return context.Source;
        }
    }
}
