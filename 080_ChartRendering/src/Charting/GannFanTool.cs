/*
 * Draws a fan of nine straight lines that spread from a start anchor to the right edge of the
 * plot, each with its own slope factor, and lets the user move the whole fan or reshape it by its
 * end anchor. Pointer handling runs in stages: OnMouseMove detects a hit and records which anchor
 * is grabbed, OnMouseDown applies the pointer delta while pressed, and OnMouseUp squares the end
 * anchor and turns the pixel anchors back into chart values. OnDraw rebuilds the pixel anchors
 * from the stored period and price values, so pixel positions only last until the next draw.
 * DrawLine saves each drawn line in a segment list that HitTest reads, so hit testing follows the
 * most recent draw.
 */
using System.Collections.Generic;
using StockChartDX;
using unvell.D2DLib;

namespace Charting;

/// <summary>Gann fan drawing object.</summary>
internal sealed class GannFanTool : DrawingObjectBase
{

    /// <summary>
    /// Slope factors, one per fan line: a line's vertical pixel run is its factor times its
    /// horizontal run, so 1.0 rises as far as it runs and larger factors are steeper.
    /// </summary>
    private static readonly double[] mults = new double[] {
        7.595754112, 3.732050808, 2.945905005, 2.027799402, 1.0, 0.493145426,
        0.339454258, 0.267949192,  0.131652497
    };

    /// <summary>
    /// Pixel endpoints of the lines last drawn, written by DrawLine and read by HitTest.
    /// </summary>
    private readonly List<LineSegment> lines;
    /// <summary>
    /// Shared drag state: BrushInfo marks pressed or released, LineInfo names the grabbed anchor,
    /// and ScaleFactor holds the last pointer y, paired with lastX, for computing drag deltas.
    /// </summary>
    private readonly RenkoParameters.RenkoCache state;
    private float lastX;

    public GannFanTool(D2DColor clr, string _tID, ChartObjectStore objParams)
        : base(clr, objParams)
    {
        this.state = new RenkoParameters.RenkoCache();
        this.lines = new List<LineSegment>();
        this.state.BrushInfo = ChartItemBase.Released;
        this.ResetDefaults();

        this.ObjectKind = ObjectType.otGannFan;

        // Placeholder segments exist so DrawLine can overwrite by index instead of adding; they
        // stay at zero until the first draw.
        for (var i = 0; i != 10; i++) lines.Add(new LineSegment(0, 0, 0, 0));

        this.state.IsActive = true;
        base.Scale = objParams;
        base.Chart = objParams?.Chart;
        base.Color = clr;
        base.IsHidden = false;

        this.state.LineInfo = ChartElement.None;
        this.state.BrushInfo = ChartItemBase.Released;

        this.lastX = 0;
        this.state.ScaleFactor = 0;
        this.Key = _tID;
    }

    protected override void ClearState(bool create)
    {
        base.ClearState(create);
    }

    public override void OnLoad()
    {
        // Drops any stale pointer position and drag flag, then rebuilds the chart values from the
        // current pixel anchors.
        this.lastX = 0;
        this.state.ScaleFactor = 0;
        if (this.Chart != null)
        {
            this.Chart.isDragging = false;
            this.Chart.InvalidateIfSet();
            this.Chart.needsRedraw = true;
            this.HasChanged = false;
            this.ConvertPixelsToValues();
        }
        this.IsHidden = false;
    }

    public override void OnStart(D2DPoint pt)
    {
        // Only a fan already selected by a hit in OnMouseMove reports itself as selected to the
        // chart.
        if (!this.HasChanged) return;

        if (this.Chart == null) return;

        this.Chart.RaiseItemSelected(this.ObjectKind, this.Key);
    }

    public override void OnMouseMove(D2DPoint pt)
    {
        if (this.Chart == null) return;
        if (this.Scale == null) return;
        if (this.IsHidden) return;

        if (this.HitTest(pt) && this.Selectable)
        {
            this.Chart.ResetDirtyFlags();
            if (this.Chart.CountIndicatorEntries() != 0 && this.HasChanged)
            {
                this.Chart.isDragging = true;
                this.Chart.InvalidateIfSet();
            }
            // The pointer is recorded as the drag origin only on the first hit, so a continued
            // press keeps the origin that OnMouseDown advances.
            if (this.state.BrushInfo != ChartItemBase.Pressed)
            {
                this.lastX = pt.x;
                this.state.ScaleFactor = pt.y;
            }
            // The start anchor is tested first, so it wins when both anchors lie under the
            // pointer; if neither is hit, LineInfo keeps its previous value.
            if (PriceStyleParameters.IsPointClicked(ref this.StartPoint, pt, 8, 610, 'ɸ'))
                this.state.LineInfo = ChartElement.StartPoint;
            else if (PriceStyleParameters.IsPointClicked(ref this.EndPoint, pt, 8, 619, 'ɱ'))
                this.state.LineInfo = ChartElement.EndPoint;

            this.Chart.ResetDirtyFlags();
            this.HasChanged = true;
            this.state.BrushInfo = ChartItemBase.Pressed;
            this.Chart.ApplyToggle(ChartMode.Drawing, true);
            return;
        }

        // Pointer missed: deselect, and repaint the chart only if the fan had been selected.
        var _tmp = this.HasChanged;
        this.HasChanged = false;
        this.Scale.Invalidate();
        if (_tmp) this.Chart.InvalidateIfSet();
        this.state.BrushInfo = ChartItemBase.Released;
        this.Chart.ApplyToggle(ChartMode.Drawing, false);
    }

    public override void OnMouseDown(D2DPoint pt)
    {
        if (this.Chart == null) return;
        if (this.Scale == null) return;
        // Drag deltas apply only after OnMouseMove has both selected and pressed the fan.
        if (!this.HasChanged) return;
        if (this.state.BrushInfo != ChartItemBase.Pressed) return;

        float dx = pt.x - this.lastX;
        float dy = pt.y - this.state.ScaleFactor;
        // A pointer event with no movement on either axis changes nothing.
        if (!(ChartStateRecord.ComputeMagnitude(dx, 'ȥ', 'ɯ') > float.Epsilon) &&
            !(ChartStateRecord.ComputeMagnitude(dy, 'ϐ', 'Κ') > float.Epsilon))
            return;

        ChartElement element = this.state.LineInfo;
        if (element == ChartElement.StartPoint)
        {
            this.StartPoint = new D2DPoint(this.StartPoint.x + dx, this.StartPoint.y + dy);
            // Dragging the start anchor moves both anchors by the mouse delta, so the whole fan
            // moves without changing shape; dragging the end anchor moves only that anchor.
            OnPanelsIndexesChangedArgs.OffsetPoint(ref this.EndPoint, dx, dy, 372, 'Ă');
            this.StartValue.X = this.Chart.PeriodAtPixel(this.StartPoint.x);
            this.EndValue.X = this.Chart.PeriodAtPixel(this.EndPoint.x);
            // With no start price yet, both prices come straight from pixels; otherwise the end
            // price moves by the start's price change after snapping, so the fan keeps its price
            // height. Example: start 100 snaps to 102, shift 2, end 110 becomes 112.
            if (DateTimeConversions.IsNearZero(this.StartValue.Y))
            {
                this.StartValue.Y = this.Scale.YToPrice(this.StartPoint.y);
                this.EndValue.Y = this.Scale.YToPrice(this.EndPoint.y);
                this.SnapPoint(ref this.StartValue);
            }
            else
            {
                double previousY = this.StartValue.Y;
                this.StartValue.Y = this.Scale.YToPrice(this.StartPoint.y);
                this.SnapPoint(ref this.StartValue);
                double shift = this.StartValue.Y - previousY;
                this.EndValue.Y = this.EndValue.Y + shift;
            }
        }
        else if (element == ChartElement.EndPoint)
        {
            // Only the end anchor follows the pointer here; OnMouseUp later squares its height to
            // the width.
            this.EndPoint = pt;
            this.EndValue.X = this.Chart.PeriodAtPixel(this.EndPoint.x);
            this.EndValue.Y = this.Scale.YToPrice(this.EndPoint.y);
        }

        // Advancing the drag origin makes the next call move by the new delta only.
        this.lastX = pt.x;
        this.state.ScaleFactor = pt.y;
        this.Chart.Update();
    }

    public override void OnMouseUp(D2DPoint pt)
    {
        if (this.Chart == null) return;
        if (this.Scale == null) return;
        if (this.IsHidden) return;

        ChartElement element = this.state.LineInfo;
        this.state.LineInfo = ChartElement.None;
        // Read before the flags are cleared, since isDragging is reset below.
        bool keepSelected = this.HitTest(pt) || this.Chart.isDragging;

        if (this.HasChanged)
        {
            if (element != ChartElement.None)
                this.Chart.RaiseUserDrawingComplete(this.Key, this.ObjectKind);

            this.Chart.isDragging = false;
            this.state.LineInfo = ChartElement.None;

            // Sets the end anchor's vertical distance from the start equal to the horizontal
            // width, keeping its up or down direction. Example: start (100, 200), end (160, 150):
            // sign -1, width 60, end y becomes 140.
            int sign = (this.EndPoint.y < this.StartPoint.y) ? -1 : 1;
            float width = this.EndPoint.x - this.StartPoint.x;
            float _sum = this.StartPoint.y;
            float _mult = sign * width;
            this.EndPoint.y = _sum + _mult;
            this.ConvertPixelsToValues();
            // If snapping moved the start value, pixels are rebuilt from values so the anchors
            // match what is drawn.
            if (this.SnapPoint(ref this.StartValue))
                this.ConvertValuesToPixels();

            this.Chart.ResetDirtyFlags();
            // The fan stays selected when the release landed on it or a drag was under way.
            this.HasChanged = keepSelected;
            this.Chart.needsRedraw = true;
            this.Chart.InvalidateIfSet();
        }

        this.state.BrushInfo = ChartItemBase.Released;
        this.Chart.ApplyToggle(ChartMode.Drawing, false);
    }

    public override void ConvertPixelsToValues()
    {
        this.StartValue.X = this.Chart.PeriodAtPixel(this.StartPoint.x);
        this.EndValue.X = this.Chart.PeriodAtPixel(this.EndPoint.x);
        this.StartValue.Y = this.Scale.YToPrice(this.StartPoint.y);
        this.EndValue.Y = this.Scale.YToPrice(this.EndPoint.y);
    }

    public override void Refresh()
    {
        this.SnapPoint(ref this.StartValue);
    }

    protected override void OnDraw(D2DGraphics parent)
    {
        if (parent == null) return;
        if (this.Chart == null) return;
        if (this.Scale == null) return;
        if (this.IsHidden) return;

        float dx, dy;

        // Anchors are reordered and pixels recomputed from stored values on every draw, so pixel
        // anchors track the chart's current mapping.
        NormalizePoints(ref this.StartPoint, ref this.EndPoint);
        this.ConvertValuesToPixels();

        dx = this.GetWidth();
        dy = this.GetHeight();
        this.ClipRect = new D2DRect(this.StartPoint.x, this.StartPoint.y, dx, dy);
        // Bounds is the clip rectangle shifted 5 pixels right and down.
        this.Bounds = new D2DRect(this.StartPoint.x + 5, this.StartPoint.y + 5, dx, dy);

        this.DrawLine(parent, this.ClipRect, false);

        // Anchor markers are drawn only while the fan is selected.
        if (!this.HasChanged) return;

        D2DPoint[] anchors = new D2DPoint[] { this.StartPoint, this.EndPoint };
        this.Chart.DrawPointMarkers(parent, anchors, this.Color, this.LineWidth);
    }

    public override bool HitTest(D2DPoint pt)
    {
        // Every fan line starts at the start anchor and runs right, so points more than 8 pixels
        // left of it cannot hit.
        if (pt.x < this.StartPoint.x - 8f)
        {
            return false;
        }

        // The line between the two anchors counts as part of the fan for hits.
        if (IsNearLine(ref this.StartPoint, ref this.EndPoint, pt))
            return true;

        foreach (LineSegment chl in this.lines)
        {
            D2DPoint pt1 = new D2DPoint((float)chl.StartX, (float)chl.StartY);
            D2DPoint pt2 = new D2DPoint((float)chl.EndX, (float)chl.EndY);
            if (IsNearLine(ref pt1, ref pt2, pt))
                return true;
        }

        return false;
    }

    private void DrawLine(D2DGraphics parent, D2DRect vr, bool p = false)
    {
        // An empty rectangle draws nothing and leaves the earlier segments in place for hit
        // testing.
        if (AreaDrawingModeExtensions.IsRectZero(ref vr, 'ʡ', 'ʲ')) return;

        int dir;
        // Negative when the end anchor is above the start on screen, so the fan opens upward;
        // otherwise it opens downward.
        dir = (this.EndPoint.y < this.StartPoint.y) ? -1 : 1;

        // Each line ends at the right edge of the plot minus its padding.
        float dx = this.Chart.plotWidth - this.Chart.rightPadding;

        int i = 0;
        double[] mult = GannFanTool.mults;
        for (int index = 0; index < mult.Length; index++)
        {
            double value = mult[index];
            // Example: left 100, top 300, right edge 500, dir -1, factor 1.0 gives y = 300 - 1.0 *
            // 400 = -100.
            int y = (int)OhlcSeriesPainter.RoundValue(dir * value * (dx - vr.left) + vr.top, '£', 244);

            ChartUtilities.DrawStyledLine(parent, vr.left, vr.top, dx, y, this.Color, this.LineWidth,
                DateTimeConversions.ToDashStyle(this.Stroke), D2DCapStyle.Flat, D2DCapStyle.Flat,
                D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 779, 871);

            // The drawn endpoints are cached for HitTest.
            this.lines[i].StartX = vr.left;
            this.lines[i].EndX = dx;
            this.lines[i].StartY = vr.top;
            this.lines[i].EndY = y;
            i++;
        }
    }
};
