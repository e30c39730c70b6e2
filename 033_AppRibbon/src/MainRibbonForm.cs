/*
 * Builds the chart tab of the ribbon in one pass. It creates a tab item and a fill-docked panel,
 * then five ribbon bars: chart, expert, tools, apply and skin. Each bar holds item containers,
 * whose buttons may open nested drop-down menus. Every button gets its caption from a
 * RibbonChart.GetResourceText call (the apply button uses RibbonNew.GetDialogTitle), its image and
 * hover image from files under one base directory, and a click handler on this form. References to
 * the tab and to several buttons are stored on ChartGroup. The tab's panel and the tab itself are
 * handed to ribbonControl only at the end, after every bar is in place.
 */
using System;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Each call creates a fresh set of items. A second call would add a second chart tab to
        /// ribbonControl and overwrite the references stored on ChartGroup. ribbonControl must
        /// refer to a live control when this runs. Its Controls and Items are used only in the last
        /// two statements, so a missing control fails after every bar has already been built.
        /// </summary>
        private void InitializeRibbon()
        {
            // This is computed once, and every image path below starts from it. The later
            // System.IO.Path.Combine calls throw ArgumentNullException if it is null. If a later
            // path segment is itself rooted, Path.Combine discards this directory and uses that
            // segment as the start of the path.
            string baseDirectory = brameDor.frmAbout.GetBaseDirectory<AppDomain>(brameDor.Resources.Forms.frmDataLogin.GetCurrentAppDomain(220, 229), 88, '3');
            // The tab item receives its caption from GetResourceText02 and the OfficeMobile2014
            // style value through the two helper calls that follow. The chart bar and chart button
            // below are given the same resource text, so all three show one caption.
            var chartTab = new DevComponents.DotNetBar.RibbonTabItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(chartTab, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText02(), 889, 818);
            brameDor.Resources.UserControls.ctlWeb.SetItemStyle<DevComponents.DotNetBar.BaseItem>(chartTab, DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014, 598, 639);
            // The stored value is this same instance, not a copy, so anything that later reads
            // ChartGroup.ChartTab sees the bars and panel attached further down.
            ChartGroup.ChartTab = chartTab;
            var chartPanel = new DevComponents.DotNetBar.RibbonPanel();
            // The panel is passed together with DockStyle.Fill, so that it can fill the content
            // area under the tab strip once it is added to ribbonControl.
            ThemeSelectorControl.SetDock<System.Windows.Forms.Control>(chartPanel, System.Windows.Forms.DockStyle.Fill, 210, '©');
            // Here the tab and the panel are passed together. From this point on, the method
            // reaches the panel only through chartTab.Panel. Whatever panel the tab holds after
            // this call is the one that receives the tools, apply and skin bars and is finally
            // added to ribbonControl. This call must therefore stay ahead of every use of
            // chartTab.Panel.
            brameDor.frmCalcoliRapidi.SetTabPanel<DevComponents.DotNetBar.RibbonPanel, DevComponents.DotNetBar.RibbonTabItem>(chartTab, chartPanel, 'Ǫ', 417);

            // The chart bar has a single container holding chartButton. The drop-down of
            // chartButton lists close workspace, refresh layout, reset layout and template, in the
            // order they are handed to AddRibbonItem below.
            var chartBar = new DevComponents.DotNetBar.RibbonBar();
            // The string comes from RibbonNew.DecodeString, and each bar in this method calls it
            // with its own argument set. The apply and skin bars further down set LicenseKey
            // directly in their object initializers instead of through a helper.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.SetLicenseKey<string, DevComponents.DotNetBar.RibbonBar>(chartBar, brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(2, null, 4, 1391152093), 'Υ', 'Ό');
            brameDor.frmAbout.SetControlText<System.Windows.Forms.Control, string>(chartBar, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText02(), 547, 'ɤ');
            // The spacing value 4 is the same value that the later bars and containers set
            // directly through their ItemSpacing initializers. Changing it only here would make
            // this bar differ from the others.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.SetItemSpacing<DevComponents.DotNetBar.RibbonBar>(chartBar, 4, 'Ȩ', 593);
            var chartContainer = new DevComponents.DotNetBar.ItemContainer();
            // The container between the bar and its buttons is itself given spacing 4. Every bar
            // in this method follows the same layering of bar, then ItemContainer, then
            // ButtonItem.
            MainForm2.SetItemSpacing<DevComponents.DotNetBar.ItemContainer>(chartContainer, 4, 'ƞ', 'Ǚ');
            // chartButton gets no click handler of its own in this method. Its actions are the
            // four sub-items built next, and it is flagged to expand on click.
            var chartButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(chartButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText02(), 936, 995);
            brameDor.frmCalcoliRapidi.SetAutoExpandOnClick<DevComponents.DotNetBar.ButtonItem>(chartButton, true, 'Ͳ', '\u0342');
            // Top places the image above the caption, as for the other large bar buttons. The menu
            // entries further down use Left instead.
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(chartButton, DevComponents.DotNetBar.eImagePosition.Top, 632, 'Ƀ');
            // The close workspace, refresh layout, reset layout and template items get only a
            // caption here. They carry no image and no tag, and differ only in their resource text
            // (03 to 06) and in the handler wired to them below.
            var closeWorkspaceButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(closeWorkspaceButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText03(), 830, 885);
            var refreshLayoutButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(refreshLayoutButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText04(), 967, 908);
            var resetLayoutButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(resetLayoutButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText05(), 572, 631);
            var templateButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(templateButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText06(), 331, 256);
            // The BeginGroup flag is passed for the template item alone. In DotNetBar this draws a
            // separator before it, which sets it apart from the three layout entries above it in
            // the menu.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.SetBeginGroup<DevComponents.DotNetBar.BaseItem>(templateButton, true, 'ɪ', 623);
            // These four handlers are attached before the items are placed in a menu. Items that
            // are never added to a parent, or whose parent never reaches the ribbon, cannot be
            // clicked, so the nesting calls below are what make the handlers reachable.
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(closeWorkspaceButton, new System.EventHandler(this.OnCloseWorkspaceClick), 448, 462);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(refreshLayoutButton, new System.EventHandler(this.OnRefreshLayoutClick), 860, 850);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(resetLayoutButton, new System.EventHandler(this.OnResetLayoutClick), 752, 766);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(templateButton, new System.EventHandler(this.ApplyChartTemplate), 976, 990);
            // AddRibbonItem receives a parent's sub-item collection, taken through
            // Aphorisms.GetSubItems, followed by the child item. These four calls fill
            // chartButton's drop-down, so the order of the calls is the order of the menu entries.
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<DevComponents.DotNetBar.BaseItem>(chartButton, 133, '\u0085'), closeWorkspaceButton, 'Ζ', 949);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<DevComponents.DotNetBar.BaseItem>(chartButton, 600, 'ɘ'), refreshLayoutButton, 'Ȭ', 527);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<DevComponents.DotNetBar.BaseItem>(chartButton, 44, ','), resetLayoutButton, 'ʫ', 648);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<DevComponents.DotNetBar.BaseItem>(chartButton, 768, '\u0300'), templateButton, 'ɇ', 612);
            // The chart button goes into its container only after its drop-down is filled. The
            // container is then handed to the bar's item collection, taken through
            // GetRibbonBarItems, so the tree is assembled from the inside out.
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<DevComponents.DotNetBar.BaseItem>(chartContainer, 510, 'Ǿ'), chartButton, 's', 80);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.GetRibbonBarItems<DevComponents.DotNetBar.RibbonBar>(chartBar, 586, 512), chartContainer, 'Ƀ', 608);
            // The image path joins baseDirectory with two strings returned by DecodeString and
            // DecodeResourceKey, using the CombinePaths helper. The hover image on the next line
            // uses another pair of segments. From the tools bar onward the same kind of path is
            // built with System.IO.Path.Combine.
            brameDor.Resources.Forms.Ribbon.RibbonTools.SetButtonImage<DevComponents.DotNetBar.ButtonItem, System.Drawing.Image>(chartButton, BinaryStreamExtensions.LoadImageFromFile<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.DecodeResourceKey(14, 5, 1925662192, 4), 81, 'J'), true, 'ƻ', 476), 734, 'ʁ');
            StrategyForm.SetHoverImage<DevComponents.DotNetBar.ButtonItem, System.Drawing.Image>(chartButton, BinaryStreamExtensions.LoadImageFromFile<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96014259, 0, null), 390, 'Ɲ'), true, 'ö', 145), 316, 337);
            // The chart bar goes into the Controls of the panel returned by GetPanel for chartTab,
            // and the expert bar follows the same way. The tools, apply and skin bars are added
            // straight to chartTab.Panel.Controls. In all, the bars reach the panel in the order
            // chart, expert, tools, apply, skin.
            brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.GetControls<System.Windows.Forms.Control>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.GetPanel<DevComponents.DotNetBar.RibbonTabItem>(chartTab, 'Ĵ', 381), 651, 703).Add(chartBar);

            // The expert bar's container holds expertButton first and studiesButton second.
            // studiesButton opens a menu of three entries, which use resource texts 60 to 62.
            var expertBar = new DevComponents.DotNetBar.RibbonBar();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.SetLicenseKey<string, DevComponents.DotNetBar.RibbonBar>(expertBar, brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(14, null, 8, 1391152081), 'ː', '˹');
            brameDor.frmAbout.SetControlText<System.Windows.Forms.Control, string>(expertBar, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText71(), 804, '\u0363');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.SetItemSpacing<DevComponents.DotNetBar.RibbonBar>(expertBar, 4, 'Ũ', 273);
            var expertContainer = new DevComponents.DotNetBar.ItemContainer();
            MainForm2.SetItemSpacing<DevComponents.DotNetBar.ItemContainer>(expertContainer, 4, '\u0318', '\u035F');
            // expertButton is a plain action button. It has no sub-items and is not flagged to
            // expand on click, so a click runs ApplyUiPreviewToChart directly.
            var expertButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(expertButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText54(), 177, 250);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(expertButton, DevComponents.DotNetBar.eImagePosition.Top, 945, 'Ί');
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(expertButton, new System.EventHandler(this.ApplyUiPreviewToChart), 590, 576);
            // expertButton is placed in expertContainer before studiesButton is built, which makes
            // it the first item of the container.
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<DevComponents.DotNetBar.BaseItem>(expertContainer, 172, '¬'), expertButton, 'Ƕ', 469);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.GetRibbonBarItems<DevComponents.DotNetBar.RibbonBar>(expertBar, 587, 513), expertContainer, 'ʮ', 653);
            // The image and hover image for expertButton are loaded from paths built like those of
            // the chart button. Only the DecodeString argument sets differ.
            brameDor.Resources.Forms.Ribbon.RibbonTools.SetButtonImage<DevComponents.DotNetBar.ButtonItem, System.Drawing.Image>(expertButton, BinaryStreamExtensions.LoadImageFromFile<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), brameDor.frmCalcoliRapidi.DecodeString(6, 1569610237, 13), 473, 'ǂ'), true, '\u0307', 864), 588, 'ȓ');
            StrategyForm.SetHoverImage<DevComponents.DotNetBar.ButtonItem, System.Drawing.Image>(expertButton, BinaryStreamExtensions.LoadImageFromFile<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), ThemeSelectorControl.ResolveText('\u000C', 12, 387664459, 8), 678, 'ʽ'), true, 'ˋ', 684), 230, 139);
            // studiesButton works like chartButton. It gets no click handler of its own and is
            // flagged to expand on click, so its three sub-items carry all of its actions.
            var studiesButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(studiesButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText59(), 410, 465);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(studiesButton, DevComponents.DotNetBar.eImagePosition.Top, 555, 'Ȑ');
            brameDor.frmCalcoliRapidi.SetAutoExpandOnClick<DevComponents.DotNetBar.ButtonItem>(studiesButton, true, 'ʯ', 'ʟ');
            var expertToChartButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(expertToChartButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText60(), 745, 674);
            var previewToChartButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(previewToChartButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText61(), 169, 226);
            var chartOptionButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(chartOptionButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText62(), 554, 609);
            // Each of the three sub-items of studiesButton gets its own handler, so none of them
            // needs a tag to tell it apart from the others.
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(expertToChartButton, new System.EventHandler(this.ApplyExpertToChart), 134, 136);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(previewToChartButton, new System.EventHandler(this.ApplyPreviewToChart), 256, 270);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(chartOptionButton, new System.EventHandler(this.ToggleChartOption), 679, 681);
            // These three calls fill studiesButton's drop-down in the order expert-to-chart,
            // preview-to-chart, chart option.
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<DevComponents.DotNetBar.BaseItem>(studiesButton, 978, 'ϒ'), expertToChartButton, 'Ƴ', 400);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<DevComponents.DotNetBar.BaseItem>(studiesButton, 163, '£'), previewToChartButton, 'ǯ', 460);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<DevComponents.DotNetBar.BaseItem>(studiesButton, 478, 'Ǟ'), chartOptionButton, '\u0092', 177);
            // studiesButton is placed in expertContainer after expertButton, so it is the second
            // item of that container.
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<DevComponents.DotNetBar.BaseItem>(expertContainer, 541, 'ȝ'), studiesButton, '?', 28);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.GetRibbonBarItems<DevComponents.DotNetBar.RibbonBar>(expertBar, 174, 228), expertContainer, 'ġ', 258);
            // The first path segment for both the image and the hover image of studiesButton comes
            // from DecodeString called with the same arguments (96013305, 2, null). Only the
            // second segment differs between the two calls.
            brameDor.Resources.Forms.Ribbon.RibbonTools.SetButtonImage<DevComponents.DotNetBar.ButtonItem, System.Drawing.Image>(studiesButton, BinaryStreamExtensions.LoadImageFromFile<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214041000, 'Ç', typeof(MainRibbonForm.ButtonClickForwarder), 6), 565, 'Ȯ'), true, '\u0358', 831), 379, 'Ĥ');
            StrategyForm.SetHoverImage<DevComponents.DotNetBar.ButtonItem, System.Drawing.Image>(studiesButton, BinaryStreamExtensions.LoadImageFromFile<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), brameDor.Resources.Forms.frmUIPreview.DecodeString(11, 1, 4, 1081818753), 186, '¡'), true, '\r', 106), 596, 569);
            brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.GetControls<System.Windows.Forms.Control>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.GetPanel<DevComponents.DotNetBar.RibbonTabItem>(chartTab, 'P', 25), 969, 1021).Add(expertBar);

            // The tools bar carries two containers. The first holds expertMenuButton and
            // studiesMenuButton, which are drop-down menus nested up to three levels. The second
            // holds the crosshair button and stockButton, built further down.
            var toolsBar = new DevComponents.DotNetBar.RibbonBar();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.SetLicenseKey<string, DevComponents.DotNetBar.RibbonBar>(toolsBar, brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(15, null, 8, 1391152081), 'Ǭ', 'ǅ');
            brameDor.frmAbout.SetControlText<System.Windows.Forms.Control, string>(toolsBar, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText01(), 121, '>');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.SetItemSpacing<DevComponents.DotNetBar.RibbonBar>(toolsBar, 4, 'ˣ', 666);
            var toolsContainer = new DevComponents.DotNetBar.ItemContainer();
            MainForm2.SetItemSpacing<DevComponents.DotNetBar.ItemContainer>(toolsContainer, 4, 'Ǿ', 'ƹ');
            // expertMenuButton is the top of a two-entry menu made of reset zoom and zoom option.
            // Its reference is stored as ChartGroup.ExpertButton once the tree is built.
            var expertMenuButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(expertMenuButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText50(), 799, 852);
            brameDor.frmCalcoliRapidi.SetAutoExpandOnClick<DevComponents.DotNetBar.ButtonItem>(expertMenuButton, true, '\u0001', '1');
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(expertMenuButton, DevComponents.DotNetBar.eImagePosition.Top, 140, '·');
            var resetZoomButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(resetZoomButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText52(), 758, 701);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(resetZoomButton, DevComponents.DotNetBar.eImagePosition.Left, 791, '\u032C');
            // The tag values passed for the two entries of expertMenuButton are the integers 1 and
            // 2. The entries of the objects menu and of the study groups get STOCKCHARTXLib enum
            // values instead, so the values passed as tags are of three kinds.
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(resetZoomButton, 1, 660, 744);
            var zoomOptionButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(zoomOptionButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText51(), 982, 925);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(zoomOptionButton, DevComponents.DotNetBar.eImagePosition.Left, 628, 'ɏ');
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(zoomOptionButton, 2, 313, 325);
            // studiesMenuButton holds, in menu order, the objects menu, study groups one to four,
            // then the settings-to-chart and general style items. The separator flags on the last
            // two split them from the groups and from each other.
            var studiesMenuButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(studiesMenuButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText09(), 223, 148);
            brameDor.frmCalcoliRapidi.SetAutoExpandOnClick<DevComponents.DotNetBar.ButtonItem>(studiesMenuButton, true, 'Ⱥ', 'Ȋ');
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(studiesMenuButton, DevComponents.DotNetBar.eImagePosition.Top, 572, 'ȇ');
            // The objects menu and the four study group buttons are intermediate menus. Each one
            // is flagged to expand on click and gets no click handler, so only their leaf items
            // run code.
            var objectsMenuButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(objectsMenuButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText34(), 951, 1020);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(objectsMenuButton, DevComponents.DotNetBar.eImagePosition.Left, 183, '\u008C');
            brameDor.frmCalcoliRapidi.SetAutoExpandOnClick<DevComponents.DotNetBar.ButtonItem>(objectsMenuButton, true, '9', '\t');
            var studyGroupOneButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(studyGroupOneButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText17(), 7, 76);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(studyGroupOneButton, DevComponents.DotNetBar.eImagePosition.Left, 25, '"');
            brameDor.frmCalcoliRapidi.SetAutoExpandOnClick<DevComponents.DotNetBar.ButtonItem>(studyGroupOneButton, true, 'ȫ', 'ț');
            var studyGroupTwoButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(studyGroupTwoButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText23(), 932, 1007);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(studyGroupTwoButton, DevComponents.DotNetBar.eImagePosition.Left, 795, '\u0320');
            brameDor.frmCalcoliRapidi.SetAutoExpandOnClick<DevComponents.DotNetBar.ButtonItem>(studyGroupTwoButton, true, 'ŗ', 'ŧ');
            var studyGroupThreeButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(studyGroupThreeButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText27(), 411, 464);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(studyGroupThreeButton, DevComponents.DotNetBar.eImagePosition.Left, 69, '~');
            brameDor.frmCalcoliRapidi.SetAutoExpandOnClick<DevComponents.DotNetBar.ButtonItem>(studyGroupThreeButton, true, 'Ɩ', 'Ʀ');
            var studyGroupFourButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(studyGroupFourButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText11(), 31, 84);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(studyGroupFourButton, DevComponents.DotNetBar.eImagePosition.Left, 341, 'Ů');
            brameDor.frmCalcoliRapidi.SetAutoExpandOnClick<DevComponents.DotNetBar.ButtonItem>(studyGroupFourButton, true, 'ȅ', 'ȵ');
            var settingsToChartButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(settingsToChartButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText16(), 148, 223);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(settingsToChartButton, DevComponents.DotNetBar.eImagePosition.Left, 98, 'Y');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.SetBeginGroup<DevComponents.DotNetBar.BaseItem>(settingsToChartButton, true, 'ȩ', 556);
            // The alerts, common-to-chart and general-to-chart items get the ObjectType values
            // otCleanBuySymbolObject, otCleanSellSymbolObject and otCleanExitSymbolObject as tags.
            // The preview fix item gets otTextObject and a separator flag, so in the objects menu
            // it stands apart from the three symbol entries.
            var alertsButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(alertsButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText35(), 707, 648);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(alertsButton, DevComponents.DotNetBar.eImagePosition.Left, 235, 'Ð');
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(alertsButton, STOCKCHARTXLib.ObjectType.otCleanBuySymbolObject, 965, 953);
            var commonToChartButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(commonToChartButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText37(), 468, 415);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(commonToChartButton, DevComponents.DotNetBar.eImagePosition.Left, 687, 'ʔ');
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(commonToChartButton, STOCKCHARTXLib.ObjectType.otCleanSellSymbolObject, 113, 13);
            var generalToChartButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(generalToChartButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText36(), 312, 371);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(generalToChartButton, DevComponents.DotNetBar.eImagePosition.Left, 723, '˨');
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(generalToChartButton, STOCKCHARTXLib.ObjectType.otCleanExitSymbolObject, 358, 282);
            var previewFixButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(previewFixButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText38(), 905, 962);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(previewFixButton, DevComponents.DotNetBar.eImagePosition.Left, 82, 'i');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.SetBeginGroup<DevComponents.DotNetBar.BaseItem>(previewFixButton, true, 'ʑ', 660);
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(previewFixButton, STOCKCHARTXLib.ObjectType.otTextObject, 999, 923);
            var commonFixButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(commonFixButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText19(), 334, 261);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(commonFixButton, DevComponents.DotNetBar.eImagePosition.Left, 270, 'ĵ');
            // From here on, each leaf item of the study groups gets an integer cast to
            // STOCKCHARTXLib.StudyType as its tag. The values run from 0 to 16, and the enum
            // member names are not written out.
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(commonFixButton, (STOCKCHARTXLib.StudyType)14, 883, 783);
            var chartOverlayButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(chartOverlayButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText22(), 234, 161);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(chartOverlayButton, DevComponents.DotNetBar.eImagePosition.Left, 998, 'ϝ');
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(chartOverlayButton, (STOCKCHARTXLib.StudyType)15, 587, 567);
            var settingsOverlayButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(settingsOverlayButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText21(), 73, 2);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(settingsOverlayButton, DevComponents.DotNetBar.eImagePosition.Left, 993, 'Ϛ');
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(settingsOverlayButton, (STOCKCHARTXLib.StudyType)2, 937, 981);
            var uiPreviewAltButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(uiPreviewAltButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText20(), 153, 210);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(uiPreviewAltButton, DevComponents.DotNetBar.eImagePosition.Left, 1017, 'ς');
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(uiPreviewAltButton, (STOCKCHARTXLib.StudyType)16, 150, 234);
            var openFlagButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(openFlagButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText18(), 387, 456);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(openFlagButton, DevComponents.DotNetBar.eImagePosition.Left, 904, 'γ');
            // openFlagButton is passed the same StudyType value 14 as commonFixButton. The two
            // items differ in their caption and in their click handlers, which are ToggleOpenFlag
            // and ApplyCommonFix.
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(openFlagButton, (STOCKCHARTXLib.StudyType)14, 785, 877);
            var previewLayoutButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(previewLayoutButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText24(), 727, 668);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(previewLayoutButton, DevComponents.DotNetBar.eImagePosition.Left, 390, 'ƽ');
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(previewLayoutButton, (STOCKCHARTXLib.StudyType)0, 94, 34);
            var fileActionsButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(fileActionsButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText26(), 833, 778);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(fileActionsButton, DevComponents.DotNetBar.eImagePosition.Left, 461, 'Ƕ');
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(fileActionsButton, (STOCKCHARTXLib.StudyType)1, 780, 880);
            var newItemButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(newItemButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText25(), 539, 592);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(newItemButton, DevComponents.DotNetBar.eImagePosition.Left, 258, 'Ĺ');
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(newItemButton, (STOCKCHARTXLib.StudyType)13, 577, 573);
            var generalOptionsButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(generalOptionsButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText32(), 482, 425);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(generalOptionsButton, DevComponents.DotNetBar.eImagePosition.Left, 451, 'Ǹ');
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(generalOptionsButton, (STOCKCHARTXLib.StudyType)3, 919, 1003);
            var previewThemeButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(previewThemeButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText29(), 719, 644);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(previewThemeButton, DevComponents.DotNetBar.eImagePosition.Left, 257, 'ĺ');
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(previewThemeButton, (STOCKCHARTXLib.StudyType)4, 181, 201);
            var previewSizeButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(previewSizeButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText33(), 26, 81);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(previewSizeButton, DevComponents.DotNetBar.eImagePosition.Left, 652, 'ʷ');
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(previewSizeButton, (STOCKCHARTXLib.StudyType)9, 722, 686);
            var commonSizeButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(commonSizeButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText30(), 436, 511);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(commonSizeButton, DevComponents.DotNetBar.eImagePosition.Left, 788, '\u032F');
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(commonSizeButton, (STOCKCHARTXLib.StudyType)10, 112, 12);
            var commonBordersButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(commonBordersButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText31(), 171, 224);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(commonBordersButton, DevComponents.DotNetBar.eImagePosition.Left, 191, '\u0084');
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(commonBordersButton, (STOCKCHARTXLib.StudyType)11, 599, 555);
            var expertGridButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(expertGridButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText28(), 585, 514);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(expertGridButton, DevComponents.DotNetBar.eImagePosition.Left, 43, '\u0010');
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(expertGridButton, (STOCKCHARTXLib.StudyType)12, 594, 558);
            var fileExportButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(fileExportButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText12(), 794, 849);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(fileExportButton, DevComponents.DotNetBar.eImagePosition.Left, 13, '6');
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(fileExportButton, (STOCKCHARTXLib.StudyType)5, 3, 127);
            var previewColorsButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(previewColorsButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText13(), 318, 373);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(previewColorsButton, DevComponents.DotNetBar.eImagePosition.Left, 298, 'đ');
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(previewColorsButton, (STOCKCHARTXLib.StudyType)6, 190, 194);
            var fileImportButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(fileImportButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText15(), 550, 621);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(fileImportButton, DevComponents.DotNetBar.eImagePosition.Left, 43, '\u0010');
            // The order in which items are declared is not the menu order. fileImportButton (tag
            // 8) is declared before expertSizingButton (tag 7), but study group four lists them as
            // fileExport 5, previewColors 6, expertSizing 7, fileImport 8, which follows the
            // SubItems.Add calls below.
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(fileImportButton, (STOCKCHARTXLib.StudyType)8, 936, 980);
            var expertSizingButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(expertSizingButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText14(), 810, 865);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(expertSizingButton, DevComponents.DotNetBar.eImagePosition.Left, 284, 'ħ');
            brameDor.Resources.Forms.frmMain.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(expertSizingButton, (STOCKCHARTXLib.StudyType)7, 158, 226);
            var generalStyleButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetItemText<string, DevComponents.DotNetBar.BaseItem>(generalStyleButton, brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText10(), 219, 144);
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(generalStyleButton, DevComponents.DotNetBar.eImagePosition.Left, 776, '\u0333');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.SetBeginGroup<DevComponents.DotNetBar.BaseItem>(generalStyleButton, true, 'Ͼ', 1019);
            // Every leaf item of the tools menus gets exactly one handler on this form, with the
            // single exception of zoomOptionButton, which has no AddClickHandler call.
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(resetZoomButton, new System.EventHandler(this.ResetZoomClick), 316, 306);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(settingsToChartButton, new System.EventHandler(this.ApplySettingsToChart), 777, 775);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(alertsButton, new System.EventHandler(this.ApplyChartAlerts), 491, 485);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(commonToChartButton, new System.EventHandler(this.ApplyCommonToChart), 698, 692);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(generalToChartButton, new System.EventHandler(this.ApplyGeneralToChart), 372, 378);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(previewFixButton, new System.EventHandler(this.ApplyPreviewFix), 657, 671);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(commonFixButton, new System.EventHandler(this.ApplyCommonFix), 765, 755);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(chartOverlayButton, new System.EventHandler(this.ApplyChartOverlay), 112, 126);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(settingsOverlayButton, new System.EventHandler(this.ApplySettingsOverlay), 261, 267);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(uiPreviewAltButton, new System.EventHandler(this.ApplyUiPreviewAlt), 461, 451);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(openFlagButton, new System.EventHandler(this.ToggleOpenFlag), 961, 975);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(previewLayoutButton, new System.EventHandler(this.ApplyPreviewLayout), 141, 131);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(fileActionsButton, new System.EventHandler(this.ApplyFileActions), 686, 672);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(newItemButton, new System.EventHandler(this.ApplyNewItem), 546, 556);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(generalOptionsButton, new System.EventHandler(this.ApplyGeneralOptions), 311, 313);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(previewThemeButton, new System.EventHandler(this.ApplyPreviewTheme), 521, 519);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(previewSizeButton, new System.EventHandler(this.ApplyPreviewSize), 249, 247);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(commonSizeButton, new System.EventHandler(this.ApplyCommonSize), 488, 486);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(commonBordersButton, new System.EventHandler(this.ApplyCommonBorders), 180, 186);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(expertGridButton, new System.EventHandler(this.ApplyExpertGrid), 783, 769);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(fileExportButton, new System.EventHandler(this.ApplyFileExport), 269, 259);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(previewColorsButton, new System.EventHandler(this.ApplyPreviewColors), 560, 574);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(fileImportButton, new System.EventHandler(this.ApplyFileImport), 170, 164);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(expertSizingButton, new System.EventHandler(this.ApplyExpertSizing), 232, 230);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(generalStyleButton, new System.EventHandler(this.ApplyGeneralStyle), 726, 728);
            // The two entries of expertMenuButton are added in the order reset zoom, then zoom
            // option.
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<DevComponents.DotNetBar.BaseItem>(expertMenuButton, 168, '¨'), resetZoomButton, 'Ī', 265);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<DevComponents.DotNetBar.BaseItem>(expertMenuButton, 269, 'č'), zoomOptionButton, 'ð', 211);
            // The first four entries of studiesMenuButton go through AddRibbonItem. The direct
            // SubItems.Add call below then appends study group four, settings-to-chart and general
            // style after them, so studiesMenuButton ends up with seven entries.
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<DevComponents.DotNetBar.BaseItem>(studiesMenuButton, 399, 'Ə'), objectsMenuButton, 'ȴ', 535);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<DevComponents.DotNetBar.BaseItem>(studiesMenuButton, 216, 'Ø'), studyGroupOneButton, 'ϼ', 991);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<DevComponents.DotNetBar.BaseItem>(studiesMenuButton, 117, 'u'), studyGroupTwoButton, '\u0379', 858);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<DevComponents.DotNetBar.BaseItem>(studiesMenuButton, 380, 'ż'), studyGroupThreeButton, 'q', 82);
            studiesMenuButton.SubItems.Add(studyGroupFourButton);
            studiesMenuButton.SubItems.Add(settingsToChartButton);
            studiesMenuButton.SubItems.Add(generalStyleButton);
            objectsMenuButton.SubItems.Add(alertsButton);
            objectsMenuButton.SubItems.Add(commonToChartButton);
            objectsMenuButton.SubItems.Add(generalToChartButton);
            objectsMenuButton.SubItems.Add(previewFixButton);
            // Study group one lists items tagged 14, 15, 2, 16 and 14, and group two lists 0, 1
            // and 13. Group three lists 12, 4, 10, 11, 3 and 9. Menu position therefore does not
            // follow tag value, and any code that finds an item by its position must use this add
            // order.
            studyGroupOneButton.SubItems.Add(commonFixButton);
            studyGroupOneButton.SubItems.Add(chartOverlayButton);
            studyGroupOneButton.SubItems.Add(settingsOverlayButton);
            studyGroupOneButton.SubItems.Add(uiPreviewAltButton);
            studyGroupOneButton.SubItems.Add(openFlagButton);
            studyGroupTwoButton.SubItems.Add(previewLayoutButton);
            studyGroupTwoButton.SubItems.Add(fileActionsButton);
            studyGroupTwoButton.SubItems.Add(newItemButton);
            studyGroupThreeButton.SubItems.Add(expertGridButton);
            studyGroupThreeButton.SubItems.Add(previewThemeButton);
            studyGroupThreeButton.SubItems.Add(commonSizeButton);
            studyGroupThreeButton.SubItems.Add(commonBordersButton);
            studyGroupThreeButton.SubItems.Add(generalOptionsButton);
            studyGroupThreeButton.SubItems.Add(previewSizeButton);
            studyGroupFourButton.SubItems.Add(fileExportButton);
            studyGroupFourButton.SubItems.Add(previewColorsButton);
            studyGroupFourButton.SubItems.Add(expertSizingButton);
            studyGroupFourButton.SubItems.Add(fileImportButton);
            // The two menu buttons enter toolsContainer only after all their nested items are
            // attached. The container then goes into the bar, so the whole menu tree is complete
            // before it becomes part of the bar.
            toolsContainer.SubItems.Add(expertMenuButton);
            toolsContainer.SubItems.Add(studiesMenuButton);
            toolsBar.Items.Add(toolsContainer);
            ChartGroup.ExpertButton = expertMenuButton;
            // The images of the menu buttons are set directly on the Image and HoverImage
            // properties, after the buttons are already in the bar. Every one of these calls to
            // LoadImageFromFile passes true, 'g' and 0 after the path.
            expertMenuButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(7, null, 2, 1391152982)), true, 'g', 0);
            expertMenuButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040899, 'Û', typeof(MainForm2), 2)), true, 'g', 0);
            studiesMenuButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), brameDor.Resources.Forms.frmUIPreview.DecodeString(24, 5, 5, 1081818772)), true, 'g', 0);
            studiesMenuButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), SplashForm.DecodeString(2L, 'ç', 8, 727892267)), true, 'g', 0);

            // The crosshair button is owned by a ChartFocusHandler rather than by this form. Its
            // click is routed to the handler's OnButtonClick, and the delegate keeps the handler
            // instance alive after this method returns and the local variable is gone.
            var focusHandler = new ChartFocusHandler();
            // Owner is set before the button exists and before its Click is wired, so the form
            // reference is already in place when any click can arrive.
            focusHandler.Owner = this;
            var crosshairContainer = new DevComponents.DotNetBar.ItemContainer { ItemSpacing = 4 };
            // The button is created here and then always reached through focusHandler.Button.
            // Reading the property after this point therefore refers to the same item in the
            // container, in ChartGroup.CrossHairButton and in the image assignments.
            focusHandler.Button = new DevComponents.DotNetBar.ButtonItem();
            focusHandler.Button.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText07();
            focusHandler.Button.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            // stockButton has five sub-items and also its own Click handler, ApplyPreviewDefault.
            // Unlike the other menu-bearing buttons, it is not flagged to expand on click. Its
            // five entries each have their own handler.
            var stockButton = new DevComponents.DotNetBar.ButtonItem();
            stockButton.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText65();
            stockButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            var overSpreadRefreshButton = new DevComponents.DotNetBar.ButtonItem();
            overSpreadRefreshButton.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText68();
            overSpreadRefreshButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            var overSpreadOnlyButton = new DevComponents.DotNetBar.ButtonItem();
            overSpreadOnlyButton.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText67();
            overSpreadOnlyButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            var generalRefreshButton = new DevComponents.DotNetBar.ButtonItem();
            generalRefreshButton.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText70();
            generalRefreshButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            var settingsRefreshButton = new DevComponents.DotNetBar.ButtonItem();
            settingsRefreshButton.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText66();
            settingsRefreshButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            var overSpreadSettingsButton = new DevComponents.DotNetBar.ButtonItem();
            overSpreadSettingsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText69();
            overSpreadSettingsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            // This is the only handler in the method that targets an object other than this form.
            // All the other Click subscriptions point to methods of MainRibbonForm.
            focusHandler.Button.Click += new System.EventHandler(focusHandler.OnButtonClick);
            stockButton.Click += new System.EventHandler(this.ApplyPreviewDefault);
            overSpreadRefreshButton.Click += new System.EventHandler(this.ApplyOverSpreadRefresh);
            overSpreadOnlyButton.Click += new System.EventHandler(this.ApplyOverSpreadOnly);
            generalRefreshButton.Click += new System.EventHandler(this.ApplyGeneralRefresh);
            settingsRefreshButton.Click += new System.EventHandler(this.ApplySettingsRefresh);
            overSpreadSettingsButton.Click += new System.EventHandler(this.ApplyOverSpreadSettings);
            stockButton.SubItems.Add(overSpreadRefreshButton);
            stockButton.SubItems.Add(overSpreadOnlyButton);
            stockButton.SubItems.Add(generalRefreshButton);
            stockButton.SubItems.Add(settingsRefreshButton);
            stockButton.SubItems.Add(overSpreadSettingsButton);
            // The crosshair button comes first in the second container and stockButton second. The
            // container is added to toolsBar after toolsContainer, so it follows the menu buttons
            // in the bar.
            crosshairContainer.SubItems.Add(focusHandler.Button);
            crosshairContainer.SubItems.Add(stockButton);
            toolsBar.Items.Add(crosshairContainer);
            // ChartGroup keeps the same instances that sit in the ribbon, so setting properties
            // through ChartGroup.CrossHairButton or ChartGroup.StockButton changes the visible
            // buttons.
            ChartGroup.CrossHairButton = focusHandler.Button;
            ChartGroup.StockButton = stockButton;
            focusHandler.Button.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961061, null, 'Y', 7)), true, 'g', 0);
            focusHandler.Button.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), DataFeedGridForm.DecryptString(4, 470645697, 6, '\u0016')), true, 'g', 0);
            stockButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), brameDor.frmCalcoliRapidi.DecodeString(1, 1569611281, 23)), true, 'g', 0);
            stockButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), ThemeSelectorControl.ResolveText('\u008A', 8, 387664430, 3)), true, 'g', 0);
            // chartTab.Panel is read here for the first time. The bar goes to whatever panel the
            // tab holds after the earlier panel assignment, and that panel receives the tools bar
            // as the third bar.
            chartTab.Panel.Controls.Add(toolsBar);

            // The apply bar sets LicenseKey, Text and ItemSpacing in an object initializer. These
            // are the properties that the first three bars are given through helper calls.
            var applyBar = new DevComponents.DotNetBar.RibbonBar
            {
                LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(3, null, 5, 1391152092),
                Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText64(),
                ItemSpacing = 4
            };
            var applyContainer = new DevComponents.DotNetBar.ItemContainer { ItemSpacing = 4 };
            var applyButton = new DevComponents.DotNetBar.ButtonItem();
            // The apply button is the only button whose caption comes from
            // RibbonNew.GetDialogTitle instead of a RibbonChart resource text.
            applyButton.Text = brameDor.Resources.Forms.Ribbon.RibbonNew.GetDialogTitle();
            applyButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            applyButton.Click += new System.EventHandler(this.OnApplyClick);
            applyButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.DecodeResourceKey(6, 31, 1925662180, 3)), true, 'g', 0);
            applyButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96014275, 4, null)), true, 'g', 0);
            applyContainer.SubItems.Add(applyButton);
            applyBar.Items.Add(applyContainer);
            // The what-if button sits in a container of its own, added to the apply bar after the
            // container of the apply button. The bar therefore holds two single-button containers
            // in that order.
            var whatIfContainer = new DevComponents.DotNetBar.ItemContainer { ItemSpacing = 4 };
            var whatIfButton = new DevComponents.DotNetBar.ButtonItem();
            whatIfButton.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText46();
            whatIfButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            whatIfButton.Click += new System.EventHandler(this.ApplyWhatIfToChart);
            whatIfContainer.SubItems.Add(whatIfButton);
            applyBar.Items.Add(whatIfContainer);
            // Both path segments for the what-if images start with DecodeString(96013304, 3, null)
            // called with the same arguments. Only the file segment, from
            // frmUIPreview.DecodeString or SplashForm.DecodeString, differs.
            whatIfButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), brameDor.Resources.Forms.frmUIPreview.DecodeString(28, 5, 5, 1081818797)), true, 'g', 0);
            whatIfButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), SplashForm.DecodeString(4L, '\u0007', 2, 727892309)), true, 'g', 0);
            // The apply bar is the fourth bar added to the panel, after the tools bar.
            chartTab.Panel.Controls.Add(applyBar);

            // The skin bar is built like the apply bar: one container with one top-image button,
            // whose click runs ApplyPreviewSkin.
            var skinBar = new DevComponents.DotNetBar.RibbonBar
            {
                LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(11, null, 6, 1391152095),
                Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText08(),
                ItemSpacing = 4
            };
            var skinContainer = new DevComponents.DotNetBar.ItemContainer { ItemSpacing = 4 };
            var skinButton = new DevComponents.DotNetBar.ButtonItem();
            skinButton.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText39();
            skinButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            skinButton.Click += new System.EventHandler(this.ApplyPreviewSkin);
            skinContainer.SubItems.Add(skinButton);
            skinBar.Items.Add(skinContainer);
            skinButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), ThemeSelectorControl.ResolveText('p', 20, 387664491, 3)), true, 'g', 0);
            skinButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.DecodeResourceKey(9, 26, 1925662161, 6)), true, 'g', 0);
            // The skin bar is the fifth and last bar placed in the tab's panel.
            chartTab.Panel.Controls.Add(skinBar);
            // The panel becomes a child control of ribbonControl, while the tab item goes into its
            // Items collection. Both additions are needed for the tab to show its bars, and both
            // happen after every bar is already in the panel.
            ribbonControl.Controls.Add(chartTab.Panel);
            // The tab is appended, so it follows any tabs already in ribbonControl.Items when this
            // method runs.
            ribbonControl.Items.Add(chartTab);
        }
    }
}
