/*
 * Holds an asset's scheduled dividends and the ones already realized, each set keyed by date in a
 * concurrent dictionary. The pending set answers queries such as the next date, the expected
 * amount, a date-range sum and a price reduced by discounted dividends. Realize moves entries that
 * fall inside a holding period from the pending set into the realized set, and the realized totals
 * are summed from there. Several methods copy a dictionary into a plain Dictionary before looping,
 * so they walk a fixed snapshot. Saving writes a header and both sets into one buffered block;
 * loading checks the header and accepts three layouts chosen by the version number.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace renlaVel
{
    public class Dividends : IDisposable
    {
        /// <summary>
        /// Recreates an empty dictionary for either set that a deserializer left null, so later
        /// code can use both sets without null checks.
        /// </summary>
        private void ProtoAfterDeserialization()
        {
            if (Items == null)
                Items = new System.Collections.Concurrent.ConcurrentDictionary<DateTime, DividendEntry>();
            if (RealizedDividends == null)
                RealizedDividends = new System.Collections.Concurrent.ConcurrentDictionary<DateTime, RealizedDividend>();
        }
        /// <summary>
        /// A fresh identity for each new instance; CopyFrom leaves it alone, and ReadBinaryReader
        /// replaces it with the stored value.
        /// </summary>
        private System.Guid FObjectID = System.Guid.NewGuid();

        public int Count
        {
            get
            {
                if (Items == null)
                    return 0;
                return Items.Count;
            }
        }
        public System.Guid ObjectID
        {
            get
            {
                return FObjectID;
            }
            set
            {
                FObjectID = value;
            }
        }
        private System.Collections.Concurrent.ConcurrentDictionary<DateTime, DividendEntry> FItems = new System.Collections.Concurrent.ConcurrentDictionary<DateTime, DividendEntry>();
        public System.Collections.Concurrent.ConcurrentDictionary<DateTime, DividendEntry> Items
        {
            get { return FItems; }
            private set { FItems = value; }
        }

        private System.Collections.Concurrent.ConcurrentDictionary<DateTime, RealizedDividend> FRealizedDividends = new System.Collections.Concurrent.ConcurrentDictionary<DateTime, RealizedDividend>();
        public System.Collections.Concurrent.ConcurrentDictionary<DateTime, RealizedDividend> RealizedDividends
        {
            get { return FRealizedDividends; }
            private set { FRealizedDividends = value; }
        }

        public double TotalRealized_AssetCurrency
        {
            get { return GetTotalRealized_AssetCurrency(); }
        }

        /// <summary>
        /// Gives DateTime.MinValue when nothing has been realized; otherwise the latest realized
        /// date.
        /// </summary>
        public DateTime LastRealizedDateTime
        {
            get
            {
                if (RealizedDividends == null)
                    return DateTime.MinValue;
                if (RealizedDividends.Count < 1)
                    return DateTime.MinValue;
                else
                    return RealizedDividends.Keys.Max();
            }
        }

        /// <summary>
        /// Only dates strictly after the current local time count. If none do, FirstOrDefault
        /// yields default(DateTime), which equals DateTime.MinValue, so every empty case gives the
        /// same value.
        /// </summary>
        public DateTime NextDividendDate
        {
            get
            {
                if (Items == null)
                    return DateTime.MinValue;
                if (Items.Count < 1)
                    return DateTime.MinValue;
                else
                    return Items.Keys.Where(dt => dt > DateTime.Now).OrderBy(dt => dt).FirstOrDefault();
            }
        }

        /// <summary>
        /// Adds the gross amounts of all entries dated after now, with no tax taken off.
        /// </summary>
        public double ExpectedDividends
        {
            get
            {
                if (Items == null)
                    return 0;
                else
                    return Items.Where(kvp => kvp.Key > DateTime.Now).Select(kvp => kvp.Value.DividendAmount).Sum();
            }
        }

        /// <summary>
        /// Takes the entry with the earliest key of all, whether or not that date has passed,
        /// because past entries stay in Items until Realize removes them.
        /// </summary>
        public double NextDividendAmount
        {
            get
            {
                if (Items == null || Items.Count < 1)
                    return 0;
                else
                    return Items.OrderBy(kvp => kvp.Key).FirstOrDefault().Value.DividendAmount;
            }
        }

        public double TotalRealized
        {
            get { return GetTotalRealized(); }
        }

        public Dividends() { }
        public Dividends(Dividends rhs)
        {
            CopyFrom(rhs);
        }

        public virtual void Clear()
        {
            if (Items != null)
                Items.Clear();
            if (RealizedDividends != null)
                RealizedDividends.Clear();
        }

        /// <summary>
        /// The owner drops its dividends: the entries are cleared.
        /// </summary>
        public virtual void Dispose()
        {
            Clear();
        }

        /// <summary>
        /// Makes a deep copy of rhs into this.
        /// </summary>
        public virtual void CopyFrom(Dividends rhs)
        {
            // Both sets of this instance are emptied first, so afterwards they hold exactly the
            // copied entries.
            if (rhs == null)
                return;
            if (Items.Count > 0)
                Items.Clear();
            if (RealizedDividends.Count > 0)
                RealizedDividends.Clear();
            if (rhs.Items.Count > 0)
            {
                // Each entry is copied through its copy constructor, so the two instances share no
                // entry objects. Null entries are dropped here, while realized entries are copied
                // without that check.
                foreach (var kvp in new System.Collections.Generic.Dictionary<DateTime, DividendEntry>(rhs.Items))
                {
                    if (kvp.Value != null)
                        Items.TryAdd(kvp.Key, new DividendEntry(kvp.Value));
                    else
                        continue;
                }
            }
            if (rhs.RealizedDividends.Count > 0)
            {
                foreach (var kvp in new System.Collections.Generic.Dictionary<DateTime, RealizedDividend>(rhs.RealizedDividends))
                    RealizedDividends.TryAdd(kvp.Key, new RealizedDividend(kvp.Value));
            }
        }

        /// <summary>
        /// The range is inclusive at both ends, and only the pending entries are summed. A null
        /// Items, or any exception while enumerating, gives 0 and not an error.
        /// </summary>
        public virtual double Sum(DateTime startDate, DateTime endDate)
        {
            var sum = 0.0;
            try
            {
                if (Items == null)
                    throw new Exception();
                foreach (var kvp in Items)
                {
                    if (kvp.Key < startDate)
                        continue;
                    // An end of DateTime.MaxValue takes every entry on or after startDate; the
                    // check avoids comparing against that bound.
                    if (endDate == DateTime.MaxValue)
                        sum += kvp.Value.DividendAmount;
                    else if (kvp.Key <= endDate)
                        sum += kvp.Value.DividendAmount;
                }
                return sum;
            }
            catch
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Subtracts the present value of each dividend dated from startDate through endDate,
        /// discounted continuously at riskFreeRate over a 365-day year. For example, price 100, a
        /// dividend of 2 dated 73 days after startDate, and a rate of 0.05 give time 0.2 and factor
        /// exp(-0.01) ≈ 0.99005, so 98.0199 is returned.
        /// </summary>
        public virtual double AdjustPrice(double price, DateTime startDate, DateTime endDate, double riskFreeRate)
        {
            var adjustedPrice = price;
            foreach (var kvp in new Dictionary<DateTime, DividendEntry>(Items))
            {
                if (kvp.Key < startDate)
                    continue;
                if (kvp.Key > endDate)
                    continue;
                var time2div = (kvp.Key - startDate).TotalDays / 365.0;
                adjustedPrice -= (kvp.Value.DividendAmount * Math.Exp(-riskFreeRate * time2div));
            }
            return adjustedPrice;
        }

        /// <summary>
        /// Remove the corresponding DividendEntry and place into FRealizedDividends
        /// </summary>
        public virtual double Realize(DateTime openPositionDateTime, DateTime finalDateTime, double quantity, double pointValue, double lotSize, double exchRate)
        {
            // A flat position, or one with no opening time, realizes nothing and changes neither
            // set.
            if (quantity == 0 || openPositionDateTime == DateTime.MinValue)
                return 0.0;
            var retVal = 0.0;
            Dictionary<DateTime, DividendEntry> itemsCopy;
            // Works on a copy because entries are removed from Items inside the loop.
            try { itemsCopy = new Dictionary<DateTime, DividendEntry>(Items); }
            catch { return 0.0; }
            foreach (var kvp in itemsCopy)
            {
                if (kvp.Key == DateTime.MinValue)
                    continue;
                // Only dividends dated strictly after the opening time and no later than
                // finalDateTime are realized; dividends on the opening date itself stay pending.
                if (kvp.Key > finalDateTime)
                    continue;
                if (kvp.Key <= openPositionDateTime)
                    continue;
                DividendEntry tempEntry;
                Items.TryRemove(kvp.Key, out tempEntry);
                // The amount is turned into a realized value by RealizedDividend from quantity,
                // point value, lot size, tax percent and exchange rate. The method returns the sum
                // of the asset-currency values created in this call only.
                var realized = new RealizedDividend(kvp.Value.DividendAmount, quantity, pointValue, lotSize,
                    kvp.Value.TaxationPercent, exchRate);
                RealizedDividends.TryAdd(kvp.Key, realized);
                retVal += realized.RealizedAssetCurrency;
            }
            return retVal;
        }

        /// <summary>
        /// Sums RealizedAssetCurrency over a snapshot, skipping null values. A null set or any
        /// failure gives 0.
        /// </summary>
        private double GetTotalRealized_AssetCurrency()
        {
            var retVal = 0.0;
            try
            {
                if (RealizedDividends == null)
                    throw new Exception();
                foreach (var kvp in new System.Collections.Generic.Dictionary<DateTime, RealizedDividend>(RealizedDividends))
                {
                    if (kvp.Value == null)
                        continue;
                    retVal += kvp.Value.RealizedAssetCurrency;
                }
                return retVal;
            }
            catch
            {
                return 0.0;
            }
        }

        /// <summary>
        /// The same loop as GetTotalRealized_AssetCurrency, but it sums the Realized value of each
        /// entry.
        /// </summary>
        private double GetTotalRealized()
        {
            var retVal = 0.0;
            try
            {
                if (RealizedDividends == null)
                    throw new Exception();
                foreach (var kvp in new System.Collections.Generic.Dictionary<DateTime, RealizedDividend>(RealizedDividends))
                {
                    if (kvp.Value == null)
                        continue;
                    retVal += kvp.Value.Realized;
                }
                return retVal;
            }
            catch
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Takes the tax percent off the gross amount: 1.5 at 15 percent gives 1.5 × 85 / 100 =
        /// 1.275. A null entry gives 0.
        /// </summary>
        public static double GetNetDividend(DividendEntry item)
        {
            if (item == null)
                return 0.0;
            return item.DividendAmount * (100.0 - item.TaxationPercent) / 100.0;
        }

        private const int MAGIC_NUMBER = 0x03B9A074;
        private const int BINARYWRITER_VERSION = 3;
        /// <summary>
        /// Layout: magic number, version, 16-byte ObjectID, pending count and pairs, then realized
        /// count and pairs. Everything is built in a memory buffer first, so only the finished
        /// block reaches bw.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;
            using (MemoryStream ms1 = new MemoryStream())
                using (BinaryWriter writer = new BinaryWriter(ms1))
            {
                writer.Write(MAGIC_NUMBER);
                writer.Write(BINARYWRITER_VERSION);
                writer.Write(FObjectID.ToByteArray());

                int counter = Items?.Count ?? 0;
                writer.Write(counter);
                if (counter > 0)
                    foreach (var kvp in Items)
                    {
                        // Pending dates use ToBinary, which also keeps the DateTimeKind, and must
                        // be read back with FromBinary.
                        writer.Write(kvp.Key.ToBinary());
                        SerializationSupport.Write(writer, kvp.Value);
                    }
                if (RealizedDividends == null || RealizedDividends.Count < 1)
                    writer.Write(0);
                else
                {
                    writer.Write(RealizedDividends.Count);
                    foreach (var kvp in RealizedDividends)
                    {
                        // Realized dates store raw Ticks, so the kind is not kept, and the reader
                        // rebuilds them with the DateTime(long) constructor.
                        writer.Write(kvp.Key.Ticks);
                        SerializationSupport.Write(writer, kvp.Value);
                    }
                }
                
                calneVo.LoadSave.Write(bw, ms1);
            }
        }
        /// <summary>
        /// Returns null when br is null or the magic number does not match. The version that
        /// follows picks the layout for the rest of the block.
        /// </summary>
        internal static Dividends ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;
            using (MemoryStream ms = new MemoryStream())
            {
                // Takes the one length-prefixed block that SaveBinaryWriter wrote.
                calneVo.LoadSave.Read(br, ms);
                ms.Seek(0, SeekOrigin.Begin);
                using (BinaryReader reader = new BinaryReader(ms))
                {
                    if (reader.ReadInt32() != MAGIC_NUMBER)
                        return null;
                    int _version = reader.ReadInt32();
                    var retVal = new Dividends();
                    // Restores the saved identity over the one the constructor generated.
                    retVal.FObjectID = new Guid(reader.ReadBytes(16));

                    // Version 1 holds only amounts keyed by date, read into entries with no tax
                    // rate.
                    if (_version < 2)
                    {
                        var items = calneVo.LoadSave.ReadObject<ConcurrentDictionary<DateTime, double>>(reader);
                        if (items != null)
                        {
                            if (retVal.Items == null)
                                retVal.Items = new ConcurrentDictionary<DateTime, DividendEntry>();
                            foreach (var kvp in items)
                            {
                                var a = new { entry = new DividendEntry() { DividendAmount = kvp.Value } };
                                // AddOrUpdate with a lambda that returns the new entry means a
                                // repeated date keeps the last value read.
                                retVal.Items.AddOrUpdate(kvp.Key, a.entry, (oldk, oldv) => a.entry);
                            }
                        }
                    }
                    else if (_version < 3)
                    {
                        // Version 2 keeps entries as a dictionary of (amount, tax percent)
                        // pairs and carry no realized dividends, so a loaded older file always
                        // starts with none realized.
                        var items = calneVo.LoadSave.ReadObject<ConcurrentDictionary<DateTime, Tuple<double, double>>>(reader);
                        if (retVal.Items == null)
                            retVal.Items = new ConcurrentDictionary<DateTime, DividendEntry>();
                        if (items != null)
                        foreach (var kvp in items)
                        {
                            var a = new { entry = new DividendEntry() { DividendAmount = kvp.Value.Item1, TaxationPercent = kvp.Value.Item2 } };
                            retVal.Items.AddOrUpdate(kvp.Key, a.entry, (oldk, oldv) => a.entry);
                        }
                    }
                    else
                    {
                        // Version 3 mirrors SaveBinaryWriter: count, then a date and an entry for
                        // each. Entries the reader gives back as null are skipped, so the loaded
                        // count can be smaller than the stored one.
                        var counter = reader.ReadInt32();
                        if (counter > 0)
                        {
                            if (retVal.Items == null)
                                retVal.Items = new ConcurrentDictionary<DateTime, DividendEntry>();
                            for (int i = 0; i < counter; ++i)
                            {
                                var dt = DateTime.FromBinary(reader.ReadInt64());
                                var a = new { entry = SerializationSupport.ReadDividendEntry(reader) };
                                if (a.entry == null)
                                    continue;
                                retVal.Items.AddOrUpdate(dt, a.entry, (oldk, oldv) => a.entry);
                            }
                        }
                        var realizedCount = reader.ReadInt32();
                        if (realizedCount > 0)
                        {
                            if (retVal.RealizedDividends == null)
                                retVal.RealizedDividends = new ConcurrentDictionary<DateTime, RealizedDividend>();
                            for (int i = 0; i < realizedCount; ++i)
                            {
                                // Must match the Ticks encoding used when saving realized dates.
                                var dt = new DateTime(reader.ReadInt64());
                                var value = SerializationSupport.ReadRealizedDividend(reader);
                                if (value == null)
                                    continue;
                                retVal.RealizedDividends.AddOrUpdate(dt, value, (oldk, oldv) => value);
                            }
                        }
                    }
                    // Makes sure Items is never null on return, even when no entries were stored.
                    if (retVal.Items == null)
                        retVal.Items = new ConcurrentDictionary<DateTime, DividendEntry>();
                    return retVal;
                }
            }
        }
    }
}
