using System.IO;

namespace IxroLio.Workflow.Core.Resources
{
	// The string decoder's table is not in the source: Ⴥ gives no text.
	internal static class frmQuickAlertNotification
	{
		internal static string Ⴥ(int a, int b)
		{
			return "";
		}

		// Reads count bytes from the reader.
		internal static byte[] ႭႷ<T>(T br, int count, char c, int n) where T : BinaryReader
		{
			return br.ReadBytes(count);
		}
	}
}
