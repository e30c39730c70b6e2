/*
 * Prices a European call that is knocked out when spot leaves the band between LowerBarrier and
 * UpperBarrier. The constructor sets the option class, series, closed-form method, continuous
 * knock-out barrier and default foreign rate. CalculateMethod passes the option's inputs to
 * PayoffMath.ComputeGreeks and copies each field of the result into the matching property. The
 * expiry payoff comes from PayoffMath.CallPayoff and then goes through ApplyPayoffAdjustment.
 */
using renlaVel;
using DataFeed;

using elbeRen.FX.BlackScholes;
using elbeRen.FX.Binary;
using OptionPricing;

namespace elbeRen.FX.Barrier
{
    namespace European
    {
        public class FXOptionCalcBarrierEuropeanCallDoubleOut : FXOptionCalcBarrier
        {
            public override bool UseSimulatedGreeks { get => m_useSimulatedGreeks; set => m_useSimulatedGreeks = value; }

            /// <summary>
            /// Only UpperBarrier is passed, so the payoff is the plain call payoff unless spot is
            /// above that barrier.
            /// </summary>
            public override double GetPayoffAtExpiry(double underlyingPrice)
            {
                double payoff = PayoffMath.CallPayoff(UpperBarrier, Strike, underlyingPrice);
                return ApplyPayoffAdjustment(payoff);
            }

            protected override bool CalculateMethod()
            {
                // Returns false only when ComputeGreeks rejects spot, strike or a barrier; price
                // and every Greek are then set to 0.
                PayoffMath.GreekResult calculation = PayoffMath.ComputeGreeks(UnderlyingPrice, Strike, LowerBarrier, UpperBarrier,
                    ExpiryDate, AnalysisDate, Volatility, RiskFreeRate, ForeignRiskFreeRate,
                    PremiumConvention, DeltaConvention, BarrierRebate,
                    UseSimulatedGreeks, Dividends);
                // ComputeGreeks sets VannaVolgaRatio and Vanna through Ultima to 0 on every path,
                // so these assignments store 0.
                m_vvRatio = calculation.VannaVolgaRatio;
                Price = calculation.Premium;
                Delta = calculation.Delta;
                Gamma = calculation.Gamma;
                Theta = calculation.Theta;
                Vega = calculation.Vega;
                Rho = calculation.Rho;
                Vanna = calculation.Vanna;
                Charm = calculation.Charm;
                Speed = calculation.Speed;
                Zomma = calculation.Zomma;
                Color = calculation.Color;
                Veta = calculation.Veta;
                Vomma = calculation.Vomma;
                Ultima = calculation.Ultima;

                return calculation.IsTerminal;
            }

            /// <summary>
            /// Holds a down-and-out and an up-and-out call instance, which both constructors create
            /// afresh.
            /// </summary>
            private FXOptionCalcBarrierEuropeanCallWindowDownOut.CachedOptions m_windowDownOut = new FXOptionCalcBarrierEuropeanCallWindowDownOut.CachedOptions();

            public FXOptionCalcBarrierEuropeanCallDoubleOut()
                : base()
            {
                m_class = OptionClass.Call;
                m_series = OptionSeries.European;
                m_method = OptionCalcMethod.Closed;
                m_futureOption = false;
                m_exotic = true;
                m_barrierActive = BarrierActiveEnum.CONTINUOS;
                m_barrierKIO = BarrierKnockInOutEnum.KnockOut;
                m_exoticType = ExoticType.BARRIER;
                ForeignRiskFreeRate = OptionCalc.DEFAULT_FOREIGN_RISK_FREE_RATE;
                m_windowDownOut.DownOutOption = new FXOptionCalcBarrierEuropeanCallDownOut();
                m_windowDownOut.UpOutOption = new FXOptionCalcBarrierEuropeanCallUpOut();
            }

            /// <summary>
            /// Sets class, series, method and the futures flag again after base(rhs), and builds
            /// new entries in m_windowDownOut rather than sharing the source's.
            /// </summary>
            public FXOptionCalcBarrierEuropeanCallDoubleOut(FXOptionCalcBarrierEuropeanCallDoubleOut rhs) : base(rhs)
            {
                m_class = OptionClass.Call;
                m_series = OptionSeries.European;
                m_method = OptionCalcMethod.Closed;
                m_futureOption = false;
                m_windowDownOut.DownOutOption = new FXOptionCalcBarrierEuropeanCallDownOut();
                m_windowDownOut.UpOutOption = new FXOptionCalcBarrierEuropeanCallUpOut();
            }

            /// <summary>
            /// Goes through the copy constructor, so the copy gets its own m_windowDownOut members.
            /// </summary>
            public override OptionCalc CreateCopy()
            {
                FXOptionCalcBarrierEuropeanCallDoubleOut double_out = new FXOptionCalcBarrierEuropeanCallDoubleOut(this);
                return double_out;
            }

            /// <summary>
            /// Serialization goes through SerializeInternal with a fixed integer for this class.
            /// </summary>
            internal override void WriteState(System.IO.BinaryWriter wr)
            {
                SerializeInternal(wr, 803835267);
            }

        }
    }
}
