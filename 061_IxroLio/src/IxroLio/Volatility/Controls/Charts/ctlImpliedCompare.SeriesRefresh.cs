/*
 * Plots a list of implied points on the comparison chart. Two series show each point's Amount and
 * Bid as percent change from the first point. Two more show Ask and Mid raw, with leading zero
 * values hidden. Ten empty points are padded after the data, and the range slider is sized to the
 * point count. ClearAllSeries suspends updates on each series and clears it, and RefreshComparison
 * resumes them in its finally block.
 */
using galdaLio;
using beeUI;
using DataFeed;
using IxroLio.Tools;
using IxroLio.UI;
using IxroLio.Volatility.Classes;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class ctlImpliedCompare : UserControl
    {
        #region Methods
        private void RefreshComparison(List<ImpliedPoint> data)
        {
            try
            {
                // Even this early return goes through finally, so series updates are still
                // resumed.
                if (IsDisposed || Disposing) return;
                if (data == null || periodicity == null) return;

                // The X-axis label format depends on whether the periodicity is finer than daily.
                if (periodicity.Periodicity < Periodicity.Daily)
                    chart.ChartAreas[0].AxisX.LabelStyle.Format = Properties.Resources.LookupString(5, null, 684263663, typeof(VolatilityCharts.RunStatusExtensions));
                else
                    chart.ChartAreas[0].AxisX.LabelStyle.Format = Properties.Resources.LookupString(0, null, 684263614, typeof(TSkewChartData));

                if (data.Count > 0)
                {
                    bool existBaseIV = false;
                    bool existCompareIV = false;

                    // The first point is the baseline. For example, a first Amount of 20 and a
                    // later Amount of 25 give 25*100/20-100 = 25.
                    double minimumIVBase = data[0].Amount;
                    double minimumIVCompare = data[0].Bid;

                    // A zero or negative baseline would make the percent values infinite or
                    // flipped. The method exits without plotting and without updating the range
                    // slider.
                    if (minimumIVBase < double.Epsilon || minimumIVCompare < double.Epsilon) return;

                    DateTime date = DateTime.MinValue;

                    foreach (ImpliedPoint o in data)
                    {
                        double v1 = (o.Amount * 100 / minimumIVBase) - 100;
                        double v2 = (o.Bid * 100 / minimumIVCompare) - 100;

                        date = o.Timestamp;

                        chartState.PrimarySeries.Points.AddXY(o.Timestamp, v1);
                        compareSeries.Points.AddXY(o.Timestamp, v2);

                        int index = chartState.SecondarySeries.Points.AddXY(o.Timestamp, o.Ask);

                        // Ask values at or below zero are marked empty only until the first
                        // positive Ask appears. Later zeros are plotted as real zeros.
                        if (o.Ask < double.Epsilon)
                        {
                            if (!existBaseIV)
                            {
                                DataPoint d = chartState.SecondarySeries.Points[index];
                                if (d != null) d.IsEmpty = true;
                            }
                        }
                        else
                        {
                            existBaseIV = true;
                        }

                        int index1 = benchmarkSeries.Points.AddXY(o.Timestamp, o.Mid);

                        // Mid follows the same leading-zero rule as Ask, tracked by its own flag.
                        if (o.Mid < double.Epsilon)
                        {
                            if (!existCompareIV)
                            {
                                DataPoint d1 = benchmarkSeries.Points[index1];
                                if (d1 != null) d1.IsEmpty = true;
                            }
                        }
                        else
                        {
                            existCompareIV = true;
                        }
                    }

                    // Adds ten blank slots spaced by Interval seconds after the last timestamp.
                    // For example, with Interval 60 they fall at +60s through +600s.
                    for (int x = 0; x < 10; x++)
                    {
                        date = date.AddSeconds(periodicity.Interval);
                        AddEmptyPoint(date, chartState.PrimarySeries);
                        AddEmptyPoint(date, compareSeries);
                        AddEmptyPoint(date, chartState.SecondarySeries);
                        AddEmptyPoint(date, benchmarkSeries);
                    }

                }

                chartState.RangeSlider.Minimum = 0;
                // The count includes the ten padding points, so the slider range also covers the
                // blank tail.
                chartState.RangeSlider.Maximum = chartState.PrimarySeries.Points.Count;
                chartState.RangeSlider.Range = new NRange1DD(chartState.RangeSlider.Minimum, chartState.RangeSlider.Maximum);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a bad data set leaves the chart partly
                // filled rather than throwing to the caller.
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                ResumeSeriesUpdates();
            }
        }


        private static void AddEmptyPoint(DateTime d, Series m)
        {
            if (m == null) return;

            // A NaN Y value, a blank axis label and IsEmpty together keep the slot on the axis
            // without drawing a value or label.
            int i = m.Points.AddXY(d, double.NaN);
            if (i < 0) return;
            DataPoint p = m.Points[i];
            if (p != null)
            {
                p.AxisLabel = string.Empty;
                p.IsEmpty = true;
            }
        }

        private void ResumeSeriesUpdates()
        {
            foreach (Series m in chart.Series)
            {
                if (m == null) continue;
                // Null entries in the series collection are skipped.
                m.Points.ResumeUpdates();
            }
        }

        private void ClearAllSeries()
        {
            foreach (Series m in chart.Series)
            {
                if (m == null) continue;
                // Updates stay suspended after clearing, so refilling the points does not redraw
                // the chart after every added point.
                m.Points.SuspendUpdates();
                m.Points.Clear();
            }
        }
        #endregion
    }
}
