/*
 * Turns custom window messages into one-time chart creation, view setup, cleanup of queued
 * controls, and redraws of whichever pager tab is showing. WndProc sends ids 0x401 to 0x40B to
 * their handlers and passes every other message to the base class. The sender methods below send
 * those same ids to this control's own handle, so the work runs when the control processes that
 * message. GetCurrentPayoffPagerItem reads the selected tabs, records the choice in CurrentView
 * and returns the matching control, which the redraw processors then act on. Each Create method
 * builds its chart only once and stores it, so later calls return early.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Payoff.Forms;
using IxroLio.Tools;
using IxroLio.UI;
using IxroLio.UI.Controls;
using zalneBex;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using IxroLio.GammaExposure.Views;
using IxroLio.OpenInterest.Views;
using Support;

#endregion

namespace IxroLio.Payoff.Controls
{
    /// <summary>
    ///     Compound greeks and strategy VIEW GROUP
    /// </summary>
    public partial class ctlChartsCompound : UI.AbstractPartControl
    {
        #region Message Loop
        /// <summary>
        /// Handles the private message ids before the base class sees them; each handled case
        /// returns so that it never reaches base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The case values match the ids the sender methods below send; for example,
            // PostPayoffMessage1026 sends 1026, which is 0x402, so the history strategy chart gets
            // built.
            switch (PayoffSettingsControl.GetMessageId(ref m, 'Ď', 'œ'))
            {
                // 0x401 is 1025, the id that OnPagerTabChanged sends, so every tab switch ends up
                // here.
                case 0x401:
                    RedrawPagerItem();
                    return;
                case 0x402:
                    CreateHistoryStrategyChart();
                    return;
                case 0x403:
                    CreateHistoryGreeksChart();
                    return;
                case 0x404:
                    CreateGreeksAtNowChart();
                    return;
                case 0x405:
                    CreateGreeksRealizedChart();
                    return;
                case 0x406:
                    InitStrategyGreeksChart();
                    return;
                case 0x407:
                    InitRiskRewardChart();
                    return;
                case 0x408:
                    InitOpenInterestView();
                    return;
                case 0x409:
                    InitGammaExposureView();
                    return;
                case 0x40A:
                    InitFuturesTermStructure();
                    return;
                // Empties the pending-control queue: the loop runs until TryDequeue reports
                // nothing left, and each non-null entry is handed to DisposeComponent.
                case 0x40B:
                    Control pending;
                    while (ChartControls.PendingControls.TryDequeue(out pending))
                    {
                        if (pending != null)
                            ctlPayoffTemplateOpenInterest.DisposeComponent<Component>(pending, 790, 768);
                    }
                    return;

                // Ids that no case handles, including ordinary window messages, fall through to
                // the default handling of the base control.
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
        #endregion

        #region Message processors

        /// <summary>
        /// Turns automatic sizing off and does nothing else, so the compound control never sizes
        /// itself to its content.
        /// </summary>
        protected override void INT_AutoSize()
        {
            m_autoSize = false;
        }

        /// <summary>
        /// Only the control under the selected pager tab is fully redrawn; hidden tabs are left
        /// alone.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            AbstractPartControl control = GetCurrentPayoffPagerItem();
            // A null result means the selected tab has no matching control, or its view has not
            // been built yet; nothing is redrawn then.
            if (control == null) return;
            control.FullRedraw();
        }

        /// <summary>
        /// Process full redraw of one control in the control
        /// </summary>
        /// <param name="ctl"></param>
        protected void INT_FullRedraw(AbstractPartControl ctl)
        {
            // Guard needed because callers pass the result of GetCurrentPayoffPagerItem, which can
            // be null.
            if (ctl == null) return;
            ctl.FullRedraw();
        }

        /// <summary>
        /// Same lookup as the full redraw, but it calls the lighter FastRedraw on the visible
        /// control.
        /// </summary>
        protected override void INT_Redraw()
        {
            /////////// Redraw only visible control!
            AbstractPartControl control = GetCurrentPayoffPagerItem();
            if (control == null) return;
            control.FastRedraw();
        }
        #endregion

        #region Convert current pager item in payoff tab to a control and return control
        /// <summary>
        /// Maps the selected main tab, and for some tabs an inner tab or view selector, to the
        /// control that shows it, and sets CurrentView as a side effect.
        /// </summary>
        protected AbstractPartControl GetCurrentPayoffPagerItem()
        {
            int x;
            CtlViewOpenInterest.SelectedViewEnum openInterestView;
            CtlViewGammaExposure.SelectedViewEnum s;

            // Main tab index: 0 payoff, 1 vertical, 2 greeks (inner tab decides), 3 history
            // (MainTabs decides), 4 open interest, 5 gamma exposure, 6 term structure.
            switch (frmComparisonPayoffSettings.GetSelectedTabIndex<SuperTabControl>(ChartControls.MainTabControl, 'Δ', 971))
            {
                case 0:
                    CurrentView = CurrentViewEnum.Payoff;
                    return payoff;
                case 1:
                    CurrentView = CurrentViewEnum.Vertical;
                    return ChartControls.VerticalView;
                case 2:
                    // Inner greeks tab: 0 at-now, 1 realized, 2 totals.
                    x = frmComparisonPayoffSettings.GetSelectedTabIndex<SuperTabControl>(ChartControls.InnerTabControl, 'ǳ', 428);
                    switch (x)
                    {
                        case 0:
                            CurrentView = CurrentViewEnum.GreeksAtNow;
                            return ChartControls.GreeksAtNowChart;
                        case 1:
                            CurrentView = CurrentViewEnum.GreeksRealized;
                            return greeksChart;
                        case 2:
                            CurrentView = CurrentViewEnum.GreeksTotals;
                            return ChartControls.GreeksTotalsChart;
                    }
                    // Any other inner index returns null and leaves CurrentView at its previous
                    // value.
                    return null;
                case 3:
                    // History sub-tab: 0 is the strategy history chart, 1 is the greeks history
                    // chart; both stay null until the matching Create method has run.
                    x = frmComparisonPayoffSettings.GetSelectedTabIndex<SuperTabControl>(MainTabs, 'Ʈ', 497);
                    if (x == 0)
                    {
                        CurrentView = CurrentViewEnum.HistoryStrategy;
                        return portfolioHistoryChart;
                    }
                    if (x == 1)
                    {
                        CurrentView = CurrentViewEnum.HistoryGreeks;
                        return PortfolioChartSecondary;
                    }
                    return null;
                case 4:
                    // Before the open interest view exists, CurrentView is still set to the
                    // strikes view, but null is returned, so nothing gets redrawn.
                    if (ChartControls.OpenInterestView == null)
                    {
                        CurrentView = CurrentViewEnum.OpenInterestStrikes;
                        return null;
                    }

                    openInterestView =
                        frmComparisonPayoffSettings.GetSelectedView<CtlViewOpenInterest>(
                            ChartControls.OpenInterestView, 400, 'Ǫ');

                    switch (openInterestView)
                    {
                        case CtlViewOpenInterest.SelectedViewEnum.Strikes:
                            CurrentView = CurrentViewEnum.OpenInterestStrikes;
                            break;
                        case CtlViewOpenInterest.SelectedViewEnum.Expiries:
                            CurrentView = CurrentViewEnum.OpenInterestExpiries;
                            break;
                        case CtlViewOpenInterest.SelectedViewEnum.ThreeD:
                            CurrentView = CurrentViewEnum.OpenInterestThreeD;
                            break;
                        case CtlViewOpenInterest.SelectedViewEnum.MaxPain:
                            CurrentView = CurrentViewEnum.OpenInterestMaxPain;
                            break;
                        case CtlViewOpenInterest.SelectedViewEnum.PutCallRatio:
                            CurrentView = CurrentViewEnum.OpenInterestPutCallRatio;
                            break;
                        case CtlViewOpenInterest.SelectedViewEnum.Distribution:
                            CurrentView = CurrentViewEnum.OpenInterestDistribution;
                            break;
                        // An unlisted selection falls back to the strikes view, so CurrentView
                        // always gets set on this path.
                        default:
                            CurrentView = CurrentViewEnum.OpenInterestStrikes;
                            break;
                    }
                    return ChartControls.OpenInterestView;
                case 5:
                    // Unlike the open interest case, a missing gamma view returns without touching
                    // CurrentView.
                    if (ChartControls.GammaExposureView == null) return null;

                    s = ctlPortfolioHistoryDataColors.GetSelectedView<CtlViewGammaExposure>(
                        ChartControls.GammaExposureView, 446, 'ǭ');

                    // This switch has no default, so an unlisted view value leaves CurrentView
                    // unchanged while the view itself is still returned.
                    switch (s)
                    {
                        case CtlViewGammaExposure.SelectedViewEnum.Strikes:
                            CurrentView = CurrentViewEnum.GammaExposureStrikes;
                            break;
                        case CtlViewGammaExposure.SelectedViewEnum.Expiries:
                            CurrentView = CurrentViewEnum.GammaExposureExpiries;
                            break;
                        case CtlViewGammaExposure.SelectedViewEnum.History:
                            CurrentView = CurrentViewEnum.GammaExposureHistory;
                            break;
                    }
                    return ChartControls.GammaExposureView;
                case 6:
                    CurrentView = CurrentViewEnum.TermStructure;
                    return ChartControls.FuturesTermStructure;
                // Indexes beyond 6 return null without setting CurrentView.
                default:
                    return null;
            }
        }
        #endregion

        #region Tabs
        /// <summary>
        /// Sends id 1025 (0x401) to this control's own handle, so the redraw happens in
        /// RedrawPagerItem through WndProc.
        /// </summary>
        private void OnPagerTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            ctlComparisonPayoff.SendWindowMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero, 835, '͟');
        }
        #endregion

        #region Process Window messages

        /// <summary>
        /// Fully redraws the tab that is now visible and turns the vertical view's refresh timer on
        /// or off to match.
        /// </summary>
        private void RedrawPagerItem()
        {
            try
            {
                AbstractPartControl current = GetCurrentPayoffPagerItem();
                INT_FullRedraw(current);
                // The timer is enabled only when the vertical view is the current tab, so it stops
                // ticking once the user switches away.
                if (ChartControls.VerticalView != null)
                    ctlPortfolioHistoryDataColors.SetTimerEnabled<Timer>(
                        ChartControls.VerticalView.RefreshTimer,
                        current == ChartControls.VerticalView, 481, 441);
            }
            catch (Exception exception)
            {
                // Errors are logged and swallowed, so a failed redraw does not stop message
                // processing.
                GetLogger(264, 'ŧ').Error(exception);
            }
        }

        /// <summary>
        /// Each sender method sends one id to this control's handle; ids 1026 to 1034 are 0x402 to
        /// 0x40A, and WndProc maps them to the chart and view setup handlers in that order.
        /// </summary>
        private void PostPayoffMessage1026()
        {
            ctlComparisonPayoff.SendWindowMessage(HWND, 1026u, IntPtr.Zero, IntPtr.Zero, 973, 'ϑ');
        }

        private void PostPayoffMessage1027()
        {
            ctlComparisonPayoff.SendWindowMessage(HWND, 1027u, IntPtr.Zero, IntPtr.Zero, 468, 'ǈ');
        }

        private void PostPayoffMessage1028()
        {
            ctlComparisonPayoff.SendWindowMessage(HWND, 1028u, IntPtr.Zero, IntPtr.Zero, 907, 'Η');
        }

        private void PostPayoffMessage1029()
        {
            ctlComparisonPayoff.SendWindowMessage(HWND, 1029u, IntPtr.Zero, IntPtr.Zero, 96, '|');
        }

        private void PostPayoffMessage1030()
        {
            ctlComparisonPayoff.SendWindowMessage(HWND, 1030u, IntPtr.Zero, IntPtr.Zero, 774, '̚');
        }

        private void PostPayoffMessage1031()
        {
            ctlComparisonPayoff.SendWindowMessage(HWND, 1031u, IntPtr.Zero, IntPtr.Zero, 172, '°');
        }

        private void PostPayoffMessage1032()
        {
            ctlComparisonPayoff.SendWindowMessage(HWND, 1032u, IntPtr.Zero, IntPtr.Zero, 764, 'ˠ');
        }

        private void PostPayoffMessage1033()
        {
            ctlComparisonPayoff.SendWindowMessage(HWND, 1033u, IntPtr.Zero, IntPtr.Zero, 657, 'ʍ');
        }

        /// <summary>
        /// 1034 is 0x40A, which WndProc sends on to InitFuturesTermStructure.
        /// </summary>
        private void PostPayoffMessage1034()
        {
            ctlComparisonPayoff.SendWindowMessage(HWND, 1034u, IntPtr.Zero, IntPtr.Zero, 774, '̚');
        }

        /// <summary>
        /// Builds the strategy history chart when it does not exist yet, configures it, and places
        /// it in the history strategy panel.
        /// </summary>
        private void CreateHistoryStrategyChart()
        {
            try
            {
                // A second 0x402 message finds the existing chart and returns, so no duplicate
                // chart or duplicate event handlers get added.
                if (portfolioHistoryChart != null) return;

                CtlPortfolioHistoryDataChart chart = new CtlPortfolioHistoryDataChart();
                ctlPortfolioHistoryDataColors.SetControlDock<Control>(chart, DockStyle.Fill, 77, 40);
                chart.ForeColor = GetLookupColor('ɭ', 'ȣ');
                // The chart starts with no portfolio data; the null is passed on purpose.
                ColorSettingsPanel.SetChartPortfolio<PortfolioData, CtlPortfolioHistoryDataChart>(chart, null, 842, 868);
                ColorSettingsPanel.SetDrawingMode<CtlPortfolioHistoryDataChart>(
                    chart, CtlPortfolioHistoryDataChart.ChartType.Strategy, 780, '̊');
                ctlPayoffTemplateOpenInterest.SetPartStrategy<AbstractPartControl, StrategyContext>(chart, strategy, 769, '̋');
                // The field is set before configuration, so the steps below work through it; if
                // one of them throws, the field still holds the chart, and later messages skip
                // creating it again.
                portfolioHistoryChart = chart;

                frmPayoffTemplateSettings.ConfigureChart<CtlPortfolioHistoryDataChart>(portfolioHistoryChart, 'ʼ', '˟');
                ColorSettingsPanel.RefreshPartControl<AbstractPartControl>(portfolioHistoryChart, 259, 316);

                // Restores a saved chart status only when one has been kept; otherwise the chart
                // keeps its fresh settings.
                if (chartStatus != null)
                    ColorSettingsPanel.RestoreChartStatus<CtlPortfolioHistoryDataChart.ChartStatus, CtlPortfolioHistoryDataChart>(
                        portfolioHistoryChart, chartStatus, '¨', 'Î');

                portfolioHistoryChart.OnOpenSettings += OpenTemplateEditor;
                portfolioHistoryChart.OnEditValues += OpenHistoryEditor;
                // The chart is added to its panel only after setup, so it appears already
                // configured.
                ChartControls.HistoryStrategyPanel.Controls.Add(portfolioHistoryChart);
            }
            catch (Exception exception)
            {
                // Errors are logged rather than rethrown, so the WndProc case that called this
                // still returns normally.
                zalneBex.Logger.Iceberg.Error(exception);
            }
        }

        /// <summary>
        /// Same steps as the strategy history chart, but in greeks mode; it restores
        /// greeksHistoryStatus and is hosted in the history greeks panel.
        /// </summary>
        private void CreateHistoryGreeksChart()
        {
            try
            {
                if (PortfolioChartSecondary != null) return;

                CtlPortfolioHistoryDataChart chart = new CtlPortfolioHistoryDataChart();
                ctlPortfolioHistoryDataColors.SetControlDock<Control>(chart, DockStyle.Fill, 347, 318);
                chart.ForeColor = GetLookupColor('Ë', '\u0085');
                ColorSettingsPanel.SetChartPortfolio<PortfolioData, CtlPortfolioHistoryDataChart>(chart, null, 316, 274);
                ColorSettingsPanel.SetDrawingMode<CtlPortfolioHistoryDataChart>(
                    chart, CtlPortfolioHistoryDataChart.ChartType.Greeks, 759, '˱');
                ctlPayoffTemplateOpenInterest.SetPartStrategy<AbstractPartControl, StrategyContext>(chart, strategy, 943, 'Υ');
                PortfolioChartSecondary = chart;

                frmPayoffTemplateSettings.ConfigureChart<CtlPortfolioHistoryDataChart>(PortfolioChartSecondary, '\r', 'n');
                ColorSettingsPanel.RefreshPartControl<AbstractPartControl>(PortfolioChartSecondary, 457, 502);

                if (greeksHistoryStatus != null)
                    ColorSettingsPanel.RestoreChartStatus<CtlPortfolioHistoryDataChart.ChartStatus, CtlPortfolioHistoryDataChart>(
                        PortfolioChartSecondary, greeksHistoryStatus, 'ϓ', 'ε');

                PortfolioChartSecondary.OnEditValues += OpenHistoryEditor;
                PortfolioChartSecondary.OnOpenSettings += OpenTemplateEditor;
                ChartControls.HistoryGreeksPanel.Controls.Add(PortfolioChartSecondary);
            }
            catch (Exception exception)
            {
                zalneBex.Logger.Iceberg.Error(exception);
            }
        }

        /// <summary>
        /// Builds the at-now greeks chart once and stores it in ChartControls, where
        /// GetCurrentPayoffPagerItem looks it up for inner tab 0; no saved status is restored here.
        /// </summary>
        private void CreateGreeksAtNowChart()
        {
            try
            {
                if (ChartControls.GreeksAtNowChart != null) return;

                CtlStrategyGreeksChart chart = new CtlStrategyGreeksChart();
                ctlPortfolioHistoryDataColors.SetControlDock<Control>(chart, DockStyle.Fill, 183, 210);
                chart.ForeColor = GetLookupColor('\u000C', 'B');
                PayoffSettingsControl.SetDisplayType<CtlStrategyGreeksChart>(
                    chart, CtlStrategyGreeksChart.ChartType.ATNOW, 348, 279);
                ctlPayoffTemplateOpenInterest.SetPartStrategy<AbstractPartControl, StrategyContext>(chart, strategy, 552, 'Ȣ');
                ChartControls.GreeksAtNowChart = chart;

                // Sets up the chart's command handling before the first refresh and before it is
                // shown.
                IxroLio.Payoff.Resources.ctlSimplePayoff.HandleChartCommand<CtlStrategyGreeksChart>(
                    ChartControls.GreeksAtNowChart, 570, 'ȥ');
                ColorSettingsPanel.RefreshPartControl<AbstractPartControl>(ChartControls.GreeksAtNowChart, 684, 659);

                ChartControls.GreeksAtNowChart.OnOpenSettings += OpenTemplateEditor;
                ChartControls.GreeksAtNowPanel.Controls.Add(ChartControls.GreeksAtNowChart);
            }
            catch (Exception exception)
            {
                zalneBex.Logger.Iceberg.Error(exception);
            }
        }

        /// <summary>
        /// Builds the realized greeks chart once; it is kept in the greeksChart field that inner
        /// tab 1 returns.
        /// </summary>
        private void CreateGreeksRealizedChart()
        {
            try
            {
                if (greeksChart != null) return;

                CtlStrategyGreeksChart chart = new CtlStrategyGreeksChart();
                ctlPortfolioHistoryDataColors.SetControlDock<Control>(chart, DockStyle.Fill, 1005, 904);
                chart.ForeColor = GetLookupColor('S', '\u001D');
                PayoffSettingsControl.SetDisplayType<CtlStrategyGreeksChart>(
                    chart, CtlStrategyGreeksChart.ChartType.REALIZED, 218, 145);
                ctlPayoffTemplateOpenInterest.SetPartStrategy<AbstractPartControl, StrategyContext>(chart, strategy, 716, 'ˆ');
                greeksChart = chart;

                IxroLio.Payoff.Resources.ctlSimplePayoff.HandleChartCommand<CtlStrategyGreeksChart>(greeksChart, 745, '˶');
                ColorSettingsPanel.RefreshPartControl<AbstractPartControl>(greeksChart, 820, 779);

                greeksChart.OnOpenSettings += OpenTemplateEditor;
                // Unlike the other charts, this one is added to ContentPanel rather than to a
                // panel held by ChartControls.
                ContentPanel.Controls.Add(greeksChart);
            }
            catch (Exception exception)
            {
                zalneBex.Logger.Iceberg.Error(exception);
            }
        }
        #endregion
    }
}
