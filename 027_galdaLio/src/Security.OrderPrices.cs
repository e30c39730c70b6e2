/*
 * Part of the Security class that turns market data and the attached trade list into derived
 * price, profit and loss, risk and order-pricing values. The parameterless Calculate reuses the
 * last analysis date and delegates to Calculate(DateTime, Boolean), which stores that date,
 * processes the tick cache and, unless fast calculations are requested, refreshes the cached prop_
 * fields in a fixed order. Earlier results feed later ones: the profit and loss price feeds the
 * unrealized figures and the hedge amount, and the position multiplier feeds the position greeks.
 * GetLimitPrice derives an order limit from bid, ask or last and a minimum tick, while the virtual
 * price helpers and TradeList factories let derived securities change pricing and trade-list
 * construction.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using elbeRen;
using beeTheoreticals;
using DataFeed;
using elbeRen;
using elbeRen;
using elbeRen;
using zalneBex;
using elbeRen;
using elbeRen;
using elbeRen;
using galdaLio.Resources;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Trades;
using galdaLio;
using beeNetwork;
using galdaLio;
using galdaLio.Underlyings;
using Montecarlo;
using veltaNix;
using renlaVel;
using galdaLio;
using galdaLio;
using System.Xml.Serialization;
using galdaLio;

namespace galdaLio
{
    public partial class Security : IDisposable
    {
        #region Local methods and helpers
        /// <summary>
        /// Forwards the closing event to every trade first so any of them can set e.Cancel; the DOM
        /// view reference is dropped only if the form is really going to close.
        /// </summary>
        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_trades != null && m_trades.Trades != null)
            {
                foreach (var item in m_trades.Trades)
                {
                    item.OnFormClosing(sender, e);
                }
            }
            if (!e.Cancel)
            {
                domView = null;
            }
        } //HandleFormClosing

        /// <summary>
        /// Get trade price from broker price.
        /// </summary>
        /// <param name="brokerPrice">Price at brokerage</param>
        /// <returns>Trade price</returns>
        public virtual Double GetTradePriceFromBrokerPrice(Double brokerPrice)
        {
            // Base behaviour is the identity; derived securities can override it to convert a
            // brokerage quote into the trade price scale.
            return brokerPrice;
        } //GetTradePriceFromBrokerPrice

        /// <summary>
        /// Gets the position price for margins.
        /// </summary>
        /// <param name="p">The position.</param>
        /// <returns>System.Double.</returns>
        public virtual double GetOpenPositionFilledPrice(OpenPosition p)
        {
            // A null position yields NaN rather than an exception, so any margin arithmetic built
            // on it also becomes NaN.
            if (p == null)
            {
                return Double.NaN;
            }
            else
            {
                return p.AveragePrice;
            }
        } //GetOpenPositionFilledPrice

        /// <summary>
        /// Returns a new instance of <see cref="TradeList"/>.
        /// </summary>
        /// <returns></returns>
        protected virtual TradeList GetNewTradeListInstance()
        {
            // Factory hook so derived securities can supply their own TradeList subtype bound to
            // this security.
            return new TradeList(this);
        } //GetNewTradeListInstance

        /// <summary>
        /// Returns a new instance of <see cref="TradeList"/>
        /// with a previous <see cref="TradeList"/> as constructor.
        /// </summary>
        /// <param name="rhs"></param>
        /// <returns></returns>
        protected virtual TradeList GetNewTradeListInstance(TradeList rhs)
        {
            // Same hook as the parameterless overload, building the new list from an existing one.
            return new TradeList(this, rhs);
        } //GetNewTradeListInstance
        #endregion

        #region Calculation functions
        /// <summary>
        /// Returns the given price unchanged.
        /// </summary>
        /// <param name="brokerPrice">Price</param>
        /// <returns>Price</returns>
        internal virtual Double AdjustPrice(Double brokerPrice)
        {
            return brokerPrice;
        } //AdjustPrice

        /// <summary>
        /// Returns the Bid.
        /// </summary>
        /// <returns></returns>
        internal virtual Double GetBidPrice()
        {
            return Bid;
        } //GetBidPrice

        /// <summary>
        /// Returns the Ask.
        /// </summary>
        /// <returns></returns>
        internal virtual Double GetAskPrice()
        {
            return Ask;
        } //GetAskPrice
        #endregion

        #region Public methods
        /// <summary>
        /// Calculate security values.
        /// </summary>
        public virtual void Calculate()
        {
            // DateTime.MinValue marks that no calculation has run yet, so DateTime.Now is used
            // only the first time; later calls repeat the stored date, e.g. a run at a given date
            // followed by Calculate() recalculates at that same date.
            DateTime analysisDate = DateTime.Now;
            if (this.m_lastCalcAnalysisDate!=DateTime.MinValue)
            {
                analysisDate = this.m_lastCalcAnalysisDate;
            };
            Calculate(analysisDate);
        }//Calculate

        /// <summary>
        /// Recalculates all the security values.
        /// </summary>
        /// <param name="analysisDate">Calculation date.</param>
        /// <param name="fastCalculations">If <c>true</c> calculations are fast, if <c>false</c> are slow</param>
        public virtual void Calculate(DateTime analysisDate, Boolean fastCalculations = false)
        {
            // Stored before anything else, so even a fast calculation updates the date that the
            // parameterless overload reuses.
            m_lastCalcAnalysisDate = analysisDate;
            // Runs in both modes; with fastCalculations true this tick processing is the only work
            // done.
            ProcessTickCache();
            if (!fastCalculations)
            {
                // Computed first because the unrealized amount, the unrealized percent and the
                // hedge amount below all depend on it.
                prop_ProfitLossPriceValue = GetProfitLossPrice();

                if (m_trades != null)
                {
                    // Re-attached on every full pass, and the trades are rebuilt when their list
                    // is still null.
                    m_trades.AttachToSecurity(this);
                    if (m_trades.Trades == null)
                    {
                        m_trades.ReCalculate();
                    }

                    // A flat position resets the peak profit, so the peak below only covers the
                    // position currently held.
                    if (m_trades.Quantity == 0)
                    {
                        m_currentPositionMaxProfit = 0.0;
                    }
                    // Pending orders force a recalculation on every full pass, even if the list
                    // was just rebuilt above.
                    if (m_trades.HasPendingOrders)
                    {
                        m_trades.ReCalculate();
                    }
                }
                else
                {
                    m_currentPositionMaxProfit = 0.0;
                }

                Double dUnRealized = GetUnRealized(prop_ProfitLossPriceValue);
                // Keeps a running peak of unrealized profit: successive values 50, 120 and 80
                // leave 120.
                if (dUnRealized > m_currentPositionMaxProfit)
                {
                    m_currentPositionMaxProfit = dUnRealized;
                }
                prop_bidExpired = GetPriceExpired(BidLastTick, analysisDate);
                prop_askExpired = GetPriceExpired(AskLastTick, analysisDate);
                prop_lastExpired = GetPriceExpired(LastLastTick, analysisDate);
                Boolean? bInSession;
                prop_InSession = this.CalculateIsInSession(analysisDate, out bInSession);

                // Tick timeout defaults to 60 seconds; a strategy setting in seconds replaces it,
                // e.g. TickTimeout 30 gives 30000 ms.
                Int32 nMillisecondsCount = 60000;
                if (m_strategy != null)
                {
                    if (m_strategy.Settings != null)
                    {
                        nMillisecondsCount = (Int32)(m_strategy.Settings.TickTimeout * 1000L);
                    }
                }//if
                prop_BidStatusColor = GetColorStatus(BidLastTick, nMillisecondsCount, BidIsTheoretical);
                prop_AskStatusColor = GetColorStatus(AskLastTick, nMillisecondsCount, AskIsTheoretical);
                prop_LastStatusColor = GetColorStatus(LastLastTick, nMillisecondsCount, false);
                prop_MinTick = GetMinTick();
                prop_PriceDecimalDigits = GetDecimalDigits(prop_MinTick);
                prop_PositionMultiplier = GetPositionValue();
                // Spread as a percentage of the ask, e.g. Bid 99 and Ask 100 give 1.0; an ask at
                // or near zero gives 0 instead of dividing by zero.
                prop_SpreadPercent = Ask < Double.Epsilon ? 0.0 : (Ask - Bid) * 100.0 / Ask;
                // Ratio of bid size to ask size, e.g. 300 over 100 gives 3; an empty ask size
                // gives the neutral value 1.0.
                prop_MarketPressure = m_askSize < Double.Epsilon ? 1.0 : (m_bidSize / m_askSize);

                #region UnRealized
                UnRealized_AssetCurrency = dUnRealized;
                // Percent change of the P/L price against the average load price, e.g. 110 against
                // 100 gives 10, negated to -10 for a short (negative) quantity; missing prices or
                // trades give 0.
                if (prop_ProfitLossPriceValue > Double.Epsilon && m_trades != null && m_trades.AverageLoadPricePosition > Double.Epsilon)
                {
                    prop_UnRealizedPercent = (prop_ProfitLossPriceValue * 100 / m_trades.AverageLoadPricePosition) - 100;
                    if (m_trades.Quantity < 0)
                    {
                        prop_UnRealizedPercent = -prop_UnRealizedPercent;
                    }
                }
                else
                {
                    prop_UnRealizedPercent = 0.0;
                }
                #endregion

                #region Realized, MarkToMarket and BrokerCosts
                prop_Realized_AssetCurrency = GetRealized_AssetCurrency();
                prop_Realized = GetRealized();

                prop_TotalBrokerCosts = GetTotalBrokerCosts();

                prop_MarkToMarket = GetMarkToMarket();

                if (m_trades != null)
                {
                    // Runs after the realized, cost and mark-to-market values so the trades can
                    // split the same unrealized amount computed above.
                    m_trades.CalculateUnRealizedParts(dUnRealized);
                }
                #endregion

                #region Commitment
                prop_Commitment = GetCommitment();
                #endregion

                #region TotalCorrection
                prop_TotalCorrection = GetAmountToHedge(prop_ProfitLossPriceValue);
                #endregion

                // Delta uses GetCurrentPositionValue, while the other position greeks use the
                // multiplier computed earlier in this pass.
                prop_PositionDelta = Delta * GetCurrentPositionValue();
                prop_PositionGamma = Gamma * prop_PositionMultiplier;
                prop_PositionTheta = Theta * prop_PositionMultiplier;
                prop_PositionVega = Vega * prop_PositionMultiplier;
                prop_PositionRho = Rho * prop_PositionMultiplier;
                // Position time value is sign-inverted, unlike the contract time value below.
                prop_PositionTimeValue = TimeValue * prop_PositionMultiplier * -1.0;
                prop_PositionVanna = Vanna * prop_PositionMultiplier;
                prop_PositionVomma = Vomma * prop_PositionMultiplier;
                prop_PositionCharm = Charm * prop_PositionMultiplier;
                prop_PositionVeta = Veta * prop_PositionMultiplier;
                prop_PositionColor = ColorGreek * prop_PositionMultiplier;
                prop_PositionSpeed = Speed * prop_PositionMultiplier;
                prop_PositionUltima = Ultima * prop_PositionMultiplier;
                prop_PositionZomma = Zomma * prop_PositionMultiplier;

                Double dContractMultiplier = GetUnitValue();

                // As with the position figures, contract delta uses GetCurrentUnitValue and the
                // other contract greeks use GetUnitValue.
                prop_ContractDelta = Delta * GetCurrentUnitValue();
                prop_ContractGamma = Gamma * dContractMultiplier;
                prop_ContractTheta = Theta * dContractMultiplier;
                prop_ContractVega = Vega * dContractMultiplier;
                prop_ContractRho = Rho * dContractMultiplier;
                prop_ContractTimeValue = TimeValue * dContractMultiplier;
                prop_ContractVanna = Vanna * dContractMultiplier;
                prop_ContractVomma = Vomma * dContractMultiplier;
                prop_ContractCharm = Charm * dContractMultiplier;
                prop_ContractVeta = Veta * dContractMultiplier;
                prop_ContractColor = ColorGreek * dContractMultiplier;
                prop_ContractSpeed = Speed * dContractMultiplier;
                prop_ContractUltima = Ultima * dContractMultiplier;
                prop_ContractZomma = Zomma * dContractMultiplier;

                prop_DeltaPercent = GetDeltaPercent(analysisDate);
                prop_PendingDeltaPercent = GetPendingDeltaPercent();

                prop_ResidualValue = GetResidualValue();

                // Defaults to 1.0, and a zero or negative rate from the strategy is replaced by
                // 1.0 so the notional conversions neither collapse to zero nor flip sign.
                Double dCurrentExchangeRate = 1.0;
                if (m_strategy != null)
                {
                    if (m_strategy.MonetaryExchangeInfo != null)
                    {
                        dCurrentExchangeRate = m_strategy.MonetaryExchangeInfo.CurrentExchangeRate;
                    }
                }
                if (dCurrentExchangeRate <= 0.0)
                {
                    dCurrentExchangeRate = 1.0;
                }

                prop_NotionalDelta_AssetCurrency = GetNotionalDelta_AssetCurrency(dCurrentExchangeRate);
                // Depends on the asset-currency notional computed just above, so these two lines
                // must stay in this order.
                prop_NotionalDelta = GetNotionalDelta(prop_NotionalDelta_AssetCurrency, dCurrentExchangeRate);

                // Bid and ask volumes change only when the lookup returns a TimeAndSales object;
                // otherwise the previous volumes are kept.
                Object objectTimeSales = Loader.WarrantPricingInputs.FindTimeAndSales(Symbol, 105, '!');
                if (objectTimeSales is TimeAndSales)
                {
                    m_bidVolume = ((TimeAndSales)objectTimeSales).BidVolume;
                    m_askVolume = ((TimeAndSales)objectTimeSales).AskVolume;
                }//if (objectTimeSales is TimeAndSales)
            }//if
        } //Calculate

        /// <summary>
        /// Gets the limit price of an order.
        /// </summary>
        /// <param name="type">Kind of limit price</param>
        /// <param name="price">Price given by the user</param>
        /// <param name="qty">Order quantity, negative when selling</param>
        /// <returns>Limit price, 0 when it cannot be determined</returns>
        public virtual double GetLimitPrice(TradeLimitPrice type, double price, double qty)
        {
            // A zero quantity returns 0 before any other check, even for a user-defined price.
            if (Math.Abs(qty) < Double.Epsilon)
            {
                return 0.0;
            }
            // A user-defined price is returned as given, without tick rounding or market checks.
            if (type == TradeLimitPrice.USER_DEFINED_PRICE)
            {
                return price;
            }

            Double dBid = Bid;
            Double dAsk = Ask;
            // A missing bid or ask falls back to Last; if either side is still zero no limit can
            // be built and 0 is returned.
            if (Math.Abs(dBid) < Double.Epsilon)
            {
                dBid = Last;
            }
            if (Math.Abs(dAsk) < Double.Epsilon)
            {
                dAsk = Last;
            }
            if (Math.Abs(dBid) < Double.Epsilon || Math.Abs(dAsk) < Double.Epsilon)
            {
                return 0.0;
            }

            Double dMinTick = 0.0;
            if (m_datafeed != null)
            {
                // The tick is looked up at the mid price, with 0.01 used when no datafeed is
                // present or it reports no positive tick.
                dMinTick = m_datafeed.GetMinTick(m_symbol, (dBid + dAsk) / 2.0);
            }
            if (dMinTick < Double.Epsilon)
            {
                dMinTick = 0.01;
            }

            // Positive quantity means buying. With bid 10.00, ask 10.04 and tick 0.01, a buy gives
            // 10.04 for HIT_TAKE or MARKET, 10.00 for JOIN, 10.01 for IMPROVE, 10.03 for
            // HIT_TAKE_PLUS and 10.05 for Aggressive; a sell mirrors these around the bid.
            switch (type)
            {
                case TradeLimitPrice.HIT_TAKE:
                case TradeLimitPrice.MARKET:
                    return qty > 0.0 ? dAsk : dBid;
                case TradeLimitPrice.JOIN:
                    return qty > 0.0 ? dBid : dAsk;
                case TradeLimitPrice.IMPROVE:
                    return qty > 0.0 ? dBid + dMinTick : dAsk - dMinTick;
                case TradeLimitPrice.SPLIT:
                    // SPLIT ignores the side and rounds the mid to a whole number of ticks, e.g.
                    // bid 10, ask 10.05 and tick 0.1 give a mid of 10.025, which is 100.25 ticks,
                    // rounded to 100, giving 10.0.
                    return (int)Math.Round((dBid + dAsk) / 2.0 / dMinTick, 0) * dMinTick;
                case TradeLimitPrice.HIT_TAKE_PLUS:
                    return qty > 0.0 ? dAsk - dMinTick : dBid + dMinTick;
                case TradeLimitPrice.Aggressive:
                    return qty > 0.0 ? dAsk + dMinTick : dBid - dMinTick;
                case TradeLimitPrice.USER_DEFINED_PRICE:
                    return price;
                // Any unlisted limit type yields 0, the same "cannot be determined" value used
                // above.
                default:
                    return 0.0;
            }
        } //GetLimitPrice

        /// <summary>
        /// Gets the minimum tick at the current profit and loss price.
        /// </summary>
        /// <returns>Minimum tick</returns>
        protected virtual double GetMinTick()
        {
            // Called from each full Calculate, so the tick and the decimal digits derived from it
            // follow the current P/L price.
            return GetMinTick(GetProfitLossPrice());
        } //GetMinTick

        /// <summary>
        /// Gets the minimum tick at the given price.
        /// </summary>
        /// <param name="price">Price</param>
        /// <returns>Minimum tick</returns>
        protected virtual double GetMinTick(double price)
        {
            // The datafeed takes precedence; when the symbol uses bid/ask for realtime prices the
            // tick is halved, e.g. 0.01 becomes 0.005.
            if (m_datafeed != null)
            {
                Double dMinTick = m_datafeed.GetMinTick(m_symbol, price);
                if (m_symbol != null && m_symbol.UseBidAskForRealtime)
                {
                    dMinTick *= 0.5;
                }
                return dMinTick;
            }
            // Without a datafeed, a positive TickID selects a lookup through Loader.PayoffState at
            // the given price.
            if (m_symbol != null && m_symbol.TickID > 0)
            {
                return Loader.PayoffState.GetMinTick(m_symbol.TickID, price, 134, 'æ');
            }
            // Last fallback derives the tick from the current PriceDecimalDigits value, e.g. 2
            // digits give 0.01.
            return Math.Pow(10.0, -PriceDecimalDigits);
        } //GetMinTick
        #endregion
    } //Security
} //galdaLio
