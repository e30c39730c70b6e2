/*
 * Computes the population standard deviation of an array of doubles. The second overload also
 * hands back the mean through a ref parameter. Both throw on an empty array and return 0 for a
 * single value.
 */
using System;
using System.Linq;

namespace fenviLin
{
    public partial class MathFunc
    {
        #region Functions
        public static double STDDev(double[] ArrayDiDouble)
        {
            double STDDev = 0;
            if (ArrayDiDouble.Length < 1)
                throw new ArgumentException("Calcolo Deviazione Standard con array vuoto!", "ArrayDiDouble");
            // A single value returns 0 before any mean is computed.
            if (ArrayDiDouble.Length < 2)
                return STDDev;
            double Mean = ArrayDiDouble.Average();
            // Divides by the count, not count minus one. For example, {1,3} has mean 2, the
            // squared deviations sum to 2, 2/2 gives 1, and the square root is 1.
            STDDev = Math.Sqrt(ArrayDiDouble.Select(d => (d - Mean) * (d - Mean)).Sum() / ArrayDiDouble.Length);
            return STDDev;
        }

        public static double STDDev(double[] ArrayDiDouble,ref double Mean)
        {
            double STDDev = 0;
            if (ArrayDiDouble.Length < 1)
                throw new ArgumentException("Calcolo Deviazione Standard con array vuoto!", "ArrayDiDouble");
            // With one value the Mean is that value and the deviation is 0.
            if (ArrayDiDouble.Length < 2)
            {
                Mean = ArrayDiDouble[0];
                return STDDev;
            }
            // A local copy is needed because a lambda cannot capture a ref parameter.
            double mean = ArrayDiDouble.Average();
            Mean = mean;
            STDDev = Math.Sqrt(ArrayDiDouble.Select(d => (d - mean) * (d - mean)).Sum() / ArrayDiDouble.Length);
            return STDDev;
        }
        #endregion
    }
}
