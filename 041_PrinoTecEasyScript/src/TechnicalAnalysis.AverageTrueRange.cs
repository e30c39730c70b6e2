/*
 * Computes the average true range by building the per-bar true-range series from high, low and
 * close and then smoothing it with the moving average that maType selects over the given number of
 * periods.
 */
using System.Runtime.CompilerServices;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        public static TaSdkField AverageTrueRange(TaSdkField high, TaSdkField low, TaSdkField close, int periods, int maType, string name)
        {
            int size = GetSize(high);

            TaSdkField mainField = new TaSdkField(size);

            // If TryCompareBars rejects the period against the available bars, the field allocated
            // above is returned with nothing computed in it.
            if (!TryCompareBars(periods, 1, size, true))
                return mainField;

            // From here on the preallocated field is replaced, so it only matters as the
            // early-return result.
            mainField = TrueRange(high, low, close);

            mainField = GetMAByType(mainField, periods, maType, name);

            return mainField;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField AverageTrueRange(TaSdkField high, TaSdkField low, TaSdkField close, int periods, int maType)
        {
            return AverageTrueRange(high, low, close, periods, maType, string.Empty);
        }
    }
}
