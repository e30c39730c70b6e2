namespace App.Charting
{
    partial class TradeChartControl
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine1 = new System.Windows.Forms.DataVisualization.Charting.StripLine();        
            System.Windows.Forms.DataVisualization.Charting.Series   series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title    title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title    title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title    title3 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TradeChartControl));
            this.chart1           = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.sliderRange      = new Nevron.UI.WinForm.Controls.NHRangeSlider();
            this.toolTip          = new System.Windows.Forms.ToolTip();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart1
            // 
            this.chart1.BackColor             = System.Drawing.Color.FromArgb( 40, 40, 40);
            this.chart1.BackGradientStyle     = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            this.chart1.BackSecondaryColor    = System.Drawing.Color.FromArgb( 26, 26, 26);
            chartArea1.AxisX.IsLabelAutoFit   = false;
            chartArea1.AxisX.IsStartedFromZero= false; 
            chartArea1.AxisX.LabelStyle.Font  = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.LabelStyle.ForeColor = System.Drawing.Color.FromArgb( 196, 196, 196);
            chartArea1.AxisX.LineColor        = System.Drawing.Color.FromArgb( 196, 196, 196);
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.FromArgb( 60, 60, 60);
            chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisX.MajorTickMark.LineColor = System.Drawing.Color.FromArgb( 196, 196, 196);
            chartArea1.AxisX.TitleFont        = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.TitleForeColor   = System.Drawing.Color.FromArgb( 196, 196, 196);
            chartArea1.AxisY2.IsLabelAutoFit  = false;
            chartArea1.AxisY2.LabelStyle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY2.LabelStyle.ForeColor = System.Drawing.Color.FromArgb( 196, 196, 196);
            chartArea1.AxisY2.LineColor       = System.Drawing.Color.FromArgb( 196, 196, 196);
            chartArea1.AxisY2.MajorGrid.LineColor = System.Drawing.Color.FromArgb( 60, 60, 60);
            chartArea1.AxisY2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY2.MajorTickMark.LineColor = System.Drawing.Color.FromArgb( 196, 196, 196);
            stripLine1.BackColor              = System.Drawing.Color.FromArgb( 196, 196, 196);
            stripLine1.BorderColor            = System.Drawing.Color.FromArgb( 196, 196, 196);
            chartArea1.AxisY2.StripLines.Add( stripLine1);
            chartArea1.AxisY2.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
            chartArea1.AxisY2.Title           = "Actions2";
            chartArea1.AxisY2.TitleFont       = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY2.TitleForeColor  = System.Drawing.Color.FromArgb( 196, 196, 196);
            chartArea1.BackColor              = System.Drawing.Color.FromArgb( 64, 64, 64, 64);
            chartArea1.BackGradientStyle      = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea1.BackSecondaryColor     = System.Drawing.Color.FromArgb( 64, 64, 64, 64);
            chartArea1.Name                   = "ChartArea1";
            this.chart1.ChartAreas.Add( chartArea1);
            this.chart1.Dock                  = System.Windows.Forms.DockStyle.Fill;
            this.chart1.Location              = new System.Drawing.Point( 0, 0);
            this.chart1.Name                  = "chart1";
            series1.ChartArea                 = "ChartArea1";
            series1.Font                      = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series1.IsValueShownAsLabel       = true;
            series1.LabelForeColor            = System.Drawing.Color.FromArgb( 196, 196, 196);
            series1.Name                      = "Series1";
            series1.YAxisType                 = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(883, 458);
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            title1.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            title1.DockedToChartArea = "ChartArea1";
            title1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            title1.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title1.ForeColor = System.Drawing.Color.FromArgb( 196, 196, 196);
            title1.Name = "volatility";
            title1.Text = "";
            title2.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            title2.DockedToChartArea = "none";
            title2.Font = new System.Drawing.Font("Tahoma", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title2.ForeColor = System.Drawing.Color.FromArgb(32, 255, 255, 255);
            title2.Name = "label";
            title2.Text = "label";
            title3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title3.ForeColor = System.Drawing.Color.White;
            title3.Name = "info";
            title3.Text = "";
            this.chart1.Titles.Add(title1);
            this.chart1.Titles.Add(title2);
            this.chart1.Titles.Add(title3);
            this.chart1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseMove);
            // 
            // sliderRange
            // 
            this.sliderRange.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.sliderRange.LargeChange = 10D;
            this.sliderRange.Location = new System.Drawing.Point(0, 458);
            this.sliderRange.Maximum = 100D;
            this.sliderRange.Minimum = 0D;
            this.sliderRange.MinimumSize = new System.Drawing.Size(34, 17);
            this.sliderRange.Name = "sliderRange";
            this.sliderRange.Range = ((Nevron.GraphicsCore.NRange1DD)(resources.GetObject("sliderRange.Range")));
            this.sliderRange.Size = new System.Drawing.Size(883, 17);
            this.sliderRange.SmallChange = 1D;
            this.sliderRange.TabIndex = 1;
            this.sliderRange.Text = "nRange1";
            this.sliderRange.Value = 0D;
            this.sliderRange.RangeChanged += new Nevron.UI.WinForm.Controls.RangeSliderEventHandler(this.sliderRange_RangeChanged);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.chart1);
            this.panelEx1.Controls.Add(this.sliderRange);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(883, 475);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 2;
            // 
            // TradeChartControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PartView";
            this.Size = new System.Drawing.Size(883, 475);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private Nevron.UI.WinForm.Controls.NHRangeSlider sliderRange;
        private System.Windows.Forms.ToolTip toolTip;
        private DevComponents.DotNetBar.PanelEx panelEx1;
    }
}
