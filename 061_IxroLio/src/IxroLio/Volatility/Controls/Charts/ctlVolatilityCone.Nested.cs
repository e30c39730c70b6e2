/*
 * Nested types and a worker for building a volatility cone. CalculationContext.BuildCone reads
 * closing prices from Bars and pads a short history with Monte Carlo values when needed. It then
 * fills four dictionaries keyed by window length and adds per-expiry call and put curve rows
 * through the owner. PublishResult runs afterwards: it wraps those same collections in a
 * ConeState, stores it in the owner's _state and posts a message to the owner's window handle.
 * Both methods read and write state on the owning ctlVolatilityCone, so Owner must be set before
 * either runs.
 */
using IxroLio.UI;
using IxroLio.Volatility.Controls.Comparison;
using IxroLio.Volatility.Controls.Views;
using IxroLio.Volatility.Forms;
using IxroLio.Volatility.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid.Style;
using PrinoTec.EasyScript;
using System.Drawing.Design;
using beeUI;
using System.Runtime;
using Montecarlo;
using DataFeed;
using VolatilityCharts;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class ctlVolatilityCone : AbstractPartControl
    {
        /// <summary>
        /// Hands back the grid panel's DefaultVisualStyles for any GridPanel subtype.
        /// </summary>
        internal static DefaultVisualStyles ExtractPanelVisualStyles<T0>(T0 panel, int value, char key) where T0 : GridPanel
        {
            return panel.DefaultVisualStyles;
        }

        /// <summary>
        /// One curve row: a day count, its volatility and a display label.
        /// </summary>
        internal struct ConePoint
        {
            public int Day;
            public double Volatility;
            public string Label;
        }

        /// <summary>
        /// Snapshot passed to the owner; PublishResult assigns the context's own collections, so
        /// the same objects are shared rather than copied.
        /// </summary>
        internal sealed class ConeState
        {
            public Dictionary<int, double> ShortTermVols;
            public Dictionary<int, double> MidTermVols;
            public Dictionary<int, double> LongTermVols;
            public Dictionary<int, double> ExpiryVols;
            public List<ConePoint> ShortTermRows;
            public List<ConePoint> ExpiryRows;
        }

        internal sealed partial class CalculationContext
        {
            /// <summary>
            /// All four dictionaries and both lists must be non-null before BuildCone, which calls
            /// Add on them directly; a second run on the same context would hit duplicate keys and
            /// end in the catch.
            /// </summary>
            public BarSerie Bars;
            public ctlVolatilityCone Owner;
            public Dictionary<int, double> ShortVols;
            public Dictionary<int, double> MidVols;
            public Dictionary<int, double> LowerBounds;
            public Dictionary<int, double> UpperBounds;
            public List<ConePoint> FirstRows;
            public List<ConePoint> SecondRows;

            internal void BuildCone()
            {
                // Any exception is logged and swallowed, and IsReady is then left unset by this
                // call; each early return below also leaves IsReady unset.
                try
                {
                    if (Bars == null)
                        return;

                    if (ctlVolatilityCone.GetBarCount<BarSerieInterface>(Bars, 869, 'ʹ') < 1)
                        return;

                    if (Owner.chartHost.Expiries == null)
                        return;

                    if (Owner.chartHost.SimulationDays < 1)
                        return;

                    DateTime today = UiPropertyHelpers.GetTimestamp(363, 311);
                    object closeValues = Bars.GetCloseAsList(-1);
                    List<double> closes = closeValues as List<double>;
                    if (closes == null || closes.Count < 1)
                        return;

                    TaSdkField prices = new TaSdkField(closes);
                    if (prices.Data == null)
                        return;

                    int count = VolatilityViewSettings.GetDataLength(prices, 'Ț', 539);
                    if (count < 1)
                        return;

                    // Pads a short history with simulated prices. It only does so when there are
                    // more than 20 points and fewer than SimulationDays; at 21 points the
                    // deviation window below is already 21/2-2 = 8.
                    if (count < Owner.chartHost.SimulationDays && count > 20)
                    {
                        // The series is reversed before the deviation and simulation inputs are
                        // taken: reversed[0] is prices[count-1].
                        TaSdkField reversed = new TaSdkField(count);
                        for (int i = 0; i < count; i++)
                            reversed.Data[i] = prices.Data[count - 1 - i];

                        TaSdkField deviation = CtlRealTimeImpliedVolatility.ComputeStandardDeviation(reversed, count / 2 - 2, 1d, 1, 286, 314);
                        if (deviation == null || deviation.Data == null)
                            return;

                        if (VolatilityViewSettings.GetDataLength(deviation, 'Α', 912) < 1)
                            return;

                        Montecarlo.Montecarlo simulator = new Montecarlo.Montecarlo();
                        IVCompareDataSerializationSupport.GenerateSimulation(simulator,
                            Comparison.CtlHistoricalImpliedComparison.ReadFieldValue(reversed, '\u0017', 46),
                            Comparison.CtlHistoricalImpliedComparison.ReadFieldValue(deviation, 'û', 194),
                            Owner.chartHost.SimulationDays, 10, true, true, 645, 690);

                        object simulationResult = IVCompareDataSerializationSupport.ExtractMatrix(simulator, 269, 383);
                        double[] simulated = simulationResult as double[];
                        if (simulated == null || simulated.Length < 1)
                            return;

                        TaSdkField extended = new TaSdkField(Owner.chartHost.SimulationDays);
                        // Example: count 100 and SimulationDays 250 give missing 150. Slots 0..149
                        // get simulated values and slots 150..249 get the 100 real closes in their
                        // original order.
                        int missing = Owner.chartHost.SimulationDays - count;
                        if (missing < 1)
                            return;

                        for (int j = 0; j < missing; j++)
                        {
                            // Slot j is filled from simulation step missing-j-1, so the steps are
                            // laid in backwards. An index outside the simulated array leaves that
                            // slot unwritten.
                            int index = VolatilityViewSettings.ComputeSimulationIndex(simulator, missing - j - 1, 0, 825, 847);
                            if (index >= 0 && index < simulated.Length)
                                extended.Data[j] = simulated[index];
                        }

                        for (int k = 0; k < count; k++)
                            extended.Data[k + missing] = prices.Data[k];

                        prices = extended;
                    }

                    // Windows run from 2 up to MaxWindow-1; with MaxWindow 5 that is 2, 3 and 4.
                    for (int window = 2; window < Owner.chartHost.MaxWindow; window++)
                    {
                        TaSdkField hv = IVCompareDataSerializationSupport.ComputeHistoricalVolatility(prices, window, 365, 1d, 'Ϲ', 1020);
                        if (hv == null || hv.Data == null)
                            continue;

                        if (VolatilityViewSettings.GetDataLength(hv, 'Ā', 257) < 1)
                            continue;

                        // Mean of the window's volatility series, taken from its 252-period moving
                        // average. A window is skipped when the value is infinite, NaN or below
                        // double.Epsilon, which rules out zero and negatives.
                        double mean = Comparison.CtlHistoricalImpliedComparison.ReadFieldValue<TaSdkField>(ctlVolatilityCone.ComputeMovingAverage<TaSdkField>(hv, 252, 'ͯ', 885), 'ˌ', 757);
                        if (ctlImpliedCompare.IsInfinite(mean, '\u009A', 'ò') || IxroLio.Volatility.Resources.ctlImpliedRealTime.IsNaNValue(mean, 953, 'ϭ') || mean < double.Epsilon)
                            continue;

                        ShortVols.Add(window, mean);

                        // The spread is checked only after the mean is stored. A window can
                        // therefore appear in ShortVols but not in MidVols, LowerBounds or
                        // UpperBounds, so the dictionaries need not share keys.
                        double spread = Comparison.CtlHistoricalImpliedComparison.ReadFieldValue(CtlRealTimeImpliedVolatility.ComputeStandardDeviation(hv, 252, 1d, 1, 245, 209), '¬', 149);
                        if (ctlImpliedCompare.IsInfinite(spread, 'Ō', 'Ĥ') || IxroLio.Volatility.Resources.ctlImpliedRealTime.IsNaNValue(spread, 791, '̓') || spread < double.Epsilon)
                            continue;

                        MidVols.Add(window, spread);

                        // The min/max range ends at the last index and starts 252 points earlier;
                        // last < 1 means fewer than two points, so the window is skipped.
                        int last = VolatilityViewSettings.GetDataLength(hv, 'ϕ', 980) - 1;
                        int first = last - 252;
                        if (last < 1)
                            continue;

                        first = CtlPriceLevelsView.ComputeMaxValue(first, 0, '͑', '̢');
                        // Both bounds start at negative infinity and are updated by reference. If
                        // ComputeMaxMin leaves either unchanged, the infinity check below drops
                        // the window.
                        double lower = double.NegativeInfinity;
                        double upper = double.NegativeInfinity;
                        FrmTriggerLevels.ComputeMaxMin(hv, first, last, ref lower, ref upper, 'ʧ', 661);

                        if (ctlImpliedCompare.IsInfinite(lower, 'ð', '\u0098') || ctlImpliedCompare.IsInfinite(upper, 'v', '\u001E'))
                            continue;

                        if (IxroLio.Volatility.Resources.ctlImpliedRealTime.IsNaNValue(lower, 1011, 'Χ') || double.IsNaN(upper))
                            continue;

                        if (lower < double.Epsilon || upper < double.Epsilon)
                            continue;

                        LowerBounds.Add(window, lower);
                        UpperBounds.Add(window, upper);
                    }

                    foreach (DateTime expiry in Owner.chartHost.Expiries)
                    {
                        // The absolute rounded day count treats past and future expiries alike: an
                        // expiry 30.6 days ahead gives 31, and one 2 days back gives 2.
                        int daysToExpiry = (int)Math.Round(Math.Abs((expiry - today).TotalDays));

                        // Call curves are added to FirstRows and put curves to SecondRows, once
                        // per expiry in Expiries order.
                        Owner.BuildConeCurves(Owner.strategy.UserDefinedMainUnderlying.GetMergedVolatilitySurface(OptionSeries.CALL), expiry, OptionSeries.CALL, Owner.strategy.UserDefinedMainUnderlying, FirstRows, daysToExpiry);
                        Owner.BuildConeCurves(Owner.strategy.UserDefinedMainUnderlying.GetMergedVolatilitySurface(OptionSeries.PUT), expiry, OptionSeries.PUT, Owner.strategy.UserDefinedMainUnderlying, SecondRows, daysToExpiry);
                    }

                    // Set only after every window and expiry has been processed without an
                    // exception.
                    Owner.chartHost.IsReady.Value = true;
                }
                catch (Exception exc)
                {
                    Logger.Iceberg.Error(exc);
                }
            }

            internal void PublishResult(Task task)
            {
                // Nothing is published once the owner is disposed, or when the second check below
                // is true.
                if (ImpliedVolatilityChart2.IsControlDisposed<Control>(Owner, '\u0018', 19))
                    return;

                if (IxroLio.Volatility.Resources.ctlImpliedRealTime.IsControlReady<Control>(Owner, 'Ȫ', 558))
                    return;

                ConeState state = new ConeState();
                state.ShortTermVols = ShortVols;
                state.MidTermVols = MidVols;
                // LowerBounds goes to LongTermVols and UpperBounds to ExpiryVols; readers of
                // ConeState get them under these names.
                state.LongTermVols = LowerBounds;
                state.ExpiryVols = UpperBounds;
                state.ShortTermRows = FirstRows;
                state.ExpiryRows = SecondRows;

                // _state is stored before the message is posted, so whatever handles the message
                // finds the new state. PostMessage queues the message and does not wait for it to
                // be handled.
                Owner._state.Value = state;
                beeUI.UIExtensions.PostMessage(Owner.HWND, 1026u, IntPtr.Zero, IntPtr.Zero);
            }
        }
    }
}
