namespace PortfolioCharts
{
    // The action button's click handler PayoffChartControl's designer
    // wires, which no file holds; as the twin SimulationAnalysisView.CancelRefresh it stops the running calculation
    // (the twin's caption is not carried over).
    internal sealed partial class PayoffChartControl
    {
        private void actionButton_Click(object sender, System.EventArgs e)
        {
            actionButton.Enabled = false;
            actionButton.Invalidate();
            actionButton.Update();
            cancellationSource?.Cancel();
        }
    }
}
