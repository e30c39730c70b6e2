namespace PortfolioCharts
{
    // The title font PortfolioChartPart's designer sets and the text of an
    // alert's text-and-sound execution StrategyPartControl.CellToolTips reads, which no file holds.
    internal sealed partial class PortfolioChartPart
    {
        internal static void SetTitleFont<T0, T1>(T1 title, T0 font, int key1, int key2) where T0 : class where T1 : System.Windows.Forms.DataVisualization.Charting.Title => title.Font = (System.Drawing.Font)(object)font;
        internal static string GetWorkflowText<T0>(T0 execution, int key1, int key2) where T0 : IxroLio.Workflow.Executors.ExecWorkflowTextAndSound => execution.Text;
    }
}
