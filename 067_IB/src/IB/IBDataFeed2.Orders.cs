/*
 * Handles order work for the data feed: cancelling an order and blocking until its cached record
 * reports cancellation, raising order-status and portfolio events, mapping generic order types to
 * broker codes and prices, persisting edited symbols, and loading price-increment tables per
 * market rule from a remote text file. INT_CancelAndWait sends the cancel, polls RealMarketOrder
 * until the status settles, then hands the record to FireOrderStatusNotification, which records
 * multi-leg results per leg contract before invoking the subscribed handler.
 */
using zalneBex;
using System;
using System.Collections.Concurrent;
using DataFeed;
using IBApi;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using OrderEntry;

namespace IB
{
    public partial class IBDataFeed : IDataFeed
    {
        /// <summary>
        /// Returns true only when the cancel request succeeded and the cached record reached
        /// Cancelled. Otherwise Error says which step failed. Exceptions are caught and reported
        /// through Error, so the method does not throw.
        /// </summary>
        bool INT_CancelAndWait(Guid OrderID, out double filled, out string Error)
        {
            // cancelTask ends up holding the continuation, so waiting on it covers both the cancel
            // call and the polling loop.
            Task cancelTask = null;
            // These locals are written inside the background lambdas and read only after the wait
            // has completed.
            bool taskResult = false;
            string taskError = string.Empty;
            RealMarketOrder oldNotify = null;

            filled = 0;
            Error = string.Empty;

            try
            {
                cancelTask = Task.Run(() =>
                    {
                        if (CancelOrder(OrderID, out taskError))
                            taskResult = true;
                        else
                            taskResult = false;
                    })
                    .ContinueWith(_ =>
                    {
                        // The continuation runs whether or not CancelOrder succeeded. taskResult
                        // is checked only after the wait.
                        oldNotify = RealMarketOrder.GetByID(OrderID);

                        //wait till cancellation is final
                        while (oldNotify != null && 
                            oldNotify.Status != OrderStatus.Cancelled &&
                            oldNotify.Status != OrderStatus.Cancelled)
                        {
                            zalneBex.Logger.DFIB.Debug("Waiting OrderID: " + OrderID.ToString() + " In cancellation state");
                            // Polls every 500 ms. A record that disappears from the cache also
                            // ends the loop.
                            Thread.Sleep(500);
                            oldNotify = RealMarketOrder.GetByID(OrderID);
                        }

                        //no need to wait anymore
                        if (oldNotify == null)
                            return;          

                        if (oldNotify.Status == OrderStatus.Cancelled ||
                            oldNotify.Status == OrderStatus.Cancelled ||
                            oldNotify.Status == OrderStatus.NoExec)
                        {
                            // Publishes the final status to listeners. The as cast yields null if
                            // the record is not a SingleRealMarketOrder.
                            FireOrderStatusNotification(this, oldNotify as SingleRealMarketOrder);
                        }
                    });

                if (cancelTask == null)
                {
                    Error = "Unable to start the cancel request";
                    zalneBex.Logger.DFIB.Error("(INT_CancelAndWait) " + Error);
                    return false;
                }

                // The whole cancel-and-poll sequence gets at most
                // ERROR_1100_AUTO_RECONNECT_INTERVAL to finish. On timeout it is reported as an
                // unreachable broker.
                if (!cancelTask.Wait(ERROR_1100_AUTO_RECONNECT_INTERVAL))
                {
                    Error = "Broker is not reachable";
                    zalneBex.Logger.DFIB.Error("(INT_CancelAndWait) " + Error);
                    return false;
                }

                if (!taskResult)
                {
                    Error = taskError;
                    zalneBex.Logger.DFIB.Error("(INT_CancelAndWait) " + Error);
                    return false;
                }

                // A null record means the order was missing when polling began or vanished during
                // it.
                if (oldNotify == null)
                {
                    Error = "Order not found";
                    zalneBex.Logger.DFIB.Error("(INT_CancelAndWait) " + Error);
                    return false;
                }

                // filled is assigned before the status check, so a false result for an uncancelled
                // order still carries the quantity filled so far.
                filled = oldNotify.FilledQuantity;

                if (oldNotify.Status != OrderStatus.Cancelled &&
                    oldNotify.Status != OrderStatus.Cancelled)
                {
                    Error = "The order was not cancelled";
                    zalneBex.Logger.DFIB.Error("(INT_CancelAndWait) " + Error);
                    return false;
                }
                
                zalneBex.Logger.DFIB.Debug("return TRUE OrderID: " + oldNotify.ID.ToString());
                return true;
            }
            catch (Exception e)
            {
                zalneBex.Logger.DFIB.Error(e);
                Error = e.Message;
                return false;
            }
        }    
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void FireOrderStatusNotification(IDataFeed datafeed, SingleRealMarketOrder notification)
        {
            // The app-data folder path is masked as %APPDATA% before logging.
            string message = "Order status: " + notification?.ToString();
            message = message.Replace(ctlBookSettings.GetAppDataFolder(), "%APPDATA%");
            zalneBex.Logger.DFIB.Debug(message);

            if (notification.Status == OrderStatus.Filled ||
                notification.Status == OrderStatus.Partial ||
                notification.Status == OrderStatus.Cancelled)
            {
                // For filled, partially filled or cancelled multi-leg orders, each leg's contract
                // ID is mapped to this notification, replacing any earlier entry. Legs with a null
                // key are skipped.
                var multiLegRequest = notification.Request as MultiLegOrderRequest;

                if (multiLegRequest != null && multiLegRequest.MultiLeg != null)
                {
                    foreach (var item in multiLegRequest.MultiLeg)
                    {
                        if (item.Key is null)
                            continue;

                        m_multiLegNotifyPortfolioChangeAsOrder.AddOrUpdate(item.Key.ContractID, notification, (k, v) => notification);
                    }
                }
            }

            // Copying the delegate first means an unsubscribe on another thread between the null
            // check and the call cannot cause a null invocation.
            var handler = orderStatusHandler;

            if (handler == null)
                return;

            handler(datafeed, notification);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void FirePortfolioChanged(SymbolSelection symbol, double quantity, double avgPrice, OpenPosition prevOpenPosition)
        {
            var handler = portfolioChangedHandler;

            if (handler == null)
                return;

            handler(symbol);
        }

        /// <summary>
        /// Sets the price field and broker code that match the order type. For example, OTC_STP
        /// with OrderPrice 101.5 gives StopPrice 101.5, LimitPrice null and code STP.
        /// </summary>
        private static void INT_SetOrderPrice(OrderRequest Request, double Price, double OrderPrice, OrderType OrderType)
        {
            if (Request == null)
                return;

            switch (OrderType)
            {
                case OrderType.OTC_LMT:
                    Request.LimitPrice = OrderPrice;
                    Request.StopPrice = null;
                    Request.BrokerOrderType = "LMT";
                    break;

                case OrderType.OTC_STP:
                    Request.LimitPrice = null;
                    Request.StopPrice = OrderPrice;
                    Request.BrokerOrderType = "STP";
                    break;

                // Passive orders carry no price, so both price fields are cleared.
                case OrderType.OTC_PASSIVE:
                    Request.LimitPrice = null;
                    Request.StopPrice = null;
                    Request.BrokerOrderType = "REL";
                    break;

                default:
                    // Any other type leaves the request untouched, GenericOrderType included.
                    return;
            }

            Request.GenericOrderType = OrderType;
        }

        private void LoadEditedSymbols()
        {
            string path = Path.Combine(ctlBookSettings.GetAppDataFolder(), "EditedSymbols.dat");

            // With no file, m_editedSymbols keeps whatever value it already had.
            if (!File.Exists(path))
                return;

            try
            {
                m_editedSymbols = SerializationSupport.Attempt(() => SymbolSelectionCache.LoadFromFile(path));
            }
            catch (Exception e)
            {
                zalneBex.Logger.DFIB.Error(e);
            }
            finally
            {
                // Guarantees a usable, possibly empty cache after any load attempt, including one
                // that threw or returned null.
                if (m_editedSymbols == null)
                    m_editedSymbols = new SymbolSelectionCache();
            }
        }

        private void SaveEditedSymbols()
        {
            string path = Path.Combine(ctlBookSettings.GetAppDataFolder(), "EditedSymbols.dat");

            try
            {
                // Write failures are logged and swallowed, so callers cannot tell whether the save
                // succeeded.
                m_editedSymbols.SaveToFile(path);
            }
            catch (Exception e)
            {
                zalneBex.Logger.DFIB.Error(e);
            }
        }

        /// <summary>
        /// Downloads text of ';'-separated entries of the form ruleID=lowEdge=increment and
        /// rebuilds the increment table for each rule ID found.
        /// </summary>
        private void ReadRemoteTickCache()
        {
            string remoteFile = "https://files.example/MarketRules.txt";
            string source = null;
            Exception ex = null;
            // On download failure m_marketRules is left unchanged.
            if (!MarketOrderForm.TryHttpGet(remoteFile, ref source, ref ex, 2d, 0d, "REMOTE_USER_PLACEHOLDER", "REMOTE_PASSWORD_PLACEHOLDER"))
            {
                if (ex == null)
                    zalneBex.Logger.DFIB.Error("Unable to read the market rules");
                else
                    zalneBex.Logger.DFIB.Error(ex);
                return;
            }

            string[] pairs = Regex.Split(source, ";");

            if (pairs == null || pairs.Length < 1)
                return;

            var lookup = new ConcurrentDictionary<int, System.Collections.Generic.List<PriceIncrement>>();

            foreach ( string pair in pairs )
            {
                // Entries with fewer than three '=' fields or unparsable numbers are skipped, and
                // fields after the third are ignored. Invariant culture makes '.' the decimal
                // separator.
                string[] data = pair?.Split(new char[] { '=' });

                if (data == null || data.Length < 3)
                    continue;

                int ruleID;
                double lowEdge, increment;

                if (!int.TryParse(data[0], out ruleID))
                    continue;

                if (!double.TryParse(data[1], NumberStyles.Any, CultureInfo.InvariantCulture, out lowEdge))
                    continue;

                if (!double.TryParse(data[2], NumberStyles.Any, CultureInfo.InvariantCulture, out increment))
                    continue;

                var curr = new PriceIncrement()
                {
                    LowEdge = lowEdge,
                    Increment = increment
                };

                // Returns the existing list for a repeated rule ID, or a new empty one the first
                // time, so all rows of one rule collect in one list.
                var next = lookup.AddOrUpdate(ruleID, new System.Collections.Generic.List<PriceIncrement>(), (k, v) =>
                {
                    return v;
                });

                if (next == null)
                    continue;

                next.Add(curr);
            }

            foreach(var item in lookup)
            {
                // Example: entries 5=0=0.01 and 5=100=0.05 give rule 5 the array [100→0.05,
                // 0→0.01], ordered by LowEdge from highest to lowest.
                var tableData = new 
                {
                    priceIncrements = item.Value.ToArray().OrderByDescending(a => a.LowEdge).ToArray()
                };

                // Each downloaded rule replaces its old table whole. Rules absent from the
                // download keep their previous tables.
                m_marketRules.AddOrUpdate(item.Key, tableData.priceIncrements, (k, v) => tableData.priceIncrements);
            }
        }
    }
}
