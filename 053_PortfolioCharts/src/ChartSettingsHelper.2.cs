/*
 * Builds one imported position from the leg model `by`. It checks the leg, works out a signed
 * quantity from its prices and the optional rules in `@in`, then reuses a security found by ticker
 * or makes one with a factory method chosen by category. Next it sets rates, prices and
 * multipliers on that security and books a buy or sell that replaces its existing trades. Each
 * rule list in `@in` is keyed by regex, and the first rule matching the leg's Strategy or the
 * security's import ticker wins. Several fields of `by` (ClosingPrice, Underlying, Rho, Bid,
 * ExpiryDate) are rewritten along the way, so later steps read the adjusted values.
 */
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Views;
using galdaLio.BloombergImport;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace PortfolioCharts
{
	internal sealed partial class ChartSettingsHelper : UnderlyingSecurityFactory
	{
		public override void ApplyUnderlyingSettings(ref StrategyContext m, ref Underlying s, string @as, ref OptionLegModel by, NotionalMode @do, bool @if, DbBloombergData @in)
		{
			// Returns after only logging, with nothing created or changed, when the context is
			// null, fails its check, or the leg model is null.
			if (m == null || !Simulation.CheckStrategyContext<StrategyContext>(m, 652, 707) || by == null)
			{
				HedgeSettingsPanel2.LogDebug<zalneBex.Logger, object>(GallalorImportPhysical.GetLogger(438, 'ƽ'), ctlViewHistoryMesh.ResolveCachedText(4, 1365469755, typeof(GallalorImport.ImportContext)), 'ő', 'Ž');
				return;
			}
			// The quantity starts as OpeningPrice and may be rescaled, replaced by Volume, or
			// restored below. The initial lot count is always overwritten before it is used.
			double quantity = by.OpeningPrice;
			int lots = 1;
			// An opening price that fails the check rejects the whole leg before any security is
			// looked up.
			if (!JsonNetSerializer.CheckPrice(quantity, 580, 620))
			{
				BloombergRateEntry.LogImportError<object, string, zalneBex.Logger>(GallalorImportPhysical.GetLogger(600, 'ɓ'), Simulation.DecryptString(19, 692730425, @as, 5), by.SessionToken, 629, 558);
				return;
			}
			// Vega is read as the contract size and Gamma as the import multiplier. Both are
			// stored on the symbol later even when they fail the checks below.
			double contractSize = by.Vega;
			double importMultiplier = by.Gamma;
			if (!PortfolioPanel.IsInvalidValue(contractSize, 'ú', 154) && !PortfolioPanel.IsInvalidValue(importMultiplier, 'Ȑ', 624) && PortfolioPanel.ApplyMathFunction(contractSize, '×', 176) > double.Epsilon && PortfolioPanel.ApplyMathFunction(importMultiplier, 'Ͻ', 922) > double.Epsilon)
			{
				// Rescales only when both values are valid and above epsilon. For example, opening
				// price 10, Gamma 100 and Vega 50 give a quantity of 10 * 100 / 50 = 20.
				quantity = quantity * PortfolioPanel.ApplyMathFunction(importMultiplier, '̧', 832) / PortfolioPanel.ApplyMathFunction(contractSize, 'î', 137);
			}
			// A valid bid that is flagged as rejected aborts the import. An invalid bid passes
			// through this test and is dealt with later.
			if (!PortfolioPanel.IsInvalidValue(by.Bid, 'ļ', 348) && CsvImport.IsRejectedPrice(by.Bid, 'ß', 157))
			{
				BloombergRateEntry.LogImportError<object, string, zalneBex.Logger>(GallalorImportPhysical.GetLogger(91, 'P'), PortfolioRecord.DecodeString(null, 1, 491053522, '2'), by.SessionToken, 721, 650);
				return;
			}
			// Notional mode multiplies by HighPrice; for example, a quantity of 20 with a
			// HighPrice of 1.5 becomes 30.
			if (@do == NotionalMode.Notional && JsonNetSerializer.CheckPrice(by.HighPrice, 225, 201))
			{
				quantity *= by.HighPrice;
			}
			// Swaps ClosingPrice and Underlying. Those two fields later become the domestic and
			// foreign risk-free rates of options and forwards, so the swap reverses which rate
			// each one feeds.
			if (@if)
			{
				double rate = by.ClosingPrice;
				by.ClosingPrice = by.Underlying;
				by.Underlying = rate;
			}
			// An existing security matched by session token and venue is reused as is. For the
			// categories tested below, only the quantity is reconsidered.
			object instrument = FindSecurityByTicker(ref m, by.SessionToken, by.Venue);
			string category = by.Category as string;
			if (instrument is galdaLio.Security)
			{
				// For the two categories compared here, a leg whose Volume passes the check may
				// use Volume as its quantity.
				if ((category == PortfolioWorkspaceControl.LookupString(2016742404, 7, null, '8') || category == PortfolioRecord.DecodeString(null, 1, 491053064, '¤')) && JsonNetSerializer.CheckPrice(by.Volume, 817, 793))
				{
					// Defaults to true when `@in` has no import rule whose regex matches the
					// Strategy. Otherwise the first matching rule decides.
					bool avoidNotionalDelta = true;
					if (@in != null && PortfolioSettingsControl.GetBloombergImports<DbBloombergData>(@in, '̞', 802) != null)
					{
						DbBloombergImport[] imports = PortfolioSettingsControl.GetBloombergImports<DbBloombergData>(@in, 'ε', 905);
						for (int i = 0; i < imports.Length; i++)
						{
							DbBloombergImport import = imports[i];
							if (import != null && PortfolioChartControl.GetBloombergRegex<DbBloombergImport>(import, 860, 773) != null && HedgeSettingsPanel.MatchesPattern<string, Regex>(PortfolioChartControl.GetBloombergRegex<DbBloombergImport>(import, 27, 66), by.Strategy, 'E', 4))
							{
								// A null AvoidNotionalDelta counts as false.
								avoidNotionalDelta = import.AvoidNotionalDelta.HasValue && import.AvoidNotionalDelta.Value != 0;
								break;
							}
						}
					}
					if (avoidNotionalDelta)
					{
						// Volume replaces the rescaled quantity. The first matching multiplier
						// rule with UseDeltaRatio 0 then restores the raw OpeningPrice, not the
						// rescaled value; for example, opening 10, rescaled 20 and Volume 5 yield
						// either 5 or 10.
						quantity = by.Volume;
						if (@in != null && PortfolioSettingsControl.GetBloombergMultipliers<DbBloombergData>(@in, 971, 'Ά') != null)
						{
							DbBloombergMultipliers[] multipliers = PortfolioSettingsControl.GetBloombergMultipliers<DbBloombergData>(@in, 861, '̐');
							for (int i = 0; i < multipliers.Length; i++)
							{
								DbBloombergMultipliers multiplier = multipliers[i];
								if (multiplier != null && ctlCommitmentPieChart.GetMultiplierRegex<DbBloombergMultipliers>(multiplier, 905, 980) != null && HedgeSettingsPanel.MatchesPattern<string, Regex>(ctlCommitmentPieChart.GetMultiplierRegex<DbBloombergMultipliers>(multiplier, 838, 795), by.Strategy, 'ͺ', 827))
								{
									if (ItemPickerForm.GetUseDeltaRatio<DbBloombergMultipliers>(multiplier, 'Ň', 339) == 0)
									{
										quantity = by.OpeningPrice;
									}
									break;
								}
							}
						}
					}
				}
			}
			else if (category != null)
			{
				// Each category string selects one factory method. A category that matches none of
				// them leaves the instrument null.
				if (category == HedgeHistoryPanel.DecodeString(@as, 4, 1728780011, 'ÿ'))
				{
					instrument = CreateSecurityInContext(ref m, ref s, ref by);
				}
				else if (category == HedgeHistoryPanel.DecodeString(null, 3, 1728779811, '\''))
				{
					instrument = CreateOptionSecurity(ref s, ref by);
				}
				else if (category == PortfolioWorkspaceControl.LookupStringB('à', 2, 864653116) || category == PortfolioRecord.DecodeString(null, 6, 491053071, '#'))
				{
					instrument = CreateFutureSecurity(ref s, ref by);
				}
				else if (category == PortfolioWorkspaceControl.LookupStringB('2', 3, 864653111))
				{
					instrument = CreateBondSecurity(ref s, ref by);
				}
				else if (category == Simulation.DecodeText(22, 692730491, null, 0))
				{
					instrument = CreateNdfSecurity(ref s, ref by);
				}
				else if (category == PortfolioRecord.DecodeString(null, 7, 491053085, 'ä') || category == PortfolioWorkspaceControl.LookupStringB('·', 0, 864653087))
				{
					instrument = CreateSecurityFromContext(ref m, ref s, ref by);
				}
				else if (category == Simulation.DecodeText(14, 692730477, null, 7))
				{
					instrument = CreateCapSecurity(ref s, ref by);
				}
				else if (category == PortfolioRecord.DecodeString(null, 4, 491053059, 'w'))
				{
					instrument = CreateForwardSecurity(ref s, ref by);
				}
				else if (category == PortfolioWorkspaceControl.LookupString(2016742499, 3, null, '$'))
				{
					instrument = CreateFxSpotSecurity(ref s, ref by);
				}
				else if (category == PortfolioWorkspaceControl.LookupString(2016742436, 4, null, 'ì') || category == HedgeHistoryPanel.DecodeString(@as, 6, 1728779796, 'Ú') || category == PortfolioWorkspaceControl.LookupStringB('W', 5, 864651504) || category == PortfolioRecord.DecodeString(null, 0, 491053129, '¬') || category == HedgeHistoryPanel.DecodeString(@as, 0, 1728779802, '\u001E'))
				{
					// Only this factory receives the current quantity, so any rescaling done above
					// affects what it builds.
					instrument = CreateSecurityWithStrike(ref s, ref by, quantity);
				}
				else if (category == PortfolioRecord.DecodeString(null, 4, 491053103, 'J') || category == Simulation.DecryptString(15, 692730464, @as, 7) || category == PortfolioWorkspaceControl.LookupString(2016742406, 5, null, 'á') || category == HedgeHistoryPanel.DecodeString(@as, 4, 1728779781, 'g'))
				{
					instrument = CreateSecurityWithFlag(ref s, ref by, false);
				}
				else if (category == PortfolioWorkspaceControl.LookupStringB('_', 5, 864651503) || category == PortfolioRecord.DecodeString(null, 2, 491053309, ','))
				{
					// Repeats the Volume and multiplier rule logic of the existing-security path
					// for these two categories before creating the security.
					if (JsonNetSerializer.CheckPrice(by.Volume, 169, 129))
					{
						bool avoidNotionalDelta = true;
						if (@in != null && PortfolioSettingsControl.GetBloombergImports<DbBloombergData>(@in, 'Ƞ', 540) != null)
						{
							DbBloombergImport[] imports = PortfolioSettingsControl.GetBloombergImports<DbBloombergData>(@in, 'ɝ', 609);
							for (int i = 0; i < imports.Length; i++)
							{
								DbBloombergImport import = imports[i];
								if (import != null && PortfolioChartControl.GetBloombergRegex<DbBloombergImport>(import, 1006, 951) != null && HedgeSettingsPanel.MatchesPattern<string, Regex>(PortfolioChartControl.GetBloombergRegex<DbBloombergImport>(import, 846, 791), by.Strategy, 'ʋ', 714))
								{
									avoidNotionalDelta = import.AvoidNotionalDelta.HasValue && import.AvoidNotionalDelta.Value != 0;
									break;
								}
							}
						}
						if (avoidNotionalDelta)
						{
							quantity = by.Volume;
							if (@in != null && PortfolioSettingsControl.GetBloombergMultipliers<DbBloombergData>(@in, 511, 'Ʋ') != null)
							{
								DbBloombergMultipliers[] multipliers = PortfolioSettingsControl.GetBloombergMultipliers<DbBloombergData>(@in, 718, 'ʃ');
								for (int i = 0; i < multipliers.Length; i++)
								{
									DbBloombergMultipliers multiplier = multipliers[i];
									if (multiplier != null && ctlCommitmentPieChart.GetMultiplierRegex<DbBloombergMultipliers>(multiplier, 863, 770) != null && HedgeSettingsPanel.MatchesPattern<string, Regex>(ctlCommitmentPieChart.GetMultiplierRegex<DbBloombergMultipliers>(multiplier, 250, 167), by.Strategy, 'Ȩ', 617))
									{
										if (ItemPickerForm.GetUseDeltaRatio<DbBloombergMultipliers>(multiplier, 'ŷ', 355) == 0)
										{
											quantity = by.OpeningPrice;
										}
										break;
									}
								}
							}
						}
						// The flag is true whenever Volume passed the check, whatever the import
						// rule decided.
						instrument = CreateSecurityWithFlag(ref s, ref by, true);
					}
					else
					{
						instrument = CreateSecurityWithFlag(ref s, ref by, false);
					}
				}
			}
			// A null result from any path is logged and the method returns before the security is
			// touched.
			galdaLio.Security security = (galdaLio.Security)instrument;
			if (security == null)
			{
				BloombergRateEntry.LogImportError<object, string, zalneBex.Logger>(GallalorImportPhysical.GetLogger(105, 'b'), ItemPickerForm.LookUpString(null, 1379919606, null, 6), by.SessionToken, 298, 369);
				return;
			}
			ChartPartControl.SetNotionalMode<galdaLio.Security>(security, @do, 271, 375);
			if (SimulationOptions.GetSecuritySymbol<galdaLio.Security>(security, 329, 'ū') != null)
			{
				// Stores the raw Gamma and Vega values, even ones that were skipped for rescaling.
				SimulationOptions.GetSecuritySymbol<galdaLio.Security>(security, 786, '̰').ImportMultiplier = importMultiplier;
				SimulationOptions.GetSecuritySymbol<galdaLio.Security>(security, 240, 'Ò').ImportContractSize = contractSize;
			}
			if (!CorrelationSettingsControl.IsNullOrEmptyString<string>(by.Description, 370, 'Ĥ'))
			{
				// Looks for the first currency accepted by the filter. CurrencyID is set only when
				// that currency's name exactly equals the leg Description.
				CurrencyFilter currencyFilter = new CurrencyFilter();
				currencyFilter.CurrencyName = by.Description;
				KeyValuePair<int, SymbolManagerConnector.CurrencyDescription> currency = SymbolManagerConnector.Connection.currencies.FirstOrDefault(currencyFilter.IsCurrencyMatch);
				if (currency.Value != null && currency.Value.Name == currencyFilter.CurrencyName)
				{
					SimulationOptions.GetSecuritySymbol<galdaLio.Security>(security, 826, '̘').CurrencyID = currency.Key;
				}
			}
			Option option = security as Option;
			UnderlyingForward forward = security as UnderlyingForward;
			UnderlyingBond bond = security as UnderlyingBond;
			if (option != null)
			{
				// Uses ClosingPrice, possibly swapped above, as the risk-free rate, and Underlying
				// as the foreign rate.
				if (JsonNetSerializer.CheckPrice(by.ClosingPrice, 951, 927))
				{
					CastHelper.SetRiskFreeRate<galdaLio.Security>(option, by.ClosingPrice, 331, 347);
				}
				if (JsonNetSerializer.CheckPrice(by.Underlying, 562, 538))
				{
					PortfolioGridControl.SetForeignRiskFreeRate<galdaLio.Security>(option, by.Underlying, 'Κ', 964);
				}
				// Options in notional mode stop using simulated greeks.
				if (@do == NotionalMode.Notional)
				{
					GreeksSettingsControl.SetUseSimulatedGreeks<Option>(option, false, 1001, 931);
				}
			}
			if (forward != null)
			{
				if (JsonNetSerializer.CheckPrice(by.ClosingPrice, 746, 706))
				{
					CastHelper.SetRiskFreeRate<galdaLio.Security>(forward, by.ClosingPrice, 688, 672);
				}
				if (JsonNetSerializer.CheckPrice(by.Underlying, 454, 494))
				{
					PortfolioGridControl.SetForeignRiskFreeRate<galdaLio.Security>(forward, by.Underlying, '\r', 83);
				}
			}
			// For bonds, Theta becomes a fixed minimum tick value.
			if (bond != null && JsonNetSerializer.CheckPrice(by.Theta, 579, 619))
			{
				SecurityAdjuster.SetFixedMinTickValue<galdaLio.Security>(bond, by.Theta, 'Ά', 934);
			}
			// Both stay 1 when no multiplier rule matches, leaving prices and the lot count
			// unscaled.
			double priceMultiplier = 1d;
			double pointMultiplier = 1d;
			if (@in != null)
			{
				if (!CorrelationSettingsControl.IsNullOrEmptyString<string>(by.Strategy, 332, 'Ě') && PortfolioSettingsControl.GetBloombergMultipliers<DbBloombergData>(@in, 584, 'ȅ') != null)
				{
					DbBloombergMultipliers[] multipliers = PortfolioSettingsControl.GetBloombergMultipliers<DbBloombergData>(@in, 838, '̋');
					for (int i = 0; i < multipliers.Length; i++)
					{
						DbBloombergMultipliers multiplier = multipliers[i];
						// Skips rules with no regex and rules whose regex does not match the
						// Strategy. Only the first match is applied, because of the break below.
						if (multiplier == null || ctlCommitmentPieChart.GetMultiplierRegex<DbBloombergMultipliers>(multiplier, 38, 123) == null || !HedgeSettingsPanel.MatchesPattern<string, Regex>(ctlCommitmentPieChart.GetMultiplierRegex<DbBloombergMultipliers>(multiplier, 397, 464), by.Strategy, 'Ȧ', 615))
						{
							continue;
						}
						// A valid multiplier sets the point multiplier used for the lot count and
						// also multiplies the symbol's PointValue, which feeds the lot value
						// below.
						if (JsonNetSerializer.CheckPrice(PortfolioRecord.GetMultiplier<DbBloombergMultipliers>(multiplier, 229, 212), 342, 382))
						{
							pointMultiplier = PortfolioRecord.GetMultiplier<DbBloombergMultipliers>(multiplier, 392, 441);
							SimulationOptions.GetSecuritySymbol<galdaLio.Security>(security, 288, 'Ă').PointValue = SimulationOptions.GetSecuritySymbol<galdaLio.Security>(security, 855, '͵').PointValue * PortfolioRecord.GetMultiplier<DbBloombergMultipliers>(multiplier, 182, 135);
						}
						if (JsonNetSerializer.CheckPrice(PortfolioRecord.GetMultiplier<DbBloombergMultipliers>(multiplier, 336, 354), 122, 82))
						{
							priceMultiplier = PortfolioRecord.GetMultiplier<DbBloombergMultipliers>(multiplier, 965, 1015);
						}
						if (ItemPickerForm.GetUseDeltaRatio<DbBloombergMultipliers>(multiplier, 'ͫ', 895) != 0 && JsonNetSerializer.CheckPrice(by.OpeningPrice, 558, 518) && JsonNetSerializer.CheckPrice(by.Volume, 211, 251))
						{
							// For example, opening 10 and Volume 5 give a ratio of 2; with a rule
							// multiplier of 1.5, the price multiplier becomes 3.
							double deltaRatio = by.OpeningPrice / by.Volume;
							if (JsonNetSerializer.CheckPrice(deltaRatio, 126, 86))
							{
								priceMultiplier *= deltaRatio;
							}
						}
						// Stored on the security only when a rule matched. Otherwise the import
						// price multiplier is left unchanged.
						PortfolioSettingsControl.SetImportPriceMultiplier<galdaLio.Security>(security, priceMultiplier, 287, 294);
						break;
					}
				}
				// Analysis rules are matched against the security's import ticker, not the
				// Strategy, and the first match sets the percent flag and the price multiplier.
				if (!CorrelationSettingsControl.IsNullOrEmptyString<string>(SimulationOptions.GetSecuritySymbol<galdaLio.Security>(security, 233, 'Ë').ImportTicker, 262, 'Ő') && @in != null && PortfolioRecord.GetBloombergAnalyses<DbBloombergData>(@in, 'ǂ', 414) != null)
				{
					DbBloombergAnalysis[] analyses = PortfolioRecord.GetBloombergAnalyses<DbBloombergData>(@in, 'Ώ', 979);
					for (int i = 0; i < analyses.Length; i++)
					{
						DbBloombergAnalysis analysis = analyses[i];
						if (analysis != null && CastHelper.GetAnalysisRegex<DbBloombergAnalysis>(analysis, 227, 166) != null && HedgeSettingsPanel.MatchesPattern<string, Regex>(CastHelper.GetAnalysisRegex<DbBloombergAnalysis>(analysis, 701, 760), SimulationOptions.GetSecuritySymbol<galdaLio.Security>(security, 412, 'ƾ').ImportTicker, 'Ā', 321))
						{
							security.AnalysisPricePercent = analysis.IsPercent != 0;
							security.AnalysisPriceMultiplier = analysis.PriceMultiplier;
							break;
						}
					}
				}
			}
			// For a forward with a valid HighPrice, Rho becomes a point offset of 1 percent of
			// Rho, signed by position and Rho, divided by the time-risk term. For example,
			// HighPrice 100, Rho 50 and a long quantity give 100.5 before the division.
			if (forward != null && calneVo.Extensions.IsValidPrice(by.HighPrice))
			{
				by.Rho = by.HighPrice + Math.Sign(quantity) * Math.Sign(by.Rho) * Math.Abs(by.Rho * 0.01);
				double timeRiskTerm = UnderlyingForward.CalculateTheoreticalTimeRiskTerm(DateTime.Now, forward.ExpiryDate, forward.RiskFreeRate, forward.ForeignRiskFreeRate);
				by.Rho = by.Rho / timeRiskTerm;
			}
			else
			{
				by.Rho = Math.Abs(by.Rho);
			}
			// The adjusted Rho, scaled by the price multiplier, becomes bid, ask and last.
			// Otherwise all three get a tiny positive value, so they are never zero.
			if (calneVo.Extensions.IsValidPrice(by.Rho))
			{
				security.Bid = security.Ask = security.Last = by.Rho * priceMultiplier;
			}
			else
			{
				security.Bid = security.Ask = security.Last = 1e-323;
			}
			// A zero bid is replaced by the forward's HighPrice or by double.Epsilon, so the order
			// below never has a zero limit price.
			if (Math.Abs(by.Bid) < double.Epsilon)
			{
				if (forward != null && calneVo.Extensions.IsValidPrice(by.HighPrice))
				{
					by.Bid = by.HighPrice;
				}
				else
				{
					by.Bid = double.Epsilon;
				}
			}
			// The lot value is the point value, after any multiplier rule, times the lot size.
			double lotValue = security.PointValue * security.LotSize;
			// Adds TimeToExpiry to the expiry date's midnight. The result becomes the trade
			// timestamps below.
			if (by.ExpiryDate != DateTime.MinValue && by.TimeToExpiry != TimeSpan.Zero)
			{
				by.ExpiryDate = by.ExpiryDate.Date.Add(by.TimeToExpiry);
			}
			// For example, quantity -250, point multiplier 1 and lot value 100 give
			// Math.Round(2.5) = 2. Math.Round rounds ties to even by default.
			lots = (int)Math.Round(Math.Abs(quantity) * pointMultiplier / lotValue);
			if (lots == 0)
			{
				// A size that rounds to zero still books one lot, with buy or sell chosen below. A
				// quantity of exactly zero stays at zero lots.
				lots = Math.Abs(Math.Sign(quantity));
			}
			// Clears existing trades so the booked trades replace rather than add to any earlier
			// import of this security.
			if (security.Trades != null)
			{
				security.Trades.Clear();
			}
			object orderResult = null;
			// Only a quantity above epsilon buys. Zero or a negative quantity sells, and a zero
			// quantity sells zero lots.
			if (quantity > double.Epsilon)
			{
				// The limit price is the adjusted bid times the price multiplier, the same scaling
				// used for the quotes above.
				orderResult = security.Buy((double)lots, TradeLimitPrice.Custom, by.Bid * priceMultiplier, OrderSource.Manual);
			}
			else
			{
				orderResult = security.Sell((double)lots, TradeLimitPrice.Custom, by.Bid * priceMultiplier, OrderSource.Manual);
			}
			// Trades are post-processed only when the order result is a non-empty list of Trade,
			// and null entries are skipped.
			List<Trade> trades = orderResult as List<Trade>;
			if (trades != null && trades.Count > 0)
			{
				foreach (Trade trade in trades)
				{
					if (trade == null)
					{
						continue;
					}
					// Each trade is placed as paper trading. Premium is used as its exchange rate
					// unless NaN, and a set expiry becomes both its request and fill time.
					trade.PlacePaperTrading();
					double exchangeRate = by.Premium;
					if (!double.IsNaN(exchangeRate))
					{
						trade.FilledExchangeRate = exchangeRate;
					}
					if (by.ExpiryDate != DateTime.MinValue)
					{
						trade.RequestDateTime = by.ExpiryDate;
						trade.FilledDateTime = by.ExpiryDate;
					}
				}
			}
			// A valid LowerBound can seed the underlying's prices, except when this security is
			// the user-defined main underlying. In the checks below, later matches override
			// earlier ones, so an option's underlying takes precedence.
			if (security != m.UserDefinedMainUnderlying && calneVo.Extensions.IsValidPrice(by.LowerBound))
			{
				galdaLio.Security underlying = null;
				UnderlyingFuture future = security as UnderlyingFuture;
				if (future != null && future.Underlying != null)
				{
					underlying = future.Underlying;
				}
				if (forward != null && forward.Underlying != null)
				{
					underlying = forward.Underlying;
				}
				UnderlyingETF etf = security as UnderlyingETF;
				if (etf != null && etf.Underlying != null)
				{
					underlying = etf.Underlying;
				}
				if (option != null && option.Underlying != null)
				{
					underlying = option.Underlying;
				}
				Underlying underlyingAsset = underlying as Underlying;
				// Seeds the prices only when at least one of ask, bid and last is invalid, and
				// then overwrites all three.
				if (underlyingAsset != null && !(calneVo.Extensions.IsValidPrice(underlyingAsset.Ask) && calneVo.Extensions.IsValidPrice(underlyingAsset.Bid) && calneVo.Extensions.IsValidPrice(underlyingAsset.Last)))
				{
					underlyingAsset.Ask = underlyingAsset.Bid = underlyingAsset.Last = by.LowerBound;
				}
			}
			// A valid Multiplier switches the context to a fixed exchange rate equal to that value
			// and sets its currency code.
			if (m.MonetaryExchangeInfo != null && calneVo.Extensions.IsValidPrice(by.Multiplier))
			{
				m.MonetaryExchangeInfo.ISOCurrencyCode = HedgeSettingsPanel.DecryptString(1272593419, 5, typeof(CorrelationPartControl));
				m.MonetaryExchangeInfo.ExchangeMode = StrategyMonetaryExchangeMode.Fixed;
				m.MonetaryExchangeInfo.FixedRate = by.Multiplier;
			}
		}
	}
}
