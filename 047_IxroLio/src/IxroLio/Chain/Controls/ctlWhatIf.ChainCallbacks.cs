/*
 * Handles callbacks from the option chain for the what-if view, turning chain actions into options
 * and trades inside the current working strategy context. Adding an option first looks it up in
 * the context and creates it in the chain only when no match exists. It then prices and calculates
 * the option and applies any edited theoretical volatility adjustment before starting a strategy
 * recalculation. Setting a quantity finds the same option and adds one what-if trade for the
 * difference from the requested total, then marks the context for immediate recalculation with a
 * one-time legs payoff redraw. Every method brackets its work with PushDebug and PopDebug, and the
 * two chain callbacks log exceptions and return null instead of throwing.
 */
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.Chain.Forms;
using IxroLio.Chain.Resources;
using OptionChainGrid;
using System;
using System.Collections.Generic;

namespace IxroLio.Chain.Controls
{
    public partial class ctlWhatIf : ctlComparison
    {
        /// <summary>
        /// Looks up the option for the given strike, trading class, series, underlying price and
        /// expiry in the context, applies priceVol as its pricing input and recalculates it at
        /// AnalysisDate.
        /// </summary>
        private void RecalculateOptionValue(StrategyContext context, string strike, OptionSeries type, double underlyingPrice, DateTime expiry, string tc, double priceVol)
        {
            try
            {
                PushDebug(Resources.FrmMissingUnderlyingPrice.DecodeString(strike, 215175965, 0));
                // A null context skips the lookup, so o stays null and the type test below returns
                // early.
                object o = context is null ? null : ctlQuickComparison.FindOption(context, strike, tc, type, underlyingPrice, expiry, 910, 974);
                if (!(o is Option option))
                {
                    return;
                }

                OptionChainGridControl.ApplyOptionPricing(option, priceVol, 828, '\u0325');
                option.Calculate(AnalysisDate, false);
            }
            finally
            {
                // Runs on every exit, including the early return, so each PushDebug is matched.
                PopDebug();
            }
        }

        protected override Option Chain_OnAddOption(Underlying underlying, string tradingClass, OptionSeries type, double strike, DateTime expiry)
        {
            try
            {
                PushDebug(frmQuickComparison.DecodeString(null, 12, 1, 1264984481));

                // Returns null for a null underlying, and also when SymbolsMatch reports a match
                // between the underlying symbol and null.
                if (underlying is null
                    || WhatIfPlannerForm.SymbolsMatch<SymbolSelection, SymbolSelection>(underlying.Symbol, null, 47, 13))
                {
                    return null;
                }

                if (!(CurrentWorkingStrategy is StrategyContext context))
                {
                    return null;
                }

                // Reuses an option already in the strategy context, keyed by the underlying's
                // symbol identifier, trading class, series, strike and expiry.
                object o = PropertyGridCell.LocateOption(context, FrmExtendedChain.GetSymbolIdentifier(underlying.Symbol, 647, '\u02CB'), tradingClass, type, strike, expiry, 771, '\u0342');

                if (!(o is Option))
                {
                    // An option is added to the chain only when none was found, and a failed add
                    // returns null before any redraw flag is set.
                    o = PropertyGridCell.AddOptionToChain(context, FrmExtendedChain.GetSymbolIdentifier(underlying.Symbol, 567, '\u027B'), tradingClass, type, strike, expiry, true, false, '\u0289', 765);

                    if (o is Option == false)
                    {
                        return null;
                    }

                    // A newly added option changes the legs, so a full redraw is flagged; a reused
                    // option skips this.
                    ctlQuickComparison.SetFullRedrawRequired(legs, true, '\u02D3', 765);
                }

                Option option = (Option)o;

                // Real-time updates for the option are stopped before pricing.
                Resources.FrmMissingUnderlyingPrice.StopSecurityRealTime(option, true, '\u00BF', 255);
                // The underlying price from the comparison settings is applied only when settings
                // exist.
                if (comparisonState.Settings != null)
                {
                    OptionChainGridControl.ApplyOptionPricing(option, comparisonState.Settings.UnderlyingPrice, 879, '\u0375');
                }
                CalculateOption(option, 0d);

                // The adjustment defaults to 0 both when no edited multiplier map exists and when
                // the map has no entry for the option's joined symbol identifier; an option absent
                // from the map gets an adjustment of 0.
                double priceVol = 0;
                if (chain.EditedTheoreticalVolatilityMultipliers is object)
                {
                    if (chain.EditedTheoreticalVolatilityMultipliers.TryGetValue(option.JoinedSymbolIdentifier, out priceVol) == false) priceVol = 0;
                }
                else
                {
                    priceVol = 0;
                }

                option.TheoreticalVolatilityAdjustment = priceVol;
                // Recalculation starts only after the adjustment is set, so strategies see the
                // final volatility input.
                StartRecalculateStrategies();

                return option;
            }
            catch (Exception exception)
            {
                // Any failure is logged and reported to the chain as null rather than propagated.
                zalneBex.Logger.Iceberg.Error(exception);
                return null;
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// Brings the option's what-if quantity to qty by adding a trade for the difference from
        /// the quantity its trades already hold, and returns the added trades, or null when nothing
        /// is added or an error occurs.
        /// </summary>
        protected override List<Trade> Chain_OnSetOptionQuantity(Option chainOption, double qty)
        {
            object result;

            try
            {
                PushDebug(Resources.ctlChain.DecodeString(null, 1182287383, null, 0));

                // result stays null on every early exit, so those paths return null through the
                // cast.
                result = null;
                if (!(CurrentWorkingStrategy is StrategyContext context))
                {
                    return result as List<Trade>;
                }
                // The underlying is fetched separately for each check; a null option, a null
                // underlying or a symbol matching null ends with null.
                if (chainOption is null
                    || WhatIfPlannerForm.GetUnderlying(chainOption, 562, 630) is null
                    || WhatIfPlannerForm.SymbolsMatch<SymbolSelection, SymbolSelection>(WhatIfPlannerForm.GetUnderlying(chainOption, 796, 856).Symbol, null, 192, 226))
                {
                    return result as List<Trade>;
                }

                // The lookup key is rebuilt from the chain option's own fields so the option is
                // found in the strategy context.
                object o = PropertyGridCell.LocateOption(
                    context,
                    FrmExtendedChain.GetSymbolIdentifier(WhatIfPlannerForm.GetUnderlying(chainOption, 695, 755).Symbol, 1015, '\u03BB'),
                    chainOption.Symbol?.TradingClass,
                    frmQuickComparison.GetOptionSeries(chainOption, 513, '\u025C'),
                    ctlWhatIfPlanner.GetOptionStrike(chainOption, 48, 57),
                    Resources.ctlWhatIfPlanner.ReadExpiryDate(chainOption, '\u0353', '\u0347'),
                    328,
                    '\u0109');

                // Only an option found in the context that has a trade list is changed; otherwise
                // result stays null.
                if (o is Option option && OptionChainGridControl.GetTrades(option, 310, 312) != null)
                {
                    frmQuickComparison.ClearTrades(OptionChainGridControl.GetTrades(option, 557, 547), '@', '|');

                    // A zero target with no trades left after clearing hides the option and stops
                    // its real-time updates instead of adding a trade; since double.Epsilon is the
                    // smallest positive double, this test holds only for exactly zero.
                    if (Math.Abs(qty) < double.Epsilon && PropertyGridCell.CountTrades(OptionChainGridControl.GetTrades(option, 175, 161), '[', 13) == 0)
                    {
                        Resources.FrmMissingUnderlyingPrice.StopSecurityRealTime(option, true, '\u0109', 329);
                        Properties.Resources.SetOptionHidden(option, true, 135, 216);
                        return null;
                    }

                    Properties.Resources.SetOptionHidden(option, false, 733, 642);
                    // For example, qty 3 with trades totalling 1 gives adjQty 2, so a trade of 2
                    // is added, while qty 1 with trades totalling 1 gives 0 and returns null.
                    double adjQty = qty - OptionChainGridControl.GetQuantity(OptionChainGridControl.GetTrades(option, 451, 461), 862, '\u0364');
                    if (Math.Abs(adjQty) < double.Epsilon)
                    {
                        return null;
                    }

                    double p = 0d;
                    TradeLimitPrice lp = 0;

                    // The profit/loss price type picks the limit-price kind, and for BID,
                    // THEORETICAL and LAST also an explicit price; ASK, Close, HighUncertainty and
                    // any other mode leave p at 0.
                    ProfitLossPrice mode = Resources.ctlComparison.GetProfitLossPriceType(option, 97, 6);
                    switch (mode)
                    {
                        case ProfitLossPrice.BID:
                            {
                                lp = TradeLimitPrice.Last;
                                // override with bid
                                p = option.Bid;
                            }
                            break;


                        case ProfitLossPrice.THEORETICAL:
                            {
                                lp = TradeLimitPrice.Last;
                                p = WhatIfSettings.GetTheoreticalPrice(option, 472, 408);
                            }
                            break;


                        case ProfitLossPrice.LAST:
                            {
                                lp = TradeLimitPrice.Last;
                                p = option.Last;
                            }
                            break;


                        case ProfitLossPrice.ASK:
                            {
                                lp = TradeLimitPrice.Ask;
                            }
                            break;


                        case ProfitLossPrice.Close:
                            {
                                lp = TradeLimitPrice.Close;
                            }
                            break;

                        case ProfitLossPrice.HighUncertainty:
                            {
                                lp = TradeLimitPrice.SPLIT;
                            }
                            break;

                        default:
                            break;
                    }

                    // The trade is recorded as a manual order.
                    result = option.AddTrade(adjQty, lp, p, OrderSource.MANUAL);
                
                    if (result is List<Trade> r)
                    {
                        // Each returned trade is flagged WhatIf.
                        r.ForEach(t=>t.WhatIf = true);
                    }

                    // Flags the context for immediate recalculation and queues RedrawLegsPayoff to
                    // run once.
                    context.Changed = true;
                    context.ImmediateRecalc = true;
                    context.AddRunOnceAction(new Action(RedrawLegsPayoff));
                }
                return result as List<Trade>;
            }
            catch (Exception exception)
            {
                zalneBex.Logger.Iceberg.Error(exception);
                return null;
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// Starts a strategy recalculation only when a comparison context exists and the state is
        /// enabled; IsEnabled is then cleared in finally on every path, so a later call does
        /// nothing until it is set again.
        /// </summary>
        private void RefreshWhatIfStrategies(object sender, bool isThemeChanged)
        {
            try
            {
                PushDebug(CtlSimpleChain.ReadResourceString(null, 6, 193703501));
                if (comparisonState.Context is null || !comparisonState.IsEnabled)
                {
                    return;
                }
                StartRecalculateStrategies();
            }
            catch (Exception ex)
            {
                // Errors are logged through the default chain logger and not rethrown.
                Resources.ctlComparison.LogError(ChainHelpers.GetDefaultLogger(63, 120), ex, 131, '\u009B');
                return;
            }
            finally 
            { 
                comparisonState.IsEnabled = false;
                PopDebug();
            }
        }
    }
}
