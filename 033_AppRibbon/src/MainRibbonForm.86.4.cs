/*
 * Keeps ribbon items in step with a watchlist and supplies the bodies behind many ribbon commands.
 * AccessControlModel.ApplyWatchlistState copies a watchlist's flags, and those of its order
 * manager if one is found, into the checked states of ribbon items. It hides the action bar when
 * no order manager is found. HelpButton shows its multi-pair button only while FormRefCounts holds
 * more than one main form. ClickHandlers has a shared instance, static delegate fields and
 * instance methods that open dialogs, launch help, load or save the workspace, send pairs to a
 * cointegration monitor and close spread views. Several of these methods walk every form in
 * FormRefCounts, so they act on all open main windows, not just the caller.
 */
using calneVo;
using lorriTix;
using galdaLio;
using brameDor;
using dalmeRel;
using DataFeed;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using Forms = System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal sealed partial class AccessControlModel
        {
            /// <summary>
            /// Pushes a watchlist's display and filter flags onto this model's ribbon items; a null
            /// watchlist leaves every item as it was.
            /// </summary>
            public void ApplyWatchlistState(ctlWatchlist p)
            {
                if (p != null)
                {
                    // Each ribbon reference is null-checked on its own, so a model with only some
                    // items bound still gets the ones it has.
                    if (this.ExportButton != null)
                    {
                        this.ExportButton.Checked = p.OrderManagerVisible;
                    }
                    ctlBaseOrderManager orderManager;
                    // The order manager is looked up from the watchlist and kept only if it is a
                    // ctlBaseOrderManager; anything else, including no result, takes the else
                    // branch.
                    if ((orderManager = SidebarPanel.GetOrderManager(p, 304, 310) as ctlBaseOrderManager) != null)
                    {
                        // With an order manager present, the action bar is shown and each
                        // status-filter and legend item mirrors that manager's current flag.
                        if (this.ActionBar != null)
                        {
                            this.ActionBar.Visible = true;
                        }
                        if (this.ExportButton2 != null)
                        {
                            this.ExportButton2.Checked = orderManager.StatusFilterFilled;
                        }
                        if (this.PrintButton != null)
                        {
                            this.PrintButton.Checked = PowerSavingsSidebar.GetPartiallyFilledStatusFilter(orderManager, 'Ά', 923);
                        }
                        if (this.FilterButton != null)
                        {
                            this.FilterButton.Checked = orderManager.StatusFilterWaiting;
                        }
                        if (this.CancelledFilterItem != null)
                        {
                            this.CancelledFilterItem.Checked = orderManager.StatusFilterCancelled;
                        }
                        if (this.RejectedFilterItem != null)
                        {
                            this.RejectedFilterItem.Checked = orderManager.StatusFilterRejected;
                        }
                        if (this.HelpButton != null)
                        {
                            this.HelpButton.Checked = orderManager.LegendVisible;
                        }
                    }
                    else
                    {
                        // Without an order manager, the action bar is hidden and the order-manager
                        // items keep whatever checked state they had before.
                        if (this.ActionBar != null)
                        {
                            this.ActionBar.Visible = false;
                        }
                    }
                    // The micro chart item depends only on the watchlist, so it is set whether or
                    // not an order manager was found.
                    if (this.MicroChartButton != null)
                    {
                        this.MicroChartButton.Checked = p.MicroChartVisible;
                    }
                    return;
                }
            }
        }

        internal sealed class HelpButton
        {
            public RibbonTabItem ParentTab;

            public ButtonItem MultiPairButton;

            /// <summary>
            /// Recomputes visibility on each call; it has no effect until MultiPairButton is
            /// assigned.
            /// </summary>
            public void UpdateMultiPairState()
            {
                if (this.MultiPairButton != null)
                {
                    // Visible only with two or more tracked forms. For example, a Count of 1 hides
                    // the button and a Count of 2 shows it.
                    this.MultiPairButton.Visible = MainRibbonForm.FormRefCounts.Count > 1;
                }
            }
        }

        [Serializable]
        internal sealed partial class ClickHandlers
        {
            /// <summary>
            /// Single shared instance whose methods can serve as handler targets without creating a
            /// new object per subscription.
            /// </summary>
            public static readonly ClickHandlers Instance = new ClickHandlers();

            /// <summary>
            /// Static delegate slots shared by every form in the process; each one stays null until
            /// something assigns it.
            /// </summary>
            public static EventHandler OnOpenHandler;

            public static EventHandler OnSaveHandler;

            public static EventHandler OnExportHandler;

            public static EventHandler OnRefreshHandler;

            public static EventHandler OnCloseHandler;

            public static EventHandler OnPrintHandler;

            public static EventHandler OnHelpHandler;

            public static EventHandler OnSettingsHandler;

            public static EventHandler OnAboutHandler;

            public static EventHandler OnLayoutHandler;

            public static EventHandler OnClearHandler;

            public static MethodInvoker ResetInvoker;

            public static EventHandler OnFilterHandler;

            public static EventHandler OnSortHandler;

            public static EventHandler OnGroupHandler;

            public static EventHandler OnCopyHandler;

            public static EventHandler OnPasteHandler;

            public static EventHandler OnUndoHandler;

            public static EventHandler OnRedoHandler;

            public static Func<AnalysisMeasureType, AnalysisMeasureType> MeasureTypeSelector;

            public static Func<AnalysisMeasureType, AnalysisMeasureType> MeasureTypeFilter;

            public static EventHandler OnZoomInHandler;

            public static EventHandler OnZoomOutHandler;

            public static EventHandler OnPinHandler;

            public static EventHandler OnUnpinHandler;

            public static EventHandler OnDetachHandler;

            public static ctlCointegrationResult.OnAddPairsToMonitorDelegate AddPairsToMonitorCallback;

            public static ctlCointegrationResult.OnRemovePairDelegate RemovePairCallback;

            public static ctlCointegrationResult.OnFiltersSaveDelegate FiltersSaveCallback;

            public static ctlCointegrationResult.OnCreateChartDelegate CreateChartCallback;

            public static ctlCointegrationResult.OnAddToWatchlistDelegate AddToWatchlistCallback;

            public static EventHandler OnTileHandler;

            public static EventHandler OnCascadeHandler;

            public static EventHandler OnMinimizeHandler;

            public static EventHandler OnMaximizeHandler;

            public static EventHandler OnRestoreHandler;

            public static EventHandler OnLockHandler;

            public static EventHandler OnUnlockHandler;

            public static EventHandler OnStartHandler;

            public static EventHandler OnStopHandler;

            public static EventHandler OnPauseHandler;

            public static EventHandler OnResumeHandler;

            public static EventHandler OnBackupHandler;

            public static MethodInvoker ReloadInvoker;

            public static EventHandler OnImportHandler;

            public static QatCustomizeDialogEventHandler QatCustomizeCallback;

            public static Func<MainRibbonForm, int, int> FormOrderSelector;

            public static ctlWatchlist.OnChangeChartSelectionForChartGroupDelegate ChartSelectionCallback;

            public static Func<List<ctlBaseOrderManager>> OpenOrderManagersSelector;

            public static Func<KeyValuePair<string, IDataFeed>, int> DataFeedKeySelector;

            public static Func<DockContainerItem, int, int> DockItemOrderSelector;

            public static EventHandler OnFocusHandler;

            public static EventHandler OnActivateHandler;

            public static EventHandler OnDeactivateHandler;

            public static EventHandler OnShownHandler;

            public static EventHandler OnClosingHandler;

            internal void IgnoreFirstEvent(object sender, EventArgs e)
            {
            }

            internal void IgnoreSecondEvent(object sender, EventArgs e)
            {
            }

            /// <summary>
            /// Opens a new, non-modal accounts window on every click, so repeated clicks give
            /// separate windows.
            /// </summary>
            internal void ShowAccountsDetails(object sender, EventArgs e)
            {
                new frmAccountsDetails().Show();
            }

            internal void RunFirstCommand(object sender, EventArgs e)
            {
                MainRibbonForm.InitializeInstance();
            }

            internal void RunSecondCommand(object sender, EventArgs e)
            {
                MainRibbonForm.ShowScriptEditor();
            }

            internal void ShowVolatilityCalculator2(object sender, EventArgs e)
            {
                // Without the volatility calculator permission the click does nothing, and no
                // message is shown.
                if (frmAccountsDetails.HasPermission(UserPermissions.VolatilityCalculator))
                {
                    new IxroLio.Tools.Forms.frmVolatilityCalculator().Show();
                }
            }

            internal void LoadWorkspace(object sender, EventArgs e)
            {
                GlobalWorkspace.LoadFromFileAndApply();
            }

            internal void SaveWorkspace(object sender, EventArgs e)
            {
                // The file name chosen in the save dialog, which starts in the workspace folder
                // and filters on .workspace files, is passed straight to the save call.
                GlobalWorkspace.GetWorkspaceAndSaveToFile(beeUI.Globals.SaveDialog("Workspace|*.workspace", brameDorFolders.workspaceFolder, "Save workspace"));
            }

            internal void RunCleanup(object sender, EventArgs e)
            {
                MainRibbonForm.RefreshAllWindows();
            }

            internal void ShowAccountsDetailsFromMenu(object sender, EventArgs e)
            {
                new frmAccountsDetails().Show();
            }

            internal void RunMaintenanceTask(object sender, EventArgs e)
            {
                MainRibbonForm.ProcessPendingActions();
            }

            /// <summary>
            /// Refreshes the dock containers and the surface of every tracked main form.
            /// </summary>
            internal void RefreshOpenForms()
            {
                // Works on a copy of the keys, so forms added to or removed from FormRefCounts
                // during a refresh do not disturb the loop.
                List<MainRibbonForm> forms = new List<MainRibbonForm>(MainRibbonForm.FormRefCounts.Keys);
                foreach (MainRibbonForm form in forms)
                {
                    // IsLoaded stays true only while this form refreshes. If either refresh call
                    // throws, the reset below is skipped and the flag stays true.
                    form.IsLoaded = true;
                    form.RefreshDockContainers();
                    form.Refresh();
                    form.IsLoaded = false;
                }
            }

            internal void OpenDefaultFolder(object sender, EventArgs e)
            {
                MainRibbonForm.OpenUrl(string.Empty);
            }

            internal void OpenHelpDocument(object sender, EventArgs e)
            {
                // Italian gets the Italian help page. Every other language, including any added
                // later to the enum, gets the English one.
                if (LanguageSettings.CurrentLanguage != LanguageSettings.Language.Italian)
                {
                    Process.Start("https://docs.trading-app.example/help/en");
                    return;
                }
                Process.Start("https://docs.trading-app.example/help/it");
            }

            internal void OpenManualDocument(object sender, EventArgs e)
            {
                // Same language choice as the help page: Italian maps to the Italian manual and
                // every other language to the English one.
                if (LanguageSettings.CurrentLanguage != LanguageSettings.Language.Italian)
                {
                    Process.Start("https://docs.trading-app.example/manual/en");
                    return;
                }
                Process.Start("https://docs.trading-app.example/manual/it");
            }

            internal void ShowOpenNotice(object sender, EventArgs e)
            {
                Process.Start("https://docs.trading-app.example/open");
            }

            internal void ShowSpeechSettingsNotice(object sender, EventArgs e)
            {
                Process.Start("https://docs.trading-app.example/speech");
            }

            internal void OpenLocalDocumentation(object sender, EventArgs e)
            {
                // Opens the language-specific online documentation first.
                if (LanguageSettings.CurrentLanguage != LanguageSettings.Language.Italian)
                {
                    Process.Start("https://docs.trading-app.example/documentation/en");
                }
                else
                {
                    Process.Start("https://docs.trading-app.example/documentation/it");
                }
                // The local PDF beside the executable is then launched as well, so one click opens
                // two documents.
                Process.Start(Path.Combine(Application.StartupPath, "Documentation.pdf"));
            }

            internal void ShowAboutDialog(object sender, EventArgs e)
            {
                new frmAbout().Show();
            }

            internal AnalysisMeasureType NormalizeMeasureType(AnalysisMeasureType measureType)
            {
                return measureType;
            }

            internal AnalysisMeasureType PassThroughMeasureType(AnalysisMeasureType measureType)
            {
                return measureType;
            }

            internal void IgnoreThirdEvent(object sender, EventArgs e)
            {
            }

            /// <summary>
            /// Passes the sender and event args unchanged to the form-level search dispatcher.
            /// </summary>
            internal void ForwardToHandler(object sender, EventArgs e)
            {
                MainRibbonForm.DispatchSearchEvent(sender, e);
            }

            internal void IgnoreFourthEvent(object sender, EventArgs e)
            {
            }

            internal void RunThirdCommand(object sender, EventArgs e)
            {
                MainRibbonForm.ShowScriptEditor();
            }

            internal void ReloadWorkspace(object sender, EventArgs e)
            {
                GlobalWorkspace.LoadFromFileAndApply();
            }

            /// <summary>
            /// Sends a list of pairs to one cointegration monitor built from the first pair in the
            /// list.
            /// </summary>
            internal void DispatchPairsToMonitor(List<CointegrationPair> pairs)
            {
                // A null or empty list does nothing.
                if (pairs != null && pairs.Count >= 1)
                {
                    CointegrationPair cointegrationPair = pairs[0];
                    ctlCointegrationMonitor ctlCointegrationMonitor;
                    // If the first entry is null or no monitor is created for it, the whole list
                    // is dropped, even if later entries are valid.
                    if (cointegrationPair == null || (ctlCointegrationMonitor = MainRibbonForm.CreateMonitorForPair(cointegrationPair)) == null)
                    {
                        return;
                    }
                    // The full list, including the first pair, goes to that single monitor. For
                    // example, three pairs give one monitor built from pairs[0], which then
                    // receives all three.
                    ctlCointegrationMonitor.AddPairs(pairs);
                    return;
                }
            }

            /// <summary>
            /// Closes every docked spread view, across all tracked forms, whose CointegrationPair
            /// matches the given pair by ==.
            /// </summary>
            internal void DetachPairFromViews(CointegrationPair pair)
            {
                // Matches are collected first and closed in a second loop, so the containers being
                // enumerated are not changed during the search.
                List<beeUI.beeDockContainerItem> list = new List<beeUI.beeDockContainerItem>();
                foreach (MainRibbonForm form in MainRibbonForm.FormRefCounts.Keys)
                {
                    foreach (DockContainerItem item in form.LoadDockContainers())
                    {
                        // This is a direct cast, so a dock item of any other type would throw
                        // InvalidCastException here instead of being skipped.
                        beeUI.beeDockContainerItem dockItem = (beeUI.beeDockContainerItem)item;
                        ctlSpreadViewControl spreadView = MainRibbonForm.GetDockedControl(dockItem) as ctlSpreadViewControl;
                        if (spreadView != null && spreadView.CointegrationPair == pair)
                        {
                            list.Add(dockItem);
                        }
                    }
                }
                foreach (beeUI.beeDockContainerItem beeDockContainerItem in list)
                {
                    // An item whose container is not a Bar is left open, because only a Bar can
                    // close the tab.
                    Bar bar = beeDockContainerItem.ContainerControl as Bar;
                    if (bar != null)
                    {
                        bar.CloseDockTab(beeDockContainerItem);
                    }
                }
            }
        }
    }
}
