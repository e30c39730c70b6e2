/*
 * Computes a scaled mean for a data series and converts angles between radians and degrees after
 * wrapping them into one turn. ComputeScaledMean multiplies the result of ComputeMeanReturnRatio
 * by the last value over the mean of the non-NaN values after each passes through Scanner_it.Abs,
 * and returns 0 on null input or any caught exception. ConverterHolder exposes one shared instance
 * whose ConvertTicks returns its input unchanged.
 */
using System;
using zalneBex;
using lorriTix.Resources.Forms;

namespace Cointegration
{
    internal static partial class AngleMath
    {
        public static double ComputeScaledMean(double[] data, out double meanRatio)
        {
            double result;
            // The out value is set first, so it stays 0 when the method returns early or an
            // exception is caught.
            meanRatio = 0.0;
            try
            {
                if (data == null)
                {
                    return 0.0;
                }

                meanRatio = ComputeMeanReturnRatio(data);
                double lastValue = lorriTix.Resources.Forms.MainForm.Scanner_it.Abs(LastValueOrDefault(data, double.NaN), 165, 188);

                int length = data.Length;
                double sum = 0.0;
                int count = 0;
                for (int index = 0; index < length; index++)
                {
                    if (NumberChecks.IsNaN(data[index], 873, 860))
                    {
                        continue;
                    }

                    sum += lorriTix.Resources.Forms.MainForm.Scanner_it.Abs(data[index], 144, 137);
                    count++;
                }

                // If every value is NaN, count is 0 and 0.0/0 gives NaN, so the test below fails
                // and the result is 0.
                sum /= count;
                if (sum > double.Epsilon)
                {
                    // For example, meanRatio 0.5, lastValue 4 and a mean of 2 give 0.5 × 2 = 1.0.
                    result = meanRatio * (lastValue / sum);
                }
                else
                {
                    result = 0.0;
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
                result = 0.0;
            }

            return result;
        }

        internal static double RadiansToDegrees(double c)
        {
            double num = WrapAngle(c, -3.1415926535897931, 3.1415926535897931, 6.2831853071795862);
            double num2 = 180.0;
            return num * num2 / 3.1415926535897931;
        }

        internal static double DegreesToRadians(double c)
        {
            return WrapAngle(c, -180.0, 180.0, 360.0) * 3.1415926535897931 / 180.0;
        }

        public static double WrapAngle(double c, double lower, double upper, double width)
        {
            // Each loop shifts by whole widths. For example, 7 in [-π, π] with width 2π becomes
            // about 0.717.
            while (c < lower)
            {
                c += width;
            }

            while (c > upper)
            {
                c -= width;
            }

            return c;
        }

        static AngleMath()
        {
            // Sets the shared epoch, as UTC, once before the class is first used.
            epoch = new DateTime(0x7b2, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc);
        }

        [Serializable]
        internal sealed class ConverterHolder
        {
            public static readonly AngleMath.ConverterHolder Instance;
            public static Func<long, long> TickConverter;

            static ConverterHolder()
            {
                Instance = new AngleMath.ConverterHolder();
            }

            public ConverterHolder()
            {
            }

            internal long ConvertTicks(long c)
            {
                return c;
            }
        }
    }
}
