/*
 * Declares the shared state of an option security: its pricing calculator and underlying, exercise
 * thresholds, a theoretical quote, exotic-barrier status, and a set of cached Greeks. Fields carry
 * serialization markers: OptionalField versions let older streams that lack a field still load,
 * while NonSerialized fields are reset to defaults after a load. InitDynamicProperties runs the
 * base setup first, then removes the option-specific keys from both lookup maps, then adds
 * option-specific formatter and getter delegates under the same keys. That order matters because
 * the final Add calls would throw if a key were still present.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

using DevComponents.DotNetBar;

using calneVo;
using galdaLio;
using galdaLio.Underlyings;
using beeTheoreticals;
using elbeRen;
using galdaLio.Analysis;
using galdaLio.Misc;
using beeUI.Resources;
using galdaLio;


namespace galdaLio.Options
{
    public partial class Option : Security
    {        
        /// <summary>
        /// A compile-time constant of one billionth; any assembly that reads it embeds the value
        /// when that assembly is compiled, so changing it needs those assemblies rebuilt.
        /// </summary>
        protected const double VOLATILITY_PRICE_EPSILON = 1e-9;
        /// <summary>
        /// Volatile, so a thread reading the reference sees the latest one assigned; the lock
        /// object beside it is readonly, so every thread that locks on it locks the same instance.
        /// </summary>
        protected volatile OptionCalc m_calculator;
        protected readonly object m_calculatorLock = new object();
        /// <summary>
        /// Also volatile, so a reference assigned on one thread is seen by other threads without a
        /// lock.
        /// </summary>
        protected volatile Underlying m_underlying;
        protected double settlement;
        protected double thresholdON;
        protected double thresholdOFF;
        protected bool lastThresholdValue;
        protected TheoreticalQuotation theoreticalQuote = new TheoreticalQuotation();
        /// <summary>
        /// Streams written before version 2 have no value for this counter, so after loading one it
        /// stays 0.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        protected int m_numTimesThresholdOn;
        [OptionalField(VersionAdded = 2)]
        protected int m_numTimesThresholdOff;        
        /// <summary>
        /// Formatter deserialization does not run field initializers, so when an older stream lacks
        /// this field it is left null rather than holding a new history.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        protected MultiTimeframeHistory<double> m_impliedVolatilityHistory = new MultiTimeframeHistory<double>();
        /// <summary>
        /// NaN is the initial value here only when the object is constructed; loading a stream
        /// older than version 4 leaves it 0, not NaN.
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        protected double m_exoticPayout = Double.NaN;
        /// <summary>
        /// The status and both barrier types come from version 5; older streams leave all three at
        /// their enum default.
        /// </summary>
        [OptionalField(VersionAdded = 5)]
        protected KIKOStatus m_kikoStatus;
        [OptionalField(VersionAdded = 5)]
        protected BarrierKnockInOutEnum m_lowerBarrierType;
        [OptionalField(VersionAdded = 5)]
        protected BarrierKnockInOutEnum m_upperBarrierType;
        /// <summary>
        /// As with the exotic payout, NaN comes only from construction; loading a pre-version-7
        /// stream leaves 0.
        /// </summary>
        [OptionalField(VersionAdded = 7)]
        protected double m_fixedVolatility = Double.NaN;
        /// <summary>
        /// NonSerialized, so this flag is false again after any load, whatever it was when saved.
        /// </summary>
        [NonSerialized]
        protected volatile bool m_zeroed;
        /// <summary>
        /// The three price callbacks are not serialized, so saving does not write their target
        /// objects and a loaded option starts with none attached.
        /// </summary>
        [NonSerialized]
        protected Action<double> OnSettingTheoreticalBidPrice;
        [NonSerialized]
        protected Action<double> OnSettingTheoreticalAskPrice;
        [NonSerialized]
        protected Action<double> OnSettingTheoreticalLastPrice;

        /// <summary>
        /// Readonly with an initializer, but as a NonSerialized field it is null after formatter
        /// deserialization, because the initializer does not run then.
        /// </summary>
        [NonSerialized]
        private readonly ThreadSafeLong pendingCounter = new ThreadSafeLong();
        [NonSerialized]
        private bool earlyExerciseFlagged;
        [NonSerialized]
        private double fixedWhatIfVolatility;
        /// <summary>
        /// The cached price and Greeks below are NonSerialized and all read 0 after a load.
        /// </summary>
        [NonSerialized]
        private double cachedPrice;
        [NonSerialized]
        private double cachedDeltaValue;
        [NonSerialized]
        private double cachedDelta;
        [NonSerialized]
        private double cachedGamma;
        [NonSerialized]
        private double cachedVega;
        [NonSerialized]
        private double cachedTheta;
        [NonSerialized]
        private double cachedRho;
        /// <summary>
        /// Unlike the cache values, this flag has no NonSerialized mark, so a formatter writes it;
        /// after a load it can be true while the cached Greeks are 0.
        /// </summary>
        private bool isGreeksValid;
        private bool hedgingEnabled;
        [NonSerialized]
        private double cachedDelta2;
        /// <summary>
        /// Nullable and also serialized; it starts as null on construction.
        /// </summary>
        private double? impliedVolatilityOverride = null;
        private bool isDisposed = false;
        /// <summary>
        /// Serialized with the option, so the type of this field must itself be serializable by the
        /// formatter in use.
        /// </summary>
        private OptionBAWCall.CalcState bawState;
        
        protected override void InitDynamicProperties()
        {
            // Each map is created only when absent, so the Remove and Add calls below never act on
            // a null dictionary.
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();
            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();
            // The guard makes a repeat call a no-op; it checks only the formatted map, so if that
            // map is empty but the other is not, the full setup runs again.
            if (m_formattedPropertiesMap.Count > 0)
                return;
            // The base entries go in first, so the option entries below replace them instead of
            // being overwritten by them.
            base.InitDynamicProperties();
            // Remove returns false when a key is missing and does not throw, so listing a key the
            // base class never added is harmless.
            m_formattedPropertiesMap.Remove(Security.Properties.AverageAmount);
            m_formattedPropertiesMap.Remove(Security.Properties.BreakEvenPercent);
            m_formattedPropertiesMap.Remove(Security.Properties.BreakEvenPoint);
            m_formattedPropertiesMap.Remove(Security.Properties.ContractTimeValue);
            m_formattedPropertiesMap.Remove(Security.Properties.DaysToExpiry);
            m_formattedPropertiesMap.Remove(Security.Properties.Elasticity);
            m_formattedPropertiesMap.Remove(Security.Properties.FutureOption);
            m_formattedPropertiesMap.Remove(Security.Properties.Moneyness);
            m_formattedPropertiesMap.Remove(Security.Properties.UnderlyingSettlementPrice);
            m_formattedPropertiesMap.Remove(Security.Properties.Strike);
            m_formattedPropertiesMap.Remove(Security.Properties.StrikeUnderlying);
            m_formattedPropertiesMap.Remove(Security.Properties.TheoreticalVolatility);
            m_formattedPropertiesMap.Remove(Security.Properties.ThresholdActive);
            m_formattedPropertiesMap.Remove(Security.Properties.ThresholdOFF);
            m_formattedPropertiesMap.Remove(Security.Properties.ThresholdON);
            m_formattedPropertiesMap.Remove(Security.Properties.TimeValue);
            m_formattedPropertiesMap.Remove(Security.Properties.Type);
            m_formattedPropertiesMap.Remove(Security.Properties.Underlying);
            m_formattedPropertiesMap.Remove(Security.Properties.UnderlyingPrice);
            m_formattedPropertiesMap.Remove(Security.Properties.Volatility);
            m_formattedPropertiesMap.Remove(Security.Properties.YearlyPrice);
            m_formattedPropertiesMap.Remove(Security.Properties.TimeValueStrikeRatio);
            m_formattedPropertiesMap.Remove(Security.Properties.AnnualTimeValueStrikeRatio);
            m_formattedPropertiesMap.Remove(Security.Properties.ContractExerciseValue);
            m_formattedPropertiesMap.Remove(Security.Properties.NotionalExposure);
            m_formattedPropertiesMap.Remove(Security.Properties.HedgingEnabled);
            m_formattedPropertiesMap.Remove(Security.Properties.AverageAmount_AssetCurrency);
            m_formattedPropertiesMap.Remove(Security.Properties.ContractTimeValue_AssetCurrency);
            m_formattedPropertiesMap.Remove(Security.Properties.ContractExerciseValue_AssetCurrency);
            m_formattedPropertiesMap.Remove(Security.Properties.PositionExerciseValue_AssetCurrency);
            m_formattedPropertiesMap.Remove(Security.Properties.KIKOStatus);
            m_formattedPropertiesMap.Remove(Security.Properties.IntrinsicValue);
            m_formattedPropertiesMap.Remove(Security.Properties.OpenInterest);
            // This second removal list holds the same 33 keys, in the same order as the first.
            m_propertiesMap.Remove(Security.Properties.AverageAmount);
            m_propertiesMap.Remove(Security.Properties.BreakEvenPercent);
            m_propertiesMap.Remove(Security.Properties.BreakEvenPoint);
            m_propertiesMap.Remove(Security.Properties.ContractTimeValue);
            m_propertiesMap.Remove(Security.Properties.DaysToExpiry);
            m_propertiesMap.Remove(Security.Properties.Elasticity);
            m_propertiesMap.Remove(Security.Properties.FutureOption);
            m_propertiesMap.Remove(Security.Properties.Moneyness);
            m_propertiesMap.Remove(Security.Properties.UnderlyingSettlementPrice);
            m_propertiesMap.Remove(Security.Properties.Strike);
            m_propertiesMap.Remove(Security.Properties.StrikeUnderlying);
            m_propertiesMap.Remove(Security.Properties.TheoreticalVolatility);
            m_propertiesMap.Remove(Security.Properties.ThresholdActive);
            m_propertiesMap.Remove(Security.Properties.ThresholdOFF);
            m_propertiesMap.Remove(Security.Properties.ThresholdON);
            m_propertiesMap.Remove(Security.Properties.TimeValue);
            m_propertiesMap.Remove(Security.Properties.Type);
            m_propertiesMap.Remove(Security.Properties.Underlying);
            m_propertiesMap.Remove(Security.Properties.UnderlyingPrice);
            m_propertiesMap.Remove(Security.Properties.Volatility);
            m_propertiesMap.Remove(Security.Properties.YearlyPrice);
            m_propertiesMap.Remove(Security.Properties.TimeValueStrikeRatio);
            m_propertiesMap.Remove(Security.Properties.AnnualTimeValueStrikeRatio);
            m_propertiesMap.Remove(Security.Properties.ContractExerciseValue);
            m_propertiesMap.Remove(Security.Properties.NotionalExposure);
            m_propertiesMap.Remove(Security.Properties.HedgingEnabled);
            m_propertiesMap.Remove(Security.Properties.AverageAmount_AssetCurrency);
            m_propertiesMap.Remove(Security.Properties.ContractTimeValue_AssetCurrency);
            m_propertiesMap.Remove(Security.Properties.ContractExerciseValue_AssetCurrency);
            m_propertiesMap.Remove(Security.Properties.PositionExerciseValue_AssetCurrency);
            m_propertiesMap.Remove(Security.Properties.KIKOStatus);
            m_propertiesMap.Remove(Security.Properties.IntrinsicValue);
            m_propertiesMap.Remove(Security.Properties.OpenInterest);
            // Dictionary.Add throws on a duplicate key, so every key added here must appear in the
            // removal lists above; adding a key to these lists without removing it first would
            // throw whenever the base class had already added it.
            m_formattedPropertiesMap.Add(Security.Properties.AverageAmount, FormatAverageAmount);
            m_formattedPropertiesMap.Add(Security.Properties.BreakEvenPercent, FormatBreakEvenPercent);
            m_formattedPropertiesMap.Add(Security.Properties.BreakEvenPoint, FormatBreakEvenPoint);
            m_formattedPropertiesMap.Add(Security.Properties.ContractTimeValue, FormatContractTimeValue);
            m_formattedPropertiesMap.Add(Security.Properties.DaysToExpiry, FormatExpiryDays);
            m_formattedPropertiesMap.Add(Security.Properties.Elasticity, FormatElasticity);
            m_formattedPropertiesMap.Add(Security.Properties.FutureOption, FormatFutureOptionText);
            m_formattedPropertiesMap.Add(Security.Properties.Moneyness, FormatMoneyness);
            m_formattedPropertiesMap.Add(Security.Properties.UnderlyingSettlementPrice, FormatUnderlyingSettlementPrice);
            m_formattedPropertiesMap.Add(Security.Properties.Strike, FormatStrike);
            m_formattedPropertiesMap.Add(Security.Properties.StrikeUnderlying, FormatStrikeUnderlying);
            // The TheoreticalVolatility key is served by the theoretical-quote formatter, and
            // below by the theoretical-quote getter.
            m_formattedPropertiesMap.Add(Security.Properties.TheoreticalVolatility, FormatTheoreticalQuote);
            m_formattedPropertiesMap.Add(Security.Properties.ThresholdActive, FormatThresholdStatus);
            m_formattedPropertiesMap.Add(Security.Properties.ThresholdOFF, FormatThresholdOff);
            m_formattedPropertiesMap.Add(Security.Properties.ThresholdON, FormatThresholdOn);
            m_formattedPropertiesMap.Add(Security.Properties.TimeValue, FormatTimeValue);
            m_formattedPropertiesMap.Add(Security.Properties.Type, FormatSeries);
            m_formattedPropertiesMap.Add(Security.Properties.Underlying, FormatUnderlyingName);
            // The UnderlyingPrice key uses FormatLastPrice here, while its unformatted getter
            // below is GetUnderlyingPrice.
            m_formattedPropertiesMap.Add(Security.Properties.UnderlyingPrice, FormatLastPrice);
            m_formattedPropertiesMap.Add(Security.Properties.Volatility, FormatVolatility);
            m_formattedPropertiesMap.Add(Security.Properties.YearlyPrice, FormatYearlyPrice);
            m_formattedPropertiesMap.Add(Security.Properties.TimeValueStrikeRatio, FormatTimeValueStrikeRatio);
            m_formattedPropertiesMap.Add(Security.Properties.AnnualTimeValueStrikeRatio, FormatAnnualTimeValueStrikeRatio);
            m_formattedPropertiesMap.Add(Security.Properties.ContractExerciseValue, FormatContractExerciseValue);
            // The NotionalExposure key is served by the position exercise value formatter, and
            // below by the matching getter.
            m_formattedPropertiesMap.Add(Security.Properties.NotionalExposure, FormatPositionExerciseValue);
            m_formattedPropertiesMap.Add(Security.Properties.HedgingEnabled, FormatHedgingEnabled);
            m_formattedPropertiesMap.Add(Security.Properties.AverageAmount_AssetCurrency, FormatAverageAmountAssetCurrency);
            m_formattedPropertiesMap.Add(Security.Properties.ContractTimeValue_AssetCurrency, FormatContractTimeValueAssetCurrency);
            m_formattedPropertiesMap.Add(Security.Properties.ContractExerciseValue_AssetCurrency, FormatContractExerciseValueAssetCurrency);
            m_formattedPropertiesMap.Add(Security.Properties.PositionExerciseValue_AssetCurrency, FormatPositionExerciseValueAssetCurrency);
            m_formattedPropertiesMap.Add(Security.Properties.KIKOStatus, FormatKnockInKnockOutStatus);
            m_formattedPropertiesMap.Add(Security.Properties.IntrinsicValue, FormatIntrinsicValue);
            m_formattedPropertiesMap.Add(Security.Properties.OpenInterest, FormatOpenInterest);
            // Each getter is converted from a method group to a Func of object; variance does not
            // cover value types, so a getter that returned double would not compile here and must
            // return object or a reference type.
            m_propertiesMap.Add(Security.Properties.AverageAmount, GetAverageAmount);
            // Several keys use getters with a 2 suffix, while their formatters above carry no
            // suffix; each pair must still stay under the same key.
            m_propertiesMap.Add(Security.Properties.BreakEvenPercent, GetBreakEvenPercent2);
            m_propertiesMap.Add(Security.Properties.BreakEvenPoint, GetBreakEvenPoint2);
            m_propertiesMap.Add(Security.Properties.ContractTimeValue, GetContractTimeValue2);
            m_propertiesMap.Add(Security.Properties.DaysToExpiry, GetExpiryDays2);
            m_propertiesMap.Add(Security.Properties.Elasticity, GetElasticity2);
            m_propertiesMap.Add(Security.Properties.FutureOption, GetFutureOption);
            m_propertiesMap.Add(Security.Properties.Moneyness, GetMoneyness2);
            m_propertiesMap.Add(Security.Properties.UnderlyingSettlementPrice, GetUnderlyingSettlementPrice);
            m_propertiesMap.Add(Security.Properties.Strike, GetStrike);
            m_propertiesMap.Add(Security.Properties.StrikeUnderlying, GetStrikeUnderlying);
            m_propertiesMap.Add(Security.Properties.TheoreticalVolatility, GetTheoreticalQuote);
            m_propertiesMap.Add(Security.Properties.ThresholdActive, GetThresholdActive);
            m_propertiesMap.Add(Security.Properties.ThresholdOFF, GetThresholdOff);
            m_propertiesMap.Add(Security.Properties.ThresholdON, GetThresholdOn);
            m_propertiesMap.Add(Security.Properties.TimeValue, GetTimeValue);
            m_propertiesMap.Add(Security.Properties.Type, GetSeries);
            m_propertiesMap.Add(Security.Properties.Underlying, GetUnderlyingName);
            m_propertiesMap.Add(Security.Properties.UnderlyingPrice, GetUnderlyingPrice);
            m_propertiesMap.Add(Security.Properties.Volatility, GetVolatility2);
            m_propertiesMap.Add(Security.Properties.YearlyPrice, GetYearlyPrice);
            m_propertiesMap.Add(Security.Properties.TimeValueStrikeRatio, GetTimeValueStrikeRatio2);
            m_propertiesMap.Add(Security.Properties.AnnualTimeValueStrikeRatio, GetAnnualTimeValueStrikeRatio);
            m_propertiesMap.Add(Security.Properties.ContractExerciseValue, GetContractExerciseValue2);
            // The NotionalExposure key reads GetPositionExerciseValue, which matches its formatter
            // above.
            m_propertiesMap.Add(Security.Properties.NotionalExposure, GetPositionExerciseValue);
            m_propertiesMap.Add(Security.Properties.HedgingEnabled, GetHedgingEnabled);
            m_propertiesMap.Add(Security.Properties.AverageAmount_AssetCurrency, GetAverageAmountAssetCurrency);
            m_propertiesMap.Add(Security.Properties.ContractTimeValue_AssetCurrency, GetContractTimeValueAssetCurrency);
            m_propertiesMap.Add(Security.Properties.ContractExerciseValue_AssetCurrency, GetContractExerciseValueAssetCurrency);
            m_propertiesMap.Add(Security.Properties.PositionExerciseValue_AssetCurrency, GetPositionExerciseValueAssetCurrency);
            m_propertiesMap.Add(Security.Properties.KIKOStatus, GetKnockInKnockOutStatus);
            m_propertiesMap.Add(Security.Properties.IntrinsicValue, GetIntrinsicValue);
            // This is the last of 33 adds, one for each key removed above; keep the removal and
            // add lists the same length and in step.
            m_propertiesMap.Add(Security.Properties.OpenInterest, GetOpenInterest);
        }
    }
}
