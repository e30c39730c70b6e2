using System.Drawing;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace App.OptionStrategyEditors
{
	internal sealed partial class PortfolioHistoryDialog
	{
		internal static Color GetCanvasColor(ref MetroColorGeneratorParameters parameters, int key1, int key2)
		{
			return parameters.CanvasColor;
		}

		internal static void ShowControl<T0>(T0 control, int key1, int key2) where T0 : System.Windows.Forms.Control
		{
			control.Show();
		}
	}
}
