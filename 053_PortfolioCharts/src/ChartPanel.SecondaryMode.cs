/*
 * Rebuilds a per-strategy histogram of summed risk figures, with a totals column in a second chart
 * area, and fits the range slider to the new point count. RefreshCharts suspends and clears every
 * series, plots one point per non-zero strategy in name order plus the totals, then in its finally
 * block resumes updates, resizes the slider and restores a window chosen before clearing.
 * ApplyView sets the second title and flags a full redraw only when the mode changes.
 */
using galdaLio;
using IxroLio.UI;
using calneVo;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.GraphicsCore;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class ChartPanel
        : AbstractPartControl
    {
        /// <summary>
        /// Returns without touching the chart when there is no portfolio or strategy map. Past that
        /// point the finally block resumes updates and resets the slider even when no strategies
        /// exist or an exception is logged.
        /// </summary>
        private void RefreshCharts()
        {
            if (Context.Portfolio == null || Context.Portfolio.Strategies == null)
            {
                return;
            }

            // The phase is worked out before points are cleared because the FollowEnd test
            // compares against the primary series' current point count, which clearing resets.
            RefreshPhase phase = RefreshPhase.None;

            // ShowAll takes precedence; otherwise FollowEnd applies only when the window's end
            // sits at the slider's last slot, meaning the view is pinned to the right edge.
            if (Context.IsEnabled)
            {
                phase = RefreshPhase.ShowAll;
            }
            else if ((int)Math.Round(Context.RangeSlider.Range.End) == Context.PrimarySeries.Points.Count + 1)
            {
                phase = RefreshPhase.FollowEnd;
            }

            // Clearing the flag makes ShowAll apply to this refresh only; the next refresh falls
            // back to FollowEnd or leaves the window as it is.
            Context.IsEnabled = false;

            Stopwatch experiment = new Stopwatch();

            try
            {
                experiment.Start();

                this.ClearSeriesPoints();

                chart.ChartAreas[0].AxisX.CustomLabels.Clear();
                chart.ChartAreas[1].AxisX.CustomLabels.Clear();

                if (Context.Portfolio.Strategies.Count <= 0)
                {
                    return;
                }

                double
                    delta = 0,
                    gamma = 0,
                    vega = 0,
                    net = 0;

                int
                    index = 0;

                // Name order fixes the left-to-right order of the bars and their labels.
                foreach (StrategyContext sc in Context.Portfolio.Strategies.Values.OrderBy(k => k.Name))
                {
                    string
                        label = sc.Name;

                    double
                        _delta = sc.Delta + sc.NetDelta,
                        _gamma = sc.Gamma + sc.NetGamma,
                        _vega = sc.NetVega + sc.Vega,
                        _net = sc.Vega + sc.Gamma;

                    // Only strategies whose four sums are zero or subnormal are skipped. They get
                    // no point and no label and add nothing to the totals, so index counts plotted
                    // strategies only.
                    if (Math.Abs(_delta) < double.Epsilon
                        && Math.Abs(_gamma) < double.Epsilon
                        && Math.Abs(_vega) < double.Epsilon
                        && Math.Abs(_net) < double.Epsilon)
                    {
                        continue;
                    }

                    delta += _delta;
                    gamma += _gamma;
                    vega += _vega;
                    net += _net;

                    this
                        .FormatDataPoint(Context.PrimarySeries, _delta, label);

                    this
                        .FormatDataPoint(ThetaSeries, _gamma, label);

                    this
                        .FormatDataPoint(VegaSeries, _vega, label);

                    this
                        .FormatDataPoint(netSeries, _net, label);

                    // index is incremented before use, so the first plotted strategy's label spans
                    // 0.5 to 1.5 and is centred on x = 1, the second on x = 2, and so on.
                    index++;
                    
                    CustomLabel
                        cl = new CustomLabel();

                    cl.ForeColor
                        = sc.Color;

                    cl.FromPosition
                        = (index - 0.5);

                    cl.ToPosition
                        = (index + 0.5);

                    cl.Text
                        = label;

                    chart.ChartAreas[0].AxisX
                        .CustomLabels.Add(cl);
                }

                // Each total goes into its own series as a single unlabelled point. The one custom
                // label on the second area spans 0.5 to 1.5, matching a first bar.
                this.FormatDataPoint(Context.SecondarySeries, delta, string.Empty);
                this.FormatDataPoint(Context.TertiarySeries, gamma, string.Empty);

                this.FormatDataPoint(ReferenceVegaSeries, vega, string.Empty);
                this.FormatDataPoint(rhoSeries, net, string.Empty);

                CustomLabel
                    total = new CustomLabel();

                total.ForeColor
                    = Context.StartColor;

                total.FromPosition
                    = 0.5;

                total.ToPosition
                    = 1.5;

                total.Text
                    = "TOTAL_LABEL_TEXT";

                chart.ChartAreas[1].AxisX
                    .CustomLabels.Add(total);

                this.RefreshPrimaryAxis();
                this.RefreshAllAxes();
            }
            catch (Exception x)
            {
                // The exception is logged and not rethrown; the finally block then works with
                // whatever points were added before the failure.
                zalneBex.Logger.HandleException("ctlGreeksHistogram::RefreshGraph", x);
            }
            finally
            {
                this.ResumeSeriesUpdates();

                Context.RangeSlider.Minimum = 0;
                // The maximum sits one slot past the last label position; with 6 points it is 7.
                Context.RangeSlider.Maximum = Context.PrimarySeries.Points.Count + 1;

                switch (phase)
                {
                    case RefreshPhase.FollowEnd:
                        {
                            // The window keeps its current width and slides to the new end. A
                            // width of 5 with 9 points gives end 10 and start 5; with 3 points
                            // start would be -1 and is clamped to 0.
                            int count = (int)Math.Round(Context.RangeSlider.Range.End - Context.RangeSlider.Range.Begin);

                            int
                                end = Context.PrimarySeries.Points.Count + 1,
                                start = (end - count);

                            if (start < 0)
                            {
                                start = 0;
                            }

                            Context.RangeSlider.Range
                                = new NRange1DD(start, end);
                        }
                        break;

                    case RefreshPhase.ShowLast:
                        {
                            // A fixed window of four slots ending at the last slot, clamped at 0
                            // when there are fewer points.
                            int
                                end = Context.PrimarySeries.Points.Count + 1,
                                start = (end - 4);

                            if (start < 0)
                            {
                                start = 0;
                            }

                            Context.RangeSlider.Range
                                = new NRange1DD(start, end);
                        }
                        break;

                    case RefreshPhase.ShowAll:
                        Context.RangeSlider.Range
                            = new NRange1DD(Context.RangeSlider.Minimum, Context.RangeSlider.Maximum);
                        break;
                }

                experiment.Stop();

                // A zero average means nothing has been measured yet, so the first duration seeds
                // it. Later durations are blended in through XAverage with 50 as its third
                // argument.
                if (Math.Abs(averageElapsed) < double.Epsilon)
                {
                    averageElapsed
                        = experiment.ElapsedMilliseconds;
                }

                else
                {
                    averageElapsed
                        = Extensions.XAverage(
                            averageElapsed
                            , experiment.ElapsedMilliseconds
                            , 50);
                }
            }
        }

        /// <summary>
        /// The second title is set on every call, even when the mode is unchanged; modes other than
        /// the three listed leave it as it is. Only an actual change updates CurrentMode and sets
        /// m_fullRedrawRequired.
        /// </summary>
        private void ApplyView(ChartMode mode)
        {
            switch (mode)
            {
                case ChartMode.Unset:
                    chart
                        .Titles[1].Text
                            = "Net Delta";
                    break;

                case ChartMode.Primary:
                    chart
                        .Titles[1].Text
                            = "Net Gamma";
                    break;

                case ChartMode.Secondary:
                    chart
                        .Titles[1].Text
                            = "Net Vega";
                    break;
            }

            if (mode == CurrentMode)
            {
                return;
            }

            CurrentMode = mode;
            m_fullRedrawRequired = true;
        }

        /// <summary>
        /// Suspends updates on each series before clearing it, so the rebuild is not redrawn point
        /// by point. ResumeSeriesUpdates must follow, and RefreshCharts calls it from its finally
        /// block.
        /// </summary>
        private void ClearSeriesPoints()
        {
            foreach (Series s in chart.Series)
            {
                Series
                    series = s as Series;

                if (series != null)
                {
                    series
                        .Points.SuspendUpdates();

                    series
                        .Points.Clear();
                }
            }
        }

        /// <summary>
        /// Counterpart to ClearSeriesPoints: resumes updates on each series that it suspended.
        /// </summary>
        private void ResumeSeriesUpdates()
        {
            foreach (Series s in chart.Series)
            {
                Series
                    series = s as Series;

                if (series != null)
                {
                    series
                        .Points.ResumeUpdates();
                }
            }
        }
    }
}
