/*
 * Models a strike filter that compares an option against a reference leg, given as an operator, a
 * leg character and an integer offset. Each record is written into a memory buffer and passed to
 * LoadSave, tagged with a leading int that identifies its kind. The base Read refills a buffer
 * through LoadSave and tries the strike format first. If that leading tag does not match, it falls
 * back to SearchReferenceLegExpiries.Load on the same buffer.
 */
using System.IO;
using System.Linq;
using System.Text;
using calneVo;

namespace IxroLio.Search.Engine
{
    public class SearchReferenceLeg
    {
        public SearchReferenceLeg()
        {
            // These defaults mean "no filter": ToString returns an empty string for NO_FILTER and
            // omits the leg when it is '\0' and the offset when it is 0.
            Operator = SearchOperator.NO_FILTER;
            ReferenceLeg = '\0';
            ReferenceOffset = 0;
        }
        /// <summary>
        /// Copy constructor; a null source yields the same defaults as the parameterless
        /// constructor.
        /// </summary>
        public SearchReferenceLeg(SearchReferenceLeg rhs)
        {
            if (rhs != null)
            {
                Operator = rhs.Operator;
                ReferenceLeg = rhs.ReferenceLeg;
                ReferenceOffset = rhs.ReferenceOffset;
            }
            else
            {
                Operator = SearchOperator.NO_FILTER;
                ReferenceLeg = '\0';
                ReferenceOffset = 0;
            }
        }
        public SearchOperator Operator { get; set; }
        char _ReferenceLeg;
        public char ReferenceLeg { get => _ReferenceLeg; set => _ReferenceLeg = value; }
        public int ReferenceOffset { get; set; }

        internal void Write(BinaryWriter binWriter, int version)
        {
            // A null writer silently writes nothing.
            if (binWriter == null)
                return;
            // The payload is built in a separate buffer so LoadSave receives it as one block.
            using (var mem = new MemoryStream())
            {
                using (var memWriter = new BinaryWriter(mem))
                {
                    // Field order is version tag, constant 1, operator as int, leg char, offset;
                    // SearchReferenceLegStrikes.Read must read them in exactly this order.
                    memWriter.Write(version);
                    memWriter.Write(1);
                    memWriter.Write((int)Operator);
                    memWriter.Write(ReferenceLeg);
                    memWriter.Write(ReferenceOffset);
                    LoadSave.Write(binWriter, mem);
                }
            }
        }
        internal static SearchReferenceLeg Read(BinaryReader binReader)
        {
            if (binReader == null)
                return null;
            using (var mem = new MemoryStream())
            {
                LoadSave.Read(binReader, mem);
                // The strike reader returns null when the leading tag differs, which triggers the
                // expiry fallback on the same buffer.
                var alg = SearchReferenceLegStrikes.Read(mem);
                SearchReferenceLeg legWithExpiry = alg;
                if (legWithExpiry == null)
                    legWithExpiry = SearchReferenceLegExpiries.Load(mem);
                return legWithExpiry;
            }
        }
    }

    public class SearchReferenceLegStrikes : SearchReferenceLeg
    {
        /// <summary>
        /// Leading int that marks a record as strike-versus-reference-leg; Read rejects any buffer
        /// whose first int differs.
        /// </summary>
        const int OPTION_STRIKE_VS_REF_LEG = 275005147;

        public SearchReferenceLegStrikes() : base() { }
        public SearchReferenceLegStrikes(SearchReferenceLegStrikes rhs) : base(rhs) { }

        /// <summary>
        /// Example: GREATER_EQUAL, leg 'B', offset 2 gives SEL_STRIKE + " &gt;= " + REF_LEG + " B "
        /// + ATM + " +2" + STRIKE_OFFSET.
        /// </summary>
        public override string ToString()
        {
            if (Operator == SearchOperator.NO_FILTER)
                return string.Empty;

            StringBuilder bld = new StringBuilder();
            bld.Append(IxroLio.Search.Engine.Resources.Search.Results.Verbose.SEL_STRIKE);

            bld.Append(" ");
            switch (Operator)
            {
                case SearchOperator.LESS: bld.Append("<"); break;
                case SearchOperator.LESS_EQUAL: bld.Append("<=");
                    break;
                case SearchOperator.EQUAL: bld.Append("="); break;
                case SearchOperator.GREATER_EQUAL: bld.Append(">="); break;
                case SearchOperator.GREATER: bld.Append(">"); break;
                case SearchOperator.DIFFERENT: bld.Append("<>"); break;
                default: bld.Append("?"); break;
            }
            if (ReferenceLeg != '\0')
            {
                bld.Append(' ')
                    .Append(IxroLio.Search.Engine.Resources.Search.Results.Verbose.REF_LEG)
                    .Append(" ")
                    ;
                bld.Append(ReferenceLeg);
            }
            if (ReferenceOffset != 0)
            {
                bld.Append(' ')
                    .Append(IxroLio.Search.Engine.Resources.Search.Results.Verbose.ATM)
                    .Append(' ');
                // The format shows positives with '+' and negatives with '-', so -3 prints as
                // "-3"; the zero section never applies because of the guard.
                bld.Append(ReferenceOffset.ToString("+#;-#;#"))
                    .Append(IxroLio.Search.Engine.Resources.Search.Results.Verbose.STRIKE_OFFSET);
            }
            return bld.ToString();
        }
        internal void Write(BinaryWriter binWriter)
        {
            base.Write(binWriter, OPTION_STRIKE_VS_REF_LEG);
        }
        /// <summary>
        /// Hides the base Read: it unwraps the same way but returns null on a tag mismatch instead
        /// of trying the expiry format.
        /// </summary>
        internal static new SearchReferenceLegStrikes Read(BinaryReader binReader)
        {
            if (binReader == null)
                return null;
            using (var mem = new MemoryStream())
            {
                LoadSave.Read(binReader, mem);
                return Read(mem);
            }
        }
        internal static SearchReferenceLegStrikes Read(Stream memReader)
        {
            if (memReader == null)
                return null;

            // Rewinding is needed because the buffer position after LoadSave.Read or an earlier
            // attempt is not at the start.
            memReader.Seek(0, SeekOrigin.Begin);

            // UTF-8 matches BinaryWriter's default encoding for the written char, and leaveOpen
            // keeps the buffer usable for the caller's fallback read.
            using (var binRead = new BinaryReader(memReader, new UTF8Encoding(), true))
            {
                if (OPTION_STRIKE_VS_REF_LEG != binRead.ReadInt32())
                    return null;
                // Skips the constant 1 written after the tag.
                binRead.ReadInt32();
                return new SearchReferenceLegStrikes()
                {
                    Operator = (SearchOperator)binRead.ReadInt32(),
                    ReferenceLeg = binRead.ReadChar(),
                    ReferenceOffset = binRead.ReadInt32()
                };
            }
        }
    }
}
