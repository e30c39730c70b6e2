/*
 * Paints value markers over the chart's plot area, fills the info panel with the values under the
 * cursor, and throttles redraws. Chart_Paint turns the chart area's percentage positions into
 * pixels and passes the plot rectangle to PaintMarker for each marker, which gives the marker its
 * Y axis label format before painting it. UpdateInfoPanel maps cursorX to the nearest point index,
 * moves the crosshair strip line there and reads that index from every series of the current chart
 * type. RefreshTimer_Tick invalidates the chart only when redrawEvent has been set.
 */
#region Using Directives

using zalneBex;
using beeUI;
using IxroLio.UI.Forms.Portfolio;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

#endregion

namespace IxroLio.UI.Controls
{
	public sealed partial class CtlPortfolioHistoryDataChart : AbstractPartControl
	{
		private void Chart_Paint(object d, PaintEventArgs e)
		{
			try
			{
				ChartArea area = chart.ChartAreas[0];
				Size clientSize = chart.ClientSize;
				// Position is a percentage of the chart's client size and InnerPlotPosition a
				// percentage of the area. For example, area X 10 and width 80 on a 500 px wide
				// chart give areaX 50 and areaWidth 400, and an inner X of 5 then gives innerX 20.
				float areaX = area.Position.X * clientSize.Width / 100f;
				float areaWidth = area.Position.Width * clientSize.Width / 100f;
				float areaY = area.Position.Y * clientSize.Height / 100f;
				float areaHeight = area.Position.Height * clientSize.Height / 100f;
				// Unlike innerY, innerX is not shifted by the area's edge; the area's left edge is
				// passed to each marker separately as offset.
				float innerX = area.InnerPlotPosition.X * areaWidth / 100f;
				float innerWidth = area.InnerPlotPosition.Width * areaWidth / 100f;
				float innerY = areaY + area.InnerPlotPosition.Y * areaHeight / 100f;
				float innerHeight = area.InnerPlotPosition.Height * areaHeight / 100f;
				Rectangle plotRect = new Rectangle((int)Math.Round(innerX), (int)Math.Round(innerY), (int)Math.Round(innerWidth), (int)Math.Round(innerHeight));
				int offset = (int)Math.Round(areaX);

				// Markers are painted in this order, so later ones draw over earlier ones where
				// they overlap.
				PaintMarker(settings.lastValueMarker, e.Graphics, plotRect, offset);
				PaintMarker(secondaryMarker, e.Graphics, plotRect, offset);
				PaintMarker(tertiaryMarker, e.Graphics, plotRect, offset);
				PaintMarker(quaternaryMarker, e.Graphics, plotRect, offset);
				PaintMarker(settings.firstValueMarker, e.Graphics, plotRect, offset);
				PaintMarker(bidMarker, e.Graphics, plotRect, offset);
				PaintMarker(askMarker, e.Graphics, plotRect, offset);
				PaintMarker(closeMarker, e.Graphics, plotRect, offset);
				PaintMarker(drawdownMarker, e.Graphics, plotRect, offset);
				PaintMarker(averageMarker, e.Graphics, plotRect, offset);
				PaintMarker(settings.rangeMarker, e.Graphics, plotRect, offset);
				PaintMarker(lastValueMarker, e.Graphics, plotRect, offset);
			}
			catch (Exception ex)
			{
				// An exception stops the remaining markers but is logged instead of escaping the
				// paint handler.
				Logger.Iceberg.Error(ex);
			}
		}

		private void OpenZoom(object d, EventArgs e)
		{
			// Copying the delegate keeps the null check and the call on the same value even if a
			// subscriber detaches in between.
			EventHandler handler = openZoomHandler;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		private void UpdateInfoPanel()
		{
			// A negative cursorX means no cursor position; negative infinity moves the crosshair
			// out of view.
			if (cursorX < 0)
			{
				crosshairStripLine.IntervalOffset = double.NegativeInfinity;
				infoPanel.Clear();
				return;
			}

			// The cursor's pixel column becomes an X-axis value, and the point is looked up in the
			// series that drives the current chart type.
			double x = chart.ChartAreas[0].AxisX.PixelPositionToValue(cursorX);
			int index = -1;
			if (chartType == ChartType.Strategy)
			{
				index = FindNearestPointIndex(x, secondarySeries);
				if (index < 0 || index >= secondarySeries.Points.Count)
				{
					infoPanel.Clear();
					return;
				}
			}
			else
			{
				index = FindNearestPointIndex(x, deltaSeries);
				if (index < 0 || index >= deltaSeries.Points.Count)
				{
					infoPanel.Clear();
					return;
				}
			}

			try
			{
				crosshairStripLine.IntervalOffset = index;
				PortfolioHistoryInfoPanelDataEventArgs args = new PortfolioHistoryInfoPanelDataEventArgs();
				// Only the driving series is bounds-checked, so any other series with fewer points
				// throws here and the exception is logged. For a chart type other than Strategy or
				// Greeks, only the crosshair moves and args keeps its defaults.
				if (chartType == ChartType.Strategy)
				{
					args.DateTimeString = secondarySeries.Points[index].AxisLabel;
					args.AtNowUnAccounted = GetPointValue(primarySeries.Points[index]);
					args.AtNow = GetPointValue(secondarySeries.Points[index]);
					args.UnRealized = GetPointValue(tertiarySeries.Points[index]);
					args.Realized = GetPointValue(QuaternarySeries.Points[index]);
					args.Commitment = GetPointValue(settings.bidSeries.Points[index]);
					args.ValueAtRisk = GetPointValue(settings.askSeries.Points[index]);
					args.MarkToMarket = GetPointValue(settings.volumeSeries.Points[index]);
				}
				if (chartType == ChartType.Greeks)
				{
					args.DateTimeString = deltaSeries.Points[index].AxisLabel;
					args.Delta = GetPointValue(deltaSeries.Points[index]);
					args.Gamma = GetPointValue(PositionSeriesA.Points[index]);
					args.Theta = GetPointValue(PositionSeriesB.Points[index]);
					args.Vega = GetPointValue(vegaSeries.Points[index]);
					args.Rho = GetPointValue(rhoSeries.Points[index]);
				}
				if (infoPanel.Visible)
				{
					infoPanel.DrawInfo(args);
				}
				// The event is raised even when the panel is hidden, so subscribers still receive
				// the values.
				EventHandler<PortfolioHistoryInfoPanelDataEventArgs> handler = OnInfoPanelUpdate;
				if (handler != null)
				{
					handler(this, args);
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}

		private void PaintMarker(LastValueMarker d, Graphics e, Rectangle m, int t)
		{
			if (e == null || d == null || d.Series == null || !d.Series.Enabled)
			{
				return;
			}

			string format;
			// A marker on the primary Y axis uses AxisY's label format and every other marker uses
			// AxisY2's, so its label matches the scale it sits against.
			if (d.Series.YAxisType == AxisType.Primary)
			{
				format = chart.ChartAreas[0].AxisY.LabelStyle.Format;
			}
			else
			{
				format = chart.ChartAreas[0].AxisY2.LabelStyle.Format;
			}
			d.LabelFormat = format;
			d.Paint(e, Font, m, t);
		}

		private void RefreshTimer_Tick(object d, EventArgs e)
		{
			try
			{
				if (IsDisposed || Disposing)
				{
					return;
				}
				// The timer is paused during the tick and re-enabled in finally only if the
				// control is not being disposed.
				settings.RefreshTimer.Enabled = false;
				// WaitOne(0) tests redrawEvent without blocking. Resetting it before Invalidate
				// means a redraw requested after this point is handled on a later tick.
				if (!redrawEvent.WaitOne(0))
				{
					return;
				}
				redrawEvent.Reset();
				chart.Invalidate();
			}
			finally
			{
				if (!IsDisposed && !Disposing)
				{
					settings.RefreshTimer.Enabled = true;
				}
			}
		}
	}
}
