/*
 * Draws the vertical value axis of a chart panel with Direct2D and maps values to pixel rows.
 * DrawProfile fills the background, picks a tick count from the pixel span, gets evenly spaced
 * values from CalculateNiceTicks and draws each label with a tick mark. It can also add half-step
 * marks and a "VOL" tag. It reads and writes shared state such as MinValue, MaxValue, Padding,
 * ItemSize, Bounds and Panels. When caching into a bitmap, drawing must be bracketed by
 * BeginRender and EndRender, with PushClip and PopClip nested inside.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace ChartRendering
{
    internal sealed partial class AxisScaleCalculator : IDisposable
    {
        /// <summary>
        /// Maps a value to its Y pixel and returns NaN when there are no panels or the pixel falls
        /// outside the band from MinValue + Padding to MaxValue, so callers can test for NaN
        /// instead of bounds.
        /// </summary>
        private double ScaleValue(double bd)
        {
            double currentVolume = double.NaN;
            if (Panels.Count > 0)
            {
                currentVolume = ValueToY(bd);

                if (currentVolume < MinValue + Padding)
                    return double.NaN;

                if (currentVolume > MaxValue)
                    return double.NaN;
            }

            return currentVolume;
        }

        /// <summary>
        /// A nonzero value gets a custom format of a point followed by one zero per digit: 2 digits
        /// gives ".00", so 3.14159 becomes "3.14" and 0.5 becomes ".50". With no digits the empty
        /// format falls back to the general format.
        /// </summary>
        internal static string FormatValue(double currentVolume, string volumeFormat, int decimalDigits)
        {
            if (currentVolume.IsZero())
                return AreaOpacityEnumExtensions.Ⴍ(1694473532, volumeFormat, 3);

            string formatString;
            if (decimalDigits > 0)
            {
                formatString = string.Concat(".", new string('0', decimalDigits));
            }
            else
            {
                formatString = "";
            }
            return currentVolume.ToString(formatString, CultureInfo.InvariantCulture);
        }

        private void DrawProfile(D2DGraphics g, D2DRect rect, double minVolume, double maxVolume, out Dictionary<double, float> yCoords, bool caching = true)
        {
            // Assigned first so the caller gets a dictionary even after an early return or a
            // caught exception, though then it may be empty or partly filled.
            yCoords = new Dictionary<double, float>();

            try
            {
                if (g is null)
                {
                    return;
                }

                // A bitmap cache has its own origin, so drawing there starts at 0,0; direct
                // drawing uses the given rectangle as is.
                D2DRect paintRect = caching ? new D2DRect(0, 0, rect.Width, rect.Height) : rect;

                D2DBitmapGraphics cacheGraphics = g as D2DBitmapGraphics;

                if (caching && cacheGraphics != null)
                {
                    cacheGraphics.BeginRender();
                }

                g.PushClip(paintRect);
                var font = Chart.Font;

                // Converts the font height from points to pixels at 96 DPI; a 12 pt height gives
                // 12 * 96 / 72 = 16.
                int labelHeight = (int)Math.Round(font.GetHeight() * 96f / 72f);

                ItemSize = Chart.AxisItemSize;
                if (ItemSize > 0)
                {
                    ItemSize = (int)Math.Round(font.GetHeight() - 5f);
                }

                double bottomVolume = ValueToY(maxVolume);
                double topVolume = ValueToY(minVolume);

                if (QuadrantLinesOverlay.IsUnbounded(maxVolume, 'ͼ', '̕') && double.IsInfinity(minVolume))
                {
                    // The clip and the bitmap render must still be closed on this early exit, in
                    // the same order as at the end.
                    g.PopClip();
                    if (caching && cacheGraphics != null)
                    {
                        cacheGraphics.EndRender();
                    }
                    return;
                }

                if (PointAndFigureRenderer.IsColorDifferent(Chart.BackGradientTop, Chart.BackGradientBottom, 675, 762))
                {
                    D2DGradientStop[] gradientStops;
                    // The gradient direction flips with the parity of SelectedIndex, so
                    // neighbouring indexes get mirrored backgrounds.
                    if (SelectedIndex % 2 == 0)
                    {
                        gradientStops = new[] { new D2DGradientStop(0f, Chart.BackGradientTop), new D2DGradientStop(1f, Chart.BackGradientBottom) };
                    }
                    else
                    {
                        gradientStops = new[] { new D2DGradientStop(0f, Chart.BackGradientBottom), new D2DGradientStop(1f, Chart.BackGradientTop) };
                    }

                    D2DLinearGradientBrush linearBrush = Chart.Device.CreateLinearGradientBrush(new D2DPoint(0f, (float)MinValue), new D2DPoint(0f, (float)MaxValue), gradientStops, D2DGradientExtendMode.Clamp, D2DGradientGamma.Gamma_2_2);
                    try
                    {
                        g.FillRectangle(paintRect, linearBrush);
                    }
                    finally
                    {
                        // The brush is created for each draw and released even if the fill throws.
                        linearBrush?.Dispose();
                    }
                }
                else
                {
                    g.FillRectangle(paintRect, Chart.BackGradientTop);
                }

                g.DrawLine(paintRect.left + 1, paintRect.top, paintRect.left + 1, paintRect.bottom, Chart.ForeGround, 1);

                // The border line sits at left + 1, and everything after it starts one pixel
                // further right.
                paintRect.left++;
                string volumeText = string.Empty;
                D2DRect intervalLabel = new D2DRect(paintRect.left, paintRect.top, paintRect.Width, paintRect.Height);

                intervalLabel.left++;
                intervalLabel.right = intervalLabel.left + Chart.IntervalSeparatorWidth;

                double axisPoint = 0d;
                double prevIntervalBottom = 0d;
                int currentVolumeValue = Chart._numberDecimalDigits;

                // When any panel key passes the default-name test, the label precision comes from
                // the selected symbol's minimum amount, falling back to 1 when that is missing or
                // invalid.
                if (Panels.Keys.Any(DelegateCache.Instance.IsDefaultName))
                {
                    double minimumAmount = ChartPanelRenderer.FromControl(Chart)?.Selection()?.SymbolSelection?.MinimumAmount ?? 1d;
                    if (!PointAndFigureRenderer.IsValidPriceValue(minimumAmount, 533, 584))
                        minimumAmount = 1d;
                    currentVolumeValue = OverlayInteraction.GetDecimalPlaces(minimumAmount, 'Ȭ', 'ț');
                }

                // Allows one label per three label heights of span: 300 px with 16 px labels gives
                // 300 / 48 = 6.25, rounded to 6; 100 px gives 2, which is then raised to the
                // minimum of 3.
                int availableCoordinateCount = (int)Math.Round((topVolume - bottomVolume) / (labelHeight * 3));
                if (availableCoordinateCount < 3)
                    availableCoordinateCount = 3;

                CalculateNiceTicks(minVolume, maxVolume, availableCoordinateCount, out double startValue, out double step);

                float labelOffset = (float)(MinValue + Padding + ItemSize);
                float labelLeft = paintRect.left;
                float labelRight = paintRect.left + 6f;
                float labelRight2 = paintRect.left + 3f;
                double prevAxisPoint = 0d;
                double halfStep = 0d;

                for (int i = 0; i < availableCoordinateCount; i++)
                {
                    double volumeValue = startValue + step * i;

                    // An active panel does its own value-to-pixel conversion, and ValueToY is used
                    // otherwise.
                    if (ActivePanel != null)
                        axisPoint = ActivePanel.ConvertCoordinate(volumeValue);
                    else
                        axisPoint = ValueToY(volumeValue);

                    axisPoint -= labelOffset;
                    // The first tick has no previous point, so it gets no half-step. With the
                    // previous tick at 200 and this one at 150, halfStep is 25 and a short mark is
                    // drawn at 175.
                    if (prevAxisPoint > 0d)
                        halfStep = (prevAxisPoint - axisPoint) * 0.5;

                    prevAxisPoint = axisPoint;
                    // Centres the label box on the tick: a tick at 100 with 16 px labels gives a
                    // box from 92 to 108, shifted by the rectangle top.
                    intervalLabel.top = (float)(axisPoint - labelHeight * 0.5f) + paintRect.top;
                    intervalLabel.bottom = intervalLabel.top + labelHeight;

                    // Despite its name, prevIntervalBottom holds the previous label's top. On
                    // non-linear scales a label closer than 5 px to the previous one is skipped.
                    // On any scale, a label that is not fully inside the paint area is skipped.
                    if ((prevIntervalBottom - intervalLabel.top > 5.0 || Chart.YAxisScaleType == YAxisScaleType.LINEAR)
                        && intervalLabel.top > paintRect.top
                        && intervalLabel.bottom < paintRect.bottom)
                    {
                        volumeText = FormatPrice(volumeValue, currentVolumeValue);
                        g.DrawText(volumeText, Chart.ForeGround, Chart.Font, intervalLabel, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);

                        // Records each drawn tick's value and Y position for callers that reuse
                        // the cached axis.
                        if (Chart.CachingEnabled)
                            yCoords.Add(volumeValue, (float)axisPoint);

                        g.DrawLine(labelLeft, (float)axisPoint, labelRight, (float)axisPoint, Chart.ForeGround, 1);

                        if (halfStep > 0d)
                        {
                            float halfStepY = (float)(axisPoint + halfStep);
                            g.DrawLine(labelLeft, halfStepY, labelRight2, halfStepY, Chart.ForeGround, 1);
                        }
                    }

                    // Updated on every pass, including skipped ones, so spacing is measured
                    // against the last computed position, not the last drawn one.
                    prevIntervalBottom = intervalLabel.top;
                }

                if (IsResizing)
                {
                    D2DSize titleSize = Chart.MeasureString(g, "VOL", Chart.Font);
                    D2DRect textRect = new D2DRect(paintRect.left + 3f, paintRect.bottom - titleSize.height - 9f, paintRect.Width - 6f, titleSize.height + 6f);
                    // Bounds stores the tag rectangle in the caller's coordinates. When drawing
                    // into the cache, it is rebuilt from rect, offset by 3 px, with the tag's
                    // size.
                    Bounds = caching ? new D2DRect(rect.left + 3f, rect.top + 3f, textRect.Width, textRect.Height) : textRect;

                    g.FillRectangle(textRect, Chart.ForeGround);
                    // The tag uses the foreground as its fill, so the text is drawn in its
                    // inverted colour to stay readable.
                    D2DColor invertedForeground = Chart.ForeGround.InverseBW();

                    g.DrawText("VOL", invertedForeground, Chart.Font, textRect, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
                }

                g.PopClip();
                if (caching && cacheGraphics != null)
                {
                    cacheGraphics.EndRender();
                }
            }
            catch (Exception ex)
            {
                // Any drawing failure is passed to the chart rather than thrown. If it happens
                // before PopClip or EndRender, those calls are not made.
                Chart?.ReportException(ex);
            }
        }
    }
}
