using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace beeAnalyzer
{
    // Not in the source: written from its callers (the report tree builds it on a signal node with the
    // backtest's report; beeAnalyzerUI.ApriUnReportSpecifico docks it and calls ShowReport).
    // Shows the report's strategy and trade analysis figures at the report's cursor (the run point selected), one row a figure.
    public partial class BackTestReport_Analysis : BackTestReportBase
    {
        internal MySuperGrid _MySuperGrid1;

        public BackTestReport_Analysis(NTreeNode MyNode, StrategyPerformanceReport MyStrategyPerformanceReport, controller UIController, SingletonImagesManager MySingheltonImageManager)
            : base((MyNTreeNode)MyNode, MyStrategyPerformanceReport, UIController)
        {
            _MySuperGrid1 = ReportGrid.Create(this);
        }

        public override void ShowReport()
        {
            ReportGrid.Fill(_MySuperGrid1, ReportGrid.FigureHeaders, ReportGrid.Figures(MyStrategyPerformanceReport, "AtCursorIndex_Analysis_"));
        }

        // Obfuscation proxies its callers name (the trailing keys are ignored).
        internal static void ႣႥ<T0, T1>(T0 control, T1 handler, int key1, int key2) where T0 : Control where T1 : class
        {
            control.MouseMove += (MouseEventHandler)(object)handler;
        }

        internal static void SetBackImageAlignment<T>(T area, System.Windows.Forms.DataVisualization.Charting.ChartImageAlignmentStyle value, int key1, int key2) where T : System.Windows.Forms.DataVisualization.Charting.ChartArea
        {
            area.BackImageAlignment = value;
        }

        internal static DevComponents.DotNetBar.ElementStyle GetBackgroundStyle<T>(T control, char key1, char key2) where T : DevComponents.DotNetBar.Controls.ControlWithBackgroundStyle
        {
            return control.BackgroundStyle;
        }

        internal static void SetColor<T>(T element, System.Drawing.Color color, int key1, char key2) where T : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            element.Color = color;
        }
    }
}
