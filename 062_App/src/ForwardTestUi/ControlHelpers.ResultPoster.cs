/*
 * Builds a forward-test strategy for the control and keeps the state that its callbacks need. Run
 * saves the holder's context to a temporary file and loads it back into Control.strategy. It then
 * switches the loaded strategy to paper-trading order placement, recalculates it, stops real time,
 * marks its securities for what-if analysis and cancels its open trades. The nested classes hold
 * values for later callbacks. ExtensionHandler places workflow orders as paper trades again
 * whenever data is set, and ResultPoster hands results to the UI thread through a posted window
 * message. RunContext waits for the forward test to start, speeds up the refresh timer, and
 * ResetTimer later restores it.
 */
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Trades;
using IxroLio.UI;
using IxroLio.WhatIf.Resources;
using IxroLio.Workflow;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ForwardTestUi
{
    internal sealed partial class ControlHelpers : IxroLio.UI.AbstractPartControl
    {
        private sealed partial class ContextHolder
        {
            // Methods
            internal void Run()
            {
                // The handler is created first so that its Parent link lets HandleSetData reach
                // the control once the handler is subscribed further down.
                ExtensionHandler handler = new ExtensionHandler();
                handler.Parent = this;
                string path = ChartHelper.GetStoragePath(683, '˙');
                try
                {
                    // The load runs only when the save reports success, so a failed save leaves
                    // Control.strategy as it was before this call.
                    if (ChartHelper.SaveStrategyToFile(this.Context, path, StrategyContext.DEFAULT_SAVE_VERIFY, true, true, 34, '\u001A'))
                    {
                        // The file is read back only if it exists after this fixed pause;
                        // otherwise the strategy is left untouched.
                        ControlHelpers.WaitForTask(ChartHelper.CreateDelayTask(250, 585, 615), 117, 43);
                        if (ChartHelper.FileExists(path, 20, 55))
                        {
                            this.Control.strategy = ctlForwardTest.LoadStrategyContext(path, 925, 'σ');
                        }
                    }
                }
                finally
                {
                    // This cleanup runs even when the save or load throws, so the temporary file
                    // is removed on every path out of the try block.
                    if (ChartHelper.FileExists(path, 925, 958))
                    {
                        ControlHelpers.DeleteFile(path, 318, 324);
                    }
                }

                // A null strategy here means the save failed, the file was missing, or the load
                // returned nothing. A recorded load/save exception is rethrown; with none
                // recorded, Run returns quietly and skips all later setup.
                if (this.Control.strategy == null)
                {
                    Exception error = ChartStyleHelper.GetLastLoadSaveException('ǫ', 387);
                    if (error != null)
                    {
                        throw error;
                    }
                    return;
                }

                // The strategy is suspended before its data and settings are changed below.
                ControlHelpers.SetSuspended(this.Control.strategy, true, 'ͅ', '̑');
                ControlHelpers.CopyContextData(this.Control.strategy, this.Context, true, 'ś', 347);
                galdaLio.Strategies.StrategySettings settings = ControlHelpers.GetSettings(this.Control.strategy, 298, 350);
                // Every settings change is skipped when the loaded strategy has no settings
                // object.
                if (settings != null)
                {
                    ChartStyleHelper.SetStrategyFlags(settings, true, 'ʈ', 'ʪ');
                    ChartStyleHelper.SetStrategyFlags(settings, false, 'f', 'E');
                    ChartStyleHelper.SetStrategyFlags(settings, true, '°', '\u0094');
                    ChartStyleHelper.SetHedgingPlaceMode(settings, AutoOrdersPlaceMode.AUTO_PLACE_PAPERTRADING, '®', 'ª');
                    ChartHelper.ApplyVerificationSettings(settings, false, '͍', 846);
                    ChartHelper.ApplyVerificationSettings(settings, false, 'ȸ', 572);
                    ChartHelper.ApplyVerificationSettings(settings, false, '³', 182);
                    ChartHelper.ApplyVerificationSettings(settings, false, 'Ϋ', 941);
                    ChartStyleHelper.SetStrategyFlags(settings, false, '˰', '˕');
                    ChartHelper.ApplyVerificationSettings(settings, false, 'ρ', 966);
                    ctlForwardTest.SetMarketSessionTimesMode(settings, StrategyMarketSessionTimesMode.ALWAYS_ON, 952, 'Ϣ');
                }
                PayoffChartTemplate template = ctlForwardTest.GetPayoffTemplate(this.Control.strategy, 371, 'ň');
                if (template != null)
                {
                    ChartHelper.SetShowGreek(template, false, 355, 272);
                }

                // The "as" cast gives null when the extension found is not a WorkflowExtension,
                // and all the workflow handling below then does nothing.
                handler.Extension = ChartHelper.FindStrategyExtension(this.Control.strategy, typeof(WorkflowExtension), 137, 238) as WorkflowExtension;
                if (handler.Extension != null)
                {
                    // The handler is subscribed before the items are changed, so items that arrive
                    // later through OnSetData are also set to paper trading. Nothing in this code
                    // removes the subscription.
                    handler.Extension.OnSetData += new EventHandler<EventArgs>(handler.HandleSetData);
                    if ((handler.Extension.Manager != null) && (handler.Extension.Manager.Items != null))
                    {
                        foreach (KeyValuePair<Guid, WorkflowItem> pair in handler.Extension.Manager.Items)
                        {
                            if (pair.Value == null)
                            {
                                continue;
                            }
                            // This is the same loop as in HandleSetData. Every non-null item is
                            // set to paper-trading placement, and null entries are skipped.
                            pair.Value.OrdersPlaceMode = AutoOrdersPlaceMode.AUTO_PLACE_PAPERTRADING;
                        }
                    }
                }

                if ((handler.Extension != null) && (handler.Extension.Manager != null))
                {
                    // The manager is turned on only after each item's placement mode has been set.
                    handler.Extension.Manager.Enabled = true;
                }
                // The strategy is flagged as changed and recalculated at its preferred analysis
                // date before real-time updates are stopped.
                this.Control.strategy.Changed = true;
                this.Control.strategy.Calculate(this.Control.strategy.GetPreferredAnalysisDate(), StrategyCalculationMode.CALCULATE_NORMAL);
                this.Control.strategy.StopRealTime();
                if (this.Control.strategy.Securities != null)
                {
                    foreach (Security security in this.Control.strategy.Securities)
                    {
                        if ((security != null) && !security.IsDisposed)
                        {
                            security.WhatIfAnalysis = true;
                        }
                    }
                }
                this.Control.historyItems.Clear();
                // The control's history is cleared, and each trade that is not yet finalized is
                // cancelled.
                foreach (Trade trade in this.Control.strategy.GetAllNonFinalizedTrades(false))
                {
                    trade.Cancel();
                }
            }
        }

        /// <summary>
        /// Carries the result lists and the parent holder into a task continuation that sends them
        /// to the control.
        /// </summary>
        private sealed class ResultPoster
        {
            // Fields
            public List<StrategyContext.Properties> StrategyProperties;
            public List<Security.Properties> SecurityProperties;
            public List<Trade.Properties> TradeProperties;
            public ControlHelpers.ContextHolder Parent;

            // Methods
            internal void PostResults(Task task)
            {
                // No results are stored or posted once the control has been disposed.
                if (this.Parent.Control.IsDisposed)
                {
                    return;
                }
                ControlHelpers.ForwardState state = new ControlHelpers.ForwardState {
                    IsEnabled = true,
                    StrategyProperties = this.StrategyProperties,
                    SecurityProperties = this.SecurityProperties,
                    TradeProperties = this.TradeProperties,
                    Callback = this.Parent.Callback
                };
                // The state is stored before the message is posted, so the code that handles the
                // message can read it from runState.
                this.Parent.Control.runState.Value = state;
                // PostMessage queues the message and returns at once. 0x401 is one above the
                // Windows WM_USER base, so it is an application-defined message.
                beeUI.UIExtensions.PostMessage(this.Parent.Control.HWND, 0x401, IntPtr.Zero, IntPtr.Zero);
            }
        }

        private sealed class ExtensionHandler
        {
            // Fields
            public WorkflowExtension Extension;
            public ControlHelpers.ContextHolder Parent;

            // Methods
            internal void HandleSetData(object sender, EventArgs e)
            {
                if ((this.Extension.Manager != null) && (this.Extension.Manager.Items != null))
                {
                    foreach (KeyValuePair<Guid, WorkflowItem> pair in this.Extension.Manager.Items)
                    {
                        if (pair.Value == null)
                        {
                            continue;
                        }
                        pair.Value.OrdersPlaceMode = AutoOrdersPlaceMode.AUTO_PLACE_PAPERTRADING;
                    }
                }
                // Each time data is set, the chart part is pointed at the extension's current
                // manager.
                this.Parent.Control.chartPart.Manager = this.Extension.Manager;
            }
        }

        /// <summary>
        /// Holds one trade id so that MatchesTrade can be used as a predicate that picks the trade
        /// with that id.
        /// </summary>
        private sealed class TradeIdFilter
        {
            // Fields
            public Guid TargetId;

            // Methods
            internal bool MatchesTrade(Trade trade) =>
                (ChartHelper.GetTradeObjectId(trade, 615, 'ɖ') == this.TargetId);
        }

        /// <summary>
        /// Shared state for one forward-test run. ApplyTimerInterval must run before ResetTimer so
        /// that SavedInterval holds the interval to restore.
        /// </summary>
        private sealed class RunContext
        {
            // Fields
            public StrategyContext Strategy;
            public int StartTicks;
            public int SavedInterval;
            public ControlHelpers Owner;

            // Methods
            internal void ApplyTimerInterval()
            {
                this.StartTicks = ctlForwardTest.GetTickCountValue('Ƴ', 'Ƅ');
                // The loop polls every 100 ms until the test starts or more than 10000 ticks have
                // passed. For example, a start at 5000 gives up once the tick count passes 15000.
                while ((ctlForwardTest.GetTickCountValue('4', '\u0003') - this.StartTicks <= 10000)
                    && !ctlForwardTest.GetThreadSafeBoolValue(this.Owner.forwardTestState.IsStarted, 923, 'ϰ'))
                {
                    ControlHelpers.WaitForTask(ChartHelper.CreateDelayTask(100, 493, 451), 713, 663);
                }
                if (ctlForwardTest.GetThreadSafeBoolValue(this.Owner.forwardTestState.IsStarted, 605, 'ȶ'))
                {
                    // This happens only if the test started within the wait. The old interval is
                    // saved, the timer is set to 1 so it fires almost at once, and the workflow
                    // items are run.
                    this.SavedInterval = this.Owner.refreshTimer.Interval;
                    this.Owner.refreshTimer.Interval = 1;
                    this.Owner.RunWorkflowItems();
                }
            }

            internal void ResetTimer()
            {
                // Marks the run as stopped before the timer and chart are reset.
                this.Owner.forwardTestState.IsRunning = false;
                // Puts back the interval saved in ApplyTimerInterval. If ApplyTimerInterval never
                // got past its wait, SavedInterval is still zero and the interval is left as it is.
                if (this.SavedInterval > 0)
                {
                    this.Owner.refreshTimer.Interval = this.SavedInterval;
                }
                this.Owner.forwardTestState.Chart.RefreshChartSeries();
                // The chart marker moves to the last run time, which is then cleared to
                // DateTime.MinValue.
                this.Owner.forwardTestState.Chart.MarkerDate = this.Owner.lastRunTime;
                this.Owner.lastRunTime = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Records the control's current strategy into the shared RunContext, along with whether
        /// the chart part is active.
        /// </summary>
        private sealed class StrategyCapture
        {
            // Fields
            public bool IsEnabled;
            public ControlHelpers.RunContext Parent;

            // Methods
            internal void CaptureStrategy()
            {
                this.Parent.Strategy = this.Parent.Owner.strategy;
                this.IsEnabled = this.Parent.Owner.chartPart.IsActive;
            }
        }

        private sealed class TimestampCapture
        {
            // Fields
            public DateTime Timestamp;
            public bool IsActive;
            public ControlHelpers.RunContext Parent;

            // Methods
            internal void CaptureTimestamp()
            {
                // Captures the current bar date and the running flag together.
                this.Timestamp = this.Parent.Owner.GetCurrentBarDate();
                this.IsActive = this.Parent.Owner.forwardTestState.IsRunning;
            }
        }

        private sealed partial class CompletionCapture
        {
            // Fields
            public ControlHelpers Owner;
            public Action Callback;
            public Action CachedAction;

            // Methods
            internal void Execute()
            {
                // The delegate is created on the first call and reused on later calls, so every
                // Execute passes the same Action instance.
                if (this.CachedAction == null)
                {
                    this.CachedAction = new Action(this.RunCompletion);
                }
                this.Owner.ExecuteInContext(this.Owner.strategy, this.CachedAction);
            }
        }
    }
}
