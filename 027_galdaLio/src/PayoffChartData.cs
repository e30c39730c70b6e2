/*
 * Holds a chart sampled at NumPoints evenly spaced prices between XMin and XMax, made of three
 * payoff curves, five greek curves and per-leg curves keyed by Guid. Curves are built by summing
 * other charts, or scaled single-option data, into this one. The helpers use SIMD vectors when
 * hardware acceleration is available and scalar loops otherwise. Step is recomputed only when XMin
 * or XMax is assigned, so SetNumPoints must come before the bounds for Step and GetIndexForPrice
 * to be valid. Save and Load write and read the same field order inside one buffered block that
 * starts with a header integer.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.IO;
using elbeRen;

namespace galdaLio
{
    public class PayoffChartData
    {
        /// <summary>
        /// Sample count per curve; SetNumPoints reallocates the arrays to match, while assigning it
        /// directly (as Load does) leaves the arrays and Step unchanged.
        /// </summary>
        public int NumPoints;
        /// <summary>
        /// These start at DateTime.MinValue, and only Save and Load use them in this class.
        /// </summary>
        public DateTime AtExpiryAnalysisDate;
        public DateTime AtNowAnalysisDate;
        public DateTime AtMontecarloDate;
        /// <summary>
        /// The three payoff curves, which SetPayoffOffset, AddRealizedAmount and the capped branch
        /// of SumWith all treat alike.
        /// </summary>
        public double[] AtExpiry;
        public double[] AtNow;
        public double[] AtMontecarlo;
        /// <summary>
        /// Greek curves are summed like the payoffs but are never capped, offset or shifted by
        /// realized amounts.
        /// </summary>
        public double[] DeltaCurve;
        public double[] GammaCurve;
        public double[] ThetaCurve;
        public double[] VegaCurve;
        public double[] RhoCurve;
        /// <summary>
        /// Per-leg curves keyed by Guid; no summing or resizing method touches them, only Save and
        /// Load.
        /// </summary>
        public ConcurrentDictionary<Guid, double[]> Legs;

        private double _xMin;
        /// <summary>
        /// Setting either bound recomputes Step from the current NumPoints.
        /// </summary>
        public double XMin
        {
            get { return _xMin; }
            set 
            { 
                _xMin = value;

                UpdateStep();
            }
        }
        /// <summary>
        /// The upper bound lives in the Value of a OptionBinomialAmericanPut.PricingOutput instance
        /// created in the constructor.
        /// </summary>
        private OptionBinomialAmericanPut.PricingOutput _xMax;
        public double XMax
        {
            get { return _xMax.Value; }
            set 
            { 
                _xMax.Value = value;

                UpdateStep();
            }
        }
        /// <summary>
        /// Read-only outside the class; it is set by UpdateStep or restored by Load.
        /// </summary>
        private double _step;
        public double Step
        {
            get { return _step; }
        }

        public PayoffChartData()
        {
            _xMax = new OptionBinomialAmericanPut.PricingOutput();

            // NaN bounds mean no grid yet, so GetIndexForPrice returns -1 until NumPoints is set
            // and then both bounds are assigned.
            _xMin = double.NaN;
            _xMax.Value = double.NaN;
            _step = double.NaN;

            AtExpiryAnalysisDate = DateTime.MinValue;
            AtNowAnalysisDate = DateTime.MinValue;
            AtMontecarloDate = DateTime.MinValue;

            Legs = new ConcurrentDictionary<Guid, double[]>();
        }

        /// <summary>
        /// Values below 1 are ignored. Otherwise all eight curves are replaced by new zero-filled
        /// arrays, discarding their data; Legs is untouched and Step is not recomputed, so assign
        /// XMin and XMax afterwards.
        /// </summary>
        public void SetNumPoints(int value)
        {
            if (value < 1)
                return;

            this.NumPoints = value;
            this.AtExpiry = new double[value];
            this.AtNow = new double[value];
            this.AtMontecarlo = new double[value];
            this.DeltaCurve = new double[value];
            this.GammaCurve = new double[value];
            this.ThetaCurve = new double[value];
            this.VegaCurve = new double[value];
            this.RhoCurve = new double[value];
        }

        /// <summary>
        /// Overwrites every point of the three payoff curves with the same value rather than adding
        /// it, and leaves the greeks unchanged.
        /// </summary>
        public void SetPayoffOffset(double offset)
        {
            PayoffChartData.SetArrayValue(ref this.AtExpiry, offset);
            PayoffChartData.SetArrayValue(ref this.AtNow, offset);
            PayoffChartData.SetArrayValue(ref this.AtMontecarlo, offset);
        }

        /// <summary>
        /// Shifts the three payoff curves by a constant; for example, realized 50 turns a point at
        /// -20 into 30.
        /// </summary>
        public void AddRealizedAmount(double realized)
        {
            PayoffChartData.AddValueToArray(ref this.AtExpiry, realized);
            PayoffChartData.AddValueToArray(ref this.AtNow, realized);
            PayoffChartData.AddValueToArray(ref this.AtMontecarlo, realized);
        }

        /// <summary>
        /// Adds another chart point by point, but only when both have the same NumPoints. The
        /// payoff curves are then clipped to at most cap, while the greeks are summed without a
        /// cap; a NaN cap disables the clip.
        /// </summary>
        public void SumWith(PayoffChartData rhs, double cap)
        {
            if (rhs == null || rhs.NumPoints != this.NumPoints)
                return;

            // Each of the eight iterations writes a different target array, so the parallel
            // branches never share memory, and Parallel.For returns only after all eight finish.
            Parallel.For(0, 8, l =>
            {
                switch (l)
                {
                    case 0: PayoffChartData.AddArray(ref this.AtExpiry, rhs.AtExpiry, cap); return;
                    case 1: PayoffChartData.AddArray(ref this.AtNow, rhs.AtNow, cap); return;
                    case 2: PayoffChartData.AddArray(ref this.AtMontecarlo, rhs.AtMontecarlo, cap); return;
                    case 3: PayoffChartData.AddArray(ref this.DeltaCurve, rhs.DeltaCurve); return;
                    case 4: PayoffChartData.AddArray(ref this.GammaCurve, rhs.GammaCurve); return;
                    case 5: PayoffChartData.AddArray(ref this.ThetaCurve, rhs.ThetaCurve); return;
                    case 6: PayoffChartData.AddArray(ref this.VegaCurve, rhs.VegaCurve); return;
                    case 7: PayoffChartData.AddArray(ref this.RhoCurve, rhs.RhoCurve); return;
                }
            });
        }

        /// <summary>
        /// optionData must have at least NumPoints entries. The first NumPoints values of each of
        /// its curves are multiplied in place, so the caller's data changes and a second call
        /// scales it again.
        /// </summary>
        public void SumWithSingleOption(elbeRen.PayoffData optionData, double optionMultiplier)
        {
            if (optionData == null || optionData.NumPoints < this.NumPoints)
                return;

            PayoffChartData.MultiplyArray(ref optionData.AtExpiry, optionMultiplier, this.NumPoints);
            PayoffChartData.MultiplyArray(ref optionData.AtNow, optionMultiplier, this.NumPoints);
            PayoffChartData.MultiplyArray(ref optionData.AtMontecarlo, optionMultiplier, this.NumPoints);
            PayoffChartData.MultiplyArray(ref optionData.DeltaCurve, optionMultiplier, this.NumPoints);
            PayoffChartData.MultiplyArray(ref optionData.GammaCurve, optionMultiplier, this.NumPoints);
            PayoffChartData.MultiplyArray(ref optionData.ThetaCurve, optionMultiplier, this.NumPoints);
            PayoffChartData.MultiplyArray(ref optionData.VegaCurve, optionMultiplier, this.NumPoints);
            PayoffChartData.MultiplyArray(ref optionData.RhoCurve, optionMultiplier, this.NumPoints);

            // AddArray adds only when the lengths match exactly, so a curve of optionData longer
            // than this one is scaled but not added.
            PayoffChartData.AddArray(ref this.AtExpiry, optionData.AtExpiry);
            PayoffChartData.AddArray(ref this.AtNow, optionData.AtNow);
            PayoffChartData.AddArray(ref this.AtMontecarlo, optionData.AtMontecarlo);
            PayoffChartData.AddArray(ref this.DeltaCurve, optionData.DeltaCurve);
            PayoffChartData.AddArray(ref this.GammaCurve, optionData.GammaCurve);
            PayoffChartData.AddArray(ref this.ThetaCurve, optionData.ThetaCurve);
            PayoffChartData.AddArray(ref this.VegaCurve, optionData.VegaCurve);
            PayoffChartData.AddArray(ref this.RhoCurve, optionData.RhoCurve);
        }

        public static void SetArrayValue(ref double[] a, double value)
        {
            if (a == null)
                return;

            if (a.Length < 1)
                return;

            if (System.Numerics.Vector.IsHardwareAccelerated)
            {
                System.Numerics.Vector<double> v = new System.Numerics.Vector<double>(value);
                // Full blocks of Vector<double>.Count lanes are written first, then the tail one
                // by one; with length 10 and 4 lanes, blocks start at 0 and 4, and indices 8 and 9
                // are set by the tail loop.
                int i = System.Numerics.Vector<double>.Count;
                int ii = 0;
                for (; ii <= a.Length - i; ii += i)
                    v.CopyTo(a, ii);

                while (ii < a.Length)
                    a[ii++] = value;
            }
            else
            {
                for (int i = 0; i < a.Length; ++i)
                    a[i] = value;
            }
        }

        /// <summary>
        /// Adds value to every element with the same block-then-tail scheme as SetArrayValue,
        /// skipping null or empty arrays.
        /// </summary>
        public static void AddValueToArray(ref double[] a, double value)
        {
            if (a == null)
                return;

            if (a.Length < 1)
                return;

            if (System.Numerics.Vector.IsHardwareAccelerated)
            {
                System.Numerics.Vector<double> v = new System.Numerics.Vector<double>(value);
                int i = System.Numerics.Vector<double>.Count;
                int ii = 0;
                for (; ii <= a.Length - i; ii += i)
                {
                    System.Numerics.Vector<double> total = new System.Numerics.Vector<double>(a, ii) + v;
                    total.CopyTo(a, ii);
                }

                while (ii < a.Length)
                    a[ii++] += value;
            }
            else
            {
                for (int i = 0; i < a.Length; ++i)
                    a[i] += value;
            }
        }

        /// <summary>
        /// Adds source into target and, when cap is not NaN, replaces each sum with the smaller of
        /// it and cap; for example, 70 plus 50 with cap 100 gives 100. Nothing changes if either
        /// array is null or the lengths differ.
        /// </summary>
        private static void AddArray(ref double[] target, double[] source, double cap = double.NaN)
        {
            if (target == null || source == null)
                return;

            if (target.Length != source.Length)
                return;

            if (System.Numerics.Vector.IsHardwareAccelerated)
            {
                int i = System.Numerics.Vector<double>.Count;
                int l = 0;
                for (; l <= target.Length - i; l += i)
                {
                    System.Numerics.Vector<double> total = new System.Numerics.Vector<double>(target, l)
                                                         + new System.Numerics.Vector<double>(source, l);
                    total.CopyTo(target, l);
                }

                while (l < target.Length)
                {
                    target[l] += source[l];
                    l += 1;
                }

                if (!double.IsNaN(cap))
                {
                    // Vector.Min needs two vector operands, so a full-length array of cap is built
                    // to load cap blocks aligned with target.
                    double[] capValues = new double[target.Length];
                    for (l = 0; l < target.Length; ++l)
                        capValues[l] = cap;

                    l = 0;
                    for (; l <= target.Length - i; l += i)
                    {
                        System.Numerics.Vector<double> capped = System.Numerics.Vector.Min(new System.Numerics.Vector<double>(target, l),
                                                                                           new System.Numerics.Vector<double>(capValues, l));
                        capped.CopyTo(target, l);
                    }

                    while (l < target.Length)
                    {
                        target[l] = System.Math.Min(target[l], cap);
                        l += 1;
                    }
                }
            }
            else
            {
                // Without acceleration, the adding and capping happen in one pass per element.
                int n = target.Length;
                for (int l = 0; l < n; ++l)
                {
                    target[l] += source[l];
                    if (!double.IsNaN(cap))
                        target[l] = System.Math.Min(target[l], cap);
                }
            }
        }

        /// <summary>
        /// Only the first count elements are scaled, and an array shorter than count is left
        /// untouched.
        /// </summary>
        private static void MultiplyArray(ref double[] values, double factor, int count)
        {
            if (values == null)
                return;

            if (values.Length < count)
                return;

            if (System.Numerics.Vector.IsHardwareAccelerated)
            {
                int i = System.Numerics.Vector<double>.Count;
                System.Numerics.Vector<double> v = new System.Numerics.Vector<double>(factor);
                int l = 0;
                for (; l <= count - i; l += i)
                {
                    System.Numerics.Vector<double> vectorA = new System.Numerics.Vector<double>(values, l);
                    vectorA *= v;
                    vectorA.CopyTo(values, l);
                }

                while (l < count)
                    values[l++] *= factor;
            }
            else
            {
                for (int l = 0; l < count; ++l)
                    values[l] *= factor;
            }
        }

        /// <summary>
        /// Rounds (price - XMin) / Step to the nearest index, clamping out-of-range prices to 0 or
        /// NumPoints - 1. For example, XMin 90, XMax 110 and NumPoints 40 give Step 0.5, so price
        /// 100 maps to 20 and price 110 maps to 40, which is clamped to 39.
        /// </summary>
        public int GetIndexForPrice(double price)
        {
            if (double.IsNaN(this.Step))
                return -1;

            if (price < this.XMin)
                return 0;

            if (price > this.XMax)
                return this.NumPoints - 1;

            int i = (int)System.Math.Round((price - this.XMin) / this.Step);
            if (i < 0)
                return 0;

            if (i >= this.NumPoints)
                return this.NumPoints - 1;

            return i;
        }

        /// <summary>
        /// Step is (XMax - XMin) / NumPoints, and it is NaN when there are no points, when the
        /// range is empty or reversed, or when either bound is NaN.
        /// </summary>
        private void UpdateStep()
        {
            if (this.NumPoints < 1)
            {
                this._step = double.NaN;
                return;
            }

            if (this._xMax.Value <= this.XMin)
            {
                this._step = double.NaN;
                return;
            }

            // A NaN bound makes the comparison above false, so these two checks are what catch
            // unset bounds.
            if (double.IsNaN(this.XMin))
            {
                this._step = double.NaN;
                return;
            }

            if (double.IsNaN(this._xMax.Value))
            {
                this._step = double.NaN;
                return;
            }

            this._step = (this._xMax.Value - this.XMin) / this.NumPoints;
        }

        /// <summary>
        /// Serialises into an in-memory buffer and then passes the whole buffer to
        /// calneVo.LoadSave.Write with the outer writer; a null writer writes nothing.
        /// </summary>
        internal void Save(BinaryWriter writer)
        {
            if (writer == null)
                return;

            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter binaryWriter = new BinaryWriter(ms))
                {
                    // Load rejects data whose header integer differs, and it reads past the
                    // following format number without checking it.
                    binaryWriter.Write(196256916);
                    binaryWriter.Write(1);
                    binaryWriter.Write(this.XMin);
                    binaryWriter.Write(this.XMax);

                    binaryWriter.Write(this.Step);
                    binaryWriter.Write(this.NumPoints);

                    // Dates are stored as ticks only, so their DateTimeKind is not kept.
                    binaryWriter.Write(this.AtExpiryAnalysisDate.Ticks);
                    binaryWriter.Write(this.AtNowAnalysisDate.Ticks);
                    binaryWriter.Write(this.AtMontecarloDate.Ticks);
                    // The order of fields here must match Load exactly, since the format has no
                    // field tags.
                    PayoffChartData.WriteArray(this.AtExpiry, binaryWriter);
                    PayoffChartData.WriteArray(this.AtNow, binaryWriter);
                    PayoffChartData.WriteArray(this.AtMontecarlo, binaryWriter);

                    PayoffChartData.WriteArray(this.DeltaCurve, binaryWriter);
                    PayoffChartData.WriteArray(this.GammaCurve, binaryWriter);
                    PayoffChartData.WriteArray(this.ThetaCurve, binaryWriter);
                    PayoffChartData.WriteArray(this.VegaCurve, binaryWriter);
                    PayoffChartData.WriteArray(this.RhoCurve, binaryWriter);

                    int numLegs = 0;
                    if (this.Legs != null)
                        numLegs = this.Legs.Count;

                    // Each leg is written as its 16-byte Guid followed by its array; Load keys
                    // legs by Guid, so enumeration order does not matter.
                    binaryWriter.Write(numLegs);
                    if (numLegs > 0)
                    {
                        foreach (var kv in this.Legs)
                        {
                            binaryWriter.Write(kv.Key.ToByteArray());
                            PayoffChartData.WriteArray(kv.Value, binaryWriter);
                        }
                    }

                    calneVo.LoadSave.Write(writer, ms);
                }
            }
        }

        /// <summary>
        /// Returns null for a null reader or a wrong header. Fields are assigned directly rather
        /// than through XMin and XMax, so UpdateStep does not run and the saved Step is kept as
        /// stored.
        /// </summary>
        internal static PayoffChartData Load(BinaryReader reader)
        {
            if (reader == null)
                return null;

            using (MemoryStream ms = new MemoryStream())
            {
                calneVo.LoadSave.Read(reader, ms);
                // The buffer is rewound so that reading starts at the header.
                ms.Seek(0L, SeekOrigin.Begin);

                using (BinaryReader ms2 = new BinaryReader(ms))
                {
                    if (ms2.ReadInt32() != 196256916)
                        return null;

                    ms2.ReadInt32();

                    PayoffChartData result = new PayoffChartData()
                    {
                        _xMin = ms2.ReadDouble()
                    };
                    result._xMax.Value = ms2.ReadDouble();

                    result._step = ms2.ReadDouble();
                    // NumPoints is restored independently of the arrays, which come back null if
                    // they were saved empty.
                    result.NumPoints = ms2.ReadInt32();

                    result.AtExpiryAnalysisDate = new DateTime(ms2.ReadInt64());
                    result.AtNowAnalysisDate = new DateTime(ms2.ReadInt64());
                    result.AtMontecarloDate = new DateTime(ms2.ReadInt64());
                    result.AtExpiry = PayoffChartData.ReadArray(ms2);
                    result.AtNow = PayoffChartData.ReadArray(ms2);
                    result.AtMontecarlo = PayoffChartData.ReadArray(ms2);

                    result.DeltaCurve = PayoffChartData.ReadArray(ms2);
                    result.GammaCurve = PayoffChartData.ReadArray(ms2);
                    result.ThetaCurve = PayoffChartData.ReadArray(ms2);
                    result.VegaCurve = PayoffChartData.ReadArray(ms2);
                    result.RhoCurve = PayoffChartData.ReadArray(ms2);

                    if (result.Legs == null)
                        result.Legs = new ConcurrentDictionary<Guid, double[]>();

                    int numLegs = ms2.ReadInt32();
                    if (numLegs > 0)
                    {
                        for (int i = 0; i < numLegs; ++i)
                        {
                            Guid g = new Guid(ms2.ReadBytes(16));
                            double[] d3 = PayoffChartData.ReadArray(ms2);
                            // A repeated Guid keeps the last array read.
                            result.Legs.AddOrUpdate(g, d3, (k, v) => { return d3; });
                        }
                    }

                    return result;
                }
            }
        }

        /// <summary>
        /// Writes a presence flag, then the length and each double. Null and empty arrays both
        /// write only false, so an empty array loads back as null.
        /// </summary>
        private static void WriteArray(double[] values, BinaryWriter writer)
        {
            if (values == null)
            {
                writer.Write(false);
                return;
            }

            if (values.Length < 1)
            {
                writer.Write(false);
                return;
            }

            writer.Write(true);
            writer.Write(values.Length);
            foreach (double d3 in values)
                writer.Write(d3);
        }

        /// <summary>
        /// Reads the layout that WriteArray produces, returning null for a false flag or a length
        /// below 1.
        /// </summary>
        private static double[] ReadArray(BinaryReader reader)
        {
            if (!reader.ReadBoolean())
                return null;

            int l = reader.ReadInt32();
            if (l < 1)
                return null;

            double[] result = new double[l];
            for (int i = 0; i < l; ++i)
                result[i] = reader.ReadDouble();

            return result;
        }
    }
}
