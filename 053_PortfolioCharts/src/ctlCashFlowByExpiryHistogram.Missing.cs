using System;
using galdaLio.Analysis;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace IxroLio.Portfolio.Resources.Controls
{
    // AnalysisChartControl.AnalysisPoints's read-only column switch and decoder-key
    // type, CashFlowChartPanel(.6/.9)'s transparency and dividend amount, the strategy exclusion ChartDashboardControl.Labels
    // and SeriesPartControl.Recalculation test, PortfolioAnalysisControl.Surface's input kind and PortfolioChartControl2.CalculationWorker's date test, which
    // no file holds; CashFlowChartPanel's hidden subtitle text is a resource not in the source (empty).
    internal static partial class ctlCashFlowByExpiryHistogram
    {
        internal sealed class StringKeys { }
        internal static void SetColumnOption(DevComponents.DotNetBar.SuperGrid.GridColumn column, bool value, char key1, int key2) => column.ReadOnly = value;
        internal static int GetCashflowTransparency<T0>(T0 settings, int key1, char key2) where T0 : PortfolioViewCashFlowSettings => settings.IncomeTransparency;
        internal static double GetAmount<T0>(T0 dividend, char key1, int key2) where T0 : renlaVel.DividendEntry => dividend.DividendAmount;
        internal static bool IsExcluded(PortfolioData portfolio, StrategyContext strategy, int key1, int key2) => portfolio.IsStrategyDisabled(strategy);
        internal static bool IsStrategyExcluded<T0, T1>(T0 portfolio, T1 strategy, int key1, int key2) where T0 : PortfolioData where T1 : StrategyContext => portfolio.IsStrategyDisabled(strategy);
        internal static InputParameterType GetInputType<T0>(T0 input, char key1, int key2) where T0 : OptionEvaluatorInput => input.InputParameter;
        internal static string GetSubtitleText() => string.Empty;
        internal static bool AreDatesDifferent(DateTime first, DateTime second, int key1, char key2) => first != second;
    }
}
