/*
 * Loads strategy contexts from byte data into strategy controls on the ribbon form, saves an open
 * strategy to a file the user picks, and decides which chain view mode a strategy opens in.
 * LoadStrategyControl deserializes the context, gives an unnamed one a numbered default name, asks
 * SelectChainViewMode for a mode, builds the control, then starts data download, real time and
 * StartStrategyRealTime in that order. SaveStrategyFile suggests a folder and name, asks for a
 * path, saves behind a progress dialog and then updates the owning form's item text and
 * open-strategy list. SelectChainViewMode falls back to a modal dialog when no stored setting
 * gives a mode.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.Chain.Forms;
using IxroLio.Strategy.Controls;
using IxroLio.UI;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Returns null on every failure (null input, failed deserialization, no chain view mode
        /// chosen, or any exception), so callers must check. If the created control is not a
        /// ctlStrategy, the cast throws inside the try and both objects are disposed.
        /// </summary>
        internal ctlStrategy LoadStrategyControl(List<byte> p, bool activate)
        {
            // Declared outside the try so the catch block can dispose whatever was built before
            // the failure.
            StrategyContext context = null;
            AbstractPartControl control = null;
            try
            {
                if (p == null)
                {
                    return null;
                }

                context = StrategyContext.LoadFromStream(p);
                if (context == null)
                {
                    // LoadFromStream reports failure only by returning null, so the cause is read
                    // from LoadSave's last exception; when that is not an Exception a fixed
                    // message is logged instead.
                    object lastError = LoadSave.GetLastException();
                    if (lastError is Exception exception)
                    {
                        Logger.Iceberg.Error(exception);
                    }
                    else
                    {
                        Logger.Iceberg.Error(
                            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96014062, 0, null));
                    }

                    return null;
                }

                if (string.IsNullOrEmpty(context.Name))
                {
                    // The row count is raised before formatting, so each unnamed strategy gets a
                    // new number: a RowCount of 3 becomes 4 and "4" goes into the name. This also
                    // adds a row to settingsPanel.
                    settingsPanel.RowCount++;
                    context.Name = brameDor.Resources.Forms.Ribbon.RibbonNew.FormatMessage<object, string, object>(
                        brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96014049, 5, null),
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ResourceText62(),
                        settingsPanel.RowCount.ToString(), 'f', 100);
                }

                ChainViewMode result = SelectChainViewMode(context);
                // SelectChainViewMode returns the default value when the user cancels its dialog,
                // so the load is abandoned here. The wait cursor is cleared first so the error
                // dialog shows a normal cursor.
                if (result == default(ChainViewMode))
                {
                    Application.UseWaitCursor = false;
                    beeDialogs.ShowTaskError(
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ResourceText31(),
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ResourceText30(),
                        true, this);
                    return null;
                }

                // Download and real time start only once the control exists; if either throws, the
                // catch disposes both control and context.
                control = CreateStrategyControl(context, result, activate);
                context.StartDownloadUnderlyingData();
                context.StartRealTime();
                StartStrategyRealTime(context);
                return (ctlStrategy) control;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                if (control != null)
                {
                    control.Dispose();
                }

                if (context != null)
                {
                    context.Dispose();
                }

                return null;
            }
        }

        /// <summary>
        /// Does nothing for a null context or when IsSuspended reports false. Otherwise ResumeView
        /// runs on the thread pool without being awaited, so its exceptions never reach
        /// LoadStrategyControl's catch.
        /// </summary>
        private static void StartStrategyRealTime(StrategyContext p)
        {
            DeferredViewResumer resumer = new DeferredViewResumer();
            resumer.Context = p;

            if (resumer.Context == null)
            {
                return;
            }

            if (!brameDor.FormGlobalLayout.IsSuspended<StrategyContext>(resumer.Context, 516, 536))
            {
                return;
            }

            resumer.Title = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.FormatText<object, string>(
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ResourceText81(),
                brameDor.Resources.Forms.Ribbon.RibbonTPO.ReadSuggestedName<StrategyContext>(resumer.Context, 326, 283),
                783, '\u0304');

            Task.Run(() => resumer.ResumeView());
        }

        /// <summary>
        /// Returns silently for a null control or a control with no strategy.
        /// </summary>
        private static void SaveStrategyFile(ctlStrategy p)
        {
            if (p == null)
            {
                return;
            }

            StrategyContext strategy = p.Strategy;
            if (strategy == null)
            {
                return;
            }

            string fileName =
                brameDor.Resources.Forms.Ribbon.RibbonTPO.ReadSuggestedName<StrategyContext>(strategy, 353, 316);
            fileName = brameDor.MainWindowWorkspace.ConcatStrings<string, string>(
                brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.TrimText<string>(fileName, '\u033F', 890),
                brameDor.frmCalcoliRapidi.ႣႰ(2, 1569610772, 20), 859, 894);
            string strategyFolder = Global.strategyFolder;
            string savePath =
                brameDor.Resources.UserControls.DataManager.GetStrategyFile<StrategyContext>(strategy, 685, '\u0288');

            // A file path already stored for the strategy overrides the default folder and the
            // generated name with components taken from that path.
            if (!string.IsNullOrEmpty(savePath))
            {
                strategyFolder = brameDor.Resources.Forms.FrmSettings.GetPathComponent<string>(savePath, 943, '\u03AA');
                fileName = brameDor.Resources.Forms.FrmSettings.GetPathComponent<string>(savePath, 748, '\u02EA');
            }

            string path = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.ShowSaveDialog<string, string, string>(
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.FormatText<object, string>(
                    brameDor.Resources.UserControls.ctlWelcome.DecodeString(604962422, null, ']', 6),
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ResourceText72(), 144, '\u009B'),
                strategyFolder, fileName, '\u038C', 920);

            // An empty result means the dialog was cancelled; nothing is saved and the item text
            // is left unchanged.
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            bool saved = false;
            ProgressDialog progress = null;
            try
            {
                // The name is taken from the chosen path before saving, so it stays changed even
                // when the save fails, and it is what the item text shows afterwards.
                strategy.Name = brameDor.Resources.Forms.FrmSettings.ResolveStringValue<string>(path, 652, '\u02D5');
                progress = ProgressDialog.RefreshAll();
                saved = strategy.SaveToFile(path, StrategyContext.DEFAULT_SAVE_VERIFY, true, true);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                saved = false;
            }
            finally
            {
                // Runs even after an exception; progress is still null if RefreshAll itself threw.
                ProgressDialog.ProcessItems(progress);
            }

            // Failures are logged with LoadSave's last exception and shown in an error dialog that
            // has no owner window.
            if (!saved)
            {
                Logger.Iceberg.Error(DataFeedGridForm.DecryptString(0, 470645100, 7, '\u000F'),
                    LoadSave.GetLastException());
                beeDialogs.ShowTaskError(
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ResourceText33(),
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ResourceText32(),
                    true, null);
            }
            else
            {
                StrategiesManagement.SetStrategyName(strategy, path);
            }

            // The item text and open-strategy list are refreshed after both success and failure,
            // but only when an owning form is found for the control.
            MainRibbonForm owner = FindOwnerForm(p);
            if (owner != null)
            {
                owner.SetItemText(p, strategy.Name);
                RefreshOpenStrategies();
            }
        }

        /// <summary>
        /// A mode from the strategy's own settings wins; without a context or settings the global
        /// chain setting is used. Only when the result is still the default value does the user get
        /// asked.
        /// </summary>
        internal static ChainViewMode SelectChainViewMode(StrategyContext p)
        {
            ChainViewMode chainViewMode = default(ChainViewMode);
            if (p != null && p.Settings != null)
            {
                chainViewMode = brameDor.Resources.Forms.frmAbout.GetChainViewMode<galdaLio.Strategies.StrategySettings>(p.Settings, 471, 414);
            }
            else
            {
                chainViewMode = (ChainViewMode) beeSettings.Iceberg.Chain.Mode;
            }

            if (chainViewMode != default(ChainViewMode))
            {
                return chainViewMode;
            }

            // The wait cursor is hidden while the modal dialog is open and restored to its earlier
            // state afterwards, whatever the dialog result.
            bool useWaitCursor = Application.UseWaitCursor;
            Application.UseWaitCursor = false;
            using (FrmSelectChainViewMode frmSelectChainViewMode = new FrmSelectChainViewMode())
            {
                if (frmSelectChainViewMode.ShowDialog() == DialogResult.OK)
                {
                    chainViewMode = frmSelectChainViewMode.Result;
                }
            }

            Application.UseWaitCursor = useWaitCursor;
            return chainViewMode;
        }
    }
}
