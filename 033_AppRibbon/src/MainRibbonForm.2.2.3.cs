/*
 * Saves a strategy from its control to a file the user picks, and decides how a strategy's option
 * chain is shown. Saving picks a default folder and name, shows a save dialog, and saves under a
 * guard taken just before the save and released in finally. It then updates the owner form's item
 * text and closes windows. The chain mode comes from the strategy's settings or the global
 * setting, and only MULTIPLE makes the user choose in a dialog.
 */
using calneVo;
using zalneBex;
using galdaLio;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.Chain.Forms;
using IxroLio.UI;
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Returns early when there is no control or strategy, or when the dialog is cancelled; a
        /// failed save logs and shows an error but still falls through to the owner update below.
        /// </summary>
        private static void ConfigureStrategyControl(IxroLio.Strategy.Controls.ctlStrategy p)
        {
            if (p == null || p.Strategy == null)
            {
                return;
            }
            string fileName = RibbonOverSpreadWatchlist.GetStrategyName(p.Strategy);
            // The default name is built from the strategy name plus a fixed suffix, and it is used
            // only when the strategy has no stored file path.
            fileName = MethodExtensions.AppendText(RibbonIcebergStrategyPlanning.GetFileName(fileName), RibbonIcebergStrategyVolatilityCone.GetString(7, 655007443, null, null));
            string folder = Global.strategyFolder;
            string filePath = RibbonHelp.GetStrategyFilePath(p.Strategy);
            // A stored path replaces both the default folder and the default name.
            if (!string.IsNullOrEmpty(filePath))
            {
                folder = WelcomeControl.ResolvePathPart<string>(filePath, 809, '͑');
                fileName = RibbonIcebergStrategyPlanning.GetFileName(filePath);
            }
            string text = RibbonTPO.ShowSaveFileDialog(RibbonNewsReader.FormatText(RibbonChartImages.GetString(4, ')', 306866308), RibbonIcebergStrategyGeneral.StrategyFileDescription()), folder, fileName);
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            bool saved = false;
            PortfolioGuard guard = null;
            try
            {
                // The name is taken from the chosen path before saving, so it stays changed even
                // if the save fails.
                p.Strategy.Name = WelcomeControl.ResolvePathPart<string>(text, 413, 'Ǥ');
                guard = PortfolioGuard.Acquire();
                saved = p.Strategy.SaveToFile(text, StrategyContext.DEFAULT_SAVE_VERIFY, true, true);
            }
            catch (Exception value)
            {
                Logger.Iceberg.Error(value);
                saved = false;
            }
            finally
            {
                // Runs even when Acquire threw, in which case guard is still null.
                PortfolioGuard.Release(guard);
            }
            if (saved)
            {
                StrategiesManagement.SetStrategyName(p.Strategy, text);
            }
            else
            {
                Logger.Iceberg.Error(RibbonWatchlist.GetString(1162288093, 2, null), LoadSave.GetLastException());
                beeDialogs.ShowTaskError(RibbonIcebergStrategyGeneral.SaveErrorTitle(), RibbonIcebergStrategyGeneral.SaveErrorMessage(), true, (IWin32Window)null);
            }
            // Reached whether or not the save succeeded; a control not hosted in a MainRibbonForm
            // gets no item text update and no window close.
            MainRibbonForm owner = FindOwnerForm(p) as MainRibbonForm;
            if (owner == null)
            {
                return;
            }
            owner.ApplyItemText(p, p.Strategy.Name);
            CloseAllWindows();
        }

        /// <summary>
        /// MULTIPLE is both the starting value and the signal to ask the user; if the dialog is not
        /// closed with OK, MULTIPLE is returned, and CreateStrategyControl then builds no control.
        /// </summary>
        internal static ChainViewMode ResolveChainViewMode(StrategyContext p)
        {
            ChainViewMode result = ChainViewMode.MULTIPLE;
            if (p != null && RibbonIcebergOptionsEvaluator3D.GetStrategySettings(p) != null)
            {
                result = frmUIPreview.GetChainViewMode(RibbonIcebergOptionsEvaluator3D.GetStrategySettings(p));
            }
            else
            {
                result = (ChainViewMode)beeSettings.Iceberg.Chain.Mode;
            }
            if (result != ChainViewMode.MULTIPLE)
            {
                return result;
            }
            // The wait cursor is turned off so the modal dialog is usable, and the earlier setting
            // is put back after the dialog closes.
            bool useWaitCursor = Application.UseWaitCursor;
            Application.UseWaitCursor = false;
            using (FrmSelectChainViewMode frmSelectChainViewMode = new FrmSelectChainViewMode())
            {
                DialogResult dialogResult = frmSelectChainViewMode.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    result = frmSelectChainViewMode.Result;
                }
            }
            Application.UseWaitCursor = useWaitCursor;
            return result;
        }
    }
}
