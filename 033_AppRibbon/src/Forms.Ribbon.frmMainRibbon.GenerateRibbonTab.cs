/*
 * Builds the Portfolio ribbon tab of the main ribbon form in code. It creates a tab item with a
 * fill-docked panel and four ribbon bars (Manage, which also holds the Tools and Charts groups,
 * then Reports, Plugins and View). Each bar gets its buttons, dropdown entries, click handlers,
 * tooltips and icons. Every icon is read from disk under one root folder fetched at the start, so
 * every later path depends on that lookup. The tab and the View bar's refresh-interval and
 * group-by buttons are also stored in RibbonSelection. The panel and tab reach
 * RibbonHost.RibbonControl2 only at the very end, so the tab is attached only if every earlier
 * step succeeds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region GenerateRibbonTabs

        /// <summary>
        /// Creates and wires the whole Portfolio tab in one pass, keeping nothing afterwards except
        /// what it writes to RibbonSelection and RibbonHost.RibbonControl2. Nothing here checks for
        /// an existing tab, so a second call builds a separate tab with fresh buttons and handlers
        /// and reassigns the RibbonSelection references to the new ones.
        /// </summary>
        private void GenerateRibbonPortfolio_RibbonTab()
        {
            // Root folder for every icon path below. The lookup result is cast with "as string",
            // so a value that is not a string becomes null, and the first Path.Combine call then
            // throws ArgumentNullException before the tab is attached.
            string imagesRoot = OrderConfirmationOptions.GetDomainValue<AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeText(466, 'ǟ'), 982, 972) as string;

            // The tab item is the clickable header; its Panel, set two steps later, holds
            // everything shown while the tab is selected.
            RibbonTabItem txtbtnPortfolio = new RibbonTabItem() { Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.TabText(), Style = (eDotNetBarStyle)9 };
            // Stored before any bar is built, so RibbonSelection.PortfolioTab points at this tab
            // even if a later step, such as loading a missing icon file, throws and the tab never
            // reaches the ribbon control.
            RibbonSelection.PortfolioTab = txtbtnPortfolio;

            // Fills the tab area; each RibbonBar below is added to this panel's Controls in the
            // order Manage, Reports, Plugins, View.
            RibbonPanel PanelPortfolio = new RibbonPanel() { Dock = DockStyle.Fill };
            txtbtnPortfolio.Panel = PanelPortfolio;

            #region Manage

            // This bar ends up holding three item containers: Manage, Tools and, from the Charts
            // region further down, the charts dropdown. It is added to the panel only after that
            // third container is in place.
            RibbonBar RibbonBarManage = new RibbonBar();
            // Each RibbonBar in this method gets its LicenseKey from ResourceLookup.DecodeKey,
            // called with different arguments per bar.
            RibbonBarManage.LicenseKey = ResourceLookup.DecodeKey(11, typeof(MainForm.ColorFilter), 1, 1178898573);
            RibbonBarManage.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ManageBarText();
            RibbonBarManage.ItemSpacing = 4;

            // Two containers split this bar into groups: ItemContainerManage takes the Manage
            // dropdown, Reset Layout and News Reader, while ItemContainerTools takes Hedge
            // Settings, Strategy and Simple Grid.
            ItemContainer ItemContainerManage = new ItemContainer() { ItemSpacing = 4 };
            ItemContainer ItemContainerTools = new ItemContainer() { ItemSpacing = 4 };

            ButtonItem butbtnManage = new ButtonItem();
            butbtnManage.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ManageBarText();
            butbtnManage.ImagePosition = eImagePosition.Top;
            // With AutoExpandOnClick set and no Click handler of its own, clicking this button
            // opens its sub-items (Close, Welcome, Action) instead of running a command.
            butbtnManage.AutoExpandOnClick = true;

            // Close, Welcome and Action get no ImagePosition or icons; they only appear as entries
            // in the Manage dropdown.
            ButtonItem butbtnClose = new ButtonItem();
            butbtnClose.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.CloseItemText();
            ButtonItem butbtnWelcome = new ButtonItem();
            butbtnWelcome.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.WelcomeItemText();

            ButtonItem butbtnAction = new ButtonItem();
            butbtnAction.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ActionItemText();
            ButtonItem butbtnResetLayout = new ButtonItem();
            butbtnResetLayout.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ResetLayoutText();
            butbtnResetLayout.ImagePosition = eImagePosition.Top;

            ButtonItem butbtnNewsReader = new ButtonItem();
            butbtnNewsReader.Text = brameDor.Resources.Forms.Ribbon.RibbonNew.NewsReaderText();
            butbtnNewsReader.ImagePosition = eImagePosition.Top;

            ButtonItem butbtnHedgeSettings = new ButtonItem();
            butbtnHedgeSettings.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.HedgeSettingsText();
            butbtnHedgeSettings.ImagePosition = eImagePosition.Top;

            ButtonItem butbtnStrategy = new ButtonItem();
            butbtnStrategy.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.StrategyText();
            butbtnStrategy.ImagePosition = eImagePosition.Top;

            ButtonItem butbtnSimpleGrid = new ButtonItem();
            butbtnSimpleGrid.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SimpleGridText();
            butbtnSimpleGrid.ImagePosition = eImagePosition.Top;

            // Only Strategy, Hedge Settings and Simple Grid get tooltips. The first two come from
            // RibbonWindow.DecodeLabel, while Simple Grid's text is fetched through
            // GetPermissionText with the UserPermissions.SimpleGrid value.
            butbtnStrategy.Tooltip = brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeLabel('ˑ', 660);
            butbtnHedgeSettings.Tooltip = brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeLabel('ȴ', 625);
            butbtnSimpleGrid.Tooltip = brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.GetPermissionText(calneVo.UserPermissions.SimpleGrid, 771, '̜');

            // Every handler is a method of this form. Close, Welcome and Action fire from the
            // Manage dropdown; the rest fire from buttons shown directly on the bar.
            butbtnClose.Click += new EventHandler(OnExitClick);
            butbtnWelcome.Click += new EventHandler(OnSupportWelcomeClick);
            butbtnAction.Click += new EventHandler(OnPortfolioActionClick);
            butbtnResetLayout.Click += new EventHandler(OnResetLayoutClick);
            butbtnNewsReader.Click += new EventHandler(OnNewsReaderClick);
            butbtnHedgeSettings.Click += new EventHandler(OnHedgeSettingsClick);
            butbtnStrategy.Click += new EventHandler(this.OnStrategyRibbonClick);
            butbtnSimpleGrid.Click += new EventHandler(OnSimpleGridClick);

            // These go into butbtnManage.SubItems rather than into a container, which makes them
            // the dropdown list of the Manage button.
            butbtnManage.SubItems.Add(butbtnClose);
            butbtnManage.SubItems.Add(butbtnWelcome);
            butbtnManage.SubItems.Add(butbtnAction);

            // Items appear in each container in the order they are added here.
            ItemContainerManage.SubItems.Add(butbtnManage);
            ItemContainerManage.SubItems.Add(butbtnResetLayout);
            ItemContainerManage.SubItems.Add(butbtnNewsReader);
            ItemContainerTools.SubItems.Add(butbtnHedgeSettings);
            ItemContainerTools.SubItems.Add(butbtnStrategy);
            ItemContainerTools.SubItems.Add(butbtnSimpleGrid);

            // The Charts container is appended to this same bar later, giving the Manage bar three
            // groups.
            RibbonBarManage.Items.Add(ItemContainerManage);
            RibbonBarManage.Items.Add(ItemContainerTools);

            // Every icon is loaded with Image.FromFile from imagesRoot combined with a subfolder
            // and a file name, both returned by resource calls. The second argument true makes
            // GDI+ apply the file's embedded colour management. A missing or unreadable file
            // throws here and stops the method before the tab is attached. A loaded file stays
            // locked for as long as its Image is alive.
            butbtnManage.Image = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('=', 869900177, 1), brameDor.Resources.Forms.frmMainImages.DecodeImageName(6, 13, 323202559, 8)), true);
            // Each button gets a separate HoverImage file, shown in place of Image while the
            // pointer is over the button.
            butbtnManage.HoverImage = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('S', 869900178, 2), brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeName(typeof(MainRibbonForm.BarLicenseHost), 2043846377, 5)), true);
            butbtnResetLayout.Image = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('¢', 869900182, 6), brameDor.Resources.Forms.frmMain.DecodeText('g', 869898615, 3)), true);
            butbtnResetLayout.HoverImage = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('\u000F', 869900177, 1), brameDor.Resources.Forms.frmMainImages.DecodeImageKey(0, 1137878530, null)), true);
            butbtnNewsReader.Image = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText(';', 869900176, 0), ResourceLookup.DecodeKey(1, typeof(MainRibbonForm.RibbonFormMenus), 0, 1178900146)), true);
            butbtnNewsReader.HoverImage = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('°', 869900176, 0), brameDor.Resources.UserControls.ctlWelcome.DecodeText(844015535, null, 0, 4)), true);
            butbtnHedgeSettings.Image = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('\u008F', 869900179, 3), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeText(265560580, null, 7)), true);
            butbtnHedgeSettings.HoverImage = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('Â', 869900182, 6), brameDor.Resources.Forms.frmMain.DecodeText('L', 869898588, 4)), true);
            butbtnStrategy.Image = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('Í', 869900179, 3), brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeName(typeof(MainRibbonForm.ChartTabMarker), 2043844894, 6)), true);
            butbtnStrategy.HoverImage = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('Ç', 869900177, 1), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.DecodeText(493965000, 5, '¶')), true);
            butbtnSimpleGrid.Image = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('¨', 869900177, 1), brameDor.Resources.UserControls.ctlWelcome.DecodeText(844015546, null, 0, 3)), true);
            butbtnSimpleGrid.HoverImage = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('ã', 869900179, 3), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeText(265560812, null, 8)), true);

            #endregion

            #region Charts

            // The Charts group is a single dropdown button in its own container, added to
            // RibbonBarManage rather than to a bar of its own.
            ItemContainer ItemContainerCharts = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem butbtnChartsMenu = new ButtonItem();
            butbtnChartsMenu.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ChartsMenuText();
            butbtnChartsMenu.ImagePosition = eImagePosition.Top;
            butbtnChartsMenu.AutoExpandOnClick = true;

            // Same loading pattern as the Manage icons. Only the dropdown button has icons; its
            // four entries are text only.
            butbtnChartsMenu.Image = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('û', 869900178, 2), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeText(265560782, null, 0)), true);
            butbtnChartsMenu.HoverImage = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('W', 869900177, 1), brameDor.Resources.Forms.frmMain.DecodeText('ª', 869898566, 0)), true);

            // Charts, Export, Save Layout and Security Refresh are entries in the charts dropdown,
            // each wired to its own handler below.
            ButtonItem butbtnCharts = new ButtonItem();
            butbtnCharts.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ChartsText();
            ButtonItem butbtnExport = new ButtonItem();
            butbtnExport.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ExportText();

            ButtonItem butbtnSaveLayout = new ButtonItem();
            butbtnSaveLayout.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SaveLayoutText();
            // BeginGroup starts a new group in the dropdown at Save Layout, setting it and
            // Security Refresh apart from Charts and Export.
            butbtnSaveLayout.BeginGroup = true;

            ButtonItem butbtnSecurityRefresh = new ButtonItem();
            butbtnSecurityRefresh.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SecurityRefreshText();

            butbtnChartsMenu.SubItems.Add(butbtnCharts);
            butbtnChartsMenu.SubItems.Add(butbtnExport);
            butbtnChartsMenu.SubItems.Add(butbtnSaveLayout);
            butbtnChartsMenu.SubItems.Add(butbtnSecurityRefresh);

            butbtnCharts.Click += new EventHandler(this.OnChartsMenuClick);
            butbtnExport.Click += new EventHandler(this.OnPortfolioExportClick);
            butbtnSaveLayout.Click += new EventHandler(this.OnLayoutSaveClick);
            butbtnSecurityRefresh.Click += new EventHandler(this.OnSecurityRefreshClick);

            // Adding the container, and then the bar to the panel, completes the Manage bar;
            // everything on it is built before it becomes a child control of the tab panel.
            ItemContainerCharts.SubItems.Add(butbtnChartsMenu);
            RibbonBarManage.Items.Add(ItemContainerCharts);
            txtbtnPortfolio.Panel.Controls.Add(RibbonBarManage);

            #endregion

            #region Reports

            // The Reports bar holds two direct buttons, Group Report and Grid Report, each with
            // its own handler and no dropdown.
            RibbonBar RibbonBarReports = new RibbonBar();
            RibbonBarReports.LicenseKey = ResourceLookup.DecodeKey(2, typeof(MainRibbonForm.AnalyzerReportLauncher), 6, 1178898570);
            RibbonBarReports.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ReportsBarText();
            RibbonBarReports.ItemSpacing = 4;

            ItemContainer ItemContainerReports = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem butbtnGroupReport = new ButtonItem();
            butbtnGroupReport.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GroupReportText();
            butbtnGroupReport.ImagePosition = eImagePosition.Top;

            ButtonItem butbtnGridReport = new ButtonItem();
            butbtnGridReport.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GridReportText();
            butbtnGridReport.ImagePosition = eImagePosition.Top;

            // Grid Report is wired to OnSimpleGridReportClick, a separate handler from the
            // OnSimpleGridClick used by the Simple Grid button on the Manage bar.
            butbtnGroupReport.Click += new EventHandler(this.OnPortfolioGroupClick);
            butbtnGridReport.Click += new EventHandler(this.OnSimpleGridReportClick);

            ItemContainerReports.SubItems.Add(butbtnGroupReport);
            ItemContainerReports.SubItems.Add(butbtnGridReport);
            RibbonBarReports.Items.Add(ItemContainerReports);

            butbtnGroupReport.Image = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('\u008F', 869900182, 6), brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeName(typeof(brameDor.SplashScreen), 2043844916, 7)), true);
            butbtnGroupReport.HoverImage = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('Þ', 869900180, 4), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.DecodeText(493965054, 5, '>')), true);
            butbtnGridReport.Image = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('ê', 869900179, 3), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.DecodeText(11, 5, 1871523970)), true);
            butbtnGridReport.HoverImage = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('ì', 869900182, 6), PowerSavingsPanel.DecodeString(25442796, 10, 5, 1)), true);

            // Second bar added to the panel, after Manage.
            txtbtnPortfolio.Panel.Controls.Add(RibbonBarReports);

            #endregion

            #region Plugins

            // The object initializer sets the same three properties that Manage and Reports set
            // line by line: LicenseKey, Text and ItemSpacing.
            RibbonBar RibbonBarPlugins = new RibbonBar() { LicenseKey = ResourceLookup.DecodeKey(9, typeof(ColumnLayoutForm.ColumnId2), 8, 1178898564), Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.PluginsBarText(), ItemSpacing = 4 };

            ItemContainer ItemContainerPlugins = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem butbtnPlugins = new ButtonItem();
            butbtnPlugins.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.PluginsText();
            butbtnPlugins.ImagePosition = eImagePosition.Top;

            // The single Plugins button has no dropdown and runs OnPluginsClick directly.
            butbtnPlugins.Click += new EventHandler(this.OnPluginsClick);
            ItemContainerPlugins.SubItems.Add(butbtnPlugins);

            RibbonBarPlugins.Items.Add(ItemContainerPlugins);
            butbtnPlugins.Image = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('\u00A0', 869900180, 4), brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeName(typeof(MainRibbonForm.AnalyzerReportLauncher), 2043844941, 3)), true);
            butbtnPlugins.HoverImage = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('Ô', 869900178, 2), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.DecodeText(493965075, 6, '\u009F')), true);

            txtbtnPortfolio.Panel.Controls.Add(RibbonBarPlugins);

            #endregion

            #region View

            // The View bar holds the refresh-interval and group-by dropdowns and a Refresh button
            // in one container, then Group Refresh in a second.
            RibbonBar RibbonBarView = new RibbonBar() { LicenseKey = ResourceLookup.DecodeKey(3, typeof(brameDor.Resources.Forms.frmMainImages), 1, 1178898573), Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ViewBarText(), ItemSpacing = 4 };

            ItemContainer ItemContainerView = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem butbtnRefreshInterval = new ButtonItem();
            butbtnRefreshInterval.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.RefreshIntervalText();
            butbtnRefreshInterval.ImagePosition = eImagePosition.Top;
            // With AutoExpandOnClick set and no Click handler, this button only opens the interval
            // list that the loop below fills.
            butbtnRefreshInterval.AutoExpandOnClick = true;

            ButtonItem butbtnGroupBy = new ButtonItem();
            butbtnGroupBy.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GroupByText();
            butbtnGroupBy.ImagePosition = eImagePosition.Top;
            // Group By works the same way; its only entries are Month and Day.
            butbtnGroupBy.AutoExpandOnClick = true;

            ButtonItem butbtnRefresh = new ButtonItem();
            butbtnRefresh.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.RefreshText();
            butbtnRefresh.ImagePosition = eImagePosition.Top;

            ButtonItem butbtnGroupByMonth = new ButtonItem();
            butbtnGroupByMonth.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GroupByMonthText();
            ButtonItem butbtnGroupByDay = new ButtonItem();
            butbtnGroupByDay.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GroupByDayText();

            // Refresh, Month and Day run form methods directly. The interval entries are
            // different: their handlers belong to per-entry key objects.
            butbtnRefresh.Click += new EventHandler(OnPortfolioRefreshClick);
            butbtnGroupByMonth.Click += new EventHandler(this.OnGroupByMonthClick);
            butbtnGroupByDay.Click += new EventHandler(OnGroupByDayClick);

            butbtnGroupBy.SubItems.Add(butbtnGroupByMonth);
            butbtnGroupBy.SubItems.Add(butbtnGroupByDay);

            ItemContainerView.SubItems.Add(butbtnRefreshInterval);
            ItemContainerView.SubItems.Add(butbtnGroupBy);
            ItemContainerView.SubItems.Add(butbtnRefresh);
            RibbonBarView.Items.Add(ItemContainerView);

            // Storing these four buttons in RibbonSelection makes them reachable outside this
            // method. The interval entries added later are reachable through
            // RefreshIntervalButton.SubItems.
            RibbonSelection.RefreshIntervalButton = butbtnRefreshInterval;
            RibbonSelection.GroupByButton = butbtnGroupBy;
            RibbonSelection.GroupByMonthButton = butbtnGroupByMonth;
            RibbonSelection.GroupByDayButton = butbtnGroupByDay;

            butbtnRefreshInterval.Image = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('\u009E', 869900176, 0), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.DecodeText(493965016, 7, 'n')), true);
            butbtnRefreshInterval.HoverImage = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('¾', 869900177, 1), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeText(265560623, null, 0)), true);
            butbtnRefresh.Image = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('É', 869900181, 5), brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeName(typeof(RibbonImageSet), 2043844965, 3)), true);
            butbtnRefresh.HoverImage = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('ø', 869900176, 0), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.DecodeText(493965056, 2, 'ø')), true);
            butbtnGroupBy.Image = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('\u001A', 869900178, 2), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.DecodeText(21, 8, 1871523991)), true);
            butbtnGroupBy.HoverImage = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('¾', 869900182, 6), PowerSavingsPanel.DecodeString(25443847, 1, 1, 1)), true);

            // Builds one dropdown entry per interval, nine in all, in this order: 1, 2, 5, 10, 15,
            // 20, 30, 50 and 100.
            foreach (int interval in new List<int>() { 1, 2, 5, 10, 15, 20, 30, 50, 100 })
            {
                // A new BacktestKey is made on each pass, so each entry's handler carries its own
                // interval. For interval 15, the key holds RefreshInterval 15 and OwnerForm this,
                // and clicking that entry calls OnRefreshTimer on that key.
                MainRibbonForm.BacktestKey refreshKey = new MainRibbonForm.BacktestKey();
                refreshKey.OwnerForm = this;
                refreshKey.RefreshInterval = interval;

                ButtonItem butbtnInterval = new ButtonItem();
                // The entry text comes from string.Format, using the format string returned by
                // ctlWelcome.DecodeText and the interval's text, for example "15" on the fifth
                // pass.
                butbtnInterval.Text = string.Format(brameDor.Resources.UserControls.ctlWelcome.DecodeText(844015519, null, 0, 2), refreshKey.RefreshInterval.ToString());
                // Tag keeps the interval as a boxed int, so code holding only the button can read
                // the value back; (int)item.Tag gives 15 for the fifth entry.
                butbtnInterval.Tag = refreshKey.RefreshInterval;
                butbtnInterval.Click += new EventHandler(refreshKey.OnRefreshTimer);
                butbtnRefreshInterval.SubItems.Add(butbtnInterval);
            }

            // Group Refresh sits in its own container, the second group on the View bar.
            ItemContainer ItemContainerGroupRefresh = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem butbtnGroupRefresh = new ButtonItem();
            butbtnGroupRefresh.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GroupRefreshText();
            butbtnGroupRefresh.ImagePosition = eImagePosition.Top;

            ItemContainerGroupRefresh.SubItems.Add(butbtnGroupRefresh);
            RibbonBarView.Items.Add(ItemContainerGroupRefresh);

            butbtnGroupRefresh.Image = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('x', 869900178, 2), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.DecodeText(493964847, 6, '\u001E')), true);
            butbtnGroupRefresh.HoverImage = Image.FromFile(Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.DecodeText('\u001F', 869900184, 8), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.DecodeText(5, 1, 1871524132)), true);

            butbtnGroupRefresh.Click += new EventHandler(this.OnPortfolioGroupRefreshClick);
            // Last bar added to the panel, making View the fourth after Manage, Reports and
            // Plugins.
            txtbtnPortfolio.Panel.Controls.Add(RibbonBarView);

            #endregion

            // The panel goes into the ribbon control's Controls and the tab item into its Items.
            // The tab is part of RibbonControl2 only after both lines run, so an exception
            // anywhere above leaves it out.
            RibbonHost.RibbonControl2.Controls.Add(txtbtnPortfolio.Panel);
            RibbonHost.RibbonControl2.Items.Add(txtbtnPortfolio);
        }

        #endregion
    }
}
