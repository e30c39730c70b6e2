// The forward test panel's (ctlForwardTest) way of taking a strategy, in no file, written
// from its pieces: setting Strategy starts a ContextHolder (ControlHelpers.ValueHelpers.cs, ControlHelpers.ResultPoster.cs) on the pool, which loads a suspended
// paper-trading copy of the strategy into the panel; its ResultPoster then leaves the views' column layouts in runState
// and posts the panel WM_USER + 1 (0x401), whose handler here takes them out (SnapshotHolder, DelegateCache's selector),
// shows the copy in the views and puts the test at the curve's first test bar (CompletionCapture).
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using galdaLio.Strategies;
using IxroLio.WhatIf;

namespace ForwardTestUi
{
    internal sealed partial class ControlHelpers
    {
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            get { return strategy; }
            set
            {
                try
                {
                    forwardTestState.IsStarted.Value = false;
                    ContextHolder holder = new ContextHolder { Context = value, Control = this };
                    // The views' column layouts are read while they still show the last copy, to be set again on the new one.
                    ResultPoster poster = new ResultPoster
                    {
                        Parent = holder,
                        StrategyProperties = strategyProperties.Strategy == null ? null : strategyProperties.GetColumnsLayout(),
                        SecurityProperties = mixedLegsPanel.Strategy == null ? null : mixedLegsPanel.GetColumnsLayout(),
                        TradeProperties = forwardTestState.strategyTrades.Strategy == null ? null : forwardTestState.strategyTrades.GetColumnsLayout()
                    };
                    ShowStrategy(null);
                    // The last copy goes as in the panel's dispose (ControlDisposer).
                    if (strategy != null)
                    {
                        ChartStyleHelper.ReleaseStrategy<StrategyContext>(strategy, 735, 700);
                        strategy.Dispose();
                        strategy = null;
                    }
                    if (value == null)
                    {
                        forwardTestState.IsStarted.Value = true;
                        return;
                    }
                    Task.Run(new Action(holder.Run)).ContinueWith(new Action<Task>(poster.PostResults));
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Iceberg.Error(ex);
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x401)
            {
                // Takes the posted results out of the slot, so each is shown once.
                SnapshotHolder snapshot = new SnapshotHolder();
                runState.TestAndSet(new Func<ForwardState, bool>(snapshot.CaptureSnapshot),
                    DelegateCache.SnapshotSelector ?? (DelegateCache.SnapshotSelector = new Func<ForwardState, ForwardState>(DelegateCache.Instance.SelectSnapshot)));
                if (snapshot.Snapshot != null)
                {
                    ShowResults(snapshot.Snapshot);
                    return;
                }
                // An empty slot: not this panel's message (under Mono the X11 driver's mouse-enter is 1025 too).
            }
            base.WndProc(ref m);
        }

        // Shows the copy the ContextHolder loaded in the views, with the layouts read before.
        private void ShowResults(ForwardState state)
        {
            try
            {
                if (strategy == null || !state.IsEnabled) return;
                ShowStrategy(strategy);
                if (state.StrategyProperties != null) strategyProperties.SetColumnsLayout(state.StrategyProperties);
                if (state.SecurityProperties != null) mixedLegsPanel.SetColumnsLayout(state.SecurityProperties);
                if (state.TradeProperties != null) forwardTestState.strategyTrades.SetColumnsLayout(state.TradeProperties);
                m_fullRedrawRequired = true;

                // The copy's extensions take their saved data a second after it loads (StrategyContext's SyncExtensionData, a
                // delayed action), so its forward curve is read after that, from the same queue.
                calneVo.DelayedActions.AddAction(1000, () => { if (!IsDisposed) BeginInvoke(new Action(() => StartCurve(state))); });
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        // Generates the copy's forward curve and, once its bars are there, moves the test to its first test bar and runs
        // the posted callback.
        private void StartCurve(ForwardState state)
        {
            try
            {
                if (strategy == null) return;
                Action started = () => { forwardTestState.IsStarted.Value = true; state.Callback?.Invoke(); };
                ForwardCurve curve = (strategy.FindExtension(typeof(WhatIfExtension)) as WhatIfExtension)?.ForwardCurve;
                if (curve == null)
                {
                    started();
                    return;
                }
                CompletionCapture completion = new CompletionCapture { Owner = this, Callback = started };
                if (curve.DataGenerated)
                {
                    PrepareForwardCurve(curve);
                    completion.Execute();
                    return;
                }
                EventHandler<EventArgs> generated = null;
                generated = (sender, e) =>
                {
                    curve.OnGenerateComplete -= generated;
                    if (!IsDisposed) BeginInvoke(new Action(completion.Execute));
                };
                curve.OnGenerateComplete += generated;
                PrepareForwardCurve(curve);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        private void ShowStrategy(StrategyContext context)
        {
            forwardTestState.curveEditor.Context = context;
            strategyProperties.Strategy = context;
            mixedLegsPanel.Strategy = context;
            forwardTestState.strategyTrades.Strategy = context;
            payoffChart.Strategy = context;
            chartPart.Strategy = context;
        }
    }
}
