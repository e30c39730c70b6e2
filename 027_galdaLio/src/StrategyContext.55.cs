/*
 * Supplies StrategyContext values as boxed objects through private parameterless getters, most of
 * which read one property of the class and return it unchanged. Two getters work out expiry timing
 * from the Expiries collection, measured from a reference time that falls back from
 * AtNowAnalysisDate to startTime and then to the current UTC clock. A few getters derive their
 * value: sums of two amounts, a sign split of TotalAmount, an int cast, and a margin excess read
 * from the settings' parent list. None of these methods assigns any field, so each result reflects
 * whatever the rest of the class last computed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {


        /// <summary>
        /// Returns the days, with fractions, from the reference time to the earliest expiry
        /// strictly after it, boxed as a double. If Expiries is null or empty, or every expiry is
        /// at or before the reference time, the result stays 0. For example, expiries at now-3
        /// days, now+7 days and now+1.5 days sort to that ascending order; the first gives a
        /// negative span and is skipped, the second gives 1.5 and ends the loop, so 1.5 is
        /// returned.
        /// </summary>
        private object GetNextExpiryDays()
        {
            
            double r = 0;

            if (Expiries != null && Expiries.Count > 0)
            {
                var l = new List<DateTime>(Expiries.Select(x => x.Expiry));

                // Sorting ascending is what makes the first positive difference the nearest future
                // expiry, so the loop can stop at the first match.
                l.Sort();

                var now = AtNowAnalysisDate;

                // MinValue, MaxValue and any date in the year 1970 are all rejected as a reference
                // time, and startTime is tried in their place.
                if ( (now <= DateTime.MinValue || now >= DateTime.MaxValue || now.Year == 1970) ){
                    now = startTime;
                }
                // startTime is checked against the same three conditions; if it fails too, the
                // current UTC time is the final fallback.
                if (now <= DateTime.MinValue || now >= DateTime.MaxValue || now.Year == 1970)
                {
                    now = DateTime.UtcNow;
                }

                foreach (var ec in l)
                {
                    var d = ec - now;

                    // A span of exactly zero is not counted, so an expiry at the reference time
                    // itself is passed over in favour of a later one.
                    if (d.TotalDays > 0)
                    {
                        r = d.TotalDays;

                        break;
                    }
                }
            }

            return r;
        }
        /// <summary>
        /// Returns the distinct whole-day offsets from the reference time to every expiry as an
        /// ascending List&lt;int&gt;, boxed as object; with no expiries the list is empty. The list
        /// is ordered at the end, so unlike GetNextExpiryDays it does not sort first.
        /// </summary>
        private object GetExpiryOffsets()
        {
            var res = new HashSet<int>();

            if (Expiries != null && Expiries.Count > 0)
            {
                var l = new List<DateTime>(Expiries.Select(x => x.Expiry));

                var now = AtNowAnalysisDate;

                // Same fallback chain as GetNextExpiryDays: AtNowAnalysisDate, then startTime,
                // then DateTime.UtcNow.
                if ((now <= DateTime.MinValue || now >= DateTime.MaxValue || now.Year == 1970))
                {
                    now = startTime;
                }
                if (now <= DateTime.MinValue || now >= DateTime.MaxValue || now.Year == 1970)
                {
                    now = DateTime.UtcNow;
                }

                foreach (var ec in l)
                {
                    var d = ec - now;

                    // The cast truncates toward zero, so 2.9 days becomes 2, -0.5 becomes 0 and
                    // -1.2 becomes -1; past expiries therefore yield zero or negative offsets
                    // rather than being skipped.
                    int expiresInDays = (int)d.TotalDays;

                    // The HashSet merges expiries that truncate to the same day count, such as
                    // offsets of 3.2 and 3.8 days, into a single entry 3.
                    res.Add(expiresInDays);
                }
            }

            return res.OrderBy(x => x).ToList();
        }



        /// <summary>
        /// From here on, most getters return one property unchanged; because the return type is
        /// object, any value-type property is boxed on every call.
        /// </summary>
        private object GetUnderlyingsUnRealizedAssetCurrency() =>
             UnderlyingsUnRealized_AssetCurrency;
        private object GetUnderlyingsRealizedAssetCurrency() =>
             UnderlyingsRealized_AssetCurrency;
        private object GetUnderlyingsBrokerCosts() =>
             UnderlyingsBrokerCosts;
        private object GetUnderlyingsDeltaAssetCurrency() =>
             UnderlyingsDelta_AssetCurrency;
        private object GetOptionsUnRealizedAssetCurrency() =>
             OptionsUnRealized_AssetCurrency;
        private object GetOptionsRealizedAssetCurrency() =>
             OptionsRealized_AssetCurrency;
        private object GetOptionsBrokerCosts() =>
             OptionsBrokerCosts;
        private object GetOptionsDeltaAssetCurrency() =>
             OptionsDelta_AssetCurrency;

        /// <summary>
        /// Descriptive and display values such as category, sector and market names pass through
        /// with no conversion.
        /// </summary>
        private object GetCategory() =>
             Category;
        private object GetSector() =>
             Sector;
        private object GetMarketsNames() =>
             MarketsNames;
        private object GetRealizedDeltaAssetCurrency() =>
             RealizedDelta_AssetCurrency;
        private object GetRealizedThetaAssetCurrency() =>
             RealizedTheta_AssetCurrency;
        private object GetRealizedVegaAssetCurrency() =>
             RealizedVega_AssetCurrency;
        private object GetRealizedRhoAssetCurrency() =>
             RealizedRho_AssetCurrency;
        private object GetUnRealizedDeltaAssetCurrency() =>
             UnRealizedDelta_AssetCurrency;
        private object GetUnRealizedThetaAssetCurrency() =>
             UnRealizedTheta_AssetCurrency;
        private object GetUnRealizedVegaAssetCurrency() =>
             UnRealizedVega_AssetCurrency;
        private object GetUnRealizedRhoAssetCurrency() =>
             UnRealizedRho_AssetCurrency;



        /// <summary>
        /// Color and status getters return the stored values as they are; no formatting or mapping
        /// is done here.
        /// </summary>
        private object GetColor() =>
             Color;
        private object GetMarginBaselineAssetCurrency() =>
             MarginBaseline_AssetCurrency;
        private object GetMarginAdjustedAssetCurrency() =>
             MarginAdjusted_AssetCurrency;
        private object GetInSession() =>
             InSession;
        /// <summary>
        /// Returns how far the parent list's margin multiplier is above 100; for example, 150 gives
        /// 50 and 80 gives -20. With no parent list it returns 0.
        /// </summary>
        private object GetMarginMultiplierExcess() =>
             null != settings.ParentList ? settings.ParentList.MarginMultiplierPercent - 100 : 0;
        private object GetDeltaProtectAssetCurrency() =>
             DeltaProtect_AssetCurrency;
        private object GetElapsedDays() =>
             ElapsedDays;
        private object GetRealizedEquityAssetCurrency() =>
             RealizedEquity_AssetCurrency;
        private object GetAtExpiryAssetCurrency() =>
             AtExpiry_AssetCurrency;

        private object GetStatusColor() =>
             StatusColor;
        private object GetExpectedDividendsAssetCurrency() =>
             ExpectedDividends_AssetCurrency;
        private object GetRealizedDividendsAssetCurrency() =>
             RealizedDividends_AssetCurrency;
        private object GetNextDividendDate() =>
             NextDividendDate;
        private object GetLastRealizedDividendDate() =>
             LastRealizedDividendDate;
        private object GetDividendYield() =>
             DividendYield;
        private object GetMainUnderlyingDataFeed() =>
             MainUnderlyingDataFeed;
        private object GetMainUnderlyingName() =>
             MainUnderlyingName;
        private object GetWorkingArea() =>
             WorkingArea;
        private object GetWorkingAreaPercent() =>
             WorkingAreaPercent;

        private object GetCurrentPricePayoffFirstExpiry() =>
             CurrentPricePayoffFirstExpiry;
        private object GetPendingDeltaPercentAssetCurrency() =>
             PendingDeltaPercent_AssetCurrency;
        /// <summary>
        /// RecalcInterval is cast to int, so callers receive an int and not the property's declared
        /// type.
        /// </summary>
        private object GetRecalcInterval() =>
             (int)RecalcInterval;
        private object GetDaysToNextDividendDate() =>
             DaysToNextDividendDate;
        private object GetAtNowPercent() =>
             AtNowPercent;
        /// <summary>
        /// Adds AtNow_AssetCurrency and RealizedEquity_AssetCurrency together at call time; neither
        /// term is stored by this getter.
        /// </summary>
        private object GetAtNowPlusRealizedEquityAssetCurrency() =>
             AtNow_AssetCurrency + RealizedEquity_AssetCurrency;
        private object GetUnderlyingsMarkToMarketAssetCurrency() =>
             UnderlyingsMarkToMarket_AssetCurrency;
        private object GetOptionsMarkToMarketAssetCurrency() =>
             OptionsMarkToMarket_AssetCurrency;
        private object GetSuspended() =>
             Suspended;
        private object GetNextDividendAmount() =>
             NextDividendAmount;

        /// <summary>
        /// Greek and sensitivity values are read straight from their properties; nothing is
        /// rescaled here.
        /// </summary>
        private object GetTargetCap() =>
             TargetCap;
        private object GetDelta() =>
             Delta;
        private object GetGamma() =>
             Gamma;
        private object GetTheta() =>
             Theta;
        private object GetVega() =>
             Vega;
        private object GetRho() =>
             Rho;
        private object GetVanna() =>
             Vanna;
        private object GetVomma() =>
             Vomma;
        private object GetCharm() =>
             Charm;
        private object GetVeta() =>
             Veta;

        private object GetColorGreek() =>
             ColorGreek;
        private object GetSpeed() =>
             Speed;
        private object GetUltima() =>
             Ultima;
        private object GetZomma() =>
             Zomma;
        private object GetTimeValue() =>
             TimeValue;
        private object GetDeltaPercent() =>
             DeltaPercent;
        private object GetGammaPercent() =>
             GammaPercent;
        private object GetThetaPercent() =>
             ThetaPercent;
        private object GetVegaPercent() =>
             VegaPercent;
        private object GetRhoPercent() =>
             RhoPercent;

        /// <summary>
        /// Profit, risk and exposure values are returned as stored, with no sign change.
        /// </summary>
        private object GetMaxProfit() =>
             MaxProfit;
        private object GetMaxRisk() =>
             MaxRisk;
        private object GetMontecarloMaxProfit() =>
             MontecarloMaxProfit;
        private object GetMontecarloMaxRisk() =>
             MontecarloMaxRisk;
        private object GetExpectedProfit() =>
             ExpectedProfit;
        private object GetSyntheticProfit() =>
             SyntheticProfit;
        private object GetCommitment() =>
             Commitment;
        private object GetValueAtRisk() =>
             ValueAtRisk;
        private object GetUnRealized() =>
             UnRealized;
        private object GetMarkToMarket() =>
             MarkToMarket;

        private object GetToCorrect() =>
             ToCorrect;
        /// <summary>
        /// Together with GetTotalAmountValue this splits TotalAmount by sign: -250 gives 250 here
        /// and 0 there, while 300 gives 0 here and 300 there. A TotalAmount of 0 gives 0 from both.
        /// </summary>
        private object GetNegatedTotalAmount() =>
             TotalAmount <= 0 ? -TotalAmount : 0;
        private object GetTotalAmountValue() =>
             TotalAmount >= 0 ? TotalAmount : 0;
        private object GetPortfolioValue() =>
             PortfolioValue;
        private object GetAtNow() =>
             AtNow;
        private object GetRealized() =>
             Realized;
        private object GetUnderlyingsUnRealized() =>
             UnderlyingsUnRealized;
        private object GetUnderlyingsRealized() =>
             UnderlyingsRealized;
        private object GetUnderlyingsDelta() =>
             UnderlyingsDelta;
        private object GetOptionsUnRealized() =>
             OptionsUnRealized;

        /// <summary>
        /// The getters without an _AssetCurrency suffix mirror the suffixed ones above, each
        /// reading the property of the matching name.
        /// </summary>
        private object GetOptionsRealized() =>
             OptionsRealized;
        private object GetOptionsDelta() =>
             OptionsDelta;
        private object GetRealizedDelta() =>
             RealizedDelta;
        private object GetRealizedTheta() =>
             RealizedTheta;
        private object GetRealizedVega() =>
             RealizedVega;
        private object GetRealizedRho() =>
             RealizedRho;
        private object GetUnRealizedDelta() =>
             UnRealizedDelta;
        private object GetUnRealizedTheta() =>
             UnRealizedTheta;
        private object GetUnRealizedVega() =>
             UnRealizedVega;
        private object GetUnRealizedRho() =>
             UnRealizedRho;

        private object GetMarginBaseline() =>
             MarginBaseline;
        private object GetMarginAdjusted() =>
             MarginAdjusted;
        private object GetDeltaProtect() =>
             DeltaProtect;
        private object GetRealizedEquity() =>
             RealizedEquity;
        private object GetAtExpiry() =>
             AtExpiry;
        private object GetExpectedDividends() =>
             ExpectedDividends;
        private object GetRealizedDividends() =>
             RealizedDividends;
        /// <summary>
        /// Returns the same property as GetCurrentPricePayoffFirstExpiry; no adjustment is applied
        /// in this body.
        /// </summary>
        private object GetCurrentPricePayoffFirstExpiryWithAdjustment() =>
             CurrentPricePayoffFirstExpiry;
        private object GetPendingDeltaPercent() =>
             PendingDeltaPercent;
        /// <summary>
        /// Adds AtNow and RealizedEquity at call time, the same way
        /// GetAtNowPlusRealizedEquityAssetCurrency adds the suffixed pair.
        /// </summary>
        private object GetAtNowAndRealizedEquity() =>
             (AtNow + RealizedEquity);

        private object GetUnderlyingsMarkToMarket() =>
             UnderlyingsMarkToMarket;
        private object GetOptionsMarkToMarket() =>
             OptionsMarkToMarket;
        private object GetNotionalDeltaAssetCurrency() =>
             NotionalDelta_AssetCurrency;
        private object GetNotionalDelta() =>
             NotionalDelta;
        private object GetTotalAmountAssetCurrency() =>
             TotalAmount_AssetCurrency;
        private object GetTotalAmount() =>
             TotalAmount;
        private object GetDailyPL() =>
             DailyPL;
        private object GetDailyPLPercent() =>
             DailyPLPercent;
        private object GetMontecarloMaxRiskChangeAssetCurrency() =>
             MontecarloMaxRiskChange_AssetCurrency;
        private object GetMontecarloMaxProfitAssetCurrency() =>
             MontecarloMaxProfit_AssetCurrency;

        /// <summary>
        /// The Monte Carlo change values and the long and short splits of commitment and value at
        /// risk pass through unchanged.
        /// </summary>
        private object GetMontecarloMaxRiskChange() =>
             MontecarloMaxRiskChange;
        private object GetMontecarloMaxProfitChange() =>
             MontecarloMaxProfitChange;
        private object GetCommitmentLongAssetCurrency() =>
             Commitment_Long_AssetCurrency;
        private object GetCommitmentShortAssetCurrency() =>
             Commitment_Short_AssetCurrency;
        private object GetCommitmentLong() =>
             Commitment_Long;
        private object GetCommitmentShort() =>
             Commitment_Short;
        private object GetValueAtRiskLongAssetCurrency() =>
             ValueAtRisk_Long_AssetCurrency;
        private object GetValueAtRiskShortAssetCurrency() =>
             ValueAtRisk_Short_AssetCurrency;
        private object GetValueAtRiskLong() =>
             ValueAtRisk_Long;
        private object GetValueAtRiskShort() =>
             ValueAtRisk_Short;

        /// <summary>
        /// Exchange rate, user-defined price and symbol, and daily change values are returned
        /// exactly as they are stored.
        /// </summary>
        private object GetCurrentExchangeRate() =>
             CurrentExchangeRate;
        private object GetUserDefinedMainUnderlyingPrice() =>
             UserDefinedMainUnderlyingPrice;
        private object GetDailyPriceChange() =>
             DailyPriceChange;
        private object GetDailyPriceChangePercent() =>
             DailyPriceChangePercent;
        private object GetAtNowPercentOnMaxRisk() =>
             AtNowPercentOnMaxRisk;
        private object GetUserDefinedMainUnderlyingSymbol() =>
             UserDefinedMainUnderlyingSymbol;
        private object GetExpectancyAssetCurrency() =>
             Expectancy_AssetCurrency;
        private object GetExpectancy() =>
             Expectancy;
        private object GetUnderlyingsTotalAmount() =>
             UnderlyingsTotalAmount;
        private object GetUnderlyingsTotalAmountAssetCurrency() =>
             UnderlyingsTotalAmount_AssetCurrency;

        /// <summary>
        /// The percentage and return-on-investment getters that follow return their stored values;
        /// none of these percentages is calculated here.
        /// </summary>
        private object GetUnderlyingsUnRealizedPercent() =>
             UnderlyingsUnRealizedPercent;
        private object GetUnderlyingsUnRealizedPercentAssetCurrency() =>
             UnderlyingsUnRealizedPercent_AssetCurrency;
        private object GetOptionsTotalAmount() =>
             OptionsTotalAmount;
        private object GetOptionsTotalAmountAssetCurrency() =>
             OptionsTotalAmount_AssetCurrency;
        private object GetOptionsUnRealizedPercent() =>
             OptionsUnRealizedPercent;
        private object GetOptionsUnRealizedPercentAssetCurrency() =>
             OptionsUnRealizedPercent_AssetCurrency;
        private object GetMaxProfitReturnOnInvestment() =>
             MaxProfitReturnOnInvestment;
        private object GetMaxProfitReturnOnInvestmentAnnualized() =>
             MaxProfitReturnOnInvestmentAnnualized;
    }
}
