/*
 * Extends the risk-reward history chart control with its teardown, its window-message dispatch,
 * its strategy event handlers and its sizing and redraw overrides. Work sent to the control's
 * window arrives as numbered messages, and WndProc routes each one to chart refresh, series
 * building, payoff rendering, timer work or double-click handling on the window's thread. The two
 * strategy handlers only set m_fullRedrawRequired. INT_FullRedraw updates the tooltip and chart
 * state for the current strategy, while INT_Redraw drains the shared pendingUpdates queue into the
 * series and tints the second chart area. Dispose stops the timer and the session, then releases
 * calculators, series, event subscriptions and references.
 */
using galdaLio.Underlyings;
using IxroLio.Payoff.Forms;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward : IxroLio.UI.AbstractPartControl
    {
        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disabled first so that no timer tick starts chart work while the objects below
                // are being released.
                refreshTimer.Enabled = false;

                // STOP THE HISTORY SESSION
                if (chartContext.SessionId != Guid.Empty)
                {
                    // The session is stopped only when one exists, and resetting the id to
                    // Guid.Empty afterwards marks it as stopped.
                    ctlPayoffTemplateOpenInterest.StopHistoryContext(chartContext.SessionId, 'ɇ', 554);
                    chartContext.SessionId = Guid.Empty;

                    // DISCARD THE UPDATES STILL WAITING
                    while (pendingUpdates.Count > 0)
                    {
                        PendingUpdate discarded;
                        // Dequeued items are dropped unused, and the loop ends once Count reaches
                        // zero.
                        pendingUpdates.TryDequeue(out discarded);
                    }
                }

                if (chartContext.Calculator != null)
                {
                    chartContext.Calculator.Dispose();
                    chartContext.Calculator = null;
                }

                if (redrawSignal != null)
                {
                    redrawSignal.Dispose();
                    redrawSignal = null;
                }

                if (chartContext.TriggerCalculator != null)
                {
                    // The trigger calculator is passed to CalculateAndRelease instead of being
                    // disposed here, and the field is then cleared so it cannot be used again.
                    ctlPayoffTemplateOpenInterest.CalculateAndRelease(chartContext.TriggerCalculator, 558, 575);
                    chartContext.TriggerCalculator = null;
                }

                // CLEAN UP CHART SERIES
                ClearSeries();
                ClearSeries2();
                ClearSeries3();
                ClearSeries4();

                if (seriesState != null)
                {
                    seriesState.Dispose();
                }

                if (chartState != null)
                {
                    chartState.Dispose();
                }

                seriesState = null;
                chartState = null;

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                periodicity = null;
                chartContext.BarSeries = null;

                // Removing the handlers drops the strategy's delegate references to this control,
                // so the strategy can no longer call into a disposed control.
                if (this.strategy != null)
                {
                    // UNSUBSCRIBE STRATEGY EVENTS
                    this.strategy.OnSecurityAdded -= HandleSecurityAdded;
                    this.strategy.OnMainUnderlyingChanged -= HandleMainUnderlyingChanged;
                }

                // EXPLICITELY REMOVING STRATEGY REFERENCE
                strategy = null;

                if (pendingUpdates != null)
                {
                    PendingUpdate remaining;
                    // Empties whatever is still queued, whether or not a history session existed
                    // above.
                    while (pendingUpdates.TryDequeue(out remaining))
                    {
                    }
                }

                pendingUpdates = null;
                ownerForm = null;
                chartContext.Timer = null;
                InfoBar = null;
            }

            // CALL PARENT CLASS
            base.Dispose(disposing);
        }

        #endregion

        #region INTERNAL METHODS
        protected override void WndProc(ref Message m)
        {
            // Each handled message number does its work on the window's thread and returns without
            // calling the base procedure, while any other message falls through to base.WndProc.
            switch (m.Msg)
            {
                case 1025:
                    RefreshChart();
                    return;

                case 1026:
                    {
                        // The tuple returned by Set(null) is the series data, and when it is null
                        // no series is built.
                        Tuple<ConcurrentDictionary<double, double>, ConcurrentDictionary<double, double>, double> seriesData = chartContext.DpdCache.Set(null);
                        if (seriesData != null)
                        {
                            BuildSeries(seriesData.Item1, seriesData.Item2, seriesData.Item3);
                        }
                        return;
                    }

                case 1027:
                    {
                        // Same pattern for the chart state: a non-null result from Set(null) is
                        // rendered, and a null one skips rendering.
                        ChartState state = sharedState.Set(null);
                        if (state != null)
                        {
                            RenderPayoffChart(state);
                        }
                        return;
                    }

                case 1028:
                    DoTimerWork();
                    return;

                case 1029:
                    RaiseChartDoubleClick();
                    return;
            }

            base.WndProc(ref m);
        }

        private void HandleSecurityAdded(object sender, EventArgs e)
        {
            galdaLio.Underlyings.Underlying sender_obj = sender as galdaLio.Underlyings.Underlying;
            // The as-cast gives null for a sender that is not an Underlying, and null fails the
            // is-check, so both cases return here.
            if (!(sender_obj is galdaLio.Underlyings.Underlying))
            {
                return;
            }

            if (this.strategy == null)
            {
                return;
            }

            if (this.strategy.MainUnderlying == null)
            {
                return;
            }

            // Compared by reference, so only the strategy's current main underlying causes a full
            // redraw to be flagged.
            if (sender_obj != this.strategy.MainUnderlying)
            {
                return;
            }

            m_fullRedrawRequired = true;
        }
        private void HandleMainUnderlyingChanged(object sender, Underlying e)
        {
            // Any change of main underlying flags a full redraw, whatever the new value in e is.
            m_fullRedrawRequired = true;
        }
        protected override void INT_AutoSize()
        {
            bool isRightAxisNecessary = false;
            System.Drawing.Size controlSize = this.Size;
            // Labels need a height above 300, so they are hidden at a height of 300 and shown at
            // 301.
            if (controlSize.Height > 300)
            {
                isRightAxisNecessary = true;
            }

            foreach (ChartArea axisArea in this.chart.ChartAreas)
            {
                // Applies to the X axis labels of every chart area.
                axisArea.AxisX.LabelStyle.Enabled = isRightAxisNecessary;
            }
        }
        protected override void INT_FullRedraw()
        {
            // CHECK STRATEGY NULL POINTER ACCESS
            // BECAUSE WE USE TIMER THREADS IT IS POSSIBLE TO EXECUTE THIS WHEN THE STRATEGY IS NULL, THIS WAY WE PREVENT EXCEPTIONS
            if (strategy == null)
            {
                return;
            }
            // When this flag is set for the strategy, nothing below runs, so the tooltip, the
            // interval and the chart state are all left unchanged.
            if (Support.OpenInterestPayoffPanel.GetFullRecalcFlag(strategy, 330, 317))
            {
                return;
            }

            // SET THE TOOLTIP ON THE CHART BASED ON THIS LATEST UNDERLYING
            Underlying mainUnderlying = strategy.MainUnderlying;
            // A missing main underlying clears the tooltip by passing null text.
            chartContext.ToolTipHelper.SetToolTip((Control)chart, mainUnderlying == null ? null : IxroLio.Payoff.Resources.ctlSimplePayoff.GetSecurityName(mainUnderlying, 744, 'ʖ'));

            // RESTART THREAD INTERVALS
            refreshTimer.Interval = 50;

            UpdateChartState();
        }

        protected override void INT_Redraw()
        {
            // PERIODIC REDRAWS
            // NOTE: In realtime it takes too long to redraw the entire strategy historical metrics charts everytime a new candle closes
            //       The periodic redraw timer does it instead
            if (UseTimerToRedrawHistoricalData == true)
            {
                return;
            }

            bool isFirstUpdate = true;
            PendingUpdate pendingUpdate;

            // APPLY EVERY UPDATE WAITING IN THE QUEUE
            while (pendingUpdates.Count > 0)
            {
                // A failed dequeue ends the loop even if Count was positive when it was checked.
                if (pendingUpdates.TryDequeue(out pendingUpdate) == false)
                {
                    break;
                }

                if (pendingUpdate == null)
                {
                    // Null entries are skipped and do not count as the first update, so suspension
                    // starts only with a real update.
                    continue;
                }

                // Suspending once for the whole batch lets every queued tick be added to
                // callSeries without a repaint for each point.
                if (isFirstUpdate == true)
                {
                    // STOP AUTOMATIC CONTROL REDRAWS UNTIL ALL UPDATES ARE APPLIED
                    seriesState.callSeries.Points.SuspendUpdates();
                }

                UpdateRiskRewardSeries(pendingUpdate.Tick, pendingUpdate.TickIndex);
                isFirstUpdate = false;
            }

            // isFirstUpdate is still true when nothing was applied, so ResumeUpdates runs only if
            // SuspendUpdates did, which keeps the two calls paired.
            if (isFirstUpdate == false)
            {
                // RESUME NORMAL OPERATIONS
                seriesState.callSeries.Points.ResumeUpdates();
            }

            // MARK THE CHART GREEN WHEN THE STRATEGY CAN ONLY WIN
            if (ctlChartsCompound.GetStrategyValue(strategy, 912, 948) > 0d)
            {
                // A light canvas gets pale green 207,255,207 (luminance above 127, for example
                // 200), and a dark canvas gets 0,48,0.
                Color profitColor = calneVo.Extensions.Luminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127
                    ? Color.FromArgb(207, 255, 207)
                    : Color.FromArgb(0, 48, 0);
                // Only the second chart area is tinted, and both the main and the secondary
                // background color are set to the same value.
                chart.ChartAreas[1].BackColor = profitColor;
                chart.ChartAreas[1].BackSecondaryColor = profitColor;
            }

            // MARK THE CHART RED WHEN THE STRATEGY CAN ONLY LOSE
            if (strategy.MaxProfit < 0d)
            {
                // Checked after the green case, so when both conditions hold the red tint set here
                // is the one that remains.
                Color lossColor = calneVo.Extensions.Luminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127
                    ? Color.FromArgb(255, 207, 207)
                    : Color.FromArgb(48, 0, 0);
                chart.ChartAreas[1].BackColor = lossColor;
                chart.ChartAreas[1].BackSecondaryColor = lossColor;
            }
        }
        #endregion
    }
}
