/*
 * Builds one ribbon tab and attaches it to the form's ribbon control. The tab holds five ribbon
 * bars, each made of item containers of buttons. For each button the method sets its text from
 * RibbonOverSpreadView, hooks a Click handler, and loads a normal and a hover image from files
 * under the application's base directory. Several buttons and both numeric inputs are also stored
 * in static slots on DockPanelItem and Options, so other code can reach them after this method
 * returns. Some items belong to small helper objects that get this form as Owner and supply those
 * items' handlers; the panel and tab join ribbonControl only at the very end.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using beeUI;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Every item is created fresh on each call and nothing here removes earlier items, so a
		/// second call would add a second tab. Because the tab is added to the ribbon only in the
		/// last two statements, an exception from any image load leaves the tab out of the ribbon,
		/// though bars already added to its panel stay there.
		/// </summary>
		private void BuildRibbonTabs4()
		{
			// The folder is resolved against the AppDomain base directory rather than the current
			// working directory, so the images are found wherever the process was started from;
			// the folder name itself comes from a DecodeString call.
			string imagesFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, TextBuilder.DecodeString('\u0305', 777));
			// Local function that captures imagesFolder and joins it with a subfolder and a file
			// name. The second argument asks GDI+ to apply the file's embedded colour management
			// data. Image.FromFile throws FileNotFoundException for a missing file and
			// OutOfMemoryException for a file that is not a valid image, and it keeps the file
			// locked while the Image lives.
			Image LoadImage(string folder, string fileName) => Image.FromFile(Path.Combine(imagesFolder, folder, fileName), true);

			RibbonTabItem tab = new RibbonTabItem();
			tab.Text = RibbonOverSpreadView.TabText();
			// The style is cast from a raw number rather than a named member, so its meaning rests
			// entirely on the eDotNetBarStyle enumeration of the referenced library.
			tab.Style = (eDotNetBarStyle)9;
			RibbonPanel panel = new RibbonPanel();
			panel.Dock = DockStyle.Fill;
			// The panel must be attached before the bars are built, because every later
			// tab.Panel.Controls.Add call reaches the panel through the tab.
			tab.Panel = panel;
			// Stored statically so code outside this form can get at the tab once it exists.
			DockPanelItem.MainTab = tab;

			// Views bar
			RibbonBar viewsBar = new RibbonBar();
			// Each of the five bars receives its own license key value from a DecodeString call;
			// only the arguments differ between bars.
			viewsBar.LicenseKey = frmStrategySettings.DecodeString(22, 8, 182111310, null);
			viewsBar.Text = RibbonOverSpreadView.ViewsText();
			viewsBar.ItemSpacing = 4;

			// Groups the Views drop-down with the Show task button, so the two lay out together
			// inside the Views bar.
			ItemContainer viewsContainer = new ItemContainer();
			viewsContainer.ItemSpacing = 4;
			ButtonItem viewsButton = new ButtonItem();
			viewsButton.Text = RibbonOverSpreadView.ViewsText();
			viewsButton.ImagePosition = eImagePosition.Top;
			// With AutoExpandOnClick set, a click on the button opens its list of sub-items; the
			// button itself gets no Click handler here, only its entries do.
			viewsButton.AutoExpandOnClick = true;
			ButtonItem view0Button = new ButtonItem();
			view0Button.Text = RibbonOverSpreadView.View0Text();
			ButtonItem view1Button = new ButtonItem();
			view1Button.Text = RibbonOverSpreadView.View1Text();
			ButtonItem view4Button = new ButtonItem();
			view4Button.Text = RibbonOverSpreadView.View4Text();
			ButtonItem view3Button = new ButtonItem();
			view3Button.Text = RibbonOverSpreadView.View3Text();
			ButtonItem view2Button = new ButtonItem();
			view2Button.Text = RibbonOverSpreadView.View2Text();
			ButtonItem showTaskButton = new ButtonItem();
			showTaskButton.Text = RibbonOverSpreadView.ShowTaskText();
			showTaskButton.ImagePosition = eImagePosition.Top;

			// Sub-items appear in the order they are added, so the menu reads view 0, 1, 4, 3, 2
			// rather than in numeric order; changing the menu order means reordering these lines.
			viewsButton.SubItems.Add(view0Button);
			viewsButton.SubItems.Add(view1Button);
			viewsButton.SubItems.Add(view4Button);
			viewsButton.SubItems.Add(view3Button);
			viewsButton.SubItems.Add(view2Button);
			viewsContainer.SubItems.Add(viewsButton);
			viewsContainer.SubItems.Add(showTaskButton);
			viewsBar.Items.Add(viewsContainer);

			// The pairing fixed here is view0 to ShowChartButton, view1 to WatchlistButton, view4
			// to ScanButton, view3 to PairsButton and view2 to BacktestButton; code that uses
			// these static slots gets exactly these objects.
			DockPanelItem.ShowChartButton = view0Button;
			DockPanelItem.WatchlistButton = view1Button;
			DockPanelItem.ScanButton = view4Button;
			DockPanelItem.PairsButton = view3Button;
			DockPanelItem.BacktestButton = view2Button;

			// Each view entry has its own handler on the form, matched by number to the button it
			// is attached to.
			view0Button.Click += new EventHandler(OnCointegrationView0Click);
			view1Button.Click += new EventHandler(OnCointegrationView1Click);
			view4Button.Click += new EventHandler(OnCointegrationView4Click);
			view3Button.Click += new EventHandler(OnCointegrationView3Click);
			view2Button.Click += new EventHandler(OnCointegrationView2Click);
			showTaskButton.Click += new EventHandler(OnSpreadShowTaskClick);

			// Each image needs a subfolder and a file name, both returned by DecodeString calls; a
			// wrong value surfaces here as an exception from Image.FromFile.
			viewsButton.Image = LoadImage(frmOptimizeParameter.DecodeString(4, null, 826341463, 4L), frmStrategySettings.DecodeString(26, 6, 182111092, null));
			viewsButton.HoverImage = LoadImage(frmOptimizeParameter.DecodeString(0, null, 826341459, 11L), RibbonIcebergPortfolio.DecodeString(45598261, null, 2));
			showTaskButton.Image = LoadImage(frmOptimizeParameter.DecodeString(0, null, 826341459, 7L), RibbonChart.DecodeString(0, 1596269935, 15));
			showTaskButton.HoverImage = LoadImage(frmOptimizeParameter.DecodeString(6, null, 826341461, 4L), OrderConfirmationPanel.DecodeString(1955389509, 6, 0L, 3));

			// A second container inside the same Views bar, so the bar shows two groups of buttons
			// next to each other.
			ItemContainer spreadContainer = new ItemContainer();
			spreadContainer.ItemSpacing = 4;
			ButtonItem showButton = new ButtonItem();
			showButton.Text = RibbonOverSpreadView.ShowText();
			showButton.ImagePosition = eImagePosition.Top;
			ButtonItem openButton = new ButtonItem();
			openButton.Text = RibbonOverSpreadView.OpenText();
			openButton.ImagePosition = eImagePosition.Top;
			ButtonItem viewPairButton = new ButtonItem();
			viewPairButton.Text = RibbonOverSpreadView.ViewPairText();
			viewPairButton.ImagePosition = eImagePosition.Top;

			spreadContainer.SubItems.Add(showButton);
			spreadContainer.SubItems.Add(openButton);
			spreadContainer.SubItems.Add(viewPairButton);
			viewsBar.Items.Add(spreadContainer);

			showButton.Click += new EventHandler(OnSpreadShowClick);
			openButton.Click += new EventHandler(OnSpreadOpenClick);
			viewPairButton.Click += new EventHandler(OnSpreadViewPairClick);

			showButton.Image = LoadImage(frmOptimizeParameter.DecodeString(8, null, 826341467, 9L), frmOptimizeParameter.DecodeString(1, null, 826342885, 5L));
			showButton.HoverImage = LoadImage(frmOptimizeParameter.DecodeString(1, null, 826341458, 12L), ResourceLookup.DecodeString('H', 144713735, null, 1));
			openButton.Image = LoadImage(frmOptimizeParameter.DecodeString(2, null, 826341457, 11L), RibbonIcebergIVCompare.DecodeString(4, 0, 2046525988, 4));
			openButton.HoverImage = LoadImage(frmOptimizeParameter.DecodeString(5, null, 826341462, 14L), frmMain_it.DecodeString(1083112495, 8, 0));
			viewPairButton.Image = LoadImage(frmOptimizeParameter.DecodeString(2, null, 826341457, 0L), frmOptimizeParameter.DecodeString(3, null, 826342413, 1L));
			viewPairButton.HoverImage = LoadImage(frmOptimizeParameter.DecodeString(0, null, 826341459, 2L), ResourceLookup.DecodeString('8', 144713070, null, 8));

			// The Views bar is added to the panel first; later bars follow in the order of their
			// Controls.Add calls.
			tab.Panel.Controls.Add(viewsBar);

			// Pairs bar
			RibbonBar pairsBar = new RibbonBar();
			pairsBar.LicenseKey = frmStrategySettings.DecodeString(18, 2, 182111300, null);
			pairsBar.Text = RibbonOverSpreadView.PairsBarText();
			pairsBar.ItemSpacing = 4;

			ItemContainer pairsContainer = new ItemContainer();
			pairsContainer.ItemSpacing = 4;
			// Only a drop-down holder with no Click handler of its own; the actions sit on its
			// three sub-items.
			ButtonItem pairSelectionMenu = new ButtonItem();
			pairSelectionMenu.Text = RibbonOverSpreadView.PairSelectionMenuText();
			pairSelectionMenu.ImagePosition = eImagePosition.Top;
			pairSelectionMenu.AutoExpandOnClick = true;
			ButtonItem pairSelectionButton = new ButtonItem();
			pairSelectionButton.Text = RibbonOverSpreadView.PairSelectionText();
			ButtonItem pairCheckButton = new ButtonItem();
			pairCheckButton.Text = RibbonOverSpreadView.PairCheckText();
			ButtonItem pairMultiButton = new ButtonItem();
			pairMultiButton.Text = RibbonOverSpreadView.PairMultiText();
			ButtonItem layoutButton = new ButtonItem();
			layoutButton.Text = RibbonOverSpreadView.LayoutText();
			layoutButton.ImagePosition = eImagePosition.Top;

			// The menu reads selection, check, multi in the order these entries are added.
			pairSelectionMenu.SubItems.Add(pairSelectionButton);
			pairSelectionMenu.SubItems.Add(pairCheckButton);
			pairSelectionMenu.SubItems.Add(pairMultiButton);
			pairsContainer.SubItems.Add(pairSelectionMenu);
			pairsContainer.SubItems.Add(layoutButton);
			pairsBar.Items.Add(pairsContainer);

			pairSelectionButton.Click += new EventHandler(OnPairSelectionClick);
			pairCheckButton.Click += new EventHandler(OnPairCheckClick);
			pairMultiButton.Click += new EventHandler(OnPairMultiClick);
			// The layout button in this bar uses OnLayoutClick2, which is a different handler from
			// the one wired to the chart bar's spread layout button.
			layoutButton.Click += new EventHandler(OnLayoutClick2);

			pairSelectionMenu.Image = LoadImage(frmOptimizeParameter.DecodeString(3, null, 826341456, 1L), frmUIPreview.DecodeString(2, null, 1354105930));
			pairSelectionMenu.HoverImage = LoadImage(frmOptimizeParameter.DecodeString(6, null, 826341461, 12L), frmOptimizeParameter.DecodeString(0, null, 826342273, 9L));
			layoutButton.Image = LoadImage(frmOptimizeParameter.DecodeString(6, null, 826341461, 1L), RibbonIcebergIVCompare.DecodeString(6, 8, 2046529183, 8));
			layoutButton.HoverImage = LoadImage(frmOptimizeParameter.DecodeString(6, null, 826341461, 1L), frmMain_it.DecodeString(1083113442, 8, 3));

			tab.Panel.Controls.Add(pairsBar);

			// Alerts bar
			RibbonBar alertsBar = new RibbonBar();
			alertsBar.LicenseKey = frmStrategySettings.DecodeString(5, 2, 182111300, null);
			alertsBar.Text = RibbonOverSpreadView.AlertsBarText();
			alertsBar.ItemSpacing = 4;

			// The helper gets its Owner before any item is handed to it, and its Click handler is
			// a method on the helper, so clicks on the alerts button go to the helper and not
			// straight to the form.
			AlertsHandlers alertsHandlers = new AlertsHandlers();
			alertsHandlers.Owner = this;
			ItemContainer alertsContainer = new ItemContainer();
			alertsContainer.ItemSpacing = 4;
			ButtonItem alertsButton = new ButtonItem();
			alertsButton.Text = RibbonOverSpreadView.AlertsText();
			alertsButton.ImagePosition = eImagePosition.Top;
			alertsHandlers.AlertsItem = alertsButton;
			ButtonItem secondAlertButton = new ButtonItem();
			secondAlertButton.Text = RibbonOverSpreadView.SecondAlertText();
			secondAlertButton.ImagePosition = eImagePosition.Top;
			// Starts disabled, so it is drawn but cannot be clicked until some other code sets
			// Enabled.
			secondAlertButton.Enabled = false;

			// alertsHandlers.AlertsItem is the same object as alertsButton, so this adds the
			// button created above.
			alertsContainer.SubItems.Add(alertsHandlers.AlertsItem);
			alertsContainer.SubItems.Add(secondAlertButton);
			alertsBar.Items.Add(alertsContainer);

			DockPanelItem.HedgeButton = alertsHandlers.AlertsItem;
			alertsHandlers.AlertsItem.Click += new EventHandler(alertsHandlers.OnAlertsChanged);

			alertsHandlers.AlertsItem.Image = LoadImage(frmOptimizeParameter.DecodeString(2, null, 826341457, 12L), frmUIPreview.DecodeString(6, null, 1354106554));
			alertsHandlers.AlertsItem.HoverImage = LoadImage(frmOptimizeParameter.DecodeString(1, null, 826341458, 13L), RibbonIcebergPortfolio.DecodeString(45598232, null, 1));
			secondAlertButton.Image = LoadImage(frmOptimizeParameter.DecodeString(8, null, 826341467, 10L), RibbonChart.DecodeString(5, 1596269961, 0));
			secondAlertButton.HoverImage = LoadImage(frmOptimizeParameter.DecodeString(8, null, 826341467, 6L), OrderConfirmationPanel.DecodeString(1955389478, 1, 2L, 30));

			// The whole alerts bar, not a single button, is stored statically as MainBar.
			DockPanelItem.MainBar = alertsBar;
			tab.Panel.Controls.Add(alertsBar);

			// Chart bar
			RibbonBar chartBar = new RibbonBar();
			chartBar.LicenseKey = frmStrategySettings.DecodeString(25, 2, 182111300, null);
			chartBar.Text = RibbonOverSpreadView.ChartBarText();
			chartBar.ItemSpacing = 4;

			// The chart bar ends up with three containers: spread options, chart options and
			// linked zoom.
			ItemContainer spreadOptionsContainer = new ItemContainer();
			spreadOptionsContainer.ItemSpacing = 4;
			ButtonItem spreadColorButton = new ButtonItem();
			spreadColorButton.Text = RibbonOverSpreadView.SpreadColorText();
			spreadColorButton.ImagePosition = eImagePosition.Top;
			ButtonItem spreadLayoutButton = new ButtonItem();
			spreadLayoutButton.Text = RibbonOverSpreadView.SpreadLayoutText();
			spreadLayoutButton.ImagePosition = eImagePosition.Top;
			ButtonItem signalButton = new ButtonItem();
			signalButton.Text = RibbonOverSpreadView.SignalText();
			signalButton.ImagePosition = eImagePosition.Top;

			spreadOptionsContainer.SubItems.Add(spreadColorButton);
			spreadOptionsContainer.SubItems.Add(spreadLayoutButton);
			spreadOptionsContainer.SubItems.Add(signalButton);
			chartBar.Items.Add(spreadOptionsContainer);

			spreadColorButton.Click += new EventHandler(OnSpreadColorClick);
			spreadLayoutButton.Click += new EventHandler(OnSpreadLayoutClick);
			// signalButton here and signalAltButton in the next container use two separate sidebar
			// handlers on the form.
			signalButton.Click += new EventHandler(OnSidebarSignalClick);

			spreadColorButton.Image = LoadImage(frmOptimizeParameter.DecodeString(1, null, 826341458, 0L), RibbonIcebergIVCompare.DecodeString(0, 11, 2046529108, 15));
			spreadColorButton.HoverImage = LoadImage(frmOptimizeParameter.DecodeString(6, null, 826341461, 15L), frmMain_it.DecodeString(1083113256, 5, 7));
			spreadLayoutButton.Image = LoadImage(frmOptimizeParameter.DecodeString(8, null, 826341467, 12L), FeedConnection.DecodeString(307718676, null, 2));
			spreadLayoutButton.HoverImage = LoadImage(frmOptimizeParameter.DecodeString(2, null, 826341457, 11L), frmStrategySettings.DecodeString(26, 4, 182110991, null));
			signalButton.Image = LoadImage(frmOptimizeParameter.DecodeString(6, null, 826341461, 15L), RibbonIcebergPortfolio.DecodeString(45598176, null, 3));
			signalButton.HoverImage = LoadImage(frmOptimizeParameter.DecodeString(7, null, 826341460, 3L), RibbonChart.DecodeString(2, 1596269992, 0));

			// Same pattern as the alerts helper: Owner first, then the item, then a Click handler
			// bound to the helper's own method.
			ChartMenuState chartMenu = new ChartMenuState();
			chartMenu.Owner = this;
			ItemContainer chartOptionsContainer = new ItemContainer();
			chartOptionsContainer.ItemSpacing = 4;
			ButtonItem crosshairButton = new ButtonItem();
			crosshairButton.Text = RibbonOverSpreadView.CrosshairText();
			crosshairButton.ImagePosition = eImagePosition.Top;
			chartMenu.CrosshairItem = crosshairButton;
			ButtonItem dataLoginButton = new ButtonItem();
			dataLoginButton.Text = RibbonOverSpreadView.DataLoginText();
			dataLoginButton.ImagePosition = eImagePosition.Top;
			ButtonItem signalAltButton = new ButtonItem();
			signalAltButton.Text = RibbonOverSpreadView.SignalAltText();
			signalAltButton.ImagePosition = eImagePosition.Top;

			chartOptionsContainer.SubItems.Add(chartMenu.CrosshairItem);
			chartOptionsContainer.SubItems.Add(dataLoginButton);
			chartOptionsContainer.SubItems.Add(signalAltButton);
			chartBar.Items.Add(chartOptionsContainer);

			// The crosshair button object is what other code receives as
			// DockPanelItem.ExportButton.
			DockPanelItem.ExportButton = chartMenu.CrosshairItem;
			chartMenu.CrosshairItem.Click += new EventHandler(chartMenu.OnCrosshairChanged);
			dataLoginButton.Click += new EventHandler(OnDataLoginClick);
			signalAltButton.Click += new EventHandler(OnSidebarSignalAltClick);

			chartMenu.CrosshairItem.Image = LoadImage(frmOptimizeParameter.DecodeString(6, null, 826341461, 2L), RibbonIcebergPortfolio.DecodeString(45596810, null, 3));
			chartMenu.CrosshairItem.HoverImage = LoadImage(frmOptimizeParameter.DecodeString(5, null, 826341462, 13L), ResourceLookup.DecodeString('\u0090', 144713093, null, 5));
			dataLoginButton.Image = LoadImage(frmOptimizeParameter.DecodeString(3, null, 826341456, 9L), ResourceLookup.DecodeString('N', 144713830, null, 4));
			dataLoginButton.HoverImage = LoadImage(frmOptimizeParameter.DecodeString(2, null, 826341457, 7L), RibbonIcebergIVCompare.DecodeString(2, 7, 2046526015, 4));
			signalAltButton.Image = LoadImage(frmOptimizeParameter.DecodeString(0, null, 826341459, 13L), frmMain_it.DecodeString(1083113363, 8, 3));
			signalAltButton.HoverImage = LoadImage(frmOptimizeParameter.DecodeString(2, null, 826341457, 2L), frmUIPreview.DecodeString(2, null, 1354105899));

			LinkedZoomHandlers linkedZoom = new LinkedZoomHandlers();
			linkedZoom.Owner = this;
			// The object initializer sets ItemSpacing just as the separate assignments used for
			// the earlier containers do.
			ItemContainer linkedZoomContainer = new ItemContainer() { ItemSpacing = 4 };
			ButtonItem linkedZoomButton = new ButtonItem();
			linkedZoomButton.Text = RibbonOverSpreadView.LinkedZoomText();
			linkedZoomButton.ImagePosition = eImagePosition.Top;
			linkedZoom.LinkedZoomItem = linkedZoomButton;

			linkedZoomContainer.SubItems.Add(linkedZoom.LinkedZoomItem);
			chartBar.Items.Add(linkedZoomContainer);

			// The linked zoom button is what other code receives as DockPanelItem.DetailsButton.
			DockPanelItem.DetailsButton = linkedZoom.LinkedZoomItem;
			linkedZoom.LinkedZoomItem.Click += new EventHandler(linkedZoom.OnLinkedZoomChanged);

			linkedZoom.LinkedZoomItem.Image = LoadImage(frmOptimizeParameter.DecodeString(3, null, 826341456, 4L), ResourceLookup.DecodeString('\u0099', 144713852, null, 3));
			linkedZoom.LinkedZoomItem.HoverImage = LoadImage(frmOptimizeParameter.DecodeString(3, null, 826341456, 2L), OrderConfirmationPanel.DecodeString(1955389454, 4, 7L, 17));

			tab.Panel.Controls.Add(chartBar);

			// Levels bar
			RibbonBar levelsBar = new RibbonBar() { LicenseKey = frmStrategySettings.DecodeString(31, 8, 182111310, null), Text = RibbonOverSpreadView.LevelsBarText(), ItemSpacing = 4 };

			// The levels bar above is built in a single initializer; this helper owns the three
			// level-mode buttons and handles their clicks.
			TradesMenuState levelsMenu = new TradesMenuState();
			levelsMenu.Owner = this;
			ItemContainer levelsContainer = new ItemContainer() { ItemSpacing = 4 };
			ButtonItem autoLevelsButton = new ButtonItem();
			autoLevelsButton.Text = RibbonOverSpreadView.AutoLevelsText();
			autoLevelsButton.ImagePosition = eImagePosition.Top;
			levelsMenu.AutoLevelsItem = autoLevelsButton;
			ButtonItem optimizedLevelsButton = new ButtonItem();
			optimizedLevelsButton.Text = RibbonOverSpreadView.OptimizedLevelsText();
			optimizedLevelsButton.ImagePosition = eImagePosition.Top;
			levelsMenu.OptimizedLevelsItem = optimizedLevelsButton;
			ButtonItem manualLevelsButton = new ButtonItem();
			manualLevelsButton.Text = RibbonOverSpreadView.ManualLevelsText();
			manualLevelsButton.ImagePosition = eImagePosition.Top;
			levelsMenu.ManualLevelsItem = manualLevelsButton;

			levelsContainer.SubItems.Add(levelsMenu.AutoLevelsItem);
			levelsContainer.SubItems.Add(levelsMenu.OptimizedLevelsItem);
			levelsContainer.SubItems.Add(levelsMenu.ManualLevelsItem);
			levelsBar.Items.Add(levelsContainer);

			// The auto levels button is stored in two static slots, Options.GroupFirstButton and
			// DockPanelItem.ActiveButton, which both refer to the same object.
			Options.GroupFirstButton = levelsMenu.AutoLevelsItem;
			DockPanelItem.ActiveButton = levelsMenu.AutoLevelsItem;
			DockPanelItem.ReportButton = levelsMenu.OptimizedLevelsItem;
			DockPanelItem.ReloadButton = levelsMenu.ManualLevelsItem;

			// Each level mode has its own method on levelsMenu, and the helper holds all three
			// items, so one handler can reach the other two buttons.
			levelsMenu.AutoLevelsItem.Click += new EventHandler(levelsMenu.OnAutoLevelsClick);
			levelsMenu.OptimizedLevelsItem.Click += new EventHandler(levelsMenu.OnOptimizedLevelsClick);
			levelsMenu.ManualLevelsItem.Click += new EventHandler(levelsMenu.OnManualLevelsClick);

			levelsMenu.AutoLevelsItem.Image = LoadImage(frmOptimizeParameter.DecodeString(2, null, 826341457, 8L), FeedConnection.DecodeString(307719145, null, 4));
			levelsMenu.AutoLevelsItem.HoverImage = LoadImage(frmOptimizeParameter.DecodeString(1, null, 826341458, 1L), frmUIPreview.DecodeString(1, null, 1354107220));
			levelsMenu.OptimizedLevelsItem.Image = LoadImage(frmOptimizeParameter.DecodeString(6, null, 826341461, 9L), RibbonIcebergPortfolio.DecodeString(45598153, null, 1));
			levelsMenu.OptimizedLevelsItem.HoverImage = LoadImage(frmOptimizeParameter.DecodeString(7, null, 826341460, 15L), ResourceLookup.DecodeString('\u000F', 144713801, null, 4));
			levelsMenu.ManualLevelsItem.Image = LoadImage(frmOptimizeParameter.DecodeString(5, null, 826341462, 4L), OrderConfirmationPanel.DecodeString(1955389951, 6, 5L, 30));
			levelsMenu.ManualLevelsItem.HoverImage = LoadImage(frmOptimizeParameter.DecodeString(7, null, 826341460, 11L), frmMain_it.DecodeString(1083112640, 9, 7));

			ManualLevelInputHandlers levelInputs = new ManualLevelInputHandlers();
			levelInputs.Owner = this;
			// Vertical layout stacks the spacer and the two inputs from top to bottom in one
			// column of the bar.
			ItemContainer inputsContainer = new ItemContainer() { ItemSpacing = 4, LayoutOrientation = eOrientation.Vertical };
			// The fixed 100 by 10 spacer pushes the inputs down by 10 pixels and matches their
			// 100-pixel width.
			ItemContainer spacerContainer = new ItemContainer() { ItemSpacing = 4, FixedSize = new Size(100, 10) };
			// ControlContainerItem hosts an ordinary WinForms control inside the ribbon's item
			// layout, which is how the numeric inputs appear in the bar.
			ControlContainerItem lowerInputItem = new ControlContainerItem();
			ControlContainerItem upperInputItem = new ControlContainerItem();

			// Lower threshold input: range -10 to 10, starting at -2. With AutoSetIncrement off,
			// Increment stays at 0.1, so one step up from -2 gives -1.9.
			beeDoubleInput lowerInput = new beeDoubleInput();
			lowerInput.MinValue = -10d;
			lowerInput.MaxValue = 10d;
			lowerInput.Value = -2d;
			lowerInput.AutoSetIncrement = false;
			lowerInput.Increment = 0.1;
			lowerInput.Width = 100;
			// The trigger type is cast from a raw number, so its meaning depends on the
			// eTriggerType enumeration of the referenced library.
			lowerInput.ValueChangedTrigger = (eTriggerType)2;
			// The lower input is kept on the helper as ExitLevelInput and is stored statically
			// below as LowerThresholdInput.
			levelInputs.ExitLevelInput = lowerInput;

			// Mirrors the lower input with a start value of 2, so the defaults sit symmetrically
			// at -2 and 2. This method sets no ordering between the two values; each is limited
			// only to -10 to 10.
			beeDoubleInput upperInput = new beeDoubleInput();
			upperInput.MinValue = -10d;
			upperInput.MaxValue = 10d;
			upperInput.Value = 2d;
			upperInput.AutoSetIncrement = false;
			upperInput.Increment = 0.1;
			upperInput.Width = 100;
			upperInput.ValueChangedTrigger = (eTriggerType)2;
			levelInputs.EntryLevelInput = upperInput;

			// The hosted controls are read back through the helper's properties, which are the
			// same objects created above.
			lowerInputItem.Control = levelInputs.ExitLevelInput;
			upperInputItem.Control = levelInputs.EntryLevelInput;

			inputsContainer.SubItems.Add(spacerContainer);
			inputsContainer.SubItems.Add(lowerInputItem);
			inputsContainer.SubItems.Add(upperInputItem);
			levelsBar.Items.Add(inputsContainer);

			// Both inputs are stored statically so other code can read the current thresholds
			// without going through the helper.
			DockPanelItem.LowerThresholdInput = levelInputs.ExitLevelInput;
			DockPanelItem.UpperThresholdInput = levelInputs.EntryLevelInput;

			// Both ValueChanged events go to methods on levelInputs, which holds both inputs, so
			// either handler can read the two values together.
			levelInputs.ExitLevelInput.ValueChanged += new EventHandler(levelInputs.OnEntryLevelChanged);
			levelInputs.EntryLevelInput.ValueChanged += new EventHandler(levelInputs.OnExitLevelChanged);

			tab.Panel.Controls.Add(levelsBar);
			// The panel goes into the ribbon's controls before the tab joins its items. The
			// tab therefore already has its content when the ribbon first lists it.
			ribbonControl.Ribbon.Controls.Add(tab.Panel);
			ribbonControl.Ribbon.Items.Add(tab);
		}
	}
}
