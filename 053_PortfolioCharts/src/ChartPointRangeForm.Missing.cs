namespace PortfolioCharts
{
    // The general label format ctlPortfolio.Greeks.cs sets when no value
    // bounds the axis, which no file holds; an empty format is the chart's general format.
    internal sealed partial class ChartPointRangeForm
    {
        internal static class Constants
        {
            internal const string ChartLabelFormatGeneral = "";
        }
    }
}
