/*
 * Holds the ribbon controls for one command set and pushes a strategy's settings into them.
 * ApplySettings does nothing for a null strategy; otherwise it copies the volatility-index flag
 * onto ButtonFive and then calls RefreshFromStrategy with the same strategy.
 */
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.Strategy.Controls;
using beeUI;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        internal sealed partial class CommandState
        {
            public RibbonTabItem RibbonTab;
            public ButtonItem ButtonOne;
            public ButtonItem ButtonTwo;
            public ButtonItem ButtonThree;
            public ButtonItem ButtonFour;
            public ButtonItem ButtonFive;
            public beeDoubleInput LowPriceInput;
            public beeDoubleInput HighPriceInput;
            public beeDoubleInput StepInput;
            public DateTimeInput ExpiryDateInput;
            public LabelItem DaysLabel;

            public void ApplySettings(ctlStrategy p)
            {
                if (p == null) return;

                // ButtonFive may be unassigned; in that case only the refresh runs.
                if (ButtonFive != null)
                    ButtonFive.Checked = p.VolatilityIndexEnabled;

                RefreshFromStrategy(p);
            }
        }

        /// <summary>
        /// Carries only a tab reference and has no behaviour of its own.
        /// </summary>
        internal sealed class CommandRegistry
        {
            public RibbonTabItem Tab;
        }
    }
}
