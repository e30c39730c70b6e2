/*
 * Stores a nullable SearchMasterStrategy as a boolean flag, true for null, followed by the
 * strategy's own Write output when it is present.
 */
using calneVo;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.Search.Engine.AutoBrief2;

namespace IxroLio.Search.Engine
{
	public static partial class SerializationSupport
	{
		#region SearchMasterStrategy

		public static void Write(this System.IO.BinaryWriter bw, SearchMasterStrategy t)
		{
			if (bw == null) return;
			if (t == null)
			{
				bw.Write(true);
				return;
			}
			bw.Write(false);
			t.Write(bw);
		}

		public static SearchMasterStrategy ReadSearchMasterStrategy(this System.IO.BinaryReader br)
		{
			if (br == null) return null;
			// A true flag returns null and leaves the following bytes unread.
			return br.ReadBoolean() ? null : SearchMasterStrategy.Read(br);
		}

		#endregion SearchMasterStrategy
	}
}
