/*
 * Routes each incoming web socket message by its reference ID to one handler: positions,
 * activities, trade messages, a price subscription, or a cached account for multi-leg prices.
 * These are checked in that order, and the first match wins. A price message is deserialized into
 * a PriceResponse and turned into a Tick, which is raised through NewQuote. The subscription's
 * market depth is then either rebuilt from full depth arrays or has its top level patched from the
 * quote, after which MarketDepthUpdated is raised. Errors in price parsing and applying are logged
 * rather than thrown, so one bad message does not stop later ones.
 */
using System;
using System.Text;
using DataFeed;
using Newtonsoft.Json;
using SaxoBank;

namespace App.SymbolSelection
{
	internal sealed partial class SubscriptionManager : IDisposable
	{
		/// <summary>
		/// The first three checks use Contains, so any reference ID that includes the
		/// subscription's ID matches, while price and account lookups need an exact key. Every
		/// branch returns, so processed is still false at the final check, and that line logs any
		/// message no handler claimed.
		/// </summary>
		private void HandleWebSocketMessage(WebSocketMessage wsm)
		{
			string message = Encoding.UTF8.GetString(wsm.Payload);
			bool processed = false;
			if (this.positionsSubscription != null && wsm.ReferenceID.Contains(this.positionsSubscription.ReferenceID))
			{
				processed = true;
				this.HandlePositionsMessage(ref message);
				return;
			}
			if (this.session.ActivitiesRequest != null && wsm.ReferenceID.Contains(this.session.ActivitiesRequest.ReferenceID))
			{
				// The raw response is logged here only when IsAdminUser returns true for these
				// arguments.
				if (AccountDetailsPanel.IsAdminUser(')', '\u007F'))
				{
					zalneBex.Logger.DFSaxo.DebugFormat("ActivitiesResponse : {0} -> {1}", wsm.ReferenceID, message);
				}
				processed = true;
				this.ParseActivities(ref message);
				return;
			}
			if (this.tradeMessagesSubscription != null && wsm.ReferenceID.Contains(this.tradeMessagesSubscription.ReferenceID))
			{
				if (AccountDetailsPanel.IsAdminUser('ȱ', 'ɧ'))
				{
					zalneBex.Logger.DFSaxo.DebugFormat("TradingInformationResponse : {0} -> {1}", wsm.ReferenceID, message);
				}
				processed = true;
				this.ParseTradeMessages(ref message);
				return;
			}
			PriceSubscription priceSubscription;
			// A key that is present but maps to null falls through to the cached account lookup.
			if (this.priceSubscriptions.TryGetValue(wsm.ReferenceID, out priceSubscription) && priceSubscription != null)
			{
				processed = true;
				this.ParsePriceMessage(priceSubscription, ref message);
				return;
			}
			CachedAccount cachedAccount;
			if (this.cachedAccounts.TryGetValue(wsm.ReferenceID, out cachedAccount) && cachedAccount != null)
			{
				processed = true;
				this.HandleMultiLegPrice(cachedAccount, ref message);
				return;
			}
			if (!processed)
			{
				zalneBex.Logger.Debugger.DebugFormat("Nothing processed so far ! {0} : {1}", wsm.ReferenceID, message);
			}
		}

		/// <summary>
		/// Returns without doing anything when the subscription or its selection is null. A
		/// deserialization failure is turned into null by the inner catch, so it is skipped without
		/// being logged; other exceptions reach the outer catch and are logged.
		/// </summary>
		private void ParsePriceMessage(PriceSubscription subscriptionRequest, ref string sinfo)
		{
			try
			{
				if (subscriptionRequest != null)
				{
					if (subscriptionRequest.Selection() != null)
					{
						PriceResponse priceResponse = null;
						try
						{
							priceResponse = JsonConvert.DeserializeObject<PriceResponse>(sinfo);
						}
						catch
						{
							priceResponse = null;
						}
						// The type check also filters out a null result.
						if (priceResponse is PriceResponse)
						{
							this.ApplyPriceUpdate(subscriptionRequest, priceResponse);
						}
					}
				}
			}
			catch (Exception ex)
			{
				zalneBex.Logger.DFSaxo.Error(ex);
			}
		}

		/// <summary>
		/// Missing quote fields default to 0. In the depth patch branch below, zero is treated as
		/// "no value".
		/// </summary>
		private void ApplyPriceUpdate(PriceSubscription sinfo, PriceResponse priceResponse)
		{
			double num = 0.0;
			double num2 = 0.0;
			double num3 = 0.0;
			double num4 = 0.0;
			double num5 = 0.0;
			double num6 = 0.0;
			double num7 = 0.0;
			bool flag = false;
			try
			{
				if (sinfo != null && sinfo.Selection() != null && priceResponse != null)
				{
					// For FX spot the mid price fills num3; for other assets the last traded price
					// and size do, so num3 holds one or the other.
					bool flag2 = sinfo.AssetKind() == SaxoBank.AssetType.FxSpot;
					if (priceResponse.Quote != null)
					{
						num = (double)((priceResponse.Quote.Bid == null) ? 0m : priceResponse.Quote.Bid.Value);
						num2 = (double)((priceResponse.Quote.Ask == null) ? 0m : priceResponse.Quote.Ask.Value);
						if (flag2)
						{
							num3 = (double)((priceResponse.Quote.Mid == null) ? 0m : priceResponse.Quote.Mid.Value);
						}
					}
					if (priceResponse.PriceInfoDetails != null)
					{
						if (!flag2)
						{
							num3 = (double)((priceResponse.PriceInfoDetails.LastTraded == null) ? 0m : priceResponse.PriceInfoDetails.LastTraded.Value);
							num4 = (double)((priceResponse.PriceInfoDetails.LastTradedSize == null) ? 0m : priceResponse.PriceInfoDetails.LastTradedSize.Value);
						}
						num5 = (double)((priceResponse.PriceInfoDetails.Volume == null) ? 0m : priceResponse.PriceInfoDetails.Volume.Value);
						num7 = (double)((priceResponse.PriceInfoDetails.AskSize == null) ? 0m : priceResponse.PriceInfoDetails.AskSize.Value);
						num6 = (double)((priceResponse.PriceInfoDetails.BidSize == null) ? 0m : priceResponse.PriceInfoDetails.BidSize.Value);
					}
					// The tick is stamped with local DateTime.Now at the moment of receipt.
					Tick tick = new Tick(sinfo.Selection(), num3, DateTime.Now, num4, num2, num, num7, num6)
					{
						DailyVolume = num5
					};
					// Copying the delegate to a local before the null check avoids a race in which
					// the last handler unsubscribes between the check and the call.
					NewQuoteHandler hNewQuote = this.NewQuote;
					if (hNewQuote != null)
					{
						hNewQuote(tick);
					}
					if (sinfo.MarketDepth() != null)
					{
						if (priceResponse.MarketDepth != null)
						{
							bool newItems = false;
							if (priceResponse.MarketDepth.Ask != null)
							{
								newItems = true;
								// Each side present in the message replaces that side completely:
								// the side is cleared, then levels are inserted keyed by index
								// 0..n-1. Sizes and order counts are taken only where their arrays
								// are long enough. For example, Ask of length 3 with AskSize of
								// length 2 leaves level 2 with a default Size.
								sinfo.MarketDepth().AskOrders.Clear();
								for (int i = 0; i < priceResponse.MarketDepth.Ask.Length; i++)
								{
									MarketDepthItem value = new MarketDepthItem(sinfo.MarketDepth())
									{
										Price = (double)priceResponse.MarketDepth.Ask[i]
									};
									if (priceResponse.MarketDepth.AskSize != null)
									{
										if (priceResponse.MarketDepth.AskSize.Length > i)
										{
											value.Size = (double)priceResponse.MarketDepth.AskSize[i];
										}
									}
									if (priceResponse.MarketDepth.AskOrders != null)
									{
										if (priceResponse.MarketDepth.AskOrders.Length > i)
										{
											value.Offers = Convert.ToInt32(priceResponse.MarketDepth.AskOrders[i]);
										}
									}
									// The update lambda returns the new item, so any existing
									// entry at that level is overwritten.
									sinfo.MarketDepth().AskOrders.AddOrUpdate(i, value, (int l, MarketDepthItem mdi) => value);
								}
							}
							if (priceResponse.MarketDepth.Bid != null)
							{
								newItems = true;
								sinfo.MarketDepth().BidOrders.Clear();
								for (int i = 0; i < priceResponse.MarketDepth.Bid.Length; i++)
								{
									MarketDepthItem value2 = new MarketDepthItem(sinfo.MarketDepth())
									{
										Price = (double)priceResponse.MarketDepth.Bid[i]
									};
									if (priceResponse.MarketDepth.BidSize != null)
									{
										if (priceResponse.MarketDepth.BidSize.Length > i)
										{
											value2.Size = (double)priceResponse.MarketDepth.BidSize[i];
										}
									}
									if (priceResponse.MarketDepth.BidOrders != null)
									{
										if (priceResponse.MarketDepth.BidOrders.Length > i)
										{
											value2.Offers = Convert.ToInt32(priceResponse.MarketDepth.BidOrders[i]);
										}
									}
									sinfo.MarketDepth().BidOrders.AddOrUpdate(i, value2, (int l, MarketDepthItem mdi) => value2);
								}
							}
							// The event fires if either side was rebuilt, even when its array was
							// empty.
							if (newItems)
							{
								UpdateMarketDepthHandler hUpdateMarketDepth = this.MarketDepthUpdated;
								if (hUpdateMarketDepth != null)
								{
									hUpdateMarketDepth(sinfo.MarketDepth());
								}
							}
						}
						else
						{
							// Without depth arrays, only level 0 on each side is patched from the
							// quote's bid, ask and sizes. A field is written only when its
							// magnitude exceeds double.Epsilon, so a zero from a missing field
							// leaves the old value in place. For example, a bid of 1.2345 with
							// BidSize absent updates only the bid price.
							MarketDepthItem marketDepthItem = null;
							MarketDepthItem marketDepthItem2 = null;
							if ((Math.Abs(num2) > double.Epsilon || Math.Abs(num7) > double.Epsilon) && sinfo.MarketDepth().AskOrders != null)
							{
								sinfo.MarketDepth().AskOrders.TryGetValue(0, out marketDepthItem);
							}
							if ((Math.Abs(num) > double.Epsilon || Math.Abs(num6) > double.Epsilon) && sinfo.MarketDepth().BidOrders != null)
							{
								sinfo.MarketDepth().BidOrders.TryGetValue(0, out marketDepthItem2);
							}
							if (marketDepthItem != null)
							{
								if (Math.Abs(num2) > double.Epsilon)
								{
									marketDepthItem.Price = num2;
									flag = true;
								}
								if (Math.Abs(num7) > double.Epsilon)
								{
									marketDepthItem.Size = num7;
									flag = true;
								}
							}
							if (marketDepthItem2 != null)
							{
								if (Math.Abs(num) > double.Epsilon)
								{
									marketDepthItem2.Price = num;
									flag = true;
								}
								if (Math.Abs(num6) > double.Epsilon)
								{
									marketDepthItem2.Size = num6;
									flag = true;
								}
							}
							// The event is raised only if at least one field was patched; a side
							// with no level 0 is left unchanged.
							if (flag)
							{
								UpdateMarketDepthHandler hUpdateMarketDepth2 = this.MarketDepthUpdated;
								if (hUpdateMarketDepth2 != null)
								{
									hUpdateMarketDepth2(sinfo.MarketDepth());
								}
							}
						}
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
