/*
 * Collects the ribbon form's click handlers that route user commands to chart, watchlist and tool
 * helpers. Most handlers follow one pattern. They fetch a target with GetActiveChart,
 * GetChartControl or GetWatchlistControl, return quietly when it is null, and otherwise pass it to
 * a static helper together with a fixed pair of arguments. Two toolbar handlers are gated by a
 * permission check that tries a tool-specific permission first and a shared permission second.
 * OnChartLoaded is the one larger flow: it builds a new chart from the active chart's template,
 * wires its events and docks it. The static fields hold state shared by every instance of the
 * form.
 */
namespace App.Ribbon
{
    /// <summary>
    /// RibbonForm of the BrameDor application.
    /// </summary>
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Tool-specific permission that OnWatchlistToolbarClick checks first. It is built by
        /// casting an integer, so it need not match a named member of UserPermissions.
        /// </summary>
        private const calneVo.UserPermissions DpdToolPermission = (calneVo.UserPermissions)64;

        /// <summary>
        /// Tool-specific permission that OnChartToolbarClick checks first. Like the other two
        /// constants, it is a cast integer rather than a named enum member.
        /// </summary>
        private const calneVo.UserPermissions MarketStrategyToolPermission = (calneVo.UserPermissions)65;

        /// <summary>
        /// Fallback permission that both toolbar handlers test when their own permission check
        /// fails. A user holding only this permission can still open either tool.
        /// </summary>
        private const calneVo.UserPermissions SharedToolPermission = (calneVo.UserPermissions)67;

        internal ChartPanel3 ChartTab;

        internal AddItemButton AddItem;

        internal AlertsPanel3 AlertsPanel;

        internal AlertsPanel2 ChartPanel;

        private SettingsPanel settingsPanel;

        internal AlertSettings AlertConfig;

        internal BacktestPanel Backtests;

        internal ButtonBar ButtonRow;

        internal AlertsListControl AlertsList;

        internal AlertNotifier Tabs;

        /// <summary>
        /// Static and private. The static constructor sets it to an empty string, so it is never
        /// null before other code assigns it.
        /// </summary>
        private static string DefaultTitle;
        internal ChainBar LoginDialogHost;

        internal AboutDialog AboutDialogHost;

        private bool isLoaded;

        internal ButtonItems DockPanelItem;

        internal AccountTabSection WatchlistPanel;

        internal CointegrationRibbonBinder Options;

        internal AccountPanel statusBar;

        internal CommandBar2 CommandBar;

        internal AboutMenuGroup AboutMenu;

        /// <summary>
        /// Static, so a single label is shared by every form instance. Its initial value is an
        /// empty string rather than null.
        /// </summary>
        internal static readonly calneVo.ThreadSafeObject<string>
            SharedLabel = new calneVo.ThreadSafeObject<string>(string.Empty);

        /// <summary>
        /// Static map keyed by form instance. A ConcurrentDictionary lets several threads add,
        /// update or remove entries without extra locking.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<MainRibbonForm, int> InstanceCounts =
            new System.Collections.Concurrent.ConcurrentDictionary<MainRibbonForm, int>();

        /// <summary>
        /// Static reference visible across the assembly. It starts as null, so readers must allow
        /// for it being unset.
        /// </summary>
        internal static MainRibbonForm Instance2 = null;

        /// <summary>
        /// Private static counterpart of Instance2. It also starts as null.
        /// </summary>
        private static MainRibbonForm Instance = null;

        /// <summary>
        /// Per-instance identifier. It is a value type, so it holds Guid.Empty until assigned.
        /// </summary>
        private System.Guid SessionId;

        private DevComponents.DotNetBar.DockContainerItem dockItem;

        /// <summary>
        /// Runs once, before the type is first used, and gives DefaultTitle its empty-string
        /// starting value.
        /// </summary>
        static MainRibbonForm()
        {
            DefaultTitle = string.Empty;
        }

        /// <summary>
        /// The two checks run in order. If the tool-specific permission passes, the shared
        /// permission is never checked. If both fail, the handler does nothing and shows no
        /// message. Either success leads to the same OpenDpdTool call. The character pair given to
        /// each HasPermission call is passed through unchanged.
        /// </summary>
        private void OnWatchlistToolbarClick(object p, System.EventArgs @as)
        {
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.HasPermission(DpdToolPermission, 'Ö', '¿'))
            {
                this.OpenDpdTool();
            }
            else if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.HasPermission(SharedToolPermission, 'ȷ', 'ɞ'))
            {
                this.OpenDpdTool();
            }
        }

        /// <summary>
        /// Mirrors OnWatchlistToolbarClick, with MarketStrategyToolPermission as the first check
        /// and OpenMarketStrategyTool as the action. Each check passes its own character pair to
        /// HasPermission.
        /// </summary>
        private void OnChartToolbarClick(object p, System.EventArgs @as)
        {
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.HasPermission(MarketStrategyToolPermission, 'ϟ', 'ζ'))
            {
                this.OpenMarketStrategyTool();
            }
            else if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.HasPermission(SharedToolPermission, '8', 'Q'))
            {
                this.OpenMarketStrategyTool();
            }
        }

        /// <summary>
        /// Each of the three watchlist handlers fetches the watchlist control and returns early
        /// when there is none. Because of this, the helpers they call never receive a null
        /// watchlist.
        /// </summary>
        private void OnWatchlistAddClick(object p, System.EventArgs @as)
        {
            var watchlist = GetWatchlistControl();

            if (watchlist == null)
            {
                return;
            }

            IcebergSettingsPanel.RefreshWatchlist(watchlist, 642, 732);
        }

        private void OnWatchlistRemoveClick(object p, System.EventArgs @as)
        {
            var watchlist = GetWatchlistControl();

            if (watchlist == null)
            {
                return;
            }

            // Uses a different helper class and argument pair from the Add handler, although the
            // same watchlist guard comes first.
            PowerSavingsPanel.ConfigureWatchlist(watchlist, 'ƣ', 479);
        }

        private void OnWatchlistRefreshClick(object p, System.EventArgs @as)
        {
            var watchlist = GetWatchlistControl();

            if (watchlist == null)
            {
                return;
            }

            DashboardControl.ApplyToWatchlist(watchlist, 220, 177);
        }

        /// <summary>
        /// Passes the original sender and event args straight through to DisposeConnectDataFeed.
        /// </summary>
        private void OnWatchlistSelectionClick(object p, System.EventArgs @as)
        {
            DisposeConnectDataFeed(p, @as);
        }

        /// <summary>
        /// Passes the sender and args on unchanged, in the same way as the handler above.
        /// </summary>
        private void OnStrategyMenuClick(object p, System.EventArgs @as)
        {
            this.ShutdownAnalyzer(p, @as);
        }

        private void OnFinderMenuClick(object p, System.EventArgs @as)
        {
            // Supplies null as the only argument. Any handling of that null happens inside
            // CreateChart.
            CreateChart(null);
        }

        private void OnScannerMenuClick(object p, System.EventArgs @as)
        {
            // Drops the click's sender and event args and passes null for both parameters instead.
            RefreshCharts(null, null);
        }

        private void OnTradesMenuClick(object p, System.EventArgs @as)
        {
            UpdateChartTitle(null, null);
        }

        /// <summary>
        /// Opens a new chart tab based on the template of the active chart. It stops early when
        /// there is no active chart, when no template can be obtained, or when the template's
        /// symbol selection compares equal to null. Any exception along the way is logged rather
        /// than passed up to the caller.
        /// </summary>
        private void OnChartLoaded(object p, System.EventArgs @as)
        {
            try
            {
                var activeChart = GetActiveChart();
                // The conditional operator skips GetChartTemplate when there is no active chart.
                // This folds "no chart" and "no template" into a single null check.
                var template = activeChart == null
                    ? null
                    : brameDor.Resources.Forms.Ribbon.RibbonStockScanner.GetChartTemplate(activeChart, true, 465, 'Ʀ');

                if (template == null)
                {
                    return;
                }

                // The ?. operator turns a null selection into a null SymbolSelection instead of
                // throwing. That null value is then tested by the AreEqual check that follows.
                var selection = brameDor.Resources.UserControls.DataManager.GetSelection(template, 'ͼ', 841);
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergSearchSpecificStrategyConversion.AreEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(
                    selection?.SymbolSelection, null, 118, 3))
                {
                    return;
                }

                // The selection is requested a second time with a different argument pair rather
                // than reusing the value fetched above. The template's HistoricalDataID is also
                // passed into the new chart.
                var newChart = new miraFen.ctlChart(
                    brameDor.Resources.UserControls.DataManager.GetSelection(template, '\u0017', 34),
                    template.HistoricalDataID);
                // Docks the new chart with DockStyle.Fill, so it fills whatever container later
                // hosts it.
                brameDor.Forms.Subviews.CtlSettingsSpeech.SetDock<System.Windows.Forms.Control>(newChart, System.Windows.Forms.DockStyle.Fill, 239, 211);

                // OrdersSymbolSelection is copied from the template only when three things hold:
                // the template symbol is non-null, a data feed is found for it, and
                // CompareOrderSymbols returns non-zero against the chart's own symbol selection.
                // For example, if the comparison returns 0, the new chart's orders symbol is left
                // at its default.
                if (brameDor.Resources.UserControls.ctlWelcome.AreNotEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GetTemplateSymbol(template, 573, 608), null, 10, 70))
                {
                    DataFeed.IDataFeed dataFeed = TextBuilder.GetDataFeed(
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GetTemplateSymbol(template, 190, 227), 577, 549);

                    // The null check comes before the call so that a missing data feed simply
                    // skips the orders-symbol copy instead of throwing.
                    if (dataFeed != null
                        && dataFeed.CompareOrderSymbols(
                            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GetTemplateSymbol(template, 845, 784),
                            template.Selection.SymbolSelection) != 0)
                    {
                        newChart.OrdersSymbolSelection = template.OrdersSymbol;
                    }
                }

                // Assigned after the orders symbol has been decided. That way the template is
                // attached to a chart whose order settings are already in place.
                newChart.AutoApplyTemplate = template;

                // Events are wired before CreateDockItem, and the chart's Title and ID are read at
                // that point. The dock item is created in ViewMode.Chart.
                WireChartEvents(newChart);
                this.CreateDockItem(newChart, newChart.Title,
                    MainRibbonForm.ViewMode.Chart, newChart.ID);
            }
            catch (System.Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Template for the many chart handlers that follow. Each one gets the active chart,
        /// returns when it is null, and calls a static RunChartCommand with a fixed argument pair.
        /// Several handlers share a helper class and differ only in that pair.
        /// </summary>
        private void OnChartTradesClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.RunChartCommand(chart, 915, 914);
        }

        private void OnChartAphorismClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Resources.Forms.Aphorisms.RunChartCommand(chart, 'Ǭ', 450);
        }

        private void OnChartFinderClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.RunChartCommand(chart, 144, '\u0095');
        }

        private void OnChartFinderAltClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.RunChartCommand(chart, 671, 'ʙ');
        }

        /// <summary>
        /// Needs no active chart. It passes null and -1 directly to ShowIndicatorSearch.
        /// </summary>
        private void OnChartNewTemplateClick(object p, System.EventArgs @as)
        {
            ShowIndicatorSearch(null, -1);
        }

        private void OnChartAphorismAltClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Resources.Forms.Aphorisms.RunChartCommand(chart, 'ɀ', 623);
        }

        private void OnChartOldFormatClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Resources.Forms.frmOldFileFormatNotification.RunChartCommand(chart, 'Υ', 973);
        }

        private void OnChartOldFormatAltClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Resources.Forms.frmOldFileFormatNotification.RunChartCommand(chart, 'ȁ', 616);
        }

        private void OnChartCalcClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            // Shares the frmCalcoliRapidi helper with OnChartAboutClick and OnChartCalcAltClick;
            // only the argument pair differs.
            brameDor.frmCalcoliRapidi.RunChartCommand(chart, 332, 256);
        }

        private void OnChartTradesAltClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.RunChartCommand(chart, 804, 806);
        }

        private void OnChartComparisonClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.RunChartCommand(chart, 'ƍ', 'Ǽ');
        }

        private void OnChartVolatilityClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.RunChartCommand(chart, 635, 'ɹ');
        }

        private void OnChartWelcomeClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Resources.UserControls.ctlWelcome.RunChartCommand(chart, 77, 15);
        }

        private void OnChartComparisonAltClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.RunChartCommand(chart, '\t', '{');
        }

        private void OnChartAboutClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.frmCalcoliRapidi.RunChartCommand(chart, 611, 558);
        }

        private void OnChartOldFormatThirdClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Resources.Forms.frmOldFileFormatNotification.RunChartCommand(chart, '3', 89);
        }

        private void OnChartResourcesClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            // Unlike most handlers, this one calls a static method on the Properties.Resources
            // class. The guard against a null chart is the same.
            brameDor.Properties.Resources.RunChartCommand(chart, 900, 902);
        }

        private void OnChartFinderThirdClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.RunChartCommand(chart, 772, '̃');
        }

        private void OnChartComparisonThirdClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.RunChartCommand(chart, 'ȶ', 'Ʌ');
        }

        private void OnChartResourcesAltClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Properties.Resources.RunChartCommand(chart, 148, 151);
        }

        private void OnChartVolatilityAltClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.RunChartCommand(chart, 863, '͜');
        }

        private void OnChartWelcomeAltClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            // Calls RunChartAction, not RunChartCommand, on ctlWelcome. The Welcome handlers use
            // both methods depending on the button.
            brameDor.Resources.UserControls.ctlWelcome.RunChartAction(chart, '\u0014', 64);
        }

        private void OnChartTradesThirdClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.RunChartCommand(chart, 299, 296);
        }

        private void OnChartCalcAltClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.frmCalcoliRapidi.RunChartCommand(chart, 15, 65);
        }

        private void OnChartWelcomeThirdClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Resources.UserControls.ctlWelcome.RunChartAction(chart, '̑', 836);
        }

        private void OnChartResourcesThirdClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Properties.Resources.RunChartCommand(chart, 675, 679);
        }

        private void OnChartVolatilityThirdClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.RunChartCommand(chart, 405, 'Ƒ');
        }

        private void OnChartOldFormatFourthClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Resources.Forms.frmOldFileFormatNotification.RunChartCommand(chart, 'Ž', 278);
        }

        private void OnChartTradesFourthClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.RunChartCommand(chart, 318, 314);
        }

        /// <summary>
        /// In each of the "Applied" handlers, the command runs only when an active chart exists,
        /// but BindChartButtons always runs. BindChartButtons calls GetActiveChart a second time,
        /// so it can receive null when there is no active chart.
        /// </summary>
        private void OnChartTemplateApplied(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart != null)
            {
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.RunChartCommand(chart, 159, 154);
            }

            // AddItem is an instance field, so it must be set before this handler runs. Otherwise
            // the call throws, because this handler has no try/catch.
            AddItem.BindChartButtons(GetActiveChart());
        }

        /// <summary>
        /// Same shape as OnChartTemplateApplied, using the Finder helper and its own argument pair.
        /// </summary>
        private void OnChartStrategyApplied(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart != null)
            {
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.RunChartCommand(chart, 69, 'M');
            }

            AddItem.BindChartButtons(GetActiveChart());
        }

        /// <summary>
        /// Same shape, using the frmCalcoliRapidi helper. The button rebinding still runs when
        /// there is no chart.
        /// </summary>
        private void OnChartCalcApplied(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart != null)
            {
                brameDor.frmCalcoliRapidi.RunChartCommand(chart, 724, 667);
            }

            AddItem.BindChartButtons(GetActiveChart());
        }

        private void OnChartTradesApplied(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart != null)
            {
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.RunChartCommand(chart, 825, 831);
            }

            AddItem.BindChartButtons(GetActiveChart());
        }

        /// <summary>
        /// Same shape as the other "Applied" handlers, using the VolatilitySkew helper.
        /// </summary>
        private void OnChartVolatilityApplied(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart != null)
            {
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.RunChartCommand(chart, 668, 'ʙ');
            }

            AddItem.BindChartButtons(GetActiveChart());
        }

        private void OnChartFinderApplied(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart != null)
            {
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.RunChartCommand(chart, 776, '́');
            }

            AddItem.BindChartButtons(GetActiveChart());
        }

        /// <summary>
        /// Needs no active chart. It passes null and true to BindOrderManagers.
        /// </summary>
        private void OnChartDefaultsClick(object p, System.EventArgs @as)
        {
            BindOrderManagers(null, true);
        }

        /// <summary>
        /// Guarded like the other chart handlers, then calls the ctlWeb helper with its own
        /// argument pair.
        /// </summary>
        private void OnChartWebClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Resources.UserControls.ctlWeb.RunChartCommand(chart, 724, '˴');
        }

        private void OnChartWelcomeFifthClick(object p, System.EventArgs @as)
        {
            var chart = GetActiveChart();

            if (chart == null)
            {
                return;
            }

            brameDor.Resources.UserControls.ctlWelcome.RunChartAction(chart, '̳', 869);
        }

        /// <summary>
        /// Ignores the sender and args and calls CreateChartFromSelection with null.
        /// </summary>
        private void OnChartCloseClick(object p, System.EventArgs @as)
        {
            CreateChartFromSelection(null);
        }

        /// <summary>
        /// Calls LoadCharts without arguments and with no guard against a missing chart.
        /// </summary>
        private void OnChartRefreshClick2(object p, System.EventArgs @as)
        {
            LoadCharts();
        }

        /// <summary>
        /// From here on, most handlers use GetChartControl instead of GetActiveChart and call
        /// RunChart2Command helpers. The null guard works the same way. This handler also passes
        /// string.Empty, and the same number for both trailing arguments.
        /// </summary>
        private void OnChartIVCompareClick(object p, System.EventArgs @as)
        {
            var chart2 = GetChartControl();

            if (chart2 == null)
            {
                return;
            }

            brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.RunChart2Command(chart2, string.Empty, 437, 437);
        }

        private void OnChartAboutAltClick(object p, System.EventArgs @as)
        {
            var chart2 = GetChartControl();

            if (chart2 == null)
            {
                return;
            }

            brameDor.frmAbout.RunChart2Command(chart2, 169, '\u009D');
        }

        private void OnChartTPOClick(object p, System.EventArgs @as)
        {
            var chart2 = GetChartControl();

            if (chart2 == null)
            {
                return;
            }

            brameDor.Resources.Forms.Ribbon.RibbonTPOImages.RunChart2Command(chart2, 373, 343);
        }

        /// <summary>
        /// Calls TextBuilder's RunChart2Command. OnChartLoaded uses the same class to look up data
        /// feeds.
        /// </summary>
        private void OnChartFeedClick(object p, System.EventArgs @as)
        {
            var chart2 = GetChartControl();

            if (chart2 == null)
            {
                return;
            }

            TextBuilder.RunChart2Command(chart2, 306, 307);
        }

        /// <summary>
        /// The four Notes handlers all call ColorHelper.RunChart2Command and differ only in their
        /// argument pairs.
        /// </summary>
        private void OnChartNotesClick(object p, System.EventArgs @as)
        {
            var chart2 = GetChartControl();

            if (chart2 == null)
            {
                return;
            }

            ColorHelper.RunChart2Command(chart2, '!', 41);
        }

        private void OnChartNotesAltClick(object p, System.EventArgs @as)
        {
            var chart2 = GetChartControl();

            if (chart2 == null)
            {
                return;
            }

            ColorHelper.RunChart2Command(chart2, 'ǐ', 473);
        }

        /// <summary>
        /// The three News handlers share the RibbonNewsReader helper. Each passes its own argument
        /// pair.
        /// </summary>
        private void OnChartNewsClick(object p, System.EventArgs @as)
        {
            var chart2 = GetChartControl();

            if (chart2 == null)
            {
                return;
            }

            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.RunChart2Command(chart2, 842, '̴');
        }

        private void OnChartNewsAltClick(object p, System.EventArgs @as)
        {
            var chart2 = GetChartControl();

            if (chart2 == null)
            {
                return;
            }

            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.RunChart2Command(chart2, 552, 'ɗ');
        }

        /// <summary>
        /// Replaces both the sender and the event args with null before calling
        /// OnAddIndicatorClicked. Unlike OnWatchlistSelectionClick, it does not pass the click's
        /// arguments through.
        /// </summary>
        private void OnChartCloseAltClick(object p, System.EventArgs @as)
        {
            OnAddIndicatorClicked(null, null);
        }

        private void OnChartNotesThirdClick(object p, System.EventArgs @as)
        {
            var chart2 = GetChartControl();

            if (chart2 == null)
            {
                return;
            }

            ColorHelper.RunChart2Command(chart2, '\u0012', 24);
        }

        /// <summary>
        /// Calls ctlWeb's RunChart2Command. It is separate from the RunChartCommand that
        /// OnChartWebClick calls on the same class.
        /// </summary>
        private void OnChartWebAltClick(object p, System.EventArgs @as)
        {
            var chart2 = GetChartControl();

            if (chart2 == null)
            {
                return;
            }

            brameDor.Resources.UserControls.ctlWeb.RunChart2Command(chart2, 603, 'Ȝ');
        }

        /// <summary>
        /// The Feed handlers after this point call frmConnectDataFeed rather than TextBuilder. The
        /// guard on GetChartControl stays the same.
        /// </summary>
        private void OnChartFeedAltClick(object p, System.EventArgs @as)
        {
            var chart2 = GetChartControl();

            if (chart2 == null)
            {
                return;
            }

            brameDor.frmConnectDataFeed.RunChart2Command(chart2, 764, 736);
        }

        private void OnChartNotesFourthClick(object p, System.EventArgs @as)
        {
            var chart2 = GetChartControl();

            if (chart2 == null)
            {
                return;
            }

            ColorHelper.RunChart2Command(chart2, 'ƪ', 417);
        }

        private void OnChartNewsThirdClick(object p, System.EventArgs @as)
        {
            var chart2 = GetChartControl();

            if (chart2 == null)
            {
                return;
            }

            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.RunChart2Command(chart2, 200, 'H');
        }

        /// <summary>
        /// Second handler routed through frmAbout. It differs from OnChartAboutAltClick only in its
        /// argument pair.
        /// </summary>
        private void OnChartAboutThirdClick(object p, System.EventArgs @as)
        {
            var chart2 = GetChartControl();

            if (chart2 == null)
            {
                return;
            }

            brameDor.frmAbout.RunChart2Command(chart2, 208, 'å');
        }

        /// <summary>
        /// Last of the chart-control handlers. It returns when GetChartControl finds nothing and
        /// otherwise forwards to frmConnectDataFeed with a fixed argument pair.
        /// </summary>
        private void OnChartFeedThirdClick(object p, System.EventArgs @as)
        {
            var chart2 = GetChartControl();

            if (chart2 == null)
            {
                return;
            }

            brameDor.frmConnectDataFeed.RunChart2Command(chart2, 273, 268);
        }
    }
}
