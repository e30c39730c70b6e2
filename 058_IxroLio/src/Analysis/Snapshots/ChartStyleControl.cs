/*
 * Shows snapshot segments in dockable tabs run by a DotNetBar manager, with a bar host that holds
 * the current periodicity and the active dock item. Setting the periodicity posts a message to the
 * control's own window. Setting the load mode or the active context reloads the segment, but only
 * when the value really changes. The constructor creates the window handle and processes the
 * layout before it subscribes to dock events. Tab selection is passed on to the bar host, a tab's
 * segment control is disposed when the tab closes, and redraws go through every dock container
 * item in every bar.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.StrategyEvolution;

namespace Analysis.Snapshots
{
    internal sealed partial class ChartStyleControl : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Identifier of the message this control posts to its own handle when the periodicity is
        /// assigned.
        /// </summary>
        private const uint WM_PERIODICITY_CHANGED = 11025;

        /// <summary>
        /// Cleared when the control is disposed.
        /// </summary>
        private readonly ConcurrentDictionary<DateTime, galdaLio.StrategyContextSnapshot> snapshots;
        private LoadState loadState;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private PanelEx hostPanel;
        private DotNetBarManager barManager;
        private DockSite dockSite;
        private DockSite secondDockSite;
        private DockSite thirdDockSite;
        private BarHost barHost;

        //******************************************************************************************************
        // *****  PROPRIETÀ  *****
        //******************************************************************************************************

        #region Proprieta
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataFeed.PeriodicityPair Periodicity {
            get { return barHost.Periodicity; }
            set { barHost.Periodicity = value;
                  // PostMessage returns at once, so the reaction to the new periodicity runs
                  // later, when the UI message loop handles the message; this needs HWND to exist
                  // already.
                  Native.PostMessage(HWND, WM_PERIODICITY_CHANGED, IntPtr.Zero, IntPtr.Zero);
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LoadState Mode {
            get { return loadState; }
            // Assigning the current mode again does nothing, so no needless reload takes place.
            set { if (loadState != value) { loadState = value; LoadSegment(); } }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override galdaLio.StrategyContext ActiveContext {
            get { return strategy; }
            // The check is by reference, so a different context object with the same content still
            // causes a reload.
            set { if (!ReferenceEquals(strategy, value)) { strategy = value; LoadSegment(); } }
        }
        #endregion

        public ChartStyleControl()
        {
            barHost = new BarHost();
            barHost.Periodicity = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Daily, 1);
            snapshots = new ConcurrentDictionary<DateTime, galdaLio.StrategyContextSnapshot>();
            loadState = LoadState.Default;
            InitializeComponent();
            IxroLio.StrategyEvolution.Resources.UI.InitControl(this);
            // The handle must exist before the layout is processed and before the Periodicity
            // setter can post messages to it.
            if (!IsHandleCreated) {
                CreateHandle();//force creation of the handle
            }
            IxroLio.StrategyEvolution.Properties.Resources.ProcessLayout(this, true);//userControl has been initialized
            // Handlers are attached only after the layout is processed, so dock events raised
            // during that step are not handled here.
            barManager.ActiveDockContainerChanged += new ActiveDockContainerChangedEventHandler(OnActiveDockContainerChanged);
            // Closing goes to OnDockTabClosing2, which can cancel it; the closed notification is
            // sent to OnDockTabClosing.
            barManager.DockTabClosing += new DockTabClosingEventHandler(OnDockTabClosing2);
            barManager.DockTabClosed += new DockTabClosingEventHandler(OnDockTabClosing);
            barManager.BarDock += new EventHandler(ConfigureBars);
            barManager.EnableDockCtrlTabKey = true;
        }

        // *****  DISPOSIZIONE DELL'OGGETTO  *****
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                ReloadSnapshots();
                if (barHost.Components != null) barHost.Components.Dispose();
                // Setting this to null makes the check above skip a second dispose if Dispose runs
                // again.
                barHost.Components = null;
                snapshots.Clear();
            }
            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            // The custom procedure sees every message before the base class handles it.
            Native.customWndProc(ref m);
            base.WndProc(ref m);
        }


        // *****  ABSTRACTPARTCONTROL  *****
        protected override void INT_AutoSize() { m_autoSize = false; }
        /// <summary>
        /// A full redraw rebuilds through LoadSegment, while INT_Redraw only fast-redraws the
        /// segments that already exist.
        /// </summary>
        protected override void INT_FullRedraw() { LoadSegment(); }
        protected override void INT_Redraw()
        {
            foreach (DockContainerItem dci in GetDockContainerItems())
            {
                // Tabs whose first child control is not a segment are skipped.
                ctlStrategyEvolutionSegment s = FindDockContainerControl(dci) as ctlStrategyEvolutionSegment;
                if (s != null) ForceFastRedraw(s);
            }
        }

        //******************************************************************************************************
        // *****  GESTIONE DEI PANNELLI (DockSite)  *****
        //******************************************************************************************************

        //Individua tutti i pannelli (DockContainerItem) contenuti nelle barre
        private List<DockContainerItem> GetDockContainerItems()
        {
            List<DockContainerItem> l_panels = new List<DockContainerItem>();
            try
            {
                // Bars and item collections that are null are skipped; an item that is not a
                // DockContainerItem makes the cast throw, and the error is logged and the partly
                // filled list is returned.
                foreach (Bar b in barManager.Bars) { if (b == null) continue; if (b.Items == null) continue;
                    foreach (DockContainerItem dci in b.Items) l_panels.Add(dci);
                }
            }
            catch (Exception ex) { zalneBex.Logger.Main.Error(ex); }
            return l_panels;
        }

        // *****  METODI DI SUPPORTO  *****
        private void RefreshDockContainers()
        {
            // The earlier suspend state is saved so that the finally block puts it back, even when
            // the caller had already suspended layout.
            bool x = barManager.SuspendLayout; //delay layout
            try
            {
                barManager.SuspendLayout = true;
                List<DockContainerItem> l_panels = GetDockContainerItems();
                if (l_panels == null) return;
                // Each item is selected in turn, so the last one stays selected; with three tabs,
                // the third ends up selected.
                foreach (DockContainerItem dci in l_panels) { if (dci == null) continue; barHost.ToolBar.SelectedDockContainerItem = dci; }
            }
            catch (Exception ex) { frmStrategyEvolution.Logger.Error(ex); }
            finally { barManager.SuspendLayout = x; }//restores original delay layout of dotnetbar
        }

        private beeUI.beeDockContainerItem CreateDockContainerItem(System.Windows.Forms.Control c, string s, int i, Guid g)
        {
            PanelEx pex = new PanelDockContainer();
            if (c != null)
            {
                ApplyDock(c, DockStyle.Fill);
                pex.Controls.Add(c);
            }
            beeUI.beeDockContainerItem tab0 = new beeUI.beeDockContainerItem(g);
            SetItemNameAndText(tab0, s);
            SetDockControl(tab0, pex);
            SetDockImageIndex(tab0, i);
            // A new tab joins the bar of the active item when there is one, and otherwise the bar
            // host's toolbar.
            Bar b = null;
            if (barManager.ActiveDockContainerItem != null) b = barManager.GetDockTab(barManager.ActiveDockContainerItem) as Bar;
            if (b == null) b = barHost.ToolBar;
            b.Items.Add(tab0);
            b.Visible = true;
            b.RecalcLayout();
            b.SelectedDockContainerItem = tab0;
            pex.Focus();//reset focus
            return tab0;
        }

        //Dato un DockTab, individua il controllo contenuto nella pagina del panel
        private static System.Windows.Forms.Control FindDockContainerControl(DockContainerItem t)
        {
            if (t == null) return null;
            PanelEx p = t.Control as PanelDockContainer;
            if (p == null) return null;
            // Only the first child of the panel counts as the tab's content.
            if (p.Controls.Count < 1) return null;
            return p.Controls[0];
        }

        // *****  GESTIONE EVENTI  *****
        private void OnDockTabClosing2(object sender, DockTabClosingEventArgs e)
        {
            if (e == null || e.DockContainerItem == null) return;
            // Tabs cannot be closed until the bar host has finished loading.
            e.Cancel = !barHost.IsLoaded; if (e.Cancel) return; //don't allow closing tabs and return
            ctlStrategyEvolutionSegment htc = FindDockContainerControl(e.DockContainerItem) as ctlStrategyEvolutionSegment;
            if (htc == null) return;
            // The segment is disposed here, before the tab is removed.
            htc.Dispose();
        }

        //On panel selected
        private void OnActiveDockContainerChanged(object sender, ActiveDockContainerChangedEventArgs e)
        {
            if (barManager.ActiveDockContainerItem != null)
            {
                // The selected item becomes the bar host's current dock item.
                barHost.DockItem = barManager.ActiveDockContainerItem as DockContainerItem;
                return;
            }
            int l_panels = 0;
            foreach (Bar b in barManager.Bars) { if (b == null) continue; if (b.Items == null) continue; l_panels += b.Items.Count; }
            // When nothing is active, the dock item is cleared only if no items are left in any
            // bar; if two tabs remain, the previous dock item is kept.
            if (l_panels == 0) barHost.DockItem = null;//there are no panels
        }
    }
}
