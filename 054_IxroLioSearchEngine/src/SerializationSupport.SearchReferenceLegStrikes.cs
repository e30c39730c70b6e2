/*
 * Frames SearchReferenceLegStrikes values for binary streams: a leading boolean marks null, and a
 * false flag is followed by the object's Write output, read back by
 * SearchReferenceLegStrikes.Read.
 */
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using DataFeed;
using IxroLio.Search.Engine.AutoBrief2;

namespace IxroLio.Search.Engine
{
	public static partial class SerializationSupport
	{
		#region SearchReferenceLegStrikes

		public static void Write(this System.IO.BinaryWriter bw, SearchReferenceLegStrikes t)
		{
			// A null writer returns early and leaves the stream unchanged.
			if (bw == null) return;
			if (t == null)
			{
				bw.Write(true);
				return;
			}
			bw.Write(false);
			t.Write(bw);
		}

		public static SearchReferenceLegStrikes ReadSearchReferenceLegStrikes(this System.IO.BinaryReader br)
		{
			if (br == null) return null;
			return br.ReadBoolean() ? null : SearchReferenceLegStrikes.Read(br);
		}

		#endregion SearchReferenceLegStrikes
	}
}
