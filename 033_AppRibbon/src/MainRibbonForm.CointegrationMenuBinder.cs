/*
 * Groups a ribbon tab with two button items as public fields; this part declares no methods.
 */
namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		internal sealed partial class CointegrationMenuBinder
		{
			public DevComponents.DotNetBar.RibbonTabItem HomeTab;

			public DevComponents.DotNetBar.ButtonItem CointegrationButton;

			public DevComponents.DotNetBar.ButtonItem FilterWarningItem;
		}
	}
}
