using System;
using galdaLio.Strategies;

namespace IxroLio.Portfolio.Import
{
    // What the charts call on GallalorImport and no file holds: the
    // cut-off dates of the cash-flow run (today, as CharConverter.GetCurrentDate) and the dashboard run (now, as its twin
    // ChartZoomPanel.Nested takes it), a two-argument format, a strategy's vega (ChartPanel.UnsetMode's vega series) and three
    // decoder-key types (typeof; they carry nothing).
    public static partial class GallalorImport
    {
        internal static DateTime GetCurrentDate(char key1, int key2) => DateTime.Today;

        internal static DateTime GetReferenceDate() => DateTime.Now;

        internal static string FormatText<T0, T1, T2>(T0 format, T1 arg0, T2 arg1, int key1, char key2) where T0 : class => string.Format(format as string, arg0, arg1);

        internal static double GetVegaMeasure(StrategyContext strategy, int key1, char key2) => strategy.Vega;

        internal sealed class RecordCache { }

        internal sealed class GallalorRecord { }

        internal sealed class ႠႤႼႼ { }
    }
}
