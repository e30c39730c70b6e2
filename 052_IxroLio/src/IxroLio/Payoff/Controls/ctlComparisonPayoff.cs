/*
 * A Windows Forms chart control that compares the payoff of a main strategy with other working
 * strategies. Assigning Strategy works out a price precision from the main underlying and writes
 * it into the marker formats. It then applies the template and redraws. The visibility properties
 * keep several context-menu check states consistent with each other. ApplyState copies a
 * ComparisonState snapshot into the labels and, while the crosshair is on, schedules a single
 * redraw on a timer. The strategy list and the active index are read and written under lock(this),
 * and subscriptions to the settings event use lock-free compare-and-swap loops.
 */
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.Threading;
using System.Globalization;
using IxroLio.Payoff.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using galdaLio.Strategies;
using calneVo;
using IxroLio.UI;
using System.Windows.Forms;
using System;
using beeUI;
using System.Runtime.InteropServices;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        /// <summary>
        /// Backing delegate for OnChartSettingsChanged. It is replaced as a whole by the add and
        /// remove loops below, never changed in place.
        /// </summary>
        private EventHandler changeHandler;
        private readonly ThreadSafeObject<ComparisonState> sharedState;
        private List<StrategyContext> strategyContexts;
        private readonly Series primarySeries;
        private readonly Series secondarySeries;
        private readonly Series MarkerSeries;
        private readonly StripLine expiryStripLine;
        private readonly StripLine PriceMarkerLine;
        private readonly StripLine lowerStripLine;
        private readonly StripLine excursionLine;
        private Control activeControl;
        private double lastPrice;
        private int dragIndex;
        private double anchorValue;
        private double lastCursorY;
        private double endPrice;
        private bool excursionEnabled;
        private readonly CrossHairHelper crossHairHelper;
        private readonly HorizontalValueMarker priceMarker;
        private readonly StripLine cursorStripLine;
        private string captionText;
        private double CurrentPrice;
        private readonly ThreadSafeBool busyFlag;
        private AutoResetEvent redrawSignal;
        private AutoResetEvent redrawSignal2;
        private AutoResetEvent dataReadyEvent;
        private readonly PayoffState calculator;
        private double currentSpot;
        private int selectedIndex;
        private Color lineColor;
        private bool montecarloVisibleValue;
        private Color accentColor;
        private Color excursionColorValue;
        private int excursionDaysValue;
        private IContainer components;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Label statusLabel2;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.DataVisualization.Charting.Chart payoffChart;
        private System.Windows.Forms.ContextMenuStrip chartContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mainStrategyItem;
        private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
        private System.Windows.Forms.Label crosshairLabel;
        private System.Windows.Forms.ToolStripMenuItem exportMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetMenuItem;
        private DevComponents.DotNetBar.PanelEx legendPanel;
        private System.Windows.Forms.Panel controlsPanel;
        private System.Windows.Forms.Label legendLabel;
        private DevComponents.DotNetBar.Controls.ComboBoxEx strategyComboBox;
        private DevComponents.DotNetBar.Controls.ComboBoxEx StrategyComboBox;
        private DevComponents.DotNetBar.Controls.ComboBoxEx expiryComboBox;
        private System.Windows.Forms.Panel chartPanel;
        private System.Windows.Forms.Panel chartPanel2;
        private System.Windows.Forms.Panel leftPanel;
        private System.Windows.Forms.Panel rightPanel;
        private System.Windows.Forms.Label priceLabel;
        private System.Windows.Forms.Label summaryLabel;
        private ctlPayoffTemplateGammaExposure.ChartControls exposure;

        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();

        /// <summary>
        /// Subscribing and unsubscribing are lock-free, so concurrent callers cannot lose each
        /// other's handlers. Each attempt builds a new combined or reduced delegate.
        /// CompareExchange installs it only if the field still holds the delegate the attempt
        /// started from.
        /// </summary>
        public event EventHandler OnChartSettingsChanged
        {
            add
            {
                EventHandler current = this.changeHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    // CompareExchange returns the value the field held. If another thread changed
                    // changeHandler in between, current differs from previous and the loop retries
                    // with that newer delegate. On success the two are equal and the loop ends.
                    current = Interlocked.CompareExchange(ref this.changeHandler, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler current = this.changeHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref this.changeHandler, reduced, previous);
                }
                while (current != previous);
            }
        }

        public override StrategyContext Strategy
        {
            get
            {
                return strategy;
            }
            set
            {
                // The defaults of zero digits and zero tick apply when the strategy has no main
                // underlying.
                int num = 0;
                double num1 = 0.0;
                strategy = value;
                if (!base.DesignMode && strategy != null)
                {
                    if (strategy.MainUnderlying != null)
                    {
                        num = strategy.MainUnderlying.PriceDecimalDigits;
                        num1 = strategy.MainUnderlying.MinTick;
                        // A min tick of zero, or one too small to measure, is skipped, so the
                        // underlying's own PriceDecimalDigits stays in force.
                        if (Math.Abs(num1) > double.Epsilon)
                        {
                            int num2 = this.CountDecimalDigits(num1);
                            // A count from the tick is used only if it lies between 1 and 14 and
                            // exceeds the underlying's digits. For example, with
                            // PriceDecimalDigits 2 and a count of 3 reported for the tick, num
                            // becomes 3. A count of 1 leaves num at 2.
                            if (num2 > 0 && num2 < 15 && num2 > num)
                            {
                                num = num2;
                            }
                        }
                    }
                    if (this.exposure.SpotMarker != null)
                    {
                        // Both marker formats are a decoded prefix followed by the digit count, so
                        // the spot marker and price marker show prices with the same number of
                        // decimals.
                        this.exposure.SpotMarker.Format = ctlXHistoryRiskReward.DecodeString(5, 7, 1851094517) + num.ToString();
                    }
                    if (this.priceMarker != null)
                    {
                        this.priceMarker.Format = ctlXHistoryRiskReward.DecodeString(3, 2, 1851094512) + num.ToString();
                    }
                    // The template is applied before the full redraw, so the redraw runs with the
                    // new strategy's template in place. Assigning null, or assigning in design
                    // mode, stores the value but applies and redraws nothing.
                    this.ApplyTemplate();
                    this.FullRedraw();
                }
            }
        }

        /// <summary>
        /// The lock only covers swapping the reference. The getter returns the same list object, so
        /// changes a caller makes to its contents are not guarded by this lock.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<StrategyContext> WorkingStrategies
        {
            get
            {
                lock (this)
                {
                    return this.strategyContexts;
                }
            }
            set
            {
                lock (this)
                {
                    this.strategyContexts = value;
                }
            }
        }

        /// <summary>
        /// The crosshair flag lives on the exposure helper. Turning it off also resets the strip
        /// offset, while turning it on only sets the flag.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasCrosshair
        {
            get
            {
                return this.exposure.IsRendering;
            }
            set
            {
                this.exposure.IsRendering = value;
                if (!this.exposure.IsRendering)
                {
                    this.ResetStripOffset();
                }
            }
        }

        /// <summary>
        /// The setting is stored in the current strategy's payoff template, and the bottom panel is
        /// shown at 26 pixels high or collapsed to 0. Without a strategy or template the value is
        /// dropped and the panel collapses. The getter then reports false, as it also does in
        /// design mode.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasInfoBar
        {
            get
            {
                if (!base.DesignMode && base.Strategy != null && base.Strategy.PayoffTemplate != null)
                {
                    return base.Strategy.PayoffTemplate.ShowInfoBar;
                }
                return false;
            }
            set
            {
                if (!base.DesignMode)
                {
                    if (base.Strategy != null && base.Strategy.PayoffTemplate != null)
                    {
                        base.Strategy.PayoffTemplate.ShowInfoBar = value;
                        this.bottomPanel.Height = (value ? 26 : 0);
                        return;
                    }
                    this.bottomPanel.Height = 0;
                }
            }
        }

        /// <summary>
        /// Reads and writes of the active index are serialized on the same lock as
        /// WorkingStrategies.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CurrentStrategyIndex
        {
            get
            {
                lock (this)
                {
                    return this.exposure.ActiveIndex;
                }
            }
            set
            {
                lock (this)
                {
                    this.exposure.ActiveIndex = value;
                }
            }
        }

        /// <summary>
        /// Hiding the main strategy also hides its legs. Showing it again does not restore the
        /// legs, which must be turned on separately.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MainStrategyVisible
        {
            get
            {
                return this.mainStrategyItem.Checked;
            }
            set
            {
                this.mainStrategyItem.Checked = value;
                if (!value)
                {
                    this.MainStrategyLegsVisible = false;
                }
            }
        }

        /// <summary>
        /// The legs flag is kept in exposure.ZoomMenuItem. It only reads true while the main
        /// strategy item is checked, and the setter forces it to false when the main strategy is
        /// hidden.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MainStrategyLegsVisible
        {
            get
            {
                if (!this.mainStrategyItem.Checked)
                {
                    return false;
                }
                return this.exposure.ZoomMenuItem.Checked;
            }
            set
            {
                if (this.mainStrategyItem.Checked)
                {
                    this.exposure.ZoomMenuItem.Checked = value;
                    return;
                }
                this.exposure.ZoomMenuItem.Checked = false;
            }
        }

        /// <summary>
        /// This is backed by exposure.ExportMenuItem. Clearing it also unchecks this control's own
        /// exportMenuItem, but setting it to true leaves that item as it was.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Strategy1Visible
        {
            get
            {
                return this.exposure.ExportMenuItem.Checked;
            }
            set
            {
                this.exposure.ExportMenuItem.Checked = value;
                if (!value)
                {
                    this.exportMenuItem.Checked = false;
                }
            }
        }

        /// <summary>
        /// Pushes one state snapshot into the labels. Each NaN field means no update, so the label
        /// keeps its previous text rather than being cleared.
        /// </summary>
        private void ApplyState(ComparisonState e)
        {
            if (!double.IsNaN(e.Last))
            {
                this.statusLabel.Text = e.Last.ToString(CultureInfo.CurrentCulture);
            }
            if (!double.IsNaN(e.High))
            {
                // A Total below 1, such as 0, is raised to 1 before the high value is written to
                // the crosshair label.
                if (e.Total < 1)
                {
                    e.Total = 1;
                }
                this.crosshairLabel.Text = string.Format(ctlChartsCompound.DecodeStringTable(null, 7, 3L, 925478334), e.High.ToString(ctlXHistoryRiskReward.DecodeString(14, 3, 1851093459), CultureInfo.CurrentCulture));
            }
            // Index values -1, 0 and 1 each choose a period label text, with 0 clearing it. Any
            // other value leaves the label unchanged.
            switch (e.Index)
            {
                case -1:
                    this.exposure.PeriodLabel.Text = ctlXHistoryRiskReward.DecodeString(1, 4, 1851094963);
                    break;
                case 0:
                    this.exposure.PeriodLabel.Text = string.Empty;
                    break;
                case 1:
                    this.exposure.PeriodLabel.Text = ctlChartsCompound.DecodeStringTable(null, 3, 1L, 925478611);
                    break;
            }
            if (!double.IsNaN(e.Low))
            {
                // The low value is shown with a decoded suffix. Its text colour comes from the
                // snapshot's Background colour.
                this.exposure.HintLabel.Text = e.Low.ToString(frmComparisonPayoffSettings.DecodeString(null, 1854201360, 0), CultureInfo.CurrentCulture) + ctlXHistoryRiskReward.DecodeString(12, 1, 1851094374);
                this.exposure.HintLabel.ForeColor = e.Background;
            }
            // The summary is formatted with the invariant culture, unlike the other labels, which
            // use the current culture.
            this.summaryLabel.Text = e.Value.ToString(frmComparisonPayoffSettings.DecodeString(null, 1854201307, 8), CultureInfo.InvariantCulture);
            // A redraw is scheduled only when the crosshair is on and no timer is pending. While
            // AnimationTimer stays non-null, later calls create no further timers.
            if (this.HasCrosshair && this.exposure.AnimationTimer == null)
            {
                // The timer fires once after 50 ms, because a period of -1 disables repeating.
                // RequestRedraw therefore runs on a thread-pool thread, not the UI thread.
                this.exposure.AnimationTimer = new System.Threading.Timer(new TimerCallback(this.RequestRedraw), null, 50, -1);
            }
        }
    }
}
