using DevComponents.DotNetBar;
using System.Drawing;

namespace App.Charting
{
    internal sealed partial class ChartPanel : IxroLio.UI.AbstractPartControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine1 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine2 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine3 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine4 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title3 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartPanel));
            this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartPanel = new System.Windows.Forms.Panel();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.headerLabel = new System.Windows.Forms.Label();
            this.dateLabel = new System.Windows.Forms.Label();
            this.periodLabel = new System.Windows.Forms.Label();
            this.model.PeriodValueLabel = new System.Windows.Forms.Label();
            this.model.SummaryCaptionLabel = new System.Windows.Forms.Label();
            this.summaryLabel = new System.Windows.Forms.Label();
            this.infoLabel = new System.Windows.Forms.Label();
            this.model.InfoValueLabel = new System.Windows.Forms.Label();
            this.model.RangeSlider = new Nevron.UI.WinForm.Controls.NHRangeSlider();
            this.sidePanel = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            this.chartPanel.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            this.sidePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart
            // 
            this.chart.BackColor = Color.FromArgb(40, 40, 40);
            this.chart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            this.chart.BackSecondaryColor = Color.FromArgb(26, 26, 26);
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.IsMarginVisible = false;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font(IxroLio.Hedging.Views.ctlViewHedging.GetString(0, null, 7, 1760314269), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.LabelStyle.ForeColor = HedgeSecuritiesView.PickSeriesColor(530, 'Ȗ');
            chartArea1.AxisX.LineColor = HedgeSecuritiesView.PickSeriesColor(208, 'Ô');
            chartArea1.AxisX.MajorGrid.LineColor = Color.FromArgb(60, 60, 60);
            chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisX.MajorTickMark.LineColor = HedgeSecuritiesView.PickSeriesColor(10, '\u000E');
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font(IxroLio.Hedging.Views.ctlViewHedging.GetString(3, null, 0, 1760314266), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.LabelStyle.ForeColor = HedgeSecuritiesView.PickSeriesColor(391, 'ƃ');
            chartArea1.AxisY.LineColor = HedgeSecuritiesView.PickSeriesColor(836, '\u0300');
            chartArea1.AxisY.MajorGrid.LineColor = ChartUtil.GetColor(198, '\u0097');
            chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY.MajorTickMark.LineColor = HedgeSecuritiesView.PickSeriesColor(613, 'ɡ');
            stripLine1.BackColor = ChartUtil.GetColor(700, '˯');
            stripLine1.BorderColor = ChartUtil.GetColor(351, 'Č');
            stripLine1.Font = new System.Drawing.Font(IxroLio.Hedging.Views.ctlViewHedging.GetString(9, null, 7, 1760314269), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            stripLine1.ForeColor = ChartUtil.GetColor(413, 'ǎ');
            stripLine1.IntervalOffset = 55D;
            stripLine1.Text = IxroLio.Hedging.Views.ctlViewHedging.GetString(13, null, 4, 1760314249);
            stripLine2.BackColor = ChartUtil.GetColor(97, '5');
            stripLine2.BorderColor = ChartUtil.GetColor(871, '\u0333');
            stripLine2.Font = new System.Drawing.Font(IxroLio.Hedging.Views.ctlViewHedging.GetString(12, null, 2, 1760314264), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            stripLine2.ForeColor = ChartUtil.GetColor(185, 'í');
            stripLine2.IntervalOffset = 45D;
            stripLine2.Text = ChartHelpers.GetString(2, 1, 6, 1177524507);
            chartArea1.AxisY.StripLines.Add(stripLine1);
            chartArea1.AxisY.StripLines.Add(stripLine2);
            chartArea1.AxisY.Title = IxroLio.Hedging.Views.ctlViewHedging.GetString(13, null, 6, 1760314253);
            chartArea1.AxisY.TitleFont = new System.Drawing.Font(IxroLio.Hedging.Views.ctlViewHedging.GetString(9, null, 3, 1760314265), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.TitleForeColor = HedgeSecuritiesView.PickSeriesColor(621, 'ɩ');
            chartArea1.AxisY2.IsLabelAutoFit = false;
            chartArea1.AxisY2.IsStartedFromZero = false;
            chartArea1.AxisY2.LabelStyle.Font = new System.Drawing.Font(IxroLio.Hedging.Views.ctlViewHedging.GetString(1, null, 0, 1760314266), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY2.LabelStyle.ForeColor = HedgeSecuritiesView.PickSeriesColor(327, 'Ń');
            chartArea1.AxisY2.LineColor = HedgeSecuritiesView.PickSeriesColor(994, 'Ϧ');
            chartArea1.AxisY2.MajorGrid.LineColor = Color.FromArgb(60, 60, 60);
            chartArea1.AxisY2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY2.MajorTickMark.LineColor = HedgeSecuritiesView.PickSeriesColor(875, '\u036F');
            stripLine3.BackColor = ChartUtil.GetColor(218, '\u0089');
            stripLine3.BorderColor = ChartUtil.GetColor(607, 'Ȍ');
            stripLine3.Font = new System.Drawing.Font(IxroLio.Hedging.Views.ctlViewHedging.GetString(3, null, 2, 1760314264), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            stripLine3.ForeColor = ChartUtil.GetColor(35, 'p');
            stripLine3.IntervalOffset = 45D;
            stripLine3.Text = IxroLio.Hedging.Views.ctlViewHedging.GetString(14, null, 5, 1760314248);
            stripLine4.BackColor = ChartUtil.GetColor(580, 'Ȑ');
            stripLine4.BorderColor = ChartUtil.GetColor(902, 'ϒ');
            stripLine4.Font = new System.Drawing.Font(IxroLio.Hedging.Views.ctlViewHedging.GetString(14, null, 8, 1760314258), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            stripLine4.ForeColor = ChartUtil.GetColor(21, 'A');
            stripLine4.IntervalOffset = 55D;
            stripLine4.Text = ChartHelpers.GetString(15, 0, 28, 1177524506);
            chartArea1.AxisY2.StripLines.Add(stripLine3);
            chartArea1.AxisY2.StripLines.Add(stripLine4);
            chartArea1.AxisY2.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
            chartArea1.AxisY2.Title = IxroLio.Hedging.Views.ctlViewHedging.GetString(4, null, 8, 1760314243);
            chartArea1.AxisY2.TitleFont = new System.Drawing.Font(IxroLio.Hedging.Views.ctlViewHedging.GetString(8, null, 0, 1760314266), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY2.TitleForeColor = HedgeSecuritiesView.PickSeriesColor(292, 'Ġ');
            chartArea1.BackColor = ChartUtil.GetColor(86, '\u0003');
            chartArea1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea1.BackSecondaryColor = ChartUtil.GetColor(463, 'ƚ');
            chartArea1.CursorX.LineColor = HedgeSecuritiesView.PickSeriesColor(956, 'θ');
            chartArea1.Name = IxroLio.Hedging.Views.ctlViewHedging.GetString(10, null, 7, 1760314366);
            this.chart.ChartAreas.Add(chartArea1);
            this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart.Location = new System.Drawing.Point(0, 0);
            this.chart.Name = IxroLio.Hedging.Views.ctlViewHedging.GetString(12, null, 2, 1760314350);
            series1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            series1.BackSecondaryColor = Color.FromArgb(32, 0, 0, 128);
            series1.BorderColor = Color.FromArgb(128, 255, 255, 255);
            series1.BorderWidth = 2;
            series1.ChartArea = IxroLio.Hedging.Views.ctlViewHedging.GetString(12, null, 0, 1760314361);
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            series1.Color = Color.FromArgb(32, 0, 192, 255);
            series1.Name = IxroLio.Hedging.Views.ctlViewHedging.GetString(9, null, 1, 1760314346);
            series1.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            this.chart.Series.Add(series1);
            this.chart.Size = new System.Drawing.Size(916, 475);
            this.chart.TabIndex = 1;
            this.chart.Text = IxroLio.Hedging.Views.ctlViewHedging.GetString(8, null, 0, 1760314333);
            title1.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            title1.DockedToChartArea = IxroLio.Hedging.Views.ctlViewHedging.GetString(14, null, 3, 1760314362);
            title1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            title1.Font = new System.Drawing.Font(IxroLio.Hedging.Views.ctlViewHedging.GetString(1, null, 2, 1760314264), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title1.ForeColor = HedgeSecuritiesView.PickSeriesColor(651, 'ʏ');
            title1.Name = ChartHelpers.GetString(9, 5, 5, 1177524482);
            title1.Text = ChartHelpers.GetString(15, 7, 24, 1177524495);
            title2.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            title2.DockedToChartArea = IxroLio.Hedging.Views.ctlViewHedging.GetString(3, null, 7, 1760314366);
            title2.Font = new System.Drawing.Font(IxroLio.Hedging.Views.ctlViewHedging.GetString(3, null, 3, 1760314265), 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title2.ForeColor = Color.FromArgb(32, 255, 255, 255);
            title2.Name = IxroLio.Hedging.Views.ctlViewHedging.GetString(1, null, 1, 1760314309);
            title2.Text = IxroLio.Hedging.Views.ctlViewHedging.GetString(11, null, 2, 1760314317);
            title3.Font = new System.Drawing.Font(IxroLio.Hedging.Views.ctlViewHedging.GetString(10, null, 0, 1760314266), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title3.ForeColor = HedgeSecuritiesView.PickSeriesColor(385, 'ƅ');
            title3.Name = ChartHelpers.GetString(29, 7, 23, 1177524601);
            title3.Text = ChartHelpers.GetString(7, 5, 16, 1177524578);
            this.chart.Titles.Add(title1);
            this.chart.Titles.Add(title2);
            this.chart.Titles.Add(title3);
            // 
            // chartPanel
            // 
            this.chartPanel.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
            this.chartPanel.Controls.Add(this.layoutPanel);
            this.chartPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chartPanel.Location = new System.Drawing.Point(0, 475);
            this.chartPanel.Name = ChartHelpers.GetString(2, 4, 10, 1177524569);
            this.chartPanel.Size = new System.Drawing.Size(916, 28);
            this.chartPanel.TabIndex = 2;
            // 
            // layoutPanel
            // 
            this.layoutPanel.BackColor = ChartUtil.GetColor(339, 'Ć');
            this.layoutPanel.ColumnCount = 10;
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.layoutPanel.Controls.Add(this.headerLabel, 1, 0);
            this.layoutPanel.Controls.Add(this.dateLabel, 2, 0);
            this.layoutPanel.Controls.Add(this.periodLabel, 3, 0);
            this.layoutPanel.Controls.Add(this.model.PeriodValueLabel, 4, 0);
            this.layoutPanel.Controls.Add(this.model.SummaryCaptionLabel, 5, 0);
            this.layoutPanel.Controls.Add(this.summaryLabel, 6, 0);
            this.layoutPanel.Controls.Add(this.infoLabel, 7, 0);
            this.layoutPanel.Controls.Add(this.model.InfoValueLabel, 8, 0);
            this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanel.Location = new System.Drawing.Point(0, 0);
            this.layoutPanel.Name = IxroLio.Hedging.Views.ctlViewHedging.GetString(13, null, 7, 1760314165);
            this.layoutPanel.RowCount = 1;
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanel.Size = new System.Drawing.Size(916, 28);
            this.layoutPanel.TabIndex = 0;
            // 
            // headerLabel
            // 
            this.headerLabel.AutoSize = true;
            this.headerLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerLabel.Location = new System.Drawing.Point(23, 0);
            this.headerLabel.Name = IxroLio.Hedging.Views.ctlViewHedging.GetString(3, null, 5, 1760314172);
            this.headerLabel.Size = new System.Drawing.Size(103, 28);
            this.headerLabel.TabIndex = 0;
            this.headerLabel.Text = ChartHelpers.GetString(5, 6, 31, 1177524572);
            this.headerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dateLabel
            // 
            this.dateLabel.AutoSize = true;
            this.dateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateLabel.Location = new System.Drawing.Point(132, 0);
            this.dateLabel.Name = IxroLio.Hedging.Views.ctlViewHedging.GetString(13, null, 5, 1760314145);
            this.dateLabel.Size = new System.Drawing.Size(103, 28);
            this.dateLabel.TabIndex = 1;
            this.dateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // periodLabel
            // 
            this.periodLabel.AutoSize = true;
            this.periodLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.periodLabel.Location = new System.Drawing.Point(241, 0);
            this.periodLabel.Name = ChartHelpers.GetString(6, 3, 22, 1177524557);
            this.periodLabel.Size = new System.Drawing.Size(103, 28);
            this.periodLabel.TabIndex = 2;
            this.periodLabel.Text = IxroLio.Hedging.Views.ctlViewHedging.GetString(13, null, 1, 1760314146);
            this.periodLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PeriodValueLabel
            // 
            this.model.PeriodValueLabel.AutoSize = true;
            this.model.PeriodValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.model.PeriodValueLabel.Location = new System.Drawing.Point(350, 0);
            this.model.PeriodValueLabel.Name = ChartHelpers.GetString(21, 2, 20, 1177524553);
            this.model.PeriodValueLabel.Size = new System.Drawing.Size(103, 28);
            this.model.PeriodValueLabel.TabIndex = 3;
            this.model.PeriodValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SummaryCaptionLabel
            // 
            this.model.SummaryCaptionLabel.AutoSize = true;
            this.model.SummaryCaptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.model.SummaryCaptionLabel.Location = new System.Drawing.Point(459, 0);
            this.model.SummaryCaptionLabel.Name = IxroLio.Hedging.Views.ctlViewHedging.GetString(0, null, 2, 1760314153);
            this.model.SummaryCaptionLabel.Size = new System.Drawing.Size(103, 28);
            this.model.SummaryCaptionLabel.TabIndex = 4;
            this.model.SummaryCaptionLabel.Text = ChartHelpers.GetString(30, 5, 16, 1177524661);
            this.model.SummaryCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // summaryLabel
            // 
            this.summaryLabel.AutoSize = true;
            this.summaryLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.summaryLabel.ForeColor = System.Drawing.Color.Lime;
            this.summaryLabel.Location = new System.Drawing.Point(568, 0);
            this.summaryLabel.Name = ChartHelpers.GetString(15, 4, 13, 1177524643);
            this.summaryLabel.Size = new System.Drawing.Size(103, 28);
            this.summaryLabel.TabIndex = 5;
            this.summaryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // infoLabel
            // 
            this.infoLabel.AutoSize = true;
            this.infoLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoLabel.Location = new System.Drawing.Point(677, 0);
            this.infoLabel.Name = IxroLio.Hedging.Views.ctlViewHedging.GetString(8, null, 6, 1760314128);
            this.infoLabel.Size = new System.Drawing.Size(103, 28);
            this.infoLabel.TabIndex = 6;
            this.infoLabel.Text = ChartHelpers.GetString(19, 1, 27, 1177524653);
            this.infoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // InfoValueLabel
            // 
            this.model.InfoValueLabel.AutoSize = true;
            this.model.InfoValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.model.InfoValueLabel.ForeColor = System.Drawing.Color.Red;
            this.model.InfoValueLabel.Location = new System.Drawing.Point(786, 0);
            this.model.InfoValueLabel.Name = ChartHelpers.GetString(26, 1, 3, 1177524637);
            this.model.InfoValueLabel.Size = new System.Drawing.Size(103, 28);
            this.model.InfoValueLabel.TabIndex = 7;
            this.model.InfoValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeSlider
            // 
            this.model.RangeSlider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.model.RangeSlider.LargeChange = 10D;
            this.model.RangeSlider.Location = new System.Drawing.Point(0, 503);
            this.model.RangeSlider.Maximum = 100D;
            this.model.RangeSlider.Minimum = 0D;
            this.model.RangeSlider.MinimumSize = new System.Drawing.Size(34, 17);
            this.model.RangeSlider.Name = ChartHelpers.GetString(21, 4, 28, 1177524637);
            this.model.RangeSlider.Range = ((Nevron.GraphicsCore.NRange1DD)(resources.GetObject(IxroLio.Hedging.Views.ctlViewHedging.GetString(0, null, 2, 1760314143))));
            this.model.RangeSlider.Size = new System.Drawing.Size(916, 17);
            this.model.RangeSlider.SmallChange = 1D;
            this.model.RangeSlider.TabIndex = 0;
            this.model.RangeSlider.Text = IxroLio.Hedging.Views.ctlViewHedging.GetString(0, null, 6, 1760314112);
            this.model.RangeSlider.Value = 0D;
            this.model.RangeSlider.RangeChanged += new Nevron.UI.WinForm.Controls.RangeSliderEventHandler(this.OnRangeSliderChanged);
            // 
            // sidePanel
            // 
            this.sidePanel.CanvasColor = System.Drawing.Color.Empty;
            this.sidePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.sidePanel.Controls.Add(this.chart);
            this.sidePanel.Controls.Add(this.chartPanel);
            this.sidePanel.Controls.Add(this.model.RangeSlider);
            this.sidePanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.sidePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sidePanel.Location = new System.Drawing.Point(0, 0);
            this.sidePanel.Name = IxroLio.Hedging.Views.ctlViewHedging.GetString(7, null, 1, 1760314224);
            this.sidePanel.Size = new System.Drawing.Size(916, 520);
            this.sidePanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.sidePanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.sidePanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.sidePanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.sidePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.sidePanel.Style.GradientAngle = 90;
            this.sidePanel.TabIndex = 3;
            // 
            // ChartPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sidePanel);
            this.Font = new System.Drawing.Font(IxroLio.Hedging.Views.ctlViewHedging.GetString(4, null, 3, 1760314265), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = ChartHelpers.GetString(31, 7, 21, 1177524609);
            this.Size = new System.Drawing.Size(916, 520);
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.chartPanel.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.sidePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
