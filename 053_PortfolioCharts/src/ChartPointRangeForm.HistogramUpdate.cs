/*
 * Rebuilds a bar histogram with one group of bars per strategy expiration and one group of
 * portfolio totals, then repositions the range slider and records how long the refresh took.
 * Strategies are read in expiration order, and each one not entirely zero adds one point to each
 * of four series plus an axis label on the first chart area. The four running sums become single
 * points in four other series, labelled once on the second chart area. The finally block always
 * resumes series updates, resets the slider bounds from the exposure point count, applies the
 * chosen range mode and folds the elapsed time into Tolerance.
 */
using galdaLio.Strategies;
using IxroLio.UI;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    internal sealed partial class ChartPointRangeForm : AbstractPartControl
    {
        #region Control functions
        private void UpdateHistogram()
        {
            if (this.model.Portfolio == null) return;
            if (this.model.Portfolio.Strategies == null) return;

            // The range mode is fixed before anything is cleared. If isBusy is set, the full range
            // is shown. Otherwise, if the slider end sits at point count + 1 (for example, end 6
            // with 5 points), the window follows the end. In every other case the user's range is
            // kept.
            ChartRefreshStage stage = ChartRefreshStage.KeepRange;
            if (this.isBusy)
            {
                stage = ChartRefreshStage.ResetRange;
            }
            else if ((int)Math.Abs(this.model.RangeSlider.Range.End) == this.model.ExposureSeries.Points.Count + 1)
            {
                stage = ChartRefreshStage.FollowEnd;
            }
            // Clearing the flag here means a later call gets KeepRange or FollowEnd unless isBusy
            // is set again.
            this.isBusy = false;

            Stopwatch watch = new Stopwatch();
            try
            {
                watch.Start();
                // Old points are removed first so that each call plots only the current
                // strategies.
                this.ClearSeries();

                this.model.Chart.ChartAreas[0].AxisX.CustomLabels.Clear();
                this.model.Chart.ChartAreas[1].AxisX.CustomLabels.Clear();
                if (this.model.Portfolio.Strategies.Count > 0)
                {
                    double sumNetLiq = 0.00;
                    double sumGamma = 0.00;
                    double sumVega = 0.00;
                    double sumTheta = 0.00;
                    int index = 0;
                    // Ordering by Expiration makes the bar positions and labels run in expiration
                    // order.
                    foreach (StrategyContext item in this.model.Portfolio.Strategies.Values.OrderBy(c => c.Expiration))
                    {
                        if (item == null) continue;
                        var _expiration = item.Expiration.ToString();
                        // A strategy whose four figures are all within double.Epsilon of zero gets
                        // no bar or label and does not advance index.
                        if (Math.Abs(item.BetaNetLiq) < double.Epsilon
                            && Math.Abs(item.BetaDollarGamma) < double.Epsilon
                            && Math.Abs(item.NetVega) < double.Epsilon
                            && Math.Abs(item.BetaTheta) < double.Epsilon)
                            continue;

                        double netLiq = item.BetaNetLiq;
                        double gamma = item.BetaDollarGamma;
                        double vega = item.NetVega;
                        double theta = item.BetaTheta;
                        sumNetLiq += netLiq;
                        sumGamma += gamma;
                        sumVega += vega;
                        sumTheta += theta;

                        this.FormatDataPointLabel(this.model.ExposureSeries, netLiq, _expiration);
                        this.FormatDataPointLabel(this.model.GammaSeries, gamma, _expiration);
                        this.FormatDataPointLabel(this.model.VegaSeries, vega, _expiration);
                        this.FormatDataPointLabel(this.HedgeSeries, theta, _expiration);
                        index++;

                        CustomLabel custLabel = new CustomLabel();
                        custLabel.ForeColor = SecurityAdjuster.ResolveColor(item, 'Ƕ', 511);
                        // index is incremented before the label is built, so the first kept
                        // strategy's label spans 0.5 to 1.5 and the second spans 1.5 to 2.5.
                        custLabel.FromPosition = index - 0.5;
                        custLabel.ToPosition = index + 0.5;
                        custLabel.Text = _expiration;
                        custLabel.ToolTip = _expiration;

                        this.model.Chart.ChartAreas[0].AxisX.CustomLabels.Add(custLabel);
                    }

                    // Each of these four series receives a single totals point with an empty
                    // label.
                    this.FormatDataPointLabel(this.deltaSeries, sumNetLiq, string.Empty);
                    this.FormatDataPointLabel(this.thetaSeries, sumGamma, string.Empty);
                    this.FormatDataPointLabel(this.model.ThetaSeries, sumVega, string.Empty);
                    this.FormatDataPointLabel(this.model.PriceSeries, sumTheta, string.Empty);

                    CustomLabel custLabelG = new CustomLabel();
                    custLabelG.ForeColor = this.model.ForeColor;
                    // One label spanning 0.5 to 1.5 covers the single totals position on the
                    // second area.
                    custLabelG.FromPosition = 0.5;
                    custLabelG.ToPosition = 1.5;
                    custLabelG.Text = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.GetGreeksTitle();
                    this.model.Chart.ChartAreas[1].AxisX.CustomLabels.Add(custLabelG);

                    // Scale and limits are recalculated only after every point has been added.
                    this.UpdateAxisScale();
                    this.RefreshAxisLimits();
                }
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown; the finally block still restores the
                // slider.
                zalneBex.Logger.Log("b088518f-f86f-bd71-8aef-4ec04f0ecd00", e);
            }
            finally
            {
                this.ResumeSeriesUpdates();
                this.model.RangeSlider.Minimum = 0.00;
                // The maximum is one above the bar count, so 5 bars give a slider range of 0 to 6.
                this.model.RangeSlider.Maximum = this.model.ExposureSeries.Points.Count + 1;
                switch (stage)
                {
                    case ChartRefreshStage.ResetRange:
                        this.model.RangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(this.model.RangeSlider.Minimum, this.model.RangeSlider.Maximum);
                        break;
                    case ChartRefreshStage.FollowEnd:
                        {
                            // The window keeps its width but slides to the new end. A range of 2
                            // to 6 with 7 points becomes 4 to 8. A window wider than the data is
                            // clamped to start at 0.
                            int view = (int)Math.Round(this.model.RangeSlider.Range.End - this.model.RangeSlider.Range.Begin);
                            int initialValue = this.model.ExposureSeries.Points.Count + 1;
                            int dif = initialValue - view;
                            if (dif < 0)
                            {
                                dif = 0;
                            }
                            this.model.RangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(dif, initialValue);
                            break;
                        }
                    case ChartRefreshStage.ShowLast:
                        {
                            // Shows the last four units. With 10 points this gives 7 to 11, and
                            // with 2 points the start is clamped to 0, giving 0 to 3.
                            int view = this.model.ExposureSeries.Points.Count + 1;
                            int initialValue = view - 4;
                            if (initialValue < 0)
                            {
                                initialValue = 0;
                            }
                            this.model.RangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(initialValue, view);
                        }
                        break;
                }

                watch.Stop();
                // A zero Tolerance takes the first measured time directly. Later times are
                // combined with the stored value through XAverage, with 50 as its third argument.
                if (Math.Abs(Tolerance) < double.Epsilon)
                {
                    Tolerance = watch.ElapsedMilliseconds;
                }
                else
                {
                    Tolerance = calneVo.Extensions.XAverage(Tolerance, watch.ElapsedMilliseconds, 50);
                }
            }
        }
        #endregion
    }
}
