/*
 * Builds an underlying security for one imported strategy row and registers it with the strategy.
 * The kind text derived from the row, ticker, description and security type selects a future, an
 * index or a bond. One other kind, and any unrecognised kind, leads to a null result or a stock
 * respectively. Point values come from row fields: when the notional mode is not Notional they are
 * rescaled by the row's multiplier over its contract size, and for futures they are also steered
 * by Bloomberg import and multiplier rules matched against the row category. The finished security
 * then gets fixed price precision, a default volatility, the notional mode, a currency, and
 * Bloomberg vega and no-history overrides. The ref notionalMode is written back to the caller,
 * since the bond branch changes it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using galdaLio;
using galdaLio.BloombergImport;
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace PortfolioCharts
{
	internal sealed partial class BloombergSecurityImporter : SecurityPricer
	{
		/// <summary>
		/// Returns null without touching the strategy when inputs are missing, when a future's
		/// expiry check against today passes, or for the skipped kind; otherwise the security
		/// returned has already been added to the strategy.
		/// </summary>
		public override Underlying BuildUnderlying(ref StrategyContext strategy, string ticker, string description, ref OptionPanelState row, object securityType, ref NotionalMode notionalMode, FXPremiumConvention? premiumConvention, FXDeltaConvention? deltaConvention, DbBloombergData bloombergData, bool checkNotional)
		{
			if (strategy == null || StrategyHelpers.GetIsDisposed<StrategyContext>(strategy, 'ɓ', 611) || row == null)
			{
				ChartPartControl2.LogDebug<zalneBex.Logger, object>(BloombergImportForm.GetDebugLogger(680, 653), IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႷႷ(null, 1713408858, 11, 7), '̨', 798);
				return null;
			}

			Underlying security = null;
			// A kind that is not a string becomes null after the as-cast below, so it matches no
			// branch and is built as a stock.
			ICloneable kind = SecurityPricer.ConvertToText(ref row, ticker, description, securityType);
			if (PortfolioTabsControl.AreStringsEqual<string, string>(kind as string, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(0, 1271193118, null, typeof(ExoticKind)), 349, 304)
				|| PortfolioTabsControl.AreStringsEqual<string, string>(kind as string, ChartElementHelper.ႥႷ(8, 3, typeof(IxroLio.Portfolio.ctlIxroLioPortfolio.PortfolioViewType), 27349763), 833, 812))
			{
				// A future's point value starts as the row's LowerBound and may be replaced by
				// TotalValue just below.
				DateTime expiry = row.EndDate;
				double pointValue = row.LowerBound;
				// TotalValue is considered only when the description equals one of two texts and
				// TotalValue passes a further check.
				if ((PortfolioTabsControl.AreStringsEqual<string, string>(row.Description, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႷႷ(null, 1713409228, 7, 6), 888, 789)
					|| PortfolioTabsControl.AreStringsEqual<string, string>(row.Description, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴄ(14, 2, 456479245), 440, 469))
					&& AxisAccess.ႰႰ(row.TotalValue, 798, 826))
				{
					bool useNotional = true;
					if (bloombergData != null)
					{
						DbBloombergImport[] imports = ChartHelper.GetBloombergImport<DbBloombergData>(bloombergData, 473, 457);
						if (imports != null)
						{
							// Any import rule whose regex matches the row category and has
							// AvoidNotionalDelta set true keeps LowerBound. Rules with no regex
							// are skipped.
							foreach (object entry in imports)
							{
								DbBloombergImport import = entry as DbBloombergImport;
								if (import == null || CurrencyRateControl.GetRegex<DbBloombergImport>(import, 852, 'ͼ') == null)
								{
									continue;
								}
								bool avoidNotionalDelta = false;
								if (import.AvoidNotionalDelta.HasValue)
								{
									avoidNotionalDelta = Convert.ToBoolean(import.AvoidNotionalDelta.Value);
								}
								if (avoidNotionalDelta && IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.IsMatch<Regex, string>(CurrencyRateControl.GetRegex<DbBloombergImport>(import, 121, 'Q'), row.Category, 333, 297))
								{
									useNotional = false;
									break;
								}
							}
						}
					}
					if (useNotional)
					{
						// After switching to TotalValue, only the first multiplier rule whose
						// regex matches the category is consulted. A UseDeltaRatio of 0 reverts to
						// LowerBound, and the loop stops at that first match either way.
						pointValue = row.TotalValue;
						if (bloombergData != null)
						{
							DbBloombergMultipliers[] multipliers = PayoffSettingsPanel.GetBloombergMultipliers<DbBloombergData>(bloombergData, 424, 446) as DbBloombergMultipliers[];
							if (multipliers != null)
							{
								foreach (object entry in multipliers)
								{
									DbBloombergMultipliers multiplier = entry as DbBloombergMultipliers;
									if (multiplier == null || SecurityPricer.GetMultiplierRegex<DbBloombergMultipliers>(multiplier, 737, 642) == null)
									{
										continue;
									}
									if (!IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.IsMatch<Regex, string>(SecurityPricer.GetMultiplierRegex<DbBloombergMultipliers>(multiplier, 178, 209), row.Category, 50, 86))
									{
										continue;
									}
									if (IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetUseDeltaRatio<DbBloombergMultipliers>(multiplier, 1022, 'Ϟ') == 0)
									{
										pointValue = row.LowerBound;
									}
									break;
								}
							}
						}
					}
				}

				// Both stay NaN in Notional mode and are stored on the symbol as they are.
				double contractSize = double.NaN;
				double importMultiplier = double.NaN;
				if (notionalMode != NotionalMode.Notional)
				{
					contractSize = row.Rho;
					importMultiplier = row.Theta;
					if (!PortfolioColorSettingsControl2.IsNotANumber(contractSize, 105, 63)
						&& !PortfolioColorSettingsControl2.IsNotANumber(importMultiplier, 668, 714)
						&& SecurityPricer.ComputeAbsoluteValue(contractSize, 462, 399) > double.Epsilon
						&& SecurityPricer.ComputeAbsoluteValue(importMultiplier, 867, 802) > double.Epsilon)
					{
						// Signs are dropped and zero or NaN factors skip the rescale, so there is
						// no division by zero. For example, a point value of 1000 with multiplier
						// 50 and contract size 100 becomes 1000 * 50 / 100 = 500.
						pointValue = pointValue * SecurityPricer.ComputeAbsoluteValue(importMultiplier, 452, 389) / SecurityPricer.ComputeAbsoluteValue(contractSize, 15, 78);
					}
				}

				DateTime today = PortfolioTabsControl.GetTimestamp(311, 'ě');
				// A point value failing this check is logged and replaced by 1, so the symbol
				// never carries it.
				if (!AxisAccess.ႰႰ(pointValue, 565, 529))
				{
					ColorSettingsControl.LogDebugMessage<string, zalneBex.Logger, object>(BloombergImportForm.GetDebugLogger(183, 146), IxroLio.Portfolio.Properties.Resources.DecodeString(1, 1854806685, 0L), row.Label, 203, 194);
					pointValue = 1d;
				}
				// Returning here happens before the security is added to the strategy, so nothing
				// is registered for such a row.
				if (BloombergImportForm.CompareDates(expiry, today, 245, 181))
				{
					ColorSettingsControl.LogDebugMessage<string, zalneBex.Logger, object>(BloombergImportForm.GetDebugLogger(999, 962), IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴄ(13, 8, 456482113), row.Label, 881, 888);
					return null;
				}

				DataFeed.SymbolSelection futureSymbol = new DataFeed.SymbolSelection();
				PortfolioSettingsPanel4.SetSymbolName<string, DataFeed.SymbolSelection>(futureSymbol, ticker, 389, 487);
				futureSymbol.LotSize = 1d;
				// Only the magnitude is kept, and the lot size is fixed at 1, so the whole
				// contract scale sits in PointValue.
				futureSymbol.PointValue = SecurityPricer.ComputeAbsoluteValue(pointValue, 91, 26);
				futureSymbol.ImportTicker = ticker;
				futureSymbol.ImportMultiplier = importMultiplier;
				futureSymbol.ImportContractSize = contractSize;

				UnderlyingFuture future = new UnderlyingFuture();
				ChartElementHelper.ႷႠ<Security, string>(future, ticker, 146, 205);
				IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.SetExpiryDate<Security>(future, expiry, 106, '5');
				// The future's risk-free rate is a fixed 4, not taken from the row.
				ChartPartControl3.SetFutureRiskFreeRate<UnderlyingFuture>(future, 4d, 'ÿ', 224);
				VarSettingsControl.SetSymbol<DataFeed.SymbolSelection, Security>(future, futureSymbol, 991, 1018);
				// The future is tied to the strategy's main underlying.
				VarSettingsControl.SetUnderlying<UnderlyingFuture, Underlying>(future, SimulationSettingsPanel.GetMainUnderlying(strategy, 'ɛ', 541), 'j', 'R');
				security = future;
			}
			else if (PortfolioTabsControl.AreStringsEqual<string, string>(kind as string, IxroLio.Portfolio.Properties.Resources.DecodeString(8, 1854806684, 8L), 832, 813))
			{
				// Index symbols use a point value and lot size of 1 regardless of row values.
				DataFeed.SymbolSelection indexSymbol = new DataFeed.SymbolSelection();
				PortfolioSettingsPanel4.SetSymbolName<string, DataFeed.SymbolSelection>(indexSymbol, ticker, 502, 404);
				indexSymbol.Symbol = ticker;
				indexSymbol.PointValue = 1d;
				indexSymbol.LotSize = 1d;
				indexSymbol.ImportTicker = ticker;

				UnderlyingIndex index = new UnderlyingIndex();
				VarSettingsControl.SetSymbol<DataFeed.SymbolSelection, Security>(index, indexSymbol, 209, 244);
				security = index;
			}
			else if (PortfolioTabsControl.AreStringsEqual<string, string>(kind as string, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(3, 1271191986, null, typeof(IxroLio.Portfolio.Import.CsvImport.ႳႣႨ)), 506, 407))
			{
				// The coupon comes from the strike when it is a number. Otherwise the last
				// space-separated word of the description is parsed, first with invariant then
				// with current culture. For example, a description ending in "4.25" gives 4.25,
				// and if both parses fail the coupon is reset to 0.
				double coupon = 0d;
				double strike = row.Strike;
				if (!PortfolioColorSettingsControl2.IsNotANumber(strike, 333, 283))
				{
					coupon = strike;
				}
				else if (!IxroLio.Portfolio.Resources.Controls.ctlExpositionByExpiryHistogram.Ⴄ<string>(description, 'ǀ', 'ƕ'))
				{
					string[] parts = HedgeSettingsForm.SplitString<string>(description, new char[] { ' ' }, StringSplitOptions.None, 260, 348);
					if (parts != null && parts.Length != 0
						&& !IxroLio.Portfolio.Import.GallalorImport.TryParse<IFormatProvider, string>(parts[parts.Length - 1], NumberStyles.Any, PortfolioChartControl2.GetInvariantCulture('̲', 770), ref coupon, 'Ǝ', 446)
						&& !IxroLio.Portfolio.Import.GallalorImport.TryParse<IFormatProvider, string>(parts[parts.Length - 1], NumberStyles.Any, ComponentDisposer.GetCurrentCulture(226, 166), ref coupon, 'ƾ', 398))
					{
						coupon = 0d;
					}
				}

				// The import ticker prefers the row label and falls back to the ticker.
				string importTicker = row.Label;
				if (IxroLio.Portfolio.Resources.Controls.ctlExpositionByExpiryHistogram.Ⴄ<string>(importTicker, 'ͽ', '̨'))
				{
					importTicker = ticker;
				}

				double bondPointValue = row.LowerBound;
				if (notionalMode != NotionalMode.Notional)
				{
					double bondContractSize = row.Rho;
					double bondMultiplier = row.Theta;
					if (!PortfolioColorSettingsControl2.IsNotANumber(bondContractSize, 396, 474)
						&& !PortfolioColorSettingsControl2.IsNotANumber(bondMultiplier, 87, 1)
						&& SecurityPricer.ComputeAbsoluteValue(bondContractSize, 807, 870) > double.Epsilon
						&& SecurityPricer.ComputeAbsoluteValue(bondMultiplier, 920, 985) > double.Epsilon)
					{
						bondPointValue = bondPointValue * SecurityPricer.ComputeAbsoluteValue(bondMultiplier, 748, 685) / SecurityPricer.ComputeAbsoluteValue(bondContractSize, 412, 477);
					}
				}
				// The point value is scaled to a per-percent value: 100000 becomes 1000. This
				// matches the Percentage mode set below.
				bondPointValue *= 0.01;

				DataFeed.SymbolSelection bondSymbol = new DataFeed.SymbolSelection();
				PortfolioSettingsPanel4.SetSymbolName<string, DataFeed.SymbolSelection>(bondSymbol, ticker, 431, 461);
				bondSymbol.Symbol = ticker;
				bondSymbol.PointValue = bondPointValue;
				bondSymbol.LotSize = 1d;
				bondSymbol.ImportTicker = importTicker;

				UnderlyingBond bond = new UnderlyingBond();
				bond.Symbol = bondSymbol;
				bond.Coupon = coupon;
				security = bond;
				// This assignment reaches the caller through the ref parameter as well as the
				// security's NotionalMode further down.
				notionalMode = NotionalMode.Percentage;
			}
			else if (PortfolioTabsControl.AreStringsEqual<string, string>(kind as string, DecodeString('È', 790972938, this, 3), 734, 691))
			{
				// This kind yields no security and nothing is added to the strategy.
				return null;
			}
			else
			{
				// Every unmatched kind is treated as a stock with unit point value and lot size.
				DataFeed.SymbolSelection stockSymbol = new DataFeed.SymbolSelection(){Name = ticker, Symbol = ticker, PointValue = 1d, LotSize = 1d, ImportTicker = ticker};
				security = new UnderlyingStock{Symbol = stockSymbol};
			}

			if (security != null)
			{
				// The download thread is aborted before the security joins the strategy.
				security.AbortDownloadThread();
				strategy.AddSecurity(security);
				// Prices are held to 8 decimals with a matching 1E-08 tick.
				security.SetFixedPriceDecimalDigits(8);
				security.SetFixedMinTick(1E-08);
				// The standard deviation defaults to 0.5, or to 5% of a valid last price: a last
				// of 120 gives 6. It is paired with a historical volatility of 20.
				double standardDeviation = 0.5;
				if (calneVo.Extensions.IsValidPrice(security.Last))
				{
					standardDeviation = security.Last * 0.05;
				}
				security.SetHistoricalVolatilityStandardDeviation(20.0, standardDeviation);
				security.NotionalMode = notionalMode;
				// The currency comes from Tooltip, falling back to Currency. The symbol's currency
				// is set only when the map yields a name for it.
				string currency = row.Tooltip;
				if (string.IsNullOrEmpty(currency))
				{
					currency = row.Currency;
				}
				if (!string.IsNullOrEmpty(currency))
				{
					if (RegionCodeMap.TryGetName(currency, out string currencySymbol))
					{
						security.Symbol.CurrencySymbol = currencySymbol;
						security.Symbol.Currency = currency;
					}
				}
				if (bloombergData != null)
				{
					if (bloombergData.Multipliers != null)
					{
						// The first multiplier entry whose regex matches the category sets the
						// vega multiplier. When several match, the dictionary's enumeration order
						// decides which one applies.
						foreach (KeyValuePair<string, DbBloombergMultipliers> item in bloombergData.Multipliers)
						{
							if (item.Value != null)
							{
								if (item.Value.Regex != null)
								{
									if (item.Value.Regex.IsMatch(row.Category))
									{
										security.VegaMultiplier = item.Value.VegaMultiplier;
										break;
									}
								}
							}
						}
					}
					if (bloombergData.NoHistory != null)
					{
						// No-history entries match against the symbol name, not the category. The
						// first match overrides the volatility settings applied above.
						foreach (KeyValuePair<string, DbBloombergNoHistory> item2 in bloombergData.NoHistory)
						{
							if (item2.Value != null)
							{
								if (item2.Value.Regex != null)
								{
									if (item2.Value.Regex.IsMatch(security.Symbol.Name))
									{
										security.SetHistoricalVolatilityStandardDeviation(item2.Value.HistoricalVolatility, item2.Value.StandardDeviation);
										break;
									}
								}
							}
						}
					}
				}
			}
			return security;
		}
	}
}
