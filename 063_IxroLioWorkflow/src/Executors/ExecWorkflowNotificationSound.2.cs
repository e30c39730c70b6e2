using IxroLio.Workflow.Edit.Frames;

namespace IxroLio.Workflow.Executors
{
	/// <summary>
	/// Executor that plays a sound file; each successful run uses up one repeat.
	/// </summary>
	public class ExecWorkflowNotificationSound : WorkflowExecutor
	{
		internal const int MAGIC_NUMBER = 0x1D4633E1;
		private const int BINARYWRITER_VERSION = 1;
		
		// Member vars
		protected string m_sound = string.Empty;

		// CTOR
		public ExecWorkflowNotificationSound(ref WorkflowItem owner) 
			: base(ref owner)
		{
		}

		// Properties
		public string Sound
		{
			get { return m_sound; }
			set { m_sound = value; }
		}

		// CreateCopy
		public static ExecWorkflowNotificationSound CreateCopy(ExecWorkflowNotificationSound rhs, ref WorkflowItem owner)
		{
			// Validate
			if (null == rhs)
			{
				return null;
			}

			// Return copy
			return new ExecWorkflowNotificationSound(ref owner)
				{
					m_id = rhs.m_id,
					m_sound = rhs.m_sound,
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

			// Validate
			if (string.IsNullOrEmpty(m_sound) == true)
			{
				// An empty path is refused before any player is created.
				return false;
			}

			// Async
			System.Threading.Tasks.Task.Run(() =>
			{
				// Playback runs on a pool thread so the caller is not held for the length of the
				// sound; failures inside this task are not seen by Exec.
				using (System.Media.SoundPlayer p = new System.Media.SoundPlayer(m_sound))
				{
					p.PlaySync();
				}
			});

			// Decrease repeat count
			DecreaseRepeatCount();

			// True means playback was started, not that it finished or succeeded.
			return true;
		}

		// CreateFrame
		public override ctlWorkflowItemBaseEditor CreateFrame()
		{
			return new ctlExecWorkflowNotificationSound(this);
		}

		// ToString
		public override string ToString()
		{
			if (string.IsNullOrEmpty(m_abbreviation) == false)
			{
				return m_abbreviation;
			}

			if (string.IsNullOrEmpty(m_sound) == false)
			{
				// Keeps only the text after the last backslash, so "C:\sounds\bell.wav" displays
				// as "bell.wav".
				string[] tokens = m_sound.Split(new[] { '\\' });
				return string.Concat(Resources.ExecWorkflowNotificationSound_ToString, tokens[tokens.Length - 1], " ");
			}

			return Resources.ExecWorkflowNotificationSound_ToString;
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

			using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
			using (System.IO.BinaryWriter br = new System.IO.BinaryWriter(ms))
			{
				// Write the magic number
				br.Write(MAGIC_NUMBER);

				// Write the version
				br.Write(BINARYWRITER_VERSION);

				// Write base class values first
				INT_SaveBinaryWriter(br);

				// Write derived values after
				if (string.IsNullOrEmpty(m_sound) == true)
				{
					// A null sound is stored as an empty string, because
					// BinaryWriter.Write(string) cannot take null.
					m_sound = string.Empty;
				}
				// The derived field follows the base values; loading reads it in this same order.
				br.Write(m_sound);

				// Finally write to source stream
				bw.Write((int)ms.Length);
				ms.WriteTo(bw.BaseStream);
			}
		}

		//
		// ReadBinaryReader
		//
		internal static ExecWorkflowNotificationSound ReadBinaryReader(System.IO.BinaryReader br)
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
				ms.Write(bytes, 0, bytes.Length);

				// Rewind and call private static ReadBinaryReader(MemoryStream ms)
				return ReadBinaryReader(ms);
			}
		}

		//
		// private ReadBinaryReader
		//
		internal static ExecWorkflowNotificationSound ReadBinaryReader(System.IO.MemoryStream ms)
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
					return null;
				}
				
				// 2. Read the version
				br.ReadInt32();

				// 3.1 Read base class
				WorkflowItem w = null;
				ExecWorkflowNotificationSound ewns = new ExecWorkflowNotificationSound(ref w);
				ewns.INT_ReadBinaryReader(br);

				// 3.2 Read derived class
				ewns.m_sound = br.ReadString();

				return ewns;
			}
		}
	}
}
