/*
 * Builds one ribbon tab for the main form. It creates a tab with a fill-docked panel and a single
 * ribbon bar, then fills the bar with a row of item containers, each holding buttons with the icon
 * above the caption. Each button gets a caption, a click handler, and a normal and a hover icon
 * loaded from files under a base directory resolved at the start. Several buttons are enabled or
 * shown only when UserInfo reports a matching permission or the admin flag, read once during the
 * build. Nothing reaches the visible ribbon until the last three statements attach the bar, panel
 * and tab to RibbonHost.Ribbon, so an exception while loading any icon leaves the ribbon without
 * this tab, although TabHolder.Tab is already set by then.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Creates and attaches the whole tab in one pass. Nothing here checks for an existing tab,
        /// so calling it a second time adds a second tab and a second set of click subscriptions.
        /// </summary>
        private void BuildRibbon4()
        {
            // Every icon path below starts from this value. The "as string" cast yields null when
            // the call returns anything other than a string, and Path.Combine then throws
            // ArgumentNullException on the first icon, before any button has an image.
            string basePath = WatchlistSettingsPanel.GetBaseDirectory<AppDomain>(TextBuilder.GetCurrentDomain('o', 99), 'ń', 302) as string;

            RibbonTabItem tab = new RibbonTabItem
            {
                Text = RibbonNew.TabTitle(),
                Style = eDotNetBarStyle.OfficeMobile2014
            };

            // The tab is published on TabHolder before it has a bar or is attached. Code reading
            // TabHolder.Tab can therefore see an empty tab, or one that never reaches the ribbon
            // if a later step throws.
            TabHolder.Tab = tab;

            // Fill docking makes the panel take the tab's whole content area. The assignment on
            // the next line links panel and tab, and the bar is added to this same panel at the
            // end through tab.Panel.
            RibbonPanel panel = new RibbonPanel { Dock = DockStyle.Fill };
            tab.Panel = panel;

            // The only bar on this tab. Each ItemContainer added to it later forms one group, and
            // groups appear in the order of their bar.Items.Add calls.
            RibbonBar bar = new RibbonBar();
            // The license key is set on the bar itself from a helper call, before any items are
            // added.
            bar.LicenseKey = frmStrategySettings.DecodeString(10, 4, 182111298, null);
            bar.Text = RibbonNew.BarTitle();
            brameDor.Resources.Forms.Common.ApplyLayout(bar, 4, 714, 714);

            // ItemSpacing 4 sets the gap between the buttons inside this group. Every container in
            // the method uses the same value.
            var navigationContainer = new ItemContainer
            {
                ItemSpacing = 4
            };

            // eImagePosition.Top puts the icon above the caption. All buttons built here use this
            // layout.
            var formActionButton = new ButtonItem { Text = RibbonNew.FormActionText(), ImagePosition = eImagePosition.Top };
            var reloadButton = new ButtonItem { Text = RibbonNew.ReloadText(), ImagePosition = eImagePosition.Top };

            // Handlers are attached with +=, so each extra run of this method adds another
            // subscription rather than replacing one.
            formActionButton.Click += OnFormAction;
            reloadButton.Click += OnReloadClick;

            // Each icon path joins basePath with two more segments returned by helper calls.
            // Image.FromFile throws FileNotFoundException for a missing file and
            // OutOfMemoryException for a file GDI+ cannot read. It also keeps the file locked
            // while the Image is alive. The true argument applies color management information
            // embedded in the file.
            formActionButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(7, null, 826341460, 2L), frmUIPreview.DecodeString(4, null, 1354106443)), true);
            formActionButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(1, null, 826341458, 11L), frmOptimizeParameter.DecodeString(5, null, 826342772, 15L)), true);
            reloadButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(5, null, 826341462, 14L), ResourceLookup.DecodeString('ü', 144713498, null, 4)), true);
            reloadButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(1, null, 826341458, 7L), RibbonIcebergIVCompare.DecodeString(6, 0, 2046528825, 1)), true);

            // The order of SubItems.Add sets the on-screen order inside the group: form action
            // first, then reload.
            navigationContainer.SubItems.Add(formActionButton);
            navigationContainer.SubItems.Add(reloadButton);
            // The group joins the bar only after both of its buttons are in place.
            bar.Items.Add(navigationContainer);

            var strategyContainer = new ItemContainer
            {
                ItemSpacing = 4
            };

            // This group shows close, new strategy and new portfolio, in the order they are added
            // below.
            var closeButton = new ButtonItem { Text = RibbonNew.CloseText(), ImagePosition = eImagePosition.Top };
            var newStrategyButton = new ButtonItem { Text = RibbonNew.NewStrategyText(), ImagePosition = eImagePosition.Top };
            var newPortfolioButton = new ButtonItem { Text = RibbonNew.NewPortfolioText(), ImagePosition = eImagePosition.Top };

            closeButton.Click += OnCloseClick;
            newStrategyButton.Click += OnNewStrategyClick;
            newPortfolioButton.Click += OnNewPortfolioClick;

            closeButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(4, null, 826341463, 1L), RibbonIcebergIVCompare.DecodeString(3, 15, 2046528786, 10)), true);
            closeButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(1, null, 826341458, 7L), frmMain_it.DecodeString(1083112879, 0, 6)), true);
            newStrategyButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(2, null, 826341457, 7L), frmOptimizeParameter.DecodeString(0, null, 826342414, 9L)), true);
            newStrategyButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(1, null, 826341458, 9L), ResourceLookup.DecodeString('è', 144713056, null, 6)), true);
            newPortfolioButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(2, null, 826341457, 7L), ResourceLookup.DecodeString('\u0092', 144713586, null, 3)), true);
            newPortfolioButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(3, null, 826341456, 8L), RibbonIcebergIVCompare.DecodeString(0, 2, 2046528867, 3)), true);

            strategyContainer.SubItems.Add(closeButton);
            strategyContainer.SubItems.Add(newStrategyButton);
            strategyContainer.SubItems.Add(newPortfolioButton);
            bar.Items.Add(strategyContainer);

            var refreshContainer = new ItemContainer
            {
                ItemSpacing = 4
            };

            // Refresh-all and subscribe form their own group, placed after the strategy group.
            var refreshAllButton = new ButtonItem { Text = RibbonNew.RefreshAllText(), ImagePosition = eImagePosition.Top };
            var subscribeButton = new ButtonItem { Text = RibbonNew.SubscribeText(), ImagePosition = eImagePosition.Top };

            refreshAllButton.Click += OnRefreshAllClick;
            subscribeButton.Click += OnSubscribeClick;

            refreshAllButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(0, null, 826341459, 5L), frmUIPreview.DecodeString(0, null, 1354105983)), true);
            refreshAllButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(0, null, 826341459, 11L), frmOptimizeParameter.DecodeString(3, null, 826342326, 6L)), true);
            subscribeButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(1, null, 826341458, 14L), RibbonChart.DecodeString(0, 1596270481, 6)), true);
            subscribeButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(4, null, 826341463, 11L), OrderConfirmationPanel.DecodeString(1955390173, 5, 10L, 24)), true);

            refreshContainer.SubItems.Add(refreshAllButton);
            refreshContainer.SubItems.Add(subscribeButton);
            bar.Items.Add(refreshContainer);

            var settingsContainer = new ItemContainer
            {
                ItemSpacing = 4
            };

            var stepFiveButton = new ButtonItem { Text = RibbonNew.StepFiveText(), ImagePosition = eImagePosition.Top };
            var settingsButton = new ButtonItem { Text = RibbonNew.SettingsText(), ImagePosition = eImagePosition.Top };

            // This click is routed to a method on the shared DelegateCache.Instance, not to a
            // handler of this form, so its behavior depends on that instance's state.
            stepFiveButton.Click += DelegateCache.Instance.HandleStepFive;
            settingsButton.Click += OnSettingsClick;

            stepFiveButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(1, null, 826341458, 5L), ResourceLookup.DecodeString('ã', 144713540, null, 1)), true);
            stepFiveButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(0, null, 826341459, 11L), RibbonIcebergIVCompare.DecodeString(7, 4, 2046528885, 4)), true);
            settingsButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(1, null, 826341458, 3L), frmMain_it.DecodeString(1083112891, 8, 5)), true);
            settingsButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(1, null, 826341458, 8L), frmUIPreview.DecodeString(3, null, 1354106470)), true);

            settingsContainer.SubItems.Add(stepFiveButton);
            settingsContainer.SubItems.Add(settingsButton);
            bar.Items.Add(settingsContainer);

            var runContainer = new ItemContainer
            {
                ItemSpacing = 4
            };

            // The declaration order here is display, start, pause. The add order below puts pause
            // before start, so the group reads display, pause, start on screen.
            var displayButton = new ButtonItem { Text = RibbonNew.DisplayText(), ImagePosition = eImagePosition.Top };
            var startButton = new ButtonItem { Text = RibbonNew.StartText(), ImagePosition = eImagePosition.Top };
            var pauseButton = new ButtonItem { Text = RibbonNew.PauseText(), ImagePosition = eImagePosition.Top };

            // Enabled is computed once, at build time. A disabled button stays visible but greyed
            // out, and later changes to UserInfo permissions are not reflected unless the tab is
            // rebuilt. Start and pause both depend on the Optimizer permission.
            displayButton.Enabled = UserInfo.HasPermission(UserPermissions.Monitor);
            startButton.Enabled = UserInfo.HasPermission(UserPermissions.Optimizer);
            pauseButton.Enabled = UserInfo.HasPermission(UserPermissions.Optimizer);

            displayButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(7, null, 826341460, 7L), ResourceLookup.DecodeString('&', 144713584, null, 1)), true);
            displayButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(5, null, 826341462, 14L), RibbonIcebergIVCompare.DecodeString(5, 0, 2046528870, 10)), true);
            pauseButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(4, null, 826341463, 3L), OrderConfirmationPanel.DecodeString(1955390439, 5, 4L, 11)), true);
            pauseButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(5, null, 826341462, 12L), FeedConnection.DecodeString(307718232, null, 6)), true);
            // This load and the next use the single-argument overload, which does not apply
            // embedded color management.
            startButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(7, null, 826341460, 3L), FeedConnection.DecodeString(307718725, null, 1)));
            startButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(7, null, 826341460, 3L), frmUIPreview.DecodeString(1, null, 1354106384)));

            // The add order, not the declaration order, decides where each button sits in the
            // group.
            runContainer.SubItems.Add(displayButton);
            runContainer.SubItems.Add(pauseButton);
            runContainer.SubItems.Add(startButton);
            bar.Items.Add(runContainer);

            // These handlers are attached after the buttons join the container. The tab is not on
            // the ribbon until the end of the method, so no click can arrive before this point.
            displayButton.Click += OnDisplayClick;
            startButton.Click += OnStartClick;
            pauseButton.Click += OnPauseClick;

            var toolsContainer = new ItemContainer
            {
                ItemSpacing = 4
            };

            // Permission A, permission B and export share one group. Each button is gated by a
            // different check below.
            var permissionAButton = new ButtonItem { Text = RibbonNew.PermissionAText(), ImagePosition = eImagePosition.Top };
            var permissionBButton = new ButtonItem { Text = RibbonNew.PermissionBText(), ImagePosition = eImagePosition.Top };
            var exportButton = new ButtonItem { Text = RibbonNew.ExportText(), ImagePosition = eImagePosition.Top };

            permissionAButton.Click += OnPermissionCheckA;
            permissionBButton.Click += OnPermissionCheckB;
            exportButton.Click += OnExportClick;

            // Either permission is enough. For example, a user with Optimizer but without Workflow
            // still gets button A enabled, and the same OR rule applies to button B with
            // WorkflowDesigner.
            permissionAButton.Enabled = UserInfo.HasPermission(UserPermissions.Workflow) || UserInfo.HasPermission(UserPermissions.Optimizer);
            permissionBButton.Enabled = UserInfo.HasPermission(UserPermissions.WorkflowDesigner) || UserInfo.HasPermission(UserPermissions.Optimizer);
            // Export uses Visible, not Enabled, so non-admins do not see the button at all rather
            // than seeing it greyed.
            exportButton.Visible = UserInfo.Admin;

            permissionAButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(3, null, 826341456, 7L), frmUIPreview.DecodeString(7, null, 1354106301)), true);
            permissionAButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(7, null, 826341460, 9L), frmOptimizeParameter.DecodeString(1, null, 826342214, 13L)), true);
            permissionBButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(5, null, 826341462, 12L), ResourceLookup.DecodeString('ù', 144712810, null, 4)));
            permissionBButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(6, null, 826341461, 4L), RibbonIcebergIVCompare.DecodeString(4, 8, 2046529123, 1)));
            exportButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(2, null, 826341457, 12L), frmUIPreview.DecodeString(1, null, 1354106378)), true);
            exportButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(1, null, 826341458, 9L), frmOptimizeParameter.DecodeString(4, null, 826342808, 4L)), true);

            toolsContainer.SubItems.Add(permissionAButton);
            toolsContainer.SubItems.Add(permissionBButton);
            toolsContainer.SubItems.Add(exportButton);
            bar.Items.Add(toolsContainer);

            var importContainer = new ItemContainer
            {
                ItemSpacing = 4
            };

            var importButton = new ButtonItem { Text = RibbonNew.ImportText(), ImagePosition = eImagePosition.Top };

            importButton.Click += OnImportClick;
            // Import follows the same admin-only Visible rule as export.
            importButton.Visible = UserInfo.Admin;

            importButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(8, null, 826341467, 14L), frmUIPreview.DecodeString(4, null, 1354106383)), true);
            importButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(3, null, 826341456, 13L), frmOptimizeParameter.DecodeString(6, null, 826342810, 15L)), true);

            importContainer.SubItems.Add(importButton);
            bar.Items.Add(importContainer);

            // The conversion-search button joins the import group, so a non-admin who has the
            // ConversionSearch permission sees only this button in that group.
            var conversionSearchButton = new ButtonItem { Text = RibbonNew.ConversionSearchText(), ImagePosition = eImagePosition.Top };
            // This is added to importContainer after the container was added to the bar above, and
            // it sits after the import button in the same group.
            importContainer.SubItems.Add(conversionSearchButton);

            conversionSearchButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(3, null, 826341456, 9L), ResourceLookup.DecodeString('F', 144713086, null, 5)), true);
            conversionSearchButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(6, null, 826341461, 11L), RibbonIcebergIVCompare.DecodeString(7, 1, 2046529404, 15)), true);

            conversionSearchButton.Click += OnAddConversionSearch;
            // Visibility here follows its own ConversionSearch permission, independent of the
            // admin flag that hides the import button.
            conversionSearchButton.Visible = UserInfo.HasPermission(UserPermissions.ConversionSearch);

            var searchContainer = new ItemContainer
            {
                ItemSpacing = 4
            };

            // Open watchlist, open search and Monte Carlo form one group. All three are gated on
            // the Optimizer permission below.
            var openWatchlistButton = new ButtonItem { Text = RibbonNew.OpenWatchlistText(), ImagePosition = eImagePosition.Top };
            var openSearchButton = new ButtonItem { Text = RibbonNew.OpenSearchText(), ImagePosition = eImagePosition.Top };
            var montecarloButton = new ButtonItem { Text = RibbonNew.MontecarloText(), ImagePosition = eImagePosition.Top };

            openWatchlistButton.Click += OnOpenWatchlist;
            openSearchButton.Click += OnOpenSearch;
            montecarloButton.Click += OnAddMontecarlo;

            openWatchlistButton.Enabled = UserInfo.HasPermission(UserPermissions.Optimizer);
            openSearchButton.Enabled = UserInfo.HasPermission(UserPermissions.Optimizer);
            montecarloButton.Enabled = UserInfo.HasPermission(UserPermissions.Optimizer);

            openWatchlistButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(7, null, 826341460, 13L), ResourceLookup.DecodeString('r', 144713561, null, 7)), true);
            openWatchlistButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(0, null, 826341459, 5L), RibbonIcebergIVCompare.DecodeString(5, 5, 2046528835, 4)), true);
            openSearchButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(1, null, 826341458, 11L), frmMain_it.DecodeString(1083112543, 6, 8)), true);
            openSearchButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(5, null, 826341462, 0L), frmUIPreview.DecodeString(5, null, 1354106406)), true);
            // The Monte Carlo icons are also loaded with the single-argument overload.
            montecarloButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(7, null, 826341460, 2L), frmOptimizeParameter.DecodeString(7, null, 826342798, 14L)));
            montecarloButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(0, null, 826341459, 12L), RibbonChart.DecodeString(0, 1596269856, 14)));

            searchContainer.SubItems.Add(openWatchlistButton);
            searchContainer.SubItems.Add(openSearchButton);
            searchContainer.SubItems.Add(montecarloButton);
            bar.Items.Add(searchContainer);

#region Volatility Finder
            // The volatility finder sits alone in the last group on the bar.
            var volatilityContainer = new ItemContainer
            {
                ItemSpacing = 4
            };

            // Unlike the other buttons, this caption comes from
            // RibbonIcebergVolatilityFinder.Title. Its click goes to OnOpenOptions.
            var volatilityFinderButton = new ButtonItem { Text = RibbonIcebergVolatilityFinder.Title(), ImagePosition = eImagePosition.Top };

            volatilityFinderButton.Click += OnOpenOptions;
            volatilityFinderButton.Enabled = UserInfo.HasPermission(UserPermissions.Optimizer);

            volatilityFinderButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(7, null, 826341460, 1L), RibbonIcebergIVCompare.DecodeString(3, 1, 2046528858, 15)), true);
            volatilityFinderButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(6, null, 826341461, 13L), frmMain_it.DecodeString(1083112555, 2, 2)), true);

            volatilityContainer.SubItems.Add(volatilityFinderButton);
            bar.Items.Add(volatilityContainer);
#endregion

            // The bar enters the panel only now, after every group has been filled.
            tab.Panel.Controls.Add(bar);
            // The panel becomes a child control of the ribbon before the tab is registered.
            RibbonHost.Ribbon.Controls.Add(tab.Panel);
            // Adding the tab to the ribbon's items is the last step, and the point where the built
            // tab joins the ribbon.
            RibbonHost.Ribbon.Items.Add(tab);
        }
    }
}
