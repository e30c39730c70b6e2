/*
 * Hosts a forward-curve simulation view. The constructor builds a tabbed layout, fills its panels
 * with curve editor, chart, strategy properties, legs, payoff, trades and workflow controls, and
 * wires their handlers. Assigning Strategy goes through ApplyStrategy, which saves the column
 * layouts of the properties, legs and trades controls and disposes the previous strategy. It then
 * runs RunSimulation on the thread pool and passes the outcome and saved layouts to
 * PostCompletion. A SimulationState left in stateHolder is taken out on the UI thread by a custom
 * window message and fed to RefreshSimulation.
 */
using calneVo;
using beeHistoricalData;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Rendering;
using IxroLio.Payoff.Controls;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;
using IxroLio.Workflow.Core;
using IxroLio.Workflow.Designer;
using IxroLio.WhatIf;
using IxroLio.WhatIf.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.ForwardCurves
{
    internal sealed partial class SimulationPanel : AbstractPartControl
    {
        /// <summary>
        /// Holds at most one pending state. WndProc reads and clears it in one TestAndSet step, so
        /// each stored state is consumed by a single message, and a message that finds nothing
        /// stored does nothing.
        /// </summary>
        private readonly ThreadSafeObject<SimulationState> stateHolder = new ThreadSafeObject<SimulationState>(null);

        private ControlHelpers curveEditor;

        private ctlStrategyPropertiesHorizontal strategyProperties;
        private ctlSimplePayoff payoffControl;

        private BarInterface barInterface;
        private bool isReady;
        private bool isActive = true;
        private ManualResetEvent doneSignal = new ManualResetEvent(false);
        /// <summary>
        /// ApplyStrategy clears this at its start and sets it again only on the path where there is
        /// no strategy to simulate.
        /// </summary>
        private readonly ThreadSafeBool isBusy = new ThreadSafeBool(false);

        /// <summary>
        /// These start as NaN, which compares unequal to every value including itself, so an
        /// equality test against them cannot match until a real number is stored.
        /// </summary>
        private double lastPrice = double.NaN;
        private double lastVolatility = double.NaN;
        private double lastRate = double.NaN;
        /// <summary>
        /// Starts at -1, before any bar has been chosen.
        /// </summary>
        private int selectedIndex = -1;
        private List<Security> securities = new List<Security>();
        private DateTime analysisDate = DateTime.MinValue;

        private StrategyContext activeStrategy;
        private ForwardCurve mainForwardCurve;
        private ForwardCurveChartControl chartControl;
        private ctlStrategyMixedLegs legsControl;
        private ctlStrategyTrades tradesControl;
        private WorkflowPanel workflowPanel;

        private IContainer components;
        private SuperTabControl tabControl;
        private SuperTabControlPanel firstTabPanel;
        private SuperTabItem firstTab;
        private SuperTabControlPanel secondTabPanel;
        private SuperTabItem secondTab;
        private ExpandableSplitter leftSplitter;
        private PanelEx mainPanel;
        private Panel chartPanel;
        private Panel bottomPanel3;
        private PanelEx bottomPanel2;
        private ExpandableSplitter bottomSplitter;
        private PanelEx tradesPanel;
        private GroupPanel propertiesGroup;
        private Panel summaryHost;
        private Panel bottomPanel;
        private Panel payoffPanel;
        private Panel workflowHost;

        private int GetSelectedIndex()
        {
            return selectedIndex;
        }

        /// <summary>
        /// Routes through SelectBar instead of writing selectedIndex, so whatever selection work
        /// SelectBar does always runs.
        /// </summary>
        private void SetSelectedIndex(int value)
        {
            SelectBar(value);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public StrategyContext ActiveStrategy
        {
            get
            {
                return activeStrategy;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            get
            {
                return strategy;
            }
            // The setter only calls ApplyStrategy. That method sets `strategy` to null and keeps
            // the new context in activeStrategy, which ActiveStrategy exposes.
            set
            {
                ApplyStrategy(value);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ForwardCurve CurveData
        {
            get
            {
                return mainForwardCurve;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CurveSettings Settings
        {
            get
            {
                return chartControl.Settings;
            }
            set
            {
                chartControl.Settings = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool AutoRefresh
        {
            get
            {
                return chartControl.IsDirty;
            }
            // Forwards to the chart's IsDirty flag, so it needs the chart created in the
            // constructor.
            set
            {
                chartControl.IsDirty = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PayoffEnabled
        {
            get
            {
                return payoffControl.HasCrosshair;
            }
            // Forwards to the payoff control's crosshair flag.
            set
            {
                payoffControl.HasCrosshair = value;
            }
        }

        public SimulationPanel()
        {
            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters colors;

            InitializeComponent();

            colors = StyleManager.MetroColorGeneratorParameters;
            tabControl.TabStripColorTable.Background.Colors = new Color[] { colors.CanvasColor };
            colors = StyleManager.MetroColorGeneratorParameters;
            // Picks a border that contrasts with the canvas. A white canvas has brightness 1.0,
            // above 0.5, so it gets black. A dark canvas at or below 0.5 gets the dark grey
            // 70,69,68.
            tabControl.TabStripColorTable.ControlBoxDefault.Border = colors.CanvasColor.GetBrightness() > 0.5 ? Color.Black : Color.FromArgb(70, 69, 68);
            tabControl.SelectedTabIndex = 0;

            curveEditor = new ControlHelpers() {
                Dock = System.Windows.Forms.DockStyle.Fill,
            };
            bottomPanel3.Controls.Add(curveEditor);

            chartControl = new ForwardCurveChartControl() {
                Dock = System.Windows.Forms.DockStyle.Fill,
            };
            // Each chart refresh calls SyncSegmentToBar so the chart and bar selection stay
            // aligned.
            chartControl.AddRefreshHandler(SyncSegmentToBar);
            chartPanel.Controls.Add(chartControl);
            strategyProperties = new ctlStrategyPropertiesHorizontal() {
                Dock = System.Windows.Forms.DockStyle.Top,
            };
            propertiesGroup.Controls.Add(strategyProperties);
            legsControl = new ctlStrategyMixedLegs() {
                Dock = System.Windows.Forms.DockStyle.Fill,
            };
            legsControl.EnableHighlight = false;
            bottomPanel.Controls.Add(legsControl);
            // The payoff control runs in asynchronous mode, so its updates need not block the UI
            // thread.
            payoffControl = new ctlSimplePayoff() {
                Dock = System.Windows.Forms.DockStyle.Fill,
                IsAsynchronousMode = true,
            };
            payoffPanel.Controls.Add(payoffControl);
            tradesControl = new ctlStrategyTrades() {
                Dock = System.Windows.Forms.DockStyle.Fill,
            };
            tradesPanel.Controls.Add(tradesControl);
            workflowPanel = new WorkflowPanel() {
                Dock = DockStyle.Fill
            };
            workflowHost.Controls.Add(workflowPanel);

            legsControl.CanEditPrices = false;
            legsControl.IsLegendVisible = false;
            payoffControl.HasSettingsMenu = false;

            // A static event holds a reference to this panel until Dispose removes the handler, so
            // the two must stay paired.
            WorkflowDesignerEvents.OnWorkflowSaveChanges += OnStrategyChanged;

            // Edits in the curve editor trigger OnGenerateClick, and selection changes trigger
            // OnGenerateDone.
            curveEditor.AddChangedHandler(OnGenerateClick);
            curveEditor.AddSelectionHandler(OnGenerateDone);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribes first so the static event cannot call into a panel that is being
                // torn down.
                WorkflowDesignerEvents.OnWorkflowSaveChanges -= OnStrategyChanged;

                // Disposal of components and of the base control is handed to RunInBackground
                // rather than done inline.
                this.RunInBackground(() =>
                {
                    if (components != null) components.Dispose();
                    base.Dispose(disposing);
                });
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The message number shared with whoever posts the request after filling stateHolder.
            const int WmUser = 0x0401;  /*WM_USER*/

            if (m.Msg == WmUser)
            {
                SimulationState state = null;
                // The test copies the current state out and succeeds only when one is present. The
                // setter then replaces it with null, so read and clear happen together.
                this.stateHolder.TestAndSet(current =>
                {
                    state = current;
                    return current != null;
                }, current => null);

                // The refresh runs outside TestAndSet, using the copied state's flags, property
                // sets and completion callback.
                if (state != null) RefreshSimulation(state.IsActive, state.StrategyProperties, state.SecurityProperties, state.TradeProperties, state.OnComplete);
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        private void ApplyStrategy(StrategyContext context, Action onComplete = null)
        {
            try
            {
                // Reset before anything else. Only the no-strategy branch sets it back to true.
                isBusy.Value = false;

                // Layouts are read only from controls that currently have a strategy, and before
                // the old strategy is disposed, so PostCompletion receives them. A null means that
                // control had nothing to save.
                var strategyLayout = strategyProperties.Strategy == null ? null : strategyProperties.GetColumnsLayout();
                var legsLayout = legsControl.Strategy == null ? null : legsControl.GetColumnsLayout();
                var tradesLayout = tradesControl.Strategy == null ? null : tradesControl.GetColumnsLayout();

                if (strategy != null)
                {
                    // Suspended before disposal, then the field is cleared in both branches.
                    strategy.IsSuspended = true;
                    strategy.Dispose();
                }
                strategy = null;

                if (context != null && context.Strategy != null)
                {
                    activeStrategy = context;
                    // ContinueWith with no options runs after RunSimulation finishes whether it
                    // succeeded or faulted. PostCompletion therefore receives the task itself
                    // along with the layouts and onComplete.
                    Task.Run(() => RunSimulation(context, onComplete)).ContinueWith(task => PostCompletion(task, strategyLayout, legsLayout, tradesLayout, onComplete));
                }
                else
                {
                    // A null context, or one without an inner strategy, clears every child
                    // control. The editor gets the context as passed, possibly null.
                    curveEditor.Context = context;
                    strategyProperties.Strategy = null;
                    legsControl.Strategy = null;
                    tradesControl.Strategy = null;
                    payoffControl.Strategy = null;
                    workflowPanel.Strategy = null;
                    isBusy.Value = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so the Strategy setter does not throw,
                // but child controls may be left partly updated.
                Logger.Iceberg.Error(ex);
            }
        }
    }
}
