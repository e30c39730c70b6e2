/*
 * Plots implied-volatility smile points onto a chart series and keeps the secondary Y axis fitted
 * to the data. CollectStrikes fills a series from a theoretical curve's effective values,
 * optionally limited to the strikes in samples, and returns the strikes it plotted.
 * UpdateAxisRange then scans every enabled series inside the lowerBound/upperBound strike window
 * to set the AxisY2 limits. RefreshChartLabels resets the titles and moves both X-axis strip lines
 * off the plot. A left click that does not hit a legend item stores the click's X pixel as the
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics.PerformanceData;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms.DataVisualization.Charting;
using System.Runtime.DesignerServices;
using System.Drawing.Design;
using System.Security;
using System.Diagnostics.Eventing.Reader;
using System.Diagnostics.Tracing;
using System.Diagnostics.Eventing;
using System.Drawing.Drawing2D;
using galdaLio;
using galdaLio.Underlyings;
using beeTheoreticals;
using DataFeed;

namespace ImpliedVolatilityCharts
{
    internal sealed partial class VolatilityChartPanel2 : IxroLio.UI.AbstractPartControl
    {

        protected override void INT_Redraw()
        {
            base.INT_Redraw();
        }

        private void RefreshChartLabels()
        {

            RefreshSeriesLabels();

            // A negative-infinity offset places the strip line outside any finite axis range, so
            // it is not drawn.
            viewModel.ChartSurface.ChartAreas[0].AxisX.StripLines[0].IntervalOffset = double.NegativeInfinity;

            viewModel.ChartSurface.ChartAreas[0].AxisX.StripLines[1].IntervalOffset = double.NegativeInfinity;

            viewModel.ChartSurface.Titles[1].Text = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetPrimaryTitle();
            viewModel.ChartSurface.Titles[2].Text = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetSecondaryTitle();

            // Title 3 is cleared so that no earlier text stays on the chart.
            viewModel.ChartSurface.Titles[3].Text = string.Empty;
        }

        private List<double> CollectStrikes(Series smile, TheoreticalCurve theo, DateTime expiration, OptionSeries option, Underlying underlying)
        {

            List<double> OutLieredStrikes = null;

            // Any null input returns null rather than an empty list, so callers must tell "not
            // run" apart from "nothing plotted".
            if (smile == null
                | theo == null
                | underlying == null)
            {
                return OutLieredStrikes;
            }

            OutLieredStrikes = new List<double>();

            try
            {

                // Batches the point additions; the finally block resumes updates even if the loop
                // throws.
                smile.Points.SuspendUpdates();

                foreach (KeyValuePair<double, double> d in theo.EffectiveValues)
                {
                    // A null or empty samples set lets every strike through; a non-empty set acts
                    // as a whitelist of strikes.
                    if (samples != null)
                    {
                        if (samples.Count > 0)
                        {
                            if (!samples.Contains(d.Key))
                            {
                                continue;
                            }
                        }
                    }

                    double nIV = d.Value;

                    // Only values strictly between 0.2 and 1000 are plotted, e.g. 0.15 and 1000
                    // are dropped and 25 is kept.
                    if (nIV > 0.2
                        && nIV < 1000)
                    {
                        smile.Points.AddXY(d.Key, nIV);

                        // The returned list holds each plotted strike once, in the order the curve
                        // yields them.
                        if (!OutLieredStrikes.Contains(d.Key))
                        {
                            OutLieredStrikes.Add(d.Key);
                        }
                    }

                }

                // The tag links the series back to the curve it was built from.
                smile.Tag = theo;

            }
            catch (Exception _)
            {
                zalneBex.Logger.Iceberg.Error(_ as Exception);
            }
            finally
            {
                smile.Points.ResumeUpdates();
            }
            return OutLieredStrikes;
        }

        private void UpdateAxisRange()
        {

            double SMin = lowerBound;
            double SMax = upperBound;

            // A NaN or inverted strike window turns off X filtering by widening it to the full
            // real line.
            if (double.IsNaN(SMin) || double.IsNaN(SMax) || SMin >= SMax)
            {
                SMin = double.NegativeInfinity;
                SMax = double.PositiveInfinity;
            }

            // Despite their names, Smax tracks the lowest Y seen and Smin the highest.
            double Smax = double.PositiveInfinity;
            double Smin = double.NegativeInfinity;

            foreach (object d in viewModel.ChartSurface.Series)
            {
                if (!(d is Series))
                {
                    continue;
                }

                if (!(d as Series).Enabled)
                {
                    continue;
                }

                foreach (object s in (d as Series).Points)
                {

                    if ((s as DataPoint) == null)
                    {
                        continue;
                    }

                    if ((s as DataPoint).IsEmpty)
                    {
                        continue;
                    }

                    // Points outside the strike window do not affect the Y range.
                    if ((s as DataPoint).XValue < SMin || (s as DataPoint).XValue > SMax)
                    {
                        continue;
                    }

                    if ((s as DataPoint).YValues == null)
                    {
                        continue;
                    }

                    if ((s as DataPoint).YValues.Length < 1)
                    {
                        continue;
                    }

                    double sV = (s as DataPoint).YValues[0];

                    if (sV > Smin)
                    {
                        Smin = sV;
                    }

                    if (sV < Smax)
                    {
                        Smax = sV;
                    }

                }

            }

            // Example: Y values from 10 to 30 give a margin of 1 and an axis of 9 to 31. No
            // points, or all points equal, fall through to automatic scaling.
            if (!double.IsInfinity(Smax) && !double.IsInfinity(Smin) && Smax < Smin)
            {
                double Smargin = (Smin - Smax) * 0.05;
                
                // The lower limit never drops to zero or below; it is clamped to the smallest
                // positive double.
                viewModel.ChartSurface.ChartAreas[0].AxisY2.Minimum = Math.Max(Smax - Smargin, double.Epsilon);
                viewModel.ChartSurface.ChartAreas[0].AxisY2.Maximum = Smin + Smargin;
                return;

            }

            else
            {
                // NaN limits hand the axis range back to the chart's automatic scaling.
                viewModel.ChartSurface.ChartAreas[0].AxisY2.Minimum = double.NaN;
                viewModel.ChartSurface.ChartAreas[0].AxisY2.Maximum = double.NaN;
            }

        }

        private void OnChartMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                object result = viewModel.ChartSurface.HitTest(e.X, e.Y);

                if (result is HitTestResult)
                {

                    // Any hit other than a legend item counts, so a click on an empty plot area
                    // also sets a selection.
                    if ((result as HitTestResult).ChartElementType != ChartElementType.LegendItem)
                    {
                        hasSelection = true;
                        // The stored value is the click's pixel X coordinate, not a point index.
                        selectedIndex = e.X;
                    }
                }
            }
        }
    }
}
