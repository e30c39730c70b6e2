/*
 * Turns the option's computed values into display text and into raw boxed values, with one private
 * method for each value. The Format methods build strings: most use the culture from
 * StrategyCultureInfo, while BreakEvenPoint, TimeValue, YearlyPrice, IntrinsicValue and the
 * theoretical quote use the invariant culture. Several of them get their decimal count from
 * GetDecimalDigits(double.NaN) and join it to "n" to make a format such as "n2". The Get methods
 * hand back the same values as object with no formatting. Both kinds read m_underlying and
 * theoreticalQuote and fall back to an empty string, or 0.0 for the quote's raw price, when these
 * are null.
 */
using System;
using System.Globalization;

using galdaLio.Options.FX;
using galdaLio.Underlyings;
using Loader;

namespace galdaLio.Options
{
    public partial class Option : Security
    {
        private string FormatAverageAmount()
        {
            // Money in the strategy currency goes through GetStrategyCurrencyString, while the
            // asset-currency variants further down call CurrencyFormattedString with
            // CurrencySymbol.
            return GetStrategyCurrencyString(AverageAmount);
        }

        private string FormatBreakEvenPercent()
        {
            // "n4" always gives four decimals with group separators, so 1234.5 becomes
            // "1,234.5000" in a culture that groups with commas.
            return BreakEvenPercent.ToString("n4", StrategyCultureInfo());
        }

        private string FormatBreakEvenPoint()
        {
            // If GetDecimalDigits returns 2, the format is "n2" and 1234.567 prints as "1,234.57",
            // with the same separators whatever the strategy culture is.
            return BreakEvenPoint.ToString("n" + GetDecimalDigits(double.NaN).ToString(), CultureInfo.InvariantCulture);
        }

        private string FormatContractTimeValue()
        {
            return GetStrategyCurrencyString(ContractTimeValue);
        }

        private string FormatExpiryDays()
        {
            // The day count is taken against GetEffectiveExpiry() and not a stored expiry, so this
            // text and GetExpiryDays2 agree.
            double days = GetExpiryDays(GetEffectiveExpiry());

            // Math.Round with no mode rounds halves to even, so 2.5 days shows as 2 and 3.5 as 4.
            // The format string comes from a lookup, and because no provider is passed the current
            // culture applies.
            return Math.Round(days, 0).ToString(UnderlyingForward.DecodeString(1195227028, 0, 11L));
        }

        private string FormatElasticity()
        {
            return Elasticity.ToString("n2", StrategyCultureInfo());
        }

        private string FormatFutureOptionText()
        {
            // The label is one of two looked-up strings, picked by FutureOption;
            // FormatThresholdStatus and FormatHedgingEnabled pick their text from their flags in
            // the same way.
            return (FutureOption) ? FXOptionPutWindowBarrierUpIn.LookupString(6, 10, 1070608577) : UnderlyingForward.DecodeString(1195227027, 2, 14L);
        }

        private string FormatMoneyness()
        {
            // No format or culture is passed, so the text depends only on how Moneyness's type
            // implements ToString.
            return Moneyness.ToString();
        }

        private string FormatUnderlyingSettlementPrice()
        {
            // Only the strategy culture is applied here, with no format string; FormatStrike,
            // FormatThresholdOff and FormatThresholdOn do the same.
            return UnderlyingSettlementPrice.ToString(StrategyCultureInfo());
        }

        private string FormatStrike()
        {
            return Strike.ToString(StrategyCultureInfo());
        }

        private string FormatStrikeUnderlying()
        {
            return StrikeUnderlying.ToString("n" + GetDecimalDigits(double.NaN).ToString(), StrategyCultureInfo());
        }

        private string FormatTheoreticalQuote()
        {
            // When there is no quote the result is an empty string; otherwise the strategy's
            // NumberFormatString resource is applied under the invariant culture.
            return (theoreticalQuote != null) ? theoreticalQuote.Price.ToString(Resources.Strategy.NumberFormatString, CultureInfo.InvariantCulture) : string.Empty;
        }

        private string FormatThresholdStatus()
        {
            return (ThresholdActive) ? FXOptionPutWindowBarrierUpIn.LookupString(1, 10, 1070608582) : UnderlyingForward.DecodeString(1195227031, 6, 1L);
        }
        
        private string FormatThresholdOff()
        {
            return ThresholdOFF.ToString(StrategyCultureInfo());
        }
        
        private string FormatThresholdOn()
        {
            return ThresholdON.ToString(StrategyCultureInfo());
        }

        private string FormatTimeValue()
        {
            return TimeValue.ToString("n" + GetDecimalDigits(double.NaN).ToString(), CultureInfo.InvariantCulture);
        }

        private string FormatSeries()
        {
            return Series.ToString();
        }

        private string FormatUnderlyingName()
        {
            // An option with no underlying shows a blank name rather than failing.
            return (m_underlying != null) ? m_underlying.Name : string.Empty;
        }

        private string FormatLastPrice()
        {
            // The last price is not formatted here: the underlying's own formatter for Last is
            // fetched from its FormattedPropertiesMap and invoked, so the text follows the
            // underlying's rules.
            return (m_underlying != null) ? m_underlying.FormattedPropertiesMap[Security.Properties.Last]() : string.Empty;
        }

        private string FormatVolatility()
        {
            // The volatility format string comes from a lookup call, and the strategy culture is
            // applied to it.
            return Volatility.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(6, typeof(FXOptionBinaryPut), 1921023580), StrategyCultureInfo());
        }

        private string FormatYearlyPrice()
        {
            return YearlyPrice.ToString("n" + GetDecimalDigits(double.NaN).ToString(), CultureInfo.InvariantCulture);
        }
        
        private string FormatTimeValueStrikeRatio()
        {
            return TimeValueStrikeRatio.ToString("n4", StrategyCultureInfo());
        }

        private string FormatAnnualTimeValueStrikeRatio()
        {
            return AnnualTimeValueStrikeRatio.ToString("n4", StrategyCultureInfo());
        }

        private string FormatContractExerciseValue()
        {
            return GetStrategyCurrencyString(ContractExerciseValue);
        }

        private string FormatPositionExerciseValue()
        {
            return GetStrategyCurrencyString(PositionExerciseValue);
        }

        private string FormatAverageAmountAssetCurrency()
        {
            // These four asset-currency formatters pass CurrencySymbol explicitly instead of
            // relying on the strategy currency.
            return OptionFutureBlackScholesCall.CurrencyFormattedString(AverageAmount_AssetCurrency, CurrencySymbol);
        }

        private string FormatContractTimeValueAssetCurrency()
        {
            return OptionFutureBlackScholesCall.CurrencyFormattedString(ContractTimeValue_AssetCurrency, CurrencySymbol);
        }

        private string FormatContractExerciseValueAssetCurrency()
        {
            return OptionFutureBlackScholesCall.CurrencyFormattedString(ContractExerciseValue_AssetCurrency, CurrencySymbol);
        }
        
        private string FormatPositionExerciseValueAssetCurrency()
        {
            return OptionFutureBlackScholesCall.CurrencyFormattedString(PositionExerciseValue_AssetCurrency, CurrencySymbol);
        }

        /// <summary>
        /// Each Get method returns the raw value behind the matching Format method as object,
        /// leaving any formatting to the caller.
        /// </summary>
        private object GetAverageAmount() 

        {
            return AverageAmount;
        }

        private object GetBreakEvenPercent2()
        {
            return BreakEvenPercent;
        }

        private object GetBreakEvenPoint2()
        {
            return BreakEvenPoint;
        }

        private object GetContractTimeValue2()
        {
            return ContractTimeValue;
        }

        private object GetExpiryDays2()
        {
            // The same day count as FormatExpiryDays, but not rounded, so a fraction such as 2.5
            // is kept.
            return GetExpiryDays(GetEffectiveExpiry());
        }

        private object GetElasticity2()
        {
            return Elasticity;
        }

        private object GetFutureOption()
        {
            return FutureOption;
        }

        private object GetMoneyness2()
        {
            return Moneyness;
        }

        private object GetUnderlyingSettlementPrice()
        {
            return UnderlyingSettlementPrice;
        }

        private object GetStrike()
        {
            return Strike;
        }

        private object GetStrikeUnderlying()
        {
            return StrikeUnderlying;
        }

        private object GetTheoreticalQuote()
        {
            // With no quote this returns 0.0, while FormatTheoreticalQuote returns an empty string
            // for the same case.
            return (theoreticalQuote != null) ? theoreticalQuote.Price : default(double);
        }

        private object GetThresholdActive()
        {
            return ThresholdActive;
        }

        private object GetThresholdOff()
        {
            return ThresholdOFF;
        }

        private object GetThresholdOn()
        {
            return ThresholdON;
        }

        private object GetTimeValue()
        {
            return TimeValue;
        }

        private object GetSeries()
        {
            return Series;
        }

        private object GetUnderlyingName()
        {
            return (m_underlying != null) ? m_underlying.Name : string.Empty;
        }

        private object GetUnderlyingPrice()
        {
            // Reads UnderlyingPrice on this option, whereas FormatLastPrice asks the underlying's
            // Last formatter.
            return UnderlyingPrice;
        }

        private object GetVolatility2()
        {
            return Volatility;
        }

        private object GetYearlyPrice()
        {
            return YearlyPrice;
        }

        private object GetTimeValueStrikeRatio2()
        {
            return TimeValueStrikeRatio;
        }

        private object GetAnnualTimeValueStrikeRatio()
        {
            return AnnualTimeValueStrikeRatio;
        }

        private object GetContractExerciseValue2()
        {
            return ContractExerciseValue;
        }

        private object GetPositionExerciseValue()
        {
            return PositionExerciseValue;
        }

        private object GetHedgingEnabled()
        {
            return HedgingEnabled;
        }

        private object GetAverageAmountAssetCurrency()
        {
            return AverageAmount_AssetCurrency;
        }

        private object GetContractTimeValueAssetCurrency()
        {
            return ContractTimeValue_AssetCurrency;
        }

        private object GetContractExerciseValueAssetCurrency()
        {
            return ContractExerciseValue_AssetCurrency;
        }

        private object GetPositionExerciseValueAssetCurrency()
        {
            return PositionExerciseValue_AssetCurrency;
        }

        private object GetKnockInKnockOutStatus()

        {
            return KnockInKnockOutStatus;
        }

        private object GetIntrinsicValue()
        {
            return IntrinsicValue;
        }

        private string FormatIntrinsicValue()
        {
            // Uses the invariant culture and the GetDecimalDigits precision, like FormatTimeValue
            // and FormatYearlyPrice.
            return IntrinsicValue.ToString("n" + GetDecimalDigits(double.NaN).ToString(), CultureInfo.InvariantCulture);
        }

        private string FormatKnockInKnockOutStatus()
        {
            // Plain ToString with no culture, so the output is whatever the status type's ToString
            // returns.
            return KnockInKnockOutStatus.ToString();
        }

        private string FormatHedgingEnabled()
        {
            return (HedgingEnabled) ? FXOptionPutWindowBarrierUpIn.LookupString(3, 9, 1070608580) : UnderlyingForward.DecodeString(1195227030, 7, 10L);
        }

        private object GetOpenInterest()
        {
            return OpenInterest;
        }

        private string FormatOpenInterest()
        {
            // The format string comes from a cached lookup, applied under the strategy culture.
            return OpenInterest.ToString(OptionVolatilitySnapshot.GetCachedString(1, 2, 10, 1108838149), StrategyCultureInfo());
        }
    }
}
