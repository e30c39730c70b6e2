using System;

namespace elbeRen
{
    /// <summary>
    /// The touch pricers the touch and binary calculators call on FXOptionCalcBarrier: one unit
    /// paid when the barrier is hit (Reiner-Rubinstein cash-at-hit, rows 1 and 2 of
    /// BinaryBarrierPrice).
    /// </summary>
    public abstract partial class FXOptionCalcBarrier
    {
        public enum FX_BarrierOptionType
        {
            FX_Call,
            FX_Put,
        }

        public enum TouchOption
        {
            BINARY_PUT,
        }

        /// <summary>
        /// One-touch paying payout at the hit of the upper barrier (FX_Call) or the lower barrier
        /// (FX_Put); domestic rate r, foreign rate rf.
        /// </summary>
        public static double FXContinuousTouch(FX_BarrierOptionType type, double S, double lowerOrUpper, double barrier, double payout,
            double T, double r, double rf, double sigma)
        {
            BinaryBarrierType binary = type == FX_BarrierOptionType.FX_Call ? BinaryBarrierType.UpInCashAtHit : BinaryBarrierType.DownInCashAtHit;
            return BinaryBarrierPrice(binary, S, lowerOrUpper, barrier, payout, T, r, r - rf, sigma);
        }

        /// <summary>
        /// Touch value for the binary put: payout at the hit of the lower barrier, with cost of
        /// carry b and discount rate r.
        /// </summary>
        public static double BharadiaKaulAnalytic(TouchOption type, double S, double K, double barrier, double payout, double T, double b, double r, double sigma)
        {
            return BinaryBarrierPrice(BinaryBarrierType.DownInCashAtHit, S, K, barrier, payout, T, r, b, sigma);
        }
    }
}
