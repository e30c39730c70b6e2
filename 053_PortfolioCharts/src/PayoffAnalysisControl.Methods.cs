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
        /// The button is disabled straight away so that cancel cannot be requested twice. The
        /// running task sees the cancellation through the shared token source.
        /// </summary>
        private void OnCancelClicked(object sender, EventArgs e)
        {
            this.actionButton.Text = "Close";
            this.actionButton.Enabled = false;
            this.chartSettings.Cancellation?.Cancel();
        }

        #region Methods

        /// <summary>
        /// Starts a two-dimensional payoff analysis. It checks its inputs and claims the busy flag
        /// on the UI thread, then runs the work on a background task. It returns without doing
        /// anything if an input is missing, if both inputs map to the same parameter type, if
        /// either range fails to evaluate, or if a run is already in progress.
        /// </summary>
        public void RunAnalysis()
        {
            AnalysisState state = new AnalysisState();
            state.Owner = this;

            if (this.PrimaryInput == null)
            {
                return;
            }

            if (this.SecondaryInput == null)
            {
                return;
            }

            // The busy flag is claimed only after the null-input checks. Those early returns
            // happen before the try block, so they must not leave the flag set.
            if (!StateCodeAttribute.AcquireFlag(this.isBusy, false, true, '˶', 740))
            {
                return;
            }

            state.Completed = new Action(state.NotifyOwner);
            DateTime timestamp = PortfolioPanel3.GetTimestamp('¼', '»');

            // This stays true on every early return and on any exception inside the try. The
            // finally block then releases the busy flag, so a failed setup cannot block later
            // runs.
            bool aborted = true;
            state.Results = new AnalysisInputs();
            state.Contexts = null;
            try
            {
                this.superGrid.PrimaryGrid.Rows.Clear();
                this.superGrid.PrimaryGrid.Columns.Clear();

                if (this.portfolio == null)
                {
                    return;
                }

                if (this.portfolio.Strategies == null)
                {
                    return;
                }

                // The strategies are copied into a new dictionary, so the background task iterates
                // its own collection and not the live portfolio's.
                state.Contexts = new Dictionary<string, StrategyContext>((IDictionary<string, StrategyContext>)this.portfolio.Strategies);
                state.Results.primaryInput = HedgeSettingsPanel.GetInputParameterType(this.PrimaryInput, '¤', '\u0083');
                state.Results.secondaryInput = HedgeSettingsPanel.GetInputParameterType(this.SecondaryInput, '͂', 'ͥ');

                // Both axes must be different parameters. If they were the same, the second switch
                // would overwrite the range object that the first switch had just filled.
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

                // Every parameter gets a single-step default range. The dimensions that are not
                // analysed then stay fixed at one point, while the two chosen dimensions overwrite
                // their own range below.
                this.payoffRange = new PayoffRange();
                ItemPickerForm.SetDefaultValue(this.payoffRange, 0d, 'Ķ', 'Ĳ');
                this.payoffRange.NumSteps = 1;
                this.payoffRange.IsPercentage = true;

                this.BaselineRange = new PayoffRange();
                DateTime day = JsonNetSerializer.NormalizeDate(ref startDate, 809, 816);
                ItemPickerForm.SetDefaultValue(this.BaselineRange, ctlCommitmentPieChart.GetDateValue(ref day, 'ː', 656), 'İ', 'Ĵ');
                this.BaselineRange.NumSteps = 1;

                this.combinedPayoffRange = new PayoffRange();
                ItemPickerForm.SetDefaultValue(this.combinedPayoffRange, 0d, 'ϱ', 'ϵ');
                this.combinedPayoffRange.NumSteps = 1;

                PayoffRange rateRange = new PayoffRange();
                ItemPickerForm.SetDefaultValue(rateRange, 0d, 'ˊ', 'ˎ');
                rateRange.NumSteps = 1;
                this.chartSettings.PayoffRange = rateRange;

                switch (state.Results.primaryInput)
                {
                    case InputParameterType.UnderlyingPrice:
                        this.payoffRange.MinValue = firstMin;
                        this.payoffRange.MaxValue = firstMax;
                        this.payoffRange.NumSteps = firstSteps;
                        state.Results.payoffRange = this.payoffRange;
                        break;

                    case InputParameterType.AnalisysDate:
                        this.BaselineRange.MinValue = firstMin;
                        this.BaselineRange.MaxValue = firstMax;
                        this.BaselineRange.NumSteps = firstSteps;
                        state.Results.payoffRange = this.BaselineRange;
                        // Time ranges also need the Monte Carlo day settings applied. This happens
                        // whenever TIME is picked, on either axis.
                        this.ApplyMontecarloDays();
                        break;

                    case InputParameterType.Volatility:
                        this.combinedPayoffRange.MinValue = firstMin;
                        this.combinedPayoffRange.MaxValue = firstMax;
                        this.combinedPayoffRange.NumSteps = firstSteps;
                        state.Results.payoffRange = this.combinedPayoffRange;
                        break;

                    case InputParameterType.RiskFreeRate:
                        this.chartSettings.PayoffRange.MinValue = firstMin;
                        this.chartSettings.PayoffRange.MaxValue = firstMax;
                        this.chartSettings.PayoffRange.NumSteps = firstSteps;
                        state.Results.payoffRange = this.chartSettings.PayoffRange;
                        break;
                }

                switch (state.Results.secondaryInput)
                {
                    case InputParameterType.UnderlyingPrice:
                        this.payoffRange.MinValue = secondMin;
                        this.payoffRange.MaxValue = secondMax;
                        this.payoffRange.NumSteps = secondSteps;
                        state.Results.secondaryRange = this.payoffRange;
                        break;

                    case InputParameterType.AnalisysDate:
                        this.BaselineRange.MinValue = secondMin;
                        this.BaselineRange.MaxValue = secondMax;
                        this.BaselineRange.NumSteps = secondSteps;
                        state.Results.secondaryRange = this.BaselineRange;
                        this.ApplyMontecarloDays();
                        break;

                    case InputParameterType.Volatility:
                        this.combinedPayoffRange.MinValue = secondMin;
                        this.combinedPayoffRange.MaxValue = secondMax;
                        this.combinedPayoffRange.NumSteps = secondSteps;
                        state.Results.secondaryRange = this.combinedPayoffRange;
                        break;

                    case InputParameterType.RiskFreeRate:
                        this.chartSettings.PayoffRange.MinValue = secondMin;
                        this.chartSettings.PayoffRange.MaxValue = secondMax;
                        this.chartSettings.PayoffRange.NumSteps = secondSteps;
                        state.Results.secondaryRange = this.chartSettings.PayoffRange;
                        break;
                }

                this.chartSettings.OptionInputs.Clear();
                this.chartSettings.SecondaryOptionInputs.Clear();
                this.chartSettings.PayoffRanges.Clear();
                // A fresh token source is created for each run. OnCancelClicked and
                // ApplyParameters both read this instance, so it must be set before the task
                // starts.
                this.chartSettings.Cancellation = new CancellationTokenSource();
                this.actionButton.Text = "Cancel";
                this.actionButton.Enabled = true;
                this.actionButton.Visible = true;
                this.progressBar.Value = 0;
                // The maximum is one step more than the number of strategies. For example, 4
                // strategies give a maximum of 5.
                this.progressBar.Maximum = state.Contexts.Count + 1;
                this.chartSettings.SubtitleLabel.Text = string.Empty;
                this.controlPanel.Visible = true;
                aborted = false;
            }
            catch (Exception exc)
            {
                Logger.Iceberg.Error(exc);
            }
            finally
            {
                if (aborted)
                {
                    this.isBusy.Value = false;
                }
            }

            if (aborted)
            {
                return;
            }

            // Contexts is only assigned inside the try block. This check guards the path where
            // setup finished without filling it.
            if (state.Contexts == null)
            {
                return;
            }

            // Execute runs off the UI thread. OnTaskCompleted follows whether the task succeeds,
            // fails or is cancelled.
            Task.Run(new Action(state.Execute)).ContinueWith(new Action<Task>(state.OnTaskCompleted));
        }

        /// <summary>
        /// Applies finished results to the chart settings and the grid. The finally block always
        /// clears the busy flag and hides the progress panel, so the control is usable again even
        /// when the results are empty, cancelled or throw.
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

                if (inputs.points.Count < 1)
                {
                    return;
                }

                // Results from a cancelled run are dropped rather than shown, even if some points
                // were computed.
                if (ctlGreeksHistogram.IsCancelled(this.chartSettings.Cancellation, 878, 'ͯ'))
                {
                    return;
                }

                this.chartSettings.PrimaryInput = new OptionEvaluatorInput(this.PrimaryInput);
                this.chartSettings.SecondaryInput = new OptionEvaluatorInput(this.SecondaryInput);
                this.analysisPoints = inputs.points;
                // The cast fails with an exception if pointsBySeries is not a Dictionary. That
                // exception is logged by the catch block below.
                this.chartSettings.AnalysisPoints = (Dictionary<string, List<AnalysisPointData>>)inputs.pointsBySeries;
                this.ConfigureSecondaryAxis(inputs.secondaryRange, inputs.secondaryInput);
                this.PopulateGrid(inputs.payoffRange, inputs.points, inputs.primaryInput, inputs.secondaryInput);
            }
            catch (Exception exc)
            {
                ctlViewHistoryMesh.LogError(PortfolioRecord.GetLogger('¯', 244), exc, 'ι', 988);
            }
            finally
            {
                this.isBusy.Value = false;
                this.controlPanel.Visible = false;
            }
        }

        #endregion
    }
}
