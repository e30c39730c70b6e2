/*
 * Lets a left click on a legend entry show or hide a pair of series, then rescales the Y axes of
 * both chart areas to match what is visible. RefreshPrimaryAxis gathers the enabled series of the
 * first chart area and takes their Y range over the current X window through ComputeSeriesRange.
 * RefreshAllAxes takes the range of four fixed series for the secondary Y axis of the second area.
 * Both make the axis symmetric about zero, or fall back to NaN limits so the chart scales itself.
 */
#region Using directives
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using calneVo;
#endregion

namespace PortfolioCharts
{
	internal sealed partial class ChartPanel : IxroLio.UI.AbstractPartControl
	{
		private void OnChartMouseDown(object sender, MouseEventArgs e)
		{
			if(e.Button != MouseButtons.Left)
				return;

			HitTestResult hit = chart.HitTest(e.X, e.Y);
			if(hit == null)
				return;
			if(hit.ChartElementType != ChartElementType.LegendItem)
				return;
			
			LegendItem item = hit.Object as LegendItem;
			if(item == null)
				return;
			// Legend entries tied to a series report it through SeriesName; other entries are
			// matched by their own Name.
			string s = string.IsNullOrEmpty(item.SeriesName) ? item.Name : item.SeriesName;

			// Each label flips the Enabled flag of both series in its pair; an unknown label
			// changes nothing, but the axes are still recomputed.
			if(s == "Delta"){
				Context.PrimarySeries.Enabled = !Context.PrimarySeries.Enabled;
				Context.SecondarySeries.Enabled = !Context.SecondarySeries.Enabled;
			}
			else if(s == "Theta"){
				ThetaSeries.Enabled = !ThetaSeries.Enabled;
				Context.TertiarySeries.Enabled = !Context.TertiarySeries.Enabled;
			}
			else if(s == "Vega"){
				VegaSeries.Enabled = !VegaSeries.Enabled;
				ReferenceVegaSeries.Enabled = !ReferenceVegaSeries.Enabled;
			}
			else if(s == "Rho"){
				netSeries.Enabled = !netSeries.Enabled;
				rhoSeries.Enabled = !rhoSeries.Enabled;
			}

			RefreshPrimaryAxis();
			RefreshAllAxes();
		}

		private void RefreshPrimaryAxis() {

			// Without a set axis minimum the scan starts at index 0.
			int xmin = 0;
			if(!double.IsNaN(chart.ChartAreas[0].AxisX.Minimum))
				xmin = (int)Math.Round(chart.ChartAreas[0].AxisX.Minimum);

			int n = 0;
			foreach (Series serie in chart.Series)
			{
				if(serie == null || !serie.Enabled) { continue; }
				if(serie.ChartArea != chart.ChartAreas[0].Name) { continue; }
				n = Math.Max(n, serie.Points.Count);
			}
			// With no points in any enabled series of this area, the axis keeps its previous
			// limits.
			if(n < 1) { return; }

			// A set X maximum replaces the point count, so with AxisX 10 to 50 the scan covers
			// indices 9 through 49.
			if(!double.IsNaN(chart.ChartAreas[0].AxisX.Maximum))
				n = (int)Math.Round(chart.ChartAreas[0].AxisX.Maximum);
			xmin = Math.Max(xmin, 0);

			double ymin, ymax;
			ymin = Double.PositiveInfinity;
			ymax = Double.NegativeInfinity;

			foreach (Series serie in chart.Series)
			{
				if(serie == null || !serie.Enabled) { continue; }
				if(serie.ChartArea != chart.ChartAreas[0].Name) { continue; }
				ComputeSeriesRange(serie, xmin - 1, n - 1, ref ymin, ref ymax);
			}

			if(!double.IsInfinity(ymax) && !double.IsInfinity(ymin)) {
				// Keeps zero centred: a range of -3 to 8 becomes -8 to 8 before scaling, and only
				// the scaled ymax sets both limits.
				ymax = Math.Max(Math.Abs(ymax), Math.Abs(ymin));
				ymin = -ymax;
				Extensions.CalculateScales(ref ymin, ref ymax);
				chart.ChartAreas[0].AxisY.Minimum = -ymax;
				chart.ChartAreas[0].AxisY.Maximum = ymax;
				chart.ChartAreas[0].AxisY.LabelStyle.Format = ymax.ScaleString("#,##0.####");	
			}
			else {
				chart.ChartAreas[0].AxisY.Minimum = Double.NaN;
				chart.ChartAreas[0].AxisY.Maximum = Double.NaN;
				chart.ChartAreas[0].AxisY.LabelStyle.Format = "#,##0.####";
			}

		}

		private static void ComputeSeriesRange(Series serie, int min, int max, ref double ymin, ref double ymax)
		{
			if(serie == null || !serie.Enabled) { return; }
			if(serie.Points.Count < 1) { return; }

			// Clamping both bounds into 0 to Count-1 means a window wholly past the data reads
			// just the last point.
			min = Math.Max(min, 0);
			min = Math.Min(min, serie.Points.Count - 1);
			max = Math.Max(max, 0);
			max = Math.Min(max, serie.Points.Count - 1);

			for (int x = min; x <= max; x++)
			{
				// Only the first Y value of each point counts.
				double v = serie.Points[x].YValues[0];
				ymin = Math.Min(ymin, v);
				ymax = Math.Max(ymax, v);
			}
		}
		
		void RefreshAllAxes()
		{
			double ymin, ymax;
			ymin = Double.PositiveInfinity;
			ymax = Double.NegativeInfinity;

			GetSeriesRange(Context.SecondarySeries, ref ymin, ref ymax);
			GetSeriesRange(Context.TertiarySeries, ref ymin, ref ymax);
			GetSeriesRange(ReferenceVegaSeries, ref ymin, ref ymax);
			GetSeriesRange(rhoSeries, ref ymin, ref ymax);

			// The strict ymax > ymin test also sends a range with a single value back to automatic
			// scaling.
			if(!double.IsInfinity(ymax) && !double.IsInfinity(ymin) && ymax > ymin) {
				ymax = Math.Max(Math.Abs(ymax), Math.Abs(ymin));
				ymax = PortfolioChartControl3.NiceRound(ymax, 941, 948);
				chart.ChartAreas[1].AxisY2.Minimum = -ymax;
				chart.ChartAreas[1].AxisY2.Maximum = ymax;
				chart.ChartAreas[1].AxisY2.LabelStyle.Format = ymax.ScaleString("#,##0.####");
			} else {
				chart.ChartAreas[1].AxisY2.Minimum = Double.NaN;
				chart.ChartAreas[1].AxisY2.Maximum = Double.NaN;
				chart.ChartAreas[1].AxisY2.LabelStyle.Format = "#,##0.####";
			}
		}
	}
}
