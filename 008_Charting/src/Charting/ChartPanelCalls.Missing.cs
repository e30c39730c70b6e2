// Not in the source, for ctlChart2 and the classes it reaches: proxies the chart's series conversions
// (App.Optimization.SeriesExtensions) call that no class holds, pinned by the twin overload beside them
// (ToTimeFrame(ChartSelection) reads Periodicity and Interval) and by 009's twin ChartSelectionExtensions.ToSerie
// (bar count, bar at an index, bar date, a colliding date moved on by milliseconds); ParameterDialog: its string
// decoder (its table is not in the source: no text) and the source's time frame.
using System;
using DataFeed;

namespace beeChart.Resources
{
    internal sealed partial class beeAnalyzerDialogManager
    {
        internal static Periodicity GetPeriodicity<T0>(T0 pair, int key1, int key2) where T0 : PeriodicityPair
        {
            return pair.Periodicity;
        }
    }

    internal sealed partial class ctlOptimizationEstimate
    {
        internal static int GetInterval<T0>(T0 pair, int key1, int key2) where T0 : PeriodicityPair
        {
            return pair.Interval;
        }

        internal static int GetCount<T0>(T0 bars, char key1, int key2) where T0 : BarSerieInterface
        {
            return bars.Count;
        }
    }

    internal sealed partial class frmSelectChartGroup
    {
        internal static object GetItem<T0>(T0 bars, int index, int key1, char key2) where T0 : BarSerieInterface
        {
            return bars.GetItem(index);
        }
    }
}

namespace beeChart
{
    public partial class beeAnalyzerDialogManager
    {
        internal static DateTime AddMilliseconds(ref DateTime date, double offset, int key1, int key2)
        {
            return date.AddMilliseconds(offset);
        }
    }
}

namespace App.Optimization
{
    internal static class NumericHelpers
    {
        internal static DateTime GetDate<T0>(T0 bar, int key1, int key2) where T0 : BarInterface
        {
            return bar.Date;
        }
    }
}

/// <summary>String decoders of this class: their table is not in the source, so they return no text.</summary>
internal static class ParameterDialog
{
    internal static string LookupString(int id, int salt, long length)
    {
        return string.Empty;
    }

    internal static object GetPeriodicity<T0>(T0 source, int key1, int key2) where T0 : IChartSource
    {
        return source.GetTimeFrame();
    }
}
