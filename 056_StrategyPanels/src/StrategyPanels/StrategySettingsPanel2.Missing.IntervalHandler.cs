// StrategySettingsPanel2.RefreshVisualControl, the interval
// input's ValueChanged handler. No file settles more than its name: the plainest body, which refreshes that input.
using System;

namespace StrategyPanels
{
    partial class StrategySettingsPanel2
    {
        private void RefreshVisualControl(object sender, EventArgs e)
        {
            this.SettingsControls.IntegerInput.Refresh();
        }
    }
}
