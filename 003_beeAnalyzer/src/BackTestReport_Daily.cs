using System.Windows.Forms;
using fenviLin.TradingObjects;
using Nevron.UI.WinForm.Controls;

namespace beeAnalyzer
{
    // Not in the source: written from its callers (the report tree builds it on a signal node with the
    // backtest's report; beeAnalyzerUI.ApriUnReportSpecifico docks it and calls ShowReport).
    // Shows the report's daily analysis, one row a period.
    public partial class BackTestReport_Daily : BackTestReportBase
    {
        internal MySuperGrid _MySuperGrid1;

        public BackTestReport_Daily(NTreeNode MyNode, StrategyPerformanceReport MyStrategyPerformanceReport, ref IDynamicHelpViewer VisualizzatoreDynamicHelp, SingletonImagesManager MySingheltonImageManager)
            : base((MyNTreeNode)MyNode, MyStrategyPerformanceReport, (controller)VisualizzatoreDynamicHelp)
        {
            _MySuperGrid1 = ReportGrid.Create(this);
        }

        public override void ShowReport()
        {
            ReportGrid.FillPeriods(_MySuperGrid1, MyStrategyPerformanceReport._Daily_Lazy_Liste_DayliAnalysi.Value,
                (p) => new object[] { p.Period, p.NetProfit, p.PercGain, p.ProfictFactor, p.NumTrades, p.PercProfitable });
        }

        // Obfuscation proxies and holders its callers name (the trailing keys are ignored). ႭႨ reads the part's
        // string table, which is not in the source, so it gives no text.
        internal static string ႭႨ(int key1, int key2, object key3)
        {
            return "";
        }

        internal static string Concat<T0, T1>(T0 text1, T1 text2, int key1, int key2)
        {
            return string.Concat(text1, text2);
        }

        internal static DevComponents.DotNetBar.SubItemsCollection GetSubItems<T>(T item, int key1, int key2) where T : DevComponents.DotNetBar.BaseItem
        {
            return item.SubItems;
        }

        // The designer components of BackTestReport_AGGREGATE_Monthly.
        internal struct DesignerComponents
        {
            internal System.ComponentModel.IContainer Components;
        }
    }
}
