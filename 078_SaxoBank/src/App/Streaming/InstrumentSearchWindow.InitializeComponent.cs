/*
 * Builds the window's controls: an account row above three tabs, holding an account grid, a
 * keyword search with results, and a symbol tree.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net.Sockets;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.AdvTree;



namespace App.Streaming
{
    internal sealed partial class InstrumentSearchWindow : SymbolSelectionWindow

    { 

        #region Layout

        /// <summary>
        /// Layout stays suspended until every control is wired, so positions are computed once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstrumentSearchWindow));
            this.searchState.RootPanel = new DevComponents.DotNetBar.PanelEx();
            this.mainLayout = new beeUI.beeTableLayoutPanel();
            this.searchState.MainTabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.ResultsTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.exchangeTab = new DevComponents.DotNetBar.SuperTabItem();
            this.tabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.searchState.SearchPanel = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.EmptyLabel = new System.Windows.Forms.Label();
            this.searchState.AssetTypeLabel = new System.Windows.Forms.Label();
            this.exchangeLabel = new System.Windows.Forms.Label();
            this.searchState.KeywordTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.searchState.SearchButton = new DevComponents.DotNetBar.ButtonX();
            this.searchState.AssetTypeComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.exchangeComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.resultsGrid = new beeUI.beeSuperGrid();
            this.gridColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.searchState.ResultsColumn2 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.searchState.ResultsColumn3 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.searchState.ResultsColumn4 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.searchState.ResultsColumn5 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.searchState.ResultsColumn6 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.searchTab = new DevComponents.DotNetBar.SuperTabItem();
            this.searchState.TreeTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.headerPanel = new DevComponents.DotNetBar.PanelEx();
            this.symbolTree = new DevComponents.AdvTree.AdvTree();
            this.NameColumnHeader = new DevComponents.AdvTree.ColumnHeader();
            this.searchState.TreeColumnHeader2 = new DevComponents.AdvTree.ColumnHeader();
            this.searchState.TreeColumnHeader3 = new DevComponents.AdvTree.ColumnHeader();
            this.searchState.TreeColumnHeader4 = new DevComponents.AdvTree.ColumnHeader();
            this.searchState.TreeColumnHeader5 = new DevComponents.AdvTree.ColumnHeader();
            this.descriptionColumnHeader = new DevComponents.AdvTree.ColumnHeader();
            this.treeNodeConnector = new DevComponents.AdvTree.NodeConnector();
            this.nodeStyle = new DevComponents.DotNetBar.ElementStyle();
            this.searchState.TreeTab = new DevComponents.DotNetBar.SuperTabItem();
            this.actionButton = new DevComponents.DotNetBar.ButtonX();
            this.searchState.CloseButton = new DevComponents.DotNetBar.ButtonX();
            this.searchState.AccountGroupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.buttonLayout = new beeUI.beeTableLayoutPanel();
            this.statusLabel = new System.Windows.Forms.Label();
            this.searchState.AccountComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.searchState.AccountGridPanel = new DevComponents.DotNetBar.PanelEx();
            this.accountGrid = new beeUI.beeSuperGrid();
            this.searchState.AccountColumn1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.SymbolColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.balanceColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.searchState.AccountColumn4 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.searchState.AccountColumn5 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.searchState.AccountColumn6 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.searchState.RootPanel.SuspendLayout();
            this.mainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchState.MainTabControl)).BeginInit();
            this.searchState.MainTabControl.SuspendLayout();
            this.ResultsTabPanel.SuspendLayout();
            this.tabPanel.SuspendLayout();
            this.searchState.SearchPanel.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            this.searchState.TreeTabPanel.SuspendLayout();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.symbolTree)).BeginInit();
            this.searchState.AccountGroupPanel.SuspendLayout();
            this.buttonLayout.SuspendLayout();
            this.searchState.AccountGridPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // RootPanel
            // 
            this.searchState.RootPanel.CanvasColor = System.Drawing.Color.Empty;
            this.searchState.RootPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.searchState.RootPanel.Controls.Add(this.mainLayout);
            this.searchState.RootPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.searchState.RootPanel, AppHelpers.ResolveLabel(199654683, null, 0));
            this.searchState.RootPanel.Name = AppHelpers.ResolveLabel(199654684, null, 7);
            this.searchState.RootPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.searchState.RootPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.searchState.RootPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.searchState.RootPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.searchState.RootPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.searchState.RootPanel.Style.GradientAngle = 90;
            // 
            // mainLayout
            // 
            resources.ApplyResources(this.mainLayout, AccountSelector.DecodeString(22, 15, 985544399, 0));
            this.mainLayout.Controls.Add(this.searchState.MainTabControl, 0, 1);
            this.mainLayout.Controls.Add(this.actionButton, 1, 2);
            this.mainLayout.Controls.Add(this.searchState.CloseButton, 2, 2);
            this.mainLayout.Controls.Add(this.searchState.AccountGroupPanel, 0, 0);
            this.mainLayout.Name = AccountSelector.DecodeString(0, 25, 985544395, 4);
            this.mainLayout.SetColumnSpan(this.searchState.MainTabControl, 3);
            // 
            // MainTabControl
            // 
            this.searchState.MainTabControl.ControlBox.CloseBox.Name = JsonRestSerializer.LookupCachedName(1906110932, 2, null);
            this.searchState.MainTabControl.ControlBox.MenuBox.Name = JsonRestSerializer.LookupCachedName(1906110928, 6, null);
            this.searchState.MainTabControl.ControlBox.Name = JsonRestSerializer.LookupCachedName(1906110930, 4, null);
            this.searchState.MainTabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.searchState.MainTabControl.ControlBox.MenuBox,
            this.searchState.MainTabControl.ControlBox.CloseBox});
            this.searchState.MainTabControl.Controls.Add(this.ResultsTabPanel);
            this.searchState.MainTabControl.Controls.Add(this.tabPanel);
            this.searchState.MainTabControl.Controls.Add(this.searchState.TreeTabPanel);
            resources.ApplyResources(this.searchState.MainTabControl, JsonRestSerializer.LookupCachedName(1906111824, 1, null));
            this.searchState.MainTabControl.Name = JsonRestSerializer.LookupCachedName(1906111833, 8, null);
            this.searchState.MainTabControl.ReorderTabsEnabled = true;
            this.searchState.MainTabControl.SelectedTabIndex = 0;
            this.searchState.MainTabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.exchangeTab,
            this.searchState.TreeTab,
            this.searchTab});
            this.searchState.MainTabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // 
            // ResultsTabPanel
            // 
            this.ResultsTabPanel.Controls.Add(this.searchState.AccountGridPanel);
            resources.ApplyResources(this.ResultsTabPanel, AccountSelector.DecodeString(29, 4, 985544401, 1));
            this.ResultsTabPanel.Name = AccountSelector.DecodeString(6, 7, 985544408, 8);
            this.ResultsTabPanel.TabItem = this.exchangeTab;
            // 
            // exchangeTab
            // 
            this.exchangeTab.AttachedControl = this.ResultsTabPanel;
            this.exchangeTab.GlobalItem = false;
            this.exchangeTab.Name = ComboBoxHelper.DecodeString(null, 7, 1590165520);
            this.exchangeTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.BlueWithBackground;
            resources.ApplyResources(this.exchangeTab, AppHelpers.ResolveText(null, 595812550, 6, null));
            // 
            // tabPanel
            // 
            this.tabPanel.Controls.Add(this.searchState.SearchPanel);
            resources.ApplyResources(this.tabPanel, DocumentRecord.DecodeString(151593470, null, 4));
            this.tabPanel.Name = DocumentRecord.DecodeString(151593464, null, 2);
            this.tabPanel.TabItem = this.searchTab;
            // 
            // SearchPanel
            // 
            this.searchState.SearchPanel.CanvasColor = System.Drawing.Color.Empty;
            this.searchState.SearchPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.searchState.SearchPanel.Controls.Add(this.layoutPanel);
            this.searchState.SearchPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.searchState.SearchPanel, JsonRestSerializer.LookupCachedName(1906111664, 6, null));
            this.searchState.SearchPanel.Name = JsonRestSerializer.LookupCachedName(1906111678, 8, null);
            this.searchState.SearchPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.searchState.SearchPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.searchState.SearchPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.searchState.SearchPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.searchState.SearchPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.searchState.SearchPanel.Style.GradientAngle = 90;
            // 
            // layoutPanel
            // 
            resources.ApplyResources(this.layoutPanel, AppHelpers.ResolveText(null, 595812545, 4, null));
            this.layoutPanel.Controls.Add(this.EmptyLabel, 0, 0);
            this.layoutPanel.Controls.Add(this.searchState.AssetTypeLabel, 0, 1);
            this.layoutPanel.Controls.Add(this.exchangeLabel, 0, 2);
            this.layoutPanel.Controls.Add(this.searchState.KeywordTextBox, 1, 0);
            this.layoutPanel.Controls.Add(this.searchState.SearchButton, 2, 0);
            this.layoutPanel.Controls.Add(this.searchState.AssetTypeComboBox, 1, 1);
            this.layoutPanel.Controls.Add(this.exchangeComboBox, 1, 2);
            this.layoutPanel.Controls.Add(this.resultsGrid, 0, 3);
            this.layoutPanel.Name = AppHelpers.ResolveText(null, 595812547, 6, null);
            // 
            // EmptyLabel
            // 
            resources.ApplyResources(this.EmptyLabel, AppHelpers.ResolveText(null, 595812602, 0, null));
            this.EmptyLabel.Name = AppHelpers.ResolveText(null, 595812600, 2, null);
            // 
            // AssetTypeLabel
            // 
            resources.ApplyResources(this.searchState.AssetTypeLabel, ComboBoxHelper.DecodeString(null, 1, 1590165507));
            this.searchState.AssetTypeLabel.Name = ComboBoxHelper.DecodeString(null, 7, 1590165509);
            // 
            // exchangeLabel
            // 
            resources.ApplyResources(this.exchangeLabel, NotBookedDetailPanel.DecodeString(null, 4, 26, 226540571));
            this.exchangeLabel.Name = NotBookedDetailPanel.DecodeString(null, 0, 30, 226540575);
            // 
            // KeywordTextBox
            // 
            this.searchState.KeywordTextBox.Border.Class = AccountSelector.DecodeString(18, 10, 985544400, 5);
            this.searchState.KeywordTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.searchState.KeywordTextBox, PayloadAttribute.DecodeString(null, 1173307508, 2));
            this.searchState.KeywordTextBox.Name = PayloadAttribute.DecodeString(null, 1173307507, 5);
            this.searchState.KeywordTextBox.PreventEnterBeep = true;
            // 
            // SearchButton
            // 
            this.searchState.SearchButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.searchState.SearchButton, ComboBoxHelper.DecodeString(null, 2, 1590165511));
            this.searchState.SearchButton.Name = ComboBoxHelper.DecodeString(null, 5, 1590165504);
            this.searchState.SearchButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // AssetTypeComboBox
            // 
            this.searchState.AssetTypeComboBox.DisplayMember = StreamingClient.DecodeString(null, typeof(InstrumentCache2.ItemHolder), 377741711, 0);
            resources.ApplyResources(this.searchState.AssetTypeComboBox, StreamingClient.DecodeString(null, typeof(SaxoBank.TraspasoInSurrender), 377741610, 1));
            this.searchState.AssetTypeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.searchState.AssetTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.searchState.AssetTypeComboBox.FormattingEnabled = true;
            this.searchState.AssetTypeComboBox.Name = StreamingClient.DecodeString(null, typeof(SaxoBank.PositionStatic), 377741611, 0);
            this.searchState.AssetTypeComboBox.Sorted = true;
            this.searchState.AssetTypeComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // exchangeComboBox
            // 
            this.exchangeComboBox.DisplayMember = StreamingClient.DecodeString(null, typeof(AccountSettingsControl), 377741706, 5);
            resources.ApplyResources(this.exchangeComboBox, PayloadAttribute.DecodeString(null, 1173307464, 5));
            this.exchangeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.exchangeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.exchangeComboBox.FormattingEnabled = true;
            this.exchangeComboBox.Name = PayloadAttribute.DecodeString(null, 1173307461, 8);
            this.exchangeComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.layoutPanel.SetColumnSpan(this.resultsGrid, 3);
            // 
            // resultsGrid
            // 
            resources.ApplyResources(this.resultsGrid, AppHelpers.ResolveText(null, 595812606, 1, null));
            this.resultsGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.NotSet;
            this.resultsGrid.LicenseKey = AccountSelector.DecodeString(17, 16, 985543151, 8);
            this.resultsGrid.Name = AppHelpers.ResolveText(null, 595812603, 4, null);
            this.resultsGrid.PrimaryGrid.AllowEdit = false;
            this.resultsGrid.PrimaryGrid.AllowRowHeaderResize = true;
            this.resultsGrid.PrimaryGrid.AllowRowResize = true;
            this.resultsGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.resultsGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.resultsGrid.PrimaryGrid.Columns.Add(this.gridColumn);
            this.resultsGrid.PrimaryGrid.Columns.Add(this.searchState.ResultsColumn2);
            this.resultsGrid.PrimaryGrid.Columns.Add(this.searchState.ResultsColumn3);
            this.resultsGrid.PrimaryGrid.Columns.Add(this.searchState.ResultsColumn4);
            this.resultsGrid.PrimaryGrid.Columns.Add(this.searchState.ResultsColumn5);
            this.resultsGrid.PrimaryGrid.Columns.Add(this.searchState.ResultsColumn6);
            this.resultsGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle;
            this.resultsGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.resultsGrid.PrimaryGrid.Footer.AllowSelection = false;
            this.resultsGrid.PrimaryGrid.Footer.RowHeight = 40;
            this.resultsGrid.PrimaryGrid.Footer.Visible = false;
            this.resultsGrid.PrimaryGrid.GroupByRow.WatermarkText = JsonRestSerializer.LookupCachedName(1906111221, 2, null);
            this.resultsGrid.PrimaryGrid.MultiSelect = false;
            this.resultsGrid.PrimaryGrid.ReadOnly = true;
            this.resultsGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.resultsGrid.PrimaryGrid.RowHeaderWidth = 40;
            this.resultsGrid.PrimaryGrid.ShowCheckBox = false;
            this.resultsGrid.PrimaryGrid.ShowDropShadow = false;
            this.resultsGrid.PrimaryGrid.ShowRowGridIndex = true;
            this.resultsGrid.PrimaryGrid.ShowTreeButton = false;
            // 
            // gridColumn
            // 
            this.gridColumn.AllowEdit = false;
            this.gridColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCells;
            resources.ApplyResources(this.gridColumn, JsonRestSerializer.LookupCachedString(1039703864, null, 7));
            this.gridColumn.Name = StreamingClient.DecodeString(null, typeof(StreamingClient.MultiLegSubscription), 377741584, 0);
            this.gridColumn.ReadOnly = true;
            // 
            // ResultsColumn2
            // 
            this.searchState.ResultsColumn2.AllowEdit = false;
            this.searchState.ResultsColumn2.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.searchState.ResultsColumn2, AppHelpers.ResolveText(null, 595812604, 8, null));
            this.searchState.ResultsColumn2.Name = AccountSelector.DecodeString(1, 28, 985544417, 4);
            this.searchState.ResultsColumn2.ReadOnly = true;
            // 
            // ResultsColumn3
            // 
            this.searchState.ResultsColumn3.AllowEdit = false;
            this.searchState.ResultsColumn3.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.searchState.ResultsColumn3, JsonRestSerializer.LookupCachedName(1906111836, 8, null));
            this.searchState.ResultsColumn3.Name = PayloadAttribute.DecodeString(null, 1173307467, 3);
            this.searchState.ResultsColumn3.ReadOnly = true;
            // 
            // ResultsColumn4
            // 
            this.searchState.ResultsColumn4.AllowEdit = false;
            this.searchState.ResultsColumn4.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.searchState.ResultsColumn4, ComboBoxHelper.DecodeString(null, 8, 1590165552));
            this.searchState.ResultsColumn4.Name = JsonRestSerializer.LookupCachedString(1039703841, null, 1);
            this.searchState.ResultsColumn4.ReadOnly = true;
            // 
            // ResultsColumn5
            // 
            this.searchState.ResultsColumn5.AllowEdit = false;
            this.searchState.ResultsColumn5.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.searchState.ResultsColumn5.EnableHeaderMarkup = true;
            resources.ApplyResources(this.searchState.ResultsColumn5, StreamingClient.DecodeString(null, typeof(SaxoBank.Commissions), 377741577, 3));
            this.searchState.ResultsColumn5.Name = DocumentRecord.DecodeString(151593460, null, 5);
            this.searchState.ResultsColumn5.ReadOnly = true;
            // 
            // ResultsColumn6
            // 
            this.searchState.ResultsColumn6.AllowEdit = false;
            this.searchState.ResultsColumn6.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.searchState.ResultsColumn6, AppHelpers.ResolveLabel(199655076, null, 8));
            this.searchState.ResultsColumn6.Name = NotBookedDetailPanel.DecodeString(null, 5, 19, 226540561);
            this.searchState.ResultsColumn6.ReadOnly = true;
            // 
            // searchTab
            // 
            this.searchTab.AttachedControl = this.tabPanel;
            this.searchTab.GlobalItem = false;
            this.searchTab.Name = StreamingClient.DecodeString(null, typeof(SaxoBank.InstrumentKey), 377741583, 0);
            this.searchTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.GreenWithBackground;
            resources.ApplyResources(this.searchTab, PayloadAttribute.DecodeString(null, 1173307475, 2));
            // 
            // TreeTabPanel
            // 
            this.searchState.TreeTabPanel.Controls.Add(this.headerPanel);
            resources.ApplyResources(this.searchState.TreeTabPanel, DocumentRecord.DecodeString(151593437, null, 4));
            this.searchState.TreeTabPanel.Name = DocumentRecord.DecodeString(151593437, null, 4);
            this.searchState.TreeTabPanel.TabItem = this.searchState.TreeTab;
            // 
            // headerPanel
            // 
            this.headerPanel.CanvasColor = System.Drawing.Color.Empty;
            this.headerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.headerPanel.Controls.Add(this.symbolTree);
            this.headerPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.headerPanel, AccountSelector.DecodeString(0, 13, 985544445, 3));
            this.headerPanel.Name = AccountSelector.DecodeString(19, 28, 985544445, 3);
            this.headerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.headerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.headerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.headerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.headerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.headerPanel.Style.GradientAngle = 90;
            // 
            // symbolTree
            // 
            this.symbolTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.symbolTree.BackgroundStyle.Class = NotBookedDetailPanel.DecodeString(null, 3, 28, 226540581);
            this.symbolTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.symbolTree.Columns.Add(this.NameColumnHeader);
            this.symbolTree.Columns.Add(this.searchState.TreeColumnHeader2);
            this.symbolTree.Columns.Add(this.searchState.TreeColumnHeader3);
            this.symbolTree.Columns.Add(this.searchState.TreeColumnHeader4);
            this.symbolTree.Columns.Add(this.searchState.TreeColumnHeader5);
            this.symbolTree.Columns.Add(this.descriptionColumnHeader);
            resources.ApplyResources(this.symbolTree, AccountSelector.DecodeString(14, 2, 985544298, 4));
            this.symbolTree.LicenseKey = AccountSelector.DecodeString(17, 6, 985543141, 2);
            this.symbolTree.Name = AccountSelector.DecodeString(8, 2, 985544297, 7);
            this.symbolTree.NodesConnector = this.treeNodeConnector;
            this.symbolTree.NodeStyle = this.nodeStyle;
            this.symbolTree.PathSeparator = PayloadAttribute.DecodeString(null, 1173307436, 0);
            this.symbolTree.Styles.Add(this.nodeStyle);
            // 
            // NameColumnHeader
            // 
            this.NameColumnHeader.Editable = false;
            this.NameColumnHeader.Name = AppHelpers.ResolveLabel(199655056, null, 1);
            this.NameColumnHeader.StretchToFill = true;
            resources.ApplyResources(this.NameColumnHeader, ComboBoxHelper.DecodeString(null, 1, 1590165570));
            this.NameColumnHeader.Width.Absolute = 150;
            this.NameColumnHeader.Width.AutoSize = true;
            this.NameColumnHeader.Width.AutoSizeMinHeader = true;
            // 
            // TreeColumnHeader2
            // 
            this.searchState.TreeColumnHeader2.Editable = false;
            this.searchState.TreeColumnHeader2.Name = AccountSelector.DecodeString(6, 17, 985543939, 0);
            resources.ApplyResources(this.searchState.TreeColumnHeader2, ComboBoxHelper.DecodeString(null, 2, 1590165627));
            this.searchState.TreeColumnHeader2.Width.Absolute = 150;
            this.searchState.TreeColumnHeader2.Width.AutoSize = true;
            this.searchState.TreeColumnHeader2.Width.AutoSizeMinHeader = true;
            // 
            // TreeColumnHeader3
            // 
            this.searchState.TreeColumnHeader3.Editable = false;
            this.searchState.TreeColumnHeader3.Name = PayloadAttribute.DecodeString(null, 1173307434, 2);
            resources.ApplyResources(this.searchState.TreeColumnHeader3, AppHelpers.ResolveLabel(199655268, null, 8));
            this.searchState.TreeColumnHeader3.Width.Absolute = 150;
            this.searchState.TreeColumnHeader3.Width.AutoSize = true;
            this.searchState.TreeColumnHeader3.Width.AutoSizeMinHeader = true;
            // 
            // TreeColumnHeader4
            // 
            this.searchState.TreeColumnHeader4.Name = ComboBoxHelper.DecodeString(null, 8, 1590165563);
            resources.ApplyResources(this.searchState.TreeColumnHeader4, DocumentRecord.DecodeString(151593424, null, 4));
            this.searchState.TreeColumnHeader4.Width.Absolute = 150;
            this.searchState.TreeColumnHeader4.Width.AutoSize = true;
            this.searchState.TreeColumnHeader4.Width.AutoSizeMinHeader = true;
            // 
            // TreeColumnHeader5
            // 
            this.searchState.TreeColumnHeader5.Editable = false;
            this.searchState.TreeColumnHeader5.Name = DocumentRecord.DecodeString(151593425, null, 2);
            resources.ApplyResources(this.searchState.TreeColumnHeader5, AppHelpers.ResolveLabel(199655262, null, 4));
            this.searchState.TreeColumnHeader5.Width.Absolute = 150;
            this.searchState.TreeColumnHeader5.Width.AutoSize = true;
            this.searchState.TreeColumnHeader5.Width.AutoSizeMinHeader = true;
            // 
            // descriptionColumnHeader
            // 
            this.descriptionColumnHeader.Name = AccountSelector.DecodeString(5, 25, 985543954, 0);
            resources.ApplyResources(this.descriptionColumnHeader, ComboBoxHelper.DecodeString(null, 2, 1590165536));
            this.descriptionColumnHeader.Width.Absolute = 150;
            this.descriptionColumnHeader.Width.AutoSize = true;
            this.descriptionColumnHeader.Width.AutoSizeMinHeader = true;
            // 
            // treeNodeConnector
            // 
            this.treeNodeConnector.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // nodeStyle
            // 
            this.nodeStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.nodeStyle.Name = DocumentRecord.DecodeString(151592995, null, 5);
            this.nodeStyle.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // TreeTab
            // 
            this.searchState.TreeTab.AttachedControl = this.searchState.TreeTabPanel;
            this.searchState.TreeTab.GlobalItem = false;
            this.searchState.TreeTab.Name = AppHelpers.ResolveLabel(199655044, null, 6);
            this.searchState.TreeTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.YellowWithBackground;
            resources.ApplyResources(this.searchState.TreeTab, AccountSelector.DecodeString(4, 14, 985543962, 4));
            // 
            // actionButton
            // 
            this.actionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.actionButton, DocumentRecord.DecodeString(151593022, null, 8));
            this.actionButton.Name = DocumentRecord.DecodeString(151593011, null, 5);
            this.actionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // CloseButton
            // 
            this.searchState.CloseButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.searchState.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.searchState.CloseButton, PayloadAttribute.DecodeString(null, 1173307455, 4));
            this.searchState.CloseButton.Name = PayloadAttribute.DecodeString(null, 1173307448, 3);
            this.searchState.CloseButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // AccountGroupPanel
            // 
            this.searchState.AccountGroupPanel.CanvasColor = System.Drawing.Color.Empty;
            this.searchState.AccountGroupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainLayout.SetColumnSpan(this.searchState.AccountGroupPanel, 3);
            this.searchState.AccountGroupPanel.Controls.Add(this.buttonLayout);
            this.searchState.AccountGroupPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.searchState.AccountGroupPanel, NotBookedDetailPanel.DecodeString(null, 6, 8, 226540592));
            this.searchState.AccountGroupPanel.Name = NotBookedDetailPanel.DecodeString(null, 2, 1, 226540596);
            this.searchState.AccountGroupPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.searchState.AccountGroupPanel.Style.BackColorGradientAngle = 90;
            this.searchState.AccountGroupPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.searchState.AccountGroupPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.searchState.AccountGroupPanel.Style.BorderBottomWidth = 1;
            this.searchState.AccountGroupPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.searchState.AccountGroupPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.searchState.AccountGroupPanel.Style.BorderLeftWidth = 1;
            this.searchState.AccountGroupPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.searchState.AccountGroupPanel.Style.BorderRightWidth = 1;
            this.searchState.AccountGroupPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.searchState.AccountGroupPanel.Style.BorderTopWidth = 1;
            this.searchState.AccountGroupPanel.Style.CornerDiameter = 4;
            this.searchState.AccountGroupPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.searchState.AccountGroupPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.searchState.AccountGroupPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.searchState.AccountGroupPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.searchState.AccountGroupPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.searchState.AccountGroupPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonLayout
            // 
            this.buttonLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.buttonLayout, JsonRestSerializer.LookupCachedString(1039703901, null, 6));
            this.buttonLayout.Controls.Add(this.statusLabel, 0, 1);
            this.buttonLayout.Controls.Add(this.searchState.AccountComboBox, 1, 1);
            this.buttonLayout.Name = JsonRestSerializer.LookupCachedString(1039703900, null, 7);
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, AppHelpers.ResolveText(null, 595812514, 3, null));
            this.statusLabel.Name = AppHelpers.ResolveText(null, 595812513, 0, null);
            // 
            // AccountComboBox
            // 
            this.searchState.AccountComboBox.DisplayMember = StreamingClient.DecodeString(null, typeof(SaxoBank.BalanceDetails), 377741707, 4);
            resources.ApplyResources(this.searchState.AccountComboBox, DocumentRecord.DecodeString(151593399, null, 2));
            this.searchState.AccountComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.searchState.AccountComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.searchState.AccountComboBox.FormattingEnabled = true;
            this.searchState.AccountComboBox.Name = DocumentRecord.DecodeString(151593393, null, 4);
            this.searchState.AccountComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // AccountGridPanel
            // 
            this.searchState.AccountGridPanel.CanvasColor = System.Drawing.Color.Empty;
            this.searchState.AccountGridPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.searchState.AccountGridPanel.Controls.Add(this.accountGrid);
            this.searchState.AccountGridPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.searchState.AccountGridPanel, JsonRestSerializer.LookupCachedString(1039703901, null, 1));
            this.searchState.AccountGridPanel.Name = JsonRestSerializer.LookupCachedString(1039703896, null, 4);
            this.searchState.AccountGridPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.searchState.AccountGridPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.searchState.AccountGridPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.searchState.AccountGridPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.searchState.AccountGridPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.searchState.AccountGridPanel.Style.GradientAngle = 90;
            // 
            // accountGrid
            // 
            resources.ApplyResources(this.accountGrid, NotBookedDetailPanel.DecodeString(null, 1, 2, 226540594));
            this.accountGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.NotSet;
            this.accountGrid.LicenseKey = AccountSelector.DecodeString(29, 26, 985543138, 5);
            this.accountGrid.Name = NotBookedDetailPanel.DecodeString(null, 5, 2, 226540598);
            this.accountGrid.PrimaryGrid.AllowEdit = false;
            this.accountGrid.PrimaryGrid.AllowRowHeaderResize = true;
            this.accountGrid.PrimaryGrid.AllowRowResize = true;
            this.accountGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.accountGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.accountGrid.PrimaryGrid.Columns.Add(this.searchState.AccountColumn1);
            this.accountGrid.PrimaryGrid.Columns.Add(this.SymbolColumn);
            this.accountGrid.PrimaryGrid.Columns.Add(this.balanceColumn);
            this.accountGrid.PrimaryGrid.Columns.Add(this.searchState.AccountColumn4);
            this.accountGrid.PrimaryGrid.Columns.Add(this.searchState.AccountColumn5);
            this.accountGrid.PrimaryGrid.Columns.Add(this.searchState.AccountColumn6);
            this.accountGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle;
            this.accountGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.accountGrid.PrimaryGrid.Footer.AllowSelection = false;
            this.accountGrid.PrimaryGrid.Footer.RowHeight = 40;
            this.accountGrid.PrimaryGrid.Footer.Visible = false;
            this.accountGrid.PrimaryGrid.GroupByRow.WatermarkText = JsonRestSerializer.LookupCachedName(1906111220, 3, null);
            this.accountGrid.PrimaryGrid.MultiSelect = false;
            this.accountGrid.PrimaryGrid.ReadOnly = true;
            this.accountGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.accountGrid.PrimaryGrid.RowHeaderWidth = 40;
            this.accountGrid.PrimaryGrid.ShowCheckBox = false;
            this.accountGrid.PrimaryGrid.ShowDropShadow = false;
            this.accountGrid.PrimaryGrid.ShowRowGridIndex = true;
            this.accountGrid.PrimaryGrid.ShowTreeButton = false;
            // 
            // AccountColumn1
            // 
            this.searchState.AccountColumn1.AllowEdit = false;
            this.searchState.AccountColumn1.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCells;
            resources.ApplyResources(this.searchState.AccountColumn1, AppHelpers.ResolveLabel(199655043, null, 8));
            this.searchState.AccountColumn1.Name = StreamingClient.DecodeString(null, typeof(SaxoBank.DocumentType), 377741588, 4);
            this.searchState.AccountColumn1.ReadOnly = true;
            // 
            // SymbolColumn
            // 
            this.SymbolColumn.AllowEdit = false;
            this.SymbolColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.SymbolColumn, StreamingClient.DecodeString(null, typeof(SaxoBank.SaxoBank.LogOutState), 377741695, 5));
            this.SymbolColumn.Name = AccountSelector.DecodeString(29, 17, 985544419, 6);
            this.SymbolColumn.ReadOnly = true;
            // 
            // balanceColumn
            // 
            this.balanceColumn.AllowEdit = false;
            this.balanceColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.balanceColumn, AppHelpers.ResolveLabel(199655053, null, 1));
            this.balanceColumn.Name = PayloadAttribute.DecodeString(null, 1173307469, 5);
            this.balanceColumn.ReadOnly = true;
            // 
            // AccountColumn4
            // 
            this.searchState.AccountColumn4.AllowEdit = false;
            this.searchState.AccountColumn4.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.searchState.AccountColumn4, ComboBoxHelper.DecodeString(null, 5, 1590165536));
            this.searchState.AccountColumn4.Name = JsonRestSerializer.LookupCachedString(1039703847, null, 7);
            this.searchState.AccountColumn4.ReadOnly = true;
            // 
            // AccountColumn5
            // 
            this.searchState.AccountColumn5.AllowEdit = false;
            this.searchState.AccountColumn5.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.searchState.AccountColumn5.EnableHeaderMarkup = true;
            resources.ApplyResources(this.searchState.AccountColumn5, StreamingClient.DecodeString(null, typeof(ResourceKeyType), 377741688, 7));
            this.searchState.AccountColumn5.Name = DocumentRecord.DecodeString(151593457, null, 0);
            this.searchState.AccountColumn5.ReadOnly = true;
            // 
            // AccountColumn6
            // 
            this.searchState.AccountColumn6.AllowEdit = false;
            this.searchState.AccountColumn6.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.searchState.AccountColumn6, AppHelpers.ResolveLabel(199655161, null, 8));
            this.searchState.AccountColumn6.Name = NotBookedDetailPanel.DecodeString(null, 1, 24, 226540565);
            this.searchState.AccountColumn6.ReadOnly = true;
            // 
            // InstrumentSearchWindow
            // 
            resources.ApplyResources(this, AppHelpers.ResolveLabel(199654783, null, 8));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.searchState.RootPanel);
            this.DoubleBuffered = true;
            this.Name = AppHelpers.ResolveText(null, 595812586, 3, null);
            this.searchState.RootPanel.ResumeLayout(false);
            this.mainLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.searchState.MainTabControl)).EndInit();
            this.searchState.MainTabControl.ResumeLayout(false);
            this.ResultsTabPanel.ResumeLayout(false);
            this.tabPanel.ResumeLayout(false);
            this.searchState.SearchPanel.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.searchState.TreeTabPanel.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.symbolTree)).EndInit();
            this.searchState.AccountGroupPanel.ResumeLayout(false);
            this.buttonLayout.ResumeLayout(false);
            this.buttonLayout.PerformLayout();
            this.searchState.AccountGridPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
