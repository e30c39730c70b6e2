// SyntheticGexData (048) calls GetTimeSeriesData for a bar series' dates, opens, highs, lows, closes and
// volumes, one list each; it is the series' own GetArrays (maxBars counts from the newest bar; int.MaxValue takes them all).
using System.Collections.Generic;

namespace DataFeed
{
    public static partial class HistoryAsArrays
    {
        public static void GetTimeSeriesData(BarSerieInterface series, int maxBars, ref List<double> dates, ref List<double> opens, ref List<double> highs, ref List<double> lows, ref List<double> closes, ref List<double> volumes)
        {
            series.GetArrays(maxBars, ref dates, ref opens, ref highs, ref lows, ref closes, ref volumes);
        }
    }
}
