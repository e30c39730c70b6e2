/*
 * Starts one background payoff-surface calculation for the portfolio chart, gated by a busy flag
 * so only one run starts at a time. It prepares the first chart's triangulated surface series,
 * maps the two chosen input parameters onto the four payoff ranges using the axis bounds, and sets
 * up the action button, progress bar and cancellation source. It then hands an AnalysisRunState to
 * a thread-pool task whose continuation receives the finished task.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using galdaLio;
using PayoffRange = galdaLio.Analysis.PayoffRange;
using InputParameterType = galdaLio.Analysis.InputParameterType;

using Nevron.Chart;

using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;

using zalneBex;
using IxroLio.Portfolio.Resources.Forms;
using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioAnalysisControl : UserControl
    {
        private void RunPayoffUpdate()
        {
            // An inactive control skips the update before touching the busy flag, so the flag is
            // left as it was.
            if (isActive == false)
                return;

            // When this call returns false the method exits without reaching the try block, so the
            // finally block cannot release a flag this call did not set.
            if (PortfolioChartControl2.TestAndSetFlag(isBusy, false, true, 432, 497) == false)
                return;

            try
            {
                var run = new AnalysisRunState();
                run.Owner = this;
                run.RenderState = new ChartState { Chart = viewModel.ChartControl.Charts[0] };

                if (run.RenderState.Chart == null)
                    return;

                run.RenderState.SurfaceSeries = run.RenderState.Chart.Series[0] as NTriangulatedSurfaceSeries;
                if (run.RenderState.SurfaceSeries == null)
                    return;

                // The value formatter and the three cleared data sets belong to the surface series
                // just found. They are reset before the portfolio and input checks below, so an
                // early return still leaves an emptied surface.
                AxisAccessor.SetSurfaceOption(run.RenderState.SurfaceSeries, true, 192, 'Ë');
                PortfolioChartPart.GetValueFormatter(run.RenderState.SurfaceSeries, 'Υ', 1006).FormatSpecifier = TextBuilder.GetText(0, 13L, 4, 1133357766);

                PortfolioLine.ClearSeries(PortfolioExposureSettingsControl.GetSurfaceValues(run.RenderState.SurfaceSeries, 'Ĉ', 271), 889, 881);
                PortfolioLine.ClearSeries(GallalorImportPhysical.GetSurfaceCoordinates(run.RenderState.SurfaceSeries, 365, 'Ģ'), 784, 792);
                PortfolioLine.ClearSeries(GallalorImportPhysical.GetSurfaceCoordinates(run.RenderState.SurfaceSeries, 1000, 'θ'), 231, 239);

                frmHedgeSettings.PrepareControl(this, 745, 709);
                HedgeHistoryChartPart.RefreshControl(this, 475, 'Ǧ');

                if (viewModel.Portfolio == null)
                    return;

                if (viewModel.XInput == null)
                    return;

                if (viewModel.YInput == null)
                    return;

                run.RenderState.XInputType = ctlCashFlowByExpiryHistogram.GetParameterType(viewModel.XInput, 'Č', 356);
                run.RenderState.YInputType = ctlCashFlowByExpiryHistogram.GetParameterType(viewModel.YInput, '͝', 821);
                run.RenderState.MeasureType = measureType;

                // Both axes must vary different parameters. Otherwise the two switches below would
                // write the same range twice and the surface would have only one free dimension.
                if (run.RenderState.XInputType == run.RenderState.YInputType)
                    return;

                double xMin, xMax, yMin, yMax;
                if (TryGetAxisBounds(out xMin, out xMax) == false)
                    return;

                if (TryReadScaleLimits(out yMin, out yMax) == false)
                    return;

                // Every range starts as a single step. Of the four ranges, only the two picked by
                // the switches below get 75 steps; the rest stay fixed. The time range is pinned
                // to today's date.
                payoffRange2 = new PayoffRange { MaxValue = 0d, NumSteps = 1 };

                DateTime today = GallalorImport.GetNow('ŋ', 264).Date;
                viewModel.TimeRange = new PayoffRange { MaxValue = PortfolioForm.ToDateValue(ref today, 'Ć', 322), NumSteps = 1 };

                viewModel.VolatilityRange = new PayoffRange { MaxValue = 0d, NumSteps = 1 };
                payoffRange = new PayoffRange { MaxValue = 0d, NumSteps = 1 };

                // For example, with X as UnderlyingPrice and Y as Volatility, payoffRange2 spans
                // xMin..xMax as a percentage range. VolatilityRange spans yMin..yMax. TimeRange
                // stays on today and payoffRange stays at 0, each with one step.
                switch (run.RenderState.XInputType)
                {
                    case InputParameterType.UnderlyingPrice:
                        payoffRange2.MinValue = xMin;
                        payoffRange2.MaxValue = xMax;
                        payoffRange2.NumSteps = 75;
                        payoffRange2.IsPercentage = true;
                        break;

                    case InputParameterType.AnalisysDate:
                        viewModel.TimeRange.MinValue = xMin;
                        viewModel.TimeRange.MaxValue = xMax;
                        viewModel.TimeRange.NumSteps = 75;
                        break;

                    case InputParameterType.Volatility:
                        viewModel.VolatilityRange.MinValue = xMin;
                        viewModel.VolatilityRange.MaxValue = xMax;
                        viewModel.VolatilityRange.NumSteps = 75;
                        break;

                    case InputParameterType.RiskFreeRate:
                        payoffRange.MinValue = xMin;
                        payoffRange.MaxValue = xMax;
                        payoffRange.NumSteps = 75;
                        break;
                }

                switch (run.RenderState.YInputType)
                {
                    case InputParameterType.UnderlyingPrice:
                        payoffRange2.MinValue = yMin;
                        payoffRange2.MaxValue = yMax;
                        payoffRange2.NumSteps = 75;
                        payoffRange2.IsPercentage = true;
                        break;

                    case InputParameterType.AnalisysDate:
                        viewModel.TimeRange.MinValue = yMin;
                        viewModel.TimeRange.MaxValue = yMax;
                        viewModel.TimeRange.NumSteps = 75;
                        break;

                    case InputParameterType.Volatility:
                        viewModel.VolatilityRange.MinValue = yMin;
                        viewModel.VolatilityRange.MaxValue = yMax;
                        viewModel.VolatilityRange.NumSteps = 75;
                        break;

                    case InputParameterType.RiskFreeRate:
                        payoffRange.MinValue = yMin;
                        payoffRange.MaxValue = yMax;
                        payoffRange.NumSteps = 75;
                        break;
                }

                run.RefreshAction = PostUpdateMessage;
                // The copy constructor gives the background run its own dictionary, so later adds
                // or removes in the portfolio's strategy map do not change what it iterates.
                run.Contexts = new Dictionary<string, StrategyContext>(viewModel.Portfolio.Strategies);

                viewModel.ActionButton.Text = TextBuilder.GetText(0, 5L, 12, 1133357617);
                viewModel.ActionButton.Enabled = true;
                viewModel.ActionButton.Visible = true;

                // A fresh token source is made for every run.
                cancellationSource = new CancellationTokenSource();
                // Turning AutoRefresh off also marks the run as launched. The finally block reads
                // it to decide whether to release the busy flag.
                viewModel.ChartControl.AutoRefresh = false;
                ConfigureAxes();
                ApplyAxisConfiguration();
                ApplyAxisColors();

                viewModel.ProgressBar.Value = 0;
                // The bar has one step more than the number of strategy contexts. For example,
                // three strategies give a maximum of 4.
                viewModel.ProgressBar.Maximum = run.Contexts.Count + 1;
                viewModel.ProgressBar.Visible = true;
                viewModel.ProgressLabel.Text = IxroLio.Portfolio.Resources.Controls.Simulation.GetStatusText();

                headerPanel.Visible = true;
                // Clearing the points means the continuation cannot see results left over from an
                // earlier run.
                run.RenderState.Points = null;

                // ContinueWith runs OnAnalysisCompleted after RunAnalysis ends, whether it
                // finished normally or faulted.
                Task.Run(new Action(run.RunAnalysis)).ContinueWith(new Action<Task>(run.OnAnalysisCompleted));
            }
            catch (Exception e)
            {
                // After an exception, AutoRefresh is turned back on so that the finally block
                // releases the busy flag.
                viewModel.ChartControl.AutoRefresh = true;
                Logger.Iceberg.Error(e);
            }
            finally
            {
                // The flag is cleared only while AutoRefresh is on. If the task was launched, the
                // flag stays set after this method returns.
                if (viewModel.ChartControl.AutoRefresh)
                    isBusy.Value = false;
            }
        }
    }
}
