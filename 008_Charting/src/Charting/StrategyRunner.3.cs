/*
 * Validates the chart and user input, builds a strategy from four scripts with grid parameters
 * substituted into them, confirms with the user where the run would replace or interrupt
 * something, and then runs a backtest over the chart's bars. Run resets the parameter collections
 * and fills them again from the buy-or-sell grid. On duplicate names, invalid scripts or a
 * cancelled dialog it restores them from snapshots taken first. Run also sets the bars and
 * strategyStatus fields that RunOptimization later reads. GetStatusText calls RunOptimization to
 * evaluate the last bar and returns a trade as CSV text, with the last record index passed back by
 * reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DataFeed;

using fenviLin;

using DevComponents.DotNetBar.SuperGrid;

using calneVo;

using beeScripts;
using beeUserFunctionManager;
using PrinoTec.EasyScript;

namespace Charting
{
    internal sealed partial class StrategyRunner : ChartStrategyBase
    {
        #region ChartSignal implementation

        /// <summary>
        /// Returns false, with nothing started, when any guard fails or the user declines a dialog;
        /// true only after RunBacktest has been called and the chart refreshed.
        /// </summary>
        public override bool Run(bool showUI, string signalName, SuperGridControl superGridControlBuyOrSell, List<Trade> listOfTrades)
        {
            // The guards up to the grid check return before any state is touched, so failing here
            // leaves parameters, scripts and flags as they were.
            if (GetChart() == null)
            {
                return false;
            }

            if (GetChart().Source == null)
            {
                return false;
            }

            if (AccessibilityHelper.IsControlUnavailable<Control>(GetChart(), 'ʱ', 719))
            {
                return false;
            }

            if (AccessibilityHelper.IsControlUnavailable<Control>(GetChart(), 'Ή', 1012))
            {
                return false;
            }

            if (ControllerSelectDialog.GetBoolValue<ThreadSafeBool>(GetChart().Closing, 504, 467))
            {
                return false;
            }

            if (ChartSettingsForm2.IsStringEmpty<string>(signalName, 'ˊ', 699))
            {
                return false;
            }

            if (superGridControlBuyOrSell == null)
            {
                return false;
            }

            // Pending edits in the strategy panel must be confirmed first:
            if (!ChartSettingsForm2.IsStringEmpty<string>(GetChart().SettingsPanel.StrategySettingsPanel.GetText(), 'À', 177))
            {
                // Only a result of 100 lets the run go on; any other answer aborts before the
                // scripts or parameters change.
                if (ChartOptions.ShowTaskDialog<string, string, string, string, IWin32Window, string>(
                        beeChart.Resources.chartStrategy.PendingEditTitle(),
                        beeChart.Resources.chartStrategy.PendingEditText(),
                        new string[] { beeChart.Resources.chartStrategy.PendingEditConfirm(), beeChart.Resources.chartStrategy.PendingEditCancel() },
                        null,
                        OptimizationPanel.ResolveString(5, 7, 708860945),
                        OptimizationPanel.ResolveString(4, 4, 708860946),
                        false,
                        OptimizationPanel.ResolveString(2, 7, 708860945),
                        313, 287) != 100)
                {
                    return false;
                }

                // The pending panel text is discarded once the user confirms, so it cannot be
                // applied on top of the new run.
                GetChart().SettingsPanel.StrategySettingsPanel.Reset(false);
            }

            // When no UI is shown and an indicator value is already present, the user must still
            // confirm that the existing script will be replaced.
            if (!showUI && !ChartSettingsForm2.IsStringEmpty<string>(signalIndicator.Value, 'g', 22))
            {
                if (ChartOptions.ShowTaskDialog<string, string, string, string, IWin32Window, string>(
                        beeChart.Resources.chartStrategy.ReplaceScriptTitle(),
                        beeChart.Resources.chartStrategy.ReplaceScriptText(),
                        new string[] { beeChart.Resources.chartStrategy.ReplaceScriptConfirm(), beeChart.Resources.chartStrategy.ReplaceScriptCancel() },
                        null,
                        OptimizationPanel.ResolveString(23, 2, 708860948),
                        OptimizationPanel.ResolveString(2, 8, 708860958),
                        false,
                        OptimizationPanel.ResolveString(3, 3, 708860949),
                        939, 909) != 100)
                {
                    return false;
                }
            }

            // All four scripts are read from mStrategyScript on each run, so substitutions from a
            // previous run never accumulate.
            ChartSymbolCode = beeChart.Resources.ctlSidebarExpert.GetBuyScript<StrategyScript>(mStrategyScript, 862, 868);
            ChartSymbolName = beeChart.Resources.chartBacktest.GetSellScript<StrategyScript>(mStrategyScript, 389, 442);
            ChartPeriodName = ControlTextHelper.GetScoreScript<StrategyScript>(mStrategyScript, 756, 662);
            signalState.ExitScript = beeChart.Resources.chartBacktest.GetSellScript<StrategyScript>(mStrategyScript, 736, 672);

            // Snapshots taken before clearing; every failure path after this point copies them
            // back, though the script fields and flags set later are not restored.
            SortedDictionary<string, string> savedParameters = new SortedDictionary<string, string>(ParametersDictionary);
            List<Param> savedParams = new List<Param>(Params);

            ParametersDictionary.Clear();
            Params.Clear();

            // Each row supplies a name in cell 0 and a value in cell 1; rows that are null, or
            // that have an empty name or value, are skipped silently rather than rejecting the
            // run.
            foreach (GridRow gridRow in beeChart.Resources.chartBacktest.GetRows<GridContainer>(ControlHelper.GetPrimaryGrid<SuperGridControl>(superGridControlBuyOrSell, '~', 33), 414, 436))
            {
                if (gridRow == null)
                {
                    continue;
                }

                string key = beeChart.Resources.chartBacktest.GetValue<GridCell>(ChartSettingsForm.GetCells<GridRow>(gridRow, 61, 23)[0], 676, 726) as string;
                string value = beeChart.Resources.chartBacktest.GetValue<GridCell>(ChartSettingsForm.GetCells<GridRow>(gridRow, 267, 289)[1], 719, 701) as string;

                if (ChartSettingsForm2.IsStringEmpty<string>(key, 'ʃ', 754))
                {
                    continue;
                }

                if (ChartSettingsForm2.IsStringEmpty<string>(value, 'ś', 298))
                {
                    continue;
                }

                // Two grid rows with the same name reject the run, with the saved parameters
                // restored.
                if (ParametersDictionary.ContainsKey(key))
                {
                    ParametersDictionary = new SortedDictionary<string, string>(savedParameters);
                    Params = new List<Param>(savedParams);
                    return false;
                }

                ParametersDictionary.Add(key, value);
                // The parameter's type is derived from its value text by GetTypeOf, and the other
                // numeric and text fields are left at zero or empty.
                Params.Add(new Param(key, string.Empty, 0d, 0d, 0d, false, value, string.Empty, ChartSettingsPanel.GetTypeOf<object>(value, 902, 996)));
            }

            // Reversing the sorted dictionary visits names in descending order, so where one name
            // is a prefix of another, such as "Len" and "Length", the longer one is passed to
            // ReplaceText first.
            foreach (KeyValuePair<string, string> element in ParametersDictionary.Reverse())
            {
                ChartSymbolCode = ChartSettingsPanel.ReplaceText<string, string, string>(ChartSymbolCode, element.Key, element.Value, 1, 9);
                ChartSymbolName = ChartSettingsPanel.ReplaceText<string, string, string>(ChartSymbolName, element.Key, element.Value, 354, 362);
                ChartPeriodName = ChartSettingsPanel.ReplaceText<string, string, string>(ChartPeriodName, element.Key, element.Value, 701, 693);
                signalState.ExitScript = ChartSettingsPanel.ReplaceText<string, string, string>(signalState.ExitScript, element.Key, element.Value, 868, 876);
            }

            // HasChanges is cleared and then ORed over all four scripts, so it ends true if any
            // one of them contains its search text.
            HasChanges = false;
            HasChanges |= beeChart.Resources.frmEditData.FindText<string, string>(ChartSymbolCode, OptimizationPanel.ResolveString(22, 1, 708861920), '\u0008', 88) >= 0;
            HasChanges |= beeChart.Resources.frmEditData.FindText<string, string>(ChartSymbolName, OptimizationPanel.ResolveString(13, 8, 708861929), 'Í', 157) >= 0;
            HasChanges |= beeChart.Resources.frmEditData.FindText<string, string>(ChartPeriodName, OptimizationPanel.ResolveString(28, 0, 708861921), '̦', 886) >= 0;
            HasChanges |= beeChart.Resources.frmEditData.FindText<string, string>(signalState.ExitScript, OptimizationPanel.ResolveString(15, 5, 708861924), 'ˁ', 657) >= 0;

            // A match forces IsRunning off, which skips the running-strategy dialogs below.
            if (HasChanges)
            {
                IsRunning = false;
            }

            // The time frame and bars are taken before script validation, so bars is replaced even
            // if validation then fails.
            TimeFrame timeFrame = ChartExtensions.ToTimeFrame(GetChart().TimeFrame);
            bars = GetChart().GetDataFromChart();

            // If any one of the four substituted scripts fails validation, the previous parameters
            // are restored and the run is rejected.
            if (!IsValidScript(ChartSymbolCode) || !IsValidScript(ChartSymbolName) || !IsValidScript(ChartPeriodName) || !IsValidScript(signalState.ExitScript))
            {
                ParametersDictionary = new SortedDictionary<string, string>(savedParameters);
                Params = new List<Param>(savedParams);
                return false;
            }

            OpenPosition openPosition = beeChart.Resources.ctlSidebarExpert.GetOpenPosition<IChartSource>(GetChart().Source, '\u008A', 214) as OpenPosition;
            // KeepPosition is cleared on every run and can only become true through the
            // open-position dialog below.
            signalState.KeepPosition = false;

            if (IsRunning)
            {
                // A non-zero quantity, whether long or short, counts as an open position.
                if (openPosition.Quantity != 0d)
                {
                    int answer = ChartOptions.ShowTaskDialog<string, string, string, string, IWin32Window, string>(
                        beeChart.Resources.chartStrategy.OpenPositionTitle(),
                        beeChart.Resources.frmObjectProperties.FormatText<object, string>(beeChart.Resources.chartStrategy.OpenPositionText(), GetChart().Title, 284, 366),
                        new string[] { beeChart.Resources.chartStrategy.OpenPositionKeep(), beeChart.Resources.chartStrategy.OpenPositionContinue(), beeChart.Resources.chartStrategy.OpenPositionCancel() },
                        null,
                        OptimizationPanel.ResolveString(22, 2, 708860948),
                        OptimizationPanel.ResolveString(13, 4, 708860946),
                        false,
                        OptimizationPanel.ResolveString(31, 0, 708860950),
                        67, 101);

                    // Answer 100 keeps the position, 102 cancels with parameters restored, and any
                    // other answer continues with KeepPosition still false.
                    if (answer == 100)
                    {
                        signalState.KeepPosition = true;
                    }

                    if (answer == 102)
                    {
                        ParametersDictionary = new SortedDictionary<string, string>(savedParameters);
                        Params = new List<Param>(savedParams);
                        return false;
                    }
                }
                else
                {
                    int answer = ChartOptions.ShowTaskDialog<string, string, string, string, IWin32Window, string>(
                        beeChart.Resources.chartStrategy.RunningTitle(),
                        beeChart.Resources.frmObjectProperties.FormatText<object, string>(beeChart.Resources.chartStrategy.RunningText(), GetChart().Title, 93, 47),
                        new string[] { beeChart.Resources.chartStrategy.RunningContinue(), beeChart.Resources.chartStrategy.RunningStop(), beeChart.Resources.chartStrategy.RunningCancel() },
                        null,
                        OptimizationPanel.ResolveString(12, 0, 708860950),
                        OptimizationPanel.ResolveString(6, 6, 708860944),
                        false,
                        OptimizationPanel.ResolveString(2, 2, 708860948),
                        298, 268);

                    // Answer 101 stops the running strategy and sets the mode list back to index
                    // 0; 102 cancels, and any other answer leaves the strategy running.
                    if (answer == 101)
                    {
                        IsRunning = false;
                        beeChart.Resources.ctlSidebarAlerts.SetSelectedIndex<ListControl>(GetChart().SettingsPanel.OptionsSettingsPanel.ModeList, 0, 'ϱ', 906);
                    }

                    if (answer == 102)
                    {
                        ParametersDictionary = new SortedDictionary<string, string>(savedParameters);
                        Params = new List<Param>(savedParams);
                        return false;
                    }
                }
            }

            Trades = listOfTrades;
            // Whether the indicator already had a value is checked here, before ScriptId is set to
            // the new signal name further down.
            StartBacktest(!ChartSettingsForm2.IsStringEmpty<string>(signalIndicator.Value, '˯', 670));

            beeChart.Resources.chartSignal.SetNotificationVisible<jallaLix.frmSignalNotification>(Notification, false, 'Ɯ', 478);

            int quantityAmount = -1;
            double quantityAmountPercentage = -1d;
            // Only one of the two amounts is set, and the other stays at -1. For example,
            // QuantityAmount 12.7 in the default mode gives quantityAmount 12 and a percentage of
            // -1. In any other mode it gives quantityAmount -1 and a percentage of 12.7.
            if (strategyApplicationSettings.QuantityAmountMode == default(QuantityAmountMode))
            {
                quantityAmount = (int)strategyApplicationSettings.QuantityAmount;
            }
            else
            {
                quantityAmountPercentage = strategyApplicationSettings.QuantityAmount;
            }

            // The status object is built from the substituted scripts, so RunOptimization later
            // evaluates with the parameter values from this run.
            strategyStatus = new PrinoTec.EasyScript.StrategyStatus(ChartSymbolCode, ChartSymbolName, ChartPeriodName, signalState.ExitScript, GetChart().Source, strategyApplicationSettings, UserFunctionManager.Instance);

            // Signals are drawn as arrows only when the position is not kept, no earlier trades
            // were passed in (null or empty), and the settings allow backtest signals.
            DisplayAllSignalsAsArrow = !signalState.KeepPosition && (listOfTrades == null || listOfTrades.Count < 1);
            DisplayAllSignalsAsArrow &= strategyApplicationSettings.ShowBacktestSignals;

            // The flag is cleared before RunBacktest starts.
            IsRunningBackTest.Value = false;

            ScriptId = signalName;

            RunBacktest(ChartSymbolCode, ChartSymbolName, ChartPeriodName, signalState.ExitScript,
                        quantityAmount, quantityAmountPercentage, timeFrame);

            // The chart is fetched again and checked for null before refreshing, although the
            // lines after the refresh call GetChart without a check.
            beeChart.ctlChart2 chart = GetChart();
            if (chart != null)
            {
                chart.RefreshChart();
            }

            GetChart().SettingsPanel.FourthTab.Text = ControlHelper2.LookupText(18, 4, 2, 1631131624);
            zalneBex.Logger.Main.Info(string.Format(beeChart.Resources.chartStrategy.BacktestLogFormat(), signalIndicator.Value, GetChart().Title));

            return true;
        }

        /// <summary>
        /// lastRecord is set to -1 first, so callers get -1 whenever no trade is produced.
        /// </summary>
        public override string GetStatusText(bool buy, ref int lastRecord)
        {
            lastRecord = -1;

            bool isBuy = buy;
            // In the default execution mode the buy side is always evaluated, whatever the caller
            // asked for.
            if (beeChart.Resources.frmOptimizeParameter.GetExecMode<StrategySettings>(strategyApplicationSettings, 'Ŷ', 'Ł') == default(StrategyExecMode))
            {
                isBuy = true;
            }

            // TradeCount is reset so that any early return from RunOptimization leaves it at -1,
            // and lastRecord then takes that value.
            TradeCount = -1;
            signalState.StatusText = RunOptimization(isBuy);

            lastRecord = TradeCount;

            return signalState.StatusText;
        }

        #endregion

        private string RunOptimization(bool buy)
        {
            // Without bars from an earlier Run there is nothing to evaluate, so an empty string is
            // returned.
            if (bars == null)
            {
                return string.Empty;
            }

            // Only the checks of the indicator value, the backtesting flag and the signal type id
            // run under the lock; the evaluation that follows runs outside it.
            lock (this)
            {
                if (ChartSettingsForm2.IsStringEmpty<string>(signalIndicator.Value, 'Ƃ', 499))
                {
                    return string.Empty;
                }

                if (ControllerSelectDialog.GetBoolValue<ThreadSafeBool>(IsBacktesting, 508, 471))
                {
                    return string.Empty;
                }

                // An empty signal type id means there is no signal to evaluate yet.
                if (ChartSettingsForm.AreGuidsEqual(signalState.SignalTypeId.Value, Guid.Empty, '4', '\u0018'))
                {
                    return string.Empty;
                }
            }

            // The record index is cleared before each evaluation so that a value from the previous
            // bar is not carried over.
            strategyStatus.currentRecord = -1;
            object result = beeChart.Resources.beeOptimizationDialogManager.EvaluateLastBar<BarSerie, PrinoTec.EasyScript.Script, PrinoTec.EasyScript.StrategyStatus>(
                signalState.Script, strategyStatus, bars, buy, DataEditForm.GetSeriesCount<BarSerieInterface>(bars, 'Ϻ', 986), 265, 301);

            // Chart values are synced after every evaluation, even when it produced no trade.
            SyncChartValues();

            if (!(result is Trade))
            {
                return string.Empty;
            }

            // TradeCount becomes the index of the last bar; for example, 500 bars give 499.
            TradeCount = ((BarSerieInterface)bars).Count - 1;

            return GetTradeCsv(result as Trade, bars);
        }
    }
}
