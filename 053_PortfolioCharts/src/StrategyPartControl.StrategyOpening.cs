/*
 * Handles the grid's commands for opening strategies, resuming them as new numbered copies in the
 * strategy folder, and showing the settings dialog. Each event handler captures gridHost.ItemList,
 * calls ClearSelection, then works through the captured items one by one. An item with a live
 * StrategyContext is opened by looking up its key in the portfolio or saved as a copy; an item
 * without one is handled through its Label as a file path. Copy names come from
 * FirstCopyFileFormat for the first candidate and NextFileCopyStringFormat for later ones, and
 * every open request goes out through GlobalEvents.FireOnOpenStrategy.
 */
using zalneBex;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Import;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.IO;
using StrategiesGridResources = IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid;

namespace PortfolioCharts
{
    internal sealed partial class StrategyPartControl : IxroLio.UI.AbstractPartControl
    {
        #region Private functions
        /// <summary>
        /// Opens an already loaded strategy by finding the portfolio key whose value is this
        /// context, compared with !=, and firing the open event for that key.
        /// </summary>
        private void OpenStrategyByContext(StrategyContext strategy)
        {
            try
            {
                if (strategy == null)
                    return;

                // Stays empty when no entry matches, which the check after the loop treats as not
                // found.
                string strategyKey = string.Empty;

                // Enumerates a copy of the portfolio's strategies, so changes to the live
                // collection during the loop cannot invalidate the enumerator.
                var strategies = new Dictionary<string, StrategyContext>(gridHost.Portfolio.Strategies);
                foreach (var pair in strategies)
                {
                    if (pair.Value != strategy)
                        continue;

                    strategyKey = pair.Key;
                    break;
                }

                if (string.IsNullOrEmpty(strategyKey))
                {
                    // A context that is not in the portfolio cannot be opened by key, so the
                    // strategy name is logged and nothing is fired.
                    HedgeHistoryPanel.LogError(PortfolioRecord.GetLogger('ϳ', 936), PortfolioWorkspaceControl.LookupStringB('\u001A', 6, 864650399), strategy.Name, 1014, 'Γ');
                    return;
                }

                GlobalEvents.FireOnOpenStrategy(null, strategyKey, true);
            }
            catch (Exception exc)
            {
                // Any exception is logged and swallowed, so a failing open never propagates out of
                // the UI handler.
                Logger.Iceberg.Error(exc);
            }
        }

        /// <summary>
        /// Saves the in-memory strategy to the first unused copy name in the strategy folder, then
        /// asks for that new file to be opened.
        /// </summary>
        private void SaveStrategyCopy(StrategyContext strategy)
        {
            try
            {
                if (strategy == null)
                    return;

                string fileName;
                // An unnamed strategy gets a base name from its main underlying's symbol, a
                // separator and a formatted timestamp; without an Underlying, a fixed prefix and a
                // timestamp are used instead.
                if (string.IsNullOrEmpty(strategy.Name))
                {
                    if (SimulationSettingsPanel.GetMainUnderlying(strategy, 862, 857) is Underlying underlying)
                    {
                        string symbol = PortfolioHistoryForm.GetSecuritySymbol(underlying, 240, 214);
                        string separator = PortfolioWorkspaceControl.LookupString(2016743025, 7, null, 'õ');
                        DateTime now = PortfolioPanel3.GetTimestamp('ɠ', 'ɧ');
                        fileName = symbol + separator + PortfolioWorkspaceControl.FormatDate(ref now, IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(1, 1365469647, typeof(BloombergRateEntry)), '̊', 820);
                    }
                    else
                    {
                        string prefix = GridFontHelper.DecodeText(840860322, 5, null, typeof(ChartSettingsHelper.CurrencyFilter));
                        DateTime now = PortfolioPanel3.GetTimestamp('3', '4');
                        fileName = prefix + PortfolioWorkspaceControl.FormatDate(ref now, PortfolioRecord.DecodeString(null, 5, 491054157, '\u0092'), '¬', 146);
                    }
                }
                else
                    fileName = strategy.Name;

                // Path.GetFileNameWithoutExtension drops any folder and the last extension, so
                // "Plan.bak" becomes "Plan", before the resolved text is appended.
                fileName = Path.GetFileNameWithoutExtension(fileName) + CorrelationPartControl.ResolveText(15, null, 0, 659709507);

                String copiedFile;
                int num_copy = 1;

                // Tries candidate names in order and stops at the first path that does not exist;
                // if copies 1 and 2 are already present, the loop ends with num_copy equal to 3.
                // There is no upper bound on the count.
                while (true)
                {
                    if (num_copy == 1)
                        copiedFile = string.Format(StrategiesGridResources.FirstCopyFileFormat, fileName);
                    else
                        copiedFile = string.Format(StrategiesGridResources.NextFileCopyStringFormat, num_copy.ToString(), fileName);

                    copiedFile = Path.Combine(IxroLio.UI.Global.strategyFolder, copiedFile);
                    if (File.Exists(copiedFile) == false)
                        break;

                    num_copy++;
                }

                HedgeSettingsPanel2.LogDebug(PortfolioRecord.GetLogger('\u0011', 74), GridFontHelper.DecodeText(840860331, 0, null, typeof(ExposureChartControl)) + copiedFile, 'ª', '\u0086');

                // The copy is saved under its own name and a fresh Guid, and the original name and
                // ID are put back afterwards, so the open strategy keeps its identity.
                var backupId = strategy.ID;
                var backupName = strategy.Name;
                strategy.Name = Path.GetFileNameWithoutExtension(copiedFile);
                strategy.ID = Guid.NewGuid();
                var created = strategy.SaveToFile(copiedFile, StrategyContext.DEFAULT_SAVE_VERIFY, true, true);
                strategy.Name = backupName;
                strategy.ID = backupId;

                // Only a successful save leads to an open request; when the control is not on a
                // form, the copy stays on disk and is not opened.
                if (created)
                {
                    var form = FindForm();
                    if (form != null)
                        GlobalEvents.FireOnOpenStrategy(form, copiedFile, true);

                    return;
                }

                // On a failed save, the last LoadSave exception is logged and an error dialog is
                // shown with this control as owner.
                Logger.Iceberg.Error("Unable to open the strategy file: ", calneVo.LoadSave.GetLastException());
                beeUI.beeDialogs.ShowTaskError(StrategiesGridResources.CaptionSaveStrategyFileAs, StrategiesGridResources.MessageSaveStrategyFileAs, true, this);
            }
            catch (Exception exc)
            {
                Logger.Iceberg.Error(exc);
            }
        }

        /// <summary>
        /// Performs the creation of a copy of the file into the strategies folder.
        /// The performed operation adds a progressive copy suffix to the file name.
        /// </summary>
        /// <param name="fileToCopy">File to copy into the strategies folder with a new progressive name</param>
        private void OpenStrategyFile(String fileToCopy)
        {
            // Returns without any message when the path is empty or the file does not exist.
            try
            {
                if (string.IsNullOrEmpty(fileToCopy))
                    return;

                if (File.Exists(fileToCopy) == false)
                    return;

                String fileName = Path.GetFileNameWithoutExtension(fileToCopy);
                // GetFileNameWithoutExtension is applied twice, so "a.b.c" becomes "a.b" and then
                // "a" before the resolved text is appended.
                fileName = Path.GetFileNameWithoutExtension(fileName) + CorrelationPartControl.ResolveText(12, null, 3, 659709504);

                String copiedFile = null;
                int num_copy = 1;

                while (true)
                {
                    if (num_copy == 1)
                        copiedFile = string.Format(StrategiesGridResources.FirstCopyFileFormat, fileName);
                    else
                        copiedFile = string.Format(StrategiesGridResources.NextFileCopyStringFormat, num_copy.ToString(), fileName);

                    copiedFile = Path.Combine(IxroLio.UI.Global.strategyFolder, copiedFile);
                    if (File.Exists(copiedFile) == false)
                        break;

                    num_copy++;
                }

                HedgeSettingsPanel2.LogDebug(PortfolioRecord.GetLogger('œ', 264), GridFontHelper.DecodeText(840860332, 7, null, typeof(CsvImport)) + copiedFile, 'Ȥ', 'Ȉ');

                // Overwrite is allowed, but the loop above has already picked a path that did not
                // exist.
                File.Copy(fileToCopy, copiedFile, true);

                // Only a StrategyContext result is processed; any other result leaves the copied
                // file on disk unopened.
                object strategy_context_object = StrategiesManagement.OpenStrategyFile(copiedFile, false);
                if (strategy_context_object is StrategyContext strategyContext)
                {
                    strategyContext.AbortDownloadData();
                    // The copy gets its file name as strategy name and a new Guid, so it does not
                    // share the source file's identity.
                    strategyContext.Name = Path.GetFileNameWithoutExtension(copiedFile);

                    strategyContext.ID = Guid.NewGuid();

                    // The save result is not checked; the context is then closed and the file is
                    // reopened by path through the event.
                    strategyContext.SaveToFile(copiedFile, StrategyContext.DEFAULT_SAVE_VERIFY, true, true);
                    StrategiesManagement.CloseStrategyFile(strategyContext);

                    var form = FindForm();
                    if (form != null)
                        GlobalEvents.FireOnOpenStrategy(form, copiedFile, true);
                }
            }
            catch (Exception exc)
            {
                Logger.Iceberg.Error(exc);
            }
        }

        private void DisposeTooltip()
        {
            // Hides the current ToolTip and gets its state (if present).
            superTooltip.HideTooltip();
            var part = superTooltip.GetSuperTooltip(gridHost.ResultGrid);

            if (part != null && part.BodyImage != null)
            {
                // Disposes the eventually loaded image.
                part.BodyImage.Dispose();
                // Clearing the reference after disposal keeps a later call from disposing the same
                // image again.
                part.BodyImage = null;
            }

            // Inactivates the tooltips used in the control.
            superTooltip.Enabled = false;
        }
        #endregion

        #region Event callbacks
        /// <summary>
        /// Acts only when ItemList is a List&lt;SuspendedStrategyPair&gt;. Items with a context are
        /// opened by portfolio key; the others are opened through Label only when that path exists
        /// as a file.
        /// </summary>
        private void OnOpenSelectedStrategies(object sender, EventArgs e)
        {
            var items = gridHost.ItemList;
            ClearSelection();

            if (!(items is List<SuspendedStrategyPair> selectedItems))
                return;

            foreach (var item in selectedItems)
            {
                if (item == null)
                    continue;

                if (item.GetContext() != null)
                {
                    OpenStrategyByContext(item.GetContext());
                    continue;
                }

                if (string.IsNullOrEmpty(item.Label))
                    continue;

                if (File.Exists(item.Label) == false)
                    continue;

                var parentForm = FindForm();
                if (parentForm != null)
                    GlobalEvents.FireOnOpenStrategy(parentForm, item.Label, true);
            }
        }

        /// <summary>
        /// Resuming never opens the original: a live context is saved as a copy, and any other item
        /// has its Label file copied and the copy opened.
        /// </summary>
        private void OnResumeSuspended(object sender, EventArgs e)
        {
            var items = gridHost.ItemList;
            ClearSelection();

            if (!(items is List<SuspendedStrategyPair> selectedItems))
                return;

            foreach (var item in selectedItems)
            {
                if (item == null)
                    continue;

                if (item.GetContext() != null)
                    SaveStrategyCopy(item.GetContext());
                else
                    OpenStrategyFile(item.Label);
            }
        }

        /// <summary>
        /// Unlike the other handlers, this one does not check the list type. The first item with a
        /// context gets the settings dialog shown modally, which is disposed by the using block,
        /// and the return ends the loop after that one dialog.
        /// </summary>
        private void OnStrategySettingsClick(object sender, EventArgs e)
        {
            var items = gridHost.ItemList;
            ClearSelection();

            var selectedItems = items;
            if (selectedItems == null)
                return;

            foreach (var item in selectedItems)
            {
                StrategyContext strategy = item != null ? item.GetContext() : null;
                if (strategy == null)
                    continue;

                using (var strategySettings = new IxroLio.Strategy.Forms.Settings.frmStrategySettings(item.GetContext()))
                {
                    strategySettings.ShowDialog();
                    return;
                }
            }
        }
        #endregion
    }
}
