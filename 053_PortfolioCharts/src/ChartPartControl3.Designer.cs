using DevComponents.DotNetBar;
using beeUI;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl3 : IxroLio.UI.AbstractPartControl
    {
        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine1 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartPartControl3));
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartPanel = new System.Windows.Forms.Panel();
            this.layout.Ⴈ = new beeUI.beeTableLayoutPanel();
            this.primaryLabel = new System.Windows.Forms.Label();
            this.valueLabel = new System.Windows.Forms.Label();
            this.percentLabel = new System.Windows.Forms.Label();
            this.hintLabel = new System.Windows.Forms.Label();
            this.layout.Ⴄ = new System.Windows.Forms.Label();
            this.layout.Ⴀ = new System.Windows.Forms.Label();
            this.layout.Ⴓ = new System.Windows.Forms.ToolTip(this.components);
            this.layout.Ⴍ = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            this.chartPanel.SuspendLayout();
            this.layout.Ⴈ.SuspendLayout();
            this.layout.Ⴍ.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart
            // 
            this.chart.BackColor = PortfolioSettingsPanel.MakeColor(31, 50, 56, 'Λ', 'Ω');
            this.chart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            this.chart.BackSecondaryColor = HedgeSettingsForm.GetDefaultColor(256, 268);
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelStyle.Enabled = false;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(4, 1854806381, 4L), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.LabelStyle.ForeColor = ResolveColor('Ļ', 'Ă');
            chartArea1.AxisX.LineColor = ResolveColor('Ͼ', 'χ');
            chartArea1.AxisX.MajorGrid.LineColor = VarSettingsControl.ColorFromIndex(706, 692);
            chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisX.MajorTickMark.LineColor = ResolveColor('ŏ', 'Ŷ');
            chartArea1.AxisX.TitleFont = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(2, 1854806379, 14L), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.TitleForeColor = ResolveColor('͍', '\u0374');
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(7, 1854806382, 0L), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.LabelStyle.ForeColor = ResolveColor('ˁ', '˸');
            chartArea1.AxisY.LineColor = ResolveColor('ʪ', 'ʓ');
            chartArea1.AxisY.MajorGrid.LineColor = VarSettingsControl.ColorFromIndex(803, 853);
            chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY.MajorTickMark.LineColor = ResolveColor('ǯ', 'ǖ');
            chartArea1.AxisY.TitleFont = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(7, 1854806382, 1L), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.TitleForeColor = ResolveColor('A', 'x');
            chartArea1.AxisY2.IsLabelAutoFit = false;
            chartArea1.AxisY2.IsStartedFromZero = false;
            chartArea1.AxisY2.LabelStyle.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(4, 1854806381, 7L), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY2.LabelStyle.ForeColor = ResolveColor('ϻ', 'ς');
            chartArea1.AxisY2.LineColor = ResolveColor('ϙ', 'Ϡ');
            chartArea1.AxisY2.MajorGrid.LineColor = VarSettingsControl.ColorFromIndex(38, 80);
            chartArea1.AxisY2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY2.MajorTickMark.LineColor = ResolveColor('Ǎ', 'Ǵ');
            stripLine1.BackColor = ResolveColor('ȳ', 'Ȋ');
            stripLine1.BorderColor = ResolveColor('ž', 'Ň');
            chartArea1.AxisY2.StripLines.Add(stripLine1);
            chartArea1.AxisY2.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Horizontal;
            chartArea1.AxisY2.Title = IxroLio.Portfolio.Properties.Resources.DecodeString(1, 1854806456, 2L);
            chartArea1.AxisY2.TitleFont = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(3, 1854806378, 13L), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY2.TitleForeColor = ResolveColor('-', '\u0014');
            chartArea1.BackColor = ColorSettingsControl.GetNamedColor(110, 'c');
            chartArea1.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴄ(5, 7, 456480175);
            this.chart.ChartAreas.Add(chartArea1);
            resources.ApplyResources(this.chart, ChartPartControl4.DecodeString(6, null, 1202621267, null));
            legend1.BackColor = ColorSettingsControl.GetNamedColor(904, '΅');
            legend1.Enabled = false;
            legend1.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(5, 1854806380, 0L), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            legend1.ForeColor = ResolveColor('Ύ', 'η');
            legend1.IsTextAutoFit = false;
            legend1.Name = ChartPartControl2.DecodeString(2, 1813049907, typeof(PortfolioSettingsPanel2), 14L);
            this.chart.Legends.Add(legend1);
            this.chart.Name = ChartPartControl4.DecodeString(1, null, 1202621268, null);
            series1.ChartArea = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴄ(23, 3, 456480171);
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series1.IsXValueIndexed = true;
            series1.Legend = ChartPartControl2.DecodeString(1, 1813049904, typeof(CorrelationSettingsControl), 11L);
            series1.MarkerBorderColor = ResolveColor('Ϡ', 'ϙ');
            series1.MarkerBorderWidth = 3;
            series1.MarkerColor = ColorSettingsControl.GetNamedColor(265, 'Ą');
            series1.MarkerSize = 6;
            series1.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series1.Name = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(1, 1271192982, null, typeof(ChartPartControl3.ChartMode));
            series1.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            this.chart.Series.Add(series1);
            title1.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            title1.DockedToChartArea = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴄ(28, 4, 456480172);
            title1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            title1.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(6, 1854806383, 14L), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title1.ForeColor = ResolveColor('ɥ', 'ɜ');
            title1.Name = TextDecoder.LookupString(1020528822, 5, 4);
            title1.Text = ChartElementHelper.ႥႷ(14, 6, typeof(PortfolioChartControl2.CutoffDateFilter), 27350835);
            this.chart.Titles.Add(title1);
            // 
            // chartPanel
            // 
            this.chartPanel.BackColor = HedgeSettingsForm.GetDefaultColor(285, 273);
            this.chartPanel.Controls.Add(this.layout.Ⴈ);
            resources.ApplyResources(this.chartPanel, BloombergSecurityImporter.DecodeString('\u0081', 790972870, null, 4));
            this.chartPanel.Name = BloombergSecurityImporter.DecodeString('>', 790972866, null, 0);
            // 
            // layout.Ⴈ
            // 
            resources.ApplyResources(this.layout.Ⴈ, ChartPartControl2.DecodeString(3, 1813049888, typeof(PortfolioChartControl.RateState), 3L));
            this.layout.Ⴈ.Controls.Add(this.primaryLabel, 1, 0);
            this.layout.Ⴈ.Controls.Add(this.valueLabel, 2, 0);
            this.layout.Ⴈ.Controls.Add(this.percentLabel, 3, 0);
            this.layout.Ⴈ.Controls.Add(this.hintLabel, 4, 0);
            this.layout.Ⴈ.Controls.Add(this.layout.Ⴄ, 5, 0);
            this.layout.Ⴈ.Controls.Add(this.layout.Ⴀ, 6, 0);
            this.layout.Ⴈ.Name = ChartPartControl2.DecodeString(1, 1813049890, typeof(SimulationChartPanel2.DisplayMode), 2L);
            // 
            // primaryLabel
            // 
            resources.ApplyResources(this.primaryLabel, ChartPartControl4.DecodeString(2, null, 1202621266, null));
            this.primaryLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.primaryLabel.Name = ChartPartControl4.DecodeString(7, null, 1202621271, null);
            this.layout.Ⴓ.SetToolTip(this.primaryLabel, resources.GetString(DecodeString(0, typeof(SimulationAnalysisView.TypeInitHelper), typeof(PayoffAnalysisControl.DelegateCache), 1105044478)));
            this.primaryLabel.Click += new System.EventHandler(this.HandleLabelEvent);
            // 
            // valueLabel
            // 
            resources.ApplyResources(this.valueLabel, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႷႷ(null, 1713409991, 8, 4));
            this.valueLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.valueLabel.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႷႷ(null, 1713409987, 13, 0);
            this.layout.Ⴓ.SetToolTip(this.valueLabel, resources.GetString(ChartPartControl4.DecodeString(1, null, 1202621361, null)));
            this.valueLabel.Click += new System.EventHandler(this.HandleLabelEvent);
            // 
            // percentLabel
            // 
            resources.ApplyResources(this.percentLabel, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႷႷ(null, 1713410013, 9, 5));
            this.percentLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.percentLabel.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႷႷ(null, 1713410009, 14, 1);
            this.layout.Ⴓ.SetToolTip(this.percentLabel, resources.GetString(ChartElementHelper.ႥႷ(0, 6, typeof(RegionCodeMap.Selectors), 27350204)));
            this.percentLabel.Click += new System.EventHandler(this.HandleLabelEvent);
            // 
            // hintLabel
            // 
            resources.ApplyResources(this.hintLabel, IxroLio.Portfolio.Properties.Resources.DecodeString(4, 1854806482, 7L));
            this.hintLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hintLabel.Name = IxroLio.Portfolio.Properties.Resources.DecodeString(3, 1854806485, 8L);
            this.hintLabel.Click += new System.EventHandler(this.HandleLabelEvent);
            // 
            // layout.Ⴄ
            // 
            resources.ApplyResources(this.layout.Ⴄ, ChartPartControl4.DecodeString(3, null, 1202621187, null));
            this.layout.Ⴄ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.layout.Ⴄ.Name = ChartPartControl4.DecodeString(7, null, 1202621191, null);
            this.layout.Ⴄ.Click += new System.EventHandler(this.HandleLabelEvent);
            // 
            // layout.Ⴀ
            // 
            resources.ApplyResources(this.layout.Ⴀ, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႷႷ(null, 1713409542, 7, 7));
            this.layout.Ⴀ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.layout.Ⴀ.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႷႷ(null, 1713409542, 6, 7);
            this.layout.Ⴓ.SetToolTip(this.layout.Ⴀ, resources.GetString(BloombergSecurityImporter.DecodeString('Ú', 790972746, null, 6)));
            this.layout.Ⴀ.Click += new System.EventHandler(this.HandleLabelEvent);
            // 
            // layout.Ⴓ
            // 
            this.layout.Ⴓ.AutoPopDelay = 60000;
            this.layout.Ⴓ.InitialDelay = 500;
            this.layout.Ⴓ.ReshowDelay = 100;
            // 
            // layout.Ⴍ
            // 
            this.layout.Ⴍ.CanvasColor = System.Drawing.Color.Empty;
            this.layout.Ⴍ.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.layout.Ⴍ.Controls.Add(this.chart);
            this.layout.Ⴍ.Controls.Add(this.chartPanel);
            this.layout.Ⴍ.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.layout.Ⴍ, ChartElementHelper.ႥႷ(8, 6, typeof(ႤႨႥ), 27351033));
            this.layout.Ⴍ.Name = ChartElementHelper.ႥႷ(9, 4, typeof(SimulationChartPanel2.StrategyValueCapture), 27351035);
            this.layout.Ⴍ.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.layout.Ⴍ.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.layout.Ⴍ.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.layout.Ⴍ.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.layout.Ⴍ.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.layout.Ⴍ.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.layout.Ⴍ.Style.GradientAngle = 90;
            // 
            // ChartPartControl3
            // 
            resources.ApplyResources(this, ChartPartControl2.DecodeString(8, 1813049891, typeof(PortfolioSettingsPanel3), 15L));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layout.Ⴍ);
            this.Name = ChartPartControl2.DecodeString(6, 1813050041, typeof(PortfolioSettingsPanel2), 15L);
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.chartPanel.ResumeLayout(false);
            this.layout.Ⴈ.ResumeLayout(false);
            this.layout.Ⴈ.PerformLayout();
            this.layout.Ⴍ.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
