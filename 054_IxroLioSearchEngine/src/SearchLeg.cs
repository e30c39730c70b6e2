// Not in the source: one leg of a search strategy, from its callers (the engine's filters, the strategy's
// copy and stream code, the leg editors). A leg says what is searched (LegType, LegIndex 'A', 'B', ...) and which
// filters narrow its candidates; a null filter is not applied.
using System.IO;
using System.Text;
using calneVo;
using DataFeed;

namespace IxroLio.Search.Engine
{
    public partial class SearchLeg
    {
        /// <summary>Leading tag of a stored leg.</summary>
        const int SEARCH_LEG = 318270451;

        /// <summary>
        /// The default leg has index 'A', one Black-Scholes call bought (quantity 1) and FutureType
        /// SIZE, with every filter left null. The copy and stream constructors run this first, so
        /// any field they don't set keeps these values.
        /// </summary>
        public SearchLeg()
        {
            LegIndex = 'A';
            LegType = SecurityType.OPTION_BLACKSCHOLES_CALL;
            BaseQuantity = 1;
            FutureType = SearchFutureType.SIZE;
        }

        /// <summary>
        /// Copies rhs field by field. A null rhs returns right after this() and gives the default
        /// leg.
        /// </summary>
        public SearchLeg(SearchLeg rhs) : this()
        {
            if (rhs == null)
                return;
            LegIndex = rhs.LegIndex;
            LegType = rhs.LegType;
            BaseQuantity = rhs.BaseQuantity;
            FutureType = rhs.FutureType;
            // Each non-null filter is rebuilt through its own copy constructor rather than sharing
            // rhs's reference, so replacing a filter on one leg leaves the other leg's property
            // alone. A null filter stays null.
            ExpiryFilter1 = rhs.ExpiryFilter1 != null ? new SearchReferenceLegExpiries(rhs.ExpiryFilter1) : null;
            ExpiryFilter2 = rhs.ExpiryFilter2 != null ? new SearchReferenceLegExpiries(rhs.ExpiryFilter2) : null;
            StrikeFilter1 = rhs.StrikeFilter1 != null ? new SearchReferenceLegStrikes(rhs.StrikeFilter1) : null;
            StrikeFilter2 = rhs.StrikeFilter2 != null ? new SearchReferenceLegStrikes(rhs.StrikeFilter2) : null;
            OptionExpiryFilter = rhs.OptionExpiryFilter != null ? new SearchOptionDaysToExpiry(rhs.OptionExpiryFilter) : null;
            OptionDelta = rhs.OptionDelta != null ? new SearchOptionDelta(rhs.OptionDelta) : null;
            OptionMoneynessFilter = rhs.OptionMoneynessFilter != null ? new SearchOptionMoneynessCompare(rhs.OptionMoneynessFilter) : null;
            OptionMoneynessRangeFilter = rhs.OptionMoneynessRangeFilter != null ? new SearchOptionMoneynessRange(rhs.OptionMoneynessRangeFilter) : null;
        }

        public char LegIndex { get; set; }
        public SecurityType LegType { get; set; }
        /// <summary>Signed quantity: positive buys, negative sells.</summary>
        public double BaseQuantity { get; set; }
        public SearchFutureType FutureType { get; set; }
        public SearchReferenceLegExpiries ExpiryFilter1 { get; set; }
        public SearchReferenceLegExpiries ExpiryFilter2 { get; set; }
        public SearchReferenceLegStrikes StrikeFilter1 { get; set; }
        public SearchReferenceLegStrikes StrikeFilter2 { get; set; }
        public SearchOptionDaysToExpiry OptionExpiryFilter { get; set; }
        public SearchOptionDelta OptionDelta { get; set; }
        public SearchOptionMoneynessCompare OptionMoneynessFilter { get; set; }
        public SearchOptionMoneynessRange OptionMoneynessRangeFilter { get; set; }

        /// <summary>Short text of the leg, e.g. "A: +1 OPTION_BLACKSCHOLES_CALL Delta: 0.3".</summary>
        public string GetNamePreview()
        {
            StringBuilder bld = new StringBuilder();
            // The "+#;-#;0" format gives a sign to nonzero quantities and shows no decimals. For
            // example 2 gives "+2", -1 gives "-1" and 0 gives "0".
            bld.Append(LegIndex).Append(": ").Append(BaseQuantity.ToString("+#;-#;0")).Append(' ').Append(LegType);
            // The preview lists the filters in a different order from Write: days to expiry,
            // delta, moneyness, moneyness range, then the expiry and strike filters. A null
            // filter, or one whose ToString is empty, adds nothing.
            foreach (object filter in new object[] { OptionExpiryFilter, OptionDelta, OptionMoneynessFilter, OptionMoneynessRangeFilter, ExpiryFilter1, ExpiryFilter2, StrikeFilter1, StrikeFilter2 })
            {
                string text = filter?.ToString();
                if (!string.IsNullOrEmpty(text))
                    bld.Append(' ').Append(text);
            }
            return bld.ToString();
        }

        /// <summary>
        /// ToString returns the same text as GetNamePreview, so lists that display the leg show
        /// that preview.
        /// </summary>
        public override string ToString() => GetNamePreview();

        /// <summary>Tag, version, the leg's fields, then each filter behind a presence flag, in one LoadSave block.</summary>
        internal void Write(BinaryWriter writer)
        {
            // A null writer writes nothing at all.
            if (writer == null)
                return;
            // The whole leg is first written into this memory buffer. The buffer then goes to
            // LoadSave.Write as one block, which the stream constructor reads back with
            // LoadSave.Read.
            using (var mem = new MemoryStream())
            {
                using (var w = new BinaryWriter(mem))
                {
                    w.Write(SEARCH_LEG);
                    // Format version 1. The stream constructor reads this value and discards it.
                    w.Write(1);
                    w.Write(LegIndex);
                    w.Write((int)LegType);
                    w.Write(BaseQuantity);
                    w.Write((int)FutureType);
                    // Each filter is preceded by a presence flag and saved through its own method
                    // (Save, Write, Serialize or WriteData). The flags and filters must stay in
                    // the order the stream constructor reads them, and each save method pairs with
                    // its reader (Load, Read, Deserialize or ReadData). Reordering either side
                    // misreads every later field.
                    w.Write(ExpiryFilter1 != null); ExpiryFilter1?.Save(w);
                    w.Write(ExpiryFilter2 != null); ExpiryFilter2?.Save(w);
                    w.Write(StrikeFilter1 != null); StrikeFilter1?.Write(w);
                    w.Write(StrikeFilter2 != null); StrikeFilter2?.Write(w);
                    w.Write(OptionExpiryFilter != null); OptionExpiryFilter?.Serialize(w);
                    w.Write(OptionDelta != null); OptionDelta?.WriteData(w);
                    w.Write(OptionMoneynessFilter != null); OptionMoneynessFilter?.Serialize(w);
                    w.Write(OptionMoneynessRangeFilter != null); OptionMoneynessRangeFilter?.Save(w);
                    // The buffer is handed over while w is still open, inside its using block.
                    LoadSave.Write(writer, mem);
                }
            }
        }

        /// <summary>Reads what Write wrote; a block with another tag gives the default leg.</summary>
        public SearchLeg(BinaryReader reader) : this()
        {
            // A null reader leaves the default leg from this().
            if (reader == null)
                return;
            using (var mem = new MemoryStream())
            {
                // LoadSave.Read fills mem with one block. The seek moves back to its first byte so
                // the tag is read from the start.
                LoadSave.Read(reader, mem);
                mem.Seek(0, SeekOrigin.Begin);
                using (var r = new BinaryReader(mem))
                {
                    // On a tag mismatch the constructor returns, and every field keeps its default
                    // from this().
                    if (r.ReadInt32() != SEARCH_LEG)
                        return;
                    // The version number is read only to move past it; it does not change how the
                    // remaining fields are parsed.
                    r.ReadInt32();
                    // ReadChar pairs with Write(char). Both BinaryReader and BinaryWriter are
                    // built without an encoding argument, so they use the same default encoding.
                    LegIndex = r.ReadChar();
                    LegType = (SecurityType)r.ReadInt32();
                    BaseQuantity = r.ReadDouble();
                    FutureType = (SearchFutureType)r.ReadInt32();
                    // A false flag means no filter bytes follow, and the property stays null.
                    ExpiryFilter1 = r.ReadBoolean() ? SearchReferenceLegExpiries.Load(r) : null;
                    ExpiryFilter2 = r.ReadBoolean() ? SearchReferenceLegExpiries.Load(r) : null;
                    StrikeFilter1 = r.ReadBoolean() ? SearchReferenceLegStrikes.Read(r) : null;
                    StrikeFilter2 = r.ReadBoolean() ? SearchReferenceLegStrikes.Read(r) : null;
                    OptionExpiryFilter = r.ReadBoolean() ? SearchOptionDaysToExpiry.Deserialize(r) : null;
                    OptionDelta = r.ReadBoolean() ? SearchOptionDelta.ReadData(r) : null;
                    OptionMoneynessFilter = r.ReadBoolean() ? SearchOptionMoneynessCompare.Deserialize(r) : null;
                    OptionMoneynessRangeFilter = r.ReadBoolean() ? SearchOptionMoneynessRange.Load(r) : null;
                }
            }
        }
    }
}
