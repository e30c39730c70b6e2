/*
 * Holds a combination of legs, with each SymbolSelection mapped to a quantity in a concurrent
 * dictionary. From those legs it derives a shared data feed, an identifier, display text, currency
 * details, profit/loss and order amounts. Profit/loss and order amounts are scaled by the average
 * point value times the average lot size of the legs. Saving writes a header, the legs and the
 * Guaranteed flag into a memory stream and hands the whole block to LoadSave. ReadBinaryReader
 * reads the same layout back.
 */
namespace DataFeed
{
    using DevComponents.DotNetBar.SuperGrid;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using SymbolManagerConnector;
    using beeUI;
    using calneVo;
    using Newtonsoft.Json;
    using renlaVel;
    
    public class MultiLegSymbol : ConcurrentDictionary<SymbolSelection, double>
    {
        /// <summary>
        /// Header checked by ReadBinaryReader, which returns null on a mismatch.
        /// </summary>
        const int MAGIC_NUMBER = 0x28e6d35c;
        /// <summary>
        /// Version 2 appends the Guaranteed flag. Data read with version 1 keeps the default of
        /// true.
        /// </summary>
        const int BINARYWRITER_VERSION = 2;

        /// <summary>
        /// Only a false value changes Identifier, which then gets the non-guaranteed marker
        /// appended.
        /// </summary>
        bool guaranteed = true;

        public virtual IDataFeed DataFeed
        {
            get
            {
                // Collects the distinct feeds of all legs. Legs whose feed cannot be resolved are
                // skipped, so one resolved feed plus unresolved legs still returns that feed.
                var guids = new HashSet<IDataFeed>();
                foreach (var kvp in this)
                {
                    if (kvp.Key == null) continue;
                    var df = AvailableDataFeeds.GetBySymbolSelection(kvp.Key);
                    if (df == null) continue;
                    guids.Add(df);
                }

                // Zero feeds, or legs spread over two or more feeds, give null.
                if (guids.Count == 1)
                    return guids.FirstOrDefault();

                return null;
            }
        }

        public virtual string Identifier
        {
            get
            {
                var sArr = new List<string>();

                foreach (var kvp in this)
                {
                    if (kvp.Key == null) continue;
                    // Zero-quantity legs are kept here, unlike in GetDescription. The quantity
                    // uses default double formatting rather than MoneyMask. Part order follows
                    // dictionary enumeration.
                    var s = $"{kvp.Value}{Props.SHARES_SYMBOL}{kvp.Key.Identifier}";
                    sArr.Add(s);
                }
                if (!Guaranteed)
                    sArr.Add(Props.NON_GUARANTEED_IDENTIFIER);

                return string.Join(Props.MECO, sArr);
            }
        }

        public virtual string Description
        {
            get
            {
                return GetDescription(true);
            }
        }

        public bool Guaranteed
        {
            get { return guaranteed; }
            set { guaranteed = value; }
        }

        /// <summary>A spread the exchange lists itself: two or more legs, all futures of one symbol on one exchange.</summary>
        public bool IsIntradaySpreadSymbols => Count > 1 && Keys.All(s => s.SecurityType == "FUT" && s.Symbol == Keys.First().Symbol && s.Exchange == Keys.First().Exchange);

        public MultiLegSymbol() : base()
        {
        }

        public MultiLegSymbol(IEnumerable<KeyValuePair<SymbolSelection, double>> collection) : base(collection)
        {
        }

        public MultiLegSymbol(IEqualityComparer<SymbolSelection> comparer) : base(comparer)
        {
        }

        public MultiLegSymbol(int concurrencyLevel, int capacity) : base(concurrencyLevel, capacity)
        {
        }

        public MultiLegSymbol(IEnumerable<KeyValuePair<SymbolSelection, double>> collection, IEqualityComparer<SymbolSelection> comparer) : base(collection, comparer)
        {
        }

        public MultiLegSymbol(int concurrencyLevel, int capacity, IEqualityComparer<SymbolSelection> comparer) : base(concurrencyLevel, capacity, comparer)
        {
        }

        public MultiLegSymbol(int concurrencyLevel, IEnumerable<KeyValuePair<SymbolSelection, double>> collection, IEqualityComparer<SymbolSelection> comparer) : base(concurrencyLevel, collection, comparer)
        {
        }

        /// <summary>
        /// Builds an independent copy with each key duplicated by CreateCopy. Null keys and zero
        /// quantities are dropped, so the copy can have fewer legs than the source. A null rhs
        /// gives an empty instance with Guaranteed left true.
        /// </summary>
        public MultiLegSymbol(MultiLegSymbol rhs) : base()
        {
            if (rhs == null) return;

            foreach (var kvp in rhs)
            {
                if (kvp.Key == null || kvp.Value == 0) continue;
                var k = kvp.Key.CreateCopy();
                // If two copied keys compare equal, the later quantity replaces the earlier one.
                AddOrUpdate(k, kvp.Value, (oldk, oldv) => kvp.Value);
            }

            Guaranteed = rhs.Guaranteed;
        }

        public int GetCurrencyID()
        {
            // Uses the first non-null leg in enumeration order. Without one the result is -1.
            var s = this.FirstOrDefault(kvp => kvp.Key != null).Key;
            return (s == null) ? -1 : s.CurrencyID;
        }

        public string GetCurrencySymbol()
        {
            var s = this.FirstOrDefault(kvp => kvp.Key != null).Key;

            if (s == null)
                return string.Empty;

            // The leg's own currency symbol is the fallback. It is replaced when the leg's
            // orders-quantity currency is found in the connection's currency table.
            string res = s.CurrencySymbol;

            var qCurrency = s.OrdersQuantityCurrencyID;
            if (!SymbolManagerConnector.Connection.currencies.TryGetValue(qCurrency, out CurrencyDescription qudesc))
                qudesc = null;
            
            return (qudesc == null)? res : qudesc.Symbol;
        }

        public override string ToString()
        {
            return GetDescription(false);
        }

        private string GetDescription(bool multiLine = false)
        {
            var sArr = new List<string>();

            foreach (var kvp in this)
            {
                // Zero-quantity legs are left out of the text, so a symbol whose legs are all zero
                // yields an empty string.
                if (kvp.Key == null || kvp.Value == 0) continue;

                sArr.Add($"{kvp.Value.ToString(CurrencyItem.MoneyMask, CultureInfo.InvariantCulture)}{Props.SHARES_SYMBOL}{kvp.Key.Name}");
            }
            
            // Description passes true and gets the multiline separator. ToString passes false and
            // gets MECO.
            if (multiLine)
                return string.Join(Props.MECO_MULTILINE, sArr);

            return string.Join(Props.MECO, sArr);
        }

        public double GetProfitLoss(double avgPrice, double quantity, double currentPrice)
        {
            var pointValues = new List<double>();
            var lotSizes = new List<double>();
            foreach (var kvp in this)
            {
                if (kvp.Key == null) continue;

                pointValues.Add(kvp.Key.PointValue);
                lotSizes.Add(kvp.Key.LotSize);
            }

            // The factor averages across legs and ignores leg quantities. For example, point
            // values 50 and 10 with lot size 1 give 30 × 1 = 30. Without legs the factor stays 1.
            var factor = 1.0;
            if (pointValues.Count > 0 && lotSizes.Count > 0)
                factor = pointValues.Average() * lotSizes.Average();

            // For example, avgPrice 100, currentPrice 102, quantity 3 and factor 30 give 2 × 3 ×
            // 30 = 180.
            return (currentPrice - avgPrice) * quantity * factor;
        }

        public double GetOrderAmount(double qty, double price)
        {
            var pointValues = new List<double>();
            var lotSizes = new List<double>();
            foreach (var kvp in this)
            {
                if (kvp.Key == null) continue;

                pointValues.Add(kvp.Key.PointValue);
                lotSizes.Add(kvp.Key.LotSize);
            }

            // Uses the same averaged factor as GetProfitLoss. For example, qty 2, price 10 and
            // factor 30 give 600.
            var factor = 1.0;
            if (pointValues.Count > 0 && lotSizes.Count > 0)
                factor = pointValues.Average() * lotSizes.Average();

            return qty * price * factor;
        }

        /// <summary>
        /// Layout is magic number, version, leg count, then for each leg its SymbolSelection and
        /// quantity, then Guaranteed. A null writer writes nothing.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            using (var ms = new MemoryStream())
            {
                using (var writer = new BinaryWriter(ms))
                {
                    writer.Write(MAGIC_NUMBER);
                    writer.Write(BINARYWRITER_VERSION);

                    var count = Count;
                    writer.Write(count);
                    if (count > 0)
                    {
                        using (var l = GetEnumerator())
                        {
                            while(l.MoveNext())
                            {
                                var kvp = l.Current;
                                SerializationSupport.Write(writer, kvp.Key);
                                writer.Write(kvp.Value);
                            }
                        }
                    }

                    writer.Write(Guaranteed);

                    // write the complete binary to the caller
                    LoadSave.Write(bw, ms);
                }
            }
        }

        /// <summary>
        /// Mirrors SaveBinaryWriter. A null reader or a wrong magic number returns null instead of
        /// throwing.
        /// </summary>
        internal static MultiLegSymbol ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;

            using (var ms = new MemoryStream())
            {
                // get the complete binary from the caller
                LoadSave.Read(br, ms);
                // LoadSave.Read leaves the position at the end of the copied data, so the stream
                // is rewound before parsing.
                ms.Seek(0, SeekOrigin.Begin);

                using (var reader = new BinaryReader(ms))
                {
                    if (reader.ReadInt32() != MAGIC_NUMBER)
                        return null;

                    var version = reader.ReadInt32();

                    MultiLegSymbol res = new MultiLegSymbol();

                    var length = reader.ReadInt32();

                    if (length > 0)
                    {
                        for (int i = 0; i < length; i++)
                        {
                            // The quantity is read even when the leg comes back null, which keeps
                            // the stream aligned for the next entry.
                            var lk = SerializationSupport.ReadSymbolSelection(reader, true);
                            var qty = reader.ReadDouble();
                            // Unreadable legs are dropped, so the result can hold fewer legs than
                            // the stored count.
                            if (lk == null) continue;

                            res.AddOrUpdate(lk, qty, (oldk, oldv) => qty);
                        }
                    }
                    // Version 1 data has no trailing flag. Reading one there would consume bytes
                    // that are not part of this block.
                    if (version > 1)
                        res.Guaranteed = reader.ReadBoolean();

                    return res;
                }
            }
        }
    }
}
