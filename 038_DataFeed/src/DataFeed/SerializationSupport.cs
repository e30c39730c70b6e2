/*
 * Extension methods that write nullable domain objects (symbols, selections, sessions, option
 * chains, order settings) to a BinaryWriter and read them back from a BinaryReader. Each writer
 * first emits a one-byte Boolean marker: true when the value is null, false when it is present.
 * Only in the present case does it hand the writer to the object's own save routine. Each reader
 * consumes that marker and calls the matching static read routine only when the marker is false,
 * so a null value comes back as null. Reads must follow the same sequence and types as the writes,
 * because the stream carries no type tags.
 */
using System.IO;
using DataFeed.Resources.Forms;
using DataFeed.Selections;

namespace DataFeed
{
    /// <summary>
    /// Provides support for serializations.
    /// </summary>
    public static class SerializationSupport
    {
        #region Writing Methods
        /// <summary>
        /// Writes the null marker for broker order parameters and, when they are present, their own
        /// binary form; ReadBrokerOrderParameters consumes the same layout.
        /// </summary>
        internal static void WriteBrokerOrderParameters(this BinaryWriter bw, BrokerOrderParameters value)
        {
            // A null writer turns the call into a no-op: neither the marker byte nor a payload is
            // written anywhere.
            if (bw == null)
            {
                return;
            }
            // True marks a missing value, and BinaryWriter.Write(bool) stores it as the single
            // byte 1, so a null value takes exactly one byte in the stream.
            if (value == null)
            {
                bw.Write(true);
                return;
            }
            // False (byte 0) means a payload follows. The marker must come before the payload
            // because the reader uses it to decide whether to call the type's loader.
            bw.Write(false);
            value.SaveBinaryWriter(bw);
        }

        /// <summary>
        /// Same marker-then-payload layout for a price display format, read back by
        /// ReadPriceDisplayFormat.
        /// </summary>
        internal static void WritePriceDisplayFormat(this BinaryWriter bw, PriceDisplayFormat value)
        {
            if (bw == null)
            {
                return;
            }
            if (value == null)
            {
                bw.Write(true);
                return;
            }
            bw.Write(false);
            value.SaveBinaryWriter(bw);
        }

        /// <summary>
        /// Saves through the session's Save method rather than SaveBinaryWriter;
        /// ReadExchangeSession calls ExchangeSession.Load, so these two must stay matched.
        /// </summary>
        internal static void WriteExchangeSession(this BinaryWriter bw, ExchangeSession value)
        {
            if (bw == null)
            {
                return;
            }
            if (value == null)
            {
                bw.Write(true);
                return;
            }
            bw.Write(false);
            value.Save(bw);
        }

        /// <summary>
        /// The collection writes itself through Serialize and is rebuilt by
        /// ExchangeSessionsCollection.Deserialize in ReadExchangeSessionsCollection.
        /// </summary>
        internal static void WriteExchangeSessionsCollection(this BinaryWriter bw, ExchangeSessionsCollection value)
        {
            if (bw == null)
            {
                return;
            }
            if (value == null)
            {
                bw.Write(true);
                return;
            }
            bw.Write(false);
            value.Serialize(bw);
        }

        /// <summary>
        /// An options symbol written here must be read back with ReadOptionsSymbol, not another
        /// symbol reader, because each type's loader parses only its own payload.
        /// </summary>
        internal static void WriteOptionsSymbol(this BinaryWriter bw, OptionsSymbol s)
        {
            if (bw == null)
            {
                return;
            }
            if (s == null)
            {
                bw.Write(true);
                return;
            }
            bw.Write(false);
            s.SaveBinaryWriter(bw);
        }

        /// <summary>
        /// Futures symbol counterpart of WriteOptionsSymbol, paired with ReadFuturesSymbol.
        /// </summary>
        internal static void WriteFuturesSymbol(this BinaryWriter bw, FuturesSymbol s)
        {
            if (bw == null)
            {
                return;
            }
            if (s == null)
            {
                bw.Write(true);
                return;
            }
            bw.Write(false);
            s.SaveBinaryWriter(bw);
        }

        /// <summary>
        /// Writes symbol selection to binary writer.
        /// </summary>
        /// <param name="bw"></param>
        /// <param name="ss"></param>
        public static void Write(this BinaryWriter bw, SymbolSelection ss)
        {
            // The public Write overloads are picked by the argument's static type, so a variable
            // declared as SymbolSelection selects this overload even when it holds null.
            if (bw == null)
            {
                return;
            }
            if (ss == null)
            {
                bw.Write(true);
                return;
            }
            // For a non-null selection the stream gets byte 0 followed by the selection's own
            // bytes; ReadSymbolSelection reads that 0 as false and passes the reader on to
            // SymbolSelection.ReadBinaryReader.
            bw.Write(false);
            ss.SaveBinaryWriter(bw);
        }

        /// <summary>
        /// Saves the <paramref name="cs"/> to a binary stream.
        /// </summary>
        /// <param name="bw"></param>
        /// <param name="cs"></param>
        public static void Write(this BinaryWriter bw, ChartSelection cs)
        {
            if (bw == null)
            {
                return;
            }
            if (cs == null)
            {
                // A null chart selection produces just the byte 1, which ReadChartSelection turns
                // back into null without reading any further.
                bw.Write(true);
                return;
            }
            bw.Write(false);
            cs.SaveBinaryWriter(bw);
        }

        /// <summary>
        /// Writes the <paramref name="pp"/> to a binary stream.
        /// </summary>
        /// <param name="bw"></param>
        /// <param name="pp"></param>
        public static void Write(this BinaryWriter bw, PeriodicityPair pp)
        {
            if (bw == null)
            {
                return;
            }
            if (pp == null)
            {
                bw.Write(true);
                return;
            }
            bw.Write(false);
            // The pair writes its own payload after the marker; ReadPeriodicityPair reads it back.
            pp.SaveBinaryWriter(bw);
        }

        /// <summary>
        /// Writes the <paramref name="pi"/> to a binary stream.
        /// </summary>
        /// <param name="bw"></param>
        /// <param name="pi"></param>
        public static void Write(this BinaryWriter bw, OpenPosition pi)
        {
            // The reading counterpart for this OpenPosition overload is ReadPortfolioItem, so
            // search for that name when changing the format.
            if (bw == null)
            {
                return;
            }
            if (pi == null)
            {
                bw.Write(true);
                return;
            }
            bw.Write(false);
            pi.SaveBinaryWriter(bw);
        }

        /// <summary>
        /// Writes the <paramref name="l"/> to a binary stream.
        /// </summary>
        /// <param name="bw"></param>
        /// <param name="l"></param>
        public static void Write(this BinaryWriter bw, ChartSelectionList l)
        {
            if (bw == null)
            {
                return;
            }
            if (l == null)
            {
                bw.Write(true);
                return;
            }
            bw.Write(false);
            // The list writes its own contents after the marker, and ReadChartSelectionList
            // restores it through ChartSelectionList.ReadBinaryReader.
            l.SaveBinaryWriter(bw);
        }

        /// <summary>
        /// Saves the element to a binary stream.
        /// </summary>
        /// <param name="bw"></param>
        /// <param name="e"></param>
        public static void Write(this BinaryWriter bw, OptionChainElement e)
        {
            if (bw == null)
            {
                return;
            }
            if (e == null)
            {
                bw.Write(true);
                return;
            }
            bw.Write(false);
            // A single chain element; ReadOptionChainElement reads back this marker and payload.
            e.SaveBinaryWriter(bw);
        }

        /// <summary>
        /// Saves the chain to a binary stream.
        /// </summary>
        /// <param name="bw"></param>
        /// <param name="c"></param>
        public static void Write(this BinaryWriter bw, OptionChain c)
        {
            if (bw == null)
            {
                return;
            }
            if (c == null)
            {
                bw.Write(true);
                return;
            }
            bw.Write(false);
            // A whole chain is written through the chain's own SaveBinaryWriter; ReadOptionChain
            // is its pair.
            c.SaveBinaryWriter(bw);
        }

        /// <summary>
        /// Saves the order rules to a binary stream.
        /// </summary>
        /// <param name="bw"></param>
        /// <param name="c"></param>
        public static void Write(this BinaryWriter bw, OrderSmartMove c)
        {
            if (bw == null)
            {
                return;
            }
            if (c == null)
            {
                bw.Write(true);
                return;
            }
            bw.Write(false);
            // Order rules use Serialize rather than SaveBinaryWriter, matched by
            // OrderSmartMove.Deserialize in ReadOrderSmartMove.
            c.Serialize(bw);
        }

        /// <summary>
        /// Internal writer for multi-leg symbols, paired with ReadMultiLegSymbol.
        /// </summary>
        internal static void WriteMultiLegSymbol(this BinaryWriter bw, MultiLegSymbol s)
        {
            if (bw == null)
            {
                return;
            }
            if (s == null)
            {
                bw.Write(true);
                return;
            }
            bw.Write(false);
            s.SaveBinaryWriter(bw);
        }

        /// <summary>
        /// Saves the option chain filter to a binary stream.
        /// </summary>
        /// <param name="bw"></param>
        /// <param name="ocf"></param>
        public static void Write(this BinaryWriter bw, OptionChainFilters ocf)
        {
            if (bw == null)
            {
                return;
            }
            if (ocf == null)
            {
                bw.Write(true);
                return;
            }
            bw.Write(false);
            // Filters write themselves through Serialize and are rebuilt by
            // OptionChainFilters.Deserialize in ReadOptionChainFilters.
            ocf.Serialize(bw);
        }
        #endregion

        #region Reading Methods
        /// <summary>
        /// Readers mirror the writers: the first byte is the null marker, and a true marker returns
        /// null without consuming any more bytes.
        /// </summary>
        internal static BrokerOrderParameters ReadBrokerOrderParameters(this BinaryReader br)
        {
            if (br == null)
            {
                // Without a reader nothing is consumed and null is returned, so callers cannot
                // tell this case from a stored null.
                return null;
            }
            // ReadBoolean treats any non-zero byte as true; if the stream ends before the marker,
            // BinaryReader throws EndOfStreamException instead of returning null.
            return br.ReadBoolean() ? null : BrokerOrderParameters.ReadBinaryReader(br);
        }

        internal static PriceDisplayFormat ReadPriceDisplayFormat(this BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }
            // Reads what WritePriceDisplayFormat wrote: the marker, then the format's own bytes
            // when the marker is false.
            return br.ReadBoolean() ? null : PriceDisplayFormat.ReadBinaryReader(br);
        }

        internal static ExchangeSession ReadExchangeSession(this BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }
            // Load here must match the Save call in WriteExchangeSession.
            return br.ReadBoolean() ? null : ExchangeSession.Load(br);
        }

        internal static ExchangeSessionsCollection ReadExchangeSessionsCollection(this BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }
            // Deserialize here must match Serialize in WriteExchangeSessionsCollection.
            return br.ReadBoolean() ? null : ExchangeSessionsCollection.Deserialize(br);
        }

        internal static OptionsSymbol ReadOptionsSymbol(this BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }
            // Only valid right after a WriteOptionsSymbol call at the same position in the write
            // sequence.
            return br.ReadBoolean() ? null : OptionsSymbol.ReadBinaryReader(br);
        }

        internal static FuturesSymbol ReadFuturesSymbol(this BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }
            // Only valid right after a WriteFuturesSymbol call at the same position in the write
            // sequence.
            return br.ReadBoolean() ? null : FuturesSymbol.ReadBinaryReader(br);
        }

        /// <summary>
        /// Reads symbol selection from a binary reader.
        /// </summary>
        /// <param name="br"></param>
        /// <param name="reloadFromSymbolManagerIfAvailable"></param>
        /// <returns></returns>
        public static SymbolSelection ReadSymbolSelection(this BinaryReader br, bool reloadFromSymbolManagerIfAvailable)
        {
            if (br == null)
            {
                return null;
            }
            // reloadFromSymbolManagerIfAvailable is passed unchanged to
            // SymbolSelection.ReadBinaryReader. It is the only reader option in this class, and it
            // has no effect when the marker says null.
            return br.ReadBoolean() ? null : SymbolSelection.ReadBinaryReader(br, reloadFromSymbolManagerIfAvailable);
        }

        /// <summary>
        /// Reads the chart selection from the binary stream.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static ChartSelection ReadChartSelection(this BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }
            // Reading the byte 1 written for a null chart selection returns null here and leaves
            // the stream positioned at the next value.
            return br.ReadBoolean() ? null : ChartSelection.ReadBinaryReader(br);
        }

        /// <summary>
        /// Gets the periodicity pair from a binary stream.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static PeriodicityPair ReadPeriodicityPair(this BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }
            // Pairs with Write(PeriodicityPair).
            return br.ReadBoolean() ? null : PeriodicityPair.ReadBinaryReader(br);
        }

        /// <summary>
        /// Gets the portfolio item from a binary stream.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static OpenPosition ReadPortfolioItem(this BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }
            // Reads what Write(OpenPosition) wrote, despite the portfolio-item name.
            return br.ReadBoolean() ? null : OpenPosition.ReadBinaryReader(br);
        }

        /// <summary>
        /// Gets the list from a binary stream.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static ChartSelectionList ReadChartSelectionList(this BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }
            // Pairs with Write(ChartSelectionList).
            return br.ReadBoolean() ? null : ChartSelectionList.ReadBinaryReader(br);
        }

        /// <summary>
        /// Gets the option chain element from a binary stream.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static OptionChainElement ReadOptionChainElement(this BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }
            // Pairs with Write(OptionChainElement).
            return br.ReadBoolean() ? null : OptionChainElement.ReadBinaryReader(br);
        }

        /// <summary>
        /// Gets the chain from a binary stream.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static OptionChain ReadOptionChain(this BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }
            // Pairs with Write(OptionChain).
            return br.ReadBoolean() ? null : OptionChain.ReadBinaryReader(br);
        }

        /// <summary>
        /// Gets the OrderSmartMove from a binary stream.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static OrderSmartMove ReadOrderSmartMove(this BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }
            // Deserialize here must match the Serialize call in Write(OrderSmartMove).
            return br.ReadBoolean() ? null : OrderSmartMove.Deserialize(br);
        }

        internal static MultiLegSymbol ReadMultiLegSymbol(this BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }
            // Pairs with WriteMultiLegSymbol.
            return br.ReadBoolean() ? null : MultiLegSymbol.ReadBinaryReader(br);
        }

        /// <summary>
        /// Gets  the option chain filters from a binary stream.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static OptionChainFilters ReadOptionChainFilters(this BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }
            // Deserialize here must match the Serialize call in Write(OptionChainFilters).
            return br.ReadBoolean() ? null : OptionChainFilters.Deserialize(br);
        }
        #endregion
    }
}
