using System.Windows.Forms;
using fenviLin.TradingObjects;
using Nevron.UI.WinForm.Controls;

namespace beeAnalyzer
{
    // Not in the source: written from its callers (the report tree builds it on a signal node with the
    // backtest's report; beeAnalyzerUI.ApriUnReportSpecifico docks it and calls ShowReport).
    // Shows the report's annual analysis, one row a period.
    public partial class BackTestReport_Annual : BackTestReportBase
    {
        internal MySuperGrid _MySuperGrid1;

        public BackTestReport_Annual(NTreeNode MyNode, StrategyPerformanceReport MyStrategyPerformanceReport, ref IDynamicHelpViewer VisualizzatoreDynamicHelp, SingletonImagesManager MySingheltonImageManager)
            : base((MyNTreeNode)MyNode, MyStrategyPerformanceReport, (controller)VisualizzatoreDynamicHelp)
        {
            _MySuperGrid1 = ReportGrid.Create(this);
        }

        public override void ShowReport()
        {
            ReportGrid.FillPeriods(_MySuperGrid1, MyStrategyPerformanceReport._Annual_Lazy_AnnualTradingSummary_AnnualAnalysisMarketToMarket.Value,
                (p) => new object[] { p.Period, p.NetProfit, p.PercGain, p.ProfictFactor, p.NumTrades, p.PercProfitable });
        }

        // Obfuscation proxy its callers name (the trailing keys are ignored).
        internal static bool GetValue<T>(T item, char key1, int key2) where T : DevComponents.DotNetBar.SwitchButtonItem
        {
            return item.Value;
        }
    }
}
