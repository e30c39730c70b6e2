/*
 * Rebuilds the call and put implied-volatility curves for the selected expiry from the strategy's
 * main underlying. First it recalculates every option that is present, not disposed and ready.
 * Then it walks the strike list, looks up the call and put chain elements for each strike,
 * resolves them to strategy options and plots volatility against strike. Per-option delta and
 * volatility entries, delta-keyed volatility maps and strike-to-position indexes are gathered as
 * it goes. They are published to shared fields in the finally block, after which the indicators
 * are refreshed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio.Options;
using IxroLio.UI;

namespace VolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChart2 : AbstractPartControl
    {
        /// <summary>
        /// Any failed precondition returns before a single field or chart point is touched, so the
        /// previous curves stay on screen.
        /// </summary>
        protected override void INT_Redraw()
        {
            if (viewState.ExpirySelection == null)
            {
                return;
            }
            if (viewState.Strikes == null)
            {
                return;
            }
            if (viewState.Strikes.Count < 1)
            {
                return;
            }
            if (strategy == null)
            {
                return;
            }
            if (strategy.MainUnderlying == null)
            {
                return;
            }
            if (GetOptionsChain(strategy.MainUnderlying, '\u0395', 952) == null)
            {
                return;
            }
            if (viewState.DataReadyEvent == null)
            {
                return;
            }
            // While a redraw is already running, this waits at most one millisecond for the
            // data-ready signal and skips the pass if the signal has not been set.
            if (IsRedrawing && !viewState.DataReadyEvent.WaitOne(1))
            {
                return;
            }
            if (viewState.Strategy == null)
            {
                return;
            }
            if (viewState.Strategy.MainUnderlying == null)
            {
                return;
            }
            if (viewState.Strategy.MainUnderlying.Options == null)
            {
                return;
            }
            // These indexes are cleared here, before the series checks below, so an early return
            // after this point leaves them empty.
            expiryIndex.Clear();
            viewState.StrikeIndexes.Clear();
            // Only options that are non-null, not disposed and ready are recalculated, so
            // volatility and delta read later reflect current snapshots.
            foreach (Option option in viewState.Strategy.MainUnderlying.Options)
            {
                if (option == null)
                {
                    continue;
                }
                if (IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.IsSecurityDisposed(option, 92, 98))
                {
                    continue;
                }
                if (!IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.IsSecurityReady(option, 21, '\u001C'))
                {
                    continue;
                }
                SnapshotCache.CalculateSecurity(option, '\u019A', '\u01C5');
            }
            // Fresh dictionaries are built on every pass and assigned to the shared fields only in
            // the finally block, so readers never see a half-filled map replace the old one
            // mid-loop.
            Dictionary<Guid, ChainEntry> entries = new Dictionary<Guid, ChainEntry>();
            Dictionary<double, double> callVolatilities = new Dictionary<double, double>();
            Dictionary<double, double> putVolatilities = new Dictionary<double, double>();
            Series callSeries = chart.Series[0];
            Series putSeries = chart.Series[1];
            if (callSeries == null)
            {
                return;
            }
            if (putSeries == null)
            {
                return;
            }
            // Suspending updates lets both series be cleared and refilled without repainting on
            // each point; the finally block always resumes them.
            callSeries.Points.SuspendUpdates();
            putSeries.Points.SuspendUpdates();
            try
            {
                callSeries.Points.Clear();
                putSeries.Points.Clear();
                foreach (double strike in viewState.Strikes)
                {
                    DataFeed.OptionChainElement callElement = null;
                    DataFeed.OptionChainElement putElement = null;
                    // Both elements start as null, and either stays null when the chain has no
                    // call or put at this strike for the selected trading class and expiry.
                    SerializationExtensions.LoadOptionChainElements(
                        GetOptionsChain(strategy.MainUnderlying, '\u03FC', 977),
                        IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetTradingClass(viewState.ExpirySelection, 966, 916),
                        IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetExpiry(viewState.ExpirySelection, 433, 492),
                        strike,
                        ref callElement,
                        ref putElement,
                        681,
                        645);
                    if (callElement != null)
                    {
                        Option callOption = viewState.Strategy.FindOption(
                            viewState.Strategy.MainUnderlying,
                            SnapshotCache.GetTradingClass(callElement, '\u015B', '\u0101'),
                            callElement.Series,
                            callElement.Strike,
                            callElement.Expiry);
                        if (callOption != null)
                        {
                            double callVolatility = GetImpliedVolatility(callOption);
                            double callDelta = GetOptionDelta(callOption);
                            // An option with a NaN volatility or delta adds nothing, not even an
                            // empty point, so that strike leaves no X value in the series.
                            if (!double.IsNaN(callVolatility) && !double.IsNaN(callDelta))
                            {
                                // The entry stores delta in Maximum and volatility in Minimum.
                                ChainEntry callEntry = new ChainEntry
                                {
                                    Maximum = callDelta,
                                    Minimum = callVolatility
                                };
                                // Keyed by option ID, the first entry added for an option is kept
                                // and any later duplicate is ignored.
                                if (!entries.ContainsKey(callOption.ID))
                                {
                                    entries.Add(callOption.ID, callEntry);
                                }
                                // Values at or below about 0.2, or at 1000 and above, are plotted
                                // as empty points. This keeps the strike on the X axis while
                                // leaving a gap in the line. For example, 0.15 gives -0.05, which
                                // is below 1E-08, so it is empty; 0.25 is drawn.
                                if (callVolatility - 0.2 < 1E-08 || callVolatility >= 1000)
                                {
                                    int index = callSeries.Points.AddXY(strike, callVolatility);
                                    callSeries.Points[index].IsEmpty = true;
                                }
                                else
                                {
                                    // Keyed by delta, so if two strikes share a delta only the
                                    // first strike's volatility is kept, though both are still
                                    // plotted.
                                    if (!callVolatilities.ContainsKey(callDelta))
                                    {
                                        callVolatilities.Add(callDelta, callVolatility);
                                    }
                                    // Positions follow the order of the first valid call at each
                                    // strike; for example, valid strikes 100 then 105 map to 0 and
                                    // 1.
                                    if (!expiryIndex.ContainsKey(strike))
                                    {
                                        expiryIndex.Add(strike, expiryIndex.Count);
                                    }
                                    callSeries.Points.AddXY(strike, callVolatility);
                                }
                            }
                        }
                    }
                    // The put side repeats the call logic, using continue in place of nesting.
                    if (putElement == null)
                    {
                        continue;
                    }
                    Option putOption = viewState.Strategy.FindOption(
                        viewState.Strategy.MainUnderlying,
                        SnapshotCache.GetTradingClass(putElement, '\u020A', '\u0250'),
                        putElement.Series,
                        putElement.Strike,
                        putElement.Expiry);
                    if (putOption == null)
                    {
                        continue;
                    }
                    double putVolatility = GetImpliedVolatility(putOption);
                    double putDelta = GetOptionDelta(putOption);
                    if (double.IsNaN(putVolatility))
                    {
                        continue;
                    }
                    if (double.IsNaN(putDelta))
                    {
                        continue;
                    }
                    ChainEntry putEntry = new ChainEntry
                    {
                        Maximum = putDelta,
                        Minimum = putVolatility
                    };
                    if (!entries.ContainsKey(putOption.ID))
                    {
                        entries.Add(putOption.ID, putEntry);
                    }
                    // The same range test as for calls applies here; continue skips the delta map
                    // and strike index for an empty point.
                    if (putVolatility - 0.2 < 1E-08 || putVolatility >= 1000)
                    {
                        int index = putSeries.Points.AddXY(strike, putVolatility);
                        putSeries.Points[index].IsEmpty = true;
                        continue;
                    }
                    if (!putVolatilities.ContainsKey(putDelta))
                    {
                        putVolatilities.Add(putDelta, putVolatility);
                    }
                    // The put indexes live on the shared view state, not in the local field used
                    // for calls.
                    if (!viewState.StrikeIndexes.ContainsKey(strike))
                    {
                        viewState.StrikeIndexes.Add(strike, viewState.StrikeIndexes.Count);
                    }
                    putSeries.Points.AddXY(strike, putVolatility);
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, so the finally block still publishes whatever was
                // collected before the failure.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                callSeries.Points.ResumeUpdates();
                putSeries.Points.ResumeUpdates();
                // Call volatilities are stored in the field named bidPrices and put volatilities
                // in ValueCache. UpdateIndicators runs after the swap, so it sees the new maps.
                bidPrices = callVolatilities;
                ValueCache = putVolatilities;
                entriesById = entries;
                UpdateIndicators();
            }
        }
    }
}
