/*
 * Shows a strategy's number of optimizable blocks and an estimated optimization time in two
 * labels. A caller stores the chart, strategy and settings through SetInputs, then calls
 * RunEstimate, which builds a brute-force optimizer over one series taken from the chart, cancels
 * any earlier estimator and starts a new one with a three-second span. The estimator reports back
 * through the IEstimateTimeShower members: ShowEstimateTime packs the values into an
 * EstimateTimeState and hands it through the stored synchronization context to
 * UpdateEstimatedTime, which writes the time label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using fenviLin;
using calneVo;
using lorreRia;
using DataFeed;
using beeUserFunctionManager;
using beeOptimizer;
using beeScripts;
using zalneBex;
using beeChart;
using System.Threading;
using System.Security.Principal;

namespace Charting
{
    internal sealed partial class OptimizationEstimateControl : UserControl, IEstimateTimeShower
    {
        /// <summary>
        /// Inputs stored by SetInputs and read by RunEstimate; they are null until SetInputs has
        /// been called.
        /// </summary>
        private ctlChart2 m_chart;
        private StrategySettings m_settings;
        private StrategyScript m_strategy;

        public OptimizationEstimateControl()
        {
            // Send callbacks are marshalled to the thread that created this control, so label
            // updates run on the UI thread whatever thread the estimator reports from.
            this.m_context = new WindowsFormsSynchronizationContext();
            this.InitializeComponent();

            // Both resource formats get empty strings here, so the labels show only their fixed
            // text until a run supplies values.
            this.lblName.Text = string.Format(beeChart.Resources.ctlOptimizationEstimate.lblName_Text, string.Empty);

            this.lblEstimatedTime.Text = string.Format(beeChart.Resources.ctlOptimizationEstimate.lblEstimatedTime_Text, string.Empty);
        }

        /// <summary>
        /// Only stores references and starts nothing; a later call replaces the inputs used by the
        /// next RunEstimate.
        /// </summary>
        public void SetInputs(ctlChart2 chart, StrategyScript strategy, StrategySettings settings)
        {
            m_chart = chart;
            this.m_strategy = strategy;
            m_settings = settings;
        }

        /// <summary>
        /// Returns false without changing either label when an input is missing or the strategy has
        /// fewer than two blocks; otherwise it fills the name label, starts an estimate and returns
        /// true, with the time text filled in later through ShowEstimateTime.
        /// </summary>
        public bool RunEstimate()
        {
            if (this.m_strategy == null)
                return false;

            if (this.m_chart == null)
                return false;

            if (this.m_settings == null)
                return false;

            int inputParams = this.m_strategy.BlocksForOptimization.Count;
            // A count of 0 or 1 returns false here, for example one block leaves the labels from
            // any previous run as they were.
            if (inputParams <= 1)
                return false;

            this.lblName.Text = string.Format(beeChart.Resources.ctlOptimizationEstimate.lblName_Text, inputParams);
            // Clears the time text of an earlier run so an old estimate is not shown beside the
            // new block count.
            this.lblEstimatedTime.Text = string.Format(beeChart.Resources.ctlOptimizationEstimate.lblEstimatedTime_Text, string.Empty);

            int tpStart = -1;
            double tpStep = -1;

            // Outside a fixed quantity both values stay at -1 and are passed through unchanged.
            // Other versions' names, pointed at this version's members of the same meaning (as 009's twin
            // OptimizationTimeControl reads them): InputCount() -> BlocksForOptimization.Count (above),
            // QuantityAmountDetectionMode() -> QuantityAmountMode, DetectAutomatically -> FixedQuantity, GetMinimumPositionSize -> QuantityAmount.
            if (this.m_settings.QuantityAmountMode == QuantityAmountMode.FixedQuantity)
            {
                // The start is truncated to an int while the step keeps the fractional quantity.
                tpStart = (int)this.m_settings.QuantityAmount;
                // For example a quantity of 2.5 gives a start of 2 and a step of 2.5.
                tpStep = this.m_settings.QuantityAmount;
            }

            List<Serie> serieList = new List<Serie>();
            // The optimizer gets exactly one series, built from the chart's current data and its
            // source.
            serieList.Add(ChartExtensions.BuildSerieFromSource(this.m_chart.GetDataFromChart(), this.m_chart.Source));

            var opt = new beeOptimizerBruteForce(this.m_strategy,
                serieList,
                tpStart,
                tpStep,
                1,
                this.m_chart.Multiplier,
                OptimizationPanel.ResolveString(22, 7, 708861731),
                ChartExtensions.ToTimeFrame(this.m_chart.Source.GetTimeFrame()),
                this.m_chart.GetSymbol(),
                1,
                null,
                null,
                this.m_settings.BrokerCosts);

            // The earlier estimator is asked to stop before its reference is overwritten, since
            // after the assignment below it can no longer be reached to cancel it.
            if (this.m_estimator != null)
            {
                this.m_estimator.CancelEstimation();
            }

            // Passing this control as the shower is what routes results to
            // GetSincronizationContext and ShowEstimateTime.
            this.m_estimator = new beeOptimizerTimeEstimator(opt, this);
            this.m_estimator.EstimateTime(TimeSpan.FromSeconds(3),
                UserFunctionManager.Instance,
                this.m_chart.Source,
                this.m_settings);

            return true;
        }

        public System.Threading.SynchronizationContext GetSincronizationContext()
        {
            return this.m_context;
        }

        public void ShowEstimateTime(TimeSpan estimatedOptimizationTime, TimeSpan estimatedStartingTime, string estimatedTPSLValues,
            bool estimateExceedesMaximum, bool cancel)
        {
            // The arguments map onto the state fields: estimateExceedesMaximum becomes ShowSeconds
            // and cancel becomes ShowTotal.
            var state = new EstimateTimeState
            {
                Duration = estimatedOptimizationTime,
                Remaining = estimatedStartingTime,
                StatusLabel = estimatedTPSLValues,
                ShowSeconds = estimateExceedesMaximum,
                ShowTotal = cancel
            };
            // Send waits until UpdateEstimatedTime has run, so the reporting call returns only
            // after the label is set.
            this.m_context.Send(new SendOrPostCallback(this.UpdateEstimatedTime), state);
        }

        private void UpdateEstimatedTime(object o)
        {
            // Any argument that is not an EstimateTimeState, null included, leaves the label
            // unchanged.
            var state = o as EstimateTimeState;
            if (state == null)
                return;

            this.lblEstimatedTime.Text = string.Format(beeChart.Resources.ctlOptimizationEstimate.lblEstimatedTime_Text, state.FormatTimeText());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Lays out a table with two rows at 50% each, lblName on top and lblEstimatedTime below,
        /// filling the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelEx2 = new beeUI.beeTableLayoutPanel();
            this.lblName = new Label();
            this.lblEstimatedTime = new Label();
            this.panelEx2.SuspendLayout();
            this.SuspendLayout();
            this.panelEx2.ColumnCount = 1;
            this.panelEx2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.panelEx2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.panelEx2.Controls.Add(this.lblName, 0, 0);
            this.panelEx2.Controls.Add(this.lblEstimatedTime, 0, 1);
            this.panelEx2.Dock = DockStyle.Fill;
            this.panelEx2.Location = new Point(0, 0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.RowCount = 2;
            this.panelEx2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.panelEx2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.panelEx2.Size = new Size(352, 49);
            this.panelEx2.TabIndex = 0;
            this.lblName.AutoSize = true;
            this.lblName.Dock = DockStyle.Fill;
            this.lblName.Location = new Point(3, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(346, 24);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "lblName";
            this.lblEstimatedTime.AutoSize = true;
            this.lblEstimatedTime.Dock = DockStyle.Fill;
            this.lblEstimatedTime.Location = new Point(3, 24);
            this.lblEstimatedTime.Name = "lblEstimatedTime";
            this.lblEstimatedTime.Size = new Size(346, 25);
            this.lblEstimatedTime.TabIndex = 1;
            this.lblEstimatedTime.Text = "lblEstimatedTime";
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.panelEx2);
            this.Name = "ctlEstimatedOptimizationTime";
            this.Size = new Size(352, 49);
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Carries one estimator report across to the UI thread.
        /// </summary>
        internal sealed class EstimateTimeState
        {
            public TimeSpan Duration;
            public TimeSpan Remaining;
            public string StatusLabel;
            public bool ShowSeconds;
            public bool ShowTotal;

            public string FormatTimeText()
            {
                TimeSpan time;
                // When either flag is set, Remaining is shown; otherwise the shorter span, for
                // example Duration 1:00:00 and Remaining 0:30:00 give 0:30:00.
                if (this.ShowTotal || this.ShowSeconds)
                    time = this.Remaining;
                else
                    time = this.Duration < this.Remaining ? this.Duration : this.Remaining;

                // Prints days, a space, then two-digit hours, minutes and seconds, for example 90
                // minutes becomes "0 01:30:00".
                return time.ToString("d\\ hh':'mm':'ss");
            }
        }

        private IContainer components = null;
        private Label lblName;
        private Label lblEstimatedTime;
        /// <summary>
        /// Kept so the next RunEstimate can cancel it before starting another.
        /// </summary>
        private beeOptimizerTimeEstimator m_estimator;
        private beeUI.beeTableLayoutPanel panelEx2;
        /// <summary>
        /// Set in the constructor before InitializeComponent, so it exists before any estimate can
        /// be started.
        /// </summary>
        private System.Threading.SynchronizationContext m_context;

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string GetLookupString(int id, int salt, int length, object unused)
        {
            return string.Empty;
        }

        /// <summary>
        /// Sets SelectedIndex on any ListControl.
        /// </summary>
        internal static void SetSelectedIndex<T0>(T0 list, int index, char key1, int key2) where T0 : System.Windows.Forms.ListControl
        {
            list.SelectedIndex = index;
        }

        /// <summary>
        /// Returns the bar that the series' GetItem gives for the index.
        /// </summary>
        internal static DataFeed.BarInterface GetBarItem<T0>(T0 serie, int index, int key1, int key2) where T0 : DataFeed.BarSerieInterface
        {
            return serie.GetItem(index);
        }
    }
}
