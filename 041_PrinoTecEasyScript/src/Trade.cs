using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using calneVo;

namespace PrinoTec.EasyScript
{
    /// <summary>
    /// <para>Holds information of a Trade Item</para>
    /// </summary>
    public partial class Trade
    {
        /// <summary>This variable holds barnumber where this signal will take place.</summary>
        public int Record;
        /// <summary>
        /// This variable holds type of trade,
        /// could be either: SignalType.BUY or SignalType.SELL
        /// </summary>
        public SignalType Signal;
        /// <summary>This variable holds Date and Time of Trade becomes active.</summary>
        public DateTime Date;
        /// <summary>This variable holds price where trade is entered.</summary>
        public double Price;
        /// <summary>This variable holds quantity where trade is entered.</summary>
        public double Quantity;

        /// <summary>
        /// This variable holds the optional ID for the trade item.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public Guid ID;

        /// <summary>
        /// This variable holds the optional quantity for this trade.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public double? QuantityForPosition;

        /// <summary>
        /// Trade Quantity folding past-compatability
        /// </summary>
        public double TradeQuantity => QuantityForPosition.HasValue ? QuantityForPosition.Value : Quantity;

        #region private CONSTANTS
        /// <summary>
        /// Identifies a serialized trade in the binary format.
        /// </summary>
        private const int MAGIC_NUMBER = 46762426;
        /// <summary>
        /// Raise this when a field is added, and add a matching version branch in ReadBinaryReader
        /// so older data still loads.
        /// </summary>
        private const int BINARYWRITER_VERSION = 3;
        #endregion

        /// <summary>
        /// Constructs an empty object of this class
        /// </summary>
        public Trade()
        {
            // Each new trade gets a fresh ID; the copy constructor keeps the source ID instead.
            ID = Guid.NewGuid();
            Record = default;
            Signal = SignalType.VOID;
            Date = DateTime.MinValue;
            Price = default;
            Quantity = default;
            QuantityForPosition = default;
        }

        /// <summary>
        /// Constructs a new Trade and populates all other member fields of <see cref="Trade"/>
        /// from source <see cref="Trade"/> type <see cref="Trade"/>.
        /// </summary>
        /// <param name="rhs">Source object of type <see cref="Trade"/> to be copied.</param>
        public Trade(Trade rhs)
        {
            // A null source gives the same state as the default constructor, including a new ID.
            if (rhs != null)
            {
                ID = rhs.ID;
                Record = rhs.Record;
                Signal = rhs.Signal;
                Date = rhs.Date;
                Price = rhs.Price;
                Quantity = rhs.Quantity;
                QuantityForPosition = rhs.QuantityForPosition;
            }
            else
            {
                ID = Guid.NewGuid();
                Record = default;
                Signal = SignalType.VOID;
                Date = DateTime.MinValue;
                Price = default;
                Quantity = default;
                QuantityForPosition = default;
            }
        }

        /// <summary>
        /// Less-than comparison between this trade and another based on datetime
        /// </summary>
        /// <param name="lsh">Trade object to the left</param>
        /// <param name="rsh">Trade object to the right</param>
        /// <returns>True if left-hand-side trade date is less then right-hand-side</returns>
        public static bool operator <(Trade lsh, Trade rsh) => lsh.Date < rsh.Date;

        /// <summary>
        /// Greater-than comparison between this trade and another based on datetime
        /// </summary>
        /// <param name="lsh">Trade object to the left</param>
        /// <param name="rsh">Trade object to the right</param>
        /// <returns>True if left-hand-side trade date is greater then right-hand-side</returns>
        public static bool operator >(Trade lsh, Trade rsh) => lsh.Date > rsh.Date;

        /// <summary>
        /// Equality implementation with other trade
        /// </summary>
        /// <param name="other">Right-hand-side of test for equality</param>
        /// <returns>True if passed type <see cref="Trade"/> is equal to <c>this</c></returns>
        public bool Equals(Trade other) =>
            other is not null
                && (ReferenceEquals(this, other) || other.Date.Equals(Date));

        /// <summary>
        /// Compare <c>this</c> <see cref="Trade"/> object against <c>object obj</c> of any type to determine
        /// if they are equal to each other; any other type is not equal.  If the <c>object obj</c>
        /// is of type <see cref="Trade"/>, then the Equals(<see cref="Trade"/>) method
        /// is called.
        /// </summary>
        /// <param name="obj">Any object to test against <c>this</c></param>
        /// <returns>True if <c>object obj</c> type <see cref="Trade"/> and is equal to
        /// <c>this</c> object of type <see cref="Trade"/></returns>
        public override bool Equals(object obj) =>
            obj is not null
                && (ReferenceEquals(this, obj) || ((obj.GetType() == typeof(Trade)) && Equals((Trade)obj)));

        /// <summary>
        /// Returns a hash code based on the trade date.
        /// </summary>
        /// <returns>Value of hash code</returns>
        public override int GetHashCode() => Date.GetHashCode();

        /// <summary>
        /// Returns the trade as a comma separated line.
        /// </summary>
        /// <returns>String of data in this class</returns>
        public override string ToString()
        {
#pragma warning disable CA1305 // Specify IFormatProvider
            StringBuilder sb = new();
            // Date and Record use the current culture, so this line can differ between machines;
            // Quantity is written with the invariant culture.
            _ = sb.Append(Date).Append(',');
            _ = sb.Append(Record).Append(',');
            _ = sb.Append(GetSignalString()).Append(',');
            _ = sb.Append(Script.toString(Price, 8)).Append(',');
            _ = sb.Append(Quantity.ToString(CultureInfo.InvariantCulture));
            return sb.ToString();
#pragma warning restore CA1305 // Specify IFormatProvider
        }

        /// <summary>
        /// Returns a readable description of the trade.
        /// </summary>
        /// <param name="extraInfo">Whether price, date, record and position quantity are added</param>
        /// <returns>Description of the trade</returns>
        public string GetDescription(bool extraInfo = true)
        {
            StringBuilder sb = new();

#pragma warning disable CA1305 // Specify IFormatProvider
            _ = sb.Append(Signal).Append(' ');
            _ = sb.Append(TradeQuantity.ToString(CultureInfo.CurrentCulture)).Append(' ');
            _ = sb.Append(Quantity.ToString(CultureInfo.InvariantCulture)).Append(" at ");

            if (extraInfo)
            {
                _ = sb.Append(Price.ToString(CultureInfo.CurrentCulture)).Append(' ');
                // The format is fixed, but month names still follow the current culture.
                _ = sb.Append(Date.ToString("dd-MMM-yy HH:mm:ss"));
                _ = sb.Append("(").Append(Record.ToString()).Append(")");
                // Reports "undefined" when no position quantity is set, unlike TradeQuantity,
                // which falls back to Quantity.
                _ = sb.Append(" (").Append(QuantityForPosition.HasValue ? QuantityForPosition.Value.ToString(CultureInfo.CurrentCulture) : "undefined").Append(")");
            }
#pragma warning restore CA1305 // Specify IFormatProvider

            return sb.ToString();
        }

        /// <summary>
        /// Returns the name of the trade's signal.
        /// </summary>
        /// <returns>String value of the <see cref="SignalType"/></returns>
        public string GetSignalString()
        {
            string str = string.Empty;
            switch (Signal)
            {
                // VOID maps to an empty string, so ToString has an empty signal column for a new
                // trade.
                case SignalType.VOID:
                    break;
                case SignalType.BUY:
                    str = "BUY";
                    break;
                case SignalType.SELL:
                    str = "SELL";
                    break;
                case SignalType.EXIT:
                    str = "EXIT";
                    break;
                case SignalType.EXIT_LONG:
                    str = "EXIT_LONG";
                    break;
                case SignalType.EXIT_SHORT:
                    str = "EXIT_SHORT";
                    break;
                case SignalType.NO_TRADE:
                    str = "NO_TRADE";
                    break;
                case SignalType.STOP_LOSS:
                    str = "STOP_LOSS";
                    break;
                case SignalType.TAKE_PROFIT:
                    str = "TAKE_PROFIT";
                    break;
                case SignalType.TRAILING_STOP:
                    str = "TRAILING_STOP";
                    break;
                // Values not listed above give a marker text rather than an exception.
                default:
                    str = "Unknown signal!";
                    break;
            }
            return str;
        }

        #region IOUtility
        /// <summary>
        /// Writes this trade to the given writer.
        /// </summary>
        /// <param name="bw">Writer that receives the serialized trade</param>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            // A null writer writes nothing and raises no error.
            if (bw == null)
            {
                return;
            }

            using (MemoryStream memoryStream = new())
            {
                using (BinaryWriter writer = new(memoryStream))
                {
                    writer.Write(MAGIC_NUMBER);
                    writer.Write(BINARYWRITER_VERSION);
                    writer.Write(Record);
                    writer.Write((int)Signal);
                    // The date is stored as raw ticks; DateTimeKind is not written, so a loaded
                    // trade always has an unspecified kind.
                    writer.Write(Date.Ticks);
                    writer.Write(Price);
                    writer.Write(Quantity);
                    writer.Write(ID.ToByteArray());
                    // The presence flag comes first so the reader knows whether a double follows;
                    // a null value writes only the flag.
                    writer.Write(QuantityForPosition.HasValue);
                    if (QuantityForPosition.HasValue)
                    {
                        writer.Write(QuantityForPosition.Value);
                    }

                    // The whole record is built in its own buffer and handed to LoadSave as one
                    // block, and ReadBinaryReader reads it back the same way, so both sides must
                    // keep this field order.
                    LoadSave.Write(bw, memoryStream);
                }
            }
        }

        /// <summary>
        /// Reads a trade from the given reader.
        /// </summary>
        /// <param name="br">Reader holding the serialized trade</param>
        /// <returns>The trade read, or null if the data is not a trade</returns>
        internal static Trade ReadBinaryReader(BinaryReader br)
        {
            // A null reader yields null, as unreadable data does.
            if (br is null)
            {
                return null;
            }

            using MemoryStream memoryStream = new();
            // The record is copied out as one block before parsing, so reading stays within this
            // trade's bytes.
            LoadSave.Read(br, memoryStream);
            // The buffer must be rewound to its start before parsing, since the copy leaves the
            // position at the end.
            _ = memoryStream.Seek(0L, SeekOrigin.Begin);

            using BinaryReader readerContext = new(memoryStream);
            // Data that does not begin with the marker is rejected with null instead of being read
            // as a trade.
            if (readerContext.ReadInt32() != MAGIC_NUMBER)
            {
                return null;
            }

            // Every versioned branch below depends on this value, so new fields go after the
            // existing ones and get their own version check.
            int bw_version = readerContext.ReadInt32();

            // Fields set in this initializer run after the constructor, so only the ID from
            // Guid.NewGuid is replaced later.
            Trade trade = new()
            {
                Record = readerContext.ReadInt32(),
                Signal = (SignalType)readerContext.ReadInt32(),
                Date = new DateTime(readerContext.ReadInt64()),
                Price = readerContext.ReadDouble()
            };
            // Version 2 and later store Quantity as a double; version 1 data stores it as a 32-bit
            // integer, so the width read here must follow the version or every later field shifts.
            if (bw_version >= 2)
            {
                trade.Quantity = readerContext.ReadDouble();
            }
            else
            {
                trade.Quantity = readerContext.ReadInt32();
            }

            // The ID is read as exactly 16 bytes, the length ToByteArray writes.
            trade.ID = new Guid(readerContext.ReadBytes(16));

            // The position quantity block exists only from version 3 on; older data leaves
            // QuantityForPosition null, so TradeQuantity falls back to Quantity.
            if (bw_version > 2)
            {
                // A false flag means the value was null when saved and no double follows it.
                if (readerContext.ReadBoolean())
                {
                    trade.QuantityForPosition = readerContext.ReadDouble();
                }
            }

            // Version 1 data has no flag for the position quantity, so it stays null.
            return trade;
        }
        #endregion
    }
}
