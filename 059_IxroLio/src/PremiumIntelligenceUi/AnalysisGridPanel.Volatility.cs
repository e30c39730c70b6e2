namespace PremiumIntelligenceUi
{
    // piece of AnalysisGridPanel.ChartProxies.cs: the volatility proxy the skew calculator calls
    internal sealed partial class AnalysisGridPanel
    {
        internal static double ReadVolatility<TOption>(TOption option, short key1, char key2) where TOption : galdaLio.Options.Option
        {
            return option.Volatility;
        }
    }
}
