/*
 * Runs a two-parameter option analysis in the background and shows its result on this control.
 * RunAnalysis checks the inputs, builds the payoff range for each of the two chosen parameter
 * kinds, resets the grid, progress bar and caches, and then starts an AnalysisWorker on a task.
 * Results come back through two custom window messages, which WndProc handles on the UI thread:
 * one advances the progress bar, and the other collects the finished snapshot and passes it to
 * ApplyState. IsRunning stops a second run from starting, and the CancellationSource created for
 * each run is how the run button stops it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using zalneBex;
using galdaLio;
using AnalysisPointData = galdaLio.Analysis.AnalysisPointData;
using OptionEvaluatorInput = galdaLio.Analysis.OptionEvaluatorInput;
using PayoffRange = galdaLio.Analysis.PayoffRange;
using InputParameterType = galdaLio.Analysis.InputParameterType;
using galdaLio.Strategies;

namespace PortfolioCharts {
    internal sealed partial class AnalysisChartControl : UserControl {
        #region Send Message

        /// <summary>
        /// These two ids are WM_USER + 1 and WM_USER + 2, so they cannot collide with standard
        /// Windows messages.
        /// </summary>
        private const int WM_ANALYSIS_PROGRESS = 0x0401;
        private const int WM_ANALYSIS_COMPLETED = 0x0402;

        protected override void WndProc(ref System.Windows.Forms.Message m) {
            switch (m.Msg) {
                case WM_ANALYSIS_PROGRESS: {
                    // Each progress message adds one step and stops at Maximum. For example, with
                    // 3 strategies Maximum is 4, so extra messages leave the bar at 4.
                    this.gridContext.ProgressBar.Value = Math.Min(this.gridContext.ProgressBar.Value + 1, this.gridContext.ProgressBar.Maximum);

                    return; }

                case WM_ANALYSIS_COMPLETED: {
                    // Set(null) returns the value that ApplyState receives, and that value is
                    // treated as the finished snapshot. Null means there is nothing to show.
                    var snapshot = this.sharedState.Set(null);
                    if (snapshot != null) {
                        this.ApplyState(snapshot); }

                    return; }

                default: {
                    base.WndProc(ref m);
                    break; } } }

        #endregion

        /// <summary>
        /// While a run is active, the button acts as a stop control: it disables itself and cancels
        /// the run's token. ApplyState then checks that token and discards the results.
        /// </summary>
        private void OnRunButtonClick(object sender, System.EventArgs e) {
            this.actionButton.Text = SecurityBuilder.BuildLookupText(998338531, 5, 13);
            this.actionButton.Enabled = false;

            CancellationTokenSource cancellationSource = this.gridContext.CancellationSource;
            if (cancellationSource != null) {
                this.gridContext.CancellationSource.Cancel(); }
        }

        public void RunAnalysis() {
            // The worker is created before the guards below, so if a guard returns, it is simply
            // dropped.
            var worker = new AnalysisWorker();
            worker.Owner = this;

            if (this.SelectedOption == null) return;
            if (this.EvaluatorInput == null) return;

            // Both guard returns above happen before IsRunning is set, so they leave it unchanged.
            // From here on, any early return inside the try still passes through the finally
            // block, which clears IsRunning again because bFailed is still true.
            if (this.gridContext.IsRunning.Value) return;
            this.gridContext.IsRunning.Value = true;

            worker.Callback = new Action(worker.PostRefresh);

            DateTime dteStart = DateTime.Now;

            bool bFailed = true;

            worker.Results = new AnalysisSnapshot();
            worker.Contexts = null;

            try {
                this.gridContext.ResultsGrid.PrimaryGrid.Rows.Clear();
                this.gridContext.ResultsGrid.PrimaryGrid.Columns.Clear();

                if (this.gridContext.Portfolio == null) return;
                if (this.gridContext.Portfolio.Strategies == null) return;

                // The worker gets its own copy of the strategy map, so later changes to the
                // portfolio's dictionary do not affect the set it iterates over.
                worker.Contexts = new Dictionary<string, StrategyContext>(this.gridContext.Portfolio.Strategies);
                worker.Results.ParameterKind = this.SelectedOption.StartInputType;
                worker.Results.DefaultParameterKind = this.EvaluatorInput.StartInputType;

                // The two axes must use different parameter kinds. If they were the same, both
                // switches below would write into the same range object.
                if (worker.Results.ParameterKind == worker.Results.DefaultParameterKind) return;

                double dblMinX;
                double dblMaxX;
                int intNumStepsX;
                if (!this.TryGetStepRange(out dblMinX, out dblMaxX, out intNumStepsX)) return;

                double dblMinY;
                double dblMaxY;
                int intNumStepsY;
                if (!this.TryGetAnalysisBounds(out dblMinY, out dblMaxY, out intNumStepsY)) return;

                // All four ranges are reset to a single step. Only the two picked by the switches
                // get real bounds; the others keep these defaults. The date range defaults to
                // today's date as an OLE Automation date.
                this.primaryPayoffRange = new PayoffRange {
                    DefaultValue = 0d,
                    NumSteps = 1,
                    IsPercentage = true
                };

                this.secondaryPayoffRange = new PayoffRange {
                    DefaultValue = dteStart.Date.ToOADate(),
                    NumSteps = 1
                };

                this.tertiaryPayoffRange = new PayoffRange {
                    DefaultValue = 0d,
                    NumSteps = 1
                };

                this.gridContext.ExtraPayoffRange = new PayoffRange {
                    DefaultValue = 0d,
                    NumSteps = 1
                };

                // Whatever parameter kind the selected option uses, its range receives the
                // step-range bounds and becomes PayoffRangeLow.
                switch (worker.Results.ParameterKind) {
                    case InputParameterType.UnderlyingPrice: {
                        this.primaryPayoffRange.MinValue = dblMinX;
                        this.primaryPayoffRange.MaxValue = dblMaxX;
                        this.primaryPayoffRange.NumSteps = intNumStepsX;
                        worker.Results.PayoffRangeLow = this.primaryPayoffRange;

                        break; }
                    case InputParameterType.AnalisysDate: {
                        this.secondaryPayoffRange.MinValue = dblMinX;
                        this.secondaryPayoffRange.MaxValue = dblMaxX;
                        this.secondaryPayoffRange.NumSteps = intNumStepsX;
                        worker.Results.PayoffRangeLow = this.secondaryPayoffRange;

                        this.ApplyMontecarloDays();

                        break; }
                    case InputParameterType.Volatility: {
                        this.tertiaryPayoffRange.MinValue = dblMinX;
                        this.tertiaryPayoffRange.MaxValue = dblMaxX;
                        this.tertiaryPayoffRange.NumSteps = intNumStepsX;
                        worker.Results.PayoffRangeLow = this.tertiaryPayoffRange;

                        break; }
                    case InputParameterType.RiskFreeRate: {
                        this.gridContext.ExtraPayoffRange.MinValue = dblMinX;
                        this.gridContext.ExtraPayoffRange.MaxValue = dblMaxX;
                        this.gridContext.ExtraPayoffRange.NumSteps = intNumStepsX;
                        worker.Results.PayoffRangeLow = this.gridContext.ExtraPayoffRange;

                        break; } }

                // The evaluator input's kind receives the analysis bounds and becomes
                // PayoffRangeHigh.
                switch (worker.Results.DefaultParameterKind) {
                    case InputParameterType.UnderlyingPrice: {
                        this.primaryPayoffRange.MinValue = dblMinY;
                        this.primaryPayoffRange.MaxValue = dblMaxY;
                        this.primaryPayoffRange.NumSteps = intNumStepsY;
                        worker.Results.PayoffRangeHigh = this.primaryPayoffRange;

                        break; }
                    case InputParameterType.AnalisysDate: {
                        this.secondaryPayoffRange.MinValue = dblMinY;
                        this.secondaryPayoffRange.MaxValue = dblMaxY;
                        this.secondaryPayoffRange.NumSteps = intNumStepsY;
                        worker.Results.PayoffRangeHigh = this.secondaryPayoffRange;

                        this.ApplyMontecarloDays();

                        break; }
                    case InputParameterType.Volatility: {
                        this.tertiaryPayoffRange.MinValue = dblMinY;
                        this.tertiaryPayoffRange.MaxValue = dblMaxY;
                        this.tertiaryPayoffRange.NumSteps = intNumStepsY;
                        worker.Results.PayoffRangeHigh = this.tertiaryPayoffRange;

                        break; }
                    case InputParameterType.RiskFreeRate: {
                        this.gridContext.ExtraPayoffRange.MinValue = dblMinY;
                        this.gridContext.ExtraPayoffRange.MaxValue = dblMaxY;
                        this.gridContext.ExtraPayoffRange.NumSteps = intNumStepsY;
                        worker.Results.PayoffRangeHigh = this.gridContext.ExtraPayoffRange;

                        break; } }

                // Cached inputs and per-strategy ranges from the previous run are cleared here,
                // before the worker starts, so they cannot mix with the new results.
                this.evaluatorInputs.Clear();
                this.optionInputsByName.Clear();
                this.gridContext.StrategyRanges.Clear();

                // Each run gets a fresh token source. OnRunButtonClick cancels this one, and
                // ApplyState checks it.
                this.gridContext.CancellationSource = new CancellationTokenSource();

                this.actionButton.Text = PortfolioView2.DecodeString(2, 15, 12, 499294076);
                // The button is re-enabled here so that a click during the run reaches
                // OnRunButtonClick.
                this.actionButton.Enabled = true;
                this.actionButton.Visible = true;

                this.gridContext.ProgressBar.Value = 0;
                // The maximum is one more than the strategy count, which leaves room for one extra
                // progress step.
                this.gridContext.ProgressBar.Maximum = worker.Contexts.Count + 1;

                this.statusLabel.Text = string.Empty;
                this.chartPanel.Visible = true;

                // bFailed is cleared only after every setup step has succeeded. An exception or an
                // early return leaves it true.
                bFailed = false;
            } catch (Exception error) {
                Logger.Iceberg.Error(error);
            } finally {
                if (bFailed) {
                    this.gridContext.IsRunning.Value = false; } }

            if (bFailed) return;
            if (worker.Contexts == null) return;

            // ContinueWith runs SignalCompletion whether Execute finishes normally or throws, so
            // the control always gets a completion path.
            Task.Factory.StartNew(new Action(worker.Execute)).ContinueWith(new Action<Task>(worker.SignalCompletion));
        }

        /// <summary>
        /// The finally block always clears IsRunning and hides the chart panel, even when the
        /// snapshot is null, empty or cancelled. This re-arms RunAnalysis in every case.
        /// </summary>
        private void ApplyState(AnalysisSnapshot snapshot) {
            try {
                if (snapshot == null) return;
                if (snapshot.Points == null) return;
                if (snapshot.Points.Count < 1) return;

                // If the run was cancelled, its results are dropped and nothing is drawn.
                if (this.gridContext.CancellationSource.IsCancellationRequested) return;

                // New evaluator inputs are built from the current option and evaluator input and
                // stored with the displayed results.
                this.evaluatorInput = new OptionEvaluatorInput(this.SelectedOption);
                this.gridContext.SecondaryEvaluatorInput = new OptionEvaluatorInput(this.EvaluatorInput);

                this.analysisPoints = snapshot.Points;
                this.gridContext.AnalysisPoints = snapshot.PointsByScenario;

                // The high range and default kind go to BuildResultColumns. The low range, the
                // points and both kinds go to BuildAnalysisGrid.
                this.BuildResultColumns(snapshot.PayoffRangeHigh, snapshot.DefaultParameterKind);
                this.BuildAnalysisGrid(snapshot.PayoffRangeLow, snapshot.Points, snapshot.ParameterKind, snapshot.DefaultParameterKind);
            } catch (Exception error) {
                Logger.Iceberg.Error(error);
            } finally {
                this.gridContext.IsRunning.Value = false;
                this.chartPanel.Visible = false; }
        }

        /// <summary>
        /// Turns the option's underlying bounds and step into a step count, and rounds the max up
        /// so that it falls on a whole step. If the input is null, the outputs stay at 0, 0 and 1
        /// and the method returns false.
        /// </summary>
        private static bool TryComputeSteps(OptionEvaluatorInput obj, out double underlyingMin, out double underlyingMax, out int numStepUnderlying) {
            underlyingMin = underlyingMax = 0d;
            numStepUnderlying = 1;

            if (obj == null) return false;

            underlyingMin = obj.MinUnderlying;
            underlyingMax = obj.MaxUnderlying;

            double stepUnderlying = obj.StepUnderlying;

            if (double.IsNaN(underlyingMin) || double.IsNaN(underlyingMax)) return false;
            if (double.IsInfinity(underlyingMin) || double.IsInfinity(underlyingMax)) return false;
            // Written as a negated comparison, this rejects zero, negative and NaN steps alike.
            if (!(stepUnderlying > 0d)) return false;

            // Reversed bounds are swapped, and the swapped values are also written back into the
            // option input itself.
            if (underlyingMax < underlyingMin) {
                double swap = underlyingMax;
                underlyingMax = underlyingMin;
                underlyingMin = swap;

                obj.MinUnderlying = underlyingMin;
                obj.MaxUnderlying = underlyingMax; }

            // Example: min 90, max 110 and step 3 give 20 / 3 = 6.67, which rounds up to 7 steps,
            // so max becomes 90 + 7 × 3 = 111. Equal bounds give 0 steps and the method returns
            // false.
            numStepUnderlying = (int)Math.Ceiling((underlyingMax - underlyingMin) / stepUnderlying);

            if (numStepUnderlying > 0) {
                underlyingMax = underlyingMin + numStepUnderlying * stepUnderlying; }

            return numStepUnderlying > 0;
        }
        /// <summary>
        /// Computes the step range from SelectedOption. RunAnalysis uses the result for the
        /// PayoffRangeLow axis.
        /// </summary>
        private bool TryGetStepRange(out double underlyingMin, out double underlyingMax, out int numStepUnderlying) {
            return AnalysisChartControl.TryComputeSteps(this.SelectedOption, out underlyingMin, out underlyingMax, out numStepUnderlying);
        }
    }
}
