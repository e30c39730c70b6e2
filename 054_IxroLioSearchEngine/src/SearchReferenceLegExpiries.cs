/*
 * Represents an expiry-date search condition of the form operator, reference leg plus an offset in
 * days, rendering it as display text and storing it as a binary record. Save delegates to the base
 * writer with this class's tag. Load copies a block from a reader into a memory stream, then
 * parses it, returning null on a tag mismatch.
 */
using calneVo;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace IxroLio.Search.Engine
{
    public partial class SearchReferenceLegExpiries : SearchReferenceLeg
    {
        /// <summary>
        /// Tag identifying this record type; Load rejects any stream that does not start with it.
        /// </summary>
        private const int MAGIC_NUMBER = 867870048;

        public SearchReferenceLegExpiries() :
            base()
        { }

        public SearchReferenceLegExpiries(SearchReferenceLegExpiries rhs) :
            base(rhs)
        { }

        public override string ToString()
        {
            // A no-filter condition renders as empty text.
            if (base.Operator == SearchOperator.NO_FILTER)
                return string.Empty;

            StringBuilder res = new StringBuilder();
            // The offset uses invariant formatting so its digits do not vary with the user's
            // culture.
            res.Append(Resources.Search.EXPIRY_DATE).Append(' ')
                .Append(Operator.GetString())
                .Append(" ").Append(ReferenceLeg).Append(" + ")
                .Append(ReferenceOffset.ToString(DateTimeFormatInfo.InvariantInfo)).Append(' ')
                .Append(Resources.Search.EXPIRY_DAYS);

            return res.ToString();
        }

        internal void Save(BinaryWriter sw)
        {
            base.Write(sw, MAGIC_NUMBER);
        }

        internal static SearchReferenceLegExpiries Load(BinaryReader sr)
        {
            if (sr == null)
                return null;

            using (MemoryStream ms = new MemoryStream())
            {
                LoadSave.Read(sr, ms);
                return Load(ms);
            }
        }

        internal static SearchReferenceLegExpiries Load(Stream sr)
        {
            if (sr == null)
                return null;

            // Rewinds so parsing starts at the tag even right after the stream was filled.
            sr.Seek(0, SeekOrigin.Begin);

            using (BinaryReader f = new BinaryReader(sr))
            {
                if (f.ReadInt32() != MAGIC_NUMBER)
                    return null;

                // The second header int is read and ignored.
                f.ReadInt32();

                return new SearchReferenceLegExpiries()
                {
                    Operator = (SearchOperator)f.ReadInt32(),
                    ReferenceLeg = f.ReadChar(),
                    ReferenceOffset = f.ReadInt32()
                };
            }
        }
    }
}
