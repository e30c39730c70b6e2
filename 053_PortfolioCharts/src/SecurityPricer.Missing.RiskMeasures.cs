using galdaLio.Strategies;

namespace PortfolioCharts
{
    // The strategy measures GridPartControl.StrategyActions/.RiskAlerts and the portfolio export
    // read through SecurityPricer, and the what-if flag SimulationAnalysisView.RunContext sets on a temporary context's settings (as its
    // twin PortfolioAnalysisControl.AnalysisRun does), which no file holds. The two keys XORed pick the getter; reading: 99 the downside
    // break-even (an export bar's Low beside the price as High), 100 the Monte Carlo max risk (the alert's second risk source
    // after MaxRisk), 101 the realized result (added to the portfolio value when a strategy is settled).
    internal abstract partial class SecurityPricer
    {
        internal static double GetRiskMeasure<T0>(T0 context, int key1, char key2) where T0 : StrategyContext
        {
            switch (key1 ^ key2)
            {
                case 99: return context.DownsideBreakEven;
                case 100: return context.MontecarloMaxRisk;
                case 101: return context.Realized;
            }
            return 0d;
        }

        internal static void ApplyWhatIf(StrategySettings settings, bool value, int key1, int key2) => settings.WhatIf = value;
    }
}
