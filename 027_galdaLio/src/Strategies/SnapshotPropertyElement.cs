/*
 * Converts one property element (an int key, a string and a value of one of a fixed set of types)
 * to and from a binary record. Serialize builds the record in a memory buffer: a marker int, a
 * format int of 1, Property, ElementString, and then the value from StoreValue, which writes a
 * type index from StoreType followed by that type's payload. The buffer is then handed, with the
 * outer writer, to calneVo.LoadSave.Write. Deserialize fills a buffer through
 * Options.ChainSelection.ReadInto, checks the marker and rebuilds the element, with Load reading
 * the index and payload back. Both directions depend on the order of the _transports list built in
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;

namespace galdaLio.Strategies
{
    public partial class SnapshotPropertyElement
    {
        /// <summary>
        /// Maps wire index to type. The position of a type in this list is the number written
        /// before each value, so StoreValue and Load must keep the same case numbers, and
        /// reordering or inserting entries changes how earlier records are read.
        /// </summary>
        private readonly List<Type> _transports;

        /// <summary>
        /// Written as the first int after the two header ints, and restored first on read.
        /// </summary>
        public int Property { get; set; }

        /// <summary>
        /// Not written by Serialize. On read it is set to the _transports entry chosen by the
        /// stored index, and stays null when that index is out of range.
        /// </summary>
        public Type ElementType { get; set; }

        /// <summary>
        /// Stored through StoreType and StoreValue. A null or unmatched value is stored as index -1
        /// with no payload and reads back as null.
        /// </summary>
        public object ElementValue { get; set; }

        public string ElementString { get; set; }

        #region Retain Properties of WhatIfPlanItem

        /// <summary>
        /// Does nothing when writer is null. A null ElementString is replaced by an empty string on
        /// the instance itself, because BinaryWriter.Write(string) throws on null.
        /// </summary>
        internal void Serialize(System.IO.BinaryWriter writer)
        {
            if (writer != null)
            {
                // The fields are built in a separate buffer so the whole record exists before
                // calneVo.LoadSave.Write receives it together with writer.
                using (var stream = new System.IO.MemoryStream())
                {
                    using (var socket = new System.IO.BinaryWriter(stream))
                    {
                        // general
                        socket.Write(298020225);
                        // Format number, which Deserialize reads and discards.
                        socket.Write(1);
                        if (null == this.ElementString)
                        {
                            this.ElementString = string.Empty;
                        }
                        socket.Write(this.Property);
                        socket.Write(this.ElementString);
                        // Writes the type index and then the payload for that type.
                        this.StoreValue(this.ElementValue, socket);
                        calneVo.LoadSave.Write(writer, stream);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when reader is null or when the first int in the buffered record is not the
        /// marker Serialize writes. Otherwise it returns a new element whose ElementType and
        /// ElementValue come from Load.
        /// </summary>
        internal static SnapshotPropertyElement Deserialize(System.IO.BinaryReader reader)
        {
            SnapshotPropertyElement result = null;
            if (null != reader)
            {
                using (var stream = new System.IO.MemoryStream())
                {
                    Options.ChainSelection.ReadInto(reader, stream, 'ǌ', 486);
                    // Rewinds so the reader starts at the first buffered byte, whatever position
                    // the fill left behind; otherwise reading could begin at the end of the data.
                    stream.Seek(0, System.IO.SeekOrigin.Begin);
                    using (var socket = new System.IO.BinaryReader(stream))
                    {
                        if (298020225 == socket.ReadInt32())
                        {
                            // Skips the format number without checking it.
                            socket.ReadInt32();
                            // Fields are read in the order Serialize wrote them: Property, then
                            // ElementString.
                            result = new SnapshotPropertyElement() { Property = socket.ReadInt32(), ElementString = socket.ReadString() };
                            Type type;
                            object value;
                            // Load uses the new instance's _transports list, which its constructor
                            // has already filled.
                            result.Load(socket, out type, out value);
                            result.ElementType = type;
                            result.ElementValue = value;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Writes and returns the index of the value's type. An exact match in _transports wins;
        /// otherwise entries are tried in list order and the first one the type derives from or
        /// implements is taken. For example, an unlisted class implementing IDataFeed matches no
        /// earlier entry and gets index 18. A null value or an unmatched type gives -1, which is
        /// still written so the reader always consumes one int here.
        /// </summary>
        private int StoreType(object loElementValue, System.IO.BinaryWriter socket)
        {
            int loIndex = -1;
            if (null != loElementValue)
            {
                Type loType = loElementValue.GetType();
                loIndex = _transports.IndexOf(loType);
                if (-1 == loIndex)
                {
                    // Interfaces are checked separately because IsSubclassOf returns false for an
                    // implemented interface.
                    Type[] objectTypes = loType.GetInterfaces();
                    for (int i = 0; i < _transports.Count; i++)
                    {
                        if (loType.IsSubclassOf(_transports[i]))
                        {
                            loIndex = i;
                            break;
                        }
                        if (null != objectTypes && objectTypes.Contains(_transports[i]))
                        {
                            loIndex = i;
                            break;
                        }
                    }
                }
            }
            socket.Write(loIndex);
            return loIndex;
        }

        /// <summary>
        /// Switches on the index StoreType has just written, so the payload always follows its
        /// index. Index -1 falls to default and writes nothing, which Load mirrors by rejecting
        /// out-of-range indexes.
        /// </summary>
        private void StoreValue(object loElementValue, System.IO.BinaryWriter socket)
        {
            switch (this.StoreType(loElementValue, socket))
            {
                case 0: // string
                    {
                        socket.Write((string)loElementValue);
                        break;
                    }
                case 1: // boolean
                    {
                        socket.Write((bool)loElementValue);
                        break;
                    }
                case 2: // integer
                    {
                        socket.Write((int)loElementValue);
                        break;
                    }
                case 3: // double
                    {
                        socket.Write((double)loElementValue);
                        break;
                    }
                case 4: // date-time
                    {
                        DateTime ldValue = (DateTime)loElementValue;
                        // Only Ticks are stored, so DateTimeKind is lost and Load rebuilds an
                        // Unspecified value.
                        socket.Write(ldValue.Ticks);
                        break;
                    }
                case 5: // List<DateTime>
                    {
                        var item = loElementValue as List<DateTime>;
                        if (null == item)
                        {
                            socket.Write(0);
                            break;
                        }
                        // The count comes first so Load knows how many Int64 tick values follow; a
                        // list of 3 dates takes 4 + 3 × 8 = 28 bytes.
                        socket.Write(item.Count);
                        foreach (var d in item)
                        {
                            socket.Write(d.Ticks);
                        }
                        break;
                    }
                case 6: // List<int>
                    {
                        var list = loElementValue as IList<int>;
                        if (null == list)
                        {
                            socket.Write(0);
                            break;
                        }
                        // Layout is an int count, then each 4-byte int, so a list holding 7 and 9
                        // takes 12 bytes.
                        socket.Write(list.Count);
                        foreach (var item in list)
                        {
                            socket.Write(item);
                        }
                        break;
                    }
                case 7: // color
                    {
                        // Stores the packed 32-bit ARGB value. FromArgb in Load gives back the
                        // same channels, but not a named color.
                        socket.Write(((System.Drawing.Color)loElementValue).ToArgb());
                        break;
                    }
                case 8: // option series
                case 9: // profit loss price
                case 10: // trade limit price
                case 11: // fx premium convention
                case 12: // fx delta convention
                case 13: // barrier knockinout enum
                case 14: // option moneyness
                case 15: // hedge priority
                case 16: // hedge order direction
                case 17: // option kiko status
                    {
                        // Each of these enum values is unboxed to int. Load casts the int back to
                        // the enum type at the same index.
                        socket.Write((int)loElementValue);
                        break;
                    }
                case 18: // data feed
                    {
                        IDataFeed item = loElementValue as IDataFeed;
                        // Only the feed name is stored; Load resolves it again through
                        // AvailableDataFeeds.GetByName.
                        socket.Write(item.DataFeedName);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Reverses StoreValue. It reads one index, and only when that index lies inside
        /// _transports does it set type and read the payload for that case. Otherwise both out
        /// values stay null and no more bytes are read.
        /// </summary>
        private void Load(System.IO.BinaryReader socket, out Type type, out object value)
        {
            type = null;
            value = null;
            int index = socket.ReadInt32();
            if (0 <= index && index < _transports.Count)
            {
                type = _transports[index];
                switch (index)
                {
                    case 0: // string
                        {
                            string item = socket.ReadString();
                            value = item;
                            break;
                        }
                    case 1: // boolean
                        {
                            bool item = socket.ReadBoolean();
                            value = item;
                            break;
                        }
                    case 2: // integer
                        {
                            int item = socket.ReadInt32();
                            value = item;
                            break;
                        }
                    case 3: // double
                        {
                            double item = socket.ReadDouble();
                            value = item;
                            break;
                        }
                    case 4: // date-time
                        {
                            DateTime item = new DateTime(socket.ReadInt64());
                            value = item;
                            break;
                        }
                    case 5: // List<DateTime>
                        {
                            // This count must match the one StoreValue wrote, since each entry
                            // that follows is one Int64 tick value.
                            int count = socket.ReadInt32();
                            List<DateTime> item = new List<DateTime>();
                            for (int i = 0; i < count; i++)
                            {
                                item.Add(new DateTime(socket.ReadInt64()));
                            }
                            value = item;
                            break;
                        }
                    case 6: // List<int>
                        {
                            int count = socket.ReadInt32();
                            List<int> item = new List<int>();
                            for (int i = 0; i < count; i++)
                            {
                                item.Add(socket.ReadInt32());
                            }
                            value = item;
                            break;
                        }
                    case 7: // color
                        {
                            var item = System.Drawing.Color.FromArgb(socket.ReadInt32());
                            value = item;
                            break;
                        }
                    case 8: // option series
                        {
                            // Enum cases read one int and cast it, with no check that the number
                            // is a defined member.
                            var item = (OptionSeries)socket.ReadInt32();
                            value = item;
                            break;
                        }
                    case 9: // profit loss price
                        {
                            var item = (ProfitLossPrice)socket.ReadInt32();
                            value = item;
                            break;
                        }
                    case 10: // trade limit price
                        {
                            var item = (TradeLimitPrice)socket.ReadInt32();
                            value = item;
                            break;
                        }
                    case 11: // fx premium convention
                        {
                            var item = (FXPremiumConvention)socket.ReadInt32();
                            value = item;
                            break;
                        }
                    case 12: // fx delta convention
                        {
                            var item = (FXDeltaConvention)socket.ReadInt32();
                            value = item;
                            break;
                        }
                    case 13: // barrier knockinout enum
                        {
                            var item = (elbeRen.BarrierKnockInOutEnum)socket.ReadInt32();
                            value = item;
                            break;
                        }
                    case 14: // option moneyness
                        {
                            var item = (Options.OptionMoneyness)socket.ReadInt32();
                            value = item;
                            break;
                        }
                    case 15: // hedge priority
                        {
                            var item = (HedgePriority)socket.ReadInt32();
                            value = item;
                            break;
                        }
                    case 16: // hedge order direction
                        {
                            var item = (HedgeOrderDirection)socket.ReadInt32();
                            value = item;
                            break;
                        }
                    case 17: // option kiko status
                        {
                            var item = (Options.KIKOStatus)socket.ReadInt32();
                            value = item;
                            break;
                        }
                    case 18: // data feed
                        {
                            // Rebuilds the feed from its stored name; the value is whatever
                            // GetByName returns for that name.
                            var item = AvailableDataFeeds.GetByName(socket.ReadString());
                            value = item;
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
        }

        #endregion Retain Properties of WhatIfPlanItem

        /// <summary>
        /// Each instance builds its own type list and starts with an empty ElementString.
        /// </summary>
        public SnapshotPropertyElement()
        {
            // This order fixes the wire indexes 0 to 18 that StoreValue and Load switch on.
            _transports = new System.Collections.Generic.List<Type> {typeof(string), typeof(bool), typeof(int), typeof(double), typeof(DateTime), typeof(System.Collections.Generic.List<DateTime>), typeof(System.Collections.Generic.List<int>), typeof(System.Drawing.Color) 
			, typeof(OptionSeries), typeof(ProfitLossPrice), typeof(TradeLimitPrice), typeof(FXPremiumConvention), typeof(FXDeltaConvention), typeof(elbeRen.BarrierKnockInOutEnum), typeof(Options.OptionMoneyness), typeof(HedgePriority), typeof(HedgeOrderDirection), typeof(Options.KIKOStatus), typeof(IDataFeed) };
            this.ElementString = string.Empty;
        }
    }
}
