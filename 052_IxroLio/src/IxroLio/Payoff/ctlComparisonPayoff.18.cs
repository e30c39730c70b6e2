/*
 * Builds a WinForms user control with a content panel that holds a chart, a side panel of five
 * series pickers, and a legend row of nine labels. The chart has one area with strip lines on X,
 * X2 and Y2, nine series (eight on the secondary Y axis), four titles, and paint and mouse
 * handlers. A six-item context menu sends every item and sub-item click to OnMenuItemClick.
 */
namespace IxroLio.Payoff
{
	partial class ctlComparisonPayoff
	{
		/// <summary>
		/// Each container's layout is suspended and the chart is kept inside BeginInit/EndInit
		/// until every setting is applied, so the controls lay out once. Much of the sizing and
		/// text comes from ApplyResources using the keys passed to it.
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
			this.pan_Container = new System.Windows.Forms.Panel();
			this.tableLayoutPanel6 = new beeUI.beeTableLayoutPanel();
			this.lbLegend1 = new System.Windows.Forms.Label();
			this.lbLegend3 = new System.Windows.Forms.Label();
			this.lbLegend2 = new System.Windows.Forms.Label();
			this.lbLegend4 = new System.Windows.Forms.Label();
			this.lbLegend5 = new System.Windows.Forms.Label();
			this.lbLegend7 = new System.Windows.Forms.Label();
			this.lbLegend6 = new System.Windows.Forms.Label();
			this.lbLegend8 = new System.Windows.Forms.Label();
			this.lbLegend9 = new System.Windows.Forms.Label();
			this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.cmsChart = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSubItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSubItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSubItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSubItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSubItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiItem6 = new System.Windows.Forms.ToolStripMenuItem();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.pan_Content = new DevComponents.DotNetBar.PanelEx();
			this.pan_ViewerContainer = new System.Windows.Forms.Panel();
			this.tlpSeries = new beeUI.beeTableLayoutPanel();
			this.lbSerie1 = new System.Windows.Forms.Label();
			this.lbSerie2 = new System.Windows.Forms.Label();
			this.lbSerie3 = new System.Windows.Forms.Label();
			this.lbSerie4 = new System.Windows.Forms.Label();
			this.lbSerie5 = new System.Windows.Forms.Label();
			this.cbxSerie1 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.cbxSerie2 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.cbxSerie3 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.cbxSerie4 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.cbxSerie5 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.lbSeriesTitle = new System.Windows.Forms.Label();
			this.pan_Serie1 = new System.Windows.Forms.Panel();
			this.pan_Serie2 = new System.Windows.Forms.Panel();
			this.pan_Serie3 = new System.Windows.Forms.Panel();
			this.pan_Serie4 = new System.Windows.Forms.Panel();
			this.pan_Serie5 = new System.Windows.Forms.Panel();
			this.pan_Container.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
			this.cmsChart.SuspendLayout();
			this.pan_Content.SuspendLayout();
			this.pan_ViewerContainer.SuspendLayout();
			this.tlpSeries.SuspendLayout();
			this.SuspendLayout();
			// 
			// pan_Container
			// 
			this.pan_Container.Controls.Add(this.tableLayoutPanel6);
			resources.ApplyResources(this.pan_Container, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126068, null, 6, 0L));
			this.pan_Container.Name = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126071, null, 5, 10L);
			// 
			// tableLayoutPanel6
			// 
			this.tableLayoutPanel6.BackColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u032F', 798);
			resources.ApplyResources(this.tableLayoutPanel6, IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275947, 'q', 3));
			this.tableLayoutPanel6.Controls.Add(this.lbLegend1, 1, 1);
			this.tableLayoutPanel6.Controls.Add(this.lbLegend3, 3, 1);
			this.tableLayoutPanel6.Controls.Add(this.lbLegend2, 2, 1);
			this.tableLayoutPanel6.Controls.Add(this.lbLegend4, 4, 1);
			this.tableLayoutPanel6.Controls.Add(this.lbLegend5, 5, 1);
			this.tableLayoutPanel6.Controls.Add(this.lbLegend7, 7, 1);
			this.tableLayoutPanel6.Controls.Add(this.lbLegend6, 6, 1);
			this.tableLayoutPanel6.Controls.Add(this.lbLegend8, 8, 1);
			this.tableLayoutPanel6.Controls.Add(this.lbLegend9, 9, 1);
			this.tableLayoutPanel6.Name = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275947, '\u00FB', 3);
			// 
			// lbLegend1
			// 
			resources.ApplyResources(this.lbLegend1, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268125944, null, 3, 4L));
			this.lbLegend1.Name = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268125939, null, 8, 9L);
			// 
			// lbLegend3
			// 
			resources.ApplyResources(this.lbLegend3, global::ႳႨ.ႭႼ.Ⴐ(0, 895129505, 2, ':'));
			this.lbLegend3.Name = global::ႳႨ.ႭႼ.Ⴐ(7, 895129510, 4, '\u008A');
			// 
			// lbLegend2
			// 
			resources.ApplyResources(this.lbLegend2, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126562, null, 1, 3L));
			this.lbLegend2.Name = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126563, null, 0, 14L);
			// 
			// lbLegend4
			// 
			resources.ApplyResources(this.lbLegend4, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126575, null, 7, 2L));
			this.lbLegend4.Name = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126572, null, 4, 11L);
			// 
			// lbLegend5
			// 
			resources.ApplyResources(this.lbLegend5, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126773, null, 6, 5L));
			this.lbLegend5.Name = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126779, null, 8, 0L);
			// 
			// lbLegend7
			// 
			resources.ApplyResources(this.lbLegend7, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126773, null, 8, 11L));
			this.lbLegend7.Name = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126783, null, 2, 8L);
			// 
			// lbLegend6
			// 
			resources.ApplyResources(this.lbLegend6, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126568, null, 5, 10L));
			this.lbLegend6.Name = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126573, null, 0, 13L);
			// 
			// lbLegend8
			// 
			resources.ApplyResources(this.lbLegend8, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126578, null, 1, 10L));
			this.lbLegend8.Name = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126583, null, 4, 9L);
			// 
			// lbLegend9
			// 
			resources.ApplyResources(this.lbLegend9, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126589, null, 4, 0L));
			this.lbLegend9.Name = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126584, null, 1, 9L);
			// 
			// chart1
			// 
			this.chart1.BackColor = System.Drawing.Color.FromArgb(5, 97, 136);
			this.chart1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
			this.chart1.BackSecondaryColor = System.Drawing.Color.FromArgb(16, 26, 50);
			chartArea1.AxisX.IsLabelAutoFit = false;
			chartArea1.AxisX.IsStartedFromZero = false;
			chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font(global::ႳႨ.ႭႼ.Ⴐ(1, 895128833, 29, '\u00D8'), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisX.LabelStyle.ForeColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u0167', 340);
			chartArea1.AxisX.LineColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u0087', 180);
			chartArea1.AxisX.MajorGrid.LineColor = global::ႳႨ.ႼႤ.ႣႤ(820, '\u032C');
			chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea1.AxisX.MajorTickMark.LineColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u020E', 573);
			stripLine1.BackColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u00E8', 219);
			stripLine1.BorderColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('j', 89);
			stripLine1.BorderWidth = 2;
			stripLine1.IntervalOffset = 2.2D;
			stripLine2.BackColor = global::ႳႨ.ႭႼ.ႣႰ('\u001C', '\u0008');
			stripLine2.BorderColor = global::ႳႨ.ႭႼ.ႣႰ('\u00B5', '\u00A1');
			stripLine2.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			stripLine2.BorderWidth = 2;
			stripLine3.BackColor = global::ႳႨ.ႭႼ.ႣႰ('\u00FB', '\u00EF');
			stripLine3.BorderColor = global::ႳႨ.ႭႼ.ႣႰ('\u015C', '\u0148');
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
			stripLine6.BackColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u01E3', 470);
			stripLine6.BorderColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u03FE', 971);
			stripLine6.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			stripLine6.BorderWidth = 2;
			stripLine7.BackColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u01FF', 458);
			stripLine7.BorderColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u0198', 429);
			stripLine7.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			stripLine7.BorderWidth = 2;
			chartArea1.AxisX.StripLines.Add(stripLine1);
			chartArea1.AxisX.StripLines.Add(stripLine2);
			chartArea1.AxisX.StripLines.Add(stripLine3);
			chartArea1.AxisX.StripLines.Add(stripLine4);
			chartArea1.AxisX.StripLines.Add(stripLine5);
			chartArea1.AxisX.StripLines.Add(stripLine6);
			chartArea1.AxisX.StripLines.Add(stripLine7);
			chartArea1.AxisX2.IsStartedFromZero = false;
			chartArea1.AxisX2.LabelStyle.Font = new System.Drawing.Font(global::ႳႨ.ႭႼ.Ⴐ(4, 895128836, 12, '\u00D5'), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisX2.LabelStyle.ForeColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u03A1', 914);
			chartArea1.AxisX2.LineColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('M', 126);
			chartArea1.AxisX2.MajorGrid.Enabled = false;
			chartArea1.AxisX2.MajorGrid.LineColor = global::ႳႨ.ႼႤ.ႣႤ(313, '\u0121');
			chartArea1.AxisX2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea1.AxisX2.MajorTickMark.LineColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('0', 3);
			stripLine8.BackColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u022F', 540);
			stripLine8.BorderColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('J', 121);
			chartArea1.AxisX2.StripLines.Add(stripLine8);
			chartArea1.AxisX2.Title = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275685, '\u00B3', 6);
			chartArea1.AxisX2.TitleFont = new System.Drawing.Font(global::ႳႨ.ႭႼ.Ⴐ(5, 895128837, 27, '9'), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisX2.TitleForeColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u02B8', 651);
			chartArea1.AxisY2.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
			chartArea1.AxisY2.IsStartedFromZero = false;
			chartArea1.AxisY2.LabelStyle.Font = new System.Drawing.Font(global::ႳႨ.ႭႼ.Ⴐ(4, 895128836, 5, '\u009A'), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisY2.LabelStyle.ForeColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u01BD', 398);
			chartArea1.AxisY2.LineColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u00CA', 249);
			chartArea1.AxisY2.MajorGrid.LineColor = global::ႳႨ.ႼႤ.ႣႤ(193, '\u00D9');
			chartArea1.AxisY2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea1.AxisY2.MajorTickMark.LineColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u025C', 623);
			stripLine9.BackColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('4', 7);
			stripLine9.BorderColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u00A7', 148);
			stripLine9.BorderWidth = 2;
			chartArea1.AxisY2.StripLines.Add(stripLine9);
			chartArea1.AxisY2.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
			chartArea1.AxisY2.Title = global::ႳႨ.ႭႼ.Ⴐ(6, 895129198, 3, '\t');
			chartArea1.AxisY2.TitleFont = new System.Drawing.Font(global::ႳႨ.ႭႼ.Ⴐ(2, 895128834, 9, '0'), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisY2.TitleForeColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u022B', 536);
			chartArea1.BackColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u019C', 429);
			chartArea1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
			chartArea1.BackSecondaryColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u025D', 620);
			chartArea1.Name = global::ႳႨ.ႭႼ.Ⴐ(3, 895128849, 16, 'i');
			this.chart1.ChartAreas.Add(chartArea1);
			resources.ApplyResources(this.chart1, IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275945, '\u00BD', 4));
			legend1.Enabled = false;
			legend1.Name = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275701, ']', 2);
			this.chart1.Legends.Add(legend1);
			this.chart1.Name = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275945, '\u00BA', 4);
			series1.BorderColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('n', 88);
			series1.BorderWidth = 2;
			series1.ChartArea = global::ႳႨ.ႭႼ.Ⴐ(4, 895128854, 12, '\u00B9');
			series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
			series1.Color = System.Drawing.Color.FromArgb(32, 0, 255, 255);
			series1.Legend = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275703, '\u00E9', 0);
			series1.Name = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126586, null, 5, 13L);
			series2.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			series2.BorderWidth = 2;
			series2.ChartArea = global::ႳႨ.ႭႼ.Ⴐ(4, 895128854, 12, '\u00A9');
			series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			series2.Legend = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275702, '\r', 1);
			series2.LegendText = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633276366, '\u00EE', 5);
			series2.Name = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275722, 't', 7);
			series2.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
			series3.BorderColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u0350', 870);
			series3.BorderWidth = 3;
			series3.ChartArea = global::ႳႨ.ႭႼ.Ⴐ(5, 895128855, 21, '\u0092');
			series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			series3.Color = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u0090', 166);
			series3.Legend = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275711, ']', 8);
			series3.Name = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126530, null, 5, 3L);
			series3.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
			series3.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
			series3.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
			series4.BorderColor = global::ႳႨ.ႭႼ.ႣႰ('\u00AE', '\u00BB');
			series4.BorderWidth = 3;
			series4.ChartArea = global::ႳႨ.ႭႼ.Ⴐ(6, 895128852, 29, ';');
			series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			series4.Color = global::ႳႨ.ႭႼ.ႣႰ('\u008F', '\u009A');
			series4.Legend = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275698, '\u007F', 5);
			series4.Name = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275719, '\u00CD', 2);
			series4.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
			series4.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
			series4.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
			series5.BorderColor = global::ႳႨ.ႭႼ.ႣႰ('\u01C6', '\u01D4');
			series5.BorderWidth = 3;
			series5.ChartArea = global::ႳႨ.ႭႼ.Ⴐ(0, 895128850, 15, '+');
			series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			series5.Color = global::ႳႨ.ႭႼ.ႣႰ('\u03BD', '\u03AF');
			series5.Legend = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275711, '&', 8);
			series5.Name = global::ႳႨ.ႭႼ.Ⴐ(4, 895129185, 15, 'o');
			series5.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
			series5.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
			series5.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
			series6.BorderColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u03B2', 901);
			series6.BorderWidth = 3;
			series6.ChartArea = global::ႳႨ.ႭႼ.Ⴐ(2, 895128848, 0, '\u00E1');
			series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			series6.Color = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u00FF', 200);
			series6.Legend = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275698, '\u00A2', 5);
			series6.Name = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126545, null, 5, 2L);
			series6.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
			series6.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
			series6.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
			series7.BorderColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u0257', 612);
			series7.BorderWidth = 3;
			series7.ChartArea = global::ႳႨ.ႭႼ.Ⴐ(1, 895128851, 24, '\u0098');
			series7.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			series7.Color = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u009D', 174);
			series7.Legend = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275698, '\u0019', 5);
			series7.Name = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275737, '\u009C', 1);
			series7.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
			series7.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
			series7.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
			series8.BackSecondaryColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u0375', 832);
			series8.BorderColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u0199', 428);
			series8.BorderWidth = 8;
			series8.ChartArea = global::ႳႨ.ႭႼ.Ⴐ(7, 895128853, 18, '\\');
			series8.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
			series8.Legend = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275711, '1', 8);
			series8.MarkerBorderColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u017D', 328);
			series8.MarkerBorderWidth = 4;
			series8.MarkerColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u03C0', 1009);
			series8.MarkerSize = 10;
			series8.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
			series8.Name = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275750, '\u0018', 8);
			series8.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
			series8.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
			series8.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
			series9.BorderColor = global::ႳႨ.ႭႼ.ႣႰ('\u0247', '\u0253');
			series9.ChartArea = global::ႳႨ.ႭႼ.Ⴐ(6, 895128852, 29, 'S');
			series9.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
			series9.Legend = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275702, '\u0099', 1);
			series9.MarkerBorderColor = global::ႳႨ.ႭႼ.ႣႰ('\u0133', '\u0127');
			series9.MarkerBorderWidth = 4;
			series9.MarkerColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('V', 103);
			series9.MarkerSize = 10;
			series9.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Diamond;
			series9.Name = global::ႳႨ.ႭႼ.Ⴐ(5, 895129207, 21, '\u00E2');
			series9.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
			series9.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
			series9.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
			this.chart1.Series.Add(series1);
			this.chart1.Series.Add(series2);
			this.chart1.Series.Add(series3);
			this.chart1.Series.Add(series4);
			this.chart1.Series.Add(series5);
			this.chart1.Series.Add(series6);
			this.chart1.Series.Add(series7);
			this.chart1.Series.Add(series8);
			this.chart1.Series.Add(series9);
			title1.Font = new System.Drawing.Font(global::ႳႨ.ႭႼ.Ⴐ(5, 895128837, 24, 'W'), 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			title1.ForeColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u02E6', 725);
			title1.Name = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633276382, '+', 8);
			title1.Text = global::ႳႨ.ႭႼ.Ⴐ(3, 895128858, 17, '\u000C');
			title1.Visible = false;
			title2.Alignment = System.Drawing.ContentAlignment.BottomLeft;
			title2.DockedToChartArea = global::ႳႨ.ႭႼ.Ⴐ(6, 895128852, 29, '\u008D');
			title2.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
			title2.Font = new System.Drawing.Font(global::ႳႨ.ႭႼ.Ⴐ(5, 895128837, 25, 't'), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			title2.ForeColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u01CD', 510);
			title2.Name = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633276397, '\u00E5', 0);
			title2.Text = global::ႳႨ.ႭႼ.Ⴐ(1, 895128905, 21, '|');
			title3.Alignment = System.Drawing.ContentAlignment.TopLeft;
			title3.DockedToChartArea = global::ႳႨ.ႭႼ.Ⴐ(6, 895128852, 18, '\u009C');
			title3.Font = new System.Drawing.Font(global::ႳႨ.ႭႼ.Ⴐ(2, 895128834, 8, '\u0089'), 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			title3.ForeColor = System.Drawing.Color.FromArgb(32, 255, 255, 255);
			title3.Name = global::ႳႨ.ႭႼ.Ⴐ(3, 895129179, 18, '\u001C');
			title3.Text = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126498, null, 4, 6L);
			title4.Alignment = System.Drawing.ContentAlignment.TopLeft;
			title4.DockedToChartArea = global::ႳႨ.ႭႼ.Ⴐ(0, 895128850, 2, '\u007F');
			title4.Font = new System.Drawing.Font(global::ႳႨ.ႭႼ.Ⴐ(2, 895128834, 5, '\u00D0'), 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			title4.ForeColor = System.Drawing.Color.FromArgb(32, 255, 255, 255);
			title4.Name = global::ႳႨ.ႭႼ.Ⴐ(2, 895129172, 4, '\u00F6');
			title4.Text = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126514, null, 1, 3L);
			title4.Visible = false;
			this.chart1.Titles.Add(title1);
			this.chart1.Titles.Add(title2);
			this.chart1.Titles.Add(title3);
			this.chart1.Titles.Add(title4);
			this.chart1.Paint += new System.Windows.Forms.PaintEventHandler(this.chart1_Paint);
			this.chart1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseDown);
			this.chart1.MouseEnter += new System.EventHandler(this.chart1_MouseEnter);
			this.chart1.MouseLeave += new System.EventHandler(this.chart1_MouseLeave);
			this.chart1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseMove);
			this.chart1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseUp);
			// 
			// cmsChart
			// 
			this.cmsChart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmiItem1,
			this.tsmiItem2,
			this.tsmiItem3,
			this.tsmiItem4,
			this.tsmiItem5,
			this.tsmiItem6});
			this.cmsChart.Name = global::ႳႨ.ႭႼ.Ⴐ(4, 895129173, 19, '\u00F6');
			resources.ApplyResources(this.cmsChart, global::ႳႨ.ႭႼ.Ⴐ(5, 895129172, 11, 'L'));
			this.cmsChart.Opening += new System.ComponentModel.CancelEventHandler(this.cmsChart_Opening);
			// 
			// tsmiItem1
			// 
			this.tsmiItem1.Checked = true;
			this.tsmiItem1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsmiItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmiSubItem1});
			this.tsmiItem1.Name = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275774, '\u00DD', 2);
			resources.ApplyResources(this.tsmiItem1, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268125821, null, 3, 0L));
			this.tsmiItem1.Click += new System.EventHandler(this.OnMenuItemClick);
			// 
			// tsmiSubItem1
			// 
			this.tsmiSubItem1.Name = global::ႳႨ.ႭႼ.Ⴐ(8, 895129255, 2, '\u00FB');
			resources.ApplyResources(this.tsmiSubItem1, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126758, null, 2, 15L));
			this.tsmiSubItem1.Click += new System.EventHandler(this.OnMenuItemClick);
			// 
			// tsmiItem2
			// 
			this.tsmiItem2.Checked = true;
			this.tsmiItem2.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsmiItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmiSubItem2});
			this.tsmiItem2.Name = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275530, '\u0012', 4);
			resources.ApplyResources(this.tsmiItem2, global::ႳႨ.ႭႼ.Ⴐ(3, 895129499, 26, '\u00CD'));
			this.tsmiItem2.Click += new System.EventHandler(this.OnMenuItemClick);
			// 
			// tsmiSubItem2
			// 
			this.tsmiSubItem2.Name = global::ႳႨ.ႭႼ.Ⴐ(3, 895129278, 15, 'S');
			resources.ApplyResources(this.tsmiSubItem2, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126758, null, 8, 7L));
			this.tsmiSubItem2.Click += new System.EventHandler(this.OnMenuItemClick);
			// 
			// tsmiItem3
			// 
			this.tsmiItem3.Checked = true;
			this.tsmiItem3.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsmiItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmiSubItem3});
			this.tsmiItem3.Name = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275547, '\u008A', 0);
			resources.ApplyResources(this.tsmiItem3, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126725, null, 2, 3L));
			this.tsmiItem3.Click += new System.EventHandler(this.OnMenuItemClick);
			// 
			// tsmiSubItem3
			// 
			this.tsmiSubItem3.Name = global::ႳႨ.ႭႼ.Ⴐ(5, 895129221, 1, '\u00B5');
			resources.ApplyResources(this.tsmiSubItem3, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126734, null, 2, 6L));
			this.tsmiSubItem3.Click += new System.EventHandler(this.OnMenuItemClick);
			// 
			// tsmiItem4
			// 
			this.tsmiItem4.Checked = true;
			this.tsmiItem4.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsmiItem4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmiSubItem4});
			this.tsmiItem4.Name = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275560, '\u00FF', 0);
			resources.ApplyResources(this.tsmiItem4, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126720, null, 2, 10L));
			this.tsmiItem4.Click += new System.EventHandler(this.OnMenuItemClick);
			// 
			// tsmiSubItem4
			// 
			this.tsmiSubItem4.Name = global::ႳႨ.ႭႼ.Ⴐ(1, 895129234, 1, '^');
			resources.ApplyResources(this.tsmiSubItem4, global::ႳႨ.ႭႼ.Ⴐ(2, 895128894, 3, 'k'));
			this.tsmiSubItem4.Click += new System.EventHandler(this.OnMenuItemClick);
			// 
			// tsmiItem5
			// 
			this.tsmiItem5.Checked = true;
			this.tsmiItem5.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsmiItem5.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmiSubItem5});
			this.tsmiItem5.Name = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275573, '\u0001', 0);
			resources.ApplyResources(this.tsmiItem5, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126765, null, 4, 15L));
			this.tsmiItem5.Click += new System.EventHandler(this.OnMenuItemClick);
			// 
			// tsmiSubItem5
			// 
			this.tsmiSubItem5.Name = global::ႳႨ.ႭႼ.Ⴐ(1, 895129319, 9, '/');
			resources.ApplyResources(this.tsmiSubItem5, global::ႳႨ.ႭႼ.Ⴐ(6, 895128880, 4, 'i'));
			this.tsmiSubItem5.Click += new System.EventHandler(this.OnMenuItemClick);
			// 
			// tsmiItem6
			// 
			this.tsmiItem6.Checked = true;
			this.tsmiItem6.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsmiItem6.Name = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275589, '\u000C', 7);
			resources.ApplyResources(this.tsmiItem6, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126778, null, 2, 1L));
			this.tsmiItem6.Click += new System.EventHandler(this.OnMenuItemClick);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = global::ႳႨ.ႭႼ.Ⴐ(1, 895129288, 7, '\u00C1');
			resources.ApplyResources(this.saveFileDialog1, IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633276407, '\u009E', 8));
			this.saveFileDialog1.SupportMultiDottedExtensions = true;
			// 
			// pan_Content
			// 
			this.pan_Content.CanvasColor = System.Drawing.Color.Empty;
			this.pan_Content.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pan_Content.Controls.Add(this.chart1);
			this.pan_Content.Controls.Add(this.pan_ViewerContainer);
			this.pan_Content.Controls.Add(this.pan_Container);
			this.pan_Content.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.pan_Content, global::ႳႨ.ႭႼ.Ⴐ(7, 895128886, 30, '8'));
			this.pan_Content.Name = global::ႳႨ.ႭႼ.Ⴐ(7, 895128886, 17, 'E');
			this.pan_Content.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pan_Content.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pan_Content.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pan_Content.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pan_Content.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pan_Content.Style.GradientAngle = 90;
			// 
			// pan_ViewerContainer
			// 
			this.pan_ViewerContainer.Controls.Add(this.tlpSeries);
			resources.ApplyResources(this.pan_ViewerContainer, IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633276305, '9', 8));
			this.pan_ViewerContainer.Name = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633276314, ';', 3);
			// 
			// tlpSeries
			// 
			resources.ApplyResources(this.tlpSeries, global::ႳႨ.ႭႼ.Ⴐ(7, 895129461, 13, '/'));
			this.tlpSeries.Controls.Add(this.lbSerie1, 0, 1);
			this.tlpSeries.Controls.Add(this.lbSerie2, 0, 3);
			this.tlpSeries.Controls.Add(this.lbSerie3, 0, 5);
			this.tlpSeries.Controls.Add(this.lbSerie4, 0, 7);
			this.tlpSeries.Controls.Add(this.lbSerie5, 0, 9);
			this.tlpSeries.Controls.Add(this.cbxSerie1, 0, 2);
			this.tlpSeries.Controls.Add(this.cbxSerie2, 0, 4);
			this.tlpSeries.Controls.Add(this.cbxSerie3, 0, 6);
			this.tlpSeries.Controls.Add(this.cbxSerie4, 0, 8);
			this.tlpSeries.Controls.Add(this.cbxSerie5, 0, 10);
			this.tlpSeries.Controls.Add(this.lbSeriesTitle, 0, 0);
			this.tlpSeries.Controls.Add(this.pan_Serie1, 1, 2);
			this.tlpSeries.Controls.Add(this.pan_Serie2, 1, 4);
			this.tlpSeries.Controls.Add(this.pan_Serie3, 1, 6);
			this.tlpSeries.Controls.Add(this.pan_Serie4, 1, 8);
			this.tlpSeries.Controls.Add(this.pan_Serie5, 1, 10);
			this.tlpSeries.Name = global::ႳႨ.ႭႼ.Ⴐ(3, 895129457, 28, '\u00C9');
			// 
			// lbSerie1
			// 
			resources.ApplyResources(this.lbSerie1, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268127064, null, 4, 9L));
			this.lbSerie1.Name = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268127065, null, 5, 1L);
			// 
			// lbSerie2
			// 
			resources.ApplyResources(this.lbSerie2, global::ႳႨ.ႭႼ.Ⴐ(8, 895129456, 14, 'S'));
			this.lbSerie2.Name = global::ႳႨ.ႭႼ.Ⴐ(5, 895129469, 27, '\u009E');
			// 
			// lbSerie3
			// 
			resources.ApplyResources(this.lbSerie3, IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633276344, '\u00B6', 8));
			this.lbSerie3.Name = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633276338, 'w', 2);
			// 
			// lbSerie4
			// 
			resources.ApplyResources(this.lbSerie4, global::ႳႨ.ႭႼ.Ⴐ(8, 895129461, 9, 'k'));
			this.lbSerie4.Name = global::ႳႨ.ႭႼ.Ⴐ(5, 895129464, 10, 'y');
			// 
			// lbSerie5
			// 
			resources.ApplyResources(this.lbSerie5, global::ႳႨ.ႭႼ.Ⴐ(7, 895128844, 6, '\u00F7'));
			this.lbSerie5.Name = global::ႳႨ.ႭႼ.Ⴐ(6, 895128845, 7, '\u0011');
			// 
			// cbxSerie1
			// 
			this.cbxSerie1.DisplayMember = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633276100, '}', 6);
			resources.ApplyResources(this.cbxSerie1, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268125958, null, 3, 15L));
			this.cbxSerie1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbxSerie1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxSerie1.FormattingEnabled = true;
			this.cbxSerie1.Name = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268125952, null, 5, 10L);
			this.cbxSerie1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// cbxSerie2
			// 
			this.cbxSerie2.DisplayMember = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633276097, 'H', 3);
			resources.ApplyResources(this.cbxSerie2, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126487, null, 6, 10L));
			this.cbxSerie2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbxSerie2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxSerie2.FormattingEnabled = true;
			this.cbxSerie2.Name = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268126480, null, 1, 14L);
			this.cbxSerie2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// cbxSerie3
			// 
			this.cbxSerie3.DisplayMember = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633276100, 'V', 6);
			resources.ApplyResources(this.cbxSerie3, IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633276051, '\u00A6', 5));
			this.cbxSerie3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbxSerie3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxSerie3.FormattingEnabled = true;
			this.cbxSerie3.Name = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633276062, '\u00EE', 8);
			this.cbxSerie3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// cbxSerie4
			// 
			this.cbxSerie4.DisplayMember = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633276096, 'E', 2);
			resources.ApplyResources(this.cbxSerie4, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268127423, null, 8, 15L));
			this.cbxSerie4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbxSerie4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxSerie4.FormattingEnabled = true;
			this.cbxSerie4.Name = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268127413, null, 2, 7L);
			this.cbxSerie4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// cbxSerie5
			// 
			this.cbxSerie5.DisplayMember = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633276098, '\u008F', 0);
			resources.ApplyResources(this.cbxSerie5, IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275939, 'n', 0));
			this.cbxSerie5.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbxSerie5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxSerie5.FormattingEnabled = true;
			this.cbxSerie5.Name = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275947, 'C', 8);
			this.cbxSerie5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// lbSeriesTitle
			// 
			resources.ApplyResources(this.lbSeriesTitle, IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633276098, '\u00EB', 5));
			this.lbSeriesTitle.Name = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633276096, '\u00E0', 7);
			// 
			// pan_Serie1
			// 
			resources.ApplyResources(this.pan_Serie1, global::ႳႨ.ႭႼ.Ⴐ(6, 895129289, 26, '8'));
			this.pan_Serie1.Name = global::ႳႨ.ႭႼ.Ⴐ(7, 895129288, 31, 'N');
			// 
			// pan_Serie2
			// 
			resources.ApplyResources(this.pan_Serie2, global::ႳႨ.ႭႼ.Ⴐ(2, 895129286, 30, '\u00C6'));
			this.pan_Serie2.Name = global::ႳႨ.ႭႼ.Ⴐ(2, 895129286, 4, '\u0089');
			// 
			// pan_Serie3
			// 
			resources.ApplyResources(this.pan_Serie3, global::ႳႨ.ႭႼ.Ⴐ(8, 895129297, 31, '\u00D9'));
			this.pan_Serie3.Name = global::ႳႨ.ႭႼ.Ⴐ(2, 895129307, 8, '\t');
			// 
			// pan_Serie4
			// 
			resources.ApplyResources(this.pan_Serie4, global::ႳႨ.ႭႼ.Ⴐ(3, 895129309, 30, '\u0012'));
			this.pan_Serie4.Name = global::ႳႨ.ႭႼ.Ⴐ(7, 895129305, 6, '\u00DA');
			// 
			// pan_Serie5
			// 
			resources.ApplyResources(this.pan_Serie5, global::ႳႨ.ႭႼ.Ⴐ(8, 895129307, 2, '\u00A4'));
			this.pan_Serie5.Name = global::ႳႨ.ႭႼ.Ⴐ(8, 895129307, 12, 'n');
			// 
			// ctlComparisonPayoff
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pan_Content);
			this.Name = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633275603, '\u00CB', 0);
			this.pan_Container.ResumeLayout(false);
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
			this.cmsChart.ResumeLayout(false);
			this.pan_Content.ResumeLayout(false);
			this.pan_ViewerContainer.ResumeLayout(false);
			this.tlpSeries.ResumeLayout(false);
			this.tlpSeries.PerformLayout();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.Panel pan_Container;
		private beeUI.beeTableLayoutPanel tableLayoutPanel6;
		private System.Windows.Forms.Label lbLegend1;
		private System.Windows.Forms.Label lbLegend2;
		private System.Windows.Forms.Label lbLegend3;
		private System.Windows.Forms.Label lbLegend4;
		private System.Windows.Forms.Label lbLegend5;
		private System.Windows.Forms.Label lbLegend6;
		private System.Windows.Forms.Label lbLegend7;
		private System.Windows.Forms.Label lbLegend8;
		private System.Windows.Forms.Label lbLegend9;
		private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
		private System.Windows.Forms.ContextMenuStrip cmsChart;
		private System.Windows.Forms.ToolStripMenuItem tsmiItem1;
		private System.Windows.Forms.ToolStripMenuItem tsmiSubItem1;
		private System.Windows.Forms.ToolStripMenuItem tsmiItem2;
		private System.Windows.Forms.ToolStripMenuItem tsmiSubItem2;
		private System.Windows.Forms.ToolStripMenuItem tsmiItem3;
		private System.Windows.Forms.ToolStripMenuItem tsmiSubItem3;
		private System.Windows.Forms.ToolStripMenuItem tsmiItem4;
		private System.Windows.Forms.ToolStripMenuItem tsmiSubItem4;
		private System.Windows.Forms.ToolStripMenuItem tsmiItem5;
		private System.Windows.Forms.ToolStripMenuItem tsmiSubItem5;
		private System.Windows.Forms.ToolStripMenuItem tsmiItem6;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private DevComponents.DotNetBar.PanelEx pan_Content;
		private System.Windows.Forms.Panel pan_ViewerContainer;
		private beeUI.beeTableLayoutPanel tlpSeries;
		private System.Windows.Forms.Label lbSerie1;
		private System.Windows.Forms.Label lbSerie2;
		private System.Windows.Forms.Label lbSerie3;
		private System.Windows.Forms.Label lbSerie4;
		private System.Windows.Forms.Label lbSerie5;
		/// <summary>
		/// Each picker sits in column 0 of tlpSeries (rows 2, 4, 6, 8, 10) beside its pan_Serie
		/// panel in column 1. It is owner-drawn and only accepts picks from its list.
		/// </summary>
		private DevComponents.DotNetBar.Controls.ComboBoxEx cbxSerie1;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cbxSerie2;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cbxSerie3;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cbxSerie4;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cbxSerie5;
		private System.Windows.Forms.Label lbSeriesTitle;
		private System.Windows.Forms.Panel pan_Serie1;
		private System.Windows.Forms.Panel pan_Serie2;
		private System.Windows.Forms.Panel pan_Serie3;
		private System.Windows.Forms.Panel pan_Serie4;
		private System.Windows.Forms.Panel pan_Serie5;
	}
}
