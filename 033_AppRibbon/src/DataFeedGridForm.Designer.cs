namespace App.Ribbon
{
	sealed partial class DataFeedGridForm
	{
		private void InitializeLayout()
		{
			this.components = new global::System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::App.Ribbon.DataFeedGridForm));
			this.layoutPanel = new beeUI.beeTableLayoutPanel();
			this.tabControl = new global::DevComponents.DotNetBar.SuperTabControl();
			this.gridHost.summaryTabPanel = new global::DevComponents.DotNetBar.SuperTabControlPanel();
			this.panelRight = new global::DevComponents.DotNetBar.PanelEx();
			this.gridHost.summaryGrid = new global::beeUI.beeSuperGrid();
			this.settingsTab = new global::DevComponents.DotNetBar.SuperTabItem();
			this.tabPanel = new global::DevComponents.DotNetBar.SuperTabControlPanel();
			this.gridHost.detailsPanel = new global::DevComponents.DotNetBar.PanelEx();
			this.grid = new global::beeUI.beeSuperGrid();
			this.tabItem = new global::DevComponents.DotNetBar.SuperTabItem();
			this.gridHost.optionCheckBox = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
			this.refreshTimer = new global::System.Windows.Forms.Timer(this.components);
			this.panelLeft = new global::DevComponents.DotNetBar.PanelEx();
			this.gridContextMenu = new global::System.Windows.Forms.ContextMenuStrip(this.components);
			this.gridHost.copyMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.layoutPanel.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			this.gridHost.summaryTabPanel.SuspendLayout();
			this.panelRight.SuspendLayout();
			this.tabPanel.SuspendLayout();
			this.gridHost.detailsPanel.SuspendLayout();
			this.panelLeft.SuspendLayout();
			this.gridContextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// FlowPanel
			// 
			resources.ApplyResources(this.layoutPanel, "FlowPanel");
			this.layoutPanel.BackColor = global::System.Drawing.SystemColors.Control;
			this.layoutPanel.Controls.Add(this.tabControl, 0, 0);
			this.layoutPanel.Controls.Add(this.gridHost.optionCheckBox, 0, 1);
			this.layoutPanel.Name = "FlowPanel";
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl, "tabControl1");
			this.tabControl.BackColor = global::System.Drawing.Color.White;
			// 
			// 
			// 
			this.tabControl.ControlBox.Category = resources.GetString("tabControl1.ControlBox.Category");
			// 
			// 
			// 
			this.tabControl.ControlBox.CloseBox.Category = resources.GetString("tabControl1.ControlBox.CloseBox.Category");
			this.tabControl.ControlBox.CloseBox.CommandParameter = resources.GetObject("tabControl1.ControlBox.CloseBox.CommandParameter");
			this.tabControl.ControlBox.CloseBox.Description = resources.GetString("tabControl1.ControlBox.CloseBox.Description");
			this.tabControl.ControlBox.CloseBox.Name = "";
			this.tabControl.ControlBox.CloseBox.Tag = resources.GetObject("tabControl1.ControlBox.CloseBox.Tag");
			this.tabControl.ControlBox.CloseBox.Text = resources.GetString("tabControl1.ControlBox.CloseBox.Text");
			this.tabControl.ControlBox.CloseBox.Tooltip = resources.GetString("tabControl1.ControlBox.CloseBox.Tooltip");
			this.tabControl.ControlBox.CommandParameter = resources.GetObject("tabControl1.ControlBox.CommandParameter");
			this.tabControl.ControlBox.Description = resources.GetString("tabControl1.ControlBox.Description");
			// 
			// 
			// 
			this.tabControl.ControlBox.MenuBox.Category = resources.GetString("tabControl1.ControlBox.MenuBox.Category");
			this.tabControl.ControlBox.MenuBox.CommandParameter = resources.GetObject("tabControl1.ControlBox.MenuBox.CommandParameter");
			this.tabControl.ControlBox.MenuBox.Description = resources.GetString("tabControl1.ControlBox.MenuBox.Description");
			this.tabControl.ControlBox.MenuBox.Name = "";
			this.tabControl.ControlBox.MenuBox.Tag = resources.GetObject("tabControl1.ControlBox.MenuBox.Tag");
			this.tabControl.ControlBox.MenuBox.Text = resources.GetString("tabControl1.ControlBox.MenuBox.Text");
			this.tabControl.ControlBox.MenuBox.Tooltip = resources.GetString("tabControl1.ControlBox.MenuBox.Tooltip");
			this.tabControl.ControlBox.Name = "";
			this.tabControl.ControlBox.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.tabControl.ControlBox.MenuBox,
            this.tabControl.ControlBox.CloseBox});
			this.tabControl.ControlBox.Tag = resources.GetObject("tabControl1.ControlBox.Tag");
			this.tabControl.ControlBox.Text = resources.GetString("tabControl1.ControlBox.Text");
			this.tabControl.ControlBox.Tooltip = resources.GetString("tabControl1.ControlBox.Tooltip");
			this.tabControl.Controls.Add(this.gridHost.summaryTabPanel);
			this.tabControl.Controls.Add(this.tabPanel);
			this.tabControl.ForeColor = global::System.Drawing.Color.Black;
			this.tabControl.Name = "tabControl1";
			this.tabControl.ReorderTabsEnabled = true;
			this.tabControl.SelectedTabIndex = 0;
			this.tabControl.Tabs.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.settingsTab,
            this.tabItem});
			this.tabControl.TabStyle = global::DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
			// 
			// tabControlPanel2
			// 
			resources.ApplyResources(this.gridHost.summaryTabPanel, "tabControlPanel2");
			this.gridHost.summaryTabPanel.Controls.Add(this.panelRight);
			this.gridHost.summaryTabPanel.Name = "tabControlPanel2";
			this.gridHost.summaryTabPanel.TabItem = this.settingsTab;
			// 
			// panelEx2
			// 
			resources.ApplyResources(this.panelRight, "panelEx2");
			this.panelRight.CanvasColor = global::System.Drawing.SystemColors.Control;
			this.panelRight.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelRight.Controls.Add(this.gridHost.summaryGrid);
			this.panelRight.DisabledBackColor = global::System.Drawing.Color.Empty;
			this.panelRight.Name = "panelEx2";
			this.panelRight.Style.Alignment = global::System.Drawing.StringAlignment.Center;
			this.panelRight.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelRight.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelRight.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelRight.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelRight.Style.GradientAngle = 90;
			// 
			// beeSuperGrid1
			// 
			resources.ApplyResources(this.gridHost.summaryGrid, "beeSuperGrid1");
			this.gridHost.summaryGrid.BackColor = global::System.Drawing.SystemColors.Control;
			this.gridHost.summaryGrid.ExpandButtonType = global::DevComponents.DotNetBar.SuperGrid.ExpandButtonType.NotSet;
			this.gridHost.summaryGrid.ForeColor = global::System.Drawing.Color.Black;
			this.gridHost.summaryGrid.LicenseKey = "YOUR-SUPERGRID-LICENSE-KEY";
			this.gridHost.summaryGrid.Name = "beeSuperGrid1";
			this.gridHost.summaryGrid.PrimaryGrid.AllowEdit = false;
			this.gridHost.summaryGrid.PrimaryGrid.AllowRowHeaderResize = true;
			this.gridHost.summaryGrid.PrimaryGrid.AllowRowResize = true;
			this.gridHost.summaryGrid.PrimaryGrid.Caption.Text = resources.GetString("beeSuperGrid1.PrimaryGrid.Caption.Text");
			this.gridHost.summaryGrid.PrimaryGrid.ColumnAutoSizeMode = global::DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
			this.gridHost.summaryGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
			this.gridHost.summaryGrid.PrimaryGrid.DefaultRowHeight = 24;
			this.gridHost.summaryGrid.PrimaryGrid.ExpandButtonType = global::DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle;
			this.gridHost.summaryGrid.PrimaryGrid.FilterLevel = global::DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
			this.gridHost.summaryGrid.PrimaryGrid.Footer.Text = resources.GetString("beeSuperGrid1.PrimaryGrid.Footer.Text");
			this.gridHost.summaryGrid.PrimaryGrid.GroupByRow.Text = resources.GetString("beeSuperGrid1.PrimaryGrid.GroupByRow.Text");
			this.gridHost.summaryGrid.PrimaryGrid.GroupByRow.WatermarkText = resources.GetString("beeSuperGrid1.PrimaryGrid.GroupByRow.WatermarkText");
			this.gridHost.summaryGrid.PrimaryGrid.Header.Text = resources.GetString("beeSuperGrid1.PrimaryGrid.Header.Text");
			this.gridHost.summaryGrid.PrimaryGrid.MultiSelect = false;
			this.gridHost.summaryGrid.PrimaryGrid.NoRowsText = resources.GetString("beeSuperGrid1.PrimaryGrid.NoRowsText");
			this.gridHost.summaryGrid.PrimaryGrid.NullString = resources.GetString("beeSuperGrid1.PrimaryGrid.NullString");
			this.gridHost.summaryGrid.PrimaryGrid.ReadOnly = true;
			this.gridHost.summaryGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
			this.gridHost.summaryGrid.PrimaryGrid.RowHeaderWidth = 40;
			this.gridHost.summaryGrid.PrimaryGrid.ShowCheckBox = false;
			this.gridHost.summaryGrid.PrimaryGrid.ShowDropShadow = false;
			this.gridHost.summaryGrid.PrimaryGrid.ShowRowGridIndex = true;
			this.gridHost.summaryGrid.PrimaryGrid.ShowTreeButton = false;
			this.gridHost.summaryGrid.PrimaryGrid.Title.Text = resources.GetString("beeSuperGrid1.PrimaryGrid.Title.Text");
			this.gridHost.summaryGrid.PrimaryGrid.VirtualRowHeight = 24;
			// 
			// superTabItem1
			// 
			this.settingsTab.AttachedControl = this.gridHost.summaryTabPanel;
			resources.ApplyResources(this.settingsTab, "superTabItem1");
			this.settingsTab.GlobalItem = false;
			this.settingsTab.Name = "superTabItem1";
			this.settingsTab.PredefinedColor = global::DevComponents.DotNetBar.eTabItemColor.Silver;
			// 
			// tabControlPanel3
			// 
			resources.ApplyResources(this.tabPanel, "tabControlPanel3");
			this.tabPanel.Controls.Add(this.gridHost.detailsPanel);
			this.tabPanel.Name = "tabControlPanel3";
			this.tabPanel.TabItem = this.tabItem;
			// 
			// panelEx1
			// 
			resources.ApplyResources(this.gridHost.detailsPanel, "panelEx1");
			this.gridHost.detailsPanel.CanvasColor = global::System.Drawing.SystemColors.Control;
			this.gridHost.detailsPanel.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.gridHost.detailsPanel.Controls.Add(this.grid);
			this.gridHost.detailsPanel.DisabledBackColor = global::System.Drawing.Color.Empty;
			this.gridHost.detailsPanel.Name = "panelEx1";
			this.gridHost.detailsPanel.Style.Alignment = global::System.Drawing.StringAlignment.Center;
			this.gridHost.detailsPanel.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gridHost.detailsPanel.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.gridHost.detailsPanel.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gridHost.detailsPanel.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gridHost.detailsPanel.Style.GradientAngle = 90;
			// 
			// beeSuperGrid2
			// 
			resources.ApplyResources(this.grid, "beeSuperGrid2");
			this.grid.BackColor = global::System.Drawing.Color.Transparent;
			this.grid.ExpandButtonType = global::DevComponents.DotNetBar.SuperGrid.ExpandButtonType.NotSet;
			this.grid.ForeColor = global::System.Drawing.Color.Black;
			this.grid.LicenseKey = "YOUR-SUPERGRID-LICENSE-KEY";
			this.grid.Name = "beeSuperGrid2";
			this.grid.PrimaryGrid.AllowEdit = false;
			this.grid.PrimaryGrid.AllowRowHeaderResize = true;
			this.grid.PrimaryGrid.AllowRowResize = true;
			this.grid.PrimaryGrid.Caption.Text = resources.GetString("beeSuperGrid2.PrimaryGrid.Caption.Text");
			this.grid.PrimaryGrid.ColumnAutoSizeMode = global::DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
			this.grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
			this.grid.PrimaryGrid.DefaultRowHeight = 24;
			this.grid.PrimaryGrid.ExpandButtonType = global::DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle;
			this.grid.PrimaryGrid.FilterLevel = global::DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
			this.grid.PrimaryGrid.Footer.Text = resources.GetString("beeSuperGrid2.PrimaryGrid.Footer.Text");
			this.grid.PrimaryGrid.GroupByRow.Text = resources.GetString("beeSuperGrid2.PrimaryGrid.GroupByRow.Text");
			this.grid.PrimaryGrid.GroupByRow.WatermarkText = resources.GetString("beeSuperGrid2.PrimaryGrid.GroupByRow.WatermarkText");
			this.grid.PrimaryGrid.Header.Text = resources.GetString("beeSuperGrid2.PrimaryGrid.Header.Text");
			this.grid.PrimaryGrid.MultiSelect = false;
			this.grid.PrimaryGrid.NoRowsText = resources.GetString("beeSuperGrid2.PrimaryGrid.NoRowsText");
			this.grid.PrimaryGrid.NullString = resources.GetString("beeSuperGrid2.PrimaryGrid.NullString");
			this.grid.PrimaryGrid.ReadOnly = true;
			this.grid.PrimaryGrid.RowHeaderIndexOffset = 1;
			this.grid.PrimaryGrid.RowHeaderWidth = 40;
			this.grid.PrimaryGrid.ShowCheckBox = false;
			this.grid.PrimaryGrid.ShowDropShadow = false;
			this.grid.PrimaryGrid.ShowRowGridIndex = true;
			this.grid.PrimaryGrid.ShowTreeButton = false;
			this.grid.PrimaryGrid.Title.Text = resources.GetString("beeSuperGrid2.PrimaryGrid.Title.Text");
			this.grid.PrimaryGrid.VirtualRowHeight = 24;
			// 
			// superTabItem2
			// 
			this.tabItem.AttachedControl = this.tabPanel;
			resources.ApplyResources(this.tabItem, "superTabItem2");
			this.tabItem.GlobalItem = false;
			this.tabItem.Name = "superTabItem2";
			this.tabItem.PredefinedColor = global::DevComponents.DotNetBar.eTabItemColor.SilverMist;
			// 
			// checkBoxX1
			// 
			resources.ApplyResources(this.gridHost.optionCheckBox, "checkBoxX1");
			// 
			// 
			// 
			this.gridHost.optionCheckBox.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.gridHost.optionCheckBox.Name = "checkBoxX1";
			this.gridHost.optionCheckBox.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// timer1
			// 
			this.refreshTimer.Enabled = true;
			this.refreshTimer.Interval = 5000;
			this.refreshTimer.Tick += new global::System.EventHandler(this.OnRefreshTick);
			// 
			// panel1
			// 
			resources.ApplyResources(this.panelLeft, "panel1");
			this.panelLeft.CanvasColor = global::System.Drawing.SystemColors.Control;
			this.panelLeft.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelLeft.Controls.Add(this.layoutPanel);
			this.panelLeft.DisabledBackColor = global::System.Drawing.Color.Empty;
			this.panelLeft.Name = "panel1";
			this.panelLeft.Style.Alignment = global::System.Drawing.StringAlignment.Center;
			this.panelLeft.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelLeft.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelLeft.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelLeft.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelLeft.Style.GradientAngle = 90;
			// 
			// ctxSummary
			// 
			resources.ApplyResources(this.gridContextMenu, "ctxSummary");
			this.gridContextMenu.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.gridHost.copyMenuItem});
			this.gridContextMenu.Name = "ctxSummary";
			// 
			// copyData
			// 
			resources.ApplyResources(this.gridHost.copyMenuItem, "copyData");
			this.gridHost.copyMenuItem.Name = "copyData";
			this.gridHost.copyMenuItem.Click += new global::System.EventHandler(this.RestartFeedSubscription);
			// 
			// frmMain
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.panelLeft);
			this.Name = "frmMain";
			this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.ClearInstanceOnClose);
			this.layoutPanel.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.gridHost.summaryTabPanel.ResumeLayout(false);
			this.panelRight.ResumeLayout(false);
			this.tabPanel.ResumeLayout(false);
			this.gridHost.detailsPanel.ResumeLayout(false);
			this.panelLeft.ResumeLayout(false);
			this.gridContextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
