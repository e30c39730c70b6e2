using System.Drawing;
using System.Windows.Forms;

namespace StrategyAlertEditors
{
	internal sealed partial class StrategyAlertEditor : UserControl
	{
		// Proxy wrapper (the panels' canvas colour); the key arguments are obfuscation and are ignored.
		internal static Color GetControlDefaultColor(int m, char x)
		{
			return SystemColors.Control;
		}
	}
}
