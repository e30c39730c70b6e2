/*
 * Serves historical price bars for the feed, both synchronously and through background requests.
 * GetHistory validates the selection, sends tick, contract and weekly periodicities to their own
 * loaders, and downloads the rest through HistoricalDataDownloadTask. That method starts a
 * connection on the thread pool and polls a shared completion flag until it is set or a timeout
 * passes. Downloaded bars then have their timestamps moved to the end of each bar by
 * AdjustHistoryDateTime. Finally, FinalizeHistoricalData trims them to the requested start time or
 * bar count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using calneVo;
using DataFeed;
using Evdalor.Resources;

namespace Evdalor
{
	public partial class Evdalor : IDataFeed
	{
		public List<Bar> GetHistory(ChartSelection Selection, out string Error, Guid HistoryContextID)
		{
			List<Bar> barsList;
			ChartSelection selection;
			Error = string.Empty;
			if (Selection == null)
			{
				Error = ErrorMessages.InvalidSelection;
				return null;
			}
			if (Selection.SymbolSelection == null)
			{
				Error = ErrorMessages.InvalidSymbol;
				return null;
			}
			if (Selection.SymbolSelection == null)
			{
				selection = new ChartSelection(Selection);
				selection.SymbolSelection = Selection.SymbolSelection;
				return GetHistory(selection, out Error, HistoryContextID);
			}
			// Tick-by-tick, contract and weekly requests return here with their own results and
			// errors. Range is refused, and every other periodicity falls through to the generic
			// download below.
			switch (Selection.Periodicity)
			{
			case Periodicity.TickByTick:
				return GetTBTHistoricalData(Selection, out Error, HistoryContextID);
			case Periodicity.Contracts:
				return GetContractsHistoricalData(Selection, out Error, HistoryContextID);
			case Periodicity.Weekly:
				return GetWeeklyHistoricalData(Selection, out Error, HistoryContextID);
			case Periodicity.Range:
				Error = "Periodicity not supported.";
				return null;
			}
			barsList = HistoricalDataDownloadTask(Selection, out Error);
			if (barsList == null)
			{
				Error = "Host is not connected.";
				return null;
			}
			AdjustHistoryDateTime(barsList, Selection.Periodicity, Selection.Interval);
			return FinalizeHistoricalData(barsList, Selection);
		}

		/// <summary>
		/// Returns the new request id at once, before any data exists. FetchHistory runs on the
		/// thread pool, and the caller learns the outcome only through onCompleted.
		/// </summary>
		public Guid GetHistoryAsync(ChartSelection Selection, Guid HistoryContextID, OnGetHistoryAsyncCompletedDelegate onCompleted)
		{
			HistoryRequest request = new HistoryRequest();
			request.Feed = this;
			request.Selection = Selection;
			request.HistoryContextID = HistoryContextID;
			request.onCompleted = onCompleted;
			request.RequestId = Guid.NewGuid();
			Task.Run(new Action(request.FetchHistory));
			return request.RequestId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void StopHistory(Guid id)
		{
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public CtlHistoryParameters GetHistoryParametersControl()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public string GetHistoricalDataFilteredWarningMessage()
		{
			return string.Empty;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public Guid GetImpliedVolatilityHistory(SymbolSelection underlyingSymbol, OnGetImpliedVolatilityHistoryDelegate onComplete)
		{
			ImpliedVolatilityHistoryRequest request = new ImpliedVolatilityHistoryRequest();
			request.onComplete = onComplete;
			request.Feed = this;
			request.RequestId = Guid.NewGuid();
			// The volatility history is never fetched; the request finishes with an empty history
			// on a pool thread, so callbacks still arrive asynchronously.
			Task.Run(new Action(request.CompleteWithEmptyHistory));
			return request.RequestId;
		}

		/// <summary>
		/// Moves each bar's timestamp in place, from its opening time to its closing time;
		/// periodicities without a case below are left unchanged.
		/// </summary>
		private static void AdjustHistoryDateTime(List<Bar> bars, Periodicity periodicity, int interval)
		{
			if (bars == null)
			{
				return;
			}
			if (bars.Count < 1)
			{
				return;
			}
			switch (periodicity)
			{
			case Periodicity.Minutely:
				using (List<Bar>.Enumerator enumerator = bars.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Bar current = enumerator.Current;
						DateTime date = current.Date;
						// Shifts the time forward by the bar length, so a 5-minute bar stamped
						// 09:30 becomes 09:35.
						current.Date = date.AddMinutes(interval);
					}
					break;
				}
			case Periodicity.EOD:
				using (List<Bar>.Enumerator enumerator2 = bars.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						Bar current2 = enumerator2.Current;
						DateTime date2 = current2.Date;
						date2 = date2.Date;
						date2 = date2.AddDays(1.0);
						// Any time of day becomes 23:59:59 on the same day: midnight, plus one
						// day, minus one second.
						current2.Date = date2.AddSeconds(-1.0);
					}
					break;
				}
			case Periodicity.Weekly:
				using (List<Bar>.Enumerator enumerator3 = bars.GetEnumerator())
				{
					DateTime time;
					while (enumerator3.MoveNext())
					{
						Bar current3 = enumerator3.Current;
						time = current3.Date;
						// Walks forward to the next Sunday; a bar already stamped on a Sunday
						// stays on that day. The stamp is then set to 23:59:59 of that Sunday, as
						// for EOD.
						while (time.DayOfWeek != DayOfWeek.Sunday)
						{
							time = time.AddDays(1.0);
						}
						time = time.Date;
						time = time.AddDays(1.0);
						current3.Date = time.AddSeconds(-1.0);
					}
					break;
				}
			default:
			{
				if (periodicity != Periodicity.Second)
				{
					return;
				}
				using (List<Bar>.Enumerator enumerator = bars.GetEnumerator())
				{
					DateTime time;
					while (enumerator.MoveNext())
					{
						Bar current = enumerator.Current;
						time = current.Date;
						current.Date = time.AddMinutes(interval);
					}
				}
				break;
			}
			}
		}

		/// <summary>
		/// A non-minimum FirstBarDateTime takes priority: when it is set, BarsCount is ignored and
		/// every bar at or after that time is kept.
		/// </summary>
		private static List<Bar> FinalizeHistoricalData(List<Bar> bars, ChartSelection selection)
		{
			if (bars == null)
			{
				return null;
			}
			if (selection == null)
			{
				return null;
			}
			if (selection.FirstBarDateTime != DateTime.MinValue)
			{
				// The start time is treated as local time so it compares in the same terms as the
				// bar dates.
				DateTime firstBarDateTime = DateTime.SpecifyKind(selection.FirstBarDateTime, DateTimeKind.Local);
				List<Bar> list = new List<Bar>();
				using (List<Bar>.Enumerator enumerator = bars.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Bar current = enumerator.Current;
						if (!(current.Date < firstBarDateTime))
						{
							list.Add(current);
						}
					}
				}
				bars = list;
				return bars;
			}
			if (bars.Count > selection.BarsCount)
			{
				// If bars arrive oldest first, reversing and taking BarsCount keeps the newest
				// ones. For example, 500 bars with a BarsCount of 300 keep the latest 300. Sort
				// then restores order using Bar's default comparison.
				bars.Reverse();
				bars = bars.Take(selection.BarsCount).ToList();
				bars.Sort();
			}
			return bars;
		}

		private List<Bar> HistoricalDataDownloadTask(ChartSelection Selection, out string Error)
		{
			List<Bar> barsList = null;

			HistoricalDownloadState downloadState = new HistoricalDownloadState();
			downloadState.Feed = this;
			int tickCount = Environment.TickCount;

			downloadState.Selection = Selection;
			Error = string.Empty;
			if (downloadState.Selection == null)
			{
				Error = ErrorMessages.InvalidSelection;
				return null;
			}

			downloadState.m_complete = new ThreadSafeBool(false);
			downloadState.socket = null;
			downloadState.socketError = string.Empty;
			Task.Run(new Action(downloadState.Connect));
			while (!downloadState.m_complete.Value)
			{
				// Because int subtraction wraps, the elapsed time stays correct even if TickCount
				// rolls over. The loop stops after 60 seconds, checking every 20 ms.
				if (Environment.TickCount - tickCount >= 60000)
				{
					downloadState.socketError = ErrorMessages.HistoricalDataHasExpired;
					break;
				}

				Thread.Sleep(20);
			}

			Error = downloadState.socketError;
			// Bars are read before Disconnect is scheduled 100 ms later, so the result is taken
			// while the socket object is still attached.
			barsList = downloadState.socket?.Bars;
			DelayedActions.AddAction(100, new Action(downloadState.Disconnect));
			// A socket or timeout error wins over any bars that were received, and the method then
			// returns null.
			if (!string.IsNullOrEmpty(Error))
			{
				return null;
			}
			if (barsList == null)
			{
				Error = "No historical data received.";
				return null;
			}

			return barsList;
		}
	}
}
