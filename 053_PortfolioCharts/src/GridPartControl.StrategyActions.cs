/*
 * Event handlers for the grid's strategy menu, covering loading and saving a column layout file
 * and acting on the strategies held in the `strategies` field. The load and save handlers need a
 * portfolio and stop quietly when the chosen path is null or empty. Each selection handler reads
 * `strategies` into a local before calling ResetState, so it keeps working on the list it started
 * with even if ResetState replaces the field. Results leave through the `cellClickHandler`
 * delegate, the `columnChanged` event or GlobalEvents, and failures are reported in task dialogs.
 */
#pragma warning disable CS1591
#pragma warning disable IDE1006

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IxroLio.UI;
using galdaLio;
using beeUI;
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Portfolio;
using galdaLio.Underlyings;
using galdaLio.Trades;
using PortfolioProperties = galdaLio.Portfolio.PortfolioData.Properties;

namespace PortfolioCharts
{
    internal sealed partial class GridPartControl : AbstractPartControl
    {
        private void HandleStrategyLoad(object sender, EventArgs e)
        {
            // Without a portfolio, no file dialog is shown at all.
            if (controls.Portfolio == null)
                return;

            // An open-file dialog starting in the shared layout folder; a null or empty result is
            // treated as a cancel.
            string path = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ShowOpenFileDialog<string, string, string>(TextDecoder.LookupString(1020529343, 9, 0),
                IxroLio.UI.Global.layoutFolder, IxroLio.Portfolio.Properties.Resources.DecodeString(6, 1854806485, 9L), 16, 122);
            if (IxroLio.Portfolio.Resources.Controls.ctlExpositionByExpiryHistogram.IsNullOrEmpty<string>(path, 'k', '>'))
                return;

            Exception exOpen;
            // Any result that is not a list of strategy column properties counts as a failed load,
            // including null.
            object loaded = LoadProperties(path, true, out exOpen);
            List<StrategyContext.Properties> columns = loaded as List<StrategyContext.Properties>;
            if (columns != null)
            {
                // The return here keeps a successful load from reaching the error path below.
                ApplyColumns(columns);
                return;
            }

            // When the loader supplied an exception, its message is appended to the failure text
            // and the exception itself is logged. Otherwise only the plain text is logged. The
            // error dialog is shown in both cases.
            string message = IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.LoadFailedMessage();
            if (exOpen != null)
            {
                message = BloombergImportForm.JoinValues<string, string, string>(message, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.LookupString(12, 3, 456480509),
                    SecurityFactory.GetExceptionMessage<Exception>(exOpen, -1, 838, 809), 'Ɲ', 'ƨ');
                BloombergImportForm.LogError<Exception, zalneBex.Logger>(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.GetLogger(286, 297), exOpen, 348, 325);
            }
            else
            {
                zalneBex.Logger.Iceberg.Error(message);
            }
            beeDialogs.ShowTaskError(IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.ErrorTitle(), message, true, null);
        }

        /// <summary>
        /// Asks for a save path in the layout folder and writes the file with SaveCompressedFile. A
        /// false return is the only failure that gets reported, through an error dialog with a
        /// fixed message.
        /// </summary>
        private void ValidateSelection(object sender, EventArgs e)
        {
            if (controls.Portfolio == null)
                return;

            string path = TextDecoder.ReplaceOrSave<string, string, string>(TextDecoder.LookupString(1020529340, 2, 3),
                IxroLio.UI.Global.layoutFolder, IxroLio.Portfolio.Properties.Resources.DecodeString(2, 1854806481, 2L), 633, 558);
            if (IxroLio.Portfolio.Resources.Controls.ctlExpositionByExpiryHistogram.IsNullOrEmpty<string>(path, 'Ǘ', 'Ƃ'))
                return;

            if (!SaveCompressedFile(path))
                beeDialogs.ShowTaskError(IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.ErrorTitle(),
                    IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.SaveFailedMessage(), true, null);
        }

        /// <summary>
        /// Passes the titles of the captured strategies to `cellClickHandler`. Unlike the handlers
        /// below, an empty but non-null selection still invokes the handler, with an empty list.
        /// </summary>
        private void RaiseSelectionChanged(object sender, EventArgs e)
        {
            List<SuspendedContextPair> selection = strategies;
            ResetState();
            if (selection == null)
                return;

            List<string> titles = selection.Select(p => p.Title).ToList();
            // Copying the delegate to a local before the null check means an unsubscribe between
            // the check and the call cannot cause a null call.
            CellClickHandler handler = cellClickHandler;
            if (handler != null)
                handler(this, titles);
        }

        /// <summary>
        /// Sorts the selected, not-closed strategies into two groups. A strategy is "open" if any
        /// live security still holds a position. It is "settled" if none does: its non-finalized
        /// trades are finalized, it is recalculated, and its risk measure is added to the portfolio
        /// value. Null pairs and contexts are skipped.
        /// </summary>
        private void ReportStrategyIssues(object sender, EventArgs e)
        {
            List<SuspendedContextPair> selection = strategies;
            ResetState();
            if (selection == null || selection.Count <= 0)
                return;

            List<string> openStrategies = new List<string>();
            List<string> settledStrategies = new List<string>();
            foreach (SuspendedContextPair pair in selection)
            {
                if (pair == null)
                    continue;
                StrategyContext context = pair.GetContext();
                if (context == null)
                    continue;
                if (StrategyHelpers.IsStrategyClosed<StrategyContext>(context, 'ͮ', 862))
                    continue;

                // A position counts as open when its absolute size exceeds double.Epsilon. For
                // example, sizes 0 and -3 give 3, so the strategy is open and the scan stops at
                // that security.
                bool hasOpenPosition = false;
                if (context.Securities != null)
                {
                    foreach (Security security in context.Securities)
                    {
                        if (security == null)
                            continue;
                        if (HedgeChartControl.IsSecurityDisposed<Security>(security, 171, 241))
                            continue;
                        if (SecurityPricer.ComputeAbsoluteValue(CurrencyRateControl.GetPositionSize<Security>(security, 'ς', 949), 849, 784) > double.Epsilon)
                        {
                            hasOpenPosition = true;
                            break;
                        }
                    }
                }

                if (hasOpenPosition)
                {
                    // Open strategies are only named in the message at the end and are left
                    // untouched.
                    openStrategies.Add(TextDecoder.GetStrategyName<StrategyContext>(context, 156, '\u0085'));
                    continue;
                }

                // Recalculation runs only when there was at least one trade to finalize.
                List<Trade> trades = context.GetAllNonFinalizedTrades(false);
                if (trades != null && trades.Count > 0)
                {
                    foreach (Trade trade in trades)
                        HedgeSettingsControl.FinalizeTrade<Trade>(trade, 859, 783);
                    PieChartSettingsPanel.CalculateStrategy<StrategyContext>(context,
                        IxroLio.Portfolio.Properties.Resources.GetCalculationDate<StrategyContext>(context, 160, 202),
                        default(StrategyCalculationMode), 898, 'ϲ');
                }

                // The portfolio value grows by this strategy's risk measure even when no trades
                // needed finalizing.
                PortfolioData portfolio = controls.Portfolio;
                IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.SetPortfolioValue<PortfolioData>(portfolio,
                    StrategyGridForm.GetPortfolioValue<PortfolioData>(portfolio, 688, 684) + SecurityPricer.GetRiskMeasure<StrategyContext>(context, 635, 'Ȟ'),
                    'ǭ', 393);
                settledStrategies.Add(pair.Title);
            }

            // The clear notification and the settled titles are sent whenever the selection was
            // non-empty, even if nothing was settled.
            EventHandler<PortfolioProperties> changed = columnChanged;
            if (changed != null)
                changed(this, PortfolioProperties.StrategyToClear);
            CellClickHandler handler = cellClickHandler;
            if (handler != null)
                handler(this, settledStrategies);

            // The informational dialog appears only if some strategies still had positions, and it
            // lists their names one per line.
            if (openStrategies.Count <= 0)
                return;

            string names = string.Join(Environment.NewLine, openStrategies);
            beeDialogs.ShowTaskMessage(IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.IssuesTitle(),
                string.Format(IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.IssuesFormat(), names), false, null);
        }

        /// <summary>
        /// Renames only the first selected strategy that has a context; the rest of the selection
        /// is ignored.
        /// </summary>
        private void RenameStrategy(object sender, EventArgs e)
        {
            List<SuspendedContextPair> selection = strategies;
            ResetState();
            if (selection == null || selection.Count <= 0)
                return;

            SuspendedContextPair pair = selection.FirstOrDefault(p => p.GetContext() != null);
            StrategyContext context = pair != null ? pair.GetContext() : null;
            if (context == null)
                return;

            // The normalized current name fills the dialog, so comparing it with the normalized
            // input detects an unchanged name.
            string oldName = BloombergImportForm.NormalizeText<string>(TextDecoder.GetStrategyName<StrategyContext>(context, 755, '˪'), 524, 526);
            using (HistoryMeshDialog dlg = new HistoryMeshDialog(oldName))
            {
                if (PortfolioChartControl2.ShowFormDialog<Form>(dlg, '\u0095', '\u0083') != DialogResult.OK)
                    return;

                string newName = BloombergImportForm.NormalizeText<string>(dlg.GetDisplayText(), 45, 47);
                // An unchanged name ends the action without a rename or a message.
                if (PortfolioTabsControl.AreStringsEqual<string, string>(newName, oldName, 545, 588))
                    return;

                string title = null;
                string error = null;
                // TryRenameStrategy reports the resulting title and any error through the ref
                // arguments. A failure with a null or empty error falls back to a generic
                // rename-failed message.
                if (!VarSettingsControl.TryRenameStrategy<string, StrategyContext>(context, newName, ref title, ref error, 986, 933))
                {
                    if (IxroLio.Portfolio.Resources.Controls.ctlExpositionByExpiryHistogram.IsNullOrEmpty<string>(error, 'ɍ', 'Ș'))
                        error = IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.RenameFailedMessage();
                    BloombergImportForm.ShowTaskErrorDialog<string, string, IWin32Window>(IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.ErrorTitle(), error, true, null, 'ȟ', 560);
                    return;
                }

                // The grid title comes from the title returned by the rename, not from the typed
                // name. The confirmation message, however, shows the old and new names as compared
                // above.
                pair.Title = title;
                string message = string.Format(IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.RenamedFormat(), oldName, newName);
                beeDialogs.ShowTaskMessage(IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.RenameTitle(), message, true, null);
            }
        }

        /// <summary>
        /// Asks for an underlying chart for each selected strategy that has a context and a main
        /// underlying.
        /// </summary>
        private void OpenUnderlyingCharts(object sender, EventArgs e)
        {
            List<SuspendedContextPair> selection = strategies;
            ResetState();
            if (selection == null)
                return;

            foreach (SuspendedContextPair pair in selection)
            {
                StrategyContext context = pair.GetContext();
                if (context == null)
                    continue;
                if (SimulationSettingsPanel.GetMainUnderlying<StrategyContext>(context, 'y', 63) == null)
                    continue;

                // The historical symbol of the main underlying is preferred. When the comparison
                // reports it as equal to null, the underlying's own symbol selection is used
                // instead.
                SymbolSelection symbol = HedgeChartControl.GetHistoricalSymbol<Underlying>(SimulationSettingsPanel.GetMainUnderlying<StrategyContext>(context, 'ʰ', 758), '˽', 'ʏ');
                if (PortfolioChartControl2.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(symbol, null, 667, 683))
                    symbol = StrategyChartPart.GetSymbolSelection<Security>(SimulationSettingsPanel.GetMainUnderlying<StrategyContext>(context, 'ϖ', 912), 549, 555);
                // A strategy with no usable symbol is skipped; later strategies in the selection
                // still get their charts.
                if (symbol == null)
                    continue;

                // Each chart request carries the strategy's ID together with the chosen symbol.
                GlobalEvents.FireOpenUnderlyingChart(context.ID, symbol);
            }
        }
    }
}
