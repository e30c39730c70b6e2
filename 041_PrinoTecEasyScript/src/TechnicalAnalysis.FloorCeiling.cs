/*
 * Applies rounding, truncation and sign functions to every element of a series, and takes the
 * element-wise maximum of up to eight series. The TaSdkField overloads allocate a new field sized
 * to the source's DataLength and fill it index by index. The Variable overloads write into a
 * caller-supplied result, setting the scalar Value first and then each Field element. MaxOf uses
 * System.Numerics vectors when the hardware accelerates them and Parallel.For otherwise.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {

        /// <summary>
        /// Math.Sign yields -1, 0 or 1 for each element and throws ArithmeticException if an
        /// element is NaN.
        /// </summary>
        public static TaSdkField Sign(TaSdkField source)
        {
            var datatotal = source.DataLength;
            TaSdkField result = new TaSdkField(datatotal);
            for (int index = 0; index < datatotal; index++)
                result.Data[index] = Math.Sign(source.Data[index]);
            return result;
        }

        /// <summary>
        /// Writes into result rather than allocating, so result.Field must hold at least
        /// source.FieldLength elements. Value is updated even when there are no Field elements.
        /// </summary>
        public static void Sign(Variable source, Variable result)
        {
            var arraytotal = source.FieldLength;
            result.Value = Math.Sign(source.Value);
            if (arraytotal< 1) return;
            for (int index = 0; index < arraytotal; index++)
                result.Field[index] = Math.Sign(source.Field[index]);
        }

        public static TaSdkField Ceiling(TaSdkField source)
        {
            var datatotal = source.DataLength;
            TaSdkField result = new TaSdkField(datatotal);
            for (int index = 0; index < datatotal; index++)
                result.Data[index] = Math.Ceiling(source.Data[index]);
            return result;
        }

        /// <summary>
        /// Rounds the scalar and every field element up, so -2.5 becomes -2 and 2.1 becomes 3.
        /// </summary>
        public static void Ceiling(Variable source, Variable result)
        {
            var arraytotal = source.FieldLength;
            result.Value = Math.Ceiling(source.Value);
            if (arraytotal < 1) return;
            for (int index = 0; index < arraytotal; index++)
                result.Field[index] = Math.Ceiling(source.Field[index]);
        }

        public static TaSdkField Floor(TaSdkField source)
        {
            var datatotal = source.DataLength;
            TaSdkField result = new TaSdkField(datatotal);
            for (int index = 0; index < datatotal; index++)
                result.Data[index] = Math.Floor(source.Data[index]);
            return result;
        }

        /// <summary>
        /// Rounds down rather than toward zero, so -2.5 becomes -3, unlike IntegerPortion.
        /// </summary>
        public static void Floor(Variable source, Variable result)
        {
            var arraytotal = source.FieldLength;
            result.Value =   Math.Floor(source.Value);
            if (arraytotal < 1) return;
            for (int index = 0; index < arraytotal; index++)
                result.Field[index] = Math.Floor(source.Field[index]);
        }
        /// <summary>
        /// Subtracting the truncated value keeps the sign of the input: 2.75 gives 0.75 and -2.75
        /// gives -2.75 - (-2) = -0.75.
        /// </summary>
        public static TaSdkField FractionalPortion(TaSdkField source)
        {
            var datatotal = source.DataLength;
            TaSdkField result = new TaSdkField(datatotal);
            for (int index = 0; index < datatotal; index++)
                result.Data[index] = source.Data[index] - Math.Truncate(source.Data[index]);
            return result;
        }

        /// <summary>
        /// Truncation goes toward zero, so -2.75 gives -2, whereas Floor would give -3.
        /// </summary>
        public static TaSdkField IntegerPortion(TaSdkField source)
        {
            var datatotal = source.DataLength;
            TaSdkField result = new TaSdkField(datatotal);
            for (int index = 0; index < datatotal; index++)
                result.Data[index] = Math.Truncate(source.Data[index]);
            return result;
        }

     
        /// <summary>
        /// v1 and v2 are required; v3 to v8 are optional. Indices below startIndex are never
        /// written and keep whatever the new field holds.
        /// </summary>
        public static TaSdkField MaxOf(TaSdkField v1, TaSdkField v2, TaSdkField v3, TaSdkField v4, TaSdkField v5, TaSdkField v6, TaSdkField v7, TaSdkField v8, int startIndex = 0)
        {
			TaSdkField v0 = null;
			// A null v1 gives null. The checks after the allocation instead return an empty field
			// of v1's length, with no maximum computed.
			if (v1 == null) return v0;
			var total = v1.DataLength;
			v0 = new TaSdkField(total);
			if (v2 == null) return v0;
			if (v2.DataLength != total) return v0;
			if (startIndex > total - 1) return v0;

             var vectorsize = System.Numerics.Vector<double>.Count;          
            var index = startIndex;
			// Optional inputs whose length differs from v1 are dropped without notice, so they
			// take no part in the maximum.
			if (v3 != null)
				if (v3.DataLength != total) v3 = null;

			if (v4 != null)
				if (v4.DataLength != total) v4 = null;

			if (v5 != null)
				if (v5.DataLength != total) v5 = null;

			if (v6 != null)
				if (v6.DataLength != total) v6 = null;

			if (v7 != null)
				if (v7.DataLength != total) v7 = null;

			if (v8 != null)
				if (v8.DataLength != total) v8 = null;
			if (System.Numerics.Vector.IsHardwareAccelerated)
			{
				
                // The strict comparison keeps each vector load within bounds, because index +
                // vectorsize stays below total. With total 8, vectorsize 4 and startIndex 0, the
                // loop covers 0 to 3 and the scalar loop covers 4 to 7.
                while (index < total - vectorsize)
                {           
                    var a = new System.Numerics.Vector<double>(v1.Data, index);
                    var b = new System.Numerics.Vector<double>(v2.Data, index);
                    System.Numerics.Vector<double> c = System.Numerics.Vector.Max(a, b);
                    if (v3 != null) c = System.Numerics.Vector.Max(c, new System.Numerics.Vector<double>(v3.Data, index));
                    if (v4 != null) c = System.Numerics.Vector.Max(c, new System.Numerics.Vector<double>(v4.Data, index));
                    if (v5 != null) c = System.Numerics.Vector.Max(c, new System.Numerics.Vector<double>(v5.Data, index));
                    if (v6 != null) c = System.Numerics.Vector.Max(c, new System.Numerics.Vector<double>(v6.Data, index));
                    if (v7 != null) c = System.Numerics.Vector.Max(c, new System.Numerics.Vector<double>(v7.Data, index));
                    if (v8 != null) c = System.Numerics.Vector.Max(c, new System.Numerics.Vector<double>(v8.Data, index));
                    c.CopyTo(v0.Data, index);
                    index += vectorsize;
                }
                // Handles the tail that no full vector fits, repeating the same fold of optional
                // inputs one element at a time.
                while (index < total)
                {
                    v0.Data[index] = Math.Max(v1.Data[index], v2.Data[index]);
                    if (v3 != null) v0.Data[index] = Math.Max(v0.Data[index], v3.Data[index]);
                    if (v4 != null) v0.Data[index] = Math.Max(v0.Data[index], v4.Data[index]);
                    if (v5 != null) v0.Data[index] = Math.Max(v0.Data[index], v5.Data[index]);
                    if (v6 != null) v0.Data[index] = Math.Max(v0.Data[index], v6.Data[index]);
                    if (v7 != null) v0.Data[index] = Math.Max(v0.Data[index], v7.Data[index]);
                    if (v8 != null) v0.Data[index] = Math.Max(v0.Data[index], v8.Data[index]);
                    index++;

                }
            }
            else
            {
                // Each iteration writes only its own slot v0.Data[i], so the parallel iterations
                // share no element.
                Parallel.For(startIndex, total, i =>
                {
                    v0.Data[i] = Math.Max(v1.Data[i], v2.Data[i]);
                    if (v3 != null) v0.Data[i] = Math.Max(v0.Data[i], v3.Data[i]);
                    if (v4 != null) v0.Data[i] = Math.Max(v0.Data[i], v4.Data[i]);
                    if (v5 != null) v0.Data[i] = Math.Max(v0.Data[i], v5.Data[i]);
                    if (v6 != null) v0.Data[i] = Math.Max(v0.Data[i], v6.Data[i]);
                    if (v7 != null) v0.Data[i] = Math.Max(v0.Data[i], v7.Data[i]);
                    if (v8 != null) v0.Data[i] = Math.Max(v0.Data[i], v8.Data[i]);
                });

            }
            return v0;
        }


    }

}
