/*
 * Runs a two-parameter payoff analysis and shows it in a grid. RunAnalysis checks the inputs and
 * claims busyFlag, then builds the row and column ranges, clears the caches and shows the progress
 * panel. It then starts CalculateStrategyPayoffs on a worker task. WndProc handles two custom
 * window messages on the UI thread: one advances the progress bar and the other hands a finished
 * AnalysisData to ApplySnapshot, which fills the grid. ApplySnapshot always releases busyFlag, and
 * the cancel button signals the token source created for the current run.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.Portfolio.Resources.Forms;

#endregion

namespace PortfolioCharts
{
    /// <summary>
    ///     Defines a control for the payoff analysis of a portfolio.
    /// </summary>
    internal sealed partial class PayoffAnalysisControl : UserControl
    {
        #region Instance Methods

        /// <summary>
        ///     Inherited.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Only message codes 0x0401 and 0x0402 are handled here; all other messages go to the
            // base handler.
            switch (m.Msg)
            {
                case 0x0401:
                    // Adds one step per message and clamps at Maximum. With 3 strategies, Maximum
                    // is 4, so extra messages leave the bar at 4.
                    progressBar.Value = Math.Min(progressBar.Value + 1, progressBar.Maximum);
                    break;
                case 0x0402:
                {
                    // Only a non-null result from snapshot.Set(null) is applied, so this message
                    // does nothing when that call returns null.
                    var obj = snapshot.Set(null);
                    if (obj != null)
                        ApplySnapshot(obj);
                    break;
                }
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        /// <summary>
        ///     Handles the cancel button click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OnCancelClicked(object sender, EventArgs e)
        {
            // Changes the button's caption and disables it so cancel cannot be clicked twice. The
            // null-conditional Cancel means a click before any run has created a token source only
            // changes the button.
            settings.ႥႳ.Text = IxroLio.Portfolio.Resources.Import.Ⴓ(null, 1, 375084167, null);
            settings.ႥႳ.Enabled = false;
            settings.ႥႥ?.Cancel();
        }

        /// <summary>
        ///     Manages contents update.
        /// </summary>
        public void RunAnalysis()
        {
            // The state object is created before the guards, but it is discarded if any check
            // fails.
            var state = new PayoffCalculationState
            {
                Owner = this
            };

            if (ActiveOptionInput == null || OptionInput == null)
                return;

            // Only one analysis runs at a time. If the flag is already set, the call returns at
            // once and nothing changes.
            if (!busyFlag.TestAndSet(false, true))
                return;

            state.OnRefresh = state.Repaint;
            var now = DateTime.Now;
            var failed = true;

            state.State = new AnalysisData();
            state.Strategies = null;

            try
            {
                // The grid is emptied before any early return below, so a rejected run leaves the
                // grid blank.
                superGrid.PrimaryGrid.Rows.Clear();
                superGrid.PrimaryGrid.Columns.Clear();

                // A return inside the try still runs the finally block. Because failed is still
                // true there, busyFlag is cleared again.
                if (settings.Ⴐ == null || settings.Ⴐ.Strategies == null)
                    return;

                // Copies the strategy dictionary, so the worker task iterates its own copy of the
                // collection.
                state.Strategies = new Dictionary<string, StrategyContext>(settings.Ⴐ.Strategies);

                state.State.ParameterType = ActiveOptionInput.InputParameter;
                state.State.SelectedParameter = OptionInput.InputParameter;

                // The row and column axes must use different parameters. Since they differ, the
                // two switches below always write into two different range objects.
                if (state.State.ParameterType == state.State.SelectedParameter)
                    return;

                //Get limits
                if (!TryGetLowerBounds(out var rowMin, out var rowMax, out int rowSteps))
                    return;

                if (!TryGetUpperBounds(out var columnMin, out var columnMax, out var columnSteps))
                    return;

                // All four ranges are reset for every run. A parameter not used on either axis
                // keeps a single-step default: a spot range of 0 marked as percentage, today's
                // date as an OLE Automation value, or 0 for IV and rate.
                settings.Ⴈ = new PayoffRange { MaxValue = 0, NumSteps = 1, IsPercentage = true };
                settings.Ⴗ = new PayoffRange { MaxValue = now.Date.ToOADate(), NumSteps = 1 };
                settings.Ⴜ = new PayoffRange { MaxValue = 0, NumSteps = 1 };
                settings.ႥႭ = new PayoffRange { MaxValue = 0, NumSteps = 1 };

                switch (state.State.ParameterType)
                {
                    case InputParameterType.Spot:
                        settings.Ⴈ.MinValue = rowMin;
                        settings.Ⴈ.MaxValue = rowMax;
                        settings.Ⴈ.NumSteps = rowSteps;
                        state.State.ActiveRange = settings.Ⴈ;
                        break;
                    case InputParameterType.Date:
                        settings.Ⴗ.MinValue = rowMin;
                        settings.Ⴗ.MaxValue = rowMax;
                        settings.Ⴗ.NumSteps = rowSteps;
                        state.State.ActiveRange = settings.Ⴗ;
                        // Date axes also call ApplyMonteCarloDays after the date range is set.
                        ApplyMonteCarloDays();
                        break;
                    case InputParameterType.IV:
                        settings.Ⴜ.MinValue = rowMin;
                        settings.Ⴜ.MaxValue = rowMax;
                        settings.Ⴜ.NumSteps = rowSteps;
                        state.State.ActiveRange = settings.Ⴜ;
                        break;
                    case InputParameterType.Rate:
                        settings.ႥႭ.MinValue = rowMin;
                        settings.ႥႭ.MaxValue = rowMax;
                        settings.ႥႭ.NumSteps = rowSteps;
                        state.State.ActiveRange = settings.ႥႭ;
                        break;
                }

                switch (state.State.SelectedParameter)
                {
                    case InputParameterType.Spot:
                        settings.Ⴈ.MinValue = columnMin;
                        settings.Ⴈ.MaxValue = columnMax;
                        settings.Ⴈ.NumSteps = columnSteps;
                        state.State.ReferenceRange = settings.Ⴈ;
                        break;
                    case InputParameterType.Date:
                        settings.Ⴗ.MinValue = columnMin;
                        settings.Ⴗ.MaxValue = columnMax;
                        settings.Ⴗ.NumSteps = columnSteps;
                        state.State.ReferenceRange = settings.Ⴗ;
                        ApplyMonteCarloDays();
                        break;
                    case InputParameterType.IV:
                        settings.Ⴜ.MinValue = columnMin;
                        settings.Ⴜ.MaxValue = columnMax;
                        settings.Ⴜ.NumSteps = columnSteps;
                        state.State.ReferenceRange = settings.Ⴜ;
                        break;
                    case InputParameterType.Rate:
                        settings.ႥႭ.MinValue = columnMin;
                        settings.ႥႭ.MaxValue = columnMax;
                        settings.ႥႭ.NumSteps = columnSteps;
                        state.State.ReferenceRange = settings.ႥႭ;
                        break;
                }

                //Clear cache	
                inputsByKey.Clear();
                settings.Ⴅ.Clear();
                payoffRangesByKey.Clear();

                // A new token source is made for each run. OnCancelClicked and ApplySnapshot both
                // read this token source.
                settings.ႥႥ = new CancellationTokenSource();
                settings.ႥႳ.Text = TextBuilder.ႨႨ(4, 13L, 10, 1133357621);
                settings.ႥႳ.Enabled = true;
                settings.ႥႳ.Visible = true;

                progressBar.Value = 0;
                // Maximum is the strategy count plus one, so it allows one progress step per
                // strategy and one more.
                progressBar.Maximum = state.Strategies.Count + 1;

                statusLabel.Text = string.Empty;
                panel.Visible = true;

                // This line is reached only when setup finishes without returning early or
                // throwing. In that case busyFlag stays set until ApplySnapshot clears it.
                failed = false;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                if (failed)
                    busyFlag.Value = false;
            }

            if (failed || state.Strategies == null)
                return;
            // ContinueWith with no options runs PostRefreshMessage after CalculateStrategyPayoffs
            // ends, whether that task succeeded, faulted or was cancelled.
            Task.Run(state.CalculateStrategyPayoffs).ContinueWith(state.PostRefreshMessage);
        }

        private void ApplySnapshot(AnalysisData data)
        {
            try
            {
                // Empty or missing results and cancelled runs leave the grid as it is. They still
                // fall through to the finally block.
                if (data == null || data.Points == null || data.Points.Count < 1 || settings.ႥႥ.IsCancellationRequested)
                    return;

                // Copies of both option inputs are taken here, so later edits to the inputs do not
                // change what the displayed grid was built from.
                evaluatorInput = new OptionEvaluatorInput(ActiveOptionInput);
                settings.Ⴀ = new OptionEvaluatorInput(OptionInput);
                settings.Ⴓ = data.Points;
                analysisPoints = data.PointsBySeries;

                // The expiry columns are built before the grid rows are filled.
                PopulateExpiryColumns(data.ReferenceRange, data.SelectedParameter);
                PopulateGrid(data.ActiveRange, data.Points, data.ParameterType, data.SelectedParameter);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                // Runs on every path, so the busy flag is cleared and the progress panel is hidden
                // even after an early return or an exception.
                busyFlag.Value = false;
                panel.Visible = false;
            }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Fails on a null input, a NaN bound, or a step that is not positive; the !(step &gt; 0)
        /// form also rejects a NaN step.
        /// </summary>
        private static bool TryComputeRange(OptionEvaluatorInput input, out double min, out double max, out int steps)
        {
            double step = 0;
            steps = 1;
            min = max = 0;
            if (input == null)
                return false;

            min = input.MinValue;
            max = input.MaxValue;
            step = input.Step;

            if (double.IsNaN(min) || double.IsNaN(max))
                return false;

            if (!(step > 0))
                return false;

            if (max < min)
            {
                input.MaxValue = min;
                input.MinValue = max;
            }

            // For example, min 90, max 110 and step 3 give a ratio of 6.67, which rounds up to 7
            // steps.
            var ratio = (max - min) / step;
            steps = (int)Math.Ceiling(ratio);

            if (steps <= 0)
                return false;

            // The maximum is moved up to land on a whole step, so 90 plus 7 times 3 gives 111
            // rather than 110.
            max = min + (steps * step);
            return true;
        }

        #endregion
    }
}
