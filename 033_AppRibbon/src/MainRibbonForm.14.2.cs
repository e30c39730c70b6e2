/*
 * Builds one ribbon tab and attaches it to the form's ribbonControl field. The tab holds two
 * ribbon bars. The first bar lays out three columns. The first column has an empty fixed-height
 * row and a label-and-dropdown row. The second and third columns each have a label row and a row
 * with a numeric input and a date input. The second bar holds three image buttons. The tab, the
 * dropdown, the four inputs, their host items and the first button are also stored on SpreadInput,
 * and their change and click events go to handlers on the form or on two small holder objects. The
 * tab is attached to ribbonControl only as the final step, after both bars are complete.
 */
namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : global::DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Works only with local variables. What it leaves behind is what it stores on SpreadInput,
        /// the handlers it attaches, and the panel and tab added at the end. Every object is
        /// created fresh and the last two lines add unconditionally, so a second call would add a
        /// second, separate tab.
        /// </summary>
        private void BuildRibbon15()
        {
            // This value is kept as an IEnumerable and read only by the six image loads near the
            // end. Each load casts it with as string and uses it as the first Path.Combine
            // segment. A result that is not a string becomes null there, and Path.Combine throws
            // on a null segment.
            global::System.Collections.IEnumerable enumerable = global::App.Ribbon.WatchlistSettingsPanel.ႰႼ<global::System.AppDomain>(global::App.Ribbon.TextBuilder.ႠႤ('Ȅ', 520), '»', 209);
            global::DevComponents.DotNetBar.RibbonTabItem ribbonTabItem = new global::DevComponents.DotNetBar.RibbonTabItem();
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<global::DevComponents.DotNetBar.BaseItem, string>(ribbonTabItem, brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.ႭႭ(), 168, 'ì');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergSearchSpecificStrategyConversion.Ⴜ<global::DevComponents.DotNetBar.BaseItem>(ribbonTabItem, (global::DevComponents.DotNetBar.eDotNetBarStyle)9, 'Ø', 144);
            this.SpreadInput.OptionsRibbonTab = ribbonTabItem;
            global::DevComponents.DotNetBar.RibbonPanel ribbonPanel = new global::DevComponents.DotNetBar.RibbonPanel();
            brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴍ<global::System.Windows.Forms.Control>(ribbonPanel, global::System.Windows.Forms.DockStyle.Fill, 500, 456);
            global::App.Ribbon.DashboardControl.ႳႷ<global::DevComponents.DotNetBar.RibbonTabItem, global::DevComponents.DotNetBar.RibbonPanel>(ribbonTabItem, ribbonPanel, 75, 66);
            global::DevComponents.DotNetBar.RibbonBar ribbonBar = new global::DevComponents.DotNetBar.RibbonBar();
            global::App.Ribbon.IcebergSettingsPanel2.SetLicenseKey<string, global::DevComponents.DotNetBar.RibbonBar>(ribbonBar, brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(19, 6, 182111296, null), 562, 'Ț');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.SetControlText<global::System.Windows.Forms.Control, string>(ribbonBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.ႭႷ(), 'Č', 318);
            brameDor.Resources.Forms.Common.ႨႤ<global::DevComponents.DotNetBar.RibbonBar>(ribbonBar, 4, 842, 842);
            global::DevComponents.DotNetBar.ItemContainer itemContainer = new global::DevComponents.DotNetBar.ItemContainer();
            brameDor.Resources.Forms.Aphorisms.ႠႳ<global::DevComponents.DotNetBar.ItemContainer>(itemContainer, 4, 'Ɛ', 437);
            global::App.Ribbon.MainRibbonForm.ComboBoxChangeHandler comboHandler = new global::App.Ribbon.MainRibbonForm.ComboBoxChangeHandler();
            comboHandler.Form = this;
            global::DevComponents.DotNetBar.ItemContainer itemContainer3 = new global::DevComponents.DotNetBar.ItemContainer();
            brameDor.Resources.Forms.Aphorisms.ႠႳ<global::DevComponents.DotNetBar.ItemContainer>(itemContainer3, 4, '\u0098', 189);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႷႨ<global::DevComponents.DotNetBar.ItemContainer>(itemContainer3, global::DevComponents.DotNetBar.eOrientation.Vertical, 300, 'Ś');
            // This row is passed Size(0, 28), the same size given to the label rows
            // itemContainer11 and itemContainer19 of the other two columns. No item is ever passed
            // into this row in this method, so it stays empty.
            global::DevComponents.DotNetBar.ItemContainer itemContainer5 = new global::DevComponents.DotNetBar.ItemContainer();
            brameDor.Resources.Forms.Aphorisms.ႠႳ<global::DevComponents.DotNetBar.ItemContainer>(itemContainer5, 4, 'À', 229);
            global::App.Ribbon.IcebergSettingsPanel2.SetFixedSize<global::DevComponents.DotNetBar.ItemContainer>(itemContainer5, new global::System.Drawing.Size(0, 28), 957, 914);
            global::DevComponents.DotNetBar.ItemContainer itemContainer7 = new global::DevComponents.DotNetBar.ItemContainer();
            brameDor.Resources.Forms.Aphorisms.ႠႳ<global::DevComponents.DotNetBar.ItemContainer>(itemContainer7, 4, '¯', 138);
            global::DevComponents.DotNetBar.LabelItem labelItem = new global::DevComponents.DotNetBar.LabelItem();
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<global::DevComponents.DotNetBar.BaseItem, string>(labelItem, brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.ႭႳ(), 229, '¡');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴈ<global::DevComponents.DotNetBar.LabelItem>(labelItem, global::System.Drawing.StringAlignment.Far, 609, 'ɬ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴈ<global::DevComponents.DotNetBar.LabelItem>(labelItem, global::System.Drawing.StringAlignment.Center, 215, 'Ù');
            brameDor.frmAccountsDetails.ႷႤ<global::DevComponents.DotNetBar.LabelItem>(labelItem, 28, 537, 610);
            brameDor.frmConnectDataFeed.ႠႷ<global::DevComponents.DotNetBar.LabelItem>(labelItem, 80, 'Ō', 'Ő');
            global::DevComponents.DotNetBar.ComboBoxItem comboBoxItem = new global::DevComponents.DotNetBar.ComboBoxItem();
            global::App.Ribbon.SuperGridPanel.SetComboWidth<global::DevComponents.DotNetBar.ComboBoxItem>(comboBoxItem, 150, 53, 22);
            brameDor.Resources.Forms.Ribbon.RibbonBroker.ႣႥ<global::DevComponents.DotNetBar.ComboBoxItem>(comboBoxItem, 150, 680, 722);
            global::App.Ribbon.PowerSavingsPanel.SetDropDownStyle<global::DevComponents.DotNetBar.ComboBoxItem>(comboBoxItem, global::System.Windows.Forms.ComboBoxStyle.DropDownList, 'ɽ', 'Ɇ');
            comboHandler.Item = comboBoxItem;
            brameDor.Resources.Forms.Ribbon.RibbonFile.ႨႰ<global::DevComponents.DotNetBar.SubItemsCollection, global::DevComponents.DotNetBar.BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴍ<global::DevComponents.DotNetBar.BaseItem>(itemContainer7, '̬', 794), labelItem, 601, 514);
            brameDor.Resources.Forms.Ribbon.RibbonFile.ႨႰ<global::DevComponents.DotNetBar.SubItemsCollection, global::DevComponents.DotNetBar.BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴍ<global::DevComponents.DotNetBar.BaseItem>(itemContainer7, 'ƻ', 397), comboHandler.Item, 70, 29);
            brameDor.Resources.Forms.Ribbon.RibbonFile.ႨႰ<global::DevComponents.DotNetBar.SubItemsCollection, global::DevComponents.DotNetBar.BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴍ<global::DevComponents.DotNetBar.BaseItem>(itemContainer3, '̔', 802), itemContainer5, 480, 443);
            brameDor.Resources.Forms.Ribbon.RibbonFile.ႨႰ<global::DevComponents.DotNetBar.SubItemsCollection, global::DevComponents.DotNetBar.BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴍ<global::DevComponents.DotNetBar.BaseItem>(itemContainer3, '̼', 778), itemContainer7, 852, 783);
            brameDor.Resources.Forms.Ribbon.RibbonFile.ႨႰ<global::DevComponents.DotNetBar.SubItemsCollection, global::DevComponents.DotNetBar.BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴍ<global::DevComponents.DotNetBar.BaseItem>(itemContainer, 'Æ', 240), itemContainer3, 720, 651);
            // The dropdown is stored by reference before it is filled, so the entries added below
            // also show through SpreadInput.ModelComboItem.
            this.SpreadInput.ModelComboItem = comboHandler.Item;
            // Clear runs before the four Add calls, which append in the order written. The entries
            // come from ResourceLookup and frmStrategySettings lookups made at run time.
            brameDor.Resources.Forms.frmMain.Ⴓ<global::DevComponents.DotNetBar.ComboBoxItem>(comboHandler.Item, 'ø', 173).Clear();
            brameDor.Resources.Forms.frmMain.Ⴓ<global::DevComponents.DotNetBar.ComboBoxItem>(comboHandler.Item, 'ɚ', 527).Add(global::App.Ribbon.ResourceLookup.ႷႥ('@', 144712999, null, 2));
            brameDor.Resources.Forms.frmMain.Ⴓ<global::DevComponents.DotNetBar.ComboBoxItem>(comboHandler.Item, '̘', 845).Add(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(4, 3, 182110549, null));
            brameDor.Resources.Forms.frmMain.Ⴓ<global::DevComponents.DotNetBar.ComboBoxItem>(comboHandler.Item, '˕', 640).Add(global::App.Ribbon.ResourceLookup.ႷႥ('×', 144711764, null, 3));
            brameDor.Resources.Forms.frmMain.Ⴓ<global::DevComponents.DotNetBar.ComboBoxItem>(comboHandler.Item, 'm', 56).Add(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(21, 2, 182110564, null));
            // This call receives 0 only after the four entries have been added and before any
            // change handler exists.
            global::App.Ribbon.ColorTableSource.ႳႤ<global::DevComponents.DotNetBar.ComboBoxItem>(comboHandler.Item, 0, 628, 515);
            // OnItemChanged is attached last. Any event raised while the list is filled or by the
            // call with 0 therefore happens before the handler is in place, and only later changes
            // reach it.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႣႷ<global::DevComponents.DotNetBar.ComboBoxItem, global::System.EventHandler>(comboHandler.Item, new global::System.EventHandler(comboHandler.OnItemChanged), 728, 657);
            global::DevComponents.DotNetBar.ItemContainer itemContainer9 = new global::DevComponents.DotNetBar.ItemContainer();
            brameDor.Resources.Forms.Aphorisms.ႠႳ<global::DevComponents.DotNetBar.ItemContainer>(itemContainer9, 4, 'ű', 340);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႷႨ<global::DevComponents.DotNetBar.ItemContainer>(itemContainer9, global::DevComponents.DotNetBar.eOrientation.Vertical, 829, '͋');
            global::DevComponents.DotNetBar.ItemContainer itemContainer11 = new global::DevComponents.DotNetBar.ItemContainer();
            brameDor.Resources.Forms.Aphorisms.ႠႳ<global::DevComponents.DotNetBar.ItemContainer>(itemContainer11, 4, '˶', 723);
            global::App.Ribbon.IcebergSettingsPanel2.SetFixedSize<global::DevComponents.DotNetBar.ItemContainer>(itemContainer11, new global::System.Drawing.Size(0, 28), 215, 248);
            // This label is set up like labelItem5 in the third column: Center alignment twice,
            // 28, and 100. Only the text lookup differs.
            global::DevComponents.DotNetBar.LabelItem labelItem3 = new global::DevComponents.DotNetBar.LabelItem();
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<global::DevComponents.DotNetBar.BaseItem, string>(labelItem3, brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.ႠႼ(), 737, 'ʥ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴈ<global::DevComponents.DotNetBar.LabelItem>(labelItem3, global::System.Drawing.StringAlignment.Center, 461, 'ǀ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴈ<global::DevComponents.DotNetBar.LabelItem>(labelItem3, global::System.Drawing.StringAlignment.Center, 853, '͛');
            brameDor.frmAccountsDetails.ႷႤ<global::DevComponents.DotNetBar.LabelItem>(labelItem3, 28, 75, 48);
            brameDor.frmConnectDataFeed.ႠႷ<global::DevComponents.DotNetBar.LabelItem>(labelItem3, 100, '˼', 'ˠ');
            brameDor.Resources.Forms.Ribbon.RibbonFile.ႨႰ<global::DevComponents.DotNetBar.SubItemsCollection, global::DevComponents.DotNetBar.BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴍ<global::DevComponents.DotNetBar.BaseItem>(itemContainer11, 'Ȉ', 574), labelItem3, 387, 472);
            global::DevComponents.DotNetBar.ItemContainer itemContainer15 = new global::DevComponents.DotNetBar.ItemContainer();
            brameDor.Resources.Forms.Aphorisms.ႠႳ<global::DevComponents.DotNetBar.ItemContainer>(itemContainer15, 4, 'ø', 221);
            global::DevComponents.DotNetBar.ControlContainerItem controlContainerItem = new global::DevComponents.DotNetBar.ControlContainerItem();
            global::DevComponents.DotNetBar.ControlContainerItem controlContainerItem2 = new global::DevComponents.DotNetBar.ControlContainerItem();
            brameDor.Resources.UserControls.DataManager.ႠႳ<global::DevComponents.DotNetBar.BaseItem>(controlContainerItem2, false, 347, 'Š');
            // This numeric input is passed trigger type 2, the number 100 and an initial 0.0. Its
            // twin beeDoubleInput2 in the third column receives the same three values.
            beeUI.beeDoubleInput beeDoubleInput = new beeUI.beeDoubleInput();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႠ<global::DevComponents.Editors.NumericInputBase>(beeDoubleInput, (global::DevComponents.Editors.eTriggerType)2, 'ɑ', 522);
            brameDor.Resources.Forms.Ribbon.RibbonNew.ႠႨ<global::System.Windows.Forms.Control>(beeDoubleInput, 100, 597, 'Ʌ');
            global::App.Ribbon.DashboardControl.ႨႤ<global::DevComponents.Editors.DoubleInput>(beeDoubleInput, 0.0, 843, 817);
            // This date input is passed format 0, the number 100, a string from ResourceLookup,
            // horizontal alignment 2 and selector visibility 1. dateTimeInput2 gets the same
            // values, but its string comes from a lookup with different arguments.
            global::DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput = new global::DevComponents.Editors.DateTimeAdv.DateTimeInput();
            brameDor.Resources.Forms.Ribbon.RibbonNew.ႠႨ<global::System.Windows.Forms.Control>(dateTimeInput, 100, 558, 'Ⱦ');
            brameDor.Resources.UserControls.DataManager.ႠႨ<global::DevComponents.Editors.DateTimeAdv.DateTimeInput>(dateTimeInput, (global::DevComponents.Editors.eDateTimePickerFormat)0, 397, 'ƶ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴜ<global::DevComponents.Editors.DateTimeAdv.DateTimeInput, string>(dateTimeInput, global::App.Ribbon.ResourceLookup.ႷႥ('·', 144711695, null, 5), 'ɾ', 'ȁ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.ႷႰ<global::DevComponents.Editors.VisualControlBase>(dateTimeInput, (global::DevComponents.Editors.eHorizontalAlignment)2, 59, 31);
            global::App.Ribbon.ColorTableSource.ႷႠ<global::DevComponents.Editors.DateTimeAdv.DateTimeInput>(dateTimeInput, (global::DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility)1, 5, 99);
            global::App.Ribbon.SettingsPanel.SetContainerControl<global::System.Windows.Forms.Control, global::DevComponents.DotNetBar.ControlContainerItem>(controlContainerItem, beeDoubleInput, 783, '̀');
            global::App.Ribbon.SettingsPanel.SetContainerControl<global::System.Windows.Forms.Control, global::DevComponents.DotNetBar.ControlContainerItem>(controlContainerItem2, dateTimeInput, 861, '̒');
            brameDor.Resources.Forms.Ribbon.RibbonFile.ႨႰ<global::DevComponents.DotNetBar.SubItemsCollection, global::DevComponents.DotNetBar.BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴍ<global::DevComponents.DotNetBar.BaseItem>(itemContainer15, '\t', 63), controlContainerItem, 571, 608);
            brameDor.Resources.Forms.Ribbon.RibbonFile.ႨႰ<global::DevComponents.DotNetBar.SubItemsCollection, global::DevComponents.DotNetBar.BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴍ<global::DevComponents.DotNetBar.BaseItem>(itemContainer15, 'Α', 935), controlContainerItem2, 604, 519);
            brameDor.Resources.Forms.Ribbon.RibbonFile.ႨႰ<global::DevComponents.DotNetBar.SubItemsCollection, global::DevComponents.DotNetBar.BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴍ<global::DevComponents.DotNetBar.BaseItem>(itemContainer9, 'ϱ', 967), itemContainer11, 354, 313);
            brameDor.Resources.Forms.Ribbon.RibbonFile.ႨႰ<global::DevComponents.DotNetBar.SubItemsCollection, global::DevComponents.DotNetBar.BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴍ<global::DevComponents.DotNetBar.BaseItem>(itemContainer9, 'Ơ', 406), itemContainer15, 528, 587);
            brameDor.Resources.Forms.Ribbon.RibbonFile.ႨႰ<global::DevComponents.DotNetBar.SubItemsCollection, global::DevComponents.DotNetBar.BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴍ<global::DevComponents.DotNetBar.BaseItem>(itemContainer, 'ǅ', 499), itemContainer9, 610, 569);
            // These four references are stored so they can be reached through SpreadInput.
            // SettingsItem receives the host of beeDoubleInput and ResultsItem the host of
            // dateTimeInput, whatever their names suggest.
            this.SpreadInput.VolatilityInput = beeDoubleInput;
            this.SpreadInput.StartDateInput = dateTimeInput;
            this.SpreadInput.SettingsItem = controlContainerItem;
            this.SpreadInput.ResultsItem = controlContainerItem2;
            brameDor.Resources.Forms.Ribbon.RibbonBroker.Ⴜ<global::DevComponents.Editors.DoubleInput>(beeDoubleInput, 0.0, 903, 'Ϡ');
            brameDor.Resources.Forms.Ribbon.RibbonBroker.Ⴀ<global::System.EventHandler, global::DevComponents.Editors.NumericInputBase>(beeDoubleInput, new global::System.EventHandler(this.ResetOptionEvaluator), 'Φ', 'Ϟ');
            global::App.Ribbon.ThemePickerControl.ႷႣ<global::DevComponents.Editors.DateTimeAdv.DateTimeInput, global::System.EventHandler>(dateTimeInput, new global::System.EventHandler(this.RefreshOptionEvaluator), 'Δ', 'Π');
            global::DevComponents.DotNetBar.ItemContainer itemContainer17 = new global::DevComponents.DotNetBar.ItemContainer();
            brameDor.Resources.Forms.Aphorisms.ႠႳ<global::DevComponents.DotNetBar.ItemContainer>(itemContainer17, 4, 'Å', 224);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႷႨ<global::DevComponents.DotNetBar.ItemContainer>(itemContainer17, global::DevComponents.DotNetBar.eOrientation.Vertical, 690, '˄');
            global::DevComponents.DotNetBar.ItemContainer itemContainer19 = new global::DevComponents.DotNetBar.ItemContainer();
            brameDor.Resources.Forms.Aphorisms.ႠႳ<global::DevComponents.DotNetBar.ItemContainer>(itemContainer19, 4, '̨', 781);
            // The Size(0, 28) here matches the label row of the second column and the empty row of
            // the first.
            global::App.Ribbon.IcebergSettingsPanel2.SetFixedSize<global::DevComponents.DotNetBar.ItemContainer>(itemContainer19, new global::System.Drawing.Size(0, 28), 218, 245);
            global::DevComponents.DotNetBar.LabelItem labelItem5 = new global::DevComponents.DotNetBar.LabelItem();
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<global::DevComponents.DotNetBar.BaseItem, string>(labelItem5, brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.ႠႷ(), 327, 'ă');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴈ<global::DevComponents.DotNetBar.LabelItem>(labelItem5, global::System.Drawing.StringAlignment.Center, 494, 'ǣ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴈ<global::DevComponents.DotNetBar.LabelItem>(labelItem5, global::System.Drawing.StringAlignment.Center, 568, 'ȶ');
            brameDor.frmAccountsDetails.ႷႤ<global::DevComponents.DotNetBar.LabelItem>(labelItem5, 28, 651, 752);
            brameDor.frmConnectDataFeed.ႠႷ<global::DevComponents.DotNetBar.LabelItem>(labelItem5, 100, 'ɽ', 'ɡ');
            brameDor.Resources.Forms.Ribbon.RibbonFile.ႨႰ<global::DevComponents.DotNetBar.SubItemsCollection, global::DevComponents.DotNetBar.BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴍ<global::DevComponents.DotNetBar.BaseItem>(itemContainer19, 'ϖ', 992), labelItem5, 694, 749);
            global::DevComponents.DotNetBar.ItemContainer itemContainer23 = new global::DevComponents.DotNetBar.ItemContainer();
            brameDor.Resources.Forms.Aphorisms.ႠႳ<global::DevComponents.DotNetBar.ItemContainer>(itemContainer23, 4, 'ʜ', 697);
            global::DevComponents.DotNetBar.ControlContainerItem controlContainerItem4 = new global::DevComponents.DotNetBar.ControlContainerItem();
            global::DevComponents.DotNetBar.ControlContainerItem controlContainerItem5 = new global::DevComponents.DotNetBar.ControlContainerItem();
            brameDor.Resources.UserControls.DataManager.ႠႳ<global::DevComponents.DotNetBar.BaseItem>(controlContainerItem5, false, 825, '̂');
            beeUI.beeDoubleInput beeDoubleInput2 = new beeUI.beeDoubleInput();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႠ<global::DevComponents.Editors.NumericInputBase>(beeDoubleInput2, (global::DevComponents.Editors.eTriggerType)2, '̫', 880);
            brameDor.Resources.Forms.Ribbon.RibbonNew.ႠႨ<global::System.Windows.Forms.Control>(beeDoubleInput2, 100, 925, '\u038D');
            global::App.Ribbon.DashboardControl.ႨႤ<global::DevComponents.Editors.DoubleInput>(beeDoubleInput2, 0.0, 659, 745);
            global::DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput2 = new global::DevComponents.Editors.DateTimeAdv.DateTimeInput();
            brameDor.Resources.Forms.Ribbon.RibbonNew.ႠႨ<global::System.Windows.Forms.Control>(dateTimeInput2, 100, 345, 'ŉ');
            brameDor.Resources.UserControls.DataManager.ႠႨ<global::DevComponents.Editors.DateTimeAdv.DateTimeInput>(dateTimeInput2, (global::DevComponents.Editors.eDateTimePickerFormat)0, 45, '\u0016');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴜ<global::DevComponents.Editors.DateTimeAdv.DateTimeInput, string>(dateTimeInput2, global::App.Ribbon.ResourceLookup.ႷႥ('0', 144711693, null, 7), 'Ώ', 'ϰ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.ႷႰ<global::DevComponents.Editors.VisualControlBase>(dateTimeInput2, (global::DevComponents.Editors.eHorizontalAlignment)2, 661, 689);
            global::App.Ribbon.ColorTableSource.ႷႠ<global::DevComponents.Editors.DateTimeAdv.DateTimeInput>(dateTimeInput2, (global::DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility)1, 467, 437);
            controlContainerItem4.Control = beeDoubleInput2;
            controlContainerItem5.Control = dateTimeInput2;
            itemContainer23.SubItems.Add(controlContainerItem4);
            itemContainer23.SubItems.Add(controlContainerItem5);
            itemContainer17.SubItems.Add(itemContainer19);
            itemContainer17.SubItems.Add(itemContainer23);
            itemContainer.SubItems.Add(itemContainer17);
            // The same objects just added to the layout are stored here by reference. Changes made
            // through SpreadInput therefore act on the controls shown in the third column.
            this.SpreadInput.MaxPriceInput = beeDoubleInput2;
            this.SpreadInput.EndDateInput = dateTimeInput2;
            this.SpreadInput.ChartItem = controlContainerItem4;
            this.SpreadInput.FooterItem = controlContainerItem5;
            // Value is set to 0.0 before ClearOptionEvaluator is subscribed, so this assignment
            // cannot call it. Swapping the two lines could run the handler during setup.
            beeDoubleInput2.Value = 0.0;
            beeDoubleInput2.ValueChanged += new global::System.EventHandler(this.ClearOptionEvaluator);
            // Changes to the end date go to ReloadOptionEvaluator, while changes to the start date
            // go to RefreshOptionEvaluator. The two numeric inputs likewise use separate handlers:
            // ResetOptionEvaluator and ClearOptionEvaluator.
            dateTimeInput2.ValueChanged += new global::System.EventHandler(this.ReloadOptionEvaluator);
            // The layout root joins the first bar only now, with all three columns filled, and the
            // bar then joins the tab's panel.
            ribbonBar.Items.Add(itemContainer);
            ribbonTabItem.Panel.Controls.Add(ribbonBar);
            global::DevComponents.DotNetBar.RibbonBar ribbonBar2 = new global::DevComponents.DotNetBar.RibbonBar();
            ribbonBar2.LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(29, 6, 182111296, null);
            ribbonBar2.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.ႭႥ();
            ribbonBar2.ItemSpacing = 4;
            global::App.Ribbon.MainRibbonForm.ButtonHolder buttonHolder = new global::App.Ribbon.MainRibbonForm.ButtonHolder();
            buttonHolder.Form = this;
            global::DevComponents.DotNetBar.ItemContainer itemContainer25 = new global::DevComponents.DotNetBar.ItemContainer();
            itemContainer25.ItemSpacing = 4;
            // All three buttons use eImagePosition.Top, so each image is drawn above its caption.
            global::DevComponents.DotNetBar.ButtonItem buttonItem = new global::DevComponents.DotNetBar.ButtonItem();
            buttonItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.ႠႳ();
            buttonItem.ImagePosition = global::DevComponents.DotNetBar.eImagePosition.Top;
            buttonHolder.Button = buttonItem;
            global::DevComponents.DotNetBar.ButtonItem buttonItem3 = new global::DevComponents.DotNetBar.ButtonItem();
            buttonItem3.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.ႭႤ();
            buttonItem3.ImagePosition = global::DevComponents.DotNetBar.eImagePosition.Top;
            global::DevComponents.DotNetBar.ButtonItem buttonItem5 = new global::DevComponents.DotNetBar.ButtonItem();
            buttonItem5.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.ႭႰ();
            buttonItem5.ImagePosition = global::DevComponents.DotNetBar.eImagePosition.Top;
            // Click handlers are attached and the buttons are added to itemContainer25 before any
            // image is loaded. The images are then set on those same button objects.
            buttonHolder.Button.Click += new global::System.EventHandler(buttonHolder.OnCrosshairClick);
            buttonItem3.Click += new global::System.EventHandler(this.ConfigureOptionChartImages);
            buttonItem5.Click += new global::System.EventHandler(this.ConfigureOptionOverSpread);
            itemContainer25.SubItems.Add(buttonHolder.Button);
            itemContainer25.SubItems.Add(buttonItem3);
            itemContainer25.SubItems.Add(buttonItem5);
            ribbonBar2.Items.Add(itemContainer25);
            buttonHolder.Button.Image = global::System.Drawing.Image.FromFile(global::System.IO.Path.Combine(enumerable as string, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(0, null, 826341459, 7L), brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45596812, null, 5)), true);
            // HoverImage is loaded the same way as Image, from a separate file, so each button
            // needs two image files present.
            buttonHolder.Button.HoverImage = global::System.Drawing.Image.FromFile(global::System.IO.Path.Combine(enumerable as string, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(7, null, 826341460, 0L), global::App.Ribbon.ResourceLookup.ႷႥ('C', 144713094, null, 6)), true);
            buttonItem3.Image = global::System.Drawing.Image.FromFile(global::System.IO.Path.Combine(enumerable as string, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(2, null, 826341457, 9L), global::App.Ribbon.FeedConnection.DecodeString(307719990, null, 4)), true);
            buttonItem3.HoverImage = global::System.Drawing.Image.FromFile(global::System.IO.Path.Combine(enumerable as string, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(1, null, 826341458, 1L), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(9, 4, 182110452, null)), true);
            buttonItem5.Image = global::System.Drawing.Image.FromFile(global::System.IO.Path.Combine(enumerable as string, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341463, 12L), global::App.Ribbon.ResourceLookup.ႷႥ('\u008D', 144713021, null, 7)), true);
            buttonItem5.HoverImage = global::System.Drawing.Image.FromFile(global::System.IO.Path.Combine(enumerable as string, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(6, null, 826341461, 9L), brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(2, 10, 2046529336, 3)), true);
            // The first button, read back through its holder, is stored as CalculateButton. The
            // other two buttons are not stored on SpreadInput.
            this.SpreadInput.CalculateButton = buttonHolder.Button;
            ribbonTabItem.Panel.Controls.Add(ribbonBar2);
            // Attaching comes last. The panel goes into the Controls of ribbonControl's ႷႥ member
            // first, and the tab into its Items on the next line, so the tab is attached with both
            // bars already in place.
            this.ribbonControl.ႷႥ.Controls.Add(ribbonTabItem.Panel);
            this.ribbonControl.ႷႥ.Items.Add(ribbonTabItem);
        }
    }
}
