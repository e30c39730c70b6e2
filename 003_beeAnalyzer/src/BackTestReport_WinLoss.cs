using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace beeAnalyzer
{
    // Not in the source: written from its callers (the report tree builds it on a signal node with the
    // backtest's report; beeAnalyzerUI.ApriUnReportSpecifico docks it and calls ShowReport).
    // Shows the report's winning and losing trade figures at the report's cursor (the run point selected), one row a figure.
    public partial class BackTestReport_WinLoss : BackTestReportBase
    {
        internal MySuperGrid _MySuperGrid1;

        public BackTestReport_WinLoss(NTreeNode MyNode, StrategyPerformanceReport MyStrategyPerformanceReport, ref IDynamicHelpViewer VisualizzatoreDynamicHelp, SingletonImagesManager MySingheltonImageManager)
            : base((MyNTreeNode)MyNode, MyStrategyPerformanceReport, (controller)VisualizzatoreDynamicHelp)
        {
            _MySuperGrid1 = ReportGrid.Create(this);
        }

        public override void ShowReport()
        {
            ReportGrid.Fill(_MySuperGrid1, ReportGrid.FigureHeaders, ReportGrid.Figures(MyStrategyPerformanceReport, "AtCursor_WinLoss_"));
        }
    }
}
