/*
 * Holds the main-tab ribbon controls (mode and action buttons, price, rate and date inputs, and a
 * days-remaining label) and pushes a strategy's state into them.
 */
using DevComponents.DotNetBar;
using beeUI;
using IxroLio.Strategy.Controls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal sealed partial class DataHost
        {
            /// <summary>
            /// These public fields are not set here, so each one can be null when a refresh runs.
            /// </summary>
            public DevComponents.DotNetBar.RibbonTabItem MainTab;

            public DevComponents.DotNetBar.ButtonItem FirstModeItem;
            public DevComponents.DotNetBar.ButtonItem SecondModeItem;
            public DevComponents.DotNetBar.ButtonItem ResetButton;
            public DevComponents.DotNetBar.ButtonItem ApplyButton;
            public DevComponents.DotNetBar.ButtonItem SettingsButton;

            public beeDoubleInput PriceInput2;
            public beeDoubleInput PriceInput;
            public beeDoubleInput RateInput;
            public DevComponents.Editors.DateTimeAdv.DateTimeInput DateInput;
            public DevComponents.DotNetBar.LabelItem DaysRemainingLabel;

            /// <summary>
            /// Syncs the settings button with the strategy's what-if crosshair (the flag it toggles), then
            /// refreshes the settings inputs. A null strategy leaves everything unchanged.
            /// </summary>
            public void RefreshStrategy(ctlStrategy p)
            {
                if (p == null) return;

                // A missing settings button is skipped without stopping the rest of the refresh.
                if (SettingsButton != null)
                {
                    SettingsButton.Checked = p.HasWhatIfCrosshair;
                }

                // This is reached whenever the strategy is non-null, whether or not SettingsButton
                // exists.
                RefreshSettings(p);
            }
        }
    }
}
