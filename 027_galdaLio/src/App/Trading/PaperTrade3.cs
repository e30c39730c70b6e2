/*
 * Models a paper-traded option order and stores an underlying fill value for it in realizedHolder,
 * alongside the option fill price kept in LimitOffset. PlacePaperTrading chooses a fill price (the
 * executed price, the current or tick-raised fill price, or the theoretical quote) and sets the
 * status through SetOrderStatus. It then offsets the fill against earlier open trades of the same
 * security, oldest first, and recalculates the security's trade list. SetFilledPrice writes
 * LimitOffset and the underlying fill value together. GetUnderlyingFillValue reads that value
 * back, and Amount_SecurityCurrency and the realized profit methods build on these prices.
 * INT_GetRealizedParts reprices copies of the option calculator, each with one input changed, to
 * split realized profit into underlying, time, volatility and rate parts. Serialize and
 * Deserialize must write and read the same fields in the same order.
 */
namespace App.Trading
{
    using calneVo;
    using zalneBex;
    using elbeRen;
    using galdaLio;
    using beeTheoreticals;
    using DataFeed;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// Represents a paper trade on an option whose fill value is kept relative to the underlying price.
    /// </summary>
    internal sealed class PaperTrade3 : Trade
    {
        /// <summary>
        /// Serialize writes this marker first, and Deserialize returns null when the first header
        /// int differs, so changing it makes streams written earlier unreadable.
        /// </summary>
        private const int SerializationMarker = 498853391;

        /// <summary>
        /// Order statuses are given names so the switches read by meaning: Executed, Filled and
        /// PartiallyFilled count as carrying a fill, Cancelled as zero, and Submitted as still
        /// pending.
        /// </summary>
        private const DataFeed.OrderStatus ExecutedStatus = (DataFeed.OrderStatus)2;
        private const DataFeed.OrderStatus FilledStatus = (DataFeed.OrderStatus)3;
        private const DataFeed.OrderStatus SubmittedStatus = (DataFeed.OrderStatus)4;
        private const DataFeed.OrderStatus CancelledStatus = (DataFeed.OrderStatus)5;
        private const DataFeed.OrderStatus PartiallyFilledStatus = (DataFeed.OrderStatus)7;

        /// <summary>
        /// UnderlyingMarketLimit is the limit kind passed to the underlying's GetLimitPrice as the
        /// last fallback for the underlying price in the realized calculations; ExecutedPriceLimit
        /// marks trades that take ExecutedPrice as their fill without further adjustment.
        /// </summary>
        private const TradeLimitPrice UnderlyingMarketLimit = (TradeLimitPrice)3;
        private const TradeLimitPrice ExecutedPriceLimit = (TradeLimitPrice)8;

        /// <summary>
        /// Set by Dispose(bool) the first time it runs.
        /// </summary>
        bool disposed;

        /// <summary>
        /// Only its Ⴃ field is used here, as the stored underlying fill value; a value at or below
        /// double.Epsilon is treated as nothing stored, and the field is serialized after the base
        /// trade fields.
        /// </summary>
        private OptionBinomialAmericanPut.ag realizedHolder = new OptionBinomialAmericanPut.ag();

        /// <summary>
        /// Gets the fill value relative to the underlying, or the underlying's last price times the filled price if none is stored
        /// </summary>
        public double GetUnderlyingFillValue()
        {
            // The stored value wins only when it is above double.Epsilon; zero or negative values
            // fall through to the computed fallback. Example: nothing stored, underlying Last 100
            // and filled price 2.5 give 250.
            if (realizedHolder.Ⴃ > double.Epsilon)
            {
                return realizedHolder.Ⴃ;
            }

            var option = SecurityRef as Option;

            // Without an option, or with an option that has no underlying, the result is 0 rather
            // than an exception.
            if (option == null || option.Underlying == null)
            {
                return 0d;
            }

            return option.Underlying.Last * GetFilledPrice();
        }

        /// <summary>
        /// Sets the fill value relative to the underlying
        /// </summary>
        public void SetUnderlyingFillValue(double value)
        {
            // The value is stored without checks; storing 0 makes the getter fall back to the
            // computed value again.
            realizedHolder.Ⴃ = value;
        }

        /// <summary>
        /// Gets the amount of the trade in security currency units
        /// </summary>
        public override double Amount_SecurityCurrency
        {
            get
            {
                // A trade with no security has no amount.
                if (SecurityRef == null)
                {
                    return 0d;
                }

                double quantity = GetQuantity();

                // The sign is flipped, so a positive quantity gives a negative amount. Example:
                // quantity 2, fill value 250, PointValue 1 and LotSize 100 give -50000.
                return -1d * quantity * GetUnderlyingFillValue() * SecurityRef.PointValue * SecurityRef.LotSize;
            }
        }

        /// <summary>
        /// Replaces the filled quantity entries of the property maps
        /// </summary>
        internal override void InitializePropertyMaps()
        {
            // The base populates all three maps first; the FilledQuantity entries are then removed
            // and re-added so display, raw value and CSV export all read FilledQuantityPosition
            // directly.
            base.InitializePropertyMaps();

            FormattedPropertiesMap.Remove(Trade.Properties.FilledQuantity);
            PropertiesMap.Remove(Trade.Properties.FilledQuantity);
            CSVPropertiesMap.Remove(Trade.Properties.FilledQuantity);

            FormattedPropertiesMap.Add(Trade.Properties.FilledQuantity, new Func<string>(FormatFilledQuantity));
            PropertiesMap.Add(Trade.Properties.FilledQuantity, new Func<object>(GetFilledQuantityValue));
            CSVPropertiesMap.Add(Trade.Properties.FilledQuantity, new Func<string>(FormatFilledQuantityCsv));
        }

        /// <summary>
        /// Constructs a default instance
        /// </summary>
        internal PaperTrade3(
            galdaLio.Security security,
            double quantity,
            TradeLimitPrice limitPriceType,
            double limitValue = 0,
            OrderSource orderSource = OrderSource.MANUAL) :
            base(security, quantity, limitPriceType, limitValue, orderSource)
        {
        }

        /// <summary>
        /// Constructs a copy instance from a provided instance
        /// </summary>
        internal PaperTrade3(Trade t) :
            base(t)
        {
            // The value is copied only from another PaperTrade3, and it is copied through the
            // getter, so a source with nothing stored hands the copy its computed fallback as a
            // fixed stored value.
            var paperTrade = t as PaperTrade3;

            if (paperTrade != null)
            {
                this.SetUnderlyingFillValue(paperTrade.GetUnderlyingFillValue());
            }
        }

        /// <summary>
        /// Constructs an initial new instance
        /// </summary>
        private PaperTrade3()
        {
        }

        /// <summary>
        /// Creates a copy of a provided instance
        /// </summary>
        public override Trade CreateCopy() =>
            new PaperTrade3(this);

        /// <summary>
        /// Releases the instance
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The flag is only raised here; the base Dispose is called on every call, including
            // repeated ones.
            if (!this.disposed)
            {
                this.disposed = true;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Releases the instance
        /// </summary>
        public void Close()
        {
            // Close is the same as Dispose(true).
            this.Dispose(true);
        }

        /// <summary>
        /// Gets the quantity of the trade depending on its order status
        /// </summary>
        public override double GetQuantity()
        {
            // Filled-type statuses report FilledQuantityPosition, Cancelled reports 0, and every
            // other status, Submitted included, reports ReferencePrice.
            switch (StatusCode)
            {
                case ExecutedStatus:
                case FilledStatus:
                case PartiallyFilledStatus:
                    return FilledQuantityPosition;

                case CancelledStatus:
                    return 0d;

                default:
                    return ReferencePrice;
            }
        }

        /// <summary>
        /// Gets the filled quantity of the trade depending on its order status
        /// </summary>
        public override double GetFilledQuantity()
        {
            switch (StatusCode)
            {
                case ExecutedStatus:
                case FilledStatus:
                case PartiallyFilledStatus:
                    double filledQuantity = FilledQuantityPosition;

                    // For filled-type statuses, FilledQuantityPosition is returned when its
                    // TransformValue is above double.Epsilon and ReferencePrice otherwise; all
                    // other statuses report no filled quantity.
                    if (PersistentTradeList.TransformValue(filledQuantity, 612, 'ȩ') > double.Epsilon)
                    {
                        return filledQuantity;
                    }

                    return ReferencePrice;

                default:
                    return 0d;
            }
        }

        /// <summary>
        /// Places a paper trade: fills it, nets it against earlier trades of the security and notifies the strategy
        /// </summary>
        public override bool PlacePaperTrading()
        {
            // Nothing is placed when the TransformValue of ReferencePrice is below double.Epsilon,
            // when the security is not an Option, or when the check on the underlying net price
            // fails; each of these returns false with no state changed.
            if (PersistentTradeList.TransformValue(ReferencePrice, 11, 'F') < double.Epsilon)
            {
                return false;
            }

            var option = SecurityRef as Option;

            if (option == null)
            {
                return false;
            }

            double underlyingPrice = option.UnderlyingNetPrice;

            if (!FXOptionFendetixBlackScholesPutCrypto.Ⴄ(underlyingPrice, 112, 86))
            {
                return false;
            }

            // A trade limited to the executed price fills at ExecutedPrice with an underlying
            // value of ExecutedPrice times the underlying price, and with no commission. Example:
            // executed 1.2 and underlying 50 pass 1.2 and 60.
            if (LimitPrice == ExecutedPriceLimit)
            {
                SetFilledPrice(ExecutedPrice, ExecutedPrice * underlyingPrice);
                Commission = 0d;

                if (SecurityRef != null && SecurityRef.Strategy != null && SecurityRef.Strategy.MonetaryExchangeInfo != null)
                {
                    // RawPrice records the strategy's exchange rate at the moment of the fill.
                    RawPrice = SecurityRef.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
                }
            }
            else
            {
                // Other trades start from the current filled price; settlement orders keep that
                // price as it is and take no exchange rate.
                double price = GetFilledPrice();

                if (SourceKind != OrderSource.SETTLEMENT)
                {
                    // A nonzero fill below one tick is raised to MinTick.
                    if (SecurityRef != null && price > double.Epsilon && price < SecurityRef.MinTick)
                    {
                        // Example: MinTick 0.05 and a fill of 0.02 become 0.05, while a fill of
                        // exactly 0 stays 0 and goes on to the theoretical-quote fallback.
                        price = SecurityRef.MinTick;
                    }

                    SetFilledPrice(price, price * underlyingPrice);

                    // SetFilledPrice has just written LimitOffset, so a value below double.Epsilon
                    // here means there is no usable price; the theoretical quote is tried next,
                    // and if that also leaves it below epsilon the trade is cancelled and returns
                    // false instead of filling at zero.
                    if (LimitOffset < double.Epsilon)
                    {
                        SetFilledPrice(
                            UnderlyingCurrencyCross.Ⴅ(option.TheoreticalQuote, 'ŝ', 279),
                            UnderlyingCurrencyCross.Ⴅ(option.TheoreticalQuote, '̠', 874) * underlyingPrice);

                        if (LimitOffset < double.Epsilon)
                        {
                            SetOrderStatus(CancelledStatus, true);

                            return false;
                        }
                    }

                    if (SecurityRef != null && SecurityRef.Strategy != null && SecurityRef.Strategy.MonetaryExchangeInfo != null)
                    {
                        RawPrice = SecurityRef.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
                    }
                }
            }

            // ReferenceAmount takes the requested amount before the status change, and the netting
            // below works from it.
            ReferenceAmount = ReferencePrice;
            CompletionReason2 = OrderCompletionReason.PAPER_TRADING;
            // With add set to true this already recalculates the trade list and notifies the
            // strategy once; the trade list is recalculated again after netting.
            SetOrderStatus(FilledStatus, true);

            if (PersistentTradeList.TransformValue(ReferenceAmount, 448, 'ƍ') > double.Epsilon)
            {
                // remaining starts at the full amount and shrinks as earlier trades are matched;
                // closed trades are collected and removed only after the walk, so the set being
                // walked stays fixed.
                double remaining = ReferenceAmount;
                var closedTrades = new List<Trade>();

                // Trades are visited in the order they were opened, and only those with
                // CompletionReason 0 take part.
                foreach (var trade in SecurityRef.Trades.Trades.OrderBy(t => t.OpenedAt))
                {
                    if (trade.CompletionReason == 0)
                    {
                        // When both amounts are positive, both are reduced by the matched value.
                        if (trade.ReferencePrice > 0d && remaining > 0d)
                        {
                            double matched = galdaLio.Portfolio.PortfolioViewHistoryDataSettings.Ⴃ(trade.ReferencePrice, remaining, 505, 'ƶ');
                            trade.ReferencePrice -= matched;
                            remaining -= matched;
                        }
                        else if (trade.ReferencePrice < 0d && remaining < 0d)
                        {
                            // When both amounts are negative, the match is computed on negated
                            // values and negated back, so both amounts move toward zero and keep
                            // their sign.
                            double matched = -galdaLio.Portfolio.PortfolioViewHistoryDataSettings.Ⴃ(-trade.ReferencePrice, -remaining, 31, 'P');
                            trade.ReferencePrice -= matched;
                            remaining -= matched;
                        }

                        // A trade whose TransformValue falls below double.Epsilon is treated as
                        // fully used and queued for removal.
                        if (PersistentTradeList.TransformValue(trade.ReferencePrice, 814, 'ͣ') < double.Epsilon)
                        {
                            closedTrades.Add(trade);
                        }
                    }

                    // The walk stops as soon as the remainder is used up, and this check runs for
                    // every trade visited, open or not.
                    if (PersistentTradeList.TransformValue(remaining, 849, '̜') < double.Epsilon)
                    {
                        break;
                    }
                }

                foreach (var trade in closedTrades)
                {
                    SecurityRef.Trades.RemoveTrade(trade, true);
                }
            }

            // After netting, the trade list is recalculated once more and the strategy context is
            // flagged as changed, so views see the trades that are left.
            ႳႥ(GetFilledQuantity());
            SecurityRef.Trades.ReCalculate();
            base.ႭႷ();

            if (Strategy is StrategyContext strategyContext)
            {
                strategyContext.Changed = true;
            }

            return true;
        }

        /// <summary>
        /// Sets the fill (execution) price and the fill value relative to the underlying
        /// </summary>
        public override void SetFilledPrice(double px_limit, double? px_limit_settlement = null)
        {
            // LimitOffset is where the fill price lives; PlacePaperTrading and
            // GetFilledPriceDisplay both read it back.
            LimitOffset = px_limit;

            // When a second value is given, it passes through GammaScalping.Ⴄ and is stored.
            // Otherwise the value is derived as px_limit divided by the option's underlying net
            // price, provided that price passes its check. Example: px_limit 3 and underlying 60
            // give 0.05 before rounding through GammaScalping.Ⴄ.
            if (px_limit_settlement.HasValue)
            {
                this.SetUnderlyingFillValue(galdaLio.Resources.GammaScalping.Ⴄ(px_limit_settlement.Value, 2, 'ϫ', '΄'));
            }
            else
            {
                var option = SecurityRef as Option;

                if (option != null)
                {
                    double underlyingPrice = option.UnderlyingNetPrice;

                    if (FXOptionFendetixBlackScholesPutCrypto.Ⴄ(underlyingPrice, 148, 178))
                    {
                        double relativePrice = px_limit / underlyingPrice;

                        // Symbols that pass the FXOptionPutBarrier.Ⴃ check have the derived value
                        // adjusted through Strategy.Ⴈ before it is stored.
                        if (FXOptionPutBarrier.Ⴃ<SymbolSelection, SymbolSelection>(option.Symbol, null, '\u009D', 209))
                        {
                            relativePrice = galdaLio.Resources.Strategy.Ⴈ(option.Symbol, relativePrice, 273, 292);
                        }

                        // When there is no option or the underlying price fails its check, the
                        // stored value is left as it was.
                        this.SetUnderlyingFillValue(galdaLio.Resources.GammaScalping.Ⴄ(relativePrice, 2, 'Η', 'ϸ'));
                    }
                }
            }

            // Every call ends with base notification and flags the strategy context as changed, so
            // each call within PlacePaperTrading notifies again.
            ႳႥ(0d);
            base.ႭႷ();

            if (Strategy is StrategyContext strategyContext)
            {
                strategyContext.Changed = true;
            }
        }

        /// <summary>
        /// Get a current or historic price used for display
        /// </summary>
        public override double GetFilledPriceDisplay()
        {
            // The display price is chosen in this order: LimitOffset for executed-price trades,
            // even when zero; then any positive LimitOffset; then 0 for any status other than
            // Submitted; then a limit price from the security.
            if (LimitPrice == ExecutedPriceLimit)
            {
                return LimitOffset;
            }

            if (LimitOffset > 0d)
            {
                return LimitOffset;
            }

            if (StatusCode == CancelledStatus)
            {
                return 0d;
            }

            if (StatusCode != SubmittedStatus)
            {
                return 0d;
            }

            // Only these two option types can supply a limit price; any other security shows 0
            // while submitted.
            var callOption = SecurityRef as FXOptionFendetixBlackScholesCall;
            var putOption = SecurityRef as FXOptionFendetixBlackScholesPut;

            if (callOption == null && putOption == null)
            {
                return 0d;
            }

            double pxLimit = 0d;

            if (callOption != null)
            {
                pxLimit = callOption.GetLimitPrice(LimitPrice, ExecutedPrice, ReferencePrice);
            }
            else
            {
                pxLimit = putOption.GetLimitPrice(LimitPrice, ExecutedPrice, ReferencePrice);
            }

            // A nonpositive limit price falls back to the option's theoretical quote.
            if (pxLimit <= 0d)
            {
                var option = SecurityRef as Option;

                if (option != null)
                {
                    pxLimit = UnderlyingCurrencyCross.Ⴅ(option.TheoreticalQuote, 'ǌ', 390);
                }
            }

            return pxLimit;
        }

        /// <summary>
        /// Calculates the realized profit/loss of the quantity that closes the previous position
        /// </summary>
        public override double GetRealized()
        {
            if (SecurityRef == null)
            {
                return 0d;
            }

            // The quantity is the filled quantity, or ReferencePrice when that has nothing; with
            // neither, or with no previous position, the result is 0.
            double qty = GetFilledQuantity();

            if (PersistentTradeList.TransformValue(qty, 433, 'Ǽ') < double.Epsilon)
            {
                qty = ReferencePrice;

                if (PersistentTradeList.TransformValue(qty, 1, 'L') < double.Epsilon)
                {
                    return 0d;
                }
            }

            if (PersistentTradeList.TransformValue(PrevQuantity, 186, '÷') < double.Epsilon)
            {
                return 0d;
            }

            // Profit is realized only when this trade runs against the previous position; two
            // quantities of the same sign return 0.
            if (qty > 0d && PrevQuantity > 0d)
            {
                return 0d;
            }

            if (qty < 0d && PrevQuantity < 0d)
            {
                return 0d;
            }

            double currPrice = GetFilledPriceDisplay();
            // The closed quantity is the opposite of this trade's quantity, replaced by
            // PrevQuantity when the TransformValue of PrevQuantity is smaller.
            double closedQty = -qty;

            if (PersistentTradeList.TransformValue(PrevQuantity, 316, 'ű') < PersistentTradeList.TransformValue(closedQty, 190, 'ó'))
            {
                closedQty = PrevQuantity;
            }

            // Example: closedQty 3, PrevAveragePrice 2, current price 2.5, PointValue 1, LotSize
            // 100 and both exchange rates 1 give prevAmount 600 and amount 750; with an underlying
            // of 40 on both sides the result is 750×40 − 600×40 = 6000.
            double prevAmount = closedQty * PrevAveragePrice * SecurityRef.PointValue * SecurityRef.LotSize * PrevMeanExchangeRate;
            double amount = closedQty * currPrice * SecurityRef.PointValue * SecurityRef.LotSize * FilledExchangeRate;

            // The underlying price falls back from the net price to the raw price, and then to the
            // underlying's market limit price for the closed quantity.
            double underlyingPrice = UnderlyingNetPrice;

            if (!FXOptionFendetixBlackScholesPutCrypto.Ⴄ(underlyingPrice, 382, 344))
            {
                underlyingPrice = UnderlyingRawPrice;
            }

            if (!FXOptionFendetixBlackScholesPutCrypto.Ⴄ(underlyingPrice, 776, 814))
            {
                var option = SecurityRef as Option;

                if (option != null && option.Underlying != null)
                {
                    underlyingPrice = option.Underlying.GetLimitPrice(UnderlyingMarketLimit, 0d, closedQty);
                }
            }

            // The earlier amount is scaled by PrevMeanUnderlying when that is a valid price and by
            // the current underlying price otherwise; the current amount is always scaled by the
            // current price.
            prevAmount = PrevMeanUnderlying.IsValidPrice() ? prevAmount * PrevMeanUnderlying : prevAmount * underlyingPrice;

            return amount * underlyingPrice - prevAmount;
        }

        /// <summary>
        /// Sets the order status and updates fill values, trades and strategy depending on the new order status
        /// </summary>
        public override void SetOrderStatus(DataFeed.OrderStatus status, bool add = true)
        {
            // The status is stored before the switch, so statuses outside both groups, Executed
            // among them, are recorded with no other effect.
            StatusCode = status;

            switch (status)
            {
                case FilledStatus:
                case PartiallyFilledStatus:
                    {
                        // Without a security the new status is kept but nothing else is updated.
                        if (SecurityRef == null)
                        {
                            return;
                        }

                        ClosedAt = galdaLio.Resources.PortfolioData.Ⴈ('Ϩ', 1023);

                        var opt = SecurityRef as Option;

                        if (opt != null)
                        {
                            // The underlying prices and option Greeks at fill time are saved into
                            // a new quotation; INT_GetRealizedParts later reads volatility and the
                            // risk-free rate back from Quotation.
                            UnderlyingNetPrice = opt.UnderlyingNetPrice;
                            UnderlyingRawPrice = opt.UnderlyingRawPrice;

                            var quotation = new TheoreticalQuotation();
                            PayoffChartData.Ⴅ(quotation, opt.Volatility, 169, '\u0085');
                            OptionFiniteDiffEuropeanCall.Ⴓ(quotation, opt.Delta, 'ƿ', 'Ơ');
                            PayoffChartData.Ⴅ(quotation, opt.Gamma, 454, 'ǭ');
                            DailyRealizedTrade.ApplyThetaValue(quotation, opt.Theta, 543, 634);
                            // SetVega, defined below, assigns Vega on the quotation.
                            SetVega(quotation, opt.Vega, 'Ƣ', 490);
                            OnGammaScalpingSuggestedTradeEventArgs.Ⴃ(quotation, opt.Rho, 932, '϶');
                            ItemSnapshot.Ⴅ(quotation, opt.TimeValue, 'ś', 'Ŝ');
                            Quotation = quotation;
                        }

                        var callQ = SecurityRef as FXOptionFendetixBlackScholesCall;
                        var putQ = SecurityRef as FXOptionFendetixBlackScholesPut;

                        // Bid and ask at fill are taken only from the two FX option types; any
                        // other security keeps its earlier values.
                        if (callQ != null)
                        {
                            FilledBid = callQ.NonUSDBid;
                            FilledAsk = callQ.NonUSDAsk;
                        }
                        else if (putQ != null)
                        {
                            FilledBid = putQ.NonUSDBid;
                            FilledAsk = putQ.NonUSDAsk;
                        }

                        ႳႥ(GetFilledQuantity());

                        // The trade list is recalculated only when add is true, and when add is
                        // false the method returns before base notification and the strategy
                        // context flag.
                        if (add && SecurityRef.Trades != null)
                        {
                            SecurityRef.Trades.ReCalculate();
                        }

                        Strategy?.ႼႰ();

                        if (!add)
                        {
                            return;
                        }

                        base.ႭႷ();

                        if (Strategy is StrategyContext filledStrategy)
                        {
                            filledStrategy.Changed = true;
                        }

                        return;
                    }

                case SubmittedStatus:
                case CancelledStatus:
                    {
                        // Going back to Submitted or Cancelled clears the fill price, amount and
                        // FilledPrice, so GetFilledPriceDisplay moves on to its later branches;
                        // the stored underlying fill value in realizedHolder is not cleared.
                        LimitOffset = 0d;
                        ReferenceAmount = 0d;
                        FilledPrice = null;

                        if (!add)
                        {
                            return;
                        }

                        if (SecurityRef != null && SecurityRef.Trades != null)
                        {
                            SecurityRef.Trades.ReCalculate();
                        }

                        base.ႭႷ();

                        if (Strategy is StrategyContext resetStrategy)
                        {
                            resetStrategy.Changed = true;
                        }

                        return;
                    }
            }
        }

        /// <summary>
        /// Calculates the realized profit/loss and splits it into underlying, time, volatility and interest rate parts
        /// </summary>
        protected override void INT_GetRealizedParts(
            double ExpectedQuantity,
            ref double realized,
            ref double underlyingPart,
            ref double unexplainedPart,
            ref double timePart,
            ref double volatilityPart,
            ref double ratePart,
            ref double otherPart)
        {
            // All outputs are zeroed first, so every early return below yields zeros.
            otherPart = 0d;
            ratePart = 0d;
            volatilityPart = 0d;
            timePart = 0d;
            unexplainedPart = 0d;
            underlyingPart = 0d;
            realized = 0d;

            // This reads the OrderStatus property, whereas the other methods here switch on
            // StatusCode.
            DataFeed.OrderStatus status = OrderStatus;

            if (status == SubmittedStatus || status == CancelledStatus)
            {
                return;
            }

            // ExpectedQuantity comes first, with RequestQuantity as the fallback when it has
            // nothing.
            double qty = ExpectedQuantity;

            if (PersistentTradeList.TransformValue(qty, 446, 'ǳ') < double.Epsilon)
            {
                qty = RequestQuantity;

                if (PersistentTradeList.TransformValue(qty, 599, 'Ț') < double.Epsilon)
                {
                    return;
                }
            }

            if (PersistentTradeList.TransformValue(PrevQuantity, 487, 'ƪ') < double.Epsilon)
            {
                return;
            }

            // As in GetRealized, parts are computed only when this trade runs against the previous
            // position.
            if (qty > 0d && PrevQuantity > 0d)
            {
                return;
            }

            if (qty < 0d && PrevQuantity < 0d)
            {
                return;
            }

            if (SecurityRef == null)
            {
                return;
            }

            // The closed quantity follows the same rule as GetRealized: the opposite of the
            // quantity, replaced by PrevQuantity when its TransformValue is smaller.
            double closedQty = -qty;

            if (PersistentTradeList.TransformValue(PrevQuantity, 458, 'Ƈ') < PersistentTradeList.TransformValue(closedQty, 315, 'Ŷ'))
            {
                closedQty = PrevQuantity;
            }

            var opt = SecurityRef as Option;

            if (opt == null)
            {
                return;
            }

            double underlyingPrice = UnderlyingNetPrice;
            double volatility = 0d;
            double riskFreeRate = 0d;

            // Volatility and rate are taken from the fill-time quotation, and each falls back to
            // the option's current value when its TransformValue is below double.Epsilon.
            if (Quotation != null)
            {
                underlyingPrice = UnderlyingNetPrice;
                volatility = FXOptionEuropeanCallBarrierUpIn.Ⴅ(Quotation, 608, 607);
                riskFreeRate = UnderlyingCurrencyCross.Ⴅ(Quotation, 'ŷ', 315);
            }

            if (PersistentTradeList.TransformValue(volatility, 531, 'ɞ') < double.Epsilon)
            {
                volatility = opt.Volatility;
            }

            if (PersistentTradeList.TransformValue(riskFreeRate, 772, '͉') < double.Epsilon)
            {
                riskFreeRate = opt.RiskFreeRate;
            }

            // scale turns a per-unit option value change into money for the closed quantity,
            // before any exchange rate.
            double scale = closedQty * SecurityRef.PointValue * SecurityRef.LotSize;
            double currPrice = GetFilledPriceDisplay();

            if (PersistentTradeList.TransformValue(PrevQuantity, 97, ',') < PersistentTradeList.TransformValue(closedQty, 910, 'σ'))
            {
                closedQty = PrevQuantity;
            }

            double prevAmount = closedQty * PrevAveragePrice * SecurityRef.PointValue * SecurityRef.LotSize * PrevMeanExchangeRate;
            double amount = closedQty * currPrice * SecurityRef.PointValue * SecurityRef.LotSize * FilledExchangeRate;

            double currentUnderlying = UnderlyingNetPrice;

            if (!FXOptionFendetixBlackScholesPutCrypto.Ⴄ(currentUnderlying, 466, 500))
            {
                currentUnderlying = UnderlyingRawPrice;
            }

            if (!FXOptionFendetixBlackScholesPutCrypto.Ⴄ(currentUnderlying, 940, 906) && opt.Underlying != null)
            {
                currentUnderlying = opt.Underlying.GetLimitPrice(UnderlyingMarketLimit, 0d, closedQty);
            }

            // Realized profit follows the GetRealized formula, but PrevMeanUnderlying is tested
            // with the same check used on underlying prices, not with IsValidPrice.
            prevAmount = FXOptionFendetixBlackScholesPutCrypto.Ⴄ(PrevMeanUnderlying, 226, 196) ? prevAmount * PrevMeanUnderlying : prevAmount * currentUnderlying;
            amount *= currentUnderlying;
            realized = amount - prevAmount;

            // The base calculator is a copy set to the previous mean state: fill date, risk-free
            // rate, underlying price and implied volatility. The setters are bracketed by
            // FXOptionTouchPut.Ⴗ with false and then true, and they must stay inside that pair.
            OptionCalc calcOption = opt.GetCalcObjectCopy();

            try
            {
                FXOptionTouchPut.Ⴗ(calcOption, false, 'å', 'ð');
                galdaLio.Resources.SecurityTooltip_it.SetAnalysisDate(calcOption, PrevMeanFilledDateTime, 'Ĉ', 259);
                GammaScalping.ႰႨ(calcOption, PrevMeanRiskFreeRate, 83, 112);
                OptionFutureBinomialCall.Ⴈ(calcOption, PrevMeanUnderlying, '\u0092', 163);
                FXOptionTouchPut.Ⴅ(calcOption, PrevMeanImpliedVolatility, 469, 457);
                FXOptionTouchPut.Ⴗ(calcOption, true, 'ϓ', 'φ');

                // Each of the four clones moves one input to its fill-time value: 0 the
                // underlying, 1 the analysis date, 2 the volatility, 3 the rate. Each parallel
                // iteration writes only its own array slot.
                var calcOptions = new OptionCalc[4];

                Parallel.For(0,
                             4,
                             i =>
                             {
                                 calcOptions[i] = FXOptionCallBarrier.Ⴍ(calcOption, 'ʢ', 763);

                                 switch (i)
                                 {
                                     case 0:
                                         OptionFutureBinomialCall.Ⴈ(calcOptions[i], underlyingPrice, 'ʲ', 643);
                                         break;
                                     case 1:
                                         galdaLio.Resources.SecurityTooltip_it.SetAnalysisDate(calcOptions[i], FilledDateTime, 'o', 100);
                                         break;
                                     case 2:
                                         FXOptionTouchPut.Ⴅ(calcOptions[i], volatility, 535, 523);
                                         break;
                                     case 3:
                                         calcOptions[i].RiskFreeRate = riskFreeRate;
                                         break;
                                 }
                             });

                // Each part is the clone's value minus the base value, times scale; the paired
                // fields hold the same difference with the exchange rates of each side applied.
                underlyingPart = (ItemSnapshot.Ⴓ(calcOptions[0], '̻', ';') - ItemSnapshot.Ⴓ(calcOption, 'ȸ', 'ɽ')) * scale;
                double prevUnderlyingValue = ItemSnapshot.Ⴓ(calcOption, 'Ͳ', '̷') * scale * PrevMeanExchangeRate;
                double underlyingValue = ItemSnapshot.Ⴓ(calcOptions[0], 'ư', 'ǵ') * scale * FilledExchangeRate;
                adl = underlyingValue - prevUnderlyingValue;

                timePart = (ItemSnapshot.Ⴓ(calcOptions[1], 'ƃ', 'ǆ') - ItemSnapshot.Ⴓ(calcOption, 'ɹ', 'ȼ')) * scale;
                double prevTimeValue = ItemSnapshot.Ⴓ(calcOption, '˰', 'ʵ') * scale * PrevMeanExchangeRate;
                double timeValue = ItemSnapshot.Ⴓ(calcOptions[1], '̜', '͙') * scale * FilledExchangeRate;
                ႰႭ = timeValue - prevTimeValue;

                volatilityPart = (ItemSnapshot.Ⴓ(calcOptions[2], '˹', 'ʼ') - ItemSnapshot.Ⴓ(calcOption, 'ȱ', 'ɴ')) * scale;
                double prevVolatilityValue = ItemSnapshot.Ⴓ(calcOption, 'ʭ', '˨') * scale * PrevMeanExchangeRate;
                double volatilityValue = ItemSnapshot.Ⴓ(calcOptions[2], 'ó', '¶') * scale * FilledExchangeRate;
                ႰႠ = volatilityValue - prevVolatilityValue;

                ratePart = (ItemSnapshot.Ⴓ(calcOptions[3], 'ω', 'Ό') - ItemSnapshot.Ⴓ(calcOption, 'X', '\u001D')) * scale;
                double prevRateValue = ItemSnapshot.Ⴓ(calcOption, 'ț', 'ɞ') * scale * PrevMeanExchangeRate;
                double rateValue = ItemSnapshot.Ⴓ(calcOptions[3], '\u0006', 'C') * scale * FilledExchangeRate;
                LocalEstimate = rateValue - prevRateValue;

                // Whatever the four one-input moves do not account for is left as a residual on
                // each side.
                unexplainedPart = realized - underlyingPart - timePart - volatilityPart - ratePart;
                LocalCache = realized - adl - ႰႭ - ႰႠ - LocalEstimate;

                // Each clone is released and its slot cleared, and the base copy is disposed in
                // the finally block even when pricing throws.
                for (int i = 0; i < calcOptions.Length; ++i)
                {
                    OptionCalc p_opt = calcOptions[i];

                    if (p_opt != null)
                    {
                        OptionFutureBlackScholesPut.Ⴗ(p_opt, '˫', 'ˑ');
                    }

                    calcOptions[i] = null;
                }
            }
            finally
            {
                if (calcOption != null)
                {
                    ((IDisposable)calcOption).Dispose();
                }
            }

            // The residual is shared among the four parts in proportion to each part's absolute
            // value over totalParts. Example: absolute values 30, 10, 5 and 5 over a total of 50
            // with a residual of 10 receive 6, 2, 1 and 1.
            double totalParts = PersistentTradeList.TransformValue(underlyingPart, 143, 'Â')
                + PersistentTradeList.TransformValue(timePart, 630, 'Ȼ')
                + PersistentTradeList.TransformValue(volatilityPart, 907, 'φ')
                + PersistentTradeList.TransformValue(ratePart, 685, 'ˠ');

            // When totalParts is not above double.Epsilon the parts stay as computed, and the
            // residual is still set to zero afterwards.
            if (totalParts > double.Epsilon)
            {
                underlyingPart = underlyingPart + unexplainedPart * (Math.Abs(underlyingPart) / totalParts);
                timePart = timePart + unexplainedPart * (Math.Abs(timePart) / totalParts);
                volatilityPart = volatilityPart + unexplainedPart * (Math.Abs(volatilityPart) / totalParts);
                ratePart = ratePart + unexplainedPart * (Math.Abs(ratePart) / totalParts);
            }

            unexplainedPart = 0d;
            adh = underlyingPart;
            ႤႨ = unexplainedPart;
            ႤႣ = timePart;
            ႤႤ = volatilityPart;
            ႤႰ = ratePart;

            // The exchange-rate-weighted fields get the same proportional share of their own
            // residual, here measured with Math.Abs.
            totalParts = Math.Abs(adl) + Math.Abs(ႰႭ) + Math.Abs(ႰႠ) + Math.Abs(LocalEstimate);

            if (totalParts > double.Epsilon)
            {
                adl += LocalCache * (Math.Abs(adl) / totalParts);
                ႰႭ += LocalCache * (Math.Abs(ႰႭ) / totalParts);
                ႰႠ += LocalCache * (Math.Abs(ႰႠ) / totalParts);
                LocalEstimate += LocalCache * (Math.Abs(LocalEstimate) / totalParts);
            }

            LocalCache = 0d;
        }

        /// <summary>
        /// Called on new order status as the target IDataFeed notifies all listeners
        /// </summary>
        public override void OnOrderStatusNotification(IDataFeed source, SingleRealMarketOrder no, Func<double, double> mapIOIsFromTrader = null, Func<double, double> mapAnswersFromTrader = null)
        {
            try
            {
                // A null order returns at once, and so does a failed correlation check; both skip
                // the base notification.
                if (no == null)
                {
                    return;
                }

                // When the FXOptionPut.Ⴓ check on CorrelationId fails and the
                // StrategyMonetaryExchangeInfo.Ⴄ check on the order passes, the notification is
                // handled by neither this class nor the base.
                if (!FXOptionPut.Ⴓ(CorrelationId, Guid.Empty, 'o', 103)
                    && StrategyMonetaryExchangeInfo.Ⴄ(PortfolioSimulationParameters.ႰႳ<RealMarketOrder>(no, 'ʶ', 'ʝ'), CorrelationId, 986, 917))
                {
                    return;
                }

                if (SecurityRef == null || SecurityRef.Trades == null)
                {
                    return;
                }

                DataFeed.OrderStatus status = galdaLio.Resources.SecurityTooltip.Ⴄ<RealMarketOrder>(no, 456, 460);

                // For filled-type statuses whose checked value is above double.Epsilon, the
                // order's FilledPrice is stored as the underlying fill value.
                if ((status == ExecutedStatus || status == FilledStatus || status == PartiallyFilledStatus)
                    && PersistentTradeList.TransformValue(galdaLio.Resources.GammaScalping.Ⴅ<RealMarketOrder>(no, 1003, 1005), 683, '˦') > double.Epsilon)
                {
                    this.SetUnderlyingFillValue(no.FilledPrice);
                }
            }
            catch (Exception exception)
            {
                // Exceptions are logged and then the base notification still runs.
                Logger.Iceberg.Error(exception);
            }

            base.OnOrderStatusNotification(source, no, mapIOIsFromTrader, mapAnswersFromTrader);
        }

        /// <summary>
        /// Stores the object to a stream
        /// </summary>
        internal override void Serialize(BinaryWriter writer)
        {
            // A null writer writes nothing. The fields are first buffered in a MemoryStream and
            // then handed to TradeList.ႠႭ together with the outer writer.
            if (writer == null)
            {
                return;
            }

            using (var ms = new MemoryStream())
            {
                using (var ms_writer = new BinaryWriter(ms))
                {
                    // The write order must match Deserialize: marker and base fields, then one
                    // value that is read back as a header int and discarded, then the stored
                    // underlying fill value.
                    WriteFields(ms_writer, SerializationMarker);
                    galdaLio.Resources.SecurityTooltip_it.WriteValue(ms_writer, 1, 'ą', 272);
                    UnderlyingForward.ႳႠ(ms_writer, realizedHolder.Ⴃ, 'ä', '²');

                    TradeList.ႠႭ(writer, ms, 71, '8');
                }
            }
        }

        /// <summary>
        /// Initializes an instance from a stream
        /// </summary>
        internal static PaperTrade3 Deserialize(MemoryStream ms)
        {
            if (ms == null)
            {
                return null;
            }

            // The stream is rewound before reading; disposing the BinaryReader also closes ms by
            // default.
            GenericComparer.Ⴓ<Stream>(ms, 0L, SeekOrigin.Begin, 654, 'ʡ');

            using (var reader = new BinaryReader(ms))
            {
                // A marker mismatch returns null instead of a partly read trade.
                if (PositionTradeList.ReadHeaderInt(reader, 'ȶ', 'ȹ') != SerializationMarker)
                {
                    return null;
                }

                int version = PositionTradeList.ReadHeaderInt(reader, 'ƀ', 'Ə');
                // The private parameterless constructor is used because Trade.ReadFields fills the
                // fields from the stream, given the version read from it.
                var new_trade_item = new PaperTrade3();

                Trade.ReadFields(reader, new_trade_item, version);

                PositionTradeList.ReadHeaderInt(reader, 'ś', 'Ŕ');
                // The value is written straight into the holder, so the getter's fallback applies
                // only when it is at or below double.Epsilon.
                new_trade_item.realizedHolder.Ⴃ = PutCallParity.Ⴀ(reader, 416, 428);

                return new_trade_item;
            }
        }

        /// <summary>
        /// Gets a string representing the filled quantity
        /// </summary>
        private string FormatFilledQuantity() =>
            FilledQuantityPosition.ToString(ChainViewSettings.Ⴅ(1243082598, null, 8, typeof(HedgeMode)), (IFormatProvider)galdaLio.Resources.TradeTooltip.ႠႣ(1018, 994));

        /// <summary>
        /// Gets the filled quantity
        /// </summary>
        private object GetFilledQuantityValue()
        {
            return FilledQuantityPosition;
        }

        /// <summary>
        /// Gets a string representing the filled quantity for CSV export
        /// </summary>
        private string FormatFilledQuantityCsv()
        {
            // The CSV form takes its format and provider from helpers other than the display
            // form's, so the two may render the same quantity differently.
            double FilledQuantity = FilledQuantityPosition;

            return FilledQuantity.ToString(ChainViewSettings.Ⴅ(1243082604, null, 2, typeof(PayoffChartTemplate)), (IFormatProvider)galdaLio.Resources.TradeTooltip.ႠႣ(539, 515));
        }

        /// <summary>
        /// The cast to string throws InvalidCastException when strategyName is a non-string
        /// reference, and passes null through.
        /// </summary>
        internal static void SetStrategyName<T0, T1>(T0 order, T1 strategyName, char d, int e) where T0 : RealMarketOrder where T1 : class
        {
            order.StrategyName = (string)(object)strategyName;
        }

        internal static void SetVega<T0>(T0 quotation, double vega, char d, int e) where T0 : TheoreticalQuotation
        {
            quotation.Vega = vega;
        }

        internal static bool IsTradingSession<T0>(T0 symbol, DateTime time, double d, bool e, short f, char k) where T0 : SymbolSelection
        {
            return symbol.IsInSession(time, d, e);
        }

        internal static bool HasUserPermission(UserPermissions permission, char b, short d)
        {
            return UserInfo.HasPermission(permission);
        }

        internal static bool CheckNeutralCulture<T0>(T0 culture, short b, char d) where T0 : CultureInfo
        {
            return culture.IsNeutralCulture;
        }

        internal sealed class RealizedBucket
        {
            internal int Index;
            internal double Cost;
            internal double Proceeds;

            internal RealizedBucket()
            {
            }
        }
    }
}
