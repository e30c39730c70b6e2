/*
 * Builds one ribbon tab for the main form and registers it with the ribbon control. The tab holds
 * a bar with three numeric inputs and a date picker with three buttons, followed by bars of image
 * buttons whose pictures are loaded from files under the application base directory. References to
 * the tab, the inputs, the days label, the date picker and the command buttons are stored on
 * ViewSwitcherHost so the form's handlers can reach them later. Click, key and change events go to
 * handler methods of this form and to a DateFilterContext created here. The tab and its panel are
 * added to ribbonControl only as the last steps, after every bar is built.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Builds the whole tab in one pass and returns nothing. Its only outputs are the controls
		/// added to ribbonControl at the end and the references written to ViewSwitcherHost along
		/// the way.
		/// </summary>
		private void BuildRibbon10()
		{
			// The application base directory, not the current working directory, anchors every
			// image path below, so the pictures resolve the same way whichever folder the process
			// was started from.
			string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
			RibbonTabItem ribbonTab = new RibbonTabItem
			{
				Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.ႼႠ(),
				Style = eDotNetBarStyle.StyleManagerControlled
			};
			// The tab is published to ViewSwitcherHost before it has any content, so the host
			// already holds it even if a later step throws before the tab reaches ribbonControl.
			ViewSwitcherHost.RibbonTab = ribbonTab;
			RibbonPanel ribbonPanel = new RibbonPanel
			{
				Dock = DockStyle.Fill
			};
			// Every later bar is added through ribbonTab.Panel, which is this same panel.
			// DockStyle.Fill makes it take the whole area the tab is given.
			ribbonTab.Panel = ribbonPanel;
			// This runs with all three flags false, before any bar below is created, so the bars
			// built in this method are added to the panel after this call returns.
			CreateRibbonBar(this, ribbonTab, baseDirectory, false, false, false);

			// The first bar has an empty caption and gathers the price inputs, the date section
			// and the strategy button. It joins the panel only at the end of its section.
			RibbonBar mainBar = new RibbonBar
			{
				LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288594, 2, null),
				Text = string.Empty,
				ItemSpacing = 4
			};
			brameDor.Resources.UserControls.Sidebar.chartBacktest.ႳႳ<RibbonBar>(mainBar, false, 'X', '4');

			// The vertical orientation stacks the three containers added below one above the
			// other, so each forms a single line of the layout even though they are named as
			// columns.
			ItemContainer mainContainer = new ItemContainer
			{
				ItemSpacing = 4,
				LayoutOrientation = eOrientation.Vertical
			};
			mainBar.Items.Add(mainContainer);
			ItemContainer firstColumn = new ItemContainer
			{
				ItemSpacing = 4
			};
			ItemContainer secondColumn = new ItemContainer
			{
				ItemSpacing = 4
			};
			ItemContainer thirdColumn = new ItemContainer
			{
				ItemSpacing = 4
			};
			mainContainer.SubItems.Add(firstColumn);
			mainContainer.SubItems.Add(secondColumn);
			mainContainer.SubItems.Add(thirdColumn);

			// Each of the three leading labels is 110 wide and far (right) aligned, so its text
			// ends against the 90-wide input that follows. With item spacing 4, one line is at
			// least 110 + 4 + 90 = 204 pixels.
			LabelItem firstLabel = new LabelItem
			{
				Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.ႼႼ(),
				Width = 110,
				Height = 28,
				TextAlignment = StringAlignment.Far,
				TextLineAlignment = StringAlignment.Center
			};
			LabelItem secondLabel = new LabelItem
			{
				Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.ႼႨ(),
				Width = 110,
				Height = 28,
				TextAlignment = StringAlignment.Far,
				TextLineAlignment = StringAlignment.Center
			};
			LabelItem thirdLabel = new LabelItem
			{
				Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.ႥႨႨ(),
				Width = 110,
				Height = 28,
				TextAlignment = StringAlignment.Far,
				TextLineAlignment = StringAlignment.Center
			};

			// ControlContainerItem hosts an ordinary Windows Forms control inside the ribbon item
			// tree. The three inputs are attached to these wrappers further down.
			ControlContainerItem firstInputItem = new ControlContainerItem();
			ControlContainerItem secondInputItem = new ControlContainerItem();
			ControlContainerItem thirdInputItem = new ControlContainerItem();

			// lowPriceInput passes through two configuration helpers. highPriceInput and stepInput
			// each pass through the same six helpers with different arguments, so a setting added
			// to one of those two usually belongs in the other as well.
			beeDoubleInput lowPriceInput = new beeDoubleInput();
			brameDor.Resources.Forms.Common.Ⴓ<DoubleInput>(lowPriceInput, 0d, 968, 'η');
			brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႳႭ<NumericInputBase>(lowPriceInput, (eTriggerType)2, 767, 749);
			// Height and Width are assigned after the helper calls, so these are the sizes in
			// effect once setup reaches this point.
			lowPriceInput.Height = 28;
			lowPriceInput.Width = 90;

			beeDoubleInput highPriceInput = new beeDoubleInput();
			brameDor.Resources.Forms.Common.Ⴓ<DoubleInput>(highPriceInput, -99.99, 210, '\u00AD');
			brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႳႭ<NumericInputBase>(highPriceInput, (eTriggerType)2, 732, 718);
			brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.Ⴗ<beeDoubleInput>(highPriceInput, false, 895, '̚');
			brameDor.DataManagerExt.Ⴃ<beeDoubleInput>(highPriceInput, false, 803, 768);
			brameDor.Resources.Forms.frmAbout.Ⴈ<DoubleInput>(highPriceInput, 1d, 874, 794);
			brameDor.Resources.Forms.Ribbon.RibbonTPOImages.ႤႤ<string, NumericInputBase>(highPriceInput, WatchlistSettingsPanel.GetCachedString(7, null, typeof(brameDor.frmAccountsDetails.ႷႳႰႤ), 1626913576), 856, 820);
			highPriceInput.Height = 28;
			highPriceInput.Width = 90;

			beeDoubleInput stepInput = new beeDoubleInput();
			brameDor.Resources.Forms.Common.Ⴓ<DoubleInput>(stepInput, -99.99, 105, '\u0016');
			brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႳႭ<NumericInputBase>(stepInput, (eTriggerType)2, 793, 779);
			brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.Ⴗ<beeDoubleInput>(stepInput, false, 746, 'ʏ');
			brameDor.DataManagerExt.Ⴃ<beeDoubleInput>(stepInput, false, 111, 76);
			brameDor.Resources.Forms.frmAbout.Ⴈ<DoubleInput>(stepInput, 1d, 920, 1000);
			brameDor.Resources.Forms.Ribbon.RibbonTPOImages.ႤႤ<string, NumericInputBase>(stepInput, WatchlistSettingsPanel.GetCachedString(0, null, typeof(GenericCaller), 1626913583), 43, 71);
			stepInput.Height = 28;
			stepInput.Width = 90;

			// The fourth and fifth labels have no width set and are near aligned. They are
			// appended after the inputs of the second and third lines, so they read as trailing
			// text beside highPriceInput and stepInput. The first line has no such label.
			LabelItem fourthLabel = new LabelItem
			{
				Text = brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(0, 2076731365, null),
				Height = 28,
				TextAlignment = StringAlignment.Near,
				TextLineAlignment = StringAlignment.Center
			};
			LabelItem fifthLabel = new LabelItem
			{
				Text = brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(3, 2076731366, null),
				Height = 28,
				TextAlignment = StringAlignment.Near,
				TextLineAlignment = StringAlignment.Center
			};

			// Each wrapper gets its input before it joins a line, so every line reads label then
			// input. The two trailing labels are added only after all three inputs are in place.
			firstInputItem.Control = lowPriceInput;
			secondInputItem.Control = highPriceInput;
			thirdInputItem.Control = stepInput;
			firstColumn.SubItems.Add(firstLabel);
			firstColumn.SubItems.Add(firstInputItem);
			secondColumn.SubItems.Add(secondLabel);
			secondColumn.SubItems.Add(secondInputItem);
			thirdColumn.SubItems.Add(thirdLabel);
			thirdColumn.SubItems.Add(thirdInputItem);
			secondColumn.SubItems.Add(fourthLabel);
			thirdColumn.SubItems.Add(fifthLabel);

			// Other members of the form read and update the price range and step through these
			// three ViewSwitcherHost references after this method returns.
			ViewSwitcherHost.LowPriceInput = lowPriceInput;
			ViewSwitcherHost.HighPriceInput = highPriceInput;
			ViewSwitcherHost.StepInput = stepInput;
			// Each of the three inputs receives the same two key handlers, StartRefreshTimer and
			// StopRefreshTimer, through two different helpers, so all three respond alike to
			// typing.
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႷ<Control, KeyEventHandler>(lowPriceInput, new KeyEventHandler(StartRefreshTimer), 427, 453);
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႷ<Control, KeyEventHandler>(highPriceInput, new KeyEventHandler(StartRefreshTimer), 229, 139);
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႷ<Control, KeyEventHandler>(stepInput, new KeyEventHandler(StartRefreshTimer), 574, 592);
			brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႳႼ<Control, KeyEventHandler>(lowPriceInput, new KeyEventHandler(StopRefreshTimer), 'ł', 340);
			brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႳႼ<Control, KeyEventHandler>(highPriceInput, new KeyEventHandler(StopRefreshTimer), '\u001C', 10);
			brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႳႼ<Control, KeyEventHandler>(stepInput, new KeyEventHandler(StopRefreshTimer), 'ɵ', 611);
			// Unlike the key handlers, each input receives a different EventHandler: lowPriceInput
			// gets HandleRibbonRefresh, highPriceInput gets HandleSettingsChanged and stepInput
			// gets HandleWindowResize.
			brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴈ<NumericInputBase, EventHandler>(lowPriceInput, new EventHandler(HandleRibbonRefresh), 395, 392);
			brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴈ<NumericInputBase, EventHandler>(highPriceInput, new EventHandler(HandleSettingsChanged), 302, 301);
			brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴈ<NumericInputBase, EventHandler>(stepInput, new EventHandler(HandleWindowResize), 204, 207);

			// The local goes out of scope when this method returns, so after that only the
			// delegates made from its methods below still refer to this context. OwnerForm links
			// it back to this form.
			DateFilterContext dateContext = new DateFilterContext();
			dateContext.OwnerForm = this;
			// The date section mirrors the price section: a vertical container stacks three lines,
			// here led by 120-wide right-aligned labels.
			ItemContainer dateContainer = new ItemContainer
			{
				ItemSpacing = 4,
				LayoutOrientation = eOrientation.Vertical
			};
			mainBar.Items.Add(dateContainer);
			ItemContainer dateColumn1 = new ItemContainer
			{
				ItemSpacing = 4
			};
			ItemContainer dateColumn2 = new ItemContainer
			{
				ItemSpacing = 4
			};
			ItemContainer dateColumn3 = new ItemContainer
			{
				ItemSpacing = 4
			};
			dateContainer.SubItems.Add(dateColumn1);
			dateContainer.SubItems.Add(dateColumn2);
			dateContainer.SubItems.Add(dateColumn3);

			LabelItem dateLabel1 = new LabelItem
			{
				Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.ႤႷ(),
				Width = 120,
				Height = 28,
				TextAlignment = StringAlignment.Far,
				TextLineAlignment = StringAlignment.Center
			};
			LabelItem dateLabel2 = new LabelItem
			{
				Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.ႥႠ(),
				Width = 120,
				Height = 28,
				TextAlignment = StringAlignment.Far,
				TextLineAlignment = StringAlignment.Center
			};
			// This label has no text but the same 120 width. It fills the label slot of the third
			// line, so the three buttons start at the same horizontal offset as the date input
			// above them.
			LabelItem dateLabel3 = new LabelItem
			{
				Text = string.Empty,
				Width = 120,
				Height = 28,
				TextAlignment = StringAlignment.Far,
				TextLineAlignment = StringAlignment.Center
			};
			// The days label follows a 120-wide label, just as the date input does in the next
			// line, and has the same 150 width as that input, so the two sit one above the other
			// at the same width.
			LabelItem daysLabel = new LabelItem
			{
				Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.Ⴅ(2, 5L, 1538807318, 14),
				Width = 150,
				Height = 28,
				TextAlignment = StringAlignment.Center,
				TextLineAlignment = StringAlignment.Center
			};

			ControlContainerItem dateInputItem = new ControlContainerItem();
			// The picker is stored on dateContext.StartDateInput. The wrapper,
			// ViewSwitcherHost.ExpiryDateInput and the handlers below all read it back from there,
			// so they all refer to this single DateTimeInput.
			DateTimeInput dateInput = new DateTimeInput
			{
				Width = 150,
				Height = 28
			};
			brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.ႭႤ<DateTimeInput>(dateInput, (eDateTimePickerFormat)0, 299, 'Ę');
			brameDor.Resources.Forms.Ribbon.RibbonOpen.ႭႤ<DateTimeInput, string>(dateInput, brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(0, null, 352863068, null), 347, 280);
			// StyleManagerControlled makes the picker follow the same style manager as the ribbon
			// tab, whose style is set the same way.
			dateInput.Style = eDotNetBarStyle.StyleManagerControlled;
			dateContext.StartDateInput = dateInput;
			dateInputItem.Control = dateContext.StartDateInput;

			// The three buttons share the third date line after the blank label. They are wired to
			// HandleStrategySelection, HandleStrategyRefresh and HandleWhatIfUpdate, in that
			// order.
			ButtonItem firstButton = new ButtonItem
			{
				Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.ႥႼ()
			};
			brameDor.frmCalcoliRapidi.ႠႼ<ButtonItem>(firstButton, new Size(47, 24), 'ϰ', 'ϲ');
			ButtonItem secondButton = new ButtonItem
			{
				Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.ႤႨ()
			};
			brameDor.frmCalcoliRapidi.ႠႼ<ButtonItem>(secondButton, new Size(47, 24), 'Ť', 'Ŧ');
			ButtonItem thirdButton = new ButtonItem
			{
				Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.ႼႰ()
			};
			brameDor.frmCalcoliRapidi.ႠႼ<ButtonItem>(thirdButton, new Size(47, 24), 'ȴ', 'ȶ');

			// The order of adding within each line sets left-to-right placement. The label comes
			// first, then the days label, the date input or the three buttons.
			dateColumn1.SubItems.Add(dateLabel1);
			dateColumn2.SubItems.Add(dateLabel2);
			dateColumn3.SubItems.Add(dateLabel3);
			dateColumn1.SubItems.Add(daysLabel);
			dateColumn2.SubItems.Add(dateInputItem);
			dateColumn3.SubItems.Add(firstButton);
			dateColumn3.SubItems.Add(secondButton);
			dateColumn3.SubItems.Add(thirdButton);

			ViewSwitcherHost.DaysLabel = daysLabel;
			ViewSwitcherHost.ExpiryDateInput = dateContext.StartDateInput;
			// The date input gets its own key handler from dateContext plus the form's
			// StopRefreshTimer, but not StartRefreshTimer as the price inputs do. Change
			// notifications go to dateContext.OnDateChanged.
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႷ<Control, KeyEventHandler>(dateContext.StartDateInput, new KeyEventHandler(dateContext.OnDateKeyDown), 555, 581);
			brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႳႼ<Control, KeyEventHandler>(dateContext.StartDateInput, new KeyEventHandler(StopRefreshTimer), 'ʑ', 647);
			brameDor.Resources.UserControls.DataManager.ႰႭ<EventHandler, Control>(dateContext.StartDateInput, new EventHandler(dateContext.OnDateChanged), 211, 209);
			firstButton.Click += new EventHandler(HandleStrategySelection);
			secondButton.Click += new EventHandler(HandleStrategyRefresh);
			thirdButton.Click += new EventHandler(HandleWhatIfUpdate);

			ItemContainer buttonContainer = new ItemContainer
			{
				ItemSpacing = 4
			};
			// ImagePosition Top places the picture above the text. Every image button in the later
			// bars uses the same setting.
			ButtonItem strategyButton = new ButtonItem
			{
				Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.ႼႣ(),
				ImagePosition = eImagePosition.Top
			};
			buttonContainer.SubItems.Add(strategyButton);
			mainBar.Items.Add(buttonContainer);
			// Each path is the base directory joined with two segments returned by the string
			// helpers. Image.FromFile throws if the file is missing or is not a valid image, and
			// such an exception ends this method before the tab is added to ribbonControl, while
			// references already stored on ViewSwitcherHost remain. The true argument applies
			// colour management data embedded in the file.
			strategyButton.Image = Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(8, null, typeof(brameDor.Resources.Forms.Aphorisms), 1626914449), SoundSettingsPanel.DecodeString(7, 683073561, 6L, 'b')), true);
			strategyButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(5, null, typeof(AsyncMenuHandler), 1626914460), brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(5, 2076729911, null)), true);
			strategyButton.Click += new EventHandler(HandleStrategyChanged);
			// The main bar joins the panel only after all its items and images are set.
			ribbonTab.Panel.Controls.Add(mainBar);

			// Each following bar repeats one pattern: create the bar with a licence key and
			// caption, fill one container with top-image buttons, load normal and hover images,
			// wire Click, then add the bar to the panel.
			RibbonBar commandBar = new RibbonBar
			{
				LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288598, 6, null),
				Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ႭႥႨ(),
				ItemSpacing = 4
			};
			ItemContainer commandContainer = new ItemContainer
			{
				ItemSpacing = 4
			};
			ButtonItem commandButton1 = new ButtonItem
			{
				Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ႭႥႳ(),
				ImagePosition = eImagePosition.Top
			};
			ButtonItem commandButton2 = new ButtonItem
			{
				Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ႭႥႠ(),
				ImagePosition = eImagePosition.Top
			};
			ButtonItem commandButton3 = new ButtonItem
			{
				Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ႭႥႰ(),
				ImagePosition = eImagePosition.Top
			};
			ButtonItem commandButton4 = new ButtonItem
			{
				Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ႭႥႷ(),
				ImagePosition = eImagePosition.Top
			};
			commandContainer.SubItems.Add(commandButton1);
			commandContainer.SubItems.Add(commandButton2);
			commandContainer.SubItems.Add(commandButton3);
			commandContainer.SubItems.Add(commandButton4);
			commandBar.Items.Add(commandContainer);
			// The four command buttons are stored on ViewSwitcherHost so other code can reach them
			// after setup. The action and tool buttons below are not stored there.
			ViewSwitcherHost.ButtonOne = commandButton1;
			ViewSwitcherHost.ButtonTwo = commandButton2;
			ViewSwitcherHost.ButtonThree = commandButton3;
			ViewSwitcherHost.ButtonFour = commandButton4;
			// Every button loads two files, a normal Image and a HoverImage, so each button means
			// two more files that must exist under the base directory when the tab is built.
			commandButton1.Image = Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(6, null, typeof(ThemeState), 1626914463), brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(4, null, 352863307, null)), true);
			commandButton1.HoverImage = Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(3, null, typeof(ComboSelectionContext), 1626914458), brameDor.Resources.Forms.Ribbon.RibbonChartImages.Ⴈ(0, '\u0095', 306866542)), true);
			commandButton2.Image = Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(1, null, typeof(FinderHandlers), 1626914456), brameDor.Resources.Forms.Ribbon.RibbonOpen.Ⴐ(2, 1269780334, null)), true);
			commandButton2.HoverImage = Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(7, null, typeof(MainFormContext), 1626914462), SoundSettingsPanel.DecodeString(8, 683075270, 13L, '\u008C')), true);
			commandButton3.Image = Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(0, null, typeof(PowerSavingsSidebar), 1626914457), brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(0, 2076730615, null)), true);
			commandButton3.HoverImage = Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(2, null, typeof(FolderLoadState), 1626914459), brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(3, null, 352863313, null)), true);
			commandButton4.Image = Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(4, null, typeof(ႥႠႭ), 1626914461), brameDor.Resources.Forms.Ribbon.RibbonChartImages.Ⴈ(2, 't', 306866450)), true);
			commandButton4.HoverImage = Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(6, null, typeof(brameDor.Resources.Forms.Ribbon.RibbonOpen), 1626914463), brameDor.Resources.Forms.Ribbon.RibbonOpen.Ⴐ(2, 1269780237, null)), true);
			// OnFirstCommandClick through OnFourthCommandClick match the four buttons one to one.
			// The fifth command handler is attached separately at the end of this method.
			commandButton1.Click += new EventHandler(OnFirstCommandClick);
			commandButton2.Click += new EventHandler(OnSecondCommandClick);
			commandButton3.Click += new EventHandler(OnThirdCommandClick);
			commandButton4.Click += new EventHandler(OnFourthCommandClick);
			ribbonTab.Panel.Controls.Add(commandBar);

			// The action bar holds three top-image buttons wired to OnFirstActionClick,
			// OnSecondActionClick and OnThirdActionClick.
			RibbonBar actionBar = new RibbonBar
			{
				LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288597, 5, null),
				Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.ႥႣ(),
				ItemSpacing = 4
			};
			ItemContainer actionContainer = new ItemContainer
			{
				ItemSpacing = 4
			};
			ButtonItem actionButton1 = new ButtonItem
			{
				Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.ႥႭ(),
				ImagePosition = eImagePosition.Top
			};
			ButtonItem actionButton2 = new ButtonItem
			{
				Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.ႥႰ(),
				ImagePosition = eImagePosition.Top
			};
			ButtonItem actionButton3 = new ButtonItem
			{
				Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.ႥႳ(),
				ImagePosition = eImagePosition.Top
			};
			actionContainer.SubItems.Add(actionButton1);
			actionContainer.SubItems.Add(actionButton2);
			actionContainer.SubItems.Add(actionButton3);
			actionBar.Items.Add(actionContainer);
			actionButton1.Image = Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(4, null, typeof(NewsFilterContext), 1626914461), brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162287950, 2, null)), true);
			actionButton1.HoverImage = Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(0, null, typeof(SettingsPanel2), 1626914457), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴍ(0, 655007034, null, null)), true);
			actionButton2.Image = Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(0, null, typeof(ChartEventHandlers), 1626914457), brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162287346, 6, null)), true);
			actionButton2.HoverImage = Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(6, null, typeof(LanguageSelectorControl), 1626914463), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴍ(4, 655007722, null, null)), true);
			actionButton3.Image = Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(1, null, typeof(SpeechImageGroupD), 1626914456), brameDor.Resources.Forms.Ribbon.RibbonOpen.Ⴐ(1, 1269779985, null)), true);
			actionButton3.HoverImage = Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(5, null, typeof(ConeImageHolder), 1626914460), SoundSettingsPanel.DecodeString(8, 683075499, 14L, 'L')), true);
			actionButton1.Click += new EventHandler(OnFirstActionClick);
			actionButton2.Click += new EventHandler(OnSecondActionClick);
			actionButton3.Click += new EventHandler(OnThirdActionClick);
			ribbonTab.Panel.Controls.Add(actionBar);

			// The tool bar holds a single button wired to OnToolClick.
			RibbonBar toolBar = new RibbonBar
			{
				LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288595, 3, null),
				Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.ႤႠ(),
				ItemSpacing = 4
			};
			ItemContainer toolContainer = new ItemContainer
			{
				ItemSpacing = 4
			};
			ButtonItem toolButton = new ButtonItem
			{
				Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.ႥႨႥ(),
				ImagePosition = eImagePosition.Top
			};
			toolContainer.SubItems.Add(toolButton);
			toolBar.Items.Add(toolContainer);
			toolButton.Image = Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(4, null, typeof(SearchResultsHandler), 1626914461), brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(1, null, 352863202, null)), true);
			toolButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(3, null, typeof(ChartImageResources), 1626914458), brameDor.Resources.Forms.Ribbon.RibbonChartImages.Ⴈ(2, ';', 306866408)), true);
			toolButton.Click += new EventHandler(OnToolClick);
			ribbonTab.Panel.Controls.Add(toolBar);

			// This call and the next run only after every bar built in this method has been added
			// to the panel.
			BuildRibbonBar(this, ribbonTab, baseDirectory, true, true, null);
			ButtonItem secondaryButton;
			// The first out argument writes straight into ViewSwitcherHost.ButtonFive, so the host
			// field is set by the call itself rather than by a later assignment.
			CreateButtonRibbonBar(this, ribbonTab, baseDirectory, false, false, true, out ViewSwitcherHost.ButtonFive, false, out secondaryButton);
			// The handler is attached only when the call produced a button. A null result is
			// skipped instead of throwing a NullReferenceException.
			if (ViewSwitcherHost.ButtonFive != null)
			{
				ViewSwitcherHost.ButtonFive.Click += new EventHandler(OnFifthCommandClick);
			}
			// The panel goes into the ribbon control's Controls so it can be shown, and the tab
			// goes into Items so its header appears. These come last, so the tab is never
			// registered half-built.
			ribbonControl.Controls.Add(ribbonTab.Panel);
			ribbonControl.Items.Add(ribbonTab);
		}
	}
}
