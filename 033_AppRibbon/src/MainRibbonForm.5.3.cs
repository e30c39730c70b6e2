/*
 * Builds the chart ribbon tab and attaches it to ribbonControl.RibbonControl2. The tab's panel
 * holds six RibbonBars, added in this order: charts, analysis, studies with tools, navigation,
 * tools and workspace. Each bar holds ItemContainers of ButtonItems, and each clickable item's
 * Click event is wired to a handler method on this form or on a small handler object. Most button
 * images are read from disk through the local LoadImage function. Selected tab, buttons and items
 * are also assigned to properties of AssetsZScoreViewButton. The tab itself is registered with the
 * ribbon only in the last two statements.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using brameDor.Resources.UserControls.Sidebar;
using brameDor.Resources.UserControls;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;


namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Creates every control of the tab in one pass and returns nothing. If any step throws,
		/// for example a missing image file, the method stops there and the final two statements
		/// never run, so the tab is never added to the ribbon. The AssetsZScoreViewButton
		/// assignments made before that point stay in place.
		/// </summary>
		private void BuildRibbonTabs5()
		{
			// The `as string` conversion gives null when the returned object is not a string. A
			// null base directory makes Path.Combine inside LoadImage throw ArgumentNullException
			// on the first image load.
			var baseDirectory = OrderConfirmationOptions.Ⴗ<AppDomain>(RibbonWindow.ႰႷ(901, 'Έ'), 1003, 1009) as string;

			// A local function that captures baseDirectory, so each call resolves folder and
			// fileName under that one root. Image.FromFile passes true to use embedded color
			// management. It throws FileNotFoundException for a missing file and
			// OutOfMemoryException for an unreadable image format. Each call returns a new Image,
			// and the file stays locked while that Image is alive.
			Image LoadImage(string folder, string fileName)
			{
				return Image.FromFile(Path.Combine(baseDirectory, folder, fileName), true);
			}

			// The tab and its fill-docked panel are linked through chartTab.Panel. Every bar below
			// is added to that panel's Controls, not to the tab directly.
			var chartTab = new RibbonTabItem();
			chartTab.Text = RibbonChart.ႷႭ();
			chartTab.Style = (eDotNetBarStyle)9;
			// The tab is published before any bar exists, so this reference is already set even if
			// a later step throws.
			AssetsZScoreViewButton.ChartTab = chartTab;
			var chartPanel = new RibbonPanel();
			chartPanel.Dock = DockStyle.Fill;
			chartTab.Panel = chartPanel;

			var chartsBar = new RibbonBar();
			chartsBar.LicenseKey = ResourceLookup.Ⴐ(8, typeof(ChartBarResource), 7, 1178898571);
			chartsBar.Text = RibbonChart.ႷႭ();
			chartsBar.ItemSpacing = 4;
			var chartsContainer = new ItemContainer { ItemSpacing = 4 };
			// AutoExpandOnClick makes a click on this button open its three sub-items.
			// chartsButton itself has no Click handler.
			var chartsButton = new ButtonItem { Text = RibbonChart.ႷႭ(), AutoExpandOnClick = true, ImagePosition = eImagePosition.Top };
			var reloadChartsItem = new ButtonItem { Text = RibbonChart.ႷႷ() };
			var refreshLayoutItem = new ButtonItem { Text = RibbonChart.ႷႨ() };
			var tpoChartItem = new ButtonItem { Text = RibbonChart.ႷႣ() };
			// Each sub-item gets its own handler. The parent button only groups them in its popup.
			reloadChartsItem.Click += ReloadChartsAlt;
			refreshLayoutItem.Click += RefreshLayoutAlt;
			tpoChartItem.Click += OpenTpoChart;
			chartsButton.SubItems.Add(reloadChartsItem);
			chartsButton.SubItems.Add(refreshLayoutItem);
			chartsButton.SubItems.Add(tpoChartItem);
			chartsContainer.SubItems.Add(chartsButton);
			chartsBar.Items.Add(chartsContainer);
			// Both the normal and the hover image come from LoadImage. Each call takes a folder
			// name and a file name, and a missing file aborts the rest of the build.
			chartsButton.Image = LoadImage(frmMain.Ⴍ('\u0006', 869900181, 5), frmOptimizeParameter.Ⴓ(265560961, null, 0));
			chartsButton.HoverImage = LoadImage(frmMain.Ⴍ('9', 869900183, 7), frmMain.Ⴍ('!', 869898853, 5));
			chartTab.Panel.Controls.Add(chartsBar);

			var analysisBar = new RibbonBar();
			analysisBar.LicenseKey = ResourceLookup.Ⴐ(6, typeof(ChartButtonType), 3, 1178898575);
			analysisBar.Text = RibbonChart.ႰႣႠ();
			analysisBar.ItemSpacing = 4;
			var analysisContainer = new ItemContainer { ItemSpacing = 4 };
			// tpoChartButton and whatIfButton fire their own Click handlers. optimizationButton,
			// like chartsButton, only expands to show its two items.
			var tpoChartButton = new ButtonItem { Text = RibbonChart.ႰႷႼ(), ImagePosition = eImagePosition.Top };
			var whatIfButton = new ButtonItem { Text = RibbonChart.ႰႨႷ(), ImagePosition = eImagePosition.Top };
			var optimizationButton = new ButtonItem { Text = RibbonChart.ႰႭႠ(), ImagePosition = eImagePosition.Top, AutoExpandOnClick = true };
			var optimizationEstimateItem = new ButtonItem { Text = RibbonChart.ႰႭႳ(), ImagePosition = eImagePosition.Left };
			var chartsItem = new ButtonItem { Text = RibbonChart.ႰႭႥ(), ImagePosition = eImagePosition.Left };
			tpoChartButton.Click += OpenTpoChartB;
			whatIfButton.Click += OpenWhatIfChart;
			optimizationEstimateItem.Click += OpenOptimizationEstimate;
			chartsItem.Click += OpenChartsC;
			optimizationButton.SubItems.Add(optimizationEstimateItem);
			optimizationButton.SubItems.Add(chartsItem);
			analysisContainer.SubItems.Add(tpoChartButton);
			analysisContainer.SubItems.Add(whatIfButton);
			analysisContainer.SubItems.Add(optimizationButton);
			analysisBar.Items.Add(analysisContainer);
			// The image pairs below are loaded after the items are already placed in the
			// container, so they are attached to existing items. A failure here leaves analysisBar
			// filled but never added to the panel.
			tpoChartButton.Image = LoadImage(frmMain.Ⴍ('\u0014', 869900182, 6), ResourceLookup.Ⴐ(6, typeof(BacktestImageResource), 2, 1178899747));
			tpoChartButton.HoverImage = LoadImage(frmMain.Ⴍ('\\', 869900177, 1), ctlWelcome.Ⴗ(844013613, null, 0, 2));
			whatIfButton.Image = LoadImage(frmMain.Ⴍ('\u0018', 869900183, 7), frmMain.Ⴍ('\u0018', 869898822, 4));
			whatIfButton.HoverImage = LoadImage(frmMain.Ⴍ('å', 869900181, 5), frmMainImages.ႰႰ(7, 1137878632, null));
			optimizationButton.Image = LoadImage(frmMain.Ⴍ('\n', 869900177, 1), ResourceLookup.Ⴐ(11, typeof(DataManagerUIBinder), 3, 1178899795));
			optimizationButton.HoverImage = LoadImage(frmMain.Ⴍ('ç', 869900176, 0), ctlWelcome.Ⴗ(844013575, null, 5, 9));
			// These two items are exposed through AssetsZScoreViewButton. chartsItem is published
			// as GroupButton even though it sits inside the optimization drop-down.
			AssetsZScoreViewButton.SymbolsButton = whatIfButton;
			AssetsZScoreViewButton.GroupButton = chartsItem;

			// A second container on the same analysisBar places the layout drop-down in the same
			// bar, beside the first three buttons.
			var layoutContainer = new ItemContainer { ItemSpacing = 4 };
			var layoutButton = new ButtonItem { Text = RibbonChart.ႰႨႨ(), ImagePosition = eImagePosition.Top, AutoExpandOnClick = true };
			var globalLayoutItem = new ButtonItem { Text = RibbonChart.ႰႨႣ() };
			var globalLayoutItemB = new ButtonItem { Text = RibbonChart.ႰႨႠ() };
			var vegaInOutItem = new ButtonItem { Text = RibbonChart.ႰႨႥ() };
			globalLayoutItem.Click += OpenGlobalLayout;
			globalLayoutItemB.Click += OpenGlobalLayoutB;
			vegaInOutItem.Click += OpenVegaInOut;
			layoutButton.SubItems.Add(globalLayoutItem);
			layoutButton.SubItems.Add(globalLayoutItemB);
			layoutButton.SubItems.Add(vegaInOutItem);
			layoutContainer.SubItems.Add(layoutButton);
			// The layout container goes into analysisBar, so it appears in the same bar as the
			// TPO, what-if and optimization buttons.
			analysisBar.Items.Add(layoutContainer);
			layoutButton.Image = LoadImage(frmMain.Ⴍ('X', 869900177, 1), RibbonWindow.Ⴍ(typeof(brameDor.Properties.Resources), 2043846246, 7));
			layoutButton.HoverImage = LoadImage(frmMain.Ⴍ('¥', 869900181, 5), RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964803, 5, '\u000E'));
			chartTab.Panel.Controls.Add(analysisBar);

			var studiesBar = new RibbonBar();
			studiesBar.LicenseKey = ResourceLookup.Ⴐ(2, typeof(RibbonIcebergOptionsEvaluator2D), 1, 1178898573);
			studiesBar.Text = RibbonChart.ႷႰ();
			studiesBar.ItemSpacing = 4;
			var studiesContainer = new ItemContainer { ItemSpacing = 4 };
			var periodButton = new ButtonItem { Text = RibbonChart.ႰႷႣ(), AutoExpandOnClick = true, ImagePosition = eImagePosition.Top };
			// The two period items carry the plain integers 1 and 2 in Tag. Only periodFirstItem
			// gets a Click handler, at the wiring block further down.
			var periodFirstItem = new ButtonItem { Text = RibbonChart.ႰႷႥ(), ImagePosition = eImagePosition.Left, Tag = 1 };
			var periodSecondItem = new ButtonItem { Text = RibbonChart.ႰႷႠ(), ImagePosition = eImagePosition.Left, Tag = 2 };
			var studiesButton = new ButtonItem { Text = RibbonChart.ႨႼ(), AutoExpandOnClick = true, ImagePosition = eImagePosition.Top };
			var objectsGroup = new ButtonItem { Text = RibbonChart.ႰႰႼ(), ImagePosition = eImagePosition.Left, AutoExpandOnClick = true };
			var studiesGroupOne = new ButtonItem { Text = RibbonChart.ႰႤႭ(), ImagePosition = eImagePosition.Left, AutoExpandOnClick = true };
			var studiesGroupTwo = new ButtonItem { Text = RibbonChart.ႰႤႳ(), ImagePosition = eImagePosition.Left, AutoExpandOnClick = true };
			var studiesGroupThree = new ButtonItem { Text = RibbonChart.ႰႰႭ(), ImagePosition = eImagePosition.Left, AutoExpandOnClick = true };
			var studiesGroupFour = new ButtonItem { Text = RibbonChart.ႼႰ(), ImagePosition = eImagePosition.Left, AutoExpandOnClick = true };
			// BeginGroup draws a separator above this item in the studies popup, setting it apart
			// from the five group sub-menus before it.
			var optimizationEstimateItemB = new ButtonItem { Text = RibbonChart.ႰႤႰ(), ImagePosition = eImagePosition.Left, BeginGroup = true };
			// Each object item stores a STOCKCHARTXLib.ObjectType value, cast from an integer, in
			// its Tag. objectItem4 also begins a new group inside the objects sub-menu.
			var objectItem1 = new ButtonItem { Text = RibbonChart.ႰႭႤ(), ImagePosition = eImagePosition.Left, Tag = (STOCKCHARTXLib.ObjectType)8 };
			var objectItem2 = new ButtonItem { Text = RibbonChart.ႰႭႭ(), ImagePosition = eImagePosition.Left, Tag = (STOCKCHARTXLib.ObjectType)9 };
			var objectItem3 = new ButtonItem { Text = RibbonChart.ႰႭႰ(), ImagePosition = eImagePosition.Left, Tag = (STOCKCHARTXLib.ObjectType)10 };
			var objectItem4 = new ButtonItem { Text = RibbonChart.ႰႭႷ(), ImagePosition = eImagePosition.Left, BeginGroup = true, Tag = (STOCKCHARTXLib.ObjectType)504 };
			// Each study item stores a STOCKCHARTXLib.StudyType value, cast from an integer, in
			// its Tag. studyItem1 and studyItem5 both carry 14, so only their different Click
			// handlers tell them apart.
			var studyItem1 = new ButtonItem { Text = RibbonChart.ႰႤႨ(), ImagePosition = eImagePosition.Left, Tag = (STOCKCHARTXLib.StudyType)14 };
			var studyItem2 = new ButtonItem { Text = RibbonChart.ႰႤႥ(), ImagePosition = eImagePosition.Left, Tag = (STOCKCHARTXLib.StudyType)15 };
			var studyItem3 = new ButtonItem { Text = RibbonChart.ႰႤႠ(), ImagePosition = eImagePosition.Left, Tag = (STOCKCHARTXLib.StudyType)2 };
			var studyItem4 = new ButtonItem { Text = RibbonChart.ႰႤႣ(), ImagePosition = eImagePosition.Left, Tag = (STOCKCHARTXLib.StudyType)16 };
			var studyItem5 = new ButtonItem { Text = RibbonChart.ႰႤႷ(), ImagePosition = eImagePosition.Left, Tag = (STOCKCHARTXLib.StudyType)14 };
			var studyItem6 = new ButtonItem { Text = RibbonChart.ႰႤႼ(), ImagePosition = eImagePosition.Left, Tag = (STOCKCHARTXLib.StudyType)0 };
			var studyItem7 = new ButtonItem { Text = RibbonChart.ႰႰႰ(), ImagePosition = eImagePosition.Left, Tag = (STOCKCHARTXLib.StudyType)1 };
			var studyItem8 = new ButtonItem { Text = RibbonChart.ႰႰႤ(), ImagePosition = eImagePosition.Left, Tag = (STOCKCHARTXLib.StudyType)13 };
			var studyItem9 = new ButtonItem { Text = RibbonChart.ႰႰႥ(), ImagePosition = eImagePosition.Left, Tag = (STOCKCHARTXLib.StudyType)3 };
			var studyItem10 = new ButtonItem { Text = RibbonChart.ႰႰႨ(), ImagePosition = eImagePosition.Left, Tag = (STOCKCHARTXLib.StudyType)4 };
			var studyItem11 = new ButtonItem { Text = RibbonChart.ႰႰႳ(), ImagePosition = eImagePosition.Left, Tag = (STOCKCHARTXLib.StudyType)9 };
			var studyItem12 = new ButtonItem { Text = RibbonChart.ႰႰႣ(), ImagePosition = eImagePosition.Left, Tag = (STOCKCHARTXLib.StudyType)10 };
			var studyItem13 = new ButtonItem { Text = RibbonChart.ႰႰႠ(), ImagePosition = eImagePosition.Left, Tag = (STOCKCHARTXLib.StudyType)11 };
			var studyItem14 = new ButtonItem { Text = RibbonChart.ႰႰႷ(), ImagePosition = eImagePosition.Left, Tag = (STOCKCHARTXLib.StudyType)12 };
			var studyItem15 = new ButtonItem { Text = RibbonChart.ႼႷ(), ImagePosition = eImagePosition.Left, Tag = (STOCKCHARTXLib.StudyType)5 };
			var studyItem16 = new ButtonItem { Text = RibbonChart.ႼႣ(), ImagePosition = eImagePosition.Left, Tag = (STOCKCHARTXLib.StudyType)6 };
			var studyItem17 = new ButtonItem { Text = RibbonChart.ႰႤႤ(), ImagePosition = eImagePosition.Left, Tag = (STOCKCHARTXLib.StudyType)8 };
			var studyItem18 = new ButtonItem { Text = RibbonChart.ႼႼ(), ImagePosition = eImagePosition.Left, Tag = (STOCKCHARTXLib.StudyType)7 };
			// studyRunItem begins its own group at the bottom of the studies popup, after
			// optimizationEstimateItemB.
			var studyRunItem = new ButtonItem { Text = RibbonChart.ႼႤ(), ImagePosition = eImagePosition.Left, BeginGroup = true };
			var periodicityButton = new ButtonItem { Text = RibbonChart.ႰႨႳ(), AutoExpandOnClick = true, ImagePosition = eImagePosition.Top };

			// Eleven periodicity pairs, in list order, become eleven items under
			// periodicityButton. Each pair is a Periodicity value cast from an integer, plus a
			// count. The list's second entry, for example, is ((Periodicity)1, 5).
			var periodicities = new List<DataFeed.PeriodicityPair>
			{
				new DataFeed.PeriodicityPair((DataFeed.Periodicity)1, 1),
				new DataFeed.PeriodicityPair((DataFeed.Periodicity)1, 5),
				new DataFeed.PeriodicityPair((DataFeed.Periodicity)1, 10),
				new DataFeed.PeriodicityPair((DataFeed.Periodicity)1, 15),
				new DataFeed.PeriodicityPair((DataFeed.Periodicity)1, 30),
				new DataFeed.PeriodicityPair((DataFeed.Periodicity)2, 1),
				new DataFeed.PeriodicityPair((DataFeed.Periodicity)2, 2),
				new DataFeed.PeriodicityPair((DataFeed.Periodicity)2, 4),
				new DataFeed.PeriodicityPair((DataFeed.Periodicity)3, 1),
				new DataFeed.PeriodicityPair((DataFeed.Periodicity)4, 1),
				new DataFeed.PeriodicityPair((DataFeed.Periodicity)5, 1)
			};
			// A new ChartTitleHandlers is created on each pass and its ApplyChartTitle becomes
			// that item's Click handler. Each item therefore keeps its own Periodicity. One shared
			// object would be overwritten on every pass and left holding only the last pair.
			foreach (var periodicity in periodicities)
			{
				var titleHandlers = new ChartTitleHandlers();
				titleHandlers.OwnerForm = this;
				titleHandlers.Periodicity = periodicity;
				// The item text comes from PeriodicityPair.ToString on the value just stored. The
				// same pair also goes into Tag, so the handler object and the item hold equal
				// values.
				var periodicityItem = new ButtonItem { Text = titleHandlers.Periodicity.ToString(), ImagePosition = eImagePosition.Left, Tag = titleHandlers.Periodicity };
				periodicityItem.Click += titleHandlers.ApplyChartTitle;
				periodicityButton.SubItems.Add(periodicityItem);
			}

			// Handlers are wired after every item exists but before the menu tree is assembled.
			// Wiring order does not depend on tree order.
			periodFirstItem.Click += ResetChartsB;
			optimizationEstimateItemB.Click += OpenOptimizationEstimateB;
			objectItem1.Click += OpenChartsD;
			objectItem2.Click += OpenGlobalLayoutC;
			objectItem3.Click += OpenComparisonChart;
			objectItem4.Click += OpenChartAnalysisG;
			studyItem1.Click += OnWorkspaceChartOpen;
			studyItem2.Click += OnChartStudyAttach;
			studyItem3.Click += OnChartWhatIfRun;
			studyItem4.Click += OnChartOptimizationRun;
			studyItem5.Click += OnChartExtensionRun;
			studyItem6.Click += OnChartSecondaryRun;
			studyItem7.Click += OnChartOptimizationAltRun;
			studyItem8.Click += OnChartLayoutApply;
			studyItem9.Click += OnChartImagesRefresh;
			studyItem10.Click += OnChartLayoutAltApply;
			studyItem11.Click += OnChartChartsRun;
			studyItem12.Click += OnChartVegaRun;
			studyItem13.Click += OnChartBasicRun;
			studyItem14.Click += OnChartWorkspaceAltOpen;
			studyItem15.Click += OnChartStudyRunB;
			studyItem16.Click += OnChartWorkspaceThirdOpen;
			studyItem17.Click += OnChartEstimateRun;
			studyItem18.Click += OnChartChartsAltRun;
			studyRunItem.Click += OnChartStudyRunC;
			// The studies menu is nested two levels deep. studiesButton holds five sub-menus plus
			// two plain items. Those sub-menus hold 4, 5, 3, 6 and 4 entries, which covers the
			// four object items and all 18 study items.
			periodButton.SubItems.Add(periodFirstItem);
			periodButton.SubItems.Add(periodSecondItem);
			studiesButton.SubItems.Add(objectsGroup);
			studiesButton.SubItems.Add(studiesGroupOne);
			studiesButton.SubItems.Add(studiesGroupTwo);
			studiesButton.SubItems.Add(studiesGroupThree);
			studiesButton.SubItems.Add(studiesGroupFour);
			studiesButton.SubItems.Add(optimizationEstimateItemB);
			studiesButton.SubItems.Add(studyRunItem);
			objectsGroup.SubItems.Add(objectItem1);
			objectsGroup.SubItems.Add(objectItem2);
			objectsGroup.SubItems.Add(objectItem3);
			objectsGroup.SubItems.Add(objectItem4);
			studiesGroupOne.SubItems.Add(studyItem1);
			studiesGroupOne.SubItems.Add(studyItem2);
			studiesGroupOne.SubItems.Add(studyItem3);
			studiesGroupOne.SubItems.Add(studyItem4);
			studiesGroupOne.SubItems.Add(studyItem5);
			studiesGroupTwo.SubItems.Add(studyItem6);
			studiesGroupTwo.SubItems.Add(studyItem7);
			studiesGroupTwo.SubItems.Add(studyItem8);
			studiesGroupThree.SubItems.Add(studyItem9);
			studiesGroupThree.SubItems.Add(studyItem10);
			studiesGroupThree.SubItems.Add(studyItem11);
			studiesGroupThree.SubItems.Add(studyItem12);
			studiesGroupThree.SubItems.Add(studyItem13);
			studiesGroupThree.SubItems.Add(studyItem14);
			studiesGroupFour.SubItems.Add(studyItem15);
			studiesGroupFour.SubItems.Add(studyItem16);
			studiesGroupFour.SubItems.Add(studyItem17);
			studiesGroupFour.SubItems.Add(studyItem18);
			// Three drop-downs share one container, in this order: period, studies and
			// periodicity.
			studiesContainer.SubItems.Add(periodButton);
			studiesContainer.SubItems.Add(studiesButton);
			studiesContainer.SubItems.Add(periodicityButton);
			studiesBar.Items.Add(studiesContainer);
			// Only periodButton is published from this group. periodicityButton and studiesButton
			// are reachable only through the ribbon tree.
			AssetsZScoreViewButton.PeriodButton = periodButton;
			periodButton.Image = LoadImage(frmMain.Ⴍ('é', 869900177, 1), frmMainImages.Ⴍ(0, 14, 323202126, 24));
			periodButton.HoverImage = LoadImage(frmMain.Ⴍ('¦', 869900180, 4), RibbonWindow.Ⴍ(typeof(AlertsPanel2), 2043846267, 5));
			periodicityButton.Image = LoadImage(frmMain.Ⴍ('î', 869900176, 0), RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964867, 4, 'ï'));
			periodicityButton.HoverImage = LoadImage(frmMain.Ⴍ('f', 869900179, 3), RibbonIcebergStrategyHedgingCharts.Ⴀ(31, 0, 1871524152));
			studiesButton.Image = LoadImage(frmMain.Ⴍ('¢', 869900182, 6), RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964852, 6, '-'));
			studiesButton.HoverImage = LoadImage(frmMain.Ⴍ('Ñ', 869900182, 6), RibbonIcebergStrategyHedgingCharts.Ⴀ(27, 3, 1871524178));

			// The crosshair button is stored on the handler object before its Click is wired to
			// that object's ApplyChartCrosshair. The handler instance and the button are linked
			// through CrosshairButton.
			var crosshairHandlers = new ChartCrosshairHandlers();
			var toolsContainer = new ItemContainer { ItemSpacing = 4 };
			crosshairHandlers.CrosshairButton = new ButtonItem { Text = RibbonChart.ႨႣ(), ImagePosition = eImagePosition.Top };
			var zoomButton = new ButtonItem { Text = RibbonChart.ႰႣႤ(), ImagePosition = eImagePosition.Top };
			var zoomItem1 = new ButtonItem { Text = RibbonChart.ႰႣႷ(), ImagePosition = eImagePosition.Left };
			var zoomItem2 = new ButtonItem { Text = RibbonChart.ႰႣႭ(), ImagePosition = eImagePosition.Left };
			var zoomItem3 = new ButtonItem { Text = RibbonChart.ႰႣႣ(), ImagePosition = eImagePosition.Left };
			var zoomItem4 = new ButtonItem { Text = RibbonChart.ႰႣႰ(), ImagePosition = eImagePosition.Left };
			var zoomItem5 = new ButtonItem { Text = RibbonChart.ႰႣႨ(), ImagePosition = eImagePosition.Left };
			crosshairHandlers.CrosshairButton.Click += crosshairHandlers.ApplyChartCrosshair;
			// Unlike the drop-downs above, zoomButton does not set AutoExpandOnClick and has its
			// own Click handler in addition to its five sub-items.
			zoomButton.Click += OnChartOptimizationGuardedRun;
			zoomItem1.Click += OnChartDatafeedGuardedRun;
			zoomItem2.Click += OnChartEstimateGuardedRun;
			zoomItem3.Click += OnChartVolatilityGuardedRun;
			zoomItem4.Click += OnChartStudyGuardedRun;
			zoomItem5.Click += OnChartChartsGuardedRun;
			zoomButton.SubItems.Add(zoomItem1);
			zoomButton.SubItems.Add(zoomItem2);
			zoomButton.SubItems.Add(zoomItem3);
			zoomButton.SubItems.Add(zoomItem4);
			zoomButton.SubItems.Add(zoomItem5);
			toolsContainer.SubItems.Add(crosshairHandlers.CrosshairButton);
			toolsContainer.SubItems.Add(zoomButton);
			// The tools container is added to studiesBar, not to a new bar. The crosshair and zoom
			// buttons therefore sit beside the period and studies drop-downs.
			studiesBar.Items.Add(toolsContainer);
			// The crosshair button is published as ChartButton and zoomButton as ZoomButton, after
			// both are fully wired.
			AssetsZScoreViewButton.ChartButton = crosshairHandlers.CrosshairButton;
			AssetsZScoreViewButton.ZoomButton = zoomButton;
			crosshairHandlers.CrosshairButton.Image = LoadImage(frmMain.Ⴍ('d', 869900180, 4), PowerSavingsPanel.DecodeString(25442690, 3, 7, 5));
			crosshairHandlers.CrosshairButton.HoverImage = LoadImage(frmMain.Ⴍ('æ', 869900180, 4), frmMainImages.ႰႰ(4, 1137878622, null));
			zoomButton.Image = LoadImage(frmMain.Ⴍ('\u0098', 869900176, 0), ResourceLookup.Ⴐ(15, typeof(ControlContext), 2, 1178899784));
			zoomButton.HoverImage = LoadImage(frmMain.Ⴍ('ÿ', 869900184, 8), ctlWelcome.Ⴗ(844013620, null, 3, 3));
			chartTab.Panel.Controls.Add(studiesBar);

			// Builds a grid: two vertical columns, each made of three horizontal rows, followed by
			// planButton. Rows use spacing 4 and columns spacing 1, so the rows stack more tightly
			// than the buttons within a row sit apart.
			var navigationBar = new RibbonBar { LicenseKey = ResourceLookup.Ⴐ(8, typeof(AccountTabModel), 3, 1178898575), Text = RibbonChart.ႰႣႥ(), ItemSpacing = 4 };
			var navigationContainer = new ItemContainer { ItemSpacing = 4 };
			var leftColumn = new ItemContainer { ItemSpacing = 1, LayoutOrientation = eOrientation.Vertical };
			var rightColumn = new ItemContainer { ItemSpacing = 1, LayoutOrientation = eOrientation.Vertical };
			var leftRow1 = new ItemContainer { ItemSpacing = 4 };
			var leftRow2 = new ItemContainer { ItemSpacing = 4 };
			var leftRow3 = new ItemContainer { ItemSpacing = 4 };
			var rightRow1 = new ItemContainer { ItemSpacing = 4 };
			var rightRow2 = new ItemContainer { ItemSpacing = 4 };
			var rightRow3 = new ItemContainer { ItemSpacing = 4 };
			// These image-only buttons take their images from RibbonChartImages directly, not from
			// disk through LoadImage. navButton1, 6, 8 and 13 are disabled, share one image, and
			// have no hover image or Click handler.
			var navButton1 = new ButtonItem { Text = string.Empty, Image = (Image)RibbonChartImages.ႨႼ(), Enabled = false };
			var navButton2 = new ButtonItem { Text = string.Empty, Image = (Image)RibbonChartImages.ႥႭႭ(), HoverImage = (Image)RibbonChartImages.ႼႼ() };
			var navButton3 = new ButtonItem { Text = string.Empty, Image = (Image)RibbonChartImages.ႼႣ(), HoverImage = (Image)RibbonChartImages.ႼႰ() };
			var navButton4 = new ButtonItem { Text = string.Empty, Image = (Image)RibbonChartImages.ႥႭႳ(), HoverImage = (Image)RibbonChartImages.ႥႭႥ() };
			// navButton5 reuses navButton2's image pair, and navButton7 reuses navButton3's. They
			// differ only in their Click handlers.
			var navButton5 = new ButtonItem { Text = string.Empty, Image = (Image)RibbonChartImages.ႥႭႭ(), HoverImage = (Image)RibbonChartImages.ႼႼ() };
			var navButton6 = new ButtonItem { Text = string.Empty, Image = (Image)RibbonChartImages.ႨႼ(), Enabled = false };
			var navButton7 = new ButtonItem { Text = string.Empty, Image = (Image)RibbonChartImages.ႼႣ(), HoverImage = (Image)RibbonChartImages.ႼႰ() };
			var navButton8 = new ButtonItem { Text = string.Empty, Image = (Image)RibbonChartImages.ႨႼ(), Enabled = false };
			var navButton9 = new ButtonItem { Text = string.Empty, Image = (Image)RibbonChartImages.ႼႤ(), HoverImage = (Image)RibbonChartImages.ႼႷ() };
			var navButton10 = new ButtonItem { Text = string.Empty, Image = (Image)RibbonChartImages.ႷႤ(), HoverImage = (Image)RibbonChartImages.ႷႷ() };
			var navButton11 = new ButtonItem { Text = string.Empty, Image = (Image)RibbonChartImages.ႷႣ(), HoverImage = (Image)RibbonChartImages.ႷႰ() };
			var navButton12 = new ButtonItem { Text = string.Empty, Image = (Image)RibbonChartImages.ႰႼ(), HoverImage = (Image)RibbonChartImages.ႰႣ() };
			var navButton13 = new ButtonItem { Text = string.Empty, Image = (Image)RibbonChartImages.ႨႼ(), Enabled = false };
			var navButton14 = new ButtonItem { Text = string.Empty, Image = (Image)RibbonChartImages.ႷႨ(), HoverImage = (Image)RibbonChartImages.ႷႭ() };
			var planButton = new ButtonItem { Text = RibbonChart.ႰႷႳ(), ImagePosition = eImagePosition.Top };
			// Handlers are wired out of numeric order, so match buttons by variable name, not by
			// position. The four disabled buttons receive no handler.
			navButton4.Click += OnChartChartsPlainRun;
			navButton2.Click += OnChartStudyPlainRun;
			navButton7.Click += OnChartOptimizationPlainRun;
			navButton5.Click += OnChartWorkspacePlainRun;
			navButton3.Click += OnChartEstimatePlainRun;
			navButton11.Click += OnChartComparisonRun;
			navButton10.Click += OnChartStudyFinalRun;
			navButton12.Click += OnChartGeneratorRun;
			navButton9.Click += OnChartWorkspaceFinalRun;
			navButton14.Click += OnChartExtensionFinalRun;
			planButton.Click += OnChartLayoutGuardRun;
			// Rows hold 2, 3 and 2 buttons on each side. Each side starts its first and last rows
			// with one of the disabled buttons.
			leftRow1.SubItems.Add(navButton1);
			leftRow1.SubItems.Add(navButton2);
			leftRow2.SubItems.Add(navButton3);
			leftRow2.SubItems.Add(navButton4);
			leftRow2.SubItems.Add(navButton5);
			leftRow3.SubItems.Add(navButton6);
			leftRow3.SubItems.Add(navButton7);
			rightRow1.SubItems.Add(navButton8);
			rightRow1.SubItems.Add(navButton9);
			rightRow2.SubItems.Add(navButton10);
			rightRow2.SubItems.Add(navButton11);
			rightRow2.SubItems.Add(navButton12);
			rightRow3.SubItems.Add(navButton13);
			rightRow3.SubItems.Add(navButton14);
			leftColumn.SubItems.Add(leftRow1);
			leftColumn.SubItems.Add(leftRow2);
			leftColumn.SubItems.Add(leftRow3);
			rightColumn.SubItems.Add(rightRow1);
			rightColumn.SubItems.Add(rightRow2);
			rightColumn.SubItems.Add(rightRow3);
			navigationContainer.SubItems.Add(leftColumn);
			navigationContainer.SubItems.Add(rightColumn);
			// planButton follows the two columns in the same container, so it sits to their right
			// as a single large button.
			navigationContainer.SubItems.Add(planButton);
			navigationBar.Items.Add(navigationContainer);
			planButton.Image = LoadImage(frmMain.Ⴍ('ê', 869900184, 8), RibbonWindow.Ⴍ(typeof(HedgingChartControls), 2043846290, 2));
			planButton.HoverImage = LoadImage(frmMain.Ⴍ('\u009C', 869900181, 5), RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964913, 3, '\u008E'));
			AssetsZScoreViewButton.PlanButton = planButton;
			chartTab.Panel.Controls.Add(navigationBar);

			// Two drop-downs with two items each, plus a direct-action button whose text comes
			// from RibbonTools instead of RibbonChart.
			var toolsBar = new RibbonBar { LicenseKey = ResourceLookup.Ⴐ(10, typeof(AnalyzerReportHandler), 3, 1178898575), Text = RibbonChart.ႰႨႼ(), ItemSpacing = 4 };
			var toolsItemsContainer = new ItemContainer { ItemSpacing = 4 };
			var tpoMenuButton = new ButtonItem { Text = RibbonChart.ႰႭႼ(), ImagePosition = eImagePosition.Top, AutoExpandOnClick = true };
			var tradesMenuButton = new ButtonItem { Text = RibbonChart.ႰႨႤ(), ImagePosition = eImagePosition.Top, AutoExpandOnClick = true };
			var tpoItem = new ButtonItem { Text = RibbonChart.ႰႷႰ() };
			var sidebarItem = new ButtonItem { Text = RibbonChart.ႰႷႤ() };
			var tradesItem = new ButtonItem { Text = RibbonChart.ႰႨႭ() };
			var whatIfFinalItem = new ButtonItem { Text = RibbonChart.ႰႨႰ() };
			var delegateButton = new ButtonItem { Text = RibbonTools.ႥႥႰ(), ImagePosition = eImagePosition.Top };
			tpoItem.Click += OnChartTpoRun;
			sidebarItem.Click += OnChartSidebarRun;
			tradesItem.Click += OnChartTradesRun;
			whatIfFinalItem.Click += OnChartWhatIfFinalRun;
			delegateButton.Click += OnChartDelegateRun;
			tpoMenuButton.SubItems.Add(tpoItem);
			tpoMenuButton.SubItems.Add(sidebarItem);
			tradesMenuButton.SubItems.Add(tradesItem);
			tradesMenuButton.SubItems.Add(whatIfFinalItem);
			toolsItemsContainer.SubItems.Add(tpoMenuButton);
			toolsItemsContainer.SubItems.Add(tradesMenuButton);
			toolsItemsContainer.SubItems.Add(delegateButton);
			toolsBar.Items.Add(toolsItemsContainer);
			tpoMenuButton.Image = LoadImage(frmMain.Ⴍ('©', 869900176, 0), RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964841, 0, '@'));
			tpoMenuButton.HoverImage = LoadImage(frmMain.Ⴍ('\u000F', 869900177, 1), RibbonIcebergStrategyHedgingCharts.Ⴀ(21, 4, 1871524129));
			tradesMenuButton.Image = LoadImage(frmMain.Ⴍ('\u0007', 869900181, 5), frmMainImages.Ⴍ(8, 13, 323202085, 26));
			tradesMenuButton.HoverImage = LoadImage(frmMain.Ⴍ('\u0018', 869900177, 1), RibbonWindow.Ⴍ(typeof(Common), 2043846318, 5));
			delegateButton.Image = LoadImage(frmMain.Ⴍ('S', 869900181, 5), RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964896, 8, 'R'));
			delegateButton.HoverImage = LoadImage(frmMain.Ⴍ('+', 869900178, 2), RibbonIcebergStrategyHedgingCharts.Ⴀ(19, 8, 1871524096));
			// Two items inside tradesMenuButton are published. The drop-down buttons themselves
			// are not.
			AssetsZScoreViewButton.TweetButton = tradesItem;
			AssetsZScoreViewButton.SignalsButton = whatIfFinalItem;
			chartTab.Panel.Controls.Add(toolsBar);

			// The workspace bar holds one drop-down with two items, plus two buttons that act
			// directly on click.
			var workspaceBar = new RibbonBar { LicenseKey = ResourceLookup.Ⴐ(6, typeof(ControlLinkHolder), 1, 1178898573), Text = RibbonChart.ႨႥ(), ItemSpacing = 4 };
			var workspaceContainer = new ItemContainer { ItemSpacing = 4 };
			var whatIfMenuButton = new ButtonItem { Text = RibbonChart.ႰႷႭ(), ImagePosition = eImagePosition.Top, AutoExpandOnClick = true };
			var workspaceSecondButton = new ButtonItem { Text = RibbonChart.ႰႭႣ(), ImagePosition = eImagePosition.Top };
			var workspaceThirdButton = new ButtonItem { Text = RibbonChart.ႰႭႨ(), ImagePosition = eImagePosition.Top };
			var whatIfDataItem = new ButtonItem { Text = RibbonChart.ႰႷႷ() };
			var datafeedItem = new ButtonItem { Text = RibbonChart.ႰႷႨ() };
			whatIfDataItem.Click += OnChartWhatIfDataRun;
			datafeedItem.Click += OnChartDatafeedRun;
			workspaceSecondButton.Click += OnChartWorkspaceSecondRun;
			workspaceThirdButton.Click += OnChartWorkspaceThirdRun;
			whatIfMenuButton.SubItems.Add(whatIfDataItem);
			whatIfMenuButton.SubItems.Add(datafeedItem);
			workspaceContainer.SubItems.Add(whatIfMenuButton);
			workspaceContainer.SubItems.Add(workspaceSecondButton);
			workspaceContainer.SubItems.Add(workspaceThirdButton);
			workspaceBar.Items.Add(workspaceContainer);
			whatIfMenuButton.Image = LoadImage(frmMain.Ⴍ('\u001F', 869900183, 7), frmMain.Ⴍ('\u0007', 869898869, 3));
			whatIfMenuButton.HoverImage = LoadImage(frmMain.Ⴍ('\u001D', 869900180, 4), frmMainImages.ႰႰ(1, 1137878602, null));
			workspaceSecondButton.Image = LoadImage(frmMain.Ⴍ(']', 869900178, 2), ResourceLookup.Ⴐ(13, typeof(ChartCreationClosure), 6, 1178899834));
			workspaceSecondButton.HoverImage = LoadImage(frmMain.Ⴍ('´', 869900183, 7), ctlWelcome.Ⴗ(844013595, null, 8, 2));
			workspaceThirdButton.Image = LoadImage(frmMain.Ⴍ('\u0011', 869900184, 8), ctlWelcome.Ⴗ(844013681, null, 3, 0));
			workspaceThirdButton.HoverImage = LoadImage(frmMain.Ⴍ('\r', 869900180, 4), frmOptimizeParameter.Ⴓ(265560997, null, 5));
			chartTab.Panel.Controls.Add(workspaceBar);

			// The panel goes into the ribbon's Controls and the tab into its Items. The bars
			// appear only through the panel, which chartTab.Panel ties to the tab. If these two
			// lines are skipped, everything built above stays detached from the ribbon.
			ribbonControl.RibbonControl2.Controls.Add(chartTab.Panel);
			ribbonControl.RibbonControl2.Items.Add(chartTab);
		}
	}
}
