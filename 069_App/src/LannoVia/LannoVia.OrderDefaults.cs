using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections.Concurrent;
// Additional imports:
using renlaVel;
using beeUI;
using System.Runtime.CompilerServices;
using calneVo;
using zalneBex;
using Trading.Ui;

namespace LannoVia
{
    public partial class LannoVia : DataFeed.IDataFeed
    {
        /// <summary>
        /// Submits a stop-loss and a take-profit as one linked pair with a single HTTP request, and
        /// registers both locally only when the reply carries two positive broker ids. It returns
        /// false without contacting the server when either request or its symbol is null, when
        /// there is no login control, or when either order cannot be prepared.
        /// </summary>
        public bool PlaceTakeProfitStopLoss(DataFeed.OrderRequest tpRequest,DataFeed.OrderRequest slRequest, out Guid tpOrderID ,out Guid slOrderID, out string Error)
        {
            bool result = false;
            tpOrderID = Guid.Empty;
            slOrderID = Guid.Empty;
            DataFeed.SingleRealMarketOrder newTakeProfitOrder;
            DataFeed.SingleRealMarketOrder newStopLossOrder;


            Error = "";
            if (tpRequest == null) return false;
            if (slRequest == null) return false;
            
            if (tpRequest.SymbolSelection == null) return false;
            if (slRequest.SymbolSelection == null) return false;
            if (m_LoginControl == null) return false;

            double stopPrice;
            double limitPrice;

            // The stop-loss price sent is its LimitPrice when set, otherwise its StopPrice,
            // otherwise NaN; the take-profit price below is chosen the same way.
            if (slRequest.LimitPrice == null) stopPrice = slRequest.StopPrice ?? System.Double.NaN;
            else stopPrice = (double)slRequest.LimitPrice;

            if (tpRequest.LimitPrice == null) limitPrice = tpRequest.StopPrice ?? System.Double.NaN;
            else limitPrice = (double)tpRequest.LimitPrice;

            // The stop-loss is prepared first, so if the take-profit then fails to prepare, the
            // already created stop-loss is marked Cancelled before returning.
            if (PrepareOrder(slRequest,out newStopLossOrder, out Error) == false) return false;
            if (PrepareOrder(tpRequest,out newTakeProfitOrder, out Error) == false)
            {
                newStopLossOrder.Status = DataFeed.OrderStatus.Cancelled;
                return false;
            }

            // Each order records the other's ID in its OcoIDs and Siblings, linking the two in
            // both directions before anything is sent.
            newStopLossOrder.OcoIDs.AddOrUpdate(newTakeProfitOrder.ID, this, (id, order) => this);
            newTakeProfitOrder.OcoIDs.AddOrUpdate(newStopLossOrder.ID, this, (id, order) => this);
            newStopLossOrder.Siblings.Add(newTakeProfitOrder);
            newTakeProfitOrder.Siblings.Add(newStopLossOrder);

            // Quantity is sent as an absolute value taken from the stop-loss request, and both
            // prices use the invariant culture so that a decimal point, not a comma, reaches the
            // server.
            string urlString = $"{Resources.LannoVia.GetOrderURL}?User={m_LoginControl.GetIP()}&MYTICKR={slRequest.SymbolSelection.Symbol}&LimitPrice={stopPrice.ToString(System.Globalization.CultureInfo.InvariantCulture)}&Quantity={Math.Abs(slRequest.Quantity).ToString()}&tp={limitPrice.ToString(System.Globalization.CultureInfo.InvariantCulture)}";
            zalneBex.Logger.DFIWBank.Info(Resources.ErrCodes.IW_OrderRequest + urlString);
            String response = "";


            // Set before the request and cleared in the finally block, so it is reset on success,
            // failure and exception alike.
            SuspendMessages.Value = true;//Suppress Trades Transfered message until order is confirmed as Send.

            try
            {
                bool received = beeNetwork.HTTPClient.Get(urlString, out response, out Exception ex, 2, 0);
                zalneBex.Logger.DFIWBank.Info(Resources.ErrCodes.IW_OrderResponse + response);

                // A transport failure with an exception reports that exception's message; a
                // failure without one continues as an empty response and so falls into the error
                // branch below.
                if (received == false && ex != null)
                {
                    zalneBex.Logger.DFIWBank.Error(ex);
                    Error = ex.Message;
                }
                else
                {
                    if (received == false) response = string.Empty;

                    long submitCode = 0;
                    long resultCode = 0;
                    // A success reply holds exactly two comma-separated numbers, for example
                    // "12345,12346": 12345 becomes the stop-loss order id and 12346 the
                    // take-profit order id. Any other number of parts leaves both codes at zero.
                    string[] codes = response.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (codes != null)
                        if (codes.Length == 2)
                        {
                            if (long.TryParse(codes[0], out submitCode) == false) submitCode = 0;
                            if (long.TryParse(codes[1], out resultCode) == false) resultCode = 0;
                        }
                    // Both codes must be positive; a reply such as "7,-3" fails here, and because
                    // the whole text does not parse as one number it becomes the error text
                    // unchanged.
                    if (submitCode > 0 && resultCode > 0)
                    {
                        string orderID = submitCode.ToString();

                        // The broker id string keys both the request in m_orderRequests and the
                        // order in m_orderMap, so later lookups by broker id find this pair.
                        m_orderRequests.TryAdd(orderID, slRequest);

                        newStopLossOrder.FilledPrice = 0;
                        newStopLossOrder.FilledQuantity = 0;
                        newStopLossOrder.OrderID = orderID;
                        newStopLossOrder.RequestSide = slRequest.Side;
                        newStopLossOrder.RequestQuantity = slRequest.Quantity;
                        newStopLossOrder.RequestDateTime = DateTime.Now;
                        newStopLossOrder.Request = slRequest;
                        newStopLossOrder.Status = DataFeed.OrderStatus.PendingRequest;
                        newStopLossOrder.Symbol = slRequest.SymbolSelection;
                        newStopLossOrder.RequestPrice = slRequest.LimitPrice;
                        newStopLossOrder.RequestTrigger = slRequest.StopPrice;
                        
                        m_orderMap.TryAdd(orderID, newStopLossOrder);
                        // The out parameter carries the order's own ID, not the broker id string.
                        slOrderID = newStopLossOrder.ID;

                        newStopLossOrder.StartSmartMove();
                        newStopLossOrder.StartBrackets();

                        string orderID2 = resultCode.ToString();
                        m_orderRequests.TryAdd(orderID2, tpRequest);

                        newTakeProfitOrder.FilledPrice = 0;
                        newTakeProfitOrder.FilledQuantity = 0;
                        newTakeProfitOrder.OrderID = orderID2;
                        newTakeProfitOrder.RequestSide = tpRequest.Side;
                        newTakeProfitOrder.RequestQuantity = tpRequest.Quantity;
                        newTakeProfitOrder.RequestDateTime = DateTime.Now;
                        newTakeProfitOrder.Request = tpRequest;
                        newTakeProfitOrder.Status = DataFeed.OrderStatus.PendingRequest;
                        newTakeProfitOrder.Symbol = tpRequest.SymbolSelection;
                        newTakeProfitOrder.RequestPrice = tpRequest.LimitPrice;
                        newTakeProfitOrder.RequestTrigger = tpRequest.StopPrice;
                        
                        m_orderMap.TryAdd(orderID2, newTakeProfitOrder);
                        tpOrderID = newTakeProfitOrder.ID;
                        newTakeProfitOrder.StartSmartMove();
                        newTakeProfitOrder.StartBrackets();

                        Error = string.Empty;
                        result = true;

                        // Notifications fire only after both orders are registered and have their
                        // IDs assigned.
                        FireOrderStatusNotification(this, newStopLossOrder);
                        FireOrderStatusNotification(this, newTakeProfitOrder);
                    }
                    else
                    {
                        long errorCode;
                        // A single-number reply such as "-101" has one part, so both codes stayed
                        // zero; it parses here and is mapped to a resource message, while unlisted
                        // numbers and non-numeric text are returned as received.
                        if (long.TryParse(response, out errorCode) == false)
                        {
                            Error = response;
                        }
                        else
                        {
                            switch (errorCode)
                            {
                                case -100: Error = Resources.ErrCodes.ErrorMessage01(); break;
                                case -101: Error = Resources.ErrCodes.ErrorMessage02(); break;
                                case -102: Error = Resources.ErrCodes.ErrorMessage03(); break;
                                case -103: Error = Resources.ErrCodes.ErrorMessage04(); break;
                                case -104: Error = Resources.ErrCodes.ErrorMessage05(); break;
                                case -106: Error = Resources.ErrCodes.ErrorMessage07(); break;
                                case -107: Error = Resources.ErrCodes.ErrorMessage08(); break;
                                case -200: Error = Resources.ErrCodes.ErrorMessage09(); break;
                                case -201: Error = Resources.ErrCodes.ErrorMessage10(); break;
                                case -300: Error = Resources.ErrCodes.ErrorMessage11(); break;
                                case -301: Error = Resources.ErrCodes.ErrorMessage12(); break;
                                default: Error = response; break;
                            }
                        }
                    }
                }

                // Every failure path that reaches here is logged with the final error text.
                if (result == false) zalneBex.Logger.DFIWBank.Error(Error);
            }      
            catch (Exception ex)
            {
                zalneBex.Logger.DFIWBank.Error(ex);
                Error = ex.Message;
                // Both out IDs are reset, because the exception may arrive after one or both were
                // already assigned.
                tpOrderID = System.Guid.Empty;
                slOrderID = System.Guid.Empty;
                result = false;
            }
            finally
            {
                SuspendMessages.Value = false;
            }

            return result;

        }




        /// <summary>
        /// Builds a market order request from a signed quantity: the sign picks the side and the
        /// absolute value becomes the quantity, so -5 gives Sell with quantity 5. It returns null
        /// for a null selection, a zero quantity, or when no accounts are loaded.
        /// </summary>
        public DataFeed.OrderRequest GetDefaultMarketOrder(DataFeed.SymbolSelection Selection, double Quantity)
        {
            if (Selection == null) return null;
            if (Math.Abs(Quantity) < double.Epsilon) return null;
            if (m_Accounts == null) return null;
            if (m_Accounts.Count < 1) return null;

            // The first known account is the default; it is replaced only by a selection account
            // that appears in m_Accounts, so an unknown account name is ignored rather than sent.
            string Account = m_Accounts[0];


            if (Selection.BrokerOrderParameters != null)
            {
                if (m_Accounts.IndexOf(Selection.BrokerOrderParameters.Account) >= 0)
                {
                    Account = Selection.BrokerOrderParameters.Account;
                }

            }
         
            // ExpirationDate is today's date with the time cut off.
            DataFeed.OrderRequest df = new DataFeed.OrderRequest()
            {
                GenericOrderType = DataFeed.OrderType.MARKET,
                ExpirationDate = DateTime.Now.Date,
   
                Quantity = Math.Abs(Quantity),
                SymbolSelection = Selection,
            };

            // The account is set after the initializer, on the BrokerParameters object the request
            // exposes.
            df.BrokerParameters.Account = Account;

            if (Quantity > 0) df.Side = DataFeed.Side.Buy; else df.Side = DataFeed.Side.Sell;


            return df;
        }

        /// <summary>
        /// Starts from the default market order and then lets SetOrderPrice apply the order type
        /// and prices; when the market order builder returns null, that null is what SetOrderPrice
        /// receives and what is returned.
        /// </summary>
        public DataFeed.OrderRequest GetDefaultOrder(
                DataFeed.SymbolSelection Selection,
                double Quantity,
                double LimitStopPrice,
                double currentPrice,
                DataFeed.OrderType OrderType)
        {
            DataFeed.OrderRequest df = GetDefaultMarketOrder(Selection, Quantity);
            SetOrderPrice(df, currentPrice, LimitStopPrice, OrderType);
            return df;
        }


        /// <summary>
        /// Looks up pending orders in the order class's shared store for the given symbol.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public List<DataFeed.SingleRealMarketOrder> GetPendingOrders(DataFeed.SymbolSelection symbol)
        {
            return DataFeed.SingleRealMarketOrder.GetPendingOrdersForSymbol(symbol);
        }

       


        public DataFeed.ChartMarketOrderParameters GetChartMarketOrderParametersControl()

        {
            // A new control bound to this feed is created on each call; the two methods below do
            // the same.
            return new OrderEntryForm(this);

        }


        public DataFeed.ChartOrderParameters GetChartOrderParametersControl()
        {
            return new OrderParametersControl(this);
        }

        public DataFeed.StrategyOrderParameters GetStrategyOrderParametersControl()
        {
            return new AccountSelectorPanel(this);
        }


        #region IDataSource Members

        /// <summary>
        /// Returns the tradable accounts for the feed.
        /// </summary>
        public List<String> GetAccounts(String deposit)
        {

            // Returns the feed's own account list, so callers share the same instance that
            // GetDefaultMarketOrder reads.
            return m_Accounts;
        }

        #endregion
    }
}
