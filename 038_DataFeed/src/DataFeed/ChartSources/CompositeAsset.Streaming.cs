/*
 * Merges the market depth of several single-asset feeds into one composite view and drives those
 * feeds' lifecycle. StartStreams reconfigures each feed from the current selection and hooks its
 * bar, quote and depth events, and StopStreams stops the feeds and clears the cached series and
 * depth. ApplyDepthUpdate folds one leg's depth entry into a shared concurrent dictionary keyed by
 * leg id, scaling its volume by a multiplier. TryCalculateValue reads the last price of the bar
 * series, and CheckStreamsIdle reports whether every feed has base depth.
 */
using calneVo;
using zalneBex;
using App.Charting;
using DataFeed.Resources;
using DataFeed.Resources.Forms;
using DataFeed.Selections;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;

namespace DataFeed.ChartSources
{
	public partial class CompositeAsset : IChartSource
	{
		private static void ApplyDepthUpdate(MarketDepth marketDepth, KeyValuePair<int, MarketDepthItem> leg, ConcurrentDictionary<int, MarketDepthItem> aggregate, int assetCount, double mult)
		{
			try
			{
				if (aggregate == null)
					return;

				int feedIdentifier = leg.Key;
				MarketDepthItem mdpItem = leg.Value;
				if (mdpItem == null)
					return;

				if (feedIdentifier < 0)
					return;

				// Leg ids outside 0 to assetCount inclusive are dropped; with assetCount 3, id 3
				// is kept and id 4 is ignored.
				if (feedIdentifier > assetCount)
					return;

				int direction = 0;
				double volume = 0, price = 0;
				mdpItem.GetValues(ref direction, ref price, ref volume);
				if (!ControlHelper.ValidatePrice(volume, 848, 827))
					return;

				MarketDepthItem compositeMdp = null;
				if (!aggregate.TryGetValue(feedIdentifier, out compositeMdp))
					compositeMdp = null;

				// The new item is both the added value and the update result, so the entry ends up
				// holding the object modified below even if another thread inserted one meanwhile.
				if (compositeMdp == null)
					aggregate.AddOrUpdate(feedIdentifier, compositeMdp = new MarketDepthItem(marketDepth),
						(id, currentCompositeMDP) => compositeMdp);

				if (compositeMdp == null)
					return;

				int compositeDirection = 0;
				double compositeVolume = 0;
				double compositePrice = 0;
				compositeMdp.GetValues(ref compositeDirection, ref compositePrice, ref compositeVolume);
				// Volumes accumulate across legs: a leg volume of 10 with mult 0.5 adds 5, so a
				// composite volume of 20 becomes 25.
				var volumeValue = volume * mult;
				compositeVolume += volumeValue;
				// A composite price that fails the check, as on a fresh item, takes the leg price
				// directly; otherwise the two are combined through RoundToTick.
				if (ControlHelper.ValidatePrice(compositePrice, 905, 994))
					compositePrice = ChartOrderParameters.RoundToTick(compositePrice, price, 723, '\u02A5');
				else compositePrice = price;
				// A zero direction marks an item not yet set, so it takes the leg direction as is.
				if (compositeDirection != 0)
					compositeDirection = ChartMarketOrderParameters.MinOf(compositeDirection, direction, '%', 82);
				else compositeDirection = direction;

				compositeMdp.SetValues(compositeDirection, compositePrice, compositeVolume);
			}
			catch (Exception _e)
			{
				Logger.Main.Error(_e);
			}
		}

		private bool TryCalculateValue(out double assetMult)
		{
			// Set before any check so that every false return leaves NaN in the out value.
			assetMult = double.NaN;
			try
			{
				var series = barSeries.Value;
				if (series == null)
					return false;

				// At least one bar is needed before a last price can be read.
				if (ctlOrderManager.GetBarCount<BarSerieInterface>(series, '\u00C7', 232) < 1)
					return false;

				assetMult = OrderSmartMove.GetLastPriceOf<BarSerieInterface>(series, '\u0372', '\u0332');
				return true;
			}
			catch (Exception ex)
			{
				OrderBracketsInfo.GetMainLogger('\u001A', 3).Error(ex);
				assetMult = double.NaN;
				return false;
			}

		}

		private bool StartStreams()
		{
			var ret = false;
			try
			{
				if (selection == null)
					return ret;

				if (assetCounts == null)
					return ret;

				// Results are AND-combined, so one failed step makes the method return false while
				// the remaining feeds are still configured.
				ret = true;
				SingleAssetSettingsControl.SetThreadSafeValue(isBusy, true, '\u0271', 548);
				foreach (var item in assetCounts)
				{
					if (item.Key is SingleAssetChartSource feedProxy)
					{
						feedProxy.Stop();
						// Twice the selected bar count is requested, so 500 bars become 1000.
						ret &= feedProxy.SetBarsCount(selection.BarsCount * 2);
						ret &= feedProxy.SetTimeFrame(selection.Timeframe);
						ret &= feedProxy.SetProfitLossPriceType(selection.PriceType);
						feedProxy.HistoricalEvents = new HistoryContextEvents();
						feedProxy.HistoricalEvents.OnDataAvailable += PublishBars;
						feedProxy.HistoricalEvents.OnNewQuote += ProcessTick;
						feedProxy.OnUpdateMarketDepth += RefreshAfterDepth;
						ret &= feedProxy.Start();
					}
				}
			}
			catch (Exception ex)
			{
				OrderBracketsInfo.GetMainLogger('\u02C2', 731).Error(ex);
				ret = false;
			}
			return ret;
		}

		private bool StopStreams()
		{
			var ret = false;
			try
			{
				ret = true;
				// A null assetCounts throws here and lands in the catch, returning false.
				foreach (var item in assetCounts)
				{
					if (item.Key is SingleAssetChartSource feedProxy)
					{
						ret &= feedProxy.Stop();
						feedProxy.OnUpdateMarketDepth -= RefreshAfterDepth;
					}
				}
				barSeries.Value = null;
				marketDepth = null;
				SingleAssetSettingsControl.SetThreadSafeValue(orderParameters.IsCancelled, false, '\u02EC', 697);
				// MaxValue marks the timestamp as unset after a stop.
				orderParameters.Timestamp = DateTime.MaxValue;
				return ret;
			}
			catch (Exception ex)
			{
				OrderBracketsInfo.GetMainLogger('\u00F3', 234).Error(ex);
				return false;
			}
		}

		private bool CheckStreamsIdle()
		{
			if (assetCounts == null)
				return false;

			if (assetCounts.Count < 1)
				return false;

			// Keys that are not single-asset feeds are skipped, so a dictionary holding only such
			// keys yields true.
			foreach (var fallbackFixedAssetsID in assetCounts)
			{
				if (fallbackFixedAssetsID.Key is SingleAssetChartSource feed)
				{
					if (!feed.HasBaseMarketDepth())
						return false;
				}
			}

			return true;
		}

		private static void Swap(ref double a, ref double b)
		{
			var c = a;
			a = b;
			b = c;
		}
		public override OrdersFeatures GetSupportedOrdersFeatures()
		{
			return OrdersFeatures.OCO | OrdersFeatures.KIDS;
		}
	}
}
