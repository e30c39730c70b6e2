/*
 * Turns the option's analytics into two forms: display text and the raw value boxed as an object.
 * Most values get one method of each kind, as a Text method and a matching AsObject method. The
 * Text methods pass numbers through format strings and format providers taken from helper calls,
 * or through the strategy or asset currency formatters. Boolean flags become one of two resource
 * strings. When no underlying or theoretical quote is set, the text form returns an empty string
 * instead of reading through null, and the object form returns an empty string or 0.0.
 */
using DataFeed;
using DataFeed.Statistics;

using calneVo;
using galdaLio.WhatIf;
using beeUI.Interfaces;

namespace galdaLio
{
    public partial class Option : Security
    {
        /// <summary>
        /// Formats in the strategy currency through GetStrategyCurrencyString.
        /// ContractTimeValueText, ContractExerciseValueText and PositionExerciseValueText use the
        /// same helper, so all four show the same currency style.
        /// </summary>
        private string AverageAmountText()
        {
            return GetStrategyCurrencyString(AverageAmount);
        }

        private string BreakEvenPercentText()
        {
            // The format string comes from ParameterBuilder.GetString and the culture from
            // TradeTooltip.GetFormatProvider, so both can change without touching this method.
            return BreakEvenPercent.ToString(App.Trading.ParameterBuilder.GetString(1550697948, 8, 6L), galdaLio.Resources.TradeTooltip.GetFormatProvider(303, 311));
        }

        private string BreakEvenPointText()
        {
            // The format is built at call time. BuildPairKey gets a string from DecodeString and
            // the digit count from GetDecimalDigits(double.NaN) as text. The shown precision
            // therefore follows whatever GetDecimalDigits returns, and the result uses the
            // invariant culture rather than a TradeTooltip provider.
            return BreakEvenPoint.ToString(FXOptionPutBarrier.BuildPairKey<string, string>(FXOptionEuropeanCallBarrierUpOut.DecodeString(1, 2061786917, null, typeof(PortfolioData.WatcherHolder)), GetDecimalDigits(double.NaN).ToString(), '͖', '͐'), System.Globalization.CultureInfo.InvariantCulture);
        }

        private string ContractTimeValueText()
        {
            return GetStrategyCurrencyString(ContractTimeValue);
        }

        private string ExpiryDaysText()
        {
            // Works out expiry on every call with ComputeExpiry, turns it into days with
            // GetExpiryDays, and passes the days to GammaScalping.Round with 0 as the second
            // argument before formatting.
            return galdaLio.Resources.GammaScalping.Round(GetExpiryDays(ComputeExpiry()), 0, '\u0007', 'h').ToString(FXOptionEuropeanCallBarrierUpOut.DecodeString(0, 2061785489, null, typeof(StrategiesManagement.DelegateCache)));
        }

        private string ElasticityText()
        {
            return Elasticity.ToString(FXOptionCall.DecodeString(null, 6, 2131616361, 1), galdaLio.Resources.TradeTooltip.GetFormatProvider(103, 127));
        }

        private string FutureOptionLabel()
        {
            // Picks one of two resource strings by the FutureOption flag, not by formatting the
            // boolean itself.
            return FutureOption ? App.Trading.ParameterBuilder.GetString(1550700115, 2, 3L) : FXOptionEuropeanPutBarrierUpIn.DecodeText(4, typeof(DailyRealizedDividend), 125592311);
        }

        private string MoneynessText()
        {
            // Calls ToString with no format or provider, so the text is whatever the Moneyness
            // type's own ToString gives under the current culture.
            return Moneyness.ToString();
        }

        private string RiskFreeRateText()
        {
            // RiskFreeRateText and ForeignRiskFreeRateText each take their own format string and
            // provider, so the two rates can be shown differently.
            return RiskFreeRate.ToString(App.Trading.ParameterBuilder.GetString(1550697235, 6, 4L), galdaLio.Resources.TradeTooltip.GetFormatProvider(781, 789));
        }

        private string ForeignRiskFreeRateText()
        {
            return ForeignRiskFreeRate.ToString(App.Trading.ParameterBuilder.GetString(1550697232, 5, 2L), galdaLio.Resources.TradeTooltip.GetFormatProvider(121, 97));
        }

        private string UnderlyingSettlementPriceText()
        {
            // Only a provider is passed, with no format string, so the value's default numeric
            // format is used under that provider. StrikeText works the same way.
            return UnderlyingSettlementPrice.ToString(galdaLio.Resources.TradeTooltip.GetFormatProvider(502, 494));
        }

        private string StrikeText()
        {
            return Strike.ToString(galdaLio.Resources.TradeTooltip.GetFormatProvider(462, 470));
        }

        private string StrikeUnderlyingText()
        {
            // The format string comes from FXOptionCall.DecodeString, the same source used by
            // ElasticityText, VolatilityText and IntrinsicValueText.
            return StrikeUnderlying.ToString(FXOptionCall.DecodeString(null, 11, 2131616365, 5), galdaLio.Resources.TradeTooltip.GetFormatProvider(374, 366));
        }

        private string TheoreticalQuoteText()
        {
            // With no theoretical quote there is nothing to read, so the text is empty. The object
            // form returns 0.0 in the same case.
            if (theoreticalQuote == null)
                return string.Empty;
            // The displayed number is what GetImplVolatility returns for the quote, formatted with
            // a string from EquityChartTemplate.ResolveText in the invariant culture.
            return FXOptionEuropeanCallBarrierUpIn.GetImplVolatility<beeTheoreticals.TheoreticalQuotation>(theoreticalQuote, 359, 344).ToString(EquityChartTemplate.ResolveText(7, null, 129502497, 11), System.Globalization.CultureInfo.InvariantCulture);
        }

        private string ThresholdActiveText()
        {
            // Works like FutureOptionLabel and HedgingEnabledText: the flag selects one of two
            // resource strings.
            if (!ThresholdActive)
                return FXOptionEuropeanPutBarrierUpIn.DecodeText(7, typeof(PortfolioExtension), 125592308);
            return App.Trading.ParameterBuilder.GetString(1550700116, 5, 13L);
        }

        private string ThresholdOffText()
        {
            // ThresholdOffText and ThresholdOnText pass only a provider, as StrikeText does.
            return ThresholdOFF.ToString(galdaLio.Resources.TradeTooltip.GetFormatProvider(326, 350));
        }

        private string ThresholdOnText()
        {
            return ThresholdON.ToString(galdaLio.Resources.TradeTooltip.GetFormatProvider(908, 916));
        }

        private string TimeValueText()
        {
            // Uses the same digit-count format as BreakEvenPointText and YearlyPriceText, so all
            // three show the number of decimals GetDecimalDigits reports.
            return TimeValue.ToString(FXOptionPutBarrier.BuildPairKey<string, string>(FXOptionEuropeanCallBarrierUpOut.DecodeString(1, 2061786917, null, typeof(FXOptionDoubleTouch.ExpiryCurveWorker)), GetDecimalDigits(double.NaN).ToString(), 'Ĭ', 'Ī'), System.Globalization.CultureInfo.InvariantCulture);
        }

        private string SeriesText()
        {
            return Series.ToString();
        }

        private string UnderlyingNameText()
        {
            // The underlying may be unset. The empty string keeps the display from reading Name
            // through a null reference.
            if (m_underlying == null)
                return string.Empty;
            return m_underlying.Name;
        }

        private string UnderlyingLastText()
        {
            if (m_underlying == null)
                return string.Empty;
            // Returns the underlying's own formatted last value by invoking its Properties.Last
            // entry in FormattedPropertiesMap, rather than formatting a number here. The
            // formatting is re-run on every call.
            return m_underlying.FormattedPropertiesMap[Properties.Last].Invoke();
        }

        private string VolatilityText()
        {
            // Volatility is formatted with a DecodeString format and a TradeTooltip provider, like
            // ElasticityText.
            return Volatility.ToString(FXOptionCall.DecodeString(null, 6, 2131616360, 0), galdaLio.Resources.TradeTooltip.GetFormatProvider(245, 237));
        }

        private string YearlyPriceText()
        {
            return YearlyPrice.ToString(FXOptionPutBarrier.BuildPairKey<string, string>(FXOptionEuropeanCallBarrierUpOut.DecodeString(5, 2061786913, null, typeof(PortfolioData.ValueHolder)), GetDecimalDigits(double.NaN).ToString(), 'ο', 'ι'), System.Globalization.CultureInfo.InvariantCulture);
        }

        private string TimeValueStrikeRatioText()
        {
            // The two strike-ratio texts each use their own format string and provider.
            return TimeValueStrikeRatio.ToString(App.Trading.ParameterBuilder.GetString(1550697939, 7, 11L), galdaLio.Resources.TradeTooltip.GetFormatProvider(11, 19));
        }

        private string AnnualTimeValueStrikeRatioText()
        {
            return AnnualTimeValueStrikeRatio.ToString(App.Trading.ParameterBuilder.GetString(1550697937, 5, 5L), galdaLio.Resources.TradeTooltip.GetFormatProvider(338, 330));
        }

        private string ContractExerciseValueText()
        {
            return GetStrategyCurrencyString(ContractExerciseValue);
        }

        private string PositionExerciseValueText()
        {
            return GetStrategyCurrencyString(PositionExerciseValue);
        }

        private string HedgingEnabledText()
        {
            if (!HedgingEnabled)
                return FXOptionEuropeanPutBarrierUpIn.DecodeText(6, typeof(GammaScalpingPut), 125592309);
            return App.Trading.ParameterBuilder.GetString(1550700118, 7, 14L);
        }

        private string AverageAmountAssetText()
        {
            // Asset-currency amounts go through PortfolioSimulationParameters.FormatAmount with
            // this option's CurrencySymbol instead of GetStrategyCurrencyString. This is the rule
            // the four asset-currency text methods share.
            return PortfolioSimulationParameters.FormatAmount<string>(AverageAmount_AssetCurrency, CurrencySymbol, 'ł', 376);
        }

        private string ContractTimeValueAssetText()
        {
            return PortfolioSimulationParameters.FormatAmount<string>(ContractTimeValue_AssetCurrency, CurrencySymbol, '˃', 761);
        }

        private string ContractExerciseValueAssetText()
        {
            return PortfolioSimulationParameters.FormatAmount<string>(ContractExerciseValue_AssetCurrency, CurrencySymbol, 'ļ', 262);
        }

        private string PositionExerciseValueAssetText()
        {
            return PortfolioSimulationParameters.FormatAmount<string>(PositionExerciseValue_AssetCurrency, CurrencySymbol, ';', 1);
        }

        private string KnockInKnockOutStatusText()
        {
            // Uses the status type's own ToString with no format or provider.
            return KnockInKnockOutStatus.ToString();
        }

        private string IntrinsicValueText()
        {
            return IntrinsicValue.ToString(FXOptionCall.DecodeString(null, 8, 2131616365, 5), galdaLio.Resources.TradeTooltip.GetFormatProvider(41, 49));
        }

        private string OpenInterestText()
        {
            // OpenInterestText takes its format and provider the same way as the rate texts.
            return OpenInterest.ToString(App.Trading.ParameterBuilder.GetString(1550697232, 5, 10L), galdaLio.Resources.TradeTooltip.GetFormatProvider(83, 75));
        }

        /// <summary>
        /// The AsObject methods return the underlying value unformatted, boxing value types, so a
        /// caller can work with the number rather than the display text.
        /// </summary>
        private object AverageAmountAsObject()
        {
            return AverageAmount;
        }

        private object BreakEvenPercentAsObject()
        {
            return BreakEvenPercent;
        }

        private object BreakEvenPointAsObject()
        {
            return BreakEvenPoint;
        }

        private object ContractTimeValueAsObject()
        {
            return ContractTimeValue;
        }

        private object ExpiryDaysAsObject()
        {
            // Recomputes expiry like ExpiryDaysText but returns the GetExpiryDays result without
            // the GammaScalping.Round step.
            return GetExpiryDays(ComputeExpiry());
        }

        private object ElasticityAsObject()
        {
            return Elasticity;
        }

        private object FutureOptionAsObject()
        {
            return FutureOption;
        }

        private object MoneynessAsObject()
        {
            return Moneyness;
        }

        private object RiskFreeRateAsObject()
        {
            return RiskFreeRate;
        }

        private object ForeignRiskFreeRateAsObject()
        {
            return ForeignRiskFreeRate;
        }

        private object UnderlyingSettlementPriceAsObject()
        {
            return UnderlyingSettlementPrice;
        }

        private object StrikeAsObject()
        {
            return Strike;
        }

        private object StrikeUnderlyingAsObject()
        {
            return StrikeUnderlying;
        }

        private object TheoreticalQuoteAsObject()
        {
            // Returns 0.0 rather than an empty string when no quote is set. A caller therefore
            // gets a number here, while the text form gives an empty string.
            if (theoreticalQuote == null)
                return 0.0d;
            return FXOptionEuropeanCallBarrierUpIn.GetImplVolatility<beeTheoreticals.TheoreticalQuotation>(theoreticalQuote, 894, 833);
        }

        private object ThresholdActiveAsObject()
        {
            return ThresholdActive;
        }

        private object ThresholdOffAsObject()
        {
            return ThresholdOFF;
        }

        private object ThresholdOnAsObject()
        {
            return ThresholdON;
        }

        private object TimeValueAsObject()
        {
            return TimeValue;
        }

        private object SeriesAsObject()
        {
            return Series;
        }

        private object UnderlyingNameAsObject()
        {
            // Returns the same empty string as UnderlyingNameText when no underlying is set.
            if (m_underlying == null)
                return string.Empty;
            return m_underlying.Name;
        }

        private object UnderlyingPriceAsObject()
        {
            // Reads this option's UnderlyingPrice property directly, so unlike the name methods it
            // has no m_underlying null check.
            return UnderlyingPrice;
        }

        private object VolatilityAsObject()
        {
            return Volatility;
        }

        private object YearlyPriceAsObject()
        {
            return YearlyPrice;
        }

        private object TimeValueStrikeRatioAsObject()
        {
            return TimeValueStrikeRatio;
        }

        private object AnnualTimeValueStrikeRatioAsObject()
        {
            return AnnualTimeValueStrikeRatio;
        }

        private object ContractExerciseValueAsObject()
        {
            return ContractExerciseValue;
        }

        private object PositionExerciseValueAsObject()
        {
            return PositionExerciseValue;
        }

        private object HedgingEnabledAsObject()
        {
            return HedgingEnabled;
        }

        private object AverageAmountAssetAsObject()
        {
            return AverageAmount_AssetCurrency;
        }

        private object ContractTimeValueAssetAsObject()
        {
            return ContractTimeValue_AssetCurrency;
        }

        private object ContractExerciseValueAssetAsObject()
        {
            return ContractExerciseValue_AssetCurrency;
        }

        private object PositionExerciseValueAssetAsObject()
        {
            return PositionExerciseValue_AssetCurrency;
        }

        private object KnockInKnockOutStatusAsObject()
        {
            // Returns the status value itself, not its ToString text.
            return KnockInKnockOutStatus;
        }

        private object IntrinsicValueAsObject()
        {
            return IntrinsicValue;
        }

        private object OpenInterestAsObject()
        {
            // OpenInterest is returned unformatted; the format and provider apply only in
            // OpenInterestText.
            return OpenInterest;
        }
    }
}
