/*
 * Builds the panel's layout: a filled chart with two spline series on the secondary Y axis, plus a
 * hidden info panel, and starts a 150 ms timer that drives OnRefreshTick.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;

namespace VolatilityCharts
{
    internal sealed partial class RealTimeVolatilityPanel : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Layout stays suspended and the chart stays in BeginInit until every property is set, so
        /// each control lays out once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine1 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine2 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title3 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title4 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.realTimeView.PriceChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.realTimeView.ႭႠ = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.realTimeView.MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.realTimeView.RefreshTimer = new System.Windows.Forms.Timer(this.components);
            this.chartPanel = new DevComponents.DotNetBar.PanelEx();
            this.bottomPanel = new DevComponents.DotNetBar.PanelEx();
            this.chartLayout = new beeUI.beeTableLayoutPanel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.minLabel = new System.Windows.Forms.Label();
            this.captionLabel = new System.Windows.Forms.Label();
            this.elapsedLabel = new System.Windows.Forms.Label();
            this.realTimeView.ActionButton = new DevComponents.DotNetBar.ButtonX();
            this.progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.realTimeView.PriceChart)).BeginInit();
            this.realTimeView.ႭႠ.SuspendLayout();
            this.chartPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.chartLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart
            // 
            this.realTimeView.PriceChart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(50)))), ((int)(((byte)(56)))));
            this.realTimeView.PriceChart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            this.realTimeView.PriceChart.BackSecondaryColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('À', 225);
            ImpliedVolatilityChart2.ConfigureAxisFlags(chartArea1.AxisX, false, 488, 'ư');
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 0, 1604673224), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.LabelStyle.ForeColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ɕ', 629);
            chartArea1.AxisX.LineColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ȁ', 545);
            chartArea1.AxisX.MajorGrid.LineColor = ImpliedVolatilityChart.ColorForCode('ʆ', 731);
            chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisX.MajorTickMark.LineColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Ϳ', 863);
            stripLine1.BackColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Ϡ', 960);
            stripLine1.BorderColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('I', 105);
            stripLine1.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 2, 1604673226), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            stripLine1.ForeColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('˾', 734);
            stripLine2.BackColor = ImpliedVolatilityChart.ColorForCode('\u0341', 864);
            stripLine2.BorderColor = ImpliedVolatilityChart.ColorForCode('ˇ', 678);
            stripLine2.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 3, 1604673227), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            stripLine2.ForeColor = ImpliedVolatilityChart.ColorForCode('ľ', 351);
            chartArea1.AxisX.StripLines.Add(stripLine1);
            chartArea1.AxisX.StripLines.Add(stripLine2);
            chartArea1.AxisX.TitleFont = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 2, 1604673226), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.TitleForeColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('τ', 996);
            chartArea1.AxisX2.LineColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ŗ', 369);
            chartArea1.AxisX2.MajorGrid.LineColor = ImpliedVolatilityChart.ColorForCode('R', 15);
            chartArea1.AxisX2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisX2.MajorTickMark.LineColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Ǜ', 507);
            IxroLio.Volatility.Forms.FrmTriggerLevels.SetLogarithmic(chartArea1.AxisY, true, 625, 'ȣ');
            ImpliedVolatilityChart2.ConfigureAxisFlags(chartArea1.AxisY, false, 36, '|');
            ImpliedVolatilityChart2.ConfigureAxisFlags(chartArea1.AxisY, false, 876, '̵');
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604673229), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.LabelStyle.ForeColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ƀ', 416);
            chartArea1.AxisY.LabelStyle.Format = StringTable.LookupString(13L, 2, 1668618777, null);
            chartArea1.AxisY.LineColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Ĳ', 274);
            chartArea1.AxisY.LogarithmBase = 2D;
            chartArea1.AxisY.MajorGrid.LineColor = ImpliedVolatilityChart.ColorForCode('Ɩ', 459);
            chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY.MajorTickMark.LineColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('å', 197);
            chartArea1.AxisY.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
            chartArea1.AxisY.Title = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604673281);
            chartArea1.AxisY.TitleFont = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 3, 1604673227), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.TitleForeColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('\u008E', 174);
            IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetChartAreaColors(chartArea1, ImpliedVolatilityChart.ColorForCode('*', 117), 913, 963);
            IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetChartAreaColors(chartArea1, ImpliedVolatilityChart.ColorForCode('Ͽ', 928), 665, 714);
            chartArea1.Name = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604673140);
            this.realTimeView.PriceChart.ChartAreas.Add(chartArea1);
            this.realTimeView.PriceChart.ContextMenuStrip = this.realTimeView.ႭႠ;
            this.realTimeView.PriceChart.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Alignment = System.Drawing.StringAlignment.Center;
            legend1.BackColor = ImpliedVolatilityChart.ColorForCode('ɭ', 562);
            legend1.BorderColor = ImpliedVolatilityChart.ColorForCode('\u03A2', 1021);
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Left;
            legend1.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 2, 1604673226), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            legend1.ForeColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Ͼ', 990);
            legend1.IsTextAutoFit = false;
            legend1.Name = IxroLio.Volatility.Properties.Resources.LookupString(1, null, 684263636, typeof(IxroLio.Volatility.Controls.Charts.ctlHistoryProbability));
            this.realTimeView.PriceChart.Legends.Add(legend1);
            this.realTimeView.PriceChart.Location = new System.Drawing.Point(0, 0);
            this.realTimeView.PriceChart.Name = StringTable.LookupString(8L, 6, 1668618887, null);
            series1.BorderWidth = 2;
            series1.ChartArea = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604673141);
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series1.Legend = IxroLio.Volatility.Properties.Resources.LookupString(4, null, 684263633, typeof(IxroLio.Volatility.Controls.Charts.ctlHistoryProbability.IdentitySelectors));
            series1.Name = IxroLio.Volatility.Properties.Resources.LookupString(1, null, 684263438, typeof(ComparisonRunner.MarketDateCollector));
            series1.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series2.BorderWidth = 2;
            series2.ChartArea = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604673137);
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series2.Legend = IxroLio.Volatility.Properties.Resources.LookupString(7, null, 684263634, typeof(IxroLio.Volatility.Controls.Charts.IVCompareData));
            series2.Name = IxroLio.Volatility.Properties.Resources.LookupString(7, null, 684263745, typeof(IxroLio.Volatility.Controls.Charts.ctlHistoryProbability.IdentitySelectors));
            series2.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            this.realTimeView.PriceChart.Series.Add(series1);
            this.realTimeView.PriceChart.Series.Add(series2);
            this.realTimeView.PriceChart.Size = new System.Drawing.Size(709, 380);
            this.realTimeView.PriceChart.TabIndex = 0;
            this.realTimeView.PriceChart.Text = "chartHistoricalImpliedComparison";
            title1.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            title1.DockedToChartArea = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 7, 1604673143);
            title1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            title1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title1.ForeColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('\u0344', 868);
            title1.Name = StringTable.LookupString(6L, 3, 1668619004, null);
            title1.Text = "Title";
            title2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            title2.DockedToChartArea = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 7, 1604673143);
            title2.Font = new System.Drawing.Font("Arial", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            title2.Name = IxroLio.Volatility.Properties.Resources.LookupString(0, null, 684263647, typeof(IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.ComparisonColumn));
            title2.Text = "Π";
            title3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            title3.DockedToChartArea = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604673141);
            title3.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            title3.Name = IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289761966, 6, 6);
            title3.Text = "Σ";
            title4.Alignment = System.Drawing.ContentAlignment.TopLeft;
            title4.DockedToChartArea = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 3, 1604673139);
            title4.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 3, 1604673227), 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            title4.Name = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 8, 1604673056);
            title4.Text = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 7, 1604672968);
            this.realTimeView.PriceChart.Titles.Add(title1);
            this.realTimeView.PriceChart.Titles.Add(title2);
            this.realTimeView.PriceChart.Titles.Add(title3);
            this.realTimeView.PriceChart.Titles.Add(title4);
            // 
            // contextMenuStrip
            // 
            this.realTimeView.ႭႠ.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.realTimeView.MenuItem});
            this.realTimeView.ႭႠ.Name = StringTable.LookupString(2L, 5, 1668619041, null);
            this.realTimeView.ႭႠ.Size = new System.Drawing.Size(140, 26);
            // 
            // copyToolStripMenuItem
            // 
            this.realTimeView.MenuItem.Name = StringTable.LookupString(5L, 4, 1668619047, null);
            this.realTimeView.MenuItem.Size = new System.Drawing.Size(139, 22);
            this.realTimeView.MenuItem.Text = "Copy";
            // 
            // layoutPanel
            // 
            this.layoutPanel.BackColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ɀ', 609);
            this.layoutPanel.ColumnCount = 2;
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.layoutPanel.ForeColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ʔ', 692);
            this.layoutPanel.Location = new System.Drawing.Point(0, 380);
            this.layoutPanel.Name = IxroLio.Volatility.Properties.Resources.LookupString(0, null, 684263864, typeof(ImpliedVolatilityPanel));
            this.layoutPanel.RowCount = 3;
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanel.Size = new System.Drawing.Size(709, 66);
            this.layoutPanel.TabIndex = 1;
            // 
            // refresh timer
            // 
            this.realTimeView.RefreshTimer.Enabled = true;
            this.realTimeView.RefreshTimer.Interval = 150;
            this.realTimeView.RefreshTimer.Tick += new System.EventHandler(this.OnRefreshTick);
            // 
            // chartPanel
            // 
            this.chartPanel.CanvasColor = System.Drawing.Color.Empty;
            this.chartPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chartPanel.Controls.Add(this.realTimeView.PriceChart);
            this.chartPanel.Controls.Add(this.layoutPanel);
            this.chartPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.chartPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartPanel.Location = new System.Drawing.Point(0, 0);
            this.chartPanel.Name = "pnlBorder";
            this.chartPanel.Size = new System.Drawing.Size(709, 446);
            this.chartPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.chartPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.chartPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.chartPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.chartPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.chartPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.chartPanel.Style.GradientAngle = 90;
            this.chartPanel.TabIndex = 2;
            // 
            // bottomPanel
            // 
            this.bottomPanel.CanvasColor = System.Drawing.Color.Empty;
            this.bottomPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bottomPanel.Controls.Add(this.chartLayout);
            this.bottomPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomPanel.Location = new System.Drawing.Point(0, 0);
            this.bottomPanel.Name = "pnlStockInfo";
            this.bottomPanel.Size = new System.Drawing.Size(709, 446);
            this.bottomPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.bottomPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.bottomPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.bottomPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.bottomPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.bottomPanel.Style.GradientAngle = 90;
            this.bottomPanel.TabIndex = 9;
            this.bottomPanel.Visible = false;
            // 
            // chartLayout
            // 
            this.chartLayout.BackColor = System.Drawing.Color.Transparent;
            this.chartLayout.ColumnCount = 5;
            this.chartLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.chartLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.chartLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.chartLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.chartLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.chartLayout.Controls.Add(this.titleLabel, 1, 0);
            this.chartLayout.Controls.Add(this.minLabel, 1, 2);
            this.chartLayout.Controls.Add(this.captionLabel, 1, 7);
            this.chartLayout.Controls.Add(this.elapsedLabel, 1, 8);
            this.chartLayout.Controls.Add(this.realTimeView.ActionButton, 2, 5);
            this.chartLayout.Controls.Add(this.progressBar, 1, 3);
            this.chartLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartLayout.Location = new System.Drawing.Point(0, 0);
            this.chartLayout.Name = "tableLayoutPanelStockInfo";
            this.chartLayout.RowCount = 9;
            this.chartLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.chartLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.chartLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.chartLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.chartLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.chartLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.chartLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.chartLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.chartLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.chartLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.chartLayout.Size = new System.Drawing.Size(709, 446);
            this.chartLayout.TabIndex = 0;
            // 
            // titleLabel
            // 
            this.titleLabel.BackColor = System.Drawing.Color.Transparent;
            this.chartLayout.SetColumnSpan(this.titleLabel, 3);
            this.titleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.titleLabel.Font = new System.Drawing.Font("Arial", 26.25F, System.Drawing.FontStyle.Bold);
            this.titleLabel.ForeColor = System.Drawing.Color.DarkGray;
            this.titleLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.titleLabel.Location = new System.Drawing.Point(23, 0);
            this.titleLabel.Name = "symbol";
            this.titleLabel.Size = new System.Drawing.Size(662, 141);
            this.titleLabel.TabIndex = 2;
            this.titleLabel.Text = "SYMBOL";
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // minLabel
            // 
            this.minLabel.AutoSize = true;
            this.chartLayout.SetColumnSpan(this.minLabel, 3);
            this.minLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.minLabel.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Bold);
            this.minLabel.ForeColor = System.Drawing.Color.DarkGray;
            this.minLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.minLabel.Location = new System.Drawing.Point(23, 153);
            this.minLabel.Name = "company";
            this.minLabel.Size = new System.Drawing.Size(662, 50);
            this.minLabel.TabIndex = 3;
            this.minLabel.Text = "CompanyName";
            this.minLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // captionLabel
            // 
            this.captionLabel.AutoSize = true;
            this.chartLayout.SetColumnSpan(this.captionLabel, 3);
            this.captionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captionLabel.Font = new System.Drawing.Font("Microsoft PhagsPa", 9.75F, System.Drawing.FontStyle.Bold);
            this.captionLabel.ForeColor = System.Drawing.Color.DarkGray;
            this.captionLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.captionLabel.Location = new System.Drawing.Point(23, 275);
            this.captionLabel.Name = "sector";
            this.captionLabel.Size = new System.Drawing.Size(662, 141);
            this.captionLabel.TabIndex = 4;
            this.captionLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // elapsedLabel
            // 
            this.elapsedLabel.AutoSize = true;
            this.chartLayout.SetColumnSpan(this.elapsedLabel, 3);
            this.elapsedLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elapsedLabel.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold);
            this.elapsedLabel.ForeColor = System.Drawing.Color.DimGray;
            this.elapsedLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.elapsedLabel.Location = new System.Drawing.Point(23, 416);
            this.elapsedLabel.Name = "interest";
            this.elapsedLabel.Size = new System.Drawing.Size(662, 30);
            this.elapsedLabel.TabIndex = 5;
            this.elapsedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // details button
            // 
            this.realTimeView.ActionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.realTimeView.ActionButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.realTimeView.ActionButton.Location = new System.Drawing.Point(307, 238);
            this.realTimeView.ActionButton.Name = "viewStockDetails";
            this.realTimeView.ActionButton.Size = new System.Drawing.Size(94, 22);
            this.realTimeView.ActionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.realTimeView.ActionButton.TabIndex = 6;
            this.realTimeView.ActionButton.Text = "View Stock Details";
            // 
            // progressBar
            // 
            this.progressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chartLayout.SetColumnSpan(this.progressBar, 3);
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar.Location = new System.Drawing.Point(23, 206);
            this.progressBar.Name = "pictureBoxIcon";
            this.progressBar.Size = new System.Drawing.Size(662, 18);
            this.progressBar.TabIndex = 7;
            this.progressBar.Text = "progressBarX2";
            // 
            // refreshTimer
            // 
            this.refreshTimer.Enabled = true;
            this.refreshTimer.Interval = 1000;
            // 
            // RealTimeVolatilityPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.chartPanel);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctlImpliedRealTime";
            this.Size = new System.Drawing.Size(709, 446);
            ((System.ComponentModel.ISupportInitialize)(this.realTimeView.PriceChart)).EndInit();
            this.realTimeView.ႭႠ.ResumeLayout(false);
            this.chartPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.chartLayout.ResumeLayout(false);
            this.chartLayout.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
