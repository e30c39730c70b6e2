/*
 * Rebuilds the portfolio chart from one ChartState snapshot: it checks that the control and every
 * state collection are usable, then wipes the old labels and points. It fills four date series in
 * date order and adds single start-of-chart and marker points from the state's scalar values. It
 * then writes X-axis custom labels, picks Y-axis label formats from the largest values and resets
 * the range slider to the new point count. Every path, including early returns and caught
 * exceptions, ends in the finally block, which resumes series updates, rescales the chart and
 * clears the waiting flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;
using galdaLio;
using calneVo;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl : AbstractPartControl
    {
        #region Methods

        /// <summary>
        /// Rebuilds the charts based on the given state.
        /// </summary>
        private void PopulateCharts(ChartState state)
        {
            // Each return inside this try still runs the finally block, so updates are resumed and
            // the waiting flag is cleared even when nothing is drawn.
            try
            {
                if (IsDisposed || !IsHandleCreated)
                    return;

                //The data object is incomplete, don't try to render
                if (state == null || state.ValuesByDate == null || state.PricesByDate == null || state.VolumesByDate == null || state.RatesByDate == null || state.SeenDates == null)
                    return;

                // Clear litle labels
                chartHost.Chart.ChartAreas[0].AxisX.CustomLabels.Clear();
                // Both chart areas get custom labels further down, so both are cleared first;
                // otherwise labels from the last render would pile up.
                chartHost.Chart.ChartAreas[1].AxisX.CustomLabels.Clear();

                ClearSeriesPoints();

                // With weekly grouping, the week pattern replaces the state's own label format and
                // is then used for both point labels and the axis text.
                if (chartHost.PortfolioData.GroupingPeriod == PortfolioGroupByPeriod.Week)
                    state.Label = "dd-MMM-yyyy" + "\n" + "Week - ww";

                // An empty value dictionary shows the second title instead of series and gives the
                // slider a minimal 0–1 range so it still has a valid span.
                if (state.ValuesByDate.Count <= 0)
                {
                    chartHost.Chart.Titles[1].Visible = true;
                    rangeSlider.Minimum = 0;
                    rangeSlider.Maximum = 1;
                    rangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(rangeSlider.Minimum, rangeSlider.Maximum);
                    return;
                }

                chartHost.Chart.Titles[1].Visible = false;

                // Each dictionary is sorted by date before plotting, so points appear in time
                // order whatever order the dictionary holds.
                foreach (KeyValuePair<DateTime, double> e in state.ValuesByDate.OrderBy(x => x.Key))
                {
                    CreateDataPoint(chartHost.CashflowSeries, e.Key, e.Value, state.Label, "Beeswax.Text.Resources.AgchBrush.Portfolio.Cashflows");
                }
                foreach (KeyValuePair<DateTime, double> e in state.PricesByDate.OrderBy(x => x.Key))
                {
                    CreateDataPoint(chartHost.OpenPLSeries, e.Key, e.Value, state.Label, "Beeswax.Text.Resources.AgchBrush.Portfolio.OpenPL");
                }
                foreach (KeyValuePair<DateTime, double> e in state.VolumesByDate.OrderBy(x => x.Key))
                {
                    CreateDataPoint(thirdSeries, e.Key, e.Value, state.Label, "Beeswax.Text.Resources.AgchBrush.Portfolio.TheoreticalOpenPL");
                }
                foreach (KeyValuePair<DateTime, double> e in state.RatesByDate.OrderBy(x => x.Key))
                {
                    // Dates in SeenDates get a brush tag and a gradient; other dates get an empty
                    // tag.
                    bool seen = state.SeenDates.Contains(e.Key);
                    string tag = seen ? "Beeswax.Text.Resources.AgchBrush.Portfolio.ExpiryNegativeAmount" : string.Empty;
                    DataPointCustomProperties point = CreateDataPoint(chartHost.ExpirySeries, e.Key, e.Value, state.Label, tag);

                    if (point is DataPoint && seen)
                    {
                        point.BackGradientStyle = GradientStyle.TopBottom;
                        // The fill runs from alpha 223 at the top to alpha 32 at the bottom in the
                        // series colour, so seen points fade downward.
                        point.Color = Color.FromArgb(223, chartHost.ExpirySeries.Color);
                        point.BackSecondaryColor = Color.FromArgb(32, chartHost.ExpirySeries.Color);
                    }
                }

                // Empty space at the begin of chart
                CreateDataPoint(dataSeries, DateTime.MinValue, state.FirstValue, string.Empty, "Portfolio.Main.Point.Transparent");
                CreateDataPoint(dataSeries2, DateTime.MinValue, state.SecondValue, string.Empty, "Beeswax.Text.Resources.AgchBrush.Portfolio.OpenPL");
                CreateDataPoint(chartHost.StartSeries, DateTime.MinValue, state.ThirdValue, string.Empty, "Beeswax.Text.Resources.AgchBrush.Portfolio.Cashflows");

                // Highlight Points
                DataPoint next = CreateDataPoint(chartHost.MarkerSeries, DateTime.MinValue, state.FourthValue, string.Empty, "Beeswax.Text.Resources.AgchBrush.Portfolio.TheoreticalOpenPL") as DataPoint;

                // The marker gets a text label and gradient only when at least one seen date
                // exists.
                if (next != null && state.SeenDates.Count > 0)
                {
                    next.Label = string.Format("{0}", state.FourthValue.ToString());
                    next.BackGradientStyle = GradientStyle.TopBottom;
                    next.Color = Color.FromArgb(223, chartHost.MarkerSeries.Color);
                    next.BackSecondaryColor = Color.FromArgb(32, chartHost.MarkerSeries.Color);
                }

                int i = 0;
                foreach (KeyValuePair<DateTime, double> e in state.ValuesByDate.OrderBy(x => x.Key))
                {
                    CustomLabel theLabel = new CustomLabel();
                    theLabel.ForeColor = accentColor;
                    theLabel.Text = e.Key.ToString(state.Label);
                    i++;
                    // The counter is incremented before use, so the first date spans 0.5–1.5
                    // around position 1, the second 1.5–2.5, and so on.
                    theLabel.FromPosition = i - 0.5;
                    theLabel.ToPosition = i + 0.5;
                    chartHost.Chart.ChartAreas[0].AxisX.CustomLabels.Add(theLabel);
                }

                CustomLabel lastLabel = new CustomLabel();
                lastLabel.ForeColor = accentColor;
                lastLabel.FromPosition = 0.5;
                lastLabel.ToPosition = 1.5;
                lastLabel.Text = "Expiries";
                chartHost.Chart.ChartAreas[1].AxisX.CustomLabels.Add(lastLabel);

                // Starting at zero means negative values never lower the maximum: if every value
                // is −5, maxY stays 0 and the floor below turns it into 1.
                double maxY = 0;

                if (state.ValuesByDate.Count > 0)
                    maxY = state.ValuesByDate.Values.Max();

                if (state.PricesByDate.Count > 0)
                    maxY = Math.Max(maxY, state.PricesByDate.Values.Max());

                if (state.VolumesByDate.Count > 0)
                    maxY = Math.Max(maxY, state.VolumesByDate.Values.Max());

                if (state.RatesByDate.Count > 0)
                    maxY = Math.Max(maxY, state.RatesByDate.Values.Max());

                // The floor keeps a positive magnitude for the scale format when every value is
                // zero or negative.
                if (maxY < double.Epsilon)
                    maxY = 1;

                chartHost.Chart.ChartAreas[0].AxisY.LabelStyle.Format = maxY.ScaleString("Text.Format.Currency.Major");

                // The second area's axis is formatted from the four scalar start and marker
                // values, not from the dated series.
                maxY = Math.Max(state.FirstValue, state.SecondValue);
                maxY = Math.Max(maxY, state.ThirdValue);
                maxY = Math.Max(maxY, state.FourthValue);

                chartHost.Chart.ChartAreas[1].AxisY2.LabelStyle.Format = maxY.ScaleString("Text.Format.Currency.Major");

                rangeSlider.Minimum = 0;
                // The slider spans one slot past the cashflow point count, so five cashflow points
                // give a 0–6 range.
                rangeSlider.Maximum = chartHost.CashflowSeries.Points.Count + 1;
                rangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(rangeSlider.Minimum, rangeSlider.Maximum);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed render leaves whatever was drawn
                // before the exception.
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                ResumeSeriesUpdates();
                UpdateChartScales();
                chartHost.Waiting.Value = false;
            }
        }

        #endregion
    }
}
