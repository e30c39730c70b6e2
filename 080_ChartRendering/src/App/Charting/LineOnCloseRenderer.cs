/*
 * Draws a price series as a polyline through each visible bar's close, colouring each segment,
 * then optionally draws a horizontal last-price line. Draw hands off to DrawLineOnClose, which
 * takes the bars from the host and returns early when the chart, host, panel or bars are
 * unavailable. It reads the line-on-close parameters from the chart's price style settings, using
 * defaults when none are stored, and walks the visible bars. GetBarX places bars by spreading the
 * plotting width evenly over the visible bar count. Points are collected first and drawn in a
 * second pass, and any exception goes to the chart's ReportException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using unvell.D2DLib;

namespace App.Charting {
    internal sealed class LineOnCloseRenderer : ChartLayer {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics a, bool c = false) {
            DrawLineOnClose(a);
        }

        private void DrawLineOnClose(D2DGraphics a) {
            try {
                // If the host is not a CandleCursorHandler, bars is null and barCount stays 0, so
                // the guard below returns before anything is drawn.
                BarSerieInterface bars = (Host as CandleCursorHandler)?.Bars();
                int barCount = 0;
                if ((BarSerie)bars != null) {
                    barCount = CandlesFootprintParameters.GetBarCount<BarSerieInterface>(bars as BarSerie, 380, 'ŧ');
                }

                if (Chart == null || Host == null || Host.GetPanel() == null) {
                    return;
                }

                if (!Host.IsCreated || (BarSerie)bars == null || barCount < 1) {
                    return;
                }

                LineOnCloseParameters parameters = GetParameters();
                if (parameters == null) {
                    parameters = new LineOnCloseParameters();
                }

                // halfWidth is half the spacing between the last two bar positions, minus half the
                // bar gap. With a step of 8 and BarGap 2 it is 4 - 1 = 3; with one or no visible
                // bar it stays 0.
                double halfWidth = 0d;
                int visibleBars = Chart.VisibleBarCount();
                if (visibleBars > 1) {
                    double previousX = GetBarX(visibleBars - 1);
                    halfWidth = (GetBarX(visibleBars) - previousX) / 2d - Chart.BarGap / 2;
                }

                if (halfWidth > 20d) {
                    halfWidth = 20d;
                }

                // This writes to the shared chart, so it can widen BarWidth but never narrows it.
                if (halfWidth > Chart.BarWidth) {
                    Chart.BarWidth = (int)KagiSeriesRenderer.RoundPrice(halfWidth, '̕', 770);
                }

                // Per-bar colours from Chart.BarColors are used only when the chart's time frame
                // does not contain the resolved text.
                bool useBarColors = !LocalizedStrings.ContainsText<string, string>(Chart.TimeFrame, StockChartDX.Resources.Images.Ⴐ(typeof(ColorFactory), 4, 1336555807, 'Õ'), 223, 185);

                // A negative first bar is clamped on the chart itself, so the loop never reads a
                // negative index.
                if (Chart.FirstVisibleBar < 0) {
                    Chart.FirstVisibleBar = 0;
                }

                // The bound is exclusive, so LastVisibleBar itself is drawn.
                int lastBar = Chart.LastVisibleBar + 1;
                // The panel is drawn before the line so the line stays on top of it.
                if (Chart.DrawHostPanel) {
                    (Host as CandleCursorHandler)?.DrawPanel(a);
                }

                // barNumber counts only bars with valid open and close, so a NaN bar leaves no gap
                // and later points shift left. The first valid bar gets barNumber 1, which GetBarX
                // maps to x = 0.
                int barNumber = 0;
                // Starting at 0 makes the first bar in CloseClose mode compare against zero, which
                // gives UpColor for any positive close.
                double previousClose = 0d;
                List<Tuple<D2DPoint, D2DColor>> points = new List<Tuple<D2DPoint, D2DColor>>();
                for (int index = Chart.FirstVisibleBar; index < lastBar; index++) {
                    DateTime time = default;
                    double open = default;
                    double high = default;
                    double low = default;
                    double close = default;
                    double volume = default;
                    ChartStateRecord.ReadBarItem<BarSerieInterface>((BarSerie)bars, index, ref time, ref open, ref high, ref low, ref close, ref volume, 959, 'Ϧ');
                    if (!NumberChecks.IsNaN(open) && !NumberChecks.IsNaN(close)) {
                        barNumber++;
                        double x = GetBarX(barNumber);
                        double y = Host.ToPanelCoordinate(close);
                        D2DColor color = Host.GetBorderColor();
                        bool hasBarColor = false;
                        if (useBarColors) {
                            // An index past the end of BarColors counts as transparent, meaning
                            // the bar has no colour of its own.
                            D2DColor barColor = index < Chart.BarColors.Count ? Chart.BarColors[index] : D2DColor.Transparent;
                            if (ReferenceLineState.AreColorsDifferent(barColor, D2DColor.Transparent, 355, 'ħ')) {
                                // A colour with zero alpha is made fully opaque so the segment
                                // does not vanish.
                                if (barColor.a < float.Epsilon) {
                                    barColor.a = 1f;
                                }

                                color = barColor;
                                hasBarColor = true;
                            }
                        }

                        // A bar colour overrides the up and down colours in both comparison modes,
                        // but Line mode always uses LineColor.
                        switch (parameters.DrawingMode) {
                            case LineOnCloseParameters.DrawingModeEnum.CloseClose:
                                if (!hasBarColor) {
                                    if (close > previousClose) {
                                        color = parameters.UpColor;
                                    } else if (close < previousClose) {
                                        color = parameters.DownColor;
                                    } else {
                                        color = parameters.LineColor;
                                    }
                                }
                                break;
                            case LineOnCloseParameters.DrawingModeEnum.OpenClose:
                                if (!hasBarColor) {
                                    if (close > open) {
                                        color = parameters.UpColor;
                                    } else if (close < open) {
                                        color = parameters.DownColor;
                                    } else {
                                        color = parameters.LineColor;
                                    }
                                }
                                break;
                            case LineOnCloseParameters.DrawingModeEnum.Line:
                                color = parameters.LineColor;
                                break;
                        }

                        points.Add(new Tuple<D2DPoint, D2DColor>(new D2DPoint((float)x, (float)y), color));
                    }

                    // This runs for skipped bars too. After a NaN close, both comparisons for the
                    // next bar are false, so that bar gets LineColor.
                    previousClose = close;
                }

                // Starting from NaN means the first point only sets an anchor and draws no
                // segment.
                D2DPoint previous = D2DPoint.NaN;
                float lineWidth = parameters.LineWidth;
                D2DDashStyle lineStyle = parameters.LineStyle;
                foreach (Tuple<D2DPoint, D2DColor> point in points) {
                    if (!HeatmapPriceStyle.IsPointNaN(ref previous, 637, 'ɉ')) {
                        // Each segment takes the colour of its end point.
                        a.DrawLine(previous.x, previous.y, point.Item1.x, point.Item1.y, point.Item2, lineWidth, lineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    }

                    previous = point.Item1;
                }

                if (parameters.DrawLastPriceLine) {
                    // The last-price line runs from the left edge up to the price axis.
                    float lastPriceY = (float)Host.ToPanelCoordinate(ValueRange.GetSeriesLastPrice<BarSerieInterface>(bars as BarSerie, 'ȁ', 516));
                    int right = Chart.PanelWidth - Chart.PriceAxisWidth;
                    a.DrawLine(0f, lastPriceY, (float)right, lastPriceY, parameters.LastPriceLineColor, parameters.LastPriceLineWidth, parameters.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            } catch (Exception ex) {
                // Errors are reported instead of rethrown, so a failed draw leaves the chart
                // partly painted.
                Chart?.ReportException(ex);
            }
        }

        /// <summary>
        /// Maps a 1-based bar number to x. With PanelWidth 900, PriceAxisWidth 80, RightMargin 20
        /// and 100 visible bars, the step is 8 and bar 5 sits at 32. With no visible bars every bar
        /// sits at 0.
        /// </summary>
        private double GetBarX(int a) {
            double step = 0d;
            int visibleBars = Chart.VisibleBarCount();
            double width = Chart.PanelWidth - Chart.PriceAxisWidth - Chart.RightMargin;
            if (visibleBars > 0) {
                step = width / visibleBars;
            }

            return (a - 1) * step;
        }

        /// <summary>
        /// Returns null when there is no chart, no line-on-close entry, or an entry of another
        /// parameter type.
        /// </summary>
        private LineOnCloseParameters GetParameters() {
            if (Chart == null) {
                return null;
            }

            PriceStyleParameters parameters;
            if (!Chart.PriceStyleSettings.TryGetValue(PriceStyleEnum.psLineOnClose, out parameters)) {
                parameters = null;
            }

            return parameters as LineOnCloseParameters;
        }

        public LineOnCloseRenderer() {
        }

        [System.Security.SecuritySafeCritical]
        static LineOnCloseRenderer() {
            TpoProfile.RegisterResourceResolver();
        }

        [System.Security.SecuritySafeCritical]
        internal static string[] SplitText<T0>(T0 a, char[] c, StringSplitOptions e, short f, short g) where T0 : class {
            return ((string)(object)a).Split(c, e);
        }

        [System.Security.SecuritySafeCritical]
        internal static long ReadInt64<T0>(T0 a, int c, short e, char f) where T0 : System.Data.Common.DbDataReader {
            return a.GetInt64(c);
        }
    }
}
