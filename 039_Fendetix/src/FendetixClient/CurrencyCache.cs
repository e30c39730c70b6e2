/*
 * Builds and keeps one cache entry per currency code, holding that currency's symbol selection
 * together with its futures and option lists. GetOrCreate first resolves three shared currency
 * descriptions by name from the symbol manager connection. It then builds a non-tradable
 * SymbolSelection for the currency, fills in broker order parameters and stores the entry in a
 * static dictionary. GetExpirations and the call/put getters read the Options list to return
 * upcoming expiry dates and per-day option chains sorted by strike. A separate static concurrent
 * map supports looking up instruments by name.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mime;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace FendetixClient
{
    /// <summary>
    /// Instances are made only through GetOrCreate, which fills Currency and Selection before
    /// storing the entry.
    /// </summary>
    internal sealed class CurrencyCache
    {
        public CurrencyCache()
        {
        }

        /// <summary>
        /// False for an empty list as well as a null one, so callers can test for content without a
        /// separate count check.
        /// </summary>
        public bool HasFutures
        {
            get { return Futures != null && Futures.Count > 0; }
        }

        public bool HasOptions
        {
            get { return Options != null && Options.Count > 0; }
        }

        /// <summary>
        /// Returns null for a null currency and the stored entry for a code already seen. The
        /// lookup uses the raw Currency string with the default case-sensitive comparer, so "btc"
        /// and "BTC" produce two separate entries.
        /// </summary>
        public static CurrencyCache GetOrCreate(Fendetix.FendetixCurrency currency, SortedDictionary<string, string> settings)
        {
            // Runs before the null check, so even a call with null fills the shared currency
            // fields.
            EnsureCurrencies();
            if (currency == null)
            {
                return null;
            }
            if (Cache.ContainsKey(currency.Currency))
            {
                return Cache[currency.Currency];
            }
            var cache = new CurrencyCache
            {
                Currency = currency
            };
            var selection = new DataFeed.SymbolSelection
            {
                DataFeed = ControlHelperB.DecodeString(typeof(Fendetix.CtlOptionDOM.b), 243690935, 8, 5),
                SecurityType = InstrumentMapper.DecodeString(null, null, 1197919866, 2),
                Symbol = ControlHelperB.Concat(JsonRestSerializer.ToLowerText(InstrumentMapper.TrimText(currency.Currency, 249, 255), 638, 'Ȣ'), Fendetix.Properties.Resources.DecodeString(6, null, 356905992), 140, 155)
            };
            JsonSettings.SetDescription(selection, currency.CurrencyLong, '\u0302', '\u0363');
            selection.Currency = currency.Currency;
            selection.CurrencyID = AssemblyAccess.Concat(JsonSettings.ToUpperText(InstrumentMapper.TrimText(currency.Currency, 963, 965), 785, 860), InstrumentBuilder.LookupString(2, 787916785, 6, typeof(Fendetix.TickerUnSubscriptionRequest)), 93, '3');
            selection.LocalSymbol = currency.Currency;
            // Fixed flags for every currency selection: it is marked as not tradable and without a
            // historical chart, but usable as the exchange rate in put-call parity.
            selection.CategoryID = 3;
            selection.DefaultNotionalMode = new DataFeed.NotionalMode?((DataFeed.NotionalMode)1);
            selection.CanHaveHistoricalChart = false;
            selection.CanTrade = false;
            selection.UseAsExchangeRateInPutCallParity = true;
            // Reads PrimaryCurrency.Index, so this step needs EnsureCurrencies to have found the
            // primary currency by name.
            JsonRestSerializer.SetQuoteCurrencyId(selection, PrimaryCurrency.Index, 398, 'ǵ');
            Guards.SetHistoricalPriceQuote(selection, true, 910, 911);
            OrderAmountCalculator.SetMontecarloDefault(selection, true, 881, '\u0328');
            cache.Selection = selection;

            // Creates the broker order parameters when the helper reports them equal to null, so
            // that the Name and Account assignments below have an object to write to.
            if (AssemblyResolveHandler.AreOrderParametersEqual<DataFeed.BrokerOrderParameters, DataFeed.BrokerOrderParameters>(cache.Selection.BrokerOrderParameters, null, 860, 856))
            {
                cache.Selection.BrokerOrderParameters = new DataFeed.BrokerOrderParameters();
            }
            if (settings != null)
            {
                string name;
                // A missing key is treated like an empty value, and the default name is replaced
                // only by a non-empty setting.
                if (!settings.TryGetValue(InstrumentMapper.DecodeString(null, null, 1197919811, 0), out name))
                {
                    name = string.Empty;
                }
                if (!string.IsNullOrEmpty(name))
                {
                    cache.Selection.BrokerOrderParameters.Name = name;
                }
            }
            // The account is the trimmed, upper-cased code, for example " eth " becomes "ETH",
            // while the cache key keeps the untrimmed code.
            cache.Selection.BrokerOrderParameters.Account = currency.Currency.Trim().ToUpper();
            Cache.Add(currency.Currency, cache);
            return cache;
        }

        public static Fendetix.FendetixInstrument FindInstrument(string name)
        {
            // Returns null when the name is not present; ConcurrentDictionary throws for a null
            // name.
            return InstrumentsByName.TryGetValue(name, out Fendetix.FendetixInstrument instrument) ? instrument : null;
        }

        /// <summary>
        /// Collects expiry timestamps from non-null option entries that have an instrument with an
        /// expiration timestamp. Each timestamp is converted from Unix time to local time. Sentinel
        /// min/max values and dates whose day lies before today's date are dropped.
        /// </summary>
        public List<DateTime> GetExpirations()
        {
            // The set removes exact duplicate timestamps only, so two expiries on the same day at
            // different times both remain.
            var expirations = new HashSet<DateTime>();
            DateTime now = InstrumentBuilder.UtcNowOrDefault(724, 765);
            DateTime today = JsonRestSerializer.GetDatePart(ref now, 699, 660);
            foreach (var item in Options)
            {
                if (item is InstrumentBuilder && item.Instrument != null && item.Instrument.ExpirationTimestamp.HasValue)
                {
                    DateTime timestamp = SubscriptionManager.FromUnixTime(item.Instrument.ExpirationTimestamp.Value);
                    DateTime dateTime = AssemblyAccess.ToLocalTime(ref timestamp, 358, 383);
                    if (!JsonRestSerializer.DatesEqual(dateTime, DateTime.MinValue, 721, '\u02F4')
                        && !JsonRestSerializer.DatesEqual(dateTime, DateTime.MaxValue, 788, '\u0331')
                        && !InstrumentMapper.IsBefore(JsonRestSerializer.GetDatePart(ref dateTime, 340, 379), today, 869, 851))
                    {
                        expirations.Add(dateTime);
                    }
                }
            }
            // The set has no order, so its items are copied into a list and sorted ascending.
            var result = new List<DateTime>();
            foreach (DateTime expiration in expirations)
            {
                result.Add(expiration);
            }
            result.Sort();
            return result;
        }

        /// <summary>
        /// Compares calendar days only, so an expiry passed as 16:00 matches every option expiring
        /// at any time on that day. Returns null for NONE, a sentinel date or a past day, and
        /// otherwise a possibly empty list.
        /// </summary>
        private List<InstrumentBuilder> GetOptions(DateTime expiry, DataFeed.OptionSeries series)
        {
            expiry = JsonRestSerializer.GetDatePart(ref expiry, 296, 263);
            if (series == DataFeed.OptionSeries.NONE
                || JsonRestSerializer.DatesEqual(expiry, DateTime.MinValue, 963, '\u03E6')
                || JsonRestSerializer.DatesEqual(expiry, DateTime.MaxValue, 845, '\u0368'))
            {
                return null;
            }
            DateTime now = InstrumentBuilder.UtcNowOrDefault(889, 848);
            if (InstrumentMapper.IsBefore(expiry, JsonRestSerializer.GetDatePart(ref now, 552, 519), 147, 165))
            {
                return null;
            }
            var result = new List<InstrumentBuilder>();
            foreach (var item in Options)
            {
                if (item != null && item.OptionElement != null && !JsonSettings.DatesDiffer(JsonRestSerializer.GetDatePart(ref item.OptionElement.Expiry, 622, 577), expiry, 39, '-') && item.OptionElement.Series == series)
                {
                    result.Add(item);
                }
            }
            // Sorted ascending by strike so callers receive the chain in strike order.
            return result.OrderBy(option => option.OptionElement.Strike).ToList();
        }

        public List<InstrumentBuilder> GetCallOptions(DateTime expiry)
        {
            return GetOptions(expiry, DataFeed.OptionSeries.CALL);
        }

        public List<InstrumentBuilder> GetPutOptions(DateTime expiry)
        {
            return GetOptions(expiry, DataFeed.OptionSeries.PUT);
        }

        /// <summary>
        /// Each field is looked up only while it is still null, so a name that was not found is
        /// searched again on the next call.
        /// </summary>
        private static void EnsureCurrencies()
        {
            if (PrimaryCurrency == null)
            {
                PrimaryCurrency = FindCurrency(Fendetix.Properties.Resources.DecodeString(2, null, 356906003));
            }
            if (SecondaryCurrency == null)
            {
                SecondaryCurrency = FindCurrency(ControlHelperB.DecodeString(typeof(Fendetix.HistoricalDataUnSubscriptionRequest), 243690957, 26, 5));
            }
            if (TertiaryCurrency == null)
            {
                TertiaryCurrency = FindCurrency(DomainHelper.DecodeString(1108905255, 6, 6));
            }
        }

        /// <summary>
        /// Linear scan of the connection's currencies that stops at the first entry whose name
        /// matches, copying its key, name and symbol; returns null when nothing matches.
        /// </summary>
        private static AssemblyResolveHandler FindCurrency(string name)
        {
            AssemblyResolveHandler result = null;
            IEnumerator<KeyValuePair<int, SymbolManagerConnector.CurrencyDescription>> enumerator = SymbolManagerConnector.Connection.currencies.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<int, SymbolManagerConnector.CurrencyDescription> current = enumerator.Current;
                    if (current.Value != null && Guards.TextEquals(current.Value.Name, name, 449, 460))
                    {
                        result = new AssemblyResolveHandler
                        {
                            Index = current.Key,
                            Name = current.Value.Name,
                            Symbol = current.Value.Symbol
                        };
                        break;
                    }
                }
            }
            finally
            {
                // The finally block disposes the enumerator after the break and also when an
                // exception is thrown.
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
            return result;
        }

        public readonly List<InstrumentMapper> Futures = new List<InstrumentMapper>();

        public readonly List<InstrumentBuilder> Options = new List<InstrumentBuilder>();

        public readonly DataFeed.OptionChain Chain = new DataFeed.OptionChain();

        public Fendetix.FendetixCurrency Currency;

        public DataFeed.SymbolSelection Selection;

        public static AssemblyResolveHandler PrimaryCurrency;

        public static AssemblyResolveHandler SecondaryCurrency;

        public static AssemblyResolveHandler TertiaryCurrency;

        /// <summary>
        /// Keyed by the raw currency code; nothing in this class removes entries, so each entry
        /// lives for the rest of the process.
        /// </summary>
        private static readonly Dictionary<string, CurrencyCache> Cache = new Dictionary<string, CurrencyCache>();

        /// <summary>
        /// Concurrent map read by FindInstrument; it is independent of the per-currency entries.
        /// </summary>
        public static readonly ConcurrentDictionary<string, Fendetix.FendetixInstrument> InstrumentsByName = new ConcurrentDictionary<string, Fendetix.FendetixInstrument>();
    }
}
