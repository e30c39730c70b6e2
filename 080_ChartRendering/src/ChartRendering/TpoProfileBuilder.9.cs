/*
 * Splits the bar series from startIndex onward into runs of consecutive in-session bars that share
 * one day key, and turns each run into a profile through BuildProfile. The session state is
 * updated by reference on every bar and decides which bars are kept. The result is null when the
 * symbol check fails or startIndex is out of range; otherwise it is a list, which may be empty,
 * with null profiles left out.
 */
using System;
using System.Collections.Generic;
using DataFeed;

namespace ChartRendering
{
    internal sealed partial class TpoProfileBuilder : ChartPanel
    {
        private static List<VolumeProfileCalculator> BuildBarGroups(ChartDataLoader loader, StockChartDX.TPOParameters parameters, int startIndex, double step)
        {
            SymbolSelection symbol = loader?.GetTextColor()?.SymbolSelection;
            if (PercentLineDrawing.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbol, null, 669, '˛'))
                return null;

            BarSerie series = loader.GetLineStyle();
            // With no series barCount is zero, so any startIndex fails the next check.
            int barCount = series != null ? StockChartDX.VolumeOverlayParameters.Ⴀ<BarSerieInterface>(series, 727, '˻') : 0;
            if (startIndex >= barCount)
                return null;
            if (startIndex < 0)
                return null;

            List<VolumeProfileCalculator> profiles = new List<VolumeProfileCalculator>();
            List<BarInterface> bars = new List<BarInterface>();
            // Seeding currentDay from the start bar means the first change of day key flushes the
            // bars collected before it.
            int currentDay = DoubleUtil.ႳႥ(TironeLevelsDrawing.GetBarDate<BarInterface>(StockChartDX.OnTextMessageEventArgs.Ⴃ<BarSerieInterface>(loader.GetLineStyle(), startIndex, 'ʰ', '˧'), 'ģ', 371));
            int groupStart = startIndex;

            // These three values keep their state across iterations because ApplyTradingHours
            // receives them by reference.
            TimeSpan sessionStart = default(TimeSpan);
            TimeSpan sessionEnd = default(TimeSpan);
            bool inSession = false;

            for (int i = startIndex; i < barCount; i++)
            {
                object bar = StockChartDX.OnTextMessageEventArgs.Ⴃ<BarSerieInterface>(loader.GetLineStyle(), i, 'ȹ', 'ɮ');
                if (!(bar is BarInterface))
                    continue;

                DateTime barDate = TironeLevelsDrawing.GetBarDate<BarInterface>((BarInterface)bar, 'ɷ', 551);
                PanelSplitter.ApplyTradingHours<SymbolSelection>(loader.GetTextColor().SymbolSelection, barDate, ref sessionStart, ref sessionEnd, ref inSession, 124, 61);
                // An out-of-session bar is not added to any group and never starts a new group.
                if (!inSession)
                    continue;

                int day = DoubleUtil.ႳႥ(barDate);
                if (day != currentDay)
                {
                    VolumeProfileCalculator profile = BuildProfile(bars, groupStart, loader, parameters, step);
                    if (profile != null)
                        profiles.Add(profile);

                    // A fresh list is used so the list just passed to BuildProfile is not changed
                    // afterward.
                    bars = new List<BarInterface>();
                    currentDay = day;
                    groupStart = i;
                }

                bars.Add((BarInterface)bar);
            }

            // The final group has no later day change to flush it; for day keys D1, D1, D2, the D1
            // bars are flushed at i=2 and the D2 bar here.
            VolumeProfileCalculator lastProfile = BuildProfile(bars, groupStart, loader, parameters, step);
            if (lastProfile != null)
                profiles.Add(lastProfile);

            return profiles;
        }
    }
}
