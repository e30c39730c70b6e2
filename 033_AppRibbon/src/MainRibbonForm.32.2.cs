/*
 * Clones the active strategy to a new file and handles form-level chores for strategy controls
 * docked in main ribbon forms. SaveStrategyClone picks an unused file name and temporarily gives
 * the live strategy a new name and ID while saving. It then restores the originals, loads the
 * saved copy and moves its file into the original's folder. FindVolatilitySurface and
 * CloseRegisteredWindows walk every form in InstanceCounts. The remaining static handlers map a
 * sending strategy control back to its owning form and act only when that control is the form's
 * current strategy control.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using galdaLio;
using beeTheoreticalsUI.Forms;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Does nothing when no strategy control or strategy is active.
        /// </summary>
        private void SaveStrategyClone()
        {
            var strategy = GetStrategyControl() as ctlStrategy;
            if (strategy == null || strategy.Strategy == null)
                return;

            string cloneName = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.GetSafeFileName<string>(
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.GetStrategyTitle<StrategyContext>(strategy.Strategy, '\u029B', 757), 689, '\u02B8')
                + brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.GetCloneSuffix(1, 1, 2046528634, 6);

            // The first attempt uses the unnumbered format, and later attempts use the numbered
            // one. For example, if the unnumbered name is taken, counter becomes 2 and "2" is
            // passed as the first format argument.
            int counter = 1;
            string clonePath;
            string existingFile = StrategiesManagement.GetStrategyFileName(strategy.Strategy);
            string targetFolder = string.IsNullOrEmpty(existingFile) ? IxroLio.UI.Global.strategyFolder : Path.GetDirectoryName(existingFile);
            while (true)
            {
                string fileName = counter == 1
                    ? string.Format(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.CloneFileFormat(), cloneName)
                    : string.Format(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.NumberedCloneFileFormat(), counter.ToString(), cloneName);
                clonePath = IxroLio.UI.Global.cloneStrategyFolder + fileName;
                // A name is accepted only if it is free both in the clone folder and in the target
                // folder, because the file is later renamed into the target folder. The loop has
                // no upper bound and ends only when such a name is found.
                if (!PowerSavingsPanel.IsFilePresent<string>(clonePath, 286, 316) && !File.Exists(Path.Combine(targetFolder, fileName)))
                    break;
                counter++;
            }

            WatchlistSettingsPanel.LogMessage<object, zalneBex.Logger>(Program.ResolveLogger('\u0273', '\u0268'), FeedConnection.DecodeString(307718433, null, 1) + clonePath, 29, 13);

            // The original ID and name are captured here so they can be put back after the save
            // has written the clone's identity.
            Guid originalId = brameDor.Resources.Forms.Ribbon.RibbonChart_it.GetContextId<StrategyContext>(strategy.Strategy, '\u0306', 792);
            string originalName = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetContextName<StrategyContext>(strategy.Strategy, '\u033C', 781) as string;

            // The strategy is renamed from the clone path and given a fresh ID, so the saved file
            // describes a distinct strategy rather than a copy of the open one.
            OrderConfirmationPanel.SetStrategyContextName<StrategyContext, string>(strategy.Strategy, global::App.Ribbon.SettingsPanel.GetStrategyName<string>(clonePath, 19, 106), 514, 604);
            brameDor.Resources.Forms.Ribbon.RibbonChart.SetContextId<StrategyContext>(strategy.Strategy, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.NewStrategyId(752, 726), 878, 862);

            // The original name and ID are restored before the result is checked, so the open
            // strategy keeps its identity even when saving fails.
            bool saved = strategy.Strategy.SaveToFile(clonePath, StrategyContext.DEFAULT_SAVE_VERIFY, true, true);
            strategy.Strategy.Name = originalName;
            strategy.Strategy.ID = originalId;

            // On failure the last load/save exception is logged, an error dialog is shown, and
            // nothing is loaded or moved.
            if (!saved)
            {
                zalneBex.Logger.Iceberg.Error(ResourceLookup.GetText('7', 144713281, null, 2), calneVo.LoadSave.GetLastException());
                beeUI.beeDialogs.ShowTaskError(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.CloneErrorTitle(), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.CloneErrorMessage(), true, this);
                return;
            }

            // The clone is opened as its own control from the file just written, before that file
            // is moved.
            var clone = LoadStrategyControl(this, clonePath, true) as ctlStrategy;
            if (clone == null || clone.Strategy == null)
                return;

            string targetPath;
            // The target folder is chosen by the same rule as before the loop: the default
            // strategy folder for an unsaved original, otherwise the original file's folder.
            string originalFile = StrategiesManagement.GetStrategyFileName(strategy.Strategy);
            if (string.IsNullOrEmpty(originalFile))
                targetPath = Path.Combine(IxroLio.UI.Global.strategyFolder, Path.GetFileName(clonePath));
            else
                targetPath = Path.Combine(Path.GetDirectoryName(originalFile), Path.GetFileName(clonePath));

            StrategiesManagement.RenameStrategyFile(clonePath, targetPath);
        }

        /// <summary>
        /// Returns the owner of the first docked control whose Strategy is the very same context
        /// instance, since matching is by reference and not by value. The result is null when no
        /// control matches or when the owner is not a frmVolatilitySurface.
        /// </summary>
        internal static frmVolatilitySurface FindVolatilitySurface(object sender, StrategyContext context)
        {
            foreach (MainRibbonForm form in InstanceCounts.Keys)
            {
                foreach (DockContainerItem item in form.GetDockItems())
                {
                    if (item == null)
                        continue;

                    var control = GetDockedContent(item) as ctlStrategy;
                    if (control != null && ReferenceEquals(control.Strategy, context))
                        return brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.GetOwnerForm<ctlStrategy>(control, '\u02BC', 722) as frmVolatilitySurface;
                }
            }

            return null;
        }

        private static void CloseRegisteredWindows()
        {
            foreach (KeyValuePair<MainRibbonForm, int> entry in InstanceCounts)
            {
                // PostMessage queues the same message to every registered form's window and
                // returns without waiting for it to be handled.
                if (entry.Key is MainRibbonForm form)
                    brameDor.Resources.Forms.Ribbon.RibbonTPO.PostMessage(form.WindowHandle, 1027u, IntPtr.Zero, IntPtr.Zero, 59, ']');
            }
        }

        /// <summary>
        /// Docked strategies without a watchlist name are skipped. For the rest, the name tooltip
        /// is set first and then replaced with the portfolio name and watchlist when the file
        /// yields PortfolioData.
        /// </summary>
        private void RefreshStrategyTooltips()
        {
            foreach (DockContainerItem item in GetDockItems())
            {
                var control = GetDockedContent(item) as ctlStrategy;
                if (control == null || control.Strategy == null)
                    continue;

                string watchlist = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetWatchlistName<StrategyContext>(control.Strategy, 373, 337) as string;
                if (LanguageSelectorControl.IsNullOrEmptyText<string>(watchlist, 910, '\u03CF'))
                    continue;

                brameDor.Resources.Forms.Ribbon.RibbonWatchlist.ShowNameToolTip<BaseItem, string>(item, watchlist, 216, '\u009B');
                object portfolio = global::App.Ribbon.SettingsPanel.GetPortfolioFromFile<string>(watchlist, 758, 685);
                if (portfolio is PortfolioData data)
                    item.Tooltip = string.Format(brameDor.Resources.Forms.frmMain.PortfolioTooltipFormat(), data.Name, watchlist);
            }
        }

        /// <summary>
        /// Rebuilds the ribbon tabs only for the control that is currently active in its owning
        /// form. Events from inactive panels, or from senders that are not strategy controls, are
        /// ignored.
        /// </summary>
        internal static void OnStrategyRefreshRequested(object sender, EventArgs e)
        {
            var strategy = sender as ctlStrategy;
            if (strategy == null)
                return;

            var form = FindOwnerForm(strategy) as MainRibbonForm;
            if (form == null)
                return;

            if (form.GetStrategyControl() != strategy)
                return;

            form.ApplyRibbonTabs(form.CreateRibbonControl(), true);
        }

        /// <summary>
        /// Hides the basket ribbon bar, but only when the hidden panel belongs to the form's active
        /// strategy control.
        /// </summary>
        internal static void OnStrategyPanelHidden(object sender, EventArgs e)
        {
            var strategy = sender as ctlStrategy;
            if (strategy == null)
                return;

            var form = FindOwnerForm(strategy) as MainRibbonForm;
            if (form == null)
                return;

            if (form.GetStrategyControl() == strategy)
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.SetVisible<Control>(form.ButtonRow.BasketRibbonBar, false, '\u0262', 618);
        }

        /// <summary>
        /// Counterpart of OnStrategyPanelHidden, showing the basket ribbon bar under the same
        /// active-control check.
        /// </summary>
        internal static void OnStrategyPanelShown(object sender, EventArgs e)
        {
            var strategy = sender as ctlStrategy;
            if (strategy == null)
                return;

            var form = FindOwnerForm(strategy) as MainRibbonForm;
            if (form == null)
                return;

            if (form.GetStrategyControl() == strategy)
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.SetVisible<Control>(form.ButtonRow.BasketRibbonBar, true, '\u01B2', 442);
        }
    }
}
