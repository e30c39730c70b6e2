namespace PortfolioCharts
{
    // The test ChartPanel.ImageExport puts the portfolio's name through before it
    // names the image file (as its twin ChartPointRangeForm.ImageSaving's string.IsNullOrEmpty), which no file holds.
    internal sealed partial class JsonSerializerAdapter
    {
        internal static bool IsBlankOrShutdown<T0>(T0 text, int key1, int key2) where T0 : class => string.IsNullOrEmpty((string)(object)text);
    }
}
