/*
 * Groups the chart's bars from startIndex onward into one list per calendar day, keeping only bars
 * that fall within the symbol's session hours. Each day's bars go to BuildProfile, and only
 * non-null profiles are returned. It returns null when there is no symbol selection or startIndex
 * is outside the bar range.
 */
using System;
using System.Collections.Generic;
using DataFeed;
using StockChartDX;

namespace App.Charting
{
    internal sealed partial class TpoProfileBuilder : ChartLayer
    {
        private static List<PriceAggregator> BuildProfiles(CandleCursorHandler handler, TPOParameters parameters, int startIndex, double priceStep)
        {
            SymbolSelection symbolSelection = handler?.ChartSelection()?.SymbolSelection;

            if (symbolSelection == null)
            {
                return null;
            }

            // A missing bar list counts as zero bars, so every startIndex then fails the range
            // check below.
            int count = handler.Bars()?.Count ?? 0;

            if (startIndex >= count)
            {
                return null;
            }

            if (startIndex < 0)
            {
                return null;
            }

            List<PriceAggregator> profiles = new List<PriceAggregator>();
            List<BarInterface> sessionBars = new List<BarInterface>();
            DateTime startDate = RealTimeVolumeRenderer.GetBarDate(handler.Bars()[startIndex] as BarInterface, '^', 'A');
            // The start bar's day key seeds the first group, even when that bar turns out to be
            // outside the session.
            int currentDay = NumberChecks.GetDayKey(startDate);
            int groupStart = startIndex;
            TimeSpan sessionStart = default(TimeSpan);
            TimeSpan sessionEnd = default(TimeSpan);
            bool inSession = false;

            for (int index = startIndex; index < count; index++)
            {
                BarInterface bar = handler.Bars()[index] as BarInterface;

                if (bar == null)
                {
                    continue;
                }

                DateTime barDate = RealTimeVolumeRenderer.GetBarDate(bar, '\u032A', '\u0335');
                TironeLevelsDrawing.GetSessionHours(handler.ChartSelection().SymbolSelection, barDate, ref sessionStart, ref sessionEnd, ref inSession, 622, 542);

                // Skipped bars never close a group, so only the next in-session bar can start a
                // new day.
                if (!inSession)
                {
                    continue;
                }

                int day = NumberChecks.GetDayKey(barDate);

                // For example, with startIndex 5, bars 5–9 on one day and bar 10 on the next, the
                // first group is built with groupStart 5, and groupStart becomes 10.
                if (day != currentDay)
                {
                    PriceAggregator profile = BuildProfile(sessionBars, groupStart, handler, parameters, priceStep);

                    if (profile != null)
                    {
                        profiles.Add(profile);
                    }

                    sessionBars = new List<BarInterface>();
                    currentDay = day;
                    groupStart = index;
                }

                sessionBars.Add(bar);
            }

            // The last day has no following day change, so its group is built here.
            PriceAggregator lastProfile = BuildProfile(sessionBars, groupStart, handler, parameters, priceStep);

            if (lastProfile != null)
            {
                profiles.Add(lastProfile);
            }

            return profiles;
        }
    }
}
