// The comparison view's handlers that its constructor and WndProc (CtlHistoricalImpliedComparison.Setup.cs)
// hook and call and that no piece of the class holds; written from those calls and the messages the view posts.
using System;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;

namespace IxroLio.Volatility.Controls.Comparison
{
    public partial class CtlHistoricalImpliedComparison
    {
        // The theme colours set just before in the constructor go to the chart through the AxisStyler (nothing else
        // constructs it): strip and axis lines in the view's fore colour, grid lines in its border colour.
        private void ApplyChartStyling()
        {
            var styler = new AxisStyler { StripColor = view.ForeColor, GridColor = view.BorderColor };
            view.ChartView.BackColor = view.BackColor;
            foreach (ChartArea area in view.ChartView.ChartAreas)
            {
                area.BackColor = view.BackColor;
                styler.ApplyAxisStyle(area.AxisX);
                styler.ApplyAxisStyle(area.AxisY);
            }
        }

        // Each runner the worker finishes posts WM_UPDATE_PROGRESS once; the bar's maximum is the runner count.
        private void UpdateProgress()
        {
            view.ProgressBar.Value = view.ProgressBar.Value + 1;
        }

        // Resize: the layout is redone on the UI thread through WM_LAYOUT_CONTROLS (0x401, posted by nothing else).
        private void HandleTimerTick(object sender, EventArgs e)
        {
            UIExtensions.PostMessage(view.Handle, 1025u, IntPtr.Zero, IntPtr.Zero);
        }

        // What the layout pass arranges can't be worked out from its callers (the designer docks the panels): it does nothing.
        private void LayoutControls()
        {
        }

        // The run's UI timer tick: what it refreshes can't be worked out (the rows and chart update through the posted
        // messages): it does nothing.
        private void HandleLoad(object sender, EventArgs e)
        {
        }

        // refreshTimer is created stopped and never started: what its callback does can't be worked out; it does nothing.
        private void StopRefresh(object state)
        {
        }
    }
}
