/*
 * Nested helper classes for the SaxoBank data feed. AccountLoader refills Feed.accounts page by
 * page over REST, then builds a streaming connection whose quote, depth, order status and
 * portfolio events it passes on to the feed's own subscribers. The smaller classes each hold
 * captured state, such as the feed, a symbol, a threshold or request ids, for one callback:
 * min-tick lookup, account matching, bar filtering, or a history or implied-volatility request.
 * The loading and subscribing methods return false on failure and set ErrorMessage on some failure
 * paths.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using App.Streaming;
using calneVo;
using zalneBex;
using DataFeed;
using Newtonsoft.Json;
using RestSharp;

namespace SaxoBank
{
    using SymbolSelection = DataFeed.SymbolSelection;
    public partial class SaxoBank : IDataFeed
    {
        private sealed partial class AccountLoader
        {
            internal bool LoadAccountDetails()
            {
                try
                {
                    // The list is cleared before the first request, so after a false return it
                    // holds only the pages added before the failure.
                    Feed.accounts.Clear();
                    string resource = AppHelpers.ResolveText(null, 595813331, 5, null);
                    // Each response's NextURL becomes the next resource until it is null or empty.
                    // For example, if page one has a NextURL and page two has none, both pages'
                    // Results are added and the loop breaks.
                    do
                    {
                        RestRequest request = new RestRequest(resource, Method.GET);
                        IRestResponse response = Feed.restClient.Execute(request);
                        // Any status other than 200 OK stops the whole load. The message combines
                        // the status with the base URL followed by the resource.
                        if (response.StatusCode != HttpStatusCode.OK)
                        {
                            Uri baseUrl = Feed.restClient.BaseUrl;
                            // A null base URL becomes null text, which string.Concat treats as
                            // empty, so the message still shows the resource.
                            string baseUrlText = baseUrl == null ? null : baseUrl.ToString();
                            ErrorMessage = string.Format(global::SaxoBank.Resources.SaxoBank.LocalizedText21(),
                                response.StatusCode.ToString(), string.Concat(baseUrlText, resource));
                            return false;
                        }

                        AccountDetailsResponse accounts = null;
                        // A parse exception is logged and turned into null, so the single null
                        // check below handles it.
                        try
                        {
                            accounts = JsonConvert.DeserializeObject<AccountDetailsResponse>(response.Content);
                        }
                        catch (Exception e)
                        {
                            Logger.DFSaxo.Error(e);
                            ErrorMessage = e.Message;
                            accounts = null;
                        }

                        if (accounts == null)
                        {
                            return false;
                        }

                        // A page without Results fails the load, even though results from earlier
                        // pages stay in the list.
                        if (accounts.Results == null)
                        {
                            return false;
                        }

                        // AddRange appends each page in order and does no duplicate filtering
                        // across pages.
                        Feed.accounts.AddRange(accounts.Results);

                        if (string.IsNullOrEmpty(accounts.NextURL))
                        {
                            break;
                        }

                        resource = accounts.NextURL;
                    } while (true);

                    return true;
                }
                catch (Exception e)
                {
                    // This outer catch covers exceptions from executing the request. It only logs
                    // and leaves ErrorMessage unchanged.
                    Logger.DFSaxo.Error(e);
                    return false;
                }
            }

            internal bool SubscribeEvents()
            {
                try
                {
                    // The cache connection and database are set up before the streaming client
                    // exists. Connect comes last, after every handler is attached.
                    InstrumentCache2.OpenConnection();
                    Feed.InitializeDatabase();
                    Feed.connection = new StreamingClient(Feed);
                    // The ?? assignment creates each delegate once and keeps it in its field, so
                    // repeated subscriptions reuse the same instance.
                    Feed.connection.NewQuote += QuoteHandler ?? (QuoteHandler = OnTick);
                    Feed.connection.MarketDepthUpdated += MarketDepthHandler ?? (MarketDepthHandler = OnMarketDepth);
                    Feed.connection.MultiLegQuoteReceived += MultiLegQuoteHandler ?? (MultiLegQuoteHandler = OnMultiLegTick);
                    Feed.connection.MultiLegDepthUpdated += MultiLegMarketDepthHandler ?? (MultiLegMarketDepthHandler = OnMultiLegMarketDepth);
                    Feed.connection.OrderStatusChanged += OrderStatusHandler ?? (OrderStatusHandler = OnOrderStatus);
                    Feed.connection.PortfolioChanged += PortfolioChangedHandler ?? (PortfolioChangedHandler = OnSymbolSelection);
                    Feed.connection.Connect();
                    return true;
                }
                catch (Exception e)
                {
                    Logger.DFSaxo.Error(e);
                    ErrorMessage = e.Message;
                    return false;
                }
            }

            /// <summary>
            /// The tick is processed first and then forwarded only when the value read from
            /// Feed.isInitialized2 is true and a subscriber exists. Exceptions are logged here and
            /// do not reach the streaming client.
            /// </summary>
            internal void OnTick(Tick args)
            {
                try
                {
                    if (args == null)
                        return;
                    JsonRestSerializer.ProcessTickItem(args, 136, 224);
                    if (!GridPanelConfigurator.GetThreadSafeValue(Feed.isInitialized2, 457, 'ǩ'))
                        return;
                    // The handler is copied to a local before the null check, so the invocation
                    // uses the same delegate that was checked.
                    NewQuoteHandler newQuoteHandler = Feed.ConnectionHolder.NewQuote;
                    if (newQuoteHandler == null)
                        return;
                    newQuoteHandler(args);
                }
                catch (Exception ex)
                {
                    Logger.DFSaxo.Error(ex);
                }
            }

            /// <summary>
            /// Unlike OnTick there is no try/catch here, so a subscriber's exception propagates to
            /// whatever raised the event.
            /// </summary>
            internal void OnMarketDepth(DataFeed.MarketDepth args)
            {
                if (args == null)
                    return;
                UpdateMarketDepthHandler marketDepthHandler = Feed.ConnectionHolder.UpdateMarketDepth;
                if (marketDepthHandler == null)
                    return;
                marketDepthHandler(args);
            }

            /// <summary>
            /// This mirrors OnTick for multi-leg quotes: process, check the same flag, then
            /// forward.
            /// </summary>
            internal void OnMultiLegTick(MultiLegTick args)
            {
                try
                {
                    if (args == null)
                        return;
                    AccountSelector.ProcessMultiLegTick(args, 91, 38);
                    if (!GridPanelConfigurator.GetThreadSafeValue(Feed.isInitialized2, 775, '̧'))
                        return;
                    NewMultiLegQuoteHandler multiLegQuoteHandler = Feed.ConnectionHolder.NewMultiLegQuote;
                    if (multiLegQuoteHandler == null)
                        return;
                    multiLegQuoteHandler(args);
                }
                catch (Exception ex)
                {
                    Logger.DFSaxo.Error(ex);
                }
            }

            internal void OnMultiLegMarketDepth(MultiLegMarketDepth args)
            {
                if (args == null)
                    return;
                UpdateMultiLegMarketDepthHandler multiLegMarketDepthHandler = Feed.ConnectionHolder.UpdateMultiLegMarketDepth;
                if (multiLegMarketDepthHandler == null)
                    return;
                multiLegMarketDepthHandler(args);
            }

            /// <summary>
            /// The sender passed in by the streaming client is ignored, and the notification is
            /// raised with the feed itself as sender.
            /// </summary>
            internal void OnOrderStatus(IDataFeed sender, RealMarketOrder args)
            {
                if (args == null)
                    return;
                OrderStatusNotificationHandler notificationHandler = Feed.orderStatusHandler;
                if (notificationHandler == null)
                    return;
                notificationHandler(Feed, args);
            }

            internal void OnSymbolSelection(SymbolSelection args)
            {
                if (args == null)
                    return;
                // The null-conditional Invoke reads the handler once, so nothing is raised when
                // there are no subscribers.
                Feed.portfolioChangedHandler?.Invoke(args);
            }

            internal void RestoreSession()
            {
                Feed.RestoreSession();
            }
        }

        /// <summary>
        /// SetReadyFlag has the EventHandler signature, so it can be attached to an event and sets
        /// ReadyFlag to true when that event fires.
        /// </summary>
        internal sealed class LogOutState
        {
            public ThreadSafeBool ReadyFlag;

            internal void SetReadyFlag(object sender, EventArgs e)
            {
                global::SaxoBank.Resources.SaxoBank.SetThreadSafeFlag(ReadyFlag, true, '\u0092', '\u0092');
            }
        }

        /// <summary>
        /// Holds an account id for a predicate. A null account never matches, and the comparison
        /// itself is delegated to MatchText.
        /// </summary>
        private sealed class AccountFilter2
        {
            public string AccountId;

            internal bool Matches(AccountDetails account)
            {
                if (account == null)
                    return false;
                return NotBookedDetailPanel.MatchText(account.AccountID, AccountId, 'X', '=');
            }
        }

        /// <summary>
        /// Captures the feed and a symbol so that a tick-to-min-tick delegate can be passed where
        /// only the tick is supplied.
        /// </summary>
        private sealed class OrderLogSource
        {
            public SaxoBank Feed;
            public SymbolSelection Symbol;

            internal double GetMinTick3(double tick)
            {
                return Feed.GetMinTick(Symbol, tick);
            }
        }

        /// <summary>
        /// Has the same shape and behaviour as OrderLogSource, but is used through GetMinTick2.
        /// </summary>
        private sealed class PrevTickContext
        {
            public SaxoBank Feed;
            public SymbolSelection Symbol;

            internal double GetMinTick2(double tick)
            {
                return Feed.GetMinTick(Symbol, tick);
            }
        }

        private sealed class BarBeforeFilter
        {
            public DateTime Threshold;

            /// <summary>
            /// The comparison is strictly earlier, so a bar dated exactly at Threshold is not
            /// counted as before it.
            /// </summary>
            internal bool IsBefore(Bar bar)
            {
                return MarginOverviewPanel.GetBarDate(bar, 558, 600) < Threshold;
            }
        }

        private sealed class HistoryRequest
        {
            public SaxoBank Feed;
            public ChartSelection Chart;
            public Guid RequestId;
            public OnGetHistoryAsyncCompletedDelegate CompletedHandler;
            public Guid RequestKey;

            /// <summary>
            /// The completion handler is called in finally, so the caller always hears back. On
            /// failure it receives null bars and the exception message. Error starts empty, so a
            /// run without an error message reports an empty string.
            /// </summary>
            internal void RunHistoryRequest()
            {
                string error = string.Empty;
                List<Bar> bars = null;
                try
                {
                    // RequestId is passed to GetHistory, while RequestKey is what the completion
                    // handler reports back.
                    bars = Feed.GetHistory(Chart, out error, RequestId);
                }
                catch (Exception ex)
                {
                    Logger.DFSaxo.Error(ex);
                    bars = null;
                    error = ex.Message;
                }
                finally
                {
                    CompletedHandler?.Invoke(Feed, RequestKey, bars, error);
                }
            }
        }

        private sealed class ImpliedVolatilityRequest
        {
            public OnGetImpliedVolatilityHistoryDelegate ImpliedVolatilityHandler;
            public SaxoBank Feed;
            public Guid RequestId;

            /// <summary>
            /// Blocks the calling thread for 50 ms, then reports false with resolved text and null
            /// data. No history is fetched here.
            /// </summary>
            internal void RunImpliedVolatilityRequest()
            {
                Task.Delay(50).Wait();
                ImpliedVolatilityHandler?.Invoke(Feed, RequestId, false, ComboBoxHelper.ResolveText(null, 3, 1590166033), null);
            }
        }
    }
}
