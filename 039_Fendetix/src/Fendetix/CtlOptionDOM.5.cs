using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using System;

namespace Fendetix
{
	public partial class CtlOptionDOM : CtlBaseBook
	{
		/// <summary>
		/// Market Data Update.
		/// </summary>
		/// <param name="tick"></param>
		protected virtual void OnNewQuoteHandler(Tick tick)
		{
			try
			{
				if (m_disposing) return;
				if (this.IsDisposed) return;
				if (this.Disposing) return;
				if (this == null) return;
				if (tick == null) return;
				if (tick.SymbolSelection == null) return;
				// Quotes for any instrument other than the selected one are ignored.
				if (this.CompareRealtimeSymbols(tick.SymbolSelection, m_symbolSelection.Value) != 0)
				{
					return;
				}

				#region Commit CurrentTick
				// The predicate always returns true, so this is an unconditional atomic swap of
				// the cached tick, whatever was stored before.
				m_currentTick.TestAndSet(t => true, t => tick); //! Atomic Test And Swap.

				// A zero price means this tick carries no value for that field. The previous ask,
				// bid or last is kept, so a partial update never blanks a cached side.
				if (Math.Abs(tick.AskPrice - 0) > double.Epsilon)
				{
					CurrentTickAsk.Value = tick.AskPrice;
				}
				if (Math.Abs(tick.BidPrice - 0) > double.Epsilon)
				{
					CurrentTickBid.Value = tick.BidPrice;
				}
				if (Math.Abs(tick.Price - 0) > double.Epsilon)
				{
					CurrentTickLast.Value = tick.Price;	
				}
				#endregion Commit CurrentTick
			}
			catch (Exception e) { Logger.DFFendetix.Error(e); }
		}

		/// <summary>
		/// Update Current Market Depth - Only Internally.
		/// </summary>
		/// <param name="marketDepth"></param>
		protected virtual void OnUpdateMarketDepthCaching(MarketDepth marketDepth)
		{
			try
			{
				if (m_disposing) return;
				if (this.IsDisposed) return;
				if (this.Disposing) return;
				if (this == null) return;
				if (marketDepth == null) return;
				if (marketDepth.SymbolSelection == null) return;
				// Only depth for the selected instrument replaces the cache. Other depth leaves
				// the last matching snapshot in place.
				if (this.CompareRealtimeSymbols(marketDepth.SymbolSelection, m_symbolSelection.Value) == 0)
				{
					m_marketDepth = marketDepth;
				}
			}
			catch (Exception e) { Logger.DFFendetix.Error(e); }
		}

		#region MicroChart Chart Handlers

		/// <summary>
		/// Fire-and-Forget MicroChart Update Handler.
		/// </summary>
		/// <param name="tick"></param>
		protected void OnNewMicroChartQuote(Tick tick)
		{

			try
			{
				if (m_disposing) return;
				if (this.IsDisposed) return;
				if (this.Disposing) return;
				if (tick == null) return;
				if (tick.SymbolSelection == null) return;

				#region Validate Symbol
				var symbol = this.SymbolSelection;
				if (symbol == null) return;
				// Without an IDataFeed on the selection the symbols cannot be compared, so the
				// tick is dropped.
				if (symbol.DataFeed is IDataFeed dataFeed)
				{
					if (dataFeed.CompareRealtimeSymbols(this.SymbolSelection, tick.SymbolSelection) != 0)
					{
						return;
					}
				}
				else
				{
					return;
				}
				#endregion

				// Ticks with a zero or negative price never reach the micro chart.
				if (tick.Price < double.Epsilon) return;

				// A MinValue or MaxValue timestamp is replaced with local now on the tick object
				// itself, so the chart always receives a usable time.
				tick.Time = tick.Time == DateTime.MinValue || tick.Time == DateTime.MaxValue ? DateTime.Now : tick.Time;
				m_currentMicroChartTick.TestAndSet(t => true, t => tick); //Atomic Operation.
			}
			catch (Exception e) { Logger.DFFendetix.Error(e); }
		}

		#endregion

		#region Portfolio & Order Updates

		/// <summary>
		/// Secondary invocation on <see cref="DataFeed.IDataFeed.Connected"/> event i.e. positions and account information should be loaded.
		/// </summary>
		/// <param name="symbol">SymbolSelection for <see cref="BrokerOrderParameters"/></param>
		protected virtual void OnPortfolioChanged(SymbolSelection symbol)
		{
			#region Validate
			var symsel = m_symbolSelection.Value;
			if (symbol == null || symsel == null || this == null || symsel.BrokerOrderParameters == null)
			{
				Logger.DFFendetix.Debug("Portfolio change ignored.");
				return;
			}
			#endregion

			// An update for another symbol triggers no refresh. At most it fills in the current
			// selection's missing account string.
			if (this.CompareOrderSymbols(symbol, m_symbolSelection.Value) != 0)
			{
				var account = string.Empty;
				if (symbol.BrokerOrderParameters == null)
				{
					account = string.Empty;
				}
				else
				{
					account = symbol.BrokerOrderParameters.AccountString;
				}

				if (string.IsNullOrEmpty(account))
				{
					if (symbol.DataFeed is IDataFeed dataFeed)
					{
						account = dataFeed.GetAccountString(symbol.BrokerOrderParameters);
					}
				}

				if (string.IsNullOrEmpty(symsel.BrokerOrderParameters.AccountString))
				{
					symsel.BrokerOrderParameters.AccountString = this.GetAccountString(symsel.BrokerOrderParameters);
				}

				#region Logging
				Logger.DFFendetix.DebugFormat("Symbol: {0}. Symsel: {1} produces Account: {2} on reftick: {3}.", 
					symsel.Identifier,
					symsel.BrokerOrderParameters.AccountString,
					symbol.Identifier,
					account);
				#endregion
				return;
			}

			// This posts to the window's message queue, so the refresh runs on the UI thread even
			// when the feed raises this event on another thread.
			UIExtensions.PostMessage(WindowHandle, WM_UPDATE_PORTFOLIO, System.IntPtr.Zero, System.IntPtr.Zero);
		}

		/// <summary>
		/// Requests a pending quantity refresh when an order status notification concerns the current symbol.
		/// </summary>
		/// <param name="sender">'Original' source to communicate update</param>
		/// <param name="status">Status object containing information as to the status of the request</param>
		protected virtual void OnOrderStatusNotification(IDataFeed sender, RealMarketOrder status)
		{
			#region Validate the notification is for the current symbol
			var order = status as SingleRealMarketOrder;
			if (order == null)
			{
				return;
			}

			var sym = m_symbolSelection.Value;
			var orderSymbol = order.SymbolSelection;
			// When the order has no symbol of its own, the symbol from its original request is
			// used.
			if (orderSymbol == null
				&& order.OrderRequest != null
				&& order.OrderRequest.SymbolSelection != null)
			{
				orderSymbol = order.OrderRequest.SymbolSelection;
			}
			if (orderSymbol == null
				|| sym == null
				|| orderSymbol != sym)
			{
				return;
			}
			#endregion

			UIExtensions.PostMessage(WindowHandle, WM_UPDATE_PENDING_QTY, System.IntPtr.Zero, System.IntPtr.Zero);
		}

		#endregion //Portfolio Updates

		#region SuperGrid Methods

		/// <summary>
		/// Tags each virtual grid row with its level index.
		/// </summary>
		/// <param name="sender">Source that has raised the event.</param>
		/// <param name="args">Event Arguments for the virtual row.</param>
		private void SetGridRowTag(object sender, GridVirtualRowEventArgs args)
		{
			if (args == null) return;
			if (args.GridRow == null) return;

			if (args.Index < 0)
				return;
			// Only rows inside the configured depth get a Tag. It holds the zero-based level, so
			// row 0 is level 0 and rows at m_levels or beyond stay untagged.
			if (args.Index >= m_levels)
				return;
			((GridElement)(args.GridRow)).Tag = args.Index;
		}
		#endregion //SuperGrid Methods
	}
}
