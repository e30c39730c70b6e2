/*
 * Handles streamed multi-leg price messages and position messages for the session. A price payload
 * is deserialized and handed to PublishMultiLegQuote, which raises NewMultiLegQuote with a tick
 * and then patches the top ask and bid levels of the cached multi-leg depth. A position array is
 * deserialized entry by entry: deleted entries leave session.Client.Positions, and the rest are
 * merged or created and their symbol selection is registered under syncLock. Exceptions are logged
 * to Logger.DFSaxo rather than thrown.
 */
using SaxoBank.Resources.Forms;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using zalneBex;

using Newtonsoft.Json;
using RestSharp;
using WebSocketSharp;
using DataFeed;
using SaxoBank;

namespace App.SymbolSelection
{
	internal sealed partial class SubscriptionManager : IDisposable
	{
		private void HandleMultiLegPrice(SubscriptionManager.CachedAccount c, ref string e)
		{
			try
			{
				if (c == null || c.Symbol() == null)
				{
					return;
				}

				SaxoBank.MultiLegPriceResponse response;
				try
				{
					// A malformed payload becomes null and is dropped silently, unlike the
					// positions handler, which logs the raw text.
					response = JsonConvert.DeserializeObject<SaxoBank.MultiLegPriceResponse>(e);
				}
				catch
				{
					response = null;
				}

				if (response == null)
				{
					return;
				}

				PublishMultiLegQuote(c, response);
			}
			catch (Exception ex)
			{
				Logger.DFSaxo.Error(ex);
			}
		}

		private void PublishMultiLegQuote(SubscriptionManager.CachedAccount c, SaxoBank.MultiLegPriceResponse e)
		{
			try
			{
				if (c == null || c.Symbol() == null || e == null)
				{
					return;
				}

				// Only bid, ask and mid are read from the quote, and a missing value becomes 0;
				// for example, Bid 1.25 with a null Ask gives bid 1.25 and ask 0. The sizes and
				// last stay 0 in this method.
				double bid = 0d;
				double ask = 0d;
				double mid = 0d;
				double bidSize = 0d;
				double askSize = 0d;
				double last = 0d;

				if (e.Quote != null)
				{
					bid = (double)e.Quote.Bid.GetValueOrDefault();
					ask = (double)e.Quote.Ask.GetValueOrDefault();
					mid = (double)e.Quote.Mid.GetValueOrDefault();
				}

				// The tick is raised before the depth check, so subscribers receive the quote even
				// when no depth is cached.
				MultiLegTick tick = new MultiLegTick(c.Symbol(), mid, NotBookedDetailsPanel.GetTimestamp('\u033F', 769), last, ask, bid, askSize, bidSize);
				// Copying the event to a local before the null check keeps an unsubscribe between
				// the check and the call from causing a null call.
				NewMultiLegQuoteHandler quoteHandler = NewMultiLegQuote;
				if (quoteHandler != null)
				{
					quoteHandler(tick);
				}

				var depth = c.MultiLegDepth();
				if (depth == null)
				{
					return;
				}

				bool updated = false;
				MarketDepthItem askItem = null;
				MarketDepthItem bidItem = null;

				// Only level key 0 is looked up, and zero counts as "no value". With askSize
				// always 0 here, the lookup happens only when ask is nonzero.
				if (Math.Abs(ask) > double.Epsilon || Math.Abs(askSize) > double.Epsilon)
				{
					if (depth.AskOrders != null && !depth.AskOrders.TryGetValue(0, out askItem))
					{
						askItem = null;
					}
				}

				if (Math.Abs(bid) > double.Epsilon || Math.Abs(bidSize) > double.Epsilon)
				{
					if (depth.BidOrders != null && !depth.BidOrders.TryGetValue(0, out bidItem))
					{
						bidItem = null;
					}
				}

				// Existing level objects are changed in place; if key 0 is absent, no level is
				// created and nothing changes.
				if (askItem != null)
				{
					if (Math.Abs(ask) > double.Epsilon)
					{
						askItem.Price = ask;
						updated = true;
					}
					if (Math.Abs(askSize) > double.Epsilon)
					{
						askItem.Size = askSize;
						updated = true;
					}
				}

				if (bidItem != null)
				{
					if (Math.Abs(bid) > double.Epsilon)
					{
						bidItem.Price = bid;
						updated = true;
					}
					if (Math.Abs(bidSize) > double.Epsilon)
					{
						bidItem.Size = bidSize;
						updated = true;
					}
				}

				// Depth listeners are told only when at least one price or size was written.
				if (updated)
				{
					UpdateMultiLegMarketDepthHandler depthHandler = MultiLegDepthUpdated;
					if (depthHandler != null)
					{
						depthHandler(depth);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.DFSaxo.Error(ex);
			}
		}

		private void HandlePositionsMessage(ref string c)
		{
			try
			{
				if (string.IsNullOrEmpty(c))
				{
					return;
				}

				SaxoBank.PositionStreamingEntry[] entries;
				try
				{
					entries = JsonConvert.DeserializeObject<SaxoBank.PositionStreamingEntry[]>(c);
				}
				catch
				{
					entries = null;
					// On a parse failure the raw message is logged along with a decoded text.
					Logger.DFSaxo.Error(WaitForm.DecodeCachedName(1220342211, 5, 4), c);
				}

				if (entries == null || entries.Length < 1)
				{
					return;
				}

				for (int i = 0; i < entries.Length; i++)
				{
					SaxoBank.PositionStreamingEntry entry = entries[i];
					if (entry != null)
					{
						ApplyPositionEntry(entry);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.DFSaxo.Error(ex);
			}
		}

		private void HandlePositionUpdate(SaxoBank.PositionResponse c)
		{
			try
			{
				if (c == null || string.IsNullOrEmpty(c.PositionID))
				{
					return;
				}

				// A response that is really a streaming entry goes through the deletion check; a
				// plain response is always merged or created.
				SaxoBank.PositionStreamingEntry entry = c as SaxoBank.PositionStreamingEntry;
				if (entry != null)
				{
					ApplyPositionEntry(entry);
				}
				else
				{
					UpdatePositionStream(c);
				}
			}
			catch (Exception ex)
			{
				Logger.DFSaxo.Error(ex);
			}
		}

		private void ApplyPositionEntry(SaxoBank.PositionStreamingEntry c)
		{
			try
			{
				if (c == null)
				{
					return;
				}

				// Either flag being true marks a deletion; null flags count as not deleted.
				bool deleted = (c.MetaDeleted.HasValue && c.MetaDeleted.Value)
					|| (c.MetaDeleted2.HasValue && c.MetaDeleted2.Value);

				if (!deleted)
				{
					UpdatePositionStream(c);
					return;
				}

				if (session.Client == null || session.Client.Positions == null || string.IsNullOrEmpty(c.PositionID))
				{
					return;
				}

				SaxoBank.SaxoBank.PositionStream removed;
				// Removing an absent id does nothing. The symbol subscription map is left
				// unchanged on deletion.
				session.Client.Positions.TryRemove(c.PositionID, out removed);
			}
			catch (Exception ex)
			{
				Logger.DFSaxo.Error(ex);
			}
		}

		private void UpdatePositionStream(SaxoBank.PositionResponse c)
		{
			try
			{
				if (session.Client == null || session.Client.Positions == null || c == null || string.IsNullOrEmpty(c.PositionID))
				{
					return;
				}

				SaxoBank.SaxoBank.PositionStream stream;
				if (!session.Client.Positions.TryGetValue(c.PositionID, out stream))
				{
					stream = null;
				}

				// An existing stream with a response merges the new fields. Otherwise a new stream
				// is stored under its own GetPositionId, replacing any entry whose response was
				// null.
				if (stream != null && stream.GetResponse() != null)
				{
					stream.GetResponse().MergeWith(c);
				}
				else
				{
					SaxoBank.SaxoBank.PositionStream created = new SaxoBank.SaxoBank.PositionStream(session.Client, c);
					stream = created;
					session.Client.Positions.AddOrUpdate(created.GetPositionId(), created, (key, existing) => created);
				}

				if (stream == null)
				{
					return;
				}

				SaxoBank.SaxoBank.PositionStream current = stream;
				// The symbol map update is serialized by syncLock. The key comes from GetSymbolKey
				// on the selection, and an existing value is replaced.
				lock (syncLock)
				{
					session.SubscriptionsBySymbol.AddOrUpdate(SaxoBank.SaxoBank.GetSymbolKey(current.GetSymbolSelection()), current.GetSymbolSelection(), (key, existing) => current.GetSymbolSelection());
				}
			}
			catch (Exception ex)
			{
				Logger.DFSaxo.Error(ex);
			}
		}
	}
}
