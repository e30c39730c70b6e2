/*
 * Builds strategy controls for the main ribbon form from serialized bytes, saves a control's
 * strategy to a file, and resolves a chain view mode. CreateStrategyControl loads a
 * StrategyContext, gets a view mode from SelectChainViewMode, builds the control through the
 * overload that takes the context, then starts the underlying data download, real-time updates and
 * background tasks in that order. HandleStrategyCommand works out a target path, writes the
 * control's context to it while a wait form is shown, then updates the strategy name and the item
 * text on the form that owns the control.
 */
namespace App.Ribbon
{
    using calneVo;
    using zalneBex;
    using galdaLio;
    using brameDor;
    using brameDor.Forms;
    using brameDor.Resources.Forms;
    using brameDor.Resources.Forms.Ribbon;
    using brameDor.Resources.UserControls;
    using brameDor.Resources.UserControls.Sidebar;
    using beeUI;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro;
    using IxroLio.Strategy.Controls;
    using IxroLio.UI;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Returns null when the bytes are null, the context cannot be loaded, no view mode is
        /// resolved, or any step throws. checkState only decides whether a load failure is shown to
        /// the user in an error form; the failure is logged either way.
        /// </summary>
        internal ctlStrategy CreateStrategyControl(List<byte> serializedStrategy, bool checkState)
        {
            // Both are declared outside the try so the catch can dispose whatever was created
            // before an exception.
            StrategyContext strategy = null;
            ctlStrategy control = null;
            try
            {
                if (serializedStrategy == null)
                    return null;

                strategy = StrategyContext.LoadFromStream(serializedStrategy);
                if (strategy == null)
                {
                    if (checkState)
                    {
                        FrmNotifyFeatureTriggerLevels.ႤႳ(false, 197, 'ê');
                        ThemeSettingsControl.ShowErrorForm<IWin32Window, string, string>(RibbonIcebergStrategyGeneral.ႳႥႥ(), RibbonIcebergStrategyGeneral.ႳႥႳ(), true, this, 243, 135);
                    }
                    // The failure is logged with the last exception when one is available,
                    // otherwise with a plain message.
                    Exception lastError = WelcomeView.GetLastException(509, 387) as Exception;
                    if (lastError != null)
                        frmAbout.ႠႠ<Logger, Exception>(ControlLookup.ႳႳ('Ħ', 'ů'), lastError, 784, 850);
                    else
                        WelcomeView.LogMessage<object, Logger>(ControlLookup.ႳႳ('̤', 'ͭ'), frmMainImages.ႰႰ(0, 1137878940, null), 1001, 975);
                    return null;
                }

                // When this check passes, the counter on ribbonControl is incremented and its new
                // value goes into the string passed with the strategy. The counter lives on the
                // ribbon control, so it keeps growing across calls: the first such strategy gets
                // 1, the next gets 2.
                if (RibbonIcebergStrategyPlanning.Ⴀ<string>(RibbonStockScanner.ႠႰ<StrategyContext>(strategy, 915, 905), 'ɐ', 'Ȇ'))
                {
                    ribbonControl.retryCount++;
                    SplashScreen.ႷႼ<StrategyContext, string>(strategy, RibbonIcebergStrategyHedgingSettings.Ⴍ<string, object, object>(frmMainImages.ႰႰ(2, 1137878912, null), RibbonIcebergStrategyGeneral.ႳႠႤ(), ribbonControl.retryCount.ToString(), 'Ȫ', 607), 770, '̧');
                }

                galdaLio.ChainViewMode viewMode = SelectChainViewMode(strategy);
                // The default mode means none was resolved, for example when the selection dialog
                // was cancelled, so no control is built.
                if (viewMode == default(galdaLio.ChainViewMode))
                    return null;

                control = CreateStrategyControl(strategy, viewMode, checkState);
                // These starts run only after the control exists. If any of them throws, the catch
                // disposes both the control and the strategy.
                strategy.StartDownloadUnderlyingData();
                strategy.StartRealTime();
                StartStrategyTasks(strategy);
                return control;
            }
            catch (Exception exception)
            {
                Logger.Iceberg.Error(exception);
                if (control != null)
                {
                    control.Dispose();
                }
                if (strategy != null)
                {
                    strategy.Dispose();
                }
                return null;
            }
        }

        /// <summary>
        /// Runs handler.ResumeStrategy on a separate task only when the context is non-null and
        /// IsSuspended returns true; otherwise nothing starts. The task is not awaited, so its
        /// exceptions never reach this method.
        /// </summary>
        private static void StartStrategyTasks(StrategyContext strategy)
        {
            StrategyHandler handler = new StrategyHandler();
            handler.Context = strategy;
            if (handler.Context == null || !WelcomeForm.IsSuspended<StrategyContext>(handler.Context, '˄', 704))
                return;

            // The key is set before the task starts so that ResumeStrategy sees it.
            handler.Key = RibbonStockScanner.Ⴅ<object, string>(RibbonIcebergStrategyGeneral.ႳႣႥ(), RibbonIcebergVolatilityFinder_it.ႠႠ<StrategyContext>(handler.Context, 577, 592), 'ǵ', 506);
            Task.Factory.StartNew(new Action(handler.ResumeStrategy));
        }

        /// <summary>
        /// Does nothing when the control or its strategy context is null.
        /// </summary>
        private static void HandleStrategyCommand(ctlStrategy control)
        {
            if (control == null || WelcomePanel.GetStrategyContext<AbstractPartControl>(control, 230, 139) == null)
                return;

            string name = RibbonIcebergVolatilityFinder_it.ႠႠ<StrategyContext>(WelcomePanel.GetStrategyContext<AbstractPartControl>(control, 672, 717), 376, 361);
            name = RibbonIcebergVolatilityFinder_it.Ⴓ<string, string>(RibbonIcebergVolatilityFinder_it.ႰႭ<string>(name, 664, 'ʻ'), ctlWelcome.Ⴗ(844015243, null, 6, 15), 264, 'Ř');

            // The global strategy folder is the default. When the check on the context's file name
            // returns false, both the folder and the name are derived from that file name instead.
            string folder = IxroLio.UI.Global.strategyFolder;
            string fileName = RibbonChart_it.ႷႭ<StrategyContext>(WelcomePanel.GetStrategyContext<AbstractPartControl>(control, 601, 564), 'Ƥ', 417);
            if (!RibbonIcebergStrategyPlanning.Ⴀ<string>(fileName, '[', '\r'))
            {
                folder = ctlOptimizationEstimate.Ⴗ<string>(fileName, '͚', 856);
                name = RibbonOverSpreadView.Ⴗ<string>(fileName, '\u0018', '?');
            }

            string path = RibbonIcebergStrategyFinderResults.ႥႭ<string, string, string>(RibbonStockScanner.Ⴅ<object, string>(frmMainImages.Ⴍ(4, 12, 323202787, 5), RibbonIcebergStrategyGeneral.ႳႭႤ(), '<', 51), folder, name, 910, 972);
            // When this check on the built path returns true, nothing is saved and the item text
            // is not refreshed.
            if (RibbonIcebergStrategyPlanning.Ⴀ<string>(path, '˄', 'ʒ'))
                return;

            // saved is assigned in both the try and the catch, so it is always set when checked
            // below.
            bool saved;
            MetroForm waitForm = null;
            try
            {
                SplashScreen.ႷႼ<StrategyContext, string>(WelcomePanel.GetStrategyContext<AbstractPartControl>(control, 711, 682), frmOldFileFormatNotification.ႤႨ<string>(path, 145, 169), 353, 'ń');
                // If an exception occurs before this assignment, waitForm stays null. The finally
                // passes it as a ProgressForm, which is null when it is not one.
                waitForm = ProgressForm.DetachAll();
                saved = WelcomePanel.GetStrategyContext<AbstractPartControl>(control, 49, 92).SaveToFile(path, StrategyContext.DEFAULT_SAVE_VERIFY, true, true);
            }
            catch (Exception exception)
            {
                Logger.Iceberg.Error(exception);
                saved = false;
            }
            finally
            {
                ProgressForm.ResetSubscribers(waitForm as ProgressForm);
            }

            // On success the strategy name is taken from the path. On failure the last LoadSave
            // exception is logged and a task error dialog is shown.
            if (saved)
            {
                StrategiesManagement.SetStrategyName(((AbstractPartControl)control).Strategy, path);
            }
            else
            {
                Logger.Iceberg.Error((object)ResourceLookup.Ⴐ(15, typeof(ChainViewDialogMarker), 5, 1178900445), LoadSave.GetLastException());
                beeDialogs.ShowTaskError(RibbonIcebergStrategyGeneral.ႳႥႰ(), RibbonIcebergStrategyGeneral.ႳႥႤ(), true, null);
            }

            // The item text is updated only when the control's owner is a MainRibbonForm.
            MainRibbonForm form = FindOwnerForm(control) as MainRibbonForm;
            if (form == null)
                return;

            form.SetItemTextOnUi(control, ((AbstractPartControl)control).Strategy.Name);
            ႰႼႷ();
        }

        /// <summary>
        /// The strategy's own settings take priority over the global Iceberg chain mode. Only when
        /// the resolved mode is still default does a dialog ask the user.
        /// </summary>
        internal static galdaLio.ChainViewMode SelectChainViewMode(StrategyContext strategy)
        {
            galdaLio.ChainViewMode mode;
            if (strategy != null && ThemeSettingsControl.GetStrategySettings<StrategyContext>(strategy, 196, 135) != null)
            {
                mode = RibbonIcebergStrategy3DAnalysis.ႭႥ<StrategySettings>(ThemeSettingsControl.GetStrategySettings<StrategyContext>(strategy, 292, 359), 139, '¤');
            }
            else
            {
                mode = (galdaLio.ChainViewMode)beeSettings.Iceberg.Chain.Mode;
            }

            if (mode != default(galdaLio.ChainViewMode))
                return mode;

            // The value stored here is written back to Application.UseWaitCursor after the dialog
            // closes.
            bool useWaitCursor = RibbonIcebergStrategyPlanning.ႤႷ(695, 734);
            FrmNotifyFeatureTriggerLevels.ႤႳ(false, 324, 'ū');
            using (IxroLio.Chain.Forms.FrmSelectChainViewMode form = new IxroLio.Chain.Forms.FrmSelectChainViewMode())
            {
                // The mode is replaced only on OK. Otherwise it stays default, which
                // CreateStrategyControl treats as no selection.
                if (RibbonChart.Ⴈ<Form>(form, 'ʄ', 766) == DialogResult.OK)
                {
                    mode = form.Result;
                }
            }
            System.Windows.Forms.Application.UseWaitCursor = useWaitCursor;
            return mode;
        }
    }
}
