/*
 * Builds the 2D option evaluator panel and keeps its inputs in step with the ribbon editors.
 * BuildEvaluatorPanel creates a ctlOptionEvaluator, wires its view-mode and selection events to a
 * per-panel EvaluatorState, and docks it. ApplySelectionToEvaluator hands a selection to a
 * SelectionState whose input building is queued on the UI thread. The static builders turn either
 * a numeric mode or a set of editor controls into an OptionEvaluatorInput, each using the mapping
 * 0 to underlying price, 1 to time, 2 to volatility and 3 to interest rate. UpdateChartInput reads
 * that mapping from the analysis menu and assigns the result to the evaluator's Chart2D_Input.
 */
using System;
using System.Windows.Forms;
using elbeRen;
using galdaLio;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms.Ribbon;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.Tools;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private void BuildEvaluatorPanel(OptionCalc calc = null, int? firstMode = null, int? secondMode = null)
        {
            // A fresh state object per panel carries the owner form and evaluator, so the handlers
            // bound below act on this panel only.
            var state = new EvaluatorState();
            state.Owner = this;
            state.Evaluator = null;

            if (calc == null)
            {
                var evaluator = new ctlOptionEvaluator();
                evaluator.Dock = DockStyle.Fill;
                state.Evaluator = evaluator;
            }
            else
            {
                // With a calc, each mode left null becomes 2 before reaching the constructor;
                // without a calc the parameterless constructor is used and both modes are ignored.
                int first = firstMode ?? 2;
                int second = secondMode ?? 2;
                var evaluator = new ctlOptionEvaluator(calc, first, second);
                evaluator.Dock = DockStyle.Fill;
                state.Evaluator = evaluator;
            }

            // The handlers are methods of state, so the evaluator's event subscriptions keep that
            // state object reachable for as long as they stay attached.
            state.Evaluator.ViewModeChanged += new EventHandler(state.OnViewModeChanged);
            state.Evaluator.OnSelectionChanged += new EventHandler<DataSelectionItem>(state.OnDataSelectionChanged);
            CreateDockItem(state.Evaluator, RibbonIcebergOptionsEvaluator2D.GetCaption(), DockSide.OptionsEvaluator2D, Guid.Empty);
        }

        /// <summary>
        /// Does nothing for a null, disposed or disposing evaluator; otherwise packs the form,
        /// selection and evaluator into a SelectionState for deferred work.
        /// </summary>
        private void ApplySelectionToEvaluator(ctlOptionEvaluator evaluator, DataSelectionItem selection)
        {
            var state = new SelectionState();
            state.Owner = this;
            state.Selection = selection;
            state.Evaluator = evaluator;

            if (state.Evaluator == null)
            {
                return;
            }

            if (state.Evaluator.IsDisposed)
            {
                return;
            }

            if (state.Evaluator.Disposing)
            {
                return;
            }

            // BeginInvoke posts BuildInputs to this form's UI thread and returns at once, so the
            // inputs are built after the current event handler has finished.
            BeginInvoke(new MethodInvoker(state.BuildInputs));
        }

        /// <summary>
        /// Derives default bounds for a mode from the evaluator's current values; returns null only
        /// when the evaluator is null.
        /// </summary>
        private static OptionEvaluatorInput CreateEvaluatorInputByMode(int mode, ctlOptionEvaluator evaluator)
        {
            if (evaluator == null)
            {
                return null;
            }

            // These defaults mean an unrecognised mode still returns an input, UnderlyingPrice
            // with both bounds 0, whereas the control-based builders return null.
            var parameter = InputParameterType.UnderlyingPrice;
            var minimum = 0.0;
            var maximum = 0.0;
            switch (mode)
            {
                case 0:
                    parameter = InputParameterType.UnderlyingPrice;
                    // For an underlying price of 100 the range is 90 to 110, each rounded to five
                    // decimals.
                    minimum = Math.Round(CtlSettingsSpeech.GetUnderlyingPrice(evaluator) * 0.9, 5);
                    maximum = Math.Round(CtlSettingsSpeech.GetUnderlyingPrice(evaluator) * 1.1, 5);
                    break;
                case 1:
                    parameter = InputParameterType.Time;
                    // Time bounds come from the two helpers as they are, with no rounding.
                    minimum = BacktestGridView.GetMinimumTime(evaluator);
                    maximum = RibbonIcebergStrategyVolatilityIndex.GetMaximumTime(evaluator);
                    break;
                case 2:
                    parameter = InputParameterType.Volatility;
                    minimum = Math.Round(CtlSettingsSpeech.GetUnderlyingPrice(evaluator) * 0.5, 2);
                    maximum = Math.Round(CtlSettingsSpeech.GetUnderlyingPrice(evaluator) * 1.5, 2);
                    break;
                case 3:
                    parameter = InputParameterType.InterestRate;
                    // For a risk-free rate of 0.04 the range is 0.02 to 0.06, rounded to two
                    // decimals.
                    minimum = Math.Round(evaluator.RiskFreeRate * 0.5, 2);
                    maximum = Math.Round(evaluator.RiskFreeRate * 1.5, 2);
                    break;
                default:
                    break;
            }

            return new OptionEvaluatorInput
            {
                InputParameter = parameter,
                Minimum = minimum,
                Maximum = maximum
            };
        }

        /// <summary>
        /// Returns null if any control is null or the combo index is outside 0 to 3, which includes
        /// -1 when nothing is selected.
        /// </summary>
        private static OptionEvaluatorInput CreateEvaluatorInputFromControls(ComboBoxItem modeCombo, beeDoubleInput minimumInput, beeDoubleInput maximumInput, DateTimeInput startDateInput, DateTimeInput endDateInput)
        {
            if (modeCombo == null)
            {
                return null;
            }

            if (minimumInput == null)
            {
                return null;
            }

            if (maximumInput == null)
            {
                return null;
            }

            if (startDateInput == null)
            {
                return null;
            }

            if (endDateInput == null)
            {
                return null;
            }

            var input = new OptionEvaluatorInput();
            // Bounds are read from the numeric editors first; only the Time case replaces them
            // with the dates.
            input.Minimum = ((DoubleInput)minimumInput).Value;
            input.Maximum = ((DoubleInput)maximumInput).Value;

            switch (modeCombo.SelectedIndex)
            {
                case 0:
                    input.InputParameter = InputParameterType.UnderlyingPrice;
                    break;
                case 1:
                    input.InputParameter = InputParameterType.Time;
                    // Date drops the time of day, so each bound is a whole OLE Automation day
                    // count, the number of days since 30 December 1899.
                    input.Minimum = startDateInput.Value.Date.ToOADate();
                    input.Maximum = endDateInput.Value.Date.ToOADate();
                    break;
                case 2:
                    input.InputParameter = InputParameterType.Volatility;
                    break;
                case 3:
                    input.InputParameter = InputParameterType.InterestRate;
                    break;
                default:
                    return null;
            }

            return input;
        }

        /// <summary>
        /// Same mapping as CreateEvaluatorInputFromControls, but it also requires a step editor and
        /// copies its value into Step.
        /// </summary>
        private static OptionEvaluatorInput CreateEvaluatorInputWithDates(ComboBoxItem modeCombo, beeDoubleInput minimumInput, beeDoubleInput maximumInput, beeDoubleInput stepInput, DateTimeInput startDateInput, DateTimeInput endDateInput)
        {
            if (modeCombo == null)
            {
                return null;
            }

            if (minimumInput == null)
            {
                return null;
            }

            if (maximumInput == null)
            {
                return null;
            }

            if (stepInput == null)
            {
                return null;
            }

            if (startDateInput == null)
            {
                return null;
            }

            if (endDateInput == null)
            {
                return null;
            }

            var input = new OptionEvaluatorInput();
            input.Minimum = ((DoubleInput)minimumInput).Value;
            input.Maximum = ((DoubleInput)maximumInput).Value;
            // Step is kept in every mode, including Time, where only Minimum and Maximum are
            // replaced by the dates.
            input.Step = ((DoubleInput)stepInput).Value;

            switch (modeCombo.SelectedIndex)
            {
                case 0:
                    input.InputParameter = InputParameterType.UnderlyingPrice;
                    break;
                case 1:
                    input.InputParameter = InputParameterType.Time;
                    input.Minimum = startDateInput.Value.Date.ToOADate();
                    input.Maximum = endDateInput.Value.Date.ToOADate();
                    break;
                case 2:
                    input.InputParameter = InputParameterType.Volatility;
                    break;
                case 3:
                    input.InputParameter = InputParameterType.InterestRate;
                    break;
                default:
                    return null;
            }

            return input;
        }

        /// <summary>
        /// Rebuilds the chart input from the analysis menu; skips a null, disposed or disposing
        /// evaluator and leaves Chart2D_Input unchanged when the combo index is not 0 to 3.
        /// </summary>
        private void UpdateChartInput(ctlOptionEvaluator evaluator)
        {
            if (evaluator == null)
            {
                return;
            }

            if (evaluator.IsDisposed)
            {
                return;
            }

            if (evaluator.Disposing)
            {
                return;
            }

            var input = new OptionEvaluatorInput();
            int mode = AnalysisMenu.EvaluatorItem.SelectedIndex;
            switch (mode)
            {
                case 0:
                    input.InputParameter = InputParameterType.UnderlyingPrice;
                    break;
                case 1:
                    input.InputParameter = InputParameterType.Time;
                    break;
                case 2:
                    input.InputParameter = InputParameterType.Volatility;
                    break;
                case 3:
                    input.InputParameter = InputParameterType.InterestRate;
                    break;
                default:
                    return;
            }

            if (input.InputParameter == InputParameterType.Time)
            {
                // Here the full date and time are converted, so a start at noon gives a fractional
                // day count ending in .5.
                input.Minimum = AnalysisMenu.StartDateInput.Value.ToOADate();
                input.Maximum = AnalysisMenu.EndDateInput.Value.ToOADate();
                // ToOADate gives 0 for DateTime.MinValue and a value below 1 for any moment before
                // 31 December 1899, so such a start is replaced by the current moment.
                if (input.Minimum < 1d)
                {
                    input.Minimum = DateTime.Now.ToOADate();
                }
            }
            else
            {
                // Non-time modes take both bounds straight from the menu's numeric editors, and
                // Step is not set.
                input.Minimum = ((DoubleInput)AnalysisMenu.InitialValueInput).Value;
                input.Maximum = ((DoubleInput)AnalysisMenu.MaximumValueInput).Value;
            }

            // The whole input object is replaced, so any earlier Step or bounds on Chart2D_Input
            // are not carried over.
            evaluator.Chart2D_Input = input;
        }
    }
}
