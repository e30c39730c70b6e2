/*
 * Adapts an option security to a calculator-backed model. The FX convention and simulated-greeks
 * properties read and write through the Calculator's dynamic properties, and fall back to fixed
 * defaults when no calculator value is available. Commitment and daily time value are derived from
 * asset-currency figures and converted into the strategy currency. InitDynamicProperties replaces
 * the base class's entries in the two lookup maps with option-specific text and object getters.
 * INT_OnDeserializing resets transient counters, history and caches so that a deserialized
 * instance starts from a known state.
 */
using System;
using DataFeed;
using elbeRen;
using elbeRen;
using Newtonsoft.Json;
using System.Collections.Generic;
using galdaLio;

namespace galdaLio
{
    public partial class Option : Security
    {
        /// <summary>
        /// The getter gives PERCENT when Calculator is null or when the dynamic-property lookup
        /// yields null, because ?. and ?? both turn into the default. The setter does nothing when
        /// Calculator is null, so a value assigned before a calculator is attached is dropped, not
        /// kept.
        /// </summary>
        public override FXPremiumConvention OptionPremiumConvention
        {
            get => Calculator?.CheckAndGetDynamicPropertyFXPremiumConventionValue(OptionCalcProperties.OptionPremiumConvention)
                   ?? FXPremiumConvention.PERCENT;

            set => Calculator?.SetDynamicPropertyValue(OptionCalcProperties.OptionPremiumConvention, value);
        }

        /// <summary>
        /// Same pattern as the premium convention: a null Calculator or a null lookup result gives
        /// STANDARD, and writes go only to the calculator's dynamic property.
        /// </summary>
        public override FXDeltaConvention OptionDeltaConvention
        {
            get => Calculator?.CheckAndGetDynamicPropertyFXDeltaConventionValue(OptionCalcProperties.OptionDeltaConvention)
                   ?? FXDeltaConvention.STANDARD;

            set => Calculator?.SetDynamicPropertyValue(OptionCalcProperties.OptionDeltaConvention, value);
        }

        /// <summary>
        /// With no Calculator, or no stored value, this reads as CURRENCY_1, and assignments are
        /// discarded in the same way as the other convention properties.
        /// </summary>
        public override FXPaymentForeignDomesticEnum OptionPaymentForeignDomestic
        {
            get => Calculator?.CheckAndGetDynamicPropertyValue_FXPaymentForeignDomesticEnumValue(OptionCalcProperties.OptionPaymentForeignDomestic)
                   ?? FXPaymentForeignDomesticEnum.CURRENCY_1;

            set => Calculator?.SetDynamicPropertyValue(OptionCalcProperties.OptionPaymentForeignDomestic, value);
        }

        /// <summary>
        /// Unlike the convention properties, this uses the literal key "SimulatedGreeks" instead of
        /// an OptionCalcProperties member, so readers and writers elsewhere must spell it
        /// identically. The default is false.
        /// </summary>
        public virtual Boolean UseSimulatedGreeks
        {
            get => Calculator?.CheckAndGetDynamicPropertyBooleanValue("SimulatedGreeks") ?? false;
            set => Calculator?.SetDynamicPropertyValue("SimulatedGreeks", value);
        }

        /// <summary>
        /// Every path ends in ConvertToStrategyCurrency, so the result is always in strategy
        /// currency. The only difference between the paths is whether the underlying price is
        /// multiplied in first.
        /// </summary>
        public override double Commitment
        {
            get
            {
                // Only currency-cross underlyings can take the notional-scaling branch; any other
                // underlying type goes straight to the plain conversion below.
                if (m_underlying is UnderlyingCurrencyCross)
                {
                    // When the notional changes with price, the asset-currency commitment is
                    // scaled by the underlying price before conversion. For example, 100000 at a
                    // price of 1.10 becomes 110000, which is then converted.
                    if (NotionalMode == NotionalMode.CHANGING_THE_NOTIONAL)
                        return ConvertToStrategyCurrency(Commitment_AssetCurrency * UnderlyingPrice);
                    else
                        return ConvertToStrategyCurrency(Commitment_AssetCurrency);
                }
                else
                {
                    // Non-cross underlyings ignore NotionalMode entirely.
                    return ConvertToStrategyCurrency(Commitment_AssetCurrency);
                }
            }
        }

        /// <summary>
        /// Returns the IV member as is, with no currency conversion, unlike Commitment and
        /// ContractDailyTimeValue.
        /// </summary>
        public override double IntrinsicValue
        {
            get
            {
                return IV;
            }
        }

        /// <summary>
        /// Returns the stored m_openInterest field directly, with no calculation or conversion.
        /// </summary>
        public override double OpenInterest
        {
            get
            {
                return m_openInterest;
            }
        }

        /// <summary>
        /// Divides the asset-currency contract time value by the remaining years, then converts to
        /// strategy currency. For example, 500 with 0.5 years left gives 1000 before conversion.
        /// </summary>
        public override double ContractDailyTimeValue
        {
            get
            {
                // Calculator is dereferenced here without the null-conditional operator used by
                // the properties above.
                double yearToMaturity = Calculator.CheckAndGetDynamicPropertyDoubleValue(OptionCalcProperties.YearToMaturity);
                // Below one day's worth of a year (about 0.00274), the property returns 0.0 rather
                // than dividing. This also covers zero and negative values, so a zero remaining
                // time never reaches the division.
                if (yearToMaturity < 1.0 / 365)
                    return 0.0;
                else
                    return ConvertToStrategyCurrency(ContractTimeValue_AssetCurrency / yearToMaturity);
            }
        }

        /// <summary>
        /// Fills the two lookup maps once per instance; both maps must carry the same key set, so a
        /// new option property has to be added to both halves.
        /// </summary>
        protected override void InitDynamicProperties()
        {
            // Creates the formatted map lazily, so the method can run before any constructor has
            // allocated it.
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Properties, Func<String>>();
            // A non-empty formatted map means initialization already ran; returning here keeps the
            // base call and the Add calls below from running twice. Add would throw on keys that
            // are already present.
            if (m_formattedPropertiesMap.Count > 0)
                return;

            // The base class fills in its own entries first, and the removals that follow must
            // come after this call so that the option entries are the ones left in the map.
            base.InitDynamicProperties();

            // Each key is removed before it is added because Dictionary.Add throws
            // ArgumentException on a duplicate key, and the base call may already have registered
            // some of these keys. Remove on an absent key just returns false.
            m_formattedPropertiesMap.Remove(Properties.AverageAmount);
            m_formattedPropertiesMap.Remove(Properties.BreakEvenPercent);
            m_formattedPropertiesMap.Remove(Properties.BreakEvenPoint);
            m_formattedPropertiesMap.Remove(Properties.ContractTimeValue);
            m_formattedPropertiesMap.Remove(Properties.DaysToExpiry);
            m_formattedPropertiesMap.Remove(Properties.Elasticity);
            m_formattedPropertiesMap.Remove(Properties.FutureOption);
            m_formattedPropertiesMap.Remove(Properties.Moneyness);
            m_formattedPropertiesMap.Remove(Properties.RiskFreeRate);
            m_formattedPropertiesMap.Remove(Properties.ForeignRiskFreeRate);
            m_formattedPropertiesMap.Remove(Properties.UnderlyingSettlementPrice);
            m_formattedPropertiesMap.Remove(Properties.Strike);
            m_formattedPropertiesMap.Remove(Properties.StrikeUnderlying);
            m_formattedPropertiesMap.Remove(Properties.TheoreticalVolatility);
            m_formattedPropertiesMap.Remove(Properties.ThresholdActive);
            m_formattedPropertiesMap.Remove(Properties.ThresholdOFF);
            m_formattedPropertiesMap.Remove(Properties.ThresholdON);
            m_formattedPropertiesMap.Remove(Properties.TimeValue);
            m_formattedPropertiesMap.Remove(Properties.Type);
            m_formattedPropertiesMap.Remove(Properties.Underlying);
            m_formattedPropertiesMap.Remove(Properties.UnderlyingPrice);
            m_formattedPropertiesMap.Remove(Properties.Volatility);
            m_formattedPropertiesMap.Remove(Properties.YearlyPrice);
            m_formattedPropertiesMap.Remove(Properties.TimeValueStrikeRatio);
            m_formattedPropertiesMap.Remove(Properties.AnnualTimeValueStrikeRatio);
            m_formattedPropertiesMap.Remove(Properties.ContractExerciseValue);
            m_formattedPropertiesMap.Remove(Properties.NotionalExposure);
            m_formattedPropertiesMap.Remove(Properties.HedgingEnabled);
            m_formattedPropertiesMap.Remove(Properties.AverageAmount_AssetCurrency);
            m_formattedPropertiesMap.Remove(Properties.ContractTimeValue_AssetCurrency);
            m_formattedPropertiesMap.Remove(Properties.ContractExerciseValue_AssetCurrency);
            m_formattedPropertiesMap.Remove(Properties.PositionExerciseValue_AssetCurrency);
            m_formattedPropertiesMap.Remove(Properties.KIKOStatus);
            m_formattedPropertiesMap.Remove(Properties.IntrinsicValue);
            m_formattedPropertiesMap.Remove(Properties.OpenInterest);

            // The lambdas defer work: each text method runs only when that property's entry is
            // read, not when the map is built.
            m_formattedPropertiesMap.Add(Properties.AverageAmount, () => AverageAmountText());
            m_formattedPropertiesMap.Add(Properties.BreakEvenPercent, () => BreakEvenPercentText());
            m_formattedPropertiesMap.Add(Properties.BreakEvenPoint, () => BreakEvenPointText());
            m_formattedPropertiesMap.Add(Properties.ContractTimeValue, () => ContractTimeValueText());
            m_formattedPropertiesMap.Add(Properties.DaysToExpiry, () => ExpiryDaysText());
            m_formattedPropertiesMap.Add(Properties.Elasticity, () => ElasticityText());
            m_formattedPropertiesMap.Add(Properties.FutureOption, () => FutureOptionLabel());
            m_formattedPropertiesMap.Add(Properties.Moneyness, () => MoneynessText());
            m_formattedPropertiesMap.Add(Properties.RiskFreeRate, () => RiskFreeRateText());
            m_formattedPropertiesMap.Add(Properties.ForeignRiskFreeRate, () => ForeignRiskFreeRateText());
            m_formattedPropertiesMap.Add(Properties.UnderlyingSettlementPrice, () => UnderlyingSettlementPriceText());
            m_formattedPropertiesMap.Add(Properties.Strike, () => StrikeText());
            m_formattedPropertiesMap.Add(Properties.StrikeUnderlying, () => StrikeUnderlyingText());
            m_formattedPropertiesMap.Add(Properties.TheoreticalVolatility, () => TheoreticalQuoteText());
            m_formattedPropertiesMap.Add(Properties.ThresholdActive, () => ThresholdActiveText());
            m_formattedPropertiesMap.Add(Properties.ThresholdOFF, () => ThresholdOffText());
            m_formattedPropertiesMap.Add(Properties.ThresholdON, () => ThresholdOnText());
            m_formattedPropertiesMap.Add(Properties.TimeValue, () => TimeValueText());
            // Several keys map to methods with different names, for example Type to SeriesText,
            // TheoreticalVolatility to TheoreticalQuoteText and NotionalExposure to
            // PositionExerciseValueText. Keep these pairings in step with the object map below.
            m_formattedPropertiesMap.Add(Properties.Type, () => SeriesText());
            m_formattedPropertiesMap.Add(Properties.Underlying, () => UnderlyingNameText());
            m_formattedPropertiesMap.Add(Properties.UnderlyingPrice, () => UnderlyingLastText());
            m_formattedPropertiesMap.Add(Properties.Volatility, () => VolatilityText());
            m_formattedPropertiesMap.Add(Properties.YearlyPrice, () => YearlyPriceText());
            m_formattedPropertiesMap.Add(Properties.TimeValueStrikeRatio, () => TimeValueStrikeRatioText());
            m_formattedPropertiesMap.Add(Properties.AnnualTimeValueStrikeRatio, () => AnnualTimeValueStrikeRatioText());
            m_formattedPropertiesMap.Add(Properties.ContractExerciseValue, () => ContractExerciseValueText());
            m_formattedPropertiesMap.Add(Properties.NotionalExposure, () => PositionExerciseValueText());
            m_formattedPropertiesMap.Add(Properties.HedgingEnabled, () => HedgingEnabledText());
            m_formattedPropertiesMap.Add(Properties.AverageAmount_AssetCurrency, () => AverageAmountAssetText());
            m_formattedPropertiesMap.Add(Properties.ContractTimeValue_AssetCurrency, () => ContractTimeValueAssetText());
            m_formattedPropertiesMap.Add(Properties.ContractExerciseValue_AssetCurrency, () => ContractExerciseValueAssetText());
            m_formattedPropertiesMap.Add(Properties.PositionExerciseValue_AssetCurrency, () => PositionExerciseValueAssetText());
            m_formattedPropertiesMap.Add(Properties.KIKOStatus, () => KnockInKnockOutStatusText());
            m_formattedPropertiesMap.Add(Properties.IntrinsicValue, () => IntrinsicValueText());
            m_formattedPropertiesMap.Add(Properties.OpenInterest, () => OpenInterestText());

            // This map is not checked for a non-zero count; it is reached only when the formatted
            // map was empty, so the early return above also guards it.
            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Properties, Func<Object>>();

            // These are the same keys as in the formatted map, removed for the same duplicate-key
            // reason before each Add.
            m_propertiesMap.Remove(Properties.AverageAmount);
            m_propertiesMap.Remove(Properties.BreakEvenPercent);
            m_propertiesMap.Remove(Properties.BreakEvenPoint);
            m_propertiesMap.Remove(Properties.ContractTimeValue);
            m_propertiesMap.Remove(Properties.DaysToExpiry);
            m_propertiesMap.Remove(Properties.Elasticity);
            m_propertiesMap.Remove(Properties.FutureOption);
            m_propertiesMap.Remove(Properties.Moneyness);
            m_propertiesMap.Remove(Properties.RiskFreeRate);
            m_propertiesMap.Remove(Properties.ForeignRiskFreeRate);
            m_propertiesMap.Remove(Properties.UnderlyingSettlementPrice);
            m_propertiesMap.Remove(Properties.Strike);
            m_propertiesMap.Remove(Properties.StrikeUnderlying);
            m_propertiesMap.Remove(Properties.TheoreticalVolatility);
            m_propertiesMap.Remove(Properties.ThresholdActive);
            m_propertiesMap.Remove(Properties.ThresholdOFF);
            m_propertiesMap.Remove(Properties.ThresholdON);
            m_propertiesMap.Remove(Properties.TimeValue);
            m_propertiesMap.Remove(Properties.Type);
            m_propertiesMap.Remove(Properties.Underlying);
            m_propertiesMap.Remove(Properties.UnderlyingPrice);
            m_propertiesMap.Remove(Properties.Volatility);
            m_propertiesMap.Remove(Properties.YearlyPrice);
            m_propertiesMap.Remove(Properties.TimeValueStrikeRatio);
            m_propertiesMap.Remove(Properties.AnnualTimeValueStrikeRatio);
            m_propertiesMap.Remove(Properties.ContractExerciseValue);
            m_propertiesMap.Remove(Properties.NotionalExposure);
            m_propertiesMap.Remove(Properties.HedgingEnabled);
            m_propertiesMap.Remove(Properties.AverageAmount_AssetCurrency);
            m_propertiesMap.Remove(Properties.ContractTimeValue_AssetCurrency);
            m_propertiesMap.Remove(Properties.ContractExerciseValue_AssetCurrency);
            m_propertiesMap.Remove(Properties.PositionExerciseValue_AssetCurrency);
            m_propertiesMap.Remove(Properties.KIKOStatus);
            m_propertiesMap.Remove(Properties.IntrinsicValue);
            m_propertiesMap.Remove(Properties.OpenInterest);

            // These are object-valued counterparts of the text getters, and are also evaluated
            // only on read.
            m_propertiesMap.Add(Properties.AverageAmount, () => AverageAmountAsObject());
            m_propertiesMap.Add(Properties.BreakEvenPercent, () => BreakEvenPercentAsObject());
            m_propertiesMap.Add(Properties.BreakEvenPoint, () => BreakEvenPointAsObject());
            m_propertiesMap.Add(Properties.ContractTimeValue, () => ContractTimeValueAsObject());
            m_propertiesMap.Add(Properties.DaysToExpiry, () => ExpiryDaysAsObject());
            m_propertiesMap.Add(Properties.Elasticity, () => ElasticityAsObject());
            m_propertiesMap.Add(Properties.FutureOption, () => FutureOptionAsObject());
            m_propertiesMap.Add(Properties.Moneyness, () => MoneynessAsObject());
            m_propertiesMap.Add(Properties.RiskFreeRate, () => RiskFreeRateAsObject());
            m_propertiesMap.Add(Properties.ForeignRiskFreeRate, () => ForeignRiskFreeRateAsObject());
            m_propertiesMap.Add(Properties.UnderlyingSettlementPrice, () => UnderlyingSettlementPriceAsObject());
            m_propertiesMap.Add(Properties.Strike, () => StrikeAsObject());
            m_propertiesMap.Add(Properties.StrikeUnderlying, () => StrikeUnderlyingAsObject());
            m_propertiesMap.Add(Properties.TheoreticalVolatility, () => TheoreticalQuoteAsObject());
            m_propertiesMap.Add(Properties.ThresholdActive, () => ThresholdActiveAsObject());
            m_propertiesMap.Add(Properties.ThresholdOFF, () => ThresholdOffAsObject());
            m_propertiesMap.Add(Properties.ThresholdON, () => ThresholdOnAsObject());
            m_propertiesMap.Add(Properties.TimeValue, () => TimeValueAsObject());
            m_propertiesMap.Add(Properties.Type, () => SeriesAsObject());
            m_propertiesMap.Add(Properties.Underlying, () => UnderlyingNameAsObject());
            // The text map uses UnderlyingLastText for this key, while the object map uses
            // UnderlyingPriceAsObject, so the two views of UnderlyingPrice come from different
            // methods.
            m_propertiesMap.Add(Properties.UnderlyingPrice, () => UnderlyingPriceAsObject());
            m_propertiesMap.Add(Properties.Volatility, () => VolatilityAsObject());
            m_propertiesMap.Add(Properties.YearlyPrice, () => YearlyPriceAsObject());
            m_propertiesMap.Add(Properties.TimeValueStrikeRatio, () => TimeValueStrikeRatioAsObject());
            m_propertiesMap.Add(Properties.AnnualTimeValueStrikeRatio, () => AnnualTimeValueStrikeRatioAsObject());
            m_propertiesMap.Add(Properties.ContractExerciseValue, () => ContractExerciseValueAsObject());
            m_propertiesMap.Add(Properties.NotionalExposure, () => PositionExerciseValueAsObject());
            m_propertiesMap.Add(Properties.HedgingEnabled, () => HedgingEnabledAsObject());
            m_propertiesMap.Add(Properties.AverageAmount_AssetCurrency, () => AverageAmountAssetAsObject());
            m_propertiesMap.Add(Properties.ContractTimeValue_AssetCurrency, () => ContractTimeValueAssetAsObject());
            m_propertiesMap.Add(Properties.ContractExerciseValue_AssetCurrency, () => ContractExerciseValueAssetAsObject());
            m_propertiesMap.Add(Properties.PositionExerciseValue_AssetCurrency, () => PositionExerciseValueAssetAsObject());
            m_propertiesMap.Add(Properties.KIKOStatus, () => KnockInKnockOutStatusAsObject());
            m_propertiesMap.Add(Properties.IntrinsicValue, () => IntrinsicValueAsObject());
            m_propertiesMap.Add(Properties.OpenInterest, () => OpenInterestAsObject());
        }

        // Deserializzazione
        protected override void INT_OnDeserializing()
        {
            // The base reset runs first, and the option-specific fields are cleared afterwards, so
            // nothing the base does can leave them with stale values.
            base.INT_OnDeserializing();

            // Both threshold counters and the accumulated time value restart at zero, so counts do
            // not carry over from the instance's serialized state.
            m_numTimesThresholdOn = 0;
            m_numTimesThresholdOff = 0;
            accumulatedTimeValue = 0.0;

            // A fresh, empty implied-volatility history replaces whatever was there, so history is
            // rebuilt after loading instead of being restored.
            m_impliedVolatilityHistory = new MultiTimeframeHistory<double>();
            // NaN marks the hedge price buffer as unset; any comparison with NaN is false, so code
            // reading it has to test with double.IsNaN.
            hedgeState.PriceBuffer = Double.NaN;

            // Clears the stale-bid flag, and marks the cache as invalid so that cached values are
            // not treated as current after loading.
            BidStale = false;
            isCacheValid = false;
            m_exoticPayout = 0.0;
            // The exotic payout restarts at 0.0, and the fixed volatility returns to NaN, the same
            // unset marker used for the price buffer.
            m_fixedVolatility = Double.NaN;
        }
    }
}
