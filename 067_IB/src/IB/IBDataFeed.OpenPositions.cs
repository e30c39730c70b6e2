/*
 * Looks up open positions in the portfolio dictionary, whose keys are "account#contractId". It
 * answers position queries directly or on the thread pool, and steps prices by the symbol's tick
 * size. It also registers new orders as notifications before sending them. GetOpenPositionBySymbol
 * first tries a direct key built from the resolved contract id. Failing that, it scans every
 * portfolio entry and rebuilds a symbol selection from the cached broker contract. PlaceOrder
 * relies on PrepareOrder to allocate the order number and publish the notification, then either
 * rejects the order in paper-trading mode or passes it to SendPreparedOrder.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections.Concurrent;

using DataFeed;
using calneVo;
using zalneBex;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IBApi;
using beeSettings;

using RegControl = System.Windows.Forms.Control;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        /// <summary>
        /// Returns OpenPosition.Empty rather than null whenever no position matches, so callers can
        /// use the result directly.
        /// </summary>
        public OpenPosition GetOpenPositionBySymbol(SymbolSelection Selection)
        {
            if (Selection == null)
            {
                return OpenPosition.Empty;
            }

            // AdjustFTMIBFutures gets the selection before the contract id is resolved, so any
            // change it makes feeds into the lookup below.
            if (Selection.BrokerOrderParameters != null)
            {
                AdjustFTMIBFutures(Selection);
            }
            int contractId = GetContractIdFromSymbol(Selection);

            // A positive id allows an exact key lookup: account "ACC" and id 1234 give "ACC#1234",
            // and with no broker parameters the key is "#1234". A miss here returns Empty without
            // falling back to the scan.
            if (contractId > 0)
            {
                string key = string.Format("{0}#{1}", Selection.BrokerOrderParameters?.Account, contractId);
                if (this.portfolio.TryGetValue(key, out OpenPosition pos))
                {
                    return pos ?? OpenPosition.Empty;
                }

                return OpenPosition.Empty;
            }

            // This fallback runs when the contract id is not positive. Each key is split back into
            // account and contract id, and entries whose account, id or cached contract cannot be
            // resolved are skipped.
            foreach (var p in portfolio)
            {
                string[] keyparts = p.Key.Split('#');
                if (keyparts != null && keyparts.Length >= 2)
                {
                    BrokerOrderParameters parameters = GetBrokerOrderParametersFromAccountString(keyparts[0]);
                    if (parameters == null) continue;

                    if (!int.TryParse(keyparts[1], out int ContractID)) continue;

                    if (!m_contractsFromBroker.TryGetValue(ContractID, out Contract c)) continue;

                    if (c == null) continue;

                    // The rebuilt selection receives the entry's account parameters before
                    // comparison. The first entry for which CompareOrderSymbols returns 0 is
                    // returned.
                    SymbolSelection s = GetSymbolSelectionFromContract(c, ContractID, true);
                    if (s == null) continue;
                    s.BrokerOrderParameters = parameters;
                    if (CompareOrderSymbols(Selection, s) != 0) continue;
                    return p.Value;
                }
            }

            return OpenPosition.Empty;
        }

        /// <summary>
        /// The id is generated before queuing so the caller can match it to the id passed to
        /// onCompleted, which runs on a thread-pool thread.
        /// </summary>
        public Guid GetOpenPositionBySymbolAsync(SymbolSelection Selection, OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted)
        {
            var id = Guid.NewGuid();

            ThreadPool.QueueUserWorkItem(delegate
            {
                var r = this.GetOpenPositionBySymbol(Selection);
                onCompleted(this, id, r);
            });

            return id;
        }

        public Guid GetAllOpenPositionsAsync(OnGetAllOpenPositionsAsyncCompletedDelegate onCompleted)
        {
            var id = Guid.NewGuid();

            ThreadPool.QueueUserWorkItem(delegate
            {
                // Distinct removes repeated selections before ToDictionary, which throws on a
                // duplicate key. Each remaining selection is resolved through
                // GetOpenPositionBySymbol.
                onCompleted(this, id, new ConcurrentDictionary<SymbolSelection, OpenPosition>(GetSymbolsWithOpenPosition().Distinct().ToDictionary(s => s, s => GetOpenPositionBySymbol(s))));
            });

            return id;
        }

        public ctlBasePortfolio GetPortfolioControl()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void OrderConfirmationDisabled()
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public CtlBaseBook CreateDOM(SymbolSelection symbol)
        {
            return null;
        }

        public ctlBaseOrderManager GetOrderManagerControl()
        {
            return null;
        }

        /// <summary>
        /// Nonpositive prices and a null selection are returned unchanged. Otherwise the connection
        /// steps the price using the calculator's ComputeMinTick callback.
        /// </summary>
        public double GetNextTick(SymbolSelection selection, double price)
        {
            var calculator = new MinTickCalculator { Feed = this, selection = selection };

            if (price <= 0) return price;
            if (calculator.selection == null) return price;

            AdjustFTMIBFutures(calculator.selection);
            return SymbolManagerConnector.Connection.GetNextTick(calculator.ComputeMinTick, price);
        }

        /// <summary>
        /// Follows the same steps as GetNextTick, but uses MinTickCalculatorAlt and its
        /// ComputeMinTickAlt callback to get the previous tick.
        /// </summary>
        public double GetPrevTick(SymbolSelection selection, double price)
        {
            var calculator = new MinTickCalculatorAlt { Feed = this, selection = selection };

            if (price <= 0) return price;
            if (calculator.selection == null) return price;

            AdjustFTMIBFutures(calculator.selection);
            return SymbolManagerConnector.Connection.GetPrevTick(calculator.ComputeMinTickAlt, price);
        }

        public void QuoteRequest(SymbolSelection Selection)
        {
        }

        /// <summary>
        /// OrderID stays Guid.Empty unless the order is both prepared and sent.
        /// </summary>
        public bool PlaceOrder(OrderRequest Request, out Guid OrderID, out string Error)
        {
            OrderID = Guid.Empty;
            SingleRealMarketOrder notification;
            if (!this.PrepareOrder(Request, out notification, out Error)) return false;

            // In paper-trading-only mode, the already registered notification is marked NoExec
            // with the error as its reason. It stays in Notifications but is never sent.
            if (ctlBookSettings.IsPaperTradingOnly())
            {
                Error = "Not implemented.";
                Logger.DFIB.Error(Error);

                if (notification != null)
                {
                    notification.RejectedReason = Error;
                    notification.Status = OrderStatus.NoExec;
                }

                return false;
            }

            // notification is non-null here because PrepareOrder returns true only after creating
            // it.
            if (!this.SendPreparedOrder(Request, notification.ID, out Error)) return false;

            OrderID = notification.ID;
            return true;
        }

        /// <summary>
        /// Accepts every request with an empty error and leaves Messages untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool PreviewOrder(OrderRequest Request, out string Error, bool DisplayMessages, ref List<string> Messages)
        {
            Error = string.Empty;
            return true;
        }

        public bool PrepareOrder(OrderRequest Request, out SingleRealMarketOrder notification, out string Error)
        {
            int OrderID = 0;
            notification = null;
            Error = string.Empty;

            if (Request == null)
            {
                Error = "Wrong parameters.";
                Logger.DFIB.Error(Error);
                return false;
            }

            // Empty account strings on the request and on the symbol's broker parameters are
            // filled from GetAccountString before the order is recorded.
            if (Request.BrokerParameters != null && string.IsNullOrEmpty(Request.BrokerParameters.Account))
            {
                Request.BrokerParameters.Account = GetAccountString(Request.BrokerParameters);
            }

            if (Request.SymbolSelection != null)
            {
                if (Request.SymbolSelection.BrokerOrderParameters != null)
                {
                    if (string.IsNullOrEmpty(Request.SymbolSelection.BrokerOrderParameters.Account))
                    {
                        Request.SymbolSelection.BrokerOrderParameters.Account = GetAccountString(Request.SymbolSelection.BrokerOrderParameters);
                    }
                }
            }

            // Interlocked.Increment returns the new value, so subtracting one gives the value
            // before the increment. For example, m_OrderID 5 yields order number 5 and leaves 6
            // for the next call, so concurrent callers never share a number.
            OrderID = System.Threading.Interlocked.Increment(ref this.m_OrderID) - 1;

            // Quantity is rounded to the symbol's order decimal digits, or to a whole number when
            // there is no symbol. For example, 2.567 with 2 digits becomes 2.57.
            Request.Quantity = Math.Round(Request.Quantity, Request.SymbolSelection == null ? 0 : Request.SymbolSelection.OrdersQuantityDecimalDigits);


            // The broker-side OrderID text is the number followed by "-", while the notification's
            // ID Guid is what later identifies the order.
            notification = new SingleRealMarketOrder
            {
                OrderID = OrderID + "-",
                Tag = Request.Tag,
                FilledPrice = 0,
                FilledQuantity = 0,
                RequestDateTime = DateTime.Now,
                RequestSide = Request.Side,
                RequestQuantity = Request.Quantity,
                Status = OrderStatus.New,
                Symbol = Request.SymbolSelection,
                Request = Request
            };

            notification.RequestPrice = Request.LimitPrice;
            notification.RequestTrigger = Request.StopPrice;

            Logger.DFIB.Debug(string.Format("{0} {1}", notification.OrderID, Request.SymbolSelection?.Identifier));

            SingleRealMarketOrder order = notification;
            // AddOrUpdate inserts the notification under its ID, or replaces any entry already
            // stored under that ID with this notification.
            RealMarketOrder.Notifications.AddOrUpdate(notification.ID, notification, delegate (Guid k, RealMarketOrder ses)
            {
                return order;
            });

            Error = string.Empty;
            return true;
        }
    }
}
