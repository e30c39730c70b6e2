using System;
using System.Globalization;

namespace galdaLio.Options
{
    public partial class Option
    {
        // The threshold and ratio values the property maps and the hedging rules read (written from those callers).
        protected double m_OpenInterest;

        // Set by the chain/hedging/strategy-leg panels (047, 050, 060) when the user adds the option by hand; a
        // manually added option stays in the strategy with no trades. IsRemoved: the pending-trade scan skips it.
        public bool ManuallyAdded { get; set; }
        public bool IsRemoved { get; set; }

        public virtual bool ThresholdActive => lastThresholdValue;
        // The hedging thresholds the put's CalculateThreshold reads (the SQL export writes them as doubles and 050's
        // hedging grids set them; not the NumTimesThreshold counters).
        public virtual double ThresholdON { get => thresholdON; set => thresholdON = value; }
        public virtual double ThresholdOFF { get => thresholdOFF; set => thresholdOFF = value; }
        public virtual double BreakEvenPoint => m_calculator != null ? m_calculator.BreakEvenPoint : double.NaN;
        public virtual double TimeValueStrikeRatio => GetTimeValueStrikeRatio(TimeValue);

        // The tables the SQL export (Option.DatabaseSaving.cs) writes the option and its commission costs to.
        internal const string TABLE_NAME = "Options";
        private static class BrokerCommissionCosts { internal const string TABLE_NAME = "BrokerCommissionCosts"; }

        // A property's current value from the property map (null when the map has no entry for it).
        protected object GetPropertyFromMap(Properties property) => m_propertiesMap.TryGetValue(property, out Func<object> get) ? get() : null;

        // Display formats the FX option pieces name (written from those callers).
        protected const string TimeFormat = "yyyy-MM-dd HH:mm";
        protected const string WHATIF_PLAN_SNAPSHOT_DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
        protected string FormatPrice => "F" + PriceDecimalDigits;
        protected string FormattingString => FormatPrice;
        protected static readonly NumberFormatInfo numberFormatInfo = CultureInfo.InvariantCulture.NumberFormat;

        // The values Calculate stores (Option.Calculation) under the names the property maps read.
        protected DateTime m_calculationDate;
        protected double m_contractExerciseValue, m_contractExerciseValueAmount, m_averageContractAmount;
        public virtual double BreakEvenPercent => cachedDelta;
        public virtual double Elasticity => bawState.Elasticity;
        public virtual OptionMoneyness Moneyness => bawState.Moneyness;
        public virtual double AnnualTimeValueStrikeRatio => cachedTheta;
        public override double ContractExerciseValue_AssetCurrency => m_contractExerciseValue;
        public override double PositionExerciseValue_AssetCurrency => m_contractExerciseValueAmount;

        // The share of the delta that hedging covers: the security's hedging weight in percent.
        protected double GetHedgeFactor() => m_hedgingWeightPercent / 100.0;

        private CultureInfo StrategyCultureInfo() => m_strategy?.MonetaryExchangeInfo?.CurrencyCulture ?? CultureInfo.CurrentCulture;
    }
}
