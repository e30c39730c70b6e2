/*
 * Holds a curve of x/y points keyed by x, fits a spline through them and uses it in GetPercent to
 * turn a strike's percent distance from a reference price into a scaled, clamped volatility. The
 * points live in the _properties snapshot's CallPrices dictionary. Its PutPrices dictionary and
 * the separate _cacheOpenInterest dictionary are carried alongside but never feed the spline.
 * Every method that replaces or edits CallPrices also updates _spline, so the two stay in step.
 * WriteTo and ReadFrom store the fields as one block behind a header and version number, and
 * ReadFrom rebuilds the spline through CheckProperties because the spline is not serialized.
 */
using calneVo;
using DataFeed;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace beeTheoreticals
{
    public class TheoreticalCurve
    {
        /// <summary>
        /// Seven ascending day counts, from 5 to 720.
        /// </summary>
        [NonSerialized]
        public static double[] DefaultDaysToMaturity = new double[7]
        {
      5.0,
      15.0,
      30.0,
      60.0,
      120.0,
      360.0,
      720.0
        };
        /// <summary>
        /// Seventeen distances, symmetric around 0 and running from -20 to 20, denser near zero.
        /// </summary>
        [NonSerialized]
        public static double[] DefaultStrikeDistances = new double[17]
        {
      -20.0,
      -15.0,
      -10.0,
      -5.0,
      -3.0,
      -2.0,
      -1.0,
      -0.5,
      0.0,
      0.5,
      1.0,
      2.0,
      3.0,
      5.0,
      10.0,
      15.0,
      20.0
        };
        /// <summary>
        /// Marked as added in version 2, so older serialized data can leave it null;
        /// CheckProperties replaces a null with an empty dictionary.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private SortedDictionary<double, double> _cacheOpenInterest;
        /// <summary>
        /// Not serialized, so it must be rebuilt from CallPrices after loading; CheckProperties
        /// does this.
        /// </summary>
        [NonSerialized]
        private SplineFixedExtremes _spline;
        private BinaryHelpers.SeriesSnapshot _properties;

        /// <summary>
        /// Builds a new list on each call, in ascending key order because CallPrices is a
        /// SortedDictionary.
        /// </summary>
        public virtual List<double> XValues => this._properties.CallPrices.Keys.ToList<double>();

        /// <summary>
        /// Returns the live dictionary, not a copy, so changes made by callers show up in later
        /// reads and in WriteTo.
        /// </summary>
        public virtual SortedDictionary<double, double> EffectiveValues => this._cacheOpenInterest;

        public virtual DateTime EffectiveExpiryDate
        {
            get => this._properties.Timestamp;
            set => this._properties.Timestamp = value;
        }

        public virtual OptionSeries Type
        {
            get => this._properties.Series;
            set => this._properties.Series = value;
        }

        /// <summary>
        /// Reads and writes the snapshot's UnderlyingPrice slot.
        /// </summary>
        public virtual double Days
        {
            get => this._properties.UnderlyingPrice;
            set => this._properties.UnderlyingPrice = value;
        }

        public virtual int Size => this._properties.CallPrices.Count;

        /// <summary>
        /// Returns the snapshot's live PutPrices dictionary, not a copy.
        /// </summary>
        public virtual SortedDictionary<double, double> OpenInterest => this._properties.PutPrices;

        /// <summary>
        /// Runs after deserialization. It replaces null dictionaries with empty ones and always
        /// creates a fresh spline fitted to CallPrices, since the serialized object arrives without
        /// one.
        /// </summary>
        private void CheckProperties()
        {
            if (this._properties.CallPrices == null)
                this._properties.CallPrices = new SortedDictionary<double, double>();
            this._spline = new SplineFixedExtremes(10.0, 10.0, 0.2);
            this._spline.SetPoints(this._properties.CallPrices);
            if (this._cacheOpenInterest == null)
                this._cacheOpenInterest = new SortedDictionary<double, double>();
            if (this._properties.PutPrices == null)
                this._properties.PutPrices = new SortedDictionary<double, double>();
        }

        public TheoreticalCurve()
        {
            this._properties.CallPrices = new SortedDictionary<double, double>();
            this._properties.Series = OptionSeries.CALL;
            this._cacheOpenInterest = new SortedDictionary<double, double>();
            this._properties.Timestamp = DateTime.MinValue;
            this._properties.PutPrices = new SortedDictionary<double, double>();
            this._spline = new SplineFixedExtremes(10.0, 10.0, 0.2);
        }

        /// <summary>
        /// Copies each dictionary into a new instance, so later edits to either curve do not reach
        /// the other. A null or empty source dictionary gives an empty one, and a null rhs leaves
        /// the defaults set above.
        /// </summary>
        public TheoreticalCurve(TheoreticalCurve rhs)
        {
            this._properties.CallPrices = new SortedDictionary<double, double>();
            this._properties.Series = OptionSeries.CALL;
            this._cacheOpenInterest = new SortedDictionary<double, double>();
            this._properties.Timestamp = DateTime.MinValue;
            this._properties.PutPrices = new SortedDictionary<double, double>();
            this._spline = new SplineFixedExtremes(10.0, 10.0, 0.2);
            if (rhs == null)
                return;
            this._properties.UnderlyingPrice = rhs._properties.UnderlyingPrice;
            this._properties.Series = rhs._properties.Series;
            if (rhs._properties.CallPrices != null && rhs._properties.CallPrices.Count > 0)
                this._properties.CallPrices = new SortedDictionary<double, double>(rhs._properties.CallPrices);
            else
                this._properties.CallPrices = new SortedDictionary<double, double>();
            // Refits the spline to the copied points; the spline built just above starts empty.
            this._spline.SetPoints(this._properties.CallPrices);
            this._properties.Timestamp = rhs._properties.Timestamp;
            if (rhs._cacheOpenInterest != null && rhs._cacheOpenInterest.Count > 0)
                this._cacheOpenInterest = new SortedDictionary<double, double>(rhs._cacheOpenInterest);
            else
                this._cacheOpenInterest = new SortedDictionary<double, double>();
            if (rhs._properties.PutPrices != null && rhs._properties.PutPrices.Count > 0)
                this._properties.PutPrices = new SortedDictionary<double, double>(rhs._properties.PutPrices);
            else
                this._properties.PutPrices = new SortedDictionary<double, double>();
        }

        /// <summary>
        /// Maps the strike to a percent offset from refPrice and evaluates the spline there. For
        /// example, strike 110 against refPrice 100 gives 10; if the spline returns 1.2 there and
        /// baseVolatility is 25, the result is 30.
        /// </summary>
        public double GetPercent(
          double refPrice,
          double strike,
          double baseVolatility,
          bool limitVolatility = false)
        {
            // A zero or negative reference price has no meaningful percent offset, so the unscaled
            // base volatility is returned.
            if (refPrice < double.Epsilon)
                return baseVolatility;
            double strikePercent = strike / refPrice * 100.0 - 100.0;
            double maxValue = double.NegativeInfinity;
            double minValue = double.PositiveInfinity;
            // Iterates over a copy of the points to find their lowest and highest y values.
            foreach (KeyValuePair<double, double> keyValuePair in new SortedDictionary<double, double>(this._properties.CallPrices))
            {
                double value = keyValuePair.Value;
                if (value > maxValue)
                    maxValue = value;
                if (value < minValue)
                    minValue = value;
            }
            // A flat curve, such as one just reset by RebuildKeys to all 1.0, returns max times
            // base directly, skipping the spline and the clamping and rounding below. An empty
            // curve leaves max at negative infinity and min at positive infinity, so it does not
            // take this path.
            if (Math.Abs(maxValue - minValue) < double.Epsilon)
                return maxValue * baseVolatility;
            // Refits a spline that has no points, returning 0 when the curve itself has none.
            if (this._spline.Size < 1)
            {
                if (this._properties.CallPrices.Count <= 0)
                    return 0.0;
                this._spline.SetPoints(this._properties.CallPrices);
                if (this._spline.Size < 1)
                    return 0.0;
            }
            double volatility = this._spline.Get(strikePercent) * baseVolatility;
            // Without limitVolatility the result is raised to at least 0.2; with it, the result is
            // capped at 1000 and has no floor. Either way it is then rounded to two decimals.
            return Math.Round(!limitVolatility ? (volatility >= 0.2 ? volatility : 0.2) : (volatility > 1000.0 ? 1000.0 : volatility), 2);
        }

        /// <summary>
        /// A null or empty input is ignored and keeps the current curve. Otherwise the points are
        /// copied and the spline is refitted.
        /// </summary>
        public void SetCurve(SortedDictionary<double, double> curveValues)
        {
            if (curveValues == null || curveValues.Count < 1)
                return;
            this._properties.CallPrices = new SortedDictionary<double, double>(curveValues);
            this._spline.SetPoints(this._properties.CallPrices);
        }

        public void SetCurve(TheoreticalCurve rhs)
        {
            if (rhs == null || rhs._properties.CallPrices == null || rhs._properties.CallPrices.Count < 1)
                return;
            this._properties.CallPrices = new SortedDictionary<double, double>(rhs._properties.CallPrices);
            this._spline.SetPoints(this._properties.CallPrices);
        }

        /// <summary>
        /// Ignores null or empty input. Otherwise it stores a copy, replacing the previous values.
        /// </summary>
        internal void SetEffectiveValues(SortedDictionary<double, double> q)
        {
            if (q == null || q.Count < 1)
                return;
            this._cacheOpenInterest = new SortedDictionary<double, double>(q);
        }

        internal void SetOpenInterest(SortedDictionary<double, double> q)
        {
            if (q == null || q.Count < 1)
                return;
            this._properties.PutPrices = new SortedDictionary<double, double>(q);
        }

        /// <summary>
        /// Keeps every x key but resets each curve value to 1.0 and each cached value to
        /// sensitivityQty. For example, points {-5: 0.9, 0: 1.1} become {-5: 1.0, 0: 1.0}. The keys
        /// are listed before clearing because Clear empties the dictionary they come from.
        /// </summary>
        internal void RebuildKeys(double sensitivityQty)
        {
            List<double> doubleList = this._properties.CallPrices.Keys.ToList<double>();
            if (doubleList != null && doubleList.Count > 0)
                this._properties.CallPrices.Clear();
            foreach (double key in doubleList)
                this._properties.CallPrices.Add(key, 1.0);
            this._spline.SetPoints(this._properties.CallPrices);
            List<double> list = this._cacheOpenInterest.Keys.ToList<double>();
            if (list != null && list.Count > 0)
                this._cacheOpenInterest.Clear();
            foreach (double key in list)
                this._cacheOpenInterest.Add(key, sensitivityQty);
        }

        /// <summary>
        /// Empties the curve and its spline only; PutPrices and _cacheOpenInterest are left as they
        /// are.
        /// </summary>
        internal void ClearPoints()
        {
            this._properties.CallPrices.Clear();
            this._spline.Clear();
        }

        /// <summary>
        /// Replaces the y value of an x that already exists, and passes the point to the spline
        /// incrementally instead of refitting it.
        /// </summary>
        public void AddPoint(double x, double y)
        {
            if (this._properties.CallPrices.ContainsKey(x))
                this._properties.CallPrices.Remove(x);
            this._properties.CallPrices[x] = y;
            this._spline.Add(x, y);
        }

        public void RemovePoint(double x)
        {
            if (this._properties.CallPrices.ContainsKey(x))
                this._properties.CallPrices.Remove(x);
            // Called even when x was not among the points.
            this._spline.Remove(x);
        }

        public bool TryGetValue(double x, out double value) => this._properties.CallPrices.TryGetValue(x, out value);

        /// <summary>
        /// Writes the header, version 2, then the fields into a memory buffer. LoadSave.Write then
        /// passes the buffer to bw as one block. The field order must match what ReadFrom reads.
        /// </summary>
        internal void WriteTo(BinaryWriter bw)
        {
            if (bw == null)
                return;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (BinaryWriter bw1 = new BinaryWriter(memoryStream))
                {
                    bw1.Write(92571142);
                    bw1.Write(2);
                    LoadSave.WriteObject<SortedDictionary<double, double>>(bw1, this._properties.CallPrices);
                    bw1.Write((int)this._properties.Series);
                    bw1.Write(this._properties.UnderlyingPrice);
                    LoadSave.WriteObject<SortedDictionary<double, double>>(bw1, this._cacheOpenInterest);
                    bw1.Write(this._properties.Timestamp.Ticks);
                    LoadSave.WriteObject<SortedDictionary<double, double>>(bw1, this._properties.PutPrices);
                    LoadSave.Write(bw, memoryStream);
                }
            }
        }

        /// <summary>
        /// Returns null for a null reader or when the block does not start with the expected
        /// header.
        /// </summary>
        internal static TheoreticalCurve ReadFrom(BinaryReader br)
        {
            if (br == null)
                return null;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                br.Read(memoryStream);
                // Rewinds the buffer so the header is read from its start.
                memoryStream.Seek(0L, SeekOrigin.Begin);
                using (BinaryReader binaryReader = new BinaryReader(memoryStream))
                {
                    TheoreticalCurve result;
                    if (binaryReader.ReadInt32() == 92571142)
                    {
                        int version = binaryReader.ReadInt32();
                        TheoreticalCurve theoreticalCurve = new TheoreticalCurve();
                        theoreticalCurve._properties.CallPrices = LoadSave.ReadObject<SortedDictionary<double, double>>(binaryReader);
                        theoreticalCurve._properties.Series = (OptionSeries)binaryReader.ReadInt32();
                        theoreticalCurve._properties.UnderlyingPrice = binaryReader.ReadDouble();
                        theoreticalCurve._cacheOpenInterest = LoadSave.ReadObject<SortedDictionary<double, double>>(binaryReader);
                        theoreticalCurve._properties.Timestamp = new DateTime(binaryReader.ReadInt64());
                        // Version 1 data has no PutPrices, so the empty dictionary set by the
                        // constructor is kept.
                        if (version > 1)
                            theoreticalCurve._properties.PutPrices = LoadSave.ReadObject<SortedDictionary<double, double>>(binaryReader);
                        theoreticalCurve.CheckProperties();
                        result = theoreticalCurve;
                    }
                    else
                        result = null;
                    return result;
                }
            }
        }
    }
}
