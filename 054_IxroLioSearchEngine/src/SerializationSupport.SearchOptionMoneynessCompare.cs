/*
 * Serializes a nullable SearchOptionMoneynessCompare by writing a boolean first, true when the
 * object is null, and only for a non-null object appending its Serialize output, which Deserialize
 * restores.
 */
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using DataFeed;
using IxroLio.Search.Engine.AutoBrief;
using IxroLio.Search.Engine.AutoBrief2;

namespace IxroLio.Search.Engine
{
	public static partial class SerializationSupport
	{
		#region SearchOptionMoneynessCompare

		public static void Write(this System.IO.BinaryWriter bw, SearchOptionMoneynessCompare t)
		{
			if (bw == null) return;
			if (t == null)
			{
				bw.Write(true);
				return;
			}
			bw.Write(false);
			// The payload follows the flag directly, so Deserialize starts reading right after it.
			t.Serialize(bw);
		}

		public static SearchOptionMoneynessCompare ReadSearchOptionMoneynessCompare(this System.IO.BinaryReader br)
		{
			if (br == null) return null;
			return br.ReadBoolean() ? null : SearchOptionMoneynessCompare.Deserialize(br);
		}

		#endregion SearchOptionMoneynessCompare
	}
}
