/*
 * Recomputes the aggregate figures of a PayoffState from a list of securities and publishes the
 * results to members of the context. It first zeroes every accumulator, then walks the securities,
 * adding position values, greeks, unrealized amounts, premiums and payoffs. Along the way it
 * routes Option instances into HedgeProperties and all other securities into SpotProperties, and
 * folds dividend data from Underlying instances into date bounds. After the loop it derives
 * combined figures from the sums and simulationParameters, stores a minute-keyed sample in a
 * capped dailyValues map, and sets the last tick time and status colour. Any exception is logged
 * and swallowed, so a failure midway leaves state partly summed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using renlaVel;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Trades;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using Loader;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// state is passed by ref but is never reassigned; only its members change. payoffDate is
        /// used only for GetPayoffAt. date drives the elapsed-years figure, the dividend span, the
        /// sample key and the status colour.
        /// </summary>
        private void RecalculateTotals(ref PayoffState state, IList<Security> securities, DateTime date, DateTime payoffDate)
        {
            // The outer try catches everything, logs it and returns normally. Callers therefore
            // get no signal that the totals may be incomplete.
            try
            {
                // A null state returns before any context member is touched.
                // UnderlyingsTotalAmount, LastTickTime and similar members then keep their
                // previous values.
                if (state == null)
                {
                    return;
                }
                // When this check on date passes, date is replaced by the helper's value before
                // any later use. The elapsed-years figure, the dividend span and the sample key
                // all see the replaced date.
                if (galdaLio.Resources.Security.Ⴄ(date, DateTime.MinValue, 589, 'Ȟ'))
                {
                    date = PortfolioViewMarginsPieChartSettings.Ⴍ(552, 520);
                }
                // Every accumulator must start at zero because the loop below only uses +=. A
                // field left out here would add this pass's sums onto the previous pass.
                state.ႷႣႤ = 0.0;
                state.ႷႣႰ = 0.0;
                state.ႥႥ = 0.0;
                state.ႠႭ = 0.0;
                state.ႼႠ = 0.0;
                state.ႷႥႨ = 0.0;
                state.ႭႰ = 0.0;
                state.ႼႳ = 0.0;
                state.ႷႥႰ = 0.0;
                state.ႷႠႥ = 0.0;
                state.Ⴜ = 0.0;
                state.ႷႠႣ = 0.0;
                state.ႷႷ = 0.0;
                state.ႭႭ = 0.0;
                state.ႷႣႠ = 0.0;
                state.ႷႠႨ = 0.0;
                state.ႥႷ = 0.0;
                state.ႠႳ = 0.0;
                state.ႼႥ = 0.0;
                state.ႷႥႤ = 0.0;
                state.ႭႠ = 0.0;
                state.ႼႨ = 0.0;
                state.ႷႥႠ = 0.0;
                state.ႷႠႷ = 0.0;
                state.Ⴍ = 0.0;
                state.ႷႥႼ = 0.0;
                state.ႷႣ = 0.0;
                state.ႭႳ = 0.0;
                state.ႷႣႥ = 0.0;
                state.ႷႠႤ = 0.0;
                state.ႥႰ = 0.0;
                state.ႰႣ = 0.0;
                state.ႼႤ = 0.0;
                state.ႷႥႭ = 0.0;
                state.ႭႨ = 0.0;
                state.ႥႠ = 0.0;
                state.ႠႼ = 0.0;
                state.ႼႰ = 0.0;
                state.ႷႥႳ = 0.0;
                state.ႭႤ = 0.0;
                state.ႨႰ = 0.0;
                state.ႨႠ = 0.0;
                state.ႰႨ = 0.0;
                state.ႰႤ = 0.0;
                state.ႼႼ = 0.0;
                state.ႼႭ = 0.0;
                state.ႨႨ = 0.0;
                // Both buckets are reset the same way. They later receive non-Option and Option
                // securities respectively, so each security lands in exactly one of them.
                state.SpotProperties.UnRealized_AssetCurrency = 0.0;
                state.SpotProperties.Delta_AssetCurrency = 0.0;
                state.SpotProperties.MarkToMarket_AssetCurrency = 0.0;
                state.SpotProperties.UnRealized = 0.0;
                state.SpotProperties.Delta = 0.0;
                state.SpotProperties.MarkToMarket = 0.0;
                state.SpotProperties.TotalAmount = 0.0;
                state.SpotProperties.TotalAmount_AssetCurrency = 0.0;
                state.HedgeProperties.UnRealized_AssetCurrency = 0.0;
                state.HedgeProperties.Delta_AssetCurrency = 0.0;
                state.HedgeProperties.MarkToMarket_AssetCurrency = 0.0;
                state.HedgeProperties.UnRealized = 0.0;
                state.HedgeProperties.Delta = 0.0;
                state.HedgeProperties.MarkToMarket = 0.0;
                state.HedgeProperties.TotalAmount = 0.0;
                state.HedgeProperties.TotalAmount_AssetCurrency = 0.0;
                state.ႷႣႳ = 0.0;
                state.ႷႷႠ = 0.0;
                state.ႷႷႤ = 0.0;
                state.ႷႷႷ = 0.0;
                state.ႷႣႼ = 0.0;
                state.ႷႣႨ = 0.0;
                state.ႷႷႥ = 0.0;
                state.ႷႷႰ = 0.0;
                state.ႷႷႣ = 0.0;
                state.ႷႣႭ = 0.0;
                state.ႥႨ = 0.0;
                state.ႥႤ = 0.0;
                // These two fields start from non-zero bases rather than zero. The loop later adds
                // each payoff to Ⴗ and each payoff times ႠႣ to Ⴃ. With ႠႣ at zero, the division
                // gives an infinity or NaN under IEEE rules.
                state.Ⴗ = state.ႨႼ - state.Ⴓ / state.ႠႣ;
                state.Ⴃ = state.ႨႭ - state.Ⴓ;
                // LastUpdate starts at DateTime.MinValue so that the loop can raise it to a
                // security's tick time. If no security passes the IsAfter comparison, it stays
                // MinValue and LastTickTime receives MinValue.
                state.LastUpdate = DateTime.MinValue;
                state.ႠႰ = 0.0;
                state.ႳႠ = 0.0;
                state.ႠႠ = 0.0;
                state.ႳႥ = 0.0;
                // MinValue marks these bounds as unset. The dividend branch tests them against
                // MinValue before choosing between the earlier or later date and the new
                // candidate.
                state.EndTime = DateTime.MinValue;
                state.StartTime = DateTime.MinValue;
                // ႥႣ is reassigned only when a next dividend date is found, and Ⴄ and Ⴈ only under
                // the checks near the end. Otherwise they keep positive infinity and NaN, which
                // are not zero.
                state.ႥႣ = double.PositiveInfinity;
                state.Ⴄ = double.NaN;
                state.Ⴈ = double.NaN;
                state.ႤႼ = 0.0;
                state.ႨႣ = 0.0;
                state.xe = 0.0;
                state.ႷႣႷ = 0.0;
                state.ႷႣႣ = 0.0;
                state.ႷႼ = 0.0;
                state.Ⴐ = 0.0;
                // Sorting the filled dates ascending puts the earliest fill at index 0. ႥႼ is then
                // the span from that fill to date, converted to years. With no trades it is zero.
                if (state.Trades != null && state.Trades.Count > 0)
                {
                    List<DateTime> source = state.Trades.Select(DelegateCache.Instance.GetTradeFilledDate).ToList();
                    if (source.Count > 0)
                    {
                        source.Sort();
                        TimeSpan span = galdaLio.WhatIf.WhatIfPlan.Ⴃ(date, source[0], 647, 'ʪ');
                        state.ႥႼ = FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref span, 238, 'Ü');
                    }
                    else
                    {
                        state.ႥႼ = 0.0;
                    }
                }
                else
                {
                    state.ႥႼ = 0.0;
                }
                // With a null list, the loop and the publishing of bucket totals below are both
                // skipped. The derived figures after this block are still computed from the zeroed
                // sums.
                if (securities != null)
                {
                    foreach (Security security in securities)
                    {
                        // Null, disposed or trade-less securities contribute nothing. They also do
                        // not affect LastUpdate, the dividend bounds or the Spot/Hedge split.
                        if (security == null || security.IsDisposed || security.Trades == null)
                        {
                            continue;
                        }
                        // Each property is read once into a local. The same value feeds the plain
                        // sum, the ႠႣ-scaled sum and the Spot/Hedge bucket.
                        double unRealizedAsset = security.UnRealized_AssetCurrency;
                        double unRealized = security.UnRealized;
                        double deltaAsset = security.PositionDelta_AssetCurrency;
                        double gammaAsset = security.PositionGamma_AssetCurrency;
                        double thetaAsset = security.PositionTheta_AssetCurrency;
                        double vegaAsset = security.PositionVega_AssetCurrency;
                        double rhoAsset = security.PositionRho_AssetCurrency;
                        double timeValueAsset = security.PositionTimeValue_AssetCurrency;
                        double vannaAsset = security.PositionVanna_AssetCurrency;
                        double vommaAsset = security.PositionVomma_AssetCurrency;
                        double charmAsset = security.PositionCharm_AssetCurrency;
                        double vetaAsset = security.PositionVeta_AssetCurrency;
                        double colorAsset = security.PositionColor_AssetCurrency;
                        double speedAsset = security.PositionSpeed_AssetCurrency;
                        double ultimaAsset = security.PositionUltima_AssetCurrency;
                        double zommaAsset = security.PositionZomma_AssetCurrency;
                        double markToMarketAsset = security.MarkToMarket_AssetCurrency;
                        double markToMarket = security.MarkToMarket;
                        double deltaPercent = security.DeltaPercent;
                        double gammaPercent = security.GammaPercent;
                        double thetaPercent = security.ThetaPercent;
                        double vegaPercent = security.VegaPercent;
                        double rhoPercent = security.RhoPercent;
                        double pendingDeltaPercent = security.PendingDeltaPercent;
                        // Each asset-currency value is accumulated twice: raw into one field and
                        // multiplied by ႠႣ into another. For example, a deltaAsset of 5 with ႠႣ at
                        // 2 adds 5 to ႥႥ and 10 to ႥႷ.
                        state.ႷႣႤ += unRealizedAsset;
                        state.ႷႣႰ += unRealized;
                        state.ႥႥ += deltaAsset;
                        state.ႠႭ += gammaAsset;
                        state.ႼႠ += thetaAsset;
                        state.ႷႥႨ += vegaAsset;
                        state.ႭႰ += rhoAsset;
                        state.ႼႳ += timeValueAsset;
                        state.ႷႥႰ += vannaAsset;
                        state.ႷႠႥ += vommaAsset;
                        state.Ⴜ += charmAsset;
                        state.ႷႠႣ += vetaAsset;
                        state.ႷႷ += colorAsset;
                        state.ႭႭ += speedAsset;
                        state.ႷႣႠ += ultimaAsset;
                        state.ႷႠႨ += zommaAsset;
                        state.ႥႷ += deltaAsset * state.ႠႣ;
                        state.ႠႳ += gammaAsset * state.ႠႣ;
                        state.ႼႥ += thetaAsset * state.ႠႣ;
                        state.ႷႥႤ += vegaAsset * state.ႠႣ;
                        state.ႭႠ += rhoAsset * state.ႠႣ;
                        state.ႼႨ += timeValueAsset * state.ႠႣ;
                        state.ႷႥႠ += vannaAsset * state.ႠႣ;
                        state.ႷႠႷ += vommaAsset * state.ႠႣ;
                        state.Ⴍ += charmAsset * state.ႠႣ;
                        state.ႷႥႼ += vetaAsset * state.ႠႣ;
                        state.ႷႣ += colorAsset * state.ႠႣ;
                        state.ႭႳ += speedAsset * state.ႠႣ;
                        state.ႷႣႥ += ultimaAsset * state.ႠႣ;
                        state.ႷႠႤ += zommaAsset * state.ႠႣ;
                        // The percent greeks and the pending delta percent follow the same
                        // raw-plus-scaled pattern. This keeps each pair in step.
                        state.ႥႰ += deltaPercent;
                        state.ႰႣ += gammaPercent;
                        state.ႼႤ += thetaPercent;
                        state.ႷႥႭ += vegaPercent;
                        state.ႭႨ += rhoPercent;
                        state.ႥႠ += deltaPercent * state.ႠႣ;
                        state.ႠႼ += gammaPercent * state.ႠႣ;
                        state.ႼႰ += thetaPercent * state.ႠႣ;
                        state.ႷႥႳ += vegaPercent * state.ႠႣ;
                        state.ႭႤ += rhoPercent * state.ႠႣ;
                        state.ႨႰ += pendingDeltaPercent;
                        state.ႨႠ += pendingDeltaPercent * state.ႠႣ;
                        // The unrealized greek breakdowns are summed as read, in both asset and
                        // plain currency, with no ႠႣ scaling.
                        state.ႷႣႳ += security.UnRealizedDelta_AssetCurrency;
                        state.ႷႷႠ += security.UnRealizedTheta_AssetCurrency;
                        state.ႷႷႤ += security.UnRealizedVega_AssetCurrency;
                        state.ႷႷႷ += security.UnRealizedRho_AssetCurrency;
                        state.ႷႣႼ += security.UnRealizedGamma_AssetCurrency;
                        state.ႷႣႨ += security.UnRealizedDelta;
                        state.ႷႷႥ += security.UnRealizedTheta;
                        state.ႷႷႰ += security.UnRealizedVega;
                        state.ႷႷႣ += security.UnRealizedRho;
                        state.ႷႣႭ += security.UnRealizedGamma;
                        state.ႨႣ += security.NotionalDelta;
                        state.xe += security.NotionalDelta_AssetCurrency;
                        state.ႰႨ += markToMarketAsset;
                        state.ႰႤ += markToMarket;
                        state.ႼႼ += security.TotalCorrection_AssetCurrency;
                        state.ႼႭ += security.TotalCorrection;
                        double totalAmount = security.TotalAmount;
                        double totalAmountAsset = security.TotalAmount_AssetCurrency;
                        state.ႷႣႷ += totalAmountAsset;
                        state.ႷႣႣ += totalAmount;
                        // The premium is quantity × point value × lot size × ProfitLossPriceValue.
                        // For example, 10 × 1 × 100 × 2.5 = 2500, which is added to ႨႨ, while 2500
                        // × ႠႣ goes to ႨႤ. ႨႤ is not zeroed above, so it carries over between
                        // calls.
                        double premium = security.Trades.Quantity * security.PointValue * security.LotSize * security.ProfitLossPriceValue;
                        state.ႨႨ += premium;
                        state.ႨႤ += premium * state.ႠႣ;
                        // The payoff is taken with state.ႰႥ in both value arguments, at
                        // payoffDate, across all trades. It is then added raw to the Ⴗ base and
                        // scaled to the Ⴃ base seeded before the loop.
                        double payoff = security.GetPayoffAt(state.ႰႥ, payoffDate, state.ႰႥ, true, TradeSelection.ALL);
                        state.Ⴗ += payoff;
                        state.Ⴃ += payoff * state.ႠႣ;
                        state.ႷႼ += security.DailyPL;
                        // Option instances go to HedgeProperties and every other security to
                        // SpotProperties. In both buckets, Delta receives deltaAsset × ႠႣ rather
                        // than a plain-currency delta read from the security.
                        if (security is Option)
                        {
                            state.HedgeProperties.UnRealized_AssetCurrency += unRealizedAsset;
                            state.HedgeProperties.Delta_AssetCurrency += deltaAsset;
                            state.HedgeProperties.MarkToMarket_AssetCurrency += markToMarketAsset;
                            state.HedgeProperties.UnRealized += unRealized;
                            state.HedgeProperties.Delta += deltaAsset * state.ႠႣ;
                            state.HedgeProperties.MarkToMarket += markToMarket;
                            state.HedgeProperties.TotalAmount += totalAmount;
                            state.HedgeProperties.TotalAmount_AssetCurrency += totalAmountAsset;
                        }
                        else
                        {
                            state.SpotProperties.UnRealized_AssetCurrency += unRealizedAsset;
                            state.SpotProperties.Delta_AssetCurrency += deltaAsset;
                            state.SpotProperties.MarkToMarket_AssetCurrency += markToMarketAsset;
                            state.SpotProperties.UnRealized += unRealized;
                            state.SpotProperties.Delta += deltaAsset * state.ႠႣ;
                            state.SpotProperties.MarkToMarket += markToMarket;
                            state.SpotProperties.TotalAmount += totalAmount;
                            state.SpotProperties.TotalAmount_AssetCurrency += totalAmountAsset;
                        }
                        // A hedging security contributes DeltaProtection; any other contributes
                        // DeltaToProtect. Exactly one value per security is then added raw to ႥႨ
                        // and scaled to ႥႤ.
                        double deltaToProtect = 0.0;
                        if (security.UseForHedge)
                        {
                            deltaToProtect += security.DeltaProtection;
                        }
                        else
                        {
                            deltaToProtect = security.DeltaToProtect;
                        }
                        state.ႥႨ += deltaToProtect;
                        state.ႥႤ += deltaToProtect * state.ႠႣ;
                        // The per-security tick starts at LastLastTick. It moves to the ask or bid
                        // tick whenever IsAfter reports that one as later. State.LastUpdate then
                        // keeps the latest of these across all securities.
                        DateTime lastTick = security.LastLastTick;
                        if (FXOptionEuropeanVanillaCall.IsAfter(security.AskLastTick, lastTick, 'â', 183))
                        {
                            lastTick = security.AskLastTick;
                        }
                        if (FXOptionEuropeanVanillaCall.IsAfter(security.BidLastTick, lastTick, 'Χ', 1010))
                        {
                            lastTick = security.BidLastTick;
                        }
                        if (FXOptionEuropeanVanillaCall.IsAfter(lastTick, state.LastUpdate, 'Ȭ', 633))
                        {
                            state.LastUpdate = lastTick;
                        }
                        // Only Underlying instances reach the dividend logic. Other securities
                        // have already been fully accumulated, so continuing here loses nothing.
                        Underlying underlying = security as Underlying;
                        if (underlying == null)
                        {
                            continue;
                        }
                        state.ႠႰ += underlying.ExpectedDividends_AssetCurrency;
                        state.ႠႠ += underlying.ExpectedDividends;
                        if (underlying.Dividends != null)
                        {
                            // Two helpers each return a realized total from the same Dividends
                            // collection. Their results go to separate fields.
                            state.ႳႠ += FXOptionTouchCallWindow.GetTotalRealized<Dividends>(underlying.Dividends, '´', 167);
                            state.ႳႥ += FXOptionEuropeanCallBarrierDoubleOut.GetTotalRealized<Dividends>(underlying.Dividends, '\u0097', 235);
                            // After the check on EndTime passes, EndTime becomes whichever of the
                            // two dates IsEarlierThan selects; otherwise it takes this dividend
                            // date outright. ႥႣ is recomputed from the updated EndTime each time,
                            // so the last underlying processed determines the final span.
                            DateTime dividendDate = DeltaConventionHelper.GetNextDividendDate<Dividends>(underlying.Dividends, 848, '̝');
                            if (galdaLio.Resources.Security.Ⴄ(dividendDate, DateTime.MinValue, 594, 'Ȁ'))
                            {
                                if (galdaLio.Resources.Security.Ⴄ(state.EndTime, DateTime.MinValue, 391, 'Ǖ'))
                                {
                                    state.EndTime = OptionPut.IsEarlierThan(dividendDate, state.EndTime, 'ˑ', 'ʂ') ? dividendDate : state.EndTime;
                                }
                                else
                                {
                                    state.EndTime = dividendDate;
                                }
                                TimeSpan untilDividend = galdaLio.WhatIf.WhatIfPlan.Ⴃ(state.EndTime, date, 904, 'Υ');
                                state.ႥႣ = FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref untilDividend, 110, '\\');
                            }
                            // StartTime follows the same pattern with the last realized dividend
                            // date. IsAfter picks between the candidate and the current StartTime
                            // when the check passes.
                            dividendDate = PayoffChartTemplate.GetLastRealizedDate<Dividends>(underlying.Dividends, 280, 330);
                            if (galdaLio.Resources.Security.Ⴄ(dividendDate, DateTime.MinValue, 11, 'Y'))
                            {
                                if (galdaLio.Resources.Security.Ⴄ(state.StartTime, DateTime.MinValue, 1004, 'ξ'))
                                {
                                    state.StartTime = FXOptionEuropeanVanillaCall.IsAfter(dividendDate, state.StartTime, 'ǻ', 430) ? dividendDate : state.StartTime;
                                }
                                else
                                {
                                    state.StartTime = dividendDate;
                                }
                            }
                        }
                        // ႤႼ was zeroed, so the first underlying reached supplies
                        // NextDividendAmount. If that amount is zero, the next underlying gets its
                        // chance. This runs even when Dividends is null.
                        if (CorrelationTracker.AbsoluteValue(state.ႤႼ, 'Ð', 177) < double.Epsilon)
                        {
                            state.ႤႼ = underlying.NextDividendAmount;
                        }
                    }
                    // The bucket sums are copied to context members only after the whole loop. The
                    // percent figures come from the buckets' own UnRealizedPercent properties.
                    UnderlyingsTotalAmount = state.SpotProperties.TotalAmount;
                    UnderlyingsTotalAmount_AssetCurrency = state.SpotProperties.TotalAmount_AssetCurrency;
                    OptionsTotalAmount = state.HedgeProperties.TotalAmount;
                    OptionsTotalAmount_AssetCurrency = state.HedgeProperties.TotalAmount_AssetCurrency;
                    UnderlyingsUnRealizedPercent = state.SpotProperties.UnRealizedPercent;
                    UnderlyingsUnRealizedPercent_AssetCurrency = state.SpotProperties.UnRealizedPercent_AssetCurrency;
                    OptionsUnRealizedPercent = state.HedgeProperties.UnRealizedPercent;
                    OptionsUnRealizedPercent_AssetCurrency = state.HedgeProperties.UnRealizedPercent_AssetCurrency;
                }
                // The correction is ႳႤ, divided by ႠႣ when the check on ႠႣ passes. For example, ႳႤ
                // at 50 with ႠႣ at 2 gives 25.
                double correction = simulationParameters.ႳႤ;
                if (FXOptionEuropeanVanillaPut.ToInt64Value(state.ႠႣ, 'ã', 155))
                {
                    correction = simulationParameters.ႳႤ / state.ႠႣ;
                }
                // Ⴀ pairs the asset-currency unrealized sum with the possibly divided correction.
                // Ⴅ pairs the plain-currency sum with the undivided ႳႤ. For example, 1000 + 200 −
                // 100 + 25 gives Ⴀ = 1125.
                state.Ⴀ = state.ႨႼ + state.ႷႣႤ - state.Ⴓ + correction;
                state.Ⴅ = state.ႨႭ + state.ႷႣႰ - state.Ⴓ + simulationParameters.ႳႤ;
                // When the state is dirty, the running maxima are updated through PickExtreme
                // against the fresh unrealized sums. Otherwise they restart at zero.
                if (state.IsDirty)
                {
                    MaxOpenPositionProfit_AssetCurrency = DailyRealizedTrade.PickExtreme(MaxOpenPositionProfit_AssetCurrency, state.ႷႣႤ, 'ˇ', 715);
                    MaxOpenPositionProfit = DailyRealizedTrade.PickExtreme(MaxOpenPositionProfit, state.ႷႣႰ, 'ň', 324);
                }
                else
                {
                    MaxOpenPositionProfit_AssetCurrency = 0.0;
                    MaxOpenPositionProfit = 0.0;
                }
                // Ⴄ and Ⴈ express Ⴀ as a percentage of the absolute base. For example, Ⴀ at 1125
                // over ႰႭ at −4500 gives 1125 × 100 / 4500 = 25. When the check fails, the field
                // stays NaN.
                if (FXOptionEuropeanVanillaPut.ToInt64Value(state.ႰႭ, 'Ο', 999))
                {
                    double spreadBase = CorrelationTracker.AbsoluteValue(state.ႰႭ, 'ͩ', 776);
                    state.Ⴄ = state.Ⴀ * 100.0 / spreadBase;
                }
                if (FXOptionEuropeanVanillaPut.ToInt64Value(state.ႤႷ, '̪', 850))
                {
                    double thetaBase = CorrelationTracker.AbsoluteValue(state.ႤႷ, 't', 21);
                    state.Ⴈ = state.Ⴀ * 100.0 / thetaBase;
                }
                // The baseline subtracts the context's DailyPL, not state.ႷႼ. Ⴐ is the absolute
                // percent change of Ⴅ against that baseline, signed by ႷႼ. For example, Ⴅ at 1100
                // over a baseline of 1000 gives |110 − 100| = 10 before the sign is applied.
                double previousUnRealized = state.ႷႣႰ - DailyPL;
                if (FXOptionEuropeanVanillaPut.ToInt64Value(previousUnRealized, 'Ϫ', 914))
                {
                    state.Ⴐ = galdaLio.Resources.Strategy.Sign(state.ႷႼ, 714, 719) * CorrelationTracker.AbsoluteValue(state.Ⴅ * 100.0 / previousUnRealized - 100.0, 'ɝ', 572);
                }
                // Each published figure is a stored state value minus the freshly computed Ⴀ or Ⴅ.
                // These must run after Ⴀ and Ⴅ are set above.
                simulationParameters.Ⴗ = state.ႤႨ - state.Ⴀ;
                cachedValue = state.ႤႰ - state.Ⴀ;
                simulationParameters.Ⴜ = state.ႤႤ - state.Ⴅ;
                simulationParameters.ႤႣ = state.ႤႠ - state.Ⴅ;
                // Samples are recorded only when the parameters are dirty and the map exists. The
                // key is truncated to the minute, so repeated calls within one minute update a
                // single entry. The stored value is the asset-currency delta sum.
                if (simulationParameters.isDirty && simulationParameters.dailyValues != null)
                {
                    PnlSample sample = new PnlSample();
                    sample.Value = state.ႥႥ;
                    try
                    {
                        DateTime key = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0, 0);
                        simulationParameters.dailyValues.AddOrUpdate(key, sample.Value, sample.GetStoredValue);
                        // The map is capped at 15000 entries. Keys are sorted ascending and the
                        // oldest minutes are removed until the count fits; at 15003 entries, the
                        // three oldest go. This inner try keeps a failure here from skipping
                        // LastTickTime and StatusColor.
                        if (simulationParameters.dailyValues.Count > 15000)
                        {
                            List<DateTime> keys = simulationParameters.dailyValues.Keys.ToList();
                            keys.Sort();
                            while (simulationParameters.dailyValues.Count > 15000)
                            {
                                double removed;
                                simulationParameters.dailyValues.TryRemove(keys[0], out removed);
                                keys.RemoveAt(0);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        zalneBex.Logger.Iceberg.Error(ex);
                    }
                }
                // LastTickTime gets the latest tick found, or MinValue if none was found.
                // StatusColor is derived from that tick and the possibly replaced date.
                LastTickTime = state.LastUpdate;
                StatusColor = CalculateGradientColor(state.LastUpdate, date);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }
    }
}
