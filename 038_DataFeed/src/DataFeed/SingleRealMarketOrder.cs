using System.Collections.Generic;
using System.Linq;

namespace DataFeed
{
    /// <summary>
    /// A single-instrument order as the data feeds report it (ComboRealMarketOrder holds several legs).
    /// Its members are written from their callers.
    /// </summary>
    public partial class SingleRealMarketOrder : RealMarketOrder
    {
        public virtual OrderRequest Request { get; set; }
        public virtual SymbolSelection Symbol { get; set; }
        public virtual string OrderID { get; set; }
        public virtual string OrderId { get { return OrderID; } set { OrderID = value; } }
        public virtual IDataFeed DataFeed { get; set; }
        public virtual string AccountString { get; set; }
        public virtual string DataFeedName { get; set; }
        public virtual string DataFeedSymbol { get; set; }
        public virtual string SymbolName { get; set; }
        /// <summary>The account parameters the order was placed with.</summary>
        public virtual BrokerOrderParameters BrokerParameters { get; set; }

        /// <summary>The order placed for the given request, or null.</summary>
        public static RealMarketOrder GetByOrderRequest(OrderRequest request)
        {
            return m_notifications.Values.OfType<SingleRealMarketOrder>().FirstOrDefault(o => o.Request == request);
        }

        /// <summary>
        /// Links a prepared replacement to the order it edits, before the old one is cancelled: the new
        /// order takes over the feed, parent, children, siblings, OCO links, bracket role and strategy, so
        /// cancelling the old order no longer cancels its children. False when an order is missing.
        /// </summary>
        public static bool EditOrder(IDataFeed feed, SingleRealMarketOrder order, SingleRealMarketOrder newOrder)
        {
            if (feed == null || order == null || newOrder == null)
                return false;
            newOrder.DataFeed = feed;
            if (order.ParentOrder != null)
                newOrder.SetParentOrder(order.ParentOrder);
            foreach (RealMarketOrder child in order.Childs.ToList())
                child.SetParentOrder(newOrder);
            order.Childs.Clear();
            foreach (RealMarketOrder sibling in order.Siblings)
            {
                sibling.Siblings.Remove(order);
                sibling.Siblings.Add(newOrder);
                newOrder.Siblings.Add(sibling);
            }
            foreach (var oco in order.OcoIDs)
                newOrder.OcoIDs[oco.Key] = oco.Value;
            newOrder.BracketOrderType = order.BracketOrderType;
            newOrder.StrategyName = order.StrategyName;
            return true;
        }

        /// <summary>The pending orders of a symbol.</summary>
        public static List<SingleRealMarketOrder> GetPendingOrdersForSymbol(SymbolSelection symbol)
        {
            return m_notifications.Values.OfType<SingleRealMarketOrder>().Where(o => o.IsPending && o.Symbol != null && o.Symbol.Equals(symbol)).ToList();
        }
    }
}
