/*
 * Turns one twelve-field order message from the data feed into a notification record and raises it
 * as an order message. It then finds, or creates, the tracked order keyed by field 0 in m_orderMap
 * and copies the fill figures onto it. It sets the order's status from the notes and reason fields
 * and raises a status notification. Any request stored in m_orderRequests under the same key
 * supplies the side, trigger and symbol.
 */
using System;
using System.Globalization;
using System.Threading;
using DataFeed;
using LannoVia.Resources;
using zalneBex;
using Trading.Ui;

namespace LannoVia;

public partial class LannoVia : IDataFeed
{
	private void ProcessMessageOrder(ref Message Message, ref string[] Fields, ref string Data)
	{
		try
		{
			Logger.DFIWBank.Debug(Properties.Resources.DecryptString(864819195, 15L, null, 0) + Data);
			// Any field count other than twelve skips all processing and only writes an info log
			// entry.
			if (Fields.Length == 12)
			{
				try
				{
					string text = Fields[0];
					string accountId = Fields[1];
					string notificationId = Properties.Resources.ToUpperString(Fields[2], 'w', 76);
					string[] array = Fields[4].Split(ErrCodes.DecodeString(268001249, 8, 3, 9).ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
					DateTime timestamp = DateTime.MinValue;
					// If the date field does not parse, the date falls back to today at midnight,
					// and the time of day is added below.
					if (!DateTime.TryParseExact(Fields[3], ErrCodes.DecodeString(268001167, 11, 7, 6), CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out timestamp))
					{
						timestamp = DateTime.Now.Date;
					}
					int hours = 0;
					int minutes = 0;
					int seconds = 0;
					bool validTime = false;
					// The time is used only when the split gives exactly three parts and all three
					// parse as integers; a leading marker string is stripped from each part first.
					if (array.Length == 3)
					{
						for (int i = 0; i < 3; i++)
						{
							if (array[i].StartsWith(QuoteRecord.DecodeString(3, 1849356305, 'E')))
							{
								array[i] = array[i].Substring(1);
							}
						}
						validTime = int.TryParse(array[0], out hours) & int.TryParse(array[1], out minutes) & int.TryParse(array[2], out seconds);
					}
					if (validTime)
					{
						// For example, a parsed date at 00:00 with parts 9, 30 and 5 gives
						// 09:30:05 that day; otherwise the current time of day, to the second, is
						// added.
						timestamp = timestamp.AddHours(hours).AddMinutes(minutes).AddSeconds(seconds);
					}
					else
					{
						TimeSpan timeOfDay = DateTime.Now.TimeOfDay;
						timestamp = timestamp.AddHours(timeOfDay.Hours).AddMinutes(timeOfDay.Minutes).AddSeconds(timeOfDay.Seconds);
					}
					string status = Fields[5];
					string notes = Fields[6];
					int quantity = 0;
					// A quantity or price that does not parse becomes zero, so the message is
					// still processed.
					if (!int.TryParse(Fields[7], out quantity))
					{
						quantity = 0;
					}
					double price = 0.0;
					if (!double.TryParse(Fields[8], NumberStyles.Any, CultureInfo.InvariantCulture, out price))
					{
						price = 0.0;
					}
					int quantityFilled = 0;
					if (!int.TryParse(Fields[9], out quantityFilled))
					{
						quantityFilled = 0;
					}
					double avgFilledPrice = 0.0;
					if (!double.TryParse(Fields[10], NumberStyles.Any, CultureInfo.InvariantCulture, out avgFilledPrice))
					{
						avgFilledPrice = 0.0;
					}
					string reasonCode = Fields[11];
					QuoteRecord notification = new QuoteRecord(text, accountId, notificationId, SymbolDetailsPanel.DecodeString(1063057494, 5, 16), timestamp, status, notes, quantity, price, quantityFilled, avgFilledPrice, reasonCode);
					// The order message is raised before the pending check, so listeners receive
					// every well-formed message, even for orders that are no longer pending.
					FireOrderMessage(notification);
					m_orderMap.TryGetValue(text, out SingleRealMarketOrder value);
					if (value == null)
					{
						// An order not yet tracked is built from this message's quantity and
						// price; its side is Buy only when the status field equals one value, and
						// Sell otherwise.
						SymbolSelection symbolSelection = CreateSymbolSelection(notificationId, SymbolDetailsPanel.DecodeString(1063057499, 8, 22));
						value = new SingleRealMarketOrder
						{
							Symbol = symbolSelection,
							OrderID = text,
							RequestDateTime = DateTime.Now,
							RequestQuantity = quantity,
							RequestPrice = price,
							RequestTrigger = null
						};
						if (status == OrderEntryPanel.DecodeString('O', 6, 1955416955))
						{
							value.RequestSide = Side.Buy;
						}
						else
						{
							value.RequestSide = Side.Sell;
						}
						m_orderMap.AddOrUpdate(text, value, (string k, SingleRealMarketOrder v) => value);
					}
					if (value != null)
					{
						// Orders that are no longer pending stop here, with no status change and
						// no notification.
						if (!PropertyGridControl.IsOrderPending<RealMarketOrder>(value, 'Υ', 965))
						{
							return;
						}
						value.FilledPrice = avgFilledPrice;
						value.FilledQuantity = quantityFilled;
						// The status starts from the current value, so notes that match no branch
						// leave it unchanged, though the fill figures above are still overwritten.
						OrderStatus orderStatus = value.Status;
						if (notes == Properties.Resources.DecryptString(864819169, 4L, null, 3) || notes == QuoteRecord.DecodeString(4, 1849358105, '×') || notes == ErrCodes.DecodeString(268001277, 4, 3, 6) || notes == Properties.Resources.DecryptString(864819165, 2L, null, 1))
						{
							if (reasonCode == SymbolDetailsPanel.DecodeString(1063058882, 6, 23))
							{
								orderStatus = OrderStatus.Cancelled;
							}
							else
							{
								orderStatus = OrderStatus.NoExec;
							}
						}
						else if (notes == QuoteRecord.DecodeString(5, 1849358110, 'u') || notes == OrderEntryPanel.DecodeString('H', 7, 1955417563))
						{
							orderStatus = OrderStatus.InBook;
						}
						else if (notes == SymbolDetailsPanel.DecodeString(1063058890, 4, 25))
						{
							value.FilledDateTime = DateTime.Now;
							orderStatus = OrderStatus.Partial;
						}
						else if (notes == SymbolDetailsPanel.DecodeString(1063058929, 1, 26))
						{
							value.FilledDateTime = DateTime.Now;
							orderStatus = OrderStatus.Filled;
						}
						else if (notes == OrderEntryPanel.DecodeString('Þ', 6, 1955417564) || notes == SymbolDetailsPanel.DecodeString(1063058886, 2, 28))
						{
							// In this last group, the status changes only when the reason code
							// matches; otherwise the current status is kept.
							if (reasonCode == SymbolDetailsPanel.DecodeString(1063058880, 4, 17))
							{
								orderStatus = OrderStatus.Cancelled;
							}
						}
						m_orderRequests.TryGetValue(text, out OrderRequest request);
						// A stored request replaces the side, trigger and symbol taken from the
						// message with the values that were submitted.
						if (request != null)
						{
							value.RequestSide = request.Side;
							value.RequestTrigger = request.StopPrice;
							value.Symbol = request.SymbolSelection;
						}
						value.Status = orderStatus;
						FireOrderStatusNotification(this, value);
					}
					return;
				}
				catch (ThreadAbortException ex)
				{
					throw ex;
				}
				catch (Exception ex2)
				{
					// Any other error while processing is logged together with the raw data, and
					// the message is dropped.
					Logger.DFIWBank.Error(string.Format(Properties.Resources.DecryptString(864819155, 8L, null, 5), Data), ex2);
					return;
				}
			}
			Logger.DFIWBank.Info(ErrCodes.DecodeString(268001274, 19, 2, 7));
		}
		catch (Exception ex3)
		{
			Logger.DFIWBank.Error(ex3);
		}
	}
}
