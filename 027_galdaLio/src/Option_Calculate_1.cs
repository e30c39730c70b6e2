/*
 * Recalculates one option's prices, volatility, greeks and derived ratios for an analysis date,
 * and keeps the results in cached properties and the shared hedgeState. In live mode it works out
 * which quotes are stale and picks a price. It then gets a volatility, retrying once after
 * replaying the symbol's latest cached tick, and builds a theoretical quotation rounded to the
 * minimum tick. When quotes are stale it also publishes theoretical bid and ask prices. In what-if
 * mode it prices the option from the underlying with either a fixed or a looked-up volatility, and
 * publishes that price as bid, ask and last. Both modes then call the base Calculate with false,
 * compute delta and the derived values, and finish with the base Calculate with true, all inside a
 * paired increment and decrement of hedgeState.Critical.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using calneVo;
using beeHistoricalData;
using zalneBex;
using System.Windows.Forms;
using elbeRen;
using beeTheoreticals;
using beeSettings;

namespace galdaLio
{
    public partial class Option : Security
    {
        public override void Calculate(DateTime analysisDate, bool fastCalculations = false)
        {
            // This return comes before the increment, so a disposed option never touches the
            // Critical counter.
            if (IsDisposed) return;
            // The decrement in finally keeps this counter balanced even when a later step throws.
            hedgeState.Critical.Increment();
            try
            {
                // Pending ticks are applied first, so the quote fields and last-tick times read
                // below are current.
                ProcessTickCache();

                double price = double.NaN;
                double volatility = 0;
                TheoreticalQuotation quotation = null;
                Calculator.EvaluationDate = analysisDate;
                cachedExpiry = analysisDate;

                // TickTimeout is in seconds and is turned into milliseconds here, so 2.5 becomes
                // 2500. Without settings it falls back to 60000. It is only used for the status
                // colours near the end.
                var tickTimeout = m_strategy?.Settings is null ? 60 * 1000 : (int)(m_strategy.Settings.TickTimeout * 1000L);
                var whatIf = m_whatIfAnalysis || (m_strategy?.Settings?.WHATIF ?? false);

                if (whatIf == false)
                {
                    var bidExpired = this.GetPriceExpired(BidLastTick);
                    var askExpired = this.GetPriceExpired(AskLastTick);
                    var lastExpired = this.GetPriceExpired(LastLastTick);

                    // A quote of zero or less counts as expired even when its tick is recent. The
                    // same holds for ask and last below.
                    if (Bid < double.Epsilon)
                        bidExpired = true;

                    if (Ask < double.Epsilon)
                        askExpired = true;

                    if (Last < double.Epsilon)
                        lastExpired = true;

                    // weekendSession is used later as one of the conditions for recording
                    // implied-volatility history.
                    var inSession = CalculateIsInSession(analysisDate, out var weekendSession);
                    
                    prop_InSession = inSession;

                    // Dividends are assigned while CalcEnabled is off, and the earlier flag is put
                    // back afterwards.
                    var calcEnabled = Calculator.CalcEnabled;
                    Calculator.CalcEnabled = false;
                    Calculator.Dividends = m_underlying?.GetEffectiveDividends();
                    Calculator.CalcEnabled = calcEnabled;

                    bool hasVolatility;
                    var retried = false;
                    // This loop runs at most twice, because once retried is true the next pass
                    // always breaks.
                    while (true)
                    {
                        // With UseExpiredPrices set and a connection open, price selection also
                        // takes the session and the per-side expired flags into account.
                        if (hedgeState.UseExpiredPrices && m_connected)
                            price = GetProfitLossPrice(ProfitLossPrice.Last, inSession, bidExpired, askExpired, lastExpired);
                        else
                            price = GetProfitLossPrice(ProfitLossPrice.Last);

                        var calculationPrice = price;
                        // calculationPrice is only used for the volatility lookup. Writing the
                        // test as !(x > Epsilon) also sends NaN back to price.
                        if (ProfitLossPriceType != ProfitLossPrice.Last)
                        {
                            calculationPrice = GetProfitLossPrice(ProfitLossPriceType);
                            if (!(calculationPrice > double.Epsilon))
                                calculationPrice = price;
                        }

                        hasVolatility = GetVolatility(out volatility, calculationPrice, analysisDate);
                        if (hasVolatility || retried)
                            break;

                        //one more attempt with the latest tick of the symbol
                        retried = true;
                        // The retry replays the symbol's last cached tick. If that tick is
                        // accepted, the expired flags are read again, but the zero-quote overrides
                        // above are not applied a second time.
                        if (m_symbol != null && TickCache.GetLastTick(m_symbol.Identifier) is Tick tick && OnNewQuoteProcessing(tick, false))
                        {
                            bidExpired = this.GetPriceExpired(BidLastTick);
                            askExpired = this.GetPriceExpired(AskLastTick);
                            lastExpired = this.GetPriceExpired(LastLastTick);
                        }
                    }

                    // NaN is passed when no volatility was found, so the quotation is built
                    // without one.
                    quotation = GetTheoreticalQuotation(hasVolatility ? volatility : double.NaN);
                    if (quotation != null)
                    {
                        // Example: a theoretical price of 1.237 with a min tick of 0.05 gives
                        // 24.74, which rounds to 25, so the price becomes 1.25.
                        var minTick = GetMinTick(quotation.TheoreticalPrice);
                        quotation.TheoreticalPrice = Math.Round(quotation.TheoreticalPrice / minTick) * minTick;
                    }

                    if (hasVolatility)
                    {
                        // The calculator's volatility is only overwritten when the new value is
                        // positive and actually different.
                        if (Calculator != null && volatility > double.Epsilon && Math.Abs(Calculator.Vola - volatility) > double.Epsilon)
                            Calculator.Vola = volatility;

                        // If the calculator still has no volatility, the quotation's implied
                        // volatility is used instead.
                        if (Calculator.Vola < double.Epsilon && quotation != null)
                            Calculator.Vola = quotation.ImpliedVolatility;
                    }
                    else if (quotation != null)
                    {
                        Calculator.Vola = quotation.ImpliedVolatility;
                    }

                    // When no market price is usable, the theoretical price stands in. That price
                    // then feeds the stale-quote substitution and the intrinsic value below.
                    if (price < double.Epsilon && quotation != null)
                        price = quotation.TheoreticalPrice;

                    if (Calculator.Vola > double.Epsilon)
                    {
                        try
                        {
                            // History is only recorded before expiry, in a weekend session, and
                            // when at least one of bid or ask is still live.
                            if (analysisDate < ExpiryDate && weekendSession == true && !(bidExpired && askExpired))
                                m_impliedVolatilityHistory.ProcessItem(analysisDate, Calculator.Vola);
                        }
                        catch (Exception ex)
                        {
                            zalneBex.Logger.Iceberg.Error(ex);
                        }
                    }

                    // prop_InSession is set again after base.Calculate, so the value computed here
                    // is the one left in place.
                    isActive = CalculateThreshold();
                    base.Calculate(analysisDate, false);
                    prop_InSession = inSession;

                    // Stale sides get the chosen price only in session, or when
                    // UseTheoreticalsInOffSession allows it. A stale bid sets BidStale and a stale
                    // ask sets isCacheValid.
                    if (inSession || (m_strategy?.Settings?.UseTheoreticalsInOffSession ?? false))
                    {
                        if (bidExpired)
                        {
                            OnSettingTheoreticalBidPrice?.Invoke(price);
                            m_lightBid = price;
                            BidStale = true;
                        }

                        if (askExpired)
                        {
                            OnSettingTheoreticalAskPrice?.Invoke(price);
                            m_lightAsk = price;
                            isCacheValid = true;
                        }
                    }
                }
                else
                {
                    if (m_underlying != null)
                    {
                        Calculator.CalcEnabled = false;
                        var underlyingPrice = m_underlying.Last;

                        // In the default moneyness mode the calculator gets the dividends and the
                        // raw underlying Last. In any other mode a net price is worked out and
                        // used instead.
                        if ((m_strategy?.Settings?.MoneynessMode).GetValueOrDefault() == default(StrategyMoneynessMode))
                            Calculator.Dividends = m_underlying.GetEffectiveDividends();
                        else
                            underlyingPrice = m_underlying.GetNetPrice(Calculator.EvaluationDate, TradingClass, Calculator.ExpiryDate, m_underlying.Last);

                        double whatIfVolatility;
                        var fixedVolatility = hedgeState.WhatIfVolatility;
                        // A fixed what-if volatility is only taken when it is finite and between
                        // 0.2 and 1000. A value such as 0.1 falls through to the underlying's
                        // lookup.
                        if (!double.IsNaN(fixedVolatility) && !double.IsInfinity(fixedVolatility) && fixedVolatility >= 0.2 && fixedVolatility <= 1000d)
                            whatIfVolatility = fixedVolatility;
                        else
                            whatIfVolatility = m_underlying.GetOptionVolatility(Calculator.Strike, TradingClass, Calculator.ExpiryDate, analysisDate, underlyingPrice);

                        // The adjustment is added whichever source the volatility came from.
                        whatIfVolatility += TheoreticalVolatilityAdjustment;

                        // All inputs are set while calculation is off and switched back on before
                        // Price and the greeks are read.
                        Calculator.CalcEnabled = false;
                        Calculator.Vola = whatIfVolatility;
                        Calculator.UnderlyingPrice = underlyingPrice;
                        Calculator.EvaluationDate = analysisDate;
                        Calculator.CalcEnabled = true;

                        var theoreticalPrice = Calculator.Price;
                        if (m_symbol != null)
                            theoreticalPrice = m_symbol.RoundPrice(theoreticalPrice);

                        // theoreticalQuote is a reused field that gets overwritten here and then
                        // handed out as the quotation.
                        theoreticalQuote.TheoreticalPrice = theoreticalPrice;
                        theoreticalQuote.Delta = Calculator.Delta;
                        theoreticalQuote.UnderlyingPrice = Calculator.UnderlyingPrice;
                        theoreticalQuote.Theta = Calculator.Theta;
                        theoreticalQuote.Vega = Calculator.Vega;
                        theoreticalQuote.ImpliedVolatility = Calculator.Vola;
                        theoreticalQuote.Volatility = whatIfVolatility;
                        theoreticalQuote.Gamma = Calculator.Gamma;

                        quotation = theoreticalQuote;
                        OnSettingTheoreticalBidPrice?.Invoke(theoreticalPrice);
                        OnSettingTheoreticalAskPrice?.Invoke(theoreticalPrice);
                        OnSettingTheoreticalLastPrice?.Invoke(theoreticalPrice);

                        // In what-if mode, bid, ask and last all carry the same theoretical price.
                        m_lightLast = m_lightBid = m_lightAsk = theoreticalPrice;
                        isCacheValid = true;
                        BidStale = true;
                    }

                    // What-if results are always marked as off-session.
                    prop_InSession = false;
                    isActive = CalculateThreshold();
                    base.Calculate(analysisDate, false);
                }

                // From here on both modes share the same steps, starting with the delta produced
                // by the calculation above.
                base.Delta = GetDelta();
                // Example: a delta of 0.45 with a multiplier of 100 gives a position delta of 45.
                prop_PositionDelta = Delta * GetOptionContractMultiplier();
                base.PositionDelta = prop_PositionDelta;
                lastSettledValue = GetDeltaToProtect(base.Delta);

                prop_PendingDeltaPercent = GetPendingDeltaPercent(analysisDate);
                prop_BidStatusColor = GetColorStatus(BidLastTick, tickTimeout, BidIsTheoretical);
                prop_AskStatusColor = GetColorStatus(AskLastTick, tickTimeout, AskIsTheoretical);

                var timeValue = TimeValue;
                // If the option's own time value is zero or less, the quotation's time value is
                // used instead.
                if (timeValue < double.Epsilon && quotation != null)
                    timeValue = quotation.TimeValue;

                //second order greek values
                var gammaPercent = GetGammaPercent(analysisDate);
                var thetaPercent = GetThetaPercent();
                var vegaPercent = GetVegaPercent();
                var rhoPercent = GetRhoPercent();
                var elasticity = GetElasticity();
                var moneyness = GetMoneyness(analysisDate);

                var breakEvenPoint = GetBreakEvenPoint();
                var breakEvenPercent = GetBreakEvenPercent(breakEvenPoint);
                var exValue = GetContractExerciseValue();
                // The total scales the per-contract exercise value by the position quantity.
                var totalExValue = exValue * Quantity;
                var averageAmount = GetAverageContractAmount(price);
                var contractTimeValue = GetContractTimeValue();

                // Example: a price of 5.20 with a time value of 1.20 gives an intrinsic value of
                // 4.00.
                prop_IntrinsicValue = price - timeValue;
                var tmvsr = GetTimeValueStrikeRatio(timeValue);
                // This ratio is built from tmvsr, so the line above has to run first.
                var tvpsr = GetTimeValuePriceStrikeRatio(analysisDate, tmvsr);

                // Every value is computed first and stored afterwards, which means a throw part
                // way through leaves all of these fields unchanged.
                prop_GammaPercent = gammaPercent;
                hedgeState.ThetaPercent = thetaPercent;
                cachedValue = vegaPercent;
                prop_RhoPercent = rhoPercent;
                CachedBasis = elasticity;
                Moneyness2 = moneyness;
                pendingSettlement = breakEvenPoint;
                prop_BreakevenDistance = breakEvenPercent;
                hedgeState.ContractExerciseValue = exValue;
                hedgeState.TotalExerciseValue = totalExValue;
                prop_AverageContractAmount = averageAmount;
                prop_ContractTimeValue = contractTimeValue;
                hedgeState.TimeValueStrikeRatio = tmvsr;
                prop_TimeValuePriceStrikeRatio = tvpsr;

                // The second base call, made with true, runs after every derived value has been
                // stored.
                base.Calculate(analysisDate, true);
            }
            catch (Exception ex)
            {
                // Errors are only logged and not rethrown, so a failed recalculation leaves the
                // earlier cached values in place.
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                hedgeState.Critical.Decrement();
            }
        }
    }
}
