using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

using calneVo;

using DataFeed;

using galdaLio.Underlyings;
using galdaLio.Portfolio;
using galdaLio.WhatIf;

namespace galdaLio
{
    /// <summary>
    /// Holds one property entry of a snapshot (a numeric property id, a free text string and a
    /// typed value) and turns it into bytes and back. The value is tagged by its position in a
    /// fixed list of supported types.
    /// </summary>
    public class SnapshotPropertyElement
    {
        /// <summary>
        /// Written first in every element's payload and checked on read; a payload whose first int
        /// differs yields null instead of an element.
        /// </summary>
        private const int Signature = 298020225;
        private const int Version = 1;

        /// <summary>
        /// The position of each type in this list is the tag stored in the data, so reordering or
        /// inserting entries changes the meaning of saved payloads. WriteValue and ReadValue switch
        /// on these same positions and must stay in step with the list.
        /// </summary>
        private readonly List<Type> _types;

        public SnapshotPropertyElement()
        {
            _types = new List<Type>()
            {
                typeof(string),
                typeof(bool),
                typeof(int),
                typeof(double),
                typeof(DateTime),
                typeof(List<DateTime>),
                typeof(List<int>),
                typeof(Color),
                typeof(OptionSeries),
                typeof(ProfitLossPrice),
                typeof(TradeLimitPrice),
                typeof(FXPremiumConvention),
                typeof(FXDeltaConvention),
                typeof(elbeRen.BarrierKnockInOutEnum),
                typeof(OptionMoneyness),
                typeof(HedgePriority),
                typeof(HedgeOrderDirection),
                typeof(KIKOStatus),
                typeof(IDataFeed)
            };

            // Starts empty rather than null because BinaryWriter.Write(string) throws on a null
            // string.
            ElementString = string.Empty;
        }

        public int Property { get; set; }
        /// <summary>
        /// Not written by WriteTo; ReadFrom sets it from the stored type tag, so it is null after
        /// reading a null or unsupported value.
        /// </summary>
        public Type ElementType { get; set; }
        public object ElementValue { get; set; }
        public string ElementString { get; set; }

        /// <summary>
        /// Builds the whole element in a private memory buffer first and only then passes the
        /// finished bytes to LoadSave.Write. A null writer makes the call do nothing.
        /// </summary>
        internal void WriteTo(BinaryWriter writer)
        {
            if (writer == null)
                return;

            using (var stream = new MemoryStream())
            {
                using (var writer2 = new BinaryWriter(stream))
                {
                    writer2.Write(Signature);
                    writer2.Write(Version);

                    // Replaces a null string before it is written, since the writer rejects null.
                    if (string.IsNullOrEmpty(ElementString))
                        ElementString = string.Empty;

                    writer2.Write(Property);
                    writer2.Write(ElementString);

                    // Writes the type tag followed by the value's bytes. For example, an int 42
                    // becomes tag 2 then 42, and a List<int> holding 3 and 5 becomes tag 6, count
                    // 2, then 3 and 5.
                    WriteValue(ElementValue, writer2);

                    LoadSave.Write(writer, stream);
                }
            }

        }

        /// <summary>
        /// Mirrors WriteTo. LoadSave.Read fills a memory buffer, and the fields are then read from
        /// it in the order they were written. Returns null for a null reader or a wrong signature.
        /// </summary>
        internal static SnapshotPropertyElement ReadFrom(BinaryReader reader)
        {
            if (reader == null)
                return null;

            using (var stream = new MemoryStream())
            {
                LoadSave.Read(reader, stream);
                // The buffer's position is at its end after being filled, so it is rewound before
                // reading.
                stream.Seek(0, SeekOrigin.Begin);

                using (var reader2 = new BinaryReader(stream))
                {
                    if (reader2.ReadInt32() != Signature)
                        return null;

                    int version = reader2.ReadInt32();

                    var element = new SnapshotPropertyElement()
                    {
                        Property = reader2.ReadInt32(),
                        ElementString = reader2.ReadString()
                    };

                    // The type comes only from the stored tag; an out-of-range tag leaves both
                    // type and value null.
                    element.ReadValue(reader2, out var valueType, out var valueObj);
                    element.ElementType = valueType;
                    element.ElementValue = valueObj;
                    return element;
                }

            }
        }


        /// <summary>
        /// Writes the tag for the value and returns it. An exact type match is tried first.
        /// Otherwise it takes the first list entry, in list order, that the type implements as an
        /// interface or derives from. That is how any IDataFeed implementation maps to tag 18. Null
        /// and unmatched values both get -1.
        /// </summary>
        private int TypeIndex(object value, BinaryWriter writer)
        {
            int index = -1;
            if (value == null)
            {
                writer.Write(index);
                return index;
            }

            var type = value.GetType();

            index = _types.IndexOf(type);
            if (index != -1)
            {
                writer.Write(index);
                return index;
            }

            var interfaces = type.GetInterfaces();

            // On each entry, the interface test runs before the subclass test. The loop stops at
            // the first hit, so earlier list entries win.
            for (int i = 0; i < _types.Count; i++)
            {
                if (interfaces != null && interfaces.Contains(_types[i]))
                {
                    index = i;
                    break;
                }

                if (type.IsSubclassOf(_types[i]))
                {
                    index = i;
                    break;
                }
            }

            // When nothing matched, -1 is written with no payload after it, and ReadValue later
            // returns null for it.
            writer.Write(index);
            return index;
        }

        /// <summary>
        /// The switch cases must match the _types order. For tag -1 no case applies and only the
        /// tag is written.
        /// </summary>
        private void WriteValue(object val, BinaryWriter writer)
        {
            var index = TypeIndex(val, writer);
            switch (index)
            {
                case 0:
                    writer.Write((string)val);
                    break;
                case 1:
                    writer.Write((bool)val);
                    break;
                case 2:
                    writer.Write((int)val);
                    break;
                case 3:
                    writer.Write((double)val);
                    break;
                case 4:
                    // Only the tick count is stored, so on reading the DateTime is rebuilt from
                    // ticks alone and its Kind is not kept.
                    var date = (DateTime)val;
                    writer.Write(date.Ticks);
                    break;
                case 5:
                    // A null list writes count 0, which reads back as an empty list rather than
                    // null.
                    var dates = val as List<DateTime>;
                    if (dates is List<DateTime>)
                    {
                        writer.Write(dates.Count);
                        foreach (var item in dates)
                            writer.Write(item.Ticks);
                    }
                    else
                        writer.Write(0);
                    break;
                case 6:
                    var ints = val as IList<int>;
                    if (ints is IList<int>)
                    {
                        writer.Write(ints.Count);
                        foreach (var item in ints)
                            writer.Write(item);
                    }
                    else
                        writer.Write(0);
                    break;
                // Stored as a packed ARGB int. Reading uses Color.FromArgb, so the channels come
                // back but the color is no longer a named color.
                case 7:
                    var color = (Color)val;
                    writer.Write(color.ToArgb());
                    break;
                // Tags 8 through 17 are enums stored as their underlying int, so changing the
                // numeric values of these enums changes what saved data reads back as.
                case 8:
                    var option = (OptionSeries)val;
                    writer.Write((int)option);
                    break;
                case 9:
                    var profitLoss = (ProfitLossPrice)val;
                    writer.Write((int)profitLoss);
                    break;
                case 10:
                    var tradeLimit = (TradeLimitPrice)val;
                    writer.Write((int)tradeLimit);
                    break;
                case 11:
                    var premium = (FXPremiumConvention)val;
                    writer.Write((int)premium);
                    break;
                case 12:
                    var deltaConvention = (FXDeltaConvention)val;
                    writer.Write((int)deltaConvention);
                    break;
                case 13:
                    var barrier = (elbeRen.BarrierKnockInOutEnum)val;
                    writer.Write((int)barrier);
                    break;
                case 14:
                    var moneyness = (OptionMoneyness)val;
                    writer.Write((int)moneyness);
                    break;
                case 15:
                    var priority = (HedgePriority)val;
                    writer.Write((int)priority);
                    break;
                case 16:
                    var orderDirection = (HedgeOrderDirection)val;
                    writer.Write((int)orderDirection);
                    break;
                case 17:
                    var kikoStatus = (KIKOStatus)val;
                    writer.Write((int)kikoStatus);
                    break;
                // Only the feed's name is stored, not the feed object itself.
                case 18:
                    var datafeed = val as IDataFeed;
                    writer.Write(datafeed.DataFeedName);
                    break;
            }
        }

        /// <summary>
        /// Reads the tag written by TypeIndex and then the matching payload. It reports the list
        /// type for that tag, not the runtime type that was written. For example, a subclass saved
        /// under a base entry reads back as that base type.
        /// </summary>
        private void ReadValue(BinaryReader reader, out Type type, out object val)
        {
            type = null;
            val = null;

            var index = reader.ReadInt32();
            // Covers the -1 written for null or unsupported values, and any tag outside the list.
            if (index < 0 || index >= _types.Count)
                return;

            type = _types[index];
            switch (index)
            {
                case 0:
                    val = reader.ReadString() as object;
                    break;
                case 1:
                    val = reader.ReadBoolean() as object;
                    break;
                case 2:
                    val = reader.ReadInt32() as object;
                    break;
                case 3:
                    val = reader.ReadDouble() as object;
                    break;
                case 4:
                    // Rebuilds the date from the 64-bit tick count written in WriteValue case 4.
                    val = new DateTime(reader.ReadInt64()) as object;
                    break;
                case 5:
                    var count = reader.ReadInt32();
                    var dates = new List<DateTime>();
                    for (int i = 0; i < count; i++)
                        dates.Add(new DateTime(reader.ReadInt64()));
                    val = dates;
                    break;
                case 6:
                    var ints = new List<int>();
                    var count2 = reader.ReadInt32();
                    for (int i = 0; i < count2; i++)
                        ints.Add(reader.ReadInt32());
                    val = ints;
                    break;
                case 7:
                    val = Color.FromArgb(reader.ReadInt32());
                    break;
                case 8:
                    val = (OptionSeries)reader.ReadInt32();
                    break;
                case 9:
                    val = (ProfitLossPrice)reader.ReadInt32();
                    break;
                case 10:
                    val = (TradeLimitPrice)reader.ReadInt32();
                    break;
                case 11:
                    val = (FXPremiumConvention)reader.ReadInt32();
                    break;
                case 12:
                    val = (FXDeltaConvention)reader.ReadInt32();
                    break;
                case 13:
                    val = (elbeRen.BarrierKnockInOutEnum)reader.ReadInt32();
                    break;
                case 14:
                    val = (OptionMoneyness)reader.ReadInt32();
                    break;
                case 15:
                    val = (HedgePriority)reader.ReadInt32();
                    break;
                case 16:
                    val = (HedgeOrderDirection)reader.ReadInt32();
                    break;
                case 17:
                    val = (KIKOStatus)reader.ReadInt32();
                    break;
                // The value is whatever AvailableDataFeeds.GetByName returns for the stored name.
                case 18:
                    var dataFeedName = reader.ReadString();
                    var datafeed = AvailableDataFeeds.GetByName(dataFeedName);
                    val = datafeed as object;
                    break;
            }
        }
    }
}
