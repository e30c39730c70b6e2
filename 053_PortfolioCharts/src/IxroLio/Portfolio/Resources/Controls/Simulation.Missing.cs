using System.Drawing;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The wrappers the portfolio window's colour panels, payoff controls, security
    // factory and risk/reward form call on Simulation, which no file holds. The colour getters read the picker's setting in the
    // settings' order (top, bottom, fore, grid, disabled: the twins' keys pin bottom and disabled); ႤႷ's keys pick the setter
    // (the designer sets the control's properties in name order: DpdEnabled before Font, HasCrosshair after it); the strategy
    // tests read a disposed strategy as one to skip, as the portfolio window's other strategy checks do.
    internal partial class Simulation
    {
        internal static Color GetHedgeHistoryColor(PortfolioViewHedgeHistoryDataSettings settings, int key1, int key2) => settings.BackgroundTopColor;

        internal static Color GetSettingsColor(PortfolioViewHistoryDataSettings settings, int key1, int key2) => settings.BackgroundBottomColor;

        internal static bool IsStrategyEmpty<T0>(T0 context, int key1, int key2) where T0 : StrategyContext => context.IsDisposed;

        internal static bool IsValueSynthetic<T0>(T0 context, int key1, int key2) where T0 : StrategyContext => context.IsDisposed;

        internal static bool GetFullRecalcFromCalendar<T0>(T0 context, int key1, int key2) where T0 : StrategyContext => context.FullRecalcFromCalendar;

        internal static PortfolioViewSettings GetChartsViewSettings<T0>(T0 portfolio, char key1, char key2) where T0 : galdaLio.Portfolio.PortfolioData => portfolio.ChartsViewSettings;

        internal static void SetHistoricalVolatilityStandardDeviation<T0>(T0 underlying, double volatility, double deviation, int key1, int key2) where T0 : galdaLio.Underlyings.Underlying
            => underlying.SetHistoricalVolatilityStandardDeviation(volatility, deviation);

        internal static void ႤႷ<T0>(T0 control, bool value, char key1, char key2) where T0 : IxroLio.Payoff.Controls.ctlXHistoryRiskReward
        {
            if ((key2 ^ key1) == 117)
                control.DpdEnabled = value;
            else if ((key2 ^ key1) == 116)
                control.HasCrosshair = value;
        }
    }
}
