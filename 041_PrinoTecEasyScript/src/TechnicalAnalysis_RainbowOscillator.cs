using System.Runtime.CompilerServices;
////////////////////////////////////////////////////////////////////////////////
// TechnicalAnalysis_RainbowOscillator.cs
// Mel Widner created the Rainbow Oscillator.
// The Rainbow Oscillator is the standardized average deviation of the difference
// between a price and a series of adjacent moving averages.
// Divergences between the indicators can predict price reversals.
////////////////////////////////////////////////////////////////////////////////

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        /// <summary>
        /// Calculate the Rainbow Oscillator (RBO). Mel Widner, TASC Nov 2017.
        /// </summary>
        /// <param name="source">The source data</param>
        /// <param name="levels">The number of samples back to evaluate</param>
        /// <param name="maType">The MA algorithm to use</param>
        /// <param name="name">The name of the resulting field</param>
        /// <returns>The Rainbow Oscillator as a TaSdkField</returns>
        public static TaSdkField RainbowOscillator(TaSdkField source, int levels, int maType, string name)
        {
            int size = source.DataLength;
            TaSdkField response = new TaSdkField(size, name);

            // There should be a different levels
            if (levels < 2 || (levels > size)) return response;

            // One deviation is added per moving-average length from 2 to levels inclusive, which
            // is levels - 1 terms.
            for (int i = 2; i <= levels; i++)
            {
                // Calculate the moving average
                TaSdkField movingAverage = GetMAByType(source, i, maType, name);

                // The deviation is passed i as its start index so bars the length-i average cannot
                // cover do not contribute.
                response = Sum(Difference(source, movingAverage, i), response, 0);
            }

            // Step 5:  now that we have the sum... it is necessary to divide by the levels
            response = Multiply(response, (1.0 / levels), levels);

            // The first bars, where not every moving average is defined yet, are forced to zero.
            response.SetRange(levels, 0d);

            return response;
        }

        /// <summary>
        /// Calculate the Rainbow Oscillator (RBO). Mel Widner, TASC Nov 2017.
        /// </summary>
        /// <param name="source">The source data</param>
        /// <param name="levels">The number of samples back to evaluate</param>
        /// <param name="maType">The MA algorithm to use</param>
        /// <returns>The Rainbow Oscillator as a TaSdkField</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField RainbowOscillator(TaSdkField source, int levels, int maType)
            => RainbowOscillator(source, levels, maType, string.Empty);
    }
}
