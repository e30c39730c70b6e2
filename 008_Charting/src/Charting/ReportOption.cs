namespace Charting
{
    /// <summary>
    /// Which report BacktestChartPanel.ShowReportDialog opens: the full strategy report or the
    /// backtest one (the type was not in the source; written from its uses).
    /// </summary>
    internal enum ReportOption
    {
        Full,
        Backtest
    }
}
