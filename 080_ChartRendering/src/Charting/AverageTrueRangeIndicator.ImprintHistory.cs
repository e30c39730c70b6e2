/*
 * Scans the chart's visible bars to find consolidation boxes and paint them, and also manages the
 * market-depth subscription, resets the ATR collections and shows the open-position overlay.
 * DrawBreakoutZones runs a five-step state machine over each visible bar's high and low. A box
 * that is later broken on either side gets a white-to-red gradient fill down to its stop price,
 * and the bar that broke it is read again to start the next box. The box still open at the last
 * visible bar is outlined and given a gradient strip below it. SubscribeMarketDepth and
 * UnsubscribeMarketDepth both pass _settings.StartTicks by ref to their helpers, and their feed
 * calls depend on what those helpers return.
 */
#region Using Directives

using System;

using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
#endregion

namespace Charting
{
    internal sealed partial class AverageTrueRangeIndicator : ChartIndicator2
    {
        /// <summary>
        /// Draws every broken box in the visible range, then outlines the pending box at the last
        /// visible bar and returns.
        /// </summary>
        public void DrawBreakoutZones(D2DGraphics g)
        {
            if (this.GetLineWidth() == null || this.Chart == null)
                return;

            // The loop reads bars up to EndVisibleBar - 1, so drawing stops when GetBarCount is
            // below EndVisibleBar.
            if (OnOpenColoredAreasSettingsArgs.GetBarCount<DataFeed.BarSerieInterface>(this.GetLineWidth(), 'Ė', 287) < this.Chart.EndVisibleBar)
                return;

            double zoneHigh = 0d;
            double zoneLow = 0d;
            int lowIndex = 0;
            int startIndex = 0;
            // The state runs 0 (no box), 1 (raising the top), 2 (top held one bar), 3 (tracking
            // the low), 4 (low held one bar) and 5 (box complete).
            int state = 0;

            DateTime date = default(DateTime);
            double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;

            for (int p = this.Chart.FirstVisibleBar; p != this.Chart.EndVisibleBar; p++)
            {
                PriceLevelGroup.ReadBar<DataFeed.BarSerieInterface>(this.GetLineWidth(), p, ref date, ref open, ref high, ref low, ref close, ref volume, '˨', 'ʒ');

                // A bar with a near-zero close, high or low is skipped and leaves the state as it
                // was.
                if (DateTimeConversions.IsNearZero(close) || DateTimeConversions.IsNearZero(high) || DateTimeConversions.IsNearZero(low))
                    continue;

                // The last visible bar is never fed to the state machine; it only draws the box
                // built so far.
                if (p == this.Chart.EndVisibleBar - 1)
                {
                    int left = (int)OhlcSeriesPainter.RoundValue(this.Chart.XPixelFromPeriod(startIndex, false), 'ǜ', 395);
                    int right = (int)OhlcSeriesPainter.RoundValue(this.Chart.XPixelFromPeriod(p, false), '\u0091', 198);
                    int top = (int)OhlcSeriesPainter.RoundValue(this.ConvertToPixel(zoneHigh), 'Z', 13);
                    int bottom = (int)OhlcSeriesPainter.RoundValue(this.ConvertToPixel(zoneLow), 'ʻ', 748);

                    // A complete box is outlined in light grey. A box that has a low but is still
                    // forming is outlined in blue, and a box with no low gets no outline.
                    if (state == 5)
                    {
                        D2DColor closedColor = OnHLineDeletedEventArgs.GetRgbColor(240, 240, 240, 249, '\u0081');
                        D2DRect closedRect = new D2DRect(left, top, right - left + 2, bottom - top);
                        AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(g, closedRect, closedColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 904, 967);
                    }
                    else if (lowIndex > 0)
                    {
                        D2DColor openColor = OnHLineDeletedEventArgs.GetRgbColor(100, 115, 255, 831, '͇');
                        D2DRect openRect = new D2DRect(left, top, right - left + 2, bottom - top);
                        AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(g, openRect, openColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 665, 726);
                    }

                    // The stop price sits DarvasStopPercent below the low. For example, zoneLow
                    // 100 with 0.02 gives 100 - 2 = 98, so the strip runs from the pixel row of
                    // 100 down to that of 98.
                    double fadeBottom = this.ConvertToPixel(zoneLow - zoneLow * this.Chart.DarvasStopPercent);
                    D2DRect fadeRect = new D2DRect(left, bottom, right - left + 2, (float)fadeBottom - bottom);

                    D2DGradientStop[] lastStops = new D2DGradientStop[2];
                    lastStops[0] = new D2DGradientStop(0f, new D2DColor(0.2f, D2DColor.White));
                    lastStops[1] = new D2DGradientStop(1f, new D2DColor(0.2f, D2DColor.Red));

                    using (var brush = LineSegment.CreateGradientBrush<D2DDevice>(SpeedLinesTool.GetDevice<D2DControl>(this.Chart, '¶', 221), fadeRect.left, fadeRect.top, fadeRect.left, fadeRect.bottom, lastStops, D2DGradientExtendMode.Clamp, default(D2DGradientGamma), 'Ȃ', 'Ɉ'))
                    {
                        FibonacciTimeZones.FillRectangleWithBrush<D2DGraphics, D2DBrush>(g, fadeRect, brush, '˹', 658);
                    }
                    return;
                }

                // A new box starts at this bar, with its top at this bar's high. A zoneLow of -1
                // marks that no low has been set yet.
                if (state == 0)
                {
                    startIndex = p;
                    lowIndex = 0;
                    zoneHigh = high;
                    zoneLow = -1d;
                    state = 1;
                }

                switch (state)
                {
                    // Each new high stays in state 1. The first bar that makes no new high moves
                    // to state 2.
                    case 1:
                        if (high > zoneHigh)
                            zoneHigh = high;
                        else
                            state = 2;
                        break;
                    case 2:
                        // In states 2 to 4, a new high drops back to state 1 and the low search
                        // starts over.
                        if (high > zoneHigh)
                        {
                            zoneHigh = high;
                            state = 1;
                        }
                        else
                        {
                            // The second bar without a new high supplies the first low of the box.
                            lowIndex = p;
                            zoneLow = low;
                            state = 3;
                        }
                        break;
                    case 3:
                        if (high > zoneHigh)
                        {
                            zoneHigh = high;
                            state = 1;
                        }
                        else if (low < zoneLow)
                        {
                            zoneLow = low;
                            lowIndex = p;
                        }
                        else
                        {
                            state = 4;
                        }
                        break;
                    case 4:
                        if (high > zoneHigh)
                        {
                            zoneHigh = high;
                            state = 1;
                        }
                        else if (low < zoneLow)
                        {
                            zoneLow = low;
                            lowIndex = p;
                            state = 3;
                        }
                        else
                        {
                            state = 5;
                        }
                        break;
                }

                // This only fires on bars after the one that completed the box, since reaching
                // state 5 requires that bar to stay inside it.
                if (state == 5 && (low < zoneLow || high > zoneHigh))
                {
                    int left = (int)OhlcSeriesPainter.RoundValue(this.Chart.XPixelFromPeriod(startIndex, false), 'Ě', 333);
                    int right = (int)OhlcSeriesPainter.RoundValue(this.Chart.XPixelFromPeriod(p, false), 'Ð', 135);
                    int top = (int)OhlcSeriesPainter.RoundValue(this.ConvertToPixel(zoneHigh), 'Ȃ', 597);
                    // The fill reaches past the box's low down to the stop price computed the same
                    // way as above.
                    float bottom = (float)this.ConvertToPixel(zoneLow - zoneLow * this.Chart.DarvasStopPercent);
                    D2DRect zoneRect = new D2DRect(left, top, right - left, bottom - top);

                    D2DGradientStop[] stops = new D2DGradientStop[2];
                    stops[0] = new D2DGradientStop(0f, new D2DColor(0.2f, D2DColor.White));
                    stops[1] = new D2DGradientStop(1f, new D2DColor(0.2f, D2DColor.Red));

                    using (var brush = this.Chart.Device.CreateLinearGradientBrush(zoneRect.left, zoneRect.top, zoneRect.left, zoneRect.bottom, stops, D2DGradientExtendMode.Clamp, default(D2DGradientGamma)))
                    {
                        g.FillRectangle(zoneRect, brush);
                    }

                    // Resetting and stepping p back makes the breaking bar start the next box on
                    // the following pass.
                    state = 0;
                    p--;
                }
            }
        }

        public void SubscribeMarketDepth(int levels = 5)
        {
            if (this._datafeed == null)
                return;

            // Subscription goes ahead when AdjustCounter returns 1, or when more levels are asked
            // for than GetStateIndex holds.
            if (OnHLineDeletedEventArgs.AdjustCounter(ref this._settings.StartTicks, '͆', 801) != 1L && levels <= this.GetStateIndex())
                return;

            // Writes false to IsDirty and records the level count before the feed call.
            TrendLineTool.WriteFlag(ref this.IsDirty, false, 361, 292);
            this.SetStateIndex(levels);
            this._datafeed.SubscribeMarketDepth(this.GetFillColor(), levels, null);
        }

        public void UnsubscribeMarketDepth(bool force = false)
        {
            if (this._datafeed == null)
                return;

            // Nothing happens when StartTicks reads zero or below.
            if (SpeedLinesTool.ReadLong(ref this._settings.StartTicks, 709, 665) <= 0L)
                return;

            // A forced call sets StartTicks to 0 and unsubscribes at once, whatever the current
            // value.
            if (force)
            {
                OnItemMouseEventArgs.ExchangeValue(ref this._settings.StartTicks, 0L, 341, 273);
                this._datafeed.UnSubscribeMarketDepth(this.GetFillColor());
                return;
            }

            // Otherwise the feed is unsubscribed only when AdjustCounter returns 0.
            if (OnHLineDeletedEventArgs.AdjustCounter(ref this._settings.StartTicks, 'ť', 269) == 0L)
            {
                this._datafeed.UnSubscribeMarketDepth(this.GetFillColor());
            }
        }

        /// <summary>
        /// Both collections are emptied before StartProcessing, so the rebuild begins with no old
        /// levels or series.
        /// </summary>
        public void ResetAllATR()
        {
            this.GetLevelsByPrice().Clear();
            this.GetSeriesByIndex().Clear();
            this.StartProcessing();
        }

        /// <summary>
        /// Sets the overlay's visibility first, then hands it the position.
        /// </summary>
        public void SetOpenPosition(bool show, DataFeed.OpenPosition position)
        {
            this._quoteViewerOverlay.IsVisible(show);
            this._quoteViewerOverlay.SetPosition(position);
        }
    }
}
