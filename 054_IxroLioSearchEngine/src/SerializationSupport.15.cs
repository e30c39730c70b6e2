/*
 * Writes a SearchPlanning after a null marker and rebuilds it on read through the constructor that
 * takes a BinaryReader, so both sides follow the same byte order.
 */
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.Search.Engine.AutoBrief2;

namespace IxroLio.Search.Engine
{
	public static partial class SerializationSupport
	{
		#region SearchPlanning

		public static void Write(this System.IO.BinaryWriter bw, SearchPlanning t)
		{
			if (bw == null) return;
			if (t == null)
			{
				bw.Write(true);
				return;
			}
			bw.Write(false);
			// The object's own data starts right after the false marker.
			t.Write(bw);
		}

		public static SearchPlanning ReadSearchPlanning(this System.IO.BinaryReader br)
		{
			if (br == null) return null;
			return br.ReadBoolean() ? null : new SearchPlanning(br);
		}

		#endregion SearchPlanning
	}
}
