using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace PrinoTec.EasyScript
{
    /// <summary>
    /// TechnicalAnalysis provides a set of methods for managing and manipulating field data.
    /// It includes methods for retrieving and setting fields, performing calculations on entire fields,
    /// and more. TechnicalAnalysis enhances the capabilities of strategies by enabling access to and manipulation of
    /// custom data series and calculations.
    /// </summary>
    public static partial class TechnicalAnalysis
    {
        /// <summary>
        /// Calculates the maximum value of the specified field between two variables.
        /// </summary>
        /// <param name="v1">The first variable to compare</param>
        /// <param name="v2">The second variable to compare</param>
        /// <param name="v3">The third variable to compare</param>
        /// <param name="v4">The fourth variable to compare</param>
        /// <param name="v5">The fifth variable to compare</param>
        /// <param name="v6">The sixth variable to compare</param>
        /// <param name="v7">The seventh variable to compare</param>
        /// <param name="v8">The eighth variable to compare</param>
        /// <param name="result">The variable to store the result</param>
        /// <param name="startIndex">The bar to start the operation from</param>
        public static void MaxOf(Variable v1, Variable v2, Variable v3, Variable v4, Variable v5, Variable v6, Variable v7, Variable v8, Variable result,
            int startIndex = 0)
        {
            if (v1 == null)
                return;
            if (v2 == null)
                return;

            if (result == null)
                return;

            // v1 sets the bar count, and v2 must match it. The optional series are not
            // length-checked here.
            var count = v1.FieldLength;
            if (v2.FieldLength != count)
                return;

            if (count < 1)
                return;

            // The call returns without changes when startIndex is the last bar or beyond it, or
            // when the series are empty.
            if (startIndex >= count - 1)
                return;

            Parallel.For(startIndex, count,
                dataIndex =>
                {
                    result.Field[dataIndex] = Math.Max(v1.Field[dataIndex], v2.Field[dataIndex]);

                    if (v3 != null)
                        result.Field[dataIndex] = Math.Max(result.Field[dataIndex], v3.Field[dataIndex]);

                    if (v4 != null)
                        result.Field[dataIndex] = Math.Max(result.Field[dataIndex], v4.Field[dataIndex]);

                    if (v5 != null)
                        result.Field[dataIndex] = Math.Max(result.Field[dataIndex], v5.Field[dataIndex]);

                    if (v6 != null)
                        result.Field[dataIndex] = Math.Max(result.Field[dataIndex], v6.Field[dataIndex]);

                    if (v7 != null)
                        result.Field[dataIndex] = Math.Max(result.Field[dataIndex], v7.Field[dataIndex]);

                    if (v8 != null)
                        result.Field[dataIndex] = Math.Max(result.Field[dataIndex], v8.Field[dataIndex]);
                });
        }

        /// <summary>
        /// Calculates the minimum value of the specified field between two variables. Returns a result.
        /// </summary>
        /// <param name="v1">The first variable to compare</param>
        /// <param name="v2">The second variable to compare</param>
        /// <param name="v3">The third variable to compare</param>
        /// <param name="v4">The fourth variable to compare</param>
        /// <param name="v5">The fifth variable to compare</param>
        /// <param name="v6">The sixth variable to compare</param>
        /// <param name="v7">The seventh variable to compare</param>
        /// <param name="v8">The eighth variable to compare</param>
        /// <param name="startIndex">The bar to start the operation from</param>
        [SuppressMessage("ReSharper", "UnusedParameter.Global")]
        public static TaSdkField MinOf(
            TaSdkField v1, TaSdkField v2, TaSdkField v3, TaSdkField v4,
            TaSdkField v5, TaSdkField v6, TaSdkField v7, TaSdkField v8,
            int startIndex = 0)
        {
            // Both v1 and v2 are required. A null for either gives null rather than an empty
            // series, unlike the length checks below, which return a zeroed series.
            if (v1 == null)
                return null;
            if (v2 == null)
                return null;

            var count = v1.DataLength;

            // The result is sized from v1 and zero-filled before any check that can return early.
            // Callers therefore get an all-zero series when v2's length does not match, and bars
            // before startIndex stay zero on every path.
            var result = new TaSdkField(count);

            if (v2.DataLength != count)
                return result;

            // Nothing is computed when startIndex is the last bar or lies beyond it. The result is
            // still returned with the length of v1.
            if (startIndex >= count - 1)
                return result;

            // An optional series whose length differs from v1 is dropped and takes no part in the
            // minimum. This keeps both the vector loads and the scalar reads inside the shared
            // range of 0 to count - 1.
            if (v3 != null && v3.DataLength != count)
                v3 = null;

            if (v4 != null && v4.DataLength != count)
                v4 = null;

            if (v5 != null && v5.DataLength != count)
                v5 = null;

            if (v6 != null && v6.DataLength != count)
                v6 = null;

            if (v7 != null && v7.DataLength != count)
                v7 = null;

            if (v8 != null && v8.DataLength != count)
                v8 = null;

            // without hardware vector support, process the values in parallel
            if (!Engine.StrategyHelpers.HasVectorAcceleration(633, 515))
            {
                Parallel.For(startIndex, count, dataIndex =>
                {
                    // The first two series seed the minimum, and every optional series that is
                    // present is folded in after them.
                    result.Data[dataIndex] = Math.Min(v1.Data[dataIndex], v2.Data[dataIndex]);

                    if (v3 != null)
                        result.Data[dataIndex] = Math.Min(result.Data[dataIndex], v3.Data[dataIndex]);

                    if (v4 != null)
                        result.Data[dataIndex] = Math.Min(result.Data[dataIndex], v4.Data[dataIndex]);

                    if (v5 != null)
                        result.Data[dataIndex] = Math.Min(result.Data[dataIndex], v5.Data[dataIndex]);

                    if (v6 != null)
                        result.Data[dataIndex] = Math.Min(result.Data[dataIndex], v6.Data[dataIndex]);

                    if (v7 != null)
                        result.Data[dataIndex] = Math.Min(result.Data[dataIndex], v7.Data[dataIndex]);

                    if (v8 != null)
                        result.Data[dataIndex] = Math.Min(result.Data[dataIndex], v8.Data[dataIndex]);
                });

                return result;
            }

            var vectorSize = Vector<double>.Count;
            var lastPossibleVectorStart = startIndex;
            // Whole vectors are taken only while a full one fits strictly before count. With count
            // 10, a vector width of 4 and startIndex 0, blocks start at 0 and 4; index 8 fails 8 <
            // 6, so bars 8 and 9 go to the scalar loop. A block ending exactly at count is also
            // left to that loop.
            while (lastPossibleVectorStart < count - vectorSize)
            {
                var vt1 = new Vector<double>(v1.Data, lastPossibleVectorStart);
                var vt2 = new Vector<double>(v2.Data, lastPossibleVectorStart);
                var vTemp = Vector.Min(vt1, vt2);
                if (v3 != null)
                    vTemp = Vector.Min(vTemp, new Vector<double>(v3.Data, lastPossibleVectorStart));
                if (v4 != null)
                    vTemp = Vector.Min(vTemp, new Vector<double>(v4.Data, lastPossibleVectorStart));
                if (v5 != null)
                    vTemp = Vector.Min(vTemp, new Vector<double>(v5.Data, lastPossibleVectorStart));
                if (v6 != null)
                    vTemp = Vector.Min(vTemp, new Vector<double>(v6.Data, lastPossibleVectorStart));
                if (v7 != null)
                    vTemp = Vector.Min(vTemp, new Vector<double>(v7.Data, lastPossibleVectorStart));
                if (v8 != null)
                    vTemp = Vector.Min(vTemp, new Vector<double>(v8.Data, lastPossibleVectorStart));
                // Each block writes its vectorSize results back at the same offset it was read
                // from, so result stays aligned bar for bar with the inputs.
                vTemp.CopyTo(result.Data, lastPossibleVectorStart);
                lastPossibleVectorStart += vectorSize;
            }
            
            // process the remaining values
            while (lastPossibleVectorStart < count)
            {
                result.Data[lastPossibleVectorStart] = Math.Min(v1.Data[lastPossibleVectorStart], v2.Data[lastPossibleVectorStart]);
                if (v3 != null)
                    result.Data[lastPossibleVectorStart] = Math.Min(result.Data[lastPossibleVectorStart], v3.Data[lastPossibleVectorStart]);
                if (v4 != null)
                    result.Data[lastPossibleVectorStart] = Math.Min(result.Data[lastPossibleVectorStart], v4.Data[lastPossibleVectorStart]);
                if (v5 != null)
                    result.Data[lastPossibleVectorStart] = Math.Min(result.Data[lastPossibleVectorStart], v5.Data[lastPossibleVectorStart]);
                if (v6 != null)
                    result.Data[lastPossibleVectorStart] = Math.Min(result.Data[lastPossibleVectorStart], v6.Data[lastPossibleVectorStart]);
                if (v7 != null)
                    result.Data[lastPossibleVectorStart] = Math.Min(result.Data[lastPossibleVectorStart], v7.Data[lastPossibleVectorStart]);
                if (v8 != null)
                    result.Data[lastPossibleVectorStart] = Math.Min(result.Data[lastPossibleVectorStart], v8.Data[lastPossibleVectorStart]);
                lastPossibleVectorStart++;
            }

            return result;
        }

        /// <summary>
        /// Calculates the minimum value of the specified field between two variables.
        /// </summary>
        /// <param name="v1">The first variable to compare</param>
        /// <param name="v2">The second variable to compare</param>
        /// <param name="v3">The third variable to compare</param>
        /// <param name="v4">The fourth variable to compare</param>
        /// <param name="v5">The fifth variable to compare</param>
        /// <param name="v6">The sixth variable to compare</param>
        /// <param name="v7">The seventh variable to compare</param>
        /// <param name="v8">The eighth variable to compare</param>
        /// <param name="result">The variable to store the result</param>
        /// <param name="startIndex">The bar to start the operation from</param>
        public static void MinOf(Variable v1, Variable v2, Variable v3, Variable v4, Variable v5, Variable v6, Variable v7, Variable v8, Variable result,
            int startIndex = 0)
        {
            if (v1 == null)
                return;
            if (v2 == null)
                return;

            if (result == null)
                return;

            // v1 sets the bar count, and v2 must match it. The optional series are not
            // length-checked here.
            var count = v1.FieldLength;
            if (v2.FieldLength != count)
                return;

            if (count < 1)
                return;

            // The call returns without changes when startIndex is the last bar or beyond it, or
            // when the series are empty.
            if (startIndex >= count - 1)
                return;

            Parallel.For(startIndex, count,
                dataIndex =>
                {
                    result.Field[dataIndex] = Math.Min(v1.Field[dataIndex], v2.Field[dataIndex]);

                    if (v3 != null)
                        result.Field[dataIndex] = Math.Min(result.Field[dataIndex], v3.Field[dataIndex]);

                    if (v4 != null)
                        result.Field[dataIndex] = Math.Min(result.Field[dataIndex], v4.Field[dataIndex]);

                    if (v5 != null)
                        result.Field[dataIndex] = Math.Min(result.Field[dataIndex], v5.Field[dataIndex]);

                    if (v6 != null)
                        result.Field[dataIndex] = Math.Min(result.Field[dataIndex], v6.Field[dataIndex]);

                    if (v7 != null)
                        result.Field[dataIndex] = Math.Min(result.Field[dataIndex], v7.Field[dataIndex]);

                    if (v8 != null)
                        result.Field[dataIndex] = Math.Min(result.Field[dataIndex], v8.Field[dataIndex]);
                });
        }

        /// <summary>
        /// Adds a new field to the record set.
        /// </summary>
        /// <param name="name">Name of the field to add.</param>
        /// <param name="size">The size of the field being retrieved.</param>
        /// <param name="recSet">The ConcurrentDictionary containing the fields (i.e. a record set).</param>
        public static TaSdkField AddField(string name, int size, ConcurrentDictionary<string, TaSdkField> recSet)
        {
            TaSdkField field = null;

            if (recSet != null)
            {
                // The new field always starts as zeros of the given length. A negative size makes
                // the array allocation throw.
                field = new TaSdkField
                {
                    Data = new double[size],
                    Name = name
                };

                // atomically add a new value to the ConcurrentDictionary
                recSet.AddOrUpdate(name, field, (key, oldValue) => field);
            }

            // The result is null when no record set is given, and nothing is stored in that case.
            return field;
        }

        /// <summary>
        /// Adds a new field to the record set.
        /// </summary>
        /// <param name="name">Name of the field to add.</param>
        /// <param name="data">The data array for the field.</param>
        /// <param name="recSet">The ConcurrentDictionary containing the fields (i.e. a record set).</param>
        public static TaSdkField AddField(string name, double[] data, ConcurrentDictionary<string, TaSdkField> recSet)
        {
            TaSdkField field = null;

            // Nothing is added when either the record set or the data is null, and the method then
            // returns null.
            if (recSet != null && data != null)
            {
                field = new TaSdkField
                {
                    Data = data,
                    Name = name
                };

                // atomically add a new value to the ConcurrentDictionary
                recSet.AddOrUpdate(name, field, (key, oldValue) => field);
            }

            return field;
        }

        /// <summary>
        /// Gets the specified field data from the record set.
        /// </summary>
        /// <param name="name">The name of the field to return.</param>
        /// <param name="recSet">The ConcurrentDictionary containing the fields (i.e. a record set).</param>
        [SuppressMessage("ReSharper", "ConditionIsAlwaysTrueOrFalse")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField GetField(string name, ConcurrentDictionary<string, TaSdkField> recSet)
        {
            TaSdkField field = null;

            // A null record set is treated the same as a name that is not found. A null name makes
            // TryGetValue throw ArgumentNullException.
            if (recSet != null)
                recSet.TryGetValue(name, out field);

            if (field != null)
                return field;

            return null;
        }

        /// <summary>
        /// Gets the specified field data from the record set.
        /// </summary>
        /// <param name="name">The name of the field to retrieve.</param>
        /// <param name="recSet">The ConcurrentDictionary containing the fields (i.e. a record set).</param>
        /// <param name="size">The size of the field being retrieved.</param>
        [SuppressMessage("ReSharper", "ConditionIsAlwaysTrueOrFalse")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double[] GetFieldData(string name, ConcurrentDictionary<string, TaSdkField> recSet, int size)
        {
            TaSdkField field = null;

            if (recSet != null)
                recSet.TryGetValue(name, out field);

            if (field != null)
                return field.Data;

            // A missing field yields a fresh zeroed array that is not added to the record set.
            // Writes to that array are therefore not seen by later lookups.
            if (size > 0)
                return new double[size];

            // When the field is missing and size is zero or negative, the method returns null.
            return null;
        }
    }
}
