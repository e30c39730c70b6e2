/*
 * Builds one symbol mapping per instrument name and keeps it in a shared static cache. The mapping
 * turns an instrument and its base and quote currencies into a SymbolSelection. CreateMapper fills
 * the cache, and FindBySeriesInstrument, FindByOptionInstrument and ResolveSymbol scan it to map a
 * child instrument name back to its parent mapper's symbol. Each mapper also holds series and
 * option lists, from which expiry dates and per-day call or put lists sorted by strike are read.
 * Currency ids come from Connection.currencies through FindCurrency.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using Fendetix;
using SymbolManagerConnector;

namespace App.Trading
{
	internal sealed partial class SymbolMapper
	{
		/// <summary>
		/// Keyed by instrument name and shared across threads. CreateMapper returns an existing
		/// entry instead of building a second mapper.
		/// </summary>
		private static readonly ConcurrentDictionary<string, SymbolMapper> cache;

		/// <summary>
		/// Static name-to-instrument table that GetInstrument reads; a name that is not present
		/// yields null.
		/// </summary>
		public static readonly ConcurrentDictionary<string, FendetixInstrument> InstrumentsByName;

		public readonly List<SymbolMapper2> Series;

		public readonly List<SymbolBuilder> Options;

		public readonly OptionChain Chain;

		public FendetixCurrency BaseCurrency;

		public FendetixCurrency QuoteCurrency;

		public SymbolSelection Selection;

		/// <summary>
		/// Holds the lazily built description, so the Description getter can cache its result here.
		/// </summary>
		private TradingSessionSelection.SymbolState state;

		/// <summary>
		/// Computed on first read and stored in state. An empty result is rebuilt on every read,
		/// because emptiness is the trigger.
		/// </summary>
		public string Description
		{
			get
			{
				if (string.IsNullOrEmpty(state.Description))
				{
					state.Description = BuildDescription();
				}
				return state.Description;
			}
		}

		public bool HasSeries => Series != null && Series.Count > 0;

		public bool HasOptions => Options != null && Options.Count > 0;

		public static ConcurrentDictionary<string, SymbolMapper> Mappers() => cache;

		/// <summary>
		/// Returns null if any of the three objects is missing. Otherwise it returns the cached
		/// mapper for the instrument name, or builds, configures and caches a new one.
		/// </summary>
		public static SymbolMapper CreateMapper(FendetixInstrument instrument, FendetixCurrency baseCurrency, FendetixCurrency quoteCurrency, SortedDictionary<string, string> settings)
		{
			SymbolMapper mapper = null;
			string value = null;
			if (instrument == null)
			{
				return null;
			}
			if (baseCurrency == null)
			{
				return null;
			}
			if (quoteCurrency == null)
			{
				return null;
			}
			// Any earlier mapper for this name wins, even if the currencies or settings passed now
			// differ.
			if (cache.ContainsKey(instrument.InstrumentName))
			{
				return cache[instrument.InstrumentName];
			}
			mapper = new SymbolMapper
			{
				BaseCurrency = baseCurrency,
				QuoteCurrency = quoteCurrency
			};
			// Falls back to the instrument name when no display name is set, so the selection
			// always gets a non-empty label unless both are empty.
			string displayName = instrument.DisplayName;
			if (string.IsNullOrEmpty(displayName))
			{
				displayName = instrument.InstrumentName;
			}
			SymbolSelection selection = new SymbolSelection
			{
				DataFeed = StringResolver.DecodeString(null, null, 1434606532, 7),
				SecurityType = LoginPanel.DecodeResourceStringWithForm(788259593, null, null, 5),
				Symbol = instrument.InstrumentName
			};
			SymbolMapper2.SetSymbolName(selection, displayName, 255, '\u0099');
			selection.LocalSymbol = instrument.InstrumentName;
			selection.CategoryID = 3;
			selection.DefaultNotionalMode = NotionalMode.Contract;
			selection.CanHaveHistoricalChart = false;
			selection.CanTrade = false;
			selection.UseAsExchangeRateInPutCallParity = true;
			OptionChainForm.SetSimpleExchange(selection, true, 588, 591);
			OptionChainForm.SetMonteCarloDefault(selection, true, 132, 230);
			mapper.Selection = selection;
			// An instrument of one fixed type gets its Monte Carlo default switched back off after
			// it was set on just above.
			if (instrument.InstrumentType == ControlHelper.DecodeText(4, '\r', 544009653))
			{
				OptionChainForm.SetMonteCarloDefault(mapper.Selection, false, 650, 744);
			}
			// One fixed kind overrides the defaults set above. It gets category 33, a suggested
			// options security type, charting and trading enabled, and is no longer used as a
			// put-call parity exchange rate.
			if (instrument.Kind == StringResolver.DecodeStringAlt(560868931, 'é', 7))
			{
				mapper.Selection.SecurityType = ChartOrderPanel.ResolveCachedText(0, 466073382, 12, typeof(FendetixSocketClient.TradesState));
				mapper.Selection.CategoryID = 33;
				mapper.Selection.SuggestedSecurityType = SecurityType.Options;
				mapper.Selection.CanHaveHistoricalChart = true;
				mapper.Selection.CanTrade = true;
				mapper.Selection.UseAsExchangeRateInPutCallParity = false;
				OptionChainForm.SetSimpleExchange(mapper.Selection, false, 434, 433);
			}
			// FindCurrency returns null for an unknown code, so the id falls back to -1. For
			// example, an unlisted base code gives CurrencyID -1.
			mapper.Selection.CurrencyID = FindCurrency(baseCurrency.Currency)?.Checksum ?? (-1);
			OrderAmountRequest.SetQuoteCurrencyId(mapper.Selection, FindCurrency(quoteCurrency.Currency)?.Checksum ?? (-1), 'Ǥ', 450);
			// The instrument's own quote currency name, when set and found, replaces the id
			// derived from the quoteCurrency argument. When it is set but not found, the earlier
			// id stays.
			if (!string.IsNullOrEmpty(instrument.QuoteCurrency))
			{
				foreach (KeyValuePair<int, CurrencyDescription> current in Connection.currencies)
				{
					if (current.Value != null && current.Value.Name == instrument.QuoteCurrency)
					{
						OrderAmountRequest.SetQuoteCurrencyId(mapper.Selection, current.Key, 'ϛ', 1021);
						break;
					}
				}
			}
			if (mapper.Selection.BrokerOrderParameters == null)
			{
				mapper.Selection.BrokerOrderParameters = new BrokerOrderParameters();
			}
			// Order parameters are only filled when settings are given. Without settings the
			// broker name and account stay as they were.
			if (settings != null)
			{
				if (!settings.TryGetValue(ControlHelper.DecodeString(11, 0, null, 706866113), out value))
				{
					value = string.Empty;
				}
				if (!string.IsNullOrEmpty(value))
				{
					mapper.Selection.BrokerOrderParameters.Name = value;
				}
				// The account is the base currency code normalised, so " btc " becomes "BTC".
				mapper.Selection.BrokerOrderParameters.Account = baseCurrency.Currency.Trim().ToUpper();
			}
			// If another thread stored a mapper first, that one stays in the cache, but this call
			// still returns its own instance.
			cache.AddOrUpdate(instrument.InstrumentName, mapper, (string key, SymbolMapper existing) => existing ?? mapper);
			return mapper;
		}

		public static FendetixInstrument GetInstrument(string v)
		{
			if (InstrumentsByName.TryGetValue(v, out var value))
			{
				return value;
			}
			return null;
		}

		/// <summary>
		/// Linear scan over every cached mapper. It returns the first whose option list contains an
		/// option with this exact instrument name, or null.
		/// </summary>
		public static SymbolMapper FindByOptionInstrument(string instrumentName)
		{
			foreach (KeyValuePair<string, SymbolMapper> entry in cache)
			{
				if (entry.Value?.Options != null && entry.Value.Options.FirstOrDefault((SymbolBuilder v) => v.Instrument.InstrumentName == instrumentName) != null)
				{
					return entry.Value;
				}
			}
			return null;
		}

		public static SymbolMapper FindBySeriesInstrument(string instrumentName)
		{
			foreach (KeyValuePair<string, SymbolMapper> entry in cache)
			{
				if (entry.Value?.Series != null && entry.Value.Series.FirstOrDefault((SymbolMapper2 v) => v.Instrument.InstrumentName == instrumentName) != null)
				{
					return entry.Value;
				}
			}
			return null;
		}

		/// <summary>
		/// Null or empty input gives null. Series matches are tried before options, and a name
		/// matching neither is returned unchanged.
		/// </summary>
		public static string ResolveSymbol(string v)
		{
			if (string.IsNullOrEmpty(v))
			{
				return null;
			}
			SymbolMapper mapper = FindBySeriesInstrument(v);
			if (mapper?.Selection != null)
			{
				return mapper.Selection.Symbol;
			}
			mapper = FindByOptionInstrument(v);
			if (mapper?.Selection != null)
			{
				return mapper.Selection.Symbol;
			}
			return v;
		}

		/// <summary>
		/// Collects distinct future expiry instants from the options, skipping nulls, missing
		/// timestamps and sentinel dates. It returns them sorted ascending. Two options expiring at
		/// the same instant produce one entry.
		/// </summary>
		public List<DateTime> GetExpirationDates()
		{
			HashSet<DateTime> hashSet = new HashSet<DateTime>();
			DateTime today = DateTime.UtcNow.Date;
			foreach (SymbolBuilder option in Options)
			{
				if (option == null || option.Instrument == null)
				{
					continue;
				}
				ulong? timestamp = option.Instrument.ExpirationTimestamp;
				if (!timestamp.HasValue)
				{
					continue;
				}
				// The timestamp is converted and shifted to local time before being compared with
				// today's UTC date.
				DateTime expiration = FendetixSocketClient.CharBuffers(timestamp.Value).ToLocalTime();
				if (expiration == DateTime.MinValue || expiration == DateTime.MaxValue)
				{
					continue;
				}
				if (expiration.Date < today)
				{
					continue;
				}
				hashSet.Add(expiration);
			}
			List<DateTime> list = new List<DateTime>();
			foreach (DateTime item in hashSet)
			{
				list.Add(item);
			}
			list.Sort();
			return list;
		}

		/// <summary>
		/// Returns null for OptionSeries.NONE or for a date that is a sentinel or earlier than
		/// today in UTC. Otherwise it returns a possibly empty list.
		/// </summary>
		private List<SymbolBuilder> GetOptionsForSeries(DateTime date, OptionSeries series)
		{
			date = date.Date;
			if (series == OptionSeries.NONE)
			{
				return null;
			}
			if (date == DateTime.MinValue || date == DateTime.MaxValue || date < DateTime.UtcNow.Date)
			{
				return null;
			}
			List<SymbolBuilder> list = new List<SymbolBuilder>();
			foreach (SymbolBuilder item in Options)
			{
				// Only expiries falling on that day match.
				if (item != null && item.ChainElement != null && item.ChainElement.Expiry.Date == date && item.ChainElement.Series == series)
				{
					list.Add(item);
				}
			}
			// Sorted by strike.
			return list.OrderBy((SymbolBuilder v) => v.ChainElement.Strike).ToList();
		}

		public List<SymbolBuilder> GetCallOptions(DateTime date)
		{
			return GetOptionsForSeries(date, OptionSeries.CALL);
		}

		public List<SymbolBuilder> GetPutOptions(DateTime date)
		{
			return GetOptionsForSeries(date, OptionSeries.PUT);
		}

		/// <summary>
		/// Prefers each currency's long name and falls back to its short code. A missing side is
		/// left out, so the join yields one name, both, or an empty string.
		/// </summary>
		private string BuildDescription()
		{
			string text = BaseCurrency?.CurrencyLong;
			if (string.IsNullOrEmpty(text))
			{
				text = BaseCurrency?.Currency;
			}
			string text2 = QuoteCurrency?.CurrencyLong;
			if (string.IsNullOrEmpty(text2))
			{
				text2 = QuoteCurrency?.Currency;
			}
			List<string> list = new List<string>();
			if (!string.IsNullOrEmpty(text))
			{
				list.Add(text);
			}
			if (!string.IsNullOrEmpty(text2))
			{
				list.Add(text2);
			}
			return string.Join(KeyValueGridControl.ResolveString(2, 77298582, typeof(GetFendetixTimeResponse)), list);
		}

		public override string ToString()
		{
			return Description;
		}

		/// <summary>
		/// Takes the first entry whose name matches exactly and copies its key as Checksum,
		/// together with its name and symbol. It returns null when nothing matches.
		/// </summary>
		internal static StringResolver FindCurrency(string name)
		{
			StringResolver result = null;
			foreach (KeyValuePair<int, CurrencyDescription> current in Connection.currencies)
			{
				if (current.Value != null && current.Value.Name == name)
				{
					result = new StringResolver
					{
						Checksum = current.Key,
						Name = current.Value.Name,
						Symbol = current.Value.Symbol
					};
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Collections and state start empty, never null, so Description and the list scans work on
		/// a fresh mapper.
		/// </summary>
		public SymbolMapper()
		{
			state = new TradingSessionSelection.SymbolState();
			Series = new List<SymbolMapper2>();
			Options = new List<SymbolBuilder>();
			Chain = new OptionChain();
		}

		/// <summary>
		/// Both shared dictionaries exist before any static lookup or CreateMapper call.
		/// </summary>
		static SymbolMapper()
		{
			cache = new ConcurrentDictionary<string, SymbolMapper>();
			InstrumentsByName = new ConcurrentDictionary<string, FendetixInstrument>();
		}
	}
}
