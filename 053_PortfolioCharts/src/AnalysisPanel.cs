/*
 * Lays out the panel: a styled host panel holding a 28-pixel strip of three equal-width view
 * buttons docked at the top and a chart filling the rest, with one chart area, one legend, one pie
 * series and three titles named LeftTitle, NotesTitle and BottomTitle. The logic reaches the
 * titles by index and the series as Series[0], so the order they are added in matters.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    partial class AnalysisPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            Title title1 = new Title();
            Title title2 = new Title();
            Title title3 = new Title();
            this.MainChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.ToolTip = new System.Windows.Forms.ToolTip();
            this.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.buttonsPanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.histogramViewBtn = new DevComponents.DotNetBar.ButtonX();
            this.percentageHistogramViewBtn = new DevComponents.DotNetBar.ButtonX();
            this.hedgeHistogramViewBtn = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.MainChart)).BeginInit();
            this.mainPanel.SuspendLayout();
            this.buttonsPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainChart
            // 
            this.MainChart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(50)))), ((int)(((byte)(56)))));
            this.MainChart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            this.MainChart.BackSecondaryColor = QuickAlertsPanel.GetColorOrDefault('ɉ', 'ɇ');
            chartArea1.Area3DStyle.Enable3D = true;
            chartArea1.Area3DStyle.LightStyle = System.Windows.Forms.DataVisualization.Charting.LightStyle.Realistic;
            chartArea1.BackColor = System.Drawing.Color.Transparent;
            chartArea1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea1.BackSecondaryColor = System.Drawing.Color.Transparent;
            chartArea1.Name = "ChartArea1";
            this.MainChart.ChartAreas.Add(chartArea1);
            this.MainChart.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Alignment = System.Drawing.StringAlignment.Center;
            legend1.BackColor = System.Drawing.Color.Transparent;
            legend1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            legend1.ForeColor = System.Drawing.Color.White;
            legend1.IsEquallySpacedItems = true;
            legend1.IsTextAutoFit = false;
            legend1.Name = "Legend1";
            this.MainChart.Legends.Add(legend1);
            this.MainChart.Location = new System.Drawing.Point(0, 28);
            this.MainChart.Name = "MainChart";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            series1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            series1.SmartLabelStyle.AllowOutsidePlotArea = System.Windows.Forms.DataVisualization.Charting.LabelOutsidePlotAreaStyle.Yes;
            series1.SmartLabelStyle.CalloutLineColor = System.Drawing.Color.White;
            this.MainChart.Series.Add(series1);
            this.MainChart.Size = new System.Drawing.Size(1004, 510);
            this.MainChart.TabIndex = 0;
            this.MainChart.Text = "chart1";
            title1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title1.ForeColor = System.Drawing.Color.White;
            title1.Name = "LeftTitle";
            title1.Text = "Commitment";
            title2.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            title2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            title2.Name = "NotesTitle";
            title2.Text = "Notes";
            title3.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            title3.DockedToChartArea = "ChartArea1";
            title3.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            title3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title3.ForeColor = System.Drawing.Color.White;
            title3.Name = "BottomTitle";
            title3.Text = "Total";
            this.MainChart.Titles.Add(title1);
            this.MainChart.Titles.Add(title2);
            this.MainChart.Titles.Add(title3);
            // 
            // ToolTip
            // 
            this.ToolTip.AutoPopDelay = 60000;
            this.ToolTip.InitialDelay = 500;
            this.ToolTip.ReshowDelay = 100;
            // 
            // mainPanel
            // 
            this.mainPanel.CanvasColor = System.Drawing.Color.Empty;
            this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.MainChart);
            this.mainPanel.Controls.Add(this.buttonsPanel);
            this.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(1004, 538);
            this.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            this.mainPanel.TabIndex = 1;
            this.mainPanel.Text = "";
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Controls.Add(this.tableLayoutPanel1);
            this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonsPanel.Location = new System.Drawing.Point(0, 0);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(1004, 28);
            this.buttonsPanel.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanel1.Controls.Add(this.histogramViewBtn, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.percentageHistogramViewBtn, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.hedgeHistogramViewBtn, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1004, 28);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // histogramViewBtn
            // 
            this.histogramViewBtn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.histogramViewBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.histogramViewBtn.Location = new System.Drawing.Point(3, 3);
            this.histogramViewBtn.Name = "histogramViewBtn";
            this.histogramViewBtn.Size = new System.Drawing.Size(325, 22);
            this.histogramViewBtn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.histogramViewBtn.SymbolSize = 12F;
            this.histogramViewBtn.TabIndex = 0;
            this.histogramViewBtn.Text = "$ Histogram";
            // 
            // percentageHistogramViewBtn
            // 
            this.percentageHistogramViewBtn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.percentageHistogramViewBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.percentageHistogramViewBtn.Location = new System.Drawing.Point(334, 3);
            this.percentageHistogramViewBtn.Name = "percentageHistogramViewBtn";
            this.percentageHistogramViewBtn.Size = new System.Drawing.Size(335, 22);
            this.percentageHistogramViewBtn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.percentageHistogramViewBtn.SymbolSize = 12F;
            this.percentageHistogramViewBtn.TabIndex = 1;
            this.percentageHistogramViewBtn.Text = "$ %";
            // 
            // hedgeHistogramViewBtn
            // 
            this.hedgeHistogramViewBtn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.hedgeHistogramViewBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hedgeHistogramViewBtn.Location = new System.Drawing.Point(675, 3);
            this.hedgeHistogramViewBtn.Name = "hedgeHistogramViewBtn";
            this.hedgeHistogramViewBtn.Size = new System.Drawing.Size(326, 22);
            this.hedgeHistogramViewBtn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.hedgeHistogramViewBtn.SymbolSize = 12F;
            this.hedgeHistogramViewBtn.TabIndex = 2;
            this.hedgeHistogramViewBtn.Text = "Hedge Histogram";
            // 
            // ctlCommitmentHistogram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                                                ((byte)(0)));
            this.Name = "ctlCommitmentHistogram";
            this.Size = new System.Drawing.Size(1004, 538);
            ((System.ComponentModel.ISupportInitialize)(this.MainChart)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.buttonsPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.ButtonX histogramViewBtn;
        private DevComponents.DotNetBar.ButtonX percentageHistogramViewBtn;
        private DevComponents.DotNetBar.ButtonX hedgeHistogramViewBtn;
        private System.Windows.Forms.DataVisualization.Charting.Chart MainChart;
        private System.Windows.Forms.ToolTip ToolTip;
        private DevComponents.DotNetBar.PanelEx mainPanel;
        private System.Windows.Forms.Panel buttonsPanel;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
    }
}
