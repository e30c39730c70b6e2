/*
 * Hosts an option chain grid inside a part control, with its menu items, handler delegates, column
 * lists and strike-filter state. One static worker thread, shared by every instance, is created on
 * demand to run DelegateCache.Instance.RecalculateChains. ProcessOptions builds a ChainRowState
 * bound to this control and fills its Volatility and CalculationTime from the underlying, or in
 * WhatIf mode from the planner state. It then runs CalculateOption over the options and always
 * ends by refreshing the grid summaries. OpenChainForm and CloseChainForm manage a single
 * WhatIfPlannerForm reference, and GetMaxVolumes and ApplyControlMode serve rendering and column
 * layout.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using calneVo;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Chain.Forms;
using IxroLio.UI;
using OptionChainGrid;
using LogManager = zalneBex.Logger;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : AbstractPartControl
    {
        private beeSuperGrid superGrid;
        private ToolStripMenuItem compareMenuItem;
        private ToolStripMenuItem menuItemPrint;
        private ToolStripSeparator menuSeparator;
        private ToolStripMenuItem addOptionMenuItem;
        private ToolStripMenuItem chainMenuItem;
        private ToolStripMenuItem columnsMenuItem;
        private ToolStripSeparator bottomSeparator;
        private ToolStripMenuItem exportMenuItem2;
        private ToolStripMenuItem refreshMenuItem2;
        private ToolStripMenuItem clearLegsMenuItem;
        private ToolStripMenuItem viewModeMenuItem2;
        private ToolStripMenuItem expandMenuItem;
        private ToolStripMenuItem filtersMenuItem;
        private ToolStripMenuItem collapseAllMenuItem;
        private ToolStripMenuItem chainViewMenuItem;
        private ToolStripSeparator strategySeparator;
        private ToolStripMenuItem addStrategyMenuItem;
        private ToolStripMenuItem menuItemCompare;
        private ToolStripMenuItem editStrategyMenuItem;
        private ToolStripMenuItem clearStrategyMenuItem;
        private ToolStripSeparator contextSeparator3;
        private beeTableLayoutPanel layoutPanel2;
        private Panel leftPanel;
        private Panel centerPanel;
        private Panel optionsPanel;
        private Label statusLabel;
        private ToolStripSeparator contextSeparator4;
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripMenuItem menuItemViewMode;
        private ToolStripMenuItem exportMenuItem;
        internal ToolStripMenuItem viewModeMenuItem;
        private ToolStripMenuItem adminMenuItem;
        private DevComponents.DotNetBar.PanelEx headerPanel;
        private DevComponents.DotNetBar.PanelEx bottomPanel;
        private ToolStripMenuItem refreshMenuItem;
        private DevComponents.DotNetBar.PanelEx contentPanel;
        private beeTableLayoutPanel layoutPanel;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBar;
        private DevComponents.DotNetBar.StyleManagerAmbient styleManager;
        private Label statusLabel2;
        private ToolStripMenuItem cancelMenuItem;
        private ToolStripSeparator cancelSeparator;

        private OnAddOptionDelegate addOptionHandler;
        private OnSetOptionQuantityDelegate setOptionQuantityHandler;
        private OnLegColorChangedDelegate legColorChangedHandler;
        private EventHandler downloadCompletedHandler;
        private EventHandler<List<OptionChainTradingClassExpirySelection>> expiriesChanged;
        private EventHandler<int> columnCountChangedHandler;
        private EventHandler<int> numStrikesFilterHandler;
        private EventHandler detachHandler;
        private OnEditOptionVolatilityAdjustmentDelegate editVolatilityAdjustmentHandler;
        private EventHandler changedHandler;
        private EventHandler<OnOptionChainSetOptionPriceEventArgs> optionPriceHandler;

        private readonly ThreadSafeObject<Tuple<Underlying, OptionChain, bool>> chainState = new ThreadSafeObject<Tuple<Underlying, OptionChain, bool>>();
        /// <summary>
        /// Static, so the list is shared across all chain controls rather than held per instance.
        /// </summary>
        private static readonly List<ctlChain> instances = new List<ctlChain>();

        private ChainControlMode controlMode;
        private Dictionary<ChainColumns, GridColumn> columnMap;
        private List<ChainColumns> visibleColumns;
        private List<ChainColumns> hiddenColumns;
        private List<ChainColumns> defaultColumns;
        private List<Tuple<object, string>> chooserItems;
        private Underlying underlying;
        private GridRow selectedRow;

        private bool autoSizeState;
        private readonly object syncLock = new object();
        /// <summary>
        /// ConcurrentQueue lets options be enqueued and dequeued from different threads without
        /// taking syncLock.
        /// </summary>
        private readonly ConcurrentQueue<Option> optionQueue = new ConcurrentQueue<Option>();

        private ChainInitialLayout initialLayout;

        private readonly List<OptionChainTradingClassExpirySelection> expirySelections = new List<OptionChainTradingClassExpirySelection>();

        private int numStrikes;
        private int atmStrikeIndex;
        private List<double> strikePrices;
        private bool filtersApplied;

        private double lastPrice;
        private WhatIfPlannerForm chainForm;
        private Action onClosedAction;
        private Action onRefreshAction;

        private readonly ThreadSafeBool isBusy = new ThreadSafeBool();
        private static double defaultVolatility;
        private static readonly ConcurrentDictionary<ctlChain, int> instanceIds = new ConcurrentDictionary<ctlChain, int>();
        /// <summary>
        /// Shared by all instances; it stays null until StartWorkerThread first stores a thread,
        /// and later calls see it set and return.
        /// </summary>
        private static readonly ThreadSafeObject<Thread> workerThread = new ThreadSafeObject<Thread>();
        private static readonly ThreadSafeLong lastTickTime = new ThreadSafeLong();
        private bool hasPendingRefresh;
        private Color expiryBackDefault;
        private Color expiryTextDefault;
        private Color expirySelectedBackDefault;
        private Color selectionColor;
        private Color alternateRowColor;
        private ctlWhatIfPlanner.PlannerState planner;

        /// <summary>
        /// Runs AdjustThreadSafeLong on lastTickTime on every call, including calls made after the
        /// worker thread already exists.
        /// </summary>
        private static void StartWorkerThread()
        {
            IxroLio.Chain.Resources.ctlComparison.AdjustThreadSafeLong<ThreadSafeLong>(lastTickTime, 523, 560);

            if (workerThread.Value != null)
                return;

            // At design time no thread is started, so opening the control in the designer does not
            // start the recalculation loop.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            workerThread.Value = new Thread(DelegateCache.Instance.RecalculateChains)
            {
                Name = CtlSimpleChain.ReadResourceString(null, 4, 193702626)
            };
            workerThread.Value.Start();
        }

        private void ProcessOptions(Underlying underlying, List<Option> options)
        {
            // The state is bound to this control before the guard, although the early-return path
            // only refreshes summaries.
            var state = new ChainRowState();
            state.ChainOwner = this;

            // A null strategy, underlying or option list, or an empty list, skips all calculation;
            // for example, an empty list leads straight to RefreshGridSummaries.
            if (strategy == null || underlying == null || options == null || options.Count < 1)
            {
                RefreshGridSummaries();
                return;
            }

            try
            {
                state.Volatility = PropertyGridCell.GetProfitLoss<Security>(underlying, ProfitLossPrice.LAST, 920, 'Α');
                state.CalculationTime = IxroLio.Chain.Resources.ctlChain.GetCurrentDateTime('Ʋ', 496);

                if (WhatIf)
                {
                    // The planner value replaces the underlying-derived value only when it is
                    // finite and above double.Epsilon; a planner LastPrice of 0 or NaN keeps the
                    // earlier value.
                    if (!double.IsNaN(planner.LastPrice) && !double.IsInfinity(planner.LastPrice) && planner.LastPrice > double.Epsilon)
                        state.Volatility = planner.LastPrice;

                    // In WhatIf mode the calculation time always comes from the planner, even when
                    // its price was rejected above.
                    state.CalculationTime = planner.LastUpdate;
                }

                // The delegate is bound to one state object, so every option in the loop is
                // calculated with the same Volatility and CalculationTime.
                Action<Option> calculate = state.CalculateOption;
                foreach (var option in options)
                {
                    calculate(option);
                }
            }
            catch (Exception ex)
            {
                LogManager.Iceberg.Error(ex);
            }
            finally
            {
                // Runs after success, failure and the loop, so summaries are refreshed on every
                // path that gets past the guard.
                RefreshGridSummaries();
            }
        }

        private void OpenChainForm()
        {
            if (CtlSimpleChain.IsControlActive<Control>(this, 718, 722))
                return;

            // When called off the GUI thread, this synchronously invokes ResetChainView on the GUI
            // thread and returns without running the rest of this method.
            if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
            {
                Invoke(new MethodInvoker(ResetChainView));
                return;
            }

            if (strategy == null)
                return;

            // A strategy without a main underlying cannot name the form, so nothing is opened.
            var mainUnderlying = ctlQuickComparison.GetMainUnderlying<StrategyContext>(strategy, 135, '»');
            if (mainUnderlying == null)
                return;

            // Only one planner form is kept; while the field holds a form, further calls do
            // nothing.
            if (chainForm != null)
                return;

            string securityName = FrmExtendedChain.GetSecurityName<Security>(ctlQuickComparison.GetMainUnderlying<StrategyContext>(strategy, 132, '¸'), 256, 306);

            chainForm = new WhatIfPlannerForm(securityName);
            // Closing and disposal are hooked so this control is notified when the form goes away.
            chainForm.FormClosing += OnSelectPriceClosing;
            chainForm.Disposed += OnUnderlyingCleared;

            // NotifyUnderlyingChanged is queued through DelayedActions with 5000 as its delay
            // argument rather than called directly.
            DelayedActions.AddAction(5000, NotifyUnderlyingChanged);
        }

        private void CloseChainForm()
        {
            if (CtlSimpleChain.IsControlActive<Control>(this, 27, 7))
                return;

            // Off the GUI thread this invokes RefreshChain synchronously and returns without
            // closing the form.
            if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
            {
                Invoke(new MethodInvoker(RefreshChain));
                return;
            }

            // Copying the field to a local makes the null check and Close act on the same
            // reference.
            WhatIfPlannerForm form = chainForm;
            if (form == null) return;
            form.Close();
        }

        private void GetMaxVolumes(GridItemsCollection items, out double callVolume, out double putVolume)
        {
            // Both results start at zero, so a null or empty collection yields 0 and 0, and a
            // negative volume never replaces them.
            callVolume = putVolume = 0d;

            if (items == null)
                return;

            foreach (GridElement item in items)
            {
                var row = item as GridRow;
                // Elements that are not rows, and rows whose Tag is not an option pair, are
                // skipped; Item1 feeds the call maximum and Item2 the put maximum.
                var tuple = (row != null ? row.Tag : null) as Tuple<Option, Option>;
                if (tuple == null)
                    continue;

                if (tuple.Item1 != null)
                {
                    double volume = tuple.Item1.DailyVolume;
                    // NaN and infinite volumes are ignored; for call volumes 120, NaN and 300 the
                    // result is 300.
                    if (!double.IsInfinity(volume) && !double.IsNaN(volume))
                        callVolume = Math.Max(callVolume, volume);
                }

                if (tuple.Item2 != null)
                {
                    double volume = tuple.Item2.DailyVolume;
                    if (!double.IsInfinity(volume) && !double.IsNaN(volume))
                        putVolume = Math.Max(putVolume, volume);
                }
            }
        }

        private void ApplyControlMode(ChainControlMode mode)
        {
            // The mode is stored even when it is the default, but only non-default modes change
            // the grid.
            controlMode = mode;

            if (mode == default(ChainControlMode))
                return;

            // For any non-default mode, the column whose ID is default(ChainColumns) and the
            // PUT_ADD column are removed if present. Nothing here adds them back when the mode
            // later returns to the default.
            if (superGrid.GetColumnByID(default(ChainColumns), superGrid.PrimaryGrid) is GridColumn firstColumn)
                superGrid.PrimaryGrid.Columns.Remove(firstColumn);

            if (superGrid.GetColumnByID(ChainColumns.PUT_ADD, superGrid.PrimaryGrid) is GridColumn column)
                superGrid.PrimaryGrid.Columns.Remove(column);
        }
    }
}
