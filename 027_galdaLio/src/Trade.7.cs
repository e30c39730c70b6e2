/*
 * Places a trade either as paper trading or through a data feed. PlacePaperTrading checks the
 * trade and sets its fill price and its paper-trading status. It then reduces older open trades on
 * the same security by the trade's quantity, recalculates costs and trades, and raises change
 * notifications. Place creates a DOM window and PlaceNoDOM builds a market or limit order request.
 * Both call PlacePaperTrading before the window is shown or the order is sent. PlaceNoDOM then
 * records the order in tradesById under the CorrelationId returned by the feed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

using System.Collections.Concurrent;

using zalneBex;
using beeSettings;

using beeCorrelation;

using App.Trading;


namespace galdaLio
{
	#region Trade

	public partial class Trade
	{
		#region Core

		public virtual bool PlacePaperTrading()
		{
			// Each guard here returns false without changing the order status, unlike the REJECTED
			// path further down.
			if (PersistentTradeList.TransformValue(ReferencePrice, 484, 'Ʃ') < double.Epsilon)
			{
				return false;
			}

			if (LimitPrice == DataFeed.TradeLimitPrice.NO_PRICE)
			{
				return false;
			}

			if (Security == null)
			{
				return false;
			}

			var fillPrice = GetFilledPrice();

			// The settlement path skips the tick adjustment and the theoretical-price fallback
			// used for other sources.
			if (OrderSource == OrderSource.SETTLEMENT)
			{
				// settlement takes the executed price without commission
				LimitOffset = ExecutedPrice;
				Commission = 0;
			}
			else
			{
				if (Security == null)
				{
					return false;
				}

				// A nonzero fill price below one tick is raised to MinTick.
				if (fillPrice > double.Epsilon && fillPrice < Security.MinTick)
				{
					fillPrice = Security.MinTick;
				}

				SetFilledPrice(fillPrice);

				// If LimitOffset is still below epsilon after the fill price is stored, an option
				// falls back to its theoretical quote. Any other security keeps the value and is
				// rejected at the next check.
				if (LimitOffset < double.Epsilon)
				{
					// apply the theoretical price

					if (Security is Option)
					{
						SetFilledPrice(UnderlyingCurrencyCross.ReadQuotationMetric((Security as Option).TheoreticalQuote, 'ś', 273));
					}
				}

				if (LimitOffset < double.Epsilon)
				{
					// Rejection returns before the exchange rate, the paper status or any back-out
					// is applied.
					SetOrderStatus(DataFeed.OrderStatus.REJECTED, true);
					return false;
				}
			}

			if (Security != null && Security.Strategy != null && Security.Strategy.MonetaryExchangeInfo != null)
			{
				// RawPrice takes the strategy's exchange rate at the moment of placement.
				RawPrice = Security.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
			}

			ReferenceAmount = ReferencePrice;
			CompletionReason2 = OrderCompletionReason.PAPER_TRADING;

			SetOrderStatus(DataFeed.OrderStatus.PAPER_TRADING, true);

			if (PersistentTradeList.TransformValue(ReferenceAmount, 998, 'Ϋ') > double.Epsilon)
			{
				// backedOutQuantity holds the signed quantity still to be matched against older
				// open trades.
				double backedOutQuantity = ReferenceAmount;
				
				// check for trading reversal and back out closed ones
				List<Trade> tradesList = new List<Trade>();

				// Trades are scanned oldest first and only those with CompletionReason NA take
				// part, so earlier open trades are reduced before later ones.
				foreach (Trade trade in Security.Trades.Trades.OrderBy(t => t.Time))
				{
					if (trade.CompletionReason != OrderCompletionReason.NA)
					{
						continue;
					}

					// Only a trade whose sign matches the remaining quantity is reduced. For
					// example, with remaining 5, a trade at 3 is reduced and a trade at -2 is left
					// unchanged.
					if (trade.ReferencePrice > 0)
					{
						if (backedOutQuantity > 0)
						{
							// The amount returned by TakeQuantity is subtracted from both the
							// trade and the remaining quantity, so the two stay in step.
							var transferredQuantity = galdaLio.Portfolio.PortfolioViewHistoryDataSettings.TakeQuantity(trade.ReferencePrice, backedOutQuantity, 887, '\u0338');

							trade.ReferencePrice -= transferredQuantity;
							
							backedOutQuantity -= transferredQuantity;
						}
					}
					else if (trade.ReferencePrice < 0)
					{
						if (backedOutQuantity < 0)
						{
							// Both arguments are negated so TakeQuantity receives positive values,
							// and its result is negated back. Subtracting that negative amount
							// moves the trade and the remaining quantity toward zero together.
							var transferredQuantity = -galdaLio.Portfolio.PortfolioViewHistoryDataSettings.TakeQuantity(-trade.ReferencePrice, -backedOutQuantity, 928, 'ϯ');

							trade.ReferencePrice -= transferredQuantity;

							backedOutQuantity -= transferredQuantity;
						}
					}

					// A trade whose transformed quantity falls below epsilon is marked for
					// removal.
					if (PersistentTradeList.TransformValue(trade.ReferencePrice, 564, 'ɹ') < double.Epsilon)
					{
						tradesList.Add(trade);
					}

					// The scan stops once the remaining quantity is used up.
					if (PersistentTradeList.TransformValue(backedOutQuantity, 808, '\u0365') < double.Epsilon)
					{
						break;
					}
				}

				// Marked trades are removed only after the scan has finished.
				foreach (var trade in tradesList)
				{
					Security.Trades.RemoveTrade(trade as Trade, true);
				}
			}

			// refresh trades
			CalculateBrokerCosts(GetFilledQuantity());

			// Trades are recalculated after broker costs for the filled quantity are computed and
			// the emptied trades are removed. Listeners and the strategy are notified after that.
			Security.Trades.ReCalculate();
			
			RaiseChanged();

			if (Strategy != null)
			{
				Strategy.Changed = true;
			}

			return true;
		}
		public virtual bool Place(FormStartPosition startupPosition = FormStartPosition.CenterScreen)
		{
			// Any status other than NA returns true at once, so a repeated call creates no second
			// DOM.
			if (StatusCode != DataFeed.OrderStatus.NA)
			{
				return true;
			}

			var trades = (Security == null) ? null : Security.Trades;

			if (trades == null)
			{
				// A security without trades or without a data feed marks the trade REJECTED.
				SetOrderStatus(DataFeed.OrderStatus.REJECTED, true);
				return false;
			}

			var dataFeed = Security.DataFeed;

			if (dataFeed == null)
			{
				SetOrderStatus(DataFeed.OrderStatus.REJECTED, true);
				return false;
			}

			if (StrategyMonetaryExchangeInfo.CompareIds(CorrelationId, Guid.Empty, 163, 236))
			{
				return false;
			}

			var dom = CreateDOM(startupPosition);

			if (dom == null)
			{
				return false;
			}

			// When the DOM needs setup, it gets the option's underlying symbol, or null for any
			// other security, before InitializeDom runs.
			if (GreeksComposition.RequiresSetup<Control>(dom, 893, '\u032d'))
			{
				var option = Security as Option;

				if (option != null && option.Underlying != null)
				{
					RateParameters.SetUnderlyingSymbol<DataFeed.FrmBaseDOM, DataFeed.SymbolSelection>(dom, option.Underlying.Symbol, 'ɺ', 596);
				}
				else
				{
					RateParameters.SetUnderlyingSymbol<DataFeed.FrmBaseDOM, DataFeed.SymbolSelection>(dom, null, 'ȕ', 571);
				}

				galdaLio.WhatIf.WhatIfPlanItem.InitializeDom<DataFeed.FrmBaseDOM>(dom, 'ϛ', 'ϣ');
			}

			// The paper placement runs before the DOM is shown, so the target quantity below
			// already includes this trade.
			PlacePaperTrading();

			DomClosed = true;

			zalneBex.Logger logger = OptionBinomialAmericanCall.GetIcebergLogger('Ŵ', 'Ŋ');
			string prefix = ChainViewSettings.LookupString(1243086335, null, 5, typeof(StrategyMonetaryExchangeInfo));
			double quantity = Security.Trades.Quantity;
			// The debug line is a looked-up prefix followed by the security's total trade
			// quantity.
			logger.Debug(prefix + quantity.ToString());

			dom.SetTargetQuantity(Security.Trades.Quantity);
			dom.Show();

			return true;
		}
		public virtual bool PlaceNoDOM(bool noConfirm = false)
		{
			if (Security == null)
			{
				return false;
			}

			// These guards return false without setting a status, unlike Place.
			if (UnderlyingPhysical.AreSymbolsEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(Security.Symbol, null, 580, 540))
			{
				return false;
			}

			if (Security.Strategy == null)
			{
				return false;
			}

			if (Security.Strategy.Settings == null)
			{
				return false;
			}

			var dataFeed = FXOptionEuropeanCallBarrierUpIn.GetDataFeed(Security.Symbol, 537, 'Ȏ') as DataFeed.IDataFeed;

			if (dataFeed == null)
			{
				return false;
			}
			
			//================================================================
			
			object order = null;

			double limitPrice = 0;

			// With LimitPrice NA a market order is requested. Otherwise a limit price is resolved
			// and compared with the bid or the ask.
			if (LimitPrice == DataFeed.TradeLimitPrice.NA)
			{
				// market order
				order = dataFeed.GetDefaultMarketOrder(Security.Symbol, ReferencePrice);
			}
			else
			{
				//limit order
				DataFeed.ProfitLossPrice preferedLimitPrice;

				// A positive ReferencePrice is compared with the BID and any other value with the
				// ASK.
				if (ReferencePrice > 0)
				{
					preferedLimitPrice = DataFeed.ProfitLossPrice.BID;
				}
				else
				{
					preferedLimitPrice = DataFeed.ProfitLossPrice.ASK;
				}

				limitPrice = Security.GetLimitPrice(LimitPrice, 0, ReferencePrice);

				if (limitPrice < double.Epsilon)
				{
					return false;
				}

				var otherLimitPrice = Security.GetProfitLossPrice(preferedLimitPrice);

				if (otherLimitPrice < double.Epsilon)
				{
					return false;
				}
				
				//determine order type & price
				DataFeed.OrderType orderType = DataFeed.OrderType.LIMIT;


				// A limit beyond the opposite price becomes a MARKET order. For example, a sign of
				// 1 with limit 10.5 and bid 10.2 gives MARKET, and a sign of -1 with limit 9.8 and
				// ask 10.0 also gives MARKET. Otherwise the order stays LIMIT.
				if (galdaLio.Portfolio.PortfolioViewCommitmentSettings.GetSign(ReferencePrice, 584, 553) == 1)
				{
					//will buy at solid price
					
					if (limitPrice > otherLimitPrice)
					{
						//that's crossing the spread 
						orderType = DataFeed.OrderType.MARKET;
					}
				}
				else if (galdaLio.Portfolio.PortfolioViewCommitmentSettings.GetSign(ReferencePrice, 856, 825) == -1)
				{
					//will sell at solid price
					
					if (limitPrice < otherLimitPrice)
					{
						//that's crossing the spread
						orderType = DataFeed.OrderType.MARKET;
					}
				}
				
				order = dataFeed.GetDefaultOrder(Security.Symbol, ReferencePrice, limitPrice, otherLimitPrice, orderType);
			}

			//--------

			if (order == null)
			{
				return false;
			}
			

			//Order smart move
			if (order is DataFeed.OrderRequest)
			{
				if (SmartMove == null)
				{
					// Without a SmartMove of its own the request gets a new one that is disabled.
					// Otherwise it gets a new OrderSmartMove built from SmartMove.
					var smartMove = new DataFeed.OrderSmartMove();
					UnderlyingPhysical.SetEnabled(smartMove, false, 262, 327);
					(order as DataFeed.OrderRequest).SmartMove = smartMove;
				}
				else
				{
					(order as DataFeed.OrderRequest).SmartMove = new DataFeed.OrderSmartMove(SmartMove);
				}
			}
			
			//Is a manual order
			if (order is DataFeed.OrderRequest)
			{
				switch (OrderSource)
				{
					// These sources are flagged as manual orders and every other source is flagged
					// as automatic.
					case galdaLio.OrderSource.MANUAL:
					case galdaLio.OrderSource.SCRIPT:
					case galdaLio.OrderSource.EXERCISE:
					case galdaLio.OrderSource.SETTLEMENT:
					case galdaLio.OrderSource.SEARCH:
					{
						(order as DataFeed.OrderRequest).IsManualOrder = true;
						break;
					}

					default:
					{
						(order as DataFeed.OrderRequest).IsManualOrder = false;
						break;
					}
				}
			}
			else
			{
				// Only an OrderRequest can be sent, so any other order object ends placement here.
				return false;
			}

			(order as DataFeed.OrderRequest).Confirmed = noConfirm || beeSettings.brameDor.AutoOrders.NeverAskConfirm;
			(order as DataFeed.OrderRequest).Tag = Security;
			
			//We have Strategy so check it here
			if (!StrategyMonetaryExchangeInfo.ConfirmOrder((order as DataFeed.OrderRequest), Security.Last, ref Security.Strategy.Settings.OrderConfirmation, 993, 935))
			{
				// If the strategy's confirmation declines, the method returns before any paper
				// state is applied.
				return false;
			}

			//--------
			PlacePaperTrading();
			
			string message = string.Empty;

			// PlaceOrder fills CorrelationId. The paper placement above has already run by this
			// point, whether or not the feed accepts the order.
			if (dataFeed.PlaceOrder((DataFeed.OrderRequest)order, out CorrelationId, out message) == false)
			{
				//order rejected
				// we've got results we may get the message here for rejection
				if (UnderlyingForward.IsNullOrEmptyCheck(message, '̃', 847) == false)
				{
					// we have some message back
					FXOptionEuropeanPutBarrierDownOut.ShowTaskDialog<string, IWin32Window, string>(galdaLio.Resources.Trade.OrderErrorCaption(), message, false, null, 'Ŵ', 359);
				}
				else
				{
					// Without a message from the feed, the generic rejection text is shown.
					FXOptionEuropeanPutBarrierDownOut.ShowTaskDialog<string, IWin32Window, string>(galdaLio.Resources.Trade.OrderErrorCaption(), galdaLio.Resources.Trade.OrderRejectedMessage(), false, null, 'Ϡ', 1011);
				}

				return false;
			}

			//---

			tradesById.AddOrUpdate(CorrelationId, this, FindTrade);

			// With AddOrUpdate, an id already present in tradesById is handled by FindTrade.
			// SetParentId then follows id changes of the feed's order.
			var dataFeedOrder = DataFeed.RealMarketOrder.GetByID(CorrelationId);

			if (dataFeedOrder != null)
			{
				(dataFeedOrder as DataFeed.RealMarketOrder).Events.OnOrderIDChanged += SetParentId;
			}

			return true;
		}
		

		#endregion //Core
	}

	#endregion //Trade
}
