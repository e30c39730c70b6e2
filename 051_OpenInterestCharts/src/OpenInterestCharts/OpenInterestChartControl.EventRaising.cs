/*
 * Invokes event delegates for the chart control: each raise helper passes the given sender and
 * arguments unchanged to one handler, held either on this control or on chartView, and does
 * nothing when none is attached. Two small helpers reset the labels and clear the chart's series.
 */
namespace OpenInterestCharts
{
    using IxroLio.UI;
    using System;

    internal sealed partial class OpenInterestChartControl : AbstractPartControl
    {
        private void Refresh2()
        {
            this.ResetLabels();
        }

        private void RaiseSelectionChanged(object sender, EventArgs args)
        {
            // The delegate is copied into a local first so that the null check and the call see
            // the same value even if a handler is removed in between.
            EventHandler handler;
            if ((handler = this.selectionChanged) != null)
            {
                handler(sender, args);
            }
        }

        private void RaiseExpiryChanged(object sender, EventArgs args)
        {
            EventHandler handler;
            if ((handler = this.changeHandler) != null)
            {
                handler(sender, args);
            }
        }

        private void RaiseClassChanged(object sender, EventArgs args)
        {
            EventHandler handler;
            if ((handler = this.chartView.ChangedHandler) != null)
            {
                handler(sender, args);
            }
        }

        private void RaiseSettingsChanged(object sender, EventArgs args)
        {
            EventHandler handler;
            if ((handler = this.chartView.ClosedHandler) != null)
            {
                handler(sender, args);
            }
        }

        private void ConfigureChart()
        {
            this.chartView.ChartView.Series.Clear();
        }
    }
}
