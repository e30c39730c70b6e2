namespace VolatilityCharts
{
    using System.Windows.Forms.DataVisualization.Charting;

    internal sealed partial class ChartPartControl : global::IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void BuildChartLayout()
        {
            ChartArea chartArea = new ChartArea();
            StripLine stripLine = new StripLine();
            StripLine stripLine2 = new StripLine();
            StripLine stripLine3 = new StripLine();
            Legend legend = new Legend();
            Series series = new Series();
            Title title = new Title();
            Title title2 = new Title();
            Title title3 = new Title();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ChartPartControl));
            this.chart = new global::System.Windows.Forms.DataVisualization.Charting.Chart();
            this.bottomPanel = new global::System.Windows.Forms.Panel();
            this.bottomLayoutPanel = new global::beeUI.beeTableLayoutPanel();
            this.compareData.CaptionLabel = new global::System.Windows.Forms.Label();
            this.compareData.ValueLabel = new global::System.Windows.Forms.Label();
            this.footerLabel = new global::System.Windows.Forms.Label();
            this.statusLabel = new global::System.Windows.Forms.Label();
            this.compareData.RangeSlider = new global::Nevron.UI.WinForm.Controls.NHRangeSlider();
            this.compareData.SidePanel = new global::System.Windows.Forms.Panel();
            this.layoutPanel = new global::beeUI.beeTableLayoutPanel();
            this.superGrid = new global::beeUI.beeSuperGrid();
            this.headerLabel = new global::System.Windows.Forms.Label();
            this.compareData.MainPanel = new global::DevComponents.DotNetBar.PanelEx();
            this.compareData.Splitter = new global::DevComponents.DotNetBar.ExpandableSplitter();
            ((global::System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            this.bottomPanel.SuspendLayout();
            this.bottomLayoutPanel.SuspendLayout();
            this.compareData.SidePanel.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            this.compareData.MainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart
            // 
            this.chart.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(50)))), ((int)(((byte)(56)))));
            this.chart.BackGradientStyle = global::System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            this.chart.BackSecondaryColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('y', 88);
            chartArea.AxisX.IsLabelAutoFit = false;
            chartArea.AxisX.LabelStyle.Font = new global::System.Drawing.Font(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604673228), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea.AxisX.LabelStyle.ForeColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Ȕ', 564);
            chartArea.AxisX.LineColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Ð', 240);
            chartArea.AxisX.MajorGrid.LineColor = ImpliedVolatilityChart.ColorForCode('ɝ', 512);
            chartArea.AxisX.MajorGrid.LineDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea.AxisX.MajorTickMark.LineColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ȃ', 547);
            chartArea.AxisY2.IsLabelAutoFit = false;
            chartArea.AxisY2.LabelStyle.Font = new global::System.Drawing.Font(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604673229), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea.AxisY2.LabelStyle.ForeColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('-', 13);
            chartArea.AxisY2.LineColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ϴ', 980);
            chartArea.AxisY2.MajorGrid.LineColor = ImpliedVolatilityChart.ColorForCode('ϯ', 946);
            chartArea.AxisY2.MajorGrid.LineDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea.AxisY2.MajorTickMark.LineColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ǅ', 485);
            stripLine.BackColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Ķ', 278);
            stripLine.BorderColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('\u0094', 180);
            stripLine2.BackColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Ε', 950);
            stripLine2.BorderColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ə', 634);
            stripLine2.BorderWidth = 2;
            stripLine2.IntervalOffset = -2D;
            stripLine3.BackColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ʴ', 656);
            stripLine3.BorderColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('±', 149);
            stripLine3.BorderWidth = 2;
            stripLine3.IntervalOffset = 2D;
            chartArea.AxisY2.StripLines.Add(stripLine);
            chartArea.AxisY2.StripLines.Add(stripLine2);
            chartArea.AxisY2.StripLines.Add(stripLine3);
            chartArea.AxisY2.TextOrientation = global::System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
            chartArea.AxisY2.Title = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604673482);
            chartArea.AxisY2.TitleFont = new global::System.Drawing.Font(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604673228), 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea.AxisY2.TitleForeColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Ǜ', 507);
            chartArea.BackColor = ImpliedVolatilityChart.ColorForCode('ί', 1008);
            chartArea.BackGradientStyle = global::System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea.BackSecondaryColor = ImpliedVolatilityChart.ColorForCode('¯', 240);
            chartArea.CursorX.LineColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ŗ', 375);
            chartArea.Name = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 3, 1604673139);
            this.chart.ChartAreas.Add(chartArea);
            this.chart.Dock = global::System.Windows.Forms.DockStyle.Fill;
            legend.Alignment = global::System.Drawing.StringAlignment.Center;
            legend.BackColor = ImpliedVolatilityChart.ColorForCode('\u0004', 91);
            legend.Docking = global::System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            legend.Enabled = false;
            legend.Font = new global::System.Drawing.Font(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604673228), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            legend.ForeColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Ζ', 950);
            legend.IsTextAutoFit = false;
            legend.Name = global::IxroLio.Volatility.Properties.Resources.LookupString(5, null, 684263632, typeof(global::IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard));
            this.chart.Legends.Add(legend);
            this.chart.Location = new global::System.Drawing.Point(242, 0);
            this.chart.Name = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604673473);
            series.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(158)))), ((int)(((byte)(38)))));
            series.BorderWidth = 3;
            series.ChartArea = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 0, 1604673136);
            series.ChartType = global::System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series.Color = global::System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(158)))), ((int)(((byte)(38)))));
            series.Font = new global::System.Drawing.Font(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604673228), 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series.IsXValueIndexed = true;
            series.LabelForeColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('®', 142);
            series.LabelFormat = global::StringTable.LookupString(15L, 3, 1668618973, null);
            global::StringTable.AssignSeriesArea<Series, string>(series, global::IxroLio.Volatility.Properties.Resources.LookupString(0, null, 684263637, typeof(global::IxroLio.Volatility.Controls.StockVolatilityReference)), 'ʤ', 650);
            series.Name = global::IxroLio.Volatility.Properties.Resources.LookupString(5, null, 684263434, typeof(global::ChartResourceSource));
            series.XValueType = global::System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            series.YAxisType = global::System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            this.chart.Series.Add(series);
            this.chart.Size = new global::System.Drawing.Size(811, 525);
            this.chart.TabIndex = 6;
            this.chart.Text = global::IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289761920, 4, 4);
            title.Alignment = global::System.Drawing.ContentAlignment.BottomLeft;
            title.DockedToChartArea = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 0, 1604673136);
            title.Docking = global::System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            title.Font = new global::System.Drawing.Font(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604673229), 11.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title.ForeColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Ĳ', 274);
            title.Name = global::StringTable.LookupString(15L, 2, 1668619005, null);
            title.Text = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604673083);
            title2.Alignment = global::System.Drawing.ContentAlignment.BottomLeft;
            title2.DockedToChartArea = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604673137);
            title2.Font = new global::System.Drawing.Font(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 7, 1604673231), 36F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title2.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            title2.Name = global::IxroLio.Volatility.Properties.Resources.LookupString(2, null, 684263645, typeof(ImpliedVolatilityChart));
            title2.Text = global::StringTable.LookupString(12L, 2, 1668618876, null);
            title3.Alignment = global::System.Drawing.ContentAlignment.TopLeft;
            title3.DockedToChartArea = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 2, 1604673138);
            title3.Font = new global::System.Drawing.Font(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604673225), 18F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title3.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            title3.Name = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 3, 1604673067);
            title3.Text = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604673532);
            this.chart.Titles.Add(title);
            this.chart.Titles.Add(title2);
            this.chart.Titles.Add(title3);
            // 
            // bottomPanel
            // 
            this.bottomPanel.BackColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Į', 271);
            this.bottomPanel.Controls.Add(this.bottomLayoutPanel);
            this.bottomPanel.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new global::System.Drawing.Point(242, 525);
            this.bottomPanel.Name = global::IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762041, 2, 14);
            this.bottomPanel.Size = new global::System.Drawing.Size(811, 26);
            this.bottomPanel.TabIndex = 8;
            // 
            // bottomLayoutPanel
            // 
            this.bottomLayoutPanel.BackColor = ImpliedVolatilityChart.ColorForCode('ș', 582);
            this.bottomLayoutPanel.ColumnCount = 4;
            this.bottomLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 25F));
            this.bottomLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 25F));
            this.bottomLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 25F));
            this.bottomLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 25F));
            this.bottomLayoutPanel.Controls.Add(this.compareData.CaptionLabel, 0, 0);
            this.bottomLayoutPanel.Controls.Add(this.compareData.ValueLabel, 1, 0);
            this.bottomLayoutPanel.Controls.Add(this.footerLabel, 2, 0);
            this.bottomLayoutPanel.Controls.Add(this.statusLabel, 3, 0);
            this.bottomLayoutPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.bottomLayoutPanel.Location = new global::System.Drawing.Point(0, 0);
            this.bottomLayoutPanel.Name = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604673434);
            this.bottomLayoutPanel.RowCount = 1;
            this.bottomLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.bottomLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 26F));
            this.bottomLayoutPanel.Size = new global::System.Drawing.Size(811, 26);
            this.bottomLayoutPanel.TabIndex = 0;
            // 
            // CaptionLabel
            // 
            this.compareData.CaptionLabel.AutoSize = true;
            this.compareData.CaptionLabel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.compareData.CaptionLabel.Location = new global::System.Drawing.Point(3, 0);
            this.compareData.CaptionLabel.Name = global::IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762046, 0, 12);
            this.compareData.CaptionLabel.Size = new global::System.Drawing.Size(196, 26);
            this.compareData.CaptionLabel.TabIndex = 0;
            this.compareData.CaptionLabel.Text = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604673435);
            this.compareData.CaptionLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ValueLabel
            // 
            this.compareData.ValueLabel.AutoSize = true;
            this.compareData.ValueLabel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.compareData.ValueLabel.Location = new global::System.Drawing.Point(205, 0);
            this.compareData.ValueLabel.Name = global::IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762038, 3, 14);
            this.compareData.ValueLabel.Size = new global::System.Drawing.Size(196, 26);
            this.compareData.ValueLabel.TabIndex = 1;
            this.compareData.ValueLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // footerLabel
            // 
            this.footerLabel.AutoSize = true;
            this.footerLabel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.footerLabel.Location = new global::System.Drawing.Point(407, 0);
            this.footerLabel.Name = global::StringTable.LookupString(5L, 1, 1668618859, null);
            this.footerLabel.Size = new global::System.Drawing.Size(196, 26);
            this.footerLabel.TabIndex = 2;
            this.footerLabel.Text = global::IxroLio.Volatility.Properties.Resources.LookupString(0, null, 684263481, typeof(global::IxroLio.Volatility.Controls.ctlVolatility));
            this.footerLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.statusLabel.Location = new global::System.Drawing.Point(609, 0);
            this.statusLabel.Name = global::StringTable.LookupString(11L, 4, 1668618773, null);
            this.statusLabel.Size = new global::System.Drawing.Size(199, 26);
            this.statusLabel.TabIndex = 3;
            this.statusLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeSlider
            // 
            this.compareData.RangeSlider.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.compareData.RangeSlider.LargeChange = 10D;
            this.compareData.RangeSlider.Location = new global::System.Drawing.Point(242, 551);
            this.compareData.RangeSlider.Maximum = 100D;
            this.compareData.RangeSlider.Minimum = 0D;
            this.compareData.RangeSlider.MinimumSize = new global::System.Drawing.Size(34, 17);
            this.compareData.RangeSlider.Name = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604673419);
            this.compareData.RangeSlider.Range = ((global::Nevron.GraphicsCore.NRange1DD)(resources.GetObject(global::IxroLio.Volatility.Properties.Resources.LookupString(7, null, 684263462, typeof(ComparisonRunner.ExpiryDateHolder)))));
            this.compareData.RangeSlider.Size = new global::System.Drawing.Size(811, 17);
            this.compareData.RangeSlider.SmallChange = 1D;
            this.compareData.RangeSlider.TabIndex = 7;
            this.compareData.RangeSlider.Text = global::IxroLio.Volatility.Properties.Resources.LookupString(6, null, 684263466, typeof(ChartPartControl));
            global::IxroLio.Volatility.Forms.FrmTriggerLevels.ConfigureRangeSlider<global::Nevron.UI.WinForm.Controls.NRangeSlider>(this.compareData.RangeSlider, 0D, 'ʡ', 641);
            UiPropertyHelpers.AddRangeChangedHandler<global::Nevron.UI.WinForm.Controls.NRangeSlider, global::Nevron.UI.WinForm.Controls.RangeSliderEventHandler>(this.compareData.RangeSlider, new global::Nevron.UI.WinForm.Controls.RangeSliderEventHandler(this.OnRangeSliderChanged), 666, 682);
            // 
            // SidePanel
            // 
            this.compareData.SidePanel.Controls.Add(this.layoutPanel);
            this.compareData.SidePanel.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.compareData.SidePanel.Location = new global::System.Drawing.Point(0, 0);
            this.compareData.SidePanel.Name = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 2, 1604673423);
            this.compareData.SidePanel.Size = new global::System.Drawing.Size(236, 568);
            this.compareData.SidePanel.TabIndex = 4;
            this.compareData.SidePanel.Paint += new global::System.Windows.Forms.PaintEventHandler(this.PaintChartBackground);
            // 
            // layoutPanel
            // 
            this.layoutPanel.BackColor = ImpliedVolatilityChart.ColorForCode('l', 51);
            this.layoutPanel.ColumnCount = 6;
            this.layoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 8F));
            this.layoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 22F));
            this.layoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 22F));
            this.layoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 8F));
            this.layoutPanel.Controls.Add(this.superGrid, 1, 2);
            this.layoutPanel.Controls.Add(this.headerLabel, 2, 1);
            this.layoutPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.layoutPanel.Location = new global::System.Drawing.Point(0, 0);
            this.layoutPanel.Name = global::StringTable.LookupString(4L, 7, 1668618779, null);
            this.layoutPanel.RowCount = 4;
            this.layoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 8F));
            this.layoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 26F));
            this.layoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 8F));
            this.layoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 20F));
            this.layoutPanel.Size = new global::System.Drawing.Size(236, 568);
            this.layoutPanel.TabIndex = 3;
            // 
            // superGrid
            // 
            this.superGrid.BackColor = global::System.Drawing.Color.White;
            this.layoutPanel.SetColumnSpan(this.superGrid, 4);
            this.superGrid.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.superGrid.ExpandButtonType = global::DevComponents.DotNetBar.SuperGrid.ExpandButtonType.NotSet;
            this.superGrid.ForeColor = global::System.Drawing.Color.Black;
            this.superGrid.LicenseKey = global::IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289761806, 6, 15);
            this.superGrid.Location = new global::System.Drawing.Point(11, 37);
            this.superGrid.Name = global::IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289761826, 3, 8);
            // 
            // 
            // 
            this.superGrid.PrimaryGrid.AllowEdit = false;
            this.superGrid.PrimaryGrid.AllowRowHeaderResize = true;
            this.superGrid.PrimaryGrid.AllowRowResize = true;
            this.superGrid.PrimaryGrid.ColumnAutoSizeMode = global::DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.superGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.superGrid.PrimaryGrid.DefaultRowHeight = 24;
            this.superGrid.PrimaryGrid.ExpandButtonType = global::DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle;
            this.superGrid.PrimaryGrid.FilterLevel = global::DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.superGrid.PrimaryGrid.GroupByRow.WatermarkText = global::IxroLio.Volatility.Properties.Resources.LookupString(2, null, 684263519, typeof(ComparisonRunner.VolatilityAccumulator));
            this.superGrid.PrimaryGrid.MultiSelect = false;
            this.superGrid.PrimaryGrid.ReadOnly = true;
            this.superGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.superGrid.PrimaryGrid.RowHeaderWidth = 40;
            this.superGrid.PrimaryGrid.ShowCheckBox = false;
            this.superGrid.PrimaryGrid.ShowDropShadow = false;
            this.superGrid.PrimaryGrid.ShowRowGridIndex = true;
            this.superGrid.PrimaryGrid.ShowTreeButton = false;
            this.superGrid.PrimaryGrid.VirtualRowHeight = 24;
            this.superGrid.Size = new global::System.Drawing.Size(214, 520);
            this.superGrid.TabIndex = 3;
            this.superGrid.Text = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 6, 1604673414);
            // 
            // headerLabel
            // 
            this.headerLabel.AutoSize = true;
            this.layoutPanel.SetColumnSpan(this.headerLabel, 2);
            this.headerLabel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.headerLabel.ForeColor = global::System.Drawing.Color.White;
            this.headerLabel.Location = new global::System.Drawing.Point(33, 8);
            this.headerLabel.Name = global::IxroLio.Volatility.Properties.Resources.LookupString(5, null, 684263831, typeof(global::IxroLio.Volatility.Controls.Charts.CtlSkewness));
            this.headerLabel.Size = new global::System.Drawing.Size(170, 26);
            this.headerLabel.TabIndex = 4;
            this.headerLabel.Text = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 3, 1604673459);
            this.headerLabel.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            // 
            // MainPanel
            // 
            this.compareData.MainPanel.CanvasColor = global::System.Drawing.Color.Empty;
            this.compareData.MainPanel.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.compareData.MainPanel.Controls.Add(this.chart);
            this.compareData.MainPanel.Controls.Add(this.bottomPanel);
            this.compareData.MainPanel.Controls.Add(this.compareData.RangeSlider);
            this.compareData.MainPanel.Controls.Add(this.compareData.Splitter);
            this.compareData.MainPanel.Controls.Add(this.compareData.SidePanel);
            this.compareData.MainPanel.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.compareData.MainPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.compareData.MainPanel.Location = new global::System.Drawing.Point(0, 0);
            this.compareData.MainPanel.Name = global::IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289761828, 0, 7);
            this.compareData.MainPanel.Size = new global::System.Drawing.Size(1053, 568);
            this.compareData.MainPanel.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.compareData.MainPanel.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.compareData.MainPanel.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.compareData.MainPanel.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.compareData.MainPanel.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.compareData.MainPanel.Style.GradientAngle = 90;
            this.compareData.MainPanel.TabIndex = 9;
            // 
            // Splitter
            // 
            this.compareData.Splitter.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.compareData.Splitter.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.compareData.Splitter.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.compareData.Splitter.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.compareData.Splitter.ExpandFillColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.compareData.Splitter.ExpandFillColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.compareData.Splitter.ExpandLineColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.compareData.Splitter.ExpandLineColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.compareData.Splitter.ForeColor = global::System.Drawing.Color.Black;
            this.compareData.Splitter.GripDarkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.compareData.Splitter.GripDarkColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.compareData.Splitter.GripLightColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.compareData.Splitter.GripLightColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.compareData.Splitter.HotBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(151)))), ((int)(((byte)(61)))));
            this.compareData.Splitter.HotBackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(184)))), ((int)(((byte)(94)))));
            this.compareData.Splitter.HotBackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.compareData.Splitter.HotBackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.compareData.Splitter.HotExpandFillColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.compareData.Splitter.HotExpandFillColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.compareData.Splitter.HotExpandLineColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.compareData.Splitter.HotExpandLineColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.compareData.Splitter.HotGripDarkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.compareData.Splitter.HotGripDarkColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.compareData.Splitter.HotGripLightColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.compareData.Splitter.HotGripLightColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.compareData.Splitter.Location = new global::System.Drawing.Point(236, 0);
            this.compareData.Splitter.Name = global::IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289761853, 6, 3);
            this.compareData.Splitter.Size = new global::System.Drawing.Size(6, 568);
            this.compareData.Splitter.Style = global::DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.compareData.Splitter.TabIndex = 5;
            this.compareData.Splitter.TabStop = false;
            // 
            // ChartPartControl
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.compareData.MainPanel);
            this.Font = new global::System.Drawing.Font(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 3, 1604673227), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = global::IxroLio.Volatility.Properties.Resources.LookupString(8, null, 684263839, typeof(ImpliedVolatilityChart2));
            this.Size = new global::System.Drawing.Size(1053, 568);
            ((global::System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.bottomLayoutPanel.ResumeLayout(false);
            this.bottomLayoutPanel.PerformLayout();
            this.compareData.SidePanel.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.compareData.MainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
