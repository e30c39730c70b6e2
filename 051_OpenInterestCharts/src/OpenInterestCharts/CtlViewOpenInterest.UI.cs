/*
 * Relays model and value events from the open-interest panel to the chart view's delegates and to
 * dataRefreshed, and resets the chart's layout. The nested ChartFormatter shares a single static
 * instance whose methods style strip lines, pick a point's X value and write label text from a
 * point's tag. ContextClosure holds a panel and a strategy context so that OnStrategyChanged can
 * be called later.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using IxroLio.OpenInterest.Resources;
using IxroLio.UI;

namespace OpenInterestCharts
{
    internal sealed partial class OpenInterestChartPanel : AbstractPartControl
    {
        /// <summary>
        /// Each of these four handlers passes its sender and arguments on unchanged, and the
        /// null-conditional call makes it do nothing when no delegate is attached.
        /// </summary>
        private void OnModelUpdated(object e, EventArgs m)
        {
            chartView.ChartChanged?.Invoke(e, m);
        }

        private void OnValueChanged(object e, EventArgs m)
        {
            dataRefreshed?.Invoke(e, m);
        }

        private void OnModelRefreshed(object e, EventArgs m)
        {
            chartView.StateChanged?.Invoke(e, m);
        }

        private void OnModelSelected(object e, EventArgs m)
        {
            chartView.SelectionChanged?.Invoke(e, m);
        }

        private void ConfigureChart()
        {
            // The fixed arguments are passed through as they stand, so any change to chart reset
            // behaviour belongs in ResetChart.
            CtlTradingClassExpiry.AssemblyResolver.ResetChart(chartView.Chart, 386, 'Ǫ');
        }

        private void HandleRefresh()
        {
            ClearLabels();
        }

        [Serializable]
        private sealed class ChartFormatter
        {
            public static readonly ChartFormatter Instance;
            public static Action<StripLine, Color> StripLineStyler;
            public static Func<double, double> Identity;
            public static Func<DataPoint, double> PointValueSelector;
            public static Action<DataPoint, Label> LabelWriter;

            static ChartFormatter()
            {
                // The static constructor creates the shared instance once, before any static
                // member is first used.
                Instance = new ChartFormatter();
            }

            internal void ApplyStripLineStyle(StripLine stripLine, Color color)
            {
                // A null strip line is skipped, so callers need not check for it first.
                if (Equals(stripLine, null))
                    return;

                CtlViewOpenInterest.SetStripLineColors(stripLine, color, 44, 'Z');
                CtlViewOpenInterest.SetStripLineColors(stripLine, color, 343, 'Ġ');
                CtlViewOpenInterest.SetStripLineColors(stripLine, color, 950, 'ώ');
                stripLine.BorderColor = color;
                stripLine.ForeColor = color;
            }

            internal double PassThrough(double value)
            {
                return value;
            }

            internal double GetPointValue(DataPoint point)
            {
                // This returns the X coordinate, so data points are keyed by position and not by
                // height.
                return point.XValue;
            }

            internal void SetLabelText(DataPoint point, Label label)
            {
                if (point == null || label == null)
                    return;

                // Only a three-item tuple tag supplies text. Any other tag, or a null point or
                // label, leaves the label as it was.
                var tag = point.Tag as Tuple<double, double, string>;

                if (tag == null)
                    return;

                label.Text = tag.Item3;
            }
        }

        private sealed class ContextClosure
        {
            public OpenInterestChartPanel Owner;
            public StrategyContext Context;

            internal void Execute()
            {
                // Owner and Context must both be set before this runs.
                Owner.OnStrategyChanged(Context);
            }
        }
    }
}
