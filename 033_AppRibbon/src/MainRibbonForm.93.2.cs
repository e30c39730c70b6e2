/*
 * Holds two nested parts of the main ribbon form. InputPanel switches a whole group of inputs,
 * labels and date controls on or off with one flag, and passes numeric inputs to helper calls, one
 * of which is followed by focusing a date control. AlertsListControl exposes ribbon tab, button
 * and combo box fields and hands a strategy control on to PopulateStrategyRibbon when one is
 * given. Each call checks its targets for null first, so absent members are skipped.
 */
using System.Windows.Forms;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using beeUI;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed partial class InputPanel
        {
            /// <summary>
            /// Applies the same flag p to every member listed below. The three numeric inputs and
            /// three labels go through helper calls, each with its own fixed arguments. Each member
            /// is null-checked on its own, so a panel lacking some of them still works.
            /// </summary>
            public void SetControlsEnabled(bool p)
            {
                if (MinimumInput != null)
                {
                    RibbonIcebergStrategyComparison.Ⴅ<Control>(MinimumInput, p, 'Ƙ', 400);
                }
                if (MaximumInput != null)
                {
                    RibbonIcebergStrategyComparison.Ⴅ<Control>(MaximumInput, p, 'ũ', 353);
                }
                if (StepInput != null)
                {
                    RibbonIcebergStrategyComparison.Ⴅ<Control>(StepInput, p, 'Ɵ', 407);
                }
                if (MinimumLabel != null)
                {
                    frmUIPreview.ႭႳ<BaseItem>(MinimumLabel, p, 794, '\u0304');
                }
                if (MaximumLabel != null)
                {
                    frmUIPreview.ႭႳ<BaseItem>(MaximumLabel, p, 662, 'ʈ');
                }
                if (StatusLabel != null)
                {
                    frmUIPreview.ႭႳ<BaseItem>(StatusLabel, p, 604, 'ɂ');
                }
                // The two date controls need no helper: they are cast to Control and their Enabled
                // property is set directly.
                if (MinimumDate != null)
                {
                    ((Control)MinimumDate).Enabled = p;
                }
                if (EndDateInput != null)
                {
                    ((Control)EndDateInput).Enabled = p;
                }
            }

            /// <summary>
            /// The helper call on MinimumInput runs before MinimumDate receives focus; the
            /// null-conditional skips Focus when MinimumDate is null.
            /// </summary>
            public void FocusStartDate()
            {
                beeDoubleInput beeDoubleInput = MinimumInput;
                if (beeDoubleInput != null)
                {
                    RibbonIcebergStrategyHedgingCharts.ႨႤ<Control>(beeDoubleInput, 505, 489);
                }
                ((Control)MinimumDate)?.Focus();
            }

            /// <summary>
            /// Acts only on StepInput and does nothing when it is null.
            /// </summary>
            public void ApplyStopPriceInput()
            {
                beeDoubleInput beeDoubleInput = StepInput;
                if (beeDoubleInput != null)
                {
                    RibbonIcebergStrategyHedgingCharts.ႨႤ<Control>(beeDoubleInput, 512, 528);
                }
            }
        }

        internal sealed partial class AlertsListControl
        {
            public RibbonTabItem StrategyTab;

            public ButtonItem ApplyButton;

            public ComboBoxItem PeriodicityComboBox;

            public ComboBoxItem SecurityComboBox;

            public ComboBoxItem AccountCombo;

            public ComboBoxItem ModeCombo;

            public ComboBoxItem BarsCountComboBox;

            /// <summary>
            /// A null control is ignored, so PopulateStrategyRibbon never receives null from here.
            /// </summary>
            public void InitializeStrategyPanel(IxroLio.Strategy.Controls.ctlStrategy p)
            {
                if (p != null)
                {
                    PopulateStrategyRibbon(p);
                }
            }
        }
    }
}
