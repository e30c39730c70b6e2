/*
 * Refreshes the strategy's cached position metrics from a calculated market state. It copies most
 * values straight into fields or into settings, and derives a few values itself: reward ratios,
 * breakevens placed on the correct side of the spot, their percent distances from the spot, and
 * the days to the nearest future expiry. Changes made to s, which are the expiry sort and the
 * breakeven swap, are seen by the caller because s is passed by ref. Any exception is logged and
 * swallowed, so a failure part way leaves the values assigned before it updated and the rest
 * unchanged.
 */
using DataFeed;
using System;
using System.Collections.Generic;
using System.Linq;
using App.Trading;

namespace galdaLio
{
	public partial class StrategyContext : IDisposable
	{
		/// <summary>
		/// Copies the calculated market state into the cached position metrics of the strategy.
		/// </summary>
		/// <param name="s">The calculated market state</param>
		/// <param name="u">The underlying</param>
		/// <param name="d">The calculation date</param>
		/// <param name="ExpiryDate">The expiry date</param>
		private void RefreshPositionMetrics(ref MarketState s, Underlying u, DateTime d, DateTime ExpiryDate)
		{
			// Everything runs inside one try so that a bad state or a failing lookup never
			// propagates to the caller.
			try
			{
				// An unset calculation date falls back to the current time, so the day counts
				// further down measure from now.
				if (d == DateTime.MinValue)
					d = DateTime.Now;

				// The refresh stamp is taken before the null check, so a call with no state still
				// records that a refresh was attempted.
				lastRefresh = GetRefreshStamp();
				if (s == null) return;

				// The spot is read once and reused by the breakeven checks and percent
				// calculations below.
				double spot = s.Spot;
				s.DividendYield = (u != null ? u.DividendYield : 0d);
				options = GetOptions();
				// The as cast yields null when the returned collection is not a List<Trade>, and
				// then open trades are treated as absent.
				var trades = GetAllNonFinalizedTrades(true) as List<Trade>;
				hasOpenTrades = trades != null && trades.Count > 0;

				// The selections are sorted before being handed to settings, so consumers of
				// settings see them in sorted order.
				s.ExpirySelections.Sort();
				settings.ExpirySelections = s.ExpirySelections;
				settings.FutureExpirySelections = s.FutureExpirySelections;
				delta = s.Delta;
				gamma = s.Gamma;
				theta = s.Theta;
				settings.Vega = s.Vega;
				rho = s.Rho;
				impliedVolatility = s.ImpliedVolatility;
				historicalVolatility = s.HistoricalVolatility;
				dailyVolatility = s.DailyVolatility;
				settings.ExtrinsicValue = s.ExtrinsicValue;
				settings.IntrinsicValue = s.IntrinsicValue;
				settings.TimeValue = s.TimeValue;
				settings.OptionPremium = s.OptionPremium;
				netDelta = s.NetDelta;
				netGamma = s.NetGamma;
				settings.NetTheta = s.NetTheta;
				settings.NetVega = s.NetVega;
				netRho = s.NetRho;
				settings.NetDeltaNotional = s.NetDeltaNotional;
				cachedRealized = s.RealizedTotal;
				settings.UnrealizedTotal = s.UnrealizedTotal;
				markToMarket = s.MarkToMarket;
				marketValue = s.MarketValue;
				settings.CostBasis = s.CostBasis;
				settings.BrokerCosts = s.BrokerCosts;
				openPositions = s.OpenPositions;
				settings.ClosedPositions = s.ClosedPositions;
				settings.LongQuantity = s.LongQuantity;
				settings.ShortQuantity = s.ShortQuantity;
				longCalls = s.LongCalls;
				settings.ShortCalls = s.ShortCalls;
				settings.LongPuts = s.LongPuts;
				settings.ShortPuts = s.ShortPuts;
				settings.FuturesQuantity = s.FuturesQuantity;
				settings.StockQuantity = s.StockQuantity;
				settings.AveragePrice = s.AveragePrice;
				settings.AverageCost = s.AverageCost;
				daysHeld = s.DaysHeld;
				cachedSpot = s.SpotAtOpen;
				quantity = s.Quantity;
				// Notional quantity scales the quantity by the contract multiplier, for example 3
				// × 100 = 300.
				notionalQuantity = s.Quantity * s.Multiplier;
				// These breakeven values are written again after the side normalisation below.
				settings.LowerBreakeven = s.LowerBreakeven;
				settings.UpperBreakeven = s.UpperBreakeven;
				settings.TerminalValue = s.TerminalValue;
				maxProfitPrice = s.MaxProfitPrice;
				maxLossPrice = s.MaxLossPrice;
				settings.ProfitAtSpot = s.ProfitAtSpot;
				probabilityOfProfit = s.ProbabilityOfProfit;
				settings.MaxProfit = s.MaxProfit;
				maxLoss = s.MaxLoss;
				probabilityOfTouch = s.ProbabilityOfTouch;
				settings.ExpectedValue = s.ExpectedValue;
				settings.ExpectedProfit = s.ExpectedProfit;
				settings.ExpectedLoss = s.ExpectedLoss;
				settings.ValueAtRisk = s.ValueAtRisk;
				settings.ConditionalValueAtRisk = s.ConditionalValueAtRisk;
				lastPrice = s.LastPrice;
				netReturn = s.NetReturn;
				settings.BidPrice = s.BidPrice;
				askPrice = s.AskPrice;
				settings.MidPrice = s.MidPrice;
				closePrice = s.ClosePrice;
				settings.OpenPrice = s.OpenPrice;
				highPrice = s.HighPrice;
				lowPrice = s.LowPrice;
				priceChange = s.PriceChange;
				settings.PriceChangePercent = s.PriceChangePercent;
				volume = s.Volume;
				openInterest = s.OpenInterest;
				interestRate = s.InterestRate;
				settings.CarryRate = s.CarryRate;
				lastTotalValue = s.TotalValue;
				settings.TotalCost = s.TotalCost;
				premiumPaid = s.PremiumPaid;
				settings.PremiumReceived = s.PremiumReceived;
				netPremium = s.NetPremium;
				// The user-defined realized amount is spread per unit by the multiplier, so 50
				// with a multiplier of 100 adds 0.5 to the per-unit figure.
				settings.RealizedPerUnit = s.RealizedPerUnit + UserDefinedRealized / s.Multiplier;
				// The total realized figure adds the user-defined amount in full, without scaling.
				settings.Realized = s.Realized + UserDefinedRealized;
				unrealized = s.Unrealized;
				unrealizedPerUnit = s.UnrealizedPerUnit;
				settings.Margin = s.Margin;
				marginPerUnit = s.MarginPerUnit;
				settings.RequiredCapital = s.RequiredCapital;
				buyingPower = s.BuyingPower;
				weightedDelta = s.WeightedDelta;
				weightedGamma = s.WeightedGamma;
				settings.WeightedTheta = s.WeightedTheta;
				weightedVega = s.WeightedVega;
				betaDelta = s.BetaDelta;
				beta = s.Beta;
				settings.Correlation = s.Correlation;
				settings.DividendAmount = s.DividendAmount;
				daysToDividend = s.DaysToDividend;
				settings.ExDividendValue = s.ExDividendValue;
				skewAdjustment = s.SkewAdjustment;
				settings.VolatilityShift = s.VolatilityShift;
				settings.PriceShift = s.PriceShift;
				timeShift = s.TimeShift;
				rateShift = s.RateShift;
				stressLoss = s.StressLoss;
				settings.StressGain = s.StressGain;
				scenarioValue = s.ScenarioValue;
				settings.ScenarioChange = s.ScenarioChange;
				hedgeRatio = s.HedgeRatio;
				hedgeQuantity = s.HedgeQuantity;
				settings.HedgeCost = s.HedgeCost;
				capitalAtRisk = s.CapitalAtRisk;
				settings.ReturnOnCapital = s.ReturnOnCapital;
				settings.AnnualizedReturn = s.AnnualizedReturn;
				dailyReturn = s.DailyReturn;
				settings.SharpeRatio = s.SharpeRatio;
				settings.SortinoRatio = s.SortinoRatio;
				settings.WinRate = s.WinRate;
				settings.LossRate = s.LossRate;
				settings.AverageWin = s.AverageWin;
				settings.AverageLoss = s.AverageLoss;
				settings.ProfitFactor = s.ProfitFactor;
				tradeCount = s.TradeCount;
				winningTrades = s.WinningTrades;
				losingTrades = s.LosingTrades;
				settings.Drawdown = s.Drawdown;

				// The ratio is reset to zero first, so it stays zero unless the transformed
				// capital at risk is above double.Epsilon.
				returnOnRisk = 0d;
				if (PersistentTradeList.TransformValue(s.CapitalAtRisk, 151, '\u00DA') > double.Epsilon)
				{
					// When the maximum profit is NaN the ratio is set to positive infinity instead
					// of dividing.
					returnOnRisk = double.IsNaN(s.MaxProfit)
						? double.PositiveInfinity
						: PersistentTradeList.TransformValue(s.MaxProfit / s.CapitalAtRisk, 49, '|');
				}

				// The same pattern applies here: zero by default, infinity for a NaN maximum
				// profit, and otherwise the transformed quotient.
				settings.ProfitToLossRatio = 0d;
				if (PersistentTradeList.TransformValue(s.MaxLoss, 989, '\u0390') > double.Epsilon)
				{
					settings.ProfitToLossRatio = double.IsNaN(s.MaxProfit)
						? double.PositiveInfinity
						: PersistentTradeList.TransformValue(s.MaxProfit / s.MaxLoss, 776, '\u0345');
				}

				// There is no NaN branch here, so a NaN net return carries straight into the
				// division.
				returnOnMaxLoss = 0d;
				if (PersistentTradeList.TransformValue(s.MaxLoss, 597, '\u0218') > double.Epsilon)
				{
					returnOnMaxLoss = PersistentTradeList.TransformValue(s.NetReturn / s.MaxLoss, 510, '\u01B3');
				}

				// a single breakeven is kept on the side of the spot where it lies
				if (!double.IsNaN(s.LowerBreakeven) && spot > 0d && s.LowerBreakeven > spot && double.IsNaN(s.UpperBreakeven))
				{
					// With a spot of 100, a lower breakeven of 110 and no upper, the value moves
					// to the upper slot and the lower slot becomes NaN.
					s.UpperBreakeven = s.LowerBreakeven;
					s.LowerBreakeven = double.NaN;
				}
				// This is the mirror case, where a lone upper breakeven below the spot is moved
				// into the lower slot.
				if (!double.IsNaN(s.UpperBreakeven) && spot > 0d && s.UpperBreakeven < spot && double.IsNaN(s.LowerBreakeven))
				{
					s.LowerBreakeven = s.UpperBreakeven;
					s.UpperBreakeven = double.NaN;
				}

				// Settings are rewritten so that they reflect the swapped breakevens and not the
				// values copied earlier.
				settings.LowerBreakeven = s.LowerBreakeven;
				settings.UpperBreakeven = s.UpperBreakeven;

				lowerBreakevenPercent = double.NaN;
				// The distance is measured below the spot, so a spot of 100 with a lower breakeven
				// of 90 gives (100 − 90) × 100 / 100 = 10.
				if (!double.IsNaN(s.LowerBreakeven) && spot > 0d)
					lowerBreakevenPercent = (spot - s.LowerBreakeven) * 100d / spot;

				upperBreakevenPercent = double.NaN;
				// The distance is measured above the spot, so an upper breakeven of 110 with a
				// spot of 100 gives 10. A non-positive spot leaves both percentages NaN.
				if (!double.IsNaN(s.UpperBreakeven) && spot > 0d)
					upperBreakevenPercent = (s.UpperBreakeven - spot) * 100d / spot;

				// This stays 0 when there are no selections or when every expiry is on or before
				// the calculation date.
				settings.DaysToNearestExpiry = 0d;
				if (s.ExpirySelections.Count > 0)
				{
					// Expiries are walked in ascending order and the first one strictly after d
					// wins, so expiries 3 days ago and 12 days ahead give 12.
					foreach (DateTime expiry in s.ExpirySelections.Select(x => x.Expiry).OrderBy(x => x))
					{
						double days = (expiry - d).TotalDays;
						if (days > 0d)
						{
							settings.DaysToNearestExpiry = days;
							break;
						}
					}
				}

				// Day counts of 100000 or more become NaN. A NaN input also stays NaN, because the
				// comparison with NaN is false.
				settings.ExpiryDays = s.ExpiryDays < 100000d ? s.ExpiryDays : double.NaN;
				settings.ExpiryDaysWeighted = s.ExpiryDaysWeighted < 100000d ? s.ExpiryDaysWeighted : double.NaN;

				// The underlying leg's figures are copied only when that leg exists; otherwise the
				// previous values remain.
				if (s.UnderlyingTrade != null)
				{
					settings.UnderlyingUnrealized = s.UnderlyingTrade.UnRealized_AssetCurrency;
					settings.UnderlyingRealized = s.UnderlyingTrade.Realized_AssetCurrency;
					settings.UnderlyingBrokerCosts = s.UnderlyingTrade.BrokerCosts;
					settings.UnderlyingDelta = s.UnderlyingTrade.Delta_AssetCurrency;
					underlyingMarkToMarket = s.UnderlyingTrade.MarkToMarket_AssetCurrency;
					settings.UnderlyingUnrealizedLocal = s.UnderlyingTrade.UnRealized;
					underlyingRealizedLocal = s.UnderlyingTrade.Realized;
					Hurdle = s.UnderlyingTrade.Delta;
					settings.UnderlyingMarkToMarketLocal = s.UnderlyingTrade.MarkToMarket;
				}
				// The option leg follows the same rule, leaving the earlier values untouched when
				// there is no option trade.
				if (s.OptionTrade != null)
				{
					settings.OptionUnrealized = s.OptionTrade.UnRealized_AssetCurrency;
					settings.OptionRealized = s.OptionTrade.Realized_AssetCurrency;
					optionBrokerCosts = s.OptionTrade.BrokerCosts;
					lastGamma = s.OptionTrade.Delta_AssetCurrency;
					optionMarkToMarket = s.OptionTrade.MarkToMarket_AssetCurrency;
					settings.OptionUnrealizedLocal = s.OptionTrade.UnRealized;
					settings.OptionRealizedLocal = s.OptionTrade.Realized;
					costRemainder = s.OptionTrade.Delta;
					settings.OptionMarkToMarketLocal = s.OptionTrade.MarkToMarket;
				}

				// The strategy counts as having open trades when any non-finalized trade exists or
				// settings report pending orders.
				settings.HasOpenTrades = hasOpenTrades || settings.HasPendingOrders;
			}
			catch (Exception ex)
			{
				// The exception is only logged and not rethrown, so callers cannot tell that the
				// refresh stopped part way.
				zalneBex.Logger.Iceberg.Error(ex);
			}
		}
	}
}
