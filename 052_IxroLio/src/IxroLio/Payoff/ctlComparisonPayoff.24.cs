/*
 * Holds the state and properties of a chart control that compares payoffs for a main strategy and
 * four further strategies, each with its own chart series and strip line, plus crosshair,
 * highlight and redraw state. Assigning Strategy sets the number format of the price labels from
 * the underlying's decimals, then applies the template and does a full redraw. The
 * working-strategy list and the selected index are read and written under lock(this) so other
 * threads can swap them. The context-menu properties tie each legs item to its strategy item: legs
 * count as visible only while their strategy is checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;
using IxroLio.UI;
using beeUI;
using zalneBex;

using System.Runtime.InteropServices;

namespace IxroLio.Payoff
{
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        #region Members
        private readonly ThreadSafeObject<ComparisonSnapshot> mvStrategies;

        private readonly ThreadSafeObject<Tuple<MouseEventArgs, double, double>> mvCrosshair;

        private Series mvMainStrategySeries;

        private Series mvStrategy1Series;

        private Series mvStrategy2Series;

        private Series mvStrategy3Series;

        private Series mvStrategy4Series;

        private StripLine mvStripLine1;

        private StripLine mvStripLine2;

        private StripLine mvStripLine3;

        private StripLine mvStripLine4;

        private Control mvFocusedControl;

        private double mvMinPrice;

        private double mvMaxPrice;

        private int mvShowColumnsStep;

        private double mvStep;

        private double mvScaleY;

        private double mvMinProfit;

        private double mvMaxProfit;

        private System.Threading.Timer mvHighlightMouseTimer;

        private bool mvHighlightPending;

        private StripLine mvHighlightStripLine;

        private double mvCrosshairX;

        private readonly ThreadSafeBool mvFirstRun;

        private AutoResetEvent mvRedrawEvent;

        private PlotState mvPlotState;

        private bool mvRedrawPending;

        private double mvCrosshairY;

        private int mvCrosshairIndex;

        private bool mvHasBackColor;

        private Color mvBackColor;

        private bool mvHasForeColor;

        private Color mvForeColor;

        private EventHandler mvTemplateChangedHandler;

        private List<StrategyContext> mvWorkingStrategies;

        private bool mvHasCrosshair;

        private int mvSelectedStrategy;

        private LabelStyle mvPriceLabelStyle;

        private LabelStyle mvPriceCrosshairLabelStyle;

        private Control pnInfoBar;

        private Label lStrategyLegs2;

        private Label lStrategyLegs;

        private ContextMenuStrip ctxMainInfoBar;

        private ToolStripMenuItem itemMainStrategy;

        private ToolStripMenuItem itemStrategy1;

        private ToolStripMenuItem itemStrategy2;

        private ToolStripMenuItem itemStrategy3;

        private ToolStripMenuItem itemStrategy4;

        private Label lStrategy2;

        private Label lStrategy1;

        private ToolStripMenuItem itemMainStrategyLegs;

        private ToolStripMenuItem itemStrategy1Legs;

        private ToolStripMenuItem itemStrategy2Legs;

        private ToolStripMenuItem itemStrategy3Legs;

        private ToolStripMenuItem itemStrategy4Legs;

        private DevComponents.DotNetBar.PanelEx pnInfo;

        private Panel pnInfoSeparator;

        private beeTableLayoutPanel tlpInfo;

        private Label lStrategy2Infos;

        private Label lStrategy1Infos;

        private Label lStrategy4Infos;

        private Label lStrategy3Infos;

        private DevComponents.DotNetBar.Controls.ComboBoxEx cbbSelectStrategy;

        private Panel pnBottom;

        private Panel pnMain;

        private Panel pnTop;

        private Label lRemainingTime;

        private Label lTitle;
        #endregion

        #region Private methods

        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus on the calling
        /// thread's message queue, or zero if none.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();

        #endregion

        #region Properties
        /// <summary>
        /// The setter stores the value first, so the getter returns it even when the early exit
        /// below skips the rest.
        /// </summary>
        public override StrategyContext Strategy
        {
            get
            {
                return this.strategy;
            }
            set
            {
                this.strategy = value;
                // In the designer, or when the strategy is cleared, nothing is formatted or
                // redrawn and the chart keeps its current contents.
                if (base.DesignMode || this.strategy == null) return;

                if (this.strategy.Underlying != null)
                {
                    // Start from the underlying's declared decimals and widen them only when the
                    // last price needs more.
                    int decimals = this.strategy.Underlying.Decimals;
                    double lastPrice = this.strategy.Underlying.LastPrice;
                    // A zero last price, within double.Epsilon, is skipped, so a missing quote
                    // cannot change the format.
                    if (Math.Abs(lastPrice) > double.Epsilon)
                    {
                        int priceDecimals = Utils.GetDecimals(lastPrice);
                        // The price's decimals are used only when they are between 1 and 14 and
                        // exceed the declared count; for example, with 2 declared decimals, a
                        // Utils.GetDecimals result of 4 gives 4, while 0 or 15 keeps 2.
                        if (priceDecimals > 0 && priceDecimals < 15 && priceDecimals > decimals)
                        {
                            decimals = priceDecimals;
                        }
                    }

                    // Either label style may still be null, so each is checked before it is set;
                    // "N" plus the count is the standard numeric format, so 4 decimals gives "N4",
                    // which shows 1,234.5678.
                    if (mvPriceLabelStyle != null)
                        mvPriceLabelStyle.Format = "N" + decimals.ToString();

                    if (mvPriceCrosshairLabelStyle != null)
                        mvPriceCrosshairLabelStyle.Format = "N" + decimals.ToString();
                }

                // ApplyTemplate and FullRedraw run on every non-null assignment, including when
                // the underlying is null and the label formats stay as they were.
                ApplyTemplate();
                FullRedraw();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<StrategyContext> WorkingStrategies
        {
            get
            {
                // The lock covers only reading the reference; the caller gets the same list object
                // and must not assume its contents stay unchanged.
                lock (this)
                {
                    return this.mvWorkingStrategies;
                }
            }
            set
            {
                lock (this)
                {
                    // Replacing the list under the same lock keeps a reader from seeing it
                    // half-assigned.
                    this.mvWorkingStrategies = value;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasCrosshair
        {
            get
            {
                return this.mvHasCrosshair;
            }
            set
            {
                this.mvHasCrosshair = value;
                // Turning the crosshair on refreshes its info at once; turning it off updates
                // nothing, so the last info stays shown.
                if ( this.mvHasCrosshair)
                    UpdateCrosshairInfo();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasInfoBar
        {
            get
            {
                // Reports false whenever there is no template to read the flag from, and in the
                // designer.
                if (base.DesignMode) return false;
                if (strategy == null) return false;
                if (strategy.PayoffTemplate == null) return false;
                return strategy.PayoffTemplate.ShowInfoBar;
            }
            set
            {
                if (base.DesignMode) return;
                // Without a strategy or template the requested value is not stored, and the bar is
                // collapsed to zero height.
                if (strategy == null || strategy.PayoffTemplate == null)
                {
                    pnInfoBar.Height = 0;
                    return;
                }
                // The flag is kept on the shared template, so it follows the template rather than
                // this control.
                strategy.PayoffTemplate.ShowInfoBar = value;
                // The info bar is 26 pixels high when shown and 0 when hidden.
                pnInfoBar.Height = (value ? 26 : 0);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CurrentStrategyIndex
        {
            get
            {
                lock (this)
                {
                    return this.mvSelectedStrategy;
                }
            }
            set
            {
                // Any integer is stored without a range check; code that reads the index must
                // handle values outside the strategy list.
                lock (this)
                {
                    this.mvSelectedStrategy = value;
                }
            }
        }

        #region controlli del context menu
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MainStrategyVisible
        {
            get { return itemMainStrategy.Checked; }
            set
            {
                // Unchecking a strategy also unchecks its legs; checking it again does not restore
                // them.
                itemMainStrategy.Checked = value;
                if ( !value )
                    itemMainStrategyLegs.Checked = false;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MainStrategyLegsVisible
        {
            // The legs are reported hidden while the main strategy is hidden, whatever their own
            // check state.
            get { return (itemMainStrategy.Checked ? itemMainStrategyLegs.Checked : false); }
            set
            {
                // Legs can be turned on only while their strategy is shown; otherwise the request
                // is turned into false.
                if ( itemMainStrategy.Checked )
                    itemMainStrategyLegs.Checked = value;
                else
                    itemMainStrategyLegs.Checked = false;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Strategy1Visible
        {
            get { return itemStrategy1.Checked; }
            set
            {
                // Same rule as the main strategy: hiding strategy 1 also clears its legs item.
                itemStrategy1.Checked = value;
                if (! value )
                    itemStrategy1Legs.Checked = false;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Strategy2Visible
        {
            get { return itemStrategy2.Checked; }
            set
            {
                // Hiding strategy 2 clears its legs item, so re-showing it leaves the legs off
                // until they are set again.
                itemStrategy2.Checked = value;
                if (!value)
                    itemStrategy2Legs.Checked = false;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Strategy3Visible
        {
            get { return itemStrategy3.Checked; }
            set
            {
                // Hiding strategy 3 also clears its legs item.
                itemStrategy3.Checked = value;
                if (! value )
                    itemStrategy3Legs.Checked = false;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Strategy4Visible
        {
            get { return itemStrategy4.Checked; }
            set
            {
                // Hiding strategy 4 also clears its legs item.
                itemStrategy4.Checked = value;
                if ( !value )
                    itemStrategy4Legs.Checked = false;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Strategy1LegsVisible
        {
            // True only when both strategy 1 and its legs item are checked.
            get { return ( itemStrategy1.Checked ? itemStrategy1Legs.Checked : false); }
            set
            {
                // The legs item follows the value only while strategy 1 is checked; otherwise it
                // is forced off.
                if (itemStrategy1.Checked)
                    itemStrategy1Legs.Checked = value;
                else
                    itemStrategy1Legs.Checked = false;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Strategy2LegsVisible
        {
            // True only when both strategy 2 and its legs item are checked.
            get { return (itemStrategy2.Checked ? itemStrategy2Legs.Checked : false); }
            set
            {
                // The legs item follows the value only while strategy 2 is checked; otherwise it
                // is forced off, as for the other strategies.
                if (itemStrategy2.Checked)
                    itemStrategy2Legs.Checked = value;
                else
                    itemStrategy2Legs.Checked = false;
            }
        }
        #endregion
        #endregion
    }
}
