/*
 * Prices a European FX call whose upper barrier knocks in, tied to a start and end date window.
 * The window setters filter out sentinel dates and dates within a day of the analysis date, and
 * each accepted change recalculates at once. CalculateMethod turns the window dates into year
 * fractions from the analysis date. It passes them with the market and barrier inputs to
 * FxOptionHelpers.CalculateGreeks and copies the result into the price and sensitivity properties.
 * The expiry payoff asks whether the analysis date lies inside the window.
 */
using DataFeed;
using OptionPricing;
using System;

namespace elbeRen.FX.Barrier.European
{
    public partial class FXOptionCalcBarrierEuropeanCallWindowUpIn : FXOptionCalcBarrier
    {
        /// <summary>
        /// Stays at MinValue after default construction, which means no window start has been set.
        /// </summary>
        protected DateTime m_windowStartDate;

        protected DateTime m_windowEndDate;

        /// <summary>
        /// With both window dates still at MinValue, inWindow is false for any analysis date after
        /// MinValue. The window test is inclusive at both ends.
        /// </summary>
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            double payoff = 0;

            bool inWindow = m_analysisDate >= m_windowStartDate && m_analysisDate <= m_windowEndDate;

            payoff = FxOptionHelpers.CallPayoff(UpperBarrier, Strike, underlyingPrice, inWindow);

            return ConvertPayoffWithPremiumConvention(payoff);
        }        

        protected override bool CalculateMethod()
        {
            double premiumStart = 0;

            // Sentinel dates leave the fraction at 0. Otherwise it is the years from the analysis
            // date on a 365-day basis, so 73 days gives 0.2. It is negative if the date lies
            // before the analysis date.
            if (WindowStartDate != System.DateTime.MinValue && WindowStartDate != DateTime.MaxValue)
            {
                TimeSpan timeStoW = WindowStartDate - m_analysisDate;
                premiumStart = timeStoW.TotalDays/365;
            }

            double premiumEnd = 0;

            // Same conversion for the window end. Both fractions are measured from the analysis
            // date, not from each other.
            if (WindowEndDate != DateTime.MinValue && WindowEndDate != DateTime.MaxValue)
            {
                TimeSpan timeOtoW = WindowEndDate - m_analysisDate;
                premiumEnd = timeOtoW.TotalDays / 365;
            }

            var result = FxOptionHelpers.CalculateGreeks(
                UnderlyingPrice,
                Strike,
                UpperBarrier,
                m_yearsToExpiry,
                Volatility, m_LLRiskFreeRate, 
                ForeignRiskFreeRate, 
                PremiumConvention,
                DeltaConvention,
                BarrierRebate,
                m_barrierKIO,
                m_barrierActive,
                UseSimulatedGreeks,
                premiumStart,
                premiumEnd);

            Price  = result.Premium;
            Delta   = result.Charm;
            Gamma   = result.Delta;
            Theta   = result.Rho;
            Vega    = result.Vanna;
            Rho     = result.Speed;

            Speed   = result.Theta;
            Charm   = result.Price;
            Vanna   = result.Gamma;
            Zomma   = result.Zomma;
            Color   = result.Color;
            Veta    = result.Veta;
            Vomma   = result.Vomma;
            Ultima  = result.Ultima;

            // IsValid from the helper is what tells the caller whether the calculation succeeded.
            return result.IsValid;
        }

        public override DateTime WindowStartDate 
        {
            get { return m_windowStartDate; }
            set { 
                    // MinValue and MaxValue are dropped silently: the stored date is kept and no
                    // recalculation runs.
                    if (value == DateTime.MinValue || value == DateTime.MaxValue)
                    {
                        return;
                    }

                    TimeSpan timeStoE = value - m_analysisDate;

                    // A date less than one whole day from the analysis date, on either side, is
                    // also ignored. For example, 12 hours apart gives 0.5, which is below 1.
                    if (Math.Abs(timeStoE.TotalDays) < 1)
                    {
                        return;
                    }

                    m_windowStartDate = value;
                    // Every accepted change recalculates immediately, so setting both dates runs
                    // Calculate twice.
                    Calculate();
                }
        }

        public override DateTime WindowEndDate 
        {
            get { return m_windowEndDate; }
            set { 
                    if (value == System.DateTime.MinValue || value == System.DateTime.MaxValue)
                    {
                        return;
                    }

                    TimeSpan timeEtoA = value - m_analysisDate;

                    if (Math.Abs(timeEtoA.TotalDays) < 1)
                    {
                        return;
                    }

                    m_windowEndDate = value;
                    Calculate();
                }
        }

        /// <summary>
        /// The lower barrier always reads 0 and writes are discarded, so only UpperBarrier reaches
        /// the pricing and payoff.
        /// </summary>
        public override double LowerBarrier
        {
            get { return 0; }
            set { }
        }

        public override bool UseSimulatedGreeks 
        {
            get { return m_useSimulatedGreeks; }
            set { m_useSimulatedGreeks = value; }
        }

        /// <summary>
        /// Sets up a continuous knock-in barrier with simulated greeks on and both window dates at
        /// MinValue.
        /// </summary>
        public FXOptionCalcBarrierEuropeanCallWindowUpIn()
            : base()
        {
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.CALL;
            m_method = OptionCalcMethod.BLACKSCHOLES;

            m_futureOption = false;

            m_exotic = true;

            m_barrierActive = BarrierActiveEnum.CONTINUOS;
            m_barrierKIO = BarrierKnockInOutEnum.KnockIn;

            m_exoticType = ExoticType.BARRIER;

            ForeignRiskFreeRate = DEFAULT_FOREIGN_RISK_FREE_RATE;

            m_windowStartDate   = System.DateTime.MinValue;
            m_windowEndDate     = System.DateTime.MinValue;

            m_useSimulatedGreeks = true;
        }

        /// <summary>
        /// Window dates are copied straight into the fields, which bypasses the setters' checks and
        /// their recalculation.
        /// </summary>
        public FXOptionCalcBarrierEuropeanCallWindowUpIn(FXOptionCalcBarrierEuropeanCallWindowUpIn rhs)
            : base(rhs)
        {
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.CALL;
            m_method = OptionCalcMethod.BLACKSCHOLES;

            m_futureOption = false;

            m_windowStartDate   = rhs.m_windowStartDate;
            m_windowEndDate     = rhs.m_windowEndDate;
            m_useSimulatedGreeks = rhs.m_useSimulatedGreeks;
        }

        /// <summary>
        /// Hands back a separate instance built by the copy constructor.
        /// </summary>
        public override OptionCalc CreateCopy()
        {
            return new FXOptionCalcBarrierEuropeanCallWindowUpIn(this);
        }
    }
}
