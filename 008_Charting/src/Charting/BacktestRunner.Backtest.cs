/*
 * Starts a strategy backtest from the chart sidebar and reports its progress as status text.
 * ExecuteBacktest checks the chart and asks the user to confirm stopping or replacing a strategy.
 * It then reads the four script parts and replaces parameter names taken from the strategies grid.
 * After checking the scripts and the open position it launches the run and builds the
 * StrategyStatus object. GetStatusText and RunAnalysis later evaluate that object against the bar
 * series captured at launch, so they return text only after ExecuteBacktest has succeeded and
 * while the run is unfinished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using fenviLin;
using calneVo;
using beeChart;
using jallaLix;
using zalneBex;
using beeScripts;
using beeUserFunctionManager;
using PrinoTec.EasyScript;

namespace Charting
{
    internal sealed partial class BacktestRunner : ChartPanelBase
    {
        #region Strategy interface (ctlStrategy execution and back test method)

        /// <summary>
        /// Returns true only when the run was launched. Every false return before the parameter
        /// snapshot leaves the state as it was; later false returns put back the saved scriptValues
        /// and scriptParams.
        /// </summary>
        public override bool ExecuteBacktest(bool wholeTrade, string _title,
            SuperGridControl sgcStrategies, List<Trade> tradeList)
        {
            if (GetChart() == null)
                return false;

            if (GetChart().Source == null)
                return false;

            if (GetChart().IsDisposed)
                return false;

            // The run is refused when this check returns true for the chart.
            if (OptimizationPanel.IsControlUsable<Control>(GetChart(), 65, 74))
                return false;

            if (GetChart().Closing.Value)
                return false;

            if (string.IsNullOrEmpty(_title))
                return false;

            if (sgcStrategies == null)
                return false;

            // A running strategy must be stopped first. Any answer other than 100 aborts;
            // otherwise the running flag is cleared before continuing.
            if (!string.IsNullOrEmpty(GetChart().Sidebar.Strategy.GetRunningStrategy()))
            {
                if (beeChart.Resources.chartBacktest.ShowQuestion<string, string, string, string, string, IWin32Window>(
                        beeChart.Resources.chartStrategy.StopRunningCaption(),
                        beeChart.Resources.chartStrategy.StopRunningText(),
                        new string[] { beeChart.Resources.chartStrategy.StopRunningYes(), beeChart.Resources.chartStrategy.StopRunningNo() },
                        null,
                        ReflectionHelper.GetString('E', 5, typeof(ctlChart2.ChartHelper), 1390856839),
                        ReflectionHelper.GetString('¤', 0, typeof(TabbedBookView), 1390856834),
                        false,
                        ReflectionHelper.GetString('ä', 2, typeof(SignalColorPanel), 1390856832),
                        '§', 'î') != 100)
                    return false;

                GetChart().Sidebar.Strategy.SetRunning(false);
            }

            // Replacing a loaded strategy is confirmed only for a partial run; a whole-trade run
            // skips this prompt.
            if (!wholeTrade && !string.IsNullOrEmpty(strategyName.Value))
            {
                if (beeChart.Resources.chartBacktest.ShowQuestion<string, string, string, string, string, IWin32Window>(
                        beeChart.Resources.chartStrategy.ReplaceStrategyCaption(),
                        beeChart.Resources.chartStrategy.ReplaceStrategyText(),
                        new string[] { beeChart.Resources.chartStrategy.ReplaceStrategyYes(), beeChart.Resources.chartStrategy.ReplaceStrategyNo() },
                        null,
                        ReflectionHelper.GetString('\u0019', 2, typeof(ChartMarkerPanel), 1390856832),
                        ReflectionHelper.GetString('.', 5, typeof(ExpertChartPanel), 1390856839),
                        false,
                        ReflectionHelper.GetString('µ', 3, typeof(ctlStrategySettingsBrokerCosts), 1390856833),
                        'Ͱ', '̹') != 100)
                    return false;
            }

            setupCode = beeChart.Resources.frmObjectProperties.GetSetupCode<StrategyScript>(script, 936, 'ή');
            gates.FilterCode = beeChart.Resources.ctlSidebarBacktest.GetFilterCode<StrategyScript>(script, 739, '˪');
            openRule = beeChart.Resources.chartSignal.GetOpenRule<StrategyScript>(script, 'ϩ', 897);
            closeRule = beeChart.Resources.ctlSidebarAlerts.GetCloseRule<StrategyScript>(script, 'K', '\r');

            // Copies of the current parameters, so the duplicate, invalid-script and cancel paths
            // below can restore them.
            SortedDictionary<string, string> oldEasyScriptValues = new SortedDictionary<string, string>(scriptValues);
            List<Param> oldEasyScriptParams = new List<Param>(scriptParams);

            scriptValues.Clear();
            scriptParams.Clear();

            // Rows that are not GridRow instances, such as group containers, are ignored. Column 0
            // holds the name and column 1 the value, both read as strings.
            foreach (GridContainer row in sgcStrategies.PrimaryGrid.Rows)
            {
                GridRow gridRow = row as GridRow;
                if (gridRow == null)
                    continue;

                string paramName = gridRow.Cells[0].Value as string;
                string defaultValue = gridRow.Cells[1].Value as string;

                // Rows with an empty name or empty value are skipped. A duplicate name refuses the
                // run, with the saved parameters restored.
                if (string.IsNullOrEmpty(paramName) || string.IsNullOrEmpty(defaultValue))
                    continue;
                if (scriptValues.ContainsKey(paramName))
                {
                    scriptValues = new SortedDictionary<string, string>(oldEasyScriptValues);
                    scriptParams = new List<Param>(oldEasyScriptParams);
                    return false;
                }

                scriptValues.Add(paramName, defaultValue);
                // The parameter's type is derived from its default value text; the numeric fields
                // are left at zero.
                scriptParams.Add(new Param(paramName, string.Empty, 0d, 0d, 0d, false, defaultValue, string.Empty,
                    OcoOrderDialog.GetObjectType<object>(defaultValue, 281, 300)));
            }

            // The sorted dictionary is walked in descending key order, so a longer key is replaced
            // before a shorter key that is its prefix. For example "Period10" is replaced before
            // "Period1", which would otherwise turn "Period10" into the value of Period1 followed
            // by "0".
            foreach (KeyValuePair<string, string> myPair in scriptValues.Reverse())
            {
                setupCode = setupCode.Replace(myPair.Key, myPair.Value);
                gates.FilterCode = gates.FilterCode.Replace(myPair.Key, myPair.Value);
                openRule = openRule.Replace(myPair.Key, myPair.Value);
                closeRule = closeRule.Replace(myPair.Key, myPair.Value);
            }

            // The flag is reset first so that a pause found in a previous run does not carry over.
            // The OR chain sets it when any one of the four scripts contains its key.
            IsPaused = false;
            // IndexOf of 0 or more counts a match at any position, including the very start of
            // a script, so such a key sets the pause flag.
            IsPaused |= setupCode.IndexOf(ResourceKeys.Get('$', 2032217323, 4)) >= 0;
            IsPaused |= gates.FilterCode.IndexOf(ResourceKeys.Get('\u0086', 2032217319, 8)) >= 0;
            IsPaused |= openRule.IndexOf(ResourceKeys.Get('É', 2032217326, 1)) >= 0;
            IsPaused |= closeRule.IndexOf(ResourceKeys.Get('\u000F', 2032217326, 1)) >= 0;

            // A paused run is forced inactive, which skips the open-position prompts below.
            if (IsPaused)
                IsActive = false;

            TimeFrame timeFrame = ChartExtensions.ToTimeFrame(GetChart().TimeFrame);
            // The bar series is captured here; RunAnalysis later returns nothing while it is null.
            barSerie = GetChart().GetDataFromChart();

            // All four substituted scripts must pass validation; any failure restores the
            // parameters and aborts.
            if (!IsScriptValid(setupCode) || !IsScriptValid(gates.FilterCode) ||
                !IsScriptValid(openRule) || !IsScriptValid(closeRule))
            {
                scriptValues = new SortedDictionary<string, string>(oldEasyScriptValues);
                scriptParams = new List<Param>(oldEasyScriptParams);
                return false;
            }

            OpenPosition openPosition = ParameterInputDialog.GetChartOpenPosition<IChartSource>(GetChart().Source, 292, 'Ġ') as OpenPosition;
            hasSignals = false;

            // For an active run the user picks what to do with the chart's position. 100 marks
            // existing signals, which later suppresses signal display, and 102 cancels. With no
            // position, 101 switches the run inactive and selects the first results entry.
            if (IsActive)
            {
                if (openPosition.Quantity != 0d)
                {
                    int answer = beeChart.Resources.chartBacktest.ShowQuestion<string, string, string, string, string, IWin32Window>(
                        beeChart.Resources.chartStrategy.OpenPositionCaption(),
                        string.Format(beeChart.Resources.chartStrategy.OpenPositionText(), GetChart().Title),
                        new string[] { beeChart.Resources.chartStrategy.OpenPositionKeep(), beeChart.Resources.chartStrategy.OpenPositionClose(), beeChart.Resources.chartStrategy.OpenPositionCancel() },
                        null,
                        ReflectionHelper.GetString('\u0080', 5, typeof(CalculationMarker), 1390856839),
                        ReflectionHelper.GetString('\u0016', 6, typeof(ChartLegendPanel), 1390856836),
                        false,
                        ReflectionHelper.GetString('Æ', 3, typeof(beeChart.Resources.ctlSidebarAlerts), 1390856833),
                        '¤', 'í');

                    if (answer == 100)
                        hasSignals = true;

                    if (answer == 102)
                    {
                        scriptValues = new SortedDictionary<string, string>(oldEasyScriptValues);
                        scriptParams = new List<Param>(oldEasyScriptParams);
                        return false;
                    }
                }
                else
                {
                    int answer = beeChart.Resources.chartBacktest.ShowQuestion<string, string, string, string, string, IWin32Window>(
                        beeChart.Resources.chartStrategy.NoPositionCaption(),
                        string.Format(beeChart.Resources.chartStrategy.NoPositionText(), GetChart().Title),
                        new string[] { beeChart.Resources.chartStrategy.NoPositionContinue(), beeChart.Resources.chartStrategy.NoPositionReset(), beeChart.Resources.chartStrategy.NoPositionCancel() },
                        null,
                        ReflectionHelper.GetString('\u0083', 3, typeof(CalculationMarker), 1390856833),
                        ReflectionHelper.GetString('2', 0, typeof(ctlChart2.ChartState), 1390856834),
                        false,
                        ReflectionHelper.GetString('\u0010', 7, typeof(ScriptKey), 1390856837),
                        'Ǻ', 'Ƴ');

                    if (answer == 101)
                    {
                        IsActive = false;
                        GetChart().Sidebar.Backtest.ResultsList.SelectedIndex = 0;
                    }

                    if (answer == 102)
                    {
                        scriptValues = new SortedDictionary<string, string>(oldEasyScriptValues);
                        scriptParams = new List<Param>(oldEasyScriptParams);
                        return false;
                    }
                }
            }

            // The first RunBacktest call gets true only when a strategy name is already set.
            trades = tradeList;
            RunBacktest(!string.IsNullOrEmpty(strategyName.Value));

            beeChart.Resources.frmOptimizeParameter.SetNotifierEnabled<frmSignalNotification>(Notifier, false, 'Ϳ', 838);

            // -1 marks the unused sizing field. In Quantity mode an amount of 25.7 gives quantity
            // 25 (the cast truncates) and quantityAmount stays -1; in the other mode quantity
            // stays -1 and the amount is passed through.
            int quantity = -1;
            double quantityAmount = -1d;

            if (settings.QuantityAmountMode == QuantityAmountMode.Quantity)
                quantity = (int)settings.QuantityAmount;
            else
                quantityAmount = settings.QuantityAmount;

            // Built from the substituted scripts; RunAnalysis evaluates against this object.
            strategyStatus = new StrategyStatus(setupCode, gates.FilterCode, openRule, closeRule,
                GetChart().Source, settings, UserFunctionManager.Instance);

            // Signals are shown only when no existing signals were kept, no trade list is supplied
            // or it is empty, and the setting allows it. A list of 3 trades gives false.
            showSignals = !hasSignals && (tradeList == null || tradeList.Count < 1);
            showSignals &= settings.ShowBacktestSignals;
            // The stop request is cleared before the run so an earlier stop does not end it at
            // once.
            stopRequested.Value = false;

            BaseName = _title;
            RunBacktest(setupCode, gates.FilterCode, openRule, closeRule, quantity, quantityAmount, timeFrame);

            GetChart()?.RefreshChart();

            GetChart().Sidebar.StatusItem.Text = ResourceKeys.Get('Ü', 2032217353, 4);

            Logger.Main.Info(string.Format(beeChart.Resources.chartStrategy.BacktestStartedLog(),
                strategyName.Value, GetChart().Title));

            return true;
        }

        public override string GetStatusText(bool _selectAlgorithmTrades, ref int _currentRecord)
        {
            // Reset first so the caller sees -1 whenever no trade is found.
            _currentRecord = -1;

            // Manual execution mode always selects algorithm trades, whatever the caller passes.
            bool selectAlgorithmTrades = settings.ExecMode == StrategyExecMode.Manual ? true : _selectAlgorithmTrades;

            // RunAnalysis sets tradeCount only when it produces a trade, so -1 reaches
            // _currentRecord on every empty result.
            tradeCount = -1;
            lastStatus = RunAnalysis(selectAlgorithmTrades);
            _currentRecord = tradeCount;

            return lastStatus;
        }

        /// <summary>
        /// Returns the empty string when there are no bars, no strategy name, a completed run or a
        /// session id that is not empty. In all other cases it evaluates the strategy up to the
        /// last bar index and formats the resulting trade.
        /// </summary>
        private string RunAnalysis(bool _selectAlgorithmTrades)
        {
            if (barSerie == null) return string.Empty;

            // The three run-state flags are checked together under the instance lock; evaluation
            // itself runs outside it.
            lock (this)
            {
                if (string.IsNullOrEmpty(strategyName.Value))
                    return string.Empty;

                if (IsCompleted.Value)
                    return string.Empty;

                if (SessionId.Value != Guid.Empty)
                    return string.Empty;
            }

            strategyStatus.currentRecord = -1;

            object result = beeChart.beeAnalyzerDialogManager.Evaluate<StrategyStatus, PrinoTec.EasyScript.Script, BarSerie>(
                gates.Script, strategyStatus, barSerie, _selectAlgorithmTrades,
                beeChart.Resources.chartStrategy.GetLastIndex<BarSerieInterface>(barSerie, 406, 472), 602, 562);

            // Values are refreshed after every evaluation, even one that yields no trade.
            UpdateValues();

            // if backtest has not executed
            if (result is Trade == false)
                return string.Empty;

            // The record points at the last bar; with 500 bars it becomes 499.
            tradeCount = ((BarSerieInterface)barSerie).Count - 1;

            return FormatTrade(result as Trade, barSerie);
        }

        #endregion
    }
}
