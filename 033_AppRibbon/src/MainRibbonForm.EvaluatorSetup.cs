/*
 * Feeds the ribbon's selections into an option evaluator control. DispatchSelectionUpdate packs
 * the form, a selection item and the evaluator into an EvaluatorCallbackState and queues that
 * state's two build methods on the form's UI thread. ConfigureEvaluatorInput works synchronously:
 * it reads the ribbon's combo boxes and value inputs and sets the evaluator's 3D chart X axis, Z
 * axis and output measure. Both methods do nothing for a null evaluator, or for one where
 * TradingSettingsPanel.IsControlReady returns true.
 */
using System;
using System.Windows.Forms;
using galdaLio.Analysis;
using IxroLio.Tools;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        // Forwards a selection change to the evaluator through the UI thread
        private void DispatchSelectionUpdate(ctlOptionEvaluator op, DataSelectionItem dsi)
        {
            // The state object carries the form, the selection and the evaluator into the queued
            // callbacks, because a MethodInvoker takes no arguments.
            EvaluatorCallbackState state = new EvaluatorCallbackState();
            state.Owner = this;
            state.SelectionItem = dsi;
            state.Evaluator = op;

            if (state.Evaluator == null)
            {
                return;
            }

            // Work is queued only when IsControlReady reports false. A true result returns here,
            // just as a null evaluator does above.
            if (TradingSettingsPanel.IsControlReady(state.Evaluator))
            {
                return;
            }

            // BuildInputs goes through BinaryStreamExtensions.BeginInvokeControl, with this form
            // as the target control.
            BinaryStreamExtensions.BeginInvokeControl(this, new MethodInvoker(state.BuildInputs));

            // Control.BeginInvoke posts BuildAlternateInputs to the form's message loop and
            // returns at once, so this method never waits for it to run.
            BeginInvoke(new MethodInvoker(state.BuildAlternateInputs));
        }

        // Builds the 3D chart inputs and the output measure from the ribbon selections
        private void ConfigureEvaluatorInput(ctlOptionEvaluator op)
        {
            if (op == null)
            {
                return;
            }

            if (TradingSettingsPanel.IsControlReady(op))
            {
                return;
            }

            // Redraw stays off while the X input, the Z input and the output measure are assigned,
            // and is switched back on only at the end.
            op.Chart3D_RedrawEnabled = false;

            OptionEvaluatorInput xInput = new OptionEvaluatorInput();

            // Indices 0 to 3 select price, date, volatility and rate. Any other index, such as -1
            // when nothing is selected, leaves InputParameter at its default value, and the range
            // below is then still read from the numeric inputs.
            switch (this.ButtonGroup.FirstComboItem.SelectedIndex)
            {
                case 0:
                    xInput.InputParameter = InputParameterType.UnderlyingPrice;
                    break;

                case 1:
                    xInput.InputParameter = InputParameterType.AnalisysDate;
                    break;

                case 2:
                    xInput.InputParameter = InputParameterType.Volatility;
                    break;

                case 3:
                    xInput.InputParameter = InputParameterType.RiskFreeRate;
                    break;
            }

            // The date range is stored as OLE Automation dates, and .Date drops the time of day,
            // so 1 Jan 2000 becomes 36526.0. Any exception is swallowed, which leaves Minimum and
            // Maximum as the new OptionEvaluatorInput set them.
            if (this.ButtonGroup.FirstComboItem.SelectedIndex == 1)
            {
                try
                {
                    xInput.Minimum = this.ButtonGroup.FirstDateInput.Value.Date.ToOADate();
                    xInput.Maximum = this.ButtonGroup.ExpiryDateInput.Value.Date.ToOADate();
                }
                catch
                {
                }
            }
            else
            {
                xInput.Minimum = this.ButtonGroup.FirstDoubleInput.Value;
                xInput.Maximum = this.ButtonGroup.PriceInput.Value;
            }

            op.Chart3D_XInput = xInput;


            OptionEvaluatorInput zInput = new OptionEvaluatorInput();


            // The Z axis uses the same index mapping as the X axis but reads its ranges from a
            // different set of inputs.
            switch (this.ButtonGroup.SecondComboItem.SelectedIndex)
            {
                case 0:
                    zInput.InputParameter = InputParameterType.UnderlyingPrice;
                    break;

                case 1:
                    zInput.InputParameter = InputParameterType.AnalisysDate;
                    break;

                case 2:
                    zInput.InputParameter = InputParameterType.Volatility;
                    break;

                case 3:
                    zInput.InputParameter = InputParameterType.RiskFreeRate;
                    break;
            }

            // For dates, the Z range runs from EndDateInput to FourthDateInput, with the same
            // swallowed failure as on the X axis.
            if (this.ButtonGroup.SecondComboItem.SelectedIndex == 1)
            {
                try
                {
                    zInput.Minimum = this.ButtonGroup.EndDateInput.Value.Date.ToOADate();
                    zInput.Maximum = this.ButtonGroup.FourthDateInput.Value.Date.ToOADate();
                }
                catch
                {
                }
            }
            else
            {
                zInput.Minimum = this.ButtonGroup.SecondDoubleInput.Value;
                zInput.Maximum = this.ButtonGroup.FourthDoubleInput.Value;
            }

            op.Chart3D_ZInput = zInput;


            // Index 0 through 3 each select their own measure. From index 4 on, indices pair up: 4
            // and 5 give Delta, 6 and 7 Gamma, 8 and 9 Theta, 10 and 11 Rho, 12 and 13 Vega, and
            // 14 alone gives Vanna. An index outside 0 to 14 leaves the measure set earlier
            // unchanged.
            switch (this.ButtonGroup.IndexComboBox.SelectedIndex)
            {
                case 0:
                    op.Chart3D_OutputMeasure = AnalysisMeasureType.Theoretical;
                    break;

                case 1:
                    op.Chart3D_OutputMeasure = AnalysisMeasureType.PnL;
                    break;

                case 2:
                    op.Chart3D_OutputMeasure = AnalysisMeasureType.TheoreticalPnL;
                    break;

                case 3:
                    op.Chart3D_OutputMeasure = AnalysisMeasureType.ExpectedPnL;
                    break;

                case 4:
                    op.Chart3D_OutputMeasure = AnalysisMeasureType.Delta;
                    break;

                case 5:
                    op.Chart3D_OutputMeasure = AnalysisMeasureType.Delta;
                    break;

                case 6:
                    op.Chart3D_OutputMeasure = AnalysisMeasureType.Gamma;
                    break;

                case 7:
                    op.Chart3D_OutputMeasure = AnalysisMeasureType.Gamma;
                    break;

                case 8:
                    op.Chart3D_OutputMeasure = AnalysisMeasureType.Theta;
                    break;

                case 9:
                    op.Chart3D_OutputMeasure = AnalysisMeasureType.Theta;
                    break;

                case 10:
                    op.Chart3D_OutputMeasure = AnalysisMeasureType.Rho;
                    break;

                case 11:
                    op.Chart3D_OutputMeasure = AnalysisMeasureType.Rho;
                    break;

                case 12:
                    op.Chart3D_OutputMeasure = AnalysisMeasureType.Vega;
                    break;

                case 13:
                    op.Chart3D_OutputMeasure = AnalysisMeasureType.Vega;
                    break;

                case 14:
                    op.Chart3D_OutputMeasure = AnalysisMeasureType.Vanna;
                    break;
            }

            // Redraw resumes only once all three chart properties have been assigned.
            op.Chart3D_RedrawEnabled = true;
        }
    }
}
