/*
 * Routes ribbon menu clicks and combo-box setup on the main ribbon form to whichever portfolio,
 * strategy or option evaluator GetPortfolio, GetStrategy and GetOptionEvaluator return. Most
 * handlers follow one pattern: fetch the target once into a local, return quietly when it is null,
 * then pass it with two constant arguments to a static generic helper on another class. Other
 * handlers forward straight to form methods such as ShowPortfolioPane, LoadPortfolios,
 * ApplyPortfolioActions or ApplyEvaluatorSelection, some without a null check. The combo-init
 * handlers set starting indexes first and only then push the panel state through a save or apply
 * call, so that call sees the new selections.
 */
using System;
using System.Windows.Forms;
using calneVo;
using galdaLio;
using brameDor;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using IxroLio.Portfolio;
using IxroLio.Portfolio.Forms.HedgeSettings;
using IxroLio.Strategy.Controls;
using IxroLio.Tools;
using IxroLio.UI.Forms.Portfolio;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal ChartPanel3 ChartHost;
        internal ChartPanel4 ChartPanel;
        internal ChartTabState ComparisonPanel;
        internal Chart2MenuBinder AssetsZScoreViewButton;
        internal AlertPanelItem AlertItems;
        internal StatusPanel AlertPanel;
        internal AccountMenu2 ActionButton;
        internal WatchlistPanel AccountsPanel;
        internal ActionPanelGroup StrategyItems;
        internal SettingsGroup ScannerPanel;
        internal ComparisonView AlertControlField;
        internal OptimizerPanel ExportPanel;
        internal VolatilityPanelState ToolbarItems;
        internal EditState ChartWindowFlags;
        internal AlertGroup ActiveButton;
        internal ButtonIconKey ChartTab;
        internal ConnectionState AccountPanel;
        internal ExportPanel2 ExportHost;
        internal AccountBarGroup AccountBar;
        /// <summary>
        /// A System.Threading.Timer raises its callbacks on thread-pool threads rather than the UI
        /// thread, so any callback attached here has to marshal back before it touches the form's
        /// controls.
        /// </summary>
        private System.Threading.Timer refreshTimer;
        private AlertPanel2 activePanel;
        internal ChartSeriesThree AlertsTab;
        internal AccountTabModel ChartPanel2;
        internal ReportPanel ChartOptionsPanel;
        internal ReportGroup ActiveTool;
        internal AccountPanelItem ActiveTabs;
        /// <summary>
        /// Static, so a single reference is shared by every MainRibbonForm in the process rather
        /// than held per form.
        /// </summary>
        internal static MainRibbonForm Instance;
        private Control activeControl;
        private bool isLoaded2;
        private int retryCount;

        /// <summary>
        /// BuildComparisonControl runs only when HasPermission returns true for
        /// UserPermissions.HasStrategies. When it returns false, this handler does nothing, so the
        /// comparison control is never built on this path.
        /// </summary>
        private void CheckPermissionsOnLoad(object sender, EventArgs e)
        {
            if (ctlSidebarStrategy.HasPermission(UserPermissions.HasStrategies, 904, 'Η'))
            {
                BuildComparisonControl();
            }
        }

        private void OnReportMenuClick(object sender, EventArgs e)
        {
            ShowReportMenu(sender, e);
        }
        private void OnTradesMenuClick(object sender, EventArgs e)
        {
            ShowTradesMenu(sender, e);
        }
        private void OnOrdersMenuClick(object sender, EventArgs e)
        {
            ShowOrdersMenu(sender, e);
        }
        private void OnQuotesMenuClick(object sender, EventArgs e)
        {
            ShutdownServices(sender, e);
        }
        private void OnAlertsMenuClick(object sender, EventArgs e)
        {
            ShowAlertsMenu(sender, e);
        }
        private void OnNewsMenuClick(object sender, EventArgs e)
        {
            ShowNewsMenu(sender, e);
        }
        private void OnRefreshMenuClick(object sender, EventArgs e)
        {
            ShowPortfolioPane();
        }
        /// <summary>
        /// Each welcome handler in this file passes a different id and argument pair to
        /// ctlWelcome.GetString and hands the resulting string to LoadPortfolios, so they differ
        /// only in which string is loaded.
        /// </summary>
        private void OnWelcomeClick(object sender, EventArgs e)
        {
            LoadPortfolios(ctlWelcome.GetString(844014584, null, 3, 15));
        }

        /// <summary>
        /// Whatever GetPortfolio returns, null included, goes straight to ApplyPortfolioActions
        /// with no check here, so any null handling is left to that method.
        /// </summary>
        private void OnPortfolioSettingsClick(
          object sender,
          EventArgs e)
        {
            ApplyPortfolioActions(GetPortfolio());
        }

        private void OnPortfolioOptionsClick(object sender, EventArgs e)
        {
            AlertPanel.SavePortfolioSettings(GetPortfolio());
        }

        /// <summary>
        /// The three combos are given their starting indexes (0, 1 and 0) before
        /// SavePortfolioSettings runs. This order means the saved settings reflect those indexes;
        /// saving first would store the previous selections instead.
        /// </summary>
        private void OnComboBoxesInit(object sender, EventArgs e)
        {
            ResourceLookup.SetComboIndex<ComboBoxItem>(AlertPanel.FirstComboItem, 0, 815, 799);
            ResourceLookup.SetComboIndex<ComboBoxItem>(AlertPanel.ScaleCombo,
                1, 978, 994);

            ResourceLookup.SetComboIndex<ComboBoxItem>(AlertPanel.MeasureCombo, 0, 780, 828);
            AlertPanel.SavePortfolioSettings(GetPortfolio());
        }

        /// <summary>
        /// The portfolio is read once into a local so the null check and the call act on the same
        /// reference, even if GetPortfolio would return something else on a second call.
        /// </summary>
        private void OnPortfolioChartClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolio();
            if (portfolio == null)
            {
                return;
            }
            // Shares the helper InvokePortfolioAction with OnPortfolioTimelineClick; the two
            // handlers differ only in the constant pair passed.
            RibbonIcebergStrategyCharts.InvokePortfolioAction<ctlIxroLioPortfolio>(portfolio, 'ϴ', 909);
        }

        private void OnPortfolioGridAnalysisClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolio();
            if (portfolio == null)
            {
                return;
            }
            // Several handlers call RunSimpleGridCommand with the same portfolio and differ only
            // in the two character constants they supply.
            RibbonIcebergStrategySimpleGridAnalysis.RunSimpleGridCommand<ctlIxroLioPortfolio>(portfolio, '\u0098', 'ò');
        }

        private void OnPortfolioGridExportClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolio();
            if (portfolio == null)
            {
                return;
            }
            RibbonIcebergStrategySimpleGridAnalysis.RunSimpleGridCommand<ctlIxroLioPortfolio>(portfolio, 'Ⱦ', 'ɕ');
        }

        private void OnReloadClick(object sender, EventArgs e)
        {
            ShowPortfolioPane();
        }

        private void OnHelpWelcomeClick(object sender, EventArgs e)
        {
            LoadPortfolios(ctlWelcome.GetString(844014591, null, 4, 4));
        }

        private void OnPortfolioSummaryClick(object sender, EventArgs e)
        {
            ApplyPortfolioActions(GetPortfolio());
        }

        private void OnPortfolioDetailClick(object sender, EventArgs e)
        {
            // The portfolio is passed unchecked, together with false as the second argument, so a
            // null from GetPortfolio reaches RecalculateAnalysis as is.
            ActionButton.RecalculateAnalysis(GetPortfolio(), false);
        }

        /// <summary>
        /// GetPortfolio is queried several times here rather than once. The later calls pick up
        /// whatever it returns after the modal dialog closes, which may differ from the value seen
        /// before the dialog opened.
        /// </summary>
        private void OnAnalysisSetupClick(object sender, EventArgs e)
        {
            if (GetPortfolio() == null)
            {
                return;
            }

            // The dialog starts from the portfolio's current selected outputs. The using block
            // disposes it on every exit path, including each early return below.
            using (FrmAnalysisOutputSetup dialog = new FrmAnalysisOutputSetup(GetPortfolio()?.Analysis_SimpleGrid_SelectedOutputs))
            {
                // Any result other than DialogResult.OK, such as Cancel or closing the window,
                // leaves the existing selection untouched.
                if (RibbonChart.ShowFormDialog<System.Windows.Forms.Form>(dialog, 'φ', 956) != DialogResult.OK)
                {
                    return;
                }
                // A null or empty result is treated as no choice, so an empty list never replaces
                // the stored outputs.
                if (dialog.Result == null || dialog.Result.Count == 0)
                {
                    return;
                }
                // The portfolio is checked again after the dialog closes. If GetPortfolio now
                // returns null, the chosen outputs are dropped instead of being assigned.
                if (GetPortfolio() == null)
                {
                    return;
                }
                GetPortfolio().Analysis_SimpleGrid_SelectedOutputs = dialog.Result;
            }
        }

        private void OnPortfolioTimelineClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolio();
            if (portfolio == null)
            {
                return;
            }
            RibbonIcebergStrategyCharts.InvokePortfolioAction<ctlIxroLioPortfolio>(portfolio, 'ü', 134);
        }

        private void OnPortfolioGridSetupClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolio();
            if (portfolio == null)
            {
                return;
            }
            RibbonIcebergStrategySimpleGridAnalysis.RunSimpleGridCommand<ctlIxroLioPortfolio>(portfolio, 'Ό', 'Ϧ');
        }

        /// <summary>
        /// Saves the strategy panel settings for whatever GetStrategy returns, with no null check
        /// here.
        /// </summary>
        private void OnStrategyMenuClick(object sender, EventArgs e)
        {
            AccountsPanel.SaveSettings(GetStrategy());
        }

        /// <summary>
        /// Mirrors OnComboBoxesInit for the strategy panel: the analysis type, Z input type and
        /// output measure combos get indexes 0, 1 and 0 before SaveSettings stores them.
        /// </summary>
        private void OnStrategyComboInit(object sender, EventArgs e)
        {
            ResourceLookup.SetComboIndex<ComboBoxItem>(AccountsPanel.AnalysisTypeCombo, 0, 972, 1020);
            ResourceLookup.SetComboIndex<ComboBoxItem>(AccountsPanel.ZInputTypeCombo, 1, 702, 654);
            ResourceLookup.SetComboIndex<ComboBoxItem>(AccountsPanel.OutputMeasureCombo, 0, 215, 231);

            AccountsPanel.SaveSettings(GetStrategy());
        }

        private void OnStrategyFinderClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategy();
            if (strategy == null)
            {
                return;
            }
            RibbonIcebergStrategyFinder.RunStrategyFinder<ctlStrategy>(strategy, 'ɪ', 'ȡ');
        }

        private void OnStrategyStatsClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategy();
            if (strategy == null)
            {
                return;
            }
            WelcomeForm.InvokeStrategyCommand<ctlStrategy>(strategy, 248, 228);
        }

        private void OnStrategyFeedClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategy();
            if (strategy == null)
            {
                return;
            }
            frmConnectDataFeed.RunDataFeedCommand<ctlStrategy>(strategy, 611, 620);
        }

        private void OnStrategyOptionsClick(object sender, EventArgs e)
        {
            ApplyEvaluatorInputs(GetOptionEvaluator());
        }

        /// <summary>
        /// Two period combos are set through ResourceLookup, while ViewModeCombo is set to index 0
        /// directly. ApplyEvaluatorInputs runs last so it reads all three values.
        /// </summary>
        private void OnOptionComboInit(object sender, EventArgs e)
        {
            ResourceLookup.SetComboIndex<ComboBoxItem>(StrategyItems.FirstPeriodCombo, 0, 309, 261);
            ResourceLookup.SetComboIndex<ComboBoxItem>(StrategyItems.SecondPeriodCombo, 1, 898, 946);

            StrategyItems.ViewModeCombo.SelectedIndex = 0;
            ApplyEvaluatorInputs(GetOptionEvaluator());
        }

        private void OnOptionEvaluatorClick(object sender, EventArgs e)
        {
            ctlOptionEvaluator evaluator = GetOptionEvaluator();
            if (evaluator == null)
            {
                return;
            }
            OrderConfirmationOptions.ResetChart3DView<ctlOptionEvaluator>(evaluator, 736, 664);
        }

        /// <summary>
        /// This handler and the next three all make the identical ApplyEvaluatorSelection call, so
        /// these four menu items behave the same.
        /// </summary>
        private void OnOptionRefreshClick(object sender, EventArgs e)
        {
            ApplyEvaluatorSelection(GetOptionEvaluator());
        }

        private void OnOptionReloadClick(object sender, EventArgs e)
        {
            ApplyEvaluatorSelection(GetOptionEvaluator());
        }

        private void OnOptionSaveClick(object sender, EventArgs e)
        {
            ApplyEvaluatorSelection(GetOptionEvaluator());
        }

        private void OnOptionResetClick(object sender, EventArgs e)
        {
            ApplyEvaluatorSelection(GetOptionEvaluator());
        }

        private void OnVolatilityConeClick(object sender, EventArgs e)
        {
            ctlOptionEvaluator evaluator = GetOptionEvaluator();
            if (evaluator == null)
            {
                return;
            }
            RibbonIcebergStrategyVolatilityCone.RunVolatilityCone<ctlOptionEvaluator>(evaluator, 36, '}');
        }

        private void OnVolatilityFinderClick(object sender, EventArgs e)
        {
            ctlOptionEvaluator evaluator = GetOptionEvaluator();
            if (evaluator == null)
            {
                return;
            }
            RibbonIcebergVolatilityFinder_it.RunVolatilityFinder<ctlOptionEvaluator>(evaluator, 112, 101);
        }

        private void OnExitClick(object sender, EventArgs e)
        {
            ShowPortfolioPane();
        }

        private void OnSupportWelcomeClick(object sender, EventArgs e)
        {
            LoadPortfolios(ctlWelcome.GetString(844014589, null, 6, 14));
        }

        private void OnPortfolioActionClick(object sender, EventArgs e)
        {
            ApplyPortfolioActions(GetPortfolio());
        }

        private void OnResetLayoutClick(object sender, EventArgs e)
        {
            ShowPortfolioSettings();
        }

        private void OnNewsReaderClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolio();
            if (portfolio == null)
            {
                return;
            }
            RibbonNewsReader.RunNewsReaderCommand<ctlIxroLioPortfolio>(portfolio, 913, '\u0380');
        }

        /// <summary>
        /// The is-pattern evaluates to false for null, so this check also covers an empty
        /// GetPortfolio result.
        /// </summary>
        private void OnHedgeSettingsClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolio();
            if (portfolio is ctlIxroLioPortfolio == false)
            {
                return;
            }

            // Returns when GetPortfolioData gives null for this constant pair, so no hedge form is
            // created without portfolio data.
            if (RibbonNewsReader.GetPortfolioData<ctlIxroLioPortfolio>(portfolio, 'c', '\u0016') == null)
            {
                return;
            }

            // The created MetroForm is then cast with as. If it is not an FrmHedgeSettings, the
            // cast yields null and nothing is shown.
            MetroForm hedgeForm = RibbonIcebergStrategyComparison.CreateHedgeSettingsForm<PortfolioData>(RibbonNewsReader.GetPortfolioData<ctlIxroLioPortfolio>(portfolio, 'Ȱ', 'Ʌ'), 638, 564);
            FrmHedgeSettings dialogPortfolioHedge = hedgeForm as FrmHedgeSettings;
            if (dialogPortfolioHedge != null)
            {
                // Show opens the form without blocking the ribbon, and BringToFront then places it
                // above the other windows of the application.
                dialogPortfolioHedge.Show();
                dialogPortfolioHedge.BringToFront();
            }
        }

        private void OnStrategyRibbonClick(object sender, EventArgs e)
        {
            ExportPortfolioReport();
        }

        /// <summary>
        /// Another RunSimpleGridCommand call, again on the locally held portfolio, with its own
        /// constant pair.
        /// </summary>
        private void OnSimpleGridClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolio();
            if (portfolio == null)
            {
                return;
            }
            RibbonIcebergStrategySimpleGridAnalysis.RunSimpleGridCommand<ctlIxroLioPortfolio>(portfolio, 'ɼ', 'Ȑ');
        }

        private void OnChartsMenuClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolio();
            if (portfolio == null)
            {
                return;
            }
            // Uses InvokePortfolioCommand, a different helper from the InvokePortfolioAction used
            // by the chart and timeline handlers.
            RibbonIcebergStrategyCharts.InvokePortfolioCommand<ctlIxroLioPortfolio>(portfolio, 651, 'ʪ');
        }

        private void OnPortfolioExportClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolio();
            if (portfolio == null)
            {
                return;
            }
            SuperGridView.RunPortfolioCommand<ctlIxroLioPortfolio>(portfolio, 874, 861);
        }

        private void OnLayoutSaveClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolio();
            if (portfolio == null)
            {
                return;
            }
            FormGlobalLayout.RunLayoutCommand<ctlIxroLioPortfolio>(portfolio, 183, 221);
        }

        private void OnSecurityRefreshClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolio();
            if (portfolio == null)
            {
                return;
            }
            ControlLookup.InvokePortfolio<ctlIxroLioPortfolio>(portfolio, '̇', 840);
        }

        private void OnPortfolioGroupClick(object sender, EventArgs e)
        {
            // SavePortfolioFile receives the GetPortfolio result with no null check here.
            SavePortfolioFile(GetPortfolio());
        }

        private void OnSimpleGridReportClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolio();
            if (portfolio == null)
            {
                return;
            }
            RibbonIcebergStrategySimpleGridAnalysis.RunSimpleGridCommand<ctlIxroLioPortfolio>(portfolio, 'ͻ', '̖');
        }

        private void OnPluginsClick(object sender, EventArgs e)
        {
            // The result is held as AbstractPartControl and narrowed with as. The as yields null
            // when GetPortfolio returned null, so one check covers that case.
            IxroLio.UI.AbstractPartControl control = GetPortfolio();

            ctlIxroLioPortfolio portfolio = control as ctlIxroLioPortfolio;

            if (portfolio == null)
            {
                return;
            }

            // Returns when GetPortfolioData yields null, so CreateForPortfolio below is not
            // reached with null portfolio data from this call.
            if (RibbonNewsReader.GetPortfolioData<ctlIxroLioPortfolio>(portfolio, 'ǿ', 'Ɗ') == null)
            {
                return;
            }
            IxroLio.Plugins.frmPortfolioAvailablePlugins.CreateForPortfolio(RibbonNewsReader.GetPortfolioData<ctlIxroLioPortfolio>(portfolio, 'ſ', 'Ċ'));
        }

        private void OnPortfolioRefreshClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolio();
            if (portfolio == null)
            {
                return;
            }
            SuperGridView.RunPortfolioCommand<ctlIxroLioPortfolio>(portfolio, 96, 88);
        }

        private void OnGroupByMonthClick(object sender, EventArgs e)
        {
            SyncGroupingPeriodChecks(PortfolioGroupByPeriod.OpenDateWeek);
        }

        /// <summary>
        /// SyncGroupingPeriodChecks receives the period chosen by the clicked item, here
        /// OpenDateDay.
        /// </summary>
        private void OnGroupByDayClick(object sender, EventArgs e)
        {
            SyncGroupingPeriodChecks(PortfolioGroupByPeriod.OpenDateDay);
        }

        private void OnPortfolioGroupRefreshClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolio();
            if (portfolio == null)
            {
                return;
            }
            ControlLookup.InvokePortfolio<ctlIxroLioPortfolio>(portfolio, '͜', 780);
        }

        /// <summary>
        /// The add, remove, clone and edit handlers pass 0, 1, 2 and 3 respectively as the
        /// selection argument, each with its own constant pair. After ApplyStrategySelection,
        /// UpdateVolatilityItems refreshes the comparison view with the same strategy.
        /// </summary>
        private void OnStrategyAddClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategy();
            if (strategy == null)
            {
                return;
            }
            IcebergSettingsPanel.ApplyStrategySelection<ctlStrategy>(strategy, 0, 556, 605);
            // Runs only after ApplyStrategySelection has returned, so the comparison view is
            // updated from the strategy after the selection has been applied.
            AlertControlField.UpdateVolatilityItems(strategy);
        }

        private void OnStrategyRemoveClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategy();
            if (strategy == null)
            {
                return;
            }
            IcebergSettingsPanel.ApplyStrategySelection<ctlStrategy>(strategy, 1, 365, 284);
            AlertControlField.UpdateVolatilityItems(strategy);
        }

        private void OnStrategyCloneClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategy();
            if (strategy == null)
            {
                return;
            }
            IcebergSettingsPanel.ApplyStrategySelection<ctlStrategy>(strategy, 2, 111, 30);
            AlertControlField.UpdateVolatilityItems(strategy);
        }
        private void OnStrategyEditClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategy();
            if (strategy == null)
            {
                return;
            }
            IcebergSettingsPanel.ApplyStrategySelection<ctlStrategy>(strategy, 3, 958, 975);
            AlertControlField.UpdateVolatilityItems(strategy);
        }

        /// <summary>
        /// Same helper as OnStrategyStatsClick and OnStrategyStopClick; the run, stop and stats
        /// items differ only in the numeric pair passed.
        /// </summary>
        private void OnStrategyRunClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategy();
            if (strategy == null)
            {
                return;
            }
            WelcomeForm.InvokeStrategyCommand<ctlStrategy>(strategy, 48, 45);
        }

        private void OnStrategyFeedRunClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategy();
            if (strategy == null)
            {
                return;
            }
            // Uses the same data-feed helper as OnStrategyFeedClick with a different constant
            // pair.
            frmConnectDataFeed.RunDataFeedCommand<ctlStrategy>(strategy, 699, 683);
        }

        private void OnStrategyStopClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategy();
            if (strategy == null)
            {
                return;
            }
            WelcomeForm.InvokeStrategyCommand<ctlStrategy>(strategy, 979, 973);
        }

        private void OnSplashStrategyClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategy();
            if (strategy == null)
            {
                return;
            }
            // The two splash handlers share RunStrategyCommand and differ only in their numeric
            // and character arguments.
            SplashScreen.RunStrategyCommand<ctlStrategy>(strategy, 376, 'ţ');
        }

        private void OnSplashStrategyOpenClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategy();
            if (strategy == null)
            {
                return;
            }
            SplashScreen.RunStrategyCommand<ctlStrategy>(strategy, 403, 'Ə');
        }

        private void OnStrategyDeleteClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategy();
            if (strategy == null)
            {
                return;
            }
            // Uses the strategy-level command on SuperGridView, alongside the portfolio-level
            // RunPortfolioCommand used by the export and refresh handlers.
            SuperGridView.RunStrategyCommand<ctlStrategy>(strategy, '\u0089', 131);
        }
    }
}
