/*
 * Draws one trading-signal marker (a buy, sell or exit arrow, a signal triangle, an X, or a bitmap
 * read from a file) at one bar and price of a chart, and lets the user drag it to another bar and
 * price. The logical position is kept in StartPoint and EndPoint as record index and price.
 * UpdatePixelPoints and OnDetach map it to pixel corners, GetBounds derives the hit and drawing
 * rectangle from TopLeft, the kind's size and the AnchorPosition, and Render draws from that
 * rectangle. Arrow shapes are static point templates built at the origin by InitializeFigures
 * (reached through LoadBitmaps) and moved into place on each draw by GetFigurePoint. Dragging runs
 * on IsDragging and Hidden: OnDoubleClick inside the bounds starts it, OnPointerLeave moves the
 * symbol, and OnPointerUp or a later OnDoubleClick outside the bounds commits the shifted
 * rectangle.
 */
using System;
using System.Collections.Generic;
using System.IO;

using StockChartDX;

using unvell.D2DLib;

namespace Charting
{
    /// <summary>
    /// Represents a trading signal symbol to be drawn on the chart.
    /// </summary>
    internal sealed class SymbolDrawingObject : DrawingTool
    {
        /// <summary>
        /// Static bitmaps shared by every instance; LoadBitmaps creates them from the embedded
        /// resources and ToDrawingObject disposes them and sets them to null.
        /// </summary>
        private static D2DBitmap BitmapSelected;
        private static D2DBitmap BitmapImage;
        private static D2DBitmap BitmapImageTopLeft;
        private static D2DBitmap BitmapImageGreenTopRight;
        private static D2DBitmap BitmapImageRedTopRight;
        private static D2DBitmap BitmapImageBlueTopRight;
        /// <summary>
        /// Figure path points for each supported symbol.
        /// </summary>
        /// <remarks>
        /// <p>
        /// The path points are provided in two collections; the second one may be missing.
        /// </p>
        /// <p>
        /// The symbol is originally defined at zero point and is then moved to
        /// the anchor point in pixel coordinates.
        /// </p>
        /// </remarks>
        private static readonly Dictionary<ObjectType, Tuple<D2DPoint[], D2DPoint[]>> FigurePaths = new Dictionary<ObjectType, Tuple<D2DPoint[], D2DPoint[]>>();
        /// <summary>
        /// Bounding rectangle of each kind's template figures in origin coordinates, filled by
        /// InitializeFigures at the same time as FigurePaths; for the buy kind it spans x from -5
        /// to 10 and y from 0 to 20.
        /// </summary>
        private static readonly Dictionary<ObjectType, D2DRect> FigureRects = new Dictionary<ObjectType, D2DRect>();

        /// <summary>
        /// Set to Moving by OnDoubleClick and back to Normal by OnPointerUp.
        /// </summary>
        public SelectionState DragMode;

        /// <summary>
        /// True between the double click that grabs the symbol and the pointer up or second double
        /// click that drops it; OnPointerLeave moves the symbol only while this is set.
        /// </summary>
        public bool IsDragging;

        public D2DColor LineColor = D2DColor.Transparent;
        /// <summary>
        /// Price of the second level at which Render draws the stem or X part of the buy, sell and
        /// exit kinds; Init sets it to NaN and only the second constructor gives it a value.
        /// </summary>
        private double AnchorY;
        /// <summary>
        /// Symbol width in pixels, chosen per kind in Init; GetBounds centres this width on
        /// TopLeft.x.
        /// </summary>
        private int ArrowWidth;

        public D2DColor PrimaryColor = D2DColor.Transparent;

        public D2DColor SecondaryColor = D2DColor.Transparent;

        /// <summary>
        /// Per-instance cache for the last pointer point during a drag, the symbol height in pixels
        /// and the bitmap of the file-based kind. LastMousePoint starts as NaN so that the first
        /// drag move has no earlier point to measure from.
        /// </summary>
        private OnMouseMoveEventArgs.CachedBitmapInfo _cache = new OnMouseMoveEventArgs.CachedBitmapInfo {LastMousePoint = D2DPoint.NaN};

        /// <summary>
        /// Initializes a new instance of the <see cref="SymbolDrawingObject"/> class.
        /// </summary>
        /// <param name="anchorX">Anchor X axis point.</param>
        /// <param name="anchorY">Anchor Y axis point.</param>
        /// <param name="position">Placement of the symbol relative to the anchor.</param>
        /// <param name="text">Key of the symbol.</param>
        /// <param name="toolTip">Tooltip content.</param>
        /// <param name="type">The symbol type.</param>
        /// <param name="map">The owner.</param>
        public SymbolDrawingObject(double anchorX, double anchorY, AnchorPosition position, string text, string toolTip, ObjectType type, ChartObjectStore map)
            : base(map)
        {
            // State is set before Init because GetBounds and the drag handlers read it to pick the
            // vertical offset.
            State = position;
            // Init sets the kind, the size and the defaults; SetDefaultColors runs after it
            // because it switches on the Kind that Init assigns.
            Init(anchorX, anchorY, text, toolTip, type);
            SetDefaultColors();
        }

        /// <summary>
        /// Same as the other constructor, but also takes the price of the second level that Render
        /// uses for the stem or X part.
        /// </summary>
        public SymbolDrawingObject(double anchorX, double anchorY, double height, AnchorPosition position, string text, string toolTip, ObjectType type, ChartObjectStore map)
            : base(map)
        {
            State = position;
            Init(anchorX, anchorY, text, toolTip, type);
            // Must follow Init, because Init resets AnchorY to NaN and would overwrite the value.
            AnchorY = height;
            SetDefaultColors();
        }

        /// <summary>
        /// Color of the symbol; the primary color unless it is transparent.
        /// </summary>
        public override D2DColor Color
        {
            get
            {
                // SetDefaultColors gives every arrow, exit and signal kind an opaque primary
                // color, so the base color is used only for kinds it leaves transparent, such as
                // the file-based symbol.
                if (!PrimaryColor.Equals(D2DColor.Transparent))
                {
                    return PrimaryColor;
                }

                return base.Color;
            }
            set
            {
                // The setter changes only the base color, so the getter keeps returning
                // PrimaryColor when that color is not transparent.
                base.Color = value;
            }
        }

        /// <summary>
        /// Disposes only the per-instance file bitmap; the static bitmaps stay alive until
        /// ToDrawingObject runs.
        /// </summary>
        protected override void ReleaseResources(bool disposing)
        {
            if (disposing && _cache.BitmapImage != null)
            {
                _cache.BitmapImage.Dispose();
                _cache.BitmapImage = null;
            }

            base.ReleaseResources(disposing);
        }

        /// <summary>
        /// Sets the pixel size for each known arrow kind, for example 12 by 14 for buy and sell or
        /// 9 by 9 for the signal. Kinds without a case, including the file-based symbol, keep their
        /// current ArrowWidth and cached height.
        /// </summary>
        private void Init(double anchorX, double anchorY, string text, string toolTip, ObjectType type)
        {
            Kind = type;

            switch (type)
            {
                case ObjectType.otBuySymbolObject:
                case ObjectType.otSellSymbolObject:
                case ObjectType.otCleanBuySymbolObject:
                case ObjectType.otCleanSellSymbolObject:
                    ArrowWidth = 12;
                    _cache.Height = 14;
                    break;

                case ObjectType.otExitSymbolObject:
                case ObjectType.otCleanExitSymbolObject:
                    ArrowWidth = 11;
                    _cache.Height = 12;
                    break;

                case ObjectType.otExitLongSymbolObject:
                case ObjectType.otExitShortSymbolObject:
                    ArrowWidth = 13;
                    _cache.Height = 11;
                    break;

                case ObjectType.otSignalSymbolObject:
                    ArrowWidth = 9;
                    _cache.Height = 9;
                    break;
            }

            // StartPoint holds the record index and price. UpdatePixelPoints converts them only
            // when the object is attached to a chart and price scale and otherwise returns without
            // doing anything.
            StartPoint = new PointD(anchorX, anchorY);
            UpdatePixelPoints();
            IsReady = false;

            IsDragging = false;
            Hidden = false;
            Selectable = true;
            DragMode = SelectionState.Normal;

            Key = text;
            Label = toolTip;
            // Bounds starts empty; the drag handlers set it from GetBounds and then shift it.
            Bounds = new D2DRect(0f, 0f, 0f, 0f);
            // Resets the second price level; only the second constructor sets it again afterwards.
            AnchorY = double.NaN;
        }

        /// <summary>
        /// Hooks mouse down event.
        /// </summary>
        /// <param name="p">Mouse point coordinates.</param>
        public override void OnPointerDown(D2DPoint p)
        {
            // Hit testing uses the rectangle derived from the current pixel position, not the
            // stored Bounds.
            D2DRect r = GetBounds();

            // A click inside the symbol notifies the chart whether or not the symbol is
            // selectable; nothing else changes state here.
            if (KagiParameters.RectContainsPoint(ref r, p, 768, 847))
            {
                Chart.OnSymbolClicked(Kind, Key);
            }
        }

        public override void OnDoubleClick(D2DPoint p)
        {
            // DragMode becomes Moving on every double click, even when no drag is started.
            DragMode = SelectionState.Moving;
            D2DRect r = GetBounds();

            // A double click on a selectable symbol grabs it: Hidden makes Render paint the filled
            // overlay and LastMousePoint becomes the reference for the first move delta.
            if (Selectable && KagiParameters.RectContainsPoint(ref r, p, 336, 287))
            {
                Hidden = true;
                IsDragging = true;
                _cache.LastMousePoint = new D2DPoint(p.x, p.y);
                return;
            }

            // A double click outside the symbol with no drag in progress only clears the drag
            // flags on the object and the chart.
            if (!IsDragging)
            {
                IsDragging = false;
                Hidden = false;
                Chart.IsObjectDragging = false;
                return;
            }

            // A double click outside the bounds while dragging drops the symbol. The vertical
            // offset depends on the anchor placement, for example Height + 2 = 16 above the bar
            // for a buy symbol with a height of 14, or 2 + 14 / 2 = 9 for the default case.
            int offset;

            switch (State)
            {
                case AnchorPosition.BelowBar:
                case AnchorPosition.Low:
                    offset = -2;
                    break;
                case AnchorPosition.AboveBar:
                    offset = _cache.Height + 2;
                    break;
                case AnchorPosition.Close:
                    offset = 2;
                    break;
                default:
                    offset = 2 + _cache.Height / 2;
                    break;
            }

            // The shifted rectangle is built from Bounds, which OnPointerLeave moved during the
            // drag, and not from the freshly computed r.
            r.top = Bounds.top + offset;
            r.bottom = Bounds.bottom + offset;
            r.left = Bounds.left;
            r.right = Bounds.right;

            // OnDetach then recomputes TopLeft and BottomRight from StartPoint, which
            // OnPointerLeave has already moved to the new record and price.
            SetRect(r);
            OnDetach();
            PriceScale.Invalidate();
            Chart.Redraw();

            IsDragging = false;
            Chart.IsObjectDragging = false;
        }

        /// <summary>
        /// Ends any drag. Releasing over a selectable symbol clears the chart selection and reports
        /// it as moved; otherwise a drag in progress is committed the same way as in OnDoubleClick.
        /// </summary>
        public override void OnPointerUp(D2DPoint p)
        {
            DragMode = SelectionState.Normal;
            D2DRect r = GetBounds();

            if (KagiParameters.RectContainsPoint(ref r, p, 681, 742) && Selectable)
            {
                Chart.ClearObjectSelection();
                // Hidden stays true after release, so Render keeps painting the filled overlay
                // over the symbol.
                Hidden = true;
                Chart.IsObjectDragging = false;
                IsDragging = false;
                Chart.MouseCursor.SetCursor(MouseCursorEnum.MOUSE_DEFAULT);
                Chart.OnSymbolMoved(Key, Kind);
                return;
            }

            // A release outside the symbol with no drag in progress changes nothing except
            // DragMode.
            if (!IsDragging)
            {
                return;
            }

            // Offsets mirror GetBounds but not for every case: High uses -2 here and 2 there, and
            // any placement not listed keeps an offset of 0.
            var offset = 0;

            switch (State)
            {
                case AnchorPosition.BelowBar:
                case AnchorPosition.High:
                    offset = -2;
                    break;
                case AnchorPosition.Median:
                case AnchorPosition.Low:
                    offset = 2 + _cache.Height / 2;
                    break;
                case AnchorPosition.AboveBar:
                    offset = _cache.Height + 2;
                    break;
                case AnchorPosition.Close:
                    offset = 2;
                    break;
            }

            r.top = Bounds.top + offset;
            r.bottom = Bounds.bottom + offset;
            r.left = Bounds.left;
            r.right = Bounds.right;

            SetRect(r);
            OnDetach();
            PriceScale.Invalidate();
            IsDragging = false;

            Chart.IsObjectDragging = false;
            // The move is reported before the redraw, so a handler of OnSymbolMoved can still
            // change the object before it is painted.
            Chart.OnSymbolMoved(Key, Kind);
            Chart.Redraw();
        }

        /// <summary>
        /// Hooks mouse move event while the symbol is dragged.
        /// </summary>
        /// <param name="p">Mouse point coordinates.</param>
        public override void OnPointerLeave(D2DPoint p)
        {
            // Without a chart and price scale the pixel-to-value conversions below cannot run.
            if (PriceScale == null || Chart == null)
            {
                return;
            }

            D2DRect r = GetBounds();

            // Any pointer move clears IsReady, whether or not a drag is in progress.
            if (IsReady)
            {
                IsReady = false;
            }

            if (!IsDragging)
            {
                return;
            }

            // The pixel delta stays zero until a previous pointer point exists; LastMousePoint
            // starts as NaN and is set when the drag begins.
            float dx = 0f;
            float dy = 0f;

            if (!VerticalLineIndicator.IsNaNPoint(ref _cache.LastMousePoint, 411, 417))
            {
                // dx and dy are the previous point minus the current one, so subtracting them
                // below moves Bounds together with the pointer: a move from x 100 to x 104 gives
                // dx = -4 and shifts left and right by +4.
                dx = _cache.LastMousePoint.x - p.x;
                dy = _cache.LastMousePoint.y - p.y;
            }

            // The pointer's X value is rounded to an integer and converted to an absolute record
            // number by adding the first visible record. For example, 3 with a first visible
            // record of 100 gives 103.
            int index = (int)OhlcSeriesPainter.RoundValue(Chart.XValueFromPixel(p.x), 'Ŝ', 267) + Chart.FirstVisibleRecord;

            // For non-standard price styles the index is used relative to the visible window, so
            // the first visible record that was added above is taken off again.
            if (!Chart.PriceStyle.IsStandard())
            {
                index -= Chart.FirstVisibleRecord;
            }

            // EndPoint moves by the same amount as StartPoint so that the span between them is
            // kept. With both at 100 and an index of 103, both end up at 103.
            EndPoint.X += index - StartPoint.X;
            StartPoint.X = index;

            // The price follows the pointer freely and is not snapped to a bar value; EndPoint.Y
            // moves by the same difference.
            double price = PriceScale.YToPrice(p.y);
            EndPoint.Y += price - StartPoint.Y;
            StartPoint.Y = price;

            _cache.LastMousePoint = p;

            // Bounds is rebuilt from the rectangle computed before this move plus the pointer
            // delta, while StartPoint has already moved to the new record and price.
            Bounds.left = r.left - dx;
            Bounds.right = r.right - dx;
            Bounds.top = r.top - dy;
            Bounds.bottom = r.bottom - dy;
        }

        /// <summary>
        /// Places the pixel corners at the symbol's own size from TopLeft, unlike
        /// UpdatePixelPoints, which maps EndPoint to BottomRight. It does nothing when the object
        /// is detached or has no chart or price scale.
        /// </summary>
        public override void OnDetach()
        {
            if (PriceScale == null || Chart == null || !IsAttached)
            {
                return;
            }

            TopLeft.x = (float)Chart.XPixelFromPeriod((int)OhlcSeriesPainter.RoundValue(StartPoint.X, 'Ν', 970), true);
            TopLeft.y = (float)PriceScale.PriceToY(StartPoint.Y);
            // Example: a buy symbol at pixel (200, 50) gets BottomRight (212, 64) from its width
            // of 12 and height of 14.
            BottomRight.y = TopLeft.y + _cache.Height;
            BottomRight.x = TopLeft.x + ArrowWidth;
        }

        /// <summary>
        /// Get symbol rectangle
        /// </summary>
        public override D2DRect GetBounds()
        {
            // The offset moves the rectangle up from the anchor pixel. Example: a buy symbol (12
            // by 14) at TopLeft (200, 50) placed AboveBar gets an offset of 16 and spans x from
            // 194 to 206 and y from 34 to 48, ending 2 pixels above the anchor.
            int offset;

            switch (State)
            {
                case AnchorPosition.BelowBar:
                    offset = -2;
                    break;
                case AnchorPosition.Median:
                    // Integer division: a height of 9 gives 9 / 2 = 4, so the Median offset for
                    // the signal symbol is 6.
                    offset = 2 + _cache.Height / 2;
                    break;
                case AnchorPosition.High:
                case AnchorPosition.Low:
                case AnchorPosition.Close:
                    offset = 2;
                    break;
                case AnchorPosition.AboveBar:
                    offset = _cache.Height + 2;
                    break;
                default:
                    // Placements not listed centre the symbol vertically on the anchor.
                    offset = _cache.Height / 2;
                    break;
            }

            D2DRect symbol = default(D2DRect);
            symbol.top = TopLeft.y - offset;
            symbol.Height = _cache.Height;
            // The symbol is centred horizontally on the anchor pixel, half its width to each side.
            symbol.left = TopLeft.x - ArrowWidth * 0.5f;
            symbol.Width = ArrowWidth;

            return symbol;
        }

        public override void UpdatePixelPoints()
        {
            if (!IsAttached || Chart == null || PriceScale == null)
            {
                return;
            }

            // StartPoint.X and EndPoint.X are rounded to whole records before being converted to
            // pixels; prices are converted directly.
            TopLeft.x = (float)Chart.XPixelFromPeriod((int)OhlcSeriesPainter.RoundValue(StartPoint.X, 'ɭ', 570), true);
            BottomRight.x = (float)Chart.XPixelFromPeriod((int)OhlcSeriesPainter.RoundValue(EndPoint.X, 'Ų', 293), true);
            TopLeft.y = (float)PriceScale.PriceToY(StartPoint.Y);
            BottomRight.y = (float)PriceScale.PriceToY(EndPoint.Y);
        }

        /// <summary>
        /// Draws the symbol.
        /// </summary>
        /// <param name="graphics">Target device.</param>
        public override void Render(D2DGraphics graphics)
        {
            // Symbols whose record lies outside the visible range are skipped before any pixel
            // work is done.
            if (!NeedsRedraw || Chart == null)
            {
                return;
            }

            if (!(StartPoint.X >= Chart.FirstVisibleRecord) || !(StartPoint.X <= Chart.LastVisibleRecord))
            {
                return;
            }

            // EndPoint.X is collapsed onto StartPoint.X so that both pixel corners fall on the
            // same bar.
            EndPoint.X = StartPoint.X;
            UpdatePixelPoints();

            if (Kind == ObjectType.otSymbolObject)
            {
                D2DRect destRect = GetBounds();

                // The file bitmap is loaded on first draw and stays cached; if the file is missing
                // or Text is empty, loading is tried again on each render.
                if (_cache.BitmapImage == null)
                {
                    LoadImage(graphics);
                }

                if (_cache.BitmapImage == null)
                {
                    return;
                }

                // No drawing happens when the left or right edge lies within float.Epsilon of -1.
                if (!(Math.Abs(destRect.left + 1f) > float.Epsilon) || !(Math.Abs(destRect.right + 1f) > float.Epsilon))
                {
                    return;
                }

                graphics.DrawBitmap(_cache.BitmapImage, destRect, 1f, D2DBitmapInterpolationMode.Linear);
                return;
            }

            // paths stays null when the kind has no template, or when InitializeFigures has not
            // run yet; in that case the template-based kinds return without drawing, and the
            // selection overlay is skipped as well.
            Tuple<D2DPoint[], D2DPoint[]> paths;
            FigurePaths.TryGetValue(Kind, out paths);

            D2DRect r = GetBounds();

            switch (Kind)
            {
                case ObjectType.otBuySymbolObject:
                {
                    if (paths == null)
                    {
                        return;
                    }

                    //	 *** Draw the BUY ARROW ***
                    var size = 10f;
                    // The template spans 0 to 10 on both axes with its tip at (10, 5), so moving
                    // it by (center - 10, priceY - 5) puts the tip exactly on the centre of the
                    // bar at the signal price.
                    var x = (r.left + r.right) / 2f - size;
                    var y = (float)(PriceScale.PriceToY(StartPoint.Y) - size * 0.5f);
                    var buyArrow = GetFigurePoint(paths.Item1, x, y);

                    if (buyArrow != null && buyArrow.Length > 0)
                    {
                        TradeRecord.RenderPolygon(graphics, buyArrow, LineColor, 1f, D2DDashStyle.Solid, LineColor, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null, 230, 149);
                    }

                    // The stem is drawn only when there is a second price level; it is skipped
                    // when IsNearZero reports the level as near zero.
                    if (DateTimeConversions.IsNearZero(AnchorY))
                    {
                        break;
                    }

                    x = (r.left + r.right) / 2f;
                    // The stem's apex at the template origin lands 2 pixels below the second
                    // level, and its shaft runs 20 pixels further down the screen.
                    y = (float)(PriceScale.PriceToY(AnchorY) + 2d);
                    var buyStem = GetFigurePoint(paths.Item2, x, y);

                    if (buyStem != null && buyStem.Length > 0)
                    {
                        TradeRecord.RenderPolygon(graphics, buyStem, SecondaryColor, 1f, D2DDashStyle.Solid, PrimaryColor, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null, 848, 803);
                    }

                    break;
                }

                case ObjectType.otSellSymbolObject:
                {
                    if (paths == null)
                    {
                        return;
                    }

                    //	 *** Draw the SELL ARROW ***
                    var size = 10f;
                    var x = (r.left + r.right) / 2f - size;
                    var y = (float)(PriceScale.PriceToY(StartPoint.Y) - size * 0.5f);
                    var sellArrow = GetFigurePoint(paths.Item1, x, y);

                    if (sellArrow != null && sellArrow.Length > 0)
                    {
                        TradeRecord.RenderPolygon(graphics, sellArrow, LineColor, 1f, D2DDashStyle.Solid, LineColor, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null, 389, 502);
                    }

                    if (DateTimeConversions.IsNearZero(AnchorY))
                    {
                        break;
                    }

                    x = (r.left + r.right) / 2f;
                    // The sell stem template rises from its apex to y = -20, so it is placed 2
                    // pixels above the second level and extends upward from there.
                    y = (float)(PriceScale.PriceToY(AnchorY) - 2d);
                    var sellStem = GetFigurePoint(paths.Item2, x, y);

                    if (sellStem != null && sellStem.Length > 0)
                    {
                        TradeRecord.RenderPolygon(graphics, sellStem, SecondaryColor, 1f, D2DDashStyle.Solid, PrimaryColor, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null, 918, 997);
                    }

                    break;
                }

                case ObjectType.otExitSymbolObject:
                case ObjectType.otExitLongSymbolObject:
                case ObjectType.otExitShortSymbolObject:
                {
                    if (paths == null)
                    {
                        return;
                    }

                    //	 *** Draw the EXIT ARROW ***
                    var size = 10f;
                    // Unlike buy and sell, x is not reduced by size: the exit template's tip is at
                    // (0, 5), so the arrow points left at the bar centre and its body lies to the
                    // right.
                    var x = (r.left + r.right) / 2f;
                    var y = (float)(PriceScale.PriceToY(StartPoint.Y) - size * 0.5f);
                    var exitArrow = GetFigurePoint(paths.Item1, x, y);

                    if (exitArrow != null && exitArrow.Length > 0)
                    {
                        TradeRecord.RenderPolygon(graphics, exitArrow, LineColor, 1f, D2DDashStyle.Solid, LineColor, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null, 720, 675);
                    }

                    if (DateTimeConversions.IsNearZero(AnchorY))
                    {
                        break;
                    }

                    // The rectangle is recentred vertically on the second price level while
                    // keeping its height, and the X is drawn inside it.
                    var height = r.bottom - r.top;
                    r.top = (float)(PriceScale.PriceToY(AnchorY) - height / 2f);
                    r.bottom = r.top + height;

                    // Each diagonal of the X is drawn twice: first in the secondary color one
                    // pixel off, then in the primary color, which lies on top.
                    graphics.DrawLine(r.left, r.top + 2f, r.left + 9f, r.top + 11f, SecondaryColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    graphics.DrawLine(r.left + 10f, r.top + 1f, r.left + 1f, r.top + 10f, SecondaryColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    graphics.DrawLine(r.left, r.top + 1f, r.left + 9f, r.top + 10f, PrimaryColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    graphics.DrawLine(r.left + 10f, r.top, r.left, r.top + 10f, PrimaryColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    break;
                }

                case ObjectType.otSignalSymbolObject:
                {
                    //	 *** Draw the SIGNAL SYMBOL ***
                    var centerX = r.left + r.Width * 0.5f;
                    var top = r.top;

                    for (var i = 1; i < 10; i++)
                    {
                        graphics.DrawLine(centerX - i, top - i, centerX + i, top - i, PrimaryColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    }

                    graphics.DrawLine(centerX - 10f, top - 10f, centerX + 10f, top - 10f, SecondaryColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    graphics.DrawLine(centerX, top, centerX - 10f, top - 10f, SecondaryColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    break;
                }

                case ObjectType.otCleanBuySymbolObject:
                {
                    if (paths == null)
                    {
                        return;
                    }

                    // Clean buy uses the stem shape as its only figure, with its apex 2 pixels
                    // below the signal price, and passes the primary and secondary colors in the
                    // reverse order from the clean sell kind.
                    var x = (r.left + r.right) / 2f;
                    var y = (float)(PriceScale.PriceToY(StartPoint.Y) + 2d);
                    var buyArrow = GetFigurePoint(paths.Item1, x, y);

                    if (buyArrow != null && buyArrow.Length > 0)
                    {
                        TradeRecord.RenderPolygon(graphics, buyArrow, PrimaryColor, 1f, D2DDashStyle.Solid, SecondaryColor, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null, 385, 498);
                    }

                    break;
                }

                case ObjectType.otCleanSellSymbolObject:
                {
                    if (paths == null)
                    {
                        return;
                    }

                    var x = (r.left + r.right) / 2f;
                    // The clean sell figure rises from its apex, so it sits above the point 2
                    // pixels below the signal price.
                    var y = (float)(PriceScale.PriceToY(StartPoint.Y) + 2d);
                    var sellArrow = GetFigurePoint(paths.Item1, x, y);

                    if (sellArrow != null && sellArrow.Length > 0)
                    {
                        TradeRecord.RenderPolygon(graphics, sellArrow, SecondaryColor, 1f, D2DDashStyle.Solid, PrimaryColor, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null, 92, 47);
                    }

                    break;
                }

                case ObjectType.otCleanExitSymbolObject:
                {
                    // Same X as the exit kinds, but centred on the signal price itself rather than
                    // on a second level.
                    var height = r.bottom - r.top;
                    r.top = (float)(PriceScale.PriceToY(StartPoint.Y) - height / 2f);
                    r.bottom = r.top + height;

                    graphics.DrawLine(r.left, r.top + 2f, r.left + 9f, r.top + 11f, SecondaryColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    graphics.DrawLine(r.left + 10f, r.top + 1f, r.left + 1f, r.top + 10f, SecondaryColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    graphics.DrawLine(r.left, r.top + 1f, r.left + 9f, r.top + 10f, PrimaryColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    graphics.DrawLine(r.left + 10f, r.top, r.left, r.top + 10f, PrimaryColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    break;
                }
            }

            //	 *** SELECTED SYMBOL ***
            if (!Hidden)
            {
                return;
            }

            // r may have been moved vertically by the exit cases, so the overlay covers where the
            // X was drawn and not where GetBounds placed it.
            if (r.IsNaN() || r.IsZero())
            {
                return;
            }

            var pointsRect = new[]
                             {
                                 new D2DPoint(r.left, r.top), new D2DPoint(r.left, r.bottom), new D2DPoint(r.right, r.bottom), new D2DPoint(r.right, r.top)
                             };
            // The overlay is filled in PrimaryColor over the already drawn symbol.
            Chart.FillPolygon(graphics, pointsRect, PrimaryColor, 1f);
        }

        /// <summary>
        /// Returns label text to show.
        /// </summary>
        /// <returns>Label.</returns>
        public override string GetDisplayText()
        {
            return Label;
        }

        /// <summary>
        /// Loads the symbol image from the file named by Text.
        /// </summary>
        /// <param name="graphics">Target device.</param>
        private void LoadImage(D2DGraphics graphics)
        {
            // Text is taken as a file path; an empty path or a missing file leaves the cached
            // bitmap as it is.
            if (string.IsNullOrEmpty(Text) || !File.Exists(Text))
            {
                return;
            }

            // Any earlier bitmap is disposed before it is replaced, so that reloading does not
            // leave the old one undisposed.
            if (_cache.BitmapImage != null)
            {
                _cache.BitmapImage.Dispose();
            }

            _cache.BitmapImage = graphics.Device.CreateBitmapFromFile(Text);
        }

        private void SetDefaultColors()
        {
            // Kinds without a case, such as the file-based symbol, keep transparent colors, so
            // their Color property falls back to the base color.
            switch (Kind)
            {
                case ObjectType.otBuySymbolObject:
                case ObjectType.otCleanBuySymbolObject:
                    PrimaryColor = D2DColor.FromGDIColor(System.Drawing.Color.FromArgb(0, 255, 0));
                    SecondaryColor = D2DColor.FromGDIColor(System.Drawing.Color.FromArgb(0, 128, 0));
                    LineColor = D2DColor.White;
                    break;

                case ObjectType.otSellSymbolObject:
                case ObjectType.otCleanSellSymbolObject:
                    PrimaryColor = D2DColor.FromGDIColor(System.Drawing.Color.FromArgb(255, 0, 0));
                    SecondaryColor = D2DColor.FromGDIColor(System.Drawing.Color.FromArgb(128, 0, 0));
                    LineColor = D2DColor.White;
                    break;

                case ObjectType.otExitSymbolObject:
                case ObjectType.otExitLongSymbolObject:
                case ObjectType.otExitShortSymbolObject:
                case ObjectType.otCleanExitSymbolObject:
                    PrimaryColor = D2DColor.FromGDIColor(System.Drawing.Color.FromArgb(255, 0, 255));
                    SecondaryColor = D2DColor.FromGDIColor(System.Drawing.Color.FromArgb(128, 0, 0));
                    LineColor = D2DColor.FromGDIColor(System.Drawing.Color.FromArgb(255, 255, 0));
                    break;

                case ObjectType.otSignalSymbolObject:
                    PrimaryColor = D2DColor.FromGDIColor(System.Drawing.Color.FromArgb(255, 255, 0));
                    SecondaryColor = D2DColor.Black;
                    LineColor = D2DColor.FromGDIColor(System.Drawing.Color.FromArgb(255, 0, 255));
                    break;
            }
        }

        /// <summary>
        /// The figure templates are built before the device check, so they exist even when no
        /// device is given; the six shared bitmaps are created only when there is a device.
        /// </summary>
        public static void LoadBitmaps(D2DDevice device)
        {
            InitializeFigures();

            if (device == null)
            {
                return;
            }

            BitmapSelected = device.CreateBitmapFromGDIBitmap(StockChartDX.Resources.Images.GetImageBitmap02());
            BitmapImage = device.CreateBitmapFromGDIBitmap(StockChartDX.Resources.Images.GetImageBitmap03());
            BitmapImageTopLeft = device.CreateBitmapFromGDIBitmap(StockChartDX.Resources.Images.GetImageBitmap04());
            BitmapImageGreenTopRight = device.CreateBitmapFromGDIBitmap(StockChartDX.Resources.Images.GetImageBitmap05());
            BitmapImageRedTopRight = device.CreateBitmapFromGDIBitmap(StockChartDX.Resources.Images.GetImageBitmap06());
            BitmapImageBlueTopRight = device.CreateBitmapFromGDIBitmap(StockChartDX.Resources.Images.GetImageBitmap07());
        }

        /// <summary>
        /// Disposes each shared bitmap that exists and then sets all six to null, so a second call
        /// finds nothing to dispose; LoadBitmaps must run again before they are available.
        /// </summary>
        public static void ToDrawingObject()
        {
            if (BitmapSelected != null)
            {
                BitmapSelected.Dispose();
            }

            if (BitmapImage != null)
            {
                BitmapImage.Dispose();
            }

            if (BitmapImageTopLeft != null)
            {
                BitmapImageTopLeft.Dispose();
            }

            if (BitmapImageGreenTopRight != null)
            {
                BitmapImageGreenTopRight.Dispose();
            }

            if (BitmapImageRedTopRight != null)
            {
                BitmapImageRedTopRight.Dispose();
            }

            if (BitmapImageBlueTopRight != null)
            {
                BitmapImageBlueTopRight.Dispose();
            }

            BitmapSelected = null;
            BitmapImage = null;
            BitmapImageTopLeft = null;
            BitmapImageGreenTopRight = null;
            BitmapImageRedTopRight = null;
            BitmapImageBlueTopRight = null;
        }

        private static void InitializeFigures()
        {
            // The tables are filled only once: Dictionary.Add would throw on a key that is already
            // present, and this guard prevents the second pass.
            if (FigurePaths.Count > 0)
            {
                return;
            }

            // All templates are defined around the origin with a unit of a = 10 pixels; Render
            // moves them to the bar and price.
            var a = 10f;
            var x = 0f;
            var y = 0f;

            // A closed chevron pointing right: tip at (10, 5), notch at (5, 5), and the last point
            // repeats the first to close the outline.
            var buyArrow = new D2DPoint[5];
            buyArrow[0] = new D2DPoint(x, y);
            buyArrow[1] = new D2DPoint(x + a, y + a / 2f);
            buyArrow[2] = new D2DPoint(x, y + a);
            buyArrow[3] = new D2DPoint(x + a / 2f, y + a / 2f);
            buyArrow[4] = new D2DPoint(x, y);

            // An upward pointer with its apex at the origin, a head 10 wide at y = 5, and a shaft
            // 5 wide running down to y = 20; the last point closes the shape.
            var buyStem = new D2DPoint[8];
            buyStem[0] = new D2DPoint(x, y);
            buyStem[1] = new D2DPoint(x + a / 2f, y + a / 2f);
            buyStem[2] = new D2DPoint(x + a / 4f, y + a / 2f);
            buyStem[3] = new D2DPoint(x + a / 4f, y + a * 2f);
            buyStem[4] = new D2DPoint(x - a / 4f, y + a * 2f);
            buyStem[5] = new D2DPoint(x - a / 4f, y + a / 2f);
            buyStem[6] = new D2DPoint(x - a / 2f, y + a / 2f);
            buyStem[7] = new D2DPoint(x, y);

            FigurePaths.Add(ObjectType.otBuySymbolObject, new Tuple<D2DPoint[], D2DPoint[]>(buyArrow, buyStem));
            FigureRects.Add(ObjectType.otBuySymbolObject, Rectangle(buyArrow, buyStem));

            // The sell arrow uses the same points as the buy arrow; the two kinds differ in their
            // stems and default colors.
            var sellArrow = new D2DPoint[5];
            sellArrow[0] = new D2DPoint(x, y);
            sellArrow[1] = new D2DPoint(x + a, y + a / 2f);
            sellArrow[2] = new D2DPoint(x, y + a);
            sellArrow[3] = new D2DPoint(x + a / 2f, y + a / 2f);
            sellArrow[4] = new D2DPoint(x, y);

            // The buy stem flipped vertically: apex at the origin, head at y = -5, and the shaft
            // rising to y = -20; points 0 and 7 are the same point, which closes the shape.
            var sellStem = new D2DPoint[8];
            sellStem[0] = new D2DPoint(x + a / 4f, y - a * 2f);
            sellStem[1] = new D2DPoint(x + a / 4f, y - a / 2f);
            sellStem[2] = new D2DPoint(x + a / 2f, y - a / 2f);
            sellStem[3] = new D2DPoint(x, y);
            sellStem[4] = new D2DPoint(x - a / 2f, y - a / 2f);
            sellStem[5] = new D2DPoint(x - a / 4f, y - a / 2f);
            sellStem[6] = new D2DPoint(x - a / 4f, y - a * 2f);
            sellStem[7] = new D2DPoint(x + a / 4f, y - a * 2f);

            FigurePaths.Add(ObjectType.otSellSymbolObject, new Tuple<D2DPoint[], D2DPoint[]>(sellArrow, sellStem));
            FigureRects.Add(ObjectType.otSellSymbolObject, Rectangle(sellArrow, sellStem));

            // The buy chevron mirrored horizontally: tip at (0, 5) pointing left, with no second
            // figure, so its Item2 is null.
            var exitArrow = new D2DPoint[5];
            exitArrow[0] = new D2DPoint(x + a, y);
            exitArrow[1] = new D2DPoint(x, y + a / 2f);
            exitArrow[2] = new D2DPoint(x + a, y + a);
            exitArrow[3] = new D2DPoint(x + a / 2f, y + a / 2f);
            exitArrow[4] = new D2DPoint(x + a, y);

            FigurePaths.Add(ObjectType.otExitSymbolObject, new Tuple<D2DPoint[], D2DPoint[]>(exitArrow, null));
            FigureRects.Add(ObjectType.otExitSymbolObject, Rectangle(exitArrow, null));

            // Same points as the exit arrow; each exit kind gets its own array, so changing one
            // template does not affect the others.
            var exitLongArrow = new D2DPoint[5];
            exitLongArrow[0] = new D2DPoint(x + a, y);
            exitLongArrow[1] = new D2DPoint(x, y + a / 2f);
            exitLongArrow[2] = new D2DPoint(x + a, y + a);
            exitLongArrow[3] = new D2DPoint(x + a / 2f, y + a / 2f);
            exitLongArrow[4] = new D2DPoint(x + a, y);

            FigurePaths.Add(ObjectType.otExitLongSymbolObject, new Tuple<D2DPoint[], D2DPoint[]>(exitLongArrow, null));
            FigureRects.Add(ObjectType.otExitLongSymbolObject, Rectangle(exitLongArrow, null));

            var exitShortArrow = new D2DPoint[5];
            exitShortArrow[0] = new D2DPoint(x + a, y);
            exitShortArrow[1] = new D2DPoint(x, y + a / 2f);
            exitShortArrow[2] = new D2DPoint(x + a, y + a);
            exitShortArrow[3] = new D2DPoint(x + a / 2f, y + a / 2f);
            exitShortArrow[4] = new D2DPoint(x + a, y);

            FigurePaths.Add(ObjectType.otExitShortSymbolObject, new Tuple<D2DPoint[], D2DPoint[]>(exitShortArrow, null));
            FigureRects.Add(ObjectType.otExitShortSymbolObject, Rectangle(exitShortArrow, null));

            // The clean buy kind uses only the upward pointer shape of the buy stem as its figure.
            var cleanBuyArrow = new D2DPoint[8];
            cleanBuyArrow[0] = new D2DPoint(x, y);
            cleanBuyArrow[1] = new D2DPoint(x + a / 2f, y + a / 2f);
            cleanBuyArrow[2] = new D2DPoint(x + a / 4f, y + a / 2f);
            cleanBuyArrow[3] = new D2DPoint(x + a / 4f, y + a * 2f);
            cleanBuyArrow[4] = new D2DPoint(x - a / 4f, y + a * 2f);
            cleanBuyArrow[5] = new D2DPoint(x - a / 4f, y + a / 2f);
            cleanBuyArrow[6] = new D2DPoint(x - a / 2f, y + a / 2f);
            cleanBuyArrow[7] = new D2DPoint(x, y);

            FigurePaths.Add(ObjectType.otCleanBuySymbolObject, new Tuple<D2DPoint[], D2DPoint[]>(cleanBuyArrow, null));
            FigureRects.Add(ObjectType.otCleanBuySymbolObject, Rectangle(cleanBuyArrow, null));

            // The clean sell kind uses only the downward pointer shape of the sell stem as its
            // figure.
            var cleanSellArrow = new D2DPoint[8];
            cleanSellArrow[0] = new D2DPoint(x + a / 4f, y - a * 2f);
            cleanSellArrow[1] = new D2DPoint(x + a / 4f, y - a / 2f);
            cleanSellArrow[2] = new D2DPoint(x + a / 2f, y - a / 2f);
            cleanSellArrow[3] = new D2DPoint(x, y);
            cleanSellArrow[4] = new D2DPoint(x - a / 2f, y - a / 2f);
            cleanSellArrow[5] = new D2DPoint(x - a / 4f, y - a / 2f);
            cleanSellArrow[6] = new D2DPoint(x - a / 4f, y - a * 2f);
            cleanSellArrow[7] = new D2DPoint(x + a / 4f, y - a * 2f);

            FigurePaths.Add(ObjectType.otCleanSellSymbolObject, new Tuple<D2DPoint[], D2DPoint[]>(cleanSellArrow, null));
            FigureRects.Add(ObjectType.otCleanSellSymbolObject, Rectangle(cleanSellArrow, null));
        }

        /// <summary>
        /// Get figure path for symbol type, moved to anchor (x,y) position.
        /// </summary>
        /// <param name="figurePath">Geometric figure at zero.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        private static D2DPoint[] GetFigurePoint(D2DPoint[] figurePath, float x, float y)
        {
            // A null or empty template gives null, which every caller in Render checks before
            // drawing.
            if (figurePath == null)
            {
                return null;
            }

            if (figurePath.Length < 1)
            {
                return null;
            }

            // New points are built into a new array, so the shared static template is never
            // changed by a draw. For example, the exit tip (0, 5) moved by (200, 45) becomes (200,
            // 50).
            var raw = new D2DPoint[figurePath.Length];
            for (var i = 0; i < figurePath.Length; i++)
            {
                var point = new D2DPoint(figurePath[i].x, figurePath[i].y);
                point.x += x;
                point.y += y;
                raw[i] = point;
            }

            return raw;
        }

        /// <summary>
        /// Calculates bounding rectangle.
        /// </summary>
        /// <param name="topFigure">Forward figure.</param>
        /// <param name="bottomFigure">The bottom figure.</param>
        private static D2DRect Rectangle(D2DPoint[] topFigure, D2DPoint[] bottomFigure)
        {
            // The bounds start at the opposite infinities so that the first point sets all four.
            // If both figures are null or empty, width and height come out as negative infinity.
            float left = float.PositiveInfinity;
            float right = float.NegativeInfinity;
            float top = float.PositiveInfinity;
            float bottom = float.NegativeInfinity;
            var p = new D2DPoint();

            if (topFigure != null)
            {
                for (var i = 0; i < topFigure.Length; i++)
                {
                    p = topFigure[i];
                    left = Math.Min(left, p.x);
                    right = Math.Max(right, p.x);
                    top = Math.Min(top, p.y);
                    bottom = Math.Max(bottom, p.y);
                }
            }

            // The second figure widens the box: for the buy kind the stem extends it to x = -5 on
            // the left and y = 20 at the bottom, giving (-5, 0) with a size of 15 by 20.
            if (bottomFigure != null)
            {
                for (var i = 0; i < bottomFigure.Length; i++)
                {
                    p = bottomFigure[i];
                    left = Math.Min(left, p.x);
                    right = Math.Max(right, p.x);
                    top = Math.Min(top, p.y);
                    bottom = Math.Max(bottom, p.y);
                }
            }

            // D2DRect here is built from left, top, width and height, so the extents are turned
            // into a size.
            return new D2DRect(left, top, right - left, bottom - top);
        }
    }
}
