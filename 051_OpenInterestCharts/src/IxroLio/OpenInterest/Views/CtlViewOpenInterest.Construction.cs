/*
 * Sets up, runs and tears down the open-interest view control. The constructor creates thread-safe
 * holders, styles the tab strip and loads the first tab. Values left in state.SurfaceCache,
 * latestSnapshot and state.PendingControls are taken out and applied on the window's thread when
 * WndProc receives one of three custom message ids. Switching tabs resets the content of the tab
 * being left, initializes the one being entered, then raises OnViewChanged. Dispose waits while
 * isBusy reads true, then releases every tab and the cancellation source.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IxroLio.OpenInterest.Charts;
using OpenInterestCharts;
using calneVo;
using beeTheoreticals;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using IxroLio.UI;
using ExpiryHelpers = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry;
using ViewHelpers = IxroLio.OpenInterest.Resources.CtlViewOpenInterest;
using ControlHelpers = IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers;

namespace IxroLio.OpenInterest.Views
{
    public partial class CtlViewOpenInterest : AbstractPartControl
    {
        public CtlViewOpenInterest()
        {
            // The holders and the queue are created before InitializeComponent, so WndProc and the
            // tab code never find them null. LastUpdated starts at DateTime.MinValue, which is
            // earlier than any real update time.
            state.SurfaceCache = new ThreadSafeObject<Tuple<bool, TheoreticalSurfacesCollection>>(null);
            latestSnapshot = new ThreadSafeObject<Tuple<string, int, int, int>>(null);
            isBusy = new ThreadSafeBool(false);
            state.PendingControls = new ConcurrentQueue<Control>();
            state.LastUpdated = DateTime.MinValue;
            InitializeComponent();
            MetroColorGeneratorParameters metroParameters;
            // The tab strip background gets a gradient with a single colour, taken from the canvas
            // colour of the generated metro parameters.
            SuperTabLinearGradientColorTable tabBackground = ExpiryHelpers.GetBackgroundGradientTable<SuperTabColorTable>(ExpiryHelpers.AssemblyResolver.GetTabStripColorTable<SuperTabControl>(state.TabHost, '\u0259', 605), 583, 513);
            Color[] backgroundColors = new Color[1];
            metroParameters = ExpiryHelpers.GetMetroGeneratorParameters(773, 780);
            backgroundColors[0] = ControlHelpers.GetCanvasColor(ref metroParameters, 452, '\u01B9');
            SetGradientColors<SuperTabLinearGradientColorTable>(tabBackground, backgroundColors, 63, '>');
            SuperTabControlBoxStateColorTable controlBox = ViewHelpers.GetControlBoxColors<SuperTabColorTable>(ExpiryHelpers.AssemblyResolver.GetTabStripColorTable<SuperTabControl>(state.TabHost, '\u008E', 138), '\u0114', 258);
            metroParameters = ExpiryHelpers.GetMetroGeneratorParameters(414, 407);
            // The control-box image colour depends on how light the canvas is. A luminance above
            // 127 picks the first scheme colour and anything else picks the second, so the boxes
            // contrast with the background.
            SetBoxStateImage<SuperTabControlBoxStateColorTable>(controlBox, GetColorLuminance(ControlHelpers.GetCanvasColor(ref metroParameters, 437, '\u01C8'), 447, '\u0198') > 127 ? ExpiryHelpers.GetSchemeColor(750, 668) : ExpiryHelpers.GetSchemeColor(69, 54), 507, 392);
            state.TabHost.TabLayoutType = eSuperTabLayoutType.MultiLine;
            // Index 0 is selected before the handlers are attached, so this assignment does not
            // reach OnSelectedTabChanging. That is why InitializeFirstTab is called explicitly
            // below.
            state.TabHost.SelectedTabIndex = 0;
            state.TabHost.SelectedTabChanging += new EventHandler<SuperTabStripSelectedTabChangingEventArgs>(OnSelectedTabChanging);            
            state.TabHost.SelectedTabChanged += new EventHandler<SuperTabStripSelectedTabChangedEventArgs>(OnSelectedTabChanged);
            InitializeFirstTab();
            state.FirstTab.Visible = false;
        }
        /// <summary>
        /// The getter returns state.IsRefreshing. The setter stores the value there and copies it
        /// to each panel and chart that exists. A null panel is skipped, so the property can be set
        /// before any tab has been built.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasCrosshair
        {
            get
            {
                return this.state.IsRefreshing;
            }
            set
            {
                this.state.IsRefreshing = value;
                if (state.PrimaryPanel != null)
                    state.PrimaryPanel.ShowChart = value;
                if (state.SecondaryPanel != null)
                    state.SecondaryPanel.IsActive = value;
                if (state.ChartPanel != null)
                    state.ChartPanel.IsRunning = value;
                if (state.GridPanel != null)
                    state.GridPanel.ShowStripLine = value;
                if (state.ChartControl != null)
                    state.ChartControl.HasCrosshair = value;
            }
        }
        /// <summary>
        /// The loop only ends once isBusy reads false. While it waits, each pass cancels
        /// state.CancelSource if it is not already cancelled, then pauses and yields so the busy
        /// work can finish. Only after that are the five tabs reset and the remaining resources
        /// released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                while (ViewHelpers.GetBoolValue<ThreadSafeBool>(isBusy, 451, 468))
                {
                    if (state.CancelSource != null && ExpiryHelpers.AssemblyResolver.IsCancelled<CancellationTokenSource>(state.CancelSource, '\u03BA', 1006) == false)
                        ControlHelpers.CancelAndDispose<CancellationTokenSource>(state.CancelSource, '\u0344', 815);
                    ExpiryHelpers.PauseThread(10, '\u02D8', '\u02C6');
                    ExpiryHelpers.AssemblyResolver.YieldThread(764, 741);
                }
                ResetFirstTab();
                ResetSecondTab();
                ResetThirdTab();
                ResetFourthTab();
                ResetFifthTab();
                loader = null;
                // The source is cancelled and disposed again here and then nulled, so nothing
                // later touches a disposed source.
                if (state.CancelSource != null)
                {
                    ControlHelpers.CancelAndDispose<CancellationTokenSource>(state.CancelSource, '\u02C7', 685);
                    state.CancelSource = null;
                }
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Each custom id handles its own value and returns without calling the base procedure.
        /// Every other message goes to base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (ExpiryHelpers.GetMessageId(ref m, '\u01BB', '\u01F5'))
            {
                case 1025:
                    {
                        // Set(null) hands back the stored tuple and empties the slot, so each
                        // stored result is applied once. If several messages arrive for one stored
                        // value, only the first finds it and the rest see null and do nothing.
                        Tuple<bool, TheoreticalSurfacesCollection> finished = state.SurfaceCache.Set(null);
                        if (finished != null)
                            UpdateCharts(finished.Item1, finished.Item2);
                        return;
                    }
                case 1026:
                    {
                        // Progress works the same way. Only the snapshot stored most recently is
                        // shown, and a message that arrives after the slot was emptied does
                        // nothing.
                        Tuple<string, int, int, int> progress = latestSnapshot.Set(null);
                        if (progress != null)
                            UpdateProgress(progress.Item1, progress.Item2, progress.Item3, progress.Item4);
                        return;
                    }
                case 1027:
                    {
                        Control control;
                        // The queue is drained completely. Each control goes to the first dispose
                        // method whose type cast succeeds, and a control matching none of the five
                        // types is dequeued and dropped without further action.
                        while (state.PendingControls.TryDequeue(out control))
                        {
                            OpenInterestChartPanel chartPanelControl = control as OpenInterestChartPanel;
                            if (chartPanelControl != null)
                            {
                                DisposeFirstTab(chartPanelControl);
                                continue;
                            }
                            OpenInterestPanel panelControl = control as OpenInterestPanel;
                            if (panelControl != null)
                            {
                                DisposeSecondTab(panelControl);
                                continue;
                            }
                            OpenInterestChartControl chartControl = control as OpenInterestChartControl;
                            if (chartControl != null)
                            {
                                DisposeThirdTab(chartControl);
                                continue;
                            }
                            OpenInterestChartPart chartPart = control as OpenInterestChartPart;
                            if (chartPart != null)
                            {
                                DisposeFourthTab(chartPart);
                                continue;
                            }
                            CtlDistribution distribution = control as CtlDistribution;
                            if (distribution != null)
                                DisposeFifthTab(distribution);
                        }
                        return;
                    }
                default:
                    base.WndProc(ref m);
                    return;
            }
        }
        /// <summary>
        /// Both accessors use a compare-and-swap loop instead of a lock. For example, if another
        /// thread attaches a handler between the read of changeHandler and CompareExchange, the
        /// exchange returns that newer delegate, which differs from handler, so the combine is
        /// retried on it and neither handler is lost.
        /// </summary>
        public event EventHandler OnViewChanged
        {
            add
            {
                EventHandler change = changeHandler;
                EventHandler handler, newHandler;
                do
                {
                    handler = change;
                    newHandler = (EventHandler)Delegate.Combine(handler, value);
                    change = Interlocked.CompareExchange<EventHandler>(ref changeHandler, newHandler, handler);
                } while (change != (object)handler);
            }
            remove
            {
                EventHandler change = changeHandler;
                EventHandler handler, newHandler;
                do
                {
                    handler = change;
                    newHandler = (EventHandler)Delegate.Remove(handler, value);
                    change = Interlocked.CompareExchange<EventHandler>(ref changeHandler, newHandler, handler);
                } while (change != (object)handler);
            }
        }
        /// <summary>
        /// This event is backed by state.RefreshHandler rather than a field of its own, using the
        /// same retry loop as OnViewChanged.
        /// </summary>
        public event EventHandler OnOpenSettings
        {
            add
            {
                EventHandler change = state.RefreshHandler;
                EventHandler handler, newHandler;
                do
                {
                    handler = change;
                    newHandler = (EventHandler)Delegate.Combine(handler, value);
                    change = Interlocked.CompareExchange<EventHandler>(ref state.RefreshHandler, newHandler, handler);
                } while (change != (object)handler);
            }
            remove
            {
                EventHandler change = state.RefreshHandler;
                EventHandler handler, newHandler;
                do
                {
                    handler = change;
                    newHandler = (EventHandler)Delegate.Remove(handler, value);
                    change = Interlocked.CompareExchange<EventHandler>(ref state.RefreshHandler, newHandler, handler);
                } while (change != (object)handler);
            }
        }
        private void RaiseOpenSettings(object sender, EventArgs e)
        {
            // The delegate is copied to a local first, so a handler removed on another thread
            // between the null check and the call cannot cause a null invocation.
            EventHandler handler = state.RefreshHandler;
            if (handler != null)
                handler(sender, e);
        }
        private void HandleSettingsRequest(object sender, EventArgs e)
        {
            RunAcquisition();
        }
        /// <summary>
        /// Tabs are matched by reference. The tab being left is reset before the new tab is
        /// initialized. If OldValue and NewValue are the same tab, it is reset and then rebuilt. A
        /// tab outside these five is neither reset nor initialized.
        /// </summary>
        private void OnSelectedTabChanging(object sender, SuperTabStripSelectedTabChangingEventArgs e)
        {
            if (e.OldValue == chartTab)
            {
                ResetFirstTab();
            }
            if (e.OldValue == distributionTab)
            {
                ResetSecondTab();
            }
            if (e.OldValue == state.SecondTab)
            {
                ResetThirdTab();
            }
            if (e.OldValue == distributionTab2)
            {
                ResetFourthTab();
            }
            if (e.OldValue == fourthTabItem)
            {
                ResetFifthTab();
            }
            if (e.NewValue == chartTab)
            {
                InitializeFirstTab();
            }
            if (e.NewValue == distributionTab)
            {
                InitializeSecondTab();
            }
            if (e.NewValue == state.SecondTab)
            {
                InitializeThirdTab();
            }
            if (e.NewValue == distributionTab2)
            {
                InitializeFourthTab();
            }
            if (e.NewValue == fourthTabItem)
            {
                InitializeFifthTab();
            }
        }
        private void OnSelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            // The flag is set before listeners are told, so any redraw they trigger already sees
            // that a full redraw is required. Listeners receive this control as the sender.
            m_fullRedrawRequired = true;
            EventHandler handler = changeHandler;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }        
    }
}
