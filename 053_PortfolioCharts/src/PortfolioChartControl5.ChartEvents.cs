/*
 * Handles chart interaction: it highlights the label for the active chart mode, rebuilds the
 * legend with a header row and one row per listed series, and toggles a series when its legend
 * entry is left-clicked. It also records the mouse X position for redraws and saves and restores
 * keyboard focus around chart use. CustomizeLegend refills legendCells with one trailing cell per
 * listed series, and RefreshStripLines then calls ProcessLegendCells. OnChartMouseMove and
 * RefreshStripLines share selectedIndex: the mouse handler stores the pointer's X and signals
 * state.RedrawEvent, while RefreshStripLines resets it to -1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;

namespace PortfolioCharts {
	internal sealed partial class PortfolioChartControl5 : AbstractPartControl {
		#region Private Methods
		/// <summary>
		/// Every label is first set to downColor so that only the label matching activeTab ends in
		/// accentColor2; an activeTab value with no case leaves all labels in downColor.
		/// </summary>
		void ApplyForeColors()
			{
			headerLabel.ForeColor = downColor;
			state.PnLLabel.ForeColor = downColor;
			state.DeltaLabel.ForeColor = downColor;
			statusLabel.ForeColor = downColor;
			state.VegaLabel.ForeColor = downColor;
			footerLabel.ForeColor = downColor;
			state.RhoLabel.ForeColor = downColor;
			state.MarginLabel.ForeColor = downColor;
			captionLabel.ForeColor = downColor;
			state.ExposureLabel.ForeColor = downColor;
			state.RiskLabel.ForeColor = downColor;
			switch (activeTab)
				{
				case ChartMode.Value:
					headerLabel.ForeColor = accentColor2;
					break;
				case ChartMode.PnL:
					state.PnLLabel.ForeColor = accentColor2;
					break;
				case ChartMode.Delta:
					state.DeltaLabel.ForeColor = accentColor2;
					break;
				case ChartMode.Gamma:
					statusLabel.ForeColor = accentColor2;
					break;
				case ChartMode.Vega:
					state.VegaLabel.ForeColor = accentColor2;
					break;
				case ChartMode.Theta:
					footerLabel.ForeColor = accentColor2;
					break;
				case ChartMode.Rho:
					state.RhoLabel.ForeColor = accentColor2;
					break;
				case ChartMode.Margin:
					state.MarginLabel.ForeColor = accentColor2;
					break;
				case ChartMode.Cash:
					captionLabel.ForeColor = accentColor2;
					break;
				case ChartMode.Exposure:
					state.ExposureLabel.ForeColor = accentColor2;
					break;
				case ChartMode.Risk:
					state.RiskLabel.ForeColor = accentColor2;
					break;
				}
			}

		/// <summary>
		/// The legend is rebuilt from scratch on each call, so clearing legendCells and
		/// LegendHeaderCell first drops entries for series that are no longer listed.
		/// </summary>
		void CustomizeLegend(object sender, CustomizeLegendEventArgs e) {
			legendCells.Clear();
			state.LegendHeaderCell = null;
			e.LegendItems.Clear();
			var header = new LegendItem{
				BorderWidth = 3,
				Color = Color.Transparent,
				MarkerColor = Color.Transparent,
				ImageStyle = LegendImageStyle.Line,
				SeriesName = string.Empty
				};
			header.Cells.Add(LegendCellType.Text, string.Empty, ContentAlignment.MiddleRight);
			header.Cells.Add(LegendCellType.Text, "Series", ContentAlignment.MiddleLeft);
			// This transparent run of 12 underscores takes up width in the right column without
			// showing, and it is kept in state.LegendHeaderCell.
			var symbolCell = new LegendCell{
									Alignment = ContentAlignment.MiddleRight,
									CellType = LegendCellType.Text,
									ForeColor = Color.Transparent,
									Text = new string('_', 12)
								};
			header.Cells.Add(symbolCell);
			state.LegendHeaderCell = symbolCell;
			e.LegendItems.Add(header);
			foreach (var series in chart.Series) {
				// Series hidden from the legend get neither a row nor a legendCells entry.
				if (!series.IsVisibleInLegend)
					continue;
				var text = series.LegendText;
				if (string.IsNullOrEmpty(text))
					text = series.Name;
				var item = new LegendItem{
					BorderWidth = series.BorderWidth,
					Color = series.Color,
					MarkerColor = series.MarkerColor,
					ImageStyle = LegendImageStyle.Line,
					SeriesName = series.Name
					};
				item.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleRight);
				var cell = new LegendCell{
					Alignment = ContentAlignment.MiddleLeft,
					CellType = LegendCellType.Text,
					};
				// Enabled series show their name in accentColor2 and disabled ones in downColor,
				// so the legend shows which series are switched off.
				if (series.Enabled) {
					cell.ForeColor = accentColor2;
					} else {
						cell.ForeColor = downColor;
					}
				cell.Text = text;
				item.Cells.Add(cell);
				cell = new LegendCell{
										Alignment = ContentAlignment.MiddleRight,
										CellType = LegendCellType.Text,
										ForeColor = Color.Transparent,
										Text = new string('_', 12)
									};
				item.Cells.Add(cell);
				// If the same series already has an entry, it is replaced with this row's trailing
				// cell.
				legendCells.AddOrUpdate(series, cell, (k, v) => cell);
				e.LegendItems.Add(item);
				}
}

		/// <summary>
		/// Only a left click on a legend item whose SeriesName finds a series flips that series'
		/// Enabled flag; any other click returns with nothing changed.
		/// </summary>
		void ToggleSeriesOnLegendClick(Object sender, MouseEventArgs e) {
			if(e.Button != MouseButtons.Left) return;
			var hit = chart.HitTest(e.X, e.Y);
			if(hit == null || hit.ChartElementType != ChartElementType.LegendItem)
				return;
			var item = hit.Object as LegendItem;
			if(item == null)
				return;
			var series = chart.Series.FindByName(item.SeriesName);
			if(series == null)
				return;
			series.Enabled = !series.Enabled;
		}

		void OnChartMouseMove(object sender, MouseEventArgs e) {
			// The raw pixel X coordinate is stored here, not a data point index.
			selectedIndex = e.X;
			state.RedrawEvent.Set();
		}

		void UpdateFocusedControl(object sender, EventArgs e) {
			// This is cleared first, so when the control's form is not the active form there is no
			// control to restore focus to.
			focusedControl = null;
			// Check whether the control is located in the active form or not
			if (Form.ActiveForm != FindForm())	return;
			// Get the handle of the control that has the focus
			var handle=GetFocus();
			// Check whether the handle is zero or not
			 if (handle!=IntPtr.Zero) {
				// Remember the control that has the focus
				focusedControl = FromHandle(handle);
			}
			// The chart takes focus only after the previous holder is recorded, so
			// RefreshStripLines can give focus back to it.
			chart.Focus();
		}

		void RefreshStripLines(object sender, EventArgs e) {
			ProcessLegendCells();
			if (state.CursorLine != null)
				state.CursorLine.IntervalOffset = double.NegativeInfinity;
			selectedIndex = -1;
			// This returns focus to the control recorded by UpdateFocusedControl, if one was
			// found.
			if (focusedControl != null)
				focusedControl.Focus();
			}
		#endregion
		}
}
