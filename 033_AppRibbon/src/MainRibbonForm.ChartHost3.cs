/*
 * Declares a holder with a single public field for a ribbon tab item.
 */
namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		internal sealed class ChartHost3
		{
			public DevComponents.DotNetBar.RibbonTabItem SettingsTab;
		}
	}
}
