/*
 * Holds the trading-action settings and state for one CointegrationPair: buy, sell and flat
 * levels, the current position, a list of internal positions, rebalance percent, flags, a
 * real-market total, a stop loss, and one PairSpread trade record for each of sides A and B. Two
 * persistence routes exist. One is .NET serialization, with OptionalField version tags and
 * OnDeserializing/OnDeserialized hooks. The other is a custom binary block written by
 * SaveBinaryWriter and parsed by ReadBinaryReader, which starts with a magic number and a version
 * and then lists the fields in a fixed order. CopyFrom pulls another instance's state into this
 * one but keeps this instance's own owner.
 */
using App.Charting;
using calneVo;
using DataFeed;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace lorriTix
{
    public class AssetsActionsData
    {

        /// <summary>
        /// The reader checks this value first and returns null when it does not match, so a stream
        /// holding other data is rejected before any field is parsed.
        /// </summary>
        private const int MAGIC_NUMBER = 664517293;
        /// <summary>
        /// Any new field must be appended at the end of the writer and read under a matching
        /// "bwVersion &gt;= 7" style gate, or blocks saved under older versions stop loading.
        /// </summary>
        private const int BINARYWRITER_VERSION = 6;
        /// <summary>
        /// These initial values are what a fresh instance has, and ReadBinaryReader keeps them for
        /// any field that an older stream version does not carry.
        /// </summary>
        private bool _actionsEnabled = false;
        private AssetActionPosition _currentPosition = AssetActionPosition.Flat;
        private double _buyLevel = -2.0;
        private double _sellLevel = 2.0;
        private double _flatLevel = 0.0;
        private double _rebalancePercent = 20;
        /// <summary>
        /// The VersionAdded tags let the serializer accept older streams that lack these fields,
        /// leaving them at their type default.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public bool RealMarketEnabled = false;
        /// <summary>
        /// The two next-trade quantities are never persisted by either route, and both
        /// deserialization paths reset them to zero.
        /// </summary>
        [NonSerialized]
        public double RealMarketNextTradeAssetAQty = 0;
        [NonSerialized]
        public double RealMarketNextTradeAssetBQty = 0;
        [OptionalField(VersionAdded = 3)]
        public double RealMarketTotalAmount = 0;
        private List<AssetInternalPosition> _newPositions = new List<AssetInternalPosition>();
        [OptionalField(VersionAdded = 2)]
        private bool _sendMail;
        /// <summary>
        /// The owner is set only in the constructor and is neither serialized nor copied by
        /// CopyFrom, so an instance stays bound to the pair it was built for.
        /// </summary>
        [NonSerialized]
        readonly CointegrationPair _owner;
        [OptionalField(VersionAdded = 5)]
        private PairSpread _aTrades;
        [OptionalField(VersionAdded = 5)]
        private PairSpread _bTrades;
        /// <summary>
        /// NaN is the value a new instance starts with and is what ReadBinaryReader leaves in place
        /// for streams older than version 6.
        /// </summary>
        [OptionalField(VersionAdded = 6)]
        private double _stopLoss = double.NaN;
        /// <summary>
        /// Both trade records are built here against the same owner, which is why CopyFrom can call
        /// CopyFrom on them without a null check.
        /// </summary>
        public AssetsActionsData(CointegrationPair owner)
        {
            _owner = owner;
            TradesA = new PairSpread(owner, AssetSide.A);
            TradesB = new PairSpread(owner, AssetSide.B);
        }
        public bool Active { get { return _actionsEnabled; } set { _actionsEnabled = value; } }
        public AssetActionPosition CurrentPosition { get { return _currentPosition; } set { _currentPosition = value; } }
        public double BuyLevel { get { return _buyLevel; } set { _buyLevel = value; } }
        public double SellLevel { get { return _sellLevel; } set { _sellLevel = value; } }
        public double FlatLevel { get { return _flatLevel; } set { _flatLevel = value; } }
        public double RebalancePercent { get { return _rebalancePercent; } set { _rebalancePercent = value; } }
        public List<AssetInternalPosition> Positions { get { return _newPositions; } private set { _newPositions = value; } }
        public bool EMail { get { return _sendMail; } set { _sendMail = value; } }
        public CointegrationPair Owner
        {
            get
            {
                return _owner;
            }
        }

        private SymbolSelection AssetASymbol
        {
            get
            {
                if (Owner == null)
                    return null;
                return Owner.AssetASymbol;
            }
        }

        private SymbolSelection AssetBSymbol
        {
            get
            {
                if (Owner == null)
                    return null;
                return Owner.AssetBSymbol;
            }
        }

        private SymbolSelection AssetAOrdersSymbol
        {
            get
            {
                if (Owner == null)
                    return null;
                return Owner.AssetAOrdersSymbol;
            }
        }

        private SymbolSelection AssetBOrdersSymbol
        {
            get
            {
                if (Owner == null)
                    return null;
                return Owner.AssetBOrdersSymbol;
            }
        }

        internal PairSpread TradesA { get { return _aTrades; } private set { _aTrades = value; } }
        internal PairSpread TradesB { get { return _bTrades; } private set { _bTrades = value; } }

        internal double StopLoss { get => _stopLoss; set => _stopLoss = value; }

        /// <summary>
        /// This runs after both kinds of loading. It guarantees a non-null Positions list and
        /// zeroes the transient quantities.
        /// </summary>
        private void ProtoAfterDeserialization()
        {
            if (Positions == null)
                Positions = new List<AssetInternalPosition>();
            RealMarketNextTradeAssetAQty = 0;
            RealMarketNextTradeAssetBQty = 0;
        }

        /// <summary>
        /// E-mail is forced off before fields are filled, so a stream saved before the field
        /// existed (version 2) loads with it false.
        /// </summary>
        private void ProtoBeforeDeserialization()
        {
            EMail = false;
        }

        [OnDeserialized()]
        private void OnDeserialized(StreamingContext sc)
        {
            ProtoAfterDeserialization();
        }

        [OnDeserializing()]
        private void OnDeserializing(StreamingContext sc)
        {
            ProtoBeforeDeserialization();
        }

        public void Clear()
        {
            Positions.Clear();
            CurrentPosition = AssetActionPosition.Flat;
        }

        /// <summary>
        /// The levels, positions, flags, amounts, trade records and stop loss are copied, while
        /// Owner is not. A null rhs leaves this object untouched.
        /// </summary>
        public void CopyFrom(AssetsActionsData rhs)
        {
            try
            {
                if (rhs != null)
                {
                    // Clear empties the positions and resets the position to Flat, so when
                    // rhs.Positions is null the list ends up empty.
                    Clear();
                    CurrentPosition = rhs.CurrentPosition;
                    BuyLevel = rhs.BuyLevel;
                    SellLevel = rhs.SellLevel;
                    FlatLevel = rhs.FlatLevel;
                    RebalancePercent = rhs.RebalancePercent;
                    if (rhs.Positions != null)
                    {
                        Positions.Clear();
                        foreach (var l in rhs.Positions)
                        {
                            // Each position goes through the copy constructor, so the two
                            // instances do not share entries in their lists.
                            Positions.Add(new AssetInternalPosition(l));
                        }
                    }
                    EMail = rhs.EMail;
                    RealMarketTotalAmount = rhs.RealMarketTotalAmount;
                    Active = rhs.Active;
                    RealMarketEnabled = rhs.RealMarketEnabled;
                    TradesA.CopyFrom(rhs.TradesA);
                    TradesB.CopyFrom(rhs.TradesB);
                    StopLoss = rhs.StopLoss;
                }
            }
            catch (Exception e)
            {
                // A failure part way through is only logged, which can leave this object partially
                // copied.
                // The spread log: zalneBex's Logger has no Utils.FileLogger; its spread module's file log is Overspread.
                zalneBex.Logger.Overspread.Error(e);
            }
        }

        /// <summary>
        /// The whole record is first built in a MemoryStream and then handed to LoadSave.Write on
        /// the outer writer. ReadBinaryReader reverses this with LoadSave.Read, so the field order
        /// below must mirror the reader exactly.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter w = new BinaryWriter(ms))
                {
                    int n;
                    //magic number\version
                    w.Write(MAGIC_NUMBER);
                    w.Write(BINARYWRITER_VERSION);
                    //nuove posizioni
                    if (Positions == null)
                        n = 0;
                    else
                        n = Positions.Count;
                    // The count always precedes the entries, and a null list is written as zero so
                    // the reader's loop runs no times.
                    w.Write(n);
                    if (n > 0)
                        foreach (AssetInternalPosition p in Positions)
                            SerializationSupport.WriteAssetInternalPosition(w, p);
                    w.Write((int)CurrentPosition);
                    w.Write(BuyLevel);
                    w.Write(SellLevel);
                    w.Write(FlatLevel);
                    w.Write(RebalancePercent);
                    w.Write(Active);
                    w.Write(EMail);
                    w.Write(RealMarketTotalAmount);
                    w.Write(RealMarketEnabled);
                    // These two integers fill the version 4 slot, which the reader reads and
                    // discards.
                    w.Write(0);
                    w.Write(0);
                    // Each side is written as its own byte object, and version 5 readers decode
                    // them with PairSpread.FromBytes.
                    calneVo.LoadSave.WriteObject(w, TradesA.ToBytes());
                    calneVo.LoadSave.WriteObject(w, TradesB.ToBytes());
                    w.Write(StopLoss);
                    calneVo.LoadSave.Write(bw, ms);
                }
            }
        }

        /// <summary>
        /// riempie i dati statici da stream
        /// </summary>
        internal static AssetsActionsData ReadBinaryReader(BinaryReader br,CointegrationPair owner)
        {
            // A null reader gives null, as does a bad magic number, so callers must handle a null
            // result.
            if (br == null)
                return null;
            using (MemoryStream ms = new MemoryStream())
            {
                LoadSave.Read(br, ms);
                // The block was copied into memory by LoadSave.Read, and the position must go back
                // to the start before parsing.
                ms.Seek(0, SeekOrigin.Begin);
                using (BinaryReader r = new BinaryReader(ms))
                {
                    if (r.ReadInt32() != MAGIC_NUMBER)
                        return null;
                    int bwVersion = r.ReadInt32();
                    // The instance is built with the owner that was passed in. The trade records
                    // are also rebuilt further down with that same owner.
                    AssetsActionsData rtn = new AssetsActionsData(owner);
                    int n = r.ReadInt32();
                    for (int i = 0; i < n; i++)
                    {
                        AssetInternalPosition ainp = SerializationSupport.ReadAssetInternalPosition(r);
                        // Entries that decode to null are skipped, so the list can hold fewer than
                        // n items.
                        if (ainp == null)
                            continue;
                        rtn.Positions.Add(ainp);
                    }
                    rtn.CurrentPosition = (AssetActionPosition)r.ReadInt32();
                    rtn.BuyLevel = r.ReadDouble();
                    rtn.SellLevel = r.ReadDouble();
                    rtn.FlatLevel = r.ReadDouble();
                    rtn.RebalancePercent = r.ReadDouble();
                    rtn.Active = r.ReadBoolean();
                    // For example, a version 3 block reads EMail, RealMarketTotalAmount and
                    // RealMarketEnabled, then stops, which keeps the fresh trade records and
                    // leaves StopLoss as NaN.
                    if (bwVersion >= 2)
                        rtn.EMail = r.ReadBoolean();
                    if (bwVersion >= 3)
                    {
                        rtn.RealMarketTotalAmount = r.ReadDouble();
                        rtn.RealMarketEnabled = r.ReadBoolean();
                    }
                    if (bwVersion >= 4)
                    {
                        r.ReadInt32();
                        r.ReadInt32();
                    }
                    if (bwVersion >= 5)
                    {
                        // Each side is rebuilt with the passed-in owner and its side. When a
                        // decode returns null, the record made by the constructor stays in place.
                        PairSpread aTrades = PairSpread.FromBytes(LoadSave.ReadObject<List<byte>>(r), owner, AssetSide.A);
                        PairSpread bTrades = PairSpread.FromBytes(LoadSave.ReadObject<List<byte>>(r), owner, AssetSide.B);
                        if (aTrades != null)
                            rtn.TradesA = aTrades;
                        if (bTrades != null)
                            rtn.TradesB = bTrades;
                    }
                    if (bwVersion >= 6)
                        rtn.StopLoss = r.ReadDouble();
                    // Calling this by hand gives binary loads the same post-load guarantees as the
                    // OnDeserialized hook.
                    rtn.ProtoAfterDeserialization();
                    return rtn;
                }
            }
        }
    }
}
