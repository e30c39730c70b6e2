namespace beeAnalyzer
{
    // Not in the source: the base of the aggregate report controls (BackTestReport_AGGREGATE_*), written from
    // their constructors, which hand it the node and the analyzer's controller as BackTestReportBase takes them.
    public partial class BackTestReportBase_Aggregate : BackTestReportBase
    {
        public BackTestReportBase_Aggregate() : base()
        {
        }

        public BackTestReportBase_Aggregate(MyNTreeNode MyNode, controller MyUIController) : base(MyNode, MyUIController)
        {
        }
    }
}
