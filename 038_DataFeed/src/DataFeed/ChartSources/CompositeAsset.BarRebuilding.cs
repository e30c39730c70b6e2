/*
 * Merges the latest bars of several weighted legs into one composite bar series, then copies the
 * current real-time snapshot into the top level of the market depth. RebuildBars has the
 * TimerCallback shape and pauses RefreshTimer while it runs. Its finally block clears
 * orderParameters.HasNewData and re-arms the timer, so every exit does this, including early
 * returns and logged exceptions. When the date check passes for every leg in assetCounts, it
 * appends a new composite bar dated orderParameters.LastBarDate; otherwise it rewrites the
 * composite's last bar in place. Each leg's prices are weighted by its selection times its
 * multiplier.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace DataFeed.ChartSources
{
    public partial class CompositeAsset : IChartSource
    {
        /// <summary>
        /// The state argument is not read; all inputs come from instance fields such as
        /// assetCounts, barSeries, orderParameters and marketDepth.
        /// </summary>
        private void RebuildBars(object state)
        {
            // Times the run so the finally block can subtract the elapsed time from the 350 ms
            // refresh period.
            var watch = new System.Diagnostics.Stopwatch();
            watch.Restart();
            try
            {
                // Stopping the timer first means no further timer callbacks are scheduled while
                // this run works; the finally block always restarts it.
                RefreshTimer?.Change(Timeout.Infinite, Timeout.Infinite);
                // Nothing is rebuilt unless the new-data flag reads true; the return still passes
                // through the finally block.
                if (!FrmOrderConfirmation.ReadBool(orderParameters.HasNewData, 26, 126))
                {
                    return;
                }

                BarSerie compositeBarSerie = barSeries.Value;
                // An empty or missing composite series is never extended, because the else branch
                // needs an existing last bar to update.
                if (compositeBarSerie == null || Resources.ctlOrderManager.GetBarCount(compositeBarSerie, '\u0336', 793) < 1)
                {
                    return;
                }

                // Counts the legs whose last bar date passes the comparison against
                // orderParameters.LastBarDate; legs with no bars are skipped and never counted.
                var updatedLegs = 0;
                foreach (var item in assetCounts)
                {
                    var bars = item.Key?.GetBars();
                    if (bars == null || Resources.ctlOrderManager.GetBarCount(bars, '\u03d2', 1021) < 1)
                    {
                        continue;
                    }

                    if (Properties.Resources.CompareDateTimes(DataFeedUI.TextBoxPriceControl.GetBarLastDateTime(bars, 284, '\u0106'), orderParameters.LastBarDate, 841, 837))
                    {
                        updatedLegs++;
                    }
                }

                // A leg with no bars is never counted, so any empty leg forces the in-place update
                // branch instead of a new bar.
                if (updatedLegs == assetCounts.Count)
                {
                    // Running selection starting from DateTime.MinValue, so the first non-empty
                    // leg always sets lastBarDate and later legs replace it only when the
                    // comparison holds.
                    var lastBarDate = DateTime.MinValue;
                    foreach (var item in assetCounts)
                    {
                        var bars = item.Key?.GetBars();
                        if (bars == null || Resources.ctlOrderManager.GetBarCount(bars, '\u0149', 358) < 1)
                        {
                            continue;
                        }

                        var lastDate = DataFeedUI.TextBoxPriceControl.GetBarLastDateTime(bars, 937, '\u03b3');
                        if (Properties.Resources.CompareDateTimes(lastDate, lastBarDate, 867, 879))
                        {
                            lastBarDate = lastDate;
                        }
                    }

                    // Steps orderParameters.LastBarDate through AlignToTimeframe repeatedly while
                    // the comparison with the legs' chosen date holds; this date becomes the new
                    // composite bar's time stamp.
                    while (ctlInfoFutureBlock.CompareDates(orderParameters.LastBarDate, lastBarDate, 12, 105))
                    {
                        orderParameters.LastBarDate = AlignToTimeframe(orderParameters.LastBarDate);
                    }

                    double open = 0;
                    double high = 0;
                    double low = 0;
                    double close = 0;
                    double volume = 0;
                    long openInterest = 0;
                    foreach (var item in assetCounts)
                    {
                        var mainInstrument = item.Key;
                        var bars = mainInstrument?.GetBars();
                        if (bars == null || Resources.ctlOrderManager.GetBarCount(bars, '\u0099', 182) < 1)
                        {
                            continue;
                        }

                        // A leg with a zero selection is left out of the sums.
                        if (mainInstrument.GetSymbolSelection() == 0)
                        {
                            continue;
                        }

                        var lastRecord = SecurityTypeExtensions.GetLastBar(bars, '\u00d7', 191);
                        if (lastRecord == null)
                        {
                            continue;
                        }

                        // Signed weight for this leg; its absolute value is used for volume and
                        // open interest so that short legs still add to them.
                        var openXmultiplication = mainInstrument.GetSymbolSelection() * mainInstrument.GetMultiplier();
                        var absoluteMultiplication = Math.Abs(openXmultiplication);

                        var barDate = default(DateTime);
                        double barOpen = 0;
                        double barHigh = 0;
                        double barLow = 0;
                        double barClose = 0;
                        double barVolume = 0;
                        long barOpenInterest = 0;
                        Resources.ctlOrderManager.ReadBarValues(lastRecord, ref barDate, ref barOpen, ref barHigh, ref barLow, ref barClose, ref barVolume, ref barOpenInterest, 182, 156);

                        open += barOpen * openXmultiplication;
                        // A negative weight reverses price order, so high and low are swapped
                        // before scaling. Example: leg A weight 2 with O10 H12 L9 C11, leg B
                        // weight -1 with O5 H6 L4 C5.5 gives open 15, high 24-4=20, low 18-6=12,
                        // close 16.5.
                        if (mainInstrument.GetSymbolSelection() < 0)
                        {
                            Swap(ref barHigh, ref barLow);
                        }
                        high += barHigh * openXmultiplication;
                        low += barLow * openXmultiplication;
                        close += barClose * openXmultiplication;
                        volume += barVolume * absoluteMultiplication;
                        // Open interest is scaled through ScaleValue and cast to long, so any
                        // fractional part of each leg's contribution is truncated before summing.
                        openInterest += (long)IChartSourceAssetsSettingsControl.ScaleValue(barOpenInterest * absoluteMultiplication, 392, '\u01e8');
                    }

                    // Taking the max and min over all four prices ensures high is never below open
                    // or close and low is never above them.
                    var values = new[] { open, high, low, close };
                    high = values.Max();
                    low = values.Min();

                    var newBar = new Bar(orderParameters.LastBarDate, open, high, low, close, volume, openInterest);
                    // The new bar is appended first so the count passed to the bar-close event
                    // includes it.
                    OrderSideStringConverter.AppendBar(compositeBarSerie, newBar, '\u00d9', 173);
                    FireOnBarClose(AssetId, Resources.ctlOrderManager.GetBarCount(compositeBarSerie, '\u0185', 426));
                    FireOnNewQuote(AssetId, null, 2);
                }
                else
                {
                    // Update path: the composite's current last bar is widened with the legs'
                    // latest in-range bars rather than replaced.
                    var openItem = SecurityTypeExtensions.GetLastBar(compositeBarSerie, '\u03ca', 930);
                    if (openItem == null)
                    {
                        return;
                    }

                    double open = 0;
                    double high = 0;
                    double low = 0;
                    double close = 0;
                    double volume = 0;
                    long openInterest = 0;
                    foreach (var item in assetCounts)
                    {
                        var mainInstrument = item.Key;
                        var bars = mainInstrument?.GetBars();
                        if (bars == null || Resources.ctlOrderManager.GetBarCount(bars, 'w', 88) < 1)
                        {
                            continue;
                        }

                        if (mainInstrument.GetSymbolSelection() == 0)
                        {
                            continue;
                        }

                        // Here each leg supplies its last bar that passes IsBarWithinRange, not
                        // simply its last bar.
                        var lastRecord = bars.GetLastItem(IsBarWithinRange);
                        if (lastRecord == null)
                        {
                            continue;
                        }

                        var openXmultiplication = mainInstrument.GetSymbolSelection() * mainInstrument.GetMultiplier();
                        var absoluteMultiplication = Math.Abs(openXmultiplication);

                        var barDate = default(DateTime);
                        double barOpen = 0;
                        double barHigh = 0;
                        double barLow = 0;
                        double barClose = 0;
                        double barVolume = 0;
                        long barOpenInterest = 0;
                        Resources.ctlOrderManager.ReadBarValues(lastRecord, ref barDate, ref barOpen, ref barHigh, ref barLow, ref barClose, ref barVolume, ref barOpenInterest, 337, 379);

                        open += barOpen * openXmultiplication;
                        if (mainInstrument.GetSymbolSelection() < 0)
                        {
                            Swap(ref barHigh, ref barLow);
                        }
                        high += barHigh * openXmultiplication;
                        low += barLow * openXmultiplication;
                        close += barClose * openXmultiplication;
                        volume += barVolume * absoluteMultiplication;
                        openInterest += (long)IChartSourceAssetsSettingsControl.ScaleValue(barOpenInterest * absoluteMultiplication, 188, '\u00dc');
                    }

                    var itemDate = default(DateTime);
                    double itemOpen = 0;
                    double itemHigh = 0;
                    double itemLow = 0;
                    double itemClose = 0;
                    double itemVolume = 0;
                    long itemOpenInterest = 0;
                    Resources.ctlOrderManager.ReadBarValues(openItem, ref itemDate, ref itemOpen, ref itemHigh, ref itemLow, ref itemClose, ref itemVolume, ref itemOpenInterest, 697, 659);

                    // High and low span both the existing composite bar and the freshly summed
                    // values, so an update can widen the bar's range but never narrow it.
                    var values = new[] { itemOpen, itemHigh, itemLow, itemClose, open, high, low, close };
                    high = values.Max();
                    low = values.Min();

                    // Volume and open interest never decrease within the bar: the larger of the
                    // stored and recomputed values is kept.
                    if (volume < itemVolume)
                    {
                        volume = itemVolume;
                    }

                    if (openInterest < itemOpenInterest)
                    {
                        openInterest = itemOpenInterest;
                    }
                    // The stored bar keeps its own date but takes the newly computed open and
                    // close.
                    SecurityTypeExtensions.SetBarValues(openItem, itemDate, open, high, low, close, volume, openInterest, '\u036c', 858);
                    FireOnNewQuote(AssetId, null, 1);
                }

                // The market depth step is skipped when this flag reads true, and when the depth
                // or either side's collection is missing.
                if (FrmOrderConfirmation.ReadBool(depthAvailable, 560, 596))
                {
                    return;
                }

                if (marketDepth == null)
                {
                    return;
                }

                if (marketDepth.AskOrders == null)
                {
                    return;
                }

                if (marketDepth.BidOrders == null)
                {
                    return;
                }

                // Without a snapshot tick there is nothing to copy into the depth levels.
                Tick tick = GetRealTimeSnapshot();
                if (tick == null)
                {
                    return;
                }

                // Tracks whether any level changed so the depth update event fires only on a real
                // change.
                var modified = false;
                if (!marketDepth.AskOrders.TryGetValue(0, out MarketDepthItem bestAskOrder))
                {
                    bestAskOrder = null;
                }
                if (!marketDepth.BidOrders.TryGetValue(0, out MarketDepthItem bestBidOrder))
                {
                    bestBidOrder = null;
                }
                // Missing level-0 entries on either side are created and stored, so later runs
                // find them and update them in place.
                if (bestAskOrder == null)
                {
                    bestAskOrder = new MarketDepthItem(marketDepth);
                    marketDepth.AskOrders.AddOrUpdate(0, bestAskOrder, (index, order) => bestAskOrder);
                }
                if (bestBidOrder == null)
                {
                    bestBidOrder = new MarketDepthItem(marketDepth);
                    marketDepth.BidOrders.AddOrUpdate(0, bestBidOrder, (index, order) => bestBidOrder);
                }

                if (bestAskOrder != null)
                {
                    var bestAskPrice = bestAskOrder.Price;
                    if (IsValidPrice(tick.AskPrice))
                    {
                        // The price is replaced when the stored price is invalid or differs from
                        // the tick by more than double.Epsilon, which means any difference at all.
                        if (!IsValidPrice(bestAskPrice) || Math.Abs(bestAskPrice - tick.AskPrice) > double.Epsilon)
                        {
                            bestAskOrder.Price = tick.AskPrice;
                            modified = true;
                        }
                    }

                    // A zero tick size leaves the stored size unchanged, so the last nonzero size
                    // is kept.
                    if (Math.Abs(tick.AskSize) > double.Epsilon)
                    {
                        bestAskOrder.Size = tick.AskSize;
                        modified = true;
                    }
                }

                if (bestBidOrder != null)
                {
                    var bestBidPrice = bestBidOrder.Price;
                    if (IsValidPrice(tick.BidPrice))
                    {
                        if (!IsValidPrice(bestBidPrice) || Math.Abs(bestBidPrice - tick.BidPrice) > double.Epsilon)
                        {
                            bestBidOrder.Price = tick.BidPrice;
                            modified = true;
                        }
                    }

                    if (Math.Abs(tick.BidSize) > double.Epsilon)
                    {
                        bestBidOrder.Size = tick.BidSize;
                        modified = true;
                    }
                }

                // When neither price nor size changed on either side, no depth event is raised.
                if (!modified)
                {
                    return;
                }
                FireOnUpdateMarketDepth(marketDepth);
            }
            catch (Exception error)
            {
                // Errors are logged and swallowed; the finally block still reschedules the timer,
                // so one failed run does not stop later refreshes.
                zalneBex.Logger.Main.Error(error);
            }
            finally
            {
                // Cleared on every exit, so data that arrives during this run sets the flag again
                // for the next run.
                orderParameters.HasNewData.Value = false;
                watch.Stop();
                // Keeps runs about 350 ms apart from start to start: a 120 ms run waits 230 ms.
                var waitMilliseconds = 350 - (int)watch.ElapsedMilliseconds;
                // A run that took 350 ms or more waits a full 350 ms, because a zero or negative
                // due time would fire at once or be rejected.
                if (waitMilliseconds <= 0)
                {
                    waitMilliseconds = 350;
                }

                // The same value is used as due time and period, but the next run stops the timer
                // again on entry.
                RefreshTimer?.Change(waitMilliseconds, waitMilliseconds);
            }
        }
    }
}
