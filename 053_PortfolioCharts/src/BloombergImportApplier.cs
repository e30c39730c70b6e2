/*
 * Builds a currency-cross underlying from an imported option-series snapshot and adds it to the
 * strategy. CreateUnderlying resolves a ticker and rejects anything that does not resolve to USD.
 * It then picks premium and delta conventions by comparing the snapshot's underlying currency with
 * the pair's premium currency, and explicit arguments override those choices. It sets precision, a
 * volatility range and notional mode, and optional Bloomberg data then tunes vega and historical
 * volatility through regex matches.
 */
using DataFeed;
using zalneBex;
using elbeRen;
using galdaLio;
using galdaLio.BloombergImport;
using System;
using System.Windows.Forms;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace PortfolioCharts
{
	internal sealed partial class BloombergImportApplier : SecurityBuilder
	{
		public override Underlying CreateUnderlying(
		  ref StrategyContext strategy,
		  string key,
		  string symbol,
		  ref OptionSeriesSnapshot snapshot,
		  object sender,
		  ref NotionalMode notionalMode,
		  FXPremiumConvention? premiumConvention,
		  FXDeltaConvention? deltaConvention,
		  DbBloombergData bloombergData,
		  bool importHistoricalVolatility)
		{
			// A null strategy or snapshot returns null before anything is built or added.
			if (strategy == null || snapshot == null)
				return null;

			var fxPremiumConvention = FXPremiumConvention.Domestic;
			var fxDeltaConvention = FXDeltaConvention.Spot;
			var fxPaymentForeignDomesticEnum = FXPaymentForeignDomesticEnum.Domestic;
			Underlying underlying = null;
			var iComparable = ResolveTickerName(ref snapshot, key, symbol, null);
			// With importHistoricalVolatility true, an EUR resolution is treated as USD so it
			// passes the next check.
			if (string.Equals(iComparable as string, "EUR") & importHistoricalVolatility)
				iComparable = "USD";

			// Any resolution other than USD is logged and shown in a warning box, and null is
			// returned before the strategy is touched.
			if (!string.Equals((string) iComparable, "USD"))
			{
				var message = string.Format("The security {0} is not a currency cross and cannot be imported.", key);
				LoggerFactory.Logger.Error(message);
				MessageBox.Show(message, "Import", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			var pair = new FXPairIdentifier(key);
			// A snapshot underlying that differs from the premium currency switches the defaults
			// to the foreign side; explicit arguments later override premium and delta but not
			// payment.
			if (!string.IsNullOrEmpty(snapshot.Underlying) &&
			    !string.Equals(pair.PremiumCurrency, snapshot.Underlying))
			{
				fxPremiumConvention = FXPremiumConvention.Foreign;
				fxDeltaConvention = FXDeltaConvention.SpotPremiumAdjusted;
				fxPaymentForeignDomesticEnum = FXPaymentForeignDomesticEnum.Foreign;
			}

			var symbolSelection1 = new SymbolSelection();
			symbolSelection1.Name = key;
			symbolSelection1.Symbol = (key);
			symbolSelection1.PointValue = 1.0;
			symbolSelection1.LotSize = 1.0;
			symbolSelection1.ImportTicker = key;
			var object0 = symbolSelection1;
			
			var currencyCross = new UnderlyingCurrencyCross();
			
			currencyCross.Symbol = ((SymbolSelection) object0);
			underlying = currencyCross;
			currencyCross.AbortDownload();
			strategy.AddSecurity(currencyCross);
			// notionalMode is passed by ref, so replacing zero here also changes the caller's
			// value.
			if (notionalMode == 0)
				notionalMode = NotionalMode.Notional;
			if (premiumConvention.HasValue)
				fxPremiumConvention = premiumConvention.Value;
			if (deltaConvention.HasValue)
				fxDeltaConvention = deltaConvention.Value;
			LoggerFactory.Logger.Debug("CreateUnderlying: {0} - Premium symbol: {1} ({2} {3})", symbol, key,
			  fxPremiumConvention.ToString(), fxDeltaConvention.ToString());
			currencyCross.FXPremiumConvention = fxPremiumConvention;
			currencyCross.FXMoneynessConvention = fxDeltaConvention;
			currencyCross.PaymentForeignDomesticEnum = fxPaymentForeignDomesticEnum;
			currencyCross.Decimals = 8;
			currencyCross.MinTick = 1e-08;

			{
				// A last price of 1.2 gives a ratio of 0.06; a price that is not positive keeps
				// 0.5.
				double ratio = 0.5;
				if (currencyCross.LastPrice > 0)
					ratio = currencyCross.LastPrice * 0.05;
				currencyCross.CalcVolatilityRange(20.0, ratio);
				currencyCross.SetupNotionalMode(notionalMode);
			}

			// Tag wins over Underlying, and exchange and currency are set only when the region
			// lookup succeeds.
			object currency = snapshot.Tag;
			if (string.IsNullOrEmpty(currency as string))
				currency = snapshot.Underlying;
			string regionName;
			if (!string.IsNullOrEmpty(currency as string) && RegionNames.TryGetName(currency as string, out regionName))
			{
				currencyCross.Symbol.Exchange = regionName;
				currencyCross.Symbol.Currency = (string) currency;
			}

			if (bloombergData == null)
				return underlying;
			// The first entry whose regex matches the snapshot comment wins; NoHistory entries
			// below match the symbol name, which equals key.
			if (bloombergData.Multipliers != null)
				foreach (var keyValuePair in bloombergData.Multipliers)
					if (keyValuePair.Value != null && keyValuePair.Value.Regex != null && snapshot.Comment != null &&
					    keyValuePair.Value.Regex.IsMatch(snapshot.Comment))
					{
						currencyCross.VegaMultiplier = keyValuePair.Value.VegaMultiplier;
						break;
					}
			if (bloombergData.NoHistory != null)
				foreach (var keyValuePair in bloombergData.NoHistory)
					if (keyValuePair.Value != null && keyValuePair.Value.Regex != null &&
					    keyValuePair.Value.Regex.IsMatch(currencyCross.Symbol.Name))
					{
						currencyCross.SetHistoricalVolatilityStandardDeviation(keyValuePair.Value.HistoricalVolatility,
						  keyValuePair.Value.StandardDeviation);
						break;
					}

			return underlying;
		}
	}
}
