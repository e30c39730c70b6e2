/*
 * Aggregates a position's trade history in three ways: realized profit parts summed per trade,
 * cash flows from fills and broker costs, and a running quantity-weighted average of an
 * option-greeks value. Each pass reads the shared trades list, and AccumulateCosts and
 * ComputeAverageRate also read TradedSecurity. Asset-currency amounts are converted by multiplying
 * by each trade's FilledExchangeRate. WeightedAverage is a static helper that merges two
 * value/quantity pairs by the same netting rules as the running average.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Trading;

namespace galdaLio
{
	public partial class TradeList : IDisposable
	{
        /// <summary>
        /// Every output is reset to zero first, so a null trades list yields all zeros. Each
        /// selected trade adds its parts twice: as reported, and multiplied by its
        /// FilledExchangeRate. For example, a delta part of 10 at rate 1.2 adds 10 to
        /// deltaRealized_AssetCurrency and 12 to deltaRealized.
        /// </summary>
        protected virtual void GetRealized(List<Trade> trades, TradeSelection selection, ref double totalRealized_AssetCurrency, ref double deltaRealized_AssetCurrency, ref double gammaRealized_AssetCurrency, ref double thetaRealized_AssetCurrency, ref double vegaRealized_AssetCurrency, ref double rhoRealized_AssetCurrency, ref double bondRateo_AssetCurrency, ref double totalRealized, ref double deltaRealized, ref double gammaRealized, ref double thetaRealized, ref double vegaRealized, ref double rhoRealized, ref double bondRateo)
        {
            totalRealized_AssetCurrency =
                deltaRealized_AssetCurrency =
                gammaRealized_AssetCurrency =
                thetaRealized_AssetCurrency =
                vegaRealized_AssetCurrency =
                rhoRealized_AssetCurrency =
                bondRateo_AssetCurrency = 0;
            totalRealized =
                deltaRealized =
                gammaRealized =
                    thetaRealized =
                        vegaRealized =
                            rhoRealized =
                                bondRateo = 0;

            if (trades == null) return;
            // Holds the list's monitor, so other code that locks the same list cannot interleave
            // with this enumeration.
            lock (trades)
            {
                // Nulls are filtered before OrderBy because the FilledDateTime key selector would
                // throw on a null element.
                foreach (Trade trade in trades.Where(t => t != null).OrderBy(t => t.FilledDateTime))
                {
                    if (trade == null)
                        continue;

                    // PAPER_TRADING drops REAL_MARKET trades, REAL_MARKET keeps only those, and
                    // any other selection keeps every trade.
                    if (selection == TradeSelection.PAPER_TRADING && trade.CompletionReason == OrderCompletionReason.REAL_MARKET)
                        continue;
                    if (selection == TradeSelection.REAL_MARKET && trade.CompletionReason != OrderCompletionReason.REAL_MARKET)
                        continue;

                    double trdTotalRealized, trdDeltaRealized, trdGammaRealized, trdThetaRealized, trdVegaRealized, trdRhoRealized, trdBondRateo;
                    trdTotalRealized = trdDeltaRealized = trdGammaRealized = trdThetaRealized = trdVegaRealized = trdRhoRealized = trdBondRateo = 0;
                    (trade as Trade).GetRealizedParts(ref trdTotalRealized, ref trdDeltaRealized, ref trdGammaRealized, ref trdThetaRealized, ref trdVegaRealized, ref trdRhoRealized, ref trdBondRateo);
                    totalRealized_AssetCurrency += trdTotalRealized;
                    deltaRealized_AssetCurrency += trdDeltaRealized;
                    gammaRealized_AssetCurrency += trdGammaRealized;
                    thetaRealized_AssetCurrency += trdThetaRealized;
                    vegaRealized_AssetCurrency += trdVegaRealized;
                    rhoRealized_AssetCurrency += trdRhoRealized;
                    bondRateo_AssetCurrency += trdBondRateo;
                    // The converted total comes from trade.GetRealized() rather than
                    // trdTotalRealized times the rate, unlike every other converted part.
                    totalRealized += trade.GetRealized();
                    deltaRealized += trdDeltaRealized * trade.FilledExchangeRate;
                    gammaRealized += trdGammaRealized * trade.FilledExchangeRate;
                    thetaRealized += trdThetaRealized * trade.FilledExchangeRate;
                    vegaRealized += trdVegaRealized * trade.FilledExchangeRate;
                    rhoRealized += trdRhoRealized * trade.FilledExchangeRate;
                    bondRateo += trdBondRateo * trade.FilledExchangeRate;
                }
            }
        }

        /// <summary>
        /// Each fill contributes minus quantity times price times point value times lot size, plus
        /// broker costs. For example, quantity 2 at price 50 with point value 1, lot 100 and costs
        /// 5 gives -10000 + 5 = -9995. The converted sum multiplies each amount by that trade's
        /// rate.
        /// </summary>
        internal virtual void AccumulateCosts(ref double assetCashflow, ref double cumulativeCashflow)
        {
            // These defaults of 1 apply when there is no traded security, so the product reduces
            // to quantity times price.
            double pv = 1;
            double lot = 1;
            if (TradedSecurity != null)
            {
                pv = TradedSecurity.PointValue;
                lot = TradedSecurity.LotSize;
            }

            // Both totals are zeroed even when trades is null, so callers never see stale values.
            assetCashflow = cumulativeCashflow = 0;

            if (trades != null)
            {
                foreach (var trd in trades)
                {
                    if (trd == null)
                        continue;
                    var indAmount = -trd.GetQuantity() * trd.GetFilledPrice() * pv * lot + trd.BrokerCosts;
                    assetCashflow += indAmount;
                    cumulativeCashflow += indAmount * trd.FilledExchangeRate;
                }
            }
        }

        /// <summary>
        /// Returns 0 unless the security is an Option and trades exist. Trades are walked in list
        /// order, not by fill time, and each trade's greeks must pass the validity checks first.
        /// </summary>
        private double ComputeAverageRate()
        {
            if (TradedSecurity == null)
                return 0;

            if (trades == null)
                return 0;
            if (trades.Count == 0)
                return 0;
            if (!(TradedSecurity is Option))
                return 0;

            double averageRate = 0;
            double cumulativeQty = 0;
            foreach (var trd in trades)
            {
                if (trd == null)
                    continue;
                if (trd.OptionGreeks == null)
                    continue;
                if (Underlying.IsInvalidNumber(FXOptionEuropeanCallBarrierUpIn.GetImplVolatility(trd.OptionGreeks, 248, 199), 961, 981))
                    continue;
                if (Underlying.IsInvalidNumber(FXOptionEuropeanCallBarrierUpIn.GetImplVolatility(trd.OptionGreeks, 906, 949), 971, 990))
                    continue;
                if (FXOptionEuropeanCallBarrierUpIn.GetImplVolatility(trd.OptionGreeks, 436, 395) < double.Epsilon)
                    continue;
                double qty = trd.FilledQuantity;
                if (PersistentTradeList.TransformValue(qty, 85, '\u0018') < double.Epsilon)
                    continue;

                // A restart replaces the average with this trade's value. It happens when the
                // cumulative-quantity test passes, or when the trade closes or flips the open
                // position.
                bool restart = false;
                if (PersistentTradeList.TransformValue(cumulativeQty, 427, '\u01E6') < double.Epsilon)
                {
                    restart = true;
                }
                else if (qty > 0)
                {
                    if (cumulativeQty < 0 && qty >= -cumulativeQty)
                        restart = true;
                }
                else if (cumulativeQty > 0 && -qty >= cumulativeQty)
                {
                    restart = true;
                }

                if (restart)
                {
                    cumulativeQty += qty;
                    // If the trade exactly closes the position, the average goes back to 0 rather
                    // than taking the trade's value.
                    if (cumulativeQty != 0)
                        averageRate = FXOptionEuropeanCallBarrierUpIn.GetImplVolatility(trd.OptionGreeks, 428, 403);
                    else
                        averageRate = 0;
                    continue;
                }

                // A buy that only partly covers a short reduces the quantity but keeps the
                // existing average.
                if (qty > 0 && cumulativeQty < 0 && qty < -cumulativeQty)
                {
                    cumulativeQty += qty;
                    continue;
                }
                // A sell that only partly closes a long leaves the average unchanged in the same
                // way.
                if (qty <= 0 && cumulativeQty > 0 && -qty < cumulativeQty)
                {
                    cumulativeQty += qty;
                    continue;
                }

                // Same-direction trades blend by quantity. For example, 2 held at 0.2 plus a buy
                // of 3 at 0.3 gives (0.4 + 0.9) / 5 = 0.26. Abs keeps the result non-negative for
                // short positions.
                double weightedTotal = cumulativeQty * averageRate + qty * FXOptionEuropeanCallBarrierUpIn.GetImplVolatility(trd.OptionGreeks, 649, 694);
                cumulativeQty += qty;
                if (Math.Abs(cumulativeQty) > double.Epsilon)
                    averageRate = Math.Abs(weightedTotal / cumulativeQty);
                else
                    averageRate = 0;
            }

            return averageRate;
        }

        /// <summary>
        /// Opposite-signed quantities do not blend: the larger magnitude wins, and an exact offset
        /// returns 0. For example, (10, 5, 20, -3) returns 10. Same-signed pairs give the weighted
        /// mean, so (10, 2, 20, 3) returns (20 + 60) / 5 = 16.
        /// </summary>
        internal static double WeightedAverage(double firstValue, double firstQuantity, double secondValue, double secondQuantity)
        {
            // When a quantity fails its TransformValue test, the other side's value is returned
            // unchanged.
            if (PersistentTradeList.TransformValue(firstQuantity, 634, '\u0237') < double.Epsilon)
                return secondValue;
            if (PersistentTradeList.TransformValue(secondQuantity, 221, '\u0090') < double.Epsilon)
                return firstValue;

            if (firstQuantity > 0 && secondQuantity < 0)
            {
                if (firstQuantity > -secondQuantity)
                    return firstValue;
                if (firstQuantity < -secondQuantity)
                    return secondValue;
                if (firstQuantity == -secondQuantity)
                    return 0;
            }
            else if (firstQuantity < 0 && secondQuantity > 0)
            {
                if (-firstQuantity > secondQuantity)
                    return firstValue;
                if (-firstQuantity < secondQuantity)
                    return secondValue;
                if (-firstQuantity == secondQuantity)
                    return 0;
            }

            double weightedTotal = firstValue * firstQuantity + secondQuantity * secondValue;
            double totalQuantity = firstQuantity + secondQuantity;
            return weightedTotal / totalQuantity;
        }
	}
}
