// Members of the signal chart, orders and trades reports and of the report window that
// their pieces call and no file holds, each with what pins it; the bodies no caller pins are grouped per class
// under one comment (they do nothing or return the empty value of their type).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using fenviLin;

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet_SingleNewMeasure
    {
        // The constructor keeps AssegnaGrafico_MisuraGenerica's arguments as Ⴄ, Ⴜ, ႰႨ, ႰႰ, ႰႭ; RedrawChart
        // (BackTestReport_ChartDotNet_SingleNewMeasure.Annotations.cs) passes them back under the names below, in the same
        // parameter places (its mDateTimeValues and olddimensions read Ⴄ and ႰႰ). Ⴄ hides the base class's
        // annotation proxy of that name.
        internal new List<DateTime> _mDateTimeValues;
        private List<double> mMisuraSerieDouble => _mMisuraSerieDouble;
        private List<string> mFwdArrow => _mFwdArrow;
        private string mAlert => _mAlert;

        // Not pinned by any caller: the first step of ResetChart (its body is in no file, as the sibling reports'
        // PrepareChartReset), the drawing buttons and the placement end the unhooked menu handlers read, and the
        // panels the unhooked scroll handler hides.
        private void PrepareReset() { }
        private ButtonItem ButtonItemFreeDraw, ButtonItemPolyline;
        private void EndAnnotationPlacement() { }
        private Panel panel1, panel2;
    }

    public partial class BackTestReport_OrdersStats
    {
        // Not pinned by any caller: the constructor's chart setup and general settings calls of another build (in no
        // file).
        private void Shared_OrdersStatsPerReport_Chart_Initialize(MyChart chart) { }
    }

    // Not pinned by any caller: the general settings the orders report's constructor applies to itself through these
    // two names (in no file).
    internal static class MyChart_Settings
    {
        internal static void ApplicaImpostazioniGeneraliAlControllo(Control control, float fontSize, int value) { }
    }

    internal static class AggregateChart_Settings
    {
        internal static void ApplicaImpostazioniGeneraliAlControllo(Control control, float fontSize, int value) { }
    }

    public partial class MyChart
    {
        // Not pinned by any caller: the legend the orders report builds last from the signal chart settings.
        public void MyLegendCreation(SingleSignal_Chart_Settings settings) { }
    }

    public partial class MyGridPanel
    {
        // The trades report marks its panel not aggregable; nothing reads it.
        public bool IsAggregabile { get; set; }
    }

    public partial class BackTestReport_Trades
    {
        // Not pinned by any caller: the monthly report's row selection in the trades grid. The body of this name stands
        // in BackTestReport_Trades.4.cs, another build's piece left out (it needs names in no file); here it finds no
        // rows.
        public void GetRowIndexOfSpecificDateRange(DateTime StartDate, DateTime End_date, ref GridPanel grid, ref List<int> lista) { }
    }

    // The signal chart settings window the report window opens (beeAnalyzerUI.ChartButtons.cs): no
    // file holds it. Modeless (the caller sets TopMost and calls Show); it receives the open chart reports, their
    // charts, the orders and measure reports with their charts and the complete report, and keeps them. The designer
    // in its plainest form (no file declares any of its controls), a MetroForm as the aggregate settings windows.
    public partial class FORM_SignalChart_SettingsForm : MetroForm
    {
        private List<BackTestReport_ChartDotNet> _Reports;
        private MyChart _Chart;
        private List<MyChart> _Charts;
        private List<BackTestReport_OrdersStats> _OrdersReports;
        private List<MyChart> _OrdersCharts;
        private CompleteReport _Report;
        private List<BackTestReport_ChartDotNet_SingleNewMeasure> _MeasureReports;
        private List<MyChart> _MeasureCharts;

        public FORM_SignalChart_SettingsForm(List<BackTestReport_ChartDotNet> reports, MyChart chart, List<MyChart> charts, List<BackTestReport_OrdersStats> ordersReports, List<MyChart> ordersCharts, CompleteReport report, List<BackTestReport_ChartDotNet_SingleNewMeasure> measureReports, List<MyChart> measureCharts)
        {
            InitializeComponent();
            _Reports = reports;
            _Chart = chart;
            _Charts = charts;
            _OrdersReports = ordersReports;
            _OrdersCharts = ordersCharts;
            _Report = report;
            _MeasureReports = measureReports;
            _MeasureCharts = measureCharts;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = nameof(FORM_SignalChart_SettingsForm);
            ResumeLayout(false);
        }
    }
}
