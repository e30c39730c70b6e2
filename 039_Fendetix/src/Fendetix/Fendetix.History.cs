/*
 * Handles market-depth unsubscribe and restart, bar history requests and history stops for a data
 * feed backed by a connected client. The depth and subscription methods check the selection and
 * the connection, read per-symbol counts from positionStore, and queue work on
 * positionStore.PendingActions. The restart methods also schedule a second step through
 * DelayedActions after 250 ms. GetHistory picks a bar source by periodicity, trims the bars and
 * converts their dates, and records the caller's context ID in subscriptionIds, subscribing on the
 * client only for the first ID under a key. StopHistory removes an ID and unsubscribes once its
 * list is empty.
 */
using App.Trading;
using calneVo;
using renlaVel;
using zalneBex;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Fendetix
{
	public partial class Fendetix : IDataFeed
	{
		public void UnSubscribeMarketDepth(SymbolSelection Selection)
		{
			InstrumentRemover state = new InstrumentRemover();
			state.Owner = this;
			state.Selection = Selection;
			if (state.Selection == null || string.IsNullOrEmpty(state.Selection.Symbol) || this.client == null || !this.client.IsConnected())
			{
				return;
			}
			state.IsZero = true;
			// A symbol not yet in the map is added with 0, and ComputeLength is not called, so
			// IsZero stays true. For a known symbol, ComputeLength receives the current value and
			// can clear IsZero, which stops the removal from being queued.
			this.positionStore.InstrumentIndexes.AddOrUpdate(state.Selection.Symbol, 0, new Func<string, int, int>(state.ComputeLength));
			if (state.IsZero)
			{
				this.positionStore.PendingActions.Enqueue(new Action(state.RemoveAndLog));
			}
		}

		public void RestartSubscription(SymbolSelection Selection)
		{
			InstrumentQueueWorker state = new InstrumentQueueWorker();
			state.Selection = Selection;
			state.Owner = this;
			if (state.Selection == null || string.IsNullOrEmpty(state.Selection.Symbol) || this.client == null || !this.client.IsConnected())
			{
				return;
			}
			int count;
			// A symbol missing from OrderIdIndexes counts as 0, so the restart goes ahead only
			// when at least one entry is recorded.
			if (!this.positionStore.OrderIdIndexes.TryGetValue(state.Selection.Symbol, out count))
			{
				count = 0;
			}
			if (count < 1)
			{
				return;
			}
			this.positionStore.PendingActions.Enqueue(new Action(state.Process));
			// The second step runs 250 ms after the first one is queued.
			DelayedActions.AddAction(250, new Action(state.EnqueueUpdate));
		}

		public void RestartMarketDepth(SymbolSelection Selection)
		{
			InstrumentEnqueuer state = new InstrumentEnqueuer();
			state.Owner = this;
			state.Selection = Selection;
			if (state.Selection == null || string.IsNullOrEmpty(state.Selection.Symbol) || this.client == null || !this.client.IsConnected())
			{
				return;
			}
			int count;
			// This uses the same rule as RestartSubscription, but the count is read from
			// InstrumentIndexes instead of OrderIdIndexes.
			if (!this.positionStore.InstrumentIndexes.TryGetValue(state.Selection.Symbol, out count))
			{
				count = 0;
			}
			if (count < 1)
			{
				return;
			}
			this.positionStore.PendingActions.Enqueue(new Action(state.LogFailure));
			DelayedActions.AddAction(250, new Action(state.Enqueue));
		}

		public List<Bar> GetHistory(ChartSelection Selection, out string Error, Guid HistoryContextID)
		{
			Error = string.Empty;
			if (this.client == null || !this.client.IsConnected())
			{
				Error = StringResolver.DecodeString(null, null, 1434605607, 2);
				return null;
			}
			if (Selection == null || Selection.SymbolSelection == null)
			{
				Error = ControlHelper.DecodeText(1, ';', 544009171);
				return null;
			}
			// When the comparison holds, the request is rebuilt with the substituted symbol
			// selection and retried, so it passes through every check again.
			if (ControlHelper.AreSelectionsEqual<SymbolSelection, SymbolSelection>(global::Fendetix.Resources.Fendetix.GetHistoricalSymbolSelection<SymbolSelection>(Selection.SymbolSelection, 153, '\u009A'), null, 913, 'Ͼ'))
			{
				ChartSelection selection2 = new ChartSelection(Selection)
				{
					SymbolSelection = global::Fendetix.Resources.Fendetix.GetHistoricalSymbolSelection<SymbolSelection>(Selection.SymbolSelection, 467, 'ǐ')
				};
				return this.GetHistory(selection2, out Error, HistoryContextID);
			}
			string barsCode = string.Empty;
			List<Bar> list = null;
			// Tick and tenths periodicities are refused with an error before any bars are fetched.
			if (Selection.Periodicity == Periodicity.Ticks || Selection.Periodicity == Periodicity.Tenths)
			{
				Error = ControlHelper.DecodeString(3, 0, null, 706866475);
				return null;
			}
			if (Selection.Periodicity == Periodicity.DailyBar)
			{
				list = this.GetTradeBars(Selection, out Error);
			}
			else if (Selection.Periodicity == Periodicity.Minutely)
			{
				list = this.GetBarsForSelection(Selection, out Error);
			}
			else
			{
				// Only this branch sets barsCode, so only non-daily, non-minute requests can
				// register for live updates below.
				list = this.GetChartBars(Selection, out barsCode, out Error);
			}
			if (!string.IsNullOrEmpty(Error))
			{
				return null;
			}
			bool subscribe = false;
			if (HistoryContextID != Guid.Empty && Selection.DatafeedKeepUpToDate && !string.IsNullOrEmpty(barsCode))
			{
				string key = string.Format(ControlHelper.DecodeText(1, '¦', 544009213), Selection.SymbolSelection.Symbol, barsCode);
				// This returns the existing list for the key or stores a new empty one. The lock
				// is needed because StopHistory changes the same lists.
				List<Guid> ids = this.subscriptionIds.AddOrUpdate(key, new List<Guid>(), (string existingKey, List<Guid> existing) => existing);
				if (ids != null)
				{
					lock (ids)
					{
						ids.Add(HistoryContextID);
						// This is true only when this context is the first ID under the key, so
						// the client gets one subscription per key.
						subscribe = ids.Count == 1;
					}
				}
			}
			if (list != null)
			{
				if (list.Count > Selection.BarsCount)
				{
					// This keeps the newest bars. For example, with 500 bars and BarsCount 300,
					// the first 200 are skipped.
					list = list.Skip(Math.Max(0, list.Count - Selection.BarsCount)).ToList();
				}
				foreach (Bar bar in list)
				{
					DateTime date = bar.Date;
					if (date.Kind == DateTimeKind.Utc)
					{
						// UTC dates are changed to local time, and dates of any other kind are
						// left as they are.
						bar.Date = date.ToLocalTime();
					}
				}
			}
			if (subscribe)
			{
				FendetixError error;
				this.client.SubscribeHistoricalData(Selection.SymbolSelection.Symbol, barsCode, out error);
				// A subscription error is only logged, and the bars are still returned.
				if (error != null)
				{
					Logger.DFFendetix.ErrorFormat(ControlHelper.DecodeString(14, 0, null, 706866483), error.ErrorString);
				}
			}
			return list;
		}

		public Guid GetHistoryAsync(ChartSelection Selection, Guid HistoryContextID, OnGetHistoryAsyncCompletedDelegate onCompleted)
		{
			ChartSubscriptionState state = new ChartSubscriptionState();
			state.Feed = this;
			state.Chart = Selection;
			state.RequestId = HistoryContextID;
			state.Callback = onCompleted;
			state.CallerId = Guid.NewGuid();
			// Run executes on a thread-pool task, and the new CallerId is returned at once without
			// waiting for it.
			Task.Run(new Action(state.Run));
			return state.CallerId;
		}

		public void StopHistory(Guid id)
		{
			foreach (KeyValuePair<string, List<Guid>> pair in this.subscriptionIds)
			{
				if (pair.Value == null)
				{
					continue;
				}
				lock (pair.Value)
				{
					// Lists that do not hold the ID are skipped.
					if (!pair.Value.Remove(id))
					{
						continue;
					}
					if (pair.Value.Count >= 1)
					{
						// If other contexts still use this key, the loop stops without
						// unsubscribing.
						break;
					}
				}
				// The text before the first '|' goes in as currency and the text after it as
				// asset. Any further parts are ignored.
				string[] array = pair.Key.Split(new char[]
				{
					'|'
				}, StringSplitOptions.None);
				if (array.Length >= 2)
				{
					string currency = array[0];
					string asset = array[1];
					FendetixError error;
					this.client.UnsubscribeHistoricalData(currency, asset, out error);
					if (error != null)
					{
						Logger.DFFendetix.ErrorFormat(KeyValueGridControl.ResolveString(7, 77299593, typeof(SessionTestConnectionResponse)), error.ErrorString);
					}
				}
				else
				{
					// A key without '|' cannot be unsubscribed, so it is only logged.
					Logger.DFFendetix.ErrorFormat(LoginPanel.DecodeResourceStringWithForm(788259320, null, null, 1), pair.Key);
				}
				// The loop ends after the first list the ID was removed from. The emptied list
				// stays under its key, so a later GetHistory for that key brings the count back to
				// 1 and subscribes again.
				break;
			}
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public CtlHistoryParameters GetHistoryParametersControl()
		{
			return new CtlHistoryParameters();
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public string GetHistoricalDataFilteredWarningMessage()
		{
			return string.Empty;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public Guid GetImpliedVolatilityHistory(SymbolSelection underlyingSymbol, OnGetImpliedVolatilityHistoryDelegate onComplete)
		{
			ImpliedVolatilityRequestState state = new ImpliedVolatilityRequestState
			{
				Callback = onComplete,
				Feed = this,
				RequestId = Guid.NewGuid()
			};
			// The request runs on a thread-pool task, and RequestId is returned before it
			// finishes.
			Task.Run(new Action(state.Run));
			return state.RequestId;
		}

		public bool EditSymbol(SymbolSelection Selection)
		{
			return false;
		}

		public void FillInfoFutureBlock(ctlInfoFutureBlock control)
		{
		}

		public Dividends GetDividends(SymbolSelection symbol)
		{
			return null;
		}
	}
}
