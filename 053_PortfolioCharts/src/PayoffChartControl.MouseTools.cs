/*
 * Handles mouse input and tool selection for a 3D payoff surface shown in a Nevron chart control.
 * Wheel events change the projection zoom within fixed bounds, and mouse down and up set and clear
 * the host window's IsInteracting flag. Mouse moves record the pointer in dragOrigin only while no
 * interaction is flagged. A handler tied to the host's RedrawTimer consumes that point, hit-tests
 * the surface and writes the hovered triangle's averaged coordinates to the status label. The
 * public methods reset the view, apply a predefined projection, and swap the active drag tool
 * while tracking it in chart3DTool.
 */
using calneVo;
using zalneBex;
using elbeRen;
using galdaLio;
using DevComponents.DotNetBar;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;
using Nevron.Chart;
using Nevron.Chart.Windows;
using Nevron.GraphicsCore;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using PayoffRange = galdaLio.Analysis.PayoffRange;

namespace PortfolioCharts
{
    using galdaLio.Analysis;
    internal sealed partial class PayoffChartControl : UserControl
    {
        #region Methods

        /// <summary>
        /// Returns a copy of the range with MinValue and MaxValue multiplied by m and every other
        /// property copied unchanged; for example -10 to 20 scaled by 2 becomes -20 to 40. A null
        /// range yields null.
        /// </summary>
        private static PayoffRange ScalePayoffRange(double m, PayoffRange s)
        {
            if (s == null)
                return null;

            double item;
            double maxValue;

            item = s.MinValue * m;
            maxValue = s.MaxValue * m;

            return new PayoffRange()

            {
                DefaultValue = s.DefaultValue,
                IsPercentage = s.IsPercentage,
                MaxValue = maxValue,
                MinValue = item,
                NumSteps = s.NumSteps,
                RoundedValues = s.RoundedValues,
            };
        }

        /// <summary>
        /// Zooms the first chart by ten percent of its current zoom per wheel notch, keeping the
        /// result between 50 and 200.
        /// </summary>
        private void OnChartMouseWheel(object m, MouseEventArgs s)
        {
            if (this.chartControl.Charts.Count < 1)
                return;

            NChart result = this.chartControl.Charts[0] as NChart;

            if (result == null)
                return;

            try
            {
                this.HostWindow.IsInteracting = true;

                // Delta / 120 is integer division, so a delta under 120 contributes nothing; at
                // zoom 100 one notch up gives 100 + 1 * 1 * 10 = 110, and one notch down gives 90.
                float zoom = result.Projection.Zoom + s.Delta / 120 * (result.Projection.Zoom / 100f) * 10f;

                if (zoom < 50f)
                {
                    zoom = 50f;
                }
                else if (zoom > 200f)
                {
                    zoom = 200f;
                }

                // The projection is written only when the clamped value differs, so wheeling at a
                // bound leaves the chart untouched.
                if (Math.Abs(zoom - result.Projection.Zoom) > float.Epsilon)
                {
                    result.Projection.Zoom = zoom;
                }
            }

            catch
            {
                // Any failure while zooming restores the default zoom of 100.
                result.Projection.Zoom = 100f;
            }

            finally
            {
                // Cleared whatever the outcome, so that mouse moves resume recording the pointer.
                this.HostWindow.IsInteracting = false;
            }
        }

        /// <summary>
        /// Positions seen during a drag or wheel interaction are not recorded, so they never feed
        /// the summary.
        /// </summary>
        private void OnChartMouseMove(object m, MouseEventArgs s)
        {
            if (this.HostWindow.IsInteracting)
                return;

            this.dragOrigin = new Point(s.X, s.Y);
        }

        private void OnChartMouseDown(object m, MouseEventArgs s)
        {
            this.HostWindow.IsInteracting = true;
        }

        private void OnChartMouseUp(object m, MouseEventArgs s)
        {
            this.HostWindow.IsInteracting = false;
        }

        /// <summary>
        /// (-1, -1) is the value UpdateSummaryLabel treats as no pending point.
        /// </summary>
        private void ResetDragOrigin(object m, EventArgs s)
        {
            this.dragOrigin = new Point(-1, -1);
        }

        /// <summary>
        /// Builds the status text for the surface point under the last recorded pointer position;
        /// any exception is logged and the timer is re-enabled in the finally block.
        /// </summary>
        private void UpdateSummaryLabel(object m, EventArgs s)
        {
            //stop timer and start again
            this.HostWindow.RedrawTimer.Enabled = false;

            try
            {
                NChart chart = this.chartControl.Charts[0] as NChart;

                if (chart == null)
                    return;

                NAxis xAxis = chart.Axis(StandardAxis.PrimaryX);
                if (xAxis == null)
                    return;

                NAxis depthAxis = chart.Axis(StandardAxis.Depth);
                if (depthAxis == null)
                    return;

                NAxis yAxis = chart.Axis(StandardAxis.PrimaryY);
                if (yAxis == null)
                    return;

                // Negative coordinates mean no new position has been recorded since the last
                // update, so nothing is recomputed.
                if (this.dragOrigin.X < 0)
                    return;

                if (this.dragOrigin.Y < 0)
                    return;

                Point origin = this.dragOrigin;

                // The point is consumed before the hit test, so each recorded position is
                // evaluated once even if a later step returns early.
                this.dragOrigin = new Point(-1, -1);

                NHitTestResult hitResult = this.chartControl.HitTest(origin.X, origin.Y);
                if (hitResult == null)
                    return;

                NSurfaceTriangle triangle = hitResult.Object as NSurfaceTriangle;
                if (triangle == null)
                {
                    // Clearing the label when the pointer is off the surface keeps stale values
                    // from showing.
                    this.statusLabel.Text = string.Empty;
                    return;
                }

                NTriangulatedSurfaceSeries series = chart.Series[0] as NTriangulatedSurfaceSeries;

                if (series == null)
                {
                    this.statusLabel.Text = string.Empty;
                    return;
                }

                // The triangle's three vertex indices select entries in the series; the Values
                // entries are averaged as a plain mean into num, which is shown beside the Y axis
                // title.
                double x = (double)series.Values[triangle.a1];
                double y = (double)series.Values[triangle.a];
                double z = (double)series.Values[triangle.a2];

                double num = (x + y + z) / 3.0;
                double num2 = double.NaN;
                double num3 = double.NaN;

                List<double> list = new List<double>(3)
                {
                    (double)series.ZValues[triangle.a1],
                    (double)series.ZValues[triangle.a],
                    (double)series.ZValues[triangle.a2]
                };

                List<double> list2 = new List<double>(3)
                {
                    (double)series.XValues[triangle.a1],
                    (double)series.XValues[triangle.a],
                    (double)series.XValues[triangle.a2]
                };

                // Duplicates are removed before averaging, so Z values of 1, 1 and 3 give (1 + 3)
                // / 2 = 2 rather than 5/3; num2 feeds the depth axis text and num3 the X axis
                // text.
                num2 = list.Distinct().Average();
                num3 = list2.Distinct().Average();

                string axisTitle1 = xAxis.ScaleConfigurator.Title.Text;
                string axisTitle2 = depthAxis.ScaleConfigurator.Title.Text;
                string axisTitle3 = yAxis.ScaleConfigurator.Title.Text;

                //Default texts
                string text1 = string.Empty;
                string text2 = string.Empty;

                //Is Time the X axis? 
                if (this.HostWindow.XAxisInput.InputParameter != InputParameterType.AnalisysDate)
                {
                    // When the axis input is AnalisysDate the value is an OLE Automation date and
                    // is shown as a date; otherwise it is formatted as a number.
                    text1 = num3.ToString(PortfolioWorkspaceControl.LookupStringB('\r', 7, 864652313), CultureInfo.InvariantCulture);
                }
                else
                {
                    text1 = DateTime.FromOADate(num3).ToString(ctlViewHistoryMesh.ResolveCachedText(8, 1365469638, typeof(ChartZoomPanel.Selectors)));
                }

                if (this.HostWindow.DepthAxisInput.InputParameter != InputParameterType.AnalisysDate)
                {
                    text2 = num2.ToString(PortfolioWorkspaceControl.LookupStringB('U', 8, 864652310), CultureInfo.InvariantCulture);
                }
                else
                {
                    text2 = DateTime.FromOADate(num2).ToString(ctlViewHistoryMesh.ResolveCachedText(3, 1365469645, typeof(GallalorImport.ImportRecord)));
                }

                // The six format arguments are, in order, the Y axis title and averaged value, the
                // X axis title and text, and the depth axis title and text.
                this.statusLabel.Text = string.Format(CorrelationPartControl.ResolveText(16, null, 1, 659709429), axisTitle3, num.ToString(HedgeHistoryPanel.DecodeString(null, 1, 1728778756, 'W'), CultureInfo.InvariantCulture), axisTitle1, text1, axisTitle2, text2);
            }

            catch (Exception value)
            {
                Logger.Iceberg.Error(value);
            }

            finally
            {
                //resume timer
                this.HostWindow.RedrawTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Restores the isometric view and a zoom of 100, and places the chart at 10 percent of the
        /// parent's size on both coordinates.
        /// </summary>
        public void ResetChartLayout()
        {
            this.SetProjection(PredefinedProjection.Isometric);
            ((NChart)this.chartControl.Charts[0]).Projection.Zoom = 100f;
            ((NDockPanel)this.chartControl.Charts[0]).Location = new NPointL(new NLength(10f, NRelativeUnit.ParentPercentage), new NLength(10f, NRelativeUnit.ParentPercentage));
        }

        /// <summary>
        /// Applies the given projection to the first chart and repaints; any failure is silently
        /// ignored.
        /// </summary>
        public void SetProjection(PredefinedProjection m)
        {
            try
            {
                ((NChart)this.chartControl.Charts[0]).Projection.SetPredefinedProjection(m);
                this.chartControl.Refresh();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Leaves no drag tool attached and sets the tracked tool to None.
        /// </summary>
        public void ClearTool()
        {
            this.SetDragTool((NDragTool)null);
            this.chart3DTool = Chart3DTool.None;
        }

        /// <summary>
        /// Removes every existing controller tool before adding the new one, so passing null just
        /// clears them; errors are logged rather than thrown.
        /// </summary>
        public void SetDragTool(NDragTool m)
        {
            try
            {
                if ((this.chartControl.Controller.Tools).Count > 0)
                    this.chartControl.Controller.Tools.Clear();
                if (m != null)
                    this.chartControl.Controller.Tools.Add((NTool)m);
            }
            catch (Exception value)
            {
                Logger.Iceberg.Error(value);
            }
        }

        public void UseTrackballTool()
        {
            // Each Use method creates a fresh tool, installs it through SetDragTool and records
            // the matching Chart3DTool value.
            NTrackballTool m = new NTrackballTool();
            this.SetDragTool(m);
            this.chart3DTool = Chart3DTool.Rotate;
        }

        public void UseZoomTool()
        {
            // Installs a zoom drag tool in place of whatever tool was active.
            NZoomTool m = new NZoomTool();
            this.SetDragTool(m);
            this.chart3DTool = Chart3DTool.Zoom;
        }

        public void UseOffsetTool()
        {
            // Installs an offset drag tool, tracked as Pan.
            NOffsetTool m = new NOffsetTool();
            this.SetDragTool(m);
            this.chart3DTool = Chart3DTool.Pan;
        }
        #endregion Methods
    }
}
