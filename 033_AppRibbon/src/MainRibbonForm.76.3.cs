/*
 * ReportPanel keeps the monitor tab's buttons and updates them from a ctlCointegrationMonitor;
 * MonitorTab is not touched, and a null monitor changes nothing.
 */
#nullable disable
namespace App.Ribbon {
    using lorriTix;
    using brameDor.Resources.Forms.Ribbon;
    using DataFeed;
    using DevComponents.DotNetBar;

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed class ReportPanel
        {
            public RibbonTabItem MonitorTab;

            public ButtonItem AlertsButton;

            public ButtonItem PairsButton;

            public ButtonItem ResultsButton;

            public void ApplyMonitorState(ctlCointegrationMonitor p)
            {
                if (p != null)
                {
                    if (this.ResultsButton != null)
                        RibbonOrderManager.Ⴜ<ButtonItem>(this.ResultsButton, RibbonChart_it.ႷႠ<ctlCointegrationResult>(p, 177, 155), 82, 62);
                    // Computed once, even when both dependent buttons are null, and shared by
                    // PairsButton and AlertsButton so both see the same answer.
                    bool hasRealData = LanguageSelectorControl.HasRealMarketData<ctlCointegrationMonitor>(p, 880, 842);
                    if (this.PairsButton != null)
                        RibbonOrderManager.Ⴜ<ButtonItem>(this.PairsButton, hasRealData, 689, 733);
                    if (this.AlertsButton != null)
                    {
                        // With real market data AlertsButton is always unchecked; otherwise it
                        // follows p.HasAlertsActive(), so, for example, no real data and active
                        // alerts leaves it checked.
                        if (hasRealData)
                            this.AlertsButton.Checked = false;
                        else
                            this.AlertsButton.Checked = p.HasAlertsActive();
                    }
                }
            }

            static ReportPanel()
            {
                RibbonIcebergVolatilityFinder_it.Ⴍ();
            }
        }
    }
}
