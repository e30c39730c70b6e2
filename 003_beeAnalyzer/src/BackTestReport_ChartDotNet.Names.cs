namespace beeAnalyzer
{
    // Written (not in the source): the pieces of this report name its one chart (the field Ⴅ that GetChart()
    // returns, the only chart the class holds) and its window (the base's AnalyzerUI) under the names of the
    // builds they come from. Each name here gives that one chart or window.
    public partial class BackTestReport_ChartDotNet
    {
        internal MyChart ႨႼ() => GetChart();
        internal MyChart CH() => GetChart();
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
    // Written (not in the source): the one chart of this report (the property chart, field xe) under the names
    // its pieces give it.
    public partial class BackTestReport_ChartDotNet_SingleNewMeasure
    {
        internal MyChart ႨႣ() => chart;
        internal MyChart mChartNetChart => chart;
        internal MyChart VisuChart => chart;
    }

    // Written (not in the source): the one chart of this report (ReportChart) under the names its pieces give it.
    public partial class BackTestReport_AGGREGATE_SingleNewMeasure
    {
        internal MyChart chAnnualDistribution => ReportChart;
    }
}

namespace beeAnalyzer
{
    // Written (not in the source): the one chart of this report (the property MyChart) under the names its
    // pieces give it.
    public partial class BackTestReport_AGGREGATE_GANTT
    {
        internal MyChart ႥႳ() => MyChart;
        internal MyChart Crt2D => MyChart;
    }
}

namespace beeAnalyzer
{
    // Written (not in the source): the number of decimals the report rounds to, as the sibling reports have it
    // (BackTestReport_ChartDotNet_SingleNewMeasure.3.cs, _AGGREGATE_ChartDotNet_Equity.4.cs, _AGGREGATE_GANTT_Custom.cs):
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
