/*
 * Splits the primary series' bars, from startIndex to the end, into ISO-week groups and turns each
 * group into a TPO profile through BuildTpoProfile. Items that aren't bars, or that fall outside
 * the symbol's session, are skipped and never start a new week. Null means a bad start index or a
 * failed selection check.
 */
namespace ChartRendering;

using System;
using System.Windows.Forms;
using System.Collections.Generic;
using StockChartDX;
using DevComponents.DotNetBar;
using System.Data.SQLite;

#nullable enable

internal sealed partial class TpoProfileRenderer : ChartElement  {
    private static List<SeriesCache>? BuildGroups(ChartPanelRenderer panel, StockChartDX.TPOParameters parameters, int startIndex, double priceStep) {
        var symbol = panel?.Selection()?.SymbolSelection;
        if (HeikinAshiBarRenderer.AreSameSelection<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(symbol, null, '\u02F5', '\u02EB'))
        {
            return null;
        }

        var series = panel?.PrimarySeries();
        var barCount = series == null ? 0 : LineSegment.GetBarCount<DataFeed.BarSerieInterface>(series, '\u036D', '\u033E');
        // With no primary series barCount is zero, so every start index is rejected here.
        if (startIndex >= barCount)
        {
            return null;
        }

        if (startIndex < 0)
        {
            return null;
        }

        var profiles = new List<SeriesCache>();
        var bars = new List<DataFeed.BarInterface>();
        // The first group's week comes from the bar at startIndex, even if that bar is later
        // skipped as out of session.
        var week = DateConversionExtensions.GetIsoWeekOfYear(StockChartDX.ThreeLineBreakParameters.GetBarDate<DataFeed.BarInterface>(RenkoSeriesRenderer.GetBarItem<DataFeed.BarSerieInterface>(panel!.PrimarySeries(), startIndex, 348, 359), '\u00AB', 161));
        var groupStart = startIndex;
        // These are passed by ref on each iteration, so one bar's session values carry into the
        // next call.
        var sessionStart = default(TimeSpan);
        var sessionEnd = default(TimeSpan);
        var inSession = default(bool);

        for (var index = startIndex; index < barCount; index++)
        {
            if (!(RenkoSeriesRenderer.GetBarItem<DataFeed.BarSerieInterface>(panel.PrimarySeries(), index, 52, 15) is DataFeed.BarInterface bar))
            {
                continue;
            }

            var barDate = StockChartDX.ThreeLineBreakParameters.GetBarDate<DataFeed.BarInterface>(bar, '\u0180', 394);
            StockChartDX.DrawingObject.GetSessionBounds<DataFeed.SymbolSelection>(symbol, barDate, ref sessionStart, ref sessionEnd, ref inSession, 896, '\u03C9');
            if (!inSession)
            {
                continue;
            }

            var barWeek = DateConversionExtensions.GetIsoWeekOfYear(barDate);
            // For example, in-session bars in weeks 10, 10, 11 give one profile of the first two,
            // then a group starting at the week-11 bar's index.
            if (barWeek != week)
            {
                var profile = BuildTpoProfile(bars, groupStart, panel, parameters, priceStep);
                if (profile != null)
                {
                    profiles.Add(profile);
                }

                bars = new List<DataFeed.BarInterface>();
                week = barWeek;
                groupStart = index;
            }

            bars.Add(bar);
        }

        // The loop never closes the last group, so it is built here, even if no bar was in
        // session.
        var lastProfile = BuildTpoProfile(bars, groupStart, panel, parameters, priceStep);
        if (lastProfile is SeriesCache)
        {
            profiles.Add(lastProfile);
        }

        return profiles;
    }
}
