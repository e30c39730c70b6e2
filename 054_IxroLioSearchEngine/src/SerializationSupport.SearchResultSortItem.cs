/*
 * Frames a nullable SearchResultSortItem with a leading boolean, true for null, around the item's
 * WriteTo and ReadFrom pair.
 */
using calneVo;
using IxroLio.Search.Engine.AutoBrief2;

namespace IxroLio.Search.Engine
{
	public static partial class SerializationSupport
	{
		#region SearchResultSortItem

		public static void Write(this System.IO.BinaryWriter bw, SearchResultSortItem t)
		{
			if (bw == null) return;
			if (t == null)
			{
				bw.Write(true);
				return;
			}
			bw.Write(false);
			// WriteTo runs only after false is written, matching the order in which the flag and
			// payload are read.
			t.WriteTo(bw);
		}

		public static SearchResultSortItem ReadSearchResultSortItem(this System.IO.BinaryReader br)
		{
			if (br == null) return null;
			return br.ReadBoolean() ? null : SearchResultSortItem.ReadFrom(br);
		}

		#endregion SearchResultSortItem
	}

}
