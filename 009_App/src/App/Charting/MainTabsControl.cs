using System;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using miraFen;

namespace App.Charting
{
    /// <summary>
    /// The chart's side panel: a tab strip with the order book (first tab), the expert strategy
    /// panel (second), the strategy order panel (third) and the backtest panel (fourth). No file
    /// held it; written from ctlChart's calls, with only the members they use.
    /// </summary>
    internal sealed partial class MainTabsControl : UserControl
    {
        public SuperTabControl tabControl;
        public SuperTabItem firstTab;
        public SuperTabItem secondTab;
        public SuperTabItem thirdTab;
        public SuperTabItem fourthTab;
        public CtlBaseBook bookView;
        public StrategyEditorPanel priceChart;
        public OrderChartPanel orderChart;
        public BacktestChartPanel backtestChart;
        public ChartTextPanel chartPanel;
        public ChartItemList IndicatorView;
        public ChartItemList OrderView;
        public ChartItemList AlertView;
        public ChartItemList Navigator;
        public ChartItemList Toolbar;
        private EventHandler changed;

        // Named by StrategyEditorPanel, whose "apply to strategy" looks here for the chart's strategy panel: the panel of
        // the strategy tab (the second, which ctlChart.SelectStrategy shows). That panel is priceChart, a StrategyEditorPanel,
        // so the caller finds no StrategySettingsPanel there.
        public Control ChartHandle => priceChart;

        public MainTabsControl()
        {
            tabControl = new SuperTabControl { Dock = DockStyle.Fill };
            firstTab = tabControl.CreateTab(string.Empty);
            secondTab = tabControl.CreateTab(string.Empty);
            thirdTab = tabControl.CreateTab(string.Empty);
            fourthTab = tabControl.CreateTab(string.Empty);
            bookView = new CtlBaseBook { Dock = DockStyle.Fill };
            priceChart = new StrategyEditorPanel { Dock = DockStyle.Fill };
            orderChart = new OrderChartPanel { Dock = DockStyle.Fill };
            backtestChart = new BacktestChartPanel { Dock = DockStyle.Fill };
            chartPanel = new ChartTextPanel();
            IndicatorView = new ChartItemList();
            OrderView = new ChartItemList();
            AlertView = new ChartItemList();
            Navigator = new ChartItemList();
            Toolbar = new ChartItemList();
            firstTab.AttachedControl.Controls.Add(bookView);
            secondTab.AttachedControl.Controls.Add(priceChart);
            thirdTab.AttachedControl.Controls.Add(orderChart);
            fourthTab.AttachedControl.Controls.Add(backtestChart);
            tabControl.SelectedTab = firstTab;
            tabControl.SelectedTabChanged += (s, e) => changed?.Invoke(this, EventArgs.Empty);
            Controls.Add(tabControl);
        }

        /// <summary>Raised whenever another tab becomes the active one.</summary>
        public void AddChangedHandler(EventHandler handler)
        {
            changed += handler;
        }

        /// <summary>Hands the symbol to the book, which follows the chart's symbol.</summary>
        public void SetSelectedSymbol(SymbolSelection symbol)
        {
            if (bookView != null && symbol != null)
                bookView.ChangeChartSelection(symbol, 0, false);
        }

        internal static T0 RemoveDelegate<T0, T1>(T0 source, T1 value, int key1, int key2) where T0 : Delegate where T1 : Delegate
        {
            return (T0)Delegate.Remove(source, value);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                bookView?.Dispose();
                priceChart?.Dispose();
                orderChart?.Dispose();
                backtestChart?.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The strategy order panel of the side bar: runs the chart's strategy through its controller
    /// and keeps the strategy's orders (written from ctlChart's calls).
    /// </summary>
    internal sealed class OrderChartPanel : UserControl
    {
        public BacktestController2 Controller = new BacktestController2();
        public string AccountName;
        public Form EditorForm;

        public string GetStrategyName() => Controller.GetStrategyName();

        public string GetAccountName() => AccountName;

        public Form GetEditorForm() => EditorForm;

        public double GetNetProfit() => Controller.NetProfit.Value;

        public double GetOpenProfit() => Controller.OpenProfitLoss.Value;

        public void SetChart(ctlChart chart) => Controller.SetChart(chart);

        public void AttachChart(ctlChart chart) => Controller.SetChart(chart);

        public void ResetStrategy() => Controller.Reset();

        /// <summary>Called after the chart's symbol changed: the controller follows the new symbol.</summary>
        public void SelectedSymbol() => Controller.Reset();

        public void SetRunning(bool running) => Controller.ValidateState(running);

        /// <summary>Stops the strategy (asking first when told to); false when it keeps running.</summary>
        public bool SaveChart(bool askConfirmation) => Controller.ValidateState(askConfirmation);

        public void OnRunClick(object sender, EventArgs e) => SetRunning(true);

        public void HandleChartSelectionChanged(object sender, EventArgs e) => Controller.Reset();

        public void BindTradeState(ctlChart chart, TradeState tradeState)
        {
            Controller.SetChart(chart);
        }

        public void RemoveOrder(Guid orderId)
        {
            Controller.Orders.RemoveAll(o => o.OrderID == orderId.ToString());
        }

        public void ModifyOrder(Guid orderId, double quantity, double price)
        {
            fenviLin.TradingObjects.Order order = Controller.Orders.FirstOrDefault(o => o.OrderID == orderId.ToString());
            if (order == null)
                return;
            order.Quantita = quantity;
            order.Prezzo_GenerazioneDelSegnale = price;
        }
    }

    /// <summary>The backtest panel of the side bar (written from ctlChart's calls).</summary>
    internal sealed class BacktestChartPanel : UserControl
    {
        public ctlChart Chart;
        public OrderSettings OrderSettings;

        public void SetChart(ctlChart chart) => Chart = chart;

        public void AttachChart(ctlChart chart) => Chart = chart;

        public void BindOrderSettings(ctlChart chart, OrderSettings settings)
        {
            Chart = chart;
            OrderSettings = settings;
        }

        public void Stop()
        {
            Chart = null;
        }
    }

    /// <summary>Passes texts between the chart and the side bar (written from ctlChart's calls).</summary>
    internal sealed class ChartTextPanel
    {
        public ctlChart Chart;
        public string Title;
        public Form ToolForm;
        private EventHandler<string> textRequested;

        public void SetChart(ctlChart chart) => Chart = chart;

        public void AttachChart(ctlChart chart) => Chart = chart;

        public void Attach(ctlChart chart, string title)
        {
            Chart = chart;
            Title = title;
        }

        public void AddTextRequestedHandler(EventHandler<string> handler)
        {
            textRequested += handler;
        }
    }

    /// <summary>A list of named items shown in the side bar (written from ctlChart's calls).</summary>
    internal sealed class ChartItemList
    {
        public readonly System.Collections.Generic.List<object> Items = new System.Collections.Generic.List<object>();
        public int SelectedIndex = -1;

        public int GetItemCount() => Items.Count;

        public int GetOrderCount() => Items.Count;

        public string GetSelectedName() => SelectedIndex >= 0 && SelectedIndex < Items.Count ? Items[SelectedIndex]?.ToString() : string.Empty;

        public string GetAlertText() => GetSelectedName();

        public object GetOrderSettings() => SelectedIndex >= 0 && SelectedIndex < Items.Count ? Items[SelectedIndex] : null;

        // ctlChart.BarsApplying refreshes the navigator and the toolbar once a chart selection has loaded; what they redraw
        // is not in the source (the list holds only its items), so they do nothing.
        public void RefreshView() { }

        public void RefreshItems() { }
    }
}
