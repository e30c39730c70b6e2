/*
 * Applies the up and down bar colours to the registered price-style settings and keeps the visible
 * item range in step with the amount of available data. Both colour setters check the same eleven
 * styles in priceStyleParameters and update only the entries that exist and hold the expected
 * parameter type. They then set needsRedraw, rebuild the series unless chartState reports an
 * update in progress, and invalidate the control. RecalculateRange derives LastIndex from
 * FirstVisibleIndex and a requested count, capped by CountSeriesItems, and GetVisibleCount reads
 * that span back inclusively. Exceptions in the setters and the counter are passed to
 * HandleException rather than thrown to the caller.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Charting;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using Timer = System.Timers.Timer;
using System.Drawing.Drawing2D;

namespace StockChartDX
{
    public partial class StockChartControl : D2DControl
    {
        /// <summary>
        /// Styles missing from the dictionary, or stored under a different parameter type, are
        /// skipped silently, so the order of these checks has no effect on the outcome.
        /// </summary>
        private void SetUpColor(D2DColor value)
        {
            try
            {
                gridColor = value;

                // The type pattern both confirms the entry and casts it, and the out variable
                // parameter is reused by every later lookup.
                if (priceStyleParameters.TryGetValue(PriceStyleEnum.psCandleChart, out var parameter) && parameter is CandlesParameters candles)
                    candles.UpColor = value;

                if (priceStyleParameters.TryGetValue(PriceStyleEnum.psOHLCBars, out parameter) && parameter is OHLCParameters ohlc)
                    ohlc.UpColor = value;

                if (priceStyleParameters.TryGetValue(PriceStyleEnum.psLineOnClose, out parameter) && parameter is PriceStyles.Settings.LineOnCloseParameters lineOnClose)
                    lineOnClose.UpColor = value;

                if (priceStyleParameters.TryGetValue(PriceStyleEnum.psHeikinAshi, out parameter) && parameter is HeikinAshiParameters heikinAshi)
                    heikinAshi.UpColor = value;

                if (priceStyleParameters.TryGetValue(PriceStyleEnum.psCandleVolume, out parameter) && parameter is CandlesVolumeParameters candlesVolume)
                    candlesVolume.UpColor = value;

                if (priceStyleParameters.TryGetValue(PriceStyleEnum.psEquiVolume, out parameter) && parameter is EquiVolumeParameters equiVolume)
                    equiVolume.UpColor = value;

                if (priceStyleParameters.TryGetValue(PriceStyleEnum.psEquiVolumeShadow, out parameter) && parameter is EquiVolumeShadowParameters equiVolumeShadow)
                    equiVolumeShadow.UpColor = value;

                if (priceStyleParameters.TryGetValue(PriceStyleEnum.psKagi, out parameter) && parameter is KagiParameters kagi)
                    kagi.UpColor = value;

                if (priceStyleParameters.TryGetValue(PriceStyleEnum.psPointAndFigure, out parameter) && parameter is PointAndFigureParameters pointAndFigure)
                    pointAndFigure.UpColor = value;

                if (priceStyleParameters.TryGetValue(PriceStyleEnum.psRenko, out parameter) && parameter is RenkoParameters renko)
                    renko.UpColor = value;

                if (priceStyleParameters.TryGetValue(PriceStyleEnum.psThreeLineBreak, out parameter) && parameter is ThreeLineBreakParameters threeLineBreak)
                    threeLineBreak.UpColor = value;

                // IsRedrawPending reads this flag, so it must be set before the refresh and
                // repaint below.
                needsRedraw = true;

                // While an update is in progress the series rebuild is deferred, but Invalidate
                // still queues a repaint.
                if (!chartState.IsUpdating.Value)
                    RefreshSeries(true);

                Invalidate();
            }
            catch (Exception mainException)
            {
                // An exception part way through leaves the earlier style colours already changed,
                // because nothing is rolled back.
                HandleException(mainException);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private D2DColor GetUpColor()
        {
            return downColorValue;
        }

        /// <summary>
        /// Follows the same steps as SetUpColor, but writes DownColor and stores the value in
        /// downColorValue.
        /// </summary>
        private void SetDownColor(D2DColor value)
        {
            try
            {
                downColorValue = value;

                if (priceStyleParameters.TryGetValue(PriceStyleEnum.psCandleChart, out var parameter) && parameter is CandlesParameters candles)
                    candles.DownColor = value;

                if (priceStyleParameters.TryGetValue(PriceStyleEnum.psOHLCBars, out parameter) && parameter is OHLCParameters ohlc)
                    ohlc.DownColor = value;

                if (priceStyleParameters.TryGetValue(PriceStyleEnum.psLineOnClose, out parameter) && parameter is PriceStyles.Settings.LineOnCloseParameters lineOnClose)
                    lineOnClose.DownColor = value;

                if (priceStyleParameters.TryGetValue(PriceStyleEnum.psHeikinAshi, out parameter) && parameter is HeikinAshiParameters heikinAshi)
                    heikinAshi.DownColor = value;

                if (priceStyleParameters.TryGetValue(PriceStyleEnum.psCandleVolume, out parameter) && parameter is CandlesVolumeParameters candlesVolume)
                    candlesVolume.DownColor = value;

                if (priceStyleParameters.TryGetValue(PriceStyleEnum.psEquiVolume, out parameter) && parameter is EquiVolumeParameters equiVolume)
                    equiVolume.DownColor = value;

                if (priceStyleParameters.TryGetValue(PriceStyleEnum.psEquiVolumeShadow, out parameter) && parameter is EquiVolumeShadowParameters equiVolumeShadow)
                    equiVolumeShadow.DownColor = value;

                if (priceStyleParameters.TryGetValue(PriceStyleEnum.psKagi, out parameter) && parameter is KagiParameters kagi)
                    kagi.DownColor = value;

                if (priceStyleParameters.TryGetValue(PriceStyleEnum.psPointAndFigure, out parameter) && parameter is PointAndFigureParameters pointAndFigure)
                    pointAndFigure.DownColor = value;

                if (priceStyleParameters.TryGetValue(PriceStyleEnum.psRenko, out parameter) && parameter is RenkoParameters renko)
                    renko.DownColor = value;

                if (priceStyleParameters.TryGetValue(PriceStyleEnum.psThreeLineBreak, out parameter) && parameter is ThreeLineBreakParameters threeLineBreak)
                    threeLineBreak.DownColor = value;

                // Set before the refresh so that a repaint triggered by RefreshSeries or
                // Invalidate sees the pending redraw.
                needsRedraw = true;

                if (!chartState.IsUpdating.Value)
                    RefreshSeries(true);

                Invalidate();
            }
            catch (Exception mainException)
            {
                HandleException(mainException);
            }
        }

        /// <summary>
        /// Indicates is chart need to be re rendered.
        /// </summary>
        /// <returns>If true, chart need to be re rendered.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private bool IsRedrawPending()
        {
            return needsRedraw;
        }

        /// <summary>
        /// Gets number of visible items.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private int GetVisibleCount()
        {
            // Both ends count, so FirstVisibleIndex 10 and LastIndex 24 give 14 + 1 = 15 items. If
            // LastIndex is below FirstVisibleIndex, the result is zero or negative.
            var range = LastIndex - FirstVisibleIndex;
            var inclusive = 1;

            return range + inclusive;
        }

        /// <summary>
        /// Sets number of visible items.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void RecalculateRange(int value)
        {
            // A count of zero or less is ignored, which leaves LastIndex and the chart items
            // unchanged.
            if (value < 1)
                return;

            // An empty series gives 0 here and therefore LastIndex -1. A failed count returns -1,
            // which gives count - 1 = -2.
            var count = CountSeriesItems();

            // Caps the end at the last available item. For example, FirstVisibleIndex 10, value 20
            // and count 25 give Min(29, 24) = 24.
            LastIndex = Math.Min(FirstVisibleIndex + value - 1, count - 1);

            // The chart items are rebuilt whenever LastIndex is reassigned, but the series refresh
            // waits until no update is in progress.
            RefreshChartItems();

            if (!chartState.IsUpdating.Value)
                RefreshSeries(true);
        }

        /// <summary>
        /// Returns the largest GetZOrder value among AverageTrueRangeIndicator entries in stores
        /// whose IsCrosshairVisible is true. Null stores, stores that fail that check and other
        /// indicator types add nothing, so an empty list yields 0.
        /// </summary>
        internal int CountSeriesItems()
        {
            int result;

            try
            {
                result = 0;
                // Using an explicit enumerator with Dispose in the finally block does what foreach
                // does, releasing the enumerator even when an exception leaves the loop early.
                var enumerator = seriesList.GetEnumerator();

                try
                {
                    while (enumerator.MoveNext())
                    {
                        var store = enumerator.Current;

                        if (store == null)
                            continue;

                        if (!store.IsCrosshairVisible)
                            continue;

                        foreach (var pair in store.Indicators2)
                        {
                            // Each indicator is type-tested before GetZOrder is called on it, so
                            // entries of any other type are passed over.
                            if (!(pair.Value is AverageTrueRangeIndicator indicator))
                                continue;

                            var length = indicator.GetZOrder();
                            // Math.Max keeps the highest value, so stores with values 30 and 45
                            // give 45.
                            result = Math.Max(result, length);
                        }
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            catch (Exception mainException)
            {
                HandleException(mainException);

                // -1 tells the caller that counting failed, since a successful count is never
                // below 0.
                result = -1;
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private int GetRangeStart()
        {
            // Together with GetVisibleCount, this gives the start and length of the visible
            // window.
            return FirstVisibleIndex;
        }
    }
}
