/*
 * Builds the control's UI: a row of labels over a chart whose two line series use the secondary Y
 * axis, plus a context menu wired to handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlCombinedPayoff : AbstractPartControl
    {
		/// <summary>
		/// Layout is suspended and the chart's BeginInit is called before any setting, then all are
		/// resumed at the end so the settings take effect together.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlCombinedPayoff));
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.StripLine stripLine = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			System.Windows.Forms.DataVisualization.Charting.StripLine stripLine2 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			System.Windows.Forms.DataVisualization.Charting.Legend legend = new System.Windows.Forms.DataVisualization.Charting.Legend();
			System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
			System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
			System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem2 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
			System.Windows.Forms.DataVisualization.Charting.Series series = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Title title = new System.Windows.Forms.DataVisualization.Charting.Title();
			System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
			System.Windows.Forms.DataVisualization.Charting.Title title3 = new System.Windows.Forms.DataVisualization.Charting.Title();
			this.bottomPanel = new System.Windows.Forms.Panel();
			this.chartView.LayoutPanel = new beeUI.beeTableLayoutPanel();
			this.headerLabel = new System.Windows.Forms.Label();
			this.chartView.TitleLabel = new System.Windows.Forms.Label();
			this.chartView.ValueLabel = new System.Windows.Forms.Label();
			this.chartView.MinLabel = new System.Windows.Forms.Label();
			this.chartView.MaxLabel = new System.Windows.Forms.Label();
			this.leftLabel = new System.Windows.Forms.Label();
			this.chartView.RiskChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.settingsPanel = new DevComponents.DotNetBar.PanelEx();
			this.chartContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.chartView.ShowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.chartView.ShowSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.chartView.HideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.chartView.HideSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.resetZoomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bottomPanel.SuspendLayout();
			this.chartView.LayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chartView.RiskChart)).BeginInit();
			this.settingsPanel.SuspendLayout();
			this.chartContextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.bottomPanel.BackColor = Support.ColorSettingsControl.ResolveColor('P', 27);
			this.bottomPanel.Controls.Add(this.chartView.LayoutPanel);
			resources.ApplyResources(this.bottomPanel, "pnlMain");
			this.bottomPanel.Name = "pnlMain";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.chartView.LayoutPanel, "tableLayoutPanel1");
			this.chartView.LayoutPanel.Controls.Add(this.headerLabel, 1, 0);
			this.chartView.LayoutPanel.Controls.Add(this.chartView.TitleLabel, 3, 0);
			this.chartView.LayoutPanel.Controls.Add(this.chartView.ValueLabel, 5, 0);
			this.chartView.LayoutPanel.Controls.Add(this.chartView.MinLabel, 2, 0);
			this.chartView.LayoutPanel.Controls.Add(this.chartView.MaxLabel, 4, 0);
			this.chartView.LayoutPanel.Controls.Add(this.leftLabel, 6, 0);
			this.chartView.LayoutPanel.Name = "tableLayoutPanel1";
			// 
			// headerLabel
			// 
			resources.ApplyResources(this.headerLabel, ctlChartsCompound.DecodeStringTable(null, 4, 4L, 925477993));
			this.headerLabel.ForeColor = ctlChartsCompound.GetLookupColor('\u01CF', '\u0181');
			this.headerLabel.Name = ctlChartsCompound.DecodeStringTable(null, 1, 11L, 925477996);
			// 
			// lblDate
			// 
			resources.ApplyResources(this.chartView.TitleLabel, "lblDate");
			this.chartView.TitleLabel.ForeColor = ctlChartsCompound.GetLookupColor('\u0239', '\u0277');
			this.chartView.TitleLabel.Name = "lblDate";
			// 
			// lblSpotPrice
			// 
			resources.ApplyResources(this.chartView.ValueLabel, "lblSpotPrice");
			this.chartView.ValueLabel.ForeColor = ctlChartsCompound.GetLookupColor('\u00A7', '\u00E9');
			this.chartView.ValueLabel.Name = "lblSpotPrice";
			// 
			// lblDistanceFromSpot
			// 
			resources.ApplyResources(this.chartView.MinLabel, "lblDistanceFromSpot");
			this.chartView.MinLabel.ForeColor = ctlChartsCompound.GetLookupColor('U', '\u001B');
			this.chartView.MinLabel.Name = "lblDistanceFromSpot";
			// 
			// lblVWAP
			// 
			resources.ApplyResources(this.chartView.MaxLabel, "lblVWAP");
			this.chartView.MaxLabel.ForeColor = ctlChartsCompound.GetLookupColor('\u02F7', '\u02B9');
			this.chartView.MaxLabel.Name = "lblVWAP";
			// 
			// leftLabel
			// 
			resources.ApplyResources(this.leftLabel, ctlXHistoryRiskReward.DecodeString(2, 6, 1851094384));
			this.leftLabel.ForeColor = ctlChartsCompound.GetLookupColor('\u01AA', '\u01E4');
			this.leftLabel.Name = ctlXHistoryRiskReward.DecodeString(7, 5, 1851094387);
			// 
			// chartData
			// 
			this.chartView.RiskChart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(50)))), ((int)(((byte)(56)))));
			this.chartView.RiskChart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
			this.chartView.RiskChart.BackSecondaryColor = Support.ColorSettingsControl.ResolveColor('\u0233', 632);
			chartArea.AxisX.IsMarginVisible = false;
			chartArea.AxisX.IsStartedFromZero = false;
			chartArea.AxisX.LabelStyle.Font = new System.Drawing.Font("Arial Narrow", 9F);
			chartArea.AxisX.LabelStyle.ForeColor = ctlChartsCompound.GetLookupColor('\u01B4', '\u01FA');
			chartArea.AxisX.LabelStyle.Format = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200481, 1);
			chartArea.AxisX.LineColor = ctlChartsCompound.GetLookupColor('\u0306', '\u0348');
			chartArea.AxisX.MajorGrid.LineColor = Support.ColorSettingsControl.ResolveSeriesColor(308, 299);
			chartArea.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea.AxisX.MajorTickMark.LineColor = ctlChartsCompound.GetLookupColor('\u020F', '\u0241');
			stripLine.BackColor = Support.ColorSettingsControl.ResolveSeriesColor(640, 670);
			stripLine.BorderColor = Support.ColorSettingsControl.ResolveSeriesColor(48, 46);
			stripLine.BorderWidth = 2;
			stripLine.ForeColor = Support.ColorSettingsControl.ResolveSeriesColor(678, 696);
			chartArea.AxisX.StripLines.Add(stripLine);
			chartArea.AxisX.Title = "Time";
			chartArea.AxisX.TitleFont = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Bold);
			chartArea.AxisX.TitleForeColor = ctlChartsCompound.GetLookupColor('\u0166', '\u0128');
			chartArea.AxisY2.IsMarginVisible = false;
			chartArea.AxisY2.IsStartedFromZero = false;
			chartArea.AxisY2.LabelStyle.Font = new System.Drawing.Font("Arial", 9F);
			chartArea.AxisY2.LabelStyle.ForeColor = ctlChartsCompound.GetLookupColor('\u010D', '\u0143');
			chartArea.AxisY2.LineColor = ctlChartsCompound.GetLookupColor('\u00DF', '\u0091');
			chartArea.AxisY2.MajorGrid.LineColor = Support.ColorSettingsControl.ResolveSeriesColor(944, 943);
			chartArea.AxisY2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea.AxisY2.MajorTickMark.LineColor = ctlChartsCompound.GetLookupColor('\u0211', '\u025F');
			stripLine2.BackColor = ctlChartsCompound.GetLookupColor('\u030F', '\u0341');
			stripLine2.BorderColor = ctlChartsCompound.GetLookupColor('\u00B3', '\u00FD');
			stripLine2.BorderWidth = 2;
			chartArea.AxisY2.StripLines.Add(stripLine2);
			chartArea.AxisY2.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
			chartArea.AxisY2.Title = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200350, 5);
			chartArea.AxisY2.TitleFont = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Bold);
			chartArea.AxisY2.TitleForeColor = ctlChartsCompound.GetLookupColor('!', 'o');
			chartArea.BackColor = Support.ColorSettingsControl.ResolveSeriesColor(168, 136);
			chartArea.BackSecondaryColor = Support.ColorSettingsControl.ResolveSeriesColor(210, 242);
			chartArea.Name = "ChartArea1";
			this.chartView.RiskChart.ChartAreas.Add(chartArea);
			resources.ApplyResources(this.chartView.RiskChart, "chartData");
			legend.Alignment = System.Drawing.StringAlignment.Center;
			legend.BackColor = Support.ColorSettingsControl.ResolveSeriesColor(600, 632);
			legend.BorderColor = Support.ColorSettingsControl.ResolveSeriesColor(751, 719);
			legend.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
			legend.Font = new System.Drawing.Font("Arial", 9F);
			legend.ForeColor = ctlChartsCompound.GetLookupColor('\u02B7', '\u02F9');
			legend.IsTextAutoFit = false;
			legend.Name = "Legend1";
			legend2.Alignment = System.Drawing.StringAlignment.Center;
			legend2.BackColor = Support.ColorSettingsControl.ResolveSeriesColor(715, 747);
			legendItem.BorderColor = Support.ColorSettingsControl.ResolveSeriesColor(66, 98);
			legendItem.Color = Support.ColorSettingsControl.ResolveSeriesColor(125, 93);
			legendItem.ImageStyle = System.Windows.Forms.DataVisualization.Charting.LegendImageStyle.Line;
			legendItem.Name = ctlChartsCompound.DecodeStringTable(null, 2, 13L, 925478078);
			legendItem2.BorderColor = Support.ColorSettingsControl.ResolveSeriesColor(512, 544);
			legendItem2.Color = Support.ColorSettingsControl.ResolveSeriesColor(170, 138);
			legendItem2.ImageStyle = System.Windows.Forms.DataVisualization.Charting.LegendImageStyle.Line;
			legendItem2.Name = ctlXHistoryRiskReward.DecodeString(5, 6, 1851093268);
			legend2.CustomItems.Add(legendItem);
			legend2.CustomItems.Add(legendItem2);
			legend2.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
			legend2.Font = new System.Drawing.Font("Arial", 9F);
			legend2.ForeColor = ctlChartsCompound.GetLookupColor('\u03B4', '\u03FA');
			legend2.IsTextAutoFit = false;
			legend2.Name = "LegendCPNetTotal";
			this.chartView.RiskChart.Legends.Add(legend);
			this.chartView.RiskChart.Legends.Add(legend2);
			this.chartView.RiskChart.Name = ctlChartsCompound.DecodeStringTable(null, 5, 6L, 925478342);
			series.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(50)))), ((int)(((byte)(70)))));
			series.BorderWidth = 2;
			series.ChartArea = "ChartArea1";
			series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
			series.Color = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(50)))), ((int)(((byte)(70)))));
			series.Enabled = false;
			series.Legend = "LegendCPNetTotal";
			series.LegendText = "Net Total";
			series.Name = "CustomPayoff";
			series.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
			series2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(158)))), ((int)(((byte)(38)))));
			series2.BorderWidth = 4;
			series2.ChartArea = "ChartArea1";
			series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
			series2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(158)))), ((int)(((byte)(38)))));
			series2.Legend = "Legend1";
			series2.LegendText = ctlXHistoryRiskReward.DecodeString(0, 2, 1851094724);
			series2.Name = "CustomPayoffCP";
			series2.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
			this.chartView.RiskChart.Series.Add(series);
			this.chartView.RiskChart.Series.Add(series2);
			title.Alignment = System.Drawing.ContentAlignment.BottomLeft;
			title.DockedToChartArea = "ChartArea1";
			title.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
			title.Font = new System.Drawing.Font("Arial Narrow", 11.25F);
			title.ForeColor = System.Drawing.Color.White;
			title.Name = "Title2";
			title.Text = "Trade State: WEEKLY OPEX - Purchase Date: May 20, 2025";
			title2.Alignment = System.Drawing.ContentAlignment.TopLeft;
			title2.DockedToChartArea = "ChartArea1";
			title2.Font = new System.Drawing.Font("Arial Narrow", 21.75F, System.Drawing.FontStyle.Bold);
			title2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			title2.Name = "CaptionTitle";
			title2.Text = "Weekly OpEx Profit/Loss";
			title3.DockedToChartArea = "ChartArea1";
			title3.Font = new System.Drawing.Font("Arial Narrow", 48F, System.Drawing.FontStyle.Bold);
			title3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			title3.Name = "TitleCopyright";
			title3.Text = "IxroLio by evneRex";
			this.chartView.RiskChart.Titles.Add(title);
			this.chartView.RiskChart.Titles.Add(title2);
			this.chartView.RiskChart.Titles.Add(title3);
			// 
			// colorDialog
			// 
			this.colorDialog.AnyColor = true;
			this.colorDialog.FullOpen = true;
			// 
			// pnlMainStrategy
			// 
			this.settingsPanel.CanvasColor = System.Drawing.Color.Empty;
			this.settingsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
			this.settingsPanel.Controls.Add(this.chartView.RiskChart);
			this.settingsPanel.Controls.Add(this.bottomPanel);
			this.settingsPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.settingsPanel, "pnlMainStrategy");
			this.settingsPanel.Name = "pnlMainStrategy";
			this.settingsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.settingsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.TabPanelBackground;
			this.settingsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.settingsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonHotBorder;
			this.settingsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.settingsPanel.Style.GradientAngle = 90;
			// 
			// contextMenuStrip1
			// 
			this.chartContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chartView.ShowMenuItem,
            this.chartView.ShowSeparator,
            this.chartView.HideMenuItem,
            this.contextMenuItem,
            this.chartView.HideSeparator,
            this.resetZoomMenuItem});
			this.chartContextMenu.Name = "contextMenuStrip1";
			resources.ApplyResources(this.chartContextMenu, "contextMenuStrip1");
			// 
			// showBreakEvenPointOnPayoffToolStripMenuItem
			// 
			this.chartView.ShowMenuItem.CheckOnClick = true;
			this.chartView.ShowMenuItem.Name = "showBreakEvenPointOnPayoffToolStripMenuItem";
			resources.ApplyResources(this.chartView.ShowMenuItem, "showBreakEvenPointOnPayoffToolStripMenuItem");
			this.chartView.ShowMenuItem.Click += new System.EventHandler(this.UpdateMenuChecked);
			// 
			// toolStripSeparator9
			// 
			this.chartView.ShowSeparator.Name = "toolStripSeparator9";
			resources.ApplyResources(this.chartView.ShowSeparator, "toolStripSeparator9");
			// 
			// exportPayoffAsPNGToolStripMenuItem
			// 
			this.chartView.HideMenuItem.Name = "exportPayoffAsPNGToolStripMenuItem";
			resources.ApplyResources(this.chartView.HideMenuItem, "exportPayoffAsPNGToolStripMenuItem");
			this.chartView.HideMenuItem.Click += new System.EventHandler(this.OnSaveImageClick);
			// 
			// contextMenuItem
			// 
			this.contextMenuItem.Name = ctlChartsCompound.DecodeStringTable(null, 5, 5L, 925478190);
			resources.ApplyResources(this.contextMenuItem, ctlChartsCompound.DecodeStringTable(null, 7, 12L, 925478807));
			this.contextMenuItem.Click += new System.EventHandler(this.PrintPayoffDocument);
			// 
			// toolStripSeparator7
			// 
			this.chartView.HideSeparator.Name = "toolStripSeparator7";
			resources.ApplyResources(this.chartView.HideSeparator, "toolStripSeparator7");
			// 
			// invertChartsColorsToolStripMenuItem
			// 
			this.resetZoomMenuItem.Name = "invertChartsColorsToolStripMenuItem";
			resources.ApplyResources(this.resetZoomMenuItem, "invertChartsColorsToolStripMenuItem");
			this.resetZoomMenuItem.Click += new System.EventHandler(this.NotifyRiskRewardChanged);
			// 
			// uiCombinedPayoff
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.settingsPanel);
			this.Name = "uiCombinedPayoff";
			this.bottomPanel.ResumeLayout(false);
			this.chartView.LayoutPanel.ResumeLayout(false);
			this.chartView.LayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chartView.RiskChart)).EndInit();
			this.settingsPanel.ResumeLayout(false);
			this.chartContextMenu.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
