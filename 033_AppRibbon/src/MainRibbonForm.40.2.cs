/*
 * Builds one ribbon tab and registers it with the ribbon host once it is complete. The tab holds
 * two bars: a selection bar with three labelled drop-down lists wired to a ChartContainer owned by
 * this form, and a tools bar with four image buttons. Each button opens a menu of three text items
 * that route clicks to handlers on the form. The order matters: the tab gets its panel before
 * BuildRibbonBar and the bars use it, and the panel and tab reach RibbonHost only in the last two
 * steps.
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
        /// Builds every part of the skew tab in a single pass. It keeps no state between calls, so
        /// each call creates a new tab, new bars and new images and adds them to the host again.
        /// </summary>
        private void BuildRibbon8()
        {
            // Base directory for every button image loaded below. It is computed once here and
            // also passed to BuildRibbonBar, so both work from the same folder.
            string imagePath = (string)WatchlistSettingsPanel.ႰႼ<AppDomain>(TextBuilder.ႠႤ('\u0309', 773), '\u013D', 343);

            // 
            // skew tab
            // 
            RibbonTabItem skewTab = new RibbonTabItem();
            skewTab.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႰႼ();
            skewTab.Style = (eDotNetBarStyle)9;
            // The tab reference is stored on RibbonContext before its panel or bars exist. Any
            // code that reads it during the rest of this method sees a tab that is only partly
            // built.
            RibbonContext.Ⴍ = skewTab;
            RibbonPanel tabPanel = new RibbonPanel();
            tabPanel.Dock = DockStyle.Fill;
            // The panel must be attached before BuildRibbonBar is called and before the bars are
            // added. Both later Controls.Add calls go through skewTab.Panel rather than through
            // tabPanel.
            skewTab.Panel = tabPanel;
            BuildRibbonBar(this, skewTab, imagePath, true, false, false);

            // 
            // selection bar
            // 
            RibbonBar selectionBar = new RibbonBar();
            IcebergSettingsPanel2.SetLicenseKey<string, RibbonBar>(selectionBar, brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(29, 1, 182111303, null), 807, '\u030F');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.SetControlText<Control, string>(selectionBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႭႰ(), '\u00E1', 211);
            brameDor.Resources.Forms.Common.ႨႤ<RibbonBar>(selectionBar, 4, 459, 459);

            // The combo boxes and their change handlers are grouped on this container. Setting
            // Owner ties it to this form.
            ChartContainer skewHandlers = new ChartContainer();
            skewHandlers.Owner = this;
            // The vertical main container stacks three row containers. Each row receives its label
            // first and its combo second, so the label comes before its combo within the row.
            ItemContainer mainContainer = new ItemContainer();
            mainContainer.ItemSpacing = 4;
            mainContainer.LayoutOrientation = eOrientation.Vertical;
            selectionBar.Items.Add(mainContainer);

            ItemContainer firstRow = new ItemContainer();
            firstRow.ItemSpacing = 4;
            ItemContainer secondRow = new ItemContainer();
            secondRow.ItemSpacing = 4;
            ItemContainer thirdRow = new ItemContainer();
            thirdRow.ItemSpacing = 4;
            mainContainer.SubItems.Add(firstRow);
            mainContainer.SubItems.Add(secondRow);
            mainContainer.SubItems.Add(thirdRow);

            LabelItem firstLabel = new LabelItem();
            firstLabel.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႠႼ();
            // All three labels get the same settings: 120, 28, then alignment Far followed by
            // Center. Only the text and the trailing arguments differ, so a layout change to one
            // row should be copied to the other two to keep the rows aligned.
            brameDor.frmConnectDataFeed.ႠႷ<LabelItem>(firstLabel, 120, '\u0121', '\u013D');
            brameDor.frmAccountsDetails.ႷႤ<LabelItem>(firstLabel, 28, 1015, 908);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴈ<LabelItem>(firstLabel, StringAlignment.Far, 620, '\u0261');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴈ<LabelItem>(firstLabel, StringAlignment.Center, 683, '\u02A5');

            LabelItem secondLabel = new LabelItem();
            secondLabel.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႭႤ();
            brameDor.frmConnectDataFeed.ႠႷ<LabelItem>(secondLabel, 120, '\u0335', '\u0329');
            brameDor.frmAccountsDetails.ႷႤ<LabelItem>(secondLabel, 28, 347, 288);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴈ<LabelItem>(secondLabel, StringAlignment.Far, 288, '\u012D');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴈ<LabelItem>(secondLabel, StringAlignment.Center, 656, '\u029E');

            LabelItem thirdLabel = new LabelItem();
            thirdLabel.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႭႭ();
            brameDor.frmConnectDataFeed.ႠႷ<LabelItem>(thirdLabel, 120, '\u02A6', '\u02BA');
            brameDor.frmAccountsDetails.ႷႤ<LabelItem>(thirdLabel, 28, 992, 923);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴈ<LabelItem>(thirdLabel, StringAlignment.Far, 501, '\u01F8');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴈ<LabelItem>(thirdLabel, StringAlignment.Center, 67, 'M');

            firstRow.SubItems.Add(firstLabel);
            secondRow.SubItems.Add(secondLabel);
            thirdRow.SubItems.Add(thirdLabel);

            // Each combo gets 200 through two separate helper calls. DropDownList means the user
            // can only pick an existing entry and cannot type free text.
            ComboBoxItem firstCombo = new ComboBoxItem();
            SuperGridPanel.SetComboWidth<ComboBoxItem>(firstCombo, 200, 284, 319);
            brameDor.Resources.Forms.Ribbon.RibbonBroker.ႣႥ<ComboBoxItem>(firstCombo, 200, 484, 414);
            firstCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            // The combo is handed to skewHandlers before it is placed in a row. The rows and
            // RibbonContext both read it back from skewHandlers, not from the local variable.
            skewHandlers.SelectionItem1 = firstCombo;

            ComboBoxItem secondCombo = new ComboBoxItem();
            SuperGridPanel.SetComboWidth<ComboBoxItem>(secondCombo, 200, 941, 910);
            brameDor.Resources.Forms.Ribbon.RibbonBroker.ႣႥ<ComboBoxItem>(secondCombo, 200, 307, 329);
            secondCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            skewHandlers.SelectionItem2 = secondCombo;

            ComboBoxItem thirdCombo = new ComboBoxItem();
            SuperGridPanel.SetComboWidth<ComboBoxItem>(thirdCombo, 200, 367, 332);
            brameDor.Resources.Forms.Ribbon.RibbonBroker.ႣႥ<ComboBoxItem>(thirdCombo, 200, 660, 750);
            thirdCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            skewHandlers.ExpiryItem = thirdCombo;

            // All three properties are assigned by this point, so RibbonContext receives the same
            // three items that skewHandlers exposes.
            RibbonContext.Ⴃ = skewHandlers.SelectionItem1;
            RibbonContext.Ⴗ = skewHandlers.SelectionItem2;
            RibbonContext.Ⴈ = skewHandlers.ExpiryItem;

            // The combos are added after the labels, which puts each one after its label in its
            // row.
            firstRow.SubItems.Add(skewHandlers.SelectionItem1);
            secondRow.SubItems.Add(skewHandlers.SelectionItem2);
            thirdRow.SubItems.Add(skewHandlers.ExpiryItem);

            // Each combo is bound to its own ChartContainer method. The first goes to
            // ApplySkewSelection, the second to ApplySkew2 and the expiry combo to ApplySkew3.
            // Swapping these arguments would send a change to the wrong handler.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႣႷ<ComboBoxItem, EventHandler>(skewHandlers.SelectionItem1, new EventHandler(skewHandlers.ApplySkewSelection), 404, 477);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႣႷ<ComboBoxItem, EventHandler>(skewHandlers.SelectionItem2, new EventHandler(skewHandlers.ApplySkew2), 16, 89);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႣႷ<ComboBoxItem, EventHandler>(skewHandlers.ExpiryItem, new EventHandler(skewHandlers.ApplySkew3), 513, 584);

            // The selection bar is added to the panel first and the tools bar at the end.
            skewTab.Panel.Controls.Add(selectionBar);

            // 
            // tools bar
            // 
            RibbonBar toolsBar = new RibbonBar();
            IcebergSettingsPanel2.SetLicenseKey<string, RibbonBar>(toolsBar, brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(11, 2, 182111300, null), 111, 'G');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.SetControlText<Control, string>(toolsBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႰႷ(), '\u00B1', 131);
            brameDor.Resources.Forms.Common.ႨႤ<RibbonBar>(toolsBar, 4, 617, 617);

            // The first three buttons share this container. The fourth button gets a separate
            // container further down.
            ItemContainer toolsContainer = new ItemContainer();
            toolsContainer.ItemSpacing = 4;
            toolsBar.Items.Add(toolsContainer);

            ButtonItem firstButton = new ButtonItem();
            firstButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႼႤ();
            firstButton.ImagePosition = eImagePosition.Top;
            // AutoExpandOnClick makes a click on the button open its sub-item menu. The buttons
            // have no Click handlers of their own; all actions come from the menu items.
            firstButton.AutoExpandOnClick = true;

            ButtonItem secondButton = new ButtonItem();
            secondButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႭႷ();
            secondButton.ImagePosition = eImagePosition.Top;
            secondButton.AutoExpandOnClick = true;

            ButtonItem thirdButton = new ButtonItem();
            thirdButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႰႭ();
            thirdButton.ImagePosition = eImagePosition.Top;
            thirdButton.AutoExpandOnClick = true;

            toolsContainer.SubItems.Add(firstButton);
            toolsContainer.SubItems.Add(secondButton);
            toolsContainer.SubItems.Add(thirdButton);

            // Each path is imagePath plus two further segments. Image.FromFile throws if a file is
            // missing or is not a valid image, and that exception ends the method before the tab
            // is added to RibbonHost. The loaded image keeps its file locked for as long as the
            // Image object lives.
            firstButton.Image = Image.FromFile(Path.Combine(imagePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(3, null, 826341456, 10L), FeedConnection.DecodeString(307719985, null, 3)), true);
            firstButton.HoverImage = Image.FromFile(Path.Combine(imagePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(2, null, 826341457, 10L), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(15, 8, 182110456, null)), true);
            secondButton.Image = Image.FromFile(Path.Combine(imagePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(0, null, 826341459, 9L), OrderConfirmationPanel.DecodeString(1955389555, 7, 6L, 10)), true);
            secondButton.HoverImage = Image.FromFile(Path.Combine(imagePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(5, null, 826341462, 1L), FeedConnection.DecodeString(307718790, null, 2)), true);
            thirdButton.Image = Image.FromFile(Path.Combine(imagePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(0, null, 826341459, 4L), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(16, 1, 182110849, null)), true);
            thirdButton.HoverImage = Image.FromFile(Path.Combine(imagePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(2, null, 826341457, 2L), brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45598422, null, 5)), true);

            // The nine items reuse three captions in a cycle: items 1, 4 and 7 share one text,
            // items 2, 5 and 8 the next, and items 3, 6 and 9 the last. Every button therefore
            // shows the same three captions in the same order, and the items differ only in their
            // click handlers.
            ButtonItem menuItem1 = new ButtonItem();
            menuItem1.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႠႷ();
            menuItem1.ButtonStyle = eButtonStyle.TextOnlyAlways;
            ButtonItem menuItem2 = new ButtonItem();
            menuItem2.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႭႳ();
            menuItem2.ButtonStyle = eButtonStyle.TextOnlyAlways;
            ButtonItem menuItem3 = new ButtonItem();
            menuItem3.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႭႥ();
            menuItem3.ButtonStyle = eButtonStyle.TextOnlyAlways;
            ButtonItem menuItem4 = new ButtonItem();
            menuItem4.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႠႷ();
            menuItem4.ButtonStyle = eButtonStyle.TextOnlyAlways;
            ButtonItem menuItem5 = new ButtonItem();
            menuItem5.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႭႳ();
            menuItem5.ButtonStyle = eButtonStyle.TextOnlyAlways;
            ButtonItem menuItem6 = new ButtonItem();
            menuItem6.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႭႥ();
            menuItem6.ButtonStyle = eButtonStyle.TextOnlyAlways;
            ButtonItem menuItem7 = new ButtonItem();
            menuItem7.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႠႷ();
            menuItem7.ButtonStyle = eButtonStyle.TextOnlyAlways;
            ButtonItem menuItem8 = new ButtonItem();
            menuItem8.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႭႳ();
            menuItem8.ButtonStyle = eButtonStyle.TextOnlyAlways;
            ButtonItem menuItem9 = new ButtonItem();
            menuItem9.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႭႥ();
            menuItem9.ButtonStyle = eButtonStyle.TextOnlyAlways;

            // Items 1 to 3 go under the first button, 4 to 6 under the second and 7 to 9 under the
            // third. The order of these calls sets the order of each menu.
            firstButton.SubItems.Add(menuItem1);
            firstButton.SubItems.Add(menuItem2);
            firstButton.SubItems.Add(menuItem3);
            secondButton.SubItems.Add(menuItem4);
            secondButton.SubItems.Add(menuItem5);
            secondButton.SubItems.Add(menuItem6);
            thirdButton.SubItems.Add(menuItem7);
            thirdButton.SubItems.Add(menuItem8);
            thirdButton.SubItems.Add(menuItem9);

            // Each item is wired to a handler on this form, not on skewHandlers. For example, the
            // second caption under the first button runs OnToolsClick, and the same caption under
            // the second button runs OnChartStateClick.
            menuItem1.Click += new EventHandler(OnVolatilityFinderThirdClick);
            menuItem2.Click += new EventHandler(OnToolsClick);
            menuItem3.Click += new EventHandler(OnStrikeActionClick);
            menuItem4.Click += new EventHandler(OnVolatilityFinderFourthClick);
            menuItem5.Click += new EventHandler(OnChartStateClick);
            menuItem6.Click += new EventHandler(OnChartRefreshClick);
            menuItem7.Click += new EventHandler(OnStrikeChartClick);
            menuItem8.Click += new EventHandler(OnChartSettingsClick);
            menuItem9.Click += new EventHandler(OnSplashScreenSecondClick);

            // A second container in the tools bar keeps the fourth button in its own group,
            // separate from the first three.
            ItemContainer extraContainer = new ItemContainer();
            extraContainer.ItemSpacing = 4;
            toolsBar.Items.Add(extraContainer);

            ButtonItem fourthButton = new ButtonItem();
            fourthButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႭႼ();
            fourthButton.ImagePosition = eImagePosition.Top;
            fourthButton.AutoExpandOnClick = true;
            extraContainer.SubItems.Add(fourthButton);
            // The fourth button's images are loaded only after the button is added to its
            // container. A failed load here leaves the button already in the tools bar, but the
            // tab never reaches the host.
            fourthButton.Image = Image.FromFile(Path.Combine(imagePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(1, null, 826341458, 12L), brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45598599, null, 5)), true);
            fourthButton.HoverImage = Image.FromFile(Path.Combine(imagePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341463, 15L), brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(5, 1596270220, 6)), true);

            // The same three captions are reused here, so this menu matches the other three.
            ButtonItem menuItem10 = new ButtonItem();
            menuItem10.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႠႷ();
            menuItem10.ButtonStyle = eButtonStyle.TextOnlyAlways;
            ButtonItem menuItem11 = new ButtonItem();
            menuItem11.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႭႳ();
            menuItem11.ButtonStyle = eButtonStyle.TextOnlyAlways;
            ButtonItem menuItem12 = new ButtonItem();
            menuItem12.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႭႥ();
            menuItem12.ButtonStyle = eButtonStyle.TextOnlyAlways;

            fourthButton.SubItems.Add(menuItem10);
            fourthButton.SubItems.Add(menuItem11);
            fourthButton.SubItems.Add(menuItem12);

            // These handlers are separate from the nine above, so the fourth button's menu behaves
            // differently from the others even though it shows the same captions.
            menuItem10.Click += new EventHandler(OnVolatilityFinderFifthClick);
            menuItem11.Click += new EventHandler(OnSkewActionSecondClick);
            menuItem12.Click += new EventHandler(OnNotifyTriggerLevelsClick);

            skewTab.Panel.Controls.Add(toolsBar);

            // The panel is added to the host's controls and the tab to its items. Both steps are
            // needed for the tab to appear with its content. They come last, so an exception in
            // any earlier step leaves the host unchanged, even though RibbonContext already refers
            // to the tab and the combos.
            RibbonHost.ႷႥ.Controls.Add(skewTab.Panel);
            RibbonHost.ႷႥ.Items.Add(skewTab);
        }
    }
}
