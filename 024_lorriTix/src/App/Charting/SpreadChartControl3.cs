/*
 * Handles how the user works with the three-series spread chart that LoadPairSeries fills: mouse
 * movement, painting, zoom, the legend and clicks. OnChartMouseMove turns the cursor position into
 * a point index, fills the crosshair readout and stores the mouse pixel position. OnChartPaint
 * later reads that position to draw the crosshair, after the logo and the last-value markers.
 * Mouse-move and paint work only after LoadPairSeries has set isLoaded. Zoom changes, zoom resets
 * and cursor moves are passed on to delegates registered through the Add and Remove handler
 * methods.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using zalneBex;
using DataVisualization = System.Windows.Forms.DataVisualization;

namespace App.Charting
{
    /// <summary>
    /// The chart monitor.
    /// </summary>
    internal sealed partial class SpreadChartControl3 : UserControl
    {
        /// <summary>
        /// Static, so it is shared by every chart instance. LoadPairSeries compares a new error
        /// message with it and shows a dialog only when the message differs from the last one
        /// shown.
        /// </summary>
        private static string lastErrorMessage = string.Empty;

        /// <summary>
        /// The crosshair readout. OnChartMouseMove fills it with the date and the three series
        /// values, OnChartPaint draws it, and ApplyTemplate sets its background colour.
        /// </summary>
        private readonly beeUI.CrossHairHelper crossHair;
        /// <summary>
        /// When false, mouse movement does not move the cursors, OnChartPaint skips the crosshair,
        /// and SetCursorX parks the cursor below the axis minimum.
        /// </summary>
        public bool ShowCrosshair;
        /// <summary>
        /// The last mouse pixel position over the chart. The value -1 means the mouse has left, and
        /// OnChartPaint then skips the crosshair.
        /// </summary>
        private int mouseX;
        private int mouseY;
        /// <summary>
        /// Series[2], on the secondary Y axis. Toggling it through the legend also flips
        /// ForceRightAxisLabel on the other two markers.
        /// </summary>
        private readonly DataVisualization.Charting.Series spreadSeries;
        private DataVisualization.Charting.Series primarySeries;
        private DataVisualization.Charting.Series secondarySeries;
        /// <summary>
        /// Taken in the constructor. LoadPairSeries compares it with the calling thread and
        /// re-enters itself through Invoke when they differ.
        /// </summary>
        private readonly int ownerThreadId;
        /// <summary>
        /// One marker per series, each bound to its series and to chart area 0. OnChartPaint draws
        /// a marker only while its series is enabled.
        /// </summary>
        private readonly beeUI.LastValueMarker indexed0Marker;
        private beeUI.LastValueMarker indexed1Marker;
        private beeUI.LastValueMarker spreadMarker;
        /// <summary>
        /// Set by LoadPairSeries before its checks, so it can hold a pair that was rejected.
        /// OnChartCustomizeLegend reads its template for text colours.
        /// </summary>
        private lorriTix.CointegrationPair pair;
        /// <summary>
        /// The colour of the date row in the crosshair. It starts as White and ApplyTemplate
        /// replaces it with the template's foreground colour.
        /// </summary>
        private Color crosshairColor;
        /// <summary>
        /// Chooses which resource text labels the date row of the crosshair readout.
        /// </summary>
        private bool keepSelection;
        /// <summary>
        /// Set to true by LoadPairSeries once a pair passes its checks. Mouse-move and painting do
        /// nothing until then.
        /// </summary>
        private bool isLoaded;
        /// <summary>
        /// Changed only through the Add and Remove methods, which use a compare-exchange loop so
        /// that concurrent subscriptions are not lost.
        /// </summary>
        private lorriTix.ctlSpreadViewComplete.TGenericChartOnMouseMove onMouseMove;
        private lorriTix.ctlSpreadViewComplete.TGenericChartZoomIn onZoomIn;
        private lorriTix.ctlSpreadViewComplete.TGenericChartResetZoom onResetZoom;

        private void OnChartClick(object c, EventArgs e)
        {
        }

        private void OnChartAxisViewChanged(object c, DataVisualization.Charting.ViewEventArgs e)
        {
            try
            {
                // Only the horizontal axis is reported. Zooming either vertical axis changes
                // nothing for subscribers.
                if (e.Axis.AxisName != DataVisualization.Charting.AxisName.X)
                {
                    return;
                }

                // Sends the new start and end of the view. Because the series are X-indexed these
                // are point positions, for example NewPosition 10 and NewSize 25 give (10, 35).
                this.onZoomIn?.Invoke(this, e.NewPosition, e.NewPosition + e.NewSize);
            }
            catch (Exception exception)
            {
                Logger.Overspread.Error(exception);
            }
        }

        private void OnResetZoomButtonClick(object c, EventArgs e)
        {
            try
            {
                // The local view is reset first, and then subscribers are told.
                this.ResetZoom();

                this.onResetZoom?.Invoke(this);
            }
            catch (Exception exception)
            {
                Logger.Overspread.Error(exception);
            }
        }

        /// <summary>
        /// Zooms the horizontal axis to the given range.
        /// </summary>
        /// <param name="start">Start of the range</param>
        /// <param name="end">End of the range</param>
        public void ZoomToRange(double start, double end)
        {
            try
            {
                // An empty or inverted range, such as (5, 5) or (8, 3), is only logged at debug
                // level and leaves the view unchanged.
                if (start >= end)
                {
                    Logger.Overspread.Debug(string.Format("{0} - {1}", start, end));
                    return;
                }

                // Only the X axis is zoomed. The reset button is shown so that the user can undo
                // it.
                this.SpreadChart.ChartAreas[0].AxisX.ScaleView.Zoom(start, end);
                this.ResetZoomButton.Visible = true;
            }
            catch (Exception exception)
            {
                Logger.Overspread.Error(exception);
            }
        }

        public void ResetZoom()
        {
            try
            {
                this.ResetZoomButton.Visible = false;
                // Forces an immediate repaint of the control before the axis views are reset.
                this.Invalidate();
                this.Refresh();

                // ZoomReset(0) clears every saved zoom level on each axis, not just the last one.
                this.SpreadChart.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
                this.SpreadChart.ChartAreas[0].AxisY.ScaleView.ZoomReset(0);
                this.SpreadChart.ChartAreas[0].AxisY2.ScaleView.ZoomReset(0);
            }
            catch (Exception exception)
            {
                Logger.Overspread.Error(exception);
            }
        }

        private void OnChartMouseMove(object c, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Before data is loaded there is nothing to read out or report.
                if (!this.isLoaded)
                {
                    return;
                }

                var location = new PointF(e.X, e.Y);

                // With the crosshair off, CursorX.Position keeps the value from the last move or
                // from SetCursorX, and the readout below still updates.
                if (this.ShowCrosshair)
                {
                    this.SpreadChart.ChartAreas[0].CursorX.SetCursorPixelPosition(location, true);
                    this.SpreadChart.ChartAreas[0].CursorY.SetCursorPixelPosition(location, false);
                }

                var series0 = this.SpreadChart.Series[0];
                var series1 = this.SpreadChart.Series[1];
                var series2 = this.SpreadChart.Series[2];

                if ((series0 == null) || (series1 == null) || (series2 == null))
                {
                    return;
                }

                // NaN means the cursor has no position yet, so there is no point to read.
                double xPosition = this.SpreadChart.ChartAreas[0].CursorX.Position;
                if (double.IsNaN(xPosition))
                {
                    return;
                }

                int pointCount = series0.Points.Count;
                // X-indexed points sit at positions 1, 2, 3 and so on, so 1 is subtracted. For
                // example, position 3.4 gives index 2 (the third point), and 3.5 gives
                // Math.Round(2.5) = 2 under banker's rounding.
                int index = (int)Math.Round(xPosition - 1d);
                if (index < 0 || index >= pointCount)
                {
                    return;
                }

                // The X value is stored as an OLE Automation date because XValueType is DateTime,
                // so FromOADate converts it back. The same index is valid for all three series
                // because LoadPairSeries adds their points in lockstep.
                DateTime date = DateTime.FromOADate(series0.Points[index].XValue);
                double indexed0Value = series0.Points[index].YValues[0];
                double indexed1Value = series1.Points[index].YValues[0];
                double spreadValue = series2.Points[index].YValues[0];

                if (this.keepSelection)
                {
                    this.crossHair.AddOrUpdate(lorriTix.Resources.Controls.Common.GetDescription(), this.crosshairColor, date.ToString(string.Empty));
                }
                else
                {
                    this.crossHair.AddOrUpdate(lorriTix.Resources.Controls.Common.GetText(), this.crosshairColor, date.ToString(string.Empty));
                }

                this.crossHair.AddOrUpdate(series0.Name, series0.Color, indexed0Value, 2);
                this.crossHair.AddOrUpdate(series1.Name, series1.Color, indexed1Value, 2);
                this.crossHair.AddOrUpdate(series2.Name, series2.Color, spreadValue, 2);

                // Stored for OnChartPaint, which draws the crosshair at this pixel position.
                this.mouseX = e.X;
                this.mouseY = e.Y;

                // Subscribers get axis positions, not pixels.
                this.onMouseMove?.Invoke(this, xPosition, this.SpreadChart.ChartAreas[0].CursorY.Position);
            }
            catch (Exception exception)
            {
                Logger.Overspread.Error(exception);
            }
        }

        /// <summary>
        /// Called when the mouse leaves the chart.
        /// </summary>
        private void OnChartMouseLeave(object c, EventArgs e)
        {
            double margin;
            double xMargin;

            try
            {
                // -1 tells OnChartPaint that the mouse is outside, so no crosshair is drawn.
                this.mouseX = -1;
                this.mouseY = -1;

                // Each cursor is placed one unit below the minimum of the axis it follows. This
                // moves it off the plot and hides it; for example, an X minimum of 1 puts the
                // cursor at 0.
                if (this.SpreadChart.ChartAreas[0].CursorX.AxisType == DataVisualization.Charting.AxisType.Primary)
                {
                    xMargin = this.SpreadChart.ChartAreas[0].AxisX.Minimum;
                }
                else
                {
                    xMargin = this.SpreadChart.ChartAreas[0].AxisX2.Minimum;
                }

                if (this.SpreadChart.ChartAreas[0].CursorY.AxisType == DataVisualization.Charting.AxisType.Primary)
                {
                    margin = this.SpreadChart.ChartAreas[0].AxisY.Minimum;
                }
                else
                {
                    margin = this.SpreadChart.ChartAreas[0].AxisY2.Minimum;
                }

                this.SpreadChart.ChartAreas[0].CursorX.SetCursorPosition(xMargin - 1);
                this.SpreadChart.ChartAreas[0].CursorY.SetCursorPosition(margin - 1);

                // NaN for both coordinates tells subscribers that there is no cursor position.
                this.onMouseMove?.Invoke(this, double.NaN, double.NaN);
            }
            catch (Exception exception)
            {
                Logger.Overspread.Error(exception);
            }
        }

        private void OnChartPaint(object c, PaintEventArgs e)
        {
            int x, y, w, h;

            try
            {
                // paints the logo in the top right corner of the area
                Graphics graphics = e.Graphics;
                // The logo is drawn before the DesignMode and isLoaded checks, so it appears even
                // on an empty chart. It sits 32 px from the right edge and 8 px from the top,
                // matching the area OnChartMouseUp treats as the logo.
                Image image = lorriTix.Resources.Controls.Common.GetIcon();
                Rectangle clipRectangle = e.ClipRectangle;
                graphics.DrawImage(image, new Point(clipRectangle.Right - 32, 8));

                if (this.DesignMode)
                {
                    return;
                }

                if (!this.isLoaded)
                {
                    return;
                }

                var chartArea = this.SpreadChart.ChartAreas[0];
                Size clientSize = this.SpreadChart.ClientSize;

                // ChartArea.Position is in percent of the chart, and InnerPlotPosition is in
                // percent of the chart area. For example, a width of 800 with Position.Width 90
                // gives areaWidth 720, and InnerPlotPosition.X 10 then gives x = 72.
                int areaX = (int)Math.Round(chartArea.Position.X * clientSize.Width / 100d, 0);
                int areaWidth = (int)Math.Round(chartArea.Position.Width * clientSize.Width / 100d, 0);
                int areaHeight = (int)Math.Round(chartArea.Position.Height * clientSize.Height / 100d, 0);

                x = (int)Math.Round(chartArea.InnerPlotPosition.X * areaWidth / 100d, 0);
                w = (int)Math.Round(chartArea.InnerPlotPosition.Width * areaWidth / 100d, 0);
                y = (int)Math.Round(chartArea.InnerPlotPosition.Y * areaHeight / 100d, 0);
                h = (int)Math.Round(chartArea.InnerPlotPosition.Height * areaHeight / 100d, 0);

                // This rectangle is relative to the chart area's origin, and its left offset is
                // passed to the markers separately as areaX.
                Rectangle hitRect = new Rectangle(x, y, w, h);

                // Indexed0 paints marker
                if (this.primarySeries.Enabled)
                {
                    this.indexed0Marker.Paint(e.Graphics, this.Font, hitRect, areaX);
                }

                // Indexed1 paints marker
                if (this.secondarySeries.Enabled)
                {
                    this.indexed1Marker.Paint(e.Graphics, this.Font, hitRect, areaX);
                }

                // Spread paints marker
                if (this.spreadSeries.Enabled)
                {
                    this.spreadMarker.Paint(e.Graphics, this.Font, hitRect, areaX);
                }

                // The crosshair needs ShowCrosshair on and a stored mouse position; a mouse
                // position of -1 after OnChartMouseLeave stops it.
                if (!this.ShowCrosshair || this.mouseX < 0 || this.mouseY < 0)
                {
                    return;
                }

                this.crossHair.Paint(e.Graphics, e.ClipRectangle, this.Font, this.ForeColor, this.mouseX, this.mouseY, hitRect);
            }
            catch (Exception exception)
            {
                Logger.Overspread.Error(exception);
            }
        }

        /// <summary>
        /// Draws the up level, down level and zero lines on the secondary vertical axis.
        /// </summary>
        /// <param name="priceMaximumZoomIn">Up level</param>
        /// <param name="backtestAreaZero">Down level</param>
        /// <param name="templates">Template with the colours</param>
        public void DrawStripLines(double priceMaximumZoomIn, double backtestAreaZero, lorriTix.SpreadViewTemplate templates)
        {
            try
            {
                if (templates == null)
                {
                    // Without a template there are no colours, so no lines are added.
                    return;
                }

                // A strip line with no Interval and no StripWidth is drawn once, as a border line
                // at its IntervalOffset. Each call appends three such lines to AxisY2, and
                // existing strip lines are not cleared here.
                DataVisualization.Charting.StripLine stripLine = new DataVisualization.Charting.StripLine();
                DataVisualization.Charting.StripLine stripLine2 = new DataVisualization.Charting.StripLine();
                DataVisualization.Charting.StripLine stripLine3 = new DataVisualization.Charting.StripLine();

                // the up level line
                stripLine.BorderColor = templates.upLevelColor;
                stripLine.BorderWidth = 2;
                stripLine.IntervalOffset = priceMaximumZoomIn;

                // the down level line
                stripLine2.BorderColor = templates.downLevelColor;
                stripLine2.BorderWidth = 2;
                stripLine2.IntervalOffset = backtestAreaZero;

                // the zero line
                stripLine3.BorderColor = templates.foregroundColor;
                stripLine3.BorderWidth = 2;
                stripLine3.IntervalOffset = 0.0;

                this.SpreadChart.ChartAreas[0].AxisY2.StripLines.Add(stripLine);
                this.SpreadChart.ChartAreas[0].AxisY2.StripLines.Add(stripLine2);
                this.SpreadChart.ChartAreas[0].AxisY2.StripLines.Add(stripLine3);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        private void OnChartCustomizeLegend(Object sender, DataVisualization.Charting.CustomizeLegendEventArgs e)
        {
            try
            {
                // Without the pair's template there are no text colours, so the chart keeps its
                // default legend.
                if (e == null)
                    return;
                if (e.LegendItems == null)
                    return;
                if (this.pair == null)
                    return;
                if (this.pair.template == null)
                    return;

                // The legend is rebuilt from every series, including disabled ones. Disabled
                // series get the template's disabled text colour, so they stay visible and can be
                // clicked to turn them back on.
                e.LegendItems.Clear();
                foreach (DataVisualization.Charting.Series aSeries in this.SpreadChart.Series)
                {
                    string name = aSeries.LegendText;
                    if (string.IsNullOrEmpty(name))
                    {
                        name = aSeries.Name;
                    }

                    DataVisualization.Charting.LegendItem legendItem = new DataVisualization.Charting.LegendItem();
                    legendItem.BackGradientStyle = aSeries.BackGradientStyle;
                    legendItem.BackHatchStyle = aSeries.BackHatchStyle;
                    legendItem.BackImageTransparentColor = aSeries.BackImageTransparentColor;
                    legendItem.BackSecondaryColor = aSeries.BackSecondaryColor;
                    legendItem.BorderColor = aSeries.BorderColor;
                    legendItem.BorderDashStyle = aSeries.BorderDashStyle;
                    legendItem.BorderWidth = aSeries.BorderWidth;
                    legendItem.Color = aSeries.Color;

                    // Area series show a filled rectangle and all other types show a line. All
                    // three series set up at initialisation are line charts.
                    if (aSeries.ChartType == DataVisualization.Charting.SeriesChartType.Area)
                    {
                        legendItem.ImageStyle = DataVisualization.Charting.LegendImageStyle.Rectangle;
                    }
                    else
                    {
                        legendItem.ImageStyle = DataVisualization.Charting.LegendImageStyle.Line;
                    }

                    legendItem.MarkerBorderColor = aSeries.MarkerBorderColor;
                    legendItem.MarkerBorderWidth = aSeries.MarkerBorderWidth;
                    legendItem.MarkerColor = aSeries.MarkerColor;
                    legendItem.MarkerImageTransparentColor = aSeries.MarkerImageTransparentColor;
                    legendItem.MarkerSize = aSeries.MarkerSize;
                    legendItem.MarkerStyle = aSeries.MarkerStyle;
                    // OnChartMouseUp uses SeriesName to find the series behind a clicked legend
                    // item.
                    legendItem.SeriesName = aSeries.Name;
                    legendItem.ToolTip = name;

                    legendItem.Cells.Add(DataVisualization.Charting.LegendCellType.SeriesSymbol,
                                string.Empty, ContentAlignment.MiddleCenter);

                    DataVisualization.Charting.LegendCell cell1 = new DataVisualization.Charting.LegendCell();
                    cell1.Alignment = ContentAlignment.MiddleLeft;
                    cell1.BackColor = System.Drawing.Color.Transparent;
                    cell1.CellType = DataVisualization.Charting.LegendCellType.Text;
                    cell1.Font = this.Font;

                    if (aSeries.Enabled)
                    {
                        cell1.ForeColor = this.pair.template.foregroundColor;
                    }
                    else
                    {
                        cell1.ForeColor = this.pair.template.disabledTextColor;
                    }

                    cell1.Text = name;

                    legendItem.Cells.Add(cell1);
                    e.LegendItems.Add(legendItem);
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        private void OnChartMouseUp(object c, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // The button tracks whether any axis is zoomed, whether from a drag selection
                // enabled on both cursors or from ZoomToRange.
                this.ResetZoomButton.Visible =
                    this.SpreadChart.ChartAreas[0].AxisX.ScaleView.IsZoomed ||
                    this.SpreadChart.ChartAreas[0].AxisY.ScaleView.IsZoomed ||
                    this.SpreadChart.ChartAreas[0].AxisY2.ScaleView.IsZoomed;

                // The button visibility above is updated for any mouse button, but the checks
                // below run only for the left button.
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                // a click on the logo opens the web site
                if (e.X >= this.SpreadChart.ClientRectangle.Right - 32 && e.Y < 32)
                {
                    string url;
                    // The address opened depends on whether the current language is English.
                    if (MarketOrderGrid.GetCurrentLanguage(989, '\u03A4') == calneVo.LanguageSettings.Language.English)
                    {
                        url = "https://www.vendor.example/";
                    }
                    else
                    {
                        url = "https://www.vendor.example/localized/";
                    }

                    // Process.Start with an address opens it in the default handler, and the click
                    // ends here without a legend hit test.
                    System.Diagnostics.Process.Start(url);
                    return;
                }

                // a click on a legend item toggles its series
                DataVisualization.Charting.HitTestResult hit = this.SpreadChart.HitTest(e.X, e.Y);
                // Only a click on a legend item toggles a series. A click anywhere else on the
                // chart ends here.
                if (hit == null || hit.ChartElementType != DataVisualization.Charting.ChartElementType.LegendItem)
                {
                    return;
                }

                DataVisualization.Charting.LegendItem legendItem = hit.Object as DataVisualization.Charting.LegendItem;
                if (legendItem == null)
                {
                    return;
                }

                DataVisualization.Charting.Series series = this.SpreadChart.Series[legendItem.SeriesName];
                if (series == null)
                {
                    return;
                }

                // A disabled series is hidden from the plot, and OnChartPaint then skips its
                // marker.
                series.Enabled = !series.Enabled;
                if (series != this.spreadSeries)
                {
                    return;
                }

                // Both index markers' ForceRightAxisLabel follows whether the spread series is
                // enabled.
                this.indexed0Marker.ForceRightAxisLabel = series.Enabled;
                this.indexed1Marker.ForceRightAxisLabel = series.Enabled;
            }
            catch (Exception exception)
            {
                Logger.Overspread.Error(exception);
            }
        }
    }
}
