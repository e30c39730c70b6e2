using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Trading
{

	internal sealed partial class OrderBookPanel : DataFeed.CtlBaseBook

	{

		private void InitializeComponent()
		{

			this.components = new System.ComponentModel.Container();

			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderBookPanel));

			bidPanel = new System.Windows.Forms.Panel();

			HeaderPanel = new DevComponents.DotNetBar.PanelEx();

			mainPanel = new System.Windows.Forms.Panel();

			BookData.TabControl = new DevComponents.DotNetBar.SuperTabControl();

			BookData.DepthTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();

			headerPanel = new DevComponents.DotNetBar.PanelEx();

			PriceGrid = new beeUI.beeSuperGrid();

			BookData.FirstDepthColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();

			BookData.SecondDepthColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();

			priceColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();

			sizeColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();

			depthTab = new DevComponents.DotNetBar.SuperTabItem();

			BookData.ChartTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();

			chartPanel = new DevComponents.DotNetBar.PanelEx();

			DepthChart = new DevComponents.DotNetBar.MicroChart();

			bookTab = new DevComponents.DotNetBar.SuperTabItem();

			ButtonLayout = new beeUI.beeTableLayoutPanel();

			refreshButton2 = new DevComponents.DotNetBar.ButtonX();

			closeButton = new DevComponents.DotNetBar.ButtonX();

			titleLabel = new System.Windows.Forms.Label();

			statusLabel = new System.Windows.Forms.Label();

			BookData.InfoLabel = new System.Windows.Forms.Label();

			CloseButton = new DevComponents.DotNetBar.ButtonX();

			LowerBoundInput = new DevComponents.Editors.IntegerInput();

			MaxQuantityInput = new DevComponents.Editors.IntegerInput();

			inputLayout = new beeUI.beeTableLayoutPanel();

			clearButton = new DevComponents.DotNetBar.ButtonX();

			cancelAllButton = new DevComponents.DotNetBar.ButtonX();

			refreshButton = new DevComponents.DotNetBar.ButtonX();

			BookData.OrderLayout = new beeUI.beeTableLayoutPanel();

			PriceInput = new DataFeedUI.TextBoxPriceControl();

			AmountInput = new beeUI.beeDoubleInput();

			BookData.PriceCaptionLabel = new System.Windows.Forms.Label();

			LowerBoundLabel = new System.Windows.Forms.Label();

			BookData.TypeCaptionLabel = new System.Windows.Forms.Label();

			OrderTypeCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();

			OrdersGrid = new beeUI.beeSuperGrid();

			OrderIdColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();

			PriceColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();

			AmountColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();

			StatusColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();

			OrderStatusColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();

			OrderTimeColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();

			ColumnQuantity = new DevComponents.DotNetBar.SuperGrid.GridColumn();

			BookData.SummaryLayout = new beeUI.beeTableLayoutPanel();

			BookData.RightValueLabel = new System.Windows.Forms.Label();

			BookData.CenterValueLabel = new System.Windows.Forms.Label();

			bidLabel = new System.Windows.Forms.Label();

			askLabel = new System.Windows.Forms.Label();

			BookData.CenterHeaderLabel = new System.Windows.Forms.Label();

			spreadPanel = new System.Windows.Forms.Panel();

			MessageLabel = new System.Windows.Forms.Label();

			sizePanel = new System.Windows.Forms.Panel();

			SpreadLabel = new System.Windows.Forms.Label();

			BookData.StatePanel = new System.Windows.Forms.Panel();

			this.TitleLabel = new DevComponents.DotNetBar.LabelX();

			this.bidPanel2 = new System.Windows.Forms.Panel();

			this.PriceLabel = new System.Windows.Forms.Label();

			this.askPanel = new System.Windows.Forms.Panel();

			this.askLabel2 = new System.Windows.Forms.Label();

			this.CellStyles = new System.Windows.Forms.Panel();

			this.FooterLabel = new System.Windows.Forms.Label();

			BookData.ConfirmCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();

			BookData.OptionCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();

			emptyLabel = new System.Windows.Forms.Label();

			this.LayoutPanel = new beeUI.beeTableLayoutPanel();

			this.SymbolCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();

			closeButton2 = new DevComponents.DotNetBar.ButtonX();

			toolbarPanel = new System.Windows.Forms.Panel();

			hintLabel = new System.Windows.Forms.Label();

			gridMenu = new System.Windows.Forms.ContextMenuStrip(this.components);

			copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();

			pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();

			deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();

			BookData.FirstSubMenuItem = new System.Windows.Forms.ToolStripMenuItem();

			BookData.SecondSubMenuItem = new System.Windows.Forms.ToolStripMenuItem();

			BookData.ThirdSubMenuItem = new System.Windows.Forms.ToolStripMenuItem();

			BookData.DepthMenu = new System.Windows.Forms.ContextMenuStrip(this.components);

			BookData.DepthCopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();

			iconList = new System.Windows.Forms.ImageList(this.components);

			bidPanel.SuspendLayout();
			HeaderPanel.SuspendLayout();
			mainPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(BookData.TabControl)).BeginInit();
			BookData.TabControl.SuspendLayout();
			BookData.DepthTabPanel.SuspendLayout();
			headerPanel.SuspendLayout();
			BookData.ChartTabPanel.SuspendLayout();
			chartPanel.SuspendLayout();
			ButtonLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(LowerBoundInput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(MaxQuantityInput)).BeginInit();
			inputLayout.SuspendLayout();
			BookData.OrderLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(AmountInput)).BeginInit();
			BookData.SummaryLayout.SuspendLayout();
			spreadPanel.SuspendLayout();
			sizePanel.SuspendLayout();
			BookData.StatePanel.SuspendLayout();
			this.bidPanel2.SuspendLayout();
			this.askPanel.SuspendLayout();
			this.CellStyles.SuspendLayout();
			this.LayoutPanel.SuspendLayout();
			toolbarPanel.SuspendLayout();
			gridMenu.SuspendLayout();
			BookData.DepthMenu.SuspendLayout();
			this.SuspendLayout();

			bidPanel.Controls.Add(HeaderPanel);

			bidPanel.Dock = System.Windows.Forms.DockStyle.Fill;

			bidPanel.Location = new System.Drawing.Point(0, 0);

			bidPanel.Name = "bidPanel";

			bidPanel.Size = new System.Drawing.Size(294, 509);

			bidPanel.TabIndex = 1;

			HeaderPanel.CanvasColor = System.Drawing.SystemColors.Control;

			HeaderPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			HeaderPanel.Controls.Add(mainPanel);

			HeaderPanel.Controls.Add(ButtonLayout);

			HeaderPanel.Controls.Add(OrdersGrid);

			HeaderPanel.Controls.Add(BookData.SummaryLayout);

			HeaderPanel.Controls.Add(this.LayoutPanel);

			HeaderPanel.Controls.Add(toolbarPanel);

			HeaderPanel.DisabledBackColor = System.Drawing.Color.Empty;

			HeaderPanel.Dock = System.Windows.Forms.DockStyle.Fill;

			HeaderPanel.Location = new System.Drawing.Point(0, 0);

			HeaderPanel.Name = "HeaderPanel";

			HeaderPanel.Size = new System.Drawing.Size(294, 509);

			HeaderPanel.Style.Alignment = System.Drawing.StringAlignment.Center;

			HeaderPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;

			HeaderPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;

			HeaderPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;

			HeaderPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;

			HeaderPanel.Style.GradientAngle = 90;

			HeaderPanel.TabIndex = 0;

			mainPanel.Controls.Add(BookData.TabControl);

			mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;

			mainPanel.Location = new System.Drawing.Point(0, 429);

			mainPanel.Name = "mainPanel";

			mainPanel.Size = new System.Drawing.Size(294, 80);

			mainPanel.TabIndex = 1;

			BookData.TabControl.CloseButtonOnTabsAlwaysDisplayed = false;

			BookData.TabControl.ControlBox.CloseBox.Name = "";

			BookData.TabControl.ControlBox.MenuBox.Name = "";

			BookData.TabControl.ControlBox.Name = "";

			BookData.TabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {

            BookData.TabControl.ControlBox.MenuBox,

            BookData.TabControl.ControlBox.CloseBox});

			BookData.TabControl.Controls.Add(BookData.DepthTabPanel);

			BookData.TabControl.Controls.Add(BookData.ChartTabPanel);

			BookData.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;

			BookData.TabControl.HorizontalText = false;

			BookData.TabControl.Location = new System.Drawing.Point(0, 0);

			BookData.TabControl.Name = "TabControl";

			BookData.TabControl.ReorderTabsEnabled = true;

			BookData.TabControl.SelectedTabFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);

			BookData.TabControl.SelectedTabIndex = 0;

			BookData.TabControl.Size = new System.Drawing.Size(294, 80);

			BookData.TabControl.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;

			BookData.TabControl.TabFont = new System.Drawing.Font("Tahoma", 9F);

			BookData.TabControl.TabIndex = 130;

			BookData.TabControl.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;

			BookData.TabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {

            depthTab,

            bookTab});

			BookData.TabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;

			BookData.TabControl.Text = "TabControl";

			BookData.DepthTabPanel.Controls.Add(headerPanel);

			BookData.DepthTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;

			BookData.DepthTabPanel.Location = new System.Drawing.Point(46, 0);

			BookData.DepthTabPanel.Name = "DepthTabPanel";

			BookData.DepthTabPanel.Size = new System.Drawing.Size(248, 80);

			BookData.DepthTabPanel.TabIndex = 0;

			BookData.DepthTabPanel.TabItem = depthTab;

			headerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			headerPanel.Controls.Add(PriceGrid);

			headerPanel.DisabledBackColor = System.Drawing.Color.Empty;

			headerPanel.Dock = System.Windows.Forms.DockStyle.Fill;

			headerPanel.Location = new System.Drawing.Point(0, 0);

			headerPanel.Name = "headerPanel";

			headerPanel.Size = new System.Drawing.Size(248, 80);

			headerPanel.TabIndex = 0;

			headerPanel.Text = "headerPanel";

			PriceGrid.BackColor = System.Drawing.Color.Transparent;

			PriceGrid.Dock = System.Windows.Forms.DockStyle.Fill;

			PriceGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;

			PriceGrid.Location = new System.Drawing.Point(0, 0);

			PriceGrid.Name = "PriceGrid";

			PriceGrid.PrimaryGrid.AllowRowHeaderResize = false;

			PriceGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;

			PriceGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;

			PriceGrid.PrimaryGrid.Columns.Add(BookData.FirstDepthColumn);

			PriceGrid.PrimaryGrid.Columns.Add(BookData.SecondDepthColumn);

			PriceGrid.PrimaryGrid.Columns.Add(priceColumn);

			PriceGrid.PrimaryGrid.Columns.Add(sizeColumn);

			PriceGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;

			PriceGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;

			PriceGrid.PrimaryGrid.MultiSelect = false;

			PriceGrid.PrimaryGrid.ReadOnly = true;

			PriceGrid.PrimaryGrid.RowHeaderIndexOffset = 1;

			PriceGrid.PrimaryGrid.RowHeaderWidth = 40;

			PriceGrid.PrimaryGrid.ShowCheckBox = false;

			PriceGrid.PrimaryGrid.ShowRowDirtyMarker = false;

			PriceGrid.PrimaryGrid.ShowRowGridIndex = true;

			PriceGrid.PrimaryGrid.ShowTreeButtons = false;

			PriceGrid.Size = new System.Drawing.Size(248, 80);

			PriceGrid.TabIndex = 0;

			PriceGrid.Text = "PriceGrid";

			BookData.FirstDepthColumn.AllowEdit = false;

			BookData.FirstDepthColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;

			BookData.FirstDepthColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;

			BookData.FirstDepthColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;

			BookData.FirstDepthColumn.HeaderText = "FirstDepthColumn";

			BookData.FirstDepthColumn.Name = "FirstDepthColumn";

			BookData.FirstDepthColumn.ReadOnly = true;

			BookData.FirstDepthColumn.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;

			BookData.FirstDepthColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;

			BookData.SecondDepthColumn.AllowEdit = false;

			BookData.SecondDepthColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;

			BookData.SecondDepthColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;

			BookData.SecondDepthColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;

			BookData.SecondDepthColumn.HeaderText = "SecondDepthColumn";

			BookData.SecondDepthColumn.Name = "SecondDepthColumn";

			BookData.SecondDepthColumn.ReadOnly = true;

			BookData.SecondDepthColumn.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;

			BookData.SecondDepthColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;

			priceColumn.AllowEdit = false;

			priceColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;

			priceColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;

			priceColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;

			priceColumn.HeaderText = "priceColumn";

			priceColumn.Name = "priceColumn";

			priceColumn.ReadOnly = true;

			priceColumn.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;

			priceColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;

			sizeColumn.AllowEdit = false;

			sizeColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;

			sizeColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;

			sizeColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;

			sizeColumn.HeaderText = "sizeColumn";

			sizeColumn.MinimumWidth = 24;

			sizeColumn.Name = "sizeColumn";

			sizeColumn.ReadOnly = true;

			sizeColumn.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;

			sizeColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;

			sizeColumn.Width = 24;

			depthTab.AttachedControl = BookData.DepthTabPanel;

			depthTab.GlobalItem = false;

			depthTab.Name = "depthTab";

			depthTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Teal;

			depthTab.Text = "depthTab";

			BookData.ChartTabPanel.Controls.Add(chartPanel);

			BookData.ChartTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;

			BookData.ChartTabPanel.Location = new System.Drawing.Point(46, 0);

			BookData.ChartTabPanel.Name = "ChartTabPanel";

			BookData.ChartTabPanel.Size = new System.Drawing.Size(227, 104);

			BookData.ChartTabPanel.TabIndex = 0;

			BookData.ChartTabPanel.TabItem = bookTab;

			chartPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			chartPanel.Controls.Add(DepthChart);

			chartPanel.DisabledBackColor = System.Drawing.Color.Empty;

			chartPanel.Dock = System.Windows.Forms.DockStyle.Fill;

			chartPanel.Location = new System.Drawing.Point(0, 0);

			chartPanel.Name = "chartPanel";

			chartPanel.Size = new System.Drawing.Size(227, 104);

			chartPanel.TabIndex = 0;

			chartPanel.Text = "chartPanel";

			DepthChart.BackColor = System.Drawing.Color.Transparent;

			DepthChart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

			DepthChart.Dock = System.Windows.Forms.DockStyle.Fill;

			DepthChart.LineChartStyle.AverageLineColor = System.Drawing.Color.FromArgb(128, 64, 0);

			DepthChart.LineChartStyle.DrawZeroLine = false;

			DepthChart.LineChartStyle.HighPointColor = System.Drawing.Color.Red;

			DepthChart.LineChartStyle.LineColor = System.Drawing.SystemColors.Control;

			DepthChart.LineChartStyle.LowPointColor = System.Drawing.Color.Transparent;

			DepthChart.LineChartStyle.ZeroLineColor = System.Drawing.Color.Red;

			DepthChart.Location = new System.Drawing.Point(0, 0);

			DepthChart.Name = "DepthChart";

			DepthChart.Size = new System.Drawing.Size(227, 104);

			DepthChart.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			DepthChart.TabIndex = 0;

			DepthChart.Text = "DepthChart";

			bookTab.AttachedControl = BookData.ChartTabPanel;

			bookTab.GlobalItem = false;

			bookTab.Name = "bookTab";

			bookTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Silver;

			bookTab.Text = "bookTab";

			ButtonLayout.BackColor = System.Drawing.Color.Transparent;

			ButtonLayout.ColumnCount = 4;

			ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));

			ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));

			ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));

			ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));

			ButtonLayout.Controls.Add(refreshButton2, 2, 3);

			ButtonLayout.Controls.Add(closeButton, 0, 3);

			ButtonLayout.Controls.Add(titleLabel, 2, 1);

			ButtonLayout.Controls.Add(statusLabel, 3, 1);

			ButtonLayout.Controls.Add(BookData.InfoLabel, 0, 1);

			ButtonLayout.Controls.Add(CloseButton, 0, 2);

			ButtonLayout.Controls.Add(LowerBoundInput, 2, 2);

			ButtonLayout.Controls.Add(MaxQuantityInput, 3, 2);

			ButtonLayout.Controls.Add(inputLayout, 0, 4);

			ButtonLayout.Controls.Add(BookData.OrderLayout, 0, 0);

			ButtonLayout.Dock = System.Windows.Forms.DockStyle.Top;

			ButtonLayout.Location = new System.Drawing.Point(0, 265);

			ButtonLayout.Margin = new System.Windows.Forms.Padding(1);

			ButtonLayout.Name = "ButtonLayout";

			ButtonLayout.RowCount = 6;

			ButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));

			ButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));

			ButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));

			ButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));

			ButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));

			ButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

			ButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));

			ButtonLayout.Size = new System.Drawing.Size(294, 164);

			ButtonLayout.TabIndex = 28;

			refreshButton2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;

			ButtonLayout.SetColumnSpan(refreshButton2, 2);

			refreshButton2.Dock = System.Windows.Forms.DockStyle.Fill;

			refreshButton2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);

			refreshButton2.Location = new System.Drawing.Point(149, 87);

			refreshButton2.Name = "refreshButton2";

			refreshButton2.Size = new System.Drawing.Size(142, 32);

			refreshButton2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			refreshButton2.TabIndex = 80;

			refreshButton2.Text = "refreshButton2";

			closeButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;

			ButtonLayout.SetColumnSpan(closeButton, 2);

			closeButton.Dock = System.Windows.Forms.DockStyle.Fill;

			closeButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);

			closeButton.Location = new System.Drawing.Point(3, 87);

			closeButton.Name = "closeButton";

			closeButton.Size = new System.Drawing.Size(140, 32);

			closeButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			closeButton.TabIndex = 60;

			closeButton.Text = "closeButton";

			titleLabel.AutoSize = true;

			titleLabel.Dock = System.Windows.Forms.DockStyle.Fill;

			titleLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;

			titleLabel.Location = new System.Drawing.Point(149, 42);

			titleLabel.Name = "titleLabel";

			titleLabel.Size = new System.Drawing.Size(67, 16);

			titleLabel.TabIndex = 36;

			titleLabel.Text = "titleLabel";

			titleLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

			statusLabel.AutoSize = true;

			statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;

			statusLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;

			statusLabel.Location = new System.Drawing.Point(222, 42);

			statusLabel.Name = "statusLabel";

			statusLabel.Size = new System.Drawing.Size(69, 16);

			statusLabel.TabIndex = 37;

			statusLabel.Text = "statusLabel";

			statusLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

			BookData.InfoLabel.AutoSize = true;

			ButtonLayout.SetColumnSpan(BookData.InfoLabel, 2);

			BookData.InfoLabel.Dock = System.Windows.Forms.DockStyle.Fill;

			BookData.InfoLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;

			BookData.InfoLabel.Location = new System.Drawing.Point(3, 42);

			BookData.InfoLabel.Name = "InfoLabel";

			BookData.InfoLabel.Size = new System.Drawing.Size(140, 16);

			BookData.InfoLabel.TabIndex = 41;

			BookData.InfoLabel.Text = "InfoLabel";

			BookData.InfoLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

			CloseButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;

			CloseButton.AutoCheckOnClick = true;

			ButtonLayout.SetColumnSpan(CloseButton, 2);

			CloseButton.Dock = System.Windows.Forms.DockStyle.Fill;

			CloseButton.Location = new System.Drawing.Point(3, 61);

			CloseButton.Name = "CloseButton";

			CloseButton.Size = new System.Drawing.Size(140, 20);

			CloseButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			CloseButton.TabIndex = 30;

			CloseButton.Text = "CloseButton";

			LowerBoundInput.BackgroundStyle.Class = "DateTimeInputBackground";

			LowerBoundInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

			LowerBoundInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;

			LowerBoundInput.Dock = System.Windows.Forms.DockStyle.Fill;

			LowerBoundInput.HorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;

			LowerBoundInput.Location = new System.Drawing.Point(149, 61);

			LowerBoundInput.MinValue = 1;

			LowerBoundInput.Name = "LowerBoundInput";

			LowerBoundInput.ShowUpDown = true;

			LowerBoundInput.Size = new System.Drawing.Size(67, 22);

			LowerBoundInput.TabIndex = 40;

			LowerBoundInput.Value = 1;

			MaxQuantityInput.BackgroundStyle.Class = "DateTimeInputBackground";

			MaxQuantityInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

			MaxQuantityInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;

			MaxQuantityInput.Dock = System.Windows.Forms.DockStyle.Fill;

			MaxQuantityInput.HorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;

			MaxQuantityInput.Location = new System.Drawing.Point(222, 61);

			MaxQuantityInput.MinValue = 10;

			MaxQuantityInput.Name = "MaxQuantityInput";

			MaxQuantityInput.ShowUpDown = true;

			MaxQuantityInput.Size = new System.Drawing.Size(69, 22);

			MaxQuantityInput.TabIndex = 50;

			MaxQuantityInput.Value = 30;

			inputLayout.ColumnCount = 3;

			ButtonLayout.SetColumnSpan(inputLayout, 4);

			inputLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37F));

			inputLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26F));

			inputLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37F));

			inputLayout.Controls.Add(clearButton, 2, 0);

			inputLayout.Controls.Add(cancelAllButton, 0, 0);

			inputLayout.Controls.Add(refreshButton, 1, 0);

			inputLayout.Dock = System.Windows.Forms.DockStyle.Fill;

			inputLayout.Location = new System.Drawing.Point(0, 122);

			inputLayout.Margin = new System.Windows.Forms.Padding(0);

			inputLayout.Name = "inputLayout";

			inputLayout.RowCount = 1;

			inputLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

			inputLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));

			inputLayout.Size = new System.Drawing.Size(294, 38);

			inputLayout.TabIndex = 45;

			clearButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;

			clearButton.Dock = System.Windows.Forms.DockStyle.Fill;

			clearButton.Location = new System.Drawing.Point(187, 3);

			clearButton.Name = "clearButton";

			clearButton.Size = new System.Drawing.Size(104, 32);

			clearButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			clearButton.TabIndex = 110;

			clearButton.Text = "clearButton";

			clearButton.Tooltip = "clearButton";

			cancelAllButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;

			cancelAllButton.Dock = System.Windows.Forms.DockStyle.Fill;

			cancelAllButton.Location = new System.Drawing.Point(3, 3);

			cancelAllButton.Name = "cancelAllButton";

			cancelAllButton.Size = new System.Drawing.Size(102, 32);

			cancelAllButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			cancelAllButton.TabIndex = 100;

			cancelAllButton.Text = "cancelAllButton";

			refreshButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;

			refreshButton.Dock = System.Windows.Forms.DockStyle.Fill;

			refreshButton.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);

			refreshButton.Location = new System.Drawing.Point(111, 3);

			refreshButton.Name = "refreshButton";

			refreshButton.Size = new System.Drawing.Size(70, 32);

			refreshButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			refreshButton.TabIndex = 70;

			refreshButton.Text = "refreshButton";

			BookData.OrderLayout.ColumnCount = 3;

			ButtonLayout.SetColumnSpan(BookData.OrderLayout, 4);

			BookData.OrderLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));

			BookData.OrderLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));

			BookData.OrderLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));

			BookData.OrderLayout.Controls.Add(PriceInput, 1, 1);

			BookData.OrderLayout.Controls.Add(AmountInput, 0, 1);

			BookData.OrderLayout.Controls.Add(BookData.PriceCaptionLabel, 1, 0);

			BookData.OrderLayout.Controls.Add(LowerBoundLabel, 0, 0);

			BookData.OrderLayout.Controls.Add(BookData.TypeCaptionLabel, 2, 0);

			BookData.OrderLayout.Controls.Add(OrderTypeCombo, 2, 1);

			BookData.OrderLayout.Dock = System.Windows.Forms.DockStyle.Fill;

			BookData.OrderLayout.Location = new System.Drawing.Point(3, 0);

			BookData.OrderLayout.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);

			BookData.OrderLayout.Name = "OrderLayout";

			BookData.OrderLayout.RowCount = 2;

			BookData.OrderLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));

			BookData.OrderLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

			BookData.OrderLayout.Size = new System.Drawing.Size(288, 42);

			BookData.OrderLayout.TabIndex = 121;

			PriceInput.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;

			PriceInput.Dock = System.Windows.Forms.DockStyle.Fill;

			PriceInput.Location = new System.Drawing.Point(118, 19);

			PriceInput.Name = "PriceInput";

			PriceInput.Size = new System.Drawing.Size(80, 16);

			PriceInput.TabIndex = 20;

			PriceInput.Tag = -1D;

			PriceInput.Text = "PriceInput";

			PriceInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

			AmountInput.AllowEmptyState = false;

			AmountInput.BackgroundStyle.Class = "DateTimeInputBackground";

			AmountInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

			AmountInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;

			AmountInput.Dock = System.Windows.Forms.DockStyle.Fill;

			AmountInput.Increment = 1D;

			AmountInput.HorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;

			AmountInput.Location = new System.Drawing.Point(3, 19);

			AmountInput.MinValue = 0D;

			AmountInput.Name = "AmountInput";

			AmountInput.ShowUpDown = true;

			AmountInput.Size = new System.Drawing.Size(109, 22);

			AmountInput.TabIndex = 10;

			BookData.PriceCaptionLabel.AutoSize = true;

			BookData.PriceCaptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;

			BookData.PriceCaptionLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;

			BookData.PriceCaptionLabel.Location = new System.Drawing.Point(118, 0);

			BookData.PriceCaptionLabel.Name = "PriceCaptionLabel";

			BookData.PriceCaptionLabel.Size = new System.Drawing.Size(80, 16);

			BookData.PriceCaptionLabel.TabIndex = 17;

			BookData.PriceCaptionLabel.Text = "PriceCaptionLabel";

			BookData.PriceCaptionLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

			LowerBoundLabel.AutoSize = true;

			LowerBoundLabel.Dock = System.Windows.Forms.DockStyle.Fill;

			LowerBoundLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;

			LowerBoundLabel.Location = new System.Drawing.Point(3, 0);

			LowerBoundLabel.Name = "LowerBoundLabel";

			LowerBoundLabel.Size = new System.Drawing.Size(109, 16);

			LowerBoundLabel.TabIndex = 18;

			LowerBoundLabel.Text = "LowerBoundLabel";

			LowerBoundLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

			BookData.TypeCaptionLabel.AutoSize = true;

			BookData.TypeCaptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;

			BookData.TypeCaptionLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;

			BookData.TypeCaptionLabel.Location = new System.Drawing.Point(204, 0);

			BookData.TypeCaptionLabel.Name = "TypeCaptionLabel";

			BookData.TypeCaptionLabel.Size = new System.Drawing.Size(81, 16);

			BookData.TypeCaptionLabel.TabIndex = 21;

			BookData.TypeCaptionLabel.Text = "TypeCaptionLabel";

			BookData.TypeCaptionLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

			OrderTypeCombo.Dock = System.Windows.Forms.DockStyle.Fill;

			OrderTypeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;

			OrderTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

			OrderTypeCombo.FormattingEnabled = true;

			OrderTypeCombo.ItemHeight = 17;

			OrderTypeCombo.Location = new System.Drawing.Point(204, 19);

			OrderTypeCombo.Name = "OrderTypeCombo";

			OrderTypeCombo.Size = new System.Drawing.Size(81, 23);

			OrderTypeCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			OrderTypeCombo.TabIndex = 21;

			OrdersGrid.BackColor = System.Drawing.Color.Transparent;

			OrdersGrid.Dock = System.Windows.Forms.DockStyle.Top;

			OrdersGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;

			OrdersGrid.Font = new System.Drawing.Font("Tahoma", 9F);

			OrdersGrid.Location = new System.Drawing.Point(0, 170);

			OrdersGrid.Name = "OrdersGrid";

			OrdersGrid.PrimaryGrid.AllowRowHeaderResize = false;

			OrdersGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;

			OrdersGrid.PrimaryGrid.ColumnHeader.RowHeight = 22;

			OrdersGrid.PrimaryGrid.Columns.Add(OrderIdColumn);

			OrdersGrid.PrimaryGrid.Columns.Add(PriceColumn);

			OrdersGrid.PrimaryGrid.Columns.Add(AmountColumn);

			OrdersGrid.PrimaryGrid.Columns.Add(StatusColumn);

			OrdersGrid.PrimaryGrid.Columns.Add(OrderStatusColumn);

			OrdersGrid.PrimaryGrid.Columns.Add(OrderTimeColumn);

			OrdersGrid.PrimaryGrid.Columns.Add(ColumnQuantity);

			OrdersGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;

			OrdersGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;

			OrdersGrid.PrimaryGrid.MultiSelect = false;

			OrdersGrid.PrimaryGrid.ReadOnly = true;

			OrdersGrid.PrimaryGrid.RowHeaderIndexOffset = 1;

			OrdersGrid.PrimaryGrid.RowHeaderWidth = 40;

			OrdersGrid.PrimaryGrid.ShowCheckBox = false;

			OrdersGrid.PrimaryGrid.ShowRowDirtyMarker = false;

			OrdersGrid.PrimaryGrid.ShowRowGridIndex = true;

			OrdersGrid.PrimaryGrid.ShowTreeButtons = false;

			OrdersGrid.Size = new System.Drawing.Size(294, 95);

			OrdersGrid.TabIndex = 160;

			OrdersGrid.TabStop = false;

			OrdersGrid.Text = "OrdersGrid";

			OrderIdColumn.AllowEdit = false;

			OrderIdColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;

			OrderIdColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;

			OrderIdColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;

			OrderIdColumn.HeaderText = "OrderIdColumn";

			OrderIdColumn.Name = "OrderIdColumn";

			OrderIdColumn.ReadOnly = true;

			OrderIdColumn.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;

			OrderIdColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;

			PriceColumn.AllowEdit = false;

			PriceColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;

			PriceColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;

			PriceColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;

			PriceColumn.HeaderText = "PriceColumn";

			PriceColumn.Name = "PriceColumn";

			PriceColumn.ReadOnly = true;

			PriceColumn.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;

			PriceColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;

			AmountColumn.AllowEdit = false;

			AmountColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;

			AmountColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;

			AmountColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;

			AmountColumn.HeaderText = "AmountColumn";

			AmountColumn.Name = "AmountColumn";

			AmountColumn.ReadOnly = true;

			AmountColumn.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;

			AmountColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;

			StatusColumn.AllowEdit = false;

			StatusColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;

			StatusColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;

			StatusColumn.HeaderText = "StatusColumn";

			StatusColumn.MinimumWidth = 4;

			StatusColumn.Name = "StatusColumn";

			StatusColumn.ReadOnly = true;

			StatusColumn.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;

			StatusColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;

			StatusColumn.Width = 4;

			OrderStatusColumn.AllowEdit = false;

			OrderStatusColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;

			OrderStatusColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;

			OrderStatusColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;

			OrderStatusColumn.HeaderText = "OrderStatusColumn";

			OrderStatusColumn.Name = "OrderStatusColumn";

			OrderStatusColumn.ReadOnly = true;

			OrderStatusColumn.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;

			OrderStatusColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;

			OrderTimeColumn.AllowEdit = false;

			OrderTimeColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;

			OrderTimeColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;

			OrderTimeColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;

			OrderTimeColumn.HeaderText = "OrderTimeColumn";

			OrderTimeColumn.Name = "OrderTimeColumn";

			OrderTimeColumn.ReadOnly = true;

			OrderTimeColumn.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;

			OrderTimeColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;

			ColumnQuantity.AllowEdit = false;

			ColumnQuantity.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;

			ColumnQuantity.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;

			ColumnQuantity.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;

			ColumnQuantity.HeaderText = "ColumnQuantity";

			ColumnQuantity.Name = "ColumnQuantity";

			ColumnQuantity.ReadOnly = true;

			ColumnQuantity.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;

			ColumnQuantity.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;

			BookData.SummaryLayout.BackColor = System.Drawing.Color.Transparent;

			BookData.SummaryLayout.ColumnCount = 3;

			BookData.SummaryLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));

			BookData.SummaryLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34F));

			BookData.SummaryLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));

			BookData.SummaryLayout.Controls.Add(BookData.RightValueLabel, 2, 3);

			BookData.SummaryLayout.Controls.Add(BookData.CenterValueLabel, 1, 3);

			BookData.SummaryLayout.Controls.Add(bidLabel, 0, 3);

			BookData.SummaryLayout.Controls.Add(askLabel, 2, 1);

			BookData.SummaryLayout.Controls.Add(BookData.CenterHeaderLabel, 1, 1);

			BookData.SummaryLayout.Controls.Add(spreadPanel, 0, 2);

			BookData.SummaryLayout.Controls.Add(sizePanel, 1, 2);

			BookData.SummaryLayout.Controls.Add(BookData.StatePanel, 2, 2);

			BookData.SummaryLayout.Controls.Add(this.bidPanel2, 2, 4);

			BookData.SummaryLayout.Controls.Add(this.askPanel, 1, 4);

			BookData.SummaryLayout.Controls.Add(this.CellStyles, 0, 4);

			BookData.SummaryLayout.Controls.Add(BookData.ConfirmCheckBox, 0, 0);

			BookData.SummaryLayout.Controls.Add(BookData.OptionCheckBox, 2, 0);

			BookData.SummaryLayout.Controls.Add(emptyLabel, 0, 1);

			BookData.SummaryLayout.Dock = System.Windows.Forms.DockStyle.Top;

			BookData.SummaryLayout.Location = new System.Drawing.Point(0, 46);

			BookData.SummaryLayout.Name = "SummaryLayout";

			BookData.SummaryLayout.RowCount = 6;

			BookData.SummaryLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));

			BookData.SummaryLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));

			BookData.SummaryLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));

			BookData.SummaryLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));

			BookData.SummaryLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));

			BookData.SummaryLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

			BookData.SummaryLayout.Size = new System.Drawing.Size(294, 124);

			BookData.SummaryLayout.TabIndex = 46;

			BookData.RightValueLabel.AutoSize = true;

			BookData.RightValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;

			BookData.RightValueLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;

			BookData.RightValueLabel.Location = new System.Drawing.Point(199, 74);

			BookData.RightValueLabel.Name = "RightValueLabel";

			BookData.RightValueLabel.Size = new System.Drawing.Size(92, 20);

			BookData.RightValueLabel.TabIndex = 49;

			BookData.RightValueLabel.Text = "RightValueLabel";

			BookData.RightValueLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

			BookData.CenterValueLabel.AutoSize = true;

			BookData.CenterValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;

			BookData.CenterValueLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;

			BookData.CenterValueLabel.Location = new System.Drawing.Point(100, 74);

			BookData.CenterValueLabel.Name = "CenterValueLabel";

			BookData.CenterValueLabel.Size = new System.Drawing.Size(93, 20);

			BookData.CenterValueLabel.TabIndex = 48;

			BookData.CenterValueLabel.Text = "CenterValueLabel";

			BookData.CenterValueLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

			bidLabel.AutoSize = true;

			bidLabel.Dock = System.Windows.Forms.DockStyle.Fill;

			bidLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;

			bidLabel.Location = new System.Drawing.Point(3, 74);

			bidLabel.Name = "bidLabel";

			bidLabel.Size = new System.Drawing.Size(91, 20);

			bidLabel.TabIndex = 47;

			bidLabel.Text = "bidLabel";

			bidLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

			bidLabel.Visible = false;

			askLabel.AutoSize = true;

			askLabel.Dock = System.Windows.Forms.DockStyle.Fill;

			askLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;

			askLabel.Location = new System.Drawing.Point(199, 26);

			askLabel.Name = "askLabel";

			askLabel.Size = new System.Drawing.Size(92, 20);

			askLabel.TabIndex = 46;

			askLabel.Text = "askLabel";

			askLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

			BookData.CenterHeaderLabel.AutoSize = true;

			BookData.CenterHeaderLabel.Dock = System.Windows.Forms.DockStyle.Fill;

			BookData.CenterHeaderLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;

			BookData.CenterHeaderLabel.Location = new System.Drawing.Point(100, 26);

			BookData.CenterHeaderLabel.Name = "CenterHeaderLabel";

			BookData.CenterHeaderLabel.Size = new System.Drawing.Size(93, 20);

			BookData.CenterHeaderLabel.TabIndex = 44;

			BookData.CenterHeaderLabel.Text = "CenterHeaderLabel";

			BookData.CenterHeaderLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

			spreadPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

			spreadPanel.Controls.Add(MessageLabel);

			spreadPanel.Dock = System.Windows.Forms.DockStyle.Fill;

			spreadPanel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);

			spreadPanel.Location = new System.Drawing.Point(3, 49);

			spreadPanel.Name = "που_word";

			spreadPanel.Size = new System.Drawing.Size(91, 22);

			spreadPanel.TabIndex = 56;

			spreadPanel.Text = "spreadPanel";

			MessageLabel.Dock = DockStyle.Fill;

			MessageLabel.ImeMode = ImeMode.NoControl;

			MessageLabel.Location = new Point(0, 0);

			MessageLabel.Name = "ყოველ";

			MessageLabel.Size = new Size(89, 20);

			MessageLabel.TabIndex = 1;

			MessageLabel.Text = "Reduce Only";

			MessageLabel.TextAlign = ContentAlignment.MiddleCenter;

			sizePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

			sizePanel.Controls.Add(SpreadLabel);

			sizePanel.Dock = System.Windows.Forms.DockStyle.Fill;

			sizePanel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);

			sizePanel.Location = new System.Drawing.Point(100, 49);

			sizePanel.Name = "ႳႳ";

			sizePanel.Size = new System.Drawing.Size(93, 22);

			sizePanel.TabIndex = 57;

			sizePanel.Text = "sizePanel";

			SpreadLabel.Dock = DockStyle.Fill;

			SpreadLabel.ImeMode = ImeMode.NoControl;

			SpreadLabel.Location = new Point(0, 0);

			SpreadLabel.Name = "ႼႣႭႰ";

			SpreadLabel.Size = new Size(91, 20);

			SpreadLabel.TabIndex = 0;

			SpreadLabel.Text = "Maker";

			SpreadLabel.TextAlign = ContentAlignment.MiddleCenter;

			BookData.StatePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

			BookData.StatePanel.Controls.Add(this.TitleLabel);

			BookData.StatePanel.Dock = System.Windows.Forms.DockStyle.Fill;

			BookData.StatePanel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);

			BookData.StatePanel.Location = new System.Drawing.Point(199, 49);

			BookData.StatePanel.Name = "εμενα";

			BookData.StatePanel.Size = new System.Drawing.Size(92, 22);

			BookData.StatePanel.TabIndex = 58;

			BookData.StatePanel.Text = "StatePanel";

			this.TitleLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

			this.TitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;

			this.TitleLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;

			this.TitleLabel.Location = new System.Drawing.Point(0, 0);

			this.TitleLabel.Name = "ႼႰႨႣ";

			this.TitleLabel.Size = new System.Drawing.Size(90, 20);

			this.TitleLabel.TabIndex = 0;

			this.TitleLabel.Text = "-";

			this.bidPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

			this.bidPanel2.Controls.Add(this.PriceLabel);

			this.bidPanel2.Dock = System.Windows.Forms.DockStyle.Fill;

			this.bidPanel2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);

			this.bidPanel2.Location = new System.Drawing.Point(199, 97);

			this.bidPanel2.Name = "ႼႠ";

			this.bidPanel2.Size = new System.Drawing.Size(92, 22);

			this.bidPanel2.TabIndex = 59;

			this.bidPanel2.Text = "bidPanel2";

			this.PriceLabel.Dock = System.Windows.Forms.DockStyle.Fill;

			this.PriceLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;

			this.PriceLabel.Location = new System.Drawing.Point(0, 0);

			this.PriceLabel.Name = "ႼႷ";

			this.PriceLabel.Size = new System.Drawing.Size(90, 20);

			this.PriceLabel.TabIndex = 0;

			this.PriceLabel.Text = "avgPrice growth";

			this.PriceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.askPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

			this.askPanel.Controls.Add(this.askLabel2);

			this.askPanel.Dock = System.Windows.Forms.DockStyle.Fill;

			this.askPanel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);

			this.askPanel.Location = new System.Drawing.Point(100, 97);

			this.askPanel.Name = "ႼႭ";

			this.askPanel.Size = new System.Drawing.Size(93, 22);

			this.askPanel.TabIndex = 60;

			this.askPanel.Text = "askPanel";

			this.askLabel2.Dock = System.Windows.Forms.DockStyle.Fill;

			this.askLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;

			this.askLabel2.Location = new System.Drawing.Point(0, 0);

			this.askLabel2.Name = "ႼႥ";

			this.askLabel2.Size = new System.Drawing.Size(91, 20);

			this.askLabel2.TabIndex = 0;

			this.askLabel2.Text = "load more";

			this.askLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.CellStyles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

			this.CellStyles.Controls.Add(this.FooterLabel);

			this.CellStyles.Dock = System.Windows.Forms.DockStyle.Fill;

			this.CellStyles.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);

			this.CellStyles.Location = new System.Drawing.Point(3, 97);

			this.CellStyles.Name = "ႼႤ";

			this.CellStyles.Size = new System.Drawing.Size(91, 22);

			this.CellStyles.TabIndex = 61;

			this.CellStyles.Text = "CellStyles";

			this.CellStyles.Visible = false;

			this.FooterLabel.Dock = System.Windows.Forms.DockStyle.Fill;

			this.FooterLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;

			this.FooterLabel.Location = new System.Drawing.Point(0, 0);

			this.FooterLabel.Name = "ႼႨႼႣႳႳ";

			this.FooterLabel.Size = new System.Drawing.Size(89, 20);

			this.FooterLabel.TabIndex = 0;

			this.FooterLabel.Text = "set active";

			this.FooterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			BookData.ConfirmCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

			BookData.ConfirmCheckBox.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Right;

			BookData.ConfirmCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;

			BookData.ConfirmCheckBox.Location = new System.Drawing.Point(3, 3);

			BookData.ConfirmCheckBox.Name = "ႰႰႭՏ";

			BookData.ConfirmCheckBox.Size = new System.Drawing.Size(91, 20);

			BookData.ConfirmCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			BookData.ConfirmCheckBox.TabIndex = 62;

			BookData.ConfirmCheckBox.TabStop = false;

			BookData.ConfirmCheckBox.Text = "Order Book";

			BookData.OptionCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

			BookData.OptionCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;

			BookData.OptionCheckBox.Checked = true;

			BookData.OptionCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;

			BookData.OptionCheckBox.CheckValue = "Y";

			BookData.OptionCheckBox.Location = new System.Drawing.Point(199, 3);

			BookData.OptionCheckBox.Name = "ႰႠႨႭՏ";

			BookData.OptionCheckBox.Size = new System.Drawing.Size(92, 20);

			BookData.OptionCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			BookData.OptionCheckBox.TabIndex = 63;

			BookData.OptionCheckBox.TabStop = false;

			BookData.OptionCheckBox.Text = "LastTrade";

			emptyLabel.AutoSize = true;

			emptyLabel.Dock = System.Windows.Forms.DockStyle.Fill;

			emptyLabel.Location = new System.Drawing.Point(3, 26);

			emptyLabel.Name = "ႰႰႥ";

			emptyLabel.Size = new System.Drawing.Size(91, 20);

			emptyLabel.TabIndex = 65;

			emptyLabel.Text = "Account Reference";

			emptyLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

			this.LayoutPanel.BackColor = System.Drawing.Color.Transparent;

			this.LayoutPanel.ColumnCount = 2;

			this.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));

			this.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34F));

			this.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));

			this.LayoutPanel.Controls.Add(this.SymbolCombo, 0, 0);

			this.LayoutPanel.Controls.Add(closeButton2, 1, 0);

			this.LayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;

			this.LayoutPanel.Location = new System.Drawing.Point(0, 16);

			this.LayoutPanel.Name = "ႼႳ";

			this.LayoutPanel.RowCount = 1;

			this.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

			this.LayoutPanel.Size = new System.Drawing.Size(294, 30);

			this.LayoutPanel.TabIndex = 47;

			this.SymbolCombo.DisplayMember = "States";

			this.SymbolCombo.Dock = System.Windows.Forms.DockStyle.Fill;

			this.SymbolCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;

			this.SymbolCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

			this.SymbolCombo.FormattingEnabled = true;

			this.SymbolCombo.ItemHeight = 17;

			this.SymbolCombo.Location = new System.Drawing.Point(3, 3);

			this.SymbolCombo.Name = "ႼႼ";

			this.SymbolCombo.Size = new System.Drawing.Size(254, 23);

			this.SymbolCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			this.SymbolCombo.TabIndex = 140;

			closeButton2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;

			closeButton2.Dock = System.Windows.Forms.DockStyle.Fill;

			closeButton2.Location = new System.Drawing.Point(263, 3);

			closeButton2.Name = "ႰႣႣ";

			closeButton2.Size = new System.Drawing.Size(28, 24);

			closeButton2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			closeButton2.TabIndex = 150;

			closeButton2.Text = "&buttonX1";

			closeButton2.Tooltip = "Advanced Bid";

			toolbarPanel.BackColor = System.Drawing.Color.Maroon;

			toolbarPanel.Controls.Add(hintLabel);

			toolbarPanel.Dock = System.Windows.Forms.DockStyle.Top;

			toolbarPanel.Location = new System.Drawing.Point(0, 0);

			toolbarPanel.Name = "ႰႣႰ";

			toolbarPanel.Size = new System.Drawing.Size(294, 16);

			toolbarPanel.TabIndex = 44;

			hintLabel.AutoSize = true;

			hintLabel.BackColor = System.Drawing.Color.Transparent;

			hintLabel.Dock = System.Windows.Forms.DockStyle.Fill;

			hintLabel.ForeColor = System.Drawing.Color.White;

			hintLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;

			hintLabel.Location = new System.Drawing.Point(0, 0);

			hintLabel.Name = "ႰႣႠᏕ";

			hintLabel.Size = new System.Drawing.Size(229, 14);

			hintLabel.TabIndex = 43;

			hintLabel.Text = "Instrument";

			hintLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			gridMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {

            copyMenuItem});

			gridMenu.Name = "ႰႣႷႠ";

			gridMenu.Size = new System.Drawing.Size(127, 26);

			copyMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {

            pasteMenuItem,

            deleteMenuItem,

            BookData.FirstSubMenuItem,

            BookData.SecondSubMenuItem,

            BookData.ThirdSubMenuItem});

			copyMenuItem.Name = "ႰႣႭ";

			copyMenuItem.Size = new System.Drawing.Size(126, 22);

			copyMenuItem.Text = "Scripting";

			pasteMenuItem.Name = "ႰႣႥ";

			pasteMenuItem.Size = new System.Drawing.Size(164, 22);

			pasteMenuItem.Text = "IntegerInput";

			deleteMenuItem.Name = "ႰႣႤ";

			deleteMenuItem.Size = new System.Drawing.Size(164, 22);

			deleteMenuItem.Text = "Input";

			BookData.FirstSubMenuItem.Name = "ႬႳᱠ";

			BookData.FirstSubMenuItem.Size = new System.Drawing.Size(164, 22);

			BookData.FirstSubMenuItem.Text = "Upper";

			BookData.SecondSubMenuItem.Name = "ႰႣႥႰ";

			BookData.SecondSubMenuItem.Size = new System.Drawing.Size(164, 22);

			BookData.SecondSubMenuItem.Text = "Each";

			BookData.ThirdSubMenuItem.Name = "ႰႣႭႰ";

			BookData.ThirdSubMenuItem.Size = new System.Drawing.Size(164, 22);

			BookData.ThirdSubMenuItem.Text = "Selected Strategy";

			BookData.DepthMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {

            BookData.DepthCopyMenuItem});

			BookData.DepthMenu.Name = "ႰႣႤႰ";

			BookData.DepthMenu.Size = new System.Drawing.Size(187, 26);

			BookData.DepthCopyMenuItem.Name = "ႰႣႥႭ";

			BookData.DepthCopyMenuItem.Size = new System.Drawing.Size(186, 22);

			BookData.DepthCopyMenuItem.Text = "Copy";

			iconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ႰႰႠ.ImageStream")));

			iconList.TransparentColor = System.Drawing.Color.Transparent;

			iconList.Images.SetKeyName(0, "Stone_Right.png");

			iconList.Images.SetKeyName(1, "Stone_Left.png");

			iconList.Images.SetKeyName(2, "Stone_Down.png");

			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);

			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

			this.Controls.Add(bidPanel);

			this.Name = "IntBol";

			bidPanel.ResumeLayout(false);

			HeaderPanel.ResumeLayout(false);

			mainPanel.ResumeLayout(false);

			((System.ComponentModel.ISupportInitialize)(BookData.TabControl)).EndInit();

			BookData.TabControl.ResumeLayout(false);

			BookData.DepthTabPanel.ResumeLayout(false);

			headerPanel.ResumeLayout(false);

			BookData.ChartTabPanel.ResumeLayout(false);

			chartPanel.ResumeLayout(false);

			ButtonLayout.ResumeLayout(false);

			ButtonLayout.PerformLayout();

			((System.ComponentModel.ISupportInitialize)(LowerBoundInput)).EndInit();

			((System.ComponentModel.ISupportInitialize)(MaxQuantityInput)).EndInit();

			inputLayout.ResumeLayout(false);

			BookData.OrderLayout.ResumeLayout(false);

			BookData.OrderLayout.PerformLayout();

			((System.ComponentModel.ISupportInitialize)(AmountInput)).EndInit();

			BookData.SummaryLayout.ResumeLayout(false);

			BookData.SummaryLayout.PerformLayout();

			spreadPanel.ResumeLayout(false);

			sizePanel.ResumeLayout(false);

			BookData.StatePanel.ResumeLayout(false);

			this.bidPanel2.ResumeLayout(false);

			this.askPanel.ResumeLayout(false);

			this.CellStyles.ResumeLayout(false);

			this.LayoutPanel.ResumeLayout(false);

			toolbarPanel.ResumeLayout(false);

			toolbarPanel.PerformLayout();

			gridMenu.ResumeLayout(false);

			BookData.DepthMenu.ResumeLayout(false);

			this.ResumeLayout(false);

		}

	}

}
