/*
 * Chooses the order-book control to show for a selected symbol, and cancels orders through the
 * connected client. CreateDOM checks the selection's concrete type and resolved symbol kind in
 * turn and returns a control docked to fill its container, or null. CancelOrder runs a chain of
 * guards, then either cancels a bracket order locally or sends a cancel request through the shared
 * client. After a server cancel succeeds, it cancels the order's children recursively.
 */
using App.Trading;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Fendetix
{
	/// <summary>
	/// Class implementation of IDataFeed describing Fendetix data source.
	/// </summary>
	public partial class Fendetix : IDataFeed
	{
		/// <summary>
		/// Cases are tried in order: a SymbolOrder, then a TradingSessionSelection, then the
		/// options fallback. A selection that no case matches yields null.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public CtlBaseBook CreateDOM(SymbolSelection symbol)
		{
			if (symbol == null)
				return null;

			// Any resolved kind other than the two compared strings gets a FendetixBookControl
			// bound to the shared client. A matching kind falls through to the checks below.
			if (symbol is SymbolOrder order)
			{
				var kind = HistoryParametersControl.NormalizeString(SymbolMapper.ResolveSymbol(order.Symbol), 739, 660);
				if (kind != ControlHelper.DecodeString(14, 3, null, 706866417) && kind != KeyValueGridControl.ResolveString(0, 77299660, typeof(SymbolMapper2)))
				{
					var book = new FendetixBookControl(client);
					book.Dock = DockStyle.Fill;
					return book;
				}
			}

			// Only two resolved kinds map to a control here; any other kind falls through to the
			// security-type check.
			if (symbol is TradingSessionSelection session)
			{
				var kind = HistoryParametersControl.NormalizeString(SymbolMapper.ResolveSymbol(session.Symbol), 372, 259);
				if (kind == ControlHelper.DecodeString(13, 6, null, 706866420))
					return new OrderPortfolioBook { Dock = DockStyle.Fill };
				if (kind == KeyValueGridControl.ResolveString(7, 77299659, typeof(SessionTestConnectionResult)))
					return new ApiExplorerForm(client) { Dock = DockStyle.Fill };
			}

			if (symbol.SuggestedSecurityType == SecurityType.Options)
				return new OrderPortfolioBook { Dock = DockStyle.Fill };

			return null;
		}

		/// <summary>
		/// Cancel open order.
		/// </summary>
		/// <param name="OrderID">Order to delete.</param>
		/// <param name="Error">Error if error.</param>
		/// <returns>True is canceled, false if error.</returns>
		public bool CancelOrder(Guid OrderID, out string Error)
		{
			// Error stays empty only when the method returns true.
			Error = string.Empty;

			// Each guard below sets Error, logs it and returns false, so a failed call never
			// reaches the client.
			if (StringResolver.IsPaperTradingOnly(704, 757))
			{
				Error = Resources.Fendetix.GetPaperTradingMessage(824, '\u0348');
				Resources.Fendetix.LogError(ControlHelper.SelectLogger(319, '\u0113'), Error, 475, '\u01EC');
				return false;
			}

			if (client == null || !client.IsConnected())
			{
				Error = LoginPanel.DecodeResourceString(285622346, typeof(AccountGetAccountSummaryRequest), 3);
				Resources.Fendetix.LogError(ControlHelper.SelectLogger(234, '\u00C6'), Error, 556, '\u021B');
				return false;
			}

			// An order that exists but is not a SingleRealMarketOrder is treated the same as one
			// that was not found.
			if (!(DataFeed.RealMarketOrder.GetByID(OrderID) is SingleRealMarketOrder order))
			{
				Error = StringResolver.DecodeString(null, null, 1434607574, 3);
				Resources.Fendetix.LogError(ControlHelper.SelectLogger(97, 'M'), string.Format(LoginPanel.DecodeResourceStringWithForm(788258851, null, null, 8), Error, OrderID.ToString()), 789, '\u0322');
				return false;
			}

			if (!order.IsPending)
			{
				Error = KeyValueGridControl.ResolveString(0, 77299506, typeof(FendetixSocketClient.InstrumentHolder));
				Resources.Fendetix.LogError(ControlHelper.SelectLogger(836, '\u0368'), string.Format(LoginPanel.DecodeResourceStringWithForm(788258851, null, null, 8), Error, OrderID.ToString()), 768, '\u0337');
				return false;
			}

			// This rejects a second cancel while the first is still waiting for the server.
			if (order.Status == OrderStatus.PendingCancel)
			{
				Error = StringResolver.DecodeStringAlt(560868665, '\u00AE', 3);
				Resources.Fendetix.LogError(ControlHelper.SelectLogger(220, '\u00F0'), string.Format(LoginPanel.DecodeResourceStringWithForm(788258863, null, null, 4), Error, OrderID.ToString()), 174, '\u0099');
				return false;
			}

			// A bracket order in Created or PendingRequest status is cancelled locally without
			// calling the client. Its status is set, the handler is notified and its notification
			// entry is removed.
			if (order.BracketOrderType != BracketOrderType.None && (order.Status == OrderStatus.Created || order.Status == OrderStatus.PendingRequest))
			{
				HistoryParametersControl.LogDebug(ControlHelper.SelectLogger(322, '\u016E'), HistoryParametersControl.ResolveResourceString(5, typeof(ApiExplorerForm.OpenPositionCallback), 1528077363) + order.ID.ToString(), 589, '\u026C');
				order.Status = OrderStatus.Cancelled;
				orderStatusHandler?.Invoke(this, order);
				DataFeed.RealMarketOrder.Notifications.TryRemove(order.ID, out var notifications);
				return true;
			}

			StringResolver.LogDebugMessage(ControlHelper.SelectLogger(386, '\u01AE'), ControlHelper.DecodeString(9, 7, null, 706866371), SymbolMapper2.GetOrderId(order, 342, 299), 817, 832);
			// The status is set before the request, so a repeat call is rejected by the
			// PendingCancel check above.
			order.Status = OrderStatus.PendingCancel;

			var openOrder = client.CancelOrder(order.OrderID, out FendetixError fendetixError);
			// Only a non-null error with a nonzero Code counts as a failure.
			if (fendetixError != null && fendetixError.Code != 0)
			{
				Error = fendetixError.ErrorString;
				zalneBex.Logger.DFFendetix.Error(string.Format(LoginPanel.DecodeResourceStringWithForm(788258861, null, null, 6), Error, OrderID.ToString()));
				return false;
			}

			// The returned order must carry the same OrderID as the order being cancelled.
			if (openOrder == null || openOrder.OrderID != order.OrderID)
			{
				Error = StringResolver.DecodeStringAlt(560868831, 'h', 4);
				zalneBex.Logger.DFFendetix.Error(string.Format(LoginPanel.DecodeResourceStringWithForm(788258856, null, null, 3), Error, OrderID.ToString()));
				return false;
			}

			if (order.Childs != null)
			{
				// The loop works on a copy of Childs. Errors from child cancels are ignored, and
				// the parent still returns true.
				foreach (RealMarketOrder child in new List<RealMarketOrder>(order.Childs))
				{
					var error = string.Empty;
					CancelOrder(child.ID, out error);
				}
			}

			return true;
		}
	}
}
