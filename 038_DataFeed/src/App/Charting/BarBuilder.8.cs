/*
 * Merges incoming bar data into a history entry's bar series, replaces that series from a list,
 * and reports changes through the context's event object. AddBarToSeries either updates an
 * existing bar with the same time or appends a newer one, then always notifies listeners. The
 * small holder classes each store one captured value and return it unchanged, ignoring their
 * arguments. One state class subscribes a symbol on a feed, and another compares a bar's time with
 * a start time.
 */
using System;
using System.Collections.Generic;
using zalneBex;
using DataFeed;
using DataFeed.ChartSources;

namespace App.Charting
{
	internal sealed partial class BarBuilder
	{
		internal sealed partial class HistoryEntry
		{
			public void NotifyBarsUpdated(int count)
			{
				// Events is read once into a local, so the null check and the call use the same
				// reference.
				HistoryContextEvents historyContextEvents = Context.Events;
				if (historyContextEvents != null)
				{
					historyContextEvents.FireOnBarsUpdated(SeriesId, count);
				}
			}

			public void AddBarToSeries(Guid seriesId, DateTime time, double open, double high, double low, double close, double volume, long openInterest)
			{
				// Bars tagged with a different series id are ignored, so an entry only changes its
				// own series.
				if (seriesId != SeriesId)
				{
					return;
				}
				if (Series == null)
				{
					return;
				}
				// Count passed to listeners: it stays 1 when a bar is updated in place or nothing
				// changes, and becomes 2 after an append.
				int num = 1;
				try
				{
					// A non-negative index means a bar with this time already exists, so it is
					// updated rather than duplicated.
					int index = ChartSourceAssetsSettingsPanel.FindBarIndexByDate<BarSerieInterface>(Series, time, '\u008A', 181);
					if (index >= 0)
					{
						if (FrmChartOrderQuantity.GetBarAt<BarSerieInterface>(Series, index, 578, 'ɛ') is Bar bar)
						{
							SecurityTypeConverter.UpdateBar<BarInterface>(bar, time, open, high, low, close, volume, openInterest, 449, 477);
						}
					}
					else if (QuantityAmountSelection.IsLaterThan(time, QuantityAmountSelection.GetLastBarTime<BarSerieInterface>(Series, 51, 90), 829, 786))
					{
						((BarSerieInterface)Series).Append(new Bar(time, open, high, low, close, volume, openInterest));
						num++;
					}
				}
				catch (Exception ex)
				{
					Logger.Main.Error(ex);
				}
				finally
				{
					// Runs even when the lookup or the append throws, so listeners are notified
					// after the error is logged.
					NotifyBarsUpdated(num);
				}
			}

			public void SetBars(List<Bar> bars)
			{
				try
				{
					// A null list leaves any existing series untouched.
					if (bars == null)
					{
						return;
					}
					if (Series == null)
					{
						// A missing series is created first, so the list always has a target.
						Series = new BarSerie();
					}
					Series.SetFromList(bars);
				}
				catch (Exception exception)
				{
					Logger.Main.Error(exception);
				}
			}

			public void SetProfitLoss(ProfitLossPrice profitLossPrice)
			{
				Context.ProfitLoss = profitLossPrice;
			}

			public void SetPosition(int position)
			{
				Position = position;
			}
		}

		[Serializable]
		internal sealed class BarTimeSelector
		{
			public static readonly BarBuilder.BarTimeSelector Instance = new BarBuilder.BarTimeSelector();

			public static Func<Bar, DateTime> TimeSelector;

			internal DateTime GetBarTime(Bar bar)
			{
				return MultipleAssetsChartSelection.GetBarTime<BarInterface>(bar, 793, '͖');
			}
		}

		private sealed class ChartHostHolder
		{
			public BarBuilder Host;

			internal BarBuilder ResolveHost(string key, BarBuilder builder)
			{
				// Both arguments are ignored; the stored Host is returned as is.
				return Host;
			}
		}

		private sealed class LoaderHolder
		{
			public BarBuilder.HistoryEntry Loader;

			internal BarBuilder.HistoryEntry ResolveLoader(Guid id, BarBuilder.HistoryEntry entry)
			{
				return Loader;
			}
		}

		private sealed class LoaderRefHolder
		{
			public BarBuilder.HistoryEntry Loader;

			internal BarBuilder.HistoryEntry ResolveLoaderById(Guid id, BarBuilder.HistoryEntry entry)
			{
				return Loader;
			}
		}

		private sealed class HistoryRequestState
		{
			public ChartSelection Selection;

			public IDataFeed Feed;

			internal void SubscribeSymbol()
			{
				try
				{
					// Errors from the feed are logged and not rethrown, so the caller continues.
					Feed.Subscribe(Selection.SymbolSelection, definitionsOnly: true, fullDataLoading: true, null);
				}
				catch (Exception exception)
				{
					Logger.Main.Error(exception);
				}
			}
		}

		private sealed class BarFilterState
		{
			public DateTime StartTime;

			internal bool IsBeforeStart(Bar bar)
			{
				// Strictly earlier only: a bar exactly at StartTime gives false.
				return MultipleAssetsChartSelection.GetBarTime<BarInterface>(bar, 96, '/') < StartTime;
			}
		}

		private sealed class EntryFactory
		{
			public BarBuilder.HistoryEntry Loader;

			internal BarBuilder.HistoryEntry GetLoader(Guid id, BarBuilder.HistoryEntry entry)
			{
				return Loader;
			}
		}
	}
}
