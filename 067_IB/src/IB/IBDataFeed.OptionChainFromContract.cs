/*
 * Builds option chain expiry entries for an underlying contract. After checking its inputs, it
 * puts an OPTIONS_CHAIN_SIMPLE request in m_detailsRequests by its RequestId, queues it on
 * m_optionsChainRequests, and blocks on Wait; a false result is logged as a timeout. For each
 * returned chain part and expiry that passes the trading class and exchange filters, it resolves a
 * local expiry time and, if asked, a price magnifier. To get the magnifier it issues further
 * blocking detail requests the same way. It then fills in the rights and strikes.
 */
using System;
using System.Net.Sockets;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using calneVo;
using DataFeed;
using IBApi;
using Newtonsoft.Json;
using TimeZoneConverter;
using zalneBex;

namespace IB
{
	public partial class IBDataFeed : IDataFeed, EWrapper
	{
		/// <summary>
		/// Returns without doing anything if selection, its OptionsData, IB_Symbol or chain is
		/// null. The rest of the work runs only when underlyingContract and tradingClasses are both
		/// non-null.
		/// </summary>
		private void GetOptionsChainFromSymbolContract(SymbolSelection selection, Contract underlyingContract, int contractId, HashSet<string> tradingClasses, OptionChain chain, bool retrievePriceMagnifier)
		{
			try
			{
				List<int> marketIds;
				HashSet<string> exchanges;

				if (selection == null)
					return;
				if (selection.OptionsData == null)
					return;
				if (selection.OptionsData.IB_Symbol == null)
					return;
				if (chain == null)
					return;

				if (underlyingContract != null)
				{
					if (tradingClasses == null)
						return;

					Logger.DFIB.DebugFormat("{0}: Getting options chain for contract {1}: {2}, trading classes={3} priceMagnifier={4}", selection, ContractToString(underlyingContract, false, true), contractId,
						String.Join(",", tradingClasses), retrievePriceMagnifier);

					// The exchange filter is built from the symbol values before
					// ApplySymbolTransformations runs and before SMART is blanked. A SMART
					// exchange can therefore still be in this set.
					exchanges = new HashSet<string>();

					if (!String.IsNullOrEmpty(selection.OptionsData.IB_Symbol.Exchange))
						exchanges.Add(selection.OptionsData.IB_Symbol.Exchange);

					if (!String.IsNullOrEmpty(selection.OptionsData.IB_Symbol.PrimaryExchange))
						exchanges.Add(selection.OptionsData.IB_Symbol.PrimaryExchange);

					marketIds = selection.OptionsData.MarketIDs;

					if (marketIds == null)
						marketIds = new List<int>();

					// A null or empty OptionsData.MarketIDs list falls back to the selection's own
					// MarketIDs for the expiry time conversion.
					if (marketIds.Count < 1)
						marketIds = selection.MarketIDs;

					ApplySymbolTransformations(selection.OptionsData.IB_Symbol);

					if (String.Equals(selection.OptionsData.IB_Symbol.Exchange, NetworkManager.SMART, StringComparison.Ordinal))
						selection.OptionsData.IB_Symbol.Exchange = String.Empty;
					if (String.Equals(selection.OptionsData.IB_Symbol.PrimaryExchange, NetworkManager.SMART, StringComparison.Ordinal))
						selection.OptionsData.IB_Symbol.PrimaryExchange = String.Empty;

					ContractDetailsRequest request = new ContractDetailsRequest
					{
						Contract = underlyingContract,
						UnderlyingContractId = contractId,
						RequestType = ContractDetailsRequestType.OPTIONS_CHAIN_SIMPLE
					};

					m_detailsRequests.TryAdd(request.RequestId, request);
					m_optionsChainRequests.Enqueue(request);

					// request info about all option chains
					if (!request.Wait())
					{
						Logger.DFIB.ErrorFormat("{0}: Timeout getting options chain for contract {1}: {2}", selection, contractId, ContractToString(underlyingContract, false, true));
						return;
					}

					double strikeMultiplier = selection.OptionsData.IB_Symbol.StrikeMultiplier;
					if (Double.IsNaN(strikeMultiplier) || strikeMultiplier <= 0)
						strikeMultiplier = 1.0;

					ConcurrentDictionary<DateTime, DateTime> expirations = new ConcurrentDictionary<DateTime, DateTime>();
					ConcurrentDictionary<String, ContractDetails> contracts = new ConcurrentDictionary<String, ContractDetails>();

					// request detailed info for all traded option contracts of this underlying entity
					foreach (OptionsChainSimpleResult part in request.ChainParts)
					{
						if (part == null)
							continue;
						if (part.Expiries == null)
							continue;
						if (part.Strikes == null)
							continue;
						if (part.Strikes.Count < 1)
							continue;

						foreach(String expiry in part.Expiries)
						{
							// An empty tradingClasses or exchanges set disables that filter, and a
							// part with an empty TradingClass or Exchange always passes it.
							if (!String.IsNullOrEmpty(part.TradingClass) && tradingClasses.Count > 0 && !tradingClasses.Contains(part.TradingClass))
								continue;

							if (!String.IsNullOrEmpty(part.Exchange) && exchanges.Count > 0 && !exchanges.Contains(part.Exchange))
								continue;
							
							DateTime expDate = DateFromString(expiry);
							// Expiries that DateFromString returns as DateTime.MinValue are
							// skipped.
							if (Object.Equals(expDate, DateTime.MinValue))
								continue;

							DateTime d2;

							OptionsChainExpiry oce = null;

							// Converted expiry times are cached by calendar date, so every part
							// that shares a date reuses the first conversion. AddOrUpdate keeps
							// any value already stored.
							if (expirations.TryGetValue(expDate.Date, out d2))
							{
								oce = new OptionsChainExpiry
								{
									expiryDateTime = d2
								};
							}
							else
							{
								DateTime value = SymbolManagerConnector.Connection.GetLocalTimeZoneExpirationDateTime(marketIds, expDate);
								oce = new OptionsChainExpiry
								{
									expiryDateTime = value
								};

								expirations.AddOrUpdate(expDate.Date, value, (key, itm) => itm);
							}

							// Int32.MinValue marks that no magnifier has been found yet. If it is
							// still there after the lookup, the magnifier falls back to 1.
							oce.priceMagnifier = Int32.MinValue;

							if (retrievePriceMagnifier)
							{
								ContractDetails d;
								// Magnifiers are cached per TradingClass, so only the first expiry
								// of a class sends probe requests. Later expiries of that class
								// take the cached details.
								if(contracts.TryGetValue(part.TradingClass, out d) && d != null)
									oce.priceMagnifier = d.PriceMagnifier;

								if (d == null)
								{
									// The call strikes are tried from the one closest to the
									// average outward. For strikes 90, 100 and 115 the average is
									// about 101.67, so the order is 100, then 90, then 115.
									double avgStrike = part.Strikes.Average();

									// request to get price magnifier
									// request detailed information about a contract closes with strike closes to its average
									foreach (double strike in part.Strikes.OrderBy(x => Math.Abs(x - avgStrike)))
									{
										Contract opt = new Contract
										{
											Symbol = selection.OptionsData.IB_Symbol.Symbol,
											SecType = selection.OptionsData.IB_Symbol.SecurityType,
											Exchange = part.Exchange,
											TradingClass = part.TradingClass,
											Multiplier = part.Multiplier,
											Currency = selection.OptionsData.IB_Symbol.Currency,
											LastTradeDateOrContractMonth = expiry,
											Strike = strike,
											Right = "C"
										};

										Logger.DFIB.DebugFormat("Get contract details details for ContractDetailsRequest: {0}", ContractToString(opt, false, true));

										ContractDetailsRequest request2 = new ContractDetailsRequest
										{
											Contract = opt
										};

										// Each probe is registered and queued the same way as the
										// chain request, and each one blocks in Wait in turn. A
										// timeout or empty result moves on to the next strike.
										m_detailsRequests.TryAdd(request2.RequestId, request2);
										m_optionsChainRequests.Enqueue(request2);

										// wait for price magnifier retrieved
										if (!request2.Wait())
											Logger.DFIB.DebugFormat("Timeout getting details for ContractDetailsRequest: {0}", ContractToString(opt, false, true));
										else
										{
											if (request2.Contracts == null)
												Logger.DFIB.DebugFormat("There are no contract details for ContractDetailsRequest: {0}", ContractToString(opt, false, true));
											else
											{
												if (request2.Contracts.Count < 1)
													Logger.DFIB.DebugFormat("There are no contract details for ContractDetailsRequest: {0}", ContractToString(opt, false, true));
												else
												{
													// Only the first non-null ContractDetails is used.
													// It is cached for the trading class and supplies
													// the magnifier.
													foreach (ContractDetails condet in request2.Contracts)
													{
														if (condet == null)
															continue;

														contracts.AddOrUpdate(part.TradingClass, condet, (cond, condet2) => condet);
														oce.priceMagnifier = condet.PriceMagnifier;

														break;
													}
												}
											}

											// The strike loop stops as soon as a magnifier is set.
											// Otherwise it continues through every remaining
											// strike.
											if (oce.priceMagnifier != Int32.MinValue)
												break;
										}
									}
								}
							}

							if (oce.priceMagnifier == Int32.MinValue)
								oce.priceMagnifier = 1;

							// Every expiry gets both calls and puts, and all strikes of its chain
							// part are copied in.
							oce.rights = new String[]{"C", "P"};
							
							// add all strikes
							Parallel.ForEach(part.Strikes, strike => oce.strikes.Add(strike));
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception ends the whole method. It is logged and not rethrown, so the
				// caller gets no failure signal.
				Logger.DFIB.Error(ex);
			}
		}
	}
}
