namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_Weekly : BackTestReportBase_Aggregate
    {
    }
}
