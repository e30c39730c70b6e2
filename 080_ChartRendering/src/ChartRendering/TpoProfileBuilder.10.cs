/*
 * Builds a TPO-style price profile from a list of bars by cutting each bar's low-to-high span into
 * tick-sized levels. Each level gets a per-period bounds record and an all-period bin, and both
 * take an equal share of the bar's volume. Bars are grouped into periods: the first lasts the
 * opening-range duration and later ones last the TPO time frame. Each period's index picks its
 * letter and colors. After the loop, the method counts entries, marks the earliest and latest
 * levels, and builds an envelope and initial-balance intervals. The profile's own methods then
 * supply point of control, median and the value and volume areas.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using StockChartDX;

namespace ChartRendering
{
    internal sealed partial class TpoProfileBuilder : ChartPanel
    {
        private static VolumeProfileCalculator BuildProfile(List<BarInterface> bars, int firstBarIndex, ChartDataLoader loader, TPOParameters settings, double tickSize)
        {
            // The state carries the profile and the number of leading periods used for the
            // envelope, and its BuildProfile method later produces the initial-balance intervals.
            var state = new ProfileState();
            if (bars == null || bars.Count < 1 || settings == null)
                return null;
            // A tick size rejected by either helper check, or whose helper value falls below
            // double.Epsilon, returns null, because the level math below divides by tickSize.
            if (CursorController.IsInvalidValue(tickSize, 993, 'Ε') || !KagiChartPainter.IsInfiniteValue(tickSize, 5, 51))
                return null;
            if (ChartMath.AbsoluteOffset(tickSize, 'ˡ', 734) < double.Epsilon)
                return null;

            // The chosen letter string is cycled by period index modulo its length.
            string letters = settings.IsYZABCEnabled ? SecondaryKey : PrimaryKey;
            // Starting with the opening-range duration makes period 0 cover the opening range;
            // after the first switch every period uses TpoTimeFrame.
            var periodLength = settings.OpenRangeDurationInMin;
            var period = 0;
            state.Levels = new VolumeProfileCalculator();
            var profile = state.Levels;

            profile.SetOpenPrice(TpoProfile.GetBarOpen(bars[0], 296, 329));
            profile.SetFirstIndex(firstBarIndex);
            // The last index is one past the final bar.
            profile.SetLastIndex(firstBarIndex + bars.Count);
            // Low and high start at the opposite infinities so the first bar's values replace
            // them.
            profile.SetLow(double.PositiveInfinity);
            profile.SetHigh(double.NegativeInfinity);
            profile.SetLastUpdate(TironeLevelsDrawing.GetBarDate(bars[0], 'Β', 962));

            var periodStart = profile.LastUpdate();
            // The session start stays fixed at the first bar, while periodStart moves at each
            // period switch.
            var sessionStart = periodStart;
            var openingRange = new Interval(double.PositiveInfinity, double.NegativeInfinity);

            var time = default(DateTime);
            double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;

            for (var i = 0; i < bars.Count; i++)
            {
                ChartDataLoader.ReadBarValues(bars[i], ref time, ref open, ref high, ref low, ref close, ref volume, 11, 105);

                var elapsed = SeriesRenderer.GetTimeSpanBetween(time, sessionStart, 839, '\u0322');
                // Only bars within the opening-range duration of the session start update the
                // opening range, through the helper, with their low and high.
                if (LineRenderer.GetTotalMinutes(ref elapsed, 356, 'ĸ') <= settings.OpenRangeDurationInMin)
                {
                    openingRange.Start = SeriesBuilder.RoundToTick(openingRange.Start, low, 'ƨ', 415);
                    openingRange.End = SeriesBuilder.RoundToTick(openingRange.End, high, 'Τ', 914);
                }

                profile.SetLow(SeriesBuilder.RoundToTick(profile.Low(), low, 'Ø', 239));
                profile.SetHigh(SeriesBuilder.RoundToTick(profile.High(), high, 'Ȱ', 518));
                profile.SetEndTime(time);

                elapsed = SeriesRenderer.GetTimeSpanBetween(time, periodStart, 164, 'Á');
                // The comparison is strict, so with a 30-minute opening range and time frame, a
                // bar at minute 30 stays in period 0 and a bar at minute 31 starts period 1. Each
                // new period is measured from that bar's own time.
                if (LineRenderer.GetTotalMinutes(ref elapsed, 327, 'ě') > periodLength)
                {
                    periodLength = settings.TpoTimeFrame;
                    period++;
                    periodStart = time;
                }

                SeriesBounds lastBounds = null;
                ElementState lastBin = null;
                // Levels are prices divided by the tick and rounded. For example, low 100.00, high
                // 100.75 and tick 0.25 give levels 400 to 403, so levelCount is 4.
                var firstLevel = (int)OnPaintEventArgs.RoundValue(low / tickSize, 925, 948);
                var lastLevel = (int)OnPaintEventArgs.RoundValue(high / tickSize, 219, 242);
                var levelCount = lastLevel - firstLevel + 1;

                var volumePerLevel = 0d;
                var remainder = 0d;
                // A one-level bar puts all its volume on that level. Otherwise each level gets the
                // floor of the even share, and the leftover is kept as the remainder: volume 10
                // over 4 levels gives 2 each with remainder 2.
                if (levelCount <= 1)
                    volumePerLevel = volume;
                else
                {
                    volumePerLevel = Math.Floor(volume / levelCount);
                    remainder = SeriesBuilder.RoundToTick(volume - volumePerLevel * levelCount, 0d, 'ɚ', 620);
                }

                for (var level = firstLevel; level <= lastLevel; level++)
                {
                    // The outer map is keyed by period index, so one price level can hold separate
                    // bounds for each period it traded in.
                    var periodLevels = profile.LevelsByKey.AddOrUpdate(period, new ConcurrentDictionary<int, SeriesBounds>(), CachedDelegates.Instance.UpdateLevelMap);
                    if (periodLevels != null)
                    {
                        var bounds = periodLevels.AddOrUpdate(level, new SeriesBounds(), CachedDelegates.Instance.UpdateBounds);
                        if (bounds != null)
                        {
                            // Start and end times are adjusted per bar through the helper, so a
                            // level's time span can widen as later bars revisit it.
                            if (SupportResistanceZonesLengthExtensions.ShouldUpdateTime(time, bounds.EndTime(), 71, 32))
                                bounds.SetEndTime(time);
                            if (SupportResistanceZonesLengthExtensions.ShouldUpdateTime(time, bounds.StartTime(), 938, 962))
                                bounds.SetStartTime(time);

                            bounds.SetIndex(level);
                            // A level covers one tick, from level times tickSize up to one tick
                            // above.
                            bounds.SetLow(level * tickSize);
                            bounds.SetHigh(bounds.Low() + tickSize);
                            // Custom coloring uses the single LetterColor for every period.
                            // Otherwise the palettes are indexed by period modulo their length, so
                            // colors repeat once the periods outnumber the palette entries.
                            bounds.SetLetterColor(settings.SpecificLetterColor == TPOParameters.SpecificLetterColorEnum.Custom
                                ? TpoProfile.ToD2DColor(settings.LetterColor, 456, 399)
                                : DimmedPalette[period % DimmedPalette.Length]);
                            bounds.SetBackColor(settings.SpecificLetterColor == TPOParameters.SpecificLetterColorEnum.Custom
                                ? TpoProfile.ToD2DColor(settings.LetterColor, 779, 844)
                                : ChartPalette[period % ChartPalette.Length]);
                            bounds.SetLetter(ChartConstants.GetCharAt(letters, period % VolumeByPriceOverlay.GetStringLength(letters, 'Ɇ', 516), 110, 23));
                            bounds.SetPeriodIndex(period);
                            bounds.SetVolume(bounds.Volume() + volumePerLevel);
                            lastBounds = bounds;
                        }
                    }

                    // Bins are keyed by level alone, so they sum volume across all periods, unlike
                    // the per-period bounds.
                    var bin = profile.Bins.AddOrUpdate(level, new ElementState(), CachedDelegates.Instance.UpdateBin);
                    if (bin != null)
                    {
                        bin.Upper = level * tickSize;
                        bin.Lower = bin.Upper + tickSize;
                        bin.Step = bin.Step + volumePerLevel;
                        bin.Color = settings.SpecificLetterColor == TPOParameters.SpecificLetterColorEnum.Custom
                            ? TpoProfile.ToD2DColor(settings.LetterColor, 729, 670)
                            : DimmedPalette[period % DimmedPalette.Length];
                        bin.Tint = settings.SpecificLetterColor == TPOParameters.SpecificLetterColorEnum.Custom
                            ? TpoProfile.ToD2DColor(settings.LetterColor, 837, 770)
                            : ChartPalette[period % ChartPalette.Length];
                        bin.Index = level;
                        lastBin = bin;
                    }
                }

                // The profile weight adds the bar's full volume, including the remainder that the
                // even split leaves over.
                profile.SetWeight(profile.Weight() + volume);
                // The loop runs upward, so the remainder lands on the bar's top level. Each bar's
                // split volume therefore adds back up to its total.
                if (lastBounds != null)
                    lastBounds.SetVolume(lastBounds.Volume() + remainder);
                if (lastBin != null)
                    lastBin.Step = lastBin.Step + remainder;
            }

            // The trade count becomes the number of period-level entries, summed over all periods.
            profile.SetTradeCount(0);
            foreach (var pair in profile.LevelsByKey)
                profile.SetTradeCount(profile.TradeCount() + (pair.Value?.Count ?? 0));

            profile.SetPeriod(openingRange);

            // The earliest level is relabelled 'O' with the open color, and the latest level is
            // relabelled '#' with the close-price color, overriding their period letters.
            var earliest = profile.GetEarliestLevel();
            if (earliest != null)
            {
                earliest.SetLetter('O');
                earliest.SetLetterColor(TpoProfile.ToD2DColor(settings.OpenLetterColor, 216, 159));
            }

            if (profile.GetLatestLevel() is SeriesBounds latest)
            {
                latest.SetLetter('#');
                latest.SetLetterColor(TpoProfile.ToD2DColor(settings.ClosePriceColor, 622, 553));
            }

            profile.SetClosePrice(OnTextMessageEventArgs.GetBarClose(bars[bars.Count - 1], '˟', 'ʫ'));

            // The envelope and initial balances are computed only when at least one period exists;
            // otherwise they are left unset.
            if (profile.LevelsByKey.Count > 0)
            {
                profile.SetEnvelope(new Interval { End = double.NegativeInfinity, Start = double.PositiveInfinity });
                // The helper combines InitialBalanceLettersCount with 1 to give the number of
                // leading periods that the envelope spans.
                state.ValueAreaPercent = OnMouseMoveEventArgs.GetLarger(settings.InitialBalanceLettersCount, 1, 384, 462);

                // Periods are taken in key order, and the envelope widens to the highest upper and
                // lowest lower price among their levels. Empty or missing period maps are skipped.
                foreach (var key in profile.LevelsByKey.Keys.OrderBy(CachedDelegates.Instance.SelectKey).Take(state.ValueAreaPercent))
                {
                    if (!profile.LevelsByKey.TryGetValue(key, out var periodLevels) || periodLevels == null || periodLevels.Count <= 0)
                        continue;

                    var upper = periodLevels.Select(CachedDelegates.Instance.SelectUpperPrice).Max();
                    var lower = periodLevels.Select(CachedDelegates.Instance.SelectLowerPrice).Min();
                    profile.Envelope().End = Math.Max(profile.Envelope().End, upper);
                    profile.Envelope().Start = Math.Min(profile.Envelope().Start, lower);
                }

                // The three initial-balance intervals are produced by the state's method from the
                // three configured percentages.
                Func<double, Interval> initialBalance = state.BuildProfile;
                profile.SetInitialBalance1(initialBalance((double)settings.InitialBalance1Percent));
                profile.SetInitialBalance2(initialBalance((double)settings.InitialBalance2Percent));
                profile.SetInitialBalance3(initialBalance((double)settings.InitialBalance3Percent));
            }

            // The point of control is set first, and the level groups and their three outputs then
            // feed the value-area and volume-area passes, both at a 0.7 fraction.
            profile.SetPointOfControl(profile.GetPointOfControlPrice());
            var groups = profile.BuildLevelGroups(out var first, out var second, out var third) as ConcurrentDictionary<int, ConcurrentDictionary<int, SeriesBounds>>;
            profile.DistributeValueArea(groups, first, second, third, 0.7);
            profile.SetMedianPrice(profile.GetMedianPrice());
            profile.DistributeVolumeArea(groups, first, second, third, 0.7);
            return profile;
        }
    }
}
