/*
 * Shows an estimate of how long a brute-force optimization of a strategy script will take, in a
 * two-label control. SetEstimateSources stores the chart, script and settings, and StartEstimate
 * must come after it: it checks them, builds the optimizer from the chart's data and starts a time
 * estimator that is handed this control. Progress updates arrive through ShowEstimateTime and are
 * posted to the synchronization context captured at construction, where showTime writes them to
 * the progress label.
 */
using DataFeed;
using System;
using System.Collections.Generic;
using fenviLin;
using System.Threading;
using beeOptimizer;
using lorreRia;
using System.Windows.Forms;
using System.ComponentModel;
using StockChartDX;

using beeUI;
using calneVo;
using unvell.D2DLib;
using beeAnalyzer;
using beeUserFunctionManager;
using zalneBex;
using beeScripts;
using miraFen;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace ChartDialogs
{
    internal sealed partial class EstimateTimeControl : UserControl, IEstimateTimeShower
    {
        /// <summary>
        /// Captured in the constructor, so it is the context of the thread that created the
        /// control; every label update from ShowEstimateTime is posted through it.
        /// </summary>
        readonly SynchronizationContext ss;
        /// <summary>
        /// Carries one progress update from the posting thread to showTime.
        /// </summary>
        private sealed class EstimateTimeArgs
        {
            public TimeSpan ElapsedTime;
            public TimeSpan TotalTime;
            public bool IsEstimating;
            public bool IsFinished;
            public string StatusText;

            /// <summary>
            /// While estimating and not finished, shows the elapsed time capped at the total;
            /// otherwise it shows the total. For example, elapsed 5 s and total 3 s while
            /// estimating gives 3 s.
            /// </summary>
            public string BuildStatusText()
            {
                var TS = (this.IsEstimating && !this.IsFinished ? (this.ElapsedTime < this.TotalTime ? this.ElapsedTime : this.TotalTime) : this.TotalTime);

                return TS.ToString(miraFen.Resources.Common.f_1);
            }
        }
        /// <summary>
        /// Holds the chart, script and settings that SetEstimateSources stores and StartEstimate
        /// reads.
        /// </summary>
        ControlHelper.EstimateContext estimaterMain;
        /// <summary>
        /// At most one estimator is kept; StartEstimate disposes the old one before making a new
        /// one.
        /// </summary>
        beeOptimizerTimeEstimator beeOpmimizerTimeEstimatorHandler;
        public EstimateTimeControl()
        {
            estimaterMain = new ControlHelper.EstimateContext();
            ss = WindowsFormsSynchronizationContext.Current;
            InitializeComponent();

            // Formats both label templates with empty values, so they show no numbers until an
            // estimate starts.
            this.lblInformation.Text = string.Format(miraFen.Resources.ctlOptimizationEstimate.lblInformation_Text, string.Empty);
            this.lblProgress.Text = string.Format(miraFen.Resources.ctlOptimizationEstimate.lblProgress_Text, string.Empty);
        }

        public SynchronizationContext GetSincronizationContext()
        {
            return ss;
        }
        /// <summary>
        /// Can be called from any thread, because the work is only posted. Post returns at once, so
        /// the label changes later on the captured context. The fourth and fifth arguments become
        /// IsEstimating and IsFinished.
        /// </summary>
        public void ShowEstimateTime(TimeSpan tso, TimeSpan estimate, string progressStr, bool useOnlyIntraday, bool useRealTrading)
        {
            object param = new EstimateTimeArgs()
            {
                ElapsedTime = tso,
                TotalTime = estimate,
                StatusText = progressStr,
                IsEstimating = useOnlyIntraday,
                IsFinished = useRealTrading
            };

            SendOrPostCallback callback = new SendOrPostCallback(showTime);
            this.ss.Post(callback, param);
        }

        private void showTime(object s)
        {
            // Anything that is not an EstimateTimeArgs is ignored.
            var temp = s as EstimateTimeArgs;

            if (temp == null)
                return;
            // Only the time from BuildStatusText reaches the label; StatusText is not shown.
            this.lblProgress.Text = string.Format(miraFen.Resources.ctlOptimizationEstimate.lblProgress_Text, temp.BuildStatusText());
        }

        #region Data
        public void SetEstimateSources(ctlChart chart, StrategyScript script, StrategySettings strategySettings)
        {
            // символ
            this.estimaterMain.chart = chart;

            // скрипта
            this.estimaterMain.script = script as StrategyScript;

            // подешавања
            this.estimaterMain.strategySettings = strategySettings;
        }
        #endregion

        #region Move
        /// <summary>
        /// Returns false without starting anything if a source is missing, if the resolved data
        /// feed is not an IDataFeed, or if the script has fewer than two optimizable parameters. It
        /// returns true once the estimator has started.
        /// </summary>
        public bool StartEstimate()
        {
            if (this.estimaterMain.script == null)
                return false;

            if (this.estimaterMain.chart == null)
                return false;

            if (this.estimaterMain.strategySettings == null)
                return false;

            object df = miraFen.Resources.frmStrategySettings.ResolveDataFeed(this.estimaterMain.chart.ChartSelection.SymbolSelection.DataFeed);

            if (df is DataFeed.IDataFeed == false)
                return false;


            int NumberPar = this.estimaterMain.script.GetOptimizableParametes();

            // One parameter gives false; two or more go on.
            if (NumberPar <= 1)
                return false;

            this.lblInformation.Text = string.Format(miraFen.Resources.ctlOptimizationEstimate.lblInformation_Text, NumberPar);

            this.lblProgress.Text = string.Format(miraFen.Resources.ctlOptimizationEstimate.lblProgress_Text, string.Empty);

            // Only one of these limits is set from QuantityAmount, and the other stays -1. In the
            // account-currency amount mode, 12.7 becomes minimumTrades 12 through the int cast,
            // and minimumProfit stays -1.
            int minimumTrades = -1;
            double minimumProfit = -1;
            if (this.estimaterMain.strategySettings.QuantityAmountMode == QuantityAmountMode.UseamountOfTradeInAccountCurrency)
            {
                minimumTrades = (int)this.estimaterMain.strategySettings.QuantityAmount;
            }
            else
            {
                minimumProfit = this.estimaterMain.strategySettings.QuantityAmount;
            }

            var ch = this.estimaterMain.chart.GetDataFromChart();
            // The optimizer gets a single series, built from the chart's current data.
            List<Serie> series = new List<Serie>();
            series.Add(ChartExtensions.BuildSerie(ch, this.estimaterMain.chart.ChartSelection));

            var ep = ChartExtensions.GetTimeFrame(this.estimaterMain.chart.GetChartSelection());

            beeOptimizerBase optimizer = new beeOptimizerBruteForce(
                            this.estimaterMain.script,
                            series,
                            minimumTrades,
                            minimumProfit,
                            this.estimaterMain.chart.ChartSelection.SymbolSelection.LotSize,
                            this.estimaterMain.chart.ChartSelection.SymbolSelection.PointValue,
                            gData.FitnessFunctionName,
                            ep,
                            this.estimaterMain.chart.ChartSelection.SymbolSelection.Symbol,
                            1d, null, null,
                            this.estimaterMain.strategySettings.BrokerCosts
                            );


            // Disposes the previous estimator before it is replaced, so only one estimator is held
            // at a time.
            if (beeOpmimizerTimeEstimatorHandler != null)
                beeOpmimizerTimeEstimatorHandler.Dispose();

            beeOpmimizerTimeEstimatorHandler = new beeOptimizerTimeEstimator(optimizer, this);

            // The three-second span is passed as the first argument of EstimateTime.
            var at = TimeSpan.FromSeconds(3);
            beeOpmimizerTimeEstimatorHandler.EstimateTime(at, UserFunctionManager.Instance, df as DataFeed.IDataFeed, this.estimaterMain.chart.ChartSelection, this.estimaterMain.chart.EffectiveOrdersSymbol, this.estimaterMain.strategySettings);

            return true;
        }
        #endregion

        /// <summary>
        /// Groups references to the controls of a settings panel under one object.
        /// </summary>
        internal sealed class SettingsPanelControls
        {
            internal IContainer Components;
            internal beeTableLayoutPanel LayoutPanel;
            internal Label HeaderLabel;
            internal Label ProgressLabel;
            internal Label ThreadsLabel;
            internal CheckBoxX EnableCheckBox;
            internal ColorPickerButton ColorButton;
            internal IntegerInput CountInput;
            internal Label CountLabel;
            internal Label ColorLabel;
            internal ColorPickerButton ProfitColorButton;
            internal ColorPickerButton LossColorButton;
            internal CheckBoxX ShowCheckBox;
            internal ColorPickerButton BackColorButton;
        }

        /// <summary>
        /// Groups the start, step, label and panel controls of one parameter panel.
        /// </summary>
        internal sealed class ParameterPanelControls
        {
            internal IContainer Components;
            internal beeDoubleInput StartInput;
            internal beeDoubleInput StepInput;
            internal Label StartLabel;
            internal Label StepLabel;
            internal Label LimitLabel;
            internal Label TitleLabel;
            internal Label RangeLabel;
            internal TableLayoutPanel StartPanel;
            internal TableLayoutPanel StepPanel;
        }
    }
}
