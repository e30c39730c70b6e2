// AlertItemHolder's UpdateMonitorState, which MainRibbonForm.CointegrationClicks.cs and MainRibbonForm.ToggleHandlers.cs call
// and no file held, moved here from MainRibbonForm.101.cs, where it stood in AccountTabSection (another version's holder of
// the same tab: its builder MainRibbonForm.50.2.cs and this holder's MainRibbonForm.MonitorTab.Designer.cs set the tab and the
// three buttons in the same order), with this holder's names: MonitorDetailsButton = DetailsItem, ScanMonitorButton =
// ArchiveItem, AlertsButton = AlertsItem. Also FinderToggleHandler's fields, which MainRibbonForm.SkewSelection.cs reads and no file
// declares (typed by their use).
using DevComponents.DotNetBar;
using lorriTix;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        internal sealed partial class AlertItemHolder
        {
			public void UpdateMonitorState(ctlCointegrationMonitor p)
			{
				bool flag;
				if (p == null)
				{
					return;
				}
				if (this.DetailsItem != null)
				{
					RibbonIcebergStrategyGeneral.SetButtonState<ButtonItem>(this.DetailsItem, RibbonIcebergStrategyVolatilitySkew.GetResultFlag<ctlCointegrationResult>(p, 968, 1021), 245, 208);
				}
				// The monitor flag is read once and shared by the scan button and the alerts
				// button, so both reflect the same snapshot.
				flag = brameDor.Resources.Forms.frmDataLogin.GetMonitorFlag<ctlCointegrationMonitor>(p, 548, 'ɷ');
				if (this.ArchiveItem != null)
				{
					RibbonIcebergStrategyGeneral.SetButtonState<ButtonItem>(this.ArchiveItem, flag, 226, 199);
				}
				// Returning here skips only the alerts logic, because everything else is already
				// updated.
				if (this.AlertsItem == null)
				{
					return;
				}
				// Alerts can show as active only while the flag is set; when it is clear the
				// button is forced off whatever the monitor reports.
				if (flag)
				{
					this.AlertsItem.Checked = p.HasAlertsActive();
				}
				else
				{
					this.AlertsItem.Checked = false;
				}
			}
        }

        private sealed partial class FinderToggleHandler
        {
            public MainRibbonForm Owner;

            public ButtonItem OscillatorItem;

            public ButtonItem FinderButton;
        }
    }
}
