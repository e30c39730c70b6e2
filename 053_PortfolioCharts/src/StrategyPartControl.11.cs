/*
 * Event handlers for the strategy grid that act on the rows in gridHost.ItemList, and each one
 * clears the selection first. Two handlers pass every usable row to a helper and do one full
 * redraw, repaint and auto-size only when at least one row reports a change. Two more prompt for a
 * file in the layout folder and load or save strategy properties, showing an error dialog when
 * that fails. The export handler skips strategies that still hold a position, updates the
 * portfolio for each of the others, raises the change events and lists any skipped strategies.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Trades;
using galdaLio.Strategies;

using zalneBex;
using beeUI;
using IxroLio.UI;

using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
    internal sealed partial class StrategyPartControl : AbstractPartControl
    {
        private void OnStrategyRowsChanged(object m, EventArgs s)
        {
            List<SuspendedStrategyPair> items = gridHost.ItemList;
            // The selection is cleared before the null check, so it is cleared even when there is
            // no item list.
            ClearSelection();
            if (items == null)
                return;

            // Using |= does not short-circuit, so the helper still runs for every remaining item
            // after one returns true.
            bool changed = false;
            foreach (SuspendedStrategyPair item in items)
            {
                if (item == null || item.GetContext() == null)
                    continue;
                // Strategies for which this check returns true are left out of the change test.
                if (PortfolioHistoryControl.HasStrategyAlerts<StrategyContext>(item.GetContext(), 857, '͌'))
                    continue;
                changed |= PayoffChartControl.ShouldShutdown<string>(item.Name, 54, 57);
            }

            // One true result is enough, and the redraw sequence below then runs only once however
            // many rows changed.
            if (!changed)
                return;

            INT_FullRedraw();
            INT_Redraw();
            INT_AutoSize();
        }

        private void OnStrategyDataReloaded(object m, EventArgs s)
        {
            List<SuspendedStrategyPair> items = gridHost.ItemList;
            ClearSelection();
            if (items == null)
                return;

            bool changed = false;
            foreach (SuspendedStrategyPair item in items)
            {
                // Rows with no suspended data are skipped and never reach the helper.
                if (item == null || item.GetSuspendedData() == null)
                    continue;
                changed |= SimulationOptions.CanResumeFile<string>(item.Name, 725, 752);
            }

            if (!changed)
                return;

            INT_FullRedraw();
            INT_Redraw();
            INT_AutoSize();
        }

        private void OnRefreshRequested(object m, EventArgs s)
        {
            ClearSelection();
            PickColumns();
        }

        private void OnLoadCompleted(object m, EventArgs s)
        {
            // Without a portfolio no dialog is shown at all.
            if (gridHost.Portfolio == null)
                return;

            string fileName = OptionPanelState.ShowOpenDialog<string, string, string>(HedgeHistoryPanel.DecodeString(null, 0, 1728781030, 'Ï'), Global.layoutFolder, ItemPickerForm.LookUpString(null, 1379919053, null, 0), 567, 612);
            if (CorrelationSettingsControl.IsNullOrEmptyString<string>(fileName, 420, 'ǲ'))
                return;

            Exception error;
            // A null list means the load failed, and error may be null even then, which is why the
            // two error paths below differ.
            List<StrategyContext.Properties> columns = LoadStrategyProperties(fileName, true, out error);
            if (columns != null)
            {
                ApplyColumnsToGrid(columns);
                return;
            }

            string message = ctlStrategiesQuickAlerts.LoadFailedMessage();
            // When there is an exception, more text built from it is appended to the message and
            // the exception itself is logged; otherwise only the plain message is logged.
            if (error != null)
            {
                message = HedgeSettingsPanel2.ConcatStrings<string, string, string>(message, CorrelationPartControl.ResolveText(6, null, 6, 659708613), PayoffChartControl.GetExtendedMessage<Exception>(error, -1, 229, 163), '\u0088', 235);
                ctlViewHistoryMesh.LogError<Exception, Logger>(PortfolioRecord.GetLogger('ɏ', 532), error, 'Ϯ', 907);
            }
            else
            {
                Logger.Iceberg.Error(message);
            }
            beeDialogs.ShowTaskError(ctlStrategiesQuickAlerts.ErrorTitle(), message, true, null);
        }

        private void OnValidateAndShowError(object m, EventArgs s)
        {
            if (gridHost.Portfolio == null)
                return;

            string fileName = ctlViewHistoryMesh.ShowSaveDialog<string, string, string>(HedgeHistoryPanel.DecodeString(null, 7, 1728781025, '6'), Global.layoutFolder, ItemPickerForm.LookUpString(null, 1379919045, null, 8), 472, 442);
            if (CorrelationSettingsControl.IsNullOrEmptyString<string>(fileName, 111, '9'))
                return;

            // A false result from TrySaveToFile shows the fixed save-failure message, with no
            // exception detail.
            if (!TrySaveToFile(fileName))
                beeDialogs.ShowTaskError(ctlStrategiesQuickAlerts.ErrorTitle(), ctlStrategiesQuickAlerts.SaveFailedMessage(), true, null);
        }

        private void OnSelectionExported(object m, EventArgs s)
        {
            List<SuspendedStrategyPair> items = gridHost.ItemList;
            ClearSelection();
            if (items == null)
                return;

            // Null entries in the list are skipped before the names are read.
            List<string> names = items.Where(item => item != null).Select(item => item.Name).ToList();
            // The delegate is copied to a local first, so a handler removed between the null check
            // and the call cannot cause a null invocation.
            CellLoadHandler handler = clearActions;
            if (handler != null)
                handler.Invoke(this, names);
        }

        private void OnExportTradesRequested(object m, EventArgs s)
        {
            List<SuspendedStrategyPair> items = gridHost.ItemList;
            ClearSelection();
            if (items == null || items.Count <= 0)
                return;

            // failed holds the strategy names that are shown in the final dialog, and processed
            // holds the row names that are passed to clearActions.
            List<string> failed = new List<string>();
            List<string> processed = new List<string>();

            foreach (SuspendedStrategyPair item in items)
            {
                if (item == null || item.GetContext() == null)
                    continue;
                StrategyContext context = item.GetContext();
                if (Simulation.IsSimulationOnly<StrategyContext>(context, 75, 4))
                    continue;

                bool hasOpenPosition = false;
                if (context.Securities != null)
                {
                    foreach (Security security in context.Securities)
                    {
                        // For a loop typed as Security this test is false only for null entries,
                        // so nulls are skipped.
                        if (!(security is Security))
                            continue;
                        if (PortfolioSettingsControl2.IsSecurityDisposed<Security>(security, 'ȵ', 633))
                            continue;
                        // The scan stops at the first security whose adjusted quantity is above
                        // double.Epsilon; a quantity that comes out as 0 leaves hasOpenPosition
                        // false.
                        if (PortfolioPanel.ApplyMathFunction(CtlAnalysis.GetPositionQuantity<Security>(security, '˞', 681), 'Ġ', 327) > double.Epsilon)
                        {
                            hasOpenPosition = true;
                            break;
                        }
                    }
                }

                // A strategy that still holds a position is reported and gets no trade handling or
                // portfolio update.
                if (hasOpenPosition)
                {
                    failed.Add(CorrelationPartControl.GetStrategyName<StrategyContext>(context, 86, '"'));
                    continue;
                }

                List<Trade> trades = context.GetAllNonFinalizedTrades(false);
                if (trades != null && trades.Count > 0)
                {
                    // The helper's return value is discarded; the calculation after the loop runs
                    // once per strategy and only when it has non-finalized trades.
                    foreach (Trade trade in trades)
                        CorrelationPartControl.IsPaperTrade<Trade>(trade, 684, 'ʏ');
                    GreeksSettingsControl.RunCalculation<StrategyContext>(context, PortfolioWorkspaceControl.GetAnalysisDate<StrategyContext>(context, 90, 'C'), StrategyCalculationMode.Default, 397, 467);
                }

                PortfolioData portfolio = gridHost.Portfolio;
                // This runs once per processed strategy, so with two strategies the portfolio is
                // updated twice, each time from its current metric plus that strategy's realized
                // profit.
                GallalorImport.ApplyHedgeTargets<PortfolioData>(portfolio, ctlViewHistoryMesh.SelectPortfolioMetric<PortfolioData>(portfolio, 'R', 23) + GridFontHelper.GetRealizedProfit<StrategyContext>(context, 277, 296), 708, 741);
                processed.Add(item.Name);
            }

            // This event fires once after the loop, even if no strategy was processed.
            EventHandler<PortfolioData.Properties> changedHandler = propertiesChanged;
            if (changedHandler != null)
                changedHandler.Invoke(this, PortfolioData.Properties.portfolioLocation);

            CellLoadHandler handler = clearActions;
            // The handler receives the processed names, and the list may be empty.
            if (handler != null)
                handler.Invoke(this, processed);

            if (failed.Count <= 0)
                return;

            // The skipped strategy names are shown one per line in the export message.
            string names = string.Join(Environment.NewLine, failed);
            beeDialogs.ShowTaskMessage(ctlStrategiesQuickAlerts.ExportTitle(), string.Format(ctlStrategiesQuickAlerts.ExportFailedFormat(), names), false, null);
        }
    }
}
