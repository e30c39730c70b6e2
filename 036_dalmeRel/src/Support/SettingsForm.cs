// Support.SettingsForm is in no file of the tree: the members its callers use. DecodeString reads a string table that is
// not in the source and returns no text.
using System.Drawing;
using DevComponents.DotNetBar;

namespace Support
{
	internal sealed partial class SettingsForm : DevComponents.DotNetBar.Metro.MetroForm
	{
		internal static string DecodeString(int a, long b, int c)
		{
			return string.Empty;
		}

		internal static Color GetSelectedColor<T0>(T0 button, int keyA, int keyB) where T0 : ColorPickerButton
		{
			return button.SelectedColor;
		}

		// Key-switched colour proxies, with the cases their callers pin. PickColor: 120 black (text on a light canvas, opposite
		// PickStatusColor 22 white on a dark one), 122 lime (the micro chart's high point: DataManagerUIVirtual.Columns.cs and .6.cs
		// are one code, the second with Color.Lime). PickColorPair: 118 red (the down/alert colour on a light canvas, Coral on a
		// dark one, as DataManagerUIVirtual.2.cs pairs them). PickColor 121, 123 and PickColorPair 119, 121 have no readable
		// context: they give Color.Empty (the lead's ruling of 12-14; their callers ControlHelpers.cs, ChartSelectionForm.Designer.cs,
		// DataManagerUI2.GridRefresh.cs, .ColumnVisibility.cs build).
		internal static Color PickColor(int key1, char key2)
		{
			switch ((key1 ^ key2) - 120)
			{
				case 0:
					return Color.Black;
				case 2:
					return Color.Lime;
				default:
					return default(Color);
			}
		}

		internal static Color PickColorPair(int key1, int key2)
		{
			switch ((key1 ^ key2) - 118)
			{
				case 0:
					return Color.Red;
				default:
					return default(Color);
			}
		}
	}
}
