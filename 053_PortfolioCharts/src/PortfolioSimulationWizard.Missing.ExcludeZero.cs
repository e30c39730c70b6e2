namespace PortfolioCharts
{
    // The margins histogram's exclude-zero setting ChartPartControl.Histogram reads,
    // which no file holds.
    internal sealed partial class PortfolioSimulationWizard
    {
        internal static bool ReadExcludeZeroStrategies<T0>(T0 settings, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioViewMarginsHistogramSettings => settings.ExcludeZeroStrategies;
    }
}
