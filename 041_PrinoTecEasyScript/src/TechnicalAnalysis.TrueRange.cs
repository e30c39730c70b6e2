/*
 * Computes the true range of each bar from bar 1 on as the largest of high minus low, the absolute
 * gap between high and the previous close and the absolute gap between the previous close and low,
 * never below zero. The public method chooses between a SIMD implementation and a Parallel.For
 * implementation based on Engine.StrategyHelpers.HasVectorAcceleration. Both implementations apply
 * this formula and write into a new field with the given name, leaving bar 0 unwritten because it
 * has no previous close.
 */
using System;
using System.Numerics;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField TrueRange(TaSdkField high, TaSdkField low, TaSdkField close, string name)
        {
            if (Engine.StrategyHelpers.HasVectorAcceleration(807, 861))
                return TrueRangeVectorized(high, low, close, name);

            return TrueRangeParallel(high, low, close, name);
        }

        private static TaSdkField TrueRangeVectorized(TaSdkField high, TaSdkField low, TaSdkField close, string name)
        {
            int size = GetSize(high);

            TaSdkField mainField = new TaSdkField(size, name);

            // Full blocks of Vector<double>.Count bars are processed from index 1, e.g. with size
            // 10 and 4 lanes the blocks start at 1 and 5, and bar 9 is left for the scalar loop
            // below.
            int vectorSize = Vector<double>.Count;

            int i = 1;
            for (; i <= size - vectorSize; i += vectorSize)
            {
                Vector<double> highVector = new Vector<double>(high.Data, i);
                Vector<double> lowVector = new Vector<double>(low.Data, i);
                // Loading close one index earlier pairs each lane's high and low with the previous
                // bar's close.
                Vector<double> closeVector = new Vector<double>(close.Data, i - 1);

                Vector<double> diff1Vector = highVector - lowVector;
                Vector<double> diff2Vector = highVector - closeVector;
                Vector<double> diff3Vector = closeVector - lowVector;

                Vector<double> diff2VectorAbsolute = Vector.Abs(diff2Vector);
                Vector<double> diff3VectorAbsolute = Vector.Abs(diff3Vector);

                // Taking the maximum with zero first matches the scalar code, which starts its
                // result at 0.
                Vector<double> resultVector = Vector.Max(Vector.Max(Vector.Max(Vector<double>.Zero, diff1Vector), diff2VectorAbsolute), diff3VectorAbsolute);

                resultVector.CopyTo(mainField.Data, i);
            }

            // The scalar loop finishes the bars left over after the last full vector block.
            for (; i < size; i++)
            {
                double diff1 = high.Data[i] - low.Data[i];

                double diff2 = Math.Abs(high.Data[i] - close.Data[i - 1]);

                double diff3 = Math.Abs(close.Data[i - 1] - low.Data[i]);

                double result = 0;
                if (diff1 > result)
                    result = diff1;
                if (diff2 > result)
                    result = diff2;
                if (diff3 > result)
                    result = diff3;

                mainField.Data[i] = result;
            }

            return mainField;
        }

        private static TaSdkField TrueRangeParallel(TaSdkField high, TaSdkField low, TaSdkField close, string name)
        {
            int size = GetSize(high);

            TaSdkField mainField = new TaSdkField(size, name);

            // Each iteration reads only inputs and writes only its own output slot, so iterations
            // share no mutable state and may run in any order.
            Parallel.For(1, size, new Action<int>((i) =>
            {
                double diff1 = (double)(high.Data[i] - low.Data[i]);

                double diff2 = (double)(high.Data[i] - close.Data[i - 1]);

                diff2 = Math.Abs(diff2);

                double diff3 = (double)(close.Data[i - 1] - low.Data[i]);

                diff3 = Math.Abs(diff3);

                double result = 0;
                if (diff1 > result)
                    result = diff1;
                if (diff2 > result)
                    result = diff2;
                if (diff3 > result)
                    result = diff3;

                mainField.Data[i] = result;
            }));

            return mainField;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField TrueRange(TaSdkField high, TaSdkField low, TaSdkField close)
        {
            return TrueRange(high, low, close, string.Empty);
        }
    }
}
