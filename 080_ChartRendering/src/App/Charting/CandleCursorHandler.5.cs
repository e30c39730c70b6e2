/*
 * Handles live ticks and per-price volume for a chart object. ProcessTick reads the pending tick,
 * fetches a snapshot tick for the selected symbol, copies the rounded price and the trade volume
 * onto it, and may ask the chart to redraw. AddPriceVolume turns the result of GetLayer into a
 * layer index and passes the price and volume to AccumulateLevel, which merges them into that
 * layer's price-keyed dictionary according to trade direction. UpdateIndicators copies panel
 * entries into the per-bar ChartState, and StartRefresh runs Refresh on the thread pool once bars
 * and a selection exist.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using calneVo;
using DataFeed;
using StockChartDX;

namespace App.Charting
{
    internal sealed partial class CandleCursorHandler : ChartDrawingObject
    {
        private void ProcessTick(object a)
        {
            // The result of Set(null) is treated as the pending tick, and anything that is not a
            // Tick ends processing.
            var stateObject = this.lastTick.Set(null);
            if (!(stateObject is Tick))
            {
                return;
            }

            // The selection and its SymbolSelection must both exist, because the snapshot lookup
            // and RoundTick below use them.
            if (((this.ChartSelection()?.SymbolSelection)) == null)
            {
                return;
            }

            var tickFromFeed = (Tick)KagiSeriesRenderer.GetSnapshot(this.ChartSelection().SymbolSelection, 'Ƽ', 456);
            if (tickFromFeed == null)
            {
                this.ReportMessage(PriceAggregator.ResolveEncodedString(1481493976, null, 4));
                return;
            }

            // The tick is rejected only when all six conditions hold together; if any one of them
            // fails, processing continues to the update below.
            if (!CursorController.IsInfinite(OnMouseButtonEventArgs.Ⴃ<Tick>(tickFromFeed, 'ȗ', 597), 'ȅ', 523)
                && !ITextEditorForm.Ⴗ(OnMouseButtonEventArgs.Ⴃ<Tick>(tickFromFeed, 'Ñ', 147), 79, 127)
                && !CursorController.IsInfinite(OnChangeTimeframeArgs.Ⴀ<Tick>(tickFromFeed, 796, '\u0325'), 'B', 76)
                && !ITextEditorForm.Ⴗ(OnChangeTimeframeArgs.Ⴀ<Tick>(tickFromFeed, 599, 'ɮ'), 326, 374)
                && AlertLineDirectionExtensions.Ⴍ(OnMouseButtonEventArgs.Ⴃ<Tick>(tickFromFeed, 'ϻ', 953), 172, '\u00A0') < double.Epsilon
                && AlertLineDirectionExtensions.Ⴍ(OnChangeTimeframeArgs.Ⴀ<Tick>(tickFromFeed, 150, '¯'), 472, 'ǔ') < double.Epsilon)
            {
                this.ReportMessage(Resources.Images.Ⴐ(typeof(ChartDrawingObject), 2, 1336555866, '¨'));
                return;
            }

            // The snapshot is changed in place: its price becomes the pending tick's price rounded
            // by the symbol's RoundTick, and its volume is copied unchanged.
            tickFromFeed.Price = ((this.ChartSelection().SymbolSelection)).RoundTick((stateObject as Tick).Price);
            tickFromFeed.TradeVolume = (stateObject as Tick).TradeVolume;
            // Comparing with true means a null anywhere in this chain skips Update.
            if ((this.Chart?.ႣႭႣ?.ႣႰ()) == true)
            {
                this.Chart.Update();
            }
        }

        private void AddPriceVolume(double a, double b, TimeAndSalesDirection c, bool d)
        {
            this.direction = c;

            // GetLayer must return at least 1. The index is lowered once, and once more when d is
            // false, so 1 with d false gives -1 and is rejected, while 3 with d true gives layer
            // 2.
            int index = this.GetLayer();
            if (index < 1)
            {
                this.ReportMessage(SeriesStatistics.ReadString(null, 1993655755, 4));
                return;
            }

            --index;
            if (!d) --index;
            if (index < 0)
            {
                this.ReportMessage(Resources.Images.Ⴐ(typeof(OrderSide), 3, 1336555833, '^'));
                return;
            }
            
            // The update function returns the existing dictionary, so this works as get-or-add and
            // keeps the volume already stored for a layer.
            var dict = this.GetThickness().AddOrUpdate(index, new ConcurrentDictionary<double, CacheEntry>(),
                (int i, ConcurrentDictionary<double, CacheEntry> existing) =>
                {
                    return existing;
                });

            if (!(dict is ConcurrentDictionary<double, CacheEntry>))
            {
                this.ReportMessage(StringDecoder.DecodeString(309606406, 0, null, 14));
                return;
            }

            AccumulateLevel(dict, a, b, c);
            // ReportMessage has an empty body, so this text is built but discarded, as are all
            // other messages passed to it.
            this.ReportMessage($"Added new footprint, price {a.ToString("0.0########", (IFormatProvider)PanelHost.GetCulture('w', 89))}, volume {b.ToString("0.0###############", (IFormatProvider)PanelHost.GetCulture('Ǥ', 458))}, Direction {c}");
        }

        private static void AccumulateLevel(ConcurrentDictionary<double, CacheEntry> a, double b, double c, TimeAndSalesDirection d)
        {
            // Accumulator holds the volume as Step and the new entry as Result, and
            // BulkAccumulator wraps it so the Unknown-case merge delegate can reach both.
            var state = new Accumulator();

            state.Step = c;
            if (a == null)
            {
                return;
            }

            state.Result = new CacheEntry();

            var state1 = new BulkAccumulator();
            state1.Accumulator = state;

            switch (d)
            {
                case TimeAndSalesDirection.Unknown:
                    // Unknown direction splits the volume across both sides: the rounded half goes
                    // to open and the rest to close, so a volume of 8 gives 4 and 4. The int cast
                    // drops any fraction RoundPrice leaves.
                    state1.StepCount = (int)KagiSeriesRenderer.RoundPrice(state1.Accumulator.Step * 0.5, 'ʦ', 689);
                    state1.Amount = state1.Accumulator.Step - state1.StepCount;
                    state1.Accumulator.Result.SetOpen(state1.StepCount);
                    state1.Accumulator.Result.SetClose(state1.Amount);
                    state1.Accumulator.Result.SetIndex(1);
                    state1.Accumulator.Result.SetCount(1);
                    // A new price key stores Result as it is, and an existing key is merged
                    // through the delegate.
                    a.AddOrUpdate(b, state1.Accumulator.Result, state1.ApplyAccumulation);
                    break;
                case TimeAndSalesDirection.Bid:
                    // Bid volume goes to the close side with a count of 1, while Offer volume goes
                    // to the open side without setting a count.
                    state1.Accumulator.Result.SetClose(state1.Accumulator.Step);
                    state1.Accumulator.Result.SetCount(1);
                    a.AddOrUpdate(b, state1.Accumulator.Result, state1.Accumulator.AddToValue);
                    break;
                case TimeAndSalesDirection.Offer:
                    state1.Accumulator.Result.SetOpen(state1.Accumulator.Step);
                    a.AddOrUpdate(b, state1.Accumulator.Result, state1.Accumulator.AddToVolume);
                    break;
                default:
                    // Any other direction adds nothing.
                    return;
            }
        }

        private void UpdateIndicators(PanelHost a, int b = -1)
        {
            if (a == null)
            {
                return;
            }

            // A negative b defaults to the last bar index (bar count minus one), so having no bars
            // gives -1 and the method returns.
            if (b < 0)
            {
                var v2 = this.Bars();
                b = (v2 == null ? 0 : CandlesFootprintParameters.ႥႤ<BarSerieInterface>(v2, 68, '_')) - 1;
            }

            if (b < 0)
            {
                return;
            }

            // Get-or-add of the ChartState for bar b, which keeps any state already stored for
            // that bar.
            var v3 = this.GetSecondaryColor().AddOrUpdate(b, new ChartState(), (int i, ChartState b1) => { return b1; });
            if (v3 == null)
            {
                return;
            }

            var v4 = v3.GetPages();

            if (v4 == null)
            {
                return;
            }

            // If the editor panel collection is null, nothing is written, even when the other
            // panel collection exists.
            var v6 = a.GetEditorPanels();
            var v7 = a.GetPanels();
            if (v6 != null)
            {
                foreach (var t in v6)
                {
                    var v9 = new IndicatorEntry
                    {
                        Source = t
                    };
                    if (v9.Source == null)
                    {
                        continue;
                    }

                    // Entries whose Price fails this check are skipped.
                    if (!OnRequestAddIndicatorArgs.Ⴐ(v9.Source.Price, 'µ', 'ô'))
                    {
                        continue;
                    }

                    // The entry with index 0 sets the scale factor. Every accepted entry is then
                    // stored by price, using Size for a new key and GetSourceValue to merge into
                    // an existing one.
                    if (v9.Source.Index == 0)
                    {
                        v3.SetScaleFactor(v9.Source.Price);
                    }

                    v3.GetPages().AddOrUpdate(v9.Source.Price, v9.Source.Size, v9.GetSourceValue);
                }
            }
            else
            {
                return;
            }

            if (v7 == null)
            {
                return;
            }

            foreach (var t in v7)
            {
                var v9 = new ComputedValue
                {
                    Source = t
                };
                if (v9.Source == null)
                {
                    continue;
                }

                if (!OnRequestAddIndicatorArgs.Ⴐ(v9.Source.Price, 'ÿ', '¾'))
                {
                    continue;
                }

                // For this second collection, the entry with index 0 sets the offset, and
                // ComputeValue merges values into existing price keys.
                if (v9.Source.Index == 0)
                {
                    v3.SetOffset(v9.Source.Price);
                }

                v3.GetPages().AddOrUpdate(v9.Source.Price, v9.Source.Size, v9.ComputeValue);
            }
        }

        private void ReportMessage(string a)
        {
        }

        private void StartRefresh()
        {
            if (this.Bars() == null)
            {
                return;
            }

            // At least one bar is required, and Refresh then runs unawaited, so an exception
            // thrown by Refresh stays in the discarded task.
            if (CandlesFootprintParameters.ႥႤ<BarSerieInterface>(this.Bars(), 739, '˸') < 1)
            {
                return;
            }

            if (this.ChartSelection() == null)
            {
                return;
            }

            Task.Run((Action)this.Refresh);
        }
    }
}
