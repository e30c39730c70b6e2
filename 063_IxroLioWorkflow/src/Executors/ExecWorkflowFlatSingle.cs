/*
 * Closes the whole position of one security in the owner's strategy as a workflow step, finalizes
 * every trade that results, and saves or loads that step in compressed binary form. Exec finds the
 * security through m_owner.Strategy by the stored Guid and calls Flat with the plan order source.
 * It passes each returned trade to FinalizeTrade and calls DecreaseRepeatCount only when all of
 * them succeed. SaveBinaryWriter writes a magic number, a version, the base fields and the Guid
 * into a memory buffer, then compresses that buffer into the target writer. ReadBinaryReader
 * decompresses and reads the fields back in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxroLio.Workflow.Edit.Frames;
using galdaLio;
using galdaLio.Trades;
using System.Windows.Forms;
using galdaLio.Strategies;
using System.IO;

namespace IxroLio.Workflow.Executors
{
    public class ExecWorkflowFlatSingle : WorkflowExecutor
    {
        /// <summary>
        /// Written first on save and checked first on load; a mismatch makes ReadBinaryReader
        /// return null.
        /// </summary>
        internal const int MAGIC_NUMBER = 45485425;
        /// <summary>
        /// Written after the magic number; the reader reads this value and ignores it.
        /// </summary>
        private const int BINARYWRITER_VERSION = 1;

        /// <summary>
        /// Stays Guid.Empty until set; Exec, ToString and HasReferenceSecurity all use it as the
        /// key to the security.
        /// </summary>
        protected Guid m_securityID = Guid.Empty;

        public ExecWorkflowFlatSingle(ref WorkflowItem owner)
            : base(ref owner)
        {
        }

        public Guid SecurityID
        {
            get
            {
                return m_securityID;
            }
            set
            {
                m_securityID = value;
            }
        }

        /// <summary>
        /// Copies the id, security, abbreviation and repeat count into a new executor tied to the
        /// given owner; a null source gives null.
        /// </summary>
        public static ExecWorkflowFlatSingle CreateCopy(ExecWorkflowFlatSingle rhs, ref WorkflowItem owner)
        {
            if (rhs == null)
            {
                return null;
            }

            ExecWorkflowFlatSingle copy = new ExecWorkflowFlatSingle(ref owner);
            copy.m_id = rhs.m_id;
            copy.m_securityID = rhs.m_securityID;
            copy.m_abbreviation = rhs.m_abbreviation;
            copy.m_repeat = rhs.m_repeat;
            return copy;
        }

        /// <summary>
        /// Returns false without acting when the repeat count is below 1, owner or strategy is
        /// missing, the security is not found, or Flat yields null or no trades.
        /// </summary>
        public override bool Exec()
        {
            if (m_repeat < 1)
            {
                return false;
            }

            if (m_owner == null)
            {
                return false;
            }

            if (m_owner.Strategy == null)
            {
                return false;
            }

            Security security = m_owner.Strategy.FindSecurity(m_securityID);
            if (security == null)
            {
                return false;
            }

            List<Trade> trades = security.Flat(OrderSource.PLAN);
            if (trades == null)
            {
                return false;
            }
            if (trades.Count < 1)
            {
                return false;
            }

            // Because &= does not short-circuit, every trade is finalized even after one fails;
            // with three trades and the second failing, all three are finalized, the result is
            // false and the repeat count is not decreased.
            bool success = true;

            foreach (Trade t in trades)
            {
                success &= FinalizeTrade(t, null, security);
            }

            if (success)
            {
                DecreaseRepeatCount();
            }
            return success;
        }

        public override ctlWorkflowItemBaseEditor CreateFrame()
        {
            return new ctlExecWorkflowFlatSingle(this);
        }

        /// <summary>
        /// The abbreviation wins; otherwise the label names the security, and it falls back to a
        /// generic label when owner, strategy or security is missing.
        /// </summary>
        public override String ToString()
        {
            if (!String.IsNullOrEmpty(m_abbreviation))
            {
                return m_abbreviation;
            }

            Security security = null;

            if (m_owner != null)
            {
                if (m_owner.Strategy != null)
                {
                    security = m_owner.Strategy.FindSecurity(m_securityID);
                }
            }

            if (security != null)
            {
                return "Schließe - Position " + security.ToString();
            }

            return "Positionsschluss";
        }

        /// <summary>
        /// Matches by Guid only; a null security gives false.
        /// </summary>
        public override bool HasReferenceSecurity(ref Security security)
        {
            if (security == null)
            {
                return false;
            }

            return security.ID == m_securityID;
        }

        public override void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
            {
                return;
            }

            // Serialize data to stream
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter bwTemp = new BinaryWriter(ms)) {
                // 1. Write file version
                bwTemp.Write(MAGIC_NUMBER);

                // 2. Write object version
                bwTemp.Write(BINARYWRITER_VERSION);

                // 3. Save Data
                INT_SaveBinaryWriter(bwTemp);
                // The 16 Guid bytes come after the base fields; the reader expects them at the
                // same position, so both orders must stay in step.
                bwTemp.Write(m_securityID.ToByteArray());

                // 4. Store data and release stream
                RawDeflate.CompressAndWriteData(bw, ms);
            }
        }

        /// <summary>
        /// Erstellt einen neuen ExecWorkflowFlatSingle auf Grundlage der gespeicherten Information im Reader.
        /// </summary>
        internal static ExecWorkflowFlatSingle ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }

            using (MemoryStream ms = new MemoryStream())
            {
                RawDeflate.ReadAndDecompressData(br, ms);
                return ReadBinaryReader(ms);
            }
        }

        /// <summary>
        /// Erstellt einen neuen ExecWorkflowFlatSingle auf Grundlage der gespeicherten Information im Stream.
        /// </summary>
        internal static ExecWorkflowFlatSingle ReadBinaryReader(MemoryStream ms)
        {
            if (ms == null)
            {
                return null;
            }

            // Rewinds so that reading starts at the magic number, whatever position the
            // decompression left behind.
            ms.Seek(0L, System.IO.SeekOrigin.Begin);

            using (BinaryReader br = new BinaryReader(ms))
            {
                if (br.ReadInt32() != MAGIC_NUMBER)
                {
                    return null;
                }

                // The object version is skipped.
                br.ReadInt32();

                WorkflowItem owner = null;

                // The loaded executor has no owner, so Exec returns false while m_owner stays
                // null.
                ExecWorkflowFlatSingle executor = new ExecWorkflowFlatSingle(ref owner);
                // 3. Load Data
                executor.INT_ReadBinaryReader(br);
                executor.m_securityID = new Guid(br.ReadBytes(16));

                return executor;
            }
        }
    }
}
