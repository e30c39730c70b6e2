using System.Windows.Forms;
using fenviLin;
using Nevron.UI.WinForm.Controls;

namespace beeAnalyzer
{
    // Not in the source: written from its callers (the report tree builds it on an aggregate node with the
    // aggregate report; beeAnalyzerUI.ApriUnReportSpecifico docks it and calls ShowReport).
    // Shows the aggregate's daily analysis, one row a day.
    public partial class BackTestReport_AGGREGATE_Daily : BackTestReportBase_Aggregate
    {
        internal MySuperGrid _MySuperGrid1;

        public BackTestReport_AGGREGATE_Daily(NTreeNode MyNode, AggregatePerfomanceReport MyAggregatePerfomanceReport, ref IDynamicHelpViewer VisualizzatoreDynamicHelp, SingletonImagesManager MySingheltonImageManager)
            : base((MyNTreeNode)MyNode, (controller)VisualizzatoreDynamicHelp)
        {
            MyStrategyAggregatePerformanceReport = MyAggregatePerfomanceReport;
            _MySuperGrid1 = ReportGrid.Create(this);
        }

        public override AggregatePerfomanceReport GetAggregatePerfomanceReport()
        {
            return MyStrategyAggregatePerformanceReport;
        }

        public override void ShowReport()
        {
            ReportGrid.FillPeriods(_MySuperGrid1, MyStrategyAggregatePerformanceReport._Lazy_Liste_DayliAnalysi.Value,
                (p) => new object[] { p.Period, p.NetProfit, p.PercGain, p.ProfictFactor, p.NumTrades, p.PercProfitable });
        }

        // Obfuscation proxy its callers name (the keys are ignored): clears the Visual Basic error state.
        internal static void ClearProjectError(int key1, int key2)
        {
            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
        }

        internal static bool GetChecked<T>(T button, int key1, int key2) where T : DevComponents.DotNetBar.ButtonItem
        {
            return button.Checked;
        }

        // its one caller (the weekly report's designer) passes the panel first, then its tab
        internal static void SetTabItem<T0, T1>(T1 panel, T0 tab, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperTabItem where T1 : DevComponents.DotNetBar.SuperTabControlPanel
        {
            panel.TabItem = tab;
        }

        internal static string ႰႷ<T>(ref System.DateTime date, T format, int key1, int key2) where T : class
        {
            return date.ToString((string)(object)format);
        }
    }
}
