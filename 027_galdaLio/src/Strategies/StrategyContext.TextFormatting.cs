/*
 * Turns the strategy context's money amounts, Greeks, dates, percentages and settings into display
 * strings. Most amounts go through ToCurrencyString with CurrencySymbol, and broker costs, Delta
 * and Gamma go through GetStrategyCurrencyString. Format strings, separators and suffixes come
 * from helper lookups at call time rather than from literals, and numbers are mostly printed with
 * InvariantCulture. Many methods return an empty string when the source is null, NaN, infinite or
 * DateTime.MinValue, so a missing value shows as blank text rather than a sentinel.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using calneVo;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Returns the days left from the analysis date to each expiry, without repeats, in ascending order
        /// </summary>
        private string ExpiryDatesText()
        {
            // With no Expiries, or a null list, there is nothing to count, so the text is empty.
            if (Expiries == null || Expiries.Count < 1)
                return string.Empty;

            // Only the Expiry date of each entry matters here; the rest of each entry is dropped.
            List<DateTime> expiryDates = new List<DateTime>(Expiries.Select(expiry => expiry.Expiry));

            // A set, so expiries that fall the same number of days away show up once.
            HashSet<int> daysToExpiry = new HashSet<int>();

            DateTime referenceDate = AtNowAnalysisDate;
            // A date is rejected when it is MinValue, MaxValue or any day in 1970;
            // AtNowAnalysisDate is tried first, then fallbackAnalysisDate.
            if (referenceDate == DateTime.MinValue || referenceDate == DateTime.MaxValue || referenceDate.Year == 1970)
                referenceDate = fallbackAnalysisDate;

            // fallbackAnalysisDate can fail the same test, so the check runs again and
            // DateTime.Today is the last resort.
            if (referenceDate == DateTime.MinValue || referenceDate == DateTime.MaxValue || referenceDate.Year == 1970)
                referenceDate = DateTime.Today;

            foreach (DateTime expiryDate in expiryDates)
            {
                // Includes any time of day on both dates, so the gap can be a fraction of a day.
                TimeSpan remaining = expiryDate - referenceDate;

                // Ceiling counts a partial day as a full day, and Max clamps past expiries to 0.
                // For example, 2.25 days gives 3, and -1.5 days gives -1 from Ceiling and then 0,
                // so all expired entries merge into one 0.
                int days = Math.Max((int)Math.Ceiling(remaining.TotalDays), 0);

                daysToExpiry.Add(days);
            }

            if (daysToExpiry.Count <= 0)
                return string.Empty;

            // Sorted as integers before conversion, so 10 follows 2 instead of coming before it.
            // For example, days {30, 2, 30} become the set {30, 2} and then "2", the separator,
            // "30".
            return string.Join(galdaLio.Options.WarrantPut.DecodeString(7, 35494646, null), daysToExpiry.OrderBy(day => day).Select(day => day.ToString()));
        }

        private string FormatUnderlyingsUnRealized()
        {
            return UnderlyingsUnRealized_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string FormatUnderlyingsRealized()
        {
            return UnderlyingsRealized_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string FormatUnderlyingsBrokerCosts()
        {
            // Broker costs use GetStrategyCurrencyString rather than the asset-currency
            // ToCurrencyString path used by the neighbouring values.
            return GetStrategyCurrencyString(UnderlyingsBrokerCosts);
        }

        private string FormatUnderlyingsDelta()
        {
            return UnderlyingsDelta_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string FormatOptionsUnRealized()
        {
            return OptionsUnRealized_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string FormatOptionsRealized()
        {
            return OptionsRealized_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string FormatOptionsBrokerCosts()
        {
            return GetStrategyCurrencyString(OptionsBrokerCosts);
        }

        private string FormatOptionsDelta()
        {
            return OptionsDelta_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string GetCategoryText()
        {
            return Category;
        }

        private string GetSectorText()
        {
            return Sector;
        }

        private string GetMarketsNamesText()
        {
            return MarketsNames;
        }

        private string FormatRealizedDelta()
        {
            return RealizedDelta_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string FormatRealizedTheta()
        {
            return RealizedTheta_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string FormatRealizedVega()
        {
            return RealizedVega_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string FormatRealizedRho()
        {
            return RealizedRho_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string FormatUnRealizedDelta()
        {
            return UnRealizedDelta_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string FormatUnRealizedTheta()
        {
            return UnRealizedTheta_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string FormatUnRealizedVega()
        {
            return UnRealizedVega_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string FormatUnRealizedRho()
        {
            return UnRealizedRho_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string FormatMarginBaseline()
        {
            return MarginBaseline_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string FormatMarginAdjusted()
        {
            return MarginAdjusted_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string GetWhatIfSessionText()
        {
            // In what-if mode the session text is blank; a null Settings skips this test and falls
            // through to the session check.
            if (Settings != null && Settings.WHATIF)
                return string.Empty;

            // The text depends only on InSession: one looked-up string when out of session,
            // another when in session.
            if (!InSession)
                return galdaLio.Underlyings.UnderlyingForward.DecodeString(1195227026, 3, 6L);

            return galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.LookupString(2, 4, 1070608581);
        }

        private string GetMarginMultiplierText()
        {
            // Without Settings there is no multiplier to show, so a fixed resolved text is
            // returned instead.
            if (Settings == null)
                return galdaLio.Resources.Strategy.ResolveText(6, typeof(galdaLio.Portfolio.PortfolioData), 1625829194);

            // Shows the offset from 100 percent, not the raw percent. For example, 120 gives 20
            // and 80 gives -20.
            double marginMultiplier = Settings.MarginMultiplierPercent - 100d;

            return marginMultiplier.ToString(galdaLio.Underlyings.UnderlyingForward.DecodeString(1195227014, 0, 10L), CultureInfo.InvariantCulture);
        }

        private string FormatDeltaProtect()
        {
            return DeltaProtect_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string FormatElapsedDays()
        {
            double elapsedDays = ElapsedDays;

            // ElapsedDays may be fractional; the resolved format sets how it is rounded, with
            // invariant separators.
            return elapsedDays.ToString(galdaLio.Portfolio.PortfolioViewHistoryDataSettings.ResolveFormat(356351603, 14, 3, null), CultureInfo.InvariantCulture);
        }

        private string FormatRealizedEquity()
        {
            return RealizedEquity_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string FormatAtExpiry()
        {
            return AtExpiry_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string FormatExpectedDividends()
        {
            return ExpectedDividends_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string FormatRealizedDividends()
        {
            return RealizedDividends_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string GetNextDividendDateText()
        {
            DateTime nextDividendDate = NextDividendDate;

            // MinValue marks a missing dividend date, so it prints as empty.
            if (nextDividendDate == DateTime.MinValue)
                return string.Empty;

            // No culture is passed, so the date is printed with the current culture.
            return nextDividendDate.ToString(galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.DecodeLookupString(5, typeof(GreeksComposition), 1921023402));
        }

        private string GetLastRealizedDividendDateText()
        {
            DateTime lastRealizedDividendDate = LastRealizedDividendDate;

            if (lastRealizedDividendDate == DateTime.MinValue)
                return string.Empty;

            // Uses a separately resolved format from the next-dividend date, with the same
            // MinValue rule and current-culture output.
            return lastRealizedDividendDate.ToString(galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.DecodeLookupString(6, typeof(StrategiesManagement), 1921023401));
        }

        private string GetDividendYieldText()
        {
            double dividendYield = DividendYield;

            // The number is formatted first and a looked-up suffix is appended after it.
            return dividendYield.ToString(Loader.AssemblyResolver.ResolveFormat(7, 13, 330496647, null), CultureInfo.InvariantCulture) + galdaLio.Options.FX.FXOptionDoubleTouchWindow.ResolveString(0, 5, 827615518);
        }

        private string GetMainUnderlyingDataFeedName()
        {
            // Without a data feed there is no name, so the text is blank rather than failing on
            // null.
            if (MainUnderlyingDataFeed == null)
                return string.Empty;

            return MainUnderlyingDataFeed.DataFeedName;
        }

        private string GetMainUnderlyingNameText()
        {
            return MainUnderlyingName;
        }

        private string GetMainUnderlyingPriceText()
        {
            // The price shown is WorkingArea; NaN means no value, so the text is blank.
            if (double.IsNaN(WorkingArea))
                return string.Empty;

            // Three decimals are used unless MainUnderlying is set, in which case its
            // PriceDecimalDigits is used.
            int decimalDigits = 3;

            if (MainUnderlying != null)
                decimalDigits = MainUnderlying.PriceDecimalDigits;

            double price = WorkingArea;

            // The digit count is inserted into a format template with string.Format, and the
            // resulting format is then applied to the price. For example, PriceDecimalDigits of 2
            // puts 2 into the template.
            return price.ToString(string.Format(galdaLio.Options.WarrantPut.DecodeString(7, 35488872, null), decimalDigits), CultureInfo.InvariantCulture);
        }

        private string GetWorkingAreaPercentText()
        {
            if (double.IsNaN(WorkingAreaPercent))
                return string.Empty;

            double workingAreaPercent = WorkingAreaPercent;

            // Infinity gets its own format and no suffix; only finite values get the suffix
            // appended below.
            if (double.IsInfinity(workingAreaPercent))
                return workingAreaPercent.ToString(Loader.AssemblyResolver.ResolveFormat(0, 7, 330496640, null), CultureInfo.InvariantCulture);

            return workingAreaPercent.ToString(Loader.AssemblyResolver.ResolveFormat(4, 5, 330496644, null), CultureInfo.InvariantCulture) + galdaLio.Options.FX.FXOptionDoubleTouchWindow.ResolveString(8, 8, 827615510);
        }

        private string FormatCurrentPricePayoffFirstExpiry()
        {
            return CurrentPricePayoffFirstExpiry.ToCurrencyString(CurrencySymbol);
        }

        private string FormatPendingDeltaPercent()
        {
            return PendingDeltaPercent_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string GetRecalcIntervalText()
        {
            // The cast to int is applied before printing, and int.ToString() uses the current
            // culture.
            return ((int)this.RecalcInterval).ToString();
        }

        private string GetDaysToNextDividendDateText()
        {
            // NaN and both infinities give blank text, so a missing next dividend shows nothing.
            if (double.IsNaN(DaysToNextDividendDate) || double.IsInfinity(DaysToNextDividendDate))
                return string.Empty;

            double daysToNextDividendDate = DaysToNextDividendDate;

            // No culture is passed here, unlike most numeric fields, so the decimal separator
            // follows the current culture.
            return daysToNextDividendDate.ToString(galdaLio.Underlyings.UnderlyingForward.DecodeString(1195227036, 8, 2L));
        }

        private string GetAtNowPercentText()
        {
            // Unlike the other NaN checks, a NaN gives a fixed looked-up text rather than an empty
            // string.
            if (double.IsNaN(AtNowPercent))
                return galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.LookupString(6, 3, 1070604955);

            double atNowPercent = AtNowPercent;

            return atNowPercent.ToString(Loader.AssemblyResolver.ResolveFormat(1, 6, 330496641, null), CultureInfo.InvariantCulture) + galdaLio.Options.FX.FXOptionDoubleTouchWindow.ResolveString(4, 12, 827615514);
        }

        private string FormatAtNowEquity()
        {
            return AtNowEquity_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string FormatUnderlyingsMarkToMarket()
        {
            return UnderlyingsMarkToMarket_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string FormatOptionsMarkToMarket()
        {
            return OptionsMarkToMarket_AssetCurrency.ToCurrencyString(CurrencySymbol);
        }

        private string GetWorkingAreaText()
        {
            // The text depends only on Suspended and not on the WorkingArea value.
            if (Suspended)
                return galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.LookupString(6, 12, 1070608577);

            return galdaLio.Underlyings.UnderlyingForward.DecodeString(1195227029, 4, 5L);
        }

        private string GetNextDividendAmountText()
        {
            // No NaN check here, so a NaN amount is printed with the resolved format rather than
            // shown as blank.
            return NextDividendAmount.ToString(galdaLio.Portfolio.PortfolioViewHistoryDataSettings.ResolveFormat(356351914, 3, 8, null), CultureInfo.InvariantCulture);
        }

        private string GetTargetCapText()
        {
            // NaN means no target cap is set, so the text is blank.
            if (double.IsNaN(TargetCap))
                return string.Empty;

            return TargetCap.ToCurrencyString(CurrencySymbol);
        }

        private string GetDeltaText()
        {
            // Delta and Gamma share the strategy-currency path with broker costs, not the
            // asset-currency ToCurrencyString path.
            return GetStrategyCurrencyString(Delta);
        }

        private string GetGammaText()
        {
            return GetStrategyCurrencyString(Gamma);
        }
    }
}
