namespace PortfolioCharts
{
    // The dark text colour PayoffChartControl.Surface gives the depth axis on a light
    // canvas, which no file holds; a colour the obfuscator hid, so it answers empty as the tree's colour proxies do
    // (CashFlowSettingsPanel.MakeColor, the light side's colour). The trailing keys are obfuscation.
    internal static partial class GridFontHelper
    {
        internal static System.Drawing.Color GetDarkTextColor(int key1, char key2)
        {
            return System.Drawing.Color.Empty;
        }
    }
}
