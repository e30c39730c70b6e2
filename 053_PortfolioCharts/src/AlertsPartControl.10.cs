/*
 * Context-menu and toolbar handlers that act on the portfolio's suspended strategies and on
 * strategy files. Load and save handlers go through open/save dialogs rooted at the layout folder
 * and report failures in task dialogs. The menu handlers first capture menuBundle.Entries and then
 * call ClearState, so each works on the list read before the reset. Their results leave through
 * the cellEditHandler delegate (lists of notes), the portfolioChanged event, and the global
 * open-chart event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using zalneBex;
using galdaLio;
using DataFeed;
using IxroLio.Portfolio.Import;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class AlertsPartControl : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Property value raised through portfolioChanged after ReportNonFinalizedTrades has
        /// adjusted the portfolio.
        /// </summary>
        private const PortfolioData.Properties StrategiesChangedProperty = (PortfolioData.Properties)87;

        /// <summary>
        /// Does nothing without a portfolio; a blank dialog result is treated as a cancel.
        /// </summary>
        private void LoadStrategies(object sender, EventArgs e)
        {
            if (portfolio == null)
                return;
            string path = OptionPanelState.ShowOpenDialog<string, string, string>(SecurityBuilder.BuildLookupText(998337977, 4, 10), IxroLio.UI.Global.layoutFolder, ctlPortfolio.DecodeString(1494300031, null, 'ò', 3), 867, 774);
            if (JsonSerializerAdapter.IsBlankOrShutdown<string>(path, 488, 'ǘ'))
                return;
            Exception error;
            object loaded = LoadFromFile(path, true, out error);
            // Only a loaded list of StrategyContext.Properties counts as success; a null or
            // differently typed result falls through to the error path.
            if (loaded is List<StrategyContext.Properties>)
            {
                ApplyColumnLayout((List<StrategyContext.Properties>)loaded);
                return;
            }
            string message = ctlStrategiesQuickAlerts.LoadErrorText();
            // With an exception, its extended text is appended to the message and the exception is
            // logged; without one, only the plain message is logged. Either way the same error
            // dialog follows.
            if (error != null)
            {
                message = ExecutionHelper.JoinText<string, string, string>(message, PortfolioView2.DecodeString(7, 6, 5, 499293295), PayoffChartControl.GetExtendedMessage<Exception>(error, -1, 434, 399), 625, 570);
                OptionPanelState.LogError<Exception, Logger>(GallalorImportPhysical.GetLogger(545, 556), error, 371, 'Ą');
            }
            else
            {
                Logger.Iceberg.Error(message);
            }
            beeUI.beeDialogs.ShowTaskError(ctlStrategiesQuickAlerts.ErrorCaption(), message, true, null);
        }

        /// <summary>
        /// Asks for a save path under the layout folder and writes through SaveToFile2; a false
        /// return is the only failure reported.
        /// </summary>
        private void ValidateSelection(object sender, EventArgs e)
        {
            if (portfolio == null)
                return;
            string path = PortfolioChartControl4.SaveDialogPath<string, string, string>(SecurityBuilder.BuildLookupText(998337973, 8, 14), IxroLio.UI.Global.layoutFolder, ctlPortfolio.DecodeString(1494300020, null, 'l', 8), '\u0081', 251);
            if (JsonSerializerAdapter.IsBlankOrShutdown<string>(path, 763, 'ˋ'))
                return;
            if (!SaveToFile2(path))
                beeUI.beeDialogs.ShowTaskError(ctlStrategiesQuickAlerts.ErrorCaption(), ctlStrategiesQuickAlerts.SaveErrorText(), true, null);
        }

        private void NotifySelectionChanged(object sender, EventArgs e)
        {
            // Entries is read before ClearState so the list survives the reset.
            object entries = menuBundle.Entries;
            this.ClearState();
            // Any other entry type ends the handler silently, and the handler is not invoked.
            if (!(entries is List<SuspendedStrategy>))
                return;
            List<string> notes = ((List<SuspendedStrategy>)entries).Select(x => x.Note).ToList();
            // Copying the delegate to a local before the null check keeps an unsubscription
            // between check and call from causing a null invocation.
            CellEditHandler handler = cellEditHandler;
            if (handler == null)
                return;
            handler(this, notes);
        }

        /// <summary>
        /// Processes each open strategy with no remaining value: its non-finalized trades are
        /// handled, it is recalculated, and its position is added to the portfolio. Strategies that
        /// still hold value are only listed back to the user.
        /// </summary>
        private void ReportNonFinalizedTrades(object sender, EventArgs e)
        {
            object entries = menuBundle.Entries;
            this.ClearState();
            List<SuspendedStrategy> items = entries as List<SuspendedStrategy>;
            if (items == null || items.Count <= 0)
                return;
            List<string> valuedNames = new List<string>();
            List<string> finalizedNotes = new List<string>();
            foreach (SuspendedStrategy item in items)
            {
                if (item == null || item.Context() == null)
                    continue;
                // Strategies passing the closed check are skipped entirely and appear in neither
                // result list.
                if (frmHedgeSettings.IsStrategyClosed<StrategyContext>(item.Context(), 725, 735))
                    continue;
                bool hasValue = false;
                if (item.Context().Securities != null)
                {
                    foreach (Security security in item.Context().Securities)
                    {
                        if (security == null || VarSettingsPanel.IsSecurityDisposed<Security>(security, '\u0090', '¡'))
                            continue;
                        // A strategy counts as valued as soon as one non-disposed security has an
                        // absolute value above double.Epsilon; a security worth -3 gives 3, so the
                        // strategy is skipped and its name reported.
                        if (PortfolioSettingsForm.ComputeAbsoluteValue(ChartPartControl.GetSecurityValue<Security>(security, 587, 609), 897, 908) > double.Epsilon)
                        {
                            hasValue = true;
                            break;
                        }
                    }
                }
                if (hasValue)
                {
                    valuedNames.Add(CsvImport.GetStrategyName<StrategyContext>(item.Context(), 686, 689));
                    continue;
                }
                // Trades are passed one by one to ShouldPlacePaperTrading, and the strategy is
                // then recalculated at its own valuation date with the default calculation mode.
                List<Trade> trades = (List<Trade>)item.Context().GetAllNonFinalizedTrades(false);
                if (trades != null && trades.Count > 0)
                {
                    foreach (Trade trade in trades)
                        ValuePickerForm.ShouldPlacePaperTrading<Trade>(trade, 257, 309);
                    VarSettingsPanel.CalculateStrategy<StrategyContext>(item.Context(), SeriesAccessor.GetValuationDate<StrategyContext>(item.Context(), 681, 744), default(StrategyCalculationMode), 575, 584);
                }
                // The portfolio position grows by the strategy's position even when there were no
                // trades to handle, e.g. 1000 plus 250 gives 1250.
                PortfolioData data = portfolio;
                CsvImport.SetPositionValue<PortfolioData>(data, PayoffChartSettingsControl.GetPositionValue<PortfolioData>(data, 'Ā', 'Ż') + GallalorImport.GetStrategyPosition<StrategyContext>(item.Context(), 379, 'Ē'), '\u038D', 974);
                finalizedNotes.Add(item.Note);
            }
            // Both notifications fire whenever the list was non-empty, even if every item was
            // skipped and finalizedNotes is empty.
            EventHandler<PortfolioData.Properties> changed = portfolioChanged;
            if (changed != null)
                changed(this, StrategiesChangedProperty);
            CellEditHandler handler = cellEditHandler;
            if (handler != null)
                handler(this, finalizedNotes);
            if (valuedNames.Count <= 0)
                return;
            // The skipped names are joined one per line into the format text of a non-error
            // message.
            string names = string.Join(Environment.NewLine, valuedNames);
            beeUI.beeDialogs.ShowTaskMessage(ctlStrategiesQuickAlerts.InfoCaption(), string.Format(ctlStrategiesQuickAlerts.SkippedStrategiesFormat(), names), false, null);
        }

        private void EditSelectedStrategy(object sender, EventArgs e)
        {
            object entries = menuBundle.Entries;
            this.ClearState();
            List<SuspendedStrategy> items = entries as List<SuspendedStrategy>;
            if (items == null || items.Count <= 0)
                return;
            // Only the first entry with a context is renamed; other selected entries are ignored.
            SuspendedStrategy selected = items.FirstOrDefault(x => x.Context() != null);
            StrategyContext context = selected != null ? selected.Context() : null;
            if (context == null)
                return;
            string oldName = ControlBinder.NormalizeText<string>(CsvImport.GetStrategyName<StrategyContext>(context, 349, 322), 'ʹ', 894);
            using (RenameDialog dialog = new RenameDialog(oldName))
            {
                if (SeriesAccessor.ShowModal<Form>(dialog, '(', 7) != DialogResult.OK)
                    return;
                string newName = ControlBinder.NormalizeText<string>(dialog.GetNewName(), 'ŭ', 359);
                // A normalized name equal to the old one ends the handler without calling the
                // rename.
                if (AlignmentHelper.AreEqual<string, string>(newName, oldName, 972, 942))
                    return;
                string note = null;
                string error = null;
                if (!Simulation.TryRenameStrategy<StrategyContext, string>(context, newName, ref note, ref error, 'ί', 984))
                {
                    // A blank error from TryRenameStrategy is replaced by the generic rename error
                    // text.
                    if (JsonSerializerAdapter.IsBlankOrShutdown<string>(error, 867, '͓'))
                        error = ctlStrategiesQuickAlerts.RenameErrorText();
                    PortfolioPartControl.ShowTaskDialog<string, IWin32Window, string>(ctlStrategiesQuickAlerts.ErrorCaption(), error, true, null, 89, 81);
                    return;
                }
                // On success the entry's Note is replaced with the note returned by the rename.
                selected.Note = note;
                string message = string.Format(ctlStrategiesQuickAlerts.RenamedFormat(), oldName, newName);
                beeUI.beeDialogs.ShowTaskMessage(ctlStrategiesQuickAlerts.RenameCaption(), message, true, null);
            }
        }

        private void OpenUnderlyingCharts(object sender, EventArgs e)
        {
            object entries = menuBundle.Entries;
            this.ClearState();
            // A null entry list ends the handler; each strategy with a context and a main
            // underlying then gets its own chart request.
            List<SuspendedStrategy> items = (List<SuspendedStrategy>)entries;
            if (items == null)
                return;
            foreach (SuspendedStrategy item in items)
            {
                StrategyContext context = item.Context();
                if (context == null)
                    continue;
                if (HistogramSettingsControl.GetMainUnderlying<StrategyContext>(context, 'Ï', 'ã') == null)
                    continue;
                SymbolSelection selection = ctlPortfolio.GetChartSelection<Underlying>(HistogramSettingsControl.GetMainUnderlying<StrategyContext>(context, 'œ', 'ſ'), 194, 207);
                // When the first selection compares equal to null, a second selection is built
                // from SimulationSettingsPanel's main underlying; if that is also null, the
                // strategy is skipped.
                if (FormRenameStrategy.SelectionEquals<SymbolSelection, SymbolSelection>(selection, null, 295, 277))
                    selection = StrategyChartPart.GetSymbolSelection<Security>(SimulationSettingsPanel.GetMainUnderlying<StrategyContext>(context, '\u0378', '͔'), 341, 296);
                if (selection == null)
                    continue;
                IxroLio.UI.GlobalEvents.FireOpenUnderlyingChart(context.ID, selection);
            }
        }
    }
}
