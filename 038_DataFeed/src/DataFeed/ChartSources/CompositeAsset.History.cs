/*
 * Turns a multi-asset selection into one per-asset chart source for each asset, then builds a
 * combined bar series once every one of those sources has bars. ApplySelection stops the streams,
 * clears the per-asset sources and the market depth, and rebuilds them. It restarts streams only
 * if they were running before. PublishBars is the point where the sources come together: it waits
 * for all per-asset bars before building the combined series. Ticks and market-depth updates both
 * lead to PlaceComboOrders.
 */
using System;
using System.Collections.Generic;
using App.Charting;
using calneVo;

namespace DataFeed.ChartSources
{
    public partial class CompositeAsset : IChartSource
    {
        private void ApplySelection(MultipleAssetsChartSelection definition)
        {
            // Any exception is logged and not rethrown, so whatever state changed before it stays
            // as it is.
            try
            {
                // An equal selection only updates the price type and leaves the streams and assets
                // untouched.
                if (definition != null && definition.IsEqual(selection, false))
                {
                    SetProfitLossPriceType(definition.PriceType);
                    return;
                }

                // Read before StopStreams so the result still reflects the state before the
                // rebuild; streams restart below only when this returned true.
                bool value = CheckStreamsIdle();
                StopStreams();
                ClearAssetCounts();
                selection = definition;
                if (selection != null)
                {
                    Name = selection.Name;
                    if (selection.Assets != null)
                    {
                        // Computed once, so every asset's filter window uses the same calendar
                        // date, which is today at midnight.
                        DateTime dateTime = DateTime.Now.Date;
                        foreach (KeyValuePair<ChartSourceAssetElement, QuantityAmountSelection> asset in selection.Assets)
                        {
                            // The type test is false for a null key, so null keys are skipped.
                            if (!(asset.Key is ChartSourceAssetElement))
                            {
                                continue;
                            }

                            QuantityAmountSelection quantityAmountSelection = asset.Value;
                            if (quantityAmountSelection == null)
                            {
                                continue;
                            }

                            // Twice the selection's bar count is requested per asset, for example
                            // 100 becomes 200.
                            var chartSelection = new ChartSelection
                            {
                                SymbolSelection = asset.Key.DataSymbol,
                                BarsCount = 2 * selection.BarsCount,
                                Periodicity = selection.Timeframe.Periodicity,
                                Interval = selection.Timeframe.Interval
                            };
                            var chartSelection2 = chartSelection;
                            if (asset.Key.FilterData)
                            {
                                chartSelection2.FilterData = true;
                                // The window is today's date plus the asset's time of day, for
                                // example a FromTime of 09:30 gives 09:30 today.
                                chartSelection2.FilterDataFrom = dateTime + asset.Key.FromTime;
                                chartSelection2.FilterDataTo = dateTime + asset.Key.ToTime;
                            }
                            else
                            {
                                chartSelection2.FilterData = false;
                            }

                            SingleAssetChartSource singleAsset = new SingleAssetChartSource(chartSelection2, asset.Key.OrdersSymbol);
                            if (singleAsset != null)
                            {
                                singleAsset.ApplySelection(quantityAmountSelection);
                                // The count is set to 0 for a new source and reset to 0 for an
                                // existing one.
                                assetCounts.AddOrUpdate(singleAsset, 0, (SingleAssetChartSource src, int score) => 0);
                            }
                        }
                    }
                }

                // Depth restarts as five empty rows and counts as unavailable until
                // RefreshAfterDepth runs.
                marketDepth = new MarketDepth
                {
                    NumRows = 5,
                    SymbolSelection = null
                };
                marketDepth.FillWithEmptyValues(marketDepth.NumRows);
                depthAvailable.Value = false;
                if (value)
                {
                    StartStreams();
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        public override BarSerie GetBars()
        {
            return barSeries.Value;
        }

        public override bool IsLoading()
        {
            return isBusy.Value;
        }

        /// <summary>
        /// Both history methods always return false and do nothing with the list.
        /// </summary>
        public override bool SaveHistory(ref List<Bar> bars)
        {
            return false;
        }

        public override bool SetHistoricalDataFromList(List<Bar> bars)
        {
            return false;
        }

        private void PublishBars(Guid id, BarSerie bs)
        {
            try
            {
                // Returns at the first per-asset source without bars, so the combined series is
                // built only once all of them have bars. If there are no sources, it is built at
                // once.
                foreach (SingleAssetChartSource key in assetCounts.Keys)
                {
                    if (!(key is SingleAssetChartSource))
                    {
                        continue;
                    }

                    if (key.GetBars() == null)
                    {
                        return;
                    }
                }

                InitializeBars();
                // Busy is cleared before the event fires, so listeners already see loading as
                // finished.
                isBusy.Value = false;
                FireOnDataAvailable(AssetId, barSeries.Value);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        private void ProcessTick(Guid id, Tick t, int qAmount)
        {
            try
            {
                foreach (SingleAssetChartSource key in assetCounts.Keys)
                {
                    // A tick from any tracked source sets the cancel flag. PlaceComboOrders runs
                    // whether or not a match is found.
                    if (key != null && key.GetID() == id)
                    {
                        orderParameters.IsCancelled.Value = true;
                        break;
                    }
                }

                PlaceComboOrders();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        private void RefreshAfterDepth(MarketDepth newDepth)
        {
            // This is the only place depth is marked available. ApplySelection resets it to false.
            depthAvailable.Value = true;
            RefreshMarketDepth();
            PlaceComboOrders();
        }

        private void InitializeBars()
        {
            try
            {
                if (selection == null || selection.Timeframe == null)
                {
                    return;
                }

                BarSerie series = BuildBarSerie();
                // The predicate is always true, so any existing series is replaced
                // unconditionally.
                barSeries.TestAndSet(b => true, b => series);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }
    }
}
