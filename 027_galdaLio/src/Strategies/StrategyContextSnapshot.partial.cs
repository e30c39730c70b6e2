/*
 * Captures a strategy's state as plain data and writes it to, or reads it back from, a versioned
 * binary block. The public constructor walks the strategy's securities, each security's trades,
 * the strategy's own properties, its payoff chart and its view column settings, copying each value
 * by calling the property delegates once. SaveTo writes all of this into a MemoryStream in a fixed
 * order and hands the buffer to LoadSave.Write, and ReadFrom pulls the block back with
 * LoadSave.Read and reads the same fields in the same order. Version checks in ReadFrom skip the
 * sections that older formats lack.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using calneVo;
using galdaLio.Options.FX;
using galdaLio.Serialization;
using galdaLio.Trades;

namespace galdaLio.Strategies
{
    /// <summary>
    /// Container for serialized strategy context snapshot
    /// </summary>
    public partial class StrategyContextSnapshot
    {
        /// <summary>
        /// Binary format signature
        /// </summary>
        private const int SnapshotMagicNumber = 298020225;

        /// <summary>
        /// Current binary format version
        /// </summary>
        private const int CurrentFileFormatVersion = 3;

        /// <summary>
        /// Snapshot point time
        /// </summary>
        private DateTime _snapshotTime = DateTime.Now;

        /// <summary>
        /// Serialized strategy properties
        /// </summary>
        private readonly Dictionary<StrategyContext.Properties, SnapshotPropertyElement> _strategyProperties = 
            new Dictionary<StrategyContext.Properties, SnapshotPropertyElement>();

        /// <summary>
        /// Serialized legs (securities) properties
        /// </summary>
        private readonly Dictionary<Guid, Dictionary<Security.Properties, SnapshotPropertyElement>>
            _securitiesProperties =
                new Dictionary<Guid, Dictionary<Security.Properties, SnapshotPropertyElement>>();

        /// <summary>
        /// Serialized strategy's trades properties
        /// </summary>
        private readonly Dictionary<Guid, Dictionary<Trade.Properties, SnapshotPropertyElement>> _tradesProperties =
            new Dictionary<Guid, Dictionary<Trade.Properties, SnapshotPropertyElement>>();

        /// <summary>
        /// Internal serialized data internal container
        /// </summary>
        private readonly FXOptionTouchCall.PayoffChartState _internals = new FXOptionTouchCall.PayoffChartState
        {
            ChartIds = new List<Guid>(),
            TemplateIds = new List<Guid>(),
            Value = double.NaN,
            Name = string.Empty
        };

        /// <summary>
        /// User defined underlying itself min tick
        /// </summary>
        private double _underlyingMinTick = double.NaN;

        /// <summary>
        /// Legs view columns order
        /// </summary>
        private List<int> _legsColumns = new List<int>();
        
        /// <summary>
        /// Trades view columns order
        /// </summary>
        private List<int> _tradesColumns = new List<int>();

        /// <summary>
        /// Strategy view columns order
        /// </summary>
        private List<int> _strategyColumns = new List<int>();

        /// <summary>
        /// Snapshot time
        /// </summary>
        public DateTime SnapshotDateTime
        {
            get => _snapshotTime;
            private set => _snapshotTime = value;
        }

        /// <summary>
        /// Strategy internal properties
        /// </summary>
        public Dictionary<StrategyContext.Properties, SnapshotPropertyElement> StrategyProperties => _strategyProperties;

        /// <summary>
        /// Legs properties
        /// </summary>
        public Dictionary<Guid, Dictionary<Security.Properties, SnapshotPropertyElement>> SecuritiesProperties =>
            _securitiesProperties;

        /// <summary>
        /// Trades in strategy properties
        /// </summary>
        public Dictionary<Guid, Dictionary<Trade.Properties, SnapshotPropertyElement>> TradesProperties =>
            _tradesProperties;

        /// <summary>
        /// Strategy securities ordered list
        /// </summary>
        public List<Guid> StrategyOrderedSecuritiesList => _internals.ChartIds;

        /// <summary>
        /// Trades ordered list
        /// </summary>
        public List<Guid> StrategyOrderedTradesList => _internals.TemplateIds;

        /// <summary>
        /// Payoff chart data
        /// </summary>
        public PayoffChartData PayoffData
        {
            // Set only by SerializePayoff when the payoff range is usable, or by ReadFrom.
            get => _internals.ChartData;
            private set => _internals.ChartData = value;
        }

        /// <summary>
        /// Payoff chart template
        /// </summary>
        public PayoffChartTemplate PayoffTemplate
        {
            get => _internals.ChartTemplate;
            private set => _internals.ChartTemplate = value;
        }

        /// <summary>
        /// Strategy main underlying last price
        /// </summary>
        public double MainUnderlyingLastPrice
        {
            // Backed by the shared container's Value, which starts as NaN and stays NaN when the
            // strategy has no user-defined main underlying.
            get => _internals.Value;
            private set => _internals.Value = value;
        }

        /// <summary>
        /// Strategy main underlying minimal price step
        /// </summary>
        public double MainUnderlyingMinTick
        {
            // Starts as NaN and is set only together with MainUnderlyingLastPrice, so both are
            // either copied from the underlying or both left as NaN.
            get => _underlyingMinTick;
            private set => _underlyingMinTick = value;
        }

        /// <summary>
        /// Strategy currency symbol
        /// </summary>
        public string StrategyCurrency
        {
            // Backed by the container's Name, which starts empty; the constructor may overwrite it
            // with a null CurrencySymbol, and SaveTo turns null back into an empty string.
            get => _internals.Name;
            private set => _internals.Name = value;
        }

        /// <summary>
        /// //Legs view columns list
        /// </summary>
        public List<int> LegsColumns
        {
            // The private setter lets ReadFrom replace the initial empty list with whatever
            // LoadSave.ReadObject returns.
            get => _legsColumns;
            private set => _legsColumns = value;
        }

        /// <summary>
        /// //Trades view columns list
        /// </summary>
        public List<int> TradesColumns
        {
            get => _tradesColumns;
            private set => _tradesColumns = value;
        }

        /// <summary>
        /// //Strategy view columns list
        /// </summary>
        public List<int> StrategyColumns
        {
            get => _strategyColumns;
            private set => _strategyColumns = value;
        }


        /// <summary>
        /// Class constructor from <see cref="StrategyContext"/> class instance
        /// </summary>
        /// <param name="strategy"><see cref="StrategyContext"/> class instance</param>
        public StrategyContextSnapshot(StrategyContext strategy)
        {
            // A null strategy yields a snapshot with empty collections, NaN price and tick, an
            // empty currency and the construction time.
            if (strategy == null)
                return;
            var securitiesList = strategy.GetOrderedSecuritiesList();
            if (securitiesList != null)
                foreach (var security in securitiesList)
                    if (security != null && !security.IsDisposed)
                    {
                        // The ID is added and the security serialized for the same filtered set,
                        // so the ordered list and the SecuritiesProperties keys hold the same IDs,
                        // in the strategy's order.
                        StrategyOrderedSecuritiesList.Add(security.ID);
                        SerializeSecurity(security);
                    }

            // The ordered trade list comes from GetAllTrades, while trade properties are gathered
            // per security in SerializeSecurity, so the two are built from separate calls.
            var trades = strategy.GetAllTrades();
            // Newest fill first: trades filled at 10:00 and 11:00 come out as the 11:00 trade,
            // then the 10:00 one. LINQ ordering is stable, so equal fill times keep their original
            // order. With no trades, the initial empty list is kept.
            if (trades != null && trades.Count > 0)
                _internals.TemplateIds = trades.OrderByDescending(v => v.FilledDateTime)
                    .Select(v => v.ObjectID).ToList();
            SerializeStrategy(strategy);
            // May leave PayoffData and PayoffTemplate unset when the strategy has no payoff or its
            // X range is unusable.
            SerializePayoff(strategy);
            if (strategy.UserDefinedMainUnderlying != null)
            {
                MainUnderlyingLastPrice = strategy.UserDefinedMainUnderlying.Last;
                MainUnderlyingMinTick = strategy.UserDefinedMainUnderlying.MinTick;
            }

            StrategyCurrency = strategy.CurrencySymbol;
            // The explicit foreach type casts each element to the enum before it is stored as its
            // integer value, so the lists hold numbers rather than enum names.
            if (strategy.MixedViewColumns != null)
                foreach (Security.Properties i in strategy.MixedViewColumns)
                    LegsColumns.Add((int) i);
            if (strategy.TradeViewColumns != null)
                foreach (Trade.Properties i in strategy.TradeViewColumns)
                    TradesColumns.Add((int) i);
            if (strategy.StrategyViewColumns != null)
                foreach (StrategyContext.Properties i in strategy.StrategyViewColumns)
                    StrategyColumns.Add((int) i);
        }

        /// <summary>
        /// Service constructor
        /// Used by serialization only
        /// </summary>
        private StrategyContextSnapshot()
        {
        }

        /// <summary>
        /// Strategy data serializer
        /// </summary>
        /// <param name="a"><see cref="Security"/> class instance</param>
        private void SerializeSecurity(Security a)
        {
            // Every value of the enum gets an element, even when the security's maps lack that
            // property. Such an element then carries only its Property number, with no value, type
            // or string set.
            var properties = new Dictionary<Security.Properties, SnapshotPropertyElement>();
            foreach (Security.Properties i in ((Security.Properties[])Enum.GetValues(typeof(Security.Properties))).Cast
                <Security.Properties>())
            {
                var e = new SnapshotPropertyElement {Property = (int) i};
                if (a.PropertiesMap.ContainsKey(i))
                {
                    // The map holds delegates, and invoking them here stores the value as it is at
                    // snapshot time rather than a live getter.
                    e.ElementValue = a.PropertiesMap[i]();
                    // ElementType stays null when the delegate returns null, because of the
                    // null-conditional call.
                    e.ElementType = e.ElementValue?.GetType();
                }

                // The formatted string is read from a separate map, so an element can have a
                // string without a raw value, or the other way round.
                if (a.FormattedPropertiesMap.ContainsKey(i))
                    e.ElementString = a.FormattedPropertiesMap[i]();
                properties.Add(i, e);
            }

            // Dictionary.Add throws ArgumentException if a security with the same ID was already
            // serialized into this snapshot.
            SecuritiesProperties.Add(a.ID, properties);
            // Each security's non-null trades are serialized here, which is the only place
            // TradesProperties is filled.
            if (a.Trades?.Trades != null)
                foreach (var i in a.Trades.Trades)
                {
                    if (i == null)
                        continue;
                    SerializeTrades(i);
                }
        }

        /// <summary>
        /// Strategy's trades serializer
        /// </summary>
        /// <param name="a"><see cref="Trade"/> instance</param>
        private void SerializeTrades(Trade a)
        {
            // Same pattern as SerializeSecurity: one element per enum value, with the raw value,
            // its runtime type and the formatted string taken from the trade's maps.
            var properties = new Dictionary<Trade.Properties, SnapshotPropertyElement>();
            foreach (Trade.Properties i in ((Trade.Properties[]) Enum.GetValues(typeof(Trade.Properties))).Cast
                <Trade.Properties>())
            {
                var e = new SnapshotPropertyElement {Property = (int) i};
                if (a.PropertiesMap.ContainsKey(i))
                {
                    e.ElementValue = a.PropertiesMap[i]();
                    e.ElementType = e.ElementValue?.GetType();
                }

                if (a.FormattedPropertiesMap.ContainsKey(i))
                    e.ElementString = a.FormattedPropertiesMap[i]();
                properties.Add(i, e);
            }

            // Keyed by ObjectID; a trade reached through two securities would make this Add throw.
            TradesProperties.Add(a.ObjectID, properties);
        }

        /// <summary>
        /// Strategy data serializer
        /// </summary>
        /// <param name="a"><see cref="StrategyContext"/> class instance</param>
        private void SerializeStrategy(StrategyContext a)
        {
            // Strategy-level properties are captured with the same per-enum-value pattern used for
            // securities and trades.
            foreach (StrategyContext.Properties i in ((StrategyContext.Properties[]) Enum.GetValues(
                typeof(StrategyContext.Properties))).Cast
                <StrategyContext.Properties>())
            {
                var element = new SnapshotPropertyElement {Property = (int) i};
                if (a.PropertiesMap.ContainsKey(i))
                {
                    element.ElementValue = a.PropertiesMap[i]();
                    element.ElementType = element.ElementValue?.GetType();
                }

                if (a.FormattedPropertiesMap.ContainsKey(i))
                    element.ElementString = a.FormattedPropertiesMap[i]();
                // Called once from the constructor. A second call on the same instance would throw
                // on the first duplicate key.
                StrategyProperties.Add(i, element);
            }
        }

        /// <summary>
        /// Payoff data serializer
        /// </summary>
        /// <param name="a"><see cref="StrategyContext"/> class instance</param>
        private void SerializePayoff(StrategyContext a)
        {
            // No payoff means no chart data or template is stored, and SaveTo then writes whatever
            // PayoffData and PayoffTemplate hold.
            if (a.Payoff == null)
                return;
            double xmin = a.Payoff.XMin, xmax = a.Payoff.XMax;
            // NaN or infinite bounds cannot define a chart range, so the payoff is skipped.
            if (double.IsNaN(xmin) || double.IsNaN(xmax) || double.IsInfinity(xmin) || double.IsInfinity(xmax))
                return;
            // An empty or inverted range, such as xmin 110 with xmax 90 or both 100, also skips
            // the payoff.
            if (xmin >= xmax)
                return;
            // The current time is captured once and passed by reference along with the analysis
            // date and expiry, so GetPayoffChartData may change them. The locals are not read
            // afterwards.
            var now = DateTime.Now;
            var analysisDate = a.GetPreferredAnalysisDate();
            var expiry = a.MontecarloExpiry;
            // An unset or out-of-range expiry falls back to the analysis date. For example,
            // DateTime.MinValue, which is year 1, fails the year check and is replaced.
            if (expiry == DateTime.MinValue || expiry == DateTime.MaxValue || expiry.Year < 1970)
                expiry = analysisDate;
            // When the strategy has no payoff template, SyncAtNow defaults to true.
            PayoffData = a.GetPayoffChartData(xmin, xmax, 400, ref analysisDate, ref now, ref expiry, true, true,
                a.PayoffTemplate?.SyncAtNow ?? true);
            // A new PayoffChartTemplate is built from the strategy's template instead of keeping a
            // reference to it.
            PayoffTemplate = new PayoffChartTemplate(a.PayoffTemplate);
        }
        
        /// <summary>
        /// Clone current <see cref="StrategyContextSnapshot"/> instance data to BinaryWriter
        /// </summary>
        /// <param name="writer"><see cref="BinaryWriter"/> instance</param>
        internal void SaveTo(BinaryWriter writer)
        {
            // A null writer makes the call write nothing, not even the header.
            if (writer == null)
                return;
            // The whole body is assembled in memory first so it can be handed to LoadSave.Write as
            // one block, which ReadFrom mirrors with LoadSave.Read.
            using (var mem = new MemoryStream())
            using (var wr = new BinaryWriter(mem))
            {
                // The signature and version come first; ReadFrom rejects the data when the
                // signature differs and gates later sections on the version.
                wr.Write(SnapshotMagicNumber);
                wr.Write(CurrentFileFormatVersion);
                // BinaryWriter.Write(string) throws on null, so a null currency is replaced with
                // an empty string. This also changes the property on the instance.
                if (StrategyCurrency == null)
                    StrategyCurrency = string.Empty;
                // Only the ticks are stored, so the DateTime Kind is lost and ReadFrom gets an
                // Unspecified time.
                wr.Write(SnapshotDateTime.Ticks);
                galdaLio.Serialization.SerializationSupport.WritePayoffChartData(wr, PayoffData);
                // The count is written even when it is zero, so the reader's loop runs zero times
                // and stays aligned with the stream.
                var strategyPropertiesCount = 0;
                if (StrategyProperties != null)
                    strategyPropertiesCount = StrategyProperties.Count;
                wr.Write(strategyPropertiesCount);

                if (strategyPropertiesCount > 0)
                    foreach (var i in StrategyProperties)
                    {
                        wr.Write((int) i.Key);
                        galdaLio.Serialization.SerializationSupport.WriteSnapshotPropertyElement(wr, i.Value);
                    }

                var securitiesPropertiesCount = 0;
                if (SecuritiesProperties != null)
                    securitiesPropertiesCount = SecuritiesProperties.Count;
                wr.Write(securitiesPropertiesCount);
                if (securitiesPropertiesCount > 0)
                    foreach (var i in SecuritiesProperties)
                    {
                        // ToByteArray gives exactly 16 bytes, which matches ReadBytes(16) in
                        // ReadFrom.
                        wr.Write(i.Key.ToByteArray());
                        var securityPropertiesCount = 0;
                        if (i.Value != null)
                            securityPropertiesCount = i.Value.Count;
                        wr.Write(securityPropertiesCount);
                        // A security with no properties still writes its ID and a zero count, so
                        // the reader's inner loop is skipped cleanly.
                        if (securityPropertiesCount <= 0)
                            continue;
                        foreach (var j in i.Value)
                        {
                            wr.Write((int) j.Key);
                            galdaLio.Serialization.SerializationSupport.WriteSnapshotPropertyElement(wr, j.Value);
                        }
                    }

                // The trades block is written in every version of this writer, and ReadFrom reads
                // it only when the version is above 1.
                var tradesPropertiesCount = 0;
                if (TradesProperties != null)
                    tradesPropertiesCount = TradesProperties.Count;
                wr.Write(tradesPropertiesCount);
                if (tradesPropertiesCount > 0)
                    foreach (var i in TradesProperties)
                    {
                        wr.Write(i.Key.ToByteArray());
                        var tradePropertiesCount = 0;
                        if (i.Value != null)
                            tradePropertiesCount = i.Value.Count;
                        wr.Write(tradePropertiesCount);
                        if (tradePropertiesCount <= 0)
                            continue;
                        foreach (var j in i.Value)
                        {
                            wr.Write((int) j.Key);
                            galdaLio.Serialization.SerializationSupport.WriteSnapshotPropertyElement(wr, j.Value);
                        }
                    }

                // The ordered lists hold IDs only; their properties live in the dictionaries
                // written above.
                var strategyOrderedSecuritiesListCount = 0;
                if (StrategyOrderedSecuritiesList != null)
                    strategyOrderedSecuritiesListCount = StrategyOrderedSecuritiesList.Count;
                wr.Write(strategyOrderedSecuritiesListCount);
                if (strategyOrderedSecuritiesListCount > 0)
                    foreach (var i in StrategyOrderedSecuritiesList)
                        wr.Write(i.ToByteArray());

                var strategyOrderedTradesListCount = 0;
                if (StrategyOrderedTradesList != null)
                    strategyOrderedTradesListCount = StrategyOrderedTradesList.Count;
                wr.Write(strategyOrderedTradesListCount);
                if (strategyOrderedTradesListCount > 0)
                    foreach (var i in StrategyOrderedTradesList)
                        wr.Write(i.ToByteArray());

                // Price and tick are written even when they are NaN, and read back unchanged.
                wr.Write(MainUnderlyingLastPrice);
                wr.Write(MainUnderlyingMinTick);
                wr.Write(StrategyCurrency);
                // The three column lists must keep this order, legs, trades, then strategy,
                // because ReadFrom reads them positionally.
                LoadSave.WriteObject(wr, LegsColumns);
                LoadSave.WriteObject(wr, TradesColumns);
                LoadSave.WriteObject(wr, StrategyColumns);
                // The template comes last because it is the newest section, and ReadFrom reads it
                // only when the version is above 2.
                galdaLio.Serialization.SerializationSupport.WritePayoffChartTemplate(wr, PayoffTemplate);
                // The filled memory buffer is copied into the caller's writer as a single block.
                LoadSave.Write(writer, mem);
            }
        }

        /// <summary>
        /// Instantiate <see cref="StrategyContextSnapshot"/> instance from binary data
        /// </summary>
        /// <param name="reader"><see cref="BinaryReader"/> instance</param>
        /// <returns><see cref="StrategyContextSnapshot"/> instance</returns>
        internal static StrategyContextSnapshot ReadFrom(BinaryReader reader)
        {
            // Returns null for a null reader or a signature mismatch. In every other case it
            // returns a snapshot, and data that ends early fails on a read call instead.
            if (reader == null)
                return null;
            using (var mem = new MemoryStream())
            {
                // The block is loaded into memory, and the stream is rewound so the reads start at
                // the signature.
                LoadSave.Read(reader, mem);
                mem.Seek(0, SeekOrigin.Begin);
                using (var r = new BinaryReader(mem))
                {
                    // The signature check guards against reading unrelated data as a snapshot.
                    var format = r.ReadInt32();
                    if (format != SnapshotMagicNumber)
                        return null;
                    // Versions 1 and 2 lack trade data and the payoff template, and the checks
                    // below skip exactly those sections.
                    var fileVersion = r.ReadInt32();
                    // The private constructor still runs the field initializers, so every
                    // dictionary and list already exists before being filled.
                    var snapshot = new StrategyContextSnapshot {SnapshotDateTime = new DateTime(r.ReadInt64())};
                    snapshot.PayoffData = galdaLio.Serialization.SerializationSupport.ReadPayoffChartData(r);
                    var i = r.ReadInt32();
                    for (var k = 0; k < i; k++)
                    {
                        // An integer with no matching enum member is still cast without error and
                        // stored as an undefined enum value.
                        var type = (StrategyContext.Properties) r.ReadInt32();
                        var obj = galdaLio.Serialization.SerializationSupport.ReadSnapshotPropertyElement(r);
                        // For duplicate keys the first entry wins. The element has already been
                        // read, so the stream position stays correct.
                        if (snapshot.StrategyProperties.ContainsKey(type))
                            continue;
                        snapshot.StrategyProperties.Add(type, obj);
                    }

                    var j = r.ReadInt32();
                    for (var l = 0; l < j; l++)
                    {
                        var guid = new Guid(r.ReadBytes(16));
                        var propertiesList = new Dictionary<Security.Properties, SnapshotPropertyElement>();
                        var m = r.ReadInt32();
                        for (var n = 0; n < m; n++)
                        {
                            var type = (Security.Properties) r.ReadInt32();
                            var obj = galdaLio.Serialization.SerializationSupport.ReadSnapshotPropertyElement(r);
                            if (propertiesList.ContainsKey(type))
                                continue;
                            propertiesList.Add(type, obj);
                        }

                        // A duplicate security ID drops its whole property dictionary, which has
                        // already been read in full, so the next record starts at the right
                        // position.
                        if (snapshot.SecuritiesProperties.ContainsKey(guid))
                            continue;
                        snapshot.SecuritiesProperties.Add(guid, propertiesList);
                    }

                    // Version 1 data has no trades block, so TradesProperties stays empty.
                    if (fileVersion > 1)
                    {
                        var o = r.ReadInt32();
                        for (var t = 0; t < o; t++)
                        {
                            var guid = new Guid(r.ReadBytes(16));
                            var propertiesList = new Dictionary<Trade.Properties, SnapshotPropertyElement>();
                            var m = r.ReadInt32();
                            for (var n = 0; n < m; n++)
                            {
                                var type = (Trade.Properties) r.ReadInt32();
                                var obj = galdaLio.Serialization.SerializationSupport.ReadSnapshotPropertyElement(r);
                                if (propertiesList.ContainsKey(type))
                                    continue;
                                propertiesList.Add(type, obj);
                            }

                            if (snapshot.TradesProperties.ContainsKey(guid))
                                continue;
                            snapshot.TradesProperties.Add(guid, propertiesList);
                        }
                    }

                    // The ordered security IDs are read as-is, without checking that each has an
                    // entry in SecuritiesProperties.
                    var securitiesCount = r.ReadInt32();
                    for (var u = 0; u < securitiesCount; u++)
                    {
                        var guid = new Guid(r.ReadBytes(16));
                        snapshot.StrategyOrderedSecuritiesList.Add(guid);
                    }

                    // Ordered trade IDs also exist only from version 2 on, and the list otherwise
                    // stays empty.
                    if (fileVersion > 1)
                    {
                        var tradesCount = r.ReadInt32();
                        for (var s = 0; s < tradesCount; s++)
                        {
                            var guid = new Guid(r.ReadBytes(16));
                            snapshot.StrategyOrderedTradesList.Add(guid);
                        }
                    }

                    // These fields are read in the same positions as SaveTo writes them, right
                    // after the ordered lists.
                    snapshot.MainUnderlyingLastPrice = r.ReadDouble();
                    snapshot.MainUnderlyingMinTick = r.ReadDouble();
                    snapshot.StrategyCurrency = r.ReadString();
                    snapshot.LegsColumns = LoadSave.ReadObject<List<int>>(r);
                    // For version 1 data TradesColumns keeps its initial empty list, and the next
                    // read is the strategy columns.
                    if (fileVersion > 1)
                        snapshot.TradesColumns = LoadSave.ReadObject<List<int>>(r);
                    snapshot.StrategyColumns = LoadSave.ReadObject<List<int>>(r);
                    // Older data leaves PayoffTemplate unset even when PayoffData was read.
                    if (fileVersion > 2)
                        snapshot.PayoffTemplate = galdaLio.Serialization.SerializationSupport.ReadPayoffChartTemplate(r);
                    // The snapshot is returned before the memory stream and its reader are
                    // disposed, so it holds no reference to either.
                    return snapshot;
                }
            }
        }
    }
}
