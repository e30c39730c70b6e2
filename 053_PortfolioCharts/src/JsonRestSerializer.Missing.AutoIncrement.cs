namespace PortfolioCharts
{
    // The input's automatic increment CurrencyRateEditor's designer
    // switches off, which no file holds.
    internal sealed partial class JsonRestSerializer
    {
        internal static void SetAutoSetIncrement(beeUI.beeDoubleInput input, bool value, int key1, char key2) => input.AutoSetIncrement = value;
    }
}
