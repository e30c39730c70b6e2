/*
 * Provides the shared base for order-manager panels: per-panel status filters, title and identity,
 * plus routing of edit and cancel requests for one order to the data feed that owns it. Status
 * notifications enter through the static OnOrderStatusNotification, which records newly seen
 * account strings in a process-wide set and forwards the order to every panel in the static
 * instances list. Panels join that list in the constructor and leave it in Dispose. Grid refresh,
 * column layout, selection actions and workspace data are virtual no-ops for derived panels.
 * Static color tables map order status and side to grid colors, picking light or dark variants on
 * each access.
 */
using calneVo;
using renlaVel;
using beeUI;
using DataFeed.Resources;
using DevComponents.DotNetBar.Metro;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace DataFeed
{
    public partial class ctlBaseOrderManager : UserControl
    {
        /// <summary>
        /// Identifies this panel. The constructor assigns a fresh Guid, and the setter replaces it
        /// with no refresh or event.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Guid ID
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// Symbol list kept for derived panels. The base class only stores it, raises nothing when
        /// it changes, and it stays null until someone assigns it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IList<string> FilterSymbols
        {
            get { return filterSymbols; }
            set { filterSymbols = value; }
        }

        /// <summary>
        /// Replaces the whole flag set at once. The grid is refreshed first and OnUIChanged
        /// subscribers are notified after, the same order every per-flag property below follows.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual StatusFilters StatusFilter
        {
            get { return m_statusFilters; }
            set
            {
                m_statusFilters = value;
                GridRefresh();
                FireOnUIChanged();
            }
        }

        /// <summary>
        /// Each per-flag property reads or toggles one bit of m_statusFilters and leaves the others
        /// alone. For example, from the default 31 (all five flags), setting this to false gives 31
        /// &amp; ~8 = 23, and the getter then returns false because 23 &amp; 8 is 0.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool StatusFilterCancelled
        {
            get { return (m_statusFilters & StatusFilters.Cancelled) != 0; }
            set
            {
                if (value)
                {
                    m_statusFilters |= StatusFilters.Cancelled;
                }
                else
                {
                    m_statusFilters &= ~StatusFilters.Cancelled;
                }

                GridRefresh();
                FireOnUIChanged();
            }
        }

        /// <summary>
        /// Same pattern for bit 4. Setting true when the bit is already set leaves the value
        /// unchanged but still refreshes the grid and raises OnUIChanged.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool StatusFilterFilled
        {
            get { return (m_statusFilters & StatusFilters.Filled) != 0; }
            set
            {
                if (value)
                {
                    m_statusFilters |= StatusFilters.Filled;
                }
                else
                {
                    m_statusFilters &= ~StatusFilters.Filled;
                }

                GridRefresh();
                FireOnUIChanged();
            }
        }

        /// <summary>
        /// Bit 2. Like the others, each assignment costs one GridRefresh and one notification.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool StatusFilterPartiallyFilled
        {
            get { return (m_statusFilters & StatusFilters.PartiallyFilled) != 0; }
            set
            {
                if (value)
                {
                    m_statusFilters |= StatusFilters.PartiallyFilled;
                }
                else
                {
                    m_statusFilters &= ~StatusFilters.PartiallyFilled;
                }

                GridRefresh();
                FireOnUIChanged();
            }
        }

        /// <summary>
        /// Bit 16. Changing several flags through these properties refreshes once per property,
        /// while a single StatusFilter assignment refreshes once in total.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool StatusFilterRejected
        {
            get { return (m_statusFilters & StatusFilters.Rejected) != 0; }
            set
            {
                if (value)
                {
                    m_statusFilters |= StatusFilters.Rejected;
                }
                else
                {
                    m_statusFilters &= ~StatusFilters.Rejected;
                }

                GridRefresh();
                FireOnUIChanged();
            }
        }

        /// <summary>
        /// Bit 1.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool StatusFilterWaiting
        {
            get { return (m_statusFilters & StatusFilters.Waiting) != 0; }
            set
            {
                if (value)
                {
                    m_statusFilters |= StatusFilters.Waiting;
                }
                else
                {
                    m_statusFilters &= ~StatusFilters.Waiting;
                }

                GridRefresh();
                FireOnUIChanged();
            }
        }

        /// <summary>
        /// OnTitleChanged is raised on every assignment, even when the new value equals the old
        /// one.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string Title
        {
            get { return m_title; }
            set
            {
                m_title = value;
                FireOnTitleChanged();
            }
        }

        /// <summary>
        /// Legend visibility is stored as the component holder's Initialized flag rather than in a
        /// field of its own. The base class redraws nothing when it changes.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool LegendVisible
        {
            get { return componentHolder.Initialized; }
            set { componentHolder.Initialized = value; }
        }

        /// <summary>
        /// Always reports false and ignores assignments in this class.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool FiltersContextMenuAvailable { get => false; set { } }

        /// <summary>
        /// Raised through FireOnOpenDOM with the symbol to open.
        /// </summary>
        public event OnOpenDOMDelegate OnOpenDOM;

        public event EventHandler OnSelectionChanged;

        /// <summary>
        /// OnUIChanged has no backing field of its own. Subscriptions go straight onto
        /// componentHolder.ChangedHandler, which FireOnUIChanged reads.
        /// </summary>
        public event EventHandler OnUIChanged
        {
            add { componentHolder.ChangedHandler += value; }
            remove { componentHolder.ChangedHandler -= value; }
        }

        /// <summary>
        /// Title-change subscribers are stored on componentHolder.ClosedHandler, and
        /// FireOnTitleChanged invokes that same delegate.
        /// </summary>
        public event EventHandler OnTitleChanged
        {
            add { componentHolder.ClosedHandler += value; }
            remove { componentHolder.ClosedHandler -= value; }
        }

        /// <summary>
        /// The delegate is copied to a local before the null check, so an unsubscribe on another
        /// thread between the check and the call cannot leave a null to invoke.
        /// </summary>
        protected void FireOnSelectionChanged()
        {
            EventHandler h = OnSelectionChanged;
            if (h != null)
            {
                h(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Virtual so derived panels can add work around the notification. With no subscribers it
        /// does nothing.
        /// </summary>
        protected virtual void FireOnUIChanged()
        {
            EventHandler h = componentHolder.ChangedHandler;
            if (h != null)
            {
                h(this, EventArgs.Empty);
            }
        }

        protected void FireOnTitleChanged()
        {
            EventHandler h = componentHolder.ClosedHandler;
            if (h != null)
            {
                h(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Null-conditional invoke, so raising with no subscribers is a no-op.
        /// </summary>
        protected void FireOnOpenDOM(SymbolSelection symbol)
        {
            OnOpenDOM?.Invoke(this, symbol);
        }

        /// <summary>
        /// Entry point shared by all panels. Anything other than a SingleRealMarketOrder is dropped
        /// before any state changes.
        /// </summary>
        public static void OnOrderStatusNotification(IDataFeed df, RealMarketOrder order)
        {
            SingleRealMarketOrder singleOrder = order as SingleRealMarketOrder;
            if (singleOrder == null)
            {
                return;
            }

            // accountAdded ends non-empty only the first time an account string is seen anywhere
            // in the process. The first order for account "A" adds it and passes "A" on. Later
            // orders for "A", and orders with a null or empty account, pass an empty string.
            string accountAdded = String.Empty;

            lock (m_accountsLocker)
            {
                accountAdded = singleOrder.AccountString;

                if (!String.IsNullOrEmpty(accountAdded) && !m_accounts.Contains(accountAdded))
                {
                    m_accounts.Add(accountAdded);
                }
                else
                {
                    accountAdded = String.Empty;
                }
            }

            // The loop runs outside the account lock, so a panel's handler can take its own locks
            // without holding up other notifications. The instances list is copied under its own
            // lock and the copy is walked without it.
            ctlBaseOrderManager[] snapshot;
            lock (instances)
            {
                snapshot = instances.ToArray();
            }

            foreach (ctlBaseOrderManager om in snapshot)
            {
                // A panel disposed after the snapshot was taken can still be called once, since
                // the copy is not updated by Dispose.
                if (om != null)
                {
                    om.InternalOnOrderStatusNotification(df, singleOrder, accountAdded);
                }
            }
        }


        /// <summary>
        /// The default filter sets all five flags, equal to StatusFilters.All (1|2|4|8|16 = 31), so
        /// a new panel starts with every status flag on.
        /// </summary>
        public ctlBaseOrderManager()
        {
            m_id = Guid.NewGuid();
            m_askCancelConfirm = true;
            m_statusFilters = StatusFilters.Waiting
                              | StatusFilters.PartiallyFilled
                              | StatusFilters.Filled
                              | StatusFilters.Cancelled
                              | StatusFilters.Rejected;
            m_title = String.Empty;
            InitializeComponent();
            // Registration lets the static notification path reach this panel. Dispose(true)
            // removes it again.
            lock (instances) { instances.Add(this); }

            DataFeed.Resources.CtlBaseBook.InitializeControl<Control>(this, 550, 596);

            // Forcing handle creation ties the control to the constructing thread even if it is
            // never shown. The call is skipped when the control is already disposed or a handle
            // already exists.
            if (!IsDisposed && !IsHandleCreated)
            {
                CreateHandle();
            }

            // Accessing Handle property causes Control.CreateHandle() to be called if handle was not created yet
            // This way if control is not actually displayed we still get correct handle.
            var handle = Handle;

            // Records the constructing thread's managed ID as the GUI thread, for derived panels
            // to compare against.
            m_guiThreadID = Thread.CurrentThread.ManagedThreadId;
        }

        /// <summary>
        /// Only a disposing call touches managed state. A finalizer call goes straight to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unregistering stops static notifications from reaching a disposed panel.
                lock (instances) { instances.Remove(this); }

                // Nulling the container after disposing it makes a repeated Dispose skip this
                // block.
                if (componentHolder.Components != null)
                {
                    componentHolder.Components.Dispose();
                    componentHolder.Components = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// These hooks are empty here. GridRefresh is still called by every filter setter, so
        /// overriding it is how a derived panel reacts to filter changes.
        /// </summary>
        public virtual void ChooseColumns()
        {
        }

        public virtual void LoadColumnLayout(string fileName)
        {
        }

        public virtual void SaveColumnLayout(string fileName)
        {
        }

        public virtual void ShowHideLegend()
        {
        }

        public virtual void GridRefresh()
        {
        }

        /// <summary>
        /// Receives each single order from the static notifier. accountAdded is non-empty only for
        /// an account seen for the first time.
        /// </summary>
        protected virtual void InternalOnOrderStatusNotification(IDataFeed df, SingleRealMarketOrder notification, string accountAdded)
        {
        }

        /// <summary>
        /// Only InBasket, InBook and Partial orders are editable. Null and every other status
        /// return false.
        /// </summary>
        protected static bool CanEdit(SingleRealMarketOrder n)
        {
            if (n == null)
            {
                return false;
            }

            // A non-bracket order that has a parent is refused even when its status would allow
            // editing.
            if (n.BracketOrderType == BracketOrderType.None && n.ParentOrder != null)
            {
                return false;
            }

            switch (n.Status)
            {
                case OrderStatus.InBasket:
                case OrderStatus.InBook:
                case OrderStatus.Partial:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Base panels have no selection, so both checks report false until overridden.
        /// </summary>
        public virtual bool CanEditSelected()
        {
            return false;
        }

        public virtual bool CanCancelSelected()
        {
            return false;
        }

        /// <summary>
        /// Repeats the CanEdit test, so direct callers cannot bypass it. Returns silently on null
        /// or a non-editable order.
        /// </summary>
        public virtual void EditOrder(SingleRealMarketOrder n)
        {
            if (n == null)
                return;

            if (!CanEdit(n))
                return;

            // Multi-leg requests use the data feed attached to their multi-leg object. Any other
            // request finds its feed from the order's symbol. If no feed is found, nothing happens
            // and no message is shown.
            switch (n.Request)
            {
                case MultiLegOrderRequest mOrder:
                {
                    var df = mOrder.MultiLeg?.DataFeed;
                    if (df == null)
                        break;

                    // The callback shows an error dialog only when the edit fails with a non-empty
                    // message. A failure without text stays silent.
                    df.EditOrder(n.ID, (bool success, MultiLegOrderRequest request, Guid id, string message) =>
                    {
                        if (!success && !string.IsNullOrEmpty(message))
                        {
                            beeDialogs.ShowTaskError(BaseOrderManager.ChartTitleText(), message, true, null);
                        }
                    });

                    break;
                }

                default:
                {
                    var df = AvailableDataFeeds.GetBySymbolSelection(n.Symbol);
                    if (df == null)
                        break;

                    df.EditOrder(n.ID, (bool success, OrderRequest request, Guid id, string message) =>
                    {
                        if (!success && !string.IsNullOrEmpty(message))
                        {
                            beeDialogs.ShowTaskError(BaseOrderManager.ChartTitleText(), message, true, null);
                        }
                    });

                    break;
                }
            }
        }

        /// <summary>
        /// Uses the same guards as EditOrder, so a cancel is attempted only for orders CanEdit
        /// accepts.
        /// </summary>
        public virtual void CancelOrder(SingleRealMarketOrder n)
        {
            if (n == null)
                return;

            if (!CanEdit(n))
                return;

            // If the user ticks the checkbox and confirms, m_askCancelConfirm becomes false and
            // later cancels on this panel skip the dialog. Dismissing the dialog aborts the cancel
            // and leaves the setting unchanged.
            if (m_askCancelConfirm)
            {
                using (var questCancelForm = new FrmConfirmCancelOrders(new List<SingleRealMarketOrder>() { n }))
                {
                    if (questCancelForm.ShowDialog() != DialogResult.OK)
                        return;

                    m_askCancelConfirm = !questCancelForm.confirmCheckBox.Checked;
                }
            }


            var errorMessages = new List<string>();

            // The feed lookup happens after confirmation, so a missing feed ends the call silently
            // after the user has already agreed.
            var df = AvailableDataFeeds.GetBySymbolSelection(n.Symbol);
            if (df == null)
                return;

            var errorResult = string.Empty;
            var result = df.CancelOrder(n.ID, out errorResult);

            // A feed error text takes precedence. The formatted message with OrderID is used only
            // when the call failed without text. With one order, at most one message is collected.
            if (!string.IsNullOrEmpty(errorResult))
            {
                errorMessages.Add(errorResult);
            }
            else if (!result)
            {
                errorMessages.Add(String.Format(BaseOrderManager.ChartLabelText(), n.OrderID));
            }

            // A successful cancel with no error text ends here without any dialog.
            if (errorMessages.Count <= 0) return;
            
            var message = String.Empty;
            // A single message is joined into the footer format text.
            if (errorMessages.Count < 2)
            {
                message = String.Format(BaseOrderManager.ChartFooterText(), errorMessages.StringListJoin("; "));
            }
            else
            {
                message = String.Format(BaseOrderManager.ChartSelectionText(), errorMessages.Count.ToString());
            }

            // The dialog is given two option strings. Any result other than 101 sets the order's
            // local status to NoExec, while 101 leaves its status as it was.
            if (beeDialogs.ShowTaskDialog(BaseOrderManager.OrderConfirmText(), message,
                                          new string[] { BaseOrderManager.OrderErrorText(), BaseOrderManager.ChartDataSourceText() },
                                          null, "1", 
                                          "0", false, String.Empty) != 101)
            {
                n.Status = OrderStatus.NoExec;
            }
        }

        public virtual void EditSelectedOrder()
        {
        }

        public virtual void CancelAllSelectedOrders()
        {
        }

        /// <summary>
        /// Derives a background color from theme parameters and treats it as light when its
        /// luminance exceeds 127. It is evaluated on every call, so a theme change shows up on the
        /// next color lookup with no cache to clear.
        /// </summary>
        private static bool IsLightBackground()
        {
            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters = DataFeed.Resources.Images.GetMetroColorParameters(198, 163);
            Color bgColor = OpenInterestDistribution.GetPaletteColor(ref parameters, 239, '\u0096');

            return BookSettingsControl.GetLuminance(bgColor, 55, '.') > 127;
        }

        /// <summary>
        /// Each COLORS_ property returns one of the shared static instances. Changing a field on
        /// the returned object therefore changes it for every panel.
        /// </summary>
        public static ColorCombination COLORS_INBOOK
        {
            get { return IsLightBackground() ? LIGHT_COLORS_INBOOK : DARK_COLORS_INBOOK; }
        }


        public static ColorCombination COLORS_INBASKET
        {
            get { return IsLightBackground() ? LIGHT_COLORS_INBASKET : DARK_COLORS_INBASKET; }
        }

        public static ColorCombination COLORS_NOEXEC
        {
            get { return IsLightBackground() ? LIGHT_COLORS_NOEXEC : DARK_COLORS_NOEXEC; }
        }

        public static ColorCombination COLORS_FILLED_LONG
        {
            get { return IsLightBackground() ? LIGHT_COLORS_FILLED_LONG : DARK_COLORS_FILLED_LONG; }
        }

        public static ColorCombination COLORS_FILLED_SHORT
        {
            get { return IsLightBackground() ? LIGHT_COLORS_FILLED_SHORT : DARK_COLORS_FILLED_SHORT; }
        }

        public static ColorCombination COLORS_PARTIAL_LONG
        {
            get { return IsLightBackground() ? LIGHT_COLORS_PARTIAL_LONG : DARK_COLORS_PARTIAL_LONG; }
        }

        public static ColorCombination COLORS_PARTIAL_SHORT
        {
            get { return IsLightBackground() ? LIGHT_COLORS_PARTIAL_SHORT : DARK_COLORS_PARTIAL_SHORT; }
        }

        /// <summary>
        /// Starts from the basket colors, so InBasket and any status not listed below fall back to
        /// them. For example, Partial with isLong false yields COLORS_PARTIAL_SHORT, and Cancelled
        /// yields COLORS_NOEXEC whatever the side.
        /// </summary>
        public static ColorCombination GetOrderStatusColorCombination(OrderStatus status, bool isLong)
        {
            ColorCombination combination = COLORS_INBASKET;

            switch (status)
            {
                case OrderStatus.InBook:
                    combination = COLORS_INBOOK;
                    break;

                case OrderStatus.Partial:
                    combination = isLong ? COLORS_PARTIAL_LONG : COLORS_PARTIAL_SHORT;
                    break;

                case OrderStatus.Filled:
                case OrderStatus.PartialAndConcluded:
                    combination = isLong ? COLORS_FILLED_LONG : COLORS_FILLED_SHORT;
                    break;

                case OrderStatus.Cancelled:
                case OrderStatus.NoExec:
                    combination = COLORS_NOEXEC;
                    break;
            }

            return combination;
        }

        /// <summary>
        /// The base panel persists nothing. It returns an empty list and ignores the data passed
        /// back to SetWorkspaceData.
        /// </summary>
        public virtual List<byte> GetWorkspaceData()
        {
            return new List<byte>();
        }

        public virtual void SetWorkspaceData(List<byte> data)
        {
        }

        /// <summary>
        /// Layout is suspended while font-based autoscaling, double buffering, font, name and size
        /// are set. It is resumed with ResumeLayout(false), so no immediate layout pass is forced.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;

            DoubleBuffered = true;
            Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Name = "PluginGenericBase";
            Size = new Size(175, 162);

            ResumeLayout(false);
        }


        /// <summary>
        /// Backing fields for ID, the cancel-confirmation choice, the filter flags and Title. They
        /// are protected, so derived panels can change them directly without the refresh and events
        /// the properties raise.
        /// </summary>
        protected Guid m_id;
        protected bool m_askCancelConfirm;
        protected StatusFilters m_statusFilters;
        protected string m_title;

        /// <summary>
        /// Mutable color set for one order state. The field initializers give defaults, which the
        /// static tables override through object initializers.
        /// </summary>
        public class ColorCombination
        {
            public Color Background = DataFeed.Resources.ChartSources.SingleAsset.CreateColor(70, 70, 70, 679, 641);
            public Color Foreground = FrmSymbolsCreation.GetStatusColor('\u033B', 863);
            public Color SelectionBackground = DataFeed.Resources.ChartSources.SingleAsset.CreateColor(50, 50, 50, 822, 784);
            public Color SelectionForeground = Color.FromArgb(255, 223, 127);

            /// <summary>
            /// Resource initialization runs once, before the first ColorCombination is created or
            /// its static members are used.
            /// </summary>
            [System.Security.SecuritySafeCritical]
            static ColorCombination()
            {
                DataFeed.ChartSources.FrmChartOrderQuantity.InitializeResources();
            }
        }

        /// <summary>
        /// Bit flags, so several statuses can be combined. All is 31, and None (0) is the value
        /// left when every per-flag property is set false.
        /// </summary>
        [Flags]
        public enum StatusFilters
        {
            None = 0,
            Waiting = 1,
            PartiallyFilled = 2,
            Filled = 4,
            Cancelled = 8,
            Rejected = 16,
            All = Waiting | PartiallyFilled | Filled | Cancelled | Rejected,
        }

        /// <summary>
        /// The dark and light tables are created once in the static constructor and shared by all
        /// panels. The COLORS_ properties pick between them on each access.
        /// </summary>
        public static ColorCombination DARK_COLORS_INBOOK;

        public static ColorCombination DARK_COLORS_INBASKET;

        public static ColorCombination DARK_COLORS_NOEXEC;

        public static ColorCombination DARK_COLORS_FILLED_LONG;

        public static ColorCombination DARK_COLORS_FILLED_SHORT;

        public static ColorCombination DARK_COLORS_PARTIAL_LONG;

        public static ColorCombination DARK_COLORS_PARTIAL_SHORT;

        public static ColorCombination LIGHT_COLORS_INBOOK;

        public static ColorCombination LIGHT_COLORS_INBASKET;

        public static ColorCombination LIGHT_COLORS_NOEXEC;

        public static ColorCombination LIGHT_COLORS_FILLED_LONG;

        public static ColorCombination LIGHT_COLORS_FILLED_SHORT;

        public static ColorCombination LIGHT_COLORS_PARTIAL_LONG;

        public static ColorCombination LIGHT_COLORS_PARTIAL_SHORT;

        /// <summary>
        /// Managed ID of the thread that ran the constructor.
        /// </summary>
        protected int m_guiThreadID;
        /// <summary>
        /// Live panels. Guarded by locking the list itself; filled in the constructor and emptied
        /// in Dispose.
        /// </summary>
        protected static List<ctlBaseOrderManager> instances;
        /// <summary>
        /// Account strings seen in any notification. Read or changed only under m_accountsLocker.
        /// </summary>
        protected static HashSet<string> m_accounts;
        protected static object m_accountsLocker;
        
        private IList<string> filterSymbols;
        /// <summary>
        /// Holds the UI-changed and title-changed delegates, the legend flag and the disposable
        /// components container. It is created with the field, so the events work before the
        /// constructor body runs.
        /// </summary>
        private ChartSourceAssetElement.ComponentHolder componentHolder = new ChartSourceAssetElement.ComponentHolder();
        internal DevComponents.DotNetBar.SuperGrid.SortDirection sortDirection;
        internal System.Threading.Timer refreshTimer;
        internal beeTableLayoutPanel layoutPanel;
        internal Label headerLabel;
        internal Label valueLabel;
        internal Label captionLabel;
        internal Label detailLabel;
        internal Panel leftPanel;
        internal Panel rightPanel;
        internal PictureBox iconPictureBox;
        internal ContextMenuStrip gridContextMenu;
        internal ToolStripMenuItem showDetailsMenuItem;
        internal ToolStripSeparator filterSeparator;
        internal ToolStripMenuItem clearFiltersMenuItem;
        internal ToolStripMenuItem showFilledMenuItem;
        internal ToolStripMenuItem showCancelledMenuItem;
        internal ToolStripMenuItem showRejectedMenuItem;
        internal ToolStripMenuItem showWaitingMenuItem;
        internal ToolStripMenuItem showPartialMenuItem;
        internal ToolStripMenuItem editOrderMenuItem;
        internal ToolStripSeparator actionSeparator;
        internal Label emptyStateLabel;
        internal ToolStripMenuItem cancelOrderMenuItem;
        internal ToolStripMenuItem cancelAllMenuItem;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx symbolComboBox;
        internal DevComponents.DotNetBar.ButtonItem editButtonItem;
        internal DevComponents.DotNetBar.ButtonItem cancelButtonItem;

        /// <summary>
        /// Runs once before first use. It initializes resources, builds the color tables, and then
        /// creates the shared registry, account set and lock object that instance constructors and
        /// the notifier rely on.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        static ctlBaseOrderManager()
        {
            DataFeed.ChartSources.FrmChartOrderQuantity.InitializeResources();
            // Colors when using the Dotnetbar DARK theme
            DARK_COLORS_INBOOK = new ColorCombination()
            {
                Background = DataFeed.Resources.ChartSources.SingleAsset.CreateColor(255, 153, 0, 445, 411),
                Foreground = App.Charting.ChartSourceAssetsSettingsPanel.PickColor(312, 'ĺ'),
                SelectionBackground = DataFeed.Resources.ChartSources.SingleAsset.CreateColor(153, 92, 0, 875, 845),
                SelectionForeground = App.Charting.ChartSourceAssetsSettingsPanel.PickColor(911, '\u038D')
            };

            DARK_COLORS_INBASKET = new ColorCombination()
            {
                Background = OrderSideStringConverter.GetSideColor('\u008A', 204),
                Foreground = FrmSymbolsCreation.GetStatusColor('Ȧ', 578),
                SelectionBackground = OrderSideStringConverter.GetSideColor('ŉ', 270),
                SelectionForeground = FrmSymbolsCreation.GetStatusColor('Ʌ', 545)
            };

            // NoExec rows use Color.Empty for all four colors, in both the dark and the light
            // table.
            DARK_COLORS_NOEXEC = new ColorCombination()
            {
                Background = Color.Empty,
                Foreground = Color.Empty,
                SelectionBackground = Color.Empty,
                SelectionForeground = Color.Empty
            };

            DARK_COLORS_FILLED_LONG = new ColorCombination()
            {
                Background = App.Charting.AccountDetailsForm.GetStatusColor('ʵ', 766),
                Foreground = App.Charting.ChartSourceAssetsSettingsPanel.PickColor(1014, 'ϴ'),
                SelectionBackground = FrmSymbolsCreation.GetStatusColor('\u031D', 894),
                SelectionForeground = App.Charting.ChartSourceAssetsSettingsPanel.PickColor(623, 'ɭ')
            };

            DARK_COLORS_FILLED_SHORT = new ColorCombination()
            {
                Background = FrmOrderConfirmation.PickStatusColor(358, 'Ă'),
                Foreground = FrmSymbolsCreation.GetStatusColor('ʖ', 754),
                SelectionBackground = App.Charting.AccountDetailsForm.GetStatusColor('ɸ', 564),
                SelectionForeground = FrmSymbolsCreation.GetStatusColor('Ɩ', 498)
            };

            DARK_COLORS_PARTIAL_LONG = new ColorCombination()
            {
                Background = FrmSymbolsCreation.GetStatusColor('ĺ', 351),
                Foreground = App.Charting.ChartSourceAssetsSettingsPanel.PickColor(147, '\u0091'),
                SelectionBackground = FrmOrderConfirmation.PickStatusColor(354, 'ć'),
                SelectionForeground = FrmSymbolsCreation.GetStatusColor('ĉ', 365)
            };

            DARK_COLORS_PARTIAL_SHORT = new ColorCombination()
            {
                Background = App.Charting.ChartSourceAssetsSettingsPanel.PickColor(259, 'Ā'),
                Foreground = FrmSymbolsCreation.GetStatusColor('â', 134),
                SelectionBackground = OrderSideStringConverter.GetSideColor('ý', 181),
                SelectionForeground = FrmSymbolsCreation.GetStatusColor('í', 137)
            };

            // Colors when using the Dotnetbar LIGHT theme
            LIGHT_COLORS_INBOOK = new ColorCombination()
            {
                Background = DataFeed.Resources.ChartSources.SingleAsset.CreateColor(255, 153, 0, 338, 372),
                Foreground = App.Charting.ChartSourceAssetsSettingsPanel.PickColor(225, 'ã'),
                SelectionBackground = DataFeed.Resources.ChartSources.SingleAsset.CreateColor(153, 92, 0, 394, 428),
                SelectionForeground = App.Charting.ChartSourceAssetsSettingsPanel.PickColor(2, '\0')
            };

            // The light-theme basket selection background is computed by passing the chosen color
            // through DarkenColor.
            LIGHT_COLORS_INBASKET = new ColorCombination()
            {
                Background = StrategyOrderParameters.ChooseColor(526, 'Ȑ'),
                Foreground = FrmSymbolsCreation.GetStatusColor('M', 41),
                SelectionBackground = FrmConfirmCancelOrders.DarkenColor(StrategyOrderParameters.ChooseColor(514, 'Ȝ'), double.NaN, 930, 1011),
                SelectionForeground = Color.White
            };

            LIGHT_COLORS_NOEXEC = new ColorCombination()
            {
                Background = Color.Empty,
                Foreground = Color.Empty,
                SelectionBackground = Color.Empty,
                SelectionForeground = Color.Empty
            };

            // Selection backgrounds for filled orders are computed by passing the base color
            // through Darken, while foregrounds stay white.
            LIGHT_COLORS_FILLED_LONG = new ColorCombination()
            {
                Background = Color.Green,
                Foreground = Color.White,
                SelectionBackground = calneVo.Extensions.Darken(Color.Green, double.NaN),
                SelectionForeground = Color.White
            };

            LIGHT_COLORS_FILLED_SHORT = new ColorCombination()
            {
                Background = Color.Maroon,
                Foreground = Color.White,
                SelectionBackground = calneVo.Extensions.Darken(Color.Maroon, double.NaN),
                SelectionForeground = Color.White
            };

            // Partial fills use fixed ARGB values, with a darker green or red for the selected
            // row.
            LIGHT_COLORS_PARTIAL_LONG = new ColorCombination()
            {
                Background = Color.FromArgb(0, 192, 0),
                Foreground = Color.Black,
                SelectionBackground = Color.FromArgb(0, 160, 0),
                SelectionForeground = Color.White
            };

            LIGHT_COLORS_PARTIAL_SHORT = new ColorCombination()
            {
                Background = Color.FromArgb(192, 0, 0),
                Foreground = Color.White,
                SelectionBackground = Color.FromArgb(160, 0, 0),
                SelectionForeground = Color.White
            };

            // Instance specific structures
            instances = new List<ctlBaseOrderManager>();
            m_accounts = new HashSet<string>();
            m_accountsLocker = new object();
        }
    }
}
