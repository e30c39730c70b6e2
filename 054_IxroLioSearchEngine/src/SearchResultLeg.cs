/*
 * Holds one leg of a result: a symbol selection, leg index, quantity, security type, strike,
 * expiry and bid, ask and last prices. ToString renders the leg as a one-line quote. Save writes a
 * versioned record into a private memory buffer and hands that buffer to LoadSave.Write. Load gets
 * the buffer back through LoadSave.Read, checks the leading marker and version, and reads the
 * fields in the same order they were written. The static helpers below each forward a single call
 * to a framework or library member, and IndexPair carries two optional integers.
 */
using System;
using System.Globalization;
using System.IO;
using calneVo;
using renlaVel;
using zalneBex;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;

namespace IxroLio.Search.Engine
{
    public class SearchResultLeg
    {
        /// <summary>
        /// Every field is set to its zero value; TradingClass is left at null by the language
        /// default.
        /// </summary>
        public SearchResultLeg()
        {
            Symbol = null;
            LegIndex = '\0';
            Quantity = 0;
            LegType = default(SecurityType);
            Strike = 0;
            Expiry = DateTime.MinValue;
            Bid = 0;
            Ask = 0;
            Last = 0;
            EffectiveQuantity = 0;
        }

        /// <summary>
        /// A null source yields the same all-zero leg as the parameterless constructor instead of
        /// throwing.
        /// </summary>
        public SearchResultLeg(SearchResultLeg rhs)
        {
            if (rhs != null)
            {
                // The symbol is duplicated through CreateCopy so that the new leg gets its own
                // SymbolSelection object rather than the source's reference.
                Symbol = (rhs.Symbol != null) ? rhs.Symbol.CreateCopy() : null;
                LegIndex = rhs.LegIndex;
                Quantity = rhs.Quantity;
                LegType = rhs.LegType;
                Strike = rhs.Strike;
                Expiry = rhs.Expiry;
                Bid = rhs.Bid;
                Ask = rhs.Ask;
                Last = rhs.Last;
            }
            else
            {
                Symbol = null;
                LegIndex = '\0';
                Quantity = 0;
                LegType = default(SecurityType);
                Strike = 0;
                Expiry = DateTime.MinValue;
                Bid = 0;
                Ask = 0;
                Last = 0;
                EffectiveQuantity = 0;
            }
        }

        /// <summary>
        /// The symbol requested for this leg
        /// </summary>
        public SymbolSelection Symbol { get; set; }

        /// <summary>
        /// The leg index associated with the symbol in this leg
        /// </summary>
        public char LegIndex { get; set; }

        /// <summary>
        /// The quantity of this leg per ratio
        /// </summary>
        public double Quantity { get; set; }

        /// <summary>
        /// The type associated with the symbol in this leg
        /// </summary>
        public SecurityType LegType { get; set; }

        /// <summary>
        /// The strike associated with the symbol in this leg
        /// </summary>
        public double Strike { get; set; }

        /// <summary>
        /// The trading class associated with the display of the option
        /// </summary>
        public string TradingClass { get; set; }

        /// <summary>
        /// The expiry associated with the symbol in this leg
        /// </summary>
        public DateTime Expiry { get; set; }

        /// <summary>
        /// The bid price associated with the selected symbol
        /// </summary>
        public double Bid { get; set; }

        /// <summary>
        /// The ask price associated with the selected symbol
        /// </summary>
        public double Ask { get; set; }

        /// <summary>
        /// The last trade price associated with the selected symbol
        /// </summary>
        public double Last { get; set; }

        /// <summary>
        /// The effective quantity of this security in the search (ie could be reset to another quantity from the user interface)
        /// </summary>
        public double EffectiveQuantity { get; set; }

        /// <summary>
        /// Produces text such as "1,500 ABC @ 1.50 x 1.555". With a null Symbol the identifier part
        /// is empty, which leaves two spaces between the quantity and the "@".
        /// </summary>
        public override string ToString()
        {
            string symbol = string.Empty;
            if (Symbol != null)
            {
                symbol = Symbol.Identifier;
            }

            // The effective quantity is preferred. Because double.Epsilon is the smallest positive
            // double, only an exact zero falls back to Quantity. For example, EffectiveQuantity 0
            // and Quantity -1500 shows "1,500".
            double quantity = EffectiveQuantity;
            if (Math.Abs(quantity) < double.Epsilon)
            {
                quantity = Quantity;
            }

            // The second section of the quantity pattern has no minus sign, so negative quantities
            // print as their absolute value. "0.00#" always shows two decimals and at most three,
            // so a Bid of 1.5 shows as "1.50".
            return string.Format("{0} {1} @ {2} x {3}",
                quantity.ToString("#,##0;#,##0", CultureInfo.InvariantCulture),
                symbol,
                Bid.ToString("0.00#", CultureInfo.InvariantCulture),
                Ask.ToString("0.00#", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// A null writer returns without writing anything. EffectiveQuantity and TradingClass are
        /// not part of the record.
        /// </summary>
        internal void Save(BinaryWriter writer)
        {
            if (writer == null)
            {
                return;
            }
            // The fields are first written to this buffer so that the whole record can be passed
            // to LoadSave.Write as one block.
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter binaryWriter = new BinaryWriter(stream))
                {
                    // Load checks this leading value and rejects any record that does not start
                    // with it.
                    binaryWriter.Write(25707505);
                    // Record version 2 stores Quantity as a double. Load still reads older records
                    // that store it as an Int32.
                    binaryWriter.Write(2);
                    binaryWriter.Write(Symbol);
                    binaryWriter.Write(LegIndex);
                    binaryWriter.Write(Quantity);
                    binaryWriter.Write((int)LegType);
                    binaryWriter.Write(Strike);
                    binaryWriter.Write(Expiry.Ticks);
                    binaryWriter.Write(Bid);
                    binaryWriter.Write(Ask);
                    binaryWriter.Write(Last);
                    // This runs inside the using blocks, while the buffer still holds the complete
                    // record.
                    LoadSave.Write(writer, stream);
                }
            }
        }

        /// <summary>
        /// Returns null when the reader is null or when the leading marker does not match. Fields
        /// that are not in the record keep their defaults.
        /// </summary>
        internal static SearchResultLeg Load(BinaryReader reader)
        {
            if (reader == null)
            {
                return null;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                LoadSave.Read(reader, stream);
                // Reading the block leaves the buffer positioned at its end, so it is rewound
                // before parsing starts.
                stream.Seek(0L, SeekOrigin.Begin);
                using (BinaryReader binaryReader = new BinaryReader(stream))
                {
                    if (binaryReader.ReadInt32() != 25707505)
                    {
                        return null;
                    }
                    // Any version above 1 reads Quantity as a double; version 1 or lower reads an
                    // Int32 and widens it.
                    int version = binaryReader.ReadInt32();
                    // The initializer runs in source order, so these reads must match the write
                    // order in Save exactly. Expiry is rebuilt from its ticks, which gives it an
                    // Unspecified DateTimeKind.
                    return new SearchResultLeg
                    {
                        Symbol = binaryReader.ReadSymbolSelection(false),
                        LegIndex = binaryReader.ReadChar(),
                        Quantity = ((version > 1) ? binaryReader.ReadDouble() : binaryReader.ReadInt32()),
                        LegType = (SecurityType)binaryReader.ReadInt32(),
                        Strike = binaryReader.ReadDouble(),
                        Expiry = new DateTime(binaryReader.ReadInt64()),
                        Bid = binaryReader.ReadDouble(),
                        Ask = binaryReader.ReadDouble(),
                        Last = binaryReader.ReadDouble()
                    };
                }
            }
        }

        internal static string GetIdentifier<T>(T selection, int marker1, short marker2) where T : SymbolSelection => selection.Identifier;

        internal static void SetSuspended<T>(T context, bool suspended, short marker1, int marker2) where T : StrategyContext => context.Suspended = suspended;

        internal static byte[] GetBytes<T>(T stream, short marker1, int marker2) where T : MemoryStream => stream.ToArray();

        /// <summary>
        /// The key is cast through object to string, so a non-null key of any other reference type
        /// throws InvalidCastException.
        /// </summary>
        internal static Tick GetCachedTick<T>(T key, short marker1, char marker2) where T : class => TickCache.GetCacheDataByKey((string)(object)key);

        internal static void LogDebug<T0, T1, T2, T3, T4>(T4 logger, T2 format, T1 arg0, T3 arg1, T0 arg2, char marker1, char marker2) where T2 : class where T4 : Logger => logger.DebugFormat((string)(object)format, arg0, arg1, arg2);

        internal static DateTime SpecifyKind(DateTime value, DateTimeKind kind, int marker1, short marker2) => DateTime.SpecifyKind(value, kind);

        internal static Dividends GetDividends<T>(T underlying, short marker1, short marker2) where T : Underlying => underlying.Dividends;

        internal static void LogError<T0, T1, T2>(T2 logger, T1 format, T0 arg0, int marker1, short marker2) where T1 : class where T2 : Logger => logger.ErrorFormat((string)(object)format, arg0);

        internal static void StartHistory<T0, T1>(Guid id, T0 chart, T1 events, char marker1, int marker2) where T0 : ChartSelection where T1 : HistoryContextEvents => HistoryContextManager.Start(id, chart, events);

        /// <summary>
        /// As with the tick cache key, symbolId must be a string or null, or the cast throws.
        /// </summary>
        internal static OptionChainElement GetChainElement<T0, T1>(T0 chain, T1 symbolId, char marker1, char marker2) where T0 : OptionChain where T1 : class => chain.GetBySymbolID((string)(object)symbolId);

        /// <summary>
        /// Returns the larger of the two values using Math.Max, which returns NaN if either input
        /// is NaN.
        /// </summary>
        internal static double Max(double first, double second, int marker1, int marker2)
        {
            return Math.Max(first, second);
        }

        /// <summary>
        /// Both indexes start as null, meaning no value has been assigned.
        /// </summary>
        internal sealed class IndexPair
        {
            internal int? First;
            internal int? Second;
            internal IndexPair() { }
        }
    }
}
