/*
 * Part of an IDataFeed implementation. It builds a text label for an order's type, looks up open
 * positions in OrderSync.positionsBySymbol, and places or modifies orders. Each async variant
 * creates a new Guid, starts the synchronous method with Task.Run and returns the Guid at once.
 * The same Guid is passed to the callback so the caller can match the result to its request.
 * ModifyOrder cancels the old order, polls until it is no longer pending, and then places the new
 * request through TryPlaceOrder, the same method PlaceOrder uses.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Data;
using System.Text;
using System.Globalization;
using System.Linq;
using DataFeed;
using TelvaLio.Resources;
using static DataFeed.DataFeedUtils;
using zalneBex;
using static TelvaLio.Resources.DialogHelpers;
using System.Runtime.CompilerServices;
using SymbolManagerConnector;
using OrderEntry;

namespace TelvaLio
{
    public partial class BririRio : IDataFeed
    {
        public string GetOrderType(OrderRequest Request)
        {
			if (Request == null)
			{
				return string.Empty;
			}

			StringBuilder sb = new StringBuilder();

			// A stop price wins over a limit price, so a request with both is labelled "STP". A
			// request with neither is labelled "MRKT".
			if (Request.StopPrice.HasValue)
			{
				sb.Append("STP");
			}
			else if (Request.LimitPrice.HasValue)
			{
				sb.Append("LMT");
			}
			else
			{
				sb.Append("MRKT");
			}

			// Requests that cannot carry brackets get only the base label, such as "LMT".
			if (!Request.CanHaveBrackets)
			{
				return sb.ToString();
			}

			// In OCO mode the bracket levels are formatted as currency using the symbol of the
			// selection's currency, which stays empty if that currency is not found. Any other
			// mode prints six invariant decimals, so a stop loss of 1.5 gives "STP - S/L-1.500000
			// / T/P-…".
			if (Request.Brackets.Mode == BracketMode.OCO)
			{
				string Symbol = string.Empty;
				if (SymbolManagerConnector.Connection.currencies.TryGetValue(Request.GetSymbolSelection(false).CurrencyID, out CurrencyDescription cr) && cr != null)
				{
					Symbol = cr.Symbol;
				}

				sb.Append(" - S/L-").Append(Request.Brackets.StopLoss.FormatCurrency(Symbol));
				sb.Append(" / T/P-").Append(Request.Brackets.TakeProfit.FormatCurrency(Symbol));
			}
			else
			{
				sb.Append(" - S/L-").Append(Request.Brackets.StopLoss.ToString("F6", CultureInfo.InvariantCulture));
				sb.Append(" / T/P-").Append(Request.Brackets.TakeProfit.ToString("F6", CultureInfo.InvariantCulture));
			}

			return sb.ToString();
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public string GetOrderType(Guid OrderID)
		{
            // Only a SingleRealMarketOrder resolves here. An unknown ID, another order kind or a
            // missing request all yield an empty string.
            var roo = OrderID.GetRealOrderByOrderID() as SingleRealMarketOrder;
			if (roo == null)
			{
				return string.Empty;
			}

			if (roo.Request == null)
			{
				return string.Empty;
			}

			return this.GetOrderType(roo.Request);
		}
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public ctlBasePortfolio GetPortfolioControl()
        {
            // This always returns null, so callers must handle a null control.
            return null;
        }

		public OpenPosition GetOpenPositionBySymbol(SymbolSelection Selection)
		{
			if (Selection == null)
			{
				return OpenPosition.Empty;
			}

			// The position key uses the selection's own broker account. If that is null or empty,
			// it falls back to the account of the first entry in OrderParameters.
			object PosID = string.Empty;
			if (Selection.BrokerOrderParameters != null)
			{
				PosID = Selection.BrokerOrderParameters.Account;
			}

			if (PosID == null || !((string)PosID).IsNotNullOrEmpty())
			{
				BrokerOrderParameters firstMarket = this.OrderParameters.Select(i => i.Value).FirstOrDefault();
				if (firstMarket != null)
				{
					PosID = firstMarket.Account;
				}
			}

			string Ticket = (string)PosID;

			if (!OrderSync.positionsBySymbol.TryGetValue(OrderSync.FormatPositionKey(Selection, Ticket), out Tuple<SymbolSelection, OpenPosition> pp))
			{
				pp = null;
			}

			// A missing key or a null stored position returns OpenPosition.Empty instead of null.
			if (pp == null || pp.Item2 == null)
			{
				return OpenPosition.Empty;
			}

			return pp.Item2;
		}

		public Guid GetOpenPositionBySymbolAsync(SymbolSelection Selection, OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted)
		{
			// The callback runs on a thread-pool thread, possibly before or after this method
			// returns the ID.
			Guid RequestID = Guid.NewGuid();
			Task.Run(() =>
			{
				OpenPosition op = GetOpenPositionBySymbol(Selection);
				onCompleted(RequestID, op);
			});

			return RequestID;
		}

		public List<SymbolSelection> GetSymbolsWithOpenPosition()
		{
			List<SymbolSelection> selections = new List<SymbolSelection>();

			foreach (var open in OrderSync.positionsBySymbol)
			{
				if (open.Value == null || open.Value.Item1 == null)
				{
					continue;
				}

				// PointValue and LotSize are copied from the cached selection onto the stored
				// selection object. This changes the entries held in positionsBySymbol, not copies
				// of them.
				if (selectionCache != null && selectionCache.TryGetValue(open.Value.Item1.Identifier, out SymbolSelection isel))
				{
					if (isel != null)
					{
						open.Value.Item1.PointValue = isel.PointValue;
						open.Value.Item1.LotSize = isel.LotSize;
					}
				}

				selections.Add(open.Value.Item1);
			}

			return selections;
		}

		public Guid GetSymbolsWithOpenPositionAsync(OnGetSymbolsWithOpenPositionCompletedDelegate onCompleted)
		{
			Guid RequestID = Guid.NewGuid();

			Task.Run(() =>
			{
				var op = GetSymbolsWithOpenPosition();
				onCompleted(RequestID, op);
			});

			return RequestID;
		}

		public Guid GetAllOpenPositionsAsync(OnGetAllOpenPositionsAsyncCompletedDelegate onCompleted)
		{
			Guid RequestID = Guid.NewGuid();

			Task.Run(()=>
			{
				var op = this.GetSymbolsWithOpenPosition();
				// Each selection is looked up again by key, and the pairs whose position is null
				// are filtered out.
				onCompleted(RequestID, op.Select(p => new KeyValuePair<SymbolSelection, OpenPosition>(p, GetOpenPositionBySymbol(p))).Where(i => i.Value != null).ToList());
			});

			return RequestID;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public StrategyOrderParameters GetStrategyOrderParametersControl()
		{
			return new BririRioParametersPanel(this);
		}

		public bool ModifyOrder(Guid PreviousOrderID, OrderRequest oRequest, out Guid OrderID, out string Error)
		{
			OrderID = Guid.Empty;
			Error = string.Empty;

			// Paper trading refuses modification and logs the message before any validation runs.
			if (NewOrderRequest.IsPaperTradingOnly())
			{
				Error = "Orders cannot be modified in paper trading mode.";
				log.Add(Error);
				return false;
			}

			if (!(oRequest is NewOrderRequest BRequest))
			{
				return false;
			}

			if (BRequest.OrderModel == null || BRequest.BrokerParameters == null)
			{
				return false;
			}

			if (BRequest.GetSymbolSelection(false) == null)
			{
				Error = DialogHelpers.GetResourceText15();
				log.Add("TelvaLio modify_order error".ToFormat(new object[]
				{
					Error,
					PreviousOrderID
				}));
				return false;
			}

			SingleRealMarketOrder orm = (PreviousOrderID.GetRealOrderByOrderID() as SingleRealMarketOrder);
			if (orm == null)
			{
				Error = DialogHelpers.GetResourceText15();
				log.Add("TelvaLio {0}:".ToFormat(new object[]
				{
					Error,
					PreviousOrderID
				}));
				return false;
			}

			// If the cancel fails, Error already holds its message and no new order is placed.
			if (!CancelOrder(PreviousOrderID, out Error))
			{
				return false;
			}

            // Each pass refreshes the order through HandleRealOrder and then sleeps 100, 200, … up
            // to 1000 ms. After the 1000 ms sleep it makes one last check, so the cancel waits at
            // most 5500 ms in total before failing.
            int waited = 100;

			while (orm.IsPending)
			{
				OrderSync.HandleRealOrder(orm);
				if (!orm.IsPending)
				{
					break;
				}

				Thread.Sleep(waited);

				if (waited >= 1000)
				{
					OrderSync.HandleRealOrder(orm);
					if (orm.IsPending)
					{
						Error = "Cancel of the previous order was not confirmed.";
						return false;
					}
					break;
				}

				waited += 100;
			}

			// The replacement is placed with false as the last argument, where PlaceOrder passes
			// true.
			if (!TryPlaceOrder(oRequest, out OrderID, out Error, false))
			{
				return false;
			}
			return true;
		}

		public Guid ModifyOrderAsync(Guid PreviousOrderID, OrderRequest Request, OnModifyOrderCompleteDelegate OnComplete)
		{
			Guid RequestID = Guid.NewGuid();

			Task.Run(() =>
			{
				// The boolean result is discarded. The callback receives OrderID, which is
				// Guid.Empty on failure, together with Error.
				this.ModifyOrder(PreviousOrderID, Request, out Guid OrderID, out string Error);
				OnComplete(RequestID, OrderID, Error);
			});

			return RequestID;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public bool PlaceOrder(OrderRequest Request, out Guid OrderID, out string Error)
		{
			return this.TryPlaceOrder(Request, out OrderID, out Error, true);
		}
	}
}
