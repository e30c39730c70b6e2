/*
 * Part of the main ribbon form. It holds two nested partial classes: AnalysisPanel switches its
 * range inputs, labels and date pickers on or off and moves keyboard focus among them, while
 * AlertSection exposes ribbon items and passes a strategy control on to RefreshControls. Every
 * member is null-checked before use, so these methods can run before the controls exist.
 */
using DevComponents.DotNetBar;
using System.Windows.Forms;
using IxroLio.Strategy.Controls;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal sealed partial class AnalysisPanel
        {
            /// <summary>
            /// Applies the one flag p to every input of the panel. The three double inputs go
            /// through ComponentHelpers. The three labels are DotNetBar BaseItem objects rather
            /// than Controls, so they go through RibbonChart.ConfigureBaseItem. The two date
            /// pickers get Enabled set directly. A member that is null is skipped and the others
            /// still change.
            /// </summary>
            public void SetInputsEnabled(bool p)
            {
                if (MinimumInput != null)
                {
                    ComponentHelpers.SetControlEnabled<System.Windows.Forms.Control>(MinimumInput, p, 666, 702);
                }
                if (MaximumInput != null)
                {
                    ComponentHelpers.SetControlEnabled<System.Windows.Forms.Control>(MaximumInput, p, 931, 903);
                }
                if (StepInput != null)
                {
                    ComponentHelpers.SetControlEnabled<System.Windows.Forms.Control>(StepInput, p, 1019, 991);
                }
                if (MinimumLabel != null)
                {
                    RibbonChart.ConfigureBaseItem<DevComponents.DotNetBar.BaseItem>(MinimumLabel, p, 660, 'ʴ');
                }
                if (MaxLabel != null)
                {
                    RibbonChart.ConfigureBaseItem<DevComponents.DotNetBar.BaseItem>(MaxLabel, p, 837, 'ͥ');
                }
                if (MinLabel != null)
                {
                    RibbonChart.ConfigureBaseItem<DevComponents.DotNetBar.BaseItem>(MinLabel, p, 342, 'Ŷ');
                }
                if (MinimumDate != null)
                {
                    ((System.Windows.Forms.Control)MinimumDate).Enabled = p;
                }
                if (EndDateInput != null)
                {
                    ((System.Windows.Forms.Control)EndDateInput).Enabled = p;
                }
            }

            /// <summary>
            /// Tries the minimum value input first, then calls Focus on MinimumDate if it is set.
            /// Because that call runs last, the date picker makes the final focus request when both
            /// exist.
            /// </summary>
            public void FocusStartDate()
            {
                beeUI.beeDoubleInput beeDoubleInput = MinimumInput;
                if (beeDoubleInput != null)
                {
                    RibbonIcebergStrategyHedgingSettings.TryFocus<System.Windows.Forms.Control>(beeDoubleInput, 695, 759);
                }
                ((System.Windows.Forms.Control)MinimumDate)?.Focus();
            }

            public void FocusStepInput()
            {
                beeUI.beeDoubleInput beeDoubleInput = StepInput;
                if (beeDoubleInput != null)
                {
                    RibbonIcebergStrategyHedgingSettings.TryFocus<System.Windows.Forms.Control>(beeDoubleInput, 788, 852);
                }
            }
        }

        internal sealed partial class AlertSection
        {
            public DevComponents.DotNetBar.RibbonTabItem StrategyTab;

            public DevComponents.DotNetBar.ButtonItem ApplyButton;

            public DevComponents.DotNetBar.ComboBoxItem PeriodicityBox;

            public DevComponents.DotNetBar.ComboBoxItem SecurityBox;

            public DevComponents.DotNetBar.ComboBoxItem AccountCombo;

            public DevComponents.DotNetBar.ComboBoxItem PeriodicityListBox;

            public DevComponents.DotNetBar.ComboBoxItem DeltaTimeBox;

            /// <summary>
            /// A null strategy is ignored and leaves the section's controls as they were.
            /// </summary>
            public void BindStrategy(ctlStrategy p)
            {
                if (p != null)
                {
                    RefreshControls(p);
                }
            }
        }
    }
}
