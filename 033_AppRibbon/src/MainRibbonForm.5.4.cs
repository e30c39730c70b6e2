/*
 * Builds one ribbon tab for the main form at runtime and adds it to ribbonControl. The tab has a
 * single docked panel that holds six RibbonBars: chart, data feed, studies, navigator, tools and
 * signals. Each bar holds ItemContainers of ButtonItems whose Click events go to handlers declared
 * elsewhere in this partial class. Most images are loaded from files under one folder through a
 * local lambda, while the navigator arrows come from RibbonChartImages. Some items are stored on
 * ToolbarView so other code can reach them later, and study, drawing and periodicity items carry a
 * value in Tag for their handlers to read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using brameDor;
using brameDor.Forms;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms.Ribbon;
using DataFeed;
using DevComponents.DotNetBar;
using STOCKCHARTXLib;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Builds the whole tab in one pass, creating items first and attaching each finished bar
        /// to the tab panel. The tab itself reaches ribbonControl only in the last two statements,
        /// so an exception partway through (for example a missing image file) leaves the tab out of
        /// the ribbon. The ToolbarView references assigned before the failure stay set. Calling
        /// this a second time adds a second tab and replaces every ToolbarView reference with the
        /// new items.
        /// </summary>
        private void BuildRibbon()
        {
            // The image root folder is read once and captured by loadImage below. If the stored
            // value is not a string, the as cast yields null, and every loadImage call then throws
            // ArgumentNullException from Path.Combine.
            string imageFolder = MainWindowWorkspace.GetDomainValue<AppDomain>(RibbonIcebergStrategyVegaInOut.DecodeText(496, 436), 680, 'ʮ') as string;
            // Builds the path as root folder, subfolder, file and loads it with embedded color
            // management turned on. Image.FromFile throws if the file is missing or is not a valid
            // image, and it keeps the file open for as long as the Image is alive.
            Func<string, string, Image> loadImage = (folder, file) => Image.FromFile(Path.Combine(imageFolder, folder, file), true);

            // The tab and its panel are created first because every bar below is added to
            // chartTab.Panel.
            RibbonTabItem chartTab = new RibbonTabItem();
            chartTab.Text = RibbonChart.ChartTabText();
            chartTab.Style = (eDotNetBarStyle)9;
            // Publishes the tab through ToolbarView before any content exists, so code reading it
            // during construction sees an empty panel.
            ToolbarView.ChartTab = chartTab;
            RibbonPanel tabPanel = new RibbonPanel();
            tabPanel.Dock = DockStyle.Fill;
            chartTab.Panel = tabPanel;

            // Chart bar
            RibbonBar chartBar = new RibbonBar();
            // Each RibbonBar gets its LicenseKey from a helper call with its own arguments. The
            // data feed and navigator bars pass identical arguments.
            chartBar.LicenseKey = RibbonWatchlist.DecodeText(1162288596, 4, null);
            chartBar.Text = RibbonChart.ChartTabText();
            chartBar.ItemSpacing = 4;
            ItemContainer chartContainer = new ItemContainer();
            chartContainer.ItemSpacing = 4;
            // Because AutoExpandOnClick is set, clicking the button opens its three sub items.
            // This button has no Click handler of its own.
            ButtonItem chartMenu = new ButtonItem();
            chartMenu.Text = RibbonChart.ChartTabText();
            chartMenu.AutoExpandOnClick = true;
            chartMenu.ImagePosition = eImagePosition.Top;
            ButtonItem settingsItem = new ButtonItem();
            settingsItem.Text = RibbonChart.SettingsText();
            ButtonItem startupChecksItem = new ButtonItem();
            startupChecksItem.Text = RibbonChart.StartupChecksText();
            ButtonItem aboutChartItem = new ButtonItem();
            aboutChartItem.Text = RibbonChart.AboutChartText();
            // Each sub item of the chart menu is wired to its own handler, so no handler needs to
            // check which item was clicked.
            settingsItem.Click += ShowSettingsDialog;
            startupChecksItem.Click += RunStartupChecks;
            aboutChartItem.Click += ShowAboutForChart;
            chartMenu.SubItems.Add(settingsItem);
            chartMenu.SubItems.Add(startupChecksItem);
            chartMenu.SubItems.Add(aboutChartItem);
            chartContainer.SubItems.Add(chartMenu);
            chartBar.Items.Add(chartContainer);
            // Image and HoverImage are separate files. For each, the first argument names the
            // subfolder and the second names the file inside it. Images are set after the item
            // tree is built, and the bar is added to the panel only after both loads succeed.
            chartMenu.Image = loadImage(WatchlistSettingsPanel.GetCachedString(7, null, typeof(BacktestGridView.ColumnId), 1626914462), CtlSettingsSpeech.DecodeText(775825471, 15L, 8));
            chartMenu.HoverImage = loadImage(WatchlistSettingsPanel.GetCachedString(0, null, typeof(ChartIconKeys), 1626914457), WatchlistSettingsPanel.GetCachedString(4, null, typeof(EmptyHelper), 1626914153));
            // The bar becomes visible in the tab only from this point. Bars are added to the panel
            // in the order chart, data feed, studies, navigator, tools, signals.
            chartTab.Panel.Controls.Add(chartBar);

            // Data feed bar
            RibbonBar dataFeedBar = new RibbonBar();
            dataFeedBar.LicenseKey = RibbonWatchlist.DecodeText(1162288593, 1, null);
            dataFeedBar.Text = RibbonChart.DataFeedBarText();
            dataFeedBar.ItemSpacing = 4;
            ItemContainer dataFeedContainer = new ItemContainer();
            dataFeedContainer.ItemSpacing = 4;
            // aboutVersionItem and connectDataFeedItem are plain buttons that run a handler
            // directly. messagesMenu is a drop-down that only opens its two sub items.
            ButtonItem aboutVersionItem = new ButtonItem();
            aboutVersionItem.Text = RibbonChart.AboutVersionText();
            aboutVersionItem.ImagePosition = eImagePosition.Top;
            ButtonItem connectDataFeedItem = new ButtonItem();
            connectDataFeedItem.Text = RibbonChart.ConnectDataFeedText();
            connectDataFeedItem.ImagePosition = eImagePosition.Top;
            ButtonItem messagesMenu = new ButtonItem();
            messagesMenu.Text = RibbonChart.MessagesMenuText();
            messagesMenu.ImagePosition = eImagePosition.Top;
            messagesMenu.AutoExpandOnClick = true;
            // Items inside drop-downs put the image on the Left so they read as menu rows.
            // Top-level buttons put it on Top.
            ButtonItem aboutVersionBItem = new ButtonItem();
            aboutVersionBItem.Text = RibbonChart.AboutVersionBText();
            aboutVersionBItem.ImagePosition = eImagePosition.Left;
            ButtonItem settingsMessagesItem = new ButtonItem();
            settingsMessagesItem.Text = RibbonChart.SettingsMessagesText();
            settingsMessagesItem.ImagePosition = eImagePosition.Left;
            aboutVersionItem.Click += ShowAboutVersion;
            connectDataFeedItem.Click += ConnectDataFeedA;
            aboutVersionBItem.Click += ShowAboutVersionB;
            settingsMessagesItem.Click += ShowSettingsMessagesChart;
            messagesMenu.SubItems.Add(aboutVersionBItem);
            messagesMenu.SubItems.Add(settingsMessagesItem);
            dataFeedContainer.SubItems.Add(aboutVersionItem);
            dataFeedContainer.SubItems.Add(connectDataFeedItem);
            dataFeedContainer.SubItems.Add(messagesMenu);
            dataFeedBar.Items.Add(dataFeedContainer);
            aboutVersionItem.Image = loadImage(WatchlistSettingsPanel.GetCachedString(5, null, typeof(SidePanel), 1626914460), RibbonWatchlist.DecodeText(1162287488, 1, null));
            aboutVersionItem.HoverImage = loadImage(WatchlistSettingsPanel.GetCachedString(2, null, typeof(ParametersContext), 1626914459), RibbonIcebergStrategyVolatilityCone.DecodeText(0, 655005840, null, null));
            connectDataFeedItem.Image = loadImage(WatchlistSettingsPanel.GetCachedString(5, null, typeof(RibbonPeriodHandler), 1626914460), WatchlistSettingsPanel.GetCachedString(8, null, typeof(ButtonIconResources), 1626914051));
            connectDataFeedItem.HoverImage = loadImage(WatchlistSettingsPanel.GetCachedString(8, null, typeof(SearchResultsHandler), 1626914449), RibbonIcebergStrategyWhatIf.DecodeText(5, 6L, 1538806620, 31));
            messagesMenu.Image = loadImage(WatchlistSettingsPanel.GetCachedString(4, null, typeof(OpenFileKeys), 1626914461), RibbonWatchlist.DecodeText(1162287447, 7, null));
            messagesMenu.HoverImage = loadImage(WatchlistSettingsPanel.GetCachedString(7, null, typeof(ExpiryDisplayItem), 1626914462), RibbonIcebergStrategyVolatilityCone.DecodeText(3, 655005880, null, null));
            // ToolbarView keeps the direct connect button and the settings item from inside the
            // messages drop-down. Other code can reach them, for example to change their state,
            // without walking the item tree.
            ToolbarView.ConnectDataFeedButton = connectDataFeedItem;
            ToolbarView.SettingsMessagesButton = settingsMessagesItem;

            // A second container in the same data feed bar, so this bar shows two groups: the
            // three buttons above, then this drop-down.
            ItemContainer dataFeedMenuContainer = new ItemContainer();
            dataFeedMenuContainer.ItemSpacing = 4;
            ButtonItem dataFeedMenu = new ButtonItem();
            dataFeedMenu.Text = RibbonChart.DataFeedMenuText();
            dataFeedMenu.ImagePosition = eImagePosition.Top;
            dataFeedMenu.AutoExpandOnClick = true;
            ButtonItem connectDataFeedBItem = new ButtonItem();
            connectDataFeedBItem.Text = RibbonChart.ConnectDataFeedBText();
            ButtonItem aboutVersionCItem = new ButtonItem();
            aboutVersionCItem.Text = RibbonChart.AboutVersionCText();
            ButtonItem volatilitySkewItem = new ButtonItem();
            volatilitySkewItem.Text = RibbonChart.VolatilitySkewText();
            // Three different handlers, so each choice in the data feed menu is dispatched by
            // handler rather than by Tag.
            connectDataFeedBItem.Click += ConnectDataFeedB;
            aboutVersionCItem.Click += ShowAboutVersionC;
            volatilitySkewItem.Click += ShowVolatilitySkewChart;
            dataFeedMenu.SubItems.Add(connectDataFeedBItem);
            dataFeedMenu.SubItems.Add(aboutVersionCItem);
            dataFeedMenu.SubItems.Add(volatilitySkewItem);
            dataFeedMenuContainer.SubItems.Add(dataFeedMenu);
            // Added to dataFeedBar, not to a new bar, so it appears after dataFeedContainer inside
            // the same bar.
            dataFeedBar.Items.Add(dataFeedMenuContainer);
            dataFeedMenu.Image = loadImage(WatchlistSettingsPanel.GetCachedString(0, null, typeof(ByteTables), 1626914457), RibbonOpen.DecodeText(2, 1269780199, null));
            dataFeedMenu.HoverImage = loadImage(WatchlistSettingsPanel.GetCachedString(1, null, typeof(ByteTable.ItemImageSet), 1626914456), SoundSettingsPanel.DecodeString(4, 683073599, 4L, 'o'));
            chartTab.Panel.Controls.Add(dataFeedBar);

            // Studies bar
            RibbonBar studiesBar = new RibbonBar();
            studiesBar.LicenseKey = RibbonWatchlist.DecodeText(1162288600, 8, null);
            studiesBar.Text = RibbonChart.StudiesBarText();
            studiesBar.ItemSpacing = 4;
            ItemContainer studiesContainer = new ItemContainer();
            studiesContainer.ItemSpacing = 4;
            ButtonItem defaultSettingsMenu = new ButtonItem();
            defaultSettingsMenu.Text = RibbonChart.DefaultSettingsMenuText();
            defaultSettingsMenu.AutoExpandOnClick = true;
            defaultSettingsMenu.ImagePosition = eImagePosition.Top;
            ButtonItem defaultSettingsItem = new ButtonItem();
            defaultSettingsItem.Text = RibbonChart.DefaultSettingsText();
            defaultSettingsItem.ImagePosition = eImagePosition.Left;
            // Tags here are plain ints (1 and 2), unlike the enum-typed Tags further down. A
            // handler reading Tag must cast to int.
            defaultSettingsItem.Tag = 1;
            ButtonItem defaultSettingsSecondItem = new ButtonItem();
            defaultSettingsSecondItem.Text = RibbonChart.DefaultSettingsSecondText();
            defaultSettingsSecondItem.ImagePosition = eImagePosition.Left;
            defaultSettingsSecondItem.Tag = 2;

            // The studies drop-down nests five sub-menus (drawing objects and four line-study
            // groups) and then two plain items. Each sub-menu also sets AutoExpandOnClick, so
            // hovering or clicking opens the next level.
            ButtonItem studiesMenu = new ButtonItem();
            studiesMenu.Text = RibbonChart.StudiesMenuText();
            studiesMenu.AutoExpandOnClick = true;
            studiesMenu.ImagePosition = eImagePosition.Top;
            ButtonItem drawingObjectsMenu = new ButtonItem();
            drawingObjectsMenu.Text = RibbonChart.DrawingObjectsText();
            drawingObjectsMenu.ImagePosition = eImagePosition.Left;
            drawingObjectsMenu.AutoExpandOnClick = true;
            ButtonItem lineStudiesMenu = new ButtonItem();
            lineStudiesMenu.Text = RibbonChart.LineStudiesText();
            lineStudiesMenu.ImagePosition = eImagePosition.Left;
            lineStudiesMenu.AutoExpandOnClick = true;
            ButtonItem lineStudiesSecondMenu = new ButtonItem();
            lineStudiesSecondMenu.Text = RibbonChart.LineStudiesSecondText();
            lineStudiesSecondMenu.ImagePosition = eImagePosition.Left;
            lineStudiesSecondMenu.AutoExpandOnClick = true;
            ButtonItem lineStudiesThirdMenu = new ButtonItem();
            lineStudiesThirdMenu.Text = RibbonChart.LineStudiesThirdText();
            lineStudiesThirdMenu.ImagePosition = eImagePosition.Left;
            lineStudiesThirdMenu.AutoExpandOnClick = true;
            ButtonItem lineStudiesFourthMenu = new ButtonItem();
            lineStudiesFourthMenu.Text = RibbonChart.LineStudiesFourthText();
            lineStudiesFourthMenu.ImagePosition = eImagePosition.Left;
            lineStudiesFourthMenu.AutoExpandOnClick = true;
            ButtonItem volatilitySkewBItem = new ButtonItem();
            volatilitySkewBItem.Text = RibbonChart.VolatilitySkewBText();
            volatilitySkewBItem.ImagePosition = eImagePosition.Left;
            // BeginGroup draws a separator before this item inside studiesMenu.
            // settingsMessagesFifthItem sets it too, so the two closing items form their own
            // group.
            volatilitySkewBItem.BeginGroup = true;

            ButtonItem optimizeParametersItem = new ButtonItem();
            optimizeParametersItem.Text = RibbonChart.OptimizeParametersText();
            optimizeParametersItem.ImagePosition = eImagePosition.Left;
            optimizeParametersItem.Tag = (ObjectType)8;
            ButtonItem settingsMessagesBItem = new ButtonItem();
            settingsMessagesBItem.Text = RibbonChart.SettingsMessagesBText();
            settingsMessagesBItem.ImagePosition = eImagePosition.Left;
            settingsMessagesBItem.Tag = (ObjectType)9;
            ButtonItem signalChartItem = new ButtonItem();
            signalChartItem.Text = RibbonChart.SignalChartText();
            signalChartItem.ImagePosition = eImagePosition.Left;
            signalChartItem.Tag = (ObjectType)10;
            ButtonItem brokerChartItem = new ButtonItem();
            brokerChartItem.Text = RibbonChart.BrokerChartText();
            brokerChartItem.ImagePosition = eImagePosition.Left;
            brokerChartItem.BeginGroup = true;
            // brokerChartItem starts a separate group within the drawing objects menu and carries
            // its own ObjectType value.
            brokerChartItem.Tag = (ObjectType)504;

            ButtonItem aboutVersionDItem = new ButtonItem();
            aboutVersionDItem.Text = RibbonChart.AboutVersionDText();
            aboutVersionDItem.ImagePosition = eImagePosition.Left;
            aboutVersionDItem.Tag = (StudyType)14;
            ButtonItem connectDataFeedCItem = new ButtonItem();
            connectDataFeedCItem.Text = RibbonChart.ConnectDataFeedCText();
            connectDataFeedCItem.ImagePosition = eImagePosition.Left;
            connectDataFeedCItem.Tag = (StudyType)15;
            ButtonItem skewAnalysisItem = new ButtonItem();
            skewAnalysisItem.Text = RibbonChart.SkewAnalysisText();
            skewAnalysisItem.ImagePosition = eImagePosition.Left;
            skewAnalysisItem.Tag = (StudyType)2;
            ButtonItem messagesSettingsItem = new ButtonItem();
            messagesSettingsItem.Text = RibbonChart.MessagesSettingsText();
            messagesSettingsItem.ImagePosition = eImagePosition.Left;
            messagesSettingsItem.Tag = (StudyType)16;
            ButtonItem optimizeParameterItem = new ButtonItem();
            optimizeParameterItem.Text = RibbonChart.OptimizeParameterText();
            optimizeParameterItem.ImagePosition = eImagePosition.Left;
            optimizeParameterItem.Tag = (StudyType)14;
            ButtonItem skewRealTimeItem = new ButtonItem();
            skewRealTimeItem.Text = RibbonChart.SkewRealTimeText();
            skewRealTimeItem.ImagePosition = eImagePosition.Left;
            skewRealTimeItem.Tag = (StudyType)0;
            ButtonItem settingsMessagesSecondItem = new ButtonItem();
            settingsMessagesSecondItem.Text = RibbonChart.SettingsMessagesSecondText();
            settingsMessagesSecondItem.ImagePosition = eImagePosition.Left;
            settingsMessagesSecondItem.Tag = (StudyType)1;
            ButtonItem settingsMessagesThirdItem = new ButtonItem();
            settingsMessagesThirdItem.Text = RibbonChart.SettingsMessagesThirdText();
            settingsMessagesThirdItem.ImagePosition = eImagePosition.Left;
            settingsMessagesThirdItem.Tag = (StudyType)13;
            ButtonItem simpleGridAnalysisItem = new ButtonItem();
            simpleGridAnalysisItem.Text = RibbonChart.SimpleGridAnalysisText();
            simpleGridAnalysisItem.ImagePosition = eImagePosition.Left;
            simpleGridAnalysisItem.Tag = (StudyType)3;
            ButtonItem chartSignalItem = new ButtonItem();
            chartSignalItem.Text = RibbonChart.ChartSignalText();
            chartSignalItem.ImagePosition = eImagePosition.Left;
            chartSignalItem.Tag = (StudyType)4;
            ButtonItem brokerFirstItem = new ButtonItem();
            brokerFirstItem.Text = RibbonChart.BrokerFirstText();
            brokerFirstItem.ImagePosition = eImagePosition.Left;
            brokerFirstItem.Tag = (StudyType)9;
            ButtonItem realTimeImpliedItem = new ButtonItem();
            realTimeImpliedItem.Text = RibbonChart.RealTimeImpliedText();
            realTimeImpliedItem.ImagePosition = eImagePosition.Left;
            realTimeImpliedItem.Tag = (StudyType)10;
            ButtonItem connectDataFeedDItem = new ButtonItem();
            connectDataFeedDItem.Text = RibbonChart.ConnectDataFeedDText();
            connectDataFeedDItem.ImagePosition = eImagePosition.Left;
            connectDataFeedDItem.Tag = (StudyType)11;
            ButtonItem brokerSecondItem = new ButtonItem();
            brokerSecondItem.Text = RibbonChart.BrokerSecondText();
            brokerSecondItem.ImagePosition = eImagePosition.Left;
            brokerSecondItem.Tag = (StudyType)12;
            ButtonItem realTimeImpliedSecondItem = new ButtonItem();
            realTimeImpliedSecondItem.Text = RibbonChart.RealTimeImpliedSecondText();
            realTimeImpliedSecondItem.ImagePosition = eImagePosition.Left;
            realTimeImpliedSecondItem.Tag = (StudyType)5;
            ButtonItem sidebarStrategyItem = new ButtonItem();
            sidebarStrategyItem.Text = RibbonChart.SidebarStrategyText();
            sidebarStrategyItem.ImagePosition = eImagePosition.Left;
            sidebarStrategyItem.Tag = (StudyType)6;
            ButtonItem settingsMessagesFourthItem = new ButtonItem();
            settingsMessagesFourthItem.Text = RibbonChart.SettingsMessagesFourthText();
            settingsMessagesFourthItem.ImagePosition = eImagePosition.Left;
            settingsMessagesFourthItem.Tag = (StudyType)8;
            ButtonItem skewThirdItem = new ButtonItem();
            skewThirdItem.Text = RibbonChart.SkewThirdText();
            skewThirdItem.ImagePosition = eImagePosition.Left;
            skewThirdItem.Tag = (StudyType)7;
            ButtonItem settingsMessagesFifthItem = new ButtonItem();
            settingsMessagesFifthItem.Text = RibbonChart.SettingsMessagesFifthText();
            settingsMessagesFifthItem.ImagePosition = eImagePosition.Left;
            // The only studies item here with neither an enum Tag nor a sub-menu. It gets its own
            // handler and begins a new group.
            settingsMessagesFifthItem.BeginGroup = true;

            // The periodicity drop-down is filled by the loop below rather than by hand-written
            // items.
            ButtonItem periodicityMenu = new ButtonItem();
            periodicityMenu.Text = RibbonChart.PeriodicityMenuText();
            periodicityMenu.AutoExpandOnClick = true;
            periodicityMenu.ImagePosition = eImagePosition.Top;

            // The list order is the menu order: five minute settings, three hour settings, then
            // day, week and month. That is eleven items in total.
            List<PeriodicityPair> periodicities = new List<PeriodicityPair>
            {
                new PeriodicityPair(Periodicity.Minute, 1),
                new PeriodicityPair(Periodicity.Minute, 5),
                new PeriodicityPair(Periodicity.Minute, 10),
                new PeriodicityPair(Periodicity.Minute, 15),
                new PeriodicityPair(Periodicity.Minute, 30),
                new PeriodicityPair(Periodicity.Hour, 1),
                new PeriodicityPair(Periodicity.Hour, 2),
                new PeriodicityPair(Periodicity.Hour, 4),
                new PeriodicityPair(Periodicity.Day, 1),
                new PeriodicityPair(Periodicity.Week, 1),
                new PeriodicityPair(Periodicity.Month, 1)
            };
            // Each pair gets its own ChartTitleHandler instance holding the form and that pair.
            // One shared OnChartTitleClick method can then act on the right pair without
            // inspecting the sender. For example, the sixth pass creates a handler for (Hour, 1)
            // and wires it to the sixth menu item.
            foreach (PeriodicityPair current in periodicities)
            {
                ChartTitleHandler periodicityHandler = new ChartTitleHandler();
                periodicityHandler.Form = this;
                periodicityHandler.CurrentPair = current;
                ButtonItem periodicityItem = new ButtonItem();
                // The label comes from PeriodicityPair.ToString(), so changing that method changes
                // the menu text.
                periodicityItem.Text = periodicityHandler.CurrentPair.ToString();
                periodicityItem.ImagePosition = eImagePosition.Left;
                // The pair is also put in Tag, so code that only has the ButtonItem can still read
                // which periodicity it stands for.
                periodicityItem.Tag = periodicityHandler.CurrentPair;
                periodicityItem.Click += periodicityHandler.OnChartTitleClick;
                periodicityMenu.SubItems.Add(periodicityItem);
            }

            // All studies-bar handlers are attached in one block, after every item exists and
            // before the tree is assembled. defaultSettingsSecondItem and the five nested
            // sub-menus get no handler here.
            defaultSettingsItem.Click += ShowDefaultSettings;
            volatilitySkewBItem.Click += ShowVolatilitySkewChartB;
            optimizeParametersItem.Click += OptimizeParametersChart;
            settingsMessagesBItem.Click += ShowSettingsMessagesChartB;
            signalChartItem.Click += ShowSignalChart;
            brokerChartItem.Click += ShowBrokerChart;
            aboutVersionDItem.Click += ShowAboutVersionD;
            connectDataFeedCItem.Click += ConnectDataFeedC;
            skewAnalysisItem.Click += OnSkewAnalysisClick;
            messagesSettingsItem.Click += OnMessagesSettingsClick;
            optimizeParameterItem.Click += OnOptimizeParameterClick;
            skewRealTimeItem.Click += OnSkewRealTimeClick;
            settingsMessagesSecondItem.Click += OnSettingsMessagesSecondClick;
            settingsMessagesThirdItem.Click += OnSettingsMessagesThirdClick;
            simpleGridAnalysisItem.Click += OnSimpleGridAnalysisClick;
            chartSignalItem.Click += OnChartSignalClick;
            brokerFirstItem.Click += OnBrokerClickFirst;
            realTimeImpliedItem.Click += OnRealTimeImpliedClick;
            connectDataFeedDItem.Click += OnConnectDataFeedClick;
            brokerSecondItem.Click += OnBrokerClickSecond;
            realTimeImpliedSecondItem.Click += OnRealTimeImpliedSecondClick;
            sidebarStrategyItem.Click += OnSidebarStrategyClick;
            settingsMessagesFourthItem.Click += OnSettingsMessagesFourthClick;
            skewThirdItem.Click += OnSkewThirdClick;
            settingsMessagesFifthItem.Click += OnSettingsMessagesFifthClick;

            // Assembles the studies tree. The line-study menus receive five, three, six and four
            // items respectively.
            defaultSettingsMenu.SubItems.Add(defaultSettingsItem);
            defaultSettingsMenu.SubItems.Add(defaultSettingsSecondItem);
            studiesMenu.SubItems.Add(drawingObjectsMenu);
            studiesMenu.SubItems.Add(lineStudiesMenu);
            studiesMenu.SubItems.Add(lineStudiesSecondMenu);
            studiesMenu.SubItems.Add(lineStudiesThirdMenu);
            studiesMenu.SubItems.Add(lineStudiesFourthMenu);
            studiesMenu.SubItems.Add(volatilitySkewBItem);
            studiesMenu.SubItems.Add(settingsMessagesFifthItem);
            drawingObjectsMenu.SubItems.Add(optimizeParametersItem);
            drawingObjectsMenu.SubItems.Add(settingsMessagesBItem);
            drawingObjectsMenu.SubItems.Add(signalChartItem);
            drawingObjectsMenu.SubItems.Add(brokerChartItem);
            lineStudiesMenu.SubItems.Add(aboutVersionDItem);
            lineStudiesMenu.SubItems.Add(connectDataFeedCItem);
            lineStudiesMenu.SubItems.Add(skewAnalysisItem);
            lineStudiesMenu.SubItems.Add(messagesSettingsItem);
            lineStudiesMenu.SubItems.Add(optimizeParameterItem);
            lineStudiesSecondMenu.SubItems.Add(skewRealTimeItem);
            lineStudiesSecondMenu.SubItems.Add(settingsMessagesSecondItem);
            lineStudiesSecondMenu.SubItems.Add(settingsMessagesThirdItem);
            lineStudiesThirdMenu.SubItems.Add(simpleGridAnalysisItem);
            lineStudiesThirdMenu.SubItems.Add(chartSignalItem);
            lineStudiesThirdMenu.SubItems.Add(brokerFirstItem);
            lineStudiesThirdMenu.SubItems.Add(realTimeImpliedItem);
            lineStudiesThirdMenu.SubItems.Add(connectDataFeedDItem);
            lineStudiesThirdMenu.SubItems.Add(brokerSecondItem);
            lineStudiesFourthMenu.SubItems.Add(realTimeImpliedSecondItem);
            lineStudiesFourthMenu.SubItems.Add(sidebarStrategyItem);
            lineStudiesFourthMenu.SubItems.Add(settingsMessagesFourthItem);
            lineStudiesFourthMenu.SubItems.Add(skewThirdItem);
            // Container order sets the order shown on the bar: default settings, studies,
            // periodicity.
            studiesContainer.SubItems.Add(defaultSettingsMenu);
            studiesContainer.SubItems.Add(studiesMenu);
            studiesContainer.SubItems.Add(periodicityMenu);
            studiesBar.Items.Add(studiesContainer);

            // The default settings drop-down is published for outside use before its images are
            // loaded.
            ToolbarView.DefaultSettingsMenu = defaultSettingsMenu;
            defaultSettingsMenu.Image = loadImage(WatchlistSettingsPanel.GetCachedString(3, null, typeof(RibbonMenuKeys), 1626914458), RibbonChartImages.DecodeText(4, 'i', 306867724));
            defaultSettingsMenu.HoverImage = loadImage(WatchlistSettingsPanel.GetCachedString(6, null, typeof(PortfolioEntryHolder), 1626914463), RibbonOpen.DecodeText(7, 1269780121, null));
            periodicityMenu.Image = loadImage(WatchlistSettingsPanel.GetCachedString(4, null, typeof(AlertsPanel2), 1626914461), SoundSettingsPanel.DecodeString(2, 683075576, 11L, 'Ó'));
            periodicityMenu.HoverImage = loadImage(WatchlistSettingsPanel.GetCachedString(4, null, typeof(ChartResources), 1626914461), RibbonChart.DecodeText(0, 2076730867, null));
            studiesMenu.Image = loadImage(WatchlistSettingsPanel.GetCachedString(7, null, typeof(CommandState), 1626914462), SoundSettingsPanel.DecodeString(5, 683073578, 14L, '}'));
            studiesMenu.HoverImage = loadImage(WatchlistSettingsPanel.GetCachedString(3, null, typeof(brameDor.GlobalWorkspace), 1626914458), RibbonChart.DecodeText(6, 2076729900, null));

            // Crosshair and delayed menu
            ChartSelectionMarker crosshairMarker = new ChartSelectionMarker();
            // A second container in the studies bar, holding the crosshair button and the delayed
            // drop-down.
            ItemContainer crosshairContainer = new ItemContainer();
            crosshairContainer.ItemSpacing = 4;
            ButtonItem crosshairItem = new ButtonItem();
            crosshairItem.Text = RibbonChart.CrosshairText();
            crosshairItem.ImagePosition = eImagePosition.Top;
            // crosshairItem is handed to the marker. Every later reference uses
            // crosshairMarker.Item, which is this same object.
            crosshairMarker.Item = crosshairItem;
            ButtonItem delayedMenu = new ButtonItem();
            delayedMenu.Text = RibbonChart.DelayedMenuText();
            delayedMenu.ImagePosition = eImagePosition.Top;
            ButtonItem realTimeImpliedDelayedItem = new ButtonItem();
            realTimeImpliedDelayedItem.Text = RibbonChart.RealTimeImpliedDelayedText();
            realTimeImpliedDelayedItem.ImagePosition = eImagePosition.Left;
            ButtonItem optimizeDelayedItem = new ButtonItem();
            optimizeDelayedItem.Text = RibbonChart.OptimizeDelayedText();
            optimizeDelayedItem.ImagePosition = eImagePosition.Left;
            ButtonItem skewDelayedItem = new ButtonItem();
            skewDelayedItem.Text = RibbonChart.SkewDelayedText();
            skewDelayedItem.ImagePosition = eImagePosition.Left;
            ButtonItem connectDelayedItem = new ButtonItem();
            connectDelayedItem.Text = RibbonChart.ConnectDelayedText();
            connectDelayedItem.ImagePosition = eImagePosition.Left;
            ButtonItem realTimeImpliedThirdItem = new ButtonItem();
            realTimeImpliedThirdItem.Text = RibbonChart.RealTimeImpliedThirdText();
            realTimeImpliedThirdItem.ImagePosition = eImagePosition.Left;
            // The crosshair click goes to the marker object, which holds the button it was given.
            crosshairMarker.Item.Click += crosshairMarker.OnCrosshairClick;
            delayedMenu.Click += OnBrokerDelayedClick;
            realTimeImpliedDelayedItem.Click += OnRealTimeImpliedDelayedClick;
            optimizeDelayedItem.Click += OnOptimizeDelayedClick;
            skewDelayedItem.Click += OnSkewDelayedClick;
            connectDelayedItem.Click += OnConnectDelayedClick;
            realTimeImpliedThirdItem.Click += OnRealTimeImpliedThirdClick;
            delayedMenu.SubItems.Add(realTimeImpliedDelayedItem);
            delayedMenu.SubItems.Add(optimizeDelayedItem);
            delayedMenu.SubItems.Add(skewDelayedItem);
            delayedMenu.SubItems.Add(connectDelayedItem);
            delayedMenu.SubItems.Add(realTimeImpliedThirdItem);
            crosshairContainer.SubItems.Add(crosshairMarker.Item);
            crosshairContainer.SubItems.Add(delayedMenu);
            // Appended after studiesContainer, so the crosshair group sits to the right of the
            // studies drop-downs within the same bar.
            studiesBar.Items.Add(crosshairContainer);
            // ToolbarView gets both the crosshair button and the delayed menu for use by other
            // code.
            ToolbarView.CrosshairButton = crosshairMarker.Item;
            ToolbarView.DelayedMenu = delayedMenu;
            crosshairMarker.Item.Image = loadImage(WatchlistSettingsPanel.GetCachedString(6, null, typeof(brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert), 1626914463), FrmNotifyFeatureTriggerLevels.DecodeText(4, null, 352863420, null));
            crosshairMarker.Item.HoverImage = loadImage(WatchlistSettingsPanel.GetCachedString(3, null, typeof(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView), 1626914458), RibbonIcebergStrategyWhatIf.DecodeText(1, 14L, 1538806595, 16));
            delayedMenu.Image = loadImage(WatchlistSettingsPanel.GetCachedString(2, null, typeof(IconKeys), 1626914459), RibbonWatchlist.DecodeText(1162287538, 8, null));
            delayedMenu.HoverImage = loadImage(WatchlistSettingsPanel.GetCachedString(0, null, typeof(brameDor.MethodExtensions), 1626914457), RibbonIcebergStrategyVolatilityCone.DecodeText(1, 655005871, null, null));
            chartTab.Panel.Controls.Add(studiesBar);

            // Navigator bar
            RibbonBar navigatorBar = new RibbonBar();
            // Navigator bar: a grid of small image-only buttons built from two vertical columns of
            // three rows each, followed by a text button.
            navigatorBar.LicenseKey = RibbonWatchlist.DecodeText(1162288593, 1, null);
            navigatorBar.Text = RibbonChart.NavigatorBarText();
            navigatorBar.ItemSpacing = 4;
            ItemContainer navigatorContainer = new ItemContainer();
            navigatorContainer.ItemSpacing = 4;
            // Each column stacks its rows vertically with 1 pixel of spacing. The rows default to
            // horizontal layout, so each row lays its buttons out side by side.
            ItemContainer navigatorTopColumn = new ItemContainer();
            navigatorTopColumn.ItemSpacing = 1;
            navigatorTopColumn.LayoutOrientation = eOrientation.Vertical;
            ItemContainer navigatorBottomColumn = new ItemContainer();
            navigatorBottomColumn.ItemSpacing = 1;
            navigatorBottomColumn.LayoutOrientation = eOrientation.Vertical;
            ItemContainer navigatorRow1 = new ItemContainer();
            navigatorRow1.ItemSpacing = 4;
            ItemContainer navigatorRow2 = new ItemContainer();
            navigatorRow2.ItemSpacing = 4;
            ItemContainer navigatorRow3 = new ItemContainer();
            navigatorRow3.ItemSpacing = 4;
            ItemContainer navigatorRow4 = new ItemContainer();
            navigatorRow4.ItemSpacing = 4;
            ItemContainer navigatorRow5 = new ItemContainer();
            navigatorRow5.ItemSpacing = 4;
            ItemContainer navigatorRow6 = new ItemContainer();
            navigatorRow6.ItemSpacing = 4;

            // Disabled blank buttons are spacers with no handler. Assuming equal button widths, a
            // row that starts with a blank places its image button under the middle slot of a
            // three-button row. Row 1 is blank then image, over row 2 with three images, which
            // puts row 1's button in the second slot.
            ButtonItem blankButton1 = new ButtonItem();
            blankButton1.Text = string.Empty;
            blankButton1.Image = RibbonChartImages.NavigatorBlankImage();
            blankButton1.Enabled = false;
            ButtonItem settingsMessagesSeventhButton = new ButtonItem();
            settingsMessagesSeventhButton.Text = string.Empty;
            settingsMessagesSeventhButton.Image = RibbonChartImages.NavigatorImage1();
            settingsMessagesSeventhButton.HoverImage = RibbonChartImages.NavigatorHoverImage1();
            ButtonItem skewFourthButton = new ButtonItem();
            skewFourthButton.Text = string.Empty;
            skewFourthButton.Image = RibbonChartImages.NavigatorImage2();
            skewFourthButton.HoverImage = RibbonChartImages.NavigatorHoverImage2();
            ButtonItem settingsMessagesSixthButton = new ButtonItem();
            settingsMessagesSixthButton.Text = string.Empty;
            settingsMessagesSixthButton.Image = RibbonChartImages.NavigatorImage3();
            settingsMessagesSixthButton.HoverImage = RibbonChartImages.NavigatorHoverImage3();
            ButtonItem chartSignalSecondButton = new ButtonItem();
            chartSignalSecondButton.Text = string.Empty;
            // This button reuses NavigatorImage1 and its hover image, the same pair as
            // settingsMessagesSeventhButton. connectDataFeedSecondButton likewise reuses image 2.
            chartSignalSecondButton.Image = RibbonChartImages.NavigatorImage1();
            chartSignalSecondButton.HoverImage = RibbonChartImages.NavigatorHoverImage1();
            ButtonItem blankButton2 = new ButtonItem();
            blankButton2.Text = string.Empty;
            blankButton2.Image = RibbonChartImages.NavigatorBlankImage();
            blankButton2.Enabled = false;
            ButtonItem connectDataFeedSecondButton = new ButtonItem();
            connectDataFeedSecondButton.Text = string.Empty;
            connectDataFeedSecondButton.Image = RibbonChartImages.NavigatorImage2();
            connectDataFeedSecondButton.HoverImage = RibbonChartImages.NavigatorHoverImage2();
            ButtonItem blankButton3 = new ButtonItem();
            blankButton3.Text = string.Empty;
            blankButton3.Image = RibbonChartImages.NavigatorBlankImage();
            blankButton3.Enabled = false;
            ButtonItem sidebarStrategySecondButton = new ButtonItem();
            sidebarStrategySecondButton.Text = string.Empty;
            sidebarStrategySecondButton.Image = RibbonChartImages.NavigatorImage4();
            sidebarStrategySecondButton.HoverImage = RibbonChartImages.NavigatorHoverImage4();
            ButtonItem optimizeSecondButton = new ButtonItem();
            optimizeSecondButton.Text = string.Empty;
            optimizeSecondButton.Image = RibbonChartImages.NavigatorImage5();
            optimizeSecondButton.HoverImage = RibbonChartImages.NavigatorHoverImage5();
            ButtonItem realTimeImpliedFourthButton = new ButtonItem();
            realTimeImpliedFourthButton.Text = string.Empty;
            realTimeImpliedFourthButton.Image = RibbonChartImages.NavigatorImage6();
            realTimeImpliedFourthButton.HoverImage = RibbonChartImages.NavigatorHoverImage6();
            ButtonItem settingsMessagesEighthButton = new ButtonItem();
            settingsMessagesEighthButton.Text = string.Empty;
            settingsMessagesEighthButton.Image = RibbonChartImages.NavigatorImage7();
            settingsMessagesEighthButton.HoverImage = RibbonChartImages.NavigatorHoverImage7();
            ButtonItem blankButton4 = new ButtonItem();
            blankButton4.Text = string.Empty;
            blankButton4.Image = RibbonChartImages.NavigatorBlankImage();
            blankButton4.Enabled = false;
            ButtonItem skewFifthButton = new ButtonItem();
            skewFifthButton.Text = string.Empty;
            skewFifthButton.Image = RibbonChartImages.NavigatorImage8();
            skewFifthButton.HoverImage = RibbonChartImages.NavigatorHoverImage8();
            // The only navigator item with text. Its images come from loadImage rather than
            // RibbonChartImages.
            ButtonItem aboutButton = new ButtonItem();
            aboutButton.Text = RibbonChart.AboutButtonText();
            aboutButton.ImagePosition = eImagePosition.Top;

            // Only the ten image buttons and aboutButton get handlers. The four blank spacers stay
            // disabled and unwired.
            settingsMessagesSixthButton.Click += OnSettingsMessagesSixthClick;
            settingsMessagesSeventhButton.Click += OnSettingsMessagesSeventhClick;
            connectDataFeedSecondButton.Click += OnConnectDataFeedSecondClick;
            chartSignalSecondButton.Click += OnChartSignalSecondClick;
            skewFourthButton.Click += OnSkewFourthClick;
            realTimeImpliedFourthButton.Click += OnRealTimeImpliedFourthClick;
            optimizeSecondButton.Click += OnOptimizeSecondClick;
            settingsMessagesEighthButton.Click += OnSettingsMessagesEighthClick;
            sidebarStrategySecondButton.Click += OnSidebarStrategySecondClick;
            skewFifthButton.Click += OnSkewFifthClick;
            aboutButton.Click += OnAboutClick;

            // Row contents are top column rows 1–3 and bottom column rows 4–6. Rows 2 and 5 hold
            // three buttons, and the others hold a blank plus one button.
            navigatorRow1.SubItems.Add(blankButton1);
            navigatorRow1.SubItems.Add(settingsMessagesSeventhButton);
            navigatorRow2.SubItems.Add(skewFourthButton);
            navigatorRow2.SubItems.Add(settingsMessagesSixthButton);
            navigatorRow2.SubItems.Add(chartSignalSecondButton);
            navigatorRow3.SubItems.Add(blankButton2);
            navigatorRow3.SubItems.Add(connectDataFeedSecondButton);
            navigatorRow4.SubItems.Add(blankButton3);
            navigatorRow4.SubItems.Add(sidebarStrategySecondButton);
            navigatorRow5.SubItems.Add(optimizeSecondButton);
            navigatorRow5.SubItems.Add(realTimeImpliedFourthButton);
            navigatorRow5.SubItems.Add(settingsMessagesEighthButton);
            navigatorRow6.SubItems.Add(blankButton4);
            navigatorRow6.SubItems.Add(skewFifthButton);
            navigatorTopColumn.SubItems.Add(navigatorRow1);
            navigatorTopColumn.SubItems.Add(navigatorRow2);
            navigatorTopColumn.SubItems.Add(navigatorRow3);
            navigatorBottomColumn.SubItems.Add(navigatorRow4);
            navigatorBottomColumn.SubItems.Add(navigatorRow5);
            navigatorBottomColumn.SubItems.Add(navigatorRow6);
            // The navigator container places the top column, the bottom column and aboutButton
            // side by side.
            navigatorContainer.SubItems.Add(navigatorTopColumn);
            navigatorContainer.SubItems.Add(navigatorBottomColumn);
            navigatorContainer.SubItems.Add(aboutButton);
            navigatorBar.Items.Add(navigatorContainer);
            aboutButton.Image = loadImage(WatchlistSettingsPanel.GetCachedString(5, null, typeof(OptionInputRefresher), 1626914460), RibbonOpen.DecodeText(5, 1269780145, null));
            aboutButton.HoverImage = loadImage(WatchlistSettingsPanel.GetCachedString(1, null, typeof(brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest), 1626914456), SoundSettingsPanel.DecodeString(4, 683075563, 13L, '\u008E'));
            ToolbarView.AboutButton = aboutButton;
            chartTab.Panel.Controls.Add(navigatorBar);

            // Tools bar
            RibbonBar toolsBar = new RibbonBar();
            // Tools bar: two drop-downs with two items each, plus a direct run button.
            toolsBar.LicenseKey = RibbonWatchlist.DecodeText(1162288597, 5, null);
            toolsBar.Text = RibbonChart.ToolsBarText();
            toolsBar.ItemSpacing = 4;
            ItemContainer toolsContainer = new ItemContainer();
            toolsContainer.ItemSpacing = 4;
            ButtonItem volatilityMenu = new ButtonItem();
            volatilityMenu.Text = RibbonChart.VolatilityMenuText();
            volatilityMenu.ImagePosition = eImagePosition.Top;
            volatilityMenu.AutoExpandOnClick = true;
            ButtonItem brokerMenu = new ButtonItem();
            brokerMenu.Text = RibbonChart.BrokerMenuText();
            brokerMenu.ImagePosition = eImagePosition.Top;
            brokerMenu.AutoExpandOnClick = true;
            ButtonItem volatilityFinderItem = new ButtonItem();
            volatilityFinderItem.Text = RibbonChart.VolatilityFinderText();
            ButtonItem stockChartItem = new ButtonItem();
            stockChartItem.Text = RibbonChart.StockChartText();
            ButtonItem brokerThirdItem = new ButtonItem();
            brokerThirdItem.Text = RibbonChart.BrokerThirdText();
            ButtonItem aboutSecondItem = new ButtonItem();
            aboutSecondItem.Text = RibbonChart.AboutSecondText();
            ButtonItem runStrategyItem = new ButtonItem();
            // This label comes from RibbonTools, while the other labels in this method come from
            // RibbonChart.
            runStrategyItem.Text = RibbonTools.RunStrategyText();
            runStrategyItem.ImagePosition = eImagePosition.Top;
            // Each tools item gets its own handler. The two drop-down parents have none and only
            // expand.
            volatilityFinderItem.Click += OnVolatilityFinderClick2;
            stockChartItem.Click += OnStockChartClick;
            brokerThirdItem.Click += OnBrokerThirdClick;
            aboutSecondItem.Click += OnAboutSecondClick;
            runStrategyItem.Click += OnRunStrategyClick;
            volatilityMenu.SubItems.Add(volatilityFinderItem);
            volatilityMenu.SubItems.Add(stockChartItem);
            brokerMenu.SubItems.Add(brokerThirdItem);
            brokerMenu.SubItems.Add(aboutSecondItem);
            toolsContainer.SubItems.Add(volatilityMenu);
            toolsContainer.SubItems.Add(brokerMenu);
            toolsContainer.SubItems.Add(runStrategyItem);
            toolsBar.Items.Add(toolsContainer);
            volatilityMenu.Image = loadImage(WatchlistSettingsPanel.GetCachedString(2, null, typeof(AboutPanel.DelegateCache), 1626914459), SoundSettingsPanel.DecodeString(2, 683075542, 7L, 'ñ'));
            volatilityMenu.HoverImage = loadImage(WatchlistSettingsPanel.GetCachedString(2, null, typeof(StrategyChartPanel.DelegateCache), 1626914459), RibbonChart.DecodeText(5, 2076729859, null));
            brokerMenu.Image = loadImage(WatchlistSettingsPanel.GetCachedString(6, null, typeof(PeriodicityPanelHandler), 1626914463), RibbonChartImages.DecodeText(7, '«', 306867752));
            brokerMenu.HoverImage = loadImage(WatchlistSettingsPanel.GetCachedString(1, null, typeof(SettingsPanel2.HandlerHolder), 1626914456), RibbonOpen.DecodeText(0, 1269780139, null));
            runStrategyItem.Image = loadImage(WatchlistSettingsPanel.GetCachedString(3, null, typeof(FormLayoutState), 1626914458), SoundSettingsPanel.DecodeString(7, 683075474, 6L, 'Ø'));
            runStrategyItem.HoverImage = loadImage(WatchlistSettingsPanel.GetCachedString(4, null, typeof(ParameterInputState), 1626914461), RibbonChart.DecodeText(0, 2076730851, null));
            // Both stored tools buttons sit inside brokerMenu.
            ToolbarView.BrokerThirdButton = brokerThirdItem;
            ToolbarView.AboutSecondButton = aboutSecondItem;
            chartTab.Panel.Controls.Add(toolsBar);

            // Signals bar
            RibbonBar signalsBar = new RibbonBar();
            // Signals bar: one drop-down with two items, then two direct buttons in the same
            // container.
            signalsBar.LicenseKey = RibbonWatchlist.DecodeText(1162288598, 6, null);
            signalsBar.Text = RibbonChart.SignalsBarText();
            signalsBar.ItemSpacing = 4;
            ItemContainer signalsContainer = new ItemContainer();
            signalsContainer.ItemSpacing = 4;
            ButtonItem signalsMenu = new ButtonItem();
            signalsMenu.Text = RibbonChart.SignalsMenuText();
            signalsMenu.ImagePosition = eImagePosition.Top;
            signalsMenu.AutoExpandOnClick = true;
            ButtonItem aboutThirdItem = new ButtonItem();
            aboutThirdItem.Text = RibbonChart.AboutThirdText();
            aboutThirdItem.ImagePosition = eImagePosition.Top;
            ButtonItem settingsMessagesNinthItem = new ButtonItem();
            settingsMessagesNinthItem.Text = RibbonChart.SettingsMessagesNinthText();
            settingsMessagesNinthItem.ImagePosition = eImagePosition.Top;
            ButtonItem chartSignalThirdItem = new ButtonItem();
            chartSignalThirdItem.Text = RibbonChart.ChartSignalThirdText();
            ButtonItem sidebarStrategyThirdItem = new ButtonItem();
            sidebarStrategyThirdItem.Text = RibbonChart.SidebarStrategyThirdText();
            // All four signal handlers are attached before the items are placed in the container.
            chartSignalThirdItem.Click += OnChartSignalThirdClick;
            sidebarStrategyThirdItem.Click += OnSidebarStrategyThirdClick;
            aboutThirdItem.Click += OnAboutThirdClick;
            settingsMessagesNinthItem.Click += OnSettingsMessagesNinthClick;
            signalsMenu.SubItems.Add(chartSignalThirdItem);
            signalsMenu.SubItems.Add(sidebarStrategyThirdItem);
            signalsContainer.SubItems.Add(signalsMenu);
            signalsContainer.SubItems.Add(aboutThirdItem);
            signalsContainer.SubItems.Add(settingsMessagesNinthItem);
            signalsBar.Items.Add(signalsContainer);
            signalsMenu.Image = loadImage(WatchlistSettingsPanel.GetCachedString(8, null, typeof(brameDor.Resources.Forms.Ribbon.RibbonWindow), 1626914449), WatchlistSettingsPanel.GetCachedString(4, null, typeof(PowerSavingsSidebar), 1626914139));
            signalsMenu.HoverImage = loadImage(WatchlistSettingsPanel.GetCachedString(1, null, typeof(SoundSettingsPanel), 1626914456), RibbonIcebergStrategyWhatIf.DecodeText(1, 13L, 1538806580, 5));
            aboutThirdItem.Image = loadImage(WatchlistSettingsPanel.GetCachedString(7, null, typeof(ChartPanel3.OptionInputBinder), 1626914462), RibbonWatchlist.DecodeText(1162287425, 5, null));
            aboutThirdItem.HoverImage = loadImage(WatchlistSettingsPanel.GetCachedString(7, null, typeof(DomOpenHandler), 1626914462), RibbonIcebergStrategyVolatilityCone.DecodeText(5, 655007567, null, null));
            settingsMessagesNinthItem.Image = loadImage(WatchlistSettingsPanel.GetCachedString(8, null, typeof(brameDor.frmAccountsDetails.DisplayState), 1626914449), RibbonIcebergStrategyVolatilityCone.DecodeText(3, 655005928, null, null));
            settingsMessagesNinthItem.HoverImage = loadImage(WatchlistSettingsPanel.GetCachedString(3, null, typeof(brameDor.Resources.UserControls.ctlWelcome), 1626914458), CtlSettingsSpeech.DecodeText(775825643, 8L, 3));
            chartTab.Panel.Controls.Add(signalsBar);

            // The panel must be added to ribbonControl's Controls so it is hosted on the form. The
            // tab must be added to Items so it shows as a tab that displays that panel. Both steps
            // come last, so nothing becomes visible until every bar has been built.
            ribbonControl.Controls.Add(chartTab.Panel);
            ribbonControl.Items.Add(chartTab);
        }
    }
}
