using System;
using DataFeed;
using System.IO;
using OptionPricing;

namespace elbeRen.FX.Barrier.European
{
    public class FXOptionCalcBarrierEuropeanCallWindowDownIn : FXOptionCalcBarrier
    {
        //
        // WindowStartDate is the start date (inclusive) of the time window during which
        // the barrier will be monitored.
        //
        protected DateTime m_windowStartDate;

        //
        // WindowEndDate is the end date (inclusive) of the time window during which
        // the barrier will be monitored.
        //
        protected DateTime m_windowEndDate;

        //
        // GetPayoffAtExpiry calculates the option's pay-off at expiry date given the
        // underlying price at this point in time.
        //
        // INPUT
        //  underlyingPrice - underlying price to calculate payoff at expiry date for.
        //
        // OUTPUT
        //  return the pay-off at expiry date.
        //
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            // The window bounds are inclusive on both ends, so an analysis date equal to either
            // bound counts as inside the window.
            bool inWindow = (m_analysisDate >= m_windowStartDate) && (m_analysisDate <= m_windowEndDate);
            double payoff;
            // The payoff depends on whether the analysis date lies in the window. The shared
            // helper gets the lower barrier, the strike and that flag.
            payoff = WindowPayoffs.PutPayoffWindow(LowerBarrier, Strike, underlyingPrice, inWindow);
            // The raw payoff still goes through AdjustPayoff, so callers always see the adjusted
            // figure.
            return ConvertPayoffWithPremiumConvention(payoff);
        }

        protected override bool CalculateMethod()
        {
            double windowStartYears;
            WindowPayoffs.DownOutGreeks greeks;
            double windowEndYears;
            TimeSpan span;
            // A start date still at either DateTime extreme can't be turned into a span. Such a
            // date counts as zero years instead of overflowing the subtraction.
            if (PricingKernel.DatesMatch(WindowStartDate, DateTime.MinValue, 765, 'ʫ') ||
                PricingKernel.DatesMatch(WindowStartDate, DateTime.MaxValue, 174, 'ø'))
            {
                windowStartYears = 0.0;
            }
            else
            {
                span = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(WindowStartDate, m_analysisDate, 440, 'ƨ');
                // The day fraction is scaled by 0.0027397260273972603, which is 1/365. For
                // example, 73 days gives 0.2 years.
                windowStartYears = elbeRen.OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref span, 683, 708) * 0.0027397260273972603;
            }
            //check that window end-date is possible to convert to TimeSpan
            //if inf then the conversion should not be made because it can never occur.
            //therefore: if the date is inf then the window end time should be 0.0
            if (PricingKernel.DatesMatch(WindowEndDate, DateTime.MinValue, 220, '\u008A') ||
                PricingKernel.DatesMatch(WindowEndDate, DateTime.MaxValue, 938, 'ϼ'))
            {
                windowEndYears = 0.0;
            }
            else
            {
                span = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(WindowEndDate, m_analysisDate, 976, 'π');
                // Uses the same 1/365 day-to-year scaling as the start date, so both window bounds
                // share one time basis.
                windowEndYears = elbeRen.OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref span, 991, 944) * 0.0027397260273972603;
            }
            // Both window lengths in years go to the shared routine together with the knock-in and
            // barrier-active settings. The routine returns price, risk figures and a validity flag
            // in one result.
            greeks = WindowPayoffs.CalculateDownOutGreeks(UnderlyingPrice, Strike, LowerBarrier, m_yearsToExpiry, Volatility, m_LLRiskFreeRate, ForeignRiskFreeRate, PremiumConvention, DeltaConvention, BarrierRebate, m_barrierKIO, m_barrierActive, UseSimulatedGreeks, windowStartYears, windowEndYears);
            // Every figure is copied from the result even when it is invalid, so callers must
            // check the return value before using them.
            Price = greeks.Price;
            Delta = greeks.Delta;
            Gamma = greeks.Gamma;
            Theta = greeks.Theta;
            Vega = greeks.Vega;
            Rho = greeks.Rho;
            Vanna = greeks.Vanna;
            Charm = greeks.Charm;
            Speed = greeks.Speed;
            Zomma = greeks.Zomma;
            Color = greeks.Color;
            Veta = greeks.Veta;
            Vomma = greeks.Vomma;
            Ultima = greeks.Ultima;
            // A false return means the shared routine rejected the inputs.
            return greeks.IsValid;
        }
        public override DateTime WindowStartDate
        {
            get
            {
                return m_windowStartDate;
            }
            set
            {
                TimeSpan span;
                // Setting a DateTime extreme is ignored, so the stored date keeps its previous
                // value. On a new instance that is DateTime.MinValue.
                if (PricingKernel.DatesMatch(value, DateTime.MinValue, 409, 'Ǐ') ||
                    PricingKernel.DatesMatch(value, DateTime.MaxValue, 262, 'Ő'))
                {
                    return;
                }
                span = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(value, m_analysisDate, 885, 'ͥ');
                // A date whose converted offset from the analysis date is under 1.0 in absolute
                // terms is silently rejected.
                if (Math.Abs(FXOptionCalcBarrierEuropeanPutUpOut.ToYearFraction(ref span, 26, 58)) < 1.0)
                {
                    return;
                }
                m_windowStartDate = value;
                // Time to expiry is recomputed only when the stored date actually changes.
                Calculate();
            }
        }
        public override DateTime WindowEndDate
        {
            get
            {
                return m_windowEndDate;
            }
            set
            {
                TimeSpan span;
                // Same rules as the start date: extremes and offsets under 1.0 in absolute terms
                // are ignored without error.
                if (PricingKernel.DatesMatch(value, DateTime.MinValue, 179, 'å') ||
                    PricingKernel.DatesMatch(value, DateTime.MaxValue, 751, 'ʹ'))
                {
                    return;
                }
                span = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(value, m_analysisDate, 660, 'ʄ');
                if (Math.Abs(FXOptionCalcBarrierEuropeanPutUpOut.ToYearFraction(ref span, 22, 54)) < 1.0)
                {
                    return;
                }
                m_windowEndDate = value;
                Calculate();
            }
        }
        public override double UpperBarrier
        {
            get
            {
                // Always reports zero, and assignments are discarded, so this class has no upper
                // barrier.
                return 0.0;
            }
            set
            {
                //N.B. upper barrier means/equals 'not used'
            }
        }

        // new property for FXOptionCalc base class
        public override bool UseSimulatedGreeks
        {
            get
            {
                return m_useSimulatedGreeks;
            }
            set
            {
                m_useSimulatedGreeks = value;
            }
        }

        //
        // FXOptionCalcBarrierEuropeanCallWindowDownIn is the default constructor.
        //
        public FXOptionCalcBarrierEuropeanCallWindowDownIn()
        {
            // A down-in call monitored continuously and priced with the numeric-integration
            // method.
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.CALL;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            //FX options can't be a future option contract
            m_futureOption = false;

            //We are dealing with an exotic type of option so set this to true
            m_exotic = true;

            //standard barrier values
            m_barrierActive = BarrierActiveEnum.CONTINUOS;
            m_barrierKIO = BarrierKnockInOutEnum.KnockIn;
            m_exoticType = ExoticType.BARRIER;

            //set defaults
            ForeignRiskFreeRate = OptionCalc.DEFAULT_FOREIGN_RISK_FREE_RATE;
            // Both window dates start at DateTime.MinValue, which the pricing step treats as zero
            // years.
            m_windowStartDate = DateTime.MinValue;
            m_windowEndDate = DateTime.MinValue;
            m_useSimulatedGreeks = true;

            return;
        }

        //
        // Copy constructor
        //
        public FXOptionCalcBarrierEuropeanCallWindowDownIn(FXOptionCalcBarrierEuropeanCallWindowDownIn rhs)
            : base(rhs)//call base class copy constructor
        {
            //
            // All members that aren't primitive types need to be copied.
            //
            m_class = OptionClass.EUROPEAN;
            // Class, series and method are set again here, so the copy stays a European call even
            // if the base copy differs.
            m_series = OptionSeries.CALL;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            //FX options can't be a future option contract
            m_futureOption = false;

            // The window dates and the simulated-greeks flag are copied here; the base copy
            // constructor handles the other state.
            m_windowStartDate = rhs.m_windowStartDate;
            m_windowEndDate = rhs.m_windowEndDate;
            m_useSimulatedGreeks = rhs.m_useSimulatedGreeks;
        }

        //
        // CreateCopy creates an exact copy of this object and returns
        // it to the caller.
        //
        // OUTPUT
        //    ref to a OptionCalc object.
        //
        public override OptionCalc CreateCopy()
        {
            return new FXOptionCalcBarrierEuropeanCallWindowDownIn(this);
        }

        //
        // SerializeState serializes the object.
        //
        // INPUT
        //  v   binary object to be serialized
        //
        internal override void SaveBinaryWriter(BinaryWriter v)
        {
            // Only base state is written under this type's tag. The window dates and the
            // simulated-greeks flag are not written.
            SaveBinaryWriter(v, 710293841);
            return;
        }
    }
}
