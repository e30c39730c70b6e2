/*
 * Turns delta hedging on or off in the owner strategy's settings and saves the chosen flag in a
 * framed binary record. Exec needs a positive repeat count and a non-null owner, strategy and
 * settings. If any of these is missing it returns false and changes nothing. Saving writes magic
 * number, version, base data and flag, and loading reads them back in that order.
 */
using System.IO;

using IxroLio.Workflow;
using IxroLio.Workflow.Edit.Frames;

namespace IxroLio.Workflow.Executors
{
	public class ExecWorkflowEnableDisableHedge : WorkflowExecutor
	{
		/// <summary>
		/// Value assigned to DeltaHedge on each successful Exec; when no abbreviation is set, true
		/// makes ToString return ENABLE.
		/// </summary>
		protected bool m_enable;
		internal const int MAGIC_NUMBER = 662755115;
		private const int BINARYWRITER_VERSION = 1;
		public ExecWorkflowEnableDisableHedge(ref WorkflowItem owner)
		: base(ref owner)
		{}
		public bool Enable
		{
			get { return m_enable; }
			set { m_enable = value; }
		}
		
		/// <summary>
		/// A null source gives null; id, flag, abbreviation and repeat count are copied onto an
		/// executor tied to the supplied owner.
		/// </summary>
		public static ExecWorkflowEnableDisableHedge CreateCopy(ExecWorkflowEnableDisableHedge rhs, ref WorkflowItem owner)
		{
			if(rhs == null)
				return null;
			return new ExecWorkflowEnableDisableHedge(ref owner) 
			{m_id = rhs.m_id, m_enable = rhs.m_enable, m_abbreviation = rhs.m_abbreviation, m_repeat = rhs.m_repeat};
		}
		public override bool Exec()
		{
			if(m_repeat <= 0)
				return false;
			if(m_owner == null)
				return false;
			if(m_owner.Strategy == null)
				return false;
			if(m_owner.Strategy.Settings == null)
				return false;
			(m_owner.Strategy.Settings).DeltaHedge = this.m_enable;
			// Reached only after the setting is written, so a run that fails never calls
			// DecreaseRepeatCount.
			DecreaseRepeatCount();
			return true;
		}
		public override ctlWorkflowItemBaseEditor CreateFrame()
		{
			return new ctlExecWorkflowEnableDisableHedge(this);
		}
		public override string ToString()
		{
			if(!string.IsNullOrWhiteSpace(m_abbreviation))
				return m_abbreviation;
			if(m_enable)
				return "ENABLE";
			return "DISABLE";
		}
		public override void SaveBinaryWriter(BinaryWriter bw)
		{
			if(bw == null)
				return;
			using (MemoryStream msOuter = new MemoryStream())
			{
				using (BinaryWriter rhs = new BinaryWriter(msOuter))
				{
					(rhs).Write(ExecWorkflowEnableDisableHedge.MAGIC_NUMBER);
					(rhs).Write(ExecWorkflowEnableDisableHedge.BINARYWRITER_VERSION);
					INT_SaveBinaryWriter(rhs);
					(rhs).Write(m_enable);
					calneVo.LoadSave.Write(bw, msOuter);
				}
			}
		}
		
		internal static ExecWorkflowEnableDisableHedge ReadBinaryReader(BinaryReader br)
		{
			if(br == null)
				return null;
			using (MemoryStream ms = new MemoryStream())
			{
				calneVo.LoadSave.Read(br, ms);
				return ExecWorkflowEnableDisableHedge.ReadBinaryReader(ms);
			}
		}
		internal static ExecWorkflowEnableDisableHedge ReadBinaryReader(MemoryStream ms)
		{
			if(ms == null)
				return null;
			(ms).Seek(0L, SeekOrigin.Begin);
			using ( BinaryReader br = new BinaryReader(ms)){
				if((br).ReadInt32() != ExecWorkflowEnableDisableHedge.MAGIC_NUMBER) {
					return null;
				}
				(br).ReadInt32();
				WorkflowItem ownerItem = null;
				ExecWorkflowEnableDisableHedge returnObject = new ExecWorkflowEnableDisableHedge(ref ownerItem);
				returnObject.INT_ReadBinaryReader(br);
				returnObject.m_enable = (br).ReadBoolean();
				return returnObject;
			}	
		}
	}
}
