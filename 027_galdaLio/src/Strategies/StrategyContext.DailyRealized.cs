/*
 * Builds a map of realized results keyed by calendar day, and separately finds the earliest expiry
 * among the options currently held. GetDailyRealized makes one pass over each underlying's
 * realized dividends and then one pass over all trades. Each usable amount becomes its own
 * DailyRealizedItem and is merged into the map with AddOrUpdate, using a helper object's apply
 * method when that day already has an entry. GetNearestOptionExpiry scans a copy of Securities and
 * keeps a running minimum.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using renlaVel;
using galdaLio.Options;
using galdaLio.Trades;
using galdaLio.Underlyings;
using DataFeed;
using Loader;

namespace galdaLio.Strategies;

public partial class StrategyContext : IDisposable
{
	public ConcurrentDictionary<DateTime, DailyRealizedItem> GetDailyRealized()
	{
		ConcurrentDictionary<DateTime, DailyRealizedItem> result = new ConcurrentDictionary<DateTime, DailyRealizedItem>();
		if (UnderlyingList != null)
		{
			foreach (Underlying underlying in UnderlyingList)
			{
				// The type pattern also skips null entries, so disposed underlyings and those with
				// no dividend data add nothing.
				if (underlying is Underlying underlying2 && !underlying2.IsDisposed && underlying2.Dividends != null && underlying2.Dividends.RealizedDividends != null)
				{
					IEnumerator<KeyValuePair<DateTime, RealizedDividend>> enumerator2 = underlying.Dividends.RealizedDividends.GetEnumerator();
					try
					{
						while (enumerator2.MoveNext())
						{
							KeyValuePair<DateTime, RealizedDividend> current2 = enumerator2.Current;
							DividendScope dividendScope = new DividendScope();
							if (current2.Value == null)
							{
								continue;
							}
							dividendScope.DividendAmount = PaperTrade2.GetRealizedAmount(current2.Value, 658, 737);
							// Amounts that are NaN, infinite or within double.Epsilon of zero are
							// dropped, so a day only appears when something was actually realized.
							if (double.IsNaN(dividendScope.DividendAmount) || double.IsInfinity(dividendScope.DividendAmount) || !(Math.Abs(dividendScope.DividendAmount) > double.Epsilon))
							{
								continue;
							}
							dividendScope.Item = new DailyRealizedItem
							{
								RealizedFromDividends = dividendScope.DividendAmount
							};
							dividendScope.Dividend = DailyRealizedDividend.FromRegularDividend(underlying, current2.Value);
							dividendScope.Item.Dividends.Add(dividendScope.Dividend);
							// Keys use only the date part, so several dividends on the same day
							// are merged into one entry.
							result.AddOrUpdate(current2.Key.Date, dividendScope.Item, dividendScope.ApplyDividend);
						}
					}
					finally
					{
						enumerator2?.Dispose();
					}
				}
			}
		}
		if (GetAllTrades() is List<Trade> list)
		{
			foreach (Trade item in list)
			{
				RealizedTradeData tradeData = new RealizedTradeData();
				if (item == null)
				{
					continue;
				}
				tradeData.Trade = DailyRealizedTrade.FromRegularTrade(item);
				DateTime dateTime = item.FilledDateTime;
				// Either sentinel value means the trade has no usable fill time, so the request
				// time decides its day instead.
				if (dateTime == DateTime.MinValue || dateTime == DateTime.MaxValue)
				{
					dateTime = item.RequestDateTime;
				}
				tradeData.RealizedAmount = item.Realized;
				if (!double.IsNaN(tradeData.RealizedAmount) && !double.IsInfinity(tradeData.RealizedAmount) && Math.Abs(tradeData.RealizedAmount) > double.Epsilon)
				{
					OptionMarker tradeItem = new OptionMarker();
					tradeItem.TradeData = tradeData;
					tradeItem.Result = new DailyRealizedItem
					{
						RealizedFromTrades = tradeItem.TradeData.RealizedAmount
					};
					tradeItem.Result.Trades.Add(tradeItem.TradeData.Trade);
					// Realized profit and broker costs are merged in two separate calls. A trade
					// with both is therefore added to that day's Trades list once for each.
					result.AddOrUpdate(dateTime.Date, tradeItem.Result, tradeItem.ApplyTrade);
				}
				// Costs are checked even when the realized amount was skipped, so a trade with
				// only costs still adds to its day.
				tradeData.Cost = item.BrokerCosts;
				if (double.IsNaN(tradeData.Cost) || double.IsInfinity(tradeData.Cost) || !(Math.Abs(tradeData.Cost) > double.Epsilon))
				{
					continue;
				}
				BrokerCostAccumulator brokerCostItem = new BrokerCostAccumulator();
				brokerCostItem.TradeData = tradeData;
				brokerCostItem.Result = new DailyRealizedItem
				{
					BrokerCosts = brokerCostItem.TradeData.Cost
				};
				brokerCostItem.Result.Trades.Add(brokerCostItem.TradeData.Trade);
				result.AddOrUpdate(dateTime.Date, brokerCostItem.Result, brokerCostItem.ApplyBrokerCost);
			}
		}
		return result;
	}

	public OptionChainTradingClassExpirySelection GetNearestOptionExpiry()
	{
		OptionChainTradingClassExpirySelection optionChainTradingClassExpirySelection = null;
		List<Security> list;
		if (Securities != null)
		{
			// Copying first means the loop runs over a snapshot rather than the live collection.
			list = new List<Security>(Securities);
		}
		else
		{
			List<Security> list2 = new List<Security>();
			list = list2;
		}
		foreach (Security item in list)
		{
			if (!(item is Option option))
			{
				continue;
			}
			// Only options with a non-zero quantity count, whether long or short.
			if (option.Quantity != 0)
			{
				DateTime expirationDateTime = DateTime.MaxValue;
				if (optionChainTradingClassExpirySelection != null)
				{
					expirationDateTime = optionChainTradingClassExpirySelection.Expiry;
				}
				// The strict comparison keeps the first option seen when two share an expiry. For
				// example, expiries on the 20th and then the 15th end with the 15th.
				if (option.ExpiryDate < expirationDateTime)
				{
					optionChainTradingClassExpirySelection = new OptionChainTradingClassExpirySelection()
					{
						Expiry = option.ExpiryDate,
						TradingClass = option.TradingClass
					};
				}
			}
		}
		// This is null when no held option exists.
		return optionChainTradingClassExpirySelection;
	}
}
