/*
 * Serves the data-feed and account side of the broker connector: it lists active accounts,
 * resolves an account from a display string, does tick-size arithmetic, forwards quote
 * subscriptions to the streaming connection and sends closing-order PUT requests over REST. Most
 * members check for a null connection, selection or client first and return a neutral default.
 * Tick stepping and rounding all go through GetMinTick, which falls back to 0.001 when no tick map
 * is available.
 */
using System;
using System.Collections.Concurrent;

using calneVo;
using zalneBex;

using DataFeed;

using RestSharp;
using App.Streaming;

using SymbolManagerConnector;

using System.Net;
using SaxoBank.Resources;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;


namespace SaxoBank
{
    using SymbolSelection = DataFeed.SymbolSelection;

    public partial class SaxoBank : IDataFeed
    {
        /// <summary>
        /// Picks active accounts by ascending AccountID and skips any that yield no order
        /// parameters; the final sort by GetAccountKey decides the returned order.
        /// </summary>
        public List<BrokerOrderParameters> GetAllAccounts()
        {
            var accounts = new List<BrokerOrderParameters>();

            foreach (AccountDetails item in this.accounts.Where(x => x.Active == true).OrderBy(x => x.AccountID))
            {
                var broker = item.GetBrokerOrderParameters();
                if (broker == null)
                    continue;

                accounts.Add(broker);
            }

            return accounts.OrderBy(GetAccountKey).ToList();
        }

        public BrokerOrderParameters GetBrokerOrderParametersFromAccountString(string accountString)
        {
            if (string.IsNullOrEmpty(accountString))
                return null;

            // Example: with "X] Main 12345 (Saxo Bank)" and ShortDataFeedName "X", the split on
            // ']' gives "X" and " Main 12345 ", the prefix check passes, and the space split then
            // yields "Main" and "12345".
            string[] accountStringSplit = accountString.Replace("(Saxo Bank)", string.Empty).Split(new char[] { ']' });

            if (!(accountStringSplit is string[]))
                return null;

            if (accountStringSplit.Length < 2)
                return null;

            if (accountStringSplit[0].Trim() != ShortDataFeedName)
                return null;

            accountStringSplit = accountStringSplit[1].Trim().Split(new char[] { ' ' });
            if (!(accountStringSplit is string[]))
                return null;

            if (accountStringSplit.Length < 2)
                return null;

            // At least two space-separated tokens are required, so a bare ID with nothing before
            // it is rejected; the last token must equal a known AccountID.
            var newpositionAccount = accountStringSplit[accountStringSplit.Length - 1].Trim();

            var accountobj = accounts.FirstOrDefault(x => x.AccountID == newpositionAccount);
            if (accountobj == null)
                return null;

            // Builds a fresh object carrying only DisplayName and AccountID, rather than the
            // fuller result of GetBrokerOrderParameters.
            return new BrokerOrderParameters()
            {
                Name = accountobj.DisplayName,
                Account = accountobj.AccountID
            };
        }

        public void DisableRealTimeNotifications()
        {
            // Clears the shared isInitialized2 flag, which EnableRealTimeNotifications sets again.
            isInitialized2.Value = false;
        }

        public void EnableRealTimeNotifications()
        {
            isInitialized2.Value = true;
        }

        public List<ConnectedItemInfo> GetConnectedItems()
        {
            // Returns null, not an empty list, when there is no connection.
            return connection?.GetConnectedItems();
        }

        public DateTime GetLastQuoteDateTime()
        {
            // DateTime.MinValue stands for "no connection, no quote time".
            if (connection == null)
                return DateTime.MinValue;

            return connection.GetLastUpdate();
        }

        /// <summary>
        /// Price is passed so a selection with a TicksMap can return a price-dependent tick size;
        /// every other case yields 0.001.
        /// </summary>
        public double GetMinTick(SymbolSelection Selection, double Price)
        {
            if (Selection == null)
                return 0.001;

            if (Selection.TicksMap != null)
            {
                return Selection.GetMinTick(Price);
            }

            return 0.001;
        }

        public double GetNextTick(SymbolSelection selection, double price)
        {
            if (selection == null)
                return price;

            // The lambda lets the connection helper ask for the tick size at whatever price it
            // steps from, so the step follows price bands.
            return Connection.GetNextTick(x => GetMinTick(selection, x), price);
        }

        public double GetPrevTick(SymbolSelection selection, double price)
        {
            if (selection == null)
                return price;

            return Connection.GetPrevTick(x => GetMinTick(selection, x), price);
        }

        public int GetSubscribedCount()
        {
            if (connection == null)
                return 0;

            return connection.GetItemCount();
        }

        public void QuoteRequest(SymbolSelection Selection)
        {
        }

        public double RoundTick(SymbolSelection Selection, double Price)
        {
            if (Selection == null)
                return Price;

            var minTick = GetMinTick(Selection, Price);
            // Rounds with the tick size that applies at this price, so prices in different bands
            // use different increments.
            return Price.RoundTick(minTick);
        }

        public void Subscribe(SymbolSelection Selection, bool withPreciseVolume = true, bool withCache = true, OnSubscriptionCompletedDelegate onComplete = null)
        {
            connection?.QueueQuoteSymbol(Selection);

            // Fires even when the connection is null, then reporting a count of zero.
            FireSubscriptionsChanged(this, GetSubscribedCount());

            if (onComplete != null)
                onComplete(Selection, SubscriptionConnectionResult.CONNECTED); // must fire even is disconnected
        }

        public void SubscribeMarketDepth(SymbolSelection Selection, int numRows, OnSubscriptionCompletedDelegate onComplete = null)
        {
            // Market depth is not provided here; any callback is told NOT_CONNECTED immediately.
            if (onComplete != null)
                onComplete.Invoke(Selection, SubscriptionConnectionResult.NOT_CONNECTED);
        }

        public void UnSubscribe(SymbolSelection Selection)
        {
            connection?.QueueDepthSymbol(Selection);
        }

        public void UnSubscribeMarketDepth(SymbolSelection Selection)
        {
        }

        public void RestartSubscription(SymbolSelection Selection)
        {
        }

        public void RestartMarketDepth(SymbolSelection Selection)
        {
        }

        /// <summary>
        /// Appends the caller's query string to the closing-order endpoint; empty parameters or a
        /// missing client return silently, and any status other than 204 No Content is logged
        /// rather than thrown.
        /// </summary>
        internal void SendPutRequest(string parameters)
        {
            if (string.IsNullOrEmpty(parameters))
                return;

            if (restClient == null)
                return;

            var request = new RestRequest(string.Format(AuthFlow.BaseUrl + "/port/v1/positions/placeclosingorder?language=en&{0}", parameters), Method.PUT);

            IRestResponse response = restClient.Execute(request);
            if (response.StatusCode != HttpStatusCode.NoContent)
            {
                Logger.ErrorFormat(ResourceKeys.Dataadapter_LogOrderResponse, response.StatusCode.ToString());
            }
        }
    }
}
