namespace PortfolioCharts
{
    // The second marker colour GreeksSettingsControl saves (the settings' second
    // colour, which the load side reads back), which no file holds; the keys are obfuscation and are not read.
    internal sealed partial class CashFlowSettingsPanel
    {
        internal static void SetBackgroundBottomColor<T0>(T0 settings, System.Drawing.Color color, int key1, char key2) where T0 : galdaLio.Portfolio.PortfolioViewGreeksSettings => settings.BackgroundBottomColor = color;
    }
}
