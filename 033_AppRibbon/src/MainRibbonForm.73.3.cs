/*
 * Reads up to five optional ranges (underlying, time to expiry, volatility, risk-free rate and
 * foreign risk-free rate) from ribbon controls, checks each one, and passes them to a strategy's
 * analysis grid before running its calculation. BindStrategyInputs calls TryCreateInput once per
 * range, in a fixed order, and stops at the first invalid range, so the grid setters run only
 * after all five ranges pass. ControlEnabler wraps either numeric inputs or date pickers and
 * exposes both as doubles. Error dialogs are shown only when silent is false.
 */
namespace App.Ribbon
{
    using System;
    using System.Windows.Forms;
    using galdaLio;
    using brameDor.Resources.Forms.Ribbon;
    using beeUI;
    using DevComponents.DotNetBar;
    using DevComponents.Editors.DateTimeAdv;
    using IxroLio.Strategy.Controls;
    using IxroLio.UI;

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed partial class VolatilityPanelState
        {
            public void BindStrategyInputs(ctlStrategy strategy, bool silent)
            {
                // Nothing is bound when there is no strategy or when the context lookup with these
                // arguments returns null.
                if (strategy == null || WelcomePanel.GetStrategyContext<AbstractPartControl>(strategy, 936, 965) == null)
                    return;

                OptionEvaluatorInput underlying;
                // Each call passes its own pair of range and step messages, so the dialog names
                // the range that failed.
                if (!TryCreateInput(PriceRange, silent,
                        RibbonIcebergStrategyGridAnalysis.GetUnderlyingRangeError(),
                        RibbonIcebergStrategyGridAnalysis.GetUnderlyingStepError(),
                        out underlying))
                    return;

                OptionEvaluatorInput timeToExpiry;
                if (!TryCreateInput(DeltaRange, silent,
                        RibbonIcebergStrategyGridAnalysis.GetTimeToExpiryRangeError(),
                        RibbonIcebergStrategyGridAnalysis.GetTimeToExpiryStepError(),
                        out timeToExpiry))
                    return;

                OptionEvaluatorInput volatility;
                if (!TryCreateInput(GammaRange, silent,
                        RibbonIcebergStrategyGridAnalysis.GetVolatilityRangeError(),
                        RibbonIcebergStrategyGridAnalysis.GetVolatilityStepError(),
                        out volatility))
                    return;

                OptionEvaluatorInput riskFreeRate;
                if (!TryCreateInput(RiskFreeRateGroup, silent,
                        RibbonIcebergStrategyGridAnalysis.GetRiskFreeRateRangeError(),
                        RibbonIcebergStrategyGridAnalysis.GetRiskFreeRateStepError(),
                        out riskFreeRate))
                    return;

                OptionEvaluatorInput foreignRiskFreeRate;
                if (!TryCreateInput(ForeignRiskFreeRateGroup, silent,
                        RibbonIcebergStrategyGridAnalysis.GetForeignRiskFreeRateRangeError(),
                        RibbonIcebergStrategyGridAnalysis.GetForeignRiskFreeRateStepError(),
                        out foreignRiskFreeRate))
                    return;

                // A range whose enable button is unchecked arrives here as null, so these setters
                // can receive null for a range that was left off.
                strategy.StrategyAnalysisGrid_SetUnderlyingInput(underlying);
                strategy.StrategyAnalysisGrid_SetTimeToExpiryInput(timeToExpiry);
                strategy.StrategyAnalysisGrid_SetVolatilityInput(volatility);
                strategy.StrategyAnalysisGrid_SetRiskFreeRateInput(riskFreeRate);
                strategy.StrategyAnalysisGrid_SetForeignRiskFreeRateInput(foreignRiskFreeRate);
                // The same silent flag is passed on, so a silent bind also asks the grid to
                // calculate silently.
                strategy.StrategyAnalysisGrid_Calculate(silent);
            }

            /// <summary>
            /// Returns true with a null input when the range is not enabled, so an unused range
            /// never blocks the bind. Returns false only for an enabled range with a bad bound or
            /// step.
            /// </summary>
            private static bool TryCreateInput(ControlEnabler range, bool silent, string rangeMessage, string stepMessage, out OptionEvaluatorInput input)
            {
                input = null;
                if (!range.EnableButton.Checked)
                    return true;

                input = new OptionEvaluatorInput
                {
                    Minimum = range.GetMinimum(),
                    Maximum = range.GetMaximum(),
                    Step = range.GetStep()
                };

                // Maximum must be strictly above minimum. For example, min 100 with max 100 fails
                // here.
                if (input.Maximum <= input.Minimum)
                {
                    // The focus change happens even in silent mode. Only the message is
                    // suppressed.
                    range.FocusStartDate();
                    if (!silent)
                        ShowError(rangeMessage);
                    return false;
                }

                // Rejects a step of zero or a negative step. For example, 0 fails and 0.5 passes.
                if (input.Step < double.Epsilon)
                {
                    range.ProcessThirdInput();
                    if (!silent)
                        ShowError(stepMessage);
                    return false;
                }

                return true;
            }

            private static void ShowError(string message)
            {
                // Passing a null owner leaves the choice of the dialog's owner window to
                // beeDialogs.
                beeDialogs.ShowTaskMessage(RibbonIcebergStrategyGridAnalysis.GetTitle(), message, true, (IWin32Window)null);
            }
        }

        internal sealed partial class ControlEnabler
        {
            /// <summary>
            /// TryCreateInput reads Checked with no null check, so every range passed to it needs
            /// this button set.
            /// </summary>
            public ButtonItem EnableButton;
            public beeDoubleInput FirstDoubleInput;
            public beeDoubleInput MaximumInput;
            public beeDoubleInput StepInput;
            public LabelItem FirstLabel;
            public LabelItem MaximumLabel;
            public LabelItem StepLabel;
            public DateTimeInput StartDateInput;
            public DateTimeInput EndDateInput;

            /// <summary>
            /// The numeric input is used first, then the start date as an OLE Automation date. Only
            /// the date part is kept, so the result is a whole number with the time of day dropped.
            /// With neither control, the result is 0.
            /// </summary>
            public double GetMinimum()
            {
                if (FirstDoubleInput != null)
                    return FirstDoubleInput.Value;
                if (StartDateInput != null)
                    return StartDateInput.Value.Date.ToOADate();
                return 0d;
            }

            /// <summary>
            /// Unlike the getter, this writes to both controls when both are present.
            /// </summary>
            public void SetMinimum(double value)
            {
                if (FirstDoubleInput != null)
                    FirstDoubleInput.Value = value;
                if (StartDateInput != null)
                    StartDateInput.Value = DateTime.FromOADate(value);
            }

            /// <summary>
            /// Follows the same order and fallback as GetMinimum, using the end date instead.
            /// </summary>
            public double GetMaximum()
            {
                if (MaximumInput != null)
                    return MaximumInput.Value;
                if (EndDateInput != null)
                    return EndDateInput.Value.Date.ToOADate();
                return 0d;
            }

            public void SetMaximum(double value)
            {
                if (MaximumInput != null)
                    MaximumInput.Value = value;
                if (EndDateInput != null)
                    EndDateInput.Value = DateTime.FromOADate(value);
            }

            /// <summary>
            /// A range with only date pickers returns 0 here, so if it is enabled it fails the step
            /// check in TryCreateInput.
            /// </summary>
            public double GetStep()
            {
                if (StepInput != null)
                    return StepInput.Value;
                return 0d;
            }

            /// <summary>
            /// Does nothing when there is no step input.
            /// </summary>
            public void SetStep(double value)
            {
                if (StepInput != null)
                    StepInput.Value = value;
            }
        }
    }
}
