/*
 * Builds, saves and sets up strategy views on the main ribbon form. CreateStrategyControl turns a
 * byte list into a StrategyContext and names it if it has no name. It then gets a chain view mode
 * from SelectChainViewMode, builds the panel, starts underlying and real-time data, and passes the
 * strategy to ConfigureStrategyContext, which resumes suspended strategies on a background task.
 * SaveStrategyFile writes a control's strategy to disk, reusing its existing file location when
 * there is one, then updates the owning form's item label. Load and save failures are logged and
 * lead to a null result or an error dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio;
using brameDor.Resources.Forms.Ribbon;
using IxroLio.Chain.Forms;
using IxroLio.Strategy.Controls;
using IxroLio.UI;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Returns null when the input is null, when loading fails, or when no view mode is chosen.
        /// Only in interactive mode is a load error shown to the user.
        /// </summary>
        internal ctlStrategy CreateStrategyControl(List<byte> b, bool interactive) {
            ChainViewMode view = default(ChainViewMode);
            AbstractPartControl control = null;
            StrategyContext strategy = null;
            ctlStrategy result;
            try {
                if (b == null)
                    return null;

                strategy = StrategyContext.LoadFromStream(b);
                if (strategy == null)
                {
                    if (interactive)
                    {
                        // Clears the wait cursor so the error dialog is not shown under a busy
                        // pointer.
                        Application.UseWaitCursor = false;
                        beeUI.beeDialogs.ShowTaskError(RibbonIcebergStrategyGeneral.LoadStrategyErrorTitle, RibbonIcebergStrategyGeneral.LoadStrategyErrorMessage, true, this);
                    }

                    // Logs the last recorded load/save exception when there is one, otherwise a
                    // generic message.
                    var error = LoadSave.GetLastException();
                    if (error != null)
                        Logger.Iceberg.Error(error);
                    else
                        Logger.Iceberg.Error("Can not load strategy");
                    return null;
                }

                if (string.IsNullOrEmpty(strategy.Name))
                {
                    // The counter goes up before formatting, so with a counter of 2 the name
                    // becomes the NewStrategyName text followed by " 3".
                    ribbonControl.StrategyCounter++;
                    strategy.Name = string.Format("{0} {1}", RibbonIcebergStrategyGeneral.NewStrategyName, ribbonControl.StrategyCounter.ToString());
                }

                view = SelectChainViewMode(strategy);
                // The default mode means no mode was configured and the selection dialog gave
                // none, so no control is built.
                if (view == default(ChainViewMode))
                    return null;

                control = CreateStrategyPanel(strategy, view, interactive);
                strategy.StartDownloadUnderlyingData();
                strategy.StartRealTime();
                ConfigureStrategyContext(strategy);

                result = control as ctlStrategy;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                // On any failure, the partly built control and the loaded strategy are disposed
                // before null is returned.
                if (control is ctlStrategy)
                    (control as ctlStrategy).Dispose();
                if (strategy != null)
                    strategy.Dispose();
                result = null;
            }
            return result;
        }

        private static void ConfigureStrategyContext(StrategyContext strategy)
        {
            var holder = new ContextHolder();
            holder.Context = strategy;
            // Only suspended strategies are resumed. The resume runs on a thread-pool task, with a
            // label built from the strategy description.
            if (holder.Context == null || !holder.Context.IsSuspended)
                return;
            holder.Label = string.Format(RibbonIcebergStrategyGeneral.ResumeStrategyFormat, holder.Context.Description);
            Task.Run(new Action(holder.ResumeStrategy));
        }

        private static void SaveStrategyFile(ctlStrategy ctlstrategy)
        {
            if (ctlstrategy == null || ((AbstractPartControl)ctlstrategy).Strategy == null)
                return;
            var name = ((AbstractPartControl)ctlstrategy).Strategy.Description;
            var path = IxroLio.UI.Global.strategyFolder;
            var existing = ((AbstractPartControl)ctlstrategy).Strategy.FileName;
            // A strategy already tied to a file is saved back to that folder and base name.
            // Otherwise its description names a file in the global strategy folder.
            if (!string.IsNullOrEmpty(existing))
            {
                path = Path.GetDirectoryName(existing);
                name = Path.GetFileNameWithoutExtension(existing);
            }
            // The inner Format turns the escaped braces into a pattern like "{0}\{1}.ext", and the
            // outer one fills in the path and name. For example, folder C:\s and name A give
            // C:\s\A.ext.
            var filename = string.Format(string.Format("{{0}}\\{{1}}.{0}", RibbonIcebergStrategyGeneral.StrategyFileExtension), path, name);
            if (string.IsNullOrEmpty(filename))
                return;

            bool result = false;
            ExceptionPolicy waitForm = null;
            try
            {
                ((AbstractPartControl)ctlstrategy).Strategy.Name = Path.GetFileNameWithoutExtension(filename);
                waitForm = ExceptionPolicy.ShowWaitForm();
                result = ((AbstractPartControl)ctlstrategy).Strategy.SaveToFile(filename, StrategyContext.DEFAULT_SAVE_VERIFY, true, true);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                result = false;
            }
            finally
            {
                // The wait form is closed even if saving throws. waitForm is still null if
                // ShowWaitForm itself threw.
                ExceptionPolicy.CloseWaitForm(waitForm);
            }

            if (!result)
            {
                Logger.Iceberg.Error("Can not save strategy", LoadSave.GetLastException());
                beeUI.beeDialogs.ShowTaskError(RibbonIcebergStrategyGeneral.SaveStrategyErrorTitle, RibbonIcebergStrategyGeneral.SaveStrategyErrorMessage, true, null);
            }
            else
            {
                StrategiesManagement.SetStrategyName(((AbstractPartControl)ctlstrategy).Strategy, filename);
            }

            // The label update runs whether or not the save succeeded.
            var win = FindOwnerForm(ctlstrategy);
            if (win is MainRibbonForm)
            {
                (win as MainRibbonForm).SetItemLabel(ctlstrategy, ((AbstractPartControl)ctlstrategy).Strategy.Name);
                CloseRegisteredWindows();
            }
        }

        /// <summary>
        /// The strategy's merged settings take precedence over the global chain settings. The
        /// dialog appears only when the resolved mode is the default value.
        /// </summary>
        internal static ChainViewMode SelectChainViewMode(StrategyContext strategy)
        {
            bool cursorwaiting = false;
            ChainViewMode ret = default(ChainViewMode);
            if (strategy != null && strategy.MergedSettings != null)
                ret = strategy.MergedSettings.Chain.Mode;
            else
            {
                ret = (ChainViewMode)beeSettings.Iceberg.Chain.Mode;
            }

            if (ret != default(ChainViewMode))
                return ret;

            // Saves and later restores the wait cursor state around the modal dialog.
            cursorwaiting = Application.UseWaitCursor;
            Application.UseWaitCursor = false;

            using (var f = new FrmSelectChainViewMode())
            {
                // A cancelled dialog leaves the default mode, which CreateStrategyControl treats
                // as no selection.
                if (f.ShowDialog() == DialogResult.OK)
                    ret = f.Result;
            }

            Application.UseWaitCursor = cursorwaiting;

            return ret;
        }
    }
}
