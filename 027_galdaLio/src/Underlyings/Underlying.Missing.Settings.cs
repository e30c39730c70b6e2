using DataFeed;

namespace galdaLio.Underlyings
{
    // The member its one caller (053 ctlIxroLioPortfolio.CreateWatchlist, which builds a
    // watchlist from each strategy's underlying) reads; no file holds Underlying.Settings. It is not saved.
    public partial class Underlying
    {
        private readonly UnderlyingSettings underlyingSettings = new UnderlyingSettings();

        public UnderlyingSettings Settings => underlyingSettings;
    }

    public class UnderlyingSettings
    {
        /// <summary>
        /// The symbol whose sub-symbols go into the watchlist made from this underlying; null leaves it out.
        /// </summary>
        public SymbolSelection WatchlistSelectionForSubSymbols { get; set; }
    }
}
