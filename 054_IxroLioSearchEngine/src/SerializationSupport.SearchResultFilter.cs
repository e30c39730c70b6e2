/*
 * Stores a nullable SearchResultFilter as a boolean null flag followed, when present, by the
 * filter's save output, which load reads back.
 */
using calneVo;
using IxroLio.Search.Engine.AutoBrief2;

namespace IxroLio.Search.Engine
{
	public static partial class SerializationSupport
	{
		#region SearchResultFilter

		public static void Write(this System.IO.BinaryWriter bw, SearchResultFilter t)
		{
			if (bw == null) return;
			if (t == null)
			{
				bw.Write(true);
				return;
			}
			bw.Write(false);
			t.save(bw);
		}

		public static SearchResultFilter ReadSearchResultFilter(this System.IO.BinaryReader br)
		{
			if (br == null) return null;
			// A null reader returns null and consumes nothing.
			return br.ReadBoolean() ? null : SearchResultFilter.load(br);
		}

		#endregion SearchResultFilter
	}

}
