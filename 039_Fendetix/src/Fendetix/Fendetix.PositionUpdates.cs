/*
 * Pushes position and recent-trade data from the client into the shared positionStore and notifies
 * its handlers. UpdatePosition stores each position by instrument name, then raises
 * PortfolioChanged only if a SymbolSelection exists for that instrument. When the feed is active,
 * ProcessAllInstruments loads recent trades in parallel, and each trade becomes a Tick that is
 * processed and raised through NewQuote.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using DataFeed;
using zalneBex;

namespace Fendetix
{
	public partial class Fendetix : IDataFeed
	{
		void UpdatePosition(object restguid, FendetixPositionItem position)
		{
			try
			{
				if (position == null)
					return;

				if (string.IsNullOrEmpty(position.InstrumentName))
					return;

				// The update lambda ignores the stored value, so the newest position always
				// replaces an older one for the same instrument.
				positionStore.PositionItems.AddOrUpdate(position.InstrumentName, position, (key, existing) => position);

				SymbolSelection selection;
				if (!SymbolSelections.TryGetValue(position.InstrumentName, out selection))
					selection = null;

				if (selection == null)
					return;

				// Copying the handler to a local means an unsubscribe between the null check and
				// the call cannot cause a NullReferenceException.
				var portfolioChangedHandler = positionStore.PortfolioChanged;
				portfolioChangedHandler?.Invoke(selection);
			}
			catch (Exception ex)
			{
				Logger.DFFendetix.Error(ex);
			}
		}

		/// <summary>
		/// Get last trades of all tracked instruments
		/// </summary>
		void ProcessAllInstruments(object sender, EventArgs e)
		{
			if (!isActive.Value)
				return;

			// Get last trades
			var instrumentNames = new HashSet<string>();
			foreach (var pair in positionStore.OrderIdIndexes)
				instrumentNames.Add(pair.Key);
			foreach (var pair in positionStore.InstrumentIndexes)
				instrumentNames.Add(pair.Key);

			// LoadRecentTrades runs on several threads at once, one call per instrument.
			Parallel.ForEach(instrumentNames, LoadRecentTrades);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		void RaiseNewQuote(Tick tick)
		{
			var quoteHandler = positionStore.NewQuote;
			quoteHandler?.Invoke(tick);
		}

		void Reload()
		{
			ProcessQueuedActions();
		}

		IDataFeed ResolveFeed(Guid restGuid, IDataFeed dataFeed)
		{
			return this;
		}

		IDataFeed ResolveSecondaryFeed(Guid restGuid, IDataFeed dataFeed)
		{
			return this;
		}

		string GetAccountKey(BrokerOrderParameters parameters)
		{
			return GetAccountString(parameters);
		}

		void ReconnectAfterDelay()
		{
			// This blocks the calling thread for five seconds before reconnecting.
			Task.Delay(5000).Wait();
			Reconnect();
		}

		void LoadRecentTrades(string instrumentName)
		{
			var result = client.GetLastTrades(instrumentName, out FendetixError error, -1);

			// A null result or any other type ends the method quietly.
			if (!(result is IList<GetLastTradesByInstrumentNameResultItem> lastTrades))
				return;

			if (lastTrades.Count < 1)
				return;

			foreach (var trade in lastTrades)
			{
				if (trade == null)
					continue;

				// The heartbeat is refreshed for each non-null trade, even when no selection
				// exists.
				lastHeartbeat.Value = DateTime.UtcNow;

				var updateTickSelection = SymbolSelections.TryGetValue(instrumentName, out var selection);
				if (selection == null || !updateTickSelection)
					continue;

				// A missing price or amount becomes 0.
				var price = trade.Price.GetValueOrDefault();
				var volume = trade.Amount.GetValueOrDefault();

				var tick = new Tick(selection, price, DateTime.UtcNow, volume, 0, 0, 0, 0);
				global::Fendetix.Resources.Fendetix.ProcessTick(tick, 112, 'K');

				var quoteHandler = positionStore.NewQuote;
				quoteHandler?.Invoke(tick);
			}
		}
	}
}
