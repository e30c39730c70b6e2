/*
 * Builds one ribbon tab, stores references to its form, tab, right container and buttons in
 * SharedState, and adds the tab to ribbonControl. BuildRibbonTabs8 makes the tab and its panel,
 * then calls CreateRibbonBar. It then builds a second RibbonBar whose main container holds a left
 * group, a right group and a crosshair button. The left group has two stacked buttons handled by a
 * ButtonHolder. The right group has two columns of three buttons each, handled by an
 * ItemGroupHolder. The bar, the panel and the tab are attached to the ribbon only at the end,
 * after every child is in place.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using brameDor;
using brameDor.Forms;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private void BuildRibbonTabs8()
        {
            // The application path is read once here. The crosshair icons further down are loaded
            // from files under this path, so a different value moves where those image files are
            // looked for.
            string basePath = (string)MainWindowWorkspace.GetApplicationPath<AppDomain>(RibbonIcebergStrategyVegaInOut.GetCurrentDomain(40, 108), 838, '\u0300');
            RibbonTabItem volatilityTab = new RibbonTabItem();
            // Each helper call takes the item first and the value second; the trailing character
            // and number arguments carry no meaning that this method relies on.
            frmCalcoliRapidiCommissioni.SetItemText<string, BaseItem>(volatilityTab, RibbonIcebergStrategyVolatilityIndex.GetTabText(), 'Ù', 'Õ');
            RibbonIcebergIVCompare.SetItemStyle<BaseItem>(volatilityTab, (eDotNetBarStyle)9, 150, 160);

            // Both references are stored before CreateRibbonBar runs. Any code reached from that
            // call that reads SharedState already sees this form and a tab that has a panel but no
            // bar of this method's own yet.
            SharedState.VolatilityForm = this;
            SharedState.VolatilityTab = volatilityTab;
            // The panel is docked to fill the space and bound to the tab before anything else is
            // built. The RibbonBar made below is added to this panel only at the end of the
            // method.
            RibbonPanel tabPanel = new RibbonPanel();
            frmCalcoliRapidiCommissioni.SetDock<Control>(tabPanel, DockStyle.Fill, 'ƒ', 416);
            RibbonIcebergStrategyVolatilitySkew.SetTabPanel<RibbonTabItem, RibbonPanel>(volatilityTab, tabPanel, 251, 192);

            // Gets the same form, tab and base path as the rest of this method. It runs before
            // this method's own bar is created, so whatever it adds comes ahead of that bar.
            CreateRibbonBar(this, volatilityTab, basePath, true, false, false);

            RibbonBar ribbonBar = new RibbonBar();
            // The bar's caption comes from a resource lookup and its control name comes from
            // GetBarName. Changing either the key or the name changes what is shown or what can be
            // found by name.
            frmCalcoliRapidi.SetBarText<string, RibbonBar>(ribbonBar, RibbonWatchlist.GetResourceString(1162288592, 0, null), 334, 'ġ');
            RibbonOverSpreadScanner.SetControlName<Control, string>(ribbonBar, RibbonIcebergStrategyVolatilityIndex.GetBarName(), 706, 733);
            RibbonOverSpreadView.SetBarOption<RibbonBar>(ribbonBar, 4, 213, 188);

            // mainContainer is the root of the bar's item tree. It gets, in this order,
            // leftContainer, rightContainer and the crosshair button, and that order is the order
            // they appear in.
            ItemContainer mainContainer = new ItemContainer();
            RibbonTools.SetContainerValue<ItemContainer>(mainContainer, 4, 618, 553);
            // The left and right groups get identical settings: the same container value, a title
            // on top, the same flag and a name made by joining a base name with a resource string.
            // Only the numbers passed to the helpers differ.
            ItemContainer leftContainer = new ItemContainer();
            RibbonTools.SetContainerValue<ItemContainer>(leftContainer, 1, 715, 648);
            CommissionCalculatorForm.SetTitlePosition<ItemContainer>(leftContainer, eTitlePosition.Top, 468, 'ǔ');
            RibbonChartImages.SetContainerFlag<ItemContainer>(leftContainer, true, 634, 558);
            ControlHelpers.SetContainerName<ItemContainer, string>(leftContainer, MethodExtensions.Concat<string, string>(RibbonIcebergStrategyVolatilityIndex.GetLeftContainerName(), RibbonWatchlist.GetResourceString(1162288186, 7, null), 'ʝ', 'ʯ'), 540, 'ɢ');

            ItemContainer rightContainer = new ItemContainer();
            RibbonTools.SetContainerValue<ItemContainer>(rightContainer, 1, 193, 130);
            CommissionCalculatorForm.SetTitlePosition<ItemContainer>(rightContainer, eTitlePosition.Top, 538, 'Ț');
            RibbonChartImages.SetContainerFlag<ItemContainer>(rightContainer, true, 160, 244);
            ControlHelpers.SetContainerName<ItemContainer, string>(rightContainer, MethodExtensions.Concat<string, string>(RibbonIcebergStrategyVolatilityIndex.GetRightContainerName(), RibbonWatchlist.GetResourceString(1162288189, 0, null), '/', '\u001D'), 576, 'Ⱦ');

            // The left group's background style gets two colors, from GetBackColor and
            // GetSecondColor, plus solid borders, square corners, centered text and a border
            // color. The right group gets the same settings below, so a change to one group's look
            // usually has to be repeated for the other.
            ctlSidebarStrategy.SetStyleColor<ElementStyle>(RibbonChart.GetBackgroundStyle<ItemContainer>(leftContainer, 'Ʀ', 511), frmUIPreview.GetBackColor(675, 'ʰ'), 498, 'ƌ');
            frmAbout.SetBorder<ElementStyle>(RibbonChart.GetBackgroundStyle<ItemContainer>(leftContainer, 'Ü', 133), eStyleBorderType.Solid, 806, '\u0300');
            ctlSidebarExpert.SetStyleColor2<ElementStyle>(RibbonChart.GetBackgroundStyle<ItemContainer>(leftContainer, '\u0096', 207), BacktestGridView.GetSecondColor(145, 204), 136, '\u0083');
            MethodExtensions.SetBorderSide<ElementStyle>(RibbonChart.GetBackgroundStyle<ItemContainer>(leftContainer, 'Ʊ', 488), eStyleBorderType.Solid, 'ė', 'Š');
            frmAbout.SetBorder<ElementStyle>(RibbonChart.GetBackgroundStyle<ItemContainer>(leftContainer, 'Ț', 579), eStyleBorderType.Solid, 369, 'Ŗ');
            RibbonIcebergStrategyFinder.SetBorderEdge<ElementStyle>(RibbonChart.GetBackgroundStyle<ItemContainer>(leftContainer, '\u0346', 799), eStyleBorderType.Solid, 123, '\t');
            RibbonIcebergStrategyPlanning.SetCornerType<ElementStyle>(RibbonChart.GetBackgroundStyle<ItemContainer>(leftContainer, 'ǟ', 390), eCornerType.Square, '˪', 746);
            RibbonIcebergStrategyVolatilitySmile.SetTextAlignment<ElementStyle>(RibbonChart.GetBackgroundStyle<ItemContainer>(leftContainer, 'ς', 923), eStyleTextAlignment.Center, 353, 339);
            ctlOptimizationEstimate.SetBorderColor<ElementStyle>(RibbonChart.GetBackgroundStyle<ItemContainer>(leftContainer, 'Ő', 265), DataManager.GetBorderColor('ˎ', 'ʖ'), 134, 132);

            // Same style settings as the left group, applied to rightContainer's background style.
            ctlSidebarStrategy.SetStyleColor<ElementStyle>(RibbonChart.GetBackgroundStyle<ItemContainer>(rightContainer, 'B', 27), frmUIPreview.GetBackColor(85, 'F'), 350, 'Ġ');
            frmAbout.SetBorder<ElementStyle>(RibbonChart.GetBackgroundStyle<ItemContainer>(rightContainer, 'ñ', 168), eStyleBorderType.Solid, 351, 'Ź');
            ctlSidebarExpert.SetStyleColor2<ElementStyle>(RibbonChart.GetBackgroundStyle<ItemContainer>(rightContainer, '\u0017', 78), BacktestGridView.GetSecondColor(899, 990), 500, 'ǿ');
            MethodExtensions.SetBorderSide<ElementStyle>(RibbonChart.GetBackgroundStyle<ItemContainer>(rightContainer, '4', 109), eStyleBorderType.Solid, 'Τ', 'ϓ');
            frmAbout.SetBorder<ElementStyle>(RibbonChart.GetBackgroundStyle<ItemContainer>(rightContainer, 'ϵ', 940), eStyleBorderType.Solid, 1004, 'ϋ');
            RibbonIcebergStrategyFinder.SetBorderEdge<ElementStyle>(RibbonChart.GetBackgroundStyle<ItemContainer>(rightContainer, 'ĥ', 380), eStyleBorderType.Solid, 69, '7');
            RibbonIcebergStrategyPlanning.SetCornerType<ElementStyle>(RibbonChart.GetBackgroundStyle<ItemContainer>(rightContainer, 'ƅ', 476), eCornerType.Square, 'ƴ', 436);
            RibbonIcebergStrategyVolatilitySmile.SetTextAlignment<ElementStyle>(RibbonChart.GetBackgroundStyle<ItemContainer>(rightContainer, 'Ϲ', 928), eStyleTextAlignment.Center, 367, 349);
            ctlOptimizationEstimate.SetBorderColor<ElementStyle>(RibbonChart.GetBackgroundStyle<ItemContainer>(rightContainer, 'ĉ', 336), DataManager.GetBorderColor('1', 'i'), 197, 199);

            // The two groups go into mainContainer left first. Swapping these two calls swaps
            // their places on the bar.
            RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(mainContainer, 374, 'đ'), leftContainer, 'Τ', 'Ρ');
            RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(mainContainer, 40, 'O'), rightContainer, 'Ś', 'ş');
            // Only the right group is stored in SharedState. The left group and mainContainer stay
            // reachable only through the bar's item tree.
            SharedState.VolatilityContainer = rightContainer;
            // The result of FindRibbonItem on the bar takes the place of a sub-item collection
            // here, so mainContainer becomes a top-level item of ribbonBar.
            RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(GenericCaller.FindRibbonItem<RibbonBar>(ribbonBar, 759, 653), mainContainer, 'Ʋ', 'Ʒ');

            // ButtonHolder gets its Owner before its handlers are wired, so the handlers have the
            // form to work with from the first click.
            ButtonHolder buttonHolder = new ButtonHolder();
            buttonHolder.Owner = this;
            ItemContainer buttonContainer = new ItemContainer();
            RibbonTools.SetContainerValue<ItemContainer>(buttonContainer, 1, 189, 254);
            // buttonContainer is vertical, so the standard and alternate buttons stack in the left
            // group in the order they are added below.
            DataManager.SetOrientation<ItemContainer>(buttonContainer, eOrientation.Vertical, 801, 887);
            RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(leftContainer, 152, 'ÿ'), buttonContainer, '¹', '¼');

            ButtonItem standardItem = new ButtonItem();
            frmCalcoliRapidiCommissioni.SetItemText<string, BaseItem>(standardItem, RibbonIcebergStrategyVolatilityIndex.GetStandardItemText(), 'Ψ', 'Τ');
            RibbonNewsReader.SetImagePosition<ButtonItem>(standardItem, eImagePosition.Left, 'ƙ', 504);
            GlobalWorkspace.SetButtonStyle<ButtonItem>(standardItem, eButtonStyle.ImageAndText, 'Ʒ', 412);
            // The holder keeps the button it owns. The lines after this read the button back
            // through the holder, so that the handlers and SharedState point to the same instance.
            buttonHolder.StandardItem = standardItem;

            ButtonItem alternateItem = new ButtonItem();
            frmCalcoliRapidiCommissioni.SetItemText<string, BaseItem>(alternateItem, RibbonIcebergStrategyVolatilityIndex.GetAlternateItemText(), 'ů', 'ţ');
            RibbonNewsReader.SetImagePosition<ButtonItem>(alternateItem, eImagePosition.Left, 'ɍ', 556);
            GlobalWorkspace.SetButtonStyle<ButtonItem>(alternateItem, eButtonStyle.ImageAndText, 'l', 71);
            buttonHolder.AlternateItem = alternateItem;

            // Both buttons get their images from the same two getters. Whether the Image objects
            // are shared depends on frmMainImages, so disposing one button's image could affect
            // the other.
            BacktestGridView.SetImage<Image, ButtonItem>(buttonHolder.StandardItem, frmMainImages.GetButtonImage(), 1003, 970);
            frmConnectDataFeed.SetHoverImage<ButtonItem, Image>(buttonHolder.StandardItem, frmMainImages.GetButtonHoverImage(), 423, 'ǆ');
            BacktestGridView.SetImage<Image, ButtonItem>(buttonHolder.AlternateItem, frmMainImages.GetButtonImage(), 126, 95);
            frmConnectDataFeed.SetHoverImage<ButtonItem, Image>(buttonHolder.AlternateItem, frmMainImages.GetButtonHoverImage(), 367, 'Ď');
            // StandardItem is added before AlternateItem, so it sits on top in the vertical
            // container.
            RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(buttonContainer, 755, 'ʔ'), buttonHolder.StandardItem, 'Ž', 'Ÿ');
            RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(buttonContainer, 276, 'ų'), buttonHolder.AlternateItem, 'ȥ', 'Ƞ');
            // StandardItem is stored as FixedButton and AlternateItem as OscillatorButton. Code
            // that reads these fields depends on this pairing.
            SharedState.FixedButton = buttonHolder.StandardItem;
            SharedState.OscillatorButton = buttonHolder.AlternateItem;
            // StandardItem's click runs OnStrategyModeEnabled and AlternateItem's click runs
            // OnStrategyModeDisabled. Both handlers belong to the same holder instance.
            FormGlobalLayout.AddClickHandler<EventHandler, BaseItem>(buttonHolder.StandardItem, new EventHandler(buttonHolder.OnStrategyModeEnabled), 407, 388);
            FormGlobalLayout.AddClickHandler<EventHandler, BaseItem>(buttonHolder.AlternateItem, new EventHandler(buttonHolder.OnStrategyModeDisabled), 562, 545);

            // ItemGroupHolder owns the six buttons of the right group and their click handlers.
            // Its Owner is set before any handler is attached.
            ItemGroupHolder itemGroup = new ItemGroupHolder();
            itemGroup.Owner = this;
            // The right group has two vertical columns, each set up the same way. The first column
            // is added to rightContainer first, so it appears on the left.
            ItemContainer firstColumn = new ItemContainer();
            RibbonTools.SetContainerValue<ItemContainer>(firstColumn, 1, 54, 117);
            DataManager.SetOrientation<ItemContainer>(firstColumn, eOrientation.Vertical, 15, 89);
            ItemContainer secondColumn = new ItemContainer();
            RibbonTools.SetContainerValue<ItemContainer>(secondColumn, 1, 310, 373);
            DataManager.SetOrientation<ItemContainer>(secondColumn, eOrientation.Vertical, 927, 969);
            RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(rightContainer, 918, 'ϱ'), firstColumn, 'G', 'B');
            RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(rightContainer, 587, 'Ȭ'), secondColumn, 'π', 'υ');

            ButtonItem firstItem = new ButtonItem();
            frmCalcoliRapidiCommissioni.SetItemText<string, BaseItem>(firstItem, RibbonIcebergStrategyVolatilityIndex.GetFirstVolatilityText(), '\u033D', '\u0331');
            RibbonNewsReader.SetImagePosition<ButtonItem>(firstItem, eImagePosition.Left, '±', 208);
            GlobalWorkspace.SetButtonStyle<ButtonItem>(firstItem, eButtonStyle.ImageAndText, 'Ð', 251);
            itemGroup.FirstVolatilityItem = firstItem;

            ButtonItem secondItem = new ButtonItem();
            // From here on, the text, image position and style are set through properties directly
            // instead of through the helpers used for firstItem. All six buttons end up with text
            // on the right of an image on the left.
            secondItem.Text = RibbonIcebergStrategyVolatilityIndex.GetSecondVolatilityText();
            secondItem.ImagePosition = eImagePosition.Left;
            secondItem.ButtonStyle = eButtonStyle.ImageAndText;
            itemGroup.SecondVolatilityItem = secondItem;

            ButtonItem thirdItem = new ButtonItem();
            thirdItem.Text = RibbonIcebergStrategyVolatilityIndex.GetThirdVolatilityText();
            thirdItem.ImagePosition = eImagePosition.Left;
            thirdItem.ButtonStyle = eButtonStyle.ImageAndText;
            itemGroup.ThirdVolatilityItem = thirdItem;

            // Every button in the group gets the same menu image and hover image from
            // frmMainImages.
            itemGroup.FirstVolatilityItem.Image = frmMainImages.GetMenuImage();
            itemGroup.FirstVolatilityItem.HoverImage = frmMainImages.GetMenuHoverImage();
            itemGroup.SecondVolatilityItem.Image = frmMainImages.GetMenuImage();
            itemGroup.SecondVolatilityItem.HoverImage = frmMainImages.GetMenuHoverImage();
            itemGroup.ThirdVolatilityItem.Image = frmMainImages.GetMenuImage();
            itemGroup.ThirdVolatilityItem.HoverImage = frmMainImages.GetMenuHoverImage();
            // The first, second and third buttons fill the first column from top to bottom in the
            // order they are added.
            firstColumn.SubItems.Add(itemGroup.FirstVolatilityItem);
            firstColumn.SubItems.Add(itemGroup.SecondVolatilityItem);
            firstColumn.SubItems.Add(itemGroup.ThirdVolatilityItem);

            ButtonItem fourthItem = new ButtonItem();
            fourthItem.Text = RibbonIcebergStrategyVolatilityIndex.GetFourthVolatilityText();
            fourthItem.ImagePosition = eImagePosition.Left;
            fourthItem.ButtonStyle = eButtonStyle.ImageAndText;
            itemGroup.FourthVolatilityItem = fourthItem;

            ButtonItem fifthItem = new ButtonItem();
            fifthItem.Text = RibbonIcebergStrategyVolatilityIndex.GetFifthVolatilityText();
            fifthItem.ImagePosition = eImagePosition.Left;
            fifthItem.ButtonStyle = eButtonStyle.ImageAndText;
            itemGroup.FifthVolatilityItem = fifthItem;

            ButtonItem sixthItem = new ButtonItem();
            sixthItem.Text = RibbonIcebergStrategyVolatilityIndex.GetSixthVolatilityText();
            sixthItem.ImagePosition = eImagePosition.Left;
            sixthItem.ButtonStyle = eButtonStyle.ImageAndText;
            itemGroup.SixthVolatilityItem = sixthItem;

            // Same images as the first three buttons, applied to the fourth, fifth and sixth.
            itemGroup.FourthVolatilityItem.Image = frmMainImages.GetMenuImage();
            itemGroup.FourthVolatilityItem.HoverImage = frmMainImages.GetMenuHoverImage();
            itemGroup.FifthVolatilityItem.Image = frmMainImages.GetMenuImage();
            itemGroup.FifthVolatilityItem.HoverImage = frmMainImages.GetMenuHoverImage();
            itemGroup.SixthVolatilityItem.Image = frmMainImages.GetMenuImage();
            itemGroup.SixthVolatilityItem.HoverImage = frmMainImages.GetMenuHoverImage();
            // The fourth, fifth and sixth buttons fill the second column from top to bottom.
            secondColumn.SubItems.Add(itemGroup.FourthVolatilityItem);
            secondColumn.SubItems.Add(itemGroup.FifthVolatilityItem);
            secondColumn.SubItems.Add(itemGroup.SixthVolatilityItem);

            // Buttons go to SharedState by position, from first to sixth: Skew, Index, Smile,
            // Reference, Mode, Draw. Reordering the buttons or these lines changes which button
            // each field holds.
            SharedState.SkewButton = itemGroup.FirstVolatilityItem;
            SharedState.IndexButton = itemGroup.SecondVolatilityItem;
            SharedState.SmileButton = itemGroup.ThirdVolatilityItem;
            SharedState.ReferenceButton = itemGroup.FourthVolatilityItem;
            SharedState.ModeButton = itemGroup.FifthVolatilityItem;
            SharedState.DrawButton = itemGroup.SixthVolatilityItem;
            // Each button has its own handler on the same ItemGroupHolder, and the handler number
            // matches the button number.
            itemGroup.FirstVolatilityItem.Click += new EventHandler(itemGroup.OnFirstVolatilityClick);
            itemGroup.SecondVolatilityItem.Click += new EventHandler(itemGroup.OnSecondVolatilityClick);
            itemGroup.ThirdVolatilityItem.Click += new EventHandler(itemGroup.OnThirdVolatilityClick);
            itemGroup.FourthVolatilityItem.Click += new EventHandler(itemGroup.OnFourthVolatilityClick);
            itemGroup.FifthVolatilityItem.Click += new EventHandler(itemGroup.OnFifthVolatilityClick);
            itemGroup.SixthVolatilityItem.Click += new EventHandler(itemGroup.OnSixthVolatilityClick);

            // The crosshair button has its own handler object. Its Owner is set before the click
            // handler is attached.
            CrosshairToggleHandler2 crosshairHandler = new CrosshairToggleHandler2();
            crosshairHandler.Owner = this;
            ButtonItem crosshairItem = new ButtonItem();
            crosshairItem.Text = RibbonIcebergStrategyVolatilityIndex.GetCrosshairText();
            // Unlike the other buttons, this one puts its image above the text and keeps the
            // default button style.
            crosshairItem.ImagePosition = eImagePosition.Top;
            crosshairHandler.CrosshairItem = crosshairItem;
            // Added to mainContainer after both groups, so it is the third and last item of the
            // bar.
            mainContainer.SubItems.Add(crosshairHandler.CrosshairItem);
            SharedState.HasCrosshairButton = crosshairHandler.CrosshairItem;
            // The icon path is made from three parts: basePath, a folder name and a file name.
            // Image.FromFile throws FileNotFoundException if the file is missing and
            // OutOfMemoryException if the file is not a valid image. Either exception stops the
            // method here, before the tab is added to ribbonControl, and leaves SharedState
            // holding items that were never shown. GDI+ keeps the file locked until the image is
            // disposed.
            crosshairHandler.CrosshairItem.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(5, null, typeof(RibbonIcebergOptionsEvaluator3D), 1626914460), FrmNotifyFeatureTriggerLevels.GetFileName(5, null, 352863421, null)), true);
            // The hover icon is loaded the same way from another file name, so the same exceptions
            // and file lock apply.
            crosshairHandler.CrosshairItem.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(7, null, typeof(ChartUpdateContext), 1626914462), RibbonIcebergStrategyWhatIf.GetHoverFileName(8, 4L, 1538806602, 22)), true);
            crosshairHandler.CrosshairItem.Click += new EventHandler(crosshairHandler.OnCrosshairClick);

            // The bar goes into the tab's panel only now, after its whole item tree is built.
            volatilityTab.Panel.Controls.Add(ribbonBar);
            // The panel is added to the control's Controls before the tab is added to Items. This
            // follows the order used for the bar and the panel above.
            ribbonControl.Controls.Add(volatilityTab.Panel);
            ribbonControl.Items.Add(volatilityTab);
        }
    }
}
