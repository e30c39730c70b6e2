/*
 * Specializes Trade so that the setters and paper fills keep the filled position as filled
 * quantity divided by fill price, and realized profit uses an inverse-price formula. The quantity,
 * side and fill setters keep FilledQuantityInternal, FilledQuantityPositionInternal and the
 * position in step, and each ends with RecalculatePosition plus change notifications on the trade
 * and its strategy. Paper fills and broker status notifications both fill the trade first. They
 * then net the new amount against earlier trades of the same security in fill-time order, removing
 * those that reach zero, before the security's trade list is recalculated. Binary serialization
 * writes, and later checks, a fixed header tag followed by a version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using galdaLio;
using calneVo;
using elbeRen;

namespace Trading
{
    /// <summary>
    /// Sealed; the private parameterless constructor is reached only through Deserialize, which
    /// fills the fields from the stream.
    /// </summary>
    sealed class ExtendedTrade : Trade
    {
        /// <summary>
        /// Set on the first Dispose call; later calls skip the flag update but still reach
        /// base.Dispose.
        /// </summary>
        bool disposed = false;

        #region Trade_Members

        public override double Amount
        {
            get
            {
                // Converts the security-currency amount with ConvertAmount, so the
                // zero-conversion-price case flows through from Amount_SecurityCurrency.
                return ConvertAmount(Amount_SecurityCurrency);
            }
        }

        public override double Amount_SecurityCurrency
        {
            get
            {
                // A zero conversion price means no conversion, and the position is returned
                // unchanged without dividing; e.g. position 2 with conversion price 50 gives 0.04.
                if (ConversionPriceInternal != 0)
                    return FilledQuantityPosition / ConversionPriceInternal;
                return FilledQuantityPosition;
            }
        }

        public override double FilledQuantityPosition
        {
            get
            {
                // The recorded filled quantity wins when it is set; only when it is null does the
                // derived position stand in.
                double? filledQuantity = FilledQuantityInternal;
                return filledQuantity != null ? filledQuantity.Value : FilledQuantityPositionInternal;
            }
        }

        public override double FilledExchangeRate
        {
            get
            {
                // The rate is 1 unless the security's strategy exchanges through the underlying;
                // in that case the underlying net price captured at fill time serves as the rate.
                if (Security == null)
                    return 1;
                if (Security.Strategy != null && Security.Strategy.MonetaryExchangeInfo != null && Security.Strategy.MonetaryExchangeInfo.ExchangeMode == StrategyMonetaryExchangeMode.UNDERLYING)
                {
                    return UnderlyingNetPrice;
                }
                else
                    return 1;
            }

            // Assignments are ignored; the rate is always derived by the getter.
            set
            {
            }
        }

        #endregion

        #region member_functions

        internal override void RegisterProperties()
        {
            base.RegisterProperties();
            // Each FilledQuantity entry is removed from all three maps before the new callbacks
            // are added, so the Add calls replace the base registrations instead of colliding with
            // them; all three then report FilledQuantityPosition.
            FormattedPropertiesMap.Remove(Properties.FilledQuantity);
            PropertiesMap.Remove(Properties.FilledQuantity);
            CSVPropertiesMap.Remove(Properties.FilledQuantity);
            FormattedPropertiesMap.Add(Properties.FilledQuantity, FormatFilledQuantity);
            PropertiesMap.Add(Properties.FilledQuantity, GetFilledQuantityValue);
            CSVPropertiesMap.Add(Properties.FilledQuantity, FormatFilledQuantityCsv);
        }

        internal ExtendedTrade(Security security, double quantity, DataFeed.TradeLimitPrice limitPriceMode, double limitPrice = 0, OrderSource source = OrderSource.MANUAL)
    : base(security, quantity, limitPriceMode, limitPrice, source) { }

        internal ExtendedTrade(Security security, DataFeed.SingleRealMarketOrder _order)
            : base(security, _order) { }

        internal ExtendedTrade(Trade trade)
            : base(trade) { }

        private ExtendedTrade()
        {
        }

        public override Trade CreateCopy()
        {
            // The copy goes through the Trade copy constructor; its disposed flag starts false and
            // is not carried over.
            ExtendedTrade copy = new ExtendedTrade(this as Trade);

            return copy;
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
            }

            // base.Dispose runs on every call, not only the first.
            base.Dispose(disposing);
        }

        public void CloseTrade()
        {
            this.Dispose(true);
        }

        public override double GetQuantity()
        {
            // Example: an order for 10 that ended PARTIALLY_FILLED_CANCELLED reports its filled
            // position, a cancelled or rejected one reports 0, and a pending one still reports 10.
            switch (StatusInternal)
            {
                case DataFeed.OrderStatus.FILLED:
                case DataFeed.OrderStatus.PARTIALLY_FILLED_CANCELLED:
                    return FilledQuantityPosition;
                case DataFeed.OrderStatus.CANCELLED:
                case DataFeed.OrderStatus.REJECTED:
                    return 0;
                default:
                    return QuantityInternal;
            }
        }

        public override double GetFilledQuantity()
        {
            switch (StatusInternal)
            {
                case DataFeed.OrderStatus.PARTIALLY_FILLED:
                case DataFeed.OrderStatus.FILLED:
                case DataFeed.OrderStatus.PARTIALLY_FILLED_CANCELLED:
                    double filledQuantity = FilledQuantityPosition;
                    // A filled status with no recorded fill falls back to the ordered quantity
                    // rather than 0; MANUALLY_FILLED always uses the ordered quantity, and every
                    // other status yields 0.
                    return Math.Abs(filledQuantity) > double.Epsilon ? filledQuantity : QuantityInternal;
                case DataFeed.OrderStatus.MANUALLY_FILLED:
                    return QuantityInternal;
                default:
                    return 0;
            }
        }

        public override void SetQuantity(double quantity)
        {
            QuantityInternal = quantity;

            // Only a fully filled trade has its fill values rewritten along with the ordered
            // quantity; e.g. quantity 100 at fill price 25 gives position 4, and a price of 0
            // keeps the position at 100.
            if (StatusInternal == DataFeed.OrderStatus.FILLED)
            {
                FilledQuantityInternal = quantity;
                double price = GetFilledPrice();
                FilledQuantityPositionInternal = price != 0 ? quantity / price : quantity;
            }

            RecalculatePosition(0);

            // The side is assigned only once, from the first nonzero quantity: 1 for positive, 2
            // for negative. A trade that already has a side, or a zero quantity, returns here
            // without notifying the strategy.
            if (SideInternal != 0)
                return;
            if (Math.Abs(quantity) < double.Epsilon)
                return;

            SideInternal = quantity > 0 ? 1 : 2;
            NotifyChanged();

            StrategyContext strategy = Strategy;
            if (strategy != null)
                strategy.Changed = true;
        }

        public override void SetFilledQuantity(double quantity)
        {
            // Filled quantity can be set only on a trade that has finished filling; other statuses
            // leave it untouched.
            if (StatusInternal != DataFeed.OrderStatus.FILLED && StatusInternal != DataFeed.OrderStatus.PARTIALLY_FILLED_CANCELLED)
                return;

            FilledQuantityInternal = quantity;
            double price = GetFilledPrice();
            FilledQuantityPositionInternal = price != 0 ? quantity / price : quantity;
            RecalculatePosition(0);

            if (SideInternal != 0)
                return;
            // Zero is tested exactly here, unlike the epsilon test in SetQuantity.
            if (quantity == 0)
                return;

            SideInternal = quantity > 0 ? 1 : 2;
            NotifyChanged();

            StrategyContext strategy = Strategy;
            if (strategy != null)
                strategy.Changed = true;
        }

        public override void SetFilledPrice(double price, double? secondValue = null)
        {
            FilledPrice = price;
            // The position is rederived from GetFilledQuantity, so on an unfilled status it
            // becomes 0 whatever the price; e.g. filled 100 at price 20 gives position 5.
            double filledQuantity = GetFilledQuantity();
            FilledQuantityPositionInternal = price != 0 ? filledQuantity / price : filledQuantity;
            RecalculatePosition(0);
            NotifyChanged();

            StrategyContext strategy = Strategy;
            if (strategy != null)
                strategy.Changed = true;
        }

        public override double GetRealized_AssetCurrency()
        {
            double? filledQuantity = FilledQuantityInternal;
            // The raw filled quantity is used first and the ordered quantity when that is zero;
            // with neither, nothing is realized.
            double quantity = filledQuantity != null ? filledQuantity.Value : FilledQuantityPositionInternal;

            if (Math.Abs(quantity) < double.Epsilon)
            {
                quantity = QuantityInternal;
                if (Math.Abs(quantity) < double.Epsilon)
                    return 0;
            }

            // Profit is realized only when this fill meets an opposite-sign previous position that
            // has a known average price and the fill price is nonzero; each guard below returns 0
            // otherwise.
            if (Math.Abs(PrevQuantity) < double.Epsilon)
                return 0;
            if (PrevAveragePrice == 0)
                return 0;
            if (quantity > 0 && PrevQuantity > 0)
                return 0;
            if (quantity < 0 && PrevQuantity < 0)
                return 0;
            if (Security == null)
                return 0;

            double filledPrice = GetFilledPrice();
            if (filledPrice == 0)
                return 0;

            // The closed amount is the fill negated and capped at the previous position; e.g.
            // PrevQuantity 10 with quantity -15 gives 15, capped to 10, while quantity -4 gives 4.
            double closedQuantity = -quantity;
            if (Math.Abs(PrevQuantity) < Math.Abs(closedQuantity))
                closedQuantity = PrevQuantity;

            // Inverse-price profit: with PrevAveragePrice 100, fill price 125 and closed 4, the
            // result is (0.01 - 0.008) * 4 = 0.008 times PointValue and LotSize; for a short
            // previous position, the negative closed amount flips the sign so buying back lower is
            // a gain.
            return (1.0 / PrevAveragePrice - 1.0 / filledPrice) * closedQuantity * Security.PointValue * Security.LotSize;
        }

        public override double GetRealized()
        {
            if (Security == null)
                return 0;

            // Converts the asset-currency result with FilledExchangeRate, which is either 1 or the
            // underlying net price.
            return GetRealized_AssetCurrency() * FilledExchangeRate;
        }

        public override void GetRealizedParts(ref double realizedAssetCurrency, ref double totalAssetCurrency, ref double part1, ref double part2, ref double part3, ref double part4, ref double part5)
        {
            // Every breakdown part is zeroed, both in the ref parameters and in the trade's own
            // fields, so the whole realized amount is reported as one total with no breakdown.
            part5 = part4 = part3 = part2 = part1 = 0;
            AssetCurrencyPart3 = AssetCurrencyPart2 = AssetCurrencyPart1 = AssetCurrencyPart4 = 0;
            Part3 = Part2 = Part1 = Part4 = 0;
            realizedAssetCurrency = totalAssetCurrency = RealizedAssetCurrencyPart = GetRealized_AssetCurrency();
            RealizedPart = GetRealized();
        }

        public override void GetAtNowParts(double price, double atNow, ref double atNowResult, ref double part1, ref double part2, ref double part3, ref double part4, ref double part5)
        {
            part5 = part4 = part3 = part2 = part1 = 0;
            // No breakdown is computed; the given at-now value passes straight through and price
            // is unused.
            atNowResult = atNow;
        }

        public override bool PlacePaperTrading()
        {
            // A zero quantity cannot be paper filled and leaves the trade unchanged.
            if (Math.Abs(QuantityInternal) < double.Epsilon)
                return false;

            // A custom limit fills exactly at the limit price with zero commission and skips the
            // tick, theoretical-quote and rejection checks below.
            if (LimitPriceModeInternal == DataFeed.TradeLimitPrice.CUSTOM)
            {
                FilledPrice = LimitPriceInternal;
                CommissionInternal = 0;
                if (Security != null && Security.Strategy != null && Security.Strategy.MonetaryExchangeInfo != null)
                    ExchangeRateInternal = Security.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
            }
            else
            {
                double price = GetFilledPrice();
                // A settlement order skips the price checks and the SetFilledPrice call, so
                // FilledPrice keeps its current value and no exchange rate is captured.
                if (SourceInternal != OrderSource.SETTLEMENT)
                {
                    // A nonzero market price below one tick is raised to the minimum tick so the
                    // fill never happens at a sub-tick price.
                    if (Security != null && price > double.Epsilon && price < Security.MinTick)
                        price = Security.MinTick;

                    SetFilledPrice(price);

                    // When the market price leaves FilledPrice at zero, an option falls back to
                    // its theoretical quote.
                    if (FilledPrice < double.Epsilon)
                    {
                        galdaLio.Option option = Security as galdaLio.Option;
                        if (option != null)
                            SetFilledPrice(QuoteHelper.GetPrice<beeTheoreticals.TheoreticalQuotation>(option.TheoreticalQuote, 203, '\u0087'));
                    }

                    // With still no usable price, the trade is rejected and is not filled.
                    if (FilledPrice < double.Epsilon)
                    {
                        SetOrderStatus(DataFeed.OrderStatus.REJECTED, true);
                        return false;
                    }

                    if (Security != null && Security.Strategy != null && Security.Strategy.MonetaryExchangeInfo != null)
                        ExchangeRateInternal = Security.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
                }
            }

            // The whole ordered quantity is filled, and the position is that quantity divided by
            // FilledPrice.
            FilledQuantityInternal = QuantityInternal;
            FilledQuantityPositionInternal = QuantityInternal / FilledPrice;
            CompletionReasonInternal = OrderCompletionReason.PAPER_TRADING;
            SetOrderStatus(DataFeed.OrderStatus.FILLED, true);

            // Netting: the new fill reduces earlier open trades (CompletionReason 0) of the same
            // sign, oldest fill first, until the fill is used up; e.g. a fill of 5 against open
            // trades of 3 and 4 empties the first, which is removed, and leaves 2 on the second.
            if (FilledQuantityInternal != null && Math.Abs(FilledQuantityInternal.Value) > double.Epsilon)
            {
                double resultLeft = FilledQuantityInternal.Value;
                List<Trade> removedTrades = new List<Trade>();
                foreach (Trade item in Security.Trades.Trades.OrderBy(trade => trade.FilledTimeInternal))
                {
                    if (item.CompletionReason == 0)
                    {
                        if (item.QuantityInternal > 0 && resultLeft > 0)
                        {
                            double change = Math.Min(item.QuantityInternal, resultLeft);
                            item.QuantityInternal -= change;
                            resultLeft -= change;
                        }
                        else if (item.QuantityInternal < 0 && resultLeft < 0)
                        {
                            double change = -Math.Min(-item.QuantityInternal, -resultLeft);
                            item.QuantityInternal -= change;
                            resultLeft -= change;
                        }

                        if (Math.Abs(item.QuantityInternal) < double.Epsilon)
                            removedTrades.Add(item);
                    }

                    if (Math.Abs(resultLeft) < double.Epsilon)
                        break;
                }

                // Removal waits until enumeration ends, so the trade list is not changed while it
                // is being walked.
                foreach (Trade trade in removedTrades)
                {
                    Security.Trades.RemoveTrade(trade, true);
                }
            }

            // The position is recalculated from the new fill before the security's trade list is
            // recomputed and listeners are notified.
            RecalculatePosition(GetFilledQuantity());
            Security.Trades.ReCalculate();
            NotifyChanged();

            StrategyContext strategy = Strategy;
            if (strategy != null)
                strategy.Changed = true;

            return true;
        }

        public override void OnOrderStatusNotification(DataFeed.IDataFeed dataFeed, DataFeed.SingleRealMarketOrder order, Func<double, double> priceConverter = null, Func<double, double> quantityConverter = null)
        {
            try
            {
                if (order == null)
                    return;

                // A trade that already has an order id ignores notifications whose order id the
                // matcher reports as different; a trade with an empty id accepts any order.
                if (OrderIdInternal != Guid.Empty && OrderIdMatcher.IsDifferent(OrderFieldReader.GetOrderId<DataFeed.RealMarketOrder>(order, 'Ƨ', 'ƴ'), OrderIdInternal, '̅', 770))
                    return;

                galdaLio.WhatIf.WhatIfPlanSnapshots.WriteLog<zalneBex.Logger, object>(galdaLio.FXOptionFendetixBlackScholesPutCrypto.GetLogger(405, 395), galdaLio.FXOptionEuropeanPutBarrierUpIn.Concat<string, string>(galdaLio.OptionFutureBinomialPut.GetText(null, 7, null, 724687828), galdaLio.FXOptionCall.Describe<object>(order, 555, 638), 112, 121), 'Ņ', 365);

                if (Security == null || Security.Trades == null)
                    return;

                StrategyContext strategy = Strategy;
                // The position before this notification is kept so that only its growth is netted
                // against paper trades later.
                double previousPosition = FilledQuantityPositionInternal;

                DataFeed.Side side = OrderSideHelper.GetSide<DataFeed.RealMarketOrder>(order, 537, 635);
                // Every buy side gives +1 and any other side -1, so sells produce negative fills.
                int sign = (side == DataFeed.Side.BUY || side == DataFeed.Side.BUY_TO_OPEN || side == DataFeed.Side.BUY_TO_CLOSE) ? 1 : -1;

                double filledPosition = sign * galdaLio.ChainStrikeRangeSettings.ReadFilledQuantity<DataFeed.RealMarketOrder>(order, 'Ȟ', 619);
                double filledQuantity = filledPosition;
                // A second-currency fill, when reported, replaces the filled quantity, while the
                // position stays the signed base fill.
                if (order.FilledQuantitySecondCurrency.HasValue)
                    filledQuantity = sign * order.FilledQuantitySecondCurrency.Value;

                // Notifications without any fill are ignored, except cancellations and
                // rejections.
                DataFeed.OrderStatus status = galdaLio.FXOptionDoubleTouch.ReadStatus<DataFeed.RealMarketOrder>(order, 'ɵ', 'ȳ');
                if (Math.Abs(filledQuantity) < double.Epsilon && status != DataFeed.OrderStatus.CANCELLED && status != DataFeed.OrderStatus.REJECTED)
                    return;

                // The status is stored before the switch, so CREATED and cancellations update it
                // even though they return early.
                StatusInternal = galdaLio.FXOptionDoubleTouch.ReadStatus<DataFeed.RealMarketOrder>(order, '§', 'á');

                switch (status)
                {
                    case DataFeed.OrderStatus.CREATED:
                        return;

                    case DataFeed.OrderStatus.CANCELLED:
                    case DataFeed.OrderStatus.REJECTED:
                        // A cancelled or rejected order clears all fill values and returns before
                        // netting, recalculation and notification.
                        FilledPrice = 0;
                        FilledQuantityPositionInternal = 0;
                        FilledQuantityInternal = null;
                        return;

                    case DataFeed.OrderStatus.PARTIALLY_FILLED:
                        // Fill values change only when the order reports a nonzero fill.
                        if (Math.Abs(galdaLio.ChainStrikeRangeSettings.ReadFilledQuantity<DataFeed.RealMarketOrder>(order, ']', 40)) > double.Epsilon)
                        {
                            FilledPrice = OrderPriceHelper.GetAveragePrice<DataFeed.RealMarketOrder>(order, 547, 'ɭ');
                            if (priceConverter != null)
                                FilledPrice = priceConverter(FilledPrice);
                            FilledQuantityPositionInternal = filledPosition;
                            FilledQuantityInternal = filledQuantity;
                            if (Security != null && Security.Strategy != null && Security.Strategy.MonetaryExchangeInfo != null)
                                ExchangeRateInternal = Security.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
                        }
                        break;

                    case DataFeed.OrderStatus.FILLED:
                    case DataFeed.OrderStatus.PARTIALLY_FILLED_CANCELLED:
                        {
                            if (Math.Abs(galdaLio.ChainStrikeRangeSettings.ReadFilledQuantity<DataFeed.RealMarketOrder>(order, 'ā', 372)) > double.Epsilon)
                            {
                                FilledPrice = OrderPriceHelper.GetAveragePrice<DataFeed.RealMarketOrder>(order, 707, 'ʍ');
                                if (priceConverter != null)
                                    FilledPrice = priceConverter(FilledPrice);
                                FilledQuantityPositionInternal = filledPosition;
                                FilledQuantityInternal = filledQuantity;
                            }

                            // Execution time and exchange rate are stamped on completion even when
                            // no fill values were read, and the strategy learns of the fill before
                            // netting and recalculation run.
                            ExecutionTimeInternal = galdaLio.UnderlyingFuture.GetNow(615, 521);
                            if (Security != null && Security.Strategy != null && Security.Strategy.MonetaryExchangeInfo != null)
                                ExchangeRateInternal = Security.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;

                            StrategyContext currentStrategy = Strategy;
                            if (currentStrategy != null)
                                currentStrategy.OnTradeFilled();
                        }
                        break;
                }

                // For this future type with an underlying, the underlying's last price is captured
                // along with the future's bid and ask. It is turned into a net price through
                // GetNetPrice only when the expiry is a real date, and FilledExchangeRate later
                // reads that net price.
                if (FilledQuantityPositionInternal != 0)
                {
                    UnderlyingFutureFendetixCrypto future = Security as UnderlyingFutureFendetixCrypto;
                    if (future != null && future.Underlying != null)
                    {
                        double rawPrice = future.Underlying.Last;
                        double netPrice = rawPrice;
                        if (future.ExpiryDate != DateTime.MinValue && future.ExpiryDate != DateTime.MaxValue)
                            netPrice = future.Underlying.GetNetPrice(ExecutionTimeInternal, future.ExpiryDate, rawPrice);

                        UnderlyingRawPrice = rawPrice;
                        UnderlyingNetPrice = netPrice;
                        FilledBid = future.Bid;
                        FilledAsk = future.Ask;
                    }
                }

                if (Math.Abs(FilledQuantityPositionInternal) > double.Epsilon && Security != null && Security.Trades != null && Security.Trades.Trades != null)
                {
                    // Only the growth in position since the previous notification is netted, so
                    // repeated partial-fill notifications do not offset the same amount twice;
                    // e.g. a position going from 3 to 5 nets 2.
                    double positionLeft = FilledQuantityPositionInternal - previousPosition;
                    List<Trade> removedTrades = new List<Trade>();
                    foreach (Trade item in Security.Trades.Trades.OrderBy(trade => trade.FilledTimeInternal))
                    {
                        // Netting here targets filled paper-trading trades, trimming their
                        // positions in fill-time order; this trade also takes over the source of
                        // each one it meets.
                        if (item.StatusInternal == DataFeed.OrderStatus.FILLED && item.CompletionReasonInternal == OrderCompletionReason.PAPER_TRADING && item.FilledQuantityPositionInternal != 0)
                        {
                            SourceInternal = item.SourceInternal;

                            if (item.FilledQuantityPositionInternal > 0 && positionLeft > 0)
                            {
                                double change = Math.Min(item.FilledQuantityPositionInternal, positionLeft);
                                item.FilledQuantityPositionInternal -= change;
                                positionLeft -= change;
                            }
                            else if (item.FilledQuantityPositionInternal < 0 && positionLeft < 0)
                            {
                                double change = -Math.Min(-item.FilledQuantityPositionInternal, -positionLeft);
                                item.FilledQuantityPositionInternal -= change;
                                positionLeft -= change;
                            }

                            if (Math.Abs(item.FilledQuantityPositionInternal) < double.Epsilon)
                                removedTrades.Add(item);
                        }

                        if (Math.Abs(positionLeft) < double.Epsilon)
                            break;
                    }

                    foreach (Trade trade in removedTrades)
                    {
                        Security.Trades.RemoveTrade(trade, true);
                    }
                }

                RecalculatePosition(GetFilledQuantity());
                Security.Trades.ReCalculate();
                NotifyChanged();

                // A real-market completion is also reported to the strategy as a full-auto trade.
                if (CompletionReason == OrderCompletionReason.REAL_MARKET && strategy != null)
                    strategy.FireOnAddFullAutoTrade(Security, this);

                if (strategy != null)
                    strategy.Changed = true;
            }
            catch (Exception ex)
            {
                // Any failure during processing is logged and swallowed, so the data feed caller
                // never sees it and the trade may be left partly updated.
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        #endregion

        #region Io

        internal override void SerializeTo(System.IO.BinaryWriter writer)
        {
            // Writes the fields after the header tag that Deserialize checks.
            WriteFields(writer, 392293843);
        }

        internal static ExtendedTrade Deserialize(System.IO.MemoryStream stream)
        {
            if (stream == null)
                return null;

            // Reading starts from the beginning of the stream regardless of its current position.
            stream.Seek(0, SeekOrigin.Begin);

            // Disposing the BinaryReader also closes the stream, so the caller's stream cannot be
            // used afterwards.
            using (BinaryReader reader = new BinaryReader(stream))
            {
                // A stream with any other header yields null rather than throwing.
                if (reader.ReadInt32() != 392293843)
                    return null;

                // The version is passed to ReadFields so that it reads the field layout of that
                // version.
                int version = reader.ReadInt32();
                ExtendedTrade trade = new ExtendedTrade();
                Trade.ReadFields(reader, trade, version);
                return trade;
            }
        }
        #endregion


        #region Callback_functions

        private string FormatFilledQuantity()
        {
            // The displayed filled quantity is the filled position, formatted with a format string
            // and culture obtained from helpers.
            return FilledQuantityPosition.ToString(galdaLio.UnderlyingFuture.GetText(7, 271847939, 17), (IFormatProvider)galdaLio.FXOptionEuropeanCallBarrierDownIn.GetCulture(483, 'ǲ'));
        }

        private object GetFilledQuantityValue()
        {
            return FilledQuantityPosition;
        }

        private string FormatFilledQuantityCsv()
        {
            // The CSV form uses its own format and culture, separate from the display form.
            string text = FilledQuantityPosition.ToString(galdaLio.UnderlyingFuture.GetText(0, 271847940, 4), (IFormatProvider)galdaLio.FXOptionEuropeanCallBarrierDownIn.GetCulture(940, 'ν'));
            return text;
        }

        #endregion

        internal static double CalculatePayoff<TOption>(TOption option, double underlyingPrice, char key1, int key2) where TOption : OptionCalc
        {
            // key1 and key2 are ignored; the payoff comes straight from the option.
            return option.GetPayoffAtExpiry(underlyingPrice);
        }

        internal static FXVolatilityTermStructure GetVolatilityTermStructure<TName>(TName name, bool flag, char key1, char key2) where TName : class
        {
            // The name is cast to string through object, so a TName that is not a string throws
            // InvalidCastException; the key parameters are ignored.
            return FXVolatilityTermStructure.GetInstance((string)(object)name, flag);
        }

        internal static string GetFileNameOf<TPath>(TPath path, int key1, char key2) where TPath : class
        {
            // Same cast rule as above; the result is only the file-name part of the path.
            return Path.GetFileName((string)(object)path);
        }

        internal static calneVo.BrokerCosts LoadBrokerCosts(int brokerId, short key1, short key2)
        {
            // The as cast gives null when the connection returns some other type; key1 and key2
            // are ignored.
            return SymbolManagerConnector.Connection.GetBrokerCosts(brokerId) as calneVo.BrokerCosts;
        }
    }
}
