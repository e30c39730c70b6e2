/*
 * Creates strategy controls and places them as document items in the form's dock.
 * CreateStrategyControl builds an empty control under a wait cursor. When the caller is on the
 * wrong thread, it hands the work to state.LoadStrategy through an invoke instead.
 * ResolveStrategyControl checks a file path, loads a context and builds its control through an
 * overload, then optionally docks it, runs it and queues an auto-size step.
 * LoadStrategyFolderAsync lists matching files and dispatches their names on a task, so its caller
 * does not wait.
 */
namespace App.Ribbon
{
    using System;
    using System.Windows.Forms;

    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal MainRibbonForm.ChartPanel5 chartPanel;
        internal MainRibbonForm.OrderPanel TabHolder;
        internal MainRibbonForm.ChartPanel6 ChartPanel;
        internal MainRibbonForm.ToolbarPanel ToolbarView;
        internal MainRibbonForm.AlertMenuState AlertButton;
        internal MainRibbonForm.SidePanel AlertPanel;
        internal MainRibbonForm.SettingsPanel2 gridPanel;
        internal MainRibbonForm.SettingsPanel StrategyPanel;
        internal MainRibbonForm.ChartPanel3 AccountPage;
        internal MainRibbonForm.RibbonHelpPanel AccountPanel;
        internal MainRibbonForm.AlertsPanel2 AlertsHost;
        internal MainRibbonForm.TradesPanel StrategyRibbon;
        /// <summary>
        /// Static, so the last status text is shared by every MainRibbonForm instance rather than
        /// held per form.
        /// </summary>
        private static string lastStatusText;
        internal MainRibbonForm.AlertsPanel ChartPanel2;
        internal MainRibbonForm.AlertPanel3 AlertView;
        internal MainRibbonForm.DockState AlertCenterControl;
        internal MainRibbonForm.CommandState ViewSwitcherHost;
        private System.Threading.Timer refreshTimer2;
        internal MainRibbonForm.ThemeState GridHost;
        internal MainRibbonForm.ChartDockPanel ChartHost;
        internal MainRibbonForm.AccessControlModel AccessControlHost;
        internal readonly System.Runtime.InteropServices.HandleRef WindowHandle;
        /// <summary>
        /// CreateStrategyControl compares this value with a managed thread id, and a mismatch sends
        /// creation through the invoke path.
        /// </summary>
        internal int ActiveTabIndex;
        private string pendingTitle;
        private BacktestGridView sessionState;
        private System.Threading.Timer refreshTimer;
        private string statusText;
        private DevComponents.Editors.ComboItem selectedComboItem;
        public DevComponents.DotNetBar.LabelItem StatusLabel;
        /// <summary>
        /// Holds sessionCount, which numbers each new strategy control so its dock title differs
        /// from earlier ones.
        /// </summary>
        private WatchlistSettingsPanel.MainFormState ActiveGroupState;

        /// <summary>
        /// Returns null when the first check on the form holds, when no chain view mode resolves,
        /// or when creation throws before the control is assigned. isSimulated is copied into state
        /// so the invoked path sees the same flag.
        /// </summary>
        internal IxroLio.Strategy.Controls.ctlStrategy CreateStrategyControl(bool isSimulated = true)
        {
            MainRibbonForm.StrategyCallbackState state = new MainRibbonForm.StrategyCallbackState();
            state.Owner = this;
            state.IsSimulated = isSimulated;

            // When this check on the form returns true, null comes back before the wait cursor is
            // touched.
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.IsControlDisposed<Control>(this, 'Ɩ', 'ǡ'))
            {
                return null;
            }

            // On this path state.LoadStrategy runs through InvokeControl, and whatever it leaves
            // in state.Strategy is returned. The field is cleared first, so null comes back if
            // nothing sets it.
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.IsInvokeRequired<Control>(this, 541, 'Ȧ')
                || ActiveTabIndex != brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GetManagedThreadId<System.Threading.Thread>(SidebarPanel.FindCurrentThread(492, 'ƪ'), 801, 'ͨ'))
            {
                state.Strategy = null;
                WatchlistSettingsPanel.InvokeControl<Control, Delegate>(this, new MethodInvoker(state.LoadStrategy), 783, 803);
                return state.Strategy;
            }

            // Set here and reset in finally, so every exit below, including the early null return,
            // clears the wait cursor.
            brameDor.Resources.Forms.Ribbon.RibbonBroker.SetUseWaitCursor(true, 'ˠ', 646);
            IxroLio.Strategy.Controls.ctlStrategy control = null;
            try
            {
                galdaLio.StrategyContext context = null;
                // No context exists yet, so the mode is resolved with null; a default mode ends
                // the method with null.
                galdaLio.ChainViewMode mode = ResolveChainViewMode(null);
                if (mode == default(galdaLio.ChainViewMode))
                {
                    return null;
                }

                // context is passed by ref and starts as null, so only the constructor can give it
                // a value here.
                IxroLio.Strategy.Controls.ctlStrategy strategy = new IxroLio.Strategy.Controls.ctlStrategy(ref context, mode, state.IsSimulated);
                brameDor.frmCalcoliRapidiCommissioni.SetDock<Control>(strategy, DockStyle.Fill, 'Ǒ', 483);
                // Assigned before handlers and docking, so if a later step throws, the catch logs
                // and the undocked control is still returned.
                control = strategy;

                AttachStrategyHandlers(control);
                // Incremented before the title is built: after two earlier sessions, this
                // control's title ends in "3".
                ActiveGroupState.sessionCount = ActiveGroupState.sessionCount + 1;

                // The as string cast below yields null for the dock title if this result is not a
                // string.
                object title = brameDor.Resources.Forms.Ribbon.RibbonChart.ConcatValues<object, object, string>(
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetString(8, 6L, 1538806297, 16),
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetStrategyCaption(),
                    ActiveGroupState.sessionCount.ToString(), 125, 54);

                // A new Guid per call keeps each dock item distinct even when titles match.
                this.CreateDockItem(control, title as string, MainRibbonForm.DockSide.Document, Guid.NewGuid());
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                Application.UseWaitCursor = false;
            }
            return control;
        }

        /// <summary>
        /// Returns null when the path check fails, the file does not load as a StrategyContext, no
        /// mode resolves, control creation fails, or anything throws. With dock false the control
        /// is still built and run but left for the caller to place.
        /// </summary>
        internal IxroLio.Strategy.Controls.ctlStrategy ResolveStrategyControl(object sender, string filePath, bool dock = true)
        {
            if (!LanguageSelectorControl.PathExists<string>(filePath, 990, 970))
            {
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.LogWarning<string, zalneBex.Logger, object>(
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetString(570, 'Ȃ'),
                    brameDor.Forms.FrmNotifyFeatureTriggerLevels.GetLogger(4, null, 352863176, null),
                    filePath, 'O', 60);
                return null;
            }

            brameDor.Resources.Forms.Ribbon.RibbonBroker.SetUseWaitCursor(true, 'Ϳ', 793);
            try
            {
                MainRibbonForm.PartControlAutoSizer sizer = new MainRibbonForm.PartControlAutoSizer();
                // The result is type-checked next rather than cast, so a file of another type is
                // logged and yields null instead of throwing.
                object loaded = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.LoadStrategyFile<string>(filePath, false, 125, 28);
                if (!(loaded is galdaLio.StrategyContext))
                {
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.LogWarning<string, zalneBex.Logger, object>(
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetString(396, 'ƴ'),
                        brameDor.Forms.Subviews.CtlSettingsSpeech.GetLogger(775826071, 10L, 2),
                        filePath, 'Ŕ', 295);
                    return null;
                }

                galdaLio.StrategyContext context = (galdaLio.StrategyContext)loaded;
                galdaLio.ChainViewMode mode = ResolveChainViewMode(context);
                if (mode == default(galdaLio.ChainViewMode))
                {
                    return null;
                }

                // The sizer keeps the part so the queued AutoSizePart call can reach it later.
                sizer.PartControl = CreateStrategyControl(context, mode, true);
                if ((object)sizer.PartControl == null)
                {
                    // When no control was built, the context is disposed here unless this check
                    // reports it already disposed.
                    if (!brameDor.Resources.UserControls.Sidebar.frmStrategySettings.IsContextDisposed<galdaLio.StrategyContext>(context, 506, 506))
                    {
                        WelcomeControl.DisposeStrategyContext<galdaLio.StrategyContext>(context, 128, 246);
                    }
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.LogWarning<string, zalneBex.Logger, object>(
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetString(647, 'ʿ'),
                        brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetLogger(1162287214, 2, null),
                        filePath, 'ʹ', 714);
                    return null;
                }

                if (dock)
                {
                    this.CreateDockItem(sizer.PartControl, context.Name, MainRibbonForm.DockSide.Document, Guid.NewGuid());
                }

                // AutoSizePart is then queued through DelayedActions with a value of 2500 and
                // CloseAllWindows follows; the method returns without running the queued step.
                RunStrategyAsync(context);
                calneVo.DelayedActions.AddAction(2500, new Action(sizer.AutoSizePart));
                CloseAllWindows();
                // The as cast yields null if the part is not a ctlStrategy.
                return sizer.PartControl as IxroLio.Strategy.Controls.ctlStrategy;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
                return null;
            }
            finally
            {
                Application.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// The search pattern joins a string with the strategy file extension and is applied in
        /// IxroLio.UI.Global.strategyFolder. The names reach DispatchNames through state.
        /// </summary>
        internal void LoadStrategyFolderAsync()
        {
            MainRibbonForm.FolderLoadState state = new MainRibbonForm.FolderLoadState();
            state.Owner = this;
            state.Names = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.GetFiles<string, string>(
                brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ConcatValues<object, string>(
                    brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetString(2, 'O', 306866306),
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetStrategyFileExtension(), 229, 134),
                IxroLio.UI.Global.strategyFolder, 132, 146);

            // A null or empty file list starts no task.
            if (state.Names == null || state.Names.Length < 1)
            {
                return;
            }

            // The task from StartNew is not awaited, so this method returns while DispatchNames
            // works through state.Names.
            CommissionCalculatorForm.GetTaskFactory(789, 801).StartNew(new Action(state.DispatchNames));
        }
    }
}
