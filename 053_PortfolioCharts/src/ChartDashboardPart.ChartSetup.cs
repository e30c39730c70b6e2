/*
 * Builds the dashboard's control tree in one pass: a themed chart fills the right side, and a
 * 120-pixel strip on the left holds a vertically centred menu of clickable labels under an icon
 * and a bold header. Layout and chart initialisation are suspended at the start and resumed at the
 * end, so none of the property assignments triggers a layout on its own. The menu controls are
 * stored on the chartState object rather than as fields, so chartState must already exist when
 * this runs. Every menu label is wired to the same click handler, and the two left-side panels are
 * wired to their own paint handlers.
 */
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    internal sealed partial class ChartDashboardPart : IxroLio.UI.AbstractPartControl
    {
        private void InitializeChart()
        {
            // The container has to exist before the ToolTip is built, because the ToolTip
            // registers with it and is disposed along with it.
            this.components = new System.ComponentModel.Container();
            // These chart parts are locals; the chart keeps them once they are added to its
            // collections further down.
            ChartArea chartArea = new ChartArea();
            StripLine stripLine1 = new StripLine();
            StripLine stripLine2 = new StripLine();
            Legend legend = new Legend();
            Title title = new Title();
            // Resources are looked up under this control's type, so the key used for the icon
            // image must exist in the resources tied to ChartDashboardPart.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartDashboardPart));
            this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartPanel = new System.Windows.Forms.Panel();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.containerPanel = new System.Windows.Forms.Panel();
            this.chartState.MenuTable = new beeUI.beeTableLayoutPanel();
            this.chartState.MenuLabel0 = new System.Windows.Forms.Label();
            this.chartState.MenuLabel1 = new System.Windows.Forms.Label();
            this.captionLabel = new System.Windows.Forms.Label();
            this.valueLabel = new System.Windows.Forms.Label();
            this.chartState.MenuLabel4 = new System.Windows.Forms.Label();
            this.label = new System.Windows.Forms.Label();
            this.chartState.MenuLabel6 = new System.Windows.Forms.Label();
            this.chartState.MenuLabel7 = new System.Windows.Forms.Label();
            this.headerLabel = new System.Windows.Forms.Label();
            this.chartState.IconPicture = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.footerPanel = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)this.chart).BeginInit();
            this.chartPanel.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            this.containerPanel.SuspendLayout();
            this.chartState.MenuTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.chartState.IconPicture).BeginInit();
            this.footerPanel.SuspendLayout();
            base.SuspendLayout();
            // With the TopBottom gradient on the next line, the chart background blends from this
            // colour at the top to BackSecondaryColor at the bottom.
            this.chart.BackColor = System.Drawing.Color.FromArgb(31, 50, 56);
            this.chart.BackGradientStyle = GradientStyle.TopBottom;
            this.chart.BackSecondaryColor = QuickAlertsPanel.GetColorOrDefault('Ģ', 'Ĭ');
            // Turning auto-fit off keeps the axis labels at the 9-point font set below instead of
            // letting the chart shrink or wrap them.
            chartArea.AxisX.IsLabelAutoFit = false;
            // With IsStartedFromZero off, the X range can begin near the smallest data value
            // instead of being pulled down to zero.
            chartArea.AxisX.IsStartedFromZero = false;
            chartArea.AxisX.LabelStyle.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chartArea.AxisX.LabelStyle.ForeColor = PortfolioColorPanel.PickColor('϶', 'Β');
            chartArea.AxisX.LabelStyle.Format = "";
            chartArea.AxisX.LineColor = PortfolioColorPanel.PickColor('˥', 'ʁ');
            chartArea.AxisX.MajorGrid.LineColor = IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.GetGridLineColor(390, 465);
            chartArea.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea.AxisX.MajorTickMark.LineColor = PortfolioColorPanel.PickColor('[', '?');
            // Only colours and font are set on this strip line; its interval, offset and width
            // keep their defaults at this point.
            stripLine1.BackColor = ChartTextHelper.GetStripColor('Ϝ', 982);
            stripLine1.BorderColor = ChartTextHelper.GetStripColor('̂', 776);
            stripLine1.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            stripLine1.ForeColor = ChartTextHelper.GetStripColor('Ǫ', 480);
            chartArea.AxisX.StripLines.Add(stripLine1);
            // The embedded newline splits the axis title across two lines.
            chartArea.AxisX.Title = "Underlying\nPrice";
            chartArea.AxisX.TitleFont = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            chartArea.AxisX.TitleForeColor = PortfolioColorPanel.PickColor('\u03A2', 'φ');
            chartArea.AxisY.IsLabelAutoFit = false;
            // As on the X axis, the Y range is not forced to include zero.
            chartArea.AxisY.IsStartedFromZero = false;
            chartArea.AxisY.LabelStyle.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chartArea.AxisY.LabelStyle.ForeColor = PortfolioColorPanel.PickColor('Μ', 'ϸ');
            chartArea.AxisY.LineColor = PortfolioColorPanel.PickColor('ˮ', 'ʊ');
            chartArea.AxisY.MajorGrid.LineColor = IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.GetGridLineColor(483, 436);
            chartArea.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea.AxisY.MajorTickMark.LineColor = PortfolioColorPanel.PickColor('ʌ', '˨');
            stripLine2.BackColor = PortfolioColorPanel.PickColor('`', '\u0004');
            stripLine2.BorderColor = PortfolioColorPanel.PickColor('Ť', 'Ā');
            chartArea.AxisY.StripLines.Add(stripLine2);
            // Horizontal orientation keeps the short Y-axis title upright instead of rotated along
            // the axis.
            chartArea.AxisY.TextOrientation = TextOrientation.Horizontal;
            chartArea.AxisY.Title = "s";
            chartArea.AxisY.TitleFont = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            chartArea.AxisY.TitleForeColor = PortfolioColorPanel.PickColor('Ͼ', 'Κ');
            chartArea.BackColor = PortfolioChartControl3.PickColor(428, 446);
            chartArea.BackGradientStyle = GradientStyle.TopBottom;
            chartArea.BackSecondaryColor = PortfolioChartControl3.PickColor(762, 744);
            // Other chart elements and series refer to a chart area by this name.
            chartArea.Name = "ChartArea1";
            this.chart.ChartAreas.Add(chartArea);
            // Fill docking lets the chart take whatever width the left panel leaves in the outer
            // panel; the Location and Size set below only record the resulting design-time values.
            this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
            legend.Alignment = System.Drawing.StringAlignment.Center;
            legend.BackColor = PortfolioChartControl3.PickColor(193, 211);
            // The legend sits centred above the plot, and with IsTextAutoFit off its text stays at
            // the 9-point font.
            legend.Docking = Docking.Top;
            legend.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            legend.ForeColor = PortfolioColorPanel.PickColor('ǵ', 'Ƒ');
            legend.IsTextAutoFit = false;
            legend.Name = "Legend";
            this.chart.Legends.Add(legend);
            // Location 120 and width 747 equal the 867-pixel outer panel minus the 120-pixel left
            // panel.
            this.chart.Location = new System.Drawing.Point(120, 0);
            this.chart.Name = "chtHackEye";
            this.chart.Size = new System.Drawing.Size(747, 491);
            this.chart.TabIndex = 0;
            this.chart.Text = "";
            title.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            // An empty DockedToChartArea attaches the title to the chart as a whole rather than to
            // ChartArea1, so it docks to the chart's bottom-left edge.
            title.DockedToChartArea = "";
            title.Docking = Docking.Bottom;
            title.Font = new System.Drawing.Font("Arial", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            title.ForeColor = PortfolioColorPanel.PickColor('n', '\n');
            title.Name = "";
            title.Text = "";
            this.chart.Titles.Add(title);
            // AutoScroll together with the 312-pixel minimum height lets the user scroll to the
            // menu when the control is shorter than the menu's fixed middle row.
            this.chartPanel.AutoScroll = true;
            this.chartPanel.Controls.Add(this.layoutPanel);
            this.chartPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.chartPanel.Location = new System.Drawing.Point(0, 0);
            this.chartPanel.MinimumSize = new System.Drawing.Size(0, 312);
            this.chartPanel.Name = "";
            this.chartPanel.Size = new System.Drawing.Size(120, 491);
            this.chartPanel.TabIndex = 1;
            // OnPanelPaint draws on the whole left strip, while OnBorderPaint further down draws
            // only on the inner menu panel.
            this.chartPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPanelPaint);
            this.layoutPanel.BackColor = PortfolioChartControl3.PickColor(0, 18);
            // The 16-pixel first column indents the menu and the percent column takes the rest:
            // 120 minus 16 gives the 104-pixel width of containerPanel.
            this.layoutPanel.ColumnCount = 2;
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16f));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
            // The menu goes in column 1, row 1, the fixed-height middle cell between the two 50%
            // rows.
            this.layoutPanel.Controls.Add(this.containerPanel, 1, 1);
            this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanel.Location = new System.Drawing.Point(0, 0);
            this.layoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.layoutPanel.Name = "";
            // The two 50% rows share whatever height the fixed 312-pixel row leaves, which centres
            // the menu vertically: at 491 pixels tall, (491 − 312) / 2 = 89.5, matching
            // containerPanel's top of 89.
            this.layoutPanel.RowCount = 3;
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 312f));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
            this.layoutPanel.Size = new System.Drawing.Size(120, 491);
            this.layoutPanel.TabIndex = 1;
            this.containerPanel.BackColor = PortfolioChartControl3.PickColor(691, 673);
            // The menu table docks inside containerPanel, so resizing the menu means changing
            // containerPanel's fixed row height as well.
            this.containerPanel.Controls.Add(this.chartState.MenuTable);
            this.containerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.containerPanel.Location = new System.Drawing.Point(16, 89);
            this.containerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.containerPanel.Name = "panel1";
            this.containerPanel.Size = new System.Drawing.Size(104, 312);
            this.containerPanel.TabIndex = 0;
            this.containerPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnBorderPaint);
            this.chartState.MenuTable.BackColor = PortfolioChartControl3.PickColor(330, 344);
            // Each menu label spans both columns; the 38-pixel first column is used only by the
            // icon in row 1, and the header sits to its right.
            this.chartState.MenuTable.ColumnCount = 2;
            this.chartState.MenuTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38f));
            this.chartState.MenuTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
            this.chartState.MenuTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            // The grid cells are assigned in the order controls were created, not in top-to-bottom
            // order: the Delete Selected Rows pair sits in rows 3–4, the next three labels in rows
            // 6–8 and the last three in rows 10–12.
            this.chartState.MenuTable.Controls.Add(this.chartState.MenuLabel0, 0, 6);
            this.chartState.MenuTable.Controls.Add(this.chartState.MenuLabel1, 0, 7);
            this.chartState.MenuTable.Controls.Add(this.captionLabel, 0, 8);
            this.chartState.MenuTable.Controls.Add(this.valueLabel, 0, 10);
            this.chartState.MenuTable.Controls.Add(this.chartState.MenuLabel4, 0, 11);
            this.chartState.MenuTable.Controls.Add(this.label, 0, 12);
            this.chartState.MenuTable.Controls.Add(this.chartState.MenuLabel6, 0, 3);
            this.chartState.MenuTable.Controls.Add(this.chartState.MenuLabel7, 0, 4);
            this.chartState.MenuTable.Controls.Add(this.headerLabel, 1, 1);
            this.chartState.MenuTable.Controls.Add(this.chartState.IconPicture, 0, 1);
            this.chartState.MenuTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartState.MenuTable.Location = new System.Drawing.Point(0, 0);
            this.chartState.MenuTable.Name = "";
            // The fixed rows total 306 pixels (38 + 20 + 26×2 + 20 + 26×3 + 20 + 26×3), so in a
            // 312-pixel table the outer 50% rows get 3 pixels each. Row 1 then starts at y 3, row
            // 3 at 3 + 38 + 20 = 61, and row 6 at 133, matching the label locations below.
            this.chartState.MenuTable.RowCount = 14;
            this.chartState.MenuTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
            // Row 1 holds the 32-pixel icon and the header; the 20-pixel rows 2, 5 and 9 are empty
            // spacers that separate the three groups of labels.
            this.chartState.MenuTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38f));
            this.chartState.MenuTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            this.chartState.MenuTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26f));
            this.chartState.MenuTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26f));
            this.chartState.MenuTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            this.chartState.MenuTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26f));
            this.chartState.MenuTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26f));
            this.chartState.MenuTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26f));
            this.chartState.MenuTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            this.chartState.MenuTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26f));
            this.chartState.MenuTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26f));
            this.chartState.MenuTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26f));
            this.chartState.MenuTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
            this.chartState.MenuTable.Size = new System.Drawing.Size(104, 312);
            this.chartState.MenuTable.TabIndex = 0;
            this.chartState.MenuLabel0.AutoSize = true;
            // Spanning two columns gives the label the full 104-pixel width less its 3-pixel
            // margins on each side, which is the 98 pixels set below.
            this.chartState.MenuTable.SetColumnSpan(this.chartState.MenuLabel0, 2);
            // This label's cursor is computed rather than being the hand cursor the other menu
            // labels use.
            this.chartState.MenuLabel0.Cursor = ContainerInitializer.GetCursor('ε', 'ϭ');
            this.chartState.MenuLabel0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartState.MenuLabel0.Location = new System.Drawing.Point(3, 133);
            this.chartState.MenuLabel0.Name = "";
            this.chartState.MenuLabel0.Size = new System.Drawing.Size(98, 26);
            this.chartState.MenuLabel0.TabIndex = 0;
            // The text is empty here, so nothing is shown in this row until the Text property is
            // set.
            this.chartState.MenuLabel0.Text = "";
            this.chartState.MenuLabel0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // All menu labels share HandleLabelClick, so the sender argument is the only thing
            // that tells the handler which label was clicked.
            this.chartState.MenuLabel0.Click += new System.EventHandler(this.HandleLabelClick);
            this.chartState.MenuLabel1.AutoSize = true;
            this.chartState.MenuTable.SetColumnSpan(this.chartState.MenuLabel1, 2);
            this.chartState.MenuLabel1.Cursor = ContainerInitializer.GetCursor('̑', '͉');
            this.chartState.MenuLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartState.MenuLabel1.Location = new System.Drawing.Point(3, 159);
            this.chartState.MenuLabel1.Name = "";
            this.chartState.MenuLabel1.Size = new System.Drawing.Size(98, 26);
            this.chartState.MenuLabel1.TabIndex = 1;
            this.chartState.MenuLabel1.Text = "";
            this.chartState.MenuLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chartState.MenuLabel1.Click += new System.EventHandler(this.HandleLabelClick);
            this.captionLabel.AutoSize = true;
            this.chartState.MenuTable.SetColumnSpan(this.captionLabel, 2);
            this.captionLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.captionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            // Location y 185 is row 8: row 7 starts at 159 and is 26 pixels tall.
            this.captionLabel.Location = new System.Drawing.Point(3, 185);
            this.captionLabel.Name = "lblRefreshTimer";
            this.captionLabel.Size = new System.Drawing.Size(98, 26);
            this.captionLabel.TabIndex = 2;
            // The text is set when the control is built, so this label reads "Loading Data..."
            // until something else changes it.
            this.captionLabel.Text = "Loading Data...";
            this.captionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.captionLabel.Click += new System.EventHandler(this.HandleLabelClick);
            this.valueLabel.AutoSize = true;
            this.chartState.MenuTable.SetColumnSpan(this.valueLabel, 2);
            this.valueLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.valueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            // Location y 231 is row 10, after the 20-pixel spacer in row 9 that starts at 211.
            this.valueLabel.Location = new System.Drawing.Point(3, 231);
            this.valueLabel.Name = "lblResults";
            this.valueLabel.Size = new System.Drawing.Size(98, 26);
            this.valueLabel.TabIndex = 3;
            this.valueLabel.Text = "Results";
            this.valueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.valueLabel.Click += new System.EventHandler(this.HandleLabelClick);
            this.chartState.MenuLabel4.AutoSize = true;
            this.chartState.MenuTable.SetColumnSpan(this.chartState.MenuLabel4, 2);
            this.chartState.MenuLabel4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chartState.MenuLabel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartState.MenuLabel4.Location = new System.Drawing.Point(3, 257);
            this.chartState.MenuLabel4.Name = "lblOptimizeHedge";
            this.chartState.MenuLabel4.Size = new System.Drawing.Size(98, 26);
            this.chartState.MenuLabel4.TabIndex = 4;
            this.chartState.MenuLabel4.Text = "Optimize Hedge";
            this.chartState.MenuLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chartState.MenuLabel4.Click += new System.EventHandler(this.HandleLabelClick);
            this.label.AutoSize = true;
            this.chartState.MenuTable.SetColumnSpan(this.label, 2);
            this.label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label.Location = new System.Drawing.Point(3, 283);
            this.label.Name = "lblAnalysis";
            this.label.Size = new System.Drawing.Size(98, 26);
            this.label.TabIndex = 5;
            this.label.Text = "Analysis";
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label.Click += new System.EventHandler(this.HandleLabelClick);
            this.chartState.MenuLabel6.AutoSize = true;
            this.chartState.MenuTable.SetColumnSpan(this.chartState.MenuLabel6, 2);
            this.chartState.MenuLabel6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chartState.MenuLabel6.Dock = System.Windows.Forms.DockStyle.Fill;
            // Location y 61 is row 3, the first label row after the icon row and the spacer.
            this.chartState.MenuLabel6.Location = new System.Drawing.Point(3, 61);
            this.chartState.MenuLabel6.Name = "lblDeleteRows";
            this.chartState.MenuLabel6.Size = new System.Drawing.Size(98, 26);
            this.chartState.MenuLabel6.TabIndex = 6;
            this.chartState.MenuLabel6.Text = "Delete Selected Rows";
            this.chartState.MenuLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chartState.MenuLabel6.Click += new System.EventHandler(this.HandleLabelClick);
            this.chartState.MenuLabel7.AutoSize = true;
            this.chartState.MenuTable.SetColumnSpan(this.chartState.MenuLabel7, 2);
            this.chartState.MenuLabel7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chartState.MenuLabel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartState.MenuLabel7.Location = new System.Drawing.Point(3, 87);
            this.chartState.MenuLabel7.Name = "";
            this.chartState.MenuLabel7.Size = new System.Drawing.Size(98, 26);
            this.chartState.MenuLabel7.TabIndex = 7;
            this.chartState.MenuLabel7.Text = "";
            this.chartState.MenuLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chartState.MenuLabel7.Click += new System.EventHandler(this.HandleLabelClick);
            // The header gets no click handler or hand cursor, so unlike the labels above it is
            // not clickable.
            this.headerLabel.AutoSize = true;
            this.headerLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerLabel.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            // The header's x of 41 is the 38-pixel icon column plus the 3-pixel margin.
            this.headerLabel.Location = new System.Drawing.Point(41, 3);
            this.headerLabel.Name = "lblOutput";
            this.headerLabel.Size = new System.Drawing.Size(60, 38);
            this.headerLabel.TabIndex = 8;
            this.headerLabel.Text = "Output";
            this.headerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chartState.IconPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            // The image is read from the resource key shown and assigned to Image; if the key is
            // missing, GetObject returns null and the picture box stays empty.
            this.chartState.IconPicture.Image = (System.Drawing.Image)resources.GetObject("picHackEye.BackgroundImage");
            this.chartState.IconPicture.Location = new System.Drawing.Point(3, 6);
            this.chartState.IconPicture.Name = "picHackEye";
            this.chartState.IconPicture.Size = new System.Drawing.Size(32, 32);
            this.chartState.IconPicture.TabIndex = 9;
            this.chartState.IconPicture.TabStop = false;
            // The delays are in milliseconds: a tip stays visible for 60 seconds, appears after
            // half a second, and takes 100 ms to appear when the pointer moves between tools. No
            // control is given a tip text here.
            this.toolTip.AutoPopDelay = 60000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 100;
            this.footerPanel.CanvasColor = System.Drawing.Color.Empty;
            this.footerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // Docking is applied from the last-added control to the first, so chartPanel (added
            // second) claims the left 120 pixels first and the chart (added first) fills what
            // remains. Reversing these two calls would let the chart cover the panel.
            this.footerPanel.Controls.Add(this.chart);
            this.footerPanel.Controls.Add(this.chartPanel);
            this.footerPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.footerPanel.Location = new System.Drawing.Point(0, 0);
            this.footerPanel.Name = "panelEx1";
            this.footerPanel.Size = new System.Drawing.Size(867, 491);
            // The panel's background, border and text colours come from the colour scheme rather
            // than fixed values; the two background parts form a 90-degree gradient.
            this.footerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.footerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.footerPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.footerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.footerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.footerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.footerPanel.Style.GradientAngle = 90;
            this.footerPanel.TabIndex = 2;
            // Font scaling compares this 7×14 design-time font size with the runtime font's size
            // and rescales child controls when they differ.
            base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(this.footerPanel);
            this.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            // The control will not shrink below 250×100, although the inner left panel still asks
            // for 312 pixels of height.
            this.MinimumSize = new System.Drawing.Size(250, 100);
            base.Name = "";
            base.Size = new System.Drawing.Size(867, 491);
            ((System.ComponentModel.ISupportInitialize)this.chart).EndInit();
            // ResumeLayout(false) re-enables layout without running it immediately, so the layout
            // of these panels runs later.
            this.chartPanel.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.containerPanel.ResumeLayout(false);
            this.chartState.MenuTable.ResumeLayout(false);
            // The menu table is laid out right away so its AutoSize labels are sized before the
            // control is first shown.
            this.chartState.MenuTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.chartState.IconPicture).EndInit();
            this.footerPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
