/*
 * Manages the result chart on the analyzer form: clearing it back to one empty series, placing
 * crosshair cursors on click, highlighting the hovered data point and showing its text in the
 * first title, and undoing zoom. ResetChart calls ResetZoom first, so a cleared chart also drops
 * any zoom and hides ResetZoomButton. Every method works on Chart1 and its first chart area, which
 * must exist.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.VisualBasic.CompilerServices;

namespace beeOptimizer
{
    public partial class ResultAnalyzer : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Clears the chart down to an empty Series[0], so at least one series must exist. Legend
        /// items, strip lines and titles are cleared as well.
        /// </summary>
        public void ResetChart()
        {
            int i;
            ResetZoom();
            if (Chart1.Series.Count > 1)
            {
                // Series are removed from the highest index down to 1, so the remaining indices
                // never shift while the loop runs; with 3 series it removes index 2, then 1.
                i = checked(Chart1.Series.Count - 1);
                while (i >= 1)
                {
                    Chart1.Series.RemoveAt(i);
                    i = checked(i + -1);
                }
            }

            if (Chart1.Legends.Count > 0)
            {
                Chart1.Legends[0].CustomItems.Clear();
            }

            Chart1.Series[0].Points.Clear();
            Chart1.Series[0].CustomProperties = "";
            Chart1.Series[0].CustomProperties = "";
            if (Chart1.Series.Count > 1)
            {
                i = checked(Chart1.Series.Count - 1);
                while (i >= 1)
                {
                    Chart1.Series.RemoveAt(i);
                    i = checked(i + -1);
                }
            }

            Chart1.ChartAreas[0].AxisY.StripLines.Clear();
            Chart1.ChartAreas[0].AxisX.StripLines.Clear();
            // Setting NaN returns the Y axis to its automatic crossing position.
            Chart1.ChartAreas[0].AxisY.Crossing = double.NaN;
            Chart1.Titles.Clear();
        }

        private void Chart1_MouseDown(object sender, MouseEventArgs e)
        {
            // A click on the plotting area or the gridlines enables both cursors and moves them to
            // the clicked pixel. A click anywhere else moves the cursors to double.MinValue and
            // disables them.
            HitTestResult obj = Chart1.HitTest(e.X, e.Y);
            if (obj.ChartElementType == ChartElementType.PlottingArea || obj.ChartElementType == ChartElementType.Gridlines)
            {
                Chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
                Chart1.ChartAreas[0].CursorY.IsUserEnabled = true;
                Chart1.ChartAreas[0].CursorX.SetCursorPixelPosition(e.Location, false);
                Chart1.ChartAreas[0].CursorY.SetCursorPixelPosition(e.Location, false);
            }
            else
            {
                Chart1.ChartAreas[0].CursorX.Position = double.MinValue;
                Chart1.ChartAreas[0].CursorY.Position = double.MinValue;
                Chart1.ChartAreas[0].CursorX.IsUserEnabled = false;
                Chart1.ChartAreas[0].CursorY.IsUserEnabled = false;
            }
        }

        private void Chart1_MouseMove(object sender, MouseEventArgs e)
        {
            // Hover highlighting runs only when no mouse button is held, so dragging a selection
            // leaves the markers unchanged.
            if (e.Button != MouseButtons.None)
            {
                return;
            }

            HitTestResult obj = null;
            bool flag = false;
            try
            {
                // If HitTest throws, the flag sends control to the reset branch below, and the
                // Visual Basic project error state is set and then cleared.
                obj = Chart1.HitTest(e.X, e.Y);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                flag = true;
                ProjectData.ClearProjectError();
            }

            if (!flag)
            {
                if (obj.ChartElementType == ChartElementType.DataPoint)
                {
                    // PointIndex is taken as an index into the series that was hit.
                    DataPoint dataPoint = obj.Series.Points[obj.PointIndex];
                    // The first title shows the text of a TagPerPoints tag. Points with any other
                    // tag keep the current title text.
                    if (dataPoint.Tag is TagPerPoints)
                    {
                        TagPerPoints tagPerPoints = (TagPerPoints)dataPoint.Tag;
                        Chart1.Titles[0].Text = tagPerPoints.Testo;
                    }

                    Chart1.Cursor = Cursors.Hand;
                    // The hovered point grows from marker size 6 to 8. Moving off it restores size
                    // 6, but only for points in Series[0].
                    dataPoint.MarkerSize = 8;
                    dataPoint.MarkerBorderWidth = 1;
                    return;
                }

                Chart1.Cursor = Cursors.Default;
                if (Chart1.Titles.Count > 0)
                {
                    Chart1.Titles[0].Text = "#";
                }

                if (Chart1.Series.Count > 0)
                {
                    foreach (DataPoint current in Chart1.Series[0].Points)
                    {
                        current.MarkerSize = 6;
                        current.MarkerBorderWidth = 1;
                    }
                }
            }
            else
            {
                Chart1.Cursor = Cursors.Default;
                Chart1.Titles[1].Text = "#";
                foreach (DataPoint current2 in Chart1.Series[0].Points)
                {
                    current2.MarkerSize = 6;
                    current2.MarkerBorderColor = Color.Green;
                    current2.MarkerBorderWidth = 1;
                }
            }
        }

        private void ResetZoom()
        {
            // ZoomReset(100) unwinds up to 100 nested zoom levels. Setting the selection bounds to
            // NaN clears the X range selection.
            Chart1.ChartAreas[0].AxisX.ScaleView.ZoomReset(100);
            Chart1.ChartAreas[0].AxisY.ScaleView.ZoomReset(100);
            Chart1.ChartAreas[0].CursorX.SelectionStart = double.NaN;
            Chart1.ChartAreas[0].CursorX.SelectionEnd = double.NaN;
            ResetZoomButton.Visible = false;
        }
    }
}
