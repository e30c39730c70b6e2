/*
 * Rebuilds the portfolio totals held in a MarketState from a list of securities, then derives
 * ratios, hedge figures and a per-minute history from them. It resets the accumulators, seeds the
 * payoff totals from fields already on info, then walks the securities. Each one adds its
 * unrealized P&L, greeks, mark-to-market, amounts, payoff and hedge values, both as read and
 * multiplied by info.Ⴍ, and some values are split between info.zw for options and info.zx for all
 * other securities. Underlyings also add dividend sums and their latest payment and ex-dates.
 * After the loop, totals are copied into settings and other class fields, percentages are
 * computed, priceHistory is updated when enabled, and the expiry color is set from the newest tick
 * time.
 */
using System;
using System.Collections.Generic;
using System.Linq;                //for .ToList() extension on Dictionary.Keys
using App.Trading;
using zalneBex;

namespace galdaLio
{
    public partial class StrategyContext: IDisposable
    {
        /// <summary>
        /// Sums the values and greeks of the securities into the market state.
        /// </summary>
        /// <param name="info">The market state that receives the totals.</param>
        /// <param name="securities">The securities.</param>
        /// <param name="startDate">The calculation time; DateTime.MinValue means now.</param>
        /// <param name="valuationDate">The date the payoff is valued at.</param>
        private void AccumulatePortfolioRisk(ref MarketState info, IList<Security> securities, DateTime startDate, DateTime valuationDate)
        {
            // Any exception in the steps below is logged at the end and the remaining steps are
            // skipped, so info can be left half reset or half summed.
            try
            {
                // A null state returns before anything is reset, so settings and the other class
                // fields keep their previous values.
                if (info == null)
                    return;

                // The substituted time is used for the trade age, the dividend day count, the
                // history minute key and the expiry color.
                if (startDate == DateTime.MinValue)
                    startDate = DateTime.Now;

                // Every accumulator below is summed with += in the loop, so it must start from
                // zero on each call; otherwise the totals of an earlier call would be counted
                // again.
                info.ႳႥ = info.ႼႥ = info.Ⴓ = 0;
                info.Ⴈ = info.zn = info.Ⴐ = 0;
                info.zo = info.ႷႼ = info.ႰႭ = info.ႰႠ = info.ႰႳ = 0;
                info.ႰႨ = info.ႰႷ = info.ႰႰ = info.ႰႣ = info.ႰႤ = 0;
                info.ႤႭ = info.ႤႠ = info.ႤႳ = info.ႤႨ = info.ႤႷ = 0;
                info.ႤႰ = info.ႤႣ = info.ႤႤ = info.ႤႥ = info.ႤႼ = 0;
                info.ႥႭ = info.ႥႠ = info.ႥႳ = info.ႥႨ = info.ႳႠ = 0;
                info.ႳႳ = info.ႳႨ = info.ႳႷ = info.ႳႰ = info.ႥႷ = 0;
                info.ႥႰ = info.ႥႣ = info.ႥႤ = info.ႥႥ = info.ႣႰ = 0;
                info.ႥႼ = info.ႳႼ = info.aac = info.ႨႭ = 0;
                info.ႠႭႭ = 0;

                // The option (zw) and non-option (zx) buckets are reset field by field because
                // each security adds to exactly one of them.
                info.ႨႠ = 0;
                info.zw.UnRealized_AssetCurrency = 0;
                info.zw.Delta_AssetCurrency = 0;
                info.zw.MarkToMarket_AssetCurrency = 0;
                info.zw.UnRealized = 0;
                info.zw.Delta = 0;
                info.zw.MarkToMarket = 0;
                info.zw.TotalAmount = 0;
                info.zw.TotalAmount_AssetCurrency = 0;
                info.zx.UnRealized_AssetCurrency = 0;
                info.zx.Delta_AssetCurrency = 0;
                info.zx.MarkToMarket_AssetCurrency = 0;
                info.zx.UnRealized = 0;
                info.zx.Delta = 0;
                info.zx.MarkToMarket = 0;
                info.zx.TotalAmount = 0;
                info.zx.TotalAmount_AssetCurrency = 0;

                // These receive the asset-currency unrealized greek parts of each security.
                info.ႷႠ = 0;
                info.ႷႳ = 0;
                info.ႷႨ = 0;
                info.ႷႷ = 0;
                info.ႷႰ = 0;

                info.ႠႭႼ = info.ႠႠႭ = info.ႠႠႠ = 0;
                info.ႠႠႳ = info.ႠႠႨ = info.ႷႥ = 0;
                info.ႠႠႰ = 0;
                // This field is seeded before the loop and each security's payoff is added to it
                // later. With a zero factor, the base is used as it stands rather than dividing
                // by zero.
                info.ႰႥ = info.ႨႨ - (info.Ⴍ != 0 ? info.ႨႰ / info.Ⴍ : info.ႨႰ);
                // Same seeding as the line above but without the division, so the payoff added per
                // security is multiplied by info.Ⴍ before it is added here.
                info.ႠႭႠ = info.ႨႷ - info.ႨႰ;
                // MinValue works as "no tick seen yet": any real tick time is later and replaces
                // it.
                info.zz = DateTime.MinValue;
                info.ႰႼ = 0;
                info.ႣႭ = 0; //The sum of all past dividends
                info.ႠႠႣ = 0;
                info.ႠႠႤ = 0;
                info.aaa = DateTime.MinValue;
                info.aab = DateTime.MinValue;
                // Stays infinite when no underlying has a dividend payment date.
                info.ႣႣ = double.PositiveInfinity;
                // Both stay NaN when their divisor field is zero, because the divisions further
                // down are then skipped.
                info.ႣႤ = double.NaN;
                info.ႣႥ = double.NaN;
                info.ႣႼ = 0;
                info.ႠႠႥ = info.ႠႠႼ = info.ႠႳႠ = info.ႠႳႭ = info.ႠႳႳ = info.ႠႳႨ = 0;

                // The age is measured from the earliest trade date to startDate, in days.
                info.ႷႤ = 0;
                if (info.zt != null && info.zt.Count > 0)
                {
                    var tradeDates = info.zt.Select(tt => tt.Date).ToList();
                    if (tradeDates.Count > 0)
                    {
                        // An ascending sort puts the earliest date at index 0. For trades dated 3
                        // and 10 days before startDate, ႷႤ becomes 10.
                        tradeDates.Sort();
                        info.ႷႤ = (startDate - tradeDates[0]).TotalDays;
                    }
                }

                // With a null list nothing is summed, and the copies into settings and the t
                // fields at the end of this block are skipped as well.
                if (securities != null)
                {
                    foreach (Security s in securities)
                    {
                        // Null, disposed and trade-less securities add nothing to any total.
                        if (s == null) continue;
                        if (s.IsDisposed) continue;
                        if (s.Trades == null) continue;

                        // Each property is read once into a local so that the total and the option
                        // or non-option bucket get the same value.
                        double SPsecurityUnRealizedAssetCurrency = s.UnRealized_AssetCurrency;
                        double SPsecurityUnRealized = s.UnRealized;
                        double SecurityDeltaAssetCurrency = s.PositionDelta_AssetCurrency;
                        double SecurityGammaAssetCurrency = s.PositionGamma_AssetCurrency;
                        double SecurityThetaAssetCurrency = s.PositionTheta_AssetCurrency;
                        double SecurityVegaAssetCurrency = s.PositionVega_AssetCurrency;
                        double SecurityRhoAssetCurrency = s.PositionRho_AssetCurrency;
                        double SecurityTimeValueAssetCurrency = s.PositionTimeValue_AssetCurrency;
                        double SecurityVannaAssetCurrency = s.PositionVanna_AssetCurrency;
                        double SecurityVommaAssetCurrency = s.PositionVomma_AssetCurrency;
                        double SecurityCharmAssetCurrency = s.PositionCharm_AssetCurrency;
                        double SecurityVetaAssetCurrency = s.PositionVeta_AssetCurrency;
                        double SecurityColorAssetCurrency = s.PositionColor_AssetCurrency;
                        double SecuritySpeedAssetCurrency = s.PositionSpeed_AssetCurrency;
                        double SecurityUltimaAssetCurrency = s.PositionUltima_AssetCurrency;
                        double SecurityZommaAssetCurrency = s.PositionZomma_AssetCurrency;

                        double SecurityMTMAssetCurrency = s.MarkToMarket_AssetCurrency;
                        double SecurityMTM = s.MarkToMarket;
                        double sdeltaP = s.DeltaPercent;
                        double sgammaP = s.GammaPercent;
                        double sthetaP = s.ThetaPercent;
                        double svegaP = s.VegaPercent;
                        double srhoP = s.RhoPercent;
                        double spendingDeltaP = s.PendingDeltaPercent;

                        // Plain sums of the per-security values in the asset currency.
                        info.ႳႥ += SPsecurityUnRealizedAssetCurrency;
                        info.ႼႥ += SPsecurityUnRealized;
                        info.Ⴓ += SecurityDeltaAssetCurrency;
                        info.Ⴈ += SecurityGammaAssetCurrency;
                        info.zn += SecurityThetaAssetCurrency;
                        info.Ⴐ += SecurityVegaAssetCurrency;
                        info.zo += SecurityRhoAssetCurrency;
                        info.ႷႼ += SecurityTimeValueAssetCurrency;
                        info.ႰႭ += SecurityVannaAssetCurrency;
                        info.ႰႠ += SecurityVommaAssetCurrency;
                        info.ႰႳ += SecurityCharmAssetCurrency;
                        info.ႰႨ += SecurityVetaAssetCurrency;
                        info.ႰႷ += SecurityColorAssetCurrency;
                        info.ႰႰ += SecuritySpeedAssetCurrency;
                        info.ႰႣ += SecurityUltimaAssetCurrency;
                        info.ႰႤ += SecurityZommaAssetCurrency;

                        // The same greeks multiplied by info.Ⴍ into a second set. A delta of 40
                        // with info.Ⴍ at 1.1 adds 44.
                        info.ႤႭ += SecurityDeltaAssetCurrency * info.Ⴍ;
                        info.ႤႠ += SecurityGammaAssetCurrency * info.Ⴍ;
                        info.ႤႳ += SecurityThetaAssetCurrency * info.Ⴍ;
                        info.ႤႨ += SecurityVegaAssetCurrency * info.Ⴍ;
                        info.ႤႷ += SecurityRhoAssetCurrency * info.Ⴍ;
                        info.ႤႰ += SecurityTimeValueAssetCurrency * info.Ⴍ;
                        info.ႤႣ += SecurityVannaAssetCurrency * info.Ⴍ;
                        info.ႤႤ += SecurityVommaAssetCurrency * info.Ⴍ;
                        info.ႤႥ += SecurityCharmAssetCurrency * info.Ⴍ;
                        info.ႤႼ += SecurityVetaAssetCurrency * info.Ⴍ;
                        info.ႥႭ += SecurityColorAssetCurrency * info.Ⴍ;
                        info.ႥႠ += SecuritySpeedAssetCurrency * info.Ⴍ;
                        info.ႥႳ += SecurityUltimaAssetCurrency * info.Ⴍ;
                        info.ႥႨ += SecurityZommaAssetCurrency * info.Ⴍ;

                        // The percent figures are summed as read and also multiplied by info.Ⴍ.
                        info.ႳႠ += sdeltaP;
                        info.ႳႳ += sgammaP;
                        info.ႳႨ += sthetaP;
                        info.ႳႷ += svegaP;
                        info.ႳႰ += srhoP;
                        info.ႥႷ += sdeltaP * info.Ⴍ;
                        info.ႥႰ += sgammaP * info.Ⴍ;
                        info.ႥႣ += sthetaP * info.Ⴍ;
                        info.ႥႤ += svegaP * info.Ⴍ;
                        info.ႥႥ += srhoP * info.Ⴍ;
                        info.ႣႰ += spendingDeltaP;
                        info.ႥႼ += spendingDeltaP * info.Ⴍ;

                        // Mark-to-market is summed in both the asset-currency and the plain form,
                        // unscaled.
                        info.ႳႼ += SecurityMTMAssetCurrency;
                        info.aac += SecurityMTM;

                        info.ႷႠ += s.UnRealizedDelta_AssetCurrency;
                        info.ႷႳ += s.UnRealizedTheta_AssetCurrency;
                        info.ႷႨ += s.UnRealizedVega_AssetCurrency;
                        info.ႷႷ += s.UnRealizedRho_AssetCurrency;
                        info.ႷႰ += s.UnRealizedGamma_AssetCurrency;

                        // Plain unrealized greek parts, kept apart from the asset-currency ones
                        // above.
                        info.ႠႭႼ += s.UnRealizedDelta;
                        info.ႠႠႭ += s.UnRealizedTheta;
                        info.ႠႠႠ += s.UnRealizedVega;
                        info.ႠႠႳ += s.UnRealizedRho;
                        info.ႠႠႨ += s.UnRealizedGamma;

                        // Notional delta, corrections and total amounts are each summed in both
                        // forms without scaling.
                        info.ႠႠႥ += s.NotionalDelta;
                        info.ႠႠႼ += s.NotionalDelta_AssetCurrency;
                        var altotalCorrectionAssetCurrency = s.TotalCorrection_AssetCurrency;
                        info.ႨႭ += altotalCorrectionAssetCurrency;
                        info.ႠႭႭ += s.TotalCorrection;
                        double TotalAmount = s.TotalAmount;
                        double TotalAmount_AssetCurrency = s.TotalAmount_AssetCurrency;
                        info.ႠႳႠ += TotalAmount_AssetCurrency;
                        info.ႠႳႭ += TotalAmount;

                        // The product of trade quantity, point value, lot size and
                        // ProfitLossPriceValue. Quantity 10, point value 1, lot size 100 and price
                        // value 2.5 give 2500, which is added as read and again multiplied by
                        // info.Ⴍ.
                        double UnAmountAssetCurrency = s.Trades.Quantity * s.PointValue * s.LotSize * s.ProfitLossPriceValue;
                        info.ႨႠ += UnAmountAssetCurrency;
                        info.ႠႭႳ += UnAmountAssetCurrency * info.Ⴍ;

                        // The payoff over all trades, with info.Ⴀ passed as both the first and the
                        // third argument, is added to the totals seeded before the loop.
                        double secPayoffAt = s.GetPayoffAt(info.Ⴀ, valuationDate, info.Ⴀ, true, TradeSelection.ALL);
                        info.ႰႥ += secPayoffAt;
                        info.ႠႭႠ += secPayoffAt * info.Ⴍ;

                        info.ႠႳႳ += s.DailyPL;

                        // Options go to info.zw and every other security to info.zx. In both
                        // buckets Delta holds the delta multiplied by info.Ⴍ, while
                        // Delta_AssetCurrency holds it as read.
                        if (s is Option)
                        {
                            info.zw.UnRealized_AssetCurrency += SPsecurityUnRealizedAssetCurrency;
                            info.zw.Delta_AssetCurrency += SecurityDeltaAssetCurrency;
                            info.zw.MarkToMarket_AssetCurrency += SecurityMTMAssetCurrency;
                            info.zw.UnRealized += SPsecurityUnRealized;
                            info.zw.Delta += SecurityDeltaAssetCurrency * info.Ⴍ;
                            info.zw.MarkToMarket += SecurityMTM;
                            info.zw.TotalAmount += TotalAmount;
                            info.zw.TotalAmount_AssetCurrency += TotalAmount_AssetCurrency;
                        }
                        else
                        {
                            info.zx.UnRealized_AssetCurrency += SPsecurityUnRealizedAssetCurrency;
                            info.zx.Delta_AssetCurrency += SecurityDeltaAssetCurrency;
                            info.zx.MarkToMarket_AssetCurrency += SecurityMTMAssetCurrency;
                            info.zx.UnRealized += SPsecurityUnRealized;
                            info.zx.Delta += SecurityDeltaAssetCurrency * info.Ⴍ;
                            info.zx.MarkToMarket += SecurityMTM;
                            info.zx.TotalAmount += TotalAmount;
                            info.zx.TotalAmount_AssetCurrency += TotalAmount_AssetCurrency;
                        }

                        // A hedge security adds its DeltaProtection; any other security uses
                        // DeltaToProtect. Since the value starts at zero, both branches just pick
                        // one figure.
                        double dPricehedge = 0;
                        if (s.UseForHedge)
                            dPricehedge += s.DeltaProtection;
                        else
                            dPricehedge = s.DeltaToProtect;

                        info.ႷႥ += dPricehedge;
                        info.ႠႠႰ += dPricehedge * info.Ⴍ;

                        // The newest of the last, ask and bid tick times, and info.zz keeps the
                        // maximum over all securities.
                        var assetLiveFeedTime = s.LastLastTick;
                        if (s.AskLastTick > assetLiveFeedTime) assetLiveFeedTime = s.AskLastTick;
                        if (s.BidLastTick > assetLiveFeedTime) assetLiveFeedTime = s.BidLastTick;
                        if (assetLiveFeedTime > info.zz) info.zz = assetLiveFeedTime;

                        // Only underlyings add dividend figures; other security types skip this
                        // block.
                        var underlying = s as Underlying;
                        if (underlying != null)
                        {
                            info.ႰႼ += underlying.ExpectedDividends_AssetCurrency;
                            info.ႠႠႣ += underlying.ExpectedDividends;

                            if (underlying.Dividends != null)
                            {
                                // Sum over an empty list is zero, so an underlying with no
                                // dividends adds nothing.
                                info.ႣႭ += underlying.Dividends.Sum(x => x.ReceivedDividend);
                                info.ႠႠႤ += underlying.Dividends.Sum(x => x.PendingDividend);

                                // An empty dividend list gives MinValue, which is skipped below.
                                var dtt = underlying.Dividends.Select(x => x.ExpectedPaymentDate).DefaultIfEmpty(DateTime.MinValue).Max();

                                if (dtt != DateTime.MinValue)
                                {
                                    // info.aaa keeps the latest payment date over all underlyings:
                                    // the first date found sets it, and later ones replace it only
                                    // when they are later.
                                    if (info.aaa != DateTime.MinValue)
                                        info.aaa = dtt > info.aaa ? dtt : info.aaa;
                                    else
                                        info.aaa = dtt;
                                    // Recomputed whenever a date is found, so it ends as the days
                                    // from startDate to the latest payment date; it is negative if
                                    // that date has passed.
                                    info.ႣႣ = ((info.aaa - startDate).TotalDays);
                                }

                                // The latest ex-date is merged the same way into info.aab, with no
                                // day count.
                                dtt = underlying.Dividends.Select(x => x.ExpectedExDate).DefaultIfEmpty(DateTime.MinValue).Max();
                                if (dtt != DateTime.MinValue)
                                {
                                    if (info.aab != DateTime.MinValue)
                                        info.aab = dtt > info.aab ? dtt : info.aab;
                                    else
                                        info.aab = dtt;
                                }
                            }

                            // Only an exact zero passes this test, so the first underlying with a
                            // non-zero NextDividendAmount sets the field and later underlyings do
                            // not change it.
                            if (Math.Abs(info.ႣႼ) < double.Epsilon)
                                info.ႣႼ = underlying.NextDividendAmount;
                        }
                    }

                    // The bucket totals and their unrealized percents are published to settings
                    // and to the class fields tf to tj.
                    settings.ႰႼ = info.zw.TotalAmount;
                    tf = info.zw.TotalAmount_AssetCurrency;
                    tg = info.zx.TotalAmount;
                    th = info.zx.TotalAmount_AssetCurrency;
                    settings.ႼႥ = info.zw.UnRealizedPercent;
                    ti = info.zw.UnRealizedPercent_AssetCurrency;
                    settings.ႼႠ = info.zx.UnRealizedPercent;
                    tj = info.zx.UnRealizedPercent_AssetCurrency;
                }

                // The class field ratio is divided by info.Ⴍ when it is non-zero and used as is
                // otherwise: ratio 50 with info.Ⴍ at 2 gives 25, and with info.Ⴍ at 0 it stays 50.
                double ratioAssetCurrency = ratio;
                if (info.Ⴍ != 0)
                    ratioAssetCurrency = ratio / info.Ⴍ;

                // The asset-currency result pairs ႳႥ with the divided ratio; the line after it
                // pairs ႼႥ with the undivided ratio.
                info.ႨႳ = info.ႨႨ + info.ႳႥ - info.ႨႰ + ratioAssetCurrency;
                info.ႠႭႨ = info.ႨႷ + info.ႼႥ - info.ႨႰ + ratio;

                // When info.zy is set, spread and settings.ႭႷ are passed through
                // ClampEffectiveValue together with the new unrealized totals; otherwise both are
                // zeroed.
                if (info.zy)
                {
                    spread = DailyRealizedItem.ClampEffectiveValue(spread, info.ႳႥ, '\u0093', 129);
                    settings.ႭႷ = DailyRealizedItem.ClampEffectiveValue(settings.ႭႷ, info.ႼႥ, 'ɉ', 603);
                }
                else
                {
                    spread = 0;
                    settings.ႭႷ = 0;
                }

                // The result as a percent of the absolute base, so the sign follows ႨႳ alone: 250
                // over a base of -1000 gives 25.
                if (info.ႠႨ != 0)
                {
                    info.ႣႤ = info.ႨႳ * 100.0 / Math.Abs(info.ႠႨ);
                }

                if (info.ႠႷ != 0)
                {
                    info.ႣႥ = info.ႨႳ * 100.0 / Math.Abs(info.ႠႷ);
                }

                // The class field DailyPL is taken off the unrealized total. If the result is
                // zero, ႠႳႨ keeps the zero set before the loop.
                double previousUnRealized = info.ႼႥ - DailyPL;
                if (previousUnRealized != 0)
                {
                    // Size of the change against the previous value and sign of the summed daily
                    // P&L: ႼႥ 120, DailyPL 20 and ႠႭႨ 110 give a size of 10. If the summed daily
                    // P&L is zero, the result is zero.
                    info.ႠႳႨ = Math.Sign(info.ႠႳႳ) * Math.Abs(info.ႠႭႨ * 100.0 / previousUnRealized - 100.0);
                }

                // Each line stores the gap between a field already on info and one of the two
                // totals just computed.
                ta = info.ႠႣ - info.ႨႳ;
                settings.ႷႼ = info.ႠႰ - info.ႨႳ;
                tb = info.ႼႨ - info.ႠႭႨ;
                settings.ႰႥ = info.ႼႳ - info.ႠႭႨ;

                // The history records the summed asset-currency delta and is written only when the
                // setting is on and the store exists.
                if (settings.ႣႷ && priceHistory != null)
                {
                    var provider = new ConstantValueProvider();
                    provider.Value = info.Ⴓ;
                    try
                    {
                        // Seconds and milliseconds are dropped, so every call within the same
                        // minute updates one entry instead of adding another.
                        var minute = new DateTime(startDate.Year, startDate.Month, startDate.Day, startDate.Hour, startDate.Minute, 0, 0);
                        priceHistory.AddOrUpdate(minute, provider.Value, provider.GetValue);

                        // The keys are snapshotted and sorted ascending, and the oldest are
                        // removed until 15000 remain: 15003 entries lose their 3 earliest minutes.
                        if (priceHistory.Count > 15000)
                        {
                            var keys = priceHistory.Keys.ToList();
                            keys.Sort();
                            while (priceHistory.Count > 15000)
                            {
                                double removed;
                                priceHistory.TryRemove(keys[0], out removed);
                                keys.RemoveAt(0);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure here is logged on its own so that the tick time and expiry
                        // color below are still set.
                        Logger.Iceberg.Error(ex);
                    }
                }

                // info.zz is still MinValue when no security was processed or none had a tick
                // time, and that value is passed on as is.
                settings.ႷႠ = info.zz;
                su = GetExpiryColor(info.zz, startDate);
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so callers get no sign that the totals are
                // incomplete.
                Logger.Iceberg.Error(ex);
            }
        }
    }
}
