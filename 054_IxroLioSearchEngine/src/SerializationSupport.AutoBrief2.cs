/*
 * Writes and reads a nullable AutoBrief2 as a leading boolean, true for null, followed by the
 * object's Serialize output only when the flag is false.
 */
using calneVo;
using elbeRen;
using galdaLio;
using galdaLio.Strategies;
using DataFeed;
using IxroLio.Search.Engine.AutoBrief;

namespace IxroLio.Search.Engine
{
	public static partial class SerializationSupport
	{
		#region AutoBrief2

		internal static void Write(this System.IO.BinaryWriter f, AutoBrief2.AutoBrief2 t)
		{
			// A null writer or reader is ignored: nothing is written, and null is read back.
			if (f == null) return;
			if (t == null)
			{
				f.Write(true);
				return;
			}

			f.Write(false);
			t.Serialize(f);
		}

		internal static AutoBrief2.AutoBrief2 ReadAutoBrief2(this System.IO.BinaryReader f)
		{
			if (f == null) return null;
			if (!f.ReadBoolean())
			{
				return AutoBrief2.AutoBrief2.Deserialize(f);
			}

			return null;
		}

		#endregion AutoBrief2
	}
}
