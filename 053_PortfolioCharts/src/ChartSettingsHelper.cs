/*
 * Builds an underlying security for a strategy from an imported option leg, picking a future,
 * index, bond or stock by the label that GetSecurityTypeLabel returns. Each branch fills a
 * DataFeed.SymbolSelection with a point value and wraps it in the matching underlying type.
 * Futures and bonds start from the leg's opening price and, unless the notional mode is Notional,
 * scale it by multiplier over contract size. The new underlying is then added to the strategy and
 * given price precision, default volatility, a currency and any regex-matched overrides from the
 * Bloomberg data.
 */
using System;
using System.Globalization;
using System.Linq;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using xForm = IxroLio.Portfolio.Resources.Forms;
using calneVo;
using galdaLio;
using galdaLio.BloombergImport;
using DataFeed;
using galdaLio.Underlyings;
using xSim = IxroLio.Portfolio.Resources.Controls.Simulation;
using galdaLio.Strategies;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
	internal sealed partial class ChartSettingsHelper : UnderlyingSecurityFactory
	{
		/// <summary>
		/// nMode is passed by reference, so the Percentage mode set in the bond branch reaches the
		/// caller.
		/// </summary>
		public override Underlying CreateUnderlying(ref StrategyContext strategy, string symbol, string description, 
			ref OptionLegModel symbolObj, object importObj, ref NotionalMode nMode, 
			FXPremiumConvention? fxPremiumType, FXDeltaConvention? fxDeltaType, FXPremiumConvention? fxPremium, 
			DbBloombergData multipliers, bool avoidNotionalDelta)
		{
			// A missing or disposed strategy or a missing leg yields null before anything is
			// built.
			if (strategy == null || strategy.IsDisposed || symbolObj == null)
			{
				GallalorImportPhysical.Logger.Debug(PortfolioWorkspaceControl.LookupString(2016742375, 1, null, '\u0080'));
				return null;
			}

			System.Globalization.NumberFormatInfo nfi = System.Globalization.CultureInfo.InvariantCulture.NumberFormat;
			Underlying und = null;
			string exchange = GetSecurityTypeLabel(ref symbolObj, symbol, description, importObj) as string;
			// The label comparisons are exact and case-sensitive; any other label, including null,
			// falls through to the stock branch.
			if (exchange is "FUTURE")
			{
				DateTime expiry = symbolObj.LastUpdate;
				double lotValue = symbolObj.OpeningPrice;
				// For the two matching categories with a valid Volume, the volume may replace the
				// opening price as the lot value.
				if ((symbolObj.Category == PortfolioWorkspaceControl.LookupString(2016742411, 8, null, 'Ó')
					|| symbolObj.Category == PortfolioRecord.DecodeString(null, 0, 491053065, '\u0016'))
					&& symbolObj.Volume.IsValidPrice())
				{
					bool useVolume = true;
					// The first import rule with a nonzero AvoidNotionalDelta whose regex matches
					// the leg's Strategy keeps the opening price.
					if (multipliers != null && multipliers.BloombergImports != null)
					{
						foreach (DbBloombergImport item in multipliers.BloombergImports)
						{
							if (item == null) continue;
							if (item.Regex == null) continue;
							bool avoid = item.AvoidNotionalDelta.HasValue && item.AvoidNotionalDelta.Value != 0;
							if (!avoid) continue;
							if (item.Regex.IsMatch(symbolObj.Strategy))
							{
								useVolume = false;
								break;
							}
						}
					}

					if (useVolume)
					{
						lotValue = symbolObj.Volume;
						// Only the first multiplier rule whose regex matches decides; a
						// UseDeltaRatio of zero reverts to the opening price, and any other value
						// keeps the volume.
						if (multipliers != null && multipliers.BloombergMultipliers != null)
						{
							foreach (DbBloombergMultipliers item in multipliers.BloombergMultipliers)
							{
								if (item == null) continue;
								if (item.Regex == null) continue;
								if (!item.Regex.IsMatch(symbolObj.Strategy)) continue;
								if (item.UseDeltaRatio == 0) lotValue = symbolObj.OpeningPrice;
								break;
							}
						}
					}
				}

				double contractSize = double.NaN;
				double multiplier = double.NaN;
				// For example, a lot value of 50, multiplier 100 and contract size 10 give 500. A
				// NaN or near-zero factor leaves the value unscaled, and in Notional mode both
				// import fields stay NaN.
				if (nMode != NotionalMode.Notional)
				{
					contractSize = symbolObj.Vega;
					multiplier = symbolObj.Gamma;
					if (!double.IsNaN(contractSize) && !double.IsNaN(multiplier)
						&& Math.Abs(contractSize) > double.Epsilon && Math.Abs(multiplier) > double.Epsilon)
						lotValue = lotValue * Math.Abs(multiplier) / Math.Abs(contractSize);
				}

				DateTime now = DateTime.Now;
				// An invalid lot value falls back to 1 with a warning, and the expiry check still
				// runs afterwards.
				if (!lotValue.IsValidPrice())
				{
					GallalorImportPhysical.Logger.Warning(GridFontHelper.DecryptString(840861187, 8, null, typeof(ItemPickerForm.KeySelector)), symbolObj.SessionToken);
					lotValue = 1;
				}
				// The test is strict, so an expiry equal to the current time is still accepted.
				if (expiry < now)
				{
					GallalorImportPhysical.Logger.Warning(PortfolioRecord.DecodeString(null, 4, 491053264, '±'), symbolObj.SessionToken);
					return null;
				}

				// Taking the absolute value drops the sign of the lot value from the point value.
				var futureSymbol = new DataFeed.SymbolSelection { Name = symbol, LotSize = 1, PointValue = Math.Abs(lotValue), ImportTicker = symbol, ImportMultiplier = multiplier, ImportContractSize = contractSize };

				var future = new UnderlyingFuture();
				future.Name = symbol;
				future.ExpiryDate = expiry;
				future.RiskFreeRate = elbeRen.OptionCalc.DEFAULT_RISK_FREE_RATE;
				future.Symbol = futureSymbol;
				future.Underlying = strategy.Underlying;
				und = future;
			}
			else if (exchange is "Index")
			{
				// Index and stock symbols use a point value and lot size of 1.
				var indexSymbol = new DataFeed.SymbolSelection { Name = symbol, Symbol = symbol, PointValue = 1, LotSize = 1, ImportTicker = symbol };
				und = new UnderlyingIndex { Symbol = indexSymbol };
			}
			else if (exchange is "Bond")
			{
				// Theta supplies the coupon when it is set. Otherwise the last space-separated
				// word of the description is parsed, first in the invariant culture and then in
				// the current one; "XYZ 4.25" gives 4.25, and an unparsable word gives 0.
				double coupon = 0;
				double couponRate = symbolObj.Theta;
				if (!double.IsNaN(couponRate))
					coupon = couponRate;
				else if (!string.IsNullOrEmpty(description))
				{
					string[] parts = description.Split(new char[] { ' ' }, StringSplitOptions.None);
					if (parts != null && parts.Length != 0)
					{
						string last = parts[parts.Length - 1];
						if (Double.TryParse(last, System.Globalization.NumberStyles.Any, nfi, out coupon) == false
							&& Double.TryParse(last, System.Globalization.NumberStyles.Any, CultureInfo.CurrentCulture, out coupon) == false)
							coupon = 0;
					}
				}

				// The leg's SessionToken is preferred as the import ticker, with the symbol as the
				// fallback.
				string importTicker = symbolObj.SessionToken;
				if (string.IsNullOrEmpty(importTicker)) importTicker = symbol;

				double lotValue = symbolObj.OpeningPrice;
				if (nMode != NotionalMode.Notional)
				{
					double contractSize = symbolObj.Vega;
					double multiplier = symbolObj.Gamma;
					if (!double.IsNaN(contractSize) && !double.IsNaN(multiplier)
						&& Math.Abs(contractSize) > double.Epsilon && Math.Abs(multiplier) > double.Epsilon)
						lotValue = lotValue * Math.Abs(multiplier) / Math.Abs(contractSize);
				}

				// Scales the price from percent of face, so 98.5 becomes 0.985.
				lotValue *= .01;
				var bondSymbol = new DataFeed.SymbolSelection { Name = symbol, Symbol = symbol, PointValue = lotValue, LotSize = 1, ImportTicker = importTicker };

				und = new UnderlyingBond { Symbol = bondSymbol, Coupon = coupon };
				if (und is Underlying)
				{
					nMode = NotionalMode.Percentage;
				}
			}
			else
			{
				var stockSymbol = new DataFeed.SymbolSelection { Name = symbol, Symbol = symbol, PointValue = 1, LotSize = 1, ImportTicker = symbol };
				und = new UnderlyingStock { Symbol = stockSymbol };
			}

			if (und is Underlying)
			{
				// Each new underlying gets eight price decimals with a matching minimum tick of
				// 1e-8.
				und.AbortDownloadThread();
				strategy.AddSecurity(und);
				und.SetFixedPriceDecimalDigits(8);
				und.SetFixedMinTick(0.00000001);
				// The default standard deviation is 0.5, or 5% of a valid last price (a last of
				// 200 gives 10), paired with a historical volatility of 20.
				double def = 0.5d;
				if (und.Last.IsValidPrice()) def = und.Last * 0.05;
				und.SetHistoricalVolatilityStandardDeviation(20, def);
				und.NotionalMode = nMode;

				// The currency comes from Tag, or from Description when Tag is empty, and is
				// applied only when CurrencyRegionIndex resolves it.
				string currency = symbolObj.Tag;
				if (string.IsNullOrEmpty(currency)) currency = symbolObj.Description;
				if (!string.IsNullOrEmpty(currency) && CurrencyRegionIndex.TryGetRegion(currency, out string currencySymbol))
				{
					und.Symbol.CurrencySymbol = currencySymbol;
					und.Symbol.Currency = currency;
				}

				if (((DbBloombergData)multipliers) != null)
				{
					if (((DbBloombergData)multipliers).Multipliers != null)
					{
						// The first Multipliers entry whose regex matches the leg's Strategy sets
						// VegaMultiplier.
						foreach (var item in ((DbBloombergData)multipliers).Multipliers)
						{
							if (item.Value == null) continue;
							if (item.Value.Regex == null) continue;
							if (item.Value.Regex.IsMatch(symbolObj.Strategy))
							{
								und.VegaMultiplier = item.Value.VegaMultiplier;
								break;
							}
						}
					}

					if (((DbBloombergData)multipliers).NoHistory != null)
					{
						// NoHistory entries are matched against the symbol name rather than the
						// strategy, and the first match replaces the defaults set above.
						foreach (var item in ((DbBloombergData)multipliers).NoHistory)
						{
							if (item.Value == null) continue;
							if (item.Value.Regex == null) continue;
							if (item.Value.Regex.IsMatch(und.Symbol.Name))
							{
								und.SetHistoricalVolatilityStandardDeviation(item.Value.HistoricalVolatility, item.Value.StandardDeviation);
								break;
							}
						}
					}
				}
			}

			return und;
		}
	}
}
