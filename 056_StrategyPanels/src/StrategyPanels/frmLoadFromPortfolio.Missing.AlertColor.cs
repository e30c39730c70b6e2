// FrmLoadFromPortfolio.SetPortfolioAlertColor, the second colour
// button StrategySettingsPanel2.SettingsSaving saves; the value ctlPayoff.GetQuickAlertColor reads back for the same button
// (PortfolioNonSignaledQuickAlertColor). The trailing keys are obfuscation and are ignored.
using System.Drawing;
using galdaLio.Strategies;

namespace IxroLio.Strategy.Forms.Basket
{
    partial class frmLoadFromPortfolio
    {
        internal static void SetPortfolioAlertColor<T0>(T0 context, Color color, int key1, char key2) where T0 : StrategyContext
        {
            context.PortfolioNonSignaledQuickAlertColor = color;
        }
    }
}
