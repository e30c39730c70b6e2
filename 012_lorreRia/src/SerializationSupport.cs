/*
 * Extension methods that write and read possibly null objects with a `BinaryWriter` and
 * `BinaryReader`, using a one-byte null marker in front of each value. Each `Write` emits a
 * boolean that is true when the value is null, then calls the type's own save method only for a
 * non-null value. Each matching `Read` consumes that boolean and calls the type's static reader
 * only when it is false. Reads must follow the same order and types as the writes, because the
 * marker holds no type information.
 */
using System.IO;

namespace lorreRia
{
    public static class SerializationSupport
    {
        /// <summary>
        /// When `bw` is null the method returns before writing anything, not even the marker.
        /// </summary>
        public static void Write(this BinaryWriter bw, IndicatorCell ic)
        {
            if (bw == null) return;
            // The marker is true for null, so a null `ic` produces a single byte and no payload.
            bw.Write(ic == null);
            ic?.SaveBinaryWriter(bw);
        }
        public static void Write(this BinaryWriter bw, DataManagerScriptedIndicator si)
        {
            if (bw == null) return;
            bw.Write(si == null);
            si?.SaveBinaryWriter(bw);
        }
        public static void Write(this BinaryWriter bw, DataManagerAlert a)
        {
            if (bw == null) return;
            bw.Write(a == null);
            a?.SaveBinaryWriter(bw);
        }
        public static void Write(this BinaryWriter bw, RowTag r)
        {
            if (bw == null) return;
            bw.Write(r == null);
            r?.SaveBinaryWriter(bw);
        }
        public static void Write(this BinaryWriter bw, DataManagerUIColumn c)
        {
            if (bw == null) return;
            bw.Write(c == null);
            c?.SaveBinaryWriter(bw);
        }
        public static void Write(this BinaryWriter bw, DataManagerRowsGroup g)
        {
            if (bw == null) return;
            bw.Write(g == null);
            g?.SaveBinaryWriter(bw);
        }
        public static void Write(this BinaryWriter bw, DataManagerUIData d)
        {
            if (bw == null) return;
            bw.Write(d == null);
            d?.SaveBinaryWriter(bw);
        }
        /// <summary>
        /// `WatchlistMoneyManagement` and `WatchlistItem` are saved through their own instance
        /// `Write(BinaryWriter)` rather than a `SaveBinaryWriter` method.
        /// </summary>
        public static void Write(this BinaryWriter bw, WatchlistMoneyManagement d)
        {
            if (bw == null) return;
            bw.Write(d == null);
            d?.Write(bw);
        }
        public static void Write(this BinaryWriter bw, WatchlistItem d)
        {
            if (bw == null) return;
            bw.Write(d == null);
            d?.Write(bw);
        }
        /// <summary>
        /// `DataManagerVirtualData` saves through `SaveToStreamInternal`, which
        /// `ReadDataManagerVirtualData` pairs with `ReadFromStreamInternal`.
        /// </summary>
        public static void Write(this BinaryWriter bw, DataManagerVirtualData d)
        {
            if (bw == null) return;
            bw.Write(d == null);
            d?.SaveToStreamInternal(bw);
        }

        /// <summary>
        /// The `&amp;&amp;` short-circuits, so a null `br` returns null without reading. Otherwise
        /// a marker byte of 0 means the payload follows and is parsed. A marker of 1 returns null
        /// after consuming just that byte.
        /// </summary>
        public static IndicatorCell ReadIndicatorCell(this BinaryReader br)
        {
            return br != null && !br.ReadBoolean() ? IndicatorCell.ReadBinaryReader(br) : null;
        }
        public static DataManagerScriptedIndicator ReadDataManagerScriptedIndicator(this BinaryReader br)
        {
            return br != null && !br.ReadBoolean() ? DataManagerScriptedIndicator.ReadBinaryReader(br) : null;
        }
        public static DataManagerAlert ReadDataManagerAlert(this BinaryReader br)
        {
            return br != null && !br.ReadBoolean() ? DataManagerAlert.ReadBinaryReader(br) : null;
        }
        public static RowTag ReadRowTag(this BinaryReader br)
        {
            return br != null && !br.ReadBoolean() ? RowTag.ReadBinaryReader(br) : null;
        }
        public static DataManagerUIColumn ReadDataManagerUIColumn(this BinaryReader br)
        {
            return br != null && !br.ReadBoolean() ? DataManagerUIColumn.ReadBinaryReader(br) : null;
        }
        public static DataManagerRowsGroup ReadDataManagerRowsGroup(this BinaryReader br)
        {
            return br != null && !br.ReadBoolean() ? DataManagerRowsGroup.ReadBinaryReader(br) : null;
        }
        public static DataManagerUIData ReadDataManagerUIData(this BinaryReader br)
        {
            return br != null && !br.ReadBoolean() ? DataManagerUIData.ReadBinaryReader(br) : null;
        }
        /// <summary>
        /// This must be called where the writer used the `WatchlistMoneyManagement` overload, since
        /// the payload goes to the static `Read`.
        /// </summary>
        public static WatchlistMoneyManagement ReadWatchlistMoneyManagement(this BinaryReader br)
        {
            return br != null && !br.ReadBoolean() ? WatchlistMoneyManagement.Read(br) : null;
        }
        public static WatchlistItem ReadWatchlistItem(this BinaryReader br)
        {
            return br != null && !br.ReadBoolean() ? WatchlistItem.Read(br) : null;
        }
        public static DataManagerVirtualData ReadDataManagerVirtualData(this BinaryReader br)
        {
            // A false marker hands the reader to `ReadFromStreamInternal`, the counterpart of
            // `SaveToStreamInternal` above.
            return br != null && !br.ReadBoolean() ? DataManagerVirtualData.ReadFromStreamInternal(br) : null;
        }
    }
}
