namespace PortfolioCharts
{
    // Today as the OLE Automation date PortfolioAnalysisControl holds its
    // time range at (the grid's date columns read their values back with DateTime.FromOADate), which no file holds.
    internal sealed partial class PortfolioForm
    {
        internal static double ToDateValue(ref System.DateTime date, int key1, int key2) => date.ToOADate();
    }
}
