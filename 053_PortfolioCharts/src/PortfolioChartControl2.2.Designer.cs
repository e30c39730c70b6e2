using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Properties;
using IxroLio.Portfolio.Views;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl2 : AbstractPartControl
    {
        private void InitializeComponent()
        {
            chartState.components = new Container();
            ChartArea chartArea = new ChartArea();
            StripLine stripLine1 = new StripLine();
            StripLine stripLine2 = new StripLine();
            StripLine stripLine3 = new StripLine();
            Legend legend = new Legend();
            Series series = new Series();
            Title title1 = new Title();
            Title title2 = new Title();
            Title title3 = new Title();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PortfolioChartControl2));
            chart = new Chart();
            chartState.contextMenu = new ContextMenuStrip(chartState.components);
            chartState.periodItem1 = new ToolStripMenuItem();
            chartState.periodItem2 = new ToolStripMenuItem();
            chartState.periodItem3 = new ToolStripMenuItem();
            chartState.periodItem4 = new ToolStripMenuItem();
            chartState.periodItem5 = new ToolStripMenuItem();
            chartState.periodItem6 = new ToolStripMenuItem();
            exportMenuItem = new ToolStripMenuItem();
            period2HourItem = new ToolStripMenuItem();
            contextMenuItem = new ToolStripMenuItem();
            periodWeekItem = new ToolStripMenuItem();
            chartState.menuSeparator1 = new ToolStripSeparator();
            chartState.optionsMenuItem = new ToolStripMenuItem();
            chartState.displayMenuItem = new ToolStripMenuItem();
            chartState.menuSeparator2 = new ToolStripSeparator();
            chartState.loadMenuItem = new ToolStripMenuItem();
            periodCustomItem = new ToolStripMenuItem();
            chartState.chartPanel = new Panel();
            layoutPanel = new beeUI.beeTableLayoutPanel();
            headerLabel = new Label();
            chartState.headerLabel2 = new Label();
            chartState.headerLabel3 = new Label();
            chartState.headerLabel4 = new Label();
            footerLabel = new Label();
            chartState.rangeLayoutPanel = new beeUI.beeTableLayoutPanel();
            chartState.rangeLabel1 = new Label();
            titleLabel = new Label();
            chartState.rangeLabel3 = new Label();
            chartState.rangeLabel4 = new Label();
            statusLabel = new Label();
            chartState.rangeLabel6 = new Label();
            chartState.refreshTimer = new System.Windows.Forms.Timer(chartState.components);
            chartState.saveFileDialog = new SaveFileDialog();
            toolbarPanel = new DevComponents.DotNetBar.PanelEx();
            rangeSlider = new Nevron.UI.WinForm.Controls.NHRangeSlider();
            ((ISupportInitialize)chart).BeginInit();
            chartState.contextMenu.SuspendLayout();
            chartState.chartPanel.SuspendLayout();
            layoutPanel.SuspendLayout();
            chartState.rangeLayoutPanel.SuspendLayout();
            toolbarPanel.SuspendLayout();
            SuspendLayout();

            chart.BackColor = Color.FromArgb(31, 50, 56);
            chart.BackGradientStyle = GradientStyle.TopBottom;
            chart.BackSecondaryColor = HedgeSettingsForm.GetDefaultColor(908, 896);

            chartArea.AxisX.IsLabelAutoFit = false;
            chartArea.AxisX.LabelStyle.Font = new Font(Resources.DecodeString(1, 1854806376, 13L), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chartArea.AxisX.LabelStyle.ForeColor = ChartPartControl3.ResolveColor('ǚ', 'ǣ');
            chartArea.AxisX.LineColor = ChartPartControl3.ResolveColor('â', 'Û');
            chartArea.AxisX.MajorGrid.LineColor = VarSettingsControl.ColorFromIndex(41, 95);
            chartArea.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea.AxisX.MajorTickMark.LineColor = ChartPartControl3.ResolveColor('ʒ', 'ʫ');
            stripLine1.BackColor = ChartPartControl3.ResolveColor('˒', '˫');
            stripLine1.BorderColor = ChartPartControl3.ResolveColor('ϊ', 'ϳ');
            stripLine1.Font = new Font(Resources.DecodeString(6, 1854806383, 15L), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            stripLine1.ForeColor = ChartPartControl3.ResolveColor('ŧ', 'Ş');
            chartArea.AxisX.StripLines.Add(stripLine1);
            chartArea.AxisX.TitleFont = new Font(Resources.DecodeString(4, 1854806381, 11L), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            chartArea.AxisX.TitleForeColor = ChartPartControl3.ResolveColor('̞', '̧');

            chartArea.AxisY.IsLabelAutoFit = false;
            chartArea.AxisY.LabelStyle.Font = new Font(Resources.DecodeString(7, 1854806382, 2L), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chartArea.AxisY.LabelStyle.ForeColor = ChartPartControl3.ResolveColor('\u001A', '#');
            chartArea.AxisY.LineColor = ChartPartControl3.ResolveColor('̢', '̛');
            chartArea.AxisY.MajorGrid.LineColor = VarSettingsControl.ColorFromIndex(775, 881);
            chartArea.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea.AxisY.MajorTickMark.LineColor = ChartPartControl3.ResolveColor('ɉ', 'ɰ');
            stripLine2.BackColor = ChartPartControl3.ResolveColor('ɠ', 'ə');
            stripLine2.BorderColor = ChartPartControl3.ResolveColor('\u0380', 'ι');
            stripLine2.BorderDashStyle = ChartDashStyle.Dot;
            chartArea.AxisY.StripLines.Add(stripLine2);
            chartArea.AxisY.TitleFont = new Font(Resources.DecodeString(1, 1854806376, 1L), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            chartArea.AxisY.TitleForeColor = ChartPartControl3.ResolveColor('Ľ', 'Ą');

            chartArea.AxisY2.IsLabelAutoFit = false;
            chartArea.AxisY2.LabelStyle.Font = new Font(Resources.DecodeString(7, 1854806382, 10L), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chartArea.AxisY2.LabelStyle.ForeColor = ChartPartControl3.ResolveColor('Ϫ', 'ϓ');
            chartArea.AxisY2.LineColor = ChartPartControl3.ResolveColor('Ƒ', 'ƨ');
            chartArea.AxisY2.MajorGrid.LineColor = VarSettingsControl.ColorFromIndex(380, 266);
            chartArea.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea.AxisY2.MajorTickMark.LineColor = ChartPartControl3.ResolveColor('´', '\u008D');
            stripLine3.BackColor = ChartPartControl3.ResolveColor('¥', '\u009C');
            stripLine3.BorderColor = ChartPartControl3.ResolveColor('ʻ', 'ʂ');
            chartArea.AxisY2.StripLines.Add(stripLine3);
            chartArea.AxisY2.TitleFont = new Font(Resources.DecodeString(4, 1854806381, 9L), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            chartArea.AxisY2.TitleForeColor = ChartPartControl3.ResolveColor('Ĵ', 'č');

            chartArea.BackColor = ColorSettingsControl.GetNamedColor(963, 'ώ');
            chartArea.BackSecondaryColor = ColorSettingsControl.GetNamedColor(184, 'µ');
            chartArea.Name = ctlGreeksHistogram.DecodeString(31, 6, 456480174);
            chart.ChartAreas.Add(chartArea);
            chart.ContextMenuStrip = chartState.contextMenu;
            resources.ApplyResources(chart, ChartPartControl3.DecodeString(7, typeof(StrategyChartPart.ChartViewMode), typeof(SimulationAnalysisView.RunContext), 1105044033));
            legend.Alignment = StringAlignment.Center;
            legend.BackColor = ColorSettingsControl.GetNamedColor(833, '͌');
            legend.Docking = Docking.Bottom;
            legend.Font = new Font(Resources.DecodeString(5, 1854806380, 0L), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            legend.ForeColor = ChartPartControl3.ResolveColor('Ϋ', 'Β');
            legend.IsTextAutoFit = false;
            legend.Name = ChartPartControl2.DecodeString(8, 1813049913, typeof(PortfolioChartControl2.ChartDisplayMode), 15L);
            legend.TextWrapThreshold = 50;
            chart.Legends.Add(legend);
            chart.Name = ChartPartControl3.DecodeString(4, typeof(ExoticKind), typeof(HedgeSettingsControl), 1105044034);
            series.ChartArea = ctlGreeksHistogram.DecodeString(21, 4, 456480172);
            series.ChartType = SeriesChartType.Line;
            series.Legend = ChartPartControl2.DecodeString(0, 1813049905, typeof(NewLineTypeMarker), 0L);
            series.Name = frmHedgeSettings.DecodeString(8, 1271192991, null, typeof(SeriesNameKey));
            chart.Series.Add(series);

            title1.Alignment = ContentAlignment.BottomLeft;
            title1.DockedToChartArea = ctlGreeksHistogram.DecodeString(10, 5, 456480173);
            title1.Docking = Docking.Bottom;
            title1.Font = new Font(Resources.DecodeString(1, 1854806376, 1L), 11.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            title1.ForeColor = ChartPartControl3.ResolveColor('Ȥ', 'ȝ');
            title1.Name = TextDecoder.LookupString(1020528820, 6, 6);
            title1.Text = ChartElementHelper.DecodeString(4, 8, typeof(ChartPartControl4.StrategyClosure), 27350845);
            title2.Alignment = ContentAlignment.MiddleLeft;
            title2.DockedToChartArea = ctlGreeksHistogram.DecodeString(23, 2, 456480170);
            title2.Font = new Font(Resources.DecodeString(1, 1854806376, 14L), 24f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            title2.ForeColor = Color.FromArgb(32, 255, 255, 255);
            title2.Name = ctlGreeksHistogram.DecodeText(null, 1713409563, 12, 3);
            title2.Text = ChartPartControl3.DecodeString(8, typeof(ItemPickerForm), typeof(GallalorImportPhysical.GallalorPhysicalKeys), 1105044053);
            title3.Alignment = ContentAlignment.MiddleLeft;
            title3.DockedToChartArea = ctlGreeksHistogram.DecodeString(8, 1, 456480169);
            title3.Font = new Font(Resources.DecodeString(7, 1854806382, 2L), 18f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            title3.ForeColor = Color.FromArgb(32, 255, 255, 255);
            title3.Name = Resources.DecodeString(8, 1854806469, 12L);
            title3.Text = TextDecoder.LookupString(1020528707, 3, 3);
            chart.Titles.Add(title1);
            chart.Titles.Add(title2);
            chart.Titles.Add(title3);

            chartState.contextMenu.Items.AddRange(new ToolStripItem[]
            {
                chartState.periodItem1,
                chartState.periodItem2,
                chartState.periodItem3,
                chartState.periodItem4,
                chartState.periodItem5,
                chartState.periodItem6,
                exportMenuItem,
                period2HourItem,
                contextMenuItem,
                periodWeekItem,
                chartState.menuSeparator1,
                chartState.optionsMenuItem,
                chartState.displayMenuItem,
                chartState.menuSeparator2,
                chartState.loadMenuItem,
                periodCustomItem
            });
            chartState.contextMenu.Name = ChartPartControl3.DecodeString(3, typeof(BloombergImportForm.DeserializerFactory), typeof(PortfolioGridControl), 1105044006);
            resources.ApplyResources(chartState.contextMenu, ChartPartControl3.DecodeString(0, typeof(ctlExpositionByExpiryHistogram), typeof(ChartPartControl.ChartCacheContext), 1105044005));
            chartState.contextMenu.Opening += new CancelEventHandler(RebuildStrategyMenu);

            chartState.periodItem1.Name = TextDecoder.LookupString(1020528729, 7, 6);
            resources.ApplyResources(chartState.periodItem1, ctlGreeksHistogram.DecodeString(13, 8, 456479811));
            chartState.periodItem1.Click += new EventHandler(OnPeriodicityChanged);

            chartState.periodItem2.Name = ctlGreeksHistogram.DecodeString(24, 7, 456479815);
            resources.ApplyResources(chartState.periodItem2, BloombergSecurityImporter.DecodeString('}', 790972874, null, 8));
            chartState.periodItem2.Click += new EventHandler(OnPeriodicityChanged);

            chartState.periodItem3.Name = BloombergSecurityImporter.DecodeString('Ã', 790972827, null, 6);
            resources.ApplyResources(chartState.periodItem3, ctlGreeksHistogram.DecodeText(null, 1713409986, 9, 1));
            chartState.periodItem3.Click += new EventHandler(OnPeriodicityChanged);

            chartState.periodItem4.Name = ChartElementHelper.DecodeString(6, 1, typeof(ExposureSettingsView), 27350850);
            resources.ApplyResources(chartState.periodItem4, Resources.DecodeString(8, 1854806319, 12L));
            chartState.periodItem4.Click += new EventHandler(OnPeriodicityChanged);

            chartState.periodItem5.Name = Resources.DecodeString(6, 1854806516, 11L);
            resources.ApplyResources(chartState.periodItem5, ChartPartControl2.DecodeString(6, 1813049893, typeof(HedgeChartControl), 10L));
            chartState.periodItem5.Click += new EventHandler(OnPeriodicityChanged);

            chartState.periodItem6.Name = ChartPartControl2.DecodeString(1, 1813049881, typeof(PortfolioColorSettingsControl), 5L);
            resources.ApplyResources(chartState.periodItem6, ChartPartControl4.DecodeString(3, null, 1202621270, null));
            chartState.periodItem6.Click += new EventHandler(OnPeriodicityChanged);

            exportMenuItem.Name = BloombergSecurityImporter.DecodeString('\u008B', 790972804, null, 6);
            resources.ApplyResources(exportMenuItem, Resources.DecodeString(0, 1854806486, 10L));
            exportMenuItem.Click += new EventHandler(OnPeriodicityChanged);

            period2HourItem.Name = ctlGreeksHistogram.DecodeString(25, 7, 456479869);
            resources.ApplyResources(period2HourItem, ctlGreeksHistogram.DecodeText(null, 1713410009, 15, 1));
            period2HourItem.Click += new EventHandler(OnPeriodicityChanged);

            contextMenuItem.Name = TextDecoder.LookupString(1020528738, 6, 3);
            resources.ApplyResources(contextMenuItem, ctlGreeksHistogram.DecodeText(null, 1713409547, 5, 4));
            contextMenuItem.Click += new EventHandler(OnPeriodicityChanged);

            periodWeekItem.Name = ChartPartControl3.DecodeString(0, typeof(CommitmentPieChartPart.StrategyHolder), typeof(TextDecoder), 1105044024);
            resources.ApplyResources(periodWeekItem, ChartPartControl4.DecodeString(6, null, 1202621270, null));
            periodWeekItem.Click += new EventHandler(OnPeriodicityChanged);

            chartState.menuSeparator1.Name = BloombergSecurityImporter.DecodeString('\u0012', 790972814, null, 4);
            resources.ApplyResources(chartState.menuSeparator1, ChartPartControl4.DecodeString(0, null, 1202621184, null));

            chartState.optionsMenuItem.Name = frmHedgeSettings.DecodeString(3, 1271192964, null, typeof(GridPartControl.AlertGridPanel.AlertItemHolder2));
            resources.ApplyResources(chartState.optionsMenuItem, ChartPartControl3.DecodeString(0, typeof(CashFlowChartPart.ChartState), typeof(ItemPickerForm.IdentitySelector), 1105044016));

            chartState.displayMenuItem.Name = Resources.DecodeString(4, 1854806525, 11L);
            resources.ApplyResources(chartState.displayMenuItem, ChartPartControl2.DecodeString(3, 1813049875, typeof(PortfolioView.SortCache), 14L));

            chartState.menuSeparator2.Name = TextDecoder.LookupString(1020528745, 5, 0);
            resources.ApplyResources(chartState.menuSeparator2, ctlGreeksHistogram.DecodeString(2, 4, 456479862));

            chartState.loadMenuItem.Name = ChartPartControl4.DecodeString(3, null, 1202621260, null);
            resources.ApplyResources(chartState.loadMenuItem, ctlGreeksHistogram.DecodeText(null, 1713409546, 6, 0));
            chartState.loadMenuItem.Click += new EventHandler(OnLoadRequested);

            periodCustomItem.Name = ChartElementHelper.DecodeString(1, 3, typeof(AnalysisTypeMarker), 27350863);
            resources.ApplyResources(periodCustomItem, TextDecoder.LookupString(1020528762, 6, 3));
            periodCustomItem.Click += new EventHandler(OnSaveRequested);

            chartState.chartPanel.Controls.Add(layoutPanel);
            chartState.chartPanel.Controls.Add(chartState.rangeLayoutPanel);
            resources.ApplyResources(chartState.chartPanel, frmHedgeSettings.DecodeString(2, 1271193079, null, typeof(PayoffAnalysisControl.AnalysisState)));
            chartState.chartPanel.Name = frmHedgeSettings.DecodeString(0, 1271193077, null, typeof(PortfolioSettingsForm));

            layoutPanel.BackColor = ColorSettingsControl.GetNamedColor(870, 'ͫ');
            resources.ApplyResources(layoutPanel, ctlGreeksHistogram.DecodeString(21, 3, 456479852));
            layoutPanel.Controls.Add(headerLabel, 0, 0);
            layoutPanel.Controls.Add(chartState.headerLabel2, 1, 0);
            layoutPanel.Controls.Add(chartState.headerLabel3, 2, 0);
            layoutPanel.Controls.Add(chartState.headerLabel4, 3, 0);
            layoutPanel.Controls.Add(footerLabel, 4, 0);
            layoutPanel.Name = ctlGreeksHistogram.DecodeString(14, 0, 456479855);

            resources.ApplyResources(headerLabel, ChartElementHelper.DecodeString(1, 1, typeof(ctlViewHistoryMesh.MeshLabelKey), 27351038));
            headerLabel.Cursor = HedgeSettingsForm.GetCursor(449, 'Ɯ');
            headerLabel.Name = ChartElementHelper.DecodeString(15, 4, typeof(PortfolioChartControl2), 27351035);
            headerLabel.Click += new EventHandler(OnHeaderLabelChanged);

            resources.ApplyResources(chartState.headerLabel2, ChartPartControl2.DecodeString(5, 1813049864, typeof(ChartPartControl), 10L));
            chartState.headerLabel2.Cursor = Cursors.Hand;
            chartState.headerLabel2.Name = ChartPartControl2.DecodeString(1, 1813049868, typeof(ctlViewHistoryMesh.MeshNameKey), 6L);
            chartState.headerLabel2.Click += new EventHandler(OnHeaderLabelChanged);

            resources.ApplyResources(chartState.headerLabel3, ctlGreeksHistogram.DecodeString(1, 6, 456479842));
            chartState.headerLabel3.Cursor = Cursors.Hand;
            chartState.headerLabel3.Name = ctlGreeksHistogram.DecodeString(1, 3, 456479847);
            chartState.headerLabel3.Click += new EventHandler(OnHeaderLabelChanged);

            resources.ApplyResources(chartState.headerLabel4, ctlGreeksHistogram.DecodeText(null, 1713409545, 4, 8));
            chartState.headerLabel4.Cursor = Cursors.Hand;
            chartState.headerLabel4.Name = ctlGreeksHistogram.DecodeText(null, 1713409543, 9, 6);
            chartState.headerLabel4.Click += new EventHandler(OnHeaderLabelChanged);

            resources.ApplyResources(footerLabel, ChartPartControl3.DecodeString(8, typeof(SecurityFactory), typeof(PayoffColorPanel), 1105044031));
            footerLabel.Cursor = Cursors.Hand;
            footerLabel.Name = ChartPartControl3.DecodeString(0, typeof(CommitmentPieChartPart.ColorHolder), typeof(ChartAxisLineWriter), 1105044023);
            footerLabel.Click += new EventHandler(OnHeaderLabelChanged);

            chartState.rangeLayoutPanel.BackColor = Color.Transparent;
            resources.ApplyResources(chartState.rangeLayoutPanel, frmHedgeSettings.DecodeString(2, 1271193072, null, typeof(ArgumentChecker.LayoutKey)));
            chartState.rangeLayoutPanel.Controls.Add(chartState.rangeLabel1, 0, 1);
            chartState.rangeLayoutPanel.Controls.Add(titleLabel, 1, 1);
            chartState.rangeLayoutPanel.Controls.Add(chartState.rangeLabel3, 2, 1);
            chartState.rangeLayoutPanel.Controls.Add(chartState.rangeLabel4, 3, 1);
            chartState.rangeLayoutPanel.Controls.Add(statusLabel, 4, 1);
            chartState.rangeLayoutPanel.Controls.Add(chartState.rangeLabel6, 5, 1);
            chartState.rangeLayoutPanel.Name = frmHedgeSettings.DecodeString(6, 1271193076, null, typeof(SimulationAnalysisView));

            resources.ApplyResources(chartState.rangeLabel1, ChartPartControl4.DecodeString(0, null, 1202621374, null));
            chartState.rangeLabel1.Cursor = Cursors.Hand;
            chartState.rangeLabel1.Name = ChartPartControl4.DecodeString(0, null, 1202621374, null);
            chartState.rangeLabel1.Click += new EventHandler(OnHeaderLabelChanged);

            resources.ApplyResources(titleLabel, frmHedgeSettings.DecodeString(2, 1271193069, null, typeof(SimulationAnalysisView.ChartSnapshot)));
            titleLabel.Cursor = Cursors.Hand;
            titleLabel.Name = frmHedgeSettings.DecodeString(7, 1271193064, null, typeof(LabelNameKey));
            titleLabel.Click += new EventHandler(OnHeaderLabelChanged);

            resources.ApplyResources(chartState.rangeLabel3, BloombergSecurityImporter.DecodeString('\u0012', 790972862, null, 2));
            chartState.rangeLabel3.Cursor = Cursors.Hand;
            chartState.rangeLabel3.Name = BloombergSecurityImporter.DecodeString('\u0086', 790972861, null, 1);
            chartState.rangeLabel3.Click += new EventHandler(OnHeaderLabelChanged);

            resources.ApplyResources(chartState.rangeLabel4, frmHedgeSettings.DecodeString(4, 1271193056, null, typeof(CommitmentPieChartPart.SelectionKind)));
            chartState.rangeLabel4.Cursor = Cursors.Hand;
            chartState.rangeLabel4.Name = frmHedgeSettings.DecodeString(6, 1271193058, null, typeof(SimulationChartPanel2.StrategyValueCapture));
            chartState.rangeLabel4.Click += new EventHandler(OnHeaderLabelChanged);

            resources.ApplyResources(statusLabel, TextDecoder.LookupString(1020528654, 15, 8));
            statusLabel.Cursor = Cursors.Hand;
            statusLabel.Name = TextDecoder.LookupString(1020528643, 2, 5);
            statusLabel.Click += new EventHandler(OnHeaderLabelChanged);

            resources.ApplyResources(chartState.rangeLabel6, Resources.DecodeString(5, 1854806510, 15L));
            chartState.rangeLabel6.Cursor = Cursors.Hand;
            chartState.rangeLabel6.Name = Resources.DecodeString(5, 1854806510, 2L);
            chartState.rangeLabel6.Click += new EventHandler(OnHeaderLabelChanged);

            chartState.refreshTimer.Enabled = true;
            chartState.refreshTimer.Tick += new EventHandler(OnShutdown);

            chartState.saveFileDialog.DefaultExt = Resources.DecodeString(8, 1854806428, 7L);
            resources.ApplyResources(chartState.saveFileDialog, ChartPartControl2.DecodeString(5, 1813049871, typeof(CashFlowChartPart.PlotContext), 9L));
            chartState.saveFileDialog.SupportMultiDottedExtensions = true;

            toolbarPanel.CanvasColor = Color.Empty;
            toolbarPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            toolbarPanel.Controls.Add(chart);
            toolbarPanel.Controls.Add(chartState.chartPanel);
            toolbarPanel.Controls.Add(rangeSlider);
            toolbarPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(toolbarPanel, TextDecoder.LookupString(1020528651, 12, 8));
            toolbarPanel.Name = TextDecoder.LookupString(1020528651, 8, 8);
            toolbarPanel.Style.Alignment = StringAlignment.Center;
            toolbarPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            toolbarPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            toolbarPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            toolbarPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            toolbarPanel.Style.GradientAngle = 90;

            resources.ApplyResources(rangeSlider, ChartPartControl3.DecodeString(4, typeof(SliderResourceKey), typeof(ChartPartControl.OffsetCalculator), 1105043982));
            rangeSlider.LargeChange = 10d;
            rangeSlider.Maximum = 100d;
            rangeSlider.Minimum = 0d;
            rangeSlider.Name = ChartPartControl3.DecodeString(1, typeof(BloombergArrayHelper), typeof(ReflectionHelper.NumericColumnType), 1105043979);
            rangeSlider.Range = (Nevron.GraphicsCore.NRange1DD)resources.GetObject(frmHedgeSettings.DecodeString(7, 1271193062, null, typeof(BloombergImportForm.DeserializerFactory)));
            rangeSlider.SmallChange = 1d;
            rangeSlider.Value = 0d;
            rangeSlider.RangeChanged += new Nevron.UI.WinForm.Controls.RangeSliderEventHandler(UpdateChartAxisRange);

            resources.ApplyResources(this, ChartPartControl2.DecodeString(3, 1813049896, typeof(SimulationChartPanel.ConstantFilter), 13L));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(toolbarPanel);
            Name = Resources.DecodeString(1, 1854806431, 3L);
            ((ISupportInitialize)chart).EndInit();
            chartState.contextMenu.ResumeLayout(false);
            chartState.chartPanel.ResumeLayout(false);
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            chartState.rangeLayoutPanel.ResumeLayout(false);
            chartState.rangeLayoutPanel.PerformLayout();
            toolbarPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
