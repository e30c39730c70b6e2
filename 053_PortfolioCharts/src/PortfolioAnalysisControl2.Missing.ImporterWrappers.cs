using System;
using elbeRen;

namespace PortfolioCharts
{
    // The absolute value and payment-side wrappers the strategy importers call (Math.Abs as the twin BloombergStrategyImporter2.SecurityCreation and 051's twin), and the nested type a decoder takes as key.
    internal partial class PortfolioAnalysisControl2
    {
        internal sealed class StrategyMarginAccumulator { }

        internal static double ApplyRounding(double value, int key1, char key2)
        {
            return Math.Abs(value);
        }

        internal static void SetPaymentForeignDomestic<T0>(T0 security, FXPaymentForeignDomesticEnum payment, int key1, int key2) where T0 : galdaLio.Security
        {
            security.OptionPaymentForeignDomestic = payment;
        }
    }
}
