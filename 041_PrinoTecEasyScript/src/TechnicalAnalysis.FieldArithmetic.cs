/*
 * Element-wise arithmetic on TaSdkField series: sums, differences and products of two fields or of
 * a field and a scalar, plus helpers that report a series length. Each arithmetic method sizes a
 * new result from one operand's DataLength and fills the indices from startIndex to the end. It
 * never writes the indices before startIndex, so they keep whatever the constructor put there.
 * When System.Numerics vectors are hardware accelerated, blocks of Vector<double>.Count elements
 * are processed together and a scalar loop finishes the remainder; otherwise a plain scalar loop
 * runs. Field-to-field versions read b.Data at the same indices as a, so b must hold at least as
 * many values as a's length.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Numerics;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;

namespace PrinoTec.EasyScript
{
	public static partial class TechnicalAnalysis
	{
        /// <summary>
        /// Length of the series stored under the predefined Close field name. It returns 0 when the
        /// lookup yields nothing or something that is not a TaSdkField, when its Data is null, or
        /// when MathHelpers.size reports fewer than one element.
        /// </summary>
        public static int GetSize(ConcurrentDictionary<string, TaSdkField> ohlcv)
		{
            var item = GetField(Script.PredefinedFieldsNames[Script.PredefinedRecorsetFields.Close], ohlcv);
            if (item is TaSdkField)
            {
                if (item.Data == null) return 0;
                if (MathHelpers.size(item.Data) < 1) return 0;
                return MathHelpers.size(item.Data);
            }
            return 0;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static int GetSize(TaSdkField f)
		{
            // A null field counts as empty, so callers can size an optional operand without
            // checking it first; otherwise the field's own DataLength is used as is.
            if (f == null) return 0;
            return f.DataLength;
        }

        public static TaSdkField Sum(TaSdkField a, TaSdkField b, int startIndex = 0)
		{
			// The result length follows a, not b, so a shorter b fails on indexing rather than
			// shortening the result.
			int n = a.DataLength;
            TaSdkField res = new TaSdkField(n);
            // A startIndex past the end returns the new field with nothing written; a startIndex
            // equal to n also writes nothing, because both loops are then empty.
            if (n < startIndex) return res;

            if (System.Numerics.Vector.IsHardwareAccelerated)
            {
                int count = Vector<double>.Count;
                int index = startIndex;
                // The strict comparison hands the last block to the scalar tail even when it would
                // fit exactly. With Count 4, n 10 and startIndex 0, the vector steps cover 0-3 and
                // 4-7 and the tail handles 8 and 9. With n 8, only 0-3 is vectorised and 4-7 run
                // scalar.
                while (index < n - count)
                {
                    var v0 = new System.Numerics.Vector<double>(a.Data, index);
                    var v1 = new System.Numerics.Vector<double>(b.Data, index);
                    var v2 = v0 + v1;
                    // CopyTo writes Count consecutive values starting at index, and the loop guard
                    // keeps index plus Count below n.
                    v2.CopyTo(res.Data, index);
                    index += count;
                }
                for (; index < n; index++)
                {
                    res.Data[index] = a.Data[index] + b.Data[index];
                }
                return res;
            }
            for (int i = startIndex; i < n; i++)
            {
                res.Data[i] = a.Data[i] + b.Data[i];
            }
            return res;
        }

		public static TaSdkField Sum(TaSdkField a, double b, int startIndex = 0)
		{
			int n = a.DataLength;
            TaSdkField res = new TaSdkField(n);
            if (n < startIndex) return res;

            if (System.Numerics.Vector.IsHardwareAccelerated)
            {
                int count = Vector<double>.Count;
                // The scalar b is broadcast into every lane once, outside the loop, so each step
                // is a single vector add.
                var v0 = new System.Numerics.Vector<double>(b);
                int index = startIndex;
                while (index < n - count)
                {
                    var v1 = new System.Numerics.Vector<double>(a.Data, index) + v0;
                    v1.CopyTo(res.Data, index);
                    index += count;
                }
                for (; index < n; index++)
                {
                    res.Data[index] = a.Data[index] + b;
                }
            }
            else
            {
                for (int i = startIndex; i < n; i++)
                {
                    res.Data[i] = a.Data[i] + b;
                }
            }
            return res;
        }

        public static TaSdkField Difference(TaSdkField a, TaSdkField b, int startIndex = 0)
		{
			int n = a.DataLength;
            TaSdkField res = new TaSdkField(n);
            if (n < startIndex) return res;

            if (System.Numerics.Vector.IsHardwareAccelerated)
            {
                int count = Vector<double>.Count;
                int index = startIndex;
                while (index < n - count)
                {
                    var v0 = new System.Numerics.Vector<double>(a.Data, index);
                    var v1 = new System.Numerics.Vector<double>(b.Data, index);
                    var v2 = v0 - v1;
                    v2.CopyTo(res.Data, index);
                    index += count;
                }
                for (; index < n; index++)
                {
                    res.Data[index] = a.Data[index] - b.Data[index];
                }
                return res;
            }
            // Scalar path used when vector acceleration is off; it covers exactly the indices the
            // vector and tail loops would.
            for (int i = startIndex; i < n; i++)
            {
                res.Data[i] = a.Data[i] - b.Data[i];
            }
            return res;
        }

		public static TaSdkField Difference(TaSdkField a, double b, int startIndex = 0)
		{
			int n = a.DataLength;
            TaSdkField res = new TaSdkField(n);
            if (n < startIndex) return res;
            if (System.Numerics.Vector.IsHardwareAccelerated)
            {
                int count = Vector<double>.Count;
                var v0 = new System.Numerics.Vector<double>(b);
                int index = startIndex;
                while (index < n - count)
                {
                    var v1 = new System.Numerics.Vector<double>(a.Data, index) - v0;
                    v1.CopyTo(res.Data, index);
                    index += count;
                }
                for (; index < n; index++)
                    res.Data[index] = a.Data[index] - b;
            }
            else
            {
                for (int i = startIndex; i < n; i++)
                    res.Data[i] = a.Data[i] - b;
            }
            return res;
        }
		
		public static TaSdkField Difference(double a, TaSdkField b, int startIndex = 0)
		{
			// Here the series is the right operand, so the length comes from b and each element is
			// a minus b[i]. The operand order matters because subtraction is not commutative.
			int n = b.DataLength;
            TaSdkField res = new TaSdkField(n);
            if (n < startIndex) return res;
            if (System.Numerics.Vector.IsHardwareAccelerated)
            {
                int count = Vector<double>.Count;
                var v0 = new System.Numerics.Vector<double>(a);
                int index = startIndex;
                while (index < n - count)
                {
                    var v1 = new System.Numerics.Vector<double>(b.Data, index);
                    // The broadcast a minus each lane of b, matching the scalar a - b.Data[index]
                    // used in the tail.
                    var v2 = v0 - v1;
                    v2.CopyTo(res.Data, index);
                    index += count;
                }
                for (; index < n; index++)
                    res.Data[index] = a - b.Data[index];
            }
            else
            {
                for (int i = startIndex; i < n; i++)
                    res.Data[i] = a - b.Data[i];
            }
            return res;
        }

		public static TaSdkField Multiply(TaSdkField a, TaSdkField b, int startIndex = 0)
		{
			int n = a.DataLength;
            TaSdkField res = new TaSdkField(n);
            if (n < startIndex) return res;
            // Same block-and-tail scheme as Sum. Unlike the field-to-field Sum and Difference,
            // this branch falls through to the shared return instead of returning early.
            if (System.Numerics.Vector.IsHardwareAccelerated)
            {
                int count = Vector<double>.Count;
                int index = startIndex;
                while (index < n - count)
                {
                    var v0 = new System.Numerics.Vector<double>(a.Data, index);
                    var v1 = new System.Numerics.Vector<double>(b.Data, index);
                    var v2 = v0 * v1;
                    v2.CopyTo(res.Data, index);
                    index += count;
                }
                for (; index < n; index++)
                    res.Data[index] = a.Data[index] * b.Data[index];
            }
            else
            {
                for (int i = startIndex; i < n; i++)
                    res.Data[i] = a.Data[i] * b.Data[i];
            }
            return res;
        }

        public static TaSdkField Multiply(TaSdkField a, double b, int startIndex = 0)
		{
			int n = a.DataLength;
            TaSdkField res = new TaSdkField(n);
            if (n < startIndex) return res;
            if (System.Numerics.Vector.IsHardwareAccelerated)
            {
                int count = Vector<double>.Count;
                // b is broadcast once; multiplying by zero still yields NaN for NaN or infinite
                // elements of a, in both paths.
                var v0 = new System.Numerics.Vector<double>(b);
                int index = startIndex;
                while (index < n - count)
                {
                    var v1 = new System.Numerics.Vector<double>(a.Data, index) * v0;
                    v1.CopyTo(res.Data, index);
                    index += count;
                }
                for (; index < n; index++)
                    res.Data[index] = a.Data[index] * b;
            }
            else
            {
                for (int i = startIndex; i < n; i++)
                    res.Data[i] = a.Data[i] * b;
            }
            return res;
        }
	}
}
