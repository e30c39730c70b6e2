/*
 * Builds an aggregated open position for a selected symbol from cached pending-order entries, and
 * resolves a futures chain for a selection from instrument descriptions grouped by asset type.
 * GetOpenPosition filters PendingOrders entries, orders the survivors by open time and passes them
 * to TryComputeTotals. GetFuturesChain parses an instrument id from LocalSymbol and picks an
 * account. It then finds a root description and passes it, with its list and the account, to
 * GetSymbolSelections. EditSymbol, FillInfoFutureBlock and GetDividends only return false, nothing
 * or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Streaming;
using renlaVel;
using DataFeed;

namespace SaxoBank
{
    using SymbolSelection = DataFeed.SymbolSelection;
	public partial class SaxoBank : IDataFeed
	{
		internal OpenPosition GetOpenPosition(SymbolSelection c)
		{
			// A null selection gives the same Empty result as a selection with nothing to total.
			if (c == null)
			{
				return OpenPosition.Empty;
			}

			// Keyed by open time, so TryComputeTotals enumerates the kept entries in ascending
			// ExecutionTimeOpen order.
			SortedDictionary<DateTime, CacheEntry> positions = new SortedDictionary<DateTime, CacheEntry>();
			foreach (KeyValuePair<string, CacheEntry> entry in PendingOrders)
			{
				double amount;
				double price;
				// An entry is skipped if it has no amount and price, belongs to another symbol,
				// yields an empty symbol key or lacks an open time.
				if (!TryGetAmountAndPrice(entry, out amount, out price))
				{
					continue;
				}
				if (!MatchesSymbol(entry, c))
				{
					continue;
				}
				if (string.IsNullOrEmpty(BuildSymbolKey(entry.Value.GetSymbol2())))
				{
					continue;
				}
				DateTime? executionTimeOpen = entry.Value.GetPosition().PositionBase.ExecutionTimeOpen;
				if (!executionTimeOpen.HasValue)
				{
					continue;
				}
				// Cached positions sharing the same ExecutionTimeOpen are kept by moving the key
				// forward one tick at a time, so each still takes part in the aggregation.
				DateTime openTime = executionTimeOpen.Value;
				while (positions.ContainsKey(openTime))
				{
					// For example, three entries opened at time T get the keys T, T plus 1 tick
					// and T plus 2 ticks.
					openTime = openTime.AddTicks(1);
				}
				positions.Add(openTime, entry.Value);
			}

			double quantity;
			double averagePrice;
			double profitLoss;
			if (!TryComputeTotals(positions, out quantity, out averagePrice, out profitLoss))
			{
				return OpenPosition.Empty;
			}

			OpenPosition position = new OpenPosition
			{
				Quantity = quantity,
				AveragePrice = averagePrice,
				ProfitLoss = profitLoss
			};
			if (c.BrokerOrderParameters != null)
			{
				// Broker parameters are copied only when the selection carries them; otherwise the
				// position keeps its default.
				position.BrokerParameters = BrokerOrderParameters.CreateCopyOrEmpty(c.BrokerOrderParameters);
			}
			return position;
		}

		public bool EditSymbol(SymbolSelection Selection)
		{
			return false;
		}

		public void FillInfoFutureBlock(ctlInfoFutureBlock control)
		{
		}

		public Dividends GetDividends(SymbolSelection symbol)
		{
			return null;
		}

		public IList<SymbolSelection> GetFuturesChain(SymbolSelection selection, bool ignoreCache = false)
		{
			SelectionContext context = new SelectionContext();
			context.Selection = selection;
			if (context.Selection == null)
			{
				return null;
			}

			AssetType? assetType = ComboBoxHelper.GetAssetType(context.Selection.SecurityType);
			if (!assetType.HasValue)
			{
				return null;
			}

			// An unparseable LocalSymbol becomes -1, so the single check below rejects
			// non-numeric, zero and negative ids alike; "ABC" and "0" both return null.
			if (!long.TryParse(context.Selection.LocalSymbol, out context.InstrumentId))
			{
				context.InstrumentId = -1L;
			}
			if (context.InstrumentId <= 0L)
			{
				return null;
			}

			AccountDetails account = null;
			// With broker parameters, the first account passing HasAccountBalance is used. Without
			// them, or when none passes, the first listed account is used. With no accounts the
			// result is null.
			if (accounts != null)
			{
				if (context.Selection.BrokerOrderParameters != null)
				{
					account = accounts.FirstOrDefault(context.HasAccountBalance);
				}
				if (account == null && accounts.Count > 0)
				{
					account = accounts[0];
				}
			}
			if (account == null)
			{
				return null;
			}

			AssetType type = assetType.Value;
			// Cash, option and strategy asset types have no chain and return null.
			switch (type)
			{
				case AssetType.Cash:
				case AssetType.CfdIndexOption:
				case AssetType.FuturesOption:
				case AssetType.FuturesStrategy:
				case AssetType.FxBinaryOption:
				case AssetType.FxKnockInOption:
				case AssetType.FxKnockOutOption:
				case AssetType.FxNoTouchOption:
				case AssetType.FxOneTouchOption:
				case AssetType.FxVanillaOption:
				case AssetType.StockOption:
				case AssetType.StockIndexOption:
					return null;

				case AssetType.ContractFutures:
				{
					InstrumentContext instrument = new InstrumentContext();
					List<SearchInstrumentsDescription> instruments;
					instrumentsByAssetType.TryGetValue(type, out instruments);
					if (instruments == null || instruments.Count < 1)
					{
						return null;
					}

					instrument.Description = instruments.FirstOrDefault(context.MatchesIdentifier);
					if (instrument.Description == null)
					{
						return null;
					}
					// A description with no TradableAs entries is its own chain root; otherwise
					// the chain is built from its group's description, found via GroupID.
					if (instrument.Description.TradableAs == null || instrument.Description.TradableAs.Length < 1)
					{
						return GetSymbolSelections(instrument.Description, instruments, account);
					}
					if (!instrument.Description.GroupID.HasValue)
					{
						return null;
					}

					SearchInstrumentsDescription group = instruments.FirstOrDefault(instrument.MatchesGroup);
					if (group == null)
					{
						return null;
					}
					return GetSymbolSelections(group, instruments, account);
				}

				default:
				{
					// For other asset types the instrument's description must carry a GroupID. The
					// chain root is then the first ContractFutures description that
					// filter.IsTradable accepts, and the chain is built over the futures list.
					GroupTradableFilter filter = new GroupTradableFilter();
					List<SearchInstrumentsDescription> instruments;
					instrumentsByAssetType.TryGetValue(type, out instruments);
					if (instruments == null || instruments.Count < 1)
					{
						return null;
					}

					List<SearchInstrumentsDescription> futures;
					instrumentsByAssetType.TryGetValue(AssetType.ContractFutures, out futures);
					if (futures == null || futures.Count < 1)
					{
						return null;
					}

					filter.Description = instruments.FirstOrDefault(context.MatchesInstrument);
					if (filter.Description == null || !filter.Description.GroupID.HasValue)
					{
						return null;
					}

					SearchInstrumentsDescription future = futures.FirstOrDefault(filter.IsTradable);
					if (future == null)
					{
						return null;
					}
					return GetSymbolSelections(future, futures, account);
				}
			}
		}
	}
}
