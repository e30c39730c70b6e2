/*
 * Values a binary put on an exchange rate that pays 1 at or below the strike, with an optional
 * time window. The date setters accept only dates within a year of the analysis date and trigger
 * Calculate. CalculateMethod turns the window dates into year fractions and passes them, with the
 * market inputs, to BinaryMath.CalculateGreeks. It then copies the returned price and Greeks onto
 * the instance.
 */
using System;
using System.Data.SQLite;

using DataFeed;

using OptionPricing;

namespace elbeRen.FX.Binary
{
    public class FXOptionCalcBinaryPutWindow : OptionCalc
    {
        /// <summary>
        /// LowerBarrier writes Strike, so changing the barrier also moves this payoff.
        /// </summary>
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            return BinaryMath.BinaryPayoff(Strike, underlyingPrice);
        }

        protected override Boolean CalculateMethod()
        {
            double windowStart;
            double windowEnd;
            TimeSpan dtdays;

            // A start date still at either sentinel value counts as unset and gives a start of 0
            // years.
            if (PricingKernel.DatesMatch(WindowStartDate, DateTime.MinValue, 454, 'Ɛ')
                || PricingKernel.DatesMatch(WindowStartDate, DateTime.MaxValue, 801, 'ͷ'))
                windowStart = 0;
            else
            {
                dtdays = elbeRen.FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(WindowStartDate, m_analysisDate, 805, '\u0335');
                // The day count between the start date and the analysis date is turned into years
                // on a 365-day basis, so 73 days gives 0.2.
                windowStart = OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref dtdays, 824, 855) * (1.0 / 365);
            }

            // An unset end date also becomes zero; CalculateGreeks caps the end at the time to
            // expiry.
            if (PricingKernel.DatesMatch(WindowEndDate, DateTime.MinValue, 972, 'Κ')
                || PricingKernel.DatesMatch(WindowEndDate, DateTime.MaxValue, 265, 'ş'))
                windowEnd = 0;
            else
            {
                dtdays = elbeRen.FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(WindowEndDate, m_analysisDate, 646, 'ʖ');
                windowEnd = OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref dtdays, 1015, 920) * (1.0 / 365);
            }

            // The foreign rate is multiplied by 100 here and by 0.01 inside CalculateGreeks, so
            // 0.03 reaches the pricer unchanged. LowerBarrier reads Strike, so strike and barrier
            // are always equal.
            BinaryMath.GreekResult results = BinaryMath.CalculateGreeks(
                m_underlyingPrice,
                m_strike, 
                m_LLRiskFreeRate, 
                m_LLForeignRiskFreeRate * 100, 
                m_yearsToExpiry, 
                this.Volatility,
                this.m_deltaConvention, 
                this.m_premiumConvention, 
                this.m_barrierForeignDomestic,
                LowerBarrier, 
                windowStart, 
                windowEnd);

            Price = results.Price;
            Delta = results.Delta;
            Gamma = results.Gamma;

            Vega = results.Vega;
            Theta = results.Theta;
            Rho = results.Rho;

            // Runs after the first-order results are stored, even when the inputs were rejected.
            CalculateThirdOrderGreeksFX();

            // False only when CalculateGreeks rejected the spot, strike or barrier, in which case
            // the properties hold zeros.
            return results.IsValid;
        }

        public override DateTime WindowStartDate
        {
            set
            {
                // Sentinel dates are ignored rather than clearing the window, so once a start is
                // set it cannot be made unset through this setter.
                if (PricingKernel.DatesMatch(value, DateTime.MinValue, 411, 'Ǎ'))
                    return;
                if (PricingKernel.DatesMatch(value, DateTime.MaxValue, 607, 'ȉ'))
                    return;

                TimeSpan dtdays = elbeRen.FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(value, m_analysisDate, 9, '\u0019');
                // Dates a year or more from the analysis date, in either direction, are dropped
                // silently; the negated comparison also drops a NaN year fraction.
                if (!(Math.Abs(elbeRen.FXOptionCalcBarrierEuropeanPutUpOut.ToYearFraction(ref dtdays, 662, 694)) < 1.0))
                    return;

                // Only an accepted date is stored and triggers a recalculation.
                m_windowStartDate = value;
                Calculate();
            }
            get
            {
                return m_windowStartDate;
            }
        }

        public override DateTime WindowEndDate
        {
            set
            {
                // Follows the same rules as WindowStartDate: sentinels and dates a year or more
                // away leave the stored end date unchanged.
                if (PricingKernel.DatesMatch(value, DateTime.MinValue, 94, '\u0008'))
                    return;
                if (PricingKernel.DatesMatch(value, DateTime.MaxValue, 904, 'Ϟ'))
                    return;

                TimeSpan dtdays = elbeRen.FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(value, m_analysisDate, 395, 'ƛ');
                if (!(Math.Abs(elbeRen.FXOptionCalcBarrierEuropeanPutUpOut.ToYearFraction(ref dtdays, 639, 607)) < 1.0))
                    return;

                m_windowEndDate = value;
                Calculate();
            }
            get
            {
                return m_windowEndDate;
            }
        }

        /// <summary>
        /// Aliases Strike, so one value serves as both strike and barrier.
        /// </summary>
        public override double LowerBarrier
        {
            set
            {
                Strike = value;
            }
            get
            {
                return Strike;
            }
        }

        /// <summary>
        /// There is no upper barrier: writes are discarded and reads give 0.
        /// </summary>
        public override double UpperBarrier
        {
            set { }

            get { return 0; }
        }

        public override Boolean UseSimulatedGreeks
        {
            set
            {
                m_useSimulatedGreeks = value;
            }
            get
            {
                return m_useSimulatedGreeks;
            }
        }

        public override bool IsFX => true;

        protected bool m_useSimulatedGreeks = true;

        protected DateTime m_windowStartDate;

        protected DateTime m_windowEndDate;

        /// <summary>
        /// Both window dates start at MinValue, so until a date is set CalculateMethod uses a
        /// window from 0 to 0.
        /// </summary>
        public FXOptionCalcBinaryPutWindow()
            : base()
        {
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.PUT;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
            m_exotic = true;
            m_barrierActive = BarrierActiveEnum.CONTINUOS;
            m_barrierKIO = BarrierKnockInOutEnum.KnockIn;
            m_exoticType = ExoticType.BINARY;
            ForeignRiskFreeRate = DEFAULT_FOREIGN_RISK_FREE_RATE;
            m_windowStartDate = DateTime.MinValue;
            m_windowEndDate = DateTime.MinValue;
        }

        /// <summary>
        /// Resets class, series, method and the futures flag, and copies the window dates and the
        /// simulated-Greeks flag from rhs.
        /// </summary>
        public FXOptionCalcBinaryPutWindow(FXOptionCalcBinaryPutWindow rhs)
            : base(rhs)
        {
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.PUT;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
            m_windowStartDate = rhs.m_windowStartDate;
            m_windowEndDate = rhs.m_windowEndDate;
            m_useSimulatedGreeks = rhs.m_useSimulatedGreeks;
        }

        public override OptionCalc CreateCopy()
        {
            FXOptionCalcBinaryPutWindow clone = new FXOptionCalcBinaryPutWindow(this);
            return clone;
        }

        internal override void SaveBinaryWriter(System.IO.BinaryWriter fileWriter)
        {
            SaveBinaryWriter(fileWriter, 571034325);
        }

        [System.Security.SecuritySafeCritical]
        internal static int AddParameter<T0, T1>(T1 parameters, T0 parameter, int key1, char key2)
            where T0 : System.Data.Common.DbParameter
            where T1 : System.Data.Common.DbParameterCollection
        {
            return parameters.Add(parameter);
        }
    }
}
