/*
 * Stores the close of the last bar when at least three bars exist, starts a backtest after
 * resetting status, forwards error text to the chart, and relays script messages to the chart
 * through a closure. The stored value is written under a lock on this instance.
 */
using System;
using System.Windows.Forms;
using miraFen;
using miraFen.Forms.SubViews;
using miraFen.Resources;

namespace App.Charting
{
    internal sealed partial class StrategyRunner : BacktestController2
    {
        private void CalculateSerieValue(string a, string c, string e, string m, int p, double @as)
        {
            // With fewer than three bars this returns early and lastResult keeps its previous
            // value.
            if (ctlObjectPropertiesAlert.GetBarCount(base.BarSeries, '\u0166', 257) < 3)
            {
                return;
            }
            double close = ImbalanceStyleEditor.GetClose(PriceStyleForm.GetLastBar(base.BarSeries, 869, 795), 298, 345);
            lock (this)
            {
                this.lastResult = close;
            }
        }

        private void RunBackTest(string a, string c, string e, string m, int p, double @as, fenviLin.TimeFrame by)
        {
            this.engine.status.Value = string.Empty;
            CtlPriceStyleCandlesFootprint.ResetStrategyStatus(this.GetStatus(), 443, 497);
            // Copying the handler to a local means an unsubscribe between the null check and the
            // call cannot cause a null dereference.
            EventHandler<EventArgs> eventHandler = this.CalculationFinished;
            if (eventHandler != null)
            {
                eventHandler(this, EventArgs.Empty);
            }
            // CalculationFinished has already been raised by this point, so it fires even when
            // this check stops the run and only an error naming the chart title is logged.
            if (!OrderSettings.TestAndSetFlag(this.isRunning, false, true, 284, 287))
            {
                CtlPriceSyleTPOOther.LogError<zalneBex.Logger, object>(ChartSettingsForm.GetLogger(659, '\u02E0'), DoubleInputPanel.ConcatStrings(chartSignal.DecodeString('\u00DE', 6L, 1604656069, 4), this.GetChart()?.Title, '\u0307', 882), 'h', 73);
                return;
            }
            this.backtestScript.BackTest2(this.GetStatus(), BarSeries, true, 0);
        }

        private void ShowChartMessage(string a)
        {
            miraFen.ctlChart.RaiseErrorRaised(this.GetChart(), a);
        }

        private void OnScriptMessage(object a, PrinoTec.EasyScript.ScriptMessageEventArgs c)
        {
            // The closure holds this instance and the message arguments for Relay, which is
            // invoked later through the chart control.
            HandlerClosure closure = new HandlerClosure();
            closure.Owner = this;
            closure.Args = c;
            miraFen.ctlChart chart_ = this.GetChart();
            // Without a chart, the script message is dropped.
            if (chart_ == null)
            {
                return;
            }
            KagiStyleForm.InvokeDelegate<Control, Delegate>(chart_, new MethodInvoker(closure.Relay), 27, 81);
        }
    }
}
