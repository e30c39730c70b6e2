using System.Collections.Generic;

using System.ComponentModel;

using System.Drawing;

using System.Windows.Forms;

using App.Charting;

using beeUI;

using DevComponents.DotNetBar;

using DevComponents.DotNetBar.Controls;

using DevComponents.DotNetBar.SuperGrid;



namespace DataFeed

{
	public partial class ctlOrderManager : ctlBaseOrderManager

	{

		private void InitializeComponent()

		{

			this.components = new Container();

			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ctlOrderManager));

			this.layoutPanel2 = new beeTableLayoutPanel();

			this.layoutPanel = new beeTableLayoutPanel();

			this.headerLabel = new Label();

			this.valueLabel = new Label();

			this.captionLabel = new Label();

			this.statusLabel = new Label();

			this.statusLabel2 = new Label();

			this.detailLabel = new Label();

			this.gridPanel = new Panel();

			this.loginControl.ColorPanel = new Panel();

			this.partialLongPanel = new Panel();

			this.orderPanel = new Panel();

			this.leftPanel = new Panel();

			this.rightPanel = new Panel();

			this.iconPictureBox = new PictureBox();

			this.loginControl.OrdersGrid = new beeSuperGrid();

			this.emptyStateLabel = new Label();

			this.symbolComboBox = new ComboBoxEx();

			this.loginControl.FilterButton = new ButtonX();

			this.editButtonItem = new ButtonItem();

			this.actionButton = new ButtonItem();

			this.cancelButtonItem = new ButtonItem();

			this.cancelledButton = new ButtonItem();

			this.rejectedButton = new ButtonItem();

			this.imageList = new ImageList(this.components);

			this.gridContextMenu = new ContextMenuStrip(this.components);

			this.loginControl.EditOrderMenuItem = new ToolStripMenuItem();

			this.showDetailsMenuItem = new ToolStripMenuItem();

			this.filterSeparator = new ToolStripSeparator();

			this.clearFiltersMenuItem = new ToolStripMenuItem();

			this.showFilledMenuItem = new ToolStripMenuItem();

			this.inBookMenuItem = new ToolStripMenuItem();

			this.showCancelledMenuItem = new ToolStripMenuItem();

			this.showRejectedMenuItem = new ToolStripMenuItem();

			this.showWaitingMenuItem = new ToolStripMenuItem();

			this.showPartialMenuItem = new ToolStripMenuItem();

			this.editOrderMenuItem = new ToolStripMenuItem();

			this.actionSeparator = new ToolStripSeparator();

			this.loginControl.OpenDomMenuItem = new ToolStripMenuItem();

			this.cancelOrderMenuItem = new ToolStripMenuItem();

			this.filtersMenuItem = new ToolStripMenuItem();

			this.cancelAllMenuItem = new ToolStripMenuItem();

			this.loginControl.MainPanel = new PanelEx();

			this.loginControl.ToolTip = new ToolTip(this.components);

			this.layoutPanel2.SuspendLayout();

			this.layoutPanel.SuspendLayout();

			((ISupportInitialize)this.iconPictureBox).BeginInit();

			this.gridContextMenu.SuspendLayout();

			this.loginControl.MainPanel.SuspendLayout();

			base.SuspendLayout();

			this.layoutPanel2.BackColor = OpenInterestExport.ChartDataItem.GetColor('Ə', 474);

			componentResourceManager.ApplyResources(this.layoutPanel2, FrmSelectDatafeedMultiple.ResolveString(2139520306, typeof(DataFeed.Resources.Forms.frmSelectChart), 3, null));

			this.layoutPanel2.Controls.Add(this.layoutPanel, 0, 3);

			this.layoutPanel2.Controls.Add(this.loginControl.OrdersGrid, 0, 2);

			this.layoutPanel2.Controls.Add(this.emptyStateLabel, 0, 0);

			this.layoutPanel2.Controls.Add(this.symbolComboBox, 1, 0);

			this.layoutPanel2.Controls.Add(this.loginControl.FilterButton, 2, 0);

			this.layoutPanel2.Name = FrmSelectDatafeedMultiple.ResolveString(2139520311, typeof(SymbolSelectionWindow.ShowOnlyCustomState), 6, null);

			this.layoutPanel.BackColor = OpenInterestExport.ChartDataItem.GetColor('θ', 1005);

			componentResourceManager.ApplyResources(this.layoutPanel, ctlInfoFutureBlock.DecryptString(null, 1, 14L, 594685941));

			this.layoutPanel2.SetColumnSpan(this.layoutPanel, 3);

			this.layoutPanel.Controls.Add(this.headerLabel, 1, 0);

			this.layoutPanel.Controls.Add(this.valueLabel, 3, 0);

			this.layoutPanel.Controls.Add(this.captionLabel, 5, 0);

			this.layoutPanel.Controls.Add(this.statusLabel, 7, 0);

			this.layoutPanel.Controls.Add(this.statusLabel2, 9, 0);

			this.layoutPanel.Controls.Add(this.detailLabel, 11, 0);

			this.layoutPanel.Controls.Add(this.gridPanel, 0, 0);

			this.layoutPanel.Controls.Add(this.loginControl.ColorPanel, 2, 0);

			this.layoutPanel.Controls.Add(this.partialLongPanel, 4, 0);

			this.layoutPanel.Controls.Add(this.orderPanel, 6, 0);

			this.layoutPanel.Controls.Add(this.leftPanel, 8, 0);

			this.layoutPanel.Controls.Add(this.rightPanel, 10, 0);

			this.layoutPanel.Controls.Add(this.iconPictureBox, 12, 0);

			this.layoutPanel.Name = ctlInfoFutureBlock.DecryptString(null, 2, 12L, 594685942);

			componentResourceManager.ApplyResources(this.headerLabel, ctlInfoFutureBlock.DecryptString(null, 7, 13L, 594685811));

			this.headerLabel.Name = ctlInfoFutureBlock.DecryptString(null, 3, 13L, 594685815);

			componentResourceManager.ApplyResources(this.valueLabel, OpenInterestByStrike.ChartDataItem.ResolveLookupString(7, 12, 2081051456, 3));

			this.valueLabel.Name = OpenInterestByStrike.ChartDataItem.ResolveLookupString(2, 1, 2081051461, 3);

			componentResourceManager.ApplyResources(this.captionLabel, OpenInterestByExpiry.ChartDataItem.ResolveString(24, 1632378318, null, 5));

			this.captionLabel.Name = OpenInterestByExpiry.ChartDataItem.ResolveString(19, 1632378316, null, 7);

			componentResourceManager.ApplyResources(this.statusLabel, OpenInterestByExpiry.ChartDataItem.ResolveString(0, 1632378356, null, 4));

			this.statusLabel.Name = OpenInterestByExpiry.ChartDataItem.ResolveString(0, 1632378352, null, 0);

			componentResourceManager.ApplyResources(this.statusLabel2, OrderSideStringConverter.LookupString(3, 1357625426, 1, typeof(BarAggregation.BarBeforeCutoff)));

			this.statusLabel2.Name = OrderSideStringConverter.LookupString(6, 1357625425, 2, typeof(ctlBaseOrderManager));

			componentResourceManager.ApplyResources(this.detailLabel, SingleAssetChartSource.DecodeString(7, 495258914, null));

			this.detailLabel.Name = SingleAssetChartSource.DecodeString(3, 495258918, null);

			this.gridPanel.BorderStyle = BorderStyle.FixedSingle;

			componentResourceManager.ApplyResources(this.gridPanel, SingleAssetSettingsControl.DecodeString(1176216129, 0, '\u0094', 0));

			this.gridPanel.Name = SingleAssetSettingsControl.DecodeString(1176216132, 5, 'g', 2);

			this.loginControl.ColorPanel.BackColor = OrderSideStringConverter.GetSideColor('ə', 543);

			this.loginControl.ColorPanel.BorderStyle = BorderStyle.FixedSingle;

			componentResourceManager.ApplyResources(this.loginControl.ColorPanel, ChartPriceEditor.ResolveResourceString(5, 989108771, 2));

			this.loginControl.ColorPanel.Name = ChartPriceEditor.ResolveResourceString(24, 989108771, 2);

			this.partialLongPanel.BackColor = FrmSymbolsCreation.GetStatusColor('Š', 261);

			this.partialLongPanel.BorderStyle = BorderStyle.FixedSingle;

			componentResourceManager.ApplyResources(this.partialLongPanel, SingleAssetChartSource.DecodeString(5, 495258746, null));

			this.partialLongPanel.Name = SingleAssetChartSource.DecodeString(8, 495258743, null);

			this.orderPanel.BackColor = StrategyOrderParameters.ChooseColor(489, 'Ƕ');

			this.orderPanel.BorderStyle = BorderStyle.FixedSingle;

			componentResourceManager.ApplyResources(this.orderPanel, ctlInfoFutureBlock.DecryptString(null, 7, 4L, 594685376));

			this.orderPanel.Name = ctlInfoFutureBlock.DecryptString(null, 1, 15L, 594685382);

			this.leftPanel.BackColor = AccountDetailsForm.GetStatusColor('ĳ', 376);

			this.leftPanel.BorderStyle = BorderStyle.FixedSingle;

			componentResourceManager.ApplyResources(this.leftPanel, OrderSideStringConverter.LookupString(7, 1357626152, 2, typeof(DataManager.AsyncMarginsRequest)));

			this.leftPanel.Name = OrderSideStringConverter.LookupString(8, 1357626158, 4, typeof(SecurityTypeConverter));

			this.rightPanel.BackColor = FrmOrderConfirmation.PickStatusColor(86, '2');

			this.rightPanel.BorderStyle = BorderStyle.FixedSingle;

			componentResourceManager.ApplyResources(this.rightPanel, ctlInfoFutureBlock.DecryptString(null, 3, 12L, 594685012));

			this.rightPanel.Name = ctlInfoFutureBlock.DecryptString(null, 6, 2L, 594685009);

			componentResourceManager.ApplyResources(this.iconPictureBox, OpenInterestExport.ChartDataItem.LookupString(6, 241597387, 2));

			this.iconPictureBox.Name = OpenInterestExport.ChartDataItem.LookupString(0, 241597389, 18);

			this.iconPictureBox.TabStop = false;

			this.iconPictureBox.Click += this.OnIconClicked;

			this.loginControl.OrdersGrid.BackColor = OpenInterestExport.ChartDataItem.GetColor('ɨ', 573);

			this.layoutPanel2.SetColumnSpan(this.loginControl.OrdersGrid, 3);

			componentResourceManager.ApplyResources(this.loginControl.OrdersGrid, SingleAssetSettingsControl.DecodeString(1176216167, 3, ';', 0));

			this.loginControl.OrdersGrid.ExpandButtonType = ExpandButtonType.None;

			this.loginControl.OrdersGrid.ForeColor = ChartSourceAssetsSettingsPanel.PickColor(174, '¬');

			this.loginControl.OrdersGrid.LicenseKey = OpenInterestByStrike.ChartDataItem.ResolveLookupString(3, 11, 2081050888, 9);

			this.loginControl.OrdersGrid.Name = SingleAssetSettingsControl.DecodeString(1176216166, 2, 'u', 12);

			this.loginControl.OrdersGrid.PrimaryGrid.MultiSelect = true;

			this.loginControl.ToolTip.SetToolTip(this.loginControl.OrdersGrid, componentResourceManager.GetString(ChartPriceEditor.ResolveAssemblyString(3, null, null, 1947107878)));

			this.loginControl.OrdersGrid.CellMouseUp += this.HandleCellMouseDown;

			this.loginControl.OrdersGrid.GetCellFormattedValue += this.FormatCell;

			this.loginControl.OrdersGrid.LoadVirtualRow += this.FillOrderRow;

			this.loginControl.OrdersGrid.RowClick += this.HandleOrderRowClick;

			this.loginControl.OrdersGrid.SelectionChanged += this.HandleSelectionChanged;

			this.loginControl.OrdersGrid.SortChanged += this.HandleSortChanged;

			componentResourceManager.ApplyResources(this.emptyStateLabel, ctlInfoFutureBlock.DecryptString(null, 4, 10L, 594685177));

			this.emptyStateLabel.Name = ctlInfoFutureBlock.DecryptString(null, 3, 11L, 594685182);

			this.symbolComboBox.DisplayMember = OpenInterestByExpiry.ChartDataItem.ResolveString(0, 1632378842, null, 3);

			componentResourceManager.ApplyResources(this.symbolComboBox, SingleAssetSettingsControl.DecodeString(1176216839, 1, 'Û', 1));

			this.symbolComboBox.DrawMode = DrawMode.OwnerDrawFixed;

			this.symbolComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

			this.symbolComboBox.FormattingEnabled = true;

			this.symbolComboBox.Name = SingleAssetSettingsControl.DecodeString(1176216832, 6, '\u000B', 14);

			this.symbolComboBox.Style = eDotNetBarStyle.StyleManagerControlled;

			this.symbolComboBox.SelectedIndexChanged += this.UpdateTitleAndRefresh;

			this.loginControl.FilterButton.AccessibleRole = AccessibleRole.PushButton;

			this.loginControl.FilterButton.AutoExpandOnClick = true;

			componentResourceManager.ApplyResources(this.loginControl.FilterButton, OpenInterestByExpiry.ChartDataItem.ResolveString(11, 1632378140, null, 7));

			this.loginControl.FilterButton.Name = OpenInterestByExpiry.ChartDataItem.ResolveString(10, 1632378140, null, 7);

			this.loginControl.FilterButton.Style = eDotNetBarStyle.StyleManagerControlled;

			this.loginControl.FilterButton.SubItems.AddRange(new BaseItem[]
			{
				this.editButtonItem,
				this.actionButton,
				this.cancelButtonItem,
				this.cancelledButton,
				this.rejectedButton
			});

			this.editButtonItem.AutoCheckOnClick = true;

			this.editButtonItem.AutoCollapseOnClick = false;

			this.editButtonItem.Name = OpenInterestByStrike.ChartDataItem.ResolveLookupString(1, 4, 2081051389, 14);

			componentResourceManager.ApplyResources(this.editButtonItem, OpenInterestExport.ChartDataItem.LookupString(2, 241597249, 13));

			this.editButtonItem.CheckedChanged += this.OnWaitingFilterChanged;

			this.actionButton.AutoCheckOnClick = true;

			this.actionButton.AutoCollapseOnClick = false;

			this.actionButton.Name = SingleAssetChartSource.DecodeString(1, 495259003, null);

			componentResourceManager.ApplyResources(this.actionButton, OpenInterestByStrike.ChartDataItem.ResolveLookupString(0, 10, 2081050934, 5));

			this.actionButton.CheckedChanged += this.OnPartiallyFilledFilterChanged;

			this.cancelButtonItem.AutoCheckOnClick = true;

			this.cancelButtonItem.AutoCollapseOnClick = false;

			this.cancelButtonItem.Name = OpenInterestByExpiry.ChartDataItem.ResolveString(31, 1632378141, null, 3);

			componentResourceManager.ApplyResources(this.cancelButtonItem, OrderSideStringConverter.LookupString(8, 1357625512, 3, typeof(OpenInterestByExpiry.ChartDataItem)));

			this.cancelButtonItem.CheckedChanged += this.OnFilledFilterChanged;

			this.cancelledButton.AutoCheckOnClick = true;

			this.cancelledButton.AutoCollapseOnClick = false;

			this.cancelledButton.Name = FrmSelectDatafeedMultiple.ResolveString(2139520304, typeof(SymbolSelectionWindow.FilterCategoryState), 6, null);

			componentResourceManager.ApplyResources(this.cancelledButton, OpenInterestByExpiry.ChartDataItem.ResolveString(29, 1632378836, null, 6));

			this.cancelledButton.CheckedChanged += this.OnCancelledFilterChanged;

			this.rejectedButton.AutoCheckOnClick = true;

			this.rejectedButton.AutoCollapseOnClick = false;

			this.rejectedButton.Name = ChartPriceEditor.ResolveAssemblyString(8, null, null, 1947107872);

			componentResourceManager.ApplyResources(this.rejectedButton, OrderSideStringConverter.LookupString(5, 1357625516, 8, typeof(BarAggregation.GuidStateReader)));

			this.rejectedButton.CheckedChanged += this.OnRejectedFilterChanged;

			// The image list's stream is read under a hidden key from a set not in the source: where it is null the list takes
			// three blank images in its places (its three SetKeyName calls need three), as the main window's image list does.
			ImageListStreamer imageStream = componentResourceManager.GetObject(ChartPriceEditor.ResolveResourceString(22, 989109585, 3)) as ImageListStreamer;
			if (imageStream != null)
				this.imageList.ImageStream = imageStream;
			else
				this.imageList.Images.AddRange(new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16) });

			this.imageList.TransparentColor = OpenInterestExport.ChartDataItem.GetColor('¼', 233);

			this.imageList.Images.SetKeyName(0, OpenInterestExport.ChartDataItem.LookupString(8, 241597272, 29));

			this.imageList.Images.SetKeyName(1, ChartPriceEditor.ResolveResourceString(11, 989109587, 8));

			this.imageList.Images.SetKeyName(2, OpenInterestExport.ChartDataItem.LookupString(4, 241597260, 17));

			this.gridContextMenu.Items.AddRange(new ToolStripItem[]
			{
				this.loginControl.EditOrderMenuItem,
				this.showDetailsMenuItem,
				this.filterSeparator,
				this.clearFiltersMenuItem,
				this.actionSeparator,
				this.loginControl.OpenDomMenuItem,
				this.cancelOrderMenuItem,
				this.filtersMenuItem,
				this.cancelAllMenuItem
			});

			this.gridContextMenu.Name = OpenInterestByStrike.ChartDataItem.ResolveLookupString(3, 10, 2081051416, 8);

			componentResourceManager.ApplyResources(this.gridContextMenu, OpenInterestByStrike.ChartDataItem.ResolveLookupString(3, 6, 2081051416, 15));

			this.loginControl.EditOrderMenuItem.Name = SingleAssetChartSource.DecodeString(4, 495258945, null);

			componentResourceManager.ApplyResources(this.loginControl.EditOrderMenuItem, FrmSelectDatafeedMultiple.ResolveString(2139519152, typeof(App.Charting.SymbolHelper), 4, null));

			this.loginControl.EditOrderMenuItem.Click += this.OnEditOrderClicked;

			this.showDetailsMenuItem.Name = OrderSideStringConverter.LookupString(8, 1357626326, 3, typeof(OptionsSymbol));

			componentResourceManager.ApplyResources(this.showDetailsMenuItem, ChartPriceEditor.ResolveAssemblyString(3, null, null, 1947107585));

			this.showDetailsMenuItem.Click += this.OnCancelOrderClicked;

			this.filterSeparator.Name = OpenInterestExport.ChartDataItem.LookupString(0, 241597310, 1);

			componentResourceManager.ApplyResources(this.filterSeparator, SingleAssetSettingsControl.DecodeString(1176216056, 7, 'M', 8));

			this.clearFiltersMenuItem.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.showFilledMenuItem,
				this.inBookMenuItem,
				this.showCancelledMenuItem,
				this.showRejectedMenuItem,
				this.showWaitingMenuItem,
				this.showPartialMenuItem,
				this.editOrderMenuItem
			});

			this.clearFiltersMenuItem.Name = ChartPriceEditor.ResolveAssemblyString(0, null, null, 1947107844);

			componentResourceManager.ApplyResources(this.clearFiltersMenuItem, SingleAssetChartSource.DecodeString(2, 495257792, null));

			this.showFilledMenuItem.Name = OpenInterestByExpiry.ChartDataItem.ResolveString(28, 1632377581, null, 1);

			componentResourceManager.ApplyResources(this.showFilledMenuItem, OpenInterestByExpiry.ChartDataItem.ResolveString(31, 1632378556, null, 3));

			this.showFilledMenuItem.Click += this.OnStatusMenuItemClick;

			this.inBookMenuItem.Name = SingleAssetChartSource.DecodeString(8, 495258967, null);

			componentResourceManager.ApplyResources(this.inBookMenuItem, ChartPriceEditor.ResolveAssemblyString(4, null, null, 1947107430));

			this.inBookMenuItem.Click += this.OnStatusMenuItemClick;

			this.showCancelledMenuItem.Name = OpenInterestByStrike.ChartDataItem.ResolveLookupString(8, 3, 2081051339, 5);

			componentResourceManager.ApplyResources(this.showCancelledMenuItem, ctlInfoFutureBlock.DecryptString(null, 4, 2L, 594685821));

			this.showCancelledMenuItem.Click += this.OnStatusMenuItemClick;

			this.showRejectedMenuItem.Name = ChartPriceEditor.ResolveResourceString(3, 989109541, 6);

			componentResourceManager.ApplyResources(this.showRejectedMenuItem, FrmSelectDatafeedMultiple.ResolveString(2139519057, typeof(global::ControlHelper), 7, null));

			this.showRejectedMenuItem.Click += this.OnStatusMenuItemClick;

			this.showWaitingMenuItem.Name = OrderSideStringConverter.LookupString(13, 1357626275, 2, typeof(PortfolioChangedDelegate));

			componentResourceManager.ApplyResources(this.showWaitingMenuItem, OpenInterestByStrike.ChartDataItem.ResolveLookupString(1, 11, 2081051057, 3));

			this.showWaitingMenuItem.Click += this.OnStatusMenuItemClick;

			this.showPartialMenuItem.Name = OpenInterestExport.ChartDataItem.LookupString(1, 241597284, 30);

			componentResourceManager.ApplyResources(this.showPartialMenuItem, ChartPriceEditor.ResolveResourceString(11, 989108569, 5));

			this.showPartialMenuItem.Click += this.OnStatusMenuItemClick;

			this.editOrderMenuItem.Name = ctlInfoFutureBlock.DecryptString(null, 5, 4L, 594685123);

			componentResourceManager.ApplyResources(this.editOrderMenuItem, FrmSelectDatafeedMultiple.ResolveString(2139520344, typeof(BarAggregation.GuidStateHolder), 3, null));

			this.editOrderMenuItem.Click += this.OnStatusMenuItemClick;

			this.actionSeparator.Name = SingleAssetSettingsControl.DecodeString(1176216843, 0, '\u009A', 7);

			componentResourceManager.ApplyResources(this.actionSeparator, OpenInterestByExpiry.ChartDataItem.ResolveString(7, 1632377597, null, 3));

			this.loginControl.OpenDomMenuItem.Name = OpenInterestExport.ChartDataItem.LookupString(3, 241596569, 17);

			componentResourceManager.ApplyResources(this.loginControl.OpenDomMenuItem, OrderSideStringConverter.LookupString(8, 1357626287, 2, typeof(FrmOrderConfirmation.ButtonColorHandlers)));

			this.loginControl.OpenDomMenuItem.Click += this.OnOpenDomClicked;

			this.cancelOrderMenuItem.Name = ChartPriceEditor.ResolveAssemblyString(7, null, null, 1947107857);

			componentResourceManager.ApplyResources(this.cancelOrderMenuItem, SingleAssetChartSource.DecodeString(0, 495259307, null));

			this.cancelOrderMenuItem.Click += this.OnChooseColumnsClicked;

			this.filtersMenuItem.Name = FrmSelectDatafeedMultiple.ResolveString(2139520339, typeof(AvailableDataFeeds), 3, null);

			componentResourceManager.ApplyResources(this.filtersMenuItem, OpenInterestByStrike.ChartDataItem.ResolveLookupString(4, 2, 2081051352, 12));

			this.filtersMenuItem.Click += this.OnExportClicked;

			this.cancelAllMenuItem.Name = OpenInterestByExpiry.ChartDataItem.ResolveString(18, 1632377588, null, 5);

			componentResourceManager.ApplyResources(this.cancelAllMenuItem, ChartPriceEditor.ResolveResourceString(23, 989109517, 0));

			this.cancelAllMenuItem.Click += this.InitializeOpenPositionRequests;

			this.loginControl.MainPanel.CanvasColor = SystemColors.Control;

			this.loginControl.MainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;

			this.loginControl.MainPanel.Controls.Add(this.layoutPanel2);

			this.loginControl.MainPanel.DisabledBackColor = Color.Empty;

			componentResourceManager.ApplyResources(this.loginControl.MainPanel, OpenInterestExport.ChartDataItem.LookupString(0, 241598044, 4));

			this.loginControl.MainPanel.Name = OpenInterestExport.ChartDataItem.LookupString(3, 241598047, 8);

			this.loginControl.MainPanel.Style.Alignment = StringAlignment.Center;

			this.loginControl.MainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;

			this.loginControl.MainPanel.Style.Border = eBorderType.SingleLine;

			this.loginControl.MainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;

			this.loginControl.MainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;

			this.loginControl.MainPanel.Style.GradientAngle = 90;

			base.AutoScaleMode = AutoScaleMode.None;

			base.Controls.Add(this.loginControl.MainPanel);

			componentResourceManager.ApplyResources(this, ChartPriceEditor.ResolveAssemblyString(0, null, null, 1947107646));

			base.Name = OpenInterestExport.ChartDataItem.LookupString(0, 241596555, 30);

			this.layoutPanel2.ResumeLayout(false);

			this.layoutPanel2.PerformLayout();

			this.layoutPanel.ResumeLayout(false);

			this.layoutPanel.PerformLayout();

			((ISupportInitialize)this.iconPictureBox).EndInit();

			this.gridContextMenu.ResumeLayout(false);

			this.loginControl.MainPanel.ResumeLayout(false);

			base.ResumeLayout(false);

		}
	}
}
