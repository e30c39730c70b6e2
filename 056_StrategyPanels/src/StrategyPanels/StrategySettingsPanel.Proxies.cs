// The proxy StrategySettingsPanel.ApplySettlementMethod that
// ctlStrategy.ComparisonControls' SetWhatIfSettlementMethod calls and no file holds: the what-if view's method of the
// same name (047's ctlWhatIf.SetWhatIfSettlementMethod).
using DataFeed;
using IxroLio.Chain.Controls;

namespace StrategyPanels
{
    internal sealed partial class StrategySettingsPanel
    {
        internal static void ApplySettlementMethod(ctlWhatIf whatIf, WhatIfSettlementMethod method, int key1, int key2)
        {
            whatIf.SetWhatIfSettlementMethod(method);
        }
    }
}
