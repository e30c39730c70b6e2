/*
 * Draws and edits a Fibonacci retracement on the chart. It keeps two anchor points in pixels (ay
 * and base.Ⴀ) and in chart coordinates (bk and bl), plus the price levels. Mouse down decides
 * which drag stage applies, mouse drag moves one anchor or both, and mouse up stores the result
 * and ends the drag. OnPaint recomputes the bounding rectangle and hands it to DrawLevels.
 * DrawLevels draws one horizontal line and label per level and saves each line's segment so
 * HitTest can test clicks against it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using calneVo;

namespace ChartRendering
{
    internal sealed class FibonacciRetracement : DrawingObject3
    {
        /// <summary>
        /// Level ratios in drawing order. Ten are added: eight between 0 and 1.618 and two negative
        /// ones, so some lines fall outside the span between the two anchors.
        /// </summary>
        private readonly List<double> levels;

        /// <summary>
        /// Chooses what a drag changes: None, Moving (both anchors), MovingStart (ay) or MovingEnd
        /// (base.Ⴀ).
        /// </summary>
        private DrawingStage stage;

        /// <summary>
        /// Pointer y at the last press or drag step. It pairs with state.Ⴗ, which holds the x, so
        /// each drag step moves by the offset since the previous step.
        /// </summary>
        private float lastMouseY;

        /// <summary>
        /// state.Ⴐ holds the on-screen segments that HitTest uses, state.Ⴄ the drag target, and
        /// state.Ⴗ the last pointer x.
        /// </summary>
        private DrawingObject2.DrawingState state;

        public FibonacciRetracement(D2DColor _color, string _text, ChartBackgroundRenderer p) : base(_color, p)
        {
            levels = new List<double>();
            // Twelve segments are allocated below, more than the ten levels, and DrawLevels fills
            // only the slots whose index matches a level.
            state.Ⴐ = new List<LineSegment>();
            state.Ⴄ = DragTarget.Released;
            ႣႥ();
            // The font name comes from a decoded string, and the font size is fixed at 10.
            bo = new Font(AreaSeriesRenderer.DecodeText(_text, typeof(StockChartDX.CustomCursors.ႨႼႼ), 3, 1562233502), 10f);
            bh = StockChartDX.ObjectType.otFibonacciRetracements;
            for (int i = 0; i < 12; i++)
            {
                state.Ⴐ.Add(new LineSegment(0.0, 0.0, 0.0, 0.0));
            }

            levels.Add(0.236);
            levels.Add(0.382);
            levels.Add(0.5);
            levels.Add(0.618);
            levels.Add(0.7684);
            levels.Add(1.0);
            levels.Add(1.272);
            levels.Add(1.618);
            levels.Add(-0.272);
            levels.Add(-0.618);
            bi = p;
            bj = p?.Chart;
            bc = _color;
            az = false;
            stage = DrawingStage.None;
            // The drag target set to Released above is replaced here by None, so a new object
            // starts with no drag in progress.
            state.Ⴄ = DragTarget.None;
            state.Ⴗ = 0f;
            lastMouseY = 0f;
            bb = _text;
            // Two zero entries ensure that DrawLevels' aw.Count > 1 test passes. Because 0 < 0 is
            // false, labels use the descending form until these values change.
            aw.Add((object)0.0);
            aw.Add((object)0.0);
        }

        protected override void OnActiveChanged(bool active)
        {
            base.OnActiveChanged(active);
        }

        /// <summary>
        /// Clears the stored pointer origin, resets three chart values, calls ႭႷ, and clears az so
        /// the object can paint and take mouse input again.
        /// </summary>
        public override void ResetDrawing()
        {
            state.Ⴗ = 0f;
            lastMouseY = 0f;
            if (bj != null)
            {
                bj.ႣႰႠ = false;
                bj.ႷႷႠ();
                bj.ႣႣႤ = true;
            }

            bn = false;
            ႭႷ();
            az = false;
        }

        /// <summary>
        /// While bn is false moving the mouse does nothing. Otherwise bh and bb go to bj.ႭႰႥ on
        /// every move.
        /// </summary>
        public override void OnMouseMove(D2DPoint _location)
        {
            if (!bn)
            {
                return;
            }

            bj?.ႭႰႥ(bh, bb);
        }

        public override void OnMouseDown(D2DPoint p1)
        {
            if (bj == null)
            {
                return;
            }

            if (az)
            {
                return;
            }

            // A press that misses the drawing, or any press while bm is false, clears bn. ႷႷႠ runs
            // only if bn was set before, and a full redraw follows.
            if (!HitTest(p1) || !bm)
            {
                bool wasEditing = bn;
                bn = false;
                bi.MarkDirty();
                if (wasEditing)
                {
                    bj.ႷႷႠ();
                }

                state.Ⴄ = DragTarget.Active;
                bj.ႷႭႼ(RedrawMode.Full, true);
                return;
            }

            bj.ႷႷႭ();
            // When bj.ႷႷႷ() returns 0, bj.ႣႰႠ is set and the press goes on to pick a drag stage.
            // When it returns anything else and bn is false, the press is handled like a miss.
            if (bj.ႷႷႷ() == 0)
            {
                bj.ႣႰႠ = true;
            }
            else if (!bn)
            {
                bn = false;
                bi.MarkDirty();
                state.Ⴄ = DragTarget.Active;
                bj.ႷႭႼ(RedrawMode.Full, true);
                return;
            }

            bj.ႷႷႠ();
            // The press position is recorded only when no drag is active yet, so a drag already in
            // progress keeps its origin.
            if (state.Ⴄ != DragTarget.Active)
            {
                state.Ⴗ = p1.x;
                lastMouseY = p1.y;
            }

            // The start handle is tested before the end handle, so when both are near the pointer
            // the start wins. A press away from both moves the whole drawing.
            if (StockChartDX.ChartFontSerializationSupport.Ⴓ(ref ay, p1.x, p1.y, 15, 977, 'κ'))
            {
                stage = DrawingStage.MovingStart;
            }
            else if (StockChartDX.ChartFontSerializationSupport.Ⴓ(ref base.Ⴀ, p1.x, p1.y, 15, 269, 'Ŧ'))
            {
                stage = DrawingStage.MovingEnd;
            }
            else
            {
                stage = DrawingStage.Moving;
            }

            bj.ႷႷႭ();
            bn = true;
            state.Ⴄ = DragTarget.Active;
            bj.ႷႭႼ(RedrawMode.Full, true);
        }

        public override void OnMouseDrag(D2DPoint _location)
        {
            if (bj == null || bi == null)
            {
                return;
            }

            if (!bn || state.Ⴄ != DragTarget.Active)
            {
                return;
            }

            // Offsets are measured from the previous step, not from the press point, because the
            // stored position is updated at the end of every call.
            float dx = _location.x - state.Ⴗ;
            float dy = _location.y - lastMouseY;
            // A step is ignored only when neither offset, after transformation, exceeds
            // float.Epsilon.
            if (!(StockChartDX.TradesAndVolumesDisplayItemExtensions.Ⴍ(dx, 1009, 1021) > float.Epsilon)
                && !(StockChartDX.TradesAndVolumesDisplayItemExtensions.Ⴍ(dy, 742, 746) > float.Epsilon))
            {
                return;
            }

            switch (stage)
            {
                case DrawingStage.Moving:
                    VerticalLineDrawing.Ⴓ(ref ay, dx, dy, 844, '̎');
                    VerticalLineDrawing.Ⴓ(ref base.Ⴀ, dx, dy, 531, 'ɑ');
                    bk.X = bj.ႷႨႷ(ay.x);
                    bl.X = bj.ႷႨႷ(base.Ⴀ.x);
                    // When the ႳႠ test on bk.Y holds, both prices are read again from pixels.
                    // Otherwise only bk is converted, and bl is shifted by bk's price change. That
                    // keeps the price gap between the anchors even after ႳႠ adjusts bk.
                    if (DoubleUtil.ႳႠ(bk.Y))
                    {
                        bk.Y = bi.PixelToPrice(ay.y);
                        bl.Y = bi.PixelToPrice(base.Ⴀ.y);
                        ႳႠ(ref bk);
                    }
                    else
                    {
                        // Example: if bk.Y goes from 100 to 103 after conversion and ႳႠ, bl.Y
                        // moves by +3.
                        double previousY = bk.Y;
                        bk.Y = bi.PixelToPrice(ay.y);
                        ႳႠ(ref bk);
                        double delta = bk.Y - previousY;
                        bl.Y = bl.Y + delta;
                    }

                    break;
                case DrawingStage.MovingStart:
                    // The handle moves to the pointer only when the ArePointsEqual check on the
                    // old point and the pointer holds. The point's chart coordinates are then
                    // converted again from pixels.
                    if (PlotSeries.ArePointsEqual(ay, _location, 'ž', 330))
                    {
                        ay = _location;
                        bk.X = bj.ႷႨႷ(ay.x);
                        bk.Y = bi.PixelToPrice(ay.y);
                        ႳႠ(ref bk);
                        bj.Update();
                    }

                    break;
                case DrawingStage.MovingEnd:
                    if (PlotSeries.ArePointsEqual(base.Ⴀ, _location, 'ư', 388))
                    {
                        base.Ⴀ = _location;
                        bl.X = bj.ႷႨႷ(base.Ⴀ.x);
                        bl.Y = bi.PixelToPrice(base.Ⴀ.y);
                        ႳႠ(ref bl);
                        bj.Update();
                    }

                    break;
            }

            state.Ⴗ = _location.x;
            lastMouseY = _location.y;
            bj.Update();
        }

        public override void OnMouseUp(D2DPoint _location)
        {
            if (bj == null)
            {
                return;
            }

            if (az)
            {
                return;
            }

            // The stage is saved before it is cleared, so the notification below runs only when a
            // press actually started a drag.
            DrawingStage previousStage = stage;
            stage = DrawingStage.None;
            // Computed before ႣႰႠ is cleared below, so a release that misses the drawing still
            // keeps bn set when that flag was on.
            bool keepEditing = HitTest(_location) || bj.ႣႰႠ;
            if (bn)
            {
                if (previousStage != DrawingStage.None)
                {
                    bj.ႭႤႥ(bb, bh);
                }

                bj.ႣႰႠ = false;
                stage = DrawingStage.None;
                ႭႷ();
                // ႭႭ is called only when the Ⴅ check on the two chart points succeeds.
                if (Ⴅ(ref bk, ref bl))
                {
                    ႭႭ();
                }

                // bn is set both before and after bj.ႷႷႭ(), so it ends as keepEditing whatever
                // that call does.
                bn = keepEditing;
                bj.ႷႷႭ();
                bn = keepEditing;
                bj.ႣႣႤ = true;
                bj.ႷႷႠ();
            }

            // Every release that gets past the two guards ends the drag and asks for a full
            // redraw, whether or not bn was set.
            state.Ⴄ = DragTarget.Released;
            bj.ႷႭႼ(RedrawMode.Full, false);
        }

        /// <summary>
        /// Sets the object up so the next drag moves the end anchor. The drag starts from the
        /// positions reported by bj.ႷႣႭ() and bj.ႷႣႷ(), truncated to int.
        /// </summary>
        public override void InitializeLevels()
        {
            bn = bm;
            stage = DrawingStage.MovingEnd;
            state.Ⴄ = DragTarget.Active;
            state.Ⴗ = (int)StockChartDX.OnPaintEventArgs.Ⴐ(bj.ႷႣႭ(), 422, 399);
            lastMouseY = (int)StockChartDX.OnPaintEventArgs.Ⴐ(bj.ႷႣႷ(), 743, 718);
            ႳႠ(ref bk);
        }

        protected override void OnPaint(D2DGraphics _graphics)
        {
            if (_graphics == null)
            {
                return;
            }

            if (bi == null)
            {
                return;
            }

            if (az)
            {
                return;
            }

            // When this check on the two anchors holds, MovingStart and MovingEnd swap, so a drag
            // in progress follows the other handle. The Moving and None stages are left unchanged.
            if (DrawingObject3.Ⴐ(ref ay, ref base.Ⴀ))
            {
                if (stage == DrawingStage.MovingStart)
                {
                    stage = DrawingStage.MovingEnd;
                }
                else if (stage == DrawingStage.MovingEnd)
                {
                    stage = DrawingStage.MovingStart;
                }
            }

            ႭႭ();
            float width = ႣႰ();
            float height = ႣႤ();
            // bf starts at the ay anchor and is sized by ႣႰ and ႣႤ. bg is the same rectangle inset
            // by 5 pixels on each side.
            bf = new D2DRect(ay.x, ay.y, width, height);
            bg = new D2DRect(ay.x + 5f, ay.y + 5f, width - 10f, height - 10f);
            DrawLevels(_graphics, bf);
            // Lines and labels are always drawn. The link between the anchors and the handle
            // markers are drawn only while bn is set.
            if (!bn)
            {
                return;
            }

            StockChartDX.OnPaintEventArgs.Ⴅ<D2DGraphics>(_graphics, ay, base.Ⴀ, bc, be, DoubleUtil.ႳႭ(bd), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'Œ', 260);
            D2DPoint[] handles = new D2DPoint[] { ay, base.Ⴀ };
            bj.ႷႤႣ(_graphics, handles, bc, be);
        }

        /// <summary>
        /// Rejects any point more than 8 pixels left of ay before the handle tests. Then it tries
        /// both handles within 8 pixels and, last, every stored level segment.
        /// </summary>
        public override bool HitTest(D2DPoint _location)
        {
            if (_location.x < ay.x - 8f)
            {
                return false;
            }

            if (StockChartDX.CandlesParameters.Ⴜ(ref ay, _location, 8, 882, 790))
            {
                return true;
            }

            if (StockChartDX.CandlesParameters.Ⴜ(ref base.Ⴀ, _location, 8, 299, 335))
            {
                return true;
            }

            foreach (LineSegment segment in state.Ⴐ)
            {
                D2DPoint start = new D2DPoint((float)segment.X1, (float)segment.Y1);
                D2DPoint end = new D2DPoint((float)segment.X2, (float)segment.Y2);
                if (DrawingObject3.Ⴍ(ref start, ref end, _location))
                {
                    return true;
                }
            }

            return false;
        }

        private void DrawLevels(D2DGraphics _graphics, D2DRect _rectangle)
        {
            if (_graphics == null)
            {
                return;
            }

            if (bi == null)
            {
                return;
            }

            if (bj == null)
            {
                return;
            }

            // The right edge is placed 35 pixels inside a limit computed from two chart values,
            // whatever the width was. The rectangle is then dropped if it lies wholly outside the
            // view, or clipped to the view horizontally.
            _rectangle.right = bj.ႣႰႷ - bj.ႣႥႠ - 35;
            if (_rectangle.right < bi.ViewBounds.left)
            {
                return;
            }

            if (_rectangle.left > bi.ViewBounds.right)
            {
                return;
            }

            if (_rectangle.left < bi.ViewBounds.left)
            {
                _rectangle.left = bi.ViewBounds.left;
            }

            if (_rectangle.right > bi.ViewBounds.right)
            {
                _rectangle.right = bi.ViewBounds.right;
            }

            double topPrice = bi.PixelToPrice(_rectangle.top);
            string sampleLabel = StockChartDX.SupportResistanceZonesLengthExtensions.Ⴓ<string, object, object>(FootprintRenderer2.LookupString(1060762986, 3, 2L, '0'), StockChartDX.HeikinAshiParameters.ႤႨ<string>(ref topPrice, StockChartDX.OnOrderPriceChangedEventArgs.Ⴗ(15, null, 4, 2037042853), 'Ǒ', 487), (object)(-127.2), 252, 152);
            // Label space is 1.2 times the measured width of a sample label built from the top
            // price and -127.2. That space is taken off the line length so the labels fit to the
            // right of the lines.
            int labelWidth = (int)StockChartDX.OnPaintEventArgs.Ⴐ(bj.ႷႤႨ(_graphics, sampleLabel, bo).width * 1.2, 785, 824);
            _rectangle.right -= labelWidth;
            bool ascending = false;
            if (aw.Count > 1)
            {
                ascending = (double)aw[0] < (double)aw[1];
            }

            D2DColor highlightColor = StockChartDX.OnChangeTooltipArgs.Ⴈ(ref bc, '!', 5);
            D2DRect textRect = new D2DRect(0f, 0f, 0f, 0f);
            for (int i = 0; i < levels.Count; i++)
            {
                double level = levels[i];
                // A level's y is top plus a rectangle-derived size times (1 - level). The factor
                // is 0 for level 1.0, 0.5 for 0.5, 0.764 for 0.236 and 1.618 for -0.618.
                int y = (int)StockChartDX.OnPaintEventArgs.Ⴐ(_rectangle.top + StockChartDX.CustomCursors.ႳႨ(ref _rectangle, 787, 882) * (1d - level), 41, 0);
                // A level outside the view vertically is skipped before its segment is stored, so
                // its slot keeps its earlier coordinates.
                if (y > bi.ViewBounds.bottom)
                {
                    continue;
                }

                if (y < bi.ViewBounds.top)
                {
                    continue;
                }

                // 1.401298464324817e-45 is the smallest positive float, so only levels 0.5 and 1.0
                // are drawn in the highlight color.
                bool highlighted = ChartMath.AbsoluteOffset(level - 0.5, 'Ŀ', 256) < 1.401298464324817e-45
                    || ChartMath.AbsoluteOffset(level - 1d, 'έ', 914) < 1.401298464324817e-45;
                D2DColor lineColor = highlighted ? highlightColor : bc;
                LineDrawer.Ⴈ<D2DGraphics>(_graphics, _rectangle.left, y, _rectangle.right, y, lineColor, be, DoubleUtil.ႳႭ(bd), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 7, 55);
                state.Ⴐ[i].X1 = _rectangle.left;
                state.Ⴐ[i].Y1 = y;
                state.Ⴐ[i].X2 = _rectangle.right;
                state.Ⴐ[i].Y2 = y;
                // Labels are drawn only when no drag is active and az is clear, so text is hidden
                // while a drag is in progress.
                if (stage != DrawingStage.None)
                {
                    continue;
                }

                if (az)
                {
                    continue;
                }

                // Example: level 0.236 shows 23.6 when aw[0] < aw[1], and 76.4 otherwise.
                double percent = ascending ? level * 100d : (1d - level) * 100d;
                string percentText = percent.ToString(CandlesPainter.DecodeString(10, null, 1539749239, 1), (IFormatProvider)CursorController.GetInvariantCulture(234, 249));
                textRect.top = y - 6;
                textRect.bottom = textRect.top + 20f;
                textRect.left = _rectangle.right + 5f;
                textRect.right = _rectangle.right + labelWidth;
                // The price is read at the line's own y, 6 pixels below the text box top, so each
                // label shows the price of the line beside it.
                double price = bi.PixelToPrice(textRect.top + 6d);
                string priceText = bi.FormatValue(price);
                string label = StockChartDX.SupportResistanceZonesLengthExtensions.Ⴓ<string, object, object>(FootprintRenderer2.LookupString(1060762977, 8, 6L, '\u008D'), priceText, percentText, 325, 289);
                TironeLevelsDrawing.Ⴓ<string, D2DGraphics, Font>(_graphics, label, lineColor, bo, textRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, TradeRecord.Ⴐ<Font>(bo, 980, 1016) ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, StockChartDX.RenkoParameters.Ⴜ<Font>(bo, 464, 493) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.WholeWord, DWriteTextOptions.Clip, 1013, 'μ');
            }

            // Under the same conditions as the level labels, the bottom edge also gets a price
            // label. Its suffix depends on the direction.
            if (stage == DrawingStage.None && !az)
            {
                textRect.top = _rectangle.bottom - 6f;
                textRect.bottom = textRect.top + 20f;
                textRect.left = _rectangle.right + 5f;
                textRect.right = _rectangle.right + labelWidth;
                double bottomPrice = bi.PixelToPrice(textRect.top + 6d);
                string bottomText = bi.FormatValue(bottomPrice);
                if (ascending)
                {
                    bottomText = StockChartDX.CandlesVolumeParameters.ႥႤ<string, string>(bottomText, ResourceStrings.DecodeString(null, 3, 1794149995), 137, 151);
                }
                else
                {
                    bottomText = StockChartDX.CandlesVolumeParameters.ႥႤ<string, string>(bottomText, CandlesPainter.DecodeString(9, null, 1539749236, 8), 761, 743);
                }

                D2DWinFormExtensions.DrawText(_graphics, bottomText, highlightColor, bo, textRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, bo.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, bo.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.WholeWord, DWriteTextOptions.Clip);
            }

            // The bottom edge line is always drawn in the highlight color, even when no labels are
            // drawn.
            _graphics.DrawLine(_rectangle.left, _rectangle.bottom, _rectangle.right, _rectangle.bottom, highlightColor, (float)be, DoubleUtil.ႳႭ(bd), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
        }

        /// <summary>
        /// The runtime runs this once, before the type is first used.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static FibonacciRetracement()
        {
            StockChartDX.VolumeByPriceParameters.Ⴓ();
        }

        /// <summary>
        /// A container of fields only, with no methods of its own.
        /// </summary>
        internal sealed class SharedState
        {
            internal object context;

            internal DataFeed.IDataFeed feed;

            internal Dictionary<StockChartDX.VolumeOverlay, ChartOverlayBase> overlayLevels;

            internal TimeAndSalesDirection salesDirection;

            internal ThreadSafeObject<DataFeed.Tick> lastTick;

            internal RecordStore cursor;

            internal ResourceCache mode;

            internal long timestamp;

            internal bool isDirty;

            internal Guid sessionId;

            internal Guid seriesId;

            internal DataFeed.BarSerie barSeries;

            internal ChartGroup chartGroup;

            internal Func<double, string> priceFormatter;

            internal decimal tickSize;

            internal ConcurrentDictionary<int, SmoothedValueCache> pendingOrders;

            internal int retryCount;

            internal bool isLoaded;

            internal EventHandler changedHandler;
        }

        /// <summary>
        /// With LayoutKind.Auto the runtime may arrange these fields in any order, so this struct
        /// must not be passed to native code that expects a fixed layout.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct PointSnapshot
        {
            internal bool isVisible;

            internal int index;

            internal float x;

            internal float y;
        }
    }
}
