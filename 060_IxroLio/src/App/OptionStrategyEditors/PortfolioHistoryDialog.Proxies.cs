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
			// The family switches on its keys (033 RibbonChart.Designer.cs shows only for its own key); every 060 caller
			// passes 69 and goes on with "the handle is created, the form not yet shown" (frmBuySell.cs:77), and the
			// ticket is opened with ShowDialog: 69 does not show the control, and no other key is used here.
		}
	}
}
