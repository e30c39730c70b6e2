// CtlPayoff.GetQuickAlertColor, the colour StrategySettingsPanel2.SettingsLoading
// shows in its second colour button; StrategySettingsPanel2.SettingsSaving writes the same button back through
// frmLoadFromPortfolio.SetPortfolioAlertColor. One value under two names: the strategy's portfolio quick alert colour, the
// one the portfolio view paints the strategy with (053's StrategyPartControl.3, ctlPortfolio),
// PortfolioNonSignaledQuickAlertColor. The trailing keys are obfuscation and are ignored.
using System.Drawing;
using galdaLio.Strategies;

namespace IxroLio.Strategy.Controls.Views
{
    partial class ctlPayoff
    {
        internal static Color GetQuickAlertColor<T0>(T0 context, int key1, int key2) where T0 : StrategyContext
        {
            return context.PortfolioNonSignaledQuickAlertColor;
        }
    }
}
