/*
 * Validates a strategy run on a chart and starts it. ValidateTrades checks the chart and its
 * inputs and lets task dialogs cancel. It then reads the four strategy scripts, rebuilds
 * reportValues and parameters from the grid, substitutes those values into the scripts and checks
 * each script with ValidateBacktest. Only after that does it build a new StrategyStatus and pass
 * everything to GetChartControl. Every refusal after the grid is read restores the saved copies of
 * reportValues and parameters. GetTitleText resets lastBarIndex before calling BuildExportText and
 * hands it back through the ref progress argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PrinoTec.EasyScript;
using beeAnalyzer;
using fenviLin;
using calneVo;
using beeChart;
using zalneBex;
using beeScripts;
using beeUserFunctionManager;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using jallaLix;

namespace Charting
{
    sealed partial class OrderSignalHandler : BacktestChartPanel
    {
        public override bool ValidateTrades(bool skipConfirm, string message, SuperGridControl grid, List<Trade> trades)
        {
            // The checks through the grid null test return false before any field is changed, so a
            // refusal here leaves the handler exactly as it was.
            if (Chart == null)
                return false;
            if (Chart.Source == null)
                return false;
            if (ControllerSelectionForm.IsControlAlive<Control>(Chart, 751, 744))
                return false;
            if (ControllerSelectionForm.IsControlAlive<Control>(Chart, 428, 426))
                return false;
            if (beeChart.Resources.DataManager.ReadThreadSafeBool<ThreadSafeBool>(Chart.Closing, 'Ī', 356))
            {
                return false;
            }
            if (ChartExtensions.IsStringEmpty<string>(message, 533, 595))
                return false;
            if (grid == null)
                return false;
            // When the host panel reports a strategy name, a dialog must return 100 to go on, and
            // then the host panel is told it is no longer running; any other result refuses the
            // run.
            if (!ChartExtensions.IsStringEmpty<string>(Chart.chartHost.ChartPanel.GetStrategyName(), 828, 890))
            {
                if (beeChart.Resources.DataManager.ShowTaskDialog<IWin32Window, string, string, string, string, string>(beeChart.Resources.chartStrategy.GetResourceText03(), beeChart.Resources.chartStrategy.GetResourceText01(), new string[] { beeChart.Resources.chartStrategy.GetResourceText04(), beeChart.Resources.chartStrategy.GetResourceText02() }, null, beeChart.Resources.frmEditData.DecodeString(typeof(ChartSettingsPanel2), 1554630098, 4), beeChart.Resources.frmEditData.DecodeString(typeof(ExpertListControl.NotificationClosure), 1554630099, 5), false, beeChart.Resources.frmEditData.DecodeString(typeof(OptimizationRunner.OptimizationWorker), 1554630102, 0), '¡', 239) != 100)
                    return false;
                Chart.chartHost.ChartPanel.SetRunning(false);
            }
            // The confirmation dialog appears only when skipConfirm is false and strategyName has
            // a value; any result but 100 refuses.
            if (!skipConfirm && !ChartExtensions.IsStringEmpty<string>(strategyName.Value, 538, 604))
            {
                if (beeChart.Resources.DataManager.ShowTaskDialog<IWin32Window, string, string, string, string, string>(beeChart.Resources.chartStrategy.GetResourceText37(), beeChart.Resources.chartStrategy.GetResourceText35(), new string[] { beeChart.Resources.chartStrategy.GetResourceText38(), beeChart.Resources.chartStrategy.GetResourceText36() }, null, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.frmSelectChartGroup), 1554630101, 3), beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.frmSelectChart), 1554630099, 5), false, beeChart.Resources.frmEditData.DecodeString(typeof(BacktestChartPanel.ProgressRelay), 1554630102, 0), '@', 14) != 100)
                    return false;
            }

            // These four strings are the working copies that the later substitution, validation,
            // StrategyStatus and GetChartControl all use.
            chartHost.BuyScript = beeChart.Properties.Resources.GetStrategyBuyScript<StrategyScript>(script, 'ϣ', 979);
            entrySignal = ChartPropertyApplier.ReadStrategyScript<StrategyScript>(script, 301, 340);
            exitSignal = ChartPropertyApplier.ReadStrategyScript<StrategyScript>(script, 418, 472);
            chartHost.CoverScript = CodeEventArgs.GetExitShortScript<StrategyScript>(script, 473, 'ǹ');

            //store variables
            var savedValues = new SortedDictionary<string, string>(reportValues);
            // The constructors copy the collections, so clearing reportValues and parameters below
            // does not touch these backups.
            var savedParameters = new List<Param>(parameters);
            //calculate values for strategy variables
            reportValues.Clear();
            parameters.Clear();
            // Each grid row gives a name from cell 0 and a value from cell 1. Rows that are not
            // GridRow, or whose cells are not non-empty strings, are skipped. For rows
            // ("len","14") then ("len","20"), the second row hits the duplicate check.
            foreach (var element in SettingsPanel.GetRows<GridContainer>(ControllerSelectionForm.GetPrimaryGridPanel<SuperGridControl>(grid, 'ϼ', 'Ϋ'), 'θ', 972))
            {
                GridRow row = (element as GridRow); if (row == null) continue;
                string varname = (beeChart.Resources.frmOrderCancelOrder.GetCellValue<GridCell>(CodeEventArgs.GetGridCells<GridRow>(row, 'Ϸ', 962)[0], 818, 'ͧ') as string);
                string value = (beeChart.Resources.frmOrderCancelOrder.GetCellValue<GridCell>(CodeEventArgs.GetGridCells<GridRow>(row, 'ŵ', 320)[1], 54, 'c') as string);
                if (ChartExtensions.IsStringEmpty<string>(varname, 911, 969) || ChartExtensions.IsStringEmpty<string>(value, 44, 106)) continue;
                // Two rows with the same variable name refuse the run, with the saved variables
                // restored.
                if (reportValues.ContainsKey(varname))
                {
                    reportValues = new SortedDictionary<string, string>(savedValues);
                    parameters = new List<Param>(savedParameters);
                    return false;
                }
                reportValues.Add(varname, value);
                // Only the name, the value and a type resolved from that value are filled in; the
                // other Param fields stay empty or zero.
                parameters.Add(new Param(varname, string.Empty, 0.0, 0.0, 0.0, false, value, string.Empty, ChartOrder.ResolveType<object>(value, 724, 704)));
            }
            // Reverse on a SortedDictionary walks the keys in descending sorted order, so with
            // keys "a" and "ab" the pair for "ab" is applied to all four scripts before "a".
            foreach (var pair in reportValues.Reverse())
            {
                chartHost.BuyScript = MainTabsControl.BuildPathText<string, string, string>(chartHost.BuyScript, pair.Key, pair.Value, 258, 'ĝ');
                entrySignal = MainTabsControl.BuildPathText<string, string, string>(entrySignal, pair.Key, pair.Value, 833, '͞');
                exitSignal = MainTabsControl.BuildPathText<string, string, string>(exitSignal, pair.Key, pair.Value, 262, 'ę');
                chartHost.CoverScript = MainTabsControl.BuildPathText<string, string, string>(chartHost.CoverScript, pair.Key, pair.Value, 858, 'ͅ');
            }
            // hasChanges becomes true when any script contains the decoded text at an index above
            // zero; in that case deferral is turned off before the position dialogs are
            // considered.
            hasChanges = false;
            hasChanges |= DataEditorControl.IndexOfText<string, string>(chartHost.BuyScript, SignalColorEditor.DecodeString(3, 1637666768, 3, 10L), 422, 'ǹ') > 0;
            hasChanges |= DataEditorControl.IndexOfText<string, string>(entrySignal, SignalColorEditor.DecodeString(7, 1637666772, 27, 13L), 333, 'Ē') > 0;
            hasChanges |= DataEditorControl.IndexOfText<string, string>(exitSignal, SignalColorEditor.DecodeString(3, 1637666768, 17, 1L), 723, 'ʌ') > 0;
            hasChanges |= DataEditorControl.IndexOfText<string, string>(chartHost.CoverScript, SignalColorEditor.DecodeString(8, 1637666779, 8, 11L), 849, '̎') > 0;
            if (hasChanges)
                IsDeferred = false;
            // The time frame and the bar series are taken from the chart before validation;
            // timeFrame is used later by GetChartControl.
            TimeFrame timeFrame = ChartExtensions.PeriodicityPairToTimeFrame(Chart.TimeFrame);
            barSeries = Chart.GetDataFromChart();
            // The || chain stops at the first script that fails, and the previous variables are
            // then restored.
            if (!ValidateBacktest(chartHost.BuyScript) || !ValidateBacktest(entrySignal) || !ValidateBacktest(exitSignal) || !ValidateBacktest(chartHost.CoverScript))
            {
                reportValues = new SortedDictionary<string, string>(savedValues);
                parameters = new List<Param>(savedParameters);
                return false;
            }

            // SuppressSignals is reset to false so that a setting from an earlier run does not
            // carry over; the position is consulted only when IsDeferred is still set.
            var position = ChartOrder.FindOpenPosition<IChartSource>(Chart.Source, 'ϰ', 992);
            chartHost.SuppressSignals = false;
            if (IsDeferred)
            {
                // With a nonzero position, result 100 suppresses signals, 102 refuses with the
                // variables restored, and any other result continues unchanged.
                if (position.Quantity != 0.0)
                {
                    var res = beeChart.Resources.DataManager.ShowTaskDialog<IWin32Window, string, string, string, string, string>(beeChart.Resources.chartStrategy.GetResourceText26(), beeChart.Resources.chartStrategy.FormatMessage<string, object>(beeChart.Resources.chartStrategy.GetResourceText23(), Chart.Title, 89, 'G'), new string[] { beeChart.Resources.chartStrategy.GetResourceText24(), beeChart.Resources.chartStrategy.GetResourceText25(), beeChart.Resources.chartStrategy.GetResourceText22() }, null, beeChart.Resources.frmEditData.DecodeString(typeof(OptimizationRunner.OptimizationState), 1554630097, 7), beeChart.Resources.frmEditData.DecodeString(typeof(ChartStyleInfo), 1554630099, 5), false, beeChart.Resources.frmEditData.DecodeString(typeof(ctlChart2.OnGetCrosshairStatusDelegate), 1554630096, 6), '͞', 784);
                    if (res == 100)
                        chartHost.SuppressSignals = true;
                    if (res == 102)
                    {
                        reportValues = new SortedDictionary<string, string>(savedValues);
                        parameters = new List<Param>(savedParameters);
                        return false;
                    }
                }
                else
                {
                    // With no position, result 101 ends deferral and selects index 0 in the source
                    // combo; 102 refuses with the variables restored.
                    var res = beeChart.Resources.DataManager.ShowTaskDialog<IWin32Window, string, string, string, string, string>(beeChart.Resources.chartStrategy.GetResourceText28(), beeChart.Resources.chartStrategy.FormatMessage<string, object>(beeChart.Resources.chartStrategy.GetResourceText19(), Chart.Title, 0, '\u001E'), new string[] { beeChart.Resources.chartStrategy.GetResourceText27(), beeChart.Resources.chartStrategy.GetResourceText21(), beeChart.Resources.chartStrategy.GetResourceText18() }, null, beeChart.Resources.frmEditData.DecodeString(typeof(BacktestChartPanel.ProgressRelay), 1554630098, 4), beeChart.Resources.frmEditData.DecodeString(typeof(ReportOption), 1554630101, 3), false, beeChart.Resources.frmEditData.DecodeString(typeof(ctlChart2.DrawClosure), 1554630102, 0), '\u009A', 212);
                    if (res == 101)
                    {
                        IsDeferred = false;
                        OptimizationEstimateControl.SetSelectedIndex<ListControl>(Chart.chartHost.OptionsPanel.sourceCombo, 0, 'ȵ', 596);
                    }
                    if (res == 102)
                    {
                        reportValues = new SortedDictionary<string, string>(savedValues);
                        parameters = new List<Param>(savedParameters);
                        return false;
                    }
                }
            }
            chartHost.Trades = trades;
            CanRun(!ChartExtensions.IsStringEmpty<string>(strategyName.Value, 438, 496));
            TradeParams.SetDontShowAgain<frmSignalNotification>(notificationForm, false, 1018, 'ϩ');
            // The value -1 marks the unused one of quantity and amount. For example,
            // QuantityAmount 2.7 in FixedQuantity mode gives quantity 2 through the int cast,
            // while amount stays -1.0.
            int quantity = -1;
            double amount = -1.0;
            if (ProgressPanel2.GetQuantityMode<StrategySettings>(settings, 845, 792) == QuantityAmountMode.FixedQuantity)
                quantity = (int) settings.QuantityAmount;
            else amount = settings.QuantityAmount;
            // StrategyStatus receives the scripts after substitution, together with the chart
            // source and settings.
            strategyStatus = new PrinoTec.EasyScript.StrategyStatus(chartHost.BuyScript, entrySignal, exitSignal, chartHost.CoverScript, Chart.Source, settings, beeUserFunctionManager.UserFunctionManager.Instance);
            // isRunning is true only when signals are not suppressed, there are no trades (null or
            // an empty list) and ShowBacktestSignals is on; three passed trades make it false.
            // This bool is separate from the base class's isRunning, whose Value is set false on
            // the next lines.
            isRunning = (!chartHost.SuppressSignals) && ((trades == null) || (trades.Count < 1));
            isRunning = isRunning && (settings.ShowBacktestSignals);
            base.isRunning.Value = false;

            // The message checked at the start is stored as the status text before GetChartControl
            // gets the scripts, the quantity or amount sentinel and the time frame.
            statusMessage = message;
            GetChartControl(chartHost.BuyScript, entrySignal, exitSignal, chartHost.CoverScript, quantity, amount, timeFrame);
            // RaiseRefreshed runs only if Chart is non-null when it is read into the local.
            var chart = Chart;
            if (chart != null)
                chart.RaiseRefreshed();
            Chart.chartHost.GridTab.Text = IndexRangeEventArgs.ResolveString(12, 8, 1836971128, 9L);
            // The log entry formats the strategy name and the chart title into a resource text.
            Logger.Main.Info(string.Format(beeChart.Resources.chartStrategy.GetResourceText39(), strategyName.Value, Chart.Title));
            return true;
        }

        public override string GetTitleText(bool standalone, ref int progress)
        {

            // progress is set to -1 first, so it holds that value if the exec-mode read or the
            // export build throws.
            progress = -1;
            // The settings can force standalone to true; otherwise the caller's value is used.
            if (beeChart.Resources.chartStrategy.GetExecMode<StrategySettings>(settings, 779, '̰') == StrategyExecMode.Standalone)
                standalone = true;
            // Resetting lastBarIndex to -1 means progress reports -1 unless BuildExportText sets a
            // bar index while it builds the text.
            lastBarIndex = -1;
            lastMessage = BuildExportText(standalone);
            progress = lastBarIndex; //recover progress
            return lastMessage;

        }
    }
}
