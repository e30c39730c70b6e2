/*
 * Adds symbols to a watchlist grid and loads open positions from connected data feeds so the user
 * can add them as watchlist rows. Single symbols go through AddSelectedSymbol into
 * AddSingleSymbol, which switches to the main thread, fills in a default bar count, wires the new
 * item's events and appends it to selectedItems. AddPortfolioSymbols picks the feeds and starts
 * one asynchronous open-positions request per feed, with OrderProcessor holding the state those
 * requests share. AddSymbolBatch shows the loaded positions and adds the chosen ones that
 * ContainsSymbol does not already find.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using calneVo;
using lorreRia;
using DevComponents.DotNetBar.SuperGrid;
using Support;

namespace dalmeRel
{
	#region DataManagerUIVirtual

	public partial class DataManagerUIVirtual : ctlWatchlist
	{
		/// <summary>
		/// Returns null for a null selection or when no data feed resolves; otherwise adds a daily,
		/// interval-1 chart with the feed's default history bar count.
		/// </summary>
		private WatchlistItem AddSelectedSymbol(SymbolSelection symbolSelection, string userNotes = "")
		{
			if (symbolSelection != null)
			{
				var dataFeed = ChartSelectionForm.GetDataFeedForSelection(symbolSelection, 133, '\u00D7') as IDataFeed;
				if (dataFeed == null)
					return null;

				ChartSelection chartSelection = new ChartSelection
					{
						SymbolSelection = symbolSelection,
						BarsCount = dataFeed.CONFIG.HistoryDefaultBarsCount,
						Periodicity = Periodicity.Daily,
						Interval = 1
					};
				return AddSingleSymbol(chartSelection, userNotes) as WatchlistItem;
			}
			else
				return null;
		}

		#region AddSymbols

		/// <summary>
		/// Returns null early when either check passes; called off the main thread, it re-runs
		/// itself through a synchronous Invoke and hands back that result, so the grid and
		/// selectedItems are only changed on the thread whose id is mainThreadId.
		/// </summary>
		public override object AddSingleSymbol(ChartSelection chartSelection, string userNotes = "")
		{
			if (dalmeRel.Resources.frmWatchlistMoneyManagement.IsControlVisible(this, '\u0103', '\u015C') || SettingsForm.IsControlReady(this, 745, '\u02A2'))
				return null;

			if (mainThreadId != Thread.CurrentThread.ManagedThreadId)
			{
				object result = null;
				this.Invoke(new MethodInvoker(delegate { result = this.AddSingleSymbol(chartSelection, userNotes); }));
				return result;
			}

			if (chartSelection != null)
			{
				// A zero or negative bar count takes the feed's default, or 250 when no feed is
				// found; for example, BarsCount 0 with no feed becomes 250.
				if (chartSelection.BarsCount < 1)
				{
					var datafeed = SettingsForm.GetFeedForSelection(chartSelection, 492, 475) as IDataFeed;
					if (datafeed != null)
						chartSelection.BarsCount = datafeed.CONFIG.HistoryDefaultBarsCount;
					else
						chartSelection.BarsCount = 250;
				}

				var watchlistItem = new WatchlistItem(chartSelection, gridHost.IsBusy, null);
				dalmeRel.Resources.DataManager.ApplyWatchlistSessionFilter(watchlistItem, gridHost.IsBusy, ChartSelectionForm.GetCurrentTime(996, 897), 284, 286);
				// The item's session-filter query and new-quote events are hooked to this control
				// before the item joins selectedItems.
				watchlistItem.OnGetInSessionFilter += IsSessionFilterOn;
				watchlistItem.OnNewQuote += EnqueueSelectedRow;

				watchlistItem.UserNotes = userNotes;
				
				selectedItems.Add(watchlistItem);
				ScrollToMidpoint();
				ApplyColumnWidth();

				return watchlistItem;
			}

			return null;
		}

		#endregion

		/// <summary>
		/// Returns the first selected grid row whose Tag is a WatchlistItem, or null when there is
		/// none.
		/// </summary>
		public override object GetSelectedRow()
		{
			foreach (var item in gridHost.MainGrid.PrimaryGrid.GetSelectedRows())
			{
				if (item is GridRow)
				{
					if ((item as GridRow).IsSelected)
					{
						if ((item as GridRow).Tag is WatchlistItem row)
						{
							return (row as WatchlistItem);
						}
					}
				}
			}

			return null;
		}

		#region RefreshDataWithData

		/// <summary>
		/// A null selection counts as present, so batch loading skips it; items lacking a chart or
		/// symbol selection never match, and a match is a CompareForOrders result of 0.
		/// </summary>
		private bool ContainsSymbol(SymbolSelection symbolSelection)
		{
			if (symbolSelection == null)
			{
				return true;
			}

			foreach (var watchlistItem in this.selectedItems)
			{
				if (watchlistItem is WatchlistItem)
				{
					if ((watchlistItem as WatchlistItem).ChartSelection == null)
					{
						continue;
					}

					if ((watchlistItem as WatchlistItem).ChartSelection.SymbolSelection == null)
					{
						continue;
					}

					if ((watchlistItem as WatchlistItem).ChartSelection.SymbolSelection.CompareForOrders(symbolSelection) == 0)
					{
						return true;
					}
				}
			}
			return false;
		}

		#endregion

		#region LoadPortfolioSymbols

		/// <summary>
		/// With more than one connected feed the user picks feeds, and cancelling aborts; otherwise
		/// every non-null connected feed is used, and with none nothing starts.
		/// </summary>
		public override void AddPortfolioSymbols()
		{
			var orderProcessor = new OrderProcessor { Owner = this };
			IList<IDataFeed> dataFeeds;

			//if there are multiple datafeeds connected, ask user which one to use
			if (DataFeed.DataManager.ConnectedDataFeeds.Count > 1)
			{
				using (var form = new FrmSelectDatafeedMultiple(null))
				{
					if (form.ShowDialog() != DialogResult.OK)
						return;

					dataFeeds = form.GetSelection();
				}
			}
			else
			{
				dataFeeds = new List<IDataFeed>();

				foreach(var df in DataFeed.DataManager.ConnectedDataFeeds)
				{
					if (df.Value != null)
						dataFeeds.Add(df.Value);
				}
			}

			if (dataFeeds == null || dataFeeds.Count < 1)
				return;

			orderProcessor.CountsById = new ConcurrentDictionary<Guid, int>();
			orderProcessor.OrdersByKey = new ConcurrentDictionary<string, PortfolioLoadForm.PortfolioItem>();
			// The counter starts at the number of selected feeds.
			orderProcessor.Counter = new ThreadSafeLong(dataFeeds.Count);

			orderProcessor.Callback = new Action(orderProcessor.RefreshScripts);
			DataFeed.OnGetAllOpenPositionsAsyncCompletedDelegate operationCompleted = new DataFeed.OnGetAllOpenPositionsAsyncCompletedDelegate(orderProcessor.ProcessPositions);

			foreach (var df in dataFeeds)
			{
				if (df != null)
				{
					// Each request's id is recorded with a count of 0, and a repeated id is reset
					// to 0.
					Guid guid = df.GetAllOpenPositionsAsync(operationCompleted);
					orderProcessor.CountsById.AddOrUpdate(guid, 0, (a, b) => 0);
				}
			}
		}

		/// <summary>
		/// Does nothing for a null or empty list; on OK, each new symbol is added with a fixed
		/// note, and every tenth addition pumps pending UI messages, e.g. after the 10th and 20th
		/// of 25. Errors are logged rather than thrown.
		/// </summary>
		private void AddSymbolBatch(List<PortfolioLoadForm.PortfolioItem> portfolioItems)
		{
			if (portfolioItems == null || portfolioItems.Count < 1)
				return;

			using (PortfolioLoadForm portfolioLoadForm = new PortfolioLoadForm(portfolioItems))
			{
				if (portfolioLoadForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					try
					{
						int openPos = 0;

						foreach (var symbolSelection in portfolioLoadForm.SelectedSymbols)
						{
							if (!ContainsSymbol(symbolSelection))
							{
								++openPos;

								AddSelectedSymbol(symbolSelection, "Loaded open positions");

								if (openPos % 10 == 0)
									Application.DoEvents();
							}
						}

						dalmeRel.Resources.DataManagerUI2.PostWindowMessage(gridHost.WindowHandle, 1041u, IntPtr.Zero, IntPtr.Zero, 128, 162);
					}
					catch (System.Exception ex)
					{
						dalmeRel.Resources.frmWatchlistMoneyManagement.GetLogger(28, 105).Error(ex);
					}
				}
			}
		}

		private sealed partial class OrderProcessor
		{
			/// <summary>
			/// State shared by the feed requests' completion handler, held in thread-safe types.
			/// </summary>
			public DataManagerUIVirtual Owner;
			public ThreadSafeLong Counter;
			public ConcurrentDictionary<Guid, int> CountsById;
			public ConcurrentDictionary<string, PortfolioLoadForm.PortfolioItem> OrdersByKey;
			public Action Callback;
		}
		#endregion
	}

	#endregion
}
