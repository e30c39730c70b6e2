namespace PortfolioCharts
{
    internal sealed partial class PayoffSettingsPanel
    {
        /// <summary>
        /// The values behind a BloombergRatesRow's Ticker, Name, Source and Factor. No file held the class; its
        /// fields are typed by those properties.
        /// </summary>
        internal sealed class ReportRow
        {
            public string Name;
            public string Code;
            public string Label;
            public double Weight;
        }
    }
}
