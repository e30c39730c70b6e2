using zalneBex;
using galdaLio.Strategies;
using IxroLio.Workflow.Edit.Frames;

namespace IxroLio.Workflow.Executors
{
	/// <summary>
	/// Executor that hedges every security of its owner's strategy at once; each successful run
	/// uses up one repeat.
	/// </summary>
	public class ExecWorkflowImmediateHedge : WorkflowExecutor
	{
		/// <summary>
		/// Written first in the record and checked on load, so a record of another executor type is
		/// rejected.
		/// </summary>
		internal const int MAGIC_NUMBER = 0x174642BD;
		private const int BINARYWRITER_VERSION = 1;

		// CTOR
		public ExecWorkflowImmediateHedge(ref WorkflowItem owner)
			: base(ref owner)
		{
		}

		// CreateCopy
		public static ExecWorkflowImmediateHedge CreateCopy(ExecWorkflowImmediateHedge rhs, ref WorkflowItem owner)
		{
			// Validate
			if (null == rhs)
			{
				return null;
			}

			// Return copy
			return new ExecWorkflowImmediateHedge(ref owner)
			{
				m_id = rhs.m_id,
				m_abbreviation = rhs.m_abbreviation,
				m_repeat = rhs.m_repeat
			};
		}

		// Exec
		public override bool Exec()
		{
			// Validate
			if (m_repeat < 1)
			{
				return false;
			}

			// Validate
			if (null == m_owner)
			{
				return false;
			}

			if (null == m_owner.Strategy)
			{
				return false;
			}

			// Validate
			if (null == m_owner.Strategy.Securities)
			{
				return false;
			}

			if (null == m_owner.Strategy.AutoHedge)
			{
				return false;
			}

			zalneBex.Logger.Iceberg.DebugFormat("ExecWorkflowImmediateHedge.{0}", m_owner.Name);
			// Hedging needs the strategy's StrategyContext implementation; every reference above
			// is checked first so a missing link returns false instead of throwing.
			m_owner.Strategy.AutoHedge.AutoHedge(m_owner.Strategy.Securities, m_owner.LastCheck);

			// Decrease repeat count
			DecreaseRepeatCount();

			return true;
		}

		// CreateFrame
		public override ctlWorkflowItemBaseEditor CreateFrame()
		{
			// No editor frame; this executor has nothing of its own to edit.
			return null;
		}

		// ToString
		public override string ToString()
		{
			// Is abbreviation set
			if (!string.IsNullOrEmpty(m_abbreviation))
			{
				return m_abbreviation;
			}
			else
			{
				return Resources.ExecWorkflowImmediateHedge_ToString;
			}
		}

		//
		// SaveBinaryWriter
		//
		public override void SaveBinaryWriter(System.IO.BinaryWriter bw)
		{
			// Validate
			if (null == bw)
			{
				return;
			}

			// The body is built in a separate buffer so its byte length can be written ahead of
			// it, letting a reader take or skip exactly one record.
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
			using (System.IO.BinaryWriter br = new System.IO.BinaryWriter(ms))
			{
				// Write the magic number
				br.Write(MAGIC_NUMBER);

				// Write the version
				br.Write(BINARYWRITER_VERSION);

				// Write base class values first
				INT_SaveBinaryWriter(br);

				// Finally write to source stream
				bw.Write((int)ms.Length);
				// Record layout: int length, then magic number, version and base values, all
				// counted in that length.
				ms.WriteTo(bw.BaseStream);
			}
		}

		//
		// ReadBinaryReader
		//
		internal static ExecWorkflowImmediateHedge ReadBinaryReader(System.IO.BinaryReader br)
		{
			// Validate
			if (null == br)
			{
				return null;
			}

			using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
			{
				// Copy bits from one stream to another
				byte[] bytes = br.ReadBytes(br.ReadInt32());
				// A short stream makes ReadBytes return fewer bytes than the prefix states; only
				// those are copied.
				ms.Write(bytes, 0, bytes.Length);

				// Rewind and call private static ReadBinaryReader(MemoryStream ms)
				return ReadBinaryReader(ms);
			}
		}

		internal static ExecWorkflowImmediateHedge ReadBinaryReader(System.IO.MemoryStream ms)
		{
			// Validate
			if (null == ms)
			{
				return null;
			}

			// Rewind
			ms.Seek(0, System.IO.SeekOrigin.Begin);

			using (System.IO.BinaryReader br = new System.IO.BinaryReader(ms))
			{
				// 1. Validate magic number
				if (MAGIC_NUMBER != br.ReadInt32())
				{
					// Wrong magic number yields null instead of a partly read executor.
					return null;
				}

				// 2. Read the version
				br.ReadInt32();

				// 3.1 Read base class
				WorkflowItem w = null;
				// Loaded with no owner; the caller has to attach one, or Exec returns false.
				ExecWorkflowImmediateHedge ewns = new ExecWorkflowImmediateHedge(ref w);
				ewns.INT_ReadBinaryReader(br);

				return ewns;
			}
		}

	}
}
