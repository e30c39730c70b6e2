/*
 * Holds a named script value as a scalar Value plus an optional numeric series Field. Each
 * constructor that builds from data copies in or adopts that series and seeds Value with its last
 * element. It then registers the instance in a shared concurrent dictionary under its name. Reads
 * through the indexer or LastValue fall back to Value when there is no series or the index is out
 * of range, while writes out of range are dropped. Clone and ToTaSdkField turn the variable into
 * independent copies or SDK fields.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Numerics;
using Engine;

namespace PrinoTec.EasyScript
{
    public partial class Variable
    {
        /// <summary>
        /// Key under which constructors register the instance; when built from a TaSdkField it is
        /// upper-cased and trimmed.
        /// </summary>
        public string Name;
        public double Value;
        public double[] Field;

        public Variable()
        {
        }

        /// <summary>
        /// A null or empty list leaves Field null and Value at 0, but the variable is still
        /// registered.
        /// </summary>
        public Variable(string name, List<double> data, ref ConcurrentDictionary<string, Variable> variables)
        {
            Name = name;

            if (data != null && data.Count > 0)
                Field = data.ToArray();

            int len = Field?.Length ?? 0;

            if (len > 0)
                Value = Field[len - 1];

            // AddOrUpdate replaces any variable already stored under the same name; a null
            // dictionary skips registration.
            variables?.AddOrUpdate(Name, this, (a, b) => this);
        }

        public Variable(string name, double[] data, ref ConcurrentDictionary<string, Variable> variables)
        {
            Name = name;
            // The array is kept by reference, so later writes through the indexer also change the
            // caller's array.
            Field = data;

            int len = Field?.Length ?? 0;

            if (len > 0)
                Value = Field[len - 1];

            variables?.AddOrUpdate(Name, this, (a, b) => this);
        }

        public Variable(TaSdkField field, ref ConcurrentDictionary<string, Variable> variables)
        {
            // A null field leaves Name null and registers nothing.
            if (field == null)
                return;

            Name = field.Name.ToUpper().Trim();

            if (field.Data != null)
            {
                int count = field.DataLength;

                Field = new double[count];

                // Only DataLength elements are copied, e.g. Data of 100 with DataLength 80 gives
                // an 80-element Field.
                Array.Copy(field.Data, Field, count);
            }

            int len = Field?.Length ?? 0;

            if (len > 0)
                Value = Field[len - 1];

            variables?.AddOrUpdate(Name, this, (a, b) => this);
        }

        /// <summary>
        /// Reading an invalid index returns Value, e.g. Field {1,2,3} at index 5 gives 3 after
        /// construction; writing to an invalid index is silently ignored.
        /// </summary>
        public double this[int index]
        {
            get
            {
                if (Field == null)
                    return Value;

                if (index < 0)
                    return Value;

                return index < Field.Length ? Field[index] : Value;
            }
            set
            {
                if (Field == null)
                    return;

                if (index < 0)
                    return;

                if (index >= Field.Length)
                    return;

                Field[index] = value;
            }
        }

        public int FieldLength => Field?.Length ?? 0;

        public double LastValue
        {
            get
            {
                if (Field == null)
                    return Value;

                return Field.Length >= 1 ? Field[Field.Length - 1] : Value;
            }
        }

        public override string ToString() => string.Format("Name={0}, Value={1}, FieldLenth={2}",
            Name, Value.ToString(CultureInfo.InvariantCulture), FieldLength);

        public Variable Clone()
        {
            // An empty Field array becomes null in the clone.
            var v = new Variable { Name = Name, Value = Value };

            if (Field != null && Field.Length > 0)
            {
                v.Field = new double[Field.Length];

                Array.Copy(Field, v.Field, Field.Length);
            }

            return v;
        }

        /// <summary>
        /// Only grows the series; a smaller size is ignored. E.g. length 3 and size 5 give diff 2,
        /// so indexes 4 and 3 get defaultValue. A null Field becomes a new array.
        /// </summary>
        public void Resize(int size, double defaultValue)
        {
            if (FieldLength < size)
            {
                int diff = size - FieldLength;

                Array.Resize(ref Field, size);

                for (int i = 0; i < diff; i++)
                    Field[size - 1 - i] = defaultValue;
            }
        }

        public void SetAllValues(double value)
        {
            // Short series or missing SIMD support use the plain loop.
            if (FieldLength < 50 || !Vector.IsHardwareAccelerated)
            {
                for (int i = 0; i < FieldLength; i++)
                    Field[i] = value;
            }
            else
            {
                int vectorSize = Vector<double>.Count;

                Vector<double> v = new Vector<double>(value);

                // Writes whole vectors only, e.g. with 4 lanes and length 50 it covers 0 to 47,
                // and the tail loop fills 48 and 49.
                for (int i = 0; i <= FieldLength - vectorSize; i += vectorSize)
                    v.CopyTo(Field, i);

                for (int i = 0; i < FieldLength % vectorSize; i++)
                    Field[(FieldLength - FieldLength % vectorSize) + i] = value;
            }

            // Value is set even when Field is null and nothing was filled.
            Value = value;
        }

        public TaSdkField ToTaSdkField(int size = 0)
        {
            // A size below 1 falls back to the current length; if that is also 0 the result
            // carries only the name.
            if (size < 1)
                size = FieldLength;

            string name = Name;

            // The name passes through three successive substring replacements before the field is
            // built.
            name = name.Replace(BacktestErrorArgs.ResolveCachedText(2, null, 1371957172, 13L),
                ScriptState.DecodeText(3, null, 289584296));
            name = name.Replace(TradeSimulator.DecodeLookup(1743619804, null, 7),
                SerializationSupport.DecodeCachedString(3, null, 1586999607));
            name = name.Replace(ScriptState.DecodeString(typeof(TechnicalAnalysis.MinFieldClosure), 4, 1652895774, null),
                StringTables.DecodeString(7, 1232954469, '¨'));

            if (size < 1)
                return new TaSdkField(name);
            else
                return new TaSdkField(this, size) { Name = name };
        }

        /// <summary>
        /// Shifts later elements left and shrinks by one, e.g. {1,2,3} at index 0 becomes {2,3};
        /// Value is not updated.
        /// </summary>
        internal void RemoveAt(int index)
        {
            if (index < 0 || index >= FieldLength)
                return;

            int start = index + 1;
            int last = FieldLength - 1;

            for (int i = start; i <= last; i++)
                Field[i - 1] = Field[i];

            Array.Resize(ref Field, last);
        }

        /// <summary>
        /// Without a series only Value changes. A negative index fills every element and Value. An
        /// index past the end is ignored, and an in-range write leaves Value unchanged.
        /// </summary>
        internal void SetFrom(double value, int index)
        {
            if (Field == null)
            {
                Value = value;
                return;
            }

            if (index < 0)
            {
                Value = value;

                for (int i = 0; i < Field.Length; i++)
                    Field[i] = value;

                return;
            }

            if (index < Field.Length)
                Field[index] = value;
        }
    }
}
