/*
 * Routes realtime feed events into the book control's state for the currently selected symbol.
 * Tick and market-depth handlers first drop events while the control is read-only, disposed,
 * disposing or lacks a data feed, then drop events whose symbol does not compare equal to the
 * selected one. Matching ticks update the last tick and the nonzero ask, bid and trade prices.
 * Order-parameter and real-order events post window messages to this control's handle. A
 * virtual-grid handler tags rows with their index.
 */
using DataFeed;
using beeUI;
using zalneBex;
using System;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using DataFeedUI;
using DevComponents.Editors;
using SymbolManagerConnector;
using beeBook;
using Fendetix.Properties;

namespace App.Trading
{
	internal sealed partial class FendetixBookControl : CtlBaseBook
	{
		protected void OnTickReceived(Tick v)
		{
			try
			{
				if (IsReadOnly || IsDisposed || Disposing || Datafeed == null)
				{
					return;
				}
				if (v == null || v.SymbolSelection == null)
				{
					return;
				}
				if (Datafeed.CompareRealtimeSymbols(v.SymbolSelection, SelectedSymbol.Value) == 0)
				{
					// The delegate is built once and cached in a static field, so later ticks
					// reuse it instead of creating a new delegate per tick.
					if (LambdaCache.isTickPriced == null)
					{
						LambdaCache.isTickPriced = LambdaCache.Instance.IsTickTraded;
					}
					LastTick.TestAndSet(LambdaCache.isTickPriced, new TickSelector
					{
						tick = v
					}.SelectTick);
					// Zero prices mean "not supplied". For example, a tick with AskPrice 0 and
					// BidPrice 101.5 updates only the bid and leaves the previous ask in place.
					if (Math.Abs(v.AskPrice) > double.Epsilon)
					{
						AskPrice.Value = v.AskPrice;
					}
					if (Math.Abs(v.BidPrice) > double.Epsilon)
					{
						BidPrice.Value = v.BidPrice;
					}
					if (Math.Abs(v.Price) > double.Epsilon)
					{
						LastTradePrice.Value = v.Price;
					}
				}
			}
			catch (Exception ex)
			{
				Logger.DFFendetix.Error(ex);
			}
		}

		protected void OnMarketDepthReceived(MarketDepth v)
		{
			try
			{
				if (IsReadOnly || IsDisposed || Disposing || Datafeed == null)
				{
					return;
				}
				if (v == null || v.SymbolSelection == null)
				{
					return;
				}
				if (Datafeed.CompareRealtimeSymbols(v.SymbolSelection, SelectedSymbol.Value) != 0)
				{
					return;
				}
				// The whole depth snapshot replaces the previous one. It is not merged with it.
				Depth = v;
			}
			catch (Exception ex)
			{
				Logger.DFFendetix.Error(ex);
			}
		}

		protected void ApplyTickUpdate(Tick v)
		{
			try
			{
				if (IsReadOnly || IsDisposed || Disposing)
				{
					return;
				}
				if (v == null || v.SymbolSelection == null)
				{
					return;
				}
				// Unlike OnTickReceived, this path checks against the SymbolSelection property and
				// looks up the feed that owns that symbol, not the control's Datafeed.
				if (SymbolSelection == null)
				{
					return;
				}
				IDataFeed dataFeed = AvailableDataFeeds.GetBySymbolSelection(SymbolSelection);
				if (dataFeed == null)
				{
					return;
				}
				if (dataFeed.CompareRealtimeSymbols(SymbolSelection, v.SymbolSelection) != 0)
				{
					return;
				}
				// Rejects zero and negative trade prices, not just exact zero.
				if (v.Price < double.Epsilon)
				{
					return;
				}
				// Both sentinel timestamps are replaced with the local time of arrival, so the
				// stored tick always carries a real time.
				if (v.Time == DateTime.MinValue)
				{
					v.Time = DateTime.Now;
				}
				else if (v.Time == DateTime.MaxValue)
				{
					v.Time = DateTime.Now;
				}
				if (LambdaCache.isTickTraded == null)
				{
					LambdaCache.isTickTraded = LambdaCache.Instance.IsTickFresh;
				}
				LatestTick.TestAndSet(LambdaCache.isTickTraded, new TickFallback
				{
					fallbackTick = v
				}.ResolveTick);
			}
			catch (Exception ex)
			{
				Logger.DFFendetix.Error(ex);
			}
		}

		protected void ApplySymbolOrderParameters(SymbolSelection v)
		{
			SymbolSelection symbol = SelectedSymbol.Value;
			if (v == null || symbol == null || Datafeed == null || symbol.BrokerOrderParameters == null)
			{
				Logger.Main.Debug("{0}{8}| prevSymbol [{1}] is NULL");
				return;
			}
			// When the new symbol matches the selected one for ordering purposes, the control is
			// only notified through an asynchronous posted message and nothing else is resolved.
			if (Datafeed.CompareOrderSymbols(v, SelectedSymbol.Value) == 0)
			{
				UIExtensions.PostMessage(WindowHandle, 1025u, IntPtr.Zero, IntPtr.Zero);
				return;
			}
			string accountString = string.Empty;
			if (v.BrokerOrderParameters != null)
			{
				accountString = v.BrokerOrderParameters.AccountString;
			}
			// The account comes from the symbol's own broker parameters first. If it is null or
			// empty, the feed that owns the symbol supplies it.
			if (string.IsNullOrEmpty(accountString))
			{
				IDataFeed obj = AvailableDataFeeds.GetBySymbolSelection(v);
				if (obj != null)
				{
					accountString = obj.GetAccountString(v.BrokerOrderParameters);
				}
			}
			// This fills in the account string on the selected symbol's own broker parameters in
			// place, so later readers of that object see it.
			if (string.IsNullOrEmpty(symbol.BrokerOrderParameters.AccountString))
			{
				symbol.BrokerOrderParameters.AccountString = Datafeed.GetAccountString(symbol.BrokerOrderParameters);
			}
			Logger.Main.DebugFormat("{0}{1}{2}{3}({4}{5}{6}{7}{8}{9}{10}{11}{12}{13}{14}{15}{16}{17}){18}{19}{20}{21}{22}{1}{2}{3}{4}[{5}{6}{7}{8}{9}{10}]{11}{12}{13}{14}{15}{16}{17}?{18}{19}{20}{21}{22},{23}{24}{25}{26}14065013499.56{27}Q1μ{29},{30}9{24}{11}{17}9{23}{21}¹⁸{12}³{25}¨{18}{7}{31}{32}{25}?{33}{34}´Ã{7}¯{35}±{31}±{36}{36}¸­{33}{37}ÀÚ¿{34}ÀÁÜ¿ÂÃ{34}­Ð¿¹Þ¿{24}¸{16}¼Ç¨Á{33}»¿½®®{38}¸§­{12}¥«¨09{25}10{12}{39}{32}{15}{23}{25}{40}{17}{34}{33}{9}{12}{40}{24}{34}{33}°{34}`{33}{34}?{38}¾²¦{30}{24}{41}³{34}{34}{41}{30}{38}ÎÉÆÂÍÈ«{42}§«­¬{29}¨©¬{29}{4}{28}{23}{14}{12}{33}{19}{34}{11}{37}{33}{18}{10}523215{33}{26}{11}{19}{24}{35}{39{7}{11}{31}{14}{33}{33}{19}¨¬¹°¸¦9{28}{37}{24}{24}{12}{43}{32}{43}¥¯§°{45}?{46}667542364{47}{47}{47}{33}{41}{12}{10}{24}{18}{46}¨¯·®Á«¬œ°¼­¶{48}ũ̈́{16}ήϘ{43}{39}{28}{17}{12}ļţALT{33}{49}{33}¯­·®ªıĠœÂąÀ{49}ʩ͝{20}?{5}{32}{24}{50}{50}{50}{17}{16}{40}{40}{9}{28}{7}{11}{35}{41}{19}{24}{38}{35}{50}{38}{34}{31}{33}{33}·°¼°®°{51}{31}{18}{33}{12}{25}{52}{34}{28}{18}{40}{32}{41}{41}{12}{43}{36}{36}¤¤¢ª{53}",
				new object[]
				{
					symbol.Identifier,
					symbol.BrokerOrderParameters.AccountString,
					v.Identifier,
					accountString
				});
		}

		protected void HandleRealMarketOrder(IDataFeed v, RealMarketOrder order)
		{
			// Only single orders are handled. Any other RealMarketOrder subtype is ignored.
			SingleRealMarketOrder singleRealMarketOrder = order as SingleRealMarketOrder;
			if (singleRealMarketOrder == null)
			{
				return;
			}
			SymbolSelection current = SelectedSymbol.Value;
			SymbolSelection orderSymbol = singleRealMarketOrder.Symbol;
			// When the order carries no symbol, the symbol of the request that created it is used
			// instead.
			if (orderSymbol == null && singleRealMarketOrder.Request != null && singleRealMarketOrder.Request.SymbolSelection != null)
			{
				orderSymbol = singleRealMarketOrder.Request.SymbolSelection;
			}
			if (orderSymbol == null || current == null)
			{
				return;
			}
			// The != operator compares references unless SymbolSelection overloads it, so an equal
			// but separate instance may not match.
			if (orderSymbol != current)
			{
				return;
			}
			UIExtensions.PostMessage(WindowHandle, 1030u, IntPtr.Zero, IntPtr.Zero);
		}

		private void TagGridRowIndex(object sender, GridVirtualRowEventArgs e)
		{
			// Only rows with an index from 0 up to Precision minus one are tagged. For example,
			// with Precision 5, rows 0 to 4 get their index as Tag and row 5 is left unchanged.
			if (e != null && e.GridRow != null && e.Index >= 0 && e.Index < Precision)
			{
				e.GridRow.Tag = e.Index;
			}
		}
	}
}
