using Nevron.Chart;

namespace PortfolioCharts
{
    // The scale configurator setter PortfolioAnalysisControl.Surface puts on the
    // surface chart's axes, which no file holds.
    internal static partial class AxisScaleHelper
    {
        internal static void SetScaleConfigurator<T0, T1>(T0 axis, T1 configurator, int key1, int key2) where T0 : NAxisBase where T1 : NScaleConfigurator => axis.ScaleConfigurator = configurator;
    }
}
