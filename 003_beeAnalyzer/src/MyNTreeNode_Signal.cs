namespace beeAnalyzer
{
    /// <summary>
    /// Not in the source: the node of one signal (single strategy) report, written from its callers
    /// (beeAnalyzerUI.ApriUnNuovoChartDiUnaMisura_SingleSignal, BackTestReport_Monthly): it ties the report to
    /// the analysis window and to its root node, as MyNTreeNode_AGGREGATE does for an aggregate report.
    /// </summary>
    public partial class MyNTreeNode_Signal : MyNTreeNode
    {
        public MyNTreeNode_RootSignal _MyNTreeNode_RootSignal;
        public beeAnalyzerUI _MybeeAnalyzerUI;
        public StrategyPerformanceReport _MyStrategyPerformanceReport;

        public MyNTreeNode_Signal(beeAnalyzerUI MybeeAnalyzerUI, StrategyPerformanceReport MyStrategyPerformanceReport, MyNTreeNode_RootSignal MyNTreeNode_RootSignal)
        {
            this._MybeeAnalyzerUI = MybeeAnalyzerUI;
            this._MyStrategyPerformanceReport = MyStrategyPerformanceReport;
            this._MyNTreeNode_RootSignal = MyNTreeNode_RootSignal;
        }
    }
}
