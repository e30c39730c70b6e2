/*
 * Recomputes the option's pricing state for one analysis date while holding a lock on the
 * calculator. In normal mode it finds a volatility, either the fixed value or from GetVolatility
 * with one retry after reprocessing the cached tick, and builds a theoretical quotation from it.
 * It then settles the calculator volatility, records implied-volatility history and, where quotes
 * are expired, pushes theoretical bid and ask prices. In what-if mode it sets the calculator
 * inputs directly and publishes the calculator price as bid, ask and last. Both modes call
 * base.Calculate(analysisDate, false). A shared tail then stores delta and derived metrics in
 * cached fields and calls base.Calculate(analysisDate, true).
 */
using DataFeed;
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;
using galdaLio.Resources;
using galdaLio.Strategies;
using elbeRen;
using beeTheoreticals;
using calneVo;
using renlaVel;
using zalneBex;
namespace galdaLio.Options
{
    public partial class Option : Security
    {
        /// <summary>
        /// Results are written to fields, bawState and events rather than returned. Any exception
        /// inside is logged and swallowed, so callers never see a failure.
        /// </summary>
        public override void Calculate(DateTime analysisDate, bool fastCalculations = false)
        {
            // Checked before the increment, so a disposed option leaves pendingCounter untouched.
            if (IsDisposed)
            {
                return;
            }

            // Paired with the Decrement in finally, so the counter is restored even when the
            // calculation throws.
            pendingCounter.Increment();
            try
            {
                // m_calculator inputs are assigned one by one and then its outputs are read. The
                // lock keeps two concurrent calls from mixing one call's inputs with another's
                // results.
                lock (m_calculatorLock)
                {
                    // Cached ticks are processed first, so the prices and expiry flags read below
                    // reflect the latest tick.
                    ProcessTickCache();

                    // Stays NaN in what-if mode, because only the normal branch assigns it.
                    double optionLastPrice = double.NaN;
                    // Holds the volatility found below, from the fixed value or from
                    // GetVolatility.
                    double optionValue = 0.0;
                    object quote = null;
                    m_calculator.AnalysisDate = analysisDate;
                    m_calculationDate = analysisDate;

                    // The default is 60000. A strategy setting is scaled by 1000, so a TickTimeout
                    // of 30 gives 30000, on the same scale as the default.
                    var tickTimeout = 60000;

                    if (m_strategy != null 
                        && m_strategy.Settings != null)
                    {
                        tickTimeout = (int)(m_strategy.Settings.TickTimeout * 1000L);
                    } // if

                    // Combined with OR, so the strategy's WHATIF setting can switch what-if mode
                    // on but cannot switch off the option's own flag.
                    var whatIf = m_whatIfAnalysis;
                    if (m_strategy != null
                        && m_strategy.Settings != null)
                    {
                        whatIf |= m_strategy.Settings.WHATIF;
                    } // if

                    if (!whatIf) // normal mode of operation
                    {
                        // Expiry starts from GetPriceExpired on each side's last tick. Below, any
                        // price under double.Epsilon (zero or negative) also counts as expired, so
                        // a zero bid is treated like a stale one.
                        var bidIsExpired = GetPriceExpired(BidLastTick);
                        var askIsExpired = GetPriceExpired(AskLastTick);
                        var lastIsExpired = GetPriceExpired(LastLastTick);

                        if (Bid < double.Epsilon)
                        {
                            bidIsExpired = true;
                        } // if

                        if (Ask < double.Epsilon)
                        {
                            askIsExpired = true;
                        } // if

                        if (Last < double.Epsilon)
                        {
                            lastIsExpired = true;
                        } // if

                        // chainExchangeOpen is nullable. The history update below requires it to
                        // be known and true.
                        var inSession = CalculateIsInSession(analysisDate, out var chainExchangeOpen);
                        prop_InSession = inSession;

                        // The enabled state is saved, disabled while rates, dividends and possibly
                        // UnderlyingPrice are assigned, then restored. A calculator that was off
                        // therefore stays off.
                        var calculatorEnabled = m_calculator.CalcEnabled;
                        m_calculator.CalcEnabled = false;
                        m_calculator.RiskFreeRate = RiskFreeRate;
                        m_calculator.ForeignRiskFreeRate = ForeignRiskFreeRate;
                        // Dividends run up to the calculator's ExpiryDate. With no underlying the
                        // null-conditional leaves them null.
                        m_calculator.Dividends = m_underlying?.GetDividendsForDate(m_calculator.ExpiryDate);

                        // Filled only when the current price is invalid and an underlying exists.
                        // It uses the underlying's LAST profit/loss price, netted by GetNetPrice
                        // for this trading class and expiry.
                        if (!UnderlyingPrice.IsValidPrice() && m_underlying != null)
                        {
                            var profitLossPrice = m_underlying.GetProfitLossPrice(ProfitLossPrice.LAST);
                            UnderlyingPrice = m_underlying.GetNetPrice(analysisDate, TradingClass, ExpiryDate, profitLossPrice);
                        } // if

                        m_calculator.CalcEnabled = calculatorEnabled;

                        var hasVolatility = false;
                        // A valid fixed volatility skips the market-derived lookup entirely and
                        // counts as found.
                        if (m_fixedVolatility.IsValidPrice())
                        {
                            optionValue = m_fixedVolatility;
                            hasVolatility = true;
                        }
                        else
                        {
                            // The loop runs at most twice. retried is set before the second pass,
                            // so that pass always breaks whether or not a volatility was found.
                            var retried = false;
                            while (true)
                            {
                                // The extended median, which takes the session and expiry flags,
                                // is used only when UseExtendedPrice is set and the option is not
                                // connected.
                                if (bawState.UseExtendedPrice && !m_connected)
                                {
                                    optionLastPrice = GetProfitLossPrice(ProfitLossPrice.MEDIAN, inSession, bidIsExpired, askIsExpired, lastIsExpired);
                                }
                                else
                                {
                                    optionLastPrice = GetProfitLossPrice(ProfitLossPrice.MEDIAN);
                                } // if

                                // The volatility lookup uses the configured ProfitLossPriceType
                                // and falls back to the median when that type gives an invalid
                                // price. optionLastPrice itself stays the median, which later
                                // feeds the theoretical bid and ask.
                                var lastPrice = optionLastPrice;
                                if (ProfitLossPriceType != ProfitLossPrice.MEDIAN)
                                {
                                    lastPrice = GetProfitLossPrice(ProfitLossPriceType);
                                    if (!lastPrice.IsValidPrice())
                                    {
                                        lastPrice = optionLastPrice;
                                    } // if
                                } // if

                                hasVolatility = GetVolatility(out optionValue, lastPrice, analysisDate); // obtain volatility
                                if (hasVolatility || retried)
                                {
                                    break;
                                } // if

                                retried = true;

                                // retries once after processing the latest cached tick
                                if (m_symbol != null
                                    && global::DataFeed.TickCache.GetCacheDataByKey(m_symbol.Identifier) is Tick tick
                                    && OnNewQuoteProcessing(tick, false))
                                {
                                    // Flags are recomputed only when a cached tick exists and
                                    // OnNewQuoteProcessing returns true; otherwise the retry keeps
                                    // the earlier flags.
                                    bidIsExpired = GetPriceExpired(BidLastTick);
                                    askIsExpired = GetPriceExpired(AskLastTick);
                                    lastIsExpired = GetPriceExpired(LastLastTick);
                                } // if
                            } // while
                        } // if

                        // NaN is passed when no volatility was found. The quote's implied
                        // volatility is then taken into the calculator below.
                        quote = GetTheoreticalQuotation(hasVolatility ? optionValue : double.NaN);

                        if (quote is TheoreticalQuotation theoreticalQuotation)
                        {
                            // The price is rounded to the tick size that GetMinTick returns for
                            // that price.
                            theoreticalQuotation.Price = calneVo.Extensions.RoundTick(theoreticalQuotation.Price, GetMinTick(theoreticalQuotation.Price));
                        } // if

                        // With a volatility, the calculator is written only when the value differs
                        // from its current one by more than double.Epsilon, which avoids redundant
                        // assignments.
                        if (!hasVolatility)
                        {
                            m_calculator.Volatility = ((TheoreticalQuotation) quote).ImplVolatility;
                        }
                        else if (m_calculator != null
                            && optionValue.IsValidPrice()
                            && Math.Abs(m_calculator.Volatility - optionValue) > double.Epsilon)
                        {
                            m_calculator.Volatility = optionValue;
                        } // if

                        // Last fallback: a zero or negative calculator volatility is replaced with
                        // the quote's implied volatility.
                        if (m_calculator.Volatility < double.Epsilon)
                        {
                            m_calculator.Volatility = (quote as TheoreticalQuotation).ImplVolatility;
                        } // if

                        // A zero median is replaced by the theoretical price. A NaN median is not,
                        // because NaN < double.Epsilon is false.
                        if (optionLastPrice < double.Epsilon
                            && quote is TheoreticalQuotation priceQuotation)
                        {
                            optionLastPrice = priceQuotation.Price;
                        } // if

                        // History is recorded only when the volatility is positive, the date is
                        // before expiry, the exchange is known to be open and at least one of bid
                        // or ask is fresh. Failures are logged so the rest of the calculation
                        // continues.
                        if (m_calculator.Volatility > double.Epsilon)
                        {
                            try
                            {
                                if (analysisDate < ExpiryDate
                                    && chainExchangeOpen.HasValue && chainExchangeOpen.Value
                                    && (!bidIsExpired || !askIsExpired))
                                {
                                    m_impliedVolatilityHistory.ProcessItem(analysisDate, m_calculator.Volatility);
                                } // if
                            }
                            catch (Exception e)
                            {
                                Logger.Iceberg.Error(e);
                            } // try
                        } // if

                        // The threshold state is computed before the first base.Calculate, so that
                        // call sees the current ThresholdExceeded value.
                        bawState.ThresholdExceeded = CalculateThreshold();
                        base.Calculate(analysisDate, false);

                        // Reassigned after the base call, so the value from CalculateIsInSession
                        // is what remains afterwards.
                        prop_InSession = inSession;

                        // Theoretical prices replace quotes only in session or when
                        // UseTheoreticalsInOffSession is on. Each expired side gets
                        // optionLastPrice through its event and its light field.
                        if (inSession
                            || (m_strategy != null
                                && m_strategy.Settings != null
                                && m_strategy.Settings.UseTheoreticalsInOffSession))
                        {
                            if (bidIsExpired)
                            {
                                OnSettingTheoreticalBidPrice?.Invoke(optionLastPrice);
                                m_lightBid = optionLastPrice;
                                earlyExerciseFlagged = true;
                            } // if

                            if (askIsExpired)
                            {
                                OnSettingTheoreticalAskPrice?.Invoke(optionLastPrice);
                                m_lightAsk = optionLastPrice;
                                bawState.AskUpdated = true;
                            } // if
                        } // if
                    }
                    else
                    {
                        // in what if mode, only sets fair value after calculations

                        if (m_underlying != null)
                        {
                            // The calculator is disabled while inputs are assigned and enabled
                            // again before Price and the Greeks are read.
                            m_calculator.CalcEnabled = false;
                            m_calculator.RiskFreeRate = RiskFreeRate;
                            m_calculator.ForeignRiskFreeRate = ForeignRiskFreeRate;

                            var underlyingPrice = m_underlying.Last;

                            // A missing strategy or settings gives the enum's default, which takes
                            // this branch only if that default is UNDERLYING_WITH_DIVIDENDS.
                            // Otherwise no dividends are set here, and the underlying's last price
                            // is netted through GetNetPrice instead.
                            if ((m_strategy?.Settings?.MoneynessMode).GetValueOrDefault() == StrategyMoneynessMode.UNDERLYING_WITH_DIVIDENDS)
                            {
                                m_calculator.Dividends = m_underlying.GetDividendsForDate(ExpiryDate);
                            }
                            else
                            {
                                underlyingPrice = m_underlying.GetNetPrice(m_calculator.AnalysisDate, TradingClass, m_calculator.ExpiryDate, m_underlying.Last);
                            } // if

                            double volatility;
                            // The fixed value is used only within 0.2 to 1000 inclusive. For
                            // example, 0.1 or a negative value falls back to the underlying's
                            // option volatility plus TheoreticalVolatilityAdjustment.
                            if (fixedWhatIfVolatility >= 0.2 && fixedWhatIfVolatility <= 1000.0)
                            {
                                volatility = fixedWhatIfVolatility;
                            }
                            else
                            {
                                volatility = m_underlying.GetOptionVolatility(Series, TradingClass, m_calculator.ExpiryDate, analysisDate, m_calculator.Strike);
                                volatility += TheoreticalVolatilityAdjustment;
                            } // if

                            m_calculator.Volatility = volatility;
                            m_calculator.UnderlyingPrice = underlyingPrice;
                            m_calculator.AnalysisDate = analysisDate;
                            m_calculator.CalcEnabled = true;

                            // Price is read after CalcEnabled is set to true. It is rounded to the
                            // symbol's tick only when a symbol exists.
                            var theoreticalPrice = m_calculator.Price;
                            if (m_symbol != null)
                            {
                                theoreticalPrice = m_symbol.RoundTick(theoreticalPrice);
                            } // if

                            // The theoreticalQuote field is reused and becomes quote.
                            // ImplVolatility records the input volatility rather than one derived
                            // from a price.
                            theoreticalQuote.Price = theoreticalPrice;
                            theoreticalQuote.Delta = m_calculator.Delta;
                            theoreticalQuote.Gamma = m_calculator.Gamma;
                            theoreticalQuote.Theta = m_calculator.Theta;
                            theoreticalQuote.Vega = m_calculator.Vega;
                            theoreticalQuote.Rho = m_calculator.Rho;
                            theoreticalQuote.ImplVolatility = volatility;
                            theoreticalQuote.UnderlyingPrice = m_calculator.UnderlyingPrice;
                            quote = theoreticalQuote;

                            // One price is published as bid, ask and last, and both update flags
                            // are set, as the normal branch does for each expired side.
                            OnSettingTheoreticalBidPrice?.Invoke(theoreticalPrice);
                            OnSettingTheoreticalAskPrice?.Invoke(theoreticalPrice);
                            OnSettingTheoreticalLastPrice?.Invoke(theoreticalPrice);

                            m_lightLast = theoreticalPrice;
                            m_lightBid = theoreticalPrice;
                            m_lightAsk = theoreticalPrice;

                            bawState.AskUpdated = true;
                            earlyExerciseFlagged = true;
                        } // if

                        // What-if mode always reports the option as out of session, whatever the
                        // date.
                        prop_InSession = false;
                        bawState.ThresholdExceeded = CalculateThreshold();
                        base.Calculate(analysisDate, false);
                    } // if

                    // Shared tail for both modes. When what-if mode had no underlying, quote is
                    // still null here.
                    cachedPrice = GetDelta(); // use net delta
                    // For example, a Delta of 0.4 and a Quantity of 10 give a position delta of 4.
                    prop_PositionDelta = Delta * Quantity;
                    bawState.PositionDelta = prop_PositionDelta;
                    cachedDeltaValue = GetDeltaToProtect(cachedPrice);

                    prop_PendingDeltaPercent = GetPendingDeltaPercent(analysisDate);
                    // The status colours use tickTimeout, so a strategy setting changes when a
                    // quote shows as stale.
                    prop_BidStatusColor = Security.GetColorStatus(BidLastTick, tickTimeout, BidIsTheoretical);
                    prop_AskStatusColor = Security.GetColorStatus(AskLastTick, tickTimeout, AskIsTheoretical);

                    var timeValue = TimeValue;
                    // A TimeValue under double.Epsilon falls back to the quote's value. When quote
                    // is null, the pattern fails and the original value is kept.
                    if (timeValue < double.Epsilon
                        && quote is TheoreticalQuotation timeValueQuotation)
                    {
                        timeValue = timeValueQuotation.TimeValue;
                    } // if

                    // Every metric is computed into a local first and then stored together below,
                    // so the stored values all come from one pass.
                    var gammaPercent = GetGammaPercent(analysisDate);
                    var thetaPercent = GetThetaPercent();
                    var vegaPercent = GetVegaPercent();
                    var rhoPercent = GetRhoPercent();
                    var elasticity = GetElasticity();
                    var moneyness = GetMoneyness(analysisDate);
                    var breakEvenPoint = GetBreakEvenPoint();
                    var breakEvenPercent = GetBreakEvenPercent(breakEvenPoint);
                    var contractExerciseValue = GetContractExerciseValue();
                    // For example, an exercise value of 2.5 and a Quantity of 4 give 10.
                    var contractExerciseValueAmount = contractExerciseValue * Quantity;
                    var averageContractAmount = GetAverageContractAmount(optionLastPrice);
                    var contractTimeValue = GetContractTimeValue();
                    // Because optionLastPrice is never set in what-if mode, this value is NaN
                    // there.
                    cachedRho = optionLastPrice - timeValue;
                    var timeValueStrikeRatio = GetTimeValueStrikeRatio(timeValue);
                    var timeValuePriceStrikeRatio = GetTimeValuePriceStrikeRatio(analysisDate, timeValueStrikeRatio);

                    bawState.GammaPercent = gammaPercent;
                    bawState.ThetaPercent = thetaPercent;
                    cachedGamma = vegaPercent;
                    base.cachedValue = rhoPercent;
                    bawState.Elasticity = elasticity;
                    bawState.Moneyness = moneyness;
                    bawState.BreakEvenPoint = breakEvenPoint;
                    cachedDelta = breakEvenPercent;
                    m_contractExerciseValue = contractExerciseValue;
                    m_contractExerciseValueAmount = contractExerciseValueAmount;
                    m_averageContractAmount = averageContractAmount;
                    prop_ContractTimeValue = contractTimeValue; // does not depend on option exchanged
                    cachedVega = timeValueStrikeRatio;
                    cachedTheta = timeValuePriceStrikeRatio;
                    // The second base call passes true, after every derived field has been stored.
                    base.Calculate(analysisDate, true);
                }
            }
            catch (Exception e)
            {
                // The exception is logged, not rethrown. Fields assigned before the failure keep
                // their new values.
                Logger.Iceberg.Error(e);
            }
            finally
            {
                // Runs on every path after the increment, including early failures inside the
                // lock.
                pendingCounter.Decrement();
            } // try
        }
    }
}
