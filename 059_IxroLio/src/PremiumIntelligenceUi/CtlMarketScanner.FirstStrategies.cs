/*
 * Starts a two-input payoff analysis from the control's two evaluator inputs and later shows its
 * results. RunAnalysis checks the inputs, resolves a primary and a secondary input type, and fills
 * one shared range object per type with the bounds from TryGetDefaultRange and
 * TryGetAdjustedRange. It then starts the job on a background task. The isRunning flag is held
 * from RunAnalysis until RenderPayoff's finally block clears it, unless RunAnalysis exits early
 * and clears it itself. RenderState unpacks an AnalysisState into RenderPayoff, which stores the
 * points and rebuilds the grid columns and rows.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Threading.Tasks;
using IxroLio.Tools;
using calneVo;
using zalneBex;
using DataFeed;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Analysis;
using AnalysisPointData = galdaLio.Analysis.AnalysisPointData;
using PayoffRange = galdaLio.Analysis.PayoffRange;
using InputParameterType = galdaLio.Analysis.InputParameterType;
using OptionEvaluatorInput = galdaLio.Analysis.OptionEvaluatorInput;

namespace PremiumIntelligenceUi
{
    internal sealed partial class AnalysisExportControl : IxroLio.UI.AbstractPartControl
    {
        #region ИНСТРУМЕНТЫ

        public void RunAnalysis()
        {
            // The job keeps a back reference to this control through Owner.
            var job = new ExportFormatResources();
            job.Owner = this;

            if (EvaluatorInput == null || SecondaryEvaluatorInput == null)
                return;

            // If this call on isRunning returns false, nothing is started and the flag is left as
            // it is.
            if (!IxroLio.Tools.Resources.ctlMarketStrategy.AcquireFlag(isRunning, false, true, 'ǎ', 'ǧ'))
                return;

            job.Notify = job.PostProgress;

            // This stays true on every early exit, so the finally block clears isRunning. It is
            // set false only once the job is fully set up.
            bool releaseOnExit = true;
            // These defaults are set before the try block, so the job holds known values even if
            // setup stops early.
            job.Range = null;
            job.SecondaryRange = null;
            job.InputType = InputParameterType.UnderlyingPrice;
            job.SecondaryInputType = InputParameterType.AnalisysDate;

            try
            {
                var filter = new CutoffFilter();

                // The grid is cleared before the strategy check, so a missing or disposed strategy
                // leaves an empty grid.
                superGrid.PrimaryGrid.Rows.Clear();
                superGrid.PrimaryGrid.Columns.Clear();

                if (strategy == null || IxroLio.Tools.LongShortPremiumIntelligence.AddOptionToStrategyEventArgs.IsContextDisposed(strategy, '͐', 806))
                    return;

                job.InputType = IxroLio.Tools.Resources.ctlStrategyEvaluator.GetInputParameterType(EvaluatorInput, 131, '¦');
                job.SecondaryInputType = IxroLio.Tools.Resources.ctlStrategyEvaluator.GetInputParameterType(SecondaryEvaluatorInput, 927, 'κ');

                // Each input type maps to one shared range object. Equal types would make the
                // second switch overwrite the range the first switch just filled.
                if (job.InputType == job.SecondaryInputType)
                    return;

                double min, max; int steps;
                double secondaryMin, secondaryMax; int secondarySteps;

                if (!TryGetDefaultRange(out min, out max, out steps))
                    return;

                if (!TryGetAdjustedRange(out secondaryMin, out secondaryMax, out secondarySteps))
                    return;

                filter.cutoff = IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetTimestamp(782, 868);
                DateTime expiry = DateTime.MinValue;

                // Only the strategy's own expiries that pass the cutoff-start filter are kept.
                List<DateTime> expiries = strategy.Expiries
                    .Select<OptionChainTradingClassExpirySelection, DateTime>(PointSelectors.Instance.SelectExpiry)
                    .Where(filter.IsAfterCutoffStart)
                    .ToList();

                // With no usable strategy expiry, the earliest option-chain expiry of the main
                // underlying that passes the cutoff-end filter is used instead, if there is a
                // chain.
                if (expiries.Count < 1)
                {
                    var mainUnderlying = IxroLio.Tools.DpdChartControl.GetMainUnderlying(strategy, 1014, 1016);

                    if (mainUnderlying != null && IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.GetOptionsChain(mainUnderlying, 1006, '·') != null)
                        expiries = IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.GetOptionsChain(mainUnderlying, 125, '\u0014').GetAllTradingClassExpiries();

                    if (expiries != null)
                    {
                        expiries.Sort();
                        expiries = expiries.Where(filter.IsAfterCutoffEnd).Take(1).ToList();
                    }
                }

                if (expiries != null && expiries.Count >= 1)
                {
                    expiries.Sort();
                    expiry = expiries[0];
                }
                else
                {
                    // If no expiry is found at all, the expiry falls back to 30 days after the
                    // cutoff.
                    expiry = filter.cutoff.AddDays(30d);
                }

                // Fresh one-step ranges are built on each run. The date range defaults to start at
                // the cutoff date as an OLE Automation value, and the other three are flagged as
                // percentages.
                this.premiumControl.FirstRange = new PayoffRange { MinValue = 0d, NumSteps = 1, IsPercentage = true };
                this.premiumControl.SecondRange = new PayoffRange { MinValue = filter.cutoff.Date.ToOADate(), NumSteps = 1 };
                this.premiumControl.ThirdRange = new PayoffRange { MinValue = 0d, NumSteps = 1, IsPercentage = true };
                this.payoffRange = new PayoffRange { MinValue = 0d, NumSteps = 1, IsPercentage = true };

                // An input type outside these four cases leaves job.Range null.
                switch (job.InputType)
                {
                    case InputParameterType.UnderlyingPrice:
                        premiumControl.FirstRange.MinValue = min;
                        premiumControl.FirstRange.MaxValue = max;
                        premiumControl.FirstRange.NumSteps = steps;
                        job.Range = premiumControl.FirstRange;
                        break;

                    case InputParameterType.AnalisysDate:
                        premiumControl.SecondRange.MinValue = min;
                        premiumControl.SecondRange.MaxValue = max;
                        premiumControl.SecondRange.NumSteps = steps;
                        job.Range = premiumControl.SecondRange;
                        break;

                    case InputParameterType.Volatility:
                        premiumControl.ThirdRange.MinValue = min;
                        premiumControl.ThirdRange.MaxValue = max;
                        premiumControl.ThirdRange.NumSteps = steps;
                        job.Range = premiumControl.ThirdRange;
                        break;

                    case InputParameterType.RiskFreeRate:
                        payoffRange.MinValue = min;
                        payoffRange.MaxValue = max;
                        payoffRange.NumSteps = steps;
                        job.Range = payoffRange;
                        break;
                }

                // The secondary range is filled the same way from the adjusted bounds. Because the
                // two types differ, it always writes to a different object than the primary switch
                // did.
                switch (job.SecondaryInputType)
                {
                    case InputParameterType.UnderlyingPrice:
                        premiumControl.FirstRange.MinValue = secondaryMin;
                        premiumControl.FirstRange.MaxValue = secondaryMax;
                        premiumControl.FirstRange.NumSteps = secondarySteps;
                        job.SecondaryRange = premiumControl.FirstRange;
                        break;

                    case InputParameterType.AnalisysDate:
                        premiumControl.SecondRange.MinValue = secondaryMin;
                        premiumControl.SecondRange.MaxValue = secondaryMax;
                        premiumControl.SecondRange.NumSteps = secondarySteps;
                        job.SecondaryRange = premiumControl.SecondRange;
                        break;

                    case InputParameterType.Volatility:
                        premiumControl.ThirdRange.MinValue = secondaryMin;
                        premiumControl.ThirdRange.MaxValue = secondaryMax;
                        premiumControl.ThirdRange.NumSteps = secondarySteps;
                        job.SecondaryRange = premiumControl.ThirdRange;
                        break;

                    case InputParameterType.RiskFreeRate:
                        payoffRange.MinValue = secondaryMin;
                        payoffRange.MaxValue = secondaryMax;
                        payoffRange.NumSteps = secondarySteps;
                        job.SecondaryRange = payoffRange;
                        break;
                }

                this.premiumControl.ProgressBar.Value = 0;
                // The progress bar counts one unit per grid point. For example, 20 primary steps
                // times 10 secondary steps gives a maximum of 200.
                this.premiumControl.ProgressBar.Maximum = steps * secondarySteps;
                this.premiumControl.StatusLabel.Text = string.Empty;
                busyPanel.Visible = true;

                releaseOnExit = false;
            }
            catch (Exception ex)
            {
                // The exception is only logged. releaseOnExit is still true here, so isRunning is
                // cleared and no job starts.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                if (releaseOnExit)
                    isRunning.Value = false;
            }

            if (releaseOnExit)
                return;

            // Points are reset before the job runs. RunPayoff then runs on the thread pool, and
            // OnPayoffCompleted runs after it finishes.
            job.Points = null;
            Task.Run(job.RunPayoff).ContinueWith(job.OnPayoffCompleted);
        }

        private void RenderPayoff(List<AnalysisPointData> list, PayoffRange priceRange, PayoffRange volatilityRange, InputParameterType strategyLayout, InputParameterType strategyProbalityLayout)
        {
            try
            {
                // An empty or null result renders nothing, but the finally block still clears
                // isRunning and hides the busy panel.
                if (list == null || list.Count < 1)
                    return;

                // The grid builders read copies of both evaluator inputs, taken when the results
                // are rendered.
                this.premiumControl.FirstInput = new OptionEvaluatorInput(EvaluatorInput);
                this.premiumControl.SecondInput = new OptionEvaluatorInput(SecondaryEvaluatorInput);

                this.premiumControl.PointData = list;
                // The columns come from the second range before the rows are built from the first
                // range and the point list.
                BuildGridColumns(volatilityRange, strategyProbalityLayout);
                BuildPayoffGrid(priceRange, list, strategyLayout, strategyProbalityLayout);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                // This finally block clears the flag that RunAnalysis left set, whether rendering
                // succeeded or failed.
                this.isRunning.Value = false;
                busyPanel.Visible = false;
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void RenderState(AnalysisState d)
        {
            if (d == null)
                return;

            // The state's Y-axis range is passed as priceRange and its X-axis range as
            // volatilityRange. OutputType becomes strategyLayout and InputType becomes
            // strategyProbalityLayout.
            RenderPayoff(d.Points, d.YAxisRange, d.XAxisRange, d.OutputType, d.InputType);
        }

        #endregion
    }
}
