namespace PortfolioCharts
{
    // The line ends GridPartControl.Export's export and the report
    // (ixrolio.portfolio_decompiled) append, which no file holds.
    internal sealed partial class PortfolioSettingsPanel2
    {
        internal static System.Text.StringBuilder AppendLine<T0>(T0 builder, int key1, int key2) where T0 : class => ((System.Text.StringBuilder)(object)builder).AppendLine();

        internal static System.Text.StringBuilder AppendNewLine<T0>(T0 builder, int key1, int key2) where T0 : class => ((System.Text.StringBuilder)(object)builder).AppendLine();
    }
}
