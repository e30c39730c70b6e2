using galdaLio.Strategies;
using DevComponents.DotNetBar;

namespace StrategyPanels
{
	internal sealed partial class BasketWarningForm
	{
		// Moved here from BasketWarningForm.cs (Q53): the state of the strategy dividends panel
		// StrategyEditorControl (StrategyPanel.11.cs, ctlStrategy.Static.cs). Its button field was
		// named Button where the panel's designer sets and reads DividendsButton.
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
		internal struct FormParts
		{
			internal renlaVel.Dividends Dividends;

			internal StrategyContext Context;

			internal ButtonX DividendsButton;
		}
	}
}
