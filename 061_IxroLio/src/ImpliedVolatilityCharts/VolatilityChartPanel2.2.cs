/*
 * Redraws an implied-volatility chart of call and put smile curves for a strategy's underlying,
 * then records the resulting axis bounds. INT_FullRedraw checks the strategy and its surfaces in
 * turn and returns early, with title text set, when there is nothing to plot. Otherwise it gathers
 * one (key, expiry) selection per usable curve, draws a call and a put spline for each selection,
 * and merges their strikes into a sorted list held by the view model. The strikes nearest the
 * range offset then set the X-axis window. A finally block copies the chart's axis limits into the
 * panel's fields after every run, including early returns and failures.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio;
using beeTheoreticals;
using beeTheoreticalsUI.Forms;
using DataFeed;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.UI;
using IxroLio.Volatility.Controls;
using IxroLio.Volatility.Controls.Views;
using IxroLio.Volatility.Forms;
using Series = System.Windows.Forms.DataVisualization.Charting.Series;
using Resources = IxroLio.Volatility.Resources;
using Properties = IxroLio.Volatility.Properties;
using Charts = IxroLio.Volatility.Controls.Charts;
using Comparison = IxroLio.Volatility.Controls.Comparison;

namespace ImpliedVolatilityCharts
{
    internal sealed partial class VolatilityChartPanel2 : AbstractPartControl
    {
      /// <summary>
      /// Rebuilds every series from scratch. A run with nothing valid to draw leaves the chart with
      /// title text only.
      /// </summary>
      protected override void INT_FullRedraw()
      {
         try
         {
            AxisRange range = new AxisRange();

            // With no strategy, or with a null value derived from it, only the labels are
            // refreshed before leaving.
            if (strategy == null || Resources.ctlStockVolatility2.ႤႷ<StrategyContext>(strategy, 241, '\u0088') == null)
            {
               RefreshChartLabels();
               return;
            }

            // When this check on the strategy holds, the method returns at once, without even
            // refreshing labels.
            if (Resources.CtlRealTimeImpliedVolatility.ႳႷ<StrategyContext>(strategy, 238, '\u0088'))
               return;

            RefreshChartLabels();

            if (Charts.ctlVolatilityCone.ႤႣ<Underlying>(Resources.ctlStockVolatility2.ႤႷ<StrategyContext>(strategy, 1015, 'Ύ'), 613, 'ȵ') == null)
               return;

            if (Charts.IVCompareDataSerializationSupport.ႣႳ<Underlying>(Resources.ctlStockVolatility2.ႤႷ<StrategyContext>(strategy, 31, 'f'), 'İ', 352) == null)
               return;

            // The cast surface supplies the range offset and the settlement date used below. If it
            // is null, nothing is drawn.
            TheoreticalSurface surface = (TheoreticalSurface)FrmTriggerLevels.ႰႭ<TheoreticalSurfacesCollection>(Charts.IVCompareDataSerializationSupport.ႣႳ<Underlying>(Resources.ctlStockVolatility2.ႤႷ<StrategyContext>(strategy, 590, 'ȷ'), 'ȏ', 607), '̦', 886);
            if (surface == null)
               return;

            range.Offset = Properties.Resources.Ⴗ<TheoreticalSurface>(surface, 773, 'Ͱ');
            bool flag = false;

            // Scans for at least one entry whose call and put surfaces are both non-null and not
            // flagged by LayoutAccessor.Ⴄ. The first such entry ends the scan.
            foreach (KeyValuePair<string, Tuple<TheoreticalSurface, TheoreticalSurface>> pair in Charts.IVCompareDataSerializationSupport.ႣႳ<Underlying>(Resources.ctlStockVolatility2.ႤႷ<StrategyContext>(strategy, 531, 'ɪ'), 'ĸ', 360).Surfaces)
            {
               if (pair.Value == null)
                  continue;

               if (pair.Value.Item1 == null)
                  continue;

               if (pair.Value.Item2 == null)
                  continue;

               if (LayoutAccessor.Ⴄ<TheoreticalSurface>(pair.Value.Item1, 79, '\u0017'))
                  continue;

               if (LayoutAccessor.Ⴄ<TheoreticalSurface>(pair.Value.Item2, 945, 'ϩ'))
                  continue;

               flag = true;
               break;
            }

            if (!flag)
            {
               // No usable surface pair exists, so the three titles are replaced before the call
               // below.
               viewModel.ႣႨ.Titles[1].Text = Resources.ctlImpliedVolatilityStandard.ႼႣ();
               viewModel.ႣႨ.Titles[2].Text = Resources.ctlImpliedVolatilityStandard.ႰႣ();
               viewModel.ႣႨ.Titles[3].Text = string.Empty;

               // Only a result of 100 leads to the surface form being opened. Any other result
               // simply returns.
               if (Resources.CtlHistoricalImpliedComparison.Ⴍ<string, string, string, string, System.Windows.Forms.IWin32Window, string>(Resources.ctlImpliedVolatilityStandard.ႼႷ(), Resources.ctlImpliedVolatilityStandard.ႨႼ(), new string[2]
               {
                  Resources.ctlImpliedVolatilityStandard.ႼႤ(),
                  Resources.ctlImpliedVolatilityStandard.ႰႼ()
               }, null, Charts.ctlVolatilityCone.Ⴐ(null, 1377525703, 3), Charts.ctlVolatilityCone.Ⴐ(null, 1377525696, 4), false, Charts.ctlVolatilityCone.Ⴐ(null, 1377525701, 1), 'b', '\u0019') == 100)
               {
                  // The returned object is cast with "as", so any other type yields null and is
                  // skipped.
                  frmVolatilitySurface surfaceForm = SkewnessSettingsForm.RaiseOpenSurfaces<object, StrategyContext>(this, strategy, 'ª', 207) as frmVolatilitySurface;
                  if (surfaceForm != null)
                     Resources.ctlStockVolatility2.ႤႤ<frmVolatilitySurface>(surfaceForm, 'á', 207);
               }
               return;
            }

            viewModel.ႣႨ.Titles[1].Text = SkewnessSettingsForm.GetSecurityName<Security>(Resources.ctlStockVolatility2.ႤႷ<StrategyContext>(strategy, 316, 'Ņ'), 747, 693);

            // When this check on the offset holds, a fixed title is shown in place of the
            // formatted offset.
            if (ctlVolatility.ႥႥ(range.Offset, 320, 'ŋ'))
            {
               viewModel.ႣႨ.Titles[2].Text = Resources.CtlSkewness.Ⴀ(3, 1281521715, null);
            }
            else
            {
               IConvertible priceFormat = Resources.CtlRealTimeImpliedVolatility.Ⴗ(8, 1387049910, null, 'y');
               // With a positive decimal count, one '#' per decimal is put into the format string.
               // For example, 3 decimals add "###". With zero decimals, the default format is
               // kept.
               if (PriceLevelBook.GetPriceDecimals<Security>(Resources.ctlStockVolatility2.ႤႷ<StrategyContext>(strategy, 434, 'ǋ'), 'ǻ', 'ǧ') > 0)
               {
                  priceFormat = Properties.Resources.Ⴜ<string, string>(Charts.ctlVolatilityCone.Ⴐ(null, 1377525711, 8), new string('#', PriceLevelBook.GetPriceDecimals<Security>(Resources.ctlStockVolatility2.ႤႷ<StrategyContext>(strategy, 355, 'Ě'), 'ʆ', 'ʚ')), 42, 55);
               }
               // If priceFormat is not a string, "as" yields null and ToString uses the general
               // format.
               viewModel.ႣႨ.Titles[2].Text = Properties.Resources.Ⴜ<string, string>(Charts.ctlHistoryProbabilityVolatilityCone.Ⴃ(3, 96586830, 2L), range.Offset.ToString(priceFormat as string, Charts.IVCompareDataSerializationSupport.Ⴗ('Ļ', 'Ĺ')), 236, 241);
            }

            // The settlement date is shown in the third title and later serves as the base for
            // each selection's time to expiry.
            DateTime settlementDate = LayoutAccessor.Ⴍ<TheoreticalSurface>(surface, 1018, 'ϑ');
            viewModel.ႣႨ.Titles[3].Text = Charts.CtlRealTimeImpliedVolatility.ႨႳ<string>(ref settlementDate, Resources.CtlSkewness.Ⴀ(5, 1281522216, null), 850, 776);

            DateTime today = SkewnessSettingsForm.GetDateTime('®', 222);
            // A set, so an expiry that appears in both the call and put surfaces of one key is
            // kept only once.
            HashSet<OptionChainTradingClassExpirySelection> tmpSelections = new HashSet<OptionChainTradingClassExpirySelection>();

            foreach (KeyValuePair<string, Tuple<TheoreticalSurface, TheoreticalSurface>> pair in Charts.IVCompareDataSerializationSupport.ႣႳ<Underlying>(Resources.ctlStockVolatility2.ႤႷ<StrategyContext>(strategy, 86, '/'), 'ǩ', 441).Surfaces)
            {
               if (pair.Value == null || pair.Value.Item1 == null || pair.Value.Item2 == null)
                  continue;

               if (LayoutAccessor.Ⴄ<TheoreticalSurface>(pair.Value.Item1, 567, 'ɯ') || LayoutAccessor.Ⴄ<TheoreticalSurface>(pair.Value.Item2, 278, 'Ŏ'))
                  continue;

               foreach (KeyValuePair<double, TheoreticalCurve> curve in pair.Value.Item1.Curves)
               {
                  if (curve.Value == null)
                     continue;

                  DateTime expirationDate = Comparison.CtlHistoricalImpliedComparison.ႷႷ<TheoreticalCurve>(curve.Value, 'µ', 166);
                  // Curves whose expiry the date check flags against today are left out.
                  if (Charts.IVCompareDataSerializationSupport.Ⴍ(expirationDate, today, 818, 873))
                     continue;

                  OptionChainTradingClassExpirySelection optionChainTradingClassExpirySelection = new OptionChainTradingClassExpirySelection(pair.Key, expirationDate, true);
                  // An empty selection set in the view model accepts every expiry. A non-empty one
                  // admits only expiries already in it.
                  if (viewModel.Ⴀ.Count <= 0 || viewModel.Ⴀ.Contains(optionChainTradingClassExpirySelection))
                     tmpSelections.Add(optionChainTradingClassExpirySelection);
               }

               foreach (KeyValuePair<double, TheoreticalCurve> curve in pair.Value.Item2.Curves)
               {
                  if (curve.Value == null)
                     continue;

                  DateTime expirationDate = Comparison.CtlHistoricalImpliedComparison.ႷႷ<TheoreticalCurve>(curve.Value, '\u0016', 5);
                  if (Charts.IVCompareDataSerializationSupport.Ⴍ(expirationDate, today, 884, 815))
                     continue;

                  OptionChainTradingClassExpirySelection optionChainTradingClassExpirySelection = new OptionChainTradingClassExpirySelection(pair.Key, expirationDate, true);
                  if (viewModel.Ⴀ.Count <= 0 || viewModel.Ⴀ.Contains(optionChainTradingClassExpirySelection))
                     tmpSelections.Add(optionChainTradingClassExpirySelection);
               }
            }

            // No plottable expiry is left, so placeholder titles are set and the method returns.
            // The finally block still runs.
            if (tmpSelections.Count < 1)
            {
               viewModel.ႣႨ.Titles[1].Text = Resources.CtlSkewness.Ⴀ(5, 1281521764, null);
               viewModel.ႣႨ.Titles[2].Text = Resources.CtlSkewness.Ⴀ(5, 1281521790, null);
               viewModel.ႣႨ.Titles[3].Text = string.Empty;
               return;
            }

            List<double> list = new List<double>();
            // Old series are removed before the call and put series are rebuilt for every
            // selection.
            viewModel.ႣႨ.Series.Clear();
            int seriesIndex = 0;
            bool showInLegend = true;
            MetroColorGeneratorParameters canvasParameters = FrmTriggerLevels.Ⴃ(742, 'ʙ');
            // The canvas brightness decides whether each random series colour must be dark or
            // light.
            int canvasBrightness = Resources.ctlImpliedVolatilityStandard.Ⴐ(ImpliedVolatilityChartPanel.GetCanvasColor(ref canvasParameters, 605, 'ɦ'), 'î', 'ê');

            // Selections are drawn in the default sort order of their type, so the order is stable
            // across redraws.
            foreach (OptionChainTradingClassExpirySelection selection in tmpSelections.OrderBy(item => item))
            {
               Tuple<TheoreticalSurface, TheoreticalSurface> surfaces;
               // A failed lookup leaves surfaces null, and that selection is skipped.
               if (!Charts.IVCompareDataSerializationSupport.ႣႳ<Underlying>(Resources.ctlStockVolatility2.ႤႷ<StrategyContext>(strategy, 847, '̶'), '»', 235).Surfaces.TryGetValue(Charts.ctlHistoryProbabilityVolatilityCone.ႷႣ<OptionChainTradingClassExpirySelection>(selection, 446, 'ǭ'), out surfaces))
                  surfaces = null;

               if (surfaces == null || surfaces.Item1 == null || surfaces.Item2 == null)
                  continue;

               if (LayoutAccessor.Ⴄ<TheoreticalSurface>(surfaces.Item1, 64, '\u0018') || LayoutAccessor.Ⴄ<TheoreticalSurface>(surfaces.Item2, 909, 'ϕ'))
                  continue;

               TimeSpan timeToExpiry = SkewnessSettingsForm.SubtractTimes(Resources.CtlSkewness.ႳႷ<OptionChainTradingClassExpirySelection>(selection, 384, 401), settlementDate, 'Ϫ', 946);
               CtlSkewnessSimplifiedView.ႭႭ(Properties.Resources.ႭႤ(ref timeToExpiry, 'ö', 153), 424, 440);

               // Only the first curve whose expiry passes the check against the selection's expiry
               // is drawn, because of the break at the end of the loop body.
               foreach (KeyValuePair<double, TheoreticalCurve> curve in surfaces.Item1.Curves)
               {
                  if (curve.Value == null)
                     continue;

                  if (Charts.IVCompareDataSerializationSupport.Ⴍ(Comparison.CtlHistoricalImpliedComparison.ႷႷ<TheoreticalCurve>(curve.Value, 'ə', 586), Resources.CtlSkewness.ႳႷ<OptionChainTradingClassExpirySelection>(selection, 853, 836), 381, 289))
                     continue;

                  Series callSeries = new Series();
                  // Call series are drawn as dotted splines with circle markers on the secondary
                  // axis. Puts differ in their marker.
                  callSeries.Name = Resources.CtlRealTimeImpliedVolatility.ႨႣ<string, object>(Resources.CtlRealTimeImpliedVolatility.Ⴗ(8, 1387049499, null, '\u0007'), Resources.ctlStockVolatility2.ႭႤ<object>(selection, 860, 791), 346, 285);
                  Resources.ctlImpliedVolatilityStandard.Ⴓ<DataPointCustomProperties, string>(callSeries, CtlSkewnessSimplifiedView.ႭႨ<ChartNamedElement>(callSeries, 67, '!'), 418, 445);
                  callSeries.ChartType = SeriesChartType.Spline;
                  Resources.ctlImpliedRealTime.Ⴀ<DataPointCustomProperties>(callSeries, 2, 69, 110);
                  Resources.ctlStockVolatility2.ႤႨ<Series>(callSeries, AxisType.Secondary, 330, 379);
                  LayoutAccessor.ႭႨ<DataPointCustomProperties>(callSeries, ChartDashStyle.Dot, '\u008B', 173);
                  Charts.CtlRealTimeImpliedVolatility.ႣႥ<DataPointCustomProperties>(callSeries, MarkerStyle.Circle, 532, 566);
                  Properties.Resources.ႭႨ<DataPointCustomProperties>(callSeries, 10, 649, 643);
                  Resources.CtlRealTimeImpliedVolatility.ႨႭ<Series>(callSeries, showInLegend, 391, 412);

                  Color seriesColor;
                  int colorBrightness;
                  // Random colours are drawn again until their brightness falls on the opposite
                  // side of 127 from the canvas. For example, a canvas brightness of 200 needs a
                  // colour of 127 or less.
                  do
                  {
                     int red = Charts.ctlVolatilityCone.ႣႠ<Random>(viewModel.ႣႷ, 255, 1002, 'ά');
                     int green = Charts.ctlVolatilityCone.ႣႠ<Random>(viewModel.ႣႷ, 255, 754, 'ʴ');
                     int blue = Charts.ctlVolatilityCone.ႣႠ<Random>(viewModel.ႣႷ, 255, 312, 'ž');
                     seriesColor = Properties.Resources.Ⴐ(red, green, blue, 't', 'R');
                     colorBrightness = Resources.ctlImpliedVolatilityStandard.Ⴐ(seriesColor, '˶', '˲');
                  }
                  while (canvasBrightness > 127 ? colorBrightness > 127 : colorBrightness <= 127);

                  ChartHelpers.ApplyPointColors<DataPointCustomProperties>(callSeries, seriesColor, 120, 81);
                  ChartHelpers.ApplyPointColors<DataPointCustomProperties>(callSeries, Comparison.CtlHistoricalImpliedComparison.ႷႥ<DataPointCustomProperties>(callSeries, 693, 719), 882, 856);
                  // The selection is stored in Tag so other code can map a series back to its
                  // expiry.
                  callSeries.Tag = selection;
                  // The returned strikes may be null. That case is checked before merging.
                  var callStrikes = CollectStrikes(callSeries, curve.Value, Resources.CtlSkewness.ႳႷ<OptionChainTradingClassExpirySelection>(selection, 258, 275), OptionSeries.Call, Resources.ctlStockVolatility2.ႤႷ<StrategyContext>(strategy, 94, '\''));
                  viewModel.ႣႨ.Series.Add(callSeries);

                  if (callStrikes != null)
                  {
                     foreach (double strike in callStrikes)
                     {
                        // The List.Contains check keeps each strike in the shared list only once,
                        // across all calls and puts.
                        if (!list.Contains(strike))
                           list.Add(strike);
                     }
                  }
                  break;
               }

               foreach (KeyValuePair<double, TheoreticalCurve> curve in surfaces.Item2.Curves)
               {
                  if (curve.Value == null)
                     continue;

                  if (Charts.IVCompareDataSerializationSupport.Ⴍ(Comparison.CtlHistoricalImpliedComparison.ႷႷ<TheoreticalCurve>(curve.Value, 'ȗ', 516), Resources.CtlSkewness.ႳႷ<OptionChainTradingClassExpirySelection>(selection, 811, 826), 620, 560))
                     continue;

                  // The put series is built like the call series but uses triangle markers. It
                  // also sets BorderColor rather than applying point colours a second time.
                  Series putSeries = new Series();
                  putSeries.Name = Resources.CtlRealTimeImpliedVolatility.ႨႣ<string, object>(Charts.ctlHistoryProbabilityVolatilityCone.Ⴃ(3, 96587119, 8L), Resources.ctlStockVolatility2.ႭႤ<object>(selection, 775, 844), 183, 240);
                  Resources.ctlImpliedVolatilityStandard.Ⴓ<DataPointCustomProperties, string>(putSeries, CtlSkewnessSimplifiedView.ႭႨ<ChartNamedElement>(putSeries, 644, '˦'), 240, 239);
                  putSeries.ChartType = SeriesChartType.Spline;
                  Resources.ctlImpliedRealTime.Ⴀ<DataPointCustomProperties>(putSeries, 2, 358, 333);
                  Resources.ctlStockVolatility2.ႤႨ<Series>(putSeries, AxisType.Secondary, 900, 949);
                  LayoutAccessor.ႭႨ<DataPointCustomProperties>(putSeries, ChartDashStyle.Dot, 'Ǫ', 460);
                  Charts.CtlRealTimeImpliedVolatility.ႣႥ<DataPointCustomProperties>(putSeries, MarkerStyle.Triangle, 387, 417);
                  Properties.Resources.ႭႨ<DataPointCustomProperties>(putSeries, 10, 898, 904);
                  Resources.CtlRealTimeImpliedVolatility.ႨႭ<Series>(putSeries, showInLegend, 298, 305);

                  Color seriesColor;
                  int colorBrightness;
                  do
                  {
                     int red = Charts.ctlVolatilityCone.ႣႠ<Random>(viewModel.ႣႷ, 255, 383, 'Ĺ');
                     int green = Charts.ctlVolatilityCone.ႣႠ<Random>(viewModel.ႣႷ, 255, 318, 'Ÿ');
                     int blue = Charts.ctlVolatilityCone.ႣႠ<Random>(viewModel.ႣႷ, 255, 870, '̠');
                     seriesColor = Properties.Resources.Ⴐ(red, green, blue, 'Έ', 'ή');
                     colorBrightness = Resources.ctlImpliedVolatilityStandard.Ⴐ(seriesColor, 't', 'p');
                  }
                  while (canvasBrightness > 127 ? colorBrightness > 127 : colorBrightness <= 127);

                  ChartHelpers.ApplyPointColors<DataPointCustomProperties>(putSeries, seriesColor, 133, 172);
                  putSeries.BorderColor = Comparison.CtlHistoricalImpliedComparison.ႷႥ<DataPointCustomProperties>(putSeries, 231, 157);
                  var putStrikes = CollectStrikes(putSeries, curve.Value, selection.Expiry, OptionSeries.Put, strategy.UserDefinedMainUnderlying);
                  viewModel.ႣႨ.Series.Add(putSeries);

                  if (putStrikes != null)
                  {
                     foreach (double strike in putStrikes)
                     {
                        if (!list.Contains(strike))
                           list.Add(strike);
                     }
                  }
                  break;
               }

               // The counter grows by 2 per selection, so legends show only for the first five
               // selections. After the fifth, the counter reaches 10.
               seriesIndex += 2;
               if (seriesIndex >= 10)
                  showInLegend = false;
            }

            list.Sort();
            // The view model keeps the sorted, de-duplicated strikes. Their min and max become its
            // strike extremes, or NaN when the list is empty.
            viewModel.Ⴐ = list;

            if (list != null && list.Count > 0)
            {
               viewModel.Ⴗ = list.Min();
               viewModel.Ⴅ = list.Max();
            }
            else
            {
               viewModel.Ⴅ = double.NaN;
               viewModel.Ⴗ = double.NaN;
            }

            // Up to 32 strikes are taken, ordered by range.ComputeOffset. Their min becomes
            // UpperLimit and their max becomes LowerLimit.
            List<double> nearestStrikes = list.OrderBy(range.ComputeOffset).Take(32).ToList();
            range.UpperLimit = double.NaN;
            range.LowerLimit = double.NaN;
            // With fewer than two strikes, both limits stay NaN. NaN fails the comparison below,
            // so the else branch runs.
            if (nearestStrikes != null && nearestStrikes.Count > 1)
            {
               range.UpperLimit = nearestStrikes.Min();
               range.LowerLimit = nearestStrikes.Max();
            }

            // The axis is reset to automatic (NaN) only when both limits are the same number.
            if (Math.Abs(range.UpperLimit - range.LowerLimit) < double.Epsilon)
            {
               range.LowerLimit = double.NaN;
               range.UpperLimit = double.NaN;
               viewModel.ႣႨ.ChartAreas[0].AxisX.Minimum = range.UpperLimit;
               viewModel.ႣႨ.ChartAreas[0].AxisX.Maximum = range.LowerLimit;
            }
            else
            {
               // lower is the last ascending strike that IsBelowUpperLimit accepts, and upper is
               // the first that IsAboveLowerLimit accepts. An empty match yields 0.
               double lower = list.OrderBy(item => item).Where(range.IsBelowUpperLimit).LastOrDefault();
               double upper = list.OrderBy(item => item).Where(range.IsAboveLowerLimit).FirstOrDefault();
               // A zero default for lower falls back to UpperLimit. An upper below lower falls
               // back to LowerLimit.
               if (lower < double.Epsilon)
                  lower = range.UpperLimit;
               if (upper < lower)
                  upper = range.LowerLimit;
               // Each axis edge sits halfway between the window edge and the neighbouring strike.
               // For strikes 90–110 with a window of 95..105, if the predicates give 90 and 110,
               // the axis runs from 92.5 to 107.5.
               viewModel.ႣႨ.ChartAreas[0].AxisX.Minimum = (lower + range.UpperLimit) / 2d;
               viewModel.ႣႨ.ChartAreas[0].AxisX.Maximum = (upper + range.LowerLimit) / 2d;
            }

            lowerBound = range.UpperLimit;
            upperBound = range.LowerLimit;

            if (viewModel.Ⴐ != null)
               viewModel.Ⴐ.Sort();

            // Palette, axis bounds and layout are applied only after all series exist.
            viewModel.ႣႨ.ApplyPaletteColors();
            UpdateAxisBounds();
            RebuildChartLayout();
         }
         catch (Exception ex)
         {
            // Exceptions are logged and not rethrown, so a partly built chart may remain on
            // screen.
            Logger.Iceberg.Error(ex);
         }
         finally
         {
            // The finally block runs after every path, so these fields always hold the chart's
            // current axis limits, even after an early return or an error.
            lowerBound2 = viewModel.ႣႨ.ChartAreas[0].AxisX.Minimum;
            lowerBound3 = viewModel.ႣႨ.ChartAreas[0].AxisX.Maximum;
            lastPrice = viewModel.ႣႨ.ChartAreas[0].AxisY2.Minimum;
            viewModel.ႣႣ = viewModel.ႣႨ.ChartAreas[0].AxisY2.Maximum;
            viewModel.ႣႠ = lowerBound;
            pivotValue = upperBound;
         }
      }
    }
}
