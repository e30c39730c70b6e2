/*
 * Serializes SearchReferenceLegExpiries behind a boolean that is true only for null, passing real
 * values to Save and rebuilding them with Load.
 */
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using DataFeed;
using IxroLio.Search.Engine.AutoBrief;
using IxroLio.Search.Engine.AutoBrief2;

namespace IxroLio.Search.Engine
{
	public static partial class SerializationSupport
	{
		#region SearchReferenceLegExpiries

		public static void Write(this System.IO.BinaryWriter bw, SearchReferenceLegExpiries t)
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

		public static SearchReferenceLegExpiries ReadSearchReferenceLegExpiries(this System.IO.BinaryReader br)
		{
			if (br == null) return null;
			// The flag is consumed first so that Load starts exactly where Save began writing.
			return br.ReadBoolean() ? null : SearchReferenceLegExpiries.Load(br);
		}

		#endregion SearchReferenceLegExpiries
	}
}
