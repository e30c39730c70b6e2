using System;
using System.IO;

using IxroLio.Workflow.Edit.Frames;

namespace IxroLio.Workflow.Executors
{
    /// <summary>
    /// Activate executor
    /// </summary>
    public class ExecWorkflowActivate : WorkflowExecutor
    {
#pragma warning disable IDE1006 // Stili di denominazione
        internal const int MAGIC_NUMBER = 510270829;
#pragma warning restore IDE1006 // Stili di denominazione
        private const Int32 BINARYWRITER_VERSION = 1;
        /// <summary>
        /// Construct the executor
        /// </summary>
        /// <param name="owner">Owner reference</param>
        public ExecWorkflowActivate(ref WorkflowItem owner) : base(ref owner)
        {
        }

        /// <summary>
        /// Gets or sets the identifier of the workflow item to activate
        /// </summary>
        public Guid ItemID
        {
            get { return m_itemID; }
            set { m_itemID = value; }
        }

        /// <summary>
        /// Identifier of the workflow item to activate
        /// </summary>
        protected Guid m_itemID = Guid.Empty;

        /// <summary>
        /// Create a copy of the specified executor
        /// </summary>
        /// <param name="rhs">Executor to copy</param>
		/// <param name="owner">The new owner for the copy</param>
        /// <returns>Copy of <b>rhs</b></returns>
        public static ExecWorkflowActivate CreateCopy(ExecWorkflowActivate rhs, ref WorkflowItem owner)
        {
            if (rhs == null)
                return null;
            // Copies keep the same m_id and repeat count but belong to the new owner.
            return new ExecWorkflowActivate(ref owner)
            {
                m_id = rhs.m_id,
                m_itemID = rhs.m_itemID,
                m_abbreviation = rhs.m_abbreviation,
                m_repeat = rhs.m_repeat
            };
        }

        /// <summary>
        /// Procedurally specific part of the Exec
        /// </summary>
        /// <returns>True if all went fine, false otherwise</returns>
        public override bool Exec()
        {
            // Once the repeat count has dropped below 1 the executor stops acting and reports
            // failure instead of activating again.
            if (m_repeat < 1)
                return false;
            if (ctlExecWorkflowEnableDisableHedge.ႨႰ(m_itemID, Guid.Empty, 475, 'Ʋ'))
                return false;
            WorkflowItem item = Manager.GetItemByID(m_itemID);
            // An identifier that no longer resolves to an item counts as a failure, and the repeat
            // count is left untouched.
            if (item == null)
                return false;
            item.Active = true;

            // The count is decreased only after the target has actually been activated, so failed
            // attempts do not use up repeats.
            DecreaseRepeatCount();

            return true;
        }
        /// <summary>
        /// Create an edit frame for the executor
        /// </summary>
        /// <returns>The edit frame to use in the designer</returns>
        public override ctlWorkflowItemBaseEditor CreateFrame()
        {
            return new ctlExecWorkflowActivateDeactivate(this);
        }
        /// <summary>
        /// Return a string representation of the executor
        /// </summary>
        /// <returns>String to display</returns>
        public override string ToString()
        {
            // A user-set abbreviation takes priority over the generated description.
            if (!string.IsNullOrEmpty(m_abbreviation))
                return m_abbreviation;
            WorkflowItem item = null;
            // Manager may be null while the executor is not yet attached, so the target name is
            // looked up only when it is available.
            if (Manager != null)
                item = Manager.GetItemByID(m_itemID);
            if (item != null)
                return IxroLio.Workflow.Core.Resources.ctlExecWorkflow.Format<string, string>(ctlExecWorkflowActivateDeactivate.ႷႰ(322314440, '¥', 2), item.Name, 673, 756);
            return ctlExecWorkflowTrailingStopSingle.ႥႠ(4L, 0, 126723543, typeof(ExecWorkflowRollingSimple));
        }
        /// <summary>
        /// Save to binary
        /// </summary>
        /// <param name="bw">The BinaryWriter to serialize with</param>
        public override void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;
            // Content is built in a separate memory buffer first so it can be passed to the outer
            // writer as a single block.
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter ibw = new BinaryWriter(ms))
                {
                    // The order here is the on-disk format: magic number, version, base fields,
                    // then the item identifier. ReadBinaryReader reads back in the same order, so
                    // a change on one side must be mirrored on the other.
                    ctlExecWorkflowTrailingStopSingle.Write<BinaryWriter>(ibw, MAGIC_NUMBER, 733, 'ʮ');
                    ctlExecWorkflowTrailingStopSingle.Write<BinaryWriter>(ibw, BINARYWRITER_VERSION, 143, 'ü');
                    INT_SaveBinaryWriter(ibw);
                    ctlExecWorkflowTrailingStopAll.Write<BinaryWriter>(ibw, ctlExecWorkflowFlatAll.ToByteArray(ref m_itemID, 696, 708), 676, 'ʭ');
                    ctlExecWorkflowRollingSimple.Write<BinaryWriter, MemoryStream>(bw, ms, 403, 411);
                }
            }
        }
        /// <summary>
        /// Load from binary
        /// </summary>
        /// <param name="br">The BinaryReader to load from</param>
        /// <returns>The item readed from BinaryReader</returns>
        internal static ExecWorkflowActivate ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;
            using (MemoryStream ms = new MemoryStream())
            {
                ctlExecWorkflowRollingSimple.Read<MemoryStream, BinaryReader>(br, ms, 196, 236);
                return ReadBinaryReader(ms);
            }
        }
        /// <summary>
        /// Read from binary data
        /// </summary>
        /// <param name="ms">The stream to read from</param>
        /// <returns>The item readed from stream</returns>
        internal static ExecWorkflowActivate ReadBinaryReader(MemoryStream ms)
        {
            if (ms == null)
                return null;
            // The stream is rewound first because the caller may hand over a buffer whose position
            // is at its end after being filled.
            ctlWorkflowItemBaseEditor.Seek<Stream>(ms, 0L, SeekOrigin.Begin, 436, 444);
            using (BinaryReader br = new BinaryReader(ms))
            {
                // A stream that does not start with MAGIC_NUMBER is rejected with null before any
                // executor is built, so foreign data never produces a partially read instance.
                if (ctlExecWorkflowNotificationSound.ReadInt32<BinaryReader>(br, 'ȝ', 'ɦ') != MAGIC_NUMBER)
                    return null;
                // The version is read even though no field depends on it yet, so the reader stays
                // aligned with the writer's header.
                Int32 ver = ctlExecWorkflowNotificationSound.ReadInt32<BinaryReader>(br, 'Ț', 'ɡ');
                WorkflowItem owner = null;
                // The loaded executor has no owner; whoever loads it must attach one before it is
                // used.
                ExecWorkflowActivate rVal = new ExecWorkflowActivate(ref owner);
                rVal.INT_ReadBinaryReader(br);
                // A Guid is always 16 bytes, matching the raw identifier written on save.
                rVal.m_itemID = new Guid(IxroLio.Workflow.Core.Resources.frmQuickAlertNotification.ReadBytes<BinaryReader>(br, 16, 'ͦ', 775));

                return rVal;
            }
        }
    }
}
