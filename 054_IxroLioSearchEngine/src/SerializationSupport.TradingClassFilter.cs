/*
 * Writes a nullable TradingClassFilter as a boolean flag, true for null, then its Save output, and
 * reads it back through Load.
 */
using calneVo;
using IxroLio.Search.Engine.AutoBrief2;

namespace IxroLio.Search.Engine
{
	public static partial class SerializationSupport
	{
		#region TradingClassesFilters

		public static void Write(this System.IO.BinaryWriter bw, TradingClassFilter f)
		{
			// A null writer returns early and leaves the stream untouched.
			if (bw == null) return;
			if (f == null)
			{
				bw.Write(true);
				return;
			}
			bw.Write(false);
			f.Save(bw);
		}

		public static TradingClassFilter ReadTradingClassFilter(this System.IO.BinaryReader br)
		{
			if (br == null) return null;
			return br.ReadBoolean() ? null : TradingClassFilter.Load(br);
		}

		#endregion
	}
}
