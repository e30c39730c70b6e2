/*
 * Builds per-bar, per-price volume data for the chart from trade records and series bars.
 * BuildTimeLevels maps each trade to a bar index by time, then passes it to UpdateLevelCache,
 * which folds it into that bar's price-keyed buckets by trade direction. ProcessSeries copies
 * buffered and current bar levels into a per-index value cache. StartBackgroundLoad queues RunLoad
 * on a task once its guards pass.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using calneVo;
using DataFeed;

namespace ChartRendering
{
	internal sealed partial class ChartDataLoader : DrawingObject2
	{
		/// <summary>
		/// Builds a one-trade bucket for the direction and merges it into the map at the price key.
		/// A new price stores the bucket as is; an existing price goes through the direction's
		/// merge delegate. A direction not listed in the switch adds nothing.
		/// </summary>
		private static void UpdateLevelCache(ConcurrentDictionary<double, LevelBucket> levels, double price, double volume, TimeAndSalesDirection direction)
		{
			LevelRequest request = new LevelRequest();
			request.Increment = volume;
			if (levels == null)
			{
				return;
			}
			request.Cell = new LevelBucket();
			LevelAggregator aggregator = new LevelAggregator();
			aggregator.Owner = request;
			switch (direction)
			{
			case TimeAndSalesDirection.Unknown:
				// The buy side gets half the volume as returned by the helper, cast to int. The
				// sell side gets the remainder, so the two always sum to the full volume. For
				// example, 7 splits into a buy side of Level and a sell side of 7 minus Level.
				// Each side counts one trade.
				aggregator.Level = (int)StockChartDX.OnPaintEventArgs.Ⴐ(aggregator.Owner.Increment * 0.5, 547, 522);
				aggregator.Step = aggregator.Owner.Increment - aggregator.Level;
				aggregator.Owner.Cell.BuyVolume = aggregator.Level;
				aggregator.Owner.Cell.SellVolume = aggregator.Step;
				aggregator.Owner.Cell.BuyTrades = 1;
				aggregator.Owner.Cell.SellTrades = 1;
				levels.AddOrUpdate(price, aggregator.Owner.Cell, new Func<double, LevelBucket, LevelBucket>(aggregator.FoldLevel));
				break;
			case TimeAndSalesDirection.Sell:
				aggregator.Owner.Cell.SellVolume = aggregator.Owner.Increment;
				aggregator.Owner.Cell.SellTrades = 1;
				levels.AddOrUpdate(price, aggregator.Owner.Cell, new Func<double, LevelBucket, LevelBucket>(aggregator.Owner.AddVolume));
				break;
			case TimeAndSalesDirection.Buy:
				aggregator.Owner.Cell.BuyVolume = aggregator.Owner.Increment;
				aggregator.Owner.Cell.BuyTrades = 1;
				levels.AddOrUpdate(price, aggregator.Owner.Cell, new Func<double, LevelBucket, LevelBucket>(aggregator.Owner.AddOrder));
				break;
			}
		}

		/// <summary>
		/// An index of -1 or below means the last bar of the series.
		/// </summary>
		private void ProcessSeries(BarSeriesBuilder builder, int index = -1)
		{
			if (builder == null)
			{
				return;
			}
			if (index < 0)
			{
				BarSerie series = GetLineStyle();
				// A null series gives a count of 0, so the index becomes -1 and the method
				// returns.
				int count = series == null ? 0 : StockChartDX.VolumeOverlayParameters.Ⴀ<BarSerieInterface>(series, 24, '4');
				index = count - 1;
				if (index < 0)
				{
					return;
				}
			}
			// Gets or creates the value cache for this index. The update delegate is created once
			// into a static field and reused on later calls.
			SmoothedValueCache cache = LayoutsByVolume().AddOrUpdate(index, new SmoothedValueCache(), CachedDelegates.SeriesPointSelector ?? (CachedDelegates.SeriesPointSelector = new Func<int, SmoothedValueCache, SmoothedValueCache>(CachedDelegates.Instance.PassThroughPoint)));
			if (cache == null || cache.GetValueCache() == null)
			{
				return;
			}
			// The casts yield null when the builder returns a different array type; such arrays
			// are skipped by the length checks below.
			DepthLevelState[] bufferedLevels = builder.GetBufferedBars() as DepthLevelState[];
			DepthLevelState[] currentLevels = builder.GetBars() as DepthLevelState[];
			if (bufferedLevels != null && bufferedLevels.Length != 0)
			{
				for (int i = 0; i < bufferedLevels.Length; i++)
				{
					LevelItemState itemState = new LevelItemState();
					itemState.Source = bufferedLevels[i];
					if (itemState.Source == null)
					{
						continue;
					}
					if (!StockChartDX.TradesAndVolumesDisplayItemExtensions.Ⴐ(itemState.Source.Price, 144, '\u008D'))
					{
						continue;
					}
					// Only the level at position 0 sets the cache's state value; every other valid
					// level just adds its volume.
					if (itemState.Source.Position == 0)
					{
						cache.SetStateValue(itemState.Source.Price);
					}
					// A price seen for the first time stores its volume; a repeated price is
					// combined through ResolveTickSize.
					cache.GetValueCache().AddOrUpdate(itemState.Source.Price, itemState.Source.Volume, new Func<double, double, double>(itemState.ResolveTickSize));
				}
			}
			if (currentLevels == null || currentLevels.Length == 0)
			{
				return;
			}
			for (int i = 0; i < currentLevels.Length; i++)
			{
				TradeItemState tradeState = new TradeItemState();
				tradeState.Source = currentLevels[i];
				if (tradeState.Source == null)
				{
					continue;
				}
				if (!StockChartDX.TradesAndVolumesDisplayItemExtensions.Ⴐ(tradeState.Source.Price, 137, '\u0094'))
				{
					continue;
				}
				if (tradeState.Source.Position == 0)
				{
					// Current bars mirror the buffered loop, but position 0 sets the last value,
					// and repeated prices use ResolveFallbackTickSize.
					cache.SetLastValue(tradeState.Source.Price);
				}
				cache.GetValueCache().AddOrUpdate(tradeState.Source.Price, tradeState.Source.Volume, new Func<double, double, double>(tradeState.ResolveFallbackTickSize));
			}
		}

		private void HandleMessage(string message)
		{
		}

		private void StartBackgroundLoad()
		{
			if (GetLineStyle() == null)
			{
				return;
			}
			if (StockChartDX.VolumeOverlayParameters.Ⴀ<BarSerieInterface>(GetLineStyle(), 671, 'ʳ') < 1)
			{
				return;
			}
			if (StockChartDX.Resources.Cursors.Ⴐ<ChartSelection, ChartSelection>(GetTextColor(), null, 'ʝ', '˭'))
			{
				return;
			}
			// RunLoad runs on a task from the factory, so this method returns without waiting for
			// it.
			ChartOverlayBase.GetTaskFactory('ͧ', 887).StartNew(new Action(RunLoad));
		}

		private void BuildTimeLevels()
		{
			List<DateTime> dates = ((BarSerieInterface)GetLineStyle()).GetDateAsList(-1) as List<DateTime>;
			if (dates == null || dates.Count < 1)
			{
				return;
			}
			DateTime referenceDate = SpeedLinesDrawing.ResolveDate(313, 310);
			DateTime firstDate = dates[0];
			DateTime lastDate = dates[dates.Count - 1];
			int period = StockChartDX.IntrabarsVolumeParameters.GroupingTimeFrameEnumExtensions.Ⴈ<ChartSelection>(GetTextColor(), 'χ', 932);
			// A period below 1 is raised to 1 so the time offsets below never use zero or a
			// negative step.
			if (period < 1)
			{
				period = 1;
			}
			bool lastBarOpen = StockChartDX.TPOOptionsReferenceLine.Ⴀ(IndicatorObject.OffsetTime(ref lastDate, period, 48, 28), referenceDate, 476, 485);
			List<TradeRecord> trades = state.cursor.ႣႠ() as List<TradeRecord>;
			if (trades == null || trades.Count < 1)
			{
				return;
			}
			int lastIndex = -1;
			foreach (TradeRecord trade in trades)
			{
				if (trade == null)
				{
					continue;
				}
				DateTime tradeTime = ChartMath.ToLocalTimeValue(ref trade.Timestamp, 973, 941);
				int barIndex = -1;
				if (StockChartDX.SupportResistanceZonesLengthExtensions.Ⴀ(tradeTime, firstDate, 690, 725))
				{
					continue;
				}
				// Trades matching the last bar's test get the final index only when lastBarOpen is
				// true; otherwise they are skipped.
				if (StockChartDX.SupportResistanceZonesLengthExtensions.Ⴀ(tradeTime, lastDate, 340, 316))
				{
					if (lastBarOpen)
					{
						barIndex = dates.Count - 1;
					}
				}
				else
				{
					// The scan resumes at the bar matched for the previous trade, so bars before
					// it are not visited again.
					for (int i = lastIndex >= 0 ? lastIndex : 0; i < dates.Count; i++)
					{
						DateTime barDate = dates[i];
						if (StockChartDX.TPOOptionsReferenceLine.Ⴀ(barDate, tradeTime, 426, 403) && StockChartDX.TPOOptionsReferenceLine.Ⴀ(IndicatorObject.OffsetTime(ref tradeTime, period, 799, 819), barDate, 110, 87))
						{
							barIndex = i;
							break;
						}
					}
				}
				if (barIndex < 0)
				{
					continue;
				}
				lastIndex = barIndex;
				// Gets or creates the price-keyed bucket map for the matched bar; the trade is
				// then folded into it by price and direction.
				ConcurrentDictionary<double, LevelBucket> levels = FootprintsByPrice().AddOrUpdate(barIndex, new ConcurrentDictionary<double, LevelBucket>(), CachedDelegates.VolumeMapFactory ?? (CachedDelegates.VolumeMapFactory = new Func<int, ConcurrentDictionary<double, LevelBucket>, ConcurrentDictionary<double, LevelBucket>>(CachedDelegates.Instance.GetOrCreateVolumeMap)));
				if (levels != null)
				{
					UpdateLevelCache(levels, trade.Price, trade.Quantity, trade.Direction);
				}
			}
		}
	}
}
