/*
 * Turns a set of trades into a multi-leg symbol with a unit quantity, asks that symbol's data feed
 * for its open positions, logs trades that cannot be placed, and reacts when a DOM form closes.
 * BuildMultiLegSymbol produces the symbol and quantity that RequestOpenPositions sends, and the
 * feed's reply goes to the context's Update callback. HandleFormClosing re-runs itself on the GUI
 * thread when called from another thread, then hands qualifying trades to a background task.
 * UpdateCommandState resets two menu commands before showing the context menu for the selected
 * row.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Trades;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Strategy.Classes;
using IxroLio.Strategy.Forms.Settings;
using IxroLio.UI;
using StrategyPanels;

namespace IxroLio.Strategy.Controls.Basket;

public partial class ctlBasket : AbstractPartControl
{
	#region Methods
	
	#region Methods to Generate the Consolidated Symbol
	
	/// <summary>
	/// Basket Trading - builds the multi leg symbol out of the trades and
	/// gets the unit quantity for it
	/// </summary>
	/// <param name="m_members"></param>
	/// <param name="quantity"></param>
	/// <returns></returns>
	private static MultiLegSymbol BuildMultiLegSymbol(HashSet<Trade> m_members, out double quantity)
	{
		// Set before any return, so null or empty input gives a null symbol with quantity 0.
		quantity = 0;
		int decimals = 0;
		
		if (m_members == null) return null;

		// Absolute values keep signs out of the divisor; each leg's sign stays in its ratio below.
		var quantities = new List<double>();

		foreach (var specific in m_members)
		{
			if (specific == null) continue;

			if (!specific.RequestQuantity.IsValidPrice()) continue;

			// The quantity is added before the symbol check, so a trade without a symbol still
			// affects the divisor but gets no leg.
			quantities.Add(Math.Abs(specific.RequestQuantity));

			if (specific.Security == null || specific.Security.Symbol == null) continue;

			// Keeps the largest decimal count among the legs' block sizes, which the divisor step
			// then uses.
			decimals = Math.Max(
				IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.GetDecimalDigitCount(specific.Security.Symbol.OrdersQuantityBlockSize, 957, 951),
				decimals);
		}

		if (quantities.Count < 1) return null;

		// After sorting, the smallest quantity is the starting value, folded with each remaining
		// quantity through ComputeCommonDivisor.
		quantities.Sort();

		double smallest = quantities[0];
		if (quantities.Count > 1)
			for (int i = 1; i < quantities.Count; i++)
				smallest = ComputeCommonDivisor(smallest, quantities[i], decimals, 194, 206);

		MultiLegSymbol multiLegSymbol = new MultiLegSymbol();

		// with above smallest qty as the base, find the per symbol qty out of 1 qty
		foreach (var specific in m_members)
		{
			if (specific == null) continue;

			if (!specific.RequestQuantity.IsValidPrice()) continue;

			if (specific.Security == null || specific.Security.Symbol == null) continue;

			// Ratio per unit, e.g. a divisor of 50 and a request of -150 gives a leg ratio of -3.
			var qty = specific.RequestQuantity / smallest;
			// If two trades share a symbol, the later trade's ratio replaces the earlier one.
			multiLegSymbol.AddOrUpdate(specific.Security.Symbol, qty, (_, _) => qty);
		}
		
		// Fix the unit quantity
		quantity = smallest;
		
		// This may hold no legs when no trade has a symbol, while quantity is still set.
		return multiLegSymbol;
	}
	
	/// <summary>
	/// Basket Order - requests the open positions of the multi leg symbol
	/// </summary>
	/// <param name="m_members"></param>
	/// <param name="multiLegSymbol"></param>
	/// <param name="quantity"></param>
	private void RequestOpenPositions(HashSet<Trade> m_members, MultiLegSymbol multiLegSymbol, double quantity)
	{
		var context = new PositionUpdateContext
		{
			TargetQuantity = quantity,
			Symbol = multiLegSymbol,
			Owner = this,
			trades = m_members
		};

		// Any missing piece ends the call without sending a request.
		if (strategy == null) return;
		if (StrategySummaryControl.GetSettings(strategy, 301, 'ċ') == null) return;
		if (context.trades == null) return;
		if (context.Symbol == null) return;
		if (context.Symbol.DataFeed == null) return;
		if (!context.TargetQuantity.IsValidPrice()) return;

		context.Id = Guid.Empty;
		context.OrderQuantity = Math.Abs(context.TargetQuantity);

		// Request Unrealized Position
		context.Id = context.Symbol.DataFeed.GetOpenPositionByMultiLegSymbolAsync(context.Symbol,
			new OnGetOpenPositionBySymbolAsyncCompletedDelegate(context.Update));
	}

	private void LogInvalidTrades(HashSet<Trade> m_members)
	{
		if (m_members == null) return;

		// With more than one grid row, forms open at the default location; otherwise they are
		// centred on screen.
		var position = Grid.PrimaryGrid.Rows.Count > 1
			? FormStartPosition.WindowsDefaultLocation
			: FormStartPosition.CenterScreen;

		foreach (var trade in m_members)
		{
			if (trade == null) continue;

			// Only trades that PlaceTrade rejects are logged.
			if (ImportPosition.PlaceTrade(trade, position, 799, 797)) continue;

			var logger = IxroLio.Strategy.Resources.ctlGeneral.GetIcebergLogger('\u008C', 231);
			logger.InfoFormat("ctlBasket_Buy, the following trade was removed <:{0}>", trade.ToString(), trade.ObjectID.ToString());
		}
	}
	
	#endregion

	/// <summary>
	/// Arguments sender -> closing form
	/// e -> formclosing event args
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void HandleFormClosing(object sender, FormClosingEventArgs e)
	{
		var state = new CloseState
		{
			Owner = this,
			Sender = sender,
			ClosingArgs = e
		};

		if (FuturesOptionsWarningForm.IsControlReady<Control>(this, 699, 653)) return;
		if (PriceFilterDialog.IsControlUsable<Control>(this, 696, 694)) return;

		// Off the GUI thread, the close is forwarded through state.ForwardFormClosing and this
		// call stops, so the code below runs only on the GUI thread.
		if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
		{
			IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.InvokeDelegate<Delegate, Control>(this,
				new MethodInvoker(state.ForwardFormClosing), 823, '\u0351');
			return;
		}

		if (!strategyState.IsRunning) return;

		if (!(state.Sender is FrmBaseDOM domForm)) return;

		// The form is removed from OpenForms even when its tag holds no usable trades.
		strategyState.OpenForms.Remove(domForm);
		// A tag of any other type casts to null and ends the handler.
		state.StrategyAndTrades = ImportPosition.GetRequestTag(domForm, 366, 327) as Tuple<StrategyContext, List<Trade>>;

		if (state.StrategyAndTrades == null) return;
		if (state.StrategyAndTrades.Item2 == null) return;
		if (state.StrategyAndTrades.Item2.Count < 1) return;

		// A null Strategy means no securities, so no trade can qualify.
		var securities = Strategy?.Securities ?? new List<Security>();
		var canOpenBasketTrading = false;

		// One trade is enough: it must have completed as REAL_MARKET, have a nonzero value, and be
		// held by a strategy security's trade list.
		foreach (var trade in state.StrategyAndTrades.Item2)
		{
			if (trade == null)
				continue;

			if (StrategySettingsControl.TradeCompletionReason(trade, 235, 206) != OrderCompletionReason.REAL_MARKET)
				continue;

			if (!(Math.Abs(SecurityBasketControl.GetTradeValue(trade, 161, '»')) > double.Epsilon))
				continue;

			var security = trade.Security;
			if (!securities.Contains(security))
				continue;

			if (security.Trades.ContainsTrade(trade))
			{
				canOpenBasketTrading = true;
				break;
			}
		}

		if (canOpenBasketTrading)
			Task.Run(new Action(state.ProcessTrades));
	}

	#region Layout
	private void UpdateCommandState()
	{
		// Both commands are unchecked first; contextCommand is re-checked only for a trade with no
		// limit price type.
		ctlStrategySettingsPriceFilters.SetCommandChecked(contextCommand, false, 'ɞ', 613);
		ctlStrategySettingsPriceFilters.SetCommandChecked(strategyState.Command, false, '¥', 158);

		if (strategyState.GridRow == null) return;

		var trade = StrategySettingsPanel.GetGridTag<GridElement>(strategyState.GridRow, 'ť', 374) as Trade;
		if (trade == null) return;

		if (IxroLio.Strategy.Resources.ctlGeneral.GetRequestPriceType(trade, 598, 528) == TradeLimitPrice.NONE)
			ctlStrategySettingsPriceFilters.SetCommandChecked(contextCommand, true, 'λ', 896);
		else
			strategyState.Command.Checked = false;

		contextMenu.Show(Cursor.Position);
	}
	#endregion

	#endregion
}
