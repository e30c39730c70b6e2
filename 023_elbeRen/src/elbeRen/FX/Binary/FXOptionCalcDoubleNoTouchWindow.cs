/*
 * Prices a double no-touch FX option whose barrier checks can be limited to a window of dates.
 * CalculateMethod turns the window start and end dates into year fractions relative to the
 * analysis date, using 0.0 for DateTime.MinValue or MaxValue. It passes these with the market
 * inputs to OptionMath.ComputeResult and copies the returned price and Greeks onto the calculator.
 * The barrier setters keep the pair ordered lower ≤ upper. The window setters store a date and
 * recalculate only when it passes their checks.
 */
using System;
using System.IO;

using elbeRen.FX.Barrier;
using elbeRen.FX.Barrier.European;
using OptionPricing;



namespace elbeRen.FX.Binary
{
    public class FXOptionCalcDoubleNoTouchWindow : OptionCalc
    {
        /// <summary>
        /// Both dates start at DateTime.MinValue, which CalculateMethod turns into a zero offset;
        /// the public setters never store MinValue or MaxValue.
        /// </summary>
        protected DateTime m_windowStartDate;
        protected DateTime m_windowEndDate;

        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            // Uses the ordered LowerBarrier and UpperBarrier getters, so the payoff always
            // receives the smaller barrier first, whatever order the fields hold.
            return OptionMath.DigitalPayoff(LowerBarrier, UpperBarrier, underlyingPrice);
        }

        protected override bool CalculateMethod()
        {
            double rdoStart;
            double rdoEnd;

            OptionMath.PricingResult result;

            if (PricingKernel.DatesMatch(WindowStartDate, DateTime.MinValue, 874, '\u033C')
                || PricingKernel.DatesMatch(WindowStartDate, DateTime.MaxValue, 591, '\u0219'))
            {
                rdoStart = 0.0;
            }
            else
            {
                TimeSpan ts1 = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(WindowStartDate, m_analysisDate, 120, 'h');
                // The result of ComputeDayFraction is converted at 365 per year, e.g. a value of
                // 73 gives 0.2.
                rdoStart = OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref ts1, 283, 372) * 0.0027397260273972603;
            }

            if (PricingKernel.DatesMatch(WindowEndDate, DateTime.MinValue, 225, '\u00B7')
                || PricingKernel.DatesMatch(WindowEndDate, DateTime.MaxValue, 684, '\u02FA'))
            {
                rdoEnd = 0.0;
            }
            else
            {
                TimeSpan ts2 = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(WindowEndDate, m_analysisDate, 612, '\u0274');
                rdoEnd = OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref ts2, 962, 941) * 0.0027397260273972603;
            }

            // The foreign rate is multiplied by 100, so ComputeResult receives it in percent,
            // while the domestic rate is passed unscaled.
            result = OptionMath.ComputeResult(m_underlyingPrice, LowerBarrier, UpperBarrier, m_LLRiskFreeRate, m_LLForeignRiskFreeRate * 100.0, m_yearsToExpiry, Volatility, m_deltaConvention, m_premiumConvention, m_barrierForeignDomestic, rdoStart, rdoEnd);

            Price = result.Price;
            Delta = result.Delta;
            Gamma = result.Gamma;
            Vega = result.Vega;
            Theta = result.Theta;
            Rho = result.Rho;

            // Third-order Greeks are computed after the first-order values are assigned; the
            // return value is the validity flag from ComputeResult alone.
            CalculateThirdOrderGreeksFX();
            return result.IsValid;
        }

        

        public override DateTime WindowStartDate
        {
            get
            {
                return m_windowStartDate;
            }
            set
            {
                // MinValue and MaxValue are ignored rather than stored, so once a window start is
                // set it cannot be cleared through this setter.
                if (PricingKernel.DatesMatch(value, DateTime.MinValue, 468, '\u0182'))
                    return;
                if (PricingKernel.DatesMatch(value, DateTime.MaxValue, 446, '\u01E8'))
                    return;

                // A date whose ToYearFraction magnitude against the analysis date is below 1.0 is
                // also dropped without recalculating; only an accepted date triggers Calculate.
                TimeSpan ts1 = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(value, m_analysisDate, 782, '\u031E');
                if (Math.Abs(FXOptionCalcBarrierEuropeanPutUpOut.ToYearFraction(ref ts1, 107, 75)) < 1.0)
                    return;

                m_windowStartDate = value;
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
                // Same rules as WindowStartDate: sentinel dates, and dates within 1.0 of the
                // analysis date by ToYearFraction, are silently ignored.
                if (PricingKernel.DatesMatch(value, DateTime.MinValue, 771, '\u0355'))
                    return;
                if (PricingKernel.DatesMatch(value, DateTime.MaxValue, 38, 'p'))
                    return;

                TimeSpan ts1 = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(value, m_analysisDate, 151, '\u0087');
                if (Math.Abs(FXOptionCalcBarrierEuropeanPutUpOut.ToYearFraction(ref ts1, 630, 598)) < 1.0)
                    return;

                m_windowEndDate = value;
                Calculate();
            }
        }

        public override double LowerBarrier
        {
            get
            {
                // Reports the smaller of the two stored barriers, whatever order they were stored
                // in.
                return OptionCalcFutureBinomialCall.MinimumOf(m_lowerBarrier, m_upperBarrier, 93, '\u0017');
            }
            set
            {
                // Calculation is switched off while the base barriers are assigned and then
                // restored to its previous value, so a caller that had it disabled keeps it
                // disabled.
                bool calcEnabled = CalcEnabled;
                CalcEnabled = false;
                if (BarrierPricing2.IsValidInput(value, '%', 63) && BarrierPricing2.IsValidInput(m_upperBarrier, '\u01DC', 454))
                {
                    // When both values are valid the pair is re-sorted: with upper at 1.30,
                    // setting lower to 1.35 stores lower 1.30 and upper 1.35. If either value
                    // fails validation, only the lower barrier is assigned, unsorted.
                    double lower = OptionCalcFutureBinomialCall.MinimumOf(value, m_upperBarrier, 682, '\u02E0');
                    double upper = FXOptionCalcBinaryCall.MaximumOf(value, m_upperBarrier, '9', 5);
                    base.LowerBarrier = lower;
                    base.UpperBarrier = upper;
                }
                else
                {
                    base.LowerBarrier = value;
                }
                CalcEnabled = calcEnabled;
            }
        }

        public override double UpperBarrier
        {
            get
            {
                // Reports the larger stored barrier, mirroring the LowerBarrier getter.
                return FXOptionCalcBinaryCall.MaximumOf(m_lowerBarrier, m_upperBarrier, '\u039F', 931);
            }
            set
            {
                bool calcEnabled = CalcEnabled;
                CalcEnabled = false;
                // Sorts against the stored lower barrier the same way the LowerBarrier setter
                // does; if either value is invalid, only the upper barrier is assigned.
                if (BarrierPricing2.IsValidInput(value, 'V', 76) && BarrierPricing2.IsValidInput(m_lowerBarrier, '\u0245', 607))
                {
                    double lower = OptionCalcFutureBinomialCall.MinimumOf(value, m_lowerBarrier, 346, '\u0110');
                    double upper = FXOptionCalcBinaryCall.MaximumOf(value, m_lowerBarrier, '\u023C', 512);
                    base.LowerBarrier = lower;
                    base.UpperBarrier = upper;
                }
                else
                {
                    base.UpperBarrier = value;
                }
                CalcEnabled = calcEnabled;
            }
        }

        /// <summary>
        /// Defaults to true and is carried over by the copy constructor.
        /// </summary>
        protected bool m_useSimulatedGreeks = true;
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

        public override bool IsFX
        {
            get
            {
                return true;
            }
        }

        public
        FXOptionCalcDoubleNoTouchWindow()
        {
            // Sets up a European, Black–Scholes, exotic touch contract with a continuously
            // monitored knock-out barrier and the default foreign rate; both window dates start
            // unset.
            m_class = DataFeed.OptionClass.EUROPEAN;
            m_series = DataFeed.OptionSeries.NONE;    //"N";
            m_method = DataFeed.OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
            m_exotic = true;
            m_barrierActive = BarrierActiveEnum.CONTINUOS;
            m_barrierKIO = BarrierKnockInOutEnum.KnockOut;
            m_exoticType = ExoticType.TOUCH;
            ForeignRiskFreeRate = DEFAULT_FOREIGN_RISK_FREE_RATE;
            m_windowStartDate = DateTime.MinValue;
            m_windowEndDate = DateTime.MinValue;
        }

        public
        FXOptionCalcDoubleNoTouchWindow(FXOptionCalcDoubleNoTouchWindow rhs) : base(rhs)
        {
            m_class = DataFeed.OptionClass.EUROPEAN;
            m_series = DataFeed.OptionSeries.NONE;    //"N";
            m_method = DataFeed.OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;

            // After base(rhs) runs, the window dates and the simulated-Greeks flag are copied
            // explicitly from the source.
            m_windowStartDate = rhs.m_windowStartDate;
            m_windowEndDate = rhs.m_windowEndDate;
            m_useSimulatedGreeks = rhs.m_useSimulatedGreeks;
        }

        public override OptionCalc CreateCopy()
        {
            // Copies through the copy constructor, so the window dates and the Greeks flag travel
            // with the copy.
            return new FXOptionCalcDoubleNoTouchWindow(this);
        }

        internal override void SaveBinaryWriter(BinaryWriter bw)
        {
            // Delegates to the two-argument overload with a fixed integer argument.
            SaveBinaryWriter(bw, 201126337);
        }


    }
}
