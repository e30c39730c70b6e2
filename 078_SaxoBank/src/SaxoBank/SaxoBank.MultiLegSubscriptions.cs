/*
 * Reads stored bars for a symbol from a shared SQLite connection, deletes a symbol's bars and row
 * in one transaction, and provides the multi-leg side of the data feed. The two multi-leg events
 * keep their handlers in delegate fields on ConnectionHolder, so every instance adds to and
 * removes from the same lists. Quote subscriptions go to the connection's queue when a connection
 * exists. Market depth only reports NOT_CONNECTED. Tick stepping relies on GetMinTick and
 * PayloadAttribute.ComputeRoundedValue. Placing an order runs an optional pre-trade check, then
 * prepares the order, then sends it.
 */
using App.Streaming;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using System.Windows;
using System.Windows.Forms;

namespace SaxoBank
{
    public partial class SaxoBank : IDataFeed
    {
        /// <summary>
        /// Returns null when the shared connection is missing or not open, Exchange is empty, or
        /// size is below 1. Otherwise it returns a list, which is empty when no rows match, so
        /// callers can tell "no database" apart from "no bars". The query text comes from
        /// string.Format with Exchange and size.
        /// </summary>
        private List<Bar> LoadBars(string Exchange, int size)
        {
            List<Bar> list = null;

            if (ConnectionHolder.Connection != null && ConnectionHolder.Connection.State == ConnectionState.Open && !string.IsNullOrEmpty(Exchange) &&
                size >= 1)
            {
                list = new List<Bar>();
                using (var cmd =
                    new SQLiteCommand(string.Format(Resources.Forms.FrmSymbolSelection.SelectBarsFormat, Exchange, size.ToString()),
                        ConnectionHolder.Connection))
                {
                    using (SQLiteDataReader sr = cmd.ExecuteReader())
                    {
                        while (sr.Read())
                        {
                            long time = sr.GetInt64(0);
                            double open = sr.GetDouble(1);
                            double high = sr.GetDouble(2);
                            double low = sr.GetDouble(3);
                            double close = sr.GetDouble(4);
                            long volume = sr.GetInt64(5);
                            long transactions = sr.GetInt64(6);

                            // Rows whose time is 0 or negative are skipped, so a row with time 0
                            // never becomes a bar and the list can be shorter than the number of
                            // rows read.
                            if (time < 1)
                            {
                                continue;
                            }

                            // new DateTime(long) treats the value as ticks, so the stored column
                            // must hold ticks. A value above DateTime.MaxValue.Ticks throws
                            // ArgumentOutOfRangeException.
                            Bar b = new Bar(new DateTime(time), open, high, low, close, volume, transactions);

                            list.Add(b);
                        }

                        sr.Close();
                    }
                }
            }

            return list;
        }
        /// <summary>
        /// Deletes the symbol's bars and then its symbol row inside one transaction, so both
        /// deletes are kept or neither is. Nothing happens when the connection is not open or
        /// Exchange is empty.
        /// </summary>
        private void PersistSymbol(string Exchange)
        {
            if (ConnectionHolder.Connection != null && ConnectionHolder.Connection.State == ConnectionState.Open && !string.IsNullOrEmpty(Exchange))
            {
                using (var transaction = ConnectionHolder.Connection.BeginTransaction())
                {
                    try
                    {
                        using (var cmd = new SQLiteCommand(string.Format(Resources.Forms.FrmSaxoAccount.DeleteBarsFormat, Exchange),
                            ConnectionHolder.Connection))
                        {
                            cmd.ExecuteNonQuery();
                        }
                        // The symbol row is deleted with a bound parameter, while the bar delete
                        // above builds its SQL text with string.Format.
                        using (var cmd = new SQLiteCommand(Resources.Forms.FrmSaxoAccount.DeleteSymbolQuery, ConnectionHolder.Connection))
                        {
                            cmd.Parameters.Add(new SQLiteParameter(Resources.Forms.FrmSaxoAccount.SymbolParameterName, DbType.String) { Value = Exchange });

                            cmd.ExecuteNonQuery();
                        }

                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // The rollback also undoes the bar delete. The exception is logged and not
                        // rethrown, so the caller gets no sign that the deletes failed.
                        transaction.Rollback();
                        Logger.DFSaxo.Error(ex);
                    }
                }
            }
        }
        /// <summary>
        /// Compare-and-swap loop: a new delegate is built from a snapshot and published only if the
        /// shared field still holds that snapshot. Otherwise the loop retries with the value it
        /// found, so concurrent adds and removes do not drop handlers, and no lock is taken.
        /// </summary>
        public event NewMultiLegQuoteHandler OnMultiLegNewQuote
        {
            add
            {
                NewMultiLegQuoteHandler current = ConnectionHolder.MultiLegQuote;
                NewMultiLegQuoteHandler expected;
                do
                {
                    expected = current;
                    var combined = (NewMultiLegQuoteHandler)Delegate.Combine(expected, value);
                    current = Interlocked.CompareExchange(ref ConnectionHolder.MultiLegQuote, combined, expected);
                }
                while (!ReferenceEquals(current, expected));
            }
            remove
            {
                NewMultiLegQuoteHandler current = ConnectionHolder.MultiLegQuote;
                NewMultiLegQuoteHandler expected;
                do
                {
                    expected = current;
                    // Delegate.Remove takes out the last matching occurrence and returns the list
                    // unchanged when the handler is absent. Removing the only handler leaves the
                    // field null.
                    var reduced = (NewMultiLegQuoteHandler)Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange(ref ConnectionHolder.MultiLegQuote, reduced, expected);
                }
                while (!ReferenceEquals(current, expected));
            }
        }

        /// <summary>
        /// Same lock-free pattern as OnMultiLegNewQuote, applied to
        /// ConnectionHolder.MultiLegMarketDepthUpdate.
        /// </summary>
        public event UpdateMultiLegMarketDepthHandler OnMultiLegUpdateMarketDepth
        {
            add
            {
                UpdateMultiLegMarketDepthHandler current = ConnectionHolder.MultiLegMarketDepthUpdate;
                UpdateMultiLegMarketDepthHandler expected;
                do
                {
                    expected = current;
                    var combined = (UpdateMultiLegMarketDepthHandler)Delegate.Combine(expected, value);
                    current = Interlocked.CompareExchange(ref ConnectionHolder.MultiLegMarketDepthUpdate, combined, expected);
                }
                while (!ReferenceEquals(current, expected));
            }
            remove
            {
                UpdateMultiLegMarketDepthHandler current = ConnectionHolder.MultiLegMarketDepthUpdate;
                UpdateMultiLegMarketDepthHandler expected;
                do
                {
                    expected = current;
                    var reduced = (UpdateMultiLegMarketDepthHandler)Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange(ref ConnectionHolder.MultiLegMarketDepthUpdate, reduced, expected);
                }
                while (!ReferenceEquals(current, expected));
            }
        }

        /// <summary>
        /// The selection is queued only when a connection exists. onComplete is called
        /// synchronously with CONNECTED right after that step, before any quote has arrived.
        /// </summary>
        public void Subscribe(MultiLegSymbol Selection, bool withPreciseVolume = true, bool withCache = true, OnMultiLegSubscriptionCompletedDelegate onComplete = null)
        {
            connection?.QueueMultiLegQuoteSymbol(Selection);
            onComplete?.Invoke(Selection, SubscriptionConnectionResult.CONNECTED);
        }

        public void UnSubscribe(MultiLegSymbol Selection)
        {
            connection?.QueueMultiLegDepthSymbol(Selection);
        }

        /// <summary>
        /// No depth subscription is made; onComplete, if given, is always called with
        /// NOT_CONNECTED.
        /// </summary>
        public void SubscribeMarketDepth(MultiLegSymbol Selection, int numRows, OnMultiLegSubscriptionCompletedDelegate onComplete = null)
        {

            onComplete?.Invoke(Selection, SubscriptionConnectionResult.NOT_CONNECTED);

        }

        public void UnSubscribeMarketDepth(MultiLegSymbol Selection)
        {
        }

        public void RestartSubscription(MultiLegSymbol Selection)
        {
        }

        public void RestartMarketDepth(MultiLegSymbol Selection)
        {
        }

        /// <summary>
        /// Always returns null, so callers get no depth window for multi-leg symbols.
        /// </summary>
        public FrmBaseDOM CreateDOM(MultiLegSymbol symbol, double last)
        {
            return null;
        }
        /// <summary>
        /// Looks up the minimum tick for the selection at this price and passes the price and tick
        /// to ComputeRoundedValue. It then adds one tick to the result, while GetPrevTick subtracts
        /// one tick.
        /// </summary>
        public double GetNextTick(MultiLegSymbol selection, double price)
        {
            double tick = GetMinTick(selection, price);
            return PayloadAttribute.ComputeRoundedValue(price, tick, 'έ', 966) + tick;
        }

        public double GetPrevTick(MultiLegSymbol selection, double price)
        {
            double tick;
            tick = GetMinTick(selection, price);
            return PayloadAttribute.ComputeRoundedValue(price, tick, '0', 91) - tick;
        }


        public void QuoteRequest(MultiLegSymbol Selection)
        { }

        /// <summary>
        /// OrderID is set to Guid.Empty first, so every early return leaves it empty. Error carries
        /// the message from whichever step failed.
        /// </summary>
        public bool PlaceOrder(MultiLegOrderRequest Request, out Guid OrderID, out string Error)
        {
            OrderID = Guid.Empty;

            // The pre-trade gate runs only when the PretradeAnalitics setting is on. A refusal
            // from GetTrading is logged at debug level and its message is returned in Error.
            if (BaseSettings.Settings.PretradeAnalitics && !SaxoOrdersCache.Instance.GetTrading(out Error))
            {
                Logger.Debug(Error);
                return false;
            }

            bool b = PrepareOrder(Request, out SingleRealMarketOrder order, out Error);
            if (!b)
            {
                return false;
            }

            // The send step uses the ID produced by PrepareOrder. OrderID is published only after
            // both preparing and sending succeed.
            b = SendPreparedOrder(Request, order.ID, out Error);
            if (!b)
            {
                return false;
            }

            OrderID = order.ID;
            return true;
        }
    }
}
