/*
 * Builds a two-area, eight-series chart docked above a range slider.
 */
namespace PortfolioCharts
{

    internal sealed partial class StrategyChartPart : IxroLio.UI.AbstractPartControl
    {

        /// <summary>
        /// Layout stays suspended until every control is configured.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine1 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine2 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine3 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series7 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series8 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategyChartPart));
            this.chartHost.Chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.rangeSlider = new Nevron.UI.WinForm.Controls.NHRangeSlider();
            this.hoverTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.chartPanel = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.chartHost.Chart)).BeginInit();
            this.chartPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart
            // 
            this.chartHost.Chart.BackColor = System.Drawing.Color.FromArgb(31, 50, 56);
            this.chartHost.Chart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            this.chartHost.Chart.BackSecondaryColor = HedgeSettingsForm.GetDefaultColor(695, 699);
            chartArea1.AlignmentOrientation = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentOrientations.Horizontal;
            chartArea1.AlignmentStyle = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentStyles.PlotPosition;
            chartArea1.AlignWithChartArea = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(12, 8, 456479753);
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(3, 1854806378, 4L), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.LabelStyle.ForeColor = ChartPartControl3.ResolveColor('ğ', 'Ħ');
            PortfolioSettingsPanel3.ChartLabelHelper(chartArea1.AxisX.LabelStyle, true, 629, 637);
            chartArea1.AxisX.LineColor = ColorSettingsControl.GetNamedColor(129, '\u008C');
            chartArea1.AxisX.MajorGrid.LineColor = VarSettingsControl.ColorFromIndex(358, 272);
            chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisX.MajorTickMark.LineColor = ChartPartControl3.ResolveColor('ι', '\u0380');
            chartArea1.AxisX.TitleFont = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(3, 1854806378, 4L), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.TitleForeColor = ChartPartControl3.ResolveColor('ʹ', 'ʀ');
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(8, 1854806369, 10L), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.LabelStyle.ForeColor = ChartPartControl3.ResolveColor('š', 'Ř');
            chartArea1.AxisY.LineColor = ChartPartControl3.ResolveColor('D', '}');
            chartArea1.AxisY.MajorGrid.LineColor = VarSettingsControl.ColorFromIndex(76, 58);
            chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY.MajorTickMark.LineColor = ChartPartControl3.ResolveColor('Ɉ', 'ɱ');
            stripLine1.BackColor = ChartPartControl3.ResolveColor('F', '\u007F');
            stripLine1.BorderColor = ChartPartControl3.ResolveColor('ċ', 'Ĳ');
            chartArea1.AxisY.StripLines.Add(stripLine1);
            chartArea1.AxisY2.IsLabelAutoFit = false;
            chartArea1.AxisY2.LabelStyle.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(2, 1854806379, 8L), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY2.LabelStyle.ForeColor = ChartPartControl3.ResolveColor('˔', '˭');
            chartArea1.AxisY2.LineColor = ChartPartControl3.ResolveColor('͝', 'ͤ');
            chartArea1.AxisY2.MajorGrid.LineColor = VarSettingsControl.ColorFromIndex(399, 505);
            chartArea1.AxisY2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY2.MajorTickMark.LineColor = ChartPartControl3.ResolveColor('Ĥ', 'ĝ');
            stripLine2.BackColor = ChartPartControl3.ResolveColor('ό', 'ϵ');
            stripLine2.BorderColor = ChartPartControl3.ResolveColor('ǖ', 'ǯ');
            chartArea1.AxisY2.StripLines.Add(stripLine2);
            chartArea1.BackColor = ColorSettingsControl.GetNamedColor(772, '̉');
            chartArea1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea1.BackSecondaryColor = ColorSettingsControl.GetNamedColor(541, 'Ȑ');
            chartArea1.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(1, 6, 456480174);
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 81F;
            chartArea1.Position.Width = 71F;
            chartArea1.Position.X = 3F;
            chartArea1.Position.Y = 15F;
            chartArea2.AlignmentOrientation = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentOrientations.Horizontal;
            chartArea2.AlignmentStyle = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentStyles.PlotPosition;
            chartArea2.AlignWithChartArea = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(15, 1, 456480169);
            chartArea2.AxisX.IsLabelAutoFit = false;
            chartArea2.AxisX.LabelStyle.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(7, 1854806382, 15L), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea2.AxisX.LabelStyle.ForeColor = ChartPartControl3.ResolveColor('ȿ', 'Ȇ');
            chartArea2.AxisX.LineColor = ColorSettingsControl.GetNamedColor(992, 'ϭ');
            chartArea2.AxisX.MajorGrid.LineColor = VarSettingsControl.ColorFromIndex(616, 542);
            chartArea2.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea2.AxisX.MajorTickMark.LineColor = ChartPartControl3.ResolveColor('ɰ', 'ɉ');
            chartArea2.AxisY2.IsLabelAutoFit = false;
            chartArea2.AxisY2.LabelStyle.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(3, 1854806378, 1L), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea2.AxisY2.LabelStyle.ForeColor = ChartPartControl3.ResolveColor('ί', 'Ζ');
            chartArea2.AxisY2.LineColor = ChartPartControl3.ResolveColor('ϩ', 'ϐ');
            chartArea2.AxisY2.MajorGrid.LineColor = VarSettingsControl.ColorFromIndex(784, 870);
            chartArea2.AxisY2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea2.AxisY2.MajorTickMark.LineColor = ChartPartControl3.ResolveColor('ǣ', 'ǚ');
            stripLine3.BackColor = ChartPartControl3.ResolveColor('İ', 'ĉ');
            stripLine3.BorderColor = ChartPartControl3.ResolveColor('ʑ', 'ʨ');
            chartArea2.AxisY2.StripLines.Add(stripLine3);
            chartArea2.BackColor = ColorSettingsControl.GetNamedColor(464, 'ǝ');
            chartArea2.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea2.BackSecondaryColor = ColorSettingsControl.GetNamedColor(620, 'ɡ');
            chartArea2.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(9, 3, 456479746);
            chartArea2.Position.Auto = false;
            chartArea2.Position.Height = 81F;
            chartArea2.Position.Width = 20F;
            chartArea2.Position.X = 77F;
            chartArea2.Position.Y = 15F;
            this.chartHost.Chart.ChartAreas.Add(chartArea1);
            this.chartHost.Chart.ChartAreas.Add(chartArea2);
            this.chartHost.Chart.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Alignment = System.Drawing.StringAlignment.Center;
            legend1.BackColor = ColorSettingsControl.GetNamedColor(878, 'ͣ');
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            legend1.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(2, 1854806379, 1L), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            legend1.ForeColor = ChartPartControl3.ResolveColor('ŗ', 'Ů');
            legend1.IsTextAutoFit = false;
            legend1.Name = ChartPartControl2.DecodeString(3, 1813049906, typeof(SimulationChartPanel), 12L);
            this.chartHost.Chart.Legends.Add(legend1);
            this.chartHost.Chart.Location = new System.Drawing.Point(0, 0);
            this.chartHost.Chart.Name = ChartPartControl4.DecodeString(3, null, 1202621183, null);
            series1.BorderColor = HedgeSettingsControl.ColorFromSeed(179, 171);
            series1.ChartArea = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(5, 7, 456480175);
            series1.Color = System.Drawing.Color.FromArgb(196, 152, 251, 152);
            series1.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(0, 1854806377, 3L), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series1.IsValueShownAsLabel = true;
            series1.LabelAngle = -90;
            series1.LabelForeColor = ChartPartControl3.ResolveColor('̊', '̳');
            series1.LabelFormat = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409558, 9, 5);
            series1.Legend = ChartPartControl2.DecodeString(1, 1813049904, typeof(IxroLio.Portfolio.Resources.Forms.FormRenameStrategy), 5L);
            series1.Name = ReflectionHelper.DecodeString(7, 6, typeof(PartControlA), 27350447);
            series2.BorderColor = ColorSettingsControl.GetNamedColor(462, 'ǀ');
            series2.ChartArea = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(31, 0, 456480168);
            series2.Color = System.Drawing.Color.FromArgb(196, 135, 206, 250);
            series2.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(7, 1854806382, 6L), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series2.IsValueShownAsLabel = true;
            series2.LabelAngle = -90;
            series2.LabelForeColor = ChartPartControl3.ResolveColor('ɕ', 'ɬ');
            series2.LabelFormat = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409559, 4, 4);
            series2.Legend = ChartPartControl2.DecodeString(1, 1813049904, typeof(CommitmentPieChartPart.FixedColor), 6L);
            series2.Name = ReflectionHelper.DecodeString(8, 6, typeof(IxroLio.Portfolio.Resources.Forms.FormRenameStrategy), 27350431);
            series3.BorderColor = System.Drawing.Color.FromArgb(152, 152, 251);
            series3.ChartArea = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(20, 4, 456480172);
            series3.Color = System.Drawing.Color.FromArgb(196, 152, 152, 251);
            series3.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(2, 1854806379, 4L), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series3.IsValueShownAsLabel = true;
            series3.LabelAngle = -90;
            series3.LabelForeColor = ChartPartControl3.ResolveColor('ϔ', 'ϭ');
            series3.LabelFormat = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409552, 12, 3);
            series3.Legend = ChartPartControl2.DecodeString(8, 1813049913, typeof(CommitmentPieChartPart.ValueAccumulator), 8L);
            series3.Name = ReflectionHelper.DecodeString(7, 0, typeof(ChartPartControl3), 27350416);
            series4.BorderColor = System.Drawing.Color.FromArgb(251, 251, 152);
            series4.ChartArea = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(2, 5, 456480173);
            series4.Color = System.Drawing.Color.FromArgb(196, 251, 251, 152);
            series4.Enabled = false;
            series4.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(8, 1854806369, 2L), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series4.IsValueShownAsLabel = true;
            series4.LabelAngle = -90;
            series4.LabelForeColor = System.Drawing.Color.White;
            series4.LabelFormat = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409563, 1, 8);
            series4.Legend = ChartPartControl2.DecodeString(1, 1813049904, typeof(IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid), 8L);
            series4.Name = ReflectionHelper.DecodeString(0, 3, typeof(PortfolioSettingsPanel4), 27350409);
            series5.BorderColor = System.Drawing.Color.PaleGreen;
            series5.ChartArea = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(27, 4, 456479749);
            series5.Color = System.Drawing.Color.FromArgb(196, 152, 251, 152);
            series5.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(5, 1854806380, 2L), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series5.IsValueShownAsLabel = true;
            series5.IsVisibleInLegend = false;
            series5.LabelAngle = -90;
            series5.LabelForeColor = System.Drawing.Color.White;
            series5.LabelFormat = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409558, 1, 5);
            series5.Legend = ChartPartControl2.DecodeString(0, 1813049905, typeof(ReflectionHelper.NumericColumnType), 10L);
            series5.Name = ChartPartControl3.DecodeString(8, typeof(ChartPartControl2), typeof(PayoffAnalysisControl.ExportCleanupState), 1105043607);
            series5.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series6.BorderColor = System.Drawing.Color.LightSkyBlue;
            series6.ChartArea = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(25, 2, 456479747);
            series6.Color = System.Drawing.Color.FromArgb(196, 135, 206, 250);
            series6.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(6, 1854806383, 9L), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series6.IsValueShownAsLabel = true;
            series6.IsVisibleInLegend = false;
            series6.LabelAngle = -90;
            series6.LabelForeColor = System.Drawing.Color.White;
            series6.LabelFormat = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409557, 12, 6);
            series6.Legend = ChartPartControl2.DecodeString(4, 1813049909, typeof(AxisAccess), 8L);
            series6.Name = ChartPartControl4.DecodeString(8, null, 1202621171, null);
            series6.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series7.BorderColor = System.Drawing.Color.FromArgb(152, 152, 251);
            series7.ChartArea = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(12, 7, 456479750);
            series7.Color = System.Drawing.Color.FromArgb(196, 152, 152, 251);
            series7.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(2, 1854806379, 15L), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series7.IsValueShownAsLabel = true;
            series7.IsVisibleInLegend = false;
            series7.LabelAngle = -90;
            series7.LabelForeColor = System.Drawing.Color.White;
            series7.LabelFormat = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409557, 5, 6);
            series7.Legend = ChartPartControl2.DecodeString(5, 1813049908, typeof(ItemPickerForm), 9L);
            series7.Name = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(0, 1271192615, null, typeof(GridPartControl.AlertGridPanel.ItemHolderFourteen));
            series7.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series8.BorderColor = System.Drawing.Color.FromArgb(251, 251, 152);
            series8.ChartArea = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(25, 7, 456479750);
            series8.Color = System.Drawing.Color.FromArgb(196, 251, 251, 152);
            series8.Enabled = false;
            series8.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(4, 1854806381, 2L), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series8.IsValueShownAsLabel = true;
            series8.IsVisibleInLegend = false;
            series8.LabelAngle = -90;
            series8.LabelForeColor = System.Drawing.Color.White;
            series8.LabelFormat = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409556, 0, 7);
            series8.Legend = ChartPartControl2.DecodeString(3, 1813049906, typeof(PartControlB), 5L);
            series8.Name = ChartPartControl4.DecodeString(1, null, 1202621160, null);
            series8.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            this.chartHost.Chart.Series.Add(series1);
            this.chartHost.Chart.Series.Add(series2);
            this.chartHost.Chart.Series.Add(series3);
            this.chartHost.Chart.Series.Add(series4);
            this.chartHost.Chart.Series.Add(series5);
            this.chartHost.Chart.Series.Add(series6);
            this.chartHost.Chart.Series.Add(series7);
            this.chartHost.Chart.Series.Add(series8);
            this.chartHost.Chart.Size = new System.Drawing.Size(955, 439);
            this.chartHost.Chart.TabIndex = 4;
            this.chartHost.Chart.Text = ReflectionHelper.DecodeString(5, 6, typeof(IxroLio.Portfolio.ctlIxroLioPortfolio.PortfolioViewType), 27350167);
            title1.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            title1.DockedToChartArea = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(4, 8, 456480160);
            title1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            title1.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(2, 1854806379, 8L), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title1.ForeColor = System.Drawing.Color.White;
            title1.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409563, 12, 3);
            title1.Text = ReflectionHelper.DecodeString(15, 8, typeof(SimulationChartPanel2.StrategyDeltaCapture), 27350845);
            title2.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(4, 1854806381, 0L), 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title2.ForeColor = System.Drawing.Color.White;
            title2.Name = TextDecoder.LookupString(1020528816, 13, 2);
            title2.Text = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(12, 5, 456480263);
            this.chartHost.Chart.Titles.Add(title1);
            this.chartHost.Chart.Titles.Add(title2);
            // 
            // rangeSlider
            // 
            this.rangeSlider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rangeSlider.LargeChange = 10D;
            this.rangeSlider.Location = new System.Drawing.Point(0, 439);
            this.rangeSlider.Maximum = 100D;
            this.rangeSlider.Minimum = 0D;
            this.rangeSlider.MinimumSize = new System.Drawing.Size(34, 17);
            this.rangeSlider.Name = IxroLio.Portfolio.Properties.Resources.DecodeString(6, 1854806310, 7L);
            this.rangeSlider.Range = ((Nevron.GraphicsCore.NRange1DD)(resources.GetObject(ChartPartControl2.DecodeString(2, 1813049801, typeof(HistoryMeshDialog), 9L))));
            this.rangeSlider.Size = new System.Drawing.Size(955, 17);
            this.rangeSlider.SmallChange = 1D;
            this.rangeSlider.TabIndex = 5;
            this.rangeSlider.Text = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409646, 6, 3);
            this.rangeSlider.Value = 0D;
            this.rangeSlider.RangeChanged += new Nevron.UI.WinForm.Controls.RangeSliderEventHandler(this.OnRangeSliderValueChanged);
            // 
            // hoverTooltip
            // 
            this.hoverTooltip.AutoPopDelay = 60000;
            this.hoverTooltip.InitialDelay = 500;
            this.hoverTooltip.ReshowDelay = 100;
            // 
            // chartPanel
            // 
            this.chartPanel.CanvasColor = System.Drawing.Color.Empty;
            this.chartPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chartPanel.Controls.Add(this.chartHost.Chart);
            this.chartPanel.Controls.Add(this.rangeSlider);
            this.chartPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.chartPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartPanel.Location = new System.Drawing.Point(0, 0);
            this.chartPanel.Name = BloombergSecurityImporter.DecodeString('<', 790972877, null, 0);
            this.chartPanel.Size = new System.Drawing.Size(955, 456);
            this.chartPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.chartPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.chartPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.chartPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.chartPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.chartPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.chartPanel.Style.GradientAngle = 90;
            this.chartPanel.TabIndex = 6;
            // 
            // StrategyChartPart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chartPanel);
            this.DoubleBuffered = false;
            this.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(3, 1854806378, 13L), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = ChartPartControl4.DecodeString(6, null, 1202621147, null);
            this.Size = new System.Drawing.Size(955, 456);
            ((System.ComponentModel.ISupportInitialize)(this.chartHost.Chart)).EndInit();
            this.chartPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
