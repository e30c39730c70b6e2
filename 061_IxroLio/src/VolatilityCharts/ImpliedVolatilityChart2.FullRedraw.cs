/*
 * Rebuilds an implied volatility chart for the selected expiry. It sets two chart titles (days to
 * expiry and the main underlying's name) and picks the strikes nearest a computed level. It then
 * refills the call and put series with per-strike volatilities. The chosen strikes are kept in
 * viewState.Strikes, which is cleared on every pass before the strategy checks. After the points
 * are refilled, it computes the smile, redraws with IsRedrawing forced on and, only when
 * ReadActive is true, drains viewState.PendingActions. A missing expiry selection, strategy,
 * underlying or option chain ends the redraw early, keeping whatever the earlier steps had set.
 */
namespace VolatilityCharts
{
    using zalneBex;
    using galdaLio.Strategies;
    using DataFeed;
    using IxroLio.UI;
    using IxroLio.Volatility.Controls;
    using IxroLio.Volatility.Forms;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Forms.DataVisualization.Charting;
    using ChartHelpers = IxroLio.Volatility.Controls.Charts;
    using PropertyResources = IxroLio.Volatility.Properties.Resources;
    using ResourceHelpers = IxroLio.Volatility.Resources;
    using Security = galdaLio.Security;
    using Underlying = galdaLio.Underlyings.Underlying;

    internal sealed partial class ImpliedVolatilityChart2 : AbstractPartControl
    {
        protected override void INT_FullRedraw()
        {
            // Created before the guards; its Level is assigned further down, and its
            // GetLevelDistance becomes the sort key that ranks strikes.
            LevelDistanceCalculator distance = new LevelDistanceCalculator();
            // Without an expiry selection there is no expiry to measure against, so titles and the
            // cached strikes keep their previous values.
            if (viewState.ExpirySelection == null)
            {
                return;
            }

            // The timestamp is captured once and reused for the day count and for every volatility
            // lookup, so all plotted points refer to the same moment.
            DateTime now = UiPropertyHelpers.GetTimestamp(6, 90);
            TimeSpan remaining = FrmTriggerLevels.GetTimeDifference(ResourceHelpers.CtlHistoricalImpliedComparison.GetExpiry<OptionChainTradingClassExpirySelection>(viewState.ExpirySelection, 826, 871), now, '\u0011', 90);
            // The time left to expiry is converted to days and rounded with RoundOrCeil. The whole
            // number is then inserted into a looked-up format string for title index 1.
            int days = (int)ColorPickerForm.RoundOrCeil(ColorPickerForm.TimeSpanToDays(ref remaining, 'Õ', '\u009B'), 'Ǐ', 'ƌ');
            ResourceHelpers.CtlRealTimeImpliedVolatility.SetTitleText<Title, string>(
                ((Collection<Title>)ResourceHelpers.ctlImpliedRealTime.GetChartTitles<Chart>(chart, 707, '˖'))[1],
                ChartPartControl.FormatMessage<object, string>(PropertyResources.LookupString(3, null, 684263923, typeof(UiPropertyHelpers)), days, 'Ŷ', 321),
                'ć',
                372);

            // Title index 2 shows the main underlying's security name when one exists. The else
            // branch blanks it so that a name from an earlier strategy does not linger.
            if (strategy != null && ChartHelpers.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(strategy, 262, 270) != null)
            {
                ResourceHelpers.CtlRealTimeImpliedVolatility.SetTitleText<Title, string>(
                    ((Collection<Title>)ResourceHelpers.ctlImpliedRealTime.GetChartTitles<Chart>(chart, 1005, 'ϸ'))[2],
                    VolatilityViewSettings.GetSecurityName<Security>(ChartHelpers.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(strategy, 84, 92), '\u0381', 'Κ'),
                    'Ŋ',
                    313);
            }
            else
            {
                ResourceHelpers.CtlRealTimeImpliedVolatility.SetTitleText<Title, string>(
                    ((Collection<Title>)ResourceHelpers.ctlImpliedRealTime.GetChartTitles<Chart>(chart, 900, 'Α'))[2],
                    string.Empty,
                    'Ƌ',
                    504);
            }

            // Cleared before the strategy checks, so any early return below leaves an empty strike
            // list rather than the strikes of a previous selection.
            viewState.Strikes.Clear();
            if (strategy == null)
            {
                return;
            }

            if (ChartHelpers.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(strategy, 974, 966) == null)
            {
                return;
            }

            // The option chain is required because both the strike list and the per-strike option
            // elements are read from it.
            if (GetOptionsChain<Underlying>(ChartHelpers.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(strategy, 69, 77), '͆', 875) == null)
            {
                return;
            }

            if (ChartHelpers.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(strategy, 272, 280) == null)
            {
                return;
            }

            // Level is a reference price built from the underlying, the strategy's analysis date,
            // the selected trading class and expiry, and the underlying's last price.
            distance.Level = ImpliedVolatilityChart.GetNetPriceValue<string, Underlying>(
                ChartHelpers.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(strategy, 168, 160),
                ResourceHelpers.CtlSkewness.GetAnalysisDate<StrategyContext>(strategy, 928, 'ϣ'),
                ResourceHelpers.CtlRealTimeImpliedVolatility.GetTradingClass<OptionChainTradingClassExpirySelection>(viewState.ExpirySelection, 5, 87),
                ResourceHelpers.CtlHistoricalImpliedComparison.GetExpiry<OptionChainTradingClassExpirySelection>(viewState.ExpirySelection, 105, 52),
                ChartHelpers.IVCompareDataSerializationSupport.GetLastPrice<Security>(ChartHelpers.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(strategy, 317, 309), 519, 'ɉ'),
                831,
                870);

            // The chain's strikes for the selected class and expiry are ranked by distance to
            // Level, and the first StrikeCount are kept. For example, take strikes 90, 95, 100,
            // 105 and 110 with Level 101 and StrikeCount 3. If the distance is the absolute
            // difference, the order is 100, 105, 95, and those three are kept.
            viewState.Strikes = GetOptionsChain<Underlying>(ChartHelpers.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(strategy, 800, 808), '͈', 869)
                .GetStrikes(
                    ResourceHelpers.CtlRealTimeImpliedVolatility.GetTradingClass<OptionChainTradingClassExpirySelection>(viewState.ExpirySelection, 707, 657),
                    ResourceHelpers.CtlHistoricalImpliedComparison.GetExpiry<OptionChainTradingClassExpirySelection>(viewState.ExpirySelection, 532, 585))
                .OrderBy(distance.GetLevelDistance)
                .Take(StrikeCount)
                .ToList();
            // Re-sorted ascending, so the earlier example becomes 95, 100, 105 for any later
            // reader of viewState.Strikes.
            viewState.Strikes.Sort();

            // Series index 2 receives call points and index 3 put points. If either is missing,
            // the method returns before any point is touched.
            Series callSeries = ((Collection<Series>)SerializationExtensions.GetSeriesCollection<Chart>(chart, 663, 735))[2];
            Series putSeries = ((Collection<Series>)SerializationExtensions.GetSeriesCollection<Chart>(chart, 819, 891))[3];
            if (callSeries == null)
            {
                return;
            }

            if (putSeries == null)
            {
                return;
            }

            ((ChartElementCollection<DataPoint>)ChartHelpers.CtlRealTimeImpliedVolatility.GetSeriesPoints<Series>(callSeries, 492, 422)).SuspendUpdates();
            ((ChartElementCollection<DataPoint>)ChartHelpers.CtlRealTimeImpliedVolatility.GetSeriesPoints<Series>(putSeries, 835, 777)).SuspendUpdates();
            // Both point collections were suspended just above. The finally block resumes them, so
            // the chart repaints even when filling fails.
            try
            {
                ((Collection<DataPoint>)ChartHelpers.CtlRealTimeImpliedVolatility.GetSeriesPoints<Series>(callSeries, 555, 609)).Clear();
                ((Collection<DataPoint>)ChartHelpers.CtlRealTimeImpliedVolatility.GetSeriesPoints<Series>(putSeries, 120, 50)).Clear();

                // Keyed by strike, so iteration below runs in ascending strike order. A duplicate
                // strike makes Add throw; the catch logs it and the remaining strikes are not
                // plotted.
                SortedDictionary<double, SortedDictionary<OptionSeries, OptionChainElement>> optionsByStrike = new SortedDictionary<double, SortedDictionary<OptionSeries, OptionChainElement>>();
                // Declared outside the loop and passed by ref, so each iteration sees whatever
                // LoadOptionChainElements leaves in them.
                OptionChainElement callElement = null;
                OptionChainElement putElement = null;
                foreach (double strike in viewState.Strikes)
                {
                    SerializationExtensions.LoadOptionChainElements<string, OptionChain>(
                        GetOptionsChain<Underlying>(ChartHelpers.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(strategy, 509, 501), '̀', 813),
                        ResourceHelpers.CtlRealTimeImpliedVolatility.GetTradingClass<OptionChainTradingClassExpirySelection>(viewState.ExpirySelection, 957, 1007),
                        ResourceHelpers.CtlHistoricalImpliedComparison.GetExpiry<OptionChainTradingClassExpirySelection>(viewState.ExpirySelection, 214, 139),
                        strike,
                        ref callElement,
                        ref putElement,
                        496,
                        476);
                    // Holds only the sides that were found for this strike; a strike with neither
                    // side still gets an empty entry.
                    SortedDictionary<OptionSeries, OptionChainElement> elements = new SortedDictionary<OptionSeries, OptionChainElement>();
                    if (callElement != null)
                    {
                        elements.Add(OptionSeries.CALL, callElement);
                    }

                    if (putElement != null)
                    {
                        elements.Add(OptionSeries.PUT, putElement);
                    }

                    optionsByStrike.Add(strike, elements);
                }

                // Returning here still runs the finally block, but skips the smile computation,
                // the redraw and the pending actions.
                if (optionsByStrike.Count < 1)
                {
                    return;
                }

                foreach (KeyValuePair<double, SortedDictionary<OptionSeries, OptionChainElement>> entry in optionsByStrike)
                {
                    double strike = entry.Key;
                    SortedDictionary<OptionSeries, OptionChainElement> elements = entry.Value;
                    if (elements == null)
                    {
                        continue;
                    }

                    // A call point is plotted only when a call element exists and its volatility,
                    // looked up at the captured time, exceeds 0.2. For example, 0.18 is dropped,
                    // while 0.25 at strike 100 becomes the point (100, 0.25).
                    if (elements.TryGetValue(OptionSeries.CALL, out OptionChainElement call) && call != null)
                    {
                        double callVolatility = ChartHelpers.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(strategy, 896, 904).GetOptionVolatility(OptionSeries.CALL, viewState.ExpirySelection.TradingClass, viewState.ExpirySelection.Expiry, now, strike);
                        if (callVolatility > 0.2)
                        {
                            callSeries.Points.AddXY(strike, callVolatility);
                        }
                    }

                    // The put side is read through strategy.UserDefinedMainUnderlying and filtered
                    // with the same 0.2 threshold.
                    if (elements.TryGetValue(OptionSeries.PUT, out OptionChainElement put) && put != null)
                    {
                        double putVolatility = strategy.UserDefinedMainUnderlying.GetOptionVolatility(OptionSeries.PUT, viewState.ExpirySelection.TradingClass, viewState.ExpirySelection.Expiry, now, strike);
                        if (putVolatility > 0.2)
                        {
                            putSeries.Points.AddXY(strike, putVolatility);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the smile computation and redraw
                // still run with whatever points were added before the failure.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                callSeries.Points.ResumeUpdates();
                putSeries.Points.ResumeUpdates();
            }

            // Runs after both series are refilled and updates are resumed.
            ComputeVolatilitySmile();
            // IsRedrawing is forced on only for this INT_Redraw call and then restored to its
            // prior value, so an outer redraw state is kept.
            bool wasRedrawing = IsRedrawing;
            IsRedrawing = true;
            INT_Redraw();
            IsRedrawing = wasRedrawing;
            // When ReadActive is false, queued actions stay in viewState.PendingActions for a
            // later pass.
            if (!ReadActive())
            {
                return;
            }

            // The list is copied and cleared before running, so an action that queues new work
            // adds to the emptied list for a later redraw instead of changing the list being
            // iterated. Null entries are skipped.
            List<Action> pendingActions = new List<Action>(viewState.PendingActions);
            viewState.PendingActions.Clear();
            foreach (Action action in pendingActions)
            {
                if (action == null)
                {
                    continue;
                }

                action();
            }
        }
    }
}
