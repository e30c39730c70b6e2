/*
 * Builds the chart tab of the ribbon and adds it to ribbonControl. The tab has one RibbonPanel
 * holding six RibbonBar groups (Main, View, Studies, Navigation, Actions and Range), built one
 * after another in that code order. Each bar follows the same pattern: ButtonItems are created and
 * given captions, drop-down parents collect sub-items, each ItemContainer goes into its bar, and
 * the bar goes into the tab's panel. Clicks go to instance methods of this form, except two cases:
 * one ChartTitleHandler per periodicity entry, and a ButtonClosure for the crosshair item. Several
 * items and the tab itself are stored on RiskPanel properties while the locals are still in scope,
 * so other code can reach those exact instances later.
 */
using System;
using System.Collections.Generic;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Every item of the chart tab is created as a local, and the panel and tab are attached to
        /// ribbonControl only at the very end. Nothing is returned. Afterwards the items are
        /// reachable only through the ribbon's own collections, the event subscriptions that point
        /// back at this form, and the RiskPanel properties assigned along the way. Nothing here
        /// looks for an existing chart tab, so a second call would add a second, independent tab.
        /// </summary>
        private void BuildRibbon5()
        {
            // Every file-based image below is located with Path.Combine over this directory. The
            // lookup therefore starts from the application's base folder, not the process's
            // current working directory, which can differ when the program is started from a
            // shortcut or by another process.
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;

            #region Tab
            // The tab item is the entry in the ribbon's tab strip. Its page content is the panel
            // created below, linked through the tab's Panel property.
            DevComponents.DotNetBar.RibbonTabItem tabChart = new DevComponents.DotNetBar.RibbonTabItem();
            tabChart.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText02();
            // The style is set by casting a raw integer to eDotNetBarStyle. It depends on that
            // enum's numeric value rather than on a member name, and the cast compiles whatever
            // number is used.
            tabChart.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            // The tab is stored on RiskPanel so that code outside this method can reach it later.
            // The local variable goes out of scope when this method returns.
            RiskPanel.ChartTab = tabChart;

            // The panel fills the ribbon's content area and becomes the tab's page through
            // tabChart.Panel. Every bar in this method is added to tabChart.Panel.Controls, which
            // is this same object. It is also put into ribbonControl.Controls at the very end, so
            // the panel ends up with both links.
            DevComponents.DotNetBar.RibbonPanel panelChart = new DevComponents.DotNetBar.RibbonPanel();
            panelChart.Dock = System.Windows.Forms.DockStyle.Fill;
            tabChart.Panel = panelChart;
            #endregion

            #region Bar: Main
            // Each bar is one titled group inside the panel. Every bar in this method gets
            // ItemSpacing 4 and a caption from a RibbonChart resource getter.
            DevComponents.DotNetBar.RibbonBar barMain = new DevComponents.DotNetBar.RibbonBar();
            // Each bar's LicenseKey is assigned the string returned by a helper call, and the same
            // pattern repeats for every bar in this method. The Actions and Range bars pass
            // identical arguments to that helper.
            barMain.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(0, null, 7, 1391152094);
            // The bar caption uses the same resource text as the tab and as the Main drop-down
            // button. Changing that one resource relabels all three.
            barMain.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText02();
            barMain.ItemSpacing = 4;

            // A RibbonBar holds items, not loose buttons. Each group of buttons is first put into
            // an ItemContainer, and the container is added to the bar's Items.
            DevComponents.DotNetBar.ItemContainer containerMain = new DevComponents.DotNetBar.ItemContainer();
            containerMain.ItemSpacing = 4;

            // With AutoExpandOnClick set, clicking this button opens its list of sub-items. No
            // Click handler is attached to it, so its only job is to host the three commands added
            // below. ImagePosition Top stacks the image above the caption, as on all top-level
            // buttons here.
            DevComponents.DotNetBar.ButtonItem buttonMain = new DevComponents.DotNetBar.ButtonItem();
            buttonMain.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText02();
            buttonMain.AutoExpandOnClick = true;
            buttonMain.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

            // The three sub-items of the Main drop-down have captions only. They set no
            // ImagePosition or image, so they use the item defaults.
            DevComponents.DotNetBar.ButtonItem buttonMainReset = new DevComponents.DotNetBar.ButtonItem();
            buttonMainReset.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText03();

            DevComponents.DotNetBar.ButtonItem buttonMainMarket = new DevComponents.DotNetBar.ButtonItem();
            buttonMainMarket.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText04();

            DevComponents.DotNetBar.ButtonItem buttonMainStrings = new DevComponents.DotNetBar.ButtonItem();
            buttonMainStrings.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText05();

            // Handlers are attached to the sub-items, not to the parent. Each one is an instance
            // method of this form, so the commands act on this form's state.
            buttonMainReset.Click += OnResetClick2;
            buttonMainMarket.Click += OnToggleMarket;
            buttonMainStrings.Click += ApplyChart2Strings;

            // Sub-items appear in the popup in the order they are added: reset, market, strings.
            // The button goes into a container and the container into the bar. That gives the Bar,
            // ItemContainer, ButtonItem, sub-items nesting used throughout this method.
            buttonMain.SubItems.Add(buttonMainReset);
            buttonMain.SubItems.Add(buttonMainMarket);
            buttonMain.SubItems.Add(buttonMainStrings);
            containerMain.SubItems.Add(buttonMain);
            barMain.Items.Add(containerMain);

            // The path joins the base directory with a middle segment and a final segment, each
            // returned by a string helper. The flag, character and integer arguments after the
            // path are passed the same way for every file-based image in this method. The image is
            // loaded here, while the ribbon is built, after the item tree for the bar has been
            // assembled.
            buttonMain.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.DecodeResourceKey(2, 15, 1925662195, 7)), true, 'g', 0);
            // HoverImage is the image shown while the pointer is over the item. It comes from its
            // own LoadImageFromFile call with the same call shape, so each file-based button costs
            // two loads at build time.
            buttonMain.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96014256, 3, null)), true, 'g', 0);

            // The finished Main bar goes into the tab's panel. The bars are added in code order:
            // Main, View, Studies, Navigation, Actions, Range.
            tabChart.Panel.Controls.Add(barMain);
            #endregion

            #region Bar: View
            // The View bar holds two containers: the first with the options, volatility and
            // image-set buttons, the second with the finder drop-down.
            DevComponents.DotNetBar.RibbonBar barView = new DevComponents.DotNetBar.RibbonBar();
            barView.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(8, null, 8, 1391152081);
            barView.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText71();
            barView.ItemSpacing = 4;

            DevComponents.DotNetBar.ItemContainer containerView = new DevComponents.DotNetBar.ItemContainer();
            containerView.ItemSpacing = 4;

            // Options and volatility are plain buttons that run their handler directly. Only
            // buttonViewImages, which sets AutoExpandOnClick, opens a list.
            DevComponents.DotNetBar.ButtonItem buttonViewOptions = new DevComponents.DotNetBar.ButtonItem();
            buttonViewOptions.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText54();
            buttonViewOptions.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

            DevComponents.DotNetBar.ButtonItem buttonViewVolatility = new DevComponents.DotNetBar.ButtonItem();
            buttonViewVolatility.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText58();
            buttonViewVolatility.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

            DevComponents.DotNetBar.ButtonItem buttonViewImages = new DevComponents.DotNetBar.ButtonItem();
            buttonViewImages.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText41();
            buttonViewImages.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            buttonViewImages.AutoExpandOnClick = true;

            // The two image-set entries place their image to the left of the caption, the layout
            // used for every popup entry in this method that sets ImagePosition. Top-level buttons
            // use Top instead.
            DevComponents.DotNetBar.ButtonItem buttonViewImagesA = new DevComponents.DotNetBar.ButtonItem();
            buttonViewImagesA.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText43();
            buttonViewImagesA.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;

            DevComponents.DotNetBar.ButtonItem buttonViewImagesAlt = new DevComponents.DotNetBar.ButtonItem();
            buttonViewImagesAlt.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText42();
            buttonViewImagesAlt.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;

            // Both image-set entries have their own handler. Their parent, buttonViewImages, has
            // none and only expands.
            buttonViewOptions.Click += ApplyChart2Options;
            buttonViewVolatility.Click += ApplyChart2Volatility;
            buttonViewImagesA.Click += ApplyChart2Images;
            buttonViewImagesAlt.Click += ApplyChart2ImagesAlt;

            // The two image-set entries go under buttonViewImages. The three top-level buttons go
            // into containerView in left-to-right order: options, volatility, images.
            buttonViewImages.SubItems.Add(buttonViewImagesA);
            buttonViewImages.SubItems.Add(buttonViewImagesAlt);
            containerView.SubItems.Add(buttonViewOptions);
            containerView.SubItems.Add(buttonViewVolatility);
            containerView.SubItems.Add(buttonViewImages);
            barView.Items.Add(containerView);

            // Each View button gets an Image and a HoverImage through the same combined-path
            // loader as the Main bar. The helper arguments differ from call to call, so each image
            // has its own path expression.
            buttonViewOptions.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), brameDor.frmCalcoliRapidi.DecodeString(1, 1569610234, 24)), true, 'g', 0);
            buttonViewOptions.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), ThemeSelectorControl.ResolveText('b', 15, 387664450, 1)), true, 'g', 0);
            buttonViewVolatility.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96014297, 4, null)), true, 'g', 0);
            buttonViewVolatility.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), DataFeedGridForm.DecryptString(24, 470645748, 6, 'ø')), true, 'g', 0);
            buttonViewImages.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), brameDor.frmCalcoliRapidi.DecodeString(0, 1569611306, 13)), true, 'g', 0);
            buttonViewImages.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), ThemeSelectorControl.ResolveText('Ô', 31, 387664441, 1)), true, 'g', 0);

            // These two items are handed to RiskPanel while their locals are still in scope, so
            // other code can later change these exact instances. RiskPanel receives the volatility
            // button and the second image-set entry, not the image-set parent.
            RiskPanel.SourceButton = buttonViewVolatility;
            RiskPanel.GroupButton = buttonViewImagesAlt;

            // A second container in the same bar keeps the finder drop-down apart from the three
            // view buttons.
            DevComponents.DotNetBar.ItemContainer containerFinder = new DevComponents.DotNetBar.ItemContainer();
            containerFinder.ItemSpacing = 4;

            DevComponents.DotNetBar.ButtonItem buttonFinder = new DevComponents.DotNetBar.ButtonItem();
            buttonFinder.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText59();
            buttonFinder.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            // buttonFinder is a pure drop-down: it expands on click and has no handler of its own.
            // Each of its three entries gets its own handler below.
            buttonFinder.AutoExpandOnClick = true;

            DevComponents.DotNetBar.ButtonItem buttonFinderSearch = new DevComponents.DotNetBar.ButtonItem();
            buttonFinderSearch.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText60();

            DevComponents.DotNetBar.ButtonItem buttonFinderImages = new DevComponents.DotNetBar.ButtonItem();
            buttonFinderImages.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText61();

            DevComponents.DotNetBar.ButtonItem buttonFinderIndex = new DevComponents.DotNetBar.ButtonItem();
            buttonFinderIndex.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText62();

            buttonFinderSearch.Click += ApplyChart2Finder;
            buttonFinderImages.Click += ApplyChart2ImagesB;
            buttonFinderIndex.Click += ApplyChart2Index;

            // Finder entries appear in the order search, images, index. The finder button is the
            // only item in its container.
            buttonFinder.SubItems.Add(buttonFinderSearch);
            buttonFinder.SubItems.Add(buttonFinderImages);
            buttonFinder.SubItems.Add(buttonFinderIndex);
            containerFinder.SubItems.Add(buttonFinder);
            barView.Items.Add(containerFinder);

            // The finder's two images are loaded only after it has been added to the bar. Image
            // and HoverImage can be set at any point before the ribbon is shown.
            buttonFinder.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214041001, '(', typeof(MainRibbonForm.ChartTitleHandler), 7)), true, 'g', 0);
            buttonFinder.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), brameDor.Resources.Forms.frmUIPreview.DecodeString(3, 8, 6, 1081818755)), true, 'g', 0);

            // The View bar is complete once both of its containers are in it.
            tabChart.Panel.Controls.Add(barView);
            #endregion

            #region Bar: Studies
            // The Studies bar is the largest. Its first container holds an export drop-down, a
            // three-level studies menu and a periodicity menu built in a loop. A second container
            // holds the crosshair button and the tools menu.
            DevComponents.DotNetBar.RibbonBar barStudies = new DevComponents.DotNetBar.RibbonBar();
            barStudies.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(6, null, 4, 1391152093);
            barStudies.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText01();
            barStudies.ItemSpacing = 4;

            DevComponents.DotNetBar.ItemContainer containerStudies = new DevComponents.DotNetBar.ItemContainer();
            containerStudies.ItemSpacing = 4;

            DevComponents.DotNetBar.ButtonItem buttonExport = new DevComponents.DotNetBar.ButtonItem();
            buttonExport.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText50();
            // The export button only expands; the commands are on its two entries.
            buttonExport.AutoExpandOnClick = true;
            buttonExport.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

            DevComponents.DotNetBar.ButtonItem buttonExportFirst = new DevComponents.DotNetBar.ButtonItem();
            buttonExportFirst.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText52();
            buttonExportFirst.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            // Integer Tags 1 and 2 tell the two export entries apart for any code that reads
            // ButtonItem.Tag. In this method, handlers are attached per item, so Tag is not what
            // routes the click.
            buttonExportFirst.Tag = 1;

            DevComponents.DotNetBar.ButtonItem buttonExportSecond = new DevComponents.DotNetBar.ButtonItem();
            buttonExportSecond.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText51();
            buttonExportSecond.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonExportSecond.Tag = 2;

            // buttonStudies is the root of a three-level menu. It expands into the object group
            // and four study groups, and each of those also expands, through AutoExpandOnClick,
            // into its own list of commands.
            DevComponents.DotNetBar.ButtonItem buttonStudies = new DevComponents.DotNetBar.ButtonItem();
            buttonStudies.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText09();
            buttonStudies.AutoExpandOnClick = true;
            buttonStudies.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

            // The group entries only expand and have no handlers; the leaf items inside them carry
            // the commands.
            DevComponents.DotNetBar.ButtonItem buttonObjectsGroup = new DevComponents.DotNetBar.ButtonItem();
            buttonObjectsGroup.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText34();
            buttonObjectsGroup.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonObjectsGroup.AutoExpandOnClick = true;

            DevComponents.DotNetBar.ButtonItem buttonStudiesGroup1 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudiesGroup1.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText17();
            buttonStudiesGroup1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonStudiesGroup1.AutoExpandOnClick = true;

            DevComponents.DotNetBar.ButtonItem buttonStudiesGroup2 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudiesGroup2.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText23();
            buttonStudiesGroup2.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonStudiesGroup2.AutoExpandOnClick = true;

            DevComponents.DotNetBar.ButtonItem buttonStudiesGroup3 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudiesGroup3.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText27();
            buttonStudiesGroup3.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonStudiesGroup3.AutoExpandOnClick = true;

            DevComponents.DotNetBar.ButtonItem buttonStudiesGroup4 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudiesGroup4.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText11();
            buttonStudiesGroup4.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonStudiesGroup4.AutoExpandOnClick = true;

            DevComponents.DotNetBar.ButtonItem buttonStudiesExtra1 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudiesExtra1.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText16();
            buttonStudiesExtra1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            // BeginGroup draws a separator before this item. Together with the same flag on
            // buttonStudiesExtra2, it sets the two extra commands apart from the five group
            // entries above them in the root menu.
            buttonStudiesExtra1.BeginGroup = true;

            DevComponents.DotNetBar.ButtonItem buttonObject1 = new DevComponents.DotNetBar.ButtonItem();
            buttonObject1.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText35();
            buttonObject1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            // Each object entry carries a STOCKCHARTXLib.ObjectType in Tag, so the chart object
            // kind travels with the item. Each one also gets its own Click handler below.
            buttonObject1.Tag = STOCKCHARTXLib.ObjectType.otCleanBuySymbolObject;

            DevComponents.DotNetBar.ButtonItem buttonObject2 = new DevComponents.DotNetBar.ButtonItem();
            buttonObject2.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText37();
            buttonObject2.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonObject2.Tag = STOCKCHARTXLib.ObjectType.otCleanSellSymbolObject;

            DevComponents.DotNetBar.ButtonItem buttonObject3 = new DevComponents.DotNetBar.ButtonItem();
            buttonObject3.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText36();
            buttonObject3.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonObject3.Tag = STOCKCHARTXLib.ObjectType.otCleanExitSymbolObject;

            DevComponents.DotNetBar.ButtonItem buttonObject4 = new DevComponents.DotNetBar.ButtonItem();
            buttonObject4.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText38();
            buttonObject4.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            // BeginGroup puts a separator between the text object entry and the three symbol
            // object entries above it.
            buttonObject4.BeginGroup = true;
            buttonObject4.Tag = STOCKCHARTXLib.ObjectType.otTextObject;

            DevComponents.DotNetBar.ButtonItem buttonStudy1 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudy1.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText19();
            buttonStudy1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            // Study Tags are raw integers cast to STOCKCHARTXLib.StudyType. They depend on that
            // enum's numeric values rather than on member names, and the cast compiles even for a
            // number the enum does not name.
            buttonStudy1.Tag = (STOCKCHARTXLib.StudyType)14;

            DevComponents.DotNetBar.ButtonItem buttonStudy2 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudy2.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText22();
            buttonStudy2.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonStudy2.Tag = (STOCKCHARTXLib.StudyType)15;

            DevComponents.DotNetBar.ButtonItem buttonStudy3 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudy3.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText21();
            buttonStudy3.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonStudy3.Tag = (STOCKCHARTXLib.StudyType)2;

            DevComponents.DotNetBar.ButtonItem buttonStudy4 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudy4.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText20();
            buttonStudy4.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonStudy4.Tag = (STOCKCHARTXLib.StudyType)16;

            DevComponents.DotNetBar.ButtonItem buttonStudy5 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudy5.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText18();
            buttonStudy5.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonStudy5.Tag = (STOCKCHARTXLib.StudyType)14;

            DevComponents.DotNetBar.ButtonItem buttonStudy6 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudy6.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText24();
            buttonStudy6.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonStudy6.Tag = (STOCKCHARTXLib.StudyType)0;

            DevComponents.DotNetBar.ButtonItem buttonStudy7 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudy7.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText26();
            buttonStudy7.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonStudy7.Tag = (STOCKCHARTXLib.StudyType)1;

            DevComponents.DotNetBar.ButtonItem buttonStudy8 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudy8.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText25();
            buttonStudy8.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonStudy8.Tag = (STOCKCHARTXLib.StudyType)13;

            DevComponents.DotNetBar.ButtonItem buttonStudy9 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudy9.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText32();
            buttonStudy9.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonStudy9.Tag = (STOCKCHARTXLib.StudyType)3;

            DevComponents.DotNetBar.ButtonItem buttonStudy10 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudy10.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText29();
            buttonStudy10.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonStudy10.Tag = (STOCKCHARTXLib.StudyType)4;

            DevComponents.DotNetBar.ButtonItem buttonStudy11 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudy11.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText33();
            buttonStudy11.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonStudy11.Tag = (STOCKCHARTXLib.StudyType)9;

            DevComponents.DotNetBar.ButtonItem buttonStudy12 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudy12.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText30();
            buttonStudy12.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonStudy12.Tag = (STOCKCHARTXLib.StudyType)10;

            DevComponents.DotNetBar.ButtonItem buttonStudy13 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudy13.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText31();
            buttonStudy13.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonStudy13.Tag = (STOCKCHARTXLib.StudyType)11;

            DevComponents.DotNetBar.ButtonItem buttonStudy14 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudy14.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText28();
            buttonStudy14.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonStudy14.Tag = (STOCKCHARTXLib.StudyType)12;

            DevComponents.DotNetBar.ButtonItem buttonStudy15 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudy15.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText12();
            buttonStudy15.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonStudy15.Tag = (STOCKCHARTXLib.StudyType)5;

            DevComponents.DotNetBar.ButtonItem buttonStudy16 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudy16.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText13();
            buttonStudy16.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonStudy16.Tag = (STOCKCHARTXLib.StudyType)6;

            DevComponents.DotNetBar.ButtonItem buttonStudy17 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudy17.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText15();
            buttonStudy17.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonStudy17.Tag = (STOCKCHARTXLib.StudyType)8;

            DevComponents.DotNetBar.ButtonItem buttonStudy18 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudy18.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText14();
            buttonStudy18.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonStudy18.Tag = (STOCKCHARTXLib.StudyType)7;

            // buttonStudiesExtra2 is placed directly in the root studies menu, not in a group.
            // BeginGroup gives it its own separator after buttonStudiesExtra1.
            DevComponents.DotNetBar.ButtonItem buttonStudiesExtra2 = new DevComponents.DotNetBar.ButtonItem();
            buttonStudiesExtra2.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText10();
            buttonStudiesExtra2.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            buttonStudiesExtra2.BeginGroup = true;

            // The periodicity menu is filled by the loop below, not by hand. Its entries follow
            // the order of the list that drives the loop.
            DevComponents.DotNetBar.ButtonItem buttonPeriodicity = new DevComponents.DotNetBar.ButtonItem();
            buttonPeriodicity.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText63();
            buttonPeriodicity.AutoExpandOnClick = true;
            buttonPeriodicity.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

            // Eleven pairs, ordered from shortest to longest. There are five minute sizes (1, 5,
            // 10, 15, 30), three hour sizes (1, 2, 4), then one day, one week and one month.
            // Adding a pair here adds a menu entry with its own handler and needs no other change.
            List<DataFeed.PeriodicityPair> periodicities = new List<DataFeed.PeriodicityPair>
            {
                new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 1),
                new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 5),
                new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 10),
                new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 15),
                new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 30),
                new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hourly, 1),
                new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hourly, 2),
                new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hourly, 4),
                new DataFeed.PeriodicityPair(DataFeed.Periodicity.Daily, 1),
                new DataFeed.PeriodicityPair(DataFeed.Periodicity.Weekly, 1),
                new DataFeed.PeriodicityPair(DataFeed.Periodicity.Monthly, 1)
            };

            // Each pass builds a fresh handler holding this form and one pair, then a button whose
            // Click calls that handler's ApplyChartTitle. A new handler per pass is what lets each
            // button keep its own periodicity. A single shared handler would leave all eleven
            // buttons applying whichever pair was assigned last, which is Monthly 1.
            foreach (DataFeed.PeriodicityPair periodicity in periodicities)
            {
                // Owner gives the handler its way back to this form, so the per-periodicity
                // handler can act on the form's chart. It is set before the button exists.
                ChartTitleHandler titleHandler = new ChartTitleHandler();
                titleHandler.Owner = this;
                titleHandler.Periodicity = periodicity;

                DevComponents.DotNetBar.ButtonItem buttonPeriod = new DevComponents.DotNetBar.ButtonItem();
                // The caption is the ToString result of the pair read back from the handler, so
                // the menu text comes from PeriodicityPair and not from a resource. Tag holds the
                // same pair for any code that reads it from the clicked item.
                buttonPeriod.Text = titleHandler.Periodicity.ToString();
                buttonPeriod.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
                buttonPeriod.Tag = titleHandler.Periodicity;

                // The subscription is what keeps each handler alive after the loop. Nothing else
                // here holds a reference to it.
                buttonPeriod.Click += titleHandler.ApplyChartTitle;
                buttonPeriodicity.SubItems.Add(buttonPeriod);
            }

            // Each remaining Studies-bar command gets its own handler. The mapping is by variable,
            // so moving an item to another group only changes its SubItems.Add line, not its
            // handler.
            buttonExportFirst.Click += OnExportClick;
            buttonStudiesExtra1.Click += ApplyChart2Stream;
            buttonObject1.Click += ApplyChart2Strategy;
            buttonObject2.Click += ApplyChart2Chart;
            buttonObject3.Click += ApplyChart2Options2;
            buttonObject4.Click += OpenChartOptionsClick;
            buttonStudy1.Click += ApplyChartStrategyClick;
            buttonStudy2.Click += OpenChartPlotClick;
            buttonStudy3.Click += ShowChartSymbolClick;
            buttonStudy4.Click += OpenStrategySettingsClick;
            buttonStudy5.Click += OpenImagesClick;
            buttonStudy6.Click += OpenChartImagesClick;
            buttonStudy7.Click += ShowChartExportClick;
            buttonStudy8.Click += OpenStrategySettingsOrHideClick;
            buttonStudy9.Click += ShowVolatilityIndexClick;
            buttonStudy10.Click += ApplyStrategyAndResetClick;
            buttonStudy11.Click += ShowChartExportAltClick;
            buttonStudy12.Click += OpenStrategyPlanClick;
            buttonStudy13.Click += OpenImagesAltClick;
            buttonStudy14.Click += ShowVolatilityMontecarloClick;
            buttonStudy15.Click += ShowVolatilityFinderClick;
            buttonStudy16.Click += OpenChartRangeClick;
            buttonStudy17.Click += OpenChartLargeRangeClick;
            buttonStudy18.Click += OpenStrategySettingsAltClick;
            buttonStudiesExtra2.Click += ShowVolatilityFinderAltClick;

            // The two export entries appear in Tag order: first, then second.
            buttonExport.SubItems.Add(buttonExportFirst);
            buttonExport.SubItems.Add(buttonExportSecond);

            // Root menu order is the object group, the four study groups, then the two extra
            // commands, which BeginGroup sets apart with separators.
            buttonStudies.SubItems.Add(buttonObjectsGroup);
            buttonStudies.SubItems.Add(buttonStudiesGroup1);
            buttonStudies.SubItems.Add(buttonStudiesGroup2);
            buttonStudies.SubItems.Add(buttonStudiesGroup3);
            buttonStudies.SubItems.Add(buttonStudiesGroup4);
            buttonStudies.SubItems.Add(buttonStudiesExtra1);
            buttonStudies.SubItems.Add(buttonStudiesExtra2);

            // Group sizes are four object entries, then five, three, six and four studies in
            // groups one to four, eighteen studies in all. Each study variable is added to exactly
            // one group.
            buttonObjectsGroup.SubItems.Add(buttonObject1);
            buttonObjectsGroup.SubItems.Add(buttonObject2);
            buttonObjectsGroup.SubItems.Add(buttonObject3);
            buttonObjectsGroup.SubItems.Add(buttonObject4);

            buttonStudiesGroup1.SubItems.Add(buttonStudy1);
            buttonStudiesGroup1.SubItems.Add(buttonStudy2);
            buttonStudiesGroup1.SubItems.Add(buttonStudy3);
            buttonStudiesGroup1.SubItems.Add(buttonStudy4);
            buttonStudiesGroup1.SubItems.Add(buttonStudy5);

            buttonStudiesGroup2.SubItems.Add(buttonStudy6);
            buttonStudiesGroup2.SubItems.Add(buttonStudy7);
            buttonStudiesGroup2.SubItems.Add(buttonStudy8);

            buttonStudiesGroup3.SubItems.Add(buttonStudy9);
            buttonStudiesGroup3.SubItems.Add(buttonStudy10);
            buttonStudiesGroup3.SubItems.Add(buttonStudy11);
            buttonStudiesGroup3.SubItems.Add(buttonStudy12);
            buttonStudiesGroup3.SubItems.Add(buttonStudy13);
            buttonStudiesGroup3.SubItems.Add(buttonStudy14);

            buttonStudiesGroup4.SubItems.Add(buttonStudy15);
            buttonStudiesGroup4.SubItems.Add(buttonStudy16);
            buttonStudiesGroup4.SubItems.Add(buttonStudy17);
            buttonStudiesGroup4.SubItems.Add(buttonStudy18);

            // The export, studies and periodicity drop-downs sit side by side in one container.
            // The crosshair and tools items go into a second container that is added to the same
            // bar further down.
            containerStudies.SubItems.Add(buttonExport);
            containerStudies.SubItems.Add(buttonStudies);
            containerStudies.SubItems.Add(buttonPeriodicity);
            barStudies.Items.Add(containerStudies);

            // The export drop-down parent is handed to RiskPanel before its images are set. The
            // later image assignments change the same object RiskPanel now refers to.
            RiskPanel.ScanButton = buttonExport;
            buttonExport.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(5, null, 0, 1391152980)), true, 'g', 0);
            buttonExport.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040896, '\u0083', typeof(ChartIconSet), 1)), true, 'g', 0);
            buttonPeriodicity.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), brameDor.Resources.Forms.frmUIPreview.DecodeString(1, 2, 2, 1081818816)), true, 'g', 0);
            buttonPeriodicity.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), SplashForm.DecodeString(14L, '$', 1, 727892347)), true, 'g', 0);
            buttonStudies.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), brameDor.Resources.Forms.frmUIPreview.DecodeString(7, 11, 0, 1081818769)), true, 'g', 0);
            buttonStudies.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), SplashForm.DecodeString(5L, '\u0085', 6, 727892261)), true, 'g', 0);

            // The crosshair button is reached through this closure object. CrosshairItem holds the
            // button and OnCrosshairToggled is its click handler, so the handler's own object
            // already holds a reference to the item.
            ButtonClosure crosshairClosure = new ButtonClosure();

            DevComponents.DotNetBar.ItemContainer containerTools = new DevComponents.DotNetBar.ItemContainer();
            containerTools.ItemSpacing = 4;

            DevComponents.DotNetBar.ButtonItem buttonCrosshair = new DevComponents.DotNetBar.ButtonItem();
            buttonCrosshair.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText07();
            buttonCrosshair.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            // The Click subscription, the container, the RiskPanel assignment and the image lines
            // below all read CrosshairItem back from the closure. This assignment has to come
            // before all of them.
            crosshairClosure.CrosshairItem = buttonCrosshair;

            // buttonTools differs from the other drop-downs in this method: AutoExpandOnClick is
            // not set, and the parent has a Click handler of its own. The parent is therefore a
            // command in its own right as well as the holder of five sub-items.
            DevComponents.DotNetBar.ButtonItem buttonTools = new DevComponents.DotNetBar.ButtonItem();
            buttonTools.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText65();
            buttonTools.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

            DevComponents.DotNetBar.ButtonItem buttonTool1 = new DevComponents.DotNetBar.ButtonItem();
            buttonTool1.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText68();
            buttonTool1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;

            DevComponents.DotNetBar.ButtonItem buttonTool2 = new DevComponents.DotNetBar.ButtonItem();
            buttonTool2.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText67();
            buttonTool2.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;

            DevComponents.DotNetBar.ButtonItem buttonTool3 = new DevComponents.DotNetBar.ButtonItem();
            buttonTool3.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText70();
            buttonTool3.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;

            DevComponents.DotNetBar.ButtonItem buttonTool4 = new DevComponents.DotNetBar.ButtonItem();
            buttonTool4.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText66();
            buttonTool4.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;

            DevComponents.DotNetBar.ButtonItem buttonTool5 = new DevComponents.DotNetBar.ButtonItem();
            buttonTool5.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText69();
            buttonTool5.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;

            // Subscribing through the closure ties the event to that closure instance. The
            // delegate keeps the closure reachable after this method returns.
            crosshairClosure.CrosshairItem.Click += crosshairClosure.OnCrosshairToggled;

            // Six handlers: one on the tools parent and one on each of its five entries, in the
            // order the entries are later added.
            buttonTools.Click += RunChartLoopOneClick;
            buttonTool1.Click += RunChartLoopTwoClick;
            buttonTool2.Click += RunChartLoopThreeClick;
            buttonTool3.Click += RunChartLoopFourClick;
            buttonTool4.Click += RunChartLoopFiveClick;
            buttonTool5.Click += RunChartLoopSixClick;

            buttonTools.SubItems.Add(buttonTool1);
            buttonTools.SubItems.Add(buttonTool2);
            buttonTools.SubItems.Add(buttonTool3);
            buttonTools.SubItems.Add(buttonTool4);
            buttonTools.SubItems.Add(buttonTool5);
            // The container takes the item read from the closure, which is the same object as
            // buttonCrosshair.
            containerTools.SubItems.Add(crosshairClosure.CrosshairItem);
            containerTools.SubItems.Add(buttonTools);
            // This second container places the crosshair and tools items after the export, studies
            // and periodicity drop-downs within the Studies bar.
            barStudies.Items.Add(containerTools);

            // Both items are handed to RiskPanel before their images are set. Later image changes
            // show up on the same objects RiskPanel holds.
            RiskPanel.FeedButton = crosshairClosure.CrosshairItem;
            RiskPanel.ScannerButton = buttonTools;

            crosshairClosure.CrosshairItem.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961057, null, '\u0019', 3)), true, 'g', 0);
            crosshairClosure.CrosshairItem.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), DataFeedGridForm.DecryptString(0, 470645700, 3, 'q')), true, 'g', 0);
            buttonTools.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), brameDor.frmCalcoliRapidi.DecodeString(8, 1569611288, 8)), true, 'g', 0);
            buttonTools.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), ThemeSelectorControl.ResolveText('\u009C', 14, 387664425, 4)), true, 'g', 0);

            tabChart.Panel.Controls.Add(barStudies);
            #endregion

            #region Bar: Navigation
            // The Navigation bar lays its buttons out as a small grid. One container holds a left
            // column, a right column and a larger range button, and each column stacks three rows.
            DevComponents.DotNetBar.RibbonBar barNavigation = new DevComponents.DotNetBar.RibbonBar();
            barNavigation.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(15, null, 2, 1391152091);
            barNavigation.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText72();
            barNavigation.ItemSpacing = 4;

            DevComponents.DotNetBar.ItemContainer containerNavigation = new DevComponents.DotNetBar.ItemContainer();
            containerNavigation.ItemSpacing = 4;

            DevComponents.DotNetBar.ItemContainer containerNavigationLeft = new DevComponents.DotNetBar.ItemContainer();
            // The columns use vertical orientation and spacing 1, so their three rows stack
            // tightly. The rows keep the container's default orientation with spacing 4 between
            // their buttons.
            containerNavigationLeft.ItemSpacing = 1;
            containerNavigationLeft.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;

            DevComponents.DotNetBar.ItemContainer containerNavigationRight = new DevComponents.DotNetBar.ItemContainer();
            containerNavigationRight.ItemSpacing = 1;
            containerNavigationRight.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;

            DevComponents.DotNetBar.ItemContainer rowNavigation1 = new DevComponents.DotNetBar.ItemContainer();
            rowNavigation1.ItemSpacing = 4;

            DevComponents.DotNetBar.ItemContainer rowNavigation2 = new DevComponents.DotNetBar.ItemContainer();
            rowNavigation2.ItemSpacing = 4;

            DevComponents.DotNetBar.ItemContainer rowNavigation3 = new DevComponents.DotNetBar.ItemContainer();
            rowNavigation3.ItemSpacing = 4;

            DevComponents.DotNetBar.ItemContainer rowNavigation4 = new DevComponents.DotNetBar.ItemContainer();
            rowNavigation4.ItemSpacing = 4;

            DevComponents.DotNetBar.ItemContainer rowNavigation5 = new DevComponents.DotNetBar.ItemContainer();
            rowNavigation5.ItemSpacing = 4;

            DevComponents.DotNetBar.ItemContainer rowNavigation6 = new DevComponents.DotNetBar.ItemContainer();
            rowNavigation6.ItemSpacing = 4;

            // Spacer items are disabled, captionless buttons showing the spacer image. They have
            // no handler and exist only to take up the first slot of a row, pushing the next
            // button to the second slot.
            DevComponents.DotNetBar.ButtonItem spacerNavigation1 = new DevComponents.DotNetBar.ButtonItem();
            spacerNavigation1.Text = string.Empty;
            spacerNavigation1.Image = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetSpacerImage();
            spacerNavigation1.Enabled = false;

            // The navigation buttons have an empty caption. Their images come from
            // RibbonChartImages getters instead of LoadImageFromFile, so these buttons do not
            // depend on files under the base directory.
            DevComponents.DotNetBar.ButtonItem buttonNavigation1 = new DevComponents.DotNetBar.ButtonItem();
            buttonNavigation1.Text = string.Empty;
            buttonNavigation1.Image = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetNavigationImage1();
            buttonNavigation1.HoverImage = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetNavigationImage1Hover();

            DevComponents.DotNetBar.ButtonItem buttonNavigation2 = new DevComponents.DotNetBar.ButtonItem();
            buttonNavigation2.Text = string.Empty;
            buttonNavigation2.Image = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetNavigationImage2();
            buttonNavigation2.HoverImage = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetNavigationImage2Hover();

            DevComponents.DotNetBar.ButtonItem buttonNavigation3 = new DevComponents.DotNetBar.ButtonItem();
            buttonNavigation3.Text = string.Empty;
            buttonNavigation3.Image = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetNavigationImage3();
            buttonNavigation3.HoverImage = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetNavigationImage3Hover();

            DevComponents.DotNetBar.ButtonItem buttonNavigation4 = new DevComponents.DotNetBar.ButtonItem();
            buttonNavigation4.Text = string.Empty;
            // buttonNavigation4 reuses the image pair of buttonNavigation1, and buttonNavigation5
            // reuses that of buttonNavigation2. Changing one of those getters changes two buttons.
            buttonNavigation4.Image = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetNavigationImage1();
            buttonNavigation4.HoverImage = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetNavigationImage1Hover();

            DevComponents.DotNetBar.ButtonItem spacerNavigation2 = new DevComponents.DotNetBar.ButtonItem();
            spacerNavigation2.Text = string.Empty;
            spacerNavigation2.Image = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetSpacerImage();
            spacerNavigation2.Enabled = false;

            DevComponents.DotNetBar.ButtonItem buttonNavigation5 = new DevComponents.DotNetBar.ButtonItem();
            buttonNavigation5.Text = string.Empty;
            buttonNavigation5.Image = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetNavigationImage2();
            buttonNavigation5.HoverImage = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetNavigationImage2Hover();

            DevComponents.DotNetBar.ButtonItem spacerNavigation3 = new DevComponents.DotNetBar.ButtonItem();
            spacerNavigation3.Text = string.Empty;
            spacerNavigation3.Image = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetSpacerImage();
            spacerNavigation3.Enabled = false;

            DevComponents.DotNetBar.ButtonItem buttonNavigation6 = new DevComponents.DotNetBar.ButtonItem();
            buttonNavigation6.Text = string.Empty;
            buttonNavigation6.Image = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetNavigationImage4();
            buttonNavigation6.HoverImage = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetNavigationImage4Hover();

            DevComponents.DotNetBar.ButtonItem buttonNavigation7 = new DevComponents.DotNetBar.ButtonItem();
            buttonNavigation7.Text = string.Empty;
            buttonNavigation7.Image = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetNavigationImage5();
            buttonNavigation7.HoverImage = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetNavigationImage5Hover();

            DevComponents.DotNetBar.ButtonItem buttonNavigation8 = new DevComponents.DotNetBar.ButtonItem();
            buttonNavigation8.Text = string.Empty;
            buttonNavigation8.Image = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetNavigationImage6();
            buttonNavigation8.HoverImage = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetNavigationImage6Hover();

            DevComponents.DotNetBar.ButtonItem buttonNavigation9 = new DevComponents.DotNetBar.ButtonItem();
            buttonNavigation9.Text = string.Empty;
            buttonNavigation9.Image = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetNavigationImage7();
            buttonNavigation9.HoverImage = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetNavigationImage7Hover();

            DevComponents.DotNetBar.ButtonItem spacerNavigation4 = new DevComponents.DotNetBar.ButtonItem();
            spacerNavigation4.Text = string.Empty;
            spacerNavigation4.Image = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetSpacerImage();
            spacerNavigation4.Enabled = false;

            DevComponents.DotNetBar.ButtonItem buttonNavigation10 = new DevComponents.DotNetBar.ButtonItem();
            buttonNavigation10.Text = string.Empty;
            buttonNavigation10.Image = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetNavigationImage8();
            buttonNavigation10.HoverImage = brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetNavigationImage8Hover();

            // The range button is the only Navigation item with a caption and file-based images.
            // It sits to the right of the two columns.
            DevComponents.DotNetBar.ButtonItem buttonNavigationRange = new DevComponents.DotNetBar.ButtonItem();
            buttonNavigationRange.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText53();
            buttonNavigationRange.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

            // Handlers are wired out of declaration order. Each subscription names its own
            // variable, so the order of these lines has no effect.
            buttonNavigation3.Click += ApplyChartSignalClick;
            buttonNavigation1.Click += OpenChartDrawClick;
            buttonNavigation5.Click += OpenStrategySettingsThirdClick;
            buttonNavigation4.Click += OpenMontecarloSettingsClick;
            buttonNavigation2.Click += OpenMontecarloAltClick;
            buttonNavigation8.Click += ShowOptionsEvaluatorClick;
            buttonNavigation7.Click += ShowVolatilityFinderThirdClick;
            buttonNavigation9.Click += OpenOptimizeParameterClick;
            buttonNavigation6.Click += ExportChartClick;
            buttonNavigation10.Click += OpenRangeClick;
            buttonNavigationRange.Click += ApplyChartRangeClick;

            // The left column has three rows. Row 1 is a spacer plus button 1, row 2 is buttons 2,
            // 3 and 4, and row 3 is a spacer plus button 5. Because the spacer fills the first
            // slot, buttons 1 and 5 occupy the second slot, the same position button 3 holds in
            // row 2.
            rowNavigation1.SubItems.Add(spacerNavigation1);
            rowNavigation1.SubItems.Add(buttonNavigation1);
            rowNavigation2.SubItems.Add(buttonNavigation2);
            rowNavigation2.SubItems.Add(buttonNavigation3);
            rowNavigation2.SubItems.Add(buttonNavigation4);
            rowNavigation3.SubItems.Add(spacerNavigation2);
            rowNavigation3.SubItems.Add(buttonNavigation5);
            // The right column repeats that shape with buttons 6 to 10: a spacer plus 6, then 7, 8
            // and 9, then a spacer plus 10.
            rowNavigation4.SubItems.Add(spacerNavigation3);
            rowNavigation4.SubItems.Add(buttonNavigation6);
            rowNavigation5.SubItems.Add(buttonNavigation7);
            rowNavigation5.SubItems.Add(buttonNavigation8);
            rowNavigation5.SubItems.Add(buttonNavigation9);
            rowNavigation6.SubItems.Add(spacerNavigation4);
            rowNavigation6.SubItems.Add(buttonNavigation10);

            // The left column gets rows 1 to 3 and the right column rows 4 to 6. Moving a row
            // between columns changes the grid shape, not the handlers.
            containerNavigationLeft.SubItems.Add(rowNavigation1);
            containerNavigationLeft.SubItems.Add(rowNavigation2);
            containerNavigationLeft.SubItems.Add(rowNavigation3);
            containerNavigationRight.SubItems.Add(rowNavigation4);
            containerNavigationRight.SubItems.Add(rowNavigation5);
            containerNavigationRight.SubItems.Add(rowNavigation6);

            containerNavigation.SubItems.Add(containerNavigationLeft);
            containerNavigation.SubItems.Add(containerNavigationRight);
            // The range button is added to the outer container after both columns, so it comes
            // last in that container's layout.
            containerNavigation.SubItems.Add(buttonNavigationRange);
            barNavigation.Items.Add(containerNavigation);

            buttonNavigationRange.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040956, '^', typeof(OrderConfirmationControl), 3)), true, 'g', 0);
            buttonNavigationRange.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), brameDor.Resources.Forms.frmUIPreview.DecodeString(30, 9, 7, 1081818838)), true, 'g', 0);

            // The range button goes to RiskPanel after its images are loaded. It is the only
            // Navigation item given out this way.
            RiskPanel.ReplayButton = buttonNavigationRange;
            tabChart.Panel.Controls.Add(barNavigation);
            #endregion

            #region Bar: Actions
            // The Actions bar has two drop-downs with two entries each and a direct reset button.
            DevComponents.DotNetBar.RibbonBar barActions = new DevComponents.DotNetBar.RibbonBar();
            barActions.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(3, null, 2, 1391152091);
            barActions.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText64();
            barActions.ItemSpacing = 4;

            DevComponents.DotNetBar.ItemContainer containerActions = new DevComponents.DotNetBar.ItemContainer();
            containerActions.ItemSpacing = 4;

            DevComponents.DotNetBar.ButtonItem buttonActionsA = new DevComponents.DotNetBar.ButtonItem();
            buttonActionsA.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText44();
            buttonActionsA.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            buttonActionsA.AutoExpandOnClick = true;

            DevComponents.DotNetBar.ButtonItem buttonActionsB = new DevComponents.DotNetBar.ButtonItem();
            buttonActionsB.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText55();
            buttonActionsB.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            buttonActionsB.AutoExpandOnClick = true;

            // The four drop-down entries have captions only. They set no ImagePosition and no
            // images, so they use the item defaults.
            DevComponents.DotNetBar.ButtonItem buttonActionA1 = new DevComponents.DotNetBar.ButtonItem();
            buttonActionA1.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText46();

            DevComponents.DotNetBar.ButtonItem buttonActionA2 = new DevComponents.DotNetBar.ButtonItem();
            buttonActionA2.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText45();

            DevComponents.DotNetBar.ButtonItem buttonActionB1 = new DevComponents.DotNetBar.ButtonItem();
            buttonActionB1.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText57();

            DevComponents.DotNetBar.ButtonItem buttonActionB2 = new DevComponents.DotNetBar.ButtonItem();
            buttonActionB2.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText56();

            DevComponents.DotNetBar.ButtonItem buttonActionReset = new DevComponents.DotNetBar.ButtonItem();
            // Unlike every other caption in this method, the reset button's text comes from a
            // property on RibbonTools rather than a RibbonChart getter.
            buttonActionReset.Text = brameDor.Resources.Forms.Ribbon.RibbonTools.LocalizedText23;
            buttonActionReset.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

            // Only the leaf entries and the reset button get handlers. The two drop-down parents
            // only expand.
            buttonActionA1.Click += OpenBacktestClick;
            buttonActionA2.Click += ApplyRapidCalcClick;
            buttonActionB1.Click += ShowVolatilityIndexAltClick;
            buttonActionB2.Click += OpenImagesThirdClick;
            buttonActionReset.Click += ResetChartClick;

            buttonActionsA.SubItems.Add(buttonActionA1);
            buttonActionsA.SubItems.Add(buttonActionA2);
            buttonActionsB.SubItems.Add(buttonActionB1);
            buttonActionsB.SubItems.Add(buttonActionB2);
            containerActions.SubItems.Add(buttonActionsA);
            containerActions.SubItems.Add(buttonActionsB);
            containerActions.SubItems.Add(buttonActionReset);
            barActions.Items.Add(containerActions);

            buttonActionsA.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), brameDor.Resources.Forms.frmUIPreview.DecodeString(28, 12, 5, 1081818797)), true, 'g', 0);
            buttonActionsA.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), SplashForm.DecodeString(7L, '\u008F', 6, 727892305)), true, 'g', 0);
            buttonActionsB.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(0, null, 3, 1391153008)), true, 'g', 0);
            buttonActionsB.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040849, 'b', typeof(brameDor.Resources.Forms.Ribbon.RibbonApps), 5)), true, 'g', 0);
            buttonActionReset.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), brameDor.Resources.Forms.frmUIPreview.DecodeString(31, 1, 2, 1081818857)), true, 'g', 0);
            buttonActionReset.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), SplashForm.DecodeString(9L, 'Ù', 4, 727892334)), true, 'g', 0);

            // The two entries of the second Actions drop-down are handed to RiskPanel; their
            // parent button is not.
            RiskPanel.TweetButton = buttonActionB1;
            RiskPanel.TooltipButton = buttonActionB2;

            tabChart.Panel.Controls.Add(barActions);
            #endregion

            #region Bar: Range
            // The Range bar has one drop-down with two entries and two direct buttons.
            DevComponents.DotNetBar.RibbonBar barRange = new DevComponents.DotNetBar.RibbonBar();
            barRange.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(3, null, 2, 1391152091);
            barRange.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText08();
            barRange.ItemSpacing = 4;

            DevComponents.DotNetBar.ItemContainer containerRange = new DevComponents.DotNetBar.ItemContainer();
            containerRange.ItemSpacing = 4;

            DevComponents.DotNetBar.ButtonItem buttonRangeOptions = new DevComponents.DotNetBar.ButtonItem();
            buttonRangeOptions.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText47();
            buttonRangeOptions.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            buttonRangeOptions.AutoExpandOnClick = true;

            DevComponents.DotNetBar.ButtonItem buttonRangeIndex = new DevComponents.DotNetBar.ButtonItem();
            buttonRangeIndex.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText40();
            buttonRangeIndex.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

            DevComponents.DotNetBar.ButtonItem buttonRangeLevels = new DevComponents.DotNetBar.ButtonItem();
            buttonRangeLevels.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText39();
            buttonRangeLevels.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

            DevComponents.DotNetBar.ButtonItem buttonRangeEvaluator = new DevComponents.DotNetBar.ButtonItem();
            buttonRangeEvaluator.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText48();

            DevComponents.DotNetBar.ButtonItem buttonRangeChart = new DevComponents.DotNetBar.ButtonItem();
            buttonRangeChart.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.GetResourceText49();

            // The drop-down parent has no handler. Its two entries and the two direct buttons each
            // have one.
            buttonRangeEvaluator.Click += ShowOptionsEvaluatorAltClick;
            buttonRangeChart.Click += OpenChartRangeAltClick;
            buttonRangeIndex.Click += ShowVolatilityIndexThirdClick;
            buttonRangeLevels.Click += ApplySignalLevelsClick;

            // Container order is the options drop-down, then the index button, then the levels
            // button.
            buttonRangeOptions.SubItems.Add(buttonRangeEvaluator);
            buttonRangeOptions.SubItems.Add(buttonRangeChart);
            containerRange.SubItems.Add(buttonRangeOptions);
            containerRange.SubItems.Add(buttonRangeIndex);
            containerRange.SubItems.Add(buttonRangeLevels);
            barRange.Items.Add(containerRange);

            // The three top-level Range buttons each get Image and HoverImage from the
            // combined-path loader. The two popup entries get no images.
            buttonRangeOptions.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96014242, 3, null)), true, 'g', 0);
            buttonRangeOptions.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), DataFeedGridForm.DecryptString(5, 470645712, 6, 'e')), true, 'g', 0);
            buttonRangeIndex.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), brameDor.frmCalcoliRapidi.DecodeString(6, 1569611328, 5)), true, 'g', 0);
            buttonRangeIndex.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), ThemeSelectorControl.ResolveText('^', 4, 387664398, 7)), true, 'g', 0);
            buttonRangeLevels.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), ThemeSelectorControl.ResolveText('\u0007', 1, 387664491, 3)), true, 'g', 0);
            buttonRangeLevels.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.DecodeResourceKey(29, 1, 1925662160, 7)), true, 'g', 0);

            tabChart.Panel.Controls.Add(barRange);
            #endregion

            // The panel is parented by ribbonControl and the tab is added to its Items only after
            // all six bars are in the panel. The panel is added first and the tab last.
            ribbonControl.Controls.Add(tabChart.Panel);
            ribbonControl.Items.Add(tabChart);
        }
    }
}
