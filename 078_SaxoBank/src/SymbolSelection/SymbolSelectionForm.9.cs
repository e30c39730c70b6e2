/*
 * Builds the whole control tree of the symbol selection window in code. It first creates every
 * panel, tab, grid, tree, combo box, label and button, then suspends layout on the containers.
 * Next it sets each control's properties and nests it in its parent, and finally resumes layout in
 * one block. A content panel holds a table layout with a filter group on top, a three-tab control
 * in the middle (grid, tree and search tabs) and Select and Close buttons at the bottom. Many of
 * the created objects are stored on GridControlSource rather than in the form's own fields. Other
 * code that reads those members only gets these instances after this method has run.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using DataFeed;

namespace SymbolSelection
{
	internal sealed partial class SymbolSelectionForm : SymbolSelectionWindow
	{
		/// <summary>
		/// Creates and wires every child control. The method has three phases: create all objects,
		/// set properties while layout is suspended, then resume. Each SuspendLayout and BeginInit
		/// below has a matching ResumeLayout or EndInit at the end. Adding or removing a container
		/// means keeping both lists in step, or that container's layout stays suspended or is
		/// resumed unbalanced.
		/// </summary>
		private void InitializeLayout()
		{
			// Reads the resources stored for the SymbolSelectionForm type. Each ApplyResources
			// call below copies the properties stored under the given key onto the control. If a
			// key is changed, that control loses its stored text, size and position.
			var resources = new ComponentResourceManager(typeof(SymbolSelectionForm));
			// All objects are created before any is configured, because later steps
			// cross-reference them: tab panels point to tab items and back, and the tree points to
			// cellStyle. Every one of them therefore has to exist before those links are set.
			contentPanel = new PanelEx();
			layoutPanel = new beeTableLayoutPanel();
			// These assignments replace whatever GridControlSource held for these members. From
			// here on, the tab control, search controls, tree headers, buttons and filter controls
			// that other code reaches through GridControlSource are the ones built here.
			GridControlSource.TabControl = new SuperTabControl();
			gridTabPanel = new SuperTabControlPanel();
			gridTab = new SuperTabItem();
			GridControlSource.SearchTabPanel = new SuperTabControlPanel();
			GridControlSource.SearchPanel = new PanelEx();
			GridControlSource.SearchLayout = new beeTableLayoutPanel();
			GridControlSource.SearchLabel = new Label();
			statusLabel = new Label();
			GridControlSource.ExchangeLabel = new Label();
			searchBox = new TextBoxX();
			GridControlSource.SearchButton = new ButtonX();
			assetTypeCombo = new ComboBoxEx();
			exchangeCombo = new ComboBoxEx();
			GridControlSource.SearchGrid = new beeSuperGrid();
			GridControlSource.SearchNameColumn = new GridColumn();
			quantityColumn = new GridColumn();
			descriptionColumn = new GridColumn();
			exchangeColumn = new GridColumn();
			symbolColumn = new GridColumn();
			currencyColumn = new GridColumn();
			GridControlSource.SearchTab = new SuperTabItem();
			tabPanel = new SuperTabControlPanel();
			gridPanel = new PanelEx();
			symbolTree = new AdvTree();
			nameColumnHeader = new DevComponents.AdvTree.ColumnHeader();
			codeColumnHeader = new DevComponents.AdvTree.ColumnHeader();
			GridControlSource.TreeColumnHeader3 = new DevComponents.AdvTree.ColumnHeader();
			GridControlSource.TreeColumnHeader4 = new DevComponents.AdvTree.ColumnHeader();
			GridControlSource.TreeColumnHeader5 = new DevComponents.AdvTree.ColumnHeader();
			GridControlSource.TreeColumnHeader6 = new DevComponents.AdvTree.ColumnHeader();
			GridControlSource.NodeConnector = new NodeConnector();
			cellStyle = new ElementStyle();
			GridControlSource.TreeTab = new SuperTabItem();
			GridControlSource.SelectButton = new ButtonX();
			GridControlSource.CloseButton = new ButtonX();
			groupPanel = new GroupPanel();
			GridControlSource.FilterLayout = new beeTableLayoutPanel();
			statusLabel2 = new Label();
			GridControlSource.FilterCombo = new ComboBoxEx();
			GridControlSource.GridContainerPanel = new PanelEx();
			primaryGridControl = new beeSuperGrid();
			GridControlSource.NameColumn = new GridColumn();
			bidColumn = new GridColumn();
			askColumn = new GridColumn();
			GridControlSource.PrimaryColumn4 = new GridColumn();
			codeColumn = new GridColumn();
			GridControlSource.PrimaryColumn6 = new GridColumn();
			// Every container that receives children is suspended so that each Add and property
			// change does not trigger a new layout pass. The tab control and symbolTree also get
			// BeginInit, which delays their own setup until the matching EndInit.
			contentPanel.SuspendLayout();
			layoutPanel.SuspendLayout();
			((ISupportInitialize)GridControlSource.TabControl).BeginInit();
			GridControlSource.TabControl.SuspendLayout();
			gridTabPanel.SuspendLayout();
			GridControlSource.SearchTabPanel.SuspendLayout();
			GridControlSource.SearchPanel.SuspendLayout();
			GridControlSource.SearchLayout.SuspendLayout();
			tabPanel.SuspendLayout();
			gridPanel.SuspendLayout();
			((ISupportInitialize)symbolTree).BeginInit();
			groupPanel.SuspendLayout();
			GridControlSource.FilterLayout.SuspendLayout();
			GridControlSource.GridContainerPanel.SuspendLayout();
			SuspendLayout();

			// An empty canvas color and StyleManagerControlled let the colors come from the global
			// style manager. The panel style then maps background, border and text to color-scheme
			// parts instead of fixed colors. The same pattern is repeated on the search panel,
			// gridPanel and GridContainerPanel.
			contentPanel.CanvasColor = Color.Empty;
			contentPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			// layoutPanel is the only child of contentPanel, and contentPanel becomes the form's
			// only direct child near the end of this method.
			contentPanel.Controls.Add(layoutPanel);
			contentPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(contentPanel, GridHelpers.GetTypedString(2, null, typeof(SaxoBank.Greeks), 393607144));
			contentPanel.Name = GridHelpers.GetTypedString(2, null, typeof(SaxoBank.PriceRequest), 393607144);
			contentPanel.Style.Alignment = StringAlignment.Center;
			contentPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			contentPanel.Style.Border = eBorderType.SingleLine;
			contentPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			contentPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			contentPanel.Style.GradientAngle = 90;

			// The layout has three rows: groupPanel at (0,0), the tab control at (0,1), and
			// SelectButton and CloseButton at (1,2) and (2,2). The tab control and groupPanel are
			// each given a column span of 3, so they cover the full width above the two buttons.
			resources.ApplyResources(layoutPanel, LoginForm.GetCachedString(1243749880, 5, 0));
			layoutPanel.Controls.Add(GridControlSource.TabControl, 0, 1);
			layoutPanel.Controls.Add(GridControlSource.SelectButton, 1, 2);
			layoutPanel.Controls.Add(GridControlSource.CloseButton, 2, 2);
			layoutPanel.Controls.Add(groupPanel, 0, 0);
			layoutPanel.Name = LoginForm.GetCachedString(1243749883, 13, 3);
			layoutPanel.SetColumnSpan(GridControlSource.TabControl, 3);

			// The control box of the tab control gets its menu box and close box named and added
			// as sub-items, with the menu box first and the close box second.
			GridControlSource.TabControl.ControlBox.CloseBox.Name = global::ResourceLookup.GetString(typeof(SaxoBank.InitialMarginResponse), 0, 1091100644);
			GridControlSource.TabControl.ControlBox.MenuBox.Name = global::ResourceLookup.GetString(typeof(SaxoBank.ClientPositionNettingMode), 6, 1091100642);
			GridControlSource.TabControl.ControlBox.Name = global::ResourceLookup.GetString(typeof(SaxoBank.Quote), 5, 1091100641);
			GridControlSource.TabControl.ControlBox.SubItems.AddRange(new BaseItem[]
			{
				GridControlSource.TabControl.ControlBox.MenuBox,
				GridControlSource.TabControl.ControlBox.CloseBox
			});
			// The three tab panels are added in the order grid, search, tree, but the visible tab
			// order comes from the Tabs list below, not from this order.
			GridControlSource.TabControl.Controls.Add(gridTabPanel);
			GridControlSource.TabControl.Controls.Add(GridControlSource.SearchTabPanel);
			GridControlSource.TabControl.Controls.Add(tabPanel);
			resources.ApplyResources(GridControlSource.TabControl, ColumnHelpers.GetString(null, 5, typeof(SaxoBank.ErrorCode), 56603551));
			GridControlSource.TabControl.Name = ColumnHelpers.GetString(null, 0, typeof(SaxoBank.GetAllFXForwardTenorDatesResponse), 56603546);
			// ReorderTabsEnabled lets the user drag tabs into a new order at run time.
			GridControlSource.TabControl.ReorderTabsEnabled = true;
			GridControlSource.TabControl.SelectedTabIndex = 0;
			// Tabs are listed as gridTab, TreeTab, SearchTab, so index 0, which is the selected
			// index set just above, refers to gridTab in this order.
			GridControlSource.TabControl.Tabs.AddRange(new BaseItem[]
			{
				gridTab,
				GridControlSource.TreeTab,
				GridControlSource.SearchTab
			});
			GridControlSource.TabControl.TabStyle = (eSuperTabStyle)3;

			// Chain for the first tab: gridTab shows gridTabPanel, which holds GridContainerPanel,
			// which holds primaryGridControl.
			gridTabPanel.Controls.Add(GridControlSource.GridContainerPanel);
			resources.ApplyResources(gridTabPanel, AccountDetailsControl.LookupString(null, 1, 0, 20551543));
			gridTabPanel.Name = AccountDetailsControl.LookupString(null, 0, 22, 20551542);
			// The panel-to-tab link set here and the tab-to-panel link set through AttachedControl
			// are both needed. They tie a tab to its page, and removing either side leaves the two
			// out of step.
			gridTabPanel.TabItem = gridTab;

			gridTab.AttachedControl = gridTabPanel;
			gridTab.GlobalItem = false;
			gridTab.Name = AccountDetailsControl.LookupString(null, 5, 19, 20551438);
			gridTab.PredefinedColor = (eTabItemColor)16;
			resources.ApplyResources(gridTab, GridHelpers.GetIndexedString(5, 370977373, 6, null));

			// Chain for the search tab: SearchTab shows SearchTabPanel, which holds SearchPanel,
			// which holds SearchLayout with the search fields and SearchGrid.
			GridControlSource.SearchTabPanel.Controls.Add(GridControlSource.SearchPanel);
			resources.ApplyResources(GridControlSource.SearchTabPanel, GridHelpers.GetIndexedString(5, 370977366, 22, null));
			GridControlSource.SearchTabPanel.Name = GridHelpers.GetIndexedString(4, 370977367, 30, null);
			GridControlSource.SearchTabPanel.TabItem = GridControlSource.SearchTab;

			GridControlSource.SearchPanel.CanvasColor = Color.Empty;
			GridControlSource.SearchPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			GridControlSource.SearchPanel.Controls.Add(GridControlSource.SearchLayout);
			GridControlSource.SearchPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(GridControlSource.SearchPanel, AccountSettingsControl.LookupText(6, 10, 9L, 1524627944));
			GridControlSource.SearchPanel.Name = AccountSettingsControl.LookupText(0, 13, 15L, 1524627950);
			GridControlSource.SearchPanel.Style.Alignment = StringAlignment.Center;
			GridControlSource.SearchPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			GridControlSource.SearchPanel.Style.Border = eBorderType.SingleLine;
			GridControlSource.SearchPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			GridControlSource.SearchPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			GridControlSource.SearchPanel.Style.GradientAngle = 90;

			// SearchLayout places SearchLabel, statusLabel and ExchangeLabel in column 0 of rows 0
			// to 2. Column 1 holds searchBox, assetTypeCombo and exchangeCombo on the same rows.
			// SearchButton sits at (2,0), and SearchGrid sits in row 3, where it is later given a
			// span of 3 columns.
			resources.ApplyResources(GridControlSource.SearchLayout, GridHelpers.GetString(null, 6, 378716341));
			GridControlSource.SearchLayout.Controls.Add(GridControlSource.SearchLabel, 0, 0);
			GridControlSource.SearchLayout.Controls.Add(statusLabel, 0, 1);
			GridControlSource.SearchLayout.Controls.Add(GridControlSource.ExchangeLabel, 0, 2);
			GridControlSource.SearchLayout.Controls.Add(searchBox, 1, 0);
			GridControlSource.SearchLayout.Controls.Add(GridControlSource.SearchButton, 2, 0);
			GridControlSource.SearchLayout.Controls.Add(assetTypeCombo, 1, 1);
			GridControlSource.SearchLayout.Controls.Add(exchangeCombo, 1, 2);
			GridControlSource.SearchLayout.Controls.Add(GridControlSource.SearchGrid, 0, 3);
			GridControlSource.SearchLayout.Name = GridHelpers.GetString(null, 7, 378716340);

			resources.ApplyResources(GridControlSource.SearchLabel, GridHelpers.GetString(null, 2, 378716340));
			GridControlSource.SearchLabel.Name = GridHelpers.GetString(null, 1, 378716343);

			resources.ApplyResources(statusLabel, GridHelpers.GetIndexedString(2, 370977375, 28, null));
			statusLabel.Name = GridHelpers.GetIndexedString(0, 370977373, 13, null);

			resources.ApplyResources(GridControlSource.ExchangeLabel, AccountDetailsControl.LookupString(null, 7, 24, 20551487));
			GridControlSource.ExchangeLabel.Name = AccountDetailsControl.LookupString(null, 8, 27, 20551472);

			// The border class comes from a lookup and the corners are square.
			searchBox.Border.Class = global::ResourceLookup.GetString(typeof(InstrumentHelper), 5, 1091098409);
			searchBox.Border.CornerType = eCornerType.Square;
			resources.ApplyResources(searchBox, MarketOrderPanel.GetCachedTextAlt(7, '»', null, 410856952));
			searchBox.Name = MarketOrderPanel.GetCachedTextAlt(2, 'W', null, 410856957);
			// PreventEnterBeep suppresses the system beep that a single-line text box makes when
			// Enter is pressed.
			searchBox.PreventEnterBeep = true;

			// The search button only receives its role, resources, name and style here. No click
			// handler or dialog result is set on it in this method.
			GridControlSource.SearchButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(GridControlSource.SearchButton, MarketOrderPanel.GetCachedText(typeof(SaxoBank.ActivitiesSubscriptionRequest), 350957035, 8));
			GridControlSource.SearchButton.Name = MarketOrderPanel.GetCachedText(typeof(SaxoBank.TradeMessageResponseTradeConfirmation), 350957035, 8);
			GridControlSource.SearchButton.Style = eDotNetBarStyle.StyleManagerControlled;

			// DisplayMember names the property of each list item whose value is shown as its text.
			// DropDownList permits only listed items, with no free typing, and OwnerDrawFixed lets
			// the library paint every item at one height.
			assetTypeCombo.DisplayMember = AccountDetailsControl.LookupString(null, 1, 26, 20551544);
			resources.ApplyResources(assetTypeCombo, AccountDetailsControl.LookupString(null, 6, 22, 20551483));
			assetTypeCombo.DrawMode = DrawMode.OwnerDrawFixed;
			assetTypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			assetTypeCombo.FormattingEnabled = true;
			assetTypeCombo.Name = AccountDetailsControl.LookupString(null, 2, 5, 20551487);
			// Sorted keeps items in alphabetical order of their display text. For example, items
			// added as C, A, B end up at indexes 0, 1, 2 as A, B, C, so an index never equals the
			// insertion position here. exchangeCombo below is not sorted and keeps insertion
			// order.
			assetTypeCombo.Sorted = true;
			assetTypeCombo.Style = eDotNetBarStyle.StyleManagerControlled;

			exchangeCombo.DisplayMember = AccountDetailsControl.LookupString(null, 3, 2, 20551546);
			resources.ApplyResources(exchangeCombo, MarketOrderPanel.GetCachedTextAlt(5, '\u0093', null, 410856945));
			exchangeCombo.DrawMode = DrawMode.OwnerDrawFixed;
			exchangeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			exchangeCombo.FormattingEnabled = true;
			exchangeCombo.Name = MarketOrderPanel.GetCachedTextAlt(8, '\u0099', null, 410856956);
			exchangeCombo.Style = eDotNetBarStyle.StyleManagerControlled;

			// The span of 3 makes SearchGrid cover all three columns of its row, under the label,
			// input and button columns.
			GridControlSource.SearchLayout.SetColumnSpan(GridControlSource.SearchGrid, 3);
			resources.ApplyResources(GridControlSource.SearchGrid, AccountDetailsControl.LookupString(null, 4, 7, 20551478));
			GridControlSource.SearchGrid.ExpandButtonType = (ExpandButtonType)0;
			// The grid's license key is assigned from a lookup, like the names.
			GridControlSource.SearchGrid.LicenseKey = ColumnHelpers.GetString(null, 1, typeof(MarginGridPanel), 56604637);
			GridControlSource.SearchGrid.Name = AccountDetailsControl.LookupString(null, 7, 5, 20551477);
			// The search grid is made display-only: editing is off both on the grid and on each
			// column, the grid is read-only and MultiSelect is off, so at most one row is selected
			// at a time.
			GridControlSource.SearchGrid.PrimaryGrid.AllowEdit = false;
			GridControlSource.SearchGrid.PrimaryGrid.AllowRowHeaderResize = true;
			GridControlSource.SearchGrid.PrimaryGrid.AllowRowResize = true;
			GridControlSource.SearchGrid.PrimaryGrid.ColumnAutoSizeMode = (ColumnAutoSizeMode)7;
			GridControlSource.SearchGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
			// Columns are added in this order: SearchNameColumn, quantityColumn,
			// descriptionColumn, exchangeColumn, symbolColumn, currencyColumn. Any code that fills
			// cells by position must follow this order.
			GridControlSource.SearchGrid.PrimaryGrid.Columns.Add(GridControlSource.SearchNameColumn);
			GridControlSource.SearchGrid.PrimaryGrid.Columns.Add(quantityColumn);
			GridControlSource.SearchGrid.PrimaryGrid.Columns.Add(descriptionColumn);
			GridControlSource.SearchGrid.PrimaryGrid.Columns.Add(exchangeColumn);
			GridControlSource.SearchGrid.PrimaryGrid.Columns.Add(symbolColumn);
			GridControlSource.SearchGrid.PrimaryGrid.Columns.Add(currencyColumn);
			GridControlSource.SearchGrid.PrimaryGrid.ExpandButtonType = (ExpandButtonType)2;
			// With FilterLevel.None no filter row is shown. The footer is hidden and cannot be
			// selected, although its row height is still set to 40.
			GridControlSource.SearchGrid.PrimaryGrid.FilterLevel = FilterLevel.None;
			GridControlSource.SearchGrid.PrimaryGrid.Footer.AllowSelection = false;
			GridControlSource.SearchGrid.PrimaryGrid.Footer.RowHeight = 40;
			GridControlSource.SearchGrid.PrimaryGrid.Footer.Visible = false;
			GridControlSource.SearchGrid.PrimaryGrid.GroupByRow.WatermarkText = AccountSettingsControl.LookupText(6, 2, 12L, 1524629433);
			GridControlSource.SearchGrid.PrimaryGrid.MultiSelect = false;
			GridControlSource.SearchGrid.PrimaryGrid.ReadOnly = true;
			// With ShowRowGridIndex on, RowHeaderIndexOffset 1 makes the row header count from
			// one. The first row shows 1 instead of 0, and the tenth row shows 10.
			GridControlSource.SearchGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
			GridControlSource.SearchGrid.PrimaryGrid.RowHeaderWidth = 40;
			GridControlSource.SearchGrid.PrimaryGrid.ShowCheckBox = false;
			GridControlSource.SearchGrid.PrimaryGrid.ShowDropShadow = false;
			GridControlSource.SearchGrid.PrimaryGrid.ShowRowGridIndex = true;
			GridControlSource.SearchGrid.PrimaryGrid.ShowTreeButton = false;

			// SearchNameColumn uses a different auto-size mode value from the other five columns,
			// which all share the grid-wide value.
			GridControlSource.SearchNameColumn.AllowEdit = false;
			GridControlSource.SearchNameColumn.AutoSizeMode = (ColumnAutoSizeMode)2;
			resources.ApplyResources(GridControlSource.SearchNameColumn, AccountSettingsControl.LookupText(7, 3, 11L, 1524627954));
			GridControlSource.SearchNameColumn.Name = AccountDetailsControl.LookupString(null, 1, 5, 20551478);
			GridControlSource.SearchNameColumn.ReadOnly = true;

			quantityColumn.AllowEdit = false;
			quantityColumn.AutoSizeMode = (ColumnAutoSizeMode)7;
			resources.ApplyResources(quantityColumn, LoginForm.GetCachedString(1243749794, 0, 1));
			quantityColumn.Name = AccountSettingsControl.LookupText(3, 4, 1L, 1524627963);
			quantityColumn.ReadOnly = true;

			descriptionColumn.AllowEdit = false;
			descriptionColumn.AutoSizeMode = (ColumnAutoSizeMode)7;
			resources.ApplyResources(descriptionColumn, AccountSettingsControl.LookupText(1, 0, 1L, 1524627918));
			descriptionColumn.Name = GridHelpers.GetString(null, 6, 378716331);
			descriptionColumn.ReadOnly = true;

			exchangeColumn.AllowEdit = false;
			exchangeColumn.AutoSizeMode = (ColumnAutoSizeMode)7;
			resources.ApplyResources(exchangeColumn, GridHelpers.GetIndexedString(4, 370977441, 14, null));
			exchangeColumn.Name = ColumnHelpers.GetString(null, 4, typeof(SaxoBank.CancelOrdersResponse), 56603525);
			exchangeColumn.ReadOnly = true;

			symbolColumn.AllowEdit = false;
			symbolColumn.AutoSizeMode = (ColumnAutoSizeMode)7;
			// EnableHeaderMarkup lets this column's header text carry the library's text markup,
			// which is rendered rather than shown as raw tags.
			symbolColumn.EnableHeaderMarkup = true;
			resources.ApplyResources(symbolColumn, GridHelpers.GetString(null, 7, 378716308));
			symbolColumn.Name = LoginForm.GetCachedString(1243749859, 12, 0);
			symbolColumn.ReadOnly = true;

			currencyColumn.AllowEdit = false;
			currencyColumn.AutoSizeMode = (ColumnAutoSizeMode)7;
			resources.ApplyResources(currencyColumn, GridHelpers.GetString(null, 0, 378716316));
			currencyColumn.Name = AccountDetailsControl.LookupString(null, 3, 30, 20551378);
			currencyColumn.ReadOnly = true;

			// This links SearchTab to its page, the reverse of the TabItem assignment made on
			// SearchTabPanel above.
			GridControlSource.SearchTab.AttachedControl = GridControlSource.SearchTabPanel;
			GridControlSource.SearchTab.GlobalItem = false;
			GridControlSource.SearchTab.Name = GridHelpers.GetString(null, 8, 378716378);
			GridControlSource.SearchTab.PredefinedColor = (eTabItemColor)18;
			resources.ApplyResources(GridControlSource.SearchTab, MarketOrderPanel.GetCachedText(typeof(SaxoBank.PlaceOrderResponse), 350957055, 7));

			// Chain for the tree tab: TreeTab shows tabPanel, which holds gridPanel, which holds
			// symbolTree. gridPanel holds the tree, not a grid.
			tabPanel.Controls.Add(gridPanel);
			resources.ApplyResources(tabPanel, global::ResourceLookup.GetString(typeof(SaxoBank.PutCall), 5, 1091098457));
			tabPanel.Name = global::ResourceLookup.GetString(typeof(QuoteSubscriptionManager.AskDepthHolder), 5, 1091098457);
			tabPanel.TabItem = GridControlSource.TreeTab;

			gridPanel.CanvasColor = Color.Empty;
			gridPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			gridPanel.Controls.Add(symbolTree);
			gridPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(gridPanel, AccountSettingsControl.LookupText(8, 12, 14L, 1524627930));
			gridPanel.Name = AccountSettingsControl.LookupText(2, 9, 15L, 1524627920);
			gridPanel.Style.Alignment = StringAlignment.Center;
			gridPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			gridPanel.Style.Border = eBorderType.SingleLine;
			gridPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			gridPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			gridPanel.Style.GradientAngle = 90;

			// symbolTree gets six column headers in the order name, code, then TreeColumnHeader3
			// to TreeColumnHeader6. cellStyle is both the default node style and an entry in the
			// tree's style collection.
			symbolTree.AccessibleRole = AccessibleRole.Outline;
			symbolTree.BackgroundStyle.Class = MarketOrderPanel.GetCachedTextAlt(5, '&', null, 410856908);
			symbolTree.BackgroundStyle.CornerType = eCornerType.Square;
			symbolTree.Columns.Add(nameColumnHeader);
			symbolTree.Columns.Add(codeColumnHeader);
			symbolTree.Columns.Add(GridControlSource.TreeColumnHeader3);
			symbolTree.Columns.Add(GridControlSource.TreeColumnHeader4);
			symbolTree.Columns.Add(GridControlSource.TreeColumnHeader5);
			symbolTree.Columns.Add(GridControlSource.TreeColumnHeader6);
			resources.ApplyResources(symbolTree, LoginForm.GetCachedString(1243749659, 6, 0));
			symbolTree.LicenseKey = ColumnHelpers.GetString(null, 6, typeof(SaxoBank.TradingStatus), 56604634);
			symbolTree.Name = LoginForm.GetCachedString(1243749663, 11, 4);
			symbolTree.NodesConnector = GridControlSource.NodeConnector;
			symbolTree.NodeStyle = cellStyle;
			// PathSeparator is the text placed between node names when the tree builds a node's
			// path. Its value comes from a lookup.
			symbolTree.PathSeparator = AccountDetailsControl.LookupString(null, 4, 15, 20551367);
			symbolTree.Styles.Add(cellStyle);

			// Each tree header starts at an absolute width of 150. AutoSize then fits the width to
			// the content, and AutoSizeMinHeader keeps it from shrinking below the header text.
			// Only this name header has StretchToFill, so it takes up the tree's leftover width.
			nameColumnHeader.Editable = false;
			nameColumnHeader.Name = GridHelpers.GetTypedString(5, null, typeof(SaxoBank.TradeMessagesSubscriptionRequest), 393606232);
			nameColumnHeader.StretchToFill = true;
			resources.ApplyResources(nameColumnHeader, global::ResourceLookup.GetString(typeof(SaxoBank.ChartFieldGroupSpec), 4, 1091098439));
			nameColumnHeader.Width.Absolute = 150;
			nameColumnHeader.Width.AutoSize = true;
			nameColumnHeader.Width.AutoSizeMinHeader = true;

			// The code header uses the same width rules as the name header but does not stretch.
			codeColumnHeader.Editable = false;
			codeColumnHeader.Name = global::ResourceLookup.GetString(typeof(SymbolSelectionForm.SelectionState), 5, 1091098435);
			resources.ApplyResources(codeColumnHeader, GridHelpers.GetIndexedString(1, 370977347, 30, null));
			codeColumnHeader.Width.Absolute = 150;
			codeColumnHeader.Width.AutoSize = true;
			codeColumnHeader.Width.AutoSizeMinHeader = true;

			GridControlSource.TreeColumnHeader3.Editable = false;
			GridControlSource.TreeColumnHeader3.Name = GridHelpers.GetString(null, 6, 378716361);
			resources.ApplyResources(GridControlSource.TreeColumnHeader3, ColumnHelpers.GetString(null, 7, typeof(QuoteSubscriptionManager.SessionHolder), 56603567));
			GridControlSource.TreeColumnHeader3.Width.Absolute = 150;
			GridControlSource.TreeColumnHeader3.Width.AutoSize = true;
			GridControlSource.TreeColumnHeader3.Width.AutoSizeMinHeader = true;

			// Unlike headers 3 and 5, TreeColumnHeader4 and TreeColumnHeader6 do not set Editable
			// here, so they keep the library default.
			GridControlSource.TreeColumnHeader4.Name = MarketOrderPanel.GetCachedText(typeof(SaxoBank.PositionEventFilter), 350957052, 1);
			resources.ApplyResources(GridControlSource.TreeColumnHeader4, GridHelpers.GetTypedString(4, null, typeof(SaxoBank.ChartInfo), 393606252));
			GridControlSource.TreeColumnHeader4.Width.Absolute = 150;
			GridControlSource.TreeColumnHeader4.Width.AutoSize = true;
			GridControlSource.TreeColumnHeader4.Width.AutoSizeMinHeader = true;

			GridControlSource.TreeColumnHeader5.Editable = false;
			GridControlSource.TreeColumnHeader5.Name = GridHelpers.GetTypedString(8, null, typeof(SaxoBank.PositionOptionsData), 393606267);
			resources.ApplyResources(GridControlSource.TreeColumnHeader5, MarketOrderPanel.GetCachedTextAlt(2, 'I', null, 410856923));
			GridControlSource.TreeColumnHeader5.Width.Absolute = 150;
			GridControlSource.TreeColumnHeader5.Width.AutoSize = true;
			GridControlSource.TreeColumnHeader5.Width.AutoSizeMinHeader = true;

			GridControlSource.TreeColumnHeader6.Name = LoginForm.GetCachedString(1243749660, 2, 2);
			resources.ApplyResources(GridControlSource.TreeColumnHeader6, ColumnHelpers.GetString(null, 3, typeof(AccountDetailsControl), 56603201));
			GridControlSource.TreeColumnHeader6.Width.Absolute = 150;
			GridControlSource.TreeColumnHeader6.Width.AutoSize = true;
			GridControlSource.TreeColumnHeader6.Width.AutoSizeMinHeader = true;

			// SystemColors.ControlText makes the connector lines follow the Windows theme's text
			// color instead of a fixed color.
			GridControlSource.NodeConnector.LineColor = SystemColors.ControlText;

			// The tree's default node style uses square corners and the system text color.
			cellStyle.CornerType = eCornerType.Square;
			cellStyle.Name = ColumnHelpers.GetString(null, 4, typeof(SymbolHelper), 56603561);
			cellStyle.TextColor = SystemColors.ControlText;

			// This links TreeTab to tabPanel, matching the TabItem assignment made on tabPanel
			// above.
			GridControlSource.TreeTab.AttachedControl = tabPanel;
			GridControlSource.TreeTab.GlobalItem = false;
			GridControlSource.TreeTab.Name = LoginForm.GetCachedString(1243749641, 12, 3);
			GridControlSource.TreeTab.PredefinedColor = (eTabItemColor)17;
			resources.ApplyResources(GridControlSource.TreeTab, AccountSettingsControl.LookupText(5, 1, 11L, 1524627932));

			// SelectButton sets no DialogResult, so clicking it does not close a modal dialog by
			// itself.
			GridControlSource.SelectButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(GridControlSource.SelectButton, global::ResourceLookup.GetString(typeof(SaxoBank.DefaultSlippageType), 7, 1091098480));
			GridControlSource.SelectButton.Name = global::ResourceLookup.GetString(typeof(SaxoBank.OrderType), 3, 1091098484);
			GridControlSource.SelectButton.Style = eDotNetBarStyle.StyleManagerControlled;

			GridControlSource.CloseButton.AccessibleRole = AccessibleRole.PushButton;
			// DialogResult.Cancel makes a click on CloseButton close the form when it is shown
			// with ShowDialog and return Cancel as the result, with no click handler needed.
			GridControlSource.CloseButton.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(GridControlSource.CloseButton, MarketOrderPanel.GetCachedText(typeof(ColumnHelpers), 350956942, 0));
			GridControlSource.CloseButton.Name = MarketOrderPanel.GetCachedText(typeof(SaxoBank.OrderDurationType), 350956934, 8);
			GridControlSource.CloseButton.Style = eDotNetBarStyle.StyleManagerControlled;

			// groupPanel takes row 0 across all three columns and holds FilterLayout.
			groupPanel.CanvasColor = Color.Empty;
			groupPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			layoutPanel.SetColumnSpan(groupPanel, 3);
			groupPanel.Controls.Add(GridControlSource.FilterLayout);
			groupPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(groupPanel, AccountDetailsControl.LookupString(null, 1, 2, 20551366));
			groupPanel.Name = AccountDetailsControl.LookupString(null, 5, 30, 20551362);
			// It draws a vertical gradient between the two panel background scheme colors, with
			// 1-pixel solid borders on all four sides and rounded corners of diameter 4. Its title
			// text is centred horizontally and aligned near the top.
			groupPanel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			groupPanel.Style.BackColorGradientAngle = 90;
			groupPanel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			groupPanel.Style.BorderBottom = eStyleBorderType.Solid;
			groupPanel.Style.BorderBottomWidth = 1;
			groupPanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			groupPanel.Style.BorderLeft = eStyleBorderType.Solid;
			groupPanel.Style.BorderLeftWidth = 1;
			groupPanel.Style.BorderRight = eStyleBorderType.Solid;
			groupPanel.Style.BorderRightWidth = 1;
			groupPanel.Style.BorderTop = eStyleBorderType.Solid;
			groupPanel.Style.BorderTopWidth = 1;
			groupPanel.Style.CornerDiameter = 4;
			groupPanel.Style.CornerType = eCornerType.Rounded;
			groupPanel.Style.TextAlignment = eStyleTextAlignment.Center;
			groupPanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			groupPanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
			// The mouse-down and mouse-over styles use square corners, unlike the rounded corners
			// of the normal style.
			groupPanel.StyleMouseDown.CornerType = eCornerType.Square;
			groupPanel.StyleMouseOver.CornerType = eCornerType.Square;

			// A transparent background lets the group panel's gradient show through. FilterLayout
			// places statusLabel2 at (0,1) and FilterCombo at (1,1), and row 0 gets no control in
			// this method.
			GridControlSource.FilterLayout.BackColor = Color.Transparent;
			resources.ApplyResources(GridControlSource.FilterLayout, global::ResourceLookup.GetString(typeof(SaxoBank.PriceSubscriptionStreamingMessage), 5, 1091098495));
			GridControlSource.FilterLayout.Controls.Add(statusLabel2, 0, 1);
			GridControlSource.FilterLayout.Controls.Add(GridControlSource.FilterCombo, 1, 1);
			GridControlSource.FilterLayout.Name = global::ResourceLookup.GetString(typeof(SaxoBank.SearchInstrumentsResponse), 1, 1091098491);

			resources.ApplyResources(statusLabel2, LoginForm.GetCachedString(1243749686, 8, 7));
			statusLabel2.Name = LoginForm.GetCachedString(1243749689, 11, 8);

			// FilterCombo uses the same list-only, owner-drawn settings as the search combos but
			// is not sorted, so its items keep the order in which they are added.
			GridControlSource.FilterCombo.DisplayMember = AccountDetailsControl.LookupString(null, 6, 7, 20551551);
			resources.ApplyResources(GridControlSource.FilterCombo, GridHelpers.GetString(null, 3, 378716413));
			GridControlSource.FilterCombo.DrawMode = DrawMode.OwnerDrawFixed;
			GridControlSource.FilterCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			GridControlSource.FilterCombo.FormattingEnabled = true;
			GridControlSource.FilterCombo.Name = GridHelpers.GetString(null, 2, 378716412);
			GridControlSource.FilterCombo.Style = eDotNetBarStyle.StyleManagerControlled;

			// GridContainerPanel is styled the same way as the other panels and holds only
			// primaryGridControl.
			GridControlSource.GridContainerPanel.CanvasColor = Color.Empty;
			GridControlSource.GridContainerPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			GridControlSource.GridContainerPanel.Controls.Add(primaryGridControl);
			GridControlSource.GridContainerPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(GridControlSource.GridContainerPanel, GridHelpers.GetTypedString(2, null, typeof(SaxoBank.ClientDetailsResponse), 393606268));
			GridControlSource.GridContainerPanel.Name = GridHelpers.GetTypedString(6, null, typeof(OrderHelper), 393606264);
			GridControlSource.GridContainerPanel.Style.Alignment = StringAlignment.Center;
			GridControlSource.GridContainerPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			GridControlSource.GridContainerPanel.Style.Border = eBorderType.SingleLine;
			GridControlSource.GridContainerPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			GridControlSource.GridContainerPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			GridControlSource.GridContainerPanel.Style.GradientAngle = 90;

			// primaryGridControl repeats the SearchGrid settings one by one: read-only, single
			// selection, no filter row, hidden footer, and row numbers starting at 1. A change
			// made to one grid is not carried over to the other.
			resources.ApplyResources(primaryGridControl, AccountDetailsControl.LookupString(null, 2, 5, 20551422));
			primaryGridControl.ExpandButtonType = (ExpandButtonType)0;
			primaryGridControl.LicenseKey = ColumnHelpers.GetString(null, 0, typeof(SaxoBank.Greeks), 56604636);
			primaryGridControl.Name = AccountDetailsControl.LookupString(null, 7, 31, 20551419);
			primaryGridControl.PrimaryGrid.AllowEdit = false;
			primaryGridControl.PrimaryGrid.AllowRowHeaderResize = true;
			primaryGridControl.PrimaryGrid.AllowRowResize = true;
			primaryGridControl.PrimaryGrid.ColumnAutoSizeMode = (ColumnAutoSizeMode)7;
			primaryGridControl.PrimaryGrid.ColumnHeader.RowHeight = 40;
			// Column order is NameColumn, bidColumn, askColumn, PrimaryColumn4, codeColumn,
			// PrimaryColumn6. Code that addresses cells by index depends on this order.
			primaryGridControl.PrimaryGrid.Columns.Add(GridControlSource.NameColumn);
			primaryGridControl.PrimaryGrid.Columns.Add(bidColumn);
			primaryGridControl.PrimaryGrid.Columns.Add(askColumn);
			primaryGridControl.PrimaryGrid.Columns.Add(GridControlSource.PrimaryColumn4);
			primaryGridControl.PrimaryGrid.Columns.Add(codeColumn);
			primaryGridControl.PrimaryGrid.Columns.Add(GridControlSource.PrimaryColumn6);
			primaryGridControl.PrimaryGrid.ExpandButtonType = (ExpandButtonType)2;
			primaryGridControl.PrimaryGrid.FilterLevel = FilterLevel.None;
			primaryGridControl.PrimaryGrid.Footer.AllowSelection = false;
			primaryGridControl.PrimaryGrid.Footer.RowHeight = 40;
			primaryGridControl.PrimaryGrid.Footer.Visible = false;
			primaryGridControl.PrimaryGrid.GroupByRow.WatermarkText = AccountSettingsControl.LookupText(8, 8, 11L, 1524629431);
			primaryGridControl.PrimaryGrid.MultiSelect = false;
			primaryGridControl.PrimaryGrid.ReadOnly = true;
			primaryGridControl.PrimaryGrid.RowHeaderIndexOffset = 1;
			primaryGridControl.PrimaryGrid.RowHeaderWidth = 40;
			primaryGridControl.PrimaryGrid.ShowCheckBox = false;
			primaryGridControl.PrimaryGrid.ShowDropShadow = false;
			primaryGridControl.PrimaryGrid.ShowRowGridIndex = true;
			primaryGridControl.PrimaryGrid.ShowTreeButton = false;

			// As in the search grid, the first column uses its own auto-size mode value, while the
			// other five use the grid-wide one.
			GridControlSource.NameColumn.AllowEdit = false;
			GridControlSource.NameColumn.AutoSizeMode = (ColumnAutoSizeMode)2;
			resources.ApplyResources(GridControlSource.NameColumn, global::ResourceLookup.GetString(typeof(SaxoBank.IsoDateConverter), 0, 1091098465));
			GridControlSource.NameColumn.Name = AccountDetailsControl.LookupString(null, 4, 2, 20551475);
			GridControlSource.NameColumn.ReadOnly = true;

			bidColumn.AllowEdit = false;
			bidColumn.AutoSizeMode = (ColumnAutoSizeMode)7;
			resources.ApplyResources(bidColumn, AccountDetailsControl.LookupString(null, 3, 3, 20551410));
			bidColumn.Name = AccountSettingsControl.LookupText(1, 9, 3L, 1524627961);
			bidColumn.ReadOnly = true;

			askColumn.AllowEdit = false;
			askColumn.AutoSizeMode = (ColumnAutoSizeMode)7;
			resources.ApplyResources(askColumn, global::ResourceLookup.GetString(typeof(SaxoBank.MarginOverviewContributor), 6, 1091098466));
			askColumn.Name = GridHelpers.GetString(null, 2, 378716335);
			askColumn.ReadOnly = true;

			GridControlSource.PrimaryColumn4.AllowEdit = false;
			GridControlSource.PrimaryColumn4.AutoSizeMode = (ColumnAutoSizeMode)7;
			resources.ApplyResources(GridControlSource.PrimaryColumn4, MarketOrderPanel.GetCachedTextAlt(4, '\u00A0', null, 410856922));
			GridControlSource.PrimaryColumn4.Name = ColumnHelpers.GetString(null, 2, typeof(SaxoBank.TradeMessagesSubscriptionRequest), 56603523);
			GridControlSource.PrimaryColumn4.ReadOnly = true;

			codeColumn.AllowEdit = false;
			codeColumn.AutoSizeMode = (ColumnAutoSizeMode)7;
			// codeColumn is the only column of this grid whose header text accepts markup.
			codeColumn.EnableHeaderMarkup = true;
			resources.ApplyResources(codeColumn, MarketOrderPanel.GetCachedTextAlt(3, '\u0005', null, 410856912));
			codeColumn.Name = LoginForm.GetCachedString(1243749862, 13, 5);
			codeColumn.ReadOnly = true;

			GridControlSource.PrimaryColumn6.AllowEdit = false;
			GridControlSource.PrimaryColumn6.AutoSizeMode = (ColumnAutoSizeMode)7;
			resources.ApplyResources(GridControlSource.PrimaryColumn6, ColumnHelpers.GetString(null, 1, typeof(DataHelpers.Entry), 56603612));
			GridControlSource.PrimaryColumn6.Name = AccountDetailsControl.LookupString(null, 7, 5, 20551382);
			GridControlSource.PrimaryColumn6.ReadOnly = true;

			// The form's own resource entry is applied once all children exist. AutoScaleMode.Font
			// scales the form and its controls with the system font size, and DoubleBuffered
			// reduces flicker when the form repaints.
			resources.ApplyResources(this, ColumnHelpers.GetString(null, 8, typeof(SaxoBank.SaxoBank.State), 56604090));
			AutoScaleMode = AutoScaleMode.Font;
			// contentPanel is added to the form last, so the whole configured tree is attached in
			// a single Add.
			Controls.Add(contentPanel);
			DoubleBuffered = true;
			Name = MarketOrderPanel.GetCachedTextAlt(0, '\u0003', null, 410856744);
			// Layout is resumed in the same order it was suspended. Passing false defers the
			// actual layout pass, and only SearchLayout and FilterLayout call PerformLayout right
			// away to arrange their cells. EndInit on the tab control and the tree closes the
			// BeginInit calls made before configuration.
			contentPanel.ResumeLayout(false);
			layoutPanel.ResumeLayout(false);
			((ISupportInitialize)GridControlSource.TabControl).EndInit();
			GridControlSource.TabControl.ResumeLayout(false);
			gridTabPanel.ResumeLayout(false);
			GridControlSource.SearchTabPanel.ResumeLayout(false);
			GridControlSource.SearchPanel.ResumeLayout(false);
			GridControlSource.SearchLayout.ResumeLayout(false);
			GridControlSource.SearchLayout.PerformLayout();
			tabPanel.ResumeLayout(false);
			gridPanel.ResumeLayout(false);
			((ISupportInitialize)symbolTree).EndInit();
			groupPanel.ResumeLayout(false);
			GridControlSource.FilterLayout.ResumeLayout(false);
			GridControlSource.FilterLayout.PerformLayout();
			GridControlSource.GridContainerPanel.ResumeLayout(false);
			// The form itself resumes last with false, leaving the first full layout pass to
			// happen when the form is shown or resized.
			ResumeLayout(false);
		}
	}
}
