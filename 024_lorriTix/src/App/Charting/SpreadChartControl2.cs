/*
 * A WinForms user control that plots a spread series and its upper and lower limit series on one
 * date chart, draws a crosshair readout and last-value markers over it, and passes cursor and zoom
 * activity to subscribers through three events. Callers load data with AddSeriesPoints, which
 * rebuilds all three series and pads them with empty trailing points. The mouse handlers look up
 * the point under the cursor by index and store the mouse pixel position. The paint handler uses
 * that stored position and the chart area's percentage layout to draw the overlays. IsActive gates
 * cursor tracking and crosshair painting, and every event handler logs exceptions instead of
 * letting them escape.
 */
using calneVo;
using zalneBex;
using lorriTix;
using lorriTix.Resources.Classes;
using Filters = lorriTix.Resources.Classes.Filters;
using AssetInternalPosition = lorriTix.Resources.Classes.AssetInternalPosition;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Windows.Forms.DataVisualization.Charting;

namespace App.Charting
{
    internal sealed partial class SpreadChartControl2 : UserControl
    {
        /// <summary>
        /// Assigned only inside the constructor's try block, so it stays null if an earlier step
        /// there throws; ApplyTemplate checks for null, and the mouse handler relies on its own
        /// catch.
        /// </summary>
        private readonly beeUI.CrossHairHelper ChartCrosshairHelper;
        /// <summary>
        /// When false, mouse moves no longer move the cursors, SetCursorX parks the X cursor before
        /// the axis minimum, and Paint skips the crosshair; markers are still drawn.
        /// </summary>
        public bool IsActive;
        /// <summary>
        /// Copied from isEmptyGrid in AddSeriesPoints; it picks which description text and date
        /// format the crosshair's first line uses.
        /// </summary>
        private bool _multipleAssetsAndPeriods;
        /// <summary>
        /// Backing delegates for the three public events; the accessors below replace them with
        /// compare-and-swap, and each raiser copies the field to a local before invoking it.
        /// </summary>
        private ctlSpreadViewComplete.TGenericChartOnMouseMove HandlerGenericChartOnMouseMove;
        private ctlSpreadViewComplete.TGenericChartZoomIn HandlerGenericChartZoomIn;
        private ctlSpreadViewComplete.TGenericChartResetZoom HandlerGenericChartResetZoom;
        public Chart PriceChart;
        public ButtonX ResetZoomButton;
        /// <summary>
        /// One marker per series (indexes 0, 1 and 2), painted on every Paint call in that order.
        /// </summary>
        private beeUI.LastValueMarker _chartHighlightValuesHelper;
        private beeUI.LastValueMarker _markerSeries1;
        private beeUI.LastValueMarker _markerSeries2;
        private Color _foregroundColor;
        /// <summary>
        /// Last mouse position in chart client pixels; -1 in either coordinate means the mouse is
        /// outside the chart, and Paint then draws no crosshair.
        /// </summary>
        private int _graphicsMouseX;
        private int _graphicsMouseY;

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public SpreadChartControl2()
        {
            // Starting at -1 keeps the first paint from drawing a crosshair before the mouse has
            // moved over the chart.
            _graphicsMouseX = -1;
            _graphicsMouseY = -1;
            _foregroundColor = ZScoreBacktestResult.SelectColor('\u01E1', 465);

            // InitializeComponent builds PriceChart and ResetZoomButton, so it must run before any
            // chart access below.
            InitializeComponent();

            // CreateControl plus the explicit CreateHandle, and the Handle read that follows,
            // force the native window to exist before the chart is initialized and configured.
            CreateControl();

            if (!IsHandleCreated)
                CreateHandle();

            // ReSharper disable RedundantAssignment
            var handle = Handle;
            // ReSharper restore RedundantAssignment

            lorriTix.Resources.Controls.ctlSpreadViewControl.InitializeChart(PriceChart, 277, 264);

            // Everything in this block assumes chart area 0 and at least three series exist; if
            // any is missing the exception is logged and the remaining helpers and markers stay
            // null.
            try
            {
                PriceChart.ChartAreas[0].AxisX.ScrollBar.Enabled = false;
                PriceChart.ChartAreas[0].AxisX2.ScrollBar.Enabled = false;
                PriceChart.ChartAreas[0].AxisY.ScrollBar.Enabled = false;
                PriceChart.ChartAreas[0].AxisY2.ScrollBar.Enabled = false;

                // The crosshair helper is created before the markers, so it still exists if a
                // marker constructor throws.
                ChartCrosshairHelper = new beeUI.CrossHairHelper();

                // Each marker is bound to the shared chart area and one series, with its label
                // text from a cached string lookup.
                _chartHighlightValuesHelper =
                    new beeUI.LastValueMarker(PriceChart.ChartAreas[0], PriceChart.Series[0], SpreadUtilities.GetCachedString(null, 7, 1529763348));

                _markerSeries1 =
                    new beeUI.LastValueMarker(PriceChart.ChartAreas[0], PriceChart.Series[1], SpreadUtilities.GetCachedString(null, 6, 1529763349));

                _markerSeries2 =
                    new beeUI.LastValueMarker(PriceChart.ChartAreas[0], PriceChart.Series[2], SpreadUtilities.GetCachedString(null, 4, 1529763351));
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Evento que ocurre cuando se mueve el mouse sobre el chart.
        /// </summary>
        public event ctlSpreadViewComplete.TGenericChartOnMouseMove MouseMoved
        {
            // Reads the current delegate, builds the combined one and swaps it in only if the
            // field still holds what was read; if another thread changed it meanwhile, the loop
            // retries with the new value so no subscription is lost.
            add
            {
                ctlSpreadViewComplete.TGenericChartOnMouseMove genericChartOnMouseMove = HandlerGenericChartOnMouseMove;
                ctlSpreadViewComplete.TGenericChartOnMouseMove comparand;
                do
                {
                    comparand = genericChartOnMouseMove;
                    genericChartOnMouseMove = System.Threading.Interlocked.CompareExchange(ref HandlerGenericChartOnMouseMove, (ctlSpreadViewComplete.TGenericChartOnMouseMove)Delegate.Combine(comparand, value), comparand);
                }
                while (genericChartOnMouseMove != (object)comparand);
            }
            // Same retry loop as add, but with Delegate.Remove; removing a handler that is not
            // subscribed leaves the list unchanged.
            remove
            {
                ctlSpreadViewComplete.TGenericChartOnMouseMove genericChartOnMouseMove = HandlerGenericChartOnMouseMove;
                ctlSpreadViewComplete.TGenericChartOnMouseMove comparand;
                do
                {
                    comparand = genericChartOnMouseMove;
                    genericChartOnMouseMove = System.Threading.Interlocked.CompareExchange(ref HandlerGenericChartOnMouseMove, (ctlSpreadViewComplete.TGenericChartOnMouseMove)Delegate.Remove(comparand, value), comparand);
                }
                while (genericChartOnMouseMove != (object)comparand);
            }
        }

        /// <summary>
        /// Evento que ocurre cuando se hace zoom In del chart.
        /// </summary>
        public event ctlSpreadViewComplete.TGenericChartZoomIn ZoomIn
        {
            // Same compare-and-swap retry loop as the MouseMoved accessors, applied to the zoom-in
            // delegate.
            add
            {
                var genericChartZoomIn = HandlerGenericChartZoomIn;
                ctlSpreadViewComplete.TGenericChartZoomIn comparand;
                do
                {
                    comparand = genericChartZoomIn;
                    genericChartZoomIn = System.Threading.Interlocked.CompareExchange(ref HandlerGenericChartZoomIn, (ctlSpreadViewComplete.TGenericChartZoomIn)Delegate.Combine(comparand, value), comparand);
                }
                while (genericChartZoomIn != (object)comparand);
            }
            // Same compare-and-swap loop using Delegate.Remove for the zoom-in delegate.
            remove
            {
                var genericChartZoomIn = HandlerGenericChartZoomIn;
                ctlSpreadViewComplete.TGenericChartZoomIn comparand;
                do
                {
                    comparand = genericChartZoomIn;
                    genericChartZoomIn = System.Threading.Interlocked.CompareExchange(ref HandlerGenericChartZoomIn, (ctlSpreadViewComplete.TGenericChartZoomIn)Delegate.Remove(comparand, value), comparand);
                }
                while (genericChartZoomIn != (object)comparand);
            }
        }

        /// <summary>
        /// Evento que ocurre cuando se hace zoom Out del chart.
        /// </summary>
        public event ctlSpreadViewComplete.TGenericChartResetZoom ZoomReset
        {
            // Same compare-and-swap retry loop as the MouseMoved accessors, applied to the
            // reset-zoom delegate.
            add
            {
                var genericChartResetZoom = HandlerGenericChartResetZoom;
                ctlSpreadViewComplete.TGenericChartResetZoom comparand;
                do
                {
                    comparand = genericChartResetZoom;
                    genericChartResetZoom = System.Threading.Interlocked.CompareExchange(ref HandlerGenericChartResetZoom, (ctlSpreadViewComplete.TGenericChartResetZoom)Delegate.Combine(comparand, value), comparand);
                }
                while (genericChartResetZoom != (object)comparand);
            }
            // Same compare-and-swap loop using Delegate.Remove for the reset-zoom delegate.
            remove
            {
                var genericChartResetZoom = HandlerGenericChartResetZoom;
                ctlSpreadViewComplete.TGenericChartResetZoom comparand;
                do
                {
                    comparand = genericChartResetZoom;
                    genericChartResetZoom = System.Threading.Interlocked.CompareExchange(ref HandlerGenericChartResetZoom, (ctlSpreadViewComplete.TGenericChartResetZoom)Delegate.Remove(comparand, value), comparand);
                }
                while (genericChartResetZoom != (object)comparand);
            }
        }

        /// <summary>
        /// Método que genera los eventos que ocurren en la gráfico segun indicadores seleccionados.
        /// </summary>
        /// <param name="spreadValues">Valores de spread.</param>
        /// <param name="spreadValueUpperLimit">Valores del indicador limite superior.</param>
        /// <param name="spreadValueLowerLimit">Valores del indicador limite inferior.</param>
        /// <param name="dateArray">Fechas de cada valor.</param>
        /// <param name="rows">Cantidad de periodos a dibujar en el gráfico.</param>
        /// <param name="isEmptyGrid">Indica si la grilla de símbolos está vacía.</param>
        public void AddSeriesPoints(double[] spreadValues, double[] spreadValueUpperLimit,
            double[] spreadValueLowerLimit, DateTime[] dateArray, int rows, bool isEmptyGrid)
        {
            // If any array is null, the method returns before touching the chart, so the
            // previously plotted data stays visible.
            if (spreadValues == null || spreadValueUpperLimit == null || spreadValueLowerLimit == null ||
                dateArray == null) return;
            try
            {
                // Arrays of different lengths are also ignored silently; all four must line up
                // index by index because one loop index reads all of them.
                if (spreadValues.Length != spreadValueUpperLimit.Length ||
                    spreadValues.Length != spreadValueLowerLimit.Length || spreadValues.Length != dateArray.Length)
                {
                    return;
                }

                // Stored before plotting so the next mouse move picks the matching crosshair
                // header.
                _multipleAssetsAndPeriods = isEmptyGrid;

                var series = PriceChart.Series[0];
                var seriesSpreadUp = PriceChart.Series[1];
                var seriesSpreadDown = PriceChart.Series[2];

                if (series == null || seriesSpreadUp == null || seriesSpreadDown == null) return;

                // Suspending updates on all three collections stops a redraw for every added
                // point; the matching ResumeUpdates calls come after the padding points are added.
                series.Points.SuspendUpdates();
                seriesSpreadUp.Points.SuspendUpdates();
                seriesSpreadDown.Points.SuspendUpdates();

                series.Points.Clear();
                seriesSpreadUp.Points.Clear();
                seriesSpreadDown.Points.Clear();

                // Only the most recent rows values are plotted: with 500 values and rows 200,
                // pointCount is 200 and initialRow is 300, so indexes 300 to 499 are used; if rows
                // exceeds the length, everything is plotted.
                var pointCount = Math.Min(spreadValues.Length, rows);
                var initialRow = spreadValues.Length - pointCount;

                // The extremes start reversed so the first plotted date replaces both.
                var minData = DateTime.MaxValue;
                var maxData = DateTime.MinValue;

                for (var i = 0; i < pointCount; i++)
                {
                    var valueSpread = spreadValues[i + initialRow];
                    var valueUpperLimit = spreadValueUpperLimit[i + initialRow];
                    var valueLowerLimit = spreadValueLowerLimit[i + initialRow];
                    var dateTimeArray = dateArray[i + initialRow];

                    // All three series get the same date for each point, which keeps their point
                    // indexes aligned for the mouse-move lookup.
                    series.Points.AddXY(dateTimeArray, valueSpread);
                    seriesSpreadUp.Points.AddXY(dateTimeArray, valueUpperLimit);
                    seriesSpreadDown.Points.AddXY(dateTimeArray, valueLowerLimit);

                    if (dateTimeArray > maxData)
                    {
                        maxData = dateTimeArray;
                    }

                    if (dateTimeArray < minData)
                    {
                        minData = dateTimeArray;
                    }
                }

                // About 5% of the plotted count, never below 1: 200 points give 10 padding slots,
                // 30 points give 2 (1.5 rounds to even), and 10 points give 0.5, which rounds to 0
                // and is raised to 1.
                var labelCount = Math.Max((int)Math.Round(pointCount * 5 / 100d), 1);

                //avoids exceptions if there is no data
                var steps = 1d;

                // Step is the average number of days per plotted point, for example 199 days over
                // 200 points gives 0.995; with no points, maxData stays DateTime.MinValue and
                // padding starts one day after it.
                if (pointCount > 0)
                {
                    steps = (maxData - minData).TotalDays / pointCount;
                }

                // Padding starts one step after the newest date and continues step by step,
                // extending the X range to the right of the data.
                var currentDate = maxData.AddDays(steps);

                for (var i = 0; i < labelCount; i++)
                {
                    // Each padding date goes into all three series so their point counts stay
                    // equal.
                    AddNonOverlappingLabel(currentDate, series);
                    AddNonOverlappingLabel(currentDate, seriesSpreadUp);
                    AddNonOverlappingLabel(currentDate, seriesSpreadDown);
                    currentDate = currentDate.AddDays(steps);
                }

                series.Points.ResumeUpdates();
                seriesSpreadUp.Points.ResumeUpdates();
                seriesSpreadDown.Points.ResumeUpdates();
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Appends a point with NaN Y and marks it empty with a blank axis label, so it takes up
        /// X-axis space without drawing a value or a label.
        /// </summary>
        static void AddNonOverlappingLabel(DateTime dateTime, Series series)
        {
            if (series == null) return;
            var index = series.Points.AddXY(dateTime, double.NaN);

            // AddXY returns the new point's index, and the point is looked up through that index
            // to set its properties.
            if (index < 0) return;
            if (series.Points[index] is DataPoint dataPoint)
            {
                dataPoint.IsEmpty = true;
                dataPoint.AxisLabel = string.Empty;
            }
        }

        /// <summary>
        /// Método que indica en el gráfico la línea vertical en la fecha especificada.
        /// </summary>
        /// <param name="date">Fecha a buscar.</param>
        public void SetCursorX(double date)
        {
            // The value is in the chart's X-axis units; when the control is inactive or the value
            // is NaN, the cursor is moved one unit below the minimum of the axis it is bound to,
            // which places it outside the visible range.
            try
            {
                var chartArea = PriceChart.ChartAreas[0];

                if (IsActive && !double.IsNaN(date))
                {
                    chartArea.CursorX.SetCursorPosition(date);
                }
                else
                {
                    // Uses the primary or secondary X axis depending on which one the cursor is
                    // attached to.
                    var minimum = chartArea.CursorX.AxisType == AxisType.Primary
                        ? chartArea.AxisX.Minimum
                        : chartArea.AxisX2.Minimum;
                    chartArea.CursorX.SetCursorPosition(minimum - 1);
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Método que coloca un template nuevo en la gráfica.
        /// </summary>
        /// <param name="spreadViewTemplate">Nuevo template para graficar el spread.</param>
        public void ApplyTemplate(SpreadViewTemplate spreadViewTemplate)
        {
            // A null template is ignored; the new foreground colour takes effect on the next mouse
            // move, when the crosshair header is rebuilt.
            if (spreadViewTemplate == null) return;

            if (ChartCrosshairHelper != null)
            {
                ChartCrosshairHelper.BackgroundColor = spreadViewTemplate.crosshairAreaColor;
            }

            _foregroundColor = spreadViewTemplate.foregroundColor;
        }

        /// <summary>
        /// Evento del chart que se ejecuta al mover el mouse sobre el chart.
        /// </summary>
        private void ChartSpreadMouseMove(object sender, MouseEventArgs e)
        {

            try
            {
                // The pixel position is used both to move the cursors and, if a point is found, as
                // the crosshair drawing position.
                var position = new PointF(e.X, e.Y);

                if (IsActive)
                {
                    // X is snapped to an axis interval boundary, while Y follows the mouse freely.
                    PriceChart.ChartAreas[0].CursorX.SetCursorPixelPosition(position, true);
                    PriceChart.ChartAreas[0].CursorY.SetCursorPixelPosition(position, false);
                }

                var series = PriceChart.Series[0];
                var seriesSpreadUp = PriceChart.Series[1];
                var seriesSpreadDown = PriceChart.Series[2];

                if (series == null || seriesSpreadUp == null || seriesSpreadDown == null) return;

                // NaN means no cursor position is set, so nothing is updated and no event is
                // raised.
                var cursorPosition = PriceChart.ChartAreas[0].CursorX.Position;
                if (double.IsNaN(cursorPosition)) return;

                var maxIndex = series.Points.Count;

                // The cursor position is read as a one-based point position: 5.2 gives index 4.
                var index = (int)Math.Round(cursorPosition - 1);

                // Out-of-range indexes, including the padding region when it lies beyond the
                // points, return before the stored mouse position or the event are updated.
                if (index < 0) return;
                if (index >= maxIndex) return;
                var currentDate = DateTime.FromOADate(series.Points[index].XValue);

                // One index reads all three series, which depends on AddSeriesPoints having added
                // the same number of points to each.
                var value = series.Points[index].YValues[0];
                var valueUpLimit = seriesSpreadUp.Points[index].YValues[0];
                var valueDownLimit = seriesSpreadDown.Points[index].YValues[0];

                // The first crosshair line shows the point's date, with a different description
                // text and date format depending on the flag set by AddSeriesPoints.
                if (_multipleAssetsAndPeriods)
                {
                    ChartCrosshairHelper.AddOrUpdate(lorriTix.Resources.Controls.Common.GetDescription(), _foregroundColor,
                        currentDate.ToString(SpreadUtilities.GetCachedString(null, 8, 1529763358)));
                }
                else
                {
                    ChartCrosshairHelper.AddOrUpdate(lorriTix.Resources.Controls.Common.GetText(), _foregroundColor,
                        currentDate.ToString(AssetInternalPosition.DecodeString(6, null, 567994268)));
                }
                // The value lines use each series' name and colour and pass 2 as an extra argument
                // to the helper.
                ChartCrosshairHelper.AddOrUpdate(series.Name, series.Color, value, 2);
                ChartCrosshairHelper.AddOrUpdate(seriesSpreadUp.Name, seriesSpreadUp.Color, valueUpLimit, 2);
                ChartCrosshairHelper.AddOrUpdate(seriesSpreadDown.Name, seriesSpreadDown.BorderColor, valueDownLimit, 2);

                // Stored here so the next Paint draws the crosshair at this position.
                _graphicsMouseX = e.X;
                _graphicsMouseY = e.Y;

                // Copying the delegate to a local means a concurrent unsubscribe cannot null it
                // between the check and the call.
                var HandlerGenericChartOnMouseMove = this.HandlerGenericChartOnMouseMove;
                if (HandlerGenericChartOnMouseMove != null)
                    HandlerGenericChartOnMouseMove(this, cursorPosition, PriceChart.ChartAreas[0].CursorY.Position);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Evento del chart que se ejecuta cuando el mouse sale de la superficie del chart.
        /// </summary>
        private void ChartSpreadMouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Resetting to -1 stops Paint from drawing the crosshair once the mouse has left.
                _graphicsMouseX = -1;
                _graphicsMouseY = -1;

                var chartArea = PriceChart.ChartAreas[0];
                var minimumX = chartArea.CursorX.AxisType == AxisType.Primary
                    ? chartArea.AxisX.Minimum
                    : chartArea.AxisX2.Minimum;
                var minimumY = chartArea.CursorY.AxisType == AxisType.Primary
                    ? chartArea.AxisY.Minimum
                    : chartArea.AxisY2.Minimum;

                // Both cursors are moved one unit below their axis minimums, which places them
                // outside the visible range.
                chartArea.CursorX.SetCursorPosition(minimumX - 1);
                chartArea.CursorY.SetCursorPosition(minimumY - 1);

                // Subscribers receive NaN for both coordinates to signal that there is no cursor
                // position.
                var HandlerGenericChartOnMouseMove = this.HandlerGenericChartOnMouseMove;
                if (HandlerGenericChartOnMouseMove != null)
                    HandlerGenericChartOnMouseMove(this, double.NaN, double.NaN);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Evento que se ejecuta para destacar la información añadida al gráfico (texto o últimos valores indicados en las series).
        /// </summary>
        private void ChartSpreadPaint(object sender, PaintEventArgs e)
        {

            try
            {
                // The icon is drawn 32 pixels in from the clip rectangle's right edge at y = 8,
                // inside the top-right region that MouseUp treats as a clickable link.
                var clipRect = e.ClipRectangle;

                e.Graphics.DrawImage(lorriTix.Resources.Controls.Common.GetIcon(), new Point(clipRect.Right - 32, 8));

                // In design mode only the icon is drawn, because the markers and helpers depend on
                // runtime setup.
                if (DesignMode)
                    return;

                var chartArea = PriceChart.ChartAreas[0];
                var clientSize = PriceChart.ClientSize;

                // The chart area's Position is in percent of the chart's client size: with a width
                // of 800, X 2 and width 96, areaX is 16 and areaWidth is 768.
                var areaX = (int)Math.Round(chartArea.Position.X * clientSize.Width / 100d, 0);
                var areaWidth = (int)Math.Round(chartArea.Position.Width * clientSize.Width / 100d, 0);
                var areaHeight = (int)Math.Round(chartArea.Position.Height * clientSize.Height / 100d, 0);

                // InnerPlotPosition is in percent of the chart area, so plotX and plotY are
                // offsets inside the area, not client pixels; areaX is passed separately and no
                // area Y offset is computed.
                var plotX = (int)Math.Round(chartArea.InnerPlotPosition.X * areaWidth / 100d, 0);
                var plotWidth = (int)Math.Round(chartArea.InnerPlotPosition.Width * areaWidth / 100d, 0);
                var plotY = (int)Math.Round(chartArea.InnerPlotPosition.Y * areaHeight / 100d, 0);
                var plotHeight = (int)Math.Round(chartArea.InnerPlotPosition.Height * areaHeight / 100d, 0);

                var plotRect = new Rectangle(plotX, plotY, plotWidth, plotHeight);

                // Markers are painted whether or not the control is active; the crosshair below
                // needs both IsActive and a stored mouse position.
                _chartHighlightValuesHelper.Paint(e.Graphics, Font, plotRect, areaX);
                _markerSeries1.Paint(e.Graphics, Font, plotRect, areaX);
                _markerSeries2.Paint(e.Graphics, Font, plotRect, areaX);

                if (!IsActive)
                    return;

                if (_graphicsMouseX >= 0 && _graphicsMouseY >= 0)
                {
                    ChartCrosshairHelper.Paint(e.Graphics, e.ClipRectangle, Font, ForeColor, _graphicsMouseX,
                        _graphicsMouseY, plotRect);
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Evento del chart que se ejecuta al soltar un botón del mouse.
        /// </summary>
        private void ChartSpreadMouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Runs on every button release before the button check, so the reset button shows
                // whenever any of the three axes is zoomed.
                ResetZoomButton.Visible = PriceChart.ChartAreas[0].AxisX.ScaleView.IsZoomed ||
                                          PriceChart.ChartAreas[0].AxisY.ScaleView.IsZoomed ||
                                          PriceChart.ChartAreas[0].AxisY2.ScaleView.IsZoomed;

                if (e.Button != MouseButtons.Left)
                    return;

                //test if we hit the link and fire our command execution if so
                if (e.X < PriceChart.ClientRectangle.Right - 32)
                    return;

                if (e.Y >= 32)
                    return;

                //send to browser
                if (LanguageSettings.CurrentLanguageID != default(LanguageSettings.Language))
                {
                    Process.Start(SpreadUtilities.GetCachedString(null, 7, 1529761979));
                    return;
                }
                Process.Start(Filters.DecodeCachedString(7, 7, null, 1323792432));
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Botón que resetea el zoom del gráfico.
        /// </summary>
        private void ButtonRestZoomClick(object sender, EventArgs e)
        {
            try
            {
                // The chart is reset before subscribers are notified, so they see the reset state.
                ResetZoom();

                var HandlerGenericChartResetZoom = this.HandlerGenericChartResetZoom;
                if (HandlerGenericChartResetZoom != null)
                    HandlerGenericChartResetZoom(this);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Evento del chart que se ejecuta cuando se hace zoom en alguno de los ejes del gráfico.
        /// </summary>
        private void ChartSpreadAxisViewChanged(object sender, ViewEventArgs e)
        {
            try
            {
                // Only X-axis view changes are forwarded, as a start value and an end value
                // computed as position plus size.
                if (e.Axis.AxisName == AxisName.X)
                {
                    var HandlerGenericChartZoomIn = this.HandlerGenericChartZoomIn;
                    if (HandlerGenericChartZoomIn != null)
                        HandlerGenericChartZoomIn(this, e.NewPosition, e.NewPosition + e.NewSize);

                    var HandlerGenericChartZoomIn_ = this.HandlerGenericChartZoomIn;
                    if (HandlerGenericChartZoomIn_ != null)
                        HandlerGenericChartZoomIn_(this, e.NewPosition, e.NewPosition + e.NewSize);
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Zooms the X axis to the given range; a range with min greater than or equal to max,
        /// including equal bounds, is logged at debug level and ignored.
        /// </summary>
        public void ZoomTo(double min, double max)
        {
            try
            {
                if (min >= max)
                {
                    Logger.Overspread.Debug(string.Format(AssetInternalPosition.DecodeString(1, null, 567992815), min, max));
                    return;
                }

                PriceChart
                    .ChartAreas[0]
                    .AxisX
                    .ScaleView
                    .Zoom(min, max);

                // The reset button is shown directly because the zoom was set from code, not by a
                // mouse action.
                ResetZoomButton.Visible = true;
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }

        /// <summary>
        /// Método que resetea el zoom de los ejes del gráfico.
        /// </summary>
        public void ResetZoom()
        {
            try
            {
                // Hides the button and repaints, then clears the zoom history on X, Y and Y2; an
                // argument of 0 resets all saved views rather than undoing only one.
                ResetZoomButton.Visible = false;
                Invalidate();
                Refresh();

                PriceChart.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
                PriceChart.ChartAreas[0].AxisY.ScaleView.ZoomReset(0);
                PriceChart.ChartAreas[0].AxisY2.ScaleView.ZoomReset(0);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }
    }
}
