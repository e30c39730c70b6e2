/*
 * Holds the Options ribbon tab and the enablers for the price, delta, gamma and both risk-free
 * rate groups, and forwards a non-null strategy control to BindStrategyControls.
 */
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal sealed partial class VolatilityPanelState
        {
            public RibbonTabItem OptionsTab;
            public MainRibbonForm.ControlEnabler PriceRange;
            public MainRibbonForm.ControlEnabler DeltaRange;
            public MainRibbonForm.ControlEnabler GammaRange;
            public MainRibbonForm.ControlEnabler RiskFreeRateGroup;
            public MainRibbonForm.ControlEnabler ForeignRiskFreeRateGroup;

            public void ShowRibbonPanels(ctlStrategy p)
            {
                // A null control returns here, so BindStrategyControls is never called with null.
                if (p == null)
                    return;

                BindStrategyControls(p);
            }
        }
    }
}
