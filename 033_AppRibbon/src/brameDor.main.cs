/*
 * Builds one ribbon tab for the main form and registers it with ribbonControl. The tab's panel
 * holds three ribbon bars, added in this order: a parameters bar, an alternate parameters bar and
 * a chart tools bar. The parameters bar has three selection combos, two ranges of numeric or date
 * inputs, and two action buttons. The alternate parameters bar starts hidden, and the tools bar
 * has four buttons. The combos, range inputs, their containers and the three tool buttons are
 * handed to ButtonGroup through properties, and ComboBoxState and ButtonGroup2 objects whose Owner
 * is this form handle the combo and tool-button events.
 */
using System;
using System.Drawing;
using System.IO;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		/// <summary>
		/// Builds the controls from the inside out: leaf items are created and configured, added to
		/// row containers, rows to vertical strips, strips to a bar, and each bar to the tab panel.
		/// It returns nothing; its effects are the ButtonGroup assignments, the event subscriptions
		/// and the two ribbonControl additions at the end.
		/// </summary>
		private void InitializeRibbon3()
		{
			// Resolved once and reused for every image path below, so button images are looked up
			// under the application's base directory rather than the current working directory.
			string baseFolder = AppDomain.CurrentDomain.BaseDirectory;

			#region TAB
			DevComponents.DotNetBar.RibbonTabItem evaluatorTab = new DevComponents.DotNetBar.RibbonTabItem();
			evaluatorTab.Text = RibbonIcebergOptionsEvaluator3D.GetLocalizedText13();
			// StyleManagerControlled makes the tab take its appearance from the DotNetBar style
			// manager; none of the bars below set a style of their own.
			evaluatorTab.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			// ButtonGroup receives the tab before its panel exists; the same tab object gets the
			// panel two lines later.
			ButtonGroup.RibbonTab = evaluatorTab;
			DevComponents.DotNetBar.RibbonPanel evaluatorPanel = new DevComponents.DotNetBar.RibbonPanel();
			// Fill docking lets the panel take the whole content area of the tab, which is where
			// the three bars are placed.
			evaluatorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			evaluatorTab.Panel = evaluatorPanel;
			#endregion

			#region PARAMETERS
			DevComponents.DotNetBar.RibbonBar parametersBar = new DevComponents.DotNetBar.RibbonBar();
			// Each of the three bars gets its LicenseKey from its own DecodeString call, with
			// different arguments per bar.
			parametersBar.LicenseKey = RibbonNew.DecodeString(4, null, 8, 1391152081);
			parametersBar.Text = RibbonIcebergOptionsEvaluator3D.GetLocalizedText09();
			parametersBar.ItemSpacing = 4;

			// No orientation is set here, unlike the vertical strips it holds. It receives three
			// columns in order: selection, first range, second range.
			DevComponents.DotNetBar.ItemContainer parametersStrip = new DevComponents.DotNetBar.ItemContainer();
			parametersStrip.ItemSpacing = 4;

			// ComboBoxState keeps the start and evaluator combos and this form as Owner. Its two
			// methods become their SelectedIndexChanged handlers at the end of this region. The
			// index combo is not stored on it, only on ButtonGroup.
			ComboBoxState comboState = new ComboBoxState();
			comboState.Owner = this;

			#region Selection
			// Vertical strip stacking three rows. Each row is a label followed by its combo.
			DevComponents.DotNetBar.ItemContainer selectionStrip = new DevComponents.DotNetBar.ItemContainer();
			selectionStrip.ItemSpacing = 4;
			selectionStrip.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;

			DevComponents.DotNetBar.ItemContainer startRow = new DevComponents.DotNetBar.ItemContainer();
			startRow.ItemSpacing = 4;
			DevComponents.DotNetBar.ItemContainer evaluatorRow = new DevComponents.DotNetBar.ItemContainer();
			evaluatorRow.ItemSpacing = 4;
			DevComponents.DotNetBar.ItemContainer indexRow = new DevComponents.DotNetBar.ItemContainer();
			indexRow.ItemSpacing = 4;

			// Every label in this method uses width 80, height 28, Far (right) alignment and
			// vertical centering, so the labels line up against the controls to their right.
			DevComponents.DotNetBar.LabelItem startLabel = new DevComponents.DotNetBar.LabelItem();
			startLabel.Text = RibbonIcebergOptionsEvaluator3D.GetLocalizedText14();
			startLabel.Width = 80;
			startLabel.Height = 28;
			startLabel.TextAlignment = StringAlignment.Far;
			startLabel.TextLineAlignment = StringAlignment.Center;

			DevComponents.DotNetBar.LabelItem evaluatorLabel = new DevComponents.DotNetBar.LabelItem();
			evaluatorLabel.Text = RibbonIcebergOptionsEvaluator3D.GetLocalizedText03();
			evaluatorLabel.Width = 80;
			evaluatorLabel.Height = 28;
			evaluatorLabel.TextAlignment = StringAlignment.Far;
			evaluatorLabel.TextLineAlignment = StringAlignment.Center;

			DevComponents.DotNetBar.LabelItem indexLabel = new DevComponents.DotNetBar.LabelItem();
			indexLabel.Text = RibbonIcebergOptionsEvaluator3D.GetLocalizedText15();
			indexLabel.Width = 80;
			indexLabel.Height = 28;
			indexLabel.TextAlignment = StringAlignment.Far;
			indexLabel.TextLineAlignment = StringAlignment.Center;

			// DropDownList allows picking only from the list, not typing free text. The edit box
			// and the drop-down share the same 150 width.
			DevComponents.DotNetBar.ComboBoxItem startCombo = new DevComponents.DotNetBar.ComboBoxItem();
			startCombo.ComboWidth = 150;
			startCombo.DropDownWidth = 150;
			startCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboState.StartItem = startCombo;

			DevComponents.DotNetBar.ComboBoxItem evaluatorCombo = new DevComponents.DotNetBar.ComboBoxItem();
			evaluatorCombo.ComboWidth = 150;
			evaluatorCombo.DropDownWidth = 150;
			evaluatorCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboState.EvaluatorItem = evaluatorCombo;

			DevComponents.DotNetBar.ComboBoxItem indexCombo = new DevComponents.DotNetBar.ComboBoxItem();
			indexCombo.ComboWidth = 150;
			indexCombo.DropDownWidth = 150;
			indexCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

			// Within each row the label is added before the combo, which puts the label on the
			// left.
			startRow.SubItems.Add(startLabel);
			evaluatorRow.SubItems.Add(evaluatorLabel);
			indexRow.SubItems.Add(indexLabel);
			// Adds through comboState's properties, which were assigned just above, so those
			// assignments have to happen first.
			startRow.SubItems.Add(comboState.StartItem);
			evaluatorRow.SubItems.Add(comboState.EvaluatorItem);
			indexRow.SubItems.Add(indexCombo);

			selectionStrip.SubItems.Add(startRow);
			selectionStrip.SubItems.Add(evaluatorRow);
			selectionStrip.SubItems.Add(indexRow);
			parametersStrip.SubItems.Add(selectionStrip);

			// ButtonGroup gets the same three combo objects that are placed in the rows.
			ButtonGroup.FirstComboItem = comboState.StartItem;
			ButtonGroup.SecondComboItem = comboState.EvaluatorItem;
			ButtonGroup.IndexComboBox = indexCombo;

			comboState.StartItem.Items.Clear();
			comboState.EvaluatorItem.Items.Clear();
			indexCombo.Items.Clear();

			// Four start entries are added, each text being the string returned by a helper call.
			// SelectedIndex 0 then picks the first entry.
			comboState.StartItem.Items.Add(DataFeedGridForm.DecryptString(13, 470645300, 5, 'º'));
			comboState.StartItem.Items.Add(SplashForm.DecodeString(0L, '\u00A0', 7, 727892150));
			comboState.StartItem.Items.Add(RibbonNew.DecodeString(3, null, 7, 1391151734));
			comboState.StartItem.Items.Add(SplashForm.DecodeString(14L, 'c', 3, 727892130));
			comboState.StartItem.SelectedIndex = 0;

			comboState.EvaluatorItem.Items.Add(DataFeedGridForm.DecryptString(11, 470645297, 0, 'ê'));
			comboState.EvaluatorItem.Items.Add(SplashForm.DecodeString(4L, 'M', 0, 727892145));
			comboState.EvaluatorItem.Items.Add(RibbonNew.DecodeString(12, null, 3, 1391151730));
			comboState.EvaluatorItem.Items.Add(SplashForm.DecodeString(1L, '³', 2, 727892131));
			// Four evaluator entries are added. SelectedIndex 2 selects the third entry, which
			// requires at least three items.
			comboState.EvaluatorItem.SelectedIndex = 2;

			// Fifteen index entries come from the same helper, each call with its own numeric,
			// character and type arguments.
			indexCombo.Items.Add(RibbonIcebergStrategyHedgingSettings.DecodeString(1214041343, '¦', typeof(WorkspacePanel), 0));
			indexCombo.Items.Add(RibbonIcebergStrategyHedgingSettings.DecodeString(1214041324, '&', typeof(ChartEventHandler), 2));
			indexCombo.Items.Add(RibbonIcebergStrategyHedgingSettings.DecodeString(1214041238, '4', typeof(DocumentHost), 0));
			indexCombo.Items.Add(RibbonIcebergStrategyHedgingSettings.DecodeString(1214041244, 'ã', typeof(MessageResources), 2));
			indexCombo.Items.Add(RibbonIcebergStrategyHedgingSettings.DecodeString(1214041222, '°', typeof(StrategyRow), 0));
			indexCombo.Items.Add(RibbonIcebergStrategyHedgingSettings.DecodeString(1214041227, 'h', typeof(PortfolioControlBinder), 2));
			indexCombo.Items.Add(RibbonIcebergStrategyHedgingSettings.DecodeString(1214041265, 'x', typeof(brameDor.Properties.Settings), 2));
			indexCombo.Items.Add(RibbonIcebergStrategyHedgingSettings.DecodeString(1214041278, 'O', typeof(ChartBindingModel), 5));
			indexCombo.Items.Add(RibbonIcebergStrategyHedgingSettings.DecodeString(1214041249, 'Ú', typeof(MenuItemHost), 2));
			indexCombo.Items.Add(RibbonIcebergStrategyHedgingSettings.DecodeString(1214041263, 'Û', typeof(SearchResultsInvoker), 5));
			indexCombo.Items.Add(RibbonIcebergStrategyHedgingSettings.DecodeString(1214041170, '³', typeof(AboutButtonItem), 0));
			indexCombo.Items.Add(RibbonIcebergStrategyHedgingSettings.DecodeString(1214041163, 'g', typeof(StrategyForm), 8));
			indexCombo.Items.Add(RibbonIcebergStrategyHedgingSettings.DecodeString(1214041164, '²', typeof(ChartSelectionHandler), 7));
			indexCombo.Items.Add(RibbonIcebergStrategyHedgingSettings.DecodeString(1214041204, '\u001C', typeof(ChartOptions2), 4));
			indexCombo.Items.Add(RibbonIcebergStrategyHedgingSettings.DecodeString(1214041211, '\u0015', typeof(ResolveResult), 3));
			// Index 2 selects the third of the fifteen entries. No handler is attached to this
			// combo here.
			indexCombo.SelectedIndex = 2;

			// The handlers are attached only after the initial SelectedIndex values are set, so
			// those initial selections never reach OnEvaluatorSelected or OnEvaluatorChanged.
			// Later changes to the start combo call OnEvaluatorSelected, and changes to the
			// evaluator combo call OnEvaluatorChanged.
			comboState.StartItem.SelectedIndexChanged += comboState.OnEvaluatorSelected;
			comboState.EvaluatorItem.SelectedIndexChanged += comboState.OnEvaluatorChanged;
			#endregion

			#region First Range
			// First range column is a vertical strip of two rows. Each row holds a label, a
			// numeric container and a date container.
			DevComponents.DotNetBar.ItemContainer firstRangeStrip = new DevComponents.DotNetBar.ItemContainer();
			firstRangeStrip.ItemSpacing = 4;
			firstRangeStrip.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;

			DevComponents.DotNetBar.ItemContainer firstRangeTopRow = new DevComponents.DotNetBar.ItemContainer();
			firstRangeTopRow.ItemSpacing = 4;
			DevComponents.DotNetBar.ItemContainer firstRangeBottomRow = new DevComponents.DotNetBar.ItemContainer();
			firstRangeBottomRow.ItemSpacing = 4;

			DevComponents.DotNetBar.LabelItem firstRangeTopLabel = new DevComponents.DotNetBar.LabelItem();
			// Both rows of this range take their label text from GetLocalizedText07, so they show
			// the same label.
			firstRangeTopLabel.Text = RibbonIcebergOptionsEvaluator3D.GetLocalizedText07();
			firstRangeTopLabel.Width = 80;
			firstRangeTopLabel.Height = 28;
			firstRangeTopLabel.TextAlignment = StringAlignment.Far;
			firstRangeTopLabel.TextLineAlignment = StringAlignment.Center;

			DevComponents.DotNetBar.LabelItem firstRangeBottomLabel = new DevComponents.DotNetBar.LabelItem();
			firstRangeBottomLabel.Text = RibbonIcebergOptionsEvaluator3D.GetLocalizedText07();
			firstRangeBottomLabel.Width = 80;
			firstRangeBottomLabel.Height = 28;
			firstRangeBottomLabel.TextAlignment = StringAlignment.Far;
			firstRangeBottomLabel.TextLineAlignment = StringAlignment.Center;

			// ControlContainerItem lets a WinForms editor sit inside a ribbon item container. Each
			// row gets one numeric and one date container, and only the numeric one starts
			// visible.
			DevComponents.DotNetBar.ControlContainerItem firstRangeTopValueItem = new DevComponents.DotNetBar.ControlContainerItem();
			DevComponents.DotNetBar.ControlContainerItem firstRangeBottomValueItem = new DevComponents.DotNetBar.ControlContainerItem();
			DevComponents.DotNetBar.ControlContainerItem firstRangeTopDateItem = new DevComponents.DotNetBar.ControlContainerItem();
			firstRangeTopDateItem.Visible = false;
			DevComponents.DotNetBar.ControlContainerItem firstRangeBottomDateItem = new DevComponents.DotNetBar.ControlContainerItem();
			firstRangeBottomDateItem.Visible = false;

			beeUI.beeDoubleInput firstRangeTopInput = new beeUI.beeDoubleInput();
			firstRangeTopInput.Width = 120;
			// With the LostFocus trigger, the input commits its value when focus leaves the editor
			// rather than on each keystroke.
			firstRangeTopInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.LostFocus;
			// A lower bound of 0 keeps this input non-negative. The Value of 0 assigned at the end
			// of the region sits exactly on that bound.
			firstRangeTopInput.MinValue = 0d;

			beeUI.beeDoubleInput firstRangeBottomInput = new beeUI.beeDoubleInput();
			firstRangeBottomInput.Width = 120;
			firstRangeBottomInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.LostFocus;
			firstRangeBottomInput.MinValue = 0d;

			DevComponents.Editors.DateTimeAdv.DateTimeInput firstRangeTopDate = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
			firstRangeTopDate.Width = 120;
			// Custom format is required for the CustomFormat string below to take effect. Each
			// date input gets its format from a separate helper call.
			firstRangeTopDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
			firstRangeTopDate.CustomFormat = DataFeedGridForm.DecryptString(28, 470646729, 5, 'c');
			firstRangeTopDate.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
			// Only the date selector is shown in the drop-down, with no time part.
			firstRangeTopDate.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.DateSelector;

			DevComponents.Editors.DateTimeAdv.DateTimeInput firstRangeBottomDate = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
			firstRangeBottomDate.Width = 120;
			firstRangeBottomDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
			firstRangeBottomDate.CustomFormat = DataFeedGridForm.DecryptString(31, 470646729, 5, 'ÿ');
			firstRangeBottomDate.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
			firstRangeBottomDate.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.DateSelector;

			// Attaching each editor to its container must happen before the containers go into the
			// rows, since the rows hold the containers rather than the editors.
			firstRangeTopValueItem.Control = firstRangeTopInput;
			firstRangeBottomValueItem.Control = firstRangeBottomInput;
			firstRangeTopDateItem.Control = firstRangeTopDate;
			firstRangeBottomDateItem.Control = firstRangeBottomDate;

			// Per row the order is label, numeric container, then date container. The hidden date
			// container takes the slot after the number.
			firstRangeTopRow.SubItems.Add(firstRangeTopLabel);
			firstRangeBottomRow.SubItems.Add(firstRangeBottomLabel);
			firstRangeTopRow.SubItems.Add(firstRangeTopValueItem);
			firstRangeBottomRow.SubItems.Add(firstRangeBottomValueItem);
			firstRangeTopRow.SubItems.Add(firstRangeTopDateItem);
			firstRangeBottomRow.SubItems.Add(firstRangeBottomDateItem);

			firstRangeStrip.SubItems.Add(firstRangeTopRow);
			firstRangeStrip.SubItems.Add(firstRangeBottomRow);
			parametersStrip.SubItems.Add(firstRangeStrip);

			// Top input is FirstDoubleInput and bottom is SecondDoubleInput. Their dates are
			// FirstDateInput and EndDateInput. The containers get the odd names One, Three, Five
			// and Seven (top value, bottom value, top date, bottom date), and the second range
			// gets the even ones.
			ButtonGroup.FirstDoubleInput = firstRangeTopInput;
			ButtonGroup.SecondDoubleInput = firstRangeBottomInput;
			ButtonGroup.FirstDateInput = firstRangeTopDate;
			ButtonGroup.EndDateInput = firstRangeBottomDate;
			ButtonGroup.ContainerOne = firstRangeTopValueItem;
			ButtonGroup.ContainerThree = firstRangeBottomValueItem;
			ButtonGroup.ContainerFive = firstRangeTopDateItem;
			ButtonGroup.ContainerSeven = firstRangeBottomDateItem;

			// Both numeric inputs start at zero, the lowest value their MinValue allows.
			firstRangeTopInput.Value = 0d;
			firstRangeBottomInput.Value = 0d;
			#endregion

			#region Second Range
			// Second range column mirrors the first: same sizes, bound and hidden date containers.
			// Its two labels both use GetLocalizedText06.
			DevComponents.DotNetBar.ItemContainer secondRangeStrip = new DevComponents.DotNetBar.ItemContainer();
			secondRangeStrip.ItemSpacing = 4;
			secondRangeStrip.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;

			DevComponents.DotNetBar.ItemContainer secondRangeTopRow = new DevComponents.DotNetBar.ItemContainer();
			secondRangeTopRow.ItemSpacing = 4;
			DevComponents.DotNetBar.ItemContainer secondRangeBottomRow = new DevComponents.DotNetBar.ItemContainer();
			secondRangeBottomRow.ItemSpacing = 4;

			DevComponents.DotNetBar.LabelItem secondRangeTopLabel = new DevComponents.DotNetBar.LabelItem();
			secondRangeTopLabel.Text = RibbonIcebergOptionsEvaluator3D.GetLocalizedText06();
			secondRangeTopLabel.Width = 80;
			secondRangeTopLabel.Height = 28;
			secondRangeTopLabel.TextAlignment = StringAlignment.Far;
			secondRangeTopLabel.TextLineAlignment = StringAlignment.Center;

			DevComponents.DotNetBar.LabelItem secondRangeBottomLabel = new DevComponents.DotNetBar.LabelItem();
			secondRangeBottomLabel.Text = RibbonIcebergOptionsEvaluator3D.GetLocalizedText06();
			secondRangeBottomLabel.Width = 80;
			secondRangeBottomLabel.Height = 28;
			secondRangeBottomLabel.TextAlignment = StringAlignment.Far;
			secondRangeBottomLabel.TextLineAlignment = StringAlignment.Center;

			DevComponents.DotNetBar.ControlContainerItem secondRangeTopValueItem = new DevComponents.DotNetBar.ControlContainerItem();
			DevComponents.DotNetBar.ControlContainerItem secondRangeBottomValueItem = new DevComponents.DotNetBar.ControlContainerItem();
			DevComponents.DotNetBar.ControlContainerItem secondRangeTopDateItem = new DevComponents.DotNetBar.ControlContainerItem();
			secondRangeTopDateItem.Visible = false;
			DevComponents.DotNetBar.ControlContainerItem secondRangeBottomDateItem = new DevComponents.DotNetBar.ControlContainerItem();
			secondRangeBottomDateItem.Visible = false;

			beeUI.beeDoubleInput secondRangeTopInput = new beeUI.beeDoubleInput();
			secondRangeTopInput.Width = 120;
			secondRangeTopInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.LostFocus;
			secondRangeTopInput.MinValue = 0d;

			beeUI.beeDoubleInput secondRangeBottomInput = new beeUI.beeDoubleInput();
			secondRangeBottomInput.Width = 120;
			secondRangeBottomInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.LostFocus;
			secondRangeBottomInput.MinValue = 0d;

			DevComponents.Editors.DateTimeAdv.DateTimeInput secondRangeTopDate = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
			secondRangeTopDate.Width = 120;
			secondRangeTopDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
			secondRangeTopDate.CustomFormat = DataFeedGridForm.DecryptString(30, 470646733, 1, '\u009D');
			secondRangeTopDate.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
			secondRangeTopDate.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.DateSelector;

			DevComponents.Editors.DateTimeAdv.DateTimeInput secondRangeBottomDate = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
			secondRangeBottomDate.Width = 120;
			secondRangeBottomDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
			secondRangeBottomDate.CustomFormat = DataFeedGridForm.DecryptString(13, 470646724, 8, 'V');
			secondRangeBottomDate.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
			secondRangeBottomDate.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.DateSelector;

			secondRangeTopValueItem.Control = secondRangeTopInput;
			secondRangeBottomValueItem.Control = secondRangeBottomInput;
			secondRangeTopDateItem.Control = secondRangeTopDate;
			secondRangeBottomDateItem.Control = secondRangeBottomDate;

			secondRangeTopRow.SubItems.Add(secondRangeTopLabel);
			secondRangeBottomRow.SubItems.Add(secondRangeBottomLabel);
			secondRangeTopRow.SubItems.Add(secondRangeTopValueItem);
			secondRangeBottomRow.SubItems.Add(secondRangeBottomValueItem);
			secondRangeTopRow.SubItems.Add(secondRangeTopDateItem);
			secondRangeBottomRow.SubItems.Add(secondRangeBottomDateItem);

			secondRangeStrip.SubItems.Add(secondRangeTopRow);
			secondRangeStrip.SubItems.Add(secondRangeBottomRow);
			parametersStrip.SubItems.Add(secondRangeStrip);

			// Top input becomes PriceInput and bottom becomes FourthDoubleInput, with dates
			// ExpiryDateInput and FourthDateInput. Containers Two, Four, Six and Eight pair with
			// One, Three, Five and Seven of the first range in the same top value, bottom value,
			// top date, bottom date order.
			ButtonGroup.PriceInput = secondRangeTopInput;
			ButtonGroup.FourthDoubleInput = secondRangeBottomInput;
			ButtonGroup.ExpiryDateInput = secondRangeTopDate;
			ButtonGroup.FourthDateInput = secondRangeBottomDate;
			ButtonGroup.ContainerTwo = secondRangeTopValueItem;
			ButtonGroup.ContainerFour = secondRangeBottomValueItem;
			ButtonGroup.ContainerSix = secondRangeTopDateItem;
			ButtonGroup.ContainerEight = secondRangeBottomDateItem;

			secondRangeTopInput.Value = 0d;
			secondRangeBottomInput.Value = 0d;
			#endregion

			// The inputs strip goes into the bar before the actions strip, so the two buttons
			// appear to the right of the three input columns.
			parametersBar.Items.Add(parametersStrip);

			#region Actions
			DevComponents.DotNetBar.ItemContainer actionsStrip = new DevComponents.DotNetBar.ItemContainer();
			actionsStrip.ItemSpacing = 4;

			DevComponents.DotNetBar.ButtonItem updateButton = new DevComponents.DotNetBar.ButtonItem();
			updateButton.Text = RibbonIcebergOptionsEvaluator3D.GetLocalizedText01();
			// Image position Top places each button's image above its text.
			updateButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

			DevComponents.DotNetBar.ButtonItem indicatorsButton = new DevComponents.DotNetBar.ButtonItem();
			indicatorsButton.Text = RibbonIcebergOptionsEvaluator3D.GetLocalizedText02();
			indicatorsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

			// Both clicks go to methods of this form: UpdateOptionEvaluatorState for the first
			// button and PopulateIndicatorOptions for the second.
			updateButton.Click += UpdateOptionEvaluatorState;
			indicatorsButton.Click += PopulateIndicatorOptions;

			actionsStrip.SubItems.Add(updateButton);
			actionsStrip.SubItems.Add(indicatorsButton);
			parametersBar.Items.Add(actionsStrip);

			// Each image path is the base folder joined with a folder segment and a file name,
			// both returned by helper calls. Image and HoverImage are loaded by separate calls,
			// and the indicators button's two images use identical folder-segment arguments.
			updateButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseFolder, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), brameDor.frmCalcoliRapidi.DecodeString(0, 1569611388, 9)), true, 'g', 0);
			updateButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseFolder, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), ThemeSelectorControl.ResolveText('X', 29, 387664626, 4)), true, 'g', 0);
			indicatorsButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseFolder, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(18, 2, 1925662047, 1)), true, 'g', 0);
			indicatorsButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseFolder, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), RibbonOverSpreadWatchlist.DecodeString(96014082, 4, null)), true, 'g', 0);
			#endregion

			// The parameters bar is the first of the three bars placed on the tab panel.
			evaluatorTab.Panel.Controls.Add(parametersBar);
			#endregion

			#region ALTERNATE PARAMETERS
			// Alternate bar repeats the range layout with one column. Its labels reuse texts 14
			// and 03 from the selection rows. It starts invisible but is still added to the panel,
			// so only its Visible flag has to change for it to appear.
			DevComponents.DotNetBar.RibbonBar alternateBar = new DevComponents.DotNetBar.RibbonBar();
			alternateBar.LicenseKey = RibbonNew.DecodeString(11, null, 4, 1391152093);
			alternateBar.Text = RibbonIcebergOptionsEvaluator3D.GetLocalizedText05();
			alternateBar.ItemSpacing = 4;
			alternateBar.Visible = false;

			DevComponents.DotNetBar.ItemContainer alternateStrip = new DevComponents.DotNetBar.ItemContainer();
			alternateStrip.ItemSpacing = 4;
			DevComponents.DotNetBar.ItemContainer alternateRangeStrip = new DevComponents.DotNetBar.ItemContainer();
			alternateRangeStrip.ItemSpacing = 4;
			alternateRangeStrip.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;

			DevComponents.DotNetBar.ItemContainer alternateTopRow = new DevComponents.DotNetBar.ItemContainer();
			alternateTopRow.ItemSpacing = 4;
			DevComponents.DotNetBar.ItemContainer alternateBottomRow = new DevComponents.DotNetBar.ItemContainer();
			alternateBottomRow.ItemSpacing = 4;

			DevComponents.DotNetBar.LabelItem alternateTopLabel = new DevComponents.DotNetBar.LabelItem();
			alternateTopLabel.Text = RibbonIcebergOptionsEvaluator3D.GetLocalizedText14();
			alternateTopLabel.Width = 80;
			alternateTopLabel.Height = 28;
			alternateTopLabel.TextAlignment = StringAlignment.Far;
			alternateTopLabel.TextLineAlignment = StringAlignment.Center;

			DevComponents.DotNetBar.LabelItem alternateBottomLabel = new DevComponents.DotNetBar.LabelItem();
			alternateBottomLabel.Text = RibbonIcebergOptionsEvaluator3D.GetLocalizedText03();
			alternateBottomLabel.Width = 80;
			alternateBottomLabel.Height = 28;
			alternateBottomLabel.TextAlignment = StringAlignment.Far;
			alternateBottomLabel.TextLineAlignment = StringAlignment.Center;

			DevComponents.DotNetBar.ControlContainerItem alternateTopValueItem = new DevComponents.DotNetBar.ControlContainerItem();
			DevComponents.DotNetBar.ControlContainerItem alternateBottomValueItem = new DevComponents.DotNetBar.ControlContainerItem();
			DevComponents.DotNetBar.ControlContainerItem alternateTopDateItem = new DevComponents.DotNetBar.ControlContainerItem();
			alternateTopDateItem.Visible = false;
			DevComponents.DotNetBar.ControlContainerItem alternateBottomDateItem = new DevComponents.DotNetBar.ControlContainerItem();
			alternateBottomDateItem.Visible = false;

			// No MinValue and no initial Value are set on these two inputs, unlike the first and
			// second ranges.
			beeUI.beeDoubleInput alternateTopInput = new beeUI.beeDoubleInput();
			alternateTopInput.Width = 120;
			alternateTopInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.LostFocus;

			beeUI.beeDoubleInput alternateBottomInput = new beeUI.beeDoubleInput();
			alternateBottomInput.Width = 120;
			alternateBottomInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.LostFocus;

			DevComponents.Editors.DateTimeAdv.DateTimeInput alternateTopDate = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
			alternateTopDate.Width = 120;
			alternateTopDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
			alternateTopDate.CustomFormat = DataFeedGridForm.DecryptString(25, 470646733, 1, '[');
			alternateTopDate.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
			alternateTopDate.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.DateSelector;
			// With empty state disallowed and the value set to today's date at midnight
			// (DateTime.Now.Date drops the time), these two pickers always start with a date. The
			// range date inputs set neither property.
			alternateTopDate.AllowEmptyState = false;
			alternateTopDate.Value = DateTime.Now.Date;

			DevComponents.Editors.DateTimeAdv.DateTimeInput alternateBottomDate = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
			alternateBottomDate.Width = 120;
			alternateBottomDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
			alternateBottomDate.CustomFormat = DataFeedGridForm.DecryptString(7, 470646728, 4, ':');
			alternateBottomDate.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
			alternateBottomDate.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.DateSelector;
			alternateBottomDate.AllowEmptyState = false;
			alternateBottomDate.Value = DateTime.Now.Date;

			alternateTopValueItem.Control = alternateTopInput;
			alternateBottomValueItem.Control = alternateBottomInput;
			alternateTopDateItem.Control = alternateTopDate;
			alternateBottomDateItem.Control = alternateBottomDate;

			alternateTopRow.SubItems.Add(alternateTopLabel);
			alternateBottomRow.SubItems.Add(alternateBottomLabel);
			alternateTopRow.SubItems.Add(alternateTopValueItem);
			alternateBottomRow.SubItems.Add(alternateBottomValueItem);
			alternateTopRow.SubItems.Add(alternateTopDateItem);
			alternateBottomRow.SubItems.Add(alternateBottomDateItem);

			alternateRangeStrip.SubItems.Add(alternateTopRow);
			alternateRangeStrip.SubItems.Add(alternateBottomRow);
			alternateStrip.SubItems.Add(alternateRangeStrip);

			// Alternate inputs map to FifthDoubleInput, SixthDoubleInput, FifthDateInput and
			// DateInput. Their containers are Nine to Twelve in the same top value, bottom value,
			// top date, bottom date order.
			ButtonGroup.FifthDoubleInput = alternateTopInput;
			ButtonGroup.SixthDoubleInput = alternateBottomInput;
			ButtonGroup.FifthDateInput = alternateTopDate;
			ButtonGroup.DateInput = alternateBottomDate;
			ButtonGroup.ContainerNine = alternateTopValueItem;
			ButtonGroup.ContainerTen = alternateBottomValueItem;
			ButtonGroup.ContainerEleven = alternateTopDateItem;
			ButtonGroup.ContainerTwelve = alternateBottomDateItem;

			alternateBar.Items.Add(alternateStrip);

			DevComponents.DotNetBar.ItemContainer alternateActionsStrip = new DevComponents.DotNetBar.ItemContainer();
			alternateActionsStrip.ItemSpacing = 4;

			DevComponents.DotNetBar.ButtonItem alternateActionButton = new DevComponents.DotNetBar.ButtonItem();
			alternateActionButton.Text = RibbonIcebergOptionsEvaluator3D.GetLocalizedText04();
			alternateActionButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			alternateActionButton.Click += EventHandlers.Shared.OnNoOpClick;

			alternateActionsStrip.SubItems.Add(alternateActionButton);
			alternateBar.Items.Add(alternateActionsStrip);

			// Both images of this button share one folder-segment argument set and differ only in
			// the file-name call.
			alternateActionButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseFolder, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(30, 4, 1925661953, 5)), true, 'g', 0);
			alternateActionButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseFolder, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961126, null, '§', 7)), true, 'g', 0);

			evaluatorTab.Panel.Controls.Add(alternateBar);
			#endregion

			#region CHART TOOLS
			DevComponents.DotNetBar.RibbonBar toolsBar = new DevComponents.DotNetBar.RibbonBar();
			toolsBar.LicenseKey = RibbonNew.DecodeString(12, null, 7, 1391152094);
			toolsBar.Text = RibbonIcebergOptionsEvaluator3D.GetLocalizedText12();
			toolsBar.ItemSpacing = 4;

			// ButtonGroup2 holds the three tool buttons with this form as Owner. Its methods
			// handle their clicks.
			ButtonGroup2 toolButtons = new ButtonGroup2();
			toolButtons.Owner = this;

			DevComponents.DotNetBar.ItemContainer toolsStrip = new DevComponents.DotNetBar.ItemContainer();
			toolsStrip.ItemSpacing = 4;

			DevComponents.DotNetBar.ButtonItem rotateButton = new DevComponents.DotNetBar.ButtonItem();
			rotateButton.Text = RibbonIcebergOptionsEvaluator3D.GetLocalizedText11();
			rotateButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			// Variable and property names do not match. rotateButton is stored as PanButton,
			// zoomButton as ClearButton2, and panButton as ClearButton.
			toolButtons.PanButton = rotateButton;

			DevComponents.DotNetBar.ButtonItem zoomButton = new DevComponents.DotNetBar.ButtonItem();
			zoomButton.Text = RibbonIcebergOptionsEvaluator3D.GetLocalizedText16();
			zoomButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			toolButtons.ClearButton2 = zoomButton;

			DevComponents.DotNetBar.ButtonItem panButton = new DevComponents.DotNetBar.ButtonItem();
			panButton.Text = RibbonIcebergOptionsEvaluator3D.GetLocalizedText08();
			panButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			toolButtons.ClearButton = panButton;

			// Subscriptions go through the properties just assigned, so the assignments must come
			// first. PanButton goes to OnEvaluatorRotateClick, ClearButton2 to
			// OnEvaluatorZoomClick, and ClearButton to OnChartToolClick.
			toolButtons.PanButton.Click += toolButtons.OnEvaluatorRotateClick;
			toolButtons.ClearButton2.Click += toolButtons.OnEvaluatorZoomClick;
			toolButtons.ClearButton.Click += toolButtons.OnChartToolClick;

			// Added in the order PanButton, ClearButton2, ClearButton, which is their
			// left-to-right order in the strip.
			toolsStrip.SubItems.Add(toolButtons.PanButton);
			toolsStrip.SubItems.Add(toolButtons.ClearButton2);
			toolsStrip.SubItems.Add(toolButtons.ClearButton);
			toolsBar.Items.Add(toolsStrip);

			toolButtons.PanButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseFolder, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), ThemeSelectorControl.ResolveText('ú', 23, 387664588, 8)), true, 'g', 0);
			toolButtons.PanButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseFolder, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), SplashForm.DecodeString(2L, '¹', 5, 727892183)), true, 'g', 0);
			toolButtons.ClearButton2.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseFolder, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonOverSpreadWatchlist.DecodeString(96014118, 7, null)), true, 'g', 0);
			toolButtons.ClearButton2.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseFolder, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), RibbonNew.DecodeString(0, null, 7, 1391152951)), true, 'g', 0);
			toolButtons.ClearButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseFolder, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), brameDor.frmCalcoliRapidi.DecodeString(7, 1569611406, 3)), true, 'g', 0);
			toolButtons.ClearButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseFolder, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), brameDor.Resources.Forms.frmUIPreview.DecodeString(9, 0, 4, 1081818649)), true, 'g', 0);

			// The same three buttons are also given to ButtonGroup: PanButton as FirstButton,
			// ClearButton2 as SecondButton and ClearButton as ScatterButton.
			ButtonGroup.FirstButton = toolButtons.PanButton;
			ButtonGroup.SecondButton = toolButtons.ClearButton2;
			ButtonGroup.ScatterButton = toolButtons.ClearButton;

			// View button sits in its own strip after the three tool buttons. Its click goes to
			// this form's ShowOptionEvaluatorA, not to ButtonGroup2.
			DevComponents.DotNetBar.ItemContainer viewStrip = new DevComponents.DotNetBar.ItemContainer();
			viewStrip.ItemSpacing = 4;

			DevComponents.DotNetBar.ButtonItem viewButton = new DevComponents.DotNetBar.ButtonItem();
			viewButton.Text = RibbonIcebergOptionsEvaluator3D.GetLocalizedText10();
			viewButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			viewButton.Click += ShowOptionEvaluatorA;

			viewStrip.SubItems.Add(viewButton);
			toolsBar.Items.Add(viewStrip);

			viewButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseFolder, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961040, null, 'y', 2)), true, 'g', 0);
			viewButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseFolder, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonNew.DecodeString(9, null, 0, 1391152941)), true, 'g', 0);

			// The tools bar is the last of the three bars added to the panel, after the hidden
			// alternate bar.
			evaluatorTab.Panel.Controls.Add(toolsBar);
			#endregion

			// The panel goes into ribbonControl's controls and the tab into its items. Both happen
			// last, so the tab is registered only once every bar on it is built.
			ribbonControl.Controls.Add(evaluatorTab.Panel);
			ribbonControl.Items.Add(evaluatorTab);
		}
	}
}
