// The analysis grid's start step, which the strategy evaluator (ctlStrategyEvaluatorCompound.GridCalculate)
// calls and no piece holds; its other halves are here (EvaluationState.ComputePayoff in .5, OnEvaluationCompleted in .6 and
// the progress and completion messages 1025/1026 in WndProc). It has the shape of the part's other start steps
// (PayoffChartPanel.RefreshChart, AnalysisExportControl.RunAnalysis).
namespace PremiumIntelligenceUi
{
    using galdaLio.Analysis;
    using System;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    internal sealed partial class AnalysisGridPanel
    {
        /// <summary>
        /// Evaluates the strategy over the panel's inputs on a pool thread; the grid is filled when message 1026 arrives.
        /// Each of GetParametricPayoff's ranges (price, date, volatility, rate) takes the input of its type, else one step
        /// at its default. The warnings suppressWarnings silences have their texts in no file: none is shown.
        /// </summary>
        public void RunEvaluation(bool suppressWarnings)
        {
            if (strategy == null || PrimaryInput == null || SecondaryInput == null)
                return;

            EvaluationState state = new EvaluationState();
            state.Owner = this;
            state.SpotRange = GetInputRange(InputParameterType.UnderlyingPrice, 0d);
            state.PriceRange = GetInputRange(InputParameterType.AnalisysDate, DateTime.Now.Date.ToOADate());
            state.PrimaryRange = GetInputRange(InputParameterType.Volatility, 0d);
            state.SecondaryRange = GetInputRange(InputParameterType.RiskFreeRate, 0d);
            state.RateRange = GetInputRange((InputParameterType)(-1), 0d);
            // Progress goes to the UI thread as message 1025: WParam the maximum, LParam the value.
            state.ProgressCallback = (value, maximum) => beeUI.UIExtensions.PostMessage(HWND, 1025u, (IntPtr)maximum, (IntPtr)value);

            calcState.Evaluations.Value = null;
            calcState.BusyIndicator.Visible = true;
            Cursor = Cursors.WaitCursor;
            Task.Run(new Action(state.ComputePayoff)).ContinueWith(new Action<Task>(state.OnEvaluationCompleted));
        }

        private PayoffRange GetInputRange(InputParameterType type, double defaultValue)
        {
            PayoffRange range = new PayoffRange();
            range.DefaultValue = defaultValue;
            range.NumSteps = 1;
            range.IsPercentage = type != InputParameterType.AnalisysDate;
            foreach (OptionEvaluatorInput input in new[] { PrimaryInput, SecondaryInput, TertiaryInput, VolatilityInput, ExtraInput })
            {
                if (input == null || input.InputParameter != type)
                    continue;
                range.MinValue = input.Minimum;
                range.MaxValue = input.Maximum;
                range.NumSteps = input.Step > 0 ? (int)Math.Round((input.Maximum - input.Minimum) / input.Step) + 1 : 1;
                range.IsPercentage = input.IsPercent;
                break;
            }
            return range;
        }
    }
}
