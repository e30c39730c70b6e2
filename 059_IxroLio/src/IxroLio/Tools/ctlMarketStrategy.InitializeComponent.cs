/*
 * Builds the control's layout: a payoff area chart inside a footer panel, beside a settings panel
 * with a notes box, a two-column read-only grid and an input row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;
using PremiumIntelligenceUi;
using beeUI;

namespace IxroLio.Tools
{
    public partial class ctlMarketStrategy : UserControl
    {

        /// <summary>
        /// Each BeginInit or SuspendLayout at the top is paired with an EndInit or ResumeLayout at
        /// the end, so layout runs once after every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ChartArea chartArea1 = new ChartArea();
            StripLine stripLine1 = new StripLine();
            StripLine stripLine2 = new StripLine();
            Series series1 = new Series();
            Title title1 = new Title();
            Title title2 = new Title();
            Title title3 = new Title();
            Title title4 = new Title();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlMarketStrategy));
            chartView.PayoffChart = new Chart();
            chartView.ContextMenu = new ContextMenuStrip(components);
            chartView.ExportMenuItem = new ToolStripMenuItem();
            chartView.NotesBox = new RichTextBoxEx();
            chartView.ButtonLayout = new beeTableLayoutPanel();
            strikeStepInput = new beeDoubleInput();
            chartView.StatusLabel = new Label();
            actionButton = new ButtonX();
            chartView.RefreshTimer = new System.Windows.Forms.Timer(components);
            saveDialog = new SaveFileDialog();
            chartView.FooterPanel = new PanelEx();
            leftSplitter = new ExpandableSplitter();
            settingsPanel = new PanelEx();
            rightSplitter = new ExpandableSplitter();
            dataGrid = new beeSuperGrid();
            priceColumn = new GridColumn();
            chartView.StrikeColumn = new GridColumn();
            ((ISupportInitialize)chartView.PayoffChart).BeginInit();
            chartView.ContextMenu.SuspendLayout();
            chartView.ButtonLayout.SuspendLayout();
            ((ISupportInitialize)strikeStepInput).BeginInit();
            chartView.FooterPanel.SuspendLayout();
            settingsPanel.SuspendLayout();
            SuspendLayout();
            // 
            // chart1
            // 
            chartView.PayoffChart.BackColor = Color.FromArgb(5, 97, 136);
            chartView.PayoffChart.BackGradientStyle = GradientStyle.TopBottom;
            chartView.PayoffChart.BackSecondaryColor = Color.FromArgb(16, 26, 50);
            chartView.PayoffChart.BorderlineDashStyle = ChartDashStyle.Solid;
            // 
            // chartArea1
            // 
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.IsMarginVisible = false;
            chartArea1.AxisX.LabelStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chartArea1.AxisX.LabelStyle.ForeColor = CtlAnalysisChartSettingsAxis.PickColor('\u0106', 323);
            chartArea1.AxisX.LineColor = Color.FromArgb(220, 225, 229);
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisX.MajorTickMark.LineColor = Color.FromArgb(220, 225, 229);
            // 
            // stripLine1
            // 
            stripLine1.BorderColor = IxroLio.Tools.Resources.ctlMarketStrategy.ChooseColorByCode(757, 649);
            stripLine1.BorderWidth = 3;
            stripLine1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            stripLine1.ForeColor = CtlAnalysisChartSettingsAxis.PickColor('\u0095', 208);
            stripLine1.IntervalOffset = 5.5D;
            stripLine1.TextAlignment = StringAlignment.Near;
            chartArea1.AxisX.StripLines.Add(stripLine1);
            chartArea1.AxisX.Title = "Days to Expiration Date";
            chartArea1.AxisX.TitleFont = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            chartArea1.AxisX.TitleForeColor = CtlAnalysisChartSettingsAxis.PickColor('\u02BE', 763);
            chartArea1.AxisX2.LineColor = CtlAnalysisChartSettingsAxis.PickColor('\u03FF', 954);
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.AxisY.LabelStyle.Enabled = false;
            chartArea1.AxisY.LabelStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chartArea1.AxisY.LabelStyle.ForeColor = CtlAnalysisChartSettingsAxis.PickColor('\u03B8', 1021);
            chartArea1.AxisY.LineColor = Color.FromArgb(220, 221, 222);
            chartArea1.AxisY.LineWidth = 50;
            chartArea1.AxisY.MajorGrid.LineColor = Color.FromArgb(220, 221, 222);
            chartArea1.AxisY.MajorTickMark.Enabled = false;
            chartArea1.AxisY.MajorTickMark.LineColor = Color.FromArgb(220, 221, 222);
            // 
            // stripLine2
            // 
            stripLine2.BackColor = CtlAnalysisChartSettingsAxis.PickColor('\u0309', 844);
            stripLine2.BorderColor = CtlAnalysisChartSettingsAxis.PickColor('\u027F', 570);
            stripLine2.BorderWidth = 3;
            chartArea1.AxisY.StripLines.Add(stripLine2);
            chartArea1.AxisY.Title = PremiumIntelligenceData.LookupString(8, 3, 2000924698);
            chartArea1.AxisY.TitleFont = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            chartArea1.AxisY.TitleForeColor = CtlAnalysisChartSettingsAxis.PickColor('\u013A', 383);
            chartArea1.AxisY2.LineColor = CtlAnalysisChartSettingsAxis.PickColor('\u029A', 735);
            chartArea1.BackColor = Color.White;
            chartArea1.BackImageAlignment = ChartImageAlignmentStyle.Center;
            chartArea1.BackImageWrapMode = ChartImageWrapMode.Unscaled;
            chartArea1.BackSecondaryColor = ctlVolatilityCalculator.BuildColor(620, 543);
            chartArea1.BorderColor = CtlAnalysisChartSettingsAxis.PickColor('\u02F9', 700);
            chartArea1.CursorX.LineColor = CtlAnalysisChartSettingsAxis.PickColor('b', 39);
            chartArea1.CursorY.LineColor = ctlVolatilityCalculator.BuildColor(202, 185);
            chartArea1.CursorY.LineDashStyle = ChartDashStyle.NotSet;
            chartArea1.Name = "Default";
            chartView.PayoffChart.ChartAreas.Add(chartArea1);
            chartView.PayoffChart.ContextMenuStrip = chartView.ContextMenu;
            resources.ApplyResources(chartView.PayoffChart, "chart1");
            chartView.PayoffChart.Name = "chart1";
            // 
            // series1
            // 
            series1.BackGradientStyle = GradientStyle.TopBottom;
            series1.BackSecondaryColor = Color.FromArgb(192, 255, 0, 0);
            series1.BorderColor = CtlAnalysisChartSettingsAxis.PickColor('\u0184', 449);
            series1.ChartArea = "Default";
            series1.ChartType = SeriesChartType.Area;
            series1.Color = Color.FromArgb(192, 0, 255, 0);
            series1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            series1.IsVisibleInLegend = false;
            series1.LabelForeColor = CtlAnalysisChartSettingsAxis.PickColor('\u0259', 540);
            series1.MarkerBorderColor = Color.DodgerBlue;
            series1.MarkerBorderWidth = 2;
            series1.MarkerColor = CtlAnalysisChartSettingsAxis.PickColor('\u03D1', 916);
            series1.MarkerSize = 10;
            series1.MarkerStyle = MarkerStyle.Circle;
            series1.Name = "Series1";
            series1.SmartLabelStyle.AllowOutsidePlotArea = LabelOutsidePlotAreaStyle.No;
            chartView.PayoffChart.Series.Add(series1);
            // 
            // title1
            // 
            title1.DockedToChartArea = "Default";
            title1.DockingOffset = 35;
            title1.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            title1.ForeColor = Color.White;
            title1.Name = "Title1";
            title1.Text = "Positions";
            // 
            // title2
            // 
            title2.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            title2.ForeColor = Color.White;
            title2.Name = "Title2";
            title2.Text = "Probability";
            // 
            // title3
            // 
            title3.Alignment = ContentAlignment.MiddleRight;
            title3.Docking = Docking.Bottom;
            title3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            title3.ForeColor = Color.White;
            title3.Name = "Title3";
            title3.Text = "90";
            // 
            // title4
            // 
            title4.Alignment = ContentAlignment.BottomLeft;
            title4.DockedToChartArea = "Default";
            title4.Docking = Docking.Bottom;
            title4.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            title4.ForeColor = Color.Linen;
            title4.Name = "Title4";
            title4.Text = "Strategy";
            chartView.PayoffChart.Titles.Add(title1);
            chartView.PayoffChart.Titles.Add(title2);
            chartView.PayoffChart.Titles.Add(title3);
            chartView.PayoffChart.Titles.Add(title4);
            chartView.PayoffChart.Paint += new PaintEventHandler(OnPaintOverlay);
            chartView.PayoffChart.MouseLeave += new EventHandler(UpdateCursors);
            chartView.PayoffChart.MouseDown += new MouseEventHandler(OnMouseDown);
            // 
            // contextMenuStrip1
            // 
            chartView.ContextMenu.Items.AddRange(new ToolStripItem[] {
            chartView.ExportMenuItem});
            chartView.ContextMenu.Name = "contextMenuStrip1";
            resources.ApplyResources(chartView.ContextMenu, "contextMenuStrip1");
            // 
            // toolStripMenuItem4
            // 
            chartView.ExportMenuItem.Name = "toolStripMenuItem4";
            resources.ApplyResources(chartView.ExportMenuItem, "toolStripMenuItem4");
            chartView.ExportMenuItem.Click += new EventHandler(OnSaveClick);
            // 
            // rtbStrategy
            // 
            chartView.NotesBox.BackColor = Color.Empty;
            chartView.NotesBox.BackgroundStyle.Class = "RichTextBoxBorderWithPadding";
            chartView.NotesBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(chartView.NotesBox, "rtbStrategy");
            chartView.NotesBox.Name = "rtbStrategy";
            chartView.NotesBox.ReadOnly = true;
            chartView.NotesBox.Rtf = SymbolGridControl.DecodeString(151283062, 4, 8);
            chartView.NotesBox.ScrollbarAppearance = eScrollBarAppearance.ApplicationScroll;
            chartView.NotesBox.TabStop = false;
            chartView.NotesBox.Click += new EventHandler(OnSettingsChanged);
            // 
            // tableLayoutPanel3
            // 
            chartView.ButtonLayout.BackColor = Color.White;
            resources.ApplyResources(chartView.ButtonLayout, "tableLayoutPanel3");
            chartView.ButtonLayout.Controls.Add(strikeStepInput, 0, 1);
            chartView.ButtonLayout.Controls.Add(chartView.StatusLabel, 1, 1);
            chartView.ButtonLayout.Controls.Add(actionButton, 2, 1);
            chartView.ButtonLayout.Name = "tableLayoutPanel3";
            // 
            // dInputBuyingPowerRate
            // 
            strikeStepInput.AntiAlias = true;
            strikeStepInput.AutoResolveFreeTextEntries = false;
            strikeStepInput.BackgroundStyle.Class = "DateTimeInputBackground";
            strikeStepInput.BackgroundStyle.CornerType = eCornerType.Square;
            strikeStepInput.ButtonFreeText.Shortcut = eShortcut.F2;
            strikeStepInput.DisplayFormat = ctlMontecarlo.GetCachedString(0, 19, 300327683);
            resources.ApplyResources(strikeStepInput, "dInputBuyingPowerRate");
            strikeStepInput.Increment = 1D;
            strikeStepInput.MinValue = 0D;
            strikeStepInput.Name = "dInputBuyingPowerRate";
            strikeStepInput.ShowUpDown = true;
            strikeStepInput.Value = 1D;
            strikeStepInput.KeyUp += new KeyEventHandler(OnKeyDown);
            strikeStepInput.ValueChanged += new EventHandler(OnRefreshRequested);
            // 
            // labelX2
            // 
            resources.ApplyResources(chartView.StatusLabel, "labelX2");
            chartView.StatusLabel.Name = "labelX2";
            // 
            // actionButton
            // 
            actionButton.AccessibleRole = AccessibleRole.PushButton;
            chartView.ButtonLayout.SetColumnSpan(actionButton, 2);
            resources.ApplyResources(actionButton, SymbolGridControl.DecodeString(151283152, 0, 8));
            actionButton.Name = SymbolGridControl.DecodeString(151283160, 8, 10);
            actionButton.Style = eDotNetBarStyle.StyleManagerControlled;
            actionButton.Click += new EventHandler(OnRefreshRequested2);
            // 
            // chartView.RefreshTimer
            // 
            chartView.RefreshTimer.Enabled = true;
            chartView.RefreshTimer.Interval = 50;
            chartView.RefreshTimer.Tick += new EventHandler(OnChartInvalidated);
            // 
            // saveDialog
            // 
            saveDialog.DefaultExt = ctlMontecarlo.GetCachedString(4, 28, 300328692);
            resources.ApplyResources(saveDialog, PremiumIntelligenceData.LookupString(9, 8, 2000924899));
            saveDialog.RestoreDirectory = true;
            saveDialog.SupportMultiDottedExtensions = true;
            // 
            // chartView.FooterPanel
            // 
            chartView.FooterPanel.CanvasColor = Color.Empty;
            chartView.FooterPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            chartView.FooterPanel.Controls.Add(chartView.PayoffChart);
            chartView.FooterPanel.Controls.Add(leftSplitter);
            chartView.FooterPanel.Controls.Add(settingsPanel);
            chartView.FooterPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(chartView.FooterPanel, SymbolGridControl.DecodeString(151283156, 1, 3));
            chartView.FooterPanel.Name = SymbolGridControl.DecodeString(151283165, 8, 0);
            chartView.FooterPanel.Style.Alignment = StringAlignment.Center;
            chartView.FooterPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            chartView.FooterPanel.Style.Border = eBorderType.SingleLine;
            chartView.FooterPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            chartView.FooterPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            chartView.FooterPanel.Style.GradientAngle = 90;
            // 
            // expandableSplitter2
            // 
            leftSplitter.BackColor = Color.FromArgb(227, 239, 255);
            leftSplitter.BackColor2 = Color.FromArgb(101, 147, 207);
            leftSplitter.BackColor2SchemePart = eColorSchemePart.PanelBorder;
            leftSplitter.BackColorSchemePart = eColorSchemePart.PanelBackground;
            resources.ApplyResources(leftSplitter, "expandableSplitter2");
            leftSplitter.ExpandFillColor = Color.FromArgb(101, 147, 207);
            leftSplitter.ExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
            leftSplitter.ExpandLineColor = Color.FromArgb(0, 0, 0);
            leftSplitter.ExpandLineColorSchemePart = eColorSchemePart.ItemText;
            leftSplitter.ForeColor = Color.Black;
            leftSplitter.GripDarkColor = Color.FromArgb(0, 0, 0);
            leftSplitter.GripDarkColorSchemePart = eColorSchemePart.ItemText;
            leftSplitter.GripLightColor = Color.FromArgb(227, 239, 255);
            leftSplitter.GripLightColorSchemePart = eColorSchemePart.BarBackground;
            leftSplitter.HotBackColor = Color.FromArgb(252, 151, 61);
            leftSplitter.HotBackColor2 = Color.FromArgb(255, 184, 94);
            leftSplitter.HotBackColor2SchemePart = eColorSchemePart.ItemPressedBackground2;
            leftSplitter.HotBackColorSchemePart = eColorSchemePart.ItemPressedBackground;
            leftSplitter.HotExpandFillColor = Color.FromArgb(101, 147, 207);
            leftSplitter.HotExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
            leftSplitter.HotExpandLineColor = Color.FromArgb(0, 0, 0);
            leftSplitter.HotExpandLineColorSchemePart = eColorSchemePart.ItemText;
            leftSplitter.HotGripDarkColor = Color.FromArgb(101, 147, 207);
            leftSplitter.HotGripDarkColorSchemePart = eColorSchemePart.PanelBorder;
            leftSplitter.HotGripLightColor = Color.FromArgb(227, 239, 255);
            leftSplitter.HotGripLightColorSchemePart = eColorSchemePart.BarBackground;
            leftSplitter.Name = "expandableSplitter2";
            leftSplitter.Style = eSplitterStyle.Office2007;
            leftSplitter.TabStop = false;
            // 
            // panelEx1
            // 
            settingsPanel.CanvasColor = Color.Empty;
            settingsPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            settingsPanel.Controls.Add(chartView.NotesBox);
            settingsPanel.Controls.Add(rightSplitter);
            settingsPanel.Controls.Add(dataGrid);
            settingsPanel.Controls.Add(chartView.ButtonLayout);
            settingsPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(settingsPanel, "panelEx1");
            settingsPanel.Name = "panelEx1";
            settingsPanel.Style.Alignment = StringAlignment.Center;
            settingsPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            settingsPanel.Style.Border = eBorderType.SingleLine;
            settingsPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            settingsPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            settingsPanel.Style.GradientAngle = 90;
            // 
            // expandableSplitter1
            // 
            rightSplitter.BackColor = Color.FromArgb(227, 239, 255);
            rightSplitter.BackColor2 = Color.FromArgb(101, 147, 207);
            rightSplitter.BackColor2SchemePart = eColorSchemePart.PanelBorder;
            rightSplitter.BackColorSchemePart = eColorSchemePart.PanelBackground;
            resources.ApplyResources(rightSplitter, "expandableSplitter1");
            rightSplitter.ExpandFillColor = Color.FromArgb(101, 147, 207);
            rightSplitter.ExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
            rightSplitter.ExpandLineColor = Color.FromArgb(0, 0, 0);
            rightSplitter.ExpandLineColorSchemePart = eColorSchemePart.ItemText;
            rightSplitter.ForeColor = Color.Black;
            rightSplitter.GripDarkColor = Color.FromArgb(0, 0, 0);
            rightSplitter.GripDarkColorSchemePart = eColorSchemePart.ItemText;
            rightSplitter.GripLightColor = Color.FromArgb(227, 239, 255);
            rightSplitter.GripLightColorSchemePart = eColorSchemePart.BarBackground;
            rightSplitter.HotBackColor = Color.FromArgb(252, 151, 61);
            rightSplitter.HotBackColor2 = Color.FromArgb(255, 184, 94);
            rightSplitter.HotBackColor2SchemePart = eColorSchemePart.ItemPressedBackground2;
            rightSplitter.HotBackColorSchemePart = eColorSchemePart.ItemPressedBackground;
            rightSplitter.HotExpandFillColor = Color.FromArgb(101, 147, 207);
            rightSplitter.HotExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
            rightSplitter.HotExpandLineColor = Color.FromArgb(0, 0, 0);
            rightSplitter.HotExpandLineColorSchemePart = eColorSchemePart.ItemText;
            rightSplitter.HotGripDarkColor = Color.FromArgb(101, 147, 207);
            rightSplitter.HotGripDarkColorSchemePart = eColorSchemePart.PanelBorder;
            rightSplitter.HotGripLightColor = Color.FromArgb(227, 239, 255);
            rightSplitter.HotGripLightColorSchemePart = eColorSchemePart.BarBackground;
            rightSplitter.Name = "expandableSplitter1";
            rightSplitter.Style = eSplitterStyle.Office2007;
            rightSplitter.TabStop = false;
            // 
            // superGridControl1
            // 
            dataGrid.BackColor = Color.White;
            resources.ApplyResources(dataGrid, "superGridControl1");
            dataGrid.ExpandButtonType = ExpandButtonType.None;
            dataGrid.ForeColor = Color.Black;
            dataGrid.LicenseKey = "YOUR-SUPERGRID-LICENSE-KEY";
            dataGrid.Name = "superGridControl1";
            dataGrid.PrimaryGrid.AllowEdit = false;
            dataGrid.PrimaryGrid.AllowRowHeaderResize = true;
            dataGrid.PrimaryGrid.AllowRowResize = true;
            dataGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            dataGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            dataGrid.PrimaryGrid.Columns.Add(priceColumn);
            dataGrid.PrimaryGrid.Columns.Add(chartView.StrikeColumn);
            dataGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            dataGrid.PrimaryGrid.FilterLevel = FilterLevel.None;
            dataGrid.PrimaryGrid.GroupByRow.WatermarkText = "Group By Box";
            dataGrid.PrimaryGrid.MultiSelect = false;
            dataGrid.PrimaryGrid.ReadOnly = true;
            dataGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            dataGrid.PrimaryGrid.RowHeaderWidth = 40;
            dataGrid.PrimaryGrid.ShowCheckBox = false;
            dataGrid.PrimaryGrid.ShowDropShadow = false;
            dataGrid.PrimaryGrid.ShowRowGridIndex = true;
            dataGrid.PrimaryGrid.ShowTreeButton = false;
            // 
            // colDate
            // 
            priceColumn.AllowEdit = false;
            priceColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            priceColumn.ColumnSortMode = ColumnSortMode.None;
            resources.ApplyResources(priceColumn, "colDate");
            priceColumn.Name = "colDate";
            priceColumn.ReadOnly = true;
            // 
            // colStrategy
            // 
            chartView.StrikeColumn.AllowEdit = false;
            chartView.StrikeColumn.AutoSizeMode = ColumnAutoSizeMode.AllCells;
            chartView.StrikeColumn.ColumnSortMode = ColumnSortMode.None;
            resources.ApplyResources(chartView.StrikeColumn, "colStrategy");
            chartView.StrikeColumn.Name = "colStrategy";
            chartView.StrikeColumn.ReadOnly = true;
            // 
            // mktStrategy
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(chartView.FooterPanel);
            Name = "mktStrategy";
            ((ISupportInitialize)chartView.PayoffChart).EndInit();
            chartView.ContextMenu.ResumeLayout(false);
            chartView.ButtonLayout.ResumeLayout(false);
            chartView.ButtonLayout.PerformLayout();
            ((ISupportInitialize)strikeStepInput).EndInit();
            chartView.FooterPanel.ResumeLayout(false);
            settingsPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
