namespace calneVo
{
    /// <summary>
    /// Selects how the backtest trails a stop; TrailingHighLow is 0, the default.
    /// </summary>
    public enum BacktestTrailingMode
    {
        TrailingHighLow,
        TrailingNormalDistribution,
        TrailingUniformDistribution
    }
}
