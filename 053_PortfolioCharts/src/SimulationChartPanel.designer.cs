namespace PortfolioCharts
{
	internal sealed partial class SimulationChartPanel : IxroLio.UI.AbstractPartControl
	{
		#region Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.chartPanel = new DevComponents.DotNetBar.PanelEx();
			this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.panel = new System.Windows.Forms.Panel();
			this.simulation.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
			this.simulation.sheetPanel = new System.Windows.Forms.Panel();
			this.layoutPanel = new beeUI.beeTableLayoutPanel();
			this.headerLabel = new System.Windows.Forms.Label();
			this.infoLabel = new System.Windows.Forms.Label();
			this.simulation.exportLabel = new System.Windows.Forms.Label();
			this.simulation.printLabel = new System.Windows.Forms.Label();
			this.valueLabel = new System.Windows.Forms.Label();
			this.totalLabel = new System.Windows.Forms.Label();
			this.simulation.bulkLabel = new System.Windows.Forms.Label();
			this.simulation.snapFocusLabel = new System.Windows.Forms.Label();
			this.simulation.strategyLabel = new System.Windows.Forms.Label();
			this.simulation.logoPicture = new System.Windows.Forms.PictureBox();
			this.simulation.toolTip = new System.Windows.Forms.ToolTip(this.components);
			System.Windows.Forms.DataVisualization.Charting.ChartArea ChartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.StripLine StripLine3 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			System.Windows.Forms.DataVisualization.Charting.StripLine StripLine4 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			System.Windows.Forms.DataVisualization.Charting.Legend Legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
			System.Windows.Forms.DataVisualization.Charting.Title Title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimulationChartPanel));
			this.chartPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
			this.panel.SuspendLayout();
			this.simulation.tableLayoutPanel.SuspendLayout();
			this.simulation.sheetPanel.SuspendLayout();
			this.layoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.simulation.logoPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// chartPanel
			// 
			this.chartPanel.CanvasColor = System.Drawing.Color.Empty;
			this.chartPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chartPanel.Controls.Add(this.chart);
			this.chartPanel.Controls.Add(this.panel);
			this.chartPanel.DisabledBackColor = System.Drawing.Color.Empty;
			this.chartPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chartPanel.Location = new System.Drawing.Point(0, 0);
			this.chartPanel.Name = "panelEx1";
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
			// chart
			// 
			this.chart.BackColor = System.Drawing.Color.FromArgb(31, 50, 56);
			this.chart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
			this.chart.BackSecondaryColor = HedgeSettingsForm.GetDefaultColor(835, 847);
			ChartArea1.AxisX.IsLabelAutoFit = false;
			ChartArea1.AxisX.IsStartedFromZero = false;
			ChartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			ChartArea1.AxisX.LabelStyle.ForeColor = AlignmentHelper.CreateColor('\u00DE', '\u00E7');
			ChartArea1.AxisX.LineColor = System.Drawing.Color.LightGray;
			ChartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
			ChartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			ChartArea1.AxisX.MajorTickMark.LineColor = AlignmentHelper.CreateColor('\u0329', '\u0310');
			StripLine3.BackColor = System.Drawing.Color.DimGray;
			StripLine3.BorderColor = RateRow.ResolveColor(956, 945);
			StripLine3.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			StripLine3.ForeColor = RateRow.ResolveColor(543, 530);
			ChartArea1.AxisX.StripLines.Add(StripLine3);
			ChartArea1.AxisX.TitleFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			ChartArea1.AxisX.TitleForeColor = AlignmentHelper.CreateColor('\u024D', '\u0274');
			ChartArea1.AxisY.IsLabelAutoFit = false;
			ChartArea1.AxisY.IsStartedFromZero = false;
			ChartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			ChartArea1.AxisY.LabelStyle.ForeColor = AlignmentHelper.CreateColor('\u0280', '\u02B9');
			ChartArea1.AxisY.LineColor = System.Drawing.Color.LightGray;
			ChartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
			ChartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			ChartArea1.AxisY.MajorTickMark.LineColor = AlignmentHelper.CreateColor('\u001A', '#');
			StripLine4.BackColor = AlignmentHelper.CreateColor('\u0361', '\u0358');
			StripLine4.BorderColor = AlignmentHelper.CreateColor('\\', 'e');
			ChartArea1.AxisY.StripLines.Add(StripLine4);
			ChartArea1.AxisY.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
			ChartArea1.AxisY.TitleFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			ChartArea1.AxisY.TitleForeColor = AlignmentHelper.CreateColor('\u001C', '%');
			ChartArea1.BackColor = System.Drawing.Color.Transparent;
			ChartArea1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
			ChartArea1.BackSecondaryColor = ColorSettingsControl.GetNamedColor(127, 'r');
			ChartArea1.Name = "Default";
			this.chart.ChartAreas.Add(ChartArea1);
			this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
			Legend2.Alignment = System.Drawing.StringAlignment.Center;
			Legend2.BackColor = ColorSettingsControl.GetNamedColor(150, '\u009B');
			Legend2.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
			Legend2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			Legend2.ForeColor = AlignmentHelper.CreateColor('"', '\u001B');
			Legend2.IsTextAutoFit = false;
			Legend2.Name = "Legend1";
			this.chart.Legends.Add(Legend2);
			this.chart.Location = new System.Drawing.Point(120, 0);
			this.chart.Name = "ctlGraphic";
			this.chart.Size = new System.Drawing.Size(747, 491);
			this.chart.TabIndex = 0;
			this.chart.Text = "Payoff";
			Title1.Alignment = System.Drawing.ContentAlignment.BottomLeft;
			Title1.DockedToChartArea = "Default";
			Title1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
			Title1.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			Title1.ForeColor = System.Drawing.SystemColors.Highlight;
			Title1.Name = "Titolo";
			this.chart.Titles.Add(Title1);
			// 
			// panel
			// 
			this.panel.AutoScroll = true;
			this.panel.Controls.Add(this.simulation.tableLayoutPanel);
			this.panel.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel.Location = new System.Drawing.Point(0, 0);
			this.panel.MinimumSize = new System.Drawing.Size(0, 312);
			this.panel.Name = "panelCtl";
			this.panel.Size = new System.Drawing.Size(120, 491);
			this.panel.TabIndex = 1;
			this.panel.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintBackground);
			// 
			// tableLayoutPanel1
			// 
			this.simulation.tableLayoutPanel.BackColor = ColorSettingsControl.GetNamedColor(55, ':');
			this.simulation.tableLayoutPanel.ColumnCount = 2;
			this.simulation.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
			this.simulation.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.simulation.tableLayoutPanel.Controls.Add(this.simulation.sheetPanel, 1, 1);
			this.simulation.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.simulation.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.simulation.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.simulation.tableLayoutPanel.Name = "c2aTableLayoutPanel";
			this.simulation.tableLayoutPanel.RowCount = 3;
			this.simulation.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.simulation.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 312F));
			this.simulation.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.simulation.tableLayoutPanel.Size = new System.Drawing.Size(120, 491);
			this.simulation.tableLayoutPanel.TabIndex = 1;
			// 
			// sheetPanel
			// 
			this.simulation.sheetPanel.BackColor = ColorSettingsControl.GetNamedColor(462, '\u01C3');
			this.simulation.sheetPanel.Controls.Add(this.layoutPanel);
			this.simulation.sheetPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.simulation.sheetPanel.Location = new System.Drawing.Point(16, 89);
			this.simulation.sheetPanel.Margin = new System.Windows.Forms.Padding(0);
			this.simulation.sheetPanel.Name = "panelSheet";
			this.simulation.sheetPanel.Size = new System.Drawing.Size(104, 312);
			this.simulation.sheetPanel.TabIndex = 0;
			this.simulation.sheetPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintBorder);
			// 
			// tableLayoutPanel2
			// 
			this.layoutPanel.BackColor = ColorSettingsControl.GetNamedColor(802, '\u032F');
			this.layoutPanel.ColumnCount = 2;
			this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
			this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.layoutPanel.Controls.Add(this.infoLabel, 0, 6);
			this.layoutPanel.Controls.Add(this.simulation.exportLabel, 0, 7);
			this.layoutPanel.Controls.Add(this.simulation.printLabel, 0, 8);
			this.layoutPanel.Controls.Add(this.valueLabel, 0, 10);
			this.layoutPanel.Controls.Add(this.totalLabel, 0, 11);
			this.layoutPanel.Controls.Add(this.simulation.bulkLabel, 0, 12);
			this.layoutPanel.Controls.Add(this.simulation.snapFocusLabel, 0, 3);
			this.layoutPanel.Controls.Add(this.simulation.strategyLabel, 0, 4);
			this.layoutPanel.Controls.Add(this.headerLabel, 1, 1);
			this.layoutPanel.Controls.Add(this.simulation.logoPicture, 0, 1);
			this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutPanel.Location = new System.Drawing.Point(0, 0);
			this.layoutPanel.Name = "tableLayoutPanel2";
			this.layoutPanel.RowCount = 14;
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.layoutPanel.Size = new System.Drawing.Size(104, 312);
			this.layoutPanel.TabIndex = 0;
			// 
			// headerLabel
			// 
			this.headerLabel.AutoSize = true;
			this.headerLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.headerLabel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.headerLabel.Location = new System.Drawing.Point(41, 3);
			this.headerLabel.Name = "labPayoff";
			this.headerLabel.Size = new System.Drawing.Size(60, 38);
			this.headerLabel.TabIndex = 8;
			this.headerLabel.Text = "Payoff";
			this.headerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labReset
			// 
			this.infoLabel.AutoSize = true;
			this.infoLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.layoutPanel.SetColumnSpan(this.infoLabel, 2);
			this.infoLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.infoLabel.Location = new System.Drawing.Point(3, 133);
			this.infoLabel.Name = "labReset";
			this.infoLabel.Size = new System.Drawing.Size(98, 26);
			this.infoLabel.TabIndex = 0;
			this.infoLabel.Text = "Reset";
			this.infoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.infoLabel.Click += new System.EventHandler(this.HandleLabelEvent);
			// 
			// labExport
			// 
			this.simulation.exportLabel.AutoSize = true;
			this.simulation.exportLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.layoutPanel.SetColumnSpan(this.simulation.exportLabel, 2);
			this.simulation.exportLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.simulation.exportLabel.Location = new System.Drawing.Point(3, 159);
			this.simulation.exportLabel.Name = "labExport";
			this.simulation.exportLabel.Size = new System.Drawing.Size(98, 26);
			this.simulation.exportLabel.TabIndex = 1;
			this.simulation.exportLabel.Text = "Export";
			this.simulation.exportLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.simulation.exportLabel.Click += new System.EventHandler(this.HandleLabelEvent);
			// 
			// labPrint
			// 
			this.simulation.printLabel.AutoSize = true;
			this.simulation.printLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.layoutPanel.SetColumnSpan(this.simulation.printLabel, 2);
			this.simulation.printLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.simulation.printLabel.Location = new System.Drawing.Point(3, 185);
			this.simulation.printLabel.Name = "labPrint";
			this.simulation.printLabel.Size = new System.Drawing.Size(98, 26);
			this.simulation.printLabel.TabIndex = 2;
			this.simulation.printLabel.Text = "Print";
			this.simulation.printLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.simulation.printLabel.Click += new System.EventHandler(this.HandleLabelEvent);
			// 
			// labSetup
			// 
			this.valueLabel.AutoSize = true;
			this.valueLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.layoutPanel.SetColumnSpan(this.valueLabel, 2);
			this.valueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.valueLabel.Location = new System.Drawing.Point(3, 231);
			this.valueLabel.Name = "labSetup";
			this.valueLabel.Size = new System.Drawing.Size(98, 26);
			this.valueLabel.TabIndex = 3;
			this.valueLabel.Text = "Setup";
			this.valueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.valueLabel.Click += new System.EventHandler(this.HandleLabelEvent);
			// 
			// labInput
			// 
			this.totalLabel.AutoSize = true;
			this.totalLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.layoutPanel.SetColumnSpan(this.totalLabel, 2);
			this.totalLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.totalLabel.Location = new System.Drawing.Point(3, 257);
			this.totalLabel.Name = "labInput";
			this.totalLabel.Size = new System.Drawing.Size(98, 26);
			this.totalLabel.TabIndex = 4;
			this.totalLabel.Text = "Input";
			this.totalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.totalLabel.Click += new System.EventHandler(this.HandleLabelEvent);
			// 
			// labBulk
			// 
			this.simulation.bulkLabel.AutoSize = true;
			this.simulation.bulkLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.layoutPanel.SetColumnSpan(this.simulation.bulkLabel, 2);
			this.simulation.bulkLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.simulation.bulkLabel.Location = new System.Drawing.Point(3, 283);
			this.simulation.bulkLabel.Name = "labBulk";
			this.simulation.bulkLabel.Size = new System.Drawing.Size(98, 26);
			this.simulation.bulkLabel.TabIndex = 5;
			this.simulation.bulkLabel.Text = "Bulk update underlying";
			this.simulation.bulkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.simulation.bulkLabel.Click += new System.EventHandler(this.HandleLabelEvent);
			// 
			// labSnapFocus
			// 
			this.simulation.snapFocusLabel.AutoSize = true;
			this.simulation.snapFocusLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.layoutPanel.SetColumnSpan(this.simulation.snapFocusLabel, 2);
			this.simulation.snapFocusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.simulation.snapFocusLabel.Location = new System.Drawing.Point(3, 61);
			this.simulation.snapFocusLabel.Name = "labSnapFocus";
			this.simulation.snapFocusLabel.Size = new System.Drawing.Size(98, 26);
			this.simulation.snapFocusLabel.TabIndex = 6;
			this.simulation.snapFocusLabel.Text = "Snap Focus";
			this.simulation.snapFocusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.simulation.snapFocusLabel.Click += new System.EventHandler(this.HandleLabelEvent);
			// 
			// labStrategy
			// 
			this.simulation.strategyLabel.AutoSize = true;
			this.simulation.strategyLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.layoutPanel.SetColumnSpan(this.simulation.strategyLabel, 2);
			this.simulation.strategyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.simulation.strategyLabel.Location = new System.Drawing.Point(3, 87);
			this.simulation.strategyLabel.Name = "labStrategy";
			this.simulation.strategyLabel.Size = new System.Drawing.Size(98, 26);
			this.simulation.strategyLabel.TabIndex = 7;
			this.simulation.strategyLabel.Text = "Strategy";
			this.simulation.strategyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.simulation.strategyLabel.Click += new System.EventHandler(this.HandleLabelEvent);
			// 
			// picLogo
			// 
			this.simulation.logoPicture.Dock = System.Windows.Forms.DockStyle.Fill;
			this.simulation.logoPicture.Image = ((System.Drawing.Image)(resources.GetObject("picLogo.Image")));
			this.simulation.logoPicture.Location = new System.Drawing.Point(3, 6);
			this.simulation.logoPicture.Name = "picLogo";
			this.simulation.logoPicture.Size = new System.Drawing.Size(32, 32);
			this.simulation.logoPicture.TabIndex = 9;
			this.simulation.logoPicture.TabStop = false;
			// 
			// tIP
			// 
			this.simulation.toolTip.AutoPopDelay = 60000;
			this.simulation.toolTip.InitialDelay = 500;
			this.simulation.toolTip.ReshowDelay = 100;
			// 
			// ctlSummary
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chartPanel);
			this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MinimumSize = new System.Drawing.Size(250, 100);
			this.Name = "ctlSummary";
			this.Size = new System.Drawing.Size(867, 491);
			this.chartPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
			this.panel.ResumeLayout(false);
			this.simulation.tableLayoutPanel.ResumeLayout(false);
			this.simulation.sheetPanel.ResumeLayout(false);
			this.layoutPanel.ResumeLayout(false);
			this.layoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.simulation.logoPicture)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
