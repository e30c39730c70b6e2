using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using calneVo;
using DataFeed;

namespace beeTheoreticals
{
    /// <summary>
    /// Holds theoretical information about an option series at a specific point in time
    /// </summary>
    public class TheoreticalSurface
    {
        /// <summary>
        /// Holds the actual data in form of curves at days...
        /// </summary>
        private SortedDictionary<double, TheoreticalCurve> _Data;

        /// <summary>
        /// Type of OptionSeries (Call/Put)
        /// </summary>
        private OptionSeries _Type;

        /// <summary>
        /// Property to access _Data
        /// </summary>
        public SortedDictionary<double, TheoreticalCurve> Curves
        {
            get
            {
                return _Data;
            }
        }

        /// <summary>
        /// Property to Access _Type
        /// </summary>
        public OptionSeries Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;

                // Changing the type also changes every non-null curve already held, so surface and
                // curves stay in agreement.
                foreach (var item in _Data)
                {
                    if (item.Value != null)
                    {
                        item.Value.Type = value;
                    }
                }
            }
        }

        /// <summary>
        /// Checks if the data is set to a constant
        /// </summary>
        public bool IsFlat
        {
            get
            {
                return IsDataFlat();
            }
        }

        /// <summary>
        /// unique id to identify the theoretical
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        private Guid _ID;

        /// <summary>
        /// property to access the id
        /// </summary>
        public Guid ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// date and time, the theoretical was saved a first time
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        private DateTime _AcquiredDateTime;

        /// <summary>
        /// Property to identify when the surface was first acquired,
        /// </summary>
        public DateTime AcquiredDateTime
        {
            get { return _AcquiredDateTime; }
            set { _AcquiredDateTime = value; }
        }

        /// <summary>
        /// Name, underlying and valid points of the acquisition
        /// </summary>
        private TheoreticalParametricAcquisitionSettings.SnapshotRecord AcquisitionSettings;

        /// <summary>
        /// Name of the surface
        /// </summary>
        public string Name
        {
            get
            {
                return AcquisitionSettings.Label;
            }
            set
            {
                AcquisitionSettings.Label = value;
            }
        }

        /// <summary>
        /// Underlying spot value at the time of acquisition of base data
        /// </summary>
        public double AcquiredUnderlyingLast
        {
            get
            {
                return AcquisitionSettings.Weight;
            }
            set
            {
                AcquisitionSettings.Weight = value;
            }
        }

        /// <summary>
        /// days into future, relates to all curves
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private int _AcquiredPoints;

        /// <summary>
        /// Unlike ValidAcquiredPoints, this is kept in its own field and not in
        /// AcquisitionSettings.
        /// </summary>
        public virtual int AcquiredPoints
        {
            get
            {
                return _AcquiredPoints;
            }
            set
            {
                _AcquiredPoints = value;
            }
        }

        /// <summary>
        /// value can differ from AcquiredPoints, to be continuously updated
        /// </summary>
        public virtual int ValidAcquiredPoints
        {
            // Kept in AcquisitionSettings.Id, and saved and loaded separately from AcquiredPoints.
            get { return AcquisitionSettings.Id; }
            set { AcquisitionSettings.Id = value; }
        }

        /// <summary>
        /// Initialize native members
        /// </summary>
        private void InitializeNativeMembers()
        {
            _ID = Guid.NewGuid();
            _AcquiredDateTime = DateTime.Now;

            AcquisitionSettings.Label = string.Empty;
            // NaN marks that no underlying value has been captured yet.
            AcquisitionSettings.Weight = double.NaN;         // set so that there has been no base

            ValidAcquiredPoints = 0;
            _AcquiredPoints = 0;
        }

        /// <summary>
        /// callback to deserialize
        /// </summary>
        /// <param name="context"></param>
        [OnDeserializing]
        void OnDeserializing(StreamingContext context)
        {
            // Runs before the fields are restored, so fields that are missing in older serialized
            // data keep these defaults instead of zero values.
            InitializeNativeMembers();
        }

        /// <summary>
        /// initialize database collections
        /// </summary>
        private void InitializeDatabaseCollections()
        {
            if (_Data == null)
            {
                _Data = new SortedDictionary<double, TheoreticalCurve>();
            }
        }

        /// <summary>
        /// called after deserialization
        /// </summary>
        /// <param name="context"></param>
        [OnDeserialized] 
        void OnDeserialized(StreamingContext context)
        {
            // Older data may hold no curve map; an empty one is created, so later code can rely on
            // _Data being non-null.
            InitializeDatabaseCollections();
        }

        /// <summary>
        /// basic ctor
        /// </summary>
        public TheoreticalSurface()
        {
            _Data = new SortedDictionary<double, TheoreticalCurve>();
            _Type = OptionSeries.CALL;
            InitializeNativeMembers();
        }

        /// <summary>
        /// copy ctor
        /// </summary>
        /// <param name="rhs"></param>
        public TheoreticalSurface(TheoreticalSurface rhs)
        {
            _Data = new SortedDictionary<double, TheoreticalCurve>();
            _Type = OptionSeries.CALL;
            InitializeNativeMembers();

            if (rhs == null)
            {
                return;
            }

            // Goes through the Type property, but _Data is still empty here, so no curve types are
            // changed. The copied curves keep their own type.
            Type = rhs._Type;
            // deep copy of the data!
            _Data = new SortedDictionary<double, TheoreticalCurve>();
            if (rhs._Data != null)
            {
                foreach (var item in rhs._Data)
                {
                    if (item.Value != null)
                    {
                        // Every curve is copied into a new TheoreticalCurve, so later changes to
                        // this surface leave rhs unchanged. Null curves are not copied.
                        _Data.Add(item.Key, new TheoreticalCurve(item.Value));
                    }
                }
            }

            _AcquiredPoints = rhs._AcquiredPoints;
            ValidAcquiredPoints = rhs.AcquisitionSettings.Id;
            _AcquiredDateTime = rhs._AcquiredDateTime;
            _ID = rhs._ID;

            AcquisitionSettings.Weight = rhs.AcquisitionSettings.Weight;
            AcquisitionSettings.Label = rhs.AcquisitionSettings.Label;
        }

        /// <summary>
        /// creates a surface used to set up really basic surfaces where all vola is equal 1
        /// </summary>
        /// <param name="type">call/put</param>
        /// <returns>a new allocated surface</returns>
        public static TheoreticalSurface CreateDefaultSurface(OptionSeries type)
        {

            TheoreticalSurface surface = new TheoreticalSurface()
            {
                Type = type
            };

            double[] days = TheoreticalCurve.DefaultDaysToMaturity;
            double[] relStrikes = TheoreticalCurve.DefaultStrikeDistances;

            foreach (var day in days)
            {
                TheoreticalCurve curveTmp = new TheoreticalCurve();
                curveTmp.Type = type; 
                curveTmp.Days = day;
                // Any points the new curve starts with are cleared, so only the strike distances
                // added below remain.
                curveTmp.ClearPoints();

                foreach (var strike in relStrikes)
                {
                    // Every point is 1, which is exactly what IsDataFlat treats as flat. A default
                    // surface therefore falls back to the base volatility in GetVolatility.
                    curveTmp.AddPoint(strike, 1);
                }

                // Keys are the days to maturity; a repeated value in DefaultDaysToMaturity would
                // make Add throw.
                surface.Curves.Add(day, curveTmp);
            }

            return surface;
        }

        /// <summary>
        /// get the interpolated volatility; implausible results are replaced by the base volatility
        /// to mitigate the effect caused by faulty input data in the derivatives market
        /// </summary>
        /// <param name="days">days to maturity</param>
        /// <param name="refPrice">reference price</param>
        /// <param name="strike">absolute strike price</param>
        /// <param name="baseVolatility">base volatility, (historical, implied) to mitigate effect of faulty data</param>
        /// <returns>double value representing the volatility, rounded to two digits</returns>
        public double GetBlendedVolatility(double days, double refPrice, double strike, double baseVolatility)
        {
            double volatility;

            volatility = GetVolatility(days, refPrice, strike, baseVolatility);

            // Results below 0.2 are replaced by half the base volatility, and results above 1000
            // by the full base volatility. The limits are compared against the unrounded value
            // before rounding to two decimals.
            if (volatility < 0.2)
            {
                volatility = baseVolatility / 2;
            }
            else if (volatility > 1000)
            {
                volatility = baseVolatility;
            }

            return Math.Round(volatility, 2);
        }

        /// <summary>
        /// Copy values from src to destination; existing values will be deleted
        /// </summary>
        /// <param name="rhs">source surface</param>
        public void CopyFrom(TheoreticalSurface rhs)
        {

            if (rhs == null)
            {
                return;
            }

            // Unlike the copy constructor, this keeps the existing dictionary instance, so outside
            // references to Curves stay valid. If rhs is null, nothing changes.
            _Data.Clear();
            // The field is set directly, so the curves are not retyped; each copied curve keeps
            // the type it had in rhs.
            _Type = rhs._Type;

            if (rhs._Data != null)
            {
                // deep copy of the data!
                foreach (var item in rhs._Data)
                {
                    if (item.Value != null)
                    {
                        _Data.Add(item.Key, new TheoreticalCurve(item.Value));
                    }
                }
            }

            _AcquiredPoints = rhs._AcquiredPoints;
            this.ValidAcquiredPoints = rhs.AcquisitionSettings.Id;
            _AcquiredDateTime = rhs._AcquiredDateTime;
            _ID = rhs._ID;

            Name = rhs.AcquisitionSettings.Label;
            AcquiredUnderlyingLast = rhs.AcquisitionSettings.Weight;
        }

        /// <summary>
        /// provides means to get a constant
        /// </summary>
        /// <param name="historicalVolatility"></param>
        public void Flat(double historicalVolatility)
        {
            object o;

            foreach (var item in _Data.Values)
            {
                o = item;

                // Entries that are not TheoreticalCurve, including null ones, are skipped.
                if (o is TheoreticalCurve)
                {
                    (o as TheoreticalCurve).RebuildKeys(historicalVolatility);
                }
            }

            AcquisitionSettings.Label = (SerializationSupport.LookupString(15, 3, 1599031944, 3) as string);
        }

        /// <summary>
        /// Main function to interpolate and extrapolate values
        /// </summary>
        /// <param name="days">days to maturity</param>
        /// <param name="refPrice">reference price</param>
        /// <param name="strike">absolute strike</param>
        /// <param name="defaultHi">last resort volatility in percent</param>
        /// <returns>double value</returns>
        private double GetVolatility(double days, double refPrice, double strike, double defaultHi)
        {
            // the logic here is to interpolate between days...
            if (_Data == null)
            {
                return defaultHi;
            }

            if (_Data.Count < 1)
            {
                return defaultHi;
            }

            // A surface in which every point is 1 counts as having no data, so the caller's
            // fallback volatility is returned instead.
            if (IsDataFlat())
            {
                return defaultHi;
            }

            List<double> daysList = _Data.Keys.ToList<double>();
            double lo = daysList.Min();
            double hi = daysList.Max();

            // At or below the shortest maturity the shortest curve is used unchanged; no slope
            // over days is extrapolated.
            if (days <= lo)
            {
                // extrapolation below
                if (!_Data.TryGetValue(lo, out var curveLow) || curveLow == null)
                {
                    return defaultHi;
                }

                return curveLow.GetPercent(refPrice, strike, defaultHi, false);
            }

            // At or above the longest maturity the longest curve is used unchanged.
            if (days >= hi)
            {
                // extrapolation above
                if (!_Data.TryGetValue(hi, out var curveHigh) || curveHigh == null)
                {
                    return defaultHi;
                }

                return curveHigh.GetPercent(refPrice, strike, defaultHi, false);
            }

            // interpolation between the two curves enclosing the requested days
            double nearest = daysList.Where(d => d <= days).Max();
            double second = daysList.Where(d => d > days).Min();

            if (!_Data.TryGetValue(nearest, out var curve0))
            {
                return defaultHi;
            }

            if (!_Data.TryGetValue(second, out var curve1))
            {
                return defaultHi;
            }

            if (curve0 == null || curve1 == null)
            {
                return defaultHi;
            }

            double a0 = curve0.GetPercent(refPrice, strike, defaultHi, false);
            double a1 = curve1.GetPercent(refPrice, strike, defaultHi, false);

            // Equal volatilities from both curves need no weighting, so the first value is
            // returned as is.
            if (Math.Abs(a0 - a1) < double.Epsilon)
            {
                return a0;
            }

            // now the weighting...
            double dist0 = Math.Abs(nearest - days);
            double dist1 = Math.Abs(second - days);
            double lmbd = dist0 + dist1;
            // Both distances are zero only when both keys equal the requested days; the plain
            // average then avoids dividing by zero.
            if (lmbd < double.Epsilon)
            {
                return (a0 + a1) * 0.5;
            }

            // Each curve is weighted by the distance of the other curve, so the nearer curve
            // counts more. Example: curves at 30 and 60 days, asked for 40: dist0 = 10, dist1 =
            // 20, gamma = 20/30 and alpha = 10/30, so the result is 2/3 of the 30-day value plus
            // 1/3 of the 60-day value.
            double gamma = dist1 / lmbd;
            double alpha = dist0 / lmbd;
            return (a0 * gamma) + (a1 * alpha);
        }

        /// <summary>
        /// private function to check if the table is build of constants...
        /// </summary>
        /// <returns>true, if all values of all curves equal 1</returns>
        private bool IsDataFlat()
        {
            object o;
            List<double>.Enumerator enumerator;
            double tst;
            double val;

            if (_Data == null)
            {
                return true;
            }

            if (_Data.Count < 1)
            {
                return true;
            }

            foreach (var curve in _Data)
            {
                if (curve.Value == null)
                {
                    continue;
                }

                if (curve.Value.Size < 1)
                {
                    continue;
                }

                o = curve.Value.XValues;

                // Curves whose XValues is not a List<double> are skipped and never make the
                // surface non-flat.
                if (!(o is List<double>))
                {
                    continue;
                }

                enumerator = (o as List<double>).GetEnumerator();

                while (enumerator.MoveNext())
                {
                    val = enumerator.Current;
                    tst = double.NaN;

                    if (!curve.Value.TryGetValue(val, out tst))
                    {
                        continue;
                    }

                    // One point that differs from 1 by more than double.Epsilon makes the surface
                    // not flat. Null curves, empty curves and keys with no stored value are
                    // skipped, so a surface holding only such curves counts as flat.
                    if (Math.Abs(tst - 1.0) > double.Epsilon)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// writes the data into stream
        /// </summary>
        /// <param name="bw"></param>
        internal void WriteData(BinaryWriter bw)
        {
            // the data is first streamed into a secondary stream, which is then copied to the base stream
            if (bw == null)
            {
                return;
            }

            using (var memStr = new MemoryStream())
            {
                using (var bwTmp = new BinaryWriter(memStr))
                {
                    // The record starts with a marker followed by a format number; ReadSurface
                    // rejects any record whose first int differs from this marker.
                    bwTmp.Write(37492956);
                    bwTmp.Write(1);

                    // A null label is replaced with an empty string because
                    // BinaryWriter.Write(string) throws on null.
                    if (string.IsNullOrEmpty(AcquisitionSettings.Label))
                    {
                        AcquisitionSettings.Label = string.Empty;
                    }

                    // write the data
                    if (_Data != null && _Data.Count >= 1)
                    {
                        // An empty or null curve map is written as a count of 0, so the reader
                        // then reads no curves.
                        bwTmp.Write(_Data.Count);

                        // loop through curves and write
                        foreach (var curve in _Data)
                        {
                            // key
                            bwTmp.Write(curve.Key);

                            // value
                            SerializationSupport.WriteCurve(bwTmp, curve.Value);
                        }
                    }
                    else
                    {
                        bwTmp.Write(0);
                    }

                    // The fields after the curves must stay in this exact order, because
                    // ReadSurface reads them back in the same sequence.
                    bwTmp.Write((int)_Type);

                    bwTmp.Write(_AcquiredPoints);

                    bwTmp.Write(AcquisitionSettings.Id);

                    // A Guid always converts to 16 bytes, which is the length ReadSurface reads
                    // back.
                    bwTmp.Write(_ID.ToByteArray());

                    // Only the ticks are stored, so DateTimeKind is not kept and the value is read
                    // back as unspecified kind.
                    bwTmp.Write(_AcquiredDateTime.Ticks);

                    bwTmp.Write(AcquisitionSettings.Label);

                    bwTmp.Write(AcquisitionSettings.Weight);

                    // now we have to write the length of the generated stream into a secondary stream, and copy content to the base stream

                    LoadSave.Write(bw, memStr);
                }
            }
        }

        /// <summary>
        /// Retrieves a full theoretical object from an open binary stream
        /// </summary>
        /// <param name="br"></param>
        /// <returns>a complete theoretical object instance</returns>
        internal static TheoreticalSurface ReadSurface(BinaryReader br)
        {
            TheoreticalSurface tmp;
            object curve;
            double key;
            int count;

            if (br == null)
            {
                return null;
            }

            using (var memStr = new MemoryStream())
            {
                SerializationSupport.ValueHelpers.ReadFromStream<MemoryStream, BinaryReader>(br, memStr, 622, 570);
                memStr.Seek(0, SeekOrigin.Begin);

                // in the internal memStr are the real stream data now copied
                using (var bwTmp = new BinaryReader(memStr))
                {
                    // Returns null when the marker does not match; nothing else from the record is
                    // read.
                    if (bwTmp.ReadInt32() != 37492956)
                    {
                        return null;
                    }

                    // format version
                    bwTmp.ReadInt32();

                    tmp = new TheoreticalSurface();

                    if (tmp._Data == null)
                    {
                        tmp._Data = new SortedDictionary<double, TheoreticalCurve>();
                    }

                    count = bwTmp.ReadInt32();

                    for (int i = 0; i < count; i++)
                    {
                        key = bwTmp.ReadDouble();
                        curve = SerializationSupport.ReadCurve(bwTmp);
                        // Entries whose reader result is not a TheoreticalCurve are dropped. Their
                        // key is still used up, so the stream stays aligned for the next entry.
                        if (curve is TheoreticalCurve)
                        {
                            tmp._Data.Add(key, curve as TheoreticalCurve);
                        }
                    }

                    // These fields are set directly rather than through the Type property, so the
                    // curves keep the type they were stored with.
                    tmp._Type = (OptionSeries)bwTmp.ReadInt32();
                    tmp._AcquiredPoints = bwTmp.ReadInt32();
                    tmp.AcquisitionSettings.Id = bwTmp.ReadInt32();
                    tmp._ID = new Guid(bwTmp.ReadBytes(16));
                    tmp._AcquiredDateTime = new DateTime(bwTmp.ReadInt64());
                    tmp.AcquisitionSettings.Label = bwTmp.ReadString();
                    tmp.AcquisitionSettings.Weight = bwTmp.ReadDouble();

                    tmp.InitializeDatabaseCollections();

                    return tmp;
                }
            }
        }

        internal sealed class SurfaceLookup
        {
            internal ConcurrentDictionary<string, Tuple<TheoreticalSurface, TheoreticalSurface>> entries;
            internal TheoreticalSurface primarySurface;
            internal TheoreticalSurface secondarySurface;

            internal SurfaceLookup()
            {
            }
        }

        internal static zalneBex.Logger GetLogger(char key1, char key2)
        {
            return zalneBex.Logger.Main;
        }
    }
}
