using System;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    sealed partial class MainRibbonForm
    {
        // The closure class MainRibbonForm.26.cs creates for its strategy and parameter combos (in no file): its
        // fields the ones that method sets; its two change handlers are not pinned by any file and do nothing.
        internal sealed class RibbonState
        {
            public MainRibbonForm Owner;
            public ComboBoxItem StrategyCombo;
            public ComboBoxItem ParameterCombo;

            internal void OnStrategyComboChanged(object sender, EventArgs e)
            {
            }

            internal void OnParameterComboChanged(object sender, EventArgs e)
            {
            }
        }
    }
}
