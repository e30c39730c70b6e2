/*
 * Keeps a process-wide registry of trading symbols keyed by instrument name, each holding a base
 * and quote currency, a SymbolSelection that sets how the symbol is shown and traded, and lists of
 * instrument and option mappings. FromInstrument builds and registers an entry the first time a
 * name is seen, setting selection flags by instrument kind and currency IDs from
 * SymbolManagerConnector's currency table. The static lookups scan every registered entry's
 * mapping lists to turn a connector symbol back into the registered Selection.Symbol. Instance
 * helpers derive sorted expiry dates, strike-sorted call and put lists, and a lazily built
 * "base/quote" description.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using Fendetix;

namespace App.Trading
{
	internal sealed class InstrumentSymbol
	{
		/// <summary>
		/// Registry keyed by InstrumentName, filled by FromInstrument and scanned by every lookup
		/// in this class.
		/// </summary>
		private static readonly ConcurrentDictionary<string, InstrumentSymbol> symbols = new ConcurrentDictionary<string, InstrumentSymbol>();

		/// <summary>
		/// Only read here, by FindInstrument.
		/// </summary>
		public static readonly ConcurrentDictionary<string, FendetixInstrument> InstrumentCache = new ConcurrentDictionary<string, FendetixInstrument>();

		public readonly List<InstrumentMapping> Instruments = new List<InstrumentMapping>();

		public readonly List<OptionChainMapper> Options = new List<OptionChainMapper>();

		public FendetixCurrency BaseCurrency;

		public FendetixCurrency QuoteCurrency;

		public SymbolSelection Selection;

		public readonly OptionChain Chain = new OptionChain();

		private string description;

		public string Description
		{
			get
			{
				// Any empty result is rebuilt on each read, so a symbol with no currency names
				// never caches; with CurrencyLong "Bitcoin" and a quote that only has Currency
				// "USD" the text is "Bitcoin/USD".
				if (string.IsNullOrEmpty(description))
				{
					description = BuildDescription();
				}
				return description;
			}
		}

		public bool HasInstruments
		{
			get
			{
				if (Instruments != null)
				{
					return Instruments.Count > 0;
				}
				return false;
			}
		}

		public bool HasOptions
		{
			get
			{
				if (Options != null)
				{
					return Options.Count > 0;
				}
				return false;
			}
		}

		public static ConcurrentDictionary<string, InstrumentSymbol> SymbolCache
		{
			get
			{
				return symbols;
			}
		}

		public static InstrumentSymbol FromInstrument(FendetixInstrument instrument, FendetixCurrency baseCurrency, FendetixCurrency quoteCurrency, SortedDictionary<string, string> settings)
		{
			// Missing inputs return null before the registry is touched.
			if (instrument == null || baseCurrency == null || quoteCurrency == null)
			{
				return null;
			}
			// An already registered name returns the stored entry unchanged, so the currencies and
			// settings passed now are ignored.
			if (symbols.ContainsKey(instrument.InstrumentName))
			{
				return symbols[instrument.InstrumentName];
			}
			InstrumentSymbol instrumentSymbol = new InstrumentSymbol
			{
				BaseCurrency = baseCurrency,
				QuoteCurrency = quoteCurrency
			};
			string item = instrument.DisplayName;
			if (string.IsNullOrEmpty(item))
			{
				item = instrument.InstrumentName;
			}
			// Defaults describe a non-tradable option symbol; the future branch below overrides
			// most of them.
			instrumentSymbol.Selection = new SymbolSelection
			{
				DataFeed = Broker.DataFeed,
				SecurityType = SecurityType.Option,
				Symbol = instrument.InstrumentName,
				Name = item,
				LocalSymbol = instrument.InstrumentName,
				CategoryID = 3,
				DefaultNotionalMode = NotionalMode.CurrencyNotional,
				CanHaveHistoricalChart = false,
				CanTrade = false,
				UseAsExchangeRateInPutCallParity = true,
				SimpleExchange = true,
				MontecarloDefault = true
			};
			// InstrumentType and Kind are separate fields; an option type only turns off the Monte
			// Carlo default.
			if (instrument.InstrumentType == "option")
			{
				instrumentSymbol.Selection.MontecarloDefault = false;
			}
			if (instrument.Kind == "future")
			{
				instrumentSymbol.Selection.SecurityType = SecurityType.Future;
				instrumentSymbol.Selection.CategoryID = 33;
				instrumentSymbol.Selection.SuggestedSecurityType = SecurityType.Spot;
				instrumentSymbol.Selection.CanHaveHistoricalChart = true;
				instrumentSymbol.Selection.CanTrade = true;
				instrumentSymbol.Selection.UseAsExchangeRateInPutCallParity = false;
				instrumentSymbol.Selection.SimpleExchange = false;
			}
			// A currency name absent from the connector table gives ID -1.
			instrumentSymbol.Selection.CurrencyID = FindCurrency(baseCurrency.Currency)?.Position ?? (-1);
			instrumentSymbol.Selection.FromCurrencyID(FindCurrency(quoteCurrency.Currency)?.Position ?? (-1));
			// When the instrument names its own quote currency and that name is in the table, its
			// key replaces the ID taken from quoteCurrency; when it is not found, the earlier ID
			// stays.
			if (!string.IsNullOrEmpty(instrument.QuoteCurrency))
			{
				foreach (KeyValuePair<int, SymbolManagerConnector.CurrencyDescription> currency in SymbolManagerConnector.Connection.currencies)
				{
					if (currency.Value != null && currency.Value.Name == instrument.QuoteCurrency)
					{
						instrumentSymbol.Selection.FromCurrencyID(currency.Key);
						break;
					}
				}
			}
			if (instrumentSymbol.Selection.BrokerOrderParameters == null)
			{
				instrumentSymbol.Selection.BrokerOrderParameters = new BrokerOrderParameters();
			}
			string value2 = null;
			// A null settings map or a missing key sets an empty name, while a key with an empty
			// value leaves Name as the parameters object already had it.
			if (settings == null || !settings.TryGetValue("Fendetix_AccountSettings", out value2))
			{
				instrumentSymbol.Selection.BrokerOrderParameters.Name = string.Empty;
			}
			else if (!string.IsNullOrEmpty(value2))
			{
				instrumentSymbol.Selection.BrokerOrderParameters.Name = value2;
			}
			// The account is the base currency code trimmed and upper-cased, e.g. " btc" becomes
			// "BTC".
			instrumentSymbol.Selection.BrokerOrderParameters.Account = baseCurrency.Currency.Trim().ToUpper();
			// If another caller registered the name meanwhile, its entry is kept unless it is
			// null, yet this call still returns the object it built.
			symbols.AddOrUpdate(instrument.InstrumentName, instrumentSymbol, (string key, InstrumentSymbol existing) => existing ?? instrumentSymbol);
			return instrumentSymbol;
		}

		public static FendetixInstrument FindInstrument(string name)
		{
			// Returns null when the name has not been cached.
			if (!InstrumentCache.TryGetValue(name, out var value))
			{
				return null;
			}
			return value;
		}

		/// <summary>
		/// Linear scan of every registered symbol's options; the first match in the dictionary's
		/// enumeration order wins.
		/// </summary>
		public static InstrumentSymbol FindOptionByName(string symbol)
		{
			foreach (KeyValuePair<string, InstrumentSymbol> item in symbols)
			{
				if (item.Value?.Options != null)
				{
					List<OptionChainMapper> list = item.Value.Options;
					if (list.FirstOrDefault((OptionChainMapper option) => option.Instrument.InstrumentName == symbol) != null)
					{
						return item.Value;
					}
				}
			}
			return null;
		}

		public static InstrumentSymbol FindByInstrumentName(string symbol)
		{
			foreach (KeyValuePair<string, InstrumentSymbol> item in symbols)
			{
				if (item.Value?.Instruments != null)
				{
					List<InstrumentMapping> list = item.Value.Instruments;
					if (list.FirstOrDefault((InstrumentMapping mapping) => mapping.Instrument.InstrumentName == symbol) != null)
					{
						return item.Value;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Tries plain instrument mappings before option mappings; an unknown symbol comes back
		/// unchanged and a null or empty one gives null.
		/// </summary>
		public static string ResolveSymbol(string SymbolManagerConnectorSymbol)
		{
			if (string.IsNullOrEmpty(SymbolManagerConnectorSymbol))
			{
				return null;
			}
			InstrumentSymbol obj = FindByInstrumentName(SymbolManagerConnectorSymbol);
			if (obj?.Selection != null)
			{
				return obj.Selection.Symbol;
			}
			obj = FindOptionByName(SymbolManagerConnectorSymbol);
			if (obj?.Selection != null)
			{
				return obj.Selection.Symbol;
			}
			return SymbolManagerConnectorSymbol;
		}

		/// <summary>
		/// Gives distinct expiry timestamps in local time, skipping any that fall on today; values
		/// are whole timestamps, so two options expiring on one day at different hours give two
		/// entries.
		/// </summary>
		public List<DateTime> GetExpiryDates()
		{
			HashSet<DateTime> hashSet = new HashSet<DateTime>();
			DateTime today = DateTime.Now.Date;
			foreach (OptionChainMapper item in Options)
			{
				if (item?.Instrument == null)
				{
					continue;
				}
				ulong? expirationTimestamp = item.Instrument.ExpirationTimestamp;
				if (!expirationTimestamp.HasValue)
				{
					continue;
				}
				// The feed's expiry is in Unix milliseconds; converting to local time lets the
				// today check match the local clock.
				DateTime t = FendetixClient.FromUnixMilliseconds(expirationTimestamp.Value).ToLocalTime();
				if (t == DateTime.MinValue || t == DateTime.MaxValue || t.Date == today)
				{
					continue;
				}
				hashSet.Add(t);
			}
			List<DateTime> list = new List<DateTime>();
			foreach (DateTime item2 in hashSet)
			{
				list.Add(item2);
			}
			// Ascending, so the nearest expiry comes first.
			list.Sort();
			return list;
		}

		/// <summary>
		/// Matches on ChainElement.Expiry by date only, unlike GetExpiryDates, which reads
		/// Instrument.ExpirationTimestamp.
		/// </summary>
		private List<OptionChainMapper> GetOptionsBySeries(DateTime expiry, OptionSeries side)
		{
			expiry = expiry.Date;
			// Returns null rather than an empty list for no series, a sentinel date or today's
			// date.
			if (side == OptionSeries.None || expiry == DateTime.MinValue || expiry == DateTime.MaxValue || expiry == DateTime.Now.Date)
			{
				return null;
			}
			List<OptionChainMapper> list = new List<OptionChainMapper>();
			foreach (OptionChainMapper item in Options)
			{
				if (item?.ChainElement == null || item.ChainElement.Expiry.Date != expiry || item.ChainElement.Series != side)
				{
					continue;
				}
				list.Add(item);
			}
			// Strikes ascend, so for calls the lowest strike is first.
			return list.OrderBy((OptionChainMapper option) => option.ChainElement.Strike).ToList();
		}

		public List<OptionChainMapper> GetCallOptions(DateTime expiry)
		{
			return GetOptionsBySeries(expiry, OptionSeries.Call);
		}

		public List<OptionChainMapper> GetPutOptions(DateTime expiry)
		{
			return GetOptionsBySeries(expiry, OptionSeries.Put);
		}

		private string BuildDescription()
		{
			string value = BaseCurrency?.CurrencyLong;
			if (string.IsNullOrEmpty(value))
			{
				value = BaseCurrency?.Currency;
			}
			string value2 = QuoteCurrency?.CurrencyLong;
			if (string.IsNullOrEmpty(value2))
			{
				value2 = QuoteCurrency?.Currency;
			}
			List<string> list = new List<string>();
			if (!string.IsNullOrEmpty(value))
			{
				list.Add(value);
			}
			if (!string.IsNullOrEmpty(value2))
			{
				list.Add(value2);
			}
			return string.Join("/", list);
		}

		public override string ToString()
		{
			return Description;
		}

		/// <summary>
		/// Finds the first connector currency whose name matches exactly, case included, and copies
		/// its table key into Position; returns null when none matches.
		/// </summary>
		internal static HelperMethods FindCurrency(string fendetixCurrency)
		{
			foreach (KeyValuePair<int, SymbolManagerConnector.CurrencyDescription> current in SymbolManagerConnector.Connection.currencies)
			{
				if (current.Value != null && current.Value.Name == fendetixCurrency)
				{
					return new HelperMethods
					{
						Position = current.Key,
						Name = current.Value.Name,
						Symbol = current.Value.Symbol
					};
				}
			}
			return null;
		}
	}
}
