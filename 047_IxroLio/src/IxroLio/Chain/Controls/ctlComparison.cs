/*
 * Hosts a strategy comparison view that shows an option chain, a legs editor, a payoff chart and a
 * grid of strategies, all driven by one main StrategyContext plus a list of working strategies.
 * Assigning Strategy is the entry point: it recalculates the context, reloads the working
 * strategies, and then passes the selected working strategy to the chain, any detached chain
 * window and the legs control. CurrentStrategyIndex chooses which working strategy those controls
 * show and which colour group is used; an index below zero means the main strategy itself. Window
 * messages just above WM_USER are reserved for deferred work such as reloads, redraws and grid
 * autosizing. The strategy-selection event is stored in a field updated with lock-free
 * compare-and-swap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Chain.Forms;
using IxroLio.Payoff.Controls;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using beeUI;

namespace IxroLio.Chain.Controls
{
    public partial class ctlComparison : AbstractPartControl
    {
        /// <summary>
        /// Custom message ids start at WM_USER + 1 (1024 + 1) and run to WM_USER + 8, so they stay
        /// clear of the system message range.
        /// </summary>
        protected const uint WM_AFTER_RELOAD_WORKING_STRATEGIES = 1025U;
        protected const uint WM_SET_STRATEGY_INDEX = 1026U;
        protected const uint WM_LEGS_PAYOFF_REDRAW = 1027U;
        protected const uint WM_GRID_AUTOSIZE = 1028U;
        protected const uint WM_OPEN_QUICK_COMPARISON = 1029U;
        protected const uint WM_CHANGE_WORKING_STRATEGY = 1030U;
        protected const uint WM_RECALCULATE_STRATEGIES = 1031U;
        protected const uint WM_REDRAW_STRATEGIES_GRID = 1032U;
        /// <summary>
        /// CurrentWorkingStrategy needs at least this many entries in m_workingStrategies; with
        /// fewer it returns null.
        /// </summary>
        protected const int NUM_WORKING_STRATEGIES = 4;
        protected const int RECALCULATE_DELAY = 100;

        /// <summary>
        /// Re-runs the shared sizing helper every time this control is resized, so the layout
        /// follows the control's current size.
        /// </summary>
        protected virtual void CtlComparison_Resize(object sender, EventArgs e)
        {
            ctlQuickComparison.AutoSizeControl(this, 275, 334);
        }

        /// <summary>
        /// Hidden from the designer and not serialized, because the value is a runtime context
        /// object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            get
            {
                return strategy;
            }
            set
            {
                // PopDebug sits in the finally block, so each PushDebug is matched even when a
                // step below throws.
                try
                {
                    PushDebug("Strategy.Set");
                    // The handler is removed from the old context before it is replaced, so a
                    // context that is no longer shown cannot still raise column-change callbacks
                    // here.
                    if (strategy != null)
                    {
                        strategy.OnPropertiesColumnsChanged -= new EventHandler<EventArgs>(OnStrategyPropertiesColumnsChanged);
                    }
                    strategy = value;
                    if (strategy != null)
                    {
                        strategy.OnPropertiesColumnsChanged += new EventHandler<EventArgs>(OnStrategyPropertiesColumnsChanged);
                        object value2 = strategy.GetChainColumnsLayout();
                        List<int> list = value2 as List<int>;
                        // A missing, non-list or empty chain layout is replaced with the chain's
                        // default layout before any control reads it.
                        if (list == null || list.Count < 1)
                        {
                            strategy.SetChainColumnsLayout(ctlChain.GetDefaultColumnsLayout());
                        }
                        IxroLio.Chain.Resources.ctlWhatIfPlanner.CalculateStrategy(strategy, ctlWhatIfPlanner.GetPreferredDate(strategy, 829, '\u0337'), default(StrategyCalculationMode), 20, 83);
                        // The working strategies must be reloaded before CurrentWorkingStrategy is
                        // read below, because that getter returns null until the list holds four
                        // entries.
                        ReloadWorkingStrategies();
                        // The chain opens on the first expiry; a null or empty expiry list leaves
                        // no expiry selected.
                        if (strategy.Expiries != null && strategy.Expiries.Count > 0)
                        {
                            chain.SelectedExpiry = strategy.Expiries[0];
                        }
                        else
                        {
                            chain.SelectedExpiry = null;
                        }
                        chain.Strategy = CurrentWorkingStrategy;
                        // A detached chain window is kept on the same expiry and strategy as the
                        // embedded chain.
                        if (m_detachedChain != null)
                        {
                            m_detachedChain.chain.SelectedExpiry = chain.SelectedExpiry;
                            m_detachedChain.chain.Strategy = CurrentWorkingStrategy;
                        }
                        legs.Strategy = CurrentWorkingStrategy;
                        // These flags only mark the view as stale; the reload and redraw happen
                        // later, wherever the flags are read.
                        m_needReload = true;
                        m_fullRedrawRequired = true;
                    }
                    else
                    {
                        // Clearing path: every child control is detached from the strategy, the
                        // strategies grid is emptied, and the working strategies are cleared.
                        chain.Strategy = null;
                        if (m_detachedChain != null)
                        {
                            m_detachedChain.chain.Strategy = null;
                        }
                        legs.Strategy = null;
                        payoff.Strategy = null;
                        payoff.WorkingStrategies = null;
                        beeSuperGrid.ClearRowsForContainer(grdStrategies.PrimaryGrid);
                        ClearWorkingStrategies(true);
                    }
                }
                finally
                {
                    PopDebug();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual DateTime AnalysisDate
        {
            get
            {
                // Uses the strategy's preferred analysis date; when no strategy is set, it falls
                // back to the current date and time from the chain helper.
                return strategy?.GetPreferredAnalysisDate() ?? IxroLio.Chain.Resources.ctlChain.GetCurrentDateTime('\u032D', 879);
            }
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual int CurrentStrategyIndex
        {
            get
            {
                return m_currentStrategyIndex;
            }
            // Goes through SetCurrentStrategyIndex, so any side effects of that method also run
            // when this property is set.
            set
            {
                SetCurrentStrategyIndex(value);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StrategyContext CurrentWorkingStrategy
        {
            get
            {
                // Returns null while the working list is missing or still holds fewer than the
                // required four entries. Example: with four entries and index 2, the third working
                // strategy is returned; with index -1, the main strategy is returned.
                if (m_workingStrategies == null)
                {
                    return null;
                }
                if (m_workingStrategies.Count < 4)
                {
                    return null;
                }
                if (m_currentStrategyIndex < 0)
                {
                    return strategy;
                }
                return m_workingStrategies[m_currentStrategyIndex];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color[] CurrentStrategyColors
        {
            get
            {
                // Index -1 (the main strategy) uses the main palette; index n uses ColorGroups[n],
                // so ColorGroups needs one entry for each working-strategy index.
                if (m_currentStrategyIndex < 0)
                {
                    return ColorPalette;
                }
                return ColorGroups[m_currentStrategyIndex];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool NeedReload
        {
            get
            {
                // The Strategy setter sets this to true whenever a non-null strategy is assigned.
                return m_needReload;
            }
            set
            {
                m_needReload = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasCrosshair
        {
            // Forwards to the payoff chart; this control keeps no crosshair state of its own.
            get
            {
                return payoff.HasCrosshair;
            }
            set
            {
                payoff.HasCrosshair = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool CanFinalize
        {
            get
            {
                // Returns false when there is no current working strategy; otherwise the result
                // comes from a resource helper called with that strategy.
                StrategyContext currentWorkingStrategy = CurrentWorkingStrategy;
                if (currentWorkingStrategy == null)
                {
                    return false;
                }
                return IxroLio.Chain.Resources.ctlComparison.ReadHasBasketTrades(currentWorkingStrategy, 856, '\u036B');
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasPendingOrders
        {
            get
            {
                return GetHasPendingOrders();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoSuspendOnNextReload
        {
            get
            {
                // Backing flag m_autoSuspend; this property only stores and returns it.
                return m_autoSuspend;
            }
            set
            {
                m_autoSuspend = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ImpliedVolatilitySurfacesTitle
        {
            get
            {
                return payoff.ImpliedVolatilitySurfacesTitle;
            }
            set
            {
                payoff.ImpliedVolatilitySurfacesTitle = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasDetachedChain
        {
            get
            {
                return m_detachedChain != null;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Point DetachedChainLocation
        {
            // Returns (0,0) when no detached chain exists, so layout-saving code can read this
            // property without checking for a window first.
            get
            {
                Point location = new Point(0, 0);
                if (m_detachedChain != null)
                {
                    location = m_detachedChain.Location;
                }
                return location;
            }
            set
            {
                // Setting a location with no detached window is silently ignored; the size and
                // window-state setters below behave the same way.
                if (m_detachedChain != null)
                {
                    m_detachedChain.Location = value;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Size DetachedChainSize
        {
            get
            {
                // Reports an empty size when the chain is not detached; otherwise the size comes
                // from a helper given the detached form.
                Size size = new Size(0, 0);
                if (m_detachedChain != null)
                {
                    size = OptionChainGrid.PropertyGridCell.GetFormSize(m_detachedChain, 596, '\u022F');
                }
                return size;
            }
            set
            {
                if (m_detachedChain != null)
                {
                    IxroLio.Chain.Properties.Resources.SetFormSize(m_detachedChain, value, 319, 325);
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FormWindowState DetachedChainWindowState
        {
            get
            {
                // Defaults to Normal when there is no detached window.
                FormWindowState windowState = FormWindowState.Normal;
                if (m_detachedChain != null)
                {
                    windowState = m_detachedChain.WindowState;
                }
                return windowState;
            }
            set
            {
                if (m_detachedChain != null)
                {
                    m_detachedChain.WindowState = value;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FrmExtendedChain DetachedChain
        {
            get
            {
                return m_detachedChain;
            }
        }

        public bool IsDisposed
        {
            get
            {
                // Returns true as soon as the helper check on this control passes; only otherwise
                // is the thread-safe m_disposed flag read.
                if (CtlSimpleChain.IsControlActive(this, 885, 873))
                {
                    return true;
                }
                return ctlWhatIfPlanner.GetThreadSafeBool(m_disposed, 624, '\u022D');
            }
        }

        public event ctlComparison.OnSelectComparisonStrategyDelegate OnSelectComparisonStrategy
        {
            add
            {
                // Lock-free add: the current delegate is read, combined with the new handler, and
                // swapped in only if the field still holds the value that was read; if another
                // thread changed it in between, the loop retries with the newer value.
                ctlComparison.OnSelectComparisonStrategyDelegate onSelectComparisonStrategyDelegate = onSelectComparisonStrategy;
                while (true)
                {
                    ctlComparison.OnSelectComparisonStrategyDelegate onSelectComparisonStrategyDelegate2 = onSelectComparisonStrategyDelegate;
                    onSelectComparisonStrategyDelegate = Interlocked.CompareExchange<ctlComparison.OnSelectComparisonStrategyDelegate>(ref onSelectComparisonStrategy, (ctlComparison.OnSelectComparisonStrategyDelegate)Delegate.Combine(onSelectComparisonStrategyDelegate2, value), onSelectComparisonStrategyDelegate2);
                    if (onSelectComparisonStrategyDelegate == onSelectComparisonStrategyDelegate2)
                    {
                        break;
                    }
                }
            }
            remove
            {
                // Uses the same compare-and-swap retry loop as add, but with Delegate.Remove, so
                // concurrent subscribe and unsubscribe calls do not lose each other's changes.
                ctlComparison.OnSelectComparisonStrategyDelegate onSelectComparisonStrategyDelegate = onSelectComparisonStrategy;
                while (true)
                {
                    ctlComparison.OnSelectComparisonStrategyDelegate onSelectComparisonStrategyDelegate2 = onSelectComparisonStrategyDelegate;
                    onSelectComparisonStrategyDelegate = Interlocked.CompareExchange<ctlComparison.OnSelectComparisonStrategyDelegate>(ref onSelectComparisonStrategy, (ctlComparison.OnSelectComparisonStrategyDelegate)Delegate.Remove(onSelectComparisonStrategyDelegate2, value), onSelectComparisonStrategyDelegate2);
                    if (onSelectComparisonStrategyDelegate == onSelectComparisonStrategyDelegate2)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Holds an index and a strategy as one pair inside a thread-safe wrapper, so both values
        /// are read and written together.
        /// </summary>
        protected readonly ThreadSafeObject<Tuple<int, StrategyContext>> m_dataChangeWorkingStrategy;

        internal static Color[] ColorPalette;

        internal static Color[] SecondaryColors;

        internal static Color[] ChartFillColors;

        internal static Color[] AccentColors2;

        internal static Color[] AccentColors;

        /// <summary>
        /// Indexed by m_currentStrategyIndex in CurrentStrategyColors, giving one colour array per
        /// working strategy.
        /// </summary>
        internal static Color[][] ColorGroups;

        /// <summary>
        /// Working strategies shown by the view; index-based access is only used once the list
        /// holds at least four entries.
        /// </summary>
        protected List<StrategyContext> m_workingStrategies;

        protected List<List<OptionChainElement>> m_connectedOptions;

        /// <summary>
        /// Selected working strategy; a negative value means the main strategy is selected.
        /// </summary>
        protected int m_currentStrategyIndex;

        protected Color m_mixedBackgroundColor;

        protected bool m_needReload;

        protected bool m_autoSuspend;

        protected StrategyContext m_rightClickStrategy;

        /// <summary>
        /// Null when the chain is embedded; the detached-chain properties check this field before
        /// reading or writing the window.
        /// </summary>
        protected FrmExtendedChain m_detachedChain;

        private frmQuickComparison comparisonForm;

        protected object m_locker;

        protected Stack<string> m_debugStrings;

        /// <summary>
        /// Read through a thread-safe helper in IsDisposed, so it can be checked from threads other
        /// than the UI thread.
        /// </summary>
        protected readonly ThreadSafeBool m_disposed;

        protected List<Security.Properties> m_legsLayout;

        protected List<int> m_chainLayout;

        protected System.Threading.Timer m_recalculateTimer;

        /// <summary>
        /// Backing field for OnSelectComparisonStrategy; it is updated only through the
        /// compare-and-swap loops in the event accessors.
        /// </summary>
        private OnSelectComparisonStrategyDelegate onSelectComparisonStrategy;

        private EventHandler strategyChangedHandler;

        private EventHandler DetachedChainClosedHandler;

        private EventHandler LayoutChangedHandler;

        private IContainer components;

        protected beeSuperGrid grdStrategies;

        protected ctlComparisonPayoff payoff;

        protected Label lblWait;

        protected ContextMenuStrip cxtMenuStrategiesGrid;

        protected ToolStripMenuItem mnuChooseProperties;

        protected ToolStripSeparator toolStripMenuItem1;

        protected ToolStripMenuItem mnuPLMode;

        protected ToolStripMenuItem mnuPLBid;

        protected ToolStripMenuItem mnuPLAsk;

        protected ToolStripMenuItem mnuPLLast;

        protected ToolStripMenuItem mnuPLBidAskAvg;

        protected ToolStripMenuItem mnuPLWorst;

        public ctlChain chain;

        public CtlStrategyMixedLegs legs;

        private ToolStripMenuItem mnuDetachChain;

        private ExpandableSplitter splitter;

        private PanelEx contentPanel;

        protected PanelEx pnlWait;

        protected PanelEx panelEx1;

        protected PanelEx pnlPayoff;

        protected Label lblDebug;

        /// <summary>
        /// Price steps for the payoff calculation, kept together with PayoffStepSize, which holds
        /// the step size.
        /// </summary>
        internal double[] PayoffPriceSteps;

        internal double PayoffStepSize;

        internal bool NeedsPayoffRedraw;

        internal IContainer components2;

        internal ToolStripMenuItem menuItemStrategy;

        private IxroLio.Chain.Resources.ctlChain.PanelHandles chainResources;
    }
}
