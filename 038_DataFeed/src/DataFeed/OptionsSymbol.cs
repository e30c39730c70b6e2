/*
 * Holds the option settings for one traded symbol: search criteria, market filters, contract
 * sizing, tick and brokerage references, and the exercise style and pricing method. The copy
 * constructor builds an independent copy, with new lists and a copied symbol selection. Formatter
 * serialization relies on two callbacks: the first sets defaults for optional fields before data
 * is applied, and the second replaces any null list with an empty one afterwards. SaveBinaryWriter
 * and ReadBinaryReader use a versioned binary layout that is built in a memory buffer, and both
 * must read and write the fields in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.XPath;
using beeUI;
using zalneBex;
using SymbolManagerConnector;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using renlaVel;
using System.Windows.Forms;

namespace DataFeed
{
    /// <summary>
    /// Options settings for each traded option symbol
    /// </summary>
    public class OptionsSymbol
    {
        /// <summary>
        /// Field initializers don't run under formatter deserialization, so data written before
        /// this field existed leaves it at the false set in ProtoBeforeDeserialization.
        /// </summary>
        [OptionalField(VersionAdded = 11)]
        public bool Zenvirel_DontFilterUnderlyingMarket;

        /// <summary>
        /// Reset to 0 before formatter deserialization; in the binary layout it is present only
        /// from version 3.
        /// </summary>
        [OptionalField(VersionAdded = 8)]
        public int IW_OptChainStyles;

        /// <summary>
        /// SymbolManager object containing the selected symbol
        /// </summary>
        public SymbolSelection IB_Symbol = new SymbolSelection();

        /// <summary>
        /// Symbol - main field of the search
        /// </summary>
        public string IW_Symbol = string.Empty;

        [OptionalField(VersionAdded = 4)]
        public string IW_AdvSearchSymbol = string.Empty;

        [OptionalField(VersionAdded = 4)]
        public string IW_AdvSearchMarket = string.Empty;

        /// <summary>
        /// -1 is the default for both advanced search type fields, and the copy constructor and
        /// binary layout keep it unchanged.
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        public int IW_AdvSearchType = -1;

        [OptionalField(VersionAdded = 4)]
        public int IW_AdvSearchSubtype = -1;

        /// <summary>
        /// Defaults to 3. ProtoBeforeDeserialization restores that value for formatter data, and
        /// binary data before version 2 keeps it from the initializer.
        /// </summary>
        [OptionalField(VersionAdded = 7)]
        public int IW_AdvSearchTypeFilter = 3;

        [OptionalField(VersionAdded = 7)]
        public int IW_AdvSearchNumMonths = -1;

        /// <summary>
        /// ProtoBeforeDeserialization doesn't reset this field, so formatter data without it leaves
        /// the enum's zero value; binary data needs version 4 or later to carry it.
        /// </summary>
        [OptionalField(VersionAdded = 9)]
        public OptionsChainDownloadMode ChainDownloadMode;

        /// <summary>
        /// Bares symbol query for T3
        /// </summary>
        public List<string> T3_Search = new List<string>();

        /// <summary>
        /// Search expression of symbols to exclude
        /// </summary>
        public List<string> T3_Exclude = new List<string>();

        /// <summary>
        /// Underlying query for T3
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public List<string> T3_Underlying = new List<string>();

        /// <summary>
        /// Ids of markets/exchanges which list of options is acceptable
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public List<int> MarketIDs = new List<int>();

        /// <summary>
        /// Denotes the initial market for the symbol
        /// </summary>
        [OptionalField(VersionAdded = 5)]
        public string Zenvirel_MarketCode = string.Empty;

        /// <summary>
        /// Denotes the market code of the underlying symbol (in case of a cross-market option)
        /// </summary>
        [OptionalField(VersionAdded = 6)]
        public string Zenvirel_UnderlyingMarketCode = string.Empty;

        /// <summary>
        /// Denotes the stock code of the underlying symbol (in case of a cross-market option)
        /// </summary>
        [OptionalField(VersionAdded = 6)]
        public string Zenvirel_UnderlyingStockCode = string.Empty;



        /// <summary>
        /// PointValue to be used for particular symbol
        /// </summary>
        public double PointValue = 1.0;

        /// <summary>
        /// Lot size for trading
        /// For options it indicates the number of option's underlying asset which an option is for
        /// </summary>
        public double LotSize = 1.0;

        /// <summary>
        /// Tick to be used for safety spread calculation
        /// </summary>
        public int TickID = -1;

        /// <summary>
        /// Brokerage costs for the symbol
        /// </summary>
        public int BrokerCostsID = -1;

        /// <summary>
        /// The style used for the options
        /// </summary>
        public OptionClass Style = OptionClass.EUROPEAN;

        /// <summary>
        /// The style calculation method used for the options
        /// </summary>
        public OptionCalcMethod Method = OptionCalcMethod.BLACKSCHOLES;

        /// <summary>
        /// Defaults to 4 for new objects and for binary data before version 5. Formatter data
        /// without this field gives 0, because neither the initializer nor
        /// ProtoBeforeDeserialization sets it.
        /// </summary>
        [OptionalField(VersionAdded = 10)]
        public Int32 CategoryID = 4;


        /// <summary>
        /// Every field keeps its initializer default.
        /// </summary>
        public OptionsSymbol()
        {
        
        }

        /// <summary>
        /// A null rhs leaves all defaults. Otherwise each list is copied into a new list, so later
        /// edits don't reach rhs; rhs lists must be non-null, as new List throws on a null source.
        /// </summary>
        public OptionsSymbol(OptionsSymbol rhs)
        {
            if (rhs != null)
            {
                PointValue = rhs.PointValue;
                LotSize = rhs.LotSize;
                TickID = rhs.TickID;
                BrokerCostsID = rhs.BrokerCostsID;
                Style = rhs.Style;
                Method = rhs.Method;
                IW_Symbol = rhs.IW_Symbol;
                IW_AdvSearchMarket = rhs.IW_AdvSearchMarket;
                IW_AdvSearchSubtype = rhs.IW_AdvSearchSubtype;
                IW_AdvSearchSymbol = rhs.IW_AdvSearchSymbol;
                IW_AdvSearchType = rhs.IW_AdvSearchType;
                T3_Search = new List<string>(rhs.T3_Search);
                T3_Exclude = new List<string>(rhs.T3_Exclude);
                T3_Underlying = new List<string>(rhs.T3_Underlying);
                // When rhs has no selection, this object keeps the fresh SymbolSelection from its
                // initializer.
                if (rhs.IB_Symbol != null)
                {
                    IB_Symbol = rhs.IB_Symbol.CreateCopy();
                }
                MarketIDs = new List<int>(rhs.MarketIDs);
                Zenvirel_MarketCode = rhs.Zenvirel_MarketCode;
                Zenvirel_UnderlyingMarketCode = rhs.Zenvirel_UnderlyingMarketCode;
                Zenvirel_UnderlyingStockCode = rhs.Zenvirel_UnderlyingStockCode;
                Zenvirel_DontFilterUnderlyingMarket = rhs.Zenvirel_DontFilterUnderlyingMarket;
                IW_OptChainStyles = rhs.IW_OptChainStyles;
                IW_AdvSearchTypeFilter = rhs.IW_AdvSearchTypeFilter;
                IW_AdvSearchNumMonths = rhs.IW_AdvSearchNumMonths;
                ChainDownloadMode = rhs.ChainDownloadMode;
                CategoryID = rhs.CategoryID;
            }
        }

        /// <summary>
        /// Maps integer style and method codes to the enums. Style 0 is American and any other
        /// value is European; method codes 0 to 5 map in the listed order, and anything else falls
        /// back to Black-Scholes. For example, (0, 2) gives American with FUTUREBINOMIAL, and (7,
        /// 9) gives European with BLACKSCHOLES.
        /// </summary>
        public void SetStyleMethodFromDB(int iStyle, int iMethod)
        {           
            switch (iStyle)
            {
                case 0:
                    Style = OptionClass.AMERICAN;
                    break;
                default:
                    Style = OptionClass.EUROPEAN;
                    break;                
            }
            switch (iMethod)
            {
                case 0:
                    Method = OptionCalcMethod.BAW;
                    break;
                case 1:
                    Method = OptionCalcMethod.BINOMIAL;
                    break;
                case 2:
                    Method = OptionCalcMethod.FUTUREBINOMIAL;
                    break;
                case 3:
                    Method = OptionCalcMethod.FINITEDIFF;
                    break;
                case 4:
                    Method = OptionCalcMethod.BLACKSCHOLES;
                    break;
                case 5:
                    Method = OptionCalcMethod.FUTUREBLACKSCHOLES;
                    break;
                default:
                    Method = OptionCalcMethod.BLACKSCHOLES;
                    break;
            }
        }

    
        /// <summary>
        /// Runs before serialized field values are applied, so the defaults set here apply only to
        /// fields missing from the data.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext sc)
        {
            ProtoBeforeDeserialization();
        }

        /// <summary>
        /// Runs once all fields are populated.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext sc)
        {
            ProtoAfterDeserialization();
        }

        private void ProtoBeforeDeserialization()
        {
            // T3_Underlying gets an empty list here, while MarketIDs is nulled and is only
            // replaced if ProtoAfterDeserialization finds it still null.
            T3_Underlying = new List<string>();
            Zenvirel_MarketCode = String.Empty;
            Zenvirel_UnderlyingMarketCode = String.Empty;
            Zenvirel_UnderlyingStockCode = String.Empty;
            Zenvirel_DontFilterUnderlyingMarket = false;
            IW_AdvSearchTypeFilter = 3;
            IW_AdvSearchNumMonths = -1;
            IW_OptChainStyles = 0;
            MarketIDs = null;
        }

        private void ProtoAfterDeserialization()
        {
            // Guarantees non-null lists after deserialization, which the copy constructor needs,
            // since it copies every list without a null check.
            if (T3_Search == null)
            {
                T3_Search = new List<string>();
            }
            if (T3_Exclude == null)
            {
                T3_Exclude = new List<string>();
            }
            if (T3_Underlying == null)
            {
                T3_Underlying = new List<string>();
            }
            if (MarketIDs == null)
            {
                MarketIDs = new List<int>();
            }
        }

        /// <summary>
        /// Written first and checked first on read; a mismatch makes ReadBinaryReader return null.
        /// </summary>
        private const int MAGIC_NUMBER = 92119318;
        /// <summary>
        /// Raise this when appending a field, write the field at the end of SaveBinaryWriter, and
        /// read it in ReadBinaryReader behind a matching version check, so older data still loads.
        /// </summary>
        private const int BINARYWRITER_VERSION = 6;

        /// <summary>
        /// Save to <see cref="BinaryWriter"/>
        /// </summary>
        /// <param name="bw"></param>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            // With a null writer nothing is written, not even the magic number.
            if (bw == null)
            {
                return;
            }
            // Fields go into a private buffer first, and the whole buffer is passed to
            // calneVo.LoadSave.Write together with the outer writer at the end.
            using (var stream = new MemoryStream())
            using (var bw2 = new BinaryWriter(stream))
            {
                bw2.Write(MAGIC_NUMBER);
                bw2.Write(BINARYWRITER_VERSION);

                // BinaryWriter.Write(string) throws on null, so null strings are normalized to
                // empty. This also changes the fields on this object.
                if (string.IsNullOrEmpty(IW_Symbol))
                {
                    IW_Symbol = String.Empty;
                }
                if (string.IsNullOrEmpty(IW_AdvSearchSymbol))
                {
                    IW_AdvSearchSymbol = String.Empty;
                }
                if (string.IsNullOrEmpty(IW_AdvSearchMarket))
                {
                    IW_AdvSearchMarket = String.Empty;
                }
                if (string.IsNullOrEmpty(Zenvirel_MarketCode))
                {
                    Zenvirel_MarketCode = String.Empty;
                }
                if (string.IsNullOrEmpty(Zenvirel_UnderlyingMarketCode))
                {
                    Zenvirel_UnderlyingMarketCode = String.Empty;
                }
                if (string.IsNullOrEmpty(Zenvirel_UnderlyingStockCode))
                {
                    Zenvirel_UnderlyingStockCode = String.Empty;
                }

                // The order from here on must match ReadBinaryReader field by field; any change
                // shifts every later read.
                bw2.Write(PointValue);
                bw2.Write(LotSize);
                bw2.Write(TickID);
                bw2.Write(BrokerCostsID);
                // Enums are stored as their integer values and cast back on read.
                bw2.Write((int)Style);
                bw2.Write((int)Method);

                bw2.Write(IW_Symbol??String.Empty);
                bw2.Write(IW_AdvSearchSymbol??String.Empty);
                bw2.Write(IW_AdvSearchMarket??String.Empty);               
                bw2.Write(IW_AdvSearchType);
                bw2.Write(IW_AdvSearchSubtype);

                // Read back with SerializationSupport.ReadSymbolSelection(br2, false).
                SerializationSupport.Write(bw2, IB_Symbol);

                calneVo.LoadSave.WriteObject<List<String>>(bw2, T3_Search);
                calneVo.LoadSave.WriteObject<List<String>>(bw2, T3_Exclude);
                // A zero placeholder that the reader reads and discards right after T3_Exclude;
                // removing it breaks the alignment of all existing data.
                bw2.Write(0);
                calneVo.LoadSave.WriteObject<List<String>>(bw2, T3_Underlying);
                calneVo.LoadSave.WriteObject<List<Int32>>(bw2, MarketIDs);

                bw2.Write(Zenvirel_MarketCode??String.Empty);
                bw2.Write(Zenvirel_UnderlyingMarketCode??String.Empty);
                bw2.Write(Zenvirel_UnderlyingStockCode??String.Empty);
                // From here each pair or field matches a version gate in the reader: type filter
                // and month count at version 2, chain styles at 3, download mode at 4, category at
                // 5, and the underlying-market flag at 6.
                bw2.Write(IW_AdvSearchTypeFilter);
                bw2.Write(IW_AdvSearchNumMonths);
                bw2.Write(IW_OptChainStyles);
                bw2.Write((Int32)ChainDownloadMode);
                bw2.Write(CategoryID);
                bw2.Write(Zenvirel_DontFilterUnderlyingMarket);

                // This stays inside the using blocks because the buffer is disposed when they end.
                calneVo.LoadSave.Write(bw, stream);
            }
        }

        /// <summary>
        /// Read from <see cref="BinaryReader"/>
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        internal static OptionsSymbol ReadBinaryReader(BinaryReader br)
        {
            // A null reader yields null, as does a magic-number mismatch, so callers must handle a
            // null result.
            if (br == null)
            {
                return null;
            }
            using(var stream = new MemoryStream())
            {
                // Filling the buffer leaves its position at the end, so it is rewound before
                // parsing.
                calneVo.LoadSave.Read(br, stream);
                stream.Seek(0, SeekOrigin.Begin);
                using (var br2 = new BinaryReader(stream))
                {
                    // The outer reader has already consumed the block by this point, so a mismatch
                    // skips the block rather than leaving the reader part-way through it.
                    if (br2.ReadInt32() != MAGIC_NUMBER)
                    {
                        return null;
                    }

                    int binarywriter_version = br2.ReadInt32();
                        
                    // Object initializer assignments run in textual order, so the reads follow the
                    // write order. The fields up to T3_Exclude are read with no version check
                    // because every version has them.
                    var score = new OptionsSymbol
                    {
                        PointValue = br2.ReadDouble(),
                        LotSize = br2.ReadDouble(),
                        TickID = br2.ReadInt32(),
                        BrokerCostsID = br2.ReadInt32(),
                        Style = (OptionClass)br2.ReadInt32(),
                        Method = (OptionCalcMethod)br2.ReadInt32(),
                        IW_Symbol = br2.ReadString()  ,
                        IW_AdvSearchSymbol = br2.ReadString()  ,
                        IW_AdvSearchMarket = br2.ReadString() ,
                        IW_AdvSearchType = br2.ReadInt32(),
                        IW_AdvSearchSubtype = br2.ReadInt32(),
                        IB_Symbol = SerializationSupport.ReadSymbolSelection(br2, false),
                        T3_Search = calneVo.LoadSave.ReadObject<List<String>>(br2),
                        T3_Exclude = calneVo.LoadSave.ReadObject<List<String>>(br2),
                    };
                    // Discards the zero placeholder written after T3_Exclude.
                    br2.ReadInt32();

                    score.T3_Underlying = calneVo.LoadSave.ReadObject<List<String>>(br2);
                    score.MarketIDs = calneVo.LoadSave.ReadObject<List<Int32>>(br2);
                    // The three market code strings are present in every version, so they are read
                    // unconditionally.
                    score.Zenvirel_MarketCode = br2.ReadString();
                    score.Zenvirel_UnderlyingMarketCode = br2.ReadString();
                    score.Zenvirel_UnderlyingStockCode = br2.ReadString();
                    // Fields newer than the stored version keep their constructor defaults. For
                    // example, version 3 data reads the type filter, month count and chain styles,
                    // while ChainDownloadMode stays at its zero value, CategoryID at 4 and the
                    // flag at false.
                    if (binarywriter_version > 1)
                    {
                        score.IW_AdvSearchTypeFilter = br2.ReadInt32();
                        score.IW_AdvSearchNumMonths = br2.ReadInt32();
                    }
                    if (binarywriter_version > 2)
                    {
                        score.IW_OptChainStyles = br2.ReadInt32();
                    }
                    if (binarywriter_version > 3)
                    {
                        score.ChainDownloadMode = (OptionsChainDownloadMode)br2.ReadInt32();
                    }
                    if (binarywriter_version > 4)
                    {
                        score.CategoryID = br2.ReadInt32();
                    }
                    if (binarywriter_version > 5)
                    {
                        score.Zenvirel_DontFilterUnderlyingMarket = br2.ReadBoolean();
                    }
                    return score;
                }
            }
        }
    }
}
