/*
 * Feeds live ticks and market-depth snapshots into the panel's bar data and asks the chart to
 * redraw, and paints small square markers over the visible bars. OnTick and OnMarketDepth share
 * the startTicks counter, the isDirty flag and lastTicks, so their calls interleave through that
 * state. OnMarketDepth passes startTicks and 0 to ExchangeLong and sets isDirty. OnTick then needs
 * its own increment of startTicks to pass 1 before it writes bars. Exceptions from either handler
 * are passed to Chart.ႠႷႼ instead of escaping.
 */
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using StockChartDX.PriceStyles.Settings.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using unvell.D2DLib;

namespace ChartRendering
{
    internal sealed partial class ChartPanelRenderer : DrawingObject2
    {
        private void OnTick(Tick tick)
        {
            // The context is built before the null check, so FilterTick later works on the same
            // tick the handler received.
            TickContext context = new TickContext();
            context.Tick = tick;
            try
            {
                if (tick == null) return;

                if (HeikinAshiBarRenderer.AreSameSelection<SymbolSelection, SymbolSelection>(PriceLabel.GetSymbolSelection<Tick>(tick, 641, 685), null, 'ſ', 'š'))
                    return;
                if (StockChartDX.IntrabarsVolumeParameters.GroupingTimeFrameEnumExtensions.Ⴍ<SymbolSelection, SymbolSelection>(PriceLabel.GetSymbolSelection<Tick>(tick, 783, 803), Selection()?.SymbolSelection, 'ʰ', 761) != 0)
                    return;

                // Every overlay label in chartHost.Ⴃ gets the tick before the volume and price
                // checks below, so overlays still see ticks that this panel later drops.
                foreach (KeyValuePair<VolumeOverlay, AreaSeriesPointLabel> entry in chartHost.Ⴃ)
                    entry.Value?.OnTick(tick, 1);

                // Zero or negative trade volume falls below double.Epsilon and ends processing
                // here.
                if (OnPanelsIndexesChangedArgs.Ⴀ(tick.TradeVolume, 0, '\u001D') || ICandleColorsParametersExtensions.Ⴄ(tick.TradeVolume, 'ʭ', 683) || tick.TradeVolume < double.Epsilon)
                    return;

                if (OnPanelsIndexesChangedArgs.Ⴀ(tick.Price, 38, ';') || ICandleColorsParametersExtensions.Ⴄ(tick.Price, 'ɒ', 596))
                {
                    ReportStatus(HeatmapParameters.Ⴅ(0, 220965518, typeof(AxisScaleCalculator.DelegateCache), null));
                    return;
                }

                // The filter delegate is stored in DelegateCache.TickFilter the first time it is
                // needed and reused on later ticks.
                chartHost.Ⴓ.TestAndSet(DelegateCache.TickFilter ?? (DelegateCache.TickFilter = new Func<Tick, bool>(DelegateCache.Instance.AcceptTick)), new Func<Tick, Tick>(context.FilterTick));
                if (CandlesParameters.Ⴜ(ref lastTicks, 522, 'ɼ') < 1L)
                    return;

                if (!(Chart?.ႤႠႤ?.ႭႭ()).GetValueOrDefault())
                    return;
                if (!AreaSeriesPointLabel.ReadFlag(ref isDirty, 'ɶ', 'ɥ'))
                    return;

                // The buffer holds a single slot. Primary fields are set from the tick's values,
                // and secondary fields from BidPrice and BidSize, each only when the value is
                // non-zero.
                SharedBuffer buffer = new SharedBuffer();
                buffer.Resize(1);
                buffer.ReleaseItems();
                if (DateConversionExtensions.IsNotZero(ICandleColorsParametersExtensions.Ⴗ<Tick>(tick, 412, 'Ƥ')))
                    buffer.GetPrimaryItems()[0].um = ICandleColorsParametersExtensions.Ⴗ<Tick>(tick, 820, '̌');
                if (DateConversionExtensions.IsNotZero(VolumeOverlayController.GetTickValue<Tick>(tick, 119, 55)))
                    buffer.GetPrimaryItems()[0].Ⴓ = VolumeOverlayController.GetTickValue<Tick>(tick, 498, 434);
                if (DateConversionExtensions.IsNotZero(OnItemMouseEventArgs.ႷႣ<Tick>(tick, 602, 521)))
                    buffer.GetSecondaryItems()[0].um = tick.BidPrice;
                if (DateConversionExtensions.IsNotZero(tick.BidSize))
                    buffer.GetSecondaryItems()[0].Ⴓ = tick.BidSize;

                if (buffer.AllItemsValid())
                    return;

                // The increment is atomic, so the count stays correct when ticks arrive on several
                // threads. If startTicks was 0, the first tick makes it 1 and is skipped, and the
                // second makes it 2 and populates bars.
                if (Interlocked.Increment(ref startTicks) > 1L)
                {
                    PopulateBars(buffer, -1);
                    Chart.Update();
                }
            }
            catch (Exception e)
            {
                Chart?.ႠႷႼ(e);
            }
        }

        private void OnMarketDepth(MarketDepth depth)
        {
            try
            {
                SymbolSelection selection = depth == null ? null : OnOrderQuantityChangeRequestedEventArgs.Ⴈ<MarketDepth>(depth, 33, 46);
                if (HeikinAshiBarRenderer.AreSameSelection<SymbolSelection, SymbolSelection>(selection, null, '¦', '¸'))
                    return;
                if (StockChartDX.IntrabarsVolumeParameters.GroupingTimeFrameEnumExtensions.Ⴍ<SymbolSelection, SymbolSelection>(OnOrderQuantityChangeRequestedEventArgs.Ⴈ<MarketDepth>(depth, 685, 674), CurrentSymbol(), 'Ϳ', 822) != 0)
                    return;

                CandlesVolumeRenderer.ExchangeLong(ref startTicks, 0L, 650, '˴');
                ChartRenderer.SetFlag(ref isDirty, true, '̙', 831);

                // Depth is dropped when barStore is null or when RecordDepth returns something
                // that is not a SharedBuffer.
                SharedBuffer buffer = barStore?.RecordDepth(depth) as SharedBuffer;
                if (buffer == null)
                    return;

                // Bars are populated before the lastTicks and chart checks, so depth data is
                // stored even when no redraw follows.
                PopulateBars(buffer, -1);
                if (CandlesParameters.Ⴜ(ref lastTicks, 736, 'ʖ') < 1L)
                    return;

                if (!(Chart?.ႤႠႤ?.ႭႭ()).GetValueOrDefault())
                    return;
                Chart.Update();
            }
            catch (Exception e)
            {
                Chart?.ႠႷႼ(e);
            }
        }

        /// <summary>
        /// Draws nothing for Point and Figure, Renko or Kagi styles. It also returns early if the
        /// device, chart, context or primary series is missing.
        /// </summary>
        private void DrawBars(D2DGraphics device)
        {
            if (device == null) return;
            if (!IsFilled) return;
            if (Chart == null) return;
            if (base.GetContext() == null) return;
            if (PrimarySeries() == null) return;

            if (Chart.ႤႠႨ == PriceStyleEnum.psPointAndFigure) return;
            if (Chart.ႤႠႨ == PriceStyleEnum.psRenko) return;
            if (Chart.ႤႠႨ == PriceStyleEnum.psKagi) return;

            double x = Chart.ႷႠႳ() - LineSegment.GetBarCount<BarSerieInterface>(PrimarySeries(), 'Ȏ', 'ɝ');
            int period = 0;
            double lastX = Chart.XPixelFromPeriod((int)x, false);

            DateTime date = default;
            double open = 0, high = 0, low = 0, close = 0, volume = 0;
            PriceStyleParametersSerialization.Ⴀ<BarSerieInterface>(PrimarySeries(), Chart.ႤႰႰ, ref date, ref open, ref high, ref low, ref close, ref volume, 'ȴ', 533);
            // Converts the first visible bar's average and discards the result, before the loop
            // starts converting its own values.
            base.ConvertCoordinate((open + high + low + close) * 0.25);

            for (int bar = Chart.ႤႰႰ; bar != Chart.ႤႤႣ; bar++)
            {
                period++;
                PriceStyleParametersSerialization.Ⴀ<BarSerieInterface>(PrimarySeries(), bar, ref date, ref open, ref high, ref low, ref close, ref volume, 'ʓ', 690);
                // The marker is placed at the mean of open, high, low and close, and bars where
                // that mean is zero are skipped.
                double average = (open + high + low + close) * 0.25;
                if (DateConversionExtensions.IsZero(average))
                    continue;

                x = Chart.XPixelFromPeriod(period, false) - 3d;
                // lastX becomes x + 8 after each square, so the next square needs x at least 98
                // pixels further right. For example, a square at x = 100 sets lastX to 108, and
                // the next one is drawn only when x ≥ 198.
                if (!(x - lastX >= 90d))
                    continue;

                double y = base.ConvertCoordinate(average) - 3d;
                lastX = x + 8d;
                device.FillRectangle((float)x, (float)y, 8f, 8f, CandlesFootprintImbalanceAborptionParameters.ႭႳ(192, 255, 255, 255, 36, 10));
            }
        }

        /// <summary>
        /// Looks up the label for the chart's ႤႠႷ overlay in chartHost.Ⴃ and returns null when no
        /// entry exists. A null overlay is looked up under VolumeOverlay's default value.
        /// </summary>
        private AreaSeriesPointLabel GetOverlayState()
        {
            AxisScaleCalculator context = base.GetContext();
            VolumeOverlay? overlay = context?.Chart?.ႤႠႷ;
            AreaSeriesPointLabel label;
            if (!chartHost.Ⴃ.TryGetValue(overlay.GetValueOrDefault(), out label))
                label = null;
            return label;
        }
    }
}
