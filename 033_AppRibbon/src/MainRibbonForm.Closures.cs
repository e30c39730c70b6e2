using System;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    sealed partial class MainRibbonForm
    {
        // The closure class MainRibbonForm.ParametersTab.cs creates for the parameters tab's two axis combos: its fields the ones that method
        // sets. The combos are the ones BacktestPanel reads (ModeComboBox, ModeCombo), so a change of either shows the inputs its
        // axis needs, as MainRibbonForm.ParametersTab.cs does once the tab is built (UpdateModeVisibility for the rows, UpdateTargetVisibility for the columns).
        internal sealed class RibbonState
        {
            public MainRibbonForm Owner;
            public ComboBoxItem StrategyCombo;
            public ComboBoxItem ParameterCombo;

            internal void OnStrategyComboChanged(object sender, EventArgs e)
            {
                Owner?.BacktestPanel.UpdateModeVisibility();
            }

            internal void OnParameterComboChanged(object sender, EventArgs e)
            {
                Owner?.BacktestPanel.UpdateTargetVisibility();
            }
        }
    }
}
