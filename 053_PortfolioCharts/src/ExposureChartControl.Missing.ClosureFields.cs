namespace PortfolioCharts
{
    // The two fields of the calculation's closure that
    // ExposureChartControl's INT_FullRedraw fills (scope.Owner = this; scope.Snapshot = new CalculationState())
    // and its Refresh and OnTaskCompleted read, which no file declares.
    internal sealed partial class ExposureChartControl
    {
        internal sealed partial class ClosureScope
        {
            internal ExposureChartControl Owner;
            internal CalculationState Snapshot;
        }
    }
}
