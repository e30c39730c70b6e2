/*
 * Refreshes one implied volatility chart. RefreshChart first runs UpdateChartTitle, which waits on
 * the view state's data-ready handle, passes the current strategy to
 * ctlVolatility.StopAndDisposeStrategy, clears the redrawing flag and resets title 2. RefreshChart
 * then checks that a strategy, an expiry selection and an option chain exist, and waits on the
 * same handle again. Next it walks the strikes, sorted by a key built from the underlying's net
 * price, and starts real-time data on the strategy's matching calls and puts. Both methods share
 * viewState, the strategy field, chart.Titles[2] and IsRedrawing.
 */
using System.Linq;
using System.Threading;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.UI;
using IxroLio.Volatility.Controls;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Resources;

namespace VolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChart2 : AbstractPartControl
    {
        public void RefreshChart()
        {
            // Its Offset is set only after the data wait succeeds, and it is used only as the sort
            // key for the strikes.
            OffsetTransform transform = new OffsetTransform();
            // This runs before the guards below, so its wait, the strategy hand-off and the title
            // reset happen even when RefreshChart then returns early.
            UpdateChartTitle();
            if (viewState.DataReadyEvent == null || viewState.Strategy == null)
                return;
            if (viewState.ExpirySelection == null)
                return;

            StrategyContext strategyContext = viewState.Strategy;
            OptionChain optionChain = null;
            if (strategyContext != null)
            {
                Underlying underlying = IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(strategyContext, 403, 410);
                if (underlying != null)
                    optionChain = GetOptionsChain<Underlying>(underlying, '\u0093', 190);
            }
            // The chain is fetched here only to confirm that one exists; the strike loop fetches
            // it again for each strike.
            if (optionChain == null)
                return;

            bool ready = false;
            int attempts = 0;
            // Polls the handle at most 200 times, passing 50 each time; if no call succeeds the
            // method returns with nothing loaded and the title as UpdateChartTitle left it.
            while (attempts < 200)
            {
                if (CtlHistoricalImpliedComparison.WaitForHandle<WaitHandle>(viewState.DataReadyEvent, 50, 'Ƈ', 'Ǻ'))
                {
                    ready = true;
                    break;
                }
                attempts++;
            }
            if (!ready)
                return;

            // viewState.Strategy is read again after the wait, so a strategy cleared during the
            // wait ends the refresh here.
            if (viewState.Strategy == null)
                return;
            if (IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(viewState.Strategy, 82, 90) == null)
                return;

            // The offset combines the main underlying, the analysis date, the selected trading
            // class and expiry, and the underlying's last price.
            transform.Offset = ImpliedVolatilityChart.GetNetPriceValue<string, Underlying>(
                IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(viewState.Strategy, 529, 537),
                IxroLio.Volatility.Resources.CtlSkewness.GetAnalysisDate<StrategyContext>(viewState.Strategy, 23, 'T'),
                IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetTradingClass<OptionChainTradingClassExpirySelection>(viewState.ExpirySelection, 492, 446),
                CtlHistoricalImpliedComparison.GetExpiry<OptionChainTradingClassExpirySelection>(viewState.ExpirySelection, 213, 136),
                IVCompareDataSerializationSupport.GetLastPrice<Security>(IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(viewState.Strategy, 716, 708), 589, 'ȃ'),
                413, 452);

            if (viewState.Strikes == null)
                return;

            // These are declared outside the loop and passed by ref, so each load writes that
            // strike's call and put into these shared variables.
            OptionChainElement callElement = null;
            OptionChainElement putElement = null;
            // Strikes are visited in ascending order of their transformed value, not the raw
            // strike, and a repeated strike is visited each time it appears.
            foreach (double strike in viewState.Strikes.OrderBy<double, double>(transform.ApplyOffset))
            {
                SerializationExtensions.LoadOptionChainElements<string, OptionChain>(
                    GetOptionsChain<Underlying>(IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(viewState.Strategy, 968, 960), '!', 12),
                    IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetTradingClass<OptionChainTradingClassExpirySelection>(viewState.ExpirySelection, 379, 297),
                    CtlHistoricalImpliedComparison.GetExpiry<OptionChainTradingClassExpirySelection>(viewState.ExpirySelection, 157, 192),
                    strike, ref callElement, ref putElement, 625, 605);

                if (callElement != null)
                {
                    // Real-time data starts only when the strategy already holds an option with
                    // this element's strike and expiry; a null lookup is skipped.
                    Option call = viewState.Strategy.FindOption(
                        IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(viewState.Strategy, 984, 976),
                        IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetTradingClass<OptionChainTradingClassExpirySelection>(viewState.ExpirySelection, 433, 483),
                        OptionSeries.CALL, callElement.Strike, callElement.Expiry);
                    if (call != null)
                        call.StartRealTime(true);
                }

                if (putElement != null)
                {
                    Option put = viewState.Strategy.FindOption(
                        IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(viewState.Strategy, 29, 21),
                        IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetTradingClass<OptionChainTradingClassExpirySelection>(viewState.ExpirySelection, 1, 83),
                        OptionSeries.PUT, putElement.Strike, putElement.Expiry);
                    if (put != null)
                        put.StartRealTime(true);
                }
            }

            // Reached only after every guard has passed; this sets the redrawing state that
            // UpdateChartTitle clears.
            IsRedrawing = true;
            chart.Titles[2].ForeColor = gridColor;
            // Uses the strategy field rather than viewState.Strategy; its user-defined underlying
            // name is formatted into a looked-up template, otherwise a fixed looked-up string is
            // shown.
            if (strategy != null && strategy.UserDefinedMainUnderlying != null)
            {
                chart.Titles[2].Text = string.Format(ctlImpliedRealTime.BuildText(289762123, 3, 4), strategy.UserDefinedMainUnderlying.Name);
                return;
            }
            chart.Titles[2].Text = StringTable.LookupString(1L, 5, 1668619249, null);
        }

        public void UpdateChartTitle()
        {
            // Uses the same guard and bounded wait as RefreshChart; a timeout leaves the strategy
            // untouched and the title unchanged.
            if (viewState.DataReadyEvent == null || viewState.Strategy == null)
                return;

            bool ready = false;
            int attempts = 0;
            while (attempts < 200)
            {
                if (CtlHistoricalImpliedComparison.WaitForHandle<WaitHandle>(viewState.DataReadyEvent, 50, 'Ȍ', 'ɱ'))
                {
                    ready = true;
                    break;
                }
                attempts++;
            }
            if (!ready)
                return;

            if (viewState.Strategy == null)
                return;

            ctlVolatility.StopAndDisposeStrategy<StrategyContext>(viewState.Strategy, 'Ɇ', 'Ȩ');
            IsRedrawing = false;
            chart.Titles[2].ForeColor = defaultColor;

            // With a main underlying the title shows the user-defined underlying's name
            // unformatted; otherwise it is emptied so that no earlier name remains.
            if (strategy != null && IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(strategy, 787, 795) != null)
            {
                chart.Titles[2].Text = strategy.UserDefinedMainUnderlying.Name;
                return;
            }
            chart.Titles[2].Text = string.Empty;
        }
    }
}
