using System;

namespace PortfolioCharts
{
    // The callback holder PortfolioChartControl2.CalculationWorker passes to its
    // expiry selection (the earliest expiry) and its date maps (a date already present keeps its value), whose shared
    // value tests the control's Dispose and redraw pass (as ExposureChartControl's twin: on dispose any value becomes 0,
    // on redraw a value above zero takes the 50-step average towards 0), and which ColorSettingsControl names as a
    // decoder key; no file holds it.
    internal sealed partial class PortfolioChartControl2
    {
        internal sealed class Callbacks
        {
            internal static readonly Callbacks Instance = new Callbacks();
            internal bool AcceptValue(double value) => true;
            internal double ZeroValue(double value) => 0d;
            internal bool IsAboveEpsilon(double value) => Math.Abs(value) > double.Epsilon;
            internal double ScaleValue(double value) => calneVo.Extensions.XAverage(value, 0.0, 50);
            internal DateTime SelectExpiry(DataFeed.OptionChainTradingClassExpirySelection selection) => selection.Expiry;
            internal DateTime IdentityDate(DateTime date) => date;
            internal double PassThroughValue(DateTime date, double value) => value;
            internal double PassThroughAmount(DateTime date, double value) => value;
            internal double PassThroughWeight(DateTime date, double value) => value;
            internal double PassThroughRate(DateTime date, double value) => value;
        }
    }
}
