/*
 * Applies an order status notification from the data feed to this trade, but only when it carries
 * the trade's own order id. The filled quantity is signed: sell sides give positive values and
 * every other side gives negative ones. Filled, NoExec and Partial notifications with a nonzero
 * fill store the fill, and Filled and NoExec also record a market snapshot. Any other trade
 * recorded under the same order id, or a paper-traded fill, is then offset against this one.
 * Finally broker costs, the instrument's trade totals and the strategy's flags are updated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DFeed = DataFeed;
using zalneBex;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.Options;
using TheoreticalLib = beeTheoreticals;

namespace galdaLio.Trades
{
	public partial class Trade : IDisposable
	{
		/// <summary>
		/// Processes an order status reported by the data feed and records the fill on this trade.
		/// </summary>
		public virtual void OnOrderStatusNotification(DFeed.IDataFeed sender, DFeed.SingleRealMarketOrder status, Func<double, double> filledPriceCalcFunc = null, Func<double, double> secondaryCurrencyPriceCalcFunc = null)
		{
			// Any exception raised while processing is caught and logged, so it never reaches the
			// data feed caller.
			try
			{
				if (status == null)
				{
					return;
				}

				Logger.Iceberg.Debug("[OnOrderStatusNotification] " + status.ToString());

				// A trade without a data feed order id cannot match any notification.
				if (this.DataFeedOrderIDValue == Guid.Empty)
				{
					return;
				}

				// The notification has to belong to this trade's order.
				if (status.ID != this.DataFeedOrderIDValue)
				{
					return;
				}

				if (Instrument == null || Instrument.Trades == null)
				{
					return;
				}

				StrategyContext strContext = this.Strategy;

				// The earlier signed quantity is kept so that the paper-trade matching below only
				// offsets the newly filled amount.
				double cfillQ = this.FilledPrice2;

				DFeed.Side side = status.RequestSide;
				int sign = 0;

				// For example, a Buy fill of 5 gives filledNll = -5, and a SellShort fill of 5
				// gives +5.
				switch (side)
				{
					case DFeed.Side.Sell:
					case DFeed.Side.SellShort:
					case DFeed.Side.SellToClose:
						sign = 1;
						break;

					default:
						sign = -1;
						break;
				}

				double filledNll = sign * status.FilledQuantity;
				double? secondLotsFilled = null;

				if (status.FilledQuantitySecondCurrency.HasValue)
				{
					secondLotsFilled = sign * status.FilledQuantitySecondCurrency.Value;
				}

				// A notification without filled quantity changes nothing, so Submitted and other
				// statuses with zero fill return here before Status2 is updated, unless they cancel
				// the order.
				if (Math.Abs(filledNll) < double.Epsilon && status.Status != DFeed.OrderStatus.Cancelled)
				{
					return;
				}

				// Status2 is set only after the zero-fill filter, so a Cancelled notification with
				// no fill is still recorded.
				Status2 = status.Status;

				switch (status.Status)
				{
					// These statuses stop processing once Status2 is stored, and the fill fields
					// stay unchanged.
					case DFeed.OrderStatus.NoStatus:
					case DFeed.OrderStatus.InBasket:
					case DFeed.OrderStatus.Editing:
						return;

					case DFeed.OrderStatus.Filled:
					case DFeed.OrderStatus.NoExec:
						// The reported fill replaces the stored price and quantity rather than
						// adding to them, and filledPriceCalcFunc may transform the price first.
						if (Math.Abs(status.FilledQuantity) > double.Epsilon)
						{
							FilledPrice3 = status.FilledPrice;
							if (filledPriceCalcFunc != null)
							{
								FilledPrice3 = filledPriceCalcFunc(FilledPrice3);
							}

							FilledPrice2 = filledNll;
							Commission2 = secondLotsFilled;
						}

						// EndDate is set even when nothing filled, and it serves below as the
						// start date for the future's net price.
						EndDate = DateTime.Now;

						if (Instrument != null)
						{
							this.FilledAsk = this.Instrument.Ask;
							this.FilledBid = this.Instrument.Bid;

							var trackerInstrument = Instrument as Option;
							if (trackerInstrument != null)
							{
								UnderlyingNetPrice = trackerInstrument.UnderlyingNetPrice;
								UnderlyingRawPrice = trackerInstrument.UnderlyingRawPrice;

								Quotation = new TheoreticalLib.TheoreticalQuotation
								{
									ImplVolatility = trackerInstrument.Volatility,
									Delta = trackerInstrument.Delta,
									Gamma = trackerInstrument.Gamma,
									Theta = trackerInstrument.Theta,
									Vega = trackerInstrument.Vega,
									Rho = trackerInstrument.Rho,
									TimeValue = trackerInstrument.TimeValue
								};
							}
							else
							{
								var trackerFuture = Instrument as UnderlyingFuture;
								if (trackerFuture != null && trackerFuture.Underlying != null)
								{
									double futureUnderlyingPrice = trackerFuture.Underlying.Last;
									double theoreticalFuturePrice = futureUnderlyingPrice;

									// If expiry is MinValue or MaxValue, the net price stays equal
									// to the underlying's Last price.
									if (trackerFuture.ExpiryDate != DateTime.MinValue)
									{
										if (trackerFuture.ExpiryDate != DateTime.MaxValue)
										{
											theoreticalFuturePrice = trackerFuture.Underlying.GetNetPrice(EndDate, trackerFuture.ExpiryDate, futureUnderlyingPrice);
										}
									}

									UnderlyingRawPrice = futureUnderlyingPrice;
									UnderlyingNetPrice = theoreticalFuturePrice;
								}
							}

							if (Instrument.Strategy != null)
							{
								if (Instrument.Strategy.MonetaryExchangeInfo != null)
								{
									this.ExchangeRate = Instrument.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
								}
							}
						}
						break;

					// A partial fill updates the quantity and the exchange rate but sets no
					// EndDate and records no market snapshot.
					case DFeed.OrderStatus.Partial:
						if (Math.Abs(status.FilledQuantity) > double.Epsilon)
						{
							FilledPrice3 = status.FilledPrice;
							if (filledPriceCalcFunc != null)
							{
								FilledPrice3 = filledPriceCalcFunc(FilledPrice3);
							}

							FilledPrice2 = filledNll;
							Commission2 = secondLotsFilled;
						}

						if (Instrument != null && Instrument.Strategy != null)
						{
							if (Instrument.Strategy.MonetaryExchangeInfo != null)
							{
								this.ExchangeRate = Instrument.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
							}
						}
						break;

					case DFeed.OrderStatus.InBook:
					case DFeed.OrderStatus.Cancelled:
						// InBook and Cancelled clear the fill and return early, skipping the
						// reconciliation and the recalculation.
						FilledPrice3 = 0d;
						FilledPrice2 = 0d;
						Commission2 = null;
						return;
				}

				strContext?.SetThreadSafeFlag();

				/*
				 * Statuses may be reported more than once, so a fill is tied
				 * to an already known trade through the order id.
				 */
				Trade existingTrade;

				if (!TradesById.TryGetValue(status.ID, out existingTrade))
				{
					existingTrade = null;
				}

				// The trade with the larger absolute quantity is kept. For example, if the
				// existing trade holds -10 and this one holds -4, the existing trade is set to -10
				// - (-4) = -6.
				if (existingTrade != null && existingTrade != this)
				{
					if (Math.Abs(FilledPrice2) >= Math.Abs(existingTrade.FilledPrice2))
					{
						Instrument.Trades.RemoveTrade(existingTrade, true);
						TradesById.TryRemove(status.ID, out Trade dummy);
					}
					else
					{
						double filledQuantityOld = existingTrade.FilledPrice2 - FilledPrice2;
						existingTrade.SetFilledQuantity(filledQuantityOld);
					}
				}
				else if (Math.Abs(FilledPrice2) > double.Epsilon
					&& Instrument != null
					&& Instrument.Trades != null
					&& Instrument.Trades.Trades != null)
				{
					// Check that the same transaction is not counted twice amongst separate events.
					double excessV = FilledPrice2 - cfillQ;
					var temporarilyRemoveTrades = new List<Trade>();
					// Paper fills are consumed oldest first, by RequestDateTime.
					var orderedTrades = Instrument.Trades.Trades.OrderBy(t => t.RequestDateTime);

					foreach (Trade temp in orderedTrades)
					{
						if (temp.Status2 == DFeed.OrderStatus.Filled
							&& temp.CompletionReason2 == OrderCompletionReason.PAPER_TRADING
							&& Math.Abs(temp.FilledPrice2) > double.Epsilon)
						{
							// Source is overwritten by every matching paper trade, so it ends up
							// holding the last one visited.
							Source = temp.Source;

							if (temp.FilledPrice2 > 0)
							{
								if (excessV > 0)
								{
									// For example, with temp at 4 and excessV at 3, diff is 3,
									// temp drops to 1, excessV reaches 0 and the loop stops.
									double diff = Math.Min(temp.FilledPrice2, excessV);
									temp.FilledPrice2 -= diff;
									excessV -= diff;
								}
							}
							else
							{
								// Same but for the sell side
								if (excessV < 0)
								{
									// For example, with temp at -2 and excessV at -3, diff is -2,
									// temp becomes 0 and is queued for removal, and -1 stays
									// unmatched.
									double diff = -Math.Min(-temp.FilledPrice2, -excessV);
									temp.FilledPrice2 -= diff;
									excessV -= diff;
								}
							}

							if (Math.Abs(temp.FilledPrice2) < double.Epsilon)
							{
								temporarilyRemoveTrades.Add(temp);
							}
						}

						// This check runs after every trade, matching or not, so an excess that is
						// already zero stops the scan after the first trade.
						if (Math.Abs(excessV) < double.Epsilon)
						{
							break;
						}
					}

					// Erase those we determined as duplicates
					foreach (Trade trade in temporarilyRemoveTrades)
					{
						this.Instrument.Trades.RemoveTrade(trade, true);
					}
				}

				// Broker costs are updated from the final filled quantity before the instrument's
				// trades are recalculated and listeners are notified.
				UpdateBrokerCosts(GetFilledQuantity());
				Instrument.Trades.ReCalculate();
				NotifyChanged();

				// The auto-trade event fires only for REAL_MARKET completions. Changed is set
				// whenever a strategy context exists.
				if (CompletionReason == OrderCompletionReason.REAL_MARKET && strContext != null)
				{
					strContext.FireOnAddFullAutoTrade(Security, this);
				}

				if (strContext != null)
				{
					strContext.Changed = true;
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}
	}
}
