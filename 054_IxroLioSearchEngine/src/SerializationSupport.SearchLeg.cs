/*
 * Writes and reads a nullable SearchLeg with a leading boolean flag, true meaning null, using the
 * leg's own Write for output and its BinaryReader constructor for input.
 */
using calneVo;
using IxroLio.Search.Engine.AutoBrief2;

namespace IxroLio.Search.Engine
{
	public static partial class SerializationSupport
	{
		#region SearchLeg

		public static void Write(this System.IO.BinaryWriter bw, SearchLeg t)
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

		public static SearchLeg ReadSearchLeg(this System.IO.BinaryReader br)
		{
			if (br == null) return null;
			// A false flag builds the leg straight from the reader.
			return br.ReadBoolean() ? null : new SearchLeg(br);
		}

		#endregion SearchLeg
	}

}
