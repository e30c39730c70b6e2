/*
 * Works out the net price of the underlying, meaning its price adjusted for dividends, put-call
 * parity or a future, along with related valuation and profit-and-loss figures. GetNetPrice hands
 * off to ResolveNetPrice, which picks a method from the strategy's moneyness mode. When that
 * method gives no result, it falls back to CalculateNetPriceWithDividends. Realized results add
 * dividend totals to the base class figures, and the loss bounds depend on the sign of the
 * position quantity. Put-call parity data kept in TheoreticalData is read, copied and used to
 * choose which dividends are passed on. InitializeDataDownload connects a new download object to
 * the surface and bar-series handlers.
 */
using App.Trading;
using calneVo;
using renlaVel;
using elbeRen;
using beeTheoreticals;
using DataFeed;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace galdaLio
{
    /// <summary>
    /// Base underlying class
    /// </summary>
    public partial class Underlying : Security
    {
        /// <summary>
        /// Returns the price less the dividends between the start date and expiry. If a primary
        /// future exists, the future's own net price from its previous close is returned instead,
        /// and the price argument is ignored.
        /// </summary>
        private double CalculateNetPriceWithDividends(DateTime analysisDate, DateTime expiry, double price)
        {
            double netPrice;
            DateTime startDate;
            double dividendSum;

            if (PrimaryFuture != null)
            {
                return PrimaryFuture.GetNetPrice(analysisDate, expiry, PrimaryFuture.GetProfitLossPrice(ProfitLossPrice.PreviousClose));
            }
            netPrice = price;
            // An expiry of MinValue means no expiry is known, so the price is returned without any
            // dividend adjustment.
            if (expiry == DateTime.MinValue)
            {
                return netPrice;
            }
            startDate = analysisDate;
            // A start date of MinValue or MaxValue counts as unset and is replaced by the current
            // time. Without this, a MaxValue start would always be later than expiry and no
            // dividends would ever be subtracted.
            if (startDate == DateTime.MinValue || startDate == DateTime.MaxValue)
            {
                startDate = DateTime.Now;
            }
            // Once expiry is before the start date, no dividends remain, so the price is returned
            // unchanged.
            if (expiry < startDate)
            {
                return netPrice;
            }
            dividendSum = 0.0;
            if (m_dividends != null)
            {
                // With no dividend schedule the sum stays 0. For example, a price of 100 with
                // dividends of 1.5 and 0.5 in range gives a net price of 98.
                dividendSum = m_dividends.Sum(startDate, expiry);
            }
            return netPrice - dividendSum;
        }


        #region Methods
        /// <summary>
        /// Returns net value of a given price. Dividend or similar impact
        /// can be taken into account with this function.
        /// </summary>
        /// <param name="analysisDate">Date when do analysis</param>
        /// <param name="tradingClass">Trading class of security</param>
        /// <param name="finalDateTime">Expiration date and time</param>
        /// <param name="lastPrice">Last price of security</param>
        /// <returns>Net price of a given price</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual double GetNetPrice(DateTime analysisDate, string tradingClass, DateTime finalDateTime, double lastPrice)
        {
            return ResolveNetPrice(analysisDate, tradingClass, finalDateTime, lastPrice);
        }

        private double ResolveNetPrice(DateTime analysisDate, string tradingClass, DateTime finalDateTime, double lastPrice)
        {
            // Without a strategy or its settings, no moneyness mode can be read, so the
            // dividend-based calculation is used.
            if (m_strategy == null || m_strategy.Settings == null)
                return CalculateNetPriceWithDividends(analysisDate, finalDateTime, lastPrice);

            switch (m_strategy.Settings.MoneynessMode)
            {
                // In this mode dividends are ignored and the raw last price is treated as the net
                // price.
                case StrategyMoneynessMode.UNDERLYING_NO_DIVIDENDS:
                    return lastPrice;
                case StrategyMoneynessMode.FUTURE:
                    // The future's previous close is used only when it is positive. With no
                    // future, or a zero price, the code breaks out of the switch and uses the
                    // dividend calculation.
                    if (PrimaryFuture != null)
                    {
                        double profitLossPrice = PrimaryFuture.GetProfitLossPrice(ProfitLossPrice.PreviousClose);
                        if (profitLossPrice > double.Epsilon)
                            return profitLossPrice;
                    }
                    break;
                case StrategyMoneynessMode.PUT_CALL_PARITY:
                    // A null trading class is turned into an empty string so that the parity
                    // lookup always gets a non-null key.
                    if (string.IsNullOrEmpty(tradingClass))
                    {
                        tradingClass = string.Empty;
                    }
                    // A successful parity lookup gives a net difference that is subtracted from
                    // the last price. For example, a last price of 100 with a net of 2 gives 98.
                    // If the lookup fails, the dividend fallback below is used.
                    if (TheoreticalData.Parity != null && TheoreticalData.Parity.GetValues(tradingClass, finalDateTime, out double _, out double net, out bool _))
                    {
                        return lastPrice - net;
                    }
                    break;
            }
            // Reached for any mode not handled above, and when the FUTURE or PUT_CALL_PARITY
            // branches find no usable value.
            return CalculateNetPriceWithDividends(analysisDate, finalDateTime, lastPrice);
        }

        /// <summary>
        /// Returns the base Last price when the check passes. Otherwise it reads the last price
        /// from historical data and rounds it to the minimum tick for that price, or returns 0 when
        /// there is no history.
        /// </summary>
        private double GetRoundedPrice()
        {
            double last;
            double minTick;
            last = base.Last;
            // The check is made on a transformed value, but when it passes, the untransformed Last
            // is what gets returned.
            if (!(PersistentTradeList.TransformValue(last, 689, '˼') > double.Epsilon))
            {
                if (HistoricalData == null)
                {
                    return 0d;
                }
                last = SecurityTypeProperties.ReadLastPrice<BarSerieInterface>(HistoricalData, 'ϝ', 980);
                minTick = GetMinTick(last);
                last = last.RoundTick(minTick);
            }
            return last;
        }

        /// <summary>
        /// A nonzero ratio of the underlying's own wins. Otherwise the result is the mean of the
        /// nonzero ratios of live futures, forwards and options, or 1.0 when there are none. For
        /// example, a future at 0.8 and an option at 1.2 give 1.0.
        /// </summary>
        private double GetAverageBondsDeltaRatio()
        {
            double sum = 0;
            int counter = 0;

            if (m_bondsDeltaRatio != 0)
                return m_bondsDeltaRatio;

            #region Calculations
            //Futures
            if (this.Futures != null)
                foreach (object item in this.Futures)
                {
                    // The collections hold plain objects, so items of any other type are skipped.
                    if (item is UnderlyingFuture == false)
                        continue;

                    if ((item as UnderlyingFuture).IsDisposed)
                        continue;

                    // Zero ratios are left out of both the sum and the count, so they do not pull
                    // the average toward zero.
                    if ((item as UnderlyingFuture).m_bondsDeltaRatio == 0)
                        continue;

                    sum += (item as UnderlyingFuture).m_bondsDeltaRatio;
                    counter++;
                }

            //Underlying forwards
            if (Forwards != null)
                foreach (object item in Forwards)
                {
                    if (item is UnderlyingForward == false)
                        continue;

                    if ((item as UnderlyingForward).IsDisposed)
                        continue;

                    if ((item as UnderlyingForward).m_bondsDeltaRatio == 0)
                        continue;

                    sum += (item as UnderlyingForward).m_bondsDeltaRatio;
                    counter++;
                }

            //Options
            if (Options != null)
                foreach (object item in Options)
                {
                    if (item is Option == false)
                        continue;

                    if ((item as Option).IsDisposed)
                        continue;

                    if ((item as Option).m_bondsDeltaRatio == 0)
                        continue;

                    sum += (item as Option).m_bondsDeltaRatio;
                    counter++;
                }

            //Return value
            if (counter > 0)
                return sum / counter;
            else
                return 1.0;
            #endregion Calculations
        }

        /// <summary>
        /// Returns residual value of security
        /// </summary>
        /// <returns>Residual value of security</returns>
        protected override double GetResidualValue()
        {
            // The net price at expiry, based on the previous close, serves as both the price and
            // the reference value for the payoff.
            double f = GetNetPrice(DateTime.Now, ExpiryDate, GetProfitLossPrice(ProfitLossPrice.PreviousClose));

            return GetPayoffAt(f, ExpiryDate, f, true, TradeSelection.ALL);
        }

        /// <summary>
        /// Returns realized profit or loss without trading class processing
        /// </summary>
        /// <returns>Realized profit or loss of security in asset currency</returns>
        protected override double GetRealized_AssetCurrency()
        {
            double dividendSum;

            // Without dividends, only the base realized result in asset currency is returned.
            if (m_dividends == null)
                dividendSum = 0;
            else
                //Dividends may change whole profit/loss level
                dividendSum = UnderlyingPhysical.GetTotalRealized<Dividends>(m_dividends, 'Ͳ', '͐');

            return dividendSum + base.GetRealized_AssetCurrency();
        }

        /// <summary>
        /// Returns acquired profit or loss
        /// </summary>
        /// <returns>Acquired profit or loss</returns>
        protected override double GetRealized()
        {
            double dividendSum = 0;

            // Dividend realized profit or loss is added only when a dividend schedule exists;
            // otherwise only the base result is returned.
            if (m_dividends != null)
                dividendSum = FXOptionEuropeanVanillaCall.GetRealizedPnl<Dividends>(m_dividends, 387, 467);

            return dividendSum + base.GetRealized();
        }

        /// <summary>
        /// Returns security delta percent
        /// </summary>
        /// <param name="analysisDate">Analysis date for spot price</param>
        /// <returns>Delta percent of underlying</returns>
        protected override double GetDeltaPercent(DateTime analysisDate)
        {
            /*
             * Here we multiply percentage by 100 times (0.01) instead of diving by 100
             * because dividing may potentially cause error (numerical error). For example divide by 100 counts
             * second digit not first digit.
            */
            return Delta * PositionMultiplier * (GetNetPrice(analysisDate, DateTime.MaxValue, GetProfitLossPrice(ProfitLossPrice.PreviousClose)) * 0.01);
        }

        /// <summary>
        /// For a long position, loss is bounded at minus the cost (average load price × quantity ×
        /// point value × lot size) and gain is unbounded. For a short position, gain is capped at
        /// the same product, which is positive because quantity is negative, and loss is unbounded.
        /// For example, quantity -2, average price 50, point value 1 and lot size 100 give an upper
        /// bound of 10000.
        /// </summary>
        internal virtual void GetLossBounds(out double upperBound, out double lowerBound)
        {
            upperBound = 0;
            lowerBound = 0;

            // When the transformed quantity is below epsilon, both bounds are left at zero.
            if (PersistentTradeList.TransformValue(Quantity, 902, 'ϋ') < double.Epsilon)
                return;

            if (Quantity > 0)
            {
                upperBound = double.PositiveInfinity;
                lowerBound = -AverageLoadPrice * Quantity * PointValue * LotSize;
                return;
            }

            double value = -AverageLoadPrice * Quantity * PointValue;
            double value2 = LotSize;
            upperBound = value * value2;
            lowerBound = double.NegativeInfinity;
        }
        #endregion Methods

        #region Support functions
        /// <summary>
        /// Returns put call parity options exchange rate
        /// </summary>
        protected virtual double GetPutCallParityOptionsExchangeRate()
        {
            // An exchange rate of 1 leaves parity values unscaled, and it is used whenever there
            // is no symbol or the symbol does not ask for its price to be used.
            if (m_symbol == null)
                return 1;

            // When the symbol flag is set, the underlying's own rounded price becomes the exchange
            // rate.
            if (m_symbol.UseAsExchangeRateInPutCallParity)
                return GetRoundedPrice();
            else
                return 1;
        }

        /// <summary>
        /// Returns dividend pointer to send it to option or underlying future for use
        /// </summary>
        internal Dividends GetEffectiveDividends()
        {
            // The underlying's own dividends are returned unless the strategy is in put-call
            // parity mode and the parity object has dividends of its own.
            if (m_strategy == null)
                return m_dividends;
            if (m_strategy.Settings == null)
                return m_dividends;


            if (m_strategy.Settings.MoneynessMode != StrategyMoneynessMode.PUT_CALL_PARITY)
                return m_dividends;

            var parity = TheoreticalData.Parity;
            var dividends = parity != null ? parity.Dividends : null;
            if (dividends == null)
                return m_dividends;

            return dividends;
        }

        /// <summary>
        /// Returns true if put call parity context exists
        /// </summary>
        public virtual bool GetPutCallParity(string tradingClass, DateTime expiry, out double putCallParity, out double putCallParityDifference, out bool filtered)
        {
            // The outputs are set before any lookup, so that without a parity context the caller
            // gets NaN, 0 and false.
            putCallParity = double.NaN;
            putCallParityDifference = 0;
            filtered = false;

            if (TheoreticalData.Parity == null)
            {
                return false;
            }
            return TheoreticalData.Parity.GetValues(tradingClass, expiry, out putCallParity, out putCallParityDifference, out filtered);
        }
        /// <summary>
        /// Replaces this underlying's parity with a new one built from the source's parity. A null
        /// source, or a source with no parity, leaves the current parity unchanged.
        /// </summary>
        public void CopyPutCallParity(Underlying src)
        {
            switch (src)
            {
                case null:
                    break;
                default:
                    if ((src.TheoreticalData.Parity) == null)
                        break;

                    // The new parity object is given this underlying rather than the source.
                    TheoreticalData.Parity = new PutCallParity(this, src.TheoreticalData.Parity) as PutCallParity;
                    break;
            }
        }

        /// <summary>
        /// Creates DownloadData
        /// </summary>
        void InitializeDataDownload()
        {
            // Whether the chain needs updating comes from the strategy, and is false when there is
            // no strategy.
            bool update = false;

            if (m_strategy != null)
                update = m_strategy.IsChainUpdateRequired;

            // Each call creates a new DownloadData that replaces the previous one, and the
            // handlers below are attached only to the new instance.
            this.TheoreticalData.Download = new galdaLio.Underlyings.DownloadData(this, update);
            this.TheoreticalData.Download.OnAllDataAvailable += RefreshSurfaces;
            this.TheoreticalData.Download.OnDailyHistoryAvailable += ProcessBarSerie;
            this.TheoreticalData.Download.OnChainAvailable += BuildSurfaces;
            this.TheoreticalData.Download.OnChainDownloadProgress += this.ReportChainStatus;
        }
        #endregion
    }
}
