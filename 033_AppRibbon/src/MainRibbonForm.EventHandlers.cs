/*
 * Event handlers for the main ribbon form's commands. Most of them pass the click straight to
 * static helpers on MainRibbonForm or to helper types. Some first check the current language, a
 * user permission, an admin check or a connected data feed, and return quietly when that check
 * fails. The handlers that work across windows go through the keys of
 * MainRibbonForm.InstanceCounts, or through the instance that FindExistingInstance returns.
 */
extern alias SaxoFeed;
using SaxoBank = SaxoFeed::SaxoBank;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using calneVo;
using lorriTix;
using galdaLio.Analysis;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;
using dalmeRel;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Ribbon;

namespace App.Ribbon {
    internal sealed partial class MainRibbonForm : RibbonForm {
        internal sealed partial class EventHandlers {
            /// <summary>
            /// When the current language is not Italiano, the string from
            /// DataFeedGridForm.DecryptString is passed to Process.Start and the method returns.
            /// Only Italiano reaches the frmStrategySettings.StartProcess call, which uses a
            /// different decoded string.
            /// </summary>
            internal void OnHelpClick(object sender, EventArgs e) {
                if (RibbonIcebergStrategyGridAnalysis.GetCurrentLanguage(183, '«') != LanguageSettings.Language.Italiano) {
                    Process.Start(DataFeedGridForm.DecryptString(13, 470645556, 4, '¿'));
                    return;
                }
                frmStrategySettings.StartProcess<string>(frmCalcoliRapidi.DecodeText(2, 1569610133, 10), 67, 'B');
            }
            /// <summary>
            /// Uses the same language split as OnHelpClick, with its own pair of decoded strings.
            /// </summary>
            internal void OnSupportClick(object sender, EventArgs e) {
                if (RibbonIcebergStrategyGridAnalysis.GetCurrentLanguage(278, 'Ċ') != LanguageSettings.Language.Italiano) {
                    Process.Start(DataFeedGridForm.DecryptString(20, 470646164, 0, 'J'));
                    return;
                }
                frmStrategySettings.StartProcess<string>(RibbonIcebergStrategyGeneral.DecodeResourceKey(16, 4, 1925661326, 7), 489, 'Ǩ');
            }
            /// <summary>
            /// Runs whatever the language, so every user gets the same decoded target.
            /// </summary>
            internal void OnSettingsClick(object sender, EventArgs e) {
                frmStrategySettings.StartProcess<string>(RibbonIcebergStrategyHedgingSettings.DecodeString(1214041066, 'å', typeof(MainRibbonForm.EmptyHolder), 2), 280, 'ę');
            }
            internal void OnResetClick(object sender, EventArgs e) {
                frmStrategySettings.StartProcess<string>(RibbonIcebergStrategyGeneral.DecodeResourceKey(24, 28, 1925661769, 6), 602, 'ɛ');
            }
            /// <summary>
            /// The language only picks which decoded string goes to StartProcess.
            /// </summary>
            internal void OnOpenFolderClick(object sender, EventArgs e) {
                if (RibbonIcebergStrategyGridAnalysis.GetCurrentLanguage(923, '·') != LanguageSettings.Language.Italiano)
                    frmStrategySettings.StartProcess<string>(RibbonNew.DecodeString(4, null, 6, 1391153088), 811, '\u032A');
                else
                    frmStrategySettings.StartProcess<string>(RibbonOverSpreadWatchlist.DecodeString(96012345, 6, null), 684, 'ʭ');
                // Runs after either branch. It starts a process on a path built from the
                // ResolveDataFeedName result and a decoded relative part.
                Process.Start(Path.Combine(brameDor.Resources.UserControls.ctlWelcome.ResolveDataFeedName('e', 99), RibbonIcebergStrategyGeneral.DecodeResourceKey(4, 25, 1925661131, 2)));
            }
            internal void OnAboutClick(object sender, EventArgs e) {
                // Each click opens a new, non-modal About window, whether or not one is already
                // open.
                new brameDor.frmAbout().Show();
            }
            /// <summary>
            /// Returns the argument unchanged.
            /// </summary>
            internal AnalysisMeasureType NormalizeMeasure(AnalysisMeasureType measure) {
                return measure;
            }
            /// <summary>
            /// Returns the argument unchanged, the same as NormalizeMeasure.
            /// </summary>
            internal AnalysisMeasureType PassMeasure(AnalysisMeasureType measure) {
                return measure;
            }
            internal void OnNoOpClick(object sender, EventArgs e) {
            }
            internal void OnRefreshClick(object sender, EventArgs e) {
                // Passes the original sender and event args on unchanged.
                MainRibbonForm.ForwardToUiThread(sender, e);
            }
            internal void OnPlaceholderClick(object sender, EventArgs e) {
            }
            /// <summary>
            /// Makes the same call as OnCloseAllClick and OnExitClick.
            /// </summary>
            internal void OnCloseClick(object sender, EventArgs e) {
                MainRibbonForm.ShowScriptEditor();
            }
            internal void OnLoadWorkspaceClick(object sender, EventArgs e) {
                GlobalWorkspace.LoadFromFileAndApply();
            }
            /// <summary>
            /// A null or empty list does nothing. Only the first pair is used to build the monitor,
            /// and then the monitor is given the whole list. For example, with [A, B, C] the
            /// monitor is created from A and AddPairs receives A, B and C. If the first entry is
            /// null, nothing is added, even when later entries are not null.
            /// </summary>
            internal void AddPairsToMonitor(List<CointegrationPair> pairs) {
                if (pairs == null || pairs.Count < 1)
                    return;
                CointegrationPair pair = pairs[0];
                if (pair == null) return;
                ctlCointegrationMonitor monitor = MainRibbonForm.CreateMonitorFromPair(pair);
                if (monitor == null) return;
                monitor.AddPairs(pairs);
            }
            /// <summary>
            /// Works in two passes. The first pass collects the matching dock items from every
            /// form, and the second closes them. This way no dock tab is closed while a form's dock
            /// items are still being enumerated.
            /// </summary>
            internal void ShowPairInDock(CointegrationPair pair) {
                List<beeDockContainerItem> items = new List<beeDockContainerItem>();
                foreach (MainRibbonForm form in MainRibbonForm.InstanceCounts.Keys) {
                    foreach (beeDockContainerItem item in form.GetDockItems()) {
                        // Dock items whose control is not a ctlSpreadViewControl are skipped.
                        ctlSpreadViewControl view = MainRibbonForm.FindDockContainerControl(item) as ctlSpreadViewControl;
                        if (view == null) continue;
                        // A view is kept only if the pair returned for it compares equal to the
                        // given pair under the != operator.
                        if (chartBacktest.GetSpreadPair<ctlSpreadViewControl>(view, 248, 173) != pair)
                            continue;
                        items.Add(item);
                    }
                }
                foreach (beeDockContainerItem item in items) {
                    DevComponents.DotNetBar.Bar bar = Aphorisms.GetContainerControl<BaseItem>(item, 'Ø', '\u009D') as DevComponents.DotNetBar.Bar;
                    // Items whose container is not a Bar stay open.
                    if (bar == null) continue;
                    RibbonIcebergOptionsEvaluator2D.CloseBarDockTab<DevComponents.DotNetBar.Bar, DockContainerItem>(bar, item, 758, 710);
                }
            }
            /// <summary>
            /// A null result does nothing. The save dialog opens in brameDorFolders.filtersFolder,
            /// with a title formatted from a decoded string and localized text.
            /// </summary>
            internal void SaveCointegrationFilters(ctlCointegrationResult result) {
                if (result == null) return;
                string path = RibbonIcebergStrategyVolatilityRealTimeImplied.ShowSaveDialog<string, string, string>(RibbonIcebergStrategyHedgingSettings.FormatText<object, string>(DataFeedGridForm.DecryptString(22, 470645579, 2, 'h'), RibbonOverSpreadScanner.LocalizedText08(), 768, '\u030B'), brameDorFolders.filtersFolder, frmCalcoliRapidi.DecodeText(2, 1569610255, 12), 'è', 252);
                // When the helper reports the returned path as empty, no filters are written.
                if (RibbonIcebergStrategyComparison.IsStringEmpty<string>(path, 185, 250))
                    return;
                result.SaveFilters(path);
            }
            internal void NotifyChartSelection(ChartSelection selection) {
                // When no form instance exists, the null-conditional skips the call. Otherwise the
                // chart control is created with a null second argument and Guid.Empty.
                MainRibbonForm.FindExistingInstance()?.CreateChartControl(selection, null, Guid.Empty);
            }
            internal void AddChartToWatchlist(ChartSelection selection) {
                // Returns early when CompareChartSelections, given the selection and null, reports
                // true.
                if (ctlOptimizationEstimate.CompareChartSelections<ChartSelection, ChartSelection>(selection, null, 209, '\u0082'))
                    return;
                MainRibbonForm form = MainRibbonForm.FindExistingInstance();
                if (form == null) {
                    return;
                }
                // An existing watchlist on the form is reused, and a new one is created only when
                // none is found. If creating one also gives null, the symbol is dropped.
                ctlWatchlist watchlist = form.GetControlByType(typeof(ctlWatchlist)) as ctlWatchlist;
                if (watchlist == null)
                    watchlist = form.CreateWatchlistView();
                if (watchlist == null)
                    return;
                watchlist.AddSingleSymbol(selection, frmCalcoliRapidi.DecodeText(1, 1569610252, 25));
            }
            /// <summary>
            /// Hands only the event args on, and the sender is not used.
            /// </summary>
            internal void OnAddOptionToStrategy(object sender, IxroLio.Tools.LongShortPremiumIntelligence.AddOptionToStrategyEventArgs e) {
                MainRibbonForm.HandleAddOptionToStrategy(e);
            }
            internal void OnCloseAllClick(object sender, EventArgs e) {
                MainRibbonForm.ShowScriptEditor();
            }
            internal void OnCalculatorClick(object sender, EventArgs e) {
                // Each click opens another non-modal calculator window.
                new frmCalcoliRapidi().Show();
            }
            internal void OnHelpWebClick(object sender, EventArgs e) {
                // Builds the target the same way as OnOpenFolderClick's last step, but joins the
                // parts with CombinePaths instead of Path.Combine.
                Process.Start(RibbonIcebergStrategyVolatilitySkew.CombinePaths<string, string>(brameDor.Resources.UserControls.ctlWelcome.ResolveDataFeedName('Ț', 540), RibbonIcebergStrategyGeneral.DecodeResourceKey(7, 4, 1925661129, 0), 504, 412));
            }
            internal void OnExitClick(object sender, EventArgs e) {
                MainRibbonForm.ShowScriptEditor();
            }
            internal void OnVolatilityCalcClick(object sender, EventArgs e) {
                // Without the VolatilityCalculator permission, the click does nothing and shows no
                // message.
                if (!RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.VolatilityCalculator, 327, 'ū'))
                    return;
                new IxroLio.Tools.Forms.frmVolatilityCalculator().Show();
            }
            internal void OnExpertGeneratorClick(object sender, EventArgs e) {
                // Users who fail the admin check get nothing, with no message.
                if (!RibbonIcebergStrategyVegaInOut.IsAdminUser(476, 498))
                    return;
                new beeExpertGenerator.Forms.FrmExpertGenerator().Show();
            }
            internal void OnDataManagerClick(object sender, EventArgs e) {
                // A click here only calls ShutdownApplicationServices on the DataManager user
                // control.
                brameDor.Resources.UserControls.DataManager.ShutdownApplicationServices(863, '\u032A');
            }
            internal void OnShowFormClick(object sender, EventArgs e) {
                MainRibbonForm.RunWorkflow();
            }
            internal void OnFinderResultsClick(object sender, EventArgs e) {
                RibbonIcebergStrategyFinderResults.RunPlanningSequence(943, 970);
            }
            internal void OnConnectIbClick(object sender, EventArgs e) {
                // The feed is looked up by a decoded key in ConnectedDataFeeds. A missing key, a
                // stored null, or a feed that is not an IBDataFeed all end the method without a
                // message.
                DataFeed.IDataFeed feed;
                if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(RibbonIcebergStrategyHedgingSettings.DecodeString(1214041034, 'ð', typeof(MainRibbonForm.CrosshairHandler), 6), out feed))
                    feed = null;
                if (feed == null)
                    return;
                IB.IBDataFeed ibFeed = feed as IB.IBDataFeed;
                if (ibFeed == null)
                    return;
                // Only an IB feed that is connected and of the right type reaches the chain
                // preload.
                RibbonOverSpreadView.PreloadDataFeedChains<IB.IBDataFeed>(ibFeed, '\u0336', 790);
            }
            internal void OnConnectSaxoClick(object sender, EventArgs e) {
                // Follows the same lookup pattern as OnConnectIbClick, with a different key and
                // the SaxoBank feed type.
                DataFeed.IDataFeed feed;
                if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(RibbonIcebergStrategyGeneral.DecodeResourceKey(10, 4, 1925661892, 1), out feed))
                    feed = null;
                if (feed == null)
                    return;
                SaxoBank.SaxoBank saxoFeed = feed as SaxoBank.SaxoBank;
                if (saxoFeed == null)
                    return;
                // The auth code is injected only into a feed that is actually a SaxoBank instance.
                RibbonIcebergSearchSpecificStrategyConversion.InjectAuthCode<SaxoBank.SaxoBank>(saxoFeed, 296, 346);
            }
            internal void RefreshAllForms() {
                // The keys are copied into a list, so the loop does not enumerate InstanceCounts
                // directly while forms refresh and close.
                List<MainRibbonForm> forms = new List<MainRibbonForm>(MainRibbonForm.InstanceCounts.Keys);
                foreach (MainRibbonForm form in forms) {
                    // IsBusy brackets both calls. An exception from either one leaves this form's
                    // IsBusy true and stops the loop before the remaining forms.
                    form.IsBusy = true;
                    form.RefreshDockItems();
                    RibbonIcebergStrategyFinderResults.CloseForm<Form>(form, 928, 905);
                    form.IsBusy = false;
                }
            }
            internal void OnCloseLayoutClick(object sender, EventArgs e) {
                // The using block disposes the layout form once the modal dialog returns.
                using (FormGlobalLayout layout = new FormGlobalLayout()) {
                    WelcomePanel.ShowDialogForm<Form>(layout, 816, '\u034F');
                }
            }
            internal void OnQatCustomize(object sender, QatCustomizeDialogEventArgs e) {
                // Only a dialog that is a QatCustomizeDialog is changed. Any other dialog is left
                // as it is.
                QatCustomizeDialog dialog = e.Dialog as QatCustomizeDialog;
                if (dialog == null)
                    return;
                // Passes false as the glass setting for the customize dialog.
                ThemeSelectorControl.SetGlassEnabled<RibbonForm>(dialog, false, '\u030E', 768);
            }
        }
    }
}
