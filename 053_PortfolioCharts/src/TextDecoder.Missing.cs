namespace PortfolioCharts
{
    // CashFlowChartPart.ChartRefresh's text (its table is not in the source: no
    // text) and the decoder-key types GridPartControl.ControlBuilding and PayoffSettingsPanel pass, which no file holds.
    internal sealed partial class TextDecoder
    {
        internal sealed class StringCache { }
        internal sealed class KeyToken { }
        internal static string GetText(int key1, int key2, int key3) => string.Empty;
    }
}
