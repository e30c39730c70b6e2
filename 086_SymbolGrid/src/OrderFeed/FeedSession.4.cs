using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Sockets;
using System.Security;
using calneVo;
using DataFeed;

namespace OrderFeed
{
	internal sealed partial class FeedSession
	{
		/// <summary>
		/// Routes one feed line: lines containing a marker text become a status message or an
		/// endpoint update; all other lines are read as a symbol plus a dash-separated list of
		/// value pairs.
		/// </summary>
		private static void HandleMessage(ref FeedSession session, ref string message, string[] parts)
		{
			if (session == null || Session == null || parts == null)
			{
				return;
			}
			if (message.IndexOf(BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(Obbeno.Obbeno), 8, 548266159)) != -1)
			{
				// Both Substring calls assume the line holds a '|'; with none, IndexOf returns -1
				// and Substring throws.
				int separator = message.IndexOf('|');
				string prefix = message.Substring(0, separator).Replace(PriceQuote.DecodeString(1267797319, 7, 6), Guard.DecodeString(1704879387, typeof(TickBuffer), null, 4));
				if (prefix == PriceQuote.DecodeString(1267797324, 1, 12))
				{
					// The status text is the part between the first and the last '|', so a line
					// with a single '|' yields an empty middle.
					string text = string.Format(BrokerSymbolSelectionWindow.ResolveCachedStringB(8, 'ì', 275940086), message.Substring(separator + 1, message.LastIndexOf('|') - (separator + 1)).Replace(SymbolDetailsPanel.DecodeString(null, 769082873, 8, 24), Guard.DecodeString(1704879390, typeof(Obbeno.Resources.Obbeno), null, 1)));
					// Queued before the callback runs, so the message is kept even when no
					// listener is attached.
					PendingMessages.Enqueue(text);
					MessageCallback?.Invoke(session, text);
					return;
				}
				session.endpoint = message.Substring(separator + 1).Replace(SymbolDetailsPanel.DecodeString(null, 769082870, 7, 30), Guard.DecodeString(1704879391, typeof(MainForm), null, 0));
				return;
			}
			if (parts.Length < 2)
			{
				return;
			}
			TickBuffer buffer = new TickBuffer();
			string symbol = parts[0];
			string[] values = parts[1].Split(DashSeparator, StringSplitOptions.RemoveEmptyEntries);
			// Values come in pairs, so an odd count means a malformed line and the whole line is
			// dropped.
			if (values.Length < 1 || values.Length % 2 != 0)
			{
				return;
			}
			// The session is closed before the quote list is built, and it stays closed even when
			// every pair is later skipped.
			session.Close();
			int count = values.Length / 2;
			// Each quote's Price is the Quantity of the previous kept pair, starting from 0.
			// Example: "10-1-12-2" gives (0,10,1) then (10,12,2).
			double previous = 0.0;
			buffer.Ticks = new List<PriceQuote>();
			for (int i = 0; i < count; i++)
			{
				int index = i * 2;
				// The feed writes its numbers in the invariant culture; a value that does not parse
				// becomes NaN.
				double quantity, fee;
				if (!double.TryParse(values[index], NumberStyles.Any, CultureInfo.InvariantCulture, out quantity))
					quantity = double.NaN;
				if (!double.TryParse(values[index + 1], NumberStyles.Any, CultureInfo.InvariantCulture, out fee))
					fee = double.NaN;
				// A pair with a NaN value is skipped and does not advance previous.
				if (double.IsNaN(quantity) || double.IsNaN(fee))
				{
					continue;
				}
				buffer.Ticks.Add(new PriceQuote
				{
					Price = previous,
					Quantity = quantity,
					Fee = fee
				});
				previous = quantity;
			}
			// The whole list for the symbol is replaced, not merged; the update delegate returns
			// the new list.
			Session.m_ticks.AddOrUpdate(symbol, buffer.Ticks, buffer.GetTicks);
		}

		private static double ParsePrice(string b)
		{
			double f = 0.0;
			if (string.IsNullOrEmpty(b))
			{
				return f;
			}
			if (!double.TryParse(b, NumberStyles.Any, CultureInfo.InvariantCulture, out f))
			{
				f = 0.0;
			}
			return f;
		}

		/// <summary>
		/// Returns the cached selection for a symbol, creating and caching a default one on a miss.
		/// </summary>
		private static SymbolSelection GetSymbolSelection(string b)
		{
			SymbolHolder holder = new SymbolHolder();
			SymbolCache.TryGetValue(b, out holder.Selection);
			if (holder.Selection == null)
			{
				holder.Selection = new SymbolSelection
				{
					Symbol = b,
					DataFeed = PriceQuote.DecodeString(1267797803, 3, 12)
				};
				// Under a race, AddOrUpdate overwrites any entry another thread added, so each
				// caller gets its own instance.
				SymbolCache.AddOrUpdate(b, holder.Selection, holder.GetSelection);
			}
			return holder.Selection;
		}

		[SecuritySafeCritical]
		static FeedSession()
		{
			// Called first, before the other static fields are set.
			SymbolDetailsPanel.HookResourceResolve();
			DashSeparator = new char[1] { '-' };
			PipeSeparator = new char[1] { '|' };
			ActiveConnections = new ConcurrentDictionary<Socket, FeedSession>();
			ConnectGate = null;
			IsRunning = new ThreadSafeBool(false);
			PendingMessages = new ConcurrentQueue<string>();
			Session = null;
			PendingWrites = new ConcurrentQueue<Tuple<FeedSession, string>>();
			ParseQueue = new ConcurrentQueue<Tuple<FeedSession, string, string[]>>();
			CompletedRequests = new ConcurrentQueue<Tuple<FeedSession, string, string[]>>();
			SyncRoot = new object();
			ActiveSessions = new List<FeedSession>();
			SymbolCache = new SymbolSelectionCache();
			LastPrices = new ConcurrentDictionary<string, double>();
			Sequence = new ThreadSafeLong(0L);
			LatestTicks = new ConcurrentDictionary<string, Tick>();
		}

		private sealed class PriceSpread
		{
			public double BasePrice;

			public double Difference;

			internal double ComputeSpread(string b, double f)
			{
				Difference = BasePrice - f;
				return BasePrice;
			}
		}

		private sealed class OrderRequestHolder
		{
			public OrderRequest Request;

			internal OrderRequest GetRequest(string b, OrderRequest f)
			{
				return Request;
			}
		}

		private sealed class RecordParser
		{
			public string[] Fields;

			public bool IsParsed;

			/// <summary>
			/// Fields must hold at least 23 entries, or indexing throws. Fields[0] is not read. An
			/// empty field leaves the summary's current value as it is, while unparsable text sets
			/// the value to 0.
			/// </summary>
			internal MarginSummary ParseInto(string b, MarginSummary f)
			{
				if (!string.IsNullOrEmpty(Fields[1]))
				{
					f.CashInvestable = ParsePrice(Fields[1]);
				}
				if (!string.IsNullOrEmpty(Fields[2]))
				{
					f.DerivativesLiquidity = ParsePrice(Fields[2]);
				}
				if (!string.IsNullOrEmpty(Fields[3]))
				{
					f.DerivativesTransferable = ParsePrice(Fields[3]);
				}
				if (!string.IsNullOrEmpty(Fields[4]))
				{
					f.PendingOrdersLiquidity = ParsePrice(Fields[4]);
				}
				if (!string.IsNullOrEmpty(Fields[5]))
				{
					f.BlockedShortSale = ParsePrice(Fields[5]);
				}
				if (!string.IsNullOrEmpty(Fields[6]))
				{
					f.LongOvernightCredit = ParsePrice(Fields[6]);
				}
				if (!string.IsNullOrEmpty(Fields[7]))
				{
					f.BlockedShortMargin = ParsePrice(Fields[7]);
				}
				if (!string.IsNullOrEmpty(Fields[8]))
				{
					f.BlockedIntraday = ParsePrice(Fields[8]);
				}
				if (!string.IsNullOrEmpty(Fields[9]))
				{
					f.BlockedShortPnl = ParsePrice(Fields[9]);
				}
				if (!string.IsNullOrEmpty(Fields[10]))
				{
					f.InitialMarginIdem = ParsePrice(Fields[10]);
				}
				if (!string.IsNullOrEmpty(Fields[11]))
				{
					f.EurexInitialMargin = ParsePrice(Fields[11]);
				}
				if (!string.IsNullOrEmpty(Fields[12]))
				{
					f.CmeInitialMargin = ParsePrice(Fields[12]);
				}
				if (!string.IsNullOrEmpty(Fields[13]))
				{
					f.LiffeInitialMargin = ParsePrice(Fields[13]);
				}
				if (!string.IsNullOrEmpty(Fields[14]))
				{
					f.IntradayMarginIdem = ParsePrice(Fields[14]);
				}
				if (!string.IsNullOrEmpty(Fields[15]))
				{
					f.EurexIntradayMargin = ParsePrice(Fields[15]);
				}
				if (!string.IsNullOrEmpty(Fields[16]))
				{
					f.CmeIntradayMargin = ParsePrice(Fields[16]);
				}
				if (!string.IsNullOrEmpty(Fields[17]))
				{
					f.LiffeIntradayMargin = ParsePrice(Fields[17]);
				}
				if (!string.IsNullOrEmpty(Fields[18]))
				{
					f.PortfolioValue = ParsePrice(Fields[18]);
				}
				if (!string.IsNullOrEmpty(Fields[19]))
				{
					f.RealizedPnl = ParsePrice(Fields[19]);
				}
				if (!string.IsNullOrEmpty(Fields[20]))
				{
					f.PotentialPnlLastPrice = ParsePrice(Fields[20]);
				}
				if (!string.IsNullOrEmpty(Fields[21]))
				{
					f.PotentialPnlMidPrice = ParsePrice(Fields[21]);
				}
				if (!string.IsNullOrEmpty(Fields[22]))
				{
					f.PotentialPnlBestMidPrice = ParsePrice(Fields[22]);
				}
				IsParsed = true;
				return f;
			}
		}

		private sealed class TickBuffer
		{
			public List<PriceQuote> Ticks;

			/// <summary>
			/// Update delegate for AddOrUpdate: the stored value is ignored and the held list wins.
			/// </summary>
			internal List<PriceQuote> GetTicks(string b, List<PriceQuote> f)
			{
				return Ticks;
			}
		}

		private sealed class SymbolHolder
		{
			public SymbolSelection Selection;

			internal SymbolSelection GetSelection(string b, SymbolSelection f)
			{
				return Selection;
			}
		}
	}
}
