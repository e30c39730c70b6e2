/*
 * Exposes the strategy's computed figures, Greeks, margins, dividends and display settings through
 * parameterless private getters. Each getter returns its value typed as object, so numeric and
 * other value-type results are boxed and a caller must unbox to the exact stored type. Most
 * getters just read one member of the partial class. A few derive a value: they split a signed
 * total into its positive and negated parts, turn the margin multiplier into an excess percentage,
 * add two equity figures, or use the selected expiries and an analysis date to find the days to
 * the next expiry or a sorted list of distinct whole expiry values.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using DataFeed;
using galdaLio.Portfolio;
using galdaLio.WhatIf;
using galdaLio.Underlyings;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Strategies;
using galdaLio.Resources;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        private object GetKellyBetFraction()
        {
            return this.KellyBetFraction;
        }

        private object GetOdds()
        {
            return this.Odds;
        }

        /// <summary>
        /// Storing into a local of type object before returning boxes the value at that point,
        /// which is the same result as returning it directly; several getters below use this form.
        /// </summary>
        private object GetMaxProfitAssetCurrency()
        {
            object result = this.MaxProfit_AssetCurrency;
            return result;
        }

        private object GetMaxRiskAssetCurrency()
        {
            return this.MaxRisk_AssetCurrency;
        }

        private object GetMontecarloMaxProfitAssetCurrency()
        {
            return this.MontecarloMaxProfit_AssetCurrency;
        }

        private object GetMontecarloMaxRiskAssetCurrency()
        {
            return this.MontecarloMaxRisk_AssetCurrency;
        }

        private object GetProfitProbability()
        {
            return this.ProfitProbability;
        }

        private object GetExpectedProfitAssetCurrency()
        {
            return this.ExpectedProfit_AssetCurrency;
        }

        private object GetSyntheticProfitAssetCurrency()
        {
            return this.SyntheticProfit_AssetCurrency;
        }

        private object GetReturnRateToExpiry()
        {
            return this.ReturnRateToExpiry;
        }

        private object GetCommitmentAssetCurrency()
        {
            return this.Commitment_AssetCurrency;
        }

        private object GetValueAtRiskAssetCurrency()
        {
            return this.ValueAtRisk_AssetCurrency;
        }

        private object GetUnRealizedAssetCurrency()
        {
            return this.UnRealized_AssetCurrency;
        }

        private object GetMarkToMarketAssetCurrency()
        {
            return this.MarkToMarket_AssetCurrency;
        }

        private object GetToCorrectAssetCurrency()
        {
            return this.ToCorrect_AssetCurrency;
        }

        /// <summary>
        /// Returns the debit side of the signed total in asset currency as a non-negative number,
        /// and zero when the total is positive.
        /// </summary>
        private object GetNegatedTotalAmountAssetCurrency()
        {
            double amount = this.TotalAmount_AssetCurrency;
            // A total of -250 fails the greater-than-epsilon test and yields 250, while a total of
            // 100 yields 0. Comparing against double.Epsilon rather than 0 puts only values above
            // the smallest positive double on the zero side.
            return ((amount > double.Epsilon) ? 0.0 : (-amount));
        }

        /// <summary>
        /// Returns the credit side of the same total: the amount itself when positive, otherwise
        /// zero.
        /// </summary>
        private object GetPositiveTotalAmountAssetCurrency()
        {
            double amount = this.TotalAmount_AssetCurrency;
            // A total of 100 is returned unchanged and a total of -250 yields 0. Together with the
            // negated getter this splits one signed figure into two non-negative columns.
            return ((amount < double.Epsilon) ? 0.0 : amount);
        }

        private object GetPortfolioValueAssetCurrency()
        {
            object result = this.PortfolioValue_AssetCurrency;
            return result;
        }

        private object GetAtNowAssetCurrency()
        {
            return this.AtNow_AssetCurrency;
        }

        private object GetRealizedAssetCurrency()
        {
            return this.Realized_AssetCurrency;
        }

        private object GetUserDefinedRealized()
        {
            object result = this.UserDefinedRealized;
            return result;
        }

        private object GetBrokerCosts()
        {
            return this.BrokerCosts;
        }

        private object GetMaxProfitTotalAmount()
        {
            object result = this.MaxProfitTotalAmount;
            return result;
        }

        private object GetMaxProfitRisk()
        {
            object result = this.MaxProfitRisk;
            return result;
        }

        private object GetExpectedProfitRisk()
        {
            object result = this.ExpectedProfitRisk;
            return result;
        }

        private object GetDownsideBreakEvenPercent()
        {
            return this.DownsideBreakEvenPercent;
        }

        private object GetUpsideBreakEvenPercent()
        {
            return this.UpsideBreakEvenPercent;
        }

        /// <summary>
        /// Returns the fractional number of days from the analysis date to the earliest selected
        /// expiry that lies after it, as a boxed double, or 0.0 when there is none.
        /// </summary>
        private object GetDaysToNextExpiry()
        {
            // A null or empty expiry collection gives 0.0 without resolving any date.
            if ((this.Expiries != null) && (this.Expiries.Count >= 1))
            {
                // Each expiry selection is mapped to a DateTime through ConvertExpiryOpen.
                // GetDistinctExpiryDays uses ConvertExpiryClose instead, so the two getters can
                // measure from different points of the same expiry.
                List<DateTime> dates = new List<DateTime>(this.Expiries.Select(new Func<OptionChainTradingClassExpirySelection, DateTime>(DelegateCache.Instance.ConvertExpiryOpen)));
                // Sorting ascending is what makes the first match in the loop the nearest future
                // expiry; without it, a later expiry listed first would be returned.
                dates.Sort();
                DateTime atNow = this.AtNowAnalysisDate;
                // DateTime.MinValue, DateTime.MaxValue and any date in 1970 are all treated as "no
                // analysis date", and the stored fallback date is tried instead.
                if (atNow == DateTime.MinValue || atNow == DateTime.MaxValue || atNow.Year == 1970)
                {
                    atNow = this.fallbackAnalysisDate;
                }
                // If the fallback fails the same test, the date comes from
                // PortfolioViewMarginsPieChartSettings.Ⴍ, and that value is used without being
                // checked again.
                if (atNow == DateTime.MinValue || atNow == DateTime.MaxValue || atNow.Year == 1970)
                {
                    atNow = PortfolioViewMarginsPieChartSettings.Ⴍ(890, 858);
                }
                // For expiries 2.5 days before and 10.25 days after the analysis date, the first
                // span is negative and skipped, and 10.25 is returned.
                foreach (DateTime date in dates)
                {
                    TimeSpan span = date - atNow;
                    // Only spans above double.Epsilon count, so an expiry exactly at the analysis
                    // date is passed over.
                    if (span.TotalDays > double.Epsilon)
                    {
                        return span.TotalDays;
                    }
                }
                // Reached when every selected expiry is at or before the analysis date; callers
                // get the same 0.0 as for an empty selection.
                return 0.0;
            }
            return 0.0;
        }

        /// <summary>
        /// Builds an ascending List&lt;int&gt; of distinct whole values, one per selected expiry,
        /// measured from the analysis date. It returns an empty list when there are no expiries.
        /// </summary>
        private object GetDistinctExpiryDays()
        {
            // The HashSet removes duplicates: two expiries whose transformed spans truncate to the
            // same integer add one entry.
            HashSet<int> set = new HashSet<int>();
            if ((this.Expiries != null) && (this.Expiries.Count >= 1))
            {
                // Dates are not sorted here because ordering is applied to the integer set at the
                // end.
                List<DateTime> dates = new List<DateTime>(this.Expiries.Select(new Func<OptionChainTradingClassExpirySelection, DateTime>(DelegateCache.Instance.ConvertExpiryClose)));
                DateTime atNow = this.AtNowAnalysisDate;
                if (atNow == DateTime.MinValue || atNow == DateTime.MaxValue || atNow.Year == 1970)
                {
                    atNow = this.fallbackAnalysisDate;
                }
                if (atNow == DateTime.MinValue || atNow == DateTime.MaxValue || atNow.Year == 1970)
                {
                    atNow = PortfolioViewMarginsPieChartSettings.Ⴍ(573, 541);
                }
                // Every expiry contributes, including those before the analysis date, whose spans
                // are negative.
                foreach (DateTime date in dates)
                {
                    TimeSpan span = date - atNow;
                    // The span is passed by ref through GetTotalYears, the result goes through
                    // TransformValue, and the cast to int truncates toward zero. For example, 3.9
                    // becomes 3 and -0.4 becomes 0.
                    int item = (int)PortfolioSimulationParameters.TransformValue(FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref span, 782, '\u033C'), 40, '\r');
                    set.Add(item);
                }
                // Ordering uses the key that IdentityInt2 returns for each integer, and ToList
                // gives the caller a list detached from the set.
                return set.OrderBy(new Func<int, int>(DelegateCache.Instance.IdentityInt2)).ToList();
            }
            // With no expiries the set is still empty, so this returns an empty list rather than
            // null.
            return set.ToList();
        }

        /// <summary>
        /// The underlyings and options getters that follow read the per-instrument-type figures in
        /// asset currency without changing them.
        /// </summary>
        private object GetUnderlyingsUnRealizedAssetCurrency()
        {
            return this.UnderlyingsUnRealized_AssetCurrency;
        }

        private object GetUnderlyingsRealizedAssetCurrency()
        {
            return this.UnderlyingsRealized_AssetCurrency;
        }

        private object GetUnderlyingsBrokerCosts()
        {
            return this.UnderlyingsBrokerCosts;
        }

        private object GetUnderlyingsDeltaAssetCurrency()
        {
            return this.UnderlyingsDelta_AssetCurrency;
        }

        private object GetOptionsUnRealizedAssetCurrency()
        {
            return this.OptionsUnRealized_AssetCurrency;
        }

        private object GetOptionsRealizedAssetCurrency()
        {
            return this.OptionsRealized_AssetCurrency;
        }

        private object GetOptionsBrokerCosts()
        {
            return this.OptionsBrokerCosts;
        }

        private object GetOptionsDeltaAssetCurrency()
        {
            return this.OptionsDelta_AssetCurrency;
        }

        /// <summary>
        /// Category, sector and market names are returned exactly as stored, and null is returned
        /// unchanged.
        /// </summary>
        private object GetCategory()
        {
            return this.Category;
        }

        private object GetSector()
        {
            return this.Sector;
        }

        private object GetMarketsNames()
        {
            return this.MarketsNames;
        }

        /// <summary>
        /// The realized and unrealized Greek figures in asset currency are read directly with no
        /// aggregation here.
        /// </summary>
        private object GetRealizedDeltaAssetCurrency()
        {
            return this.RealizedDelta_AssetCurrency;
        }

        private object GetRealizedThetaAssetCurrency()
        {
            return this.RealizedTheta_AssetCurrency;
        }

        private object GetRealizedVegaAssetCurrency()
        {
            return this.RealizedVega_AssetCurrency;
        }

        private object GetRealizedRhoAssetCurrency()
        {
            return this.RealizedRho_AssetCurrency;
        }

        private object GetUnRealizedDeltaAssetCurrency()
        {
            return this.UnRealizedDelta_AssetCurrency;
        }

        private object GetUnRealizedThetaAssetCurrency()
        {
            object result = this.UnRealizedTheta_AssetCurrency;
            return result;
        }

        private object GetUnRealizedVegaAssetCurrency()
        {
            object result = this.UnRealizedVega_AssetCurrency;
            return result;
        }

        private object GetUnRealizedRhoAssetCurrency()
        {
            return this.UnRealizedRho_AssetCurrency;
        }

        /// <summary>
        /// Color and StatusColor are read directly, boxed if they are value types.
        /// </summary>
        private object GetColor()
        {
            return this.Color;
        }

        private object GetMarginBaselineAssetCurrency()
        {
            object result = this.MarginBaseline_AssetCurrency;
            return result;
        }

        private object GetMarginAdjustedAssetCurrency()
        {
            return this.MarginAdjusted_AssetCurrency;
        }

        private object GetInSession()
        {
            return this.InSession;
        }

        /// <summary>
        /// Turns the margin multiplier percentage into the excess over 100 percent.
        /// </summary>
        private object GetMarginExcessPercent()
        {
            // A multiplier of 125 gives 25 and one of 80 gives -20. Without Settings the result is
            // 0.0, the same as a multiplier of exactly 100.
            return ((this.Settings != null) ? (this.Settings.MarginMultiplierPercent - 100.0) : 0.0);
        }

        private object GetDeltaProtectAssetCurrency()
        {
            return this.DeltaProtect_AssetCurrency;
        }

        private object GetElapsedDays()
        {
            return this.ElapsedDays;
        }

        private object GetRealizedEquityAssetCurrency()
        {
            object result = this.RealizedEquity_AssetCurrency;
            return result;
        }

        private object GetAtExpiryAssetCurrency()
        {
            return this.AtExpiry_AssetCurrency;
        }

        private object GetStatusColor()
        {
            return this.StatusColor;
        }

        private object GetExpectedDividendsAssetCurrency()
        {
            return this.ExpectedDividends_AssetCurrency;
        }

        private object GetRealizedDividendsAssetCurrency()
        {
            return this.RealizedDividends_AssetCurrency;
        }

        private object GetNextDividendDate()
        {
            return this.NextDividendDate;
        }

        private object GetLastRealizedDividendDate()
        {
            object result = this.LastRealizedDividendDate;
            return result;
        }

        private object GetDividendYield()
        {
            object result = this.DividendYield;
            return result;
        }

        private object GetMainUnderlyingDataFeed()
        {
            return this.MainUnderlyingDataFeed;
        }

        private object GetMainUnderlyingName()
        {
            return this.MainUnderlyingName;
        }

        private object GetWorkingArea()
        {
            return this.WorkingArea;
        }

        private object GetWorkingAreaPercent()
        {
            return this.WorkingAreaPercent;
        }

        private object GetCurrentPricePayoffFirstExpiry()
        {
            return this.CurrentPricePayoffFirstExpiry;
        }

        private object GetPendingDeltaPercentAssetCurrency()
        {
            return this.PendingDeltaPercent_AssetCurrency;
        }

        /// <summary>
        /// The cast to int returns RecalcInterval as a whole number, so any fractional part is
        /// dropped.
        /// </summary>
        private object GetRecalcIntervalWhole()
        {
            return (int)this.RecalcInterval;
        }

        private object GetDaysToNextDividendDate()
        {
            return this.DaysToNextDividendDate;
        }

        private object GetAtNowPercent()
        {
            object result = this.AtNowPercent;
            return result;
        }

        /// <summary>
        /// Sums the current value and the realized equity in asset currency, for example 1200 +
        /// (-300) = 900. The sum is computed on every call and is not stored.
        /// </summary>
        private object GetAtNowPlusRealizedEquityAssetCurrency()
        {
            return this.AtNow_AssetCurrency + this.RealizedEquity_AssetCurrency;
        }

        private object GetUnderlyingsMarkToMarketAssetCurrency()
        {
            return this.UnderlyingsMarkToMarket_AssetCurrency;
        }

        private object GetOptionsMarkToMarketAssetCurrency()
        {
            return this.OptionsMarkToMarket_AssetCurrency;
        }

        private object GetSuspended()
        {
            object result = this.Suspended;
            return result;
        }

        private object GetNextDividendAmount()
        {
            return this.NextDividendAmount;
        }

        private object GetTargetCap()
        {
            object result = this.TargetCap;
            return result;
        }

        /// <summary>
        /// The Greek getters from here on return each sensitivity exactly as stored, with no
        /// scaling or currency conversion applied in this file.
        /// </summary>
        private object GetDelta()
        {
            return this.Delta;
        }

        private object GetGamma()
        {
            return this.Gamma;
        }

        private object GetTheta()
        {
            return this.Theta;
        }

        private object GetVega()
        {
            return this.Vega;
        }

        private object GetRho()
        {
            return this.Rho;
        }

        private object GetVanna()
        {
            object result = this.Vanna;
            return result;
        }

        private object GetVomma()
        {
            return this.Vomma;
        }

        private object GetCharm()
        {
            return this.Charm;
        }

        private object GetVeta()
        {
            return this.Veta;
        }

        private object GetColorGreek()
        {
            return this.ColorGreek;
        }

        private object GetSpeed()
        {
            return this.Speed;
        }

        private object GetUltima()
        {
            return this.Ultima;
        }

        private object GetZomma()
        {
            return this.Zomma;
        }

        private object GetTimeValue()
        {
            return this.TimeValue;
        }

        /// <summary>
        /// The percent variants of the Greeks are read from their own members rather than derived
        /// from the raw Greeks above.
        /// </summary>
        private object GetDeltaPercent()
        {
            return this.DeltaPercent;
        }

        private object GetGammaPercent()
        {
            return this.GammaPercent;
        }

        private object GetThetaPercent()
        {
            return this.ThetaPercent;
        }

        private object GetVegaPercent()
        {
            return this.VegaPercent;
        }

        private object GetRhoPercent()
        {
            return this.RhoPercent;
        }

        /// <summary>
        /// From here, the getters read the members without the AssetCurrency suffix and follow the
        /// same patterns as their asset-currency counterparts.
        /// </summary>
        private object GetMaxProfit()
        {
            return this.MaxProfit;
        }

        private object GetMaxRisk()
        {
            return this.MaxRisk;
        }

        private object GetMontecarloMaxProfit()
        {
            return this.MontecarloMaxProfit;
        }

        private object GetMontecarloMaxRisk()
        {
            object result = this.MontecarloMaxRisk;
            return result;
        }

        private object GetExpectedProfit()
        {
            return this.ExpectedProfit;
        }

        private object GetSyntheticProfit()
        {
            return this.SyntheticProfit;
        }

        private object GetCommitment()
        {
            return this.Commitment;
        }

        private object GetValueAtRisk()
        {
            object result = this.ValueAtRisk;
            return result;
        }

        private object GetUnRealized()
        {
            return this.UnRealized;
        }

        private object GetMarkToMarket()
        {
            return this.MarkToMarket;
        }

        private object GetToCorrect()
        {
            return this.ToCorrect;
        }

        /// <summary>
        /// Same split as the asset-currency version but applied to TotalAmount: -40 yields 40 and
        /// 15 yields 0.
        /// </summary>
        private object GetNegatedTotalAmount()
        {
            double amount = this.TotalAmount;
            return ((amount > double.Epsilon) ? 0.0 : (-amount));
        }

        /// <summary>
        /// Counterpart of the getter above for TotalAmount: 15 yields 15 and -40 yields 0.
        /// </summary>
        private object GetPositiveTotalAmount()
        {
            double amount = this.TotalAmount;
            return ((amount < double.Epsilon) ? 0.0 : amount);
        }

        private object GetPortfolioValue()
        {
            return this.PortfolioValue;
        }

        private object GetAtNow()
        {
            return this.AtNow;
        }

        private object GetRealized()
        {
            return this.Realized;
        }

        /// <summary>
        /// The underlyings and options figures here lack the broker-costs and mark-to-market
        /// entries that the asset-currency group has.
        /// </summary>
        private object GetUnderlyingsUnRealized()
        {
            return this.UnderlyingsUnRealized;
        }

        private object GetUnderlyingsRealized()
        {
            return this.UnderlyingsRealized;
        }

        private object GetUnderlyingsDelta()
        {
            return this.UnderlyingsDelta;
        }

        private object GetOptionsUnRealized()
        {
            return this.OptionsUnRealized;
        }

        private object GetOptionsRealized()
        {
            return this.OptionsRealized;
        }

        private object GetOptionsDelta()
        {
            return this.OptionsDelta;
        }

        /// <summary>
        /// The realized and unrealized Greeks without the suffix are returned directly, like those
        /// above.
        /// </summary>
        private object GetRealizedDelta()
        {
            return this.RealizedDelta;
        }

        private object GetRealizedTheta()
        {
            return this.RealizedTheta;
        }

        private object GetRealizedVega()
        {
            return this.RealizedVega;
        }

        private object GetRealizedRho()
        {
            return this.RealizedRho;
        }

        private object GetUnRealizedDelta()
        {
            object result = this.UnRealizedDelta;
            return result;
        }

        private object GetUnRealizedTheta()
        {
            object result = this.UnRealizedTheta;
            return result;
        }

        private object GetUnRealizedVega()
        {
            return this.UnRealizedVega;
        }

        private object GetUnRealizedRho()
        {
            return this.UnRealizedRho;
        }

        /// <summary>
        /// The margin getters return the baseline and adjusted margins as stored. The excess
        /// percentage comes only from GetMarginExcessPercent.
        /// </summary>
        private object GetMarginBaseline()
        {
            object result = this.MarginBaseline;
            return result;
        }

        private object GetMarginAdjusted()
        {
            return this.MarginAdjusted;
        }

        /// <summary>
        /// The last getter returns DeltaProtect unchanged, mirroring GetDeltaProtectAssetCurrency.
        /// </summary>
        private object GetDeltaProtect()
        {
            return this.DeltaProtect;
        }
    }
}
