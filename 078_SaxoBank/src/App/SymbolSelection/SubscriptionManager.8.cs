/*
 * Applies Saxo order-activity updates and trade messages to the client's state. ProcessOrderUpdate
 * merges each incoming order response into activityOrderCache, or parks it in activityOrderQueue
 * while orders are not yet loaded. It then copies fill quantity, price and status onto the
 * matching RealMarketOrder in session.Client.RealOrders, raising OrderStatusChanged when anything
 * changed. ParseTradeMessages reads a JSON array, converts each element to the
 * TradeMessageResponse subtype named by its MessageType, and hands it to ShowTradeMessage. Both
 * methods log exceptions to the DFSaxo logger instead of rethrowing them.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using DataFeed;
using SaxoBank;

namespace App.SymbolSelection
{
	internal sealed partial class SubscriptionManager : IDisposable
	{
		private void ProcessOrderUpdate(ActivityOrderResponse response)
		{
			// The merger carries the incoming response so that its MergeResponse can serve as the
			// update function passed to AddOrUpdate.
			ActivityResponseMerger merger = new ActivityResponseMerger();
			merger.Response = response;
			try
			{
				if (session.Client == null || session.Client.RealOrders == null || merger.Response == null)
				{
					return;
				}
				if (Checks.IsNullOrEmpty(merger.Response.OrderID, 767, 672))
				{
					return;
				}
				// Until OrdersLoaded reads true, responses are queued rather than applied, and the
				// method returns without touching any order.
				if (!LoginEnvironmentControl.GetThreadSafeValue(session.Client.OrdersLoaded, 94, 81))
				{
					activityOrderQueue.Enqueue(merger.Response);
					return;
				}
				// For a new OrderID the incoming response is stored as is; for a known one
				// merger.MergeResponse combines the cached and incoming responses. The returned
				// value is what the cache now holds.
				ActivityOrderResponse merged = activityOrderCache.AddOrUpdate(merger.Response.OrderID, merger.Response, new Func<string, ActivityOrderResponse, ActivityOrderResponse>(merger.MergeResponse));
				if (merged == null)
				{
					return;
				}
				if (AccountDetailsPanel.IsDifferentReference(merged.OrderID, merger.Response.OrderID, 951, 'Ϝ'))
				{
					return;
				}
				// From here on, the checks read the merged response rather than only this update's
				// fields.
				merger.Response = merged;
				RealMarketOrder order;
				if (!session.Client.RealOrders.TryGetValue(merger.Response.OrderID, out order))
				{
					return;
				}
				DateTime now = NotBookedDetailsPanel.GetTimestamp('ε', 907);
				bool changed = false;
				if (merger.Response.FilledAmount.HasValue)
				{
					double filledQuantity = (double)Checks.ToDouble(SelectionViewModel.GetAbsoluteValue(merger.Response.FilledAmount.Value, 693, 699), 495, 432);
					// A tolerance of double.Epsilon means that any real difference counts. For
					// example, an order with 60 filled that is reported at 100 is updated and
					// marked changed, while a report of 60 leaves it alone.
					if (System.Math.Abs(filledQuantity - WaitForm.GetFilledQuantity(order, 840, 891)) > double.Epsilon)
					{
						AccountDetailsPanel.SetFilledAmount(order, filledQuantity, 89, 47);
						LogFactory.SetUpdateTime(order, now, 816, 'ͦ');
						changed = true;
					}
				}
				if (merger.Response.AveragePrice.HasValue)
				{
					double averagePrice = (double)Checks.ToDouble(merger.Response.AveragePrice.Value, 913, 974);
					if (System.Math.Abs(averagePrice - ControlUtilities.GetFilledPrice(order, 866, 895)) > double.Epsilon)
					{
						AccountDetailsPanel.SetFilledAmount(order, averagePrice, 631, 512);
						LogFactory.SetUpdateTime(order, now, 640, '˖');
						changed = true;
					}
				}
				if (merger.Response.Status.HasValue)
				{
					switch (merger.Response.Status.Value)
					{
						// An order cancelled with nothing filled becomes Cancelled; one with some
						// quantity filled becomes PartiallyFilledCancelled. OrderSettled fires
						// when changed is true, which includes changes made by the fill and price
						// steps above.
						case SaxoBank.OrderStatus.Cancelled:
							if (System.Math.Abs(WaitForm.GetFilledQuantity(order, 517, 566)) < double.Epsilon)
							{
								if (GridRowBuilder.GetStatus(order, 131, 213) != DataFeed.OrderStatus.Cancelled)
								{
									SerializerFactory.SetStatus(order, DataFeed.OrderStatus.Cancelled, 61, '3');
									changed = true;
								}
							}
							else if (GridRowBuilder.GetStatus(order, 1000, 958) != DataFeed.OrderStatus.PartiallyFilledCancelled)
							{
								SerializerFactory.SetStatus(order, DataFeed.OrderStatus.PartiallyFilledCancelled, 816, '̾');
								changed = true;
							}
							if (changed)
							{
								OrderSettled?.Invoke(this, ArgumentChecks.GetOrderId(order, 'ʬ', 648));
							}
							break;
						// The statuses listed with only a break leave the order's status
						// unchanged.
						case SaxoBank.OrderStatus.Changed:
							break;
						case SaxoBank.OrderStatus.DoneForDay:
							break;
						case SaxoBank.OrderStatus.Expired:
							break;
						case SaxoBank.OrderStatus.Fill:
							if (order.Status != DataFeed.OrderStatus.PartiallyFilled)
							{
								order.Status = DataFeed.OrderStatus.PartiallyFilled;
								changed = true;
							}
							break;
						case SaxoBank.OrderStatus.FinalFill:
							// The order becomes Filled only when the filled quantity equals the
							// requested one. For example, 100 of 100 gives Filled, while 60 of 100
							// gives PartiallyFilledCancelled.
							if (System.Math.Abs(order.FilledQuantity - order.RequestQuantity) < double.Epsilon)
							{
								if (order.Status != DataFeed.OrderStatus.Filled)
								{
									order.Status = DataFeed.OrderStatus.Filled;
									changed = true;
								}
							}
							else if (order.Status != DataFeed.OrderStatus.PartiallyFilledCancelled)
							{
								order.Status = DataFeed.OrderStatus.PartiallyFilledCancelled;
								changed = true;
							}
							break;
						case SaxoBank.OrderStatus.Filled:
							break;
						case SaxoBank.OrderStatus.LockedPlacementPending:
							break;
						case SaxoBank.OrderStatus.NotWorking:
							break;
						case SaxoBank.OrderStatus.NotWorkingLockedCancelPending:
							break;
						case SaxoBank.OrderStatus.NotWorkingLockedChangePending:
							break;
						case SaxoBank.OrderStatus.Parked:
							break;
						case SaxoBank.OrderStatus.Placed:
							// Placed only promotes an order from Sent or Pending, so an order
							// already in a later state is not moved back.
							if (order.Status == DataFeed.OrderStatus.Sent || order.Status == DataFeed.OrderStatus.Pending)
							{
								order.Status = DataFeed.OrderStatus.Placed;
								changed = true;
							}
							break;
						// Any status not listed above marks the order Rejected and sets its text,
						// but only the first time.
						default:
							if (GridRowBuilder.GetStatus(order, 665, 719) != DataFeed.OrderStatus.Rejected)
							{
								SerializerFactory.SetStatus(order, DataFeed.OrderStatus.Rejected, 42, '$');
								LogFactory.SetText(order, ControlUtilities.DecodeTextCached(4, null, 498817888), 901, 928);
								changed = true;
							}
							break;
					}
				}
				if (changed)
				{
					// The event is raised once per update, however many fields changed.
					OrderStatusChanged?.Invoke((IDataFeed)session.Client, order);
				}
			}
			catch (Exception ex)
			{
				zalneBex.Logger.DFSaxo.Error(ex);
			}
		}

		private void ParseTradeMessages(ref string c)
		{
			object v = null;
			TradeMessageType messageType;
			IEnumerator<JToken> o;
			try
			{
				if (Checks.IsNullOrEmpty(c, 647, 728))
				{
					return;
				}
				IEnumerable<JToken> e = null;
				try
				{
					// If parsing fails, the failure is logged with the raw text, e stays null, and
					// the method returns at the JArray check below.
					e = JsonConvert.DeserializeObject<JArray>(c);
				}
				catch
				{
					e = null;
					SaxoBank.Resources.Forms.FrmSymbolSelection.LogDebug<string, object, zalneBex.Logger>(LogFactory.GetText(739, 683), ArgumentChecks.DecodeText(28818995, 3, '\u0092', null), c, '\\', 101);
				}
				if (!(e is JArray))
				{
					return;
				}
				o = (e as JArray).GetEnumerator();
				try
				{
					while (o.MoveNext())
					{
						JToken t = o.Current;
						v = null;
						try
						{
							// An element that cannot be converted is skipped. A null result or a
							// missing MessageType ends processing of the remaining elements.
							v = t.ToObject<TradeMessageResponse>();
						}
						catch
						{
							continue;
						}
						if (v == null)
						{
							return;
						}
						TradeMessageType? type = ((TradeMessageResponse)v).MessageType;
						if (!type.HasValue)
						{
							return;
						}
						messageType = type.Value;
						// The element is converted again into the subtype for its message type,
						// and a conversion failure skips it. ShareWorkspaceNotification and any
						// unlisted type keep the base TradeMessageResponse.
						switch (messageType)
						{
							case TradeMessageType.AccountDepreciation:
								{
									try
									{
										v = t.ToObject<TradeMessageResponseAccountDepreciation>();
									}
									catch
									{
										continue;
									}
									break;
								}
							case TradeMessageType.PositionDepreciation:
								{
									try
									{
										v = t.ToObject<TradeMessageResponsePositionDepreciation>();
									}
									catch
									{
										continue;
									}
									break;
								}
							case TradeMessageType.PriceAlert:
								{
									try
									{
										v = t.ToObject<TradeMessageResponsePriceAlert>();
									}
									catch
									{
										continue;
									}
									break;
								}
							case TradeMessageType.ShareWorkspaceNotification:
								break;
							case TradeMessageType.TradeConfirmation:
								{
									try
									{
										v = t.ToObject<TradeMessageResponseTradeConfirmation>();
									}
									catch
									{
										continue;
									}
									break;
								}
						}
						ShowTradeMessage((TradeMessageResponse)v);
					}
				}
				finally
				{
					// The enumerator is disposed on every exit from the loop, including the early
					// returns.
					if (o != null)
					{
						o.Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				zalneBex.Logger.DFSaxo.Error(ex);
			}
		}
	}
}
