/*
 * Draws a draggable vertical line at one chart period, with a rotated date label and, while
 * selected, a column of point markers. Mouse hover selects the line, and a second hover move while
 * selected starts a drag. OnMouseDown then moves the line horizontally, and OnMouseUp stores the
 * new period and reports completion to the chart. Each draw re-derives pixel positions from the
 * stored values, so the stored period is what keeps the line in place when the view scrolls or
 * resizes.
 */
namespace Charting
{
    using System.Collections.Generic;
    using System.Drawing;
    using StockChartDX;
    using unvell.D2DLib;

    internal sealed class VerticalLineIndicator : DrawingObjectBase {
        /// <summary>
        /// Returns only the day of month of the given date.
        /// </summary>
        internal static int ExtractDay(ref global::System.DateTime value, int key, char salt) => value.Day;
        /// <summary>
        /// True when either coordinate of the point is NaN.
        /// </summary>
        internal static bool IsNaNPoint(ref global::unvell.D2DLib.D2DPoint point, int key, int salt) => float.IsNaN(point.x) || float.IsNaN(point.y);

        /// <summary>
        /// Set by OnMouseMove when a drag begins and cleared by OnMouseUp; OnMouseDown moves the
        /// line only while it is true.
        /// </summary>
        private bool isDraggingLine;
        /// <summary>
        /// Last x pixel applied during a drag, used to skip repeated moves to the same pixel; it
        /// starts at 0.
        /// </summary>
        private float lastX;
        private SelectionState selectionState = SelectionState.Idle;
        /// <summary>
        /// Holds the date label text; an empty text makes OnDraw compute the label from the current
        /// pixel instead.
        /// </summary>
        private ChartStateRecord.Annotation annotation = new ChartStateRecord.Annotation();

        /// <summary>
        /// The same store object serves as both the scale and the source of the chart, so Chart is
        /// null when chartForm is null. The date string becomes the Key passed to chart events.
        /// </summary>
        public VerticalLineIndicator(D2DColor color, string date, ChartObjectStore chartForm) : base(color, chartForm) {
            this.ObjectKind = global::StockChartDX.ObjectType.otVerticalLine;
            this.Scale = chartForm;
            this.Chart = ((chartForm == null) ? null : chartForm.Chart);
            this.Color = color;
            this.IsHidden = false;
            this.isDraggingLine = false;
            this.Key = date;
            this.LineWidth = 2;
            // Items[0] supplies the label alignment read by GetLabelAlignment, so new lines
            // default to BottomRight.
            this.Items.Add(global::System.Drawing.ContentAlignment.BottomRight);
            this.TextFont = new Font("Tahoma", 10f);
        }

        public override void OnLoad() {
            if (this.Chart != null) {
                this.Chart.isDragging = false;
                this.Chart.InvalidateIfSet();
                this.Chart.needsRedraw = true;
            }
            this.HasChanged = false;
            // Recomputes the stored period from the current pixels and refreshes the label text.
            this.ConvertPixelsToValues();
            this.IsHidden = false;
        }

        public override bool HitTest(D2DPoint pos) {
            // Only the horizontal offset is tested, so any point at any height within 8 units of
            // the line's x counts as a hit.
            return ChartStateRecord.ComputeMagnitude(pos.x - this.StartPoint.x, 'Ȁ', 'Ɋ') < 8f;
        }

        public override void OnStart(D2DPoint pos) {
            // Selection is raised to the chart only while the line is already marked by a hover.
            if (!this.HasChanged)
                return;
            StockChartControl stockChartControl = this.Chart;
            if (stockChartControl == null)
                return;
            stockChartControl.RaiseItemSelected(this.ObjectKind, this.Key);
        }

        public override void OnMouseMove(D2DPoint pos) {
            if ((this.Chart == null) || (this.Scale == null))
                return;
            if (this.IsHidden)
                return;
            if (this.HitTest(pos) && this.Selectable) {
                this.Chart.ResetDirtyFlags();
                // While the chart reports any indicator entries, hovering neither selects nor
                // starts a drag.
                if (this.Chart.CountIndicatorEntries() != 0)
                    return;
                // A hover move arriving while the line is already selected turns into a drag for
                // both the chart and this line.
                if (this.HasChanged) {
                    this.Chart.isDragging = true;
                    this.isDraggingLine = true;
                    this.Chart.ResetDirtyFlags();
                }
                this.HasChanged = true;
                this.selectionState = SelectionState.Active;
                this.Chart.ApplyToggle(RefreshKind.Drawings, true);
                return;
            }
            // Leaving the line clears the selection; the chart is invalidated only if the line had
            // been selected.
            bool wasSelected = this.HasChanged;
            this.HasChanged = false;
            if (wasSelected)
                this.Chart.InvalidateIfSet();
            this.selectionState = SelectionState.Idle;
            this.Chart.ApplyToggle(RefreshKind.Drawings, false);
        }

        public override void OnMouseDown(D2DPoint pos) {
            if ((this.Chart == null) || (this.Scale == null))
                return;
            // Moves happen only during an active drag of a selected line.
            if (!this.isDraggingLine || (this.selectionState != SelectionState.Active) || !this.HasChanged)
                return;
            if (ChartStateRecord.ComputeMagnitude(pos.x - this.lastX, 'ɮ', 'Ȥ') > float.Epsilon) {
                // Clearing the text makes OnDraw show the date under the moving pixel.
                this.annotation.Text = string.Empty;
                this.StartPoint.x = pos.x;
                this.EndPoint.x = pos.x;
                // Start and end share one period, keeping the line vertical in value space.
                this.StartValue.X = this.Chart.PeriodAtPixel(this.StartPoint.x);
                this.EndValue.X = this.StartValue.X;
                this.lastX = pos.x;
            }
            this.Chart.Update();
        }

        public override void OnMouseUp(D2DPoint pos) {
            if ((this.Chart == null) || (this.Scale == null))
                return;
            if (this.IsHidden)
                return;
            if (this.isDraggingLine) {
                this.Chart.isDragging = false;
                this.isDraggingLine = false;
                // Stores the period under the final pixel before the chart is told the drawing is
                // done.
                this.ConvertPixelsToValues();
                this.Chart.ResetDirtyFlags();
                this.Chart.RaiseUserDrawingComplete(this.Key, this.ObjectKind);
            }
            bool keepSelected;
            // When this line has just ended its own drag, Chart.isDragging was cleared above, so
            // the fallback is false unless the pointer is still on the line.
            if (this.HasChanged && this.HitTest(pos))
                keepSelected = true;
            else
                keepSelected = this.Chart.isDragging;
            // The label is the Julian date of the first visible index plus the pixel's x value
            // plus one, rounded to an integer.
            this.annotation.Text = this.Chart.FormatJulianDate(this.Chart.GetJDate((int)OhlcSeriesPainter.RoundValue(this.Chart.FirstVisibleIndex + this.Chart.XValueFromPixel(this.StartPoint.x) + 1d, 'ƕ', 450)));
            this.Chart.needsRedraw = true;
            this.HasChanged = keepSelected;
            this.Chart.InvalidateIfSet();
            this.selectionState = SelectionState.Idle;
            this.Chart.ApplyToggle(RefreshKind.Drawings, false);
        }

        public override void ConvertPixelsToValues() {
            base.ConvertPixelsToValues();
            if (this.Scale != null) {
                // The stored pixel span is inset one unit from the lower bound plus offset at the
                // top and from the scale height at the bottom.
                this.StartPoint.y = (float)(this.Scale.LowerBound + this.Scale.Offset + 1.0);
                this.EndPoint.y = (float)(this.Scale.Height - 1.0);
            }
            if ((this.Chart == null) || (this.Scale == null))
                return;
            this.annotation.Text = this.Chart.FormatJulianDate(this.Chart.GetJDate((int)OhlcSeriesPainter.RoundValue(this.StartValue.X, 'Ž', 298)));
        }

        /// <summary>
        /// Reads Scale without a null check; OnDraw checks Scale before calling it.
        /// </summary>
        public override void ConvertValuesToPixels() {
            base.ConvertValuesToPixels();
            // Copying StartPoint.x forces the end onto the same column, and the y values span the
            // full scale height with no inset.
            this.EndPoint.x = this.StartPoint.x;
            this.StartPoint.y = (float)(this.Scale.LowerBound + this.Scale.Offset);
            this.EndPoint.y = (float)this.Scale.Height;
        }

        public override void Refresh() {
            // empty method
        }

        protected override void OnDraw(D2DGraphics g) {
            if ((g == null) || (this.Chart == null) || (this.Scale == null))
                return;
            // Pixels are refreshed before the hidden check, so positions stay current even when
            // nothing is drawn.
            this.ConvertValuesToPixels();
            if (this.IsHidden)
                return;
            EquiVolumeParameters.DrawStyledLine(g, this.StartPoint, this.EndPoint, this.Color, this.LineWidth, DateTimeConversions.ToDashStyle(this.Stroke), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 191, 252);
            object o = this.annotation.Text;
            if (RenkoParameters.IsEmptyString(o as string, 719, 648))
                o = this.Chart.FormatJulianDate(this.Chart.GetJDate((int)OhlcSeriesPainter.RoundValue(this.Chart.FirstVisibleIndex + this.Chart.XValueFromPixel(this.StartPoint.x) + 1d, 'ɠ', 567)));
            global::System.Drawing.ContentAlignment alignment = this.GetLabelAlignment();
            // The label is drawn rotated 270 degrees in a box anchored at the top of the line.
            this.DrawLabel(g, o as string, this.TextFont, this.Color, new D2DRect(this.StartPoint.x, this.StartPoint.y, SeriesIndicator.GetFontHeight<Font>(this.TextFont, 692, 676) * 92f / 76f, this.GetHeight()), alignment, 270d);
            if (!this.HasChanged)
                return;
            float maxY = ITextEditorForm.ResolveMaximum(this.StartPoint.y, this.EndPoint.y, 696, 'ʪ');
            float minY = MathHelpers2.ResolveMinimum(this.StartPoint.y, this.EndPoint.y, 'Ζ', 987);
            // The marker count comes from the line's pixel span divided by 180 and rounded. For
            // example, a span of 540 giving 3 steps places four markers 180 apart.
            int steps = (int)OhlcSeriesPainter.RoundValue((maxY - minY) / 180f, 'h', 63);
            D2DPoint[] markers;
            // Below two steps, only the two ends of the line are marked.
            if (steps < 2) {
                markers = new D2DPoint[] { new D2DPoint(this.StartPoint.x, minY), new D2DPoint(this.StartPoint.x, maxY) };
            }
            else {
                float step = (maxY - minY) / steps;
                markers = new D2DPoint[steps + 1];
                for (int i = 0; i <= steps; i++)
                    markers[i] = new D2DPoint(this.StartPoint.x, minY + i * step);
            }
            this.Chart.DrawPointMarkers(g, markers, this.Color, this.LineWidth);
        }

        private global::System.Drawing.ContentAlignment GetLabelAlignment() {
            ContentAlignment contentAlignment = ContentAlignment.TopCenter;
            try {
                // Falls back to TopCenter when Items is empty or its first entry cannot be cast to
                // ContentAlignment, since the failed cast is caught.
                if (base.Items.Count > 0)
                    contentAlignment = (global::System.Drawing.ContentAlignment)base.Items[0];
            }
            catch {
                contentAlignment = ContentAlignment.TopCenter;
            }
            return contentAlignment;
        }

        internal sealed class ValueBuffer {
            internal int count;
            internal List<PageCache2> items;
            internal double total;

            internal ValueBuffer() {
            }
        }
    }
}
