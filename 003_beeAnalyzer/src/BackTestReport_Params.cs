using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace beeAnalyzer
{
    // Not in the source: written from its callers (the report tree builds it on a signal node with the
    // backtest's report; beeAnalyzerUI.ApriUnReportSpecifico docks it and calls ShowReport).
    // Shows the strategy's parameters the backtest ran with, one row a parameter.
    public partial class BackTestReport_Params : BackTestReportBase
    {
        internal MySuperGrid _MySuperGrid1;

        public BackTestReport_Params(NTreeNode MyNode, StrategyPerformanceReport MyStrategyPerformanceReport, ref IDynamicHelpViewer VisualizzatoreDynamicHelp, SingletonImagesManager MySingheltonImageManager)
            : base((MyNTreeNode)MyNode, MyStrategyPerformanceReport, (controller)VisualizzatoreDynamicHelp)
        {
            _MySuperGrid1 = ReportGrid.Create(this);
        }

        public override void ShowReport()
        {
            ReportGrid.Fill(_MySuperGrid1, new string[2],
                MyStrategyPerformanceReport.Settings_ParamsList.Select((p) => new object[] { p.Name, p.ValueObj }));
        }
    }
}
