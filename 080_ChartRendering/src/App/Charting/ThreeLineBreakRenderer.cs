/*
 * Builds three line break bricks from the host's bar series and draws them as equal-width
 * rectangles across the chart panel. DrawOverlay walks the bars once, using IsAnd to test each
 * close against a rolling window of the last N brick tops and bottoms and Push to add each new
 * brick to that window, collecting finished bricks in a list. A second pass lays those bricks out
 * left to right, calls DrawLine for each one and maps every bar index to a brick's horizontal
 * center in Chart.KagiLineGroupsDatas. DrawLine also appends per-bar high, low and direction
 * values to the chart, tracking its progress in the shared _parameters.LastIndex.
 */
using unvell.D2DLib;
using DataFeed;
using StockChartDX;
using System;
using System.Collections.Generic;

namespace App.Charting
{
    /// <summary>
    ///  Draws the three line break price style.
    /// </summary>
    internal sealed class ThreeLineBreakRenderer : ChartLayer
    {
        /// <summary>
        /// When the chart style name contains this marker, DrawLine ignores Chart.BarColors and
        /// fills bricks only with the up or down color.
        /// </summary>
        private const string BarColorsExclusionMarker = "__UNREADABLE_STRING__";

        /// <summary>
        /// None means no brick has been formed yet; DrawOverlay uses it to seed the first brick and
        /// skips entries that carry it.
        /// </summary>
        private enum BrickDirection
        {
            Up,
            Down,
            None
        }

        /// <summary>
        /// One finished brick: its price span, its direction and the bar index at which it was
        /// recorded, which DrawLine uses as its end bar.
        /// </summary>
        private sealed class BrickEntry
        {
            public double Bottom;
            public BrickDirection Direction;
            public int BarIndex;
            public double Top;
        }

        /// <summary>
        /// State shared by IsAnd, Push and DrawLine across one draw pass.
        /// </summary>
        private class IntrabarsVolumeParameters
        {
            /// <summary>
            /// List with the highs of the lines
            /// </summary>
            public List<double> Highs = new List<double>();

            /// <summary>
            /// List with the lows of the lines
            /// </summary>
            public List<double> Lows = new List<double>();

            /// <summary>
            /// Last bar index whose brick values were recorded
            /// </summary>
            public int LastIndex;
        }

        /// <summary>
        /// Highs and Lows act as a window of the last numlines bricks, oldest at index 0, and are
        /// padded with zeros before use.
        /// </summary>
        IntrabarsVolumeParameters _parameters = new IntrabarsVolumeParameters();

        /// <summary>
        /// Draw does nothing but call DrawOverlay; mainOnly has no effect here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics graph, bool mainOnly = false)
        {
            DrawOverlay(graph);
        }

        /// <summary>
        /// A null parameter object gives the default of three lines.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        static int GetNumLines(ThreeLineBreakParameters threeLineBreakParameters)
        {
            if (threeLineBreakParameters == null)
                return 3;
            return threeLineBreakParameters.NumLines;
        }

        /// <summary>
        /// Returns null when there is no chart, no entry for the three line break style, or an
        /// entry of another type, and DrawOverlay then draws nothing.
        /// </summary>
        ThreeLineBreakParameters GetThreeLineBreakParameters()
        {
            if (Chart == null)
                return null;
            if (!Chart.PriceStylesParameters.TryGetValue(PriceStyleEnum.psThreeLineBreak, out var psps))
                return null;
            return psps as ThreeLineBreakParameters;
        }

        private void DrawOverlay(D2DGraphics graph)
        {
            try
            {
                if (graph == null)
                    return;
                if (Chart == null)
                    return;
                if (Host == null)
                    return;
                // Bars are only available when the host is a CandleCursorHandler whose series is a
                // BarSerie.
                BarSerie serie = (Host as CandleCursorHandler)?.Bars() as BarSerie;
                if (serie == null)
                    return;
                int k = serie.Count;
                if (k < 1)
                    return;
                ThreeLineBreakParameters threeLineBreakParameters = GetThreeLineBreakParameters();
                if (threeLineBreakParameters == null)
                    return;

                // Width of the plot area between the two side panels; the brick width is later
                // derived from it.
                int xleft = Chart.Width - Chart.PanelChartRight - Chart.PanelChartLeft;

                double coord = 0;
                // A line count outside 1 to 1000 falls back to three, so IsAnd and Push always
                // index at least one slot.
                int numlines = GetNumLines(threeLineBreakParameters);
                if (numlines > 1000 || numlines < 1)
                    numlines = 3;

                // Pads the windows with zeros; IsAnd counts a zero slot as broken, so the first
                // closes break any empty window.
                while (_parameters.Highs.Count < numlines)
                    _parameters.Highs.Add(0);

                while (_parameters.Lows.Count < numlines)
                    _parameters.Lows.Add(0);

                double bottom = 0, top = 0;
                double lastLow = 0;
                BrickDirection currentTyp = BrickDirection.None;

                int j = 0;

                // Writes the clamp back into the chart, so later readers also see a non-negative
                // first index.
                if (Chart.FirstVisibleIndex < 0)
                    Chart.FirstVisibleIndex = 0;

                // These chart collections are rebuilt from scratch on each pass.
                Chart.KagiLineGroupsDatas.Clear();
                int end = Chart.LastVisibleIndex + 1;

                Chart.HighValues.Clear();
                Chart.LowValues.Clear();
                Chart.DirectionValues.Clear();
                // Resetting LastIndex makes DrawLine start its per-bar values over for this pass.
                _parameters.LastIndex = 0;

                List<BrickEntry> onepointfigures_tmp = new List<BrickEntry>();

                int z;
                // Bars before the first visible index are still processed so the line window is
                // correct, but only visible bricks are recorded.
                for (z = 0; z <= k - 1; z++)
                {
                    // Stops after the last visible bar; bar 0 is always processed even when end is
                    // 0.
                    if (z > 0 && z >= end)
                        break;

                    double open;
                    double high;
                    double low;
                    double close;
                    double volume;

                    DateTime dt;
                    serie.GetBar(z, out dt, out open, out high, out low, out close, out volume);

                    // A bar with any NaN high, low or close is skipped and does not affect the
                    // window.
                    if (double.IsNaN(high)) continue;

                    if (double.IsNaN(low)) continue;

                    if (double.IsNaN(close)) continue;

                    bool visible = z >= Chart.FirstVisibleIndex && z <= Chart.LastVisibleIndex;

                    // In an up run, a close below every stored low starts a down brick, and a
                    // close above every stored high adds another up brick; each break first
                    // records the brick that was current before it.
                    if (currentTyp == BrickDirection.Up)
                    {
                        if (IsAnd(numlines, BrickDirection.Down, close))
                        {
                            if (visible)
                            {
                                onepointfigures_tmp.Add(new BrickEntry
                                {
                                    Top = top,
                                    Bottom = bottom,
                                    Direction = BrickDirection.Up,
                                    BarIndex = z
                                });
                                j++;
                            }
                            // A down brick spans from the previous brick's close down to this
                            // close.
                            top = lastLow;
                            bottom = close;
                            lastLow = close;
                            currentTyp = BrickDirection.Down;
                            Push(numlines, top, bottom);
                        }
                        if (IsAnd(numlines, BrickDirection.Up, close))
                        {
                            if (visible)
                            {
                                onepointfigures_tmp.Add(new BrickEntry
                                {
                                    Top = top,
                                    Bottom = bottom,
                                    Direction = BrickDirection.Up,
                                    BarIndex = z
                                });
                                j++;
                            }
                            // An up brick spans from the previous brick's close up to this close.
                            top = close;
                            bottom = lastLow;
                            lastLow = close;
                            currentTyp = BrickDirection.Up;
                            Push(numlines, top, bottom);
                        }
                    }
                    else if (currentTyp == BrickDirection.Down)
                    {
                        // In a down run, a close above every stored high reverses to an up brick
                        // and a close below every stored low extends the down run.
                        if (IsAnd(numlines, BrickDirection.Up, close))
                        {
                            if (visible)
                            {
                                onepointfigures_tmp.Add(new BrickEntry
                                {
                                    Top = top,
                                    Bottom = bottom,
                                    Direction = BrickDirection.Down,
                                    BarIndex = z
                                });
                                j++;
                            }
                            top = close;
                            bottom = lastLow;
                            lastLow = close;
                            currentTyp = BrickDirection.Up;
                            Push(numlines, top, bottom);
                        }
                        if (IsAnd(numlines, BrickDirection.Down, close))
                        {
                            if (visible)
                            {
                                onepointfigures_tmp.Add(new BrickEntry
                                {
                                    Top = top,
                                    Bottom = bottom,
                                    Direction = BrickDirection.Down,
                                    BarIndex = z
                                });
                                j++;
                            }
                            top = lastLow;
                            bottom = close;
                            lastLow = close;
                            currentTyp = BrickDirection.Down;
                            Push(numlines, top, bottom);
                        }
                    }

                    // Seeds the first brick from the first usable bar, comparing its close with
                    // the next bar's open: a higher next open makes a down brick from that open to
                    // the close, otherwise an up brick from the open up to the close. With no next
                    // bar the open is NaN, the comparison is false, and the up branch runs with
                    // NaN as bottom.
                    if (currentTyp == BrickDirection.None)
                    {
                        BarInterface t = serie.GetBar(z + 1);
                        double height = (t == null) ? double.NaN : t.Open;
                        if (height > close)
                        {
                            currentTyp = BrickDirection.Down;
                            top = height;
                            bottom = close;
                            lastLow = close;
                        }
                        else
                        {
                            currentTyp = BrickDirection.Up;
                            top = close;
                            bottom = height;
                            lastLow = height;
                        }
                        Push(numlines, top, bottom);
                    }
                }

                // The brick still current when the loop ends is never recorded by a break, so it
                // is added here; z minus one is the last bar processed.
                if (currentTyp != BrickDirection.None)
                {
                    onepointfigures_tmp.Add(new BrickEntry
                    {
                        Top = top,
                        Bottom = bottom,
                        Direction = currentTyp,
                        BarIndex = z - 1
                    });
                    j++;
                }

                // Publishes the number of recorded bricks to the chart.
                Chart.KagiLineGroupPrevNum = j;

                // Resets the windows to zeros so the next pass starts with no stored lines.
                _parameters.Highs.Clear();
                _parameters.Lows.Clear();
                while (_parameters.Highs.Count < numlines)
                    _parameters.Highs.Add(0);
                while (_parameters.Lows.Count < numlines)
                    _parameters.Lows.Add(0);

                // Returning when there are no bricks keeps the width division below from dividing
                // by zero.
                if (j == 0)
                    return;

                // Integer division; for example an xleft of 900, a PanelChartLeft of 40 and 10
                // bricks give a width of 86 pixels each.
                int barwidth = (xleft - Chart.PanelChartLeft) / j;
                coord = 0;

                currentTyp = BrickDirection.None;
                top = bottom = 0;
                int index = 0;
                int prevEnd = -1;

                // Lays bricks out left to right at coord, one brick width apart, regardless of how
                // many bars each brick covers.
                foreach (BrickEntry fgure in onepointfigures_tmp)
                {
                    if (fgure == null || fgure.Direction == BrickDirection.None)
                        continue;
                    if (fgure.BarIndex < Chart.FirstVisibleIndex || fgure.BarIndex > Chart.LastVisibleIndex)
                        continue;

                    // On a reversal the new brick is clipped so it begins no further back than the
                    // preceding brick's edge: an up brick after a down brick starts no lower than
                    // that brick's top, and a down brick after an up brick starts no higher than
                    // its bottom.
                    if (currentTyp == BrickDirection.Down && fgure.Direction == BrickDirection.Up)
                        fgure.Bottom = Math.Max(fgure.Bottom, top);
                    else if (currentTyp == BrickDirection.Up && fgure.Direction == BrickDirection.Down)
                        fgure.Top = Math.Min(fgure.Top, bottom);

                    // coord is kept as a double and rounded only here, so rounding errors do not
                    // build up across bricks.
                    DrawLine(graph, threeLineBreakParameters, (int)Math.Round(coord), barwidth, fgure.Top, fgure.Bottom, fgure.Direction, fgure.BarIndex, serie);

                    // Every bar index not yet mapped, up to this brick's bar index, gets this
                    // brick's center; with a width of 86 the second brick maps to 129.
                    double center = coord + barwidth * 0.5;
                    for (; index <= fgure.BarIndex; index++)
                    {
                        if (!Chart.KagiLineGroupsDatas.ContainsKey(index))
                            Chart.KagiLineGroupsDatas.Add(index, center);
                    }

                    coord += barwidth;
                    currentTyp = fgure.Direction;
                    top = fgure.Top;
                    bottom = fgure.Bottom;
                }

                // Bars after the last brick's index up to the last visible bar get the last mapped
                // center; TryGetValue fails when no bar has been mapped, and nothing is added.
                if (prevEnd < end - 1 && Chart.KagiLineGroupsDatas.TryGetValue(index - 1, out double lastCoord))
                {
                    for (; index < end; index++)
                    {
                        if (!Chart.KagiLineGroupsDatas.ContainsKey(index))
                            Chart.KagiLineGroupsDatas.Add(index, lastCoord);
                    }
                }

                // Optional horizontal line at the series' last price, drawn from the left edge to
                // the start of the right panel.
                if (threeLineBreakParameters.DrawLastPriceLine)
                {
                    float lastPriceCoord = (float)Host.ToPanelCoordinate(serie.LastPrice);
                    int width = Chart.Width - Chart.PanelChartRight;
                    graph.DrawLine(0f, lastPriceCoord, width, lastPriceCoord, threeLineBreakParameters.LastPriceLineColor, threeLineBreakParameters.LastPriceLineWidth, threeLineBreakParameters.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
            catch (Exception ex)
            {
                // Any failure while drawing is passed to the chart's exception event and is not
                // thrown out of Draw.
                Chart?.RaiseException(ex);
            }
        }

        /// <summary>
        /// Draws one brick and appends to the chart's high, low and direction lists one entry for
        /// each bar after the last recorded index up to end, so each bar gets the span of the brick
        /// that covers it.
        /// </summary>
        private void DrawLine(D2DGraphics graph, ThreeLineBreakParameters srm, int left, double width, double top, double bottom, BrickDirection tp, int end, BarSerie serie)
        {
            if (graph == null)
                return;
            if (Host == null)
                return;
            if (srm == null) return;
            if (serie == null) return;

            int count = serie.Count;
            if (count < 1)
                return;

            D2DColor newUpColor = srm.UpColor;
            D2DColor newDownColor = srm.DownColor;

            // An end lower than the last recorded index means a new pass has begun, so recording
            // restarts from the beginning.
            if (_parameters.LastIndex > end)
                _parameters.LastIndex = 0;

            for (int barpos = _parameters.LastIndex + 1; barpos <= end; barpos++)
            {
                double time = 0;
                // Bars past the end of the series keep a time of 0, and a null bar gives NaN;
                // otherwise the time is stored as an OLE Automation date.
                if (barpos < count)
                {
                    BarInterface bar = serie.GetBar(barpos);
                    time = bar != null ? bar.Time.ToOADate() : double.NaN;
                }

                Chart.HighValues.Add(new ValueRange { Start = time, End = top });
                Chart.LowValues.Add(new ValueRange { Start = time, End = bottom });
                // Direction is stored as 1 for up and -1 for any other value.
                Chart.DirectionValues.Add(new ValueRange { Start = time, End = tp == BrickDirection.Up ? 1 : -1 });
            }

            _parameters.LastIndex = end;

            D2DRect barRect = new D2DRect();
            barRect.top = (float)Host.ToPanelCoordinate(top);
            barRect.bottom = (float)Host.ToPanelCoordinate(bottom);
            // Insets the brick two pixels on each side; for a left of 86 and a width of 86 the
            // rectangle spans 88 to 170.
            barRect.left = left + 2;
            barRect.right = left + (float)(width - 2d);

            // Very narrow bricks would have a left edge past the right one, so they are kept at
            // one pixel wide.
            if (barRect.left >= barRect.right)
                barRect.right = barRect.left + 1f;

            // In 3D style the brick fades from its direction color at the top to transparent at
            // the bottom, and the gradient brush is disposed after the fill.
            if (Chart.ThreeDStyle == true)
            {
                var upGrad = new D2DGradientStop[2];
                upGrad[0] = new D2DGradientStop(0f, tp == BrickDirection.Up ? newUpColor : newDownColor);
                upGrad[1] = new D2DGradientStop(1f, D2DColor.Transparent);

                D2DBrush linGrBrush = Chart.Device.CreateLinearGradientBrush(0f, barRect.top, 0f, barRect.bottom, upGrad, D2DGradientExtendMode.Clamp, default(D2DGradientGamma));
                try
                {
                    graph.FillRectangle(barRect, linGrBrush);
                }
                finally
                {
                    (linGrBrush as D2DLinearGradientBrush)?.Dispose();
                }
            }
            else
            {
                bool fillBarColor = !Chart.ChartStyleName.Contains(BarColorsExclusionMarker);
                D2DColor backColor;
                // A per-bar color is used only when Chart.BarColors has an entry at the brick's
                // bar index, the entry is not transparent and the style name lacks the marker.
                if (Chart.BarColors.Count > end)
                {
                    backColor = Chart.BarColors[end];
                }
                else
                {
                    backColor = D2DColor.Transparent;
                }

                if (backColor != D2DColor.Transparent && fillBarColor)
                {
                    // A color with near-zero alpha is made opaque, so a color given without alpha
                    // still shows.
                    if (backColor.a < float.Epsilon) backColor.a = 1;
                    graph.FillRectangle(barRect, backColor);
                }
                else if (tp == BrickDirection.Up)
                    graph.FillRectangle(barRect, newUpColor);
                else
                    graph.FillRectangle(barRect, newDownColor);
            }

            // Every brick gets a solid one-pixel border in the border color, whatever its fill.
            graph.DrawRectangle(barRect, srm.BorderColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
        }

        /// <summary>
        /// Returns true if the value breaks every stored line in the given direction
        /// (an empty line counts as broken).
        /// </summary>
        private bool IsAnd(int numlines, BrickDirection typ, double x)
        {
            // Counts the slots the value breaks; for example highs of 10, 12 and 11 with a value
            // of 12.5 give three of three, so the result is true, while 11.5 fails at 12.
            int n = 0;
            try
            {
                for (int i = 0; i < numlines; i++)
                {
                    if (typ == BrickDirection.Up)
                    {
                        double high = _parameters.Highs[i];
                        if (x > high || Math.Abs(high) < double.Epsilon)
                            n++;
                    }
                    else if (typ == BrickDirection.Down)
                    {
                        double low = _parameters.Lows[i];
                        if (x < low || Math.Abs(low) < double.Epsilon)
                            n++;
                    }
                }
            }
            catch { return false; }
            return (n == numlines);
        }

        /// <summary>
        /// Shifts the highs and lows one place down and stores the new values as the last line.
        /// </summary>
        /// <param name="numlines">Number of lines</param>
        /// <param name="valor">Value for the last high</param>
        /// <param name="valor2">Value for the last low</param>
        private void Push(int numlines, double valor, double valor2)
        {
            try
            {
                // The last slot index is numlines minus one; for three lines with highs a, b and
                // c, pushing d leaves b, c and d.
                numlines--;
                for (int i = 0; i < numlines; i++)
                {
                    _parameters.Highs[i] = _parameters.Highs[i + 1];
                    _parameters.Lows[i] = _parameters.Lows[i + 1];
                }
                _parameters.Highs[numlines] = valor;
                _parameters.Lows[numlines] = valor2;
            }
            catch { }
        }
    }
}
