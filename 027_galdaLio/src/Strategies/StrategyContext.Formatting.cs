/*
 * Turns the strategy's computed figures into display strings, and starts or stops the static
 * real-market position monitor. Most formatters are one-line wrappers. Asset-currency Greeks and
 * profit and risk figures go through FXOptionFendetixBlackScholesCall.FormatCurrency with
 * CurrencySymbol. Ratios and probabilities call ToString with a format string from
 * AssemblyResolver.DecodeString and a culture from SuspendedStrategyData.GetInvariantCulture. The
 * break-even, expiry and days-to-expiry formatters return an empty string when their guard fails
 * or there are no expiries, and days-to-expiry falls back through two other dates when the
 * analysis date is unset.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;

using calneVo;

using galdaLio.Hedging;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Underlyings;
using galdaLio.WhatIf;

using DataFeed;

using Loader;
#endregion

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Feeds are initialized only when the MonitorRealMarketPositions setting is on; otherwise
        /// the call does nothing, so callers can invoke it without checking the setting first.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void StartRealMarketPositionsMonitor()
        {
            if (global::beeSettings.Iceberg.Strategy.MonitorRealMarketPositions) StrategyContext.AlertDispatcher.InitializeFeeds();
        }

        /// <summary>
        /// Shuts the dispatcher feeds down without checking the setting, so it also runs when the
        /// start method skipped initialization; AlertDispatcher is static and shared by every
        /// StrategyContext.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void StopRealMarketOpenPositionsMonitor()
        {
            StrategyContext.AlertDispatcher.ShutdownFeeds();
        }
        private string GetStrategyName() => Name;
        /// <summary>
        /// Each Greek formatter passes one asset-currency value and CurrencySymbol to
        /// FormatCurrency; the trailing number and character arguments differ per call and are
        /// passed through unchanged.
        /// </summary>
        private string FormatDelta() => FXOptionFendetixBlackScholesCall.FormatCurrency(Delta_AssetCurrency, CurrencySymbol, 757, 'ˏ');
        private string FormatGamma() => FXOptionFendetixBlackScholesCall.FormatCurrency(Gamma_AssetCurrency, CurrencySymbol, 70, '|');
        private string FormatTheta() => FXOptionFendetixBlackScholesCall.FormatCurrency(Theta_AssetCurrency, CurrencySymbol, 997, 'ϟ');
        private string FormatVega() => FXOptionFendetixBlackScholesCall.FormatCurrency(Vega_AssetCurrency, CurrencySymbol, 654, 'ʴ');
        private string FormatRho() => FXOptionFendetixBlackScholesCall.FormatCurrency(Rho_AssetCurrency, CurrencySymbol, 659, 'ʩ');
        private string FormatVanna() => FXOptionFendetixBlackScholesCall.FormatCurrency(Vanna_AssetCurrency, CurrencySymbol, 513, 'Ȼ');
        private string FormatVomma() => FXOptionFendetixBlackScholesCall.FormatCurrency(Vomma_AssetCurrency, CurrencySymbol, 141, '·');
        private string FormatCharm() => FXOptionFendetixBlackScholesCall.FormatCurrency(Charm_AssetCurrency, CurrencySymbol, 1012, 'ώ');
        private string FormatVeta() => FXOptionFendetixBlackScholesCall.FormatCurrency(Veta_AssetCurrency, CurrencySymbol, 92, 'f');
        private string FormatColorGreek() => FXOptionFendetixBlackScholesCall.FormatCurrency(ColorGreek_AssetCurrency, CurrencySymbol, 469, 'ǯ');
        private string FormatSpeed() => FXOptionFendetixBlackScholesCall.FormatCurrency(Speed_AssetCurrency, CurrencySymbol, 678, 'ʜ');
        private string FormatUltima() => FXOptionFendetixBlackScholesCall.FormatCurrency(Ultima_AssetCurrency, CurrencySymbol, 79, 'u');
        private string FormatZomma() => FXOptionFendetixBlackScholesCall.FormatCurrency(Zomma_AssetCurrency, CurrencySymbol, 79, 'u');
        private string FormatTimeValue() => FXOptionFendetixBlackScholesCall.FormatCurrency(TimeValue_AssetCurrency, CurrencySymbol, 234, 'Ð');
        /// <summary>
        /// The percent variants go through the same currency formatter, so they carry
        /// CurrencySymbol just like the plain Greeks.
        /// </summary>
        private string FormatDeltaPercent() => FXOptionFendetixBlackScholesCall.FormatCurrency(DeltaPercent_AssetCurrency, CurrencySymbol, 459, 'Ǳ');
        private string FormatGammaPercent() => FXOptionFendetixBlackScholesCall.FormatCurrency(GammaPercent_AssetCurrency, CurrencySymbol, 202, 'ð');
        private string FormatThetaPercent() => FXOptionFendetixBlackScholesCall.FormatCurrency(ThetaPercent_AssetCurrency, CurrencySymbol, 375, 'ō');
        private string FormatVegaPercent() => FXOptionFendetixBlackScholesCall.FormatCurrency(VegaPercent_AssetCurrency, CurrencySymbol, 684, 'ʖ');
        private string FormatRhoPercent() => FXOptionFendetixBlackScholesCall.FormatCurrency(RhoPercent_AssetCurrency, CurrencySymbol, 371, 'ŉ');
        private string FormatDownsideBreakEven()
        {
            // When ToInt64Value returns true for the break-even, the field is left blank rather
            // than formatted.
            if (FXOptionEuropeanVanillaPut.ToInt64Value(DownsideBreakEven, 'ʰ', 713))
                return string.Empty;

            // Three decimal places are used unless the main underlying is an Underlying, in which
            // case its PriceDecimalDigits decides; for example a PriceDecimalDigits of 5 goes into
            // FormatMessage to build the format string, and the invariant culture keeps the
            // decimal separator independent of the user's locale.
            int digits = 3;
            if (MainUnderlying is Underlying underlying)
                digits = underlying.PriceDecimalDigits;
            return DownsideBreakEven.ToString(AutoHedgeNormal.FormatMessage(WarrantPut.DecodeString(8, 35488871, null), (object)digits, 372, 261), CultureInfo.InvariantCulture);
        }
        private string FormatUpsideBreakEven()
        {
            // Same blank-guard and digit rule as the downside break-even, applied to
            // UpsideBreakEven.
            if (FXOptionEuropeanVanillaPut.ToInt64Value(UpsideBreakEven, 'Ą', 381))
                return string.Empty;

            int digits = 3;
            if (MainUnderlying is Underlying underlying)
                digits = underlying.PriceDecimalDigits;
            return UpsideBreakEven.ToString(AutoHedgeNormal.FormatMessage(WarrantPut.DecodeString(1, 35488878, null), (object)digits, 352, 273), CultureInfo.InvariantCulture);
        }
        
        private string FormatExpiryDates()
        {
            // A null or empty Expiries list yields an empty string.
            if (null == Expiries || Expiries.Count < 1)
                return string.Empty;

            // The HashSet drops duplicates after formatting, so two legs on the same expiry, or
            // two expiries that format alike, appear once.
            HashSet<string> expiryStrings = new HashSet<string>();
            foreach (DateTime expiry in Expiries.Select(e => e.Expiry))
            {
                DateTime date = expiry;
                expiryStrings.Add(StrategyMoneynessModeExtensions.FormatDate(ref date, FXOptionFendetixBlackScholesPut.DecodeLookupString(8, typeof(FXOptionDoubleTouch), 1921023399), 611, 527));
            }
            // Ordering is by the formatted text with the default string comparer, not by DateTime,
            // so the display order follows the character order of the date pattern.
            return string.Join(WarrantPut.DecodeString(7, 35493735, null), expiryStrings.OrderBy(s => s));
        }
        /// <summary>
        /// Ratio values such as the Kelly fraction and odds use ToString with a decoded format
        /// string and the culture object from GetInvariantCulture instead of the currency
        /// formatter.
        /// </summary>
        private string FormatKellyBetFraction() => KellyBetFraction.ToString(AssemblyResolver.DecodeString(3, 6, 330496643, null), SuspendedStrategyData.GetInvariantCulture(731, 'ʴ'));
        private string FormatOdds() => Odds.ToString(AssemblyResolver.DecodeString(6, 2, 330496646, null), SuspendedStrategyData.GetInvariantCulture(866, '\u030D'));
        private string FormatMaxProfit() => FXOptionFendetixBlackScholesCall.FormatCurrency(MaxProfit_AssetCurrency, CurrencySymbol, 364, 'Ŗ');
        private string FormatMaxRisk() => FXOptionFendetixBlackScholesCall.FormatCurrency(MaxRisk_AssetCurrency, CurrencySymbol, 739, '˙');
        private string FormatMontecarloMaxProfit() => FXOptionFendetixBlackScholesCall.FormatCurrency(MontecarloMaxProfit_AssetCurrency, CurrencySymbol, 358, 'Ŝ');
        private string FormatMontecarloMaxRisk() => FXOptionFendetixBlackScholesCall.FormatCurrency(MontecarloMaxRisk_AssetCurrency, CurrencySymbol, 113, 'K');
        private string FormatProfitProbability() => ProfitProbability.ToString(AssemblyResolver.DecodeString(0, 4, 330496640, null), SuspendedStrategyData.GetInvariantCulture(268, 'ţ'));
        private string FormatExpectedProfit() => FXOptionFendetixBlackScholesCall.FormatCurrency(ExpectedProfit_AssetCurrency, CurrencySymbol, 96, 'Z');
        private string FormatSyntheticProfit() => FXOptionFendetixBlackScholesCall.FormatCurrency(SyntheticProfit_AssetCurrency, CurrencySymbol, 709, '˿');
        private string FormatReturnRateToExpiry() => ReturnRateToExpiry.ToString(AssemblyResolver.DecodeString(1, 11, 330496641, null), SuspendedStrategyData.GetInvariantCulture(461, 'Ƣ'));
        private string FormatCommitment() => FXOptionFendetixBlackScholesCall.FormatCurrency(Commitment_AssetCurrency, CurrencySymbol, 741, '˟');
        private string FormatValueAtRisk() => FXOptionFendetixBlackScholesCall.FormatCurrency(ValueAtRisk_AssetCurrency, CurrencySymbol, 393, 'Ƴ');
        private string FormatUnRealized() => FXOptionFendetixBlackScholesCall.FormatCurrency(UnRealized_AssetCurrency, CurrencySymbol, 705, '˻');
        private string FormatMarkToMarket() => FXOptionFendetixBlackScholesCall.FormatCurrency(MarkToMarket_AssetCurrency, CurrencySymbol, 663, 'ʭ');
        private string FormatToCorrect() => FXOptionFendetixBlackScholesCall.FormatCurrency(ToCorrect_AssetCurrency, CurrencySymbol, 718, '˴');
        private string FormatNegatedTotalAmount()
        {
            // Since double.Epsilon is the smallest positive double, any positive total except
            // Epsilon itself is clamped to zero; a negative total such as -250 is kept and shown
            // negated as 250.
            double amount = TotalAmount_AssetCurrency;
            if (amount > double.Epsilon)
                amount = 0d;
            return FXOptionFendetixBlackScholesCall.FormatCurrency(-amount, CurrencySymbol, 965, 'Ͽ');
        }
        private string FormatTotalAmount()
        {
            // The test amount < double.Epsilon holds for zero and all negatives, so a total of
            // -250 is shown as zero while 100 is passed on as 100; this mirrors
            // FormatNegatedTotalAmount.
            double amount = TotalAmount_AssetCurrency;
            if (amount < double.Epsilon)
                amount = 0d;
            return FXOptionFendetixBlackScholesCall.FormatCurrency(amount, CurrencySymbol, 160, '\u009A');
        }
        private string FormatPortfolioValue() => FXOptionFendetixBlackScholesCall.FormatCurrency(PortfolioValue_AssetCurrency, CurrencySymbol, 742, '˜');
        private string FormatAtNow() => FXOptionFendetixBlackScholesCall.FormatCurrency(AtNow_AssetCurrency, CurrencySymbol, 319, 'ą');
        private string FormatRealized() => FXOptionFendetixBlackScholesCall.FormatCurrency(Realized_AssetCurrency, CurrencySymbol, 230, 'Ü');
        /// <summary>
        /// These two take UserDefinedRealized and BrokerCosts rather than asset-currency properties
        /// and format them through GetStrategyCurrencyString.
        /// </summary>
        private string FormatUserDefinedRealized() => GetStrategyCurrencyString(UserDefinedRealized);
        private string FormatBrokerCosts() => GetStrategyCurrencyString(BrokerCosts);
        private string FormatMaxProfitTotalAmount() => MaxProfitTotalAmount.ToString(AssemblyResolver.DecodeString(1, 5, 330496641, null), SuspendedStrategyData.GetInvariantCulture(679, 'ˈ'));
        private string FormatMaxProfitRisk() => MaxProfitRisk.ToString(AssemblyResolver.DecodeString(4, 4, 330496644, null), SuspendedStrategyData.GetInvariantCulture(1008, 'Ο'));
        private string FormatExpectedProfitRisk() => ExpectedProfitRisk.ToString(AssemblyResolver.DecodeString(5, 3, 330496645, null), SuspendedStrategyData.GetInvariantCulture(473, 'ƶ'));
        private string FormatDownsideBreakEvenPercent()
        {
            // Blank when the guard returns true; otherwise the percentage text gets a suffix from
            // ResolveString appended.
            if (FXOptionEuropeanVanillaPut.ToInt64Value(DownsideBreakEvenPercent, 'É', 176))
                return string.Empty;
            return DownsideBreakEvenPercent.ToString(AssemblyResolver.DecodeString(4, 7, 330496644, null), SuspendedStrategyData.GetInvariantCulture(33, 'N')) + FXOptionDoubleTouchWindow.ResolveString(1, 15, 827615519);
        }
        private string FormatUpsideBreakEvenPercent()
        {
            if (FXOptionEuropeanVanillaPut.ToInt64Value(UpsideBreakEvenPercent, 'ɺ', 515))
                return string.Empty;
            return UpsideBreakEvenPercent.ToString(AssemblyResolver.DecodeString(6, 7, 330496646, null), SuspendedStrategyData.GetInvariantCulture(1019, 'Δ')) + FXOptionDoubleTouchWindow.ResolveString(3, 9, 827615517);
        }
        private string FormatDaysToExpiry()
        {
            TimeSpan ex;
            // No expiries means no days-to-expiry text.
            if (null == Expiries || Expiries.Count < 1)
                return string.Empty;

            List<DateTime> daysToExpiryList = new List<DateTime>(Expiries.Select(e => e.Expiry));

            // The analysis date is replaced when it is DateTime.MinValue, DateTime.MaxValue or in
            // 1970, first by fallbackAnalysisDate and then, if that is equally unset, by
            // GetCurrentDate; the second check re-tests the fallback with the same three
            // conditions.
            DateTime analysisDate = AtNowAnalysisDate;
            if (galdaLio.Resources.Security.AreEqual(analysisDate, DateTime.MinValue, 820, '\u0367') || galdaLio.Resources.Security.AreEqual(analysisDate, DateTime.MaxValue, 959, 'Ϭ') || analysisDate.Year == 1970)
                analysisDate = fallbackAnalysisDate;
            if (galdaLio.Resources.Security.AreEqual(analysisDate, DateTime.MinValue, 667, 'ˈ') || galdaLio.Resources.Security.AreEqual(analysisDate, DateTime.MaxValue, 496, 'ƣ') || analysisDate.Year == 1970)
                analysisDate = PortfolioViewMarginsPieChartSettings.GetCurrentDate(502, 470);

            // Sorting ascending makes the loop return the nearest expiry whose span is positive,
            // skipping expiries already past.
            daysToExpiryList.Sort();
            foreach (var date in daysToExpiryList)
            {
                ex = WhatIfPlan.Subtract(date, analysisDate, 946, 'Ο');
                if (ex.TotalDays > double.Epsilon)
                {
                    // Math.Round uses banker's rounding by default, so spans of 3.6 and 2.5 days
                    // give 4 and 2; expiries with spans of -2, 3.6 and 10 days would yield "4".
                    int days = (int)Math.Round(ex.TotalDays);

                    return days.ToString();
                }
            }
            // Reached only when every expiry's span is zero or negative.
            return string.Empty;

        }

    }
}
