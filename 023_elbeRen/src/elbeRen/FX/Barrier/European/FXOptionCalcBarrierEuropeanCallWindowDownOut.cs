using System;
using System.IO;
using OptionPricing;

namespace elbeRen.FX.Barrier.European
{
    /// <summary>
    /// Down-and-out call whose lower barrier is watched only inside the window: the window down-and-in
    /// call with the knock-out switch, priced by the same window routine, paying the vanilla less the
    /// knock-in payoff at expiry.
    /// </summary>
    public class FXOptionCalcBarrierEuropeanCallWindowDownOut : FXOptionCalcBarrierEuropeanCallWindowDownIn
    {
        internal const int MAGIC_NUMBER = 710293842;

        public FXOptionCalcBarrierEuropeanCallWindowDownOut()
        {
            m_barrierKIO = BarrierKnockInOutEnum.KnockOut;
        }

        public FXOptionCalcBarrierEuropeanCallWindowDownOut(FXOptionCalcBarrierEuropeanCallWindowDownOut rhs)
            : base(rhs)
        {
            m_barrierKIO = BarrierKnockInOutEnum.KnockOut;
        }

        public override OptionCalc CreateCopy()
        {
            return new FXOptionCalcBarrierEuropeanCallWindowDownOut(this);
        }

        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            bool inWindow = (m_analysisDate >= m_windowStartDate) && (m_analysisDate <= m_windowEndDate);
            double knockedIn = WindowPayoffs.PutPayoffWindow(LowerBarrier, Strike, underlyingPrice, inWindow);
            return ConvertPayoffWithPremiumConvention(Math.Max(underlyingPrice - Strike, 0d) - knockedIn);
        }

        internal override void SaveBinaryWriter(BinaryWriter bw)
        {
            SaveBinaryWriter(bw, MAGIC_NUMBER);
        }
    }
}
