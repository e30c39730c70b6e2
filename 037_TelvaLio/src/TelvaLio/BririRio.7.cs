/*
 * Builds an option chain for one underlying and account by paging through a derivatives web
 * endpoint 90 series at a time. Each dated option series becomes a SymbolSelection wrapped in an
 * OptionChainElement. Afterwards, the instrument of the first element is looked up, and one
 * tick-size map built from it is attached to every element. The remaining IDataFeed members return
 * fixed values or do nothing, except symbol identification, which joins two symbol fields, and
 * preloading, which makes a single call.
 */
using renlaVel;
using beeSettings;
using Microsoft.AspNetCore.SignalR.Client;
using Newtonsoft.Json;
using System.Web;
using beeHistoricalData;
using System.Collections.Concurrent;
using DataFeed;
using OrderEntry;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows.Forms;


namespace TelvaLio
{
	public partial class BririRio : IDataFeed
	{
		/// <summary>
		/// Returns null when the account or the key's Code is empty. Otherwise it returns a list,
		/// which may be empty or partial when a page fails.
		/// </summary>
		internal List<OptionChainElement> GetOptionChain2(string account, ChainKey localSymbols, ChainDownloadProgressDelegate progress_report, Guid? token)
		{
			BrokerOrderParameters brokerOrderParameters;
			if (localSymbols == null || string.IsNullOrEmpty(localSymbols.Code) || string.IsNullOrEmpty(account))
				return null;
			// Cached account parameters are reused when present. Otherwise a new object is filled
			// from the account string and shared by every symbol in this chain, without being
			// stored back in OrderParameters.
			if (!this.OrderParameters.TryGetValue(account, out brokerOrderParameters))
			{
				brokerOrderParameters = new BrokerOrderParameters();
				StringDecoder.SetAccountFields(brokerOrderParameters, account, 350, 261);
			}
			List<OptionChainElement> option_chain = new List<OptionChainElement>();
			int start = 0, stop;
			while (true)
			{
				int all_expos = 0;
				// Stop is inclusive, so the first request covers series 0 to 89 and the second
				// covers 90 to 179.
				stop = start + 90 - 1;
				string range = "&ranges%5BseriesRange%5D.start=" + start + "&ranges%5BseriesRange%5D.stop=" + stop;
				string p = "https://web.ralvezo.be/api/derivatives/classes?accountNumber=" + account + "&localSymbol=" + localSymbols.Code;
				// Detail and Label, when set, bound the expiration date range. Detail is also
				// copied into each symbol's Currency below.
				if (!string.IsNullOrEmpty(localSymbols.Detail))
					p += "&ranges%5BexpirationDateRange%5D.start=" + localSymbols.Detail;
				if (!string.IsNullOrEmpty(localSymbols.Label))
					p += "&ranges%5BexpirationDateRange%5D.stop=" + localSymbols.Label;
				p += "&keys=OPTS%7CFUT&depth=SUMMARY" + range;
				// The reported count is stop + 1, so the first page shows 90 and the second shows
				// 180.
				progress_report?.Invoke(0, 0, "Chain - " + localSymbols.Code + " (" + (stop + 1) + ")", null, token);

				string content = SendWithDefaults(p);
				// An empty reply ends paging but keeps elements already collected from earlier
				// pages.
				if (string.IsNullOrEmpty(content))
				{
					zalneBex.Logger.DFRalvezo.Error(StringDecoder.DecodeString(1830013004, 5, 29), p);
					break;
				}

				try
				{
					DerivativesResponseModel o;
					try
					{
						// A parse failure leaves o null, which ends paging at the next check
						// instead of retrying.
						o = JsonConvert.DeserializeObject<DerivativesResponseModel>(content);
					}
					catch (Exception exception)
					{
						o = null;
						zalneBex.Logger.DFRalvezo.Error(exception);
					}

					if (o?.derivativesCollection == null || o.derivativesCollection.classes == null || o.derivativesCollection.classes.Length < 1)
						break;
					bool all_series = false;
					foreach (DerivativesClassInfoModel classInfo in o.derivativesCollection.classes)
					{
						// Future classes are skipped and do not add to all_expos, so they cannot
						// keep paging going.
						if (classInfo == null || classInfo.type == "FUTURE" || classInfo.type == "Future")
							continue;
						if (classInfo.series == null || classInfo.series.Length < 1)
							continue;
						all_expos += classInfo.series.Length;
						// If any single class returns fewer than 90 series, that is treated as the
						// last page for the whole request.
						all_series |= classInfo.series.Length < 90;
						foreach (DerivativeSeriesInfoModel seria in classInfo.series)
						{
							if (seria == null)
								continue;
							DateTime dateTime;
							// Series whose expiry cannot be parsed are dropped.
							if (!DateTime.TryParse(seria.expirationDate, out dateTime))
								dateTime = DateTime.MinValue;
							if (dateTime == DateTime.MinValue)
								continue;
							// A midnight expiry is moved to 23:59:59 on the same date. If only the
							// local-time value lands on midnight, that local value is shifted
							// instead.
							if (dateTime.TimeOfDay.TotalSeconds < double.Epsilon)
								dateTime = dateTime.AddDays(1.0).AddSeconds(-1.0);
							else if (dateTime.ToLocalTime().TimeOfDay.TotalSeconds < double.Epsilon)
								dateTime = dateTime.ToLocalTime().AddDays(1.0).AddSeconds(-1.0);

							SymbolSelection symbolSelection = new SymbolSelection
							{
								DataFeed = BririRioParametersPanel.ResolveString(8, 997147259, 6),
								LocalSymbol = seria.instrumentId,
								Symbol = seria.instrumentId,
								BrokerOrderParameters = brokerOrderParameters,
								Strike = seria.strike.GetValueOrDefault(),
								Expiry = dateTime,
								PointValue = 1.0,
								Currency = localSymbols.Detail,
								TradingClass = classInfo.symbol
							};
							// The series-level contract size wins unless it is missing or zero.
							// Otherwise the class-level size applies, and if both are absent
							// LotSize keeps its default.
							if (seria.contractSize.HasValue && seria.contractSize.Value != 0.0)
								symbolSelection.LotSize = seria.contractSize.Value;
							else if (classInfo.contractSize.HasValue)
								symbolSelection.LotSize = classInfo.contractSize.Value;

							// The description is built from a side prefix, the strike in invariant
							// culture, a separator and the formatted expiry. The trading class is
							// appended only when it is not blank.
							string description = seria.optionType == StringDecoder.DecodeString(1830013360, 5, 31)
								? NewOrderRequest.LookupString(2061516420, '\\', 8, 1L)
								: AssemblyResolverAttribute.DecodeStringFromKey(null, 573626887, null, 0);
							description += symbolSelection.Strike.ToString(CultureInfo.InvariantCulture);
							description = description + AssemblyResolverAttribute.DecodeString(612441526, 'º', 7) + dateTime.ToString(NewOrderRequest.LookupString(2061515413, 'ø', 0, 10L));
							string tradingClass = symbolSelection.TradingClass?.Trim();
							if (!string.IsNullOrEmpty(tradingClass))
								description += string.Format(StringDecoder.DecodeString(1830013326, 0, 17), tradingClass);
							symbolSelection.Description = description;

							OptionChainElement value = new OptionChainElement()
							{
								Expiry = dateTime,
								Strike = symbolSelection.Strike,
								Symbol = symbolSelection,
								Series = seria.optionType == StringDecoder.DecodeString(1830013373, 8, 23) ? OptionSeries.Call : OptionSeries.Put
							};
							option_chain.Add(value);
						}
					}
					// Paging stops when the page held fewer than 90 non-future series in total, or
					// when any class came back short.
					if (all_expos < 90 || all_series)
						break;
				}
				catch (Exception ex2)
				{
					// An exception while processing a page is logged, and start still advances.
					// Elements added from that page before the failure remain in the list.
					zalneBex.Logger.DFRalvezo.Error(ex2);
				}
				start += 90;
			}

			if (option_chain.Count <= 0)
				return option_chain;
			string firstLocalSymbol = option_chain[0].Symbol.LocalSymbol;
			if (string.IsNullOrEmpty(firstLocalSymbol))
				return option_chain;
			// Tick sizes come only from the first element's instrument and are applied to all
			// elements.
			InstrumentModel data = FindInstrument(firstLocalSymbol, account);
			if (data == null || data.tickSizeCollection == null || data.tickSizeCollection.tickSizes == null || data.tickSizeCollection.tickSizes.Length == 0)
				return option_chain;
			// Keys are the prices where each step begins. Add throws on a repeated from value, and
			// nothing here catches that.
			SortedDictionary<double, double> dictionary = new SortedDictionary<double, double>();
			foreach (TickSizeStepModel step in data.tickSizeCollection.tickSizes)
			{
				if (step != null && step.from.HasValue && step.size.HasValue)
					dictionary.Add(step.from.Value, step.size.Value);
			}
			foreach (OptionChainElement optionChainElement in option_chain)
			{
				if (optionChainElement?.Symbol != null)
					optionChainElement.Symbol.SetTicksMap(dictionary);
			}
			return option_chain;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public UserControl GetOptionInfoControl(SymbolSelection symbol)
		{
			// No option info control is offered.
			return null;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void CreatePredefinedVolatilitySurfaces(SymbolSelection selection)
		{
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public int GetProtocolVersion()
		{
			// This feed reports a fixed protocol version of 1.
			return 1;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public string GetSymbolIdentification(SymbolSelection Selection)
		{
			if (Selection == null)
				return "";
			// A selection with Symbol and LocalSymbol both "X" yields "X==X==ELI".
			return Selection.Symbol + "==" + Selection.LocalSymbol + "==" + "ELI";
		}

		// Perform any preloading here for faster GetSymbols etc responses
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void PreloadSymbolsList()
		{
			// Preloading is delegated entirely to this one call.
			AssemblyResolverAttribute.InitializeSymbolConnection(854, 817);
		}
	}
}
