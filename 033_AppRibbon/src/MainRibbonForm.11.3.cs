/*
 * Builds the option evaluator panel docked in the ribbon form and turns user choices into range
 * inputs for it. InitializeEvaluator creates a ctlOptionEvaluator, either blank or seeded from an
 * OptionCalc. It routes the evaluator's view and selection events to a closure that keeps a
 * reference to the form, then docks the control. RefreshEvaluatorView queues input building
 * through BeginInvoke so it runs later on the form's UI thread. The static builders and
 * ApplyEvaluatorSelection map a combo index 0–3 to spot price, date, volatility or rate, each with
 * a minimum and maximum.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using elbeRen;
using galdaLio;
using beeUI;
using IxroLio.Tools;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private void InitializeEvaluator(OptionCalc optionCalc = null, int? deposition1D = null, int? deposition2D = null)
        {
            // The closure carries both the form and the evaluator, so its event handlers can reach
            // both without capturing locals.
            var closure = new EvaluatorClosure();
            closure.Owner = this;
            closure.Evaluator = null;

            if (optionCalc == null)
            {
                closure.Evaluator = new ctlOptionEvaluator();
                closure.Evaluator.Dock = DockStyle.Fill;
            }
            else
            {
                // A missing deposition1D or deposition2D falls back to 2.
                closure.Evaluator = new ctlOptionEvaluator(optionCalc, deposition1D ?? 2, deposition2D ?? 2);
                closure.Evaluator.Dock = DockStyle.Fill;
            }

            // Both branches above create an evaluator, so these subscriptions never see null.
            closure.Evaluator.OnViewChanged += closure.OnViewChanged;
            closure.Evaluator.OnSelectionChanged += closure.OnSelectionChanged;

            CreateDockContainer(
                closure.Evaluator,
                brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetTitle(),
                ChartDisplayMode.OptionEvaluator,
                Guid.Empty);
        }

        private void RefreshEvaluatorView(ctlOptionEvaluator evaluator, DataSelectionItem selection)
        {
            var context = new EvaluatorContext();
            context.Owner = this;
            context.Selection = selection;
            context.Evaluator = evaluator;

            // A disposed or disposing evaluator is skipped here, so no work is queued for it.
            if (context.Evaluator == null || context.Evaluator.IsDisposed || context.Evaluator.Disposing)
                return;

            // BeginInvoke returns at once; BuildInputs runs later from the message loop of the
            // thread that owns the form's handle.
            BeginInvoke(new MethodInvoker(context.BuildInputs));
        }

        /// <summary>
        /// Derives a default range around the evaluator's current value for one parameter index, or
        /// returns null for a null control or an index outside 0–3. For example, spot 100 gives 90
        /// to 110. Volatility 0.25 gives 0.12 to 0.38, because Math.Round uses round-half-to-even
        /// by default and 0.125 rounds down.
        /// </summary>
        private static OptionEvaluatorInput BuildOptionInput(int parameterIndex, ctlOptionEvaluator ctl)
        {
            if (ctl == null)
                return null;

            InputParameterType i;
            double d0;
            double dd;

            switch (parameterIndex)
            {
                case 0:
                    i = InputParameterType.SpotPrice;
                    d0 = Math.Round(ctl.SpotPrice * 0.9, 5);
                    dd = Math.Round(ctl.SpotPrice * 1.1, 5);
                    break;

                case 1:
                    // Dates are not scaled: the range runs from the evaluation date to the
                    // expiration date as stored.
                    i = InputParameterType.Date;
                    d0 = ctl.EvaluationDate;
                    dd = ctl.ExpirationDate;
                    break;

                case 2:
                    i = InputParameterType.Volatility;
                    d0 = Math.Round(ctl.Volatility * 0.5, 2);
                    dd = Math.Round(ctl.Volatility * 1.5, 2);
                    break;

                case 3:
                    i = InputParameterType.Rate;
                    d0 = Math.Round(ctl.RiskFreeRate * 0.5, 2);
                    dd = Math.Round(ctl.RiskFreeRate * 1.5, 2);
                    break;

                default:
                    return null;
            }

            return new OptionEvaluatorInput()
            {
                InputParameter = i,
                Minimum = d0,
                Maximum = dd,
            };
        }

        /// <summary>
        /// Returns null if any control is null or the combo index is outside 0–3. Otherwise the
        /// numeric inputs give the range, except for the date case.
        /// </summary>
        private static OptionEvaluatorInput BuildDateRangeInput(
            ComboBoxItem cmbItem,
            beeDoubleInput minVal,
            beeDoubleInput maxVal,
            DateTimeInput minDate,
            DateTimeInput maxDate)
        {
            if (cmbItem == null || minVal == null || maxVal == null || minDate == null || maxDate == null)
                return null;

            var result = new OptionEvaluatorInput();
            result.Minimum = minVal.Value;
            result.Maximum = maxVal.Value;

            switch (cmbItem.SelectedIndex)
            {
                case 0:
                    result.InputParameter = InputParameterType.SpotPrice;
                    break;

                case 1:
                    result.InputParameter = InputParameterType.Date;
                    // For dates the numeric inputs are overridden. .Date drops the time of day, so
                    // each bound is the OLE Automation value of midnight.
                    result.Minimum = minDate.Value.Date.ToOADate();
                    result.Maximum = maxDate.Value.Date.ToOADate();
                    break;

                case 2:
                    result.InputParameter = InputParameterType.Volatility;
                    break;

                case 3:
                    result.InputParameter = InputParameterType.Rate;
                    break;

                default:
                    return null;
            }

            return result;
        }

        /// <summary>
        /// Works like BuildDateRangeInput but also copies Step from stepVal. Step is kept even when
        /// the date case replaces Minimum and Maximum.
        /// </summary>
        private static OptionEvaluatorInput BuildFullOptionInput(
            ComboBoxItem cmbItem,
            beeDoubleInput minVal,
            beeDoubleInput maxVal,
            beeDoubleInput stepVal,
            DateTimeInput minDate,
            DateTimeInput maxDate)
        {
            if (cmbItem == null || minVal == null || maxVal == null || stepVal == null || minDate == null || maxDate == null)
                return null;

            var result = new OptionEvaluatorInput();
            result.Minimum = minVal.Value;
            result.Maximum = maxVal.Value;
            result.Step = stepVal.Value;

            switch (cmbItem.SelectedIndex)
            {
                case 0:
                    result.InputParameter = InputParameterType.SpotPrice;
                    break;

                case 1:
                    result.InputParameter = InputParameterType.Date;
                    result.Minimum = minDate.Value.Date.ToOADate();
                    result.Maximum = maxDate.Value.Date.ToOADate();
                    break;

                case 2:
                    result.InputParameter = InputParameterType.Volatility;
                    break;

                case 3:
                    result.InputParameter = InputParameterType.Rate;
                    break;

                default:
                    return null;
            }

            return result;
        }

        private void ApplyEvaluatorSelection(ctlOptionEvaluator evaluator)
        {
            if (evaluator == null || evaluator.IsDisposed || evaluator.Disposing)
                return;

            var input = new OptionEvaluatorInput();

            // This switch has no default, so an index outside 0–3 leaves InputParameter at the
            // value a new OptionEvaluatorInput starts with.
            switch (ScannerPanel.ModeCombo.SelectedIndex)
            {
                case 0:
                    input.InputParameter = InputParameterType.SpotPrice;
                    break;

                case 1:
                    input.InputParameter = InputParameterType.Date;
                    break;

                case 2:
                    input.InputParameter = InputParameterType.Volatility;
                    break;

                case 3:
                    input.InputParameter = InputParameterType.Rate;
                    break;
            }

            if (input.InputParameter == InputParameterType.Date)
            {
                // Unlike the static builders, this keeps the time of day in both bounds.
                input.Minimum = ScannerPanel.StartDateInput.Value.ToOADate();
                input.Maximum = ScannerPanel.EndDateInput.Value.ToOADate();

                // A start that converts below 1 is replaced by the current time.
                // DateTime.MinValue, for example, converts to 0. The end bound is not checked.
                if (input.Minimum < 1d)
                    input.Minimum = DateTime.Now.ToOADate();
            }
            else
            {
                input.Minimum = ScannerPanel.MinimumInput.Value;
                input.Maximum = ScannerPanel.MaximumInput.Value;
            }

            // The finished range is handed to the evaluator through its Chart2D_Input property.
            evaluator.Chart2D_Input = input;
        }
    }
}
