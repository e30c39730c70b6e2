/*
 * Builds one ribbon tab from DevComponents DotNetBar controls and attaches it to the form's ribbon
 * control. BuildRibbon13 first creates the tab and its fill-docked panel. It then builds five
 * ribbon bars in turn (chart, analysis, tools, settings, extra), adding each one to that panel.
 * Each bar holds item containers of buttons with the image above the text, and their drop-down
 * items are wired to handlers, mostly methods of this form. Every top-level button gets a normal
 * and a hover image loaded from disk under one base path read at the start. References to the tab
 * and to several buttons are passed to ComparisonPanel, and the tab and panel are attached to
 * ribbonControl.RibbonControl2 only in the last two statements.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Each call creates a fresh set of objects and adds one more tab and panel to the ribbon
        /// control; nothing here checks whether this tab was built before, so a second call would
        /// add a second copy.
        /// </summary>
        private void BuildRibbon13()
        {
            // Read once and reused for every image path below. GetData returns object, and the as
            // cast yields null when no data was stored under the key or the data is not a string;
            // in that case the first Path.Combine throws ArgumentNullException before any image is
            // loaded.
            string basePath = AppDomain.CurrentDomain.GetData(RibbonWindow.GetKeyName(431, 'Ƣ')) as string;

            RibbonTabItem chartTab = new RibbonTabItem();
            chartTab.Text = RibbonChart.ChartText();
            // The style comes from casting a raw integer to the enum; C# accepts any int in such a
            // cast, even one with no named member, so the value is not checked here.
            chartTab.Style = (eDotNetBarStyle)9;
            // The same RibbonTabItem instance is stored, not a copy, so any change made through
            // ComparisonPanel.ChartTab affects the tab shown in the ribbon.
            ComparisonPanel.ChartTab = chartTab;
            RibbonPanel chartPanel = new RibbonPanel();
            chartPanel.Dock = DockStyle.Fill;
            // From here on chartTab.Panel refers to chartPanel, which is how every bar added
            // through chartTab.Panel.Controls below ends up in this panel.
            chartTab.Panel = chartPanel;

            // Chart bar
            RibbonBar chartBar = new RibbonBar();
            // The license key string is produced by a lookup call; each bar below sets its own key
            // the same way, with its own arguments.
            chartBar.LicenseKey = ResourceLookup.GetString(5, typeof(BarTitleKeys), 2, 1178898574);
            chartBar.Text = RibbonChart.ChartText();
            chartBar.ItemSpacing = 4;
            ItemContainer chartContainer = new ItemContainer();
            chartContainer.ItemSpacing = 4;
            ButtonItem chartButton = new ButtonItem();
            chartButton.Text = RibbonChart.ChartText();
            // chartButton has no Click handler of its own, so its job is to open the drop-down
            // holding the four items added below.
            chartButton.AutoExpandOnClick = true;
            chartButton.ImagePosition = eImagePosition.Top;
            ButtonItem resetChartsItem = new ButtonItem();
            resetChartsItem.Text = RibbonChart.ResetChartsText();
            ButtonItem reloadLayoutItem = new ButtonItem();
            reloadLayoutItem.Text = RibbonChart.ReloadLayoutText();
            ButtonItem refreshSymbolsItem = new ButtonItem();
            refreshSymbolsItem.Text = RibbonChart.RefreshSymbolsText();
            ButtonItem fromTemplateItem = new ButtonItem();
            fromTemplateItem.Text = RibbonChart.FromTemplateText();
            // BeginGroup makes DotNetBar draw a separator before this item, setting the template
            // entry apart from the first three.
            fromTemplateItem.BeginGroup = true;
            // The four handlers are attached before the items are placed in the menu; the order of
            // these two steps does not matter, since neither depends on the other.
            resetChartsItem.Click += new EventHandler(ResetCharts);
            reloadLayoutItem.Click += new EventHandler(ReloadLayout);
            refreshSymbolsItem.Click += new EventHandler(RefreshSymbols);
            fromTemplateItem.Click += new EventHandler(CreateChartFromTemplate);
            // The order of these SubItems.Add calls sets the order in the drop-down: reset,
            // reload, refresh, then the separated template item.
            chartButton.SubItems.Add(resetChartsItem);
            chartButton.SubItems.Add(reloadLayoutItem);
            chartButton.SubItems.Add(refreshSymbolsItem);
            chartButton.SubItems.Add(fromTemplateItem);
            chartContainer.SubItems.Add(chartButton);
            chartBar.Items.Add(chartContainer);
            // The path is the base path, then a folder part, then a file name, with both parts
            // coming from lookups. Image.FromFile throws FileNotFoundException if the file is
            // missing and OutOfMemoryException if it is not a valid image. The passed true turns
            // on the file's embedded colour management, and the file stays locked while the Image
            // is in use.
            chartButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.GetString('Z', 869900180, 4), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.GetString(265560965, null, 4)), true);
            // The hover image is loaded the same way from its own folder and file, so a missing
            // file here fails the build just as the normal image would.
            chartButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.GetString(')', 869900179, 3), brameDor.Resources.Forms.frmMain.GetString('\u009F', 869898856, 8)), true);
            // chartBar is the first bar placed in the tab's panel.
            chartTab.Panel.Controls.Add(chartBar);

            // Analysis bar
            RibbonBar analysisBar = new RibbonBar();
            // Second bar, holding two buttons in one container: a plain grid-analysis button and a
            // backtest button with a drop-down.
            analysisBar.LicenseKey = ResourceLookup.GetString(14, typeof(ButtonIconKey.ComboCallbackState), 0, 1178898572);
            analysisBar.Text = RibbonChart.AnalysisBarText();
            analysisBar.ItemSpacing = 4;
            ItemContainer analysisContainer = new ItemContainer();
            analysisContainer.ItemSpacing = 4;
            ButtonItem gridAnalysisButton = new ButtonItem();
            gridAnalysisButton.Text = RibbonChart.GridAnalysisText();
            gridAnalysisButton.ImagePosition = eImagePosition.Top;
            // Unlike the drop-down buttons, this one raises Click directly and has no sub-items.
            gridAnalysisButton.Click += new EventHandler(OpenSimpleGridAnalysis);
            analysisContainer.SubItems.Add(gridAnalysisButton);
            analysisBar.Items.Add(analysisContainer);
            // The images are loaded after the button is already in its container; the same failure
            // rules as the chart button's images apply.
            gridAnalysisButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.GetString('Q', 869900183, 7), ResourceLookup.GetString(3, typeof(ResourceKey), 8, 1178899753)), true);
            gridAnalysisButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.GetString('å', 869900183, 7), brameDor.Resources.UserControls.ctlWelcome.GetString(844013608, null, 5, 2)), true);
            ButtonItem backtestButton = new ButtonItem();
            backtestButton.Text = RibbonChart.BacktestText();
            backtestButton.ImagePosition = eImagePosition.Top;
            // AutoExpandOnClick is set and no Click handler is attached here, so a click on
            // backtestButton opens the three items added below.
            backtestButton.AutoExpandOnClick = true;
            ButtonItem backtestChartItem = new ButtonItem();
            backtestChartItem.Text = RibbonChart.BacktestChartText();
            ButtonItem optimizeParameterItem = new ButtonItem();
            optimizeParameterItem.Text = RibbonChart.OptimizeParameterText();
            ButtonItem chartStrategyItem = new ButtonItem();
            chartStrategyItem.Text = RibbonChart.ChartStrategyText();
            backtestChartItem.Click += new EventHandler(OpenBacktestChart);
            optimizeParameterItem.Click += new EventHandler(OpenOptimizeParameter);
            chartStrategyItem.Click += new EventHandler(OpenChartStrategy);
            backtestButton.SubItems.Add(backtestChartItem);
            backtestButton.SubItems.Add(optimizeParameterItem);
            backtestButton.SubItems.Add(chartStrategyItem);
            // Both analysis buttons share analysisContainer, so they sit together in the same
            // group of analysisBar.
            analysisContainer.SubItems.Add(backtestButton);
            backtestButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.GetString('¢', 869900183, 7), RibbonWindow.GetString(typeof(HelpMenuState), 2043846249, 8)), true);
            backtestButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.GetString('#', 869900179, 3), RibbonIcebergStrategyVolatilitySmile.GetString(493964802, 4, 'Ó')), true);
            // The analysis bar is added after the chart bar.
            chartTab.Panel.Controls.Add(analysisBar);

            // Tools bar
            RibbonBar toolsBar = new RibbonBar();
            // Third bar. It is the largest: it holds one container with the selection and studies
            // buttons, and a second container with the open-chart and charts-loop buttons built
            // further down.
            toolsBar.LicenseKey = ResourceLookup.GetString(10, typeof(AlertHandlers), 5, 1178898569);
            toolsBar.Text = RibbonChart.ToolsBarText();
            toolsBar.ItemSpacing = 4;
            ItemContainer toolsContainer = new ItemContainer();
            toolsContainer.ItemSpacing = 4;
            ButtonItem selectionButton = new ButtonItem();
            selectionButton.Text = RibbonChart.SelectionText();
            selectionButton.AutoExpandOnClick = true;
            selectionButton.ImagePosition = eImagePosition.Top;
            ButtonItem selectionOneItem = new ButtonItem();
            selectionOneItem.Text = RibbonChart.SelectionOneText();
            selectionOneItem.ImagePosition = eImagePosition.Left;
            // Tag holds a boxed int, so code reading it back has to unbox to int exactly; unboxing
            // to long or short throws InvalidCastException.
            selectionOneItem.Tag = 1;
            ButtonItem selectionTwoItem = new ButtonItem();
            selectionTwoItem.Text = RibbonChart.SelectionTwoText();
            selectionTwoItem.ImagePosition = eImagePosition.Left;
            selectionTwoItem.Tag = 2;
            ButtonItem studiesButton = new ButtonItem();
            studiesButton.Text = RibbonChart.StudiesText();
            studiesButton.AutoExpandOnClick = true;
            studiesButton.ImagePosition = eImagePosition.Top;
            // objectsMenu and the four group menus are nested drop-downs inside studiesButton,
            // giving a menu two levels deep.
            ButtonItem objectsMenu = new ButtonItem();
            objectsMenu.Text = RibbonChart.ObjectsText();
            objectsMenu.ImagePosition = eImagePosition.Left;
            objectsMenu.AutoExpandOnClick = true;
            ButtonItem groupOneMenu = new ButtonItem();
            groupOneMenu.Text = RibbonChart.StudiesGroupOneText();
            groupOneMenu.ImagePosition = eImagePosition.Left;
            groupOneMenu.AutoExpandOnClick = true;
            ButtonItem groupTwoMenu = new ButtonItem();
            groupTwoMenu.Text = RibbonChart.StudiesGroupTwoText();
            groupTwoMenu.ImagePosition = eImagePosition.Left;
            groupTwoMenu.AutoExpandOnClick = true;
            ButtonItem groupThreeMenu = new ButtonItem();
            groupThreeMenu.Text = RibbonChart.StudiesGroupThreeText();
            groupThreeMenu.ImagePosition = eImagePosition.Left;
            groupThreeMenu.AutoExpandOnClick = true;
            ButtonItem groupFourMenu = new ButtonItem();
            groupFourMenu.Text = RibbonChart.StudiesGroupFourText();
            groupFourMenu.ImagePosition = eImagePosition.Left;
            groupFourMenu.AutoExpandOnClick = true;
            ButtonItem analysisItem = new ButtonItem();
            analysisItem.Text = RibbonChart.AnalysisText();
            analysisItem.ImagePosition = eImagePosition.Left;
            analysisItem.BeginGroup = true;
            ButtonItem objectOneItem = new ButtonItem();
            objectOneItem.Text = RibbonChart.ObjectOneText();
            objectOneItem.ImagePosition = eImagePosition.Left;
            // Each object item's Tag is a boxed enum value cast from an integer, so it can only be
            // unboxed to that enum type or its underlying integer type.
            objectOneItem.Tag = (STOCKCHARTXLib.ObjectType)8;
            ButtonItem objectTwoItem = new ButtonItem();
            objectTwoItem.Text = RibbonChart.ObjectTwoText();
            objectTwoItem.ImagePosition = eImagePosition.Left;
            objectTwoItem.Tag = (STOCKCHARTXLib.ObjectType)9;
            ButtonItem objectThreeItem = new ButtonItem();
            objectThreeItem.Text = RibbonChart.ObjectThreeText();
            objectThreeItem.ImagePosition = eImagePosition.Left;
            objectThreeItem.Tag = (STOCKCHARTXLib.ObjectType)10;
            ButtonItem objectFourItem = new ButtonItem();
            objectFourItem.Text = RibbonChart.ObjectFourText();
            objectFourItem.ImagePosition = eImagePosition.Left;
            // The separator set apart the fourth entry of the objects menu from the first three.
            objectFourItem.BeginGroup = true;
            objectFourItem.Tag = (STOCKCHARTXLib.ObjectType)504;
            ButtonItem studyItem1 = new ButtonItem();
            studyItem1.Text = RibbonChart.StudyText1();
            studyItem1.ImagePosition = eImagePosition.Left;
            // Each study item's Tag is a boxed StudyType value cast from an integer, in the same
            // way as the object items above.
            studyItem1.Tag = (STOCKCHARTXLib.StudyType)14;
            ButtonItem studyItem2 = new ButtonItem();
            studyItem2.Text = RibbonChart.StudyText2();
            studyItem2.ImagePosition = eImagePosition.Left;
            studyItem2.Tag = (STOCKCHARTXLib.StudyType)15;
            ButtonItem studyItem3 = new ButtonItem();
            studyItem3.Text = RibbonChart.StudyText3();
            studyItem3.ImagePosition = eImagePosition.Left;
            studyItem3.Tag = (STOCKCHARTXLib.StudyType)2;
            ButtonItem studyItem4 = new ButtonItem();
            studyItem4.Text = RibbonChart.StudyText4();
            studyItem4.ImagePosition = eImagePosition.Left;
            studyItem4.Tag = (STOCKCHARTXLib.StudyType)16;
            ButtonItem studyItem5 = new ButtonItem();
            studyItem5.Text = RibbonChart.StudyText5();
            studyItem5.ImagePosition = eImagePosition.Left;
            studyItem5.Tag = (STOCKCHARTXLib.StudyType)14;
            ButtonItem studyItem6 = new ButtonItem();
            studyItem6.Text = RibbonChart.StudyText6();
            studyItem6.ImagePosition = eImagePosition.Left;
            studyItem6.Tag = (STOCKCHARTXLib.StudyType)0;
            ButtonItem studyItem7 = new ButtonItem();
            studyItem7.Text = RibbonChart.StudyText7();
            studyItem7.ImagePosition = eImagePosition.Left;
            studyItem7.Tag = (STOCKCHARTXLib.StudyType)1;
            ButtonItem studyItem8 = new ButtonItem();
            studyItem8.Text = RibbonChart.StudyText8();
            studyItem8.ImagePosition = eImagePosition.Left;
            studyItem8.Tag = (STOCKCHARTXLib.StudyType)13;
            ButtonItem studyItem9 = new ButtonItem();
            studyItem9.Text = RibbonChart.StudyText9();
            studyItem9.ImagePosition = eImagePosition.Left;
            studyItem9.Tag = (STOCKCHARTXLib.StudyType)3;
            ButtonItem studyItem10 = new ButtonItem();
            studyItem10.Text = RibbonChart.StudyText10();
            studyItem10.ImagePosition = eImagePosition.Left;
            studyItem10.Tag = (STOCKCHARTXLib.StudyType)4;
            ButtonItem studyItem11 = new ButtonItem();
            studyItem11.Text = RibbonChart.StudyText11();
            studyItem11.ImagePosition = eImagePosition.Left;
            studyItem11.Tag = (STOCKCHARTXLib.StudyType)9;
            ButtonItem studyItem12 = new ButtonItem();
            studyItem12.Text = RibbonChart.StudyText12();
            studyItem12.ImagePosition = eImagePosition.Left;
            studyItem12.Tag = (STOCKCHARTXLib.StudyType)10;
            ButtonItem studyItem13 = new ButtonItem();
            studyItem13.Text = RibbonChart.StudyText13();
            studyItem13.ImagePosition = eImagePosition.Left;
            studyItem13.Tag = (STOCKCHARTXLib.StudyType)11;
            ButtonItem studyItem14 = new ButtonItem();
            studyItem14.Text = RibbonChart.StudyText14();
            studyItem14.ImagePosition = eImagePosition.Left;
            studyItem14.Tag = (STOCKCHARTXLib.StudyType)12;
            ButtonItem studyItem15 = new ButtonItem();
            studyItem15.Text = RibbonChart.StudyText15();
            studyItem15.ImagePosition = eImagePosition.Left;
            studyItem15.Tag = (STOCKCHARTXLib.StudyType)5;
            ButtonItem studyItem16 = new ButtonItem();
            studyItem16.Text = RibbonChart.StudyText16();
            studyItem16.ImagePosition = eImagePosition.Left;
            studyItem16.Tag = (STOCKCHARTXLib.StudyType)6;
            ButtonItem studyItem17 = new ButtonItem();
            studyItem17.Text = RibbonChart.StudyText17();
            studyItem17.ImagePosition = eImagePosition.Left;
            studyItem17.Tag = (STOCKCHARTXLib.StudyType)8;
            ButtonItem studyItem18 = new ButtonItem();
            studyItem18.Text = RibbonChart.StudyText18();
            studyItem18.ImagePosition = eImagePosition.Left;
            studyItem18.Tag = (STOCKCHARTXLib.StudyType)7;
            ButtonItem moreStudiesItem = new ButtonItem();
            moreStudiesItem.Text = RibbonChart.MoreStudiesText();
            moreStudiesItem.ImagePosition = eImagePosition.Left;
            // With analysisItem also marked BeginGroup, the studies drop-down shows separators
            // before both of its last two entries.
            moreStudiesItem.BeginGroup = true;
            // Each handler is bound to exactly one item here; the tags set above stay on the items
            // and can be read back from the sender by whatever handles the click.
            selectionOneItem.Click += new EventHandler(ResetChartSelection);
            analysisItem.Click += new EventHandler(OpenChartAnalysis);
            objectOneItem.Click += new EventHandler(OpenOptimizeAndWebSettings);
            objectTwoItem.Click += new EventHandler(OpenBacktestChartAlt);
            objectThreeItem.Click += new EventHandler(OpenOptimizeParameterAlt);
            objectFourItem.Click += new EventHandler(OpenBacktestChartFromRange);
            studyItem1.Click += new EventHandler(OpenStrategyVolatility);
            studyItem2.Click += new EventHandler(OpenStrategyChartGrid);
            studyItem3.Click += new EventHandler(OpenVolatilitySmile);
            studyItem4.Click += new EventHandler(OpenStrategyGreeks);
            studyItem5.Click += new EventHandler(OpenChartAnalysisB);
            studyItem6.Click += new EventHandler(OpenStrategyFinder);
            studyItem7.Click += new EventHandler(OpenVolatilitySmileB);
            studyItem8.Click += new EventHandler(OpenChartAnalysisC);
            studyItem9.Click += new EventHandler(OpenStrategyGreeksB);
            studyItem10.Click += new EventHandler(OpenStrategyGreeksC);
            studyItem11.Click += new EventHandler(OpenChartCharts);
            studyItem12.Click += new EventHandler(OpenChartAnalysisD);
            studyItem13.Click += new EventHandler(OpenStrategyGreeksD);
            studyItem14.Click += new EventHandler(OpenVolatilitySmileC);
            studyItem15.Click += new EventHandler(OpenOptimizeParameterB);
            studyItem16.Click += new EventHandler(OpenStrategyFinderB);
            studyItem17.Click += new EventHandler(OpenChartAnalysisE);
            studyItem18.Click += new EventHandler(OpenOptimizeParameterC);
            moreStudiesItem.Click += new EventHandler(OpenChartsB);
            selectionButton.SubItems.Add(selectionOneItem);
            selectionButton.SubItems.Add(selectionTwoItem);
            // Menu order in studiesButton is: objects menu, the four group menus, the analysis
            // item, then the more-studies item.
            studiesButton.SubItems.Add(objectsMenu);
            studiesButton.SubItems.Add(groupOneMenu);
            studiesButton.SubItems.Add(groupTwoMenu);
            studiesButton.SubItems.Add(groupThreeMenu);
            studiesButton.SubItems.Add(groupFourMenu);
            studiesButton.SubItems.Add(analysisItem);
            studiesButton.SubItems.Add(moreStudiesItem);
            objectsMenu.SubItems.Add(objectOneItem);
            objectsMenu.SubItems.Add(objectTwoItem);
            objectsMenu.SubItems.Add(objectThreeItem);
            objectsMenu.SubItems.Add(objectFourItem);
            // Group one holds study items 1 to 5 in order, and group two holds items 6 to 8.
            groupOneMenu.SubItems.Add(studyItem1);
            groupOneMenu.SubItems.Add(studyItem2);
            groupOneMenu.SubItems.Add(studyItem3);
            groupOneMenu.SubItems.Add(studyItem4);
            groupOneMenu.SubItems.Add(studyItem5);
            groupTwoMenu.SubItems.Add(studyItem6);
            groupTwoMenu.SubItems.Add(studyItem7);
            groupTwoMenu.SubItems.Add(studyItem8);
            // Group three lists its items in the order they are added, not by their numbers: 14,
            // 10, 12, 13, 9, 11.
            groupThreeMenu.SubItems.Add(studyItem14);
            groupThreeMenu.SubItems.Add(studyItem10);
            groupThreeMenu.SubItems.Add(studyItem12);
            groupThreeMenu.SubItems.Add(studyItem13);
            groupThreeMenu.SubItems.Add(studyItem9);
            groupThreeMenu.SubItems.Add(studyItem11);
            // Group four also departs from number order: 15, 16, 18, 17.
            groupFourMenu.SubItems.Add(studyItem15);
            groupFourMenu.SubItems.Add(studyItem16);
            groupFourMenu.SubItems.Add(studyItem18);
            groupFourMenu.SubItems.Add(studyItem17);
            toolsContainer.SubItems.Add(selectionButton);
            toolsContainer.SubItems.Add(studiesButton);
            toolsBar.Items.Add(toolsContainer);
            // The same selectionButton instance that sits in toolsContainer is stored, so changes
            // made through ComparisonPanel show on the ribbon.
            ComparisonPanel.SelectionButton = selectionButton;
            selectionButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.GetString('\u0090', 869900179, 3), brameDor.Resources.Forms.frmMainImages.GetString(7, 4, 323202121, 23)), true);
            selectionButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.GetString('¨', 869900177, 1), RibbonWindow.GetString(typeof(VolatilityPanelState), 2043846270, 0)), true);
            studiesButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.GetString('\u009B', 869900179, 3), RibbonIcebergStrategyVolatilitySmile.GetString(493964854, 4, '\u0088')), true);
            studiesButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.GetString('y', 869900181, 5), RibbonIcebergStrategyHedgingCharts.GetString(24, 0, 1871524177)), true);

            // ChartOpener gets the form as Owner and, below, the open-chart button; the button's
            // Click is routed to the opener's own handler rather than to a method of this form.
            ChartOpener opener = new ChartOpener();
            opener.Owner = this;
            ItemContainer openContainer = new ItemContainer();
            openContainer.ItemSpacing = 4;
            ButtonItem openChartButton = new ButtonItem();
            openChartButton.Text = RibbonChart.OpenChartText();
            openChartButton.ImagePosition = eImagePosition.Top;
            // From here on, opener.Button and openChartButton refer to the same object, and the
            // rest of the method uses opener.Button.
            opener.Button = openChartButton;
            ButtonItem chartsLoopButton = new ButtonItem();
            chartsLoopButton.Text = RibbonChart.ChartsLoopText();
            chartsLoopButton.ImagePosition = eImagePosition.Top;
            ButtonItem loopItemOne = new ButtonItem();
            loopItemOne.Text = RibbonChart.LoopItemOneText();
            loopItemOne.ImagePosition = eImagePosition.Left;
            ButtonItem loopItemTwo = new ButtonItem();
            loopItemTwo.Text = RibbonChart.LoopItemTwoText();
            loopItemTwo.ImagePosition = eImagePosition.Left;
            ButtonItem loopItemThree = new ButtonItem();
            loopItemThree.Text = RibbonChart.LoopItemThreeText();
            loopItemThree.ImagePosition = eImagePosition.Left;
            ButtonItem loopItemFour = new ButtonItem();
            loopItemFour.Text = RibbonChart.LoopItemFourText();
            loopItemFour.ImagePosition = eImagePosition.Left;
            ButtonItem loopItemFive = new ButtonItem();
            loopItemFive.Text = RibbonChart.LoopItemFiveText();
            loopItemFive.ImagePosition = eImagePosition.Left;
            // The delegate holds a reference to opener, so the opener object stays reachable
            // through the button's Click event even though no field of the form keeps it.
            opener.Button.Click += new EventHandler(opener.OnButtonClick);
            // chartsLoopButton has both a Click handler and five sub-items, and unlike the other
            // drop-down buttons it does not set AutoExpandOnClick.
            chartsLoopButton.Click += new EventHandler(OpenVolatilitySmileD);
            loopItemOne.Click += new EventHandler(OpenBacktestChartLoop);
            loopItemTwo.Click += new EventHandler(OpenChartAnalysisLoop);
            loopItemThree.Click += new EventHandler(OpenChartsLoop);
            loopItemFour.Click += new EventHandler(OpenChartsLoopB);
            loopItemFive.Click += new EventHandler(OpenBacktestChartLoopB);
            // The loop drop-down shows items one to five in the order they are added.
            chartsLoopButton.SubItems.Add(loopItemOne);
            chartsLoopButton.SubItems.Add(loopItemTwo);
            chartsLoopButton.SubItems.Add(loopItemThree);
            chartsLoopButton.SubItems.Add(loopItemFour);
            chartsLoopButton.SubItems.Add(loopItemFive);
            // openContainer is a second container in toolsBar, placed after toolsContainer, so the
            // tools bar shows two groups of buttons.
            openContainer.SubItems.Add(opener.Button);
            openContainer.SubItems.Add(chartsLoopButton);
            toolsBar.Items.Add(openContainer);
            // Both buttons are shared with ComparisonPanel as live references, in the same way as
            // the tab and the selection button.
            ComparisonPanel.OpenChartButton = opener.Button;
            ComparisonPanel.ChartsLoopButton = chartsLoopButton;
            // Images for the two open buttons are loaded after the references are shared; the same
            // missing-file and invalid-image exceptions apply.
            opener.Button.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.GetString('1', 869900183, 7), PowerSavingsPanel.DecodeString(25442693, 8, 8, 2)), true);
            opener.Button.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.GetString('\u0090', 869900176, 0), brameDor.Resources.Forms.frmMainImages.GetName(6, 1137878620, null)), true);
            chartsLoopButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.GetString('\u000C', 869900181, 5), ResourceLookup.GetString(4, typeof(ButtonImageKeys), 0, 1178899786)), true);
            chartsLoopButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.GetString('ý', 869900176, 0), brameDor.Resources.UserControls.ctlWelcome.GetString(844013620, null, 3, 7)), true);
            // The tools bar is added only after both of its containers and all four button images
            // are in place.
            chartTab.Panel.Controls.Add(toolsBar);

            // Settings bar
            RibbonBar settingsBar = new RibbonBar();
            // Fourth bar, holding two containers with one button each.
            settingsBar.LicenseKey = ResourceLookup.GetString(3, typeof(BarLicenseKeys), 7, 1178898571);
            settingsBar.Text = RibbonChart.SettingsBarText();
            settingsBar.ItemSpacing = 4;
            ItemContainer resetContainer = new ItemContainer();
            resetContainer.ItemSpacing = 4;
            ButtonItem resetChartsButton = new ButtonItem();
            // This button's text comes from RibbonNew rather than RibbonChart, and its handler is
            // ResetChartsAlt, not the ResetCharts used by the chart drop-down item.
            resetChartsButton.Text = RibbonNew.ResetChartsText();
            resetChartsButton.ImagePosition = eImagePosition.Top;
            resetChartsButton.Click += new EventHandler(ResetChartsAlt);
            resetChartsButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.GetString('\u007F', 869900181, 5), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.GetString(265560695, null, 7)), true);
            resetChartsButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.GetString('Ó', 869900177, 1), brameDor.Resources.Forms.frmMain.GetString('Ô', 869898839, 3)), true);
            resetContainer.SubItems.Add(resetChartsButton);
            settingsBar.Items.Add(resetContainer);
            // The hedging button gets its own container, which keeps it in a separate group from
            // the reset button inside the same bar.
            ItemContainer hedgingContainer = new ItemContainer();
            hedgingContainer.ItemSpacing = 4;
            ButtonItem hedgingSettingsButton = new ButtonItem();
            hedgingSettingsButton.Text = RibbonChart.HedgingSettingsText();
            hedgingSettingsButton.ImagePosition = eImagePosition.Top;
            hedgingSettingsButton.Click += new EventHandler(OpenHedgingSettings);
            hedgingContainer.SubItems.Add(hedgingSettingsButton);
            settingsBar.Items.Add(hedgingContainer);
            hedgingSettingsButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.GetString(',', 869900177, 1), RibbonIcebergStrategyVolatilitySmile.GetString(493964842, 3, '¯')), true);
            hedgingSettingsButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.GetString('\u001E', 869900184, 8), RibbonIcebergStrategyHedgingCharts.GetString(30, 6, 1871524131)), true);
            // The settings bar is the fourth bar added to the panel.
            chartTab.Panel.Controls.Add(settingsBar);

            // Extra analysis bar
            RibbonBar extraBar = new RibbonBar();
            // The last bar holds a single container with a single button, built in the same way as
            // the grid-analysis button.
            extraBar.LicenseKey = ResourceLookup.GetString(5, typeof(RibbonIcebergStrategyVolatilitySkew), 3, 1178898575);
            extraBar.Text = RibbonChart.ExtraBarText();
            extraBar.ItemSpacing = 4;
            ItemContainer extraContainer = new ItemContainer();
            extraContainer.ItemSpacing = 4;
            ButtonItem extraAnalysisButton = new ButtonItem();
            extraAnalysisButton.Text = RibbonChart.ExtraAnalysisText();
            extraAnalysisButton.ImagePosition = eImagePosition.Top;
            // Like the grid-analysis button, this one raises Click directly and has no drop-down.
            extraAnalysisButton.Click += new EventHandler(OpenChartAnalysisF);
            extraContainer.SubItems.Add(extraAnalysisButton);
            extraBar.Items.Add(extraContainer);
            extraAnalysisButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.GetString('v', 869900183, 7), brameDor.Resources.UserControls.ctlWelcome.GetString(844013680, null, 2, 9)), true);
            extraAnalysisButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.GetString('\u001F', 869900177, 1), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.GetString(265560997, null, 5)), true);
            // The extra bar is the fifth and last bar added to the panel.
            chartTab.Panel.Controls.Add(extraBar);

            // The panel is added as a child control and the tab as a ribbon item. Until these two
            // calls, nothing this method built is attached to the ribbon control, apart from the
            // references already handed to ComparisonPanel and the opener.
            ribbonControl.RibbonControl2.Controls.Add(chartTab.Panel);
            ribbonControl.RibbonControl2.Items.Add(chartTab);
        }
    }
}
