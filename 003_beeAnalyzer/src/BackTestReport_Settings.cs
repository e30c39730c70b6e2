using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace beeAnalyzer
{
    // Not in the source: written from its callers (the report tree builds it on a signal node with the
    // backtest's report; beeAnalyzerUI.ApriUnReportSpecifico docks it and calls ShowReport).
    // Shows the backtest's settings (symbol, compression, dates, capital, costs), one row a setting.
    public partial class BackTestReport_Settings : BackTestReportBase
    {
        internal MySuperGrid _MySuperGrid1;

        public BackTestReport_Settings(NTreeNode MyNode, StrategyPerformanceReport MyStrategyPerformanceReport, ref IDynamicHelpViewer VisualizzatoreDynamicHelp, SingletonImagesManager MySingheltonImageManager)
            : base((MyNTreeNode)MyNode, MyStrategyPerformanceReport, (controller)VisualizzatoreDynamicHelp)
        {
            _MySuperGrid1 = ReportGrid.Create(this);
        }

        public override void ShowReport()
        {
            ReportGrid.Fill(_MySuperGrid1, ReportGrid.FigureHeaders, ReportGrid.Figures(MyStrategyPerformanceReport, "Settings"));
        }

        // Obfuscation proxies and holders its callers name (the trailing keys are ignored).
        internal static string ႥႣ<T>(ref double value, T format, char key1, char key2) where T : class
        {
            return value.ToString((string)(object)format);
        }

        internal static object GetTag<T>(T element, char key1, int key2) where T : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            return element.Tag;
        }

        // The controls of BackTestReport_Time that its designer keeps here.
        internal class i
        {
            internal DevComponents.DotNetBar.PanelEx SuperTooltipPanel;
        }
    }
}
