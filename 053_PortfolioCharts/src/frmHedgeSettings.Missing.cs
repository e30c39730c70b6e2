using System.Drawing;
using System.Windows.Forms;
using galdaLio.Portfolio;

namespace IxroLio.Portfolio.Resources.Forms
{
    // The income-call colour CashFlowChartPanel.Styling colours its series with,
    // the bottom background colour ChartPartControl2.HedgeSettings gives its exposition panel and chart (the top one goes to the chart panel),
    // the update PortfolioAnalysisControl.Surface runs every 100 points, the grid text GridPartControl.ControlBuilding sets and the file-name
    // cleaning PortfolioGridControl2.StrategyOpening runs on its base name; no file holds them.
    internal partial class frmHedgeSettings
    {
        internal static Color GetIncomeCallColor<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewCashFlowSettings => settings.IncomeCallColor;
        internal static Color GetBackgroundBottomColor<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewHedgeHistoryDataSettings => settings.BackgroundBottomColor;
        internal static void UpdateControl<T0>(T0 control, int key1, int key2) where T0 : Control => control.Update();
        internal static void ApplyGridText<T0, T1>(T0 control, T1 text, char key1, int key2) where T0 : Control where T1 : class => control.Text = text as string;
        internal static string CleanName<T0>(T0 name, int key1, int key2) where T0 : class => string.Concat(((string)(object)name).Split(System.IO.Path.GetInvalidFileNameChars()));
    }
}
