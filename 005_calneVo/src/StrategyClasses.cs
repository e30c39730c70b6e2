namespace calneVo
{
    public enum StrategyPyramidingMode
    {
        NoPyramiding,
        Pyramiding
    }

    /// <summary>
    /// EveryTick is 0 and so the default; OnNewBar acts once per new bar.
    /// </summary>
    public enum StrategyExecMode
    {
        EveryTick,
        OnNewBar,
        // named by 009's chart control and strategy runner (run the strategy to the end of the bars)
        Backtest,
        // named by 008's chart control (a strategy that places its own orders); no settings page of this version sets it
        Automatic,
        // named by 008's strategy engine (OrderSignalHandler.GetTitleText: the report is built as standalone); no settings page of this version sets it
        Standalone
    }
}
