/*
 * Draws a price series as OHLC or HLC bars on a Direct2D surface. Draw hands off to DrawOHLC,
 * which reads the OHLC parameters stored on the chart for the OHLC bar style. DrawOHLC then
 * derives a tick width from bar spacing and copies the visible bars' open, high, low and close
 * into four arrays. It passes those arrays to Owner.CollectPoints, optionally draws an overlay,
 * and paints a vertical line plus open and close ticks for each bar. It can finish with a
 * last-price line, and any exception is sent to the chart's trace.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace Charting
{
    internal sealed class OhlcSeriesPainter : SeriesIndicator
    {
        #region Public Interface
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics aGraphics, bool IsPrint = false)
        {
            DrawOHLC(aGraphics);
        }
        #endregion
        #region Private Interface
        private void DrawOHLC(D2DGraphics g)
        {
            try
            {
                // The series object comes from the owner only when the owner is an
                // AverageTrueRangeIndicator; otherwise serie stays null and the null check below
                // returns.
                object serie = (Owner as AverageTrueRangeIndicator)?.GetLineWidth();
                int serieCount = 0;
                if (serie is BarSerie)
                    serieCount = OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>((BarSerie)serie, '\u00F4', 253);
                if (Chart == null)
                    return;
                if (Owner == null)
                    return;
                if (Owner.GetHost() == null)
                    return;
                if (!Owner.IsEnabled)
                    return;
                BarSerie barSerie = (BarSerie)serie;
                if (barSerie == null)
                    return;
                if (serieCount < 1)
                    return;

                // A missing or mismatched parameter entry yields null, so a default OHLCParameters
                // is used instead.
                OHLCParameters ohlcParameters = OHLCParameters();

                if (ohlcParameters == null)
                    ohlcParameters = new OHLCParameters();

                double pixelMin = 0.0;
                double pixelMax = 0.0;
                int periods = Chart.GetDisplayedBarCount();
                // The tick half-width comes from the spacing of the last two displayed periods,
                // less half the bar gap. For example, pixels 100 and 110 with BarGap 2 give
                // 10*0.5-1 = 4. With fewer than two displayed bars, minimum keeps its earlier
                // value.
                if (periods > 1)
                {
                    pixelMin = Chart.XPixelFromPeriod(periods - 1, false);
                    pixelMax = Chart.XPixelFromPeriod(periods, false);
                    minimum = (pixelMax - pixelMin) * 0.5 - Chart.BarGap * 0.5;
                    if (minimum > 20d)
                        minimum = 20d;
                    // MaxTickWidth only grows here, to the rounded tick width.
                    if (minimum > Chart.MaxTickWidth)
                        Chart.MaxTickWidth = (int)RoundValue(minimum, '\u036F', 824);
                }

                pixelMin = 0.0;
                pixelMax = 0.0;
                double yTop = 0.0;
                double yBottom = 0.0;
                int drawCount = 0;
                int i;
                D2DColor highColor = ohlcParameters.UpColor;
                D2DColor lowColor = ohlcParameters.DownColor;
                // Per-bar colours are used only when comparing the chart symbol with the owner's
                // name returns zero.
                bool bUseBarColors = PriceStyleParametersSerialization.CompareStrings<string, string>(Chart.InstrumentSymbol, Owner.Name, true, '\u00C8', 220) == 0;
                int serieMax = DepthLevel.ClampValue(serieCount, Chart.LastBarInPane + 1, 468, 500);             // serieMax indicate how many bar to draw in chart
                if (Chart.FirstBarInPane < 0)
                    Chart.FirstBarInPane = 0;
                // The arrays get one more slot than the loop fills. For example, FirstBarInPane 10
                // and serieMax 15 give 6 slots, with indexes 0 to 4 written and the last left at
                // zero.
                int drawPeriods = serieMax - Chart.FirstBarInPane + 1;
                // Slot order is open, high, low, close, and index1 maps bar i to slot i -
                // FirstBarInPane.
                List<double[]> HLOCs = new List<double[]>();
                HLOCs.Add(new double[drawPeriods]);
                HLOCs.Add(new double[drawPeriods]);
                HLOCs.Add(new double[drawPeriods]);
                HLOCs.Add(new double[drawPeriods]);
                int index1 = 0;
                DateTime tCurrent = default(DateTime);
                double O = 0d, H = 0d, L = 0d, C = 0d, Volume = 0d;
                for (i = Chart.FirstBarInPane; i < serieMax; i++)
                {
                    PriceLevelGroup.ReadBar<BarSerieInterface>(serie as BarSerie, i, ref tCurrent, ref O, ref H, ref L, ref C, ref Volume, '\u033B', '\u0341');
                    HLOCs[0][index1] = O;
                    HLOCs[1][index1] = H;
                    HLOCs[2][index1] = L;
                    HLOCs[3][index1] = C;
                    index1++;
                }

                // CollectPoints receives the arrays by reference; the drawing loop reads its y
                // coordinates from whatever the arrays hold afterwards.
                Owner.CollectPoints(ref HLOCs);
                if (Chart.OverlayEnabled)
                {
                    AverageTrueRangeIndicator indicator = Owner as AverageTrueRangeIndicator;
                    if (indicator != null)
                        indicator.DrawOverlay(g);
                }

                index1 = 0;
                DateTime tBar = default(DateTime);
                double barOpen = 0d, barHigh = 0d, barLow = 0d, barClose = 0d, barVolume = 0d;
                // Each bar is read again so that colour and the flat-bar test use the series' own
                // values rather than the collected array values.
                for (i = Chart.FirstBarInPane; i < serieMax; i++)    // serieMax = the largest index you can reach
                {
                    drawCount++;
                    PriceLevelGroup.ReadBar<BarSerieInterface>((BarSerie)serie, i, ref tBar, ref barOpen, ref barHigh, ref barLow, ref barClose, ref barVolume, '\u02ED', '\u0297');
                    double currentOpen = HLOCs[0][index1];
                    double currHigh = HLOCs[1][index1];
                    double currLow = HLOCs[2][index1];
                    double currentClose = HLOCs[3][index1];

                    D2DColor lineColor = Owner.GetPrimaryColor();
                    if (bUseBarColors)
                    {
                        // Bars beyond the BarColors list fall back to transparent, which keeps the
                        // owner's primary colour.
                        D2DColor barColor = i < Chart.BarColors.Count ? Chart.BarColors[i] : D2DColor.Transparent;
                        if (OnSeriesMovedEventArgs.AreColorsDifferent(barColor, D2DColor.Transparent, 'a', 'D'))
                        {
                            // A non-transparent colour with zero alpha is made fully opaque so the
                            // bar stays visible.
                            if (barColor.a < float.Epsilon)
                                barColor.a = 1f;
                            lineColor = barColor;
                        }
                    }
                    else if (barOpen > barClose)
                        lineColor = lowColor;
                    else
                        lineColor = highColor;

                    pixelMin = Chart.XPixelFromPeriod(i, false);
                    Chart.XPixelFromPeriod(drawCount, false);

                    pixelMax = pixelMin;
                    yTop = currHigh;
                    yBottom = currLow;

                    // The high-low line is skipped for bars whose raw high equals low; both ticks
                    // are still drawn.
                    if (MathHelpers.Abs(barHigh - barLow, 854, 844) > double.Epsilon)
                        ChartUtilities.DrawStyledLine<D2DGraphics>(g, (float)pixelMin, (float)yTop, (float)pixelMax, (float)yBottom, lineColor, Owner.GetLineWidth(), DateTimeConversions.ToDashStyle(Owner.GetStrokeStyle()), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 667, 759);

                    // The HLC kind has no open, so the left open tick is drawn only for the other
                    // kinds.
                    if (Owner.Kind != ObjectType.otStockBarChartHLC)
                    {
                        pixelMax = pixelMin - minimum;
                        yTop = currentOpen;
                        yBottom = yTop;
                        ChartUtilities.DrawStyledLine<D2DGraphics>(g, (float)pixelMin, (float)yTop, (float)pixelMax, (float)yBottom, lineColor, Owner.GetLineWidth(), DateTimeConversions.ToDashStyle(Owner.GetStrokeStyle()), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 405, 505);
                    }

                    // The close tick extends right from the bar's x by the tick width, mirroring
                    // the open tick on the left.
                    pixelMax = pixelMin + minimum;
                    yTop = currentClose;
                    yBottom = yTop;
                    ChartUtilities.DrawStyledLine<D2DGraphics>(g, (float)pixelMin, (float)yTop, (float)pixelMax, (float)yBottom, lineColor, Owner.GetLineWidth(), DateTimeConversions.ToDashStyle(Owner.GetStrokeStyle()), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 674, 718);
                    index1++;
                }

                if (ohlcParameters.DrawLastPriceLine)
                {
                    // The line spans from x = 0 to the left edge of the price axis at the series'
                    // last price, converted to pixels by the owner.
                    float lastClose = (float)Owner.ConvertToPixel(SupportResistanceZonesLengthExtensions.GetLastPriceValue<BarSerieInterface>(serie as BarSerie, 655, '\u02F0'));
                    int lastRight = Chart.ChartAreaWidth - Chart.PriceAxisWidth;
                    g.DrawLine(0f, lastClose, lastRight, lastClose, ohlcParameters.LastPriceLineColor, ohlcParameters.LastPriceLineWidth, ohlcParameters.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
            catch (Exception ex)
            {
                // Errors are traced instead of rethrown, so a failed paint leaves whatever was
                // already drawn.
                Chart?.ApplicationTrace(ex);
            }
        }

        /// <summary>
        /// Returns null when there is no chart, when the OHLC style has no entry, or when the entry
        /// is not an OHLCParameters.
        /// </summary>
        private OHLCParameters OHLCParameters()
        {
            if (Chart == null)
                return null;

            PriceStyleParameters parameters;
            if (!Chart.priceStyleParameters.TryGetValue(PriceStyleEnum.psOHLCBars, out parameters))
                parameters = null;

            return parameters as OHLCParameters;
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Math.Round rounds halves to even, so 4.5 becomes 4 and 5.5 becomes 6; key and seed are
        /// not used.
        /// </summary>
        internal static double RoundValue(double value, char key, int seed)
        {
            return Math.Round(value);
        }

        /// <summary>
        /// Always returns the cross cursor, whatever the arguments.
        /// </summary>
        internal static Cursor GetChartCursor(short key, char seed)
        {
            return Cursors.Cross;
        }

        /// <summary>
        /// Forwards to the bar's GetHighLow; key and seed are not used.
        /// </summary>
        internal static void ExtractHighLow<T0>(T0 bar, ref double high, ref double low, char key, short seed) where T0 : BarInterface
        {
            bar.GetHighLow(out high, out low);
        }
        #endregion
    }
}
