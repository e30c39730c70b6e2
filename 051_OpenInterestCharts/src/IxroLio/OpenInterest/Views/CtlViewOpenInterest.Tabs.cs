/*
 * Builds, wires and tears down five child chart or grid controls for the open-interest view,
 * keeping each one in the shared state object. Each Initialize method creates its control only
 * when the matching state field is null. It subscribes the view's handlers, applies the strategy,
 * copies the crosshair flag and adds the control to its host panel. Each Reset method disposes the
 * control and clears the field, so the next Initialize builds a new one. The redraw, auto-size and
 * image-export methods look at the selected tab index and act on that tab's control.
 */
using DevComponents.DotNetBar;
using IxroLio.OpenInterest.Charts;
using IxroLio.UI;
using OpenInterestCharts;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IxroLio.OpenInterest.Views {
    public partial class CtlViewOpenInterest : AbstractPartControl {

        /// <summary>
        /// The null check makes repeated calls do nothing until ResetFirstTab clears
        /// state.PrimaryPanel, so the panel is built and subscribed only once.
        /// </summary>
        private void InitializeFirstTab() {
            if (state.PrimaryPanel != null) return;

            state.PrimaryPanel = new OpenInterestChartPanel { Dock = DockStyle.Fill };

            // RaiseOpenSettings, HandleSettingsRequest and ReloadOpenInterest are shared by all
            // five tabs, so settings and reload requests from any tab go through the same view
            // methods; only the fourth handler differs per tab.
            state.PrimaryPanel.AddChartHandler(RaiseOpenSettings);
            state.PrimaryPanel.AddDataHandler(HandleSettingsRequest);
            state.PrimaryPanel.AddStateHandler(ReloadOpenInterest);
            state.PrimaryPanel.AddSelectionHandler(OnFeedChanged);

            // The two character arguments differ for each tab and are passed through to the
            // resource helper as they stand.
            Resources.CtlViewOpenInterest.SetStrategy(state.PrimaryPanel, strategy, 'v', 'Q');

            // The current HasCrosshair value is copied when the panel is created, so a new panel
            // starts with the view's crosshair setting.
            state.PrimaryPanel.ShowChart = HasCrosshair;

            chartPanel.Controls.Add(state.PrimaryPanel);
        }

        /// <summary>
        /// A null argument does nothing, so this can be called for a tab that was never built;
        /// otherwise the panel is detached, unsubscribed and disposed, in that order.
        /// </summary>
        private void DisposeFirstTab(OpenInterestChartPanel ctl) {
            if (ctl != null) {
                chartPanel.Controls.Remove(ctl);

                // Unsubscribing removes the panel's references to this view's methods before the
                // panel is disposed.
                ctl.RemoveChartHandler(RaiseOpenSettings);
                ctl.RemoveDataHandler(HandleSettingsRequest);
                ctl.RemoveStateHandler(ReloadOpenInterest);

                ctl.Dispose();
            }
        }

        /// <summary>
        /// Clearing state.PrimaryPanel after disposal is what lets the next InitializeFirstTab
        /// create a fresh panel; without it the early return would keep the disposed one.
        /// </summary>
        private void ResetFirstTab() {
            DisposeFirstTab(state.PrimaryPanel);
            state.PrimaryPanel = null;
        }

        /// <summary>
        /// Same pattern as the first tab, but the host is state.FirstTabPanel from shared state,
        /// which must already exist. The crosshair flag maps to IsActive, and selection changes go
        /// to OnExpiryChanged.
        /// </summary>
        private void InitializeSecondTab() {
            if (state.SecondaryPanel != null) return;

            state.SecondaryPanel = new OpenInterestPanel { Dock = DockStyle.Fill };

            state.SecondaryPanel.AddPriceChanged(RaiseOpenSettings);
            state.SecondaryPanel.AddRangeChanged(HandleSettingsRequest);
            state.SecondaryPanel.AddExpiryChanged(ReloadOpenInterest);
            state.SecondaryPanel.AddSelectionChanged(OnExpiryChanged);

            Resources.CtlViewOpenInterest.SetStrategy(state.SecondaryPanel, strategy, '˖', '˱');

            state.SecondaryPanel.IsActive = HasCrosshair;

            state.FirstTabPanel.Controls.Add(state.SecondaryPanel);
        }

        /// <summary>
        /// Removal uses state.FirstTabPanel, so that host must still be set whenever a non-null
        /// panel is passed in.
        /// </summary>
        private void DisposeSecondTab(OpenInterestPanel ctl) {
            if (ctl != null) {
                state.FirstTabPanel.Controls.Remove(ctl);

                ctl.RemovePriceChanged(RaiseOpenSettings);
                ctl.RemoveRangeChanged(HandleSettingsRequest);
                ctl.RemoveExpiryChanged(ReloadOpenInterest);

                ctl.Dispose();
            }
        }

        /// <summary>
        /// Dispose first, then null the field, as in ResetFirstTab.
        /// </summary>
        private void ResetSecondTab() {
            DisposeSecondTab(state.SecondaryPanel);
            state.SecondaryPanel = null;
        }

        /// <summary>
        /// The third tab hosts an OpenInterestChartControl in distributionPanel; the crosshair flag
        /// maps to IsRunning, and price changes go to OnStrikesChanged.
        /// </summary>
        private void InitializeThirdTab() {
            if (state.ChartPanel != null) return;

            state.ChartPanel = new OpenInterestChartControl { Dock = DockStyle.Fill };

            state.ChartPanel.AddSelectionChangedHandler(RaiseOpenSettings);
            state.ChartPanel.AddDataRefreshedHandler(HandleSettingsRequest);
            state.ChartPanel.AddStateChangedHandler(ReloadOpenInterest);
            state.ChartPanel.AddPriceChangedHandler(OnStrikesChanged);

            Resources.CtlViewOpenInterest.SetStrategy(state.ChartPanel, strategy, 'F', 'a');

            state.ChartPanel.IsRunning = HasCrosshair;

            distributionPanel.Controls.Add(state.ChartPanel);
        }

        private void DisposeThirdTab(OpenInterestChartControl ctl) {
            if (ctl != null) {
                distributionPanel.Controls.Remove(ctl);

                ctl.RemoveSelectionChangedHandler(RaiseOpenSettings);
                ctl.RemoveDataRefreshedHandler(HandleSettingsRequest);
                ctl.RemoveStateChangedHandler(ReloadOpenInterest);

                ctl.Dispose();
            }
        }

        /// <summary>
        /// After this, state.ChartPanel is null, so the index 3 cases in the redraw and export
        /// methods skip it.
        /// </summary>
        private void ResetThirdTab() {
            DisposeThirdTab(state.ChartPanel);
            state.ChartPanel = null;
        }

        /// <summary>
        /// The fourth tab hosts an OpenInterestChartPart in expiriesPanel; the crosshair flag maps
        /// to ShowStripLine, and selection changes go to OnLayoutChanged.
        /// </summary>
        private void InitializeFourthTab() {
            if (state.GridPanel != null) return;

            state.GridPanel = new OpenInterestChartPart { Dock = DockStyle.Fill };

            state.GridPanel.AddAcChangedHandler(RaiseOpenSettings);
            state.GridPanel.AddStateChanged(HandleSettingsRequest);
            state.GridPanel.AddRefreshed(ReloadOpenInterest);
            state.GridPanel.AddSelectionChanged(OnLayoutChanged);

            Resources.CtlViewOpenInterest.SetStrategy(state.GridPanel, strategy, '˾', '˙');

            state.GridPanel.ShowStripLine = HasCrosshair;

            expiriesPanel.Controls.Add(state.GridPanel);
        }

        private void DisposeFourthTab(OpenInterestChartPart ctl) {
            if (ctl != null) {
                expiriesPanel.Controls.Remove(ctl);

                ctl.RemoveAcChangedHandler(RaiseOpenSettings);
                ctl.RemoveStateChanged(HandleSettingsRequest);
                ctl.RemoveRefreshed(ReloadOpenInterest);

                ctl.Dispose();
            }
        }

        private void ResetFourthTab() {
            DisposeFourthTab(state.GridPanel);
            state.GridPanel = null;
        }

        /// <summary>
        /// The fifth tab's CtlDistribution exposes plain C# events instead of Add/Remove methods;
        /// its export event goes to OnRefreshRequested, and the control is hosted in
        /// state.ThirdTabPanel.
        /// </summary>
        private void InitializeFifthTab() {
            if (state.ChartControl != null) return;

            state.ChartControl = new CtlDistribution { Dock = DockStyle.Fill };

            state.ChartControl.OnOpenSettings += RaiseOpenSettings;
            state.ChartControl.OnUpdateDataFromMarket += HandleSettingsRequest;
            state.ChartControl.OnClearData += ReloadOpenInterest;
            state.ChartControl.OnExport += OnRefreshRequested;

            Resources.CtlViewOpenInterest.SetStrategy(state.ChartControl, strategy, '2', '\u0015');

            state.ChartControl.HasCrosshair = HasCrosshair;

            state.ThirdTabPanel.Controls.Add(state.ChartControl);
        }

        /// <summary>
        /// Events are detached with -= on the same handler methods that InitializeFifthTab attached
        /// with +=.
        /// </summary>
        private void DisposeFifthTab(CtlDistribution ctl) {
            if (ctl != null) {
                state.ThirdTabPanel.Controls.Remove(ctl);

                ctl.OnOpenSettings -= RaiseOpenSettings;
                ctl.OnUpdateDataFromMarket -= HandleSettingsRequest;
                ctl.OnClearData -= ReloadOpenInterest;

                ctl.Dispose();
            }
        }

        private void ResetFifthTab() {
            DisposeFifthTab(state.ChartControl);
            state.ChartControl = null;
        }

        /// <summary>
        /// Selected index 0 maps to PrimaryPanel, 1 to SecondaryPanel, 3 to ChartPanel, 4 to
        /// GridPanel and 5 to ChartControl; any other index does nothing. Indices 0, 1 and 3 redraw
        /// through the resource helper with per-case arguments, and 4 and 5 call the control's own
        /// FullRedraw. Controls not yet built are skipped by the null checks.
        /// </summary>
        protected override void INT_FullRedraw() {
            switch (state.TabHost.SelectedTabIndex) {
                case 0: if (state.PrimaryPanel != null) Resources.CtlViewOpenInterest.ControlHelpers.RedrawPart(state.PrimaryPanel, 'Ŋ', 323);     break;
                case 1: if (state.SecondaryPanel != null) Resources.CtlViewOpenInterest.ControlHelpers.RedrawPart(state.SecondaryPanel, '\u0084', 141); break;
                case 3: if (state.ChartPanel != null) Resources.CtlViewOpenInterest.ControlHelpers.RedrawPart(state.ChartPanel, 'ʯ', 678);       break;
                case 4: state.GridPanel?.FullRedraw();           break;
                case 5: state.ChartControl?.FullRedraw();        break;
                default: break;
            }
        }

        /// <summary>
        /// This is the same dispatch as INT_FullRedraw, but indices 4 and 5 call FastRedraw, and
        /// indices 0, 1 and 3 pass a different pair of arguments to RedrawPart.
        /// </summary>
        protected override void INT_Redraw() {
            switch (state.TabHost.SelectedTabIndex) {
                case 0: if (state.PrimaryPanel != null) Resources.CtlViewOpenInterest.ControlHelpers.RedrawPart(state.PrimaryPanel, 'ϖ', 988);     break;
                case 1: if (state.SecondaryPanel != null) Resources.CtlViewOpenInterest.ControlHelpers.RedrawPart(state.SecondaryPanel, 'ȁ', 523); break;
                case 3: if (state.ChartPanel != null) Resources.CtlViewOpenInterest.ControlHelpers.RedrawPart(state.ChartPanel, 'ƀ', 394);       break;
                case 4: state.GridPanel?.FastRedraw();           break;
                case 5: state.ChartControl?.FastRedraw();        break;
                default: break;
            }
        }

        /// <summary>
        /// Indices 4 and 5 call ImmediateAutoSize, while indices 0, 1 and 3 still use the
        /// RedrawPart helper, each with its own argument pair.
        /// </summary>
        protected override void INT_AutoSize() {
            switch (state.TabHost.SelectedTabIndex) {
                case 0: if (state.PrimaryPanel != null) Resources.CtlViewOpenInterest.ControlHelpers.RedrawPart(state.PrimaryPanel, 'ȉ', 514);     break;
                case 1: if (state.SecondaryPanel != null) Resources.CtlViewOpenInterest.ControlHelpers.RedrawPart(state.SecondaryPanel, 'ʊ', 641); break;
                case 3: if (state.ChartPanel != null) Resources.CtlViewOpenInterest.ControlHelpers.RedrawPart(state.ChartPanel, '\t', 2);        break;
                case 4: state.GridPanel?.ImmediateAutoSize();    break;
                case 5: state.ChartControl?.ImmediateAutoSize(); break;
                default: break;
            }
        }
        
        /// <summary>
        /// The tab index mapping matches the redraw methods, but every case calls the control
        /// directly; CtlDistribution names the method SaveAsImage rather than SaveChartImage.
        /// </summary>
        public void SaveAsImage() {
            switch (state.TabHost.SelectedTabIndex) {
                case 0: state.PrimaryPanel?.SaveChartImage();    break;
                case 1: state.SecondaryPanel?.SaveChartImage();  break;
                case 3: state.ChartPanel?.SaveChartImage();      break;
                case 4: state.GridPanel?.SaveChartImage();       break;
                case 5: state.ChartControl?.SaveAsImage();       break;
                default: break;
            }
        }
    }
}
