using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using beeUI;

namespace beeBookDX
{
    partial class ctlBook
    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(ctlBook));
            this.ButtonStyleToken.contentPanel = new System.Windows.Forms.Panel();
            this.ButtonStyleToken.tabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.tabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.ButtonStyleToken.tabContentPanel = new DevComponents.DotNetBar.PanelEx();
            this.ButtonStyleToken.tabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.tabPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabContentPanel2 = new DevComponents.DotNetBar.PanelEx();
            this.tabItem2 = new DevComponents.DotNetBar.SuperTabItem();
            this.pnlAdditional = new System.Windows.Forms.Panel();
            this.ButtonStyleToken.buttonsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ButtonStyleToken.openOrderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bidPanel = new System.Windows.Forms.Panel();
            this.orderAmountLabel = new System.Windows.Forms.Label();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.SellButton = new DevComponents.DotNetBar.ButtonX();
            this.BuyButton = new DevComponents.DotNetBar.ButtonX();
            this.ButtonStyleToken.ticksCaptionLabel = new System.Windows.Forms.Label();
            this.ButtonStyleToken.secondsCaptionLabel = new System.Windows.Forms.Label();
            this.buttonCaptionLabel = new System.Windows.Forms.Label();
            this.chkSmartMove = new DevComponents.DotNetBar.ButtonX();
            this.txtSmartMoveTicks = new DevComponents.Editors.IntegerInput();
            this.txtSmartMoveSeconds = new DevComponents.Editors.IntegerInput();
            this.layoutPanel2 = new beeUI.beeTableLayoutPanel();
            this.ButtonStyleToken.editOrderButton = new DevComponents.DotNetBar.ButtonX();
            this.sellButton = new DevComponents.DotNetBar.ButtonX();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.ButtonStyleToken.orderEntryLayout = new beeUI.beeTableLayoutPanel();
            this.txtPrice = new DataFeedUI.TextBoxPriceControl();
            this.txtQuantity = new beeUI.beeDoubleInput();
            this.ButtonStyleToken.priceCaptionLabel = new System.Windows.Forms.Label();
            this.lblQuantity = new System.Windows.Forms.Label();
            this.ButtonStyleToken.orderTypeLabel = new System.Windows.Forms.Label();
            this.cmbOrderType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.menuPanel = new System.Windows.Forms.Panel();
            this.priceTableLayout = new beeUI.beeTableLayoutPanel();
            this.priceLabel = new System.Windows.Forms.Label();
            this.lblPrice = new System.Windows.Forms.Label();
            this.ButtonStyleToken.infoLabel = new System.Windows.Forms.Label();
            this.lblQuantity2 = new System.Windows.Forms.Label();
            this.askLabel = new System.Windows.Forms.Label();
            this.ButtonStyleToken.priceTypeMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.buyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultPriceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ButtonStyleToken.lastMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ButtonStyleToken.askMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ButtonStyleToken.bidMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.askPanel = new System.Windows.Forms.Panel();
            this.lblOrderAmount = new System.Windows.Forms.Label();
            this.sellPanel = new System.Windows.Forms.Panel();
            this.lblProfitLoss = new System.Windows.Forms.Label();
            this.cancelPanel = new System.Windows.Forms.Panel();
            this.lblAvgPrice = new DevComponents.DotNetBar.LabelX();
            this.ButtonStyleToken.portfolioPanel = new System.Windows.Forms.Panel();
            this.lblPortfolioQty = new System.Windows.Forms.Label();
            this.actionPanel = new System.Windows.Forms.Panel();
            this.lblPendingQty = new System.Windows.Forms.Label();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.lblTargetQty = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.beeTableLayoutPanel2 = new beeUI.beeTableLayoutPanel();
            this.cmbStrumento = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.ButtonStyleToken.quoteRequestButton = new DevComponents.DotNetBar.ButtonX();
            this.ButtonStyleToken.mainPanel = new System.Windows.Forms.Panel();
            this.ButtonStyleToken.imageList = new System.Windows.Forms.ImageList(this.components);
            this.ButtonStyleToken.contentPanel.SuspendLayout();
            ((ISupportInitialize)(this.ButtonStyleToken.tabControl)).BeginInit();
            this.ButtonStyleToken.tabControl.SuspendLayout();
            this.tabPanel.SuspendLayout();
            this.tabPanel2.SuspendLayout();
            this.tabContentPanel2.SuspendLayout();
            this.ButtonStyleToken.buttonsMenu.SuspendLayout();
            this.bidPanel.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            ((ISupportInitialize)(this.txtSmartMoveTicks)).BeginInit();
            ((ISupportInitialize)(this.txtSmartMoveSeconds)).BeginInit();
            this.layoutPanel2.SuspendLayout();
            this.ButtonStyleToken.orderEntryLayout.SuspendLayout();
            ((ISupportInitialize)(this.txtQuantity)).BeginInit();
            this.priceTableLayout.SuspendLayout();
            this.ButtonStyleToken.priceTypeMenu.SuspendLayout();
            this.askPanel.SuspendLayout();
            this.sellPanel.SuspendLayout();
            this.cancelPanel.SuspendLayout();
            this.ButtonStyleToken.portfolioPanel.SuspendLayout();
            this.actionPanel.SuspendLayout();
            this.headerPanel.SuspendLayout();
            this.beeTableLayoutPanel2.SuspendLayout();
            this.ButtonStyleToken.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.ButtonStyleToken.contentPanel.Controls.Add(this.ButtonStyleToken.tabControl);
            resources.ApplyResources(this.ButtonStyleToken.contentPanel, BookMicroChart.LookupString(7L, 1393221350, 8));
            this.ButtonStyleToken.contentPanel.Name = BookMicroChart.LookupString(8L, 1393221359, 1);
            // 
            // tabControl
            // 
            ButtonStyle.SetSuperTabFlags(this.ButtonStyleToken.tabControl, false, 820, 839);
            this.ButtonStyleToken.tabControl.ControlBox.CloseBox.Name = BookTimeSalesGridDX.LookupText(948534281, 7, null, null);
            this.ButtonStyleToken.tabControl.ControlBox.MenuBox.Name = BookTimeSalesGridDX.LookupText(948534283, 5, null, null);
            this.ButtonStyleToken.tabControl.ControlBox.Name = BookTimeSalesGridDX.LookupText(948534285, 3, null, null);
            this.ButtonStyleToken.tabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ButtonStyleToken.tabControl.ControlBox.MenuBox,
            this.ButtonStyleToken.tabControl.ControlBox.CloseBox});
            this.ButtonStyleToken.tabControl.Controls.Add(this.tabPanel);
            this.ButtonStyleToken.tabControl.Controls.Add(this.tabPanel2);
            resources.ApplyResources(this.ButtonStyleToken.tabControl, BookTimeSalesGridDX.LookupText(948534735, 4, null, null));
            ButtonStyle.SetSuperTabFlags(this.ButtonStyleToken.tabControl, false, 117, 1);
            this.ButtonStyleToken.tabControl.Name = BookTimeSalesGridDX.LookupText(948534733, 6, null, null);
            this.ButtonStyleToken.tabControl.ReorderTabsEnabled = true;
            this.ButtonStyleToken.tabControl.SelectedTabIndex = 0;
            this.ButtonStyleToken.tabControl.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.ButtonStyleToken.tabControl.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
            this.ButtonStyleToken.tabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ButtonStyleToken.tabItem,
            this.tabItem2});
            this.ButtonStyleToken.tabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // 
            // tabPanel
            // 
            this.tabPanel.Controls.Add(this.ButtonStyleToken.tabContentPanel);
            resources.ApplyResources(this.tabPanel, BookMicroChart.LookupString(6L, 1393221354, 1));
            this.tabPanel.Name = BookMicroChart.LookupString(8L, 1393221354, 1);
            this.tabPanel.TabItem = this.ButtonStyleToken.tabItem;
            // 
            // tabContentPanel
            // 
            this.ButtonStyleToken.tabContentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ButtonStyleToken.tabContentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.ButtonStyleToken.tabContentPanel, BookTimeSalesGridDX.LookupText(948534732, 2, null, null));
            this.ButtonStyleToken.tabContentPanel.Name = BookTimeSalesGridDX.LookupText(948534728, 6, null, null);
            // 
            // tabItem
            // 
            this.ButtonStyleToken.tabItem.AttachedControl = this.tabPanel;
            this.ButtonStyleToken.tabItem.GlobalItem = false;
            this.ButtonStyleToken.tabItem.Name = BookTimeSalesGridDX.LookupText(948534724, 5, null, null);
            this.ButtonStyleToken.tabItem.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.ButtonStyleToken.tabItem, BookTimeSalesGridDX.LookupText(948534736, 0, null, null));
            // 
            // tabPanel2
            // 
            this.tabPanel2.Controls.Add(this.tabContentPanel2);
            resources.ApplyResources(this.tabPanel2, BookMicroChart.LookupString(8L, 1393221344, 0));
            this.tabPanel2.Name = BookMicroChart.LookupString(11L, 1393221348, 4);
            this.tabPanel2.TabItem = this.tabItem2;
            // 
            // tabContentPanel2
            // 
            this.tabContentPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tabContentPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.tabContentPanel2, BookTimeSalesGridDX.LookupText(948534699, 0, null, null));
            this.tabContentPanel2.Name = BookTimeSalesGridDX.LookupText(948534698, 1, null, null);
            // 
            // tabItem2
            // 
            this.tabItem2.AttachedControl = this.tabPanel2;
            this.tabItem2.GlobalItem = false;
            this.tabItem2.Name = BookTimeSalesGridDX.LookupText(948534698, 4, null, null);
            this.tabItem2.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.tabItem2, BookTimeSalesGridDX.LookupText(948534695, 3, null, null));
            // 
            // pnlAdditional
            // 
            BookTimeSalesGridDX.SetColors(this.pnlAdditional, BookMicroChart.PickColor('å', 246), 'Φ', 904);
            resources.ApplyResources(this.pnlAdditional, BookTimeSalesGridDX.LookupText(948534714, 5, null, null));
            this.pnlAdditional.Name = BookTimeSalesGridDX.LookupText(948534714, 5, null, null);
            // 
            // buttonsMenu
            // 
            this.ButtonStyleToken.buttonsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ButtonStyleToken.openOrderMenuItem});
            this.ButtonStyleToken.buttonsMenu.Name = BookMicroChart.LookupString(11L, 1393221337, 4);
            resources.ApplyResources(this.ButtonStyleToken.buttonsMenu, BookTimeSalesGridDX.LookupText(948534668, 3, null, null));
            // 
            // openOrderMenuItem
            // 
            this.ButtonStyleToken.openOrderMenuItem.Name = BookMicroChart.LookupString(14L, 1393221313, 8);
            resources.ApplyResources(this.ButtonStyleToken.openOrderMenuItem, BookTimeSalesGridDX.LookupText(948534496, 1, null, null));
            this.ButtonStyleToken.openOrderMenuItem.Click += new System.EventHandler(this.OnOpenOrderClick);
            // 
            // bidPanel
            // 
            BookTimeSalesGridDX.SetColors(this.bidPanel, ButtonStyle.GetStatusColor('Ʃ', 402), 'ª', 132);
            this.bidPanel.Controls.Add(this.orderAmountLabel);
            resources.ApplyResources(this.bidPanel, BookMicroChart.LookupString(13L, 1393219891, 4));
            this.bidPanel.Name = BookMicroChart.LookupString(0L, 1393219891, 4);
            // 
            // orderAmountLabel
            // 
            resources.ApplyResources(this.orderAmountLabel, BookMicroChart.LookupString(7L, 1393220919, 1));
            BookTimeSalesGridDX.SetColors(this.orderAmountLabel, BookMicroChart.PickColor('ͷ', 868), 'ǵ', 475);
            BookTimeSalesGridDX.SetColors(this.orderAmountLabel, ButtonStyle.GetStatusColor('¡', 155), '0', 31);
            this.orderAmountLabel.Name = BookMicroChart.LookupString(3L, 1393220918, 0);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = BookMicroChart.PickColor('Ϙ', 972);
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.ButtonStyleToken.contentPanel);
            this.panelEx1.Controls.Add(this.pnlAdditional);
            this.panelEx1.Controls.Add(this.layoutPanel);
            this.panelEx1.Controls.Add(this.menuPanel);
            this.panelEx1.Controls.Add(this.priceTableLayout);
            this.panelEx1.Controls.Add(this.beeTableLayoutPanel2);
            this.panelEx1.Controls.Add(this.bidPanel);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, BookTimeSalesGridDX.LookupText(948534656, 2, null, null));
            this.panelEx1.Name = BookTimeSalesGridDX.LookupText(948534658, 0, null, null);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            ButtonStyle.GetItemStyleColor(this.panelEx1.Style, 358, 'Ő').ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            ButtonStyle.GetItemStyleColor(this.panelEx1.Style, 834, 'ͷ').ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // layoutPanel
            // 
            BookTimeSalesGridDX.SetColors(this.layoutPanel, BookMicroChart.PickColor('§', 180), 'Ȃ', 556);
            resources.ApplyResources(this.layoutPanel, BookTimeSalesGridDX.LookupText(948534682, 5, null, null));
            this.layoutPanel.Controls.Add(this.SellButton, 2, 4);
            this.layoutPanel.Controls.Add(this.BuyButton, 0, 4);
            this.layoutPanel.Controls.Add(this.ButtonStyleToken.ticksCaptionLabel, 2, 2);
            this.layoutPanel.Controls.Add(this.ButtonStyleToken.secondsCaptionLabel, 3, 2);
            this.layoutPanel.Controls.Add(this.buttonCaptionLabel, 0, 2);
            this.layoutPanel.Controls.Add(this.chkSmartMove, 0, 3);
            this.layoutPanel.Controls.Add(this.txtSmartMoveTicks, 2, 3);
            this.layoutPanel.Controls.Add(this.txtSmartMoveSeconds, 3, 3);
            this.layoutPanel.Controls.Add(this.layoutPanel2, 0, 5);
            this.layoutPanel.Controls.Add(this.ButtonStyleToken.orderEntryLayout, 0, 1);
            this.layoutPanel.Name = BookTimeSalesGridDX.LookupText(948534682, 5, null, null);
            // 
            // SellButton
            // 
            this.SellButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.layoutPanel.SetColumnSpan(this.SellButton, 2);
            resources.ApplyResources(this.SellButton, "btnSell");
            this.SellButton.Name = "btnSell";
            this.SellButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.SellButton.Click += new System.EventHandler(this.BtnSell_Click);
            // 
            // BuyButton
            // 
            this.BuyButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.layoutPanel.SetColumnSpan(this.BuyButton, 2);
            resources.ApplyResources(this.BuyButton, "btnBuy");
            this.BuyButton.Name = "btnBuy";
            this.BuyButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.BuyButton.Click += new System.EventHandler(this.BtnBuy_Click);
            // 
            // ticksCaptionLabel
            // 
            resources.ApplyResources(this.ButtonStyleToken.ticksCaptionLabel, BookTimeSalesGridDX.LookupText(948534635, 2, null, null));
            this.ButtonStyleToken.ticksCaptionLabel.Name = BookTimeSalesGridDX.LookupText(948534636, 5, null, null);
            // 
            // secondsCaptionLabel
            // 
            resources.ApplyResources(this.ButtonStyleToken.secondsCaptionLabel, BookTimeSalesGridDX.LookupText(948534628, 8, null, null));
            this.ButtonStyleToken.secondsCaptionLabel.Name = BookTimeSalesGridDX.LookupText(948534638, 2, null, null);
            // 
            // buttonCaptionLabel
            // 
            resources.ApplyResources(this.buttonCaptionLabel, BookTimeSalesGridDX.LookupText(948534625, 6, null, null));
            this.layoutPanel.SetColumnSpan(this.buttonCaptionLabel, 2);
            this.buttonCaptionLabel.Name = BookTimeSalesGridDX.LookupText(948534631, 0, null, null);
            // 
            // chkSmartMove
            // 
            this.chkSmartMove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.chkSmartMove.AutoCheckOnClick = true;
            this.layoutPanel.SetColumnSpan(this.chkSmartMove, 2);
            resources.ApplyResources(this.chkSmartMove, "chkSmartMove");
            this.chkSmartMove.Name = "chkSmartMove";
            this.chkSmartMove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkSmartMove.CheckedChanged += new System.EventHandler(this.ApplySmartMoveStyle);
            // 
            // txtSmartMoveTicks
            // 
            this.txtSmartMoveTicks.BackgroundStyle.Class = BookMicroChart.LookupString(13L, 1393219886, 7);
            this.txtSmartMoveTicks.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtSmartMoveTicks.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.txtSmartMoveTicks, "txtSmartMoveTicks");
            this.txtSmartMoveTicks.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            BookMarketPressure.SetIntegerValue(this.txtSmartMoveTicks, 1, 4, ':');
            this.txtSmartMoveTicks.Name = "txtSmartMoveTicks";
            this.txtSmartMoveTicks.ShowUpDown = true;
            BookMarketPressure.SetIntegerValue(this.txtSmartMoveTicks, 1, 127, '@');
            BookGridDX.SetValueChangedTrigger(this.txtSmartMoveTicks, (DevComponents.Editors.eTriggerType)2, 553, 'Ȭ');
            // 
            // txtSmartMoveSeconds
            // 
            this.txtSmartMoveSeconds.BackgroundStyle.Class = BookMicroChart.LookupString(15L, 1393219885, 4);
            this.txtSmartMoveSeconds.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtSmartMoveSeconds.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.txtSmartMoveSeconds, "txtSmartMoveSeconds");
            this.txtSmartMoveSeconds.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            BookMarketPressure.SetIntegerValue(this.txtSmartMoveSeconds, 10, 455, 'ǹ');
            this.txtSmartMoveSeconds.Name = "txtSmartMoveSeconds";
            this.txtSmartMoveSeconds.ShowUpDown = true;
            BookMarketPressure.SetIntegerValue(this.txtSmartMoveSeconds, 30, 659, 'ʬ');
            BookGridDX.SetValueChangedTrigger(this.txtSmartMoveSeconds, (DevComponents.Editors.eTriggerType)2, 356, 'š');
            // 
            // beeTableLayoutPanel4
            // 
            resources.ApplyResources(this.layoutPanel2, "beeTableLayoutPanel4");
            this.layoutPanel.SetColumnSpan(this.layoutPanel2, 4);
            this.layoutPanel2.Controls.Add(this.ButtonStyleToken.editOrderButton, 2, 0);
            this.layoutPanel2.Controls.Add(this.sellButton, 0, 0);
            this.layoutPanel2.Controls.Add(this.cancelButton, 1, 0);
            this.layoutPanel2.Name = "beeTableLayoutPanel4";
            // 
            // editOrderButton
            // 
            this.ButtonStyleToken.editOrderButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ButtonStyleToken.editOrderButton, "btnEditOrder");
            this.ButtonStyleToken.editOrderButton.Name = "btnEditOrder";
            this.ButtonStyleToken.editOrderButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ButtonStyleToken.editOrderButton.Click += new System.EventHandler(this.BtnEditOrder_Click);
            // 
            // sellButton
            // 
            this.sellButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.sellButton, "btnCancelAll");
            this.sellButton.Name = "btnCancelAll";
            this.sellButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.sellButton.Click += new System.EventHandler(this.BtnCancelOrders_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.cancelButton, "btnFlatAll");
            this.cancelButton.Name = "btnFlatAll";
            this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cancelButton.Click += new System.EventHandler(this.BtnFlatAll_Click);
            // 
            // orderEntryLayout
            // 
            resources.ApplyResources(this.ButtonStyleToken.orderEntryLayout, BookTimeSalesGridDX.LookupText(948534612, 6, null, null));
            this.layoutPanel.SetColumnSpan(this.ButtonStyleToken.orderEntryLayout, 4);
            this.ButtonStyleToken.orderEntryLayout.Controls.Add(this.txtPrice, 1, 1);
            this.ButtonStyleToken.orderEntryLayout.Controls.Add(this.txtQuantity, 0, 1);
            this.ButtonStyleToken.orderEntryLayout.Controls.Add(this.ButtonStyleToken.priceCaptionLabel, 1, 0);
            this.ButtonStyleToken.orderEntryLayout.Controls.Add(this.lblQuantity, 0, 0);
            this.ButtonStyleToken.orderEntryLayout.Controls.Add(this.ButtonStyleToken.orderTypeLabel, 2, 0);
            this.ButtonStyleToken.orderEntryLayout.Controls.Add(this.cmbOrderType, 2, 1);
            this.ButtonStyleToken.orderEntryLayout.Name = BookTimeSalesGridDX.LookupText(948534610, 0, null, null);
            // 
            // txtPrice
            // 
            this.txtPrice.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtPrice, BookTimeSalesGridDX.LookupText(948534610, 7, null, null));
            this.txtPrice.Name = BookTimeSalesGridDX.LookupText(948534610, 7, null, null);
            this.txtPrice.Tag = -1d;
            // 
            // txtQuantity
            // 
            this.txtQuantity.AllowEmptyState = false;
            this.txtQuantity.AutoSetDisplayFormat = true;
            this.txtQuantity.AutoSetIncrement = false;
            this.txtQuantity.BackgroundStyle.Class = BookMicroChart.LookupString(2L, 1393219873, 8);
            this.txtQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.txtQuantity.DisplayFormat = BookTimeSalesGridDX.LookupText(948534343, 3, null, null);
            resources.ApplyResources(this.txtQuantity, BookTimeSalesGridDX.LookupText(948534562, 0, null, null));
            this.txtQuantity.Increment = 1d;
            this.txtQuantity.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            this.txtQuantity.MinValue = 0d;
            this.txtQuantity.Name = BookTimeSalesGridDX.LookupText(948534563, 1, null, null);
            this.txtQuantity.ShowUpDown = true;
            BookGridDX.SetValueChangedTrigger(this.txtQuantity, (DevComponents.Editors.eTriggerType)2, 956, 'ι');
            // 
            // priceCaptionLabel
            // 
            resources.ApplyResources(this.ButtonStyleToken.priceCaptionLabel, BookMicroChart.LookupString(5L, 1393219936, 8));
            this.ButtonStyleToken.priceCaptionLabel.Name = BookMicroChart.LookupString(9L, 1393219947, 3);
            // 
            // lblQuantity
            // 
            resources.ApplyResources(this.lblQuantity, "lblQuantity");
            this.lblQuantity.Name = "lblQuantity";
            // 
            // orderTypeLabel
            // 
            resources.ApplyResources(this.ButtonStyleToken.orderTypeLabel, BookMicroChart.LookupString(12L, 1393219935, 5));
            this.ButtonStyleToken.orderTypeLabel.Name = BookMicroChart.LookupString(4L, 1393219928, 2);
            // 
            // cmbOrderType
            // 
            this.cmbOrderType.DisplayMember = "Text";
            resources.ApplyResources(this.cmbOrderType, "cmbOrderType");
            this.cmbOrderType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbOrderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrderType.FormattingEnabled = true;
            this.cmbOrderType.Name = "cmbOrderType";
            this.cmbOrderType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // menuPanel
            // 
            resources.ApplyResources(this.menuPanel, BookTimeSalesGridDX.LookupText(948534522, 8, null, null));
            this.menuPanel.Name = BookTimeSalesGridDX.LookupText(948534516, 6, null, null);
            // 
            // priceTableLayout
            // 
            BookTimeSalesGridDX.SetColors(this.priceTableLayout, BookMicroChart.PickColor('ʈ', 667), 'Ι', 951);
            resources.ApplyResources(this.priceTableLayout, BookMicroChart.LookupString(7L, 1393220926, 7));
            this.priceTableLayout.Controls.Add(this.priceLabel, 2, 2);
            this.priceTableLayout.Controls.Add(this.lblPrice, 1, 2);
            this.priceTableLayout.Controls.Add(this.ButtonStyleToken.infoLabel, 0, 2);
            this.priceTableLayout.Controls.Add(this.lblQuantity2, 2, 0);
            this.priceTableLayout.Controls.Add(this.askLabel, 1, 0);
            this.priceTableLayout.Controls.Add(this.askPanel, 0, 1);
            this.priceTableLayout.Controls.Add(this.sellPanel, 1, 1);
            this.priceTableLayout.Controls.Add(this.cancelPanel, 2, 1);
            this.priceTableLayout.Controls.Add(this.ButtonStyleToken.portfolioPanel, 2, 3);
            this.priceTableLayout.Controls.Add(this.actionPanel, 1, 3);
            this.priceTableLayout.Controls.Add(this.headerPanel, 0, 3);
            this.priceTableLayout.Controls.Add(this.statusLabel, 0, 0);
            this.priceTableLayout.Name = BookMicroChart.LookupString(9L, 1393220922, 3);
            // 
            // priceLabel
            // 
            resources.ApplyResources(this.priceLabel, BookTimeSalesGridDX.LookupText(948534505, 2, null, null));
            this.priceLabel.Name = BookTimeSalesGridDX.LookupText(948534507, 0, null, null);
            // 
            // lblPrice
            // 
            resources.ApplyResources(this.lblPrice, "lblPrice");
            this.lblPrice.Name = "lblPrice";
            // 
            // infoLabel
            // 
            resources.ApplyResources(this.ButtonStyleToken.infoLabel, BookTimeSalesGridDX.LookupText(948534508, 2, null, null));
            this.ButtonStyleToken.infoLabel.Name = BookTimeSalesGridDX.LookupText(948534507, 5, null, null);
            // 
            // lblQuantity2
            // 
            resources.ApplyResources(this.lblQuantity2, BookMicroChart.LookupString(3L, 1393219915, 0));
            this.lblQuantity2.Name = BookMicroChart.LookupString(5L, 1393219916, 7);
            this.lblQuantity2.Click += new System.EventHandler(this.RefreshAveragePrice);
            // 
            // askLabel
            // 
            resources.ApplyResources(this.askLabel, BookMicroChart.LookupString(0L, 1393220920, 4));
            this.askLabel.ContextMenuStrip = this.ButtonStyleToken.priceTypeMenu;
            this.askLabel.Name = BookMicroChart.LookupString(6L, 1393220924, 0);
            this.askLabel.Click += new System.EventHandler(this.ShowPriceTypeMenu);
            // 
            // priceTypeMenu
            // 
            this.ButtonStyleToken.priceTypeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buyMenuItem});
            this.ButtonStyleToken.priceTypeMenu.Name = BookMicroChart.LookupString(11L, 1393219906, 2);
            resources.ApplyResources(this.ButtonStyleToken.priceTypeMenu, BookMicroChart.LookupString(4L, 1393219910, 6));
            this.ButtonStyleToken.priceTypeMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OnPriceTypeMenuOpening);
            // 
            // buyMenuItem
            // 
            this.buyMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cancelMenuItem,
            this.defaultPriceMenuItem,
            this.ButtonStyleToken.lastMenuItem,
            this.ButtonStyleToken.askMenuItem,
            this.ButtonStyleToken.bidMenuItem});
            this.buyMenuItem.Name = BookMicroChart.LookupString(11L, 1393220026, 7);
            resources.ApplyResources(this.buyMenuItem, BookTimeSalesGridDX.LookupText(948534537, 4, null, null));
            // 
            // associatedOrdersReportToolStripMenuItem
            // 
            this.cancelMenuItem.Name = "associatedOrdersReportToolStripMenuItem";
            resources.ApplyResources(this.cancelMenuItem, "associatedOrdersReportToolStripMenuItem");
            this.cancelMenuItem.Click += new System.EventHandler(this.OnAverageModeSelected);
            // 
            // defaultPriceMenuItem
            // 
            this.defaultPriceMenuItem.Name = BookTimeSalesGridDX.LookupText(948534536, 8, null, null);
            resources.ApplyResources(this.defaultPriceMenuItem, BookMicroChart.LookupString(0L, 1393220900, 6));
            this.defaultPriceMenuItem.Click += new System.EventHandler(this.OnMidModeSelected);
            // 
            // lastMenuItem
            // 
            this.ButtonStyleToken.lastMenuItem.Name = BookMicroChart.LookupString(8L, 1393220006, 3);
            resources.ApplyResources(this.ButtonStyleToken.lastMenuItem, BookTimeSalesGridDX.LookupText(948534477, 5, null, null));
            this.ButtonStyleToken.lastMenuItem.Click += new System.EventHandler(this.OnLastModeSelected);
            // 
            // transactionStatementReportToolStripMenuItem
            // 
            this.ButtonStyleToken.askMenuItem.Name = "transactionStatementReportToolStripMenuItem";
            resources.ApplyResources(this.ButtonStyleToken.askMenuItem, "transactionStatementReportToolStripMenuItem");
            this.ButtonStyleToken.askMenuItem.Click += new System.EventHandler(this.OnAskModeSelected);
            // 
            // initialStripMenuItem
            // 
            this.ButtonStyleToken.bidMenuItem.Name = "initialStripMenuItem";
            resources.ApplyResources(this.ButtonStyleToken.bidMenuItem, "initialStripMenuItem");
            this.ButtonStyleToken.bidMenuItem.Click += new System.EventHandler(this.OnBidModeSelected);
            // 
            // panel6
            // 
            this.askPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.askPanel.ContextMenuStrip = this.ButtonStyleToken.priceTypeMenu;
            this.askPanel.Controls.Add(this.lblOrderAmount);
            resources.ApplyResources(this.askPanel, "panel6");
            this.askPanel.Name = "panel6";
            this.askPanel.Click += new System.EventHandler(this.UpdateLastPriceDisplay);
            // 
            // lblOrderAmount
            // 
            resources.ApplyResources(this.lblOrderAmount, "lblOrderAmount");
            this.lblOrderAmount.Name = "lblOrderAmount";
            // 
            // panel1
            // 
            this.sellPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.sellPanel.ContextMenuStrip = this.ButtonStyleToken.priceTypeMenu;
            this.sellPanel.Controls.Add(this.lblProfitLoss);
            resources.ApplyResources(this.sellPanel, "panel1");
            this.sellPanel.Name = "panel1";
            // 
            // lblProfitLoss
            // 
            this.lblProfitLoss.ContextMenuStrip = this.ButtonStyleToken.priceTypeMenu;
            resources.ApplyResources(this.lblProfitLoss, BookTimeSalesGridDX.LookupText(948535009, 3, null, null));
            this.lblProfitLoss.Name = BookTimeSalesGridDX.LookupText(948535011, 1, null, null);
            // 
            // cancelPanel
            // 
            this.cancelPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cancelPanel.Controls.Add(this.lblAvgPrice);
            resources.ApplyResources(this.cancelPanel, BookTimeSalesGridDX.LookupText(948534520, 7, null, null));
            this.cancelPanel.Name = BookTimeSalesGridDX.LookupText(948534527, 0, null, null);
            this.cancelPanel.Click += new System.EventHandler(this.RefreshAveragePrice);
            // 
            // lblAvgPrice
            // 
            this.lblAvgPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblAvgPrice, BookTimeSalesGridDX.LookupText(948535029, 7, null, null));
            this.lblAvgPrice.Name = BookTimeSalesGridDX.LookupText(948535031, 5, null, null);
            this.lblAvgPrice.Click += new System.EventHandler(this.RefreshAveragePrice);
            // 
            // portfolioPanel
            // 
            this.ButtonStyleToken.portfolioPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ButtonStyleToken.portfolioPanel.Controls.Add(this.lblPortfolioQty);
            resources.ApplyResources(this.ButtonStyleToken.portfolioPanel, BookTimeSalesGridDX.LookupText(948534984, 4, null, null));
            this.ButtonStyleToken.portfolioPanel.Name = BookTimeSalesGridDX.LookupText(948534991, 3, null, null);
            this.ButtonStyleToken.portfolioPanel.Click += new System.EventHandler(this.ApplyPortfolioQuantity);
            // 
            // lblPortfolioQty
            // 
            resources.ApplyResources(this.lblPortfolioQty, BookMicroChart.LookupString(10L, 1393220093, 3));
            this.lblPortfolioQty.Name = BookMicroChart.LookupString(8L, 1393220095, 1);
            this.lblPortfolioQty.Click += new System.EventHandler(this.ApplyPortfolioQuantity);
            // 
            // actionPanel
            // 
            this.actionPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.actionPanel.ContextMenuStrip = this.ButtonStyleToken.buttonsMenu;
            this.actionPanel.Controls.Add(this.lblPendingQty);
            resources.ApplyResources(this.actionPanel, BookTimeSalesGridDX.LookupText(948534497, 5, null, null));
            this.actionPanel.Name = BookTimeSalesGridDX.LookupText(948534497, 5, null, null);
            // 
            // lblPendingQty
            // 
            this.lblPendingQty.ContextMenuStrip = this.ButtonStyleToken.buttonsMenu;
            resources.ApplyResources(this.lblPendingQty, BookMicroChart.LookupString(4L, 1393220078, 6));
            this.lblPendingQty.Name = BookMicroChart.LookupString(2L, 1393220076, 4);
            // 
            // headerPanel
            // 
            this.headerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.headerPanel.Controls.Add(this.lblTargetQty);
            resources.ApplyResources(this.headerPanel, BookTimeSalesGridDX.LookupText(948534991, 8, null, null));
            this.headerPanel.Name = BookTimeSalesGridDX.LookupText(948534977, 6, null, null);
            // 
            // lblTargetQty
            // 
            resources.ApplyResources(this.lblTargetQty, BookTimeSalesGridDX.LookupText(948535002, 0, null, null));
            this.lblTargetQty.Name = BookTimeSalesGridDX.LookupText(948535007, 5, null, null);
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, BookMicroChart.LookupString(15L, 1393220884, 0));
            this.statusLabel.Name = BookMicroChart.LookupString(11L, 1393220892, 8);
            // 
            // beeTableLayoutPanel2
            // 
            this.beeTableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.beeTableLayoutPanel2, BookMicroChart.LookupString(6L, 1393220048, 8));
            this.beeTableLayoutPanel2.Controls.Add(this.cmbStrumento, 0, 0);
            this.beeTableLayoutPanel2.Controls.Add(this.ButtonStyleToken.quoteRequestButton, 1, 0);
            this.beeTableLayoutPanel2.Name = BookMicroChart.LookupString(14L, 1393220059, 3);
            // 
            // cmbStrumento
            // 
            this.cmbStrumento.DisplayMember = "name_en";
            resources.ApplyResources(this.cmbStrumento, "cmbStrumento");
            this.cmbStrumento.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbStrumento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStrumento.FormattingEnabled = true;
            this.cmbStrumento.Name = "cmbStrumento";
            this.cmbStrumento.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbStrumento.SelectedIndexChanged += new System.EventHandler(this.CmbStrumento_SelectedIndexChanged);
            // 
            // quoteRequestButton
            // 
            this.ButtonStyleToken.quoteRequestButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ButtonStyleToken.quoteRequestButton, BookMicroChart.LookupString(6L, 1393220039, 0));
            this.ButtonStyleToken.quoteRequestButton.Name = BookMicroChart.LookupString(12L, 1393220032, 7);
            this.ButtonStyleToken.quoteRequestButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ButtonStyleToken.quoteRequestButton.Click += new System.EventHandler(this.BtnQuoteRequest_Click);
            // 
            // mainPanel
            // 
            this.ButtonStyleToken.mainPanel.Controls.Add(this.panelEx1);
            resources.ApplyResources(this.ButtonStyleToken.mainPanel, BookTimeSalesGridDX.LookupText(948534944, 4, null, null));
            this.ButtonStyleToken.mainPanel.Name = BookTimeSalesGridDX.LookupText(948534944, 4, null, null);
            // 
            // imageList
            // 
            this.ButtonStyleToken.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(BookTimeSalesGridDX.LookupText(948534967, 8, null, null))));
            this.ButtonStyleToken.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.ButtonStyleToken.imageList.Images.SetKeyName(0, "image_key_0");
            this.ButtonStyleToken.imageList.Images.SetKeyName(1, "image_key_1");
            this.ButtonStyleToken.imageList.Images.SetKeyName(2, "image_key_2");
            // 
            // ctlBook
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ButtonStyleToken.mainPanel);
            this.Name = "ctlBook";
            this.ButtonStyleToken.contentPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.ButtonStyleToken.tabControl)).EndInit();
            this.ButtonStyleToken.tabControl.ResumeLayout(false);
            this.tabPanel.ResumeLayout(false);
            this.tabPanel2.ResumeLayout(false);
            this.tabContentPanel2.ResumeLayout(false);
            this.ButtonStyleToken.buttonsMenu.ResumeLayout(false);
            this.bidPanel.ResumeLayout(false);
            this.bidPanel.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            ((ISupportInitialize)(this.txtSmartMoveTicks)).EndInit();
            ((ISupportInitialize)(this.txtSmartMoveSeconds)).EndInit();
            this.layoutPanel2.ResumeLayout(false);
            this.ButtonStyleToken.orderEntryLayout.ResumeLayout(false);
            this.ButtonStyleToken.orderEntryLayout.PerformLayout();
            ((ISupportInitialize)(this.txtQuantity)).EndInit();
            this.priceTableLayout.ResumeLayout(false);
            this.priceTableLayout.PerformLayout();
            this.ButtonStyleToken.priceTypeMenu.ResumeLayout(false);
            this.askPanel.ResumeLayout(false);
            this.sellPanel.ResumeLayout(false);
            this.cancelPanel.ResumeLayout(false);
            this.ButtonStyleToken.portfolioPanel.ResumeLayout(false);
            this.actionPanel.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            this.beeTableLayoutPanel2.ResumeLayout(false);
            this.ButtonStyleToken.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
