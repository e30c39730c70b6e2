/*
 * Implements a call-option security that plugs a Black-Scholes calculator into the OptionCall base
 * and overrides exercise value, break-even, elasticity, time-value ratio and payoff, several of
 * which scale prices by the underlying's net "PRICE" value for the trading class and expiry. Each
 * constructor sets the same security type and installs a calculator. AddTrade checks permissions
 * and strategy settings, can split an order that would flip an open position into a closing trade
 * and a residual trade, registers the trades, recalculates when events are enabled, and then fires
 * one add-trade event per trade. Payoffs use theoretical repricing on a calculator copy until half
 * a day before expiry, and a strike-relative intrinsic term after that.
 */
using renlaVel.InterestRates;
using elbeRen;
using elbeRen;
using elbeRen;
using elbeRen;
using elbeRen;
using galdaLio.Analysis;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio.Resources;
using galdaLio.Serialization;
using galdaLio;
using galdaLio;
using App.Trading;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using galdaLio;
using beeTheoreticals;
using beeTheoreticals.VWAP;
using beeTheoreticals.YieldToMaturity;
using Common;
using DataFeed;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace galdaLio
{
    public class FXOptionFendetixBlackScholesCallCrypto : OptionCall
    {
        public FXOptionFendetixBlackScholesCallCrypto()
            : base()
        {
            m_securityType = SecurityType.FX_OPTION_FENDETIX_CRYPTO_BLACK_SCHOLES_CALL;

            // Without a rhs to copy from, every instance starts with a new default calculator.
            Calculator = new FXOptionCalcBlackScholesCallFendetix();
        }

        public FXOptionFendetixBlackScholesCallCrypto(IDataFeed df, SymbolSelection ss)
            : base(df, ss)
        {
            m_securityType = SecurityType.FX_OPTION_FENDETIX_CRYPTO_BLACK_SCHOLES_CALL;

            Calculator = new FXOptionCalcBlackScholesCallFendetix();
        }

        public FXOptionFendetixBlackScholesCallCrypto(FXOptionFendetixBlackScholesCallCrypto rhs)
            : base(rhs)
        {
            m_securityType = SecurityType.FX_OPTION_FENDETIX_CRYPTO_BLACK_SCHOLES_CALL;

            // Uses a clone of rhs's calculator, and falls back to a new default calculator when
            // rhs or its calculator is null.
            Calculator = rhs != null && rhs.Calculator != null ? (OptionCalc)rhs.Calculator.Clone() : new FXOptionCalcBlackScholesCallFendetix();
        }
        protected override double GetContractExerciseValue()
        {
            double netToExchange = 0;
            double netConvTaxes = 0;

            if (m_underlying == null) return 0;

            // Exercise value is PointValue * LotSize * Strike divided by the underlying net price;
            // e.g. 1 * 100 * 50 with net price 2 gives 2500, and a zero or negative net price
            // leaves the undivided product.
            netConvTaxes = PointValue * LotSize * Strike;

            netToExchange = m_underlying.GetNetPrice("PRICE", TradingClass, ExpiryDate, m_underlying.Last);

            if (netToExchange > 0) netConvTaxes /= netToExchange;

            return netConvTaxes;
        }
        protected override double GetBreakEvenPoint()
        {
            if (m_underlying == null) return 0;

            double strike = Strike;
            double avgPx = AverageLoadPrice;

            // When there is no average load price (below Epsilon), the settlement profit/loss
            // price is used instead.
            if (avgPx < double.Epsilon) avgPx = GetProfitLossPrice(ProfitLossPrice.SETTLEMENT);

            double expirationToUSD = m_underlying.GetNetPrice("PRICE", TradingClass, ExpiryDate, m_underlying.Last);

            // Example: strike 100, average price 2 and net price 1.5 give a break-even of 103.
            return strike + avgPx * expirationToUSD;
        }

        protected override double GetContractBreakEvenPoint(double avgPrice = double.NaN)
        {
            double be = 0;

            if (Calculator == null) return 0;

            if (m_underlying == null) return 0;

            be = Calculator.Strike;

            // NaN is the default that means no price was supplied, so the settlement price is
            // taken first.
            if (double.IsNaN(avgPrice))
            {
                avgPrice = GetProfitLossPrice(ProfitLossPrice.SETTLEMENT);
            }

            // If the price is still zero or negative, the annualized cost-of-carry theoretical
            // value is used when a theoretical quote exists.
            if (avgPrice < double.Epsilon)
            {
                if (theoreticalQuote != null)
                {
                    avgPrice = theoreticalQuote.GetValue((int)TheoreticalsType.ANNUALIZED_COST_OF_CARRY);
                }
            }

            // Break-even is the calculator's strike plus the price converted by the underlying net
            // price, and a negative result is clamped to zero.
            be += avgPrice * m_underlying.GetNetPrice("PRICE", TradingClass, ExpiryDate, m_underlying.Last);

            if (be < 0) return 0;

            return be;
        }

        public override double GetCommitment()
        {
            // Commitment is delta scaled by the position multiplier.
            return Delta * PositionMultiplier;
        }

        protected override double GetElasticity()
        {
            // A zero or negative bid or ask returns 0, which also keeps the division below from
            // dividing by zero.
            if (this.Bid <= 0 || this.Ask <= 0) return 0;

            // Example: delta 0.5, bid 2 and ask 2.5 give 0.5 * 2 / 6.25 = 0.16.
            return Delta * this.Bid / Math.Pow(this.Ask, 2);
        }

        protected override double GetTimeValueStrikeRatio(double timeValue)
        {
            if (double.IsNaN(timeValue)) return 0;

            if (Calculator == null) return 0;

            // A strike below Epsilon returns 0 because the strike is the divisor below.
            if (Calculator.Strike < double.Epsilon) return 0;

            if (m_underlying == null) return 0;

            // Time value is converted by the net price and expressed as a percentage of strike;
            // e.g. net price 1.2, time value 5 and strike 60 give 6 * 100 / 60 = 10.
            double time = m_underlying.GetNetPrice("PRICE", TradingClass, ExpiryDate, m_underlying.Last) * timeValue;
            time *= 100.0;

            double related = Calculator.Strike;

            return time / related;
        }

        public override List<Trade> AddTrade(double qtyAmount, TradeLimitPrice priceType = TradeLimitPrice.MKT, double price = 0, OrderSource source = OrderSource.MANUAL)
        {
            if (CanTrade == false) return null;

            // The trade list is created before the quantity and strategy checks, so it exists even
            // when the order is then rejected.
            if (m_trades == null) m_trades = GetNewTradeListInstance();

            if (Math.Abs(qtyAmount) < double.Epsilon) return null;

            if (m_strategy == null) return null;

            if (m_strategy.Settings == null) return null;

            // Securities used for hedging reject every non-hedging order while global hedging is
            // enabled.
            if (m_useForHedge == true && source != OrderSource.HEDGING && m_strategy.Settings.GlobalHedgeEnable == true)
            {
                UtilsUi.ShowErrorBox(Resources.Security.CannotManuallyModifyPortfolioHedge, string.Format(Resources.Security.OrderConfirm, this.Name));

                return null;
            }

            // When manual orders are disabled, administrators get a dialog and only an answer of
            // 100 lets the order go on, after the strategy's restriction is overridden; other
            // users get an error and no trade.
            if (source == OrderSource.MANUAL && m_strategy.CanExecuteManualOrders == false)
            {
                if (UnderlyingForward.IsAdministrator(49, 14))
                {
                    string message = string.Format(Resources.Security.ManualOrdersDisabled, this.Name, m_strategy.GetSuggestedName());

                    int answer = WarrantPut.ShowDialog<string, string, string, string, string, IWin32Window>(
                        Resources.Security.ManualOrdersDisabled,
                        message,
                        new string[] { Resources.Security.EnableManualOrders, Resources.Security.KeepManualOrdersDisabled },
                        null,
                        EquityChartTemplate.ResolveText(4, null, 129501545, 12),
                        EquityChartTemplate.ResolveText(4, null, 129501545, 12),
                        false,
                        EquityChartTemplate.ResolveText(2, null, 129501551, 12),
                        421,
                        395);

                    if (answer != 100) return null;

                    m_strategy.OverrideCanExecuteManualOrders();
                }
                else
                {
                    string message = string.Format(Resources.Security.ManualOrdersDisabledContactAdministrator, this.Name, m_strategy.GetSuggestedName());

                    UtilsUi.ShowErrorBox(Resources.Security.CannotManuallyModifyPortfolioHedge, message);

                    return null;
                }
            }

            double quantityFullLot = qtyAmount;

            List<Trade> trades = new List<Trade>();

            OpenPosition existingTrade = null;

            // The open position is looked up only when stop-and-reverse avoidance is on and both
            // the symbol and the data feed are set.
            if (m_strategy.Settings.AvoidStopAndReverseOrders && Symbol != null && this.DataFeed != null)
            {
                existingTrade = this.DataFeed.GetOpenPositionBySymbol(Symbol) as OpenPosition;
            }

            // The order is split only when it has the opposite sign to a non-zero open position
            // and a larger magnitude; otherwise one trade carries the whole quantity.
            if (existingTrade != null
                && Math.Abs(existingTrade.Quantity) > double.Epsilon
                && System.Math.Sign(existingTrade.Quantity) != System.Math.Sign(quantityFullLot)
                && System.Math.Abs(quantityFullLot) > System.Math.Abs(existingTrade.Quantity))
            {
                // Two trades: reduce quantity from current one
                // and open another position for the residual.
                double currQty = existingTrade.Quantity * -1;
                // Example: open quantity 10 and order -25 give currQty -10, which closes the
                // position, and nextQty -15 for the residual, so the two trades still add up to
                // the order.
                double nextQty = existingTrade.Quantity + quantityFullLot;

                var tCurr = new OptionTrade(this, currQty, priceType, price, source);

                var tNext = new OptionTrade(this, nextQty, priceType, price, source);

                if (tCurr == null || tNext == null)
                {
                    if (tCurr != null) tCurr.ReleaseResources();

                    if (tNext != null) tNext.ReleaseResources();

                    return null;
                }

                // Each trade gets its status set before it is added to the security's trade list
                // and to the returned list.
                tCurr.SetOrderStatus(default(OrderStatus), true);

                Trades.AddTrade(tCurr);

                trades.Add(tCurr);

                tNext.SetOrderStatus(default(OrderStatus), true);

                Trades.AddTrade(tNext);

                trades.Add(tNext);
            }
            else
            {
                var t = new OptionTrade(this, quantityFullLot, priceType, price, source);

                if (t == null) return null;

                t.SetOrderStatus(default(OrderStatus), true);

                // First trade: simple buy or sell.
                trades.Add(t);

                Trades.AddTrade(t);
            }

            // Marking the strategy changed happens for every accepted order, whether or not
            // recalculation follows.
            if (m_strategy != null) m_strategy.Changed = true;

            // Recalculation runs only when strategy events are enabled, and it comes before the
            // add-trade events are fired.
            if (m_strategy.EventsEnabled == true) Calculate();

            foreach (var t in trades)
            {
                FireOnAddTrade(t as Trade);
            }

            // The returned list holds one trade, or two in closing-then-residual order.
            return trades as List<Trade>;
        }

        protected override TradeList GetNewTradeListInstance()
        {
            // Trade lists for this security are persistent lists bound to it, both new ones and
            // copies of rhs.
            return new PersistentTradeList(this);
        }

        protected override TradeList GetNewTradeListInstance(TradeList rhs)
        {
            return new PersistentTradeList(this, rhs);
        }

        protected override Trade CreateTradeFromOrderStatusNotification(SingleRealMarketOrder order)
        {
            // Trades rebuilt from order-status notifications are option trades tied to this
            // security.
            return new OptionTrade(this, order);
        }

        public override double GetPayoffAt(double xPrice, DateTime analysisDate, double referencePrice, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            double ret = 0;

            try
            {
                if (IsDisposed) return 0;

                double posQty = 0;
                double tAvgPx = 0;

                // The selection decides which quantity and average price feed the payoff, and an
                // unknown selection returns 0.
                switch (selection)
                {
                    case TradeSelection.ALL:
                        posQty = this.Quantity;
                        tAvgPx = this.AverageLoadPrice;
                        break;
                    case TradeSelection.PAPER_TRADING:
                        posQty = this.PaperTradingQuantity;
                        tAvgPx = this.PaperTradingAverageLoadPrice;
                        break;
                    case TradeSelection.REAL_MARKET:
                        posQty = this.RealMarketQuantity;
                        tAvgPx = this.RealMarketAverageLoadPrice;
                        break;
                    default:
                        return 0;
                }

                // pv is signed by position quantity, so a short position flips the payoff.
                double pv = posQty * PointValue * LotSize;

                if (Math.Abs(posQty) < double.Epsilon) return 0;

                double settlPrice = 0;

                // An unset analysis date returns 0 instead of measuring time to expiry from
                // DateTime.MinValue.
                if (analysisDate == DateTime.MinValue) return 0;

                TimeSpan byMinutes = m_expiryDate - analysisDate;

                // Half a day or more before expiry the option is repriced theoretically at xPrice.
                if (byMinutes.TotalDays >= 0.5)
                {
                    // Pricing runs on a disposable copy of the calculator, so this security's own
                    // calculator is not moved to the analysis date; IsFXOption is switched off for
                    // pricing and set back before disposal.
                    using (OptionCalc csr = CreateOptionCalcCopy(true) as OptionCalc)
                    {
                        csr.IsFXOption = false;
                        csr.ChangeUnderlyingAtThisTime(analysisDate);
                        // When the recalculated volatility is below Epsilon, the underlying's
                        // historical volatility is used when there is an underlying.
                        double volat = PayoffRecalculateVolatility(referencePrice);

                        if (volat < double.Epsilon)
                        {
                            if (m_underlying != null)
                            {
                                volat = m_underlying.HistoricalVolatility;
                            }
                        }

                        csr.Volatility = volat;
                        settlPrice = csr.GetTheoreticalPrice(xPrice);
                        csr.IsFXOption = true;

                        // Payoff is pv * (theoretical price - average price); e.g. quantity 2,
                        // PointValue 1 and LotSize 100 give pv 200, so average 3 and theoretical 4
                        // yield 200.
                        ret = tAvgPx * -1 * pv // P/L is negative when quantity is positive == buy.
                            + settlPrice * pv;
                    }
                }
                else
                // If option is expiring, we calculate the distance with XPrice and multiply
                // it by PV; it means to calculate some sort of intrinsic value.
                {
                    // The payoff starts from the position's cost, and only an xPrice above strike
                    // adds (xPrice - strike) * pv / xPrice; e.g. pv 200, average 3, strike 100 and
                    // xPrice 125 give -600 + 40 = -560.
                    settlPrice = tAvgPx * -1 * pv;

                    if (xPrice > Calculator.Strike)
                    {
                        settlPrice -= (Calculator.Strike - xPrice) * pv / xPrice;
                    }

                    ret = settlPrice;
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
                ret = 0;
            }

            return ret;
        }

        protected override void GetAtExpiryPayoffArray_WithoutRealized(ref double[] dstBuffer, int numSteps, double x, double step, double pm, double multiplier)
        {
            // A null buffer, or one shorter than numSteps, is left unchanged.
            if (dstBuffer == null) return;

            if (dstBuffer.Length < numSteps) return;

            // Adds to the values already in the buffer, using the same intrinsic term as the
            // expiring branch of GetPayoffAt, while x advances by step; e.g. strike 100, x 120 and
            // multiplier 50 add 20 * 50 / 120 ≈ 8.33.
            for (int stp = 0; stp < numSteps; stp++)
            {
                if (x > Calculator.Strike)
                {
                    dstBuffer[stp] = dstBuffer[stp] - (Calculator.Strike - x) * multiplier / x;
                }
                x += step;
            }
        }

        internal override void WriteBinary(BinaryWriter writer)
        {
            // Binary serialization is handed to SaveBinaryWriter with a fixed numeric argument
            // specific to this class.
            SaveBinaryWriter(writer, 355151084);
        }
    }
}
