/*
 * Runs a two-parameter payoff analysis over a portfolio's strategies and shows the results in a
 * grid. RunAnalysis checks the inputs and claims the running flag. It then maps the two chosen
 * input parameters onto range objects, sets up the cancel button and progress bar, and hands the
 * work to a background task whose continuation is OnTaskCompleted. ApplyParameters takes a
 * finished AnalysisInputs, stores its points, builds the grid columns and rows, and always
 * releases the running flag. OnCancelClicked signals the CancellationTokenSource that each run
 * creates, which ApplyParameters checks before it touches the grid.
 */
namespace PortfolioCharts
{
    using IxroLio.Portfolio.Resources.Controls;
    using IxroLio.Portfolio.Views;
    using zalneBex;
    using galdaLio.Analysis;
    using galdaLio.Strategies;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    internal sealed partial class PayoffAnalysisControl : UserControl
    {
        /// <summary>
        /// Relabels the button and disables it before signalling, so the user can't cancel twice.
        /// The null-conditional call makes a click harmless when no run has created a token yet.
        /// </summary>
        private void OnCancelClicked(object sender, EventArgs e)
        {
            this.chartHost.ActionButton.Text = "Close";
            this.chartHost.ActionButton.Enabled = false;
            this.cancelSource?.Cancel();
        }

        #region Methods

        public void RunAnalysis()
        {
            // The state object is built before the guards, so the early returns below just drop it
            // without touching the UI.
            AnalysisState state = new AnalysisState();
            state.Owner = this;

            if (this.SelectedOption == null)
            {
                return;
            }

            if (this.OptionInput == null)
            {
                return;
            }

            // The run goes on only when this call on the IsRunning flag returns true. Returns
            // before this point leave the flag alone, while returns inside the try below fall
            // through to the finally block that resets it.
            if (!StateCodeAttribute.AcquireFlag(this.chartHost.IsRunning, false, true, '˶', 740))
            {
                return;
            }

            state.Completed = new Action(state.NotifyOwner);
            DateTime timestamp = PortfolioPanel3.GetTimestamp('¼', '»');

            // Starts true so that any return or exception inside the try leaves it true and the
            // finally block releases IsRunning. It turns false only once all setup has succeeded.
            bool aborted = true;
            state.Results = new AnalysisInputs();
            state.Contexts = null;
            try
            {
                // The grid is emptied first, so it stays blank even if a later check fails.
                this.superGrid.PrimaryGrid.Rows.Clear();
                this.superGrid.PrimaryGrid.Columns.Clear();

                if (this.Portfolio == null)
                {
                    return;
                }

                if (this.Portfolio.Strategies == null)
                {
                    return;
                }

                // Copies the strategy entries into a new dictionary, giving the background task
                // its own collection to iterate.
                state.Contexts = new Dictionary<string, StrategyContext>(this.Portfolio.Strategies);
                state.Results.primaryInput = HedgeSettingsPanel.GetInputParameterType(this.SelectedOption, '¤', '\u0083');
                state.Results.secondaryInput = HedgeSettingsPanel.GetInputParameterType(this.OptionInput, '͂', 'ͥ');

                // Both axes can't use the same parameter. For example, Volatility against
                // Volatility returns here, and IsRunning is reset.
                if (state.Results.primaryInput == state.Results.secondaryInput)
                {
                    return;
                }

                double firstMin;
                double firstMax;
                int firstSteps;
                if (!this.TryEvaluateFirstRange(out firstMin, out firstMax, out firstSteps))
                {
                    return;
                }

                double secondMin;
                double secondMax;
                int secondSteps;
                if (!this.TryEvaluateSecondRange(out secondMin, out secondMax, out secondSteps))
                {
                    return;
                }

                DateTime startDate = timestamp;

                // Each range starts as a single-step default, so a parameter not picked for either
                // axis stays fixed at one value. The switches below overwrite the two ranges that
                // were picked. The date range's default comes from the normalized timestamp.
                this.chartHost.PrimaryPayoffRange = new PayoffRange();
                ItemPickerForm.SetDefaultValue(this.chartHost.PrimaryPayoffRange, 0d, 'Ķ', 'Ĳ');
                this.chartHost.PrimaryPayoffRange.NumSteps = 1;
                this.chartHost.PrimaryPayoffRange.IsPercentage = true;

                this.chartHost.SecondaryPayoffRange = new PayoffRange();
                DateTime day = JsonNetSerializer.NormalizeDate(ref startDate, 809, 816);
                ItemPickerForm.SetDefaultValue(this.chartHost.SecondaryPayoffRange, ctlCommitmentPieChart.GetDateValue(ref day, 'ː', 656), 'İ', 'Ĵ');
                this.chartHost.SecondaryPayoffRange.NumSteps = 1;

                this.currentPayoff = new PayoffRange();
                ItemPickerForm.SetDefaultValue(this.currentPayoff, 0d, 'ϱ', 'ϵ');
                this.currentPayoff.NumSteps = 1;

                PayoffRange rateRange = new PayoffRange();
                ItemPickerForm.SetDefaultValue(rateRange, 0d, 'ˊ', 'ˎ');
                rateRange.NumSteps = 1;
                this.chartHost.TertiaryPayoffRange = rateRange;

                // Each parameter owns one range object: UnderlyingPrice uses PrimaryPayoffRange,
                // AnalisysDate uses SecondaryPayoffRange, Volatility uses currentPayoff and
                // RiskFreeRate uses TertiaryPayoffRange. Any other value leaves payoffRange unset.
                switch (state.Results.primaryInput)
                {
                    case InputParameterType.UnderlyingPrice:
                        this.chartHost.PrimaryPayoffRange.MinValue = firstMin;
                        this.chartHost.PrimaryPayoffRange.MaxValue = firstMax;
                        this.chartHost.PrimaryPayoffRange.NumSteps = firstSteps;
                        state.Results.payoffRange = this.chartHost.PrimaryPayoffRange;
                        break;

                    case InputParameterType.AnalisysDate:
                        this.chartHost.SecondaryPayoffRange.MinValue = firstMin;
                        this.chartHost.SecondaryPayoffRange.MaxValue = firstMax;
                        this.chartHost.SecondaryPayoffRange.NumSteps = firstSteps;
                        state.Results.payoffRange = this.chartHost.SecondaryPayoffRange;
                        // Called only when the date is an axis, and after that range's bounds and
                        // step count are set.
                        this.ApplyMontecarloDays();
                        break;

                    case InputParameterType.Volatility:
                        this.currentPayoff.MinValue = firstMin;
                        this.currentPayoff.MaxValue = firstMax;
                        this.currentPayoff.NumSteps = firstSteps;
                        state.Results.payoffRange = this.currentPayoff;
                        break;

                    case InputParameterType.RiskFreeRate:
                        this.chartHost.TertiaryPayoffRange.MinValue = firstMin;
                        this.chartHost.TertiaryPayoffRange.MaxValue = firstMax;
                        this.chartHost.TertiaryPayoffRange.NumSteps = firstSteps;
                        state.Results.payoffRange = this.chartHost.TertiaryPayoffRange;
                        break;
                }

                // Mirrors the first switch for the second axis. The equality check above means the
                // two switches always write different range objects.
                switch (state.Results.secondaryInput)
                {
                    case InputParameterType.UnderlyingPrice:
                        this.chartHost.PrimaryPayoffRange.MinValue = secondMin;
                        this.chartHost.PrimaryPayoffRange.MaxValue = secondMax;
                        this.chartHost.PrimaryPayoffRange.NumSteps = secondSteps;
                        state.Results.secondaryRange = this.chartHost.PrimaryPayoffRange;
                        break;

                    case InputParameterType.AnalisysDate:
                        this.chartHost.SecondaryPayoffRange.MinValue = secondMin;
                        this.chartHost.SecondaryPayoffRange.MaxValue = secondMax;
                        this.chartHost.SecondaryPayoffRange.NumSteps = secondSteps;
                        state.Results.secondaryRange = this.chartHost.SecondaryPayoffRange;
                        this.ApplyMontecarloDays();
                        break;

                    case InputParameterType.Volatility:
                        this.currentPayoff.MinValue = secondMin;
                        this.currentPayoff.MaxValue = secondMax;
                        this.currentPayoff.NumSteps = secondSteps;
                        state.Results.secondaryRange = this.currentPayoff;
                        break;

                    case InputParameterType.RiskFreeRate:
                        this.chartHost.TertiaryPayoffRange.MinValue = secondMin;
                        this.chartHost.TertiaryPayoffRange.MaxValue = secondMax;
                        this.chartHost.TertiaryPayoffRange.NumSteps = secondSteps;
                        state.Results.secondaryRange = this.chartHost.TertiaryPayoffRange;
                        break;
                }

                // Per-run caches are cleared, and each run gets a fresh token source that
                // OnCancelClicked and ApplyParameters share.
                this.optionInputsByName.Clear();
                this.optionInputCache.Clear();
                this.payoffRanges.Clear();
                this.cancelSource = new CancellationTokenSource();
                this.chartHost.ActionButton.Text = "Cancel";
                this.chartHost.ActionButton.Enabled = true;
                this.chartHost.ActionButton.Visible = true;
                this.chartHost.ProgressBar.Value = 0;
                // One progress step per strategy plus one extra. For example, 3 strategies give a
                // maximum of 4.
                this.chartHost.ProgressBar.Maximum = state.Contexts.Count + 1;
                this.chartHost.StatusLabel.Text = string.Empty;
                this.chartPanel.Visible = true;
                // Reached only when every check and assignment above has succeeded.
                aborted = false;
            }
            catch (Exception exc)
            {
                // The exception is logged and swallowed. Because aborted is still true, the
                // finally block frees the running flag.
                Logger.Iceberg.Error(exc);
            }
            finally
            {
                if (aborted)
                {
                    this.chartHost.IsRunning.Value = false;
                }
            }

            if (aborted)
            {
                return;
            }

            if (state.Contexts == null)
            {
                return;
            }

            // Execute runs on the thread pool and RunAnalysis returns at once. A plain
            // ContinueWith runs OnTaskCompleted whether the task finishes normally, faults or is
            // cancelled.
            Task.Run(new Action(state.Execute)).ContinueWith(new Action<Task>(state.OnTaskCompleted));
        }

        /// <summary>
        /// Takes a finished result set and shows it. Every exit, including empty input,
        /// cancellation and errors, goes through the finally block.
        /// </summary>
        private void ApplyParameters(AnalysisInputs inputs)
        {
            try
            {
                if (inputs == null)
                {
                    return;
                }

                if (inputs.points == null)
                {
                    return;
                }

                // An empty point list shows nothing, but the running flag is still released below.
                if (inputs.points.Count < 1)
                {
                    return;
                }

                // Stops before touching the grid when the run's token source reports cancellation.
                if (ctlGreeksHistogram.IsCancelled(this.cancelSource, 878, 'ͯ'))
                {
                    return;
                }

                // The evaluator inputs are rebuilt from the current SelectedOption and OptionInput
                // values at this moment.
                this.optionInput = new OptionEvaluatorInput(this.SelectedOption);
                this.chartHost.EvaluatorInput = new OptionEvaluatorInput(this.OptionInput);
                this.analysisPoints = inputs.points;
                this.chartHost.AnalysisPointsByKey = inputs.pointsBySeries;
                // Columns come from the second axis range and are defined before PopulateGrid
                // fills the rows along the first axis.
                this.DefSimColumns(inputs.secondaryRange, inputs.secondaryInput);
                this.PopulateGrid(inputs.payoffRange, inputs.points, inputs.primaryInput, inputs.secondaryInput);
            }
            catch (Exception exc)
            {
                ctlViewHistoryMesh.LogError(PortfolioRecord.GetLogger('¯', 244), exc, 'ι', 988);
            }
            finally
            {
                // Always releases the flag that RunAnalysis claimed, so a new run can start, and
                // hides the panel that RunAnalysis made visible.
                this.chartHost.IsRunning.Value = false;
                this.chartPanel.Visible = false;
            }
        }

        #endregion
    }
}
