/*
 * Nested parts of the ribbon form: ChartKey switches its range inputs, step input, labels and date
 * pickers on or off together and moves keyboard focus among them, while FilterPanel keeps ribbon
 * tab, button and combo box references and passes a strategy control to LoadStrategyItems only
 * when one is given.
 */
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed partial class ChartKey
        {
            /// <summary>
            /// The same flag goes to all eight controls; each is checked for null on its own, so a
            /// control that is not set is skipped and the rest still change.
            /// </summary>
            public void SetInputsEnabled(bool enabled)
            {
                if (MinimumInput != null)
                {
                    MinimumInput.Enabled = enabled;
                }
                if (MaximumInput != null)
                {
                    MaximumInput.Enabled = enabled;
                }
                if (StepInput != null)
                {
                    StepInput.Enabled = enabled;
                }
                if (FirstLabel != null)
                {
                    FirstLabel.Enabled = enabled;
                }
                if (MaximumLabel != null)
                {
                    MaximumLabel.Enabled = enabled;
                }
                if (StepLabel != null)
                {
                    StepLabel.Enabled = enabled;
                }
                if (StartDateInput != null)
                {
                    StartDateInput.Enabled = enabled;
                }
                if (EndDateInput != null)
                {
                    EndDateInput.Enabled = enabled;
                }
            }

            /// <summary>
            /// Focus goes to MinimumInput first and then to StartDateInput, so when both exist the
            /// later call can take the focus away from the minimum input.
            /// </summary>
            public void FocusStartDate()
            {
                beeUI.beeDoubleInput beeDoubleInput = MinimumInput;
                if (beeDoubleInput != null)
                {
                    beeDoubleInput.Focus();
                }
                StartDateInput?.Focus();
            }

            /// <summary>
            /// Only StepInput gets the focus; no value is read or changed here.
            /// </summary>
            public void ApplyTertiaryInput()
            {
                beeUI.beeDoubleInput beeDoubleInput = StepInput;
                if (beeDoubleInput != null)
                {
                    beeDoubleInput.Focus();
                }
            }
        }

        internal sealed partial class FilterPanel
        {
            /// <summary>
            /// Public ribbon items that other code fills and reads directly.
            /// </summary>
            public RibbonTabItem StrategyTab;

            public ButtonItem ApplyButton;

            public ComboBoxItem FirstCombo;

            public ComboBoxItem SecondCombo;

            public ComboBoxItem OptionBox;

            public ComboBoxItem FourthCombo;

            public ComboBoxItem FifthCombo;

            public void BindStrategy(IxroLio.Strategy.Controls.ctlStrategy strategy)
            {
                // A null strategy returns at once, so LoadStrategyItems is never called with null.
                if (strategy == null)
                {
                    return;
                }
                LoadStrategyItems(strategy);
            }
        }
    }
}
