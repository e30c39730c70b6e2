using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Workflow.Core.Resources
{
	// The string decoder's table is not in the source: Ⴥ and the column header texts give no text.
	internal static class frmQuickAlertNotification
	{
		internal static string Ⴥ(int a, int b)
		{
			return "";
		}

		// Reads count bytes from the reader.
		internal static byte[] ReadBytes<T>(T br, int count, char c, int n) where T : BinaryReader
		{
			return br.ReadBytes(count);
		}

		internal static string ႭႭ() { return ""; }
		internal static string ႭႤ() { return ""; }
		internal static string ႭႥ() { return ""; }
		internal static string ႭႠ() { return ""; }
		internal static string ႭႰ() { return ""; }
		internal static string ႭႳ() { return ""; }
		internal static string Ⴗ() { return ""; }
		internal static string ႭႣ() { return ""; }
		internal static string ႭႨ() { return ""; }

		internal static void SetRowCount<T>(T panel, int rows, char a, int b) where T : TableLayoutPanel
		{
			panel.RowCount = rows;
		}

		internal static void SetName<G, T>(G grid, T name, int a, int b) where G : SuperGridControl
		{
			grid.Name = name as string;
		}

		internal static TableLayoutColumnStyleCollection GetColumnStyles<T>(T panel, int a, int b) where T : TableLayoutPanel
		{
			return panel.ColumnStyles;
		}
	}
}
