/*
 * Prices an option chain preview with one Black-Scholes call and put calculator per strike, and
 * keeps those calculators current. ChainPricer.CalculateLegs builds the calculators for one
 * trading class and expiry, then stores each leg in the owner's element cache, keyed by its chain
 * element. ChainContext later updates the calculators of all grid rows in parallel using a
 * per-expiry underlying price. When that work completes, it refreshes every row and clears the
 * owner's busy flag. The small helper classes hold the state that their delegates need: update
 * values for the cache, an expiry filter, and the results of the filter forms.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using elbeRen;
using galdaLio;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI.Forms.Chain;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlChainPreview : AbstractPartControl
    {
        private sealed partial class ChainPricer
        {
            internal void CalculateLegs(DataFeed.OptionChainTradingClassExpirySelection optionChain)
            {
                if (optionChain == null)
                    return;

                // GetStrikes returns object, and only a List<double> is processed. A null result
                // or any other type leaves the cache untouched.
                object strikesData = Underlying.OptionsChain.GetStrikes(optionChain.TradingClass, optionChain.Expiry);

                if (strikesData is List<double> strikes)
                {
                    foreach (var strike in strikes)
                    {
                        LegPair legs = new LegPair();
                        DataFeed.OptionChainElement callElement = null;
                        DataFeed.OptionChainElement putElement = null;
                        Underlying.OptionsChain.GetElements(optionChain.TradingClass, optionChain.Expiry, strike, out callElement, out putElement);

                        // A strike that lacks either the call or the put element is skipped, so
                        // every cached leg was built together with its partner.
                        if (callElement == null || putElement == null)
                            continue;

                        var call = new OptionCalcBlackScholesCall();
                        var put = new OptionCalcBlackScholesPut();
                        // Calculation is switched off while the inputs are assigned and switched
                        // on only after all of them are set. The Price read for the tick lookup
                        // below comes after that switch.
                        call.CalcEnabled = false;
                        put.CalcEnabled = false;
                        call.Strike = strike;
                        put.Strike = strike;
                        call.ExpiryDate = optionChain.Expiry;
                        put.ExpiryDate = optionChain.Expiry;
                        call.AnalysisDate = Owner.underlyingInfo.AnalysisDate;
                        put.AnalysisDate = Owner.underlyingInfo.AnalysisDate;
                        call.UnderlyingPrice = Owner.underlyingInfo.UnderlyingPrice;
                        put.UnderlyingPrice = Owner.underlyingInfo.UnderlyingPrice;
                        call.RiskFreeRate = OptionCalc.DEFAULT_RISK_FREE_RATE;
                        put.RiskFreeRate = OptionCalc.DEFAULT_RISK_FREE_RATE;
                        call.Volatility = Underlying.GetOptionVolatility(OptionSeries.CALL, optionChain.TradingClass, optionChain.Expiry, Owner.underlyingInfo.AnalysisDate, strike);
                        put.Volatility = Underlying.GetOptionVolatility(OptionSeries.PUT, optionChain.TradingClass, optionChain.Expiry, Owner.underlyingInfo.AnalysisDate, strike);
                        call.CalcEnabled = true;
                        put.CalcEnabled = true;

                        // 0.001 is the minimum tick used when an element has no Symbol to ask.
                        double minTickCall = 0.001;
                        double minTickPut = 0.001;

                        if (callElement.Symbol != null) minTickCall = callElement.Symbol.GetMinTick(call.Price);
                        if (putElement.Symbol != null) minTickPut = putElement.Symbol.GetMinTick(put.Price);

                        legs.Call = new ElementState { Option2 = call, MinTick = minTickCall, Element = callElement };
                        legs.Put = new ElementState { Option2 = put, MinTick = minTickPut, Element = putElement };

                        // The update delegate returns the freshly built leg and ignores the
                        // existing value, so an element already in the cache has its state
                        // replaced.
                        Owner.elementCache.AddOrUpdate(callElement, legs.Call, legs.GetCall);
                        Owner.elementCache.AddOrUpdate(putElement, legs.Put, legs.GetPut);

                        // The cached calculators are left with calculation disabled.
                        // ChainContext.UpdateRow turns it back on after assigning new inputs.
                        call.CalcEnabled = false;
                        put.CalcEnabled = false;
                    }
                }
            }

            /// <summary>
            /// This is the absolute distance from the underlying's last price, so with Last at 100
            /// the strikes 95 and 105 both give 5.
            /// </summary>
            internal double StrikeDistance(double strike)
            {
                return Math.Abs(strike - Underlying.Last);
            }
        }

        internal sealed class LegPair
        {
            public ElementState Call;
            public ElementState Put;

            /// <summary>
            /// The parameters match the update-factory shape of ConcurrentDictionary.AddOrUpdate,
            /// and both arguments are ignored.
            /// </summary>
            internal ElementState GetCall(DataFeed.OptionChainElement element, ElementState existing)
            {
                return Call;
            }

            internal ElementState GetPut(DataFeed.OptionChainElement element, ElementState existing)
            {
                return Put;
            }
        }

        private sealed class ExpiryMatcher
        {
            public DataFeed.OptionChainTradingClassExpirySelection Selection;

            internal bool Matches(galdaLio.Options.Option option)
            {
                // This compares the DateTime values exactly, so the time-of-day part must match as
                // well as the date.
                return option.ExpiryDate == Selection.Expiry;
            }
        }

        private sealed class ChainContext
        {
            public List<GridRow> Rows;
            public ConcurrentDictionary<DateTime, double> PriceCache;
            public double Price;
            public DateTime AnalysisDate;
            public galdaLio.Underlyings.Underlying Underlying;
            public CtlChainPreview Owner;
            public Action<GridRow> RowAction;

            /// <summary>
            /// Rows are updated concurrently. Any exception, including the aggregate thrown by
            /// Parallel.ForEach, is logged instead of rethrown. When RowAction is null it is set to
            /// UpdateRow and kept for later runs.
            /// </summary>
            internal void RunParallel()
            {
                try
                {
                    Parallel.ForEach(Rows, RowAction ?? (RowAction = UpdateRow));
                }
                catch (Exception ex) { zalneBex.Logger.Iceberg.Error(ex); }
            }

            internal void UpdateRow(GridRow row)
            {
                // Rows whose tag is not a ChainRow, or whose call or put leg or calculator is
                // missing, are left unchanged.
                ChainRow chainRow = row.Tag as ChainRow;
                if (chainRow == null
                    || chainRow.CallLeg == null
                    || chainRow.CallLeg.Option2 == null
                    || chainRow.PutLeg == null
                    || chainRow.PutLeg.Option2 == null)
                {
                    return;
                }

                OptionCalc callCalc = chainRow.CallLeg.Option2;
                OptionCalc putCalc = chainRow.PutLeg.Option2;

                double underlyingPrice = double.NaN;
                // The underlying price is looked up by the call's expiry. An expiry with no cached
                // price falls back to Price; for example, if only one expiry is cached, every
                // other expiry is priced at Price.
                if (!PriceCache.TryGetValue(callCalc.ExpiryDate, out underlyingPrice))
                    underlyingPrice = Price;

                // Calculation is off while the price, analysis date and volatility are set, and
                // the put leg below follows the same order.
                callCalc.CalcEnabled = false;
                callCalc.UnderlyingPrice = underlyingPrice;
                callCalc.AnalysisDate = AnalysisDate;
                callCalc.Volatility = Underlying.GetOptionVolatility(OptionSeries.CALL, chainRow.CallLeg.Element.TradingClass, callCalc.ExpiryDate, AnalysisDate, callCalc.Strike);
                callCalc.CalcEnabled = true;

                putCalc.CalcEnabled = false;
                putCalc.UnderlyingPrice = underlyingPrice;
                putCalc.AnalysisDate = AnalysisDate;
                putCalc.Volatility = Underlying.GetOptionVolatility(OptionSeries.PUT, chainRow.PutLeg.Element.TradingClass, putCalc.ExpiryDate, AnalysisDate, putCalc.Strike);
                putCalc.CalcEnabled = true;
            }

            /// <summary>
            /// The Task parameter fits a continuation and is not inspected, so the rows are
            /// refreshed whatever the task's outcome.
            /// </summary>
            internal void OnComplete(Task task)
            {
                try
                {
                    foreach (GridRow row in Rows)
                    {
                        Owner.RefreshChainRow(row, Underlying);
                    }
                }
                finally
                {
                    // Clearing IsBusy in the finally block means the owner leaves the busy state
                    // even if refreshing a row throws.
                    Owner.underlyingInfo.IsBusy = false;
                }
            }
        }

        private sealed class ExpiriesClosedHandler
        {
            public FrmCustomFilterExpiries ExpiriesForm;
            public CtlChainPreview Owner;

            internal void OnExpiriesClosed(object sender, EventArgs e)
            {
                // Only a Result that is a list of trading-class and expiry selections reaches the
                // owner. Any other non-null type is dropped silently.
                if (ExpiriesForm.Result != null)
                {
                    List<DataFeed.OptionChainTradingClassExpirySelection> customStrikes =
                    ExpiriesForm.Result as List<DataFeed.OptionChainTradingClassExpirySelection>;
                    if (customStrikes != null)
                        Owner.SetCustomFilterExpiries(customStrikes);
                }
            }
        }

        internal sealed class StrikesClosedHandler
        {
            public frmCustomFilterStrikes StrikesForm;
            public CtlChainPreview Owner;

            internal void OnStrikesClosed(object sender, EventArgs e)
            {
                List<double> actualCustomStrikes;

                // The selected strikes are copied into a new list, so later changes to the form's
                // list do not reach the owner. A null selection is passed through as null.
                actualCustomStrikes = StrikesForm.SelectedStrikes != null ? new List<double>(StrikesForm.SelectedStrikes) : null;

                Owner.SetCustomFilterStrikes(actualCustomStrikes);
            }
        }
    }
}
