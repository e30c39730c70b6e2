// The trend line, speed lines and Fibonacci retracement drawings the control creates with
// (colour, key, panel). Only partial shells of them were in the source; they are written here from
// those callers, with the anchor handling of the other two-point drawings (GannFanTool).
using System;
using StockChartDX;
using unvell.D2DLib;

namespace Charting
{
    /// <summary>A drawing defined by a start and an end anchor that the user drags.</summary>
    internal abstract class TwoPointTool : DrawingObjectBase
    {
        private readonly RenkoParameters.RenkoCache state = new RenkoParameters.RenkoCache();
        private float lastX;

        protected TwoPointTool(D2DColor color, string key, ChartObjectStore store, ObjectType kind)
            : base(color, store)
        {
            ObjectKind = kind;
            Scale = store;
            Chart = store?.Chart;
            Color = color;
            IsHidden = false;
            state.LineInfo = ChartElement.None;
            state.BrushInfo = ChartItemBase.Released;
            Key = key;
        }

        public override void OnLoad()
        {
            lastX = 0;
            state.ScaleFactor = 0;
            if (Chart != null)
            {
                Chart.isDragging = false;
                Chart.InvalidateIfSet();
                Chart.needsRedraw = true;
                HasChanged = false;
                ConvertPixelsToValues();
            }
            IsHidden = false;
        }

        public override void OnStart(D2DPoint pt)
        {
            if (HasChanged && Chart != null)
                Chart.RaiseItemSelected(ObjectKind, Key);
        }

        public override void OnMouseMove(D2DPoint pt)
        {
            if (Chart == null || Scale == null || IsHidden)
                return;
            if (HitTest(pt) && Selectable)
            {
                Chart.ResetDirtyFlags();
                if (state.BrushInfo != ChartItemBase.Pressed)
                {
                    lastX = pt.x;
                    state.ScaleFactor = pt.y;
                }
                if (PriceStyleParameters.IsPointClicked(ref StartPoint, pt, 8, 0, ' '))
                    state.LineInfo = ChartElement.StartPoint;
                else if (PriceStyleParameters.IsPointClicked(ref EndPoint, pt, 8, 0, ' '))
                    state.LineInfo = ChartElement.EndPoint;
                HasChanged = true;
                state.BrushInfo = ChartItemBase.Pressed;
                Chart.ApplyToggle(ChartMode.Drawing, true);
                return;
            }
            bool wasSelected = HasChanged;
            HasChanged = false;
            Scale.Invalidate();
            if (wasSelected)
                Chart.InvalidateIfSet();
            state.BrushInfo = ChartItemBase.Released;
            Chart.ApplyToggle(ChartMode.Drawing, false);
        }

        public override void OnMouseDown(D2DPoint pt)
        {
            if (Chart == null || Scale == null || !HasChanged || state.BrushInfo != ChartItemBase.Pressed)
                return;
            float dx = pt.x - lastX;
            float dy = pt.y - state.ScaleFactor;
            if (Math.Abs(dx) <= float.Epsilon && Math.Abs(dy) <= float.Epsilon)
                return;
            // the start anchor carries the end anchor with it (both by the mouse delta, so the
            // drawing keeps its shape); the end anchor moves alone
            if (state.LineInfo == ChartElement.StartPoint)
            {
                StartPoint = new D2DPoint(StartPoint.x + dx, StartPoint.y + dy);
                EndPoint = new D2DPoint(EndPoint.x + dx, EndPoint.y + dy);
            }
            else if (state.LineInfo == ChartElement.EndPoint)
            {
                EndPoint = pt;
            }
            ConvertPixelsToValues();
            lastX = pt.x;
            state.ScaleFactor = pt.y;
            Chart.Update();
        }

        public override void OnMouseUp(D2DPoint pt)
        {
            if (Chart == null || Scale == null || IsHidden)
                return;
            ChartElement element = state.LineInfo;
            state.LineInfo = ChartElement.None;
            bool keepSelected = HitTest(pt) || Chart.isDragging;
            if (HasChanged)
            {
                if (element != ChartElement.None)
                    Chart.RaiseUserDrawingComplete(Key, ObjectKind);
                Chart.isDragging = false;
                ConvertPixelsToValues();
                if (SnapPoint(ref StartValue))
                    ConvertValuesToPixels();
                Chart.ResetDirtyFlags();
                HasChanged = keepSelected;
                Chart.needsRedraw = true;
                Chart.InvalidateIfSet();
            }
            state.BrushInfo = ChartItemBase.Released;
            Chart.ApplyToggle(ChartMode.Drawing, false);
        }

        public override void ConvertPixelsToValues()
        {
            StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
            EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
            StartValue.Y = Scale.YToPrice(StartPoint.y);
            EndValue.Y = Scale.YToPrice(EndPoint.y);
        }

        public override void Refresh() => SnapPoint(ref StartValue);

        protected override void OnDraw(D2DGraphics graphics)
        {
            if (graphics == null || Chart == null || Scale == null || IsHidden)
                return;
            ConvertValuesToPixels();
            ClipRect = new D2DRect(Math.Min(StartPoint.x, EndPoint.x), Math.Min(StartPoint.y, EndPoint.y), Math.Abs(EndPoint.x - StartPoint.x), Math.Abs(EndPoint.y - StartPoint.y));
            Bounds = ClipRect;
            DrawLines(graphics);
            if (HasChanged)
                Chart.DrawPointMarkers(graphics, new[] { StartPoint, EndPoint }, Color, LineWidth);
        }

        protected void DrawSegment(D2DGraphics graphics, D2DPoint from, D2DPoint to)
            => ChartUtilities.DrawStyledLine(graphics, from.x, from.y, to.x, to.y, Color, LineWidth, DateTimeConversions.ToDashStyle(Stroke),
                D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 0, 0);

        protected abstract void DrawLines(D2DGraphics graphics);
    }

    internal sealed partial class TrendLineTool : TwoPointTool
    {
        public TrendLineTool(D2DColor color, string key, ChartObjectStore store) : base(color, key, store, ObjectType.otTrendLine) { }

        protected override void DrawLines(D2DGraphics graphics) => DrawSegment(graphics, StartPoint, EndPoint);

        public override bool HitTest(D2DPoint pt) => IsNearLine(ref StartPoint, ref EndPoint, pt);
    }

    /// <summary>Lines from the start anchor through the end and through one and two thirds of its rise.</summary>
    internal sealed partial class SpeedLinesTool : TwoPointTool
    {
        public SpeedLinesTool(D2DColor color, string key, ChartObjectStore store) : base(color, key, store, ObjectType.otSpeedLines) { }

        private D2DPoint At(double part) => new D2DPoint(EndPoint.x, (float)(StartPoint.y + (EndPoint.y - StartPoint.y) * part));

        protected override void DrawLines(D2DGraphics graphics)
        {
            DrawSegment(graphics, StartPoint, EndPoint);
            DrawSegment(graphics, StartPoint, At(2d / 3d));
            DrawSegment(graphics, StartPoint, At(1d / 3d));
        }

        public override bool HitTest(D2DPoint pt)
        {
            D2DPoint two = At(2d / 3d), one = At(1d / 3d);
            return IsNearLine(ref StartPoint, ref EndPoint, pt) || IsNearLine(ref StartPoint, ref two, pt) || IsNearLine(ref StartPoint, ref one, pt);
        }
    }

    /// <summary>Horizontal lines at the Fibonacci ratios of the move from the start to the end anchor.</summary>
    internal sealed partial class FibonacciRetracementTool : TwoPointTool
    {
        private static readonly double[] ratios = { 0d, 0.236, 0.382, 0.5, 0.618, 1d };

        public FibonacciRetracementTool(D2DColor color, string key, ChartObjectStore store) : base(color, key, store, ObjectType.otFibonacciRetracements) { }

        private float LevelY(double ratio) => (float)(EndPoint.y + (StartPoint.y - EndPoint.y) * ratio);

        protected override void DrawLines(D2DGraphics graphics)
        {
            float left = Math.Min(StartPoint.x, EndPoint.x), right = Math.Max(StartPoint.x, EndPoint.x);
            foreach (double ratio in ratios)
                DrawSegment(graphics, new D2DPoint(left, LevelY(ratio)), new D2DPoint(right, LevelY(ratio)));
        }

        public override bool HitTest(D2DPoint pt)
        {
            float left = Math.Min(StartPoint.x, EndPoint.x), right = Math.Max(StartPoint.x, EndPoint.x);
            foreach (double ratio in ratios)
            {
                D2DPoint a = new D2DPoint(left, LevelY(ratio)), b = new D2DPoint(right, LevelY(ratio));
                if (IsNearLine(ref a, ref b, pt))
                    return true;
            }
            return false;
        }
    }
}
