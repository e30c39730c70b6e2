/*
 * Fetches account, currency and index data from the exchange over an open WebSocket, and reads
 * instruments from a per-currency map. Each network method follows the same round trip. It builds
 * a per-call state object and resets its result fields. It serializes a request message and
 * registers the state object's parse method in pendingCallbacks under the message ID. It then
 * enqueues the message and blocks in WaitForResponse on the state object's call counter. Failures
 * return null or NaN, and any exception is logged and swallowed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using zalneBex;
using Fendetix;
using WebSocketSharp;

namespace App.Trading
{
    internal sealed partial class FendetixClient : IDisposable
    {
        /// <summary>
        /// Returns the parsed summary fields for one currency, or null when the socket is not open,
        /// the currency is empty, serialization yields nothing, or an exception occurs.
        /// </summary>
        public SortedDictionary<string, string> RequestAccountSummary(
          string currency,
          Dictionary<string, FendetixCurrency> currencyMap)
        {
            AccountSummaryRequest request = new AccountSummaryRequest();
            request.Currencies = currencyMap;
            try
            {
                // Details stays null unless ParseSummary fills it, so a request that never gets a
                // parsed reply returns null.
                request.Details = null;
                if (connection.Socket == null || connection.Socket.ReadyState != WebSocketState.Open)
                    return null;
                if (string.IsNullOrEmpty(currency))
                    return null;

                // The validity flag and counter are reset before the callback is registered, so
                // the wait starts from zero.
                request.IsValid = false;
                request.CompletedCalls = 0L;
                AccountGetAccountSummaryRequest summaryRequest = new AccountGetAccountSummaryRequest();
                summaryRequest.Parameters.Currency = currency;
                string message = ToSafeString(summaryRequest);
                if (string.IsNullOrEmpty(message))
                    return null;

                request.OnComplete = new Action<string>(request.ParseSummary);
                // If the message ID is already registered, the existing entry is merged through
                // GetCallback instead of being added again.
                pendingCallbacks.AddOrUpdate(summaryRequest.MessageID, request.OnComplete, new Func<string, Action<string>, Action<string>>(request.GetCallback));
                pendingMessages.Enqueue(message);
                // The counter is passed by reference, so WaitForResponse sees changes made to it
                // after the call begins.
                WaitForResponse(ref request.CompletedCalls);
                FendetixOrderRequest.GetFendetixLogger(116, 31).DebugFormat(global::Fendetix.Resources.Fendetix.GetString(5, 1023190827, 6L), (object)request.IsValid);
                // The result is read only after the wait returns, so it reflects whatever
                // ParseSummary stored by then.
                return request.Details;
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Fills the shared currencies map from the server's list and then adds one extra entry
        /// built locally; the map is left unchanged when the socket is closed or the message is
        /// empty.
        /// </summary>
        private void LoadCurrencies()
        {
            try
            {
                CurrenciesRequest request = new CurrenciesRequest();
                request.Currencies = new List<FendetixCurrency>();
                if (connection.Socket == null || connection.Socket.ReadyState != WebSocketState.Open)
                    return;

                request.IsValid = false;
                request.CompletedCalls = 0L;
                DataGetCurrenciesRequest currenciesRequest = new DataGetCurrenciesRequest();
                string message = ToSafeString(currenciesRequest);
                if (string.IsNullOrEmpty(message))
                    return;

                request.OnComplete = new Action<string>(request.ParseCurrencies);
                pendingCallbacks.AddOrUpdate(currenciesRequest.MessageID, request.OnComplete, new Func<string, Action<string>, Action<string>>(request.GetCallback));
                pendingMessages.Enqueue(message);
                WaitForResponse(ref request.CompletedCalls);
                FendetixOrderRequest.GetFendetixLogger(260, 367).DebugFormat(FendetixOrderRequest.DecryptText(6, 1237256032, null), (object)request.IsValid, (object)(request.Currencies != null ? request.Currencies.Count : 0));

                // Each fetched currency is keyed by its Currency code; when that code is already
                // present, the resolver's ResolveCurrency decides which value is kept.
                foreach (FendetixCurrency currency in request.Currencies)
                {
                    CurrencyResolver resolver = new CurrencyResolver();
                    resolver.Fallback = currency;
                    currencies.AddOrUpdate(resolver.Fallback.Currency, resolver.Fallback, new Func<string, FendetixCurrency, FendetixCurrency>(resolver.ResolveCurrency));
                }

                // The fallback entry is added after the fetched list, so a clash with a fetched
                // code is settled by request.GetCurrency.
                request.Fallback = new FendetixCurrency()
                {
                    Currency = BookNativeMethods.GetString(11L, '\u000E', 551954087, 6),
                    CurrencyLong = EmbeddedAssemblyResolver.DecryptString(752558447, 7, 5L, typeof(AccountGetSubAccountsResponse))
                };
                currencies.AddOrUpdate(request.Fallback.Currency, request.Fallback, new Func<string, FendetixCurrency, FendetixCurrency>(request.GetCurrency));
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }
        }

        /// <summary>
        /// Returns a cached value when one passes IsPriceValid; otherwise it asks the server and
        /// returns the parsed value, or NaN on any failure.
        /// </summary>
        public double GetIndexValue(string currency)
        {
            try
            {
                IndexRequest request = new IndexRequest();
                string key = currency;
                // The cache key is normalized differently from the request. A currency that lacks
                // the resolved text is trimmed and lowercased, and another resolved text is
                // appended to it. The server request still sends the currency as given.
                if (!CollectionHelpers.ContainsText(key, EmbeddedAssemblyResolver.DecryptString(752558433, 5, 4L, typeof(InstrumentLookup)), 986, 'ΰ'))
                    key = ChannelNameBuilder.ConcatText(OptionSelectionWindow.TrimText(key, 'ǵ', 426).ToLower(), EmbeddedAssemblyResolver.DecryptString(752558444, 8, 6L, typeof(HelperMethods)), 'Ϧ', 979);

                double cached;
                // A cached entry is used only when IsPriceValid accepts it; a rejected entry falls
                // through to a fresh server request.
                if (indexPrices.TryGetValue(key, out cached) && EmbeddedAssemblyResolver.ResourceAssemblyLoader.IsPriceValid(cached, 476, 476))
                    return cached;

                if (connection.Socket == null || connection.Socket.ReadyState != WebSocketState.Open)
                    return double.NaN;
                if (string.IsNullOrEmpty(currency))
                    return double.NaN;

                // IndexValue starts as NaN, so a wait that ends without a parsed reply returns
                // NaN.
                request.IndexValue = double.NaN;
                request.CompletedCalls = 0L;
                DataGetIndexRequest indexRequest = new DataGetIndexRequest();
                indexRequest.Parameters.Currency = currency;
                string message = ToSafeString(indexRequest);
                if (string.IsNullOrEmpty(message))
                    return double.NaN;

                request.OnComplete = new Action<string>(request.ParseIndex);
                pendingCallbacks.AddOrUpdate(indexRequest.MessageID, request.OnComplete, new Func<string, Action<string>, Action<string>>(request.GetCallback));
                pendingMessages.Enqueue(message);
                WaitForResponse(ref request.CompletedCalls);
                FendetixOrderRequest.GetFendetixLogger(536, 627).DebugFormat(ControlEventBinder.GetString(typeof(HistoricalDataSubscriptionRequest), 7, 2059983891), (object)request.IndexValue.ToString("0", CultureInfo.InvariantCulture));
                return request.IndexValue;
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
                return double.NaN;
            }
        }

        /// <summary>
        /// Works like GetIndexValue, but the lowercased index name itself is both the cache key and
        /// the requested instrument name.
        /// </summary>
        public double GetIndexPrice(string indexName)
        {
            try
            {
                IndexPriceRequest request = new IndexPriceRequest();
                if (string.IsNullOrEmpty(indexName))
                    return double.NaN;

                // Lowercasing here means "BTC" and "btc" share a single cache entry and are sent
                // as the same request.
                indexName = indexName.ToLower();
                double cached;
                if (indexPrices.TryGetValue(indexName, out cached) && EmbeddedAssemblyResolver.ResourceAssemblyLoader.IsPriceValid(cached, 516, 516))
                    return cached;

                if (connection.Socket == null || connection.Socket.ReadyState != WebSocketState.Open)
                    return double.NaN;

                request.IndexPrice = double.NaN;
                request.CompletedCalls = 0L;
                DataGetIndexPriceRequest indexPriceRequest = new DataGetIndexPriceRequest();
                indexPriceRequest.Parameters.IndexInstrumentName = indexName;
                string message = ToSafeString(indexPriceRequest);
                if (string.IsNullOrEmpty(message))
                    return double.NaN;

                request.OnComplete = new Action<string>(request.ParsePrice);
                pendingCallbacks.AddOrUpdate(indexPriceRequest.MessageID, request.OnComplete, new Func<string, Action<string>, Action<string>>(request.GetCallback));
                pendingMessages.Enqueue(message);
                WaitForResponse(ref request.CompletedCalls);
                FendetixOrderRequest.GetFendetixLogger(35, 72).DebugFormat(ChannelNameBuilder.GetString('ö', 1298078292, typeof(LoginForm), 3), (object)request.IndexPrice.ToString(BookNativeMethods.GetString(0L, 'õ', 551953585, 7), CultureInfo.InvariantCulture));
                return request.IndexPrice;
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
                return double.NaN;
            }
        }

        /// <summary>
        /// Looks up the trimmed, lowercased currency and returns only the instruments that
        /// IsSpotKind accepts. It returns null when the key is missing or maps to null, and an
        /// empty list when the key exists but nothing matches.
        /// </summary>
        public List<FendetixInstrument> GetInstrumentsByCurrency(string currency)
        {
            List<FendetixInstrument> instruments;
            if (!instrumentsByCurrency.TryGetValue(OptionSelectionWindow.TrimText(currency, 'Ì', 147).ToLower(), out instruments))
                return null;
            if (instruments == null)
                return null;
            // ToList returns a new list, so callers can modify the result without changing the
            // stored map entry.
            return instruments.Where(AuthHandlers.Instance.IsSpotKind).ToList();
        }

        /// <summary>
        /// Uses the same lookup and null rules as GetInstrumentsByCurrency, but keeps only the
        /// instruments that IsFutureKind accepts.
        /// </summary>
        public List<FendetixInstrument> GetFilteredInstruments(string currency)
        {
            List<FendetixInstrument> instruments;
            if (!instrumentsByCurrency.TryGetValue(OptionSelectionWindow.TrimText(currency, '\u0382', 989).ToLower(), out instruments))
                return null;
            if (instruments == null)
                return null;
            return instruments.Where(AuthHandlers.Instance.IsFutureKind).ToList();
        }
    }
}
