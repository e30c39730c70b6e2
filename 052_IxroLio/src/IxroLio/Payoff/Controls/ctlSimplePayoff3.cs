/*
 * Holds part of a payoff chart control: fields for its chart series, strip lines, labels and
 * background calculation, plus properties that either pass settings through to the inner chart
 * view or read and write the current payoff state. Chart zoom, chart offset and the selected greek
 * are read and written under syncRoot. Setting a new strategy hands it to the trigger calculator,
 * sets the price formats, then resets the X zoom, applies the template and redraws, in that order.
 * The settings event updates its handler list with a lock-free compare-and-swap loop instead of a
 * lock.
 */
namespace IxroLio.Payoff.Controls
{
    using calneVo;
    using galdaLio;
    using galdaLio.Strategies;
    using IxroLio.Tools;
    using IxroLio.UI;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    public partial class ctlSimplePayoff : AbstractPartControl
    {
        private readonly ThreadSafeObject<PayoffState2> sharedState;
        private readonly ThreadSafeBool isRedrawing;

        private static readonly Color profitColor;
        private static readonly Color ColorGrid;
        private static readonly Color lossColor;

        /// <summary>
        /// Guards the chart zoom, the chart offset and strategyProperties in the accessors below;
        /// hold it only for the single read or write.
        /// </summary>
        private readonly object syncRoot;
        private double anchorX;

        private Control hostControl;
        private int sampleCount;
        private double axisMinimum;
        private double axisMaximum;
        private double priceStep;

        private bool isDirty;

        private StrategyContext.Properties strategyProperties;

        private int pointCount;

        private readonly List<PayoffPoint> payoffPoints;
        private Series payoffSeries;
        private Series breakEvenSeries;
        private Series CurrentPriceSeries;
        private Series currentSeries;
        private StripLine ProfitStripLine;
        private StripLine lowerStrip;
        private StripLine LossStripLine;
        private StripLine BreakEvenStripLine;
        private StripLine expiryStrip;
        private StripLine stripLine;
        private StripLine MarkerStripLine;
        private readonly StripLine ZeroLine;

        private beeUI.HorizontalValueMarker PriceMarker;

        private AutoResetEvent calcSignal;
        /// <summary>
        /// Backs the two analysis-date properties; while it is null those properties read
        /// DateTime.MinValue and ignore writes.
        /// </summary>
        private PayoffState ChartData;
        private readonly ThreadSafeBool isRunning;
        private TriggerLevelsCalculator triggerCalculator;
        /// <summary>
        /// Static, so one counter is shared by every instance of the control rather than kept per
        /// control.
        /// </summary>
        private static readonly ThreadSafeLong instanceCounter;
        /// <summary>
        /// A single thread slot shared by all instances, held in a thread-safe wrapper so it can be
        /// swapped from any thread.
        /// </summary>
        private static readonly ThreadSafeObject<Thread> workerThread;
        /// <summary>
        /// These static dictionaries are keyed by control instance, so they track controls across
        /// the whole process and can be used from several threads without extra locking.
        /// </summary>
        private static readonly ConcurrentDictionary<ctlSimplePayoff, int> Support;
        private static readonly ConcurrentDictionary<ctlSimplePayoff, int> activeInstances;
        private static readonly ConcurrentDictionary<ctlSimplePayoff, int> calcTokens;
        private EventHandler<EventArgs> changeHandler;
        private IContainer components;
        private ContextMenuStrip ChartContextMenu;
        private ToolStripSeparator menuSeparator;
        private SaveFileDialog saveImageDialog;
        private Label titleLabel;
        private Label breakEvenLabel;
        private Label greekLabel;
        private Label dateLabel;
        private Label footerLabel;
        private Label titleLabel2;
        private ToolTip toolTip;

        /// <summary>
        /// Returns the handle of the window that has keyboard focus in the calling thread's message
        /// queue, or zero if none does.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();

        /// <summary>
        /// Reads the zoom under syncRoot so a concurrent SetChartZoom cannot interleave with it;
        /// the offset accessors below follow the same pattern.
        /// </summary>
        private int GetChartZoom()
        {
            lock (syncRoot)
            {
                return chartView.Zoom;
            }
        }

        private void SetChartZoom(int value)
        {
            lock (syncRoot)
            {
                chartView.Zoom = value;
            }
        }

        private int GetChartOffset()
        {
            lock (syncRoot)
            {
                return chartView.Offset;
            }
        }

        private void SetChartOffset(int value)
        {
            lock (syncRoot)
            {
                chartView.Offset = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override StrategyContext Strategy
        {
            get => strategy;
            set
            {
                // A null assignment is ignored, and the previous strategy stays in place.
                if (value == null)
                {
                    return;
                }

                // A value whose hash code matches the current strategy's counts as unchanged, so
                // no reset or redraw happens.
                if (strategy != null && value.GetHashCode() == strategy.GetHashCode())
                {
                    return;
                }

                strategy = value;

                // The calculator gets the new strategy before the design-mode check, so it stays
                // in step even inside the designer.
                if (triggerCalculator != null)
                {
                    triggerCalculator.Strategy = value;
                }

                // In the designer the strategy is only stored; the formats, zoom reset, template
                // and redraw are skipped.
                if (base.DesignMode)
                {
                    return;
                }

                if (strategy != null && strategy.MainUnderlying != null)
                {
                    if (PriceMarker != null)
                    {
                        // The format is a decoded prefix followed by the underlying's decimal
                        // digit count; with 2 digits the appended text is "2".
                        PriceMarker.Format =
                            ctlXHistoryRiskReward.DecodeString(14, 3, 1851094513) +
                            strategy.MainUnderlying.PriceDecimalDigits.ToString();
                    }

                    if (chartView.ValueMarker != null)
                    {
                        chartView.ValueMarker.Format =
                            ctlXHistoryRiskReward.DecodeString(11, 8, 1851094522) +
                            strategy.UserDefinedMainUnderlying.PriceDecimalDigits.ToString();
                    }
                }

                // Zoom is reset before the template is applied and the chart is redrawn, so the
                // redraw uses the new strategy's range and settings.
                ResetXZoom();
                ApplyTemplate();
                FullRedraw();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasCrosshair
        {
            // Backed by isDirty. Setting it to false also calls UpdateAxes, while setting it to
            // true only stores the flag.
            get => this.isDirty;
            set
            {
                this.isDirty = value;
                if (!this.isDirty)
                {
                    this.UpdateAxes();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasInfoBar
        {
            // Reads true only outside design mode, with a strategy that has a payoff template
            // whose ShowInfoBar is set.
            get => !base.DesignMode && strategy != null && strategy.PayoffTemplate != null && strategy.PayoffTemplate.ShowInfoBar;
            set
            {
                if (base.DesignMode)
                {
                    return;
                }

                // Without a template there is nowhere to store the flag, so the info bar panel is
                // collapsed and the value is dropped.
                if (strategy == null || strategy.PayoffTemplate == null)
                {
                    this.chartView.ChartPanel.Height = 0;
                    return;
                }

                strategy.PayoffTemplate.ShowInfoBar = value;

                // The panel is 26 pixels tall when shown and collapses to zero height when hidden.
                this.chartView.ChartPanel.Height = value ? 26 : 0;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public double LastRedrawTime
        {
            // Stored on the chart view; only this control can set it.
            get => chartView.LastRedrawTime;
            private set => chartView.LastRedrawTime = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public StrategyContext.Properties SelectedGreek
        {
            get
            {
                lock (syncRoot)
                {
                    return strategyProperties;
                }
            }
            set
            {
                lock (syncRoot)
                {
                    strategyProperties = value;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime FixedAnalysisDate
        {
            // Expiry of the current payoff state, or DateTime.MinValue before any state exists.
            get => ChartData == null ? DateTime.MinValue : ChartData.Expiry;
            set
            {
                if (ChartData != null)
                {
                    ChartData.Expiry = value;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime AtNowAnalysisDate
        {
            // Start of the current payoff state, or DateTime.MinValue before any state exists.
            get => ChartData == null ? DateTime.MinValue : ChartData.Start;
            set
            {
                if (ChartData != null)
                {
                    ChartData.Start = value;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasSettingsMenu
        {
            get => this.chartView.SettingsMenuItem.Visible;
            set
            {
                // The separator is toggled together with the menu item, so it is never left
                // showing on its own.
                this.chartView.SettingsMenuItem.Visible = value;
                this.menuSeparator.Visible = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool CalculateSuspended
        {
            get => this.chartView.CalculateSuspended;
            set
            {
                this.chartView.CalculateSuspended = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasGammaScalping
        {
            get => this.chartView.HasGammaScalping;
            set
            {
                this.chartView.HasGammaScalping = value;
            }
        }

        public event EventHandler<EventArgs> OnOpenSettings
        {
            add
            {
                // Lock-free add: the loop combines value with a snapshot and publishes the result
                // only if the field still holds that snapshot. If another thread changed the field
                // in between, CompareExchange returns the newer list, and the loop retries with
                // it. For example, two threads adding handlers A and B at once end with a list
                // holding both, and neither add is lost.
                var CompareExchange = this.changeHandler;
                EventHandler<EventArgs> _new, __;

                while (true)
                {
                    __ = CompareExchange;
                    _new = (EventHandler<EventArgs>)Delegate.Combine(__, value);
                    CompareExchange = Interlocked.CompareExchange(ref this.changeHandler, _new, __);
                    if (CompareExchange == __)
                    {
                        break;
                    }
                }
            }
            remove
            {
                // Same retry loop as add. Delegate.Remove drops the last occurrence of value and
                // leaves the list as it is when value is not in it, so removing an unknown handler
                // changes nothing.
                var CompareExchange = this.changeHandler;
                EventHandler<EventArgs> _new, __;

                while (true)
                {
                    __ = CompareExchange;
                    // If value was the only handler, the result is null, and the event then has no
                    // subscribers.
                    _new = (EventHandler<EventArgs>)Delegate.Remove(__, value);
                    CompareExchange = Interlocked.CompareExchange(ref this.changeHandler, _new, __);

                    if (CompareExchange == __)
                    {
                        break;
                    }
                }
            }
        }
    }
}
