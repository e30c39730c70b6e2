namespace PortfolioCharts
{
    // The series lookup PayoffChartControl.ChartRefresh calls for the chart's first
    // series, which no file holds (as its neighbour OptionLegModel.FindChartAt); the trailing keys are obfuscation.
    internal abstract partial class UnderlyingSecurityFactory
    {
        internal static Nevron.Chart.NSeriesBase GetSeriesByIndex<T0>(T0 series, int index, int key1, char key2) where T0 : Nevron.Chart.NSeriesCollection
        {
            return series[index];
        }
    }
}
