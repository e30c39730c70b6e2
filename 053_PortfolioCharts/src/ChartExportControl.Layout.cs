using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    internal sealed partial class ChartExportControl : IxroLio.UI.AbstractPartControl
    {
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartExportControl));
            this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            controlHost.StrikeRangeSlider = new Nevron.UI.WinForm.Controls.NHRangeSlider();
            controlHost.HintTooltip = new System.Windows.Forms.ToolTip(components);
            controlHost.ChartPanel = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            controlHost.ChartPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart1
            // 
            this.chart.BackColor = System.Drawing.Color.FromArgb(31, 50, 56);
            this.chart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            this.chart.BackSecondaryColor = QuickAlertsPanel.GetColorOrDefault('\u01A6', '\u01A8');
            // 
            // chartArea1
            // 
            chartArea1.AlignmentOrientation = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentOrientations.Horizontal;
            chartArea1.AlignmentStyle = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentStyles.PlotPosition;
            chartArea1.AlignWithChartArea = "Opt";
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Verdana", 9F);
            chartArea1.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.AxisX.LabelStyle.IsEndLabelVisible = true;
            chartArea1.AxisX.LineColor = System.Drawing.Color.White;
            chartArea1.AxisX.MajorGrid.LineColor = IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.GetLineColor(266, 349);
            chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisX.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartArea1.AxisX.TitleFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            chartArea1.AxisX.TitleForeColor = System.Drawing.Color.White;
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Verdana", 9F);
            chartArea1.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.AxisY.LineColor = System.Drawing.Color.White;
            chartArea1.AxisY.MajorGrid.LineColor = IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.GetLineColor(33, 118);
            chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartArea1.AxisY.Title = "Riesgo";
            chartArea1.AxisY.TitleFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            chartArea1.AxisY.TitleForeColor = System.Drawing.Color.White;
            chartArea1.AxisY2.IsLabelAutoFit = false;
            chartArea1.AxisY2.LabelStyle.Font = new System.Drawing.Font("Verdana", 9F);
            chartArea1.AxisY2.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.AxisY2.LineColor = System.Drawing.Color.White;
            chartArea1.AxisY2.MajorGrid.LineColor = IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.GetLineColor(121, 46);
            chartArea1.AxisY2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY2.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartArea1.BackColor = PortfolioChartControl3.PickColor(505, 491);
            chartArea1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea1.BackSecondaryColor = PortfolioChartControl3.PickColor(99, 113);
            chartArea1.Name = "Simple";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 86F;
            chartArea1.Position.Width = 71F;
            chartArea1.Position.X = 3F;
            chartArea1.Position.Y = 11F;
            // 
            // chartArea2
            // 
            chartArea2.AlignmentOrientation = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentOrientations.Horizontal;
            chartArea2.AlignmentStyle = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentStyles.PlotPosition;
            chartArea2.AlignWithChartArea = "Simple";
            chartArea2.AxisX.IsLabelAutoFit = false;
            chartArea2.AxisX.LabelStyle.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
            chartArea2.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea2.AxisX.LineColor = System.Drawing.Color.White;
            chartArea2.AxisX.MajorGrid.LineColor = IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.GetLineColor(316, 363);
            chartArea2.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea2.AxisX.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartArea2.AxisY2.IsLabelAutoFit = false;
            chartArea2.AxisY2.LabelStyle.Font = new System.Drawing.Font("Verdana", 9F);
            chartArea2.AxisY2.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea2.AxisY2.LineColor = System.Drawing.Color.White;
            chartArea2.AxisY2.MajorGrid.LineColor = IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.GetLineColor(410, 461);
            chartArea2.AxisY2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea2.AxisY2.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartArea2.BackColor = PortfolioChartControl3.PickColor(198, 212);
            chartArea2.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea2.BackSecondaryColor = PortfolioChartControl3.PickColor(330, 344);
            chartArea2.Name = "Opt";
            chartArea2.Position.Auto = false;
            chartArea2.Position.Height = 86F;
            chartArea2.Position.Width = 20F;
            chartArea2.Position.X = 77F;
            chartArea2.Position.Y = 11F;
            this.chart.ChartAreas.Add(chartArea1);
            this.chart.ChartAreas.Add(chartArea2);
            this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Alignment = System.Drawing.StringAlignment.Center;
            legend1.BackColor = PortfolioChartControl3.PickColor(227, 241);
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            legend1.Font = new System.Drawing.Font("Verdana", 9F);
            legend1.ForeColor = System.Drawing.Color.White;
            legend1.IsTextAutoFit = false;
            legend1.Name = "Leyenda";
            this.chart.Legends.Add(legend1);
            this.chart.Location = new System.Drawing.Point(0, 0);
            this.chart.Name = "_chart";
            series1.BorderColor = PortfolioChartControl3.PickColor(466, 449);
            series1.ChartArea = "Simple";
            series1.Color = System.Drawing.Color.FromArgb(196, 152, 251, 152);
            series1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            series1.IsValueShownAsLabel = true;
            series1.LabelAngle = -90;
            series1.LabelForeColor = System.Drawing.Color.White;
            series1.LabelFormat = "0.##";
            series1.Legend = "Leyenda";
            series1.LegendText = "_pvp";
            series1.Name = "_seriesPvP";
            series2.BorderColor = PortfolioSettingsControl4.ResolveColor('\u0313', '\u0309');
            series2.ChartArea = "Simple";
            series2.Color = System.Drawing.Color.FromArgb(196, 255, 69, 0);
            series2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            series2.IsValueShownAsLabel = true;
            series2.LabelAngle = -90;
            series2.LabelForeColor = System.Drawing.Color.White;
            series2.LabelFormat = "0.##";
            series2.Legend = "Leyenda";
            series2.LegendText = "_hedge";
            series2.Name = "_seriesHedge";
            series3.ChartArea = "Simple";
            series3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            series3.IsValueShownAsLabel = true;
            series3.LabelAngle = -90;
            series3.LabelForeColor = System.Drawing.Color.White;
            series3.LabelFormat = "0.##";
            series3.Legend = "Leyenda";
            series3.LegendText = "_model";
            series3.Name = "_seriesCancel";
            series4.BorderColor = PortfolioColorPanel.PickColor('<', 'Y');
            series4.ChartArea = "Simple";
            series4.Color = System.Drawing.Color.FromArgb(192, 135, 206, 250);
            series4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            series4.IsValueShownAsLabel = true;
            series4.LabelAngle = -90;
            series4.LabelForeColor = System.Drawing.Color.White;
            series4.LabelFormat = "0.##";
            series4.Legend = "Leyenda";
            series4.LegendText = "_price";
            series4.Name = "_seriesPrice";
            series5.BorderColor = System.Drawing.Color.PaleGreen;
            series5.ChartArea = "Opt";
            series5.Color = System.Drawing.Color.FromArgb(196, 152, 251, 152);
            series5.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            series5.IsValueShownAsLabel = true;
            series5.IsVisibleInLegend = false;
            series5.LabelAngle = -90;
            series5.LabelForeColor = System.Drawing.Color.White;
            series5.LabelFormat = "0.##";
            series5.Legend = "Leyenda";
            series5.Name = "_seriesDeltaAccum";
            series5.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series6.BorderColor = System.Drawing.Color.Coral;
            series6.ChartArea = "Opt";
            series6.Color = System.Drawing.Color.FromArgb(196, 255, 69, 0);
            series6.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            series6.IsValueShownAsLabel = true;
            series6.IsVisibleInLegend = false;
            series6.LabelAngle = -90;
            series6.LabelForeColor = System.Drawing.Color.White;
            series6.LabelFormat = "0.##";
            series6.Legend = "Leyenda";
            series6.Name = "_seriesDeltaAccum2";
            series6.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series7.ChartArea = "Opt";
            series7.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            series7.IsValueShownAsLabel = true;
            series7.IsVisibleInLegend = false;
            series7.LabelAngle = -90;
            series7.LabelForeColor = System.Drawing.Color.White;
            series7.LabelFormat = "0.##";
            series7.Legend = "Leyenda";
            series7.Name = "_seriesDelta";
            series7.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series8.BorderColor = System.Drawing.Color.LightSkyBlue;
            series8.ChartArea = "Opt";
            series8.Color = System.Drawing.Color.FromArgb(192, 135, 206, 250);
            series8.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            series8.IsValueShownAsLabel = true;
            series8.IsVisibleInLegend = false;
            series8.LabelAngle = -90;
            series8.LabelForeColor = System.Drawing.Color.White;
            series8.LabelFormat = "0.##";
            series8.Legend = "Leyenda";
            series8.Name = "_seriesDelta2";
            series8.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            this.chart.Series.Add(series1);
            this.chart.Series.Add(series2);
            this.chart.Series.Add(series3);
            this.chart.Series.Add(series4);
            this.chart.Series.Add(series5);
            this.chart.Series.Add(series6);
            this.chart.Series.Add(series7);
            this.chart.Series.Add(series8);
            this.chart.Size = new System.Drawing.Size(932, 467);
            this.chart.TabIndex = 3;
            this.chart.Text = "_chartAnalysis";
            title1.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            title1.DockedToChartArea = "Simple";
            title1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            title1.Font = new System.Drawing.Font("Verdana", 11.25F);
            title1.ForeColor = System.Drawing.Color.White;
            title1.Name = "_title";
            title1.Text = "Analytics";
            this.chart.Titles.Add(title1);
            // 
            // _progressControl1
            // 
            controlHost.StrikeRangeSlider.Dock = System.Windows.Forms.DockStyle.Bottom;
            controlHost.StrikeRangeSlider.LargeChange = 10D;
            controlHost.StrikeRangeSlider.Location = new System.Drawing.Point(0, 467);
            controlHost.StrikeRangeSlider.Maximum = 100D;
            controlHost.StrikeRangeSlider.Minimum = 0D;
            controlHost.StrikeRangeSlider.MinimumSize = new System.Drawing.Size(34, 17);
            controlHost.StrikeRangeSlider.Name = "_progressControl1";
            controlHost.StrikeRangeSlider.Range = ((Nevron.GraphicsCore.NRange1DD)(resources.GetObject("_progressControl1.Range")));
            controlHost.StrikeRangeSlider.Size = new System.Drawing.Size(932, 17);
            controlHost.StrikeRangeSlider.SmallChange = 1D;
            controlHost.StrikeRangeSlider.TabIndex = 4;
            controlHost.StrikeRangeSlider.Text = "_progressControl1";
            controlHost.StrikeRangeSlider.Value = 0D;
            // 
            // _statusToolTip
            // 
            controlHost.HintTooltip.AutoPopDelay = 60000;
            controlHost.HintTooltip.InitialDelay = 500;
            controlHost.HintTooltip.ReshowDelay = 100;
            // 
            // _panelExChart
            // 
            controlHost.ChartPanel.CanvasColor = System.Drawing.Color.Empty;
            controlHost.ChartPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            controlHost.ChartPanel.Controls.Add(this.chart);
            controlHost.ChartPanel.Controls.Add(controlHost.StrikeRangeSlider);
            controlHost.ChartPanel.DisabledBackColor = System.Drawing.Color.Empty;
            controlHost.ChartPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            controlHost.ChartPanel.Location = new System.Drawing.Point(0, 0);
            controlHost.ChartPanel.Name = "_panelExChart";
            controlHost.ChartPanel.Size = new System.Drawing.Size(932, 484);
            controlHost.ChartPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            controlHost.ChartPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            controlHost.ChartPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            controlHost.ChartPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            controlHost.ChartPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            controlHost.ChartPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            controlHost.ChartPanel.Style.GradientAngle = 90;
            controlHost.ChartPanel.TabIndex = 5;
            // 
            // ChartExportControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(controlHost.ChartPanel);
            this.Font = new System.Drawing.Font("Verdana", 9F);
            this.Name = "ctlIndicatorsPanel";
            this.Size = new System.Drawing.Size(932, 484);
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            controlHost.ChartPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
