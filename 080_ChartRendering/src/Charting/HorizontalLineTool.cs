/*
 * Implements a chart drawing object for a horizontal price line that always spans from x = 0 to
 * the chart width minus its right padding. A mouse move that hits the line (and passes a chart
 * check) arms a drag by setting HasChanged, isDragging and dragStartY. While that state holds,
 * each OnMouseDown moves the line's pixel y and both prices together. OnMouseUp ends the drag,
 * recomputes prices from pixels and either keeps the line selected or hands its final price to the
 * chart. OnDraw rebuilds pixels from the stored prices on every frame, so the line follows scale
 * changes between events.
 */
using System;
using System.Windows.Forms;
using StockChartDX;
using unvell.D2DLib;

namespace Charting
{
    internal class HorizontalLineTool : DrawingObjectBase
    {
        /// <summary>
        /// Holds ChartItemBase.None while the line is armed or deselected and Selected after a
        /// mouse-up; OnMouseDown moves the line only while it is None.
        /// </summary>
        protected ChartItemBase activePointIndex;
        protected string priceText;
        protected bool isDragging;
        /// <summary>
        /// Rounded y of the last accepted position, used as the baseline for the next move
        /// comparison.
        /// </summary>
        protected int dragStartY;
        protected D2DPoint lastMousePoint = D2DPoint.NaN;

        public HorizontalLineTool(D2DColor color, string description, ChartObjectStore indicator)
            : base(color, indicator)
        {
            ObjectKind = ObjectType.otHorizontalLine;
            Key = description;
            TextFont = new System.Drawing.Font(DrawingTool.DecodeString(1, 882102045, 8), 10f);
            // Items is reset to exactly three defaults in this order: false,
            // AlertLineDirection.None and an empty string.
            base.Items.Clear();
            base.Items.Add(false);
            base.Items.Add(AlertLineDirection.None);
            base.Items.Add(string.Empty);
        }

        static HorizontalLineTool()
        {
            // A static constructor runs once, before the type is first used, so the registration
            // precedes any instance.
            LineOnCloseRenderer.RegisterResourceResolver();
        }

        public override void OnLoad()
        {
            lastMousePoint = new D2DPoint(float.NaN, float.NaN);
            Chart.ႠႥႣ = false;
            Chart.ႷႷႰ();
            Chart.NeedsRedraw = true;
            HasChanged = false;
            // Derives prices from the current pixels; the override then pins the x range to the
            // full width.
            ConvertPixelsToValues();
            IsHidden = false;
        }

        public override bool HitTest(D2DPoint point)
        {
            // Only vertical distance counts, because the line covers the whole width: a line at y
            // = 100 and a point at y = 106 give an offset of -6, whose magnitude is compared with
            // 8.
            return ChartStateRecord.ComputeMagnitude(StartPoint.y - point.y, 'ȝ', 'ɗ') < 8f;
        }

        public override void OnStart(D2DPoint point)
        {
            // Does anything only when the line is already in its changed state.
            if (HasChanged)
            {
                Chart.ႤႭႥ(ObjectType.otHorizontalLine, Key);
            }
        }

        public override void OnMouseMove(D2DPoint point)
        {
            if (IsHidden)
                return;

            if (HitTest(point) && Selectable)
            {
                Chart.ႷႷႤ();
                // Arms the drag and returns early, so HasChanged stays true and the deselect path
                // below is skipped.
                if (Chart.ႷႷႷ() == 0 || HasChanged)
                {
                    Chart.ႠႥႣ = true;
                    isDragging = true;
                    dragStartY = (int)OhlcSeriesPainter.RoundValue(point.y, 'ϗ', 896);
                    Chart.ႷႷႤ();
                    HasChanged = true;
                    activePointIndex = ChartItemBase.None;
                    Chart.ႷႤႼ(ChartMode.Selection, true);
                    return;
                }
            }

            // HasChanged is captured before it is cleared, so the chart call below runs only when
            // the line had been active.
            bool wasChanged = HasChanged;
            HasChanged = false;
            Scale.Invalidate();
            if (wasChanged)
            {
                Chart.ႷႷႰ();
            }
            activePointIndex = ChartItemBase.None;
            Chart.ႷႤႼ(ChartMode.Selection, true);
        }

        public override void OnMouseDown(D2DPoint point)
        {
            if (Chart == null || Scale == null)
                return;
            // Moves require the armed state from OnMouseMove: changed, no selected item and
            // dragging.
            if (!HasChanged || activePointIndex != ChartItemBase.None || !isDragging)
                return;
            // Ignores moves whose rounded offset from the baseline is zero, so the prices are not
            // recomputed for sub-pixel jitter.
            if ((int)OhlcSeriesPainter.RoundValue(point.y - dragStartY, 'ư', 487) == 0)
                return;

            // Both ends share one y and one price from Scale.YToPrice, which keeps the line
            // horizontal.
            StartPoint.y = point.y;
            EndPoint.y = StartPoint.y;
            StartValue.Y = Scale.YToPrice(StartPoint.y);
            EndValue.Y = StartValue.Y;
            dragStartY = (int)OhlcSeriesPainter.RoundValue(point.y, '˾', 681);
            Chart.Update();
        }

        public override void OnMouseUp(D2DPoint point)
        {
            if (IsHidden || !HasChanged)
                return;

            if (isDragging)
            {
                Chart.ႤႠႥ(Key, ObjectKind);
            }

            // Computed before Chart.ႠႥႣ is cleared two lines below; reversing that order would
            // always read false for the flag.
            bool stillActive = HitTest(point) || Chart.ႠႥႣ;

            Chart.CursorManager.ႠႭ(MouseCursorEnum.MOUSE_DEFAULT);
            Chart.ႠႥႣ = false;
            isDragging = false;
            lastMousePoint = new D2DPoint(float.NaN, float.NaN);
            ConvertPixelsToValues();
            if (!stillActive)
            {
                HasChanged = false;
            }
            Chart.ႷႷႤ();
            Chart.NeedsRedraw = true;

            // An active line keeps HasChanged; otherwise the chart receives the final price
            // through ႤႠႣ.
            if (stillActive)
            {
                HasChanged = true;
            }
            else
            {
                Chart.ႷႷႰ();
                Chart.ႤႠႣ(Key, StartValue.Y);
            }

            // Selected blocks further OnMouseDown moves until a later hit in OnMouseMove resets it
            // to None.
            activePointIndex = ChartItemBase.Selected;
            Chart.ႷႤႼ(ChartMode.Selection, false);
        }

        public override void ConvertPixelsToValues()
        {
            base.ConvertPixelsToValues();
            // Any x from the base conversion is overwritten, in this method and in
            // ConvertValuesToPixels alike.
            StartPoint.x = 0f;
            EndPoint.x = Chart.ႠႥႤ - Chart.RightPadding;
        }

        public override void ConvertValuesToPixels()
        {
            base.ConvertValuesToPixels();
            StartPoint.x = 0f;
            EndPoint.x = Chart.ႠႥႤ - Chart.RightPadding;
        }

        public void SetPrice(double price)
        {
            StartValue.Y = price;
            EndValue.Y = price;
            string format = OpenPositionSettingsExtensions.DecodeString(5, 8L, 1323761959);
            // With PrecisionDigits = 3, the format text is joined with "000", so three zero digits
            // are added.
            if (Chart.PrecisionDigits > 0)
            {
                format = VolumeByPriceParameters.BarColoringEnumExtensions.ConcatText<string, string>(
                    OpenPositionSettingsExtensions.DecodeString(4, 3L, 1323761962),
                    new string('0', Chart.PrecisionDigits), 'Λ', 931);
            }
            // OnDraw later overwrites priceText with Scale.FormatLabel output.
            priceText = price.ToString(format, DrawingTool.GetCulture(554, 593));
        }

        public override void Refresh()
        {
        }

        protected override void OnDraw(D2DGraphics g)
        {
            if (Chart == null)
                return;

            // Runs before the hidden check, so the pixels are refreshed even for a hidden line.
            ConvertValuesToPixels();
            if (IsHidden)
                return;
            // Nothing is drawn at or above y = 0 or beyond Chart.ႠႭႭ.
            if (StartPoint.y <= 0f)
                return;
            if (StartPoint.y > Chart.ႠႭႭ)
                return;

            float left = StartPoint.x;
            float right = EndPoint.x;
            float y = StartPoint.y;
            if (left < 0f)
                left = 0f;
            if (right > Chart.ႠႥႤ)
                right = Chart.ႠႥႤ;

            // Stroke values of 5 and above fall back to Solid before the numeric cast to
            // D2DDashStyle.
            LineStyle lineStyle = (int)Stroke >= 5 ? LineStyle.Solid : Stroke;
            D2DDashStyle dashStyle = (D2DDashStyle)lineStyle;
            ChartUtilities.DrawStyledLine<D2DGraphics>(g, left, y, right, y, Color, LineWidth, dashStyle,
                D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 154, 246);

            string label = Scale.FormatLabel(StartValue.Y);
            priceText = label;

            D2DSize textSize = Chart.ႷႠႣ(g, label, TextFont);
            D2DRect textRect = new D2DRect(0f, 0f, 0f, 0f);
            // Places the label just above the line and 2 pixels left of its end: with y = 300 and
            // a text height of 14, top = 282 and bottom = 298.
            textRect.top = y - (2f + textSize.height + 2f);
            textRect.bottom = textRect.top + textSize.height + 2f;
            textRect.right = EndPoint.x - 2f;
            textRect.left = textRect.right - textSize.width;
            HeikinAshiSeriesRenderer.Ⴓ<D2DGraphics, string, System.Drawing.Font>(g, label, Color, TextFont, textRect,
                DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, DWriteFontWeight.Normal,
                DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap,
                DWriteTextOptions.None, 931, 'ϧ');

            if (!HasChanged)
                return;

            D2DPoint[] points;
            // Splits the span into parts of about 180 pixels. For example, left 0 and right 900
            // give 5 segments, a step of 180 and 6 points, while fewer than 2 segments fall back
            // to the two end points.
            int segments = (int)OhlcSeriesPainter.RoundValue((right - left) / 180f, 'A', 22);
            if (segments < 2)
            {
                points = new D2DPoint[] { new D2DPoint(left, y), new D2DPoint(right, y) };
            }
            else
            {
                float step = (right - left) / segments;
                points = new D2DPoint[segments + 1];
                for (int i = 0; i <= segments; i++)
                {
                    float x = left + i * step;
                    points[i] = new D2DPoint(x, y);
                }
            }

            Chart.DrawLines(g, points, Color, LineWidth);
        }

        [System.Security.SecuritySafeCritical]
        internal static Keys ResolveKeys(int value, char key)
        {
            // Returns the current modifier keys only when key XOR value equals 35, for example 'A'
            // (65) with 98; otherwise it returns Keys.None.
            return (key ^ value) - 35 == 0 ? Control.ModifierKeys : Keys.None;
        }

        [System.Security.SecuritySafeCritical]
        internal static TableLayoutRowStyleCollection GetRowStyles<T>(T panel, char first, char second)
            where T : TableLayoutPanel
        {
            // Uses the same XOR-equals-35 check on the two chars; on a mismatch the result is null
            // rather than the panel's row styles.
            return (first ^ second) - 35 == 0 ? panel.RowStyles : null;
        }
    }
}
