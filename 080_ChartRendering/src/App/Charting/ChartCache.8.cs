using System;
using System.Runtime.CompilerServices;
using StockChartDX;

namespace App.Charting
{
    internal sealed partial class ChartCache : IDisposable
    {
        /// <summary>
        /// The ValueToFraction function transforms an absolute value into a relative one.
        /// </summary>
        /// <param name="value">Absolute value.</param>
        /// <returns>Unit value.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal double ValueToFraction(double value)
        {
            // The log bounds apply only on SEMILOG scales with MinValue above zero. No logarithm
            // is taken here, so value is used as given. Equal bounds give a zero divisor. Example:
            // Min 10, Max 20, value 15 gives 0.5.
            return Chart.ScaleType == YAxisScaleType.SEMILOG && MinValue > 0
                ? (value - LogMin) / (LogMax - LogMin)
                : (value - MinValue) / (MaxValue - MinValue);
        }

        /// <summary>
        /// The FractionToValue function transforms a relative value into an absolute one.
        /// </summary>
        /// <param name="value">Relative value.</param>
        /// <returns>Absolute value.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal double FractionToValue(double value)
        {
            // This inverts ValueToFraction under the same branch test. Fraction 0 maps to the
            // lower bound and 1 to the upper.
            return Chart.ScaleType == YAxisScaleType.SEMILOG && MinValue > 0
                ? (LogMax - LogMin) * value + LogMin
                : (MaxValue - MinValue) * value + MinValue;
        }
    }
}
