namespace galdaLio.Strategies
{
    // The member its one caller (053 ctlIxroLioPortfolio.CreateWatchlist, which leaves such
    // strategies out of the watchlist) reads; no file holds it. It is not part of the saved settings.
    public partial class StrategySettings
    {
        /// <summary>
        /// True when the strategy's positions are entered by hand rather than loaded from the broker.
        /// </summary>
        public bool LoadPositionManually { get; set; }
    }
}
