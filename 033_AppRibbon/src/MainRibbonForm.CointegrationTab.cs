/*
 * Builds one ribbon tab for cointegration work and adds it to the form's ribbon control. The tab
 * holds a docked panel with five ribbon bars, each filled with item containers of buttons,
 * drop-down entries and two numeric inputs. Every top-level button gets text from resource
 * helpers, a Click handler, and a normal and a hover image loaded from files under the
 * application's base directory. Plain commands are wired to methods of this form, while toggles,
 * level-mode buttons and the inputs are wired to small handler objects whose Owner is this form.
 * References to the tab, many items and one bar are stored in ItemRegistry, and the panel and tab
 * join the ribbon control only after every bar is filled.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using brameDor.Resources.Forms.Ribbon;
using beeUI;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Builds everything from scratch with no check for an existing tab, so a second call would
        /// add a second, independent tab with new buttons and new handler objects. ribbonControl
        /// must already exist, because it is dereferenced directly at the end.
        /// </summary>
        private void BuildRibbon16()
        {
            // Read once and reused for every icon path, so images resolve against the
            // application's base directory rather than the process's current working directory,
            // which can differ when the program is started from another folder.
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;

            RibbonTabItem cointegrationTab = new RibbonTabItem();
            cointegrationTab.Text = RibbonOverSpreadView.GetResourceText33();
            cointegrationTab.Style = eDotNetBarStyle.OfficeMobile2014;

            // Fill docking makes the panel take the whole content area below the tab header;
            // assigning it to Panel ties this content to the tab item.
            RibbonPanel cointegrationPanel = new RibbonPanel();
            cointegrationPanel.Dock = DockStyle.Fill;
            cointegrationTab.Panel = cointegrationPanel;
            // Registered before any bar is built; the registry holds this same object, so
            // everything added below is visible through it as well.
            ItemRegistry.CointegrationTab = cointegrationTab;

            // View selection bar
            RibbonBar viewBar = new RibbonBar();
            viewBar.LicenseKey = RibbonNew.DecodeString(10, null, 3, 1391152090);
            viewBar.Text = RibbonOverSpreadView.GetResourceText36();
            // Every bar and container in this method uses a spacing of 4 between its items, giving
            // the tab a uniform look.
            viewBar.ItemSpacing = 4;

            ItemContainer viewContainer = new ItemContainer();
            viewContainer.ItemSpacing = 4;

            ButtonItem viewButton = new ButtonItem();
            viewButton.Text = RibbonOverSpreadView.GetResourceText36();
            viewButton.ImagePosition = eImagePosition.Top;
            // SetAutoExpandOnClick is applied only to the two buttons here that own sub-items:
            // this view button and the pair menu button further down.
            brameDor.frmCalcoliRapidi.SetAutoExpandOnClick<ButtonItem>(viewButton, true, 'Į', 'Ğ');

            // The five view entries are added to the menu in the order 0, 1, 4, 3, 2, so menu
            // position and name suffix differ: the third entry shown is view4Button, which raises
            // OnCointegrationView4Click.
            ButtonItem view0Button = new ButtonItem();
            view0Button.Text = RibbonOverSpreadView.GetResourceText38();
            ButtonItem view1Button = new ButtonItem();
            view1Button.Text = RibbonOverSpreadView.GetResourceText37();
            ButtonItem view4Button = new ButtonItem();
            view4Button.Text = RibbonOverSpreadView.GetResourceText34();
            ButtonItem view3Button = new ButtonItem();
            view3Button.Text = RibbonOverSpreadView.GetResourceText39();
            ButtonItem view2Button = new ButtonItem();
            view2Button.Text = RibbonOverSpreadView.GetResourceText35();

            ButtonItem spreadSettingsButton = new ButtonItem();
            spreadSettingsButton.Text = RibbonOverSpreadView.GetResourceText21();
            spreadSettingsButton.ImagePosition = eImagePosition.Top;

            // The drop-down entries get no image and no ImagePosition; only the top-level buttons
            // show icons above their text.
            viewButton.SubItems.Add(view0Button);
            viewButton.SubItems.Add(view1Button);
            viewButton.SubItems.Add(view4Button);
            viewButton.SubItems.Add(view3Button);
            viewButton.SubItems.Add(view2Button);
            viewContainer.SubItems.Add(viewButton);
            viewContainer.SubItems.Add(spreadSettingsButton);
            viewBar.Items.Add(viewContainer);

            // These entries are locals, so once this method returns, other code can reach them
            // only through these registry slots. The slot names follow the suffixes, not the menu
            // order.
            ItemRegistry.CointegrationView0Button = view0Button;
            ItemRegistry.CointegrationView1Button = view1Button;
            ItemRegistry.CointegrationView4Button = view4Button;
            ItemRegistry.CointegrationView3Button = view3Button;
            ItemRegistry.CointegrationView2Button = view2Button;

            // Handlers are attached after the items are created and placed; each view entry has
            // its own handler method on the form rather than one shared method.
            view0Button.Click += new EventHandler(this.OnCointegrationView0Click);
            view1Button.Click += new EventHandler(this.OnCointegrationView1Click);
            view4Button.Click += new EventHandler(this.OnCointegrationView4Click);
            view3Button.Click += new EventHandler(this.OnCointegrationView3Click);
            view2Button.Click += new EventHandler(this.OnCointegrationView2Click);
            spreadSettingsButton.Click += new EventHandler(this.OnSpreadSettingsClick);

            // Each path is the base directory plus a folder segment and a file name, both returned
            // by helper calls. The normal image and the hover image each get their own pair of
            // segments.
            viewButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(17, 13, 1925662647, 0)), true, 'g', 0);
            viewButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), RibbonOverSpreadWatchlist.DecodeString(96013664, 7, null)), true, 'g', 0);
            spreadSettingsButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), DataFeedGridForm.DecryptString(9, 470644863, 4, 'B')), true, 'g', 0);
            spreadSettingsButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), brameDor.frmCalcoliRapidi.ႣႰ(6, 1569611016, 2)), true, 'g', 0);

            // Pair tools on the same bar
            ItemContainer toolsContainer = new ItemContainer();
            // A second container on the same bar, so these three buttons sit beside the view
            // controls inside viewBar instead of forming a bar of their own.
            toolsContainer.ItemSpacing = 4;

            ButtonItem sidebarExpertButton = new ButtonItem();
            sidebarExpertButton.Text = RibbonOverSpreadView.GetResourceText25();
            sidebarExpertButton.ImagePosition = eImagePosition.Top;

            ButtonItem stockScannerButton = new ButtonItem();
            stockScannerButton.Text = RibbonOverSpreadView.GetResourceText05();
            stockScannerButton.ImagePosition = eImagePosition.Top;

            ButtonItem addPairsButton = new ButtonItem();
            addPairsButton.Text = RibbonOverSpreadView.GetResourceText20();
            addPairsButton.ImagePosition = eImagePosition.Top;

            toolsContainer.SubItems.Add(sidebarExpertButton);
            toolsContainer.SubItems.Add(stockScannerButton);
            toolsContainer.SubItems.Add(addPairsButton);
            viewBar.Items.Add(toolsContainer);

            // All three tool buttons call methods on this form directly; none of them is stored in
            // ItemRegistry.
            sidebarExpertButton.Click += new EventHandler(this.OnSidebarExpertClick);
            stockScannerButton.Click += new EventHandler(this.OnStockScannerClick);
            addPairsButton.Click += new EventHandler(this.OnAddPairsToListClick);

            sidebarExpertButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), brameDor.Resources.UserControls.ctlWelcome.DecodeString(604962632, null, '¤', 5)), true, 'g', 0);
            sidebarExpertButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), RibbonNew.DecodeString(15, null, 1, 1391152212)), true, 'g', 0);
            stockScannerButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214042108, '©', typeof(CacheOwner), 4)), true, 'g', 0);
            stockScannerButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), brameDor.Resources.Forms.frmUIPreview.DecodeString(14, 3, 2, 1081818524)), true, 'g', 0);
            addPairsButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), RibbonOverSpreadWatchlist.DecodeString(96014165, 6, null)), true, 'g', 0);
            addPairsButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), DataFeedGridForm.DecryptString(8, 470645360, 6, 'A')), true, 'g', 0);

            // viewBar is added to the panel only after both of its containers and all images are
            // in place.
            cointegrationTab.Panel.Controls.Add(viewBar);

            // Pair actions bar
            RibbonBar pairBar = new RibbonBar();
            pairBar.LicenseKey = RibbonNew.DecodeString(8, null, 2, 1391152091);
            pairBar.Text = RibbonOverSpreadView.GetResourceText02();
            pairBar.ItemSpacing = 4;

            ItemContainer pairContainer = new ItemContainer();
            pairContainer.ItemSpacing = 4;

            // The pair menu is a drop-down of three commands; only the menu button and the
            // separate sidebarExpertTwoButton carry images.
            ButtonItem pairMenuButton = new ButtonItem();
            pairMenuButton.Text = RibbonOverSpreadView.GetResourceText10();
            pairMenuButton.ImagePosition = eImagePosition.Top;
            brameDor.frmCalcoliRapidi.SetAutoExpandOnClick<ButtonItem>(pairMenuButton, true, '̞', '̮');

            ButtonItem openPairDetailsButton = new ButtonItem();
            openPairDetailsButton.Text = RibbonOverSpreadView.GetResourceText11();
            ButtonItem featureTriggerButton = new ButtonItem();
            featureTriggerButton.Text = RibbonOverSpreadView.GetResourceText13();
            ButtonItem chartRunButton = new ButtonItem();
            chartRunButton.Text = RibbonOverSpreadView.GetResourceText12();

            ButtonItem sidebarExpertTwoButton = new ButtonItem();
            sidebarExpertTwoButton.Text = RibbonOverSpreadView.GetResourceText06();
            sidebarExpertTwoButton.ImagePosition = eImagePosition.Top;

            pairMenuButton.SubItems.Add(openPairDetailsButton);
            pairMenuButton.SubItems.Add(featureTriggerButton);
            pairMenuButton.SubItems.Add(chartRunButton);
            pairContainer.SubItems.Add(pairMenuButton);
            pairContainer.SubItems.Add(sidebarExpertTwoButton);
            pairBar.Items.Add(pairContainer);

            // The three drop-down commands and the standalone button each call their own form
            // method.
            openPairDetailsButton.Click += new EventHandler(this.OnOpenPairDetailsClick);
            featureTriggerButton.Click += new EventHandler(this.OnFeatureTriggerClick);
            chartRunButton.Click += new EventHandler(this.OnChartRunClick);
            sidebarExpertTwoButton.Click += new EventHandler(this.OnSidebarExpertTwoClick);

            pairMenuButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(11, 23, 1925662195, 7)), true, 'g', 0);
            pairMenuButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), RibbonOverSpreadWatchlist.DecodeString(96014259, 0, null)), true, 'g', 0);
            sidebarExpertTwoButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), brameDor.frmCalcoliRapidi.ႣႰ(0, 1569611334, 22)), true, 'g', 0);
            sidebarExpertTwoButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), ThemeSelectorControl.ResolveText('b', 22, 387664399, 6)), true, 'g', 0);

            cointegrationTab.Panel.Controls.Add(pairBar);

            // Alerts bar
            RibbonBar alertsBar = new RibbonBar();
            alertsBar.LicenseKey = RibbonNew.DecodeString(11, null, 5, 1391152092);
            alertsBar.Text = RibbonOverSpreadView.GetResourceText26();
            alertsBar.ItemSpacing = 4;

            // AlertsToggleHandler keeps the alerts button and a back reference to this form. No
            // field of the form holds it; it stays alive because the Click delegate subscribed
            // below references this handler instance.
            AlertsToggleHandler alertsHandler = new AlertsToggleHandler();
            alertsHandler.Owner = this;

            ItemContainer alertsContainer = new ItemContainer();
            alertsContainer.ItemSpacing = 4;

            ButtonItem alertsButton = new ButtonItem();
            alertsButton.Text = RibbonOverSpreadView.GetResourceText01();
            alertsButton.ImagePosition = eImagePosition.Top;
            // The button is stored on the handler first and then read back through
            // alertsHandler.AlertsButton for layout, registration, the event and the images, so
            // the handler and the ribbon refer to the same instance.
            alertsHandler.AlertsButton = alertsButton;

            ButtonItem alertsSecondButton = new ButtonItem();
            alertsSecondButton.Text = RibbonOverSpreadView.GetResourceText16();
            alertsSecondButton.ImagePosition = eImagePosition.Top;
            // ConfigureBaseItem is called on this second alerts button only; no other item in the
            // method receives it.
            RibbonChart.ConfigureBaseItem<BaseItem>(alertsSecondButton, false, 898, '\u03A2');

            alertsContainer.SubItems.Add(alertsHandler.AlertsButton);
            alertsContainer.SubItems.Add(alertsSecondButton);
            alertsBar.Items.Add(alertsContainer);

            ItemRegistry.AlertsButton = alertsHandler.AlertsButton;
            // Click runs the handler's OnAlertsToggled instead of a method on the form, so this
            // toggle's response goes through the object that holds the button.
            alertsHandler.AlertsButton.Click += new EventHandler(alertsHandler.OnAlertsToggled);

            alertsHandler.AlertsButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), SplashForm.DecodeString(11L, 'O', 1, 727893600)), true, 'g', 0);
            alertsHandler.AlertsButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), RibbonOverSpreadWatchlist.DecodeString(96013688, 5, null)), true, 'g', 0);
            alertsSecondButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), DataFeedGridForm.DecryptString(6, 470644892, 4, '\u0008')), true, 'g', 0);
            alertsSecondButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), brameDor.frmCalcoliRapidi.ႣႰ(8, 1569611050, 25)), true, 'g', 0);

            // alertsBar is the only one of the five bars whose reference is stored in
            // ItemRegistry.
            ItemRegistry.AlertsBar = alertsBar;
            cointegrationTab.Panel.Controls.Add(alertsBar);

            // Analysis tools bar
            RibbonBar analysisBar = new RibbonBar();
            analysisBar.LicenseKey = RibbonNew.DecodeString(9, null, 8, 1391152081);
            analysisBar.Text = RibbonOverSpreadView.GetResourceText22();
            analysisBar.ItemSpacing = 4;

            ItemContainer analysisContainer = new ItemContainer();
            analysisContainer.ItemSpacing = 4;

            ButtonItem hedgingSettingsButton = new ButtonItem();
            hedgingSettingsButton.Text = RibbonOverSpreadView.GetResourceText15();
            hedgingSettingsButton.ImagePosition = eImagePosition.Top;

            ButtonItem strategyTradesButton = new ButtonItem();
            strategyTradesButton.Text = RibbonOverSpreadView.GetResourceText08();
            strategyTradesButton.ImagePosition = eImagePosition.Top;

            ButtonItem volatilityConeButton = new ButtonItem();
            volatilityConeButton.Text = RibbonOverSpreadView.GetResourceText19();
            volatilityConeButton.ImagePosition = eImagePosition.Top;

            analysisContainer.SubItems.Add(hedgingSettingsButton);
            analysisContainer.SubItems.Add(strategyTradesButton);
            analysisContainer.SubItems.Add(volatilityConeButton);
            analysisBar.Items.Add(analysisContainer);

            // These three analysis commands call form methods and are not registered in
            // ItemRegistry.
            hedgingSettingsButton.Click += new EventHandler(this.OnHedgingSettingsClick);
            strategyTradesButton.Click += new EventHandler(this.OnStrategyTradesClick);
            volatilityConeButton.Click += new EventHandler(this.OnVolatilityConeClick);

            hedgingSettingsButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), brameDor.frmCalcoliRapidi.ႣႰ(4, 1569610239, 25)), true, 'g', 0);
            hedgingSettingsButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), ThemeSelectorControl.ResolveText('Ì', 4, 387664459, 8)), true, 'g', 0);
            strategyTradesButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), ThemeSelectorControl.ResolveText('ú', 6, 387664248, 5)), true, 'g', 0);
            strategyTradesButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(20, 16, 1925662559, 3)), true, 'g', 0);
            volatilityConeButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), RibbonOverSpreadWatchlist.DecodeString(96013455, 4, null)), true, 'g', 0);
            volatilityConeButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), DataFeedGridForm.DecryptString(13, 470644918, 8, '\u0083')), true, 'g', 0);

            // Crosshair and scanners
            CrosshairHandler crosshairHandler = new CrosshairHandler();
            crosshairHandler.Owner = this;

            ItemContainer crosshairContainer = new ItemContainer();
            crosshairContainer.ItemSpacing = 4;

            ButtonItem crosshairButton = new ButtonItem();
            crosshairButton.Text = RibbonOverSpreadView.GetResourceText04();
            crosshairButton.ImagePosition = eImagePosition.Top;
            crosshairHandler.CrosshairButton = crosshairButton;

            ButtonItem stockScanner2Button = new ButtonItem();
            stockScanner2Button.Text = RibbonOverSpreadView.GetResourceText18();
            stockScanner2Button.ImagePosition = eImagePosition.Top;

            ButtonItem sidebarExpert3Button = new ButtonItem();
            sidebarExpert3Button.Text = RibbonOverSpreadView.GetResourceText17();
            sidebarExpert3Button.ImagePosition = eImagePosition.Top;

            crosshairContainer.SubItems.Add(crosshairHandler.CrosshairButton);
            crosshairContainer.SubItems.Add(stockScanner2Button);
            crosshairContainer.SubItems.Add(sidebarExpert3Button);
            // Goes into analysisBar, not a new bar, so the crosshair and scanner buttons appear
            // next to the analysis buttons.
            analysisBar.Items.Add(crosshairContainer);

            ItemRegistry.CrosshairButton = crosshairHandler.CrosshairButton;
            // The crosshair button's Click goes to the handler, while the two scanner and sidebar
            // buttons beside it call form methods.
            crosshairHandler.CrosshairButton.Click += new EventHandler(crosshairHandler.OnCrosshairToggled);

            stockScanner2Button.Click += new EventHandler(this.OnStockScanner2Click);
            sidebarExpert3Button.Click += new EventHandler(this.OnSidebarExpert3Click);

            crosshairHandler.CrosshairButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961066, null, '\n', 8)), true, 'g', 0);
            crosshairHandler.CrosshairButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), DataFeedGridForm.DecryptString(12, 470645697, 6, '(')), true, 'g', 0);
            stockScanner2Button.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonNew.DecodeString(1, null, 6, 1391152247)), true, 'g', 0);
            stockScanner2Button.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214042006, '\u001A', typeof(RibbonChartImages), 1)), true, 'g', 0);
            sidebarExpert3Button.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961047, null, ':', 5)), true, 'g', 0);
            sidebarExpert3Button.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonNew.DecodeString(12, null, 8, 1391152933)), true, 'g', 0);

            // Linked zoom
            LinkedZoomHandler linkedZoomHandler = new LinkedZoomHandler();
            linkedZoomHandler.Owner = this;

            ItemContainer linkedZoomContainer = new ItemContainer() { ItemSpacing = 4 };

            ButtonItem linkedZoomButton = new ButtonItem();
            linkedZoomButton.Text = RibbonOverSpreadView.GetResourceText07();
            linkedZoomButton.ImagePosition = eImagePosition.Top;
            linkedZoomHandler.LinkedZoomButton = linkedZoomButton;

            linkedZoomContainer.SubItems.Add(linkedZoomHandler.LinkedZoomButton);
            analysisBar.Items.Add(linkedZoomContainer);

            ItemRegistry.LinkedZoomButton = linkedZoomHandler.LinkedZoomButton;
            // As with the alerts and crosshair toggles, the button is registered and its Click
            // goes to the handler's method.
            linkedZoomHandler.LinkedZoomButton.Click += new EventHandler(linkedZoomHandler.OnLinkedZoomToggled);

            linkedZoomHandler.LinkedZoomButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonNew.DecodeString(5, null, 0, 1391152154)), true, 'g', 0);
            linkedZoomHandler.LinkedZoomButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), brameDor.frmCalcoliRapidi.ႣႰ(0, 1569611065, 19)), true, 'g', 0);

            // Added to the panel only after all three of its containers have been filled.
            cointegrationTab.Panel.Controls.Add(analysisBar);

            // Z-score levels bar
            RibbonBar levelsBar = new RibbonBar() { LicenseKey = RibbonNew.DecodeString(11, null, 7, 1391152094), Text = RibbonOverSpreadView.GetResourceText40(), ItemSpacing = 4 };

            // ChartMenuHolder keeps references to all three level-mode buttons, and each button's
            // Click goes to its own holder method: auto, optimized or manual. Handling all three
            // modes in one object lets each handler reach the other two buttons.
            ChartMenuHolder levelsHolder = new ChartMenuHolder();
            levelsHolder.Owner = this;
            ItemContainer levelModeContainer = new ItemContainer() { ItemSpacing = 4 };

            ButtonItem autoLevelsButton = new ButtonItem();
            autoLevelsButton.Text = RibbonOverSpreadView.GetResourceText03();
            autoLevelsButton.ImagePosition = eImagePosition.Top;
            levelsHolder.AutoLevelsButton = autoLevelsButton;

            ButtonItem optimizedLevelsButton = new ButtonItem();
            optimizedLevelsButton.Text = RibbonOverSpreadView.GetResourceText14();
            optimizedLevelsButton.ImagePosition = eImagePosition.Top;
            levelsHolder.OptimizedLevelsButton = optimizedLevelsButton;

            ButtonItem manualLevelsButton = new ButtonItem();
            manualLevelsButton.Text = RibbonOverSpreadView.GetResourceText09();
            manualLevelsButton.ImagePosition = eImagePosition.Top;
            levelsHolder.ManualLevelsButton = manualLevelsButton;

            levelModeContainer.SubItems.Add(levelsHolder.AutoLevelsButton);
            levelModeContainer.SubItems.Add(levelsHolder.OptimizedLevelsButton);
            levelModeContainer.SubItems.Add(levelsHolder.ManualLevelsButton);
            levelsBar.Items.Add(levelModeContainer);

            // The auto button is stored in two places, RibbonState2 and ItemRegistry. Both hold
            // the same instance, so changes made through either one affect the single button on
            // the ribbon.
            RibbonState2.AutoLevelsButton = levelsHolder.AutoLevelsButton;
            ItemRegistry.AutoLevelsButton = levelsHolder.AutoLevelsButton;
            ItemRegistry.OptimizedLevelsButton = levelsHolder.OptimizedLevelsButton;
            ItemRegistry.ManualLevelsButton = levelsHolder.ManualLevelsButton;

            levelsHolder.AutoLevelsButton.Click += new EventHandler(levelsHolder.OnZScoreAutoSelected);
            levelsHolder.OptimizedLevelsButton.Click += new EventHandler(levelsHolder.OnZScoreOptimizedSelected);
            levelsHolder.ManualLevelsButton.Click += new EventHandler(levelsHolder.OnZScoreManualSelected);

            levelsHolder.AutoLevelsButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), ThemeSelectorControl.ResolveText('F', 26, 387664192, 0)), true, 'g', 0);
            levelsHolder.AutoLevelsButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), SplashForm.DecodeString(1L, '\u008A', 0, 727893386)), true, 'g', 0);
            levelsHolder.OptimizedLevelsButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonOverSpreadWatchlist.DecodeString(96013481, 5, null)), true, 'g', 0);
            levelsHolder.OptimizedLevelsButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonNew.DecodeString(15, null, 3, 1391152143)), true, 'g', 0);
            levelsHolder.ManualLevelsButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), brameDor.frmCalcoliRapidi.ႣႰ(8, 1569611072, 27)), true, 'g', 0);
            levelsHolder.ManualLevelsButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), brameDor.Resources.Forms.frmUIPreview.DecodeString(8, 13, 3, 1081818549)), true, 'g', 0);

            // Manual level inputs
            InputMenuHolder inputsHolder = new InputMenuHolder();
            inputsHolder.Owner = this;
            // Vertical orientation stacks the children top to bottom: a 100 by 10 spacer, then the
            // high input, then the low input. The spacer's width of 100 matches the inputs' Width
            // of 100.
            ItemContainer inputsContainer = new ItemContainer() { ItemSpacing = 4, LayoutOrientation = eOrientation.Vertical };
            ItemContainer spacerContainer = new ItemContainer() { ItemSpacing = 4, FixedSize = new Size(100, 10) };

            // ControlContainerItem lets an ordinary control sit among ribbon items; each of these
            // wraps one numeric input below.
            ControlContainerItem highInputItem = new ControlContainerItem();
            ControlContainerItem lowInputItem = new ControlContainerItem();

            // Allowed range is -10 to 10 with a step of 0.1; AutoSetIncrement is false, so the 0.1
            // step stays as set. Starting from -2, one step up gives -1.9, and the full 20-unit
            // range takes 200 steps.
            beeDoubleInput highInput = new beeDoubleInput();
            highInput.MinValue = -10d;
            highInput.MaxValue = 10d;
            highInput.Value = -2d;
            highInput.AutoSetIncrement = false;
            highInput.Increment = 0.1;
            highInput.Width = 100;
            highInput.ValueChangedTrigger = (eTriggerType)2;
            inputsHolder.HighLevelInput = highInput;

            // Same range and step as the high input, but it starts at 2, so one step down gives
            // 1.9 and 80 steps up reach the maximum of 10.
            beeDoubleInput lowInput = new beeDoubleInput();
            lowInput.MinValue = -10d;
            lowInput.MaxValue = 10d;
            lowInput.Value = 2d;
            lowInput.AutoSetIncrement = false;
            lowInput.Increment = 0.1;
            lowInput.Width = 100;
            lowInput.ValueChangedTrigger = (eTriggerType)2;
            inputsHolder.LowLevelInput = lowInput;

            // The inputs are wrapped only after their range, value and width are set.
            highInputItem.Control = inputsHolder.HighLevelInput;
            lowInputItem.Control = inputsHolder.LowLevelInput;

            inputsContainer.SubItems.Add(spacerContainer);
            inputsContainer.SubItems.Add(highInputItem);
            inputsContainer.SubItems.Add(lowInputItem);
            levelsBar.Items.Add(inputsContainer);

            // Registered like the buttons, so other code can read or set both inputs after this
            // method returns.
            ItemRegistry.HighLevelInput = inputsHolder.HighLevelInput;
            ItemRegistry.LowLevelInput = inputsHolder.LowLevelInput;

            // Subscribed after the starting values were assigned, so those assignments do not
            // reach these handlers. Each input has its own holder method: the high input runs
            // OnApplyManualLevels and the low input runs OnApplyManualLevelsFallback.
            inputsHolder.HighLevelInput.ValueChanged += new EventHandler(inputsHolder.OnApplyManualLevels);
            inputsHolder.LowLevelInput.ValueChanged += new EventHandler(inputsHolder.OnApplyManualLevelsFallback);

            cointegrationTab.Panel.Controls.Add(levelsBar);
            // The tab item and its panel are separate objects, so each is added to its own
            // collection: the panel to the ribbon control's Controls and the tab to its Items.
            ribbonControl.Controls.Add(cointegrationTab.Panel);
            // Items.Add appends, so this tab follows any tabs already in the ribbon when this
            // method runs.
            ribbonControl.Items.Add(cointegrationTab);
        }
    }
}
