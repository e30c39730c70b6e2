/*
 * Builds the layout of a chart control. A chart fills a content panel and has one chart area with
 * a base-2 logarithmic Y axis, a top-docked legend, four line series, two X-axis strip lines and
 * three titles. Below the chart, a 70-pixel panel docked at the bottom holds a table of labels and
 * a 16-pixel image with a tooltip. Several of these controls are kept on viewState instead of as
 * fields. A shared component container owns the tooltip and the two-item context menu attached to
 * the chart.
 */
namespace VolatilityCharts
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using CheckBox = System.Windows.Forms.CheckBox;
    using ColumnHeader = System.Windows.Forms.ColumnHeader;
    using ColumnStyle = System.Windows.Forms.ColumnStyle;
    using ComparisonText = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison;
    using ContextMenuStrip = System.Windows.Forms.ContextMenuStrip;
    using Control = System.Windows.Forms.Control;
    using DataGridView = System.Windows.Forms.DataGridView;
    using DataGridViewCellStyle = System.Windows.Forms.DataGridViewCellStyle;
    using DataGridViewColumn = System.Windows.Forms.DataGridViewColumn;
    using DataGridViewColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode;
    using DockStyle = System.Windows.Forms.DockStyle;
    using Docking = System.Windows.Forms.DataVisualization.Charting.Docking;
    using DomainUpDown = System.Windows.Forms.DomainUpDown;
    using DrawItemEventArgs = System.Windows.Forms.DrawItemEventArgs;
    using FlatStyle = System.Windows.Forms.FlatStyle;
    using Font = System.Drawing.Font;
    using FontStyle = System.Drawing.FontStyle;
    using GradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle;
    using Label = System.Windows.Forms.Label;
    using ListView = System.Windows.Forms.ListView;
    using Panel = System.Windows.Forms.Panel;
    using RadioButton = System.Windows.Forms.RadioButton;
    using RealTimeText = IxroLio.Volatility.Resources.ctlImpliedRealTime;
    using RichTextBox = System.Windows.Forms.RichTextBox;
    using RowStyle = System.Windows.Forms.RowStyle;
    using SizeType = System.Windows.Forms.SizeType;
    using TabPage = System.Windows.Forms.TabPage;
    using TabStrip = DevComponents.DotNetBar.TabStrip;
    using TableLayoutColumnStyleCollection = System.Windows.Forms.TableLayoutColumnStyleCollection;
    using TableLayoutControlCollection = System.Windows.Forms.TableLayoutControlCollection;
    using TableLayoutPanel = System.Windows.Forms.TableLayoutPanel;
    using TableLayoutRowStyleCollection = System.Windows.Forms.TableLayoutRowStyleCollection;
    using ToolStrip = System.Windows.Forms.ToolStrip;
    using ToolStripItem = System.Windows.Forms.ToolStripItem;
    using ToolStripMenuItem = System.Windows.Forms.ToolStripMenuItem;
    using TrackBar = System.Windows.Forms.TrackBar;
    using UserControl = System.Windows.Forms.UserControl;
    using VolatilityResources = IxroLio.Volatility.Properties.Resources;

    internal sealed partial class ImpliedVolatilityChart2 : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Controls are created first, then BeginInit and SuspendLayout hold off layout while
        /// properties are set. EndInit and ResumeLayout run at the end, so layout happens once. The
        /// chart, added to contentPanel before the bottom panel, fills the space the bottom panel
        /// leaves: 490 plus 70 gives the control's 560-pixel height.
        /// </summary>
        private void InitializeComponent()
        {
            this.viewState.Components = new System.ComponentModel.Container();
            var ChartArea1 = new ChartArea();
            var Legend1 = new Legend();
            var Series1 = new Series();
            var Series2 = new Series();
            var Series3 = new Series();
            var Series4 = new Series();
            var StripLine1 = new StripLine();
            var StripLine2 = new StripLine();
            var Title1 = new Title();
            var Title2 = new Title();
            var Title3 = new Title();
            var ComponentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ImpliedVolatilityChart2));
            this.chart = new Chart();
            this.viewState.ChartPanel = new global::System.Windows.Forms.Panel();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.titleLabel = new Label();
            this.differenceLabel = new Label();
            this.viewState.TitleLabel = new Label();
            this.viewState.SpotLabel = new Label();
            this.statusLabel = new Label();
            this.viewState.StrikeLabel = new Label();
            this.footerLabel = new Label();
            this.viewState.VolatilityLabel = new Label();
            this.viewState.LogoBox = new System.Windows.Forms.PictureBox();
            this.toolTip = new global::System.Windows.Forms.ToolTip(this.viewState.Components);
            this.contentPanel = new PanelEx();
            this.contextMenu = new ContextMenuStrip(this.viewState.Components);
            this.contextMenuItem = new ToolStripMenuItem();
            this.viewState.ContextMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            ((global::System.ComponentModel.ISupportInitialize)this.chart).BeginInit();
            this.viewState.ChartPanel.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.viewState.LogoBox).BeginInit();
            this.contentPanel.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            //
            //chart
            //
            this.chart.BackColor = global::System.Drawing.Color.FromArgb(31, 50, 56);
            this.chart.BackGradientStyle = GradientStyle.TopBottom;
            this.chart.BackSecondaryColor = ComparisonText.GetNamedColor('Ǽ', 477);
            ChartArea1.AxisX.IsMarginVisible = false;
            ChartArea1.AxisX.LabelStyle.Font = new Font(ComparisonText.DecodeString(null, 4, 1604673228), 9.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ChartArea1.AxisX.LabelStyle.ForeColor = ComparisonText.GetNamedColor('ʫ', 651);
            ChartArea1.AxisX.LineColor = ComparisonText.GetNamedColor('ʔ', 692);
            ChartArea1.AxisX.MajorGrid.Enabled = false;
            ChartArea1.AxisX.MajorGrid.LineColor = ImpliedVolatilityChart.ColorForCode('ś', 262);
            ChartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            ChartArea1.AxisX.MajorTickMark.LineColor = ComparisonText.GetNamedColor('ȱ', 529);
            StripLine1.BorderColor = ComparisonText.GetNamedColor('Ɔ', 422);
            StripLine1.BorderWidth = 2;
            StripLine2.BorderColor = ImpliedVolatilityChart.ColorForCode('Ĥ', 325);
            StripLine2.Font = new Font(ComparisonText.DecodeString(null, 4, 1604673228), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            StripLine2.ForeColor = ComparisonText.GetNamedColor('¢', 130);
            StripLine2.TextAlignment = global::System.Drawing.StringAlignment.Near;
            ChartArea1.AxisX.StripLines.Add(StripLine1);
            ChartArea1.AxisX.StripLines.Add(StripLine2);
            ChartArea1.AxisX.TitleFont = new Font(ComparisonText.DecodeString(null, 0, 1604673224), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            ChartArea1.AxisX.TitleForeColor = ComparisonText.GetNamedColor('\u0088', 168);
            ChartArea1.AxisX2.IsLabelAutoFit = false;
            ChartArea1.AxisX2.IsMarginVisible = false;
            ChartArea1.AxisX2.LabelStyle.Font = new Font(ComparisonText.DecodeString(null, 6, 1604673230), 9.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ChartArea1.AxisX2.LabelStyle.ForeColor = ComparisonText.GetNamedColor('9', 25);
            ChartArea1.AxisX2.LineColor = ComparisonText.GetNamedColor('ė', 311);
            ChartArea1.AxisX2.LogarithmBase = 2.0;
            ChartArea1.AxisX2.MajorGrid.Enabled = false;
            ChartArea1.AxisX2.MajorGrid.LineColor = ImpliedVolatilityChart.ColorForCode('%', 120);
            ChartArea1.AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            ChartArea1.AxisX2.MajorTickMark.LineColor = ComparisonText.GetNamedColor('Ƒ', 433);
            ChartArea1.AxisX2.Title = ComparisonText.DecodeString(null, 2, 1604673287);
            ChartArea1.AxisX2.TitleFont = new Font(ComparisonText.DecodeString(null, 2, 1604673226), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            ChartArea1.AxisX2.TitleForeColor = ComparisonText.GetNamedColor('Ƌ', 427);
            ChartArea1.AxisY.IsLabelAutoFit = false;
            ChartArea1.AxisY.IsLogarithmic = true;
            ChartArea1.AxisY.IsMarginVisible = false;
            ChartArea1.AxisY.LabelStyle.Font = new Font(ComparisonText.DecodeString(null, 6, 1604673230), 9.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ChartArea1.AxisY.LabelStyle.ForeColor = ComparisonText.GetNamedColor('\u035A', 890);
            ChartArea1.AxisY.LineColor = ComparisonText.GetNamedColor('ɍ', 621);
            ChartArea1.AxisY.LogarithmBase = 2.0;
            ChartArea1.AxisY.MajorGrid.LineColor = ImpliedVolatilityChart.ColorForCode('f', 59);
            ChartArea1.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            ChartArea1.AxisY.MajorTickMark.LineColor = ComparisonText.GetNamedColor('ȃ', 547);
            ChartArea1.AxisY.TextOrientation = TextOrientation.Rotated270;
            ChartArea1.AxisY.Title = VolatilityResources.LookupString(0, null, 684263869, typeof(IxroLio.Volatility.Controls.Charts.CtlSkewness.RangeFilter));
            ChartArea1.AxisY.TitleFont = new Font(ComparisonText.DecodeString(null, 2, 1604673226), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            ChartArea1.AxisY.TitleForeColor = ComparisonText.GetNamedColor('\u0350', 880);
            ChartArea1.BackColor = ImpliedVolatilityChart.ColorForCode('Ű', 303);
            ChartArea1.BackGradientStyle = GradientStyle.TopBottom;
            ChartArea1.BackSecondaryColor = ImpliedVolatilityChart.ColorForCode('ŉ', 278);
            ChartArea1.Name = "ChartArea1";
            this.chart.ChartAreas.Add(ChartArea1);
            this.chart.ContextMenuStrip = this.contextMenu;
            this.chart.Dock = DockStyle.Fill;
            Legend1.Alignment = global::System.Drawing.StringAlignment.Center;
            Legend1.BackColor = ImpliedVolatilityChart.ColorForCode('ϗ', 904);
            Legend1.Docking = Docking.Top;
            Legend1.Font = new Font(ComparisonText.DecodeString(null, 3, 1604673227), 9.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Legend1.ForeColor = ComparisonText.GetNamedColor('ϫ', 971);
            Legend1.IsTextAutoFit = false;
            Legend1.Name = VolatilityResources.LookupString(3, null, 684263638, typeof(ComparisonRunner.VolatilityAccumulator));
            this.chart.Legends.Add(Legend1);
            this.chart.Location = new global::System.Drawing.Point(0, 0);
            this.chart.Name = StringTable.LookupString(4L, 5, 1668619189, null);
            Series1.BorderWidth = 2;
            Series1.ChartArea = ComparisonText.DecodeString(null, 4, 1604673140);
            Series1.ChartType = SeriesChartType.Line;
            Series1.Color = global::System.Drawing.Color.FromArgb(253, 158, 38);
            Series1.Legend = VolatilityResources.LookupString(6, null, 684263635, typeof(IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.CalculationContext));
            Series1.MarkerBorderColor = global::System.Drawing.Color.FromArgb(253, 158, 38);
            Series1.MarkerBorderWidth = 5;
            Series1.MarkerStyle = MarkerStyle.Circle;
            Series1.Name = StringTable.LookupString(10L, 4, 1668619195, null);
            Series2.BorderWidth = 2;
            Series2.ChartArea = ComparisonText.DecodeString(null, 8, 1604673144);
            Series2.ChartType = SeriesChartType.Line;
            Series2.Color = global::System.Drawing.Color.FromArgb(247, 50, 70);
            Series2.Legend = VolatilityResources.LookupString(7, null, 684263634, typeof(ImpliedVolatilityChart2.ApplyContext));
            Series2.MarkerBorderColor = global::System.Drawing.Color.FromArgb(247, 50, 70);
            Series2.MarkerBorderWidth = 5;
            Series2.MarkerStyle = MarkerStyle.Triangle;
            Series2.Name = StringTable.LookupString(12L, 8, 1668619175, null);
            Series3.BorderWidth = 2;
            Series3.ChartArea = ComparisonText.DecodeString(null, 4, 1604673140);
            Series3.ChartType = SeriesChartType.Line;
            Series3.Color = ImpliedVolatilityChart.PickNamedColor('ɵ', 556);
            Series3.Legend = VolatilityResources.LookupString(8, null, 684263645, typeof(RealTimeVolatilityPanel));
            Series3.MarkerBorderColor = ImpliedVolatilityChart.PickNamedColor('p', 41);
            Series3.MarkerBorderWidth = 5;
            Series3.MarkerStyle = MarkerStyle.Circle;
            Series3.Name = StringTable.LookupString(9L, 5, 1668618964, null);
            Series4.BorderWidth = 2;
            Series4.ChartArea = ComparisonText.DecodeString(null, 2, 1604673138);
            Series4.ChartType = SeriesChartType.Line;
            Series4.Color = global::System.Drawing.Color.FromArgb(152, 152, 251);
            Series4.Legend = VolatilityResources.LookupString(6, null, 684263635, typeof(ComparisonRunner));
            Series4.MarkerBorderColor = global::System.Drawing.Color.FromArgb(152, 152, 251);
            Series4.MarkerBorderWidth = 5;
            Series4.MarkerStyle = MarkerStyle.Triangle;
            Series4.Name = ComparisonText.DecodeString(null, 6, 1604673237);
            this.chart.Series.Add(Series1);
            this.chart.Series.Add(Series2);
            this.chart.Series.Add(Series3);
            this.chart.Series.Add(Series4);
            this.chart.Size = new global::System.Drawing.Size(1116, 490);
            this.chart.TabIndex = 1;
            this.chart.Text = RealTimeText.BuildText(289761922, 6, 7);
            Title1.Alignment = global::System.Drawing.ContentAlignment.BottomLeft;
            Title1.DockedToChartArea = ComparisonText.DecodeString(null, 7, 1604673143);
            Title1.Docking = Docking.Bottom;
            Title1.Font = new Font(ComparisonText.DecodeString(null, 1, 1604673225), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Title1.ForeColor = ComparisonText.GetNamedColor('ϑ', 1009);
            Title1.Name = StringTable.LookupString(15L, 5, 1668619002, null);
            Title1.Text = ComparisonText.DecodeString(null, 5, 1604673083);
            Title2.Font = new Font(ComparisonText.DecodeString(null, 4, 1604673228), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            Title2.ForeColor = ComparisonText.GetNamedColor('¾', 158);
            Title2.Name = VolatilityResources.LookupString(5, null, 684263642, typeof(IxroLio.Volatility.Controls.ctlVolatility));
            Title2.Text = RealTimeText.BuildText(289762049, 4, 1);
            Title3.Alignment = global::System.Drawing.ContentAlignment.TopLeft;
            Title3.DockedToChartArea = ComparisonText.DecodeString(null, 1, 1604673137);
            Title3.Font = new Font(ComparisonText.DecodeString(null, 0, 1604673224), 24.0f, FontStyle.Bold, GraphicsUnit.Point, 0);
            Title3.ForeColor = global::System.Drawing.Color.FromArgb(32, 255, 255, 255);
            Title3.Name = ComparisonText.DecodeString(null, 6, 1604673070);
            Title3.Text = ComparisonText.DecodeString(null, 0, 1604673313);
            this.chart.Titles.Add(Title1);
            this.chart.Titles.Add(Title2);
            this.chart.Titles.Add(Title3);
            //
            //bottomPanel
            //
            this.viewState.ChartPanel.BackColor = ComparisonText.GetNamedColor('Ȟ', 575);
            this.viewState.ChartPanel.Controls.Add(this.layoutPanel);
            this.viewState.ChartPanel.Dock = DockStyle.Bottom;
            this.viewState.ChartPanel.Location = new global::System.Drawing.Point(0, 490);
            this.viewState.ChartPanel.Name = "Panel5";
            this.viewState.ChartPanel.Size = new global::System.Drawing.Size(1116, 70);
            this.viewState.ChartPanel.TabIndex = 2;
            this.viewState.ChartPanel.Text = StringTable.LookupString(5L, 6, 1668619098, null);
            //
            //layoutPanel
            //
            this.layoutPanel.BackColor = ImpliedVolatilityChart.ColorForCode('ù', 166);
            this.layoutPanel.ColumnCount = 4;
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle() {
                SizeType = SizeType.Percent,
                Width = 33.0f
            });
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle() {
                SizeType = SizeType.Percent,
                Width = 34.0f
            });
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle() {
                SizeType = SizeType.Percent,
                Width = 33.0f
            });
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle() {
                SizeType = SizeType.Absolute,
                Width = 29.0f
            });
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle() {
                SizeType = SizeType.Absolute,
                Width = 20.0f
            });
            this.layoutPanel.Controls.Add(this.titleLabel, 1, 0);
            this.layoutPanel.Controls.Add(this.differenceLabel, 1, 1);
            this.layoutPanel.Controls.Add(this.viewState.TitleLabel, 0, 0);
            this.layoutPanel.Controls.Add(this.viewState.SpotLabel, 0, 1);
            this.layoutPanel.Controls.Add(this.statusLabel, 0, 2);
            this.layoutPanel.Controls.Add(this.viewState.StrikeLabel, 1, 2);
            this.layoutPanel.Controls.Add(this.footerLabel, 2, 0);
            this.layoutPanel.Controls.Add(this.viewState.VolatilityLabel, 2, 1);
            this.layoutPanel.Controls.Add(this.viewState.LogoBox, 3, 2);
            this.layoutPanel.Dock = DockStyle.Fill;
            this.layoutPanel.Location = new global::System.Drawing.Point(0, 0);
            this.layoutPanel.Name = ComparisonText.DecodeString(null, 5, 1604673438);
            this.layoutPanel.RowCount = 4;
            this.layoutPanel.RowStyles.Add(new RowStyle() {
                SizeType = SizeType.Absolute,
                Height = 22.0f
            });
            this.layoutPanel.RowStyles.Add(new RowStyle() {
                SizeType = SizeType.Absolute,
                Height = 22.0f
            });
            this.layoutPanel.RowStyles.Add(new RowStyle() {
                SizeType = SizeType.Absolute,
                Height = 22.0f
            });
            this.layoutPanel.RowStyles.Add(new RowStyle() {
                SizeType = SizeType.Percent,
                Height = 100.0f
            });
            this.layoutPanel.Size = new global::System.Drawing.Size(1116, 70);
            this.layoutPanel.TabIndex = 0;
            //
            //titleLabel
            //
            this.titleLabel.AutoSize = true;
            this.titleLabel.Dock = DockStyle.Fill;
            this.titleLabel.Font = new Font(ComparisonText.DecodeString(null, 5, 1604673229), 9.0f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.titleLabel.Location = new global::System.Drawing.Point(361, 0);
            this.titleLabel.Name = RealTimeText.BuildText(289761830, 2, 13);
            this.titleLabel.Size = new global::System.Drawing.Size(363, 22);
            this.titleLabel.TabIndex = 4;
            this.titleLabel.Text = StringTable.LookupString(12L, 4, 1668619076, null);
            this.titleLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            //
            //differenceLabel
            //
            this.differenceLabel.AutoSize = true;
            this.differenceLabel.Dock = DockStyle.Fill;
            this.differenceLabel.Font = new Font(ComparisonText.DecodeString(null, 6, 1604673230), 12.0f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.differenceLabel.ForeColor = global::System.Drawing.Color.Black;
            this.differenceLabel.Location = new global::System.Drawing.Point(361, 22);
            this.differenceLabel.Name = StringTable.LookupString(4L, 3, 1668618770, null);
            this.differenceLabel.Size = new global::System.Drawing.Size(363, 22);
            this.differenceLabel.TabIndex = 5;
            this.differenceLabel.Text = VolatilityResources.LookupString(6, null, 684263918, typeof(ComparisonRunner.ExpiryDateHolder));
            this.differenceLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            //
            //expiryLabel
            //
            this.viewState.TitleLabel.AutoSize = true;
            this.viewState.TitleLabel.Dock = DockStyle.Fill;
            this.viewState.TitleLabel.Font = new Font(ComparisonText.DecodeString(null, 6, 1604673230), 9.0f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.viewState.TitleLabel.Location = new global::System.Drawing.Point(3, 0);
            this.viewState.TitleLabel.Name = RealTimeText.BuildText(289762037, 0, 12);
            this.viewState.TitleLabel.Size = new global::System.Drawing.Size(352, 22);
            this.viewState.TitleLabel.TabIndex = 6;
            this.viewState.TitleLabel.Text = StringTable.LookupString(12L, 8, 1668619223, null);
            this.viewState.TitleLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            //
            //expiryDateLabel
            //
            this.viewState.SpotLabel.AutoSize = true;
            this.viewState.SpotLabel.Dock = DockStyle.Fill;
            this.viewState.SpotLabel.Font = new Font(ComparisonText.DecodeString(null, 6, 1604673230), 12.0f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.viewState.SpotLabel.Location = new global::System.Drawing.Point(3, 22);
            this.viewState.SpotLabel.Name = StringTable.LookupString(5L, 5, 1668619128, null);
            this.viewState.SpotLabel.Size = new global::System.Drawing.Size(352, 22);
            this.viewState.SpotLabel.TabIndex = 7;
            this.viewState.SpotLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            //
            //statusLabel
            //
            this.statusLabel.AutoSize = true;
            this.statusLabel.Dock = DockStyle.Fill;
            this.statusLabel.Location = new global::System.Drawing.Point(3, 44);
            this.statusLabel.Name = RealTimeText.BuildText(289761855, 4, 15);
            this.statusLabel.Size = new global::System.Drawing.Size(352, 22);
            this.statusLabel.TabIndex = 10;
            this.statusLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            //
            //daysValueLabel
            //
            this.viewState.StrikeLabel.AutoSize = true;
            this.viewState.StrikeLabel.Dock = DockStyle.Fill;
            this.viewState.StrikeLabel.Location = new global::System.Drawing.Point(361, 44);
            this.viewState.StrikeLabel.Name = "lblDaysVal";
            this.viewState.StrikeLabel.Size = new global::System.Drawing.Size(363, 22);
            this.viewState.StrikeLabel.TabIndex = 11;
            this.viewState.StrikeLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            //
            //footerLabel
            //
            this.footerLabel.AutoSize = true;
            this.footerLabel.Dock = DockStyle.Fill;
            this.footerLabel.Font = new Font(ComparisonText.DecodeString(null, 5, 1604673229), 9.0f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.footerLabel.Location = new global::System.Drawing.Point(730, 0);
            this.footerLabel.Name = VolatilityResources.LookupString(4, null, 684263914, typeof(RealTimeVolatilityPanel.AxisRangeState));
            this.footerLabel.Size = new global::System.Drawing.Size(352, 22);
            this.footerLabel.TabIndex = 12;
            this.footerLabel.Text = ComparisonText.DecodeString(null, 2, 1604672699);
            this.footerLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            //
            //infoValueLabel
            //
            this.viewState.VolatilityLabel.AutoSize = true;
            this.viewState.VolatilityLabel.Dock = DockStyle.Fill;
            this.viewState.VolatilityLabel.Font = new Font(ComparisonText.DecodeString(null, 8, 1604673216), 12.0f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.viewState.VolatilityLabel.Location = new global::System.Drawing.Point(730, 22);
            this.viewState.VolatilityLabel.Name = RealTimeText.BuildText(289762164, 7, 8);
            this.viewState.VolatilityLabel.Size = new global::System.Drawing.Size(352, 22);
            this.viewState.VolatilityLabel.TabIndex = 13;
            this.viewState.VolatilityLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            //
            //infoPictureBox
            //
            this.viewState.LogoBox.Image = ((System.Drawing.Image)(ComponentResourceManager.GetObject(VolatilityResources.LookupString(8, null, 684263707, typeof(ComparisonRunner.RangeFilter)))));
            this.viewState.LogoBox.Location = new global::System.Drawing.Point(1088, 47);
            this.viewState.LogoBox.Name = "PictureBox1";
            this.viewState.LogoBox.Size = new global::System.Drawing.Size(16, 16);
            this.viewState.LogoBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.viewState.LogoBox.TabIndex = 15;
            this.viewState.LogoBox.TabStop = false;
            this.toolTip.SetToolTip(this.viewState.LogoBox, RealTimeText.BuildText(289762166, 0, 1));
            //
            //contentPanel
            //
            this.contentPanel.CanvasColor = global::System.Drawing.Color.Empty;
            this.contentPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.contentPanel.Controls.Add(this.chart);
            this.contentPanel.Controls.Add(this.viewState.ChartPanel);
            this.contentPanel.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.contentPanel.Dock = DockStyle.Fill;
            this.contentPanel.Location = new global::System.Drawing.Point(0, 0);
            this.contentPanel.Name = "PanelEx1";
            this.contentPanel.Size = new global::System.Drawing.Size(1116, 560);
            this.contentPanel.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.contentPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.contentPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.contentPanel.Style.Border = eBorderType.SingleLine;
            this.contentPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.contentPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.contentPanel.Style.GradientAngle = 90;
            this.contentPanel.TabIndex = 3;
            //
            //contextMenu
            //
            this.contextMenu.Items.AddRange(new ToolStripItem[] { this.viewState.ContextMenuItem, this.contextMenuItem });
            this.contextMenu.Name = "ContextMenuStrip1";
            this.contextMenu.Size = new global::System.Drawing.Size(207, 48);
            //
            //contextMenuItem
            //
            this.contextMenuItem.Name = "RefreshDataToolStripMenuItem";
            this.contextMenuItem.Size = new global::System.Drawing.Size(206, 22);
            this.contextMenuItem.Text = "Refresh Critical Levels";
            //
            //addTriggerLevelsMenuItem
            //
            this.viewState.ContextMenuItem.Name = "ToolStripMenuItem1";
            this.viewState.ContextMenuItem.Size = new global::System.Drawing.Size(206, 22);
            this.viewState.ContextMenuItem.Text = "Add Trigger Levels";
            //
            //ImpliedVolatilityChart2
            //
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(7.0f, 14.0f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.contentPanel);
            this.Font = new Font(ComparisonText.DecodeString(null, 0, 1604673224), 9.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ForeColor = global::System.Drawing.Color.White;
            this.Name = ComparisonText.DecodeString(null, 3, 1604672635);
            this.Size = new global::System.Drawing.Size(1116, 560);
            ((global::System.ComponentModel.ISupportInitialize)this.chart).EndInit();
            this.viewState.ChartPanel.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.viewState.LogoBox).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
