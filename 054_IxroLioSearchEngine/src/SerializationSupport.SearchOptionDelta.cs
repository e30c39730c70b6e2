/*
 * Pairs a boolean null flag, true meaning null, with WriteData on output and ReadData on input for
 * SearchOptionDelta values.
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
		#region SearchOptionDelta

		public static void Write(this System.IO.BinaryWriter bw, SearchOptionDelta t)
		{
			if (bw == null) return;
			if (t == null)
			{
				bw.Write(true);
				return;
			}
			bw.Write(false);
			t.WriteData(bw);
		}

		public static SearchOptionDelta ReadSearchOptionDelta(this System.IO.BinaryReader br)
		{
			if (br == null) return null;
			// A null reader returns null before any byte is consumed.
			return br.ReadBoolean() ? null : SearchOptionDelta.ReadData(br);
		}

		#endregion SearchOptionDelta
	}
}
