/*
 * Builds a one-tab report page that shows a title label and a pie chart counting orders by entry
 * signal type, and adds click and hover effects to the chart slices. InitializeComponent nests the
 * controls as tab control, tab panel, panel and then a table layout. That layout has 3 columns and
 * 4 rows, with the label in cell (1,1) and the chart in cell (1,2). The constructor builds the
 * controls, applies chart settings, takes the report UI from the help controller and calls
 * ReDrawPage, which RefreshTemplate and RedrawChart also reach. The chart and button property
 * setters wire their event handlers, so assigning those members in InitializeComponent is what
 * hooks the mouse and click handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using fenviLin;
using fenviLin.TradingObjects;
using beeUI;
using DevComponents.DotNetBar;
using Nevron.UI.WinForm.Controls;

namespace beeAnalyzer
{

    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class BackTestReport_OrdersStats : BackTestReportBase_Signal
    {
        // Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // The finally block makes base.Dispose run even if disposing the component list
            // throws.
            try
            {
                // The container is disposed only on an explicit Dispose call and only when it is
                // not null.
                if (disposing && components is object)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: Il./REM seguente è richiesto dalla Progettazione Windows Form
        // Può essere modificato in Progettazione Windows Form.  
        // Non modificarlo nell'editor del codice.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend Legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series _MySingleSignal_Chart = new System.Windows.Forms.DataVisualization.Charting.Series();
            _MyRichTextDataView = new MyNRichTextLabel();
            _MybtnGeneratePDfBook = new Button();
            _MyChart = new MyChart();
            _MyTabControlAll = new SuperTabControl();
            _MyTbpAllReport = new SuperTabItem();
            _MyTabControlPanelAll = new SuperTabControlPanel();
            _MyPanelAll = new PanelEx();
            _MyPanelAll_ReportLayout = new beeTableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)_MyChart).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_MyTabControlAll).BeginInit();
            _MyTabControlAll.SuspendLayout();
            _MyTabControlPanelAll.SuspendLayout();
            _MyPanelAll.SuspendLayout();
            _MyPanelAll_ReportLayout.SuspendLayout();
            SuspendLayout();
            // 
            // _MyRichTextDataView
            // 
            _MyRichTextDataView.BackColor = System.Drawing.Color.Transparent;
            _MyRichTextDataView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            _MyRichTextDataView.Font = new System.Drawing.Font("Segoe UI", 15.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _MyRichTextDataView.Location = new System.Drawing.Point(11, 11);
            _MyRichTextDataView.MyDynamicHelpKey = "BackTestReport_OrdersStats";
            _MyRichTextDataView.MyEnableOveredEffect = false;
            _MyRichTextDataView.MyIsForAggregateArray = false;
            _MyRichTextDataView.MyPropertyDoubleArrayName = null;
            _MyRichTextDataView.MyTitoloChart = null;
            _MyRichTextDataView.Name = "_MyRichTextDataView";
            _MyRichTextDataView.Size = new System.Drawing.Size(1215, 54);
            _MyRichTextDataView.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            _MyRichTextDataView.TabIndex = 0;
            _MyRichTextDataView.Text = "Order Statistics";
            // 
            // _MybtnGeneratePDfBook
            // 
            _MybtnGeneratePDfBook.Location = new System.Drawing.Point(232, 14);
            _MybtnGeneratePDfBook.Name = "_MybtnGeneratePDfBook";
            _MybtnGeneratePDfBook.Size = new System.Drawing.Size(87, 25);
            _MybtnGeneratePDfBook.TabIndex = 16;
            _MybtnGeneratePDfBook.Text = "Properties";
            _MybtnGeneratePDfBook.UseVisualStyleBackColor = true;
            // 
            // _MyChart
            // 
            _MyChart.BorderlineColor = System.Drawing.Color.FromArgb(80, 80, 80);
            chartArea1.BackColor = System.Drawing.Color.FromArgb(131, 131, 131);
            chartArea1.Name = "ChartArea1";
            _MyChart.ChartAreas.Add(chartArea1);
            _MyChart.Dock = DockStyle.Fill;
            Legend1.BackColor = System.Drawing.Color.Transparent;
            Legend1.DockedToChartArea = "ChartArea1";
            Legend1.Docking = Docking.Top;
            Legend1.Name = "Legend1";
            _MyChart.Legends.Add(Legend1);
            _MyChart.Location = new System.Drawing.Point(11, 71);
            _MyChart.Name = "_MyChart";
            _MyChart.Palette = ChartColorPalette.SemiTransparent;
            _MySingleSignal_Chart.ChartArea = "ChartArea1";
            _MySingleSignal_Chart.ChartType = SeriesChartType.Pie;
            _MySingleSignal_Chart.LabelForeColor = System.Drawing.Color.WhiteSmoke;
            _MySingleSignal_Chart.Legend = "Legend1";
            _MySingleSignal_Chart.Name = "Series1";
            _MySingleSignal_Chart.Palette = ChartColorPalette.Pastel;
            _MySingleSignal_Chart.ShadowOffset = 2;
            _MyChart.Series.Add(_MySingleSignal_Chart);
            _MyChart.Size = new System.Drawing.Size(1215, 577);
            _MyChart.TabIndex = 15;
            _MyChart.Text = "Chart1";
            // 
            // _MyTabControlAll
            // 
            _MyTabControlAll.ControlBox.CloseBox.Name = "";
            _MyTabControlAll.ControlBox.MenuBox.Name = "";
            _MyTabControlAll.ControlBox.Name = "";
            _MyTabControlAll.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { _MyTabControlAll.ControlBox.MenuBox, _MyTabControlAll.ControlBox.CloseBox });
            _MyTabControlAll.Controls.Add(_MyTabControlPanelAll);
            _MyTabControlAll.Dock = DockStyle.Fill;
            _MyTabControlAll.Location = new System.Drawing.Point(0, 0);
            _MyTabControlAll.Name = "_MyTabControlAll";
            _MyTabControlAll.ReorderTabsEnabled = true;
            _MyTabControlAll.SelectedTabFont = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold);
            _MyTabControlAll.SelectedTabIndex = 0;
            _MyTabControlAll.Size = new System.Drawing.Size(1237, 684);
            _MyTabControlAll.TabFont = new System.Drawing.Font("Segoe UI", 9f);
            _MyTabControlAll.TabIndex = 17;
            _MyTabControlAll.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] { _MyTbpAllReport });
            _MyTabControlAll.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            _MyTabControlAll.Text = "_MyTabControlAll";
            // 
            // _MyTbpAllReport
            // 
            _MyTbpAllReport.AttachedControl = _MyTabControlPanelAll;
            _MyTbpAllReport.GlobalItem = false;
            _MyTbpAllReport.Name = "_MyTbpAllReport";
            _MyTbpAllReport.Text = "Order Statistics";
            // 
            // _MyTabControlPanelAll
            // 
            _MyTabControlPanelAll.Controls.Add(_MyPanelAll);
            _MyTabControlPanelAll.Dock = DockStyle.Fill;
            _MyTabControlPanelAll.Location = new System.Drawing.Point(0, 25);
            _MyTabControlPanelAll.Name = "_MyTabControlPanelAll";
            _MyTabControlPanelAll.Size = new System.Drawing.Size(1237, 659);
            _MyTabControlPanelAll.TabIndex = 1;
            _MyTabControlPanelAll.TabItem = _MyTbpAllReport;
            // 
            // _MyPanelAll
            // 
            _MyPanelAll.CanvasColor = System.Drawing.SystemColors.Control;
            _MyPanelAll.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            _MyPanelAll.Controls.Add(_MybtnGeneratePDfBook);
            _MyPanelAll.Controls.Add(_MyPanelAll_ReportLayout);
            _MyPanelAll.Dock = DockStyle.Fill;
            _MyPanelAll.DisabledBackColor = System.Drawing.Color.Empty;
            _MyPanelAll.Location = new System.Drawing.Point(0, 0);
            _MyPanelAll.Name = "_MyPanelAll";
            _MyPanelAll.Size = new System.Drawing.Size(1237, 659);
            _MyPanelAll.Style.Alignment = System.Drawing.StringAlignment.Center;
            _MyPanelAll.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            _MyPanelAll.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            _MyPanelAll.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            _MyPanelAll.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            _MyPanelAll.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            _MyPanelAll.Style.GradientAngle = 90;
            _MyPanelAll.TabIndex = 0;
            // 
            // _MyPanelAll_ReportLayout
            // 
            _MyPanelAll_ReportLayout.ColumnCount = 3;
            _MyPanelAll_ReportLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 8f));
            _MyPanelAll_ReportLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 100f));
            _MyPanelAll_ReportLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 8f));
            _MyPanelAll_ReportLayout.Controls.Add(_MyRichTextDataView, 1, 1);
            _MyPanelAll_ReportLayout.Controls.Add(_MyChart, 1, 2);
            _MyPanelAll_ReportLayout.Dock = DockStyle.Fill;
            _MyPanelAll_ReportLayout.Location = new System.Drawing.Point(0, 0);
            _MyPanelAll_ReportLayout.Name = "_MyPanelAll_ReportLayout";
            _MyPanelAll_ReportLayout.RowCount = 4;
            _MyPanelAll_ReportLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Absolute, 8f));
            _MyPanelAll_ReportLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Absolute, 60f));
            _MyPanelAll_ReportLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Percent, 100f));
            _MyPanelAll_ReportLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Absolute, 8f));
            _MyPanelAll_ReportLayout.Size = new System.Drawing.Size(1237, 659);
            _MyPanelAll_ReportLayout.TabIndex = 17;
            // 
            // BackTestReport_OrdersStats
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            Controls.Add(_MyTabControlAll);
            Name = "BackTestReport_OrdersStats";
            ((System.ComponentModel.ISupportInitialize)_MyChart).EndInit();
            ((System.ComponentModel.ISupportInitialize)_MyTabControlAll).EndInit();
            _MyTabControlAll.ResumeLayout(false);
            _MyTabControlPanelAll.ResumeLayout(false);
            _MyPanelAll.ResumeLayout(false);
            _MyPanelAll_ReportLayout.ResumeLayout(false);
            ResumeLayout(false);
        }
        /// <summary>
        /// Plain wrapper with no event wiring, unlike the chart and button properties.
        /// </summary>
        internal virtual MyNRichTextLabel _MyRichTextDataView
        {
            get
            {
                return withEventsField__MyRichTextDataView;
            }

            // Synchronized locks on the instance, so concurrent assignments to this member run one
            // at a time.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField__MyRichTextDataView = value;
            }
        }

        private MyNRichTextLabel withEventsField__MyRichTextDataView;
        internal virtual MyChart _MyChart
        {
            get
            {
                return withEventsField__MyChart;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Removing these fresh delegates still detaches the earlier ones, because delegate
                // equality compares target and method.
                MouseEventHandler oem = new MouseEventHandler(_MyChart_MouseDown);
                MouseEventHandler oem1 = new MouseEventHandler(_MyChart_MouseMove);
                // Handlers come off the old chart before the new one is stored, so a reassignment
                // never leaves the old chart hooked and never hooks a chart twice.
                if (withEventsField__MyChart is object)
                {
                    withEventsField__MyChart.MouseDown -= oem;
                    withEventsField__MyChart.MouseMove -= oem1;
                }

                withEventsField__MyChart = value;
                if (withEventsField__MyChart is object)
                {
                    withEventsField__MyChart.MouseDown += oem;
                    withEventsField__MyChart.MouseMove += oem1;
                }
            }
        }

        private MyChart withEventsField__MyChart;
        internal virtual Button _MybtnGeneratePDfBook
        {
            get
            {
                return withEventsField__MybtnGeneratePDfBook;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Same detach-then-attach pattern as the chart setter, for the Click event.
                EventHandler oem = new EventHandler(_MybtnGeneratePDfBook_Click);
                if (withEventsField__MybtnGeneratePDfBook is object)
                {
                    withEventsField__MybtnGeneratePDfBook.Click -= oem;
                }

                withEventsField__MybtnGeneratePDfBook = value;
                if (withEventsField__MybtnGeneratePDfBook is object)
                {
                    withEventsField__MybtnGeneratePDfBook.Click += oem;
                }
            }
        }

        private Button withEventsField__MybtnGeneratePDfBook;
        internal virtual SuperTabControl _MyTabControlAll
        {
            get
            {
                return withEventsField__MyTabControlAll;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField__MyTabControlAll = value;
            }
        }

        private SuperTabControl withEventsField__MyTabControlAll;
        internal virtual SuperTabControlPanel _MyTabControlPanelAll
        {
            get
            {
                return withEventsField__MyTabControlPanelAll;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField__MyTabControlPanelAll = value;
            }
        }

        private SuperTabControlPanel withEventsField__MyTabControlPanelAll;
        internal virtual SuperTabItem _MyTbpAllReport
        {
            get
            {
                return withEventsField__MyTbpAllReport;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField__MyTbpAllReport = value;
            }
        }

        private SuperTabItem withEventsField__MyTbpAllReport;
        internal virtual PanelEx _MyPanelAll
        {
            get
            {
                return withEventsField__MyPanelAll;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField__MyPanelAll = value;
            }
        }

        private PanelEx withEventsField__MyPanelAll;
        internal virtual beeTableLayoutPanel _MyPanelAll_ReportLayout
        {
            get
            {
                return withEventsField__MyPanelAll_ReportLayout;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField__MyPanelAll_ReportLayout = value;
            }
        }

        private beeTableLayoutPanel withEventsField__MyPanelAll_ReportLayout;

        /// <summary>
        /// Kept out of the property browser and designer serialization, so the designer never
        /// writes this reference into InitializeComponent.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private beeAnalyzerUI MyReport;

        private StrategyPerformanceReport _MyStrategyPerformanceReport;

        public BackTestReport_OrdersStats(NTreeNode MyNode, StrategyPerformanceReport MyStrategyPerformanceReport, ref controller VisualizzatoreDynamicHelp, SingletonImagesManager MySingheltonImageManager) : base((MyNTreeNode)MyNode, MyStrategyPerformanceReport, VisualizzatoreDynamicHelp)
        {
            // The Load handler hides the Properties button once the page loads.
            this.Load += new EventHandler(BackTestReport_OrdersStats_Load);
            // Must run first, because the following calls use _MyChart and the other controls it
            // creates.
            InitializeComponent();
            Shared_OrdersStatsPerReport_Chart_Initialize(_MyChart);
            // Must be set before ReDrawPage, which reads the chart settings template through
            // MyReport.
            MyReport = VisualizzatoreDynamicHelp._mybaktestReportUI;
            MyChart_Settings.ApplicaImpostazioniGeneraliAlControllo(this, 14.25f, 6);
            Assegna_ALL_HandlerAControlliLabel(this);
            AggregateChart_Settings.ApplicaImpostazioniGeneraliAlControllo(this, 12, 5);
            _MyStrategyPerformanceReport = MyStrategyPerformanceReport;
            ReDrawPage();
            // Runs after InitializeComponent so the style manager's canvas colour overrides the
            // designer's tab strip colours.
            _MyTabControlAll.TabStripColor.Background.Colors = new[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };

            _MyTabControlAll.SelectedTabIndex = 0;
        }

        /// <summary>
        /// Refreshing the template fully rebuilds the chart data and legend rather than only
        /// restyling it.
        /// </summary>
        public override void RefreshTemplate()
        {
            RedrawChart();
        }

        public void RedrawChart()
        {
            ReDrawPage();
        }

        /// <summary>
        /// Recomputes the pie from scratch on every call, so repeated calls replace the points
        /// rather than add to them.
        /// </summary>
        private void ReDrawPage()
        {
            var dctNameWithIndexLst = new Dictionary<string, int>();
            // Counts orders per key returned for each order's entry type. For example, three
            // orders whose keys come out as "A", "B", "A" give {A: 2, B: 1}. With no orders the
            // dictionary stays empty and the pie gets no points.
            foreach (var lsOrder in MyStrategyPerformanceReport.Orders)
            {
                int idxInLst = 0;
                string lsKeyIndex = Tools.GetSynteticStringBySygnalType(lsOrder.FromEntryOrderType());
                // An existing key is incremented, and a first occurrence starts at 1, so every
                // stored count is at least 1.
                if (dctNameWithIndexLst.TryGetValue(lsKeyIndex, out idxInLst))
                {
                    dctNameWithIndexLst[lsKeyIndex] = idxInLst + 1;
                }
                else
                {
                    dctNameWithIndexLst.Add(lsKeyIndex, 1);
                }
            }

            // Dictionary Keys and Values enumerate in the same order, so each label lines up with
            // its count when the two are bound.
            int[] lsValues = dctNameWithIndexLst.Values.ToArray();
            string[] lsKeys = dctNameWithIndexLst.Keys.ToArray();
            // Keys become the slice labels (X) and counts become the slice sizes (Y).
            _MyChart.Series[0].Points.DataBindXY(lsKeys, lsValues);
            _MyChart.Series[0]["PieLabelStyle"] = "Outside";
            _MyChart.Series[0].BackSecondaryColor = System.Drawing.Color.White;
            // Columns are cleared before two are added, so repeated redraws do not keep adding
            // legend columns.
            _MyChart.Legends[0].CellColumns.Clear();
            _MyChart.Legends[0].Enabled = false;
            var ltrgColumn = new LegendCellColumn();
            // This column keeps the default column type despite its name, while the next one shows
            // the series symbol.
            ltrgColumn.Name = "SeriesSymbol";
            var lsSymbolColumn = new LegendCellColumn() { ColumnType = LegendCellColumnType.SeriesSymbol };
            _MyChart.Legends[0].CellColumns.Add(ltrgColumn);
            _MyChart.Legends[0].CellColumns.Add(lsSymbolColumn);
            _MyChart.ChartAreas[0].Area3DStyle.Enable3D = true;
            _MyChart.ChartAreas[0].BackColor = System.Drawing.Color.Transparent;

            // Final legend setup is delegated to the chart with the single-signal chart settings
            // from the report template.
            _MyChart.MyLegendCreation(MyReport.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings);
        }

        /// <summary>
        /// Clicking a slice or its legend item toggles it out of the pie, and at most one slice is
        /// exploded at a time.
        /// </summary>
        private void _MyChart_MouseDown(object sender, MouseEventArgs e)
        {
            HitTestResult MyObj = _MyChart.HitTest(e.X, e.Y);
            // A negative index means the click hit no data point, so nothing changes.
            if (MyObj.PointIndex < 0)
            {
                return;
            }

            // The check is an exact string match, so a point with any other custom properties
            // counts as not exploded.
            bool IsExploded = _MyChart.Series[0].Points[MyObj.PointIndex].CustomProperties == "Exploded=True";
            foreach (var LSeriesPoint in _MyChart.Series[0].Points)
            {
                // Clearing every point collapses all slices and also removes any other custom
                // properties set on the points.
                LSeriesPoint.CustomProperties = "";
            }

            // Clicking the slice that was already exploded leaves every slice collapsed, which is
            // the toggle-off path.
            if (IsExploded)
            {
                return;
            }

            if (MyObj.ChartElementType == ChartElementType.DataPoint)
            {
                _MyChart.Series[0].Points[MyObj.PointIndex].CustomProperties = "Exploded=True";
            }

            if (MyObj.ChartElementType == ChartElementType.LegendItem)
            {
                _MyChart.Series[0].Points[MyObj.PointIndex].CustomProperties = "Exploded=True";
            }
        }

        /// <summary>
        /// Every point's style is reset before the hovered one is highlighted, so only one slice
        /// looks highlighted at a time.
        /// </summary>
        private void _MyChart_MouseMove(object sender, MouseEventArgs e)
        {
            object MyObj = _MyChart.HitTest(e.X, e.Y);
            foreach (var LSeriesPoint in _MyChart.Series[0].Points)
            {
                LSeriesPoint.BackSecondaryColor = System.Drawing.Color.White;
                LSeriesPoint.BackHatchStyle = ChartHatchStyle.None;
                LSeriesPoint.BorderWidth = 1;
            }

            // Both slices and legend items count as hovering a point, and they get the hand cursor
            // and the hatch and border highlight.
            if (((HitTestResult)MyObj).ChartElementType == ChartElementType.DataPoint | ((HitTestResult)MyObj).ChartElementType == ChartElementType.LegendItem)
            {
                Cursor = Cursors.Hand;
                var point = _MyChart.Series[0].Points[((HitTestResult)MyObj).PointIndex];
                point.BackSecondaryColor = System.Drawing.Color.White;
                point.BackHatchStyle = ChartHatchStyle.Percent20;
                point.BorderWidth = 2;
            }
            else
            {
                Cursor = Cursors.Default;
            }
        }

        private void _MybtnGeneratePDfBook_Click(object sender, EventArgs e)
        {
            // Opens a property grid on the chart itself, so edits there change the live chart.
            new MyPropertygridFormAdvanced(_MyChart).Show();
        }

        private void BackTestReport_OrdersStats_Load(object sender, EventArgs e)
        {
            // The button is hidden as soon as the page loads, so the property grid is unreachable
            // from it unless Visible is set again.
            _MybtnGeneratePDfBook.Visible = false;
        }
    }
}
