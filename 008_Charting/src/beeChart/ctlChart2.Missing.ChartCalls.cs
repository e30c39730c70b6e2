using System;
using System.Windows.Forms;
using DataFeed;

namespace beeChart
{
    // Members ctlChart2's pieces call on the chart that no file holds; each is written from its callers
    // (and from 009's ctlChart, the other version of this chart), or as the least they need.
    public partial class ctlChart2 : System.Windows.Forms.UserControl
    {
        // The history context's OnDataAvailable handler. Off the UI thread the series goes through ChartState
        // (whose Execute calls back here) to the chart's thread. The series is kept as the chart's series, which
        // the indicators and the volume series read; its drawing into StockChartX1 is not in the source.
        private void LoadSerieChart(Guid id, BarSerie bars)
        {
            if (IsDisposed || Disposing || Closing.Value) return;
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(new ChartState { Owner = this, SeriesId = id, BarSeries = bars }.Execute));
                return;
            }
            if (bars != null)
                backtest.Series = bars;
        }

        // The history context's OnNewQuote handler: the quote is queued as the PendingAction that
        // ProcessPendingActions dequeues (id, tick and affected bars are this delegate's arguments) and the
        // refresh timer, which nothing else starts, is run once.
        private void ProcessTick(Guid id, Tick tick, int affectedBars)
        {
            if (Closing.Value) return;
            pendingActions.Enqueue(new PendingAction { Id = id, Tick = tick, Sequence = affectedBars });
            if (backtest.RefreshTimer != null)
                backtest.RefreshTimer.Change(0, System.Threading.Timeout.Infinite);
        }

        // Called by ProcessPendingActions for each queued quote; its body is not in the source.
        private void RedrawBars(Guid id, Tick tick, int affectedBars)
        {
        }

        // Off the UI thread the call goes through OpenPositionRedraw (whose Execute calls back here); the
        // drawing of the line is not in the source.
        public void RedrawOpenPositionLine(bool showLine, bool highlight)
        {
            if (IsDisposed || Disposing || Closing.Value) return;
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(new OpenPositionRedraw { Owner = this, ShowLine = showLine, Highlight = highlight }.Execute));
                return;
            }
        }

        // Called with the backtest's open-position profit, quantity and average price; its body is not in the source.
        private void AssignHLine(double openPositionPl, int openPositionQuantity, double openPositionAveragePrice)
        {
        }

        // OrderContext's Execute calls it; its body is not in the source.
        private void UpdatePriceLevels(double price1, int quantity, double price2)
        {
        }

        // Called when the chart's loaded flag changes (false while it loads); its body is not in the source.
        public void EnableControls(bool enable)
        {
        }

        // The ribbon's "clear all" (RibbonDrawClearAll) calls it. Its body is not in the source; written as its twin,
        // 009's ctlChart3.DeleteDrawings, in this chart's names: once the user confirms (the first button, 100), the
        // chart's drawings are removed. The question's texts are the four of this chart's string table that nothing
        // else reads, in the order the twin reads its four (title, message, yes, no).
        public void DeleteDrawings(bool askConfirm = true)
        {
            if (askConfirm && beeUI.beeDialogs.ShowTaskDialog(Resources.ctlChart.LocalizedText16(), Resources.ctlChart.LocalizedText18(),
                    new[] { Resources.ctlChart.LocalizedText19(), Resources.ctlChart.LocalizedText17() }) != 100)
                return;
            StockChartX1.ClearDrawings();
            StockChartX1.Update();
        }

        // The backtest's indicator list is emptied (the chart's series are reset by the caller).
        private void ClearIndicators()
        {
            backtest.Indicators.Clear();
        }

        // The indicator's properties click: IndicatorEditor (which nothing else starts) waits its 100 ms and opens
        // EditIndicator on the chart's thread, so it runs off the UI thread.
        private void LaunchDialog(string indicatorName)
        {
            System.Threading.Tasks.Task.Run(new Action(new IndicatorEditor { Owner = this, IndicatorName = indicatorName }.InvokeEdit));
        }

        private void InvokeIfRequired(MethodInvoker action)
        {
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        // Menu items and the Resize event the designer wires; their bodies are not in the source.
        private void mnuSellLimit2_Click(object sender, EventArgs e)
        {
        }

        private void mnuLineOptions2_Click(object sender, EventArgs e)
        {
        }

        private void mnuEmailChart2_Click(object sender, EventArgs e)
        {
        }

        private void OnChartEvent(object sender, EventArgs e)
        {
        }
    }
}
