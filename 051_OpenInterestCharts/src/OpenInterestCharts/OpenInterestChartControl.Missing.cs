// Written: members of the option pain chart that its pieces call and no file holds: GetFocus as its sibling in 048 declares
// it, the others after the same members of its sibling OpenInterestChartPanel (CtlViewOpenInterest.UI.cs, left out:
// ChartFormatter.SetLabelText and .ApplyStripLineStyle).
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace OpenInterestCharts
{
    internal sealed partial class OpenInterestChartControl
    {
        // As GammaExposureChartControl2.cs declares it: OnParentFormFocus (CtlViewOpenInterest.xaml.cs) keeps the focused window.
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();

        // A point tagged by AddSeriesPoint gives the label its caption; any other point leaves the label as it is.
        private static void SetLabelText(DataPoint point, Label label)
        {
            var tag = point?.Tag as Tuple<double, double, string>;
            if (tag == null || label == null)
                return;
            label.Text = tag.Item3;
        }

        // The cached style delegates of the chart (RefreshChartStyle takes ApplyStripLineStyle from it).
        private sealed class DelegateCache
        {
            internal static readonly DelegateCache Instance = new DelegateCache();

            internal void ApplyStripLineStyle(StripLine stripLine, Color color)
            {
                if (stripLine == null)
                    return;
                stripLine.BorderColor = color;
                stripLine.ForeColor = color;
            }
        }
    }
}
