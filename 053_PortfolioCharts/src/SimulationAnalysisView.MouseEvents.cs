/*
 * Handles mouse input on the first chart of a 3D surface view and resets its layout and tools. The
 * wheel scales the projection zoom within 50 to 200, mouse moves store a pending cursor point in
 * ChartViewModel.Start, and UpdateSummaryText hit-tests that point and writes the values of the
 * triangle under it to the info label. The isDirty flag is set while a mouse button is held and
 * during a wheel zoom, and no cursor point is stored while it is set. Start holds (-1, -1) when no
 * point is pending, and UpdateSummaryText sets it back to that value before hit-testing, so each
 * stored point is tested once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.Chart.Windows;
using Nevron.GraphicsCore;
using galdaLio;
using IxroLio.Portfolio.Resources.Controls;
using PayoffRange = galdaLio.Analysis.PayoffRange;

namespace PortfolioCharts
{
    internal sealed partial class SimulationAnalysisView : UserControl
    {
        /// <summary>
        /// Returns a new range whose MinValue and MaxValue are multiplied by factor, with the other
        /// properties copied unchanged, including DefaultValue; a null source gives null. For
        /// example, factor 2 on a range of -5 to 10 gives -10 to 20.
        /// </summary>
        private static PayoffRange ScalePayoffRange(double factor, PayoffRange source)
        {
            if (source == null)
            {
                return null;
            }
            double num = source.MinValue * factor;
            double num2 = source.MaxValue * factor;
            PayoffRange range = new PayoffRange();
            range.DefaultValue = source.DefaultValue;
            range.IsPercentage = source.IsPercentage;
            range.MaxValue = num2;
            range.MinValue = num;
            range.NumSteps = source.NumSteps;
            range.RoundedValues = source.RoundedValues;
            return range;
        }

        private void HandleMouseWheel(object sender, MouseEventArgs e)
        {
            if (chartControl.Charts.Count < 1)
            {
                return;
            }
            NChart chart = chartControl.Charts[0] as NChart;
            if (chart == null)
            {
                return;
            }
            try
            {
                isDirty = true;
                // This works out to Zoom + (Delta / 120) * Zoom / 10, using integer division on
                // Delta. One notch forward (Delta 120) at zoom 100 gives 110, and one notch back
                // gives 90. A Delta smaller than 120 in magnitude, such as 60, divides to 0 and
                // leaves the zoom as it is.
                float value = chart.Projection.Zoom - -e.Delta / 120 * (chart.Projection.Zoom / 100f) * 10f;
                if (value < 50f)
                {
                    value = 50f;
                }
                else if (value > 200f)
                {
                    value = 200f;
                }
                // The zoom is only assigned when the clamped value differs, so a notch at a limit
                // such as 200 does not set the same value again.
                if (System.Math.Abs(value - chart.Projection.Zoom) > float.Epsilon)
                {
                    chart.Projection.Zoom = value;
                }
            }
            catch
            {
                // If anything in the zoom step throws, the zoom falls back to 100.
                chart.Projection.Zoom = 100f;
            }
            finally
            {
                // This clears isDirty without checking for a held button, so cursor tracking
                // starts again after a wheel zoom even during a drag.
                isDirty = false;
            }
        }

        /// <summary>
        /// Stores the point for UpdateSummaryText to hit-test later, except while a button is held
        /// or a wheel zoom is running.
        /// </summary>
        private void UpdateCursorPosition(object sender, MouseEventArgs e)
        {
            if (isDirty)
            {
                return;
            }
            ChartViewModel.Start = new System.Drawing.Point(e.X, e.Y);
        }

        private void OnChartMouseDown(object sender, MouseEventArgs e)
        {
            isDirty = true;
        }

        private void OnChartMouseUp(object sender, MouseEventArgs e)
        {
            isDirty = false;
        }

        private void OnChartMouseLeave(object sender, EventArgs e)
        {
            SimulationAnalysisView view = this;
            // (-1, -1) means no pending point, so after the mouse leaves, UpdateSummaryText leaves
            // the label as it is.
            System.Drawing.Point start = new System.Drawing.Point(-1, -1);
            view.ChartViewModel.Start = start;
        }

        private void UpdateSummaryText(object sender, EventArgs e)
        {
            // The timer is paused while the handler runs, and the finally block turns it back on
            // after every early return or exception.
            refreshTimer.Enabled = false;
            try
            {
                // If the Charts collection is empty, this index throws and the exception is logged
                // below.
                NChart chart = chartControl.Charts[0] as NChart;
                if (chart == null)
                {
                    return;
                }
                NAxis xAxis = chart.Axis(StandardAxis.PrimaryX);
                if (xAxis == null)
                {
                    return;
                }
                NAxis depthAxis = chart.Axis(StandardAxis.Depth);
                if (depthAxis == null)
                {
                    return;
                }
                NAxis yAxis = chart.Axis(StandardAxis.PrimaryY);
                if (yAxis == null)
                {
                    return;
                }
                if (ChartViewModel.Start.X >= 0 && ChartViewModel.Start.Y >= 0)
                {
                    System.Drawing.Point start = ChartViewModel.Start;
                    // The pending point is cleared before the hit test, so a point that is not
                    // moved is not tested again on the next run.
                    ChartViewModel.Start = new System.Drawing.Point(-1, -1);
                    NHitTestResult result = chartControl.HitTest(start.X, start.Y);
                    if (result == null)
                    {
                        // A null hit result returns without changing the label, but a hit on
                        // anything other than a surface triangle clears it.
                        return;
                    }
                    NSurfaceTriangle nSurfaceTriangle = result.Object as NSurfaceTriangle;
                    if (nSurfaceTriangle == null)
                    {
                        ChartViewModel.InfoLabel.Text = string.Empty;
                        return;
                    }
                    NTriangulatedSurfaceSeries nTriangulatedSurfaceSeries = chart.Series[0] as NTriangulatedSurfaceSeries;
                    if (nTriangulatedSurfaceSeries == null)
                    {
                        ChartViewModel.InfoLabel.Text = string.Empty;
                        return;
                    }
                    // The displayed value is the plain mean of the triangle's three vertex Values.
                    // For example, 1, 2 and 6 give 3.
                    double num = ((double)nTriangulatedSurfaceSeries.Values[nSurfaceTriangle.DataPointIndex1] + (double)nTriangulatedSurfaceSeries.Values[nSurfaceTriangle.DataPointIndex2] + (double)nTriangulatedSurfaceSeries.Values[nSurfaceTriangle.DataPointIndex3]) / 3.0;
                    double num2 = double.NaN;
                    double num3 = double.NaN;
                    List<double> list = new List<double>(3);
                    list.Add((double)nTriangulatedSurfaceSeries.ZValues[nSurfaceTriangle.DataPointIndex1]);
                    list.Add((double)nTriangulatedSurfaceSeries.ZValues[nSurfaceTriangle.DataPointIndex2]);
                    list.Add((double)nTriangulatedSurfaceSeries.ZValues[nSurfaceTriangle.DataPointIndex3]);
                    List<double> list2 = new List<double>(3);
                    list2.Add((double)nTriangulatedSurfaceSeries.XValues[nSurfaceTriangle.DataPointIndex1]);
                    list2.Add((double)nTriangulatedSurfaceSeries.XValues[nSurfaceTriangle.DataPointIndex2]);
                    list2.Add((double)nTriangulatedSurfaceSeries.XValues[nSurfaceTriangle.DataPointIndex3]);
                    // Distinct counts a coordinate shared by several vertices only once. For
                    // example, Z values 1, 1 and 4 average to 2.5, not 2.
                    num2 = list.Distinct().Average();
                    num3 = list2.Distinct().Average();
                    string text = xAxis.ScaleConfigurator.Title.Text;
                    string text2 = depthAxis.ScaleConfigurator.Title.Text;
                    string text3 = yAxis.ScaleConfigurator.Title.Text;
                    string value = string.Empty;
                    string value2 = string.Empty;
                    // For analysis-date inputs the coordinate is read as an OLE Automation date.
                    // Otherwise it is formatted as a number with the invariant culture.
                    if (ChartViewModel.XAxisInput.InputParameter == InputParameterType.AnalisysDate)
                    {
                        value = DateTime.FromOADate(num3).ToString(TextDecoder.LookupString(1020528883, 3, 6));
                    }
                    else
                    {
                        value = num3.ToString(ctlGreeksHistogram.ႷႷ(null, 1713410015, 3, 8), CultureInfo.InvariantCulture);
                    }
                    if (ChartViewModel.DepthAxisInput.InputParameter == InputParameterType.AnalisysDate)
                    {
                        value2 = DateTime.FromOADate(num2).ToString(TextDecoder.LookupString(1020528886, 1, 3));
                    }
                    else
                    {
                        value2 = num2.ToString(ctlGreeksHistogram.ႷႷ(null, 1713410001, 0, 6), CultureInfo.InvariantCulture);
                    }
                    // The arguments are the Y axis title and mean value, then the X axis title and
                    // value, then the depth axis title and value.
                    ChartViewModel.InfoLabel.Text = string.Format(IxroLio.Portfolio.Properties.Resources.DecodeString(2, 1854806300, 14L), text3, num.ToString(ctlGreeksHistogram.Ⴄ(9, 5, 456480144), CultureInfo.InvariantCulture), text, value, text2, value2);
                }
            }
            catch (Exception exception)
            {
                // The error is logged and not rethrown, so a failure never stops the timer from
                // starting again.
                zalneBex.Logger.Iceberg.Error(exception);
            }
            finally
            {
                refreshTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Sets predefined projection 15, zoom 100 and a location of 10% of the parent on both
        /// axes. The cast requires Charts[0] to be an NDockPanel. Unlike ApplyProjection,
        /// exceptions in these steps are not caught.
        /// </summary>
        public void ResetChartLayout()
        {
            ApplyProjection((PredefinedProjection)15);
            chartControl.Charts[0].Projection.Zoom = 100f;
            NLength unit = new NLength(10f, NRelativeUnit.ParentPercentage);
            NLength unit2 = new NLength(10f, NRelativeUnit.ParentPercentage);
            ((NDockPanel)chartControl.Charts[0]).Location = new NPointL(unit, unit2);
        }

        public void ApplyProjection(PredefinedProjection projection)
        {
            try
            {
                NProjection chartProjection = chartControl.Charts[0].Projection as NProjection;
                if (chartProjection != null)
                {
                    // The control is only refreshed when the projection is an NProjection. Any
                    // exception from these steps is ignored without being logged.
                    chartProjection.SetPredefinedProjection(projection);
                    chartControl.Refresh();
                }
            }
            catch
            {
            }
        }

        public void ResetTools()
        {
            // Passing null removes all controller tools and adds none.
            AddDragTool(null);
            this.ChartViewModel.Cursor = Chart3DTool.None;
        }

        public void AddDragTool(NDragTool tool)
        {
            try
            {
                // Every tool on the controller is removed, not only drag tools, so at most the
                // given tool is left afterwards.
                if (chartControl.Controller.Tools.Count > 0)
                {
                    chartControl.Controller.Tools.Clear();
                }
                if (tool != null)
                {
                    chartControl.Controller.Tools.Add(tool);
                }
            }
            catch (Exception exception)
            {
                zalneBex.Logger.Iceberg.Error(exception);
            }
        }
    }
}
