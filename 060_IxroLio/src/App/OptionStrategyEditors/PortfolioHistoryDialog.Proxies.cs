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
	}
}
