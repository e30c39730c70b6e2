/*
 * Builds one ribbon tab for the main form and attaches it to RibbonHost.RibbonControl2. The tab's
 * panel gets two bars. A selection bar holds three label-and-combo pairs. An actions bar holds
 * four image buttons, each with a three-entry drop-down menu. The three combos are held both by a
 * RibbonComboContext, whose methods are attached as their selection handlers, and by TabState, so
 * other code reaches the same instances. Every image path starts from one base path resolved at
 * the start. The tab and panel join the ribbon control only at the end, after every item and
 * handler is in place.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RibbonRes = brameDor.Resources.Forms.Ribbon;
using ResForms = brameDor.Resources.Forms;
using Sidebar = brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Calling this a second time would add a second tab to RibbonControl2 and overwrite the
		/// TabState references with the newer items, since nothing here checks for an existing tab.
		/// </summary>
		private void InitializeRibbon5()
		{
			// imagesPath is resolved once and feeds every image path below. The as cast yields
			// null instead of throwing if the resolver returns something other than a string.
			// Path.Combine throws ArgumentNullException for a null part, so the directly built
			// paths for the fourth button would then fail.
			string imagesPath = OrderConfirmationOptions.ResolveBasePath<AppDomain>(RibbonRes.RibbonWindow.GetResourceText(120, 'u'), 584, 594) as string;

			// TabState.SkewTab receives this instance as soon as it exists, before its panel or
			// bars are attached, so anything reading it during the rest of this method sees an
			// incomplete tab.
			RibbonTabItem tab = new RibbonTabItem();
			RibbonRes.RibbonIcebergStrategyMontecarlo.SetText<string, BaseItem>(tab, RibbonRes.RibbonIcebergStrategyVolatilitySkew.TabTitle(), 1017, 918);
			RibbonRes.RibbonOrderManager.SetStyle<BaseItem>(tab, (eDotNetBarStyle)9, 438, 'ǯ');
			TabState.SkewTab = tab;
			RibbonPanel panel = new RibbonPanel();
			RibbonRes.RibbonIcebergStrategyComparison.SetDock<Control>(panel, DockStyle.Fill, 'Ü', 134);
			RibbonRes.RibbonIcebergPortfolio.SetPanel<RibbonPanel, RibbonTabItem>(tab, panel, 921, 'Ε');
			// BuildRibbonTab runs while the panel is still empty; every bar is added after it
			// returns.
			BuildRibbonTab(this, tab, imagesPath, true, false, false);

			// Selection bar: three containers, each holding a label followed by a combo, all
			// placed inside columnsContainer.
			RibbonBar selectionBar = new RibbonBar();
			brameDor.DataManagerExt.SetName<RibbonBar, string>(selectionBar, ResourceLookup.GetText(4, typeof(ColumnLayoutForm.TabKind), 0, 1178898572), 893, 799);
			brameDor.MainWindowWorkspace.SetText<Control, string>(selectionBar, RibbonRes.RibbonIcebergStrategyVolatilitySkew.SelectionBarTitle(), '\u001D', 'A');
			ThemeSettingsControl.SetRibbonItemSpacing<RibbonBar>(selectionBar, 4, 'Ƭ', 502);

			// context carries the form and the three combos, and its
			// ApplyFirst/Second/ThirdSkewSelection methods become the combos' handlers further
			// down. Form is set first, so it is already in place before any handler can be
			// attached.
			RibbonComboContext context = new RibbonComboContext();
			context.Form = this;
			ItemContainer columnsContainer = new ItemContainer();
			RibbonRes.RibbonIcebergStrategyFinderResults.SetItemSpacing<ItemContainer>(columnsContainer, 4, 917, 953);
			ResForms.frmDataLogin.SetLayoutOrientation<ItemContainer>(columnsContainer, eOrientation.Vertical, 'ʰ', 703);
			brameDor.MainWindowWorkspace.AddItem<BaseItem, SubItemsCollection>(RibbonRes.RibbonIcebergStrategyComparison.GetItems<RibbonBar>(selectionBar, 974, 'Λ'), columnsContainer, '˃', 698);

			// The three containers are added to columnsContainer in first, second, third order,
			// and that order fixes where each label-and-combo pair appears.
			ItemContainer firstColumn = new ItemContainer();
			RibbonRes.RibbonIcebergStrategyFinderResults.SetItemSpacing<ItemContainer>(firstColumn, 4, 187, 151);
			ItemContainer secondColumn = new ItemContainer();
			RibbonRes.RibbonIcebergStrategyFinderResults.SetItemSpacing<ItemContainer>(secondColumn, 4, 759, 731);
			ItemContainer thirdColumn = new ItemContainer();
			RibbonRes.RibbonIcebergStrategyFinderResults.SetItemSpacing<ItemContainer>(thirdColumn, 4, 618, 582);
			brameDor.MainWindowWorkspace.AddItem<BaseItem, SubItemsCollection>(RibbonRes.RibbonHelp.GetSubItems<BaseItem>(columnsContainer, 641, 701), firstColumn, 'ʮ', 727);
			brameDor.MainWindowWorkspace.AddItem<BaseItem, SubItemsCollection>(RibbonRes.RibbonHelp.GetSubItems<BaseItem>(columnsContainer, 725, 745), secondColumn, 'ˌ', 693);
			brameDor.MainWindowWorkspace.AddItem<BaseItem, SubItemsCollection>(RibbonRes.RibbonHelp.GetSubItems<BaseItem>(columnsContainer, 87, 107), thirdColumn, '̛', 866);

			// All three labels get the same values: width 120, height 28, StringAlignment.Far for
			// the line alignment and Center for the text alignment. The labels therefore match one
			// another in size and text placement.
			LabelItem firstLabel = new LabelItem();
			RibbonRes.RibbonIcebergStrategyMontecarlo.SetText<string, BaseItem>(firstLabel, RibbonRes.RibbonIcebergStrategyVolatilitySkew.FirstLabelText(), 163, 204);
			AlertSettingsPanel.SetLabelItemWidth<LabelItem>(firstLabel, 120, 52, 126);
			ResForms.frmAbout.SetHeight<LabelItem>(firstLabel, 28, 'ɘ', 615);
			RibbonRes.RibbonTPOImages.SetTextLineAlignment<LabelItem>(firstLabel, StringAlignment.Far, 140, 137);
			Sidebar.ctlSidebarAlerts.SetTextAlignment<LabelItem>(firstLabel, StringAlignment.Center, 'ņ', 'ş');

			LabelItem secondLabel = new LabelItem();
			RibbonRes.RibbonIcebergStrategyMontecarlo.SetText<string, BaseItem>(secondLabel, RibbonRes.RibbonIcebergStrategyVolatilitySkew.SecondLabelText(), 840, 807);
			AlertSettingsPanel.SetLabelItemWidth<LabelItem>(secondLabel, 120, 39, 109);
			ResForms.frmAbout.SetHeight<LabelItem>(secondLabel, 28, 'Ĩ', 279);
			RibbonRes.RibbonTPOImages.SetTextLineAlignment<LabelItem>(secondLabel, StringAlignment.Far, 732, 729);
			Sidebar.ctlSidebarAlerts.SetTextAlignment<LabelItem>(secondLabel, StringAlignment.Center, 'm', 't');

			LabelItem thirdLabel = new LabelItem();
			RibbonRes.RibbonIcebergStrategyMontecarlo.SetText<string, BaseItem>(thirdLabel, RibbonRes.RibbonIcebergStrategyVolatilitySkew.ThirdLabelText(), 561, 606);
			AlertSettingsPanel.SetLabelItemWidth<LabelItem>(thirdLabel, 120, 544, 618);
			ResForms.frmAbout.SetHeight<LabelItem>(thirdLabel, 28, '͠', 863);
			RibbonRes.RibbonTPOImages.SetTextLineAlignment<LabelItem>(thirdLabel, StringAlignment.Far, 389, 384);
			Sidebar.ctlSidebarAlerts.SetTextAlignment<LabelItem>(thirdLabel, StringAlignment.Center, 'ǡ', 'Ǹ');

			// Labels go in before the combos, so within each container the label comes first and
			// its combo follows.
			brameDor.MainWindowWorkspace.AddItem<BaseItem, SubItemsCollection>(RibbonRes.RibbonHelp.GetSubItems<BaseItem>(firstColumn, 154, 166), firstLabel, 'Ć', 383);
			brameDor.MainWindowWorkspace.AddItem<BaseItem, SubItemsCollection>(RibbonRes.RibbonHelp.GetSubItems<BaseItem>(secondColumn, 309, 265), secondLabel, 'ľ', 327);
			brameDor.MainWindowWorkspace.AddItem<BaseItem, SubItemsCollection>(RibbonRes.RibbonHelp.GetSubItems<BaseItem>(thirdColumn, 1001, 981), thirdLabel, 'Ç', 190);

			// DropDownList lets the user pick only an existing entry, never typed text. No entries
			// are added in this method, so each list stays empty until other code fills it.
			ComboBoxItem firstCombo = new ComboBoxItem();
			WelcomeView.SetComboWidth<ComboBoxItem>(firstCombo, 200, '͒', 'ͅ');
			RibbonRes.RibbonTPOImages.SetDropDownWidth<ComboBoxItem>(firstCombo, 200, 404, 'ƃ');
			SuperGridView.SetDropDownStyle<ComboBoxItem>(firstCombo, ComboBoxStyle.DropDownList, 469, 425);
			context.FirstSkewItem = firstCombo;

			ComboBoxItem secondCombo = new ComboBoxItem();
			WelcomeView.SetComboWidth<ComboBoxItem>(secondCombo, 200, 'ŝ', 'Ŋ');
			RibbonRes.RibbonTPOImages.SetDropDownWidth<ComboBoxItem>(secondCombo, 200, 31, '\u0008');
			SuperGridView.SetDropDownStyle<ComboBoxItem>(secondCombo, ComboBoxStyle.DropDownList, 1000, 916);
			context.SecondSkewItem = secondCombo;

			ComboBoxItem thirdCombo = new ComboBoxItem();
			WelcomeView.SetComboWidth<ComboBoxItem>(thirdCombo, 200, 'ʤ', 'ʳ');
			RibbonRes.RibbonTPOImages.SetDropDownWidth<ComboBoxItem>(thirdCombo, 200, 553, 'Ⱦ');
			SuperGridView.SetDropDownStyle<ComboBoxItem>(thirdCombo, ComboBoxStyle.DropDownList, 19, 111);
			context.ThirdSkewItem = thirdCombo;

			// TabState gets references to the same ComboBoxItem objects that context holds, not
			// copies. A selection made in the ribbon is therefore visible through either one.
			TabState.FirstSkewCombo = context.FirstSkewItem;
			TabState.SecondSkewCombo = context.SecondSkewItem;
			TabState.ThirdSkewCombo = context.ThirdSkewItem;
			brameDor.MainWindowWorkspace.AddItem<BaseItem, SubItemsCollection>(RibbonRes.RibbonHelp.GetSubItems<BaseItem>(firstColumn, 715, 759), context.FirstSkewItem, 'ʠ', 729);
			brameDor.MainWindowWorkspace.AddItem<BaseItem, SubItemsCollection>(RibbonRes.RibbonHelp.GetSubItems<BaseItem>(secondColumn, 538, 550), context.SecondSkewItem, 'Ś', 291);
			brameDor.MainWindowWorkspace.AddItem<BaseItem, SubItemsCollection>(RibbonRes.RibbonHelp.GetSubItems<BaseItem>(thirdColumn, 402, 430), context.ThirdSkewItem, 'ͺ', 771);

			// Each combo gets its own context method, so the first, second and third combos report
			// to different handlers. Handlers are attached only after the combos sit in their
			// containers.
			RibbonRes.RibbonNewsReader.AddSelectedIndexChangedHandler<EventHandler, ComboBoxItem>(context.FirstSkewItem, new EventHandler(context.ApplyFirstSkewSelection), 961, 'Έ');
			RibbonRes.RibbonNewsReader.AddSelectedIndexChangedHandler<EventHandler, ComboBoxItem>(context.SecondSkewItem, new EventHandler(context.ApplySecondSkewSelection), 27, 'R');
			RibbonRes.RibbonNewsReader.AddSelectedIndexChangedHandler<EventHandler, ComboBoxItem>(context.ThirdSkewItem, new EventHandler(context.ApplyThirdSkewSelection), 518, 'ɏ');
			// The selection bar enters the tab's panel here, before the actions bar is added to
			// tab.Panel further down.
			ResourceLookup.GetControls<Control>(RibbonRes.RibbonIcebergStrategyMontecarlo.GetPanel<RibbonTabItem>(tab, 52, 109), 943, 902).Add(selectionBar);

			// Actions bar: four buttons, each with its image above the text, each opening a menu
			// of three text-only options.
			RibbonBar actionsBar = new RibbonBar();
			brameDor.DataManagerExt.SetName<RibbonBar, string>(actionsBar, ResourceLookup.GetText(3, typeof(MainRibbonForm.BasketRibbonItems), 8, 1178898564), 222, 188);
			brameDor.MainWindowWorkspace.SetText<Control, string>(actionsBar, RibbonRes.RibbonIcebergStrategyVolatilitySkew.ActionsBarTitle(), 'ß', '\u0083');
			ThemeSettingsControl.SetRibbonItemSpacing<RibbonBar>(actionsBar, 4, 'Ș', 578);

			// buttonsContainer holds the first three buttons. The fourth button gets a separate
			// container that is added to actionsBar after this one.
			ItemContainer buttonsContainer = new ItemContainer();
			RibbonRes.RibbonIcebergStrategyFinderResults.SetItemSpacing<ItemContainer>(buttonsContainer, 4, 433, 413);
			brameDor.MainWindowWorkspace.AddItem<BaseItem, SubItemsCollection>(RibbonRes.RibbonIcebergStrategyComparison.GetItems<RibbonBar>(actionsBar, 88, '\r'), buttonsContainer, 'ķ', 334);

			ButtonItem firstButton = new ButtonItem();
			RibbonRes.RibbonIcebergStrategyMontecarlo.SetText<string, BaseItem>(firstButton, RibbonRes.RibbonIcebergStrategyVolatilitySkew.FirstButtonText(), 346, 309);
			brameDor.MethodExtensions.SetImagePosition<ButtonItem>(firstButton, eImagePosition.Top, 101, 85);
			WelcomeForm.SetAutoExpand<ButtonItem>(firstButton, true, 534, 'ȋ');

			ButtonItem secondButton = new ButtonItem();
			RibbonRes.RibbonIcebergStrategyMontecarlo.SetText<string, BaseItem>(secondButton, RibbonRes.RibbonIcebergStrategyVolatilitySkew.SecondButtonText(), 423, 456);
			brameDor.MethodExtensions.SetImagePosition<ButtonItem>(secondButton, eImagePosition.Top, 480, 464);
			WelcomeForm.SetAutoExpand<ButtonItem>(secondButton, true, 398, 'Ɠ');

			ButtonItem thirdButton = new ButtonItem();
			RibbonRes.RibbonIcebergStrategyMontecarlo.SetText<string, BaseItem>(thirdButton, RibbonRes.RibbonIcebergStrategyVolatilitySkew.ThirdButtonText(), 149, 250);
			brameDor.MethodExtensions.SetImagePosition<ButtonItem>(thirdButton, eImagePosition.Top, 596, 612);
			WelcomeForm.SetAutoExpand<ButtonItem>(thirdButton, true, 350, 'Ń');

			// Buttons are added in first, second, third order, which sets their order in the bar.
			brameDor.MainWindowWorkspace.AddItem<BaseItem, SubItemsCollection>(RibbonRes.RibbonHelp.GetSubItems<BaseItem>(buttonsContainer, 726, 746), firstButton, '\u0092', 235);
			brameDor.MainWindowWorkspace.AddItem<BaseItem, SubItemsCollection>(RibbonRes.RibbonHelp.GetSubItems<BaseItem>(buttonsContainer, 771, 831), secondButton, 'Ħ', 351);
			brameDor.MainWindowWorkspace.AddItem<BaseItem, SubItemsCollection>(RibbonRes.RibbonHelp.GetSubItems<BaseItem>(buttonsContainer, 867, 863), thirdButton, 'ƺ', 451);

			// Each button gets a normal image and a hover image, each built from imagesPath, a
			// folder name and a file name. Image.FromFile throws FileNotFoundException for a
			// missing file. Nothing here catches it, so one missing image ends the method before
			// the tab and panel are added to the ribbon.
			Sidebar.chartBacktest.SetImage<ButtonItem, Image>(firstButton, brameDor.frmAbout.LoadImage<string>(RibbonRes.RibbonIcebergStrategy3DAnalysis.CombinePath<string, string, string>(imagesPath, ResForms.frmMain.GetFolderName('\u0019', 869900183, 7), RibbonRes.RibbonIcebergStrategyVolatilitySmile.GetImageName(493964844, 5, 'z'), 749, '˲'), true, 'ʭ', 710), 374, 'Ž');
			RibbonRes.RibbonOverSpreadView.SetHoverImage<ButtonItem, Image>(firstButton, brameDor.frmAbout.LoadImage<string>(RibbonRes.RibbonIcebergStrategy3DAnalysis.CombinePath<string, string, string>(imagesPath, ResForms.frmMain.GetFolderName('U', 869900182, 6), RibbonRes.RibbonIcebergStrategyHedgingCharts.GetImageName(12, 1, 1871524132), 912, 'Ώ'), true, '/', 68), 626, 517);
			Sidebar.chartBacktest.SetImage<ButtonItem, Image>(secondButton, brameDor.frmAbout.LoadImage<string>(RibbonRes.RibbonIcebergStrategy3DAnalysis.CombinePath<string, string, string>(imagesPath, ResForms.frmMain.GetFolderName('\r', 869900180, 4), ResForms.frmMainImages.GetImageName(6, 1137878834, null), 978, 'ύ'), true, 'ȍ', 614), 286, 'ĕ');
			RibbonRes.RibbonOverSpreadView.SetHoverImage<ButtonItem, Image>(secondButton, brameDor.frmAbout.LoadImage<string>(RibbonRes.RibbonIcebergStrategy3DAnalysis.CombinePath<string, string, string>(imagesPath, ResForms.frmMain.GetFolderName('>', 869900183, 7), ResourceLookup.GetText(13, typeof(MainRibbonForm.OptionInputFiller), 3, 1178900293), 180, '«'), true, '˒', 697), 382, 265);
			Sidebar.chartBacktest.SetImage<ButtonItem, Image>(thirdButton, brameDor.frmAbout.LoadImage<string>(RibbonRes.RibbonIcebergStrategy3DAnalysis.CombinePath<string, string, string>(imagesPath, ResForms.frmMain.GetFolderName('i', 869900180, 4), brameDor.Resources.UserControls.ctlWelcome.GetImageName(844015067, null, 2, 1), 38, '9'), true, '\u0383', 1000), 613, 'ɮ');
			// The true argument to Image.FromFile turns on the file's embedded color management.
			// The returned image keeps its file open until the image is disposed.
			thirdButton.HoverImage = Image.FromFile(RibbonRes.RibbonIcebergStrategy3DAnalysis.CombinePath<string, string, string>(imagesPath, ResForms.frmMain.GetFolderName('\u0091', 869900181, 5), Sidebar.frmOptimizeParameter.GetImageName(265560151, null, 1), 849, '͎'), true);

			// Every button's menu uses the same three option texts. What differs is the Click
			// handler attached below, so identical labels run different actions depending on which
			// button's menu they are in.
			ButtonItem firstButtonOptionOne = new ButtonItem();
			firstButtonOptionOne.Text = RibbonRes.RibbonIcebergStrategyVolatilitySkew.FirstOptionText();
			firstButtonOptionOne.ButtonStyle = eButtonStyle.TextOnlyAlways;
			ButtonItem firstButtonOptionTwo = new ButtonItem();
			firstButtonOptionTwo.Text = RibbonRes.RibbonIcebergStrategyVolatilitySkew.SecondOptionText();
			firstButtonOptionTwo.ButtonStyle = eButtonStyle.TextOnlyAlways;
			ButtonItem firstButtonOptionThree = new ButtonItem();
			firstButtonOptionThree.Text = RibbonRes.RibbonIcebergStrategyVolatilitySkew.ThirdOptionText();
			firstButtonOptionThree.ButtonStyle = eButtonStyle.TextOnlyAlways;

			ButtonItem secondButtonOptionOne = new ButtonItem();
			secondButtonOptionOne.Text = RibbonRes.RibbonIcebergStrategyVolatilitySkew.FirstOptionText();
			secondButtonOptionOne.ButtonStyle = eButtonStyle.TextOnlyAlways;
			ButtonItem secondButtonOptionTwo = new ButtonItem();
			secondButtonOptionTwo.Text = RibbonRes.RibbonIcebergStrategyVolatilitySkew.SecondOptionText();
			secondButtonOptionTwo.ButtonStyle = eButtonStyle.TextOnlyAlways;
			ButtonItem secondButtonOptionThree = new ButtonItem();
			secondButtonOptionThree.Text = RibbonRes.RibbonIcebergStrategyVolatilitySkew.ThirdOptionText();
			secondButtonOptionThree.ButtonStyle = eButtonStyle.TextOnlyAlways;

			ButtonItem thirdButtonOptionOne = new ButtonItem();
			thirdButtonOptionOne.Text = RibbonRes.RibbonIcebergStrategyVolatilitySkew.FirstOptionText();
			thirdButtonOptionOne.ButtonStyle = eButtonStyle.TextOnlyAlways;
			ButtonItem thirdButtonOptionTwo = new ButtonItem();
			thirdButtonOptionTwo.Text = RibbonRes.RibbonIcebergStrategyVolatilitySkew.SecondOptionText();
			thirdButtonOptionTwo.ButtonStyle = eButtonStyle.TextOnlyAlways;
			ButtonItem thirdButtonOptionThree = new ButtonItem();
			thirdButtonOptionThree.Text = RibbonRes.RibbonIcebergStrategyVolatilitySkew.ThirdOptionText();
			thirdButtonOptionThree.ButtonStyle = eButtonStyle.TextOnlyAlways;

			// Add order sets menu order, so option one is always the top entry in each drop-down.
			firstButton.SubItems.Add(firstButtonOptionOne);
			firstButton.SubItems.Add(firstButtonOptionTwo);
			firstButton.SubItems.Add(firstButtonOptionThree);
			secondButton.SubItems.Add(secondButtonOptionOne);
			secondButton.SubItems.Add(secondButtonOptionTwo);
			secondButton.SubItems.Add(secondButtonOptionThree);
			thirdButton.SubItems.Add(thirdButtonOptionOne);
			thirdButton.SubItems.Add(thirdButtonOptionTwo);
			thirdButton.SubItems.Add(thirdButtonOptionThree);

			// Each of the twelve options on the first three buttons gets one handler, and no two
			// of them share a method. Because the handlers are only attached here, none runs while
			// the tab is being built.
			firstButtonOptionOne.Click += new EventHandler(ApplyChartImageSettings);
			firstButtonOptionTwo.Click += new EventHandler(ApplyWatchlistUpdate);
			firstButtonOptionThree.Click += new EventHandler(ApplySplashPsi);
			secondButtonOptionOne.Click += new EventHandler(this.ApplyChartActionOne);
			secondButtonOptionTwo.Click += new EventHandler(this.ApplyStrategyActionThree);
			secondButtonOptionThree.Click += new EventHandler(this.ApplyDataManagerEcho);
			thirdButtonOptionOne.Click += new EventHandler(this.ApplyFinderOmega);
			thirdButtonOptionTwo.Click += new EventHandler(this.ConnectDataFeedE);
			thirdButtonOptionThree.Click += new EventHandler(this.ApplyStrategyActionFour);

			// The fourth button is built with direct property assignments. ItemSpacing 4 matches
			// the spacing passed for every other container, and fourthContainer follows
			// buttonsContainer in actionsBar.Items, so the fourth button sits after the other
			// three.
			ItemContainer fourthContainer = new ItemContainer() { ItemSpacing = 4 };
			actionsBar.Items.Add(fourthContainer);
			ButtonItem fourthButton = new ButtonItem();
			fourthButton.Text = RibbonRes.RibbonIcebergStrategyVolatilitySkew.FourthButtonText();
			fourthButton.ImagePosition = eImagePosition.Top;
			// AutoExpandOnClick makes a click on the button open its option menu.
			fourthButton.AutoExpandOnClick = true;
			fourthContainer.SubItems.Add(fourthButton);
			// If imagesPath is null, this Path.Combine throws ArgumentNullException. A missing
			// file throws FileNotFoundException from Image.FromFile. Either way, the method exits
			// before the ribbon receives the tab.
			fourthButton.Image = Image.FromFile(Path.Combine(imagesPath, ResForms.frmMain.GetFolderName('0', 869900184, 8), ResForms.frmMainImages.GetIconName(0, 3, 323202355, 18)), true);
			fourthButton.HoverImage = Image.FromFile(Path.Combine(imagesPath, ResForms.frmMain.GetFolderName('e', 869900182, 6), RibbonRes.RibbonWindow.GetImageName(typeof(MainRibbonForm.PanelKey), 2043844666, 6)), true);

			// These reuse the same three option texts as the other menus; only the handlers
			// attached below tell them apart.
			ButtonItem fourthButtonOptionOne = new ButtonItem();
			fourthButtonOptionOne.Text = RibbonRes.RibbonIcebergStrategyVolatilitySkew.FirstOptionText();
			fourthButtonOptionOne.ButtonStyle = eButtonStyle.TextOnlyAlways;
			ButtonItem fourthButtonOptionTwo = new ButtonItem();
			fourthButtonOptionTwo.Text = RibbonRes.RibbonIcebergStrategyVolatilitySkew.SecondOptionText();
			fourthButtonOptionTwo.ButtonStyle = eButtonStyle.TextOnlyAlways;
			ButtonItem fourthButtonOptionThree = new ButtonItem();
			fourthButtonOptionThree.Text = RibbonRes.RibbonIcebergStrategyVolatilitySkew.ThirdOptionText();
			fourthButtonOptionThree.ButtonStyle = eButtonStyle.TextOnlyAlways;
			fourthButton.SubItems.Add(fourthButtonOptionOne);
			fourthButton.SubItems.Add(fourthButtonOptionTwo);
			fourthButton.SubItems.Add(fourthButtonOptionThree);

			// Three more handlers, again one per option and none shared with the other twelve.
			fourthButtonOptionOne.Click += new EventHandler(this.ApplyContextAlpha);
			fourthButtonOptionTwo.Click += new EventHandler(this.ApplyWatchlistBeta);
			fourthButtonOptionThree.Click += new EventHandler(this.OpenStrategyEditor);
			// The actions bar enters the panel after the selection bar, so the panel's Controls
			// list holds the selection bar first.
			tab.Panel.Controls.Add(actionsBar);

			// The panel goes into the control's Controls and the tab into its Items only now.
			// Until these two lines run, nothing built in this method is part of the ribbon, so an
			// exception anywhere earlier leaves the ribbon without this tab.
			RibbonHost.RibbonControl2.Controls.Add(tab.Panel);
			RibbonHost.RibbonControl2.Items.Add(tab);
		}
	}
}
