/*
 * Writes a SearchResultLeg as a boolean flag, true for null, then its Save output, and reads it
 * back through Load when the flag is false.
 */
using calneVo;
using IxroLio.Search.Engine.AutoBrief2;

namespace IxroLio.Search.Engine
{
	public static partial class SerializationSupport
	{
		#region SearchResultLeg

		public static void Write(this System.IO.BinaryWriter bw, SearchResultLeg t)
		{
			// A null writer writes nothing, not even the flag.
			if (bw == null) return;
			if (t == null)
			{
				bw.Write(true);
				return;
			}
			bw.Write(false);
			t.Save(bw);
		}

		public static SearchResultLeg ReadSearchResultLeg(this System.IO.BinaryReader br)
		{
			if (br == null) return null;
			return br.ReadBoolean() ? null : SearchResultLeg.Load(br);
		}

		#endregion SearchResultLeg
	}

}
