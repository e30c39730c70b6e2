/*
 * Builds and tears down the chart and view controls hosted by this compound payoff control. Each
 * Init method creates its control only when the matching ChartControls slot is null, configures
 * it, stores it in that slot, subscribes this control's settings handlers and finally adds it to a
 * panel. Any exception is logged and swallowed. Each Release method reverses this: it detaches the
 * control from its parent, removes the handlers, hands the control to
 * ChartControls.PendingControls, nulls the reference and posts a window message to HWND. A
 * released slot is null again, so the matching Init can rebuild it.
 */
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using DevComponents.DotNetBar;
using IxroLio.GammaExposure.Views;
using IxroLio.OpenInterest.Views;
using IxroLio.Payoff.Forms;
using IxroLio.Payoff.Resources;
using IxroLio.UI;
using IxroLio.UI.Controls;
using Support;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IxroLio.Payoff.Controls

{
    public partial class ctlChartsCompound : AbstractPartControl
    {
        private void InitStrategyGreeksChart()
        {
            try
            {
                // This guard makes repeated calls harmless: once the slot holds a chart, nothing
                // is rebuilt or added to the panel a second time.
                if (ChartControls.TrackedGreeksChart != null)
                    return;

                CtlStrategyGreeksChart chart = new CtlStrategyGreeksChart();
                chart.Dock = DockStyle.Fill;
                chart.ForeColor = GetLookupColor('´', 'ú');
                PayoffSettingsControl.SetDisplayType(chart, CtlStrategyGreeksChart.ChartType.TOTALS, 661, 734);
                ctlPayoffTemplateOpenInterest.SetPartStrategy(chart, strategy, 540, 'Ȗ');
                // The chart is stored before the next two calls, because those calls take it from
                // ChartControls.TrackedGreeksChart rather than from the local variable.
                ChartControls.TrackedGreeksChart = chart;

                ctlSimplePayoff.HandleChartCommand(ChartControls.TrackedGreeksChart, 487, 'Ǹ');
                ColorSettingsPanel.RefreshPartControl(ChartControls.TrackedGreeksChart, 376, 327);

                // The chart is added to the panel last, so it only appears once configuration and
                // the settings subscription are done.
                ChartControls.TrackedGreeksChart.OnOpenSettings += OpenTemplateEditor;
                greeksPanel2.Controls.Add(ChartControls.TrackedGreeksChart);
            }
            catch (Exception ex)
            {
                // Errors are logged rather than rethrown, so the caller carries on even when the
                // chart was not added.
                Logger.Iceberg.Error(ex);
            }
        }

        private void InitRiskRewardChart()
        {
            try
            {
                if (ChartControls.HistoryRiskReward != null)
                    return;

                ctlXHistoryRiskReward chart = new ctlXHistoryRiskReward();
                chart.Dock = DockStyle.Fill;
                chart.ForeColor = GetLookupColor('Ο', 'ϑ');
                // These flags turn on the info bar, crosshair (following this control's
                // HasCrosshair), scales, settings menu and the timer that redraws historical data,
                // all before the chart is stored and templated.
                chart.InfoBarVisible = true;
                chart.DpdEnabled = true;
                chart.HasCrosshair = HasCrosshair;
                chart.ScalesEnabled = true;
                chart.SettingsMenuVisible = true;
                chart.TimerEnabled = true;
                chart.UseTimerToRedrawHistoricalData = true;
                ctlPayoffTemplateOpenInterest.SetPartStrategy(chart, strategy, 877, 'ͧ');
                ChartControls.HistoryRiskReward = chart;

                // The template is applied after the slot is assigned and before the color refresh,
                // so the refresh works on the templated chart.
                ChartControls.HistoryRiskReward.ApplyTemplate();
                ColorSettingsPanel.RefreshPartControl(ChartControls.HistoryRiskReward, 912, 943);

                ChartControls.HistoryRiskReward.OnOpenSettings += OpenTemplateEditor;
                riskRewardPanel.Controls.Add(ChartControls.HistoryRiskReward);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        private void InitOpenInterestView()
        {
            try
            {
                if (ChartControls.OpenInterestView != null)
                    return;

                // The nested view's tabs are placed across from the main tab strip. For example, a
                // main strip on the Left or Right gives Top, and a main strip on Top or Bottom
                // gives Left.
                eTabStripAlignment alignment;
                if (PayoffSettingsControl.GetTabAlignment(ChartControls.MainTabControl, 'ɻ', 566) == eTabStripAlignment.Left
                    || PayoffSettingsControl.GetTabAlignment(ChartControls.MainTabControl, '̩', 868) == eTabStripAlignment.Right)
                    alignment = eTabStripAlignment.Top;
                else
                    alignment = eTabStripAlignment.Left;

                CtlViewOpenInterest view = new CtlViewOpenInterest();
                view.Dock = DockStyle.Fill;
                SetTabAlignment(view, alignment, 145, 'Î');
                ctlPayoffTemplateOpenInterest.SetPartStrategy(view, strategy, 721, '˛');
                ChartControls.OpenInterestView = view;

                ChartControls.OpenInterestView.OnOpenSettings += OpenTemplateEditor;
                // Both handlers are attached to the same OnOpenSettings event. With an ordinary
                // multicast event they run in the order added: the template editor first, then the
                // open-interest handler.
                ChartControls.OpenInterestView.OnOpenSettings += OnOpenInterestSettingsChanged;

                // Auto-sizing runs before the view is added to openInterestPanel, so it is laid
                // out at its final size when first shown.
                ChartControls.OpenInterestView.ImmediateAutoSize();
                openInterestPanel.Controls.Add(ChartControls.OpenInterestView);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        private void InitGammaExposureView()
        {
            try
            {
                if (ChartControls.GammaExposureView != null)
                    return;

                eTabStripAlignment alignment;
                // The same rule as in InitOpenInterestView picks the tab side: main tabs on the
                // Left or Right give Top, otherwise Left.
                if (PayoffSettingsControl.GetTabAlignment(ChartControls.MainTabControl, 'Ĩ', 357) == eTabStripAlignment.Left
                    || PayoffSettingsControl.GetTabAlignment(ChartControls.MainTabControl, 'Ή', 964) == eTabStripAlignment.Right)
                    alignment = eTabStripAlignment.Top;
                else
                    alignment = eTabStripAlignment.Left;

                CtlViewGammaExposure view = new CtlViewGammaExposure();
                view.Dock = DockStyle.Fill;
                PayoffTemplateSettings.SetTabAlignment(view, alignment, 569, 'Ȃ');
                ctlPayoffTemplateOpenInterest.SetPartStrategy(view, strategy, 979, 'ϙ');
                // The crosshair setting is copied from HasCrosshair once, at creation. A later
                // change to HasCrosshair is not passed on to the view here.
                PayoffTemplateSettings.SetHasCrosshair(view, HasCrosshair, '4', 's');
                ChartControls.GammaExposureView = view;

                ChartControls.GammaExposureView.OnOpenSettings += OpenTemplateEditor;
                // Changes to the gamma view arrive through OnViewChanged, which is separate from
                // the OnOpenSettings subscription above it.
                ChartControls.GammaExposureView.OnViewChanged += OnGammaExposureSettingsChanged;
                ChartControls.GammaExposureView.ImmediateAutoSize();

                gammaPanel.Controls.Add(ChartControls.GammaExposureView);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        private void InitFuturesTermStructure()
        {
            try
            {
                if (ChartControls.FuturesTermStructure != null)
                    return;

                CtlFuturesTermStructure chart = new CtlFuturesTermStructure();
                chart.Dock = DockStyle.Fill;
                ctlPayoffTemplateOpenInterest.SetPartStrategy(chart, strategy, 747, 'ˡ');
                ChartControls.FuturesTermStructure = chart;

                ChartControls.FuturesTermStructure.OnOpenSettings += OpenTemplateEditor;
                ColorSettingsPanel.RefreshPartControl(ChartControls.FuturesTermStructure, 948, 907);

                // Unlike the other controls, this chart is hosted in footerPanel.
                footerPanel.Controls.Add(ChartControls.FuturesTermStructure);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        private void ReleaseFirstPortfolioChart()
        {
            if (portfolioHistoryChart == null)
                return;

            // The chart's status is read into chartStatus before the chart is detached and queued,
            // while the chart is still live and this field still refers to it.
            chartStatus = ColorSettingsPanel.GetChartStatus(portfolioHistoryChart, 409, 'Ʊ');
            if (portfolioHistoryChart.Parent != null)
                portfolioHistoryChart.Parent.Controls.Remove(portfolioHistoryChart);

            // Both editor handlers are removed so the chart keeps no reference back to this
            // control through either one. For a standard event, removing a handler that was never
            // added has no effect.
            portfolioHistoryChart.OnOpenSettings -= OpenHistoryEditor;
            portfolioHistoryChart.OnOpenSettings -= OpenTemplateEditor;

            // The chart is handed to PendingControls instead of being disposed here, and the field
            // is nulled so code checking portfolioHistoryChart treats it as released.
            ChartControls.PendingControls.Enqueue(portfolioHistoryChart);
            portfolioHistoryChart = null;

            // PostMessage queues the message and returns without waiting. Whatever HWND does with
            // it runs later from the message loop, after this method has finished.
            beeUI.UIExtensions.PostMessage(HWND, 1035u, IntPtr.Zero, IntPtr.Zero);
        }

        private void ReleaseSecondPortfolioChart()
        {
            if (PortfolioChartSecondary == null)
                return;

            // As with the first portfolio chart, the status is saved, here into
            // greeksHistoryStatus, before the chart leaves its parent.
            greeksHistoryStatus = ColorSettingsPanel.GetChartStatus(PortfolioChartSecondary, 853, 'ͽ');
            if (PortfolioChartSecondary.Parent != null)
                PortfolioChartSecondary.Parent.Controls.Remove(PortfolioChartSecondary);

            PortfolioChartSecondary.OnOpenSettings -= OpenHistoryEditor;
            PortfolioChartSecondary.OnOpenSettings -= OpenTemplateEditor;

            ChartControls.PendingControls.Enqueue(PortfolioChartSecondary);
            PortfolioChartSecondary = null;

            beeUI.UIExtensions.PostMessage(HWND, 1035u, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// This release does not save a status first, and it detaches only OpenTemplateEditor
        /// before queueing the view.
        /// </summary>
        private void ReleaseGreeksView()
        {
            if (ChartControls.GreeksView == null)
                return;

            if (ChartControls.GreeksView.Parent != null)
                ChartControls.GreeksView.Parent.Controls.Remove(ChartControls.GreeksView);

            ChartControls.GreeksView.OnOpenSettings -= OpenTemplateEditor;
            ChartControls.PendingControls.Enqueue(ChartControls.GreeksView);
            ChartControls.GreeksView = null;

            beeUI.UIExtensions.PostMessage(HWND, 1035u, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// This follows the same steps as ReleaseGreeksView, but for the greeksChart field rather
        /// than a ChartControls slot.
        /// </summary>
        private void ReleaseGreeksChart()
        {
            if (greeksChart == null)
                return;

            if (greeksChart.Parent != null)
                greeksChart.Parent.Controls.Remove(greeksChart);

            greeksChart.OnOpenSettings -= OpenTemplateEditor;
            ChartControls.PendingControls.Enqueue(greeksChart);
            greeksChart = null;

            beeUI.UIExtensions.PostMessage(HWND, 1035u, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Nulling ChartControls.TrackedGreeksChart clears the guard in InitStrategyGreeksChart, so
        /// the next call there builds a new chart.
        /// </summary>
        private void ReleaseTrackedGreeksChart()
        {
            if (ChartControls.TrackedGreeksChart == null)
                return;

            if (ChartControls.TrackedGreeksChart.Parent != null)
                ChartControls.TrackedGreeksChart.Parent.Controls.Remove(ChartControls.TrackedGreeksChart);

            ChartControls.TrackedGreeksChart.OnOpenSettings -= OpenTemplateEditor;
            ChartControls.PendingControls.Enqueue(ChartControls.TrackedGreeksChart);
            ChartControls.TrackedGreeksChart = null;

            beeUI.UIExtensions.PostMessage(HWND, 1035u, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Nulling ChartControls.HistoryRiskReward lets InitRiskRewardChart create and add a fresh
        /// chart on its next call.
        /// </summary>
        private void ReleaseRiskRewardView()
        {
            if (ChartControls.HistoryRiskReward == null)
                return;

            if (ChartControls.HistoryRiskReward.Parent != null)
                ChartControls.HistoryRiskReward.Parent.Controls.Remove(ChartControls.HistoryRiskReward);

            ChartControls.HistoryRiskReward.OnOpenSettings -= OpenTemplateEditor;
            ChartControls.PendingControls.Enqueue(ChartControls.HistoryRiskReward);
            ChartControls.HistoryRiskReward = null;

            beeUI.UIExtensions.PostMessage(HWND, 1035u, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
