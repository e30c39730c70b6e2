/*
 * Handles broker callbacks for open orders and contract details. openOrder caches the contract and
 * stores margin-request replies apart; for other orders it records the id, builds a
 * SingleRealMarketOrder the first time an id is seen and fires a status notification when the
 * order is new or still NoStatus. openOrderEnd signals the waiting open-orders event.
 * contractDetails feeds pending min-tick requests and tick caches, then appends the reply to its
 * ContractDetailsRequest, which contractDetailsEnd marks completed. Each callback logs exceptions
 * rather than throwing.
 */
using DataFeed;
using IBApi;
using OrderEntry;
using System;
using System.Runtime.CompilerServices;
using zalneBex;

namespace IB
{
	public partial class IBDataFeed : IDataFeed, EWrapper
	{
		public virtual void openOrder(int orderId, Contract contract, Order order, OrderState orderState)
		{
			bool flag = false; // really new order?
			try
			{ 
				// Order id 0 is ignored.
				if (orderId == 0)
					return;

				// The update delegate returns the original, so the first contract cached for a
				// ConId is kept and later replies don't replace it.
				if (contract != null && contract.ConId > 0)
					m_contractsFromBroker.AddOrUpdate(contract.ConId, contract, (id, orig) => orig);

				// For an id registered as a margin request, the latest OrderState replaces the
				// stored one and the order is not tracked as open.
				if (m_marginsRequests.ContainsKey(orderId))
				{
					m_marginsRequests.AddOrUpdate(orderId, orderState, (id, orig) => orderState);
					return;
				}

				// The value stays 1 on repeated callbacks for the same id.
				m_openOrdersIDs.AddOrUpdate(orderId, 1, (id, i) => i);

				SingleRealMarketOrder newSingle;
				m_orderMap.TryGetValue(orderId, out newSingle);

				OrderRequest req;
				m_orderRequests.TryGetValue(orderId, out req);

				if (newSingle == null)
				{
					flag = true; // new order
					newSingle = new SingleRealMarketOrder();
					// The order is placed in the map before its fields are filled.
					m_orderMap.TryAdd(orderId, newSingle);

					newSingle.OrderId = orderId.ToString();
					newSingle.FilledPrice = 0;
					newSingle.RequestQuantity = 0;
					newSingle.Status = OrderStatus.NoStatus;
					newSingle.RequestDateTime = DateTime.Now;
					newSingle.RequestSide = Side.Buy;
					newSingle.RequestQuantity = 0;
					newSingle.RequestPrice = null;
					newSingle.RequestTrigger = null;
					newSingle.BrokerParameters.Account = order.Account;
					newSingle.Symbol = GetSymbolSelectionFromContract(contract, null, true);

					// A pending local request takes precedence over the broker's order, including
					// the symbol.
					if (req != null)
					{
						newSingle.RequestSide = req.Side;
						newSingle.RequestQuantity = req.Quantity;
						newSingle.Symbol = req.SymbolSelection;
						newSingle.RequestPrice = req.LimitPrice;
						newSingle.RequestTrigger = req.StopPrice;
					}
					else if (order != null)
					{
						if (order.Action == SerializationSupport.GetCachedString(1, null, 1076821543))
							newSingle.RequestSide = Side.Buy;
						else
							newSingle.RequestSide = Side.Sell;

						// Math.Round uses banker's rounding, so a total of 2.5 becomes 2.
						newSingle.RequestQuantity = (int) Math.Round(order.TotalQuantity);
						// A zero price counts as absent: LmtPrice 0 gives a null RequestPrice.
						if (Math.Abs(order.LmtPrice) > double.Epsilon)
							newSingle.RequestPrice = order.LmtPrice;
						else
							newSingle.RequestPrice = null;

						if (Math.Abs(order.AuxPrice) > double.Epsilon)
							newSingle.RequestTrigger = order.AuxPrice;
						else
							newSingle.RequestTrigger = null;
					}
				}

				// A known order still at NoStatus is promoted to New and announced; orders past
				// NoStatus send no notification here.
				if (newSingle != null && newSingle.Status == OrderStatus.NoStatus)
				{
					newSingle.Status = OrderStatus.New;
					flag = true;
				}

				if (flag)
					FireOrderStatusNotification(this, newSingle);
			}
			catch (Exception e)
			{
				Logger.DFIB.Error(e);
			}
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public virtual void openOrderEnd()
		{
			try
			{
				// Copying the field first keeps a concurrent reset from nulling it between the
				// check and Set.
				var evt = m_openOrdersEvent;
				evt?.Set();
			}
			catch (Exception e)
			{
				Logger.DFIB.Error(e);
			}
		}

		/// <summary>
		/// Метод, срабатывающий по приходу нового ответа на запрос основных параметров торгуемого инструмента/
		/// </summary>
		/// <param name="reqId">Id запроса</param>
		/// <param name="contractDetails">Объект-ответ, содержащий полные характеристики торгуемого инструмента</param>
		public virtual void contractDetails(int reqId, ContractDetails contractDetails)
		{
			MinTickData data;
			if (m_traceContractDetails) 
				Logger.DFIB.DebugFormat($"ENTER contractDetails( {reqId} )");
			try
			{
				if (contractDetails == null || contractDetails.Contract == null)
					return;

				if (contractDetails.Contract.ConId > 0)
					m_contractsFromBroker.AddOrUpdate(contractDetails.Contract.ConId, contractDetails.Contract, (id, orig) => orig);

				// TryRemove makes sure each reqId's min-tick data is handled once.
				if (m_minTickRequests != null && m_minTickRequests.TryRemove(reqId, out data))
				{
					var sDest = !string.IsNullOrEmpty(contractDetails.ValidExchanges) ? contractDetails.ValidExchanges.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries) : null;
					var sRules = !string.IsNullOrEmpty(contractDetails.MarketRuleIds) ? contractDetails.MarketRuleIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries) : null;
					// Exchanges and rule ids are parallel lists paired by index, e.g. "SMART,ARCA"
					// with "26,27"; mismatched counts skip the whole block.
					if (sRules != null && sRules.Length > 0 && sDest != null && sDest.Length > 0 && sDest.Length == sRules.Length)
					{
						for (var i = 0; i < sDest.Length; i++)
						{
							var dest = sDest[i];
							if (dest != data.Exchange)
								continue;

							int rulesID;
							if (!int.TryParse(sRules[i], out rulesID))
								continue;

							data.RulesID.Add(rulesID);
							data.PriceMagnifier = contractDetails.PriceMagnifier;

							if (!m_marketRules.ContainsKey(rulesID))
							{
								var sender = m_clientSender;
								sender?.EnqueueCancelAccountSummary(rulesID);
							}

							TicksCacheStorage.AddToRemoteTicksCache(data.SID, dest, rulesID);
						}

						ContractDetailsRequest request;
						// Completion is flagged here and the tick data replaces any cached entry
						// under the symbol's key.
						if (m_detailsRequests.TryGetValue(reqId, out request) && request != null)
						{
							request.Completed.Value = true;
							if (request.Symbol != null)
							{
								var key = GetTickCacheKey(request.Symbol);
								if (!string.IsNullOrEmpty(key))
									m_ticksCache.AddOrUpdate(key, data, (k, orig) => data);
							}
						}
					}
				}

				ContractDetailsRequest req2;
				// Replies with no registered request are logged and dropped.
				if (!m_detailsRequests.TryGetValue(reqId, out req2))
				{
					Logger.DFIB.DebugFormat(ctlBookSettings.DecryptString(2, 1650087781, null), reqId.ToString());
					return;
				}

				if (req2 == null)
				{
					Logger.DFIB.DebugFormat(ContractQuote.DecodeCachedString(869980011, 0, 10), reqId.ToString());
					return;
				}

				lock (req2.Locker)
				{
					// A negative FirstReplyDelay means no reply yet; it is set once, and the
					// stopwatch restarts on each reply so it then measures the gap since the last
					// one.
					if (req2.FirstReplyDelay < 0)
						req2.FirstReplyDelay = req2.GetElapsedMSec();

					req2.RestartStopwatch();
					req2.Contracts.Add(contractDetails);
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}

		public virtual void contractDetailsEnd(int reqId)
		{
			try
			{
				ContractDetailsRequest req;
				// An unknown reqId is ignored.
				if (!m_detailsRequests.TryGetValue(reqId, out req))
					req = null;

				if (req != null)
					req.Completed.Value = true;
			}
			catch (Exception ex)
			{
				Logger.DFIB.Error(ex);
			}
		}
	}
}
