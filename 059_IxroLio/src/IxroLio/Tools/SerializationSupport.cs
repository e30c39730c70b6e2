/*
 * Extension methods write a possibly null DpdWorkspaceData to a binary stream, preceded by a
 * boolean that is true for null, and read it back in the same order.
 */
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;



using DataFeed;
using System.Web;

namespace IxroLio.Tools
{
	public static partial class SerializationSupport
	{
		public static void Write(this BinaryWriter bw, DpdWorkspaceData d)
		{
			if (bw == null)
				return;
			if (d == null)
			{
				bw.Write(true);
				return;
			}
			bw.Write(false);
			d.SaveBinaryWriter(bw);
		}

		public static DpdWorkspaceData ReadDpdWorkspaceData(this BinaryReader br)
		{
			if (br == null)
				return null;
			// A true flag means Write stored null and wrote nothing after it, so reading stops
			// here.
			if (br.ReadBoolean())
				return null;
			return DpdWorkspaceData.ReadBinaryReader(br);
		}
	}
}
