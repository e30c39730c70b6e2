/*
 * Starts a two-input payoff simulation for the chart's triangulated surface series: it clears the
 * surface, checks that the portfolio and two distinct evaluator inputs are set, and builds axis
 * ranges from the strategy and input bounds. It then shows the cancel button and progress bar and
 * runs the simulation on a background task, with a continuation after it finishes. A busy flag
 * guards the whole sequence and is released here only when the run was not handed off to the task.
 */
using zalneBex;
using galdaLio;
using Nevron.Chart;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Strategies;
using PayoffRange = galdaLio.Analysis.PayoffRange;

namespace PortfolioCharts
{
    internal sealed partial class SimulationAnalysisView : UserControl
    {
        void RunSimulation()
        {
            // TestAndSet claims the busy flag, so a second call while a run is being prepared
            // or is running returns without doing anything.
            if (!isActive || !busyFlag.TestAndSet(false, true)) return;

            try
            {
                var context = new RunContext();
                context.Owner = this;
                // The snapshot keeps the chart, series, input types and measure together so the
                // background context works from this one object.
                context.ResultHolder = new ChartSnapshot { Chart = chartControl.Charts[0] };
                var snapshot = context.ResultHolder;
                if (snapshot.Chart == null)
                    return;

                snapshot.Series = snapshot.Chart.Series[0] as NTriangulatedSurfaceSeries;
                if (snapshot.Series == null)
                    return;

                snapshot.Series.SmoothPalette = true;
                snapshot.Series.ValueFormatter.FormatSpecifier = ctlGreeksHistogram.DecodeString(0, 1, 456480148);
                // All three coordinate lists are emptied together so the surface never holds a
                // partial set of points from an earlier run.
                snapshot.Series.Values.Clear();
                snapshot.Series.XValues.Clear();
                snapshot.Series.ZValues.Clear();
                // Invalidate followed by Update repaints at once, so the emptied surface shows
                // before the run is set up.
                Invalidate();
                Update();

                if (ChartViewModel.Portfolio == null)
                    return;
                if (ChartViewModel.EvaluatorInput == null || ChartViewModel.SecondaryEvaluatorInput == null)
                    return;

                snapshot.InputType = ChartViewModel.EvaluatorInput.ParameterType;
                snapshot.SecondInputType = ChartViewModel.SecondaryEvaluatorInput.ParameterType;
                snapshot.MeasureType = ChartViewModel.MeasureType;
                // Both inputs would feed the same axis, leaving no second dimension for the
                // surface, so identical types end the run.
                if (snapshot.InputType == snapshot.SecondInputType)
                    return;

                if (!TryGetAxisRangeFromStrategy(out var firstMin, out var firstMax))
                    return;
                if (!TryGetAxisRangeFromInputs(out var secondMin, out var secondMax))
                    return;

                // Every range is reset to a single step. Only the ranges picked by the two
                // switches below get 75 steps, and the rest stay fixed at one value.
                ChartViewModel.HorizontalRange = new PayoffRange { MinValue = 0d, NumSteps = 1 };
                // When the date is not a chosen input, the date range holds one value, today's
                // date as an OLE Automation date.
                payoffRange = new PayoffRange { MinValue = DateTime.Now.Date.ToOADate(), NumSteps = 1 };
                alternatePayoffRange = new PayoffRange { MinValue = 0d, NumSteps = 1 };
                ChartViewModel.VerticalRange = new PayoffRange { MinValue = 0d, NumSteps = 1 };

                // The first input's bounds go to the range matching its type. For example,
                // Volatility first and AnalisysDate second gives alternatePayoffRange
                // firstMin..firstMax and payoffRange secondMin..secondMax, with the horizontal and
                // vertical ranges left at one step. A type outside these four cases sets no range.
                switch (snapshot.InputType)
                {
                    case InputParameterType.UnderlyingPrice:
                        ChartViewModel.HorizontalRange.MinValue = firstMin;
                        ChartViewModel.HorizontalRange.MaxValue = firstMax;
                        ChartViewModel.HorizontalRange.NumSteps = 75;
                        ChartViewModel.HorizontalRange.IsPercentage = true;
                        break;
                    case InputParameterType.AnalisysDate:
                        payoffRange.MinValue = firstMin;
                        payoffRange.MaxValue = firstMax;
                        payoffRange.NumSteps = 75;
                        break;
                    case InputParameterType.Volatility:
                        alternatePayoffRange.MinValue = firstMin;
                        alternatePayoffRange.MaxValue = firstMax;
                        alternatePayoffRange.NumSteps = 75;
                        break;
                    case InputParameterType.RiskFreeRate:
                        ChartViewModel.VerticalRange.MinValue = firstMin;
                        ChartViewModel.VerticalRange.MaxValue = firstMax;
                        ChartViewModel.VerticalRange.NumSteps = 75;
                        break;
                }

                switch (snapshot.SecondInputType)
                {
                    case InputParameterType.UnderlyingPrice:
                        ChartViewModel.HorizontalRange.MinValue = secondMin;
                        ChartViewModel.HorizontalRange.MaxValue = secondMax;
                        ChartViewModel.HorizontalRange.NumSteps = 75;
                        ChartViewModel.HorizontalRange.IsPercentage = true;
                        break;
                    case InputParameterType.AnalisysDate:
                        payoffRange.MinValue = secondMin;
                        payoffRange.MaxValue = secondMax;
                        payoffRange.NumSteps = 75;
                        break;
                    case InputParameterType.Volatility:
                        alternatePayoffRange.MinValue = secondMin;
                        alternatePayoffRange.MaxValue = secondMax;
                        alternatePayoffRange.NumSteps = 75;
                        break;
                    case InputParameterType.RiskFreeRate:
                        ChartViewModel.VerticalRange.MinValue = secondMin;
                        ChartViewModel.VerticalRange.MaxValue = secondMax;
                        ChartViewModel.VerticalRange.NumSteps = 75;
                        break;
                }

                context.OnDone = RequestRefresh;
                // The strategies are copied into a new dictionary, so the background run iterates
                // its own collection rather than the portfolio's.
                context.Strategies = new Dictionary<string, StrategyContext>(ChartViewModel.Portfolio.Strategies);

                ChartViewModel.CancelButton.Text = ReflectionHelper.DecodeString(15, 4, typeof(StringResourceAnchor), 27350758);
                ChartViewModel.CancelButton.Enabled = true;
                ChartViewModel.CancelButton.Visible = true;

                // A new token source is created for each run and stored in a field.
                cancellationSource = new CancellationTokenSource();
                // AutoRefresh turned off here is what the finally block reads to keep the busy
                // flag set once the run has been launched.
                chartControl.AutoRefresh = false;
                ConfigureAxes();
                ConfigureAxis();
                ApplyAxisColors();

                ChartViewModel.ProgressBar.Value = 0;
                // The maximum is one more than the strategy count. With 3 strategies the bar runs
                // from 0 to 4.
                ChartViewModel.ProgressBar.Maximum = context.Strategies.Count + 1;
                ChartViewModel.ProgressBar.Visible = true;
                statusLabel.Text = CtlAnalysis.GetProgressText();
                bottomPanel.Visible = true;

                // Points is cleared before the task starts, so no earlier result is left on the
                // snapshot.
                snapshot.Points = null;
                Task.Factory.StartNew(context.RunSimulation).ContinueWith(context.NotifyCompletion);
            }
            catch (Exception ex)
            {
                // AutoRefresh is turned back on after an exception so that the finally block
                // releases the busy flag.
                chartControl.AutoRefresh = true;
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                // The flag is released only while AutoRefresh is true. After a successful launch
                // AutoRefresh is false, so the flag stays set while the task runs.
                if (chartControl.AutoRefresh)
                    busyFlag.Value = false;
            }
        }
    }
}
