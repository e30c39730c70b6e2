/*
 * Deactivates another workflow item, found by GUID through Manager, and saves or restores that
 * target in a framed binary record. Exec needs a positive repeat count, an owner, a Manager and an
 * item it can resolve. Only when all are present does it clear Active and call
 * DecreaseRepeatCount. SaveBinaryWriter and ReadBinaryReader must keep the same field order: magic
 * number, version, base data, then GUID.
 */
using System;
using System.IO;

using IxroLio.Workflow;
using IxroLio.Workflow.Edit.Frames;

namespace IxroLio.Workflow.Executors
{
	public class ExecWorkflowDeactivate : WorkflowExecutor
	{
		/// <summary>
		/// Tag written first in each record; on load, a mismatch makes ReadBinaryReader return
		/// null.
		/// </summary>
		internal const int MAGIC_NUMBER = 540822187;
		private const int BINARYWRITER_VERSION = 1;
		protected Guid m_itemID = Guid.Empty;
		public ExecWorkflowDeactivate(ref WorkflowItem owner)
		: base(ref owner)
		{}
		public Guid ItemID
		{
			get { return m_itemID; }
			set { m_itemID = value; }
		}
		
		/// <summary>
		/// A null source gives null; the copy is tied to the supplied owner, not to the source's
		/// owner.
		/// </summary>
		public static ExecWorkflowDeactivate CreateCopy(ExecWorkflowDeactivate rhs, ref WorkflowItem owner)
		{
			if(rhs == null)
				return null;
			return new ExecWorkflowDeactivate(ref owner) 
			{m_id = rhs.m_id, m_itemID = rhs.m_itemID, m_abbreviation = rhs.m_abbreviation, m_repeat = rhs.m_repeat};
		}
		public override bool Exec()
		{
			WorkflowItem item = null;
			// Each failed check returns false before DecreaseRepeatCount, so the repeat count is
			// left unchanged.
			if(m_repeat <= 0)
				return false;
			if(m_owner == null)
				return false;
			if(Manager == null)
				return false;
			item = Manager.GetItemByID(m_itemID);
			if(item == null)
				return false;
			item.Active = false;
			DecreaseRepeatCount();
			return true;
		}
		public override ctlWorkflowItemBaseEditor CreateFrame()
		{
			return new ctlExecWorkflowActivateDeactivate(this);
		}
		public override string ToString()
		{
			if(!string.IsNullOrWhiteSpace(m_abbreviation))
				return m_abbreviation;
			WorkflowItem item = null;
			if(Manager != null)
				item = Manager.GetItemByID(m_itemID);
			if(item != null)
				return string.Format("DEACTIVATE", item.Name);
			return "Event";
		}
		public override void SaveBinaryWriter(BinaryWriter bw)
		{
			if(bw == null)
				return;
			// Fields are built up in a memory stream first, so calneVo.LoadSave.Write gets the
			// whole record in one call.
			using (MemoryStream msOuter = new MemoryStream())
			{
				using (BinaryWriter rhs = new BinaryWriter(msOuter))
				{
					(rhs).Write(ExecWorkflowDeactivate.MAGIC_NUMBER);
					(rhs).Write(ExecWorkflowDeactivate.BINARYWRITER_VERSION);
					INT_SaveBinaryWriter(rhs);
					(rhs).Write(m_itemID.ToByteArray());
					calneVo.LoadSave.Write(bw, msOuter);
				}
			}
		}
		
		internal static ExecWorkflowDeactivate ReadBinaryReader(BinaryReader br)
		{
			if(br == null)
				return null;
			using (MemoryStream ms = new MemoryStream())
			{
				calneVo.LoadSave.Read(br, ms);
				return ExecWorkflowDeactivate.ReadBinaryReader(ms);
			}
		}
		internal static ExecWorkflowDeactivate ReadBinaryReader(MemoryStream ms)
		{
			if(ms == null)
				return null;
			(ms).Seek(0L, SeekOrigin.Begin);
			using ( BinaryReader br = new BinaryReader(ms)){
				if((br).ReadInt32() != ExecWorkflowDeactivate.MAGIC_NUMBER) {
					return null;
				}
				(br).ReadInt32();
				WorkflowItem ownerItem = null;
				// A loaded executor has a null owner, so Exec returns false for it as loaded.
				ExecWorkflowDeactivate returnObject = new ExecWorkflowDeactivate(ref ownerItem);
				returnObject.INT_ReadBinaryReader(br);
				returnObject.m_itemID = new Guid((br).ReadBytes(16));
				return returnObject;
			}	
		}
	}
}
