/*
 * Writes and reads a nullable SearchStrategy as a boolean flag, true for null, then its Write
 * output, restored through SearchStrategy.Read.
 */
using calneVo;
using galdaLio.Strategies;
using IxroLio.Search.Engine.AutoBrief2;

namespace IxroLio.Search.Engine
{
	public static partial class SerializationSupport
	{
		#region SearchStrategy

		public static void Write(this System.IO.BinaryWriter bw, SearchStrategy t)
		{
			// A null writer writes nothing, not even the flag.
			if (bw == null) return;
			if (t == null)
			{
				bw.Write(true);
				return;
			}
			bw.Write(false);
			t.Write(bw);
		}

		public static SearchStrategy ReadSearchStrategy(this System.IO.BinaryReader br)
		{
			if (br == null) return null;
			return br.ReadBoolean() ? null : SearchStrategy.Read(br);
		}

		#endregion SearchStrategy
	}
}
