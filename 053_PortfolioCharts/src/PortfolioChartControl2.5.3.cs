/*
 * Handles the chart control's period captions, legend and mouse and focus input. A caption label's
 * tag picks the chart period, which recolors the period labels and sets a chart title. The legend
 * is rebuilt on each customize pass as one header row plus a row for each series whose legend
 * visibility check passes. The trailing cell of each series row is stored in kw.LegendCells, keyed
 * by series, and the header's trailing cell is stored in legendCell. Left clicks on legend rows
 * toggle series, mouse moves update selectedIndex, and ResetLegendSelection clears that state and
 * gives focus back to the control saved by OnFocusCheck.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Portfolio.Views;

namespace PortfolioCharts
{
	internal sealed partial class PortfolioChartControl2 : IxroLio.UI.AbstractPartControl
	{
		/// <summary>
		/// Sets the chart period from the label that raised the event. Senders that are not Labels
		/// are ignored.
		/// </summary>
		private void OnCaptionLoaded(object sender, EventArgs e)
		{
			Label label = sender as Label;
			if (label != null)
			{
				// Any exception is swallowed. If reading or casting the tag fails, chartMode keeps
				// its old value and no redraw is requested.
				try
				{
					this.chartMode = (ChartLoadState)PortfolioSettingsPanel.GetControlTag<Control>(label, 751, 'ʯ');
					// ApplyFormatting reads chartMode, so chartMode must be assigned before this
					// call.
					this.ApplyFormatting();
					// Index 1 needs at least two chart titles. With fewer, the indexer throws, the
					// catch drops the update, and the redraw flag stays unset.
					PortfolioSettingsPanel3.GetChartTitles<Chart>(this.chart, 476, 496)[1].Text = ExposureSettingsControl.GetControlText<Control>(label, 513, 531);
					// This is set last, so a full redraw is flagged only after the mode, the
					// colors and the title have all been updated.
					this.m_fullRedrawRequired = true;
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Gives every listed label the inactive color, then gives the active color to the one
		/// label matched by chartMode, so at most one label stands out.
		/// </summary>
		private void ApplyFormatting()
		{
			IxroLio.Portfolio.Import.CsvImport.SetForeColor<Control>(this.kw.OneMonthLabel, this.kw.InactiveColor, 744, 645);
			IxroLio.Portfolio.Import.CsvImport.SetForeColor<Control>(this.kw.YearToDateLabel, this.kw.InactiveColor, 571, 598);
			IxroLio.Portfolio.Import.CsvImport.SetForeColor<Control>(this.kw.OneYearLabel, this.kw.InactiveColor, 34, 79);
			IxroLio.Portfolio.Import.CsvImport.SetForeColor<Control>(this.kw.ThreeYearsLabel, this.kw.InactiveColor, 450, 431);
			IxroLio.Portfolio.Import.CsvImport.SetForeColor<Control>(this.kw.OneWeekLabel, this.kw.InactiveColor, 834, 815);
			IxroLio.Portfolio.Import.CsvImport.SetForeColor<Control>(this.kw.ThreeMonthsLabel, this.kw.InactiveColor, 922, 1015);
			IxroLio.Portfolio.Import.CsvImport.SetForeColor<Control>(this.statusLabel, this.kw.InactiveColor, 314, 343);
			IxroLio.Portfolio.Import.CsvImport.SetForeColor<Control>(this.captionLabel, this.kw.InactiveColor, 937, 964);
			IxroLio.Portfolio.Import.CsvImport.SetForeColor<Control>(this.kw.OneDayLabel, this.kw.InactiveColor, 673, 716);
			IxroLio.Portfolio.Import.CsvImport.SetForeColor<Control>(this.subtitleLabel, this.kw.InactiveColor, 673, 716);
			IxroLio.Portfolio.Import.CsvImport.SetForeColor<Control>(this.titleLabel, this.kw.InactiveColor, 26, 119);
			ChartLoadState mode = this.chartMode;
			// A mode not handled below leaves all labels in the inactive color.
			switch (mode)
			{
			case ChartLoadState.OneDay:
				IxroLio.Portfolio.Import.CsvImport.SetForeColor<Control>(this.kw.OneDayLabel, this.kw.ActiveColor, 104, 5);
				break;
			case ChartLoadState.OneWeek:
				IxroLio.Portfolio.Import.CsvImport.SetForeColor<Control>(this.kw.OneWeekLabel, this.kw.ActiveColor, 862, 819);
				break;
			case ChartLoadState.OneMonth:
				IxroLio.Portfolio.Import.CsvImport.SetForeColor<Control>(this.kw.OneMonthLabel, this.kw.ActiveColor, 637, 528);
				break;
			case ChartLoadState.ThreeMonths:
				IxroLio.Portfolio.Import.CsvImport.SetForeColor<Control>(this.kw.ThreeMonthsLabel, this.kw.ActiveColor, 72, 37);
				break;
			case ChartLoadState.SixMonths:
				IxroLio.Portfolio.Import.CsvImport.SetForeColor<Control>(this.statusLabel, this.kw.ActiveColor, 965, 936);
				break;
			case ChartLoadState.YearToDate:
				this.kw.YearToDateLabel.ForeColor = this.kw.ActiveColor;
				break;
			case ChartLoadState.OneYear:
				this.kw.OneYearLabel.ForeColor = this.kw.ActiveColor;
				break;
			case ChartLoadState.TwoYears:
				this.captionLabel.ForeColor = this.kw.ActiveColor;
				break;
			case ChartLoadState.ThreeYears:
				this.kw.ThreeYearsLabel.ForeColor = this.kw.ActiveColor;
				break;
			case ChartLoadState.FiveYears:
				this.subtitleLabel.ForeColor = this.kw.ActiveColor;
				break;
			case ChartLoadState.All:
				this.titleLabel.ForeColor = this.kw.ActiveColor;
				break;
			}
		}

		/// <summary>
		/// Rebuilds the legend from scratch on each pass. Clearing kw.LegendCells and legendCell
		/// first stops them from holding cells from an earlier pass.
		/// </summary>
		private void OnCustomizeLegend(object sender, CustomizeLegendEventArgs e)
		{
			this.kw.LegendCells.Clear();
			this.legendCell = null;
			ExposureSettingsControl.GetLegendItems<CustomizeLegendEventArgs>(e, 99, 95).Clear();
			// The header row is added before the series loop, so it is listed first.
			LegendItem legendItem = new LegendItem();
			BloombergUnderlyingFactory.SetBorderWidth<LegendItem>(legendItem, 3, 'ɪ', 617);
			ctlViewHistoryMesh.SetBorderColor<LegendItem>(legendItem, PortfolioCorrelationPanel.MakeColor(619, 616), '\u008B', 196);
			ValuePickerForm.SetLegendItemColor<LegendItem>(legendItem, PortfolioCorrelationPanel.MakeColor(545, 546), '6', 2);
			SecurityBuilder.ApplyLegendStyle<LegendItem>(legendItem, LegendImageStyle.Line, 958, 901);
			PortfolioView.SetLegendItemName<string, LegendItem>(legendItem, string.Empty, 640, 'ʳ');
			BloombergUnderlyingFactory.AddLegendCell<string, LegendCellCollection>(GetLegendCells<LegendItem>(legendItem, 708, 725), LegendCellType.Text, string.Empty, ContentAlignment.MiddleRight, 'Â', 223);
			BloombergUnderlyingFactory.AddLegendCell<string, LegendCellCollection>(GetLegendCells<LegendItem>(legendItem, 902, 919), LegendCellType.Text, SecurityBuilder.BuildLookupText(998338403, 5, 3), ContentAlignment.MiddleLeft, 'Ď', 275);
			LegendCell headerCell = new LegendCell();
			ColorSettingsControl.SetAlignment<LegendCell>(headerCell, ContentAlignment.MiddleRight, 950, 'ϧ');
			PortfolioChartControl3.SetCellType<LegendCell>(headerCell, LegendCellType.Text, 352, 'š');
			PayoffChartSettingsControl.SetForeColor<LegendCell>(headerCell, PortfolioCorrelationPanel.MakeColor(451, 448), 391, 436);
			// The twelve underscores give this trailing cell a fixed width. The cell is kept in
			// legendCell.
			IxroLio.Portfolio.Import.GallalorImportPhysical.SetText<LegendCell, string>(headerCell, new string('_', 12), 625, 623);
			GetLegendCells<LegendItem>(legendItem, 751, 766).Add(headerCell);
			this.legendCell = headerCell;
			ExposureSettingsControl.GetLegendItems<CustomizeLegendEventArgs>(e, 813, 785).Add(legendItem);
			foreach (Series series in SeriesAccessor.GetSeries<Chart>(this.chart, 963, 989))
			{
				// Series that fail the legend visibility check get no row.
				if (!BloombergCurrencyForm.ReadLegendVisibility<DataPointCustomProperties>(series, 152, 247))
				{
					continue;
				}
				string text = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.GetLegendText<DataPointCustomProperties>(series, 'Ɯ', 'Ƥ');
				// Falls back to the series name when the legend text is judged blank.
				if (JsonSerializerAdapter.IsBlankOrShutdown<string>(text, 165, '\u0095'))
				{
					text = IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.GetName<ChartNamedElement>(series, 228, 224);
				}
				LegendItem legendItem2 = new LegendItem();
				BloombergUnderlyingFactory.SetBorderWidth<LegendItem>(legendItem2, PortfolioView.GetBorderWidth<DataPointCustomProperties>(series, 'É', 134), 'º', 185);
				ctlViewHistoryMesh.SetBorderColor<LegendItem>(legendItem2, IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.GetSeriesColor<DataPointCustomProperties>(series, 577, 'ɐ'), 'ü', 179);
				ValuePickerForm.SetLegendItemColor<LegendItem>(legendItem2, IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.GetSeriesColor<DataPointCustomProperties>(series, 682, 'ʸ'), 'Ǡ', 468);
				SecurityBuilder.ApplyLegendStyle<LegendItem>(legendItem2, LegendImageStyle.Line, 778, 817);
				// SeriesName links the row to its series; OnChartMouseDown uses it to look the
				// series up.
				legendItem2.SeriesName = IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.GetName<ChartNamedElement>(series, 519, 515);
				legendItem2.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleRight);
				LegendCell seriesCell = new LegendCell
				{
					Alignment = ContentAlignment.MiddleLeft,
					CellType = LegendCellType.Text
				};
				// Disabled series get inactive-colored text, so a toggle by click shows on the
				// next legend pass.
				if (series.Enabled)
				{
					seriesCell.ForeColor = this.kw.ActiveColor;
				}
				else
				{
					seriesCell.ForeColor = this.kw.InactiveColor;
				}
				seriesCell.Text = text;
				legendItem2.Cells.Add(seriesCell);
				// Transparent text of twelve underscores reserves a column of fixed width without
				// showing anything.
				seriesCell = new LegendCell
				{
					Alignment = ContentAlignment.MiddleRight,
					CellType = LegendCellType.Text,
					ForeColor = Color.Transparent,
					Text = new string('_', 12)
				};
				legendItem2.Cells.Add(seriesCell);
				// Keyed by series. The update delegate replaces any stored cell with the new one.
				this.kw.LegendCells.AddOrUpdate(series, seriesCell, (key, existing) => seriesCell);
				e.LegendItems.Add(legendItem2);
			}
		}

		/// <summary>
		/// A left click on a legend row toggles its series. Other buttons, misses, other chart
		/// elements and rows with no series name are ignored.
		/// </summary>
		private void OnChartMouseDown(object sender, MouseEventArgs e)
		{
			if (AlignmentHelper.GetMouseButton<MouseEventArgs>(e, 'ͮ', 841) != MouseButtons.Left)
			{
				return;
			}
			object obj = IxroLio.Portfolio.Import.CsvImport.HitTest<Chart>(this.chart, JsonSerializerAdapter.GetMouseCoordinate<MouseEventArgs>(e, 22, 106), JsonSerializerAdapter.GetMouseCoordinate<MouseEventArgs>(e, 302, 339), 932, 1000);
			HitTestResult hitTestResult = obj as HitTestResult;
			if (hitTestResult == null || ControlBinder.GetElementType<HitTestResult>(hitTestResult, 'i', ',') != ChartElementType.LegendItem)
			{
				return;
			}
			LegendItem legendItem = JsonSerializerAdapter.GetHitObject<HitTestResult>(hitTestResult, '͒', 885) as LegendItem;
			if (legendItem == null || string.IsNullOrEmpty(legendItem.SeriesName))
			{
				return;
			}
			// The Series indexer throws if no series has this name. Names are set from the chart's
			// series in OnCustomizeLegend.
			Series series = this.chart.Series[legendItem.SeriesName];
			series.Enabled = !series.Enabled;
		}

		private void OnChartMouseMove(object sender, MouseEventArgs e)
		{
			// Stores a mouse coordinate, not a data point index, and each move overwrites the
			// previous value before stopEvent is signaled.
			this.selectedIndex = JsonSerializerAdapter.GetMouseCoordinate<MouseEventArgs>(e, 858, 806);
			this.stopEvent.Set();
		}

		private void OnFocusCheck(object sender, EventArgs e)
		{
			// Cleared first, so it stays null whenever the checks below stop early.
			this.kw.PreviousFocus = null;
			// Does nothing unless this control's parent form is the active form.
			if (GridAccessor.GetActiveForm(223, 244) != (PortfolioView2.FindParentForm<Control>(this, 72, 42) as Form))
			{
				return;
			}
			// Reads the focused window handle before the chart takes focus, so the control behind
			// it can be restored later.
			IntPtr focusHandle = GetFocus();
			if (PortfolioHistoryForm.IsSameHandle(focusHandle, IntPtr.Zero, 299, 329))
			{
				this.kw.PreviousFocus = PortfolioCorrelationPanel.GetControlFromHandle(focusHandle, 771, 834) as Control;
			}
			// The chart takes focus whether or not a previous control was found.
			this.chart.Focus();
		}

		/// <summary>
		/// Undoes a hover selection by resetting the legend texts, hiding the highlight line,
		/// clearing selectedIndex and returning focus.
		/// </summary>
		private void ResetLegendSelection(object sender, EventArgs e)
		{
			this.ResetLegendTexts();
			if (this.kw.HighlightLine != null)
			{
				// An offset of negative infinity puts the strip line outside any finite axis
				// range, so it is not drawn.
				ChartStripLineStyles.SetStripLineOffset<StripLine>(this.kw.HighlightLine, double.NegativeInfinity, 34, 'r');
			}
			// -1 marks that no position is selected.
			this.selectedIndex = -1;
			if (this.kw.PreviousFocus != null)
			{
				// Returns focus to the control that OnFocusCheck saved before the chart took
				// focus.
				this.kw.PreviousFocus.Focus();
			}
		}
	}
}
