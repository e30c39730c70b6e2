/*
 * Draws a Renko brick chart for the host's bar series with Direct2D and records, for each visible
 * bar index, the x position of the brick that bar falls in. PaintRenko reads the settings and box
 * size, walks the bars once to seed a starting box and collect the bricks in the visible range,
 * then lays them out left to right at equal widths through DrawBrick. The shared Chart object
 * carries the visible range going in and the brick count and index-to-x map coming out. Any
 * exception during painting is passed to the chart rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace App.Charting
{
    internal sealed class RenkoPainter : ChartLayer
    {
        /// <summary>
        /// None means no starting box has been seeded yet; the bar loop uses it to pick the seeding
        /// branch.
        /// </summary>
        private enum BrickDirection
        {
            Up,
            Down,
            None
        }

        /// <summary>
        /// The printing flag is ignored; screen and print output are painted the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics g, bool printing = false)
        {
            PaintRenko(g);
        }

        private void PaintRenko(D2DGraphics ag)
        {
            try
            {
                if (Host == null
                    || Host.GetPanel() == null) return;

                CandleCursorHandler handler = Host as CandleCursorHandler;
                BarSerie bars = handler != null ? handler.Bars() : null;
                if (bars == null)
                    return;

                // Nothing is drawn unless the series reports at least one bar.
                int count = CandlesFootprintParameters.GetBarCount(bars, 638, 'ɥ');
                if (count < 1)
                    return;

                RenkoParameters renkoParameters = GetRenkoParameters();
                if (renkoParameters == null)
                    return;

                // Plot width leaves out the auto-scroll offset and right margin; the last-price
                // line later uses a width without the margin subtracted.
                double width = Chart.Width - Chart.XAutoScroll - Chart.MarginRight;
                // Box sizes outside (0, 10000], and a NaN box size, fall back to 1 so the division
                // and brick loop stay bounded.
                double boxSize = GetBoxSize(handler, renkoParameters);
                // Box sizes outside (0, 10000], and a NaN box size, fall back to 1 so the division
                // and brick loop stay bounded.
                if (double.IsNaN(boxSize) || boxSize > 10000d || boxSize < double.Epsilon)
                    boxSize = 1d;

                double price = 0.0;
                double high = 0.0;
                double low = 0.0;
                BrickDirection direction = BrickDirection.None;
                int brickCount = 0;

                if (Chart.FirstIndex < 0)
                    Chart.FirstIndex = 0;

                // The visible-brick collections are rebuilt from scratch on every paint, so stale
                // entries from an earlier scroll position do not remain.
                Chart.VisibleRenkoPriceTime.Clear();
                Chart.VisibleRenkoTimes.Clear();
                Chart.VisibleRenkoBricks.Clear();
                Chart.VisibleRenkoDates.Clear();
                int endIndex = Chart.LastVisibleIndex + 1;
                List<Brick> renkoBuf = new List<Brick>();

                // The last bar is skipped only while seeding, because the seeding step reads
                // bar i + 1.
                for (int i = 0; i < endIndex && i < count; i++)
                {
                    if (direction == BrickDirection.None && i >= count - 1)
                        continue;
                    BarInterface bar = OnPaintEventArgs.GetBar(bars, i, '\u0084', 225);
                    // Bars that are missing or whose price fails NumberChecks are skipped
                    // entirely, both while seeding and afterwards.
                    double barPrice = (bar != null) ? VolumeOverlayParameters.Volume(bar, 64, 40) : double.NaN;
                    if (NumberChecks.IsInvalid(barPrice))
                        continue;

                    price = barPrice;
                    if (direction == BrickDirection.None)
                    {
                        BarInterface nextBar = OnPaintEventArgs.GetBar(bars, i + 1, 'ă', 358);
                        double nextPrice = (nextBar != null) ? VolumeOverlayParameters.Volume(nextBar, 57, 81) : double.NaN;
                        // A missing next price counts as equal, which sends the seed down the
                        // lower-or-equal branch.
                        if (NumberChecks.IsInvalid(nextPrice)) nextPrice = price;
                        if (nextPrice > price)
                        {
                            // Rising seed: with box 2 and price 13, the box is 13 / 2 = 6.5,
                            // passed through RoundPrice and truncated to int, then times 2; it
                            // starts at that price with high one box above.
                            price = (int)KagiSeriesRenderer.RoundPrice(price / boxSize, 'G', 80) * boxSize;
                            direction = BrickDirection.Up;
                            high = price + boxSize;
                            low = price;
                        }
                        else
                        {
                            // Otherwise (next price lower or equal, or missing) the seed uses the next
                            // bar's price instead, and high/low are taken from the raw next price
                            // rather than the rounded one.
                            price = (int)KagiSeriesRenderer.RoundPrice(nextPrice / boxSize, 'Ț', 525) * boxSize;
                            direction = BrickDirection.Down;
                            high = nextPrice;
                            low = nextPrice - boxSize;
                        }

                        // The seed brick is counted only when its bar is visible, but it is never
                        // added to renkoBuf, so brickCount can be one more than the number of
                        // bricks drawn.
                        if (i >= Chart.FirstIndex
                            && i <= Chart.LastVisibleIndex)
                        {
                            brickCount = 1;
                        }
                    }

                    // A new brick needs the price to pass strictly more than one box beyond the
                    // current bounds. With box 2, low 10 and high 12, a price of 14.5 adds an up
                    // brick 12 to 14, while 14 exactly adds nothing. Each bar adds at most one
                    // brick, however far it moves.
                    if (price < low - boxSize)
                    {
                        direction = BrickDirection.Down;
                        high = low;
                        low = high - boxSize;
                    }
                    else if (price > high + boxSize)
                    {
                        direction = BrickDirection.Up;
                        low = high;
                        high = low + boxSize;
                    }
                    else
                    {
                        // Bars that stay inside the band leave the current bounds unchanged.
                        continue;
                    }

                    // Only bricks whose bar lies between FirstIndex and LastVisibleIndex are kept
                    // and counted, so renkoBuf holds visible bricks only.
                    if (i >= Chart.FirstIndex
                        && i <= Chart.LastVisibleIndex)
                    {
                        renkoBuf.Add(new Brick
                        {
                            Low = low,
                            High = high,
                            Direction = direction,
                            Index = i
                        });
                        brickCount++;
                    }
                }

                // The count is published even when it is zero and nothing is drawn.
                Chart.RenkoBrickCount = brickCount;
                if (brickCount == 0)
                    return;

                // One extra slot is reserved: with width 800 and brickCount 3, each brick gets the
                // RoundPrice result for 800 / 4 = 200, truncated to int.
                int brickWidth = (int)KagiSeriesRenderer.RoundPrice(width / (brickCount + 1), 'ɞ', 582);
                int x = 0;
                int index = 0;
                int lastBrickIndex = -1;
                foreach (Brick brick in renkoBuf)
                {
                    if (brick == null)
                        return;

                    DrawBrick(ag, renkoParameters, x, brickWidth, brick.High, brick.Low, brick.Direction, brick.Index);
                    if (brick.Index >= Chart.FirstIndex
                        && brick.Index <= Chart.LastVisibleIndex)
                    {
                        double center = x + brickWidth * 0.5;
                        // Every bar index from the previous brick's bar through this brick's bar
                        // maps to this brick's center. With bricks at bars 3 and 7 and width w,
                        // indices 0 to 3 map to w/2 and 4 to 7 to 1.5w. Keys already present keep
                        // their first value.
                        for (; index <= brick.Index; index++)
                        {
                            if (!Chart.VisibleRenkoPriceTime.ContainsKey(index))
                            {
                                Chart.VisibleRenkoPriceTime.Add(index, center);
                            }
                        }
                    }
                    lastBrickIndex = brick.Index;
                    x += brickWidth;
                }

                // Bars after the last brick up to the end of the visible range map to the last
                // brick's center. If no index was mapped, key index - 1 is absent and nothing is
                // filled.
                if (lastBrickIndex < endIndex - 1)
                {
                    double lastCenter;
                    if (Chart.VisibleRenkoPriceTime.TryGetValue(index - 1, out lastCenter))
                    {
                        for (; index < endIndex; index++)
                        {
                            if (!Chart.VisibleRenkoPriceTime.ContainsKey(index))
                            {
                                Chart.VisibleRenkoPriceTime.Add(index, lastCenter);
                            }
                        }
                    }
                }

                if (renkoParameters.DrawLastPriceLine)
                {
                    // The line is drawn at the series' last price, converted to panel y, across
                    // the full width including the right margin.
                    float lastPriceY = (float)Host.ToPanelCoordinate(ValueRange.GetSeriesLastPrice(bars, 'ˣ', 742));
                    width = Chart.Width - Chart.XAutoScroll;
                    ag.DrawLine(0f, lastPriceY, (float)width, lastPriceY, renkoParameters.LastPriceLineColor, renkoParameters.LastPriceLineWidth, renkoParameters.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
            catch (Exception ex)
            {
                Chart?.PublishException(ex);
            }
        }

        /// <summary>
        /// Top and bottom come from converting high and low to panel y. Bricks before FirstIndex,
        /// bricks without a direction, and calls lacking graphics, host or settings draw nothing.
        /// </summary>
        private void DrawBrick(D2DGraphics ag, RenkoParameters renkoParameters, int x, double width, double high, double low, BrickDirection direction, int index)
        {
            if (index < Chart.FirstIndex)
                return;
            if (direction == BrickDirection.None)
                return;
            if (ag == null)
                return;
            if (Host == null)
                return;
            if (renkoParameters == null)
                return;
            D2DColor upColor = renkoParameters.UpColor;
            D2DColor downColor = renkoParameters.DownColor;
            D2DRect d2DRect = new D2DRect(x, (float)Host.ToPanelCoordinate(high), (float)width, 0f);
            d2DRect.bottom = (float)Host.ToPanelCoordinate(low);
            if (Chart.ThreeDStyle)
            {
                // The 3D style fades from the direction color at the brick's top to transparent at
                // its bottom. It draws its own border and returns, so pattern colors do not apply.
                D2DGradientStop[] array = new D2DGradientStop[2]
                {
                    new D2DGradientStop(0f, direction == BrickDirection.Up ? upColor : downColor),
                    new D2DGradientStop(1f, D2DColor.Transparent)
                };
                using (D2DLinearGradientBrush d2DLinearGradientBrush = PointAndFigureParameters.CreateLinearGradientBrush(OnEndPanelResizeEventArgs.GetDevice(Chart, 262, 'ą'), 0f, d2DRect.top, 0f, d2DRect.bottom, array, default(D2DGradientExtendMode), default(D2DGradientGamma), 31, 6))
                {
                    PriceRange.FillRectangle<D2DBrush, D2DGraphics>(ag, d2DRect, d2DLinearGradientBrush, 'Ø', 173);
                }
                HeatmapPriceStyle.DrawRectangleHelper(ag, d2DRect, renkoParameters.BorderColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 177, '\u00AD');
                return;
            }

            // The flag is true when the theme text does not contain the string TranslateType
            // returns.
            bool lightTheme = !LocalizedStrings.ContainsText(Chart.Theme, StockChartDX.Resources.Images.TranslateType(typeof(ObjectType), 4, 1336555807, '0'), 715, 685);
            // A per-bar pattern color is used only when the list reaches this bar index. A
            // near-zero alpha is raised to fully opaque so the override is visible.
            D2DColor value = Chart.PatternBackground.Count > index ? Chart.PatternBackground[index] : D2DColor.Transparent;
            if (ReferenceLineState.AreColorsDifferent(value, D2DColor.Transparent, 765, 'ʹ') && lightTheme)
            {
                if (value.a < float.Epsilon)
                    value.a = 1f;
                HeikinAshiRenderer.FillRectangleBody(ag, d2DRect, value, 219, 130);
            }
            else if (direction == BrickDirection.Up)
            {
                ag.FillRectangle(d2DRect, upColor);
            }
            else
            {
                ag.FillRectangle(d2DRect, downColor);
            }
            ag.DrawRectangle(d2DRect, renkoParameters.BorderColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
        }

        /// <summary>
        /// Returns 1 when there is no chart, no bars or no settings; any other result is still
        /// range-checked by the caller.
        /// </summary>
        private double GetBoxSize(CandleCursorHandler handler, RenkoParameters param)
        {
            if (Chart == null)
                return 1.0;
            BarSerie bars = handler != null ? handler.Bars() : null;
            if (bars == null)
                return 1.0;
            if (CandlesFootprintParameters.GetBarCount(bars, 266, 'đ') < 1)
                return 1.0;
            if (param == null)
                return 1.0;

            switch (param.SizeMode)
            {
                case RenkoParameters.BoxSizeMode.Points:
                    return param.PointsBoxSize;
                case RenkoParameters.BoxSizeMode.Percent:
                    {
                        // Close source: with last price 250 and 2 percent, the box is 250 * 2 *
                        // 0.01 = 5.
                        if (param.PriceSource == RenkoParameters.RenkoPriceSource.Close)
                            return ValueRange.GetSeriesLastPrice(bars, 'ʚ', 671) * param.PercentBoxSize * 0.01;

                        DateTime time = default(DateTime);
                        double open = 0.0;
                        double highPrice = 0.0;
                        double lowPrice = 0.0;
                        double close = 0.0;
                        double volume = 0.0;
                        StockChartDX.PriceStyles.Settings.LineOnCloseParameters.GetBarParameters(bars, ref time, ref open, ref highPrice, ref lowPrice, ref close, ref volume, 0, 55);
                        // Other sources use the mean of the four prices from GetBarParameters.
                        // With open 10, high 12, low 8 and close 10, the mean is 10, so 5 percent
                        // gives 0.5.
                        return (open + highPrice + lowPrice + close) * 0.25 * param.PercentBoxSize * 0.01;
                    }
                case RenkoParameters.BoxSizeMode.ATR:
                    // The handler is non-null here because the bars check above needs it.
                    return handler.ComputeAverageTrueRange(param.ATRPeriods);
                default:
                    return 1.0;
            }
        }

        /// <summary>
        /// Returns null when the chart has no Renko entry or the entry is not a RenkoParameters,
        /// which makes PaintRenko draw nothing.
        /// </summary>
        private RenkoParameters GetRenkoParameters()
        {
            if (Chart == null)
                return null;
            Chart.PriceStyleSettings.TryGetValue(PriceStyleEnum.psRenko, out PriceStyleParameters value);
            return value as RenkoParameters;
        }

        /// <summary>
        /// Returns the horizontal resize cursor whatever the arguments.
        /// </summary>
        [SecuritySafeCritical]
        internal static Cursor GetCursor(char check1, char check2)
        {
            return Cursors.SizeWE;
        }

        /// <summary>
        /// Returns the index ToolStripItemCollection.Add assigns to the item; the check arguments
        /// are unused.
        /// </summary>
        [SecuritySafeCritical]
        internal static int AddToolStripItem<T0, T1>(T0 items, T1 item, char check1, int check2) where T0 : ToolStripItemCollection where T1 : ToolStripItem
        {
            return items.Add(item);
        }

        /// <summary>
        /// A format that is not a string becomes null, which Guid.ToString treats as the default
        /// "D" format.
        /// </summary>
        [SecuritySafeCritical]
        internal static string FormatGuid<T0>(ref Guid guid, T0 format, char check1, short check2) where T0 : class
        {
            return guid.ToString(format as string);
        }

        /// <summary>
        /// Forwards to the series' GetDateAsArray for the given index; the check arguments are
        /// unused.
        /// </summary>
        [SecuritySafeCritical]
        internal static DateTime[] GetDates<T0>(T0 series, int index, int check1, char check2) where T0 : BarSerieInterface
        {
            return series.GetDateAsArray(index);
        }

        /// <summary>
        /// One visible brick, with its price bounds, direction and the bar index that completed it;
        /// DrawBrick and the x-position map read the index.
        /// </summary>
        private sealed class Brick
        {
            public double Low;
            public BrickDirection Direction;
            public int Index;
            public double High;
        }

        /// <summary>
        /// Pairs a chart control with an active flag; LayoutKind.Auto lets the runtime choose the
        /// field order.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ChartControlState
        {
            internal bool IsActive;
            internal StockChartControl Control;
        }
    }
}
