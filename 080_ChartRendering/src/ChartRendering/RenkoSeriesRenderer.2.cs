/*
 * Builds and draws a Renko chart from a series' closing prices on a Direct2D surface. PaintRenko
 * gets the Renko settings from GetParameters and a box size from GetBoxSize. It then walks the
 * bars from 0 up to the chart's LastOrderNum, seeds a first box from the first two usable closes,
 * and adds at most one brick per bar when the close passes a box edge by more than one box. Bricks
 * in the visible order range are laid out left to right at equal widths and drawn by Paint, and
 * each bar index is mapped to a brick's horizontal centre in the chart's RenkoStartTimestamps. An
 * optional last-price line is drawn across the chart, and any exception is handed to the chart.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using DataFeed;
using StockChartDX;

namespace ChartRendering
{
    internal sealed partial class RenkoSeriesRenderer : ChartPanel
    {
        /// <summary>
        /// Draw ignores bInDynamic and rebuilds and repaints the whole Renko layout on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics g, bool bInDynamic = false)
        {
            this.PaintRenko(g);
        }

        #region Private members

        private void PaintRenko(D2DGraphics g)
        {
            try
            {
                if (this.Series == null) return;
                if (this.Series.ChartId() == null) return;

                var loader = this.Series as ChartDataLoader;
                var bars = loader != null ? loader.GetLineStyle() : null;
                if (bars == null) return;

                int barsCount = bars.BarsCount;
                if (barsCount < 1) return;

                RenkoParameters param = GetParameters();
                if (param == null) return;

                // Horizontal space shared out equally among the bricks; the extra empty space and
                // the horizontal offset are excluded.
                double width = this.Chart.ChartAreaWidth - this.Chart.AdditionalEmptyHorizSpace - this.Chart.ChartAreaHOffset;

                int left = 0;

                double size = GetBoxSize(loader, param);

                // A box size above 10000 aborts drawing entirely, so nothing is painted and
                // RenkoBarsCount keeps its previous value.
                if (size > 10000d) return;

                // A zero or negative box size, for example from a last bar with no data in Percent
                // mode, falls back to 1.
                if (size < double.Epsilon) size = 1;

                double iLastPrice = 0;
                double iLastBoxTop = 0;
                double iLastBoxBottom = 0;
                BrickDirection trend = BrickDirection.renkoEmpty;
                int renkoBarsCount = 0;

                // Clamping keeps the visible-range checks below from treating negative indices as
                // visible.
                if (this.Chart.FirstOrderNum < 0) this.Chart.FirstOrderNum = 0;

                // The maps are rebuilt on each paint; only RenkoStartTimestamps is refilled below,
                // so the other three stay empty after this method.
                this.Chart.RenkoStartTimestamps.Clear();
                this.Chart.RenkoEndTimestamps.Clear();
                this.Chart.AuxStartTimestamps.Clear();
                this.Chart.AuxEndTimestamps.Clear();
                // The loop bound is one past LastOrderNum, so the last visible bar is included.
                // Bars before FirstOrderNum are still walked so the box state carries into the
                // visible range.
                int renkoEndId = this.Chart.LastOrderNum + 1;

                var renkoBricks = new List<RenkoBrick>();

                for (int i = 0; i < renkoEndId; i++)
                {
                    // The last bar is skipped only while seeding, because seeding the first box reads bar i + 1.
                    if (i >= barsCount || (trend == BrickDirection.renkoEmpty && i >= barsCount - 1))
                    {
                        continue;
                    }

                    var barData = bars.GetBar(i);
                    double price = (barData != null) ? barData.Close : Double.NaN;

                    if (Double.IsNaN(price))
                    {
                        continue;
                    }

                    iLastPrice = price;

                    // Seeding example with size 2: close 10.5 and next close 11 give an up trend,
                    // iLastPrice 10 and a box from 10 to 12. The cast to int truncates toward
                    // zero.
                    if (trend == BrickDirection.renkoEmpty)
                    {
                        var nextBar = bars.GetBar(i + 1);
                        double nextPrice = (nextBar != null) ? nextBar.Close : Double.NaN;
                        if (Double.IsNaN(nextPrice)) nextPrice = iLastPrice;

                        if (nextPrice > iLastPrice)
                        {
                            iLastPrice = (int)Math.Truncate(iLastPrice / size) * size;
                            trend = BrickDirection.renkoUp;
                            iLastBoxTop = iLastPrice + size;
                            iLastBoxBottom = iLastPrice;
                        }
                        else
                        {
                            // For a falling or flat start, the box hangs from the unrounded next
                            // close, while iLastPrice holds that close rounded down to a box
                            // multiple.
                            iLastPrice = (int)Math.Truncate(nextPrice / size) * size;
                            trend = BrickDirection.renkoDown;
                            iLastBoxTop = nextPrice;
                            iLastBoxBottom = nextPrice - size;
                        }

                        // The seed box counts as one toward renkoBarsCount but is never added to
                        // renkoBricks, so it is not painted.
                        if (i >= this.Chart.FirstOrderNum && i <= this.Chart.LastOrderNum)
                        {
                            renkoBarsCount = 1;
                        }
                    }

                    // A brick needs the close to be more than one full box beyond the current
                    // edge. With a box from 10 to 12 and size 2, a close of 7 (below 8) adds a
                    // down brick from 10 to 8. Only one brick is added per bar, however far the
                    // price moved.
                    if (iLastPrice < iLastBoxBottom - size) // trend down processing
                    {
                        trend = BrickDirection.renkoDown;
                        iLastBoxTop = iLastBoxBottom;
                        iLastBoxBottom = iLastBoxTop - size;

                        if (i >= this.Chart.FirstOrderNum && i <= this.Chart.LastOrderNum)
                        {
                            renkoBricks.Add(new RenkoBrick()
                            {
                                LowPrice = iLastBoxBottom,
                                HighPrice = iLastBoxTop,
                                Direction = trend,
                                BarIndex = i
                            });
                            renkoBarsCount++;
                        }
                    }
                    else if (iLastPrice > iLastBoxTop + size) // trend up processing
                    {
                        // Mirror of the down case: with a box from 10 to 12, a close of 14.5
                        // (above 14) adds an up brick from 12 to 14.
                        trend = BrickDirection.renkoUp;
                        iLastBoxBottom = iLastBoxTop;
                        iLastBoxTop = iLastBoxBottom + size;

                        if (i >= this.Chart.FirstOrderNum && i <= this.Chart.LastOrderNum)
                        {
                            renkoBricks.Add(new RenkoBrick()
                            {
                                LowPrice = iLastBoxBottom,
                                HighPrice = iLastBoxTop,
                                Direction = trend,
                                BarIndex = i
                            });
                            renkoBarsCount++;
                        }
                    }
                }

                // The count is published to the chart before the early return, so a chart with no
                // visible bricks sees zero.
                this.Chart.RenkoBarsCount = renkoBarsCount;
                if (renkoBarsCount == 0) return;

                // Brick width in whole pixels, with one extra slot reserved. Example: width 800
                // and renkoBarsCount 7 give 100.
                int barsNumber = (int)Math.Floor(width / (renkoBarsCount + 1));

                left = 0;
                int renkoId = 0;
                int lastBarIndex = -1;

                foreach (var brick in renkoBricks)
                {
                    Paint(g, param, left, barsNumber, brick.HighPrice, brick.LowPrice, brick.Direction, brick.BarIndex);

                    if (brick.BarIndex >= this.Chart.FirstOrderNum && brick.BarIndex <= this.Chart.LastOrderNum)
                    {
                        double horizCenter = left + barsNumber * 0.5;

                        // Every bar index not yet mapped, up to this brick's bar, gets this
                        // brick's centre. With bricks at bars 3 and 7, bars 0 to 3 map to the
                        // first centre and bars 4 to 7 to the second.
                        for (; renkoId <= brick.BarIndex; renkoId++)
                        {
                            if (!this.Chart.RenkoStartTimestamps.ContainsKey(renkoId))
                            {
                                this.Chart.RenkoStartTimestamps.Add(renkoId, horizCenter);
                            }
                        }

                        lastBarIndex = brick.BarIndex;
                    }

                    left += barsNumber;
                }

                double lastHorizCenter;
                // Bars after the last brick, up to LastOrderNum, reuse the centre of the last
                // mapped bar. This only happens when at least one centre was recorded.
                if (lastBarIndex < renkoEndId - 1 && this.Chart.RenkoStartTimestamps.TryGetValue(renkoId - 1, out lastHorizCenter))
                {
                    for (; renkoId < renkoEndId; renkoId++)
                    {
                        if (!this.Chart.RenkoStartTimestamps.ContainsKey(renkoId))
                        {
                            this.Chart.RenkoStartTimestamps.Add(renkoId, lastHorizCenter);
                        }
                    }
                }

                if (param.DrawLastPriceLine)
                {
                    // The last price is converted to a y coordinate through the series' price
                    // scale.
                    float currenPriceLine = (float)this.Series.ScaleValue(PointAndFigureRenderer.GetLastPriceValue<BarSerieInterface>(bars, 68, 105));
                    // The width is recomputed without subtracting ChartAreaHOffset, so the price
                    // line can run wider than the brick layout.
                    width = this.Chart.ChartAreaWidth - this.Chart.AdditionalEmptyHorizSpace;
                    g.DrawLine(0, currenPriceLine, (float)width, currenPriceLine,
                        param.LastPriceLineColor,
                        param.LastPriceLineWidth,
                        param.LastPriceLineStyle
                        );
                }
            }
            catch (Exception e)
            {
                // Errors are forwarded to the chart rather than rethrown, so a failed paint leaves
                // whatever was already drawn.
                if(this.Chart != null) this.Chart.EmitException(e);
            }
        }

        /// <summary>
        /// Draws one brick at pixel x with the given width, between the prices top and bottom
        /// mapped to screen y.
        /// </summary>
        private void Paint(D2DGraphics g, RenkoParameters param, int x, double barWidth, double top, double bottom, BrickDirection trend, int index)
        {
            // Bricks from bars before the first visible order are not drawn.
            if (index < this.Chart.FirstOrderNum) return;

            if (trend == BrickDirection.renkoEmpty) return;
            if (g == null) return;
            if (this.Series == null) return;
            if (param == null) return;

            D2DColor upColor = param.UpColor;
            D2DColor downColor = param.DownColor;
            // The rectangle starts with zero height, and then its bottom edge is set to the scaled
            // bottom price.
            D2DRect rc = new D2DRect(x, (float)this.Series.ScaleValue(top), (float)barWidth, 0);
            rc.bottom = (float)this.Series.ScaleValue(bottom);

            if (this.Chart.ThreeDStyle)
            {
                // In 3D style, the fill fades vertically from the direction colour at the brick's
                // top to transparent at its bottom. Per-bar colours are ignored, and the method
                // returns after the border.
                var gsa = new[] { new D2DGradientStop(0f, trend == BrickDirection.renkoUp ? upColor : downColor), new D2DGradientStop(1f, D2DColor.Transparent) };
                using (D2DLinearGradientBrush br = (D2DLinearGradientBrush)ChartExtensions.CreateGradientBrush(
                    VolumeByPriceOverlay.GetD2DDevice<D2DControl>(this.Chart, 772, 894),
                    0f, rc.top, 0f, rc.bottom, gsa,
                    default(D2DGradientExtendMode), default(D2DGradientGamma), 709, 647))
                {
                    g.FillRectangle(rc, br);
                }
                g.DrawRectangle(rc, param.BorderColor);
                return;
            }

            var isShowCandles = !ErrorChannelTool.TextContains(this.Chart.Mode, "Hq", 23, 'S');
            // A per-bar colour comes from OpenPositions at the bar index, or transparent when the
            // list is shorter than the index.
            var color = this.Chart.OpenPositions.Count > index ? this.Chart.OpenPositions[index] : D2DColor.Transparent;
            // The non-short-circuit & evaluates both conditions. The per-bar colour is used only
            // when CompareColors returns true and isShowCandles holds.
            if (SmoothedValueCache.CompareColors(color, D2DColor.Transparent, 491, 'Ƨ') & isShowCandles)
            {
                // A fully transparent per-bar colour is made opaque so the fill stays visible.
                if (color.a < float.Epsilon)
                    color.a = 1f;
                g.FillRectangle(rc, color);
            }
            else if (trend != BrickDirection.renkoUp)
            {
                // Every direction other than up gets the down colour; renkoEmpty already returned
                // above.
                g.FillRectangle(rc, downColor);
            }
            else
            {
                g.FillRectangle(rc, upColor);
            }

            g.DrawRectangle(rc, param.BorderColor);
        }

        /// <summary>
        /// Returns the box height in price units for the chosen size mode, or 1.0 when the chart,
        /// bars or parameters are missing or the mode is unknown.
        /// </summary>
        private double GetBoxSize(ChartDataLoader loader, RenkoParameters param)
        {
            if (this.Chart == null) return 1.0;

            var bars = loader != null ? loader.GetLineStyle() : null;
            if (bars == null) return 1.0;

            if (loader.GetLineStyle().BarsCount < 1) return 1.0;

            if (param == null) return 1.0;

            switch (param.SizeMode)
            {
                case RenkoParameters.BoxSizeMode.Points:
                    return param.PointsBoxSize;
                case RenkoParameters.BoxSizeMode.Percent:
                    if (param.PriceSource == RenkoParameters.PriceValue.Close)
                    {
                        // Percent of the last price, e.g. a last price of 250 with PercentBoxSize
                        // 2 gives 250 * 2 * 0.01 = 5.
                        return PointAndFigureRenderer.GetLastPriceValue<BarSerieInterface>(loader.GetLineStyle(), 415, 434) * param.PercentBoxSize * 0.01;
                    }
                    else
                    {
                        // Other price sources use the last bar's average of OHLC, e.g. (10 + 12 +
                        // 8 + 10) * 0.25 = 10 before the percentage. A missing bar leaves all four
                        // at zero, giving a size of 0.
                        double open = 0, high = 0, low = 0, close = 0;
                        var lastBar = bars.GetBar(bars.BarsCount - 1);
                        if (lastBar != null)
                        {
                            open = lastBar.Open;
                            high = lastBar.High;
                            low = lastBar.Low;
                            close = lastBar.Close;
                        }
                        return (open + high + low + close) * 0.25 * param.PercentBoxSize * 0.01;
                    }
                case RenkoParameters.BoxSizeMode.ATR:
                    // ATR mode takes the loader's average range over ATRPeriods as the box size.
                    return loader.ComputeAverageRange(param.ATRPeriods);
                default:
                    return 1.0;
            }
        }

        /// <summary>
        /// Returns null when there is no Renko entry in the chart's price style parameters or the
        /// entry is not a RenkoParameters; PaintRenko then draws nothing.
        /// </summary>
        private RenkoParameters GetParameters()
        {
            if (this.Chart == null) return null;

            PriceStyleParameters parameters;
            if (!this.Chart.PriceStyleParameters.TryGetValue(PriceStyleEnum.psRenko, out parameters))
            {
                parameters = null;
            }

            return parameters as RenkoParameters;
        }

        #endregion

        /// <summary>
        /// One brick to draw: its price range, its direction and the source bar index at which it
        /// formed.
        /// </summary>
        private sealed class RenkoBrick
        {
            public double LowPrice;
            public BrickDirection Direction;
            public int BarIndex;
            public double HighPrice;
        }
    }
}
