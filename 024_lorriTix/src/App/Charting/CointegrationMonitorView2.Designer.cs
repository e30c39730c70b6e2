namespace App.Charting
{
    partial class CointegrationMonitorView2
    {
        private System.ComponentModel.IContainer components;
        private beeUI.beeSuperGrid grid;
        private DevComponents.DotNetBar.PanelEx panel;
        private beeUI.beeTableLayoutPanel tableLayout;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label subtitleLabel;
        private System.Windows.Forms.Label unrealizedLabel;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem menuItem;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                lorriTix.Resources.Controls.ctlSpreadViewControl.ClearGridRows(grid.PrimaryGrid, 513, 'ɥ');
                pair = null;
                monitor = null;
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CointegrationMonitorView2));
            this.grid = new beeUI.beeSuperGrid();
            this.panel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayout = new beeUI.beeTableLayoutPanel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.subtitleLabel = new System.Windows.Forms.Label();
            this.unrealizedLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel.SuspendLayout();
            this.tableLayout.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid
            // 
            resources.ApplyResources(this.grid, lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 2, null, 542937344));
            this.tableLayout.SetColumnSpan(this.grid, 4);
            lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.SetExpandButtonType(this.grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None, 'ͷ', 860);
            this.grid.LicenseKey = PairChartControl.DecodeString(1, 34843292, 6, typeof(CointegrationResultForm.StatusTextClosure));
            this.grid.Name = lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 5, null, 542937351);
            lorriTix.frmOverspreadNotification.ConfigureGridPanel(this.grid.PrimaryGrid, false, '`', 80);
            lorriTix.ctlSpreadViewTechnical.ApplyPanelFlag(this.grid.PrimaryGrid, true, 979, 1010);
            lorriTix.Resources.Forms.frmManualPair_it.ApplyGridPanelOptions(this.grid.PrimaryGrid, true, 278, 276);
            this.grid.PrimaryGrid.Caption.Text = resources.GetString(lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 7, null, 868755850));
            this.grid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.grid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this.grid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.grid.PrimaryGrid.Footer.AllowSelection = false;
            this.grid.PrimaryGrid.Footer.RowHeight = 40;
            this.grid.PrimaryGrid.Footer.Text = resources.GetString(lorriTix.Resources.Classes.AssetInternalPosition.DecodeString(5, null, 567993483));
            this.grid.PrimaryGrid.Footer.Visible = false;
            this.grid.PrimaryGrid.GroupByRow.Text = resources.GetString(lorriTix.Resources.Forms.MainForm.Common.DecodeString(null, null, 1098415743, 3));
            this.grid.PrimaryGrid.GroupByRow.WatermarkText = PairChartControl.DecodeString(4, 34843248, 2, typeof(lorriTix.ctlSpreadViewComplete.TGenericChartResetZoom));
            this.grid.PrimaryGrid.Header.Text = resources.GetString(lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 8, null, 542937100));
            lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders_it.ApplyGridPanelSettings(this.grid.PrimaryGrid, false, 63, 'u');
            lorriTix.Resources.Forms.FrmRealMarketSettings_it.SetPanelText(this.grid.PrimaryGrid, resources.GetString(SpreadUtilities.GetCachedString(null, 1, 1529763128)), 463, 391);
            this.grid.PrimaryGrid.NullString = resources.GetString(lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 8, null, 542937117));
            SpreadChartControl2.ConfigureGrid(this.grid.PrimaryGrid, true, 279, 316);
            this.grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            lorriTix.TALNOTIXResult.ApplyPanelHeight(this.grid.PrimaryGrid, 40, 962, 995);
            CointegrationGridPanel.ConfigureContainer(this.grid.PrimaryGrid, false, 950, 921);
            lorriTix.Resources.Forms.frmManualPair_it.ApplyGridPanelOptions(this.grid.PrimaryGrid, false, 297, 298);
            lorriTix.ctlSpreadViewTechnical.ApplyPanelFlag(this.grid.PrimaryGrid, true, 548, 518);
            SpreadChartControl2.ConfigureGrid(this.grid.PrimaryGrid, false, 435, 415);
            this.grid.PrimaryGrid.Title.Text = resources.GetString(lorriTix.Resources.Classes.AssetInternalPosition.DecodeString(3, null, 567993598));
            // 
            // panel
            // 
            resources.ApplyResources(this.panel, lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 6, null, 868755632));
            this.panel.CanvasColor = System.Drawing.Color.Empty;
            this.panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel.Controls.Add(this.tableLayout);
            this.panel.DisabledBackColor = System.Drawing.Color.Empty;
            this.panel.Name = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 1, null, 868755639);
            this.panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel.Style.GradientAngle = 90;
            // 
            // tableLayout
            // 
            resources.ApplyResources(this.tableLayout, lorriTix.ctlSpreadViewTechnical.DecodeString(3, 6, 1381633348, null));
            this.tableLayout.Controls.Add(this.grid, 0, 0);
            this.tableLayout.Controls.Add(this.titleLabel, 0, 1);
            this.tableLayout.Controls.Add(this.subtitleLabel, 2, 1);
            this.tableLayout.Controls.Add(this.unrealizedLabel, 1, 1);
            this.tableLayout.Controls.Add(this.statusLabel, 3, 1);
            this.tableLayout.Name = lorriTix.ctlSpreadViewTechnical.DecodeString(6, 4, 1381633350, null);
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, SpreadUtilities.GetCachedString(null, 3, 1529762868));
            this.titleLabel.Name = SpreadUtilities.GetCachedString(null, 8, 1529762879);
            // 
            // subtitleLabel
            // 
            resources.ApplyResources(this.subtitleLabel, lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(StringKeyTable), 54064350, null, 2));
            this.subtitleLabel.Name = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(lorriTix.Resources.Controls.ctlCointegrationResult_it), 54064347, null, 7);
            // 
            // unrealizedLabel
            // 
            resources.ApplyResources(this.unrealizedLabel, lorriTix.Resources.Classes.Filters.DecodeString(2, 'e', 1780460814, 9));
            this.unrealizedLabel.Name = lorriTix.Resources.Classes.Filters.DecodeString(0, '\u001E', 1780460812, 13);
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, lorriTix.ctlSpreadViewTechnical.DecodeString(4, 6, 1381633393, null));
            this.statusLabel.Name = lorriTix.ctlSpreadViewTechnical.DecodeString(1, 1, 1381633398, null);
            // 
            // contextMenu
            // 
            resources.ApplyResources(this.contextMenu, PairChartControl.DecodeString(6, 34843560, 2, typeof(lorriTix.ctlCointegrationResult.MissingDataContext)));
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem});
            this.contextMenu.Name = PairChartControl.DecodeString(8, 34843558, 4, typeof(lorriTix.Filters.OnFilteredDelegate));
            // 
            // menuItem
            // 
            resources.ApplyResources(this.menuItem, SpreadUtilities.GetCachedString(null, 4, 1529762908));
            this.menuItem.Name = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(lorriTix.ctlCointegrationResult.RedrawContext), 54064472, null, 1);
            this.menuItem.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // CointegrationMonitorView2
            // 
            resources.ApplyResources(this, lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(lorriTix.AssetsActionsClass.OnNotifyDelegate), 54064186, null, 5));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.DoubleBuffered = true;
            this.Name = lorriTix.Resources.Forms.MainForm.Common.DecodeString(null, null, 1098415719, 4);
            this.panel.ResumeLayout(false);
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
