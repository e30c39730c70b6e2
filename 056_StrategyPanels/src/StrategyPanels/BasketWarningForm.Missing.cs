using galdaLio.Strategies;
using DevComponents.DotNetBar;

namespace StrategyPanels
{
	internal sealed partial class BasketWarningForm
	{
		// The state of the strategy dividends panel
		// StrategyEditorControl (StrategyEditorControl.cs, ctlStrategy.Static.cs). Its button field is
		// DividendsButton, as the panel's designer sets and reads it.
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
		internal struct FormParts
		{
			internal renlaVel.Dividends Dividends;

			internal StrategyContext Context;

			internal ButtonX DividendsButton;
		}
	}
}
