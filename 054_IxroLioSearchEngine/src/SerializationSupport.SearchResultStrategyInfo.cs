/*
 * Writes a nullable SearchResultStrategyInfo as a boolean null flag plus its Write output, and
 * reads it back with Load, so Write and Load have to agree on layout.
 */
using calneVo;
using IxroLio.Search.Engine.AutoBrief2;

namespace IxroLio.Search.Engine
{
	public static partial class SerializationSupport
	{
		#region SearchResultStrategyInfo

		public static void Write(this System.IO.BinaryWriter bw, SearchResultStrategyInfo t)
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

		public static SearchResultStrategyInfo ReadSearchResultStrategyInfo(this System.IO.BinaryReader br)
		{
			if (br == null) return null;
			// A true flag returns null and reads nothing further.
			return br.ReadBoolean() ? null : SearchResultStrategyInfo.Load(br);
		}

		#endregion SearchResultStrategyInfo
	}

}
