/*
 * Stores a nullable SearchResultsUserDefinedLimits as a leading boolean, true meaning null, and
 * for a non-null value appends its Save output, which Load reads back.
 */
using calneVo;
using galdaLio.Strategies;
using IxroLio.Search.Engine.AutoBrief;
using IxroLio.Search.Engine.AutoBrief2;

namespace IxroLio.Search.Engine
{
	public static partial class SerializationSupport
	{
		#region SearchResultsUserDefinedLimits

		public static void Write(this System.IO.BinaryWriter bw, SearchResultsUserDefinedLimits t)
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

		public static SearchResultsUserDefinedLimits ReadSearchResultsUserDefinedLimits(this System.IO.BinaryReader br)
		{
			if (br == null) return null;
			// A true flag returns null and reads nothing further from the stream.
			return br.ReadBoolean() ? null : SearchResultsUserDefinedLimits.Load(br);
		}

		#endregion SearchResultsUserDefinedLimits
	}
}
