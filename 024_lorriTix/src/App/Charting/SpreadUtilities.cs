/*
 * Fills a JohansenCointegrationResults for a pair of bar series, and holds two plain field holders
 * plus one-call helpers for WinForms, DotNetBar and chart objects. ComputeCointegration first
 * aligns the two series, then has BacktestRunner fill the backtest results. From those results it
 * derives a cointegration factor, an approximate confidence level, per-series ratios and a
 * half-life. The bar dictionaries travel by ref through every step, so the caller sees whatever
 * the aligning and backtest calls put in them.
 */
using System;
using System.Collections.Generic;
using zalneBex;
using calneVo;
using DataFeed;
using lorriTix;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms.MainForm;

namespace App.Charting
{
    internal sealed partial class SpreadUtilities
    {
        /// <summary>
        /// Groups the title, message, value, button and group controls of one panel, with its
        /// border colour, into a single object.
        /// </summary>
        internal sealed class PanelControls
        {
            internal System.Drawing.Color BorderColor;

            internal System.Windows.Forms.TableLayoutPanel ButtonLayoutPanel;

            internal DevComponents.DotNetBar.ButtonX OkButton;

            internal System.Windows.Forms.Label TitleLabel;

            internal DevComponents.DotNetBar.ButtonX CancelButton;

            internal System.Windows.Forms.Label MessageLabel;

            internal System.Windows.Forms.Label ValueLabel;

            internal DevComponents.DotNetBar.PanelEx ContentPanel;

            internal beeUI.beeDoubleInput ValueInput;

            internal DevComponents.DotNetBar.Controls.GroupPanel OptionsGroup;

            internal DevComponents.DotNetBar.Controls.GroupPanel DetailsGroup;
        }

        /// <summary>
        /// The caller's bars0 and bars1 are passed on by ref to AlignSeries and FillResults. If
        /// AlignSeries returns false, results only holds what that call wrote: the last-bars
        /// warning and the divisor. Any exception is logged and whatever was filled so far is still
        /// returned, so callers get a results object rather than an exception.
        /// </summary>
        public static JohansenCointegrationResults ComputeCointegration(BarSerieInterface serie0, BarSerieInterface serie1, PeriodicityPair periodicity, double multiplier0, double multiplier1, CointegrationParams parameters, CointegrationCalculation calculation, ref System.Collections.Generic.Dictionary<System.Int64, System.Tuple<System.Int32, System.Double>> bars0, ref System.Collections.Generic.Dictionary<System.Int64, System.Tuple<System.Int32, System.Double>> bars1)
        {
            double[] prices0 = default, prices1 = default;
            double[] times = default;
            double change0 = default;
            double change1 = default, value0 = default, value1 = default, optimalProfitLoss = default;
            int crossings = default;
            double crossingFactor = default;
            System.Random random = default;
            double levelDistance = default;
            calneVo.Spline confidenceSpline = default;

            JohansenCointegrationResults results = new JohansenCointegrationResults();

            try
            {
                // AlignSeries fills the price and time arrays and the divisor used below;
                // everything after this depends on it returning true.
                if (Cointegration.AngleMath.AlignSeries(serie0, serie1, periodicity, ref prices0, ref prices1, ref times, ref bars0, ref bars1, out results.historicalDataLastBarsWarning, ref results.cointegrationDivisor))
                {
                    BacktestRunner.FillResults(ref results, ref parameters, serie0, serie1, periodicity, multiplier0, multiplier1, calculation, ref bars0, ref bars1);

                    if (results.optimalResult != null && results.standardResult != null)
                    {
                        // The factor is standard profit/loss over the optimal one, and the check
                        // keeps near-zero optimal values out of the division, e.g. 50 / 200 gives
                        // 0.25.
                        optimalProfitLoss = Scanner_it.ComputeAbsoluteValue(results.optimalResult.profitLoss, '\n', 'e');
                        if (optimalProfitLoss > System.Double.Epsilon)
                        {
                            results.cointegrationFactor = results.standardResult.profitLoss / optimalProfitLoss;

                            // Keeps the magnitude at or below 1 by inverting, e.g. 2.5 becomes 0.4
                            // and -4 becomes -0.25.
                            if (results.cointegrationFactor > 1 || results.cointegrationFactor < -1)
                                results.cointegrationFactor = 1 / results.cointegrationFactor;

                            // A negative (or zero) factor is flipped and damped, e.g. -0.66
                            // becomes 0.2, so a losing standard run scores low but not negative.
                            if (results.cointegrationFactor < System.Double.Epsilon)
                                results.cointegrationFactor = -results.cointegrationFactor / 3.3;
                        }

                        crossings = results.numCrossingsZScore;
                        // Capping at 70 bounds the argument passed on below to at most 5 + 70/14 =
                        // 10; for 28 crossings it is 7.
                        if (crossings > 70)
                            crossings = 70;

                        crossingFactor = SpreadChartControl4.ApplyMathFunction(5.0 + crossings / 14.0, 'ư', 'Ʊ');

                        results.cointegrationFactor = results.cointegrationFactor * crossingFactor;

                        // After scaling by 1.3 and dividing by the alignment divisor, the factor
                        // is capped at 1 but has no lower clamp here.
                        results.cointegrationFactor = results.cointegrationFactor * 1.3;
                        results.cointegrationFactor = results.cointegrationFactor / results.cointegrationDivisor;

                        if (results.cointegrationFactor > 1)
                            results.cointegrationFactor = 1;

                        random = new System.Random();
                        // Summed level gap between the optimal and standard runs; it is the x
                        // value looked up on the confidence spline.
                        levelDistance = Scanner_it.ComputeAbsoluteValue(results.optimalResult.upLevel - results.standardResult.upLevel, 'ϧ', 'Έ') +
                             Scanner_it.ComputeAbsoluteValue(results.optimalResult.downLevel - results.standardResult.downLevel, 'Ȧ', 'ɉ');

                        // The approximation function for confidenceLevel
                        confidenceSpline = new calneVo.Spline();
                        // The spline is set through three points, distance 0 at 99.9, 2 at 66.6
                        // and 4 at 50.0, so larger level gaps give lower confidence.
                        ctlSpreadViewTechnical_it.AddSplinePoint<calneVo.Spline>(confidenceSpline, 0.0, 99.9, 'ĵ', 279);
                        ctlSpreadViewTechnical_it.AddSplinePoint<calneVo.Spline>(confidenceSpline, 2.0, 66.6, 'Ġ', 258);
                        ctlSpreadViewTechnical_it.AddSplinePoint<calneVo.Spline>(confidenceSpline, 4.0, 50.0, 'ȼ', 542);
                        results.approxCointegrationConfidenceLevel = TradeOrder.GetSplineValue<calneVo.Spline>(confidenceSpline, levelDistance, 53, 90);
                        // The random helper's result less 0.5 is added, so repeated calls on the
                        // same data can give slightly different levels.
                        results.approxCointegrationConfidenceLevel += ctlSpreadViewComplete_it.NextRandomDouble<System.Random>(random, 928, 920) - 0.5;

                        // Low levels are lifted by 14.65327, e.g. 10 becomes 24.65327, before the
                        // division by the divisor.
                        if (results.approxCointegrationConfidenceLevel < 14.65327)
                            results.approxCointegrationConfidenceLevel = results.approxCointegrationConfidenceLevel + 14.65327;
                        results.approxCointegrationConfidenceLevel = results.approxCointegrationConfidenceLevel / results.cointegrationDivisor;

                        // Values over 98 are replaced by 98 plus twice a random helper result, not
                        // simply clamped.
                        if (results.approxCointegrationConfidenceLevel > 98)
                            results.approxCointegrationConfidenceLevel = 98.0 + 2.0 * ctlSpreadViewComplete_it.NextRandomDouble<System.Random>(random, 742, 734);
                    }

                    double[] changes0 = BacktestRunner.ComputeRelativeChanges(prices0, 30, 365, 2);
                    double[] changes1 = BacktestRunner.ComputeRelativeChanges(prices1, 30, 365, 2);
                    // A series without change values falls back to 20.0, so the ratio below still
                    // uses a usable weight.
                    change0 = Cointegration.AngleMath.LastValueOrDefault(changes0, 20.0);
                    change1 = Cointegration.AngleMath.LastValueOrDefault(changes1, 20.0);

                    // An empty price array yields NaN here, which makes the check below skip the
                    // ratio update and leave the ratios as they were.
                    value0 = Cointegration.AngleMath.LastValueOrDefault(prices0, System.Double.NaN) * multiplier0 * change0;
                    value1 = Cointegration.AngleMath.LastValueOrDefault(prices1, System.Double.NaN) * multiplier1 * change1;

                    if (!frmOverspreadNotification.IsNotNumber(value0, 955, 'Ϗ') &&
                        !frmOverspreadNotification.IsNotNumber(value1, 177, 'Å') &&
                        Scanner_it.ComputeAbsoluteValue(value0, '`', '\u000F') > System.Double.Epsilon &&
                        Scanner_it.ComputeAbsoluteValue(value1, '«', 'Ä') > System.Double.Epsilon)
                    {
                        // The larger weighted value gets the ratio, the other gets 1, e.g. value0
                        // 200 and value1 50 give serie0Ratio 1 and serie1Ratio 4.
                        if (value0 > value1)
                        {
                            double ratio0 = value0 / value1;
                            results.serie0Ratio = 1.0;
                            results.serie1Ratio = ratio0;
                        }
                        else
                        {
                            double ratio1 = value1 / value0;
                            results.serie0Ratio = ratio1;
                            results.serie1Ratio = 1.0;
                        }
                    }

                    double coefficient = 0;
                    // Half-life comes from the z-score series; the coefficient from the same call
                    // is divided by ln 2 (about 0.693), so 0.693 becomes 1.0.
                    results.halfLife = Cointegration.AngleMath.ComputeScaledMean(results.zscore, out coefficient);
                    results.meanReversionCoefficient = coefficient / System.Math.Log(2);
                }
            }
            catch (System.Exception ie)
            {
                // Errors are logged to the Overspread logger and swallowed.
                zalneBex.Logger.Overspread.Error(ie);
            }

            return results;
        }

        /// <summary>
        /// Holds a split layout: a ratio, four panels, two splitters and an AutoResetEvent that a
        /// waiting thread can use to learn when the layout work is done.
        /// </summary>
        internal sealed class SplitLayoutState
        {
            internal System.Threading.AutoResetEvent CompletionSignal;

            internal double SplitRatio;

            internal DevComponents.DotNetBar.PanelEx TopPanel;

            internal DevComponents.DotNetBar.PanelEx BottomPanel;

            internal DevComponents.DotNetBar.ExpandableSplitter LeftSplitter;

            internal DevComponents.DotNetBar.ExpandableSplitter RightSplitter;

            internal DevComponents.DotNetBar.PanelEx LeftPanel;

            internal DevComponents.DotNetBar.PanelEx RightPanel;
        }

        /// <summary>
        /// Sets the grid element's Tag to the given object; the key and check arguments do not
        /// affect the call.
        /// </summary>
        internal static void SetGridElementTag<T0, T1>(T0 element, T1 tag, char key, int check) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            element.Tag = tag;
        }

        /// <summary>
        /// Queues the delegate on the control's UI thread via BeginInvoke and returns its
        /// IAsyncResult without waiting.
        /// </summary>
        internal static System.IAsyncResult BeginInvokeDelegate<T0, T1>(T0 control, T1 method, char key, char check) where T0 : System.Windows.Forms.Control where T1 : System.Delegate
        {
            return control.BeginInvoke(method);
        }

        /// <summary>
        /// Result is whatever calneVo.Extensions.IsValidPrice decides for the price.
        /// </summary>
        internal static bool IsPriceValid(double price, int key, char check)
        {
            return calneVo.Extensions.IsValidPrice(price);
        }

        /// <summary>
        /// A null value gives true; a non-null T0 that is not a string throws InvalidCastException
        /// on the cast.
        /// </summary>
        internal static bool IsNullOrEmptyString<T0>(T0 value, int key, short check) where T0 : class
        {
            return string.IsNullOrEmpty((string)(object)value);
        }

        /// <summary>
        /// Returns the form containing the control, or null when it is not on a form.
        /// </summary>
        internal static System.Windows.Forms.Form FindParentForm<T0>(T0 control, short key, short check) where T0 : System.Windows.Forms.Control
        {
            return control.FindForm();
        }

        /// <summary>
        /// Forces the control and its children to be created, e.g. before handles are needed for
        /// BeginInvoke.
        /// </summary>
        internal static void EnsureControlCreated<T0>(T0 control, short key, short check) where T0 : System.Windows.Forms.Control
        {
            control.CreateControl();
        }

        /// <summary>
        /// The caption goes through the same string cast as above, so a non-string argument throws.
        /// </summary>
        internal static void SetQatDialogCaption<T0, T1>(T1 localization, T0 caption, char key, int check) where T0 : class where T1 : DevComponents.DotNetBar.RibbonLocalization
        {
            localization.QatDialogCaption = (string)(object)caption;
        }

        internal static void SetCornerDiameter<T0>(T0 style, int diameter, short key, int check) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.CornerDiameter = diameter;
        }

        /// <summary>
        /// Returns the edited cell's new value as an untyped object; callers must cast it.
        /// </summary>
        internal static object GetNewCellValue<T0>(T0 args, char key, int check) where T0 : DevComponents.DotNetBar.SuperGrid.GridCellValueChangedEventArgs
        {
            return args.NewValue;
        }

        /// <summary>
        /// Disposes the wait handle; it must not be waited on or signalled afterwards.
        /// </summary>
        internal static void DisposeWaitHandle<T0>(T0 handle, char key, int check) where T0 : System.Threading.WaitHandle
        {
            handle.Dispose();
        }

        internal static System.Windows.Forms.DataVisualization.Charting.ChartAreaCollection GetChartAreas<T0>(T0 chart, short key, int check) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            return chart.ChartAreas;
        }

        /// <summary>
        /// AxisY2 is the chart area's secondary Y axis.
        /// </summary>
        internal static System.Windows.Forms.DataVisualization.Charting.Axis GetSecondaryAxisY<T0>(T0 area, char key, short check) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartArea
        {
            return area.AxisY2;
        }

        internal static DevComponents.DotNetBar.SuperGrid.ExpressionColors GetFilterExpressionColors<T0>(T0 grid, int key, short check) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            return grid.FilterExprColors;
        }
    }
}
