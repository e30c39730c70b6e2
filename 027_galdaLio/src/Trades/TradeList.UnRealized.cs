/*
 * Recomputes the position figures of a trade list, first for all trades and then separately for
 * real-market and other trades, and derives unrealized values from a current price. ReCalculate
 * runs the aggregation passes in a fixed order: archived and active trades, a non-real-market
 * group and a real-market group (both built from CreateCopy results), realized totals, the
 * read-only view, the open-position time, and finally CalculateUnRealizedParts with the
 * instrument's current asset-currency unrealized value. CalculateUnRealizedParts splits that value
 * into parts through the last trade and converts them at the strategy exchange rate.
 * CalculateUnRealized turns a current price into unrealized values in asset and strategy currency.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using calneVo;
using elbeRen;
using galdaLio.Underlyings;

using SymbolManagerConnector;

namespace galdaLio.Trades
{
	public partial class TradeList : IDisposable
	{
		public virtual void ReCalculate()
		{
			// Both lists are created before the Instrument check, so callers see non-null lists
			// even when the method returns early with nothing else recomputed.
			if (Trades2 == null)
				Trades2 = new List<Trade>();

			Security.PrintLine("stType ALL..");

			if (ArchivedTrades == null)
				ArchivedTrades = new List<Trade>();

			if (Instrument == null)
				return;

			double averagePrice = 0D;
			double averageVolatility = 0D;
			double averageDelta = 0D;
			double averageGamma = 0D;
			double averageTheta = 0D;
			double averageVega = 0D;
			double averageRho = 0D;
			double averageCommission = 0D;
			double averageSlippage = 0D;
			double averageExposure = 0D;
			double bondRateo = 1D;

			DateTime filledDateTime = DateTime.MinValue;

			ReCalculate(ArchivedTrades, ref DisabledQuantityValue, ref DisabledLoadPriceValue, TradeSelection.ALL);
			ReCalculate(Trades2, ref NetQuantityValue, ref LoadPriceValue, ref averagePrice, ref averageVolatility, ref averageDelta, ref averageGamma, ref averageTheta, ref averageVega, ref averageRho, ref averageCommission, ref filledDateTime, ref bondRateo, TradeSelection.ALL);

			// Of the values filled by the active-trade pass, bondRateo is the one stored on the
			// list.
			BondRateo = bondRateo;
			List<Trade> paperTrades = new List<Trade>();

			// These must be zeroed first because the realized loops below add onto them with +=,
			// and repeated calls would otherwise keep accumulating.
			LastTradeAmount = RealMarketQuantityValue = 0D;
			PaperLoadPriceValue = RealMarketLoadPriceValue = PaperRealizedValue = RealMarketRealizedValue = 0D;

			// Paper Trading Trades
			foreach (Trade rTrade in Trades2)
				if (rTrade is Trade trade)
				{
					// Every reason other than REAL_MARKET goes into this group, but only
					// PAPER_TRADING trades add to PaperRealizedValue below.
					if (trade.CompletionReason != OrderCompletionReason.REAL_MARKET)
					{
						Trade theTrade = trade.CreateCopy();
						paperTrades.Add(theTrade);
					}
				}

			ReCalculate(paperTrades, ref LastTradeAmount, ref PaperLoadPriceValue, TradeSelection.PAPER_TRADING);

			foreach (var trade in paperTrades)
				if (trade is Trade _trade)
				{
					if (_trade.CompletionReason == OrderCompletionReason.PAPER_TRADING)
					{
						PaperRealizedValue += _trade.GetRealized_AssetCurrency();
					}
				}

			// The same list is reused for the real-market group, so it is emptied to keep the
			// first group's copies out.
			paperTrades.Clear();

			// REAL Market Trades
			foreach (var rTrade in Trades2)
				if (rTrade is Trade trade)
				{
					if (trade.CompletionReason == OrderCompletionReason.REAL_MARKET)
					{
						object aCopy = trade.CreateCopy();
						paperTrades.Add(aCopy as Trade);
					}
				}

			ReCalculate(paperTrades, ref RealMarketQuantityValue, ref RealMarketLoadPriceValue, TradeSelection.REAL_MARKET);

			foreach (Trade trade in paperTrades)
				if (trade is Trade _trade)
				{
					if (_trade.CompletionReason == OrderCompletionReason.REAL_MARKET)
					{
						RealMarketRealizedValue += _trade.GetRealized_AssetCurrency();
					}
				}


			IsUpdated = HasPendingTrades();

			GetRealized(Trades2, TradeSelection.ALL, ref RealizedAssetValue, ref MinimumPrice, ref RealizedGammaAssetValue, ref RealizedThetaAssetValue, ref RealizedVegaAssetValue, ref RealizedRhoAssetValue, ref RealizedBondRateoAssetValue, ref RealizedValue, ref PendingAmount, ref RealizedGammaValue, ref RealizedThetaValue, ref RealizedVegaValue, ref RealizedRhoValue, ref CommissionTotal);

			// List.AsReadOnly wraps Trades2 rather than copying it.
			TradeView = Trades2.AsReadOnly();
			TradeCount = Trades2.Count;

			AccumulateNetValue(ref DebitCreditAssetValue, ref DebitCreditValue);

			{
				// finds the time at which the current open position was opened
				DateTime lastBuyTime = DateTime.MinValue;
				double buyQuantity = 0D;
				// Walks fills in time order keeping a running signed quantity; the time resets
				// when it returns to zero and moves to the fill that flips its sign. Example: +10
				// at t1 sets t1, -10 at t2 resets, +5 at t3 sets t3; +10 at t1 then -15 at t2
				// gives t2.
				foreach (var trade in Trades2.OrderBy(t => t.FilledDateTime))
					if (trade is Trade _trade)
					{
						double thisBuyQuantity = buyQuantity;
						buyQuantity += _trade.FilledQuantity;

						if (Math.Abs(buyQuantity) < double.Epsilon)
						{
							lastBuyTime = DateTime.MinValue;
							continue;
						}

						if (buyQuantity > 0 && thisBuyQuantity < 0)
						{
							// the position went from short to long
							lastBuyTime = _trade.FilledDateTime;
							continue;
						}

						if (buyQuantity < 0 && thisBuyQuantity > 0)
						{
							// the position went from long to short
							lastBuyTime = _trade.FilledDateTime;
							continue;
						}

						if (lastBuyTime == DateTime.MinValue)
						{
							lastBuyTime = _trade.FilledDateTime;
						}
					}

				OpenPositionTime = lastBuyTime;

				// Instrument is non-null here because of the early return above.
				CalculateUnRealizedParts(Instrument.UnRealized_AssetCurrency);

				SumTradeAmounts(Trades2, TradeSelection.ALL, ref TotalAmountAssetValue, ref GrossExposure);

				AverageEntryVolatilityValue = ComputeRealizedRatio();
			}
		}

		/// <summary>
		/// Guards give zero parts when there is no instrument or no trades.
		/// </summary>
		public virtual void CalculateUnRealizedParts(double atNow)
		{
			if (Instrument == null || Trades2 == null || Trades2.Count < 1)
			{
				DeltaRealized = 0;
				UnRealizedGammaAssetValue = 0;
				UnRealizedThetaAssetValue = 0;
				ExposureAmount = 0;
				UnRealizedRhoAssetValue = 0;
				return;
			}

			DataFeed.SymbolSelection symbol = Instrument?.Symbol;
			string digitsText = symbol == null ? null : DownloadData.GetSymbolDigits(symbol);

			int Digits;
			// Digits come from the symbol's digit text, then from the symbol currency's digits,
			// and default to 2.
			if (!int.TryParse(digitsText, out Digits))
			{
				CurrencyDescription valuteDescription;
				if (SymbolManagerConnector.Connection.currencies.TryGetValue(Instrument?.Symbol?.CurrencyID ?? -1, out valuteDescription) && valuteDescription != null)
					Digits = valuteDescription.Digits;
				else
					Digits = 2;
			}

			// With 2 digits the threshold is 0.01; a new value within 0.01 of the stored subtotal
			// returns early and keeps the previous parts.
			var noiseFactor = Math.Pow(10, -Digits);
			if (Math.Abs(UnRealizedSubtotal - atNow) < noiseFactor)
				return;

			// Stored before the parts are computed, so the next call compares against this value.
			UnRealizedSubtotal = atNow;
			Trade lastTrade = Trades2.LastOrDefault();

			// Trades2 has at least one entry here, so this only catches a null last element.
			if (lastTrade == null)
			{
				DeltaRealized = 0;
				UnRealizedGammaAssetValue = 0;
				UnRealizedThetaAssetValue = 0;
				ExposureAmount = 0;
				UnRealizedRhoAssetValue = 0;
				return;
			}

			// the Value is simply added in Asset Currency no matter to which Exchange Rate
			lastTrade.GetAtNowParts(Quantity, atNow, ref DeltaRealized, ref UnRealizedGammaAssetValue, ref UnRealizedThetaAssetValue, ref ExposureAmount, ref UnRealizedRhoAssetValue, ref UnRealizedBondRateoAssetValue);

			Double priceExchangeRate;
			if (Instrument != null)
				priceExchangeRate = Instrument.GetStrategyCurrencyExchangeRate();
			else
				priceExchangeRate = 1D;

			// An invalid rate falls back to 1, leaving the converted parts equal to the
			// asset-currency parts.
			if (!priceExchangeRate.IsValidPrice())
				priceExchangeRate = 1D;

			UnRealizedDeltaValue = DeltaRealized * priceExchangeRate;
			UnRealizedGammaValue = UnRealizedGammaAssetValue * priceExchangeRate;
			UnRealizedThetaValue = UnRealizedThetaAssetValue * priceExchangeRate;
			GammaRealized = ExposureAmount * priceExchangeRate;
			UnRealizedRhoValue = UnRealizedRhoAssetValue * priceExchangeRate;
			UnRealizedBondRateoValue = UnRealizedBondRateoAssetValue * priceExchangeRate;
		}

		public virtual void CalculateUnRealized(double currentPrice)
		{
			// Invalid or infinite prices, and a non-finite asset result below, zero both values.
			if (!currentPrice.IsValidPrice() || double.IsInfinity(currentPrice))
			{
				UnRealizedValue = 0;
				UnRealizedAssetValue = 0;
				return;
			}

			UnRealizedAssetValue = GetUnRealized_AssetCurrency(currentPrice);

			if (!UnRealizedAssetValue.IsFinite())
			{
				UnRealizedValue = 0;
				UnRealizedAssetValue = 0;
				return;
			}

			// Futures and forwards are converted at the current strategy rate only, ignoring the
			// fill's rate.
			if (Instrument is UnderlyingFuture || Instrument is UnderlyingForward)
			{
				Double exchangeRate;
				if (Instrument != null)
					exchangeRate = Instrument.GetStrategyCurrencyExchangeRate();
				else
					exchangeRate = 1D;
				if (!exchangeRate.IsValidPrice())
					exchangeRate = 1D;

				UnRealizedValue = UnRealizedAssetValue * exchangeRate;
				return;
			}

			// We need an exchange on the UnRealized based on the last processed Trade
			Trade lastTrade = Trades2.LastOrDefault();
			if (lastTrade == null)
			{
				Double priceExchangeRate;
				if (Instrument != null)
					priceExchangeRate = Instrument.GetStrategyCurrencyExchangeRate();
				else
					priceExchangeRate = 1D;
				if (!Extensions.IsValidPrice(priceExchangeRate))
					priceExchangeRate = 1D;

				UnRealizedValue = UnRealizedAssetValue * priceExchangeRate;
				return;
			}

			Double strategyCurrencyExchangeRate;
			if (Instrument != null)
				strategyCurrencyExchangeRate = Instrument.GetStrategyCurrencyExchangeRate();
			else
				strategyCurrencyExchangeRate = 1D;

			// The filled rate falls back to the strategy rate before that rate's own fallback to
			// 1, so this order decides which value replaces an invalid filled rate.
			double filledExchangeRate = lastTrade.FilledExchangeRate;
			if (!filledExchangeRate.IsValidPrice())
				filledExchangeRate = strategyCurrencyExchangeRate;

			if (!strategyCurrencyExchangeRate.IsValidPrice())
				strategyCurrencyExchangeRate = 1D;
			// Entry cost at the fill's rate minus current value at today's rate. Example: load 100
			// at 1.1 is 110, price 105 at 1.0 is 105, difference 5; PointValue 1, LotSize 100,
			// Quantity 2 give 200, so UnRealizedValue is -5 × 200 = -1000.
			double UnRealized_StrategyCurrency = this.AverageLoadPricePosition * filledExchangeRate - currentPrice * strategyCurrencyExchangeRate;
			// Without an instrument the multiplier stays 0, so the result is 0.
			double UnRealizedLotSizeRights = 0;
			if (Instrument != null)
				UnRealizedLotSizeRights = Instrument.PointValue * Instrument.LotSize * Quantity;

			UnRealizedValue = -UnRealized_StrategyCurrency * UnRealizedLotSizeRights;
		}

	}
}
