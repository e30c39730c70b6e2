namespace PortfolioCharts
{
    // The Bloomberg multiplier rule's regex and multiplier the importers
    // read, the slider style CashFlowChartPart and StrategyChartPart call, and decoder-key types (two nested ones, and
    // PortfolioViewPanel, which SecurityPricer's volatility export names); no file holds them, and the key types carry nothing.
    internal abstract partial class SecurityPricer
    {
        internal static System.Text.RegularExpressions.Regex GetMultiplierRegex<T0>(T0 rule, int key1, int key2) where T0 : galdaLio.BloombergImport.DbBloombergMultipliers => rule.Regex;
        internal static double GetMultiplier<T0>(T0 rule, int key1, int key2) where T0 : galdaLio.BloombergImport.DbBloombergMultipliers => rule.Multiplier;
        internal static void ApplyMetroStyle<T0>(T0 slider, char key1, int key2) where T0 : Nevron.UI.WinForm.Controls.NHRangeSlider => beeUI.UIStyler.SetMetroStyle(slider);

        internal sealed class BarListHolder
        {
        }

        internal sealed class TempFileHolder
        {
        }
    }

    internal sealed class PortfolioViewPanel
    {
    }
}
