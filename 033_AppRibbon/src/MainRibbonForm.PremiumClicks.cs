/*
 * Ribbon click handlers for the main form, grouped by the object they act on: a premium
 * intelligence panel, a scanner, a TPO chart and a watchlist, plus commands that open charts or
 * add panels. Most handlers fetch their target through GetPremiumIntelligence, GetScanner,
 * GetTpoChart or GetWatchlist. They return at once when that lookup yields null, and otherwise
 * pass the object to a static helper on another type along with two literal arguments. Several
 * buttons route to the same helper and differ only in those literals. A few handlers skip the
 * lookup and call other members of this form directly, some passing null sender and event
 * arguments.
 */
using System;
using System.Windows.Forms;
using garraTra;
using calneVo;
using velroLio;
using brameDor;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using dalmeRel;
using DataFeed;
using DataFeed.ChartSources;
using DataFeed.Selections;
using DevComponents.DotNetBar;
using IxroLio.Tools.LongShortPremiumIntelligence;

namespace App.Ribbon
{
    /// <summary>
    /// brameDor main form
    /// The main UI frame
    /// Event handlers
    /// </summary>
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Shows the guard every premium handler but Import, Export and Refresh uses: a null from
        /// GetPremiumIntelligence ends the click with no effect, so the helper below never receives
        /// null from this path.
        /// </summary>
        private void OnPremiumSettingsClick2(object sender, EventArgs e)
        {
            CtlPremiumIntelligence premium = GetPremiumIntelligence();
            if (premium == null)
            {
                return;
            }

            // OnPremiumCalculateClick calls this same LoadPremiumData helper with a different
            // literal pair, and then calculates.
            ThemeSelectorControl.LoadPremiumData(premium, '°', 194);
        }

        private void OnPremiumOptionsClick(object sender, EventArgs e)
        {
            CtlPremiumIntelligence premium = GetPremiumIntelligence();
            if (premium == null)
            {
                return;
            }

            // OnPremiumParameterClick also reaches frmMain.ProcessPremiumIntelligence; the two
            // buttons differ only in the literal pair, 58 and 4 here against 908 and 947 there.
            frmMain.ProcessPremiumIntelligence(premium, 58, 4);
        }

        private void OnPremiumSearchClick(object sender, EventArgs e)
        {
            CtlPremiumIntelligence premium = GetPremiumIntelligence();
            if (premium == null)
            {
                return;
            }

            // The only premium handler that routes through
            // RibbonIcebergSearchSpecificStrategyConversion.
            RibbonIcebergSearchSpecificStrategyConversion.RunCalculation(premium, '\u0002', 118);
        }

        private void OnPremiumCalculateClick(object sender, EventArgs e)
        {
            CtlPremiumIntelligence premium = GetPremiumIntelligence();
            if (premium == null)
            {
                return;
            }

            // LoadPremiumData runs first so that Calculate, on the next line, runs on the same
            // panel instance after that call has returned; reversing the two would calculate
            // before the load.
            ThemeSelectorControl.LoadPremiumData(premium, 'Ļ', 328);
            premium.Calculate();
        }

        private void OnPremiumBacktestClick(object sender, EventArgs e)
        {
            CtlPremiumIntelligence premium = GetPremiumIntelligence();
            if (premium == null)
            {
                return;
            }

            // Passes the panel with an int first and a char second, the opposite order from the
            // settings handler above.
            ctlSidebarBacktest.ShowPropertiesDialog(premium, 686, 'ˬ');
        }

        private void OnPremiumCompareClick(object sender, EventArgs e)
        {
            CtlPremiumIntelligence premium = GetPremiumIntelligence();
            if (premium == null)
            {
                return;
            }

            // Like the other guarded handlers, this one passes the panel unchanged and adds
            // nothing but the literal pair.
            RibbonIcebergIVCompare.ProcessPremiumIntelligenceCommands(premium, 257, 349);
        }

        /// <summary>
        /// Same null guard as the other premium handlers; the helper below receives two char
        /// literals instead of an int pair.
        /// </summary>
        private void OnPremiumLoginClick(object sender, EventArgs e)
        {
            CtlPremiumIntelligence premium = GetPremiumIntelligence();
            if (premium == null)
            {
                return;
            }

            frmDataLogin.ConfigurePremiumIntelligence(premium, '\u0341', 'ͨ'); // key U+0341 (text tools fold it into U+0301): ConfigurePremiumIntelligence acts only on its pair
        }

        /// <summary>
        /// Import, Export and Refresh skip the null guard. Each passes the GetPremiumIntelligence
        /// result straight to a sessionState filter method, so a null result reaches that method
        /// unchanged.
        /// </summary>
        private void OnPremiumImportClick(object sender, EventArgs e)
        {
            sessionState.ApplySignalFilter(GetPremiumIntelligence());
        }

        /// <summary>
        /// Same unguarded shape as Import, but targets the option series filter.
        /// </summary>
        private void OnPremiumExportClick(object sender, EventArgs e)
        {
            sessionState.ApplyOptionSeriesFilter(GetPremiumIntelligence());
        }

        /// <summary>
        /// Same unguarded shape, targeting the moneyness filter.
        /// </summary>
        private void OnPremiumRefreshClick(object sender, EventArgs e)
        {
            sessionState.ApplyMoneynessFilter(GetPremiumIntelligence());
        }

        private void OnPremiumChartClick(object sender, EventArgs e)
        {
            CtlPremiumIntelligence premium = GetPremiumIntelligence();
            if (premium == null)
            {
                return;
            }

            // Both trailing arguments to CreatePremiumStrategy are char literals.
            SuperGridView.CreatePremiumStrategy(premium, 'Č', 'ī');
        }

        private void OnPremiumParameterClick(object sender, EventArgs e)
        {
            CtlPremiumIntelligence premium = GetPremiumIntelligence();
            if (premium == null)
            {
                return;
            }

            // Shares frmMain.ProcessPremiumIntelligence with OnPremiumOptionsClick; only the
            // literals 908 and 947 set this button apart.
            frmMain.ProcessPremiumIntelligence(premium, 908, 947);
        }

        /// <summary>
        /// The scanner handlers repeat the premium pattern: GetScanner supplies the target, and a
        /// null result ends the click before any helper runs.
        /// </summary>
        private void OnScannerToolsClick(object sender, EventArgs e)
        {
            ctlScanner scanner = GetScanner();
            if (scanner == null)
            {
                return;
            }

            // RibbonTools.RunScanner also serves OnScannerReportClick; the two clicks differ only
            // in their literal pairs, 812 here against 205 there.
            RibbonTools.RunScanner(scanner, 812, 'ͽ');
        }

        private void OnScannerWatchlistClick(object sender, EventArgs e)
        {
            ctlScanner scanner = GetScanner();
            if (scanner == null)
            {
                return;
            }

            // The only scanner handler that goes through RibbonOverSpreadWatchlist.
            RibbonOverSpreadWatchlist.RemoveSymbolEntries(scanner, 452, 400);
        }

        private void OnScannerSpeechClick(object sender, EventArgs e)
        {
            ctlScanner scanner = GetScanner();
            if (scanner == null)
            {
                return;
            }

            // Hands the scanner to the speech settings control's LoadSymbolListFromScanner.
            CtlSettingsSpeech.LoadSymbolListFromScanner(scanner, 500, 425);
        }

        private void OnScannerBacktestClick(object sender, EventArgs e)
        {
            ctlScanner scanner = GetScanner();
            if (scanner == null)
            {
                return;
            }

            // OnScannerSidebarClick calls the same RefreshScannerLists with another char pair.
            ctlSidebarBacktest.RefreshScannerLists(scanner, 'ƾ', 'ǒ');
        }

        private void OnScannerRunClick(object sender, EventArgs e)
        {
            ctlScanner scanner = GetScanner();
            if (scanner == null)
            {
                return;
            }

            // The only scanner call that passes a bool, here true, ahead of its two literals.
            ProgressPanel.LoadScanner(scanner, true, 122, 67);
        }

        private void OnScannerAlertClick(object sender, EventArgs e)
        {
            ctlScanner scanner = GetScanner();
            if (scanner == null)
            {
                return;
            }

            // SplashForm.RunScannerActions is shared by Alert, Settings and Options, which differ
            // only in the literal pair passed.
            SplashForm.RunScannerActions(scanner, 'ƞ', 410);
        }

        private void OnScannerReportClick(object sender, EventArgs e)
        {
            ctlScanner scanner = GetScanner();
            if (scanner == null)
            {
                return;
            }

            // Same helper as OnScannerToolsClick, with its own literal pair.
            RibbonTools.RunScanner(scanner, 205, '\u009F');
        }

        private void OnScannerSidebarClick(object sender, EventArgs e)
        {
            ctlScanner scanner = GetScanner();
            if (scanner == null)
            {
                return;
            }

            // Shares RefreshScannerLists with OnScannerBacktestClick.
            ctlSidebarBacktest.RefreshScannerLists(scanner, '¨', 'Å');
        }

        private void OnScannerSettingsClick(object sender, EventArgs e)
        {
            ctlScanner scanner = GetScanner();
            if (scanner == null)
            {
                return;
            }

            // Second of the three RunScannerActions callers.
            SplashForm.RunScannerActions(scanner, '̟', 794);
        }

        private void OnScannerOptionsClick(object sender, EventArgs e)
        {
            ctlScanner scanner = GetScanner();
            if (scanner == null)
            {
                return;
            }

            // Third RunScannerActions caller.
            SplashForm.RunScannerActions(scanner, 'ȯ', 553);
        }

        private void OnScannerHelpClick(object sender, EventArgs e)
        {
            ctlScanner scanner = GetScanner();
            if (scanner == null)
            {
                return;
            }

            // The only scanner handler that calls RibbonTools.SaveScannerSettings.
            RibbonTools.SaveScannerSettings(scanner, 'ę', 280);
        }

        private void OnScannerChartBacktestClick(object sender, EventArgs e)
        {
            ctlScanner scanner = GetScanner();
            if (scanner == null)
            {
                return;
            }

            // Routes through chartBacktest, the same member that supplies the logger in the
            // chart-open handlers below.
            chartBacktest.ClearScannerCondition(scanner, 1007, 995);
        }

        private void OnScannerResetClick(object sender, EventArgs e)
        {
            // Looks up no scanner: the click only calls CloseAllNewsReaders, so it acts even when
            // GetScanner would return null.
            CloseAllNewsReaders();
        }

        private void OnScannerDefaultClick(object sender, EventArgs e)
        {
            // Reuses another click handler and passes null for both sender and e, so OnEmailClick
            // must not read either argument.
            OnEmailClick(null, null);
        }

        private void OnSingleAssetChartOpenClick(object sender, EventArgs e)
        {
            // The source is created before the dialog and given to its constructor, so the dialog
            // works on the same instance that CreateChartFromSource later receives.
            SingleAsset source = new SingleAsset(null, null);
            // The using block disposes the form on every exit, including the early return on
            // cancel and the path where an exception is logged.
            using (FrmSelectSingleAssetChart form = new FrmSelectSingleAssetChart(source))
            {
                // Any result other than OK, such as Cancel or a closed window, counts as
                // abandoning the choice: the source goes to DisposeChartSource and no chart is
                // built.
                if (WelcomePanel.ShowDialogForm(form, 885, '̊') != DialogResult.OK)
                {
                    frmMainImages.DisposeChartSource<IChartSource>(source, 632, 523);
                    return;
                }

                // Exceptions from building the chart are caught here, so they do not leave the
                // click event.
                try
                {
                    CreateChartFromSource(source);
                }
                catch (Exception ex)
                {
                    // The caught exception is only logged through the logger obtained from
                    // chartBacktest; the method then returns normally.
                    chartBacktest.GetLogger(535, 603).Error(ex);
                }
            }
        }

        /// <summary>
        /// Mirrors the single-asset handler with a CompositeAsset source and its own dialog, with
        /// the same dispose-on-cancel and log-on-failure flow.
        /// </summary>
        private void OnMultiAssetChartOpenClick(object sender, EventArgs e)
        {
            CompositeAsset source = new CompositeAsset(null);
            using (FrmSelectMultiAssetChart form = new FrmSelectMultiAssetChart(source))
            {
                // As in the single-asset case, a result other than OK disposes the source and ends
                // the click.
                if (WelcomePanel.ShowDialogForm(form, 449, 'ƾ') != DialogResult.OK)
                {
                    frmMainImages.DisposeChartSource<IChartSource>(source, 588, 575);
                    return;
                }

                try
                {
                    CreateChartFromSource(source);
                }
                catch (Exception ex)
                {
                    // Logs and swallows the failure, the same way as the single-asset handler.
                    chartBacktest.GetLogger(321, 269).Error(ex);
                }
            }
        }

        private void OnDocumentsRefreshClick(object sender, EventArgs e)
        {
            // Refresh only reloads the ribbon chart list and touches no open panel.
            LoadRibbonCharts();
        }

        private void OnPremiumAddClick(object sender, EventArgs e)
        {
            // Unlike the other premium handlers, this one builds a new panel on every click
            // instead of looking up an existing one, so repeated clicks add more panels.
            CtlPremiumIntelligence premium = new CtlPremiumIntelligence();
            // Docking is set to Fill before the panel goes into its container, so it fills that
            // container once added.
            ThemeSelectorControl.SetDock(premium, DockStyle.Fill, 328, 'ĳ');
            // The container is tagged PanelKind.PremiumIntelligence; its other two arguments come
            // from SplashForm.DecodeString and frmAbout.CreateGuid.
            CreateDockContainer(premium, SplashForm.DecodeString(4L, '/', 3, 727893072), PanelKind.PremiumIntelligence, brameDor.frmAbout.CreateGuid('ƺ', 448));
        }

        /// <summary>
        /// The TPO handlers follow the same guard: GetTpoChart supplies the chart, and null ends
        /// the click.
        /// </summary>
        private void OnTpoBrokerClick(object sender, EventArgs e)
        {
            TPOChart chart = GetTpoChart();
            if (chart == null)
            {
                return;
            }

            // OnTpoCommissionClick calls the same RibbonBroker.ResetTpoChart; only the literal
            // pair differs.
            RibbonBroker.ResetTpoChart(chart, 877, '͵');
        }

        private void OnTpoFormatClick(object sender, EventArgs e)
        {
            TPOChart chart = GetTpoChart();
            if (chart == null)
            {
                return;
            }

            // frmOldFileFormatNotification.ApplyChartZoom serves Format, Notification and
            // FormatAlt, which differ only in their literal pairs.
            frmOldFileFormatNotification.ApplyChartZoom(chart, 199, 231);
        }

        private void OnTpoSidebarClick(object sender, EventArgs e)
        {
            TPOChart chart = GetTpoChart();
            if (chart == null)
            {
                return;
            }

            // The only TPO handler that calls chartBacktest.AdvanceTpoStep.
            chartBacktest.AdvanceTpoStep(chart, 528, 'ɬ');
        }

        private void OnTpoNotificationClick(object sender, EventArgs e)
        {
            TPOChart chart = GetTpoChart();
            if (chart == null)
            {
                return;
            }

            // Second of the three ApplyChartZoom callers.
            frmOldFileFormatNotification.ApplyChartZoom(chart, 567, 534);
        }

        private void OnTpoTemplateOpenClick(object sender, EventArgs e)
        {
            TPOChart chart = GetTpoChart();
            if (chart == null)
            {
                return;
            }

            // Loads from brameDorFolders.templateFolder, the same folder OnTpoTemplateHelpClick
            // saves to, so a template saved there can be loaded here.
            RibbonChart.LoadChartTemplate<TPOChart, string>(chart, brameDorFolders.templateFolder, 352, 322);
        }

        private void OnTpoTemplateHelpClick(object sender, EventArgs e)
        {
            TPOChart chart = GetTpoChart();
            if (chart == null)
            {
                return;
            }

            // Saves into the same templateFolder that the template open handler reads.
            RibbonHelp.SaveChartTemplate<TPOChart, string>(chart, brameDorFolders.templateFolder, ')', 61);
        }

        private void OnTpoCommissionClick(object sender, EventArgs e)
        {
            TPOChart chart = GetTpoChart();
            if (chart == null)
            {
                return;
            }

            // Shares ResetTpoChart with OnTpoBrokerClick.
            RibbonBroker.ResetTpoChart(chart, 449, 'ǘ');
        }

        private void OnTpoDefaultTemplateClick(object sender, EventArgs e)
        {
            // ResetDefaults runs on every click before the chart lookup, so it takes effect even
            // when no chart exists.
            RibbonTools.ResetDefaults(414, 'ǃ');
            // The null-conditional call skips UseDefaultTemplate when GetTpoChart returns null,
            // and no early return is needed.
            GetTpoChart()?.UseDefaultTemplate();
        }

        private void OnTpoFormatAltClick(object sender, EventArgs e)
        {
            TPOChart chart = GetTpoChart();
            if (chart == null)
            {
                return;
            }

            // Third ApplyChartZoom caller.
            frmOldFileFormatNotification.ApplyChartZoom(chart, 840, 874);
        }

        private void OnTpoLoginClick(object sender, EventArgs e)
        {
            TPOChart chart = GetTpoChart();
            if (chart == null)
            {
                return;
            }

            // The TPO chart goes to frmDataLogin.ZoomOutTpoChart.
            frmDataLogin.ZoomOutTpoChart(chart, 293, 'Ŗ');
        }

        private void OnTpoHedgingClick(object sender, EventArgs e)
        {
            TPOChart chart = GetTpoChart();
            if (chart == null)
            {
                return;
            }

            // Passes the chart to the hedging settings type's ResetChartZoom.
            RibbonIcebergStrategyHedgingSettings.ResetChartZoom(chart, 851, 895);
        }

        private void OnTpoImageFolderClick(object sender, EventArgs e)
        {
            TPOChart chart = GetTpoChart();
            if (chart == null)
            {
                return;
            }

            // Writes under brameDorFolders.imageFolder; the generic arguments list string before
            // TPOChart, the reverse of the template helpers.
            ctlSidebarAlerts.SaveTpoImage<string, TPOChart>(chart, brameDorFolders.imageFolder, 480, 'Ǡ');
        }

        private void OnTpoSettingsClick(object sender, EventArgs e)
        {
            TPOChart chart = GetTpoChart();
            if (chart == null)
            {
                return;
            }

            // Hands the chart to OrderConfirmationControl.PrintTpoChart.
            OrderConfirmationControl.PrintTpoChart(chart, 529, 538);
        }

        private void OnOpenStrategyClick(object sender, EventArgs e)
        {
            // Performs no lookup: this click only calls CreateWatchlistView.
            CreateWatchlistView();
        }

        private void OnOpenWatchlistClick(object sender, EventArgs e)
        {
            // Calls RefreshWatchlist with null for both arguments, so that member must accept
            // nulls.
            RefreshWatchlist(null, null);
        }

        /// <summary>
        /// The watchlist handlers use GetWatchlist and the same null guard.
        /// </summary>
        private void OnWatchlistVolatilityClick(object sender, EventArgs e)
        {
            ctlWatchlist watchlist = GetWatchlist();
            if (watchlist == null)
            {
                return;
            }

            // RibbonIcebergStrategyVolatilityCone.ExecuteWatchlistCommand serves Volatility, Cone
            // and Spread, which differ only in their literal pairs.
            RibbonIcebergStrategyVolatilityCone.ExecuteWatchlistCommand(watchlist, 440, 447);
        }

        private void OnWatchlistRatesClick(object sender, EventArgs e)
        {
            ctlWatchlist watchlist = GetWatchlist();
            if (watchlist == null)
            {
                return;
            }

            // RibbonTools.RunWatchlistAction is shared by Rates, Remove and Tools.
            RibbonTools.RunWatchlistAction(watchlist, 'ƹ', 479);
        }

        private void OnWatchlistAlertsClick(object sender, EventArgs e)
        {
            ctlWatchlist watchlist = GetWatchlist();
            if (watchlist == null)
            {
                return;
            }

            // The only watchlist handler that calls ViewControlHelpers.RemoveSymbols.
            ViewControlHelpers.RemoveSymbols(watchlist, 'Ğ', 'Ŏ');
        }

        private void OnWatchlistRealTimeClick(object sender, EventArgs e)
        {
            ctlWatchlist watchlist = GetWatchlist();
            if (watchlist == null)
            {
                return;
            }

            // LoadWatchlistLists is shared with OnWatchlistToggleClick.
            RibbonIcebergStrategyVolatilityRealTimeImplied.LoadWatchlistLists(watchlist, 898, 'Τ');
        }

        private void OnWatchlistRemoveClick(object sender, EventArgs e)
        {
            ctlWatchlist watchlist = GetWatchlist();
            if (watchlist == null)
            {
                return;
            }

            // Second RunWatchlistAction caller, with its own literal pair.
            RibbonTools.RunWatchlistAction(watchlist, '±', 212);
        }

        private void OnWatchlistColumnsClick(object sender, EventArgs e)
        {
            ctlWatchlist watchlist = GetWatchlist();
            if (watchlist == null)
            {
                return;
            }

            // LanguageSettingsPanel.RunWatchlistActions also serves OnWatchlistSmileClick.
            LanguageSettingsPanel.RunWatchlistActions(watchlist, 632, 'ɖ');
        }

        private void OnWatchlistToggleClick(object sender, EventArgs e)
        {
            ctlWatchlist watchlist = GetWatchlist();
            if (watchlist == null)
            {
                return;
            }

            // Same helper as OnWatchlistRealTimeClick, with the literals 205 and a char.
            RibbonIcebergStrategyVolatilityRealTimeImplied.LoadWatchlistLists(watchlist, 205, 'ê');
        }

        private void OnWatchlistCommissionClick(object sender, EventArgs e)
        {
            ctlWatchlist watchlist = GetWatchlist();
            if (watchlist == null)
            {
                return;
            }

            // Passes the watchlist to frmCalcoliRapidiCommissioni.SaveIndicators with two char
            // literals.
            frmCalcoliRapidiCommissioni.SaveIndicators(watchlist, 'ǝ', 'Ǳ');
        }

        private void OnWatchlistResetClick(object sender, EventArgs e)
        {
            // Forwards to OnCreateIndicatorClick with null sender and e, so that handler must not
            // depend on them.
            OnCreateIndicatorClick(null, null);
        }

        private void OnWatchlistSmileClick(object sender, EventArgs e)
        {
            ctlWatchlist watchlist = GetWatchlist();
            if (watchlist == null)
            {
                return;
            }

            // Second RunWatchlistActions caller.
            LanguageSettingsPanel.RunWatchlistActions(watchlist, 882, '͝');
        }

        private void OnWatchlistBrokerClick(object sender, EventArgs e)
        {
            ctlWatchlist watchlist = GetWatchlist();
            if (watchlist == null)
            {
                return;
            }

            // Hands the watchlist to RibbonBroker.ResetWatchlist.
            RibbonBroker.ResetWatchlist(watchlist, 208, 181);
        }

        private void OnWatchlistConeClick(object sender, EventArgs e)
        {
            ctlWatchlist watchlist = GetWatchlist();
            if (watchlist == null)
            {
                return;
            }

            // Second ExecuteWatchlistCommand caller.
            RibbonIcebergStrategyVolatilityCone.ExecuteWatchlistCommand(watchlist, 519, 513);
        }

        /// <summary>
        /// Nine hedge handlers call SetRangeBarsPercent and differ in the double passed ahead of
        /// the literal pair. The Percent buttons pass fractions, for example 0.01 for one percent.
        /// </summary>
        private void OnWatchlistHedgeOnePercentClick(object sender, EventArgs e)
        {
            ctlWatchlist watchlist = GetWatchlist();
            if (watchlist == null)
            {
                return;
            }

            RibbonIcebergStrategyHedgingSettings.SetRangeBarsPercent(watchlist, 0.01, 234, 210);
        }

        private void OnWatchlistHedgeTwoPercentClick(object sender, EventArgs e)
        {
            ctlWatchlist watchlist = GetWatchlist();
            if (watchlist == null)
            {
                return;
            }

            // Two percent is passed as 0.02.
            RibbonIcebergStrategyHedgingSettings.SetRangeBarsPercent(watchlist, 0.02, 765, 709);
        }

        private void OnWatchlistHedgeFivePercentClick(object sender, EventArgs e)
        {
            ctlWatchlist watchlist = GetWatchlist();
            if (watchlist == null)
            {
                return;
            }

            // Five percent is passed as 0.05.
            RibbonIcebergStrategyHedgingSettings.SetRangeBarsPercent(watchlist, 0.05, 805, 797);
        }

        private void OnWatchlistHedgeTenPercentClick(object sender, EventArgs e)
        {
            ctlWatchlist watchlist = GetWatchlist();
            if (watchlist == null)
            {
                return;
            }

            // Ten percent is passed as 0.1.
            RibbonIcebergStrategyHedgingSettings.SetRangeBarsPercent(watchlist, 0.1, 441, 385);
        }

        private void OnWatchlistHedgeTwentyPercentClick(object sender, EventArgs e)
        {
            ctlWatchlist watchlist = GetWatchlist();
            if (watchlist == null)
            {
                return;
            }

            // Twenty percent is passed as 0.2.
            RibbonIcebergStrategyHedgingSettings.SetRangeBarsPercent(watchlist, 0.2, 218, 226);
        }

        private void OnWatchlistHedgeFiftyPercentClick(object sender, EventArgs e)
        {
            ctlWatchlist watchlist = GetWatchlist();
            if (watchlist == null)
            {
                return;
            }

            // Fifty percent is passed as 0.5, the largest fraction among the Percent buttons.
            RibbonIcebergStrategyHedgingSettings.SetRangeBarsPercent(watchlist, 0.5, 347, 355);
        }

        private void OnWatchlistHedgeOneClick(object sender, EventArgs e)
        {
            ctlWatchlist watchlist = GetWatchlist();
            if (watchlist == null)
            {
                return;
            }

            // Passes 1d, a hundred times the 0.01 of the OnePercent handler; the One, Two and Five
            // buttons send the whole numbers 1, 2 and 5.
            RibbonIcebergStrategyHedgingSettings.SetRangeBarsPercent(watchlist, 1d, 177, 137);
        }

        private void OnWatchlistHedgeTwoClick(object sender, EventArgs e)
        {
            ctlWatchlist watchlist = GetWatchlist();
            if (watchlist == null)
            {
                return;
            }

            // Passes 2d, twice the One handler's value.
            RibbonIcebergStrategyHedgingSettings.SetRangeBarsPercent(watchlist, 2d, 301, 277);
        }

        private void OnWatchlistHedgeFiveClick(object sender, EventArgs e)
        {
            ctlWatchlist watchlist = GetWatchlist();
            if (watchlist == null)
            {
                return;
            }

            // Passes 5d, the largest value any hedge handler sends.
            RibbonIcebergStrategyHedgingSettings.SetRangeBarsPercent(watchlist, 5d, 613, 605);
        }

        private void OnWatchlistSpreadClick(object sender, EventArgs e)
        {
            ctlWatchlist watchlist = GetWatchlist();
            if (watchlist == null)
            {
                return;
            }

            // Third ExecuteWatchlistCommand caller.
            RibbonIcebergStrategyVolatilityCone.ExecuteWatchlistCommand(watchlist, 664, 656);
        }

        private void OnWatchlistDeleteClick(object sender, EventArgs e)
        {
            ctlWatchlist watchlist = GetWatchlist();
            if (watchlist == null)
            {
                return;
            }

            // Passes the watchlist to ComboBoxHelper.DeleteWatchlistRows.
            ComboBoxHelper.DeleteWatchlistRows(watchlist, 380, 'Ž');
        }

        private void OnWatchlistToolsClick(object sender, EventArgs e)
        {
            ctlWatchlist watchlist = GetWatchlist();
            if (watchlist == null)
            {
                return;
            }

            // Third RunWatchlistAction caller, with its own literal pair.
            RibbonTools.RunWatchlistAction(watchlist, 'ͣ', 772);
        }
    }
}
