/*
 * Writes a nullable SearchOptionMoneynessRange as a null flag, true for null, plus the range's
 * Save output, and reads it back with Load when the flag is false.
 */
using calneVo;
using IxroLio.Search.Engine.AutoBrief2;

namespace IxroLio.Search.Engine
{
	public static partial class SerializationSupport
	{
		#region SearchOptionMoneynessRange

		public static void Write(this System.IO.BinaryWriter bw, SearchOptionMoneynessRange t)
		{
			if (bw == null) return;
			if (t == null)
			{
				bw.Write(true);
				return;
			}
			bw.Write(false);
			t.Save(bw);
		}

		public static SearchOptionMoneynessRange ReadSearchOptionMoneynessRange(this System.IO.BinaryReader br)
		{
			if (br == null) return null;
			// A null reader returns null without reading anything.
			return br.ReadBoolean() ? null : SearchOptionMoneynessRange.Load(br);
		}

		#endregion SearchOptionMoneynessRange
	}
}
