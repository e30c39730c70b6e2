/*
 * Stores a nullable SearchParameters as a boolean flag, true for null, followed by its Write
 * output, and restores it through SearchParameters.Read.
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
		#region SearchParameters

		public static void Write(this System.IO.BinaryWriter bw, SearchParameters t)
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

		public static SearchParameters ReadSearchParameters(this System.IO.BinaryReader br)
		{
			if (br == null) return null;
			// With a true flag nothing after the boolean is read.
			return br.ReadBoolean() ? null : SearchParameters.Read(br);
		}

		#endregion SearchParameters
	}
}
