namespace PortfolioCharts
{
    // The series clear wrapper PayoffChartControl.ChartRefresh calls on the payoff
    // surface's values, which no file holds (as its twin in 059's ctlStrategyAnalysis); the trailing keys are obfuscation.
    internal sealed partial class PortfolioChartControl
    {
        internal static void ClearDataSeries<T0>(T0 series, char key1, int key2) where T0 : Nevron.Chart.NDataSeriesBase
        {
            series.Clear();
        }
    }
}
