// Holder classes of this part that are not in the source, written from their uses: the socket client's shared state
// (FendetixSocketClient.subscriptionState: credentials, run flag, message queues, last timestamps, handler lists) and
// SymbolMapper's cached description, and the socket client's reply closures (each keeps what its reply carried and
// counts the reply, as the closures in FendetixSocketClient.16.cs do).
using System;
using System.Collections.Concurrent;
using System.Threading;
using calneVo;
using Fendetix;
using Newtonsoft.Json;
using WebSocketSharp;

namespace App.Trading
{
    internal sealed partial class StringResolver
    {
        internal sealed class FeedState
        {
            internal Thread WorkerThread;
            internal ThreadSafeBool IsRunning;
            internal string ConnectionUrl;
            internal string SessionToken;
            internal string LastMessage;
            internal ConcurrentDictionary<string, bool> ActiveSubscriptions;
            internal ConcurrentDictionary<string, ulong> LastSequenceNumbers;
            internal ConcurrentDictionary<string, ulong> LastTradeIds;
            internal ConcurrentQueue<QuoteSubscriptionData> QuoteQueue;
            internal ConcurrentQueue<TickerSubscriptionData> TickerQueue;
            internal ConcurrentQueue<IndexSubscriptionData> IndexQueue;
            internal ConcurrentQueue<TradesSubscriptionData> TradesQueue;
            internal ConcurrentQueue<HistoricalDataSubscriptionParams> HistoricalQueue;
            internal EventHandler Connected;
            internal EventHandler<ErrorEventArgs> Error;
            internal EventHandler<IndexSubscriptionData> IndexReceived;
            internal EventHandler<HistoricalDataSubscriptionParams> HistoricalDataReceived;
            internal EventHandler<FendetixOpenOrder> OpenOrderReceived;
            internal EventHandler<FendetixTrade> TradeReceived;
        }
    }

    internal sealed partial class TradingSessionSelection
    {
        internal sealed class SymbolState
        {
            internal string Description;
        }
    }

    internal sealed partial class FendetixSocketClient
    {
        private sealed partial class ErrorHolder
        {
            internal FendetixError Error2;
            internal long CompletionCount;
            internal Action<string> Callback;
        }

        /// <summary>A subscribe reply: keeps its error and counts the reply.</summary>
        private sealed class BaseResponseErrorHandler
        {
            internal FendetixError Error3;
            internal long CompletionCount;
            internal Action<string> Callback;

            internal void HandleResponse(string v)
            {
                try
                {
                    BaseResponseDecoder response = JsonConvert.DeserializeObject<BaseResponseDecoder>(v);
                    if (response != null)
                    {
                        Error3 = response.Error;
                    }
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.DFFendetix.Error(ex);
                }
                finally
                {
                    Interlocked.Increment(ref CompletionCount);
                }
            }

            internal Action<string> SelectCallback(string v, Action<string> callback) => Callback;
        }

        /// <summary>The user-changes subscription reply: only counted.</summary>
        private sealed class SubscriptionResetHandler
        {
            internal long CompletionCount;
            internal Action<string> Callback;

            internal void ResetCounter(string v) => Interlocked.Increment(ref CompletionCount);

            internal Action<string> SelectCallback(string v, Action<string> callback) => Callback;
        }

        /// <summary>A cancel reply: keeps the cancelled order or the error and counts the reply.</summary>
        private sealed class CancelOrderState
        {
            internal FendetixError Error4;
            internal FendetixOpenOrder CancelledOrder;
            internal long CompletionCount;
            internal Action<string> Callback;

            internal void HandleResponse(string v)
            {
                try
                {
                    TradingCancelOrderResponse response = JsonConvert.DeserializeObject<TradingCancelOrderResponse>(v);
                    if (response != null)
                    {
                        Error4 = response.Error;
                        CancelledOrder = response.Result;
                    }
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.DFFendetix.Error(ex);
                }
                finally
                {
                    Interlocked.Increment(ref CompletionCount);
                }
            }

            internal Action<string> SelectCallback(string v, Action<string> callback) => Callback;
        }

        /// <summary>One trades update on its way to the handlers; a known instrument keeps the newer timestamp.</summary>
        private sealed class TradesState
        {
            internal TradesSubscriptionData Data;

            internal ulong GetTimestamp(string key, ulong current) => Data.Timestamp.Value;
        }
    }
}
