/*
 * Holds profit curves for a position sampled on an evenly spaced price grid: at expiry, now and
 * from a Monte Carlo run, plus delta, gamma, theta, vega and rho curves and per-leg arrays keyed
 * by Guid. A caller sizes the arrays with SetNumPoints and then sets the price range through XMin
 * and XMax, whose setters derive Step. Totals are built by filling, shifting and summing arrays
 * taken from other instances or from scaled single-option data. Every array operation runs a
 * Vector<double> loop over whole chunks and finishes the remainder one element at a time. Save and
 * Load round-trip the whole state through a buffered binary layout that starts with a fixed
 * marker.
 */
using calneVo;
using elbeRen;
using galdaLio.Options;
using galdaLio.Portfolio;
using galdaLio.Resources;
using DevComponents.DotNetBar.SuperGrid.Style;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Numerics;
using System.Threading.Tasks;

namespace galdaLio.Strategies
{
    /// <summary>
    /// SetNumPoints replaces the public arrays rather than resizing them, so a reference a caller
    /// kept to an old array stops tracking this object after that call.
    /// </summary>
    public class PayoffChartData
    {
        /// <summary>
        /// Index k covers prices from XMin + k * Step up to XMin + (k + 1) * Step, which is the
        /// inverse of GetIndexForPrice.
        /// </summary>
        public double[] AtExpiry;
        /// <summary>
        /// The three dates start at DateTime.MinValue and are written only by callers and by Load.
        /// </summary>
        public DateTime AtExpiryAnalysisDate;
        public double[] AtMontecarlo;
        public DateTime AtMontecarloDate;
        public double[] AtNow;
        public DateTime AtNowAnalysisDate;
        public double[] DeltaCurve;
        public double[] GammaCurve;
        /// <summary>
        /// Per-leg arrays keyed by Guid; this class creates, saves and loads them but never adds
        /// them into the totals.
        /// </summary>
        public ConcurrentDictionary<Guid, double[]> Legs;
        /// <summary>
        /// NumPoints is a plain field; setting it directly, as Load does, neither reallocates the
        /// arrays nor recomputes Step.
        /// </summary>
        public int NumPoints;
        public double[] RhoCurve;
        public double[] ThetaCurve;
        public double[] VegaCurve;

        /// <summary>
        /// Backing fields for XMin and XMax, whose setters recompute Step.
        /// </summary>
        double xMin;
        double xMax;

        public PayoffChartData()
        {
            AtExpiryAnalysisDate = DateTime.MinValue;
            AtMontecarloDate = DateTime.MinValue;
            AtNowAnalysisDate = DateTime.MinValue;
            Legs = new ConcurrentDictionary<Guid, double[]>();

            // Each property assignment runs SetXSteps; with NumPoints still 0 the result is NaN,
            // so GetIndexForPrice returns -1 until a grid is set up.
            XMin = double.NaN;
            XMax = double.NaN;
            Step = double.NaN;
        }

        public double XMin
        {
            get
            {
                return xMin;
            }
            // Each assignment recalculates Step from the current NumPoints, so call SetNumPoints
            // before setting the range, because SetNumPoints alone does not update Step.
            set
            {
                xMin = value;

                SetXSteps();
            }
        }

        public double XMax
        {
            get
            {
                return xMax;
            }
            set
            {
                xMax = value;

                SetXSteps();
            }
        }

        /// <summary>
        /// Width of one grid cell, (XMax - XMin) / NumPoints, or NaN when the range or point count
        /// is unusable; only SetXSteps and Load assign it.
        /// </summary>
        public double Step
        {
            get;
            private set;
        }

        /// <summary>
        /// Counts below 1 are ignored and leave the existing arrays untouched. Otherwise all eight
        /// curve arrays are reallocated as zeros, discarding earlier values, while Legs and Step
        /// stay as they were.
        /// </summary>
        public void SetNumPoints(int value)
        {
            if (value < 1)
                return;

            NumPoints = value;

            AtExpiry = new double[value];
            AtNow = new double[value];

            AtMontecarlo = new double[value];

            DeltaCurve = new double[value];
            GammaCurve = new double[value];
            ThetaCurve = new double[value];
            VegaCurve = new double[value];
            RhoCurve = new double[value];
        }

        /// <summary>
        /// Overwrites every element of the three payoff arrays with offset instead of adding it,
        /// and leaves the Greek curves alone; AddRealizedAmount is the shifting counterpart.
        /// </summary>
        public void SetPayoffOffset(double offset)
        {
            SetArrayValue(ref AtExpiry, offset);
            SetArrayValue(ref AtNow, offset);
            SetArrayValue(ref AtMontecarlo, offset);
        }

        /// <summary>
        /// Shifts each point of the three payoff curves in place, so adding 250 turns a value of
        /// -100 into 150; the Greek curves are not changed.
        /// </summary>
        public void AddRealizedAmount(double realized)
        {
            AddValueToArray(ref AtExpiry, realized);
            AddValueToArray(ref AtNow, realized);
            AddValueToArray(ref AtMontecarlo, realized);
        }

        /// <summary>
        /// Adds another instance point by point and does nothing if rhs is null or has a different
        /// point count. SumArrays silently skips any single array whose length differs. The three
        /// payoff curves are clipped from above at cap, with NaN meaning no clipping, while the
        /// Greek curves are summed without a cap.
        /// </summary>
        public void SumWith(
            PayoffChartData rhs,
            double cap)
        {
            if (rhs == null ||
                rhs.NumPoints != NumPoints)
                return;

            // Eight iterations, one per array pair; each writes a different field of this object,
            // so no two tasks write the same array.
            Parallel.For(
                0,
                8,
                delegate (int num)
                {
                    switch (num)
                    {
                        case 0:
                            SumArrays(
                                ref AtExpiry,
                                rhs.AtExpiry,
                                cap);

                            break;
                        case 1:
                            SumArrays(
                                ref AtNow,
                                rhs.AtNow,
                                cap);

                            break;
                        case 2:
                            SumArrays(
                                ref AtMontecarlo,
                                rhs.AtMontecarlo,
                                cap);

                            break;
                        case 3:
                            SumArrays(
                                ref DeltaCurve,
                                rhs.DeltaCurve);

                            break;
                        case 4:
                            SumArrays(
                                ref GammaCurve,
                                rhs.GammaCurve);

                            break;
                        case 5:
                            SumArrays(
                                ref ThetaCurve,
                                rhs.ThetaCurve);

                            break;
                        case 6:
                            SumArrays(
                                ref VegaCurve,
                                rhs.VegaCurve);

                            break;
                        case 7:
                            SumArrays(
                                ref RhoCurve,
                                rhs.RhoCurve);

                            break;
                    }
                });
        }

        /// <summary>
        /// Adds one option's data scaled by optionMultiplier. The scaling is done in place on
        /// optionData's own arrays, so afterwards the passed object holds the multiplied values,
        /// and a second call scales it again. Data with fewer points is ignored; with more points
        /// only the first NumPoints are scaled, and SumArrays then adds only arrays whose length
        /// equals this object's.
        /// </summary>
        public void SumWithSingleOption(
            elbeRen.PayoffData optionData,
            double optionMultiplier)
        {
            if (optionData == null ||
                optionData.NumPoints < NumPoints)
                return;

            Multiply(
                ref optionData.AtExpiry,
                optionMultiplier,
                NumPoints);

            Multiply(
                ref optionData.AtNow,
                optionMultiplier,
                NumPoints);

            Multiply(
                ref optionData.AtMontecarlo,
                optionMultiplier,
                NumPoints);

            Multiply(
                ref optionData.DeltaCurve,
                optionMultiplier,
                NumPoints);

            Multiply(
                ref optionData.GammaCurve,
                optionMultiplier,
                NumPoints);

            Multiply(
                ref optionData.ThetaCurve,
                optionMultiplier,
                NumPoints);

            Multiply(
                ref optionData.VegaCurve,
                optionMultiplier,
                NumPoints);

            Multiply(
                ref optionData.RhoCurve,
                optionMultiplier,
                NumPoints);

            // A NaN cap selects the uncapped branch of SumArrays for every curve, unlike the
            // payoff sums in SumWith.
            SumArrays(
                ref AtExpiry,
                optionData.AtExpiry,
                double.NaN);

            SumArrays(
                ref AtNow,
                optionData.AtNow,
                double.NaN);

            SumArrays(
                ref AtMontecarlo,
                optionData.AtMontecarlo,
                double.NaN);

            SumArrays(
                ref DeltaCurve,
                optionData.DeltaCurve,
                double.NaN);

            SumArrays(
                ref GammaCurve,
                optionData.GammaCurve,
                double.NaN);

            SumArrays(
                ref ThetaCurve,
                optionData.ThetaCurve,
                double.NaN);

            SumArrays(
                ref VegaCurve,
                optionData.VegaCurve,
                double.NaN);

            SumArrays(
                ref RhoCurve,
                optionData.RhoCurve,
                double.NaN);
        }

        /// <summary>
        /// Fills the array with value. With a Vector&lt;double&gt;.Count of 4 and a length of 10,
        /// the vector loop writes indices 0-7 and the tail loop writes 8 and 9. Null or empty
        /// arrays are left as they are, and the ref parameter is never reassigned.
        /// </summary>
        public static void SetArrayValue(
            ref double[] a,
            double value)
        {
            if (a == null ||
                a.Length < 1)
                return;

            int VectorCount = Vector<double>.Count;
            int i;

            Vector<double> VectorValue = new Vector<double>(value);

            // The bound i <= Length - VectorCount keeps each CopyTo within a full vector's worth
            // of room.
            for (i = 0; i <= a.Length - VectorCount; i += VectorCount)
                VectorValue.CopyTo(
                    a,
                    i);

            for (; i < a.Length; i++)
                a[i] = value;
        }

        /// <summary>
        /// Adds value to every element in place, using the same whole-vector-then-tail split as
        /// SetArrayValue.
        /// </summary>
        public static void AddValueToArray(
            ref double[] a,
            double value)
        {
            if (a == null ||
                a.Length < 1)
                return;

            int VectorCount = Vector<double>.Count;
            int i;

            Vector<double> VectorValue = new Vector<double>(value);
            Vector<double> Result = new Vector<double>();

            for (i = 0; i <= a.Length - VectorCount; i += VectorCount)
            {
                Result = new Vector<double>(
                    a,
                    i) +
                    VectorValue;

                Result.CopyTo(
                    a,
                    i);
            }

            for (; i < a.Length; i++)
                a[i] += value;
        }

        /// <summary>
        /// Adds b into a in place and does nothing when either array is null or their lengths
        /// differ. With a cap, each sum becomes the smaller of itself and the cap: 3 + 4 with cap 5
        /// stores 5, while 1 + 2 stores 3. NaN, the default, means no cap.
        /// </summary>
        static void SumArrays(
            ref double[] a,
            double[] b,
            double cap = double.NaN)
        {
            if (a == null ||
                b == null ||
                a.Length != b.Length)
                return;

            int VectorCount = Vector<double>.Count;
            int i;

            // The cap is tested once, outside the loops, so each branch runs one kind of loop.
            if (!double.IsNaN(cap))
            {
                Vector<double> VectorCap = new Vector<double>(cap);

                for (i = 0; i <= a.Length - VectorCount; i += VectorCount)
                {
                    Vector<double> VectorA = new Vector<double>(
                        a,
                        i);

                    Vector<double> VectorB = new Vector<double>(
                        b,
                        i);

                    Vector<double> Sum = Vector.Min(
                        VectorA + VectorB,
                        VectorCap);

                    Sum.CopyTo(
                        a,
                        i);
                }

                // Elements that did not fill a whole vector get the same Math.Min treatment as the
                // vector part.
                for (; i < a.Length; i++)
                    a[i] = Math.Min(
                        a[i] + b[i],
                        cap);
            }
            else
            {
                for (i = 0; i <= a.Length - VectorCount; i += VectorCount)
                {
                    Vector<double> VectorA = new Vector<double>(
                        a,
                        i);

                    Vector<double> VectorB = new Vector<double>(
                        b,
                        i);

                    Vector<double> Sum = VectorA + VectorB;

                    Sum.CopyTo(
                        a,
                        i);
                }

                for (; i < a.Length; i++)
                    a[i] += b[i];
            }
        }

        /// <summary>
        /// Multiplies only the first size elements by b and leaves any later elements unchanged; a
        /// null array, or one shorter than size, is skipped entirely.
        /// </summary>
        static void Multiply(
            ref double[] a,
            double b,
            int size)
        {
            if (a == null ||
                a.Length < size)
                return;

            int VectorCount = Vector<double>.Count;
            int i;

            Vector<double> VectorMultiplier = new Vector<double>(b);

            for (i = 0; i <= size - VectorCount; i += VectorCount)
            {
                Vector<double> Temp = new Vector<double>(
                    a,
                    i);

                Temp *= VectorMultiplier;

                Temp.CopyTo(
                    a,
                    i);
            }

            for (; i < size; i++)
                a[i] *= b;
        }

        /// <summary>
        /// Maps a price to its grid cell by truncating (price - XMin) / Step. With XMin 100, XMax
        /// 200 and 50 points, Step is 2, so 151 gives 25.5 and index 25, and 200 gives 50, which is
        /// clamped to 49. Prices outside the range clamp to the first or last index, and -1 means
        /// Step is NaN.
        /// </summary>
        public int GetIndexForPrice(double price)
        {
            if (double.IsNaN(Step))
                return -1;

            if (price < XMin)
                return 0;

            if (price > XMax)
                return NumPoints - 1;

            int Index = (int)((price - XMin) /
                Step);

            // These clamps keep the result within 0 to NumPoints - 1 even if the division lands
            // just outside that range.
            if (Index < 0)
                return 0;

            if (Index >= NumPoints)
                return NumPoints - 1;

            return Index;
        }

        /// <summary>
        /// Step stays NaN unless there is at least one point and both bounds are numbers with XMax
        /// above XMin; XMin 100, XMax 200 and NumPoints 50 give a Step of 2.
        /// </summary>
        void SetXSteps()
        {
            if (NumPoints < 1 ||
                double.IsNaN(XMax) ||
                double.IsNaN(XMin) ||
                XMax <= XMin)
                Step = double.NaN;
            else
                Step = (XMax - XMin) / NumPoints;
        }

        /// <summary>
        /// Serializes everything into a memory buffer and then hands the whole buffer to
        /// LoadSave.Write. The order must match Load exactly: marker, layout number, XMin, XMax,
        /// Step, NumPoints, the three dates as ticks, the eight curves, then the leg count and each
        /// leg's 16-byte Guid followed by its array. A null writer makes this a no-op.
        /// </summary>
        internal void Save(BinaryWriter writer)
        {
            if (writer == null)
                return;

            using (MemoryStream TempStream = new MemoryStream())
            using (BinaryWriter TempWriter = new BinaryWriter(TempStream))
            {
                // Fixed marker that Load checks first; a mismatch makes Load return null.
                TempWriter.Write(196256916);

                // Layout number; Load reads it but does not act on it.
                TempWriter.Write(1);

                TempWriter.Write(XMin);
                TempWriter.Write(XMax);
                TempWriter.Write(Step);
                TempWriter.Write(NumPoints);

                TempWriter.Write(AtExpiryAnalysisDate.Ticks);
                TempWriter.Write(AtNowAnalysisDate.Ticks);
                TempWriter.Write(AtMontecarloDate.Ticks);

                Write(AtExpiry, TempWriter);
                Write(AtNow, TempWriter);
                Write(AtMontecarlo, TempWriter);
                Write(DeltaCurve, TempWriter);
                Write(GammaCurve, TempWriter);
                Write(ThetaCurve, TempWriter);
                Write(VegaCurve, TempWriter);
                Write(RhoCurve, TempWriter);

                // A null Legs is saved as zero legs.
                int Count = Legs != null ? Legs.Count : 0;

                TempWriter.Write(Count);

                if (Count > 0)
                {
                    foreach (KeyValuePair<Guid, double[]> LegData in Legs)
                    {
                        TempWriter.Write(LegData.Key.ToByteArray());
                        Write(LegData.Value, TempWriter);
                    }
                }

                LoadSave.Write(
                    writer,
                    TempStream);
            }
        }

        /// <summary>
        /// Rebuilds an instance from the bytes that LoadSave.Read places into a buffer, returning
        /// null for a null reader or a wrong marker. Arrays that Write saved as empty come back as
        /// null.
        /// </summary>
        internal static PayoffChartData Load(BinaryReader reader)
        {
            if (reader == null)
                return null;

            using (MemoryStream TempStream = new MemoryStream())
            {
                LoadSave.Read(
                    reader,
                    TempStream);

                // Rewinds the buffer so reading starts at the marker.
                TempStream.Seek(
                    0,
                    SeekOrigin.Begin);

                using (BinaryReader TempReader = new BinaryReader(TempStream))
                {
                    if (TempReader.ReadInt32() !=
                        196256916)
                        return null;

                    TempReader.ReadInt32();

                    // Initializers run in order: XMin and XMax trigger SetXSteps while NumPoints
                    // is still 0, which leaves Step NaN, and the stored Step then overwrites it,
                    // so Step must stay after XMin and XMax. NumPoints is set directly, so the
                    // arrays come only from ReadArray and may be null.
                    PayoffChartData Result = new PayoffChartData
                    {
                        XMin = TempReader.ReadDouble(),
                        XMax = TempReader.ReadDouble(),
                        Step = TempReader.ReadDouble(),

                        NumPoints = TempReader.ReadInt32(),

                        AtExpiryAnalysisDate = new DateTime(TempReader.ReadInt64()),
                        AtNowAnalysisDate = new DateTime(TempReader.ReadInt64()),
                        AtMontecarloDate = new DateTime(TempReader.ReadInt64()),

                        AtExpiry = ReadArray(TempReader),
                        AtNow = ReadArray(TempReader),
                        AtMontecarlo = ReadArray(TempReader),
                        DeltaCurve = ReadArray(TempReader),
                        GammaCurve = ReadArray(TempReader),
                        ThetaCurve = ReadArray(TempReader),
                        VegaCurve = ReadArray(TempReader),
                        RhoCurve = ReadArray(TempReader)
                    };

                    if (Result.Legs == null)
                        Result.Legs = new ConcurrentDictionary<Guid, double[]>();

                    // Legs are inserted with AddOrUpdate, so a Guid that appears twice keeps the
                    // array read last.
                    int Count = TempReader.ReadInt32();

                    for (int i = 0; i < Count; i++)
                    {
                        // The Guid constructor needs exactly 16 bytes, so it throws if ReadBytes
                        // returns fewer at the end of the stream.
                        Guid LegGuid = new Guid(TempReader.ReadBytes(16));

                        double[] LegPrices = ReadArray(TempReader);

                        Result.Legs.AddOrUpdate(
                            LegGuid,
                            LegPrices,
                            (key, value) => LegPrices);
                    }

                    return Result;
                }
            }
        }

        /// <summary>
        /// Writes a presence flag, then the length and each double. Null and empty arrays are both
        /// written as a single false, so the two cannot be told apart after loading.
        /// </summary>
        static void Write(
            double[] prices,
            BinaryWriter writer)
        {
            if (prices == null ||
                prices.Length < 1)
            {
                writer.Write(false);

                return;
            }

            writer.Write(true);

            writer.Write(prices.Length);

            foreach (double Price in prices)
                writer.Write(Price);
        }

        /// <summary>
        /// Reverses Write: a false flag or a length below 1 gives null; otherwise it reads that
        /// many doubles.
        /// </summary>
        static double[] ReadArray(BinaryReader reader)
        {
            bool Result = reader.ReadBoolean();

            if (!Result)
                return null;

            int Length = reader.ReadInt32();

            if (Length < 1)
                return null;

            double[] Result1 = new double[Length];

            for (int i = 0; i < Length; i++)
                Result1[i] = reader.ReadDouble();

            return Result1;
        }

        /// <summary>
        /// Sets Color1 only when check XOR key, minus 85, is zero; for any other pair the
        /// background is left unchanged.
        /// </summary>
        internal static void ApplyBackgroundColor<T0>(
            T0 background,
            Color color,
            char key,
            short check)
            where T0 : Background
        {
            if (((check ^ key) - 85) == 0)
                background.Color1 = color;
        }

        /// <summary>
        /// Returns false unless check XOR key equals 2; otherwise it looks up digits for currency.
        /// The cast through object throws InvalidCastException unless currency is a string at
        /// runtime.
        /// </summary>
        internal static bool TryGetDigits<T0>(
            T0 currency,
            ref int digits,
            int key,
            short check)
            where T0 : class
        {
            if (((check ^ key) - 2) != 0)
                return false;

            return Currencies.TryGetCurrencyDigits(
                (string)(object)currency,
                out digits);
        }
    }
}
