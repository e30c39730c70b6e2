/*
 * Models a simulated trade on an option that fills immediately against current market data rather
 * than through a live order. The fill price is quoted relative to the underlying, and a premium
 * (fill price times underlying, rounded to two decimals) is stored alongside it to value the
 * position. PlacePaperTrading chooses that price, marks the trade filled through SetOrderStatus,
 * trims older open trades on the same security, and recalculates. GetRealized and
 * INT_GetRealizedParts value the part of a fill that closes an opposite-signed earlier position.
 * Serialize and Deserialize must write and read the same field order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using calneVo;
using zalneBex;
using elbeRen;
using galdaLio;
using beeTheoreticals;
using DataFeed;
using Models;

namespace TradeAnalytics
{
    /// <summary>
    /// Paper-traded variant of Trade whose premium is kept separately from the underlying-relative
    /// fill price.
    /// </summary>
    internal sealed class PaperTrade : Trade
    {
        /// <summary>
        /// Marker written at the head of the serialized payload; Deserialize returns null unless
        /// the first integer it reads equals this value.
        /// </summary>
        private const int TypeId = 498853391;
        /// <summary>
        /// Written after the trade data; Deserialize reads this integer and then ignores it.
        /// </summary>
        private const int StreamVersion = 1;

        /// <summary>
        /// Premium in amount terms, rounded to two decimals when set through SetFilledPrice; zero
        /// means not yet known.
        /// </summary>
        private double storedPremium;
        private ChangeTracker disposeTracker;

        /// <summary>
        /// Returns the stored premium when positive, otherwise derives one from the underlying's
        /// last price times the fill price, e.g. last 1.2 and fill 0.015 give 0.018; non-options
        /// and options without an underlying yield 0.
        /// </summary>
        public double GetStoredPremium()
        {
            if (storedPremium > double.Epsilon)
                return storedPremium;

            Option option = security as Option;
            if (option == null)
                return 0;

            if (option.Underlying == null)
                return 0;

            return option.Underlying.Last * GetFilledPrice();
        }

        public void SetStoredPremium(double value)
        {
            storedPremium = value;
        }

        /// <summary>
        /// Signed cash amount of the trade; a bought quantity gives a negative amount, e.g. 10 ×
        /// premium 2.5 × point value 1 × lot size 100 = -2500.
        /// </summary>
        public override double Amount_SecurityCurrency
        {
            get
            {
                if (security == null)
                    return 0;

                double Quant = GetQuantity();
                return -1 * Quant * GetStoredPremium() * security.PointValue * security.LotSize;
            }
        }

        /// <summary>
        /// Replaces the base FilledQuantity getters in the formatted, raw and CSV maps with ones
        /// that read FilledQuantityPosition.
        /// </summary>
        internal override void RegisterProperties()
        {
            base.RegisterProperties();

            // Entries are removed before being re-added so the base class's getters are replaced
            // rather than duplicated.
            FormattedPropertiesMap.Remove(Trade.Properties.FilledQuantity);
            PropertiesMap.Remove(Trade.Properties.FilledQuantity);
            CSVPropertiesMap.Remove(Trade.Properties.FilledQuantity);

            FormattedPropertiesMap.Add(Trade.Properties.FilledQuantity, new Func<string>(GetFilledQuantityPosition_Formatted));
            PropertiesMap.Add(Trade.Properties.FilledQuantity, new Func<object>(GetFilledQuantityPosition_Object));
            CSVPropertiesMap.Add(Trade.Properties.FilledQuantity, new Func<string>(GetFilledQuantityPosition_CSV));
        }

        internal PaperTrade(Security security, double quantity, TradeLimitPrice limitPrice, double pegMinutes = 0, OrderSource source = OrderSource.MANUAL)
            : base(security, quantity, limitPrice, pegMinutes, source)
        {
        }

        /// <summary>
        /// Copy constructor; the stored premium carries over only from another PaperTrade, so
        /// copies of other trade types start at zero and GetStoredPremium falls back to its derived
        /// value.
        /// </summary>
        internal PaperTrade(Trade trade) : base(trade)
        {
            if (trade is PaperTrade typeCast)
                SetStoredPremium(typeCast.GetStoredPremium());
        }

        /// <summary>
        /// Parameterless constructor used only by Deserialize, which fills the fields from the
        /// stream.
        /// </summary>
        private PaperTrade() : base() { }

        /// <summary>
        /// Copies through the copy constructor so the stored premium is preserved.
        /// </summary>
        public override Trade CreateCopy()
        {
            PaperTrade newInstance = new PaperTrade(this);
            return newInstance;
        }

        private string GetFilledQuantityPosition_Formatted()
        {
            // Two decimals in the user's culture, e.g. 1234.5 shows as "1234,50" under a
            // comma-decimal culture.
            return FilledQuantityPosition.ToString("0.00", Thread.CurrentThread.CurrentCulture);
        }

        private object GetFilledQuantityPosition_Object()
        {
            return FilledQuantityPosition;
        }

        private string GetFilledQuantityPosition_CSV()
        {
            // CSV output uses the invariant culture so the decimal separator is always a period,
            // e.g. "1234.50".
            return FilledQuantityPosition.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Marks the tracker changed before the base class releases its resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposeTracker.Changed)
                disposeTracker.Changed = true;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Same effect as disposing the trade.
        /// </summary>
        public void Close()
        {
            Dispose(true);
        }

        /// <summary>
        /// Filled states report the filled position, cancelled or rejected ones report nothing, and
        /// any other state reports the requested quantity.
        /// </summary>
        public override double GetQuantity()
        {
            switch (OrderStatus)
            {
                case DataFeed.OrderStatus.PARTIALLY_FILLED:
                case DataFeed.OrderStatus.FILLED:
                case DataFeed.OrderStatus.COMPLETELY_FILLED:
                    return FilledQuantityPosition;
                case DataFeed.OrderStatus.DELETED:
                case DataFeed.OrderStatus.REJECTED:
                    return 0;
                default:
                    return _Quantity;
            }
        }

        /// <summary>
        /// Differs from GetQuantity in one case: a filled state whose filled position is still zero
        /// falls back to the requested quantity, e.g. FILLED with position 0 and request 5 returns
        /// 5 here but 0 from GetQuantity.
        /// </summary>
        public override double GetFilledQuantity()
        {
            switch (OrderStatus)
            {
                case DataFeed.OrderStatus.PARTIALLY_FILLED:
                case DataFeed.OrderStatus.FILLED:
                case DataFeed.OrderStatus.COMPLETELY_FILLED:
                    {
                        double quantity = FilledQuantityPosition;
                        if (Math.Abs(quantity) > double.Epsilon)
                            return quantity;
                        return _Quantity;
                    }
                case DataFeed.OrderStatus.DELETED:
                case DataFeed.OrderStatus.REJECTED:
                    return 0;
                default:
                    return _Quantity;
            }
        }

        /// <summary>
        /// Fills the trade at once from current data: needs a non-zero quantity, an Option security
        /// and a valid underlying net price, otherwise returns false without changing state.
        /// </summary>
        public override bool PlacePaperTrading()
        {
            if (Math.Abs(_Quantity) < double.Epsilon)
                return false;

            Option option = security as Option;
            if (option == null)
                return false;

            double price = option.UnderlyingNetPrice;
            if (!price.IsValidPrice())
                return false;

            // A FIXED limit fills exactly at the limit value and clears any offset; the premium is
            // that value times the underlying net price.
            if (LimitPrice == TradeLimitPrice.FIXED)
            {
                SetFilledPrice(limitPriceValue, limitPriceValue * price);
                limitOffset = 0;
            }
            else
            {
                // Otherwise the current fill price is used, raised to the security's minimum tick
                // except for settlement orders; if it is still zero the theoretical price is
                // tried, and only if that is also zero is the trade rejected.
                double orderPrice = GetFilledPrice();

                if (source != OrderSource.SETTLEMENT && security != null)
                {
                    if (orderPrice < security.MinTick)
                        orderPrice = security.MinTick;
                }

                SetFilledPrice(orderPrice, orderPrice * price);
                if (FilledPrice < double.Epsilon)
                    SetFilledPrice(option.TheoreticalQuote.Price, option.TheoreticalQuote.Price * price);

                if (FilledPrice < double.Epsilon)
                {
                    SetOrderStatus(DataFeed.OrderStatus.REJECTED, true);
                    return false;
                }
            }

            // Captures the exchange rate at fill time when the strategy has exchange information.
            if (security != null && security.Strategy != null && security.Strategy.MonetaryExchangeInfo != null)
                exchRateFilledAtCurrentPriceTime = security.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;

            // Status must become FILLED before netting so this trade's completion reason is no
            // longer NONE and the walk below skips it.
            principalInterestToDelta = _Quantity;
            CompletionReason = OrderCompletionReason.PAPER_TRADING;
            SetOrderStatus(DataFeed.OrderStatus.FILLED, true);

            // Nets this fill against still-open trades of the same sign, oldest first, e.g. a fill
            // of 5 against open trades of 3 and 4 reduces them to 0 and 2 and stops.
            if (Math.Abs(principalInterestToDelta) > double.Epsilon)
            {
                double remaining = principalInterestToDelta;
                List<Trade> toRemove = new List<Trade>();
                foreach (Trade trade in security.Trades.Trades.OrderBy(x => x.DateTimeFilledSent))
                {
                    if (trade.CompletionReason != OrderCompletionReason.NONE)
                        continue;

                    if (trade._Quantity > 0 && remaining > 0)
                    {
                        double adjust = Math.Min(trade._Quantity, remaining);
                        trade._Quantity -= adjust;
                        remaining -= adjust;
                    }
                    else if (trade._Quantity < 0 && remaining < 0)
                    {
                        // Short case: both values are negative, so the adjustment is the smaller
                        // magnitude with a negative sign, e.g. trade -3 and remaining -5 give
                        // adjust -3, leaving the trade at 0 and remaining -2.
                        double adjust = -Math.Min(-trade._Quantity, -remaining);
                        trade._Quantity -= adjust;
                        remaining -= adjust;
                    }

                    // Any open trade left at zero, including an untouched one already at zero, is
                    // queued for removal.
                    if (Math.Abs(trade._Quantity) < double.Epsilon)
                        toRemove.Add(trade);

                    if (Math.Abs(remaining) < double.Epsilon)
                        break;
                }
                // Removal is deferred until the walk finishes so the trade list is not changed
                // while it is being enumerated.
                foreach (Trade x in toRemove)
                    security.Trades.RemoveTrade(x, true);
            }

            // Position and totals are recomputed after netting so they reflect the trimmed and
            // removed trades.
            QuantityPosition = GetFilledQuantity();
            security.Trades.ReCalculate();

            base.SetFlagReCalc();
            Strategy s = Strategy;
            if (s is StrategyContext sc)
                sc.Changed = true;

            return true;
        }

        /// <summary>
        /// Sets the underlying-relative fill price and the stored premium: an explicit counter
        /// price is rounded to two decimals; otherwise the premium is price divided by the
        /// underlying net price, normalized by the symbol, then rounded.
        /// </summary>
        public override void SetFilledPrice(double price, double? counterPrice = null)
        {
            FilledPrice = price;
            if (counterPrice.HasValue)
            {
                SetStoredPremium(Math.Round(counterPrice.Value, 2));
            }
            else
            {
                Option option = security as Option;
                if (option != null)
                {
                    double underlyingPrice = option.UnderlyingNetPrice;
                    if (underlyingPrice.IsValidPrice())
                    {
                        double premium = price / underlyingPrice;
                        if (option.Symbol != null)
                            premium = option.Symbol.NormalizePrice(premium);

                        SetStoredPremium(Math.Round(premium, 2));
                    }
                }
            }

            // Resets the position so it is rebuilt from the new price, then flags recalculation
            // and marks the strategy context changed.
            QuantityPosition = 0;
            base.SetFlagReCalc();

            StrategyContext sc = Strategy as StrategyContext;
            if (sc == null)
                return;

            sc.Changed = true;
        }

        /// <summary>
        /// Price shown for the fill, with fallbacks: FIXED or a positive fill price wins; rejected
        /// shows 0; a deleted FX call or put shows its limit price when positive; otherwise the
        /// option's theoretical price, or 0 for non-options.
        /// </summary>
        public override double GetFilledPriceDisplay()
        {
            if (LimitPrice == TradeLimitPrice.FIXED)
                return FilledPrice;

            if (FilledPrice > 0)
                return FilledPrice;

            if (OrderStatus == DataFeed.OrderStatus.REJECTED)
                return 0;

            double price = 0;
            if (OrderStatus == DataFeed.OrderStatus.DELETED)
            {
                FXOptionFendetixBlackScholesCall call = security as FXOptionFendetixBlackScholesCall;
                FXOptionFendetixBlackScholesPut put = security as FXOptionFendetixBlackScholesPut;
                if (call != null)
                    price = call.GetLimitPrice(LimitPrice, limitPriceValue, _Quantity);
                else if (put != null)
                    price = put.GetLimitPrice(LimitPrice, limitPriceValue, _Quantity);

                if (price > 0)
                    return price;
            }

            Option option = security as Option;
            if (option != null)
                price = option.TheoreticalQuote.Price;

            return price;
        }

        /// <summary>
        /// Realized profit only when this fill reduces an opposite-signed earlier position;
        /// same-signed fills, a zero quantity or no earlier position give 0.
        /// </summary>
        public override double GetRealized()
        {
            if (security == null)
                return 0;

            // A zero filled quantity falls back to the requested quantity.
            double FilledQuant = GetFilledQuantity();
            if (Math.Abs(FilledQuant) < double.Epsilon)
                FilledQuant = _Quantity;

            if (Math.Abs(FilledQuant) < double.Epsilon)
                return 0;

            if (Math.Abs(PrevQuantity) < double.Epsilon)
                return 0;

            if (FilledQuant > 0 && PrevQuantity > 0)
                return 0;

            if (FilledQuant < 0 && PrevQuantity < 0)
                return 0;

            double filledPrice = GetFilledPriceDisplay();

            // The closed amount is capped at the earlier position and then carries its sign, e.g.
            // earlier 10 and fill -4 close 4; earlier 3 and fill -5 close 3; earlier -3 and fill 5
            // close -3.
            double closedQuantity = -FilledQuant;
            if (Math.Abs(PrevQuantity) < Math.Abs(closedQuantity))
                closedQuantity = PrevQuantity;

            // Both legs are in underlying-relative price terms and are converted to money by
            // multiplying by an underlying price below.
            double prevValue = closedQuantity * PrevAveragePrice * security.PointValue * security.LotSize * PrevMeanExchangeRate;
            double filledValue = closedQuantity * filledPrice * security.PointValue * security.LotSize * FilledExchangeRate;

            // Underlying price fallback order: net price, raw price, then the underlying's mid
            // limit price.
            double underlyingPrice = UnderlyingNetPrice;
            if (!underlyingPrice.IsValidPrice())
                underlyingPrice = UnderlyingRawPrice;

            if (!underlyingPrice.IsValidPrice())
            {
                Option option = security as Option;
                if (option != null && option.Underlying != null)
                    underlyingPrice = option.Underlying.GetLimitPrice(TradeLimitPrice.MID, 0, closedQuantity);
            }

            // Earlier leg uses its own mean underlying when valid, e.g. closed 4, earlier average
            // 0.02, fill 0.03, point 1, lot 100, rates 1, underlying 1.1, earlier mean 1.0 gives
            // 13.2 - 8 = 5.2.
            prevValue = PrevMeanUnderlying.IsValidPrice() ? prevValue * PrevMeanUnderlying : prevValue * underlyingPrice;
            return filledValue * underlyingPrice - prevValue;
        }

        /// <summary>
        /// Status is stored first for every value; only filled, deleted and rejected states trigger
        /// further work, and forceCleanUp controls whether totals, recalculation flags and the
        /// strategy are refreshed.
        /// </summary>
        public override void SetOrderStatus(DataFeed.OrderStatus newStatus, bool forceCleanUp = true)
        {
            OrderStatus = newStatus;

            switch (newStatus)
            {
                case DataFeed.OrderStatus.FILLED:
                case DataFeed.OrderStatus.COMPLETELY_FILLED:
                    {
                        // Without a security a filled status is recorded but nothing else, not
                        // even the position refresh, happens.
                        if (security == null)
                            return;

                        FilledDateTime = DateTime.Now;

                        // Snapshots the underlying prices and greeks at fill time;
                        // INT_GetRealizedParts later reads volatility and rate from this snapshot.
                        Option option = security as Option;
                        if (option != null)
                        {
                            UnderlyingNetPrice = option.UnderlyingNetPrice;
                            UnderlyingRawPrice = option.UnderlyingRawPrice;

                            TheoreticalQuotation quote = new TheoreticalQuotation();
                            quote.Volatility = option.Volatility;
                            quote.Delta = option.Delta;
                            quote.Gamma = option.Gamma;
                            quote.Theta = option.Theta;
                            quote.Vega = option.Vega;
                            quote.Rho = option.Rho;
                            quote.TimeValue = option.TimeValue;
                            filledQuote = quote;
                        }

                        // Only FX calls and puts record bid and ask and rebuild their position
                        // here.
                        if (security is FXOptionFendetixBlackScholesCall call)
                        {
                            FilledBid = call.NonUSDBid;
                            FilledAsk = call.NonUSDAsk;

                            QuantityPosition = GetFilledQuantity();
                            if (forceCleanUp && security.Trades != null)
                                security.Trades.ReCalculate();
                        }
                        else if (security is FXOptionFendetixBlackScholesPut put)
                        {
                            FilledBid = put.NonUSDBid;
                            FilledAsk = put.NonUSDAsk;

                            QuantityPosition = GetFilledQuantity();
                            if (forceCleanUp && security.Trades != null)
                                security.Trades.ReCalculate();
                        }

                        // Positions are refreshed even when forceCleanUp is false; only the flags
                        // and strategy change are skipped.
                        Strategy.RefreshPositions();
                        if (!forceCleanUp)
                            return;

                        base.SetFlagReCalc();
                        if (!(Strategy is StrategyContext sc))
                            return;
                        sc.Changed = true;
                        return;
                    }
                case DataFeed.OrderStatus.DELETED:
                case DataFeed.OrderStatus.REJECTED:
                    {
                        // A cancelled or rejected trade drops its fill price, the quantity pending
                        // netting and any pending counter price.
                        FilledPrice = 0;
                        principalInterestToDelta = 0;
                        pendingCounterPrice = null;

                        if (!forceCleanUp)
                            return;

                        if (security != null && security.Trades != null)
                            security.Trades.ReCalculate();

                        base.SetFlagReCalc();
                        if (!(Strategy is StrategyContext sc))
                            return;
                        sc.Changed = true;
                        return;
                    }
            }
        }

        /// <summary>
        /// Splits realized profit into delta, theta, vega and rho parts by repricing the option
        /// from its earlier mean fill state with one input moved to its fill value at a time; the
        /// leftover is spread over those parts and gamma ends at zero.
        /// </summary>
        protected override void INT_GetRealizedParts(double filledQuant, ref double realized, ref double deltaRealized, ref double gammaRealized, ref double thetaRealized, ref double vegaRealized, ref double rhoRealized, ref double vannaRealized)
        {
            // Every output starts at zero, so each early return reports no realized profit; vanna
            // is never set otherwise.
            realized = 0;
            deltaRealized = 0;
            gammaRealized = 0;
            thetaRealized = 0;
            vegaRealized = 0;
            rhoRealized = 0;
            vannaRealized = 0;

            DataFeed.OrderStatus status = OrderStatus;
            if (status == DataFeed.OrderStatus.DELETED)
                return;

            if (status == DataFeed.OrderStatus.REJECTED)
                return;

            // Uses the requested quantity when no filled quantity is passed, unlike GetRealized,
            // which uses the stored quantity.
            if (Math.Abs(filledQuant) < double.Epsilon)
                filledQuant = RequestQuantity;

            if (Math.Abs(filledQuant) < double.Epsilon)
                return;

            if (Math.Abs(PrevQuantity) < double.Epsilon)
                return;

            if (filledQuant > 0 && PrevQuantity > 0)
                return;

            if (filledQuant < 0 && PrevQuantity < 0)
                return;

            if (security == null)
                return;

            double closedQuantity = -filledQuant;
            if (Math.Abs(PrevQuantity) < Math.Abs(closedQuantity))
                closedQuantity = PrevQuantity;

            Option option = security as Option;
            if (option == null)
                return;

            // Without a fill snapshot the underlying stays 0 and volatility and rate come from the
            // option's current values.
            double underlyingPrice = 0;
            double volatility = 0;
            double riskFreeRate = 0;
            if (filledQuote != null)
            {
                underlyingPrice = UnderlyingNetPrice;
                volatility = filledQuote.Volatility;
                riskFreeRate = filledQuote.RiskFreeRate;
            }

            if (Math.Abs(volatility) < double.Epsilon)
                volatility = option.Volatility;

            // A zero snapshot rate is replaced by the option's current rate.
            if (Math.Abs(riskFreeRate) < double.Epsilon)
                riskFreeRate = option.RiskFreeRate;

            double positionSize = closedQuantity * security.PointValue * security.LotSize;

            double filledPrice = GetFilledPriceDisplay();
            double prevValue = closedQuantity * PrevAveragePrice * security.PointValue * security.LotSize * PrevMeanExchangeRate;
            double filledValue = closedQuantity * filledPrice * security.PointValue * security.LotSize * FilledExchangeRate;

            double currentUnderlying = UnderlyingNetPrice;
            if (!currentUnderlying.IsValidPrice())
                currentUnderlying = UnderlyingRawPrice;

            if (!currentUnderlying.IsValidPrice() && option.Underlying != null)
                currentUnderlying = option.Underlying.GetLimitPrice(TradeLimitPrice.MID, 0, closedQuantity);

            // Same total as GetRealized, computed from this method's own quantity.
            prevValue = PrevMeanUnderlying.IsValidPrice() ? prevValue * PrevMeanUnderlying : prevValue * currentUnderlying;
            filledValue *= currentUnderlying;
            realized = filledValue - prevValue;

            // Base calculator holds the state at the earlier mean fill; its inputs are changed
            // with AutoCalculate off, and it is turned back on before the copies are made.
            OptionCalc baseCalc = option.GetCalcObjectCopy();
            try
            {
                baseCalc.AutoCalculate = false;
                baseCalc.CalculationDate = PrevMeanFilledDateTime;
                baseCalc.RiskFreeRate = PrevMeanRiskFreeRate;
                baseCalc.UnderlyingPrice = PrevMeanUnderlying;
                baseCalc.Volatility = PrevMeanImpliedVolatility;
                baseCalc.AutoCalculate = true;

                // Slot 0 moves the underlying (delta), 1 the date (theta), 2 the volatility
                // (vega), 3 the rate (rho); each task writes only its own slot.
                OptionCalc[] calculators = new OptionCalc[4];
                Parallel.For(0, 4, index =>
                {
                    calculators[index] = baseCalc.Copy();
                    switch (index)
                    {
                        case 0:
                            calculators[index].UnderlyingPrice = underlyingPrice;
                            return;
                        case 1:
                            calculators[index].CalculationDate = FilledDateTime;
                            return;
                        case 2:
                            calculators[index].Volatility = volatility;
                            return;
                        case 3:
                            calculators[index].RiskFreeRate = riskFreeRate;
                            return;
                    }
                });

                // Each part is the price change times the closed position size; the FX variants
                // also apply the fill and earlier exchange rates.
                deltaRealized = (calculators[0].Price - baseCalc.Price) * positionSize;
                realizedDeltaFX = calculators[0].Price * positionSize * FilledExchangeRate - baseCalc.Price * positionSize * PrevMeanExchangeRate;

                thetaRealized = (calculators[1].Price - baseCalc.Price) * positionSize;
                realizedThetaFX = calculators[1].Price * positionSize * FilledExchangeRate - baseCalc.Price * positionSize * PrevMeanExchangeRate;

                vegaRealized = (calculators[2].Price - baseCalc.Price) * positionSize;
                realizedVegaFX = calculators[2].Price * positionSize * FilledExchangeRate - baseCalc.Price * positionSize * PrevMeanExchangeRate;

                rhoRealized = (calculators[3].Price - baseCalc.Price) * positionSize;
                realizedRhoFX = calculators[3].Price * positionSize * FilledExchangeRate - baseCalc.Price * positionSize * PrevMeanExchangeRate;

                // Gamma takes whatever the four single-input moves do not explain.
                gammaRealized = realized - deltaRealized - thetaRealized - vegaRealized - rhoRealized;
                realizedGammaFX = realized - realizedDeltaFX - realizedThetaFX - realizedVegaFX - realizedRhoFX;

                // The copies are disposed on the normal path; the base calculator is disposed in
                // finally even if pricing throws.
                for (int i = 0; i < calculators.Length; i++)
                {
                    if (calculators[i] != null)
                        ((IDisposable)calculators[i]).Dispose();
                    calculators[i] = null;
                }
            }
            finally
            {
                if (baseCalc != null)
                    ((IDisposable)baseCalc).Dispose();
            }

            // Leftover is shared in proportion to each part's size, e.g. delta 6, theta -2, vega
            // 2, rho 0 with realized 10 leave 4, which adds 2.4, 0.8, 0.8 and 0 to give 8.4, -1.2,
            // 2.8, 0.
            double total = Math.Abs(deltaRealized) + Math.Abs(thetaRealized) + Math.Abs(vegaRealized) + Math.Abs(rhoRealized);
            if (total > double.Epsilon)
            {
                deltaRealized = deltaRealized + gammaRealized * (Math.Abs(deltaRealized) / total);
                thetaRealized = thetaRealized + gammaRealized * (Math.Abs(thetaRealized) / total);
                vegaRealized = vegaRealized + gammaRealized * (Math.Abs(vegaRealized) / total);
                rhoRealized = rhoRealized + gammaRealized * (Math.Abs(rhoRealized) / total);
            }

            gammaRealized = 0;
            realizedDelta = deltaRealized;
            realizedGamma = gammaRealized;
            realizedTheta = thetaRealized;
            realizedVega = vegaRealized;
            realizedRho = rhoRealized;

            total = Math.Abs(realizedDeltaFX) + Math.Abs(realizedThetaFX) + Math.Abs(realizedVegaFX) + Math.Abs(realizedRhoFX);
            if (total > double.Epsilon)
            {
                realizedDeltaFX += realizedGammaFX * (Math.Abs(realizedDeltaFX) / total);
                realizedThetaFX += realizedGammaFX * (Math.Abs(realizedThetaFX) / total);
                realizedVegaFX += realizedGammaFX * (Math.Abs(realizedVegaFX) / total);
                realizedRhoFX += realizedGammaFX * (Math.Abs(realizedRhoFX) / total);
            }

            realizedGammaFX = 0;
        }

        /// <summary>
        /// Accepts only notifications for this trade's guid with a security and trade list; a fill
        /// with a non-zero quantity stores the order's fill price as the premium.
        /// </summary>
        public override void OnOrderStatusNotification(IDataFeed sender, SingleRealMarketOrder order, Func<double, double> converter = null, Func<double, double> Converter = null)
        {
            try
            {
                // These early returns leave the method entirely, so the base handler runs only
                // when every check passes or an exception was caught and logged.
                if (order == null)
                    return;

                if (tradeGuid == Guid.Empty)
                    return;

                if (order.TradeGuid != tradeGuid)
                    return;

                if (security == null)
                    return;

                if (security.Trades == null)
                    return;

                DataFeed.OrderStatus orderStatus = order.OrderStatus;
                if (orderStatus == DataFeed.OrderStatus.PARTIALLY_FILLED
                    || orderStatus == DataFeed.OrderStatus.FILLED
                    || orderStatus == DataFeed.OrderStatus.COMPLETELY_FILLED)
                {
                    if (Math.Abs(order.FilledQuantity) > double.Epsilon)
                        SetStoredPremium(order.FilledPrice);
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }

            base.OnOrderStatusNotification(sender, order, converter, Converter);
        }

        /// <summary>
        /// Builds the payload in memory (trade data tagged with TypeId, then StreamVersion and the
        /// stored premium) and passes it with the writer to WriteGeneric; a null writer writes
        /// nothing.
        /// </summary>
        internal override void Serialize(BinaryWriter saveToken)
        {
            if (saveToken == null)
                return;

            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter wr = new BinaryWriter(ms))
                {
                    WriteTrade(wr, TypeId);
                    wr.Write(StreamVersion);
                    wr.Write(storedPremium);
                    Portfolio.IndicatorParameter.WriteGeneric(saveToken, ms);
                }
            }
        }

        /// <summary>
        /// Rewinds the stream and reads in Serialize's order: TypeId check, trade version, trade
        /// fields, the discarded stream version, then the premium.
        /// </summary>
        internal static PaperTrade Deserialize(MemoryStream byteData)
        {
            if (byteData == null)
                return null;

            byteData.Seek(0, SeekOrigin.Begin);
            using (BinaryReader br = new BinaryReader(byteData))
            {
                // Anything whose first integer is not TypeId is treated as not a paper trade and
                // yields null.
                int version = br.ReadInt32();
                if (version != TypeId)
                    return null;

                int tradeVersion = br.ReadInt32();
                PaperTrade paperTrade = new PaperTrade();
                Trade.FromStream(br, paperTrade, tradeVersion);
                // Skips the StreamVersion value; the premium that follows is read unconditionally.
                br.ReadInt32();
                paperTrade.storedPremium = br.ReadDouble();
                return paperTrade;
            }
        }
    }
}
