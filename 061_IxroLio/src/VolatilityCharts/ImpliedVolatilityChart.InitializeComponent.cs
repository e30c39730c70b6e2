/*
 * Builds a two-area chart, a grid of labels and a range slider inside one header panel, and starts
 * a 150 ms refresh timer.
 */
using IxroLio.UI;
using AppResources = IxroLio.Volatility.Properties.Resources;
using ComparisonResources = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison;
using RealTimeResources = IxroLio.Volatility.Resources.ctlImpliedRealTime;
using SkewnessResources = IxroLio.Volatility.Resources.CtlSkewness;

namespace VolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChart : AbstractPartControl
    {
        /// <summary>
        /// Chart initialization and all layouts stay suspended until every child is added; they
        /// resume only at the end, so layout runs once.
        /// </summary>
        private void InitializeComponent()
        {
            this.chartModel.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine1 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine2 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine3 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine4 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImpliedVolatilityChart));
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series7 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series8 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series9 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series10 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series11 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series12 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series13 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series14 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series15 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series16 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series17 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title3 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title4 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title5 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.chartModel.ImpliedLabel = new System.Windows.Forms.Label();
            this.impliedLabel = new System.Windows.Forms.Label();
            this.dateLabel = new System.Windows.Forms.Label();
            this.chartModel.HistoricalLabel = new System.Windows.Forms.Label();
            this.chartModel.UpperLabel = new System.Windows.Forms.Label();
            this.chartModel.LowerLabel = new System.Windows.Forms.Label();
            this.hv50Label = new System.Windows.Forms.Label();
            this.chartModel.SpreadLabel = new System.Windows.Forms.Label();
            this.footerLabel = new System.Windows.Forms.Label();
            this.hv75Label = new System.Windows.Forms.Label();
            this.spotLabel = new System.Windows.Forms.Label();
            this.hv150Label = new System.Windows.Forms.Label();
            this.closeLabel = new System.Windows.Forms.Label();
            this.bandLabel = new System.Windows.Forms.Label();
            this.impliedLabelA = new System.Windows.Forms.Label();
            this.historicalLabel = new System.Windows.Forms.Label();
            this.chartModel.AverageLabel = new System.Windows.Forms.Label();
            this.chartModel.ReferenceLabel = new System.Windows.Forms.Label();
            this.dateLabel2 = new System.Windows.Forms.Label();
            this.footerLabel2 = new System.Windows.Forms.Label();
            this.chartModel.TitleLabel = new System.Windows.Forms.Label();
            this.chartModel.DateLabel = new System.Windows.Forms.Label();
            this.axisLabelX = new System.Windows.Forms.Label();
            this.chartModel.ValueLabel = new System.Windows.Forms.Label();
            this.chartModel.ChangeLabel = new System.Windows.Forms.Label();
            this.axisLabelY = new System.Windows.Forms.Label();
            this.chartModel.RangeLabel = new System.Windows.Forms.Label();
            this.legendLabel = new System.Windows.Forms.Label();
            this.deltaLabel = new System.Windows.Forms.Label();
            this.chartModel.NoteLabel = new System.Windows.Forms.Label();
            this.chartModel.FooterLabel = new System.Windows.Forms.Label();
            this.rangeSlider = new Nevron.UI.WinForm.Controls.NHRangeSlider();
            this.chartModel.refreshTimer = new System.Windows.Forms.Timer(this.chartModel.components);
            this.chartModel.HeaderPanel = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            this.layoutPanel.SuspendLayout();
            this.chartModel.HeaderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart
            // 
            this.chart.BackColor = System.Drawing.Color.FromArgb(31, 50, 56);
            this.chart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            this.chart.BackSecondaryColor = ComparisonResources.GetNamedColor('\u034F', 878);
            chartArea1.AxisX.LabelStyle.Enabled = false;
            chartArea1.AxisX.LineColor = ComparisonResources.GetNamedColor('\u0131', 273);
            chartArea1.AxisX.MajorGrid.LineColor = ColorForCode('\u0296', 715);
            chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisX.MajorTickMark.LineColor = ComparisonResources.GetNamedColor('\u017B', 347);
            UiPropertyHelpers.SetStripLineColor(stripLine1, ComparisonResources.GetNamedColor('\u0314', 820), 246, 146);
            StringTable.SetStripLineColors(stripLine1, ComparisonResources.GetNamedColor('\u0333', 787), '\u0253', 635);
            chartArea1.AxisX.StripLines.Add(stripLine1);
            ImpliedVolatilityChart2.ConfigureAxisFlags(chartArea1.AxisY, false, 463, '\u0197');
            ImpliedVolatilityChart2.ConfigureAxisFlags(chartArea1.AxisY, false, 958, '\u03E7');
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.LabelStyle.ForeColor = ComparisonResources.GetNamedColor('\u00CD', 237);
            chartArea1.AxisY.LineColor = ComparisonResources.GetNamedColor('\u02BB', 667);
            chartArea1.AxisY.MajorGrid.Enabled = false;
            chartArea1.AxisY.MajorGrid.LineColor = ColorForCode('\u00D0', 141);
            chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY.MajorTickMark.LineColor = ComparisonResources.GetNamedColor('\u0319', 825);
            chartArea1.AxisY.Title = ComparisonResources.DecodeString(null, 5, 1604671740);
            chartArea1.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.TitleForeColor = ComparisonResources.GetNamedColor('\u0121', 257);
            ImpliedVolatilityChart2.ConfigureAxisFlags(chartArea1.AxisY2, false, 942, '\u03F6');
            ImpliedVolatilityChart2.ConfigureAxisFlags(chartArea1.AxisY2, false, 743, '\u02BE');
            chartArea1.AxisY2.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY2.LabelStyle.ForeColor = ComparisonResources.GetNamedColor('\u00AD', 141);
            chartArea1.AxisY2.LabelStyle.Format = StringTable.LookupString(5L, 4, 1668618783, null);
            chartArea1.AxisY2.LineColor = ComparisonResources.GetNamedColor('\u007F', 95);
            chartArea1.AxisY2.MajorGrid.LineColor = ColorForCode('\u01C7', 410);
            chartArea1.AxisY2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY2.MajorTickMark.LineColor = ComparisonResources.GetNamedColor('\u00D6', 246);
            chartArea1.AxisY2.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
            chartArea1.AxisY2.Title = RealTimeResources.BuildText(289763294, 5, 1);
            chartArea1.AxisY2.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY2.TitleForeColor = ComparisonResources.GetNamedColor('\u01E6', 454);
            chartArea1.BackColor = ColorForCode('\u0389', 982);
            chartArea1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea1.BackSecondaryColor = ColorForCode('\u02EE', 689);
            chartArea1.Name = "Default";
            chartArea2.AlignWithChartArea = "Default";
            ImpliedVolatilityChart2.ConfigureAxisFlags(chartArea2.AxisX, false, 255, '\u00A7');
            chartArea2.AxisX.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea2.AxisX.LabelStyle.ForeColor = ComparisonResources.GetNamedColor('\u0152', 370);
            chartArea2.AxisX.LabelStyle.Format = AppResources.LookupString(4, null, 684263610, typeof(IxroLio.Volatility.Controls.Charts.ctlImpliedCompare));
            chartArea2.AxisX.LineColor = ComparisonResources.GetNamedColor('D', 100);
            chartArea2.AxisX.MajorGrid.LineColor = ColorForCode('\u00A4', 249);
            chartArea2.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea2.AxisX.MajorTickMark.LineColor = ComparisonResources.GetNamedColor('\u039E', 958);
            UiPropertyHelpers.SetStripLineColor(stripLine2, ComparisonResources.GetNamedColor('\u0164', 324), 149, 241);
            StringTable.SetStripLineColors(stripLine2, ComparisonResources.GetNamedColor('\u0371', 849), '\u0117', 319);
            chartArea2.AxisX.StripLines.Add(stripLine2);
            ImpliedVolatilityChart2.ConfigureAxisFlags(chartArea2.AxisY2, false, 961, '\u0399');
            ImpliedVolatilityChart2.ConfigureAxisFlags(chartArea2.AxisY2, false, 37, '|');
            chartArea2.AxisY2.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea2.AxisY2.LabelStyle.ForeColor = ComparisonResources.GetNamedColor('\u0092', 178);
            chartArea2.AxisY2.LabelStyle.Format = StringTable.LookupString(11L, 7, 1668618780, null);
            chartArea2.AxisY2.LineColor = ComparisonResources.GetNamedColor('\u0344', 868);
            chartArea2.AxisY2.MajorGrid.LineColor = ColorForCode('\u012A', 375);
            chartArea2.AxisY2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea2.AxisY2.MajorTickMark.LineColor = ComparisonResources.GetNamedColor('2', 18);
            UiPropertyHelpers.SetStripLineColor(stripLine3, ComparisonResources.GetNamedColor('I', 109), 903, 995);
            StringTable.SetStripLineColors(stripLine3, ComparisonResources.GetNamedColor('\u0205', 545), '\u0127', 271);
            stripLine3.BorderWidth = 2;
            IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.SetStripLineInterval(stripLine3, 75D, '\u02AE', '\u02B8');
            UiPropertyHelpers.SetStripLineColor(stripLine4, ComparisonResources.GetNamedColor('\u034A', 873), 823, 851);
            StringTable.SetStripLineColors(stripLine4, ComparisonResources.GetNamedColor('\u020C', 559), '\u00CA', 226);
            stripLine4.BorderWidth = 2;
            IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.SetStripLineInterval(stripLine4, 25D, '\u01BA', '\u01AC');
            chartArea2.AxisY2.StripLines.Add(stripLine3);
            chartArea2.AxisY2.StripLines.Add(stripLine4);
            chartArea2.AxisY2.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
            chartArea2.AxisY2.Title = ComparisonResources.DecodeString(null, 8, 1604672689);
            chartArea2.AxisY2.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea2.AxisY2.TitleForeColor = ComparisonResources.GetNamedColor('\u00DE', 254);
            chartArea2.BackColor = ColorForCode('\u022E', 625);
            chartArea2.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea2.BackSecondaryColor = ColorForCode('\u03D6', 905);
            chartArea2.Name = "ChartArea1";
            this.chart.ChartAreas.Add(chartArea1);
            this.chart.ChartAreas.Add(chartArea2);
            resources.ApplyResources(this.chart, StringTable.LookupString(2L, 3, 1668618411, null));
            legend1.Alignment = System.Drawing.StringAlignment.Center;
            legend1.BackColor = ColorForCode('\u0122', 381);
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            legend1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            StyleLegend(legend1, ComparisonResources.GetNamedColor('\u02EB', 715), '\u023E', 614);
            SkewnessResources.SetLegendState(legend1, false, 401, 409);
            legend1.Name = "Live Scenario";
            legend2.Alignment = System.Drawing.StringAlignment.Center;
            legend2.BackColor = ColorForCode('\u02E0', 703);
            legend2.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            SkewnessResources.SetLegendState(legend2, false, 185, 176);
            legend2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            StyleLegend(legend2, ComparisonResources.GetNamedColor('\u01D2', 498), '\u0206', 606);
            SkewnessResources.SetLegendState(legend2, false, 699, 691);
            legend2.Name = "Default";
            this.chart.Legends.Add(legend1);
            this.chart.Legends.Add(legend2);
            this.chart.Name = StringTable.LookupString(14L, 2, 1668618410, null);
            series1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            series1.BackSecondaryColor = System.Drawing.Color.FromArgb(32, 0, 0, 128);
            series1.BorderColor = System.Drawing.Color.FromArgb(128, 255, 255, 255);
            series1.BorderWidth = 2;
            series1.ChartArea = "Default";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            series1.Color = System.Drawing.Color.FromArgb(32, 0, 192, 255);
            series1.IsXValueIndexed = true;
            series1.Legend = "Live Scenario";
            series1.Name = AppResources.LookupString(0, null, 684264466, typeof(IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport));
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Date;
            series2.BorderColor = System.Drawing.Color.FromArgb(192, 158, 38, 38);
            series2.BorderWidth = 2;
            series2.ChartArea = "Default";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Color = System.Drawing.Color.FromArgb(192, 158, 38, 38);
            series2.IsXValueIndexed = true;
            series2.Legend = "Live Scenario";
            series2.Name = RealTimeResources.BuildText(289763299, 4, 2);
            series2.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Date;
            series2.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series3.BorderColor = System.Drawing.Color.FromArgb(192, 50, 247, 247);
            series3.BorderWidth = 2;
            series3.ChartArea = "Default";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series3.Color = System.Drawing.Color.FromArgb(192, 50, 247, 247);
            series3.IsXValueIndexed = true;
            series3.Legend = "Live Scenario";
            series3.Name = RealTimeResources.BuildText(289763317, 5, 2);
            series3.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Date;
            series3.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series4.BorderColor = System.Drawing.Color.FromArgb(192, 247, 247, 50);
            series4.BorderWidth = 2;
            series4.ChartArea = "Default";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series4.Color = System.Drawing.Color.FromArgb(192, 247, 247, 50);
            series4.IsXValueIndexed = true;
            series4.Legend = "Live Scenario";
            series4.Name = RealTimeResources.BuildText(289763081, 4, 6);
            series4.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Date;
            series4.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series5.BorderColor = System.Drawing.Color.FromArgb(192, 247, 50, 247);
            series5.BorderWidth = 2;
            series5.ChartArea = "Default";
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series5.Color = System.Drawing.Color.FromArgb(192, 247, 50, 247);
            series5.IsXValueIndexed = true;
            series5.Legend = "Live Scenario";
            series5.Name = RealTimeResources.BuildText(289763078, 0, 14);
            series5.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Date;
            series5.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series6.BorderColor = System.Drawing.Color.FromArgb(192, 50, 247, 70);
            series6.BorderWidth = 2;
            series6.ChartArea = "Default";
            series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series6.Color = System.Drawing.Color.FromArgb(192, 50, 247, 70);
            series6.IsXValueIndexed = true;
            series6.Legend = "Live Scenario";
            series6.Name = RealTimeResources.BuildText(289763090, 2, 12);
            series6.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Date;
            series6.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series7.BorderColor = System.Drawing.Color.FromArgb(192, 247, 50, 70);
            series7.BorderWidth = 2;
            series7.ChartArea = "Default";
            series7.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series7.Color = System.Drawing.Color.FromArgb(192, 247, 50, 70);
            series7.IsXValueIndexed = true;
            series7.Legend = "Live Scenario";
            series7.Name = RealTimeResources.BuildText(289763114, 0, 4);
            series7.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Date;
            series7.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series8.BorderColor = System.Drawing.Color.FromArgb(253, 158, 38);
            series8.BorderWidth = 3;
            series8.ChartArea = "Default";
            series8.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series8.Color = System.Drawing.Color.FromArgb(253, 158, 38);
            series8.IsXValueIndexed = true;
            series8.Legend = "Live Scenario";
            series8.Name = AppResources.LookupString(6, null, 684264473, typeof(IxroLio.Volatility.Resources.ctlImpliedRealTime));
            series8.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Date;
            series8.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series9.BorderColor = System.Drawing.Color.FromArgb(158, 38, 38);
            series9.BorderWidth = 2;
            series9.ChartArea = "ChartArea1";
            series9.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            series9.Color = System.Drawing.Color.FromArgb(64, 158, 38, 38);
            series9.IsXValueIndexed = true;
            series9.Legend = "Default";
            series9.Name = ComparisonResources.DecodeString(null, 0, 1604671729);
            series9.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Date;
            series9.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series10.BorderColor = System.Drawing.Color.FromArgb(50, 247, 247);
            series10.BorderWidth = 2;
            series10.ChartArea = "ChartArea1";
            series10.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            series10.Color = System.Drawing.Color.FromArgb(64, 50, 247, 247);
            series10.IsXValueIndexed = true;
            series10.Legend = "Default";
            series10.Name = RealTimeResources.BuildText(289763116, 8, 3);
            series10.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Date;
            series10.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series11.BorderColor = System.Drawing.Color.FromArgb(247, 247, 50);
            series11.BorderWidth = 2;
            series11.ChartArea = "ChartArea1";
            series11.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            series11.Color = System.Drawing.Color.FromArgb(32, 247, 247, 50);
            series11.IsXValueIndexed = true;
            series11.Legend = "Default";
            series11.Name = StringTable.LookupString(14L, 6, 1668619977, null);
            series11.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Date;
            series11.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series12.BorderColor = System.Drawing.Color.FromArgb(247, 50, 247);
            series12.BorderWidth = 2;
            series12.ChartArea = "ChartArea1";
            series12.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            series12.Color = System.Drawing.Color.FromArgb(64, 247, 50, 247);
            series12.IsXValueIndexed = true;
            series12.Legend = "Default";
            series12.Name = AppResources.LookupString(3, null, 684264499, typeof(ImpliedVolatilityChart2.SeriesHandlers));
            series12.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Date;
            series12.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series13.BorderColor = System.Drawing.Color.FromArgb(50, 247, 70);
            series13.BorderWidth = 2;
            series13.ChartArea = "ChartArea1";
            series13.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            series13.Color = System.Drawing.Color.FromArgb(32, 50, 247, 70);
            series13.IsXValueIndexed = true;
            series13.Legend = "Default";
            series13.Name = ComparisonResources.DecodeString(null, 6, 1604671719);
            series13.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Date;
            series13.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series14.BorderColor = System.Drawing.Color.FromArgb(247, 50, 70);
            series14.BorderWidth = 2;
            series14.ChartArea = "ChartArea1";
            series14.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            series14.Color = System.Drawing.Color.FromArgb(64, 247, 50, 70);
            series14.IsXValueIndexed = true;
            series14.Legend = "Default";
            series14.Name = RealTimeResources.BuildText(289763122, 6, 8);
            series14.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Date;
            series14.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series15.BorderColor = System.Drawing.Color.FromArgb(253, 158, 38);
            series15.BorderWidth = 2;
            series15.ChartArea = "ChartArea1";
            series15.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            series15.Color = System.Drawing.Color.FromArgb(64, 253, 158, 38);
            series15.IsXValueIndexed = true;
            series15.Legend = "Default";
            series15.Name = StringTable.LookupString(8L, 8, 1668619929, null);
            series15.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Date;
            series15.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series16.BorderColor = System.Drawing.Color.FromArgb(253, 158, 38);
            series16.BorderWidth = 3;
            series16.ChartArea = "ChartArea1";
            series16.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series16.Color = System.Drawing.Color.FromArgb(253, 158, 38);
            series16.IsXValueIndexed = true;
            series16.Legend = "Default";
            series16.Name = ComparisonResources.DecodeString(null, 5, 1604671639);
            series16.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            series16.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series17.BorderColor = PickNamedColor('\u022E', 631);
            series17.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            series17.BorderWidth = 2;
            series17.ChartArea = "ChartArea1";
            series17.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series17.Color = PickNamedColor('\u0165', 316);
            series17.IsXValueIndexed = true;
            series17.Legend = "Default";
            series17.Name = StringTable.LookupString(4L, 5, 1668619904, null);
            series17.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            series17.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            this.chart.Series.Add(series1);
            this.chart.Series.Add(series2);
            this.chart.Series.Add(series3);
            this.chart.Series.Add(series4);
            this.chart.Series.Add(series5);
            this.chart.Series.Add(series6);
            this.chart.Series.Add(series7);
            this.chart.Series.Add(series8);
            this.chart.Series.Add(series9);
            this.chart.Series.Add(series10);
            this.chart.Series.Add(series11);
            this.chart.Series.Add(series12);
            this.chart.Series.Add(series13);
            this.chart.Series.Add(series14);
            this.chart.Series.Add(series15);
            this.chart.Series.Add(series16);
            this.chart.Series.Add(series17);
            title1.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            title1.DockedToChartArea = "Default";
            title1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            title1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title1.ForeColor = ComparisonResources.GetNamedColor('\u0111', 305);
            title1.Name = "Elevation";
            title1.Text = "Elevation";
            title2.DockedToChartArea = "Default";
            title2.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            title2.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            title2.Name = StringTable.LookupString(12L, 7, 1668619000, null);
            title2.Text = StringTable.LookupString(10L, 0, 1668618878, null);
            title3.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            title3.DockedToChartArea = "ChartArea1";
            title3.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            title3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title3.ForeColor = System.Drawing.Color.White;
            title3.Name = ComparisonResources.DecodeString(null, 3, 1604673067);
            title3.Text = "Elevation";
            title4.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            title4.DockedToChartArea = "ChartArea1";
            title4.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            title4.Name = "Title3";
            title4.Text = "Open Condition";
            title5.DockedToChartArea = "ChartArea1";
            title5.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            title5.Name = "Title2";
            title5.Text = "Live Session Historical data";
            title5.Visible = false;
            this.chart.Titles.Add(title1);
            this.chart.Titles.Add(title2);
            this.chart.Titles.Add(title3);
            this.chart.Titles.Add(title4);
            this.chart.Titles.Add(title5);
            // 
            // layoutPanel
            // 
            this.layoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.layoutPanel, ComparisonResources.DecodeString(null, 7, 1604672793));
            this.layoutPanel.Controls.Add(this.titleLabel, 0, 0);
            this.layoutPanel.Controls.Add(this.chartModel.ImpliedLabel, 2, 0);
            this.layoutPanel.Controls.Add(this.impliedLabel, 4, 0);
            this.layoutPanel.Controls.Add(this.dateLabel, 6, 0);
            this.layoutPanel.Controls.Add(this.chartModel.HistoricalLabel, 8, 0);
            this.layoutPanel.Controls.Add(this.chartModel.UpperLabel, 10, 0);
            this.layoutPanel.Controls.Add(this.chartModel.LowerLabel, 12, 0);
            this.layoutPanel.Controls.Add(this.hv50Label, 14, 0);
            this.layoutPanel.Controls.Add(this.chartModel.SpreadLabel, 2, 1);
            this.layoutPanel.Controls.Add(this.footerLabel, 8, 1);
            this.layoutPanel.Controls.Add(this.hv75Label, 3, 2);
            this.layoutPanel.Controls.Add(this.spotLabel, 6, 2);
            this.layoutPanel.Controls.Add(this.hv150Label, 8, 2);
            this.layoutPanel.Controls.Add(this.closeLabel, 10, 2);
            this.layoutPanel.Controls.Add(this.bandLabel, 12, 2);
            this.layoutPanel.Controls.Add(this.impliedLabelA, 14, 2);
            this.layoutPanel.Controls.Add(this.historicalLabel, 1, 0);
            this.layoutPanel.Controls.Add(this.chartModel.AverageLabel, 3, 0);
            this.layoutPanel.Controls.Add(this.chartModel.ReferenceLabel, 5, 0);
            this.layoutPanel.Controls.Add(this.dateLabel2, 7, 0);
            this.layoutPanel.Controls.Add(this.footerLabel2, 9, 0);
            this.layoutPanel.Controls.Add(this.chartModel.TitleLabel, 11, 0);
            this.layoutPanel.Controls.Add(this.chartModel.DateLabel, 13, 0);
            this.layoutPanel.Controls.Add(this.axisLabelX, 15, 0);
            this.layoutPanel.Controls.Add(this.chartModel.ValueLabel, 5, 1);
            this.layoutPanel.Controls.Add(this.chartModel.ChangeLabel, 11, 1);
            this.layoutPanel.Controls.Add(this.axisLabelY, 5, 2);
            this.layoutPanel.Controls.Add(this.chartModel.RangeLabel, 7, 2);
            this.layoutPanel.Controls.Add(this.legendLabel, 9, 2);
            this.layoutPanel.Controls.Add(this.deltaLabel, 11, 2);
            this.layoutPanel.Controls.Add(this.chartModel.NoteLabel, 13, 2);
            this.layoutPanel.Controls.Add(this.chartModel.FooterLabel, 15, 2);
            this.layoutPanel.Name = ComparisonResources.DecodeString(null, 2, 1604672796);
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, StringTable.LookupString(12L, 8, 1668619192, null));
            this.titleLabel.Name = StringTable.LookupString(11L, 5, 1668619189, null);
            // 
            // labelR0C2
            // 
            resources.ApplyResources(this.chartModel.ImpliedLabel, StringTable.LookupString(1L, 3, 1668618296, null));
            this.chartModel.ImpliedLabel.Name = StringTable.LookupString(2L, 7, 1668618300, null);
            // 
            // impliedLabel
            // 
            resources.ApplyResources(this.impliedLabel, AppResources.LookupString(6, null, 684264382, typeof(IxroLio.Volatility.Forms.FrmTriggerLevels)));
            this.impliedLabel.Name = AppResources.LookupString(6, null, 684264382, typeof(IxroLio.Volatility.Controls.ctlVolatility));
            // 
            // dateLabel
            // 
            resources.ApplyResources(this.dateLabel, AppResources.LookupString(4, null, 684264366, typeof(ComparisonRunner.FixedValueProvider)));
            this.dateLabel.Name = AppResources.LookupString(8, null, 684264354, typeof(IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.ImpliedDataBuilder));
            // 
            // labelR0C8
            // 
            resources.ApplyResources(this.chartModel.HistoricalLabel, RealTimeResources.BuildText(289763043, 3, 2));
            this.chartModel.HistoricalLabel.Name = RealTimeResources.BuildText(289763043, 3, 8);
            // 
            // labelR0C10
            // 
            resources.ApplyResources(this.chartModel.UpperLabel, StringTable.LookupString(7L, 5, 1668618717, null));
            this.chartModel.UpperLabel.Name = StringTable.LookupString(14L, 5, 1668618717, null);
            // 
            // labelR0C12
            // 
            resources.ApplyResources(this.chartModel.LowerLabel, StringTable.LookupString(12L, 0, 1668618717, null));
            this.chartModel.LowerLabel.Name = StringTable.LookupString(0L, 6, 1668618715, null);
            // 
            // hv50Label
            // 
            resources.ApplyResources(this.hv50Label, RealTimeResources.BuildText(289763053, 0, 12));
            this.hv50Label.Name = RealTimeResources.BuildText(289763049, 4, 8);
            // 
            // labelR1C2
            // 
            resources.ApplyResources(this.chartModel.SpreadLabel, AppResources.LookupString(8, null, 684264359, typeof(ImpliedVolatilityChart2.OffsetTransform)));
            this.layoutPanel.SetColumnSpan(this.chartModel.SpreadLabel, 3);
            this.chartModel.SpreadLabel.Name = AppResources.LookupString(6, null, 684264361, typeof(IxroLio.Volatility.Controls.Charts.ctlVolatilityCone));
            // 
            // footerLabel
            // 
            resources.ApplyResources(this.footerLabel, RealTimeResources.BuildText(289763068, 6, 3));
            this.layoutPanel.SetColumnSpan(this.footerLabel, 3);
            this.footerLabel.Name = RealTimeResources.BuildText(289763058, 8, 15);
            // 
            // hv75Label
            // 
            resources.ApplyResources(this.hv75Label, RealTimeResources.BuildText(289763046, 1, 2));
            this.layoutPanel.SetColumnSpan(this.hv75Label, 2);
            this.hv75Label.Name = RealTimeResources.BuildText(289763042, 5, 14);
            // 
            // spotLabel
            // 
            resources.ApplyResources(this.spotLabel, ComparisonResources.DecodeString(null, 6, 1604672715));
            this.spotLabel.Name = ComparisonResources.DecodeString(null, 8, 1604672709);
            // 
            // hv150Label
            // 
            resources.ApplyResources(this.hv150Label, AppResources.LookupString(1, null, 684263734, typeof(IxroLio.Volatility.Controls.Charts.ctlHistoryProbability.ExpiryFilter)));
            this.hv150Label.Name = AppResources.LookupString(6, null, 684263729, typeof(IxroLio.Volatility.Controls.Charts.CtlSkewness.HandlerCache));
            // 
            // closeLabel
            // 
            resources.ApplyResources(this.closeLabel, AppResources.LookupString(8, null, 684263685, typeof(IxroLio.Volatility.Classes.TStrikeSkewChartData)));
            this.closeLabel.Name = AppResources.LookupString(7, null, 684263690, typeof(IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.ComparisonWorker));
            // 
            // bandLabel
            // 
            resources.ApplyResources(this.bandLabel, AppResources.LookupString(5, null, 684263886, typeof(ComparisonRunner.DateSetUpdater)));
            this.bandLabel.Name = AppResources.LookupString(1, null, 684263882, typeof(ImpliedVolatilityChart2.LevelDistanceCalculator));
            // 
            // impliedLabelA
            // 
            resources.ApplyResources(this.impliedLabelA, RealTimeResources.BuildText(289762069, 6, 10));
            this.impliedLabelA.Name = RealTimeResources.BuildText(289762064, 3, 12);
            // 
            // historicalLabel
            // 
            resources.ApplyResources(this.historicalLabel, ComparisonResources.DecodeString(null, 0, 1604673011));
            this.historicalLabel.Name = ComparisonResources.DecodeString(null, 8, 1604673019);
            // 
            // labelR0C3
            // 
            resources.ApplyResources(this.chartModel.AverageLabel, AppResources.LookupString(5, null, 684264189, typeof(IxroLio.Volatility.Controls.ctlVolatility)));
            this.chartModel.AverageLabel.Name = AppResources.LookupString(1, null, 684264185, typeof(IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility));
            // 
            // labelR0C5
            // 
            resources.ApplyResources(this.chartModel.ReferenceLabel, RealTimeResources.BuildText(289761734, 6, 1));
            this.chartModel.ReferenceLabel.Name = RealTimeResources.BuildText(289761735, 7, 2);
            // 
            // dateLabel2
            // 
            resources.ApplyResources(this.dateLabel2, AppResources.LookupString(1, null, 684263731, typeof(ComparisonRunner.ExpiryDateHolder)));
            this.dateLabel2.Name = AppResources.LookupString(2, null, 684263728, typeof(IxroLio.Volatility.Controls.Charts.ctlHistoryProbability));
            // 
            // footerLabel2
            // 
            resources.ApplyResources(this.footerLabel2, RealTimeResources.BuildText(289761728, 7, 10));
            this.footerLabel2.Name = RealTimeResources.BuildText(289761734, 1, 0);
            // 
            // labelR0C11
            // 
            resources.ApplyResources(this.chartModel.TitleLabel, StringTable.LookupString(2L, 5, 1668618901, null));
            this.chartModel.TitleLabel.Name = StringTable.LookupString(3L, 2, 1668618898, null);
            // 
            // labelR0C13
            // 
            resources.ApplyResources(this.chartModel.DateLabel, StringTable.LookupString(9L, 7, 1668618305, null));
            this.chartModel.DateLabel.Name = StringTable.LookupString(11L, 5, 1668618307, null);
            // 
            // axisLabelX
            // 
            resources.ApplyResources(this.axisLabelX, StringTable.LookupString(5L, 1, 1668618947, null));
            this.axisLabelX.Name = StringTable.LookupString(15L, 6, 1668618948, null);
            // 
            // labelR1C5
            // 
            resources.ApplyResources(this.chartModel.ValueLabel, StringTable.LookupString(5L, 5, 1668618906, null));
            this.chartModel.ValueLabel.Name = StringTable.LookupString(7L, 5, 1668618906, null);
            // 
            // labelR1C11
            // 
            resources.ApplyResources(this.chartModel.ChangeLabel, StringTable.LookupString(10L, 0, 1668618901, null));
            this.chartModel.ChangeLabel.Name = StringTable.LookupString(8L, 2, 1668618903, null);
            // 
            // axisLabelY
            // 
            resources.ApplyResources(this.axisLabelY, StringTable.LookupString(7L, 7, 1668618985, null));
            this.axisLabelY.Name = StringTable.LookupString(10L, 7, 1668618985, null);
            // 
            // labelR2C7
            // 
            resources.ApplyResources(this.chartModel.RangeLabel, AppResources.LookupString(0, null, 684263948, typeof(ImpliedVolatilityChart2.SeriesHandlers)));
            this.chartModel.RangeLabel.Name = AppResources.LookupString(6, null, 684263946, typeof(ComparisonRunner.MarketDateCollector));
            // 
            // legendLabel
            // 
            resources.ApplyResources(this.legendLabel, StringTable.LookupString(2L, 8, 1668618898, null));
            this.legendLabel.Name = StringTable.LookupString(8L, 4, 1668618910, null);
            // 
            // deltaLabel
            // 
            resources.ApplyResources(this.deltaLabel, StringTable.LookupString(10L, 5, 1668618946, null));
            this.deltaLabel.Name = StringTable.LookupString(3L, 8, 1668618959, null);
            // 
            // labelR2C13
            // 
            resources.ApplyResources(this.chartModel.NoteLabel, StringTable.LookupString(14L, 4, 1668618885, null));
            this.chartModel.NoteLabel.Name = StringTable.LookupString(15L, 0, 1668618881, null);
            // 
            // labelR2C15
            // 
            resources.ApplyResources(this.chartModel.FooterLabel, RealTimeResources.BuildText(289763137, 4, 8));
            this.chartModel.FooterLabel.Name = RealTimeResources.BuildText(289763137, 4, 5);
            // 
            // rangeSlider
            // 
            resources.ApplyResources(this.rangeSlider, ComparisonResources.DecodeString(null, 3, 1604672791));
            this.rangeSlider.LargeChange = 10D;
            this.rangeSlider.Maximum = 100D;
            this.rangeSlider.Minimum = 0D;
            this.rangeSlider.Name = ComparisonResources.DecodeString(null, 7, 1604672787);
            this.rangeSlider.Range = ((Nevron.GraphicsCore.NRange1DD)(resources.GetObject(StringTable.LookupString(12L, 5, 1668619939, null))));
            this.rangeSlider.SmallChange = 1D;
            this.rangeSlider.Value = 0D;
            this.rangeSlider.RangeChanged += new Nevron.UI.WinForm.Controls.RangeSliderEventHandler(this.OnRangeSliderChanged);
            // 
            // refreshTimer
            // 
            this.chartModel.refreshTimer.Enabled = true;
            this.chartModel.refreshTimer.Interval = 150;
            this.chartModel.refreshTimer.Tick += new System.EventHandler(this.OnRefreshTick);
            // 
            // mainPanel
            // 
            this.chartModel.HeaderPanel.CanvasColor = System.Drawing.Color.Empty;
            this.chartModel.HeaderPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chartModel.HeaderPanel.Controls.Add(this.chart);
            this.chartModel.HeaderPanel.Controls.Add(this.layoutPanel);
            this.chartModel.HeaderPanel.Controls.Add(this.rangeSlider);
            this.chartModel.HeaderPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.chartModel.HeaderPanel, StringTable.LookupString(13L, 7, 1668619948, null));
            this.chartModel.HeaderPanel.Name = StringTable.LookupString(3L, 3, 1668619944, null);
            this.chartModel.HeaderPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.chartModel.HeaderPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.chartModel.HeaderPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.chartModel.HeaderPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.chartModel.HeaderPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.chartModel.HeaderPanel.Style.GradientAngle = 90;
            // 
            // ImpliedVolatilityChart
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chartModel.HeaderPanel);
            this.Name = StringTable.LookupString(2L, 2, 1668619945, null);
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.chartModel.HeaderPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
