namespace PortfolioCharts
{
    // The run's owner and state ChartExportControl.INT_FullRedraw sets and ComputeContext.Refresh/CompleteRefresh
    // read, which no file holds.
    internal sealed partial class ChartExportControl
    {
        internal sealed partial class ComputeContext
        {
            internal ChartExportControl Owner;
            internal ChartState State;
        }
    }
}
