namespace PortfolioCharts
{
    // The callback AnalysisChartControl.AnalysisRun gives the worker, run once per
    // position grid, which no file holds; it posts the progress message the control's WndProc steps its bar on.
    internal sealed partial class AnalysisChartControl
    {
        internal sealed partial class AnalysisWorker
        {
            internal void PostRefresh() => beeUI.UIExtensions.PostMessage(this.Owner.chartHandle, WM_ANALYSIS_PROGRESS, System.IntPtr.Zero, System.IntPtr.Zero);
        }
    }
}
