using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using fenviLin;
using Nevron.UI.WinForm.Controls;

namespace beeAnalyzer
{
    // Not in the source: written from its callers (the report tree builds it on the aggregate's comparison node
    // with every backtest of the aggregate and their report nodes; beeAnalyzerUI.ApriUnReportSpecifico docks it
    // and calls ShowReport). Compares the backtests side by side, one row a backtest, each summed up by the
    // report the analyzer makes of it (Tools.CreateStrategyPerformanceReport).
    public partial class BackTestReport_AGGREGATE_Comparision : BackTestReportBase_Aggregate
    {
        internal MySuperGrid _MySuperGrid1;
        private readonly List<BackTestResults> _Results;
        private readonly Dictionary<BackTestResults, MyNTreeNode> _ListaNodiDeireport;

        public BackTestReport_AGGREGATE_Comparision(beeAnalyzerUI AnalyzerUI, Bar barraDeiDocumentiCheContieneIReport, NTreeNode MyNode, AggregatePerfomanceReport MyAggregatePerfomanceReport, List<BackTestResults> results_NonEspansi, ref IDynamicHelpViewer VisualizzatoreDynamicHelp, SingletonImagesManager MySingheltonImageManager, Lingua Lingua, MyNTreeNode AggreateSummaryNode, Dictionary<BackTestResults, MyNTreeNode> ListaNodiDeireport)
            : base((MyNTreeNode)MyNode, (controller)VisualizzatoreDynamicHelp)
        {
            MyStrategyAggregatePerformanceReport = MyAggregatePerfomanceReport;
            _Results = results_NonEspansi;
            _ListaNodiDeireport = ListaNodiDeireport;
            _MySuperGrid1 = ReportGrid.Create(this);
        }

        public override void ShowReport()
        {
            ReportGrid.Fill(_MySuperGrid1, new string[6],
                _Results.Select((r, i) =>
                {
                    StrategyPerformanceReport report = Tools.CreateStrategyPerformanceReport(r);
                    MyNTreeNode node;
                    string name = _ListaNodiDeireport != null && _ListaNodiDeireport.TryGetValue(r, out node) ? node.Text : (i + 1).ToString();
                    return new object[] { name, report.AtCursorIndex_Summary_AllTrades_TotalNetProfit, report.AtCursorIndex_Summary_AllTrades_ToltaNumOfTrades,
                        report.AtCursorIndex_Summary_AllTrades_PercentProfitable, report.AtCursorIndex_Summary_AllTrades_ProfiFactor, report.AtCursorIndex_Summary_AllTrades_MaxIntradayDrowDown };
                }));
        }
    }
}
