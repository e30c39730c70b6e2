/*
 * Holds the trading attributes of one futures symbol, such as point value, lot size, tick and
 * broker-cost IDs, and group and market strings and IDs, and stores them in two ways. For standard
 * serialization, the OnDeserializing/OnDeserialized callbacks reset the optional fields before
 * data arrives and put back a missing search list afterwards. For the custom binary path,
 * SaveBinaryWriter writes a magic number, a format version and every data field in a fixed order
 * into a memory buffer and passes that buffer to LoadSave. ReadBinaryReader reads the fields back
 * in the same order and skips those that the stored version predates.
 */
using calneVo;
using System;
using System.Collections.Generic;

using System.IO;
using System.Runtime.Serialization;


using System.Security;


using renlaVel;



namespace DataFeed
{
    public class FuturesSymbol
    {
        // INFO: These values need to be changed every time you change the underlying class (had only add)
        private const int MAGIC_NUMBER = 0x05D4DFEB;
        /// <summary>
        /// This version is written after the magic number. ReadBinaryReader reads MarketID only
        /// when the version is above 1 and SymbolManagerID only when it is above 2, so a new
        /// trailing field needs this value raised and a matching check added there.
        /// </summary>
        private const int BINARYWRITER_VERSION = 3;

        // INFO: Default
        public double PointValue = 1.0;
        public double LotSize = 1.0;
        public int TickID = -1;
        public int BrokerCostsID = -1;

        public string T3_Group = string.Empty;

        public string IW_Market = string.Empty;
        public string IW_Type = string.Empty;
        /// <summary>
        /// A new object starts with an empty list. The copy constructor can set it to null, and
        /// ReadBinaryReader stores whatever LoadSave returns; only the serializer path puts an
        /// empty list back.
        /// </summary>
        public List<string> IW_Search = new List<string>();

        public string IB_Symbol = string.Empty;
        public string IB_Currency = string.Empty;
        public string IB_Exchange = string.Empty;
        public string IB_PrimaryExchange = string.Empty;
        public string IB_Multiplier = string.Empty;
        public string IB_TradingClass = string.Empty;

        // INFO: Version 2
        [OptionalField(VersionAdded = 2)]
        public string Zenvirel_MarketCode = string.Empty;

        // INFO: Version 3
        [OptionalField(VersionAdded = 3)]
        public string Zenvirel_UnderlyingMarketCode = string.Empty;
        [OptionalField(VersionAdded = 3)]
        public string Zenvirel_UnderlyingStockCode = string.Empty;

        // INFO: Version 4
        [OptionalField(VersionAdded = 4)]
        public int MarketID = -1;

        // INFO: Version 5
        [OptionalField(VersionAdded = 5)]
        public int SymbolManagerID = -1;


        /// <summary>
        /// Runs before the serializer applies field values. A serializer may build the object
        /// without running the field initializers, so defaults for fields that older data may lack
        /// are set here.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext sc)
        {
            this.ProtoBeforeDeserialization();
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext sc)
        {
            this.ProtoAfterDeserialization();
        }

        /// <summary>
        /// Runs after all data has been applied. A stream that carried no list leaves IW_Search
        /// null, so an empty list takes its place.
        /// </summary>
        private void ProtoAfterDeserialization()
        {
            // INFO: if initialized, do nothing
            if (this.IW_Search == null) this.IW_Search = new List<string>();
        }

        /// <summary>
        /// Resets only the OptionalField members. Data written before those fields existed then
        /// leaves -1 and empty strings, rather than 0 and null.
        /// </summary>
        private void ProtoBeforeDeserialization()
        {
            // INFO: IMPORTANT!!! fix ALL string initializations
            this.SymbolManagerID = -1;
            this.MarketID = -1;
            this.Zenvirel_UnderlyingStockCode = string.Empty;
            this.Zenvirel_UnderlyingMarketCode = string.Empty;
            this.Zenvirel_MarketCode = string.Empty;
        }


        public FuturesSymbol() { }

        /// <summary>
        /// A null rhs leaves the defaults in place. Strings are shared references. The search list
        /// is copied into a new list, so editing the copy does not change rhs, and a null list
        /// stays null.
        /// </summary>
        public FuturesSymbol(FuturesSymbol rhs)
        {
            if (rhs != null)
            {
                this.PointValue = rhs.PointValue;
                this.LotSize = rhs.LotSize;
                this.TickID = rhs.TickID;
                this.BrokerCostsID = rhs.BrokerCostsID;

                this.T3_Group = rhs.T3_Group;

                this.IW_Market = rhs.IW_Market;
                this.IW_Type = rhs.IW_Type;
                if (rhs.IW_Search != null) this.IW_Search = new List<string>(rhs.IW_Search);
                else this.IW_Search = null;

                this.IB_Symbol = rhs.IB_Symbol;
                this.IB_Currency = rhs.IB_Currency;
                this.IB_Exchange = rhs.IB_Exchange;
                this.IB_PrimaryExchange = rhs.IB_PrimaryExchange;
                this.IB_Multiplier = rhs.IB_Multiplier;
                this.IB_TradingClass = rhs.IB_TradingClass;

                this.Zenvirel_MarketCode = rhs.Zenvirel_MarketCode;
                this.Zenvirel_UnderlyingMarketCode = rhs.Zenvirel_UnderlyingMarketCode;
                this.Zenvirel_UnderlyingStockCode = rhs.Zenvirel_UnderlyingStockCode;
                this.MarketID = rhs.MarketID;
            }
        }

        /// <summary>
        /// Builds the whole record in a private MemoryStream first, then hands the buffer to
        /// LoadSave.Write together with the outer writer. A null bw writes nothing.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null) return;

            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                writer.Write(MAGIC_NUMBER);
                writer.Write(BINARYWRITER_VERSION);

                // Null strings are replaced with empty ones on this object itself, because
                // BinaryWriter.Write(string) throws on null. IW_Search is not normalized here and
                // goes to LoadSave.WriteObject as it is.
                if (T3_Group == null) T3_Group = string.Empty;

                if (IW_Market == null) IW_Market = string.Empty;
                if (IW_Type == null) IW_Type = string.Empty;

                if (IB_Symbol == null) IB_Symbol = string.Empty;
                if (IB_Currency == null) IB_Currency = string.Empty;
                if (IB_Exchange == null) IB_Exchange = string.Empty;
                if (IB_PrimaryExchange == null) IB_PrimaryExchange = string.Empty;
                if (IB_Multiplier == null) IB_Multiplier = string.Empty;
                if (IB_TradingClass == null) IB_TradingClass = string.Empty;

                if (Zenvirel_MarketCode == null) Zenvirel_MarketCode = string.Empty;
                if (Zenvirel_UnderlyingMarketCode == null) Zenvirel_UnderlyingMarketCode = string.Empty;
                if (Zenvirel_UnderlyingStockCode == null) Zenvirel_UnderlyingStockCode = string.Empty;

                // The write order below is the record layout. ReadBinaryReader reads the same
                // fields in the same order, so any reordering or insertion must be mirrored there.
                writer.Write(PointValue);
                writer.Write(LotSize);
                writer.Write(TickID);
                writer.Write(BrokerCostsID);

                writer.Write(T3_Group);

                writer.Write(IW_Market);
                writer.Write(IW_Type);
                calneVo.LoadSave.WriteObject(writer, IW_Search);

                writer.Write(IB_Symbol);
                writer.Write(IB_Currency);
                writer.Write(IB_Exchange);
                writer.Write(IB_PrimaryExchange);
                writer.Write(IB_Multiplier);
                writer.Write(IB_TradingClass);

                writer.Write(Zenvirel_MarketCode);
                writer.Write(Zenvirel_UnderlyingMarketCode);
                writer.Write(Zenvirel_UnderlyingStockCode);

                // These fields are written last because the reader picks them up conditionally
                // after the fixed part, depending on the stored version.
                writer.Write(MarketID);
                writer.Write(SymbolManagerID);

                calneVo.LoadSave.Write(bw, stream);
            }
        }

        /// <summary>
        /// Returns null for a null reader or when the first Int32 is not MAGIC_NUMBER.
        /// </summary>
        internal static FuturesSymbol ReadBinaryReader(BinaryReader br)
        {
            if (br == null) return null;

            // CopyTo drains br.BaseStream from its current position to the end. Anything after
            // this record in the underlying stream is therefore consumed too, while only the front
            // of the buffered copy is parsed.
            using (MemoryStream stream = new MemoryStream())
            {
                // INFO: just read it ALL (remaining for bsf)
                br.BaseStream.CopyTo(stream);
                // Rewinds the buffer so that parsing starts at the magic number rather than at the
                // end of the copied data.
                stream.Seek(0, SeekOrigin.Begin);

                using (BinaryReader reader = new BinaryReader(stream))
                {
                    // INFO: check for magic number and (maybe) ignore
                    if (reader.ReadInt32() != MAGIC_NUMBER) return null;

                    // INFO: adjust for the underlying version
                    int dataVersion = reader.ReadInt32();
                    // This fixed part is present in every version and is read in exactly the order
                    // SaveBinaryWriter writes it.
                    FuturesSymbol rv = new FuturesSymbol()
                    {
                        PointValue = reader.ReadDouble(),
                        LotSize = reader.ReadDouble(),
                        TickID = reader.ReadInt32(),
                        BrokerCostsID = reader.ReadInt32(),

                        T3_Group = reader.ReadString(),

                        IW_Market = reader.ReadString(),
                        IW_Type = reader.ReadString(),
                        IW_Search = calneVo.LoadSave.ReadObject<List<string>>(reader),

                        IB_Symbol = reader.ReadString(),
                        IB_Currency = reader.ReadString(),
                        IB_Exchange = reader.ReadString(),
                        IB_PrimaryExchange = reader.ReadString(),
                        IB_Multiplier = reader.ReadString(),
                        IB_TradingClass = reader.ReadString(),

                        Zenvirel_MarketCode = reader.ReadString(),
                        Zenvirel_UnderlyingMarketCode = reader.ReadString(),
                        Zenvirel_UnderlyingStockCode = reader.ReadString()
                    };
                    // Data stored with version 1 ends after the Zenvirel strings, so MarketID and
                    // SymbolManagerID keep -1. Version 2 data supplies MarketID only, and version
                    // 3 supplies both. These numbers are separate from the OptionalField
                    // VersionAdded values.
                    if (dataVersion > 1) rv.MarketID = reader.ReadInt32();
                    if (dataVersion > 2) rv.SymbolManagerID = reader.ReadInt32();
                    return rv;
                }
            }
        }
    }
}
