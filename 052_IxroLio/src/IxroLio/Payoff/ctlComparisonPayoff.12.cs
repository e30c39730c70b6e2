/*
 * Redraws the comparison payoff chart from the range and value sets held in payoffData.
 * UpdateChart stops early when there is no strategy context or the value range is unusable.
 * Otherwise it suspends point updates on four series, then clears and refills them and colours the
 * comparison series. It then plots the lower and upper minimum markers, recolours security-tagged
 * series and positions the standard deviation, Monte Carlo and excursion lines. A flag records
 * whether suspension happened, so the catch block resumes the series only in that case.
 */
using galdaLio;
using beeUI;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

using zalneBex;
using DevComponents.DotNetBar;

namespace IxroLio.Payoff {

    public partial class ctlComparisonPayoff : IxroLio.UI.AbstractPartControl {

        /// <summary>
        /// GetRange supplies the x range plus two optional (x, y) points that mark the lower and
        /// upper minimum. All series are filled only inside that range.
        /// </summary>
        private void UpdateChart()
        {
            Stopwatch updatePayoffChartStopWatch = new Stopwatch();
            updatePayoffChartStopWatch.Start();

            // These guards return before anything is suspended, so no series is left in a
            // suspended state.
            if(strategy == null)
                return;

            if(strategy.GetStrategy<StrategyContext>() == null)
                return;

            bool updatesSuspended = false;
            try { 
                double minimumValue;
                double maximumValue;
                Tuple<double, double> minDown;
                Tuple<double, double> minUpper;
                payoffData.GetRange(out minimumValue, out maximumValue, out minDown, out minUpper);

                if(double.IsNaN(minimumValue))
                    return;
                if(double.IsNaN(maximumValue))
                    return;

                // Rejects a range where either bound is zero or negative. For example, min 0 and
                // max 100 returns without redrawing.
                if(minimumValue < double.Epsilon || maximumValue < double.Epsilon)
                    return;
                // Rejects a range of zero width, for example min and max both 50, which would give
                // FillSeries nothing to spread over.
                if(maximumValue - minimumValue < double.Epsilon)
                    return;

                // Suspending stops each added point from causing a redraw. Every suspend here must
                // be matched by a ResumeUpdates below or in the catch block.
                chartParts.PayoffSeries.Points.SuspendUpdates();
                simulatedSeries.Points.SuspendUpdates();
                chartParts.LowerMinimumSeries.Points.SuspendUpdates();
                upperMinimumSeries.Points.SuspendUpdates();
                // The flag is set only after all four suspend calls succeed.
                updatesSuspended = true;

                chartParts.PayoffSeries.Points.Clear();
                simulatedSeries.Points.Clear();
                chartParts.LowerMinimumSeries.Points.Clear();
                upperMinimumSeries.Points.Clear();

                // The template is read from the strategy context on every redraw, before the
                // series' Enabled state is checked.
                chartParts.PayoffSeries.ApplyPayoffTemplate(strategy.GetStrategy<StrategyContext>().PayoffChartTemplate);

                if(chartParts.PayoffSeries.Enabled)
                    FillSeries(chartParts.PayoffSeries, payoffData.OriginalValues, minimumValue, maximumValue);

                // When the comparison menu item is unchecked, the simulated series stays empty
                // after the Clear above.
                if(chartParts.ComparisonMenuItem.Checked) {

                    FillSeries(simulatedSeries, payoffData.ComparisonValues, minimumValue, maximumValue);

                    MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
                    // Gives a contrasting default from the canvas red channel: R 200 gives black
                    // and R 100 gives white. Any ColorIndex other than -1 to 3 keeps this default.
                    Color seriesColor = colorParameters.CanvasColor.R > 127 ? Color.Black : Color.White;

                    switch(chartParts.ColorIndex) {
                        case -1:
                            seriesColor = defaultColorSeries.Color;
                            break;
                        case 0:
                            seriesColor = firstColorSeries.Color;
                            break;
                        case 1:
                            seriesColor = secondColorSeries.Color;
                            break;
                        case 2:
                            seriesColor = chartParts.ThirdColorSeries.Color;
                            break;
                        case 3:
                            seriesColor = chartParts.FourthColorSeries.Color;
                            break;
                    }

                    simulatedSeries.Color = seriesColor;
                    simulatedSeries.BorderColor = seriesColor;
                }

                // Add points to the series
                if(minDown != null) { 

                    // The marker is plotted only if its x lies inside the inclusive range. With
                    // range 90 to 110, x 85 is skipped and x 110 is kept.
                    if(minDown.Item1 >= minimumValue && minDown.Item1 <= maximumValue)
                        chartParts.LowerMinimumSeries.Points.AddXY(minDown.Item1, minDown.Item2);
                }

                if(minUpper != null) { 

                    if(minUpper.Item1 >= minimumValue && minUpper.Item1 <= maximumValue)
                        upperMinimumSeries.Points.AddXY(minUpper.Item1, minUpper.Item2);
                }

                // This pass covers every series in the chart. Only series whose Tag is a Security
                // take that security's colour, and null or untagged entries are skipped.
                foreach(Series seriesItem in chartParts.Chart.Series) {

                    if(seriesItem == null)
                        continue;

                    Security security = seriesItem.Tag as Security;
                    if(security == null)
                        continue;

                    seriesItem.Color = security.Color;
                    seriesItem.BorderColor = security.Color;
                }

                double stdDevLower = payoffData.GetStdDevLower();
                double stdDevUpper = payoffData.GetStdDevUpper();
                // A line shows only when its visibility flag is on and the value is finite.
                // Otherwise its offset is set to negative infinity, the value used here for a line
                // that is not shown.
                if(StdDevVisible && double.IsNaN(stdDevLower) == false && double.IsInfinity(stdDevLower) == false)
                    stdDevLowerLine.IntervalOffset = stdDevLower;
                else
                    stdDevLowerLine.IntervalOffset = double.NegativeInfinity;
                if(StdDevVisible && double.IsNaN(stdDevUpper) == false && double.IsInfinity(stdDevUpper) == false)
                    chartParts.StdDevUpperLine.IntervalOffset = stdDevUpper;
                else
                    chartParts.StdDevUpperLine.IntervalOffset = double.NegativeInfinity;

                //Monte Carlo
                double montecarloLower = payoffData.GetMontecarloLower();
                double montecarloUpper = payoffData.GetMontecarloUpper();
                // Follows the same visibility and finite-value rule as the standard deviation
                // lines.
                if(MontecarloVisible && double.IsNaN(montecarloLower) == false && double.IsInfinity(montecarloLower) == false)
                    montecarloLowerLine.IntervalOffset = montecarloLower;
                else
                    montecarloLowerLine.IntervalOffset = double.NegativeInfinity;
                if(MontecarloVisible && double.IsNaN(montecarloUpper) == false && double.IsInfinity(montecarloUpper) == false)
                    montecarloUpperLine.IntervalOffset = montecarloUpper;
                else
                    montecarloUpperLine.IntervalOffset = double.NegativeInfinity;

                //MaxExcursion
                double excursionLower = payoffData.GetExcursionLower();
                double excursionUpper = payoffData.GetExcursionUpper();
                // Follows the same rule for the excursion lines.
                if(ExcursionVisible && double.IsNaN(excursionLower) == false && double.IsInfinity(excursionLower) == false)
                    excursionLowerLine.IntervalOffset = excursionLower;
                else
                    excursionLowerLine.IntervalOffset = double.NegativeInfinity;
                if(ExcursionVisible && double.IsNaN(excursionUpper) == false && double.IsInfinity(excursionUpper) == false)
                    chartParts.ExcursionUpperLine.IntervalOffset = excursionUpper;
                else
                    chartParts.ExcursionUpperLine.IntervalOffset = double.NegativeInfinity;

                // Every series suspended above must be resumed here. An exception before this
                // point leaves the resume calls to the catch block.
                chartParts.PayoffSeries.Points.ResumeUpdates();
                simulatedSeries.Points.ResumeUpdates();
                chartParts.LowerMinimumSeries.Points.ResumeUpdates();
                upperMinimumSeries.Points.ResumeUpdates();
                // Clearing the flag stops the catch block from resuming a second time if setting
                // the Y scale format throws.
                updatesSuspended = false;

                // The Y scale format comes from payoffData and is applied after updates resume.
                chartParts.Chart.SetYScalesFormatString(payoffData.GetYScaleFormatString());

            } catch(Exception exc) {

                // The exception is logged and not rethrown. Points added before the failure stay
                // on the chart.
                Logger.Iceberg.Error(exc);

                // Resumes only when suspension completed, so a failure during the guards or the
                // suspend calls does not resume series that were never suspended.
                if(updatesSuspended) {
                    chartParts.PayoffSeries.Points.ResumeUpdates();
                    simulatedSeries.Points.ResumeUpdates();
                    chartParts.LowerMinimumSeries.Points.ResumeUpdates();
                    upperMinimumSeries.Points.ResumeUpdates();
                }
            }

            updatePayoffChartStopWatch.Stop();
        }
    }
}
