/*
 * Handles the chart's events: it rebuilds legend items from one of two series lists, toggles a
 * series when its legend entry is left-clicked, and manages focus and the crosshair. RestoreFocus
 * records the control holding focus and moves focus to the chart, and ResetCursorLine later hands
 * focus back through the shared previousFocusedControl. A mouse-up stores cursorX and sets
 * redrawEvent, and every paint refreshes the info panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.Metro.ColorTables;
using zalneBex;

namespace IxroLio.UI.Controls
{
	public sealed partial class CtlPortfolioHistoryDataChart : AbstractPartControl
	{
		/// <summary>
		/// The fill gets alpha m while the border stays the opaque colour, so m = 128 gives a
		/// half-transparent fill with a solid edge; m must lie in 0–255 or Color.FromArgb throws.
		/// </summary>
		private static void ApplySeriesBorderColor(Series d, Color e, int m = 255)
		{
			if (d == null)
			{
				return;
			}
			d.Color = Color.FromArgb(m, e);
			d.BorderColor = e;
		}

		private void CustomizeLegend(object d, CustomizeLegendEventArgs e)
		{
			LegendImageStyle m = LegendImageStyle.Line;
			// The legend whose name equals the DecodeString result lists allSeries; any other
			// legend lists greekSeries.
			var t = (string.Equals(e.LegendName, CtlFuturesTermStructure.DecodeString(null, 1909684562, 1)) ? allSeries : greekSeries);
			if (t == null)
			{
				return;
			}
			MetroColorGeneratorParameters colorParameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
			int canvasRed = colorParameters.CanvasColor.R;
			// The default items are dropped, so only series with IsVisibleInLegend appear.
			e.LegendItems.Clear();
			foreach (Series item in t)
			{
				if (!item.IsVisibleInLegend)
				{
					continue;
				}
				string legendText = item.LegendText;
				if (string.IsNullOrWhiteSpace(legendText))
				{
					legendText = item.Name;
				}
				LegendItem legendItem = new LegendItem();
				legendItem.BorderWidth = item.BorderWidth;
				legendItem.BorderColor = item.Color;
				legendItem.BorderDashStyle = item.BorderDashStyle;
				legendItem.Color = item.Color;
				legendItem.ImageStyle = m;
				// OnChartMouseDown uses this name to find the series again when the item is
				// clicked.
				legendItem.SeriesName = item.Name;
				LegendCell value = new LegendCell
				{
					CellType = LegendCellType.SeriesSymbol,
					Text = string.Empty,
					Alignment = ContentAlignment.MiddleCenter
				};
				// A canvas red channel above 127 (for example 200) doubles the symbol height; 127
				// or less keeps the default size.
				if (canvasRed > 127)
				{
					Size seriesSymbolSize = value.SeriesSymbolSize;
					value.SeriesSymbolSize = new Size(seriesSymbolSize.Width, seriesSymbolSize.Height * 2);
				}
				legendItem.Cells.Add(value);
				LegendCell textCell = new LegendCell
				{
					Alignment = ContentAlignment.MiddleLeft,
					CellType = LegendCellType.Text
				};
				// A disabled series gets axisColor text, so the legend shows its toggled-off
				// state.
				textCell.ForeColor = (item.Enabled ? equityColor : axisColor);
				textCell.Text = legendText;
				legendItem.Cells.Add(textCell);
				e.LegendItems.Add(legendItem);
			}
		}

		private void OnChartMouseDown(object d, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			HitTestResult hitTestResult = chart.HitTest(e.X, e.Y);
			if (hitTestResult == null || hitTestResult.ChartElementType != ChartElementType.LegendItem)
			{
				return;
			}
			LegendItem legendItem = hitTestResult.Object as LegendItem;
			if (legendItem == null)
			{
				return;
			}
			Series series = chart.Series[legendItem.SeriesName];
			if (series == null)
			{
				return;
			}
			// primarySeries and settings.priceSeries are kept in the same state: toggling either
			// one copies its Enabled value to the other, while any other series toggles alone.
			series.Enabled = !series.Enabled;
			if (series == primarySeries)
			{
				settings.priceSeries.Enabled = series.Enabled;
			}
			else
			{
				if (series != settings.priceSeries)
				{
					return;
				}
				primarySeries.Enabled = series.Enabled;
			}
		}

		private void RestoreFocus(object d, EventArgs e)
		{
			// It is cleared first, so nothing stale is refocused when this form is not the active
			// one.
			previousFocusedControl = null;
			Form activeForm = Form.ActiveForm;
			ContainerControl containerControl = ParentForm;
			if (activeForm != containerControl)
			{
				return;
			}
			IntPtr intPtr = GetFocus();
			if (intPtr != IntPtr.Zero)
			{
				previousFocusedControl = Control.FromHandle(intPtr);
			}
			chart.Focus();
		}

		private void ResetCursorLine(object d, EventArgs e)
		{
			infoPanel.Clear();
			if (crosshairStripLine != null)
			{
				// A negative-infinity offset places the strip line outside any axis range.
				crosshairStripLine.IntervalOffset = double.NegativeInfinity;
			}
			cursorX = -1;
			if (previousFocusedControl != null)
			{
				previousFocusedControl.Focus();
			}
		}

		private void OnMouseUpSignal(object d, MouseEventArgs e)
		{
			cursorX = e.Location.X;
			// Only the position is stored here; whoever waits on redrawEvent does the work.
			redrawEvent.Set();
		}

		private void OnChartPaint(object d, ChartPaintEventArgs e)
		{
			try
			{
				UpdateInfoPanel();
			}
			catch (Exception ex)
			{
				Logger logger = CtlPortfolioHistoryDataInfoPanel.GetLogger(0, 0);
				logger.Error(ex);
			}
		}
	}
}
