/*
 * Refreshes the crosshair readout and the lower strip line of an implied volatility chart on every
 * chart paint. When the view state is not ready, it resets whichever of the two helpers exists and
 * stops. Otherwise it requires both the control's strategy and the view state's strategy to yield
 * a main underlying and an options chain. It then converts the pointer coordinate held in
 * RetryCount to an X-axis value, snaps it to the nearest strike, and rebuilds the crosshair from
 * that strike plus values read at matching point indexes of four chart series. The strike is
 * finally stored in SpotPrice and a window message is posted; any exception is logged and both
 * RetryCount and selectedIndex are set to -1.
 */
using calneVo;
using zalneBex;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using IxroLio.UI;
using IxroLio.Volatility.Controls;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Controls.Views;
using IxroLio.Volatility.Resources;
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace VolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChart2 : AbstractPartControl
    {
        /// <summary>
        /// Nothing is cached between calls: each paint recomputes the strike and every crosshair
        /// entry from RetryCount, selectedIndex and the current series data.
        /// </summary>
        private void OnChartPaint(object sender, ChartPaintEventArgs e)
        {
            // A single try wraps all the work, so an exception raised during painting is logged
            // here instead of escaping the chart's paint event.
            try
            {
                // Each helper is null-checked separately because either may be absent; the
                // strip-line setter receives negative infinity rather than a strike.
                if (!viewState.IsReady)
                {
                    if (viewState.CrossHair != null)
                    {
                        IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.ClearCrosshair(viewState.CrossHair, 'ʛ', 658);
                    }
                    if (viewState.LowerStripLine != null)
                    {
                        IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.SetStripLineInterval(viewState.LowerStripLine, double.NegativeInfinity, 'ɱ', 'ɧ');
                    }
                    return;
                }

                // The main underlying is fetched twice, once for the null test and again for the
                // chain lookup; returning here leaves the crosshair and strip line exactly as the
                // previous paint left them.
                if (strategy == null
                    || IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(strategy, 451, 459) == null
                    || GetOptionsChain<Underlying>(IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(strategy, 901, 909), 'Ȫ', 519) == null)
                {
                    return;
                }

                // The same three-step check is repeated against viewState.Strategy, so both
                // strategies must pass before anything is drawn.
                if (viewState.Strategy == null
                    || IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(viewState.Strategy, 146, 154) == null
                    || GetOptionsChain<Underlying>(IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(viewState.Strategy, 499, 507), ',', 1) == null)
                {
                    return;
                }

                // A negative RetryCount or selectedIndex, including the -1 values set by the
                // catch, means there is no pointer position to use. In that case axisIndex is
                // rebuilt from the strip line instead: its offset is passed with the first chart
                // area's X axis to GetPixelPosition, and the result goes through RoundOrCeil and
                // is truncated to int.
                if (RetryCount < 0 || selectedIndex < 0)
                {
                    if (viewState.LowerStripLine != null)
                    {
                        axisIndex = (int)ColorPickerForm.RoundOrCeil(
                            ColorPickerForm.GetPixelPosition(
                                UiPropertyHelpers.GetChartAxisX(chart.ChartAreas[0], 52, 123),
                                IxroLio.Volatility.Properties.Resources.GetStripLineOffset(viewState.LowerStripLine, 970, 'ϻ'),
                                424, 410),
                            'É', '\u008A');
                    }
                    return;
                }

                // On this path RetryCount is the pointer coordinate. It is copied into axisIndex
                // and converted through the X axis, and the result is snapped to one of
                // viewState.Strikes.
                axisIndex = RetryCount;
                double pointerValue = IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.ConvertPixelToAxisValue(UiPropertyHelpers.GetChartAxisX(chart.ChartAreas[0], 562, 637), RetryCount, 'Γ', 'Α');
                double strike = viewState.Strikes.FindNearest(pointerValue);

                // The strip line is placed on the snapped strike, not on the raw pointer value.
                if (viewState.LowerStripLine != null)
                {
                    IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.SetStripLineInterval(viewState.LowerStripLine, strike, 'ƙ', 'Ə');
                }

                if (viewState.CrossHair != null)
                {
                    // The crosshair is cleared and rebuilt on every paint. Entries are added in
                    // this order: the strike formatted with the SnapshotCache culture, a fixed
                    // entry, the third series, the first series, another fixed entry, the fourth
                    // series, and the second series.
                    IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.ClearCrosshair(viewState.CrossHair, 'ɍ', 580);
                    VolatilityViewSettings.AddOrUpdateEntry<string, string, CrossHairHelper>(viewState.CrossHair, ctlImpliedRealTime.BuildText(289762137, 2, 4), viewState.LineColor, strike.ToString(SnapshotCache.GetCulture('ρ', 977)), 'Ϩ', 1015);
                    VolatilityViewSettings.AddOrUpdateEntry<string, string, CrossHairHelper>(viewState.CrossHair, IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604673501), viewState.LineColor, IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 7, 1604673503), '͔', 843);

                    // The four series are taken by position, so the chart must hold at least four
                    // series at indexes 0 to 3.
                    Series firstSeries = SerializationExtensions.GetSeriesCollection(chart, 509, 437)[0];
                    Series secondSeries = SerializationExtensions.GetSeriesCollection(chart, 904, 960)[1];
                    Series thirdSeries = SerializationExtensions.GetSeriesCollection(chart, 191, 247)[2];
                    Series fourthSeries = SerializationExtensions.GetSeriesCollection(chart, 717, 645)[3];

                    // The third and first series are looked up through expiryIndex, the fourth and
                    // second through viewState.StrikeIndexes. Each block picks the key nearest the
                    // strike and uses the point index mapped to it; a missing or empty map, or a
                    // negative mapped index such as -1, skips that entry.
                    if (thirdSeries != null && expiryIndex != null && expiryIndex.Count > 0)
                    {
                        // The keys are copied into a new list on each paint so the nearest-key
                        // search can run over them.
                        double nearestKey = expiryIndex.Keys.ToList().FindNearest(strike);
                        int pointIndex = expiryIndex[nearestKey];
                        if (pointIndex >= 0)
                        {
                            // Only the first Y value of the matched point is shown.
                            double value = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetDataPointYValues(IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.GetSeriesPoints(thirdSeries, 423, 493)[pointIndex], 949, 997)[0];
                            Color color = ctlImpliedVolatilityStandard.GetPointColor(thirdSeries, 626, 556);
                            Color empty = Color.Empty;
                            // If the point colour has the same ARGB value as Color.Empty, or the
                            // same alpha as the colour from ColorForCode, the crosshair entry uses
                            // viewState.LineColor instead.
                            if (UiPropertyHelpers.GetColorArgb(ref color, 453, 'ƴ') == UiPropertyHelpers.GetColorArgb(ref empty, 710, 'ʷ'))
                            {
                                color = viewState.LineColor;
                            }
                            else
                            {
                                Color transparent = ImpliedVolatilityChart.ColorForCode('Ƅ', 475);
                                if (CtlPriceLevelsView.GetColorAlpha(ref color, 'ɛ', 539) == CtlPriceLevelsView.GetColorAlpha(ref transparent, 'ȓ', 595))
                                {
                                    color = viewState.LineColor;
                                }
                            }
                            VolatilityViewSettings.AddOrUpdateEntry<string, string, CrossHairHelper>(viewState.CrossHair, StringTable.LookupString(10L, 6, 1668619263, null), color, value.ToString(ctlImpliedRealTime.BuildText(289762104, 4, 5), SnapshotCache.GetCulture('˅', 725)), 'ɂ', 605);
                        }
                    }

                    // This block uses the same expiryIndex lookup as the third-series block,
                    // applied to the first series.
                    if (firstSeries != null && expiryIndex != null && expiryIndex.Count > 0)
                    {
                        double nearestKey = expiryIndex.Keys.ToList().FindNearest(strike);
                        int pointIndex = expiryIndex[nearestKey];
                        if (pointIndex >= 0)
                        {
                            double value = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetDataPointYValues(IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.GetSeriesPoints(firstSeries, 463, 389)[pointIndex], 348, 268)[0];
                            Color color = ctlImpliedVolatilityStandard.GetPointColor(firstSeries, 939, 1013);
                            Color empty = Color.Empty;
                            if (UiPropertyHelpers.GetColorArgb(ref color, 534, 'ɧ') == UiPropertyHelpers.GetColorArgb(ref empty, 302, 'ş'))
                            {
                                color = viewState.LineColor;
                            }
                            else
                            {
                                Color transparent = ImpliedVolatilityChart.ColorForCode('̐', 847);
                                if (CtlPriceLevelsView.GetColorAlpha(ref color, ')', 105) == CtlPriceLevelsView.GetColorAlpha(ref transparent, 'Į', 366))
                                {
                                    color = viewState.LineColor;
                                }
                            }
                            VolatilityViewSettings.AddOrUpdateEntry<string, string, CrossHairHelper>(viewState.CrossHair, StringTable.LookupString(13L, 2, 1668619247, null), color, value.ToString(ctlImpliedRealTime.BuildText(289762110, 2, 11), SnapshotCache.GetCulture('ɠ', 624)), 'ţ', 380);
                        }
                    }

                    // This fixed entry is added on every paint that has a crosshair, whether or
                    // not any series block produced a value.
                    VolatilityViewSettings.AddOrUpdateEntry<string, string, CrossHairHelper>(viewState.CrossHair, StringTable.LookupString(8L, 4, 1668619164, null), viewState.LineColor, IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 2, 1604673498), 'Ή', 918);

                    // The fourth and second series map the strike to a point index through
                    // viewState.StrikeIndexes rather than expiryIndex.
                    if (fourthSeries != null && viewState.StrikeIndexes != null && viewState.StrikeIndexes.Count > 0)
                    {
                        double nearestKey = viewState.StrikeIndexes.Keys.ToList().FindNearest(strike);
                        int pointIndex = viewState.StrikeIndexes[nearestKey];
                        if (pointIndex >= 0)
                        {
                            double value = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetDataPointYValues(IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.GetSeriesPoints(fourthSeries, 690, 760)[pointIndex], 213, 133)[0];
                            Color color = ctlImpliedVolatilityStandard.GetPointColor(fourthSeries, 559, 625);
                            // Color.Transparent has alpha 0, so any fully transparent colour is
                            // replaced. For example, Color.FromArgb(0, 255, 0, 0) has alpha 0 and
                            // falls back to viewState.LineColor, as does any colour whose ARGB
                            // value equals Color.Empty's ARGB value of 0.
                            if (color.ToArgb() == Color.Empty.ToArgb() || color.A == Color.Transparent.A)
                            {
                                color = viewState.LineColor;
                            }
                            // The value here is formatted with CultureInfo.InvariantCulture,
                            // whereas the earlier series entries use the culture from
                            // SnapshotCache.GetCulture.
                            viewState.CrossHair.AddOrUpdate(ctlImpliedRealTime.BuildText(289762129, 3, 11), color, value.ToString(ctlImpliedRealTime.BuildText(289762108, 0, 6), CultureInfo.InvariantCulture));
                        }
                    }

                    if (secondSeries != null && viewState.StrikeIndexes != null && viewState.StrikeIndexes.Count > 0)
                    {
                        double nearestKey = viewState.StrikeIndexes.Keys.ToList().FindNearest(strike);
                        int pointIndex = viewState.StrikeIndexes[nearestKey];
                        if (pointIndex >= 0)
                        {
                            // The point value and series colour are read directly from the Series
                            // object, without the helper calls used in the other blocks.
                            double value = secondSeries.Points[pointIndex].YValues[0];
                            Color color = secondSeries.Color;
                            if (color.ToArgb() == Color.Empty.ToArgb() || color.A == Color.Transparent.A)
                            {
                                color = viewState.LineColor;
                            }
                            viewState.CrossHair.AddOrUpdate(ctlImpliedRealTime.BuildText(289762153, 6, 3), color, value.ToString(ctlImpliedRealTime.BuildText(289762106, 6, 10), CultureInfo.InvariantCulture));
                        }
                    }
                }

                // SpotPrice receives the snapped strike, not the raw pointer value, and this
                // happens even when there is no crosshair.
                viewState.SpotPrice.Value = strike;
                UIExtensions.PostMessage(HWND, 1028u, IntPtr.Zero, IntPtr.Zero);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                // Setting both fields to -1 sends the following paints into the negative-index
                // branch until both are assigned non-negative values again.
                RetryCount = -1;
                selectedIndex = -1;
            }
        }
    }
}
