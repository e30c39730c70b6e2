/*
 * Rebuilds a trade list's cached position figures from its live and archived trades and converts
 * unrealized results into base-currency values. ReCalculate runs the overloaded ReCalculate,
 * GetRealized, AccumulateCosts and SumTradeAmounts over the whole list and over copies split by
 * completion reason, writing results into shared fields through ref arguments. It then derives the
 * open-position timestamp and calls CalculateUnRealizedParts. CalculateUnRealizedParts and
 * CalculateUnRealized both take the last listed trade and the strategy exchange rate, falling back
 * to 1.0 when the rate fails validation.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using App.Trading;
using galdaLio.Analysis;
using galdaLio.Portfolio;
using beeSettings;
using Newtonsoft.Json;
using DataFeed;
using galdaLio.Underlyings;
using SymbolManagerConnector;
using calneVo;
using galdaLio.WhatIf;

namespace galdaLio
{
    public partial class TradeList : IDisposable
    {
        public virtual void ReCalculate()
        {
            // A null trade list is replaced by an empty one and a message is logged, so the loops
            // and LINQ calls below never run on null.
            if (trades == null)
            {
                trades = new System.Collections.Generic.List<Trade>();
                FXOptionCall.LogMessage<object, zalneBex.Logger>(OptionBinomialAmericanCall.GetIcebergLogger('P', 'n'), EquityChartTemplate.ResolveText(1, null, 129506091, 10), 129, '\u00C3');
            }

            if (ArchivedTrades == null)
                ArchivedTrades = new System.Collections.Generic.List<Trade>();

            // Without a traded security nothing is recomputed and every cached figure keeps its
            // previous value.
            if (TradedSecurity == null)
                return;

            // value1 to value8 and referenceDate only collect outputs of the full overload;
            // averageRate is the only one copied to a field.
            double value1 = 0.0;
            double value2 = 0.0;
            double value3 = 0.0;
            double value4 = 0.0;
            double value5 = 0.0;
            double value6 = 0.0;
            double value7 = 0.0;
            double value8 = 0.0;
            double averageRate = 1.0;
            DateTime referenceDate = DateTime.MinValue;

            // Archived trades feed only the disabled quantity and disabled average load price.
            ReCalculate(ArchivedTrades, ref BaseDisabledQuantity, ref BaseDisabledAverageLoadPrice, TradeSelection.ALL);
            this.ReCalculate(trades, ref BaseQuantity, ref BaseAverageLoadPrice, ref value1, ref value2, ref value3, ref value4, ref value5, ref value6, ref value7, ref value8, ref referenceDate, ref averageRate, TradeSelection.ALL);

            AverageRate = averageRate;
            var CloneList = new System.Collections.Generic.List<Trade>();
            // These totals are zeroed first because the loops below add to them with +=.
            RealMarketBaseQuantity = PaperQuantity = 0.0;
            CachedDelta = PaperRealizedAmount = RealMarketBaseAverageLoadPrice = CachedBondRateo = 0.0;

            // The paper pass copies every non-null trade not completed on the real market, so
            // CachedBondRateo and PaperQuantity come from the objects returned by CreateCopy.
            foreach (Trade trade_sys in trades)
            {
                if (trade_sys == null)
                    continue;
                if (trade_sys.CompletionReason == OrderCompletionReason.REAL_MARKET)
                    continue;
                object cl_Trade = trade_sys.CreateCopy();
                CloneList.Add((Trade)cl_Trade);
            }

            ReCalculate(CloneList, ref PaperQuantity, ref CachedBondRateo, TradeSelection.PAPER_TRADING);
            // Only copies completed as PAPER_TRADING add to PaperRealizedAmount, although trades
            // with other non-real-market reasons were included in the quantity pass.
            foreach (Trade trade_sys in CloneList)
            {
                if (trade_sys == null)
                    continue;
                if (trade_sys.CompletionReason != OrderCompletionReason.PAPER_TRADING)
                    continue;
                PaperRealizedAmount += trade_sys.GetRealized_AssetCurrency();
            }
            // The list is emptied so it can be refilled with real-market copies.
            CloneList.Clear();

            foreach (Trade trade_sys in trades)
            {
                if (trade_sys == null)
                    continue;
                if (!(trade_sys is Trade))
                    continue;
                if (trade_sys.CompletionReason != OrderCompletionReason.REAL_MARKET)
                    continue;
                Object cl_Trade = trade_sys.CreateCopy();
                CloneList.Add(cl_Trade as Trade);
            }

            ReCalculate(CloneList, ref RealMarketBaseQuantity, ref RealMarketBaseAverageLoadPrice, TradeSelection.REAL_MARKET);
            // CachedDelta ends up holding the realized asset-currency amount of real-market trades
            // only.
            foreach (Trade trade_sys in CloneList)
            {
                if (!(trade_sys is Trade))
                    continue;
                if (trade_sys.CompletionReason != OrderCompletionReason.REAL_MARKET)
                    continue;
                CachedDelta += trade_sys.GetRealized_AssetCurrency();
            }

            PendingOrderFlag = HasPendingTrades();
            GetRealized(trades, TradeSelection.ALL, ref RealizedAssetCurrencyAmount, ref CachedGamma, ref RealizedGammaAssetCurrencyAmount, ref RealizedThetaAssetCurrencyAmount, ref CachedTheta, ref RealizedRhoAssetCurrencyAmount, ref RealizedBondRateoAssetCurrencyBase, ref RealizedBase, ref RealizedDeltaBase, ref RealizedGammaBase, ref RealizedThetaBase, ref RealizedVegaBase, ref RealizedRhoBase, ref RealizedBondRateoBase);

            // TradesView wraps the live list, so later changes to trades show through it.
            TradesView = trades.AsReadOnly();
            TradeCount = trades.Count;
            AccumulateCosts(ref DebitCreditAssetCurrencyAmount, ref DebitCreditBase);

            // A running filled quantity in fill-time order tracks when the current position
            // opened; for example +5 then -8 gives previous 5 and num -3, so the sign flip sets
            // dateTime to the second fill's time.
            double num = 0;
            DateTime dateTime = DateTime.MinValue;
            foreach (Trade item in trades.Where((Trade o) => o != null).OrderBy((Trade o) => o.FilledDateTime))
            {
                if (item == null)
                    continue;
                double previous = num;
                num += item.FilledQuantity;
                // When TransformValue of the running total is below double.Epsilon, the position
                // counts as flat and the timestamp resets, so a later fill can start a new one.
                if (PersistentTradeList.TransformValue(num, 194, '\u008F') < double.Epsilon)
                {
                    dateTime = DateTime.MinValue;
                    continue;
                }

                if ((num > 0.0 && previous < 0.0) || (num < 0.0 && previous > 0.0))
                {
                    dateTime = item.FilledDateTime;
                }
                else if (OptionFiniteDiffAmericanCall.CompareDates(dateTime, DateTime.MinValue, 844, 768))
                {
                    dateTime = (item as Trade).FilledDateTime;
                }
            }

            OpenPositionTimestamp = dateTime;
            // Unrealized parts are computed from the security's current asset-currency unrealized
            // value after all quantities above are refreshed.
            CalculateUnRealizedParts(TradedSecurity.UnRealized_AssetCurrency);
            SumTradeAmounts(trades, TradeSelection.ALL, ref TotalAmountAssetCurrencyBase, ref TotalAmountBase);

            ComputedAverageRate = ComputeAverageRate();
        }

        public virtual void CalculateUnRealizedParts(double atNow)
        {
            // Only the five asset-currency parts are zeroed here; base parts and the bond-rateo
            // part keep their old values.
            if (TradedSecurity == null || trades == null || trades.Count < 1)
            {
                UnRealizedDeltaAssetCurrencyAmount = UnRealizedGammaAssetCurrencyAmount = UnRealizedThetaAssetCurrencyAmount = UnRealizedVegaAssetCurrencyAmount = UnRealizedRhoAssetCurrencyAmount = 0.0;
                return;
            }

            // The digit count defaults to 2 and is taken from the parsed currency code or else
            // from the connection's currency table, with -1 used as the key when the symbol is
            // missing.
            int num = 2;
            DataFeed.SymbolSelection symbol = TradedSecurity.Symbol;
            string text = symbol == null ? null : FXOptionCall.GetCurrencyCode(symbol, 647, '\u02D6');

            if (!galdaLio.Resources.Trade.TryParseInt(text, ref num, 566, 629))
            {
                SymbolManagerConnector.CurrencyDescription cs;
                if (!SymbolManagerConnector.Connection.currencies.TryGetValue(TradedSecurity?.Symbol?.CurrencyID ?? (-1), out cs))
                    cs = null;
                num = cs != null ? cs.Digits : 2;
            }

            // num2 comes from 10.0 and the negated digit count and serves as the change threshold.
            double num2 = galdaLio.Portfolio.PortfolioViewLegs.Power(10.0, -num, '\u02AC', 648);
            // When the change against the stored amount is below the threshold, every part keeps
            // its previous value; otherwise atNow is stored so the next call compares against it.
            if (PersistentTradeList.TransformValue(BondRateoBaseAmount - atNow, 876, '\u0321') < num2)
                return;
            BondRateoBaseAmount = atNow;

            // The last trade in list order is used, not the latest by fill time.
            object obj = trades.LastOrDefault();
            if (!(obj is Trade))
            {
                UnRealizedDeltaAssetCurrencyAmount = UnRealizedGammaAssetCurrencyAmount = UnRealizedThetaAssetCurrencyAmount = UnRealizedVegaAssetCurrencyAmount = UnRealizedRhoAssetCurrencyAmount = 0.0;
                return;
            }

            (obj as Trade).GetAtNowParts(Quantity, atNow, ref UnRealizedDeltaAssetCurrencyAmount, ref UnRealizedGammaAssetCurrencyAmount, ref UnRealizedThetaAssetCurrencyAmount, ref UnRealizedVegaAssetCurrencyAmount, ref UnRealizedRhoAssetCurrencyAmount, ref UnRealizedBondRateoAssetCurrencyBase);

            // Each base part is its asset-currency part times the exchange rate, for example 120 ×
            // 1.1 = 132, and RiskMetricF takes the bond-rateo part.
            double num3 = TradedSecurity?.GetStrategyCurrencyExchangeRate() ?? 1.0;
            if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(num3, 114, 84))
                num3 = 1.0;

            UnRealizedDeltaBase = UnRealizedDeltaAssetCurrencyAmount * num3;
            UnRealizedGammaBase = UnRealizedGammaAssetCurrencyAmount * num3;
            UnRealizedThetaBase = UnRealizedThetaAssetCurrencyAmount * num3;
            UnRealizedVegaBase = UnRealizedVegaAssetCurrencyAmount * num3;
            UnRealizedRhoBase = UnRealizedRhoAssetCurrencyAmount * num3;
            RiskMetricF = UnRealizedBondRateoAssetCurrencyBase * num3;
        }

        public virtual void CalculateUnRealized(double currentPrice)
        {
            // An invalid price zeroes both results and skips the conversions below.
            if (Underlying.IsInvalidNumber(currentPrice, 616, 636))
            {
                CachedVega = (UnRealizedAssetCurrencyBase = 0.0);
                return;
            }

            UnRealizedAssetCurrencyBase = GetUnRealized_AssetCurrency(currentPrice);

            if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(UnRealizedAssetCurrencyBase, 275, 309))
            {
                CachedVega = (UnRealizedAssetCurrencyBase = 0.0);
                return;
            }

            double num6;
            // Futures and forwards convert the asset-currency unrealized amount directly with the
            // strategy rate.
            if (TradedSecurity is UnderlyingFuture || TradedSecurity is UnderlyingForward)
            {
                num6 = TradedSecurity?.GetStrategyCurrencyExchangeRate() ?? 1.0;
                if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(num6, 504, 478))
                    num6 = 1.0;
                CachedVega = UnRealizedAssetCurrencyBase * num6;
                return;
            }

            // Otherwise, with a last trade, the value is rebuilt from prices: load price 100 at
            // fill rate 1.2 gives 120, price 110 at rate 1.1 gives 121, the difference is -1, and
            // with point value 1, lot size 10 and quantity 5 CachedVega is 50.
            Object trade_sys = trades.LastOrDefault();
            if (trade_sys is Trade)
            {
                double _exchangeRate = TradedSecurity?.GetStrategyCurrencyExchangeRate() ?? 1.0;
                double num = (trade_sys as Trade).FilledExchangeRate;
                // An invalid fill rate falls back to the current rate before that rate is itself
                // validated.
                if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(num, 796, 826))
                    num = _exchangeRate;
                double num4 = AverageLoadPricePosition * num;
                if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(_exchangeRate, 371, 341))
                    _exchangeRate = 1.0;
                double num3 = currentPrice * _exchangeRate;
                double num2 = num4 - num3;
                // If the security, point value or lot size is null the multiplier becomes 0.0 and
                // CachedVega is 0.
                double num5 = TradedSecurity?.PointValue * TradedSecurity?.LotSize * Quantity ?? 0.0;
                CachedVega = 0.0 - num2 * num5;
                return;
            }

            // With no last trade the fallback rate is checked with calneVo.Extensions.IsValidPrice
            // instead of IsValidPriceRange.
            num6 = TradedSecurity?.GetStrategyCurrencyExchangeRate() ?? 1.0;
            if (!calneVo.Extensions.IsValidPrice(num6))
                num6 = 1.0;

            CachedVega = UnRealizedAssetCurrencyBase * num6;
        }
    }
}
