/*
 * Event handlers for a strategy grid. Most of them capture the selection from exportState.Items as
 * a List<SuspendedStrategyPair>, commit pending grid edits, then act on that list. The filter
 * handlers raise m_fullRedrawRequired, the layout handlers load column properties from a file or
 * save the layout to one, and the other handlers rename a strategy, finalize trades or raise
 * activationHandler. Shared state read here includes exportState, portfolioData,
 * m_fullRedrawRequired and the activationHandler and portfolioChanged events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using zalneBex;
using galdaLio;
using beeUI;
using IxroLio.Portfolio.Import;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioGridControl2 : AbstractPartControl
    {
        private void ApplyStrategyFilter(object sender, EventArgs e)
        {
            // The selection is captured before CommitGridEdits runs. If Items is not a
            // List<SuspendedStrategyPair>, the cast yields null and the handler returns after
            // committing.
            var selectedStrategies = exportState.Items as List<SuspendedStrategyPair>;
            CommitGridEdits();
            if (selectedStrategies == null)
                return;

            bool redrawRequired = false;
            foreach (var strategy in selectedStrategies)
            {
                if (strategy == null || strategy.GetContext() == null)
                    continue;
                // Entries for which IsSuspended returns true are skipped and add nothing to the
                // redraw decision.
                if (PortfolioGridControl.IsSuspended(strategy.GetContext(), 'ò', 185))
                    continue;

                // The |= keeps any earlier true, so one matching strategy is enough to request the
                // redraw, though every remaining entry is still checked.
                redrawRequired |= PortfolioAnalysisControl2.IsStrategyShutdown(strategy.Label, '\u023B', '\u0235');
            }

            // The flag is only ever set here. A false result leaves an earlier true in place.
            if (redrawRequired)
                m_fullRedrawRequired = true;
        }

        /// <summary>
        /// Unlike ApplyStrategyFilter, this handler tests GetSuspendedData instead of the context,
        /// has no suspended-entry skip and checks each label with IsValidPath.
        /// </summary>
        private void ApplyStatusFilter(object sender, EventArgs e)
        {
            var selectedStrategies = exportState.Items as List<SuspendedStrategyPair>;
            CommitGridEdits();
            if (selectedStrategies == null)
                return;

            bool redrawRequired = false;
            foreach (var strategy in selectedStrategies)
            {
                if (strategy == null || strategy.GetSuspendedData() == null)
                    continue;

                redrawRequired |= HedgeSettingsForm.IsValidPath(strategy.Label, 15, '\0');
            }

            if (redrawRequired)
                m_fullRedrawRequired = true;
        }

        private void ReloadAndRedraw(object sender, EventArgs e)
        {
            // Pending edits are committed before ChooseColumns runs.
            CommitGridEdits();
            ChooseColumns();
        }

        private void LoadLayoutOrShowError(object sender, EventArgs e)
        {
            // Without loaded portfolio data, no dialog is shown.
            if (portfolioData == null)
                return;

            string filename = OptionPanelState.ShowOpenDialog<string, string, string>(
                LabelStyleSetter.GetString(424913733, 2L, 8),
                Global.layoutFolder,
                PortfolioChartControl2.DecodeText(4, 975719439, null),
                430, 469);
            // A blank filename, as from a cancelled dialog, ends the handler quietly.
            if (BloombergStrategyImporter2.IsBlankText(filename, 783, '\u030D'))
                return;

            Exception exception;
            // A failed load and a result of any other type both give null here, which sends
            // control to the error path below.
            var properties = LoadFromFile(filename, true, out exception) as List<StrategyContext.Properties>;
            if (properties != null)
            {
                ApplyColumnProperties(properties);
                return;
            }

            // The message is shown in both cases. With an exception, extra text and the
            // exception's message are appended and the exception is logged; otherwise only the
            // base message is logged.
            string message = ctlStrategiesQuickAlerts.LayoutLoadFailed();
            if (exception != null)
            {
                message = HedgeColorSettingsControl.ConcatText(
                    message,
                    IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 3, 375083293, null),
                    HistoryChartForm.GetMessageText(exception, -1, '\u01C0', 442),
                    801, 878);
                BackgroundHelpers.LogException(Simulation.GetLogger('\u01EC', 406), exception, 24, 27);
            }
            else
            {
                Logger.Iceberg.Error(message);
            }

            beeDialogs.ShowTaskError(ctlStrategiesQuickAlerts.ErrorTitle(), message, true, null);
        }

        private void ValidateLayoutFile(object sender, EventArgs e)
        {
            // This handler mirrors LoadLayoutOrShowError but uses a save dialog and SaveToFile2.
            if (portfolioData == null)
                return;

            string filename = PortfolioAnalysisControl2.ShowSaveDialog<string, string, string>(
                LabelStyleSetter.GetString(424913740, 8L, 1),
                Global.layoutFolder,
                PortfolioChartControl2.DecodeText(7, 975719436, null),
                656, '\u02B7');
            if (BloombergStrategyImporter2.IsBlankText(filename, 917, '\u0397'))
                return;

            // A false return from SaveToFile2 is the only failure signal, and it produces a fixed
            // LayoutSaveFailed message.
            if (!SaveToFile2(filename))
                beeDialogs.ShowTaskError(ctlStrategiesQuickAlerts.ErrorTitle(), ctlStrategiesQuickAlerts.LayoutSaveFailed(), true, null);
        }

        private void RaiseSelectedNames(object sender, EventArgs e)
        {
            var selectedStrategies = exportState.Items as List<SuspendedStrategyPair>;
            CommitGridEdits();
            if (selectedStrategies == null)
                return;

            // Null entries are skipped before the labels are read, as in the other handlers.
            List<string> names = selectedStrategies.Where(n => n != null).Select(n => n.Label).ToList();
            // The handler is copied to a local before the null check so the check and the call use
            // the same reference. An empty selection still raises it, with an empty list.
            var handler = activationHandler;
            if (handler != null)
                handler.Invoke(this, names);
        }

        /// <summary>
        /// Each strategy with a context that is not finalized is sorted one of two ways. If any
        /// quoted security has a positive rounded quantity, its name is reported as open and it is
        /// left unchanged. Otherwise its non-finalized trades are finalized, its calculation is
        /// updated, its history is saved and its label is collected.
        /// </summary>
        private void ExportTradeReport(object sender, EventArgs e)
        {
            var selectedStrategies = exportState.Items as List<SuspendedStrategyPair>;
            CommitGridEdits();
            // An empty selection returns before any event is raised.
            if (selectedStrategies == null || selectedStrategies.Count <= 0)
                return;

            var openStrategies = new List<string>();
            var finalizedStrategies = new List<string>();
            foreach (var strategy in selectedStrategies)
            {
                if (strategy == null || strategy.GetContext() == null)
                    continue;

                StrategyContext context = strategy.GetContext();
                if (CashFlowValueResolver.IsFinalized(context, '\u0090', '\u009B'))
                    continue;

                bool hasOpenPosition = false;
                if (context.Securities != null)
                {
                    foreach (Security security in context.Securities)
                    {
                        if (security == null || !PortfolioSettingsControl2.IsQuoted(security, 951, 909))
                            continue;

                        // The test is strictly greater than double.Epsilon, so a rounded quantity
                        // of 0 or any negative value does not count as an open position.
                        if (PortfolioAnalysisControl2.ApplyRounding(StrategyHedgeForm.GetQuantity(security, 781, 844), 73, 'F') > double.Epsilon)
                        {
                            hasOpenPosition = true;
                            // The first open quoted security settles the question, so the
                            // remaining securities are not examined.
                            break;
                        }
                    }
                }

                if (hasOpenPosition)
                {
                    openStrategies.Add(KeyHelpers.GetStrategyName(context, 791, '\u0363'));
                    continue;
                }

                var trades = context.GetAllNonFinalizedTrades(false);
                if (trades != null && trades.Count > 0)
                {
                    foreach (Trade trade in trades)
                    {
                        HedgeSettingsForm2.FinalizeTrade(trade, 625, 532);
                    }

                    // The recalculation runs only when there was at least one trade to finalize. A
                    // strategy with no trades still has its history saved.
                    PortfolioSettingsControl2.UpdateCalculation(
                        context,
                        ChartPartControl.GetAnalysisDate(context, 185, 'Ê'),
                        default(StrategyCalculationMode),
                        335, 361);
                }

                PortfolioData portfolio = portfolioData;
                // The save path is the GetRiskMetric result concatenated directly with the
                // strategy file name.
                CsvImport.SaveHistory(portfolio, HedgeSettingsControl.GetRiskMetric(portfolio, 1011, 921) + KeyHelpers.GetStrategyFileName(context, 918, '\u03FC'), '\u0192', 395);
                finalizedStrategies.Add(strategy.Label);
            }

            // portfolioChanged fires even when every entry was skipped or reported as open.
            var changed = portfolioChanged;
            if (changed != null)
                changed.Invoke(this, PortfolioData.Properties.OutputAndInput);

            var handler = activationHandler;
            // The handler receives only the labels of strategies that reached the save step, which
            // may be an empty list.
            if (handler != null)
                handler.Invoke(this, finalizedStrategies);

            if (openStrategies.Count <= 0)
                return;

            // Open strategy names are joined one per line and inserted into the
            // OpenPositionsMessage format.
            string names = string.Join(Environment.NewLine, openStrategies);
            beeDialogs.ShowTaskMessage(ctlStrategiesQuickAlerts.FinalizeTradesTitle(), string.Format(ctlStrategiesQuickAlerts.OpenPositionsMessage(), names), false, null);
        }

        private void RenameSelectedStrategy(object sender, EventArgs e)
        {
            var selectedStrategies = exportState.Items as List<SuspendedStrategyPair>;
            CommitGridEdits();
            if (selectedStrategies == null || selectedStrategies.Count <= 0)
                return;

            // Only the first entry that has a context is renamed, and the rest of the selection is
            // ignored.
            SuspendedStrategyPair strategyData = selectedStrategies.FirstOrDefault(n => n.GetContext() != null);
            StrategyContext strategyContext = strategyData != null ? strategyData.GetContext() : null;
            if (strategyContext == null)
                return;

            // Both names are trimmed, so a new name that differs from the old one only by
            // whitespace ends without a rename.
            string oldName = frmHedgeSettings.TrimText(KeyHelpers.GetStrategyName(strategyContext, 933, '\u03D1'), 1022, 949);
            using (var dialog = new RenameDialog2(oldName))
            {
                // Any dialog result other than OK returns, and the using block disposes the dialog
                // on every path.
                if (PortfolioChartControl2.ShowFormDialog<Form>(dialog, '\u0285', '\u02FE') != DialogResult.OK)
                    return;

                string newName = frmHedgeSettings.TrimText(dialog.GetCaption(), 800, 875);
                if (IxroLio.Portfolio.Resources.Import.AreEqual(newName, oldName, '\u0267', 592))
                    return;

                string newLabel = null;
                string errorMessage = null;
                // TryRenameStrategy returns the new label and any error text through its ref
                // arguments. A blank error text is replaced with the generic RenameFailed message.
                if (!BloombergRatesRow.TryRenameStrategy(strategyContext, newName, ref newLabel, ref errorMessage, '\u0398', 1013))
                {
                    if (BloombergStrategyImporter2.IsBlankText(errorMessage, 725, '\u02D7'))
                        errorMessage = ctlStrategiesQuickAlerts.RenameFailed();

                    ctlCashFlowByExpiryHistogram.ShowError<IWin32Window, string, string>(ctlStrategiesQuickAlerts.ErrorTitle(), errorMessage, true, null, '\u01BA', 454);
                    return;
                }

                // The grid entry's label changes only after a successful rename. The confirmation
                // shows the trimmed old and new names.
                strategyData.Label = newLabel;
                string message = string.Format(ctlStrategiesQuickAlerts.StrategyRenamedMessage(), oldName, newName);
                beeDialogs.ShowTaskMessage(ctlStrategiesQuickAlerts.RenameTitle(), message, true, null);
            }
        }
    }
}
