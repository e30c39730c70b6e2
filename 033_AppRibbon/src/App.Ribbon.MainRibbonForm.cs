/*
 * Builds one ribbon tab with five bars (view, pair, scanner, tools and levels) and hands it to the
 * form's ribbon control. Each bar is a RibbonBar holding one or more ItemContainers of
 * ButtonItems, or numeric inputs in the levels bar. Each button gets text from a resource call, a
 * Click handler and a normal and hover image read from disk. Some buttons are handled by methods
 * on this form; others are owned by small helper objects (ScannerPanelState, CrosshairMenu,
 * ChartMenuState, ChartImageKeys, ParameterInputState) whose Owner is set to this form. Many
 * created items are also stored on FolderItem or LayoutItems so other code can reach them after
 * construction.
 */
using System;
using System.Drawing;
using System.IO;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Creates the tab from scratch on every call, so a second call would build another tab and
        /// overwrite every reference already stored on FolderItem and LayoutItems. The tab is
        /// attached to the ribbon only in its last two statements. Any exception before that, such
        /// as a missing image file, leaves the ribbon unchanged, but the FolderItem references
        /// assigned up to that point stay in place.
        /// </summary>
        private void InitializeOverSpreadTab()
        {
            // The `as string` cast gives null when the call returns something that is not a
            // string. Path.Combine in LoadImage would then throw ArgumentNullException on the
            // first image load, so every icon path depends on this value.
            string basePath = brameDor.MainWindowWorkspace.Ⴍ<AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.Ⴍ(143, 203), 718, 'ˈ') as string;
            // Every icon is read with Image.FromFile from basePath/folder/file, and the embedded
            // colour management flag is passed as true. There is no caching, so each Image and
            // HoverImage assignment opens its own file. FromFile throws FileNotFoundException for
            // a missing file and OutOfMemoryException for an unreadable image format. GDI+ keeps
            // the file locked while the Image is alive.
            Image LoadImage(string folder, string file) => Image.FromFile(Path.Combine(basePath, folder, file), true);

            RibbonTabItem spreadTab = new RibbonTabItem();
            spreadTab.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႭႷ();
            // StyleManagerControlled makes the tab take its look from the shared style manager
            // rather than a fixed style.
            spreadTab.Style = eDotNetBarStyle.StyleManagerControlled;

            RibbonPanel spreadPanel = new RibbonPanel();
            // The panel fills the tab's content area. It must be assigned to spreadTab.Panel
            // before any bar is added, because every bar below is added through
            // spreadTab.Panel.Controls.
            spreadPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            spreadTab.Panel = spreadPanel;
            // Publishes the tab itself so other code can select or inspect it without a reference
            // to this method's locals.
            FolderItem.SpreadTab = spreadTab;

            // View bar
            RibbonBar viewBar = new RibbonBar();
            // Each bar's LicenseKey comes from the same RibbonWatchlist call with different
            // arguments. pairBar and toolsBar pass identical arguments, and so do scannerBar and
            // levelsBar.
            viewBar.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288599, 7, null);
            viewBar.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႳႭ();
            // The spacing of 4 is repeated on every bar and container in this method, so the tab
            // keeps one gap size throughout.
            viewBar.ItemSpacing = 4;

            ItemContainer viewContainer = new ItemContainer();
            viewContainer.ItemSpacing = 4;
            // The menu button is a drop-down whose five view choices are its SubItems. Only it and
            // the task button beside it carry images, which is why only those two get
            // ImagePosition.Top.
            ButtonItem viewMenuButton = new ButtonItem();
            viewMenuButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႳႭ();
            viewMenuButton.ImagePosition = eImagePosition.Top;
            // The menu button is handed to this call before any of its sub-items are added.
            brameDor.GlobalWorkspace.Ⴅ<ButtonItem>(viewMenuButton, true, 'ɀ', 537);

            ButtonItem viewZeroButton = new ButtonItem();
            viewZeroButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႳႠ();
            ButtonItem viewOneButton = new ButtonItem();
            viewOneButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႳႳ();
            ButtonItem viewFourButton = new ButtonItem();
            viewFourButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႭႼ();
            ButtonItem viewThreeButton = new ButtonItem();
            viewThreeButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႳႤ();
            ButtonItem viewTwoButton = new ButtonItem();
            viewTwoButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႳႰ();
            ButtonItem viewTaskButton = new ButtonItem();
            viewTaskButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႰႥ();
            viewTaskButton.ImagePosition = eImagePosition.Top;

            // Items appear in a DevComponents menu in the order they are added to SubItems, so
            // moving these lines reorders the drop-down.
            viewMenuButton.SubItems.Add(viewZeroButton);
            viewMenuButton.SubItems.Add(viewOneButton);
            viewMenuButton.SubItems.Add(viewFourButton);
            viewMenuButton.SubItems.Add(viewThreeButton);
            viewMenuButton.SubItems.Add(viewTwoButton);
            // The view container holds the drop-down menu and then the task button, side by side
            // in one group.
            viewContainer.SubItems.Add(viewMenuButton);
            viewContainer.SubItems.Add(viewTaskButton);
            viewBar.Items.Add(viewContainer);

            // These five assignments map buttons to FolderItem slots: Zero to ShowPairsButton, One
            // to ShowSpreadButton, Four to ShowChartButton, Three to ShowTableButton and Two to
            // ShowHeatmapButton. Code that reads these slots depends on this exact mapping.
            FolderItem.ShowPairsButton = viewZeroButton;
            FolderItem.ShowSpreadButton = viewOneButton;
            FolderItem.ShowChartButton = viewFourButton;
            FolderItem.ShowTableButton = viewThreeButton;
            FolderItem.ShowHeatmapButton = viewTwoButton;

            // Each view choice has its own handler on this form. The task button is handled
            // separately from the drop-down's choices.
            viewZeroButton.Click += OnSpreadViewZeroClick;
            viewOneButton.Click += OnSpreadViewOneClick;
            viewFourButton.Click += OnSpreadViewFourClick;
            viewThreeButton.Click += OnSpreadViewThreeClick;
            viewTwoButton.Click += OnSpreadViewTwoClick;
            viewTaskButton.Click += OnSpreadViewTaskClick;

            // Every icon pairs a folder name from WatchlistSettingsPanel.GetCachedString with a
            // file name from a second resource call, and both are joined under basePath by
            // LoadImage. The HoverImage is a separate file shown while the pointer is over the
            // button.
            viewMenuButton.Image = LoadImage(WatchlistSettingsPanel.GetCachedString(6, null, typeof(WelcomeControl), 1626914463), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴍ(1, 655006805, null, null));
            viewMenuButton.HoverImage = LoadImage(WatchlistSettingsPanel.GetCachedString(2, null, typeof(SettingsPanel2.InputBinder), 1626914459), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775826192, 0L, 3));
            viewTaskButton.Image = LoadImage(WatchlistSettingsPanel.GetCachedString(0, null, typeof(AssemblyNames.SpeechImageGroupAE), 1626914457), WatchlistSettingsPanel.GetCachedString(2, null, typeof(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo), 1626913017));
            viewTaskButton.HoverImage = LoadImage(WatchlistSettingsPanel.GetCachedString(6, null, typeof(CointegrationMenuBinder), 1626914463), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.Ⴅ(6, 14L, 1538806061, 26));

            // Volatility buttons in the view bar
            ItemContainer skewContainer = new ItemContainer();
            skewContainer.ItemSpacing = 4;
            ButtonItem skewButton = new ButtonItem();
            skewButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႭႰ();
            skewButton.ImagePosition = eImagePosition.Top;
            ButtonItem skewAltButton = new ButtonItem();
            skewAltButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႥႤ();
            skewAltButton.ImagePosition = eImagePosition.Top;
            ButtonItem chartOpenButton = new ButtonItem();
            chartOpenButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႰႣ();
            chartOpenButton.ImagePosition = eImagePosition.Top;

            // Unlike the view menu, these three buttons are added directly to the container. Each
            // shows as its own large button rather than as a drop-down entry.
            skewContainer.SubItems.Add(skewButton);
            skewContainer.SubItems.Add(skewAltButton);
            skewContainer.SubItems.Add(chartOpenButton);
            viewBar.Items.Add(skewContainer);

            // Both volatility buttons and the chart-open button are wired to handlers on this
            // form. None of them is published on FolderItem.
            skewButton.Click += OnVolatilitySkewClick;
            skewAltButton.Click += OnVolatilitySkewAltClick;
            chartOpenButton.Click += OnSpreadChartOpenClick;

            skewButton.Image = LoadImage(WatchlistSettingsPanel.GetCachedString(3, null, typeof(MultiComboPanelHandler), 1626914458), brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(5, 2076731207, null));
            skewButton.HoverImage = LoadImage(WatchlistSettingsPanel.GetCachedString(1, null, typeof(SpeechImageGroupD), 1626914456), brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(4, null, 352862606, null));
            skewAltButton.Image = LoadImage(WatchlistSettingsPanel.GetCachedString(6, null, typeof(brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D), 1626914463), brameDor.Resources.Forms.Ribbon.RibbonChartImages.Ⴈ(0, 'C', 306867021));
            skewAltButton.HoverImage = LoadImage(WatchlistSettingsPanel.GetCachedString(5, null, typeof(MainFormContext), 1626914460), brameDor.Resources.Forms.Ribbon.RibbonOpen.Ⴐ(2, 1269779863, null));
            chartOpenButton.Image = LoadImage(WatchlistSettingsPanel.GetCachedString(1, null, typeof(ActiveControlCapture), 1626914456), brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162287415, 5, null));
            chartOpenButton.HoverImage = LoadImage(WatchlistSettingsPanel.GetCachedString(3, null, typeof(SpeechImageGroupF), 1626914458), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴍ(1, 655007511, null, null));

            // The view bar is added to the tab panel only after all its items and images exist.
            spreadTab.Panel.Controls.Add(viewBar);

            // Pair bar
            RibbonBar pairBar = new RibbonBar();
            pairBar.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288600, 8, null);
            pairBar.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႥႭ();
            pairBar.ItemSpacing = 4;

            ItemContainer pairContainer = new ItemContainer();
            pairContainer.ItemSpacing = 4;
            // The pair menu follows the same pattern as the view menu: a drop-down whose three
            // choices have no images, beside one image button.
            ButtonItem pairMenuButton = new ButtonItem();
            pairMenuButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႼႰ();
            pairMenuButton.ImagePosition = eImagePosition.Top;
            // As with the view menu, the drop-down button is handed to this call before its
            // sub-items are attached.
            brameDor.GlobalWorkspace.Ⴅ<ButtonItem>(pairMenuButton, true, 'Π', 1017);

            ButtonItem pairSelectButton = new ButtonItem();
            pairSelectButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႼႠ();
            ButtonItem pairToggleButton = new ButtonItem();
            pairToggleButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႼႨ();
            ButtonItem pairActionButton = new ButtonItem();
            pairActionButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႼႣ();
            ButtonItem volatilityFinderButton = new ButtonItem();
            volatilityFinderButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႥႣ();
            volatilityFinderButton.ImagePosition = eImagePosition.Top;

            // The menu order is select, toggle, action, matching the order of the Add calls.
            pairMenuButton.SubItems.Add(pairSelectButton);
            pairMenuButton.SubItems.Add(pairToggleButton);
            pairMenuButton.SubItems.Add(pairActionButton);
            pairContainer.SubItems.Add(pairMenuButton);
            pairContainer.SubItems.Add(volatilityFinderButton);
            pairBar.Items.Add(pairContainer);

            pairSelectButton.Click += OnSpreadPairSelectClick;
            pairToggleButton.Click += OnSpreadPairToggleClick;
            pairActionButton.Click += OnSpreadPairActionClick;
            // This button and volatilityFinderAltButton in the tools bar are separate items with
            // separate handlers, OnVolatilityFinderClick and OnVolatilityFinderAltClick.
            volatilityFinderButton.Click += OnVolatilityFinderClick;

            pairMenuButton.Image = LoadImage(WatchlistSettingsPanel.GetCachedString(8, null, typeof(ChartOpeningRangeHandlers), 1626914449), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775825459, 10L, 4));
            pairMenuButton.HoverImage = LoadImage(WatchlistSettingsPanel.GetCachedString(6, null, typeof(InputRangeBinder), 1626914463), WatchlistSettingsPanel.GetCachedString(1, null, typeof(DateFilterContext), 1626914156));
            volatilityFinderButton.Image = LoadImage(WatchlistSettingsPanel.GetCachedString(0, null, typeof(OptionInputRefresher), 1626914457), brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162287427, 7, null));
            volatilityFinderButton.HoverImage = LoadImage(WatchlistSettingsPanel.GetCachedString(0, null, typeof(SettingsPanel2), 1626914457), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴍ(4, 655007566, null, null));

            spreadTab.Panel.Controls.Add(pairBar);

            // Scanner bar
            RibbonBar scannerBar = new RibbonBar();
            scannerBar.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288593, 1, null);
            scannerBar.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႭႭ();
            scannerBar.ItemSpacing = 4;

            // The scanner bar's alerts item is owned by a ScannerPanelState helper rather than by
            // this form. The helper gets this form as Owner so its handler can act on the form.
            // Only the Click subscription and the local variable keep the helper referenced here.
            ScannerPanelState scannerPanel = new ScannerPanelState();
            scannerPanel.Owner = this;
            ItemContainer scannerContainer = new ItemContainer();
            scannerContainer.ItemSpacing = 4;

            ButtonItem alertsMenuItem = new ButtonItem();
            alertsMenuItem.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႥႰ();
            alertsMenuItem.ImagePosition = eImagePosition.Top;
            // The helper stores the item before it is added to the container. The Add, Click and
            // image lines below all reach the item through scannerPanel.AlertsMenuItem, so they
            // rely on this assignment having happened first.
            scannerPanel.AlertsMenuItem = alertsMenuItem;

            ButtonItem scannerButton = new ButtonItem();
            scannerButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႰႭ();
            scannerButton.ImagePosition = eImagePosition.Top;
            // scannerButton goes through a different call than the two drop-down buttons above,
            // with false instead of true. No Click handler is attached to it in this method.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႰ<BaseItem>(scannerButton, false, 312, 298);

            // The alerts item comes first and the scanner button second within the single scanner
            // container.
            scannerContainer.SubItems.Add(scannerPanel.AlertsMenuItem);
            scannerContainer.SubItems.Add(scannerButton);
            scannerBar.Items.Add(scannerContainer);

            // The alerts item is what FolderItem exposes as ShowStatsButton, so code using that
            // slot gets this item, not statsButton from the tools bar.
            FolderItem.ShowStatsButton = scannerPanel.AlertsMenuItem;
            // Binding to an instance method of scannerPanel means the button's Click delegate
            // holds a reference to the helper for as long as the button keeps the subscription.
            scannerPanel.AlertsMenuItem.Click += scannerPanel.ToggleAlerts;

            scannerPanel.AlertsMenuItem.Image = LoadImage(WatchlistSettingsPanel.GetCachedString(0, null, typeof(DocumentTabContext), 1626914457), SoundSettingsPanel.DecodeString(6, 683074761, 3L, '8'));
            scannerPanel.AlertsMenuItem.HoverImage = LoadImage(WatchlistSettingsPanel.GetCachedString(8, null, typeof(ParameterInputState), 1626914449), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775826188, 13L, 1));
            scannerButton.Image = LoadImage(WatchlistSettingsPanel.GetCachedString(6, null, typeof(DockOwnerHolder), 1626914463), WatchlistSettingsPanel.GetCachedString(7, null, typeof(StrategyChartPanel), 1626912937));
            scannerButton.HoverImage = LoadImage(WatchlistSettingsPanel.GetCachedString(7, null, typeof(AnalysisPanel), 1626914462), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.Ⴅ(2, 15L, 1538806097, 19));

            // The scanner bar, not the whole tab, is what FolderItem exposes as SpreadBar.
            FolderItem.SpreadBar = scannerBar;
            spreadTab.Panel.Controls.Add(scannerBar);

            // Tools bar
            RibbonBar toolsBar = new RibbonBar();
            toolsBar.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288600, 8, null);
            toolsBar.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႰႨ();
            toolsBar.ItemSpacing = 4;

            // The tools bar holds three containers in order: stats, data manager and volatility
            // finder; then crosshair, images and data manager alt; then linked zoom alone.
            ItemContainer toolsContainer = new ItemContainer();
            toolsContainer.ItemSpacing = 4;
            ButtonItem statsButton = new ButtonItem();
            statsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႰႰ();
            statsButton.ImagePosition = eImagePosition.Top;
            // dataManagerButton here and dataManagerAltButton below are different items with
            // different handlers, OnSpreadDataManagerClick and OnSpreadDataManagerAltClick.
            ButtonItem dataManagerButton = new ButtonItem();
            dataManagerButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႥႨ();
            dataManagerButton.ImagePosition = eImagePosition.Top;
            ButtonItem volatilityFinderAltButton = new ButtonItem();
            volatilityFinderAltButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႰႤ();
            volatilityFinderAltButton.ImagePosition = eImagePosition.Top;

            toolsContainer.SubItems.Add(statsButton);
            toolsContainer.SubItems.Add(dataManagerButton);
            toolsContainer.SubItems.Add(volatilityFinderAltButton);
            toolsBar.Items.Add(toolsContainer);

            statsButton.Click += OnSpreadStatsClick;
            dataManagerButton.Click += OnSpreadDataManagerClick;
            volatilityFinderAltButton.Click += OnVolatilityFinderAltClick;

            statsButton.Image = LoadImage(WatchlistSettingsPanel.GetCachedString(7, null, typeof(ImageResourceGroupB), 1626914462), brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162287494, 7, null));
            statsButton.HoverImage = LoadImage(WatchlistSettingsPanel.GetCachedString(0, null, typeof(CommandIconResources), 1626914457), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴍ(0, 655005840, null, null));
            dataManagerButton.Image = LoadImage(WatchlistSettingsPanel.GetCachedString(2, null, typeof(DockContext), 1626914459), brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162287845, 6, null));
            dataManagerButton.HoverImage = LoadImage(WatchlistSettingsPanel.GetCachedString(5, null, typeof(ImagesMenuState), 1626914460), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴍ(5, 655006826, null, null));
            volatilityFinderAltButton.Image = LoadImage(WatchlistSettingsPanel.GetCachedString(3, null, typeof(brameDor.Resources.Forms.Ribbon.RibbonApps), 1626914458), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775826287, 7L, 8));
            volatilityFinderAltButton.HoverImage = LoadImage(WatchlistSettingsPanel.GetCachedString(0, null, typeof(ImageFileHolder), 1626914457), WatchlistSettingsPanel.GetCachedString(0, null, typeof(OrderConfirmationPanel), 1626912832));

            // The crosshair item follows the same helper pattern as the alerts item. A
            // CrosshairMenu owns it, gets this form as Owner and handles its Click through
            // ToggleCrosshair.
            CrosshairMenu crosshairMenu = new CrosshairMenu();
            crosshairMenu.Owner = this;
            ItemContainer crosshairContainer = new ItemContainer();
            crosshairContainer.ItemSpacing = 4;

            ButtonItem crosshairMenuItem = new ButtonItem();
            crosshairMenuItem.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႥႠ();
            crosshairMenuItem.ImagePosition = eImagePosition.Top;
            crosshairMenu.CrosshairMenuItem = crosshairMenuItem;

            ButtonItem imagesButton = new ButtonItem();
            imagesButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႰႠ();
            imagesButton.ImagePosition = eImagePosition.Top;
            ButtonItem dataManagerAltButton = new ButtonItem();
            dataManagerAltButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႰႳ();
            dataManagerAltButton.ImagePosition = eImagePosition.Top;

            crosshairContainer.SubItems.Add(crosshairMenu.CrosshairMenuItem);
            crosshairContainer.SubItems.Add(imagesButton);
            crosshairContainer.SubItems.Add(dataManagerAltButton);
            toolsBar.Items.Add(crosshairContainer);
            // The crosshair item is published as ZScoreLowButton. The linked-zoom item below is
            // published as ZScoreHighButton.
            FolderItem.ZScoreLowButton = crosshairMenu.CrosshairMenuItem;

            crosshairMenu.CrosshairMenuItem.Click += crosshairMenu.ToggleCrosshair;
            imagesButton.Click += OnSpreadImagesClick;
            dataManagerAltButton.Click += OnSpreadDataManagerAltClick;

            crosshairMenu.CrosshairMenuItem.Image = LoadImage(WatchlistSettingsPanel.GetCachedString(8, null, typeof(CalendarImageHolder), 1626914449), brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(2, null, 352863418, null));
            crosshairMenu.CrosshairMenuItem.HoverImage = LoadImage(WatchlistSettingsPanel.GetCachedString(5, null, typeof(brameDor.Forms.FrmNotifyFeatureTriggerLevels), 1626914460), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.Ⴅ(1, 12L, 1538806595, 8));
            imagesButton.Image = LoadImage(WatchlistSettingsPanel.GetCachedString(4, null, typeof(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew), 1626914461), brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(1, null, 352862703, null));
            imagesButton.HoverImage = LoadImage(WatchlistSettingsPanel.GetCachedString(8, null, typeof(ComboBoxHandlers), 1626914449), brameDor.Resources.Forms.Ribbon.RibbonChartImages.Ⴈ(1, '©', 306867063));
            dataManagerAltButton.Image = LoadImage(WatchlistSettingsPanel.GetCachedString(1, null, typeof(ChainViewInvoker), 1626914456), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴍ(4, 655007489, null, null));
            dataManagerAltButton.HoverImage = LoadImage(WatchlistSettingsPanel.GetCachedString(2, null, typeof(ChartTypeHolder), 1626914459), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775825502, 10L, 8));

            // A ChartMenuState helper owns the linked-zoom item, which sits alone in the tools
            // bar's third container.
            ChartMenuState linkedZoomMenu = new ChartMenuState();
            linkedZoomMenu.Owner = this;
            ItemContainer linkedZoomContainer = new ItemContainer();
            linkedZoomContainer.ItemSpacing = 4;

            ButtonItem linkedZoomMenuItem = new ButtonItem();
            linkedZoomMenuItem.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႥႥ();
            linkedZoomMenuItem.ImagePosition = eImagePosition.Top;
            linkedZoomMenu.LinkedZoomMenuItem = linkedZoomMenuItem;

            linkedZoomContainer.SubItems.Add(linkedZoomMenu.LinkedZoomMenuItem);
            toolsBar.Items.Add(linkedZoomContainer);

            FolderItem.ZScoreHighButton = linkedZoomMenu.LinkedZoomMenuItem;
            // ToggleLinkedZoom runs on the helper, so the helper stays referenced through this
            // subscription.
            linkedZoomMenu.LinkedZoomMenuItem.Click += linkedZoomMenu.ToggleLinkedZoom;

            linkedZoomMenu.LinkedZoomMenuItem.Image = LoadImage(WatchlistSettingsPanel.GetCachedString(5, null, typeof(ScannerNotifier), 1626914460), brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(4, null, 352862711, null));
            linkedZoomMenu.LinkedZoomMenuItem.HoverImage = LoadImage(WatchlistSettingsPanel.GetCachedString(1, null, typeof(KeyLookup.SpeechImageGroupAD), 1626914456), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.Ⴅ(0, 15L, 1538806224, 11));

            spreadTab.Panel.Controls.Add(toolsBar);

            // Levels bar
            RibbonBar levelsBar = new RibbonBar();
            levelsBar.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288593, 1, null);
            levelsBar.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႳႣ();
            levelsBar.ItemSpacing = 4;

            // A ChartImageKeys helper owns the three level-mode items. Each item's Click goes to
            // its own Apply method on that helper, not to this form.
            ChartImageKeys levelModes = new ChartImageKeys();
            levelModes.Owner = this;
            ItemContainer levelModesContainer = new ItemContainer();
            levelModesContainer.ItemSpacing = 4;

            ButtonItem autoLevelsMenuItem = new ButtonItem();
            autoLevelsMenuItem.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႥႳ();
            autoLevelsMenuItem.ImagePosition = eImagePosition.Top;
            levelModes.AutoLevelsMenuItem = autoLevelsMenuItem;

            ButtonItem optimizedLevelsMenuItem = new ButtonItem();
            optimizedLevelsMenuItem.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႼႼ();
            optimizedLevelsMenuItem.ImagePosition = eImagePosition.Top;
            levelModes.OptimizedLevelsMenuItem = optimizedLevelsMenuItem;

            ButtonItem manualLevelsMenuItem = new ButtonItem();
            manualLevelsMenuItem.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႥႼ();
            manualLevelsMenuItem.ImagePosition = eImagePosition.Top;
            levelModes.ManualLevelsMenuItem = manualLevelsMenuItem;

            levelModesContainer.SubItems.Add(levelModes.AutoLevelsMenuItem);
            levelModesContainer.SubItems.Add(levelModes.OptimizedLevelsMenuItem);
            levelModesContainer.SubItems.Add(levelModes.ManualLevelsMenuItem);
            levelsBar.Items.Add(levelModesContainer);

            // The auto-levels item is stored in two places, LayoutItems.CointegrationButton and
            // FolderItem.EnableMarkerButton. Both refer to the same ButtonItem, so a change made
            // through either is seen through the other.
            LayoutItems.CointegrationButton = levelModes.AutoLevelsMenuItem;
            FolderItem.EnableMarkerButton = levelModes.AutoLevelsMenuItem;
            // The optimized and manual items are published as ExpandButton and CollapseButton
            // respectively.
            FolderItem.ExpandButton = levelModes.OptimizedLevelsMenuItem;
            FolderItem.CollapseButton = levelModes.ManualLevelsMenuItem;

            levelModes.AutoLevelsMenuItem.Click += levelModes.ApplyAutoLevels;
            levelModes.OptimizedLevelsMenuItem.Click += levelModes.ApplyOptimizedLevels;
            levelModes.ManualLevelsMenuItem.Click += levelModes.ApplyManualLevels;

            levelModes.AutoLevelsMenuItem.Image = LoadImage(WatchlistSettingsPanel.GetCachedString(5, null, typeof(OrderConfirmationPanel), 1626914460), brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162287641, 6, null));
            levelModes.AutoLevelsMenuItem.HoverImage = LoadImage(WatchlistSettingsPanel.GetCachedString(0, null, typeof(CommandState), 1626914457), SoundSettingsPanel.DecodeString(6, 683074794, 1L, '\u001E'));
            levelModes.OptimizedLevelsMenuItem.Image = LoadImage(WatchlistSettingsPanel.GetCachedString(2, null, typeof(ChartDialogState2), 1626914459), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775824610, 13L, 0));
            levelModes.OptimizedLevelsMenuItem.HoverImage = LoadImage(WatchlistSettingsPanel.GetCachedString(7, null, typeof(RibbonPeriodHandler), 1626914462), brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(4, null, 352862661, null));
            levelModes.ManualLevelsMenuItem.Image = LoadImage(WatchlistSettingsPanel.GetCachedString(0, null, typeof(ButtonOwnerHolder), 1626914457), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.Ⴅ(1, 13L, 1538806240, 6));
            levelModes.ManualLevelsMenuItem.HoverImage = LoadImage(WatchlistSettingsPanel.GetCachedString(5, null, typeof(HoverPanel), 1626914460), brameDor.Resources.Forms.Ribbon.RibbonOpen.Ⴐ(7, 1269779850, null));

            // A ParameterInputState helper holds the two level inputs and receives their
            // ValueChanged events.
            ParameterInputState levelInputs = new ParameterInputState();
            levelInputs.Owner = this;
            ItemContainer levelInputsContainer = new ItemContainer();
            levelInputsContainer.ItemSpacing = 4;
            // Vertical layout stacks the spacer, the lower input and the upper input top to bottom
            // inside one ribbon group.
            levelInputsContainer.LayoutOrientation = eOrientation.Vertical;

            ItemContainer levelSpacer = new ItemContainer();
            levelSpacer.ItemSpacing = 4;
            // The 100×10 spacer matches the 100-pixel input width and adds a fixed strip above the
            // first input.
            levelSpacer.FixedSize = new Size(100, 10);

            ControlContainerItem lowerLevelItem = new ControlContainerItem();
            ControlContainerItem upperLevelItem = new ControlContainerItem();

            beeUI.beeDoubleInput lowerLevelInput = new beeUI.beeDoubleInput();
            // Range is -10 to 10 with a fixed step of 0.1, because AutoSetIncrement is false.
            // Starting from -2, one step up gives -1.9, and moving from one end of the range to
            // the other takes 200 steps.
            lowerLevelInput.MinValue = -10d;
            lowerLevelInput.MaxValue = 10d;
            lowerLevelInput.Value = -2d;
            lowerLevelInput.AutoSetIncrement = false;
            lowerLevelInput.Increment = 0.1;
            lowerLevelInput.Width = 100;
            // Immediate makes ValueChanged fire as soon as the value changes, so the spread
            // handlers run on every step while the user is editing.
            lowerLevelInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            levelInputs.LowerLevelInput = lowerLevelInput;

            beeUI.beeDoubleInput upperLevelInput = new beeUI.beeDoubleInput();
            upperLevelInput.MinValue = -10d;
            upperLevelInput.MaxValue = 10d;
            // The upper default of 2 mirrors the lower default of -2, and both inputs share the
            // same -10..10 range and 0.1 step. Nothing in this method stops the lower value from
            // being set above the upper one.
            upperLevelInput.Value = 2d;
            upperLevelInput.AutoSetIncrement = false;
            upperLevelInput.Increment = 0.1;
            upperLevelInput.Width = 100;
            upperLevelInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            levelInputs.UpperLevelInput = upperLevelInput;

            // The wrapper items take the inputs as their Control. Only the wrappers, not the
            // inputs themselves, are added to the ribbon container.
            lowerLevelItem.Control = lowerLevelInput;
            upperLevelItem.Control = upperLevelInput;

            // The spacer is added first so it sits at the top of the vertical stack, above the
            // lower then the upper input.
            levelInputsContainer.SubItems.Add(levelSpacer);
            levelInputsContainer.SubItems.Add(lowerLevelItem);
            levelInputsContainer.SubItems.Add(upperLevelItem);
            levelsBar.Items.Add(levelInputsContainer);

            // Other code reads the current thresholds through these FolderItem slots, which hold
            // the input controls themselves rather than copies of their values.
            FolderItem.LowerThresholdInput = lowerLevelInput;
            FolderItem.UpperThresholdInput = upperLevelInput;

            // The handlers are attached after the defaults of -2 and 2 were assigned, so setting
            // those starting values does not call them. The lower input goes to
            // ApplyManualLevelsToSpread and the upper to ApplyManualLevelsFromInputs, which are
            // two different handlers.
            lowerLevelInput.ValueChanged += levelInputs.ApplyManualLevelsToSpread;
            upperLevelInput.ValueChanged += levelInputs.ApplyManualLevelsFromInputs;

            spreadTab.Panel.Controls.Add(levelsBar);
            // The panel must join ribbonControl.Controls to be shown, and the tab must join
            // ribbonControl.Items to appear as a tab header. Both happen only after every bar is
            // built.
            ribbonControl.Controls.Add(spreadTab.Panel);
            ribbonControl.Items.Add(spreadTab);
        }
    }
}
