/*
 * Handles ribbon clicks on the main form: most handlers call
 * RibbonIcebergStrategyVolatilityCone.HasUserPermission and open a panel or view only when it
 * returns true. The search handlers hide chartData and move focus to searchBox. The nested classes
 * hold references to ribbon tabs and buttons. AlertPanelItem and ChartPanel6 read state from a
 * chart control and copy it into their buttons' checked, enabled and tooltip properties, skipping
 * null charts and null buttons instead of failing.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm 
        : RibbonForm
    {
        /// <summary>
        /// The chart-tools permission is tried first and the strategy-planning one only if it
        /// fails, so OpenDpdPanel runs at most once per click. If neither check passes, the click
        /// does nothing and no message is shown.
        /// </summary>
        private void OnPlanningClick(object p, System.EventArgs @as)
        {
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.HasUserPermission(calneVo.UserPermissions.PermChartTools, 972, 'Ϡ'))
            {
                OpenDpdPanel();
            }
            else if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.HasUserPermission(calneVo.UserPermissions.PermStrategyPlanning, 479, 'ǳ'))
            {
                OpenDpdPanel();
            }
        }

        /// <summary>
        /// Uses the same two-step check as OnPlanningClick, with the volatility-analysis permission
        /// as the fallback before OpenMarketStrategyPanel.
        /// </summary>
        private void OnSmileClick(object p, System.EventArgs @as)
        {
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.HasUserPermission(calneVo.UserPermissions.PermChartTools, 973, 'ϡ'))
            {
                OpenMarketStrategyPanel();
            }
            else if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.HasUserPermission(calneVo.UserPermissions.PermVolatilityAnalysis, 192, 'ì'))
            {
                OpenMarketStrategyPanel();
            }
        }

        /// <summary>
        /// Forwards to OnEmailClick with this form as sender and EventArgs.Empty, dropping the
        /// original sender and arguments. Any permission check made here is whatever OnEmailClick
        /// itself does.
        /// </summary>
        private void OnRefreshClick2(object p, System.EventArgs @as)
        {
            OnEmailClick(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Gated on the results permission instead of chart tools, so chart-tools rights alone do
        /// not reach ShowSelectedResult.
        /// </summary>
        private void OnExportClick3(object p, System.EventArgs @as)
        {
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.HasUserPermission(calneVo.UserPermissions.PermResults, 123, 'W'))
            {
                ShowSelectedResult();
            }
        }

        private void OnOrderManagerClick(object p, System.EventArgs @as)
        {
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.HasUserPermission(calneVo.UserPermissions.PermChartTools, 160, '\u008C'))
            {
                OpenPortfolioPanel();
            }
        }

        private void OnMontecarloClick2(object p, System.EventArgs @as)
        {
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.HasUserPermission(calneVo.UserPermissions.PermChartTools, 451, 'ǯ'))
            {
                CreateStrategyView(true);
            }
        }

        private void OnFinderClick(object p, System.EventArgs @as)
        {
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.HasUserPermission(calneVo.UserPermissions.PermChartTools, 454, 'Ǫ'))
            {
                ShowImpliedCompare();
            }
        }

        private void OnOptimizeClick(object p, System.EventArgs @as)
        {
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.HasUserPermission(calneVo.UserPermissions.PermChartTools, 1015, 'ϛ'))
            {
                // All three arguments are null here, so CreateOptionEvaluatorPanel has to accept
                // being called with no inputs.
                CreateOptionEvaluatorPanel(null, null, null);
            }
        }

        private void OnMontecarloPanelClick(object p, System.EventArgs @as)
        {
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.HasUserPermission(calneVo.UserPermissions.PermChartTools, 591, 'ɣ'))
            {
                // Each permitted click builds a new ctlMontecarlo filling its container. It is
                // passed on with the text from RibbonNew.GetErrorMessage(), PanelKind.Montecarlo
                // and Guid.Empty.
                CreateDockContainer(new IxroLio.Tools.ctlMontecarlo()
                {
                    Dock = System.Windows.Forms.DockStyle.Fill
                }, RibbonNew.GetErrorMessage(), PanelKind.Montecarlo, Guid.Empty);
            }
        }

        private void OnSearchItemClick(object p, System.EventArgs @as)
        {
            // Each of the three search handlers hides chartData first, then gives searchBox focus
            // only if it is visible. Only this handler also clears the text, after the focus step,
            // so any earlier query is cleared whether or not focus moved.
            ViewControlHelpers.SetControlVisible<System.Windows.Forms.Control>(chartData, false, 896, 'Α');
            if (global::App.Ribbon.SettingsPanel.IsItemVisible<DevComponents.DotNetBar.BaseItem>(searchBox, 710, 'ʩ'))
            {
                ((DevComponents.DotNetBar.BaseItem)searchBox).Focus();
            }
            ((DevComponents.DotNetBar.BaseItem)searchBox).Text = string.Empty;
        }

        /// <summary>
        /// Same steps as OnSearchItemClick, except searchBox keeps its current text.
        /// </summary>
        private void OnSearchToggleClick(object p, System.EventArgs @as)
        {
            ViewControlHelpers.SetControlVisible<System.Windows.Forms.Control>(chartData, false, 389, 'Ɣ');

            if (global::App.Ribbon.SettingsPanel.IsItemVisible<DevComponents.DotNetBar.BaseItem>(searchBox, 809, '͆'))
            {
                ((DevComponents.DotNetBar.BaseItem)searchBox).Focus();
            }
        }

        private void OnFocusRequested(object p, System.EventArgs @as)
        {
            // FocusSearchItem is not called directly; it is wrapped in a MethodInvoker and handed
            // to BeginInvokeControl together with this form. The steps it runs match
            // OnSearchToggleClick.
            BinaryStreamExtensions.BeginInvokeControl<System.Windows.Forms.Control, System.Delegate>(this, new System.Windows.Forms.MethodInvoker(FocusSearchItem), 937, 'Ϣ');
        }

        private void FocusSearchItem()
        {
            ViewControlHelpers.SetControlVisible<System.Windows.Forms.Control>(chartData, false, 599, 'Ɇ');
            if (global::App.Ribbon.SettingsPanel.IsItemVisible<DevComponents.DotNetBar.BaseItem>(searchBox, 444, 'Ǔ'))
            {
                ((DevComponents.DotNetBar.BaseItem)searchBox).Focus();
            }
        }

        /// <summary>
        /// Holds one tab and one button. The static constructor calls
        /// frmDataLogin.HookResourceResolve once, before the class is first used; ChartPanel4,
        /// ChartPanel5, AlertPanelItem and ChartPanel6 do the same.
        /// </summary>
        internal sealed class SidebarPanel 
        {
            public RibbonTabItem ChartTab;
            public DevComponents.DotNetBar.ButtonItem ChartButton;
            [System.Security.SecuritySafeCritical]
            static SidebarPanel()
            {
                brameDor.Resources.Forms.frmDataLogin.HookResourceResolve();
            }

        }

        internal sealed partial class AlertsPanel2 
        {
            public RibbonTabItem ChartsTab;
            public DevComponents.DotNetBar.ButtonItem OpenButton;
            public DevComponents.DotNetBar.ButtonItem ProfileButton;
            public DevComponents.DotNetBar.ComboBoxItem PeriodicityCombo;
            public DevComponents.DotNetBar.ComboBoxItem BarCountCombo;
            public DevComponents.DotNetBar.ButtonItem CrosshairItem;
        }

        internal sealed class ChartPanel4 
        {
            public RibbonTabItem ScannerTab;
            [System.Security.SecuritySafeCritical]
            static ChartPanel4()
            {
                brameDor.Resources.Forms.frmDataLogin.HookResourceResolve();
            }
        }

        internal sealed class ChartPanel5 
        {
			public RibbonTabItem TweetTab;
            [System.Security.SecuritySafeCritical]
            static ChartPanel5()
            {
                brameDor.Resources.Forms.frmDataLogin.HookResourceResolve();
            }
		}

        internal sealed class AlertPanelItem 
        {
            public RibbonTabItem ChartTab;
            public DevComponents.DotNetBar.ButtonItem ExpertButton;
            public DevComponents.DotNetBar.ButtonItem CrossHairButton;
            public DevComponents.DotNetBar.ButtonItem StockButton;            

            /// <summary>
            /// Returns at once when p or p.StockChartX1 is null, leaving both buttons as they were.
            /// Otherwise StockButton's check state is set from ReadSidebarVisible on p, and
            /// CrossHairButton.Checked is set from StockChartDX.StockChartControl.HasCrossHairs.
            /// Each button is skipped on its own when null, and ExpertButton is not touched.
            /// </summary>
            public void UpdateChartMenus(miraFen.ctlChart p)
            {
                if (p == null || p.StockChartX1 == null)
                    return;

                if (StockButton != null) 
                    RibbonStockScanner.ApplyButtonCheckState<DevComponents.DotNetBar.ButtonItem>(StockButton, ctlSidebarExpert.ReadSidebarVisible<miraFen.ctlChart>(p, 604, 'ȵ'), 323, 'ď');

                if (CrossHairButton != null)
                    CrossHairButton.Checked = StockChartDX.StockChartControl.HasCrossHairs;
            }

            [System.Security.SecuritySafeCritical]
            static AlertPanelItem()
            {
                brameDor.Resources.Forms.frmDataLogin.HookResourceResolve();
            }
        }

        internal sealed class ChartPanel6 
        {
            public RibbonTabItem ChartTab;
            public DevComponents.DotNetBar.ButtonItem SourceButton;
            public DevComponents.DotNetBar.ButtonItem ScanButton;
            public DevComponents.DotNetBar.ButtonItem FeedButton;
            public DevComponents.DotNetBar.ButtonItem ScannerButton;
            public DevComponents.DotNetBar.ButtonItem GroupButton;
            public DevComponents.DotNetBar.ButtonItem TweetButton;
            public DevComponents.DotNetBar.ButtonItem TooltipButton;
            public DevComponents.DotNetBar.ButtonItem ReplayButton;

            /// <summary>
            /// Refreshes the panel's buttons from chart p, returning before any change if p or
            /// p.StockChartX1 is null. Each null button is skipped separately, so a partly filled
            /// panel still gets its other buttons updated. ScanButton and SourceButton's checked
            /// state are not set here.
            /// </summary>
            public void UpdateChartSourceMenus(beeChart.ctlChart2 p)
            {
                if (p == null || p.StockChartX1 == null)
                    return;

                // The flag passed to ConfigureBaseItem is true only when the source returned for p
                // is a DataFeed.ChartSources.SingleAsset. Any other source type, or null, gives
                // false.
                if (SourceButton != null)
                    RibbonChart.ConfigureBaseItem<DevComponents.DotNetBar.BaseItem>(SourceButton, RibbonChart.GetChartSource<beeChart.ctlChart2>(p, 894, 'ͫ') is DataFeed.ChartSources.SingleAsset, 263, 'ħ');

                if (ScannerButton != null)
                    RibbonStockScanner.ApplyButtonCheckState<DevComponents.DotNetBar.ButtonItem>(ScannerButton, chartBacktest.ReadChartVisibility<beeChart.ctlChart2>(p, '˂', '˒'), 190, 'ò');

                // FeedButton's state is read from the inner StockChartX1 control rather than from
                // the wrapper p.
                if (FeedButton != null)
                    RibbonStockScanner.ApplyButtonCheckState<DevComponents.DotNetBar.ButtonItem>(FeedButton, ctlOptimizationEstimate.ReadCrossHairs<AxSTOCKCHARTXLib.AxStockChartX>(p.StockChartX1, 'Ȝ', 532), 641, 'ˍ');

                if (TweetButton != null)
                    RibbonStockScanner.ApplyButtonCheckState<DevComponents.DotNetBar.ButtonItem>(TweetButton, p.TweetTrades, 296, 'Ť');

                if (ReplayButton != null)
                    RibbonStockScanner.ApplyButtonCheckState<DevComponents.DotNetBar.ButtonItem>(ReplayButton, RibbonBroker.GetManualZoom<beeChart.ctlChart2>(p, 910, 930), 220, '\u0090');

                // The title is read even when TooltipButton is null; it is used only for the
                // tooltip below.
                string price = MethodExtensions.GetChartTitle<beeChart.ctlChart2>(p, 'ò', 182);

                if (TooltipButton != null)
                {
                    // When IsStringEmpty reports price as empty, the button is unchecked and its
                    // tooltip cleared. Otherwise the button is checked and the tooltip is the
                    // frmMain.LocalizedText14() format with price put in its first placeholder.
                    if (RibbonIcebergStrategyComparison.IsStringEmpty<string>(price, 853, 790)) 
                    {
                        TooltipButton.Checked = false;
                        ((DevComponents.DotNetBar.BaseItem)TooltipButton).Tooltip = string.Empty;
                    }
                    else
                    {
                        TooltipButton.Checked = true;
                        ((DevComponents.DotNetBar.BaseItem)TooltipButton).Tooltip = string.Format(frmMain.LocalizedText14(), price);
                    }
                }

                // GroupButton is enabled only while p has a selected chart group; its checked
                // state is left alone.
                if (GroupButton != null)
                    GroupButton.Enabled = p.SelectedChartGroup != null;
            }

            [System.Security.SecuritySafeCritical]
            static ChartPanel6()
            {
                brameDor.Resources.Forms.frmDataLogin.HookResourceResolve();
            }
        }
    }
}
