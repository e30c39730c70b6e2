/*
 * Turns a volatility the user enters on the option chain into what-if adjustments. The entered
 * value is converted into an offset from the option's theoretical volatility for the main
 * underlying at the analysis date, then applied to the main strategy and to each working strategy
 * before a recalculation is started. Values below 0.2 clear those offsets instead. A filter change
 * also restarts the recalculation.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using zalneBex;
using beeUI;
using galdaLio;
using DataFeed;

using IxroLio.Chain.Resources;
using galdaLio.Underlyings;
using galdaLio.Options;
using galdaLio.Trades;
using galdaLio.Strategies;
using IxroLio.Chain.Forms;

namespace IxroLio.Chain.Controls
{
    public partial class ctlWhatIf : ctlComparison
    {
        protected override void Chain_OnSetOptionVolatility(object sender, OnOptionChainSetOptionVolatilityEventArgs e)
        {
            try
            {
                if (e == null)
                {
                    return;
                }
                // Handled stays false on every early return and on the fallbacks to the base
                // handler, so only a completed clear or set marks the event as handled.
                e.Handled = false;
                if (e.Option == null)
                {
                    return;
                }
                if (double.IsInfinity(e.Volatility))
                {
                    return;
                }
                if (double.IsNaN(e.Volatility))
                {
                    return;
                }

                // Any missing link in the strategy, underlying or symbol chain gives an empty
                // identifier, so the clear and set calls never receive a null symbol.
                DataFeed.SymbolSelection symbolSelection = strategy?.MainUnderlying?.Symbol;
                string symbol = symbolSelection?.Identifier;
                symbol = symbol ?? string.Empty;

                // Values under 0.2 clear the offset instead of setting it. Recalculation is then
                // started as well.
                if (e.Volatility < 0.2)
                {
                    if (strategy != null)
                    {
                        // The main strategy is handled apart from m_workingStrategies; a null
                        // strategy skips this call, and null entries in the list are skipped
                        // below.
                        ctlWhatIfPlanner.ClearVolatilityOffset(strategy, symbol, e.Option.Series, e.Option.Strike, e.Option.ExpiryDate, e.Option.TradingClass,
                            198, 715);
                    }
                    foreach (var strat in m_workingStrategies)
                    {
                        if (strat == null) continue;
                        ctlWhatIfPlanner.ClearVolatilityOffset(strat, symbol, e.Option.Series, e.Option.Strike, e.Option.ExpiryDate, e.Option.TradingClass,
                            118, 911);
                    }
                    StartRecalculateStrategies();
                }
                else
                {
                    // Values of 1000 or more are ignored entirely, leaving Handled false.
                    if (e.Volatility >= 1000)
                    {
                        return;
                    }

                    var underlying = strategy?.MainUnderlying;
                    if (underlying == null)
                    {
                        // Without a main underlying no theoretical volatility can be computed, so
                        // the base class handles the request.
                        base.Chain_OnSetOptionVolatility(sender, e);
                        return;
                    }

                    double theoreticalVolatility = ChainHelpers.CalculateOptionVolatility(underlying, e.Option.Series, e.Option.TradingClass,
                        e.Option.ExpiryDate, AnalysisDate, e.Option.Strike, 322, 302);
                    if (double.IsInfinity(theoreticalVolatility) || double.IsNaN(theoreticalVolatility))
                    {
                        base.Chain_OnSetOptionVolatility(sender, e);
                        return;
                    }

                    // Example: an entered 0.35 against a theoretical 0.30 stores an offset of 0.05
                    // rather than the raw value.
                    double offset = e.Volatility - theoreticalVolatility;
                    strategy?.SetOptionVolatilityTheoreticalOffset(symbol, e.Option.Series, e.Option.Strike, e.Option.ExpiryDate, e.Option.TradingClass, offset);
                    foreach (var strat in m_workingStrategies)
                    {
                        if (strat == null) continue;
                        strat.SetOptionVolatilityTheoreticalOffset(symbol, e.Option.Series, e.Option.Strike, e.Option.ExpiryDate, e.Option.TradingClass, offset);
                    }
                    StartRecalculateStrategies();
                }
                e.Handled = true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and the event is forced to unhandled, so a partly
                // applied update is not reported as handled.
                Logger.Iceberg.Error(ex);
                if (e != null)
                {
                    e.Handled = false;
                }
            }
        }

        protected override void Chain_OnFiltersChanged(object sender, EventArgs e)
        {
            // The base handling runs first, so the recalculation starts only after it returns.
            base.Chain_OnFiltersChanged(sender, e);
            StartRecalculateStrategies();
        }
    }
}
