namespace PortfolioCharts
{
    // The fields ChartZoomPanel's pieces use and no file declares: the
    // legend labels, chart, portfolio, drag state and axis minimum they read (viewModel, as the twin ChartDashboardPart's
    // chartState), the category switches the legend flips (.3) and the snapshot the worker hands over (.4).
    internal sealed partial class ChartZoomPanel
    {
        private readonly ViewModel viewModel = new ViewModel();
        private readonly System.Collections.Concurrent.ConcurrentDictionary<ItemId, bool> enabledKinds = new System.Collections.Concurrent.ConcurrentDictionary<ItemId, bool>();
        private readonly calneVo.ThreadSafeObject<ChartSnapshot> chartState = new calneVo.ThreadSafeObject<ChartSnapshot>(null);

        internal sealed class ViewModel
        {
            public System.Collections.Generic.List<System.Windows.Forms.Label> labels;
            public System.Windows.Forms.DataVisualization.Charting.Chart chart;
            public galdaLio.Portfolio.PortfolioData portfolio;
            public galdaLio.Portfolio.PortfolioData DataHub;
            public System.Windows.Forms.Control owner;
            public bool isBusy;
            public double threshold;
            public double total;
            public double progress;
        }
    }
}
