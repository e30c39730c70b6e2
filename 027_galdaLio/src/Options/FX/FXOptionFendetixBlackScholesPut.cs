/*
 * Keeps an FX put option's prices in two forms: coefficients quoted against the underlying
 * (m_nonUSDBid, SpareValueOne for ask, SpareValueTwo for last) and absolute prices in the base
 * Bid, Ask and Last, equal to coefficient times the underlying price. Quotes and SetPrices write
 * the coefficient first and then the absolute price, while the Bid, Ask and Last setters and the
 * theoretical-price handlers divide an absolute price back into a rounded coefficient. Calculate
 * runs the base model under m_calculatorLock and then rescales its results by the net underlying
 * price. The display maps built in InitDynamicProperties return the coefficient values for Bid,
 * Ask, Last, AveragePrice and ProfitLossPrice. Limit prices, settlement trades, order
 * notifications and paper trades all work in coefficient units and multiply by the underlying
 * price where an absolute price is needed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using galdaLio.Trades;
using beeTheoreticals;
using DataFeed;

namespace galdaLio.Options.FX
{
    /// <summary>
    /// Instrument parameters and calculation model for executed trades and positions representation 
    /// </summary>
    public partial class FXOptionFendetixBlackScholesPut : 
        OptionPut
    {

        #region FXOptionFendetixBlackScholesPut-Fields

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.m_nonUSDBid
        // Bid price expressed in underlying units
        private double m_nonUSDBid;

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.m_yearlyPrice
        // Yearly price expressed in underlying units
        private WarrantPut.PriceBox m_yearlyPrice = new WarrantPut.PriceBox();

        #endregion

        #region FXOptionFendetixBlackScholesPut-Properties

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.Bid
        // "Bid" propery
        public override double Bid
        {
            get => base.Bid;
            set
            {
                // The absolute price is stored first. The handler then divides it by
                // UnderlyingPrice, so m_nonUSDBid always follows the last assigned Bid. For
                // example, Bid 2.5 with an underlying of 50 gives a coefficient of 0.05, rounded
                // to the minimum tick.
                base.Bid = value;
                OnSettingTheoreticalBidPriceMethodHandler(value);
            }
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.Ask
        // "Ask" propery
        public override double Ask
        {
            get => base.Ask;
            set
            {
                // Same as Bid, but it refreshes SpareValueOne. Code that assigns base.Ask directly
                // skips this override, and with it the handler.
                base.Ask = value;
                OnSettingTheoreticalAskPriceMethodHandler(value);
            }
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.Last
        // "Last" propery
        public override double Last
        {
            get => base.Last;
            set
            {
                // Same as Bid, but it refreshes SpareValueTwo, the last-price coefficient.
                base.Last = value;
                OnSettingTheoreticalLastPriceMethodHandler(value);
            }
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.NonUSDBid
        // "NonUSDBid" db property
        public virtual double NonUSDBid
        {
            get
            {
                // The check runs only when an underlying exists and a positive coefficient has
                // been stored. Otherwise the stored value, possibly zero, is returned unchanged.
                if (m_underlying != null && m_nonUSDBid > 0)
                {
                    // base.Bid / m_nonUSDBid is the underlying price the coefficient was built
                    // with. If it differs from the underlying's current Last by more than 10% of
                    // that Last, the getter rewrites the field. For example, Bid 2.5 and
                    // coefficient 0.05 imply 50; with Last at 60 the gap of 10 exceeds 6, so the
                    // coefficient becomes 2.5 / 60 ≈ 0.0417.
                    double underlyingLast = m_underlying.Last;
                    // Recalculate when the stored value doesn't match the underlying price anymore
                    if (System.Math.Abs(base.Bid / m_nonUSDBid - underlyingLast) > underlyingLast * 0.1)
                        m_nonUSDBid = base.Bid / underlyingLast;
                }
                return m_nonUSDBid;
            }
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.NonUSDAsk
        // "NonUSDAsk" db property
        public virtual double NonUSDAsk
        {
            get
            {
                // Same drift check as NonUSDBid, applied to the ask coefficient SpareValueOne
                // against base.Ask.
                if (m_underlying != null && SpareValueOne > 0)
                {
                    double underlyingLast = m_underlying.Last;
                    // Recalculate when the stored value doesn't match the underlying price anymore
                    if (System.Math.Abs(base.Ask / SpareValueOne - underlyingLast) > underlyingLast * 0.1)
                        SpareValueOne = base.Ask / underlyingLast;
                }
                return SpareValueOne;
            }
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.NonUSDLast
        // "NonUSDLast" db property
        public virtual double NonUSDLast
        {
            get
            {
                // Same drift check as NonUSDBid, applied to the last coefficient SpareValueTwo
                // against base.Last.
                if (m_underlying != null && SpareValueTwo > 0)
                {
                    double underlyingLast = m_underlying.Last;
                    // Recalculate when the stored value doesn't match the underlying price anymore
                    if (System.Math.Abs(base.Last / SpareValueTwo - underlyingLast) > underlyingLast * 0.1)
                        SpareValueTwo = base.Last / underlyingLast;
                }
                return SpareValueTwo;
            }
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.Spread
        // "Spread" property
        public override double Spread => SpareValueThree;

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.YearlyPrice
        // "YearlyPrice" property
        public override double YearlyPrice => m_yearlyPrice.Price;

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.TimeValue
        // "TimeValue" property
        public override double TimeValue => SpareValueFour;

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.NonUSDProfitLossPriceValue
        // "NonUSDProfitLossPriceValue" property
        public virtual double NonUSDProfitLossPriceValue => SpareValueFive;

        #endregion

        #region FXOptionFendetixBlackScholesPut-Constructors

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.FXOptionFendetixBlackScholesPut
        // Constructors
        public FXOptionFendetixBlackScholesPut()
        {
            // The delegates are assigned after the calculator, so any code that invokes
            // OnSettingTheoretical*Price on this instance recomputes the matching coefficient from
            // the absolute theoretical price.
            m_securityType = SecurityType.FX_OPTION_BLACKSCHOLES_PUT_FENDETIX;
            m_calculator = new elbeRen.OptionCalcBlackScholesPut();
            OnSettingTheoreticalAskPrice = OnSettingTheoreticalAskPriceMethodHandler;
            OnSettingTheoreticalBidPrice = OnSettingTheoreticalBidPriceMethodHandler;
            OnSettingTheoreticalLastPrice = OnSettingTheoreticalLastPriceMethodHandler;
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.FXOptionFendetixBlackScholesPut
        // Constructors
        public FXOptionFendetixBlackScholesPut(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.FX_OPTION_BLACKSCHOLES_PUT_FENDETIX;
            m_calculator = new elbeRen.OptionCalcBlackScholesPut();
            OnSettingTheoreticalAskPrice = OnSettingTheoreticalAskPriceMethodHandler;
            OnSettingTheoreticalBidPrice = OnSettingTheoreticalBidPriceMethodHandler;
            OnSettingTheoreticalLastPrice = OnSettingTheoreticalLastPriceMethodHandler;
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.FXOptionFendetixBlackScholesPut
        // Constructor
        public FXOptionFendetixBlackScholesPut(FXOptionFendetixBlackScholesPut rhs) : base(rhs)
        {
            m_securityType = SecurityType.FX_OPTION_BLACKSCHOLES_PUT_FENDETIX;
            // The source's calculator is cloned while its m_calculatorLock is held, the lock
            // Calculate also takes, so the copy cannot see a half-finished calculation. A null
            // source or null calculator falls back to a fresh Black-Scholes put calculator.
            if (rhs != null && rhs.m_calculator != null)
                lock (rhs.m_calculatorLock) m_calculator = rhs.m_calculator.Clone();
            else m_calculator = new elbeRen.OptionCalcBlackScholesPut();
            OnSettingTheoreticalAskPrice = OnSettingTheoreticalAskPriceMethodHandler;
            OnSettingTheoreticalBidPrice = OnSettingTheoreticalBidPriceMethodHandler;
            OnSettingTheoreticalLastPrice = OnSettingTheoreticalLastPriceMethodHandler;
        }

        #endregion

        #region FXOptionFendetixBlackScholesPut-Methods

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.InitDynamicProperties
        // Initializes dynamic properties
        protected override void InitDynamicProperties()
        {
            // Both maps are created on demand. The early return tests only the formatted map's
            // count, so once any entry exists, later calls change neither map.
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();

            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();

            // Maps are already initialized
            if (m_formattedPropertiesMap.Count > 0) return;

            #region FormattedPropertiesMap

            // The base fills both maps first. The five shared keys are then removed and added
            // again, because Dictionary.Add throws on an existing key. After this, lookups return
            // coefficient values instead of the base's absolute prices.
            base.InitDynamicProperties();
            m_formattedPropertiesMap.Remove(Security.Properties.Bid);
            m_formattedPropertiesMap.Remove(Security.Properties.Ask);
            m_formattedPropertiesMap.Remove(Security.Properties.Last);
            m_formattedPropertiesMap.Remove(Security.Properties.AveragePrice);
            m_formattedPropertiesMap.Remove(Security.Properties.ProfitLossPrice);
            m_propertiesMap.Remove(Security.Properties.Bid);
            m_propertiesMap.Remove(Security.Properties.Ask);
            m_propertiesMap.Remove(Security.Properties.Last);
            m_propertiesMap.Remove(Security.Properties.AveragePrice);
            m_propertiesMap.Remove(Security.Properties.ProfitLossPrice);
            // The formatted delegates render the coefficients. AveragePrice uses the trade list's
            // average load price instead.
            m_formattedPropertiesMap.Add(Security.Properties.Bid, NonUSDBidFormattedMethodHandler);
            m_formattedPropertiesMap.Add(Security.Properties.Ask, NonUSDAskFormattedMethodHandler);
            m_formattedPropertiesMap.Add(Security.Properties.Last, NonUSDLastFormattedMethodHandler);
            m_formattedPropertiesMap.Add(Security.Properties.AveragePrice, AveragePriceFormattedMethodHandler);
            m_formattedPropertiesMap.Add(Security.Properties.ProfitLossPrice, NonUSDProfitLossPriceFormattedMethodHandler);

            #endregion

            #region PropertiesMap

            // The raw-value map mirrors the formatted one key for key and returns the same
            // coefficients as boxed doubles.
            m_propertiesMap.Add(Security.Properties.Bid, NonUSDBidMethodHandler);
            m_propertiesMap.Add(Security.Properties.Ask, NonUSDAskMethodHandler);
            m_propertiesMap.Add(Security.Properties.Last, NonUSDLastMethodHandler);
            m_propertiesMap.Add(Security.Properties.AveragePrice, AveragePriceMethodHandler);
            m_propertiesMap.Add(Security.Properties.ProfitLossPrice, NonUSDProfitLossPriceMethodHandler);

            #endregion
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.OnNewQuoteProcessing
        // Processi New Quote
        protected override bool OnNewQuoteProcessing(Tick tick, bool checkConnectionStatus)
        {
            // Check and update parameters
            if (!base.OnNewQuoteProcessing(tick, checkConnectionStatus)) return false;

            // If the base rejects the tick, false is propagated. If there is no positive net
            // underlying price (the negated test also catches NaN), the tick counts as processed
            // but no price is converted.
            double undPrice = UnderlyingNetPrice;
            if (!(undPrice > 0)) return true;

            // Tick prices are coefficients. With m_invertedPrices set, they are quoted the other
            // way round and their reciprocal is used. For example, a bid of 20 inverted gives
            // 0.05, and at an underlying of 50 Bid becomes 2.5.
            if (tick.BidPrice > 0)
            {
                #region Calculates price conversion coefficient

                m_nonUSDBid = m_invertedPrices ? 1 / tick.BidPrice : tick.BidPrice;
                // This assignment goes through the Bid setter, so the handler overwrites
                // m_nonUSDBid with Bid / UnderlyingPrice rounded to the minimum tick.
                Bid = m_nonUSDBid * undPrice;

                #endregion
            }

            if (tick.AskPrice > 0)
            {
                #region Calculates price conversion coefficient

                SpareValueOne = m_invertedPrices ? 1 / tick.AskPrice : tick.AskPrice;
                // Assigning base.Ask skips the override's handler, so SpareValueOne keeps the
                // unrounded tick value.
                base.Ask = SpareValueOne * undPrice;

                #endregion
            }

            // Use the middle of Bid and Ask if Security uses both Bid and Ask prices.
            if (m_symbol != null && m_symbol.UseBidAskForRealtime)
            {
                // The midpoint is taken from the raw tick prices and inverted afterwards. If
                // either side is zero, Last is left unchanged and tick.Price is not consulted. For
                // example, bid 0.04 and ask 0.06 give a midpoint of 0.05, and Last becomes 2.5 at
                // an underlying of 50.
                double ask = tick.AskPrice;
                double bid = tick.BidPrice;
                if (System.Math.Abs(ask) > double.Epsilon && System.Math.Abs(bid) > double.Epsilon)
                {
                    double midValue = (ask + bid) * 0.5;

                    SpareValueTwo = m_invertedPrices ? 1 / midValue : midValue;
                    // The Last setter re-derives SpareValueTwo through its handler, rounding it to
                    // the minimum tick.
                    Last = SpareValueTwo * undPrice;
                }
            }
            else if (tick.Price > 0)
            {
                // Without bid/ask mode, the trade price drives Last, and only when it is positive.
                SpareValueTwo = m_invertedPrices ? 1 / tick.Price : tick.Price;
                Last = SpareValueTwo * undPrice;
            }

            return true;
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.SetPrices
        // Sets Bid, Ask, Last prices
        public override void SetPrices(double? bid, double? ask, double? last)
        {
            // Unlike quote processing, this uses UnderlyingPrice rather than the net price. With
            // no positive underlying price, nothing is changed.
            double undPrice = UnderlyingPrice;
            if (!(undPrice > 0)) return;

            // Each side is updated on its own, so a null or unusable bid leaves the stored bid as
            // it was while a valid ask is still applied.
            if (IsUsablePrice(bid))
            {
                m_nonUSDBid = m_invertedPrices ? 1 / bid.Value : bid.Value;
                Bid = m_nonUSDBid * undPrice;
            }

            if (IsUsablePrice(ask))
            {
                SpareValueOne = m_invertedPrices ? 1 / ask.Value : ask.Value;
                base.Ask = SpareValueOne * undPrice;
            }

            if (m_symbol != null && m_symbol.UseBidAskForRealtime)
            {
                // Last is the middle of Bid and Ask, or whichever of them is available
                double lastValue;
                // The fallback order is midpoint, then ask, then bid. For example, a null bid with
                // an ask of 0.06 gives a last coefficient of 0.06. If neither side is usable, the
                // method returns, and the last argument is ignored in this mode.
                if (IsUsablePrice(bid) && IsUsablePrice(ask)) lastValue = (ask.Value + bid.Value) * 0.5;
                else if (IsUsablePrice(ask)) lastValue = ask.Value;
                else if (IsUsablePrice(bid)) lastValue = bid.Value;
                else return;

                SpareValueTwo = m_invertedPrices ? 1 / lastValue : lastValue;
                Last = SpareValueTwo * undPrice;
            }
            else if (IsUsablePrice(last))
            {
                SpareValueTwo = m_invertedPrices ? 1 / last.Value : last.Value;
                Last = SpareValueTwo * undPrice;
            }
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.IsUsablePrice
        // Checks that a price is present, finite and not zero
        private static bool IsUsablePrice(double? value)
        {
            // A negative value passes, because only its magnitude is compared with double.Epsilon.
            return value.HasValue && !double.IsNaN(value.Value) && !double.IsInfinity(value.Value) && System.Math.Abs(value.Value) > double.Epsilon;
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.Calculate
        // Calculates theoretical prices and required portfolio statistics
        public override void Calculate(DateTime analysisDate, bool fastCalculations = false)
        {
            // Locker for possible paralel update events
            lock (m_calculatorLock)
            {
                // Spread is the ask coefficient minus the bid coefficient. Time value and yearly
                // price are zeroed first, so if the early returns below fire they read zero
                // instead of stale values.
                SpareValueThree = SpareValueOne - m_nonUSDBid;
                SpareValueFour = 0;
                m_yearlyPrice.Price = 0;

                // Calculate
                base.Calculate(analysisDate, fastCalculations);

                // If there is no positive net underlying price or no calculator, the base results
                // stay in absolute units and the per-unit values below remain zero.
                double minTick = GetMinTick();
                double netPrice = UnderlyingNetPrice;
                if (!(netPrice > 0)) return;

                if (m_calculator == null) return;

                // This lock is on the same object the outer block already holds. Monitor locks are
                // reentrant, so it does not block.
                lock (m_calculatorLock)
                {
                    // Yearly price and time value are divided into coefficients and rounded to the
                    // minimum tick. For example, a model yearly price of 3.0 with a net price of
                    // 60 gives 0.05.
                    m_yearlyPrice.Price = calneVo.Extensions.RoundTick(m_calculator.YearlyPrice / netPrice, minTick);
                    SpareValueFour = calneVo.Extensions.RoundTick(m_calculator.TimeValue / netPrice, minTick);
                }

                // Convert values
                SpareValueFive = calneVo.Extensions.RoundTick(prop_ProfitLossPriceValue / netPrice, minTick);
                // Delta and time-value statistics are multiplied by the net underlying price, the
                // inverse of the division applied to prices above.
                prop_PositionDelta *= netPrice;
                prop_PositionTimeValue *= netPrice;
                prop_ContractDelta *= netPrice;
                prop_ContractTimeValue *= netPrice;
                prop_NotionalDelta_AssetCurrency *= netPrice;

                // The theoretical quote keeps its absolute Price and shows the coefficient as
                // DisplayPrice.
                if (theoreticalQuote != null)
                    theoreticalQuote.DisplayPrice = theoreticalQuote.Price / netPrice;
            }
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.GetTheoreticalQuotation
        public override TheoreticalQuotation GetTheoreticalQuotation(double realMarketVolatility)
        {
            // DisplayPrice is set only when the base returns a TheoreticalQuotation and
            // UnderlyingPrice is positive. The base result may be null, and null is then returned.
            object theoreticalResult = base.GetTheoreticalQuotation(realMarketVolatility);
            double undPrice = UnderlyingPrice;

            if (theoreticalResult is TheoreticalQuotation && undPrice > 0)
                (theoreticalResult as TheoreticalQuotation).DisplayPrice = (theoreticalResult as TheoreticalQuotation).Price / undPrice;

            return theoreticalResult as TheoreticalQuotation;
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.OnSettingTheoreticalBidPriceMethodHandler
        // Handler for the delegate. Invokes before m_theoreticalQuoteParams.BidPrice property change.
        private void OnSettingTheoreticalBidPriceMethodHandler(double value)
        {
            // With no positive underlying price, the absolute value itself is stored as the
            // coefficient. Rounding uses the minimum tick that fits the coefficient, not the
            // absolute price.
            double undPrice = UnderlyingPrice;
            double tmpBid = undPrice > 0 ? value / undPrice : value;

            m_nonUSDBid = calneVo.Extensions.RoundTick(tmpBid, GetMinTick(tmpBid));
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.OnSettingTheoreticalAskPriceMethodHandler
        // Handler for the delegate. Invokes before m_theoreticalQuoteParams.AskPrice property change.
        private void OnSettingTheoreticalAskPriceMethodHandler(double value)
        {
            // Same conversion as the bid handler, written to SpareValueOne.
            double undPrice = UnderlyingPrice;
            double tmpAsk = undPrice > 0 ? value / undPrice : value;

            SpareValueOne = calneVo.Extensions.RoundTick(tmpAsk, GetMinTick(tmpAsk));
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.OnSettingTheoreticalLastPriceMethodHandler
        // Handler for the delegate. Invokes before m_theoreticalQuoteParams.LastPrice property change.
        private void OnSettingTheoreticalLastPriceMethodHandler(double value)
        {
            // Same conversion as the bid handler, written to SpareValueTwo.
            double undPrice = UnderlyingPrice;
            double tmpLast = undPrice > 0 ? value / undPrice : value;

            SpareValueTwo = calneVo.Extensions.RoundTick(tmpLast, GetMinTick(tmpLast));
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.GetAmountByPriceQuantity
        // Returns NonUSD Amount by price and quantity
        public override double GetAmountByPriceQuantity(double price, double quantity)
        {
            // The price is a coefficient, so the underlying price turns it into money. For
            // example, 0.05 × 10 qty × point value 1 × lot 100 × underlying 50 gives 2500.
            return price * quantity * PointValue * LotSize * UnderlyingPrice;
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.GetTradeContractValue
        // Position value of one point
        internal virtual double GetTradeContractValue()
        {
            // Returns 0 when there is no trade list or symbol. Otherwise it is the net trade
            // quantity times the symbol's point value and lot size.
            if (m_trades == null || m_symbol == null) return 0;
            return m_trades.Quantity * m_symbol.PointValue * m_symbol.LotSize;
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.GetContractMultiplier
        // Contract value of one point
        internal virtual double GetContractMultiplier()
        {
            // The same multiplier without the quantity. It is 0 when no symbol is set.
            if (m_symbol == null) return 0;
            return m_symbol.PointValue * m_symbol.LotSize;
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.SetUnderlyingSettlementPrice
        // Settles Position
        protected override void SetUnderlyingSettlementPrice(double underlyingPrice)
        {
            // Rejects NaN, infinities, zero and negative prices before anything is stored.
            if (double.IsNaN(underlyingPrice) || double.IsInfinity(underlyingPrice) || underlyingPrice < double.Epsilon) return;

            // The settlement value is stored and GetSettlementResult is called even when the trade
            // list is missing below.
            settlement = underlyingPrice;
            GetSettlementResult();

            // Settlement fills use the bid coefficient, floored at double.Epsilon so the fill
            // price is never zero.
            double settlementPrice = m_nonUSDBid;
            if (settlementPrice < double.Epsilon) settlementPrice = double.Epsilon;

            if (m_trades == null || m_trades.Trades == null) return;

            // Replace the previous settlement trade
            Trade tmpSettleTrade = null;
            // Only the first trade with a SETTLEMENT source is found and removed before new
            // settlement trades are created.
            foreach (var trade in m_trades.Trades)
            {
                if (trade.OrderSource == OrderSource.SETTLEMENT)
                {
                    tmpSettleTrade = trade;
                    break;
                }
            }

            if (tmpSettleTrade != null)
                m_trades.RemoveTrade(tmpSettleTrade, false);

            // Flat produces the trades that close the position. Each is placed as a paper trade
            // and filled at coefficient × underlying price, with the coefficient also passed. For
            // example, 0.05 at 48 gives 2.4.
            List<Trade> newTrades = Flat(OrderSource.SETTLEMENT);
            if (newTrades == null || newTrades.Count <= 0) return;

            foreach (var trade in newTrades)
            {
                trade.PlacePaperTrading();
                trade.SetFilledPrice(settlementPrice * underlyingPrice, settlementPrice);
            }
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.GetLimitPrice
        // Gets Limit Price (Aggressive, Sweet, Passive or Executable)
        public override double GetLimitPrice(TradeLimitPrice type, double price, double qty)
        {
            // A zero quantity gives 0. MARKET returns the caller's price unchanged before any book
            // price is read.
            if (System.Math.Abs(qty) < double.Epsilon) return 0;
            if (type == TradeLimitPrice.MARKET) return price;

            // Limit prices are computed in coefficient units, from the stored bid and ask
            // coefficients.
            double nonUsdBidPrice = m_nonUSDBid;
            double nonUsdAskPrice = SpareValueOne;
            double undPrice = UnderlyingNetPrice;

            // Outside what-if analysis, a side marked theoretical is taken from the absolute
            // theoretical price divided by the net underlying price.
            if (!m_whatIfAnalysis)
            {
                // Theoretical prices are converted into underlying units
                if (BidIsTheoretical && undPrice > 0) nonUsdBidPrice = Bid / undPrice;
                if (AskIsTheoretical && undPrice > 0) nonUsdAskPrice = Ask / undPrice;
            }

            // Use Last if Bid or Ask is missing
            if (System.Math.Abs(nonUsdBidPrice) < double.Epsilon) nonUsdBidPrice = SpareValueTwo;
            // A missing side falls back to the last coefficient. If either side is still zero
            // after that, there is no usable book and 0 is returned.
            if (System.Math.Abs(nonUsdAskPrice) < double.Epsilon) nonUsdAskPrice = SpareValueTwo;
            if (System.Math.Abs(nonUsdBidPrice) < double.Epsilon || System.Math.Abs(nonUsdAskPrice) < double.Epsilon) return 0;

            // A positive qty is a buy and a negative qty a sell. Every step below is a fixed
            // 0.0005.
            switch (type)
            {
                case TradeLimitPrice.Aggressive:
                case TradeLimitPrice.MARKET:
                    // Aggressive crosses the spread: a buy pays the ask and a sell hits the bid.
                    return qty > 0 ? nonUsdAskPrice : nonUsdBidPrice;
                case TradeLimitPrice.JOIN:
                    // JOIN rests on the order's own side: a buy at the bid, a sell at the ask.
                    return qty > 0 ? nonUsdBidPrice : nonUsdAskPrice;
                case TradeLimitPrice.SPLIT:
                    // The midpoint is rounded to the nearest multiple of 0.0005, using
                    // Math.Round's default round-half-to-even. For example, bid 0.0512 and ask
                    // 0.0531 give 0.05215, which is 104.3 steps, rounded to 104, giving 0.052.
                    return (int)System.Math.Round((nonUsdBidPrice + nonUsdAskPrice) * 0.5 / 0.0005, 0) * 0.0005;
                case TradeLimitPrice.IMPROVE:
                    // IMPROVE moves one step inside the spread from the order's own side.
                    return qty > 0 ? nonUsdBidPrice + 0.0005 : nonUsdAskPrice - 0.0005;
                case TradeLimitPrice.SHAVE:
                    // SHAVE moves one step inside the spread from the opposite side.
                    return qty > 0 ? nonUsdAskPrice - 0.0005 : nonUsdBidPrice + 0.0005;
                case TradeLimitPrice.HIT_TAKE_PLUS:
                    // HIT_TAKE_PLUS goes one step beyond the opposite side.
                    return qty > 0 ? nonUsdAskPrice + 0.0005 : nonUsdBidPrice - 0.0005;
                case TradeLimitPrice.LIMIT_PRICE:
                    // LIMIT_PRICE returns the caller's price, and any type not listed gives 0.
                    return price;
                default:
                    return 0;
            }
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.OnOrderStatusNotification
        // Process Order Status Notification
        protected override void OnOrderStatusNotification(IDataFeed sender, RealMarketOrder order)
        {
            // Every exception is logged and swallowed, so a bad notification never propagates to
            // the data feed that raised it.
            try
            {
                // Only single orders for this symbol are handled, compared with CompareForOrders,
                // which must return zero.
                SingleRealMarketOrder rmOrder = order as SingleRealMarketOrder;
                if (rmOrder == null || rmOrder.Symbol == null || m_symbol == null) return;
                if (m_symbol.CompareForOrders(rmOrder.Symbol) != 0) return;

                if (m_trades == null)
                {
                    zalneBex.Logger.Iceberg.Debug("Missed trades in TradeOrder(s)/OrderNotification(s)!");
                    return;
                }

                // Process only orders placed for this security
                if (m_strategy != null && m_strategy.Settings != null && m_strategy.Settings.ProcessOrdersOnlyFromThisStrategy)
                {
                    // When the strategy restricts processing to its own orders, the order's Tag
                    // must be this security, checked by ID.
                    Security security = rmOrder.Tag as Security;
                    if (security == null || security.ID != ID) return;
                }

                // Filled order without a filled price
                if (rmOrder.FilledQuantity != 0 && rmOrder.FilledPrice < double.Epsilon) return;

                zalneBex.Logger.Iceberg.Debug("Order notification: " + rmOrder.ToString());

                // The order is skipped only when both account strings are non-empty and differ. If
                // either is empty, processing continues.
                if (rmOrder.Request.BrokerParameters != null && m_symbol.BrokerOrderParameters != null)
                {
                    string orderAccount = m_datafeed.GetAccountString(rmOrder.Request.BrokerParameters);
                    string symbolAccount = m_datafeed.GetAccountString(m_symbol.BrokerOrderParameters);

                    if (orderAccount != symbolAccount && !string.IsNullOrEmpty(orderAccount) && !string.IsNullOrEmpty(symbolAccount))
                    {
                        zalneBex.Logger.Iceberg.Debug(string.Format("Order account {0} differs from the security account {1}", orderAccount, symbolAccount));
                        return;
                    }
                }

                // An order without a strategy name takes this strategy's name.
                if (string.IsNullOrEmpty(rmOrder.StrategyName) && m_strategy != null)
                    rmOrder.StrategyName = m_strategy.Name;

                // An order that already has a trade is forwarded to that trade together with both
                // price conversion functions, and the statistics are recomputed. No new trade is
                // created.
                Trade newTrade = m_trades.FindTrade(rmOrder.ID);
                if (newTrade != null)
                {
                    zalneBex.Logger.Iceberg.Debug("Something wrong! Not filled, but filled");
                    newTrade.OnOrderStatusNotification(sender, rmOrder, GetTradePriceFromBrokerPrice, GetBrokerPriceFromTradePrice);
                    Calculate();
                    return;
                }

                zalneBex.Logger.Iceberg.Debug("Iceberg Order!" + Name);

                // A new trade is created only for Partial or InBook statuses.
                if (rmOrder.Status != OrderStatus.Partial && rmOrder.Status != OrderStatus.InBook && rmOrder.Status != OrderStatus.InBook) return;

                // The order's fill is a coefficient, so the absolute fill is that value times the
                // trade's net underlying price. Both values are stored.
                newTrade = new Trade(this, rmOrder);
                var filledPrice = newTrade.GetFilledPrice();
                newTrade.SetFilledPrice(filledPrice * newTrade.UnderlyingNetPrice, filledPrice);

                // The trade is added and Calculate runs before the event is fired, so listeners
                // see updated statistics.
                m_trades.AddTrade(newTrade);
                Calculate();
                FireOnAddTrade(newTrade);
            }
            catch (Exception err) { zalneBex.Logger.Iceberg.Error(err); }
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.GetTradePriceFromBrokerPrice
        // Retursns open position filled price
        public override double GetTradePriceFromBrokerPrice(double brokerPrice)
        {
            // Broker prices are coefficients. For example, 0.05 at an underlying of 50 gives 2.5,
            // and an underlying price of zero gives 0.
            double undPrice = UnderlyingPrice;
            return brokerPrice * undPrice;
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.GetOpenPositionFilledPrice
        // Returns open position filled price
        public override double GetOpenPositionFilledPrice(OpenPosition p)
        {
            // A null position gives NaN. Otherwise the position's average price is returned as it
            // is, with no unit conversion.
            if (p == null) return double.NaN;

            double? aveContractPriceInUnderlyingCurrency = p.AveragePrice;
            if (aveContractPriceInUnderlyingCurrency.HasValue) return aveContractPriceInUnderlyingCurrency.GetValueOrDefault();

            return p.AveragePrice;
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.GetConvertedBidRate
        internal virtual double GetConvertedBidRate() => m_nonUSDBid;

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.GetConvertedAskRate
        internal virtual double GetConvertedAskRate() => SpareValueOne;

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.AddTrade
        // Adds paper trades for the given quantity
        public override List<Trade> AddTrade(double qtyAmount, TradeLimitPrice priceType = TradeLimitPrice.Aggressive, double price = 0.0, OrderSource source = OrderSource.MANUAL)
        {
            // If trading is not allowed, null is returned before any list is created. The trade
            // list is created on demand before the quantity and strategy checks.
            if (!CanTrade) return null;

            if (m_trades == null) m_trades = GetNewTradeListInstance();

            // A zero quantity, or a missing strategy or settings, adds nothing and returns null.
            if (System.Math.Abs(qtyAmount) < double.Epsilon) return null;
            if (m_strategy == null || m_strategy.Settings == null) return null;

            // Security used for hedging accepts only hedging orders while global hedging is enabled
            if (m_useForHedge && source != OrderSource.HEDGING && m_strategy.Settings.GlobalHedgeEnable)
            {
                // While global hedging is on, a security marked for hedging rejects any
                // non-hedging source with a warning and null.
                beeUI.beeDialogs.ShowTaskMessage(galdaLio.Resources.Security.MessageCaption, string.Format(galdaLio.Resources.Security.HedgeSecurityWarning, Name), false, null);
                return null;
            }

            if (source == OrderSource.MANUAL && !m_strategy.CanExecuteManualOrders)
            {
                // When manual orders are blocked, users who fail the IsUserAdmin check get a
                // warning and null. Users who pass must still confirm.
                if (!galdaLio.Strategies.PayoffHighlightElement.IsUserAdmin(353, 316))
                {
                    string message = string.Format(galdaLio.Resources.Security.ManualOrdersNotAllowed, Name, m_strategy.GetSuggestedName());
                    beeUI.beeDialogs.ShowTaskMessage(galdaLio.Resources.Security.MessageCaption, message, false, null);
                    return null;
                }

                string confirmation = string.Format(galdaLio.Resources.Security.ManualOrderConfirmation, Name, m_strategy.GetSuggestedName());
                // Any dialog result other than 100 cancels. After confirmation, the strategy's
                // override is set.
                if (beeUI.beeDialogs.ShowTaskDialog(galdaLio.Resources.Security.ManualOrderConfirmation, confirmation, new string[] { galdaLio.Resources.Security.ApplyManual, galdaLio.Resources.Security.CancelManual }, null, "ManualOrderConfirmation", "Updated", false, "ApplyManual") != 100)
                    return null;

                m_strategy.OverrideCanExecuteManualOrders();
            }

            double num = qtyAmount;
            List<Trade> tradesList = new List<Trade>();
            bool orderSplit = false;

            if (m_strategy.Settings.AvoidStopAndReverseOrders && Symbol != null && this.DataFeed != null)
            {
                // A reversing order is split when the open position is non-zero, has the opposite
                // sign and is smaller in size. For example, a position of +5 with an order of -8
                // becomes a closing -5 trade and an opening -3 trade.
                OpenPosition pos = this.DataFeed.GetOpenPositionBySymbol(Symbol);
                if (pos != null && System.Math.Abs(pos.Quantity) > double.Epsilon
                    && System.Math.Sign(pos.Quantity) != System.Math.Sign(num)
                    && System.Math.Abs(num) > System.Math.Abs(pos.Quantity))
                {
                    // Split the order into a closing and an opening trade
                    double qty = num + pos.Quantity;
                    Loader.PaperTrade2 closingTrade = new Loader.PaperTrade2(this, -pos.Quantity, priceType, price, source);
                    Loader.PaperTrade2 openingTrade = new Loader.PaperTrade2(this, qty, priceType, price, source);

                    // Both legs are marked filled at once and added to the list in
                    // closing-then-opening order, which is also the order of the returned list.
                    closingTrade.SetOrderStatus(OrderStatus.Filled, true);
                    Trades.AddTrade(closingTrade);
                    tradesList.Add(closingTrade);

                    openingTrade.SetOrderStatus(OrderStatus.Filled, true);
                    Trades.AddTrade(openingTrade);
                    tradesList.Add(openingTrade);

                    orderSplit = true;
                }
            }

            if (!orderSplit)
            {
                // Without a split, one filled paper trade carries the whole quantity.
                Loader.PaperTrade2 trade1 = new Loader.PaperTrade2(this, num, priceType, price, source);
                trade1.SetOrderStatus(OrderStatus.Filled, true);
                Trades.AddTrade(trade1);
                tradesList.Add(trade1);
            }

            if (m_strategy != null)
            {
                // The strategy is always marked changed, but Calculate runs only when its events
                // are enabled.
                m_strategy.Changed = true;

                if (m_strategy.EventsEnabled)
                    Calculate();
            }

            foreach (Trade trade in tradesList)
            {
                // OnAddTrade is fired for each trade in the order it was created, after any
                // recalculation.
                FireOnAddTrade(trade);
            }

            return tradesList;
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.GetNewTradeListInstance
        // Returns new instance of a TradeList
        protected override TradeList GetNewTradeListInstance()
        {
            // Trades for this security are kept in an AverageLoadTradeList, which supplies the
            // AverageLoadPrice used by the AveragePrice display delegates.
            return (new Loader.AverageLoadTradeList(this));
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.GetNewTradeListInstance
        // Returns new instance of a TradeList
        protected override TradeList GetNewTradeListInstance(TradeList rhs)
        {
            return (new Loader.AverageLoadTradeList(this, rhs));
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.WriteBinaryState
        // Writes instrument attributes into a BinaryWriter
        internal override void WriteBinaryState(System.IO.BinaryWriter bw)
        {
            SaveBinaryWriter(bw, 542231839);
        }

        #endregion

        #region FXOptionFendetixBlackScholesPut-Delegates

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.NonUSDBidFormattedMethodHandler
        // Delagate for the "Bid" property.
        private string NonUSDBidFormattedMethodHandler()
        {
            // Reading NonUSDBid can rewrite the stored coefficient through its drift check. The
            // value is formatted with the invariant culture, so the decimal separator is always a
            // dot.
            double midValue = NonUSDBid;
            return midValue.ToString("F" + GetDecimalDigits(double.NaN).ToString(), CultureInfo.InvariantCulture);
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.NonUSDAskFormattedMethodHandler
        // Delagate for the "Ask" property.
        private string NonUSDAskFormattedMethodHandler() { double midValue = NonUSDAsk; return midValue.ToString("F" + GetDecimalDigits(double.NaN).ToString(), CultureInfo.InvariantCulture); }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.NonUSDLastFormattedMethodHandler
        // Delagate for the "Last" property.
        private string NonUSDLastFormattedMethodHandler() => (NonUSDLast).ToString("F" + GetDecimalDigits(double.NaN).ToString(), CultureInfo.InvariantCulture);

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.AveragePriceFormattedMethodHandler
        // "AveragePrice" property
        private string AveragePriceFormattedMethodHandler()
        {
            // Without trades, the formatted average is an empty string. Otherwise it uses one more
            // decimal digit than PriceDecimalDigits.
            if (m_trades == null) return string.Empty;

            double averagePrice = Trades.AverageLoadPrice;
            return averagePrice.ToString("F" + (PriceDecimalDigits + 1).ToString(), CultureInfo.InvariantCulture);
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.NonUSDProfitLossPriceFormattedMethodHandler
        // "NonUSDProfitLossPriceFormatted" property
        private string NonUSDProfitLossPriceFormattedMethodHandler() => (NonUSDProfitLossPriceValue).ToString(CultureInfo.InvariantCulture);

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.NonUSDBidMethodHandler
        // Delagate for the "Bid" property.
        private object NonUSDBidMethodHandler() => NonUSDBid;

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.NonUSDAskMethodHandler
        // Delagate for the "Ask" property.
        private object NonUSDAskMethodHandler() => NonUSDAsk;

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.NonUSDLastMethodHandler
        // Delagate for the "Last" property.
        private object NonUSDLastMethodHandler() => NonUSDLast;

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.AveragePriceMethodHandler
        // "AveragePrice" property
        private object AveragePriceMethodHandler()
        {
            // Without trades, the raw average is a boxed 0.0 rather than null.
            if (m_trades == null) return 0.0;
            return this.Trades.AverageLoadPrice;
        }

        //                                                                        // galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.NonUSDProfitLossPriceMethodHandler
        // "NonUSDProfitLossPriceValue" property
        private object NonUSDProfitLossPriceMethodHandler() { return NonUSDProfitLossPriceValue; }

        #endregion
    }
}
