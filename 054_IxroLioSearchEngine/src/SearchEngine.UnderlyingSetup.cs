/*
 * Prepares one underlying for a search by building or reusing an Underlying, attaching it to the
 * dummy strategy and preparing its option chain, then gathering the chain's sorted distinct
 * strikes. It first sets currency conversion, dividends and the quantity multiplier, then starts
 * realtime data and the chain download. Next it cycles futures subscriptions and waits for futures
 * prices. After that it either reads a stored price from SQLite or waits for realtime price,
 * put-call parity and volatility curves before saving the chain. Progress is published through
 * m_phase, and results are written to shared fields such as m_dummyUnderlying, m_futuresList,
 * m_expiries and m_strikes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Threading;

using calneVo;
using renlaVel;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeTheoreticals;
using DataFeed;
using SymbolManagerConnector;


namespace IxroLio.Search.Engine
{
	public partial class SearchEngine : IDisposable
	{
		/// <summary>
		/// Returns true only after every stage succeeds. Most failure paths log an error and append
		/// a line to m_adminReport before returning false, and any exception is caught the same
		/// way. m_dummyStrategy must exist beforehand, and db must be usable when stored data is
		/// chosen.
		/// </summary>
		protected virtual bool SetUnderlying(SymbolSelection underlying, Dictionary<string, Dividends> dividendsMap, Dictionary<string, double> baseQuantity, ConcurrentDictionary<SymbolSelection, Underlying> underlyings, Dictionary<string, TradingClassFilter> tradingClassFilters, int maxNumExpiries)
		{
			IDataFeed feed;
			bool useStaticData;
			Underlying baseUnderlying;
			feed = null;
			useStaticData = false;
			baseUnderlying = null;

			try
			{
				if (underlying == null)
				{
					zalneBex.Logger.Iceberg.Error("SetUnderlying: no underlying was given.");
					return false;
				}

				// Reset before any early return, so an absent baseQuantity entry never carries
				// over the previous underlying's multiplier.
				m_baseQuantityMultiplier = 1.0;
				m_adminReport.AppendLine().AppendLine().Append("Underlying: ").AppendLine(underlying.ToString());

				m_phase.Value = SearchPhase.INVALID;
				m_underlyingSymbol = underlying;
				feed = GetDataFeed(underlying);

				if (m_dummyStrategy == null)
				{
					zalneBex.Logger.Iceberg.Error("SetUnderlying: the search strategy is not available.");
					m_adminReport.AppendLine("The search strategy is not available.");
					return false;
				}

				m_dummyStrategy.Clear();
				m_dummyStrategy.MonetaryExchangeInfo.ExchangeMode = StrategyMonetaryExchangeMode.NONE;

				if (underlyings != null)
				{
					// A cached entry decides the data path: useStaticData becomes true only if
					// CreateCopy returns an instance. The price then comes from the Chains table
					// instead of realtime waiting.
					if (!underlyings.TryGetValue(underlying, out baseUnderlying))
					{
						baseUnderlying = null;
					}
				}

				if (baseUnderlying != null)
				{
					baseUnderlying = Underlying.CreateCopy(baseUnderlying, true, true, true);
					useStaticData = baseUnderlying != null;
				}
				else
				{
					baseUnderlying = StrategyContext.CreateUnderlying(feed, underlying);
				}

				if (baseUnderlying == null)
				{
					zalneBex.Logger.Iceberg.ErrorFormat("SetUnderlying: unable to load the underlying {0}.", underlying.ToString());
					m_adminReport.Append("Unable to load the underlying ").Append(underlying.ToString()).AppendLine();
					return false;
				}

				//------ Currency Code & Conversion

				CurrencyDescription displayCurrency = null;

				// Only the symbol's QuoteCurrencyID decides conversion; with DisplayCurrency blank
				// or whitespace, displayCurrency stays null and the mode stays NONE.
				if (!string.IsNullOrWhiteSpace(this.DisplayCurrency))
				{
					CurrencyDescription currency;

					if (!SymbolManagerConnector.Connection.currencies.TryGetValue(baseUnderlying.Symbol.CurrencyID, out currency))
					{
						currency = null;
					}

					if (!SymbolManagerConnector.Connection.currencies.TryGetValue(baseUnderlying.Symbol.QuoteCurrencyID, out displayCurrency))
					{
						displayCurrency = null;
					}
				}

				// The comparison is ordinal and case-sensitive. For example, a quote currency
				// named "USD" with DisplayCurrency "EUR" switches to UNDERLYING mode, while "USD"
				// against "USD" leaves NONE.
				if (displayCurrency != null && !string.Equals(displayCurrency.Name, this.DisplayCurrency))
				{
					m_dummyStrategy.MonetaryExchangeInfo.ExchangeMode = StrategyMonetaryExchangeMode.UNDERLYING;
					m_dummyStrategy.MonetaryExchangeInfo.UnderlyingID = baseUnderlying.ID;
					m_dummyStrategy.MonetaryExchangeInfo.ReciprocatePrice = false;
					m_dummyStrategy.MonetaryExchangeInfo.ISOCurrencyCode = displayCurrency.Name;
				}
				else
				{
					m_dummyStrategy.MonetaryExchangeInfo.ExchangeMode = StrategyMonetaryExchangeMode.NONE;
				}

				//------ Dividends

				if (dividendsMap != null && baseUnderlying.Dividends != null)
				{
					// Dividends are matched by underlying.Name and copied only when the underlying
					// already has a Dividends object. A missing map entry leaves the loaded
					// dividends unchanged.
					Dividends dividends;
					if (!dividendsMap.TryGetValue(underlying.Name, out dividends))
					{
						dividends = null;
					}

					if (dividends != null)
					{
						baseUnderlying.Dividends.CopyFrom(dividends);
					}
				}

				//------ Multiplier

				if (baseQuantity != null)
				{
					// A missing name counts as 1, and only positive values replace the multiplier.
					// For example, 2.5 gives 2.5, while 0 or -5 leave it at 1.0.
					double quantity;
					if (!baseQuantity.TryGetValue(underlying.Name, out quantity))
					{
						quantity = 1;
					}

					if (quantity > 0)
					{
						m_baseQuantityMultiplier = quantity;
					}
				}

				// The underlying must be in the strategy before realtime starts, so the first
				// Calculate already includes it.
				m_dummyUnderlying = baseUnderlying;
				m_dummyStrategy.AddSecurity(baseUnderlying);

				baseUnderlying.StartRealTime(true);
				m_dummyStrategy.Calculate(DateTime.Now, StrategyCalculationMode.CALCULATE_NORMAL);

				m_phase.Value = SearchPhase.DOWNLOAD_CHAIN;
				baseUnderlying.StartDownload();
				// Blocks the calling thread for a fixed 60 seconds after the download starts and
				// before any futures work.
				Thread.Sleep(60000);

				//------ Futures List

				if (m_futuresList != null)
				{
					// Drops subscriptions left from the previous underlying before the list is
					// replaced; futures with no feed are skipped.
					foreach (var future in m_futuresList)
					{
						IDataFeed futureFeed = GetDataFeed(future);
						if (futureFeed == null)
						{
							continue;
						}
						futureFeed.UnSubscribe(future);
					}
				}

				m_futuresList = null;

				// Only an IList<SymbolSelection> result is accepted; anything else leaves
				// m_futuresList null. Copying into a new List lets the removals below work without
				// touching the feed's own list.
				object objFutures = feed.GetFuturesChain(underlying, false);
				if (objFutures is IList<SymbolSelection> listFutures)
				{
					m_futuresList = new List<SymbolSelection>(listFutures);
				}

				if (m_futuresList != null)
				{
					foreach (var future in m_futuresList)
					{
						IDataFeed futFeed = GetDataFeed(future);
						if (futFeed == null)
						{
							continue;
						}

						futFeed.Subscribe(future, true, true);
					}
				}

				List<SymbolSelection> usedFutures = null;

				// usedFutures is filled by reference. Afterwards every future is unsubscribed, and
				// the used ones are removed, so m_futuresList keeps only the unused futures.
				if (!WaitForFuturesPrices(feed, m_futuresList, ref usedFutures))
				{
					zalneBex.Logger.Iceberg.ErrorFormat("SetUnderlying: futures prices not received for {0}.", underlying.ToString());
					m_adminReport.Append("Futures prices not received for ").AppendLine(underlying.ToString());
					return false;
				}

				if (m_futuresList != null)
				{
					foreach (var future in m_futuresList)
					{
						IDataFeed futFeed = GetDataFeed(future);
						if (futFeed == null)
						{
							continue;
						}

						futFeed.UnSubscribe(future);
					}

					if (usedFutures != null && usedFutures.Count > 0)
					{
						foreach (var future in usedFutures)
						{
							m_futuresList.Remove(future);
						}
					}
				}

				if (!WaitForChainDownload(m_dummyStrategy))
				{
					zalneBex.Logger.Iceberg.ErrorFormat("SetUnderlying: option chain download failed for {0}.", underlying.ToString());
					m_adminReport.Append("Option chain download failed for ").AppendLine(underlying.ToString());
					return false;
				}

				if (baseUnderlying.OptionsChain == null)
				{
					zalneBex.Logger.Iceberg.ErrorFormat("SetUnderlying: no option chain for {0}.", underlying.ToString());
					m_adminReport.Append("No option chain for ").AppendLine(underlying.ToString());
					return false;
				}

				// Stored data is used when the underlying is listed in m_chainsToSkip or came from
				// the cache. Only the first matching row is read, and with no row
				// m_underlyingPrice keeps its earlier value. Realtime waiting, parity, curves and
				// SaveChainToDB are all skipped on this path.
				if ((m_chainsToSkip != null && m_chainsToSkip.Contains(underlying)) || useStaticData)
				{
					m_adminReport.Append("Using stored data for ").AppendLine(underlying.ToString());

					using (SQLiteCommand cmd = new SQLiteCommand("SELECT UnderlyingPrice FROM Chains WHERE Underlying = @underlying", db))
					{
						cmd.Parameters.Add(new SQLiteParameter("@underlying") { DbType = DbType.String, Value = underlying.Name });

						using (DbDataReader reader = cmd.ExecuteReader())
						{
							if (reader.Read())
							{
								m_underlyingPrice = reader.GetDouble(0);
								m_adminReport.Append("Stored underlying price ").Append(m_underlyingPrice.ToString("0.00", CultureInfo.InvariantCulture)).Append(" for ").AppendLine(underlying.ToString());
							}

							reader.Close();
						}
					}
				}
				else
				{
					//-------

					m_phase.Value = SearchPhase.UNDERLYING_REALTIME;

					if (!WaitForRealtimePrice(baseUnderlying))
					{
						zalneBex.Logger.Iceberg.ErrorFormat("SetUnderlying: realtime price not received for {0}.", underlying.ToString());
						m_adminReport.Append("Realtime price not received for ").AppendLine(underlying.ToString());
						return false;
					}

					// Counters are reset under CS_CALC so the counts reported if the curves fail
					// cover only this underlying.
					lock (CS_CALC)
					{
						m_acquisitionRequested = 0;
						m_acquisitionCompleted = 0;
						m_acquisitionValid = 0;
					}

					List<OptionChainTradingClassExpirySelection> selectedExpiries = GetExpirySelections(baseUnderlying, tradingClassFilters, maxNumExpiries, MinExpiryDays, MaxExpiryDays, false);

					// GetExpirySelections results are filtered again to the day range. Entries dated
					// DateTime.MinValue (no date) are always kept. The preset
					// SelectedTradingClassExpiries are used only when nothing was selected.
					if (selectedExpiries != null && selectedExpiries.Count > 0)
					{
						selectedExpiries = selectedExpiries.Where(e => (e.Expiry - DateTime.Today).TotalDays >= MinExpiryDays && (e.Expiry - DateTime.Today).TotalDays <= MaxExpiryDays || e.Expiry == DateTime.MinValue).ToList();
					}
					else if (SelectedTradingClassExpiries != null && SelectedTradingClassExpiries.Count > 0)
					{
						selectedExpiries = SelectedTradingClassExpiries;
					}

					ConcurrentDictionary<string, HashSet<DateTime>> tradingClassExpiries = new ConcurrentDictionary<string, HashSet<DateTime>>();
					foreach (var expiry in selectedExpiries)
					{
						// Null or empty trading classes are grouped under the empty-string key.
						// Each class keeps a set of dates, so two "A" entries with the same expiry
						// add one date.
						string expiryOptionID = expiry.TradingClass;
						if (string.IsNullOrEmpty(expiryOptionID))
						{
							expiryOptionID = string.Empty;
						}

						// AddOrUpdate returns the set stored for the key, so later dates for the
						// same class go into one shared set.
						var set = tradingClassExpiries.AddOrUpdate(expiryOptionID, new HashSet<DateTime>(), (key, existing) => existing ?? new HashSet<DateTime>());
						set?.Add(expiry.Expiry);
					}

					m_phase.Value = SearchPhase.UNDERLYING_PUT_CALL_PARITY;
					// The parity selection is rebuilt from the grouped dates before waiting, so no
					// expiries from an earlier underlying remain.
					baseUnderlying.SelectedPutCallParityTradingClassesExpiries.Clear();

					foreach (var key in tradingClassExpiries)
					{
						baseUnderlying.SelectedPutCallParityTradingClassesExpiries.Add(key.Key, key.Value?.ToList());
					}

					if (!WaitForPutCallParity(m_dummyStrategy, baseUnderlying))
					{
						zalneBex.Logger.Iceberg.ErrorFormat("SetUnderlying: put-call parity not reached for {0}.", underlying.Name);
						m_adminReport.Append("Put-call parity not reached for ").AppendLine(underlying.Name);
						return false;
					}

					m_phase.Value = SearchPhase.CHAIN_REALTIME;

					// Curves are fitted over the grouped expiries using NumStrikes. The callback
					// appends used, viable and failed counts per trading class to the report, and
					// the returned surfaces are not used here.
					if (!baseUnderlying.GetParametricVolatilityCurvesFromMarket(tradingClassExpiries, NumStrikes, null, (tradingClass, numUsed, numViable, numFailed) =>
					{
						m_adminReport.Append("Trading class ").Append(tradingClass).Append(": used ").Append(numUsed).Append(", viable ").Append(numViable).Append(", failed ").Append(numFailed).AppendLine();
					}, m_stopSearch, out TheoreticalSurfacesCollection surfaces, true, true))
					{
						zalneBex.Logger.Iceberg.ErrorFormat("SetUnderlying: volatility curves failed for {0} (requested {1}, completed {2}, passed {3}).", new object[]
						{
							underlying.Name,
							AcquisitionRequested,
							AcquisitionComplete,
							AcquisitionPassed
						});
						m_adminReport.Append("Volatility curves failed for ").Append(underlying.Name);
						m_adminReport.Append(", requested ").Append(AcquisitionRequested);
						m_adminReport.Append(", completed ").Append(AcquisitionComplete);
						m_adminReport.Append(", passed ").Append(AcquisitionPassed).AppendLine();

						return false;
					}

					// The chain is saved and realtime is stopped only on the live path; the
					// stored-data path leaves realtime running.
					SaveChainToDB(baseUnderlying);

					baseUnderlying.StopRealTime(true);
				}

				// Both paths rebuild m_expiries and m_strikes from the chain, and
				// m_strikesPerExpiry is only cleared here.
				m_phase.Value = SearchPhase.INVALID;
				m_strikesPerExpiry.Clear();
				m_expiries = baseUnderlying.OptionsChain.GetAllTradingClassExpiries();

				m_strikes.Clear();
				// Strikes are merged across expiries without duplicates and sorted ascending. For
				// example, {100,105} and {105,110} give [100,105,110].
				var distinct = new HashSet<double>();
				foreach (var expiry in m_expiries)
				{
					var all = baseUnderlying.OptionsChain.GetStrikes(expiry);
					if (all == null)
					{
						continue;
					}

					foreach (var strike in all)
					{
						distinct.Add(strike);
					}
				}

				m_strikes = distinct.ToList();
				m_strikes.Sort();

				return true;
			}
			catch (Exception ex)
			{
				// The phase and futures subscriptions stay as they were when the exception
				// occurred; the full message from ExtendedMessage(-1) goes into the report.
				zalneBex.Logger.Iceberg.Error(ex);
				m_adminReport.AppendLine("Error while setting the underlying:").Append(ex.ExtendedMessage(-1)).AppendLine();
				return false;
			}
		}
	}
}
