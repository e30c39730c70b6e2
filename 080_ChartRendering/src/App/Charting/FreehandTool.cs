/*
 * Implements a freehand chart drawing that records a stroke as alternating date and price values
 * in Coordinates and redraws it in screen space on each paint. OnActivate starts capture and
 * OnMouseMove appends a date and price pair for each move inside the plot area. OnClick or
 * OnMouseUp ends capture, and OnClick reports completion to the chart. OnPaint and HitTest both
 * rebuild the pixel points through GetScreenPoints, so the stroke follows scrolling and rescaling.
 * The isDrawing, isPainted and state fields are shared across the mouse handlers and decide which
 * branch each event takes.
 */
using StockChartDX;
using System.Collections.Generic;
using unvell.D2DLib;

namespace App.Charting;

internal sealed class FreehandTool : ChartObjectBase
{
    /// <summary>
    /// True from OnActivate until OnClick or OnMouseUp; OnMouseMove records points only while it is
    /// set.
    /// </summary>
    private bool isDrawing;

    private int pointIndex;

    /// <summary>
    /// X of the press recorded by OnMouseDown when the tool was not yet Active, and zeroed by
    /// EndDrawing.
    /// </summary>
    private float startX;

    /// <summary>
    /// The owner field switches between Idle and Active across the mouse handlers; the scale field
    /// holds the press Y alongside startX.
    /// </summary>
    private BinaryIOExtensions.ScaleSettings state;

    public FreehandTool(D2DColor penColor, string id, ChartCache csco)
        : base(penColor, csco)
    {
        state = new BinaryIOExtensions.ScaleSettings();
        state.owner = ChannelState.Idle;
        pointIndex = -1;
        ResetDefaults();
        ObjType = StockChartDX.ObjectType.otFreehand;
        Parent = csco;
        StockChart = ((csco != null) ? csco.Chart : null);
        PenColor = penColor;
        IsHidden = false;
        state.owner = ChannelState.Idle;
        startX = 0f;
        state.scale = 0f;
        Id = id;
        pointIndex = -1;
    }

    protected override void OnActivatedChanged(bool isSnapshot)
    {
        base.OnActivatedChanged(isSnapshot);
    }

    public override void EndDrawing()
    {
        // Clears the recorded press position so the next press starts fresh.
        startX = 0f;
        state.scale = 0f;
        if (StockChart != null)
        {
            StockChart.bRedrawAll = false;
            StockChart.RedrawChart();
            StockChart.CalculateArrangedIndexArea = true;
        }
        isPainted = false;
        ResetSelection();
        IsHidden = false;
    }

    public override void OnMouseUp(D2DPoint screenCoordinates)
    {
        // Stops capture even if no click follows; the change is reported only when the drawing is
        // painted.
        isDrawing = false;
        if (isPainted)
        {
            StockChartDX.StockChartControl stockChart = StockChart;
            if (stockChart != null)
            {
                stockChart.NotifyObjectChanged(ObjType, Id);
            }
        }
    }

    public override void OnMouseDown(D2DPoint screenCoordinates)
    {
        if (StockChart == null || Parent == null)
        {
            return;
        }
        // A press during an active stroke is ignored so it cannot reset the stroke.
        if (isDrawing)
        {
            return;
        }
        if (IsHidden)
        {
            return;
        }
        // A press away from the stroke clears the painted state and arms the tool for a new
        // drawing, unless the object is selected.
        if (!HitTest(screenCoordinates))
        {
            if (IsSelected)
            {
                return;
            }
            bool wasPainted = isPainted;
            isPainted = false;
            Parent.InvalidateRender();
            // A full chart redraw is needed only when a highlight was on screen and must be
            // erased.
            if (wasPainted)
            {
                StockChart.RedrawChart();
            }
            state.owner = ChannelState.Active;
            StockChart.SetChartCursor(ChartEvent.Drawing, true);
            return;
        }
        StockChart.UpdateObjects();
        if (StockChart.GetObjectsCount() == 0 || isPainted)
        {
            StockChart.bRedrawAll = true;
            StockChart.RedrawChart();
        }
        // The press point is captured only on the first press after Idle, so repeated presses keep
        // the original anchor.
        if (state.owner != ChannelState.Active)
        {
            startX = screenCoordinates.x;
            state.scale = screenCoordinates.y;
        }
        StockChart.UpdateObjects();
        isPainted = true;
        state.owner = ChannelState.Active;
        StockChart.SetChartCursor(ChartEvent.Drawing, true);
    }

    public override void OnMouseMove(D2DPoint screenCoordinates)
    {
        if (StockChart == null || Parent == null)
        {
            return;
        }
        if (!isDrawing)
        {
            return;
        }
        if (HeatmapPriceStyle.IsPointNaN(ref screenCoordinates, 1006, 'Ϛ'))
        {
            return;
        }
        if (StockChartDX.KagiParameters.IsPointEmpty(ref screenCoordinates, 308, 306))
        {
            return;
        }
        // The rectangle is the plot area from x 0 to the display width minus the price scale,
        // spanning ChartTop plus Margin down to Bottom. Moves over the price scale or outside the
        // pane are dropped.
        D2DRect box = new D2DRect(0f, (float)(Parent.ChartTop + Parent.Margin), (float)(Parent.Chart.FullDisplayWidth - Parent.Chart.PriceScaleWidth), (float)(Parent.Bottom - Parent.ChartTop - Parent.Margin));
        if (!StockChartDX.ITextEditorControl.RectContainsPoint(ref box, screenCoordinates, 575, 'ȥ'))
        {
            return;
        }
        // X snaps to a bar index and is stored as that bar's date, so points land on bar
        // positions. Y is stored as a price, so both survive scrolling and zooming.
        int index = StockChart.GetIndexFromX(screenCoordinates.x);
        Coordinates.Add((object)StockChart.GetJDate(index));
        Coordinates.Add((object)Parent.PixelToValue(screenCoordinates.y));
        StockChart.RedrawChart();
    }

    public override void OnClick(D2DPoint screenCoordinates)
    {
        if (StockChart == null || Parent == null)
        {
            return;
        }
        if (isDrawing)
        {
            isDrawing = false;
            isPainted = false;
            StockChart.OnDrawingCompleted(Id, ObjType);
            return;
        }
        if (IsHidden)
        {
            return;
        }
        // Captured before bRedrawAll may be cleared below, so a click that misses still leaves the
        // drawing painted if a full redraw was pending.
        bool flag = HitTest(screenCoordinates) ? true : StockChart.bRedrawAll;
        if (isPainted)
        {
            StockChart.bRedrawAll = false;
        }
        StockChart.UpdateObjects();
        isPainted = flag;
        StockChart.CalculateArrangedIndexArea = true;
        StockChart.RedrawChart();
        state.owner = ChannelState.Idle;
        StockChart.SetChartCursor(ChartEvent.Drawing, false);
    }

    public override void OnActivate()
    {
        if (StockChart == null)
        {
            return;
        }
        // The highlight starts out matching the current selection.
        isPainted = IsSelected;
        isDrawing = true;
        state.owner = ChannelState.Active;
    }

    protected override void OnPaint(D2DGraphics graphics)
    {
        if (graphics == null)
        {
            return;
        }
        if (Parent == null)
        {
            return;
        }
        if (StockChart == null)
        {
            return;
        }
        if (IsHidden)
        {
            return;
        }
        List<D2DPoint> points = GetScreenPoints(out bool invalid);
        if (invalid)
        {
            return;
        }
        if (points == null || points.Count < 1)
        {
            return;
        }
        // MinPoint and MaxPoint must be refreshed before the branch below, which uses them for the
        // small-stroke rectangle.
        UpdateBounds(points);
        if (FillStyle == StockChartDX.FillStyle.fsOpaque)
        {
            if (points.Count > 2)
            {
                LineSeries.DrawPolygonShape<D2DGraphics>(graphics, points.ToArray(), PenColor, LineWidth, NumberChecks.ToDashStyle(LineStyle), PenColor, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null, 970, 933);
            }
            else
            {
                // With points (10,20) and (30,5) the bounds are (10,5) to (30,20), giving a filled
                // 20 by 15 rectangle; a single point gives zero size.
                float width = MaxPoint.x - MinPoint.x;
                float height = MaxPoint.y - MinPoint.y;
                StockChartDX.PriceStyles.Settings.CandlesFootprintImbalanceAborptionParameters.FillRectangleShape<D2DGraphics>(graphics, MinPoint.x, MinPoint.y, width, height, PenColor, 840, '͐');
            }
        }
        else if (points.Count > 2)
        {
            // Seeded with NaN so the first pass draws nothing and each later pass joins the
            // previous point to the current one; 4 points give 3 segments.
            D2DPoint point = D2DPoint.NaN;
            for (int i = 0; i < points.Count; i++)
            {
                D2DPoint right = points[i];
                if (!HeatmapPriceStyle.IsPointNaN(ref point, 234, 'Þ'))
                {
                    StockChartDX.ITextEditorControl.DrawLineStyled<D2DGraphics>(graphics, point.x, point.y, right.x, right.y, PenColor, LineWidth, NumberChecks.ToDashStyle(LineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'Θ', 'ϻ');
                }
                point = right;
            }
        }
        else
        {
            foreach (D2DPoint item in points)
            {
                // Each point is drawn as a 6 by 6 square centred on it, so one or two recorded
                // points stay visible.
                StockChartDX.PriceStyles.Settings.CandlesFootprintImbalanceAborptionParameters.FillRectangleShape<D2DGraphics>(graphics, item.x - 3f, item.y - 3f, 6f, 6f, PenColor, 284, 'Ą');
            }
        }
        if (isPainted)
        {
            StockChart.DrawHighlightedLine(graphics, points, PenColor, LineWidth);
        }
    }

    public override void OnHide()
    {
    }

    public override bool HitTest(D2DPoint screenCoordinates)
    {
        List<D2DPoint> points = GetScreenPoints(out bool invalid);
        if (invalid)
        {
            return false;
        }
        if (points == null)
        {
            return false;
        }
        if (points.Count < 1)
        {
            return false;
        }
        // Only vertices are tested, not the segments between them. For a point at (100,50), a
        // press at (105,57) hits, but one at (108,50) misses because the limit of 8 is exclusive.
        foreach (D2DPoint point in points)
        {
            float num = StockChartDX.PriceStyles.Settings.CandlesFootprintImbalanceAborptionParameters.AbsoluteValue(point.x - screenCoordinates.x, 'Ǜ', 'ǜ');
            float num2 = StockChartDX.PriceStyles.Settings.CandlesFootprintImbalanceAborptionParameters.AbsoluteValue(point.y - screenCoordinates.y, 'Ɣ', 'Ɠ');
            if (num < 8f && num2 < 8f)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Computes the bounding box of the screen points into MinPoint and MaxPoint; empty or null
    /// input leaves the previous bounds unchanged.
    /// </summary>
    private void UpdateBounds(List<D2DPoint> subObject)
    {
        if (subObject == null)
        {
            return;
        }
        if (subObject.Count < 1)
        {
            return;
        }
        float num = float.PositiveInfinity;
        float num2 = float.PositiveInfinity;
        float num3 = float.NegativeInfinity;
        float num4 = float.NegativeInfinity;
        foreach (D2DPoint point in subObject)
        {
            num = StockChartDX.OnChangeTooltipArgs.MinValue(num, point.x, 408, 'Ƒ');
            num2 = StockChartDX.OnChangeTooltipArgs.MinValue(num2, point.y, 396, 'ƅ');
            num3 = StockChartDX.DrawingObject.MaxValue(num3, point.x, 542, 536);
            num4 = StockChartDX.DrawingObject.MaxValue(num4, point.y, 863, 857);
        }
        MinPoint.SetXY(num, num2);
        MaxPoint.SetXY(num3, num4);
    }

    /// <summary>
    /// Rebuilds pixel points from Coordinates, read as date, price, date, price. Fewer than two
    /// entries, or an odd count such as 3, marks the list invalid and returns it empty.
    /// </summary>
    private List<D2DPoint> GetScreenPoints(out bool allCoordinatesInvalid)
    {
        allCoordinatesInvalid = false;
        List<D2DPoint> points = new List<D2DPoint>();
        if (Coordinates.Count < 2)
        {
            allCoordinatesInvalid = true;
            return points;
        }
        if (Coordinates.Count % 2 != 0)
        {
            allCoordinatesInvalid = true;
            return points;
        }
        int index = -1;
        float x = 0f;
        float y = 0f;
        foreach (object item in Coordinates)
        {
            index++;
            // A null or invalid entry stops the loop; points already built are still returned, but
            // the flag makes callers ignore them.
            if (item == null)
            {
                allCoordinatesInvalid = true;
                break;
            }
            double value = BinaryIOExtensions.ToDouble<object>(item, 691, 'ʽ');
            if (!NumberChecks.IsValidNumber(value))
            {
                allCoordinatesInvalid = true;
                break;
            }
            // Even positions hold the date, which is converted to x and kept until the next odd
            // entry pairs it with a y.
            if (index % 2 == 0)
            {
                x = (float)StockChart.GetXFromJDate(value);
            }
            else
            {
                y = (float)Parent.ValueToPixel(value);
                points.Add(new D2DPoint(x, y));
            }
        }
        return points;
    }

    internal sealed class StrokeStyle
    {
        internal D2DColor LineColor;

        internal D2DColor HoverColor;

        internal D2DColor SelectedColor;

        internal D2DColor BorderColor;

        internal bool IsDashed;

        internal D2DColor TextColor;

        internal float StrokeWidth;

        internal D2DDashStyle DashStyle;

        internal StrokeStyle()
        {
        }
    }
}
