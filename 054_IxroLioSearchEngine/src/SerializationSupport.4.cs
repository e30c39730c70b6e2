/*
 * Serializes SearchOptionMoneyness after a leading boolean that is true for null, and rebuilds it
 * through the constructor that reads directly from the BinaryReader.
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
		#region SearchOptionMoneyness

		public static void Write(this System.IO.BinaryWriter bw, SearchOptionMoneyness t)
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

		public static SearchOptionMoneyness ReadSearchOptionMoneyness(this System.IO.BinaryReader br)
		{
			if (br == null) return null;
			// Both sides must agree first on the flag and then on the layout that t.Write
			// produces.
			return br.ReadBoolean() ? null : new SearchOptionMoneyness(br);
		}

		#endregion SearchOptionMoneyness
	}

}
