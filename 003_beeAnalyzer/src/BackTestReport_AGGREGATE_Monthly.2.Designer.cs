namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_Monthly : BackTestReportBase_Aggregate
    {
    }
}
