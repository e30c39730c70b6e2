/*
 * Runs a workflow step that calls the owner's strategy FlatAll with the PLAN order source,
 * finalizes each returned trade, and uses up one repeat only when every finalize succeeds. The
 * class can also copy itself, supply its editor frame and a display name, and save or load its
 * state. Saving puts a magic number, a version and the base fields into a memory stream, then
 * hands that stream to LoadSave.Write. Loading fills a stream through LoadSave.Read and parses it
 * from the start.
 */
namespace IxroLio.Workflow.Executors
{
    public class ExecWorkflowFlatAll : WorkflowExecutor
    {
        internal const int MAGIC_NUMBER = 191505075;
        const int BINARYWRITER_VERSION = 1;

        public ExecWorkflowFlatAll(ref WorkflowItem owner) : base(ref owner)
		{
		}

        /// <summary>
        /// Copies only the id, abbreviation and repeat count, and binds the copy to the given
        /// owner; a null source gives null.
        /// </summary>
        public static ExecWorkflowFlatAll CreateCopy(ExecWorkflowFlatAll rhs, ref WorkflowItem owner)
        {
            if (null == rhs)
                return null;

            return
                new ExecWorkflowFlatAll(ref owner)
                {
                    m_id = rhs.m_id,
                    m_abbreviation = rhs.m_abbreviation,
                    m_repeat = rhs.m_repeat
                };
        }

        public override bool Exec()
        {
            System.Collections.Generic.List<galdaLio.Trades.Trade> list;

            // A repeat count below one means no runs remain, so the step fails without trading.
            if (1 > m_repeat)
                return false;

            if (null == m_owner)
                return false;

            if (null == m_owner.Strategy)
                return false;

            list = m_owner.Strategy.FlatAll(galdaLio.Trades.OrderSource.PLAN);

            if (null == list)
                return false;

            bool ok = true;

            // The &= operator does not short-circuit, so every trade is finalized even after one
            // fails; an empty list leaves ok true and still uses up a repeat.
            foreach (galdaLio.Trades.Trade t in list)
                ok &= FinalizeTrade( t, null, t.Security );

            if( ok )
                DecreaseRepeatCount();

            return ok;
        }

        public override IxroLio.Workflow.Edit.Frames.ctlWorkflowItemBaseEditor CreateFrame()
        {
            return new IxroLio.Workflow.Edit.Frames.ctlExecWorkflowFlatAll( this );
        }

        public override string ToString()
        {
            if (string.IsNullOrEmpty(m_abbreviation))
                return "Flat All";

            return m_abbreviation;
        }

        public override void SaveBinaryWriter(System.IO.BinaryWriter bw)
        {
            if (null == bw)
                return;

            using ( System.IO.MemoryStream ms = new System.IO.MemoryStream() )
            using( System.IO.BinaryWriter bw1 = new System.IO.BinaryWriter( ms ) )
            {
                bw1.Write(MAGIC_NUMBER);
                // The reader reads this version value and then ignores it.
                bw1.Write(1);
                INT_SaveBinaryWriter(bw1);

                calneVo.LoadSave.Write(bw, ms);
            }
        }

        internal static ExecWorkflowFlatAll ReadBinaryReader(System.IO.BinaryReader br)
        {
            if (null == br)
                return null;

            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                calneVo.LoadSave.Read(br, ms);

                return ReadBinaryReader(ms);
            }
        }

        internal static ExecWorkflowFlatAll ReadBinaryReader( System.IO.MemoryStream ms)
        {
            if (null == ms)
                return null;

            // Parsing starts at the beginning of the stream, wherever its position was left.
            ms.Seek(0, System.IO.SeekOrigin.Begin);

            using (System.IO.BinaryReader br = new System.IO.BinaryReader(ms))
            {
                // A wrong magic number gives null instead of an exception.
                if (MAGIC_NUMBER != br.ReadInt32())
                    return null;

                br.ReadInt32(); // version number

                // The loaded item has a null owner, so Exec on it returns false while m_owner
                // stays null.
                WorkflowItem owner = null;
                ExecWorkflowFlatAll obj = new ExecWorkflowFlatAll(ref owner);
                
                obj.INT_ReadBinaryReader(br);

                return obj;
            }
        }
    }
}
