/*
 * Turns broker error callbacks into state changes on the data feed, and queues portfolio updates.
 * The main error overload checks the code in order: four specific codes close the connection and
 * stop, and codes in the system or warning sets are only logged as warnings. Any other code goes
 * through every later step for the same id. These steps notify subscription callbacks, log the
 * error with the symbol when one is known, complete pending details and history requests, reject
 * pending orders and reset margin entries. The other overloads forward to it, and exceptions are
 * logged rather than rethrown.
 */
using IBApi;
using zalneBex;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using calneVo;
using DataFeed;
using beeUI;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using OrderEntry;

namespace IB
{
	public partial class IBDataFeed : IDataFeed, EWrapper
	{
        public virtual void error (int id, int errorCode, string errorMsg)
		{
			try
			{
				if (errorCode == 1100)
				{
					OnConnectionClosed(errorCode: errorCode, errorMsg: errorMsg);
					return;
				}

				if (errorCode == 504)
				{
					OnConnectionClosed(errorCode: errorCode, errorMsg: errorMsg);
					return;
				}

				if (errorCode == 531)
				{
					OnConnectionClosed(errorCode: errorCode, errorMsg: errorMsg);
					return;
				}

				if (errorCode == 2110)
				{
					OnConnectionClosed(errorCode: errorCode, errorMsg: errorMsg);
					return;
				}

				if (SystemMessageCodes.Contains(errorCode))
				{
                    Logger.DFIB.WarnFormat("[{0}] | [{1}] | [{2}]", id, errorCode, errorMsg);
                    return;
                }

				if (WarningMessageCodes.Contains(errorCode))
				{
                    Logger.DFIB.WarnFormat("[{0}] | [{1}] | [{2}]", id, errorCode, errorMsg);
                    return;
                }

                // After the subscription callbacks run, this block does not return, so the same id
                // still goes through logging and the request, order and margin steps below.
                // Single-symbol subscriptions are checked first, and multileg ones only when the
                // id is not found there.
                if (errorCode == MAX_REALTIME_CONNECTIONS)
				{
					Tuple<SymbolSelection, HashSet<OnSubscriptionCompletedDelegate>> tuple;

					if (m_subscriptionsCallbacks.TryGetValue(id, out tuple) && tuple?.Item2 != null)
					{
						// ToList copies the callback set before invoking, so each callback gets
						// the subscribed selection and NOT_CONNECTED.
						tuple.Item2
							.ToList().ForEach(x =>
								x?.Invoke(tuple.Item1
									, SubscriptionConnectionResult.NOT_CONNECTED));
					}
					else
					{
						if (m_multilegSubscriptionsCallbacks.TryGetValue(id, out var tupleBasket) && tupleBasket?.Item2 != null)
						{
							tupleBasket.Item2
								.ToList().ForEach(x =>
									x?.Invoke(tupleBasket.Item1
										, SubscriptionConnectionResult.NOT_CONNECTED));
						}
					}
				}

				// FirstOrDefault yields a default pair with a null Key when nothing matches, so
				// the id is looked up in market data subscribers first and then in market depth
				// subscribers.
				var subscriber = m_SymbolIDs.FirstOrDefault(pair => pair.Value.id == id);

				if (subscriber.Key == null || subscriber.Value?.id != id)
					subscriber = m_SymbolMarketDepthSubscribers.FirstOrDefault(pair => pair.Value.id == id);

				if (subscriber.Key != null && subscriber.Value?.id == id)
				{
					var sub = subscriber.Key;

					Logger.DFIB.ErrorFormat("[{0}] | [{1}] | [{2}] | [{3}] | [{4}]", id, errorCode, errorMsg,
						sub.Symbol ?? string.Empty, sub.SecurityType ?? string.Empty);
				}
				else
				{
					Logger.DFIB.ErrorFormat("[{0}] | ReqCode: [{1}] | [{2}] ", id, errorCode, errorMsg);
				}

				if (m_detailsRequests.TryGetValue(id, out var req) && req != null)
				{
					// Error is set before Completed under the request's lock, so anything waiting
					// on Completed sees the message.
					lock (req.Locker)
					{
						req.Error = $"[{errorCode}]: [{errorMsg}]";
						req.Completed.Value = true;
					}
				}

				HistoryResponse response;

				// History requests are removed from the map here, while details requests above
				// stay in theirs.
				if (historyRequests.TryRemove(id, out response) && response != null)
				{
					response.Error = $"[{errorCode}]: [{errorMsg}]";
					response.Completed.Value = true;

					Logger.DFIB.ErrorFormat("[{0}] Completed with [{1}]", id, response.Error);
				}

				SingleRealMarketOrder order;

				if (m_orderMap.TryGetValue(id, out order) && order != null && order.IsPending)
				{
					// Codes 202, 2137 and 399 never reject the order, even when listed in
					// OrderErrorCodes. They, and any unlisted code, are only logged and leave the
					// order pending.
					if (errorCode != 202 && errorCode != 2137 && errorCode != 399 && OrderErrorCodes.Contains(errorCode))
					{
						order.Status = OrderStatus.NoExec;
						order.RejectedReason = errorMsg;
						FireOrderStatusNotification(this, order);
						beeDialogs.ShowTaskMessage(Resources.ResourceBatch.LocalizedText18, errorMsg, false, null);
					}
					else
						Logger.DFIB.ErrorFormat("[{0}]", errorCode);
				}

				if (m_marginsRequests.ContainsKey(id))
				{
					// The stored value for this margin request is replaced by a new, empty
					// OrderState.
					var dummyState = new OrderState();
					m_marginsRequests.AddOrUpdate(id, dummyState, (a, b) => dummyState);
				}
			}
			catch (Exception e)
			{
				Logger.DFIB.Error(e);
			}
		}


		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void error (int id, int errorCode, string errorMsg, string advancedOrderRejectJson)
		{
			try
			{
				error(id, errorCode, errorMsg);
			}
			catch (Exception ex)
			{
				Logger.DFIB.Error(ex);
			}
		}


		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void error (int id, long errorTime, int errorCode, string errorMsg, string advancedOrderRejectJson)
		{
			error(id, errorCode, errorMsg, advancedOrderRejectJson);
		}


		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void bondContractDetails (int reqId, ContractDetails contract)
		{
			try
			{
				contractDetails (reqId, contract);
			}
			catch (Exception ex)
			{
				Logger.DFIB.Error(ex);
			}
		}


        public void updatePortfolio (Contract contract, double position, double marketPrice, double marketValue, double averageCost, double unrealizedPNL, double realizedPNL, string accountName)
        {
            try
            {
                if(contract == null)
					return;
                // The contract is cached only when ConId is positive. The update function returns
                // the existing value, so the first contract stored for an id is kept.
                if (contract.ConId > 0)
                    m_contractsFromBroker.AddOrUpdate(contract.ConId, contract, (a, b) => b);

                // Portfolio values are packed into ContractQuote fields by position: position into
                // RangeZ, market price into RangeX, market value into RangeY, average cost into
                // Strike, unrealized P&L into Quantity, realized P&L into SampleAverage and
                // account into Description.
                var item = new ContractQuote
                {
                    Instrument = contract,
                    RangeZ = position,
                    RangeX = marketPrice,
                    RangeY = marketValue,
                    Strike = averageCost,
                    Quantity = unrealizedPNL,
                    SampleAverage = realizedPNL,
                    Description = accountName
                };

                // The item is only queued here; nothing is notified from this method.
                m_portfolioDataToNotify.Enqueue(item);
            }
            catch (Exception e)
            {
                Logger.DFIB.Error(e);
            }
        }	
	}
}
