/*
 * Keeps, per trading-class key, a pair of call and put theoretical surfaces, plus a merged call
 * and merged put surface built from all the pairs. The pairs come from copying another collection,
 * from a GZip-compressed binary file, or from a per-underlying SQLite database of option prices.
 * Any path that changes the pairs in bulk (FlatAll, ReadBinary of older formats, LoadFromDatabase)
 * finishes by calling CreatedMergedSurfaces, so the merged surfaces reflect the pairs. WriteBinary
 * and ReadBinary share one layout: a marker, a format number, the pairs, then the merged surfaces.
 */
using System;
using System.Text;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Resources;

using System.Data.SQLite;

using System.IO.Compression;

using DataFeed;
using calneVo;

namespace beeTheoreticals
{
    public class TheoreticalSurfacesCollection
    {
        /// <summary>
        /// Keyed by trading class as read from the database, with the empty string used for a
        /// single unnamed class; Item1 holds the call surface and Item2 the put surface.
        /// </summary>
        public ConcurrentDictionary<string, Tuple<TheoreticalSurface, TheoreticalSurface>>

            Surfaces { get; set; } = new ConcurrentDictionary<string, Tuple<TheoreticalSurface, TheoreticalSurface>>();
        /// <summary>
        /// Set by CreatedMergedSurfaces, by the copy paths, or read back by ReadBinary; it stays
        /// null until one of these runs.
        /// </summary>
        public TheoreticalSurface MergedCall { get; private set; } = null;
        public TheoreticalSurface MergedPut { get; private set; } = null;
        public TheoreticalSurfacesCollection() : base() { }
        /// <summary>
        /// Deep-copies every pair whose call and put are both non-null through the
        /// TheoreticalSurface copy constructor; incomplete pairs in rhs are dropped. A null rhs
        /// yields an empty collection.
        /// </summary>
        public TheoreticalSurfacesCollection(TheoreticalSurfacesCollection rhs) : base()
        {
            if (rhs == null || rhs.Surfaces == null) return;
            foreach (var pair in rhs.Surfaces)
            {
                var sp = default(Tuple<TheoreticalSurface, TheoreticalSurface>);
                if (pair.Value != null
                    && pair.Value.Item1 != null
                    && pair.Value.Item2 != null)
                {
                    var t = pair.Key;
                    if (string.IsNullOrEmpty(t)) t = string.Empty;
                    sp = new Tuple<TheoreticalSurface, TheoreticalSurface>(new TheoreticalSurface(pair.Value.Item1),
                                                       new TheoreticalSurface(pair.Value.Item2));
                    Surfaces.AddOrUpdate(t, sp, (q, s) => sp);
                }
            }
            if (rhs.MergedCall != null) MergedCall = new TheoreticalSurface(rhs.MergedCall);
            if (rhs.MergedPut != null) MergedPut = new TheoreticalSurface(rhs.MergedPut);
        }

        /// <summary>
        /// Merges rhs into this collection without replacing existing surface objects: a key
        /// already present has its call and put updated in place through CopyFrom, and a new key
        /// gets fresh copies.
        /// </summary>
        public void CopyFrom(TheoreticalSurfacesCollection rhs, bool removeNonMatchedTradingClasses = false)
        {
            if (rhs == null) return;
            if (rhs.Surfaces == null) return;
            foreach (var pair in rhs.Surfaces)
            {
                var sp = default(Tuple<TheoreticalSurface, TheoreticalSurface>);
                if (pair.Value != null
                    && pair.Value.Item1 != null
                    && pair.Value.Item2 != null)
                {
                    var t = pair.Key;
                    if (string.IsNullOrEmpty(t)) t = string.Empty;
                    if (Surfaces.TryGetValue(t, out sp) && sp != null)
                    {
                        sp.Item1.CopyFrom(pair.Value.Item1);
                        sp.Item2.CopyFrom(pair.Value.Item2);
                    }
                    else
                    {
                        sp = new Tuple<TheoreticalSurface, TheoreticalSurface>(new TheoreticalSurface(pair.Value.Item1),
                                                   new TheoreticalSurface(pair.Value.Item2));
                        Surfaces.AddOrUpdate(t, sp, (q, s) => sp);
                    }
                }
            }
            // The merged surfaces are replaced only when rhs has them, so a null merged surface in
            // rhs leaves the current one untouched.
            if (rhs.MergedCall != null) MergedCall = new TheoreticalSurface(rhs.MergedCall);
            if (rhs.MergedPut != null) MergedPut = new TheoreticalSurface(rhs.MergedPut);

            // Drops every local key that rhs lacks. A key present in rhs with an incomplete pair
            // still counts as matched, so its local pair is kept though it was not updated.
            if (removeNonMatchedTradingClasses)
            {
                var trc = Surfaces.Keys.ToHashSet();
                foreach (var item in rhs.Surfaces.Keys)
                    trc.Remove(item);
                foreach (var item in trc)
                    Surfaces.TryRemove(item, out var x);
            }
        }

        /// <summary>
        /// The call and put surfaces of the collection's unnamed class, created at the given volatility when missing.
        /// </summary>
        public Tuple<TheoreticalSurface, TheoreticalSurface> GetContainer(double volatility)
        {
            // Under concurrent calls the factory may run more than once, but ConcurrentDictionary
            // stores only one result and every caller gets that stored pair.
            return Surfaces.GetOrAdd(string.Empty, key =>
            {
                TheoreticalSurface call = TheoreticalSurface.CreateDefaultSurface(OptionSeries.CALL), put = TheoreticalSurface.CreateDefaultSurface(OptionSeries.PUT);
                call.Flat(volatility);
                put.Flat(volatility);
                return Tuple.Create(call, put);
            });
        }

        /// <summary>
        /// Gives every call, put and merged surface the same name, skipping null entries.
        /// </summary>
        public void SetSurfacesName(string name)
        {
            if (Surfaces == null) return;
            foreach (var pair in Surfaces)
            {
                if (pair.Value != null)
                {
                    if (pair.Value.Item1 != null) pair.Value.Item1.Name = name;
                    if (pair.Value.Item2 != null) pair.Value.Item2.Name = name;
                }
            }
            if (MergedCall != null) MergedCall.Name = name;
            if (MergedPut != null) MergedPut.Name = name;
        }

        /// <summary>
        /// With one key, each surface gets "underlying (yyyyMMdd)". With several keys, the class
        /// key is inserted, so underlying X and key K give "X K (yyyyMMdd)". The merged surfaces
        /// always get the short form.
        /// </summary>
        public void SetSurfacesName(string underlyingName, DateTime acquisitionDateTime)
        {
            if (Surfaces == null) return;
            var ts = acquisitionDateTime.ToString("yyyyMMdd");
            var ssn = $"{underlyingName} ({ts})";
            foreach (var pair in Surfaces)
            {
                if (pair.Value == null) continue;
                // The count includes entries with a null value, so a lone complete pair beside a
                // null entry still gets the long form.
                string name = Surfaces.Count > 1
                    ? $"{underlyingName} {pair.Key} ({ts})"
                    : ssn;
                if (pair.Value.Item1 != null) pair.Value.Item1.Name = name;
                if (pair.Value.Item2 != null) pair.Value.Item2.Name = name;
            }
            if (MergedCall != null) MergedCall.Name = ssn;
            if (MergedPut != null) MergedPut.Name = ssn;
        }

        /// <summary>
        /// Flattens every call and put surface to the given volatility, then rebuilds the merged
        /// surfaces so they match.
        /// </summary>
        public void FlatAll(double historicalVolatility)
        {
            if (Surfaces == null) return;
            foreach (var pair in Surfaces)
            {
                if (pair.Value == null) continue;
                if (pair.Value.Item1 != null) pair.Value.Item1.Flat(historicalVolatility);
                if (pair.Value.Item2 != null) pair.Value.Item2.Flat(historicalVolatility);
            }
            CreatedMergedSurfaces();
        }

        /// <summary>
        /// Builds new merged surfaces by taking curves key by key across all complete pairs. For a
        /// given curve key, the first pair met in the dictionary's enumeration order supplies the
        /// curve, and later pairs with that key are ignored.
        /// </summary>
        public void CreatedMergedSurfaces()
        {
            TheoreticalSurface callSurface = new TheoreticalSurface { Type = OptionSeries.CALL },
                    putSurface = new TheoreticalSurface { Type = OptionSeries.PUT };
            foreach (var pair in Surfaces)
            {
                if (pair.Value == null) continue;
                if (pair.Value.Item1 == null) continue;
                if (pair.Value.Item2 == null) continue;
                // callSurface
                foreach (var cp in pair.Value.Item1.Curves)
                {
                    if (callSurface.Curves.ContainsKey(cp.Key)) continue;
                    callSurface.Curves.Add(cp.Key, cp.Value);
                    // The acquisition fields are overwritten each time a curve is added. They end
                    // up holding the values of the last pair that contributed a new curve. The
                    // name, by contrast, is taken from the first pair that has one.
                    callSurface.AcquiredDateTime = pair.Value.Item1.AcquiredDateTime;
                    callSurface.AcquiredPoints = pair.Value.Item1.AcquiredPoints;
                    callSurface.AcquiredUnderlyingLast = pair.Value.Item1.AcquiredUnderlyingLast;
                    callSurface.ValidAcquiredPoints = pair.Value.Item1.ValidAcquiredPoints;
                    if (string.IsNullOrEmpty(callSurface.Name)
                        && !string.IsNullOrEmpty(pair.Value.Item1.Name))
                        callSurface.Name = pair.Value.Item1.Name;
                }
                // putSurface
                foreach (var cp in pair.Value.Item2.Curves)
                {
                    if (putSurface.Curves.ContainsKey(cp.Key)) continue;
                    putSurface.Curves.Add(cp.Key, cp.Value);
                    putSurface.AcquiredDateTime = pair.Value.Item2.AcquiredDateTime;
                    putSurface.AcquiredPoints = pair.Value.Item2.AcquiredPoints;
                    putSurface.AcquiredUnderlyingLast = pair.Value.Item2.AcquiredUnderlyingLast;
                    putSurface.ValidAcquiredPoints = pair.Value.Item2.ValidAcquiredPoints;
                    if (string.IsNullOrEmpty(putSurface.Name)
                        && !string.IsNullOrEmpty(pair.Value.Item2.Name))
                        putSurface.Name = pair.Value.Item2.Name;
                }
            }
            MergedCall = callSurface;
            MergedPut = putSurface;
        }

        /// <summary>
        /// Serializes into a memory buffer first and hands the whole buffer to LoadSave.Write.
        /// Format 3 writes the count of complete pairs, then for each pair its key, call and put,
        /// then the merged call and put. ReadBinary depends on this order.
        /// </summary>
        internal void WriteBinary(BinaryWriter w)
        {
            if (w == null) return;
            using (var ms = new MemoryStream())
            using (var v = new BinaryWriter(ms))
            {
                v.Write(999987871);
                v.Write(3);
                // Only pairs with both surfaces count, matching the pairs the loop below writes,
                // so the stored count agrees with the entries that follow.
                var count = Surfaces == null ? 0 : Surfaces.Count(x => x.Value != null && x.Value.Item1 != null && x.Value.Item2 != null);
                v.Write(count);
                if (count > 0)
                {
                    foreach (var pair in Surfaces)
                    {
                        if ((pair.Value == null)
                          || (pair.Value.Item1 == null)
                          | (pair.Value.Item2 == null)) continue;
                        var k = pair.Key;
                        if (string.IsNullOrEmpty(k)) k = string.Empty;
                        v.Write(k);
                        SerializationSupport.Write(v, pair.Value.Item1);
                        SerializationSupport.Write(v, pair.Value.Item2);
                    }
                }
                SerializationSupport.Write(v, MergedCall);
                SerializationSupport.Write(v, MergedPut);
                LoadSave.Write(w, ms);
            }
        }
        /// <summary>
        /// Fills a memory stream from the reader, then parses it by marker and format number. An
        /// unknown marker, or fewer than twelve bytes (marker, format and count as three Int32
        /// values), gives null.
        /// </summary>
        internal static TheoreticalSurfacesCollection ReadBinary(BinaryReader r)
        {
            if (r == null) return null;
            using (var ms = new MemoryStream())
            {
                SerializationSupport.ValueHelpers.ReadFromStream(r, ms, 8, 92);
                ms.Seek(0L, SeekOrigin.Begin);
                if (ms.Length < sizeof(Int32) * 3) return null;
                using (var v = new BinaryReader(ms))
                {
                    var ver = v.ReadInt32();
                    switch (ver)
                    {
                        case 999987871:
                            {
                                int mc = v.ReadInt32();
                                var mk = new TheoreticalSurfacesCollection();
                                // Formats below 2 store a flat list of typed surfaces. The last
                                // call and the last put read become the single pair under the
                                // empty key, and no pair is stored unless both were found.
                                if (mc < 2)
                                {
                                    int count = v.ReadInt32();
                                    if (count > 0)
                                    {
                                        TheoreticalSurface c = null, p = null;
                                        for (int i = 0; i < count; i++)
                                        {
                                            var k = SerializationSupport.ReadTheoreticalSurface(v);
                                            if (k == null) continue;
                                            if (k.Type == OptionSeries.CALL)
                                                c = k;
                                            else
                                            if (k.Type == OptionSeries.PUT)
                                                p = k;
                                        }
                                        if (c != null && p != null)
                                        {
                                            var sp = new Tuple<TheoreticalSurface, TheoreticalSurface>(c, p);
                                            mk.Surfaces.AddOrUpdate(string.Empty, sp, (q, s) => sp);
                                        }
                                    }
                                }
                                else
                                {
                                    // Formats 2 and up store key, call and put per entry. A
                                    // repeated key is overwritten by the later entry, and a
                                    // surface that reads back as null is stored as null in its
                                    // pair.
                                    int count = v.ReadInt32();
                                    for (int i = 0; i < count; i++)
                                    {
                                        var t = v.ReadString();
                                        if (string.IsNullOrEmpty(t)) t = string.Empty;
                                        var sp = new Tuple<TheoreticalSurface, TheoreticalSurface>(SerializationSupport.ReadTheoreticalSurface(v),
                                                                                                  SerializationSupport.ReadTheoreticalSurface(v));
                                        mk.Surfaces.AddOrUpdate(t, sp, (q, s) => sp);
                                    }
                                }
                                // Only format 3 and above carry merged surfaces; for older data
                                // they are rebuilt from the pairs.
                                if (mc > 2)
                                {
                                    mk.MergedCall = SerializationSupport.ReadTheoreticalSurface(v);
                                    mk.MergedPut = SerializationSupport.ReadTheoreticalSurface(v);
                                }
                                else mk.CreatedMergedSurfaces();
                                return mk;
                            }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Overwrites or creates the file with a GZip-compressed copy of WriteBinary's output.
        /// Failures are logged and not rethrown, so callers cannot tell whether the save worked.
        /// </summary>
        public void SaveToFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return;
            try
            {
                using (var outFile = new FileStream(fileName, FileMode.Create))
                using (var outStream = new GZipStream(outFile, CompressionMode.Compress, false))
                using (var vs = new BinaryWriter(outStream)) WriteBinary(vs);
            }
            catch (Exception ex) { TheoreticalSurface.GetLogger('2', 'U').Error(ex); }
        }
        /// <summary>
        /// Returns null for an empty name, a missing file, or any exception while decompressing or
        /// parsing. FileShare.ReadWrite lets the file be read while another handle still has it
        /// open for writing.
        /// </summary>
        public static TheoreticalSurfacesCollection LoadFromFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return null;
            if (!System.IO.File.Exists(fileName)) return null;
            var mk = ((TheoreticalSurfacesCollection)null);
            try
            {
                using (var outFile = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var outStream = new GZipStream(outFile, CompressionMode.Decompress, false))
                using (var vs = new BinaryReader(outStream)) mk = ReadBinary(vs);
            }
            catch { mk = null; }
            return mk;
        }

        /// <summary>
        /// Maps the integer column at the ordinal to an option type: 67 gives CALL, 80 gives PUT. A
        /// null reader, an out-of-range ordinal, a DBNull value or any other number gives NONE,
        /// which the caller skips.
        /// </summary>
        private static OptionSeries Get_Database_TheoreticalsTable_Type(SQLiteDataReader sqlReader, int ordinal)
        {
            if (sqlReader == null
                || ordinal < 0
                || ordinal >= sqlReader.FieldCount
                || sqlReader.IsDBNull(ordinal))
                return OptionSeries.NONE;
            var x = sqlReader.GetInt32(ordinal);
            if (x == 67) return OptionSeries.CALL;
            if (x == 80) return OptionSeries.PUT;
            return OptionSeries.NONE;
        }

        /// <summary>
        /// Reads the price rows of the underlying's SQLite database into one call/put pair per
        /// trading class. Rows are grouped into curves by expiry, and each curve collects strike
        /// values, open interest and, when a geometric mean price is available, normalized points.
        /// Returns null when the file, the table or any usable row is missing.
        /// </summary>
        public static TheoreticalSurfacesCollection LoadFromDatabase(string underlyingSymbolIdentifier, string dbFolder = null)
        {

            if (string.IsNullOrEmpty(underlyingSymbolIdentifier)) return null;
            var ks = dbFolder;
            // Without an explicit folder, the database lives under the ThSurfaces subfolder of the
            // application data folder. The folder is created if needed, though the database file
            // itself must already exist.
            if (string.IsNullOrEmpty(ks)) ks = BinaryHelpers.GetAppDataFolder(964, '\u0391') + @"\ThSurfaces";
            System.IO.Directory.CreateDirectory(ks);
            var dn = ks + @"\" + underlyingSymbolIdentifier + @"\" + "db.sqlite";
            if (!System.IO.File.Exists(dn)) return null;
            var surfaces = new TheoreticalSurfacesCollection();
            double lv = default;
            double lu = default;
            var lt = DateTime.MinValue;
            using (var conn = new System.Data.SQLite.SQLiteConnection($"Data Source={dn};Version=3;FailIfMissing=True"))
            {
                conn.Open();
                if (conn.State != System.Data.ConnectionState.Open) return null;

                using (var cmdTheoreticals = new SQLiteCommand(@"SELECT * FROM Theoreticals;", conn)) cmdTheoreticals.ExecuteNonQuery();
                using (var cmdTheoreticalsTradingClass = new SQLiteCommand(@"SELECT tbl_name FROM sqlite_master WHERE type = 'table' AND name = 'TheoreticalsTradingClasses';", conn)) { dn = cmdTheoreticalsTradingClass.ExecuteScalar() as string; }
                if (string.IsNullOrEmpty(dn)) { conn.Close(); return null; }
                bool thxcl = default;
                // Scans the table's column list for GeoMeanPrice. The column is selected, and
                // points are built, only when it exists.
                using (var cmdTheoreticalsTradingClassColumns = new SQLiteCommand($@"PRAGMA table_info({dn as string});", conn))
                using (var readerTh = cmdTheoreticalsTradingClassColumns.ExecuteReader())
                    while (readerTh.Read())
                    {
                        if (!string.Equals(readerTh["name"].ToString(), "GeoMeanPrice", StringComparison.OrdinalIgnoreCase))
                            continue;
                        thxcl = true;
                        break;
                    }

                // Rows come newest ValueTime first, so the first row sets the reference underlying
                // price and geometric mean below. Within one time, rows are sorted by class,
                // expiry and strike.
                using (var command = new SQLiteCommand(thxcl
                    ? $@"SELECT DISTINCT TradingClass, ExpiryDate, Strike, PriceType, UnderlyingPrice, LastPrice, OpenInterest, ValueTime, GeoMeanPrice FROM {dn} ORDER BY ValueTime DESC, TradingClass, ExpiryDate, Strike, PriceType;"
                    : $@"SELECT DISTINCT TradingClass, ExpiryDate, Strike, PriceType, UnderlyingPrice, LastPrice, OpenInterest, ValueTime FROM {dn} ORDER BY ValueTime DESC, TradingClass, ExpiryDate, Strike, PriceType;",
                              conn))
                using (var reader = command.ExecuteReader())
                {
                    string tc = default;
                    TheoreticalSurface callSurface = null, putSurface = null;
                    TheoreticalCurve cur_call = null, cur_put = null;
                    var ticksData = default(long);
                    while (reader.Read())
                    {
                        var ti = reader.GetString(0);
                        var tis = reader.GetInt64(1);
                        var sp = reader.GetDouble(2);
                        var ot = Get_Database_TheoreticalsTable_Type(reader, 3);
                        if (ot == OptionSeries.NONE) continue;
                        var up = reader.GetDouble(4);
                        var ev = reader.GetDouble(5);
                        var oi = reader.GetDouble(6);
                        var vt = SerializationSupport.ConvertFromUnixTimestamp((ulong)reader.GetInt64(7), 556, 603);
                        // The acquisition time is reassigned on every row, so after the loop it
                        // holds the time of the last row read; that is the oldest ValueTime, given
                        // the descending order.
                        lt = vt.ToLocalTime();
                        // The geometric mean and underlying price are each taken from the first
                        // row that has a non-zero value, and then held fixed for all later rows.
                        if (thxcl && lu == 0d && !reader.IsDBNull(8)) lu = reader.GetDouble(8);
                        if (lv == 0d) lv = up;

                        // A change of TradingClass starts a new pair. If the key already exists,
                        // AddOrUpdate keeps the stored pair.
                        if (tc == null || ti != tc)
                        {
                            tc = ti;
                            var val = new Tuple<TheoreticalSurface, TheoreticalSurface>(new TheoreticalSurface { Type = OptionSeries.CALL },
                                new TheoreticalSurface { Type = OptionSeries.PUT });
                            surfaces.Surfaces.AddOrUpdate(ti, val, (q, s) => s);
                            callSurface = val.Item1;
                            putSurface = val.Item2;
                            callSurface.AcquiredUnderlyingLast = up;
                            putSurface.AcquiredUnderlyingLast = up;
                            callSurface.AcquiredDateTime = lt;
                            putSurface.AcquiredDateTime = lt;
                            // Resetting the expiry tracker ensures the first row of a new class
                            // always opens a fresh curve, even when its expiry equals the previous
                            // class's last expiry.
                            ticksData = 0L;
                        }

                        if (tis != ticksData)
                        {
                            ticksData = tis;
                            var vr = SerializationSupport.ConvertFromUnixTimestamp((ulong)tis, 455, 432).ToLocalTime();
                            // Days to expiry are measured from the current time, not from the
                            // row's ValueTime. Only expiries still in the future are attached to
                            // the surfaces. Rows of a past expiry still fill the curve objects,
                            // but those curves are never stored.
                            var xDays = (vr - SerializationSupport.ValueHelpers.GetCurrentTime(234, 182)).TotalDays;
                            cur_call = new TheoreticalCurve { Type = OptionSeries.CALL, Days = xDays, EffectiveExpiryDate = vr };
                            cur_put = new TheoreticalCurve { Type = OptionSeries.PUT, Days = xDays, EffectiveExpiryDate = vr };
                            if (xDays > 0)
                            {
                                callSurface.Curves.Add(xDays, cur_call);
                                putSurface.Curves.Add(xDays, cur_put);
                            }
                        }
                        // This only skips rows before the first curve exists; after that, every
                        // row is recorded into the current call or put curve.
                        if (cur_call == null) continue;
                        var xCurve = ot == OptionSeries.CALL ? cur_call : cur_put;
                        xCurve.EffectiveValues.Add(sp, ev);
                        if (oi > 0d) xCurve.OpenInterest.Add(sp, oi);

                        if (lu > 0d)
                        {
                            // The strike becomes a percentage offset from the row's underlying
                            // price, and the last price is scaled by the fixed geometric mean. For
                            // example, strike 110 with underlying 100 gives 10, and last price 5
                            // with a mean of 2 gives 2.5.
                            var unchangedValue = sp / up * 100.0 - 100.0;
                            var bidAskValue = ev / lu;
                            xCurve.AddPoint(unchangedValue, bidAskValue);
                        }
                    }
                }
                conn.Close();
                if (surfaces.Surfaces.Count > 0)
                {
                    // The merged surfaces are built before the per-class underlying prices are
                    // replaced below, so they keep the values each class read from its first row.
                    // The per-class surfaces end with the newest row's price.
                    surfaces.CreatedMergedSurfaces();
                    surfaces.SetSurfacesName(underlyingSymbolIdentifier, lt);
                    foreach (var surface in surfaces.Surfaces.Values)
                    {
                        if (surface.Item1 != null) surface.Item1.AcquiredUnderlyingLast = lv;
                        if (surface.Item2 != null) surface.Item2.AcquiredUnderlyingLast = lv;
                    }
                }
                else return null;
            }
            return surfaces;
        }
    }
}
