/*
 * Handles market-data callbacks for the indicator and draws marker squares over the visible bars.
 * Ticks for the matching symbol go to each non-null overlay, pass volume and price checks, are
 * recorded under a lock, and may become a one-slot quote buffer applied as the indicator series.
 * Market depth and ticks share _settings.EndTicks, _settings.StartTicks and IsDirty. Depth zeroes
 * EndTicks and sets IsDirty, and ticks build their buffer only while EndTicks stays at or below
 * one. Trades update volume levels and are queued for the area painter.
 */
using System;
using System.Threading;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace Charting
{
    internal sealed partial class AverageTrueRangeIndicator : ChartIndicator2
    {
        #region Event handlers

        private void ProcessTick(Tick tick)
        {
            // The closure is built before the null checks so that its Merge method can be handed
            // to the lock below.
            var closure = new TickClosure();
            closure.Tick = tick;
            try
            {
                if (tick == null) return;
                if (tick.SymbolSelection == null) return;
                if (tick.SymbolSelection != GetSecondaryColor()?.SymbolSelection) return;

                foreach (var overlay in _coloredAreaItems)
                {
                    if (overlay.Value == null) continue;
                    overlay.Value.OnTick(tick, 1);
                }

                // Ticks with NaN, infinite or sub-epsilon volume still reach the overlays above
                // but stop here, before the price check and the lock.
                if (double.IsNaN(tick.TradeVolume) || double.IsInfinity(tick.TradeVolume) || tick.TradeVolume < double.Epsilon) return;
                if (double.IsNaN(tick.Price) || double.IsInfinity(tick.Price))
                {
                    LogMessage(DisplayItemState.LookupString(6, null, 371910422));
                    return;
                }

                // The filter delegate is cached in DelegateCache on first use and reused on later
                // calls.
                _volumeTickLock.TestAndSet(
                    DelegateCache.TickFilter ?? (DelegateCache.TickFilter = DelegateCache.Instance.AcceptTick),
                    closure.Merge);

                if (Interlocked.Read(ref _settings.StartTicks) < 1L) return;
                if (Chart?.ActiveIndicator?.GetEnabled() != true) return;
                if (Volatile.Read(ref IsDirty)) return;

                // Ask values go into the snapshot side and bid values into the entries side of a
                // one-slot buffer. Fields that are not significant keep the values set by
                // ResetEntries.
                var buffer = new SeriesBuffer();
                buffer.Resize(1);
                buffer.ResetEntries();
                if (DateTimeConversions.IsSignificant(tick.AskPrice))
                    buffer.GetSnapshot()[0].Price = tick.AskPrice;
                if (DateTimeConversions.IsSignificant(tick.AskSize))
                    buffer.GetSnapshot()[0].Size = tick.AskSize;
                if (DateTimeConversions.IsSignificant(tick.BidPrice))
                    buffer.GetEntries()[0].Price = tick.BidPrice;
                if (DateTimeConversions.IsSignificant(tick.BidSize))
                    buffer.GetEntries()[0].Size = tick.BidSize;

                if (buffer.ValidateEntries()) return;
                // Increment happens before the compare. The first tick after depth zeroes EndTicks
                // sees 1 and is applied, and the next sees 2 and returns, so at most one tick
                // buffer is applied per reset.
                if (Interlocked.Increment(ref _settings.EndTicks) > 1L) return;

                ApplyIndicatorSeries(buffer, -1);
                Chart.Update();
            }
            catch (Exception ex)
            {
                Chart?.HandleException(ex);
            }
        }

        private void ProcessMarketDepth(MarketDepth marketDepth)
        {
            try
            {
                if (marketDepth?.SymbolSelection == null) return;
                if (marketDepth.SymbolSelection != GetFillColor()) return;

                // IsDirty is set before the depth buffer is built, so ticks arriving meanwhile
                // return before building their own buffer.
                Interlocked.Exchange(ref _settings.EndTicks, 0L);
                Volatile.Write(ref IsDirty, true);

                var buffer = _settings.Context?.ApplyMarketDepth(marketDepth);
                if (buffer == null) return;

                ApplyIndicatorSeries(buffer, -1);
                // The depth buffer is applied even when StartTicks is below one. Only the redraw
                // waits on it.
                if (Interlocked.Read(ref _settings.StartTicks) < 1L) return;

                if (Chart?.ActiveIndicator?.GetEnabled() == true)
                    Chart.Update();
            }
            catch (Exception ex)
            {
                Chart?.HandleException(ex);
            }
        }

        private void ProcessTimeAndSales(object sender, TimeAndSalesItem tasItem)
        {
            TimeAndSales tas = sender as TimeAndSales;
            if (tas?.Symbol == null) return;
            if (tasItem == null) return;

            SymbolSelection symbolSelection = GetFillColor();
            if (symbolSelection == null) return;
            if (symbolSelection != tas.Symbol) return;

            // TradeRecord.Time is the current UTC time when the handler runs, not a time taken
            // from the trade item.
            UpdateVolumeLevel(tasItem.Price, tasItem.Volume, tasItem.Direction, true);

            if (_areaPainter != null)
                _areaPainter.Enqueue(new TradeRecord()
                {
                    Time = DateTime.UtcNow,
                    Price = tasItem.Price,
                    Volume = tasItem.Volume,
                    Direction = tasItem.Direction
                });

            if (Chart?.ActiveIndicator?.GetVisible() == true)
                Chart.Update();
        }

        #endregion Event handlers

        #region Methods

        private void RenderOverlays(D2DGraphics graphics)
        {
            if (graphics == null) return;
            if (!Selected) return;
            if (Chart == null) return;
            if (GetHost() == null) return;
            if (GetLineWidth() == null) return;

            // Point and figure, Renko and Kagi styles get no markers.
            if (Chart.priceStyle == PriceStyleEnum.psPointAndFigure) return;
            if (Chart.priceStyle == PriceStyleEnum.psRenko) return;
            if (Chart.priceStyle == PriceStyleEnum.psKagi) return;

            DateTime date = default(DateTime);
            double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;

            // lastX is the pixel position of the period this many bars before the visible count,
            // which sets where the first marker may start.
            double x = Chart.GetVisibleCount2() - OnOpenColoredAreasSettingsArgs.GetBarCount(GetLineWidth(), 'ƾ', 439);
            double lastX = Chart.XPixelFromPeriod((int) x, false);

            PriceLevelGroup.ReadBar(GetLineWidth(), Chart.FirstVisibleIndex, ref date, ref open, ref high, ref low, ref close, ref volume, 'Ɲ', 'ǧ');
            ConvertToPixel((open + high + low + close) * 0.25);

            for (int index = Chart.FirstVisibleIndex; index != Chart.LastIndex; index++)
            {
                PriceLevelGroup.ReadBar(GetLineWidth(), index, ref date, ref open, ref high, ref low, ref close, ref volume, 'K', '1');
                // The marker sits at the bar's OHLC mean, for example open 10, high 12, low 8,
                // close 10 gives 10.
                double average = (open + high + low + close) * 0.25;
                if (DateTimeConversions.IsNearZero(average)) continue;

                x = Chart.XPixelFromPeriod(index, false) - 3d;
                // Markers need at least 90 pixels of spacing. One drawn at x=100 sets lastX to
                // 108, so the next needs x of 198 or more.
                if (!(x - lastX >= 90d)) continue;

                // The 8-by-8 square is shifted 3 pixels left and up from the bar's point.
                double y = ConvertToPixel(average) - 3d;
                lastX = x + 8d;
                graphics.FillRectangle((float) x, (float) y, 8f, 8f, FibonacciTimeZones.MakeColor(192, 255, 255, 255, 'ʒ', 754));
            }
        }

        private ValuePanelElement GetOverlayRenderer()
        {
            // Returns null when the active overlay has no renderer in _coloredAreaItems.
            VolumeOverlay overlay = base.GetHost()?.Chart?.activeVolumeOverlay ?? default(VolumeOverlay);
            ValuePanelElement renderer;
            if (!_coloredAreaItems.TryGetValue(overlay, out renderer))
                renderer = null;
            return renderer;
        }

        #endregion Methods
    }
}
