namespace galdaLio.Strategies
{
    public partial class StrategySettings
    {
        /// <summary>
        /// Whether the strategy's Monte Carlo takes its width from the underlying's historical volatility (053's
        /// PortfolioForm copies the portfolio's Monte Carlo settings only onto such strategies). No file held the
        /// member: the one Monte Carlo in the tree (StrategyContext.RunMontecarloPayoff) always scales the underlying's
        /// historical deviation, so every strategy's does.
        /// </summary>
        public bool UsesHistoricalVolatilityMontecarlo => true;
    }
}
