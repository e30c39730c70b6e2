using System.Collections.Generic;
using System.Linq;

namespace DataFeed
{
    /// <summary>
    /// A single-instrument order as the data feeds report it (ComboRealMarketOrder holds several legs).
    /// Its members are written from their callers.
    /// </summary>
    public class SingleRealMarketOrder : RealMarketOrder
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

        /// <summary>The order placed for the given request, or null.</summary>
        public static RealMarketOrder GetByOrderRequest(OrderRequest request)
        {
            return m_notifications.Values.OfType<SingleRealMarketOrder>().FirstOrDefault(o => o.Request == request);
        }

        /// <summary>The pending orders of a symbol.</summary>
        public static List<SingleRealMarketOrder> GetPendingOrdersForSymbol(SymbolSelection symbol)
        {
            return m_notifications.Values.OfType<SingleRealMarketOrder>().Where(o => o.IsPending && o.Symbol != null && o.Symbol.Equals(symbol)).ToList();
        }
    }
}
