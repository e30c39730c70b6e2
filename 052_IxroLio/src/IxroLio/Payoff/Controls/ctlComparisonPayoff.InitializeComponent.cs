/*
 * Builds the control's layout: a chart with strip lines, nine series and four titles, a context
 * menu, and combo boxes placed inside a single panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using IxroLio.Payoff.Forms;
using IxroLio.Payoff.Resources;
using IxroLio.UI;
using Support;
using Font = System.Drawing.Font;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        #region Private Methods

        /// <summary>
        /// Layout is suspended and the chart is put in BeginInit before any child is configured,
        /// then both are resumed at the end so the settings take effect together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlComparisonPayoff));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine1 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine2 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine3 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine4 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine5 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine6 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine7 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine8 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine9 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series7 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series8 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series9 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title3 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title4 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.exposure.ChartLayout = new beeUI.beeTableLayoutPanel();
            this.statusLabel2 = new System.Windows.Forms.Label();
            this.exposure.StatusLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.exposure.HintLabel = new System.Windows.Forms.Label();
            this.exposure.TitleLabel = new System.Windows.Forms.Label();
            this.crosshairLabel = new System.Windows.Forms.Label();
            this.exposure.XAxisLabel = new System.Windows.Forms.Label();
            this.priceLabel = new System.Windows.Forms.Label();
            this.summaryLabel = new System.Windows.Forms.Label();
            this.payoffChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mainStrategyItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exposure.ExportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exposure.CopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exposure.PrintMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exposure.SaveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exposure.ZoomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exposure.ResetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exposure.SaveDialog = new System.Windows.Forms.SaveFileDialog();
            this.legendPanel = new DevComponents.DotNetBar.PanelEx();
            this.controlsPanel = new System.Windows.Forms.Panel();
            this.exposure.LegendLayout = new beeUI.beeTableLayoutPanel();
            this.exposure.YAxisLabel = new System.Windows.Forms.Label();
            this.exposure.NoteLabel = new System.Windows.Forms.Label();
            this.exposure.FooterLabel = new System.Windows.Forms.Label();
            this.exposure.SymbolLabel = new System.Windows.Forms.Label();
            this.legendLabel = new System.Windows.Forms.Label();
            this.exposure.PeriodComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.strategyComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.StrategyComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.expiryComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.exposure.SymbolComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.exposure.PeriodLabel = new System.Windows.Forms.Label();
            this.chartPanel = new System.Windows.Forms.Panel();
            this.chartPanel2 = new System.Windows.Forms.Panel();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.exposure.ChartPanel = new System.Windows.Forms.Panel();
            this.bottomPanel.SuspendLayout();
            this.exposure.ChartLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.payoffChart)).BeginInit();
            this.chartContextMenu.SuspendLayout();
            this.legendPanel.SuspendLayout();
            this.controlsPanel.SuspendLayout();
            this.exposure.LegendLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.exposure.ChartLayout);
            resources.ApplyResources(this.bottomPanel, ctlXHistoryRiskReward.DecodeString(14, 2, 1851094388));
            this.bottomPanel.Name = ctlXHistoryRiskReward.DecodeString(4, 8, 1851094398);
            // 
            // infoTableLayout
            // 
            this.exposure.ChartLayout.BackColor = ColorSettingsControl.ResolveSeriesColor(599, 631);
            resources.ApplyResources(this.exposure.ChartLayout, frmComparisonPayoffSettings.DecodeString(null, 1854201549, 0));
            this.exposure.ChartLayout.Controls.Add(this.statusLabel2, 1, 1);
            this.exposure.ChartLayout.Controls.Add(this.exposure.StatusLabel, 3, 1);
            this.exposure.ChartLayout.Controls.Add(this.statusLabel, 2, 1);
            this.exposure.ChartLayout.Controls.Add(this.exposure.HintLabel, 4, 1);
            this.exposure.ChartLayout.Controls.Add(this.exposure.TitleLabel, 5, 1);
            this.exposure.ChartLayout.Controls.Add(this.crosshairLabel, 7, 1);
            this.exposure.ChartLayout.Controls.Add(this.exposure.XAxisLabel, 6, 1);
            this.exposure.ChartLayout.Controls.Add(this.priceLabel, 8, 1);
            this.exposure.ChartLayout.Controls.Add(this.summaryLabel, 9, 1);
            this.exposure.ChartLayout.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201547, 6);
            // 
            // statusLabel2
            // 
            resources.ApplyResources(this.statusLabel2, ctlXHistoryRiskReward.DecodeString(13, 4, 1851094153));
            this.statusLabel2.Name = ctlXHistoryRiskReward.DecodeString(3, 4, 1851094153);
            // 
            // infoLabel1
            // 
            resources.ApplyResources(this.exposure.StatusLabel, ctlXHistoryRiskReward.DecodeString(11, 4, 1851094325));
            this.exposure.StatusLabel.Name = ctlXHistoryRiskReward.DecodeString(8, 4, 1851094325);
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, frmComparisonPayoffSettings.DecodeString(null, 1854201562, 6));
            this.statusLabel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201556, 8);
            // 
            // infoLabel2
            // 
            resources.ApplyResources(this.exposure.HintLabel, ctlChartsCompound.DecodeStringTable(null, 6, 11L, 925478735));
            this.exposure.HintLabel.Name = ctlChartsCompound.DecodeStringTable(null, 5, 13L, 925478732);
            // 
            // infoLabel3
            // 
            resources.ApplyResources(this.exposure.TitleLabel, ctlChartsCompound.DecodeStringTable(null, 6, 13L, 925478341));
            this.exposure.TitleLabel.Name = ctlChartsCompound.DecodeStringTable(null, 2, 4L, 925478337);
            // 
            // crosshairLabel
            // 
            resources.ApplyResources(this.crosshairLabel, ctlChartsCompound.DecodeStringTable(null, 1, 7L, 925478349));
            this.crosshairLabel.Name = ctlChartsCompound.DecodeStringTable(null, 5, 14L, 925478345);
            // 
            // infoLabel4
            // 
            resources.ApplyResources(this.exposure.XAxisLabel, ctlChartsCompound.DecodeStringTable(null, 0, 9L, 925478345));
            this.exposure.XAxisLabel.Name = ctlChartsCompound.DecodeStringTable(null, 6, 8L, 925478351);
            // 
            // priceLabel
            // 
            resources.ApplyResources(this.priceLabel, ctlChartsCompound.DecodeStringTable(null, 5, 7L, 925477942));
            this.priceLabel.Name = ctlChartsCompound.DecodeStringTable(null, 8, 14L, 925477947);
            // 
            // summaryLabel
            // 
            resources.ApplyResources(this.summaryLabel, ctlChartsCompound.DecodeStringTable(null, 5, 15L, 925477944));
            this.summaryLabel.Name = ctlChartsCompound.DecodeStringTable(null, 4, 14L, 925477945);
            // 
            // payoffChart
            // 
            this.payoffChart.BackColor = System.Drawing.Color.FromArgb(5, 97, 136);
            this.payoffChart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            this.payoffChart.BackSecondaryColor = System.Drawing.Color.FromArgb(16, 26, 50);
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.IsStartedFromZero = false;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font(frmComparisonPayoffSettings.DecodeString(null, 1854201406, 3), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.LabelStyle.ForeColor = ctlChartsCompound.GetLookupColor('ͼ', '̲');
            chartArea1.AxisX.LineColor = ctlChartsCompound.GetLookupColor('ʘ', '˖');
            chartArea1.AxisX.MajorGrid.LineColor = ColorSettingsControl.ResolveSeriesColor(464, 463);
            chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisX.MajorTickMark.LineColor = ctlChartsCompound.GetLookupColor('œ', 'ĝ');
            stripLine1.BackColor = ctlChartsCompound.GetLookupColor('Ϻ', 'δ');
            stripLine1.BorderColor = ctlChartsCompound.GetLookupColor('ɓ', 'ȝ');
            stripLine1.BorderWidth = 2;
            stripLine1.IntervalOffset = 2.2D;
            stripLine2.BackColor = ColorSettingsControl.ResolveColor('Ə', 459);
            stripLine2.BorderColor = ColorSettingsControl.ResolveColor('?', 123);
            stripLine2.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine2.BorderWidth = 2;
            stripLine3.BackColor = ColorSettingsControl.ResolveColor('\u0081', 197);
            stripLine3.BorderColor = ColorSettingsControl.ResolveColor('Ů', 298);
            stripLine3.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine3.BorderWidth = 2;
            stripLine4.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            stripLine4.BorderColor = System.Drawing.Color.FromArgb(192, 192, 255);
            stripLine4.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine4.BorderWidth = 2;
            stripLine5.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            stripLine5.BorderColor = System.Drawing.Color.FromArgb(192, 192, 255);
            stripLine5.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine5.BorderWidth = 2;
            stripLine6.BackColor = ctlChartsCompound.GetLookupColor('ί', 'Ϣ');
            stripLine6.BorderColor = ctlChartsCompound.GetLookupColor('ƿ', 'ǲ');
            stripLine6.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine6.BorderWidth = 2;
            stripLine7.BackColor = ctlChartsCompound.GetLookupColor('Ȑ', 'ɝ');
            stripLine7.BorderColor = ctlChartsCompound.GetLookupColor('ϓ', 'Ξ');
            stripLine7.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine7.BorderWidth = 2;
            chartArea1.AxisX.StripLines.Add(stripLine1);
            chartArea1.AxisX.StripLines.Add(stripLine2);
            chartArea1.AxisX.StripLines.Add(stripLine3);
            chartArea1.AxisX.StripLines.Add(stripLine4);
            chartArea1.AxisX.StripLines.Add(stripLine5);
            chartArea1.AxisX.StripLines.Add(stripLine6);
            chartArea1.AxisX.StripLines.Add(stripLine7);
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font(frmComparisonPayoffSettings.DecodeString(null, 1854201402, 7), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.LabelStyle.ForeColor = ctlChartsCompound.GetLookupColor('͇', '̉');
            chartArea1.AxisY.LineColor = ctlChartsCompound.GetLookupColor('Ä', '\u008A');
            chartArea1.AxisY.MajorGrid.Enabled = false;
            chartArea1.AxisY.MajorGrid.LineColor = ColorSettingsControl.ResolveSeriesColor(88, 71);
            chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY.MajorTickMark.LineColor = ctlChartsCompound.GetLookupColor('\u0095', 'Û');
            stripLine8.BackColor = ctlChartsCompound.GetLookupColor('&', 'h');
            stripLine8.BorderColor = ctlChartsCompound.GetLookupColor('ʹ', '̺');
            chartArea1.AxisY.StripLines.Add(stripLine8);
            chartArea1.AxisY.Title = frmComparisonPayoffSettings.DecodeString(null, 1854201135, 8);
            chartArea1.AxisY.TitleFont = new System.Drawing.Font(frmComparisonPayoffSettings.DecodeString(null, 1854201403, 6), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.TitleForeColor = ctlChartsCompound.GetLookupColor('u', ';');
            chartArea1.AxisY2.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.AxisY2.IsStartedFromZero = false;
            chartArea1.AxisY2.LabelStyle.Font = new System.Drawing.Font(frmComparisonPayoffSettings.DecodeString(null, 1854201407, 2), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY2.LabelStyle.ForeColor = ctlChartsCompound.GetLookupColor('Ν', 'ϓ');
            chartArea1.AxisY2.LineColor = ctlChartsCompound.GetLookupColor('̂', '͌');
            chartArea1.AxisY2.MajorGrid.LineColor = ColorSettingsControl.ResolveSeriesColor(481, 510);
            chartArea1.AxisY2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY2.MajorTickMark.LineColor = ctlChartsCompound.GetLookupColor('\u0380', 'ώ');
            stripLine9.BackColor = ctlChartsCompound.GetLookupColor('!', 'o');
            stripLine9.BorderColor = ctlChartsCompound.GetLookupColor('͜', '̒');
            stripLine9.BorderWidth = 2;
            chartArea1.AxisY2.StripLines.Add(stripLine9);
            chartArea1.AxisY2.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
            chartArea1.AxisY2.Title = frmComparisonPayoffSettings.DecodeString(null, 1854201321, 8);
            chartArea1.AxisY2.TitleFont = new System.Drawing.Font(frmComparisonPayoffSettings.DecodeString(null, 1854201403, 6), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY2.TitleForeColor = ctlChartsCompound.GetLookupColor('Ϥ', 'Ϊ');
            chartArea1.BackColor = ColorSettingsControl.ResolveSeriesColor(322, 354);
            chartArea1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea1.BackSecondaryColor = ColorSettingsControl.ResolveSeriesColor(754, 722);
            chartArea1.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201386, 0);
            this.payoffChart.ChartAreas.Add(chartArea1);
            resources.ApplyResources(this.payoffChart, ctlChartsCompound.DecodeStringTable(null, 5, 8L, 925478823));
            legend1.Enabled = false;
            legend1.Name = ctlChartsCompound.DecodeStringTable(null, 4, 8L, 925478760);
            this.payoffChart.Legends.Add(legend1);
            this.payoffChart.Name = ctlChartsCompound.DecodeStringTable(null, 8, 14L, 925478826);
            series1.BorderColor = ColorSettingsControl.ResolveSeriesColor(757, 724);
            series1.BorderWidth = 2;
            series1.ChartArea = frmComparisonPayoffSettings.DecodeString(null, 1854201386, 0);
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            series1.Color = System.Drawing.Color.FromArgb(32, 0, 255, 255);
            series1.Legend = ctlChartsCompound.DecodeStringTable(null, 4, 10L, 925478760);
            series1.Name = ctlChartsCompound.DecodeStringTable(null, 5, 2L, 925478155);
            series2.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            series2.BorderWidth = 2;
            series2.ChartArea = frmComparisonPayoffSettings.DecodeString(null, 1854201391, 5);
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Legend = ctlChartsCompound.DecodeStringTable(null, 0, 8L, 925478764);
            series2.LegendText = ctlXHistoryRiskReward.DecodeString(14, 7, 1851094778);
            series2.Name = ctlXHistoryRiskReward.DecodeString(15, 4, 1851093420);
            series2.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series3.BorderColor = ColorSettingsControl.ResolveSeriesColor(789, 820);
            series3.BorderWidth = 3;
            series3.ChartArea = frmComparisonPayoffSettings.DecodeString(null, 1854201386, 0);
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series3.Color = ColorSettingsControl.ResolveSeriesColor(423, 390);
            series3.Legend = ctlChartsCompound.DecodeStringTable(null, 0, 9L, 925478764);
            series3.Name = ctlChartsCompound.DecodeStringTable(null, 7, 4L, 925477920);
            series3.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series3.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series3.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series4.BorderColor = ColorSettingsControl.ResolveColor('h', 34);
            series4.BorderWidth = 3;
            series4.ChartArea = frmComparisonPayoffSettings.DecodeString(null, 1854201389, 7);
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series4.Color = ColorSettingsControl.ResolveColor('ɡ', 555);
            series4.Legend = ctlChartsCompound.DecodeStringTable(null, 2, 11L, 925478766);
            series4.Name = ctlXHistoryRiskReward.DecodeString(14, 4, 1851093428);
            series4.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series4.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series4.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series5.BorderColor = ColorSettingsControl.ResolveSeriesColor(187, 165);
            series5.BorderWidth = 3;
            series5.ChartArea = frmComparisonPayoffSettings.DecodeString(null, 1854201389, 7);
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series5.Color = ColorSettingsControl.ResolveSeriesColor(325, 347);
            series5.Legend = ctlChartsCompound.DecodeStringTable(null, 5, 15L, 925478761);
            series5.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201327, 1);
            series5.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series5.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series5.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series6.BorderColor = ColorSettingsControl.ResolveSeriesColor(622, 588);
            series6.BorderWidth = 3;
            series6.ChartArea = frmComparisonPayoffSettings.DecodeString(null, 1854201388, 6);
            series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series6.Color = ColorSettingsControl.ResolveSeriesColor(822, 788);
            series6.Legend = ctlChartsCompound.DecodeStringTable(null, 5, 4L, 925478761);
            series6.Name = ctlChartsCompound.DecodeStringTable(null, 4, 1L, 925477932);
            series6.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series6.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series6.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series7.BorderColor = ctlChartsCompound.GetLookupColor('ʔ', '˚');
            series7.BorderWidth = 3;
            series7.ChartArea = frmComparisonPayoffSettings.DecodeString(null, 1854201387, 1);
            series7.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series7.Color = ctlChartsCompound.GetLookupColor('͐', '̞');
            series7.Legend = ctlChartsCompound.DecodeStringTable(null, 4, 11L, 925478760);
            series7.Name = ctlXHistoryRiskReward.DecodeString(8, 3, 1851093438);
            series7.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series7.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series7.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series8.BackSecondaryColor = ctlChartsCompound.GetLookupColor('Ȥ', 'ɩ');
            series8.BorderColor = ctlChartsCompound.GetLookupColor('̤', 'ͩ');
            series8.BorderWidth = 8;
            series8.ChartArea = frmComparisonPayoffSettings.DecodeString(null, 1854201384, 2);
            series8.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series8.Legend = ctlChartsCompound.DecodeStringTable(null, 8, 12L, 925478756);
            series8.MarkerBorderColor = ctlChartsCompound.GetLookupColor('̍', '̀');
            series8.MarkerBorderWidth = 4;
            series8.MarkerColor = ColorSettingsControl.ResolveSeriesColor(739, 707);
            series8.MarkerSize = 10;
            series8.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series8.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201160, 8);
            series8.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series8.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series8.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series9.BorderColor = ColorSettingsControl.ResolveColor('˷', 691);
            series9.ChartArea = frmComparisonPayoffSettings.DecodeString(null, 1854201389, 7);
            series9.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series9.Legend = ctlChartsCompound.DecodeStringTable(null, 7, 15L, 925478763);
            series9.MarkerBorderColor = ColorSettingsControl.ResolveColor('̭', 873);
            series9.MarkerBorderWidth = 4;
            series9.MarkerColor = ColorSettingsControl.ResolveSeriesColor(457, 489);
            series9.MarkerSize = 10;
            series9.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Diamond;
            series9.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201193, 0);
            series9.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series9.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series9.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            this.payoffChart.Series.Add(series1);
            this.payoffChart.Series.Add(series2);
            this.payoffChart.Series.Add(series3);
            this.payoffChart.Series.Add(series4);
            this.payoffChart.Series.Add(series5);
            this.payoffChart.Series.Add(series6);
            this.payoffChart.Series.Add(series7);
            this.payoffChart.Series.Add(series8);
            this.payoffChart.Series.Add(series9);
            title1.Font = new System.Drawing.Font(frmComparisonPayoffSettings.DecodeString(null, 1854201404, 1), 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title1.ForeColor = ctlChartsCompound.GetLookupColor('ɠ', 'Ȯ');
            title1.Name = ctlChartsCompound.DecodeStringTable(null, 2, 14L, 925478745);
            title1.Text = frmComparisonPayoffSettings.DecodeString(null, 1854200349, 6);
            title1.Visible = false;
            title2.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            title2.DockedToChartArea = frmComparisonPayoffSettings.DecodeString(null, 1854201390, 4);
            title2.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            title2.Font = new System.Drawing.Font(frmComparisonPayoffSettings.DecodeString(null, 1854201402, 7), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title2.ForeColor = ctlChartsCompound.GetLookupColor('Ö', '\u0098');
            title2.Name = ctlChartsCompound.DecodeStringTable(null, 2, 11L, 925478736);
            title2.Text = ctlXHistoryRiskReward.DecodeString(4, 2, 1851094351);
            title3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            title3.DockedToChartArea = frmComparisonPayoffSettings.DecodeString(null, 1854201385, 3);
            title3.Font = new System.Drawing.Font(frmComparisonPayoffSettings.DecodeString(null, 1854201404, 1), 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title3.ForeColor = System.Drawing.Color.FromArgb(32, 255, 255, 255);
            title3.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201252, 5);
            title3.Text = ctlChartsCompound.DecodeStringTable(null, 0, 10L, 925477917);
            title4.Alignment = System.Drawing.ContentAlignment.TopLeft;
            title4.DockedToChartArea = frmComparisonPayoffSettings.DecodeString(null, 1854201378, 8);
            title4.Font = new System.Drawing.Font(frmComparisonPayoffSettings.DecodeString(null, 1854201402, 7), 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title4.ForeColor = System.Drawing.Color.FromArgb(32, 255, 255, 255);
            title4.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201262, 4);
            title4.Text = ctlChartsCompound.DecodeStringTable(null, 2, 5L, 925477900);
            title4.Visible = false;
            this.payoffChart.Titles.Add(title1);
            this.payoffChart.Titles.Add(title2);
            this.payoffChart.Titles.Add(title3);
            this.payoffChart.Titles.Add(title4);
            this.payoffChart.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawChartOverlays);
            this.payoffChart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnChartMouseDown);
            this.payoffChart.MouseEnter += new System.EventHandler(this.HandleFocusChange);
            this.payoffChart.MouseLeave += new System.EventHandler(this.ResetHoverState);
            this.payoffChart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnChartMouseMove2);
            this.payoffChart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HandleChartMouseUp);
            // 
            // chartContextMenu
            // 
            this.chartContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainStrategyItem,
            this.exposure.CopyMenuItem,
            this.copyMenuItem,
            this.exposure.SaveMenuItem,
            this.exposure.ZoomMenuItem,
            this.exposure.ResetMenuItem});
            this.chartContextMenu.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201552, 7);
            resources.ApplyResources(this.chartContextMenu, frmComparisonPayoffSettings.DecodeString(null, 1854201557, 2));
            this.chartContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.HandleContextMenuOpening);
            // 
            // mainStrategyItem
            // 
            this.mainStrategyItem.Checked = true;
            this.mainStrategyItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mainStrategyItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exposure.ExportMenuItem});
            this.mainStrategyItem.Name = ctlXHistoryRiskReward.DecodeString(5, 4, 1851093379);
            resources.ApplyResources(this.mainStrategyItem, ctlChartsCompound.DecodeStringTable(null, 5, 1L, 925478805));
            this.mainStrategyItem.Click += new System.EventHandler(this.HandleMenuItemClick);
            // 
            // strategySubItem
            // 
            this.exposure.ExportMenuItem.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200321, 5);
            resources.ApplyResources(this.exposure.ExportMenuItem, ctlChartsCompound.DecodeStringTable(null, 3, 15L, 925477987));
            this.exposure.ExportMenuItem.Click += new System.EventHandler(this.HandleMenuItemClick);
            // 
            // exportParentItem
            // 
            this.exposure.CopyMenuItem.Checked = true;
            this.exposure.CopyMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.exposure.CopyMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportMenuItem});
            this.exposure.CopyMenuItem.Name = ctlXHistoryRiskReward.DecodeString(14, 3, 1851093398);
            resources.ApplyResources(this.exposure.CopyMenuItem, frmComparisonPayoffSettings.DecodeString(null, 1854201594, 5));
            this.exposure.CopyMenuItem.Click += new System.EventHandler(this.HandleMenuItemClick);
            // 
            // exportMenuItem
            // 
            this.exportMenuItem.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200378, 8);
            resources.ApplyResources(this.exportMenuItem, ctlChartsCompound.DecodeStringTable(null, 7, 5L, 925477994));
            this.exportMenuItem.Click += new System.EventHandler(this.HandleMenuItemClick);
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Checked = true;
            this.copyMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.copyMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exposure.PrintMenuItem});
            this.copyMenuItem.Name = ctlXHistoryRiskReward.DecodeString(4, 5, 1851093357);
            resources.ApplyResources(this.copyMenuItem, frmComparisonPayoffSettings.DecodeString(null, 1854200357, 0));
            this.copyMenuItem.Click += new System.EventHandler(this.HandleMenuItemClick);
            // 
            // copySubItem
            // 
            this.exposure.PrintMenuItem.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200362, 0);
            resources.ApplyResources(this.exposure.PrintMenuItem, ctlChartsCompound.DecodeStringTable(null, 4, 4L, 925477970));
            this.exposure.PrintMenuItem.Click += new System.EventHandler(this.HandleMenuItemClick);
            // 
            // contextParentItem
            // 
            this.exposure.SaveMenuItem.Checked = true;
            this.exposure.SaveMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.exposure.SaveMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItem});
            this.exposure.SaveMenuItem.Name = ctlXHistoryRiskReward.DecodeString(14, 3, 1851093368);
            resources.ApplyResources(this.exposure.SaveMenuItem, frmComparisonPayoffSettings.DecodeString(null, 1854200415, 2));
            this.exposure.SaveMenuItem.Click += new System.EventHandler(this.HandleMenuItemClick);
            // 
            // contextMenuItem
            // 
            this.contextMenuItem.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200384, 2);
            resources.ApplyResources(this.contextMenuItem, ctlChartsCompound.DecodeStringTable(null, 2, 14L, 925478857));
            this.contextMenuItem.Click += new System.EventHandler(this.HandleMenuItemClick);
            // 
            // resetParentItem
            // 
            this.exposure.ZoomMenuItem.Checked = true;
            this.exposure.ZoomMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.exposure.ZoomMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetMenuItem});
            this.exposure.ZoomMenuItem.Name = ctlXHistoryRiskReward.DecodeString(4, 1, 1851093327);
            resources.ApplyResources(this.exposure.ZoomMenuItem, frmComparisonPayoffSettings.DecodeString(null, 1854200434, 7));
            this.exposure.ZoomMenuItem.Click += new System.EventHandler(this.HandleMenuItemClick);
            // 
            // resetMenuItem
            // 
            this.resetMenuItem.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200442, 0);
            resources.ApplyResources(this.resetMenuItem, ctlChartsCompound.DecodeStringTable(null, 3, 9L, 925478436));
            this.resetMenuItem.Click += new System.EventHandler(this.HandleMenuItemClick);
            // 
            // extraMenuItem
            // 
            this.exposure.ResetMenuItem.Checked = true;
            this.exposure.ResetMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.exposure.ResetMenuItem.Name = ctlXHistoryRiskReward.DecodeString(3, 5, 1851093284);
            resources.ApplyResources(this.exposure.ResetMenuItem, frmComparisonPayoffSettings.DecodeString(null, 1854200421, 8));
            this.exposure.ResetMenuItem.Click += new System.EventHandler(this.HandleMenuItemClick);
            // 
            // saveImageDialog
            // 
            this.exposure.SaveDialog.DefaultExt = ctlChartsCompound.DecodeStringTable(null, 7, 9L, 925478408);
            resources.ApplyResources(this.exposure.SaveDialog, ctlChartsCompound.DecodeStringTable(null, 0, 6L, 925477971));
            this.exposure.SaveDialog.SupportMultiDottedExtensions = true;
            // 
            // legendPanel
            // 
            this.legendPanel.CanvasColor = System.Drawing.Color.Empty;
            this.legendPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.legendPanel.Controls.Add(this.payoffChart);
            this.legendPanel.Controls.Add(this.controlsPanel);
            this.legendPanel.Controls.Add(this.bottomPanel);
            this.legendPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.legendPanel, ctlChartsCompound.DecodeStringTable(null, 2, 14L, 925478447));
            this.legendPanel.Name = ctlChartsCompound.DecodeStringTable(null, 6, 15L, 925478443);
            this.legendPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.legendPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.legendPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.legendPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.legendPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.legendPanel.Style.GradientAngle = 90;
            // 
            // controlsPanel
            // 
            this.controlsPanel.Controls.Add(this.exposure.LegendLayout);
            resources.ApplyResources(this.controlsPanel, ctlChartsCompound.DecodeStringTable(null, 3, 12L, 925478401));
            this.controlsPanel.Name = ctlChartsCompound.DecodeStringTable(null, 1, 12L, 925478403);
            // 
            // settingsTableLayout
            // 
            resources.ApplyResources(this.exposure.LegendLayout, ctlChartsCompound.DecodeStringTable(null, 6, 0L, 925478455));
            this.exposure.LegendLayout.Controls.Add(this.exposure.YAxisLabel, 0, 1);
            this.exposure.LegendLayout.Controls.Add(this.exposure.NoteLabel, 0, 3);
            this.exposure.LegendLayout.Controls.Add(this.exposure.FooterLabel, 0, 5);
            this.exposure.LegendLayout.Controls.Add(this.exposure.SymbolLabel, 0, 7);
            this.exposure.LegendLayout.Controls.Add(this.legendLabel, 0, 9);
            this.exposure.LegendLayout.Controls.Add(this.exposure.PeriodComboBox, 0, 2);
            this.exposure.LegendLayout.Controls.Add(this.strategyComboBox, 0, 4);
            this.exposure.LegendLayout.Controls.Add(this.StrategyComboBox, 0, 6);
            this.exposure.LegendLayout.Controls.Add(this.expiryComboBox, 0, 8);
            this.exposure.LegendLayout.Controls.Add(this.exposure.SymbolComboBox, 0, 10);
            this.exposure.LegendLayout.Controls.Add(this.exposure.PeriodLabel, 0, 0);
            this.exposure.LegendLayout.Controls.Add(this.chartPanel, 1, 2);
            this.exposure.LegendLayout.Controls.Add(this.chartPanel2, 1, 4);
            this.exposure.LegendLayout.Controls.Add(this.leftPanel, 1, 6);
            this.exposure.LegendLayout.Controls.Add(this.rightPanel, 1, 8);
            this.exposure.LegendLayout.Controls.Add(this.exposure.ChartPanel, 1, 10);
            this.exposure.LegendLayout.Name = ctlChartsCompound.DecodeStringTable(null, 5, 13L, 925478452);
            // 
            // settingLabel1
            // 
            resources.ApplyResources(this.exposure.YAxisLabel, frmComparisonPayoffSettings.DecodeString(null, 1854201788, 3));
            this.exposure.YAxisLabel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201784, 7);
            // 
            // settingLabel2
            // 
            resources.ApplyResources(this.exposure.NoteLabel, ctlChartsCompound.DecodeStringTable(null, 0, 6L, 925478458));
            this.exposure.NoteLabel.Name = ctlChartsCompound.DecodeStringTable(null, 3, 3L, 925478457);
            // 
            // settingLabel3
            // 
            resources.ApplyResources(this.exposure.FooterLabel, ctlChartsCompound.DecodeStringTable(null, 0, 5L, 925478452));
            this.exposure.FooterLabel.Name = ctlChartsCompound.DecodeStringTable(null, 1, 6L, 925478453);
            // 
            // settingLabel4
            // 
            resources.ApplyResources(this.exposure.SymbolLabel, ctlChartsCompound.DecodeStringTable(null, 0, 1L, 925478432));
            this.exposure.SymbolLabel.Name = ctlChartsCompound.DecodeStringTable(null, 2, 8L, 925478434);
            // 
            // legendLabel
            // 
            resources.ApplyResources(this.legendLabel, ctlChartsCompound.DecodeStringTable(null, 0, 5L, 925478422));
            this.legendLabel.Name = ctlChartsCompound.DecodeStringTable(null, 5, 6L, 925478419);
            // 
            // settingsComboBox
            // 
            this.exposure.PeriodComboBox.DisplayMember = frmComparisonPayoffSettings.DecodeString(null, 1854200837, 7);
            resources.ApplyResources(this.exposure.PeriodComboBox, frmComparisonPayoffSettings.DecodeString(null, 1854201793, 6));
            this.exposure.PeriodComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.exposure.PeriodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.exposure.PeriodComboBox.FormattingEnabled = true;
            this.exposure.PeriodComboBox.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201807, 8);
            this.exposure.PeriodComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // strategyComboBox
            // 
            this.strategyComboBox.DisplayMember = frmComparisonPayoffSettings.DecodeString(null, 1854200836, 6);
            resources.ApplyResources(this.strategyComboBox, frmComparisonPayoffSettings.DecodeString(null, 1854200919, 2));
            this.strategyComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.strategyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.strategyComboBox.FormattingEnabled = true;
            this.strategyComboBox.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200918, 3);
            this.strategyComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // StrategyComboBox
            // 
            this.StrategyComboBox.DisplayMember = frmComparisonPayoffSettings.DecodeString(null, 1854200836, 6);
            resources.ApplyResources(this.StrategyComboBox, ctlXHistoryRiskReward.DecodeString(14, 8, 1851094052));
            this.StrategyComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.StrategyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StrategyComboBox.FormattingEnabled = true;
            this.StrategyComboBox.Name = ctlXHistoryRiskReward.DecodeString(1, 4, 1851094056);
            this.StrategyComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // expiryComboBox
            // 
            this.expiryComboBox.DisplayMember = frmComparisonPayoffSettings.DecodeString(null, 1854200835, 1);
            resources.ApplyResources(this.expiryComboBox, frmComparisonPayoffSettings.DecodeString(null, 1854200465, 3));
            this.expiryComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.expiryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.expiryComboBox.FormattingEnabled = true;
            this.expiryComboBox.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200464, 2);
            this.expiryComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // extraComboBox
            // 
            this.exposure.SymbolComboBox.DisplayMember = frmComparisonPayoffSettings.DecodeString(null, 1854200832, 2);
            resources.ApplyResources(this.exposure.SymbolComboBox, ctlXHistoryRiskReward.DecodeString(0, 2, 1851094078));
            this.exposure.SymbolComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.exposure.SymbolComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.exposure.SymbolComboBox.FormattingEnabled = true;
            this.exposure.SymbolComboBox.Name = ctlXHistoryRiskReward.DecodeString(9, 7, 1851094075);
            this.exposure.SymbolComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // headerLabel
            // 
            resources.ApplyResources(this.exposure.PeriodLabel, ctlXHistoryRiskReward.DecodeString(9, 7, 1851094143));
            this.exposure.PeriodLabel.Name = ctlXHistoryRiskReward.DecodeString(9, 5, 1851094141);
            // 
            // chartPanel
            // 
            resources.ApplyResources(this.chartPanel, ctlChartsCompound.DecodeStringTable(null, 6, 4L, 925478474));
            this.chartPanel.Name = ctlChartsCompound.DecodeStringTable(null, 7, 12L, 925478475);
            // 
            // chartPanel2
            // 
            resources.ApplyResources(this.chartPanel2, ctlXHistoryRiskReward.DecodeString(10, 5, 1851094066));
            this.chartPanel2.Name = ctlXHistoryRiskReward.DecodeString(11, 7, 1851094064);
            // 
            // leftPanel
            // 
            resources.ApplyResources(this.leftPanel, ctlXHistoryRiskReward.DecodeString(2, 7, 1851094048));
            this.leftPanel.Name = ctlXHistoryRiskReward.DecodeString(3, 3, 1851094052);
            // 
            // rightPanel
            // 
            resources.ApplyResources(this.rightPanel, ctlChartsCompound.DecodeStringTable(null, 8, 13L, 925478493));
            this.rightPanel.Name = ctlChartsCompound.DecodeStringTable(null, 6, 8L, 925478483);
            // 
            // extraPanel
            // 
            resources.ApplyResources(this.exposure.ChartPanel, frmComparisonPayoffSettings.DecodeString(null, 1854200466, 5));
            this.exposure.ChartPanel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200465, 6);
            // 
            // ctlComparisonPayoff
            // 
            resources.ApplyResources(this, ctlXHistoryRiskReward.DecodeString(5, 3, 1851094020));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.legendPanel);
            this.Name = ctlXHistoryRiskReward.DecodeString(3, 4, 1851093300);
            this.bottomPanel.ResumeLayout(false);
            this.exposure.ChartLayout.ResumeLayout(false);
            this.exposure.ChartLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.payoffChart)).EndInit();
            this.chartContextMenu.ResumeLayout(false);
            this.legendPanel.ResumeLayout(false);
            this.controlsPanel.ResumeLayout(false);
            this.exposure.LegendLayout.ResumeLayout(false);
            this.exposure.LegendLayout.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
