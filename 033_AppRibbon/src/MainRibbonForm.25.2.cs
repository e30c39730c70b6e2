/*
 * Builds one ribbon tab for the main form and registers it with ribbonControl.ႷႥ. The image base
 * path is resolved once, then a tab with a fill-docked panel is created, and a series of
 * RibbonBars is added to that panel. Some bars come from the shared helpers BuildRibbonBar and
 * CreateRibbonBar, and the rest are built inline. The inline bars are ItemContainers of
 * ButtonItems, each with text from RibbonIcebergStrategyGeneral accessors, normal and hover images
 * loaded from files under ribbonPath, and Click handlers. References to the tab and to several
 * bars and buttons are stored in ButtonRow, and the two hedge buttons send their clicks to a
 * separate HedgeButtonHandlers object.
 */
namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Builds the tab, its bars and buttons, and stores references in ButtonRow; the tab
        /// reaches the ribbon only at the very end, so an exception anywhere earlier leaves it
        /// unregistered.
        /// </summary>
        private void BuildRibbon18()
        {
            // The call's result is cast with as, so ribbonPath is null rather than an exception
            // when the result is not a string. A null would first reach BuildRibbonBar below and
            // then make Path.Combine throw ArgumentNullException at the first image load.
            string ribbonPath = WatchlistSettingsPanel.ႰႼ<System.AppDomain>(TextBuilder.ႠႤ('͙', 853), 'Ϗ', 933) as string;

            DevComponents.DotNetBar.RibbonTabItem ribbonTab = new DevComponents.DotNetBar.RibbonTabItem();
            ribbonTab.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႨႥ();
            ribbonTab.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            // The tab is published in ButtonRow before anything is built on it, so
            // ButtonRow.MainTab is already set when the helper calls below receive ButtonRow or
            // the tab.
            ButtonRow.MainTab = ribbonTab;
            DevComponents.DotNetBar.RibbonPanel ribbonPanel = new DevComponents.DotNetBar.RibbonPanel();
            ribbonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            // The panel is attached before the first BuildRibbonBar call and before any
            // Controls.Add, because every later step reaches the panel through ribbonTab.Panel.
            ribbonTab.Panel = ribbonPanel;
            // First bar-building step; this overload takes three flags and returns nothing, unlike
            // the out overload used near the end.
            BuildRibbonBar(this, ribbonTab, ribbonPath, true, true, true);

            // First inline bar; its LicenseKey, Text and ItemSpacing follow the same pattern as
            // the basket, export, hedge and plugins bars below.
            DevComponents.DotNetBar.RibbonBar ribbonBar = new DevComponents.DotNetBar.RibbonBar();
            ribbonBar.LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(20, 5, 182111299, null);
            ribbonBar.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႭႥ();
            ribbonBar.ItemSpacing = 4;

            // One container holds the images button and the two drop-down menu buttons side by
            // side, with the same spacing of 4 as the bar.
            DevComponents.DotNetBar.ItemContainer itemContainer = new DevComponents.DotNetBar.ItemContainer();
            itemContainer.ItemSpacing = 4;
            DevComponents.DotNetBar.ButtonItem imagesButton = new DevComponents.DotNetBar.ButtonItem();
            imagesButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႥႭ();
            imagesButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

            DevComponents.DotNetBar.ButtonItem toolsMenuButton = new DevComponents.DotNetBar.ButtonItem();
            toolsMenuButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႣႷ();
            toolsMenuButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            // The tools menu button is passed, with a flag and two numbers, to a helper after its
            // text and image position are set.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴅ<DevComponents.DotNetBar.ButtonItem>(toolsMenuButton, true, 767, 729);

            DevComponents.DotNetBar.ButtonItem strategyMenuButton = new DevComponents.DotNetBar.ButtonItem();
            strategyMenuButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႤႳ();
            strategyMenuButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴅ<DevComponents.DotNetBar.ButtonItem>(strategyMenuButton, true, 609, 583);
            // The strategy menu button goes through a second helper as a BaseItem, together with a
            // value taken from RibbonHelp.
            brameDor.Resources.UserControls.DataManager.ႠႳ<DevComponents.DotNetBar.BaseItem>(strategyMenuButton, brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴀ(945, 929), 644, 'ʿ');

            // Adding order sets the left-to-right order of the three buttons in the container.
            itemContainer.SubItems.Add(imagesButton);
            itemContainer.SubItems.Add(toolsMenuButton);
            itemContainer.SubItems.Add(strategyMenuButton);

            // Every image path joins three segments: ribbonPath, a middle segment and a file name.
            // Image.FromFile throws FileNotFoundException for a missing file, and the file stays
            // locked while the Image object lives. The true argument asks GDI+ to apply colour
            // management embedded in the file.
            imagesButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(1, null, 826341458, 6L), brameDor.Resources.Forms.frmMain_it.DecodeString(1083113205, 7, 8)), true);
            // Each button gets a second file for HoverImage, so every button reads two image files
            // from disk while the tab is built.
            imagesButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(3, null, 826341456, 12L), brameDor.Resources.Forms.frmUIPreview.Ⴍ(4, null, 1354106653)), true);
            toolsMenuButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341463, 3L), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(1, null, 826342464, 4L)), true);
            toolsMenuButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(7, null, 826341460, 4L), ResourceLookup.ႷႥ('\u001E', 144713364, null, 4)), true);
            strategyMenuButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(2, null, 826341457, 9L), brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(4, 9, 2046529417, 10)), true);
            strategyMenuButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(6, null, 826341461, 10L), brameDor.Resources.Forms.frmMain_it.DecodeString(1083113110, 3, 4)), true);

            // The container is added to the bar only after all three buttons and their images are
            // in place.
            ribbonBar.Items.Add(itemContainer);

            // These two items become the drop-down entries of toolsMenuButton; they get no image
            // and show only text.
            DevComponents.DotNetBar.ButtonItem toolsTwoButton = new DevComponents.DotNetBar.ButtonItem();
            toolsTwoButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႣႥ();
            DevComponents.DotNetBar.ButtonItem splashButton = new DevComponents.DotNetBar.ButtonItem();
            splashButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႣႠ();
            // The splash entry is passed to a RibbonOrderManager helper with a flag and two
            // numbers before it is added to the menu.
            brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴜ<DevComponents.DotNetBar.BaseItem>(splashButton, true, 935, 956);
            toolsMenuButton.SubItems.Add(toolsTwoButton);
            toolsMenuButton.SubItems.Add(splashButton);

            // Five text-only entries for the strategy drop-down, added below in the order they are
            // created.
            DevComponents.DotNetBar.ButtonItem splashTwoButton = new DevComponents.DotNetBar.ButtonItem();
            splashTwoButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႼႠ();
            DevComponents.DotNetBar.ButtonItem chartTwoButton = new DevComponents.DotNetBar.ButtonItem();
            chartTwoButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႼႷ();
            DevComponents.DotNetBar.ButtonItem removeTwoButton = new DevComponents.DotNetBar.ButtonItem();
            removeTwoButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႭႣ();
            DevComponents.DotNetBar.ButtonItem removeThreeButton = new DevComponents.DotNetBar.ButtonItem();
            removeThreeButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႤႰ();
            DevComponents.DotNetBar.ButtonItem toolsThreeButton = new DevComponents.DotNetBar.ButtonItem();
            toolsThreeButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႰႼ();
            strategyMenuButton.SubItems.Add(splashTwoButton);
            strategyMenuButton.SubItems.Add(chartTwoButton);
            strategyMenuButton.SubItems.Add(removeTwoButton);
            strategyMenuButton.SubItems.Add(removeThreeButton);
            strategyMenuButton.SubItems.Add(toolsThreeButton);

            // Handlers are wired to the images button and to the menu entries. The two menu
            // buttons themselves get no Click handler here, so clicking them only opens their
            // drop-downs unless a helper above attaches one.
            imagesButton.Click += new System.EventHandler(OnStrategyImagesClick);
            toolsTwoButton.Click += new System.EventHandler(OnStrategyToolsTwoClick);
            splashButton.Click += new System.EventHandler(OnStrategySplashClick);
            splashTwoButton.Click += new System.EventHandler(OnStrategySplashTwoClick);
            chartTwoButton.Click += new System.EventHandler(OnStrategyChartTwoClick);
            removeTwoButton.Click += new System.EventHandler(OnStrategyRemoveTwoClick);
            removeThreeButton.Click += new System.EventHandler(OnStrategyRemoveThreeClick);
            toolsThreeButton.Click += new System.EventHandler(OnStrategyToolsThreeClick);

            // The welcome button sits in its own container inside the same ribbonBar, so it shows
            // as a second group next to the first three buttons.
            DevComponents.DotNetBar.ItemContainer welcomeContainer = new DevComponents.DotNetBar.ItemContainer();
            welcomeContainer.ItemSpacing = 4;
            DevComponents.DotNetBar.ButtonItem welcomeButton = new DevComponents.DotNetBar.ButtonItem();
            welcomeButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႭႰ();
            welcomeButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            welcomeContainer.SubItems.Add(welcomeButton);
            ribbonBar.Items.Add(welcomeContainer);
            welcomeButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(0, null, 826341459, 13L), brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(0, 2, 2046529509, 12)), true);
            welcomeButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(1, null, 826341458, 6L), brameDor.Resources.Forms.frmMain_it.DecodeString(1083113128, 4, 1)), true);
            welcomeButton.Click += new System.EventHandler(OnStrategyWelcomeClick);
            // Only now is the fully populated first inline bar added to the tab's panel.
            ribbonTab.Panel.Controls.Add(ribbonBar);

            // CreateRibbonBar also receives ButtonRow itself, and its returned bar is kept in
            // ButtonRow.ChainRibbonBar for later use.
            ButtonRow.ChainRibbonBar = CreateRibbonBar(this, ribbonTab, ribbonPath, true, true, ButtonRow);

            // Basket bar; unlike the other inline bars it is passed as a Control to a
            // RibbonIcebergStrategyComparison helper with a false flag and two character and
            // number arguments.
            DevComponents.DotNetBar.RibbonBar basketBar = new DevComponents.DotNetBar.RibbonBar();
            basketBar.LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(30, 5, 182111299, null);
            basketBar.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႨႠ();
            basketBar.ItemSpacing = 4;
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴅ<System.Windows.Forms.Control>(basketBar, false, 'Ø', 208);

            // The four basket buttons share one container and all place their image above the
            // text.
            DevComponents.DotNetBar.ItemContainer basketContainer = new DevComponents.DotNetBar.ItemContainer();
            basketContainer.ItemSpacing = 4;
            DevComponents.DotNetBar.ButtonItem ribbonAltButton = new DevComponents.DotNetBar.ButtonItem();
            ribbonAltButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႭႠ();
            ribbonAltButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            DevComponents.DotNetBar.ButtonItem analysisTwoButton = new DevComponents.DotNetBar.ButtonItem();
            analysisTwoButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႭႨ();
            analysisTwoButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            DevComponents.DotNetBar.ButtonItem removeFourButton = new DevComponents.DotNetBar.ButtonItem();
            removeFourButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႭႳ();
            removeFourButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            DevComponents.DotNetBar.ButtonItem optionsTwoButton = new DevComponents.DotNetBar.ButtonItem();
            optionsTwoButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႰႣ();
            optionsTwoButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            basketContainer.SubItems.Add(ribbonAltButton);
            basketContainer.SubItems.Add(analysisTwoButton);
            basketContainer.SubItems.Add(removeFourButton);
            basketContainer.SubItems.Add(optionsTwoButton);
            basketBar.Items.Add(basketContainer);

            // As above, each basket button loads a normal and a hover image from ribbonPath; any
            // missing file aborts the whole build at that point.
            ribbonAltButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341463, 13L), OrderConfirmationPanel.DecodeString(1955390329, 3, 3L, 7)), true);
            ribbonAltButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(1, null, 826341458, 5L), FeedConnection.DecodeString(307718497, null, 7)), true);
            analysisTwoButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341463, 4L), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(1, 4, 182110632, null)), true);
            analysisTwoButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(5, null, 826341462, 5L), brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45598633, null, 8)), true);
            removeFourButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341463, 10L), brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(0, 1596270160, 14)), true);
            removeFourButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(8, null, 826341467, 8L), OrderConfirmationPanel.DecodeString(1955390289, 7, 11L, 12)), true);
            optionsTwoButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341463, 12L), brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45598593, null, 3)), true);
            optionsTwoButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(6, null, 826341461, 1L), brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(6, 1596270223, 1)), true);

            // Each basket button gets its own handler on this form.
            ribbonAltButton.Click += new System.EventHandler(OnStrategyRibbonAltClick);
            analysisTwoButton.Click += new System.EventHandler(OnStrategyAnalysisTwoClick);
            removeFourButton.Click += new System.EventHandler(OnStrategyRemoveFourClick);
            optionsTwoButton.Click += new System.EventHandler(OnStrategyOptionsTwoClick);

            // The removeFour button and the basket bar are published in ButtonRow so other code
            // can reach them after this method returns.
            ButtonRow.OptionsItem = removeFourButton;
            ButtonRow.BasketRibbonBar = basketBar;
            ribbonTab.Panel.Controls.Add(basketBar);

            // Object initializers give the same LicenseKey, Text and ItemSpacing setup as the
            // longer style above. The bar and its only button both take their text from the same
            // accessor ႤႣႭ, so they show identical text.
            DevComponents.DotNetBar.RibbonBar exportBar = new DevComponents.DotNetBar.RibbonBar() { LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(22, 4, 182111298, null), Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႣႭ(), ItemSpacing = 4 };
            DevComponents.DotNetBar.ItemContainer exportContainer = new DevComponents.DotNetBar.ItemContainer() { ItemSpacing = 4 };
            DevComponents.DotNetBar.ButtonItem volatilityThreeButton = new DevComponents.DotNetBar.ButtonItem();
            volatilityThreeButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႣႭ();
            volatilityThreeButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            exportContainer.SubItems.Add(volatilityThreeButton);
            exportBar.Items.Add(exportContainer);
            volatilityThreeButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341463, 10L), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(6, 3, 182110793, null)), true);
            volatilityThreeButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(3, null, 826341456, 5L), brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45598568, null, 4)), true);
            volatilityThreeButton.Click += new System.EventHandler(OnStrategyVolatilityThreeClick);
            // The single export button is stored in ButtonRow.ExportItem before its bar is added
            // to the panel.
            ButtonRow.ExportItem = volatilityThreeButton;
            ribbonTab.Panel.Controls.Add(exportBar);

            // Hedge bar; its two buttons are held by a HedgeButtonHandlers instance instead of
            // local variables alone.
            DevComponents.DotNetBar.RibbonBar hedgeBar = new DevComponents.DotNetBar.RibbonBar() { LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(26, 3, 182111301, null), Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႼႤ(), ItemSpacing = 4 };
            // Owner is set to this form right after construction, before any button is attached,
            // so the object already refers to the form when the handlers are wired.
            HedgeButtonHandlers hedgeHandlers = new HedgeButtonHandlers();
            hedgeHandlers.Owner = this;
            DevComponents.DotNetBar.ItemContainer hedgeContainer = new DevComponents.DotNetBar.ItemContainer() { ItemSpacing = 4 };
            DevComponents.DotNetBar.ButtonItem deltaHedgeButton = new DevComponents.DotNetBar.ButtonItem();
            deltaHedgeButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႤႣ();
            deltaHedgeButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            // The button is stored in hedgeHandlers first and then read back through
            // DeltaHedgeItem and GlobalHedgeItem for every later step, so both names point to the
            // same objects.
            hedgeHandlers.DeltaHedgeItem = deltaHedgeButton;
            DevComponents.DotNetBar.ButtonItem globalHedgeButton = new DevComponents.DotNetBar.ButtonItem();
            globalHedgeButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႤႭ();
            globalHedgeButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            hedgeHandlers.GlobalHedgeItem = globalHedgeButton;
            hedgeContainer.SubItems.Add(hedgeHandlers.DeltaHedgeItem);
            hedgeContainer.SubItems.Add(hedgeHandlers.GlobalHedgeItem);
            hedgeBar.Items.Add(hedgeContainer);
            hedgeHandlers.DeltaHedgeItem.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(8, null, 826341467, 14L), brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(4, 12, 2046529380, 6)), true);
            hedgeHandlers.DeltaHedgeItem.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(7, null, 826341460, 13L), brameDor.Resources.Forms.frmMain_it.DecodeString(1083113084, 11, 5)), true);
            hedgeHandlers.GlobalHedgeItem.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(1, null, 826341458, 6L), brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(5, 6, 2046529481, 10)), true);
            hedgeHandlers.GlobalHedgeItem.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(0, null, 826341459, 0L), FeedConnection.DecodeString(307718484, null, 5)), true);
            // The same two hedge buttons are also published in ButtonRow as ResetButton and
            // AltResetItem, so ButtonRow and hedgeHandlers share them.
            ButtonRow.ResetButton = hedgeHandlers.DeltaHedgeItem;
            ButtonRow.AltResetItem = hedgeHandlers.GlobalHedgeItem;
            // Click is bound to instance methods of hedgeHandlers. The delegates keep that object
            // alive for as long as the buttons hold them, even though no local reference survives
            // the method.
            hedgeHandlers.DeltaHedgeItem.Click += new System.EventHandler(hedgeHandlers.OnHedgeCheckedChanged);
            hedgeHandlers.GlobalHedgeItem.Click += new System.EventHandler(hedgeHandlers.OnEnabledChanged);
            ribbonTab.Panel.Controls.Add(hedgeBar);

            // Plugins bar with a single button, built in the same way as the export bar.
            DevComponents.DotNetBar.RibbonBar pluginsBar = new DevComponents.DotNetBar.RibbonBar() { LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(25, 4, 182111298, null), Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႭႷ(), ItemSpacing = 4 };
            DevComponents.DotNetBar.ItemContainer pluginsContainer = new DevComponents.DotNetBar.ItemContainer() { ItemSpacing = 4 };
            DevComponents.DotNetBar.ButtonItem pluginsButton = new DevComponents.DotNetBar.ButtonItem();
            pluginsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႼႣ();
            pluginsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            pluginsContainer.SubItems.Add(pluginsButton);
            pluginsBar.Items.Add(pluginsContainer);
            // The plugins button loads its two images just like the others, then gets its Click
            // handler and is added to the panel.
            pluginsButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(5, null, 826341462, 12L), OrderConfirmationPanel.DecodeString(1955390408, 7, 3L, 31)), true);
            pluginsButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(ribbonPath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(2, null, 826341457, 1L), FeedConnection.DecodeString(307718186, null, 6)), true);
            pluginsButton.Click += new System.EventHandler(OnStrategyPluginsClick);
            ribbonTab.Panel.Controls.Add(pluginsBar);

            // This overload writes its two out results straight into ButtonRow.PrimaryItem and
            // ButtonRow.PauseButton, so both are set once the call returns. Any earlier value in
            // those fields is overwritten.
            BuildRibbonBar(this, ribbonTab, ribbonPath, true, true, true, out ButtonRow.PrimaryItem, true, out ButtonRow.PauseButton);

            // Registration comes last, after every bar and ButtonRow reference exists: the panel
            // goes into Controls and the tab into Items of the same ribbonControl.ႷႥ member.
            ribbonControl.ႷႥ.Controls.Add(ribbonTab.Panel);
            ribbonControl.ႷႥ.Items.Add(ribbonTab);
        }
    }
}
