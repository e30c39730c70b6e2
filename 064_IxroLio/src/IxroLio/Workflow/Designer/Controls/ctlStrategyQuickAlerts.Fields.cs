namespace IxroLio.Workflow.Designer.Controls
{
	public partial class ctlStrategyQuickAlerts : IxroLio.UI.AbstractPartControl
	{
		private static bool alertsLoaded;
	}
}
