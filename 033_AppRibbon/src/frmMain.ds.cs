/*
 * Builds one ribbon tab for the main form, holding three ribbon bars of labels, inputs and
 * buttons, and registers that tab with the form's ribbon control. The single method creates each
 * DotNetBar item, nests labels and hosted controls into horizontal rows, rows into vertical
 * columns and columns into bars, then adds each finished bar to the tab's panel. Along the way it
 * hands almost every control it creates to statusPanel2, the state shared with the rest of the
 * form, and wires clicks and selection changes to handlers on the form or on small holder objects.
 * Button icons are read from files under one base directory.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using galdaLio;
using brameDor.Resources.Forms.Ribbon;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Works top to bottom: shared setup, then the analysis bar (three label-and-combo rows,
        /// two value rows, two limit rows, two action buttons), then the optimization bar, then the
        /// parameters bar, and finally the tab is attached to the ribbon. Inside each bar the steps
        /// keep one order: create items, set their properties, nest children bottom-up, give
        /// references to statusPanel2, set initial values or handlers, and only then add the bar to
        /// the tab panel. An exception from an icon load stops the build before the tab reaches the
        /// ribbon at the end.
        /// </summary>
        private void BuildRibbonLayout4()
        {
            // Root folder for every icon path in this method; each icon path is this folder
            // combined with a subfolder name and a file name returned by string helpers. It is
            // computed once so all image loads below share the same root.
            string basePath = WatchlistSettingsPanel.GetBaseDirectory<AppDomain>(TextBuilder.GetCurrentDomain('ͫ', 871), 'ϣ', 905);
            // statusPanel2 gets this form as its owner first; every later statusPanel2 assignment
            // in this method fills one of its properties with a control created here.
            statusPanel2.Owner = this;

            // The tab's text and style are set through helper calls, and statusPanel2 keeps a
            // reference to the tab itself as StrategyTab.
            RibbonTabItem tab = new RibbonTabItem();
            RibbonWatchlist.SetItemText<BaseItem, string>(tab, RibbonIcebergStrategy3DAnalysis.GetTabText(), 1014, 'β');
            RibbonIcebergSearchSpecificStrategyConversion.SetItemStyle<BaseItem>(tab, eDotNetBarStyle.OfficeMobile2014, 'ʠ', 744);
            statusPanel2.StrategyTab = tab;
            // The panel is docked to fill and linked to the tab here, before any bar exists. Later
            // code reaches this same panel in two ways, through DashboardControl.GetPanel on the
            // tab and through tab.Panel, so the link must be made before the first bar is added.
            RibbonPanel tabPanel = new RibbonPanel();
            brameDor.Forms.Subviews.CtlSettingsSpeech.SetDock<Control>(tabPanel, DockStyle.Fill, 669, 673);
            DashboardControl.SetPanel<RibbonTabItem, RibbonPanel>(tab, tabPanel, 116, 125);
            // BuildRibbonBar receives the form, this tab, the icon root and three false flags, and
            // it runs before any of the three bars built in this method exist.
            BuildRibbonBar(this, tab, basePath, false, false, false);

            // The analysis bar gets a license key, a caption and an item spacing of 4 through
            // helper calls; the parameters bar further down sets the same three properties
            // directly in an object initializer.
            RibbonBar analysisBar = new RibbonBar();
            IcebergSettingsPanel2.SetLicenseKey<string, RibbonBar>(analysisBar, brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(6, 4, 182111298, null), 825, '̑');
            RibbonOverSpreadScanner.SetControlText<Control, string>(analysisBar, RibbonIcebergStrategy3DAnalysis.GetAnalysisBarText(), '"', 16);
            brameDor.Resources.Forms.Common.SetItemSpacing<RibbonBar>(analysisBar, 4, 508, 508);

            // Horizontal root of the analysis bar; it receives comboColumn, valueColumn and
            // limitColumn, which appear left to right in the order they are added.
            ItemContainer analysisContainer = new ItemContainer();
            brameDor.Resources.Forms.Aphorisms.SetItemSpacing<ItemContainer>(analysisContainer, 4, 'ʲ', 663);
            // The holder keeps the form and, below, the first two combos; its OnComboSelected and
            // OnComboChanged methods become their selection handlers.
            ComboBoxHolder comboHolder = new ComboBoxHolder();
            comboHolder.form = this;

            // Only the column is switched to vertical orientation, so its three rows stack on top
            // of each other, while each row keeps its default layout and shows its label and combo
            // side by side.
            ItemContainer comboColumn = new ItemContainer();
            brameDor.Resources.Forms.Aphorisms.SetItemSpacing<ItemContainer>(comboColumn, 4, 'ɧ', 578);
            RibbonIcebergPortfolio.SetLayoutOrientation<ItemContainer>(comboColumn, eOrientation.Vertical, 981, 'Σ');
            ItemContainer parameterRow = new ItemContainer();
            brameDor.Resources.Forms.Aphorisms.SetItemSpacing<ItemContainer>(parameterRow, 4, 'ț', 574);
            ItemContainer inputTypeRow = new ItemContainer();
            brameDor.Resources.Forms.Aphorisms.SetItemSpacing<ItemContainer>(inputTypeRow, 4, 'Έ', 941);
            ItemContainer outputRow = new ItemContainer();
            brameDor.Resources.Forms.Aphorisms.SetItemSpacing<ItemContainer>(outputRow, 4, 'ã', 198);

            // Every label in this bar is 80 wide and 28 high. The two alignment calls use one
            // helper, first with Far and then with Center; compare rangeLabel further down, which
            // pairs the same helper's Far call with a direct TextLineAlignment of Center.
            LabelItem parameterLabel = new LabelItem();
            RibbonWatchlist.SetItemText<BaseItem, string>(parameterLabel, RibbonIcebergStrategy3DAnalysis.GetParameterText(), 467, 'Ɨ');
            brameDor.frmConnectDataFeed.SetWidth<LabelItem>(parameterLabel, 80, 'y', 'e');
            brameDor.frmAccountsDetails.SetHeight<LabelItem>(parameterLabel, 28, 718, 693);
            RibbonIcebergStrategyFinder.SetTextAlignment<LabelItem>(parameterLabel, StringAlignment.Far, 297, 'Ĥ');
            RibbonIcebergStrategyFinder.SetTextAlignment<LabelItem>(parameterLabel, StringAlignment.Center, 452, 'Ǌ');

            LabelItem inputTypeLabel = new LabelItem();
            RibbonWatchlist.SetItemText<BaseItem, string>(inputTypeLabel, RibbonIcebergStrategy3DAnalysis.GetTypeText(), 1019, 'ο');
            brameDor.frmConnectDataFeed.SetWidth<LabelItem>(inputTypeLabel, 80, 'y', 'e');
            brameDor.frmAccountsDetails.SetHeight<LabelItem>(inputTypeLabel, 28, 443, 448);
            RibbonIcebergStrategyFinder.SetTextAlignment<LabelItem>(inputTypeLabel, StringAlignment.Far, 287, 'Ē');
            RibbonIcebergStrategyFinder.SetTextAlignment<LabelItem>(inputTypeLabel, StringAlignment.Center, 714, '˄');

            LabelItem outputLabel = new LabelItem();
            RibbonWatchlist.SetItemText<BaseItem, string>(outputLabel, RibbonIcebergStrategy3DAnalysis.GetOutputText(), 913, 'ϕ');
            brameDor.frmConnectDataFeed.SetWidth<LabelItem>(outputLabel, 80, 'Ȉ', 'Ȕ');
            brameDor.frmAccountsDetails.SetHeight<LabelItem>(outputLabel, 28, 122, 1);
            RibbonIcebergStrategyFinder.SetTextAlignment<LabelItem>(outputLabel, StringAlignment.Far, 10, '\u0007');
            RibbonIcebergStrategyFinder.SetTextAlignment<LabelItem>(outputLabel, StringAlignment.Center, 357, 'ū');

            // Each combo is 150 wide with a 150-wide drop-down; DropDownList style lets the user
            // pick only listed entries, never type free text.
            ComboBoxItem primaryCombo = new ComboBoxItem();
            SuperGridPanel.SetComboWidth<ComboBoxItem>(primaryCombo, 150, 922, 953);
            RibbonBroker.SetDropDownWidth<ComboBoxItem>(primaryCombo, 150, 698, 704);
            PowerSavingsPanel.SetDropDownStyle<ComboBoxItem>(primaryCombo, ComboBoxStyle.DropDownList, 'ȥ', 'Ȟ');
            comboHolder.primaryItem = primaryCombo;

            ComboBoxItem secondaryCombo = new ComboBoxItem();
            SuperGridPanel.SetComboWidth<ComboBoxItem>(secondaryCombo, 150, 860, 895);
            RibbonBroker.SetDropDownWidth<ComboBoxItem>(secondaryCombo, 150, 635, 513);
            PowerSavingsPanel.SetDropDownStyle<ComboBoxItem>(secondaryCombo, ComboBoxStyle.DropDownList, '\u0015', '.');
            comboHolder.secondaryItem = secondaryCombo;

            // Unlike the first two combos, this one is not stored in the holder and gets no
            // selection handler in this method; only statusPanel2 receives it.
            ComboBoxItem outputMeasureCombo = new ComboBoxItem();
            SuperGridPanel.SetComboWidth<ComboBoxItem>(outputMeasureCombo, 150, 677, 646);
            RibbonBroker.SetDropDownWidth<ComboBoxItem>(outputMeasureCombo, 150, 482, 408);
            PowerSavingsPanel.SetDropDownStyle<ComboBoxItem>(outputMeasureCombo, ComboBoxStyle.DropDownList, 'ĳ', 'Ĉ');

            // Sub-item order is display order: each row gets its label before its combo, the
            // column gets its rows in the order parameter, input type, output, and the finished
            // column then goes into analysisContainer.
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(parameterRow, 'u', 67), parameterLabel, 178, 233);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(inputTypeRow, '\r', 59), inputTypeLabel, 527, 596);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(outputRow, 'ĩ', 287), outputLabel, 670, 709);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(parameterRow, 'õ', 195), comboHolder.primaryItem, 777, 850);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(inputTypeRow, '͘', 878), comboHolder.secondaryItem, 973, 918);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(outputRow, 'ː', 742), outputMeasureCombo, 115, 40);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(comboColumn, '\u0084', 178), parameterRow, 8, 83);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(comboColumn, 'ǩ', 479), inputTypeRow, 869, 830);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(comboColumn, '̳', 773), outputRow, 551, 636);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(analysisContainer, 'ˡ', 727), comboColumn, 981, 910);

            // The three combos are given to statusPanel2, then each list is emptied and refilled
            // below, so the lists hold only the entries added in this method.
            statusPanel2.ParameterCombo = comboHolder.primaryItem;
            statusPanel2.InputTypeCombo = comboHolder.secondaryItem;
            statusPanel2.OutputMeasureCombo = outputMeasureCombo;
            brameDor.Resources.Forms.frmMain.GetItems<ComboBoxItem>(comboHolder.primaryItem, '̏', 858).Clear();
            brameDor.Resources.Forms.frmMain.GetItems<ComboBoxItem>(comboHolder.secondaryItem, 'ɠ', 565).Clear();
            brameDor.Resources.Forms.frmMain.GetItems<ComboBoxItem>(outputMeasureCombo, 'ʾ', 747).Clear();

            // Four entries come from string helpers; index 0 makes the first of them the starting
            // selection.
            brameDor.Resources.Forms.frmMain.GetItems<ComboBoxItem>(comboHolder.primaryItem, '\u0006', 83).Add(brameDor.Resources.Forms.frmUIPreview.DecodeString(8, null, 1354105857));
            brameDor.Resources.Forms.frmMain.GetItems<ComboBoxItem>(comboHolder.primaryItem, '\u0096', 195).Add(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(29, 2, 182110548, null));
            brameDor.Resources.Forms.frmMain.GetItems<ComboBoxItem>(comboHolder.primaryItem, '˹', 684).Add(ResourceLookup.DecodeString('»', 144711762, null, 5));
            brameDor.Resources.Forms.frmMain.GetItems<ComboBoxItem>(comboHolder.primaryItem, 'Χ', 1010).Add(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(11, 0, 182110566, null));
            ComboItemHelper.SetSelectedIndex<ComboBoxItem>(comboHolder.primaryItem, 0, 431, 472);

            // Same four-entry pattern for the second combo, but index 1 makes its second entry the
            // starting selection.
            brameDor.Resources.Forms.frmMain.GetItems<ComboBoxItem>(comboHolder.secondaryItem, 'ʛ', 718).Add(brameDor.Resources.Forms.frmUIPreview.DecodeString(2, null, 1354105867));
            brameDor.Resources.Forms.frmMain.GetItems<ComboBoxItem>(comboHolder.secondaryItem, 'Ɔ', 467).Add(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(28, 1, 182110551, null));
            brameDor.Resources.Forms.frmMain.GetItems<ComboBoxItem>(comboHolder.secondaryItem, 'Í', 152).Add(ResourceLookup.DecodeString('\u001A', 144711762, null, 5));
            brameDor.Resources.Forms.frmMain.GetItems<ComboBoxItem>(comboHolder.secondaryItem, '͌', 793).Add(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(1, 3, 182110565, null));
            ComboItemHelper.SetSelectedIndex<ComboBoxItem>(comboHolder.secondaryItem, 1, 717, 698);

            // Sorting enum values compares their underlying numbers, so the list follows ascending
            // numeric value and not declaration order; members valued 2, 0 and 5 would be listed
            // as 0, 2, 5.
            var measureTypes = brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.GetEnumValues<Type>(typeof(AnalysisMeasureType), 472, 411)
                .Cast<AnalysisMeasureType>()
                .OrderBy(type => type);
            foreach (AnalysisMeasureType measureType in measureTypes)
            {
                // Each entry pairs the display text for the measure with its integer value, so a
                // member valued 5 is stored together with 5.
                RibbonOverSpreadView.AddComboItem<string, ComboBoxItem>(outputMeasureCombo, RibbonIcebergStrategyComparison.GetMeasureTypeText(measureType, 'å', 128), (int)measureType, 'Ē', 267);
            }

            // Index 1 selects the second entry of the sorted list, the member with the
            // second-smallest value; in the 0, 2, 5 example that is the member valued 2.
            RibbonIcebergStrategyVolatilityIndex.SetSelectedIndex<ComboBoxItem>(outputMeasureCombo, 1, 1013, 960);
            // The handlers are attached only after the starting selections are set, so choosing
            // those defaults does not run OnComboSelected or OnComboChanged; attaching them
            // earlier would make those handlers run while the tab is still being built.
            RibbonIcebergStrategyFinderResults.AddSelectedIndexChanged<ComboBoxItem, EventHandler>(comboHolder.primaryItem, new EventHandler(comboHolder.OnComboSelected), 543, 598);
            RibbonIcebergStrategyFinderResults.AddSelectedIndexChanged<ComboBoxItem, EventHandler>(comboHolder.secondaryItem, new EventHandler(comboHolder.OnComboChanged), 213, 156);

            // Middle column of the analysis bar: two rows, each holding a label, a visible numeric
            // input and a hidden date input.
            ItemContainer valueColumn = new ItemContainer();
            brameDor.Resources.Forms.Aphorisms.SetItemSpacing<ItemContainer>(valueColumn, 4, 'ʀ', 677);
            RibbonIcebergPortfolio.SetLayoutOrientation<ItemContainer>(valueColumn, eOrientation.Vertical, 519, 'ɱ');
            ItemContainer firstValueRow = new ItemContainer();
            brameDor.Resources.Forms.Aphorisms.SetItemSpacing<ItemContainer>(firstValueRow, 4, '\u0088', 173);
            ItemContainer secondValueRow = new ItemContainer();
            brameDor.Resources.Forms.Aphorisms.SetItemSpacing<ItemContainer>(secondValueRow, 4, 'ʥ', 640);

            // Both labels in this column show the same value text.
            LabelItem firstValueLabel = new LabelItem();
            RibbonWatchlist.SetItemText<BaseItem, string>(firstValueLabel, RibbonIcebergStrategy3DAnalysis.GetValueText(), 173, 'é');
            brameDor.frmConnectDataFeed.SetWidth<LabelItem>(firstValueLabel, 80, 'ĸ', 'Ĥ');
            brameDor.frmAccountsDetails.SetHeight<LabelItem>(firstValueLabel, 28, 242, 137);
            RibbonIcebergStrategyFinder.SetTextAlignment<LabelItem>(firstValueLabel, StringAlignment.Far, 775, '̊');
            RibbonIcebergStrategyFinder.SetTextAlignment<LabelItem>(firstValueLabel, StringAlignment.Center, 696, 'ʶ');

            LabelItem secondValueLabel = new LabelItem();
            RibbonWatchlist.SetItemText<BaseItem, string>(secondValueLabel, RibbonIcebergStrategy3DAnalysis.GetValueText(), 70, '\u0002');
            brameDor.frmConnectDataFeed.SetWidth<LabelItem>(secondValueLabel, 80, '\u0006', '\u001A');
            brameDor.frmAccountsDetails.SetHeight<LabelItem>(secondValueLabel, 28, 763, 640);
            RibbonIcebergStrategyFinder.SetTextAlignment<LabelItem>(secondValueLabel, StringAlignment.Far, 494, 'ǣ');
            RibbonIcebergStrategyFinder.SetTextAlignment<LabelItem>(secondValueLabel, StringAlignment.Center, 943, 'Ρ');

            // Four hosts are created; endDateContainer and parameterContainer start hidden. They
            // are bound below to the two date inputs, while the two visible hosts hold the numeric
            // inputs, so each row starts out showing a number field.
            ControlContainerItem primaryInputContainer = new ControlContainerItem();
            ControlContainerItem thirdInputContainer = new ControlContainerItem();
            ControlContainerItem endDateContainer = new ControlContainerItem();
            brameDor.Resources.UserControls.DataManager.SetVisible<BaseItem>(endDateContainer, false, 450, 'ǹ');
            ControlContainerItem parameterContainer = new ControlContainerItem();
            brameDor.Resources.UserControls.DataManager.SetVisible<BaseItem>(parameterContainer, false, 547, 'Ș');

            // Numeric inputs are 120 wide, and the AfterDelay trigger raises value-changed after a
            // pause in editing rather than at every keystroke.
            beeDoubleInput primaryInput = new beeDoubleInput();
            RibbonNew.SetWidth<Control>(primaryInput, 120, 499, 'ǣ');
            RibbonIcebergStrategyVolatilityIndex.SetValueChangedTrigger<NumericInputBase>(primaryInput, eTriggerType.AfterDelay, 'ƨ', 499);
            beeDoubleInput minimumInput = new beeDoubleInput();
            RibbonNew.SetWidth<Control>(minimumInput, 120, 36, '4');
            RibbonIcebergStrategyVolatilityIndex.SetValueChangedTrigger<NumericInputBase>(minimumInput, eTriggerType.AfterDelay, 'ģ', 376);

            // Date inputs are 120 wide with Long format, a custom format string from a helper,
            // centered text and a disabled date selector; no starting value is given to them here.
            DateTimeInput startEstimateDate = new DateTimeInput();
            RibbonNew.SetWidth<Control>(startEstimateDate, 120, 566, 'Ȧ');
            brameDor.Resources.UserControls.DataManager.SetFormat<DateTimeInput>(startEstimateDate, eDateTimePickerFormat.Long, 759, 'ˌ');
            RibbonIcebergStrategyFinder.SetCustomFormat<DateTimeInput, string>(startEstimateDate, ResourceLookup.DecodeString('ë', 144711691, null, 1), '̓', 'ͬ');
            RibbonIcebergStrategyVegaInOut.SetInputAlignment<VisualControlBase>(startEstimateDate, eHorizontalAlignment.Center, 109, 73);
            ComboItemHelper.SetSelectorVisibility<DateTimeInput>(startEstimateDate, eDateTimeSelectorVisibility.Disabled, 487, 385);

            DateTimeInput minimumDate = new DateTimeInput();
            RibbonNew.SetWidth<Control>(minimumDate, 120, 751, '˿');
            brameDor.Resources.UserControls.DataManager.SetFormat<DateTimeInput>(minimumDate, eDateTimePickerFormat.Long, 921, '\u03A2');
            RibbonIcebergStrategyFinder.SetCustomFormat<DateTimeInput, string>(minimumDate, ResourceLookup.DecodeString('\u008E', 144711691, null, 1), 'ƥ', 'ǚ');
            RibbonIcebergStrategyVegaInOut.SetInputAlignment<VisualControlBase>(minimumDate, eHorizontalAlignment.Center, 790, 818);
            ComboItemHelper.SetSelectorVisibility<DateTimeInput>(minimumDate, eDateTimeSelectorVisibility.Disabled, 802, 836);

            // Bindings as the code makes them: primaryInputContainer hosts primaryInput,
            // thirdInputContainer hosts minimumInput, endDateContainer hosts startEstimateDate and
            // parameterContainer hosts minimumDate.
            global::App.Ribbon.SettingsPanel.SetContainerControl<Control, ControlContainerItem>(primaryInputContainer, primaryInput, 204, '\u0083');
            global::App.Ribbon.SettingsPanel.SetContainerControl<Control, ControlContainerItem>(thirdInputContainer, minimumInput, 932, 'ϫ');
            global::App.Ribbon.SettingsPanel.SetContainerControl<Control, ControlContainerItem>(endDateContainer, startEstimateDate, 175, 'à');
            global::App.Ribbon.SettingsPanel.SetContainerControl<Control, ControlContainerItem>(parameterContainer, minimumDate, 394, 'ǅ');

            // First row ends up as label, primaryInput host, hidden startEstimateDate host; second
            // row as label, minimumInput host, hidden minimumDate host. Both rows then stack in
            // valueColumn, which goes into analysisContainer after the combo column.
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(firstValueRow, '`', 86), firstValueLabel, 461, 406);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(secondValueRow, 'ʱ', 647), secondValueLabel, 954, 993);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(firstValueRow, 'ȧ', 529), primaryInputContainer, 738, 697);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(secondValueRow, 'Ε', 931), thirdInputContainer, 1009, 938);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(firstValueRow, 'Ø', 238), endDateContainer, 361, 306);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(secondValueRow, 'ʷ', 641), parameterContainer, 651, 720);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(valueColumn, '˩', 735), firstValueRow, 925, 966);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(valueColumn, 'ļ', 266), secondValueRow, 887, 812);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(analysisContainer, '̴', 770), valueColumn, 798, 837);

            // All four inputs and all four hosts go to statusPanel2, including the hidden ones,
            // and then both numeric inputs start at 0.
            statusPanel2.PrimaryInput = primaryInput;
            statusPanel2.MinimumInput = minimumInput;
            statusPanel2.StartEstimateDate = startEstimateDate;
            statusPanel2.MinimumDate = minimumDate;
            statusPanel2.PrimaryInputContainer = primaryInputContainer;
            statusPanel2.ThirdInputContainer = thirdInputContainer;
            statusPanel2.EndDateContainer = endDateContainer;
            statusPanel2.ParameterContainer = parameterContainer;
            RibbonBroker.SetValue<DoubleInput>(primaryInput, 0d, 907, 'Ϭ');
            RibbonBroker.SetValue<DoubleInput>(minimumInput, 0d, 221, 'º');

            // Right-hand column of the analysis bar, built the same way as valueColumn: two rows
            // of label, visible numeric host and hidden date host.
            ItemContainer limitColumn = new ItemContainer();
            brameDor.Resources.Forms.Aphorisms.SetItemSpacing<ItemContainer>(limitColumn, 4, 'ɶ', 595);
            RibbonIcebergPortfolio.SetLayoutOrientation<ItemContainer>(limitColumn, eOrientation.Vertical, 905, 'Ͽ');
            ItemContainer firstLimitRow = new ItemContainer();
            brameDor.Resources.Forms.Aphorisms.SetItemSpacing<ItemContainer>(firstLimitRow, 4, '˴', 721);
            ItemContainer secondLimitRow = new ItemContainer();
            brameDor.Resources.Forms.Aphorisms.SetItemSpacing<ItemContainer>(secondLimitRow, 4, '\u001A', 63);

            LabelItem firstLimitLabel = new LabelItem();
            RibbonWatchlist.SetItemText<BaseItem, string>(firstLimitLabel, RibbonIcebergStrategy3DAnalysis.GetLimitText(), 190, 'ú');
            brameDor.frmConnectDataFeed.SetWidth<LabelItem>(firstLimitLabel, 80, 'Ʊ', 'ƭ');
            brameDor.frmAccountsDetails.SetHeight<LabelItem>(firstLimitLabel, 28, 394, 497);
            RibbonIcebergStrategyFinder.SetTextAlignment<LabelItem>(firstLimitLabel, StringAlignment.Far, 844, '́');
            RibbonIcebergStrategyFinder.SetTextAlignment<LabelItem>(firstLimitLabel, StringAlignment.Center, 1008, 'Ͼ');

            LabelItem secondLimitLabel = new LabelItem();
            RibbonWatchlist.SetItemText<BaseItem, string>(secondLimitLabel, RibbonIcebergStrategy3DAnalysis.GetLimitText(), 918, 'ϒ');
            brameDor.frmConnectDataFeed.SetWidth<LabelItem>(secondLimitLabel, 80, 'ͥ', '\u0379');
            brameDor.frmAccountsDetails.SetHeight<LabelItem>(secondLimitLabel, 28, 117, 14);
            RibbonIcebergStrategyFinder.SetTextAlignment<LabelItem>(secondLimitLabel, StringAlignment.Far, 588, 'Ɂ');
            RibbonIcebergStrategyFinder.SetTextAlignment<LabelItem>(secondLimitLabel, StringAlignment.Center, 99, 'm');

            // outputContainer and rangeContainer start hidden; the binding below puts the date
            // inputs in them.
            ControlContainerItem secondaryInputContainer = new ControlContainerItem();
            ControlContainerItem startDateContainer = new ControlContainerItem();
            ControlContainerItem outputContainer = new ControlContainerItem();
            brameDor.Resources.UserControls.DataManager.SetVisible<BaseItem>(outputContainer, false, 857, '͢');
            ControlContainerItem rangeContainer = new ControlContainerItem();
            brameDor.Resources.UserControls.DataManager.SetVisible<BaseItem>(rangeContainer, false, 1012, 'Ϗ');

            // Same width and AfterDelay trigger as the numeric inputs in the middle column.
            beeDoubleInput secondaryInput = new beeDoubleInput();
            RibbonNew.SetWidth<Control>(secondaryInput, 120, 908, 'Μ');
            RibbonIcebergStrategyVolatilityIndex.SetValueChangedTrigger<NumericInputBase>(secondaryInput, eTriggerType.AfterDelay, 'ɳ', 552);
            beeDoubleInput maximumInput = new beeDoubleInput();
            RibbonNew.SetWidth<Control>(maximumInput, 120, 1010, 'Ϣ');
            RibbonIcebergStrategyVolatilityIndex.SetValueChangedTrigger<NumericInputBase>(maximumInput, eTriggerType.AfterDelay, 'ĉ', 338);

            // Same setup as the earlier date inputs, except that the custom format strings come
            // from helper calls with different arguments.
            DateTimeInput endEstimateDate = new DateTimeInput();
            RibbonNew.SetWidth<Control>(endEstimateDate, 120, 453, 'Ǖ');
            brameDor.Resources.UserControls.DataManager.SetFormat<DateTimeInput>(endEstimateDate, eDateTimePickerFormat.Long, 564, 'ȏ');
            RibbonIcebergStrategyFinder.SetCustomFormat<DateTimeInput, string>(endEstimateDate, ResourceLookup.DecodeString('«', 144711690, null, 0), 'ȉ', 'ɶ');
            RibbonIcebergStrategyVegaInOut.SetInputAlignment<VisualControlBase>(endEstimateDate, eHorizontalAlignment.Center, 425, 397);
            ComboItemHelper.SetSelectorVisibility<DateTimeInput>(endEstimateDate, eDateTimeSelectorVisibility.Disabled, 492, 394);

            DateTimeInput maximumDate = new DateTimeInput();
            RibbonNew.SetWidth<Control>(maximumDate, 120, 844, '͜');
            brameDor.Resources.UserControls.DataManager.SetFormat<DateTimeInput>(maximumDate, eDateTimePickerFormat.Long, 31, '$');
            RibbonIcebergStrategyFinder.SetCustomFormat<DateTimeInput, string>(maximumDate, ResourceLookup.DecodeString('´', 144711682, null, 8), 'ϼ', '\u0383');
            RibbonIcebergStrategyVegaInOut.SetInputAlignment<VisualControlBase>(maximumDate, eHorizontalAlignment.Center, 155, 191);
            ComboItemHelper.SetSelectorVisibility<DateTimeInput>(maximumDate, eDateTimeSelectorVisibility.Disabled, 927, 1017);

            // Bindings as the code makes them: secondaryInputContainer hosts secondaryInput,
            // startDateContainer hosts maximumInput (a numeric input), outputContainer hosts
            // endEstimateDate and rangeContainer hosts maximumDate.
            global::App.Ribbon.SettingsPanel.SetContainerControl<Control, ControlContainerItem>(secondaryInputContainer, secondaryInput, 31, 'P');
            global::App.Ribbon.SettingsPanel.SetContainerControl<Control, ControlContainerItem>(startDateContainer, maximumInput, 430, 'ǡ');
            global::App.Ribbon.SettingsPanel.SetContainerControl<Control, ControlContainerItem>(outputContainer, endEstimateDate, 25, 'V');
            global::App.Ribbon.SettingsPanel.SetContainerControl<Control, ControlContainerItem>(rangeContainer, maximumDate, 977, 'Ξ');

            // First limit row: label, secondaryInput host, hidden endEstimateDate host; second
            // limit row: label, maximumInput host, hidden maximumDate host. limitColumn becomes
            // the third child of analysisContainer.
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(firstLimitRow, '̥', 787), firstLimitLabel, 205, 150);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(secondLimitRow, '˯', 729), secondLimitLabel, 620, 567);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(firstLimitRow, 'ˊ', 764), secondaryInputContainer, 99, 56);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(secondLimitRow, 'š', 343), startDateContainer, 86, 13);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(firstLimitRow, '7', 1), outputContainer, 343, 268);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(secondLimitRow, 'ǆ', 496), rangeContainer, 523, 592);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(limitColumn, '\t', 63), firstLimitRow, 636, 551);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(limitColumn, 'u', 67), secondLimitRow, 277, 334);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(analysisContainer, 'ϭ', 987), limitColumn, 217, 130);

            // References go to statusPanel2 before the two numeric inputs are given their starting
            // value of 0, the same order used for the middle column.
            statusPanel2.SecondaryInput = secondaryInput;
            statusPanel2.MaximumInput = maximumInput;
            statusPanel2.EndEstimateDate = endEstimateDate;
            statusPanel2.MaximumDate = maximumDate;
            statusPanel2.SecondaryInputContainer = secondaryInputContainer;
            statusPanel2.StartDateContainer = startDateContainer;
            statusPanel2.OutputContainer = outputContainer;
            statusPanel2.RangeContainer = rangeContainer;
            RibbonBroker.SetValue<DoubleInput>(secondaryInput, 0d, 828, '͛');
            RibbonBroker.SetValue<DoubleInput>(maximumInput, 0d, 569, 'ɞ');

            // analysisContainer joins the bar only after all three of its columns are complete.
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(Program.GetSubItems<RibbonBar>(analysisBar, '̈', 837), analysisContainer, 66, 25);

            // The action column keeps its default orientation, so the apply and initialize buttons
            // sit side by side; Top image position places each icon above its caption.
            ItemContainer actionColumn = new ItemContainer();
            brameDor.Resources.Forms.Aphorisms.SetItemSpacing<ItemContainer>(actionColumn, 4, 'ſ', 346);
            ButtonItem applyButton = new ButtonItem();
            RibbonWatchlist.SetItemText<BaseItem, string>(applyButton, RibbonIcebergStrategy3DAnalysis.GetApplyButtonText(), 330, 'Ď');
            PowerSavingsPanel.SetImagePosition<ButtonItem>(applyButton, eImagePosition.Top, 558, 'ȍ');
            ButtonItem initializeButton = new ButtonItem();
            RibbonWatchlist.SetItemText<BaseItem, string>(initializeButton, RibbonIcebergStrategy3DAnalysis.GetInitializeButtonText(), 354, 'Ħ');
            PowerSavingsPanel.SetImagePosition<ButtonItem>(initializeButton, eImagePosition.Top, 398, 'ƭ');
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(actionColumn, 'Ƹ', 398), applyButton, 689, 746);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(actionColumn, 'g', 81), initializeButton, 887, 812);
            RibbonFile.AddItem<SubItemsCollection, BaseItem>(Program.GetSubItems<RibbonBar>(analysisBar, 'ǋ', 390), actionColumn, 92, 7);

            // Each action button gets a normal and a hover image, loaded through a helper from a
            // path of the icon root, a subfolder and a file name.
            OrderConfirmationPanel.SetButtonImage<Image, ButtonItem>(applyButton, RibbonIcebergStrategyVolatilitySmile.LoadImage<string>(brameDor.Properties.Resources.CombinePath<string, string, string>(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(2, null, 826341457, 4L), RibbonIcebergPortfolio.DecodeString(45596785, null, 8), 634, 564), true, 362, 335), 652, '˒');
            RibbonIcebergStrategyTrades.SetHoverImage<ButtonItem, Image>(applyButton, RibbonIcebergStrategyVolatilitySmile.LoadImage<string>(brameDor.Properties.Resources.CombinePath<string, string, string>(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(0, null, 826341459, 11L), RibbonChart.DecodeString(8, 1596270506, 10), 283, 341), true, 266, 303), 812, '̪');
            OrderConfirmationPanel.SetButtonImage<Image, ButtonItem>(initializeButton, RibbonIcebergStrategyVolatilitySmile.LoadImage<string>(brameDor.Properties.Resources.CombinePath<string, string, string>(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(0, null, 826341459, 12L), OrderConfirmationPanel.DecodeString(1955390159, 7, 10L, 31), 894, 816), true, 990, 1019), 382, 'Ġ');
            RibbonIcebergStrategyTrades.SetHoverImage<ButtonItem, Image>(initializeButton, RibbonIcebergStrategyVolatilitySmile.LoadImage<string>(brameDor.Properties.Resources.CombinePath<string, string, string>(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(4, null, 826341463, 7L), FeedConnection.DecodeString(307718310, null, 1), 563, 637), true, 151, 178), 953, 'ο');

            // Apply runs ApplyStrategySettings and Initialize runs InitializeStrategyComboBoxes,
            // both on this form; the bar is then added to the panel linked to the tab at the
            // start.
            brameDor.frmConnectDataFeed.AddClickHandler<BaseItem, EventHandler>(applyButton, new EventHandler(ApplyStrategySettings), 'Ϡ', 'ϳ');
            brameDor.frmConnectDataFeed.AddClickHandler<BaseItem, EventHandler>(initializeButton, new EventHandler(InitializeStrategyComboBoxes), '̜', '̏');
            RibbonChart.GetControls<Control>(DashboardControl.GetPanel<RibbonTabItem>(tab, 419, 'Ơ'), 939, 952).Add(analysisBar);

            // The optimization bar starts with the same license key, caption and spacing settings;
            // from here on, the method sets properties directly instead of through helpers.
            RibbonBar optimizationBar = new RibbonBar();
            IcebergSettingsPanel2.SetLicenseKey<string, RibbonBar>(optimizationBar, brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(18, 0, 182111302, null), 901, 'έ');
            RibbonOverSpreadScanner.SetControlText<Control, string>(optimizationBar, RibbonIcebergStrategy3DAnalysis.GetOptimizationBarText(), 'ϱ', 963);
            brameDor.Resources.Forms.Common.SetItemSpacing<RibbonBar>(optimizationBar, 4, 837, 837);

            ItemContainer optimizationContainer = new ItemContainer();
            brameDor.Resources.Forms.Aphorisms.SetItemSpacing<ItemContainer>(optimizationContainer, 4, 'ɱ', 596);
            ItemContainer optimizationColumn = new ItemContainer();
            brameDor.Resources.Forms.Aphorisms.SetItemSpacing<ItemContainer>(optimizationColumn, 4, 'Ǡ', 453);
            RibbonIcebergPortfolio.SetLayoutOrientation<ItemContainer>(optimizationColumn, eOrientation.Vertical, 201, '¿');
            ItemContainer stepRow = new ItemContainer();
            brameDor.Resources.Forms.Aphorisms.SetItemSpacing<ItemContainer>(stepRow, 4, 'ˑ', 756);
            ItemContainer rangeRow = new ItemContainer();
            brameDor.Resources.Forms.Aphorisms.SetItemSpacing<ItemContainer>(rangeRow, 4, '͍', 872);

            // These labels reuse the parameter and type texts of the analysis bar but are 120 wide
            // instead of 80.
            LabelItem stepLabel = new LabelItem();
            RibbonWatchlist.SetItemText<BaseItem, string>(stepLabel, RibbonIcebergStrategy3DAnalysis.GetParameterText(), 398, 'Ǌ');
            brameDor.frmConnectDataFeed.SetWidth<LabelItem>(stepLabel, 120, '"', '>');
            brameDor.frmAccountsDetails.SetHeight<LabelItem>(stepLabel, 28, 409, 482);
            RibbonIcebergStrategyFinder.SetTextAlignment<LabelItem>(stepLabel, StringAlignment.Far, 725, '˘');
            RibbonIcebergStrategyFinder.SetTextAlignment<LabelItem>(stepLabel, StringAlignment.Center, 968, 'φ');

            LabelItem rangeLabel = new LabelItem();
            RibbonWatchlist.SetItemText<BaseItem, string>(rangeLabel, RibbonIcebergStrategy3DAnalysis.GetTypeText(), 421, 'ǡ');
            brameDor.frmConnectDataFeed.SetWidth<LabelItem>(rangeLabel, 120, 'γ', 'ί');
            brameDor.frmAccountsDetails.SetHeight<LabelItem>(rangeLabel, 28, 479, 420);
            RibbonIcebergStrategyFinder.SetTextAlignment<LabelItem>(rangeLabel, StringAlignment.Far, 36, ')');
            // Together with the Far call above, this leaves the label right-aligned and vertically
            // centered in its 28-pixel height.
            rangeLabel.TextLineAlignment = StringAlignment.Center;

            // settingsContainer and analysisInputContainer are visible and will host numeric
            // inputs; chartContainer and toolbarContainer start hidden and will host the date
            // inputs.
            ControlContainerItem settingsContainer = new ControlContainerItem();
            ControlContainerItem analysisInputContainer = new ControlContainerItem();
            ControlContainerItem chartContainer = new ControlContainerItem();
            chartContainer.Visible = false;
            ControlContainerItem toolbarContainer = new ControlContainerItem();
            toolbarContainer.Visible = false;

            beeDoubleInput extraInput = new beeDoubleInput() { Width = 120 };
            extraInput.ValueChangedTrigger = eTriggerType.AfterDelay;
            beeDoubleInput tertiaryInput = new beeDoubleInput() { Width = 120 };
            tertiaryInput.ValueChangedTrigger = eTriggerType.AfterDelay;

            // AllowEmptyState false means this input always holds a date. DateTime.Now.Date is
            // today in local time with the clock part dropped, so a build at 15:30 sets today's
            // date at 00:00. Both optimization dates get this starting value, unlike the four date
            // inputs of the analysis bar.
            DateTimeInput optimizationStartDate = new DateTimeInput() { Width = 120, Format = eDateTimePickerFormat.Long, CustomFormat = ResourceLookup.DecodeString('D', 144711691, null, 1) };
            optimizationStartDate.InputHorizontalAlignment = eHorizontalAlignment.Center;
            optimizationStartDate.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Disabled;
            optimizationStartDate.AllowEmptyState = false;
            optimizationStartDate.Value = DateTime.Now.Date;

            DateTimeInput optimizationEndDate = new DateTimeInput() { Width = 120, Format = eDateTimePickerFormat.Long, CustomFormat = ResourceLookup.DecodeString('\u00A0', 144711693, null, 7) };
            optimizationEndDate.InputHorizontalAlignment = eHorizontalAlignment.Center;
            optimizationEndDate.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Disabled;
            optimizationEndDate.AllowEmptyState = false;
            optimizationEndDate.Value = DateTime.Now.Date;

            // Bindings: extraInput in settingsContainer, tertiaryInput in analysisInputContainer,
            // the start date in chartContainer and the end date in toolbarContainer.
            settingsContainer.Control = extraInput;
            analysisInputContainer.Control = tertiaryInput;
            chartContainer.Control = optimizationStartDate;
            toolbarContainer.Control = optimizationEndDate;

            // Rows are filled label first, then the visible numeric host, then the hidden date
            // host, and are stacked stepRow over rangeRow.
            stepRow.SubItems.Add(stepLabel);
            rangeRow.SubItems.Add(rangeLabel);
            stepRow.SubItems.Add(settingsContainer);
            rangeRow.SubItems.Add(analysisInputContainer);
            stepRow.SubItems.Add(chartContainer);
            rangeRow.SubItems.Add(toolbarContainer);
            optimizationColumn.SubItems.Add(stepRow);
            optimizationColumn.SubItems.Add(rangeRow);
            optimizationContainer.SubItems.Add(optimizationColumn);

            // statusPanel2 also gets the two labels here, along with the inputs and all four
            // hosts.
            statusPanel2.ExtraInput = extraInput;
            statusPanel2.TertiaryInput = tertiaryInput;
            statusPanel2.OptimizationStartDate = optimizationStartDate;
            statusPanel2.OptimizationEndDate = optimizationEndDate;
            statusPanel2.StepLabel = stepLabel;
            statusPanel2.RangeLabel = rangeLabel;
            statusPanel2.SettingsContainer = settingsContainer;
            statusPanel2.AnalysisContainer = analysisInputContainer;
            statusPanel2.ChartContainer = chartContainer;
            statusPanel2.ToolbarContainer = toolbarContainer;
            optimizationBar.Items.Add(optimizationContainer);

            // The holder gets the form as owner and keeps the button; its OnToolClick method
            // handles the button's clicks.
            ButtonHolder2 standardHolder = new ButtonHolder2();
            standardHolder.Owner = this;
            ItemContainer standardContainer = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem standardButton = new ButtonItem();
            standardButton.Text = RibbonIcebergStrategy3DAnalysis.GetStandardButtonText();
            standardButton.ImagePosition = eImagePosition.Top;
            standardHolder.ToolButton = standardButton;
            standardContainer.SubItems.Add(standardHolder.ToolButton);
            optimizationBar.Items.Add(standardContainer);
            // Image.FromFile with true uses the color management embedded in the file; it throws
            // if the file is missing, and the file stays locked for as long as the loaded image is
            // in use.
            standardHolder.ToolButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(2, null, 826341457, 9L), OrderConfirmationPanel.DecodeString(1955390069, 4, 5L, 14)), true);
            standardHolder.ToolButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(0, null, 826341459, 6L), brameDor.Resources.Forms.frmMain_it.DecodeString(1083113046, 2, 0)), true);
            statusPanel2.StandardButton = standardHolder.ToolButton;
            standardHolder.ToolButton.Click += new EventHandler(standardHolder.OnToolClick);
            // Second bar on the tab panel, after analysisBar.
            tab.Panel.Controls.Add(optimizationBar);

            // The parameters bar sets its license key, caption and spacing of 4 in one
            // initializer.
            RibbonBar parametersBar = new RibbonBar() { LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(25, 4, 182111298, null), Text = RibbonIcebergStrategy3DAnalysis.GetParametersBarText(), ItemSpacing = 4 };

            // The holder gets the form as owner and stores the three parameter buttons as
            // PanButton, ZoomButton and RotateButton, in that order.
            MenuButtonHolder parameterHolder = new MenuButtonHolder();
            parameterHolder.Owner = this;
            ItemContainer parameterButtons = new ItemContainer() { ItemSpacing = 4 };

            ButtonItem parameterOneButton = new ButtonItem();
            parameterOneButton.Text = RibbonIcebergStrategy3DAnalysis.GetParameterOneButtonText();
            parameterOneButton.ImagePosition = eImagePosition.Top;
            parameterHolder.PanButton = parameterOneButton;

            ButtonItem parameterTwoButton = new ButtonItem();
            parameterTwoButton.Text = RibbonIcebergStrategy3DAnalysis.GetParameterTwoButtonText();
            parameterTwoButton.ImagePosition = eImagePosition.Top;
            parameterHolder.ZoomButton = parameterTwoButton;

            ButtonItem parameterThreeButton = new ButtonItem();
            parameterThreeButton.Text = RibbonIcebergStrategy3DAnalysis.GetParameterThreeButtonText();
            parameterThreeButton.ImagePosition = eImagePosition.Top;
            parameterHolder.RotateButton = parameterThreeButton;

            // Clicks as wired: the first button runs OnAnalysisClick, the second OnZoomClick and
            // the third OnPanClick, all on the holder.
            parameterHolder.PanButton.Click += new EventHandler(parameterHolder.OnAnalysisClick);
            parameterHolder.ZoomButton.Click += new EventHandler(parameterHolder.OnZoomClick);
            parameterHolder.RotateButton.Click += new EventHandler(parameterHolder.OnPanClick);
            parameterButtons.SubItems.Add(parameterHolder.PanButton);
            parameterButtons.SubItems.Add(parameterHolder.ZoomButton);
            parameterButtons.SubItems.Add(parameterHolder.RotateButton);
            parametersBar.Items.Add(parameterButtons);

            // Each parameter button gets a normal and a hover icon from files under the icon root.
            parameterHolder.PanButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(1, null, 826341458, 4L), RibbonChart.DecodeString(0, 1596270516, 10)), true);
            parameterHolder.PanButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(6, null, 826341461, 9L), RibbonIcebergIVCompare.DecodeString(3, 7, 2046529232, 9)), true);
            parameterHolder.ZoomButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(0, null, 826341459, 1L), FeedConnection.DecodeString(307718275, null, 7)), true);
            parameterHolder.ZoomButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(4, null, 826341463, 5L), brameDor.Resources.Forms.frmUIPreview.DecodeString(5, null, 1354105891)), true);
            parameterHolder.RotateButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(5, null, 826341462, 12L), RibbonIcebergPortfolio.DecodeString(45596748, null, 0)), true);
            parameterHolder.RotateButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(8, null, 826341467, 14L), ResourceLookup.DecodeString('%', 144713194, null, 3)), true);

            // statusPanel2 receives the three parameter buttons through the holder's properties,
            // so they are the same instances wired above.
            statusPanel2.ParameterOneButton = parameterHolder.PanButton;
            statusPanel2.ParameterTwoButton = parameterHolder.ZoomButton;
            statusPanel2.ParameterThreeButton = parameterHolder.RotateButton;

            // Display order follows the Add calls, not creation order: volatility, then export,
            // then triggers.
            ItemContainer strategyButtons = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem volatilityButton = new ButtonItem();
            volatilityButton.Text = RibbonIcebergStrategy3DAnalysis.GetVolatilityButtonText();
            volatilityButton.ImagePosition = eImagePosition.Top;
            ButtonItem triggersButton = new ButtonItem();
            triggersButton.Text = RibbonIcebergStrategy3DAnalysis.GetTriggersButtonText();
            triggersButton.ImagePosition = eImagePosition.Top;
            ButtonItem exportButton = new ButtonItem();
            exportButton.Text = RibbonIcebergStrategy3DAnalysis.GetExportButtonText();
            exportButton.ImagePosition = eImagePosition.Top;
            strategyButtons.SubItems.Add(volatilityButton);
            strategyButtons.SubItems.Add(exportButton);
            strategyButtons.SubItems.Add(triggersButton);
            parametersBar.Items.Add(strategyButtons);

            volatilityButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(0, null, 826341459, 0L), brameDor.Resources.Forms.frmMain_it.DecodeString(1083113366, 6, 6)), true);
            volatilityButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(7, null, 826341460, 4L), brameDor.Resources.Forms.frmUIPreview.DecodeString(7, null, 1354105902)), true);
            triggersButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(2, null, 826341457, 15L), FeedConnection.DecodeString(307719991, null, 5)), true);
            triggersButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(2, null, 826341457, 13L), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(4, 7, 182110455, null)), true);
            exportButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(4, null, 826341463, 8L), OrderConfirmationPanel.DecodeString(1955390816, 3, 15L, 27)), true);
            exportButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(7, null, 826341460, 4L), FeedConnection.DecodeString(307720011, null, 4)), true);

            // These three buttons go straight to handlers on the form, with no holder object in
            // between.
            volatilityButton.Click += new EventHandler(ConfigureStrategyVolatility);
            triggersButton.Click += new EventHandler(NotifyStrategyTriggers);
            exportButton.Click += new EventHandler(ExportStrategyData);
            tab.Panel.Controls.Add(parametersBar);

            // Both visibility updates run only after every reference above has been given to
            // statusPanel2.
            statusPanel2.UpdateOptionPanelVisibility();
            statusPanel2.UpdateFuturesPanelVisibility();
            // The panel is added as a child control of the ribbon and the tab as a ribbon item;
            // these are separate registrations, tied together by the panel link made at the start
            // of the method.
            ribbonControl.Ribbon.Controls.Add(tab.Panel);
            ribbonControl.Ribbon.Items.Add(tab);
        }
    }
}
