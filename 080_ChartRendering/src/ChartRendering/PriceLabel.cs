/*
 * Draws a horizontal line at a price level across the chart's plot area, with an optional text
 * label placed relative to that line. The owning indicator supplies both the chart control and the
 * scale calculator that turns the price into a y pixel. Draw returns without drawing until both of
 * these exist and Value holds a number that is neither NaN nor zero by IsZero. The label is
 * measured in the control's font and placed above, on or below the line according to Alignment. It
 * is then drawn clipped to the same width as the line.
 */
using System.Drawing;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace ChartRendering
{
    /// <summary>
    ///   Horizontal line with an optional label drawn at a price level.
    /// </summary>
    internal sealed class PriceLabel
    {
        /// <summary>
        ///   The owning indicator.
        /// </summary>
        private readonly ChartIndicator _owner;

        /// <summary>
        ///   The slot.
        /// </summary>
        public int Slot;

        /// <summary>
        ///   The line style.
        /// </summary>
        public LineStyle Style;

        /// <summary>
        ///   The color
        /// </summary>
        public D2DColor Color = D2DColor.Black;

        /// <summary>
        ///   The line thickness
        /// </summary>
        public int Thickness = 1;

        /// <summary>
        ///   The text
        /// </summary>
        public string Text = string.Empty;

        /// <summary>
        ///   The text alignment
        /// </summary>
        public ContentAlignment Alignment = ContentAlignment.TopRight;

        /// <summary>
        ///   The value
        /// </summary>
        public double Value = double.NaN;

        /// <summary>
        ///   Initializes a new instance of the <see cref="PriceLabel"/> class.
        /// </summary>
        /// <param name="owner">The owning indicator.</param>
        public PriceLabel(ChartIndicator owner)
        {
            // The owner may be null; both private properties then yield null and Draw returns
            // early.
            _owner = owner;
        }

        /// <summary>
        ///   Gets the chart control.
        /// </summary>
        /// <value>The chart control.</value>
        private StockChartControl ChartControl
        {
            get
            {
                var owner = _owner;

                if (owner == null)
                {
                    return null;
                }

                return owner.Chart;
            }
        }

        /// <summary>
        ///   Gets the primary chart.
        /// </summary>
        /// <value>The primary chart.</value>
        private AxisScaleCalculator PrimaryChart
        {
            get
            {
                // The null-conditional gives null when there is no owner, which Draw treats as not
                // ready to draw.
                return _owner?.GetContext();
            }
        }

        /// <summary>
        ///   Draws this instance.
        /// </summary>
        public void Draw(D2DGraphics g)
        {
            var primaryPanel = PrimaryChart;
            var chartControl = ChartControl;

            // The type checks also fail on null, so a missing graphics object, scale or control
            // all skip drawing.
            if ((g == null) || !(primaryPanel is AxisScaleCalculator) || !(chartControl is StockChartControl))
            {
                return;
            }

            // Value starts as NaN, so a new label draws nothing until a value is assigned; zero is
            // also treated as unset.
            if (DateConversionExtensions.IsZero(Value) || double.IsNaN(Value))
            {
                return;
            }

            var yTmp = (float)primaryPanel.ValueToY(Value);
            // The line runs from the left edge up to where the vertical scale begins; for example,
            // a width of 800 and a scale width of 60 give x2 = 740.
            var x2 = chartControl.ActualWidth - chartControl.StockScale.VerScaleWidth;

            g.DrawLine(0, yTmp, x2, yTmp, Color, Thickness, DateConversionExtensions.ToDashStyle(Style), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

            if (!string.IsNullOrEmpty(Text))
            {
                var textSize = chartControl.MeasureText(g, Text, chartControl.Font);

                var textHeight = textSize.height;
                // posY is the top of the text rectangle and starts at the line's y.
                var posY = yTmp;

                DWriteTextAlignment align2 = DWriteTextAlignment.Center;
                DWriteParagraphAlignment valign2 = DWriteParagraphAlignment.Center;

                switch (Alignment)
                {
                    case ContentAlignment.TopLeft:

                        // Top alignments lift the rectangle by its height plus 2 px; with the line
                        // at y=200 and text height 14, the text spans 184–198, just above the
                        // line.
                        posY = posY - textHeight - 2;

                        align2 = DWriteTextAlignment.Leading;
                        valign2 = DWriteParagraphAlignment.Near;

                        break;

                    case ContentAlignment.MiddleLeft:

                        // Middle alignments centre the rectangle on the line, and the vertical
                        // alignment stays Center.
                        posY -= textHeight * 0.5f;

                        align2 = DWriteTextAlignment.Leading;
                        break;

                    case ContentAlignment.BottomLeft:

                        // Bottom alignments start the rectangle one text height below the line;
                        // with y=200 and height 14 it spans 214–228.
                        posY += textHeight;

                        align2 = DWriteTextAlignment.Leading;

                        valign2 = DWriteParagraphAlignment.Near;

                        break;

                    case ContentAlignment.TopRight:

                        posY = posY - textHeight - 2;

                        // Trailing puts the text against x2, the right end of the line, while
                        // Leading puts it against x=0.
                        align2 = DWriteTextAlignment.Trailing;
                        valign2 = DWriteParagraphAlignment.Near;

                        break;

                    case ContentAlignment.MiddleRight:
                        posY -= textHeight * 0.5f;
                        align2 = DWriteTextAlignment.Trailing;
                        break;

                    case ContentAlignment.BottomRight:

                        posY += textHeight;

                        align2 = DWriteTextAlignment.Trailing;
                        valign2 = DWriteParagraphAlignment.Near;

                        break;

                    case ContentAlignment.TopCenter:

                        posY = posY - textHeight - 2;

                        valign2 = DWriteParagraphAlignment.Near;

                        break;

                    case ContentAlignment.MiddleCenter:
                        posY -= textHeight * 0.5f;

                        break;

                    case ContentAlignment.BottomCenter:

                        posY += textHeight;
                        valign2 = DWriteParagraphAlignment.Near;

                        break;

                    // Any other alignment keeps Center/Center with the rectangle's top on the
                    // line.
                    default:

                        break;
                }

                // The width matches the line length so that horizontal alignment lines up with the
                // line's ends, and the height is the measured text height.
                var textRect = new D2DRect(0, posY, x2, textSize.height);

                // Weight and style follow the control font, and NoWrap with Clip keeps the label
                // to one line cut off at the rectangle.
                g.DrawText(Text, Color, chartControl.Font, textRect, align2, valign2, chartControl.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Regular, chartControl.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
            }
        }
    }
}
