/*
 * Per-index helpers that fill one slot of a target series from other series: fold chains that pass
 * up to eight sources through ComputeMaximum or SelectMinOrPower and end in Math.Max or Math.Min,
 * an element-wise difference, an element-wise mean, and two lookups that return a stored field.
 * Each class holds its inputs and output in public fields, so those must be assigned before its
 * method is called. Each method touches only the given index, which must be valid for every array
 * it reads. Null optional sources are skipped, and in the two Variable-based classes a source
 * whose FieldLength differs from ExpectedLength is skipped as well.
 */
using System;

namespace PrinoTec.EasyScript 
{ 
    public static partial class TechnicalAnalysis
    {
        private sealed partial class FieldBag
        {
            /// <summary>
            /// Builds OpenSeries at index as a running value. The first step combines CloseSeries
            /// and HighSeries, and each later step combines one more present series with the value
            /// already stored. The order of the steps therefore fixes what each helper call
            /// receives. CloseSeries, HighSeries and OpenSeries are read without null checks and
            /// must be set. LowSeries, Source3, Source4, SignalSeries, MomentumSeries and
            /// RangeSeries are optional.
            /// </summary>
            internal void Accumulate(int index)
            {
                // Overwrites OpenSeries instead of combining with its old value, so whatever it
                // held at this index before the call is discarded.
                OpenSeries.Data[index] = SerializationSupport.ComputeMaximum(CloseSeries.Data[index], HighSeries.Data[index], 41, 1);
                if (LowSeries != null)
                    OpenSeries.Data[index] = SerializationSupport.ComputeMaximum(OpenSeries.Data[index], LowSeries.Data[index], 269, 293);
                if (Source3 != null)
                    OpenSeries.Data[index] = SerializationSupport.ComputeMaximum(OpenSeries.Data[index], Source3.Data[index], 460, 484);
                if (Source4 != null)
                    OpenSeries.Data[index] = SerializationSupport.ComputeMaximum(OpenSeries.Data[index], Source4.Data[index], 189, 149);
                if (SignalSeries != null)
                    OpenSeries.Data[index] = SerializationSupport.ComputeMaximum(OpenSeries.Data[index], SignalSeries.Data[index], 617, 577);
                if (MomentumSeries != null)
                    OpenSeries.Data[index] = SerializationSupport.ComputeMaximum(OpenSeries.Data[index], MomentumSeries.Data[index], 423, 399);
                if (RangeSeries != null)
                    OpenSeries.Data[index] = Math.Max(OpenSeries.Data[index], RangeSeries.Data[index]);
            }
        }

        private sealed class MaxFieldCalc
        {
            public Variable Target;
            public Variable Source1;
            public Variable Source2;
            public Variable Source3;
            /// <summary>
            /// Length that a source's FieldLength must equal for Source3 to Source8 to take part.
            /// It is never compared with Source1 or Source2.
            /// </summary>
            public int ExpectedLength;
            public Variable Source4;
            public Variable Source5;
            public Variable Source6;
            public Variable Source7;
            public Variable Source8;

            /// <summary>
            /// Runs the same fold as FieldBag.Accumulate, but over Variable.Field arrays into
            /// Target. Source1 and Source2 are always used and must be non-null.
            /// </summary>
            internal void ApplyAcrossFields(int index)
            {
                Target.Field[index] = SerializationSupport.ComputeMaximum(Source1.Field[index], Source2.Field[index], 208, 248);
                // A source that is set but has a different FieldLength is skipped without any
                // error, so the result then covers fewer inputs.
                if (Source3 != null && Source3.FieldLength == ExpectedLength)
                    Target.Field[index] = SerializationSupport.ComputeMaximum(Target.Field[index], Source3.Field[index], 365, 325);
                if (Source4 != null && Source4.FieldLength == ExpectedLength)
                    Target.Field[index] = SerializationSupport.ComputeMaximum(Target.Field[index], Source4.Field[index], 671, 695);
                if (Source5 != null && Source5.FieldLength == ExpectedLength)
                    Target.Field[index] = SerializationSupport.ComputeMaximum(Target.Field[index], Source5.Field[index], 617, 577);
                if (Source6 != null && Source6.FieldLength == ExpectedLength)
                    Target.Field[index] = SerializationSupport.ComputeMaximum(Target.Field[index], Source6.Field[index], 665, 689);
                if (Source7 != null && Source7.FieldLength == ExpectedLength)
                    Target.Field[index] = SerializationSupport.ComputeMaximum(Target.Field[index], Source7.Field[index], 341, 381);
                if (Source8 != null && Source8.FieldLength == ExpectedLength)
                    Target.Field[index] = Math.Max(Target.Field[index], Source8.Field[index]);
            }
        }

        internal sealed class MinFieldClosure
        {
            public TaSdkField Target;
            public TaSdkField Source1;
            public TaSdkField Source2;
            public TaSdkField Source3;
            public TaSdkField Source4;
            public TaSdkField Source5;
            public TaSdkField Source6;
            public TaSdkField Source7;
            public TaSdkField Source8;

            /// <summary>
            /// Folds Source1 and Source2, then each non-null Source3 to Source8, into Target.Data
            /// at index through SelectMinOrPower. Each step takes the value stored by the previous
            /// one, and Source8 is applied with Math.Min. Unlike MinFieldCalc, this class has no
            /// length check.
            /// </summary>
            internal void AccumulateMin(int index)
            {
                Target.Data[index] = Constants.SelectMinOrPower(Source1.Data[index], Source2.Data[index], 90, 107);
                if (Source3 != null)
                    Target.Data[index] = Constants.SelectMinOrPower(Target.Data[index], Source3.Data[index], 36, 21);
                if (Source4 != null)
                    Target.Data[index] = Constants.SelectMinOrPower(Target.Data[index], Source4.Data[index], 485, 468);
                if (Source5 != null)
                    Target.Data[index] = Constants.SelectMinOrPower(Target.Data[index], Source5.Data[index], 658, 675);
                if (Source6 != null)
                    Target.Data[index] = Constants.SelectMinOrPower(Target.Data[index], Source6.Data[index], 79, 126);
                if (Source7 != null)
                    Target.Data[index] = Constants.SelectMinOrPower(Target.Data[index], Source7.Data[index], 877, 860);
                if (Source8 != null)
                    Target.Data[index] = Math.Min(Target.Data[index], Source8.Data[index]);
            }
        }

        private sealed class MinFieldCalc
        {
            public Variable Target;
            public Variable Source1;
            public Variable Source2;
            public Variable Source3;
            public int ExpectedLength;
            public Variable Source4;
            public Variable Source5;
            public Variable Source6;
            public Variable Source7;
            public Variable Source8;

            /// <summary>
            /// Works like AccumulateMin, but on Variable fields. Source3 to Source8 count only when
            /// they are non-null and their FieldLength equals ExpectedLength; otherwise Target
            /// keeps the value from the earlier steps.
            /// </summary>
            internal void AccumulateMinFields(int index)
            {
                Target.Field[index] = Constants.SelectMinOrPower(Source1.Field[index], Source2.Field[index], 896, 945);
                if (Source3 != null && Source3.FieldLength == ExpectedLength)
                    Target.Field[index] = Constants.SelectMinOrPower(Target.Field[index], Source3.Field[index], 149, 164);
                if (Source4 != null && Source4.FieldLength == ExpectedLength)
                    Target.Field[index] = Constants.SelectMinOrPower(Target.Field[index], Source4.Field[index], 910, 959);
                if (Source5 != null && Source5.FieldLength == ExpectedLength)
                    Target.Field[index] = Constants.SelectMinOrPower(Target.Field[index], Source5.Field[index], 657, 672);
                if (Source6 != null && Source6.FieldLength == ExpectedLength)
                    Target.Field[index] = Constants.SelectMinOrPower(Target.Field[index], Source6.Field[index], 495, 478);
                if (Source7 != null && Source7.FieldLength == ExpectedLength)
                    Target.Field[index] = Constants.SelectMinOrPower(Target.Field[index], Source7.Field[index], 256, 305);
                if (Source8 != null && Source8.FieldLength == ExpectedLength)
                    Target.Field[index] = Math.Min(Target.Field[index], Source8.Field[index]);
            }
        }

        private sealed class FieldLookup
        {
            public TaSdkField Result;

            /// <summary>
            /// Ignores both name and field and always returns Result.
            /// </summary>
            internal TaSdkField GetField2(string name, TaSdkField field)
            {
                return Result;
            }
        }

        private sealed class FieldResolver3
        {
            public TaSdkField Fallback;

            /// <summary>
            /// Like GetField2, returns Fallback whatever name and field are passed.
            /// </summary>
            internal TaSdkField ResolveField(string name, TaSdkField field)
            {
                return Fallback;
            }
        }

        private sealed class SubtractCalc
        {
            public TaSdkField Target;
            public TaSdkField Minuend;
            public TaSdkField Subtrahend;

            /// <summary>
            /// Computes an element-wise difference at one index; for example, Minuend 10 and
            /// Subtrahend 4 give 6. No other index is touched.
            /// </summary>
            internal void SubtractSeries(int index)
            {
                Target.Data[index] = Minuend.Data[index] - Subtrahend.Data[index];
            }
        }

        internal sealed class AverageCalc
        {
            public TaSdkField Target;
            public TaSdkField First;
            public TaSdkField Second;

            /// <summary>
            /// Computes the mean of the two inputs at index; for example, 3 and 5 give (3 + 5) *
            /// 0.5 = 4.
            /// </summary>
            internal void AverageSeries(int index)
            {
                Target.Data[index] = (First.Data[index] + Second.Data[index]) * 0.5;
            }
        }
    }
}
