/*
 * Manages the strategy views docked in the ribbon form. The active strategy can be saved under a
 * free numbered name in the clone folder, opened from that file as a new view, and then moved
 * beside its own file. A strategy's volatility surface form can be found across every form listed
 * in InstanceCounts. For admin users, the open forms can be messaged and the strategy tab tooltips
 * set from each strategy's file. The strategy control event handlers act only when the sender is
 * the active strategy of the form that owns it.
 */
using galdaLio.Portfolio;
using galdaLio.Strategies;
using beeTheoreticalsUI.Forms;
using brameDor.Resources.Forms.Ribbon;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.IO;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Does nothing when no strategy view is active; a failed save logs the last load/save
        /// exception and shows an error dialog before returning.
        /// </summary>
        private void SaveActiveStrategy()
        {
            ctlStrategy strategyControl = GetStrategy();
            if (strategyControl == null || strategyControl.Strategy == null)
                return;

            StrategyContext strategy = strategyControl.Strategy;
            string baseName = strategy.Name.Trim();
            string fileName;
            int counter = 1;
            string ownFile = StrategiesManagement.GetStrategyFileName(strategy);
            // The probe also checks this folder because the saved file is moved there at the end,
            // so the name must be free in both places.
            string targetFolder = string.IsNullOrEmpty(ownFile) ? Global.strategyFolder : Path.GetDirectoryName(ownFile);
            // Probes numbered names until one is free both in the clone folder and in the folder
            // the copy is moved to: counter 1 uses the plain pattern, then 2, 3 and so on use the
            // numbered one, so an existing file is never overwritten.
            while (true)
            {
                if (counter == 1)
                    fileName = string.Format(RibbonIcebergStrategyGeneral.ResourceText19(), baseName);
                else
                    fileName = string.Format(RibbonIcebergStrategyGeneral.ResourceText20(), counter.ToString(), baseName);

                // The numbered name from the resource pattern is always placed in the clone
                // folder; only its file-name part is compared in targetFolder.
                fileName = Path.Combine(Global.cloneStrategyFolder, fileName);
                if (!File.Exists(fileName) && !File.Exists(Path.Combine(targetFolder, Path.GetFileName(fileName))))
                    break;

                counter++;
            }

            zalneBex.Logger.Iceberg.Debug(fileName);

            // The name and ID are swapped in only for the save, so the file holds the new name
            // (the probed file name without extension) and a fresh Guid.
            Guid originalId = strategy.ID;
            string originalName = strategy.Name;
            strategy.Name = Path.GetFileNameWithoutExtension(fileName);
            strategy.ID = Guid.NewGuid();

            bool saved = strategy.SaveToFile(fileName, StrategyContext.DEFAULT_SAVE_VERIFY, true, true);
            // The original name and ID are restored whether or not the save succeeded, so the
            // strategy still open in the view keeps its identity.
            strategy.Name = originalName;
            strategy.ID = originalId;

            if (!saved)
            {
                zalneBex.Logger.Iceberg.Error(string.Empty, calneVo.LoadSave.GetLastException());
                beeUI.beeDialogs.ShowTaskError(RibbonIcebergStrategyGeneral.ResourceText33(), RibbonIcebergStrategyGeneral.ResourceText32(), true, this);
                return;
            }

            // The saved file is opened as a view; if that yields no strategy control or no
            // strategy, the file stays in the clone folder and is not moved.
            ctlStrategy opened = OpenStrategyView(this, fileName, true) as ctlStrategy;
            if (opened == null || opened.Strategy == null)
                return;

            string targetFile;
            // This uses the same folder rule as targetFolder: the strategy's own file folder, or
            // Global.strategyFolder when it has no file name, so the name probed above is used
            // again here.
            string currentFile = StrategiesManagement.GetStrategyFileName(strategy);
            if (string.IsNullOrEmpty(currentFile))
                targetFile = Path.Combine(Global.strategyFolder, Path.GetFileName(fileName));
            else
                targetFile = Path.Combine(Path.GetDirectoryName(currentFile), Path.GetFileName(fileName));

            StrategiesManagement.RenameStrategyFile(fileName, targetFile);
        }

        /// <summary>
        /// Returns the form for the first dock item, in any open form, whose control holds this
        /// exact strategy instance (reference comparison), or null when none does.
        /// </summary>
        internal static frmVolatilitySurface FindVolatilitySurface(object sender, StrategyContext strategy)
        {
            foreach (MainRibbonForm form in InstanceCounts.Keys)
            {
                foreach (DockContainerItem item in form.GetDockItems())
                {
                    if (item == null)
                        continue;

                    ctlStrategy strategyControl = FindDockContainerControl(item) as ctlStrategy;
                    if (strategyControl != null && strategyControl.Strategy == strategy)
                        return (frmVolatilitySurface)brameDor.frmCalcoliRapidi.GetVolatilitySurfaceForm(strategyControl);
                }
            }
            return null;
        }

        /// <summary>
        /// Does nothing for non-admin users; otherwise posts message 1027 with zero parameters to
        /// each non-null form in InstanceCounts.
        /// </summary>
        private static void RefreshOpenStrategies()
        {
            if (!RibbonIcebergStrategyVegaInOut.IsAdminUser())
                return;

            foreach (KeyValuePair<MainRibbonForm, int> entry in InstanceCounts)
            {
                MainRibbonForm form = entry.Key;
                if (form != null)
                    ChartSizeHelper.SendMessage(form.WindowHandle, 1027u, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Admin only. A tab with a strategy file shows its path; when portfolio data loads from
        /// that file, the tooltip is replaced by the formatted portfolio name and path.
        /// </summary>
        private void UpdateStrategyTooltips()
        {
            if (!RibbonIcebergStrategyVegaInOut.IsAdminUser())
                return;

            foreach (DockContainerItem item in GetDockItems())
            {
                ctlStrategy strategyControl = FindDockContainerControl(item) as ctlStrategy;
                if (strategyControl == null || strategyControl.Strategy == null)
                    continue;

                string fileName = StrategiesManagement.GetStrategyFileName(strategyControl.Strategy);
                if (string.IsNullOrEmpty(fileName))
                    continue;

                item.Tooltip = fileName;

                PortfolioData portfolio = RibbonIcebergStrategyVolatilityCone.LoadPortfolioData(fileName);
                if (portfolio == null)
                    continue;

                item.Tooltip = string.Format(brameDor.Resources.Forms.frmMain.LocalizedText15(), portfolio.Name, fileName);
            }
        }

        /// <summary>
        /// Each of these handlers ignores senders that are not a ctlStrategy or are not the active
        /// strategy of their owning form.
        /// </summary>
        internal static void OnStrategyActivated(object sender, EventArgs e)
        {
            ctlStrategy strategyControl = sender as ctlStrategy;
            if (strategyControl == null)
                return;

            MainRibbonForm form = FindOwnerForm(strategyControl);
            if (form == null || form.GetStrategy() != strategyControl)
                return;

            form.ApplyControlRibbon(form.ResolveActiveControl(), true);
        }

        internal static void OnStrategyRefresh(object sender, EventArgs e)
        {
            ctlStrategy strategyControl = sender as ctlStrategy;
            if (strategyControl == null)
                return;

            MainRibbonForm form = FindOwnerForm(strategyControl);
            if (form == null || form.GetStrategy() != strategyControl)
                return;

            // Refresh disables the log view's basket bar, and the selection-changed handler below
            // re-enables it.
            ComponentHelpers.SetEnabled(form.LogView.BasketBar, false);
        }

        internal static void OnStrategySelectionChanged(object sender, EventArgs e)
        {
            ctlStrategy strategyControl = sender as ctlStrategy;
            if (strategyControl == null)
                return;

            MainRibbonForm form = FindOwnerForm(strategyControl);
            if (form == null || form.GetStrategy() != strategyControl)
                return;

            ComponentHelpers.SetEnabled(form.LogView.BasketBar, true);
        }
    }
}
