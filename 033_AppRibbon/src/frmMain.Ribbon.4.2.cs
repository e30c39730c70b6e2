/*
 * Builds one ribbon tab of security tools and adds it to the form's ribbonControl, with four bars
 * inside its panel: Tools, Status, Connections and Charts. Each button gets its text from the
 * theme constant classes and a click handler, either from the shared ClickHandlers.Instance or
 * from a method on this form. Where a button has icons, both are loaded from ImagesFolder.
 * Permission checks on UserInfo decide, once at build time, which buttons and bars are shown or
 * enabled. The tab, the status bar and container, and both connect buttons are also stored in
 * RibbonState so that other code can reach them after this method returns.
 */
using calneVo;
using beeMethod2.Constants;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using beeBaseItems.FormConstants;
using brameDor.Resources.Forms.Ribbon;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Builds the whole tab in one pass and adds it to ribbonControl only in the last two
        /// statements. If anything earlier throws, such as Image.FromFile on a missing file, the
        /// tab is never added, although RibbonState.ToolsTab is already set. Visibility and enabled
        /// states are computed here only, so a permission change after this call is not reflected
        /// by this method.
        /// </summary>
        private void BuildRibbon16()
        {
            #region TOOLS TAB

            RibbonTabItem rbnTools = new RibbonTabItem();
            rbnTools.Text = ThemedMenuCategory.SecurityTools;
            rbnTools.Style = eDotNetBarStyle.OfficeMobile2014;

            // The panel fills the tab area and is the parent control for all four RibbonBars added
            // below.
            RibbonPanel rbnToolsPanel = new RibbonPanel();
            rbnToolsPanel.Dock = DockStyle.Fill;
            rbnTools.Panel = rbnToolsPanel;
            // Stored before any bar is built, so RibbonState.ToolsTab holds the tab even if a
            // later step fails.
            RibbonState.ToolsTab = rbnTools;

            #region Tools
            // Each bar holds ItemContainers, and each container groups its buttons. The bar's
            // caption comes from ThemedMenuCategory, while the button texts come from
            // ThemesConsts.
            RibbonBar rbnToolsBar = new RibbonBar { LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAE38A3C427E", Text = ThemedMenuCategory.SecurityTools, ItemSpacing = 4 };

            ItemContainer itemContainer1 = new ItemContainer { ItemSpacing = 4 };
            ButtonItem btnCalculator = new ButtonItem();
            btnCalculator.Text = ThemesConsts.Text8NLS100;
            btnCalculator.ImagePosition = eImagePosition.Top;
            btnCalculator.Click += ClickHandlers.Instance.OnCalculatorClick;
            itemContainer1.SubItems.Add(btnCalculator);
            rbnToolsBar.Items.Add(itemContainer1);
            // Image.FromFile throws if the file is missing or is not a valid image, which aborts
            // the rest of the build. The second argument asks GDI+ to apply the file's embedded
            // colour management. The files stay locked while the images are in use.
            btnCalculator.Image = Image.FromFile(Path.Combine(ImagesFolder, "ribbonTrader-zoom-16.png"), true);
            btnCalculator.HoverImage = Image.FromFile(Path.Combine(ImagesFolder, "ribbon-zoom.png"), true);

            ItemContainer itemContainer2 = new ItemContainer { ItemSpacing = 4 };
            ButtonItem btnResetLayout = new ButtonItem();
            btnResetLayout.Text = ThemesConsts.Text8NLS101;
            btnResetLayout.ImagePosition = eImagePosition.Top;

            ButtonItem btnHelpLink = new ButtonItem();
            btnHelpLink.Text = ThemesConsts.Text8NLS102;
            btnHelpLink.ImagePosition = eImagePosition.Top;

            // Two different reset handlers are wired in this method: this button calls the form's
            // own OnResetLayout, while btnResetGlobalLayout further down calls
            // ClickHandlers.Instance.OnResetLayoutClick.
            btnResetLayout.Click += OnResetLayout;
            btnHelpLink.Click += ClickHandlers.Instance.OnHelpLinkClick;
            itemContainer2.SubItems.Add(btnResetLayout);
            itemContainer2.SubItems.Add(btnHelpLink);
            rbnToolsBar.Items.Add(itemContainer2);
            btnResetLayout.Image = Image.FromFile(Path.Combine(ImagesFolder, "ribbonTrader-show-hide_detail-16.png"), true);
            btnResetLayout.HoverImage = Image.FromFile(Path.Combine(ImagesFolder, "ribbon-show-hide-detail.png"), true);
            btnHelpLink.Image = Image.FromFile(Path.Combine(ImagesFolder, "ribbon-show-hide-toolbar-16.png"), true);
            btnHelpLink.HoverImage = Image.FromFile(Path.Combine(ImagesFolder, "ribbon-show-hide-toolbar.png"), true);

            ItemContainer itemContainer3 = new ItemContainer { ItemSpacing = 4 };
            ButtonItem btnToolsItem = new ButtonItem();
            btnToolsItem.Text = ThemesConsts.Text8NLS85;
            btnToolsItem.ImagePosition = eImagePosition.Top;

            ButtonItem btnRefresh = new ButtonItem();
            btnRefresh.Text = ThemesConsts.Text8NLS86;
            btnRefresh.ImagePosition = eImagePosition.Top;

            btnToolsItem.Click += ClickHandlers.Instance.OnToolsItemClick;
            btnRefresh.Click += OnRefreshClick;
            // Both buttons are hidden unconditionally yet still get handlers and images, so making
            // them visible elsewhere is enough to make them usable.
            btnToolsItem.Visible = false;
            btnRefresh.Visible = false;
            itemContainer3.SubItems.Add(btnToolsItem);
            itemContainer3.SubItems.Add(btnRefresh);
            rbnToolsBar.Items.Add(itemContainer3);
            btnToolsItem.Image = Image.FromFile(Path.Combine(ImagesFolder, "ribbonTrader-quote-view-16.png"), true);
            btnToolsItem.HoverImage = Image.FromFile(Path.Combine(ImagesFolder, "ribbon-view-quote-tool.png"), true);
            btnRefresh.Image = Image.FromFile(Path.Combine(ImagesFolder, "ribbon-classic-data-view-16.png"), true);
            btnRefresh.HoverImage = Image.FromFile(Path.Combine(ImagesFolder, "ribbon-view-classic-data.png"), true);

            ItemContainer itemContainer4 = new ItemContainer { ItemSpacing = 4 };
            ButtonItem btnVolatilityCalculator = new ButtonItem();
            btnVolatilityCalculator.Text = ThemesConsts.Text9NLS20;
            btnVolatilityCalculator.ImagePosition = eImagePosition.Top;
            // Disabled rather than hidden: a user without AccessQuoteTool still sees the button
            // greyed out.
            btnVolatilityCalculator.Enabled = UserInfo.HasPermission(UserPermissions.AccessQuoteTool);
            itemContainer4.SubItems.Add(btnVolatilityCalculator);
            rbnToolsBar.Items.Add(itemContainer4);
            btnVolatilityCalculator.Image = Image.FromFile(Path.Combine(ImagesFolder, "ribbonTrader-import-16.png"), true);
            btnVolatilityCalculator.HoverImage = Image.FromFile(Path.Combine(ImagesFolder, "ribbon-import-export-settings.png"), true);
            btnVolatilityCalculator.Click += ClickHandlers.Instance.OnVolatilityCalculatorClick;

            ItemContainer itemContainer5 = new ItemContainer { ItemSpacing = 4 };
            ButtonItem btnExpertGenerator = new ButtonItem();
            btnExpertGenerator.Text = ThemesConsts.Text9NLS19;
            btnExpertGenerator.ImagePosition = eImagePosition.Top;

            ButtonItem btnResetGlobalLayout = new ButtonItem();
            btnResetGlobalLayout.Text = ThemesConsts.Text9NLS18;
            btnResetGlobalLayout.ImagePosition = eImagePosition.Top;

            ButtonItem btnSaveWorkspace = new ButtonItem();
            btnSaveWorkspace.Text = ThemesConsts.Text8NLS116;
            btnSaveWorkspace.ImagePosition = eImagePosition.Top;

            // The three visibility rules are independent. Only the first depends on
            // RibbonIcebergStrategyFinder, and the other two are driven by the same ImportsExports
            // permission.
            btnExpertGenerator.Visible = RibbonIcebergStrategyFinder.IsAvailable();
            btnResetGlobalLayout.Visible = UserInfo.HasPermission(UserPermissions.ImportsExports);
            // Shown when either condition holds. For example, if IsRevisionOdd() returns true for
            // a user without ImportsExports, the button is visible; if it returns false for that
            // user, the button is hidden.
            btnSaveWorkspace.Visible = UpdateChecker.IsRevisionOdd() || UserInfo.HasPermission(UserPermissions.ImportsExports);
            btnExpertGenerator.Click += ClickHandlers.Instance.OnExpertGeneratorClick;
            btnResetGlobalLayout.Click += ClickHandlers.Instance.OnResetLayoutClick;
            btnSaveWorkspace.Click += ClickHandlers.Instance.OnSaveWorkspaceClick;
            // The container is attached to the bar before its buttons are added. Its final order
            // is btnExpertGenerator, btnResetGlobalLayout, btnAbout, then btnSaveWorkspace, which
            // differs from the order the buttons are created.
            rbnToolsBar.Items.Add(itemContainer5);

            btnExpertGenerator.Image = Image.FromFile(Path.Combine(ImagesFolder, "ribbonTrader-exportData-16.png"), true);
            btnExpertGenerator.HoverImage = Image.FromFile(Path.Combine(ImagesFolder, "ribbon-export-available-securities.png"), true);
            // Same 16-pixel image file as btnExpertGenerator, with a different hover image.
            btnResetGlobalLayout.Image = Image.FromFile(Path.Combine(ImagesFolder, "ribbonTrader-exportData-16.png"), true);
            btnResetGlobalLayout.HoverImage = Image.FromFile(Path.Combine(ImagesFolder, "ribbon-export-data.png"), true);
            btnSaveWorkspace.Image = Image.FromFile(Path.Combine(ImagesFolder, "ribbon-tool-datafeed-manager.png"), true);
            btnSaveWorkspace.HoverImage = Image.FromFile(Path.Combine(ImagesFolder, "ribbon-tool-datafeed-manager-hover.png"), true);

            itemContainer5.SubItems.Add(btnExpertGenerator);
            itemContainer5.SubItems.Add(btnResetGlobalLayout);

            ButtonItem btnAbout = new ButtonItem();
            btnAbout.Text = ThemesConsts.Text8NLS117;
            btnAbout.ImagePosition = eImagePosition.Top;
            // Hidden unless the user has the OptionsToggle permission; the handler and images are
            // still attached either way.
            btnAbout.Visible = UserInfo.HasPermission(UserPermissions.OptionsToggle);
            btnAbout.Click += ClickHandlers.Instance.OnAboutClick;
            btnAbout.Image = Image.FromFile(Path.Combine(ImagesFolder, "ribbon-toggle-options.png"), true);
            btnAbout.HoverImage = Image.FromFile(Path.Combine(ImagesFolder, "ribbon-toggle-options-hover.png"), true);
            itemContainer5.SubItems.Add(btnAbout);
            itemContainer5.SubItems.Add(btnSaveWorkspace);

            rbnTools.Panel.Controls.Add(rbnToolsBar);
            #endregion

            #region Status
            // Starts with one empty ItemContainer and no buttons. The container is kept in
            // RibbonState.StatusContainer so items can be added to it after this method returns.
            RibbonBar rbnStatus = new RibbonBar { LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAE38A3C427E", Text = ThemedMenuCategory.Watchlist, ItemSpacing = 4 };
            RibbonState.StatusBar = rbnStatus;
            // Needs both permissions. A user with AccessQuoteTool but not AccessClassicDataView
            // gets an enabled btnVolatilityCalculator but no status bar.
            rbnStatus.Visible = UserInfo.HasPermission(UserPermissions.AccessQuoteTool) && UserInfo.HasPermission(UserPermissions.AccessClassicDataView);
            ItemContainer itemContainerStatus = new ItemContainer { ItemSpacing = 4 };
            rbnStatus.Items.Add(itemContainerStatus);
            RibbonState.StatusContainer = itemContainerStatus;
            rbnTools.Panel.Controls.Add(rbnStatus);
            #endregion

            #region Connections
            RibbonBar rbnConnections = new RibbonBar { LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAE38A3C427E", Text = ThemedMenuCategory.Files, ItemSpacing = 4 };
            // The Connections and Charts bars are shown only when UserInfo.Admin is true. Their
            // buttons are built and wired for every user regardless.
            rbnConnections.Visible = UserInfo.Admin;
            ItemContainer itemContainerConnections = new ItemContainer { ItemSpacing = 4 };
            rbnConnections.Items.Add(itemContainerConnections);

            ButtonItem btnConnectIb = new ButtonItem();
            btnConnectIb.Text = ThemesConsts.Text8NLS121;
            btnConnectIb.ImagePosition = eImagePosition.Top;
            // Both connect buttons start disabled. The references kept in RibbonState are how they
            // can be enabled after this method returns.
            btnConnectIb.Enabled = false;
            itemContainerConnections.SubItems.Add(btnConnectIb);
            RibbonState.ConnectIbButton = btnConnectIb;
            btnConnectIb.Click += ClickHandlers.Instance.OnConnectIbClick;
            btnConnectIb.Image = Image.FromFile(Path.Combine(ImagesFolder, "ribbon-solidnews.png"), true);
            btnConnectIb.HoverImage = Image.FromFile(Path.Combine(ImagesFolder, "ribbon-solidnews-hover.png"), true);

            ButtonItem btnConnectSaxo = new ButtonItem();
            btnConnectSaxo.Text = ThemesConsts.Text8NLS122;
            btnConnectSaxo.ImagePosition = eImagePosition.Top;
            btnConnectSaxo.Enabled = false;
            itemContainerConnections.SubItems.Add(btnConnectSaxo);
            RibbonState.ConnectSaxoButton = btnConnectSaxo;
            btnConnectSaxo.Click += ClickHandlers.Instance.OnConnectSaxoClick;
            btnConnectSaxo.Image = Image.FromFile(Path.Combine(ImagesFolder, "ribbon-connect-16.png"), true);
            btnConnectSaxo.HoverImage = Image.FromFile(Path.Combine(ImagesFolder, "ribbon-connect.png"), true);

            rbnTools.Panel.Controls.Add(rbnConnections);
            #endregion

            #region Charts
            // Unlike the other bars, the caption comes from ThemesConsts rather than
            // ThemedMenuCategory.
            RibbonBar rbnCharts = new RibbonBar { LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAE38A3C427E", Text = ThemesConsts.Text8NLS115, ItemSpacing = 4 };
            rbnCharts.Visible = UserInfo.Admin;
            ItemContainer itemContainerCharts = new ItemContainer { ItemSpacing = 4 };
            rbnCharts.Items.Add(itemContainerCharts);

            ButtonItem btnChartMenu = new ButtonItem();
            btnChartMenu.Text = ThemedChartGroup.CockpitGroup;
            btnChartMenu.ImagePosition = eImagePosition.Top;
            // With AutoExpandOnClick set, clicking this button opens its drop-down of three
            // sub-items instead of raising its own Click. It has no click handler and no image.
            btnChartMenu.AutoExpandOnClick = true;
            itemContainerCharts.SubItems.Add(btnChartMenu);

            ButtonItem btnSingleAssetChart = new ButtonItem();
            btnSingleAssetChart.Text = ThemesConsts.Text8NLS118;
            btnSingleAssetChart.ImagePosition = eImagePosition.Left;

            ButtonItem btnMultiAssetChart = new ButtonItem();
            btnMultiAssetChart.Text = ThemesConsts.Text8NLS119;
            btnMultiAssetChart.ImagePosition = eImagePosition.Left;

            ButtonItem btnTpoChart = new ButtonItem();
            btnTpoChart.Text = ThemedMenuCategory.Chart;
            btnTpoChart.ImagePosition = eImagePosition.Left;
            // BeginGroup draws a separator above this entry, splitting it from the two asset-chart
            // entries. The drop-down entries use left-aligned images, but none are assigned.
            btnTpoChart.BeginGroup = true;

            btnChartMenu.SubItems.Add(btnSingleAssetChart);
            btnChartMenu.SubItems.Add(btnMultiAssetChart);
            btnChartMenu.SubItems.Add(btnTpoChart);

            // These three entries use handlers on this form rather than on ClickHandlers.Instance.
            btnSingleAssetChart.Click += OnSelectSingleAssetChart;
            btnMultiAssetChart.Click += OnSelectMultiAssetChart;
            btnTpoChart.Click += OnTpoOpen;

            ButtonItem btnSidebar = new ButtonItem();
            btnSidebar.Text = ThemesConsts.Text8NLS120;
            btnSidebar.ImagePosition = eImagePosition.Top;
            itemContainerCharts.SubItems.Add(btnSidebar);
            btnSidebar.Image = Image.FromFile(Path.Combine(ImagesFolder, "ribbon-sidebar-16.png"), true);
            btnSidebar.HoverImage = Image.FromFile(Path.Combine(ImagesFolder, "ribbon-sidebar.png"), true);
            btnSidebar.Click += OnSidebarRefresh;

            // A second container in the Charts bar, holding only the save-to-file button. That
            // button has no image, unlike btnSidebar in the first container.
            ItemContainer itemContainerSave = new ItemContainer { ItemSpacing = 4 };
            rbnCharts.Items.Add(itemContainerSave);

            ButtonItem btnSaveWorkspaceToFile = new ButtonItem();
            btnSaveWorkspaceToFile.Text = ThemesConsts.Text8NLS123;
            btnSaveWorkspaceToFile.ImagePosition = eImagePosition.Top;
            itemContainerSave.SubItems.Add(btnSaveWorkspaceToFile);
            btnSaveWorkspaceToFile.Click += ClickHandlers.Instance.OnSaveWorkspaceToFile;

            rbnTools.Panel.Controls.Add(rbnCharts);
            #endregion

            // The panel must join the ribbon's controls for its bars to display, and the tab must
            // join its Items to appear as a tab. Both are added last, after every bar is in place.
            ribbonControl.Controls.Add(rbnTools.Panel);
            ribbonControl.Items.Add(rbnTools);

            #endregion
        }
    }
}
