using Nevron.Chart.WinForm;

namespace PortfolioCharts
{
    // The chart control's auto refresh setter SimulationAnalysisView's designer
    // calls and the portfolio's bonds delta ratio switch SimulationAnalysisView.RunContext and AnalysisChartControl.AnalysisWorker read, which no file holds.
    internal sealed partial class HistoryMeshDialog
    {
        internal static void SetAutoRefresh<T0>(T0 chart, bool value, int key1, int key2) where T0 : NChartControl => chart.AutoRefresh = value;

        internal static bool ShouldUseBondsDelta<T0>(T0 portfolio, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioData => portfolio.UseBondsDeltaRatio;
    }
}
