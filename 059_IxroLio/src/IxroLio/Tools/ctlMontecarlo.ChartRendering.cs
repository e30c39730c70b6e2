/*
 * Rebuilds the Monte Carlo result chart from the simulator's flat sample array. It clears the
 * eight series on the result chart and stops quietly if the simulator, cached value, step size or
 * data shape is unusable. Otherwise it computes per-step statistics in parallel into a
 * SimulationContext. It then plots a range band, the average and ±1, ±2 and ±3 deviation bands,
 * starting from an anchor point at x = 0. Strip offsets and the axis range are updated last, and
 * chart updates stay suspended until the finally block.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using zalneBex;
using elbeRen;
using Montecarlo;
using IxroLio.Tools.LongShortPremiumIntelligence;

namespace IxroLio.Tools
{
    public partial class ctlMontecarlo : UserControl
    {
        private void RenderSimulationChart()
        {
            SimulationContext context = new SimulationContext()
            {
                Parent = this
            };
            // The eight series are read by position, so the chart must hold them in this order:
            // range, average, then upper/lower pairs for one, two and three deviations.
            Series rangeSeries = this.simulationState.ResultChart.Series[0];
            Series averageSeries = this.simulationState.ResultChart.Series[1];
            Series upper1Series = this.simulationState.ResultChart.Series[2];
            Series lower1Series = this.simulationState.ResultChart.Series[3];
            Series upper2Series = this.simulationState.ResultChart.Series[4];
            Series lower2Series = this.simulationState.ResultChart.Series[5];
            Series upper3Series = this.simulationState.ResultChart.Series[6];
            Series lower3Series = this.simulationState.ResultChart.Series[7];
            // These strip lookups run before the try block, so any exception they throw is not
            // logged here and reaches the caller.
            StripLine minimumStrip = ctlMarketStrategy.GetChartAxis(this.simulationState.ResultChart.ChartAreas[0], 21, '-').StripLines[0];
            StripLine stepStrip = ctlMarketStrategy.GetChartAxis(this.simulationState.ResultChart.ChartAreas[0], 192, 'ø').StripLines[1];
            StripLine cachedStrip = ctlMarketStrategy.GetChartAxis(this.simulationState.ResultChart.ChartAreas[0], 203, 'ó').StripLines[2];
            try
            {
                // Updates are suspended before clearing, so the chart redraws once in the finally
                // block instead of once per change.
                rangeSeries.Points.SuspendUpdates();
                averageSeries.Points.SuspendUpdates();
                upper1Series.Points.SuspendUpdates();
                lower1Series.Points.SuspendUpdates();
                upper2Series.Points.SuspendUpdates();
                lower2Series.Points.SuspendUpdates();
                upper3Series.Points.SuspendUpdates();
                lower3Series.Points.SuspendUpdates();
                // Clearing comes before the validity checks, so any early return leaves the chart
                // empty rather than showing stale results.
                rangeSeries.Points.Clear();
                averageSeries.Points.Clear();
                upper1Series.Points.Clear();
                lower1Series.Points.Clear();
                upper2Series.Points.Clear();
                lower2Series.Points.Clear();
                upper3Series.Points.Clear();
                lower3Series.Points.Clear();
                if (this.simulator == null)
                {
                    return;
                }
                // The epsilon comparison rejects zero and negative values, not only exact zero.
                if (this.CachedValue < double.Epsilon)
                {
                    return;
                }
                if (this.simulationState.StepSize < double.Epsilon)
                {
                    return;
                }
                // This title is hidden only after the simulator, CachedValue and StepSize checks
                // pass.
                this.simulationState.ResultChart.Titles[2].Visible = false;
                int stepCount = GetXSize(this.simulator, 671, 674);
                context.SampleCount = SerializationSupport.GetYSize(this.simulator, 'ρ', 946);
                context.Values = ctlVolatilityCalculator.GetValues(this.simulator, 'ð', 206);
                if (stepCount <= 0)
                {
                    return;
                }
                if (context.SampleCount <= 0)
                {
                    return;
                }
                if (context.Values == null)
                {
                    return;
                }
                // Values is one flat array holding every sample of every step, so its length must
                // equal steps times samples; for example, 10 steps with 500 samples needs exactly
                // 5000 values.
                if (context.Values.Length != stepCount * context.SampleCount)
                {
                    return;
                }
                context.Results = new SimulationPoint[stepCount];
                // Parallel.For returns only after all iterations finish, so the plotting loop
                // below sees a completed Results array.
                Parallel.For(0, stepCount, context.ComputeStatistics);
                // Only the last step's average appears in this title, and it is written to
                // priceChart rather than the result chart.
                this.priceChart.Titles[2].Text = string.Format(global::PremiumIntelligenceUi.SymbolGridControl.DecodeString(151283252, 1, 6), context.Results[stepCount - 1].Average.ToString(ProbabilityMapCalculator.DecodeString(438896266, null, 5, null) + this.simulationState.ColumnCount.ToString(), CultureInfo.InvariantCulture));
                // The anchor at x = 0 sits on MinimumValue, and the ±epsilon range gives it almost
                // zero height, so every band starts from one point.
                rangeSeries.Points.AddXY(0, new object[]
                {
                    this.simulationState.MinimumValue + double.Epsilon,
                    this.simulationState.MinimumValue - double.Epsilon
                });
                averageSeries.Points.AddXY(0.0, this.simulationState.MinimumValue);
                upper1Series.Points.AddXY(0.0, this.simulationState.MinimumValue);
                lower1Series.Points.AddXY(0.0, this.simulationState.MinimumValue);
                upper2Series.Points.AddXY(0.0, this.simulationState.MinimumValue);
                lower2Series.Points.AddXY(0.0, this.simulationState.MinimumValue);
                upper3Series.Points.AddXY(0.0, this.simulationState.MinimumValue);
                lower3Series.Points.AddXY(0.0, this.simulationState.MinimumValue);
                // Step index num is plotted at x = num + 1 because x = 0 holds the anchor; with
                // three steps the x values are 0, 1, 2 and 3.
                int num = 0;
                while (num < stepCount)
                {
                    SimulationPoint point = context.Results[num];
                    object[] range = new object[]
                    {
                        point.Maximum,
                        point.Minimum
                    };
                    rangeSeries.Points.AddXY(num + 1, range);
                    averageSeries.Points.AddXY(num + 1.0, point.Average);
                    // With Average 100 and Deviation 5, the bands come out as 105/95, 110/90 and
                    // 115/85.
                    upper1Series.Points.AddXY(num + 1.0, point.Average + point.Deviation);
                    lower1Series.Points.AddXY(num + 1.0, point.Average - point.Deviation);
                    upper2Series.Points.AddXY(num + 1.0, point.Average + 2.0 * point.Deviation);
                    lower2Series.Points.AddXY(num + 1.0, point.Average - 2.0 * point.Deviation);
                    upper3Series.Points.AddXY(num + 1.0, point.Average + 3.0 * point.Deviation);
                    lower3Series.Points.AddXY(num + 1.0, point.Average - 3.0 * point.Deviation);
                    num++;
                }
                minimumStrip.IntervalOffset = this.simulationState.MinimumValue;
                stepStrip.IntervalOffset = this.simulationState.StepSize;
                cachedStrip.IntervalOffset = this.CachedValue;
                // The axis range is recalculated only after all points and strip offsets are set.
                this.UpdateAxisRange();
            }
            catch (Exception ex)
            {
                global::zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                // The average series is disabled on every path, including early returns, even
                // though its points are still filled in.
                averageSeries.Enabled = false;
                // Each SuspendUpdates call is matched here, in the finally block, so the series
                // resume on success, on early return and after a logged exception.
                rangeSeries.Points.ResumeUpdates();
                averageSeries.Points.ResumeUpdates();
                upper1Series.Points.ResumeUpdates();
                lower1Series.Points.ResumeUpdates();
                upper2Series.Points.ResumeUpdates();
                lower2Series.Points.ResumeUpdates();
                upper3Series.Points.ResumeUpdates();
                lower3Series.Points.ResumeUpdates();
            }
        }
    }
}
