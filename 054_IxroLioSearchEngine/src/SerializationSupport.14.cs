/*
 * Round-trips a nullable SearchReferenceLeg: Write emits true for null, or false followed by the
 * leg's own data.
 */
using galdaLio;
using galdaLio.Strategies;
using DataFeed;
using IxroLio.Search.Engine.AutoBrief2;

namespace IxroLio.Search.Engine
{
	public static partial class SerializationSupport
	{
		#region SearchReferenceLeg

		public static void Write(this System.IO.BinaryWriter bw, SearchReferenceLeg t)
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

		public static SearchReferenceLeg ReadSearchReferenceLeg(this System.IO.BinaryReader br)
		{
			if (br == null) return null;
			// Here the leg is rebuilt by its constructor, which takes the reader directly.
			return br.ReadBoolean() ? null : new SearchReferenceLeg(br);
		}

		#endregion SearchReferenceLeg
	}
}
