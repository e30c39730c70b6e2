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
	}
}
