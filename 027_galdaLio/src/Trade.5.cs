/*
 * Records order-status changes on a trade and derives fill snapshots, commission and realized
 * profit from them. SetOrderStatus is the hub. On a partial or full fill it stamps ClosedAt,
 * captures underlying prices, option greeks and bid/ask, and recomputes commission through
 * CalculateBrokerCosts. It then recalculates the security's trade list and flags the strategy as
 * changed. On cancel or replace it clears the limit offset, reference amount and filled price.
 * GetRealized and GetRealized_AssetCurrency report profit only when this trade reduces or reverses
 * a previous position of opposite sign, using PrevQuantity and PrevAveragePrice.
 */
using System;
using System.Runtime.CompilerServices;
using calneVo;
using galdaLio.Resources;
using beeTheoreticals;
using DataFeed;

namespace galdaLio
{
    /// <summary>
    /// Базовый класс для сделок в стратегиях.
    /// </summary>
    public partial class Trade : IDisposable
    {
        /// <summary>
        /// Устанавливает цену заявки.
        /// </summary>
        public virtual void SetRequestPrice(double p)
        {
            // The price goes into ExecutedPrice. The strategy is marked changed only when events
            // are enabled and a strategy is attached.
            ExecutedPrice = p;

            if (EventsEnabled)
            {
                if (Strategy != null)
                {
                    Strategy.Changed = true;
                }
            }
        }

        /// <summary>
        /// Устанавливает статус последнего заполнения.
        /// </summary>
        /// <param name="withNotifications">При 
        /// значении false не вызываются события "торговой" 
        /// системы.</param>
        public virtual void SetOrderStatus(OrderStatus s, bool withNotifications = true)
        {
            // The status is stored before the switch, so None, New, RequestChanged and Quote are
            // recorded even though they trigger nothing else.
            this.StatusCode = s;
            switch (s)
            {
                case OrderStatus.None:
                case OrderStatus.New:
                case OrderStatus.RequestChanged:
                case OrderStatus.Quote:
                    break;
                case OrderStatus.PartialFilled:
                case OrderStatus.Filled:
                    // A fill with no security keeps the new status but skips every snapshot, cost
                    // and notification step below.
                    if (SecurityRef == null)
                        return;

                    // ClosedAt must be set before the future branch, which passes it to
                    // GetNetPrice as the valuation time.
                    ClosedAt = Resources.PortfolioData.GetTimeOfLastDataReceivedUtc('Į', 313);
                    Option option = this.SecurityRef as Option;

                    if (option != null)
                    {
                        UnderlyingNetPrice = option.UnderlyingNetPrice;
                        UnderlyingRawPrice = option.UnderlyingRawPrice;

                        // A new quotation object captures the option's volatility, greeks and time
                        // value as they stand at the fill.
                        var quotation = new TheoreticalQuotation();
                        quotation.Vol = option.Volatility;
                        quotation.Delta = option.Delta;
                        quotation.Gamma = option.Gamma;
                        quotation.Theta = option.Theta;
                        quotation.Vega = option.Vega;
                        quotation.Rho = option.Rho;
                        quotation.Value = option.TimeValue;
                        
                        this.Quotation = quotation;
                    }
                    else
                    {
                        UnderlyingFuture future = this.SecurityRef as UnderlyingFuture;
                        if (future != null)
                        {
                            if (future.Underlying != null)
                            {
                                double netUnderlying;
                                double rawUnderlying;

                                rawUnderlying = future.Underlying.Last;
                                netUnderlying = rawUnderlying;

                                // The net price defaults to the raw last price and is adjusted
                                // only when the expiry is a real date, neither MinValue nor
                                // MaxValue.
                                if (future.ExpiryDate != DateTime.MinValue)
                                {
                                    if (future.ExpiryDate != DateTime.MaxValue)
                                    {
                                        netUnderlying = future.Underlying.GetNetPrice(this.ClosedAt, future.ExpiryDate, rawUnderlying);
                                    }
                                }
                                
                                UnderlyingRawPrice = rawUnderlying;
                                UnderlyingNetPrice = netUnderlying;
                            }
                        }
                    }

                    if (SecurityRef != null)
                    {
                        // Bid and ask are copied at fill time so later quote changes do not alter
                        // the recorded fill spread.
                        FilledBid = SecurityRef.Bid;
                        FilledAsk = SecurityRef.Ask;
                    }

                    // Commission is recomputed from the filled quantity. A zero fill makes
                    // CalculateBrokerCosts fall back to ReferencePrice.
                    CalculateBrokerCosts(GetFilledQuantity());
                    // With notifications off, the trade list is not recalculated, but commission
                    // and strategy defaults are still applied.
                    if (withNotifications)
                        if (SecurityRef.Trades != null)
                            SecurityRef.Trades.ReCalculate();
                    var flags = Strategy;
                    if (flags != null)
                        flags.ApplyDefaultSettings();
                    if (Strategy != null)
                        Strategy.ApplyDefaultSettings();
                    // RaiseChanged fires before the strategy's Changed flag is set.
                    if (withNotifications)
                    {
                        RaiseChanged();
                        if (flags != null)
                            flags.Changed = true;
                    }
                    break;
                case OrderStatus.Cancel:
                case OrderStatus.Replace:
                    // These resets happen even when notifications are suppressed. Only the
                    // recalculation and change events are skipped.
                    LimitOffset = 0;
                    ReferenceAmount = 0;
                    FilledPrice = null;

                    if (!withNotifications)
                        return;

                    if (SecurityRef != null)
                        if (SecurityRef.Trades != null)
                            SecurityRef.Trades.ReCalculate();

                    RaiseChanged();

                    StrategyContext strategy = Strategy;
                    
                    if (strategy != null)
                        strategy.Changed = true;

                    break;
            }
        }

        /// <summary>
        /// Приводит этот объект к текстовой строке.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            var b = new System.Text.StringBuilder();

            var quantity = this.FilledQuantityPosition;

            // A position quantity of zero (within double.Epsilon) falls back to the filled
            // quantity.
            if (Math.Abs(quantity) < double.Epsilon)
            {
                quantity = GetFilledQuantity();
            }

            // The sign picks the side label, with zero taking the second label. The quantity is
            // then negated if negative, so only its magnitude is printed.
            if (quantity > 0)
            {
                b.Append(SerializationSupport.DecodeString('M', 0, 809580340));
            } else
            {
                b.Append(SerializationSupport.DecodeString('T', 4, 809580343));
            }

            if (quantity < 0)
            {
                quantity = -quantity;
            }

            b.Append(quantity.ToString(ChainViewSettings.LookupString(1243082604, null, 2, typeof(OptionBinomialEuropeanPut)), (System.IFormatProvider) TradeTooltip.GetFormatProvider(486, 510))).Append(' ');

            if (SecurityRef != null)
            {
                b.Append(SecurityRef.Name);
            }

            // Trim removes the trailing space left when there is no security.
            return b.ToString().Trim();
        }

        /// <summary>
        /// Приводит статус заявки к текстовой строке.
        /// </summary>
        public static string OrderStatusString(OrderStatus status)
        {
            return calneVo.Extensions.EnumToString(status);
        }

        /// <summary>
        /// Приводит тип лимитной цены к текстовой строке.
        /// </summary>
        public static string TradeLimitPriceString(TradeLimitPrice priceType)
        {
            return calneVo.Extensions.EnumToString(priceType);
        }

        /// <summary>
        /// Пересчитывает комиссию по сделке.
        /// </summary>
        /// <param name="filledQuantity">Объем. При нулевом значении используется ReferencePrice.</param>
        internal void CalculateBrokerCosts(double filledQuantity = 0)
        {
            if (this.SecurityRef == null)
                return;

            // Adjusted trades carry zero commission regardless of the security's broker costs.
            if (this.IsAdjusted)
            {
                this.Commission = 0;
                return;
            }

            object brCosts = this.SecurityRef.BrokerCosts;

            // If BrokerCosts is null or another type, Commission keeps its previous value.
            if (!(brCosts is calneVo.BrokerCosts))
                return;

            var filledPrice = GetFilledPrice();

            // For example, a call with 0 while ReferencePrice is 5 passes 5 to Calculate as the
            // quantity.
            if (Math.Abs(filledQuantity) < double.Epsilon)
                filledQuantity = this.ReferencePrice;

            // Расcчитаем стоимость брокера..
            this.Commission = (brCosts as calneVo.BrokerCosts).Calculate(filledQuantity, filledPrice, SecurityRef.PointValue, SecurityRef.LotSize);
        }

        /// <summary>
        /// Realized profit in the asset's own currency, without exchange-rate conversion, counted
        /// only against a nonzero previous position of opposite sign.
        /// </summary>
        public virtual double GetRealized_AssetCurrency()
        {
            var quantity = this.GetFilledQuantity();

            if (Math.Abs(quantity) < double.Epsilon)
            {
                quantity = this.ReferencePrice;
            }

            if (Math.Abs(quantity) < double.Epsilon)
            {
                return 0;
            }

            // A zero previous position or matching signs mean this trade opens or adds to the
            // position, so nothing is realized.
            if (Math.Abs(PrevQuantity) < double.Epsilon)
            {
                return 0;
            }

            if (quantity > 0 && PrevQuantity > 0)
            {
                return 0;
            }

            if (quantity < 0 && PrevQuantity < 0)
            {
                return 0;
            }

            if (SecurityRef == null)
            {
                return 0;
            }

            // For example, PrevQuantity 10 at PrevAveragePrice 100 and a sale of 4 at 105 gives a
            // price difference of 5 and a closed amount of 4. With PointValue and LotSize 1, the
            // result is 20.
            var positionPrice = GetFilledPrice() - PrevAveragePrice;

            var lesserQuantityDelta = -quantity;

            // The closed amount is capped at the previous position and takes its sign. For
            // example, PrevQuantity -3 with quantity 5 gives -5, then -3.
            if (Math.Abs(PrevQuantity) < Math.Abs(lesserQuantityDelta))
            {
                lesserQuantityDelta = PrevQuantity;
            }

            return lesserQuantityDelta * positionPrice * SecurityRef.PointValue * SecurityRef.LotSize;
        }

        /// <summary>
        /// Gets realized PNL in settlement currency (USD,EUR, etc.).
        /// </summary>
        /// <returns>Realized PNL.</returns>
        public virtual double GetRealized()
        {
            if (SecurityRef == null)
            {
                return 0;
            }

            // Forwards and both future kinds take the asset-currency result and convert it at the
            // fill exchange rate alone.
            if (SecurityRef is UnderlyingForward)
            {
                return this.GetRealized_AssetCurrency() * FilledExchangeRate;
            }

            if (SecurityRef is UnderlyingFuture)
            {
                return this.GetRealized_AssetCurrency() * FilledExchangeRate;
            }

            if (SecurityRef is UnderlyingFutureFendetix)
                return this.GetRealized_AssetCurrency() * FilledExchangeRate;

            // Other securities repeat the same zero and sign checks inline, because they need the
            // prices rather than the price difference.
            double filledQuantity = this.GetFilledQuantity();

            if (Math.Abs(filledQuantity) < double.Epsilon)
            {
                filledQuantity = this.ReferencePrice;
            }

            if (Math.Abs(filledQuantity) < double.Epsilon)
            {
                return 0;
            }

            if (Math.Abs(PrevQuantity) < double.Epsilon)
            {
                return 0;
            }

            if (filledQuantity > 0 && PrevQuantity > 0)
            {
                return 0;
            }

            if (filledQuantity < 0 && PrevQuantity < 0)
            {
                return 0;
            }

            double filledPrice = GetFilledPrice();

            double lesserPositionQuantity = -filledQuantity;

            if (Math.Abs(PrevQuantity) < Math.Abs(lesserPositionQuantity))
            {
                lesserPositionQuantity = PrevQuantity;
            }

            // The cost side uses PrevMeanExchangeRate and the proceeds side uses
            // FilledExchangeRate, so currency movement between entry and exit enters the result.
            // For example, 4 closed at 105 with rate 1.1 against 100 at rate 1.0 gives 462 - 400 =
            // 62.
            double prevAveragePriceWCosts = lesserPositionQuantity * this.PrevAveragePrice * this.SecurityRef.PointValue * this.SecurityRef.LotSize * this.PrevMeanExchangeRate;

            return lesserPositionQuantity * filledPrice * SecurityRef.PointValue * SecurityRef.LotSize * this.FilledExchangeRate - prevAveragePriceWCosts;
        }

        /// <summary>
        /// Gets realized PNL split into its parts.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void GetRealizedParts(ref double totalRealized_AssetCurrency, ref double deltaRealized, ref double gammaRealized, ref double thetaRealized, ref double vegaRealized, ref double rhoRealized, ref double bondRateoRealized)
        {
            // ReferenceAmount, not the filled quantity, is handed to INT_GetRealizedParts together
            // with all seven ref accumulators.
            var t = this.ReferenceAmount;

            INT_GetRealizedParts(t, ref totalRealized_AssetCurrency, ref deltaRealized, ref gammaRealized, ref thetaRealized, ref vegaRealized, ref rhoRealized, ref bondRateoRealized);
        }
    }
}
