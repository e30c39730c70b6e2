/*
 * Represents one option in a chain, identified by expiry, strike and series, along with an
 * optional symbol, an untyped tag and open interest. The ordering operators and CompareTo compare
 * expiry first, then strike, then series. Equality uses those same three keys. Binary persistence
 * first writes a magic number, a format version and the fields into a private memory stream, then
 * passes that buffer to LoadSave.Write. ReadBinaryReader reverses this through LoadSave.Read,
 * returns null when the magic number does not match, and reads open interest only for versions
 * above 1.
 */
using System;
using System.Globalization;
using System.IO;
using calneVo;

namespace DataFeed
{
    /// <summary>
    /// Identifies an option in an option-chain.
    /// Sorting is by Expiry, then Strike, and then Series.
    /// </summary>
    public class OptionChainElement : IComparable
    {
        #region Const Fields
        /// <summary>
        /// ReadBinaryReader compares the first int of each record against this value and returns
        /// null when they differ.
        /// </summary>
        private const int MAGIC_NUMBER = 551633968;
        /// <summary>
        /// Readers read OpenInterest only when the stored version is greater than 1, so any new
        /// field must be appended after the existing ones and come with a higher version.
        /// </summary>
        private const int BINARYWRITER_VERSION = 2;
        #endregion

        #region Public fields
        public DateTime Expiry;
        public double Strike;
        public OptionSeries Series;
        public SymbolSelection Symbol;
        /// <summary>
        /// SaveBinaryWriter never writes Tag, and the copy constructor shares the same reference.
        /// </summary>
        [NonSerialized] public object Tag;        
		#endregion

        #region Properties
        /// <summary>
        /// Computed on every access, for example a put at strike 42.5 gives "PUT 42.5 " followed by
        /// the expiry in dd-MMM-yy form.
        /// </summary>
        public string Name { get { return GetPrettyName(); } }
        public string SymbolID { get { return Symbol==null ? string.Empty : Symbol.Identifier; } }
        public string TradingClass { get { return Symbol==null ? string.Empty : Symbol.TradingClass; } }
        public double OpenInterest { get; set; }
        #endregion

        public OptionChainElement()
        {
            Expiry = DateTime.MinValue;
            Strike = 0;
            Series = OptionSeries.CALL;
            Symbol = null;
            Tag = null;
            OpenInterest = 0;
        }
        
        /// <summary>
        /// Symbol is copied through CreateCopy while Tag is shared. A null rhs yields the same
        /// defaults as the parameterless constructor.
        /// </summary>
        public OptionChainElement(OptionChainElement rhs)
        {
            if (rhs != null)
            {
                Expiry = rhs.Expiry;
                Strike = rhs.Strike;
                Series = rhs.Series;
                if (rhs.Symbol != null)
                    Symbol = rhs.Symbol.CreateCopy();
                Tag = rhs.Tag;
                OpenInterest = rhs.OpenInterest;
            }
            else
            {
                Expiry = DateTime.MinValue;
                Strike = 0;
                Series = OptionSeries.CALL;
                Symbol = null;
                Tag = null;
                OpenInterest = 0;
            }
        }

        /// <summary>
        /// Returns false when either side is null. When expiry and strike are equal, the comparison
        /// falls to the underlying enum values of Series.
        /// </summary>
        public static bool operator <(OptionChainElement lhs, OptionChainElement rhs)
        {
            if (lhs == null)
                return false;
            if (rhs == null)
                return false;
            if (lhs.Expiry < rhs.Expiry)
                return true;
            if (lhs.Expiry > rhs.Expiry)
                return false;
            if (lhs.Strike < rhs.Strike)
                return true;
            if (lhs.Strike > rhs.Strike)
                return false;
            return lhs.Series < rhs.Series;
        }

        /// <summary>
        /// Mirrors operator &lt;, including returning false for null on either side.
        /// </summary>
        public static bool operator >(OptionChainElement lhs, OptionChainElement rhs)
        {
            if (lhs == null)
                return false;
            if (rhs == null)
                return false;
            if (lhs.Expiry > rhs.Expiry)
                return true;
            if (lhs.Expiry < rhs.Expiry)
                return false;
            if (lhs.Strike > rhs.Strike)
                return true;
            if (lhs.Strike < rhs.Strike)
                return false;
            return lhs.Series > rhs.Series;
        }

        /// <summary>
        /// Symbol, Tag and OpenInterest play no part, so elements with different symbols but the
        /// same three keys are equal.
        /// </summary>
        public bool Equals(OptionChainElement other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return other.Expiry.Equals(Expiry) && other.Strike.Equals(Strike) && other.Series.Equals(Series);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // The exact type is required, so an instance of a derived type never equals an
            // OptionChainElement.
            if (obj.GetType() != typeof (OptionChainElement))
                return false;
            return Equals((OptionChainElement) obj);
        }

        /// <summary>
        /// Returns 0 only for the same reference. It returns 1 for a null or non-matching obj, and
        /// also for a distinct element whose keys are equal.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            if (ReferenceEquals(this, obj))
                return 0;
            if (this < (obj as OptionChainElement))
                return -1;
            return 1;
        }

        /// <summary>
        /// The hash is taken from the ToString text, which covers series, strike, expiry and, when
        /// set, the symbol.
        /// </summary>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.Append(Series == OptionSeries.CALL ? "Call" : "Put");
            sb.Append(' ');
            sb.Append("Strike=");
            // Invariant culture keeps the decimal point stable, whereas Expiry on the next lines
            // uses default DateTime formatting.
            sb.Append(Strike.ToString(CultureInfo.InvariantCulture));
            sb.Append(' ');
            sb.Append("Expiry=");
            sb.Append(Expiry);
            if (Symbol != null)
            {
                sb.Append(" (");
				sb.Append(Symbol);
                sb.Append(')');
            }
            return sb.ToString();
        }

        private string GetPrettyName()
        {
            var sb = new System.Text.StringBuilder();
            sb.Append(Series == OptionSeries.CALL ? "CALL" : "PUT");
            sb.Append(' ');
            sb.Append(Strike.ToString(CultureInfo.InvariantCulture));
            sb.Append(' ');
            sb.Append(Expiry.ToString("dd-MMM-yy"));
            return sb.ToString();
        }                

        /// <summary>
        /// A null writer makes this method write nothing at all.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            // The fields are buffered here so the whole record can be written as one block, which
            // ReadBinaryReader reads back with LoadSave.Read.
            using (var ms = new MemoryStream())
            using (var bw2 = new BinaryWriter(ms))
            {
                bw2.Write(MAGIC_NUMBER);
                bw2.Write(BINARYWRITER_VERSION);

                // version 1
                {
                    bw2.Write(Expiry.Ticks);
                    bw2.Write(Strike);
                    // Series is stored as its int value and is cast back the same way on read.
                    bw2.Write((int)Series);
                    SerializationSupport.Write(bw2, Symbol);
                }
                // version 2
                bw2.Write(OpenInterest);

                // The buffer written here also holds open interest, the version 2 field that
                // follows the version 1 fields.
                LoadSave.Write(bw, ms);
            }
        }

        internal static OptionChainElement ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;

            using (var ms = new MemoryStream())
            {
                LoadSave.Read(br, ms);
                // LoadSave.Read leaves the position at the end of the stream, so it is rewound
                // before the magic number is read.
                ms.Seek(0, SeekOrigin.Begin);

                using (var br2 = new BinaryReader(ms))
                {
                    if (br2.ReadInt32() != MAGIC_NUMBER)
                        return null;

                    var ver = br2.ReadInt32();

                    // The object initializer runs its reads in textual order, which matches the
                    // write order: ticks, strike, series int, symbol.
                    var rc = new OptionChainElement
                    {
                        Expiry = new DateTime(br2.ReadInt64()),
                        Strike = br2.ReadDouble(),
                        Series = (OptionSeries) br2.ReadInt32(),
                        Symbol = SerializationSupport.ReadSymbolSelection(br2, false),
                    };

                    // Version 1 records keep the OpenInterest of 0 set by the constructor.
                    if (ver > 1)
                        rc.OpenInterest = br2.ReadDouble();

                    return rc;
                }
            }
        }
    }
}
