/*
 * Rebuilds the chart's price series and band series from two dated sources, the generator's
 * display data and the forward curve's, on the UI thread. Both series are cleared and refilled in
 * one pass. The date range is tracked across both sources, and the X axis bounds are reset to NaN
 * so the chart computes them again. Band points with a NaN edge are marked empty. Callouts are
 * added or refreshed afterwards, depending on which source exists.
 */
using zalneBex;
using System;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace App.ForwardCurves
{
    internal sealed partial class ForwardCurveChartControl : System.Windows.Forms.UserControl
    {
        void RebuildCurveSeries()
        {
            if (ControlHelpers.CheckControlState(this, 734, 641)) return;

            // A call from another thread is handed to the UI thread through Invoke, which blocks
            // until RunThirdPass has run there; this call then returns without rebuilding anything
            // itself.
            if (Thread.CurrentThread.ManagedThreadId != mainThreadId)
            {
                this.Invoke(new MethodInvoker(RunThirdPass));
                return;
            }

            if (state.PriceSeries == null || curveSeries == null) return;

            // Min starts at MaxValue and max at MinValue so the first kept point sets both; if no
            // point is added, they stay inverted.
            state.MinDate = DateTime.MaxValue;
            state.MaxDate = DateTime.MinValue;
            state.Chart.ChartAreas[0].AxisX.Minimum = double.NaN;
            state.Chart.ChartAreas[0].AxisX.Maximum = double.NaN;

            // Suspending both collections avoids a redraw after every added point, and the finally
            // block resumes them even when filling throws.
            state.PriceSeries.Points.SuspendUpdates();
            curveSeries.Points.SuspendUpdates();

            try
            {
                state.PriceSeries.Points.Clear();
                curveSeries.Points.Clear();

                if (state.Generator != null && state.Generator.DisplayData != null && state.Generator.DisplayData.Count > 0)
                {
                    foreach (var p in state.Generator.DisplayData)
                    {
                        // An entry with a null value adds no point and does not widen the date
                        // range.
                        if (p.Value == null) continue;

                        var dt = p.Key;
                        if (dt < state.MinDate) state.MinDate = dt;
                        if (dt > state.MaxDate) state.MaxDate = dt;

                        var price = p.Value.Price;

                        state.PriceSeries.Points.AddXY(dt, price);

                        // The band point carries two Y values, top first and bottom second, passed
                        // as one object array.
                        object[] bb = new object[2];
                        bb[0] = p.Value.BollingerTop;
                        bb[1] = p.Value.BollingerBottom;
                        int i = curveSeries.Points.AddXY(dt, bb);
                        if (i >= 0)
                        {
                            var point = curveSeries.Points[i];
                            // With a top of 105.2 and a bottom of NaN, the point keeps its date in
                            // the series but is marked empty, so the band shows a gap there.
                            if (point != null && (double.IsNaN(p.Value.BollingerTop) || double.IsNaN(p.Value.BollingerBottom)))
                            {
                                point.IsEmpty = true;
                            }
                        }
                    }
                }

                // Forward curve points are appended after the generator's into the same two
                // series, so a date found in both sources gets two points.
                if (forwardCurve != null && forwardCurve.DisplayData != null && forwardCurve.DisplayData.Count > 0)
                {
                    foreach (var p in forwardCurve.DisplayData)
                    {
                        if (p.Value == null) continue;

                        var dt = p.Key;
                        if (dt < state.MinDate) state.MinDate = dt;
                        if (dt > state.MaxDate) state.MaxDate = dt;

                        var price = p.Value.Price;

                        state.PriceSeries.Points.AddXY(dt, price);

                        object[] bb = new object[2];
                        bb[0] = p.Value.BollingerTop;
                        bb[1] = p.Value.BollingerBottom;
                        int i = curveSeries.Points.AddXY(dt, bb);
                        if (i >= 0)
                        {
                            var point = curveSeries.Points[i];
                            if (point != null && (double.IsNaN(p.Value.BollingerTop) || double.IsNaN(p.Value.BollingerBottom)))
                            {
                                point.IsEmpty = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and swallowed, and the series keep whatever points were
                // added before it.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                state.PriceSeries.Points.ResumeUpdates();
                curveSeries.Points.ResumeUpdates();
            }

            // Callouts run only after updates resume, so they see the fully filled series.
            if (state.Generator != null)
                AddDateCallouts();

            if (forwardCurve != null)
                RefreshCalloutAnnotations();
        }
    }
}
