/*
 * Hosts a tabbed view of one strategy: a legs grid that stays for the control's lifetime, plus
 * order manager, trades, alerts and daily realized panels that are built only when their tab is
 * being selected and removed when it is left. Tab switches go through SelectedTabChanging, which
 * queues the new panel's creation with BeginInvoke and detaches the outgoing panel at once,
 * disposing it later on the form's message loop. The Strategy property pushes the strategy into
 * whichever panels exist, and a panel built later reads the strategy field at creation. Order
 * manager workspace data and column layout are saved on hide and restored on the next show. Events
 * raised by the legs and trades panels are re-raised to this control's subscribers with the same
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using elbeRen;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using IxroLio.UI;
using IxroLio.UI.Controls;
using IxroLio.UI.Controls.Parts;
using IxroLio.Workflow.Designer.Controls;

namespace IxroLio.Strategy.UI
{
    public partial class CtlStrategyDataCompound : AbstractPartControl
    {
        /// <summary>
        /// Null whenever the orders tab is not showing; created in InnerShowOrderManagerControl and
        /// released in HideOrderManagerControl, so every use checks for null first.
        /// </summary>
        private ctlOrderManager _orderManager;
        private ctlStrategyQuickAlerts _tabAlerts;
        /// <summary>
        /// While false, txtNotes_TextChanged does not copy the text box into strategy.Notes; it is
        /// false only while the Strategy setter loads the notes.
        /// </summary>
        private bool _updatingNotes;
        /// <summary>
        /// Layout given to the next order manager instance and returned by OrderManagerLayout; it
        /// starts as the default layout and is replaced from the live manager on hide or when the
        /// getter sees a change.
        /// </summary>
        private List<int> _orderManagerLayout;
        /// <summary>
        /// Last list read from the live order manager by the OrderManagerLayout getter; null makes
        /// the next read take a fresh copy whatever the manager reports.
        /// </summary>
        private List<int> _orderManagerSeenLayout;
        private IContainer components;
        private SuperTabControl tabControl;
        private SuperTabControlPanel superTabControlPanel1;
        private SuperTabItem tabAlerts;
        private SuperTabItem tabTrades;
        private SuperTabControlPanel tabOrdersPanel;
        private SuperTabItem tabOrders;
        private PanelEx panelEx1;
        private SuperTabControlPanel superTabControlPanel2;
        private TextBoxX txtNotes;
        private CtlDailyRealizedGeneric dailyRealizedControl;
        private CtlStrategyTrades tradesPanel;
        private SuperTabItem firstTab;
        private SuperTabControlPanel firstTabPanel;
        private SuperTabControlPanel secondTabPanel;
        /// <summary>
        /// Workspace data taken from the order manager when its tab is hidden and handed to the
        /// next instance when the tab is shown again.
        /// </summary>
        private List<byte> byteBuffers;
        private SuperTabItem thirdTab;
        private SuperTabItem fourthTab;
        private SuperTabControlPanel thirdTabPanel;
        private CtlStrategyMixedLegs legsPanel;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override StrategyContext Strategy
        {
            get { return base.Strategy; }
            set
            {
                // Writes the field directly, then hands the value to each panel that exists now;
                // panels built later pick it up from the field when they are created.
                strategy = value;
                if (legsPanel != null) legsPanel.Strategy = value;
                if (tradesPanel != null) tradesPanel.Strategy = value;
                if (_tabAlerts != null) _tabAlerts.Strategy = value;
                dailyRealizedControl?.DrawData(value?.GetDailyRealized(), value?.CurrencySymbol ?? string.Empty);
                // The flag is dropped around the assignment so the TextChanged handler ignores it,
                // and loading the notes is not treated as an edit written back into
                // strategy.Notes.
                _updatingNotes = false;
                txtNotes.Text = value != null ? value.Notes : string.Empty;
                _updatingNotes = true;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsLegendVisible
        {
            // Reports false when the legs panel is gone, for instance after Dispose.
            get { return legsPanel != null && legsPanel.IsLegendVisible; }
            set
            {
                if (legsPanel != null) legsPanel.IsLegendVisible = value;
                // Only a live order manager is updated here; one built later takes the value from
                // this getter in InnerShowOrderManagerControl.
                if (_orderManager != null) _orderManager.LegendVisible = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CtlStrategyMixedLegs Legs
        {
            get { return legsPanel; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ctlOrderManager OrderManager
        {
            get { return _orderManager; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CtlStrategyTrades Trades
        {
            get { return tradesPanel; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ctlStrategyQuickAlerts Alerts
        {
            get { return _tabAlerts; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public List<int> OrderManagerLayout
        {
            get {
                // While the order manager tab is open, a layout that changed there since the last
                // read is stored here; a list a caller fills in place before NotifyLayoutChanged is
                // kept. Otherwise the value returned is what was last saved when the tab was
                // hidden, or the default layout from the constructor.
                if (_orderManager != null)
                {
                    List<int> current = _orderManager.GetCurrentLayout();
                    if (_orderManagerSeenLayout == null || !current.SequenceEqual(_orderManagerSeenLayout))
                    {
                        _orderManagerSeenLayout = current;
                        _orderManagerLayout = new List<int>(current);
                    }
                }
                return _orderManagerLayout;
            }
        }

        public event EventHandler OnSecurityEdited;
        public event EventHandler OnRequestOpenStrategySettings;
        public event EventHandler OnLegsColumnsChanged;
        public event EventHandler OnOptionRecalculated;
        public event OptionCalc.OnCreateOptionsEvaluatorDelegate OnCreateOptionsEvaluator;
        public event EventHandler<Underlying> OnAddFuture;
        public event EventHandler<Security> OnSecurityEnabledDisabled;

        public CtlStrategyDataCompound()
        {
            // Starts true so user edits to the notes reach the strategy once the handler is
            // attached at the end of the constructor.
            _updatingNotes = true;
            // Gives OrderManagerLayout and the first order manager a layout before the orders tab
            // has ever been opened.
            _orderManagerLayout = ctlOrderManager.GetDefaultLayout();
            InitializeComponent();
            tabControl.TabStripColor.Background.Colors = new[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            Color canvasColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            // Picks a colour by the canvas colour's weighted brightness on a 0 to 255 scale: white
            // (255,255,255) gives 255, above 127, so DarkSeaGreen; black gives 0, so
            // DarkSlateGray.
            tabControl.TabStripColor.ControlBoxDefault.Image = (canvasColor.R * 299 + canvasColor.G * 587 + canvasColor.B * 114) / 1000 > 127 ? Color.DarkSeaGreen : Color.DarkSlateGray;
            // Index 0 is the position the sizing and redraw switches treat as the legs panel.
            tabControl.SelectedTabIndex = 0;
            // The legs panel exists from InitializeComponent on, so its events are forwarded once
            // here rather than on each tab change.
            legsPanel.OnSecurityEdited += InvokeSecurityEdited;
            legsPanel.OnRequestOpenStrategySettings += InvokeRequestOpenStrategySettings;
            legsPanel.OnColumnsChanged += InvokeLegsColumnsChanged;
            legsPanel.OnCreateOptionsEvaluator += InvokeCreateOptionsEvaluator;
            legsPanel.OnAddFuture += InvokeAddFuture;
            legsPanel.OnSecurityEnabledDisabled += InvokeSecurityEnabledDisabled;
            legsPanel.LayoutFolder = Global.layoutFolder;
            legsPanel.CanEditPrices = true;
            legsPanel.ComparisonGrid = false;
            legsPanel.EnableHighlight = true;
            legsPanel.IsLegendVisible = true;
            txtNotes.TextChanged += txtNotes_TextChanged;
        }

        protected override void Dispose(bool disposing)
        {
            // Each panel field is disposed and nulled, so any later code that tests these fields
            // for null skips them.
            if (disposing)
            {
                if (legsPanel != null)
                {
                    legsPanel.Dispose();
                    legsPanel = null;
                }
                if (_orderManager != null)
                {
                    _orderManager.Dispose();
                    _orderManager = null;
                }
                if (tradesPanel != null)
                {
                    tradesPanel.Dispose();
                    tradesPanel = null;
                }
                if (_tabAlerts != null)
                {
                    _tabAlerts.Dispose();
                    _tabAlerts = null;
                }
                if (dailyRealizedControl != null)
                {
                    dailyRealizedControl.Dispose();
                    dailyRealizedControl = null;
                }
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }

        protected override void INT_AutoSize()
        {
            // Only the panel on the selected tab is resized; an index with no case, such as 1 or
            // 4, does nothing, and a panel not yet built is skipped.
            switch (tabControl.SelectedTabIndex)
            {
                case 0:
                    CtlStrategyMixedLegs ctlStrategyMixedLegs = legsPanel;
                    if (ctlStrategyMixedLegs == null)
                        return;
                    ctlStrategyMixedLegs.ImmediateAutoSize();
                    break;
                case 2:
                    CtlStrategyTrades tabTrades = tradesPanel;
                    if (tabTrades == null)
                        return;
                   tabTrades.ImmediateAutoSize();
                    break;
                case 3:
                    ctlStrategyQuickAlerts tabAlerts = _tabAlerts;
                    if (tabAlerts == null)
                        return;
                   tabAlerts.ImmediateAutoSize();
                    break;
                case 5:
                    CtlDailyRealizedGeneric tabDaily = dailyRealizedControl;
                    if (tabDaily == null)
                        return;
                    tabDaily.AutoSizeGrid();
                    break;
            }
        }

        protected override void INT_FullRedraw()
        {
            switch (tabControl.SelectedTabIndex)
            {
                case 0:
                    if (legsPanel != null) legsPanel.FullRedraw();
                    break;
                case 1:
                    // The orders tab has no redraw of its own here; each redraw re-applies the
                    // strategy's security identifiers as the order manager's symbol filter.
                    if (strategy != null)
                    {
                        if(_orderManager != null)
                            _orderManager.FilterSymbols = strategy.SecuritiesIdentifiers;
                    }
                    break;
                case 2:
                    tradesPanel?.FullRedraw();
                    break;
                case 3:
                    _tabAlerts?.FullRedraw();
                    break;
                // The daily tab is rebuilt from GetDailyRealized only on a full redraw; INT_Redraw
                // has no case for index 5, so a fast redraw leaves it as it is.
                case 5:
                    dailyRealizedControl?.DrawData(strategy?.GetDailyRealized(), strategy?.CurrencySymbol ?? string.Empty);
                    break;
            }
        }

        protected override void INT_Redraw()
        {
            switch (tabControl.SelectedTabIndex)
            {
                case 0:
                    legsPanel?.FastRedraw();
                    break;
                case 1:
                    if (strategy != null)
                    {
                        if(_orderManager != null)
                            _orderManager.FilterSymbols = strategy.SecuritiesIdentifiers;
                    }
                    break;
                case 2:
                    tradesPanel?.FastRedraw();
                    break;
                case 3:
                    _tabAlerts?.FastRedraw();
                    break;
            }
        }

        private void tabControl_SelectedTabChanging(object sender, SuperTabStripSelectedTabChangingEventArgs e)
        {
            // Show runs before Hide, but Show only queues creation, so the incoming panel is built
            // after this event returns while the outgoing one is detached now.
            if (e == null)
                return;
            if (e.NewValue == null)
                return;
            SuperTabItem superTabItem = e.NewValue as SuperTabItem;
            if (superTabItem == tabOrders)
                ShowOrderManagerControl();
            if (superTabItem == tabTrades)
                ShowTradesControl();
            if (superTabItem == tabAlerts)
                ShowAlertControl();
            if (superTabItem == fourthTab)
                ShowReportDailyControl();
            SuperTabItem oldValue = e.OldValue as SuperTabItem;
            if (oldValue == tabOrders)
                HideOrderManagerControl();
            if (oldValue == tabTrades)
                HideTradesControl();
            if (oldValue == tabAlerts)
                HideAlertControl();
            if (oldValue == fourthTab)
                HideReportDailyControl();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void tabControl_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            // Refreshes the newly selected tab once the switch has completed.
            FastRedraw();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void NotifyLayoutChanged()
        {
            // Applies the stored layout to the live manager, so a caller can edit the list from
            // OrderManagerLayout in place and then call this; clearing the seen layout makes the
            // next getter read copy what the manager now reports. With no live manager the stored
            // list is applied on the next show anyway.
            if (_orderManager != null)
            {
                if (_orderManagerLayout != null)
                    _orderManager.SetCurrentLayout(_orderManagerLayout);
                _orderManagerSeenLayout = null;
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Underlying GetSelectedUnderlying()
        {
            return legsPanel != null ? legsPanel.GetSelectedUnderlying() : null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void ShowOrderManager()
        {
            // Index 1 is the position the redraw switches treat as the order manager tab.
            tabControl.SelectedTabIndex = 1;
        }

        public void AutoFinalize()
        {
            // Does nothing unless the strategy has settings with AutoFinalizePaperTrading switched
            // on.
            if (strategy == null)
                return;
            if (strategy.Settings == null)
                return;
            if (!strategy.Settings.AutoFinalizePaperTrading)
                return;
            int num = strategy.Settings.AutoFinalizeIntervalMinutes;
            // One timestamp is taken for the whole loop so every trade is measured against the
            // same moment.
            DateTime now = DateTime.Now;
            foreach (Trade trade in strategy.GetAllTrades())
            {
                if (trade != null && !trade.IsComplete())
                {
                    TimeSpan timeSpan = now - trade.RequestDateTime;
                    // The test is strictly greater: with an interval of 5, a trade requested at
                    // 10:00 is placed at 10:06 (6 minutes) but not at exactly 10:05; with 0, any
                    // incomplete trade with elapsed time above zero is placed.
                    if (timeSpan.TotalMinutes > num)
                        trade.PlacePaperTrading();
                }
            }
        }

        /// <summary>
        ///   <para>Ridisegna i controlli relativi alle posizioni aperte</para>
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void FullRedrawTradesOnly()
        {
            if (tradesPanel != null)
                tradesPanel.FullRedraw();
        }

        private void txtNotes_TextChanged(object sender, EventArgs e)
        {
            // Changes made while the Strategy setter loads the text, or with no strategy, are not
            // stored.
            if (!_updatingNotes)
                return;
            if (strategy == null)
                return;
            strategy.Notes = txtNotes.Text;
        }

        private void ShowTradesControl()
        {
            // BeginInvoke needs a live window handle and throws InvalidOperationException on a
            // disposed control, so the call is skipped during or after disposal.
            if (IsDisposed || Disposing)
                return;
            // Creation is deferred so the panel is built after the tab-change event has finished,
            // on the UI thread.
            BeginInvoke(new MethodInvoker(InnerShowTradesControl));
        }

        private void ShowAlertControl()
        {
            if (IsDisposed || Disposing)
                return;
            BeginInvoke(new MethodInvoker(InnerShowAlertControl));
        }

        private void ShowOrderManagerControl()
        {
            if (IsDisposed || Disposing)
                return;
            BeginInvoke(new MethodInvoker(InnerShowOrderManagerControl));
        }

        private void ShowReportDailyControl()
        {
            if (IsDisposed || Disposing)
                return;
            BeginInvoke(new MethodInvoker(InnerShowReportDailyControl));
        }

        private void HideOrderManagerControl()
        {
            if (_orderManager == null)
                return;
            // Workspace data and layout are saved before the manager is dropped, so
            // InnerShowOrderManagerControl can restore them on the new instance.
            byteBuffers = _orderManager.GetWorkspaceData();
            _orderManagerLayout = _orderManager.GetCurrentLayout();
            _orderManagerSeenLayout = null;
            // The manager is removed from its panel now so it disappears with the old tab, and the
            // field is nulled so redraws and the layout getter stop using it.
            Control control = _orderManager.Parent;
            if (control != null)
                control.Controls.Remove(_orderManager);
            ctlOrderManager orderManager = _orderManager;
            _orderManager = null;
            Control control1 = FindForm();
            if (control1 == null)
                return;
            // Dispose is queued on the form, so it runs after the current tab-change event has
            // returned rather than inside it.
            control1.BeginInvoke(new MethodInvoker(() =>
            {
                // The DOM handler is removed before disposal so the old manager keeps no reference
                // back to this control.
                orderManager.OnOpenDOM -= Om_OnSymbolSelected;
                orderManager.Dispose();
            }));
        }

        private void HideTradesControl()
        {
            if (tradesPanel == null)
                return;
            // Same pattern as the order manager: detach now, null the field, dispose later on the
            // form's message loop after removing the forwarded event.
            Control control = tradesPanel.Parent;
            if (control != null)
                control.Controls.Remove(tradesPanel);
            CtlStrategyTrades trades = tradesPanel;
            tradesPanel = null;
            Control control1 = FindForm();
            if (control1 == null)
                return;
            control1.BeginInvoke(new MethodInvoker(() =>
            {
                trades.OnOptionRecalculated -= InvokeOptionRecalculated;
                trades.Dispose();
            }));
        }

        private void HideAlertControl()
        {
            if (_tabAlerts == null)
                return;
            // Same detach-then-queued-dispose pattern; no state is saved for the alerts panel, so
            // a new one starts fresh on the next show.
            Control control = _tabAlerts.Parent;
            if (control != null)
                control.Controls.Remove(_tabAlerts);
            ctlStrategyQuickAlerts alerts = _tabAlerts;
            _tabAlerts = null;
            Control control1 = FindForm();
            if (control1 == null)
                return;
            control1.BeginInvoke(new MethodInvoker(() => alerts.Dispose()));
        }

        private void HideReportDailyControl()
        {
            if (dailyRealizedControl == null)
                return;
            // Same detach-then-queued-dispose pattern; the next show rebuilds the report from the
            // strategy.
            Control control = dailyRealizedControl.Parent;
            if (control != null)
                control.Controls.Remove(dailyRealizedControl);
            CtlDailyRealizedGeneric daily = dailyRealizedControl;
            dailyRealizedControl = null;
            Control control1 = FindForm();
            if (control1 == null)
                return;
            control1.BeginInvoke(new MethodInvoker(() => daily.Dispose()));
        }

        private void InnerShowTradesControl()
        {
            // Two quick selections can queue two calls; the second finds the panel already built
            // and returns.
            if (tradesPanel != null)
                return;
            tradesPanel = new CtlStrategyTrades
            {
                Dock = DockStyle.Fill
            };
            // Takes the strategy current when the queued call runs, which may differ from the one
            // at tab selection if Strategy was set in between.
            tradesPanel.Strategy = strategy;
            tradesPanel.OnOptionRecalculated += InvokeOptionRecalculated;
            // Trades live on secondTabPanel, which the redraw switches reach as index 2.
            secondTabPanel.Controls.Add(tradesPanel);
        }

        private void InnerShowAlertControl()
        {
            if (_tabAlerts != null)
                return;
            _tabAlerts = new ctlStrategyQuickAlerts
            {
                Dock = DockStyle.Fill
            };
            _tabAlerts.Strategy = strategy;
            // Alerts live on firstTabPanel, which the redraw switches reach as index 3.
            firstTabPanel.Controls.Add(_tabAlerts);
        }

        private void InnerShowReportDailyControl()
        {
            if (dailyRealizedControl != null)
                return;
            // The report gets the strategy in its constructor and is then drawn straight away,
            // with an empty currency symbol when there is no strategy.
            dailyRealizedControl = new CtlDailyRealizedGeneric(strategy, null)
            {
                Dock = DockStyle.Fill
            };
            dailyRealizedControl.DrawData(strategy?.GetDailyRealized(), strategy?.CurrencySymbol ?? string.Empty);
            thirdTabPanel.Controls.Add(dailyRealizedControl);
        }

        private void InnerShowOrderManagerControl()
        {
            if (_orderManager != null)
                return;
            // The legend setting is read from the legs panel, so both grids agree when the manager
            // is rebuilt.
            _orderManager = new ctlOrderManager
            {
                Dock = DockStyle.Fill,
                LegendVisible = IsLegendVisible,
                MenuProperties = true,
                MenuStrategies = true,
                MenuSecurities = true,
                MenuTrades = true,
                MenuFreeRun = true,
                MenuDataGrid = true
            };
            // Shows orders of every status; the strategy's identifiers below narrow the symbols
            // instead.
            _orderManager.StatusFilter = ctlBaseOrderManager.StatusFilters.All;
            _orderManager.OnOpenDOM += Om_OnSymbolSelected;
            if (strategy != null)
                _orderManager.FilterSymbols = strategy.SecuritiesIdentifiers;
            // Restore order is workspace data first, then layout, then the manager is added to its
            // panel.
            if (byteBuffers != null)
                _orderManager.SetWorkspaceData(byteBuffers);
            if (_orderManagerLayout != null)
                _orderManager.SetCurrentLayout(_orderManagerLayout);
            tabOrdersPanel.Controls.Add(_orderManager);
        }

        private void Om_OnSymbolSelected(object sender, DataFeed.SymbolSelection s)
        {
            // Opens a depth-of-market window only for a symbol that belongs to this strategy;
            // anything else is ignored.
            if (s == null)
                return;
            if (strategy == null || strategy.Securities == null)
                return;
            // Picks the first non-disposed security whose Symbol equals the selection; no match,
            // or a null window from CreateDOM, ends the call.
            Security security = strategy.Securities.FirstOrDefault(b => b != null && !b.IsDisposed && b.Symbol == s);
            var baseDOM = security != null ? security.CreateDOM(FormStartPosition.WindowsDefaultLocation) : null;
            if (baseDOM == null)
                return;
            // The DOM window's request to open the order manager selects the orders tab, which
            // goes through SelectedTabChanging and builds the manager if needed.
            baseDOM.OnOpenOrderManager = tabItem => tabControl.SelectedTab = tabOrders;
            baseDOM.Show();
            baseDOM.BringToFront();
        }

        private void InvokeSecurityEdited(object sender, EventArgs e)
        {
            // The handler is copied to a local before the null test so a subscriber removed
            // between the test and the call cannot cause a null invocation.
            EventHandler eventHandler = OnSecurityEdited;
            if (eventHandler == null)
                return;
            eventHandler(sender, e);
        }

        private void InvokeRequestOpenStrategySettings(object sender, EventArgs e)
        {
            EventHandler eventHandler = OnRequestOpenStrategySettings;
            if (eventHandler == null)
                return;
            eventHandler(sender, e);
        }

        private void InvokeLegsColumnsChanged(object sender, EventArgs e)
        {
            EventHandler eventHandler = OnLegsColumnsChanged;
            if (eventHandler == null)
                return;
            eventHandler(sender, e);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void InvokeOptionRecalculated(object sender, EventArgs e)
        {
            EventHandler eventHandler = OnOptionRecalculated;
            if (eventHandler != null) eventHandler(sender, e);
        }

        private void InvokeCreateOptionsEvaluator(object sender, OptionCalc optionCalc, int quantity, int measurementMultiplier)
        {
            // Forwards the evaluator request from the legs panel with the same calculator,
            // quantity and multiplier.
            if (OnCreateOptionsEvaluator != null) OnCreateOptionsEvaluator(sender, optionCalc, quantity, measurementMultiplier);
        }

        private void InvokeAddFuture(object sender, Underlying ul)
        {
            // Forwards the legs panel's request to add a future for the given underlying.
            if (OnAddFuture != null) OnAddFuture(sender, ul);
        }

        private void InvokeSecurityEnabledDisabled(object sender, Security sec)
        {
            // Passes on which security the legs panel switched on or off, using the same
            // local-copy pattern.
            EventHandler<Security> eventHandler = OnSecurityEnabledDisabled;
            if (eventHandler != null) eventHandler(sender, sec);
        }
    }
}
