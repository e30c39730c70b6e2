using System.Collections.Concurrent;

namespace DataFeed.ChartSources
{
    // Fields the pieces of these chart sources read and set; the piece that declared them is not in the tree.
    public partial class SingleAsset
    {
        protected internal SymbolSelection Symbols { get; set; }
    }

    public partial class CompositeAsset
    {
        internal readonly ConcurrentDictionary<ComboRealMarketOrder, int> OrderLegCounts = new ConcurrentDictionary<ComboRealMarketOrder, int>();

        private System.Threading.Timer RefreshTimer;
    }
}
