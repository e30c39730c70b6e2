/*
 * Models a paper-traded option trade that fills itself without sending an order, keeping a
 * separate fill price in the strategy's primary currency. That stored price is written by order
 * notifications, by SetFilledPrice, by the copy constructor and by ReadState, and it is read
 * through GetUnderlyingMark by Amount_SecurityCurrency. PlacePaperTrading sets the fill price,
 * marks the trade Filled through SetOrderStatus, and offsets earlier open trades of the same sign
 * in creation order. It then recalculates the instrument's trade list. GetRealized and
 * INT_GetRealizedParts compute realized profit, and the latter splits it into underlying, time,
 * volatility and rate parts using option calculator scenarios. Serialize and ReadState write and
 * read the same field order behind a marker value.
 */
using calneVo;
using zalneBex;
using elbeRen;
using galdaLio;
using galdaLio;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Strategies;
using galdaLio.Trades;
using beeTheoreticals;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Loader
{
    /// <summary>
    ///     Class encapsulating a single trade.
    /// </summary>
    internal sealed partial class PaperTrade2 : Trade
    {
        /// <summary>
        /// ReadState compares the first integer of a stream with this marker and returns null when
        /// they differ, so Serialize and ReadState must keep using the same value.
        /// </summary>
        private const int StreamMarker = 498853391;

        /// <summary>
        /// Zero means no primary-currency price is stored, and GetUnderlyingMark then derives one.
        /// Values set through SetFilledPrice are rounded to two decimals.
        /// </summary>
        private double filledPricePrimaryCurrency;
        private bool disposed;

        #region Constructors

        internal PaperTrade2(Security security, double quantity, TradeLimitPrice limitPrice, double limitValue = 0d,
            OrderSource source = OrderSource.MANUAL)
            : base(security, quantity, limitPrice, limitValue, source)
        {
        }

        internal PaperTrade2(Security security, SingleRealMarketOrder order) : base(security, order)
        {
        }

        /// <summary>
        /// The value copied is whatever GetUnderlyingMark returns on the source. If the source
        /// stored nothing, the copy stores the derived underlying-last times filled-price product
        /// as a fixed value.
        /// </summary>
        internal PaperTrade2(Trade trade) : base(trade)
        {
            var paperTrade = trade as PaperTrade2;
            if (paperTrade != null)
                StoreFilledPrice(paperTrade.GetUnderlyingMark());
        }

        /// <summary>
        /// Used only by ReadState, which fills the fields from the stream afterwards.
        /// </summary>
        private PaperTrade2()
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The base FilledQuantity formatters are removed before the new ones are added, so the
        /// three maps read FilledQuantityPosition through this class's getters instead of the base
        /// delegates.
        /// </summary>
        internal override void RegisterPropertyFormatters()
        {
            base.RegisterPropertyFormatters();
            FormattedPropertiesMap.Remove(Trade.Properties.FilledQuantity);
            PropertiesMap.Remove(Trade.Properties.FilledQuantity);
            CSVPropertiesMap.Remove(Trade.Properties.FilledQuantity);
            FormattedPropertiesMap.Add(Trade.Properties.FilledQuantity, GetFilledQuantityFormatted);
            PropertiesMap.Add(Trade.Properties.FilledQuantity, GetFilledQuantityValue);
            CSVPropertiesMap.Add(Trade.Properties.FilledQuantity, GetFilledQuantityCSV);
        }

        /// <summary>
        /// A return inside the try leaves the whole method, so the base notification runs only when
        /// every guard passes or when an exception is caught and logged. An order for another
        /// trade, or a trade with no data-feed order ID, stops here.
        /// </summary>
        public override void OnOrderStatusNotification(IDataFeed sender, SingleRealMarketOrder order,
            Func<double, double> currencyConverter = null, Func<double, double> primaryCurrencyConverter = null)
        {
            try
            {
                if (order == null)
                    return;
                if (DataFeedOrderIDValue == Guid.Empty)
                    return;
                if (order.ID != DataFeedOrderIDValue)
                    return;
                if (Instrument == null)
                    return;
                if (Instrument.Trades == null)
                    return;

                var opSts = order.Status;

                if (opSts != OrderStatus.Partial && opSts != OrderStatus.Filled && opSts != OrderStatus.Hidden)
                    return;

                // A zero filled quantity keeps the previously stored primary-currency price
                // instead of overwriting it with an empty fill.
                if (Math.Abs(order.FilledQuantity) > double.Epsilon)
                    StoreFilledPrice(order.FilledPrice);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }

            base.OnOrderStatusNotification(sender, order, currencyConverter, primaryCurrencyConverter);
        }

        /// <summary>
        ///     Getter converting Filled Price into limit price in primary currency of the strategy
        /// </summary>
        public double GetUnderlyingMark()
        {
            // A positive stored value wins. Otherwise the value is the underlying's last price
            // times the filled price, for example 1.10 × 0.02 = 0.022. A non-option instrument, or
            // an option without an underlying, yields 0.
            if (filledPricePrimaryCurrency > double.Epsilon)
                return filledPricePrimaryCurrency;
            var option = Instrument as Option;
            if (option == null)
                return 0;
            if (option.Underlying == null)
                return 0;
            return option.Underlying.Last*GetFilledPrice();
        }

        /// <summary>
        ///     Setter for the filled price in primary currency of the strategy
        /// </summary>
        /// <param name="value">Value to be applied.</param>
        public void StoreFilledPrice(double value)
        {
            filledPricePrimaryCurrency = value;
        }

        public override double Amount_SecurityCurrency
        {
            get
            {
                double h;
                if (Instrument == null) return 0;
                h = GetQuantity();

                // The sign is flipped, so a buy comes out negative. For example, quantity 10, mark
                // 0.022, PointValue 1 and LotSize 100000 give -22000.
                return -1*h*GetUnderlyingMark()*Instrument.PointValue*Instrument.LotSize;
            }
        }

        public override Trade CreateCopy()
        {
            return new PaperTrade2(this);
        }

        protected override void Dispose(bool disposing)
        {
            // The flag is set only once, but base.Dispose is called on every call.
            if (!disposed)
                disposed = true;
            base.Dispose(disposing);
        }

        /// <summary>
        /// This hides the base NotifyChanged and raises the base notification. Code in this class
        /// that needs the base notification calls base.NotifyChanged explicitly.
        /// </summary>
        public new void NotifyChanged()
        {
            base.NotifyChanged();
        }

        public override double GetQuantity()
        {
            // Partial, Filled and Hidden report FilledQuantityPosition, even when it is zero.
            // Cancelled and InBasket report 0, and any other status reports the requested
            // Quantity.
            double res = Quantity;
            switch (Status2)
            {
                case OrderStatus.Partial:
                case OrderStatus.Filled:
                case OrderStatus.Hidden:
                    res = FilledQuantityPosition;
                    break;
                case OrderStatus.Cancelled:
                case OrderStatus.InBasket:
                    res = 0;
                    break;
            }

            return res;
        }

        public override double GetFilledQuantity()
        {
            // Unlike GetQuantity, a zero FilledQuantityPosition in a filled-like state falls back
            // to the requested Quantity here.
            double res = Quantity;
            double tmp = 0;
            switch (Status2)
            {
                case OrderStatus.Partial:
                case OrderStatus.Filled:
                case OrderStatus.Hidden:
                    tmp = FilledQuantityPosition;
                    if (Math.Abs(tmp) > double.Epsilon)
                        res = tmp;
                    break;
                case OrderStatus.Cancelled:
                case OrderStatus.InBasket:
                    res = 0;
                    break;
            }
            return res;
        }

        /// <summary>
        ///     Executes FX Trade in the market (and portfolio)
        ///     This method does not place an order.
        /// </summary>
        /// <returns>True if OK. False if error.</returns>
        public override bool PlacePaperTrading() 
        {
            // These guards return false before any state changes: zero quantity, an instrument
            // that is not an Option, or an underlying net price that fails IsValidPrice.
            if (Math.Abs(Quantity) < double.Epsilon) return false;
            var uO = Instrument as Option;
            if (uO == null) return false;
            var q = uO.UnderlyingNetPrice;
            if (!calneVo.Extensions.IsValidPrice(q)) return false;
            if (LimitPrice == TradeLimitPrice.MARKET)
            {
                // For a market order the fill price is taken from Commission, and its
                // primary-currency price is that value times the underlying net price q.
                SetFilledPrice(Commission, Commission * q);
                Slippage = 0;
                if (Instrument != null && Instrument.Strategy != null && Instrument.Strategy.MonetaryExchangeInfo != null)
                    ExchangeRate = Instrument.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
            }
            else
            {
                double p = GetFilledPrice(); // Price
                // Settlement trades keep their existing fill price and exchange rate unchanged.
                if (Source != OrderSource.SETTLEMENT)
                {
                    // A nonzero fill price is raised to at least one tick. If it is zero, the
                    // theoretical price is tried. If that is also zero, the trade is marked
                    // NotPlaced and rejected.
                    if (Instrument != null && p > double.Epsilon && p < Instrument.MinTick)
                        p = Instrument.MinTick;
                    // For example, p = 0.00003 with MinTick 0.0001 becomes 0.0001. With q = 1.1
                    // the primary price 0.00011 rounds to 0.00, and GetUnderlyingMark will then
                    // fall back to its derived value.
                    SetFilledPrice(p, p * q);
                    if (FilledPrice3 < double.Epsilon)
                        SetFilledPrice(uO.TheoreticalQuote.Price, uO.TheoreticalQuote.Price * q);
                    if (FilledPrice3 < double.Epsilon)
                    {
                        // SetOrderStatus(InBasket) zeroes the fill fields and recalculates, so a
                        // rejected trade leaves no price behind.
                        SetOrderStatus(OrderStatus.InBasket);
                        return false;
                    }
                    if (Instrument != null && Instrument.Strategy != null && Instrument.Strategy.MonetaryExchangeInfo != null)
                        ExchangeRate = Instrument.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
                }
            }

            // FilledPrice2 receives the full requested Quantity, and this value drives the offset
            // loop below.
            FilledPrice2 = Quantity;
            CompletionReason2 = OrderCompletionReason.PAPER_TRADING;
            SetOrderStatus(OrderStatus.Filled);

            if (Math.Abs(FilledPrice2) > double.Epsilon)
            {
                var remaining = FilledPrice2;
                var closedTrades = new List<Trade>();
                // Open trades are walked oldest first, and only those whose CompletionReason is
                // NONE are touched. A positive remaining amount only reduces positive trades, and
                // a negative one only negative trades. For example, remaining 5 against +3 and +4
                // leaves 0 and +2, and the loop stops.
                foreach (var trade in Instrument.Trades.Trades.OrderBy(item => item.CreatedAt))
                {
                    if (trade.CompletionReason != OrderCompletionReason.NONE)
                        continue;
                    if (trade.Quantity > 0 && remaining > 0)
                    {
                        var reduction = Math.Min(trade.Quantity, remaining);
                        trade.Quantity -= reduction;
                        remaining -= reduction;
                    }
                    else if (trade.Quantity < 0 && remaining < 0)
                    {
                        // Both values are negative here, so the reduction is negative too. For
                        // example, trade -3 with remaining -5 gives a reduction of -3, leaving the
                        // trade at 0 and remaining at -2.
                        var reduction = -Math.Min(-trade.Quantity, -remaining);
                        trade.Quantity -= reduction;
                        remaining -= reduction;
                    }
                    // Any visited open trade whose quantity is zero is queued for removal,
                    // including one that was already zero before this pass.
                    if (Math.Abs(trade.Quantity) < double.Epsilon)
                        closedTrades.Add(trade);
                    if (Math.Abs(remaining) < double.Epsilon)
                        break;
                }

                // Removal happens after the loop, so the sequence being enumerated is not changed
                // while it is walked.
                foreach (var trade in closedTrades)
                    Instrument.Trades.RemoveTrade(trade, true);
            }

            // Costs and the trade list are recalculated only after the offsets, so both reflect
            // the reduced quantities.
            UpdateBrokerCosts(GetFilledQuantity());
            Instrument.Trades.ReCalculate();
            base.NotifyChanged();
            var strategy = Strategy;
            if (strategy != null)
                strategy.Changed = true;
            return true;
        }

        /// <summary>
        ///     Setter for property <see cref="FilledPrice" />
        /// </summary>
        /// <param name="value">Value to be applied.</param>
        public override void SetFilledPrice(double value, double? newFilledPricePrimaryCurrency = null)
        {
            // An explicit primary value is rounded to two decimals. Otherwise the value is divided
            // by the underlying net price, rounded to the symbol's tick and then to two decimals,
            // for example 0.022 / 1.10 = 0.02. A non-option or an invalid price leaves the stored
            // value unchanged.
            FilledPrice3 = value;
            if (newFilledPricePrimaryCurrency.HasValue)
            {
                StoreFilledPrice(Math.Round(newFilledPricePrimaryCurrency.Value, 2));
            }
            else
            {
                var uO = Instrument as Option;
                if (uO != null)
                {
                    double f = uO.UnderlyingNetPrice;
                    if (calneVo.Extensions.IsValidPrice(f))
                    {
                        var q = value/f;
                        if (uO.Symbol != null)
                            q = uO.Symbol.RoundTick(q);
                        StoreFilledPrice(Math.Round(q, 2));
                    }
                }
            }
            // Every call resets broker costs with quantity 0, raises the base notification and
            // marks the strategy changed, even when the primary price was not recomputed.
            UpdateBrokerCosts(0);
            base.NotifyChanged();
            var strategyFX = Strategy;
            if (strategyFX != null)
                strategyFX.Changed = true;
        }

        public override double GetFilledPriceDisplay()
        {
            // A market trade returns FilledPrice3 as it is, even when it is 0. Limit trades prefer
            // a positive fill and otherwise derive a price.
            if (LimitPrice == TradeLimitPrice.MARKET)
                return FilledPrice3;
            if (FilledPrice3 > 0)
                return FilledPrice3;
            if (Status2 == OrderStatus.InBasket || Status2 == OrderStatus.Cancelled)
                return 0;
            var callOption = Instrument as FXOptionFendetixBlackScholesCall;
            var putOption = Instrument as FXOptionFendetixBlackScholesPut;
            // Only Fendetix call and put options can derive a limit price. A non-positive result
            // falls back to the theoretical price.
            if (!(callOption is FXOptionFendetixBlackScholesCall) && putOption == null)
                return 0;
            var res = 0d;
            // The call type is checked first. The put branch is reached only when the instrument
            // is a Fendetix put, so putOption is not null there.
            if (callOption is FXOptionFendetixBlackScholesCall)
                res = callOption.GetLimitPrice(LimitPrice, Commission, Quantity);
            else
                res = putOption.GetLimitPrice(LimitPrice, Commission, Quantity);
            if (res <= 0)
            {
                var option = Instrument as Option;
                if (option != null)
                    res = option.TheoreticalQuote.Price;
            }
            return res;
        }

        /// <summary>
        ///     Gets realized values (realized profit and loss) of the trade.
        /// </summary>
        /// <returns>The realized profit and loss.</returns>
        public override double GetRealized()
        {
            // Realized profit exists only when this trade's quantity has the opposite sign to
            // PrevQuantity. A zero fill quantity falls back to the requested Quantity.
            if (Instrument == null) return 0;
            var qDisplay = GetFilledQuantity();
            if (Math.Abs(qDisplay) < double.Epsilon)
                qDisplay = Quantity;
            if (Math.Abs(qDisplay) < double.Epsilon)
                return 0;
            var qPreviousTrades = PrevQuantity;
            if (Math.Abs(qPreviousTrades) < double.Epsilon)
                return 0;
            if (qDisplay > 0 && qPreviousTrades > 0 || qDisplay < 0 && qPreviousTrades < 0)
                return 0;

            var disp = GetFilledPriceDisplay();
            // The closed amount is capped by the previous position and takes its sign. With
            // previous +10, quantity -4 closes 4, while quantity -15 closes only 10.
            var closePosition = -qDisplay;
            if (Math.Abs(qPreviousTrades) < Math.Abs(closePosition))
                closePosition = qPreviousTrades;
            var realizedOld = closePosition * PrevAveragePrice * Instrument.PointValue * Instrument.LotSize * PrevMeanExchangeRate;
            var realizedNew = closePosition * disp * Instrument.PointValue * Instrument.LotSize * FilledExchangeRate;
            // The conversion price is tried in this order: the stored net underlying price, then
            // the raw price, then the underlying's market limit price for the closed amount.
            var fallback = UnderlyingNetPrice;
            if (!calneVo.Extensions.IsValidPrice(fallback))
                fallback = UnderlyingRawPrice;
            if (!calneVo.Extensions.IsValidPrice(fallback))
            {
                var o = Instrument as Option;
                if (o != null && o.Underlying != null)
                    fallback = o.Underlying.GetLimitPrice(TradeLimitPrice.MARKET, 0d, closePosition);
            }
            // The old leg uses the mean underlying at entry when it is valid and the fallback
            // otherwise. The new leg always uses the fallback.
            realizedOld = calneVo.Extensions.IsValidPrice(PrevMeanUnderlying) ? realizedOld * PrevMeanUnderlying : realizedOld * fallback;
            return realizedNew * fallback - realizedOld;
        }

        public override void SetOrderStatus(OrderStatus value, bool canBePlaced = true)
        {
            // Status2 is set before any check, so the new status sticks even when the method
            // returns early because Instrument is null.
            Status2 = value;
            switch (value)
            {
                case OrderStatus.Filled:
                case OrderStatus.Hidden:
                    if (Instrument == null) return;
                    // On a fill the end date, the underlying prices and a snapshot of the option's
                    // volatility and Greeks are recorded for the later realized-parts calculation.
                    EndDate = DateTime.Now;
                    var uO = Instrument as Option;
                    if (uO != null)
                    {
                        UnderlyingNetPrice = uO.UnderlyingNetPrice;
                        UnderlyingRawPrice = uO.UnderlyingRawPrice;
                        Quotation = new TheoreticalQuotation
                        {
                            ImplVolatility = uO.Volatility,
                            Delta = uO.Delta,
                            Gamma = uO.Gamma,
                            Theta = uO.Theta,
                            Vega = uO.Vega,
                            Rho = uO.Rho,
                            TimeValue = uO.TimeValue
                        };
                    }
                    var z1 = Instrument as FXOptionFendetixBlackScholesCall;
                    if (z1 is FXOptionFendetixBlackScholesCall)
                    {
                        FilledBid = z1.NonUSDBid;
                        FilledAsk = z1.NonUSDAsk;
                        UpdateBrokerCosts(GetFilledQuantity());
                        // Passing canBePlaced false skips the trade-list recalculation and,
                        // further down, the change notification. The fill snapshot is still taken.
                        if (canBePlaced && Instrument.Trades != null)
                            Instrument.Trades.ReCalculate();
                    }
                    else
                    {
                        var z2 = Instrument as FXOptionFendetixBlackScholesPut;
                        if (z2 != null)
                        {
                            FilledBid = z2.NonUSDBid;
                            FilledAsk = z2.NonUSDAsk;
                            UpdateBrokerCosts(GetFilledQuantity());
                            if (canBePlaced && Instrument.Trades != null)
                                Instrument.Trades.ReCalculate();
                        }
                    }
                    Strategy.SetThreadSafeFlag();
                    if (!canBePlaced)
                        return;
                    base.NotifyChanged();
                    var q = Strategy;
                    if (q != null)
                        q.Changed = true;
                    return;
                case OrderStatus.Cancelled:
                case OrderStatus.InBasket:
                    // A cancelled or basketed trade loses its fill price, FilledPrice2 value and
                    // commission. Statuses other than those in the switch only set Status2.
                    FilledPrice3 = 0;
                    FilledPrice2 = 0;
                    Commission2 = null;
                    if (canBePlaced && Instrument != null && Instrument.Trades != null)
                        Instrument.Trades.ReCalculate();
                    base.NotifyChanged();
                    var p = Strategy;
                    if (p == null) return;
                    p.Changed = true;
                    break;
            }
        }

        /// <summary>
        ///     Method INT_GetRealizedParts
        ///     Returns the realized inner calculated parts.
        ///     Splits realized by parts.
        /// </summary>
        /// <param name="quantity">Quantity of the trade.</param>
        /// <param name="realized">Total realized value.</param>
        /// <param name="deltaPart">Part due to the underlying price.</param>
        /// <param name="residual">Part not explained by the other parts.</param>
        /// <param name="thetaPart">Part due to the passing of time.</param>
        /// <param name="vegaPart">Part due to volatility.</param>
        /// <param name="rhoPart">Part due to the risk free rate.</param>
        /// <param name="other">Other part.</param>
        protected override void INT_GetRealizedParts(double quantity, ref double realized, ref double deltaPart, ref double residual, ref double thetaPart, ref double vegaPart, ref double rhoPart, ref double other)
        {
            // All outputs are zeroed first, so every early return below reports zero parts.
            realized = deltaPart = residual = thetaPart = vegaPart = rhoPart = other = 0d;

            var status = OrderStatus;
            if (status == OrderStatus.Cancelled || status == OrderStatus.InBasket)
                return;

            // The same rules as in GetRealized apply here. A zero quantity falls back to
            // RequestQuantity, and an opposite sign to PrevQuantity is required.
            if (Math.Abs(quantity) < double.Epsilon)
                quantity = RequestQuantity;
            if (Math.Abs(quantity) < double.Epsilon)
                return;
            if (Math.Abs(PrevQuantity) < double.Epsilon)
                return;
            if (quantity > 0 && PrevQuantity > 0 || quantity < 0 && PrevQuantity < 0)
                return;
            if (Instrument == null)
                return;

            var closePosition = -quantity;
            if (Math.Abs(PrevQuantity) < Math.Abs(closePosition))
                closePosition = PrevQuantity;

            var uO = Instrument as Option;
            if (uO == null)
                return;

            double underlyingPrice = 0d;
            double volatility = 0d;
            double riskFreeRate = 0d;
            // Without a Quotation, the three scenario inputs stay 0. With one, a zero volatility
            // or rate is replaced by the option's current value.
            if (Quotation != null)
            {
                underlyingPrice = UnderlyingNetPrice;
                volatility = Quotation.ImplVolatility;
                riskFreeRate = Quotation.RiskFreeRate;
                if (Math.Abs(volatility) < double.Epsilon)
                    volatility = uO.Volatility;
                if (Math.Abs(riskFreeRate) < double.Epsilon)
                    riskFreeRate = uO.RiskFreeRate;
            }

            var size = closePosition * Instrument.PointValue * Instrument.LotSize;
            var disp = GetFilledPriceDisplay();
            // Total realized uses the same formula as GetRealized, so realized here matches that
            // method for the same inputs.
            var z3r = closePosition * PrevAveragePrice * Instrument.PointValue * Instrument.LotSize * PrevMeanExchangeRate;
            var z4r = closePosition * disp * Instrument.PointValue * Instrument.LotSize * FilledExchangeRate;
            var fallback = UnderlyingNetPrice;
            if (!calneVo.Extensions.IsValidPrice(fallback)) fallback = UnderlyingRawPrice;
            if (!calneVo.Extensions.IsValidPrice(fallback))
            {
                if (uO.Underlying != null) fallback = uO.Underlying.GetLimitPrice(TradeLimitPrice.MARKET, 0d, closePosition);
            }
            z3r = calneVo.Extensions.IsValidPrice(PrevMeanUnderlying) ? z3r * PrevMeanUnderlying : z3r * fallback;
            z4r = z4r*fallback;
            realized = z4r - z3r;

            // The copy is reset to the mean entry state: date, rate, underlying and volatility.
            // Calculation is switched off while these four inputs are assigned and switched back
            // on afterwards.
            var calc = uO.GetCalcObjectCopy();
            try
            {
                calc.CalcEnabled = false;
                calc.AnalysisDate = PrevMeanFilledDateTime;
                calc.RiskFreeRate = PrevMeanRiskFreeRate;
                calc.UnderlyingPrice = PrevMeanUnderlying;
                calc.Volatility = PrevMeanImpliedVolatility;
                calc.CalcEnabled = true;

                var scenarios = new OptionCalc[4];
                // Each scenario copies the base and changes one input: 0 the underlying, 1 the
                // date, 2 the volatility and 3 the rate. Each index writes only its own array
                // slot.
                Parallel.For(0, 4, index =>
                {
                    scenarios[index] = calc.CreateCopy();
                    switch (index)
                    {
                        case 0:
                            scenarios[index].UnderlyingPrice = underlyingPrice;
                            break;
                        case 1:
                            scenarios[index].AnalysisDate = FilledDateTime;
                            break;
                        case 2:
                            scenarios[index].Volatility = volatility;
                            break;
                        case 3:
                            scenarios[index].RiskFreeRate = riskFreeRate;
                            break;
                    }
                });

                // Each part is the scenario price minus the base price, times the position size.
                // The realized-value variant also applies the entry and fill exchange rates.
                deltaPart = (scenarios[0].Price - calc.Price) * size;
                var previous = calc.Price * size * PrevMeanExchangeRate;
                var current = scenarios[0].Price * size * FilledExchangeRate;
                DeltaRealizedValue = current - previous;

                thetaPart = (scenarios[1].Price - calc.Price) * size;
                previous = calc.Price * size * PrevMeanExchangeRate;
                current = scenarios[1].Price * size * FilledExchangeRate;
                ThetaRealizedValue = current - previous;

                vegaPart = (scenarios[2].Price - calc.Price) * size;
                previous = calc.Price * size * PrevMeanExchangeRate;
                current = scenarios[2].Price * size * FilledExchangeRate;
                VegaRealizedValue = current - previous;

                rhoPart = (scenarios[3].Price - calc.Price) * size;
                previous = calc.Price * size * PrevMeanExchangeRate;
                current = scenarios[3].Price * size * FilledExchangeRate;
                RhoRealizedValue = current - previous;

                // Residual and GammaRealizedValue hold whatever the four single-input moves do not
                // explain.
                residual = realized - deltaPart - thetaPart - vegaPart - rhoPart;
                GammaRealizedValue = realized - DeltaRealizedValue - ThetaRealizedValue - VegaRealizedValue - RhoRealizedValue;

                // The scenario copies are disposed here and the base copy in the finally block,
                // which also runs if the scenario work throws.
                for (var i = 0; i < scenarios.Length; i++)
                {
                    var scenario = scenarios[i];
                    if (scenario != null)
                        ((IDisposable)scenario).Dispose();
                    scenarios[i] = null;
                }
            }
            finally
            {
                if (calc != null)
                    ((IDisposable)calc).Dispose();
            }

            // The residual is spread over the parts in proportion to their absolute sizes. For
            // example, with parts 60, -20, 20, 0 and residual 10, they become 66, -18, 22 and 0,
            // which still sum to 70. When all parts are zero, the residual is simply dropped.
            var deviator = Math.Abs(deltaPart) + Math.Abs(thetaPart) + Math.Abs(vegaPart) + Math.Abs(rhoPart);
            if (deviator > double.Epsilon)
            {
                deltaPart = deltaPart + residual * (Math.Abs(deltaPart) / deviator);
                thetaPart = thetaPart + residual * (Math.Abs(thetaPart) / deviator);
                vegaPart = vegaPart + residual * (Math.Abs(vegaPart) / deviator);
                rhoPart = rhoPart + residual * (Math.Abs(rhoPart) / deviator);
            }
            residual = 0;
            // CacheSlotD always receives 0 because residual was cleared just above.
            Adjustment = deltaPart;
            CacheSlotD = residual;
            CacheSlotA = thetaPart;
            CacheSlotB = vegaPart;
            CacheSlotC = rhoPart;

            // The gamma remainder is redistributed across the realized values in the same
            // proportional way and then cleared.
            var deviator2 = Math.Abs(DeltaRealizedValue) + Math.Abs(ThetaRealizedValue) + Math.Abs(VegaRealizedValue) + Math.Abs(RhoRealizedValue);
            if (deviator2 > double.Epsilon)
            {
                DeltaRealizedValue += GammaRealizedValue * (Math.Abs(DeltaRealizedValue) / deviator2);
                ThetaRealizedValue += GammaRealizedValue * (Math.Abs(ThetaRealizedValue) / deviator2);
                VegaRealizedValue += GammaRealizedValue * (Math.Abs(VegaRealizedValue) / deviator2);
                RhoRealizedValue += GammaRealizedValue * (Math.Abs(RhoRealizedValue) / deviator2);
            }
            GammaRealizedValue = 0;
        }

        /// <summary>
        ///     Saves binary format data to stream.
        /// </summary>
        /// <param name="a">IO stream</param>
        internal override void Serialize(BinaryWriter a)
        {
            // The body is built in a memory buffer, and its bytes are written to the writer
            // without a length prefix. ReadState reads the marker, a version number, the base
            // trade state, this integer and then the double, in that order.
            if (a == null) return;
            using (MemoryStream b = new MemoryStream())
            {
                using (var d = new System.IO.BinaryWriter(b))
                {
                    WriteFields(d, StreamMarker);
                    d.Write(1);

                    d.Write(filledPricePrimaryCurrency);
                    a.Write(b.ToArray());
                }
            }
        }

        #endregion

        #region Static methods

        /// <summary>
        ///     Loads the trade from a stream.
        /// </summary>
        /// <param name="memoryStream">Memory stream.</param>
        /// <returns>Reconstituted Trade object.</returns>
        internal static PaperTrade2 ReadState(MemoryStream memoryStream)
        {
            if (memoryStream == null) return null;
            // Reading starts from position 0 whatever the stream's position. Disposing the
            // BinaryReader also closes the memory stream passed in.
            memoryStream.Seek(0, SeekOrigin.Begin);

            using (var a = new BinaryReader(memoryStream))
            {
                if (a.ReadInt32() != StreamMarker) return null;
                var version = a.ReadInt32();
                PaperTrade2 trade = new PaperTrade2();
                Trade.ReadTradeState(a, trade, version);
                // This integer is read but not used.
                a.ReadInt32();
                trade.filledPricePrimaryCurrency = a.ReadDouble();
                return trade;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        ///     Gets the filled quantity formatted.
        /// </summary>
        /// <returns>System.String.</returns>
        private string GetFilledQuantityFormatted()
        {
            // Invariant culture keeps the text the same on every machine locale.
            return FilledQuantityPosition.ToString(DecimalEx.NoFormat(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        ///     Gets the filled quantity.
        /// </summary>
        /// <returns>System.Object.</returns>
        private object GetFilledQuantityValue()
        {
            return FilledQuantityPosition;
        }

        /// <summary>
        ///     Gets the filled quantity csv.
        /// </summary>
        /// <returns>System.String.</returns>
        private string GetFilledQuantityCSV()
        {
            // CSV export uses the P6 format instead of the display format, also in invariant
            // culture.
            return FilledQuantityPosition.ToString(DecimalEx.P6(),
                CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
