// The forward test panel's (ctlForwardTest) fields, its state holder and the members its
// pieces call that stand in no file, written from their callers (the ControlHelpers pieces). The designer fields are the
// ones InitializeComponent (ControlHelpers.InitializeComponent.cs) creates; the holder keeps the rest of its controls and the run state.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using galdaLio;
using galdaLio.Strategies;
using IxroLio.Payoff.Controls;
using IxroLio.UI.Controls.Parts;
using IxroLio.WhatIf;

namespace ForwardTestUi
{
    internal sealed partial class ControlHelpers
    {
        /// <summary>The panel's controls that InitializeComponent keeps apart, and the forward test's run state.</summary>
        private sealed class ForwardTestState
        {
            public IContainer components;
            public SuperTabControlPanel mainTabPanel;
            public SuperTabItem mainTabItem;
            public PanelEx topPanel;
            public PanelEx settingsPanel;
            public GroupPanel settingsGroup;
            public GroupPanel statusGroup;
            public GroupPanel resultsGroup;
            public Panel tabHostPanel;
            public PanelEx secondaryContentPanel;

            // The generator preview chart and the forward curve editor the curve is shown in.
            public ChartStyleHelper Chart;
            public App.ForwardCurves.ControlHelpers curveEditor;
            public CtlStrategyTrades strategyTrades;

            public ForwardCurve Curve;
            // The bar the test stands at (its index in the curve's bars) and that bar.
            public int Iterations = -1;
            public BarInterface CurrentBar;
            public bool IsRunning;
            public bool Updated;
            public ThreadSafeBool IsStarted = new ThreadSafeBool();
            // Reset while a run step works and set when it ends (set at start: no step is running).
            public ManualResetEvent StopSignal = new ManualResetEvent(true);
        }

        private readonly ForwardTestState forwardTestState = new ForwardTestState();

        private SuperTabControl tabControl;
        private SuperTabControlPanel tabPanel;
        private SuperTabItem tabItem;
        private System.Windows.Forms.Timer refreshTimer;
        private PanelEx upperPanel;
        private ExpandableSplitter splitter;
        private PanelEx lowerPanel;
        private Panel settingsHostPanel;
        private ExpandableSplitter settingsSplitter;
        private Panel leftHostPanel;
        private ExpandableSplitter leftSplitter;
        private PanelEx statusPanel;
        private ExpandableSplitter resultsSplitter;
        private Panel rightHostPanel;
        private PanelEx mainContentPanel;

        private ctlSimplePayoff payoffChart;
        private App.ForwardCurves.WorkflowPanel chartPart;
        private CtlStrategyPropertiesHorizontal strategyProperties;
        private CtlStrategyMixedLegs mixedLegsPanel;

        // The bar date of the last run step (MinValue: none), the busy flag of the trade pass, the securities already
        // closed at expiry, the posted run results (read on WM_USER + 1) and the run's history.
        private DateTime lastRunTime = DateTime.MinValue;
        private bool isBusy;
        private readonly List<Security> expiredSecurities = new List<Security>();
        private readonly ThreadSafeObject<ForwardState> runState = new ThreadSafeObject<ForwardState>(null);
        private readonly List<galdaLio.Trades.Trade> historyItems = new List<galdaLio.Trades.Trade>();

        public ControlHelpers()
        {
            InitializeComponent();

            // The preview chart, the curve editor, the payoff and the workflow tab, which the pieces use without a null
            // check. The chart and the editor stand where the other version (SimulationPanel) puts them, in the
            // settings group, and the payoff on the first tab (its payoff view); where it keeps the workflow tab is in
            // no file, so it goes in the status group. The panel's layout (docking, sizes) is in its .resx, which is
            // not in the source.
            forwardTestState.Chart = new ChartStyleHelper { Dock = DockStyle.Fill };
            leftHostPanel.Controls.Add(forwardTestState.Chart);
            forwardTestState.curveEditor = new App.ForwardCurves.ControlHelpers { Dock = DockStyle.Fill };
            settingsHostPanel.Controls.Add(forwardTestState.curveEditor);
            payoffChart = new ctlSimplePayoff { Dock = DockStyle.Fill };
            mainContentPanel.Controls.Add(payoffChart);
            chartPart = new App.ForwardCurves.WorkflowPanel { Dock = DockStyle.Fill };
            forwardTestState.statusGroup.Controls.Add(chartPart);
            // The strategy's views, where the other version puts them: its properties on top of the results group,
            // whose tab strip and right host stand where that version's summary tabs and legs panel do, and the trades
            // on the second tab.
            strategyProperties = new CtlStrategyPropertiesHorizontal { Dock = DockStyle.Top };
            forwardTestState.resultsGroup.Controls.Add(strategyProperties);
            mixedLegsPanel = new CtlStrategyMixedLegs { Dock = DockStyle.Fill, EnableHighlight = false, CanEditPrices = false, IsLegendVisible = false };
            rightHostPanel.Controls.Add(mixedLegsPanel);
            forwardTestState.strategyTrades = new CtlStrategyTrades { Dock = DockStyle.Fill };
            forwardTestState.secondaryContentPanel.Controls.Add(forwardTestState.strategyTrades);
        }

        protected override void Dispose(bool disposing)
        {
            new ControlDisposer { Owner = this, Disposing = disposing }.DisposeParts();
        }

        // The base control's dispose, which the disposer runs last.
        private void Dispose2(bool disposing)
        {
            base.Dispose(disposing);
        }

        // The designer's style wrappers (keys pick the member, as the other version's designer sets them by name).
        // Keys: 112 the group's style, 113 its pressed style, 114 its hover style.
        private static ElementStyle GetPanelStyle<T0>(T0 panel, int key1, int key2) where T0 : PanelControl
        {
            GroupPanel group = panel as GroupPanel;
            switch (key1 ^ key2)
            {
                case 113: return group?.StyleMouseDown;
                case 114: return group?.StyleMouseOver;
                default: return panel.Style;
            }
        }

        private static void SetGradientAngle<T0>(T0 style, int angle, int key1, int key2) where T0 : ItemStyle
        {
            style.GradientAngle = angle;
        }

        // Keys: 31 the left border, 32 the right border, 33 the top border.
        private static void SetBorderWidth<T0>(T0 style, int width, int key1, int key2) where T0 : ElementStyle
        {
            switch (key1 ^ key2)
            {
                case 31: style.BorderLeftWidth = width; break;
                case 32: style.BorderRightWidth = width; break;
                case 33: style.BorderTopWidth = width; break;
            }
        }

        private static void WaitForTask(Task task, int key1, int key2)
        {
            task.Wait();
        }

        // The test's tab strip and the panel's size change: the docked parts lay themselves out; the selected tab's
        // page is repainted.
        private void OnTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            tabControl.SelectedPanel?.Refresh();
        }

        private void OnResizeRequested(object sender, EventArgs e)
        {
            PerformLayout();
        }

        // Moves the test to a bar of the curve (the next one while it runs, the first test bar when it completes).
        private void MoveToBar(int index)
        {
            SelectBar(index);
        }

        private void ReadCursor()
        {
            GetCurrentBarDate();
        }

        // Shows the current bar on the preview chart.
        private void ScrollToCurrentBar()
        {
            forwardTestState.Chart.MarkerDate = GetCurrentBarDate();
        }

        private void RefreshStateView()
        {
            Refresh();
        }

        // Builds the curve's segments and bars again for the strategy, then runs the given step.
        private void GenerateSegments(Action then)
        {
            forwardTestState.Curve.Generate(strategy);
            then();
        }

        private void InvalidateChartSafely()
        {
            if (forwardTestState.Chart == null || forwardTestState.Chart.IsDisposed) return;
            forwardTestState.Chart.Invalidate();
        }

        private void UpdateChartDisplay()
        {
            forwardTestState.Chart.RefreshChartSeries();
        }

        // Runs the strategy once in its context, then the given step (StrategyContext.Execute).
        private void ExecuteInContext(StrategyContext context, Action action)
        {
            context.Execute(action);
        }
    }
}
