namespace IxroLio.OpenInterest.Charts
{
    partial class CtlDistribution
    {
        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.StripLine stripLine1 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			System.Windows.Forms.DataVisualization.Charting.StripLine stripLine2 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			System.Windows.Forms.DataVisualization.Charting.StripLine stripLine3 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			System.Windows.Forms.DataVisualization.Charting.StripLine stripLine4 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
			System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
			System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
			System.Windows.Forms.DataVisualization.Charting.Title title3 = new System.Windows.Forms.DataVisualization.Charting.Title();
			System.Windows.Forms.DataVisualization.Charting.Title title4 = new System.Windows.Forms.DataVisualization.Charting.Title();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlDistribution));
			this.panel1 = new DevComponents.DotNetBar.PanelEx();
			this.chartGex = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemExport = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemFullScreen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.PermissionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.chartPanel = new DevComponents.DotNetBar.PanelEx();
			this.layoutPanel = new beeUI.beeTableLayoutPanel();
			this.statusLabel = new System.Windows.Forms.Label();
			this.expiryComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.labelViewOpenInterest = new System.Windows.Forms.Label();
			this.labelFilterStrategies = new System.Windows.Forms.Label();
			this.rangeSlider = new Nevron.UI.WinForm.Controls.NHRangeSlider();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chartGex)).BeginInit();
			this.contextMenu.SuspendLayout();
			this.chartPanel.SuspendLayout();
			this.layoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.CanvasColor = System.Drawing.Color.Empty;
			this.panel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panel1.Controls.Add(this.chartGex);
			this.panel1.Controls.Add(this.chartPanel);
			this.panel1.Controls.Add(this.rangeSlider);
			this.panel1.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.panel1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panel1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panel1.Style.GradientAngle = 90;
			// 
			// chartGex
			// 
			this.chartGex.BackColor = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetSchemeColor(709, 693);
			this.chartGex.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
			this.chartGex.BorderlineColor = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetSchemeColor(614, 534);
			chartArea1.AxisX.IsLabelAutoFit = false;
			chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787337, null, 4), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisX.MajorGrid.LineColor = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetSchemeColor(945, 960);
			chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea1.AxisX.StripLines.Add(stripLine1);
			chartArea1.AxisX.StripLines.Add(stripLine2);
			chartArea1.AxisX.Title = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116786819, null, 5);
			chartArea1.AxisX.TitleFont = new System.Drawing.Font(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787343, null, 2), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisY.IsLabelAutoFit = false;
			chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787342, null, 3), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisY.MajorGrid.LineColor = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetSchemeColor(997, 916);
			chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea1.AxisY.Maximum = 100D;
			chartArea1.AxisY.Minimum = 0D;
			stripLine3.BorderColor = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetSchemeColor(553, 605);
			stripLine3.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			stripLine3.BorderWidth = 2;
			stripLine3.Font = new System.Drawing.Font(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787336, null, 5), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			stripLine3.ForeColor = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetSchemeColor(915, 999);
			stripLine3.IntervalOffset = 35D;
			stripLine3.Text = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787159, null, 5);
			stripLine4.BorderColor = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetSchemeColor(785, 868);
			stripLine4.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			stripLine4.BorderWidth = 2;
			stripLine4.Font = new System.Drawing.Font(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787343, null, 2), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			stripLine4.ForeColor = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetSchemeColor(461, 440);
			stripLine4.IntervalOffset = 75D;
			stripLine4.Text = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787111, null, 0);
			chartArea1.AxisY.StripLines.Add(stripLine3);
			chartArea1.AxisY.StripLines.Add(stripLine4);
			chartArea1.AxisY.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
			chartArea1.AxisY.Title = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787126, null, 1);
			chartArea1.AxisY.TitleFont = new System.Drawing.Font(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787340, null, 1), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.BackColor = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetSchemeColor(66, 50);
			chartArea1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
			chartArea1.BackSecondaryColor = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetSchemeColor(963, 947);
			chartArea1.Name = "ChartArea1";
			this.chartGex.ChartAreas.Add(chartArea1);
			this.chartGex.ContextMenuStrip = this.contextMenu;
			resources.ApplyResources(this.chartGex, "chartGex");
			legend1.Alignment = System.Drawing.StringAlignment.Center;
			legend1.BackColor = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetSchemeColor(926, 1006);
			legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
			legend1.Font = new System.Drawing.Font(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787339, null, 6), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			legend1.IsTextAutoFit = false;
			legend1.Name = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787281, null, 8);
			this.chartGex.Legends.Add(legend1);
			this.chartGex.Name = "chartGex";
			series1.BorderWidth = 3;
			series1.ChartArea = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787279, null, 1);
			series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			series1.Legend = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787288, null, 1);
			series1.Name = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787287, null, 0);
			series1.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
			series2.BorderWidth = 3;
			series2.ChartArea = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787277, null, 3);
			series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			series2.Legend = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787292, null, 5);
			series2.Name = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787232, null, 8);
			series2.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
			this.chartGex.Series.Add(series1);
			this.chartGex.Series.Add(series2);
			title1.Alignment = System.Drawing.ContentAlignment.TopLeft;
			title1.DockedToChartArea = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787276, null, 2);
			title1.Font = new System.Drawing.Font(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787336, null, 5), 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			title1.ForeColor = System.Drawing.Color.FromArgb(64, 0, 0, 0);
			title1.Name = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787238, null, 4);
			title1.Text = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787206, null, 4);
			title2.Alignment = System.Drawing.ContentAlignment.BottomLeft;
			title2.DockedToChartArea = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787272, null, 6);
			title2.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
			title2.Font = new System.Drawing.Font(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787337, null, 4), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			title2.Name = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787212, null, 7);
			title2.Text = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787260, null, 5);
			title3.Alignment = System.Drawing.ContentAlignment.TopLeft;
			title3.DockedToChartArea = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787279, null, 1);
			title3.Font = new System.Drawing.Font(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787340, null, 1), 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			title3.ForeColor = System.Drawing.Color.FromArgb(64, 0, 0, 0);
			title3.Name = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787225, null, 2);
			title3.Text = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787216, null, 2);
			title4.Alignment = System.Drawing.ContentAlignment.TopLeft;
			title4.DockedToChartArea = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787272, null, 6);
			title4.Font = new System.Drawing.Font(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787340, null, 1), 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			title4.ForeColor = System.Drawing.Color.FromArgb(64, 0, 0, 0);
			title4.Name = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787689, null, 3);
			title4.Text = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787682, null, 3);
			this.chartGex.Titles.Add(title1);
			this.chartGex.Titles.Add(title2);
			this.chartGex.Titles.Add(title3);
			this.chartGex.Titles.Add(title4);
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemExport,
            this.toolStripSeparator1,
            this.toolStripMenuItemCopy,
            this.toolStripMenuItemFullScreen,
            this.menuSeparator,
            this.PermissionMenuItem});
			this.contextMenu.Name = "contextMenu";
			resources.ApplyResources(this.contextMenu, "contextMenu");
			// 
			// toolStripMenuItemExport
			// 
			this.toolStripMenuItemExport.Name = "toolStripMenuItemExport";
			resources.ApplyResources(this.toolStripMenuItemExport, "toolStripMenuItemExport");
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// toolStripMenuItemCopy
			// 
			this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
			resources.ApplyResources(this.toolStripMenuItemCopy, "toolStripMenuItemCopy");
			// 
			// toolStripMenuItemFullScreen
			// 
			this.toolStripMenuItemFullScreen.Name = "toolStripMenuItemFullScreen";
			resources.ApplyResources(this.toolStripMenuItemFullScreen, "toolStripMenuItemFullScreen");
			// 
			// menuSeparator
			// 
			this.menuSeparator.Name = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787669, null, 5);
			resources.ApplyResources(this.menuSeparator, IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116786715, null, 8));
			// 
			// PermissionMenuItem
			// 
			this.PermissionMenuItem.Name = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787579, null, 8);
			resources.ApplyResources(this.PermissionMenuItem, IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787077, null, 3));
			// 
			// chartPanel
			// 
			this.chartPanel.CanvasColor = System.Drawing.Color.Empty;
			this.chartPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chartPanel.Controls.Add(this.layoutPanel);
			this.chartPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.chartPanel, "panelFilters");
			this.chartPanel.Name = "panelFilters";
			this.chartPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.chartPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.chartPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.chartPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.chartPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.chartPanel.Style.GradientAngle = 90;
			// 
			// layoutPanel
			// 
			resources.ApplyResources(this.layoutPanel, "tableLayoutPanel1");
			this.layoutPanel.Controls.Add(this.statusLabel, 2, 0);
			this.layoutPanel.Controls.Add(this.expiryComboBox, 3, 0);
			this.layoutPanel.Controls.Add(this.labelViewOpenInterest, 0, 0);
			this.layoutPanel.Controls.Add(this.labelFilterStrategies, 1, 0);
			this.layoutPanel.Name = "tableLayoutPanel1";
			// 
			// statusLabel
			// 
			resources.ApplyResources(this.statusLabel, "labelCboSelectStrategy");
			this.statusLabel.Name = "labelCboSelectStrategy";
			// 
			// expiryComboBox
			// 
			this.expiryComboBox.DisplayMember = "Text";
			resources.ApplyResources(this.expiryComboBox, "cboSelectStrategy");
			this.expiryComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.expiryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.expiryComboBox.FormattingEnabled = true;
			this.expiryComboBox.Name = "cboSelectStrategy";
			this.expiryComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// labelViewOpenInterest
			// 
			resources.ApplyResources(this.labelViewOpenInterest, "labelViewOpenInterest");
			this.labelViewOpenInterest.Name = "labelViewOpenInterest";
			// 
			// labelFilterStrategies
			// 
			resources.ApplyResources(this.labelFilterStrategies, "cboFilterStrategies");
			this.labelFilterStrategies.Name = "cboFilterStrategies";
			// 
			// rangeSlider
			// 
			resources.ApplyResources(this.rangeSlider, "rangeSlider1");
			this.rangeSlider.LargeChange = 10D;
			this.rangeSlider.Maximum = 100D;
			this.rangeSlider.Minimum = 0D;
			this.rangeSlider.Name = "rangeSlider1";
			this.rangeSlider.Range = ((Nevron.GraphicsCore.NRange1DD)(resources.GetObject("rangeSlider1.Range")));
			this.rangeSlider.SmallChange = 1D;
			this.rangeSlider.Value = 0D;
			// 
			// CtlDistribution
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Name = "CtlDistribution";
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chartGex)).EndInit();
			this.contextMenu.ResumeLayout(false);
			this.chartPanel.ResumeLayout(false);
			this.layoutPanel.ResumeLayout(false);
			this.layoutPanel.PerformLayout();
			this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.PanelEx panel1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartGex;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExport;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFullScreen;
        private System.Windows.Forms.Label labelViewOpenInterest;
        private System.Windows.Forms.Label labelFilterStrategies;
    }
}
