namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_SingleNewMeasure : beeAnalyzer.BackTestReportBase_Aggregate
    {
    }
}
