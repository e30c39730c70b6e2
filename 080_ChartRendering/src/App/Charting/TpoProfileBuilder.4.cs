/*
 * Draws the parts of a TPO profile layer onto a Direct2D surface: a two-line cross, a caption
 * label, and the full profile for one source item. DrawProfile splits the available width into
 * value-area, initial-balance, volume and histogram strips, placing them according to the volume
 * position setting. It then hands each strip's left edge and width to the matching draw routine.
 * The histogram pass returns the x positions that the last-price line reuses, and that line is
 * drawn only after all other parts and only when the aggregator reports ready.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using System.Windows.Forms;
using StockChartDX;

namespace App.Charting
{
    internal sealed partial class TpoProfileBuilder : ChartLayer
    {
        private void DrawCross(D2DGraphics graphics, D2DRect rectangle)
        {
            D2DColor foreColor = Chart.ChartForeColor;
            // The stroke colour depends on whether the luminance index of the chart foreground
            // colour is above 127.
            D2DColor borderColor = PriceAggregator.ComputeLuminanceIndex(ref foreColor, 6, 12) > 127 ? D2DColor.Coral : D2DColor.Red;
            // The inset w is 20% of a value combined from two measurements of the rectangle. It is
            // passed through the Max helper before use.
            float w = DrawingObject.Max(OnChangeTooltipArgs.Min(ChartState.MeasureRectScale(ref rectangle, '\u011C', 330), ChartState.MeasureRectScale(ref rectangle, '\u033F', 874), 377, '\u0170') * 0.20F, 0, 731, 733);

            // The two diagonals are inset by w on every side and drawn with a stroke width of 2.
            graphics.DrawLine(rectangle.left + w, rectangle.top + w, rectangle.right - w, rectangle.bottom - w, borderColor, 2);
            graphics.DrawLine(rectangle.right - w, rectangle.top + w, rectangle.left + w, rectangle.bottom-w, borderColor, 2);
        }

        private void DrawLabel(D2DGraphics graphics, D2DRect rectangle)
        {
            D2DColor textColor = Chart.ChartForeColor;
            // The fill colour is picked by the same luminance-index test against 127, applied to
            // the text colour.
            D2DColor backColor = PriceAggregator.ComputeLuminanceIndex(ref textColor, 834, 840) > 127 ? D2DColor.Green : D2DColor.PaleGreen;

            HeikinAshiRenderer.FillRectangleBody(graphics, rectangle, backColor, 401, 456);

            // The caption is centred both ways, and the chart font's bold and italic flags are
            // mapped onto DirectWrite weight and style.
            graphics.DrawText("Volume Profile (TPO)", textColor, Chart.Font, rectangle, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center,
                Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Regular, (Chart.Font.Italic) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal);
        }

        private void DrawProfile(D2DGraphics graphics, 
            TPOParameters settings, 
            PriceAggregator aggregator,
            int indexInSourceCollection,
            float totalWidth,
            float left,
            Dictionary<double, float> tpoItemCountByPrice)
        {
            // If graphics, settings or aggregator is null, nothing is drawn.
            if (graphics == null) 
                return;

            if (settings == null) 
                return;

            if (aggregator == null) 
                return;

            // Two pixels are held back from the whole width before it is divided into strips.
            totalWidth = totalWidth - 2;

            float histogramPartWidth = totalWidth;

            float initialBalancePartWidth = 0;
            if (settings.IsInitialBalanceVisible == true)
            {
                // This strip exists only when the initial balance is visible. Its width starts
                // from 2% of the total and goes through the Max and Min helpers with 1 and 25.
                initialBalancePartWidth = OnChangeTooltipArgs.Min(DrawingObject.Max(totalWidth * 0.02F, 1, 393, 399), 25, 8, '\u0001');
            }

            float valueAreaPartWidth = 0;
            if (settings.IsValueAreaVisible == true)
            {
                valueAreaPartWidth = OnChangeTooltipArgs.Min(DrawingObject.Max(totalWidth * 0.02F, 1, 592, 598), 25, 792, '\u0311');
            }

            // The histogram keeps whatever width the optional side strips leave.
            histogramPartWidth = histogramPartWidth - (initialBalancePartWidth + valueAreaPartWidth);

            float volumePartWidth = 0;

            if (settings.VolumePosition != TPOParameters.VolumePositionEnum.Off)
            {
                volumePartWidth = DrawingObject.Max(histogramPartWidth * 0.3F - 2, 1, 378, 380);
                // The volume strip takes about 30% of the remaining histogram width. Six more
                // pixels are removed for spacing around it.
                histogramPartWidth = histogramPartWidth - (volumePartWidth + 6);
            }

            float volumePartLeft = left,
                valueAreaPartLeft = left,
                initialBalancePartLeft = left,
                histogramPartLeft = left;

            // A 2-pixel gap follows a strip only if that strip is visible. For example, with the
            // volume off and the value area and initial balance both 4 wide and visible, they
            // start at left and left+6, and the histogram starts at left+12.
            switch (settings.VolumePosition)
            {
                case TPOParameters.VolumePositionEnum.Off:
                    {
                        valueAreaPartLeft = left;
                        initialBalancePartLeft = valueAreaPartLeft + valueAreaPartWidth + (settings.IsValueAreaVisible ? 2 : 0);
                        histogramPartLeft = initialBalancePartLeft + initialBalancePartWidth + (settings.IsInitialBalanceVisible ? 2 : 0);

                        break;
                    }

                // Left to right, the order is volume, value area, initial balance, then histogram.
                case TPOParameters.VolumePositionEnum.Left:
                    {
                        volumePartLeft = left;
                        valueAreaPartLeft = volumePartLeft + volumePartWidth + 2;
                        initialBalancePartLeft = valueAreaPartLeft + valueAreaPartWidth + (settings.IsValueAreaVisible ? 2 : 0);
                        histogramPartLeft = initialBalancePartLeft + initialBalancePartWidth + (settings.IsInitialBalanceVisible ? 2 : 0);

                        break;
                    }

                // Left to right, the order is initial balance, histogram, value area, then volume.
                case TPOParameters.VolumePositionEnum.Right:
                    {
                        initialBalancePartLeft = left;
                        histogramPartLeft = initialBalancePartLeft + initialBalancePartWidth + (settings.IsInitialBalanceVisible ? 2 : 0);
                        valueAreaPartLeft = histogramPartLeft + histogramPartWidth + 2;
                        volumePartLeft = valueAreaPartLeft + valueAreaPartWidth + (settings.IsValueAreaVisible ? 2 : 0);

                        break;
                    }

                // For any other value, every strip keeps the starting x of left.
                default:
                    {
                        break;
                    }
            }

            float xMin, xMax;

            // The histogram goes first because its return value and its xMin and xMax outputs set
            // the horizontal extent of the last-price line.
            float lastPriceRight = DrawTpoProfile(graphics, settings, aggregator, indexInSourceCollection, histogramPartLeft, histogramPartWidth, out xMin, out xMax, tpoItemCountByPrice);

            DrawTpoProfile(graphics, settings, aggregator, volumePartLeft, volumePartWidth, tpoItemCountByPrice);
            DrawInitialBalance(graphics, settings, aggregator, initialBalancePartLeft, initialBalancePartWidth, histogramPartLeft, histogramPartWidth, tpoItemCountByPrice);

            DrawValueArea(graphics, settings, aggregator, valueAreaPartLeft, valueAreaPartWidth, tpoItemCountByPrice);
            DrawPocLines(graphics, settings, aggregator, histogramPartLeft, histogramPartWidth, tpoItemCountByPrice);

            // The last-price line is skipped until the aggregator is ready, but all other parts
            // are already drawn by this point.
            if (!aggregator.IsReady())
                return;

            DrawLastPriceLine(graphics, settings, aggregator, histogramPartLeft, histogramPartWidth, Math.Min(xMin, xMax), lastPriceRight, tpoItemCountByPrice);
        }
    }
}
