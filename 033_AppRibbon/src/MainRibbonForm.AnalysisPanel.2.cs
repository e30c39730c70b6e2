/*
 * Syncs three ribbon buttons of the analysis panel with a monitor control's state; a null monitor
 * leaves them all unchanged, and each button is skipped while its field is null.
 */
namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		internal sealed partial class AnalysisPanel
		{
			public DevComponents.DotNetBar.RibbonTabItem MonitorTab;

			public DevComponents.DotNetBar.ButtonItem AlertsButton;

			public DevComponents.DotNetBar.ButtonItem AutoRefreshButton;

			public DevComponents.DotNetBar.ButtonItem CompareButton;

			public void ApplyMonitorState(lorriTix.ctlCointegrationMonitor p)
			{
				if (p == null)
				{
					return;
				}
				if (this.CompareButton != null)
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetChecked<DevComponents.DotNetBar.ButtonItem>(this.CompareButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.GetCompareMode<lorriTix.ctlCointegrationResult>(p, 'ȶ', 'Ȥ'), 'M', 71);
				}
				// Read once and reused, because it both sets the auto-refresh button and decides
				// the alerts button.
				bool virtualMode = brameDor.Resources.Forms.FrmSettings.GetVirtualMode<lorriTix.ctlCointegrationMonitor>(p, 237, 185);
				if (this.AutoRefreshButton != null)
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetChecked<DevComponents.DotNetBar.ButtonItem>(this.AutoRefreshButton, virtualMode, 'ʒ', 664);
				}
				if (this.AlertsButton != null)
				{
					// While virtual mode is on, alerts show unchecked and HasAlertsActive is never
					// called.
					if (virtualMode)
					{
						this.AlertsButton.Checked = false;
						return;
					}
					this.AlertsButton.Checked = p.HasAlertsActive();
				}
			}
		}
	}
}
