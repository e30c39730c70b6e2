/*
 * Adds put-call parity, dividend selection, profit and loss bounds and data download wiring to the
 * underlying. The parity getters hand work to PutCallParityCalculator and return NaN, zero or
 * false when it is absent. The two pricing helpers load their inputs into an IOptionPosition built
 * by AssemblyResolver, and fall back to Last when none can be built. SetupDownloader subscribes
 * HandleAllDataAvailable, which reloads surfaces and then prices before it signals completion and
 * marks the strategy changed.
 */
#region Usings
using System;
using System.Collections.Generic;
using renlaVel;
using galdaLio.Strategies;
using DataFeed;
using beeTheoreticals;
using galdaLio.Options.PutCallParity;
using Loader;
#endregion

namespace galdaLio.Underlyings
{
    /// <summary>
    /// Represents an underlying asset like a stock, commodity or forex symbol on which the derivative securities are based.
    /// Also manages first degree derivatives as the underlyings own futures contracts.
    /// </summary>
    public partial class Underlying : Security
    {
        #region Methods

        /// <summary>
        /// Returns the value of a one percent move. If ExpiryDate is unset (MinValue or MaxValue),
        /// the strategy's preferred expiry is used, or MaxValue when there is no strategy. For
        /// example, a net price of 200 gives d = 2, and with Delta 1 and a position multiplier of
        /// 10 the result is 20.
        /// </summary>
        protected override double GetDeltaPercent(DateTime analysisDate)
        {
            double d;
            DateTime dateTime = ExpiryDate;
            if (dateTime == DateTime.MinValue || dateTime == DateTime.MaxValue)
            {
                dateTime = Strategy?.GetPreferredExpiryDateTime() ?? DateTime.MaxValue;
            }
            d = GetNetPrice(analysisDate, dateTime, GetProfitLossPrice(ProfitLossPrice.ASK)) * 0.01;
            return Delta * base.PositionMultiplier * d;
        }

        /// <summary>
        /// A long position has unlimited upside and can lose at most its cost. A short position can
        /// gain at most its proceeds and has unlimited downside. For example, Quantity 2,
        /// AverageLoadPrice 50, PointValue 1 and LotSize 100 give maxLoss -10000; Quantity -2 gives
        /// maxProfit 10000.
        /// </summary>
        internal virtual void GetProfitLossBounds(out double maxProfit, out double maxLoss)
        {
            maxLoss = 0.0;
            maxProfit = 0.0;
            // A flat quantity keeps both bounds at zero instead of taking an infinite value.
            if (Math.Abs(Quantity) < double.Epsilon)
            {
                return;
            }
            if (Quantity > 0.0)
            {
                maxProfit = double.PositiveInfinity;
                maxLoss = -AverageLoadPrice * Quantity * PointValue * base.LotSize;
            }
            else
            {
                maxProfit = -AverageLoadPrice * Quantity * PointValue * base.LotSize;
                maxLoss = double.NegativeInfinity;
            }
        }

        /// <summary>
        /// Returns 1.0 as a neutral multiplier unless the symbol is flagged to act as the parity
        /// exchange rate, in which case the tick-rounded last price is used.
        /// </summary>
        protected virtual double GetPutCallParityOptionsExchangeRate()
        {
            if (m_symbol != null && m_symbol.UseAsExchangeRateInPutCallParity)
            {
                return ComputeTickRoundedLast();
            }
            return 1.0;
        }

        internal Dividends GetDividendsForDate(DateTime theoreticalsDate)
        {
            // With no strategy settings, the underlying's own dividends always apply.
            if (m_strategy?.Settings == null)
            {
                return m_dividends;
            }
            Dividends dividends = null;
            switch (m_strategy.Settings.MoneynessMode)
            {
                case StrategyMoneynessMode.UNDERLYING_WITH_DIVIDENDS:
                    dividends = m_dividends;
                    break;
                // Leaves dividends null, so the caller gets no dividends at all.
                case StrategyMoneynessMode.UNDERLYING_NO_DIVIDENDS:
                    break;
                case StrategyMoneynessMode.THEORETICAL_DIVIDENDS:
                    // Falls back to the underlying's own dividends when there is no calculator or
                    // it has no dividends.
                    dividends = PutCallParityCalculator?.Dividends ?? m_dividends;
                    break;
                default:
                    dividends = m_dividends;
                    break;
            }
            return dividends;
        }

        public virtual bool GetPutCallParity(string tradingClass, DateTime expiry, out double putCallParity, out double putCallParityDifference, out bool filtered)
        {
            // The outputs are set first so that callers see NaN, zero and not filtered when there
            // is no calculator.
            putCallParity = double.NaN;
            putCallParityDifference = 0.0;
            filtered = false;
            if (PutCallParityCalculator == null)
            {
                return false;
            }
            return PutCallParityCalculator.GetValues(tradingClass, expiry, out putCallParity, out putCallParityDifference, out filtered);
        }

        public virtual bool GetPutCallParity(string tradingClass, DateTime expiry, out PutCallParityResults results, out bool filtered)
        {
            results = null;
            filtered = false;
            if (PutCallParityCalculator == null)
            {
                return false;
            }
            return PutCallParityCalculator.GetValues(tradingClass, expiry, out results, out filtered);
        }

        public void CopyPutCallParity(Underlying src)
        {
            // A missing source or source calculator leaves the current calculator as it is.
            if (src == null || src.PutCallParityCalculator == null)
            {
                return;
            }
            if (PutCallParityCalculator != null)
            {
                // The old calculator is disposed before it is replaced, so it is not left behind
                // undisposed.
                PutCallParityCalculator.Dispose();
            }
            PutCallParityCalculator = new galdaLio.Options.PutCallParity.PutCallParity(this, src.PutCallParityCalculator);
        }

        public double GetPutCallParityValue(double strike, double callPrice, double putPrice, double timeToExpiry)
        {
            bool isTotalReturn = m_symbol != null && m_symbol.TotalReturn;
            // The IOptionPosition properties act here as input slots: Delta takes the last price,
            // Gamma the strike, Theta and Vega the call and put prices, Rho the time to expiry,
            // and Volatility and BreakEven the domestic and foreign rates. The result is read back
            // from Underlying after Recalculate.
            IOptionPosition calculator = AssemblyResolver.CreateMoneynessMode(StrategyMoneynessMode.PUT_CALL_PARITY, this, isTotalReturn);
            if (calculator == null)
            {
                return Last;
            }
            calculator.Delta = Last;
            calculator.Gamma = strike;
            calculator.Theta = callPrice;
            calculator.Vega = putPrice;
            calculator.Rho = timeToExpiry;
            calculator.Volatility = RiskFreeRate;
            calculator.BreakEven = ForeignRiskFreeRate;
            calculator.Recalculate();
            return calculator.Underlying;
        }

        public double GetTheoreticalDividendsPrice(double strike, double callPrice, double putPrice, double timeToExpiry)
        {
            bool isTotalReturn = m_symbol != null && m_symbol.TotalReturn;
            object obj = AssemblyResolver.CreateMoneynessMode(StrategyMoneynessMode.THEORETICAL_DIVIDENDS, this, isTotalReturn);
            // The type check guards the cast, and the method returns Last when the created object
            // is not an IOptionPosition.
            if (!(obj is IOptionPosition))
            {
                return Last;
            }
            IOptionPosition calculator = (IOptionPosition)obj;
            calculator.Delta = Last;
            calculator.Gamma = strike;
            calculator.Theta = callPrice;
            calculator.Vega = putPrice;
            calculator.Rho = timeToExpiry;
            calculator.Volatility = RiskFreeRate;
            calculator.BreakEven = ForeignRiskFreeRate;
            calculator.Recalculate();
            return calculator.Underlying;
        }

        /// <summary>
        /// Ignores every argument and always returns the last price.
        /// </summary>
        public double GetMoneynessPriceNoCalculator(double strike, double callPrice, double putPrice, double timeToExpiry)
        {
            return Last;
        }

        private void SetupDownloader()
        {
            // Chain symbols are refreshed only when a strategy exists and asks for a chain update.
            bool shouldUpdateChainSymbols = m_strategy != null && m_strategy.IsChainUpdateRequired;
            downloader = new DownloadData(this, shouldUpdateChainSymbols);
            downloader.OnAllDataAvailable += new EventHandler<EventArgs>(this.HandleAllDataAvailable);
            downloader.OnDailyHistoryAvailable += new EventHandler<BarSerie>(OnPriceChanged);
            downloader.OnChainAvailable += new EventHandler<DataFeed.OptionChain>(OnOptionChainChanged);
            downloader.OnChainDownloadProgress += UpdateChainDownloadStatus;
        }

        private void HandleAllDataAvailable(object sender, EventArgs e)
        {
            if (isEnabled)
            {
                return;
            }
            // Surfaces are reloaded when none exist or when any complete call and put pair has a
            // flat side; incomplete pairs are skipped and never trigger a reload.
            bool reloadSurfaces = theoreticalSurfaces == null || theoreticalSurfaces.Surfaces.Count < 1;
            if (!reloadSurfaces)
            {
                foreach (KeyValuePair<string, Tuple<TheoreticalSurface, TheoreticalSurface>> entry in theoreticalSurfaces.Surfaces)
                {
                    if (entry.Value == null || entry.Value.Item1 == null || entry.Value.Item2 == null)
                    {
                        continue;
                    }
                    if (entry.Value.Item1.IsFlat || entry.Value.Item2.IsFlat)
                    {
                        reloadSurfaces = true;
                        break;
                    }
                }
            }
            if (reloadSurfaces)
            {
                // Surfaces are reloaded before prices, so the price reload below works with
                // current surfaces.
                ReloadVolatilitySurfaces();
            }
            ReloadPrices(false);
            if (dataDownloadCompleteHandler != null)
            {
                // The completion callback receives this underlying only after the surfaces and
                // prices have been reloaded.
                dataDownloadCompleteHandler.Invoke(this);
            }
            if (m_strategy != null)
            {
                // Marking the strategy changed lets it pick up the reloaded data.
                m_strategy.Changed = true;
            }
        }
        #endregion
    }
}
