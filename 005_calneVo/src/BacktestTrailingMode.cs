namespace calneVo
{
    /// <summary>
    /// Selects how the backtest trails a stop; TrailingHighLow is 0, the default.
    /// </summary>
    public enum BacktestTrailingMode
    {
        TrailingHighLow,
        TrailingNormalDistribution,
        TrailingUniformDistribution,
        // The modes 022's ResultAnalyzer (another version's file) selects with its
        // trailing buttons and passes on in OptimizationRowSelectionArgs / NotifyResult.
        None,
        Trailing,
        BreakEven
    }
}
