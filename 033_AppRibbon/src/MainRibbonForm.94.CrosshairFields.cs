using DevComponents.DotNetBar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private sealed partial class CrosshairToggleHandler
		{
			public ButtonItem ActionItem;

			public MainRibbonForm Owner;
		}
	}
}
