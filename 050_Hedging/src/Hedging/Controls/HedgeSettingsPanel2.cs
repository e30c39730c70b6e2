/*
 * Hosts eight strategy settings sub-panels, one per tab of a bottom-aligned tab strip, with a back
 * button, a next button and a status label below the tabs. CreateLayout builds the controls. The
 * constructor then puts each sub-panel into its tab panel and records it in m_lstAuxiliarViews,
 * the list that Strategy, HedgeContext, ClearChanges, RequestFullRedraw and Dispose walk to pass
 * calls on to every sub-panel. An edit in any sub-panel arrives at m_OnPartChanged, which marks
 * the panel dirty and forwards the event to handlers registered with AddChangedHandler. Redraws
 * reach only the sub-panel on the selected tab, and INT_Redraw also rewrites the status label from
 * the HedgeContext settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using galdaLio.Strategies;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace Hedging.Controls
{
    #region Hedge settings
    internal sealed partial class HedgeSettingsPanel2 : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Set by m_OnPartChanged when any sub-panel reports an edit, cleared only by ClearChanges
        /// and RequestFullRedraw, and exposed read-only through IsDirty.
        /// </summary>
        private bool m_blnIsDirty;
        /// <summary>
        /// Holds the eight sub-panels in the order they were added. It is the one source for
        /// passing on Strategy, Context, Start, Stop and Dispose, so a sub-panel added to a tab but
        /// not to this list would miss all of them.
        /// </summary>
        private readonly List<ControlHelpers> m_lstAuxiliarViews;
        /// <summary>
        /// Multicast delegate that changes only through the compare-exchange loops in
        /// AddChangedHandler and RemoveChangedHandler; it is null while no handler is registered.
        /// </summary>
        private EventHandler<EventArgs> changedHandler;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Read by INT_Redraw for the status label; while it or its Settings is null, the label
        /// keeps its last text.
        /// </summary>
        private StrategyContext hedgeContext;
        /// <summary>
        /// Background for the status label while hedging is enabled, chosen in the constructor from
        /// the canvas luminance.
        /// </summary>
        private Color backColor;
        /// <summary>
        /// Fore colour for the status label when global hedging is disabled, chosen at the same
        /// time as backColor by the same luminance test.
        /// </summary>
        private Color alertColor;

        private beeUI.beeTableLayoutPanel tableLayout;
        private ButtonX actionButton;
        private ButtonX nextButton;
        private Label infoLabel;
        private SuperTabControl tabControl;
        private SuperTabControlPanel generalTabPanel;
        private SuperTabItem generalTabItem;
        private SuperTabControlPanel contractsTabPanel;
        private SuperTabItem contractsTabItem;
        private SuperTabControlPanel chartsTabPanel;
        private SuperTabItem chartsTabItem;
        private SuperTabControlPanel legsTabPanel;
        private SuperTabItem legsTabItem;
        private SuperTabControlPanel deltaTabPanel;
        private SuperTabItem deltaTabItem;
        private SuperTabControlPanel securitiesTabPanel;
        private SuperTabItem securitiesTabItem;
        private SuperTabControlPanel settingsTabPanel;
        private SuperTabItem settingsTabItem;
        private SuperTabControlPanel ordersTabPanel;
        private SuperTabItem ordersTabItem;
        private PanelEx mainPanel;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override StrategyContext Strategy
        {
            get => this.strategy;
            set
            {
                // The base setter runs first, then the same value goes to every non-null sub-panel
                // so that all tabs work on one strategy.
                base.Strategy = value;

                foreach (ControlHelpers ctlPart in this.m_lstAuxiliarViews)
                {
                    if (ctlPart != null)
                    {
                        ctlPart.Strategy = value;
                    }
                }

                // Changing the strategy always returns to the first tab. The tab handler is then
                // called directly because assigning an index that is already 0 need not raise
                // SelectedTabChanged, and the settings handler re-checks whether the settings tab
                // fits the new strategy's hedge mode.
                this.tabControl.SelectedTabIndex = 0;
                this.m_tabMain_SelectedTabChangedCharts(null, null);
                this.m_OnHedgeSettingsChanged(null, EventArgs.Empty);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public StrategyContext HedgeContext
        {
            get => this.hedgeContext;
            set
            {
                // Stored before the loop runs, so INT_Redraw reads the same context that the
                // sub-panels receive as Context.
                this.hedgeContext = value;

                foreach (ControlHelpers ctlPart in this.m_lstAuxiliarViews)
                {
                    if (ctlPart != null)
                    {
                        ctlPart.Context = value;
                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool IsDirty
        {
            get => this.m_blnIsDirty;
        }

        /// <summary>
        /// Registers a handler without a lock. It reads the current delegate, builds the combined
        /// one and swaps it in only if the field still holds what was read. If another thread
        /// changed the field in between, CompareExchange returns the newer value and the loop
        /// retries with it. Registering the same handler twice makes it run twice.
        /// </summary>
        public void AddChangedHandler(EventHandler<EventArgs> handler)
        {
            EventHandler<EventArgs> current = this.changedHandler;
            EventHandler<EventArgs> previous;

            do
            {
                previous = current;
                // Combining with a null handler yields previous unchanged, so the swap then leaves
                // the field as it was.
                EventHandler<EventArgs> combined = (EventHandler<EventArgs>)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref this.changedHandler, combined, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Uses the same retry loop as AddChangedHandler. Delegate.Remove drops the last occurrence
        /// of handler, leaves the list unchanged if the handler is absent, and yields null once the
        /// final handler is removed.
        /// </summary>
        public void RemoveChangedHandler(EventHandler<EventArgs> handler)
        {
            EventHandler<EventArgs> current = this.changedHandler;
            EventHandler<EventArgs> previous;

            do
            {
                previous = current;
                EventHandler<EventArgs> remaining = (EventHandler<EventArgs>)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref this.changedHandler, remaining, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Common sink for the completed notification of every sub-panel, wired through
        /// AddCompleted in the constructor.
        /// </summary>
        private void m_OnPartChanged(object sender, EventArgs e)
        {
            // The flag is set before handlers run, so a handler that reads IsDirty already sees
            // true.
            this.m_blnIsDirty = true;

            // The null-conditional reads the field once, so a concurrent RemoveChangedHandler
            // cannot set it to null between the check and the call.
            this.changedHandler?.Invoke(sender, e);
        }

        public HedgeSettingsPanel2()
        {
            this.m_lstAuxiliarViews = new List<ControlHelpers>();

            // Must run before the sub-panels are created, because it builds the tab panels they
            // are added to.
            this.CreateLayout();

            // Eight sub-panels are created, one per tab. Each is subscribed through AddCompleted,
            // so its edits set IsDirty.
            HedgeSettingsPanel ctlGeneral = new HedgeSettingsPanel() { Dock = DockStyle.Fill };
            HedgingOptionsView ctlOrders = new HedgingOptionsView() { Dock = DockStyle.Fill };
            OptionsSettingsView ctlSettings = new OptionsSettingsView() { Dock = DockStyle.Fill };
            HedgingSettingsPanel ctlSecurities = new HedgingSettingsPanel() { Dock = DockStyle.Fill };
            HedgeSettingsControl ctlDelta = new HedgeSettingsControl() { Dock = DockStyle.Fill };
            HedgeSettingsPanel3 ctlLegs = new HedgeSettingsPanel3() { Dock = DockStyle.Fill };
            HedgingSettingsPanel2 ctlCharts = new HedgingSettingsPanel2() { Dock = DockStyle.Fill };
            StrategySettingsPanel ctlContracts = new StrategySettingsPanel() { Dock = DockStyle.Fill };

            // Only the general sub-panel also raises Changed, which re-checks whether the settings
            // tab should be enabled.
            ctlGeneral.Changed += this.m_OnHedgeSettingsChanged;
            ctlGeneral.AddCompleted(this.m_OnPartChanged);
            ctlSettings.AddCompleted(this.m_OnPartChanged);
            ctlOrders.AddCompleted(this.m_OnPartChanged);
            ctlSecurities.AddCompleted(this.m_OnPartChanged);
            ctlLegs.AddCompleted(this.m_OnPartChanged);
            ctlCharts.AddCompleted(this.m_OnPartChanged);
            ctlDelta.AddCompleted(this.m_OnPartChanged);
            ctlContracts.AddCompleted(this.m_OnPartChanged);

            // Each sub-panel goes into its tab panel, where it becomes the Controls[0] that the
            // redraw and tab-change code look up. It also goes into the list used to pass calls
            // on.
            this.generalTabPanel.Controls.Add(ctlGeneral);
            this.m_lstAuxiliarViews.Add(ctlGeneral);
            this.ordersTabPanel.Controls.Add(ctlOrders);
            this.m_lstAuxiliarViews.Add(ctlOrders);
            this.settingsTabPanel.Controls.Add(ctlSettings);
            this.m_lstAuxiliarViews.Add(ctlSettings);
            this.securitiesTabPanel.Controls.Add(ctlSecurities);
            this.m_lstAuxiliarViews.Add(ctlSecurities);
            this.deltaTabPanel.Controls.Add(ctlDelta);
            this.m_lstAuxiliarViews.Add(ctlDelta);
            this.legsTabPanel.Controls.Add(ctlLegs);
            this.m_lstAuxiliarViews.Add(ctlLegs);
            this.chartsTabPanel.Controls.Add(ctlCharts);
            this.m_lstAuxiliarViews.Add(ctlCharts);
            this.contractsTabPanel.Controls.Add(ctlContracts);
            this.m_lstAuxiliarViews.Add(ctlContracts);

            // The canvas level picks contrasting shades. Above 127 (a light canvas) the darker
            // Green and Red are used, otherwise PaleGreen and Coral; a level of 200 gives Green
            // and Red, and 60 gives PaleGreen and Coral.
            MetroColorGeneratorParameters oM = StyleManager.MetroColorGeneratorParameters;
            int intLuminance = SecurityChartView.GetLuminanceLevel(oM.CanvasColor, 531, 577);

            this.backColor = intLuminance > 127 ? Color.Green : Color.PaleGreen;
            this.alertColor = intLuminance > 127 ? Color.Red : Color.Coral;

            // The tab strip background follows the canvas colour. By the same 127 threshold, the
            // control-box glyph is black on a light canvas and white on a dark one.
            this.tabControl.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            this.tabControl.TabStripColor.ControlBoxDefault.Image = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? Color.Black : Color.White;

            // Runs the tab-changed handler by hand so that the buttons start in the right state:
            // at index 0 of eight tabs, back is disabled and next is enabled.
            this.tabControl.SelectedTabIndex = 0;
            this.m_tabMain_SelectedTabChangedCharts(null, null);
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches the sub-panels from their tab panels. The list, not the tab panels,
                // holds every sub-panel, so the loop below drives their disposal.
                this.generalTabPanel.Controls.Clear();
                this.settingsTabPanel.Controls.Clear();
                this.securitiesTabPanel.Controls.Clear();
                this.legsTabPanel.Controls.Clear();
                this.chartsTabPanel.Controls.Clear();
                this.deltaTabPanel.Controls.Clear();
                this.contractsTabPanel.Controls.Clear();

                foreach (ControlHelpers ctlPart in this.m_lstAuxiliarViews)
                {
                    if (ctlPart != null)
                    {
                        ctlPart.Dispose();
                    }
                }

                // Emptying the list keeps any later Strategy, HedgeContext or ClearChanges call
                // from reaching sub-panels that are already disposed.
                this.m_lstAuxiliarViews.Clear();

                if (this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <inheritdoc />
        protected override void INT_FullRedraw()
        {
            // Only the selected tab's sub-panel is redrawn. It is found as the first child of the
            // tab's attached panel and skipped if that child is not a ControlHelpers, so hidden
            // tabs are left as they were.
            SuperTabItem stiCurrTab = this.tabControl.SelectedTab;

            if (stiCurrTab != null && stiCurrTab.AttachedControl != null && stiCurrTab.AttachedControl.Controls.Count > 0 && stiCurrTab.AttachedControl.Controls[0] is ControlHelpers ctlPart)
            {
                ctlPart.FullRedraw();
            }
        }

        /// <inheritdoc />
        protected override void INT_Redraw()
        {
            int intInterval;
            int intAutoInterval;

            // Without a context or its settings, the label is left untouched and only the selected
            // sub-panel is refreshed below.
            if (this.hedgeContext != null && this.hedgeContext.Settings != null)
            {
                StrategySettings sttSettings = this.hedgeContext.Settings;

                // Disabled global hedging takes precedence over the frequency text and marks the
                // label with the alert colour.
                if (!sttSettings.GlobalHedgeEnable)
                {
                    this.infoLabel.Text = HedgeSettingsPanel3.LookupResourceText(5, 543688098, null, null);
                    this.infoLabel.ForeColor = this.alertColor;
                }
                else
                {
                    switch (sttSettings.HedgeFrequency)
                    {
                        case HedgeFrequency.Periodic:
                            // The periodic interval is rounded to a whole number and held to at
                            // least 1. For example, 0.4 rounds to 0 and shows 1, 2.6 shows 3, and
                            // 2.5 shows 2 because Math.Round rounds halves to even.
                            intInterval = Math.Max((int)Math.Round(IxroLio.Hedging.Properties.Resources.GetHedgeFrequency(sttSettings, 496, 501)), 1);
                            this.infoLabel.Text = string.Format(HedgeSettingsPanel3.LookupResourceText(7, 543688296, null, null), intInterval);
                            break;
                        case HedgeFrequency.Continuous:
                            this.infoLabel.Text = IxroLio.Hedging.Properties.Resources.LookupString(1417209791, 13, 2, typeof(HedgingOptionsView.FilterPredicates));
                            break;
                        default:
                            // Any frequency other than Periodic or Continuous shows the interval
                            // computed by GetAutoHedgeInterval.
                            intAutoInterval = SecurityChartView.GetAutoHedgeInterval(sttSettings, 626, 587);
                            this.infoLabel.Text = string.Format(IxroLio.Hedging.Properties.Resources.LookupString(1417209846, 14, 4, typeof(StrategyHedgePanel)), intAutoInterval);
                            break;
                    }

                    // Every enabled path ends here, so each frequency text gets backColor applied
                    // the same way.
                    HedgeSettingsControl.SetControlColors<Control>(this.infoLabel, this.backColor, '\u0249', '\u0251');
                }
            }

            // The fast redraw reaches only the selected sub-panel, found the same way as in
            // INT_FullRedraw.
            SuperTabItem stiCurrTab = this.tabControl.SelectedTab;

            if (stiCurrTab != null && stiCurrTab.AttachedControl != null && stiCurrTab.AttachedControl.Controls.Count > 0 && stiCurrTab.AttachedControl.Controls[0] is ControlHelpers ctlPart)
            {
                ctlPart.FastRedraw();
            }
        }

        /// <summary>
        /// Enables the settings tab only for the Automatic and SemiAutomatic hedge modes; any other
        /// mode disables it, and the back and next buttons then step over it. Nothing changes while
        /// the strategy or its settings is null.
        /// </summary>
        private void m_OnHedgeSettingsChanged(object sender, EventArgs e)
        {
            if (this.strategy == null || this.strategy.Settings == null) return;

            this.settingsTabItem.Enabled = this.strategy.Settings.HedgeMode == HedgeMode.Automatic || this.strategy.Settings.HedgeMode == HedgeMode.SemiAutomatic;
        }

        /// <summary>
        /// Back button handler. It walks from the selected index toward 0 and selects the first
        /// enabled tab; if no earlier tab is enabled, the selection stays. With the tab order
        /// general, orders, settings, securities and so on, starting from securities (3) with
        /// settings (2) disabled, it lands on orders (1).
        /// </summary>
        private void m_SelectPreviousSubview(object sender, EventArgs e)
        {
            int intPrevTab;

            // On the first tab there is nothing to step back to, and the early return also keeps
            // the loop from indexing -1.
            if ((intPrevTab = this.tabControl.SelectedTabIndex) == 0) return;

            do
            {
                intPrevTab--;

                if (this.tabControl.Tabs[intPrevTab].Enabled)
                {
                    this.tabControl.SelectedTabIndex = intPrevTab;
                    return;
                }
            }
            while (intPrevTab != 0);
        }

        /// <summary>
        /// Next button handler, the mirror of m_SelectPreviousSubview. From orders (1) with
        /// settings (2) disabled it selects securities (3); if no later tab is enabled, the
        /// selection stays.
        /// </summary>
        private void m_SelectNextSubview(object sender, EventArgs e)
        {
            int intLastTab;
            int intNextTab;

            intLastTab = this.tabControl.Tabs.Count - 1;

            // On the last tab the early return keeps the loop from indexing past the end of Tabs.
            if ((intNextTab = this.tabControl.SelectedTabIndex) == intLastTab) return;

            do
            {
                intNextTab++;

                if (this.tabControl.Tabs[intNextTab].Enabled)
                {
                    this.tabControl.SelectedTabIndex = intNextTab;
                    return;
                }
            }
            while (intNextTab != intLastTab);
        }

        /// <summary>
        /// Serves both the SelectedTabChanged event and direct calls with null arguments; neither
        /// argument is read. The newly selected sub-panel is redrawn, then the buttons are enabled
        /// by index alone: back everywhere except tab 0, next everywhere except the last tab (index
        /// 7 of 8).
        /// </summary>
        private void m_tabMain_SelectedTabChangedCharts(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            SuperTabItem stiCurrTab = this.tabControl.SelectedTab;

            if (stiCurrTab != null && stiCurrTab.AttachedControl != null && stiCurrTab.AttachedControl.Controls.Count > 0 && stiCurrTab.AttachedControl.Controls[0] is ControlHelpers ctlPart)
            {
                FlickerFreeRichTextBox.RedrawPart<IxroLio.UI.AbstractPartControl>(ctlPart, 131, '\u00F0');
            }

            this.actionButton.Enabled = this.tabControl.SelectedTabIndex > 0;
            this.nextButton.Enabled = this.tabControl.SelectedTabIndex < this.tabControl.Tabs.Count - 1;
        }

        /// <summary>
        /// Calls Start on every sub-panel and only then clears the flag, so any change notification
        /// raised during those calls does not leave IsDirty set.
        /// </summary>
        public void ClearChanges()
        {
            foreach (ControlHelpers ctlPart in this.m_lstAuxiliarViews)
            {
                if (ctlPart != null)
                {
                    ctlPart.Start();
                }
            }

            this.m_blnIsDirty = false;
        }

        /// <summary>
        /// Calls Stop on every sub-panel, then sets the inherited m_fullRedrawRequired flag and
        /// clears the dirty flag; this method itself draws nothing.
        /// </summary>
        public void RequestFullRedraw()
        {
            foreach (ControlHelpers ctlPart in this.m_lstAuxiliarViews)
            {
                if (ctlPart != null)
                {
                    ctlPart.Stop();
                }
            }

            this.m_fullRedrawRequired = true;
            this.m_blnIsDirty = false;
        }

        #region initialize
        /// <summary>
        /// Builds the control tree while layout is suspended. Each Suspend call at the start is
        /// paired with a Resume at the end, and the tab control's BeginInit with EndInit, so
        /// properties are applied in one pass.
        /// </summary>
        private void CreateLayout()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HedgeSettingsPanel2));

            this.tableLayout = new beeUI.beeTableLayoutPanel();
            this.actionButton = new ButtonX();
            this.nextButton = new ButtonX();
            this.tabControl = new SuperTabControl();
            this.generalTabPanel = new SuperTabControlPanel();
            this.generalTabItem = new SuperTabItem();
            this.contractsTabPanel = new SuperTabControlPanel();
            this.contractsTabItem = new SuperTabItem();
            this.chartsTabPanel = new SuperTabControlPanel();
            this.chartsTabItem = new SuperTabItem();
            this.legsTabPanel = new SuperTabControlPanel();
            this.legsTabItem = new SuperTabItem();
            this.deltaTabPanel = new SuperTabControlPanel();
            this.deltaTabItem = new SuperTabItem();
            this.securitiesTabPanel = new SuperTabControlPanel();
            this.securitiesTabItem = new SuperTabItem();
            this.settingsTabPanel = new SuperTabControlPanel();
            this.settingsTabItem = new SuperTabItem();
            this.ordersTabPanel = new SuperTabControlPanel();
            this.ordersTabItem = new SuperTabItem();
            this.infoLabel = new Label();
            this.mainPanel = new PanelEx();
            this.tableLayout.SuspendLayout();
            ((ISupportInitialize)this.tabControl).BeginInit();
            this.tabControl.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();

            #region table layout
            HedgeSettingsControl.SetControlColors<Control>(this.tableLayout, HedgingOptionsView.ChooseColor('\u0207', '\u021B'), '\u0159', '\u014E');
            resources.ApplyResources(this.tableLayout, HedgeSettingsPanel3.LookupResourceText(6, 543690600, null, null));
            // Cells are given as (column, row). The tab control sits in the top-left cell, and row
            // 2 holds the label in column 1, the back button in column 4 and the next button in
            // column 5.
            this.tableLayout.Controls.Add(this.actionButton, 4, 2);
            this.tableLayout.Controls.Add(this.nextButton, 5, 2);
            this.tableLayout.Controls.Add(this.tabControl, 0, 0);
            this.tableLayout.Controls.Add(this.infoLabel, 1, 2);
            this.tableLayout.Name = HedgeSettingsPanel3.LookupResourceText(4, 543690602, null, null);
            #endregion

            #region buttons
            this.actionButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.actionButton, IxroLio.Hedging.Properties.Resources.LookupString(1417209052, 7, 2, typeof(StrategySettingsPanel)));
            this.actionButton.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417209052, 7, 2, typeof(IxroLio.Hedging.Views.ctlViewHedging));
            this.actionButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // This is the back button: it steps to the nearest enabled tab before the selected
            // one.
            this.actionButton.Click += new EventHandler(this.m_SelectPreviousSubview);

            this.nextButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.nextButton, HedgeSettingsPanel3.LookupResourceText(1, 543689844, null, null));
            this.nextButton.Name = HedgeSettingsPanel3.LookupResourceText(4, 543689841, null, null);
            this.nextButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // Steps to the nearest enabled tab after the selected one.
            this.nextButton.Click += new EventHandler(this.m_SelectNextSubview);
            #endregion

            #region tabs
            SecurityChartControl.SetTabOptions<SuperTabControl>(this.tabControl, false, '\u01BA', '\u01E7');
            TradeStatisticsPanel.SetCellSpan<TableLayoutPanel, Control>(this.tableLayout, this.tabControl, 7, 573, '\u0275');

            this.tabControl.ControlBox.CloseBox.Name = HedgeSettingsPanel3.LookupResourceText(3, 543690274, null, null);
            this.tabControl.ControlBox.MenuBox.Name = HedgeSettingsPanel3.LookupResourceText(0, 543690273, null, null);
            this.tabControl.ControlBox.Name = HedgeSettingsPanel3.LookupResourceText(7, 543690278, null, null);
            this.tabControl.ControlBox.SubItems.AddRange(new BaseItem[] { this.tabControl.ControlBox.MenuBox, this.tabControl.ControlBox.CloseBox });

            // Panels join the control in this order, but tab indices come from the Tabs.AddRange
            // call below, and those indices are what the back and next buttons walk.
            this.tabControl.Controls.Add(this.generalTabPanel);
            this.tabControl.Controls.Add(this.contractsTabPanel);
            this.tabControl.Controls.Add(this.chartsTabPanel);
            this.tabControl.Controls.Add(this.legsTabPanel);
            this.tabControl.Controls.Add(this.deltaTabPanel);
            this.tabControl.Controls.Add(this.securitiesTabPanel);
            this.tabControl.Controls.Add(this.settingsTabPanel);
            this.tabControl.Controls.Add(this.ordersTabPanel);

            resources.ApplyResources(this.tabControl, HedgeSettingsPanel3.LookupResourceText(6, 543689334, null, null));
            this.tabControl.Name = HedgeSettingsPanel3.LookupResourceText(8, 543689336, null, null);
            SecurityChartControl.SetTabOptions<SuperTabControl>(this.tabControl, false, '\u0322', '\u037C');
            this.tabControl.SelectedTabIndex = 0;
            this.tabControl.TabAlignment = eTabStripAlignment.Bottom;
            // This order fixes the indices: general 0, orders 1, settings 2, securities 3, delta
            // 4, legs 5, charts 6, contracts 7. Reordering it changes where navigation goes and
            // which tab the Strategy setter returns to.
            this.tabControl.Tabs.AddRange(new BaseItem[] { this.generalTabItem, this.ordersTabItem, this.settingsTabItem, this.securitiesTabItem, this.deltaTabItem, this.legsTabItem, this.chartsTabItem, this.contractsTabItem });
            this.tabControl.TabStyle = eSuperTabStyle.Office2010BackstageBlue;
            // Wired only after the tabs are added and the index is set, so building the tabs does
            // not run the handler before the sub-panels exist.
            this.tabControl.SelectedTabChanged += new EventHandler<SuperTabStripSelectedTabChangedEventArgs>(this.m_tabMain_SelectedTabChangedCharts);
            #endregion

            #region general tab
            resources.ApplyResources(this.generalTabPanel, HedgeSettingsPanel3.LookupResourceText(5, 543689303, null, null));
            this.generalTabPanel.Name = HedgeSettingsPanel3.LookupResourceText(1, 543689299, null, null);
            // Each panel and its item are linked both ways, because the redraw and tab-change code
            // find a tab's sub-panel through AttachedControl.
            this.generalTabPanel.TabItem = this.generalTabItem;
            this.generalTabItem.AttachedControl = this.generalTabPanel;
            this.generalTabItem.GlobalItem = false;
            this.generalTabItem.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417209613, 0, 7, typeof(IxroLio.Hedging.Views.ctlViewHedging.ViewMode));
            this.generalTabItem.PredefinedColor = (eTabItemColor)16;
            resources.ApplyResources(this.generalTabItem, IxroLio.Hedging.Properties.Resources.LookupString(1417208638, 12, 6, typeof(HedgingOptionsView.FilterPredicates)));
            #endregion

            #region contracts tab
            resources.ApplyResources(this.contractsTabPanel, HedgeSettingsPanel3.LookupResourceText(7, 543689338, null, null));
            this.contractsTabPanel.Name = HedgeSettingsPanel3.LookupResourceText(2, 543689343, null, null);
            this.contractsTabPanel.TabItem = this.contractsTabItem;
            this.contractsTabItem.AttachedControl = this.contractsTabPanel;
            this.contractsTabItem.GlobalItem = false;
            this.contractsTabItem.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417209653, 15, 3, typeof(ColorHelpers));
            this.contractsTabItem.PredefinedColor = (eTabItemColor)23;
            resources.ApplyResources(this.contractsTabItem, IxroLio.Hedging.Properties.Resources.LookupString(1417208631, 7, 0, typeof(HedgingSettingsPanel)));
            #endregion

            #region charts tab
            resources.ApplyResources(this.chartsTabPanel, HedgeSettingsPanel3.LookupResourceText(5, 543689165, null, null));
            this.chartsTabPanel.Name = HedgeSettingsPanel3.LookupResourceText(8, 543689152, null, null);
            this.chartsTabPanel.TabItem = this.chartsTabItem;
            this.chartsTabItem.AttachedControl = this.chartsTabPanel;
            this.chartsTabItem.GlobalItem = false;
            this.chartsTabItem.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417209663, 15, 2, typeof(StrategySettingsPanel.SecurityFilters));
            this.chartsTabItem.PredefinedColor = (eTabItemColor)22;
            resources.ApplyResources(this.chartsTabItem, HedgeSettingsPanel3.LookupResourceText(2, 543690618, null, null));
            #endregion

            #region legs tab
            resources.ApplyResources(this.legsTabPanel, HedgeSettingsPanel3.LookupResourceText(2, 543688090, null, null));
            this.legsTabPanel.Name = HedgeSettingsPanel3.LookupResourceText(5, 543688093, null, null);
            this.legsTabPanel.TabItem = this.legsTabItem;
            this.legsTabItem.AttachedControl = this.legsTabPanel;
            this.legsTabItem.GlobalItem = false;
            this.legsTabItem.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417209641, 8, 0, typeof(SecurityChartControl.ViewportState));
            this.legsTabItem.PredefinedColor = (eTabItemColor)21;
            resources.ApplyResources(this.legsTabItem, IxroLio.Hedging.Properties.Resources.LookupString(1417208253, 15, 1, typeof(ControlHelpers.PartResourceKeys)));
            #endregion

            #region delta tab
            resources.ApplyResources(this.deltaTabPanel, IxroLio.Hedging.Properties.Resources.LookupString(1417208964, 7, 8, typeof(HedgingOptionsView)));
            this.deltaTabPanel.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417208964, 15, 8, typeof(PerformanceChartPanel));
            this.deltaTabPanel.TabItem = this.deltaTabItem;
            this.deltaTabItem.AttachedControl = this.deltaTabPanel;
            this.deltaTabItem.GlobalItem = false;
            this.deltaTabItem.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417209694, 13, 5, typeof(HedgeSettingsPanel2));
            this.deltaTabItem.PredefinedColor = (eTabItemColor)20;
            resources.ApplyResources(this.deltaTabItem, HedgeSettingsPanel3.LookupResourceText(7, 543689313, null, null));
            #endregion

            #region securities tab
            resources.ApplyResources(this.securitiesTabPanel, HedgeSettingsPanel3.LookupResourceText(8, 543688077, null, null));
            this.securitiesTabPanel.Name = HedgeSettingsPanel3.LookupResourceText(8, 543688077, null, null);
            this.securitiesTabPanel.TabItem = this.securitiesTabItem;
            this.securitiesTabItem.AttachedControl = this.securitiesTabPanel;
            this.securitiesTabItem.GlobalItem = false;
            this.securitiesTabItem.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417209666, 2, 4, typeof(SecurityChartView.HistoryLoader));
            this.securitiesTabItem.PredefinedColor = (eTabItemColor)19;
            resources.ApplyResources(this.securitiesTabItem, IxroLio.Hedging.Properties.Resources.LookupString(1417209715, 7, 2, typeof(SecurityChartView.HistoryLoader)));
            #endregion

            #region settings tab
            resources.ApplyResources(this.settingsTabPanel, HedgeSettingsPanel3.LookupResourceText(6, 543690595, null, null));
            this.settingsTabPanel.Name = HedgeSettingsPanel3.LookupResourceText(8, 543690605, null, null);
            this.settingsTabPanel.TabItem = this.settingsTabItem;
            this.settingsTabItem.AttachedControl = this.settingsTabPanel;
            this.settingsTabItem.GlobalItem = false;
            this.settingsTabItem.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417209724, 2, 6, typeof(HedgingOptionsView));
            this.settingsTabItem.PredefinedColor = (eTabItemColor)18;
            resources.ApplyResources(this.settingsTabItem, HedgeSettingsPanel3.LookupResourceText(6, 543690617, null, null));
            this.settingsTabItem.TextAlignment = eItemAlignment.Near;
            #endregion

            #region orders tab
            resources.ApplyResources(this.ordersTabPanel, IxroLio.Hedging.Properties.Resources.LookupString(1417208270, 4, 5, typeof(SecurityChartView)));
            this.ordersTabPanel.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417208265, 0, 2, typeof(HedgeSettingsControl));
            this.ordersTabPanel.TabItem = this.ordersTabItem;
            this.ordersTabItem.AttachedControl = this.ordersTabPanel;
            this.ordersTabItem.GlobalItem = false;
            this.ordersTabItem.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417209699, 8, 7, typeof(HedgingSettingsPanel.HedgeFilterCache));
            this.ordersTabItem.PredefinedColor = (eTabItemColor)17;
            resources.ApplyResources(this.ordersTabItem, IxroLio.Hedging.Properties.Resources.LookupString(1417210004, 5, 4, typeof(SecurityChartView.RangeState)));
            #endregion

            #region info label
            resources.ApplyResources(this.infoLabel, HedgeSettingsPanel3.LookupResourceText(3, 543688077, null, null));
            // The label spans three columns, starting at column 1 where it was placed, so it fills
            // the row up to the back button in column 4.
            this.tableLayout.SetColumnSpan(this.infoLabel, 3);
            this.infoLabel.Name = HedgeSettingsPanel3.LookupResourceText(0, 543688078, null, null);
            #endregion

            #region main panel
            this.mainPanel.CanvasColor = Color.Empty;
            this.mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.tableLayout);
            this.mainPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.mainPanel, IxroLio.Hedging.Properties.Resources.LookupString(1417210004, 12, 1, typeof(ColorHelpers)));
            this.mainPanel.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417210003, 10, 6, typeof(HedgeSettingsPanel));
            this.mainPanel.Style.Alignment = StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.mainPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.mainPanel.Style.Border = eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            #endregion

            resources.ApplyResources(this, IxroLio.Hedging.Properties.Resources.LookupString(1417208509, 6, 0, typeof(PositionChartPart.TradeFilters)));
            this.AutoScaleMode = AutoScaleMode.Font;
            // The main panel, which holds the table layout, is the only child this method adds to
            // the control itself.
            this.Controls.Add(this.mainPanel);
            this.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417210014, 10, 0, typeof(PerformanceChartPanel.HistoryLoader));

            // Layout resumes innermost first, with PerformLayout on the table so its cells are
            // arranged once all of its children are in place.
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            ((ISupportInitialize)this.tabControl).EndInit();
            this.tabControl.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
    #endregion
}
