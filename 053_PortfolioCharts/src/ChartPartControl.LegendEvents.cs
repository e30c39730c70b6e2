/*
 * Handles two chart events for this part control: it rebuilds the legend from the chart's series,
 * and it applies the range slider's selection to the first chart area's X axis. Legend text colour
 * shows whether each series is enabled, and every slider change ends with a call to
 * UpdateChartScales.
 */
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.UI;
using Nevron.UI.WinForm.Controls;

namespace PortfolioCharts
{
	internal sealed partial class ChartPartControl : AbstractPartControl
	{
		private void OnCustomizeLegend(object sender, CustomizeLegendEventArgs e)
		{
			MetroColorGeneratorParameters colorParameters = PortfolioChartControl2.GetMetroColorParameters('Ƭ', 503);
			int canvasLuminance = SuspendedContextPair.GetColorLuminance(colorParameters.CanvasColor, '\u0086', 203);

			// Clearing first means the legend holds only the items built here, one per series
			// marked visible in legend, in series order.
			e.LegendItems.Clear();
			foreach (Series series in chartHost.ResultChart.Series)
			{
				if (!series.IsVisibleInLegend)
				{
					continue;
				}

				string legendText = series.LegendText;
				// An empty LegendText falls back to the series name.
				if (string.IsNullOrEmpty(legendText))
				{
					legendText = series.Name;
				}

				LegendItem legendItem = new LegendItem();
				legendItem.BorderWidth = series.BorderWidth;
				legendItem.BorderColor = series.BorderColor;
				legendItem.Color = series.Color;
				legendItem.ImageStyle = LegendImageStyle.Rectangle;
				legendItem.SeriesName = series.Name;

				LegendCell symbolCell = new LegendCell();
				symbolCell.CellType = LegendCellType.SeriesSymbol;
				symbolCell.Text = string.Empty;
				symbolCell.Alignment = ContentAlignment.MiddleCenter;
				// When the value derived from the canvas colour exceeds 127, only the symbol
				// height is doubled, so a 10x5 symbol becomes 10x10.
				if (canvasLuminance > 127)
				{
					Size symbolSize = symbolCell.SeriesSymbolSize;
					symbolCell.SeriesSymbolSize = new Size(symbolSize.Width, symbolSize.Height * 2);
				}
				legendItem.Cells.Add(symbolCell);

				LegendCell textCell = new LegendCell { Alignment = ContentAlignment.MiddleLeft, CellType = LegendCellType.Text };
				// Text for disabled series is drawn in the low-light colour.
				textCell.ForeColor = series.Enabled ? chartHost.HighlightColor : chartHost.LowlightColor;
				textCell.Text = legendText;
				legendItem.Cells.Add(textCell);

				e.LegendItems.Add(legendItem);
			}
		}

		private void OnRangeSliderChanged(object sender, RangeSliderEventArgs e)
		{
			try
			{
				int begin = (int)Math.Round(PayoffColorPanel.GetRange(rangeSlider, 'S', 37).Begin);
				int end = (int)Math.Round(PayoffColorPanel.GetRange(rangeSlider, 'ʙ', 751).End);
				// Bounds are rounded to whole values, then begin is clamped to 0 and end to point
				// count plus one, so with 50 points a slider end of 60 becomes 51.
				if (begin < 0)
				{
					begin = 0;
				}
				if (end > chartHost.ReturnSeries.Points.Count + 1)
				{
					end = chartHost.ReturnSeries.Points.Count + 1;
				}

				Axis axisX = chartHost.ResultChart.ChartAreas[0].AxisX;
				// An empty or inverted range sets both bounds to NaN, which returns the axis to
				// automatic scaling.
				if (end > begin)
				{
					axisX.Minimum = begin;
					axisX.Maximum = end;
				}
				else
				{
					axisX.Minimum = double.NaN;
					axisX.Maximum = double.NaN;
				}
			}
			finally
			{
				// This runs in finally, so scales update even if reading the slider throws.
				UpdateChartScales();
			}
		}
	}
}
