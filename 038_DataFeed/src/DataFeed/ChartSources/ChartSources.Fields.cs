using System.Collections.Concurrent;

namespace DataFeed.ChartSources
{
    // Fields the pieces of these chart sources read and set; the piece that declared them is not in the tree.
    public partial class SingleAsset
    {
        protected internal SymbolSelection Symbols { get; set; }

        private readonly calneVo.ThreadSafeBool threadSafeFlag = new calneVo.ThreadSafeBool(false);
    }

    public partial class CompositeAsset
    {
        internal ConcurrentDictionary<ComboRealMarketOrder, int> OrderLegCounts = new ConcurrentDictionary<ComboRealMarketOrder, int>();

        private System.Threading.Timer RefreshTimer;
    }
}

namespace DataFeed.ChartSources
{
    public partial class CompositeAsset
    {
        /// <summary>The time without its seconds and milliseconds.</summary>
        private static System.DateTime RemoveSeconds(System.DateTime time) => time.AddTicks(-(time.Ticks % System.TimeSpan.TicksPerMinute));
    }
}

namespace DataFeed.ChartSources
{
    public partial class CompositeAsset
    {
        // The composite's orders pass their fills and status changes on to the chart's listeners.
        private void Events_OnFilled(object sender, RealMarketOrder order) => FireOnOrderStatusNotification(null, order);

        private void Common_OnOrderStatusChanged(RealMarketOrderEvents sender, RealMarketOrder order, OrderStatus status) => FireOnOrderStatusNotification(null, order);
    }
}
