/*
 * Rebuilds the chart from a HistogramData snapshot. Four date-keyed value maps become per-date
 * points in chart area 0, and four single values become one point each in area 1. Axis labels,
 * Y-axis label formats and the range slider are then reset to match. Any exception is logged
 * instead of thrown, and the finally block runs on every exit, including the early returns.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio;
using IxroLio.UI;
using Nevron.GraphicsCore;
using IxroLio.Portfolio.Resources;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl : AbstractPartControl
    {
        private void RenderHistogram(HistogramData data)
        {
            try
            {
                // Nothing is drawn into a control that has no window or is being disposed. The
                // finally block still resumes updates and clears the redraw flag.
                if (!IsHandleCreated || Disposing)
                    return;

                // A null map stops the method before ClearSeriesPoints, so the points already
                // drawn stay on screen.
                if (data == null || data.DeltaByDate == null || data.GammaByDate == null ||
                    data.VegaByDate == null || data.ThetaByDate == null || data.ExpiryDates == null)
                    return;

                int index = 0;
                chart.ChartAreas[0].AxisX.CustomLabels.Clear();
                chart.ChartAreas[1].AxisX.CustomLabels.Clear();

                ClearSeriesPoints();

                if (colorTheme.PortfolioData.GroupByPeriod != PortfolioGroupByPeriod.Daily)
                    data.Title = Import.DateFormatPattern(null, 5, 375084179, null);

                // An empty Delta map counts as no data even if the other maps have entries. It
                // shows Titles[1], resets the slider to 0..1 and leaves the cleared series empty.
                if (data.DeltaByDate.Count <= 0)
                {
                    chart.Titles[1].Visible = true;
                    rangeSlider.Minimum = 0d;
                    rangeSlider.Maximum = 1d;
                    rangeSlider.Range = new NRange1DD(rangeSlider.Minimum, rangeSlider.Maximum);
                    return;
                }

                chart.Titles[1].Visible = false;

                // Each map is sorted by date so points are added in date order. The Delta order is
                // repeated below to place the axis labels.
                foreach (var entry in data.DeltaByDate.OrderBy(x => x.Key))
                    CreateDataPoint(primarySeries, entry.Key, entry.Value, data.Title, PortfolioChartControl2.DecodeText(8, 975719427, null));

                foreach (var entry in data.GammaByDate.OrderBy(x => x.Key))
                    CreateDataPoint(SeriesPuts, entry.Key, entry.Value, data.Title, PortfolioChartControl2.DecodeText(4, 975719439, null));

                foreach (var entry in data.VegaByDate.OrderBy(x => x.Key))
                    CreateDataPoint(SeriesNetPremium, entry.Key, entry.Value, data.Title, PortfolioChartControl2.DecodeText(7, 975719436, null));

                foreach (var entry in data.ThetaByDate.OrderBy(x => x.Key))
                {
                    // Dates listed in ExpiryDates get a label and a top-to-bottom gradient. The
                    // gradient runs from alpha 223 down to alpha 32 of the series colour.
                    bool isExpiry = data.ExpiryDates.Contains(entry.Key);
                    string pointLabel = isExpiry ? ctlGreeksHistogram.GetText(2, 205944961, 2) : string.Empty;
                    var point = CreateDataPoint(ChartSeries, entry.Key, entry.Value, data.Title, pointLabel);

                    if (point != null && isExpiry)
                    {
                        point.BackGradientStyle = GradientStyle.TopBottom;
                        point.Color = Color.FromArgb(223, ChartSeries.Color);
                        point.BackSecondaryColor = Color.FromArgb(32, ChartSeries.Color);
                    }
                }

                // Each single value is added as one point with DateTime.MinValue as its key.
                CreateDataPoint(SeriesVolume, DateTime.MinValue, data.XAxisValue, string.Empty, PortfolioChartControl2.DecodeText(0, 975719435, null));
                CreateDataPoint(SeriesStrikeMarker, DateTime.MinValue, data.YAxisValue, string.Empty, PortfolioChartControl2.DecodeText(0, 975719435, null));
                CreateDataPoint(colorTheme.TotalSeries, DateTime.MinValue, data.Total, string.Empty, PortfolioChartControl2.DecodeText(4, 975719439, null));
                // The as-cast gives null if CreateDataPoint returns null or a non-DataPoint, and
                // then styling is skipped. The tooltip is set only when at least one expiry date
                // exists.
                var expiryPoint = CreateDataPoint(SeriesExpiryLine, DateTime.MinValue, data.ZAxisValue, string.Empty, PortfolioChartControl2.DecodeText(4, 975719439, null)) as DataPoint;

                if (expiryPoint != null)
                {
                    if (data.ExpiryDates.Count > 0)
                        expiryPoint.LabelToolTip = string.Concat(frmHedgeSettings.GetText(634196481, 2, 12, 8), data.ZAxisValue.ToString(string.Empty));

                    expiryPoint.BackGradientStyle = GradientStyle.TopBottom;
                    expiryPoint.Color = Color.FromArgb(223, SeriesExpiryLine.Color);
                    expiryPoint.BackSecondaryColor = Color.FromArgb(32, SeriesExpiryLine.Color);
                }

                CustomLabel label = null;
                index = 0;

                // Label n spans n-0.5 to n+0.5. With three dates the spans are 0.5–1.5, 1.5–2.5
                // and 2.5–3.5, centred on positions 1, 2 and 3.
                foreach (var entry in data.DeltaByDate.OrderBy(x => x.Key))
                {
                    label = new CustomLabel();
                    label.ForeColor = accentColor;
                    label.Text = entry.Key.ToString(data.Title);

                    index++;
                    label.FromPosition = index - 0.5;
                    label.ToPosition = index + 0.5;

                    chart.ChartAreas[0].AxisX.CustomLabels.Add(label);
                }

                // Area 1 has one position, so a single label covers 0.5–1.5.
                label = new CustomLabel();
                label.ForeColor = accentColor;
                label.FromPosition = 0.5;
                label.ToPosition = 1.5;
                label.Text = frmHedgeSettings.GetText(634196789, 7, 8, 13);
                chart.ChartAreas[1].AxisX.CustomLabels.Add(label);

                // The maximum starts at 0, so maps holding only negative values leave it at 0.
                // Below double.Epsilon it becomes 1, so values {-5, -2} give a scale value of 1.
                double max = 0d;
                if (data.DeltaByDate.Count > 0)
                    max = data.DeltaByDate.Values.Max();
                if (data.GammaByDate.Count > 0)
                    max = Math.Max(max, data.GammaByDate.Values.Max());
                if (data.VegaByDate.Count > 0)
                    max = Math.Max(max, data.VegaByDate.Values.Max());
                if (data.ThetaByDate.Count > 0)
                    max = Math.Max(max, data.ThetaByDate.Values.Max());
                if (max < double.Epsilon)
                    max = 1d;

                chart.ChartAreas[0].AxisY.LabelStyle.Format = calneVo.Extensions.ScaleString(max, TextBuilder.GetText(2, 13L, 13, 1133357921), 1);

                // The area 1 format uses the largest of the four single values, with no fallback
                // for zero or negative results.
                max = Math.Max(data.XAxisValue, data.YAxisValue);
                max = Math.Max(max, data.Total);
                max = Math.Max(max, data.ZAxisValue);
                chart.ChartAreas[1].AxisY2.LabelStyle.Format = calneVo.Extensions.ScaleString(max, TextBuilder.GetText(5, 3L, 8, 1133357926), 1);

                rangeSlider.Minimum = 0d;
                // The slider runs from 0 to the point count plus 1. With 5 Delta points it spans
                // 0..6, leaving one unit beyond positions 1..5 on each side.
                rangeSlider.Maximum = primarySeries.Points.Count + 1;
                rangeSlider.Range = new NRange1DD(rangeSlider.Minimum, rangeSlider.Maximum);
            }
            catch (Exception exception)
            {
                Logger.Iceberg.Error(exception);
            }
            finally
            {
                // Runs after success, early return or a logged exception, so updates resume and
                // the pending-redraw flag is always cleared.
                ResumeSeriesUpdates();
                RefreshChartAxes();
                redrawPending.Value = false;
            }
        }
    }
}
