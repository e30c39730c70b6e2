namespace beeAnalyzer
{
    // The pieces of this report name its one chart (the field Ⴅ that GetChart()
    // returns, the only chart the class holds) and its window (the base's AnalyzerUI) under the names of the
    // builds they come from. Each name here gives that one chart or window.
    public partial class BackTestReport_ChartDotNet
    {
        internal MyChart ႨႼ() => GetChart();
        internal MyChart CH() => GetChart();
        internal MyChart Get_MyChart() => GetChart();
        internal MyChart my_Chart() => GetChart();
        internal MyChart Chart1 => GetChart();
        internal MyChart Chart_1 => GetChart();
        internal MyChart Chart => GetChart();
        internal MyChart _SingleMeasure_Chart => GetChart();
        public MyChart MyChart => GetChart();
        internal beeAnalyzerUI MyUI => AnalyzerUI;

        // the drawing buttons of the chart type shown (one of ႣႣ, picked by the chart type); the plain pieces
        // call them _appInUso
        internal RibbonTabDrawingButton ႣႤ;
        internal RibbonTabDrawingButton _appInUso => ႣႤ;
    }
}

namespace beeAnalyzer
{
    // The one chart of this report (the property chart, field xe) under the names
    // its pieces give it.
    public partial class BackTestReport_ChartDotNet_SingleNewMeasure
    {
        internal MyChart Getchart() => chart;
        internal MyChart mChartNetChart => chart;
        internal MyChart VisuChart => chart;
    }

    // The one chart of this report (ReportChart) under the names its pieces give it.
    public partial class BackTestReport_AGGREGATE_SingleNewMeasure
    {
        internal MyChart chAnnualDistribution => ReportChart;
        // the obfuscated pieces name the chart's field and its getter both ႨႭ (one name in the compiled code, a
        // clash in C#): the field reads go through this property, the getter calls were pointed at ReportChart
        internal MyChart ႨႭ => ReportChart;
    }
}

namespace beeAnalyzer
{
    // The one chart of this report (the property MyChart) under the names its
    // pieces give it.
    public partial class BackTestReport_AGGREGATE_GANTT
    {
        internal MyChart GetMyChart() => MyChart;
        internal MyChart Crt2D => MyChart;
        internal MyChart _Graficochart => MyChart;

        // the chart the plain designer (InitializeComponent) creates is MyChart: setting it hooks MyChart's handlers
        internal MyChart chartMain { get => MyChart; set => MyChart = value; }

        // the constructor's designer call (obfuscated name) is the plain designer
        private void ႥႤ() => InitializeComponent();
    }
}

namespace beeAnalyzer
{
    // The number of decimals the report rounds to, as the sibling reports have it
    // (BackTestReport_ChartDotNet_SingleNewMeasure.Annotations.cs, _AGGREGATE_ChartDotNet_Equity.4.cs, _AGGREGATE_GANTT_Custom.cs):
    // the current culture's decimal digits, kept within 0..15.
    public partial class BackTestReport_ChartDotNet
    {
        public int numdig
        {
            get
            {
                int ret = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalDigits;
                if (ret > 15)
                    ret = 15;
                else if (ret < 0)
                    ret = 0;
                return ret;
            }
        }
    }

    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari
    {
        public int numdig
        {
            get
            {
                int ret = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalDigits;
                if (ret > 15)
                    ret = 15;
                else if (ret < 0)
                    ret = 0;
                return ret;
            }
        }
    }
}

namespace beeAnalyzer
{
    // The weekly report's constructor calls its designer by the obfuscated name;
    // the designer is InitializeComponent (BackTestReport_AGGREGATE_Weekly.2.Designer.cs), which creates the
    // SuperTabItem1 the constructor removes right after the call.
    public partial class BackTestReport_AGGREGATE_Weekly
    {
        private void ႥႤ() => InitializeComponent();
    }
}

namespace beeAnalyzer
{
    // The charts report's controls under the names its pieces give them. The plain
    // designer (InitializeComponent) creates Chart1, Button1, ButtonX1, ButtonX2, the obfuscated pieces wrap
    // the same four (one MyChart, one Button, two ButtonX, in this order) as vdoDaFare, _btn_PrintGraph,
    // _btnX_Action1, _btnX_Action2, whose setters hook the handlers; the drawing and reset code (twins of
    // BackTestReport_ChartDotNet.DrawingTools.cs and .4.Designer.cs, which use the report's one chart and its drawing
    // buttons at the same steps) names the chart ch and Chart_LEG and the drawing buttons W; the dimension, save and
    // print handlers (twins of BackTestReport_AGGREGATE_ChartDotNet_Equity.ChartEvents.cs) name it _ChartAggregateReport.
    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari
    {
        internal MyChart Chart1 { get => vdoDaFare; set => vdoDaFare = value; }
        internal System.Windows.Forms.Button Button1 { get => _btn_PrintGraph; set => _btn_PrintGraph = value; }
        internal DevComponents.DotNetBar.ButtonX ButtonX1 { get => _btnX_Action1; set => _btnX_Action1 = value; }
        internal DevComponents.DotNetBar.ButtonX ButtonX2 { get => _btnX_Action2; set => _btnX_Action2 = value; }
        internal MyChart ch => vdoDaFare;
        internal MyChart Chart_LEG => vdoDaFare;
        internal MyChart _ChartAggregateReport => vdoDaFare;
        internal RibbonTabDrawingButton W => Ⴀ._ChartMain;

        // the holder of the report's fields that the obfuscated pieces reach through Ⴀ (types from their uses)
        internal ChartsHolder Ⴀ = new ChartsHolder();

        internal class ChartsHolder
        {
            internal beeAnalyzerUI Ⴅ;
            internal DevComponents.DotNetBar.ButtonX Ⴍ;
            internal DevComponents.DotNetBar.ButtonX Ⴐ;
            internal System.Collections.Generic.List<RibbonTabDrawingButton> Ⴓ;
            internal RibbonTabDrawingButton _ChartMain;

            // the plain pieces' name of the drawing buttons in use (they read its AnnotazioneInCorso)
            internal RibbonTabDrawingButton ChartMain { get => _ChartMain; set => _ChartMain = value; }
        }
    }
}

namespace beeAnalyzer
{
    // The equity report's fields that its accessors wrap (EquityChart: Ⴗ, Button1: Ⴍ,
    // ButtonX2: Ⴓ, ButtonX1 and Button2 in the holder ႭႥ), its one chart under the names its pieces give it (the
    // obfuscated pieces ႭႰ(), the drawing handlers Chart1, the equity drawing ChartMiniReport, the window
    // Get_MyChart()), and its designer (ႭႳ, called by the constructor before EquityChart is used).
    public partial class BackTestReport_AGGREGATE_ChartDotNet_Equity
    {
        internal MyChart _EquityChart;
        internal System.Windows.Forms.Button _Button1;
        // the field of ButtonX2 (its name hides the base's string decoder Ⴓ, which this class calls qualified)
        internal new DevComponents.DotNetBar.ButtonX _ButtonX2;
        internal EquityHolder ႭႥ = new EquityHolder();

        internal class EquityHolder
        {
            internal DevComponents.DotNetBar.ButtonItem Ⴅ;
            internal DevComponents.DotNetBar.ButtonX Ⴍ;
            internal System.Windows.Forms.Button Ⴓ;
            internal System.Collections.Generic.List<string> Ⴗ;
        }

        internal MyChart GetEquityChart() => EquityChart;
        internal MyChart Chart1 => EquityChart;
        internal MyChart ChartMiniReport => EquityChart;
        internal MyChart Get_MyChart() => EquityChart;

        // the designer, in its plainest working form: the chart (with the one area and legend the drawing code
        // reads, docked to fill as in the sibling reports' plain designers) and the four buttons, through their
        // accessors so the handlers are hooked. No texts, sizes or layout.
        private void ႭႳ()
        {
            EquityChart = new MyChart();
            EquityChart.ChartAreas.Add(new System.Windows.Forms.DataVisualization.Charting.ChartArea());
            EquityChart.Legends.Add(new System.Windows.Forms.DataVisualization.Charting.Legend());
            EquityChart.Dock = System.Windows.Forms.DockStyle.Fill;
            Button1 = new System.Windows.Forms.Button();
            ButtonX1 = new DevComponents.DotNetBar.ButtonX();
            Button2 = new System.Windows.Forms.Button();
            ButtonX2 = new DevComponents.DotNetBar.ButtonX();
            Controls.Add(Button1);
            Controls.Add(ButtonX1);
            Controls.Add(Button2);
            Controls.Add(ButtonX2);
            Controls.Add(EquityChart);
        }
    }
}

namespace beeAnalyzer
{
    // The chart report's holder fk (created by its constructor as
    // My.MyApplication.ႣႨ; its members typed by their uses: the window, the chart dimension, the legend tag file)
    // and the complete report its pieces read unqualified (their twins read MyUiController._mybaktestReportUI.MyReportCompleto,
    // BackTestReport_ChartDotNet.8.cs).
    public partial class BackTestReport_ChartDotNet
    {
        internal My.MyApplication.ႣႨ fk;
        internal fenviLin.CompleteReport MyReportCompleto => MyUiController._mybaktestReportUI.MyReportCompleto;
    }

    namespace My
    {
        internal sealed partial class MyApplication
        {
            internal class ႣႨ
            {
                internal beeAnalyzerUI Ⴅ;
                internal GraphDimensions Ⴈ;
                internal string Ⴗ;
            }
        }
    }
}
