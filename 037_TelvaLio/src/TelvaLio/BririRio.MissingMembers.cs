using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using zalneBex;

namespace TelvaLio
{
    /// <summary>
    /// IDataFeed members that no piece of BririRio holds: multi-leg trading is not supported here
    /// (as in BririRio.17.cs), and the broker has no futures chain.
    /// </summary>
    public partial class BririRio
    {
        public IList<SymbolSelection> GetFuturesChain(SymbolSelection selection, bool ignoreCache = false)
        {
            return null;
        }

        public Logger GetLoggerInstance()
        {
            return Logger.DFRalvezo;
        }

        public bool EditOrder(Guid PreviousOrderID, Action<bool, MultiLegOrderRequest, Guid, string> OnComplete)
        {
            return false;
        }

        public bool EditOrder(Guid PreviousOrderID, Action<bool, MultiLegOrderRequest, Guid, string> OnComplete, UserControl parentControl, Rectangle parentPosition)
        {
            return false;
        }

        public bool PlaceTakeProfitStopLoss(MultiLegOrderRequest tpRequest, MultiLegOrderRequest slRequest, out Guid tpOrderID, out Guid slOrderID, out string Error)
        {
            tpOrderID = Guid.Empty;
            slOrderID = Guid.Empty;
            Error = string.Empty;
            return false;
        }

        public MarginsItem GetMargins(MultiLegOrderRequest Request)
        {
            return null;
        }

        public MultiLegOrderRequest GetDefaultMarketOrder(MultiLegSymbol Selection, double Quantity)
        {
            return null;
        }

        public MultiLegOrderRequest GetDefaultOrder(MultiLegSymbol Selection, double Quantity, double LimitPrice, double currentPrice, OrderType OrderType)
        {
            return null;
        }

        public double RoundTick(MultiLegSymbol Selection, double Price)
        {
            return Price;
        }

        public double GetMinTick(MultiLegSymbol Selection, double Price)
        {
            return 0.0;
        }

        public BookSettingsControl GetAdditionalDOMControl(MultiLegSymbol symbol)
        {
            return null;
        }

        public List<string> GetKIDs(MultiLegOrderRequest Request)
        {
            return null;
        }

        public OpenPosition GetOpenPositionByMultiLegSymbol(MultiLegSymbol Selection)
        {
            return null;
        }

        public Guid GetOpenPositionByMultiLegSymbolAsync(MultiLegSymbol Selection, OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted)
        {
            Guid requestId = Guid.NewGuid();
            onCompleted?.Invoke(this, requestId, null);
            return requestId;
        }

        public List<SingleRealMarketOrder> GetPendingOrders(MultiLegSymbol symbol)
        {
            return new List<SingleRealMarketOrder>();
        }

        public bool IsValidSymbol(MultiLegSymbol Selection)
        {
            return false;
        }
    }
}
