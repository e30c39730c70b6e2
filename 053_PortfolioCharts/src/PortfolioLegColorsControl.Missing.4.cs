namespace PortfolioCharts
{
    // The font disposal StrategyPartControl.ActiveStrategyBinder's Dispose calls (as the
    // twin AlertsPartControl.21), which no file holds.
    internal sealed partial class PortfolioLegColorsControl
    {
        internal static void ႷႼ<T0>(T0 font, char key1, int key2) where T0 : System.IDisposable => font.Dispose();
    }
}
