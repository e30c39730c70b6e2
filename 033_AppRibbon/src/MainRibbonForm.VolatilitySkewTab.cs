/*
 * Builds the volatility skew tab of the main ribbon and attaches it to the form's ribbon control.
 * The method creates the tab and its panel, hands them to CreateRibbonBar, and then fills two
 * ribbon bars. The first bar holds three expiry rows of label and combo, a strike-count picker and
 * a crosshair toggle. The second bar holds the view and stop dropdown buttons and an actions menu.
 * Each interactive item is wired to a handler on a small holder object or on the form, and most
 * are also stored on AccountBar so other code reaches the same instances.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Runs its steps strictly in order: tab and panel first, then the shared CreateRibbonBar
        /// call, then the expiry bar, then the view bar, and last the registration with
        /// ribbonControl. The panel must exist before anything calls skewTab.Panel.Controls.Add,
        /// and each bar is added to the panel only after all of its items are built.
        /// </summary>
        private void BuildRibbon7()
        {
            // Root folder for every image path below; each image is located with
            // Path.Combine(baseDirectory, folder, file).
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;

            RibbonTabItem skewTab = new RibbonTabItem();
            skewTab.Text = RibbonIcebergStrategyVolatilitySkew.SkewTabText();
            skewTab.Style = eDotNetBarStyle.StyleManagerControlled;

            // AccountBar gets the tab reference before the panel is attached or filled, so it
            // points at the same object that is finally added to ribbonControl.
            AccountBar.VolatilitySkewTab = skewTab;
            RibbonPanel skewPanel = new RibbonPanel();
            skewPanel.Dock = DockStyle.Fill;
            // The panel is attached before CreateRibbonBar runs and before either bar is added,
            // because both later steps reach the panel through skewTab.Panel.
            skewTab.Panel = skewPanel;

            // Runs before the two bars below are built, so whatever it adds to the tab comes ahead
            // of expiryBar and viewBar in the panel's Controls.
            CreateRibbonBar(this, skewTab, baseDirectory, true, false, false);

            RibbonBar expiryBar = new RibbonBar();
            // The bar's LicenseKey is set from a DecodeString result, and the same is done for
            // viewBar below.
            expiryBar.LicenseKey = frmStrategySettings.DecodeString(7, 5, 182111299, null);
            expiryBar.Text = RibbonIcebergStrategyVolatilitySkew.SkewBarText();
            expiryBar.ItemSpacing = 4;

            // Expiry selectors: three rows of label + combo
            ComboContext comboContext = new ComboContext();
            // Owner gives the context a back-reference to this form; the three expiry combos and
            // their selection handlers are attached to this same context below.
            comboContext.Owner = this;
            ItemContainer expiryRows = new ItemContainer();
            expiryRows.ItemSpacing = 4;
            // The vertical container stacks the three rows. Each row then receives a label
            // followed by a combo, which pairs every label with its combo.
            expiryRows.LayoutOrientation = eOrientation.Vertical;
            expiryBar.Items.Add(expiryRows);

            ItemContainer firstRow = new ItemContainer();
            firstRow.ItemSpacing = 4;
            ItemContainer secondRow = new ItemContainer();
            secondRow.ItemSpacing = 4;
            ItemContainer thirdRow = new ItemContainer();
            thirdRow.ItemSpacing = 4;
            expiryRows.SubItems.Add(firstRow);
            expiryRows.SubItems.Add(secondRow);
            expiryRows.SubItems.Add(thirdRow);

            // All three expiry labels are 120 by 28, right-aligned (Far) and vertically centered,
            // so their text lines up against the combos that follow in each row.
            LabelItem firstLabel = new LabelItem();
            firstLabel.Text = RibbonIcebergStrategyVolatilitySkew.FirstExpiryLabel();
            firstLabel.Width = 120;
            firstLabel.Height = 28;
            firstLabel.TextAlignment = StringAlignment.Far;
            firstLabel.TextLineAlignment = StringAlignment.Center;

            LabelItem secondLabel = new LabelItem();
            secondLabel.Text = RibbonIcebergStrategyVolatilitySkew.SecondExpiryLabel();
            secondLabel.Width = 120;
            secondLabel.Height = 28;
            secondLabel.TextAlignment = StringAlignment.Far;
            secondLabel.TextLineAlignment = StringAlignment.Center;

            LabelItem thirdLabel = new LabelItem();
            thirdLabel.Text = RibbonIcebergStrategyVolatilitySkew.ThirdExpiryLabel();
            thirdLabel.Width = 120;
            thirdLabel.Height = 28;
            thirdLabel.TextAlignment = StringAlignment.Far;
            thirdLabel.TextLineAlignment = StringAlignment.Center;

            // Labels go into the rows before the combos, so each row shows its label first.
            firstRow.SubItems.Add(firstLabel);
            secondRow.SubItems.Add(secondLabel);
            thirdRow.SubItems.Add(thirdLabel);

            // Each expiry combo is 200 wide and uses DropDownList, so the user can only pick
            // existing entries and cannot type. This method adds no entries to the three expiry
            // combos.
            ComboBoxItem firstCombo = new ComboBoxItem();
            firstCombo.ComboWidth = 200;
            firstCombo.DropDownWidth = 200;
            firstCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            // Storing the combo on comboContext lets that context's selection handlers reach it.
            comboContext.FirstSkewItem = firstCombo;

            ComboBoxItem secondCombo = new ComboBoxItem();
            secondCombo.ComboWidth = 200;
            secondCombo.DropDownWidth = 200;
            secondCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            comboContext.SecondSkewItem = secondCombo;

            ComboBoxItem thirdCombo = new ComboBoxItem();
            thirdCombo.ComboWidth = 200;
            thirdCombo.DropDownWidth = 200;
            thirdCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            comboContext.ThirdSkewItem = thirdCombo;

            // AccountBar and comboContext now hold the same three combo instances, so a change
            // made through either one shows in the ribbon.
            AccountBar.FirstSkewCombo = comboContext.FirstSkewItem;
            AccountBar.SecondSkewCombo = comboContext.SecondSkewItem;
            AccountBar.ThirdSkewCombo = comboContext.ThirdSkewItem;

            firstRow.SubItems.Add(comboContext.FirstSkewItem);
            secondRow.SubItems.Add(comboContext.SecondSkewItem);
            thirdRow.SubItems.Add(comboContext.ThirdSkewItem);

            // Each combo gets its own numbered handler; for example, a change in the second combo
            // calls OnSkewStrikeSelection2. No selection is set during the build, so none of these
            // handlers fires here.
            comboContext.FirstSkewItem.SelectedIndexChanged += new EventHandler(comboContext.OnSkewStrikeSelection1);
            comboContext.SecondSkewItem.SelectedIndexChanged += new EventHandler(comboContext.OnSkewStrikeSelection2);
            comboContext.ThirdSkewItem.SelectedIndexChanged += new EventHandler(comboContext.OnSkewStrikeSelection3);

            // Strike count selector
            StrategyComboContext strikeContext = new StrategyComboContext();
            strikeContext.Owner = this;
            // Uses the same three-row vertical layout as the expiry block. Only the middle row
            // gets a combo; the top and bottom rows hold labels with empty text.
            ItemContainer strikeRows = new ItemContainer();
            strikeRows.ItemSpacing = 4;
            strikeRows.LayoutOrientation = eOrientation.Vertical;
            expiryBar.Items.Add(strikeRows);

            ItemContainer strikeTopRow = new ItemContainer();
            strikeTopRow.ItemSpacing = 4;
            ItemContainer strikeMiddleRow = new ItemContainer();
            strikeMiddleRow.ItemSpacing = 4;
            ItemContainer strikeBottomRow = new ItemContainer();
            strikeBottomRow.ItemSpacing = 4;
            strikeRows.SubItems.Add(strikeTopRow);
            strikeRows.SubItems.Add(strikeMiddleRow);
            strikeRows.SubItems.Add(strikeBottomRow);

            // The strike labels are 60 wide, half the expiry label width, with the same 28 height
            // and alignment so the rows match the expiry rows in height.
            LabelItem strikeTopLabel = new LabelItem();
            strikeTopLabel.Text = string.Empty;
            strikeTopLabel.Width = 60;
            strikeTopLabel.Height = 28;
            strikeTopLabel.TextAlignment = StringAlignment.Far;
            strikeTopLabel.TextLineAlignment = StringAlignment.Center;

            LabelItem strikeMiddleLabel = new LabelItem();
            strikeMiddleLabel.Text = RibbonChart.DecodeString(3, 1596269832, 15);
            strikeMiddleLabel.Width = 60;
            strikeMiddleLabel.Height = 28;
            strikeMiddleLabel.TextAlignment = StringAlignment.Far;
            strikeMiddleLabel.TextLineAlignment = StringAlignment.Center;

            LabelItem strikeBottomLabel = new LabelItem();
            strikeBottomLabel.Text = string.Empty;
            strikeBottomLabel.Width = 60;
            strikeBottomLabel.Height = 28;
            strikeBottomLabel.TextAlignment = StringAlignment.Far;
            strikeBottomLabel.TextLineAlignment = StringAlignment.Center;

            strikeTopRow.SubItems.Add(strikeTopLabel);
            strikeMiddleRow.SubItems.Add(strikeMiddleLabel);
            strikeBottomRow.SubItems.Add(strikeBottomLabel);

            // The strike-count combo is narrower than the expiry combos, at 120, and is also
            // DropDownList.
            ComboBoxItem strikeCountCombo = new ComboBoxItem();
            strikeCountCombo.ComboWidth = 120;
            strikeCountCombo.DropDownWidth = 120;
            strikeCountCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            strikeContext.StrikeCountItem = strikeCountCombo;

            // Clearing first guarantees the list ends with exactly the eight entries added below.
            strikeContext.StrikeCountItem.Items.Clear();
            // Each ComboItem pairs display text with an integer value. The counts run 5, 9, 17,
            // 25, 33, 49, 65.
            strikeContext.StrikeCountItem.Items.Add(new ComboItem(RibbonIcebergStrategyGeneral.Strikes5Text(), 5));
            strikeContext.StrikeCountItem.Items.Add(new ComboItem(RibbonIcebergStrategyGeneral.Strikes9Text(), 9));
            strikeContext.StrikeCountItem.Items.Add(new ComboItem(RibbonIcebergStrategyGeneral.Strikes17Text(), 17));
            strikeContext.StrikeCountItem.Items.Add(new ComboItem(RibbonIcebergStrategyGeneral.Strikes25Text(), 25));
            strikeContext.StrikeCountItem.Items.Add(new ComboItem(RibbonIcebergStrategyGeneral.Strikes33Text(), 33));
            strikeContext.StrikeCountItem.Items.Add(new ComboItem(RibbonIcebergStrategyGeneral.Strikes49Text(), 49));
            strikeContext.StrikeCountItem.Items.Add(new ComboItem(RibbonIcebergStrategyGeneral.Strikes65Text(), 65));
            // The all-strikes entry carries 100000 as its value, far above every other choice in
            // the list.
            strikeContext.StrikeCountItem.Items.Add(new ComboItem(RibbonIcebergStrategyGeneral.AllStrikesText(), 100000));
            // The handler is attached after the list is filled. Adding items does not change
            // SelectedIndex, so filling the list does not call ApplySkewNumStrikes.
            strikeContext.StrikeCountItem.SelectedIndexChanged += new EventHandler(strikeContext.ApplySkewNumStrikes);

            strikeMiddleRow.SubItems.Add(strikeContext.StrikeCountItem);
            // AccountBar receives the same combo instance that strikeContext holds.
            AccountBar.StrikeCountCombo = strikeContext.StrikeCountItem;

            // Crosshair toggle
            ImageButtonHolder crosshairContext = new ImageButtonHolder();
            crosshairContext.Owner = this;
            // This column holds only the crosshair button and keeps the container's default
            // orientation.
            ItemContainer crosshairColumn = new ItemContainer();
            crosshairColumn.ItemSpacing = 4;
            expiryBar.Items.Add(crosshairColumn);

            ButtonItem crosshairButton = new ButtonItem();
            crosshairButton.Text = RibbonIcebergStrategyGeneral.CrosshairText();
            crosshairButton.ImagePosition = eImagePosition.Top;
            // AutoCheckOnClick flips Checked before Click fires, so OnSkewCrosshairClick sees the
            // new on/off state.
            crosshairButton.AutoCheckOnClick = true;
            crosshairContext.CrosshairCheckItem = crosshairButton;

            crosshairColumn.SubItems.Add(crosshairContext.CrosshairCheckItem);
            // Image and HoverImage are loaded from files under baseDirectory with the same extra
            // arguments (true, 'g', 0). Every button image in this method follows this pattern.
            crosshairContext.CrosshairCheckItem.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(3, null, 826341456, 10L), RibbonIcebergPortfolio.DecodeString(45596811, null, 2)), true, 'g', 0);
            crosshairContext.CrosshairCheckItem.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(3, null, 826341456, 8L), ResourceLookup.DecodeString('\u009C', 144713088, null, 0)), true, 'g', 0);
            // Click is wired after the button is fully set up. Because of AutoCheckOnClick, the
            // handler runs with Checked already toggled.
            crosshairContext.CrosshairCheckItem.Click += new EventHandler(crosshairContext.OnSkewCrosshairClick);

            AccountBar.CrosshairButton = crosshairContext.CrosshairCheckItem;
            // expiryBar is added to the panel only after all its items are built, and before
            // viewBar is added, so it comes first in the panel's Controls.
            skewTab.Panel.Controls.Add(expiryBar);

            // View bar
            RibbonBar viewBar = new RibbonBar
            {
                LicenseKey = frmStrategySettings.DecodeString(20, 6, 182111296, null),
                Text = RibbonIcebergStrategyVolatilitySkew.ViewBarText(),
                ItemSpacing = 4
            };

            // One container holds the view button, the stop button and, further below, the actions
            // button, in the order they are added.
            ItemContainer viewContainer = new ItemContainer { ItemSpacing = 4 };
            viewBar.Items.Add(viewContainer);

            // With AutoExpandOnClick, clicking the button opens its sub-item menu. The top-level
            // view and stop buttons get no Click handler here; only their menu entries do.
            ButtonItem viewSkewButton = new ButtonItem();
            viewSkewButton.Text = frmMain_it.DecodeString(1083112945, 6, 0);
            viewSkewButton.ImagePosition = eImagePosition.Top;
            viewSkewButton.AutoExpandOnClick = true;

            ButtonItem stopSkewButton = new ButtonItem();
            stopSkewButton.Text = RibbonIcebergIVCompare.DecodeString(0, 13, 2046528815, 11);
            stopSkewButton.ImagePosition = eImagePosition.Top;
            stopSkewButton.AutoExpandOnClick = true;

            viewContainer.SubItems.Add(viewSkewButton);
            viewContainer.SubItems.Add(stopSkewButton);

            viewSkewButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(8, null, 826341467, 8L), RibbonChart.DecodeString(8, 1596269837, 6)), true, 'g', 0);
            viewSkewButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(7, null, 826341460, 0L), OrderConfirmationPanel.DecodeString(1955389581, 2, 0L, 11)), true, 'g', 0);
            stopSkewButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(5, null, 826341462, 7L), RibbonIcebergPortfolio.DecodeString(45598594, null, 0)), true, 'g', 0);
            stopSkewButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(0, null, 826341459, 0L), RibbonChart.DecodeString(7, 1596270222, 3)), true, 'g', 0);

            // The three entries added to viewSkewButton each get their own form handler at the
            // wiring step below.
            ButtonItem viewRealTimeItem = new ButtonItem();
            viewRealTimeItem.Text = ResourceLookup.DecodeString('\u00BD', 144713715, null, 6);
            ButtonItem viewSecondItem = new ButtonItem();
            viewSecondItem.Text = ResourceLookup.DecodeString('\u0089', 144713667, null, 0);
            ButtonItem viewThirdItem = new ButtonItem();
            viewThirdItem.Text = ResourceLookup.DecodeString('\u00A8', 144713676, null, 5);

            viewSkewButton.SubItems.Add(viewRealTimeItem);
            viewSkewButton.SubItems.Add(viewSecondItem);
            viewSkewButton.SubItems.Add(viewThirdItem);

            // The stop menu mirrors the view menu: three entries, each wired to its own form
            // handler.
            ButtonItem stopFirstItem = new ButtonItem();
            stopFirstItem.Text = ResourceLookup.DecodeString('y', 144713718, null, 3);
            ButtonItem stopSecondItem = new ButtonItem();
            stopSecondItem.Text = ResourceLookup.DecodeString('\u00BC', 144713667, null, 0);
            ButtonItem stopThirdItem = new ButtonItem();
            stopThirdItem.Text = ResourceLookup.DecodeString('1', 144713674, null, 3);

            stopSkewButton.SubItems.Add(stopFirstItem);
            stopSkewButton.SubItems.Add(stopSecondItem);
            stopSkewButton.SubItems.Add(stopThirdItem);

            // These handlers are methods of the form itself, unlike the first bar, where the
            // handlers live on holder objects.
            viewRealTimeItem.Click += new EventHandler(OnVolatilityViewSkewRealTimeClick);
            viewSecondItem.Click += new EventHandler(OnVolatilityViewSkewSecondClick);
            viewThirdItem.Click += new EventHandler(OnVolatilityViewSkewThirdClick);
            stopFirstItem.Click += new EventHandler(OnVolatilityViewSkewStopClick);
            stopSecondItem.Click += new EventHandler(OnVolatilityViewSkewStopSecondClick);
            stopThirdItem.Click += new EventHandler(OnVolatilityViewSkewStopThirdClick);

            // Actions menu
            ButtonItem actionsButton = new ButtonItem();
            actionsButton.Text = RibbonIcebergStrategyVolatilitySkew.ActionsButtonText();
            actionsButton.ImagePosition = eImagePosition.Top;
            actionsButton.AutoExpandOnClick = true;

            viewContainer.SubItems.Add(actionsButton);
            actionsButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(2, null, 826341457, 12L), FeedConnection.DecodeString(307719986, null, 0)), true, 'g', 0);
            actionsButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(4, null, 826341463, 6L), frmStrategySettings.DecodeString(15, 5, 182110453, null)), true, 'g', 0);

            ButtonItem planningItem = new ButtonItem();
            planningItem.Text = RibbonIcebergStrategyVolatilitySkew.PlanningButtonText();
            // TextOnlyAlways makes each actions menu entry show text only, without an image.
            planningItem.ButtonStyle = eButtonStyle.TextOnlyAlways;

            ButtonItem skewActionItem = new ButtonItem();
            skewActionItem.Text = RibbonIcebergStrategyVolatilitySkew.SkewActionText();
            skewActionItem.ButtonStyle = eButtonStyle.TextOnlyAlways;

            ButtonItem chartActionItem = new ButtonItem();
            chartActionItem.Text = RibbonIcebergStrategyVolatilitySkew.ChartActionText();
            chartActionItem.ButtonStyle = eButtonStyle.TextOnlyAlways;

            actionsButton.SubItems.Add(planningItem);
            actionsButton.SubItems.Add(skewActionItem);
            actionsButton.SubItems.Add(chartActionItem);

            // Each of the three actions entries maps to one form handler: planning, skew and
            // chart.
            planningItem.Click += new EventHandler(OnStrategyPlanningClick);
            skewActionItem.Click += new EventHandler(OnSkewActionClick);
            chartActionItem.Click += new EventHandler(OnChartActionClick);

            // viewBar is added after expiryBar, so it follows it in the panel's Controls.
            skewTab.Panel.Controls.Add(viewBar);

            // The panel goes into ribbonControl.Controls before the tab is added to Items, so the
            // tab's panel already belongs to the ribbon control when the tab appears.
            ribbonControl.Controls.Add(skewTab.Panel);
            ribbonControl.Items.Add(skewTab);
        }
    }
}
