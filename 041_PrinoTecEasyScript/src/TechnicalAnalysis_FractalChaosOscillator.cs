using System.Runtime.CompilerServices;
////////////////////////////////////////////////////////////////////////////////
// TechnicalAnalysis_FractalChaosOscillator.cs
// FCO is used to indicate whether there is a chaotic or stable market
// environment. For this purpose zero is used as a cut-off line.
////////////////////////////////////////////////////////////////////////////////

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        /// <summary>
        /// Function to calculate the Fractal Chaos Oscillator as a TaSdkField
        /// </summary>
        /// <param name="high">The high data</param>
        /// <param name="low">The low data</param>
        /// <returns>The Fractal Chaos Oscillator as a TaSdkField</returns>
        public static TaSdkField FractalChaosOscillator(TaSdkField high, TaSdkField low, string name)
        {
            int size = GetSize(high);
            TaSdkField response = new TaSdkField(size, name);

            // Calculate the time-displaced sequence of predecessors
            TaSdkField C = new TaSdkField(size);
            TaSdkField O = new TaSdkField(size);
            
            TaSdkField R4 = new TaSdkField(size);
            TaSdkField S4 = new TaSdkField(size);
            
            TaSdkField R3 = new TaSdkField(size);
            TaSdkField S3 = new TaSdkField(size);
            
            TaSdkField R2 = new TaSdkField(size);
            TaSdkField S2 = new TaSdkField(size);
            
            // Starting at 5 leaves bars 0 to 4 with zero in every shifted series, since the window
            // reaches four bars back.
            for (int i = 5; i < size; i++)
            {
                // Within the five-bar window, C and O hold the oldest high and low and R2 and S2
                // the previous bar's.
                C.Data[i] = high.Data[i - 4];
                O.Data[i] = low.Data[i - 4];
                
                R4.Data[i] = high.Data[i - 3];
                S4.Data[i] = low.Data[i - 3];
                
                R3.Data[i] = high.Data[i - 2];
                S3.Data[i] = low.Data[i - 2];

                R2.Data[i] = high.Data[i - 1];
                S2.Data[i] = low.Data[i - 1];
            }

            // Bullish pattern
            for (int i = 1; i < size; i++)
            {
                // The middle high of the five-bar window must be strictly above the two older
                // highs and at least equal to the two newer ones.
                if ((R3.Data[i] > C.Data[i]) &&
                    (R3.Data[i] > R4.Data[i]) &&
                    (R3.Data[i] >= R2.Data[i]) &&
                    (R3.Data[i] >= high.Data[i]))
                {
                    response.Data[i] = 1;
                }
                else if ((S3.Data[i] < O.Data[i]) &&
                         (S3.Data[i] < S4.Data[i]) &&
                         (S3.Data[i] <= S2.Data[i]) &&
                         (S3.Data[i] <= low.Data[i]))
                {
                    // Bars that match neither pattern keep the initial value of the response
                    // field.
                    response.Data[i] = -1;
                }
            }

            return response;
        }

        /// <summary>
        /// Function to calculate the Fractal Chaos Oscillator as a TaSdkField
        /// </summary>
        /// <param name="high">The high data</param>
        /// <param name="low">The low data</param>
        /// <returns>The Fractal Chaos Oscillator as a TaSdkField</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField FractalChaosOscillator(TaSdkField high, TaSdkField low)
            => FractalChaosOscillator(high, low, string.Empty);
    }
}
