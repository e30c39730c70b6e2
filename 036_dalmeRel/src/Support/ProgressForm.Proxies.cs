// ProgressForm's proxy members that no file holds, written from their calls (the trailing char/int arguments are
// obfuscation and are ignored).
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace Support
{
	internal sealed partial class ProgressForm
	{
		internal static DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters GetColorParameters(int keyA, int keyB)
		{
			return DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
		}

		internal static int GetComboIndex<T0>(T0 combo, int defaultValue, int keyA, int keyB) where T0 : DevComponents.DotNetBar.Controls.ComboBoxEx
		{
			return beeUI.ComboItem.GetComboValue(combo, defaultValue);
		}

		internal static void SetVisible<T0>(T0 control, bool visible, int keyA, int keyB) where T0 : Control
		{
			control.Visible = visible;
		}

		internal static void BeginGridUpdate<T0>(T0 panel, char keyA, int keyB) where T0 : GridPanel
		{
			panel.BeginDataUpdate();
		}

		internal static GridColumnCollection GetColumns<T0>(T0 panel, int keyA, char keyB) where T0 : GridPanel
		{
			return panel.Columns;
		}
	}
}
