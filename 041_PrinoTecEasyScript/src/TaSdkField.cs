/*
 * Holds a named series of doubles in the public Data array and offers ways to build, trim, fill,
 * sum and index it. Constructors allocate Data from a record count, copy it from a list, an array
 * or a Variable, or align a Variable's Field to a requested size by its tail. Value, DataLength
 * and the indexer treat a null or empty Data as zero-valued rather than throwing. The fill and sum
 * helpers use System.Numerics vectors only when hardware acceleration is on and the series exceeds
 * twenty vector widths, and use plain loops otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Threading.Tasks;

namespace PrinoTec.EasyScript
{
    public partial class TaSdkField
    {
        public string Name;

        private string alias;

        /// <summary>
        /// Reading falls back to Name whenever the stored alias is null or empty, so the
        /// constructors' Alias = string.Empty makes Alias read as Name until a non-empty alias is
        /// set.
        /// </summary>
        public string Alias
        {
            get
            {
                if (string.IsNullOrEmpty(alias))
                    return Name;
                return alias;
            }
            set
            {
                alias = value;
            }
        }

        public double[] Data; // Data series of the indcator or oscillator

        /// <summary>
        /// Returns the most recent entry, the last element, or 0.0 when Data is null or has no
        /// elements.
        /// </summary>
        public double Value
        {
            get
            {
                if (Data == null)
                    return default;
                else if (Data.Length < 1)
                    return default;
                else
                    return Data[Data.Length - 1];
            }
        }

        /// <summary>
        /// Reports 0 for a null Data so the helpers below can test length without their own null
        /// checks.
        /// </summary>
        public int DataLength
        {
            get
            {
                if (Data == null)
                    return 0;
                return Data.Length;
            }
        }

        public TaSdkField()
        {
            Name = string.Empty;
            Alias = string.Empty;
            Data = null;
        }

        public TaSdkField(string name)
        {
            Name = name;
            Alias = string.Empty;
            Data = null;
        }

        public TaSdkField(int recordCount)
        {
            // A count below 1 leaves Data null rather than allocating an empty array.
            if (recordCount >= 1)
                Data = new double[recordCount];
            else
                Data = null;
            Name = string.Empty;
            Alias = string.Empty;
        }

        public TaSdkField(int recordCount, string name)
        {
            if (recordCount >= 1)
                Data = new double[recordCount];
            else
                Data = null;
            Name = name;
            Alias = string.Empty;
        }

        // e.g.  var V1 = new TaSdkField(rC, "V_1", 1.22)    OR  var V1 = new TaSdkField(rC, "V_1", double.NaN)
        public TaSdkField(int recordCount, string name, double initialValue)
        {
            if (recordCount >= 1)
            {
                Data = new double[recordCount];
                // FillAll must run after Data is allocated, because it returns early when
                // DataLength is 0.
                FillAll(initialValue);
            }
            else
                Data = null;
            Name = name;
            Alias = string.Empty;
        }

        /// <summary>
        /// Constructs a C# array from a PrinoTec.EasyScript Variable.
        /// </summary>
        public TaSdkField(Variable v)
        {
            Name = v.Name;
            Alias = string.Empty;

            // A Variable with a null or empty Field becomes a one-element series holding v.Value;
            // otherwise every Field element is copied into a new array.
            int vDataLength = v.Field?.Length ?? 0;
            if (vDataLength < 1)
            {
                Data = new double[1];
                Data[0] = v.Value;
            }
            else
            {
                Data = new double[vDataLength];
                System.Array.Copy(v.Field, Data, vDataLength);
            }
        }


        /// <summary>
        /// Constructs a C# array from a collection of 'doubles'.
        /// </summary>
        public TaSdkField(List<double> dataList)
        {
            Name = string.Empty;
            Alias = string.Empty;
            // A null list leaves Data null, so DataLength is 0 and Value reads 0.0.
            if (dataList == null)
                Data = default;
            else
                Data = dataList.ToArray();
        }


        /// <summary>
        /// Constructs a C# array from a 'double' ARRAY.
        /// </summary>
        public TaSdkField(double[] dataList)
        {
            Name = string.Empty;
            Alias = string.Empty;
            if (dataList == null)
                Data = default;
            else
            {
                // Copies the values into a new array, so later writes to the caller's array do not
                // change Data.
                Data = new double[dataList.Length];
                System.Array.Copy(dataList, Data, dataList.Length);
            }
        }

        /// <summary>
        /// Constructs a C# array from a PrinoTec.EasyScript Variable.
        /// </summary>
        public TaSdkField(Variable v, int size)
        {
            // With a null Variable the constructor returns at once, leaving Name, the alias and
            // Data at their null defaults.
            if (v == null)
                return;

            Name = v.Name;
            Alias = string.Empty;


            if (size > 0)
            {
                int vDataLength = 0;
                if (v.Field != null)
                    vDataLength = v.Field.Length;
                
                // Three cases: no Field fills every slot with v.Value, an equal length copies
                // straight across, and a different length aligns the two arrays at their ends.
                if (vDataLength == 0)
                {
                    Data = new double[size];
                    FillAll(v.Value);
                }
                else if (vDataLength == size)
                {
                    Data = new double[size];
                    System.Array.Copy(v.Field, Data, size);
                }
                else
                {
                    Data = new double[size];

                    // A longer Field keeps only its newest values: Field length 10 and size 4 give
                    // differenceValue 6, so Data[0..3] receives Field[6..9].
                    if (vDataLength > size)
                    {
                        int differenceValue = vDataLength - size;
                        Parallel.For(0, size, i =>
                        {
                            int vi = i + differenceValue;
                            Data[i] = v.Field[vi];
                        });
                    }

                    // A shorter Field is right-aligned: Field length 3 and size 5 give
                    // differenceValue 2, so Data[2..4] receives Field[0..2] and Data[0..1] stay
                    // 0.0.
                    if (vDataLength < size)
                    {
                        int differenceValue = size - vDataLength;
                        Parallel.For(differenceValue, size, i =>
                        {
                            int vi = i - differenceValue;
                            Data[i] = v.Field[vi];
                        });
                    }
                }
            }
            else
                Data = null;
        }

        /// <summary>
        /// Keeps the last size elements in a new array; 10 elements with size 3 copy Data[7..9].
        /// When DataLength is already at most size, nothing changes.
        /// </summary>
        internal void KeepTail(int size)
        {
            if (DataLength <= size)
                return;

            double[] newData = new double[size];
            var differenceValue = DataLength - size;
            Array.Copy(Data, differenceValue, newData, 0, size);
            Data = newData;
        }

        internal double Average()
        {
            int length = DataLength;

            // An empty or null series averages to 0.0 instead of dividing by zero.
            if (length < 1)
                return 0.0;

            double sum = Sum();

            return sum / length;
        }

        internal double Sum()
        {
            int length = DataLength;

            if (length < 1)
                return 0.0;

            var sum = default(double);

            // The vectorized path adds elements in a different order than Data.Sum, so rounding
            // can make the two results differ slightly.
            if (length > Vector<double>.Count * 20 && Vector.IsHardwareAccelerated)
            {
                Vector<double> vSum = Vector<double>.Zero;
                int start = 0;
                // The loop stops while at most one vector width remains: with Count 4 and length
                // 100, vectors cover 0..95 and the scalar loop adds 96..99.
                while (start < length - Vector<double>.Count)
                {
                    var v = new Vector<double>(Data, start);
                    vSum += v;
                    start += Vector<double>.Count;
                }

                // Adds the lanes of the vector accumulator into the scalar total.
                int j = 0;
                while (j < Vector<double>.Count)
                {
                    sum += vSum[j];
                    j++;
                }

                while (start < length)
                {
                    sum += Data[start];
                    start++;
                }

            }
            else
                sum = Data.Sum();

            return sum;
        }

        /// <summary>
        /// Writes value into the first index - 1 elements, Data[0..index-2]; index 4 sets elements
        /// 0, 1 and 2. An index below 1 or at or past DataLength changes nothing.
        /// </summary>
        internal void SetRange(int index, double value = 0.0)
        {
            if ((index < 1) || (index >= DataLength))
                return;

            // Only exactly 0.0 or -0.0 are smaller in magnitude than double.Epsilon, so only zero
            // takes the Array.Clear path; NaN goes through the loops.
            if (Math.Abs(value) < double.Epsilon)
            {
                Array.Clear(Data, 0, index - 1);
                return;
            }

            var size = index - 1;
            int a = Vector<double>.Count;
            var start = 0;
            if (size > 20 * a && Vector.IsHardwareAccelerated)
            {
                var vValue = new Vector<double>(value);
                // Each CopyTo writes a full vector width at start, and the condition keeps that
                // write inside the first size elements; the scalar loop below finishes the rest.
                while (start < size - a)
                {
                    vValue.CopyTo(Data, start);
                    start += a;
                }
            }

            while (start < size)
            {
                Data[start] = value;
                start++;
            }
        }

        /// <summary>
        /// Sets every element to value, clearing for zero, using a scalar loop for short series or
        /// without acceleration, and vector stores plus a scalar tail otherwise.
        /// </summary>
        internal void FillAll(double value)
        {
            if (DataLength < 1)
                return;
            if (Math.Abs(value) < double.Epsilon)
            {
                Array.Clear(Data, 0, DataLength);
                return;
            }
            if (!Vector.IsHardwareAccelerated || DataLength <= 20 * Vector<double>.Count)
            {
                var val = default(int);
                while (val < DataLength)
                {
                    Data[val] = value;
                    val++;
                }
                return;
            }

            var w = new Vector<double>(value);
            var pos = default(int);
            int q = Vector<double>.Count;
            while (pos < DataLength - q)
            {
                w.CopyTo(Data, pos);
                pos += q;
            }

            while (pos < DataLength)
            {
                Data[pos] = value;
                pos++;
            }
        }

        #region Indexers

        /// <summary>
        /// Reads never throw: a null or empty Data gives 0.0, and a negative or past-the-end index
        /// returns the last element.
        /// </summary>
        public double this[int index]
        {
            get
            {
                if (Data == null)
                    return default;
                else if (Data.Length < 1)
                    return default;
                else if (index < 0)
                    return Data[Data.Length - 1];
                else if (index >= Data.Length)
                    return Data[Data.Length - 1];
                else
                    return Data[index];
            }
            set
            {
                // Writes to a null Data or to an index outside 0..Length-1 are ignored without
                // error.
                if (Data != null && index >= 0 && index < Data.Length)
                    Data[index] = value;
            }
        }

        #endregion
    }
}
