// Missing from the source: the MathNET helper HistoricalDataSimulation calls, written from its caller.
using PrinoTec.EasyScript;

namespace Montecarlo
{
    internal static class MathNET
    {
        /// <summary>Midpoint of the highest and lowest value of the last periods values (from startIndex on), times factor.</summary>
        internal static TaSdkField Mid(TaSdkField source, int periods, double factor, int startIndex)
        {
            var result = new TaSdkField(1);
            int first = System.Math.Max(startIndex, source.DataLength - periods);
            double max = double.NegativeInfinity, min = double.PositiveInfinity;
            for (int i = first; i < source.DataLength; i++)
            {
                if (source.Data[i] > max) max = source.Data[i];
                if (source.Data[i] < min) min = source.Data[i];
            }
            result.Data[0] = first < source.DataLength ? (max + min) / 2 * factor : double.NaN;
            return result;
        }
    }
}
