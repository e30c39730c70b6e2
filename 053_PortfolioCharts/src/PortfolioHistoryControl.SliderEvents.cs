/*
 * Handles three user interactions. A menu item opens or refocuses one history-data editor per
 * strategy, tracked in editorsByStrategy. The mouse wheel narrows or widens the range slider. Each
 * slider range change clamps the chart's X axis to that range. The wheel handler sets
 * rangeSlider.Range, and the range-changed handler reads it back to update historyChart.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Charting;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Strategy;
using IxroLio.UI;
using IxroLio.UI.Forms;
using IxroLio.UI.Forms.Portfolio;
using IxroLio.Workflow.Core;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Serialization;
using galdaLio.Strategies;
using IxroLio.Portfolio.Resources;
using elbeRen;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioHistoryControl : AbstractPartControl
    {
        private void OpenHistoryEditor(object o, EventArgs s)
        {
            var state = new EditorHandlerState();
            state.owner = this;

            if (!(o is ToolStripMenuItem item))
                return;

            // The `as` cast yields null when the lookup returns nothing or a non-StrategyContext,
            // which the next check turns into a silent return.
            state.strategyContext = IxroLio.Portfolio.Properties.Resources.GetStrategy<ToolStripItem>(item, 251, 144) as StrategyContext;

            if (state.strategyContext == null)
                return;

            if (!editorsByStrategy.TryGetValue(state.strategyContext, out var editor))
                editor = null;

            if (editor == null)
            {
                editor = new frmPortfolioHistoryDataEditor(state.strategyContext.HistoryData, Interval, true);

                // Registering before Show means a repeat click on the same strategy's item finds
                // this editor and only brings it to front.
                editorsByStrategy.Add(state.strategyContext, editor);

                editor.FormClosing += state.OnFormClosing;

                editor.Show();
            }
            else
                editor.BringToFront();
        }

        private void DragRangeSlider(object o, MouseEventArgs s)
        {
            int min = (int)rangeSlider.Minimum, max = (int)rangeSlider.Maximum;

            // A slider spanning one unit or less leaves no room for a narrower range.
            if (max - min <= 1)
                return;

            // One wheel notch reports 120, so delta counts notches, negative when scrolling down.
            int delta = s.Delta / 120;

            min = (int)rangeSlider.Range.Begin;
            max = (int)rangeSlider.Range.End;

            // When the range already ends at the maximum, only the start moves, by twice the step,
            // keeping the right edge pinned. Example: 10..100 with max 100 and one notch up
            // becomes 12..100, while 10..50 becomes 11..49.
            if (Math.Abs(max - rangeSlider.Maximum) < double.Epsilon)
            {
                min += 2 * delta;
            }
            else
            {
                min += delta; max -= delta;
            }

            if (max > rangeSlider.Maximum)
                max = (int)rangeSlider.Maximum;

            if (min < rangeSlider.Minimum)
                min = (int)rangeSlider.Minimum;

            if (min >= max)
                return;

            rangeSlider.Range = new NRange1DD(min, max);
        }

        private void SyncChartAxisWithRange(object o, RangeSliderEventArgs s)
        {
            int min = (int)Math.Abs(rangeSlider.Range.Begin), max = (int)Math.Abs(rangeSlider.Range.End);

            if(min < 0)
                min = 0;

            int count = 0;

            foreach (var series in chartHost.historyChart.Series)
                if (series is Series ss)
                    count = Math.Max(count, ss.Points.Count);

            // The axis cannot exceed the longest series. Example: range 5..300 with 200 points at
            // most gives an axis of 5..200.
            if (max > count)
                max = count;

            if (max > min)
            {
                chartHost.historyChart.ChartAreas[0].AxisX.Minimum = min;
                chartHost.historyChart.ChartAreas[0].AxisX.Maximum = max;
            }
            else
            {
                // NaN returns both axis bounds to automatic scaling when the clamped range is
                // empty.
                chartHost.historyChart.ChartAreas[0].AxisX.Minimum = double.NaN;
                chartHost.historyChart.ChartAreas[0].AxisX.Maximum = double.NaN;
            }
        }
    }
}
