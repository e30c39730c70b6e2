/*
 * Models a put option on an FX pair whose Black-Scholes-style calculator is held in m_calculator
 * and read under m_calculatorLock. Premiums are quoted per unit of underlying, so break-even and
 * payoff figures multiply the premium by the underlying's net price, and intrinsic value is
 * divided by the price. AddTrade checks the strategy and the hedge and manual-order permissions
 * before it builds OptionTrade objects, adds them to the trade list, recalculates when events are
 * on and fires an add event for each trade. GetPayoffAt prices a disabled calculator copy before
 * expiry and falls back to intrinsic value near expiry.
 */
using elbeRen;
using elbeRen;
using galdaLio.Hedging;
using galdaLio.Strategies;
using galdaLio.Trades;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using Loader;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Windows.Forms;

namespace galdaLio.Options.FX
{
    #region FXOptionFendetixBlackScholesPutCrypto
    public partial class FXOptionFendetixBlackScholesPutCrypto : OptionPut
    {
        public FXOptionFendetixBlackScholesPutCrypto()
           : base()
        {
            // The security type and a fresh calculator are set after the base constructor, so this
            // class's values replace whatever the base assigned.
            m_securityType = SecurityType.FX_OPTION_BLACKSCHOLES_PUT_FENDETIX_CRYPTO;
            m_calculator = new FXOptionCalcBlackScholesPutFendetix();
        }
        public FXOptionFendetixBlackScholesPutCrypto(IDataFeed df, SymbolSelection ss)
            : base(df, ss)
        {
            m_securityType = SecurityType.FX_OPTION_BLACKSCHOLES_PUT_FENDETIX_CRYPTO;
            m_calculator = new FXOptionCalcBlackScholesPutFendetix();
        }
        /// <summary>
        /// The calculator is cloned under the source's lock so another thread cannot change it
        /// mid-copy. A null source or a source without a calculator gets a new default calculator.
        /// </summary>
        public FXOptionFendetixBlackScholesPutCrypto(FXOptionFendetixBlackScholesPutCrypto rhs)
            : base(rhs)
        {
            m_securityType = SecurityType.FX_OPTION_BLACKSCHOLES_PUT_FENDETIX_CRYPTO;//could not be rhs because of copy constructor called child class
            if(rhs != null && rhs.m_calculator != null)
            {
                lock (rhs.m_calculatorLock)
                {
                    m_calculator = rhs.m_calculator.Clone();
                }
            }
            else
                m_calculator = new FXOptionCalcBlackScholesPutFendetix();
        }

        /// <summary>
        /// Notional divided by the underlying net price. For example, point value 1, lot size 1000,
        /// strike 1.2 and price 4 give 300. There is no underlying or the price is zero, the result
        /// is 0.
        /// </summary>
        protected override double GetContractExerciseValue()
        {
            if(m_underlying == null)
                return (0);

            double pl_mult_strike = PointValue * LotSize * Strike;

            double price = m_underlying.GetNetPrice(m_lastCalcAnalysisDate, TradingClass, ExpiryDate, m_underlying.Last);
            if (price == 0)
                return (0);
            return (pl_mult_strike / price);
        }

        /// <summary>
        /// When no average load price exists, the ask is used instead. Unlike
        /// GetContractBreakEvenPoint, the result is not clamped, so it can be negative.
        /// </summary>
        protected override double GetBreakEvenPoint()
        {
            if (m_underlying == null)
                return (0);

            double strike = this.Strike;
            double x = this.AverageLoadPrice;
            if (x == 0)
                x = GetProfitLossPrice(ProfitLossPrice.ASK);

            double yPrice = m_underlying.GetNetPrice(m_lastCalcAnalysisDate, TradingClass, ExpiryDate, m_underlying.Last);
            return (strike - x * yPrice);
        }

        /// <summary>
        /// The strike is copied inside the lock, and the rest runs outside it. The premium falls
        /// back from the given value to the ask, then to the theoretical quote when the ask is
        /// below epsilon. For example, strike 100, premium 0.02 and underlying 4000 give 100 − 80 =
        /// 20. A premium of 0.03 would give −20, which is clamped to 0.
        /// </summary>
        protected override double GetContractBreakEvenPoint(double avgPrice = double.NaN)
        {
            double value;
            lock (this.m_calculatorLock)
            {
                if (m_calculator == null || this.m_underlying == null)
                    return (0d);
                value = m_calculator.Strike;
            }
            if (double.IsNaN(avgPrice) || avgPrice == 0)
                avgPrice = this.GetProfitLossPrice(ProfitLossPrice.ASK);
            if (avgPrice < double.Epsilon)
            {
                if (this.theoreticalQuote != null)
                    avgPrice = this.theoreticalQuote.Price;
            }
            double underlyingValue = m_underlying.GetNetPrice(m_lastCalcAnalysisDate, TradingClass, ExpiryDate, m_underlying.Last);
            value -= (avgPrice * underlyingValue);
            if (value < 0)
                value = 0;
            return value;
        }

        /// <summary>
        /// Delta scaled by the position multiplier.
        /// </summary>
        public override double GetCommitment()
        {
            return (Delta * PositionMultiplier);
        }

        /// <summary>
        /// Delta times bid over ask squared. For example, delta 0.5, bid 2 and ask 4 give 0.0625. A
        /// zero bid or ask gives 0.
        /// </summary>
        protected override double GetElasticity()
        {
            if (this.Bid == 0)
                return (0);
            if (Ask == 0)
                return (0);
            return (Delta * this.Bid / System.Math.Pow(Ask, 2));
        }

        /// <summary>
        /// The time value is converted by the underlying net price and expressed as a percentage of
        /// strike. For example, price 50, time value 2 and strike 100 give 100. A zero or NaN time
        /// value, a missing calculator or a strike below epsilon gives 0.
        /// </summary>
        protected override double GetTimeValueStrikeRatio(double timeValue)
        {
            if (timeValue == 0)
                return (0);
            if (double.IsNaN(timeValue))
                return (0);
            double value = 0;
            lock (m_calculatorLock)
            {
                if (m_calculator == null)
                    return (0);
                else if (m_calculator.Strike < double.Epsilon)
                    return (0);
                else
                    value = m_calculator.Strike;
            }
            return (m_underlying.GetNetPrice(m_lastCalcAnalysisDate, TradingClass, ExpiryDate, m_underlying.Last) * timeValue * 100 / value);
        }

        /// <summary>
        /// Returns the created trades, or null when nothing is created. A list exists only when at
        /// least one trade was added.
        /// </summary>
        public override List<Trade> AddTrade(double qtyAmount, TradeLimitPrice priceType = TradeLimitPrice.LIMIT_PRICE, double price = 0.0, OrderSource source = OrderSource.MANUAL)
        {
            if (!CanTrade)
                return (null);

            if (m_trades == null)
                m_trades = GetNewTradeListInstance();

            if (Math.Abs(qtyAmount) < double.Epsilon)
                return (null);

            if (m_strategy == null)
                return (null);
            if (m_strategy.Settings == null)
                return (null);

            // While this instrument is used for hedging and global hedging is on, only orders from
            // the hedging source are accepted. Any other order shows a message and nothing is
            // traded.
            if (m_useForHedge && source != OrderSource.HEDGING && m_strategy.Settings.GlobalHedgeEnable)
            {
                FXOptionFendetixBlackScholesPut.CreateMessageDialog<IWin32Window, string, string>(galdaLio.Resources.Security.GetOwnerWindow(), AutoHedgeNormal.FormatMessage<object, string>(galdaLio.Resources.Security.GetHedgeEnabledMessage(), Name, 446, 463), false, null, 135, 139);
                return (null);
            }

            // When the strategy blocks manual orders, non-admins get an error and null. Admins
            // must confirm the dialog, and the strategy's override is called only after they
            // confirm.
            if (source == OrderSource.MANUAL && !m_strategy.CanExecuteManualOrders)
            {
                if (!PayoffHighlightElement.IsUserAdmin(942, 1011))
                {
                    string deniedMessage = SuspendedStrategyData.FormatText<object, string, object>(galdaLio.Resources.Security.GetManualOrdersDeniedText(), Name, m_strategy.GetSuggestedName(), 986, 1012);
                    FXOptionBinaryCallWindow.ShowErrorForm<IWin32Window, string, string>(galdaLio.Resources.Security.GetOwnerWindow(), deniedMessage, false, null, 210, 'Þ');
                    return (null);
                }

                string confirmMessage = SuspendedStrategyData.FormatText<object, string, object>(galdaLio.Resources.Security.GetManualOrdersConfirmText(), Name, m_strategy.GetSuggestedName(), 340, 378);
                if (FXOptionTouchPutWindow.ShowDialog<string, string, string, IWin32Window, string, string>(galdaLio.Resources.Security.GetManualOrdersConfirmText(), confirmMessage, new string[] { galdaLio.Resources.Security.GetYesText(), galdaLio.Resources.Security.GetNoText() }, null, OptionBAWCall.DecodeString(11, 3, 1462267966), OptionBAWCall.DecodeString(1, 6, 1462267963), false, OptionBAWCall.DecodeString(13, 4, 1462267961), 236, 171) != 100)
                    return (null);

                m_strategy.OverrideCanExecuteManualOrders();
            }

            double totalAmountToExecute = qtyAmount;
            List<Trade> res = new List<Trade>();

            // The open position is looked up only when the strategy avoids stop-and-reverse
            // orders.
            OpenPosition openPosition = null;
            if (m_strategy.Settings.AvoidStopAndReverseOrders && Symbol != null && this.DataFeed != null)
                openPosition = this.DataFeed.GetOpenPositionBySymbol(Symbol);

            // An order that crosses through zero is split into a trade that closes the open
            // position and a trade that opens the remainder. For example, an open position of +5
            // and an order of −8 give trades of −5 and −3. An order that only reduces the
            // position, or reaches exactly zero, stays as one trade.
            if (openPosition != null
                && Math.Abs(openPosition.Quantity) > double.Epsilon
                && Math.Sign(openPosition.Quantity) != Math.Sign(totalAmountToExecute)
                && Math.Abs(totalAmountToExecute) > Math.Abs(openPosition.Quantity))
            {
                OptionTrade closingTrade = new OptionTrade(this, -openPosition.Quantity, priceType, price, source);
                OptionTrade openingTrade = new OptionTrade(this, totalAmountToExecute + openPosition.Quantity, priceType, price, source);
                if (closingTrade == null || openingTrade == null)
                {
                    if (closingTrade != null)
                        closingTrade.Release();
                    if (openingTrade != null)
                        openingTrade.Release();
                    return (null);
                }

                // Each trade is marked Created before it enters the trade list. Add events fire
                // only after every trade is added and the strategy has recalculated.
                closingTrade.SetOrderStatus(OrderStatus.Created, true);
                Trades.AddTrade(closingTrade);
                res.Add(closingTrade);
                openingTrade.SetOrderStatus(OrderStatus.Created, true);
                Trades.AddTrade(openingTrade);
                res.Add(openingTrade);
            }
            else
            {
                Trade S = new OptionTrade(this, totalAmountToExecute, priceType, price, source);
                if (S == null)
                    return (null);

                S.SetOrderStatus(OrderStatus.Created, true);
                Trades.AddTrade(S as OptionTrade);
                res.Add(S);
            }

            // The strategy is flagged as changed in every case, but Calculate runs only when its
            // events are enabled.
            if (m_strategy != null)
            {
                m_strategy.Changed = true;
                if (m_strategy.EventsEnabled)
                    Calculate();
            }

            foreach (Trade trade in res)
                FireOnAddTrade(trade);

            return (res);
        }

        #region Trade Creation
        protected override Trade CreateTradeFromOrderStatusNotification(SingleRealMarketOrder order)
        {
            return new OptionTrade(this, order);
        }
        /// <summary>
        /// Both overloads return a BinaryTradeList bound to this option. The second builds the list
        /// from an existing one.
        /// </summary>
        protected override TradeList GetNewTradeListInstance()
        {
            return new BinaryTradeList(this);
        }
        protected override TradeList GetNewTradeListInstance(TradeList rhs)
        {
            return new BinaryTradeList(this, rhs);
        }
        #endregion

        #region Payoff and at Expiry
        /// <summary>
        /// Gives the profit or loss for the selected trades at underlying price xPrice and
        /// analysisDate. A disposed option, zero quantity or an unset date gives 0, and any
        /// exception is logged and also gives 0.
        /// </summary>
        public override double GetPayoffAt(double xPrice, DateTime analysisDate, double referencePrice, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            double res = 0;
            try
            {
                if (IsDisposed == true)
                    return (0);

                double value = 0;
                double quantity = 0;
                double multiplier = 0;

                switch (selection)
                {
                    case TradeSelection.ALL:
                        {
                            quantity = this.Quantity;
                            value = AverageLoadPrice;
                            break;
                        }
                    case TradeSelection.PAPER_TRADING:
                        {
                            quantity = PaperTradingQuantity;
                            value = PaperTradingAverageLoadPrice;
                            break;
                        }
                    case TradeSelection.REAL_MARKET:
                        {
                            quantity = RealMarketQuantity;
                            value = RealMarketAverageLoadPrice;
                            break;
                        }
                    default:
                        return (0);
                }
                // The multiplier carries the sign of the quantity, so short positions get the
                // opposite payoff.
                multiplier = quantity * PointValue * LotSize;
                if(Math.Abs(quantity) < double.Epsilon)
                    return (0);
                if(analysisDate == DateTime.MinValue)
                    return (0);
                // Half a day or more before expiry the payoff uses a full model price. Nearer
                // expiry only intrinsic value is used.
                if ((this.m_expiryDate - analysisDate).TotalDays >= 0.5)
                {
                    // A disposable copy of the calculator is priced so the live calculator is left
                    // untouched. It is disabled while the date, volatility and underlying price
                    // are set, then enabled before its price is read. The result is (model price −
                    // premium) × multiplier, and this branch returns directly.
                    using (System.IDisposable clonedThis = this.CreateOptionCalcCopy())
                    {
                        OptionCalc calce = clonedThis as OptionCalc;
                        FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calce, false, '˾', 707);
                        FXOptionDoubleTouchWindow.SetAnalysisDate<OptionCalc>(calce, analysisDate, 428, 418);
                        // A volatility below epsilon is replaced by the underlying's historical
                        // volatility.
                        double vol = PayoffRecalculateVolatility(referencePrice);
                        if (vol < double.Epsilon && m_underlying != null)
                            vol = m_underlying.HistoricalVolatility;
                        FXOptionCallWindowBarrierDownIn.ApplyCalculatorInputs<OptionCalc>(calce, vol, 291, 323);
                        ChainSelection.SetUnderlyingPrice<OptionCalc>(calce, xPrice, 154, 234);
                        FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calce, true, '¥', 152);
                        res = -value * multiplier - -calce.Price * multiplier;
                    }
                    return (res);
                }
                else
                    res = -value * multiplier;
                // Intrinsic value for a put, paid in units of the underlying. For example, strike
                // 100, price 80 and multiplier 10 add (100 − 80) × 10 / 80 = 2.5 to the payoff.
                lock (m_calculatorLock)
                {
                    if (xPrice < m_calculator.Strike)
                        res -= (xPrice - m_calculator.Strike) * multiplier / xPrice;
                }
            }
            catch(Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
                res = 0;
            }
            return (res);
        }
        /// <summary>
        /// Adds the intrinsic put payoff, divided by the price, to each of the first numSteps
        /// entries. The entries cover prices from x upward in increments of step, and values
        /// already in the buffer are kept. The strike is read once under the lock. When the buffer
        /// is null or too short, it is left unchanged.
        /// </summary>
        protected override void GetAtExpiryPayoffArray_WithoutRealized(ref double[] dstBuffer, int numSteps, double x, double step, double pm, double multiplier)
        {
            if (dstBuffer == null)
                return;
            if (dstBuffer.Length < numSteps)//numstep is not length-1;
                return;
            int i = 0;
            double strike = 0;
            lock (m_calculatorLock)
            {
                strike = m_calculator.Strike;
            }
            while (true)
            {
                if (i >= numSteps)
                    break;
                
                if (x < strike)
                    dstBuffer[i] -= (x - strike) * multiplier / x;
                
                x += step;
                i++;
            }
        }

        #endregion

        /// <summary>
        /// Registers the resolver once, before the type is first used.
        /// </summary>
        [SecuritySafeCritical]
        static FXOptionFendetixBlackScholesPutCrypto()
        {
            FXOptionBinaryCall.EnsureResolverRegistered();
        }
        /// <summary>
        /// Delegates serialization to SaveBinaryWriter with a fixed constant.
        /// </summary>
        internal override void WriteBinaryState(BinaryWriter writer)
        {
            SaveBinaryWriter(writer, 345447346);
        }

        /// <summary>
        /// Returns the grid cell for the row and key only when c XOR x equals 24. Otherwise it
        /// returns null.
        /// </summary>
        [SecuritySafeCritical]
        internal static GridCell FindGridCell<T0, T1, T2>(T1 grid, T0 row, T2 key, short x, char c) where T0 : GridRow where T1 : beeUI.beeSuperGrid
        {
            if (((c ^ x) - 24) == 0)
                return (grid.GetCell(row, (object)key) as GridCell);
            return (null);
        }

        /// <summary>
        /// Returns the source's enumerator only when b XOR d equals 2. Otherwise it returns null.
        /// </summary>
        [SecuritySafeCritical]
        internal static IEnumerator GetEnumeratorFor<T0>(T0 source, char b, char d) where T0 : IEnumerable
        {
            if (((b ^ d) - 2) == 0)
                return (source.GetEnumerator());
            return (null);
        }

        /// <summary>
        /// Sets the selection's expiry only when a XOR v equals 23. Otherwise the selection is left
        /// unchanged.
        /// </summary>
        [SecuritySafeCritical]
        static internal void SetExpiry<T0>(T0 selection, System.DateTime expiry, int a, int v) where T0 : DataFeed.OptionChainTradingClassExpirySelection
        {
            if (((a ^ v) - 23) == 0)
                selection.Expiry = expiry;
        }
    }
    #endregion
}
