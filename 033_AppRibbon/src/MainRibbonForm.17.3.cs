/*
 * Opens strategy views in the ribbon main windows, either reusing a strategy already docked under
 * the same name or building a new one. OpenStrategyForm searches every form in the shared
 * OpenForms registry, skipping disposed or disposing forms and controls, and compares each docked
 * strategy's context name with the requested name. On a match it asks the user whether to switch
 * to that tab through the form's bar manager, open a second copy through FindInstance, or do
 * nothing. RefreshStrategyView moves onto the UI thread when needed, builds the control through
 * CreateStrategyControl, docks it and refreshes the ribbon. CreateStrategyControl first waits,
 * with a time limit, for the context to recalculate, then refuses to build while any required data
 * feed is disconnected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using galdaLio;

namespace App.Ribbon {
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm {
        internal MainRibbonForm.ChartPanel3 ChartHost;
        internal MainRibbonForm.ChartPanel4 ChartPanel;
        internal MainRibbonForm.ChartTabState ComparisonPanel;
        internal MainRibbonForm.AlertPanelItem AlertItems;
        internal MainRibbonForm.AccountsGroup OrderBar;
        internal MainRibbonForm.StatusPanel AlertPanel;
        internal MainRibbonForm.AccountMenu2 ActionButton;
        internal MainRibbonForm.WatchlistPanel AccountsPanel;
        internal MainRibbonForm.SettingsGroup ScannerPanel;
        internal MainRibbonForm.AlertsGroup AlertsPanel;
        internal MainRibbonForm.VolatilityPanelState ToolbarItems;
        internal MainRibbonForm.EditState ChartWindowFlags;
        internal MainRibbonForm.AlertGroup ActiveButton;
        private static string ChartCaption;
        internal MainRibbonForm.ConnectionState AccountPanel;
        internal MainRibbonForm.ChartTabPanel ChartTabHost;
        internal MainRibbonForm.AccountBarGroup AccountBar;
        private MainRibbonForm.AlertPanel2 activePanel;
        internal MainRibbonForm.AccountSection AccountMenu;
        internal MainRibbonForm.ChartSeriesThree AlertsTab;
        internal MainRibbonForm.AlertBarState LayoutPanel;
        internal MainRibbonForm.AccountPanelItem ActiveTabs;
        internal static readonly calneVo.ThreadSafeObject<string> SharedStatus;
        /// <summary>
        /// Registry of open main forms; only its keys are read here, to search every form for an
        /// already-docked strategy.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<MainRibbonForm, int> OpenForms;
        private System.Guid instanceId;
        internal int UiThreadId;
        private System.Windows.Forms.Control activeControl;
        internal bool IsLoaded;
        private int retryCount;
        private int lastIndex;
        private readonly System.Collections.Concurrent.ConcurrentDictionary<DevComponents.DotNetBar.DockContainerItem, int> dockItemCounts;
        /// <summary>
        /// Its barManager is used to find the bar that holds a matched dock item so that tab can be
        /// selected.
        /// </summary>
        private MainWindow.AppState ribbonControl;

        internal static void OpenStrategyForm(object source, string strategyName, bool checkOpen) {
            // A strategy name with no text does nothing at all.
            if (!brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.HasText<string>(strategyName, 'Ͽ', 'Ϊ')) {
                return;
            }
            // Without checkOpen the duplicate search is skipped; if FindInstance returns null, the
            // null-conditional call means nothing opens.
            if (!checkOpen) {
                FindInstance()?.OpenStrategyControl(source, strategyName, true);
                return;
            }
            Tuple<MainRibbonForm, DockContainerItem> found = null;
            // Enumerating a ConcurrentDictionary does not throw if forms are added or removed
            // during the loop, so the search can run while forms open and close.
            foreach (KeyValuePair<MainRibbonForm, int> entry in OpenForms) {
                MainRibbonForm form = entry.Key;
                if (form == null) {
                    continue;
                }
                if (brameDor.MainWindowWorkspace.IsControlDisposed<Control>(form, 188, 'ì')) {
                    continue;
                }
                if (brameDor.Resources.Forms.frmMainImages.IsControlDisposing<Control>(form, 446, 'Ɖ')) {
                    continue;
                }
                List<DockContainerItem> items = form.LoadDockContainers();
                if (items == null) {
                    continue;
                }
                foreach (DockContainerItem item in items) {
                    if (item == null) {
                        continue;
                    }
                    if (brameDor.Forms.FrmNotifyFeatureTriggerLevels.IsItemDisposed<BaseItem>(item, 'Ϝ', 1013)) {
                        continue;
                    }
                    ctlStrategy strategy = form.FindDockedControl(item) as ctlStrategy;
                    if (strategy == null) {
                        continue;
                    }
                    if (brameDor.Resources.Forms.frmMainImages.IsControlDisposing<Control>(strategy, 190, '\u0089')) {
                        continue;
                    }
                    if (brameDor.MainWindowWorkspace.IsControlDisposed<Control>(strategy, 301, 'Ž')) {
                        continue;
                    }
                    // Docked controls with no strategy context, or whose context is suspended,
                    // cannot match and are skipped.
                    StrategyContext context = WelcomePanel.GetStrategyContext<IxroLio.UI.AbstractPartControl>(strategy, 512, 621);
                    if (context == null) {
                        continue;
                    }
                    if (brameDor.FormGlobalLayout.IsContextSuspended<StrategyContext>(context, 298, 340)) {
                        continue;
                    }
                    string contextName = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.GetContextName<StrategyContext>(context, 'ͬ', 783);
                    // The first matching dock item wins; the inner break ends the item loop and
                    // the check below ends the form loop.
                    if (brameDor.Resources.Forms.frmMain.TextEquals<string, string>(contextName, strategyName, 'w', 92)) {
                        found = new Tuple<MainRibbonForm, DockContainerItem>(form, item);
                        break;
                    }
                }
                if (found != null) {
                    break;
                }
            }
            // With no match, or an incomplete one, the strategy opens as new without asking the
            // user.
            if (found == null || found.Item1 == null || found.Item2 == null) {
                FindInstance()?.OpenStrategyControl(source, strategyName, true);
                return;
            }
            // The three button captions are passed in order: show existing, open new, cancel; the
            // returned value selects the branch below.
            int choice = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.ShowChoiceDialog<string, string, IWin32Window, string, string, string>(
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.StrategyAlreadyOpenTitle(),
                brameDor.Resources.Forms.Ribbon.RibbonStockScanner.FormatText<object, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.StrategyAlreadyOpenMessage(), brameDor.Resources.Forms.frmOldFileFormatNotification.GetDisplayText<string>(strategyName, 558, 534), 'Ȓ', 541),
                new string[] { brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ShowExistingText(), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.OpenNewText(), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.CancelText() },
                null,
                brameDor.Resources.UserControls.ctlWelcome.DecodeString(844014590, null, 5, 10),
                brameDor.Resources.UserControls.ctlWelcome.DecodeString(844014585, null, 2, 10),
                false,
                brameDor.Resources.UserControls.ctlWelcome.DecodeString(844014584, null, 3, 7),
                397, 385);
            // A result of 100 activates the matched dock item in its own form instead of creating
            // another control.
            if (choice == 100) {
                IEnumerator bars = brameDor.Resources.Forms.Ribbon.RibbonNew.GetCollectionEnumerator<CollectionBase>(ThemeSettingsControl.GetBars<DotNetBarManager>(found.Item1.ribbonControl.barManager, 'ă', 353), 'ċ', 260);
                try {
                    while (bars.MoveNext()) {
                        Bar bar = (Bar)bars.Current;
                        if (bar == null) {
                            continue;
                        }
                        // Only the bar whose item collection contains the matched dock item gets
                        // it as its selected tab; the loop stops at the first such bar.
                        if (SettingsView.ContainsItem<BaseItem, SubItemsCollection>(brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.GetBarItems<Bar>(bar, 'ý', 'é'), found.Item2, 233, 168)) {
                            bar.SelectedDockContainerItem = found.Item2;
                            break;
                        }
                    }
                } finally {
                    // The enumerator is obtained by hand, so it is disposed here when it supports
                    // IDisposable, as a foreach loop would do.
                    IDisposable disposable = bars as IDisposable;
                    if (disposable != null) {
                        disposable.Dispose();
                    }
                }
                // The form is brought to the front and then shown, so a form that is behind other
                // windows or hidden becomes visible with the selected tab.
                found.Item1.BringToFront();
                found.Item1.Show();
                return;
            }
            // A result of 101 opens a second copy even though one already exists; any other
            // result, such as cancel, does nothing.
            if (choice == 101) {
                FindInstance()?.OpenStrategyControl(source, strategyName, true);
            }
        }

        /// <summary>
        /// Returns null when the context is null or a required feed is disconnected; otherwise
        /// returns a fill-docked control with its events already subscribed.
        /// </summary>
        private ctlStrategy CreateStrategyControl(StrategyContext context, ChainViewMode viewMode, bool showMessage) {
            if (context == null) {
                return null;
            }
            // The recalculation count is captured before an immediate recalc is requested, so the
            // loop below can detect when a new pass finishes.
            long recalcCount = brameDor.Resources.Forms.frmOldFileFormatNotification.GetRecalcCount<StrategyContext>(context, 'ƕ', 403);
            PowerSavingsPanel.SetImmediateRecalc<StrategyContext>(context, true, 322, 258);
            int start = brameDor.Resources.Forms.Ribbon.RibbonChart.GetTickCount('̥', 875);
            // Polls every 10 until the count goes past the snapshot, for example from 7 to 8, or
            // until more than 5000 ticks pass; after a timeout it goes on anyway.
            while (brameDor.Resources.Forms.frmOldFileFormatNotification.GetRecalcCount<StrategyContext>(context, '́', 775) <= recalcCount) {
                if (brameDor.Resources.Forms.Ribbon.RibbonChart.GetTickCount('˩', 679) - start > 5000) {
                    break;
                }
                brameDor.MainWindowWorkspace.Sleep(10, '\u008A', 140);
            }
            // A context with no RequiredDataFeeds list skips the connection check, and null feeds
            // in the list are ignored.
            if (context.RequiredDataFeeds != null) {
                List<string> feedNames = new List<string>();
                foreach (global::DataFeed.IDataFeed feed in context.RequiredDataFeeds) {
                    if (feed != null) {
                        feedNames.Add(feed.DataFeedName);
                    }
                }
                if (!global::DataFeed.DataManager.CheckAllDataFeedsConnected(feedNames)) {
                    if (showMessage) {
                        // The busy state is cleared before the dialog so it is not left on while
                        // the message is shown.
                        brameDor.Forms.FrmNotifyFeatureTriggerLevels.SetBusyState(false, 463, 'Ǡ');
                        // The message lists the required feed names joined together and the feeds
                        // that are currently connected.
                        string message = string.Format(brameDor.Resources.Forms.Common.DataFeedsNotConnectedMessage(), calneVo.Extensions.StringListJoin(feedNames, PowerSavingsPanel.DecodeString(25442663, 6, 2, 0)), global::DataFeed.DataManager.GetConnectedDataFeeds());
                        beeUI.beeDialogs.ShowTaskMessage(brameDor.Resources.Forms.Common.DataFeedsNotConnectedTitle(), message, true, (IWin32Window)null);
                    }
                    // A missing connection returns null whether or not a message was shown;
                    // callers treat null as "nothing to dock".
                    return null;
                }
            }
            ctlStrategy strategy = new ctlStrategy(ref context, viewMode, true) { Dock = DockStyle.Fill };
            // Strategy events are wired before the control is handed back, so callers receive a
            // fully connected control.
            SubscribeStrategyEvents(strategy);
            return strategy;
        }

        internal void RefreshStrategyView(StrategyContext context, ChainViewMode viewMode) {
            // The arguments are captured in an action object so the same work can be handed to the
            // UI thread as a parameterless MethodInvoker.
            MainRibbonForm.ChainViewAction action = new MainRibbonForm.ChainViewAction();
            action.Owner = this;
            action.Context = context;
            action.ViewMode = viewMode;
            // Nothing is built for a form that these checks report as flagged or closing, so no
            // control is docked into a form that is going away.
            if (StreamExtensions.ReadControlFlags<Control>(this, 'Ĳ', 'Ĝ')) {
                return;
            }
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.IsControlClosing<Control>(this, 88, 33)) {
                return;
            }
            // From a background thread the call is passed to ChainViewAction.ApplyChainView on the
            // form's thread, and this call does no more work.
            if (InvokeRequired) {
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.InvokeControl<Control, Delegate>(this, new MethodInvoker(action.ApplyChainView), 84, 32);
                return;
            }
            // Passing true means a disconnected feed shows a message to the user; a null result
            // stops here, with nothing docked and no tasks started.
            ctlStrategy strategy = CreateStrategyControl(action.Context, action.ViewMode, true);
            if (strategy == null) {
                return;
            }
            // Each docked strategy gets a fresh Guid, so opening the same strategy twice yields
            // two separate containers.
            CreateDockContainer(strategy, brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.GetContextTitle<StrategyContext>(action.Context, 231, 246), MainRibbonForm.ChartDisplayMode.Strategy, Guid.NewGuid());
            // Tasks start only after the control is docked, and the ribbon is refreshed last so it
            // reflects the new strategy.
            StartStrategyTasks(action.Context);
            RefreshStrategyRibbon();
        }
    }
}
