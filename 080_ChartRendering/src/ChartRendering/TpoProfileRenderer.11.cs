/*
 * Builds a TPO-style price profile from a list of bars and returns it as a SeriesCache, or null
 * when the bars, parameters or tick size fail the opening checks. Each bar is first assigned to a
 * time period. It is then split into tick-sized price levels, and each level updates two things: a
 * letter entry keyed by period and level, and an entry for that level across all periods, with the
 * bar's volume shared between its levels. The running low and high, open range and total volume
 * build up on profile.levels. After the loop the method counts letters and marks the first and
 * last entries, then derives the initial balance range from the earliest periods and runs the
 * grouping and projection steps.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using unvell.D2DLib;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using StockChartDX.PriceStyles.Settings.Interfaces;

namespace ChartRendering
{
    internal sealed partial class TpoProfileRenderer : ChartElement
    {
        private static SeriesCache BuildTpoProfile(List<BarInterface> bars, int startIndex, ChartPanelRenderer panel, TPOParameters parameters, double tickSize)
        {
            string letters;
            int periodMinutes;
            int periodIndex;
            DateTime periodStart, sessionStart;
            DoubleRange openRange;
            BarSeriesView openEntry, closeEntry;
            ConcurrentDictionary<int, ConcurrentDictionary<int, BarSeriesView>> groups;
            int groupFirst = 0, groupLast = 0, groupSize = 0;
            int barIndex;
            DateTime barTime = default(DateTime);
            double open = 0, high = 0, low = 0, close = 0, volume = 0;
            BarSeriesView lastLetter;
            LineSeriesView lastLevel;
            int lowLevel, highLevel, levelCount;
            double volumePerLevel, remainder;
            TimeSpan elapsed;
            int level;
            ConcurrentDictionary<int, BarSeriesView> periodEntries;
            BarSeriesView entry;
            LineSeriesView levelView;
            Func<double, DoubleRange> rangeBuilder;
            ConcurrentDictionary<int, BarSeriesView> entries;
            double maxValue, minValue;
            var profile = new ProfileContext();
            if(bars != null)
            {
                if(bars.Count < 1)
                {
                    return null;
                }

                if(parameters == null)
                {
                    return null;
                }

                // Each of the next three tick-size checks returns null on its own. The last one
                // stops a near-zero tick size from reaching the divisions by tickSize in the bar
                // loop.
                if(OnPanelsIndexesChangedArgs.Ⴀ(tickSize, 415, 'Ƃ'))
                {
                    return null;
                }

                if(ICandleColorsParametersExtensions.Ⴄ(tickSize, 'Ě', 284))
                {
                    return null;
                }

                if(FibonacciRetracementTool.AbsoluteValue(tickSize, 732, '˟') < double.Epsilon)
                {
                    return null;
                }

                // The chosen letter set is indexed by periodIndex later, so the same string gives
                // the letters for every period.
                letters = parameters.IsYZABCEnabled ? SecondaryLetters : PrimaryLetters;
                periodMinutes = parameters.OpenRangeDurationInMin;
                periodIndex = 0;
                profile.levels = new SeriesCache();
                profile.levels.ႰႳ(HeatmapParameters.ႥႠ<BarInterface>(bars[0], 'Ǆ', 429));
                // The end value is one past the last bar, for example startIndex 10 with 5 bars
                // gives 15.
                profile.levels.ႰႭ(startIndex);
                profile.levels.ႰႰ(startIndex + bars.Count);
                // Seeding low with positive infinity and high with negative infinity lets the
                // first bar's low and high replace them.
                profile.levels.ႰႠ(double.PositiveInfinity);
                profile.levels.ႰႤ(double.NegativeInfinity);
                profile.levels.ႰႥ(ThreeLineBreakParameters.Ⴗ<BarInterface>(bars[0], 'ɵ', 639));
                // The period clock and the session clock both start from the cache's LastUpdate
                // value, so period 0 and the open range begin together.
                periodStart = profile.levels.LastUpdate();
                sessionStart = periodStart;
                openRange = new DoubleRange(double.PositiveInfinity, double.NegativeInfinity);
                barIndex = 0;
                while(barIndex < bars.Count)
                {
                    // Fills barTime and the OHLCV locals from the current bar through ref
                    // parameters.
                    IndicatorLayer.ႨႨ<BarInterface>(bars[barIndex], ref barTime, ref open, ref high, ref low, ref close, ref volume, 148, '\u009C');
                    elapsed = RectangleTool.DateDifference(barTime, sessionStart, 390, 'ƪ');
                    // This uses <= while the period split below uses >. With a 30-minute duration,
                    // a bar measured at 30 is still inside the open range and in period 0, and a
                    // bar at 31 moves to period 1 and leaves the open range.
                    if(DateRounding.Ⴀ(ref elapsed, 410, 466) <= parameters.OpenRangeDurationInMin)
                    {
                        openRange.Start(ChartRenderer.MinimumOf(openRange.Start(), low, 317, 'Ū'));
                        openRange.End(HeikinAshiParameters.ႳႳ(openRange.End(), high, 83, 50));
                    }

                    profile.levels.ႰႠ(ChartRenderer.MinimumOf(profile.levels.Low(), low, 946, 'ϥ'));
                    profile.levels.ႰႤ(HeikinAshiParameters.ႳႳ(profile.levels.High(), high, 896, 993));
                    profile.levels.ႰႣ(barTime);
                    elapsed = RectangleTool.DateDifference(barTime, periodStart, 185, '\u0095');
                    // A new period starts from the first bar past the limit, and periodStart moves
                    // to that bar's time. A gap spanning several periods still advances
                    // periodIndex by only one.
                    if(DateRounding.Ⴀ(ref elapsed, 187, 243) > periodMinutes)
                    {
                        periodMinutes = parameters.TpoTimeFrame;
                        periodIndex += 1;
                        periodStart = barTime;
                    }

                    // These are cleared for every bar so the remainder below is only added to
                    // entries touched by the current bar.
                    lastLetter = null;
                    lastLevel = null;
                    lowLevel = (int)MathHelpers.Ⴀ(low / tickSize, 938, 1000);
                    highLevel = (int)MathHelpers.Ⴀ(high / tickSize, 1011, 945);
                    // For example, lowLevel 400 and highLevel 402 give 3 levels, so a volume of 90
                    // puts 30 on each.
                    levelCount = highLevel - lowLevel + 1;
                    // A multi-level bar spreads its volume evenly over the levels it touches; any
                    // remainder, clamped at zero, goes to the last level touched. A
                    // single-level bar puts its volume on that level directly.
                    volumePerLevel = 0;
                    remainder = 0;
                    if(levelCount > 1)
                    {
                        volumePerLevel = volume / levelCount;
                        remainder = HeikinAshiParameters.ႳႳ(volume - volumePerLevel * levelCount, 0.0, 783, 878);
                    }
                    else
                    {
                        volumePerLevel = volume;
                    }

                    level = lowLevel;
                    while(level <= highLevel)
                    {
                        // Gets or creates the period's dictionary of letter entries, keyed by
                        // level, using the update selector to handle a period that is already
                        // present.
                        periodEntries = profile.levels.EntriesByKey.AddOrUpdate(periodIndex, new ConcurrentDictionary<int, BarSeriesView>(), Selectors.DictionaryPassthrough ?? (Selectors.DictionaryPassthrough = Selectors.Instance.PassDictionary));
                        if(periodEntries != null)
                        {
                            entry = periodEntries.AddOrUpdate(level, new BarSeriesView(), Selectors.EntryPassthrough ?? (Selectors.EntryPassthrough = Selectors.Instance.PassEntry));
                            if(entry != null)
                            {
                                // Widens the entry's time span when a later bar of the same period
                                // lands on the same level.
                                if(LineSegment.IsEarlier(barTime, entry.StartTime(), 'ĸ', 361))
                                {
                                    entry.StartTime(barTime);
                                }

                                if(CustomCursors.ႠႠ(barTime, entry.EndTime(), 130, 'é'))
                                {
                                    entry.EndTime(barTime);
                                }

                                // The entry's price bounds come from the level index and are one
                                // tick apart, starting at level * tickSize.
                                entry.Period(level);
                                entry.High(level * tickSize);
                                entry.Low(entry.High() + tickSize);
                                // With the Custom setting every letter uses LetterColor; otherwise
                                // the palettes are cycled by period, so colours repeat once
                                // periodIndex passes the palette length.
                                entry.FillColor(parameters.SpecificLetterColor == TPOParameters.SpecificLetterColorEnum.Custom ? KagiSeriesRenderer.ToD2DColor(parameters.LetterColor, 'Ȥ', 'ȷ') : BlendedColors[periodIndex % BlendedColors.Length]);
                                entry.LineColor(parameters.SpecificLetterColor == TPOParameters.SpecificLetterColorEnum.Custom ? KagiSeriesRenderer.ToD2DColor(parameters.LetterColor, 'ȍ', 'Ȟ') : DefaultLetterOutlineColors[periodIndex % DefaultLetterOutlineColors.Length]);
                                // Letters wrap in the same way: with a 26-letter set, period 26
                                // reuses the first letter.
                                entry.Code(EquiVolumeRenderer2.CharAt<string>(letters, periodIndex % ChartIndicator.GetStringLength<string>(letters, 914, '΄'), 409, 'ƌ'));
                                entry.Index(periodIndex);
                                // Volume builds up across every bar of the same period that
                                // touches this level.
                                entry.Volume(entry.Volume() + volumePerLevel);
                                lastLetter = entry;
                            }
                        }

                        // This entry covers the level across all periods; its colours are
                        // overwritten on each visit, so the last period to touch the level sets
                        // them.
                        levelView = profile.levels.Bars.AddOrUpdate(level, new LineSeriesView(), Selectors.ValuePassthrough ?? (Selectors.ValuePassthrough = Selectors.Instance.PassValue));
                        if(levelView != null)
                        {
                            levelView.Minimum(level * tickSize);
                            levelView.Maximum(levelView.Minimum() + tickSize);
                            levelView.Offset(levelView.Offset() + volumePerLevel);
                            levelView.Color(parameters.SpecificLetterColor == TPOParameters.SpecificLetterColorEnum.Custom ? KagiSeriesRenderer.ToD2DColor(parameters.LetterColor, 'ˢ', '˱') : BlendedColors[periodIndex % BlendedColors.Length]);
                            levelView.StrokeColor(parameters.SpecificLetterColor == TPOParameters.SpecificLetterColorEnum.Custom ? KagiSeriesRenderer.ToD2DColor(parameters.LetterColor, 'ɤ', 'ɷ') : DefaultLetterOutlineColors[periodIndex % DefaultLetterOutlineColors.Length]);
                            levelView.Level(level);
                            lastLevel = levelView;
                        }

                        level += 1;
                    }

                    SeriesCache cache = profile.levels;
                    // Adds the bar's full volume, remainder included, to the cache total read
                    // through Span().
                    cache.ႣႰ(cache.Span() + volume);
                    if(lastLetter != null)
                    {
                        // Both last entries belong to highLevel, the final level visited by the
                        // inner loop.
                        lastLetter.Volume(lastLetter.Volume() + remainder);
                    }

                    if(lastLevel != null)
                    {
                        lastLevel.Offset(lastLevel.Offset() + remainder);
                    }

                    barIndex += 1;
                }

                // Resets the value read by Slot() and then sums the letter counts of all periods,
                // giving the total number of letter cells.
                profile.levels.ႰႨ(0);
                foreach(var pair in profile.levels.EntriesByKey)
                {
                    SeriesCache slotCache = profile.levels;
                    slotCache.ႰႨ(slotCache.Slot() + (pair.Value?.Count ?? 0));
                }

                profile.levels.ႰႼ(openRange);
                openEntry = (BarSeriesView)profile.levels.EarliestEntry();
                if(openEntry != null)
                {
                    // When EarliestEntry and LatestEntry return the same entry, the '#' marking
                    // wins because it is applied second.
                    openEntry.Code('O');
                    openEntry.FillColor(KagiSeriesRenderer.ToD2DColor(parameters.OpenLetterColor, 'č', 'Ğ'));
                }

                closeEntry = (BarSeriesView)profile.levels.LatestEntry();
                if(closeEntry != null)
                {
                    closeEntry.Code('#');
                    closeEntry.FillColor(KagiSeriesRenderer.ToD2DColor(parameters.ClosePriceColor, '\u0344', '͗'));
                }

                profile.levels.ႥႭ(AreaSeriesIdentifier.Ⴐ<BarInterface>(bars[bars.Count - 1], 383, 288));
                if(profile.levels.EntriesByKey.Count > 0)
                {
                    SeriesCache balanceCache = profile.levels;
                    // The range starts inverted, with Start at positive infinity and End at
                    // negative infinity, so the first period's values set it.
                    DoubleRange balanceRange = new DoubleRange();
                    balanceRange.End(double.NegativeInfinity);
                    balanceRange.Start(double.PositiveInfinity);
                    balanceCache.ႰႷ(balanceRange);
                    // The result is used as the number of periods taken into the initial balance.
                    profile.percent = BarSeriesView.MaxOfPair(parameters.InitialBalanceLettersCount, 1, 17, 68);
                    // Only the first profile.percent keys are used, in the order given by the
                    // PassInt selector; if there are fewer periods than that, all of them are
                    // used.
                    foreach(int key in profile.levels.EntriesByKey.Keys.OrderBy(Selectors.IntPassthrough ?? (Selectors.IntPassthrough = Selectors.Instance.PassInt)).Take(profile.percent))
                    {
                        if(!profile.levels.EntriesByKey.TryGetValue(key, out entries))
                        {
                            entries = null;
                        }

                        if(entries != null)
                        {
                            if(entries.Count > 0)
                            {
                                // The selection's End widens by the largest value from ReadEntryA,
                                // and its Start narrows by the smallest value from ReadEntryB,
                                // across each selected period's entries.
                                maxValue = entries.Select(Selectors.EntryWeightA ?? (Selectors.EntryWeightA = Selectors.Instance.ReadEntryA)).Max();
                                minValue = entries.Select(Selectors.EntryWeightB ?? (Selectors.EntryWeightB = Selectors.Instance.ReadEntryB)).Min();
                                profile.levels.Selection().End(Math.Max(profile.levels.Selection().End(), maxValue));
                                profile.levels.Selection().Start(Math.Min(profile.levels.Selection().Start(), minValue));
                            }
                        }
                    }

                    rangeBuilder = profile.BuildRange;
                    // The three initial-balance percentages each go through BuildRange, and each
                    // result is stored separately on the cache.
                    profile.levels.ႥႷ(rangeBuilder.Invoke((double)parameters.InitialBalance1Percent));
                    profile.levels.ႥႳ(rangeBuilder.Invoke((double)parameters.InitialBalance2Percent));
                    profile.levels.ႥႼ(rangeBuilder.Invoke((double)parameters.InitialBalance3Percent));
                }

                profile.levels.ႥႰ(profile.levels.ComputeProfileCount());
                // Both projections below reuse these groups and bounds from a single
                // GroupWithBounds call, and the average range is stored between them.
                groups = (ConcurrentDictionary<int, ConcurrentDictionary<int, BarSeriesView>>)profile.levels.GroupWithBounds(out groupFirst, out groupLast, out groupSize);
                profile.levels.ProjectRange(groups, groupFirst, groupLast, groupSize, 0.7);
                profile.levels.ႣႭ(profile.levels.ComputeAverageRange());
                profile.levels.ProjectRangeSmoothed(groups, groupFirst, groupLast, groupSize, 0.7);
                return profile.levels;
            }

            // A null bar list also gives null, just like the empty and invalid cases above.
            return null;
        }
    }
}
