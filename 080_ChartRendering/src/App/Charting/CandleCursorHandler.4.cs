/*
 * Handles incoming tick, market depth and time-and-sales events for the chart's selected symbol,
 * and paints small marker squares over visible bars. Each handler first drops data for other
 * symbols, then updates the overlays or indicators and asks the chart to redraw. OnMarketDepth and
 * OnTick share lastTicks and renderState.DepthReceived, so once depth has arrived, ticks stop
 * building their own one-level depth from quote fields. Paint walks the chart's visible bar range,
 * and GetVolumeState picks the overlay that matches the panel's volume mode.
 */
using System;
using DataFeed;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using unvell.D2DLib;
using System.Collections.Concurrent;
using System.Threading;
using beeUI;
using calneVo;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;


namespace App.Charting
{
    internal sealed partial class CandleCursorHandler : ChartDrawingObject
    {
        #region Events

        private void OnTick(Tick price)
        {
            try
            {
                if (price == null || price.SymbolSelection == null)
                    return;

                // A nonzero comparison result means the tick belongs to another symbol, so it is
                // ignored.
                if (KagiSeriesRenderer.CompareSymbols(price.SymbolSelection, ChartSelection()?.SymbolSelection, 'Ƙ', 450) != 0)
                    return;

                // Overlays receive the tick before the volume and price checks, so they also see
                // ticks that are rejected below.
                foreach (var tf in renderState.Overlays)
                    tf.Value?.OnTick(price, 1);

                if (double.IsNaN(price.TradeVolume) || double.IsInfinity(price.TradeVolume))
                {
                    ReportMessage(FootprintDrawingStyleExtensions.DecodeString(13L, 5, 1347869856));
                    return;
                }

                // Zero or negative volume ends processing quietly, without reporting a message.
                if (price.TradeVolume < double.Epsilon)
                    return;

                if (double.IsNaN(price.Price) || double.IsInfinity(price.Price))
                {
                    ReportMessage(FootprintDrawingStyleExtensions.DecodeString(13L, 5, 1347869856));
                    return;
                }

                // The latest valid tick is stored before the subscriber and visibility checks, so
                // it is kept even when nothing is redrawn.
                lastTick.TestAndSet(_ => true, _ => price);

                if (Interlocked.Read(ref renderState.SubscriberCount) < 1L)
                    return;

                if (Chart?.ActiveLayer?.IsVisible() != true)
                    return;

                // Once OnMarketDepth has set this flag, depth data drives the indicators and ticks
                // no longer do.
                if (Volatile.Read(ref renderState.DepthReceived))
                    return;

                // Builds a one-level depth from the tick's ask and bid fields, and any invalid
                // field is left unset.
                var depth = new PanelHost();
                depth.ResizePanels(1);
                depth.DisposePanels();

                if (NumberChecks.IsValid(price.AskPrice))
                    depth.GetPanels()[0].Price = price.AskPrice;

                if (NumberChecks.IsValid(price.AskSize))
                    depth.GetPanels()[0].Size = price.AskSize;

                if (NumberChecks.IsValid(price.BidPrice))
                    depth.GetEditorPanels()[0].Price = price.BidPrice;

                if (NumberChecks.IsValid(price.BidSize))
                    depth.GetEditorPanels()[0].Size = price.BidSize;

                // When the single level is incomplete, only the first such tick since the last
                // depth update is skipped. From the second tick on, lastTicks exceeds 1 and the
                // partial depth is used anyway.
                if (!depth.AllPanelsReady() && Interlocked.Increment(ref lastTicks) <= 1L)
                    return;

                UpdateIndicators(depth, -1);
                Chart.Update();
            }
            catch (Exception e)
            {
                Chart?.RaiseExceptionThrown(e);
            }
        }

        private void OnMarketDepth(MarketDepth data)
        {
            try
            {
                if (data?.SymbolSelection == null)
                    return;

                if (KagiSeriesRenderer.CompareSymbols(data.SymbolSelection, GetSymbolSelection(), 'Ϭ', 950) != 0)
                    return;

                // Resetting the counter restarts OnTick's skip rule, and setting the flag stops
                // OnTick from building depth of its own.
                Interlocked.Exchange(ref lastTicks, 0L);
                Volatile.Write(ref renderState.DepthReceived, true);

                var vpData = priceSource?.AddDepth(data) as PanelHost;
                if (vpData == null)
                    return;

                // Indicators are updated even when there are no subscribers, and only the redraw
                // depends on the subscriber count.
                UpdateIndicators(vpData, -1);

                if (Interlocked.Read(ref renderState.SubscriberCount) < 1L)
                    return;

                if (Chart?.ActiveLayer?.IsVisible() == true)
                    Chart.Update();
            }
            catch (Exception e)
            {
                Chart?.RaiseExceptionThrown(e);
            }
        }

        private void OnTimeAndSales(object sender, TimeAndSalesItem a)
        {
            var timeAndSales = sender as TimeAndSales;
            if (timeAndSales?.SymbolSelection == null)
                return;

            if (a is null)
                return;

            var selected = GetSymbolSelection();
            if (selected == null)
                return;

            if (KagiSeriesRenderer.CompareSymbols(selected, timeAndSales.SymbolSelection, 'Γ', 969) != 0)
                return;

            // The trade is added to the price-volume data first, and the queued entry is stamped
            // with the current time.
            AddPriceVolume(a.Price, a.Volume, a.Direction, true);

            if (barCache != null)
            {
                barCache.Enqueue(new DisposeHelper
                {
                    Time = FootprintDrawingStyleExtensions.CurrentTime('ͅ', 770),
                    Price = a.Price,
                    Volume = a.Volume,
                    Direction = a.Direction
                });
            }

            // Here the redraw depends on the layer being attached, whereas the other handlers
            // check that it is visible.
            if (Chart?.ActiveLayer?.IsAttached() == true)
                Chart.Update();
        }

        #endregion //Events
        
        #region Private methods

        private void Paint(D2DGraphics g)
        {
            if (g is null)
                return;

            if (!Selected)
                return;

            if (Chart == null || GetPanel() == null || Bars() == null)
                return;

            // No markers are drawn for point-and-figure, Renko or Kagi chart styles.
            if (Chart.ChartStyle == PriceStyleEnum.psPointAndFigure
                || Chart.ChartStyle == PriceStyleEnum.psRenko || Chart.ChartStyle == PriceStyleEnum.psKagi)
                return;

            // The pixel of this starting position seeds wi, which the spacing test below compares
            // against.
            double right = Chart.GetRightIndex() - CandlesFootprintParameters.GetBarSpan(Bars(), 157, '\u0086');
            double y = 0.0;
            int i = 0;
            double wi = Chart.XPixelFromPeriod((int)right, false);

            DateTime t = default;
            double open = 0.0, high = 0.0, low = 0.0, close = 0.0, vo = 0.0;

            ChartStateRecord.ReadBarItem(Bars(), Chart.FirstVisibleIndex, ref t, ref open, ref high, ref low, ref close, ref vo, 371, 'Ī');
            ToPanelCoordinate((open + high + low + close) * 0.25);

            int index = Chart.FirstVisibleIndex;
            // The do-while reads and tests the first visible bar even when the visible range is
            // empty.
            do
            {
                i++;
                ChartStateRecord.ReadBarItem(Bars(), index, ref t, ref open, ref high, ref low, ref close, ref vo, 2, '[');
                // The row is the mean of open, high, low and close, so 10, 12, 8 and 10 give 10.
                var row = (open + high + low + close) * 0.25;

                if (!NumberChecks.IsUndefined(row))
                {
                    right = Chart.XPixelFromPeriod(index, false) - 3.0;
                    // A marker is drawn only if it starts at least 90 pixels past the previous
                    // marker's right edge. For example, a marker at x=100 sets wi to 108, so the
                    // next marker needs x of 198 or more.
                    if (right - wi >= 90.0)
                    {
                        // The 3-pixel shifts on x and y move the 8-pixel square so that it sits
                        // around the bar's pixel and row.
                        y = ToPanelCoordinate(row) - 3.0;
                        wi = right + 8.0;

                        g.FillRectangle((float)right, (float)y, 8.0f, 8.0f,
                            ResourceReader.ParseColor(192, 255, 255, 255, 'ù', 202));
                    }
                }

                index++;
            }
            while (index < Chart.LastVisibleIndex);
        }

        private ValuePanelItem GetVolumeState()
        {
            // A missing panel or chart falls back to the default volume mode, and a mode with no
            // overlay yields null.
            var mode = GetPanel()?.Chart?.VolumeOverlay ?? default(VolumeOverlay);

            return renderState.Overlays.TryGetValue(mode, out var v) ? v : null;
        }
        #endregion //Private methods
    }
}
