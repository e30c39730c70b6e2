using IxroLio.UI;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using System;
using System.Resources;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
		internal sealed partial class PortfolioChartControl2 : AbstractPartControl
		{

		#region Component Designer generated code
		/// <summary>
		/// Initialize the component.
		/// </summary>
		private new void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.StripLine stripLine1 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			System.Windows.Forms.DataVisualization.Charting.StripLine stripLine2 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			System.Windows.Forms.DataVisualization.Charting.StripLine stripLine3 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
			System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
			System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
			System.Windows.Forms.DataVisualization.Charting.Title title3 = new System.Windows.Forms.DataVisualization.Charting.Title();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortfolioChartControl2));
			this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.chartState.periodMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.chartState.periodMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.chartState.periodMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.dailyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.itemUnit30 = new System.Windows.Forms.ToolStripMenuItem();
			this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.chartState.periodMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.chartState.periodMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.chartState.periodMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
			this.customMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.chartState.periodSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.chartState.optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.chartState.refreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.printMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.chartState.labelsPanel = new System.Windows.Forms.Panel();
			this.chartState.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
			this.chartState.label = new System.Windows.Forms.Label();
			this.captionLabel = new System.Windows.Forms.Label();
			this.chartState.label1 = new System.Windows.Forms.Label();
			this.subtitleLabel = new System.Windows.Forms.Label();
			this.titleLabel = new System.Windows.Forms.Label();
			this.layoutPanel = new beeUI.beeTableLayoutPanel();
			this.chartState.label2 = new System.Windows.Forms.Label();
			this.chartState.label3 = new System.Windows.Forms.Label();
			this.chartState.label4 = new System.Windows.Forms.Label();
			this.chartState.label5 = new System.Windows.Forms.Label();
			this.statusLabel = new System.Windows.Forms.Label();
			this.chartState.label6 = new System.Windows.Forms.Label();
			this.refreshTimer = new System.Windows.Forms.Timer(this.components);
			this.chartState.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.chartState.panelGreeks = new DevComponents.DotNetBar.PanelEx();
			this.chartState.nrsRange = new Nevron.UI.WinForm.Controls.NHRangeSlider();
			((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
			this.contextMenu.SuspendLayout();
			this.chartState.labelsPanel.SuspendLayout();
			this.chartState.tableLayoutPanel.SuspendLayout();
			this.layoutPanel.SuspendLayout();
			this.chartState.panelGreeks.SuspendLayout();
			this.SuspendLayout();
			// 
			// chart
			// 
			this.chart.BackColor = ControlExtensions.GetBackColor(31, 50, 56, 113, 109);
			this.chart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
			this.chart.BackSecondaryColor = ChartStripLineStyles.GetSecondaryColor(193, '·');
			chartArea1.AxisX.IsLabelAutoFit = false;
			chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisX.LabelStyle.ForeColor = SecurityBuilder.PickColor(518, 629);
			chartArea1.AxisX.LineColor = SecurityBuilder.PickColor(206, 189);
			chartArea1.AxisX.MajorGrid.LineColor = AlignmentHelper.GetLineColor('Ň', 379);
			chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea1.AxisX.MajorTickMark.LineColor = SecurityBuilder.PickColor(128, 243);
			stripLine1.BackColor = SecurityBuilder.PickColor(669, 750);
			stripLine1.BorderColor = SecurityBuilder.PickColor(844, 831);
			stripLine1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			stripLine1.ForeColor = SecurityBuilder.PickColor(728, 683);
			chartArea1.AxisX.StripLines.Add(stripLine1);
			chartArea1.AxisX.TitleFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisX.TitleForeColor = SecurityBuilder.PickColor(45, 94);
			chartArea1.AxisY.IsLabelAutoFit = false;
			chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisY.LabelStyle.ForeColor = SecurityBuilder.PickColor(918, 997);
			chartArea1.AxisY.LineColor = SecurityBuilder.PickColor(10, 121);
			chartArea1.AxisY.MajorGrid.LineColor = AlignmentHelper.GetLineColor('\u0016', 42);
			chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea1.AxisY.MajorTickMark.LineColor = SecurityBuilder.PickColor(565, 582);
			stripLine2.BackColor = SecurityBuilder.PickColor(1007, 924);
			stripLine2.BorderColor = SecurityBuilder.PickColor(435, 448);
			stripLine2.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea1.AxisY.StripLines.Add(stripLine2);
			chartArea1.AxisY.TitleFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisY.TitleForeColor = SecurityBuilder.PickColor(662, 741);
			chartArea1.AxisY2.IsLabelAutoFit = false;
			chartArea1.AxisY2.LabelStyle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisY2.LabelStyle.ForeColor = SecurityBuilder.PickColor(825, 842);
			chartArea1.AxisY2.LineColor = SecurityBuilder.PickColor(183, 196);
			chartArea1.AxisY2.MajorGrid.LineColor = AlignmentHelper.GetLineColor('Ø', 228);
			chartArea1.AxisY2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea1.AxisY2.MajorTickMark.LineColor = SecurityBuilder.PickColor(858, 809);
			stripLine3.BackColor = SecurityBuilder.PickColor(349, 302);
			stripLine3.BorderColor = SecurityBuilder.PickColor(594, 545);
			chartArea1.AxisY2.StripLines.Add(stripLine3);
			chartArea1.AxisY2.TitleFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisY2.TitleForeColor = SecurityBuilder.PickColor(410, 489);
			chartArea1.BackColor = PortfolioCorrelationPanel.MakeColor(710, 709);
			chartArea1.BackSecondaryColor = PortfolioCorrelationPanel.MakeColor(253, 254);
			chartArea1.Name = "ChartArea1";
			this.chart.ChartAreas.Add(chartArea1);
			this.chart.ContextMenuStrip = this.contextMenu;
			resources.ApplyResources(this.chart, "chart");
			legend1.Alignment = System.Drawing.StringAlignment.Center;
			legend1.BackColor = PortfolioCorrelationPanel.MakeColor(311, 308);
			legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
			legend1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			legend1.ForeColor = SecurityBuilder.PickColor(1007, 924);
			legend1.IsTextAutoFit = false;
			legend1.Name = "Default";
			legend1.TextWrapThreshold = 50;
			this.chart.Legends.Add(legend1);
			this.chart.Name = "chart";
			series1.ChartArea = "ChartArea1";
			series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			series1.Legend = "Default";
			series1.Name = "Series1";
			this.chart.Series.Add(series1);
			title1.Alignment = System.Drawing.ContentAlignment.BottomLeft;
			title1.DockedToChartArea = "ChartArea1";
			title1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
			title1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			title1.ForeColor = SecurityBuilder.PickColor(686, 733);
			title1.Name = "Title1";
			title1.Text = "Title";
			title2.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			title2.DockedToChartArea = "ChartArea1";
			title2.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			title2.ForeColor = System.Drawing.Color.FromArgb(32, 255, 255, 255);
			title2.Name = "Title2";
			title2.Text = "Title";
			title3.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			title3.DockedToChartArea = "ChartArea1";
			title3.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			title3.ForeColor = System.Drawing.Color.FromArgb(32, 255, 255, 255);
			title3.Name = "Title3";
			title3.Text = "Title";
			this.chart.Titles.Add(title1);
			this.chart.Titles.Add(title2);
			this.chart.Titles.Add(title3);
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chartState.periodMenuItem1,
            this.chartState.periodMenuItem2,
            this.chartState.periodMenuItem3,
            this.dailyMenuItem,
            this.itemUnit30,
            this.copyMenuItem,
            this.chartState.periodMenuItem4,
            this.chartState.periodMenuItem5,
            this.chartState.periodMenuItem6,
            this.customMenuItem,
            this.chartState.periodSeparator,
            this.chartState.optionsMenuItem,
            this.exportMenuItem,
            this.menuSeparator,
            this.chartState.refreshMenuItem,
            this.printMenuItem});
			this.contextMenu.Name = "conSettings";
			resources.ApplyResources(this.contextMenu, "conSettings");
			this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OnMenuOpening);
			// 
			// periodMenuItem1
			// 
			this.chartState.periodMenuItem1.Name = "periodMenuItem1";
			resources.ApplyResources(this.chartState.periodMenuItem1, "periodMenuItem1");
			this.chartState.periodMenuItem1.Click += new System.EventHandler(this.OnPeriodicityChecked);
			// 
			// periodMenuItem2
			// 
			this.chartState.periodMenuItem2.Name = "periodMenuItem2";
			resources.ApplyResources(this.chartState.periodMenuItem2, "periodMenuItem2");
			this.chartState.periodMenuItem2.Click += new System.EventHandler(this.OnPeriodicityChecked);
			// 
			// periodMenuItem3
			// 
			this.chartState.periodMenuItem3.Name = "periodMenuItem3";
			resources.ApplyResources(this.chartState.periodMenuItem3, "periodMenuItem3");
			this.chartState.periodMenuItem3.Click += new System.EventHandler(this.OnPeriodicityChecked);
			// 
			// dailyMenuItem
			// 
			this.dailyMenuItem.Name = "dailyMenuItem";
			resources.ApplyResources(this.dailyMenuItem, "dailyMenuItem");
			this.dailyMenuItem.Click += new System.EventHandler(this.OnPeriodicityChecked);
			// 
			// itemUnit30
			// 
			this.itemUnit30.Name = "itemUnit30";
			resources.ApplyResources(this.itemUnit30, "itemUnit30");
			this.itemUnit30.Click += new System.EventHandler(this.OnPeriodicityChecked);
			// 
			// copyMenuItem
			// 
			this.copyMenuItem.Name = "copyMenuItem";
			resources.ApplyResources(this.copyMenuItem, "copyMenuItem");
			this.copyMenuItem.Click += new System.EventHandler(this.OnPeriodicityChecked);
			// 
			// periodMenuItem4
			// 
			this.chartState.periodMenuItem4.Name = "periodMenuItem4";
			resources.ApplyResources(this.chartState.periodMenuItem4, "periodMenuItem4");
			this.chartState.periodMenuItem4.Click += new System.EventHandler(this.OnPeriodicityChecked);
			// 
			// periodMenuItem5
			// 
			this.chartState.periodMenuItem5.Name = "periodMenuItem5";
			resources.ApplyResources(this.chartState.periodMenuItem5, "periodMenuItem5");
			this.chartState.periodMenuItem5.Click += new System.EventHandler(this.OnPeriodicityChecked);
			// 
			// periodMenuItem6
			// 
			this.chartState.periodMenuItem6.Name = "periodMenuItem6";
			resources.ApplyResources(this.chartState.periodMenuItem6, "periodMenuItem6");
			this.chartState.periodMenuItem6.Click += new System.EventHandler(this.OnPeriodicityChecked);
			// 
			// customMenuItem
			// 
			this.customMenuItem.Name = "customMenuItem";
			resources.ApplyResources(this.customMenuItem, "customMenuItem");
			this.customMenuItem.Click += new System.EventHandler(this.OnPeriodicityChecked);
			// 
			// periodSeparator
			// 
			this.chartState.periodSeparator.Name = "periodSeparator";
			resources.ApplyResources(this.chartState.periodSeparator, "periodSeparator");
			// 
			// optionsMenuItem
			// 
			this.chartState.optionsMenuItem.Name = "optionsMenuItem";
			resources.ApplyResources(this.chartState.optionsMenuItem, "optionsMenuItem");
			// 
			// exportMenuItem
			// 
			this.exportMenuItem.Name = "exportMenuItem";
			resources.ApplyResources(this.exportMenuItem, "exportMenuItem");
			// 
			// menuSeparator
			// 
			this.menuSeparator.Name = "menuSeparator";
			resources.ApplyResources(this.menuSeparator, "menuSeparator");
			// 
			// refreshMenuItem
			// 
			this.chartState.refreshMenuItem.Name = "refreshMenuItem";
			resources.ApplyResources(this.chartState.refreshMenuItem, "refreshMenuItem");
			this.chartState.refreshMenuItem.Click += new System.EventHandler(this.OnRefreshClicked);
			// 
			// printMenuItem
			// 
			this.printMenuItem.Name = "printMenuItem";
			resources.ApplyResources(this.printMenuItem, "printMenuItem");
			this.printMenuItem.Click += new System.EventHandler(this.OnDataReloaded);
			// 
			// labelsPanel
			// 
			this.chartState.labelsPanel.Controls.Add(this.chartState.tableLayoutPanel);
			this.chartState.labelsPanel.Controls.Add(this.layoutPanel);
			resources.ApplyResources(this.chartState.labelsPanel, "labelsPanel");
			this.chartState.labelsPanel.Name = "labelsPanel";
			// 
			// tableLayoutPanel
			// 
			this.chartState.tableLayoutPanel.BackColor = PortfolioCorrelationPanel.MakeColor(142, 141);
			resources.ApplyResources(this.chartState.tableLayoutPanel, "tableLayoutPanel");
			this.chartState.tableLayoutPanel.Controls.Add(this.chartState.label, 0, 0);
			this.chartState.tableLayoutPanel.Controls.Add(this.captionLabel, 1, 0);
			this.chartState.tableLayoutPanel.Controls.Add(this.chartState.label1, 2, 0);
			this.chartState.tableLayoutPanel.Controls.Add(this.subtitleLabel, 3, 0);
			this.chartState.tableLayoutPanel.Controls.Add(this.titleLabel, 4, 0);
			this.chartState.tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// label
			// 
			resources.ApplyResources(this.chartState.label, "label");
			this.chartState.label.Cursor = System.Windows.Forms.Cursors.Hand;
			this.chartState.label.Name = "label";
			this.chartState.label.Click += new System.EventHandler(this.OnCaptionLoaded);
			// 
			// captionLabel
			// 
			resources.ApplyResources(this.captionLabel, "captionLabel");
			this.captionLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.captionLabel.Name = "captionLabel";
			this.captionLabel.Click += new System.EventHandler(this.OnCaptionLoaded);
			// 
			// label1
			// 
			resources.ApplyResources(this.chartState.label1, "label1");
			this.chartState.label1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.chartState.label1.Name = "label1";
			this.chartState.label1.Click += new System.EventHandler(this.OnCaptionLoaded);
			// 
			// subtitleLabel
			// 
			resources.ApplyResources(this.subtitleLabel, "subtitleLabel");
			this.subtitleLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.subtitleLabel.Name = "subtitleLabel";
			this.subtitleLabel.Click += new System.EventHandler(this.OnCaptionLoaded);
			// 
			// titleLabel
			// 
			resources.ApplyResources(this.titleLabel, "titleLabel");
			this.titleLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Click += new System.EventHandler(this.OnCaptionLoaded);
			// 
			// layoutPanel
			// 
			this.layoutPanel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.layoutPanel, "layoutPanel");
			this.layoutPanel.Controls.Add(this.chartState.label2, 0, 1);
			this.layoutPanel.Controls.Add(this.chartState.label3, 1, 1);
			this.layoutPanel.Controls.Add(this.chartState.label4, 2, 1);
			this.layoutPanel.Controls.Add(this.chartState.label5, 3, 1);
			this.layoutPanel.Controls.Add(this.statusLabel, 4, 1);
			this.layoutPanel.Controls.Add(this.chartState.label6, 5, 1);
			this.layoutPanel.Name = "layoutPanel";
			// 
			// label2
			// 
			resources.ApplyResources(this.chartState.label2, "label2");
			this.chartState.label2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.chartState.label2.Name = "label2";
			this.chartState.label2.Click += new System.EventHandler(this.OnCaptionLoaded);
			// 
			// label3
			// 
			resources.ApplyResources(this.chartState.label3, "label3");
			this.chartState.label3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.chartState.label3.Name = "label3";
			this.chartState.label3.Click += new System.EventHandler(this.OnCaptionLoaded);
			// 
			// label4
			// 
			resources.ApplyResources(this.chartState.label4, "label4");
			this.chartState.label4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.chartState.label4.Name = "label4";
			this.chartState.label4.Click += new System.EventHandler(this.OnCaptionLoaded);
			// 
			// label5
			// 
			resources.ApplyResources(this.chartState.label5, "label5");
			this.chartState.label5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.chartState.label5.Name = "label5";
			this.chartState.label5.Click += new System.EventHandler(this.OnCaptionLoaded);
			// 
			// statusLabel
			// 
			resources.ApplyResources(this.statusLabel, "statusLabel");
			this.statusLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Click += new System.EventHandler(this.OnCaptionLoaded);
			// 
			// label6
			// 
			resources.ApplyResources(this.chartState.label6, "label6");
			this.chartState.label6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.chartState.label6.Name = "label6";
			this.chartState.label6.Click += new System.EventHandler(this.OnCaptionLoaded);
			// 
			// refreshTimer
			// 
			this.refreshTimer.Enabled = true;
			this.refreshTimer.Tick += new System.EventHandler(this.OnRefreshTick);
			// 
			// saveFileDialog1
			// 
			this.chartState.saveFileDialog1.DefaultExt = "png";
			resources.ApplyResources(this.chartState.saveFileDialog1, "saveFileDialog1");
			this.chartState.saveFileDialog1.SupportMultiDottedExtensions = true;
			// 
			// panelGreeks
			// 
			this.chartState.panelGreeks.CanvasColor = System.Drawing.Color.Empty;
			this.chartState.panelGreeks.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chartState.panelGreeks.Controls.Add(this.chart);
			this.chartState.panelGreeks.Controls.Add(this.chartState.labelsPanel);
			this.chartState.panelGreeks.Controls.Add(this.chartState.nrsRange);
			this.chartState.panelGreeks.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.chartState.panelGreeks, "panelGreeks");
			this.chartState.panelGreeks.Name = "panelGreeks";
			this.chartState.panelGreeks.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.chartState.panelGreeks.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.chartState.panelGreeks.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.chartState.panelGreeks.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.chartState.panelGreeks.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.chartState.panelGreeks.Style.GradientAngle = 90;
			// 
			// nrsRange
			// 
			resources.ApplyResources(this.chartState.nrsRange, "nrsRange");
			this.chartState.nrsRange.LargeChange = 10D;
			this.chartState.nrsRange.Maximum = 100D;
			this.chartState.nrsRange.Minimum = 0D;
			this.chartState.nrsRange.Name = "nrsRange";
			this.chartState.nrsRange.Range = ((Nevron.GraphicsCore.NRange1DD)(resources.GetObject("nrsRange.Range")));
			this.chartState.nrsRange.SmallChange = 1D;
			this.chartState.nrsRange.Value = 0D;
			this.chartState.nrsRange.RangeChanged += new Nevron.UI.WinForm.Controls.RangeSliderEventHandler(this.UpdateChartAxes);
			// 
			// FrmPortfolio
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chartState.panelGreeks);
			this.Name = "FrmPortfolio";
			((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
			this.contextMenu.ResumeLayout(false);
			this.chartState.labelsPanel.ResumeLayout(false);
			this.chartState.tableLayoutPanel.ResumeLayout(false);
			this.chartState.tableLayoutPanel.PerformLayout();
			this.layoutPanel.ResumeLayout(false);
			this.layoutPanel.PerformLayout();
			this.chartState.panelGreeks.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
