using System.Drawing;
using System.Windows.Forms;

namespace StrategyAlertEditors
{
	internal sealed partial class StrategyAlertEditor : UserControl
	{
		// Proxy wrappers (the panels' canvas colour, a control's text); the key arguments are obfuscation and are ignored.
		internal static Color GetControlDefaultColor(int m, char x)
		{
			return SystemColors.Control;
		}

		internal static void ApplyControlText<T0, T1>(T0 m, T1 x, int y, char z) where T0 : Control where T1 : class
		{
			m.Text = x as string;
		}
	}
}
