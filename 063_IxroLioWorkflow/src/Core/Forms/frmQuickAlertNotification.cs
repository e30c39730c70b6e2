/*
 * Shows a single topmost, grid-based alert window that collects trading notifications from any
 * thread and lets the user suppress further alerts per executor. ShowNotification and CloseAll
 * work through the static currentForm slot: ShowNotification creates the form on demand, and
 * CloseAll posts WM_CLOSE after a delay. Dispose empties the slot so the next call builds a new
 * form. Rows are added only on the thread that created the form; other threads enqueue a
 * QueuedNotification and post WmProcessQueue, which WndProc drains back into AddNotification. Grid
 * events format the time and percent cells, pick the strategy text colour, and handle clicks on
 * the Ignore column, which record the executor ID in ignoredExecutors.
 */
namespace IxroLio.Workflow.Core.Forms
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using calneVo;
    using beeUI;
    using IxroLio.Workflow.Executors;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;
    using CoreResources = IxroLio.Workflow.Core.Resources;
    using Frames = IxroLio.Workflow.Edit.Frames;

    public partial class frmQuickAlertNotification : MetroForm
    {
        /// <summary>
        /// Standard Win32 WM_CLOSE. CloseAll posts it so the window closes through its own message
        /// loop.
        /// </summary>
        private const uint WmClose = 0x0010;

        /// <summary>
        /// WM_USER + 1, a private message. WndProc handles it by draining pendingNotifications and
        /// does not pass it to the base procedure.
        /// </summary>
        private const uint WmProcessQueue = 0x0401;

        /// <summary>
        /// Holds the one live form, or null. Every read and replacement goes through TestAndSet,
        /// and the code expects the value its update lambda returns to remain in the slot.
        /// </summary>
        private static readonly ThreadSafeObject<frmQuickAlertNotification> currentForm;

        /// <summary>
        /// Executor IDs the user chose to ignore. The set is static, so those executors stay
        /// suppressed across form instances for the life of the process.
        /// </summary>
        private static readonly HashSet<Guid> ignoredExecutors;

        /// <summary>
        /// Cross-thread handoff: worker threads enqueue here, and the UI thread dequeues in
        /// WndProc.
        /// </summary>
        private readonly ConcurrentQueue<QueuedNotification> pendingNotifications;

        /// <summary>
        /// Stays -1 until the constructor records the creating thread. AddNotification compares the
        /// current thread against it to decide between adding a row directly and queuing.
        /// </summary>
        private readonly int uiThreadId;

        private IContainer components;

        private beeTableLayoutPanel layoutPanel;

        private ButtonX actionButton;

        private PanelEx contentPanel;

        private beeSuperGrid grid;

        /// <summary>
        /// Captured once the handle exists, so worker threads can post to the window without
        /// reading the Handle property themselves.
        /// </summary>
        private HandleRef formHandle;

        /// <summary>
        /// Sets up the empty instance slot and the ignore set once, before any static method uses
        /// them.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static frmQuickAlertNotification()
        {
            Frames.ctlExecWorkflowActivateDeactivate.Ⴅ();
            currentForm = new ThreadSafeObject<frmQuickAlertNotification>(null);
            ignoredExecutors = new HashSet<Guid>();
        }

        /// <summary>
        /// Must run on the thread that will pump this form's messages, since that thread is
        /// recorded as uiThreadId and all later rows are added there.
        /// </summary>
        internal frmQuickAlertNotification()
        {
            this.pendingNotifications = new ConcurrentQueue<QueuedNotification>();
            this.uiThreadId = -1;
            this.InitializeComponent();
            // Builds an icon path from the application base directory and two further string
            // parts. The icon is applied only when that file exists, so a missing file leaves the
            // default icon.
            string iconPath = Frames.ctlExecWorkflowRollingSimple.Concat<string, string, string>(Frames.ctlExecWorkflowTrailingStopAll.GetBaseDirectory<AppDomain>(Frames.ctlExecWorkflowFlatSingle.GetCurrentDomain(98, 119), 172, 189), Frames.ctlExecWorkflowTrailingStopSingle.ႥႠ(15L, 7, 126723656, typeof(Frames.ctlExecWorkflowFlatAll)), Frames.ctlWorkflowItemBaseEditor.Ⴗ(4, null, 1341062301, 1L), 974, 914);
            if (Frames.ctlExecWorkflowFlatAll.Exists<string>(iconPath, 'ñ', 'ö'))
            {
                Frames.ctlExecWorkflowFlatAll.SetIcon<OfficeForm, Icon>(this, new Icon(iconPath), 'ǟ', 456);
            }

            Frames.ctlExecWorkflowTrailingStopAll.ႷႠ<Control>(this, 670, 657);
            // The handle is created eagerly, even while the form is hidden, so formHandle and
            // uiThreadId are valid before any notification arrives. Posting from worker threads
            // depends on that handle.
            if (!Frames.ctlExecWorkflowNotificationSound.GetIsDisposed<Control>(this, 1005, 925))
            {
                this.CreateHandle();
            }

            this.formHandle = new HandleRef(this, this.Handle);
            // Recorded after handle creation; this thread dispatches the window's messages,
            // including WmProcessQueue.
            this.uiThreadId = Frames.ctlExecWorkflowTrailingStopSingle.GetManagedThreadId<Thread>(Frames.ctlExecWorkflowTrailingStopAll.GetCurrentThread(614, 544), 16, '1');
            Frames.ctlExecWorkflowRollingSimple.SetTopMost<Form>(this, true, 971, 995);
            this.CreateColumns();
            Frames.ctlExecWorkflowRollingSimple.SetFont<Font, SuperGridControl>(this.grid, Frames.ctlExecWorkflowTrailingStopSingle.GetFont<Control>(this, 690, 667), '͈', 877);
            // Row headers and tree lines are turned off, and the grid is made read-only and
            // single-select. These settings override the designer values set in
            // InitializeComponent.
            IxroLio.Workflow.SerializationSupport.SetShowRowHeaders<GridPanel>(Frames.ctlExecWorkflowFlatAll.GetPrimaryGrid<SuperGridControl>(this.grid, 'ˀ', 763), false, 'Ǽ', 'ǆ');
            Frames.ctlExecWorkflowRollingSimple.SetShowTreeLines<GridPanel>(Frames.ctlExecWorkflowFlatAll.GetPrimaryGrid<SuperGridControl>(this.grid, 'ƥ', 414), false, 1007, 951);
            Frames.ctlExecWorkflowFlatAll.GetPrimaryGrid<SuperGridControl>(this.grid, 'ȱ', 522).ReadOnly = true;
            this.grid.PrimaryGrid.MultiSelect = false;
            this.grid.PrimaryGrid.GroupByRow.Visible = false;
            this.grid.AllowDrop = false;
            // All formatting, styling and click handling go through these three handlers; cells
            // store only raw values.
            this.grid.GetCellFormattedValue += this.OnGetCellFormattedValue;
            this.grid.GetCellStyle += this.OnGetCellStyle;
            this.grid.CellClick += this.OnCellClick;
        }

        /// <summary>
        /// Entry point that may be called from any thread. It appends a fixed suffix to text, then
        /// inside TestAndSet creates the form if the slot is empty and hands the notification to
        /// AddNotification, which decides whether to queue it for the UI thread.
        /// </summary>
        public static void ShowNotification(string portfolioName, string strategyName, string text, double atNow, double maxRisk, double maxProfit, double atNowPercent, string currencySymbol, WorkflowExecutor executor)
        {
            text = Frames.ctlExecWorkflowRollingSimple.Concat<string, string, string>(Frames.ctlExecWorkflowRollingSimple.Concat<string, string, string>(text, Frames.ctlExecWorkflowTrailingStopSingle.ႥႠ(15L, 4, 126724019, typeof(WorkflowItem.ElementTagType)), Frames.ctlWorkflowItemBaseEditor.Ⴗ(5, null, 1341062284, 3L), 5, 88), Frames.ctlExecWorkflowTrailingStopSingle.ႥႠ(4L, 4, 126724030, typeof(Frames.ctlExecWorkflowEnableDisableHedge)), Frames.ctlWorkflowItemBaseEditor.Ⴗ(1, null, 1341062280, 7L), 27, 70);

            // The predicate always accepts, so the update lambda runs on every call, and its
            // result replaces the stored form.
            currentForm.TestAndSet(
                form => true,
                form =>
                {
                    if (form == null)
                    {
                        // When no owner Form is available, null is returned, so this notification
                        // is dropped and the slot stays empty.
                        Form owner = CoreResources.ctlExecWorkflow.ႠႼ(25, 67) as Form;
                        if (owner == null)
                        {
                            return null;
                        }

                        // The MethodInvoker assigns the captured form variable. The
                        // AddNotification call below relies on that assignment having happened by
                        // the time this call returns.
                        Frames.ctlExecWorkflowTrailingStopSingle.ႰႳ<Control, Delegate>(owner, new MethodInvoker(() => form = new frmQuickAlertNotification()), 789, '̽');
                    }

                    // This may still be running on a worker thread; in that case AddNotification
                    // queues the data and posts a message instead of touching the grid.
                    form.AddNotification(portfolioName, strategyName, text, atNow, maxRisk, maxProfit, atNowPercent, currencySymbol, executor);
                    return form;
                });
        }

        /// <summary>
        /// Asks the current form, if there is one, to close later without blocking the caller. The
        /// slot is left unchanged here and is cleared only when the form is disposed.
        /// </summary>
        public static void CloseAll()
        {
            currentForm.TestAndSet(
                form => true,
                form =>
                {
                    // There is nothing to close when no form exists or it is already going away.
                    // Returning form keeps the slot as it was.
                    if (form == null
                        || Frames.ctlExecWorkflowNotificationSound.GetIsDisposed<Control>(form, 81, 32)
                        || Frames.ctlExecWorkflowRollingSimple.GetDisposing<Control>(form, 527, 544))
                    {
                        return form;
                    }

                    // The form may be disposed between scheduling and running this action, so the
                    // same three checks are repeated inside it.
                    DelayedActions.AddAction(10, () =>
                    {
                        if (form == null
                            || Frames.ctlExecWorkflowNotificationSound.GetIsDisposed<Control>(form, 902, 1015)
                            || Frames.ctlExecWorkflowRollingSimple.GetDisposing<Control>(form, 724, 763))
                        {
                            return;
                        }

                        // Posting rather than calling Close lets the window close on its own
                        // thread, whichever thread runs the delayed action.
                        UIExtensions.PostMessage(form.formHandle, WmClose, IntPtr.Zero, IntPtr.Zero);
                    });
                    return form;
                });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clears the shared slot so the next ShowNotification creates a fresh form instead
                // of reusing a disposed one.
                currentForm.TestAndSet(form => true, form => null);
                if (this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }
            }

            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            // One posted message drains the whole queue, so when several posts arrive for one
            // batch, the later ones find nothing left. Returning without calling base.WndProc
            // keeps the private message out of default handling.
            if (Frames.ctlExecWorkflowTrade.GetMsg(ref m, '̖', 888) == WmProcessQueue)
            {
                QueuedNotification notification;
                while (this.pendingNotifications.TryDequeue(out notification))
                {
                    this.ProcessQueuedNotification(notification);
                }

                return;
            }

            base.WndProc(ref m);
        }

        private void CreateColumns()
        {
            // Defines nine columns in display order. Time, Portfolio and Strategy are frozen. The
            // three money columns use CurrencyGridCell so that AddNotification can set a currency
            // symbol on each cell. The event handlers identify a column by reading a
            // GenericColumnTag back from its tag and checking columnID.
            var columnTags = new List<GenericColumnTag>()
            {
                new GenericColumnTag { Alignment = Alignment.MiddleLeft, AutoSize = true, columnID = NotificationColumn.Time, Frozen = true, HeaderText = CoreResources.frmQuickAlertNotification.ႭႭ(), ReadOnly = true },
                new GenericColumnTag { Alignment = Alignment.MiddleCenter, AutoSize = true, columnID = NotificationColumn.Ignore, HeaderText = CoreResources.frmQuickAlertNotification.ႭႤ(), ReadOnly = true },
                new GenericColumnTag { Alignment = Alignment.MiddleLeft, AutoSize = true, columnID = NotificationColumn.Portfolio, Frozen = true, HeaderText = CoreResources.frmQuickAlertNotification.ႭႥ(), ReadOnly = true },
                new GenericColumnTag { Alignment = Alignment.MiddleLeft, AutoSize = true, columnID = NotificationColumn.Strategy, Frozen = true, HeaderText = CoreResources.frmQuickAlertNotification.ႭႠ(), ReadOnly = true },
                new GenericColumnTag { Alignment = Alignment.MiddleLeft, AutoSize = true, columnID = NotificationColumn.Message, HeaderText = CoreResources.frmQuickAlertNotification.ႭႰ(), ReadOnly = true },
                new GenericColumnTag { Alignment = Alignment.MiddleRight, AutoSize = true, columnID = NotificationColumn.AtNowPercent, HeaderText = CoreResources.frmQuickAlertNotification.ႭႳ(), ReadOnly = true },
                new GenericColumnTag { Alignment = Alignment.MiddleRight, AutoSize = true, columnID = NotificationColumn.AtNow, HeaderText = CoreResources.frmQuickAlertNotification.Ⴗ(), ReadOnly = true, CellType = typeof(CurrencyGridCell) },
                new GenericColumnTag { Alignment = Alignment.MiddleRight, AutoSize = true, columnID = NotificationColumn.MaxRisk, HeaderText = CoreResources.frmQuickAlertNotification.ႭႣ(), ReadOnly = true, CellType = typeof(CurrencyGridCell) },
                new GenericColumnTag { Alignment = Alignment.MiddleRight, AutoSize = true, columnID = NotificationColumn.MaxProfit, HeaderText = CoreResources.frmQuickAlertNotification.ႭႨ(), ReadOnly = true, CellType = typeof(CurrencyGridCell) }
            };

            GenericColumnTag.CreateColumns(Frames.ctlExecWorkflowFlatAll.GetPrimaryGrid<SuperGridControl>(this.grid, 'Ι', 930), columnTags, this.Font);
        }

        /// <summary>
        /// Called only from WndProc on the UI thread, so the forwarded AddNotification passes its
        /// thread check and adds the row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private void ProcessQueuedNotification(QueuedNotification notification)
        {
            if (notification == null)
            {
                return;
            }

            this.AddNotification(notification.PortfolioName, notification.StrategyName, notification.Text, notification.AtNow, notification.MaxRisk, notification.MaxProfit, notification.AtNowPercent, notification.CurrencySymbol, notification.Executor);
        }

        /// <summary>
        /// Adds one row for a notification and shows the form. For cross-thread callers it runs
        /// twice: first on the worker, which queues and posts, then on the UI thread through
        /// WndProc.
        /// </summary>
        private void AddNotification(string portfolioName, string strategyName, string text, double atNow, double maxRisk, double maxProfit, double atNowPercent, string currencySymbol, WorkflowExecutor executor)
        {
            // A form that is disposed or disposing has no usable grid or handle, so the
            // notification is dropped.
            if (Frames.ctlExecWorkflowNotificationSound.GetIsDisposed<Control>(this, 643, 753) || Frames.ctlExecWorkflowRollingSimple.GetDisposing<Control>(this, 736, 720))
            {
                return;
            }

            // Example: a call from a worker thread with id 12, while uiThreadId is 1, takes this
            // branch. The arguments are copied into a QueuedNotification, and the window is told
            // to drain the queue.
            if (Frames.ctlExecWorkflowTrailingStopSingle.GetManagedThreadId<Thread>(Frames.ctlExecWorkflowTrailingStopAll.GetCurrentThread(986, 924), 9, '(') != this.uiThreadId)
            {
                this.pendingNotifications.Enqueue(new QueuedNotification
                {
                    PortfolioName = portfolioName,
                    StrategyName = strategyName,
                    Text = text,
                    AtNow = atNow,
                    MaxRisk = maxRisk,
                    MaxProfit = maxProfit,
                    AtNowPercent = atNowPercent,
                    CurrencySymbol = currencySymbol,
                    Executor = executor
                });
                Frames.ctlExecWorkflowEnableDisableHedge.PostMessage(this.formHandle, WmProcessQueue, IntPtr.Zero, IntPtr.Zero, 'ɼ', 'ɔ');
                return;
            }

            // Suppression is checked only after the thread branch, so ignoredExecutors is read on
            // the UI thread only. A null executor is never suppressed. A non-null one is also
            // subject to a comparison of its ID with Guid.Empty before the set is consulted.
            if (executor != null && Frames.ctlWorkflowItemBaseEditor.ႠႷ(executor.ID, Guid.Empty, 763, 709) && ignoredExecutors.Contains(executor.ID))
            {
                return;
            }

            GridRow row = new GridRow();
            // The executor is kept in the row tag so that OnCellClick can tell which executor to
            // ignore.
            Frames.ctlExecWorkflowRollingSimple.SetTag<object, GridElement>(row, executor, 'Ν', 930);
            // Cells are created from the primary grid's columns before any lookup. Each lookup
            // below still checks for null and skips a missing cell.
            Frames.ctlExecWorkflowEnableDisableHedge.CreateCells<GridPanel, GridRow>(row, Frames.ctlExecWorkflowFlatAll.GetPrimaryGrid<SuperGridControl>(this.grid, '\u0011', 42), 639, 621);
            Frames.ctlExecWorkflowFlatSingle.GetRows<GridContainer>(Frames.ctlExecWorkflowFlatAll.GetPrimaryGrid<SuperGridControl>(this.grid, 'l', 87), 235, 228).Add(row);

            GridCell timeCell = CoreResources.ctlExecWorkflow.GetCell<beeSuperGrid, object, GridRow>(this.grid, row, NotificationColumn.Time, 393, 407);
            if (timeCell != null)
            {
                // Stores the arrival time as a value; OnGetCellFormattedValue turns it into text.
                Frames.ctlExecWorkflowFlatSingle.SetValue<GridCell, object>(timeCell, Frames.ctlExecWorkflowEnableDisableHedge.GetNow(425, 'Ɠ'), 'Ͻ', 911);
            }

            GridCell portfolioCell = CoreResources.ctlExecWorkflow.GetCell<beeSuperGrid, object, GridRow>(this.grid, row, NotificationColumn.Portfolio, 393, 407);
            if (portfolioCell != null)
            {
                Frames.ctlExecWorkflowFlatSingle.SetValue<GridCell, object>(portfolioCell, portfolioName, 'ͤ', 790);
            }

            GridCell strategyCell = CoreResources.ctlExecWorkflow.GetCell<beeSuperGrid, object, GridRow>(this.grid, row, NotificationColumn.Strategy, 658, 652);
            if (strategyCell != null)
            {
                Frames.ctlExecWorkflowFlatSingle.SetValue<GridCell, object>(strategyCell, strategyName, 'Ĝ', 366);
                // The background is computed from atNowPercent together with the bounds -100 and
                // 100, and the text colour from that background. Color1 and Color2 get the same
                // colour, so the cell shows a flat fill.
                Color backColor = Frames.ctlExecWorkflowEnableDisableHedge.ႭႥ(atNowPercent, -100d, 100d, 255, 250, 'Á');
                Color textColor = Frames.ctlExecWorkflowEnableDisableHedge.ႭႳ(backColor, 754, 696);
                Frames.ctlExecWorkflowNotificationSound.SetColor1<Background>(Frames.ctlExecWorkflowTrailingStopSingle.GetBackground<VisualStyle>(Frames.ctlExecWorkflowTrailingStopAll.GetCellStyles<GridCell>(strategyCell, 764, 747).Default, 661, 652), backColor, 448, 'Ƥ');
                Frames.ctlExecWorkflowTrade.SetColor2<Background>(Frames.ctlExecWorkflowTrailingStopSingle.GetBackground<VisualStyle>(Frames.ctlExecWorkflowTrailingStopAll.GetCellStyles<GridCell>(strategyCell, 563, 548).Default, 602, 579), backColor, 42, 'e');
                Frames.ctlExecWorkflowFlatAll.SetTextColor<VisualStyle>(Frames.ctlExecWorkflowTrailingStopAll.GetCellStyles<GridCell>(strategyCell, 782, 793).Default, textColor, 706, 646);
            }

            GridCell messageCell = CoreResources.ctlExecWorkflow.GetCell<beeSuperGrid, object, GridRow>(this.grid, row, NotificationColumn.Message, 86, 72);
            if (messageCell != null)
            {
                Frames.ctlExecWorkflowFlatSingle.SetValue<GridCell, object>(messageCell, text, 'ʇ', 757);
            }

            GridCell percentCell = CoreResources.ctlExecWorkflow.GetCell<beeSuperGrid, object, GridRow>(this.grid, row, NotificationColumn.AtNowPercent, 601, 583);
            if (percentCell != null)
            {
                // The stored value is rounded to two places; the displayed text comes from
                // OnGetCellFormattedValue.
                Frames.ctlExecWorkflowFlatSingle.SetValue<GridCell, object>(percentCell, Frames.ctlExecWorkflowFlatSingle.Round(atNowPercent, 2, 914, 972), 'Ȣ', 592);
                Color valueColor;
                MetroColorGeneratorParameters theme;
                // Only strictly positive values take the first branch; zero and negatives, for
                // example 0 or -3.5, take the second. Each branch picks black or white by
                // comparing a value computed from the theme's base colour with 127.
                if (atNowPercent > double.Epsilon)
                {
                    theme = Frames.ctlExecWorkflowTrade.GetMetroColorGeneratorParameters(275, 364);
                    valueColor = Frames.ctlExecWorkflowActivateDeactivate.ႷႼ(Frames.ctlExecWorkflowTrade.GetBaseColor(ref theme, 0, 10), 'Ǻ', 427) > 127
                        ? Frames.ctlWorkflowItemBaseEditor.GetBlack(632, 586)
                        : Frames.ctlExecWorkflowFlatAll.GetWhite(264, 304);
                }
                else
                {
                    theme = Frames.ctlExecWorkflowTrade.GetMetroColorGeneratorParameters(738, 669);
                    valueColor = Frames.ctlExecWorkflowActivateDeactivate.ႷႼ(Frames.ctlExecWorkflowTrade.GetBaseColor(ref theme, 200, 194), 'Ɏ', 543) > 127
                        ? Frames.ctlExecWorkflowFlatAll.GetBlack(891, 789)
                        : Frames.ctlExecWorkflowFlatAll.GetWhite(476, 485);
                }

                Frames.ctlExecWorkflowFlatAll.SetTextColor<VisualStyle>(Frames.ctlExecWorkflowTrailingStopAll.GetCellStyles<GridCell>(percentCell, 440, 431).Default, valueColor, 428, 488);
            }

            // The three money columns share currencySymbol. The cast yields null if a column was
            // not created as a CurrencyGridCell, and that cell is then skipped.
            CurrencyGridCell atNowCell = this.grid.GetCell(row, NotificationColumn.AtNow) as CurrencyGridCell;
            if (atNowCell != null)
            {
                atNowCell.Value = atNow;
                atNowCell.CurrencySymbol = currencySymbol;
            }

            CurrencyGridCell maxRiskCell = this.grid.GetCell(row, NotificationColumn.MaxRisk) as CurrencyGridCell;
            if (maxRiskCell != null)
            {
                maxRiskCell.Value = maxRisk;
                maxRiskCell.CurrencySymbol = currencySymbol;
            }

            CurrencyGridCell maxProfitCell = this.grid.GetCell(row, NotificationColumn.MaxProfit) as CurrencyGridCell;
            if (maxProfitCell != null)
            {
                maxProfitCell.Value = maxProfit;
                maxProfitCell.CurrencySymbol = currencySymbol;
            }

            GridCell ignoreCell = this.grid.GetCell(row, NotificationColumn.Ignore);
            if (ignoreCell != null)
            {
                // The label editor is assigned once per cell; a cell that already has an editor
                // type keeps it.
                if (ignoreCell.EditorType == null)
                {
                    ignoreCell.EditorType = typeof(GridLabelXEditControl);
                    ignoreCell.RenderType = typeof(GridLabelXEditControl);
                }

                // Only rows with an executor get the theme-coloured Ignore cell, a 32-pixel row
                // height and a label. With a null executor the value stays empty, and a click on
                // that cell finds no executor and does nothing.
                if (executor != null)
                {
                    MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
                    ignoreCell.CellStyles.Default.Background.Color1 = metroParameters.BaseColor;
                    metroParameters = StyleManager.MetroColorGeneratorParameters;
                    ignoreCell.CellStyles.Default.Background.Color2 = metroParameters.BaseColor;
                    metroParameters = StyleManager.MetroColorGeneratorParameters;
                    ignoreCell.CellStyles.Default.TextColor = metroParameters.BaseColor.InverseBW();
                    row.RowHeight = 32;
                }

                ignoreCell.Value = executor != null ? string.Concat(Frames.ctlExecWorkflowActivateDeactivate.ႷႰ(322315182, '\u0016', 0), CoreResources.frmQuickAlertNotification.ႭႤ(), Frames.ctlWorkflowItemBaseEditor.Ⴗ(0, null, 1341062275, 9L)) : string.Empty;
            }

            // Each added row shows the form again and brings it to the front, so a hidden or
            // covered window reappears.
            this.Show();
            this.BringToFront();
        }

        private void OnGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            // Supplies display text for only the Time and AtNowPercent columns. Every other column
            // keeps its default formatting, because the handler returns without setting
            // FormattedValue.
            if (e == null
                || Frames.ctlExecWorkflowFlatSingle.GetGridCell<GridCellEventArgs>(e, 565, 579) == null
                || Frames.ctlExecWorkflowFlatSingle.GetGridRow<GridCell>(Frames.ctlExecWorkflowFlatSingle.GetGridCell<GridCellEventArgs>(e, 972, 954), 'Ȳ', 606) == null
                || Frames.ctlExecWorkflowTrailingStopAll.GetGridColumn<GridCell>(Frames.ctlExecWorkflowFlatSingle.GetGridCell<GridCellEventArgs>(e, 700, 714), 'ɛ', 580) == null)
            {
                return;
            }

            GenericColumnTag columnTag = Frames.ctlWorkflowItemBaseEditor.GetTag<GridElement>(Frames.ctlExecWorkflowTrailingStopAll.GetGridColumn<GridCell>(Frames.ctlExecWorkflowFlatSingle.GetGridCell<GridCellEventArgs>(e, 717, 699), 'ͫ', 884), 700, 'ʨ') as GenericColumnTag;
            if (columnTag == null)
            {
                return;
            }

            NotificationColumn column = (NotificationColumn)columnTag.columnID;
            if (column == NotificationColumn.Time)
            {
                DateTime time = DateTime.MinValue;
                // A missing or non-DateTime value makes the cast throw. It is mapped to
                // DateTime.MinValue so that an empty cell is shown instead of a failure during
                // painting.
                try
                {
                    time = (DateTime)Frames.ctlExecWorkflowEnableDisableHedge.GetValue<GridCell>(Frames.ctlExecWorkflowFlatSingle.GetGridCell<GridCellEventArgs>(e, 979, 933), 'ͬ', 879);
                }
                catch
                {
                    time = DateTime.MinValue;
                }

                // The comparison with DateTime.MinValue chooses between empty text and the time
                // formatted with a fixed format string.
                Frames.ctlExecWorkflowNotificationSound.SetFormattedValue<string, GridGetCellFormattedValueEventArgs>(e, Frames.ctlExecWorkflowTrailingStopSingle.ႰႨ(time, DateTime.MinValue, 603, 568) ? string.Empty : CoreResources.ctlExecWorkflow.ႭႠ<string>(ref time, Frames.ctlExecWorkflowActivateDeactivate.ႷႰ(322315188, 'ô', 3), 528, 'ȋ'), 159, 129);
                return;
            }

            if (column != NotificationColumn.AtNowPercent)
            {
                return;
            }

            // Reads the cell as a double, with 0 as the fallback.
            double number = this.grid.GetDoubleCell(e.GridCell.GridRow, NotificationColumn.AtNowPercent, 0d);
            // Infinite and NaN values get a fixed replacement text instead of the numeric format.
            if (double.IsInfinity(number) || double.IsNaN(number))
            {
                e.FormattedValue = Frames.ctlWorkflowItemBaseEditor.Ⴗ(6, null, 1341063036, 11L);
                return;
            }

            // Uses the invariant culture, so the decimal separator does not follow the user's
            // locale, and appends a fixed suffix.
            e.FormattedValue = number.ToString(Frames.ctlExecWorkflowActivateDeactivate.ႷႰ(322314457, '[', 7), CultureInfo.InvariantCulture) + Frames.ctlExecWorkflowTrailingStopSingle.ႥႠ(13L, 6, 126723077, typeof(ExecWorkflowSell));
        }

        private void OnGetCellStyle(object sender, GridGetCellStyleEventArgs e)
        {
            // Acts only on the Default style of Strategy cells; every other combination returns
            // early.
            if (e == null
                || Frames.ctlExecWorkflowFlatSingle.GetGridCell<GridCellEventArgs>(e, 321, 311) == null
                || Frames.ctlExecWorkflowTrailingStopAll.GetGridColumn<GridCell>(Frames.ctlExecWorkflowFlatSingle.GetGridCell<GridCellEventArgs>(e, 394, 508), 'ħ', 312) == null
                || Frames.ctlWorkflowItemBaseEditor.GetStyleType<GridGetCellStyleEventArgs>(e, 289, 'ĉ') != StyleType.Default
                || Frames.ctlExecWorkflowTrade.ႣႣ<GridGetCellStyleEventArgs>(e, 902, 'θ') == null)
            {
                return;
            }

            GenericColumnTag columnTag = Frames.ctlWorkflowItemBaseEditor.GetTag<GridElement>(Frames.ctlExecWorkflowTrailingStopAll.GetGridColumn<GridCell>(Frames.ctlExecWorkflowFlatSingle.GetGridCell<GridCellEventArgs>(e, 786, 868), 'ˈ', 727), 513, 'ȕ') as GenericColumnTag;
            if (columnTag == null || (NotificationColumn)columnTag.columnID != NotificationColumn.Strategy)
            {
                return;
            }

            Color background;
            // A style background whose Color1 has the same ARGB value as Color.Empty counts as
            // unset. In that case the cell's own default background, set in AddNotification, is
            // used instead.
            if (e.Style.Background != null && e.Style.Background.Color1.ToArgb() != Color.Empty.ToArgb())
            {
                background = e.Style.Background.Color1;
            }
            else
            {
                background = e.GridCell.CellStyles.Default.Background.Color1;
            }

            // The text takes the black-or-white inverse of that background, matching the colour
            // AddNotification computed from atNowPercent.
            e.Style.TextColor = background.InverseBW();
        }

        private void OnCellClick(object sender, GridCellClickEventArgs e)
        {
            if (e == null
                || Frames.ctlExecWorkflowFlatSingle.GetGridCell<GridCellEventArgs>(e, 425, 479) == null
                || Frames.ctlExecWorkflowFlatSingle.GetGridRow<GridCell>(Frames.ctlExecWorkflowFlatSingle.GetGridCell<GridCellEventArgs>(e, 218, 172), '\u0015', 121) == null
                || Frames.ctlExecWorkflowTrailingStopAll.GetGridColumn<GridCell>(Frames.ctlExecWorkflowFlatSingle.GetGridCell<GridCellEventArgs>(e, 289, 343), 'Ϛ', 965) == null)
            {
                return;
            }

            GenericColumnTag columnTag = Frames.ctlWorkflowItemBaseEditor.GetTag<GridElement>(Frames.ctlExecWorkflowTrailingStopAll.GetGridColumn<GridCell>(Frames.ctlExecWorkflowFlatSingle.GetGridCell<GridCellEventArgs>(e, 980, 930), '͙', 838), 17, '\u0005') as GenericColumnTag;
            // Only clicks in the Ignore column act.
            if (columnTag == null || (NotificationColumn)columnTag.columnID != NotificationColumn.Ignore)
            {
                return;
            }

            WorkflowExecutor executor = Frames.ctlExecWorkflowFlatSingle.GetGridRow<GridCell>(Frames.ctlExecWorkflowFlatSingle.GetGridCell<GridCellEventArgs>(e, 788, 866), '·', 219).Tag as WorkflowExecutor;
            // A row without an executor, or with an empty ID, cannot be matched against later
            // notifications, so nothing is recorded.
            if (executor == null || executor.ID == Guid.Empty)
            {
                return;
            }

            // Adding an ID that is already present leaves the set unchanged. Later notifications
            // from this executor are dropped in AddNotification. Only the clicked row is removed;
            // other rows already shown for the same executor stay.
            ignoredExecutors.Add(executor.ID);
            this.grid.PrimaryGrid.Rows.Remove(e.GridCell.GridRow);
        }

        /// <summary>
        /// Handler for the single action button, wired up in InitializeComponent.
        /// </summary>
        private void OnActionButtonClick(object sender, EventArgs e)
        {
            IxroLio.Workflow.SerializationSupport.CloseForm<Form>(this, 476, 'ƚ');
        }

        /// <summary>
        /// Nests the controls as form, then contentPanel, then layoutPanel, with the grid and
        /// actionButton in layout cells. The layout rows are 8 pixels, fill, 28 and 8. The button
        /// sits in column 2, a fixed 100-pixel column between two 50 percent columns, which keeps
        /// it centred. The grid spans columns 1 to 3 of row 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutPanel = new beeTableLayoutPanel();
            this.actionButton = new ButtonX();
            this.contentPanel = new PanelEx();
            this.grid = new beeSuperGrid();
            Frames.ctlExecWorkflowFlatSingle.ႣႥ<Control>(this.layoutPanel, 952, 942);
            Frames.ctlExecWorkflowFlatSingle.ႣႥ<Control>(this.contentPanel, 684, 698);
            Frames.ctlExecWorkflowTrailingStopAll.ႷႠ<Control>(this, 148, 132);

            Frames.ctlExecWorkflowTrade.SetForeColor<Control>(this.layoutPanel, Frames.ctlWorkflowItemBaseEditor.GetBlack(197, 244), '\u00AD', '\u0087');
            Frames.ctlExecWorkflowNotificationSound.SetColumnCount<TableLayoutPanel>(this.layoutPanel, 5, 'ǵ', 394);
            CoreResources.ctlExecWorkflow.Add<ColumnStyle, TableLayoutColumnStyleCollection>(CoreResources.frmQuickAlertNotification.GetColumnStyles<TableLayoutPanel>(this.layoutPanel, 598, 519), new ColumnStyle(SizeType.Absolute, 8f), 83, 103);
            CoreResources.ctlExecWorkflow.Add<ColumnStyle, TableLayoutColumnStyleCollection>(CoreResources.frmQuickAlertNotification.GetColumnStyles<TableLayoutPanel>(this.layoutPanel, 608, 561), new ColumnStyle(SizeType.Percent, 50f), 454, 498);
            CoreResources.ctlExecWorkflow.Add<ColumnStyle, TableLayoutColumnStyleCollection>(CoreResources.frmQuickAlertNotification.GetColumnStyles<TableLayoutPanel>(this.layoutPanel, 933, 1012), new ColumnStyle(SizeType.Absolute, 100f), 86, 98);
            CoreResources.ctlExecWorkflow.Add<ColumnStyle, TableLayoutColumnStyleCollection>(CoreResources.frmQuickAlertNotification.GetColumnStyles<TableLayoutPanel>(this.layoutPanel, 892, 813), new ColumnStyle(SizeType.Percent, 50f), 1021, 969);
            CoreResources.ctlExecWorkflow.Add<ColumnStyle, TableLayoutColumnStyleCollection>(CoreResources.frmQuickAlertNotification.GetColumnStyles<TableLayoutPanel>(this.layoutPanel, 324, 277), new ColumnStyle(SizeType.Absolute, 8f), 39, 19);
            CoreResources.ctlExecWorkflow.Add<ColumnStyle, TableLayoutColumnStyleCollection>(CoreResources.frmQuickAlertNotification.GetColumnStyles<TableLayoutPanel>(this.layoutPanel, 633, 552), new ColumnStyle(SizeType.Absolute, 20f), 441, 397);
            Frames.ctlExecWorkflowRollingSimple.Add<TableLayoutControlCollection, Control>(IxroLio.Workflow.SerializationSupport.GetControls<TableLayoutPanel>(this.layoutPanel, 150, 132), this.actionButton, 2, 2, '\u0096', 'ú');
            Frames.ctlExecWorkflowRollingSimple.Add<TableLayoutControlCollection, Control>(IxroLio.Workflow.SerializationSupport.GetControls<TableLayoutPanel>(this.layoutPanel, 738, 752), this.grid, 1, 1, 'Ű', 'Ĝ');
            CoreResources.ctlExecWorkflow.SetDock<Control>(this.layoutPanel, DockStyle.Fill, 226, 179);
            CoreResources.ctlExecWorkflow.SetLocation<Control>(this.layoutPanel, new Point(0, 0), '˚', 699);
            CoreResources.ctlExecWorkflow.SetName<string, Control>(this.layoutPanel, Frames.ctlWorkflowItemBaseEditor.Ⴗ(0, null, 1341062629, 15L), 845, 856);
            CoreResources.frmQuickAlertNotification.SetRowCount<TableLayoutPanel>(this.layoutPanel, 4, 'y', 61);
            Frames.ctlExecWorkflowFlatAll.Add<TableLayoutRowStyleCollection, RowStyle>(Frames.ctlExecWorkflowTrailingStopAll.GetRowStyles<TableLayoutPanel>(this.layoutPanel, 578, 532), new RowStyle(SizeType.Absolute, 8f), '˳', 721);
            Frames.ctlExecWorkflowFlatAll.Add<TableLayoutRowStyleCollection, RowStyle>(Frames.ctlExecWorkflowTrailingStopAll.GetRowStyles<TableLayoutPanel>(this.layoutPanel, 21, 67), new RowStyle(SizeType.Percent, 100f), 'ǡ', 451);
            Frames.ctlExecWorkflowFlatAll.Add<TableLayoutRowStyleCollection, RowStyle>(Frames.ctlExecWorkflowTrailingStopAll.GetRowStyles<TableLayoutPanel>(this.layoutPanel, 832, 790), new RowStyle(SizeType.Absolute, 28f), 'ί', 909);
            Frames.ctlExecWorkflowFlatAll.Add<TableLayoutRowStyleCollection, RowStyle>(Frames.ctlExecWorkflowTrailingStopAll.GetRowStyles<TableLayoutPanel>(this.layoutPanel, 98, 52), new RowStyle(SizeType.Absolute, 8f), 'ʿ', 669);
            Frames.ctlExecWorkflowEnableDisableHedge.SetSize<Control>(this.layoutPanel, new Size(780, 339), '\u001B', '\u001B');
            Frames.ctlExecWorkflowFlatSingle.SetTabIndex<Control>(this.layoutPanel, 0, 781, '̼');

            Frames.ctlWorkflowItemBaseEditor.SetAccessibleRole<Control>(this.actionButton, AccessibleRole.PushButton, 476, 494);
            CoreResources.ctlExecWorkflow.SetDock<Control>(this.actionButton, DockStyle.Fill, 705, 656);
            CoreResources.ctlExecWorkflow.SetLocation<Control>(this.actionButton, new Point(343, 306), 'ɥ', 516);
            CoreResources.ctlExecWorkflow.SetName<string, Control>(this.actionButton, Frames.ctlWorkflowItemBaseEditor.Ⴗ(4, null, 1341062609, 10L), 12, 25);
            Frames.ctlExecWorkflowEnableDisableHedge.SetSize<Control>(this.actionButton, new Size(94, 22), 'ƙ', 'ƙ');
            Frames.ctlExecWorkflowEnableDisableHedge.ႭႨ<PopupItemControl>(this.actionButton, eDotNetBarStyle.StyleManagerControlled, 143, 248);
            Frames.ctlExecWorkflowFlatSingle.SetTabIndex<Control>(this.actionButton, 1, 668, 'ʭ');
            CoreResources.ctlExecWorkflow.SetName<string, Control>(this.actionButton, Frames.ctlWorkflowItemBaseEditor.Ⴗ(0, null, 1341063027, 6L), 963, 983);
            Frames.ctlExecWorkflowFlatAll.ႰႥ<EventHandler, Control>(this.actionButton, new EventHandler(this.OnActionButtonClick), 'ʸ', 654);

            Frames.ctlExecWorkflowNotificationSound.SetCanvasColor<PanelEx>(this.contentPanel, Color.Empty, 'ϝ', 969);
            IxroLio.Workflow.SerializationSupport.SetColorSchemeStyle<PanelEx>(this.contentPanel, eDotNetBarStyle.StyleManagerControlled, 'ċ', 265);
            Frames.ctlExecWorkflowFlatSingle.GetControls<Control>(this.contentPanel, 'ȃ', 600).Add(this.layoutPanel);
            Frames.ctlExecWorkflowTrade.SetBackColor<PanelEx>(this.contentPanel, Color.Empty, 872, 774);
            CoreResources.ctlExecWorkflow.SetDock<Control>(this.contentPanel, DockStyle.Fill, 947, 994);
            CoreResources.ctlExecWorkflow.SetLocation<Control>(this.contentPanel, new Point(0, 0), 'ʹ', 789);
            CoreResources.ctlExecWorkflow.SetName<string, Control>(this.contentPanel, Frames.ctlWorkflowItemBaseEditor.Ⴗ(4, null, 1341062629, 11L), 336, 325);
            Frames.ctlExecWorkflowEnableDisableHedge.SetSize<Control>(this.contentPanel, new Size(780, 339), 'ť', 'ť');
            Frames.ctlExecWorkflowNotificationSound.SetAlignment<ItemStyle>(Frames.ctlExecWorkflowTrailingStopSingle.ႰႷ<PanelEx>(this.contentPanel, 511, 451), StringAlignment.Center, 549, 'ɞ');
            Frames.ctlExecWorkflowActivateDeactivate.SetColorSchemePart<ColorEx>(IxroLio.Workflow.SerializationSupport.GetBackColor1<ItemStyle>(Frames.ctlExecWorkflowTrailingStopSingle.ႰႷ<PanelEx>(this.contentPanel, 280, 292), 'ŗ', 'ĕ'), eColorSchemePart.PanelBackground, 554, 'Ȍ');
            Frames.ctlExecWorkflowTrade.SetBorder<ItemStyle>(Frames.ctlExecWorkflowTrailingStopSingle.ႰႷ<PanelEx>(this.contentPanel, 804, 792), eBorderType.SingleLine, 838, 847);
            Frames.ctlExecWorkflowActivateDeactivate.SetColorSchemePart<ColorEx>(IxroLio.Workflow.SerializationSupport.GetItemColor<ItemStyle>(Frames.ctlExecWorkflowTrailingStopSingle.ႰႷ<PanelEx>(this.contentPanel, 800, 796), 586, 549), eColorSchemePart.PanelBorder, 269, 'ī');
            Frames.ctlExecWorkflowActivateDeactivate.SetColorSchemePart<ColorEx>(IxroLio.Workflow.SerializationSupport.GetItemColor<ItemStyle>(Frames.ctlExecWorkflowTrailingStopSingle.ႰႷ<PanelEx>(this.contentPanel, 115, 79), 661, 741), eColorSchemePart.PanelText, 130, '¤');
            Frames.ctlExecWorkflowFlatAll.SetGradientAngle<ItemStyle>(Frames.ctlExecWorkflowTrailingStopSingle.ႰႷ<PanelEx>(this.contentPanel, 701, 641), 90, 294, 283);
            Frames.ctlExecWorkflowFlatSingle.SetTabIndex<Control>(this.contentPanel, 2, 17, ' ');

            Frames.ctlExecWorkflowActivateDeactivate.SetColumnSpan<Control, TableLayoutPanel>(this.layoutPanel, this.grid, 3, 70, 31);
            CoreResources.ctlExecWorkflow.SetDock<Control>(this.grid, DockStyle.Fill, 416, 497);
            Frames.ctlExecWorkflowFlatAll.SetExpandButtonType<SuperGridControl>(this.grid, ExpandButtonType.NotSet, 994, 'Σ');
            CoreResources.frmQuickAlertNotification.SetName<SuperGridControl, string>(this.grid, Frames.ctlExecWorkflowActivateDeactivate.ႷႰ(322315102, '\u001E', 3), 354, 375);
            CoreResources.ctlExecWorkflow.SetLocation<Control>(this.grid, new Point(11, 11), '̥', 836);
            this.grid.Name = Frames.ctlExecWorkflowTrailingStopSingle.ႥႠ(11L, 8, 126723450, typeof(WorkflowCondition));
            this.grid.PrimaryGrid.AllowEdit = false;
            this.grid.PrimaryGrid.AllowRowHeaderResize = true;
            this.grid.PrimaryGrid.AllowRowResize = true;
            this.grid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            this.grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.grid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Circle;
            this.grid.PrimaryGrid.FilterLevel = FilterLevel.None;
            this.grid.PrimaryGrid.GroupByRow.WatermarkText = Frames.ctlWorkflowItemBaseEditor.Ⴗ(7, null, 1341063017, 15L);
            this.grid.PrimaryGrid.MultiSelect = false;
            this.grid.PrimaryGrid.ReadOnly = true;
            this.grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.grid.PrimaryGrid.RowHeaderWidth = 40;
            this.grid.PrimaryGrid.ShowCheckBox = false;
            this.grid.PrimaryGrid.ShowDropShadow = false;
            this.grid.PrimaryGrid.ShowRowGridIndex = true;
            this.grid.PrimaryGrid.ShowTreeButton = false;
            this.grid.Size = new Size(758, 289);
            this.grid.TabIndex = 2;
            this.grid.Text = Frames.ctlExecWorkflowTrailingStopSingle.ႥႠ(5L, 5, 126724027, typeof(frmQuickAlertNotification));

            this.AutoScaleDimensions = new SizeF(7f, 14f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(780, 339);
            this.Controls.Add(this.contentPanel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font(Frames.ctlExecWorkflowTrailingStopSingle.ႥႠ(12L, 4, 126723525, typeof(frmQuickAlertNotification)), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = Frames.ctlWorkflowItemBaseEditor.Ⴗ(7, null, 1341062974, 15L);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Frames.ctlExecWorkflowTrailingStopSingle.ႥႠ(12L, 0, 126724014, typeof(Frames.ctlExecWorkflowFlatSingle));
            this.layoutPanel.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Snapshot of one AddNotification call, carried from a worker thread to the UI thread
        /// through pendingNotifications. Its fields are filled by the object initializer in
        /// AddNotification.
        /// </summary>
        private sealed class QueuedNotification
        {
            public double AtNowPercent;

            public double MaxProfit;

            public string CurrencySymbol;

            public WorkflowExecutor Executor;

            public double AtNow;

            public double MaxRisk;

            public string PortfolioName;

            public string StrategyName;

            public string Text;

            public QueuedNotification()
            {
                // Stamped when the worker thread builds the snapshot, which can be earlier than
                // the moment the UI thread adds the row.
                this.Created = Frames.ctlExecWorkflowEnableDisableHedge.GetNow(773, '̿');
            }

            public DateTime Created { get; private set; }
        }
    }
}
