/*
 * Builds one ribbon tab whose single ribbon bar holds nine groups of large buttons, and attaches
 * the tab to the form's ribbonControl. Every button gets its caption from a resource getter, a
 * click handler on this form or a shared handler, and a normal and a hover image read from files
 * under the application base directory. Permission checks on UserInfo then hide or disable
 * individual buttons. The tab is published through AccountFields.Tab before it is filled, and it
 * reaches the ribbon only in the last three statements. Until those statements run, nothing built
 * here is on screen.
 */
using System;
using System.Drawing;
using System.IO;
using calneVo;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Builds the whole tab in one pass and ends by adding it to ribbonControl, so
        /// ribbonControl must already exist when this runs. Each call creates new objects, so a
        /// second call would add a second tab and repoint AccountFields.Tab at it.
        /// </summary>
        private void InitializeRibbon4()
        {
            // Every image path below is built as basePath plus a folder segment plus a file name,
            // so the image folders must sit beside the executable. If a later segment were an
            // absolute path, Path.Combine would drop basePath and the folder before it.
            string basePath = AppDomain.CurrentDomain.BaseDirectory;

            // The tab caption comes from a resource getter rather than a literal, and the
            // OfficeMobile2014 style sets how the tab header is drawn.
            RibbonTabItem ribbonTab = new RibbonTabItem()
            {
                Text = RibbonNew.GetNumberFormat(),
                Style = eDotNetBarStyle.OfficeMobile2014,
            };
            // The tab is stored in AccountFields.Tab while it is still empty. Whoever reads that
            // field gets this same object, which fills up as the method proceeds.
            AccountFields.Tab = ribbonTab;

            // The panel is the content area behind the tab header. Dock Fill makes it take the
            // whole space the ribbon gives it.
            RibbonPanel panelHome = new RibbonPanel()
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
            };
            // The panel must be attached before the end of the method, because the bar is later
            // added through ribbonTab.Panel rather than through panelHome directly.
            ribbonTab.Panel = panelHome;

            // All the groups below share this one bar, and ItemSpacing 4 sets the gap between
            // them. Its LicenseKey and caption are produced by the same kind of resource calls as
            // the button texts.
            RibbonBar ribbonBar = new RibbonBar()
            {
                LicenseKey = RibbonNew.DecodeString(10, null, 6, 1391152095),
                Text = RibbonNew.GetAxisLabel(),
                ItemSpacing = 4,
            };

            // Settings / options
            ItemContainer settingsContainer = new ItemContainer() { ItemSpacing = 4 };
            // ImagePosition Top stacks the image above the caption, the layout every button on
            // this tab uses.
            ButtonItem btnSettings = new ButtonItem()
            {
                Text = RibbonNew.GetTimeFormat(),
                ImagePosition = eImagePosition.Top,
            };
            ButtonItem btnOptions = new ButtonItem()
            {
                Text = RibbonNew.GetRowHeader(),
                ImagePosition = eImagePosition.Top,
            };
            // The settings and options buttons each route to their own handler on this form, so
            // clicking one never runs the other's code.
            btnSettings.Click += OnSettingsSelected;
            btnOptions.Click += OnOptionsSelected;
            // The folder segment comes from RibbonOverSpreadWatchlist.DecodeString, whose first
            // argument varies between calls, so images are spread over several subfolders. The
            // file name comes from one of several other classes. Most calls pass true, 'g' and 0
            // as the trailing arguments.
            btnSettings.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), SplashForm.DecodeString(3L, ';', 2, 727893682)), true, 'g', 0);
            // HoverImage is what DotNetBar draws while the pointer is over the button. This pair
            // uses different folder segments for the normal and the hover image, so the two files
            // live in different subfolders.
            btnSettings.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), ctlWelcome.DecodeString(604962594, null, 'z', 2)), true, 'g', 0);
            btnOptions.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonNew.DecodeString(8, null, 2, 1391152483)), true, 'g', 0);
            btnOptions.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041780, '\u000B', typeof(RibbonHelp), 7)), true, 'g', 0);
            // SubItems.Add order is the display order inside a group: settings first, then
            // options.
            settingsContainer.SubItems.Add(btnSettings);
            settingsContainer.SubItems.Add(btnOptions);
            // Groups appear on the bar in the order they are added here. Moving an Add call moves
            // the whole group.
            ribbonBar.Items.Add(settingsContainer);

            // Profile / login / search
            ItemContainer profileContainer = new ItemContainer() { ItemSpacing = 4 };
            // The profile, login and search buttons form one group of three. Each has its own
            // handler, and none of the three is gated by a permission here.
            ButtonItem btnProfile = new ButtonItem()
            {
                Text = RibbonNew.GetChartTitle(),
                ImagePosition = eImagePosition.Top,
            };
            ButtonItem btnLogin = new ButtonItem()
            {
                Text = RibbonNew.GetCurrencySymbol(),
                ImagePosition = eImagePosition.Top,
            };
            ButtonItem btnSearch = new ButtonItem()
            {
                Text = RibbonNew.GetFooterText(),
                ImagePosition = eImagePosition.Top,
            };
            btnProfile.Click += OnProfileSelected;
            btnLogin.Click += OnLoginSelected;
            btnSearch.Click += OnSearchSelected;
            // Same path scheme as above: the base directory, then a subfolder picked by the
            // DecodeString argument, then a file name from another class's decoder.
            btnProfile.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041765, '"', typeof(ControlScope), 4)), true, 'g', 0);
            btnProfile.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), frmUIPreview.DecodeString(2, 0, 8, 1081818163)), true, 'g', 0);
            btnLogin.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), RibbonOverSpreadWatchlist.DecodeString(96014171, 8, null)), true, 'g', 0);
            btnLogin.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), DataFeedGridForm.DecryptString(7, 470645374, 8, '\'')), true, 'g', 0);
            btnSearch.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), RibbonNew.DecodeString(4, null, 0, 1391152404)), true, 'g', 0);
            btnSearch.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041687, '\u000C', typeof(ControlTextUpdater), 0)), true, 'g', 0);
            // The buttons display as profile, then login, then search.
            profileContainer.SubItems.Add(btnProfile);
            profileContainer.SubItems.Add(btnLogin);
            profileContainer.SubItems.Add(btnSearch);
            ribbonBar.Items.Add(profileContainer);

            // Alerts / portfolios
            ItemContainer alertsContainer = new ItemContainer() { ItemSpacing = 4 };
            // The alerts and portfolios group is always visible. Its second button is wired to
            // ConnectPortfolios rather than to an On…Selected handler.
            ButtonItem btnAlerts = new ButtonItem()
            {
                Text = RibbonNew.GetDialogTitle(),
                ImagePosition = eImagePosition.Top,
            };
            ButtonItem btnPortfolios = new ButtonItem()
            {
                Text = RibbonNew.GetWarningMessage(),
                ImagePosition = eImagePosition.Top,
            };
            btnAlerts.Click += OnAlertsSelected;
            btnPortfolios.Click += ConnectPortfolios;
            // The file name for the alerts image comes from
            // RibbonIcebergStrategyGeneral.DecodeResourceKey, while the folder still comes from
            // the shared folder decoder.
            btnAlerts.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(18, 24, 1925662183, 0)), true, 'g', 0);
            btnAlerts.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), RibbonOverSpreadWatchlist.DecodeString(96014273, 6, null)), true, 'g', 0);
            btnPortfolios.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), RibbonNew.DecodeString(6, null, 4, 1391152907)), true, 'g', 0);
            btnPortfolios.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041301, '8', typeof(AlertPanel4.ExpiryDateMapper), 6)), true, 'g', 0);
            alertsContainer.SubItems.Add(btnAlerts);
            alertsContainer.SubItems.Add(btnPortfolios);
            ribbonBar.Items.Add(alertsContainer);

            // Close / reports
            ItemContainer reportsContainer = new ItemContainer() { ItemSpacing = 4 };
            // The close button's text, image and handler are set like the others, but its handler
            // lives outside this form.
            ButtonItem btnClose = new ButtonItem()
            {
                Text = RibbonNew.GetTooltipText(),
                ImagePosition = eImagePosition.Top,
            };
            ButtonItem btnReports = new ButtonItem()
            {
                Text = RibbonNew.GetDateFormat(),
                ImagePosition = eImagePosition.Top,
            };
            // EventHandlers.Shared.OnCloseClick is a static shared handler, so what closing does
            // is set by that class, not by this form.
            btnClose.Click += EventHandlers.Shared.OnCloseClick;
            btnReports.Click += OnReportsSelected;
            btnClose.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), RibbonNew.DecodeString(3, null, 5, 1391152445)), true, 'g', 0);
            btnClose.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041670, 'Æ', typeof(LoadPortfolioScope), 2)), true, 'g', 0);
            btnReports.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), frmUIPreview.DecodeString(8, 4, 3, 1081818185)), true, 'g', 0);
            btnReports.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), SplashForm.DecodeString(5L, 'k', 0, 727893670)), true, 'g', 0);
            reportsContainer.SubItems.Add(btnClose);
            reportsContainer.SubItems.Add(btnReports);
            ribbonBar.Items.Add(reportsContainer);

            // Trades / orders / simulation
            ItemContainer tradingContainer = new ItemContainer() { ItemSpacing = 4 };
            // The trading group is the first whose buttons are filtered by permission.
            ButtonItem btnTrades = new ButtonItem()
            {
                Text = RibbonNew.GetGroupHeader(),
                ImagePosition = eImagePosition.Top,
            };
            ButtonItem btnOrders = new ButtonItem()
            {
                Text = RibbonNew.GetButtonCaption(),
                ImagePosition = eImagePosition.Top,
            };
            ButtonItem btnSimulation = new ButtonItem()
            {
                Text = RibbonNew.GetMenuCaption(),
                ImagePosition = eImagePosition.Top,
            };
            // Trades needs the Trading permission, while orders and simulation need FullAccess. A
            // hidden button stays in its group and can be made visible later without being
            // rebuilt.
            btnTrades.Visible = UserInfo.HasPermission(UserPermissions.Trading);
            btnOrders.Visible = UserInfo.HasPermission(UserPermissions.FullAccess);
            btnSimulation.Visible = UserInfo.HasPermission(UserPermissions.FullAccess);
            // The images are loaded even for buttons hidden just above, so the image files must
            // exist whatever the user's permissions are.
            btnTrades.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonNew.DecodeString(14, null, 2, 1391152406)), true, 'g', 0);
            btnTrades.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041695, 'J', typeof(InputMenuHolder), 8)), true, 'g', 0);
            btnSimulation.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041184, '½', typeof(ChartOptions2), 5)), true, 'g', 0);
            btnSimulation.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), frmUIPreview.DecodeString(15, 7, 1, 1081818713)), true, 'g', 0);
            // Both order images pass false as the second argument, unlike most image loads on this
            // tab. The same variant appears again for trigger levels and montecarlo.
            btnOrders.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), ThemeSelectorControl.ResolveText('À', 3, 387664075, 2)), false, 'g', 0);
            btnOrders.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), SplashForm.DecodeString(13L, '\u001A', 5, 727893711)), false, 'g', 0);
            // The display order is trades, simulation, orders, which differs from the order the
            // buttons were created in.
            tradingContainer.SubItems.Add(btnTrades);
            tradingContainer.SubItems.Add(btnSimulation);
            tradingContainer.SubItems.Add(btnOrders);
            ribbonBar.Items.Add(tradingContainer);
            // The handlers are attached after the group is added to the bar. This still works,
            // because the same button objects are referenced and no click can be handled before
            // this method returns.
            btnTrades.Click += OnTradesSelected;
            btnOrders.Click += OnOrdersSelected;
            btnSimulation.Click += OnSimulationSelected;

            // Monitoring / trigger levels / news
            ItemContainer monitorContainer = new ItemContainer() { ItemSpacing = 4 };
            // The monitoring group mixes two gating styles: the first two buttons use permissions,
            // and the third uses the admin flag.
            ButtonItem btnPermissionCheck = new ButtonItem()
            {
                Text = RibbonNew.GetLegendTitle(),
                ImagePosition = eImagePosition.Top,
            };
            ButtonItem btnTriggerLevels = new ButtonItem()
            {
                Text = RibbonNew.GetStatusText(),
                ImagePosition = eImagePosition.Top,
            };
            ButtonItem btnNews = new ButtonItem()
            {
                Text = RibbonNew.GetPlaceholderText(),
                ImagePosition = eImagePosition.Top,
            };
            btnPermissionCheck.Click += OnPermissionCheckSelected;
            btnTriggerLevels.Click += OnTriggerLevelsSelected;
            btnNews.Click += OnNewsSelected;
            // Each of the first two buttons shows if the user has its specific permission or
            // FullAccess. For example, a user with only Monitoring sees the permission-check
            // button but not trigger levels.
            btnPermissionCheck.Visible = UserInfo.HasPermission(UserPermissions.Monitoring) || UserInfo.HasPermission(UserPermissions.FullAccess);
            btnTriggerLevels.Visible = UserInfo.HasPermission(UserPermissions.TriggerLevels) || UserInfo.HasPermission(UserPermissions.FullAccess);
            // News depends only on UserInfo.Admin. Permissions alone, including FullAccess, do not
            // show it.
            btnNews.Visible = UserInfo.Admin;
            btnPermissionCheck.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(13, 12, 1925662168, 2)), true, 'g', 0);
            btnPermissionCheck.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), RibbonOverSpreadWatchlist.DecodeString(96012403, 6, null)), true, 'g', 0);
            // The trigger-level images use the false variant of the second argument, like the
            // order images.
            btnTriggerLevels.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), DataFeedGridForm.DecryptString(13, 470645609, 0, 's')), false, 'g', 0);
            btnTriggerLevels.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), brameDor.frmCalcoliRapidi.DecodeString(3, 1569610187, 6)), false, 'g', 0);
            btnNews.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), SplashForm.DecodeString(3L, '×', 7, 727893747)), true, 'g', 0);
            btnNews.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), ctlWelcome.DecodeString(604962614, null, '\u00AD', 1)), true, 'g', 0);
            // The monitoring group displays as permission check, then trigger levels, then news.
            monitorContainer.SubItems.Add(btnPermissionCheck);
            monitorContainer.SubItems.Add(btnTriggerLevels);
            monitorContainer.SubItems.Add(btnNews);
            ribbonBar.Items.Add(monitorContainer);

            // Charts / conversion search / help
            ItemContainer chartsContainer = new ItemContainer() { ItemSpacing = 4 };
            // This group is added to the bar before it has any buttons. That is harmless, because
            // the bar holds the container itself, and buttons added to it later still appear.
            ribbonBar.Items.Add(chartsContainer);

            ButtonItem btnCharts = new ButtonItem()
            {
                Text = RibbonNew.GetFormatString(),
                ImagePosition = eImagePosition.Top,
            };
            btnCharts.Click += OnChartsSelected;
            // The charts button is admin-only, like news.
            btnCharts.Visible = UserInfo.Admin;
            btnCharts.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), SplashForm.DecodeString(9L, '\u0080', 0, 727893748)), true, 'g', 0);
            btnCharts.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), ctlWelcome.DecodeString(604962623, null, '=', 8)), true, 'g', 0);
            chartsContainer.SubItems.Add(btnCharts);

            ButtonItem btnConversionSearch = new ButtonItem()
            {
                Text = RibbonNew.GetChartSubtitle(),
                ImagePosition = eImagePosition.Top,
            };
            // The conversion-search button joins the group before its images and handler are set.
            // The group shows whatever state the button has when the form is drawn.
            chartsContainer.SubItems.Add(btnConversionSearch);
            btnConversionSearch.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), DataFeedGridForm.DecryptString(30, 470645355, 8, '\u0094')), true, 'g', 0);
            btnConversionSearch.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), brameDor.frmCalcoliRapidi.DecodeString(2, 1569611540, 3)), true, 'g', 0);
            btnConversionSearch.Click += OnConversionSearchClick;
            // Only the ConversionSearch permission is checked here. Unlike the monitoring buttons,
            // FullAccess is not offered as an alternative in this expression.
            btnConversionSearch.Visible = UserInfo.HasPermission(UserPermissions.ConversionSearch);

            ButtonItem btnHelp = new ButtonItem()
            {
                Text = RibbonNew.GetColumnHeader(),
                ImagePosition = eImagePosition.Top,
            };
            // The help button is the third button in the charts group, after charts and conversion
            // search.
            chartsContainer.SubItems.Add(btnHelp);
            btnHelp.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041724, '\u0091', typeof(RibbonOverSpreadView), 4)), true, 'g', 0);
            btnHelp.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), frmUIPreview.DecodeString(8, 10, 6, 1081818211)), true, 'g', 0);
            btnHelp.Click += OnHelpSelected;
            // Help is shown only to users with the Support permission.
            btnHelp.Visible = UserInfo.HasPermission(UserPermissions.Support);

            // Welcome / feeds / montecarlo
            ItemContainer welcomeContainer = new ItemContainer() { ItemSpacing = 4 };
            // This group and About use Enabled instead of Visible. Users without FullAccess still
            // see these buttons, but cannot click them.
            ButtonItem btnWelcome = new ButtonItem()
            {
                Text = RibbonNew.GetHelpText(),
                ImagePosition = eImagePosition.Top,
            };
            ButtonItem btnFeeds = new ButtonItem()
            {
                Text = RibbonNew.GetInfoMessage(),
                ImagePosition = eImagePosition.Top,
            };
            ButtonItem btnMontecarlo = new ButtonItem()
            {
                Text = RibbonNew.GetErrorMessage(),
                ImagePosition = eImagePosition.Top,
            };
            // The handlers are attached even to buttons that will be disabled. A disabled
            // ButtonItem does not raise Click, so the handlers only run for FullAccess users.
            btnWelcome.Click += OnWelcomeSelected;
            btnFeeds.Click += OnFeedsSelected;
            btnMontecarlo.Click += OnMontecarloClick;
            // All three buttons in this group share one condition. A change to FullAccess at
            // runtime would not update them, since the check runs only once, here.
            btnWelcome.Enabled = UserInfo.HasPermission(UserPermissions.FullAccess);
            btnFeeds.Enabled = UserInfo.HasPermission(UserPermissions.FullAccess);
            btnMontecarlo.Enabled = UserInfo.HasPermission(UserPermissions.FullAccess);
            btnWelcome.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(18, 3, 1925662711, 6)), true, 'g', 0);
            btnWelcome.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), RibbonOverSpreadWatchlist.DecodeString(96013773, 0, null)), true, 'g', 0);
            btnFeeds.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), DataFeedGridForm.DecryptString(8, 470644746, 4, '¹')), true, 'g', 0);
            btnFeeds.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), brameDor.frmCalcoliRapidi.DecodeString(1, 1569610963, 21)), true, 'g', 0);
            // The montecarlo images use the false variant of the second argument, the third group
            // on this tab to do so.
            btnMontecarlo.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), ThemeSelectorControl.ResolveText('î', 24, 387664044, 6)), false, 'g', 0);
            btnMontecarlo.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), SplashForm.DecodeString(4L, '\u001A', 4, 727893528)), false, 'g', 0);
            // The group displays as welcome, then feeds, then montecarlo.
            welcomeContainer.SubItems.Add(btnWelcome);
            welcomeContainer.SubItems.Add(btnFeeds);
            welcomeContainer.SubItems.Add(btnMontecarlo);
            ribbonBar.Items.Add(welcomeContainer);

            // About
            ItemContainer aboutContainer = new ItemContainer() { ItemSpacing = 4 };
            // Unlike every other button, the About caption comes from
            // RibbonIcebergVolatilityFinder rather than RibbonNew.
            ButtonItem btnAbout = new ButtonItem()
            {
                Text = RibbonIcebergVolatilityFinder.GetResourceStringL(),
                ImagePosition = eImagePosition.Top,
            };
            // The About button has its own handler on this form.
            btnAbout.Click += OnAboutSelected;
            // About is disabled without FullAccess, matching the welcome group, so it stays
            // visible for every user.
            btnAbout.Enabled = UserInfo.HasPermission(UserPermissions.FullAccess);
            // The About images follow the same base, folder and file pattern, with true as the
            // second argument.
            btnAbout.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), RibbonOverSpreadWatchlist.DecodeString(96013787, 7, null)), true, 'g', 0);
            btnAbout.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), DataFeedGridForm.DecryptString(2, 470644768, 0, '\u0001')), true, 'g', 0);
            // About is the only button in the last group, so it sits alone at the right end of the
            // bar.
            aboutContainer.SubItems.Add(btnAbout);
            ribbonBar.Items.Add(aboutContainer);

            // The finished bar goes into the panel's Controls. Without this step the tab would
            // open onto an empty panel.
            ribbonTab.Panel.Controls.Add(ribbonBar);
            // The panel must also be a child control of ribbonControl, or the tab has no content
            // area to show.
            ribbonControl.Controls.Add(ribbonTab.Panel);
            // Adding the tab item creates the clickable header, and selecting it brings its linked
            // panel into view. This is the step that finally puts the tab on screen.
            ribbonControl.Items.Add(ribbonTab);
        }
    }
}
