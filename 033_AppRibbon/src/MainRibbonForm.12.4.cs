/*
 * Builds one ribbon tab and attaches it to ribbonControl. The tab holds a fill-docked panel with
 * two ribbon bars. The first bar lays out a mode combo and two columns of inputs, and each column
 * pairs a numeric input with a hidden date input. The second bar holds three image buttons.
 * AnalysisMenu keeps references to the tab, the combo, the inputs, their host containers and the
 * first button, and every combo, input and button is wired to a handler on this form or on a
 * helper object whose Owner is this form. Button images are read from files under a base directory
 * fetched once at the start, so that directory and its files must exist when the method runs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Builds the whole tab in one pass. Nothing joins ribbonControl until the last two
        /// statements, so while items are still being configured, none of the tree is part of the
        /// ribbon.
        /// </summary>
        private void BuildRibbon6()
        {
            // The base directory comes back typed as object and is turned into a string for each
            // image path: three times with `as` and three times with a cast. If it is not a
            // string, the `as` form yields null and Path.Combine throws ArgumentNullException,
            // while the cast throws InvalidCastException.
            object obj = brameDor.MainWindowWorkspace.GetBaseDirectory<AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetCurrentDomain(745, 685), 16, '\u0016');
            var ribbonTabItem = new RibbonTabItem();
            brameDor.frmCalcoliRapidiCommissioni.SetItemText<string, BaseItem>(ribbonTabItem, brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetTabText(), 'ȇ', 'ȋ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.SetItemStyle<BaseItem>(ribbonTabItem, eDotNetBarStyle.OfficeMobile2014, 1021, 971);
            // ribbonTabItem, ribbonTabItem2 and ribbonTabItem3 name the same object.
            // AnalysisMenu.OptionsTab therefore holds the very tab that later gets both bars in
            // its panel.
            RibbonTabItem ribbonTabItem2 = ribbonTabItem;
            AnalysisMenu.OptionsTab = ribbonTabItem2;
            RibbonTabItem ribbonTabItem3 = ribbonTabItem2;
            var ribbonPanel = new RibbonPanel();
            brameDor.frmCalcoliRapidiCommissioni.SetDock<Control>(ribbonPanel, DockStyle.Fill, 'Ġ', 274);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.SetTabPanel<RibbonTabItem, RibbonPanel>(ribbonTabItem3, ribbonPanel, 671, 676);

            // Parameters bar. Its single item is itemContainer2, which ends up holding three
            // vertical columns in the order mode, start, end.
            var parametersBar = new RibbonBar();
            // The license key is produced by a DecodeString call. actionsBar repeats the pattern
            // with different arguments.
            brameDor.frmCalcoliRapidi.SetLicenseKey<string, RibbonBar>(parametersBar, brameDor.Resources.Forms.Ribbon.RibbonWatchlist.DecodeString(1162288599, 7, null), 100, '\u000B');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.SetControlText<Control, string>(parametersBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetParametersBarText(), 43, 52);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.SetBarItemSpacing<RibbonBar>(parametersBar, 4, 177, 216);

            // itemContainer2 is filled column by column and is added to parametersBar only after
            // all three columns are complete.
            ItemContainer itemContainer = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonTools.SetItemSpacing<ItemContainer>(itemContainer, 4, 747, 680);
            ItemContainer itemContainer2 = itemContainer;
            // comboHandler gets its Owner before any event is wired. Its ComboItem is set before
            // the combo is placed, because the later AddSubItem, AnalysisMenu and event calls all
            // read the combo back through comboHandler.ComboItem.
            ComboSelectionHandler comboHandler = new ComboSelectionHandler();
            comboHandler.Owner = this;
            // Mode column. Its top row (itemContainer6) stays empty but has a minimum height of
            // 28, the same height as the Start and End labels. The mode label and combo below it
            // therefore line up with the input rows of the other two columns.
            ItemContainer itemContainer3 = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonTools.SetItemSpacing<ItemContainer>(itemContainer3, 4, 398, 461);
            brameDor.Resources.UserControls.DataManager.SetLayoutOrientation<ItemContainer>(itemContainer3, eOrientation.Vertical, 909, 987);
            ItemContainer itemContainer4 = itemContainer3;
            ItemContainer itemContainer5 = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonTools.SetItemSpacing<ItemContainer>(itemContainer5, 4, 360, 299);
            brameDor.Resources.Forms.Aphorisms.SetMinimumSize<ItemContainer>(itemContainer5, new Size(0, 28), 393, 'ƍ');
            ItemContainer itemContainer6 = itemContainer5;
            // itemContainer8 has no orientation set, and it holds the mode label followed by the
            // combo.
            ItemContainer itemContainer7 = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonTools.SetItemSpacing<ItemContainer>(itemContainer7, 4, 484, 423);
            ItemContainer itemContainer8 = itemContainer7;
            // The mode label is 80 wide, aligned Far and vertically centred, so its text sits
            // against the combo that follows it.
            var labelItem = new LabelItem();
            brameDor.frmCalcoliRapidiCommissioni.SetItemText<string, BaseItem>(labelItem, brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetModeLabelText(), '·', '»');
            SoundSettingsPanel.SetLabelAlignment<LabelItem>(labelItem, StringAlignment.Far, 241, 'Ý');
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.SetLabelLineAlignment<LabelItem>(labelItem, StringAlignment.Center, 392, 432);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetLabelHeight<LabelItem>(labelItem, 28, 524, 'ȶ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.SetLabelWidth<LabelItem>(labelItem, 80, 146, 215);
            LabelItem labelItem2 = labelItem;
            // The combo and its drop-down are both 150 wide. DropDownList style limits the choice
            // to the four entries added below and allows no typed text.
            var comboBoxItem = new ComboBoxItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.SetComboWidth<ComboBoxItem>(comboBoxItem, 150, 434, 'ǹ');
            brameDor.Forms.Subviews.CtlSettingsMessages.SetDropDownWidth<ComboBoxItem>(comboBoxItem, 150, 'ʨ', 720);
            SoundSettingsPanel.SetComboDropDownStyle<ComboBoxItem>(comboBoxItem, ComboBoxStyle.DropDownList, 375, 345);
            comboHandler.ComboItem = comboBoxItem;
            // Nesting runs inside out: label and combo go into itemContainer8, then the spacer row
            // and itemContainer8 go into the column, then the column goes into itemContainer2.
            // Within one container, the order of AddSubItem calls is the order of the items.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(itemContainer8, 864, '̇'), labelItem2, 'ȇ', 'Ȃ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(itemContainer8, 85, '2'), comboHandler.ComboItem, 'ŏ', 'Ŋ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(itemContainer4, 139, 'ì'), itemContainer6, 'Ά', '\u0383');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(itemContainer4, 850, '̵'), itemContainer8, 'Ķ', 'ĳ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(itemContainer2, 455, 'Ơ'), itemContainer4, '*', '/');
            // AnalysisMenu.EvaluatorItem and comboHandler.ComboItem are the same combo, so either
            // reference reads the same selection.
            AnalysisMenu.EvaluatorItem = comboHandler.ComboItem;
            // The list is cleared and then filled with exactly four decoded strings, so index 0 in
            // the following step is the first of those four.
            brameDor.Resources.UserControls.DataManager.GetComboItems<ComboBoxItem>(comboHandler.ComboItem, 'ψ', 920).Clear();
            brameDor.Resources.UserControls.DataManager.GetComboItems<ComboBoxItem>(comboHandler.ComboItem, 'ʥ', 757).Add(brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(5, 2076730782, null));
            brameDor.Resources.UserControls.DataManager.GetComboItems<ComboBoxItem>(comboHandler.ComboItem, '¯', 255).Add(brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(5, 2076730813, null));
            brameDor.Resources.UserControls.DataManager.GetComboItems<ComboBoxItem>(comboHandler.ComboItem, 'ʬ', 764).Add(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.DecodeString(5, 655006654, null, null));
            brameDor.Resources.UserControls.DataManager.GetComboItems<ComboBoxItem>(comboHandler.ComboItem, 'Ș', 584).Add(brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(8, 2076730784, null));
            // Index 0 is selected before OnComboSelectionChanged is attached, so that initial
            // selection cannot reach the handler. Only later selection changes do.
            brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.SetSelectedIndex<ComboBoxItem>(comboHandler.ComboItem, 0, 706, 642);
            brameDor.frmCalcoliRapidi.AddSelectedIndexChanged<EventHandler, ComboBoxItem>(comboHandler.ComboItem, new EventHandler(comboHandler.OnComboSelectionChanged), 62, '@');

            // Start column. It is vertical, with a label row of minimum height 28 above a row
            // holding a numeric input and a date input.
            ItemContainer itemContainer9 = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonTools.SetItemSpacing<ItemContainer>(itemContainer9, 4, 872, 811);
            brameDor.Resources.UserControls.DataManager.SetLayoutOrientation<ItemContainer>(itemContainer9, eOrientation.Vertical, 441, 495);
            ItemContainer startColumn = itemContainer9;
            ItemContainer itemContainer10 = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonTools.SetItemSpacing<ItemContainer>(itemContainer10, 4, 776, 843);
            brameDor.Resources.Forms.Aphorisms.SetMinimumSize<ItemContainer>(itemContainer10, new Size(0, 28), 568, 'ȼ');
            ItemContainer itemContainer11 = itemContainer10;
            // The Start label is 100 wide and centred both ways, matching the 100-pixel width of
            // each input beneath it.
            LabelItem labelItem3 = new LabelItem();
            brameDor.frmCalcoliRapidiCommissioni.SetItemText<string, BaseItem>(labelItem3, brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetStartLabelText(), '\u0017', '\u001B');
            SoundSettingsPanel.SetLabelAlignment<LabelItem>(labelItem3, StringAlignment.Center, 31, '3');
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.SetLabelLineAlignment<LabelItem>(labelItem3, StringAlignment.Center, 275, 299);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetLabelHeight<LabelItem>(labelItem3, 28, 521, 'ȳ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.SetLabelWidth<LabelItem>(labelItem3, 100, 655, 714);
            LabelItem labelItem4 = labelItem3;
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(itemContainer11, 81, '6'), labelItem4, 'ȶ', 'ȳ');
            ItemContainer itemContainer12 = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonTools.SetItemSpacing<ItemContainer>(itemContainer12, 4, 932, 999);
            ItemContainer itemContainer13 = itemContainer12;
            // controlContainerItem and controlContainerItem2 are aliased as controlContainerItem4
            // and controlContainerItem3. Only the second is hidden, so its date input starts
            // invisible while the numeric input beside it shows.
            var controlContainerItem = new ControlContainerItem();
            var controlContainerItem2 = new ControlContainerItem();
            ControlHelpers.SetVisible<BaseItem>(controlContainerItem2, false, 'Å', 'Ø');
            ControlContainerItem controlContainerItem3 = controlContainerItem2;
            ControlContainerItem controlContainerItem4 = controlContainerItem;
            // Numeric input: mouse trigger type, width 100 and minimum 0.0. With the 0.0 value
            // assigned further down, it starts at its lower bound.
            var beedoubleInput = new beeUI.beeDoubleInput();
            brameDor.Resources.Forms.Ribbon.RibbonStockScanner.SetTriggerType<DevComponents.Editors.NumericInputBase>(beedoubleInput, DevComponents.Editors.eTriggerType.Mouse, 963, 977);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetControlWidth<Control>(beedoubleInput, 100, 'Ǹ', 'Ǖ');
            brameDor.Resources.Forms.Common.SetMinValue<DevComponents.Editors.DoubleInput>(beedoubleInput, 0.0, 103, '\u0018');
            beeUI.beeDoubleInput beeDoubleInput = beedoubleInput;
            // Date input: width 100, custom format from a DecodeString call, right-aligned text,
            // and only the date selector shown.
            var dateTimeInput = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetControlWidth<Control>(dateTimeInput, 100, 'ʟ', 'ʲ');
            brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.SetDateFormat<DevComponents.Editors.DateTimeAdv.DateTimeInput>(dateTimeInput, DevComponents.Editors.eDateTimePickerFormat.Custom, 823, '̄');
            brameDor.Resources.Forms.Ribbon.RibbonOpen.SetCustomFormat<DevComponents.Editors.DateTimeAdv.DateTimeInput, string>(dateTimeInput, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.DecodeString(5, 12L, 1538807702, 10), 501, 438);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.SetInputAlignment<DevComponents.Editors.VisualControlBase>(dateTimeInput, DevComponents.Editors.eHorizontalAlignment.Right, 156, 223);
            brameDor.frmCalcoliRapidiCommissioni.SetSelectorVisibility<DevComponents.Editors.DateTimeAdv.DateTimeInput>(dateTimeInput, DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.DateSelector, 'Ĥ', 336);
            DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput2 = dateTimeInput;
            // Each control is hosted by its own ControlContainerItem. Both hosts then go into
            // itemContainer13 in the order numeric, date.
            brameDor.Resources.Forms.Ribbon.RibbonStockScanner.SetContainedControl<ControlContainerItem, Control>(controlContainerItem4, beeDoubleInput, 'ͷ', '̆');
            brameDor.Resources.Forms.Ribbon.RibbonStockScanner.SetContainedControl<ControlContainerItem, Control>(controlContainerItem3, dateTimeInput2, '¤', 'Õ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(itemContainer13, 453, 'Ƣ'), controlContainerItem4, 'ƴ', 'Ʊ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(itemContainer13, 906, 'ϭ'), controlContainerItem3, 'ΰ', 'ε');
            // The column receives the label row and then the input row, and is appended to
            // itemContainer2 after the mode column, making it the second column.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(startColumn, 455, 'Ơ'), itemContainer11, 'ˤ', 'ˡ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(startColumn, 338, 'ĵ'), itemContainer13, 'ȏ', 'Ȋ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(itemContainer2, 702, '˙'), startColumn, '˭', '˨');
            // AnalysisMenu keeps both inputs and both hosts. GridContainer is the visible numeric
            // host and TertiaryContainer the hidden date host.
            AnalysisMenu.InitialValueInput = beeDoubleInput;
            AnalysisMenu.StartDateInput = dateTimeInput2;
            AnalysisMenu.GridContainer = controlContainerItem4;
            AnalysisMenu.TertiaryContainer = controlContainerItem3;
            // As in the end column, the value is set before the ValueChanged handler is attached,
            // so this 0.0 is not passed to OpenOptionEvaluatorMain.
            BinaryStreamExtensions.SetDoubleInputValue<DevComponents.Editors.DoubleInput>(beeDoubleInput, 0.0, 503, 449);
            brameDor.Resources.Forms.Ribbon.RibbonOrderManager.AddValueChanged<DevComponents.Editors.NumericInputBase, EventHandler>(beeDoubleInput, new EventHandler(OpenOptionEvaluatorMain), 367, 364);
            // Date changes go to OpenOptionEvaluatorSettings. This date input gets no explicit
            // starting value in this method.
            SoundSettingsPanel.AddDateValueChanged<DevComponents.Editors.DateTimeAdv.DateTimeInput, EventHandler>(dateTimeInput2, new EventHandler(OpenOptionEvaluatorSettings), 255, 152);

            // End column. It copies the start column's layout and sizes: a vertical container, a
            // label row of minimum height 28, and an input row with a 100-wide numeric input and a
            // hidden date input. From the hosting step on, it uses direct property and SubItems
            // calls instead of the helper methods.
            ItemContainer itemContainer14 = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonTools.SetItemSpacing<ItemContainer>(itemContainer14, 4, 402, 465);
            brameDor.Resources.UserControls.DataManager.SetLayoutOrientation<ItemContainer>(itemContainer14, eOrientation.Vertical, 141, 219);
            ItemContainer itemContainer15 = itemContainer14;
            ItemContainer itemContainer16 = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonTools.SetItemSpacing<ItemContainer>(itemContainer16, 4, 88, 27);
            brameDor.Resources.Forms.Aphorisms.SetMinimumSize<ItemContainer>(itemContainer16, new Size(0, 28), 463, 'ǋ');
            ItemContainer itemContainer17 = itemContainer16;
            // The End label matches the Start label: 100 wide, centred both ways, 28 high.
            LabelItem labelItem5 = new LabelItem();
            brameDor.frmCalcoliRapidiCommissioni.SetItemText<string, BaseItem>(labelItem5, brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetEndLabelText(), 'ʀ', 'ʌ');
            SoundSettingsPanel.SetLabelAlignment<LabelItem>(labelItem5, StringAlignment.Center, 527, 'ȣ');
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.SetLabelLineAlignment<LabelItem>(labelItem5, StringAlignment.Center, 912, 936);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetLabelHeight<LabelItem>(labelItem5, 28, 24, '"');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.SetLabelWidth<LabelItem>(labelItem5, 100, 422, 483);
            LabelItem labelItem6 = labelItem5;
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(itemContainer17, 649, 'ˮ'), labelItem6, 'ϰ', 'ϵ');
            ItemContainer itemContainer18 = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonTools.SetItemSpacing<ItemContainer>(itemContainer18, 4, 330, 265);
            ItemContainer itemContainer19 = itemContainer18;
            var controlContainerItem5 = new ControlContainerItem();
            var controlContainerItem6 = new ControlContainerItem();
            // The date host starts hidden, as in the start column, so only the numeric input shows
            // until other code changes Visible.
            ControlHelpers.SetVisible<BaseItem>(controlContainerItem6, false, 'ť', 'Ÿ');
            ControlContainerItem controlContainerItem7 = controlContainerItem6;
            ControlContainerItem controlContainerItem8 = controlContainerItem5;
            // Same settings as the start numeric input: mouse trigger, width 100 and minimum 0.0.
            var beedoubleInput2 = new beeUI.beeDoubleInput();
            brameDor.Resources.Forms.Ribbon.RibbonStockScanner.SetTriggerType<DevComponents.Editors.NumericInputBase>(beedoubleInput2, DevComponents.Editors.eTriggerType.Mouse, 145, 131);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetControlWidth<Control>(beedoubleInput2, 100, '.', '\u0003');
            brameDor.Resources.Forms.Common.SetMinValue<DevComponents.Editors.DoubleInput>(beedoubleInput2, 0.0, 17, 'n');
            beeUI.beeDoubleInput beeDoubleInput2 = beedoubleInput2;
            var dateTimeInput3 = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetControlWidth<Control>(dateTimeInput3, 100, 'Ί', 'Χ');
            brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.SetDateFormat<DevComponents.Editors.DateTimeAdv.DateTimeInput>(dateTimeInput3, DevComponents.Editors.eDateTimePickerFormat.Custom, 892, '\u034F');
            // The custom format comes from the same DecodeString method as the start date input,
            // but with different arguments.
            brameDor.Resources.Forms.Ribbon.RibbonOpen.SetCustomFormat<DevComponents.Editors.DateTimeAdv.DateTimeInput, string>(dateTimeInput3, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.DecodeString(5, 6L, 1538807702, 16), 405, 470);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.SetInputAlignment<DevComponents.Editors.VisualControlBase>(dateTimeInput3, DevComponents.Editors.eHorizontalAlignment.Right, 612, 551);
            brameDor.frmCalcoliRapidiCommissioni.SetSelectorVisibility<DevComponents.Editors.DateTimeAdv.DateTimeInput>(dateTimeInput3, DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.DateSelector, '̨', 860);
            DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput4 = dateTimeInput3;
            // The numeric input is hosted through the helper, while the date input on the next
            // line is hosted by assigning Control directly.
            brameDor.Resources.Forms.Ribbon.RibbonStockScanner.SetContainedControl<ControlContainerItem, Control>(controlContainerItem8, beeDoubleInput2, '¶', 'Ç');
            controlContainerItem7.Control = dateTimeInput4;
            // The numeric host goes in before the date host, so both columns share the same
            // left-to-right order in their input row.
            itemContainer19.SubItems.Add(controlContainerItem8);
            itemContainer19.SubItems.Add(controlContainerItem7);
            // Label row first, input row second, matching the start column so the rows line up
            // across columns.
            itemContainer15.SubItems.Add(itemContainer17);
            itemContainer15.SubItems.Add(itemContainer19);
            // Appended last, so the end column is the third column of itemContainer2.
            itemContainer2.SubItems.Add(itemContainer15);
            // These four references pair with the start column's: MaximumValueInput and
            // EndDateInput are the inputs, and SecondaryContainer and QuaternaryContainer are
            // their visible numeric host and hidden date host.
            AnalysisMenu.MaximumValueInput = beeDoubleInput2;
            AnalysisMenu.EndDateInput = dateTimeInput4;
            AnalysisMenu.SecondaryContainer = controlContainerItem8;
            AnalysisMenu.QuaternaryContainer = controlContainerItem7;
            // Value is assigned before ValueChanged is subscribed, so this 0.0 runs no handler. A
            // later change, for example to 5.0, calls OpenOptionEvaluatorHistory.
            beeDoubleInput2.Value = 0.0;
            beeDoubleInput2.ValueChanged += new EventHandler(OpenOptionEvaluatorHistory);
            // End-date changes go to OpenOptionEvaluatorReport. Start-date changes go to
            // OpenOptionEvaluatorSettings, so the two dates are handled separately.
            dateTimeInput4.ValueChanged += new EventHandler(OpenOptionEvaluatorReport);
            // The parameters bar enters the tab's panel before actionsBar.
            parametersBar.Items.Add(itemContainer2);
            ribbonTabItem2.Panel.Controls.Add(parametersBar);

            // Actions bar: one container with three buttons, each showing its image above its
            // text.
            RibbonBar actionsBar = new RibbonBar();
            actionsBar.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.DecodeString(1162288595, 3, null);
            actionsBar.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetActionsBarText();
            actionsBar.ItemSpacing = 4;
            // toggleHandler gets Owner and then CrosshairItem before its Click handler is
            // attached. That handler is attached through toggleHandler.CrosshairItem, which is
            // buttonItem.
            CrosshairToggleHandler toggleHandler = new CrosshairToggleHandler();
            toggleHandler.Owner = this;
            ItemContainer buttonContainer = new ItemContainer();
            buttonContainer.ItemSpacing = 4;
            var buttonItem = new ButtonItem();
            buttonItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetFirstButtonText();
            buttonItem.ImagePosition = eImagePosition.Top;
            toggleHandler.CrosshairItem = buttonItem;
            var buttonItem2 = new ButtonItem();
            buttonItem2.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetSecondButtonText();
            buttonItem2.ImagePosition = eImagePosition.Top;
            ButtonItem secondButton = buttonItem2;
            var buttonItem3 = new ButtonItem();
            buttonItem3.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetThirdButtonText();
            buttonItem3.ImagePosition = eImagePosition.Top;
            ButtonItem thirdButton = buttonItem3;
            // Click wiring: the first button goes to toggleHandler.OnCrosshairToggled, the second
            // to ApplyOptionEvaluatorSidebar and the third to OpenQuickCalculator. Each button has
            // exactly one handler here.
            toggleHandler.CrosshairItem.Click += new EventHandler(toggleHandler.OnCrosshairToggled);
            secondButton.Click += new EventHandler(ApplyOptionEvaluatorSidebar);
            thirdButton.Click += new EventHandler(OpenQuickCalculator);
            // Buttons are added in the order first, second, third, which is their display order in
            // the container.
            buttonContainer.SubItems.Add(toggleHandler.CrosshairItem);
            buttonContainer.SubItems.Add(secondButton);
            buttonContainer.SubItems.Add(thirdButton);
            actionsBar.Items.Add(buttonContainer);
            // Each image path is built from three segments: the base directory, a segment from
            // GetCachedString and a final segment from a decode call. Image.FromFile throws
            // FileNotFoundException when that file is missing and keeps the file open while the
            // Image lives, and true turns on embedded colour management. A throw here leaves the
            // tab never added to ribbonControl, because images load before the final two
            // statements.
            toggleHandler.CrosshairItem.Image = Image.FromFile(Path.Combine(obj as string, WatchlistSettingsPanel.GetCachedString(3, null, typeof(brameDor.Resources.Forms.Ribbon.RibbonOpen), 1626914458), brameDor.Forms.FrmNotifyFeatureTriggerLevels.DecodeString(5, null, 352863421, null)), true);
            toggleHandler.CrosshairItem.HoverImage = Image.FromFile(Path.Combine((string)obj, WatchlistSettingsPanel.GetCachedString(1, null, typeof(ControlHelpers.ImageResources), 1626914456), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.DecodeString(4, 14L, 1538806598, 25)), true);
            // The second and third buttons follow the same pattern: one Image and one HoverImage
            // each, so six files are read in total.
            secondButton.Image = Image.FromFile(Path.Combine((string)obj, WatchlistSettingsPanel.GetCachedString(4, null, typeof(MainRibbonForm.HoverIconResources), 1626914461), SoundSettingsPanel.DecodeString(3, 683075543, 4L, 'T')), true);
            secondButton.HoverImage = Image.FromFile(Path.Combine(obj as string, WatchlistSettingsPanel.GetCachedString(6, null, typeof(MainRibbonForm.ButtonIconResources), 1626914463), brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(2, 2076729860, null)), true);
            thirdButton.Image = Image.FromFile(Path.Combine((string)obj, WatchlistSettingsPanel.GetCachedString(1, null, typeof(MainRibbonForm.CommandIconResources), 1626914456), brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(6, 2076730738, null)), true);
            thirdButton.HoverImage = Image.FromFile(Path.Combine(obj as string, WatchlistSettingsPanel.GetCachedString(1, null, typeof(MainRibbonForm.ChartCreationState), 1626914456), brameDor.Forms.FrmNotifyFeatureTriggerLevels.DecodeString(1, null, 352863454, null)), true);
            // AnalysisMenu.ActionButton and toggleHandler.CrosshairItem are the same button, which
            // already has its click handler and both images.
            AnalysisMenu.ActionButton = toggleHandler.CrosshairItem;
            // actionsBar is added after parametersBar, so within the panel's Controls it follows
            // the parameters bar.
            ribbonTabItem2.Panel.Controls.Add(actionsBar);

            // The panel is a Control and the tab item is a ribbon item, so each goes into its own
            // collection: the panel into Controls and the tab into Items.
            ribbonControl.Controls.Add(ribbonTabItem2.Panel);
            ribbonControl.Items.Add(ribbonTabItem2);
        }
    }
}
