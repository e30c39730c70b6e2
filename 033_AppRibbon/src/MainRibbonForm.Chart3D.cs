/*
 * Copies the user's scenario choices from the ribbon's strategy controls into an option evaluator
 * control's 3D chart settings. BindEvaluatorSelection packs the form, the selected data item and
 * the evaluator into an InputContext and runs its two steps on the UI thread. ApplyEvaluatorInputs
 * turns two combo choices and their range fields into the chart's two input axes, and a third
 * combo into the output measure, while chart redraw is switched off.
 */
using System.Windows.Forms;
using galdaLio;
using DevComponents.DotNetBar;
using IxroLio.Tools;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private void BindEvaluatorSelection(ctlOptionEvaluator p, DataSelectionItem selection)
        {
            // The context carries the owner, selection and evaluator, so the delegates below need
            // no arguments.
            MainRibbonForm.InputContext context = new MainRibbonForm.InputContext();
            context.Owner = this;
            context.SelectedItem = selection;
            context.Evaluator = p;
            // A null, disposed or disposing evaluator ends the call before anything is marshalled
            // to the UI thread.
            if (context.Evaluator == null || context.Evaluator.IsDisposed || context.Evaluator.Disposing)
            {
                return;
            }
            // Invoke blocks until BuildScenarioInputs has run on the UI thread. BeginInvoke then
            // queues UpdateInputs without waiting, so it always runs after BuildScenarioInputs.
            Invoke(new MethodInvoker(context.BuildScenarioInputs));
            base.BeginInvoke(new MethodInvoker(context.UpdateInputs));
        }

        private void ApplyEvaluatorInputs(ctlOptionEvaluator p)
        {
            if (p == null || p.IsDisposed || p.Disposing)
            {
                return;
            }
            // Redraw stays off while the axes and measure are replaced one by one. It is switched
            // back on only at the end of the method.
            p.Chart3D_RedrawEnabled = false;

            OptionEvaluatorInput input = new OptionEvaluatorInput();
            // Combo indices 0 to 3 pick the parameter type. Any other index, including -1 for no
            // selection, leaves the type the new input object starts with.
            switch (StrategyItems.FirstPeriodCombo.SelectedIndex)
            {
                case 0:
                    input.ParameterType = InputParameterType.UnderlyingPrice;
                    break;
                case 1:
                    input.ParameterType = InputParameterType.Date;
                    break;
                case 2:
                    input.ParameterType = InputParameterType.Volatility;
                    break;
                case 3:
                    input.ParameterType = InputParameterType.InterestRate;
                    break;
            }
            // For the date parameter the range is taken from the two date pickers as OLE
            // Automation day numbers. Date drops the time, so each bound is a whole number of
            // days.
            if (StrategyItems.FirstPeriodCombo.SelectedIndex == 1)
            {
                try
                {
                    input.Minimum = StrategyItems.StartDateInput.Value.Date.ToOADate();
                    input.Maximum = StrategyItems.ExpiryDateInput.Value.Date.ToOADate();
                }
                catch
                {
                }
            }
            else
            {
                // Every non-date type, and an unmatched index, reads its range from the threshold
                // and lower-bound fields.
                input.Minimum = StrategyItems.ThresholdInput.Value;
                input.Maximum = StrategyItems.LowerBoundInput.Value;
            }
            // The first axis goes through the settings panel helper, not straight onto the
            // evaluator.
            IcebergSettingsPanel.SetChart3DInput(p, input, 185, 194);

            OptionEvaluatorInput zInput = new OptionEvaluatorInput();
            switch (StrategyItems.SecondPeriodCombo.SelectedIndex)
            {
                case 0:
                    zInput.ParameterType = InputParameterType.UnderlyingPrice;
                    break;
                case 1:
                    zInput.ParameterType = InputParameterType.Date;
                    break;
                case 2:
                    zInput.ParameterType = InputParameterType.Volatility;
                    break;
                case 3:
                    zInput.ParameterType = InputParameterType.InterestRate;
                    break;
            }
            // The second axis follows the same rule but uses its own date pickers and its own
            // spread and upper-bound fields.
            if (StrategyItems.SecondPeriodCombo.SelectedIndex == 1)
            {
                try
                {
                    zInput.Minimum = StrategyItems.EndDateInput.Value.Date.ToOADate();
                    zInput.Maximum = StrategyItems.MaxDateInput.Value.Date.ToOADate();
                }
                catch
                {
                }
            }
            else
            {
                zInput.Minimum = StrategyItems.SpreadInput.Value;
                zInput.Maximum = StrategyItems.UpperBoundInput.Value;
            }
            // Unlike the first axis, the z input is assigned directly to the evaluator.
            p.Chart3D_ZInput = zInput;

            // Indices 0 to 14 each select one measure. An index outside that range leaves the
            // evaluator's current output measure unchanged.
            switch (StrategyItems.ViewModeCombo.SelectedIndex)
            {
                case 0:
                    p.Chart3D_OutputMeasure = AnalysisMeasureType.ProfitLoss;
                    break;
                case 1:
                    p.Chart3D_OutputMeasure = AnalysisMeasureType.TheoreticalValue;
                    break;
                case 2:
                    p.Chart3D_OutputMeasure = AnalysisMeasureType.Delta;
                    break;
                case 3:
                    p.Chart3D_OutputMeasure = AnalysisMeasureType.Gamma;
                    break;
                case 4:
                    p.Chart3D_OutputMeasure = AnalysisMeasureType.Theta;
                    break;
                case 5:
                    p.Chart3D_OutputMeasure = AnalysisMeasureType.Vega;
                    break;
                case 6:
                    p.Chart3D_OutputMeasure = AnalysisMeasureType.ImpliedVolatility;
                    break;
                case 7:
                    p.Chart3D_OutputMeasure = AnalysisMeasureType.Rho;
                    break;
                case 8:
                    p.Chart3D_OutputMeasure = AnalysisMeasureType.Speed;
                    break;
                case 9:
                    p.Chart3D_OutputMeasure = AnalysisMeasureType.Zomma;
                    break;
                case 10:
                    p.Chart3D_OutputMeasure = AnalysisMeasureType.Vomma;
                    break;
                case 11:
                    p.Chart3D_OutputMeasure = AnalysisMeasureType.Vanna;
                    break;
                case 12:
                    p.Chart3D_OutputMeasure = AnalysisMeasureType.Color;
                    break;
                case 13:
                    p.Chart3D_OutputMeasure = AnalysisMeasureType.Charm;
                    break;
                case 14:
                    p.Chart3D_OutputMeasure = AnalysisMeasureType.Ultima;
                    break;
            }
            // Setting this back to true lets the chart redraw with all three settings applied
            // together.
            p.Chart3D_RedrawEnabled = true;
        }
    }
}
