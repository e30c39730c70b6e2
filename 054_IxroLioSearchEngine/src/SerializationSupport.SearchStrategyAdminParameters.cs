/*
 * Frames a nullable SearchStrategyAdminParameters with a boolean null flag, followed for non-null
 * values by its Save output, which Load restores.
 */
using calneVo;
using IxroLio.Search.Engine.AutoBrief2;

namespace IxroLio.Search.Engine
{
	public static partial class SerializationSupport
	{
		#region SearchStrategyAdminParameters

		public static void Write(this System.IO.BinaryWriter bw, SearchStrategyAdminParameters t)
		{
			if (bw == null) return;
			if (t == null)
			{
				bw.Write(true);
				return;
			}
			bw.Write(false);
			t.Save(bw);
		}

		public static SearchStrategyAdminParameters ReadSearchStrategyAdminParameters(this System.IO.BinaryReader br)
		{
			if (br == null) return null;
			// A null reader returns null at once; otherwise the flag decides whether Load runs.
			return br.ReadBoolean() ? null : SearchStrategyAdminParameters.Load(br);
		}

		#endregion SearchStrategyAdminParameters
	}

}
