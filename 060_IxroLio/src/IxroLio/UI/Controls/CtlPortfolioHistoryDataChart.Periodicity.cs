/*
 * Adds points to chart series and manages the periodicity switch and its view helpers. When a
 * periodicity menu item is clicked, a fixed set of menu items is unchecked and the chosen
 * periodicity is stored in settings. A series name is then picked by periodicity group and a full
 * redraw is forced. Other helpers find the point nearest an X value, rescale both Y axes, size the
 * range slider to the longest enabled series, and either configure the history chart or reapply
 * its settings.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using beeUI;
using zalneBex;
using DataFeed;
using IxroLio.UI.Controls.Parts;
using Nevron.GraphicsCore;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlPortfolioHistoryDataChart : AbstractPartControl
    {
        #region Private

        private static void AddSeriesPoint(Series series, int x, string toolTip, double value)
        {
            try
            {
                if (series == null)
                    return;

                int idx = series.Points.AddXY(x, value);
                // A negative index means no point can be looked up, so the tooltip and empty flag
                // are skipped.
                if (idx < 0)
                    return;

                DataPoint dp = series.Points[idx];
                if (dp == null)
                    return;

                dp.ToolTip = toolTip;

                // NaN values stay in the series as empty points, so the X positions stay
                // continuous.
                if (double.IsNaN(value))
                {
                    dp.IsEmpty = true;
                    return;
                }

                // double.Epsilon is the smallest positive double, so only an exact zero (including
                // negative zero) goes past this check.
                if (Math.Abs(value) >= double.Epsilon)
                    return;

                // The new point is itself zero, so only a nonzero point added earlier keeps it
                // visible; a NaN Y value counts as nonzero because NaN != 0.0 is true.
                if (series.Points.Any(point => point.YValues[0] != 0.0))
                    return;

                dp.IsEmpty = true;
            }
            catch (Exception err)
            {
                Logger.Iceberg.Error(err);
            }
        }

        private void SetPeriodicity(PeriodicityPair d)
        {
            if (d == null)
                return;
            // Settings and the redraw flag are set before FullRedraw, so the redraw sees the new
            // periodicity.
            settings.periodicity = d;
            m_fullRedrawRequired = true;
            // Raw, EOD and Weekly share one series name, and every other periodicity gets the
            // second name.
            if (d.Periodicity == Periodicity.Raw
                || d.Periodicity == Periodicity.EOD
                || d.Periodicity == Periodicity.Weekly)
                settings.seriesName = CtlDailyRealizedGeneric.DecodeString(4, null, null, 823595947);
            else
                settings.seriesName = CtlDailyRealizedGeneric.DecodeString(8, null, null, 823595812);
            FullRedraw();
        }

        private void RecalculateYScales(int d)
        {
            // Both the primary and secondary axes are recalculated with the same arguments.
            this.chart.AutoRecalculateYScale(-1, false, AxisType.Primary, true, 0d, true);
            this.chart.AutoRecalculateYScale(-1, false, AxisType.Secondary, true, 0d, true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static double GetPointValue(DataPoint p) =>
            p == null || p.IsEmpty ? double.NaN : p.YValues[0];

        /// <summary>
        /// Linear scan that returns -1 for a null or empty series; the strict comparison keeps the
        /// earliest of equally near points, e.g. X values 1, 3, 5 and rec 4 give distances 3, 1, 1,
        /// so index 1 wins.
        /// </summary>
        private static int FindNearestPointIndex(double rec, Series series)
        {
            int num = -1;
            if (series == null)
                return -1;
            DataPointCollection dataPointCollection = series.Points;
            if (dataPointCollection == null)
                return -1;
            if (series.Points.Count < 1)
                return -1;
            double val1 = double.PositiveInfinity;
            object obj;
            for (int index = 0; index < series.Points.Count; ++index)
            {
                obj = series.Points[index];
                if (obj is DataPoint dataPoint)
                {
                    double num1 = Math.Abs(dataPoint.XValue - rec);
                    if (num1 < val1)
                    {
                        num = index;
                        val1 = num1;
                    }
                }
            }
            return num;
        }

        private void PeriodicityMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null)
                return;

            if (!(item.Tag is PeriodicityPair periodicity))
                return;

            // These items are cleared before the clicked item is checked, so the click leaves the
            // chosen item checked.
            mnuItemMain.Checked = false;
            mnuSignalsAddAll.Checked = false;
            openSettingsMenuItem.Checked = false;
            settings.LineChartMenuItem.Checked = false;
            settings.SplineChartMenuItem.Checked = false;
            mnuItemStileLineChart.Checked = false;
            mnuItemOther.Checked = false;
            settings.AreaMenuItem.Checked = false;
            settings.ArrowMenuItem.Checked = false;
            chartMenuItem.Checked = false;

            item.Checked = true;
            SetPeriodicity(periodicity);
        }

        private void UpdateRangeSlider()
        {
            try
            {
                // The slider is only resized while labels are shown.
                if (!settings.showLabels)
                    return;
                int num1 = 0;
                foreach (Series series in this.chart.Series)
                {
                    if (series.Enabled)
                        num1 = Math.Max(num1, series.Points.Count);
                }
                // A floor of 1 keeps a nonzero slider range when no enabled series has points;
                // with enabled series of 10 and 25 points, Maximum becomes 25.
                if (num1 < 1)
                    num1 = 1;
                rangeSlider.Maximum = num1;
                // The visible range is reset to the full extent, from 0 to Maximum.
                rangeSlider.Range = new NRange1DD(0.0, rangeSlider.Maximum);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        public void ApplyTemplate()
        {
            // The historyChartConfigured flag decides between full configuration and reapplying
            // the stored settings.
            if (!historyChartConfigured)
                ConfigureHistoryChart();
            else
                ApplyHistoryChartSettings();
        }
        #endregion
    }
}
