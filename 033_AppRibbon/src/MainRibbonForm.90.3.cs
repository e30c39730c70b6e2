/*
 * Handles ribbon events on the main form in three areas. A search engine sent by a search event
 * becomes a docked results list. The hedge and workflow toggle buttons are flipped and their state
 * is copied into the current strategy. Strategy commands are forwarded to helpers for whatever
 * GetStrategy returns. Small holder classes carry each handler's state: SearchEventHandler posts
 * an EvaluatorRef (engine plus back link) through BeginInvoke, and EvaluatorRef posts a
 * ResultsListUpdater (new list plus back link) through a second BeginInvoke. The chain Owner, then
 * Context, then Caller lets each later step reach the form without its own field.
 */
namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private sealed partial class SearchEventHandler
        {
            /// <summary>
            /// Accepts only a SearchEngine sender; anything else returns at once. If either check
            /// on Owner is true, the engine is released and dropped instead of shown. Otherwise
            /// RunSearchUpdate is queued with BeginInvoke, so it runs on the form's UI thread after
            /// this handler returns.
            /// </summary>
            internal void OnSearchClicked(object sender, System.EventArgs e)
            {
                // The state object captures this handler, because RunSearchUpdate runs after this
                // method has returned and still needs Owner, Id and Callback.
                EvaluatorRef update = new EvaluatorRef()
                {
                    Context = this
                };
                // The as cast yields null for a sender of any other type, and the null check below
                // turns that into a silent return.
                update.SearchEngine = sender as IxroLio.Search.Engine.SearchEngine;
                if (update.SearchEngine == null)
                {
                    return;
                }
                brameDor.Resources.Forms.Ribbon.RibbonNew.GetEngineError<IxroLio.Search.Engine.SearchEngine>(update.SearchEngine, 831, 857);
                // This is the early exit: when either call on Owner reports true, no results pane
                // is queued and the engine goes to ReleaseEngine.
                if (global::App.Ribbon.StreamExtensions.ReadControlFlags<System.Windows.Forms.Control>(Owner, 'ȑ', 'ȿ')
                    || brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.IsControlClosing<System.Windows.Forms.Control>(Owner, 480, 409))
                {
                    brameDor.Resources.UserControls.ctlWelcome.ReleaseEngine<IxroLio.Search.Engine.SearchEngine>(update.SearchEngine, 91, ';');
                    // Clearing the field after release means the EvaluatorRef no longer holds the
                    // engine.
                    update.SearchEngine = null;
                    return;
                }
                // Queuing with BeginInvoke rather than calling directly means the dock work
                // happens in a later message-loop pass on the form's thread.
                Owner.BeginInvoke(new System.Windows.Forms.MethodInvoker(update.RunSearchUpdate));
            }

            /// <summary>
            /// Has the OnOpenStrategyDelegate shape so it can be subscribed to a results list. It
            /// opens the strategy named by name through the owner form, always passes true as the
            /// third argument, and reads neither sender nor flag.
            /// </summary>
            internal void ShowMessage(object sender, string name, bool flag)
            {
                Owner.OpenStrategyControl(Owner, name, true);
            }
        }

        /// <summary>
        /// Deferred state for one search: the engine to show and the handler that started it.
        /// RunSearchUpdate reads both after OnSearchClicked has returned.
        /// </summary>
        private sealed class EvaluatorRef
        {
            /// <summary>
            /// Set to null whenever the engine is released, on both the early-exit path and the
            /// error path.
            /// </summary>
            public IxroLio.Search.Engine.SearchEngine SearchEngine;

            /// <summary>
            /// Back link used to reach Owner, Id and the shared Callback.
            /// </summary>
            public SearchEventHandler Context;

            public EvaluatorRef()
            {
            }

            /// <summary>
            /// Runs on the UI thread. It first closes any dock item registered under Context.Id. If
            /// the engine reports error text, it shows an error form and releases the engine.
            /// Otherwise it builds a filled CtlSimpleResultsList, wires its open-strategy event,
            /// docks it in a new container, pumps messages, and queues RefreshResults.
            /// </summary>
            internal void RunSearchUpdate()
            {
                // This is a direct cast, so a null result passes through but an item of another
                // type throws InvalidCastException.
                beeUI.beeDockContainerItem dockItem = (beeUI.beeDockContainerItem)Context.Owner.FindDockItemById(Context.Id);
                if (dockItem != null)
                {
                    brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert.CloseDockItem<DevComponents.DotNetBar.Bar, DevComponents.DotNetBar.DockContainerItem>(Context.Owner.statusBar, dockItem, 546, 'ɪ');
                }
                // When IsEmptyText reports false for the engine's error text, the error path runs
                // and no results pane is built.
                if (!brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.IsEmptyText<string>(brameDor.Resources.Forms.Ribbon.RibbonNew.GetEngineError<IxroLio.Search.Engine.SearchEngine>(SearchEngine, 347, 317), 'ō', 'ě'))
                {
                    // The error text is fetched again for display, and the engine is released only
                    // after the error form call returns.
                    global::App.Ribbon.ThemeSettingsControl.ShowErrorForm<System.Windows.Forms.IWin32Window, string, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.GetErrorCaption(), brameDor.Resources.Forms.Ribbon.RibbonNew.GetEngineError<IxroLio.Search.Engine.SearchEngine>(SearchEngine, 929, 967), false, null, 580, 560);
                    brameDor.Resources.UserControls.ctlWelcome.ReleaseEngine<IxroLio.Search.Engine.SearchEngine>(SearchEngine, 998, 'Ά');
                    SearchEngine = null;
                    return;
                }
                // Holder for the second deferred step. It links back to this object so
                // RefreshResults can reach the form through Caller.Context.Owner.
                ResultsListUpdater results = new ResultsListUpdater()
                {
                    Caller = this
                };
                // The formatted title is read with as string, so a non-string result from
                // FormatText reaches CreateDockContainer as a null title.
                object title = global::App.Ribbon.WatchlistSettingsPanel.FormatText<object, object, object, string>(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.GetText(265561031, null, 6), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.GetResultsLabel(), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.GetEngineName<IxroLio.Search.Engine.SearchEngine>(SearchEngine, 861, 892), brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert.GetEngineDescription<IxroLio.Search.Engine.SearchEngine>(SearchEngine, 'Š', 272), 54, 82);
                IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList resultsList = new IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList(SearchEngine);
                // Fill docking makes the list take the whole area of the container it is placed
                // in.
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.SetDock<System.Windows.Forms.Control>(resultsList, System.Windows.Forms.DockStyle.Fill, 'g', 61);
                results.ResultsList = resultsList;
                // The delegate is created once and stored on Context, so every results list opened
                // through this handler subscribes the same instance.
                IxroLio.UI.GlobalEvents.OnOpenStrategyDelegate callback = Context.Callback;
                if (callback == null)
                {
                    callback = new IxroLio.UI.GlobalEvents.OnOpenStrategyDelegate(Context.ShowMessage);
                    Context.Callback = callback;
                }
                results.ResultsList.OnOpenStrategy += callback;
                // A fresh Guid on each call means each search opens its own container rather than
                // replacing an earlier one.
                Context.Owner.CreateDockContainer(results.ResultsList, title as string, ChartDisplayMode.SearchResults, System.Guid.NewGuid());
                // DoEvents processes pending window messages before the refresh is queued. Other
                // queued handlers, including re-entrant ones, can also run at this point.
                System.Windows.Forms.Application.DoEvents();
                // The refresh is deferred again, so it runs after the current message finishes and
                // the container exists.
                Context.Owner.BeginInvoke(new System.Windows.Forms.MethodInvoker(results.RefreshResults));
            }
        }

        /// <summary>
        /// Carries the new results list into the deferred refresh.
        /// </summary>
        private sealed class ResultsListUpdater
        {
            public IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList ResultsList;

            public EvaluatorRef Caller;

            public ResultsListUpdater()
            {
            }

            /// <summary>
            /// Passes the owner form and the list to the static RefreshDockContainers, reaching the
            /// form through two back links.
            /// </summary>
            internal void RefreshResults()
            {
                MainRibbonForm.RefreshDockContainers(Caller.Context.Owner, ResultsList);
            }
        }

        /// <summary>
        /// State shared by the two hedge toggle handlers: the two ribbon buttons they flip and the
        /// form used to find the current strategy.
        /// </summary>
        private sealed class HedgeOptionsHandlers
        {
            public DevComponents.DotNetBar.ButtonItem DeltaHedgeItem;

            public DevComponents.DotNetBar.ButtonItem GlobalHedgeItem;

            public MainRibbonForm Form;

            public HedgeOptionsHandlers()
            {
            }

            /// <summary>
            /// Works only when there is a strategy, a strategy context, and settings on that
            /// context; otherwise it returns with the button unchanged. For a locked strategy it
            /// shows a notice and makes no change. Otherwise it inverts DeltaHedgeItem and copies
            /// the new state into both DeltaHedge and GlobalHedgeEnable. For example, unchecked
            /// becomes checked and both settings become true.
            /// </summary>
            internal void OnHedgeOptionChanged(object sender, System.EventArgs e)
            {
                IxroLio.Strategy.Controls.ctlStrategy strategy = Form.GetStrategy();
                if (strategy == null)
                {
                    return;
                }
                if (global::App.Ribbon.WelcomePanel.GetStrategyContext<IxroLio.UI.AbstractPartControl>(strategy, 486, 395) == null)
                {
                    return;
                }
                if (global::App.Ribbon.ThemeSettingsControl.GetStrategySettings<galdaLio.StrategyContext>(global::App.Ribbon.WelcomePanel.GetStrategyContext<IxroLio.UI.AbstractPartControl>(strategy, 630, 539), 483, 416) == null)
                {
                    return;
                }
                // The lock test comes after the context checks and before the toggle, so a locked
                // strategy never sees its button or settings change.
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.IsHedgeLocked<IxroLio.Strategy.Controls.ctlStrategy>(strategy, 680, 'ʹ'))
                {
                    global::App.Ribbon.StreamExtensions.ShowTaskDialog<string, System.Windows.Forms.IWin32Window, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetNoticeText(), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetNoticeCaption(), false, null, 'Ϲ', 'Ͻ');
                    return;
                }
                // The toggle goes through GetItemChecked and SetItemChecked, and the next lines
                // read DeltaHedgeItem.Checked, so they see whatever state SetItemChecked left.
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.SetItemChecked<DevComponents.DotNetBar.ButtonItem>(DeltaHedgeItem, !brameDor.MethodExtensions.GetItemChecked<DevComponents.DotNetBar.ButtonItem>(DeltaHedgeItem, 875, '̙'), 789, 889);
                strategy.Strategy.Settings.DeltaHedge = DeltaHedgeItem.Checked;
                strategy.Strategy.Settings.GlobalHedgeEnable = DeltaHedgeItem.Checked;
                // Marks the strategy control for a full redraw after its hedge settings change.
                strategy.FullRedrawRequired = true;
            }

            /// <summary>
            /// Inverts GlobalHedgeItem and copies its new state into the workflow manager's Enabled
            /// flag. The button is flipped before the extension and manager are looked up, so when
            /// either is null the button changes but nothing else does.
            /// </summary>
            internal void OnWorkflowChanged(object sender, System.EventArgs e)
            {
                IxroLio.Strategy.Controls.ctlStrategy strategy = Form.GetStrategy();
                if (strategy == null)
                {
                    return;
                }
                if (global::App.Ribbon.WelcomePanel.GetStrategyContext<IxroLio.UI.AbstractPartControl>(strategy, 163, 206) == null)
                {
                    return;
                }
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.SetItemChecked<DevComponents.DotNetBar.ButtonItem>(GlobalHedgeItem, !brameDor.MethodExtensions.GetItemChecked<DevComponents.DotNetBar.ButtonItem>(GlobalHedgeItem, 328, 'ĺ'), 624, 540);
                // GetExtension is asked for the WorkflowExtension type, and the as cast turns any
                // other result into null, which ends the handler.
                IxroLio.Workflow.WorkflowExtension workflow = brameDor.Resources.Forms.Ribbon.RibbonHelp.GetExtension<galdaLio.StrategyContext, System.Type>(global::App.Ribbon.WelcomePanel.GetStrategyContext<IxroLio.UI.AbstractPartControl>(strategy, 735, 690), typeof(IxroLio.Workflow.WorkflowExtension), 781, 865) as IxroLio.Workflow.WorkflowExtension;
                if (workflow == null)
                {
                    return;
                }
                if (workflow.Manager == null)
                {
                    return;
                }
                workflow.Manager.Enabled = GlobalHedgeItem.Checked;
            }
        }

        /// <summary>
        /// Each handler here reads Form, returns if it or the current strategy is null, then passes
        /// the strategy to one helper. Several handlers share a helper and differ only in the
        /// integer they pass.
        /// </summary>
        internal sealed class ControlLinkHolder
        {
            public MainRibbonForm Form;

            public ControlLinkHolder()
            {
            }

            internal void OnCloseStrategy(object sender, System.EventArgs e)
            {
                // Copying Form into a local once means the null check and the GetStrategy call use
                // the same reference.
                MainRibbonForm form = Form;
                if (form == null)
                {
                    return;
                }
                global::IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = form.GetStrategy();
                if (ctlStrategy == null)
                {
                    return;
                }
                global::App.Ribbon.ScanStatusControl.RunStrategyAction<global::IxroLio.Strategy.Controls.ctlStrategy>(ctlStrategy, 'Ď', 302);
            }

            internal void OnStartTrading(object sender, System.EventArgs e)
            {
                MainRibbonForm form = Form;
                if (form == null)
                {
                    return;
                }
                global::IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = form.GetStrategy();
                if (ctlStrategy == null)
                {
                    return;
                }
                // Start, pause and stop all go through ApplyExpiryFilter; only the second argument
                // differs (2, 4 and 10000).
                global::App.Ribbon.SettingsView.ApplyExpiryFilter<global::IxroLio.Strategy.Controls.ctlStrategy>(ctlStrategy, 2, 821, '̽');
            }

            internal void OnPauseStrategy(object sender, System.EventArgs e)
            {
                MainRibbonForm form = Form;
                if (form == null)
                {
                    return;
                }
                global::IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = form.GetStrategy();
                if (ctlStrategy == null)
                {
                    return;
                }
                global::App.Ribbon.SettingsView.ApplyExpiryFilter<global::IxroLio.Strategy.Controls.ctlStrategy>(ctlStrategy, 4, 830, '̶');
            }

            internal void OnStopStrategy(object sender, System.EventArgs e)
            {
                MainRibbonForm form = Form;
                if (form == null)
                {
                    return;
                }
                global::IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = form.GetStrategy();
                if (ctlStrategy == null)
                {
                    return;
                }
                global::App.Ribbon.SettingsView.ApplyExpiryFilter<global::IxroLio.Strategy.Controls.ctlStrategy>(ctlStrategy, 10000, 966, 'ώ');
            }

            internal void OnResetStrategy(object sender, System.EventArgs e)
            {
                MainRibbonForm form = Form;
                if (form == null)
                {
                    return;
                }
                global::IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = form.GetStrategy();
                if (ctlStrategy == null)
                {
                    return;
                }
                // Reset uses RunStrategyAction on IcebergSettingsPanel, a different class from the
                // one close uses.
                global::App.Ribbon.IcebergSettingsPanel.RunStrategyAction<global::IxroLio.Strategy.Controls.ctlStrategy>(ctlStrategy, 299, 'Ł');
            }

            internal void OnExportStrategy(object sender, System.EventArgs e)
            {
                MainRibbonForm form = Form;
                if (form == null)
                {
                    return;
                }
                global::IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = form.GetStrategy();
                if (ctlStrategy == null)
                {
                    return;
                }
                // Export passes null for the Action argument.
                global::brameDor.GlobalWorkspace.ExportStrategy<System.Action, global::IxroLio.Strategy.Controls.ctlStrategy>(ctlStrategy, null, 'Ɍ', 545);
            }

            internal void OnCloneStrategy(object sender, System.EventArgs e)
            {
                MainRibbonForm form = Form;
                if (form == null)
                {
                    return;
                }
                global::IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = form.GetStrategy();
                if (ctlStrategy == null)
                {
                    return;
                }
                // Clone, load, save, edit, delete, rename, show log and reset defaults all call
                // ApplyStrategySelection and differ only in the integer passed: 5, 9, 17, 25, 33,
                // 49, 65 and 100000.
                global::App.Ribbon.IcebergSettingsPanel.ApplyStrategySelection<global::IxroLio.Strategy.Controls.ctlStrategy>(ctlStrategy, 5, 878, 798);
            }

            internal void OnLoadStrategy(object sender, System.EventArgs e)
            {
                MainRibbonForm form = Form;
                if (form == null)
                {
                    return;
                }
                global::IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = form.GetStrategy();
                if (ctlStrategy == null)
                {
                    return;
                }
                global::App.Ribbon.IcebergSettingsPanel.ApplyStrategySelection<global::IxroLio.Strategy.Controls.ctlStrategy>(ctlStrategy, 9, 271, 383);
            }

            internal void OnSaveStrategy(object sender, System.EventArgs e)
            {
                MainRibbonForm form = Form;
                if (form == null)
                {
                    return;
                }
                global::IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = form.GetStrategy();
                if (ctlStrategy == null)
                {
                    return;
                }
                global::App.Ribbon.IcebergSettingsPanel.ApplyStrategySelection<global::IxroLio.Strategy.Controls.ctlStrategy>(ctlStrategy, 17, 248, 136);
            }

            internal void OnEditStrategy(object sender, System.EventArgs e)
            {
                MainRibbonForm form = Form;
                if (form == null)
                {
                    return;
                }
                global::IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = form.GetStrategy();
                if (ctlStrategy == null)
                {
                    return;
                }
                global::App.Ribbon.IcebergSettingsPanel.ApplyStrategySelection<global::IxroLio.Strategy.Controls.ctlStrategy>(ctlStrategy, 25, 33, 81);
            }

            internal void OnDeleteStrategy(object sender, System.EventArgs e)
            {
                MainRibbonForm form = Form;
                if (form == null)
                {
                    return;
                }
                global::IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = form.GetStrategy();
                if (ctlStrategy == null)
                {
                    return;
                }
                global::App.Ribbon.IcebergSettingsPanel.ApplyStrategySelection<global::IxroLio.Strategy.Controls.ctlStrategy>(ctlStrategy, 33, 201, 185);
            }

            internal void OnRenameStrategy(object sender, System.EventArgs e)
            {
                MainRibbonForm form = Form;
                if (form == null)
                {
                    return;
                }
                global::IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = form.GetStrategy();
                if (ctlStrategy == null)
                {
                    return;
                }
                global::App.Ribbon.IcebergSettingsPanel.ApplyStrategySelection<global::IxroLio.Strategy.Controls.ctlStrategy>(ctlStrategy, 49, 666, 746);
            }

            internal void OnShowStrategyLog(object sender, System.EventArgs e)
            {
                MainRibbonForm form = Form;
                if (form == null)
                {
                    return;
                }
                global::IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = form.GetStrategy();
                if (ctlStrategy == null)
                {
                    return;
                }
                global::App.Ribbon.IcebergSettingsPanel.ApplyStrategySelection<global::IxroLio.Strategy.Controls.ctlStrategy>(ctlStrategy, 65, 470, 422);
            }

            internal void OnResetDefaults(object sender, System.EventArgs e)
            {
                MainRibbonForm form = Form;
                if (form == null)
                {
                    return;
                }
                global::IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = form.GetStrategy();
                if (ctlStrategy == null)
                {
                    return;
                }
                global::App.Ribbon.IcebergSettingsPanel.ApplyStrategySelection<global::IxroLio.Strategy.Controls.ctlStrategy>(ctlStrategy, 100000, 969, 953);
            }

            internal void OnOpenStrategyPanel(object sender, System.EventArgs e)
            {
                MainRibbonForm form = Form;
                if (form == null)
                {
                    return;
                }
                global::IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = form.GetStrategy();
                if (ctlStrategy == null)
                {
                    return;
                }
                // Opening the panel goes through its own helper rather than
                // ApplyStrategySelection.
                global::brameDor.SplashScreen.OpenStrategyPanel<global::IxroLio.Strategy.Controls.ctlStrategy>(ctlStrategy, 'ϰ', 'ν');
            }
        }

        private sealed partial class ButtonGroupState2
        {
            /// <summary>
            /// The button this group state is paired with.
            /// </summary>
            public DevComponents.DotNetBar.ButtonItem ActionButton;

            /// <summary>
            /// Link to the holder whose handlers run the strategy commands.
            /// </summary>
            public ControlLinkHolder ControlLink;

            public ButtonGroupState2()
            {
            }
        }
    }
}
