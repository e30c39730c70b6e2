using System.Windows.Forms;
using fenviLin.TradingObjects;
using Nevron.UI.WinForm.Controls;

namespace beeAnalyzer
{
    // Not in the source: written from its callers (the report tree builds it on a signal node with the
    // backtest's report; beeAnalyzerUI.ApriUnReportSpecifico docks it and calls ShowReport).
    // Shows the report's weekly analysis, one row a period.
    public partial class BackTestReport_Weekly : BackTestReportBase
    {
        internal MySuperGrid _MySuperGrid1;

        public BackTestReport_Weekly(NTreeNode MyNode, StrategyPerformanceReport MyStrategyPerformanceReport, ref IDynamicHelpViewer VisualizzatoreDynamicHelp, SingletonImagesManager MySingheltonImageManager)
            : base((MyNTreeNode)MyNode, MyStrategyPerformanceReport, (controller)VisualizzatoreDynamicHelp)
        {
            _MySuperGrid1 = ReportGrid.Create(this);
        }

        public override void ShowReport()
        {
            ReportGrid.FillPeriods(_MySuperGrid1, MyStrategyPerformanceReport._Weekly_Lazy_WeeklyAnalysisMarketToMarket.Value,
                (p) => new object[] { p.Period, p.NetProfit, p.PercGain, p.ProfictFactor, p.NumTrades, p.PercProfitable });
        }

        // Obfuscation proxies its callers name (the trailing keys are ignored): whether a value is Nothing, and
        // the Visual Basic error state set on a caught exception.
        internal static bool ႨႳ<T>(T value, int key1, char key2)
        {
            return value == null;
        }

        internal static void SetProjectError<T>(T ex, char key1, int key2) where T : System.Exception
        {
            Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
        }

        internal static void SetLineColor<T>(T grid, System.Drawing.Color color, char key1, char key2) where T : System.Windows.Forms.DataVisualization.Charting.Grid
        {
            grid.LineColor = color;
        }
    }
}
