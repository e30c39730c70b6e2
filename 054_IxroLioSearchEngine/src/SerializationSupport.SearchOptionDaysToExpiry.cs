/*
 * Stores a nullable SearchOptionDaysToExpiry as a boolean flag, true for null, then the object's
 * Serialize output, and reads it back through Deserialize.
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
		#region SearchOptionDaysToExpiry

		public static void Write(this System.IO.BinaryWriter bw, SearchOptionDaysToExpiry t)
		{
			// A null writer writes nothing at all, not even the flag.
			if (bw == null) return;
			if (t == null)
			{
				bw.Write(true);
				return;
			}
			bw.Write(false);
			t.Serialize(bw);
		}

		public static SearchOptionDaysToExpiry ReadSearchOptionDaysToExpiry(this System.IO.BinaryReader br)
		{
			if (br == null) return null;
			return br.ReadBoolean() ? null : SearchOptionDaysToExpiry.Deserialize(br);
		}

		#endregion SearchOptionDaysToExpiry
	}
}
