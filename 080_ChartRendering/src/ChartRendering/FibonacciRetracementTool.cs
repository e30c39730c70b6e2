/*
 * Draws a Fibonacci retracement tool on a Direct2D stock chart and lets the user select it, move
 * it and drag either end. Mouse handling runs in the order HandleMouseDown, UpdateDrag and
 * CompleteDrag, and the three share dragState. Its Context field picks the drag mode: 1 moves
 * everything, 2 moves bs, 5 moves bt and 0 means idle. Its Source field gates movement, because
 * UpdateDrag only acts while it is -1. Draw lays one horizontal line per ratio in levels and
 * writes each line's screen segment into dragState.Items, which HitTest later reads back for
 * clicks on the lines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;

namespace ChartRendering
{
    internal sealed class FibonacciRetracementTool : BrushCache
    {
        /// <summary>
        /// Ratios drawn as lines. Index i here matches dragState.Items[i], so this list must never
        /// hold more entries than Items.
        /// </summary>
        private readonly List<double> levels;

        /// <summary>
        /// X of the last processed mouse position. UpdateDrag subtracts it to get an incremental
        /// delta. The matching Y is kept in dragState.Scale.
        /// </summary>
        private float dragStartX;

        private LineSeriesView.ItemBucket dragState;

        /// <summary>
        /// Source is set to 1 here and reset to 0 further down. pricePoints receives two zero
        /// entries so that DrawLevels always finds a second element to compare.
        /// </summary>
        public FibonacciRetracementTool(D2DColor color, string timeframe, AxisScaleCalculator chart) : base(color, chart)
        {
            this.dragState = new LineSeriesView.ItemBucket();
            this.levels = new List<double>();
            this.dragState.Items = new List<LineSegment>();
            this.dragState.Source = (AnchorSide)1;
            this.ႤႰ();
            this.labelFont = new Font(HeatmapParameters.Ⴅ(2, 220965545, typeof(StockChartControl.BackgroundStyle), null), 10f);
            this.objectType = ObjectType.otFibonacciRetracements;
            // Creates 12 placeholder segments, two more than the ten ratios added below.
            // DrawLevels fills one per drawn level and leaves the rest at zero.
            for (int i = 0; i < 12; i++)
            {
                this.dragState.Items.Add(new LineSegment(0.0, 0.0, 0.0, 0.0));
            }
            this.levels.Add(0.236);
            this.levels.Add(0.382);
            this.levels.Add(0.5);
            this.levels.Add(0.618);
            this.levels.Add(0.7684);
            this.levels.Add(1.0);
            this.levels.Add(1.272);
            this.levels.Add(1.618);
            // The negative ratios come after 1.618, so a level's index is not its position on
            // screen. For example, -0.272 uses Items[8].
            this.levels.Add(-0.272);
            this.levels.Add(-0.618);
            this.context = chart;
            this.chartControl = ((chart != null) ? chart.Chart : null);
            this.lineColor = color;
            this.isHidden = false;
            this.dragState.Context = (AnchorShape)0;
            this.dragState.Source = (AnchorSide)0;
            this.dragStartX = 0f;
            this.dragState.Scale = 0f;
            this.label = timeframe;
            this.pricePoints.Add(0.0);
            this.pricePoints.Add(0.0);
        }

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, as static
        /// constructors do.
        /// </summary>
        [SecuritySafeCritical]
        static FibonacciRetracementTool()
        {
            ColoredAreaDataExtensions.Ⴓ();
        }

        protected override void SetActive(bool active)
        {
            base.SetActive(active);
        }

        /// <summary>
        /// Clears the stored drag origin and the moving flag, then unhides the tool, so the next
        /// mouse down starts from a clean state.
        /// </summary>
        public override void FinishDrag()
        {
            this.dragStartX = 0f;
            this.dragState.Scale = 0f;
            if (this.chartControl != null)
            {
                this.chartControl.ႤႰႨ = false;
                this.chartControl.ႷႠႥ();
                this.chartControl.ႤႤႠ = true;
            }
            this.isMoving = false;
            this.ႤႠ();
            this.isHidden = false;
        }

        /// <summary>
        /// Calls into the chart control only while the tool is in moving mode. Otherwise mouse up
        /// does nothing here.
        /// </summary>
        public override void HandleMouseUp(D2DPoint point)
        {
            if (this.isMoving)
            {
                StockChartControl stockChartControl = this.chartControl;
                if (stockChartControl == null)
                {
                    return;
                }
                stockChartControl.ႠႷႣ(this.objectType, this.label);
            }
        }

        /// <summary>
        /// Ignores clicks on a hidden tool and clicks that HitTest rejects. When ci is false, the
        /// click only deselects: it clears isMoving, marks the context dirty and invalidates.
        /// </summary>
        public override void HandleMouseDown(D2DPoint point)
        {
            if (this.chartControl == null)
            {
                return;
            }
            if (this.isHidden)
            {
                return;
            }
            if (!this.HitTest(point))
            {
                return;
            }
            if (!this.ci)
            {
                bool wasMoving = this.isMoving;
                this.isMoving = false;
                this.context.MarkDirty();
                if (wasMoving)
                {
                    this.chartControl.ႷႠႥ();
                }
                this.dragState.Source = (AnchorSide)(-1);
                this.chartControl.ႷႥႼ((InvalidateMode)2, true);
                return;
            }
            this.chartControl.ႷႠႠ();
            // A nonzero result from ႷႠႷ blocks a new drag unless this tool is already moving.
            if (this.chartControl.ႷႠႷ() != 0 && !this.isMoving)
            {
                return;
            }
            this.chartControl.ႤႰႨ = true;
            this.chartControl.ႷႠႥ();
            // The start point is refreshed only when Source is not yet -1. A repeated mouse down
            // during a drag keeps the earlier origin.
            if (this.dragState.Source != (AnchorSide)(-1))
            {
                this.dragStartX = point.x;
                this.dragState.Scale = point.y;
            }
            // bs is tested before bt. If both lie within the 15-pixel radius, Context 2 wins. A
            // click that misses both ends but passes HitTest gets Context 1 and moves the whole
            // tool.
            if (RenderSurface.IsPointClicked(ref this.bs, point.x, point.y, 15, 1015, 970))
            {
                this.dragState.Context = (AnchorShape)2;
            }
            else if (RenderSurface.IsPointClicked(ref this.bt, point.x, point.y, 15, 313, 260))
            {
                this.dragState.Context = (AnchorShape)5;
            }
            else
            {
                this.dragState.Context = (AnchorShape)1;
            }
            this.chartControl.ႷႠႠ();
            this.isMoving = true;
            // Setting Source to -1 is the switch that lets UpdateDrag process movement.
            this.dragState.Source = (AnchorSide)(-1);
            this.chartControl.ႷႥႼ((InvalidateMode)2, true);
        }

        /// <summary>
        /// Returns early unless a drag was armed by HandleMouseDown. Tiny moves are ignored: if
        /// neither the X nor the Y delta exceeds float.Epsilon, nothing changes.
        /// </summary>
        public override void UpdateDrag(D2DPoint point)
        {
            if (this.chartControl == null || this.context == null)
            {
                return;
            }
            if (!this.isMoving)
            {
                return;
            }
            if (this.dragState.Source != (AnchorSide)(-1))
            {
                return;
            }
            float num = point.x - this.dragStartX;
            float num2 = point.y - this.dragState.Scale;
            if (!(ScoreTracker.ToAbsolute(num, 'œ', 263) > float.Epsilon) && !(ScoreTracker.ToAbsolute(num2, 'φ', 914) > float.Epsilon))
            {
                return;
            }
            switch (this.dragState.Context)
            {
                // Context 1 passes the same delta for bs and bt. The chart values cg and ch are
                // then recomputed from the resulting screen points.
                case (AnchorShape)1:
                    OnFlatOpenPositionArgs.Ⴄ(ref this.bs, num, num2, '̜', '͵');
                    OnFlatOpenPositionArgs.Ⴄ(ref this.bt, num, num2, 'È', '¡');
                    this.cg.X = this.chartControl.ႷႭႷ(this.bs.x);
                    this.ch.X = this.chartControl.ႷႭႷ(this.bt.x);
                    // While cg.Y is still zero, both Y values are taken directly from the screen.
                    // After that, ch.Y is shifted by the change that cg.Y received after ႥႤ
                    // adjusted it. This keeps the vertical price gap between the two ends. For
                    // example, if cg.Y goes from 100 to 105, then ch.Y goes from 120 to 125.
                    if (DateConversionExtensions.IsZero(this.cg.Y))
                    {
                        this.cg.Y = this.context.YToValue(this.bs.y);
                        this.ch.Y = this.context.YToValue(this.bt.y);
                        this.ႥႤ(ref this.cg);
                    }
                    else
                    {
                        double previousY = this.cg.Y;
                        this.cg.Y = this.context.YToValue(this.bs.y);
                        this.ႥႤ(ref this.cg);
                        double shift = this.cg.Y - previousY;
                        this.ch.Y = this.ch.Y + shift;
                    }
                    break;
                case (AnchorShape)2:
                    // Moves only bs to the cursor, and only when ArePointsDifferent reports a
                    // change, so identical positions cause no recompute or repaint.
                    if (LineOnCloseRenderer.ArePointsDifferent(this.bs, point, 972, 988))
                    {
                        this.bs = point;
                        this.cg.X = this.chartControl.ႷႭႷ(this.bs.x);
                        this.cg.Y = this.context.YToValue(this.bs.y);
                        this.ႥႤ(ref this.cg);
                        this.chartControl.Update();
                    }
                    break;
                case (AnchorShape)5:
                    if (LineOnCloseRenderer.ArePointsDifferent(this.bt, point, 74, 90))
                    {
                        this.bt = point;
                        this.ch.X = this.chartControl.ႷႭႷ(this.bt.x);
                        this.ch.Y = this.context.YToValue(this.bt.y);
                        this.ႥႤ(ref this.ch);
                        this.chartControl.Update();
                    }
                    break;
            }
            // Stores the current point as the new origin, so the next call's delta covers only the
            // movement since this call.
            this.dragStartX = point.x;
            this.dragState.Scale = point.y;
            this.chartControl.Update();
        }

        /// <summary>
        /// Context is cleared to 0 before HitTest runs, which gives the selection test idle-state
        /// behavior. The tool stays in moving mode afterwards if the pointer is over it, or if the
        /// control's ႤႰႨ flag is still set.
        /// </summary>
        public override void CompleteDrag(D2DPoint point)
        {
            if (this.chartControl == null)
            {
                return;
            }
            if (!this.isHidden)
            {
                AnchorShape previousContext = this.dragState.Context;
                this.dragState.Context = (AnchorShape)0;
                bool selected = this.HitTest(point) || this.chartControl.ႤႰႨ;
                if (this.isMoving)
                {
                    // The control's ႠႰႣ is called only if an actual drag mode was active, not
                    // after a click without movement.
                    if (previousContext != (AnchorShape)0)
                    {
                        this.chartControl.ႠႰႣ(this.label, this.objectType);
                    }
                    this.chartControl.ႤႰႨ = false;
                    this.dragState.Context = (AnchorShape)0;
                    this.ႤႠ();
                    if (this.Ⴄ(ref this.cg, ref this.ch))
                    {
                        this.ႤႤ();
                    }
                    this.isMoving = selected;
                    this.chartControl.ႷႠႠ();
                    this.isMoving = selected;
                    this.chartControl.ႤႤႠ = true;
                }
            }
            this.chartControl.ႷႠႥ();
            // Source 1 disables UpdateDrag until the next mouse down sets it back to -1.
            this.dragState.Source = (AnchorSide)1;
            this.chartControl.ႷႥႼ((InvalidateMode)2, false);
        }

        /// <summary>
        /// Puts the tool into Context 5 with Source -1 and sets the origin from the control's ႷႣႠ
        /// and ႷႣႷ values. After this, mouse moves go straight to the bt drag path without a mouse
        /// down.
        /// </summary>
        public override void InitializeLevels()
        {
            this.isMoving = this.ci;
            this.dragState.Context = (AnchorShape)5;
            this.dragState.Source = (AnchorSide)(-1);
            this.dragStartX = (int)MathHelpers.Ⴀ(this.chartControl.ႷႣႠ(), 811, 873);
            this.dragState.Scale = (int)MathHelpers.Ⴀ(this.chartControl.ႷႣႷ(), 920, 986);
            this.ႥႤ(ref this.cg);
        }

        protected override void Draw(D2DGraphics graphics)
        {
            if (graphics == null || this.context == null)
            {
                return;
            }
            if (this.isHidden)
            {
                return;
            }
            // When BrushCache.Ⴃ returns true for bs and bt, the drag modes 2 and 5 are exchanged,
            // so the active mode then refers to the other point.
            if (BrushCache.Ⴃ(ref this.bs, ref this.bt))
            {
                AnchorShape shape = this.dragState.Context;
                if (shape == (AnchorShape)2)
                {
                    this.dragState.Context = (AnchorShape)5;
                }
                else if (shape == (AnchorShape)5)
                {
                    this.dragState.Context = (AnchorShape)2;
                }
            }
            this.ႤႤ();
            float num = this.ႤႷ();
            float num2 = this.ႤႭ();
            // cb starts at bs and takes its size from ႤႷ and ႤႭ. cc is the same rectangle inset by
            // 5 pixels on every side.
            this.cb = new D2DRect(this.bs.x, this.bs.y, num, num2);
            this.cc = new D2DRect(this.bs.x + 5f, this.bs.y + 5f, num - 10f, num2 - 10f);
            this.DrawLevels(graphics, this.cb);
            // The line between bs and bt is drawn only while the tool is in moving mode. The
            // control's ႷႰႤ call below receives both points every time.
            if (this.isMoving)
            {
                PointAndFigureRenderer.DrawLineSegment<D2DGraphics>(graphics, this.bs, this.bt, this.lineColor, base.Ⴅ, DateConversionExtensions.ToDashStyle(this.ca), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, '{', 68);
            }
            this.chartControl.ႷႰႤ(graphics, new D2DPoint[]
            {
                this.bs,
                this.bt
            }, this.lineColor, base.Ⴅ);
        }

        /// <summary>
        /// Rejects quickly any point more than 8 pixels left of bs.x. It then checks for a hit near
        /// bs, then near bt, each with a radius of 8, and finally each stored level segment,
        /// including the unused zero ones.
        /// </summary>
        public override bool HitTest(D2DPoint point)
        {
            if (point.x < this.bs.x - 8f)
            {
                return false;
            }
            if (EquiVolumeShadowParameters.ႥႤ(ref this.bs, point, 8, 663, 658))
            {
                return true;
            }
            if (EquiVolumeShadowParameters.ႥႤ(ref this.bt, point, 8, 972, 969))
            {
                return true;
            }
            foreach (LineSegment segment in this.dragState.Items)
            {
                D2DPoint startPoint = new D2DPoint((float)segment.StartX, (float)segment.StartY);
                D2DPoint endPoint = new D2DPoint((float)segment.EndX, (float)segment.EndY);
                if (BrushCache.Ⴍ(ref startPoint, ref endPoint, point))
                {
                    return true;
                }
            }
            return false;
        }

        private void DrawLevels(D2DGraphics graphics, D2DRect rect)
        {
            if (graphics == null || this.context == null || this.chartControl == null)
            {
                return;
            }
            // The right edge is placed 35 pixels inside the width given by ႤႰႷ minus ႤႥႨ. Drawing
            // stops if the rectangle lies completely outside ViewRect horizontally. Otherwise it
            // is clipped to ViewRect.
            rect.right = this.chartControl.ႤႰႷ - this.chartControl.ႤႥႨ - 35;
            if (rect.right < this.context.ViewRect.left || rect.left > this.context.ViewRect.right)
            {
                return;
            }
            if (rect.left < this.context.ViewRect.left)
            {
                rect.left = this.context.ViewRect.left;
            }
            if (rect.right > this.context.ViewRect.right)
            {
                rect.right = this.context.ViewRect.right;
            }
            // A sample label is built from the top price and measured. The result times 1.2
            // becomes labelWidth, and rect.right is pulled in by that amount to leave room for
            // text on the right.
            double topValue = this.context.YToValue(rect.top);
            string sampleText = VolumeByPriceParameters.Ⴓ<object, object, string>(OnIndicatorPropertiesClickedEventArgs.Ⴍ(null, 8, 1862445700), LineSeriesView.FormatValue<string>(ref topValue, BrushCache.ႳႤ(null, 888769110, 7), 'Ƶ', 'ƶ'), -127.2, 53, 123);
            int labelWidth = (int)MathHelpers.Ⴀ(this.chartControl.ႷႰႨ(graphics, sampleText, this.labelFont).width * 1.2, 899, 961);
            rect.right -= labelWidth;
            bool ascending = false;
            // The direction comes from the first two price points. With the two zeros set in the
            // constructor, ascending stays false.
            if (this.pricePoints.Count > 1)
            {
                ascending = (double)this.pricePoints[0] < (double)this.pricePoints[1];
            }
            D2DColor highlightColor = TpoSerialization.InverseColor(ref this.lineColor, 1003, 996);
            D2DRect textRect = new D2DRect(0f, 0f, 0f, 0f);
            for (int i = 0; i < this.levels.Count; i++)
            {
                double level = this.levels[i];
                // Level 1.0 lands on rect.top and level 0 lands one ScaleRect result lower.
                // Negative and above-one ratios fall outside that span. For example, with top 100
                // and a ScaleRect result of 200, level 0.236 gives about 100 + 200 × 0.764 =
                // 252.8.
                int y = (int)MathHelpers.Ⴀ(rect.top + OverlayInteraction.ScaleRect(ref rect, 963, '\u03A2') * (1.0 - level), 117, 55);
                // Levels outside ViewRect vertically are skipped. Their Items entries keep
                // whatever segment they held before.
                if (y > this.context.ViewRect.bottom || y < this.context.ViewRect.top)
                {
                    continue;
                }
                // The 0.5 and 1.0 levels are drawn in the color from InverseColor. All other
                // levels use lineColor.
                bool highlighted = AbsoluteValue(level - 0.5, 201, 'Ê') < float.Epsilon || AbsoluteValue(level - 1.0, 13, '\u000E') < float.Epsilon;
                D2DColor color = highlighted ? highlightColor : this.lineColor;
                ChartStateSerializer.DrawStyledLine<D2DGraphics>(graphics, rect.left, y, rect.right, y, color, base.Ⴅ, DateConversionExtensions.ToDashStyle(this.ca), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 379, 'Ļ');
                this.dragState.Items[i].StartX = rect.left;
                this.dragState.Items[i].StartY = y;
                this.dragState.Items[i].EndX = rect.right;
                this.dragState.Items[i].EndY = y;
                // Labels are drawn only when idle and visible, so no text appears during a drag.
                // The segment is still recorded above, so hit testing keeps working while
                // dragging.
                if (this.dragState.Context != (AnchorShape)0 || this.isHidden)
                {
                    continue;
                }
                // For descending tools the percentage is mirrored. For example, level 0.618 is
                // labelled 61.8 when ascending and 38.2 when descending.
                double percent = ascending ? level * 100.0 : (1.0 - level) * 100.0;
                string percentText = percent.ToString(SupportResistanceZonesLengthExtensions.Ⴗ(7, null, 1213823743), (IFormatProvider)ColoredAreaDataExtensions.Ⴗ(451, 485));
                // The text box is 20 pixels tall, starting 6 pixels above the line. Its price is
                // read back at y, through textRect.top plus 6.
                textRect.top = y - 6;
                textRect.bottom = textRect.top + 20f;
                textRect.left = rect.right + 5f;
                textRect.right = rect.right + labelWidth;
                double price = this.context.YToValue(textRect.top + 6.0);
                string priceText = this.context.FormatValue(price);
                string text = VolumeByPriceParameters.Ⴓ<object, object, string>(OnIndicatorPropertiesClickedEventArgs.Ⴍ(null, 6, 1862445706), priceText, percentText, 621, 547);
                StringFormatter.Ⴃ<Font, D2DGraphics, string>(graphics, text, color, this.labelFont, textRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, DrawingObject.Ⴍ<Font>(this.labelFont, 29, 43) ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, ClusterSummary.ႤႭ<Font>(this.labelFont, 595, 'ɲ') ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.WholeWord, DWriteTextOptions.Clip, 686, 677);
            }
            // A price label is also added for the bottom edge, using one of two suffixes chosen by
            // ascending. The bottom line is drawn afterwards in every case.
            if (this.dragState.Context == (AnchorShape)0 && !this.isHidden)
            {
                textRect.top = rect.bottom - 6f;
                textRect.bottom = textRect.top + 20f;
                textRect.left = rect.right + 5f;
                textRect.right = rect.right + labelWidth;
                double bottomPrice = this.context.YToValue(textRect.top + 6.0);
                string bottomText = this.context.FormatValue(bottomPrice);
                if (ascending)
                {
                    bottomText = TpoLevelCalculator.ConcatText<string, string>(bottomText, HeatmapParameters.Ⴅ(7, 220965450, typeof(ImbalanceRenderer.GroupSelector), null), 'Ϲ', 'Ϭ');
                }
                else
                {
                    bottomText = TpoLevelCalculator.ConcatText<string, string>(bottomText, AreaOpacityEnumExtensions.Ⴍ(1694473487, null, 7), 'ə', 'Ɍ');
                }
                D2DWinFormExtensions.DrawText(graphics, bottomText, highlightColor, this.labelFont, textRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, this.labelFont.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, this.labelFont.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.WholeWord, DWriteTextOptions.Clip);
            }
            graphics.DrawLine(rect.left, rect.bottom, rect.right, rect.bottom, highlightColor, (float)base.Ⴅ, DateConversionExtensions.ToDashStyle(this.ca), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
        }

        /// <summary>
        /// key and salt are ignored. The result is just Math.Abs of value.
        /// </summary>
        [SecuritySafeCritical]
        internal static double AbsoluteValue(double value, int key, char salt)
        {
            return Math.Abs(value);
        }

        /// <summary>
        /// Only sets control.Location. salt and key have no effect.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetControlLocation<T0>(T0 control, Point location, char salt, int key) where T0 : Control
        {
            control.Location = location;
        }

        /// <summary>
        /// Delegates to Math.Round with the given digits and mode. key and salt are unused.
        /// </summary>
        [SecuritySafeCritical]
        internal static double RoundValue(double value, int digits, MidpointRounding mode, int key, int salt)
        {
            return Math.Round(value, digits, mode);
        }
    }
}
