/*
 * Sets up the option chain grid control and the state it shares across instances. The instance
 * constructor first creates every collection, thread-safe holder and default color, then calls
 * BuildControls. Outside design time it also makes sure a window handle exists, records the GUI
 * thread, builds the grid columns, picks the expiry and strike colors from the brightness of the
 * base color, configures the grid and wires its handlers. It then creates an idle refresh timer
 * and starts the worker thread. The static constructor prepares the state shared by all instances,
 * and Dispose forwards to Dispose(true).
 */
using calneVo;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.Chain.Forms;
using IxroLio.Chain.Resources;
using IxroLio.UI;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : AbstractPartControl
    {
        /// <summary>
        /// Field setup comes before BuildControls and the design-time block, so the code that runs
        /// later finds the planner's collections and holders already created rather than null.
        /// </summary>
        public ctlChain()
        {
            planner = new ctlWhatIfPlanner.PlannerState();
            // These three holders start out holding null, so no strategy, chain or expiry
            // selection is pending until one is stored.
            planner.PendingStrategy = new ThreadSafeObject<Tuple<StrategyContext, bool>>(null);
            chainState = new ThreadSafeObject<Tuple<Underlying, OptionChain, bool>>(null);
            planner.PendingChainSelections = new ThreadSafeObject<List<OptionChainTradingClassExpirySelection>>(null);
            columnMap = new Dictionary<ChainColumns, DevComponents.DotNetBar.SuperGrid.GridColumn>();
            visibleColumns = new List<ChainColumns>();
            hiddenColumns = new List<ChainColumns>();
            defaultColumns = new List<ChainColumns>();
            chooserItems = new List<Tuple<object, string>>();
            planner.OptionList = new List<Option>();
            planner.ColumnIndexes = new Dictionary<DevComponents.DotNetBar.SuperGrid.GridColumn, int>();
            syncLock = new object();
            planner.OptionQueue = new ConcurrentQueue<Option>();
            optionQueue = new ConcurrentQueue<Option>();
            expirySelections = new List<OptionChainTradingClassExpirySelection>();
            // With 9 strikes at indices 0 to 8, index 4 is the middle slot, which leaves four
            // strikes on each side.
            numStrikes = 9;
            atmStrikeIndex = 4;
            planner.IsLoaded = true;
            // The price is NaN until one arrives, and every ordered comparison with NaN is false.
            planner.LastPrice = double.NaN;
            // DateTime.MinValue is earlier than any real time, so a time check against this field
            // or NextRefresh sees any current time as later.
            planner.LastUpdate = DateTime.MinValue;
            planner.ElementsById = new Dictionary<Guid, OptionChainElement>();
            planner.IsRefreshing = new ThreadSafeBool(false);
            planner.NextRefresh = DateTime.MinValue;
            planner.IsCancelled = new ThreadSafeBool(false);
            // The control starts marked busy, with a refresh already pending.
            isBusy = new ThreadSafeBool(true);
            hasPendingRefresh = true;
            expiryBackDefault = FrmMissingUnderlyingPrice.GetStatusColor(76, 96);
            expiryTextDefault = ctlQuickComparison.ResolveColor(436, 'Ɩ');
            expirySelectedBackDefault = frmQuickComparison.GetPaletteColor(835, 779);
            planner.HeaderColor = ctlQuickComparison.ResolveColor(387, 'ơ');
            selectionColor = ctlQuickComparison.ResolveColor(435, 'ƒ');
            alternateRowColor = ctlQuickComparison.ResolveColor(467, 'Ǳ');
            planner.BorderColor = ctlWhatIfPlanner.ColorFromRgb(255, 223, 127, 855, 844);
            planner.TextColor = ctlQuickComparison.ResolveColor(888, '͚');
            planner.ValuesByName = new Dictionary<string, double>();
            BuildControls();
            // Two tests guard the runtime setup: base.DesignMode, which is not dependable inside a
            // constructor, and a license usage mode that must not be Designtime.
            if (!base.DesignMode && WhatIfSettings.GetLicenseUsageMode('\u008D', '\u0098') != LicenseUsageMode.Designtime)
            {
                Resources.ctlComparison.PrepareControl(this, 818, 776);
                // If the control is not ready, CreateHandle builds the window handle now, on the
                // current thread. That thread then owns the handle, so the id stored next names
                // the thread allowed to touch the control.
                if (!CtlSimpleChain.IsControlReady(this, '̶', 885))
                {
                    CreateHandle();
                }
                m_guiThreadID = Thread.CurrentThread.ManagedThreadId;
                BuildChainGridColumns();
                MetroColorGeneratorParameters colorParameters = ChainHelpers.GetDefaultColorGeneratorParameters(736, 658);
                // The brightness is compared with 127, the midpoint of a 0–255 scale. A value of
                // 200 takes the first color set, while 127 or less takes the second.
                if (frmQuickComparison.GetColorBrightness(WhatIfSettings.ReadBaseColor(ref colorParameters, 966, 'Γ'), 689, 711) > 127)
                {
                    ColorExpiryBack = frmQuickComparison.GetPaletteColor(461, 389);
                    ColorExpiryText = ctlQuickComparison.ResolveColor(572, 'Ȟ');
                    ColorExpirySelectedBack = FrmMissingUnderlyingPrice.GetStatusColor(569, 533);
                    ColorExpirySelectedText = ctlQuickComparison.ResolveColor(830, '̟');
                    ColorStrikeBack = ctlQuickComparison.ResolveColor(491, 'ǉ');
                    ColorStrikeText = ctlQuickComparison.ResolveColor(985, 'ϸ');
                    ColorStrikeSelectedBack = Resources.ctlChain.GetDefaultNavyColor('Ǒ', 485);
                    ColorStrikeSelectedText = ctlQuickComparison.ResolveColor(426, 'ƈ');
                }
                else
                {
                    ColorExpiryBack = FrmMissingUnderlyingPrice.GetStatusColor(568, 532);
                    ColorExpiryText = ctlQuickComparison.ResolveColor(274, 'İ');
                    ColorExpirySelectedBack = frmQuickComparison.GetPaletteColor(467, 411);
                    ColorExpirySelectedText = ctlQuickComparison.ResolveColor(423, 'ƅ');
                    ColorStrikeBack = ctlQuickComparison.ResolveColor(991, 'Ͼ');
                    ColorStrikeText = ctlQuickComparison.ResolveColor(730, '˸');
                    ColorStrikeSelectedBack = ctlWhatIfPlanner.ColorFromRgb(255, 223, 127, 226, 249);
                    ColorStrikeSelectedText = ctlQuickComparison.ResolveColor(706, 'ˠ');
                }
                // The grid gets its font and expand button style before its behavior settings,
                // which all apply to the primary grid.
                FrmExtendedChain.SetControlFont(superGrid, OptionChainGrid.PropertyGridCell.GetControlFont(this, 934, 983), 'ώ', 1006);
                ChainHelpers.SetExpandButtonType(superGrid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.NotSet, 949, 977);
                Resources.ctlChain.SetExpandButtonType(Resources.ctlWhatIfPlanner.ReadPrimaryGrid(superGrid, 475, 409), DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle, 830, '̉');
                OptionChainGrid.WhatIfPlannerForm.SetKeyboardEditMode(Resources.ctlWhatIfPlanner.ReadPrimaryGrid(superGrid, 531, 593), DevComponents.DotNetBar.SuperGrid.KeyboardEditMode.EditOnF2, 21, 93);
                Resources.ctlWhatIfPlanner.SetMouseEditMode(Resources.ctlWhatIfPlanner.ReadPrimaryGrid(superGrid, 884, 822), DevComponents.DotNetBar.SuperGrid.MouseEditMode.SingleClick, 'ƕ', 'Ɩ');
                Images.SetMultiSelect(Resources.ctlWhatIfPlanner.ReadPrimaryGrid(superGrid, 397, 463), true, 'Γ', 967);
                Resources.ctlChain.SetNoRowsText(Resources.ctlWhatIfPlanner.ReadPrimaryGrid(superGrid, 21, 87), Resources.ctlChain.GetChainString01(), 270, 299);
                ctlWhatIfPlanner.SetContainerReadOnly(Resources.ctlWhatIfPlanner.ReadPrimaryGrid(superGrid, 339, 273), false, 265, 354);
                CtlSimpleChain.ConfigureGridPanel(Resources.ctlWhatIfPlanner.ReadPrimaryGrid(superGrid, 743, 677), false, 247, 216);
                Resources.ctlWhatIfPlanner.ReadPrimaryGrid(superGrid, 973, 911).ShowToolTips = true;
                // Tree buttons and tree lines are enabled for the hierarchical rows.
                superGrid.PrimaryGrid.ShowTreeButtons = true;
                superGrid.PrimaryGrid.ShowTreeLines = true;
                superGrid.PrimaryGrid.ShowTreeButton = true;
                // Any sort is cleared, so the rows keep the order in which they are added.
                superGrid.PrimaryGrid.ClearSort();
                // Handlers are attached only after the grid is configured, and only outside design
                // time.
                superGrid.CellClick += OnGridCellClick;
                superGrid.CellDoubleClick += HandleCellDoubleClick;
                superGrid.CellMouseUp += UpdateContextMenu;
                superGrid.AfterCollapse += OnGridAfterCollapse;
                superGrid.ItemDrag += BeginGridItemDrag;
                superGrid.BeginEdit += OnGridBeginEdit;
                superGrid.EndEdit += HandleGridEdit;
                superGrid.BeforeExpand += HandleBeforeExpand;
                superGrid.AfterExpand += HandleAfterExpand;
                superGrid.GetCellToolTip += GetCellToolTip;
                superGrid.GroupChanged += OnGridGroupChanged;
                superGrid.MouseUp += ShowDropDownMenu;
                superGrid.ColumnMoved += RebuildColumnLayout;
                superGrid.GetCellFormattedValue += FormatCellValue;
                superGrid.Scroll += OnGridScroll;
                // The content panel starts hidden.
                contentPanel.Visible = false;
                // The admin menu item is visible only when the current user is an admin.
                adminMenuItem.Visible = UserInfo.Admin;
                // With both due time and period set to Timeout.Infinite, the timer is created but
                // never fires until something calls Change on it.
                planner.RefreshTimer = new System.Threading.Timer(ScheduleAutoSize, null, Timeout.Infinite, Timeout.Infinite);
                // The worker thread starts after the timer exists.
                StartWorkerThread();
                // The context menu's item before the cancel item (the designer's infoMenuItem, which
                // has no handler of its own) runs the expand-all handler, and the cancel menu item
                // runs collapse-all.
                planner.infoMenuItem.Click += OnExpandAllClick;
                cancelMenuItem.Click += OnCollapseAllClick;
            }
            // Registration sits outside the design-time block, so every instance goes into the
            // shared list, including those made by the designer. The list is a plain List rather
            // than a concurrent collection.
            instances.Add(this);
        }

        /// <summary>
        /// This runs once, before the first instance is created or any static member is used.
        /// WhatIfSettings.Initialize runs before the shared fields are assigned.
        /// </summary>
        static ctlChain()
        {
            WhatIfSettings.Initialize();
            instances = new List<ctlChain>();
            // The default volatility is NaN until a value is set.
            defaultVolatility = double.NaN;
            // The instance ids are kept in a concurrent dictionary keyed by the control.
            instanceIds = new ConcurrentDictionary<ctlChain, int>();
            // The worker thread holder starts empty, and the last tick time starts at 0.
            workerThread = new ThreadSafeObject<Thread>(null);
            lastTickTime = new ThreadSafeLong(0L);
        }

        /// <summary>
        /// Because of "new", this Dispose hides the base method rather than overriding it. A call
        /// made through a base-typed reference runs the base Dispose, not this one.
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
        }
    }
}
