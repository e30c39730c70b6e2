using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using beeUI;
using IxroLio.Search.UI.AutoBrief2;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.Properties;
using IxroLio.Search.UI.SimpleDesign;
using IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using SearchPanels;
namespace IxroLio.Search.UI.DesignControls
{
    public partial class CtlMasterStrategy : System.Windows.Forms.UserControl
    {
        private void InitializeComponent()
        {
            this.dataView.components = new System.ComponentModel.Container();
            this.tabContextMenu = new System.Windows.Forms.ContextMenuStrip(this.dataView.components);
            this.dataView.loadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeTabMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.dataView.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.dataView.completeButton = new DevComponents.DotNetBar.ButtonX();
            this.dataView.emailButton = new DevComponents.DotNetBar.ButtonX();
            this.enableCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dataView.mainTabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.dataView.underlyingPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.dataView.underlyingList = new CtlUnderlyingList();
            this.strategyTab = new DevComponents.DotNetBar.SuperTabItem();
            this.dataView.designTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.dataView.designTabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.dataView.components);
            this.dataView.addStrategyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataView.updateStrategyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.dataView.designTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.secondTab = new DevComponents.DotNetBar.SuperTabItem();
            this.dataView.resultsTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.dataView.resultsPagePanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.resultsBinder = new SearchPanels.SearchPageControl();
            this.fourthTab = new DevComponents.DotNetBar.SuperTabItem();
            this.dataView.textTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.searchTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.fifthTab = new DevComponents.DotNetBar.SuperTabItem();
            this.dataView.chainTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.chainSettings = new SearchPanels.StrategyPanel();
            this.dataView.chainTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.thirdTab = new DevComponents.DotNetBar.SuperTabItem();
            this.dataView.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.headerPanel = new DevComponents.DotNetBar.PanelEx();
            this.dataView.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.dataView.textPanel = new DevComponents.DotNetBar.PanelEx();
            this.tabContextMenu.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataView.mainTabControl)).BeginInit();
            this.dataView.mainTabControl.SuspendLayout();
            this.dataView.underlyingPanel.SuspendLayout();
            this.dataView.designTabPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataView.designTabControl)).BeginInit();
            this.dataView.designTabControl.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.dataView.resultsTabPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.dataView.resultsPagePanel.SuspendLayout();
            this.dataView.textTabPanel.SuspendLayout();
            this.dataView.chainTabPanel.SuspendLayout();
            this.headerPanel.SuspendLayout();
            this.dataView.mainPanel.SuspendLayout();
            this.dataView.textPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabContextMenu
            // 
            this.tabContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataView.loadMenuItem,
            this.closeTabMenuItem});
            this.tabContextMenu.Name = CtlCollectionEditor.ResolveText(typeof(SearchMainForm), 2121843613, null, 6);
            this.tabContextMenu.Size = new System.Drawing.Size(125, 48);
            // 
            // loadMenuItem
            // 
            this.dataView.loadMenuItem.Name = StrategyEditorControl2.DecodeStringEntry(3, typeof(MainRibbonForm.StrategyBinder), null, 1048176765);
            this.dataView.loadMenuItem.Size = new System.Drawing.Size(124, 22);
            this.dataView.loadMenuItem.Text = SearchMainForm.ResolveString('F', 7, 956784865, 10L);
            this.dataView.loadMenuItem.Click += new System.EventHandler(this.LoadStrategyFile);
            // 
            // closeTabMenuItem
            // 
            this.closeTabMenuItem.Name = SearchResultsGrid.LookupString(0, null, 231282599);
            this.closeTabMenuItem.Size = new System.Drawing.Size(124, 22);
            this.closeTabMenuItem.Text = CtlCollectionEditor.ResolveText(typeof(SearchResultsGrid), 2121844299, null, 6);
            this.closeTabMenuItem.Click += new System.EventHandler(this.SaveStrategyFile);
            // 
            // layoutPanel
            // 
            this.layoutPanel.BackColor = CtlUnderlyingList.ResolveTransparentColor(451, 414);
            this.layoutPanel.ColumnCount = 6;
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanel.ContextMenuStrip = this.tabContextMenu;
            this.layoutPanel.Controls.Add(this.dataView.cancelButton, 0, 1);
            this.layoutPanel.Controls.Add(this.dataView.completeButton, 1, 1);
            this.layoutPanel.Controls.Add(this.dataView.emailButton, 2, 1);
            this.layoutPanel.Controls.Add(this.enableCheckBox, 3, 1);
            this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanel.Location = new System.Drawing.Point(0, 0);
            this.layoutPanel.Name = StrategyPanel.LookupDecodedString(620196060, 14, 4);
            this.layoutPanel.RowCount = 3;
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutPanel.Size = new System.Drawing.Size(934, 36);
            this.layoutPanel.TabIndex = 0;
            // 
            // cancelButton
            // 
            this.dataView.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.dataView.cancelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataView.cancelButton.Location = new System.Drawing.Point(3, 7);
            this.dataView.cancelButton.Name = CtlDesigner.DecodeStringTable(2L, typeof(StrategyEditorControl2), 192676340, 7);
            this.dataView.cancelButton.Size = new System.Drawing.Size(94, 22);
            this.dataView.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dataView.cancelButton.TabIndex = 7;
            this.dataView.cancelButton.Text = TableLayoutHelper.LookupText(null, 1911052573, 5);
            this.dataView.cancelButton.Click += new System.EventHandler(this.RaiseCancelled);
            // 
            // completeButton
            // 
            this.dataView.completeButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.dataView.completeButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataView.completeButton.Location = new System.Drawing.Point(103, 7);
            this.dataView.completeButton.Name = SearchResultsGrid.LookupString(1, null, 231280668);
            this.dataView.completeButton.Size = new System.Drawing.Size(94, 22);
            this.dataView.completeButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dataView.completeButton.TabIndex = 8;
            this.dataView.completeButton.Text = SearchMainForm.ResolveString('\u0085', 0, 956785217, 4L);
            this.dataView.completeButton.Click += new System.EventHandler(this.RaiseCompleted);
            // 
            // emailButton
            // 
            this.dataView.emailButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.dataView.emailButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataView.emailButton.Location = new System.Drawing.Point(203, 7);
            this.dataView.emailButton.Name = SearchMainForm.ResolveString('Â', 2, 956786257, 12L);
            this.dataView.emailButton.Size = new System.Drawing.Size(94, 22);
            this.dataView.emailButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dataView.emailButton.TabIndex = 9;
            this.dataView.emailButton.Text = SearchResultsGrid.LookupString(3, null, 231282538);
            this.dataView.emailButton.Click += new System.EventHandler(this.CreateEmailEditor);
            // 
            // enableCheckBox
            // 
            this.enableCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.enableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.enableCheckBox.Location = new System.Drawing.Point(303, 7);
            this.enableCheckBox.Name = SearchResultsGrid.LookupString(8, null, 231280695);
            this.enableCheckBox.Size = new System.Drawing.Size(94, 22);
            this.enableCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.enableCheckBox.TabIndex = 10;
            this.enableCheckBox.Text = CtlDesigner.DecodeStringTable(10L, typeof(CtlUnderlyingList.ColumnId), 192678317, 7);
            this.enableCheckBox.CheckedChanged += new System.EventHandler(this.StartBackgroundWork);
            // 
            // mainTabControl
            // 
            this.dataView.mainTabControl.ControlBox.CloseBox.Name = CtlCollectionEditor.ResolveText(typeof(CtlSimpleResultsList.CriteriaMatcher), 2121843708, null, 1);
            this.dataView.mainTabControl.ControlBox.MenuBox.Name = CtlCollectionEditor.ResolveText(typeof(CtlMasterStrategy.TabItemColorPalette), 2121843707, null, 6);
            this.dataView.mainTabControl.ControlBox.Name = CtlCollectionEditor.ResolveText(typeof(SearchResultSortControl), 2121843701, null, 8);
            this.dataView.mainTabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dataView.mainTabControl.ControlBox.MenuBox,
            this.dataView.mainTabControl.ControlBox.CloseBox});
            this.dataView.mainTabControl.Controls.Add(this.dataView.resultsTabPanel);
            this.dataView.mainTabControl.Controls.Add(this.dataView.underlyingPanel);
            this.dataView.mainTabControl.Controls.Add(this.dataView.designTabPanel);
            this.dataView.mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataView.mainTabControl.Location = new System.Drawing.Point(0, 0);
            this.dataView.mainTabControl.Name = SearchMainForm.ResolveString('¹', 1, 956786421, 12L);
            this.dataView.mainTabControl.ReorderTabsEnabled = true;
            this.dataView.mainTabControl.SelectedTabFont = new System.Drawing.Font(TableLayoutHelper.LookupText(null, 1911053967, 2), 9F, System.Drawing.FontStyle.Bold);
            this.dataView.mainTabControl.SelectedTabIndex = 0;
            this.dataView.mainTabControl.Size = new System.Drawing.Size(934, 558);
            this.dataView.mainTabControl.TabFont = new System.Drawing.Font(TableLayoutHelper.LookupText(null, 1911053962, 7), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataView.mainTabControl.TabIndex = 0;
            this.dataView.mainTabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.strategyTab,
            this.thirdTab,
            this.secondTab});
            this.dataView.mainTabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.dataView.mainTabControl.Text = SearchMainForm.ResolveString('8', 2, 956786148, 2L);
            // 
            // underlyingPanel
            // 
            this.dataView.underlyingPanel.Controls.Add(this.dataView.underlyingList);
            this.dataView.underlyingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataView.underlyingPanel.Location = new System.Drawing.Point(0, 25);
            this.dataView.underlyingPanel.Name = CtlDesigner.DecodeStringTable(2L, typeof(MainRibbonForm.DockItemMatcher), 192676330, 5);
            this.dataView.underlyingPanel.Size = new System.Drawing.Size(934, 533);
            this.dataView.underlyingPanel.TabIndex = 1;
            this.dataView.underlyingPanel.TabItem = this.strategyTab;
            // 
            // underlyingList
            // 
            this.dataView.underlyingList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataView.underlyingList.Font = new System.Drawing.Font(TableLayoutHelper.LookupText(null, 1911053967, 2), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataView.underlyingList.Location = new System.Drawing.Point(0, 0);
            this.dataView.underlyingList.Name = SearchResultsGrid.LookupString(4, null, 231280787);
            this.dataView.underlyingList.Size = new System.Drawing.Size(934, 533);
            this.dataView.underlyingList.TabIndex = 0;
            // 
            // strategyTab
            // 
            this.strategyTab.AttachedControl = this.dataView.underlyingPanel;
            this.strategyTab.GlobalItem = false;
            this.strategyTab.Name = CtlCollectionEditor.ResolveText(typeof(FormSimpleTemplateSelection.EventForwarder), 2121844349, null, 4);
            this.strategyTab.PredefinedColor = ((DevComponents.DotNetBar.eTabItemColor)(16));
            this.strategyTab.Text = SearchMainForm.ResolveString('@', 0, 956784850, 5L);
            // 
            // designTabPanel
            // 
            this.dataView.designTabPanel.Controls.Add(this.dataView.designTabControl);
            this.dataView.designTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataView.designTabPanel.Location = new System.Drawing.Point(0, 25);
            this.dataView.designTabPanel.Name = CtlCollectionEditor.ResolveText(typeof(SearchResultSortControl.EditItemClosure), 2121843548, null, 4);
            this.dataView.designTabPanel.Size = new System.Drawing.Size(932, 531);
            this.dataView.designTabPanel.TabIndex = 0;
            this.dataView.designTabPanel.TabItem = this.secondTab;
            // 
            // designTabControl
            // 
            this.dataView.designTabControl.ContextMenuStrip = this.contextMenu;
            this.dataView.designTabControl.ControlBox.CloseBox.Name = CtlCollectionEditor.ResolveText(typeof(OptionsPanel), 2121843705, null, 4);
            this.dataView.designTabControl.ControlBox.MenuBox.Name = CtlCollectionEditor.ResolveText(typeof(CtlConversionStrategySearch.SearchState), 2121843709, null, 0);
            this.dataView.designTabControl.ControlBox.Name = CtlCollectionEditor.ResolveText(typeof(OptionsPanel), 2121843711, null, 2);
            this.dataView.designTabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dataView.designTabControl.ControlBox.MenuBox,
            this.dataView.designTabControl.ControlBox.CloseBox});
            this.dataView.designTabControl.Controls.Add(this.contentPanel);
            this.dataView.designTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataView.designTabControl.HorizontalText = false;
            this.dataView.designTabControl.Location = new System.Drawing.Point(0, 0);
            this.dataView.designTabControl.Name = StrategyEditorControl2.DecodeStringEntry(5, typeof(CtlConversionStrategySearch), null, 1048178517);
            this.dataView.designTabControl.ReorderTabsEnabled = true;
            this.dataView.designTabControl.SelectedTabFont = new System.Drawing.Font(TableLayoutHelper.LookupText(null, 1911053962, 7), 9F, System.Drawing.FontStyle.Bold);
            this.dataView.designTabControl.SelectedTabIndex = 0;
            this.dataView.designTabControl.Size = new System.Drawing.Size(932, 531);
            this.dataView.designTabControl.TabFont = new System.Drawing.Font(TableLayoutHelper.LookupText(null, 1911053963, 6), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataView.designTabControl.TabIndex = 0;
            this.dataView.designTabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dataView.designTabItem});
            this.dataView.designTabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.dataView.designTabControl.Text = SearchMainForm.ResolveString('\u001A', 3, 956786149, 0L);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataView.addStrategyMenuItem,
            this.dataView.updateStrategyMenuItem,
            this.menuSeparator,
            this.exportMenuItem});
            this.contextMenu.Name = SearchMainForm.ResolveString('ë', 3, 956786220, 6L);
            this.contextMenu.Size = new System.Drawing.Size(217, 76);
            // 
            // addStrategyMenuItem
            // 
            this.dataView.addStrategyMenuItem.Name = SearchResultsGrid.LookupString(7, null, 231282581);
            this.dataView.addStrategyMenuItem.Size = new System.Drawing.Size(216, 22);
            this.dataView.addStrategyMenuItem.Text = TableLayoutHelper.LookupText(null, 1911052591, 7);
            this.dataView.addStrategyMenuItem.Click += new System.EventHandler(this.AddStrategy);
            // 
            // updateStrategyMenuItem
            // 
            this.dataView.updateStrategyMenuItem.Name = CtlDesigner.DecodeStringTable(3L, typeof(CtlSimpleResultsList.GridEditContext), 192678185, 2);
            this.dataView.updateStrategyMenuItem.Size = new System.Drawing.Size(216, 22);
            this.dataView.updateStrategyMenuItem.Text = StrategyEditorControl2.DecodeStringEntry(1, typeof(StrategyEditorControl2), null, 1048176736);
            this.dataView.updateStrategyMenuItem.Click += new System.EventHandler(this.UpdateStrategyList);
            // 
            // menuSeparator
            // 
            this.menuSeparator.Name = CtlCollectionEditor.ResolveText(typeof(CtlSimpleResultsList.GridEditContext), 2121843008, null, 5);
            this.menuSeparator.Size = new System.Drawing.Size(213, 6);
            // 
            // exportMenuItem
            // 
            this.exportMenuItem.Name = SearchMainForm.ResolveString('\\', 6, 956784842, 2L);
            this.exportMenuItem.Size = new System.Drawing.Size(216, 22);
            this.exportMenuItem.Text = SearchResultsGrid.LookupString(3, null, 231282521);
            this.exportMenuItem.Click += new System.EventHandler(this.LoadStrategies);
            // 
            // contentPanel
            // 
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 25);
            this.contentPanel.Name = TableLayoutHelper.LookupText(null, 1911053933, 1);
            this.contentPanel.Size = new System.Drawing.Size(932, 506);
            this.contentPanel.TabIndex = 1;
            this.contentPanel.TabItem = this.dataView.designTabItem;
            // 
            // designTabItem
            // 
            this.dataView.designTabItem.AttachedControl = this.contentPanel;
            this.dataView.designTabItem.GlobalItem = false;
            this.dataView.designTabItem.Name = CtlDesigner.DecodeStringTable(5L, typeof(CtlCollectionEditor), 192677090, 7);
            this.dataView.designTabItem.Text = CtlDesigner.DecodeStringTable(14L, typeof(MainRibbonForm.TabItemRef), 192677094, 3);
            // 
            // secondTab
            // 
            this.secondTab.AttachedControl = this.dataView.designTabPanel;
            this.secondTab.GlobalItem = false;
            this.secondTab.Name = SearchMainForm.ResolveString('¹', 6, 956784808, 0L);
            this.secondTab.PredefinedColor = ((DevComponents.DotNetBar.eTabItemColor)(18));
            this.secondTab.Text = StrategyPanel.LookupDecodedString(620195997, 11, 7);
            // 
            // resultsTabPanel
            // 
            this.dataView.resultsTabPanel.Controls.Add(this.tabControl);
            this.dataView.resultsTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataView.resultsTabPanel.Location = new System.Drawing.Point(0, 25);
            this.dataView.resultsTabPanel.Name = StrategyEditorControl2.DecodeStringEntry(1, typeof(IxroLio.Search.UI.Properties.Resources), null, 1048178338);
            this.dataView.resultsTabPanel.Size = new System.Drawing.Size(934, 533);
            this.dataView.resultsTabPanel.TabIndex = 0;
            this.dataView.resultsTabPanel.TabItem = this.thirdTab;
            // 
            // tabControl
            // 
            this.tabControl.ControlBox.CloseBox.Name = CtlCollectionEditor.ResolveText(typeof(SearchMainForm), 2121843701, null, 8);
            this.tabControl.ControlBox.MenuBox.Name = CtlCollectionEditor.ResolveText(typeof(MainRibbonForm.ButtonSetRef), 2121843708, null, 1);
            this.tabControl.ControlBox.Name = CtlCollectionEditor.ResolveText(typeof(CtlUnderlyingList), 2121843709, null, 0);
            this.tabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabControl.ControlBox.MenuBox,
            this.tabControl.ControlBox.CloseBox});
            this.tabControl.Controls.Add(this.dataView.textTabPanel);
            this.tabControl.Controls.Add(this.dataView.resultsPagePanel);
            this.tabControl.Controls.Add(this.dataView.chainTabPanel);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.HorizontalText = false;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = CtlCollectionEditor.ResolveText(typeof(FormSimpleTemplateSelection.ChainDisplay), 2121843620, null, 7);
            this.tabControl.ReorderTabsEnabled = true;
            this.tabControl.SelectedTabFont = new System.Drawing.Font(TableLayoutHelper.LookupText(null, 1911053966, 3), 9F, System.Drawing.FontStyle.Bold);
            this.tabControl.SelectedTabIndex = 2;
            this.tabControl.Size = new System.Drawing.Size(934, 533);
            this.tabControl.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tabControl.TabFont = new System.Drawing.Font(TableLayoutHelper.LookupText(null, 1911053964, 1), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl.TabIndex = 0;
            this.tabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.fourthTab,
            this.dataView.chainTabItem,
            this.fifthTab});
            this.tabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.tabControl.Text = SearchMainForm.ResolveString('f', 2, 956786148, 6L);
            // 
            // resultsPagePanel
            // 
            this.dataView.resultsPagePanel.Controls.Add(this.resultsBinder);
            this.dataView.resultsPagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataView.resultsPagePanel.Location = new System.Drawing.Point(24, 0);
            this.dataView.resultsPagePanel.Name = StrategyPanel.LookupDecodedString(620195921, 5, 7);
            this.dataView.resultsPagePanel.Size = new System.Drawing.Size(910, 533);
            this.dataView.resultsPagePanel.TabIndex = 1;
            this.dataView.resultsPagePanel.TabItem = this.fourthTab;
            // 
            // resultsBinder
            // 
            this.resultsBinder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultsBinder.Font = new System.Drawing.Font(TableLayoutHelper.LookupText(null, 1911053957, 8), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.resultsBinder.Location = new System.Drawing.Point(0, 0);
            this.resultsBinder.Name = SearchResultsGrid.LookupString(5, null, 231280882);
            this.resultsBinder.Size = new System.Drawing.Size(910, 533);
            this.resultsBinder.TabIndex = 0;
            // 
            // fourthTab
            // 
            this.fourthTab.AttachedControl = this.dataView.resultsPagePanel;
            this.fourthTab.GlobalItem = false;
            this.fourthTab.Name = StrategyEditorControl2.DecodeStringEntry(5, typeof(CtlPayoffPreview.PayoffRenderer), null, 1048176651);
            this.fourthTab.PredefinedColor = ((DevComponents.DotNetBar.eTabItemColor)(16));
            this.fourthTab.Text = CtlDesigner.DecodeStringTable(11L, typeof(CheckBoxHelper), 192678152, 5);
            // 
            // textTabPanel
            // 
            this.dataView.textTabPanel.Controls.Add(this.dataView.textPanel);
            this.dataView.textTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataView.textTabPanel.Location = new System.Drawing.Point(24, 0);
            this.dataView.textTabPanel.Name = SearchResultsGrid.LookupString(0, null, 231280786);
            this.dataView.textTabPanel.Size = new System.Drawing.Size(910, 533);
            this.dataView.textTabPanel.TabIndex = 0;
            this.dataView.textTabPanel.TabItem = this.fifthTab;
            // 
            // searchTextBox
            // 
            this.searchTextBox.AcceptsReturn = true;
            this.searchTextBox.AcceptsTab = true;
            this.searchTextBox.Border.Class = CtlDesigner.DecodeStringTable(9L, typeof(CtlPayoffPreview.PayoffRequest), 192676289, 1);
            this.searchTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.searchTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchTextBox.Location = new System.Drawing.Point(0, 0);
            this.searchTextBox.MaxLength = 1048576;
            this.searchTextBox.Multiline = true;
            this.searchTextBox.Name = CtlDesigner.DecodeStringTable(10L, typeof(StrategyEditorControl2.ColumnTagSource), 192676173, 6);
            this.searchTextBox.PreventEnterBeep = true;
            this.searchTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.searchTextBox.Size = new System.Drawing.Size(910, 533);
            this.searchTextBox.TabIndex = 0;
            // 
            // fifthTab
            // 
            this.fifthTab.AttachedControl = this.dataView.textTabPanel;
            this.fifthTab.GlobalItem = false;
            this.fifthTab.Name = CtlCollectionEditor.ResolveText(typeof(CtlDesignerRename), 2121844335, null, 7);
            this.fifthTab.PredefinedColor = ((DevComponents.DotNetBar.eTabItemColor)(18));
            this.fifthTab.Text = SearchResultsGrid.LookupString(4, null, 231281541);
            // 
            // chainTabPanel
            // 
            this.dataView.chainTabPanel.Controls.Add(this.chainSettings);
            this.dataView.chainTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataView.chainTabPanel.Location = new System.Drawing.Point(24, 0);
            this.dataView.chainTabPanel.Name = SearchMainForm.ResolveString('Ñ', 7, 956786355, 2L);
            this.dataView.chainTabPanel.Size = new System.Drawing.Size(908, 531);
            this.dataView.chainTabPanel.TabIndex = 0;
            this.dataView.chainTabPanel.TabItem = this.dataView.chainTabItem;
            // 
            // chainSettings
            // 
            this.chainSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chainSettings.Font = new System.Drawing.Font(TableLayoutHelper.LookupText(null, 1911053962, 7), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chainSettings.Location = new System.Drawing.Point(0, 0);
            this.chainSettings.Name = CtlDesigner.DecodeStringTable(6L, typeof(MainRibbonForm.StrategyBinder), 192676216, 8);
            this.chainSettings.Size = new System.Drawing.Size(908, 531);
            this.chainSettings.TabIndex = 0;
            // 
            // chainTabItem
            // 
            this.dataView.chainTabItem.AttachedControl = this.dataView.chainTabPanel;
            this.dataView.chainTabItem.GlobalItem = false;
            this.dataView.chainTabItem.Name = StrategyEditorControl2.DecodeStringEntry(4, typeof(LegEditorControl3.ActionInvoker), null, 1048176694);
            this.dataView.chainTabItem.PredefinedColor = ((DevComponents.DotNetBar.eTabItemColor)(17));
            this.dataView.chainTabItem.Text = SearchResultsGrid.LookupString(8, null, 231281635);
            // 
            // thirdTab
            // 
            this.thirdTab.AttachedControl = this.dataView.resultsTabPanel;
            this.thirdTab.GlobalItem = false;
            this.thirdTab.Name = CtlDesigner.DecodeStringTable(3L, typeof(LegEditorControl2.OptionExpiryHandlers), 192677194, 4);
            this.thirdTab.PredefinedColor = ((DevComponents.DotNetBar.eTabItemColor)(17));
            this.thirdTab.Text = CtlCollectionEditor.ResolveText(typeof(StrategyEditorControl.TabColorPalette), 2121844251, null, 0);
            // 
            // openFileDialog
            // 
            this.dataView.openFileDialog.FileName = StrategyPanel.LookupDecodedString(620197395, 5, 3);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = StrategyEditorControl2.DecodeStringEntry(7, typeof(SearchResultsView.StrategyPartNames), null, 1048176712);
            this.saveFileDialog.Filter = CtlCollectionEditor.ResolveText(typeof(MainRibbonForm.TabItemRef), 2121844239, null, 2);
            this.saveFileDialog.SupportMultiDottedExtensions = true;
            this.saveFileDialog.Title = SearchMainForm.ResolveString('\u0098', 5, 956784794, 2L);
            // 
            // headerPanel
            // 
            this.headerPanel.CanvasColor = System.Drawing.Color.Empty;
            this.headerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.headerPanel.Controls.Add(this.layoutPanel);
            this.headerPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = StrategyPanel.LookupDecodedString(620196076, 15, 7);
            this.headerPanel.Size = new System.Drawing.Size(934, 36);
            this.headerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.headerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.headerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.headerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.headerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.headerPanel.Style.GradientAngle = 90;
            this.headerPanel.TabIndex = 8;
            this.headerPanel.Text = StrategyEditorControl2.DecodeStringEntry(6, typeof(CtlUnderlyingList.ColumnId), null, 1048178037);
            // 
            // mainPanel
            // 
            this.dataView.mainPanel.CanvasColor = System.Drawing.Color.Empty;
            this.dataView.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dataView.mainPanel.Controls.Add(this.dataView.mainTabControl);
            this.dataView.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.dataView.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataView.mainPanel.Location = new System.Drawing.Point(0, 36);
            this.dataView.mainPanel.Name = StrategyPanel.LookupDecodedString(620196053, 2, 8);
            this.dataView.mainPanel.Size = new System.Drawing.Size(934, 558);
            this.dataView.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.dataView.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dataView.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.dataView.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.dataView.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.dataView.mainPanel.Style.GradientAngle = 90;
            this.dataView.mainPanel.TabIndex = 8;
            // 
            // textPanel
            // 
            this.dataView.textPanel.CanvasColor = System.Drawing.Color.Empty;
            this.dataView.textPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dataView.textPanel.Controls.Add(this.searchTextBox);
            this.dataView.textPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.dataView.textPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataView.textPanel.Location = new System.Drawing.Point(0, 0);
            this.dataView.textPanel.Name = StrategyPanel.LookupDecodedString(620196070, 8, 0);
            this.dataView.textPanel.Size = new System.Drawing.Size(910, 533);
            this.dataView.textPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.dataView.textPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dataView.textPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.dataView.textPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.dataView.textPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.dataView.textPanel.Style.GradientAngle = 90;
            this.dataView.textPanel.TabIndex = 1;
            // 
            // CtlMasterStrategy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataView.mainPanel);
            this.Controls.Add(this.headerPanel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font(TableLayoutHelper.LookupText(null, 1911053962, 7), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = CtlCollectionEditor.ResolveText(typeof(StrategyEditorControl.TabItemHolder), 2121844265, null, 6);
            this.Size = new System.Drawing.Size(934, 594);
            this.tabContextMenu.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataView.mainTabControl)).EndInit();
            this.dataView.mainTabControl.ResumeLayout(false);
            this.dataView.underlyingPanel.ResumeLayout(false);
            this.dataView.designTabPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataView.designTabControl)).EndInit();
            this.dataView.designTabControl.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            this.dataView.resultsTabPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.dataView.resultsPagePanel.ResumeLayout(false);
            this.dataView.textTabPanel.ResumeLayout(false);
            this.dataView.chainTabPanel.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            this.dataView.mainPanel.ResumeLayout(false);
            this.dataView.textPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
