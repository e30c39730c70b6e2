namespace PortfolioCharts
{
    // The decoder overload AnalysisChartControl.AnalysisPoints calls (type, long
    // length), which no file holds; its string table is not in the source, so it gives no text.
    internal sealed partial class ImportHelper
    {
        internal static string DecodeText(System.Type key0, long key1, int key2, int key3) => string.Empty;
    }
}
