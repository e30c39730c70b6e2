/*
 * Shows an estimate of how long a strategy optimization will take, in a small control with two
 * labels. A caller binds a chart, script and settings with BindSource, then calls
 * TryStartEstimation, which checks them, builds a brute-force optimizer and hands it to a time
 * estimator together with this control. The estimator reports back through ShowEstimateTime. That
 * method packs the values into an EstimateStatus and posts it to the synchronization context
 * captured at construction, where OnEstimateTimeReceived writes the formatted time into the
 * estimate label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using fenviLin;
using calneVo;
using miraFen;
using miraFen.Resources;
using lorreRia;
using beeOptimizer;
using beeScripts;
using beeUI;
using beeUserFunctionManager;
using DataFeed;
using Label = System.Windows.Forms.Label;

namespace App.ChartSettings
{
    internal sealed partial class OptimizationTimeControl : UserControl, IEstimateTimeShower
    {
        private miraFen.ctlChart ctlChart;
        private StrategySettings optimizationSettings;
        private StrategyScript strategyScript;
        /// <summary>
        /// Only the most recently started estimator is kept; starting a new estimation cancels this
        /// one first.
        /// </summary>
        private beeOptimizerTimeEstimator timeEstimator;
        /// <summary>
        /// Captured in the constructor, and every update is posted here, so the control should be
        /// created on the thread that owns its labels.
        /// </summary>
        private SynchronizationContext m_context;
        private IContainer components = null;
        private beeTableLayoutPanel m_timeEstimatorTable;
        private Label lblError;
        private Label lblTimeEstimate;

        public OptimizationTimeControl()
        {
            this.m_context = SynchronizationContext.Current;

            InitializeComponent();
            // Fills each label's format placeholder with an empty argument until a block count or
            // an estimate is available.
            this.lblError.Text = string.Format(ctlOptimizationEstimate.CountOfBlocks, string.Empty);
            this.lblTimeEstimate.Text = string.Format(ctlOptimizationEstimate.OptimizationEstimate, string.Empty);
        }

        /// <summary> IEstimateTimeShower.GetSincronizationContext implementation </summary>
        public SynchronizationContext GetSincronizationContext()
        {
            return this.m_context;
        }

        /// <summary> IEstimateTimeShower.ShowEstimateTime implementation </summary>
        public void ShowEstimateTime(TimeSpan time, TimeSpan optimizationTime,
            string maximaParametersSet, bool isOptimizationLong, bool IsPerformanceReportOptimization)
        {
            // Packs the arguments into one object, since a SendOrPostCallback takes a single
            // state; isOptimizationLong becomes IsFinal and IsPerformanceReportOptimization
            // becomes IsCompact.
            var data = new EstimateStatus
            {
                Elapsed = time,
                Remaining = optimizationTime,
                Message = maximaParametersSet,
                IsFinal = isOptimizationLong,
                IsCompact = IsPerformanceReportOptimization
            };
            // Post queues the update without blocking the estimator's thread, and the label is
            // changed only on the captured context.
            this.m_context.Post(new SendOrPostCallback(OnEstimateTimeReceived), data);
        }

        public void BindSource(miraFen.ctlChart chart, StrategyScript script, StrategySettings optimizationSettings)
        {
            this.ctlChart = chart;
            this.strategyScript = script;
            this.optimizationSettings = optimizationSettings;
        }

        /// <summary>
        /// Returns false without starting anything in three cases: BindSource has not supplied all
        /// three objects, the chart's data feed name does not resolve to an IDataFeed, or the
        /// script has more than one block for optimization. Zero or one block proceeds.
        /// </summary>
        public bool TryStartEstimation()
        {
            if (this.strategyScript == null || this.ctlChart == null || this.optimizationSettings == null)
            {
                return false;
            }

            object dataFeed = AvailableDataFeeds.GetByName(this.ctlChart.ChartSelection.SymbolSelection.DataFeed); // DataFeedManager.GetDataFeed: the feeds by name are AvailableDataFeeds
            if (!(dataFeed is IDataFeed))
            {
                return false;
            }

            var count = this.strategyScript.BlocksForOptimization.Count;
            if (count > 1)
            {
                // Only this failure path writes a message, showing the block count.
                this.lblError.Text = string.Format(ctlOptimizationEstimate.CountOfBlocks, count);
                return false;
            }
            this.lblTimeEstimate.Text = string.Format(ctlOptimizationEstimate.OptimizationEstimate, string.Empty);

            // -1 marks whichever of quantity and amount is unused. For example, QuantityAmount 2.7
            // in fixed-quantity mode becomes quantity 2 with amount -1, and in any other mode it
            // becomes amount 2.7 with quantity -1.
            int quantity = -1;
            double amount = -1;
            // Other versions' enum names, pointed at this version's members of the same meaning: Units -> FixedQuantity.
            if (optimizationSettings.QuantityAmountMode == QuantityAmountMode.FixedQuantity)
            {
                quantity = (int)optimizationSettings.QuantityAmount;
            }
            else
            {
                amount = optimizationSettings.QuantityAmount;
            }

            //for Estimate Time: Create beeOptimizerBruteForce and beeOptimizerTimeEstimator
            var symbolSelectionsChartGroup = new List<Serie>();
            // ChartHelpers.BuildSerie/GetTimeFrame: a chart's serie and time frame are ChartSelectionExtensions.ToSerie/ToTimeFrame
            symbolSelectionsChartGroup.Add(App.Charting.ChartSelectionExtensions.ToSerie(this.ctlChart.GetDataFromChart(), this.ctlChart.ChartSelection));
            fenviLin.TimeFrame timeFrame = App.Charting.ChartSelectionExtensions.ToTimeFrame(this.ctlChart.GetChartSelection());

            var optimizer = new beeOptimizerBruteForce(
                this.strategyScript,
                symbolSelectionsChartGroup,
                quantity,
                amount,
                this.ctlChart.ChartSelection.SymbolSelection.LotSize,
                this.ctlChart.ChartSelection.SymbolSelection.PointValue,
                string.Empty,
                timeFrame,
                this.ctlChart.ChartSelection.SymbolSelection.Symbol,
                1d,
                null,
                null,
                this.optimizationSettings.BrokerCosts);

            // Cancels any earlier estimator before the field is overwritten and its reference is
            // lost.
            if (this.timeEstimator != null)
            {
                this.timeEstimator.CancelEstimation(); // Cancel: the estimator's is CancelEstimation
            }

            timeEstimator = new beeOptimizerTimeEstimator(optimizer, this);
            timeEstimator.EstimateTime(
                TimeSpan.FromSeconds(3),
                UserFunctionManager.Instance,
                dataFeed as IDataFeed,
                this.ctlChart.ChartSelection,
                this.ctlChart.EffectiveOrdersSymbol,
                optimizationSettings);

            return true;

        }//TryStartEstimation

        private void OnEstimateTimeReceived(object state)
        {
            // Runs on the captured context; any state that is not an EstimateStatus is ignored.
            var status = state as EstimateStatus;
            if (status == null) return;

            this.lblTimeEstimate.Text = string.Format(ctlOptimizationEstimate.OptimizationEstimate, status.BuildMessage());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a table whose two rows, at 50% each, hold the error label above the estimate
        /// label. Layout is suspended while properties are set and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_timeEstimatorTable = new beeTableLayoutPanel();
            this.lblError = new Label();
            this.lblTimeEstimate = new Label();
            this.m_timeEstimatorTable.SuspendLayout();
            SuspendLayout();

            this.m_timeEstimatorTable.ColumnCount = 1;
            this.m_timeEstimatorTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_timeEstimatorTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.m_timeEstimatorTable.Controls.Add(this.lblError, 0, 0);
            this.m_timeEstimatorTable.Controls.Add(this.lblTimeEstimate, 0, 1);
            this.m_timeEstimatorTable.Dock = DockStyle.Fill;
            this.m_timeEstimatorTable.Location = new System.Drawing.Point(0, 0);
            this.m_timeEstimatorTable.Name = string.Empty;
            this.m_timeEstimatorTable.RowCount = 2;
            this.m_timeEstimatorTable.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.m_timeEstimatorTable.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.m_timeEstimatorTable.Size = new System.Drawing.Size(352, 49);
            this.m_timeEstimatorTable.TabIndex = 0;

            this.lblError.AutoSize = true;
            this.lblError.Dock = DockStyle.Fill;
            this.lblError.Location = new System.Drawing.Point(3, 0);
            this.lblError.Name = ctlSidebarChartOptimize.OptimizationTimeEstimate;
            this.lblError.Size = new System.Drawing.Size(346, 24);
            this.lblError.TabIndex = 0;
            this.lblError.Text = string.Empty;

            this.lblTimeEstimate.AutoSize = true;
            this.lblTimeEstimate.Dock = DockStyle.Fill;
            this.lblTimeEstimate.Location = new System.Drawing.Point(3, 24);
            this.lblTimeEstimate.Name = ctlSidebarChartOptimize.TimeEstimate;
            this.lblTimeEstimate.Size = new System.Drawing.Size(346, 25);
            this.lblTimeEstimate.TabIndex = 1;
            this.lblTimeEstimate.Text = string.Empty;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_timeEstimatorTable);
            this.Name = ctlOptimizationEstimate.TimeEstimator;
            this.Size = new System.Drawing.Size(352, 49);

            this.m_timeEstimatorTable.ResumeLayout(false);
            this.m_timeEstimatorTable.PerformLayout();
            base.ResumeLayout(false);

        } //InitializeComponent

        private sealed class EstimateStatus
        {
            public TimeSpan Elapsed;
            public TimeSpan Remaining;
            public bool IsCompact;
            public bool IsFinal;
            public string Message;

            /// <summary>
            /// Chooses which time to show: Remaining when IsCompact is set or IsFinal is not,
            /// otherwise the smaller of Elapsed and Remaining. For example, Elapsed 5 s and
            /// Remaining 10 s with IsFinal true and IsCompact false give 5 s; with IsCompact true
            /// they give 10 s.
            /// </summary>
            public string BuildMessage()
            {
                TimeSpan value;
                if (IsCompact || !IsFinal)
                {
                    value = Remaining;
                }
                else
                {
                    value = Elapsed < Remaining ? Elapsed : Remaining;
                }
                return value.ToString(string.Empty);
            }
        }
    } //OptimizationTimeControl
}
