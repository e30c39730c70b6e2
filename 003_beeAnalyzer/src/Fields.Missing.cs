// Fields the report classes' pieces set and read and no piece declares, each typed by
// the value assigned to it (the monthly reports' lists from their reports' lazy lists, the measure chart's type and
// window from its constructor, the reports' checked/unchecked icon files, chart types and constructor arguments), and
// the fields the aggregate monthly report's own accessors wrap (typed by the
// accessors).
using System.Collections.Generic;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using fenviLin;
using fenviLin.TradingObjects;

namespace beeAnalyzer
{
    public partial class BackTestReport_Monthly
    {
        internal List<Monthly_AverageAnalysis_MarketToMarket> a;
        internal List<Monthly_PeriodAnalysis_MarketToMarket> b;
        internal List<Monthly_RollingPeriodAnalysis_MarketToMarket> c;
    }

    public partial class BackTestReport_AGGREGATE_Monthly
    {
        internal List<Monthly_AverageAnalysis_MarketToMarket> a;
        internal List<Monthly_PeriodAnalysis_MarketToMarket> b;
        private MyNRichTextLabel _MyNRichTextLabel_MainSummary;
        private SuperTabControlPanel _SuperTabControlPanel_Detail;
        private SuperTabItem _SuperTabItem_detail;
        private SuperTabItem _SuperTabItem_Grid;
        private PanelEx _Tbl_Summary;
        private PanelEx _Pnl_ColumnSummary;
        private PanelEx _Pnl_Main;
    }

    public partial class BackTestReport_ChartDotNet_SingleNewMeasure
    {
        internal ChartType xf;
        internal beeAnalyzerUI xg;
        internal List<double> _mMisuraSerieDouble;
        internal List<string> _mFwdArrow;
        internal string _olddimensions;
        internal string _mAlert;
        internal ChartType MyChartType;
    }

    public partial class BackTestReport_AGGREGATE_SingleNewMeasure
    {
        internal AggregatePerfomanceReport _myAggregatePerfomanceReport;
        internal beeAnalyzerUI _AnalyzerUI;
        internal List<double> _valoriY;
        internal string _GrandezzaMisurata;
    }

    public partial class BackTestReport_AGGREGATE_ChartDotNet_Equity
    {
        internal ChartType _ReportType;
        internal string ex;
        internal string ႷႥ;
    }

    public partial class BackTestReport_AGGREGATE_GANTT
    {
        internal double AggregateAtMarketValue;
        internal ChartType Chart_DatePeriod_Selector;
    }

    public partial class BackTestReport_ChartDotNet
    {
        internal string Ⴀ;
    }

    public partial class BackTestReport_Aggregate_Summary
    {
        private MyNRichTextLabel _PrimaryChart;
    }

    public partial class BackTestReport_Trades
    {
        internal GridPanel ႣႭ;
    }

    public partial class beeAnalyzerUI
    {
        internal Bar ႰႨႠ;
    }
}
