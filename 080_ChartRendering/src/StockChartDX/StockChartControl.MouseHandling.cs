/*
 * Routes mouse input for the chart control. A mouse-down checks the current cursor mode and does
 * one of four things: starts a new drawing annotation in the panel under the origin, begins a
 * panel resize, lets the legend or axis take the click, or moves the crosshair into the panel
 * under the pointer. A mouse-move with no button held, the default cursor and a visible crosshair
 * passes the pointer to the panel it lies in and makes that panel active. A mouse-up first takes
 * and clears any mouse arguments stored under chartState.SyncRoot and replays them as a move. It
 * then releases the button in the cursor manager and dispatches left or right clicks with
 * coordinates scaled by dpiScale.
 */
using System;
using System.Collections.Concurrent;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime;
using System.Threading;
using System.Windows.Forms;
using Charting;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace StockChartDX
{
    public partial class StockChartControl : D2DControl
    {
        /// <summary>
        /// The checks run in a fixed order and each one returns early, so the first matching cursor
        /// mode wins and reordering them changes what a click does. Any exception goes to
        /// HandleException instead of escaping the event.
        /// </summary>
        private void HandleMouseDown(uint button, D2DPoint location)
        {
            try
            {
                // A press while isMouseDown is already set is ignored entirely, including the
                // notification below.
                if (isMouseDown)
                {
                    return;
                }

                // Listeners hear about every press that passes the isMouseDown guard, even ones
                // that then do nothing else.
                RaiseMouseDown(location.x, location.y);
                if (isCrossHairHidden)
                {
                    return;
                }

                // The text and zoom-in cursors take no action on press.
                if (cursorManager.GetCurrentCursor() == MouseCursorEnum.MOUSE_TEXT)
                {
                    return;
                }

                if (cursorManager.GetCurrentCursor() == MouseCursorEnum.MOUSE_ZOOMIN)
                {
                    return;
                }

                if (cursorManager.GetCurrentCursor() == MouseCursorEnum.MOUSE_PENCIL)
                {
                    // While the renderer is pinned, no new drawing can be started.
                    if (renderer.IsPinned)
                    {
                        return;
                    }

                    // The panel is chosen from origin.y, not from the click location. A panel
                    // matches when origin.y lies strictly between its LowerBound and Height, and
                    // the first match in seriesList wins.
                    ChartObjectStore panel = null;
                    foreach (ChartObjectStore item in seriesList)
                    {
                        if (!(item.LowerBound < origin.y))
                        {
                            continue;
                        }

                        if (!(item.Height > origin.y))
                        {
                            continue;
                        }

                        panel = item;
                        break;
                    }

                    if (panel == null)
                    {
                        return;
                    }

                    D2DColor color = DrawingObjectBase.GetDefaultColor(this, chartState.DrawingType);
                    activeChart = null;

                    // Drawing types not listed here leave activeChart null, and the press is
                    // dropped by the check after the switch.
                    switch (chartState.DrawingType)
                    {
                        case ObjectType.otEllipse:
                            activeChart = new EllipseTool(color, chartState.DrawingKey, panel);
                            break;
                        case ObjectType.otRectangle:
                            activeChart = new RectangleTool(color, chartState.DrawingKey, panel);
                            break;
                        case ObjectType.otTrendLine:
                            activeChart = new TrendLineTool(color, chartState.DrawingKey, panel);
                            break;
                        case ObjectType.otSpeedLines:
                            activeChart = new SpeedLinesTool(color, chartState.DrawingKey, panel);
                            break;
                        case ObjectType.otGannFan:
                            activeChart = new GannFanTool(color, chartState.DrawingKey, panel);
                            break;
                        case ObjectType.otFibonacciArcs:
                            activeChart = new FibonacciArcsTool(color, chartState.DrawingKey, panel);
                            break;
                        case ObjectType.otFibonacciFan:
                            activeChart = new FibonacciFanTool(color, chartState.DrawingKey, panel);
                            break;
                        case ObjectType.otFibonacciRetracements:
                            activeChart = new FibonacciRetracementTool(color, chartState.DrawingKey, panel);
                            break;
                        case ObjectType.otFibonacciTimeZones:
                            activeChart = new FibonacciTimeZones(color, chartState.DrawingKey, panel);
                            break;
                        case ObjectType.otTironeLevels:
                            activeChart = new TironeLevelsTool(color, chartState.DrawingKey, panel);
                            break;
                        case ObjectType.otQuadrantLines:
                            activeChart = new QuadrantLinesSeries(color, chartState.DrawingKey, panel);
                            break;
                        case ObjectType.otRaffRegression:
                            activeChart = new RegressionChannelTool(color, chartState.DrawingKey, panel);
                            break;
                        case ObjectType.otErrorChannel:
                            activeChart = new ColoredAreaSeries(color, chartState.DrawingKey, panel);
                            break;
                        case ObjectType.otFreehand:
                            activeChart = new FreehandTool(color, chartState.DrawingKey, panel);
                            break;
                        case ObjectType.otHorizontalLine:
                            activeChart = new HorizontalLineTool(color, chartState.DrawingKey, panel);
                            break;
                        case ObjectType.otVerticalLine:
                            activeChart = new VerticalLineIndicator(color, chartState.DrawingKey, panel);
                            break;
                        case ObjectType.otPercentLine:
                            activeChart = new PercentLineTool(color, chartState.DrawingKey, panel);
                            break;
                        case ObjectType.otAlertLine:
                            activeChart = new AlertLine(color, chartState.DrawingKey, panel);
                            break;
                        default:
                            break;
                    }

                    if (activeChart == null)
                    {
                        return;
                    }

                    // Annotations are keyed by the lower-cased DrawingKey, so keys that differ
                    // only in case share one slot. When the key already exists, DisposeAndGetChart
                    // decides what value is stored.
                    panel.Annotations.AddOrUpdate(chartState.DrawingKey.ToLower(),
                        activeChart,
                        DisposeAndGetChart);

                    // The tool is attached and Drawing mode is switched on before the start point
                    // is set and the tool refreshed.
                    activeChart.Attach(this);

                    ApplyToggle(ChartMode.Drawing, true);

                    // Converts the pixel to an absolute bar index. For example, if XValueFromPixel
                    // returns 10 and FirstVisibleIndex is 200, x is 10 + 1 + 200 = 211.
                    double x = XValueFromPixel(location.x) + 1 + FirstVisibleIndex;
                    double y = panel.YToPrice(location.y);
                    activeChart.StartValue = new PointD(x, y);
                    activeChart.Refresh();
                    return;
                }

                if (cursorManager.GetCurrentCursor() == MouseCursorEnum.MOUSE_SPLIT)
                {
                    // Resize mode is entered only when the renderer is selected. The panel is then
                    // looked up at the pointer y shifted up by 5 and rounded, so y 123.4 searches
                    // at 118.
                    if (renderer.IsSelected)
                    {
                        ApplyToggle(ChartMode.PanelResize, true);
                        chartState.PanelIndex = FindSeriesIndex((int)Math.Round(location.y - 5f));
                    }

                    // A -1 index, meaning no panel was found or none was set earlier, falls back
                    // to GetIndexOrDefault.
                    if (chartState.PanelIndex == -1)
                    {
                        chartState.PanelIndex = GetIndexOrDefault();
                    }

                    // The handler is copied to a local so that a concurrent unsubscribe cannot
                    // null it between the check and the call.
                    EventHandler handler = beginPanelResizeHandler;
                    handler?.Invoke(this, EventArgs.Empty);
                    return;
                }

                // The symbol cursor takes no action on press.
                if (cursorManager.GetCurrentCursor() == MouseCursorEnum.MOUSE_SYMBOL)
                {
                    return;
                }

                // The legend and then the axis each get a chance to consume the press. If either
                // does, the dirty flags are reset and crosshair handling is skipped.
                if (Legend.OnMouseDown(location))
                {
                    ResetDirtyFlags();
                    return;
                }

                if (AxisHelper.OnMouseDown(location))
                {
                    ResetDirtyFlags();
                    return;
                }

                // Only a crosshair-visible panel whose range strictly contains the click y can
                // take it, and the first such panel in seriesList wins.
                foreach (ChartObjectStore item in seriesList)
                {
                    if (!item.IsCrosshairVisible)
                    {
                        continue;
                    }

                    if (!(location.y > item.LowerBound))
                    {
                        continue;
                    }

                    if (!(location.y < item.Height))
                    {
                        continue;
                    }

                    // The top is recorded before HandleMouseMove because that call may change the
                    // panel's LowerBound.
                    double previousTop = item.LowerBound;

                    item.HandleMouseMove(location);

                    chartState.ActivePanel = item;

                    // If the panel's top moved, the system cursor is warped to the left edge at
                    // the new top plus Offset, converted to screen coordinates.
                    if (Math.Abs(previousTop - chartState.ActivePanel.LowerBound) > double.Epsilon)
                    {
                        Point cursorPoint = new Point(0, (int)Math.Round(item.LowerBound + item.Offset));
                        cursorPoint = PointToScreen(cursorPoint);
                        Cursor.Position = cursorPoint;
                    }
                    break;
                }

                // Every press that reaches this point clears the mode, whether or not a panel
                // matched.
                ApplyToggle(ChartMode.None, false);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Acts only when no button is down, the cursor is the default value and the crosshair is
        /// shown. In every other state the move is ignored.
        /// </summary>
        private void HandleMouseMove(uint button, D2DPoint location)
        {
            try
            {
                if (!isMouseDown && cursorManager.GetCurrentCursor() == default(MouseCursorEnum) && !isCrossHairHidden)
                {
                    foreach (ChartObjectStore panel in seriesList)
                    {
                        if (!panel.IsCrosshairVisible)
                        {
                            continue;
                        }

                        if (!(location.y > panel.LowerBound))
                        {
                            continue;
                        }

                        if (!(location.y < panel.Height))
                        {
                            continue;
                        }

                        // The first crosshair-visible panel strictly containing the pointer y gets
                        // the point and becomes the active panel.
                        panel.ProcessPoint(location);

                        chartState.ActivePanel = panel;

                        break;
                    }

                    // Each qualifying move raises the mouse-up notification unless IsDragging is
                    // set. The flag is then cleared, so a drag suppresses only one notification.
                    if (IsDragging == false)
                    {
                        RaiseMouseUp(location.x, location.y);
                    }
                    IsDragging = false;
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            EventArgs pending = null;

            // The lockTaken pattern makes sure Monitor.Exit runs only if the lock was actually
            // acquired.
            object syncRoot = chartState.SyncRoot;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);
                // The pending arguments are taken and cleared under the lock, so they are replayed
                // at most once.
                pending = pendingMouseArgs;
                pendingMouseArgs = null;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(syncRoot);
                }
            }

            // Only MouseEventArgs are replayed, and the type test is also false when nothing is
            // pending.
            if (pending is MouseEventArgs)
            {
                ProcessMouseMove((MouseEventArgs)pending);
            }

            // The button is removed from the cursor manager before any click is dispatched.
            cursorManager.RemoveButton(e);
            if (e.Button == MouseButtons.Left)
            {
                // Form coordinates are multiplied by dpiScale, so x 100 at scale 1.5 becomes 150.
                // Buttons other than left and right are only released.
                HandleMouseAction(ModifierKeys, new D2DPoint(e.X * dpiScale, e.Y * dpiScale));
            }
            else if (e.Button == MouseButtons.Right)
            {
                HandleRightClick(ModifierKeys, new D2DPoint(e.X * dpiScale, e.Y * dpiScale));
            }
        }
    }
}
