using System.Drawing;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The wrappers ChartExportControl's constructor (the highlight colour:
    // white, as the twin ChartPartControl's constructor takes it from ChartPartControl3.ResolveColor), SimulationAnalysisView.RunContext
    // (a new strategy's settings, which ApplyWhatIf takes as the twin PayoffAnalysisControl.10.3 passes them) and
    // GridPartControl's strategy summary (two of the portfolio's per-underlying figures; the keys' XOR picks the getter,
    // reading: 67 the correlation value, 68 the correlation volatility, in PortfolioData's order) call, which no file holds.
    internal static partial class ctlStrategiesGrid
    {
        internal static Color GetWhite(int key1, int key2) => Color.White;

        internal static StrategySettings GetSettings(StrategyContext context, int key1, int key2) => context.Settings;

        internal static double GetSymbolPrice<T0, T1>(T1 portfolio, T0 symbol, int key1, int key2) where T0 : class where T1 : PortfolioData
        {
            if ((key1 ^ key2) == 67)
                return portfolio.GetCorrelationValueForUnderlying(symbol as string);
            return portfolio.GetCorrelationVolatilityForUnderlying(symbol as string);
        }
    }
}
