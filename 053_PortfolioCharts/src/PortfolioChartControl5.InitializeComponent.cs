/*
 * Builds the chart, its context menu, two tables of clickable labels, a running timer and a range
 * slider, and wires each to a handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl5 : AbstractPartControl
    {
        /// <summary>
        /// Layout stays suspended while children are added and is resumed once at the end, so the
        /// panels arrange themselves only a single time.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1;
            global::System.ComponentModel.ComponentResourceManager resourceManager1;

            this.components = new global::System.ComponentModel.Container();
            chartArea1 = new global::System.Windows.Forms.DataVisualization.Charting.ChartArea();
            StripLine stripLine1 = new StripLine();
            StripLine stripLine2 = new StripLine();
            StripLine stripLine3 = new StripLine();
            global::System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new global::System.Windows.Forms.DataVisualization.Charting.Legend();
            global::System.Windows.Forms.DataVisualization.Charting.Series series1 = new global::System.Windows.Forms.DataVisualization.Charting.Series();
            global::System.Windows.Forms.DataVisualization.Charting.Title title1 = new global::System.Windows.Forms.DataVisualization.Charting.Title();
            global::System.Windows.Forms.DataVisualization.Charting.Title title2 = new global::System.Windows.Forms.DataVisualization.Charting.Title();
            global::System.Windows.Forms.DataVisualization.Charting.Title title3 = new global::System.Windows.Forms.DataVisualization.Charting.Title();
            resourceManager1 = new global::System.ComponentModel.ComponentResourceManager(typeof(PortfolioChartControl5));
            this.chart = new global::System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartMenu = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.state.ChartFullMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.state.ExpandCollapseMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.state.ExportItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.state.PrintMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.compactViewMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.state.PrintPreviewMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.exportMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.state.SaveMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.monthItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.firstSeparator = new global::System.Windows.Forms.ToolStripSeparator();
            this.state.SaveChartMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.weekItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.secondSeparator = new global::System.Windows.Forms.ToolStripSeparator();
            this.state.ShowHideLegendMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.dayItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.contentPanel = new global::System.Windows.Forms.Panel();
            this.state.TaskTable = new beeUI.beeTableLayoutPanel();
            this.state.Task3Label = new global::System.Windows.Forms.Label();
            this.state.Task4Label = new global::System.Windows.Forms.Label();
            this.captionLabel = new global::System.Windows.Forms.Label();
            this.state.TaskLabel = new global::System.Windows.Forms.Label();
            this.state.Task1Label = new global::System.Windows.Forms.Label();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.headerLabel = new global::System.Windows.Forms.Label();
            this.state.Task2Label = new global::System.Windows.Forms.Label();
            this.state.Task6Label = new global::System.Windows.Forms.Label();
            this.statusLabel = new global::System.Windows.Forms.Label();
            this.state.Task9Label = new global::System.Windows.Forms.Label();
            this.footerLabel = new global::System.Windows.Forms.Label();
            this.state.RefreshTimer = new global::System.Windows.Forms.Timer(this.components);
            this.state.SaveFileDialog = new global::System.Windows.Forms.SaveFileDialog();
            this.state.MainPanel = new global::DevComponents.DotNetBar.PanelEx();
            this.rangeSlider = new global::Nevron.UI.WinForm.Controls.NHRangeSlider();
            ((global::System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            this.chartMenu.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.state.TaskTable.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            this.state.MainPanel.SuspendLayout();
            this.SuspendLayout();
            resourceManager1.ApplyResources(this.chart, "Chart");
            this.chart.BackColor = System.Drawing.Color.FromArgb(31, 50, 56);
            this.chart.BackGradientStyle = global::System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            this.chart.BackSecondaryColor = QuickAlertsPanel.GetColorOrDefault('\u0338', '\u0336');
            // 
            // chartArea1
            // 
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font(global::PortfolioCharts.ChartTextHelper.DecodeText(1, 141280515, 3), 9f);
            chartArea1.AxisX.LabelStyle.ForeColor = PortfolioColorPanel.PickColor('ˆ', 'ʢ');
            chartArea1.AxisX.LineColor = PortfolioColorPanel.PickColor('ʏ', '˫');
            chartArea1.AxisX.MajorGrid.LineDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisX.MajorTickMark.LineColor = PortfolioColorPanel.PickColor('ɺ', 'Ȟ');
            stripLine1.Font = new System.Drawing.Font(global::PortfolioCharts.ChartTextHelper.DecodeText(6, 141280515, 3), 9f);
            stripLine1.ForeColor = PortfolioColorPanel.PickColor('Π', 'τ');
            chartArea1.AxisX.StripLines.Add(stripLine1);
            chartArea1.AxisX.TitleFont = new System.Drawing.Font(global::PortfolioCharts.ChartTextHelper.DecodeText(3, 141280517, 5), 9.75f, System.Drawing.FontStyle.Bold);
            chartArea1.AxisX.TitleForeColor = PortfolioColorPanel.PickColor('ʇ', 'ˣ');
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font(global::PortfolioCharts.ChartTextHelper.DecodeText(7, 141280516, 4), 9f);
            chartArea1.AxisY.LabelStyle.ForeColor = PortfolioColorPanel.PickColor('\u034F', '\u032B');
            chartArea1.AxisY.LineColor = PortfolioColorPanel.PickColor('\'', 'C');
            chartArea1.AxisY.MajorGrid.LineDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY.MajorTickMark.LineColor = PortfolioColorPanel.PickColor('½', 'Ù');
            stripLine2.BorderDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY.StripLines.Add(stripLine2);
            chartArea1.AxisY.TitleFont = new System.Drawing.Font(global::PortfolioCharts.ChartTextHelper.DecodeText(9, 141280515, 3), 9.75f, System.Drawing.FontStyle.Bold);
            chartArea1.AxisY.TitleForeColor = PortfolioColorPanel.PickColor('˓', 'ʷ');
            chartArea1.AxisY2.IsLabelAutoFit = false;
            chartArea1.AxisY2.LabelStyle.Font = new System.Drawing.Font(global::PortfolioCharts.ChartTextHelper.DecodeText(7, 141280519, 7), 9f);
            chartArea1.AxisY2.LabelStyle.ForeColor = PortfolioColorPanel.PickColor('Œ', 'Ķ');
            chartArea1.AxisY2.LineColor = PortfolioColorPanel.PickColor('\u0099', 'ý');
            chartArea1.AxisY2.MajorGrid.LineDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY2.MajorTickMark.LineColor = PortfolioColorPanel.PickColor('Ą', 'Š');
            chartArea1.AxisY2.StripLines.Add(stripLine3);
            chartArea1.AxisY2.TitleFont = new System.Drawing.Font(global::PortfolioCharts.ChartTextHelper.DecodeText(28, 141280512, 0), 9.75f, System.Drawing.FontStyle.Bold);
            chartArea1.AxisY2.TitleForeColor = PortfolioColorPanel.PickColor('Ư', 'ǋ');
            chartArea1.BackColor = PortfolioChartControl3.PickColor(523, 537);
            chartArea1.BackSecondaryColor = PortfolioChartControl3.PickColor(821, 807);
            chartArea1.Name = "ChartArea1";
            this.chart.ChartAreas.Add(chartArea1);
            this.chart.ContextMenuStrip = this.chartMenu;
            // 
            // legend1
            // 
            legend1.Alignment = global::System.Drawing.StringAlignment.Center;
            legend1.BackColor = PortfolioChartControl3.PickColor(492, 510);
            legend1.Docking = global::System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend1.Font = new System.Drawing.Font(global::PortfolioCharts.ChartTextHelper.DecodeText(27, 141280519, 7), 8.25f);
            legend1.IsTextAutoFit = false;
            legend1.Name = ctlCommitmentPieChart.DecodeString(1864660924, 5, null);
            this.chart.Legends.Add(legend1);
            this.chart.Name = ctlGreeksHistogram.DecodeText(2, 205944955, 10);
            // 
            // series1
            // 
            series1.ChartArea = ctlGreeksHistogram.DecodeText(1085295280, null, 4, typeof(PortfolioChartControl4.SeriesPredicates));
            series1.ChartType = global::System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Legend = ctlCommitmentPieChart.DecodeString(1864660925, 4, null);
            series1.Name = PortfolioChartControl2.DecodeText(7, 975719433, null);
            this.chart.Series.Add(series1);
            // 
            // title1
            // 
            title1.Alignment = global::System.Drawing.ContentAlignment.BottomLeft;
            title1.DockedToChartArea = ctlGreeksHistogram.DecodeText(1085295286, null, 2, typeof(SelectionForm));
            title1.Docking = global::System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            title1.Font = new System.Drawing.Font(global::PortfolioCharts.ChartTextHelper.DecodeText(26, 141280513, 1), 11.25f);
            title1.ForeColor = PortfolioColorPanel.PickColor('ɫ', 'ȏ');
            title1.Name = frmHedgeSettings.DecodeString(634196907, 7, 5, 6);
            title1.Text = ctlCommitmentPieChart.DecodeString(1864660914, 1, null);
            // 
            // title2
            // 
            title2.Alignment = global::System.Drawing.ContentAlignment.MiddleLeft;
            title2.DockedToChartArea = ctlGreeksHistogram.DecodeText(1085295285, null, 1, typeof(FormRenameStrategy));
            title2.Font = new System.Drawing.Font(global::PortfolioCharts.ChartTextHelper.DecodeText(19, 141280518, 6), 24f, System.Drawing.FontStyle.Bold);
            title2.ForeColor = System.Drawing.Color.FromArgb(32, 255, 255, 255);
            title2.Name = PortfolioTabView2.LookupString(1879563394, typeof(PortfolioGridControl2), 3, 'o');
            title2.Text = ctlGreeksHistogram.DecodeText(7, 205944945, 8);
            // 
            // title3
            // 
            title3.Alignment = global::System.Drawing.ContentAlignment.MiddleLeft;
            title3.DockedToChartArea = ctlGreeksHistogram.DecodeText(1085295286, null, 2, typeof(PortfolioChartControl));
            title3.Font = new System.Drawing.Font(global::PortfolioCharts.ChartTextHelper.DecodeText(19, 141280518, 6), 18f, System.Drawing.FontStyle.Bold);
            title3.ForeColor = System.Drawing.Color.FromArgb(32, 255, 255, 255);
            title3.Name = frmHedgeSettings.DecodeString(634196938, 8, 8, 6);
            title3.Text = global::PortfolioCharts.ChartTextHelper.DecodeText(1, 141280604, 6);
            this.chart.Titles.Add(title1);
            this.chart.Titles.Add(title2);
            this.chart.Titles.Add(title3);
            this.chartMenu.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.state.ChartFullMenuItem,
            this.state.ExpandCollapseMenuItem,
            this.state.ExportItem,
            this.viewMenuItem,
            this.state.PrintMenuItem,
            this.compactViewMenuItem,
            this.state.PrintPreviewMenuItem,
            this.exportMenuItem,
            this.state.SaveMenuItem,
            this.monthItem,
            this.firstSeparator,
            this.state.SaveChartMenuItem,
            this.weekItem,
            this.secondSeparator,
            this.state.ShowHideLegendMenuItem,
            this.dayItem});
            resourceManager1.ApplyResources(this.chartMenu, "ContextMenu");
            this.chartMenu.Name = "ContextMenu";
            this.chartMenu.Opening += new global::System.ComponentModel.CancelEventHandler(this.OnMenuOpening);
            // 
            // tsmChartFull
            // 
            resourceManager1.ApplyResources(this.state.ChartFullMenuItem, "tsmChartFull");
            this.state.ChartFullMenuItem.Name = "tsmChartFull";
            this.state.ChartFullMenuItem.Click += new global::System.EventHandler(this.OnPeriodicityChecked);
            // 
            // tsmExpandCollapse
            // 
            resourceManager1.ApplyResources(this.state.ExpandCollapseMenuItem, "tsmExpandCollapse");
            this.state.ExpandCollapseMenuItem.Name = "tsmExpandCollapse";
            this.state.ExpandCollapseMenuItem.Click += new global::System.EventHandler(this.OnPeriodicityChecked);
            // 
            // tsmExport
            // 
            resourceManager1.ApplyResources(this.state.ExportItem, "tsmExport");
            this.state.ExportItem.Name = "tsmExport";
            this.state.ExportItem.Click += new global::System.EventHandler(this.OnPeriodicityChecked);
            // 
            // mnuInitialProfitLossTransformToPerformance
            // 
            resourceManager1.ApplyResources(this.viewMenuItem, "mnuInitialProfitLossTransformToPerformance");
            this.viewMenuItem.Name = "mnuInitialProfitLossTransformToPerformance";
            this.viewMenuItem.Click += new global::System.EventHandler(this.OnPeriodicityChecked);
            // 
            // tsmPrint
            // 
            resourceManager1.ApplyResources(this.state.PrintMenuItem, "tsmPrint");
            this.state.PrintMenuItem.Name = "tsmPrint";
            this.state.PrintMenuItem.Click += new global::System.EventHandler(this.OnPeriodicityChecked);
            // 
            // tsmPriceVolChar
            // 
            resourceManager1.ApplyResources(this.compactViewMenuItem, "tsmPriceVolChar");
            this.compactViewMenuItem.Name = "tsmPriceVolChar";
            this.compactViewMenuItem.Click += new global::System.EventHandler(this.OnPeriodicityChecked);
            // 
            // tsmPrintPreview
            // 
            resourceManager1.ApplyResources(this.state.PrintPreviewMenuItem, "tsmPrintPreview");
            this.state.PrintPreviewMenuItem.Name = "tsmPrintPreview";
            this.state.PrintPreviewMenuItem.Click += new global::System.EventHandler(this.OnPeriodicityChecked);
            // 
            // mnuPastStartDate
            // 
            resourceManager1.ApplyResources(this.exportMenuItem, "mnuPastStartDate");
            this.exportMenuItem.Name = "mnuPastStartDate";
            this.exportMenuItem.Click += new global::System.EventHandler(this.OnPeriodicityChecked);
            // 
            // tsmSave
            // 
            resourceManager1.ApplyResources(this.state.SaveMenuItem, "tsmSave");
            this.state.SaveMenuItem.Name = "tsmSave";
            this.state.SaveMenuItem.Click += new global::System.EventHandler(this.OnPeriodicityChecked);
            // 
            // cmGeneratePayoff
            // 
            resourceManager1.ApplyResources(this.monthItem, "cmGeneratePayoff");
            this.monthItem.Name = "cmGeneratePayoff";
            this.monthItem.Click += new global::System.EventHandler(this.OnPeriodicityChecked);
            // 
            // ToolStripSeparator1
            // 
            resourceManager1.ApplyResources(this.firstSeparator, "ToolStripSeparator1");
            this.firstSeparator.Name = "ToolStripSeparator1";
            // 
            // tsmSaveChart
            // 
            resourceManager1.ApplyResources(this.state.SaveChartMenuItem, "tsmSaveChart");
            this.state.SaveChartMenuItem.Name = "tsmSaveChart";
            this.state.SaveChartMenuItem.Click += new global::System.EventHandler(this.OnPeriodicityChecked);
            // 
            // tsmSaveData
            // 
            resourceManager1.ApplyResources(this.weekItem, "tsmSaveData");
            this.weekItem.Name = "tsmSaveData";
            this.weekItem.Click += new global::System.EventHandler(this.OnPeriodicityChecked);
            // 
            // ToolStripSeparator2
            // 
            resourceManager1.ApplyResources(this.secondSeparator, "ToolStripSeparator2");
            this.secondSeparator.Name = "ToolStripSeparator2";
            // 
            // tsmShowHideLegend
            // 
            resourceManager1.ApplyResources(this.state.ShowHideLegendMenuItem, "tsmShowHideLegend");
            this.state.ShowHideLegendMenuItem.Name = "tsmShowHideLegend";
            this.state.ShowHideLegendMenuItem.Click += new global::System.EventHandler(this.OnVisibleChanged);
            // 
            // ToolStripMenuItem1
            // 
            resourceManager1.ApplyResources(this.dayItem, "ToolStripMenuItem1");
            this.dayItem.Name = "ToolStripMenuItem1";
            this.dayItem.Click += new global::System.EventHandler(this.OnResetClick);
            // 
            // PanelEx1
            // 
            this.contentPanel.Controls.Add(this.state.TaskTable);
            this.contentPanel.Controls.Add(this.layoutPanel);
            resourceManager1.ApplyResources(this.contentPanel, "PanelEx1");
            this.contentPanel.Name = "PanelEx1";
            // 
            // TableLayoutPanel1
            // 
            this.state.TaskTable.BackColor = PortfolioChartControl3.PickColor(415, 397);
            resourceManager1.ApplyResources(this.state.TaskTable, "TableLayoutPanel1");
            this.state.TaskTable.Controls.Add(this.state.Task3Label, 0, 0);
            this.state.TaskTable.Controls.Add(this.state.Task4Label, 1, 0);
            this.state.TaskTable.Controls.Add(this.captionLabel, 2, 0);
            this.state.TaskTable.Controls.Add(this.state.TaskLabel, 3, 0);
            this.state.TaskTable.Controls.Add(this.state.Task1Label, 4, 0);
            this.state.TaskTable.Name = "TableLayoutPanel1";
            // 
            // lblTask3
            // 
            resourceManager1.ApplyResources(this.state.Task3Label, "lblTask3");
            this.state.Task3Label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.state.Task3Label.Name = "lblTask3";
            this.state.Task3Label.Click += new global::System.EventHandler(this.OnLabelValueChanged);
            // 
            // lblTask4
            // 
            resourceManager1.ApplyResources(this.state.Task4Label, "lblTask4");
            this.state.Task4Label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.state.Task4Label.Name = "lblTask4";
            this.state.Task4Label.Click += new global::System.EventHandler(this.OnLabelValueChanged);
            // 
            // lblTask5
            // 
            resourceManager1.ApplyResources(this.captionLabel, "lblTask5");
            this.captionLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.captionLabel.Name = "lblTask5";
            this.captionLabel.Click += new global::System.EventHandler(this.OnLabelValueChanged);
            // 
            // lblTask
            // 
            resourceManager1.ApplyResources(this.state.TaskLabel, "lblTask");
            this.state.TaskLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.state.TaskLabel.Name = "lblTask";
            this.state.TaskLabel.Click += new global::System.EventHandler(this.OnLabelValueChanged);
            // 
            // lblTask1
            // 
            resourceManager1.ApplyResources(this.state.Task1Label, "lblTask1");
            this.state.Task1Label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.state.Task1Label.Name = "lblTask1";
            this.state.Task1Label.Click += new global::System.EventHandler(this.OnLabelValueChanged);
            // 
            // TableLayoutPanel2
            // 
            this.layoutPanel.BackColor = System.Drawing.Color.Transparent;
            resourceManager1.ApplyResources(this.layoutPanel, "TableLayoutPanel2");
            this.layoutPanel.Controls.Add(this.headerLabel, 0, 1);
            this.layoutPanel.Controls.Add(this.state.Task2Label, 1, 1);
            this.layoutPanel.Controls.Add(this.state.Task6Label, 2, 1);
            this.layoutPanel.Controls.Add(this.statusLabel, 3, 1);
            this.layoutPanel.Controls.Add(this.state.Task9Label, 4, 1);
            this.layoutPanel.Controls.Add(this.footerLabel, 5, 1);
            this.layoutPanel.Name = "TableLayoutPanel2";
            // 
            // lblTask7
            // 
            resourceManager1.ApplyResources(this.headerLabel, "lblTask7");
            this.headerLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.headerLabel.Name = "lblTask7";
            this.headerLabel.Click += new global::System.EventHandler(this.OnLabelValueChanged);
            // 
            // lblTask2
            // 
            resourceManager1.ApplyResources(this.state.Task2Label, "lblTask2");
            this.state.Task2Label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.state.Task2Label.Name = "lblTask2";
            this.state.Task2Label.Click += new global::System.EventHandler(this.OnLabelValueChanged);
            // 
            // lblTask6
            // 
            resourceManager1.ApplyResources(this.state.Task6Label, "lblTask6");
            this.state.Task6Label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.state.Task6Label.Name = "lblTask6";
            this.state.Task6Label.Click += new global::System.EventHandler(this.OnLabelValueChanged);
            // 
            // lblTask0
            // 
            resourceManager1.ApplyResources(this.statusLabel, "lblTask0");
            this.statusLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.statusLabel.Name = "lblTask0";
            this.statusLabel.Click += new global::System.EventHandler(this.OnLabelValueChanged);
            // 
            // lblTask9
            // 
            resourceManager1.ApplyResources(this.state.Task9Label, "lblTask9");
            this.state.Task9Label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.state.Task9Label.Name = "lblTask9";
            this.state.Task9Label.Click += new global::System.EventHandler(this.OnLabelValueChanged);
            // 
            // lblTask8
            // 
            resourceManager1.ApplyResources(this.footerLabel, "lblTask8");
            this.footerLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.footerLabel.Name = "lblTask8";
            this.footerLabel.Click += new global::System.EventHandler(this.OnLabelValueChanged);
            // 
            // Timer1
            // 
            this.state.RefreshTimer.Enabled = true;
            this.state.RefreshTimer.Tick += new global::System.EventHandler(this.OnPanelShown);
            // 
            // SaveFileDialog1
            // 
            resourceManager1.ApplyResources(this.state.SaveFileDialog, "SaveFileDialog1");
            this.state.SaveFileDialog.DefaultExt = "pdf";
            this.state.SaveFileDialog.SupportMultiDottedExtensions = true;
            // 
            // PanelEx2
            // 
            this.state.MainPanel.CanvasColor = global::System.Drawing.Color.Empty;
            this.state.MainPanel.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.state.MainPanel.Controls.Add(this.chart);
            this.state.MainPanel.Controls.Add(this.contentPanel);
            this.state.MainPanel.Controls.Add(this.rangeSlider);
            this.state.MainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resourceManager1.ApplyResources(this.state.MainPanel, "PanelEx2");
            this.state.MainPanel.Name = "PanelEx2";
            this.state.MainPanel.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.state.MainPanel.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.state.MainPanel.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.state.MainPanel.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.state.MainPanel.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.state.MainPanel.Style.GradientAngle = 90;
            // 
            // RangeSlider1
            // 
            resourceManager1.ApplyResources(this.rangeSlider, "RangeSlider1");
            this.rangeSlider.LargeChange = 10D;
            this.rangeSlider.Maximum = 100D;
            this.rangeSlider.Minimum = 0D;
            this.rangeSlider.Name = "RangeSlider1";
            this.rangeSlider.Range = ((Nevron.GraphicsCore.NRange1DD)(resourceManager1.GetObject("RangeSlider1.Range")));
            this.rangeSlider.SmallChange = 1D;
            this.rangeSlider.Value = 0D;
            this.rangeSlider.RangeChanged += new Nevron.UI.WinForm.Controls.RangeSliderEventHandler(this.UpdateChartAxisFromSlider);
            // 
            // ctlAzPayoff
            // 
            resourceManager1.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.state.MainPanel);
            this.Name = "ctlAzPayoff";
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.chartMenu.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.state.TaskTable.ResumeLayout(false);
            this.state.TaskTable.PerformLayout();
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.state.MainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
