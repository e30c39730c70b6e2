/*
 * Simulates filling an option trade without routing an order. PlacePaperTrading picks a fill
 * price, marks the trade executed and nets the executed amount against other open trades in
 * ahk.Trades. SetFilledPrice, the copy constructor, order notifications and Deserialize all set a
 * stored value in priceState.Ⴄ, which GetPositionValue and Amount_SecurityCurrency read back.
 * GetRealized and INT_GetRealizedParts price only the part of this trade that offsets an opposite
 * previous position; the latter also splits that profit into delta, theta, vega and rho parts by
 * repricing four calculator copies. Serialize and Deserialize persist the trade and the stored
 * value behind a marker.
 */
using zalneBex;
using elbeRen;
using galdaLio;
using beeTheoreticals;
using DataFeed;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Trading
{
    /// <summary>
    /// Sealed Trade subclass; ahd, ahj, ahk and the other short fields it uses come from Trade.
    /// </summary>
    internal sealed class PaperTrade : Trade
    {
        /// <summary>
        /// Passed to Ⴐ by Serialize and compared against the first Int32 by Deserialize, which
        /// returns null on a mismatch.
        /// </summary>
        private const int StreamMarker = 498853391;

        private bool CopyDisposed;

        /// <summary>
        /// Its Ⴄ member holds the stored position value; GetPositionValue treats a value at or
        /// below double.Epsilon as unset.
        /// </summary>
        private galdaLio.Underlying.UnderlyingPriceState priceState = new galdaLio.Underlying.UnderlyingPriceState();

        internal PaperTrade(Security seSecurity, double dQuantity, TradeLimitPrice tlpLimitPrice, double dStopLimit = 0.0, OrderSource osOrderSource = OrderSource.MANUAL) : base(seSecurity, dQuantity, tlpLimitPrice, dStopLimit, osOrderSource)
        {
        }

        /// <summary>
        /// Used by CreateCopy. When the source is a PaperTrade, its position value is stored in the
        /// copy, including a computed fallback value.
        /// </summary>
        internal PaperTrade(Trade tTrade) : base(tTrade)
        {
            if (tTrade is PaperTrade paperTrade)
            {
                SetStoredValue(paperTrade.GetPositionValue());
            }
        }

        /// <summary>
        /// Callable only inside this class; Deserialize uses it and then fills the state from the
        /// stream.
        /// </summary>
        private PaperTrade()
        {
        }

        /// <summary>
        /// Returns the stored value when it is positive. Otherwise an Option with an underlying
        /// gives underlying Last times GetFilledPrice: Last 1.10 and fill price 0.02 give 0.022.
        /// Any other case gives 0.
        /// </summary>
        public double GetPositionValue()
        {
            if (priceState.Ⴄ > double.Epsilon)
            {
                return priceState.Ⴄ;
            }

            if (ahk is Option option && option.Underlying != null)
            {
                return option.Underlying.Last * GetFilledPrice();
            }

            return 0.0;
        }

        public void SetStoredValue(double dValue)
        {
            priceState.Ⴄ = dValue;
        }

        /// <summary>
        /// Sign-inverted, so a positive quantity gives a negative amount: quantity 10, value 0.022,
        /// point value 1000 and lot size 1 give -220. With no ahk the amount is 0.
        /// </summary>
        public override double Amount_SecurityCurrency
        {
            get
            {
                if (ahk == null)
                {
                    return 0.0;
                }

                double quantity = GetQuantity();
                return -1.0 * quantity * GetPositionValue() * ahk.PointValue * ahk.LotSize;
            }
        }

        /// <summary>
        /// Replaces the base FilledQuantity entries in the display, raw and CSV maps, so all three
        /// report FilledQuantityPosition. Each entry is removed before the new one is added.
        /// </summary>
        internal override void RegisterPropertyMaps()
        {
            base.RegisterPropertyMaps();
            FormattedPropertiesMap.Remove(Trade.Properties.FilledQuantity);
            PropertiesMap.Remove(Trade.Properties.FilledQuantity);
            CSVPropertiesMap.Remove(Trade.Properties.FilledQuantity);
            FormattedPropertiesMap.Add(Trade.Properties.FilledQuantity, new Func<string>(FormatFilledQuantity));
            PropertiesMap.Add(Trade.Properties.FilledQuantity, new Func<object>(GetFilledQuantityValue));
            CSVPropertiesMap.Add(Trade.Properties.FilledQuantity, new Func<string>(FormatFilledQuantityCsv));
        }

        public override Trade CreateCopy()
        {
            return new PaperTrade(this);
        }

        /// <summary>
        /// Sets CopyDisposed on the first call; every call then goes on to the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.CopyDisposed)
            {
                this.CopyDisposed = true;
            }

            base.Dispose(disposing);
        }

        public void Close()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Choice by status: partly executed, executed or settled give FilledQuantityPosition;
        /// cancelled or failed give 0; any other status gives ahd.
        /// </summary>
        public override double GetQuantity()
        {
            double quantity;
            switch (ahj)
            {
                case OrderStatus.PARTIALLY_EXECUTED:
                case OrderStatus.EXECUTED:
                case OrderStatus.SETTLED:
                    quantity = FilledQuantityPosition;
                    break;
                case OrderStatus.CANCELLED:
                case OrderStatus.FAILED:
                    quantity = 0.0;
                    break;
                default:
                    quantity = ahd;
                    break;
            }

            return quantity;
        }

        /// <summary>
        /// Unlike GetQuantity, an executed status with a zero FilledQuantityPosition keeps ahd
        /// instead of returning 0. Cancelled and failed still give 0.
        /// </summary>
        public override double GetFilledQuantity()
        {
            double quantity = ahd;
            switch (ahj)
            {
                case OrderStatus.PARTIALLY_EXECUTED:
                case OrderStatus.EXECUTED:
                case OrderStatus.SETTLED:
                    double filled = FilledQuantityPosition;
                    if (Math.Abs(filled) > double.Epsilon)
                    {
                        quantity = filled;
                    }

                    break;
                case OrderStatus.CANCELLED:
                case OrderStatus.FAILED:
                    quantity = 0.0;
                    break;
            }

            return quantity;
        }

        /// <summary>
        /// Returns false without changing anything for a zero ahd, a non-Option ahk or an invalid
        /// underlying net price. Otherwise it prices the fill, marks the trade EXECUTED, offsets
        /// other trades and returns true.
        /// </summary>
        public override bool PlacePaperTrading()
        {
            if (Math.Abs(ahd) < double.Epsilon)
            {
                return false;
            }

            Option option = ahk as Option;
            if (option == null)
            {
                return false;
            }

            double underlyingPrice = option.UnderlyingNetPrice;
            if (!calneVo.Extensions.IsValidPrice(underlyingPrice))
            {
                return false;
            }

            // ahh becomes the fill price directly, and the stored value is ahh times the
            // underlying price: 2.5 at 1.20 stores 3.0. ahp is cleared.
            if (ahg == TradeLimitPrice.NETREFPRICE_LIMIT)
            {
                SetFilledPrice(ahh, ahh * underlyingPrice);
                ahp = 0.0;

                if (ahk.Strategy?.MonetaryExchangeInfo != null)
                {
                    // The exchange rate at fill time is kept in aib, but only when the strategy
                    // supplies exchange information.
                    aib = ahk.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
                }
            }
            else
            {
                double limitPrice = GetFilledPrice();
                // SETTLEMENT-sourced trades keep their current fill price and aib. Other trades
                // have their price floored at MinTick: a limit of 0 with MinTick 0.0001 becomes
                // 0.0001.
                if (aht != OrderSource.SETTLEMENT)
                {
                    if (limitPrice < ahk.MinTick)
                    {
                        limitPrice = ahk.MinTick;
                    }

                    SetFilledPrice(limitPrice, limitPrice * underlyingPrice);

                    // Ⴈ now holds the floored price, so this fallback to the theoretical value
                    // runs only when that price is still below double.Epsilon.
                    if (Ⴈ < double.Epsilon)
                    {
                        double theoretical = option.TheoreticalQuote.Theoretical;
                        SetFilledPrice(theoretical, theoretical * underlyingPrice);
                    }

                    // With no positive price from either source, the trade is marked FAILED and no
                    // offsetting happens.
                    if (Ⴈ < double.Epsilon)
                    {
                        SetOrderStatus(OrderStatus.FAILED, true);
                        return false;
                    }

                    if (ahk.Strategy?.MonetaryExchangeInfo != null)
                    {
                        aib = ahk.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
                    }
                }
            }

            // The whole ahd is counted as executed in ahe, with PAPER_TRADING as the completion
            // reason.
            ahe = ahd;
            ahv = OrderCompletionReason.PAPER_TRADING;
            SetOrderStatus(OrderStatus.EXECUTED, true);

            // Walks the trades in ahm order, using only those whose CompletionReason is default
            // and whose ahd has the same sign as the remaining amount. Each one absorbs up to its
            // own size: remaining 5 against ahd 3 and then 4 leaves the first at 0 and the second
            // at 2.
            if (Math.Abs(ahe) > double.Epsilon)
            {
                double limit = ahe;

                List<Trade> deleteList = new List<Trade>();

                foreach (Trade bt in ahk.Trades.Trades.OrderBy(b => b.ahm))
                {
                    if (bt.CompletionReason == default)
                    {
                        double allocate;

                        if (bt.ahd > 0.0 && limit > 0.0)
                        {
                            allocate = Math.Min(bt.ahd, limit);
                            bt.ahd -= allocate;
                            limit -= allocate;
                            if (Math.Abs(bt.ahd) < double.Epsilon)
                            {
                                deleteList.Add(bt);
                            }
                        }
                        else if (bt.ahd < 0.0 && limit < 0.0)
                        {
                            allocate = -Math.Min(-bt.ahd, -limit);
                            bt.ahd -= allocate;
                            limit -= allocate;
                            if (Math.Abs(bt.ahd) < double.Epsilon)
                            {
                                deleteList.Add(bt);
                            }
                        }
                    }

                    // Stops as soon as the remaining amount is used up.
                    if (Math.Abs(limit) < double.Epsilon)
                    {
                        break;
                    }
                }

                // Trades reduced to zero are collected during the loop and removed from ahk.Trades
                // afterwards.
                foreach (Trade bt in deleteList)
                {
                    ahk.Trades.RemoveTrade(bt, true);
                }
            }

            // The filled quantity goes to Ⴐ, then the collection is recalculated, base Ⴅ runs, and
            // a StrategyContext strategy is flagged Changed.
            Ⴐ(GetFilledQuantity());

            ahk.Trades.ReCalculate();
            base.Ⴅ();

            if (Strategy is StrategyContext sc)
            {
                sc.Changed = true;
            }

            return true;
        }

        /// <summary>
        /// Sets Ⴈ to dLimit. The stored value, rounded to 2 decimals, is oDisplay when given.
        /// Otherwise, for an option with a valid underlying price, it is dLimit divided by that
        /// price, passed through FXOptionFendetixBlackScholesCall.ႣႰ when the option has a symbol.
        /// </summary>
        public override void SetFilledPrice(double dLimit, double? oDisplay = null)
        {
            this.Ⴈ = dLimit;

            if (oDisplay.HasValue)
            {
                SetStoredValue(Math.Round(oDisplay.Value, 2));
            }
            else if (ahk is Option option)
            {
                double underlyingPrice = option.UnderlyingNetPrice;
                if (calneVo.Extensions.IsValidPrice(underlyingPrice))
                {
                    double price = dLimit / underlyingPrice;
                    if (option.Symbol != null)
                    {
                        price = FXOptionFendetixBlackScholesCall.ႣႰ(option.Symbol, price, 663, 'ˈ');
                    }

                    SetStoredValue(Math.Round(price, 2));
                }
            }

            // These steps run in every case, even when the stored value was left unchanged.
            Ⴐ(0.0);

            base.Ⴅ();

            if (Strategy is StrategyContext sc)
            {
                sc.Changed = true;
            }
        }

        /// <summary>
        /// NETREFPRICE_LIMIT returns Ⴈ even when it is zero. Otherwise a positive Ⴈ is returned,
        /// and cancelled or failed trades give 0. Only the two FX option types are asked for a
        /// limit price, with the theoretical value as the fallback when that price is not positive.
        /// </summary>
        public override double GetFilledPriceDisplay()
        {
            if (ahg == TradeLimitPrice.NETREFPRICE_LIMIT)
            {
                return this.Ⴈ;
            }

            if (Ⴈ > 0.0)
            {
                return this.Ⴈ;
            }

            if (ahj == OrderStatus.FAILED || ahj == OrderStatus.CANCELLED)
            {
                return 0.0;
            }

            double hf;
            if (ahk is FXOptionFendetixBlackScholesCall foc)
            {
                hf = foc.GetLimitPrice(ahg, ahh, ahd);
            }
            else if (ahk is FXOptionFendetixBlackScholesPut fop)
            {
                hf = fop.GetLimitPrice(ahg, ahh, ahd);
            }
            else
            {
                return 0.0;
            }

            if (hf <= 0.0 && ahk is Option o)
            {
                hf = o.TheoreticalQuote.Theoretical;
            }

            double result = hf;
            return result;
        }

        /// <summary>
        /// Returns non-zero only when the quantity (filled, or ahd if that is zero) has the
        /// opposite sign to a non-zero PrevQuantity. A zero ahk or zero quantities, or same-sign
        /// quantities, give 0.
        /// </summary>
        public override double GetRealized()
        {
            if (ahk is null)
            {
                return 0.0;
            }

            double xc = GetFilledQuantity();
            if (Math.Abs(xc) < double.Epsilon)
            {
                xc = ahd;
            }

            if (Math.Abs(xc) < double.Epsilon)
            {
                return 0.0;
            }

            if (Math.Abs(PrevQuantity) < double.Epsilon)
            {
                return 0.0;
            }

            if (xc > 0.0 && PrevQuantity > 0.0 || xc < 0.0 && PrevQuantity < 0.0)
            {
                return 0.0;
            }

            double ffprice = GetFilledPriceDisplay();

            // The offset amount is the negated quantity capped at PrevQuantity: previous 4 with
            // quantity -10 gives 4, and previous 4 with -2 gives 2.
            double opq = -xc;
            if (Math.Abs(PrevQuantity) < Math.Abs(opq))
            {
                opq = PrevQuantity;
            }

            // Cost uses the previous average price and mean exchange rate. Proceeds use the
            // display fill price and FilledExchangeRate.
            double cop = opq * PrevAveragePrice * ahk.PointValue * ahk.LotSize * PrevMeanExchangeRate;
            double oop = opq * ffprice * ahk.PointValue * ahk.LotSize * FilledExchangeRate;

            // The underlying price falls back from the net price to the raw price, then to the
            // underlying's NETCURVE_REFERENCE limit price.
            double hp = UnderlyingNetPrice;
            if (!calneVo.Extensions.IsValidPrice(hp))
            {
                hp = UnderlyingRawPrice;
            }

            if (!calneVo.Extensions.IsValidPrice(hp) && ahk is Option op2 && op2.Underlying != null)
            {
                hp = op2.Underlying.GetLimitPrice(TradeLimitPrice.NETCURVE_REFERENCE, 0.0, opq);
            }

            // Cost is scaled by PrevMeanUnderlying when it is valid, and proceeds are always
            // scaled by hp. For example, offset 4, previous price 0.02, fill 0.03, point value
            // 1000, lot 1, rates 1, previous underlying 1.10 and hp 1.20 give 144 - 88 = 56.
            cop = calneVo.Extensions.IsValidPrice(PrevMeanUnderlying) ? cop * PrevMeanUnderlying : cop * hp;

            return oop * hp - cop;
        }

        /// <summary>
        /// The status is stored first. Statuses other than EXECUTED, SETTLED, CANCELLED and FAILED
        /// return right after that.
        /// </summary>
        public override void SetOrderStatus(OrderStatus nOrderStatus, bool bCheckParent = true)
        {
            ahj = nOrderStatus;
            switch (nOrderStatus)
            {
                case OrderStatus.EXECUTED:
                case OrderStatus.SETTLED:
                    // With no ahk, an executed status is stored but nothing else happens.
                    if (ahk is null)
                    {
                        return;
                    }

                    // ahn gets the local time. For options, the underlying prices and a snapshot
                    // of volatility and greeks go into ahx, which INT_GetRealizedParts reads
                    // later.
                    ahn = DateTime.Now;
                    if (ahk is Option oo)
                    {
                        UnderlyingNetPrice = oo.UnderlyingNetPrice;
                        UnderlyingRawPrice = oo.UnderlyingRawPrice;

                        TheoreticalQuotation atSent = new TheoreticalQuotation();
                        atSent.Implied = oo.Volatility;
                        atSent.Delta = oo.Delta;
                        atSent.Gamma = oo.Gamma;
                        atSent.Theta = oo.Theta;
                        atSent.Vega = oo.Vega;
                        atSent.Rho = oo.Rho;
                        atSent.Time_Value = oo.TimeValue;
                        ahx = atSent;
                    }

                    // For the two FX option types the bid and ask are copied and Ⴐ gets the filled
                    // quantity. The collection is recalculated only when bCheckParent is set.
                    if (ahk is FXOptionFendetixBlackScholesCall call)
                    {
                        this.FilledBid = call.NonUSDBid;
                        this.FilledAsk = call.NonUSDAsk;

                        Ⴐ(GetFilledQuantity());

                        if (bCheckParent && ahk.Trades != null)
                        {
                            ahk.Trades.ReCalculate();
                        }
                    }
                    else if (ahk is FXOptionFendetixBlackScholesPut put)
                    {
                        this.FilledBid = put.NonUSDBid;
                        this.FilledAsk = put.NonUSDAsk;

                        Ⴐ(GetFilledQuantity());

                        if (bCheckParent && ahk.Trades != null)
                        {
                            ahk.Trades.ReCalculate();
                        }
                    }

                    Strategy.ႤႨ();

                    // With bCheckParent false the method ends after Strategy.ႤႨ, skipping base Ⴅ
                    // and the Changed flag.
                    if (!bCheckParent)
                    {
                        return;
                    }

                    break;
                case OrderStatus.CANCELLED:
                case OrderStatus.FAILED:
                    // Clears Ⴈ, ahe and ahf. The recalculation, Ⴅ and the Changed flag run only
                    // when bCheckParent is true.
                    this.Ⴈ = 0.0;
                    ahe = 0.0;
                    ahf = null;
                    if (!bCheckParent)
                    {
                        return;
                    }

                    if (ahk != null && ahk.Trades != null)
                    {
                        ahk.Trades.ReCalculate();
                    }

                    break;
                default:
                    return;
            }

            base.Ⴅ();

            if (Strategy is StrategyContext pa)
            {
                pa.Changed = true;
            }
        }

        /// <summary>
        /// Every output is zeroed first, so each early return leaves all parts at 0. Only a
        /// quantity with the opposite sign to a non-zero PrevQuantity on an Option gets a split,
        /// and a zero dQuantity falls back to RequestQuantity.
        /// </summary>
        protected override void INT_GetRealizedParts(double dQuantity, ref double dRealized, ref double dDelta, ref double dUnexplained, ref double dTheta, ref double dVega, ref double dRho, ref double dOthers)
        {
            dRealized = dDelta = dUnexplained = dTheta = dVega = dRho = dOthers = 0.0;

            if (OrderStatus == OrderStatus.CANCELLED || OrderStatus == OrderStatus.FAILED)
            {
                return;
            }

            if (Math.Abs(dQuantity) < double.Epsilon)
            {
                dQuantity = RequestQuantity;
            }

            if (Math.Abs(dQuantity) < double.Epsilon)
            {
                return;
            }

            if (Math.Abs(PrevQuantity) < double.Epsilon)
            {
                return;
            }

            if (dQuantity > 0.0 && PrevQuantity > 0.0 || dQuantity < 0.0 && PrevQuantity < 0.0)
            {
                return;
            }

            if (ahk is null)
            {
                return;
            }

            // The offset amount is capped at PrevQuantity, as in GetRealized.
            double quantity = -dQuantity;
            if (Math.Abs(PrevQuantity) < Math.Abs(quantity))
            {
                quantity = PrevQuantity;
            }

            Option option = ahk as Option;
            if (option == null)
            {
                return;
            }

            double underlyingPrice = 0.0;
            double volatility = 0.0;
            double riskFreeRate = 0.0;

            // Current inputs come from the ahx snapshot taken at execution. Zero volatility or
            // rate falls back to the option's live values, and without ahx the underlying input
            // stays 0.
            if (ahx != null)
            {
                underlyingPrice = UnderlyingNetPrice;
                volatility = ahx.Implied;
                riskFreeRate = ahx.RiskFreeRate;
            }

            if (Math.Abs(volatility) < double.Epsilon)
            {
                volatility = option.Volatility;
            }

            if (Math.Abs(riskFreeRate) < double.Epsilon)
            {
                riskFreeRate = option.RiskFreeRate;
            }

            double movePointValue = quantity * ahk.PointValue * ahk.LotSize;

            double ffprice = GetFilledPriceDisplay();

            double cop = quantity * PrevAveragePrice * ahk.PointValue * ahk.LotSize * PrevMeanExchangeRate;
            double oop = quantity * ffprice * ahk.PointValue * ahk.LotSize * FilledExchangeRate;

            double hp = UnderlyingNetPrice;
            if (!calneVo.Extensions.IsValidPrice(hp))
            {
                hp = UnderlyingRawPrice;
            }

            if (!calneVo.Extensions.IsValidPrice(hp) && option.Underlying != null)
            {
                hp = option.Underlying.GetLimitPrice(TradeLimitPrice.NETCURVE_REFERENCE, 0.0, quantity);
            }

            // dRealized uses the same formula as GetRealized, applied to this quantity.
            cop = calneVo.Extensions.IsValidPrice(PrevMeanUnderlying) ? cop * PrevMeanUnderlying : cop * hp;
            oop *= hp;
            dRealized = oop - cop;

            // The base calculator is set to the previous mean fill time, rate, underlying and
            // volatility. AutoCalculate is off while these four are assigned and on again
            // afterwards.
            using (OptionCalc calc = option.GetCalcObjectCopy())
            {
                calc.AutoCalculate = false;
                calc.FilledDateTime = PrevMeanFilledDateTime;
                calc.RiskFreeRate = PrevMeanRiskFreeRate;
                calc.Underlying = PrevMeanUnderlying;
                calc.Volatility = PrevMeanImpliedVolatility;
                calc.AutoCalculate = true;

                // Each clone changes one input to its current value: 0 the underlying, 1 the fill
                // time, 2 the volatility, 3 the rate. Each difference from the base price
                // therefore shows one factor.
                OptionCalc[] calcs = new OptionCalc[4];
                Parallel.For(0, 4, index =>
                {
                    calcs[index] = calc.Clone();
                    switch (index)
                    {
                        case 0:
                            calcs[index].Underlying = underlyingPrice;
                            break;
                        case 1:
                            calcs[index].FilledDateTime = FilledDateTime;
                            break;
                        case 2:
                            calcs[index].Volatility = volatility;
                            break;
                        case 3:
                            calcs[index].RiskFreeRate = riskFreeRate;
                            break;
                    }
                });

                // Each part is the price change times movePointValue: base 0.02, repriced 0.025
                // and movePointValue 4000 give 20. aiw to aiz instead apply PrevMeanExchangeRate
                // to the base price and FilledExchangeRate to the repriced one.
                dDelta = (calcs[0].Theoretical - calc.Theoretical) * movePointValue;
                double prevDelta = calc.Theoretical * movePointValue * PrevMeanExchangeRate;
                double currentDelta = calcs[0].Theoretical * movePointValue * FilledExchangeRate;
                aiw = currentDelta - prevDelta;

                dTheta = (calcs[1].Theoretical - calc.Theoretical) * movePointValue;
                double prevTheta = calc.Theoretical * movePointValue * PrevMeanExchangeRate;
                double currentTheta = calcs[1].Theoretical * movePointValue * FilledExchangeRate;
                aix = currentTheta - prevTheta;

                dVega = (calcs[2].Theoretical - calc.Theoretical) * movePointValue;
                double prevVega = calc.Theoretical * movePointValue * PrevMeanExchangeRate;
                double currentVega = calcs[2].Theoretical * movePointValue * FilledExchangeRate;
                aiy = currentVega - prevVega;

                dRho = (calcs[3].Theoretical - calc.Theoretical) * movePointValue;
                double prevRho = calc.Theoretical * movePointValue * PrevMeanExchangeRate;
                double currentRho = calcs[3].Theoretical * movePointValue * FilledExchangeRate;
                aiz = currentRho - prevRho;

                // Whatever the four parts leave unexplained is kept for both sets of figures.
                dUnexplained = dRealized - dDelta - dTheta - dVega - dRho;
                aja = dRealized - aiw - aix - aiy - aiz;

                for (int index = 0; index < calcs.Length; index++)
                {
                    IDisposable copy = calcs[index];
                    if (copy != null)
                    {
                        copy.Dispose();
                    }

                    calcs[index] = null;
                }
            }

            // The remainder is spread over the parts in proportion to their absolute sizes, so
            // they sum to dRealized. Parts 30 and -10 with remainder 8 become 36 and -8. If all
            // four parts are zero, nothing is spread.
            double total = Math.Abs(dDelta) + Math.Abs(dTheta) + Math.Abs(dVega) + Math.Abs(dRho);
            if (total > double.Epsilon)
            {
                dDelta = dDelta + dUnexplained * (Math.Abs(dDelta) / total);
                dTheta = dTheta + dUnexplained * (Math.Abs(dTheta) / total);
                dVega = dVega + dUnexplained * (Math.Abs(dVega) / total);
                dRho = dRho + dUnexplained * (Math.Abs(dRho) / total);
            }

            dUnexplained = 0.0;
            // The adjusted parts are stored on the trade in aie, aii, aif, aig and aih.
            aie = dDelta;
            aii = dUnexplained;
            aif = dTheta;
            aig = dVega;
            aih = dRho;

            // The same proportional spreading applies to aiw to aiz, after which aja is cleared.
            total = Math.Abs(aiw) + Math.Abs(aix) + Math.Abs(aiy) + Math.Abs(aiz);
            if (total > double.Epsilon)
            {
                aiw += aja * (Math.Abs(aiw) / total);
                aix += aja * (Math.Abs(aix) / total);
                aiy += aja * (Math.Abs(aiy) / total);
                aiz += aja * (Math.Abs(aiz) / total);
            }

            aja = 0.0;
        }

        /// <summary>
        /// Acts only on a non-null order whose ParentInstanceID equals a non-empty ahy. For a fill
        /// with a non-zero FilledPrice, that price becomes the stored value. An early return also
        /// skips the base handler, but a logged exception does not.
        /// </summary>
        public override void OnOrderStatusNotification(IDataFeed iOrderRouting, SingleRealMarketOrder oOrder, System.Func<double, double> fFilledPrice = null, System.Func<double, double> fFilledBid = null)
        {
            try
            {
                if (oOrder is null)
                {
                    return;
                }

                if (ahy == Guid.Empty || oOrder.ParentInstanceID != ahy)
                {
                    return;
                }

                if (ahk is null || ahk.Trades is null)
                {
                    return;
                }

                OrderStatus ns = oOrder.OrderStatus;

                switch (ns)
                {
                    case OrderStatus.PARTIALLY_EXECUTED:
                    case OrderStatus.EXECUTED:
                    case OrderStatus.SETTLED:
                        if (Math.Abs(oOrder.FilledPrice) > double.Epsilon)
                        {
                            this.SetStoredValue(oOrder.FilledPrice);
                        }

                        break;
                }
            }
            catch (Exception exception)
            {
                Logger.Iceberg.Error(exception);
            }

            base.OnOrderStatusNotification(iOrderRouting, oOrder, fFilledPrice, fFilledBid);
        }

        /// <summary>
        /// A null writer writes nothing. Ⴐ gets the marker first, then an Int32 1 and the stored
        /// value follow in the buffer handed to TradeSummary.WriteRecord.
        /// </summary>
        internal override void Serialize(BinaryWriter oWriter)
        {
            if (oWriter is null)
            {
                return;
            }

            using (MemoryStream oMemory = new MemoryStream())
            {
                using (BinaryWriter oWrite = new BinaryWriter(oMemory))
                {
                    Ⴐ(oWrite, StreamMarker);
                    oWrite.Write(1);
                    oWrite.Write(priceState.Ⴄ);

                    TradeSummary.WriteRecord(oWriter, oMemory, 'ǩ', 449);
                }
            }
        }

        internal static PaperTrade Deserialize(MemoryStream oMemory)
        {
            if (oMemory is null)
            {
                return null;
            }

            // Rewinds before reading. After the marker it reads a version for Trade.Ⴗ to fill the
            // trade, skips one Int32 and reads the stored value.
            oMemory.Seek(0L, SeekOrigin.Begin);
            using (BinaryReader oRead = new BinaryReader(oMemory))
            {
                if (oRead.ReadInt32() != StreamMarker)
                {
                    return null;
                }

                int pVer = oRead.ReadInt32();
                PaperTrade paperTrade = new PaperTrade();
                Trade.Ⴗ(oRead, paperTrade, pVer);

                oRead.ReadInt32();
                paperTrade.priceState.Ⴄ = oRead.ReadDouble();

                return paperTrade;
            }
        }

        /// <summary>
        /// Display and CSV formatters registered in RegisterPropertyMaps; both format
        /// FilledQuantityPosition with formats and providers from helper calls.
        /// </summary>
        private string FormatFilledQuantity()
        {
            return FilledQuantityPosition.ToString(UnderlyingFuture.Ⴐ(3, 271847943, 10), (IFormatProvider)FXOptionEuropeanCallBarrierDownIn.Ⴃ(656, 'ʁ'));
        }

        private object GetFilledQuantityValue()
        {
            return FilledQuantityPosition;
        }

        private string FormatFilledQuantityCsv()
        {
            return FilledQuantityPosition.ToString(UnderlyingFuture.Ⴐ(5, 271847937, 25), (IFormatProvider)FXOptionEuropeanCallBarrierDownIn.Ⴃ(39, '6'));
        }
    }
}
