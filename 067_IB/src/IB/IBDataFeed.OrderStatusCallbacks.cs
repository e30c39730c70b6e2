/*
 * Handles broker callbacks for this partial data-feed class. Order status reports map broker
 * status strings onto the local order's status, filled quantity, average price and fill time, and
 * a notification is raised only when something changed. Position callbacks cache broker contracts
 * by contract id in m_contractsFromBroker, and positionMulti also queues portfolio data into
 * m_portfolioDataToNotify. Option-chain callbacks append parts to a pending request found in
 * m_detailsRequests and mark it complete on the end callback. Every non-empty handler logs and
 * swallows exceptions, so a failing callback never propagates to its caller.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using DataFeed;
using IB.Resources;
using IBApi;
using OrderEntry;
using Contract = IBApi.Contract;
using ExecutionFilter = IBApi.ExecutionFilter;
using Order = IBApi.Order;
using Timer = System.Windows.Forms.Timer;

namespace IB
{
	public partial class IBDataFeed : IDataFeed, EWrapper
	{
		/// <summary>
		/// The decimal overload below converts filled, remaining and permId and then delegates
		/// here.
		/// </summary>
		public void orderStatus(int orderId, string status, double filled, double remaining, double avgFillPrice, int permId, int parentId, double lastFillPrice, int clientId, string whyHeld, double mktCapPrice)
		{
			try
			{
				// TryGetValue leaves myOrder null for an unknown orderId. The type check below is
				// false for null, so unknown ids and orders that are not RealMarketOrder are
				// ignored silently.
				m_orderMap.TryGetValue(orderId, out var myOrder);
				if (myOrder is RealMarketOrder)
				{
					var orderStatus = OrderStatus.NoStatus;
					// Starts from the order's existing fill time, so only the branches that report
					// fills change it.
					var filledDateTime = myOrder.FilledDateTime;
					switch (status)
					{
						case "Filled":
							orderStatus = OrderStatus.Filled;
							// A repeated "Filled" report with the same status, quantity and
							// average price returns early, which avoids a duplicate notification.
							// For example, a second report of 100 filled at 25.5 is dropped once
							// those values are already stored.
							if (myOrder.Status == orderStatus
								&& Math.Abs(myOrder.FilledQuantity - filled) < double.Epsilon
								&& Math.Abs(myOrder.FilledPrice - avgFillPrice) < double.Epsilon)
								return;
							myOrder.FilledQuantity = filled;
							myOrder.FilledPrice = avgFillPrice;
							filledDateTime = DateTime.Now;
							break;
						case "Cancelled":
						case "ApiCancelled":
						case "Inactive":
							// Any nonzero fill at cancellation gives PartialAndConcluded. For
							// example, 30 filled then Cancelled gives PartialAndConcluded, while 0
							// filled gives Cancelled.
							orderStatus = Math.Abs(myOrder.FilledQuantity) > double.Epsilon
								? OrderStatus.PartialAndConcluded
								: OrderStatus.Cancelled;
							if (myOrder.Status == orderStatus)
								return;
							break;
						case "Submitted":
						case "PendingSubmit":
						case "PendingCancel":
							// These intermediate states change nothing and send no notification.
							return;
						default:
							// Pre-submitted status is matched against a resource string. A nonzero
							// filled value means partial execution; otherwise the order is resting
							// in the book.
							if (status == ResourceBatch.OrderStatus_PreSubmitted)
							{
								if (Math.Abs(filled) > double.Epsilon)
								{
									orderStatus = OrderStatus.Partial;
									if (myOrder.Status == orderStatus
										&& Math.Abs(myOrder.FilledQuantity - filled) < double.Epsilon
										&& Math.Abs(myOrder.FilledPrice - avgFillPrice) < double.Epsilon)
										return;
									myOrder.FilledQuantity = filled;
									myOrder.FilledPrice = avgFillPrice;
									filledDateTime = DateTime.Now;
								}
								else
								{
									orderStatus = OrderStatus.InBook;
									if (myOrder.Status == orderStatus)
										return;
								}
							}

							// Any other unrecognised status falls through with NoStatus, which is
							// then stored and notified.
							break;
					}

					// Status and fill time are written only after all early-return checks have
					// passed.
					myOrder.Status = orderStatus;
					myOrder.FilledDateTime = filledDateTime;
					FireOrderStatusNotification(this, myOrder);
				}
			} catch (Exception ex)
			{
				zalneBex.Logger.DFIB.Error(ex);
			}
		}

		#region API - Generic EWrapper

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void position(string account, Contract contract, double pos, double avgCost)
		{
			try
			{
				// Contracts without a positive ConId are not cached. The update lambda returns the
				// existing value, so the first contract stored for an id is kept.
				if (contract != null && contract.ConId > 0)
					m_contractsFromBroker.AddOrUpdate(contract.ConId,
						contract,
						// ReSharper disable once ArrangeLambdaBody
						(i,
							c) => c);
			} catch (Exception ex)
			{
				zalneBex.Logger.DFIB.Error(ex);
			}
		}

		public void positionMulti(
			int requestId,
			string account,
			string modelCode,
			Contract contract,
			double pos,
			double avgCost)
		{
			try
			{
				if (contract == null)
					return;
				if (contract.ConId > 0)
					m_contractsFromBroker.AddOrUpdate(contract.ConId,
						contract,
						// ReSharper disable once ArrangeLambdaBody
						(i,
							c) => c);
				// ContractQuote fields carry position data here: Description holds the account,
				// Strike the average cost and RangeZ the position size.
				m_portfolioDataToNotify.Enqueue(new ContractQuote
				{
					Description = account,
					Strike = avgCost,
					RangeZ = pos,
					Instrument = contract
				});
			} catch (Exception ex)
			{
				zalneBex.Logger.DFIB.Error(ex);
			}
		}

		public void positionMultiEnd(int requestId)
		{
		}

		// ReSharper disable once TooManyArguments
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void orderStatus(int orderId,
			string status,
			decimal filled,
			decimal remaining,
			double avgFillPrice,
			long permId,
			int parentId,
			double lastFillPrice,
			int clientId,
			string whyHeld,
			double mktCapPrice) =>
			orderStatus(orderId,
				status,
				DecimalToDouble(filled, double.NaN),
				DecimalToDouble(remaining, double.NaN),
				avgFillPrice,
				((int)permId),
				parentId,
				lastFillPrice,
				clientId,
				whyHeld,
				mktCapPrice);

		public void softDollarTiers(int reqId, SoftDollarTier[] tiers)
		{
		}

		public void securityDefinitionOptionParameter(
			int reqId,
			string exchange,
			int underlyingConId,
			string tradingClass,
			string multiplier,
			HashSet<string> expirations,
			HashSet<double> strikes)
		{
			try
			{
				zalneBex.Logger.DFIB.DebugFormat(ResourceBatch
						.IBDataFeed_securityDefinitionOptionParameter_OptionChain_Arrived__Request__,
					reqId,
					exchange,
					underlyingConId,
					tradingClass,
					multiplier,
					string.Join(ResourceBatch.IBDataFeed_securityDefinitionOptionParameter__, expirations.OrderBy(z => z)),
					string.Join(ResourceBatch.IBDataFeed_securityDefinitionOptionParameter__,
						strikes.OrderBy(z => z)));
				// The reqId must already be registered in m_detailsRequests; unknown ids are
				// logged and the part is dropped.
				m_detailsRequests.TryGetValue(reqId, out var request);
				if (request == null)
				{
					zalneBex.Logger.DFIB.ErrorFormat(
						ResourceBatch.IBDataFeed_securityDefinitionOptionParameter_OptionChain_Arrived__without_call_,
						reqId);
					return;
				}

				var part = new OptionsChainSimpleResult
				{
					Exchange = exchange,
					TradingClass = tradingClass,
					Multiplier = multiplier,
					Expiries = expirations,
					Strikes = strikes
				};
				// A request with a null Locker silently discards the part. Restarting the
				// stopwatch on each part marks the time of the latest arrival.
				if (request.Locker != null)
					lock(request.Locker)
					{
						request.ChainParts.Add(part);
						request.RestartStopwatch();
					}
			} catch (Exception ex)
			{
				zalneBex.Logger.DFIB.Error(ex);
			}
		}

		// ReSharper restore InconsistentlySynchronizedField
		public void securityDefinitionOptionParameterEnd(int reqId)
		{
			try
			{
				zalneBex.Logger.DFIB.DebugFormat(ResourceBatch.IBDataFeed_securityDefinitionOptionParameterEnd_ReqId__0_End_arrived_,
					reqId);
				m_detailsRequests.TryGetValue(reqId, out var request);
				if (request == null)
				{
					zalneBex.Logger.DFIB.ErrorFormat(ResourceBatch.IBDataFeed_securityDefinitionOptionParameter_End_arrived_invalid_reqID__0_,
						reqId);
					return;
				}

				// Setting Completed marks that every chain part for this reqId has arrived. It is
				// set without taking the request's Locker.
				request.Completed.Value = true;
			} catch (Exception ex)
			{
				zalneBex.Logger.DFIB.Error(ex);
			}
		}

		// ReSharper restore MethodOverloadWithOptionalParameter
		public void verifyMessageAPI(string apiData)
		{
		}

		public void verifyCompleted(bool isSuccessful, string errorText)
		{
		}

		public void verifyAndAuthMessageAPI(string apiData, string xyzChallenge)
		{
		}

		public void verifyAndAuthCompleted(bool isSuccessful, string errorText)
		{
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void connectAck()
		{
			try
			{
				// startApi is called here only when the client uses asynchronous connect. A null
				// client compares unequal to true and is skipped.
				if (IB_Client?.AsyncEConnect == true)
					IB_Client.startApi();
			} catch (Exception ex)
			{
				zalneBex.Logger.DFIB.Error(ex);
			}
		}

		public void displayGroupList(int reqId, string groups)
		{
		}

		public void displayGroupUpdated(int reqId, string contractInfo)
		{
		}
		#endregion
	}
}
