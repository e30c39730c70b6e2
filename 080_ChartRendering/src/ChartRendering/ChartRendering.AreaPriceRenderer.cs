/*
 * Draws an area price chart for the primary bar series with Direct2D. RenderArea turns the close
 * of each visible, non-zero bar into a point and closes the shape down to the bottom of the
 * drawing context. It fills that shape, then strokes the price line, either as one polyline or as
 * separately coloured segments when color bars supply colours. GetPoint spaces painted bars evenly
 * across the usable width. Settings come from the chart's area-style entry, or from defaults when
 * it is missing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using unvell.D2DLib;

using StockChartDX;
using StockChartDX.PriceStyles.Settings;

namespace ChartRendering
{
    internal sealed class AreaPriceRenderer : ChartElement
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics gfx, bool ShowSerieSettings = false)
        {
            RenderArea(gfx);
        }

        #region Utilitites
        #region Private methods
        private void RenderArea(D2DGraphics gfx)
        {
            try
            {
                // This is null when Owner is not a ChartPanelRenderer; the bar count below then
                // becomes 0 and the method returns.
                DataFeed.BarSerieInterface barSerie = (Owner as ChartPanelRenderer)?.PrimarySeries();

                int barCount = barSerie is DataFeed.BarSerie
                    ? LineSegment.GetBarCount<DataFeed.BarSerieInterface>((DataFeed.BarSerie)barSerie, 'ő', 'Ă')
                    : 0;
                if (Chart == null)
                    return;
                if (Owner == null)
                    return;
                if (Owner.GetContext() == null)
                    return;
                if (!Owner.IsInitialized)
                    return;
                if ((DataFeed.BarSerie)barSerie == null)
                    return;
                if (barCount < 1)
                    return;

                AreaParameters priceStyle = AreaStyleParameters;
                if (priceStyle == null)
                    priceStyle = new AreaParameters();

                #region Comput
                // The computed width never lowers Chart.BarHalfWidth; it only raises it, up to a
                // cap of 20.
                double periodWidth = 0;
                int nSeriesRight = Chart.PeriodicityCount();
                if (nSeriesRight > 1)
                {
                    double prevPosition = GetPoint(nSeriesRight - 1);
                    // This is half the slot spacing minus half the bar gap. For example, with 100
                    // periods, 800 px usable width and BarGap 2, the slot is 8 px, so the result
                    // is 8/2 - 1 = 3.
                    periodWidth = (GetPoint(nSeriesRight) - prevPosition) / 2d - Chart.BarGap / 2;

                    if (periodWidth > 20d)
                        periodWidth = 20d;

                    if (periodWidth > Chart.BarHalfWidth)
                        Chart.BarHalfWidth = (int)Rounding.Round(periodWidth, 293, 359);
                }

                // Colour bars are on when Chart.ColorBarSource differs from the string that
                // GetString returns for these arguments.
                bool useColorBars = !OnExceptionEventArgs.AreEqual<string, string>(Chart.ColorBarSource, OnItemMouseEventArgs.GetString(5, 2, 174896966), 466, 500);

                if (Chart.FirstVisibleIndex < 0)
                    Chart.FirstVisibleIndex = 0;

                Chart.BarPositions.Clear();
                // This counts only the bars actually painted, so x positions come from this count
                // and not from i; skipped bars leave no gaps.
                int nPaint1 = 0;
                int nFin = Chart.LastVisibleIndex + 1;

                if (Chart.ShowPriceBars)
                    (Owner as ChartPanelRenderer)?.DrawPriceBars(gfx);
                #endregion

                #region Fill Up Geometry
                float lastX = 0f;
                bool draw = false;
                // The bottom of the context is the baseline that the filled polygon drops to on
                // both ends.
                float sizeBuffer = (float)Owner.GetContext().Bottom;

                var points = new List<D2DPoint>();
                // GetPoint(1) is 0, so this corner sits directly under the first painted bar.
                points.Add(new D2DPoint(0f, sizeBuffer));
                var areaCache = new List<Tuple<D2DPoint, D2DColor>>();

                DateTime BarTime = default(DateTime);
                double OpenPr = 0, HighPr = 0, LowPr = 0, ClosePr = 0, VolumePr = 0;

                for (int i = Chart.FirstVisibleIndex; i < nFin; i++)
                {
                    PriceStyleParametersSerialization.GetBarValues<DataFeed.BarSerieInterface>(barSerie as DataFeed.BarSerie, i, ref BarTime, ref OpenPr, ref HighPr, ref LowPr, ref ClosePr, ref VolumePr, 'ĳ', 274);
                    // Bars with a zero open or close are treated as empty and are neither painted
                    // nor counted.
                    if (DateConversionExtensions.IsZero(OpenPr))
                        continue;
                    if (DateConversionExtensions.IsZero(ClosePr))
                        continue;

                    nPaint1++;

                    double xPosS = GetPoint(nPaint1);
                    double yPosS = Owner.ConvertCoordinate(ClosePr);
                    D2DColor lineColor = priceStyle.LineColor;

                    if (useColorBars)
                    {
                        D2DColor backgroundColor;
                        // Indexes past the end of ColorBarBuffer fall back to transparent, which
                        // keeps the default line colour.
                        if (i < Chart.ColorBarBuffer.Count)
                            backgroundColor = Chart.ColorBarBuffer[i];
                        else
                            backgroundColor = D2DColor.Transparent;

                        if (PointAndFigureRenderer.IsColorDifferent(backgroundColor, D2DColor.Transparent, 420, 509))
                        {
                            // Once any bar takes a colour, the outline switches from a single
                            // polyline to per-segment strokes.
                            draw = true;
                            // A colour that differs from Transparent but has zero alpha is made
                            // opaque so its segment stays visible.
                            if (backgroundColor.a < Single.Epsilon)
                            {
                                backgroundColor.a = 1.0f;
                            }
                            lineColor = backgroundColor;
                        }
                    }

                    lastX = (float)xPosS;
                    D2DPoint newPosition = new D2DPoint((float)xPosS, (float)yPosS);
                    areaCache.Add(new Tuple<D2DPoint, D2DColor>(newPosition, lineColor));

                    points.Add(newPosition);
                }

                // This closes the polygon at the last painted x. When no bar was painted, lastX
                // stays 0.
                points.Add(new D2DPoint(lastX, sizeBuffer));
                #endregion

                #region Rendering
                // More than two points means at least one bar was painted.
                if (!draw && points.Count > 2)
                {
                    OnIndicatorPropertiesClickedEventArgs.FillAndStroke<D2DGraphics>(gfx, points.ToArray(), priceStyle.AreaColor, 1.0f, D2DDashStyle.Solid, priceStyle.AreaColor, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null, 486, 420);

                    // The two baseline corners are removed so only the price line is stroked, not
                    // the polygon's bottom edges.
                    points.RemoveAt(0);
                    points.RemoveAt(points.Count - 1);
                    HeikinAshiParameters.DrawPolyline<D2DGraphics>(gfx, points.ToArray(), priceStyle.LineColor, priceStyle.LineWidth, priceStyle.LineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 826, 789);
                }
                else
                {
                    // This branch also runs when nothing was painted, with points holding just the
                    // two baseline corners.
                    OnIndicatorPropertiesClickedEventArgs.FillAndStroke<D2DGraphics>(gfx, points.ToArray(), priceStyle.AreaColor, 1.0f, D2DDashStyle.Solid, priceStyle.AreaColor, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null, 837, 775);

                    var lastP = D2DPoint.NaN;
                    float width = priceStyle.LineWidth;
                    var style = priceStyle.LineStyle;
                    foreach (var p in areaCache)
                    {
                        // On the first pass lastP is NaN, so no segment is drawn. Each later
                        // segment uses the colour stored with its end point.
                        if (!IsNaNPoint(ref lastP, 276, 264))
                        {
                            PointAndFigureRenderer.DrawLineSegment<D2DGraphics>(gfx, lastP, p.Item1, p.Item2, width, style, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'υ', 1018);
                        }
                        lastP = p.Item1;
                    }
                }

                if (priceStyle.DrawLastPriceLine)
                {
                    float yPos = (float)Owner.ConvertCoordinate(ITextEditorForm.GetLastClose<DataFeed.BarSerieInterface>(barSerie as DataFeed.BarSerie, 115, 94));
                    // The last-price line runs from x 0 to the client width minus the right gap.
                    int Width = Chart.ClientWidth - Chart.RightGap;
                    gfx.DrawLine(0f, yPos, (float)Width, yPos, priceStyle.LastPriceLineColor, priceStyle.LastPriceLineWidth, priceStyle.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Exceptions go to the chart's handler instead of leaving Draw.
                Chart?.HandleException(ex);
            }
        }

        /// <summary>
        /// The index is 1-based, and x is (index - 1) times the slot width. With 800 px usable
        /// width and 100 periods, index 1 gives 0 and index 3 gives 16. With no periods, every x is
        /// 0.
        /// </summary>
        private double GetPoint(int index)
        {
            double width = 0;
            double perSize = 0;
            int count = Chart.PeriodicityCount();

            // Both the right gap and the bottom gap are taken off the horizontal width.
            width = Chart.ClientWidth - Chart.RightGap - Chart.BottomGap;

            if (count > 0)
                perSize = width / count;

            return (index - 1) * perSize;
        }

        /// <summary>
        /// This returns null when there is no chart, no psArea entry, or the entry is not
        /// AreaParameters. RenderArea then uses a fresh AreaParameters.
        /// </summary>
        private AreaParameters AreaStyleParameters
        {
            get
            {
                if (Chart == null)
                    return null;

                if (!Chart.PriceStyleParameters.TryGetValue(PriceStyleEnum.psArea, out StockChartDX.PriceStyleParameters parameters))
                    return null;

                return parameters as AreaParameters;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// This returns the item's ComboBoxEx cast to ComboBoxEx, or null if the cast fails. The
        /// char and short arguments do not affect the result.
        /// </summary>
        [SecuritySafeCritical]
        internal static ComboBoxEx GetComboBoxEx<T>(T comboBoxItem, char unused1, short unused2) where T : ComboBoxItem
        {
            return comboBoxItem.ComboBoxEx as ComboBoxEx;
        }

        /// <summary>
        /// This returns the control's ForeColor. The extra arguments do not affect the result.
        /// </summary>
        [SecuritySafeCritical]
        internal static System.Drawing.Color GetControlForeColor<T>(T control, short unused1, char unused2) where T : Control
        {
            return control.ForeColor;
        }

        /// <summary>
        /// This returns the selection's GetPeriodicity value. The extra arguments do not affect the
        /// result.
        /// </summary>
        [SecuritySafeCritical]
        internal static int GetSelectionPeriodicity<T>(T selection, int unused1, short unused2) where T : DataFeed.ChartSelection
        {
            return selection.GetPeriodicity();
        }

        internal sealed class LineStyleState
        {
            internal D2DDashStyle DashStyle;
            internal D2DColor Color;
            internal D2DDashStyle SecondaryDashStyle;

            internal LineStyleState()
            {
            }
        }
    }
}
