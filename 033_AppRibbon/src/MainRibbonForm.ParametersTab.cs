/*
 * Builds one ribbon tab for the main form: a panel that fills the tab and holds two ribbon bars,
 * the first with four columns of parameter inputs and the second with four image buttons. Each
 * input control and the container item hosting it is handed to BacktestPanel as it is created. The
 * two combo boxes are also handed to a RibbonState, whose change handlers are attached only after
 * the combos are filled and preselected. The layout is built from the inside out: labels and
 * controls go into row containers, rows into vertical column containers, and the columns into one
 * root container that becomes the first bar's only item. The tab is added to ribbonControl last,
 * after BacktestPanel's two visibility methods have run against the fully wired inputs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Creates the parameters tab and all of its controls in one pass, with no return value.
        /// The work only touches this form's ribbonControl at the very end, so every object built
        /// here stays detached until the tab is complete. Running it twice would create a second,
        /// independent tab and overwrite every BacktestPanel reference with the newer controls.
        /// </summary>
        private void BuildRibbon13()
        {
            // Taken from the application domain rather than the current working directory, so the
            // image paths built from it further down resolve the same way however the process was
            // started. It is also passed to CreateRibbonBar.
            string baseFolder = AppDomain.CurrentDomain.BaseDirectory;

            // Assigned before anything else so BacktestPanel already refers to this form while the
            // rest of its references are being filled in below.
            BacktestPanel.Form = this;
            var _tab = new RibbonTabItem();
            // The tab caption comes from a resource accessor, not a literal, so the visible text
            // follows whatever that accessor returns.
            _tab.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.GetPromptText();
            brameDor.Resources.UserControls.ctlWeb.SetItemStyle<BaseItem>(_tab, (eDotNetBarStyle)9, 199, 238);

            // BacktestPanel keeps a reference to the tab item itself, alongside the individual
            // controls assigned to it further down.
            BacktestPanel.ParametersTab = _tab;
            var _panelRibbon = new RibbonPanel();
            // The panel is docked to fill, so the ribbon bars added to it later share the whole
            // tab area.
            ThemeSelectorControl.SetDock<Control>(_panelRibbon, DockStyle.Fill, 402, 'ǩ');
            // The tab must own its panel before CreateRibbonBar and the later Controls.Add calls,
            // because those reach the panel through _tab.Panel instead of the local variable.
            _tab.Panel = _panelRibbon;

            // Receives the form, the tab, the base folder and three false flags. It runs before
            // either bar of this method is added to the panel.
            CreateRibbonBar(this, _tab, baseFolder, false, false, false);

            // First bar. It ends up holding a single root container (_c1) with four columns: the
            // two combos, two groups of numeric and date inputs, and a final pair of numeric
            // inputs.
            var _Ribbon1 = new RibbonBar();
            // The bar's license key is a string produced at runtime by a decode helper, not a
            // literal.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.SetLicenseKey<string, RibbonBar>(_Ribbon1, brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(5, null, 4, 1391152093), 'ʝ', 'ʴ');
            brameDor.frmAbout.SetControlText<Control, string>(_Ribbon1, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.GetHintText(), 271, 'ň');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.SetItemSpacing<RibbonBar>(_Ribbon1, 4, 'ƨ', 465);

            // Root container of the first bar. Its four column containers are added in the order
            // _c2, _cLabelTitlesRibbon1, _cLabelTitlesRibbon2, _cExpireTimeContainer, and that
            // order is their left-to-right order on screen.
            ItemContainer _c1 = new ItemContainer();
            MainForm2.SetItemSpacing<ItemContainer>(_c1, 4, 'Ʌ', 'Ȃ');
            // Holds the two combo boxes and supplies their SelectedIndexChanged handlers. Owner
            // points back to this form.
            var _ribbonState = new RibbonState();

            _ribbonState.Owner = this;
            ItemContainer _c2 = new ItemContainer();
            MainForm2.SetItemSpacing<ItemContainer>(_c2, 4, '¡', 'æ');
            // First column. It is set vertical, so the three rows _c3, _c4 and _c5 stack top to
            // bottom. The rows keep the default horizontal orientation, so each label sits beside
            // its control.
            brameDor.Resources.Forms.Ribbon.RibbonTPOImages.ApplyLayoutOrientation<ItemContainer>(_c2, eOrientation.Vertical, 'Ή', 1004);

            ItemContainer _c3 = new ItemContainer();
            MainForm2.SetItemSpacing<ItemContainer>(_c3, 4, 'ù', '¾');
            ItemContainer _c4 = new ItemContainer();
            MainForm2.SetItemSpacing<ItemContainer>(_c4, 4, '͎', '̉');

            ItemContainer _c5 = new ItemContainer();
            MainForm2.SetItemSpacing<ItemContainer>(_c5, 4, 'ċ', 'Ō');

            // Row labels in this file share one shape: 80 wide, 28 high, text pushed to the far
            // edge and centred vertically. The fixed height keeps every row at the same 28 units
            // whatever the control beside it.
            LabelItem _labelComboInstrument = new LabelItem();
            _labelComboInstrument.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.GetCaptionText();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.SetLabelWidth<LabelItem>(_labelComboInstrument, 80, 640, 712);
            SuperGridView.SetLabelHeight<LabelItem>(_labelComboInstrument, 28, 'Ε', 997);
            brameDor.Resources.Forms.Aphorisms.SetTextAlignment<LabelItem>(_labelComboInstrument, StringAlignment.Far, 817, 887);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.SetLabelTextAlignment<LabelItem>(_labelComboInstrument, StringAlignment.Center, 8, 70);

            // Same label shape as the one above; only the caption accessor differs.
            LabelItem _labelComboInstrument1 = new LabelItem();
            _labelComboInstrument1.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.GetTitleText();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.SetLabelWidth<LabelItem>(_labelComboInstrument1, 80, 864, 808);
            SuperGridView.SetLabelHeight<LabelItem>(_labelComboInstrument1, 28, 'ʵ', 709);
            brameDor.Resources.Forms.Aphorisms.SetTextAlignment<LabelItem>(_labelComboInstrument1, StringAlignment.Far, 379, 317);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.SetLabelTextAlignment<LabelItem>(_labelComboInstrument1, StringAlignment.Center, 414, 464);

            // Third-row label of the first column. Its partner on the right is the empty status
            // label, not a combo.
            LabelItem _labelComboInstrument2 = new LabelItem();
            _labelComboInstrument2.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.GetErrorText();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.SetLabelWidth<LabelItem>(_labelComboInstrument2, 80, 232, 160);
            SuperGridView.SetLabelHeight<LabelItem>(_labelComboInstrument2, 28, 'H', 56);
            brameDor.Resources.Forms.Aphorisms.SetTextAlignment<LabelItem>(_labelComboInstrument2, StringAlignment.Far, 165, 227);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.SetLabelTextAlignment<LabelItem>(_labelComboInstrument2, StringAlignment.Center, 19, 93);

            // Both combos are 150 wide with a 150-wide drop-down and use DropDownList style, so
            // the user can only pick one of the listed entries and cannot type free text.
            ComboBoxItem _comboInstrument = new ComboBoxItem();
            ViewControlHelpers.SetComboWidth<ComboBoxItem>(_comboInstrument, 150, 722, 'ʀ');
            global::App.Ribbon.SettingsPanel.SetDropDownWidth<ComboBoxItem>(_comboInstrument, 150, 369, 'Ũ');
            SuperGridView.SetDropDownStyle<ComboBoxItem>(_comboInstrument, ComboBoxStyle.DropDownList, 935, 982);
            _ribbonState.StrategyCombo = _comboInstrument;

            ComboBoxItem _comboOption = new ComboBoxItem();
            ViewControlHelpers.SetComboWidth<ComboBoxItem>(_comboOption, 150, 404, 'ǆ');
            global::App.Ribbon.SettingsPanel.SetDropDownWidth<ComboBoxItem>(_comboOption, 150, 927, 'Ά');
            SuperGridView.SetDropDownStyle<ComboBoxItem>(_comboOption, ComboBoxStyle.DropDownList, 34, 83);
            _ribbonState.ParameterCombo = _comboOption;

            // Starts with empty text and is later handed to BacktestPanel as StatusLabel. Its
            // width of 150 matches the combos, so the third row lines up with the two rows above
            // it: 80 for the label, 4 of spacing, then 150.
            LabelItem _SeparatorInLabelRibbonBarInstrument = new LabelItem();
            _SeparatorInLabelRibbonBarInstrument.Text = string.Empty;
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.SetLabelWidth<LabelItem>(_SeparatorInLabelRibbonBarInstrument, 150, 165, 237);
            SuperGridView.SetLabelHeight<LabelItem>(_SeparatorInLabelRibbonBarInstrument, 28, 'ÿ', 143);
            brameDor.Resources.Forms.Aphorisms.SetTextAlignment<LabelItem>(_SeparatorInLabelRibbonBarInstrument, StringAlignment.Near, 248, 190);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.SetLabelTextAlignment<LabelItem>(_SeparatorInLabelRibbonBarInstrument, StringAlignment.Center, 428, 482);

            // Every row receives its label first and its control second, which puts the label on
            // the left. The first three calls add the labels to _c3, _c4 and _c5. The next three
            // add the strategy combo, the parameter combo and the status label to the same rows in
            // the same order.
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<BaseItem>(_c3, 780, '̌'), _labelComboInstrument, '\r', 46);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<BaseItem>(_c4, 199, 'Ç'), _labelComboInstrument1, 'Ǔ', 496);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<BaseItem>(_c5, 624, 'ɰ'), _labelComboInstrument2, 'ʸ', 667);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<BaseItem>(_c3, 863, '͟'), _ribbonState.StrategyCombo, 'ɚ', 633);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<BaseItem>(_c4, 645, 'ʅ'), _ribbonState.ParameterCombo, 'Ƹ', 411);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<BaseItem>(_c5, 962, 'ς'), _SeparatorInLabelRibbonBarInstrument, 'ǽ', 478);
            // Rows go into the vertical column in the order _c3, _c4, _c5, which is their
            // top-to-bottom order. Nesting rows in a column keeps the labels at a fixed 80-unit
            // width.
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<BaseItem>(_c2, 908, 'Ό'), _c3, 'σ', 992);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<BaseItem>(_c2, 38, '&'), _c4, 'Ȕ', 567);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<BaseItem>(_c2, 482, 'Ǣ'), _c5, '͐', 883);
            // The finished first column becomes the first item of the root container.
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<BaseItem>(_c1, 104, 'h'), _c2, '́', 802);

            // BacktestPanel gets the same combo and label objects the state object holds, so both
            // see the same selection and text.
            BacktestPanel.ModeComboBox = _ribbonState.StrategyCombo;
            BacktestPanel.ModeCombo = _ribbonState.ParameterCombo;
            BacktestPanel.StatusLabel = _SeparatorInLabelRibbonBarInstrument;
            // The combos were just created. Clearing them makes sure the four Add calls below fill
            // positions 0 to 3 exactly, which the SelectedIndex values rely on.
            brameDor.Resources.Forms.Ribbon.RibbonHelp.GetItems<ComboBoxItem>(_ribbonState.StrategyCombo, 635, 616).Clear();
            brameDor.Resources.Forms.Ribbon.RibbonHelp.GetItems<ComboBoxItem>(_ribbonState.ParameterCombo, 163, 176).Clear();

            // Each combo gets four entries whose text comes from runtime decode helpers. Their
            // order decides what the index set afterwards points to.
            brameDor.Resources.Forms.Ribbon.RibbonHelp.GetItems<ComboBoxItem>(_ribbonState.StrategyCombo, 404, 391).Add(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.DecodeResourceKey(18, 13, 1925662134, 3));
            brameDor.Resources.Forms.Ribbon.RibbonHelp.GetItems<ComboBoxItem>(_ribbonState.StrategyCombo, 964, 983).Add(SplashForm.DecodeString(13L, '\u0099', 0, 727892145));
            brameDor.Resources.Forms.Ribbon.RibbonHelp.GetItems<ComboBoxItem>(_ribbonState.StrategyCombo, 815, 828).Add(brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(13, null, 3, 1391151730));
            brameDor.Resources.Forms.Ribbon.RibbonHelp.GetItems<ComboBoxItem>(_ribbonState.StrategyCombo, 22, 5).Add(SplashForm.DecodeString(10L, '4', 2, 727892131));
            _ribbonState.StrategyCombo.SelectedIndex = 1;
            brameDor.Resources.Forms.Ribbon.RibbonHelp.GetItems<ComboBoxItem>(_ribbonState.ParameterCombo, 942, 957).Add(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.DecodeResourceKey(14, 9, 1925662131, 6));
            brameDor.Resources.Forms.Ribbon.RibbonHelp.GetItems<ComboBoxItem>(_ribbonState.ParameterCombo, 183, 164).Add(SplashForm.DecodeString(14L, '÷', 7, 727892150));
            brameDor.Resources.Forms.Ribbon.RibbonHelp.GetItems<ComboBoxItem>(_ribbonState.ParameterCombo, 766, 749).Add(brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(4, null, 0, 1391151729));
            brameDor.Resources.Forms.Ribbon.RibbonHelp.GetItems<ComboBoxItem>(_ribbonState.ParameterCombo, 475, 456).Add(SplashForm.DecodeString(1L, '\u0099', 7, 727892134));
            // Index 0 selects the first parameter entry. Like the strategy combo, it is set before
            // its handler is attached, so no change event reaches the state object during setup.
            _ribbonState.ParameterCombo.SelectedIndex = 0;

            // Handlers are attached only now, after both combos hold their items and initial
            // selection. From here on, only changes made by the user or later code reach
            // RibbonState.
            _ribbonState.StrategyCombo.SelectedIndexChanged += new System.EventHandler(_ribbonState.OnStrategyComboChanged);
            _ribbonState.ParameterCombo.SelectedIndexChanged += new System.EventHandler(_ribbonState.OnParameterComboChanged);

            // Second column, vertical, with two rows. Each row holds a label, a numeric input and
            // a date input, left to right.
            ItemContainer _cLabelTitlesRibbon1 = new ItemContainer();
            MainForm2.SetItemSpacing<ItemContainer>(_cLabelTitlesRibbon1, 4, 'Å', '\u0082');
            brameDor.Resources.Forms.Ribbon.RibbonTPOImages.ApplyLayoutOrientation<ItemContainer>(_cLabelTitlesRibbon1, eOrientation.Vertical, '̶', 851);

            ItemContainer _cLabelTitlesRibbon21 = new ItemContainer();
            MainForm2.SetItemSpacing<ItemContainer>(_cLabelTitlesRibbon21, 4, 'Ǿ', 'ƹ');
            ItemContainer _cLabelTitlesRibbon22 = new ItemContainer();
            MainForm2.SetItemSpacing<ItemContainer>(_cLabelTitlesRibbon22, 4, 'Ψ', 'ϯ');

            // Both rows of the second column get the same caption from the same accessor, so they
            // look identical and are told apart only by position.
            LabelItem _labelComboOrderType = new LabelItem();
            _labelComboOrderType.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.GetFooterText();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.SetLabelWidth<LabelItem>(_labelComboOrderType, 80, 712, 640);
            SuperGridView.SetLabelHeight<LabelItem>(_labelComboOrderType, 28, 'ǹ', 393);
            brameDor.Resources.Forms.Aphorisms.SetTextAlignment<LabelItem>(_labelComboOrderType, StringAlignment.Far, 478, 408);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.SetLabelTextAlignment<LabelItem>(_labelComboOrderType, StringAlignment.Center, 543, 593);

            LabelItem _labelComboOrderType1 = new LabelItem();
            _labelComboOrderType1.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.GetFooterText();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.SetLabelWidth<LabelItem>(_labelComboOrderType1, 80, 701, 757);
            SuperGridView.SetLabelHeight<LabelItem>(_labelComboOrderType1, 28, '̄', 884);
            brameDor.Resources.Forms.Aphorisms.SetTextAlignment<LabelItem>(_labelComboOrderType1, StringAlignment.Far, 74, 12);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.SetLabelTextAlignment<LabelItem>(_labelComboOrderType1, StringAlignment.Center, 514, 588);

            // Hosting items. The first two will wrap the numeric inputs and the last two the date
            // inputs. Only the two date hosts receive the display-flag call with false.
            ControlContainerItem _controlContainerLabelOrderType = new ControlContainerItem();
            ControlContainerItem _controlContainerLabelOrderType1 = new ControlContainerItem();
            ControlContainerItem _controlContainerDateTimeInputExpireTime = new ControlContainerItem();
            brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(_controlContainerDateTimeInputExpireTime, false, 889, 769);
            ControlContainerItem _controlContainerDateTimeInputExpireTimeMono = new ControlContainerItem();
            brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(_controlContainerDateTimeInputExpireTimeMono, false, 575, 583);

            // Numeric inputs in the second and third columns receive 120 through
            // ApplyControlLayout. The last column instead sets Width to 80 directly.
            beeUI.beeDoubleInput _doubleInputLmtOffset = new beeUI.beeDoubleInput();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.ApplyControlLayout<Control>(_doubleInputLmtOffset, 120, 583, 'ɝ');
            brameDor.MethodExtensions.SetValueChangedTrigger<NumericInputBase>(_doubleInputLmtOffset, (eTriggerType)2, 341, 265);
            beeUI.beeDoubleInput _doubleInputLmtOffset1 = new beeUI.beeDoubleInput();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.ApplyControlLayout<Control>(_doubleInputLmtOffset1, 120, 38, '<');
            brameDor.MethodExtensions.SetValueChangedTrigger<NumericInputBase>(_doubleInputLmtOffset1, (eTriggerType)2, 503, 427);

            // Each date input is configured in the same order: layout, format kind, custom format
            // string, alignment, then selector visibility. The custom format string comes from a
            // decrypt helper and is not shown in readable form.
            DateTimeInput _dateTimeInputExpireTime = new DateTimeInput();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.ApplyControlLayout<Control>(_dateTimeInputExpireTime, 120, 817, '̫');
            brameDor.Resources.UserControls.Sidebar.frmStrategySettings.SetFormat<DateTimeInput>(_dateTimeInputExpireTime, (eDateTimePickerFormat)0, 540, 'ɩ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.SetCustomFormat<string, DateTimeInput>(_dateTimeInputExpireTime, DataFeedGridForm.DecryptString(26, 470646731, 7, 'A'), 557, 632);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.SetInputAlignment<VisualControlBase>(_dateTimeInputExpireTime, (eHorizontalAlignment)2, 'ķ', 258);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergSearchSpecificStrategyConversion.SetSelectorVisibility<DateTimeInput>(_dateTimeInputExpireTime, (eDateTimeSelectorVisibility)1, 676, 746);

            // Second date input of the column, configured exactly like the first but with its own
            // format string.
            DateTimeInput _dateTimeInputExpireTimeMono = new DateTimeInput();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.ApplyControlLayout<Control>(_dateTimeInputExpireTimeMono, 120, 601, 'Ƀ');
            brameDor.Resources.UserControls.Sidebar.frmStrategySettings.SetFormat<DateTimeInput>(_dateTimeInputExpireTimeMono, (eDateTimePickerFormat)0, 1008, '΅');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.SetCustomFormat<string, DateTimeInput>(_dateTimeInputExpireTimeMono, DataFeedGridForm.DecryptString(0, 470646734, 2, '\n'), 997, 944);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.SetInputAlignment<VisualControlBase>(_dateTimeInputExpireTimeMono, (eHorizontalAlignment)2, 'Ɨ', 418);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergSearchSpecificStrategyConversion.SetSelectorVisibility<DateTimeInput>(_dateTimeInputExpireTimeMono, (eDateTimeSelectorVisibility)1, 903, 969);

            // ControlContainerItem is how a Windows Forms control such as a numeric or date input
            // is placed inside a ribbon item layout. Each of the four hosts gets exactly one
            // control.
            brameDor.GlobalWorkspace.SetContainerControl<ControlContainerItem, Control>(_controlContainerLabelOrderType, _doubleInputLmtOffset, 988, 1002);
            brameDor.GlobalWorkspace.SetContainerControl<ControlContainerItem, Control>(_controlContainerLabelOrderType1, _doubleInputLmtOffset1, 108, 90);
            brameDor.GlobalWorkspace.SetContainerControl<ControlContainerItem, Control>(_controlContainerDateTimeInputExpireTime, _dateTimeInputExpireTime, 965, 1011);
            brameDor.GlobalWorkspace.SetContainerControl<ControlContainerItem, Control>(_controlContainerDateTimeInputExpireTimeMono, _dateTimeInputExpireTimeMono, 303, 281);

            // Built in the same interleaved way as the first column. Row 21 gets its label, the
            // first numeric host and the first date host, and row 22 gets the matching second set.
            // The order within each row is the on-screen order.
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<BaseItem>(_cLabelTitlesRibbon21, 766, '˾'), _labelComboOrderType, 'Ò', 241);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<BaseItem>(_cLabelTitlesRibbon22, 21, '\u0015'), _labelComboOrderType1, 'ȹ', 538);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<BaseItem>(_cLabelTitlesRibbon21, 34, '"'), _controlContainerLabelOrderType, 'Ɵ', 444);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<BaseItem>(_cLabelTitlesRibbon22, 376, 'Ÿ'), _controlContainerLabelOrderType1, '\u009D', 190);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<BaseItem>(_cLabelTitlesRibbon21, 644, 'ʄ'), _controlContainerDateTimeInputExpireTime, '̹', 794);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<BaseItem>(_cLabelTitlesRibbon22, 263, 'ć'), _controlContainerDateTimeInputExpireTimeMono, 'λ', 920);
            // Rows 21 and 22 stack inside the vertical column, and the column becomes the second
            // item of the root container.
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<BaseItem>(_cLabelTitlesRibbon1, 972, 'ό'), _cLabelTitlesRibbon21, 'į', 268);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<BaseItem>(_cLabelTitlesRibbon1, 53, '5'), _cLabelTitlesRibbon22, 'ɸ', 603);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<BaseItem>(_c1, 182, '¶'), _cLabelTitlesRibbon1, '\u0086', 165);

            // The pairing here, and not the local names, decides which control BacktestPanel
            // treats as which input. For example, _doubleInputLmtOffset becomes LowerBoundInput
            // and _dateTimeInputExpireTimeMono becomes EndDateInput. The hosting items are stored
            // as well as the controls.
            BacktestPanel.LowerBoundInput = _doubleInputLmtOffset;
            BacktestPanel.LimitInput = _doubleInputLmtOffset1;
            BacktestPanel.StartDateInput = _dateTimeInputExpireTime;
            BacktestPanel.EndDateInput = _dateTimeInputExpireTimeMono;
            BacktestPanel.MinPanel = _controlContainerLabelOrderType;
            BacktestPanel.StepPanel = _controlContainerLabelOrderType1;
            BacktestPanel.ItemContainer = _controlContainerDateTimeInputExpireTime;
            BacktestPanel.ResultPanel = _controlContainerDateTimeInputExpireTimeMono;

            // Both numeric inputs start at zero. Values are set only after BacktestPanel holds the
            // controls.
            brameDor.Resources.Forms.frmMainImages.SetDoubleInputValue<DoubleInput>(_doubleInputLmtOffset, 0d, '͟', '̯');
            brameDor.Resources.Forms.frmMainImages.SetDoubleInputValue<DoubleInput>(_doubleInputLmtOffset1, 0d, '1', 'A');
            _dateTimeInputExpireTime.Value = brameDor.Resources.Forms.Ribbon.RibbonNewsReader.GetCurrentTime(776, 810);
            // The second date is derived from the first input, so changing the order of these two
            // lines would base it on an unset value.
            _dateTimeInputExpireTimeMono.Value = brameDor.Resources.Forms.FrmSettings.GetDateTimeValue<DateTimeInput>(_dateTimeInputExpireTime, 243, 'Û');

            // Third column, with the same shape as the second: vertical, two rows, each a label, a
            // numeric host and a date host.
            ItemContainer _cLabelTitlesRibbon2 = new ItemContainer();
            MainForm2.SetItemSpacing<ItemContainer>(_cLabelTitlesRibbon2, 4, 'ă', 'ń');
            brameDor.Resources.Forms.Ribbon.RibbonTPOImages.ApplyLayoutOrientation<ItemContainer>(_cLabelTitlesRibbon2, eOrientation.Vertical, '±', 212);

            ItemContainer _cLabelTitlesRibbon31 = new ItemContainer();
            MainForm2.SetItemSpacing<ItemContainer>(_cLabelTitlesRibbon31, 4, '̓', '̄');
            ItemContainer _cLabelTitlesRibbon32 = new ItemContainer();
            MainForm2.SetItemSpacing<ItemContainer>(_cLabelTitlesRibbon32, 4, 'ǘ', 'Ɵ');

            // Both rows of this column share one caption accessor, just as in the second column.
            LabelItem _labelComboOrderType01 = new LabelItem();
            _labelComboOrderType01.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.GetHeaderText();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.SetLabelWidth<LabelItem>(_labelComboOrderType01, 80, 663, 735);
            SuperGridView.SetLabelHeight<LabelItem>(_labelComboOrderType01, 28, 'Ȏ', 638);
            brameDor.Resources.Forms.Aphorisms.SetTextAlignment<LabelItem>(_labelComboOrderType01, StringAlignment.Far, 593, 535);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.SetLabelTextAlignment<LabelItem>(_labelComboOrderType01, StringAlignment.Center, 942, 992);

            LabelItem _labelComboOrderType11 = new LabelItem();
            _labelComboOrderType11.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.GetHeaderText();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.SetLabelWidth<LabelItem>(_labelComboOrderType11, 80, 772, 844);
            SuperGridView.SetLabelHeight<LabelItem>(_labelComboOrderType11, 28, '˖', 678);
            brameDor.Resources.Forms.Aphorisms.SetTextAlignment<LabelItem>(_labelComboOrderType11, StringAlignment.Far, 553, 623);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.SetLabelTextAlignment<LabelItem>(_labelComboOrderType11, StringAlignment.Center, 13, 67);

            // As in the second column, only the two date hosts get the display-flag call with
            // false.
            ControlContainerItem _controlContainerLabelOrderType01 = new ControlContainerItem();
            ControlContainerItem _controlContainerLabelOrderType11 = new ControlContainerItem();
            ControlContainerItem _controlContainerDateTimeInputExpireTime1 = new ControlContainerItem();
            brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(_controlContainerDateTimeInputExpireTime1, false, 306, 330);
            ControlContainerItem _controlContainerDateTimeInputExpireTimeMono1 = new ControlContainerItem();
            brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(_controlContainerDateTimeInputExpireTimeMono1, false, 647, 767);

            // Numeric inputs of the third column, laid out and triggered the same way as those of
            // the second column.
            beeUI.beeDoubleInput _doubleInputLmtOffset2 = new beeUI.beeDoubleInput();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.ApplyControlLayout<Control>(_doubleInputLmtOffset2, 120, 127, 'e');
            brameDor.MethodExtensions.SetValueChangedTrigger<NumericInputBase>(_doubleInputLmtOffset2, (eTriggerType)2, 660, 712);
            beeUI.beeDoubleInput _doubleInputLmtOffsetBis1 = new beeUI.beeDoubleInput();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.ApplyControlLayout<Control>(_doubleInputLmtOffsetBis1, 120, 997, 'Ͽ');
            brameDor.MethodExtensions.SetValueChangedTrigger<NumericInputBase>(_doubleInputLmtOffsetBis1, (eTriggerType)2, 831, 867);

            // Date inputs of the third column follow the same configuration sequence, each with
            // its own decrypted format string.
            DateTimeInput _dateTimeInputExpireTime1 = new DateTimeInput();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.ApplyControlLayout<Control>(_dateTimeInputExpireTime1, 120, 1019, 'ϡ');
            brameDor.Resources.UserControls.Sidebar.frmStrategySettings.SetFormat<DateTimeInput>(_dateTimeInputExpireTime1, (eDateTimePickerFormat)0, 669, '˨');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.SetCustomFormat<string, DateTimeInput>(_dateTimeInputExpireTime1, DataFeedGridForm.DecryptString(3, 470646735, 3, 'í'), 728, 653);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.SetInputAlignment<VisualControlBase>(_dateTimeInputExpireTime1, (eHorizontalAlignment)2, 'ɣ', 598);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergSearchSpecificStrategyConversion.SetSelectorVisibility<DateTimeInput>(_dateTimeInputExpireTime1, (eDateTimeSelectorVisibility)1, 891, 821);

            DateTimeInput _dateTimeInputExpireTimeMono1 = new DateTimeInput();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.ApplyControlLayout<Control>(_dateTimeInputExpireTimeMono1, 120, 810, '̰');
            brameDor.Resources.UserControls.Sidebar.frmStrategySettings.SetFormat<DateTimeInput>(_dateTimeInputExpireTimeMono1, (eDateTimePickerFormat)0, 676, 'ˑ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.SetCustomFormat<string, DateTimeInput>(_dateTimeInputExpireTimeMono1, DataFeedGridForm.DecryptString(13, 470646732, 0, '\u0015'), 771, 854);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.SetInputAlignment<VisualControlBase>(_dateTimeInputExpireTimeMono1, (eHorizontalAlignment)2, 'Ĉ', 317);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergSearchSpecificStrategyConversion.SetSelectorVisibility<DateTimeInput>(_dateTimeInputExpireTimeMono1, (eDateTimeSelectorVisibility)1, 899, 973);

            brameDor.GlobalWorkspace.SetContainerControl<ControlContainerItem, Control>(_controlContainerLabelOrderType01, _doubleInputLmtOffset2, 517, 563);
            brameDor.GlobalWorkspace.SetContainerControl<ControlContainerItem, Control>(_controlContainerLabelOrderType11, _doubleInputLmtOffsetBis1, 162, 148);
            brameDor.GlobalWorkspace.SetContainerControl<ControlContainerItem, Control>(_controlContainerDateTimeInputExpireTime1, _dateTimeInputExpireTime1, 1014, 960);
            brameDor.GlobalWorkspace.SetContainerControl<ControlContainerItem, Control>(_controlContainerDateTimeInputExpireTimeMono1, _dateTimeInputExpireTimeMono1, 793, 815);

            // This column is assembled with direct SubItems.Add calls, in the same order the
            // helper calls use above. Row 31 gets label, numeric host, date host, and row 32 gets
            // the second set. The column then becomes the third item of _c1.
            _cLabelTitlesRibbon31.SubItems.Add(_labelComboOrderType01);
            _cLabelTitlesRibbon32.SubItems.Add(_labelComboOrderType11);
            _cLabelTitlesRibbon31.SubItems.Add(_controlContainerLabelOrderType01);
            _cLabelTitlesRibbon32.SubItems.Add(_controlContainerLabelOrderType11);
            _cLabelTitlesRibbon31.SubItems.Add(_controlContainerDateTimeInputExpireTime1);
            _cLabelTitlesRibbon32.SubItems.Add(_controlContainerDateTimeInputExpireTimeMono1);
            _cLabelTitlesRibbon2.SubItems.Add(_cLabelTitlesRibbon31);
            _cLabelTitlesRibbon2.SubItems.Add(_cLabelTitlesRibbon32);
            _c1.SubItems.Add(_cLabelTitlesRibbon2);

            // As with the second column, these assignments decide the meaning BacktestPanel gives
            // each control. For example, _doubleInputLmtOffset2 becomes QuantityInput and
            // _dateTimeInputExpireTime1 becomes EndDateInput2.
            BacktestPanel.QuantityInput = _doubleInputLmtOffset2;
            BacktestPanel.MaximumInput = _doubleInputLmtOffsetBis1;
            BacktestPanel.EndDateInput2 = _dateTimeInputExpireTime1;
            BacktestPanel.MaxDateInput = _dateTimeInputExpireTimeMono1;
            BacktestPanel.MaxPanel = _controlContainerLabelOrderType01;
            BacktestPanel.LimitContainer = _controlContainerLabelOrderType11;
            BacktestPanel.ExpiryPanel = _controlContainerDateTimeInputExpireTime1;
            BacktestPanel.CountPanel = _controlContainerDateTimeInputExpireTimeMono1;

            _doubleInputLmtOffset2.Value = 0;
            _doubleInputLmtOffsetBis1.Value = 0;
            // Both dates of the third column start fourteen days after the current local time. The
            // first must be set before the second copies it.
            _dateTimeInputExpireTime1.Value = DateTime.Now.AddDays(14);
            // DateTime is a value type, so this copies the moment. Editing either input later does
            // not change the other.
            _dateTimeInputExpireTimeMono1.Value = _dateTimeInputExpireTime1.Value;

            // Fourth column, built with object initializers instead of helper calls. It is
            // vertical with two rows, and each row has only a label and a numeric input.
            ItemContainer _cExpireTimeContainer = new ItemContainer
            {
                ItemSpacing = 4,
                LayoutOrientation = eOrientation.Vertical
            };
            ItemContainer _cBidAskContainer = new ItemContainer
            {
                ItemSpacing = 4
            };
            ItemContainer _cExpireTimeContainerMono = new ItemContainer { ItemSpacing = 4 };

            // Labels in this column are 60 wide instead of 80, with the same 28 height and
            // alignment as the others. Both use the same caption accessor.
            LabelItem _lblExpireTime = new LabelItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.GetButtonText(),
                Width = 60,
                Height = 28,
                TextAlignment = StringAlignment.Far,
                TextLineAlignment = StringAlignment.Center
            };
            LabelItem _lblExpireTimeMono = new LabelItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.GetButtonText(),
                Width = 60,
                Height = 28,
                TextAlignment = StringAlignment.Far,
                TextLineAlignment = StringAlignment.Center
            };

            // Each of these hosts wraps one of the two numeric inputs below. No date inputs appear
            // in this column.
            ControlContainerItem _BidOffset = new ControlContainerItem();
            ControlContainerItem _AskOffset = new ControlContainerItem();

            beeUI.beeDoubleInput _doubleInputLmtOffsetIron;
            beeUI.beeDoubleInput _doubleInputLmtOffsetCondor;

            // These inputs are 80 wide, narrower than the 120 passed for the numeric inputs of the
            // other columns.
            _doubleInputLmtOffsetIron = new beeUI.beeDoubleInput { Width = 80 };
            _doubleInputLmtOffsetIron.ValueChangedTrigger = (eTriggerType)2;
            _doubleInputLmtOffsetCondor = new beeUI.beeDoubleInput { Width = 80 };
            _doubleInputLmtOffsetCondor.ValueChangedTrigger = (eTriggerType)2;

            _BidOffset.Control = _doubleInputLmtOffsetIron;
            _AskOffset.Control = _doubleInputLmtOffsetCondor;

            // Each row gets its label before its numeric host. The two rows then stack in the
            // vertical column, which becomes the fourth and last item of the root container.
            _cBidAskContainer.SubItems.Add(_lblExpireTime);
            _cExpireTimeContainerMono.SubItems.Add(_lblExpireTimeMono);
            _cBidAskContainer.SubItems.Add(_BidOffset);
            _cExpireTimeContainerMono.SubItems.Add(_AskOffset);
            _cExpireTimeContainer.SubItems.Add(_cBidAskContainer);
            _cExpireTimeContainer.SubItems.Add(_cExpireTimeContainerMono);
            _c1.SubItems.Add(_cExpireTimeContainer);

            // These two controls are registered as StopInput and StepInput and start at zero.
            BacktestPanel.StopInput = _doubleInputLmtOffsetIron;
            BacktestPanel.StepInput = _doubleInputLmtOffsetCondor;
            _doubleInputLmtOffsetIron.Value = 0;
            _doubleInputLmtOffsetCondor.Value = 0;
            // The root container with all four columns becomes the first bar's only item. The bar
            // is then placed in the tab's panel.
            _Ribbon1.Items.Add(_c1);

            _tab.Panel.Controls.Add(_Ribbon1);

            // Second bar, holding two containers of two image buttons each. Its license key and
            // caption come from runtime helpers, like the first bar's.
            RibbonBar _Ribbon2 = new RibbonBar
            {
                LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(14, null, 2, 1391152091),
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.GetLabelText(),
                ItemSpacing = 4
            };

            ItemContainer _c21 = new ItemContainer
            {
                ItemSpacing = 4
            };
            // AutoExpandOnClick is set only on this button among the four.
            ButtonItem _buttonEditOutputs = new ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.GetTooltipText(),
                ImagePosition = eImagePosition.Top,
                AutoExpandOnClick = true
            };
            ButtonItem _buttonNavigate = new ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.GetLabelText(),
                ImagePosition = eImagePosition.Top
            };
            // The two buttons go into one container, which becomes the second bar's first item.
            _c21.SubItems.Add(_buttonEditOutputs);
            _c21.SubItems.Add(_buttonNavigate);
            _Ribbon2.Items.Add(_c21);

            // Each button loads a normal and a hover image from a file under the application base
            // folder, combining folder and file name parts returned by decode helpers. The images
            // are loaded after the buttons are placed in their container.
            _buttonEditOutputs.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseFolder, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.DecodeResourceKey(5, 31, 1925662067, 1)), true, 'g', 0);
            _buttonEditOutputs.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseFolder, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96014129, 6, null)), true, 'g', 0);
            _buttonNavigate.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseFolder, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), brameDor.frmCalcoliRapidi.ႣႰ(4, 1569611384, 12)), true, 'g', 0);
            _buttonNavigate.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseFolder, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), ThemeSelectorControl.ResolveText('9', 18, 387664625, 7)), true, 'g', 0);

            // Clicks go to handler methods of this form.
            _buttonNavigate.Click += new System.EventHandler(OnNavigateStrategy);
            _buttonEditOutputs.Click += new System.EventHandler(OnEditAnalysisOutputs);

            ItemContainer _c22 = new ItemContainer
            {
                ItemSpacing = 4
            };
            // Second pair of buttons, built and added the same way as the first pair.
            ButtonItem _buttonChart = new ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.LocalizedText02(),
                ImagePosition = eImagePosition.Top
            };
            ButtonItem _buttonComparison = new ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.GetMessageText(),
                ImagePosition = eImagePosition.Top
            };
            _c22.SubItems.Add(_buttonChart);
            _c22.SubItems.Add(_buttonComparison);
            _Ribbon2.Items.Add(_c22);

            // Same image-loading pattern as the first pair: base folder plus decoded folder and
            // file names, one normal and one hover image per button.
            _buttonChart.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseFolder, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214041004, '\u009C', typeof(ActionState), 2)), true, 'g', 0);
            _buttonChart.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseFolder, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), brameDor.Resources.Forms.frmUIPreview.DecodeString(26, 12, 2, 1081818759)), true, 'g', 0);
            _buttonComparison.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseFolder, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), brameDor.frmCalcoliRapidi.ႣႰ(6, 1569611427, 18)), true, 'g', 0);
            _buttonComparison.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseFolder, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), ThemeSelectorControl.ResolveText('w', 6, 387664556, 3)), true, 'g', 0);

            // Chart and comparison clicks are routed to this form's handlers.
            _buttonChart.Click += new System.EventHandler(OnChartStrategy);
            _buttonComparison.Click += new System.EventHandler(OnComparisonStrategy);

            // The second bar joins the panel after the first, so it follows it in the panel's
            // Controls collection.
            _tab.Panel.Controls.Add(_Ribbon2);
            // Called only after every BacktestPanel reference above is assigned. Calling them
            // earlier would run them before this tab's controls are linked to the panel.
            BacktestPanel.UpdateModeVisibility();
            BacktestPanel.UpdateTargetVisibility();
            // The finished panel is added to the ribbon control's controls before the tab item is
            // added to its items, so the tab is registered only once its panel holds both bars.
            ribbonControl.Controls.Add(_tab.Panel);
            ribbonControl.Items.Add(_tab);
        }
    }
}
