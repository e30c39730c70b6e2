/*
 * Produces readable text and a key for a pair from the symbol selections of its two legs, AssetA
 * and Actions. The static timer callback UpdateAllPairs works in three passes over a copy of
 * InstanceCounts. The first pass filters the pairs, recalculates the eligible ones and gathers
 * their leg signal handles. The second pass passes each handle to ResetWaitHandle, then runs each
 * ready pair's redraw handler and trade state machine, which add to one shared pending-order
 * dictionary. The third pass hands that dictionary to RefreshPendingOrders, zeroes the next-trade
 * quantities and re-arms RefreshTimer.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using App.Charting;
using calneVo;
using zalneBex;
using DataFeed;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms.MainForm;
namespace lorriTix
{
    public partial class CointegrationPair: IDisposable
    {
        public override string ToString()
        {
            try
            {
                // Each leg is added only when its whole selection chain is non-null, so a pair
                // with one missing leg yields just the other name, and a pair with neither yields
                // whatever StringListJoin returns for an empty list.
                var parts = new List<string>();
                if (AssetA != null) {
                    if (AssetA.selection != null) {
                        if (AssetA.selection.SymbolSelection != null) {
                            parts.Add(lorriTix.Resources.Forms.MainForm.Common_it.GetSymbolName(AssetA.selection.SymbolSelection, 633, 620));
                        }
                    }
                }
                if (Actions != null) {
                    if (Actions.selection != null) {
                        if (Actions.selection.SymbolSelection != null) {
                            parts.Add(lorriTix.Resources.Forms.MainForm.Common_it.GetSymbolName(Actions.selection.SymbolSelection, 123, 110));
                        }
                    }
                }
                return parts.StringListJoin(", ");
            }
            catch (Exception ex)
            {
                // Any failure while building the text is logged, and an empty string is returned,
                // so ToString never throws.
                Logger.Overspread.Error(ex);
                return string.Empty;
            }
        }

        private string GetSymbolKey()
        {
            try {
                // Any null link in either leg's chain gives an empty key rather than a partial
                // one.
                if (AssetA == null) {
                    return string.Empty;
                }
                else if (AssetA.selection == null) {
                    return string.Empty;
                }
                else if (AssetA.selection.SymbolSelection == null) {
                    return string.Empty;
                }
                else if (Actions == null) {
                    return string.Empty;
                } else if (Actions.selection == null) {
                    return string.Empty;
                }
                else if (Actions.selection.SymbolSelection == null) {
                    return string.Empty;
                }
                else {
                    // The two sides are built differently: the first goes through
                    // GetSymbolIdentifier, while the second uses the Identifier property directly,
                    // joined by " - ".
                    return lorriTix.Resources.Controls.ctlSpreadViewStatistical.GetSymbolIdentifier(AssetA.selection.SymbolSelection, '½', 'ñ') + " - " + Actions.selection.SymbolSelection.Identifier;
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
                return string.Empty;
            }
        }

        private static void UpdateAllPairs(object state)
        {
            try
            {
                var now = DateTime.UtcNow;
                // Enumerating a copy means entries added to or removed from InstanceCounts during
                // the pass do not disturb this loop.
                var snapshot = new Dictionary<CointegrationPair, int>(InstanceCounts);
                var readyPairs = new List<CointegrationPair>();
                var signals = new List<ManualResetEvent>();
                foreach (var tuple in snapshot)
                {
                    if (tuple.Key == null) {
                        continue;
                    }
                    if (tuple.Key.IsStatic) {
                        continue;
                    }

                    if (tuple.Key.AssetsActions?.TradesA != null && tuple.Key.AssetA?.barSeries != null) {
                        // The last bar is one less than the value from GetSeriesCount. If that
                        // value is 50, lastBarA is 49, so a recorded trade at bar 49 or later
                        // skips the pair. A trade at 48, or a negative value, lets it continue.
                        var lastBarA = ctlSpreadViewStrategy_it.GetSeriesCount(tuple.Key.AssetA.barSeries, 'Ͼ', 991) - 1;
                        var tradeBarA = tuple.Key.AssetsActions.TradesA.GetMaxLegValue();
                        if (tradeBarA >= 0 && tradeBarA >= lastBarA) {
                            continue;
                        }
                    }

                    if (tuple.Key.AssetsActions?.TradesB != null && tuple.Key.Actions?.barSeries != null) {
                        var lastBarB = ctlSpreadViewStrategy_it.GetSeriesCount(tuple.Key.Actions.barSeries, 'ʠ', 641) - 1;
                        var tradeBarB = tuple.Key.AssetsActions.TradesB.GetMaxLegValue();
                        if (tradeBarB >= 0 && tradeBarB >= lastBarB) {
                            continue;
                        }
                    }

                    // An exception for one pair is logged, and only that pair is dropped from
                    // readyPairs, so the rest of the pass still runs.
                    try {
                        var elapsed = lorriTix.Resources.Controls.ctlSpreadViewTechnical.GetTimeSpanBetween(now, tuple.Key.LastUpdate.Value, 949, 'ς');
                        // The pair is processed only when the elapsed value since LastUpdate is
                        // strictly greater than PairState.RowIndex. An equal value still skips it.
                        if (!(Resources.Controls.ctlSpreadViewStatistical.GetTotalMilliseconds(ref elapsed, 'Ũ', 298) > tuple.Key.PairState.RowIndex)) {
                            continue;
                        }
                        if (!SpreadUtilities.IsPriceValid(tuple.Key.AssetALastPrice, 873, 'ʹ')) {
                            continue;
                        }
                        if (!SpreadUtilities.IsPriceValid(tuple.Key.AssetBLastPrice, 839, '͚')) {
                            continue;
                        }
                        tuple.Key.TryRecalculate();
                        if (tuple.Key.AssetA != null && tuple.Key.AssetA.signal != null) {
                            // Legs of different pairs can share a handle, so the Contains check
                            // keeps each handle in the list once.
                            if (!signals.Contains(tuple.Key.AssetA.signal)) {
                                signals.Add(tuple.Key.AssetA.signal);
                            }
                        }
                        if (tuple.Key.Actions != null && tuple.Key.Actions.signal != null)
                        {
                            if (!signals.Contains(tuple.Key.Actions.signal))
                            {
                                signals.Add(tuple.Key.Actions.signal);
                            }
                        }
                        readyPairs.Add(tuple.Key);
                        SpreadChartControl4.YieldAndCheck(854, 880);
                    }
                    catch (Exception ex) {
                        Logger.Overspread.Error(ex);
                    }
                }

                foreach (var signal in signals)
                {
                    if (signal == null) {
                        continue;
                    }
                    CointegrationMonitorView.ResetWaitHandle<EventWaitHandle>(signal, 245, 227);
                }

                // The time is read again after recalculation, so LastUpdate records when the trade
                // pass ran, not when the pass began.
                now = DateTime.UtcNow;
                var pendingOrders = new ConcurrentDictionary<SymbolSelection, List<Cointegration.PairOrder>>();
                foreach (var tuple in readyPairs)
                {
                    tuple.redrawHandler?.Invoke(tuple);
                    // Every ready pair adds to the same dictionary, which is then handled once by
                    // RefreshPendingOrders after all pairs have run.
                    tuple.RunTradeStateMachine(ref pendingOrders);
                    tuple.LastUpdate.Value = now;
                }

                RefreshPendingOrders(ref pendingOrders);
                foreach (var tuple in readyPairs)
                {
                    if (tuple.AssetsActions == null)
                    {
                        continue;
                    }
                    if (tuple.AssetsActions.Data == null) {
                        continue;
                    }

                    // These quantities are cleared after the pending orders are refreshed, so
                    // every ready pair that has Data starts the next pass at zero.
                    tuple.AssetsActions.Data.RealMarketNextTradeAssetAQty = 0;
                    tuple.AssetsActions.Data.RealMarketNextTradeAssetBQty = 0;
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
            // This sits in its own try, so the timer is re-armed even when the pass above failed.
            // With a period of -1, the timer fires once after 1000 ms, so the next pass begins
            // only after this one has ended.
            try {
                RefreshTimer.Change(1000, -1);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

    }
}
