/*
 * Lays out the control: a docked panel holds a chart with one area named MainArea, one point
 * series on the secondary Y axis fixed to the range -1 to 1, and two titles whose add order makes
 * the detail title index 0 and the main title index 1.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;

namespace CorrelationMatrixControls
{
    partial class CorrelationMatrixControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea4 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine1 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title4 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title3 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.ctlToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ctlChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.ctlChart)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctlToolTip1
            // 
            this.ctlToolTip1.AutomaticDelay = 200;
            this.ctlToolTip1.AutoPopDelay = 15000;
            this.ctlToolTip1.InitialDelay = 100;
            this.ctlToolTip1.ReshowDelay = 40;
            // 
            // ctlChart
            // 
            this.ctlChart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(50)))), ((int)(((byte)(56)))));
            this.ctlChart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            this.ctlChart.BackSecondaryColor = System.Drawing.Color.Black;
            chartArea4.AxisX.IsLabelAutoFit = false;
            chartArea4.AxisX.LabelStyle.Enabled = false;
            chartArea4.AxisX.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            chartArea4.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea4.AxisX.LabelStyle.Format = "0";
            chartArea4.AxisX.LineColor = System.Drawing.Color.White;
            chartArea4.AxisX.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea4.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea4.AxisX.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartArea4.AxisY2.IsLabelAutoFit = false;
            chartArea4.AxisY2.IsStartedFromZero = false;
            chartArea4.AxisY2.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            chartArea4.AxisY2.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea4.AxisY2.LineColor = System.Drawing.Color.White;
            chartArea4.AxisY2.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea4.AxisY2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea4.AxisY2.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartArea4.AxisY2.Maximum = 1D;
            chartArea4.AxisY2.Minimum = -1D;
            stripLine1.BackColor = System.Drawing.Color.White;
            stripLine1.BorderColor = System.Drawing.Color.White;
            chartArea4.AxisY2.StripLines.Add(stripLine1);
            chartArea4.AxisY2.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
            chartArea4.AxisY2.Title = "Correlation";
            chartArea4.AxisY2.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            chartArea4.AxisY2.TitleForeColor = System.Drawing.Color.White;
            chartArea4.BackColor = System.Drawing.Color.Transparent;
            chartArea4.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea4.BackSecondaryColor = System.Drawing.Color.Transparent;
            chartArea4.Name = "MainArea";
            this.ctlChart.ChartAreas.Add(chartArea4);
            this.ctlChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlChart.Location = new System.Drawing.Point(0, 0);
            this.ctlChart.Name = "ctlChart";
            series4.BorderWidth = 3;
            series4.ChartArea = "MainArea";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series4.IsXValueIndexed = true;
            series4.MarkerBorderColor = System.Drawing.Color.White;
            series4.MarkerBorderWidth = 3;
            series4.MarkerColor = System.Drawing.Color.Transparent;
            series4.MarkerSize = 8;
            series4.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series4.Name = "Data";
            series4.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            this.ctlChart.Series.Add(series4);
            this.ctlChart.Size = new System.Drawing.Size(903, 502);
            this.ctlChart.TabIndex = 0;
            this.ctlChart.Text = "graph";
            title4.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            title4.DockedToChartArea = "MainArea";
            title4.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            title4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            title4.ForeColor = System.Drawing.Color.White;
            title4.Name = "DetailTitle";
            title4.Text = "value";
            title3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            title3.DockedToChartArea = "MainArea";
            title3.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            title3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            title3.IsDockedInsideChartArea = false;
            title3.Name = "MainTitle";
            title3.Text = "Title";
            this.ctlChart.Titles.Add(title4);
            this.ctlChart.Titles.Add(title3);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.ctlChart);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(903, 502);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 1;
            // 
            // CorrelationChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "CorrelationChart";
            this.Size = new System.Drawing.Size(903, 502);
            ((System.ComponentModel.ISupportInitialize)(this.ctlChart)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The other part of this class reads Series[0], Titles[0], Titles[1] and ChartAreas[0] of
        /// this chart by position, so their order matters.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart ctlChart;
        private System.Windows.Forms.ToolTip ctlToolTip1;
    }
}
