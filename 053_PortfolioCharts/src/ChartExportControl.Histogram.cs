/*
 * Rebuilds the chart from a ChartState snapshot: the four keyed maps are plotted as points in
 * sorted key order, the four scalar values become single points in the second chart area, and axis
 * labels, Y-axis formats and the range slider are then rebuilt to match. Series updates are
 * bracketed by ClearSeriesPoints and ResumeSeriesPoints, and the finally block restores scales and
 * clears the busy flag on every exit path.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.GraphicsCore;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class ChartExportControl : IxroLio.UI.AbstractPartControl
    {
		
		private void PopulateHistogram(ChartExportControl.ChartState m)
		{
			int n;
			try
			{
				// Each early return below still passes through the finally block, so series
				// resume, scales update and the busy flag is cleared even when nothing is drawn.
				if (BackgroundHelpers.IsReady<Control>(this, 'β', '\u038D'))
					return;
				if (m == null)
					return;
				if (m.ValueByKey == null)
					return;
				if (m.ScoreByKey == null)
					return;
				if (m.TotalByKey == null)
					return;
				if (m.CountByKey == null)
					return;
				if (m.SeenKeys == null)
					return;
				if (m.KeyOrder == null)
					return;

				this.chart.ChartAreas[0].AxisX.CustomLabels.Clear();
				this.chart.ChartAreas[1].AxisX.CustomLabels.Clear();
				this.ClearSeriesPoints();

				// Sorting by key gives the same order as the label loop further down, so the nth
				// custom label sits over the nth point.
				foreach (var pair in m.ValueByKey.OrderBy(p => p.Key))
					FindDataPoint(equitySeries, pair.Key, pair.Value);

				foreach (var pair in m.ScoreByKey.OrderBy(p => p.Key))
					FindDataPoint(controlHost.PayoffSeries, pair.Key, pair.Value);

				foreach (var pair in m.TotalByKey.OrderBy(p => p.Key))
					FindDataPoint(dataSeries, pair.Key, pair.Value);

				foreach (var pair in m.CountByKey.OrderBy(p => p.Key))
				{
					bool seen = m.SeenKeys.Contains(pair.Key);
					// Styling is applied only when FindDataPoint yields a DataPoint and the key is
					// also in SeenKeys; other keys keep the default look.
					object item = FindDataPoint(controlHost.ReferenceSeries, pair.Key, pair.Value);
					if (item is DataPoint && seen)
					{
						DataPoint point = (DataPoint)item;
						point.LabelToolTip = string.Format(TextBuilder.ႨႨ(1, 7L, 12, 1133357279), pair.Key.Trim(), pair.Value.ToString(string.Empty));
						point.BackGradientStyle = GradientStyle.TopBottom;
						// Alpha 223 at the top fading to 32 at the bottom gives a vertical
						// gradient in the series colour.
						point.Color = Color.FromArgb(223, controlHost.ReferenceSeries.Color);
						point.BackSecondaryColor = Color.FromArgb(32, controlHost.ReferenceSeries.Color);
					}
				}

				// The scalar values are plotted as single points with an empty key.
				FindDataPoint(benchmarkSeries, string.Empty, m.LowBound);
				FindDataPoint(signalSeries, string.Empty, m.HighBound);
				FindDataPoint(controlHost.MarkerSeries, string.Empty, m.Scale);
				DataPoint offsetPoint = FindDataPoint(controlHost.BandSeries, string.Empty, m.Offset) as DataPoint;
				if (offsetPoint != null)
				{
					// The offset tooltip is set only when at least one key has been seen, but the
					// gradient is applied either way.
					if (m.SeenKeys.Count > 0)
						offsetPoint.LabelToolTip = frmHedgeSettings.Ⴓ(634196481, 2, 5, 12) + m.Offset.ToString(string.Empty);
					offsetPoint.BackGradientStyle = GradientStyle.TopBottom;
					offsetPoint.Color = Color.FromArgb(223, controlHost.BandSeries.Color);
					offsetPoint.BackSecondaryColor = Color.FromArgb(32, controlHost.BandSeries.Color);
				}

				CustomLabel customLabel = null;
				n = 0;
				foreach (var pair in m.ValueByKey.OrderBy(p => p.Key))
				{
					string label = pair.Key.Trim();
					// The full trimmed key is recorded before any shortening, so SharedLabels gets
					// untruncated names.
					m.KeyOrder.Add(label);
					// A 15-character key becomes its first 10 characters, trimmed, plus a suffix.
					if (label.Length > 12)
						label = label.Substring(0, 10).Trim() + TextBuilder.ႨႨ(2, 0L, 9, 1133357918);
					customLabel = new CustomLabel();
					customLabel.ForeColor = accentColor;
					customLabel.Text = label;
					n++;
					// Label n spans n-0.5 to n+0.5, so the third key covers 2.5 to 3.5, centred on
					// position 3.
					customLabel.FromPosition = n - 0.5;
					customLabel.ToPosition = n + 0.5;
					this.chart.ChartAreas[0].AxisX.CustomLabels.Add(customLabel);
				}

				customLabel = new CustomLabel();
				customLabel.ForeColor = accentColor;
				customLabel.FromPosition = 0.5;
				customLabel.ToPosition = 1.5;
				customLabel.Text = (string)frmHedgeSettings.Ⴓ(634196788, 6, 12, 4);
				this.chart.ChartAreas[1].AxisX.CustomLabels.Add(customLabel);

				double maxValue = 0d;
				if (m.ValueByKey.Count > 0)
					maxValue = m.ValueByKey.Values.Max();
				if (m.ScoreByKey.Count > 0)
					maxValue = Math.Max(maxValue, m.ScoreByKey.Values.Max());
				if (m.TotalByKey.Count > 0)
					maxValue = Math.Max(maxValue, m.TotalByKey.Values.Max());
				if (m.CountByKey.Count > 0)
					maxValue = Math.Max(maxValue, m.CountByKey.Values.Max());
				// If every map is empty or its largest value is zero or negative, 1 is used so the
				// format is still derived from a positive value.
				if (maxValue < double.Epsilon)
					maxValue = 1d;
				this.chart.ChartAreas[0].AxisY.LabelStyle.Format = calneVo.Extensions.ScaleString(maxValue, TextBuilder.ႨႨ(0, 12L, 13, 1133357923), 1);

				maxValue = Math.Max(m.LowBound, m.HighBound);
				maxValue = Math.Max(maxValue, m.Scale);
				maxValue = Math.Max(maxValue, m.Offset);
				this.chart.ChartAreas[1].AxisY2.LabelStyle.Format = calneVo.Extensions.ScaleString(maxValue, TextBuilder.ႨႨ(1, 1L, 14, 1133357922), 1);

				controlHost.StrikeRangeSlider.Minimum = 0d;
				// With 5 points the slider runs from 0 to 6, and the whole range is selected.
				controlHost.StrikeRangeSlider.Maximum = equitySeries.Points.Count + 1;
				controlHost.StrikeRangeSlider.Range = new NRange1DD(controlHost.StrikeRangeSlider.Minimum, controlHost.StrikeRangeSlider.Maximum);
				controlHost.SharedLabels.Value = m.KeyOrder;
			}
			catch (Exception ex)
			{
				// Errors are logged and swallowed, so callers never see them.
				zalneBex.Logger.Iceberg.Error(ex);
			}
			finally
			{
				this.ResumeSeriesPoints();
				this.UpdateScales();
				controlHost.IsBusy.Value = false;
			}
		}

    }
}
