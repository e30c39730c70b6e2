using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataFeed;
using zalneBex;
using Evdalor.Resources;

namespace Evdalor
{
    /// <summary>
    /// The order members of the Evdalor feed that the files call and hold no body for: orders are
    /// prepared as pending SingleRealMarketOrder notifications and sent through the trading socket
    /// (SendPreparedOrder); multi-leg orders are not supported by this broker.
    /// </summary>
    public partial class Evdalor : IDataFeed
    {
        public bool PrepareOrder(OrderRequest Request, out SingleRealMarketOrder notification, out string Error)
        {
            notification = null;
            Error = string.Empty;
            if (Request == null)
            {
                Error = ErrorMessages.ERR10_Request_Null;
                return false;
            }
            if (Request.SymbolSelection == null || string.IsNullOrEmpty(Request.SymbolSelection.Symbol))
            {
                Error = ErrorMessages.ERR51_Symbol_Not_Found;
                return false;
            }
            if (Request.BrokerParameters == null || string.IsNullOrEmpty(Request.BrokerParameters.AccountString))
                Request.BrokerParameters = m_defaultAccount;
            notification = new SingleRealMarketOrder
            {
                ID = Request.ID,
                Request = Request,
                Symbol = Request.SymbolSelection,
                DataFeed = this,
                DataFeedName = DATAFEED_NAME,
                AccountString = Request.BrokerParameters?.AccountString,
                RequestDateTime = DateTime.Now,
                RequestSide = Request.Side,
                RequestQuantity = Request.Quantity,
                RequestPrice = Request.LimitPrice,
                RequestTrigger = Request.StopPrice,
            };
            RealMarketOrder.Notifications[notification.ID] = notification;
            return true;
        }

        public bool PrepareOrder(MultiLegOrderRequest Request, out SingleRealMarketOrder notification, out string Error)
        {
            notification = null;
            Error = ErrorMessages.ERR129_Multileg_Order_Not_Supported;
            return false;
        }

        public bool PlaceOrder(OrderRequest Request, out Guid OrderID, out string Error)
        {
            OrderID = Guid.Empty;
            if (!PrepareOrder(Request, out SingleRealMarketOrder order, out Error))
                return false;
            OrderID = order.ID;
            return SendPreparedOrder(Request, order.ID, out Error);
        }

        public bool PlaceOrder(MultiLegOrderRequest Request, out Guid OrderID, out string Error)
        {
            OrderID = Guid.Empty;
            Error = ErrorMessages.ERR129_Multileg_Order_Not_Supported;
            return false;
        }

        public bool PreviewOrder(OrderRequest Request, out string Error, bool DisplayMessages, ref List<string> Messages)
        {
            Error = Request == null ? ErrorMessages.ERR10_Request_Null : string.Empty;
            return Request != null;
        }

        public bool PreviewOrder(MultiLegOrderRequest Request, out string Error, bool DisplayMessages, ref List<string> Messages)
        {
            Error = ErrorMessages.ERR129_Multileg_Order_Not_Supported;
            return false;
        }

        public bool ModifyOrder(Guid PreviousOrderID, OrderRequest Request, out Guid OrderID, out string Error)
        {
            return INT_EditOrder(PreviousOrderID, Request, out OrderID, out Error);
        }

        public bool ModifyOrder(Guid PreviousOrderID, MultiLegOrderRequest Request, out Guid OrderID, out string Error)
        {
            OrderID = Guid.Empty;
            Error = ErrorMessages.ERR129_Multileg_Order_Not_Supported;
            return false;
        }

        public Guid ModifyOrderAsync(Guid PreviousOrderID, OrderRequest Request, OnModifyOrderCompleteDelegate OnComplete)
        {
            Task.Run(() =>
            {
                bool result = ModifyOrder(PreviousOrderID, Request, out Guid orderID, out string error);
                OnComplete?.Invoke(PreviousOrderID, result, orderID, error);
            });
            return PreviousOrderID;
        }

        /// <summary>Places both legs; each one is the other's sibling, so editing one resizes the pair.</summary>
        public bool PlaceTakeProfitStopLoss(OrderRequest tpRequest, OrderRequest slRequest, out Guid tpOrderID, out Guid slOrderID, out string Error)
        {
            tpOrderID = Guid.Empty;
            slOrderID = Guid.Empty;
            if (!PrepareOrder(tpRequest, out SingleRealMarketOrder tp, out Error) || !PrepareOrder(slRequest, out SingleRealMarketOrder sl, out Error))
                return false;
            tp.BracketOrderType = BracketOrderType.TakeProfit;
            sl.BracketOrderType = BracketOrderType.StopLoss;
            tp.Siblings.Add(sl);
            sl.Siblings.Add(tp);
            if (!SendPreparedOrder(tpRequest, tp.ID, out Error) || !SendPreparedOrder(slRequest, sl.ID, out Error))
                return false;
            tpOrderID = tp.ID;
            slOrderID = sl.ID;
            return true;
        }

        public bool PlaceTakeProfitStopLoss(MultiLegOrderRequest tpRequest, MultiLegOrderRequest slRequest, out Guid tpOrderID, out Guid slOrderID, out string Error)
        {
            tpOrderID = Guid.Empty;
            slOrderID = Guid.Empty;
            Error = ErrorMessages.ERR129_Multileg_Order_Not_Supported;
            return false;
        }

        public string GetOrderType(OrderRequest Request) => Request?.GenericOrderType?.ToString() ?? string.Empty;

        public string GetOrderType(MultiLegOrderRequest Request) => string.Empty;

        public string GetOrderType(Guid OrderID) => GetOrderType(GetSingleRealMarketOrderFromID(OrderID)?.Request);

        public MarginsItem GetMargins(OrderRequest Request) => null;

        public MarginsItem GetMargins(MultiLegOrderRequest Request) => null;

        public List<string> GetKIDs(OrderRequest Request) => new List<string>();

        public List<string> GetKIDs(MultiLegOrderRequest Request) => new List<string>();

        /// <summary>A positive quantity buys, a negative one sells; the order goes to the default account.</summary>
        public OrderRequest GetDefaultMarketOrder(SymbolSelection Selection, double Quantity)
        {
            return GetDefaultOrder(Selection, Quantity, 0d, 0d, OrderType.MARKET);
        }

        public OrderRequest GetDefaultOrder(SymbolSelection Selection, double Quantity, double LimitOrStopPrice, double currentPrice, OrderType OrderType)
        {
            if (Selection == null)
                return null;
            OrderRequest request = new OrderRequest
            {
                SymbolSelection = Selection,
                Side = Quantity < 0 ? Side.Sell : Side.Buy,
                Quantity = Math.Abs(Quantity),
                BrokerParameters = m_defaultAccount,
            };
            SetOrderPrice(request, currentPrice, OrderType == OrderType.MARKET ? currentPrice : LimitOrStopPrice, OrderType);
            return request;
        }

        public MultiLegOrderRequest GetDefaultMarketOrder(MultiLegSymbol Selection, double Quantity) => null;

        public MultiLegOrderRequest GetDefaultOrder(MultiLegSymbol Selection, double Quantity, double LimitPrice, double currentPrice, OrderType OrderType) => null;

        public ChartMarketOrderParameters GetChartMarketOrderParametersControl() => null;

        public ChartOrderParameters GetChartOrderParametersControl() => null;

        public StrategyOrderParameters GetStrategyOrderParametersControl() => null;

        public ctlBaseOrderManager GetOrderManagerControl() => null;

        public BookSettingsControl GetAdditionalDOMControl(SymbolSelection symbol) => null;

        public BookSettingsControl GetAdditionalDOMControl(MultiLegSymbol symbol) => null;

        public SingleRealMarketOrder GetSingleRealMarketOrderFromID(Guid OrderID) => RealMarketOrder.GetByID(OrderID) as SingleRealMarketOrder;

        public List<SingleRealMarketOrder> GetPendingOrders(MultiLegSymbol Selection) => new List<SingleRealMarketOrder>();

        public bool EditOrder(Guid PreviousOrderID, Action<bool, MultiLegOrderRequest, Guid, string> OnComplete, UserControl parentControl, Rectangle parentPosition)
        {
            OnComplete?.Invoke(false, null, Guid.Empty, ErrorMessages.ERR129_Multileg_Order_Not_Supported);
            return false;
        }
    }
}
