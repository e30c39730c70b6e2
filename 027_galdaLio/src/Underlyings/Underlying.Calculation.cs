/*
 * Refreshes an underlying's derived figures for an analysis date: dividend cash, expected
 * dividends and yield, then the bonds delta ratio and the base security calculation, then put-call
 * parity. When a positive last price exists, it pushes that price to the options and recalculates
 * any futures and forwards. It ends by measuring the change against the previous bar's close.
 * GetCommitment turns the trade quantity into an exposure, with or without the last price.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using beeCorrelation;
using renlaVel;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar;

namespace galdaLio.Underlyings
{
    public partial class Underlying : Security
    {
        /// <summary>
        /// This function handles all calculation logic and delegates necessary processing
        /// </summary>
        public override void Calculate(DateTime analysisDate, bool fastCalculations = false)
        {
            // Dividend figures are computed only when dividend items exist and the security can
            // trade; otherwise the else branch zeroes all three.
            if (m_dividends != null && m_dividends.Items != null && CanTrade)
            {
                // DateTime.MinValue stands for no open position, so dividend realization is
                // skipped.
                DateTime openPositionDateTime = (m_trades == null ? DateTime.MinValue : m_trades.OpenPositionDateTime);
                if (openPositionDateTime != DateTime.MinValue)
                {
                    double dividendAmount = m_dividends.Realize(openPositionDateTime, analysisDate, Quantity, PointValue, LotSize, GetStrategyCurrencyExchangeRate());
                    if (Math.Abs(dividendAmount) > double.Epsilon)
                    {
                        if (m_strategy != null)
                        {
                            double dividendPerUnit = dividendAmount;
                            double multiplier = PositionMultiplier;
                            // The per-unit amount is divided out only for a finite, non-zero
                            // multiplier; otherwise it stays equal to the full amount.
                            if (Math.Abs(multiplier) > double.Epsilon && !double.IsNaN(multiplier) && !double.IsInfinity(multiplier))
                                dividendPerUnit = dividendAmount / multiplier;

                            m_strategy.FireOnDividendPayment(this, dividendPerUnit, dividendAmount);
                        }
                    }
                }

                m_nextDividendAmount = m_dividends.NextDividendAmount;

                double expectedDividend = 0.0;

                // The horizon is the strategy's preferred date unless there is no strategy or that
                // date is not after the analysis date. In those cases it falls back to the latest
                // dividend date. With no items LastOrDefault gives MinValue, so the expected
                // dividend stays 0.
                DateTime preferredAnalysisDate = (m_strategy == null ? DateTime.MinValue : m_strategy.GetPreferredAnalysisDate());
                if (m_strategy == null || preferredAnalysisDate <= analysisDate)
                    preferredAnalysisDate = m_dividends.Items.Keys.OrderBy(dt => dt).LastOrDefault();

                if (preferredAnalysisDate > analysisDate)
                    expectedDividend = m_dividends.Sum(analysisDate, preferredAnalysisDate);

                // Short and flat positions report no expected dividend income.
                if (Quantity > 0)
                    m_expectedDividends = expectedDividend * Quantity * PointValue * LotSize;
                else
                    m_expectedDividends = 0.0;

                // Yield is a percentage of the average price, or of Last when that is below
                // epsilon; for example, a 2.0 expected dividend on a 50 reference price gives 4.0.
                double referencePrice = AverageLoadPrice;
                if (referencePrice < double.Epsilon)
                    referencePrice = Last;

                if (referencePrice > double.Epsilon)
                    m_dividendYield = expectedDividend / referencePrice * 100.0;
                else
                    m_dividendYield = 0.0;
            }
            else
            {
                m_expectedDividends = 0.0;
                m_nextDividendAmount = 0.0;
                m_dividendYield = 0.0;
            }

            // Stored before base.Calculate runs, so the base calculation sees the fresh ratio.
            BondsDeltaRatioCalculated = ComputeAverageBondsDeltaRatio();
            base.Calculate(analysisDate, false);

            if (PutCallParityCalculator != null)
            {
                // Parity items are recalculated only when the strategy's moneyness mode uses the
                // parity calculator; otherwise they are cleared.
                if (m_strategy != null && m_strategy.Settings != null && galdaLio.Strategies.StrategyMoneynessModeExtensions.UseParityCalculator(m_strategy.Settings.MoneynessMode))
                    PutCallParityCalculator.Calculate(analysisDate, GetPutCallParityOptionsExchangeRate());
                else
                    PutCallParityCalculator.ClearPutCallParityItems();
            }

            double price = GetProfitLossPrice(ProfitLossPrice.LAST);
            // Options, futures and forwards are updated only when the last price is positive.
            if (price > double.Epsilon)
            {
                PassPriceToOptions(analysisDate);

                if (Futures2 != null)
                {
                    foreach (UnderlyingFuture future in Futures2)
                        future.Calculate(analysisDate, false);
                }

                if (Forwards2 != null)
                {
                    foreach (UnderlyingForward forward in Forwards2)
                        forward.Calculate(analysisDate, false);
                }
            }

            // Reset first so both stay zero when no valid previous bar exists.
            PricingState.Threshold = 0.0;
            PriceDifference = 0.0;

            lock (syncLock)
            {
                if (barSeries != null && barSeries.Count > 1)
                {
                    // Count - 2 is the bar before the latest one; for example, Last 102 against a
                    // previous close of 100 gives a PriceDifference of 2 and a Threshold of 2.0
                    // percent.
                    if (barSeries.GetItem(barSeries.Count - 2) is BarInterface previousBar)
                    {
                        double previousClose = previousBar.Close;
                        if (calneVo.Extensions.IsValidPrice(previousClose))
                        {
                            PriceDifference = Last - previousClose;
                            PricingState.Threshold = PriceDifference * 100.0 / previousClose;
                        }
                    }
                }
            }

            // Multi-timeframe prices are fed only while in session, using the same last price as
            // above.
            if (prop_InSession)
                MultiTimeframePrices.ProcessItem(analysisDate, price);
        }

        protected virtual void PassPriceToOptions(DateTime analysisDate)
        {
            // These early returns happen before the try, so EventsEnabled is left untouched when
            // there are no options or the strategy is missing or disposed.
            if (OptionList == null || OptionList.Count < 1)
                return;

            if (m_strategy != null)
            {
                if (this.m_strategy.IsDisposed)
                    return;
            }
            else
                return;

            try
            {
                double value = GetProfitLossPrice(ProfitLossPrice.LAST);

                foreach (galdaLio.Options.Option option in this.OptionList.AsReadOnly())
                {
                    try
                    {
                        // A failure on one option is logged without stopping the rest. Disposed
                        // options are skipped, and a NaN or infinite price leaves each option's
                        // price unchanged.
                        if (option is not galdaLio.Options.Option || option.IsDisposed)
                            continue;

                        if (!double.IsNaN(value) && !double.IsInfinity(value))
                            option.UnderlyingPrice = value;
                    }
                    catch (Exception ex)
                    {
                        Logger.Main.Error(ex);
                    }
                }
            }
            finally
            {
                if (m_strategy != null)
                    this.m_strategy.EventsEnabled = true;
            }
        }

        public override double GetCommitment()
        {
            if (m_trades == null)
                return 0.0;

            // The strategy's notional mode, when set, overrides this security's own. For example,
            // lot 100, point value 1 and quantity 5 give 500, or 5000 in normal mode at a price of
            // 10.
            NotionalMode? notionalMode = Strategy?.Settings?.NotionalMode;
            NotionalMode mode = notionalMode ?? NotionalMode;
            if (mode == NotionalMode.NOTIONAL_NORMAL)
                return GetProfitLossPrice(ProfitLossPrice.LAST) * LotSize * PointValue * m_trades.Quantity;

            return LotSize * PointValue * m_trades.Quantity;
        }
    }
}
