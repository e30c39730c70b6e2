/*
 * Provides the MainRibbonForm members that handle strategy windows. SaveStrategyState saves a
 * numbered copy of the active strategy without changing it in memory, opens that copy, and then
 * moves its file next to the original. FindVolatilityWindow, CloseAllWindows and
 * UpdateStrategyTooltips work over the forms tracked in FormRefCounts or over this form's dock
 * containers. The three static handlers act only when the sender is the active strategy control of
 * the MainRibbonForm that owns it.
 */
using System;
using System.IO;

using DevComponents.DotNetBar;

using galdaLio;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using beeTheoreticalsUI.Forms;
using IxroLio.Strategy.Controls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
        : RibbonForm
    {
        private void SaveStrategyState()
        {
            // With no active strategy control or no loaded strategy, nothing is saved, logged or
            // opened.
            var strategyControl = GetStrategyControl();
            if (strategyControl == null || strategyControl.Strategy == null)
                return;

            var strategy = strategyControl.Strategy;

            // This base value is only passed as an argument to the name formats inside the loop
            // below, which replaces it with the chosen path.
            string clonePath = RibbonIcebergStrategyPlanning.Ⴈ<string>(strategy.Name, 518, 'Ȕ')
                + RibbonIcebergStrategyVolatilityCone.Ⴍ(0, 655007444, null, null);

            // Probes numbered candidates until one exists neither in the clone folder nor in the
            // folder the clone is later moved to; the first try uses the unnumbered format, later
            // ones add the copy number, so the loop ends at the first free name and never overwrites
            // a file.
            string targetFolder = string.IsNullOrEmpty(galdaLio.StrategiesManagement.GetStrategyFileName(strategy))
                ? IxroLio.UI.Global.strategyFolder
                : Path.GetDirectoryName(galdaLio.StrategiesManagement.GetStrategyFileName(strategy));
            // The first try uses the unnumbered format. For example, if the unnumbered name and
            // copy 2 are both taken in either folder, the third pass ends the loop with copyNumber
            // 3.
            int copyNumber = 1;
            string candidate;
            while (true)
            {
                if (copyNumber == 1)
                    candidate = string.Format(RibbonIcebergStrategyGeneral.ႣႨႳ(), clonePath);
                else
                    candidate = string.Format(RibbonIcebergStrategyGeneral.ႣႨႤ(), copyNumber.ToString(), clonePath);

                candidate = Path.Combine(IxroLio.UI.Global.cloneStrategyFolder, candidate);
                // Both folders are checked because the file is later moved into targetFolder, so a
                // name that is free only in the clone folder could still collide there.
                if (!File.Exists(candidate) && !File.Exists(Path.Combine(targetFolder, Path.GetFileName(candidate))))
                    break;

                copyNumber++;
            }
            clonePath = candidate;

            zalneBex.Logger.Iceberg.Info(RibbonChart.Ⴃ(6, 2076730503, null) + clonePath);

            // The name and ID are kept so the in-memory strategy can be restored. The copy is
            // saved under the new file name and a fresh ID, so it does not share the original's
            // identity.
            Guid originalId = strategy.ID;
            string originalName = strategy.Name;

            strategy.Name = Path.GetFileNameWithoutExtension(clonePath);
            strategy.ID = Guid.NewGuid();

            bool saved = strategy.SaveToFile(clonePath, galdaLio.StrategyContext.DEFAULT_SAVE_VERIFY, true, true);

            // The original values are restored before the result is checked, so the open strategy
            // stays unchanged even when the save fails.
            strategy.Name = originalName;
            strategy.ID = originalId;

            if (!saved)
            {
                // On failure, the last load/save exception is logged and an error dialog is shown;
                // no control is opened and no file is moved.
                zalneBex.Logger.Iceberg.Error("Strategy.SaveToFile failed", calneVo.LoadSave.GetLastException());
                beeUI.beeDialogs.ShowTaskError(RibbonIcebergStrategyGeneral.ႣႣႰ(), RibbonIcebergStrategyGeneral.ႣႣႭ(), true, this);
                return;
            }

            // If the saved copy cannot be resolved to a ctlStrategy with a strategy, its file
            // stays in the clone folder.
            var cloneControl = ResolveStrategyControl(this, clonePath, true) as ctlStrategy;
            if (cloneControl == null || cloneControl.Strategy == null)
                return;

            string targetPath;
            string strategyFileName = galdaLio.StrategiesManagement.GetStrategyFileName(strategy);
            // This matches the targetFolder choice: the original file's directory when it has a
            // file name, otherwise the default strategy folder.
            if (string.IsNullOrEmpty(strategyFileName) == false)
            {
                targetPath = Path.Combine(Path.GetDirectoryName(strategyFileName), Path.GetFileName(clonePath));
            }
            else
            {
                targetPath = Path.Combine(IxroLio.UI.Global.strategyFolder, Path.GetFileName(clonePath));
            }

            // The target name was free when the loop probed it, which is why the loop checked
            // targetFolder as well.
            galdaLio.StrategiesManagement.RenameStrategyFile(clonePath, targetPath);
        }

        /// <summary>
        /// Searches every tracked form's dock containers and stops at the first strategy control
        /// bound to this context. It returns the helper's result cast to frmVolatilitySurface, or
        /// null when no control matches or the cast fails.
        /// </summary>
        internal static frmVolatilitySurface FindVolatilityWindow(
            object sender, galdaLio.StrategyContext strategyContext)
        {
            foreach (var form in FormRefCounts.Keys)
            {
                foreach (var item in form.LoadDockContainers())
                {
                    var strategyControl = GetDockedControl(item) as ctlStrategy;
                    if (strategyControl == null)
                        continue;

                    if (strategyControl.Strategy == strategyContext)
                    {
                        return frmCalcoliRapidi.ႭႷ<ctlStrategy>(strategyControl, '$', 42) as frmVolatilitySurface;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// After a guard check, passes each tracked form's window handle to a helper together with
        /// the value 1027 and two zero pointers. Null keys are skipped.
        /// </summary>
        private static void CloseAllWindows()
        {
            if (!RibbonIcebergStrategyFinder.Ⴀ(533, 'ȹ'))
                return;

            foreach (var entry in FormRefCounts)
            {
                var form = entry.Key;
                if (form != null)
                {
                    RibbonOverSpreadWatchlist.ႤႰ(form.WindowHandle, 1027u, IntPtr.Zero, IntPtr.Zero, 938, '΅');
                }
            }
        }

        /// <summary>
        /// Sets each docked strategy tab's text to a title computed from its strategy and skips
        /// empty titles. The tooltip changes only when the title resolves to PortfolioData; other
        /// tabs keep their previous tooltip.
        /// </summary>
        private void UpdateStrategyTooltips()
        {
            if (!RibbonIcebergStrategyFinder.Ⴀ(328, 'Ť'))
                return;

            foreach (var item in LoadDockContainers())
            {
                var strategyControl = GetDockedControl(item) as ctlStrategy;
                if (strategyControl == null || strategyControl.Strategy == null)
                    continue;

                var title = ControlHelpers.ႨႤ<galdaLio.StrategyContext>(strategyControl.Strategy, 'ϊ', 'Θ') as string;
                if (string.IsNullOrEmpty(title))
                    continue;

                item.Text = title;

                var portfolio = frmAbout.Ⴃ<string>(title, 248, 182) as galdaLio.PortfolioData;
                if (portfolio != null)
                {
                    item.Tooltip = string.Format(frmMain.ႠႳႳ(), portfolio.Name, title);
                }
            }
        }

        /// <summary>
        /// Like the two handlers below, it ignores senders that are not ctlStrategy, have no owning
        /// MainRibbonForm, or are not that form's active strategy control, so inactive strategies
        /// leave the ribbon alone.
        /// </summary>
        internal static void OnStrategyActivated(object sender, EventArgs e)
        {
            var strategyControl = sender as ctlStrategy;
            if (strategyControl == null)
                return;

            var mainForm = FindOwnerForm(strategyControl) as MainRibbonForm;
            if (mainForm == null)
                return;

            if (mainForm.GetStrategyControl() != strategyControl)
                return;

            // The ribbon is refreshed for the control the form resolves as active, not directly
            // for the sender.
            mainForm.UpdateRibbonForControl(mainForm.ResolveActiveControl(), true);
        }

        internal static void OnStrategyChanged(object sender, EventArgs e)
        {
            var strategyControl = sender as ctlStrategy;
            if (strategyControl == null)
                return;

            var mainForm = FindOwnerForm(strategyControl) as MainRibbonForm;
            if (mainForm == null)
                return;

            if (mainForm.GetStrategyControl() != strategyControl)
                return;

            // A change to the active strategy hides the basket bar; OnStrategyClosing shows it
            // again.
            mainForm.ExportMenu.BasketBar.Visible = false;
        }

        internal static void OnStrategyClosing(object sender, EventArgs e)
        {
            var strategyControl = sender as ctlStrategy;
            if (strategyControl == null)
                return;

            var mainForm = FindOwnerForm(strategyControl) as MainRibbonForm;
            if (mainForm == null)
                return;

            if (mainForm.GetStrategyControl() != strategyControl)
                return;

            mainForm.ExportMenu.BasketBar.Visible = true;
        }
    }
}
