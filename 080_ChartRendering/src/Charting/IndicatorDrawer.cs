/*
 * Draws a horizontal reference line for a chart indicator at the price held in Value, across the
 * plot area, with an optional text label placed around that line. Draw finds the chart control and
 * its object store through the indicator kept in the render context. It converts the price to a y
 * coordinate and strokes the line. It then measures the label and chooses a box and alignment from
 * TextAlignment.
 */
using System.Drawing;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using StockChartDX;
using Color = unvell.D2DLib.D2DColor;

namespace Charting
{
    #region Drawing objects
    internal sealed class IndicatorDrawer
    {
        /// <summary>
        /// Only assigns visible to the item's Visible property.
        /// </summary>
        internal static void SetItemVisible<T0>(T0 item, bool visible, int key, char salt) where T0 : global::System.Windows.Forms.ToolStripItem => item.Visible = visible;

        public int Priority;
        /// <summary>
        /// Used for both the line stroke and the label text.
        /// </summary>
        public Color LineColor = Color.Black;
        public LineStyle LineStyle;
        public int LineWidth = 1;
        public string Label = string.Empty;
        public ContentAlignment TextAlignment = ContentAlignment.TopRight;
        public double Value = double.NaN;
        /// <summary>
        /// Holds the indicator passed to the constructor. Chart and ObjectStore are both read
        /// through its Renderer, so both are null whenever Renderer is null.
        /// </summary>
        private RenderState.RenderContext context = new RenderState.RenderContext();

        public IndicatorDrawer(ChartIndicator indicator)
        {
            context.Renderer = indicator;
        }

        private StockChartControl Chart => context.Renderer?.Chart;

        private ChartObjectStore ObjectStore => context.Renderer?.GetHost();

        public void Draw(D2DGraphics g)
        {
            object store = ObjectStore;
            object seriesControl = Chart;
            // The is checks are also false for null, so a missing store or chart ends the draw
            // before anything is drawn.
            if (g == null || !(store is ChartObjectStore) ||
                !(seriesControl is StockChartControl)) return;

            // Nothing is drawn when either check on Value holds.
            if (DateTimeConversions.IsNearZero(Value) ||
                OnExceptionEventArgs.IsInfiniteValue(Value, 538, 'ɑ')) return;

            float y = (float)((ChartObjectStore)store).PriceToY(Value);
            // The line and the label box both run from x 0 to the plot width minus the right
            // padding, e.g. 800 - 60 gives 740.
            float width =
                (seriesControl as StockChartControl).plotWidth -
                (seriesControl as StockChartControl).rightPadding;
            ChartUtilities.DrawStyledLine(g, 0f, y, width, y, LineColor, LineWidth,
                DateTimeConversions.ToDashStyle(LineStyle),
                D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
                D2DLineJoinStyle.Miter, null, 189, 209);

            // With an empty label only the line is drawn.
            if (RenkoParameters.IsEmptyString(Label, 269, 330)) return;

            int padding = 2;
            D2DSize size = ((StockChartControl)seriesControl).MeasureText(g, Label, (seriesControl as StockChartControl).Font);

            float top = y;
            DWriteTextAlignment horizontal = DWriteTextAlignment.Center;
            DWriteParagraphAlignment vertical = DWriteParagraphAlignment.Center;

            // For a 12-pixel-high label on y 100, the Top cases give top 86, so the box ends 2
            // pixels above the line. The Middle cases give 94, which centres the box on the line,
            // and the Bottom cases give 112. Left and Right map to leading and trailing alignment
            // in the box, and the Center cases keep the centred default.
            switch (TextAlignment)
            {
                case ContentAlignment.TopLeft:
                    top = y - size.height - padding;
                    horizontal = DWriteTextAlignment.Leading;
                    vertical = DWriteParagraphAlignment.Near;
                    break;

                case ContentAlignment.TopCenter:
                    top = y - size.height - padding;
                    vertical = DWriteParagraphAlignment.Near;
                    break;

                case ContentAlignment.TopRight:
                    top = y - size.height - padding;
                    horizontal = DWriteTextAlignment.Trailing;
                    vertical = DWriteParagraphAlignment.Near;
                    break;

                case ContentAlignment.MiddleLeft:
                    top = y - size.height * 0.5f;
                    horizontal = DWriteTextAlignment.Leading;
                    break;

                case ContentAlignment.MiddleCenter:
                    top = y - size.height * 0.5f;
                    break;

                case ContentAlignment.MiddleRight:
                    top = y - size.height * 0.5f;
                    horizontal = DWriteTextAlignment.Trailing;
                    break;

                case ContentAlignment.BottomLeft:
                    top = y + size.height;
                    horizontal = DWriteTextAlignment.Leading;
                    vertical = DWriteParagraphAlignment.Near;
                    break;

                case ContentAlignment.BottomCenter:
                    top = y + size.height;
                    vertical = DWriteParagraphAlignment.Near;
                    break;

                case ContentAlignment.BottomRight:
                    top = y + size.height;
                    horizontal = DWriteTextAlignment.Trailing;
                    vertical = DWriteParagraphAlignment.Near;
                    break;
            }

            // The box is exactly the measured text height. NoWrap with Clip keeps the label on one
            // line, cut at the box edges, and weight and style follow the chart font's Bold and
            // Italic flags.
            g.DrawText(
                Label,
                LineColor,
                (seriesControl as StockChartControl).Font,
                new D2DRect(0f, top, width, size.height),
                horizontal,
                vertical,
                (seriesControl as StockChartControl).Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Regular,
                (seriesControl as StockChartControl).Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                DWriteFontStretch.Normal,
                DWriteWordWrapping.NoWrap,
                DWriteTextOptions.Clip);
        }

        /// <summary>
        /// Pairs an area drawing mode with a colour and can only be constructed inside the
        /// assembly.
        /// </summary>
        internal sealed class DrawingOptions
        {
            internal AreaDrawingMode Mode;
            internal Color Color;

            internal DrawingOptions()
            {
            }
        }
    }
    #endregion
}
