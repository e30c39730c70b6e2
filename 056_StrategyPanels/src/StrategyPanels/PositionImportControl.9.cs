/*
 * Imports portfolio positions chosen in a dialog into the host strategy as paper-traded market
 * fills. If any selected security already has trades, the user is asked first, and cancelling
 * stops before anything changes. Each position with a non-zero quantity then takes one of three
 * paths: a security already attached to it, a future matched by symbol or newly created, or an
 * option built from its chain element. Option fills also get an implied volatility and greeks. The
 * Positions, Overwrite, Host, UnderlyingSecurity and Callback members are shared, and every normal
 * return reports Cancelled or Completed through Callback.
 */
using calneVo;
using elbeRen;
using galdaLio;
using galdaLio.Options;
using galdaLio.Trades;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.Strategy.Classes;
using IxroLio.Strategy.Forms.Basket;
using IxroLio.Strategy.Resources;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace StrategyPanels
{
	internal sealed partial class PositionImportControl : AbstractPartControl
	{
		private sealed partial class ImportContext
		{
			internal void ImportPositions()
			{
				using (var e = new frmLoadFromPortfolio(Positions))
				{
					if (e.ShowDialog() != DialogResult.OK)
					{
						Callback?.Invoke(ImportAction.Cancelled);
						return;
					}

					// The dialog's selection replaces Positions. A null selection ends as
					// Completed without marking the strategy changed or scheduling Run.
					Positions = e.positions;
					if (Positions == null)
					{
						Callback?.Invoke(ImportAction.Completed);
						return;
					}

					// Collects a description of each non-zero position whose security already
					// holds trades; these are the trades that the import will clear.
					var m = new List<string>();
					foreach (var z in Positions)
					{
						if (z == null || z.Position == null || z.Position.Quantity == 0D)
							continue;
						Security security = z.Security;
						if (security == null || security.Trades.NumberOfTrades == 0)
							continue;
						m.Add(ctlGeneral.DescribeSecurity(security, 145, 207));
					}

					if (m.Count > 0)
					{
						string message = ctlGeneral.ExistingTradesMessage + m.StringListJoin(PendingOrdersForm.DecodeString(611512867, 7, 0L, 18));
						message = message + ctlGeneral.ExistingTradesQuestion;
						// The import goes on only when ShowMessage returns 100; any other result
						// cancels it before any trades are cleared.
						if (ctlGeneral.ShowMessage(ctlGeneral.ExistingTradesCaption, message,
							    new[] { ctlGeneral.ImportButtonText, ctlGeneral.CancelButtonText },
							    PendingOrdersForm.GetActiveForm(498, 443),
							    ContextHelpers.DecodeString(null, 3, 327068463),
							    ContextHelpers.DecodeString(null, 0, 327068460), false,
							    ContextHelpers.DecodeString(null, 2, 327068462), 'ͫ', 'ͤ') != 100)
						{
							Callback?.Invoke(ImportAction.Cancelled);
							return;
						}
					}

					foreach (var position in Positions)
					{
						if (position == null || position.Position == null || position.Position.Quantity == 0D)
							continue;

						// Only the future path sets this, so a position whose future is neither
						// matched nor created falls through to the chain-element option path.
						bool handled = false;
						Security security = position.Security;
						if (security != null)
						{
							// The position's existing trades are discarded, so the fill at the
							// real average price becomes its only trade.
							security.Trades.Clear();
							double price = position.Position.GetRealAveragePrice(security.Symbol);
							var trades = security.AddTrade(position.Position.Quantity, TradeLimitPrice.MARKET, price);
							if (trades == null || trades.Count < 1)
								continue;

							foreach (var trade in trades)
							{
								if (trade == null)
									continue;
								trade.PlacePaperTrading();
								trade.SetFilledPrice(price, position.Position.AveragePriceSecondCurrency);
								trade.CompletionReason = OrderCompletionReason.REAL_MARKET;
								if (position.FilledDateTime != DateTime.MinValue && position.FilledDateTime != DateTime.MaxValue)
									trade.FilledDateTime = position.FilledDateTime;

								// A leg option is created from the chain element for each fill; if
								// creation fails, that fill keeps its price but gets no greeks.
								Option legOption = Host.strategy.CreateOption(UnderlyingSecurity, position.ChainElement, true, false);
								if (legOption == null)
									continue;
								legOption.Hidden = false;
								if (position.UnderlyingPrice > double.Epsilon)
								{
									trade.UnderlyingNetPrice = position.UnderlyingPrice;
									ControlDecorator.ApplyUnderlyingPrice(trade, position.UnderlyingPrice, 602, 524);
								}

								using (var calc = legOption.GetCalcObjectCopy() as OptionCalc)
								{
									if (calc == null)
										continue;
									// Calculation is switched off while the fill date and
									// underlying price are assigned, then switched back on, so
									// both inputs are set together.
									calc.CalcEnabled = false;
									calc.AnalysisDate = trade.FilledDateTime;
									calc.UnderlyingPrice = trade.UnderlyingNetPrice;
									calc.CalcEnabled = true;

									double lower = double.NaN, upper = double.NaN, historical = double.NaN;
									Underlying underlying = legOption.Underlying;
									// A historical volatility of exactly 20 is not used as a hint
									// and falls to the calc's own volatility. For example, a
									// historical volatility of 30 gives bounds 9.9 and 90 and
									// passes 30 as the historical value.
									if (underlying != null && calneVo.Extensions.IsValidPrice(underlying.HistoricalVolatility) &&
									    Math.Abs(underlying.HistoricalVolatility - 20d) > double.Epsilon)
									{
										historical = underlying.HistoricalVolatility;
										lower = historical * 0.33;
										upper = historical * 3d;
									}
									else if (calneVo.Extensions.IsValidPrice(calc.Volatility))
									{
										lower = calc.Volatility * 0.33;
										upper = calc.Volatility * 3d;
									}

									// Solves for the volatility that reproduces the filled price,
									// working to one decimal digit more than the option's price
									// precision (for example, 3 digits for a 2-digit price), then
									// copies the calc's outputs into the trade's greeks.
									calc.CalculateVolatility(trade.GetFilledPrice(), true, legOption.PriceDecimalDigits + 1, lower, upper, historical);
									trade.OptionGreeks.ImplVolatility = calc.Volatility;
									trade.OptionGreeks.Delta = calc.Delta;
									trade.OptionGreeks.Gamma = calc.Gamma;
									trade.OptionGreeks.Theta = calc.Theta;
									trade.OptionGreeks.Vega = calc.Vega;
									trade.OptionGreeks.Rho = calc.Rho;
									trade.OptionGreeks.TimeValue = calc.TimeValue;
									trade.OptionGreeks.RiskFreeRate = calc.RiskFreeRate;
									trade.OptionGreeks.Price = calc.Price;
								}
							}

							// Set whenever AddTrade returned trades, even if some fills got no
							// greeks; the continue keeps the position out of the future and option
							// paths.
							Overwrite = true;
							continue;
						}

						if (position.Future != null)
						{
							bool added = false;
							if (Host.strategy.Securities != null)
							{
								foreach (var existing in Host.strategy.Securities)
								{
									// Excluded securities are skipped; a match needs a symbol that
									// compares equal to the position's future.
									if (existing == null || SecurityChecks.IsExcluded(existing, 131, 171))
										continue;
									if (existing.Symbol == null || existing.Symbol.CompareTo(position.Future) != 0)
										continue;

									existing.Trades.Clear();
									double quantity = position.Position.Quantity;
									// For amount-based symbols the quantity is converted to an
									// amount; for example, 2 at an average price of 150 becomes
									// 300.
									if (existing.Symbol.UseAmountAsQuantity)
										quantity = position.Position.Quantity * position.Position.AveragePrice;
									double existingPrice = position.Position.GetRealAveragePrice(existing.Symbol);
									var existingTrades = existing.AddTrade(quantity, TradeLimitPrice.MARKET, existingPrice);
									// When AddTrade yields nothing, that security has already lost
									// its trades and the search moves on to the next candidate.
									if (existingTrades == null || existingTrades.Count < 1)
										continue;

									foreach (var trade in existingTrades)
									{
										if (trade == null)
											continue;
										trade.PlacePaperTrading();
										trade.CompletionReason = OrderCompletionReason.REAL_MARKET;
										if (position.FilledDateTime != DateTime.MinValue && position.FilledDateTime != DateTime.MaxValue)
											trade.FilledDateTime = position.FilledDateTime;
									}

									added = true;
									Overwrite = true;
									// Only the first matching security receives the fills.
									break;
								}
							}

							if (!added)
							{
								// No existing security matched, so a new future is created, linked
								// to the underlying, flagged and added to the strategy before its
								// trades are added.
								var future = CreateUnderlyingFuture(position.Future, 'ˋ', 696) as UnderlyingFuture;
								if (future != null)
								{
									future.Underlying = UnderlyingSecurity;
									IxroLio.Strategy.Forms.Strategy.frmEnterWhatIfVolatilityMessage.AssignSymbolValue(future,
										IxroLio.Strategy.Controls.Basket.ctlBasket.GetSymbolValue(position.Future, 655, '˰'), 463, 'Ǉ');
									IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.SetSecurityFlag(future, true, 'v', '\u001A');
									Host.strategy.AddSecurity(future);
									future.Trades.Clear();

									double futureQuantity = position.Position.Quantity;
									if (future.Symbol.UseAmountAsQuantity)
										futureQuantity = position.Position.Quantity * position.Position.AveragePrice;
									double futurePrice = position.Position.GetRealAveragePrice(future.Symbol);
									var futureTrades = future.AddTrade(futureQuantity, TradeLimitPrice.MARKET, futurePrice);
									// Here continue moves on to the next position, leaving handled
									// false and Overwrite unchanged.
									if (futureTrades == null || futureTrades.Count < 1)
										continue;

									foreach (var trade in futureTrades)
									{
										if (trade == null)
											continue;
										trade.PlacePaperTrading();
										trade.CompletionReason = OrderCompletionReason.REAL_MARKET;
										if (position.FilledDateTime != DateTime.MinValue && position.FilledDateTime != DateTime.MaxValue)
											trade.FilledDateTime = position.FilledDateTime;
									}

									added = true;
									Overwrite = true;
								}
							}

							handled = added;
						}

						if (handled)
							continue;
						// A position that no path handled is dropped if it has no chain element.
						if (position.ChainElement == null)
							continue;

						Option option = Host.strategy.CreateOption(UnderlyingSecurity, position.ChainElement, true, false);
						if (option == null)
							continue;
						if (position.Position.BrokerParameters != null)
							option.Symbol.BrokerOrderParameters = position.Position.BrokerParameters;

						// The option is passed by ref, so the instance used from here on is
						// whatever AddOption leaves in the variable.
						UnderlyingSecurity.AddOption(ref option);
						option.Trades.Clear();
						double optionPrice = position.Position.GetRealAveragePrice(option.Symbol);
						var optionTrades = option.AddTrade(position.Position.Quantity, TradeLimitPrice.MARKET, optionPrice);
						if (optionTrades == null || optionTrades.Count < 1)
							continue;

						// The option is made visible only once it has at least one trade.
						option.Hidden = false;
						foreach (var trade in optionTrades)
						{
							if (trade == null)
								continue;
							trade.PlacePaperTrading();
							trade.CompletionReason = OrderCompletionReason.REAL_MARKET;
							if (position.FilledDateTime != DateTime.MinValue && position.FilledDateTime != DateTime.MaxValue)
								trade.FilledDateTime = position.FilledDateTime;
							// Unlike the attached-security path, only a positive underlying price
							// is stored here, and no further price adjustment is applied.
							if (position.UnderlyingPrice > double.Epsilon)
								trade.UnderlyingNetPrice = position.UnderlyingPrice;

							using (var calc = option.GetCalcObjectCopy() as OptionCalc)
							{
								if (calc == null)
									continue;
								calc.CalcEnabled = false;
								calc.AnalysisDate = trade.FilledDateTime;
								calc.UnderlyingPrice = trade.UnderlyingNetPrice;
								calc.CalcEnabled = true;

								double lower = double.NaN, upper = double.NaN, historical = double.NaN;
								Underlying underlying = option.Underlying;
								if (underlying != null && calneVo.Extensions.IsValidPrice(underlying.HistoricalVolatility) &&
								    Math.Abs(underlying.HistoricalVolatility - 20d) > double.Epsilon)
								{
									historical = underlying.HistoricalVolatility;
									lower = historical * 0.33;
									upper = historical * 3d;
								}
								else if (calneVo.Extensions.IsValidPrice(calc.Volatility))
								{
									lower = calc.Volatility * 0.33;
									upper = calc.Volatility * 3d;
								}

								calc.CalculateVolatility(trade.GetFilledPrice(), true, option.PriceDecimalDigits + 1, lower, upper, historical);
								trade.OptionGreeks.ImplVolatility = calc.Volatility;
								trade.OptionGreeks.Delta = calc.Delta;
								trade.OptionGreeks.Gamma = calc.Gamma;
								trade.OptionGreeks.Theta = calc.Theta;
								trade.OptionGreeks.Vega = calc.Vega;
								trade.OptionGreeks.Rho = calc.Rho;
								trade.OptionGreeks.TimeValue = calc.TimeValue;
								trade.OptionGreeks.RiskFreeRate = calc.RiskFreeRate;
								trade.OptionGreeks.Price = calc.Price;
							}
						}

						Overwrite = true;
					}

					// A full redraw is requested only if some position replaced trades. The
					// strategy is marked changed and Run is scheduled once in any case.
					if (Overwrite)
						Host.FullRedrawRequired = true;
					Host.strategy.Changed = true;
					Host.strategy.AddRunOnceAction(new Action(Run));
					Callback?.Invoke(ImportAction.Completed);
				}
			}
		}
	}
}
