/*
 * Gives a settings view of one strategy that edits a private working copy, not the live strategy
 * it was handed. Setting Strategy passes the live strategy to the properties, legs, trades, alerts
 * and payoff controls. It then rebuilds the working copy by saving the strategy to a temp file and
 * loading it back, and gives that copy to the underlyings and arming-conditions panels. Event
 * handlers on the live strategy mirror each added or removed security and trade into the copy.
 * They set m_fullRedrawRequired, and the redraw overrides refresh the child controls. A one-shot
 * timer redraws the arming conditions on the UI thread about 2.5 seconds after each full redraw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Threading;			//for Timer

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using beeUI;
using beeUI.Charts;
using beeUI.DialogWindow;

using zalneBex;

using galdaLio;
using galdaLio.Trades;
using galdaLio.Strategies;
using IxroLio.Payoff.Controls;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;
using IxroLio.Hedging.Resources;

using IxroLio.Workflow;
using IxroLio.Workflow.Designer.Controls;
using DataFeed;
using Nevron.UI.WinForm.Controls;

using Hedging.Controls;


namespace IxroLio.Hedging.SubViews
{
    public partial class ctlSubviewSettings : AbstractPartControl
    {
        #region ---------------------------------------------------------------
        /// <summary>
        /// Working copy loaded from a temp-file save of the live strategy. The underlyings and
        /// arming-conditions panels edit this copy, and this control disposes it when the strategy
        /// is replaced or the control is disposed.
        /// </summary>
        protected StrategyContext m_workingStrategy = null;

        public CtlStrategyMixedLegs legs;
        private HedgeSettingsPanel2 ssUnderlyings;
        private StrategyReportPanel ssArmingConditions;
        private CtlStrategyTrades ctlTrades;
        private SuperTabControl superTabControl1;
        private SuperTabControlPanel superTabControlPanel1;
        private SuperTabControlPanel superTabControlPanel2;
        private SuperTabItem superTabItem1;
        private ctlOrderManager orderManager;
        private PanelEx panelEx1;
        private PanelEx panelEx2;
        private PanelEx pnlProperties;
        private PanelEx panelEx4;
        private PanelEx pnlRight;
        private PanelEx panelEx6;
        private ExpandableSplitter ssSplitter;
        private PanelEx pnlLeft;

        private CtlStrategyPropertiesHorizontal ssProperties;
        private ctlStrategyQuickAlerts quickAlerts;
        private ctlChartsCompound ctlPayoff;
        private ExpandableSplitter ssHorizontalSplitter;
        private PanelEx pnlTop;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Created stopped, with both due time and period set to Timeout.Infinite. INT_FullRedraw
        /// arms it at 2500 ms, and its callback stops it again, so each full redraw yields at most
        /// one delayed refresh.
        /// </summary>
        private System.Threading.Timer refreshTimer = null;
        #endregion
        #region Overrides | External access
        /// <summary>
        /// Setting a value tears down the previous working copy and event subscriptions, then
        /// builds them again for the new strategy. If the value is null, or the save or load fails,
        /// the setter returns early and leaves no handlers attached to the live strategy.
        /// </summary>
        public override StrategyContext Strategy
        {
            get 
            { 
                return base.Strategy; 
            }
            set 
            {
                //---
                if (m_workingStrategy != null)
                {
                    // Drop the previous working copy first; every path below either replaces it or
                    // leaves it null.
                    ControlHelpers.DisposeStrategyContext(m_workingStrategy, 918, 926);
                    m_workingStrategy = null;
                }

                //---
                if (strategy != null)
                {
                    // Unhook from the outgoing strategy so its security and trade events stop
                    // updating a working copy that no longer belongs to it.
                    strategy.OnSecurityAdded -= hStrategy_OnSecurityAdded;
                    strategy.OnSecurityRemoved -= hStrategy_OnSecurityRemoved;
                    strategy.OnAddTrade -= hStrategy_OnAddTrade;
                    strategy.OnRemoveTrade -= hStrategy_OnRemoveTrade;
                }

                //---
                strategy = value;

                //---
                ssProperties.Strategy = value;
                // These controls get the live strategy itself; only the underlyings and
                // arming-conditions panels get the working copy further down.
                legs.Strategy = value;
                ctlTrades.Strategy = value;
                quickAlerts.Strategy = value;
                ctlPayoff.Strategy = value;

                //---
                ssUnderlyings.HedgeContext = value;
                // HedgeContext and ActiveStrategy get the live strategy, while the Strategy
                // properties of these two panels are given the working copy below.
                ssArmingConditions.ActiveStrategy = value;

                //---
                if (value == null)
                {
                    // With no strategy there is nothing to copy, so both panels are cleared and no
                    // events are hooked.
                    ssUnderlyings.Strategy = null;
                    ssArmingConditions.Strategy = null;
                    return;
                }

                //---
                string fileName = string.Empty;
                // The outer finally deletes the temp file whether the save, the load or the data
                // copy succeeds, fails or throws.
                try
                {
                    fileName = System.IO.Path.GetTempFileName();
                    // Saving to a file and loading it back yields a working copy with its own
                    // objects. If the save reports failure, the panels are cleared and
                    // m_workingStrategy stays null.
                    if (!PerformanceChartPanel.SaveStrategyToFile(strategy, fileName, StrategyContext.DEFAULT_SAVE_VERIFY, true, true, 'Ǌ', 393))
                    {
                        ssUnderlyings.Strategy = null;
                        ssArmingConditions.Strategy = null;
                        return;
                    }

                    m_workingStrategy = ControlHelpers.LoadStrategyContext(fileName, 46, 75);
                    if (m_workingStrategy == null)
                    {
                        ssUnderlyings.Strategy = null;
                        ssArmingConditions.Strategy = null;
                        return;
                    }

                    // Suspension is switched off again in the finally block even if
                    // CopyUnderlyingData throws, so the copy never stays suspended.
                    PerformanceChartPanel.SetSuspended(m_workingStrategy, true, 707, '˄');
                    try
                    {
                        // Copies underlying data from the live strategy into the copy, with the
                        // flag set to true.
                        m_workingStrategy.CopyUnderlyingData(strategy, true);
                    }
                    finally
                    {
                        PerformanceChartPanel.SetSuspended(m_workingStrategy, false, 534, 'ȑ');
                    }
                }
                finally
                {
                    // fileName stays empty if GetTempFileName throws, so the IsNullOrEmpty check
                    // keeps Exists and Delete from running on an empty path.
                    if (!string.IsNullOrEmpty(fileName) && System.IO.File.Exists(fileName))
                    {
                        System.IO.File.Delete(fileName);
                    }
                }

                if (m_workingStrategy == null)
                {
                    return;
                }
                // Only reached when a working copy exists; applies the tick-timeout flags to that
                // copy's strategy settings.
                ctlSettingsWizardSecurities.SetTickTimeoutFlags(StrategyHedgePanel.GetStrategySettings(m_workingStrategy, 656, 749), true, 'Ʒ', 427);

                //---
                WorkflowExtension w = m_workingStrategy.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                // Each null level is checked so that a copy without a workflow extension, manager
                // or item collection is skipped rather than throwing.
                if (w != null && w.Manager != null && w.Manager.Items != null)
                {
                    foreach (var ws in w.Manager.Items)
                    {
                        if (ws.Value != null)
                        {
                            // Only the working copy's workflow items are set to OFF; items with a
                            // null value are skipped.
                            ws.Value.OrdersPlaceMode = AutoOrdersPlaceMode.OFF;
                        }
                    };
                }
                //---
                ssUnderlyings.Strategy = m_workingStrategy;
                // The working copy goes to the editing panels, and then the live strategy's four
                // events are hooked. The handlers look up the copy through m_workingStrategy, so
                // they must be attached only after it is set.
                ssArmingConditions.Strategy = m_workingStrategy;

                //---
                strategy.OnSecurityAdded += hStrategy_OnSecurityAdded;
                strategy.OnSecurityRemoved += hStrategy_OnSecurityRemoved;
                strategy.OnAddTrade += hStrategy_OnAddTrade;
                strategy.OnRemoveTrade += hStrategy_OnRemoveTrade;
            }
        }
        #endregion
        #region External access
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Changed
        {
            // Reports the underlyings panel's dirty flag; SaveChanges clears it.
            get { return ssUnderlyings.IsDirty; }
        }
        #endregion
        #region ---------------------------------------------------------------

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasCrosshair
        {
            get
            {
                // Dispose sets ctlPayoff to null, so the getter returns false and the setter does
                // nothing after disposal.
                if (ctlPayoff == null)
                {
                    return false;
                }
                else
                {
                    return ctlPayoff.HasCrosshair;
                }
            }
            set
            {
                if (ctlPayoff != null)
                {
                    ctlPayoff.HasCrosshair = value;
                }
            }
        }
        #endregion

        #region public ctlSubviewSettings()
        /// <summary>
        /// Besides the designer layout, the constructor builds ssProperties in code, themes the tab
        /// strip, wires the tab and change events, and creates the stopped refresh timer.
        /// </summary>
        public ctlSubviewSettings()
        {
            InitializeComponent();

            //--
            CtlStrategyPropertiesHorizontal ssProperties = new CtlStrategyPropertiesHorizontal(new System.Collections.Generic.List<StrategyContext.Properties>(new StrategyContext.Properties[] { StrategyContext.Properties.Common }));
            {
                // The properties control shows only the Common property group, because of the list
                // passed to its constructor. It is docked at the top of pnlProperties.
                ssProperties.Dock = DockStyle.Top;
                ssProperties.ShowAggregatedIV = true;
                ssProperties.ShowActualPWW = false;
            };
            // The local variable hides the field with the same name, so the field is assigned only
            // here, after the control is configured.
            this.ssProperties = ssProperties;
            this.pnlProperties.Controls.Add(this.ssProperties);

            //--
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable t1 = HedgingOptionsView.GetBackgroundGradient(ctlSettingsWizardOrders.GetSuperTabColorTable(superTabControl1, 500, 'Ɵ'), 'ȝ', 'ɂ');
            // The tab strip background gradient gets one colour, the canvas colour taken from the
            // metro colour parameters.
            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters colorParameters = ctlSubviewCharts.GetMetroColorParameters('ɇ', 557);
            HedgeSettingsView.SetGradientColors(t1, new Color[] { HedgingSettingsPanel2.GetCanvasColor(ref colorParameters, 505, 449) }, 6, 105);

            DevComponents.DotNetBar.Rendering.SuperTabControlBoxStateColorTable t2 = HedgingOptionsView.GetControlBoxState(ctlSettingsWizardOrders.GetSuperTabColorTable(superTabControl1, 572, 'ɗ'), 249, 254);
            colorParameters = ctlSubviewCharts.GetMetroColorParameters('͆', 812);
            // The control-box glyph contrasts with the canvas. A luminance above 127 gives black
            // and anything else gives white, so 200 maps to black and 90 maps to white.
            t2.Image = (SecurityChartView.GetLuminanceLevel(HedgingSettingsPanel2.GetCanvasColor(ref colorParameters, 442, 386), 1000, 954) > 127) ? Color.Black : Color.White;

            //---
            this.superTabControl1.SelectedTabIndex = 0;
            // The payoff chart's pager strip sits at the top.
            ctlPayoff.PagerAlignment = eTabStripAlignment.Top;
            // Switching tabs fully redraws the newly selected part.
            this.superTabControl1.SelectedTabChanged += OnSelectedTabChanged;
           
            //---

            this.ssUnderlyings.AddChangedHandler(ssUnderlyings_Changed);
            
            //---
            refreshTimer = new System.Threading.Timer(ssUnderlyings_OnTimer, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);

        }
        #endregion
        #region protected override void Dispose(bool disposing)
        /// <summary>
        /// The live strategy's events are unhooked before the child controls and the working copy
        /// are disposed, so a late event cannot reach a disposed panel. Each field is set to null
        /// after disposal, and the null guards elsewhere rely on that.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (strategy != null)
                {
                    strategy.OnSecurityAdded -= hStrategy_OnSecurityAdded;
                    strategy.OnSecurityRemoved -= hStrategy_OnSecurityRemoved;
                    strategy.OnAddTrade -= hStrategy_OnAddTrade;
                    strategy.OnRemoveTrade -= hStrategy_OnRemoveTrade;
                }


                //---
                if (ssUnderlyings != null)
                {
                    ssUnderlyings.Dispose();
                    ssUnderlyings = null;
                }
                if (ssProperties != null)
                {
                    ssProperties.Dispose();
                    ssProperties = null;
                }
                if (legs != null)
                {
                    legs.Dispose();
                    legs = null;
                }
                if (orderManager != null)
                {
                    orderManager.Dispose();
                    orderManager = null;
                }
                if (ctlTrades != null)
                {
                    ctlTrades.Dispose();
                    ctlTrades = null;
                }
                if (quickAlerts != null)
                {
                    quickAlerts.Dispose();
                    quickAlerts = null;
                }
                if (ctlPayoff != null)
                {
                    ctlPayoff.Dispose();
                    ctlPayoff = null;
                }

                //---
                if (m_workingStrategy != null)
                {
                    // The working copy belongs to this control and is disposed here, not by the
                    // panels that display it.
                    ControlHelpers.DisposeStrategyContext(m_workingStrategy, 858, 850);
                    m_workingStrategy = null;
                }

                //---
                if (refreshTimer != null)
                {
                    // After this the field is null. The timer callback checks the field before
                    // calling Change, and checks IsDisposed before posting to the UI thread.
                    refreshTimer.Dispose();
                    refreshTimer = null;
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

            }

            base.Dispose(disposing);
        }
        #endregion
        #region ---------------------------------------------------------------

        /// <summary>
        /// Splits the client area evenly. For example, a height of 600 with a 6-pixel horizontal
        /// splitter gives (600-6)*0.5 = 297 for the upper half. pnlTop then gets 297 minus the
        /// properties height. A width of 800 with a 4-pixel splitter gives 398 to each side panel.
        /// </summary>
        protected override void INT_AutoSize()
        {
            // The properties control is sized to its ideal height first, because the pnlTop height
            // below subtracts it.
            HedgingSettingsPanel.SetControlLayout(ssProperties, HedgingOptionsView.GetIdealHeight2(ssProperties, 994, 1021), '˚', 754);

            System.Drawing.Size sz = this.ClientSize;
            int h1 = (int)ctlSettingsWizardSecurities.RoundToWhole((sz.Height - ssHorizontalSplitter.Height) * 0.5, 'B', 82);
            HedgingSettingsPanel.SetControlLayout(pnlTop, h1 - ssProperties.Height, 'Ƅ', 428);

            sz = this.ClientSize;
            int w1 = (int)ctlSettingsWizardSecurities.RoundToWhole((sz.Width - ssSplitter.Width) * 0.5, 'ɡ', 625);
            pnlLeft.Width = w1;
            pnlRight.Width = w1;

            // The flag is cleared before the children size themselves, and only the selected tab's
            // part is sized among the tabbed parts.
            m_autoSize = false;
            //--
            ssProperties.ImmediateAutoSize();
            this.legs.ImmediateAutoSize();
            ssUnderlyings.ImmediateAutoSize();
            ssArmingConditions.ImmediateAutoSize();
            //--

            AbstractPartControl p1 = GetSelectedPart();
            // Tab index 1 and indexes outside 0 to 3 have no part, so nothing extra is sized for
            // them.
            if (p1 != null)
            {
                p1.ImmediateAutoSize();
            }
            //--
        }
        #endregion
        #region protected override void INT_Redraw()
        /// <summary>
        /// Fast redraw of the always-visible controls, plus the part on the selected tab only.
        /// </summary>
        protected override void INT_Redraw()
        {
            //--
            ssProperties.FastRedraw();
            ssUnderlyings.FastRedraw();
            ssArmingConditions.FastRedraw();
            ctlPayoff.FastRedraw();

            AbstractPartControl po1 = GetSelectedPart();

            if (po1 != null)
            {
                po1.FastRedraw();
            }

        }
        #endregion
        #region protected override void INT_FullRedraw()
        /// <summary>
        /// Besides the full redraws, this arms the one-shot arming-conditions refresh and narrows
        /// the order manager to the strategy's symbols.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            //---
            ssProperties.FullRedraw();
            ssUnderlyings.FullRedraw();

            //---
            if (refreshTimer != null)
            {
                // Restarts the delay on every full redraw, so repeated full redraws within 2.5
                // seconds push the single refresh back.
                refreshTimer.Change(2500, 2500);
            }

            if (strategy != null)
            {
                // If the strategy is null, the order manager keeps its previous symbol filter.
                orderManager.FilterSymbols = strategy.SecuritiesIdentifiers;
            }

            ctlPayoff.FullRedraw();

            object po1 = GetSelectedPart();

            if (po1 is AbstractPartControl)
            {
                (po1 as AbstractPartControl).FullRedraw();
            }
        }
        #endregion
        #region ---------------------------------------------------------------
        /// <summary>
        /// Only the part for the new tab is redrawn; a tab that maps to null gets no redraw.
        /// </summary>
        void OnSelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            AbstractPartControl po1 = GetSelectedPart();
            if (po1 != null)
            {
                po1.FullRedraw();
            }
        }
        /// <summary>
        /// Maps the tab index to its part control: 0 to legs, 2 to trades and 3 to quick alerts.
        /// Index 1 and every other value return null, and all callers check for null.
        /// </summary>
        private AbstractPartControl GetSelectedPart()
        {
            switch (this.superTabControl1.SelectedTabIndex)
            {
                case 0:
                    return legs;
                case 1:
                    return null;
                case 2:
                    return ctlTrades;
                case 3:
                    return quickAlerts;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so it must not touch controls directly.
        /// </summary>
        void ssUnderlyings_OnTimer(object state)
        {
            if (refreshTimer != null)
            {
                // Stopping the timer here makes it fire once per arming in INT_FullRedraw instead
                // of every 2.5 seconds.
                refreshTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            }

            if (IsDisposed)
            {
                return;
            }

            //---
            try
            {
                // Control work is posted to the UI thread. BeginInvoke throws
                // ObjectDisposedException or InvalidOperationException if the control is disposed
                // or its handle is gone, and both are ignored because the refresh is then moot.
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(ssUnderlyings_OnTimerHandler));
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }
        /// <summary>
        /// Runs on the UI thread. IsDisposed is checked again because the control may be disposed
        /// between posting and execution.
        /// </summary>
        void ssUnderlyings_OnTimerHandler()
        {
            if (IsDisposed)
            {
                return;
            }

            ssArmingConditions.FullRedraw();
        }
        #endregion

        #region External Events
        /// <summary>
        /// Clears the underlyings dirty flag, so Changed returns false afterwards, and applies
        /// redraw flags to the arming-conditions panel.
        /// </summary>
        public void SaveChanges()
        {
            ssUnderlyings.ClearChanges();

            HedgeFrequencyPanel.ApplyRedrawFlags(ssArmingConditions, true, 'ʚ', 'ʥ');
        }
        /// <summary>
        /// Asks the underlyings panel for a full redraw and redraws the arming conditions at once.
        /// </summary>
        public void CancelChanges()
        {
            ssUnderlyings.RequestFullRedraw();

            ssArmingConditions.FullRedraw();
        }

        /// <summary>
        /// All four payoff commands do nothing once Dispose has set ctlPayoff to null.
        /// </summary>
        public void ApplyPayoffTemplate()
        {
            if (ctlPayoff != null)
            {
                ctlPayoff.ApplyTemplate();
            }
        }
        public void ResetPayoffZoomPan()
        {
            if (ctlPayoff != null)
            {
                ctlPayoff.ResetPayoffZoomPan();
            }
        }
        public void PayoffSaveAsImage()
        {
            if (ctlPayoff != null)
            {
                ctlPayoff.SaveAsImage();
            }
        }
        public void PrintPayoff()
        {
            if (ctlPayoff != null)
            {
                ctlPayoff.PrintChart();
            }
        }
        #endregion
        #region Strategy Events
        /// <summary>
        /// Mirrors a security added to the live strategy into the working copy. The sender is the
        /// security, and a non-Security sender is ignored.
        /// </summary>
        void hStrategy_OnSecurityAdded(object sender, EventArgs e)
        {
            Security s = sender as Security;

            if (s == null)
            {
                return;
            }

            if (m_workingStrategy == null) return;

            // The copy is keyed by the live security's ObjectID, so an ID already present means it
            // was mirrored before and is not added twice.
            Security s2 = m_workingStrategy.FindSecurity(s.ObjectID);

            if (s2 != null)
            {
                return;
            }


            // A separate copy of the security is added; a null result skips the add and the redraw
            // flag.
            Security s3 = FlickerFreeRichTextBox.CopySecurity(s, 86, 'M');
            if (s3 == null)
            {
                return;
            }
            // The copy's ID is set to the live ObjectID so that later FindSecurity and
            // RemoveSecurity calls with the live ObjectID find it.
            s3.ID = s.ObjectID;
            m_workingStrategy.AddSecurity(s3);

            // The full redraw is requested through the flag, not performed here.
            m_fullRedrawRequired = true;
        }
        /// <summary>
        /// Removes the matching security from the working copy by the live ObjectID; a non-Security
        /// sender is ignored.
        /// </summary>
        void hStrategy_OnSecurityRemoved(object sender, EventArgs e)
        {
            Security s = sender as Security;

            if (s == null)
            {
                return;
            }

            if (m_workingStrategy == null) return;

            m_workingStrategy.RemoveSecurity(s.ObjectID, true);

            m_fullRedrawRequired = true;

        }

        /// <summary>
        /// Mirrors a live trade into the working copy's matching security. The clone is kept in
        /// step with later changes through the live trade's OnChanged event. Each failed
        /// precondition is logged and stops the handler, except a failed clone, which returns
        /// without logging.
        /// </summary>
        void hStrategy_OnAddTrade(Security sender, Trade arg)
        {
            if (sender == null || arg == null)
            {
                HedgingSettingsPanel2.LogError<object, zalneBex.Logger>(ControlHelpers.GetDefaultLogger(679, '˶'), IxroLio.Hedging.Properties.Resources.LookupString(1417210479, 2, 7, typeof(HedgeFrequencyControl)), 837, 768);
                return;
            }
            if (m_workingStrategy == null)
            {
                HedgingSettingsPanel2.LogError<object, zalneBex.Logger>(ControlHelpers.GetDefaultLogger(777, '\u0358'), IxroLio.Hedging.Properties.Resources.LookupString(1417210831, 5, 5, typeof(OptionsSettingsView.PredicateCache)), 17, 84);
                return;
            }

            Security security = m_workingStrategy.FindSecurity(sender.ObjectID);
            if (security == null)
            {
                zalneBex.Logger.Iceberg.Error(IxroLio.Hedging.Properties.Resources.LookupString(1417210686, 9, 1, typeof(HedgeSettingsControl.SecurityPredicateCache)));
                return;
            }

            if (security.Trades == null)
            {
                HedgingSettingsPanel2.LogError<object, zalneBex.Logger>(ControlHelpers.GetDefaultLogger(432, 'ǡ'), HedgeSettingsPanel3.LookupResourceText(5, 543686898, null, null), 861, 792);
                return;
            }

            // A trade whose id is already in the copy's list is logged with that id and not added
            // again.
            if (HedgeFrequencyPanel.FindTradeById(security.Trades, PerformanceChartPanel.GetTradeId(arg, 852, 863), 151, '³') != null)
            {
                zalneBex.Logger logger = ControlHelpers.GetDefaultLogger(450, 'Ɠ');
                string text = HedgeSettingsPanel3.LookupResourceText(3, 543686662, null, null);
                Guid tradeId = PerformanceChartPanel.GetTradeId(arg, 708, 719);
                HedgingSettingsPanel2.LogError<object, zalneBex.Logger>(logger, text + tradeId.ToString(), 508, 441);
                return;
            }

            // A clone, not the live trade, goes into the copy, and it is pointed at the copy's
            // security instead of the live one.
            Trade newTrade = StrategyReportPanel.CloneTrade(arg, 389, 'ǲ');
            if (newTrade == null)
            {
                return;
            }

            newTrade.Security = security;
            TradeList tt = security.Trades;
            if (tt != null)
            {
                tt.AddTrade(newTrade);
            }

            // The lambda captures newTrade and reassigns it on each change. A later change
            // therefore removes the most recent clone, not the first.
            arg.OnChanged += (s, e) =>
            {
                // A cancelled live trade cancels its clone in place; the clone stays in the list
                // and is not replaced.
                if (HedgeFrequencyControl.GetTradeStatus(arg, 677, 714) == DataFeed.OrderStatus.Cancelled)
                {
                    HedgeFrequencyPanel.CancelTrade(newTrade, 101, 62);
                }
                else
                {
                    // If the live trade's id is no longer in the copy's list, the change is
                    // ignored and no redraw is flagged.
                    TradeList list = security.Trades;
                    if (list == null || HedgeFrequencyPanel.FindTradeById(list, PerformanceChartPanel.GetTradeId(arg, 852, 863), 151, '³') == null)
                    {
                        return;
                    }
                    // Replacing the old clone with a fresh clone takes in every changed field of
                    // the live trade, and ReCalculate then updates the list.
                    HedgeSettingsControl.RemoveTrade(list, newTrade, false, 383, 'Ĝ');

                    newTrade = StrategyReportPanel.CloneTrade(arg, 5, 'r');
                    if (newTrade != null)
                    {
                        newTrade.Security = security;
                        list = security.Trades;
                        if (list != null)
                        {
                            list.AddTrade(newTrade);
                        }
                    }

                    list = security.Trades;
                    if (list != null)
                    {
                        list.ReCalculate();
                    }
                }

                m_fullRedrawRequired = true;
            };

            // The trade list is recalculated after the add.
            tt = security.Trades;
            if (tt != null)
            {
                tt.ReCalculate();
            }

            m_fullRedrawRequired = true;
        }
        /// <summary>
        /// Removes the mirrored trade from the copy's matching security by the live trade's
        /// ObjectID. A missing security or trade list returns quietly, without logging.
        /// </summary>
        void hStrategy_OnRemoveTrade(Security sender, Trade arg)
        {
            if (sender == null || arg == null) return;
            if (m_workingStrategy == null) return;

            // FindSecurity's result is tested with is Security, so a null result also returns.
            object o = m_workingStrategy.FindSecurity(sender.ObjectID);

            if (!(o is Security))
            {
                return;
            }

            if ((o as Security).Trades == null)
            {
                return;
            }

            (o as Security).Trades.RemoveTrade(arg.ObjectID);
            m_fullRedrawRequired = true;
        }

        #endregion
        #region ===============================================================
        /// <summary>
        /// Any change in the underlyings panel redraws the arming conditions at once.
        /// </summary>
        void ssUnderlyings_Changed(object sender, EventArgs e)
        {
            ssArmingConditions.FullRedraw();
        }
        #endregion
        #region Helpers
        /// <summary>
        /// The generic helpers below pass a single property or call through to the given object.
        /// </summary>
        internal static System.Windows.Forms.DataVisualization.Charting.Axis GetChartAxisX<T0>(T0 area, int check1, short check2) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartArea
        {
            return area.AxisX;
        }

        internal static void SetTitleForeColor<T0>(T0 title, System.Drawing.Color color, char check1, int check2) where T0 : System.Windows.Forms.DataVisualization.Charting.Title
        {
            title.ForeColor = color;
        }

        internal static double GetSliderMaximum<T0>(T0 slider, short check1, short check2) where T0 : Nevron.UI.WinForm.Controls.NRangeSlider
        {
            return slider.Maximum;
        }

        internal static void SetChartAreaBackColor<T0>(T0 area, System.Drawing.Color color, int check1, char check2) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartArea
        {
            // Works out XOR minus 86 from the two selector arguments. For example, check1 86 with
            // check2 '\0' gives 86^0-86 = 0, which sets BackColor, and a result of 1 sets
            // BackSecondaryColor. Any other result changes nothing.
            switch ((check2 ^ check1) - 86)
            {
                case 0:
                    area.BackColor = color;
                    break;
                case 1:
                    area.BackSecondaryColor = color;
                    break;
            }
        }

        internal static void SetColumnCount<T0>(T0 panel, int count, int check1, short check2) where T0 : System.Windows.Forms.TableLayoutPanel
        {
            panel.ColumnCount = count;
        }

        internal static void SetGridPanelOptions<T0>(T0 panel, bool value, int check1, char check2) where T0 : GridPanel
        {
            // XOR minus 1 selects the option: results 0 to 3 set MultiSelect,
            // AllowRowHeaderResize, AllowRowResize and ShowRowGridIndex. For example, check1 2
            // with check2 '\0' gives 2-1 = 1, which sets AllowRowHeaderResize.
            switch ((check1 ^ check2) - 1)
            {
                case 0:
                    panel.MultiSelect = value;
                    break;
                case 1:
                    panel.AllowRowHeaderResize = value;
                    break;
                case 2:
                    panel.AllowRowResize = value;
                    break;
                case 3:
                    panel.ShowRowGridIndex = value;
                    break;
            }
        }

        internal static string GetColumnName(short check1, int check2)
        {
            // XOR minus 2 selects the string: a XOR of 2 gives Name, 3 gives ThresholdON, and so
            // on up to 17. Any other value returns null.
            switch ((check2 ^ check1) - 2)
            {
                case 0:
                    return galdaLio.Resources.ColumnsHelper.Name;
                case 1:
                    return galdaLio.Resources.ColumnsHelper.ThresholdON;
                case 2:
                    return galdaLio.Resources.ColumnsHelper.ThresholdStatus;
                case 3:
                    return galdaLio.Resources.ColumnsHelper.PortfolioTheta;
                case 4:
                    return galdaLio.Resources.ColumnsHelper.PortfolioVega;
                case 5:
                    return galdaLio.Resources.ColumnsHelper.UsedToHedge;
                case 6:
                    return galdaLio.Resources.ColumnsHelper.ContractDelta;
                case 7:
                    return galdaLio.Resources.ColumnsHelper.ContractGamma;
                case 8:
                    return galdaLio.Resources.ColumnsHelper.ContractTheta;
                case 9:
                    return galdaLio.Resources.ColumnsHelper.ContractVega;
                case 10:
                    return galdaLio.Resources.ColumnsHelper.ContractRho;
                case 11:
                    return galdaLio.Resources.ColumnsHelper.HedgeOrderDirection;
                case 12:
                    return galdaLio.Resources.ColumnsHelper.HedgeSmartMoveAmount;
                case 13:
                    return galdaLio.Resources.ColumnsHelper.HedgeSmartMoveTime;
                case 14:
                    return System.Environment.NewLine;
                case 15:
                    return System.IO.Path.GetTempFileName();
                default:
                    return null;
            }
        }

        internal static void SetCancelFlag<T0>(T0 args, bool cancel, char check1, int check2) where T0 : System.ComponentModel.CancelEventArgs
        {
            args.Cancel = cancel;
        }

        /// <summary>
        /// The argument is cast to string through object, so a non-string T0 throws
        /// InvalidCastException; a null argument passes as a null string.
        /// </summary>
        internal static bool TryParseDouble<T0>(T0 text, ref double value, short check1, char check2) where T0 : class
        {
            return calneVo.Extensions.ToDouble((string)(object)text, out value);
        }

        internal static TradeLimitPrice GetHedgePriceType<T0>(T0 security, char check1, short check2) where T0 : Security
        {
            return security.HedgePriceType;
        }

        internal static void SetComboDropDownStyle<T0>(T0 comboBox, System.Windows.Forms.ComboBoxStyle style, int check1, int check2) where T0 : System.Windows.Forms.ComboBox
        {
            comboBox.DropDownStyle = style;
        }

        internal static void CopyStrategyData<T0, T1>(T0 target, T1 source, bool value, int check1, char check2) where T0 : StrategyContext where T1 : StrategyContext
        {
            target.CopyUnderlyingData(source, value);
        }

        internal static void SetOrderStatusFilters<T0>(T0 manager, bool value, int check1, short check2) where T0 : ctlBaseOrderManager
        {
            // XOR minus 104 selects the status filter: 104 sets Cancelled, 105 sets Rejected and
            // 106 sets Waiting. Any other value changes nothing.
            switch ((check2 ^ check1) - 104)
            {
                case 0:
                    manager.StatusFilterCancelled = value;
                    break;
                case 1:
                    manager.StatusFilterRejected = value;
                    break;
                case 2:
                    manager.StatusFilterWaiting = value;
                    break;
            }
        }

        internal static void SetHorizontalText<T0>(T0 tabControl, bool value, short check1, int check2) where T0 : SuperTabControl
        {
            tabControl.HorizontalText = value;
        }
        #endregion

        /// <summary>
        /// Holds a container, two table layouts, a side panel and a splitter together. It has no
        /// behaviour of its own.
        /// </summary>
        internal sealed class LayoutControls
        {
            internal System.ComponentModel.IContainer Container;
            internal beeUI.beeTableLayoutPanel LeftLayout;
            internal beeUI.beeTableLayoutPanel RightLayout;
            internal PanelEx SidePanel;
            internal ExpandableSplitter Splitter;

            internal LayoutControls()
            {
            }
        }
    }

}
