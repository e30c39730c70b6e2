namespace beeAnalyzer
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGeneratedAttribute()]
    public partial class BackTestReport_AGGREGATE_Monthly : BackTestReportBase_Aggregate
    {
    }
}
