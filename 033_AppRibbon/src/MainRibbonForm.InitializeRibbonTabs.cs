/*
 * Builds one ribbon tab and fills it with four ribbon bars: an action button, a time frame picker,
 * a contract leg picker and a three-row threshold picker. Each picker bar follows the same path:
 * create the bar, nest item containers in it, add a label and a combo box to each row, fill any
 * fixed option list, wire the event, then append the bar to the tab. Each interactive item is
 * handed to a small handler object whose back-reference is set to this form. References to the
 * tab, the button and five combo boxes are also stored on FilterPanelHost. The tab and its panel
 * join ribbonControl only in the last two statements.
 */
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Takes no input and returns nothing. All of its results are side effects on
		/// ribbonControl, on FilterPanelHost and on the handler objects it creates. Nothing here
		/// checks for an existing tab, so each call adds a new tab item to ribbonControl.Items.
		/// </summary>
		private void InitializeRibbonTabs()
		{
			// basePath is typed ICloneable but is cast to string each time it is used: once for
			// CreateRibbonBar and once as the first argument of each image path built for the
			// button. A value that is not a string makes those casts throw InvalidCastException; a
			// null value passes the cast as null.
			ICloneable basePath = brameDor.MainWindowWorkspace.Ⴍ<AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.Ⴍ(782, 842), 34, '$');
			RibbonTabItem ribbonTabItem = new RibbonTabItem();
			brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(ribbonTabItem, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႼႠ(), 'ɔ', 'ɘ');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႷႠ<BaseItem>(ribbonTabItem, eDotNetBarStyle.StyleManagerControlled, 227, 213);
			// The tab reference is stored before any bar is added. Anything reading
			// FilterPanelHost.StrategyTab while this method is still running sees a tab whose bars
			// are not yet in place.
			FilterPanelHost.StrategyTab = ribbonTabItem;
			RibbonPanel ribbonPanel = new RibbonPanel();
			brameDor.frmCalcoliRapidiCommissioni.Ⴗ<Control>(ribbonPanel, DockStyle.Fill, '͵', 839);
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႥႳ<RibbonTabItem, RibbonPanel>(ribbonTabItem, ribbonPanel, 86, 109);
			// CreateRibbonBar receives the form, the tab, the base path and three flags. It runs
			// before any of the four bars below is appended to the tab.
			CreateRibbonBar(this, ribbonTabItem, (string)basePath, true, false, false);

			// First bar: a single button inside one container. Every bar in this method opens with
			// the same three helper calls seen here: a caption-like string, a second string and
			// the value 4. The threshold bar passes the same arguments to the first of these
			// helpers as this bar does.
			RibbonBar actionsRibbonBar = new RibbonBar();
			brameDor.frmCalcoliRapidi.ႠႥ<string, RibbonBar>(actionsRibbonBar, brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288592, 0, null), 13, 'b');
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.Ⴃ<Control, string>(actionsRibbonBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႥႨ(), 956, 931);
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႠ<RibbonBar>(actionsRibbonBar, 4, 276, 381);
			// ButtonOwnerHolder holds the form and the button for OnHedgeClick, which is wired
			// below. Button is assigned before the following lines read it back through
			// buttonOwner.Button, so that assignment must stay ahead of them.
			ButtonOwnerHolder buttonOwner = new ButtonOwnerHolder();
			buttonOwner.MainForm = this;
			ItemContainer buttonContainer = new ItemContainer();
			brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႤ<ItemContainer>(buttonContainer, 4, 711, 644);
			ButtonItem buttonItem = new ButtonItem();
			brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(buttonItem, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႥႤ(), '·', '»');
			brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႳႷ<ButtonItem>(buttonItem, eImagePosition.Top, 'ǳ', 402);
			buttonOwner.Button = buttonItem;
			// The helper pair takes a SubItemsCollection obtained from a container together with
			// the child item. The threshold bar writes out the same parent-child step directly as
			// SubItems.Add. The button goes into buttonContainer first, and then buttonContainer
			// goes into the bar.
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(buttonContainer, 911, 'Ϩ'), buttonOwner.Button, 'Œ', 'ŗ');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(GenericCaller.FindRibbonItem<RibbonBar>(actionsRibbonBar, 232, 146), buttonContainer, '͢', 'ͧ');
			// ApplyButton receives the same object as buttonOwner.Button, so code using either
			// reference works on the same button, with the same images and the same click handler.
			FilterPanelHost.ApplyButton = buttonOwner.Button;
			// Two images are loaded from files whose paths FormatText builds from basePath plus
			// two further strings. Each image is then passed to the button through a different
			// helper. Both loads pass true as their second argument.
			BacktestGridView.ႣႭ<System.Drawing.Image, ButtonItem>(buttonOwner.Button, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>((string)basePath, WatchlistSettingsPanel.GetCachedString(8, null, typeof(ႥႠႨ), 1626914449), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775825845, 3L, 0), '4', 127), true, 747, 737), 530, 563);
			brameDor.frmConnectDataFeed.ႠႼ<ButtonItem, System.Drawing.Image>(buttonOwner.Button, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>((string)basePath, WatchlistSettingsPanel.GetCachedString(4, null, typeof(DockOwnerHolder), 1626914461), WatchlistSettingsPanel.GetCachedString(0, null, typeof(brameDor.Resources.Forms.FrmSettings), 1626913397), 'Ƀ', 520), true, 113, 123), 227, '\u0082');
			// The click handler is attached only after the button is placed and both images are
			// given to it.
			brameDor.FormGlobalLayout.ႠႥ<EventHandler, BaseItem>(buttonOwner.Button, new EventHandler(buttonOwner.OnHedgeClick), 141, 158);
			// The finished bar is appended to the collection that the helper chain returns for
			// ribbonTabItem. The next two bars are appended the same way, while the threshold bar
			// goes through ribbonTabItem.Panel.Controls. The order of these appends fixes the
			// order of the bars in that collection.
			brameDor.Resources.UserControls.Sidebar.chartSignal.Ⴅ<Control>(brameDor.Resources.UserControls.Sidebar.chartBacktest.ႳႣ<RibbonTabItem>(ribbonTabItem, 437, 453), 803, 851).Add(actionsRibbonBar);

			// Second bar: a vertical container holding a spacer, then a row with a label and the
			// time frame combo.
			RibbonBar timeFrameRibbonBar = new RibbonBar();
			brameDor.frmCalcoliRapidi.ႠႥ<string, RibbonBar>(timeFrameRibbonBar, brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288597, 5, null), 534, 'ɹ');
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.Ⴃ<Control, string>(timeFrameRibbonBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႥႰ(), 568, 551);
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႠ<RibbonBar>(timeFrameRibbonBar, 4, 534, 639);
			// PeriodicityPanelHandler gets this form now and the combo further down. Both are set
			// before its event is wired.
			PeriodicityPanelHandler periodicityHandler = new PeriodicityPanelHandler();
			periodicityHandler.StrategyForm = this;
			ItemContainer timeFrameContainer = new ItemContainer();
			brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႤ<ItemContainer>(timeFrameContainer, 4, 474, 409);
			brameDor.Resources.UserControls.DataManager.ႰႷ<ItemContainer>(timeFrameContainer, eOrientation.Vertical, 190, 232);
			ItemContainer timeFrameSpacer = new ItemContainer();
			brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႤ<ItemContainer>(timeFrameSpacer, 4, 230, 165);
			// The spacer is given a size of 0 by 28. The same 28 is passed for both picker labels
			// and is set as Height on each threshold label.
			brameDor.Resources.Forms.Aphorisms.ႳႨ<ItemContainer>(timeFrameSpacer, new System.Drawing.Size(0, 28), 850, '͖');
			ItemContainer timeFrameRow = new ItemContainer();
			brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႤ<ItemContainer>(timeFrameRow, 4, 496, 435);
			// The spacer is added before the row, so it comes first among the vertical container's
			// sub-items. The container itself is added to the bar only after both children are in
			// it.
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(timeFrameContainer, 854, '̱'), timeFrameSpacer, 'b', 'g');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(timeFrameContainer, 707, 'ʤ'), timeFrameRow, 'ɬ', 'ɩ');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(GenericCaller.FindRibbonItem<RibbonBar>(timeFrameRibbonBar, 535, 621), timeFrameContainer, 'ʬ', 'ʩ');
			LabelItem timeFrameLabel = new LabelItem();
			brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(timeFrameLabel, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႥႼ(), '˜', 'ː');
			// The label gets width 100, the value 28 and the alignments Far and Center. The
			// threshold labels set exactly these values directly as Width, Height, TextAlignment
			// and TextLineAlignment.
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ႤႼ<LabelItem>(timeFrameLabel, 100, 94, 27);
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႤ<LabelItem>(timeFrameLabel, 28, 523, 'ȱ');
			SoundSettingsPanel.SetLabelAlignment<LabelItem>(timeFrameLabel, StringAlignment.Far, 579, 'ɯ');
			brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႳႤ<LabelItem>(timeFrameLabel, StringAlignment.Center, 483, 475);
			ComboBoxItem timeFrameCombo = new ComboBoxItem();
			// The combo receives 100 through two helpers and the DropDownList style through a
			// third. The contract leg combo follows the same steps with 200.
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.ႠႭ<ComboBoxItem>(timeFrameCombo, 100, 898, 'ω');
			brameDor.Forms.Subviews.CtlSettingsMessages.ႠႷ<ComboBoxItem>(timeFrameCombo, 100, '͋', 819);
			SoundSettingsPanel.SetComboDropDownStyle<ComboBoxItem>(timeFrameCombo, ComboBoxStyle.DropDownList, 909, 931);
			// This assignment must come before the row is filled: the combo is added to the row
			// and to FilterPanelHost by reading periodicityHandler.TimeFrameItem back.
			periodicityHandler.TimeFrameItem = timeFrameCombo;
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(timeFrameRow, 351, 'ĸ'), timeFrameLabel, 'ʫ', 'ʮ');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(timeFrameRow, 756, 'ʓ'), periodicityHandler.TimeFrameItem, 'Ď', 'ċ');
			// The list is cleared and then filled with ten PeriodicityPair entries, in order: 1,
			// 5, 10, 15 and 30 minutes; 1, 2 and 4 hours; 1 day; and 1 month. The threshold bar
			// builds an identical list on its own, so a change to one list leaves the other
			// unchanged.
			brameDor.Resources.UserControls.DataManager.Ⴀ<ComboBoxItem>(periodicityHandler.TimeFrameItem, 'Ł', 273).Clear();
			brameDor.Resources.UserControls.DataManager.Ⴀ<ComboBoxItem>(periodicityHandler.TimeFrameItem, '͡', 817).Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 1));
			brameDor.Resources.UserControls.DataManager.Ⴀ<ComboBoxItem>(periodicityHandler.TimeFrameItem, 'Ğ', 334).Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 5));
			brameDor.Resources.UserControls.DataManager.Ⴀ<ComboBoxItem>(periodicityHandler.TimeFrameItem, 'ñ', 161).Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 10));
			brameDor.Resources.UserControls.DataManager.Ⴀ<ComboBoxItem>(periodicityHandler.TimeFrameItem, 'ʌ', 732).Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 15));
			brameDor.Resources.UserControls.DataManager.Ⴀ<ComboBoxItem>(periodicityHandler.TimeFrameItem, '΅', 981).Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 30));
			brameDor.Resources.UserControls.DataManager.Ⴀ<ComboBoxItem>(periodicityHandler.TimeFrameItem, '¢', 242).Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hour, 1));
			brameDor.Resources.UserControls.DataManager.Ⴀ<ComboBoxItem>(periodicityHandler.TimeFrameItem, 'Ə', 479).Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hour, 2));
			brameDor.Resources.UserControls.DataManager.Ⴀ<ComboBoxItem>(periodicityHandler.TimeFrameItem, 'İ', 352).Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hour, 4));
			brameDor.Resources.UserControls.DataManager.Ⴀ<ComboBoxItem>(periodicityHandler.TimeFrameItem, 'Ȟ', 590).Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Day, 1));
			brameDor.Resources.UserControls.DataManager.Ⴀ<ComboBoxItem>(periodicityHandler.TimeFrameItem, 'ƍ', 477).Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Month, 1));
			FilterPanelHost.FirstCombo = periodicityHandler.TimeFrameItem;
			// The handler is wired after the ten entries are added, so filling the list runs no
			// handler code.
			brameDor.frmCalcoliRapidi.ႭႳ<EventHandler, ComboBoxItem>(periodicityHandler.TimeFrameItem, new EventHandler(periodicityHandler.OnTimeFrameChanged), 481, 'Ɵ');
			brameDor.Resources.UserControls.Sidebar.chartSignal.Ⴅ<Control>(brameDor.Resources.UserControls.Sidebar.chartBacktest.ႳႣ<RibbonTabItem>(ribbonTabItem, 148, 228), 400, 480).Add(timeFrameRibbonBar);

			// Third bar, laid out exactly like the time frame bar except for two values: the label
			// gets 60 instead of 100 and the combo gets 200 instead of 100.
			RibbonBar contractLegRibbonBar = new RibbonBar();
			brameDor.frmCalcoliRapidi.ႠႥ<string, RibbonBar>(contractLegRibbonBar, brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288594, 2, null), 361, 'Ć');
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.Ⴃ<Control, string>(contractLegRibbonBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႥႥ(), 2, 29);
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႠ<RibbonBar>(contractLegRibbonBar, 4, 222, 183);
			// ContractLegSelectionHandler gets this form and, further down, the combo. Both are
			// set before OnContractLegChanged is attached.
			ContractLegSelectionHandler contractLegHandler = new ContractLegSelectionHandler();
			contractLegHandler.StrategyForm = this;
			ItemContainer contractLegContainer = new ItemContainer();
			brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႤ<ItemContainer>(contractLegContainer, 4, 239, 172);
			brameDor.Resources.UserControls.DataManager.ႰႷ<ItemContainer>(contractLegContainer, eOrientation.Vertical, 440, 494);
			ItemContainer contractLegSpacer = new ItemContainer();
			brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႤ<ItemContainer>(contractLegSpacer, 4, 246, 181);
			brameDor.Resources.Forms.Aphorisms.ႳႨ<ItemContainer>(contractLegSpacer, new System.Drawing.Size(0, 28), 455, 'ǃ');
			ItemContainer contractLegRow = new ItemContainer();
			brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႤ<ItemContainer>(contractLegRow, 4, 63, 124);
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(contractLegContainer, 806, '́'), contractLegSpacer, 'Ȩ', 'ȭ');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(contractLegContainer, 600, 'ȿ'), contractLegRow, 'Ⱦ', 'Ȼ');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(GenericCaller.FindRibbonItem<RibbonBar>(contractLegRibbonBar, 696, 706), contractLegContainer, 'ȳ', 'ȶ');
			LabelItem contractLegLabel = new LabelItem();
			brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(contractLegLabel, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႥႭ(), '\u0013', '\u001F');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ႤႼ<LabelItem>(contractLegLabel, 60, 716, 649);
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႤ<LabelItem>(contractLegLabel, 28, 197, 'ÿ');
			SoundSettingsPanel.SetLabelAlignment<LabelItem>(contractLegLabel, StringAlignment.Far, 979, 'Ͽ');
			brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႳႤ<LabelItem>(contractLegLabel, StringAlignment.Center, 895, 839);
			// This method adds no items to this combo, so it starts with an empty list.
			ComboBoxItem contractLegCombo = new ComboBoxItem();
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.ႠႭ<ComboBoxItem>(contractLegCombo, 200, 985, 'Β');
			brameDor.Forms.Subviews.CtlSettingsMessages.ႠႷ<ComboBoxItem>(contractLegCombo, 200, 'ϝ', 933);
			SoundSettingsPanel.SetComboDropDownStyle<ComboBoxItem>(contractLegCombo, ComboBoxStyle.DropDownList, 1008, 990);
			contractLegHandler.ContractLegItem = contractLegCombo;
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(contractLegRow, 181, 'Ò'), contractLegLabel, 'ɀ', 'Ʌ');
			// Adding the combo through contractLegHandler.ContractLegItem relies on the assignment
			// just above. Reordering those lines would pass null to the helper instead.
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(contractLegRow, 434, 'Ǖ'), contractLegHandler.ContractLegItem, '̞', '̛');
			FilterPanelHost.SecondCombo = contractLegHandler.ContractLegItem;
			brameDor.frmCalcoliRapidi.ႭႳ<EventHandler, ComboBoxItem>(contractLegHandler.ContractLegItem, new EventHandler(contractLegHandler.OnContractLegChanged), 457, 'Ʒ');
			// Appended after the time frame bar, so it follows that bar in the tab's collection.
			brameDor.Resources.UserControls.Sidebar.chartSignal.Ⴅ<Control>(brameDor.Resources.UserControls.Sidebar.chartBacktest.ႳႣ<RibbonTabItem>(ribbonTabItem, 221, 173), 267, 379).Add(contractLegRibbonBar);

			// Fourth bar, built with direct property setters. Three rows are stacked in one
			// vertical container (option, time frame, bars), and each row holds a label with width
			// 100 and height 28 beside a combo 200 wide. Unlike the two picker bars above, it has
			// no spacer row.
			RibbonBar thresholdRibbonBar = new RibbonBar();
			brameDor.frmCalcoliRapidi.ႠႥ<string, RibbonBar>(thresholdRibbonBar, brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288592, 0, null), 178, 'Ý');
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.Ⴃ<Control, string>(thresholdRibbonBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႥႣ(), 653, 658);
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႠ<RibbonBar>(thresholdRibbonBar, 4, 38, 79);
			// MultiComboPanelHandler holds all three combos of this bar, and each combo gets its
			// own handler method on it.
			MultiComboPanelHandler thresholdHandler = new MultiComboPanelHandler();
			thresholdHandler.StrategyForm = this;
			ItemContainer thresholdContainer = new ItemContainer();
			brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႤ<ItemContainer>(thresholdContainer, 4, 430, 493);
			brameDor.Resources.UserControls.DataManager.ႰႷ<ItemContainer>(thresholdContainer, eOrientation.Vertical, 940, 1018);
			ItemContainer optionRow = new ItemContainer();
			brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႤ<ItemContainer>(optionRow, 4, 536, 603);
			ItemContainer thresholdTimeFrameRow = new ItemContainer();
			brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႤ<ItemContainer>(thresholdTimeFrameRow, 4, 817, 882);
			ItemContainer barsRow = new ItemContainer();
			brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႤ<ItemContainer>(barsRow, 4, 725, 662);
			// The rows are added as option, time frame, bars, which fixes their order in the
			// container's SubItems. The rows are still empty here and are filled through their own
			// SubItems below.
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(thresholdContainer, 47, 'H'), optionRow, '½', '¸');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(thresholdContainer, 507, 'Ɯ'), thresholdTimeFrameRow, '͇', '͂');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(thresholdContainer, 358, 'ā'), barsRow, ' ', '%');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(GenericCaller.FindRibbonItem<RibbonBar>(thresholdRibbonBar, 652, 758), thresholdContainer, 'ʱ', 'ʴ');
			LabelItem optionLabel = new LabelItem();
			brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(optionLabel, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႥႳ(), 'B', 'N');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ႤႼ<LabelItem>(optionLabel, 100, 134, 195);
			optionLabel.Height = 28;
			optionLabel.TextAlignment = StringAlignment.Far;
			optionLabel.TextLineAlignment = StringAlignment.Center;
			// With DropDownList the user can only choose an existing entry and cannot type a
			// value. No items are added to this combo here, so it stays empty when its handler is
			// wired.
			thresholdHandler.ThresholdOptionItem = new ComboBoxItem
			{
				ComboWidth = 200,
				DropDownWidth = 200,
				DropDownStyle = ComboBoxStyle.DropDownList
			};
			// OptionBox, FourthCombo and FifthCombo receive the same instances that the handler
			// holds. Through either reference, code reads the same selection and the same item
			// list.
			FilterPanelHost.OptionBox = thresholdHandler.ThresholdOptionItem;
			optionRow.SubItems.Add(optionLabel);
			optionRow.SubItems.Add(thresholdHandler.ThresholdOptionItem);
			LabelItem thresholdTimeFrameLabel = new LabelItem();
			// The caption comes from the same call that gave the time frame bar's label its
			// string, so both time frame labels share one source.
			thresholdTimeFrameLabel.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႥႼ();
			thresholdTimeFrameLabel.Width = 100;
			thresholdTimeFrameLabel.Height = 28;
			thresholdTimeFrameLabel.TextAlignment = StringAlignment.Far;
			thresholdTimeFrameLabel.TextLineAlignment = StringAlignment.Center;
			thresholdHandler.ThresholdTimeFrameItem = new ComboBoxItem
			{
				ComboWidth = 200,
				DropDownWidth = 200,
				DropDownStyle = ComboBoxStyle.DropDownList
			};
			FilterPanelHost.FourthCombo = thresholdHandler.ThresholdTimeFrameItem;
			thresholdTimeFrameRow.SubItems.Add(thresholdTimeFrameLabel);
			thresholdTimeFrameRow.SubItems.Add(thresholdHandler.ThresholdTimeFrameItem);
			// This is the same ten-entry periodicity list as the first time frame combo, from 1
			// minute to 1 month, and it holds PeriodicityPair objects.
			thresholdHandler.ThresholdTimeFrameItem.Items.Clear();
			thresholdHandler.ThresholdTimeFrameItem.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 1));
			thresholdHandler.ThresholdTimeFrameItem.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 5));
			thresholdHandler.ThresholdTimeFrameItem.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 10));
			thresholdHandler.ThresholdTimeFrameItem.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 15));
			thresholdHandler.ThresholdTimeFrameItem.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 30));
			thresholdHandler.ThresholdTimeFrameItem.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hour, 1));
			thresholdHandler.ThresholdTimeFrameItem.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hour, 2));
			thresholdHandler.ThresholdTimeFrameItem.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hour, 4));
			thresholdHandler.ThresholdTimeFrameItem.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Day, 1));
			thresholdHandler.ThresholdTimeFrameItem.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Month, 1));
			LabelItem barsLabel = new LabelItem();
			barsLabel.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႥႠ();
			barsLabel.Width = 100;
			barsLabel.Height = 28;
			barsLabel.TextAlignment = StringAlignment.Far;
			barsLabel.TextLineAlignment = StringAlignment.Center;
			thresholdHandler.ThresholdBarsItem = new ComboBoxItem
			{
				ComboWidth = 200,
				DropDownWidth = 200,
				DropDownStyle = ComboBoxStyle.DropDownList
			};
			FilterPanelHost.FifthCombo = thresholdHandler.ThresholdBarsItem;
			barsRow.SubItems.Add(barsLabel);
			barsRow.SubItems.Add(thresholdHandler.ThresholdBarsItem);
			thresholdHandler.ThresholdBarsItem.Items.Clear();
			thresholdHandler.ThresholdBarsItem.Items.Clear();
			// Eleven bar counts from 50 to 5000 are added as boxed int values, not as
			// PeriodicityPair. Code reading SelectedItem from this combo therefore gets an int,
			// while the two time frame combos yield PeriodicityPair objects.
			thresholdHandler.ThresholdBarsItem.Items.Add(50);
			thresholdHandler.ThresholdBarsItem.Items.Add(100);
			thresholdHandler.ThresholdBarsItem.Items.Add(150);
			thresholdHandler.ThresholdBarsItem.Items.Add(200);
			thresholdHandler.ThresholdBarsItem.Items.Add(250);
			thresholdHandler.ThresholdBarsItem.Items.Add(500);
			thresholdHandler.ThresholdBarsItem.Items.Add(1000);
			thresholdHandler.ThresholdBarsItem.Items.Add(1500);
			thresholdHandler.ThresholdBarsItem.Items.Add(2000);
			thresholdHandler.ThresholdBarsItem.Items.Add(2500);
			thresholdHandler.ThresholdBarsItem.Items.Add(5000);
			// All three events are wired only after every list is filled. Neither the Clear calls
			// nor the Add calls run handler code, and the option combo is still empty at this
			// point.
			thresholdHandler.ThresholdOptionItem.SelectedIndexChanged += new EventHandler(thresholdHandler.OnThresholdOptionChanged);
			thresholdHandler.ThresholdTimeFrameItem.SelectedIndexChanged += new EventHandler(thresholdHandler.OnThresholdTimeFrameChanged);
			thresholdHandler.ThresholdBarsItem.SelectedIndexChanged += new EventHandler(thresholdHandler.OnThresholdBarsChanged);
			// This bar is appended last, so it ends up fourth, after the action, time frame and
			// contract leg bars.
			ribbonTabItem.Panel.Controls.Add(thresholdRibbonBar);

			// The tab's panel becomes a child control of ribbonControl, and the tab item joins
			// ribbonControl.Items. Both steps run only after all four bars are fully built.
			ribbonControl.Controls.Add(ribbonTabItem.Panel);
			ribbonControl.Items.Add(ribbonTabItem);
		}
	}
}
