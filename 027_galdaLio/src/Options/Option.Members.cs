using System.Globalization;

namespace galdaLio.Options
{
    public partial class Option
    {
        // The threshold and ratio values the property maps and the hedging rules read (written from those callers).
        protected double m_OpenInterest;

        public virtual bool ThresholdActive => lastThresholdValue;
        public virtual int ThresholdON => NumTimesThresholdON;
        public virtual int ThresholdOFF => NumTimesThresholdOFF;
        public virtual double BreakEvenPoint => m_calculator != null ? m_calculator.BreakEvenPoint : double.NaN;
        public virtual double TimeValueStrikeRatio => GetTimeValueStrikeRatio(TimeValue);

        // The share of the delta that hedging covers: the security's hedging weight in percent.
        protected double GetHedgeFactor() => m_hedgingWeightPercent / 100.0;

        private CultureInfo StrategyCultureInfo() => m_strategy?.MonetaryExchangeInfo?.CurrencyCulture ?? CultureInfo.CurrentCulture;
    }
}
