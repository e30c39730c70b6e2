using System;
using System.Windows.Forms;
using DataFeed;

// Helpers ctlChart2's template code calls by these names that no file held, written from their calls.
namespace beeChart
{
    internal static class chartTrade
    {
        // The record of a date on the bars (the last bar dated at or before it); -1 (before the first bar) is
        // "outside of the series" to the caller.
        internal static int GetRecordIndexByDate(BarSerie bars, DateTime date)
        {
            return bars.GetIndexByDate(date);
        }
    }

    internal static class beeActions
    {
        // Runs the action on the control's thread ("invoke on parent thread to avoid cross thread exception").
        internal static void Invoke(Control control, Action action)
        {
            if (control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }
    }
}
