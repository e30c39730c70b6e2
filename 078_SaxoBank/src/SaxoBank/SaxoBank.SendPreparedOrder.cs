/*
 * Validates a prepared order, turns it into a Saxo place-order request body, POSTs it through
 * restClient and records the broker's answer on the matching SingleRealMarketOrder. Any check that
 * fails before the request is built returns false with a localized Error. Once the request phase
 * starts, isInitialized is cleared and a finally block sets it back and asks connection to drain
 * activity orders. Every failure after the HTTP call marks the order NoExec, stores the reason and
 * notifies orderStatusHandler. On success the order is keyed in orders by the broker OrderID,
 * filled with the request values, announced to the handler and then its smart-move and bracket
 * logic is started.
 */
using SaxoBank.Resources.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using System;
using System.Collections.Concurrent;
using Newtonsoft.Json;
using RestSharp;
using System.Security;
using System.Net;
using App.Streaming;

namespace SaxoBank
{
    public partial class SaxoBank: IDataFeed
    {
        public bool SendPreparedOrder(OrderRequest Request, Guid OrderID, out string Error)
        {
            Error = String.Empty;
            if (restClient == null)
            {
                Error = Resources.SaxoBank.LocalizedText19();
                Logger.DFSaxo.ErrorFormat(Resources.SaxoBank.SaxoBank_ClosePositions_ErrorFormatTrace, Error);
                return false;
            }

            if (Request == null)
            {
                Error = Resources.SaxoBank.LocalizedText35();
                Logger.DFSaxo.ErrorFormat(Resources.SaxoBank.SaxoBank_ClosePositions_ErrorFormatTrace, Error);
                return false;
            }

            // The cast yields null both when no order has this ID and when the stored order is not
            // a SingleRealMarketOrder; either case is rejected below.
            SingleRealMarketOrder aRealMarketOrder = RealMarketOrder.GetByID(OrderID) as SingleRealMarketOrder;

            if (aRealMarketOrder == null)
            {
                Error = Resources.SaxoBank.LocalizedText18();
                Logger.DFSaxo.ErrorFormat(Resources.SaxoBank.SaxoBank_ClosePositions_ErrorFormatTrace, Error);
                return false;
            }

            // When this check returns true the order is refused at once, marked NoExec with the
            // paper-trading message, and no request is sent.
            if (AuthFlow.CheckPermission())
            {
                Error = Resources.SaxoBank.GetPaperTradingMessage();
                Logger.DFSaxo.Error(Error);
                aRealMarketOrder.RejectedReason = Error;
                aRealMarketOrder.Status = DataFeed.OrderStatus.NoExec;
                return false;
            }

            // An order without a symbol takes the request's SymbolSelection, and this is written
            // back onto the order, so it persists even if a later check fails.
            if (aRealMarketOrder.Symbol == null)
                aRealMarketOrder.Symbol = Request.SymbolSelection;

            if (aRealMarketOrder.Symbol == null || String.IsNullOrEmpty(aRealMarketOrder.Symbol.LocalSymbol))
            {
                Error = Resources.SaxoBank.LocalizedText30();
                Logger.DFSaxo.ErrorFormat(Resources.SaxoBank.SaxoBank_ClosePositions_ErrorFormatTrace, Error);
                return false;
            }

            AssetType? aAssetType = ComboBoxHelper.GetSaxoAssetType(aRealMarketOrder.Symbol.SecurityType);
            if (aAssetType == null)
            {
                Error = Resources.SaxoBank.LocalizedText30();
                Logger.DFSaxo.ErrorFormat(Resources.SaxoBank.SaxoBank_ClosePositions_ErrorFormatTrace, Error);
                return false;
            }

            long aUIC;
            // LocalSymbol must parse as a long because it is sent as the instrument UIC; a symbol
            // such as "AAPL" fails here with the same message as a missing symbol or an unmapped
            // security type.
            if (!long.TryParse(aRealMarketOrder.Symbol.LocalSymbol, out aUIC))
            {
                Error = Resources.SaxoBank.LocalizedText30();
                Logger.DFSaxo.ErrorFormat(Resources.SaxoBank.SaxoBank_ClosePositions_ErrorFormatTrace, Error);
                return false;
            }

            string aStringAccountKey = GetAccount(aRealMarketOrder);
            if (String.IsNullOrEmpty(aStringAccountKey))
            { 
                Error = Resources.SaxoBank.LocalizedText23();
                Logger.DFSaxo.ErrorFormat(Resources.SaxoBank.SaxoBank_ClosePositions_ErrorFormatTrace, Error, OrderID.ToString());
                
                return false;
            }

            // Early returns above leave this flag alone; from here on, the finally block restores
            // it on every path, including exceptions.
            isInitialized.Value = false;
            try
            {
                // Amount is always positive and direction comes from BuySell: BuyToCover maps to
                // Buy, and every side other than Buy or BuyToCover maps to Sell. The order starts
                // as Market and ToOpen, and the steps below may change that.
                var aRequest = new PlaceOrderRequestBody()
                    {
                        AccountKey = aStringAccountKey,
                        Amount = (decimal)Math.Abs(Request.Quantity),
                        AmountType = OrderAmountType.Quantity,
                        AssetType = aAssetType.Value,
                        BuySell = (Request.Side == Side.Buy || Request.Side == Side.BuyToCover) ? BuySell.Buy : BuySell.Sell,
                        ManualOrder = Request.IsManualOrder,
                        OrderType = PlaceableOrderType.Market,
                        UIC = aUIC,
                        ToOpenClose = ToOpenClose.ToOpen
                    };

                object aPosition = GetOpenPositionBySymbol(Request.SymbolSelection);

                // With an open position on the symbol, an opposing order closes: long 100 and Sell
                // gives ToClose, long 100 and Buy stays ToOpen, short -100 and Buy gives ToClose,
                // short -100 and Sell stays ToOpen. A quantity within double.Epsilon of zero
                // counts as flat and keeps ToOpen.
                if (aPosition is OpenPosition)
                {
                    if (Math.Abs((aPosition as OpenPosition).Quantity) > double.Epsilon && aRequest.BuySell.HasValue)
                    {
                        if ((aPosition as OpenPosition).Quantity > 0d)
                        {
                            aRequest.ToOpenClose = aRequest.BuySell.Value != BuySell.Buy ? ToOpenClose.ToClose : ToOpenClose.ToOpen;
                        }
                        else
                        {
                            aRequest.ToOpenClose = aRequest.BuySell.Value == BuySell.Sell ? ToOpenClose.ToOpen : ToOpenClose.ToClose;
                        }
                    }
                }

                if (Request.LimitPrice != null)
                { 
                    aRequest.OrderPrice = (decimal)Request.LimitPrice.Value;
                    aRequest.OrderType = PlaceableOrderType.Limit;
                }

                // This runs after the limit block, so a request with both prices, for example
                // limit 10 and stop 9, is sent as a Stop order at 9, and the limit price is not
                // sent.
                if (Request.StopPrice != null )
                {
                    aRequest.OrderPrice = (decimal)Request.StopPrice.Value;
                    aRequest.OrderType = PlaceableOrderType.Stop;
                }

                // MinValue sets no duration, so the request carries no OrderDuration; MaxValue
                // means a day order; any other date becomes good-till-date with its time part
                // included.
                if (Request.ExpirationDate != DateTime.MinValue && Request.ExpirationDate != DateTime.MaxValue)
                {
                    aRequest.OrderDuration = new OrderDuration()
                    {
                        DurationType = OrderDurationType.GoodTillDate,
                        ExpirationDateContainsTime = true,
                        ExpirationDateTime = Request.ExpirationDate
                    };
                }
                else if (Request.ExpirationDate == DateTime.MaxValue)
                {
                    aRequest.OrderDuration = new OrderDuration() { DurationType = OrderDurationType.DayOrder };
                }

                var aRestRequest = new RestRequest(SaxoDefaults.TradePlaceOrderUrl, Method.POST);
                aRestRequest.RequestFormat = DataFormat.Json;
                aRestRequest.JsonSerializer = JsonRestSerializer.Create();
                aRestRequest.AddJsonBody(aRequest);
                var aResult = restClient.Execute(aRestRequest);

                // From here on, each failure leaves the order NoExec with RejectedReason equal to
                // Error and raises orderStatusHandler before returning false.
                if (aResult == null)
                {
                    Error = Resources.SaxoBank.LocalizedText38();
                    Logger.DFSaxo.ErrorFormat(Resources.SaxoBank.SaxoBank_ClosePositions_ErrorFormatTrace, Error, OrderID.ToString());

                    aRealMarketOrder.Status = DataFeed.OrderStatus.NoExec;
                    aRealMarketOrder.RejectedReason = Error;

                    if (orderStatusHandler != null)
                        orderStatusHandler.Invoke(this, aRealMarketOrder);

                    return false;
                }

                // Only 200 counts as success; any other status, including other 2xx codes, is
                // treated as a rejection.
                if (aResult.StatusCode != HttpStatusCode.OK)
                {
                    Error = String.Format(Resources.SaxoBank.LocalizedText22(), aResult.StatusCode.ToString());
                    Logger.DFSaxo.ErrorFormat(Resources.SaxoBank.SaxoBank_ClosePositions_ErrorFormatTraceTwoParameters, Error, aResult.StatusCode.ToString());

                    aRealMarketOrder.Status = DataFeed.OrderStatus.NoExec;
                    aRealMarketOrder.RejectedReason = Error;

                    if (orderStatusHandler != null)
                        orderStatusHandler.Invoke(this, aRealMarketOrder);

                    return false;
                }

                PlaceOrderResponse anOrderResponse = null;
                // A parse exception is logged and treated like an empty body, so it takes the
                // null-response path with the raw content in Error.
                try
                {
                    anOrderResponse = JsonConvert.DeserializeObject<PlaceOrderResponse>(aResult.Content);
                }
                catch (Exception aException)
                {
                    Logger.DFSaxo.Error(aException);
                    anOrderResponse = null;
                }

                if (anOrderResponse == null)
                {
                    Error = String.Format(Resources.SaxoBank.LocalizedText20(), aResult.Content);

                    Logger.DFSaxo.ErrorFormat(Resources.SaxoBank.SaxoBank_ClosePositions_ErrorFormatTrace, Error, aResult.StatusCode.ToString());

                    aRealMarketOrder.Status = DataFeed.OrderStatus.NoExec;
                    aRealMarketOrder.RejectedReason = Error;

                    if (orderStatusHandler != null)
                        orderStatusHandler.Invoke(this, aRealMarketOrder);

                    return false;
                }

                // A 200 response can still carry ErrorInfo; its code and message become the
                // rejection text.
                if (anOrderResponse.ErrorInfo != null)
                {
                    Error = String.Format("{0} ({1})", anOrderResponse.ErrorInfo.ErrorCode, anOrderResponse.ErrorInfo.Message);

                    Logger.DFSaxo.ErrorFormat(Resources.SaxoBank.SaxoBank_ClosePositions_ErrorFormatTraceTwoParameters, Error, aResult.StatusCode.ToString());

                    aRealMarketOrder.Status = DataFeed.OrderStatus.NoExec;
                    aRealMarketOrder.RejectedReason = Error;

                    if (orderStatusHandler != null)
                        orderStatusHandler.Invoke(this, aRealMarketOrder);
                    return false;
                }

                if (String.IsNullOrEmpty(anOrderResponse.OrderID))
                {
                    Error = Resources.SaxoBank.LocalizedText32();
                    Logger.DFSaxo.ErrorFormat(Resources.SaxoBank.SaxoBank_ClosePositions_ErrorFormatTraceTwoParameters, Error, aResult.StatusCode.ToString());

                    aRealMarketOrder.Status = DataFeed.OrderStatus.NoExec;
                    aRealMarketOrder.RejectedReason = Error;

                    if (orderStatusHandler != null)
                        orderStatusHandler.Invoke(this, aRealMarketOrder);
                    return false;
                }

                //accepted
                orders.AddOrUpdate(anOrderResponse.OrderID, aRealMarketOrder, (aKey, anExistingOrder) => aRealMarketOrder);

                aRealMarketOrder.OrderID = anOrderResponse.OrderID;
                // The request fields record what was asked, not what gets filled: RequestPrice is
                // the limit and RequestTrigger is the stop, and either may be null.
                aRealMarketOrder.RequestDateTime = DateTime.Now;
                aRealMarketOrder.RequestSide = Request.Side;
                aRealMarketOrder.RequestQuantity = Request.Quantity;
                aRealMarketOrder.RequestPrice = Request.LimitPrice;
                aRealMarketOrder.RequestTrigger = Request.StopPrice;

                if (orderStatusHandler != null)
                    orderStatusHandler.Invoke(this, aRealMarketOrder);

                // Smart move and then brackets start only after the order has its broker ID and
                // has been reported to the handler.
                aRealMarketOrder.StartSmartMove();
                aRealMarketOrder.StartBrackets();

                Logger.DFSaxo.DebugFormat(Resources.SaxoBank.SaxoBank_SendPreparedOrder_OrderAddedWithId, aRealMarketOrder.ID.ToString(), aRealMarketOrder.OrderID);

                return true;
            }
            catch (Exception ex)
            {
                Logger.DFSaxo.Error(ex);
                return false;
            }
            finally
            {
                isInitialized.Value = true;
                // Runs after every exit from the try block, success or failure, once isInitialized
                // is true again.
                if (connection != null)
                    connection.DrainActivityOrders();
            }
        }
    }
}
