/*
 * Draws last-value markers over a real-time chart and keeps a cursor readout in step with the
 * mouse. A mouse move stores the cursor's X pixel in viewState.pointCount and signals StopEvent.
 * Each refresh-timer tick invalidates the chart only when that event was signaled, so bursts of
 * mouse moves give at most one redraw per tick. Every chart paint then calls UpdateChartValues,
 * which turns the pixel into an axis value, looks up the nearest point and fills the header and
 * per-series labels. Each handler logs its exceptions instead of letting them reach the UI loop.
 */
using beeUI;

using IxroLio.UI;

using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Volatility.Controls.Charts
{
	public partial class CtlRealTimeImpliedVolatility : AbstractPartControl
	{
		private void DrawLastValueMarkers(object sender, PaintEventArgs e)
		{
			try
			{
				if (base.DesignMode)
				{
					return;
				}
				ChartArea area = volatilityChart.ChartAreas[0];
				Size clientSize = volatilityChart.ClientSize;
				// Position is in percent of the client size and InnerPlotPosition in percent of
				// the area: with width 800, area X 10% and width 80%, areaX is 80 and areaWidth
				// 640.
				float areaX = area.Position.X * clientSize.Width / 100f;
				float areaWidth = area.Position.Width * clientSize.Width / 100f;
				float areaY = area.Position.Y * clientSize.Height / 100f;
				float areaHeight = area.Position.Height * clientSize.Height / 100f;
				// plotX stays relative to the area while plotY adds areaY; the area's left edge is
				// passed separately as offset.
				float plotX = area.InnerPlotPosition.X * areaWidth / 100f;
				float plotWidth = area.InnerPlotPosition.Width * areaWidth / 100f;
				float plotY = areaY + area.InnerPlotPosition.Y * areaHeight / 100f;
				float plotHeight = area.InnerPlotPosition.Height * areaHeight / 100f;
				Rectangle plotArea = new Rectangle((int)Math.Round((double)plotX), (int)Math.Round((double)plotY), (int)Math.Round((double)plotWidth), (int)Math.Round((double)plotHeight));
				int offset = (int)Math.Round((double)areaX);
				if (viewState.series.Enabled)
				{
					viewState.lastValueMarker.Paint(e.Graphics, Font, plotArea, offset);
				}
				foreach (Series series in volatilityChart.Series)
				{
					if (series == null || !series.Enabled)
					{
						continue;
					}
					if (lastValueMarkers.TryGetValue(series, out LastValueMarker marker) && marker != null)
					{
						marker.Paint(e.Graphics, Font, plotArea, offset);
					}
				}
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Iceberg.Error(ex);
			}
		}

		private void TrackMouseIndex(object sender, MouseEventArgs e)
		{
			try
			{
				// This holds a pixel X, not a count; a negative value means there is no cursor
				// position.
				viewState.pointCount = e.X;
				StopEvent?.Set();
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Iceberg.Error(ex);
			}
		}

		private void HandleChartPaint(object sender, ChartPaintEventArgs e)
		{
			try
			{
				UpdateChartValues();
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Iceberg.Error(ex);
			}
		}

		private void RefreshChart(object sender, EventArgs e)
		{
			try
			{
				if (base.IsDisposed || base.Disposing)
				{
					return;
				}
				// The timer is stopped while this runs so ticks cannot overlap, and the finally
				// block restarts it unless the control is being disposed.
				refreshTimer.Enabled = false;
				// WaitOne(0) tests the signal without blocking, and the reset lets the next mouse
				// move request another redraw.
				if (StopEvent?.WaitOne(0) == true)
				{
					StopEvent?.Reset();
					volatilityChart.Invalidate();
				}
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Iceberg.Error(ex);
			}
			finally
			{
				if (!base.IsDisposed && !base.Disposing)
				{
					refreshTimer.Enabled = true;
				}
			}
		}

		private void UpdateChartValues()
		{
			try
			{
				if (viewState.pointCount < 0)
				{
					SetStripLineInterval(viewState.stripLine, double.NegativeInfinity, 'ï', 'ù');
					RemoveMarkerLabels();
					return;
				}
				double value = volatilityChart.ChartAreas[0].AxisX.PixelPositionToValue(viewState.pointCount);
				int index = -1;
				string text = string.Empty;
				foreach (Series series in volatilityChart.Series)
				{
					if (series == null || !series.Enabled)
					{
						continue;
					}
					index = FindClosestPointIndex(value, series, LocalizedText, out text);
					// An index without text is discarded, so the next enabled series is tried.
					if (string.IsNullOrEmpty(text))
					{
						index = -1;
						continue;
					}
					if (index >= 0 && index < series.Points.Count)
					{
						break;
					}
				}
				if (index < 0)
				{
					RemoveMarkerLabels();
					return;
				}
				if (!string.IsNullOrEmpty(text) && HeaderLabel != null)
				{
					HeaderLabel.Text = text;
				}
				SetStripLineInterval(viewState.stripLine, index, '½', '«');
				foreach (Series series in volatilityChart.Series)
				{
					if (series == null)
					{
						continue;
					}
					// Series without a label are skipped, and disabled ones get their label
					// cleared.
					if (!viewState.seriesLabels.TryGetValue(series, out Label label))
					{
						label = null;
					}
					if (label == null)
					{
						continue;
					}
					if (!series.Enabled)
					{
						label.Text = string.Empty;
						continue;
					}
					double pointValue = GetPointValue(series, index);
					// A value that fails the price check clears the label instead of showing a
					// number.
					if (calneVo.Extensions.IsValidPrice(pointValue))
					{
						label.Text = pointValue.ToString(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 6, 1604672540), CultureInfo.InvariantCulture);
					}
					else
					{
						label.Text = string.Empty;
					}
				}
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Iceberg.Error(ex);
			}
		}
	}
}
