/*
 * Builds one ribbon tab of the main form and attaches it to the ribbon control. The method creates
 * the tab and its fill-docked panel, asks BuildRibbonTab for a first bar, then builds a fixed
 * series of RibbonBar groups. Each group holds ItemContainer columns of top-imaged ButtonItems
 * whose normal and hover images are loaded from files under one base folder. Many buttons and bars
 * are also stored on BacktestPanel, and four groups pass their clicks to menu-state objects that
 * hold the form as Owner along with their own button references. Only after every item exists does
 * EnableStrategyItems run, and then the panel and tab are added to the ribbon.
 */
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;
using System;
using System.IO;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Each call builds a fresh tab. A second call would add another tab and overwrite every
        /// BacktestPanel reference set here with the new instances.
        /// </summary>
        private void BuildRibbon5()
        {
            #region " TAB "

            // basePath is the folder that every image path below starts from. The `as string` cast
            // yields null instead of throwing when the call returns something other than a string.
            // Path.Combine throws ArgumentNullException on a null segment, so a bad value shows up
            // no later than the first image load.
            string basePath = OrderConfirmationOptions.Ⴗ<AppDomain>(RibbonWindow.ႰႷ(1011, 'Ͼ'), 27, 1) as string;

            // StyleManagerControlled makes the tab follow the DotNetBar style manager instead of a
            // fixed per-item style.
            RibbonTabItem strategyTab = new RibbonTabItem()
            {
                Text = RibbonIcebergStrategyPlanning.ႤႤႳ(),
                Style = eDotNetBarStyle.StyleManagerControlled
            };

            // The tab is published before it has a panel or any bars, so code reading StrategyTab
            // only sees a complete tab once this method has returned.
            BacktestPanel.StrategyTab = strategyTab;
            // Fill docking makes the panel take its parent's whole client area once it is added to
            // the ribbon control at the end.
            RibbonPanel strategyPanel = new RibbonPanel()
            {
                Dock = DockStyle.Fill
            };
            // Every bar below is added through strategyTab.Panel, which is this panel. That link
            // is also how the final step finds the panel to add to the ribbon control.
            strategyTab.Panel = strategyPanel;

            #endregion " TAB "

            // BuildRibbonTab receives the form, the tab, basePath and three flags, and returns a
            // Control. The what-if group is built only when that control is a RibbonBar. For any
            // other result, including null, the pattern match is false and the tab gets no what-if
            // button.
            Control appsControl = BuildRibbonTab(this, strategyTab, basePath, true, false, false);
            if (appsControl is RibbonBar appsBar)
            {
                // Every container and bar in this method uses an ItemSpacing of 4, which keeps the
                // groups evenly spaced.
                ItemContainer appsContainer = new ItemContainer()
                {
                    ItemSpacing = 4
                };

                appsBar.Items.Add(appsContainer);

                #region "Button 1"

                // ImagePosition.Top puts the image above the caption, and every button in this
                // method uses that layout.
                ButtonItem whatIfButton = new ButtonItem()
                {
                    Text = RibbonIcebergStrategyPlanning.ႤႤႼ(),
                    ImagePosition = eImagePosition.Top
                };

                appsContainer.SubItems.Add(whatIfButton);

                // Each image path is basePath joined with two computed segments. Image.FromFile
                // throws if the file is missing or is not a valid image, and that exception
                // propagates out of this method and leaves the tab only partly built. The true
                // argument asks GDI+ to apply the file's embedded color management, and the
                // returned Image keeps its file open until it is disposed.
                whatIfButton.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('J', 869900178, 2), PowerSavingsPanel.DecodeString(25444014, 2, 8, 7)), true);
                // HoverImage is shown in place of Image while the pointer is over the button. It
                // is loaded the same way, so both files must exist.
                whatIfButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('»', 869900178, 2), frmMainImages.Ⴍ(6, 7, 323202311, 22)), true);

                // OpenWhatIfSnapshots is wired only inside this branch, so it can never fire when
                // BuildRibbonTab returned something other than a RibbonBar.
                whatIfButton.Click += new EventHandler(OpenWhatIfSnapshots);

                #endregion "Button 1"
            }

            #region " Workflow "

            // From here on, each RibbonBar is built directly in this method. Each one gets its
            // LicenseKey and caption from calls before any item is added to it.
            RibbonBar workflowBar = new RibbonBar()
            {
                LicenseKey = ResourceLookup.Ⴐ(8, typeof(AlertPanelItem), 3, 1178898575),
                Text = RibbonIcebergStrategyPlanning.ႤႤႨ(),
                ItemSpacing = 4
            };

            // Click logic for this group lives on the state object rather than on the form. The
            // delegate subscribed below references workflowState, so the state object stays
            // reachable for as long as the button keeps that subscription.
            ButtonMenuState workflowState = new ButtonMenuState();
            workflowState.Owner = this;

            ItemContainer workflowContainer = new ItemContainer()
            {
                ItemSpacing = 4
            };

            // The button is stored on the state object first and then read back through
            // ManagerItem for every later step, so the container, BacktestPanel, the images and
            // the handler all refer to the same instance.
            workflowState.ManagerItem = new ButtonItem()
            {
                Text = RibbonIcebergStrategyPlanning.ႤႨႨ(),
                ImagePosition = eImagePosition.Top
            };

            workflowContainer.SubItems.Add(workflowState.ManagerItem);
            workflowBar.Items.Add(workflowContainer);

            // BacktestPanel and workflowState now share this button, so a change made through
            // either one is seen by the other.
            BacktestPanel.WorkflowButton = workflowState.ManagerItem;
            workflowState.ManagerItem.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('\u0011', 869900180, 4), ctlWelcome.Ⴗ(844015376, null, 8, 2)), true);
            workflowState.ManagerItem.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('E', 869900176, 0), RibbonIcebergStrategyHedgingCharts.Ⴀ(12, 7, 1871524851)), true);

            // OnManagerToggled is the only handler on this button, and it runs on workflowState,
            // not on the form.
            workflowState.ManagerItem.Click += new EventHandler(workflowState.OnManagerToggled);

            // Bars are added to the panel in build order: workflow, hedging, refresh, content,
            // tools, actions, and then the two finder bars.
            strategyTab.Panel.Controls.Add(workflowBar);

            #endregion " Workflow "

            #region " Hedging "

            // The hedging group is one container of three buttons. Each button is published on
            // BacktestPanel and wired to a form method.
            RibbonBar hedgingBar = new RibbonBar()
            {
                LicenseKey = ResourceLookup.Ⴐ(13, typeof(RibbonNew), 5, 1178898569),
                Text = RibbonIcebergStrategyPlanning.ႷႭ(),
                ItemSpacing = 4
            };

            ItemContainer hedgingContainer = new ItemContainer()
            {
                ItemSpacing = 4
            };

            ButtonItem hedgeButton = new ButtonItem()
            {
                Text = RibbonIcebergStrategyPlanning.ႤႨႳ(),
                ImagePosition = eImagePosition.Top
            };

            ButtonItem executeButton = new ButtonItem()
            {
                Text = RibbonIcebergStrategyPlanning.ႼႼ(),
                ImagePosition = eImagePosition.Top
            };

            ButtonItem cancelButton = new ButtonItem()
            {
                Text = RibbonIcebergStrategyPlanning.ႼႷ(),
                ImagePosition = eImagePosition.Top
            };

            hedgingContainer.SubItems.Add(hedgeButton);
            hedgingContainer.SubItems.Add(executeButton);
            hedgingContainer.SubItems.Add(cancelButton);
            hedgingBar.Items.Add(hedgingContainer);

            // These references are stored before images and handlers are set. Because they are the
            // same objects, everything assigned afterwards is also visible through BacktestPanel.
            BacktestPanel.HedgeButton = hedgeButton;
            BacktestPanel.ExecuteButton = executeButton;
            BacktestPanel.CancelButton = cancelButton;

            // Every button gets a normal and a hover image, six loads for this group. Any one
            // failing stops the group before its handlers are attached.
            hedgeButton.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('°', 869900180, 4), ctlWelcome.Ⴗ(844015238, null, 7, 11)), true);
            hedgeButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('Ê', 869900180, 4), frmOptimizeParameter.Ⴓ(265560487, null, 6)), true);
            executeButton.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('Â', 869900177, 1), frmMain.Ⴍ('@', 869898271, 7)), true);
            executeButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('Ê', 869900184, 8), frmMainImages.ႰႰ(5, 1137878852, null)), true);
            cancelButton.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('V', 869900176, 0), ResourceLookup.Ⴐ(9, typeof(BacktestRibbonState), 8, 1178900456)), true);
            cancelButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('í', 869900183, 7), ctlWelcome.Ⴗ(844015208, null, 2, 2)), true);

            // All three handlers are form methods, not state-object methods. Writing `this.` on
            // two of them changes nothing.
            hedgeButton.Click += new EventHandler(ApplyContextRho);
            executeButton.Click += new EventHandler(this.ApplyWatchlistSigma);
            cancelButton.Click += new EventHandler(this.ApplyToolbarTau);

            strategyTab.Panel.Controls.Add(hedgingBar);

            #endregion " Hedging "

            #region " Refresh "

            // The refresh group follows the hedging pattern with two buttons: both are published
            // on BacktestPanel and both are wired to form methods.
            RibbonBar refreshBar = new RibbonBar()
            {
                LicenseKey = ResourceLookup.Ⴐ(15, typeof(RibbonIcebergStrategyVolatilityCone), 0, 1178898572),
                Text = RibbonIcebergStrategyPlanning.ႼႣ(),
                ItemSpacing = 4
            };

            ItemContainer refreshContainer = new ItemContainer()
            {
                ItemSpacing = 4
            };

            ButtonItem refreshButton = new ButtonItem()
            {
                Text = RibbonIcebergStrategyPlanning.ႷႰ(),
                ImagePosition = eImagePosition.Top
            };

            ButtonItem clearButton = new ButtonItem()
            {
                Text = RibbonIcebergStrategyPlanning.ႷႣ(),
                ImagePosition = eImagePosition.Top
            };

            refreshContainer.SubItems.Add(refreshButton);
            refreshContainer.SubItems.Add(clearButton);
            refreshBar.Items.Add(refreshContainer);

            // These assignments happen before the images load, so BacktestPanel holds the buttons
            // even if a later FromFile call throws.
            BacktestPanel.RefreshButton = refreshButton;
            BacktestPanel.ClearButton = clearButton;

            refreshButton.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('2', 869900183, 7), PowerSavingsPanel.DecodeString(25444099, 7, 10, 7)), true);
            refreshButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('l', 869900181, 5), frmMainImages.Ⴍ(8, 9, 323202736, 27)), true);
            clearButton.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('\u0002', 869900179, 3), RibbonWindow.Ⴍ(typeof(HedgeOptionsHandlers), 2043846398, 2)), true);
            clearButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('"', 869900184, 8), RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964984, 6, '9')), true);

            // Both handlers belong to the form. Neither button has a state object.
            refreshButton.Click += new EventHandler(this.ApplyHedgingSettings);
            clearButton.Click += new EventHandler(this.ApplyStrategyActionTwo);

            strategyTab.Panel.Controls.Add(refreshBar);

            #endregion " Refresh "

            #region " Content "

            // The content bar holds two containers, each paired with its own state object. It is
            // the only bar here whose buttons are split between two state classes.
            RibbonBar contentBar = new RibbonBar()
            {
                LicenseKey = ResourceLookup.Ⴐ(1, typeof(ButtonIconKey.BoundValueBinder), 2, 1178898574),
                Text = RibbonIcebergStrategyPlanning.ႤႨႼ(),
                ItemSpacing = 4
            };

            // OverviewMenuState follows the same pattern as ButtonMenuState: the form goes in
            // Owner, three buttons are stored on it, and each button is wired to a handler on the
            // state object itself.
            OverviewMenuState overviewState = new OverviewMenuState();
            overviewState.Owner = this;

            ItemContainer overviewContainer = new ItemContainer()
            {
                ItemSpacing = 4
            };

            // This item starts hidden, so the container first shows only the second and third
            // buttons. Its click handler is still subscribed below.
            overviewState.FirstPaletteItem = new ButtonItem()
            {
                Text = RibbonIcebergStrategyPlanning.ႤႤႤ(),
                ImagePosition = eImagePosition.Top,
                Visible = false
            };

            overviewState.SecondPaletteItem = new ButtonItem()
            {
                Text = RibbonIcebergStrategyPlanning.ႤႤႰ(),
                ImagePosition = eImagePosition.Top
            };

            overviewState.ThirdPaletteItem = new ButtonItem()
            {
                Text = RibbonIcebergStrategyPlanning.ႤႨႤ(),
                ImagePosition = eImagePosition.Top
            };

            // Items are added in first, second, third order, which fixes their order inside the
            // container whatever their visibility.
            overviewContainer.SubItems.Add(overviewState.FirstPaletteItem);
            overviewContainer.SubItems.Add(overviewState.SecondPaletteItem);
            overviewContainer.SubItems.Add(overviewState.ThirdPaletteItem);
            contentBar.Items.Add(overviewContainer);

            // BacktestPanel reaches these items under its own property names. The hidden first
            // item is the one exposed as ExportButton.
            BacktestPanel.ExportButton = overviewState.FirstPaletteItem;
            BacktestPanel.ReloadButton = overviewState.SecondPaletteItem;
            BacktestPanel.SaveButton = overviewState.ThirdPaletteItem;

            overviewState.SecondPaletteItem.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('\u000B', 869900180, 4), PowerSavingsPanel.DecodeString(25444114, 14, 12, 8)), true);
            overviewState.SecondPaletteItem.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('\u0013', 869900178, 2), frmMainImages.ႰႰ(8, 1137878876, null)), true);
            overviewState.ThirdPaletteItem.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('\u0084', 869900178, 2), RibbonWindow.Ⴍ(typeof(frmDatafeedConnectionLost), 2043844705, 7)), true);
            overviewState.ThirdPaletteItem.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('ç', 869900181, 5), ctlWelcome.Ⴗ(844015219, null, 4, 6)), true);

            // Each handler is bound to overviewState, so a click reaches the form only through the
            // state object's Owner.
            overviewState.FirstPaletteItem.Click += new EventHandler(overviewState.OnFirstPaletteClick);
            overviewState.SecondPaletteItem.Click += new EventHandler(overviewState.OnSecondPaletteClick);
            overviewState.ThirdPaletteItem.Click += new EventHandler(overviewState.OnThirdPaletteClick);

            // HelpMenuState fills the second container of the same bar. Its item properties are
            // named Fourth, Fifth and Ninth, and those names are used as they stand.
            HelpMenuState helpState = new HelpMenuState();
            helpState.Owner = this;

            ItemContainer helpContainer = new ItemContainer()
            {
                ItemSpacing = 4
            };

            helpState.FourthPaletteItem = new ButtonItem()
            {
                Text = RibbonIcebergStrategyPlanning.ႼႤ(),
                ImagePosition = eImagePosition.Top
            };

            helpState.FifthPaletteItem = new ButtonItem()
            {
                Text = RibbonIcebergStrategyPlanning.ႷႤ(),
                ImagePosition = eImagePosition.Top
            };

            helpState.NinthPaletteItem = new ButtonItem()
            {
                Text = RibbonIcebergStrategyPlanning.ႤႨႠ(),
                ImagePosition = eImagePosition.Top
            };

            // This container is added to contentBar after overviewContainer, so it appears second
            // within the bar.
            helpContainer.SubItems.Add(helpState.FourthPaletteItem);
            helpContainer.SubItems.Add(helpState.FifthPaletteItem);
            helpContainer.SubItems.Add(helpState.NinthPaletteItem);
            contentBar.Items.Add(helpContainer);

            BacktestPanel.OpenButton = helpState.FourthPaletteItem;
            BacktestPanel.ApplyButton = helpState.FifthPaletteItem;
            BacktestPanel.ResetButton = helpState.NinthPaletteItem;

            // All three help items get both images, six file loads that depend on basePath just
            // like the loads above.
            helpState.FourthPaletteItem.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('3', 869900178, 2), ctlWelcome.Ⴗ(844015195, null, 6, 8)), true);
            helpState.FourthPaletteItem.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('\u000B', 869900183, 7), RibbonIcebergStrategyHedgingCharts.Ⴀ(29, 1, 1871524779)), true);
            helpState.FifthPaletteItem.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('R', 869900184, 8), frmMain.Ⴍ('Ô', 869898240, 6)), true);
            helpState.FifthPaletteItem.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('\u008F', 869900183, 7), frmMainImages.Ⴍ(8, 12, 323202721, 26)), true);
            helpState.NinthPaletteItem.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('X', 869900182, 6), ResourceLookup.Ⴐ(14, typeof(AnalysisRibbonState), 1, 1178900233)), true);
            helpState.NinthPaletteItem.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('R', 869900184, 8), RibbonIcebergStrategyVolatilitySmile.Ⴓ(493965287, 3, '\u0002')), true);

            helpState.FourthPaletteItem.Click += new EventHandler(helpState.OnFourthPaletteClick);
            helpState.FifthPaletteItem.Click += new EventHandler(helpState.OnFifthPaletteClick);
            helpState.NinthPaletteItem.Click += new EventHandler(helpState.OnNinthPaletteClick);

            // Publishing the whole bar lets code holding BacktestPanel reach both containers, not
            // just the single buttons stored above.
            BacktestPanel.ContentRibbonBar = contentBar;
            strategyTab.Panel.Controls.Add(contentBar);

            #endregion " Content "

            #region " Tools "

            // The tools group repeats the state-object pattern with ChartMenuState and three
            // buttons in one container.
            RibbonBar toolsBar = new RibbonBar()
            {
                LicenseKey = ResourceLookup.Ⴐ(5, typeof(ChartOpener), 3, 1178898575),
                Text = RibbonIcebergStrategyPlanning.ႤႨႰ(),
                ItemSpacing = 4
            };

            // Owner is set before the items exist. The handlers wired below read it only when a
            // click happens, after this method has finished.
            ChartMenuState chartMenuState = new ChartMenuState();
            chartMenuState.Owner = this;

            ItemContainer toolsContainer = new ItemContainer()
            {
                ItemSpacing = 4
            };

            chartMenuState.SixthPaletteItem = new ButtonItem()
            {
                Text = RibbonIcebergStrategyPlanning.ႤႨႭ(),
                ImagePosition = eImagePosition.Top
            };

            chartMenuState.SeventhPaletteItem = new ButtonItem()
            {
                Text = RibbonIcebergStrategyPlanning.ႤႭႨ(),
                ImagePosition = eImagePosition.Top
            };

            chartMenuState.EighthPaletteItem = new ButtonItem()
            {
                Text = RibbonIcebergStrategyPlanning.ႤႨႣ(),
                ImagePosition = eImagePosition.Top
            };

            toolsContainer.SubItems.Add(chartMenuState.SixthPaletteItem);
            toolsContainer.SubItems.Add(chartMenuState.SeventhPaletteItem);
            toolsContainer.SubItems.Add(chartMenuState.EighthPaletteItem);
            toolsBar.Items.Add(toolsContainer);

            // The Sixth, Seventh and Eighth items are published as HelpButton, PrintButton and
            // CloseButton, so code working through BacktestPanel uses those names for them.
            BacktestPanel.HelpButton = chartMenuState.SixthPaletteItem;
            BacktestPanel.PrintButton = chartMenuState.SeventhPaletteItem;
            BacktestPanel.CloseButton = chartMenuState.EighthPaletteItem;

            chartMenuState.SixthPaletteItem.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('®', 869900178, 2), frmOptimizeParameter.Ⴓ(265560469, null, 6)), true);
            chartMenuState.SixthPaletteItem.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('º', 869900179, 3), PowerSavingsPanel.DecodeString(25444150, 0, 9, 3)), true);
            chartMenuState.SeventhPaletteItem.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('X', 869900181, 5), frmMainImages.ႰႰ(4, 1137878900, null)), true);
            chartMenuState.SeventhPaletteItem.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('\u0003', 869900183, 7), RibbonWindow.Ⴍ(typeof(DataManagerRef), 2043844749, 8)), true);
            chartMenuState.EighthPaletteItem.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('>', 869900180, 4), ctlWelcome.Ⴗ(844015161, null, 1, 10)), true);
            chartMenuState.EighthPaletteItem.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('\t', 869900181, 5), RibbonIcebergStrategyHedgingCharts.Ⴀ(30, 8, 1871524738)), true);

            // Like the other state-object groups, the handlers run on chartMenuState, not on the
            // form.
            chartMenuState.SixthPaletteItem.Click += new EventHandler(chartMenuState.OnSixthPaletteClick);
            chartMenuState.SeventhPaletteItem.Click += new EventHandler(chartMenuState.OnSeventhPaletteClick);
            chartMenuState.EighthPaletteItem.Click += new EventHandler(chartMenuState.OnEighthPaletteClick);

            // Only the bar is published here in addition to the three buttons. The actions and
            // content bars are published the same way.
            BacktestPanel.ToolsRibbonBar = toolsBar;
            strategyTab.Panel.Controls.Add(toolsBar);

            #endregion " Tools "

            #region " Actions "

            // The actions bar holds two containers, three buttons and then two. All five are wired
            // to form methods, and none is stored on BacktestPanel individually.
            RibbonBar actionBar = new RibbonBar()
            {
                LicenseKey = ResourceLookup.Ⴐ(6, typeof(MainRibbonForm.RibbonState), 5, 1178898569),
                Text = RibbonIcebergStrategyPlanning.ႤႤႣ(),
                ItemSpacing = 4
            };

            ItemContainer layoutContainer = new ItemContainer()
            {
                ItemSpacing = 4
            };

            ButtonItem layoutButton = new ButtonItem()
            {
                Text = RibbonIcebergStrategyPlanning.ႼႰ(),
                ImagePosition = eImagePosition.Top
            };

            ButtonItem feedButtonA = new ButtonItem()
            {
                Text = RibbonIcebergStrategyPlanning.ႷႷ(),
                ImagePosition = eImagePosition.Top
            };

            ButtonItem feedButtonB = new ButtonItem()
            {
                Text = RibbonIcebergStrategyPlanning.ႤႤႠ(),
                ImagePosition = eImagePosition.Top
            };

            layoutContainer.SubItems.Add(layoutButton);
            layoutContainer.SubItems.Add(feedButtonA);
            layoutContainer.SubItems.Add(feedButtonB);
            actionBar.Items.Add(layoutContainer);

            // Images for the first container are loaded before the second container is even
            // created, so a failing load here means feedContainer never gets built.
            layoutButton.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('L', 869900182, 6), ctlWelcome.Ⴗ(844015131, null, 3, 3)), true);
            layoutButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('\u00AD', 869900183, 7), frmOptimizeParameter.Ⴓ(265560182, null, 7)), true);
            feedButtonA.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('¶', 869900178, 2), frmMain.Ⴍ('\u0003', 869898339, 5)), true);
            feedButtonA.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('\u0010', 869900179, 3), frmMainImages.ႰႰ(1, 1137878800, null)), true);
            feedButtonB.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('%', 869900184, 8), ResourceLookup.Ⴐ(5, typeof(RibbonIcebergStrategyVegaInOut), 2, 1178900264)), true);
            feedButtonB.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('Ý', 869900178, 2), ctlWelcome.Ⴗ(844015101, null, 5, 7)), true);

            // Each feed button has its own handler, so the three feeds are never chosen by a
            // shared method or by a parameter.
            layoutButton.Click += new EventHandler(this.ApplyLayoutUpsilon);
            feedButtonA.Click += new EventHandler(this.ConnectDataFeedA);
            feedButtonB.Click += new EventHandler(ConnectDataFeedB);

            // A second container in the same bar starts a new column of buttons next to the first.
            ItemContainer feedContainer = new ItemContainer()
            {
                ItemSpacing = 4
            };

            ButtonItem feedButtonC = new ButtonItem()
            {
                Text = RibbonIcebergStrategyPlanning.ႤႨႷ(),
                ImagePosition = eImagePosition.Top
            };

            ButtonItem layoutPhiButton = new ButtonItem()
            {
                Text = RibbonIcebergStrategyPlanning.ႤႨႥ(),
                ImagePosition = eImagePosition.Top
            };

            feedContainer.SubItems.Add(feedButtonC);
            feedContainer.SubItems.Add(layoutPhiButton);
            actionBar.Items.Add(feedContainer);

            // Like every other load, these depend on basePath and on the files existing.
            feedButtonC.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('\u001A', 869900183, 7), frmMainImages.Ⴍ(7, 11, 323202707, 24)), true);
            feedButtonC.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('K', 869900181, 5), RibbonWindow.Ⴍ(typeof(ChartTabPanel), 2043844765, 6)), true);
            layoutPhiButton.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('2', 869900176, 0), RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964317, 6, 'º')), true);
            layoutPhiButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('^', 869900178, 2), RibbonIcebergStrategyHedgingCharts.Ⴀ(26, 4, 1871524707)), true);

            // Handlers can be attached after the container has already joined the bar, because
            // subscriptions only take effect on a later click.
            feedButtonC.Click += new EventHandler(ConnectDataFeedC);
            layoutPhiButton.Click += new EventHandler(ApplyLayoutPhi);

            // ActionRibbonBar gives BacktestPanel the whole bar, which is its only way to reach
            // these five buttons.
            BacktestPanel.ActionRibbonBar = actionBar;
            strategyTab.Panel.Controls.Add(actionBar);

            #endregion " Actions "

            #region " Finder "

            // Each finder gets its own single-button bar instead of sharing one. Neither the bars
            // nor their buttons are stored on BacktestPanel.
            RibbonBar finderChiBar = new RibbonBar()
            {
                LicenseKey = ResourceLookup.Ⴐ(11, typeof(ReportPanel), 0, 1178898572),
                Text = RibbonIcebergStrategyPlanning.ႤႭႤ(),
                ItemSpacing = 4
            };

            ItemContainer finderChiContainer = new ItemContainer()
            {
                ItemSpacing = 4
            };

            ButtonItem finderChiButton = new ButtonItem()
            {
                Text = RibbonIcebergStrategyPlanning.ႤႤႭ(),
                ImagePosition = eImagePosition.Top
            };

            finderChiContainer.SubItems.Add(finderChiButton);
            finderChiBar.Items.Add(finderChiContainer);

            finderChiButton.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('y', 869900183, 7), ctlWelcome.Ⴗ(844015559, null, 7, 1)), true);
            finderChiButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('¥', 869900180, 4), frmOptimizeParameter.Ⴓ(265560618, null, 8)), true);

            // The bar is added to the panel right after its button is wired and before the second
            // finder bar is created, which keeps the two in that order.
            finderChiButton.Click += new EventHandler(OpenFinderChi);
            strategyTab.Panel.Controls.Add(finderChiBar);

            // The second finder bar mirrors the first: one container, one button, two images and
            // one form handler.
            RibbonBar finderPsiBar = new RibbonBar()
            {
                LicenseKey = ResourceLookup.Ⴐ(9, typeof(UpdateChecker.FetchWorker), 5, 1178898569),
                Text = RibbonIcebergStrategyPlanning.ႤႤႥ(),
                ItemSpacing = 4
            };

            ItemContainer finderPsiContainer = new ItemContainer()
            {
                ItemSpacing = 4
            };

            ButtonItem finderPsiButton = new ButtonItem()
            {
                Text = RibbonIcebergStrategyPlanning.ႤႤႷ(),
                ImagePosition = eImagePosition.Top
            };

            finderPsiContainer.SubItems.Add(finderPsiButton);
            finderPsiBar.Items.Add(finderPsiContainer);

            finderPsiButton.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('©', 869900177, 1), RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964324, 1, 'Õ')), true);
            finderPsiButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('\u0016', 869900180, 4), RibbonIcebergStrategyHedgingCharts.Ⴀ(31, 8, 1871524686)), true);

            // This is the last handler wired in the method, and the bar added next is the last
            // control on the panel.
            finderPsiButton.Click += new EventHandler(OpenFinderPsi);
            strategyTab.Panel.Controls.Add(finderPsiBar);

            #endregion " Finder "

            // This call comes only after every item above has been created and published, and
            // before the tab is attached. It is invoked directly in event-handler form, with a
            // null sender and EventArgs.Empty.
            EnableStrategyItems(null, EventArgs.Empty);

            // The panel becomes a child control of the ribbon control, and the tab joins its item
            // list. strategyTab.Panel is the panel set at the start, now holding every bar built
            // here.
            ribbonControl.RibbonControl2.Controls.Add(strategyTab.Panel);
            ribbonControl.RibbonControl2.Items.Add(strategyTab);
        }
    }
}
