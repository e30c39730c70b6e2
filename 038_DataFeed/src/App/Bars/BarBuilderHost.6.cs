/*
 * Nested helpers of the bar host: ChartSubscription merges incoming bars into its series by
 * interval start and then raises a bars-updated event, while the small holder classes each carry
 * one value and hand it back from a method whose arguments are ignored. RequestState subscribes a
 * selection to a feed, and BarFilter compares bars with a cutoff.
 */
using DataFeed;
using System;
using System.Collections.Generic;

namespace App.Bars
{
	internal sealed partial class BarBuilderHost
	{
		private sealed class HostReference
		{
			public BarBuilderHost Host;

			public HostReference()
			{
			}

			internal BarBuilderHost ResolveHost(string name, BarBuilderHost existing)
			{
				return Host;
			}
		}

		internal sealed partial class ChartSubscription
		{
			/// <summary>
			/// The event fires only when historyEvents is set.
			/// </summary>
			public void RaiseBarsUpdated(int count)
			{
				try
				{
				}
				finally
				{
					historyEvents?.FireOnBarsUpdated(settings.SubscriptionId, count);
				}
			}

			/// <summary>
			/// Calls for another subscription id, or with no series yet, return before the try, so
			/// no event is raised for them.
			/// </summary>
			public void AppendBar(Guid id, DateTime intervalStart, double open, double high, double low, double close, double volume, long numberOfEvents)
			{
				int num = default(int);
				if (id != settings.SubscriptionId)
				{
					return;
				}
				if (settings.Bars == null)
				{
					return;
				}
				int pos = 1;
				try
				{
					// A non-negative position means a bar for this interval start exists and is
					// updated in place; a negative one appends a new bar.
					num = settings.Bars.getPos(intervalStart);
					if (num >= 0)
					{
						(settings.Bars[num] as Bar)?.Update(intervalStart, open, high, low, close, volume, numberOfEvents);
					}
					else
					{
						settings.Bars.Append(new Bar(intervalStart, open, high, low, close, volume, numberOfEvents));
						pos++;
					}
				}
				catch (Exception ex)
				{
					zalneBex.Logger.Main.Error(ex);
				}
				finally
				{
					// Runs even after a logged exception, so the event receives 1 for an update or
					// a failure and 2 for an append.
					RaiseBarsUpdated(pos);
				}
			}

			/// <summary>
			/// A null list leaves the series untouched; the series is created on first load.
			/// </summary>
			public void LoadBars(List<Bar> bars)
			{
				try
				{
					if (bars == null)
					{
						return;
					}
					if (settings.Bars == null)
					{
						settings.Bars = new BarSerie();
					}
					settings.Bars.SetFromList(bars);
				}
				catch (Exception ex)
				{
					zalneBex.Logger.Main.Error(ex);
				}
			}

			public void SetProfitLossPrice(ProfitLossPrice profitLoss)
			{
				settings.ProfitLoss = profitLoss;
			}

			public void SetLastIndex(int batchSize)
			{
				lastIndex = batchSize;
			}
		}

		[Serializable]
		internal sealed class BarTimeSelector
		{
			public static readonly BarTimeSelector Instance;

			public static Func<Bar, DateTime> TimeSelector;

			static BarTimeSelector()
			{
				Instance = new BarTimeSelector();
			}

			public BarTimeSelector()
			{
			}

			internal DateTime SelectBarTime(Bar bar)
			{
				return bar.DateTimeStart;
			}
		}

		private sealed class SeriesContextRef
		{
			public ChartSubscription Context;

			public SeriesContextRef()
			{
			}

			/// <summary>
			/// Both arguments are ignored; the stored Context is returned as is.
			/// </summary>
			internal ChartSubscription ResolveContext(Guid id, ChartSubscription result)
			{
				return Context;
			}
		}

		private sealed class PendingSubscriptionHolder
		{
			public ChartSubscription Context;

			public PendingSubscriptionHolder()
			{
			}

			internal ChartSubscription ProvideContext(Guid id, ChartSubscription result)
			{
				return Context;
			}
		}

		private sealed class RequestState
		{
			public ChartSelection Selection;

			public IDataFeed Feed;

			public RequestState()
			{
			}

			/// <summary>
			/// Feed and Selection must be set first; subscribes to historical data and last quotes,
			/// and a failure is logged, not thrown.
			/// </summary>
			internal void SubscribeSelection()
			{
				try
				{
					Feed.Subscribe(Selection.SymbolSelection, subscribehistorical: true, subscribelastquote: true, null);
				}
				catch (Exception ex)
				{
					zalneBex.Logger.Main.Error(ex);
				}
			}
		}

		private sealed class BarFilter
		{
			public DateTime Cutoff;

			public BarFilter()
			{
			}

			internal bool IsBeforeCutoff(Bar bar)
			{
				// Strictly earlier: a bar starting exactly at Cutoff gives false.
				return bar.DateTimeStart < Cutoff;
			}
		}

		private sealed class EntryHolder
		{
			public ChartSubscription Context;

			public EntryHolder()
			{
			}

			internal ChartSubscription FetchContext(Guid id, ChartSubscription result)
			{
				return Context;
			}
		}
	}
}
