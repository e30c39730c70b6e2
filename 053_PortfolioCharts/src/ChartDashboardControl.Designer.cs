using IxroLio.UI;

namespace PortfolioCharts
{
	internal sealed partial class ChartDashboardControl : AbstractPartControl
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.StripLine stripLine1 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			System.Windows.Forms.DataVisualization.Charting.StripLine stripLine2 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
			System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartDashboardControl));
			this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.mainPanel = new System.Windows.Forms.Panel();
			this.layoutPanel = new beeUI.beeTableLayoutPanel();
			this.holdings.legendPanel = new System.Windows.Forms.Panel();
			this.holdings.legendTable = new beeUI.beeTableLayoutPanel();
			this.headerLabel = new System.Windows.Forms.Label();
			this.priceLabel = new System.Windows.Forms.Label();
			this.holdings.strategiesLabel = new System.Windows.Forms.Label();
			this.volumeLabel = new System.Windows.Forms.Label();
			this.footerLabel = new System.Windows.Forms.Label();
			this.deltaLabel = new System.Windows.Forms.Label();
			this.holdings.hedgesLabel = new System.Windows.Forms.Label();
			this.gammaLabel = new System.Windows.Forms.Label();
			this.summaryLabel = new System.Windows.Forms.Label();
			this.holdings.iconPicture = new System.Windows.Forms.PictureBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.chartPanel = new DevComponents.DotNetBar.PanelEx();
			((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
			this.mainPanel.SuspendLayout();
			this.layoutPanel.SuspendLayout();
			this.holdings.legendPanel.SuspendLayout();
			this.holdings.legendTable.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.holdings.iconPicture)).BeginInit();
			this.chartPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// chart
			// 
			this.chart.BackColor = ControlExtensions.GetColor(31, 50, 56, 735, 707);
			this.chart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
			this.chart.BackSecondaryColor = ChartStripLineStyles.GetColor(289, 'ŗ');
			chartArea1.AxisX.IsLabelAutoFit = false;
			chartArea1.AxisX.IsStartedFromZero = false;
			chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisX.LabelStyle.ForeColor = SecurityBuilder.PickColor(886, 773);
			chartArea1.AxisX.LabelStyle.Format = "N2";
			chartArea1.AxisX.LineColor = SecurityBuilder.PickColor(839, 820);
			chartArea1.AxisX.MajorGrid.LineColor = AlignmentHelper.GetColor('Ǥ', 472);
			chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea1.AxisX.MinorGrid.LineColor = SecurityBuilder.PickColor(235, 152);
			stripLine1.BackColor = PortfolioWorkspaceControl.ChooseColor(350, 358);
			stripLine1.BorderColor = PortfolioWorkspaceControl.ChooseColor(963, 1019);
			stripLine1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			stripLine1.ForeColor = PortfolioWorkspaceControl.ChooseColor(828, 772);
			chartArea1.AxisX.StripLines.Add(stripLine1);
			chartArea1.AxisX.Title = "Price";
			chartArea1.AxisX.TitleFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisX.TitleForeColor = SecurityBuilder.PickColor(466, 417);
			chartArea1.AxisY.IsLabelAutoFit = false;
			chartArea1.AxisY.IsStartedFromZero = false;
			chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisY.LabelStyle.ForeColor = SecurityBuilder.PickColor(827, 840);
			chartArea1.AxisY.LineColor = SecurityBuilder.PickColor(77, 62);
			chartArea1.AxisY.MajorGrid.LineColor = AlignmentHelper.GetColor('̺', 774);
			chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea1.AxisY.MinorGrid.LineColor = SecurityBuilder.PickColor(143, 252);
			stripLine2.BackColor = SecurityBuilder.PickColor(109, 30);
			stripLine2.BorderColor = SecurityBuilder.PickColor(130, 241);
			chartArea1.AxisY.StripLines.Add(stripLine2);
			chartArea1.AxisY.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
			chartArea1.AxisY.Title = "Value";
			chartArea1.AxisY.TitleFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisY.TitleForeColor = SecurityBuilder.PickColor(897, 1010);
			chartArea1.BackColor = PortfolioCorrelationPanel.MakeColor(599, 596);
			chartArea1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
			chartArea1.BackSecondaryColor = PortfolioCorrelationPanel.MakeColor(867, 864);
			chartArea1.Name = "ChartArea1";
			this.chart.ChartAreas.Add(chartArea1);
			this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
			legend1.Alignment = System.Drawing.StringAlignment.Center;
			legend1.BackColor = PortfolioCorrelationPanel.MakeColor(33, 34);
			legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
			legend1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			legend1.ForeColor = SecurityBuilder.PickColor(337, 290);
			legend1.IsTextAutoFit = false;
			legend1.Name = "lgdCompose";
			this.chart.Legends.Add(legend1);
			this.chart.Location = new System.Drawing.Point(120, 0);
			this.chart.Name = "chData";
			this.chart.Size = new System.Drawing.Size(747, 491);
			this.chart.TabIndex = 0;
			this.chart.Text = "chData";
			title1.Alignment = System.Drawing.ContentAlignment.BottomLeft;
			title1.DockedToChartArea = "ChartArea1";
			title1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
			title1.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			title1.ForeColor = SecurityBuilder.PickColor(668, 751);
			title1.Name = "Copyright";
			title1.Text = "©IxroLio";
			this.chart.Titles.Add(title1);
			// 
			// mainPanel
			// 
			this.mainPanel.AutoScroll = true;
			this.mainPanel.Controls.Add(this.layoutPanel);
			this.mainPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.mainPanel.Location = new System.Drawing.Point(0, 0);
			this.mainPanel.MinimumSize = new System.Drawing.Size(0, 312);
			this.mainPanel.Name = "mainPanel";
			this.mainPanel.Size = new System.Drawing.Size(120, 491);
			this.mainPanel.TabIndex = 1;
			this.mainPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintBackgroundGradient);
			// 
			// layoutPanel
			// 
			this.layoutPanel.BackColor = PortfolioCorrelationPanel.MakeColor(439, 436);
			this.layoutPanel.ColumnCount = 2;
			this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
			this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.layoutPanel.Controls.Add(this.holdings.legendPanel, 1, 1);
			this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutPanel.Location = new System.Drawing.Point(0, 0);
			this.layoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.layoutPanel.Name = "layoutPanel";
			this.layoutPanel.RowCount = 3;
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 312F));
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.layoutPanel.Size = new System.Drawing.Size(120, 491);
			this.layoutPanel.TabIndex = 1;
			// 
			// legendPanel
			// 
			this.holdings.legendPanel.BackColor = PortfolioCorrelationPanel.MakeColor(253, 254);
			this.holdings.legendPanel.Controls.Add(this.holdings.legendTable);
			this.holdings.legendPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.holdings.legendPanel.Location = new System.Drawing.Point(16, 89);
			this.holdings.legendPanel.Margin = new System.Windows.Forms.Padding(0);
			this.holdings.legendPanel.Name = "legendPanel";
			this.holdings.legendPanel.Size = new System.Drawing.Size(104, 312);
			this.holdings.legendPanel.TabIndex = 0;
			this.holdings.legendPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintBorder);
			// 
			// legendTable
			// 
			this.holdings.legendTable.BackColor = PortfolioCorrelationPanel.MakeColor(159, 156);
			this.holdings.legendTable.ColumnCount = 2;
			this.holdings.legendTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
			this.holdings.legendTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.holdings.legendTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.holdings.legendTable.Controls.Add(this.headerLabel, 0, 6);
			this.holdings.legendTable.Controls.Add(this.priceLabel, 0, 7);
			this.holdings.legendTable.Controls.Add(this.holdings.strategiesLabel, 0, 8);
			this.holdings.legendTable.Controls.Add(this.volumeLabel, 0, 10);
			this.holdings.legendTable.Controls.Add(this.footerLabel, 0, 11);
			this.holdings.legendTable.Controls.Add(this.deltaLabel, 0, 12);
			this.holdings.legendTable.Controls.Add(this.holdings.hedgesLabel, 0, 3);
			this.holdings.legendTable.Controls.Add(this.gammaLabel, 0, 4);
			this.holdings.legendTable.Controls.Add(this.summaryLabel, 1, 1);
			this.holdings.legendTable.Controls.Add(this.holdings.iconPicture, 0, 1);
			this.holdings.legendTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.holdings.legendTable.Location = new System.Drawing.Point(0, 0);
			this.holdings.legendTable.Name = "legendTable";
			this.holdings.legendTable.RowCount = 14;
			this.holdings.legendTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.holdings.legendTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
			this.holdings.legendTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.holdings.legendTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.holdings.legendTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.holdings.legendTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.holdings.legendTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.holdings.legendTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.holdings.legendTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.holdings.legendTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.holdings.legendTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.holdings.legendTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.holdings.legendTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.holdings.legendTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.holdings.legendTable.Size = new System.Drawing.Size(104, 312);
			this.holdings.legendTable.TabIndex = 0;
			// 
			// headerLabel
			// 
			this.headerLabel.AutoSize = true;
			this.holdings.legendTable.SetColumnSpan(this.headerLabel, 2);
			this.headerLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.headerLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.headerLabel.Location = new System.Drawing.Point(3, 133);
			this.headerLabel.Name = "headerLabel";
			this.headerLabel.Size = new System.Drawing.Size(98, 26);
			this.headerLabel.TabIndex = 0;
			this.headerLabel.Text = "Header";
			this.headerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.headerLabel.Click += new System.EventHandler(this.OnLabelClick);
			// 
			// priceLabel
			// 
			this.priceLabel.AutoSize = true;
			this.holdings.legendTable.SetColumnSpan(this.priceLabel, 2);
			this.priceLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.priceLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.priceLabel.Location = new System.Drawing.Point(3, 159);
			this.priceLabel.Name = "priceLabel";
			this.priceLabel.Size = new System.Drawing.Size(98, 26);
			this.priceLabel.TabIndex = 1;
			this.priceLabel.Text = "Price";
			this.priceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.priceLabel.Click += new System.EventHandler(this.OnLabelClick);
			// 
			// strategiesLabel
			// 
			this.holdings.strategiesLabel.AutoSize = true;
			this.holdings.legendTable.SetColumnSpan(this.holdings.strategiesLabel, 2);
			this.holdings.strategiesLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.holdings.strategiesLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.holdings.strategiesLabel.Location = new System.Drawing.Point(3, 185);
			this.holdings.strategiesLabel.Name = "strategiesLabel";
			this.holdings.strategiesLabel.Size = new System.Drawing.Size(98, 26);
			this.holdings.strategiesLabel.TabIndex = 2;
			this.holdings.strategiesLabel.Text = "Strategies";
			this.holdings.strategiesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.holdings.strategiesLabel.Click += new System.EventHandler(this.OnLabelClick);
			// 
			// volumeLabel
			// 
			this.volumeLabel.AutoSize = true;
			this.holdings.legendTable.SetColumnSpan(this.volumeLabel, 2);
			this.volumeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.volumeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.volumeLabel.Location = new System.Drawing.Point(3, 231);
			this.volumeLabel.Name = "volumeLabel";
			this.volumeLabel.Size = new System.Drawing.Size(98, 26);
			this.volumeLabel.TabIndex = 3;
			this.volumeLabel.Text = "Volume";
			this.volumeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.volumeLabel.Click += new System.EventHandler(this.OnLabelClick);
			// 
			// footerLabel
			// 
			this.footerLabel.AutoSize = true;
			this.holdings.legendTable.SetColumnSpan(this.footerLabel, 2);
			this.footerLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.footerLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.footerLabel.Location = new System.Drawing.Point(3, 257);
			this.footerLabel.Name = "footerLabel";
			this.footerLabel.Size = new System.Drawing.Size(98, 26);
			this.footerLabel.TabIndex = 4;
			this.footerLabel.Text = "Footer";
			this.footerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.footerLabel.Click += new System.EventHandler(this.OnLabelClick);
			// 
			// deltaLabel
			// 
			this.deltaLabel.AutoSize = true;
			this.holdings.legendTable.SetColumnSpan(this.deltaLabel, 2);
			this.deltaLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.deltaLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.deltaLabel.Location = new System.Drawing.Point(3, 283);
			this.deltaLabel.Name = "deltaLabel";
			this.deltaLabel.Size = new System.Drawing.Size(98, 26);
			this.deltaLabel.TabIndex = 5;
			this.deltaLabel.Text = "Delta";
			this.deltaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.deltaLabel.Click += new System.EventHandler(this.OnLabelClick);
			// 
			// hedgesLabel
			// 
			this.holdings.hedgesLabel.AutoSize = true;
			this.holdings.legendTable.SetColumnSpan(this.holdings.hedgesLabel, 2);
			this.holdings.hedgesLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.holdings.hedgesLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.holdings.hedgesLabel.Location = new System.Drawing.Point(3, 61);
			this.holdings.hedgesLabel.Name = "hedgesLabel";
			this.holdings.hedgesLabel.Size = new System.Drawing.Size(98, 26);
			this.holdings.hedgesLabel.TabIndex = 6;
			this.holdings.hedgesLabel.Text = "Hedges";
			this.holdings.hedgesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.holdings.hedgesLabel.Click += new System.EventHandler(this.OnLabelClick);
			// 
			// gammaLabel
			// 
			this.gammaLabel.AutoSize = true;
			this.holdings.legendTable.SetColumnSpan(this.gammaLabel, 2);
			this.gammaLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.gammaLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gammaLabel.Location = new System.Drawing.Point(3, 87);
			this.gammaLabel.Name = "gammaLabel";
			this.gammaLabel.Size = new System.Drawing.Size(98, 26);
			this.gammaLabel.TabIndex = 7;
			this.gammaLabel.Text = "Gamma";
			this.gammaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.gammaLabel.Click += new System.EventHandler(this.OnLabelClick);
			// 
			// summaryLabel
			// 
			this.summaryLabel.AutoSize = true;
			this.summaryLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.summaryLabel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.summaryLabel.Location = new System.Drawing.Point(41, 3);
			this.summaryLabel.Name = "summaryLabel";
			this.summaryLabel.Size = new System.Drawing.Size(60, 38);
			this.summaryLabel.TabIndex = 8;
			this.summaryLabel.Text = "Summary";
			this.summaryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// iconPicture
			// 
			this.holdings.iconPicture.Dock = System.Windows.Forms.DockStyle.Fill;
			this.holdings.iconPicture.Image = ((System.Drawing.Image)(resources.GetObject("iconPicture.Image")));
			this.holdings.iconPicture.Location = new System.Drawing.Point(3, 6);
			this.holdings.iconPicture.Name = "iconPicture";
			this.holdings.iconPicture.Size = new System.Drawing.Size(32, 32);
			this.holdings.iconPicture.TabIndex = 9;
			this.holdings.iconPicture.TabStop = false;
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 60000;
			this.toolTip.InitialDelay = 500;
			this.toolTip.ReshowDelay = 100;
			// 
			// chartPanel
			// 
			this.chartPanel.CanvasColor = System.Drawing.Color.Empty;
			this.chartPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VisualStudio2012Light;
			this.chartPanel.Controls.Add(this.chart);
			this.chartPanel.Controls.Add(this.mainPanel);
			this.chartPanel.DisabledBackColor = System.Drawing.Color.Empty;
			this.chartPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chartPanel.Location = new System.Drawing.Point(0, 0);
			this.chartPanel.Name = "panelTop";
			this.chartPanel.Size = new System.Drawing.Size(867, 491);
			this.chartPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.chartPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.chartPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.chartPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.chartPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.chartPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.chartPanel.Style.GradientAngle = 90;
			this.chartPanel.TabIndex = 2;
			// 
			// ChartDashboardControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chartPanel);
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MinimumSize = new System.Drawing.Size(250, 100);
			this.Name = "Analysis";
			this.Size = new System.Drawing.Size(867, 491);
			((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
			this.mainPanel.ResumeLayout(false);
			this.layoutPanel.ResumeLayout(false);
			this.holdings.legendPanel.ResumeLayout(false);
			this.holdings.legendTable.ResumeLayout(false);
			this.holdings.legendTable.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.holdings.iconPicture)).EndInit();
			this.chartPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
