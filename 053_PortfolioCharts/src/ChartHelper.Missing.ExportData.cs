namespace PortfolioCharts
{
    // The holder ChartHelper no file holds, with the export ctlReportsPortfolios writes
    // before it starts the converter (the grid export data saved to the path, as StrategyEvaluatorSimpleGridExportData.SaveToFile does).
    internal static partial class ChartHelper
    {
        internal static void SaveExportData<T0, T1>(T1 data, T0 path, int key1, char key2) where T0 : class where T1 : galdaLio.StrategyEvaluatorSimpleGridExportData => data.SaveToFile(path as string);
    }
}
