/*
 * Lays out a two-area, five-series chart above a range slider, inside a filling panel.
 */
namespace PortfolioCharts {
    internal sealed partial class ChartPartControl : IxroLio.UI.AbstractPartControl {
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1;
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2;
            System.Windows.Forms.DataVisualization.Charting.Legend legend1;
            System.Windows.Forms.DataVisualization.Charting.Series series1;
            System.Windows.Forms.DataVisualization.Charting.Series series2;
            System.Windows.Forms.DataVisualization.Charting.Series series3;
            System.Windows.Forms.DataVisualization.Charting.Series series4;
            System.Windows.Forms.DataVisualization.Charting.Series series5;
            System.Windows.Forms.DataVisualization.Charting.Title title1;
            System.ComponentModel.ComponentResourceManager resources;

            chartHost.components = new System.ComponentModel.Container();

            chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();

            chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            series3 = new System.Windows.Forms.DataVisualization.Charting.Series();

            series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartPartControl));

            chartHost.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            rangeSlider = new Nevron.UI.WinForm.Controls.NHRangeSlider();

            chartHost.toolTip = new System.Windows.Forms.ToolTip(chartHost.components);

            chartHost.panel = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)chartHost.chart).BeginInit();
            chartHost.panel.SuspendLayout();
            this.SuspendLayout();

            chartHost.chart.BackColor = PortfolioPanel.MakeArgbColor(31, 50, 56, 358, 'Ċ');
            chartHost.chart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartHost.chart.BackSecondaryColor = PortfolioColorPanel.PickColor(876, '͐');

            chartArea1.AlignmentOrientation = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentOrientations.Horizontal;
            chartArea1.AlignmentStyle = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentStyles.PlotPosition;
            chartArea1.AlignWithChartArea = PortfolioWorkspaceControl.LookupString(2016743071, 0, null, 'û');
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(8, null, 5, 659709411), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chartArea1.AxisX.LabelStyle.ForeColor = CashFlowSettingsPanel.MakeColor('Ǳ', 'Ǝ');
            PortfolioHistoryForm.SetLabelStyleOption<System.Windows.Forms.DataVisualization.Charting.LabelStyle>(chartArea1.AxisX.LabelStyle, true, 725, 693);
            chartArea1.AxisX.LineColor = CashFlowSettingsPanel.MakeColor('ċ', 'Ŵ');
            chartArea1.AxisX.MajorGrid.LineColor = SuspendedStrategyPair.PickHighlightColor(655, 739);
            chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisX.MajorTickMark.LineColor = CashFlowSettingsPanel.MakeColor('ǈ', 'Ʒ');
            chartArea1.AxisX.TitleFont = new System.Drawing.Font(CorrelationPartControl.ResolveText(22, null, 5, 659709411), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            chartArea1.AxisX.TitleForeColor = CashFlowSettingsPanel.MakeColor('ǖ', 'Ʃ');
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(11, null, 6, 659709408), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chartArea1.AxisY.LabelStyle.ForeColor = CashFlowSettingsPanel.MakeColor('7', 'H');
            chartArea1.AxisY.LineColor = CashFlowSettingsPanel.MakeColor('ǲ', 'ƍ');
            chartArea1.AxisY.MajorGrid.LineColor = SuspendedStrategyPair.PickHighlightColor(39, 75);
            chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY.MajorTickMark.LineColor = CashFlowSettingsPanel.MakeColor('Ș', 'ɧ');
            chartArea1.AxisY2.IsLabelAutoFit = false;
            chartArea1.AxisY2.LabelStyle.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(0, null, 4, 659709410), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chartArea1.AxisY2.LabelStyle.ForeColor = CashFlowSettingsPanel.MakeColor('Į', 'ő');
            chartArea1.AxisY2.LineColor = CashFlowSettingsPanel.MakeColor('˰', 'ʏ');
            chartArea1.AxisY2.MajorGrid.LineColor = SuspendedStrategyPair.PickHighlightColor(569, 597);
            chartArea1.AxisY2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY2.MajorTickMark.LineColor = CashFlowSettingsPanel.MakeColor('^', '!');
            chartArea1.AxisY2.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
            chartArea1.AxisY2.Title = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(17, 692730002, null, 5);
            chartArea1.AxisY2.TitleFont = new System.Drawing.Font(CorrelationPartControl.ResolveText(4, null, 6, 659709408), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            chartArea1.AxisY2.TitleForeColor = CashFlowSettingsPanel.MakeColor('ʾ', 'ˁ');
            chartArea1.BackColor = PortfolioGridControl.GetTransparentOrDefault(813, 864);
            chartArea1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea1.BackSecondaryColor = PortfolioGridControl.GetTransparentOrDefault(256, 333);
            chartArea1.Name = PortfolioRecord.DecodeString(null, 5, 491054139, 'ù');
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 86f;
            chartArea1.Position.Width = 71f;
            chartArea1.Position.X = 3f;
            chartArea1.Position.Y = 11f;

            chartArea2.AlignmentOrientation = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentOrientations.Horizontal;
            chartArea2.AlignmentStyle = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentStyles.PlotPosition;
            chartArea2.AlignWithChartArea = PortfolioRecord.DecodeString(null, 4, 491054138, 'e');
            chartArea2.AxisX.IsLabelAutoFit = false;
            chartArea2.AxisX.LabelStyle.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(2, null, 4, 659709410), 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            chartArea2.AxisX.LabelStyle.ForeColor = CashFlowSettingsPanel.MakeColor('ˋ', 'ʴ');
            chartArea2.AxisX.LineColor = CashFlowSettingsPanel.MakeColor('Ƞ', 'ɟ');
            chartArea2.AxisX.MajorGrid.LineColor = SuspendedStrategyPair.PickHighlightColor(228, 136);
            chartArea2.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea2.AxisX.MajorTickMark.LineColor = CashFlowSettingsPanel.MakeColor('ɍ', 'Ȳ');
            chartArea2.AxisY2.IsLabelAutoFit = false;
            chartArea2.AxisY2.LabelStyle.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(30, null, 2, 659709412), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chartArea2.AxisY2.LabelStyle.ForeColor = CashFlowSettingsPanel.MakeColor('ͻ', '̄');
            chartArea2.AxisY2.LineColor = CashFlowSettingsPanel.MakeColor('¯', 'Ð');
            chartArea2.AxisY2.MajorGrid.LineColor = SuspendedStrategyPair.PickHighlightColor(868, 776);
            chartArea2.AxisY2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea2.AxisY2.MajorTickMark.LineColor = CashFlowSettingsPanel.MakeColor('Ǥ', 'ƛ');
            chartArea2.BackColor = PortfolioGridControl.GetTransparentOrDefault(77, 0);
            chartArea2.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea2.BackSecondaryColor = PortfolioGridControl.GetTransparentOrDefault(813, 864);
            chartArea2.Name = PortfolioWorkspaceControl.LookupString(2016743070, 1, null, 'W');
            chartArea2.Position.Auto = false;
            chartArea2.Position.Height = 86f;
            chartArea2.Position.Width = 20f;
            chartArea2.Position.X = 77f;
            chartArea2.Position.Y = 11f;

            chartHost.chart.ChartAreas.Add(chartArea1);
            chartHost.chart.ChartAreas.Add(chartArea2);

            chartHost.chart.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Alignment = System.Drawing.StringAlignment.Center;
            legend1.BackColor = PortfolioGridControl.GetTransparentOrDefault(338, 287);
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            legend1.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(20, null, 8, 659709422), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            legend1.ForeColor = CashFlowSettingsPanel.MakeColor('ų', 'Č');
            IxroLio.Portfolio.Resources.Controls.Simulation.SetLegendOption<System.Windows.Forms.DataVisualization.Charting.Legend>(legend1, false, 298, 314);
            legend1.Name = PortfolioWorkspaceControl.LookupStringB('C', 5, 864652685);

            chartHost.chart.Legends.Add(legend1);
            chartHost.chart.Location = new System.Drawing.Point(0, 0);
            chartHost.chart.Name = ItemPickerForm.LookUpString(null, 1379919012, null, 6);

            chartHost.chart.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
            series1.BorderColor = PortfolioWorkspaceControl.ChooseColor(420, 429);
            series1.ChartArea = PortfolioRecord.DecodeString(null, 6, 491054136, '^');
            series1.Color = System.Drawing.Color.FromArgb(196, 152, 251, 152);
            series1.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(28, null, 2, 659709412), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            series1.IsValueShownAsLabel = true;
            series1.IsXValueIndexed = true;
            series1.LabelAngle = -90;
            series1.LabelForeColor = CashFlowSettingsPanel.MakeColor('º', 'Å');
            series1.LabelFormat = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(18, 692729908, null, 6);
            series1.Legend = PortfolioWorkspaceControl.LookupStringB('\u0012', 7, 864652687);
            series1.LegendText = PortfolioRecord.DecodeString(null, 1, 491054224, '\u008C');
            series1.Name = PortfolioWorkspaceControl.LookupString(2016743055, 3, null, '\u0019');

            series2.BorderColor = SuspendedStrategyPair.PickHighlightColor(47, 66);
            series2.ChartArea = PortfolioRecord.DecodeString(null, 6, 491054136, 'ü');
            series2.Color = System.Drawing.Color.FromArgb(196, 255, 69, 0);
            series2.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(18, null, 4, 659709410), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            series2.IsValueShownAsLabel = true;
            series2.IsXValueIndexed = true;
            series2.LabelAngle = -90;
            series2.LabelForeColor = System.Drawing.Color.White;
            series2.LabelFormat = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(22, 692729910, null, 4);
            series2.Legend = PortfolioWorkspaceControl.LookupStringB('D', 3, 864652683);
            series2.LegendText = CorrelationPartControl.ResolveText(27, null, 8, 659709294);
            series2.Name = ImportHelper.DecodeText(840860969, 4, null, typeof(IxroLio.Portfolio.Import.GallalorImport.PositionRecord));

            series3.BorderColor = System.Drawing.Color.PaleGreen;
            series3.ChartArea = PortfolioWorkspaceControl.LookupString(2016743063, 8, null, '»');
            series3.Color = System.Drawing.Color.FromArgb(196, 152, 251, 152);
            series3.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(25, null, 0, 659709414), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            series3.IsValueShownAsLabel = true;
            series3.IsVisibleInLegend = false;
            series3.LabelForeColor = System.Drawing.Color.White;
            series3.LabelFormat = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(9, 692729904, null, 2);
            series3.Legend = PortfolioWorkspaceControl.LookupStringB('\u0018', 8, 864652672);
            series3.LegendText = HedgeHistoryPanel.DecodeString(null, 4, 1728778890, '\u00AD');
            series3.Name = PortfolioWorkspaceControl.LookupStringB('§', 6, 864652583);
            series3.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;

            series4.BorderColor = System.Drawing.Color.Coral;
            series4.ChartArea = PortfolioWorkspaceControl.LookupString(2016743068, 3, null, '©');
            series4.Color = System.Drawing.Color.FromArgb(196, 255, 69, 0);
            series4.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(17, null, 8, 659709422), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            series4.IsValueShownAsLabel = true;
            series4.IsVisibleInLegend = false;
            series4.LabelForeColor = System.Drawing.Color.White;
            series4.LabelFormat = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(28, 692729909, null, 7);
            series4.Legend = PortfolioWorkspaceControl.LookupStringB('Ù', 2, 864652682);
            series4.LegendText = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(0, 1365469509, typeof(ChartTextResources));
            series4.Name = ItemPickerForm.LookUpString(null, 1379918957, null, 5);
            series4.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;

            series5.BorderColor = System.Drawing.Color.Yellow;
            series5.ChartArea = PortfolioWorkspaceControl.LookupString(2016743063, 8, null, '¹');
            series5.Color = System.Drawing.Color.FromArgb(196, 255, 255, 0);
            series5.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(13, null, 6, 659709408), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            series5.IsValueShownAsLabel = true;
            series5.LabelForeColor = System.Drawing.Color.White;
            series5.LabelFormat = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(7, 692729914, null, 8);
            series5.Legend = PortfolioWorkspaceControl.LookupStringB('·', 8, 864652672);
            series5.LegendText = PortfolioWorkspaceControl.LookupString(2016743040, 7, null, '×');
            series5.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(31, 692729997, null, 0);
            series5.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;

            chartHost.chart.Series.Add(series1);
            chartHost.chart.Series.Add(series2);
            chartHost.chart.Series.Add(series3);
            chartHost.chart.Series.Add(series4);
            chartHost.chart.Series.Add(series5);
            chartHost.chart.Size = new System.Drawing.Size(988, 444);
            chartHost.chart.TabIndex = 3;
            chartHost.chart.Text = HedgeHistoryPanel.DecodeString(null, 8, 1728778909, '\u0080');

            title1.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            title1.DockedToChartArea = PortfolioRecord.DecodeString(null, 0, 491054142, 'À');
            title1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            title1.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(19, null, 7, 659709409), 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            title1.ForeColor = System.Drawing.Color.White;
            title1.Name = PortfolioWorkspaceControl.LookupString(2016743212, 2, null, '¢');
            title1.Text = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(6, 692729856, null, 0);
            chartHost.chart.Titles.Add(title1);

            rangeSlider.Dock = System.Windows.Forms.DockStyle.Bottom;
            rangeSlider.LargeChange = 10d;
            rangeSlider.Location = new System.Drawing.Point(0, 444);
            rangeSlider.Maximum = 100d;
            rangeSlider.Minimum = 0d;
            rangeSlider.MinimumSize = new System.Drawing.Size(34, 17);
            rangeSlider.Name = PortfolioWorkspaceControl.LookupStringB('9', 7, 864652702);
            rangeSlider.Range = (Nevron.GraphicsCore.NRange1DD)resources.GetObject(HedgeHistoryPanel.DecodeString(null, 7, 1728779117, 'Â'));
            rangeSlider.Size = new System.Drawing.Size(988, 17);
            rangeSlider.SmallChange = 1d;
            rangeSlider.TabIndex = 4;
            rangeSlider.Text = HedgeHistoryPanel.DecodeString(null, 7, 1728779106, 'v');
            rangeSlider.Value = 0d;

            chartHost.toolTip.AutoPopDelay = 60000;
            chartHost.toolTip.InitialDelay = 500;
            chartHost.toolTip.ReshowDelay = 100;

            chartHost.panel.CanvasColor = System.Drawing.Color.Empty;
            chartHost.panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chartHost.panel.Controls.Add(chartHost.chart);
            chartHost.panel.Controls.Add(rangeSlider);
            chartHost.panel.DisabledBackColor = System.Drawing.Color.Empty;
            chartHost.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            chartHost.panel.Location = new System.Drawing.Point(0, 0);
            chartHost.panel.Name = PortfolioWorkspaceControl.LookupString(2016743135, 0, null, '\u008C');
            chartHost.panel.Size = new System.Drawing.Size(988, 461);
            chartHost.panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            chartHost.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            chartHost.panel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            chartHost.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            chartHost.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            chartHost.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            chartHost.panel.Style.GradientAngle = 90;
            chartHost.panel.TabIndex = 5;

            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(chartHost.panel);
            this.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(2, null, 6, 659709408), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Name = PortfolioWorkspaceControl.LookupString(2016743096, 8, null, '&');
            this.Size = new System.Drawing.Size(988, 461);
            ((System.ComponentModel.ISupportInitialize)chartHost.chart).EndInit();
            chartHost.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
