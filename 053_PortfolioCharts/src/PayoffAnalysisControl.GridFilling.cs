/*
 * Fills the payoff analysis grid with one row per point of the main payoff range and one cell per
 * column whose Tag holds a number. Each cell shows one formatted line per selected measure.
 * PopulateGrid asks BuildAnalysisPoint for the point at each row/column pair and formats every
 * measure through FormatMeasure. Text widths are collected during the pass and applied to the
 * columns afterwards, all inside a BeginDataUpdate/EndDataUpdate pair, while the host progress bar
 * advances once per row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using calneVo;

using DevComponents.DotNetBar.SuperGrid;

using zalneBex;
using galdaLio.Analysis;

using IxroLio.Portfolio.Views;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
	internal sealed partial class PayoffAnalysisControl : UserControl
	{
		private void PopulateGrid(PayoffRange pMainPayoffRange, List<AnalysisPointData> points, InputParameterType pMeasureBasis, InputParameterType pBasis)
		{
			if (pMainPayoffRange == null || points == null)
				return;

			if (this.Portfolio == null)
				return;

			String displayCurrency = HedgeHistoryPanel.DecodeString(null, 8, 1728778761, '\u000F');

			Int32 measureCount = this.MeasureTypes == null ? 0 : this.MeasureTypes.Count;

			// Each measure beyond the first adds 16 pixels: one measure gives 22, three give 54,
			// and zero measures give 6.
			this.superGrid.PrimaryGrid.DefaultRowHeight = 22 + 16 * (measureCount - 1);

			this.chartHost.ProgressBar.Value = 0;
			// The maximum equals the row count because the bar is incremented once per range
			// point.
			this.chartHost.ProgressBar.Maximum = pMainPayoffRange.Range.Count();

			int treeIndentWidth = 0;

			// The dictionary with 'GridColumn - column width' pairs used in columns' width setting after all formating is done.
			Dictionary<GridColumn, Int32> columnWidths = new Dictionary<GridColumn, Int32>();

			// Start the table updating.
			this.superGrid.PrimaryGrid.BeginDataUpdate();

			#region Begin the data updating.

			try
			{
				GridPanel panel = this.superGrid.PrimaryGrid;

				#region Filling the data in the Grid.

				// Iterate by the points of the main payoff range (column points).
				foreach (Double col in pMainPayoffRange.Range)
				{
					String headText = col.ToString(GridFontHelper.ResolveText(840861067, 5, null, typeof(StrategyPartControl.WorkflowGridPanel.AlertHolder)), CultureInfo.InvariantCulture);

					// When the basis is the analysis date, the range value is an OLE Automation
					// date, so the header shows it as a date instead of a number.
					if (pMeasureBasis == InputParameterType.AnalisysDate)
					{
						DateTime date = DateTime.FromOADate(col);
						headText = date.ToString(ctlViewHistoryMesh.ResolveCachedText(7, 1365469641, typeof(PortfolioSettingsControl2)));
					}

					Size headSize = TextRenderer.MeasureText(headText, this.Font);
					// The widest header text sets the row header width in the finally block.
					treeIndentWidth = Math.Max(treeIndentWidth, headSize.Width);

					GridRow row = new GridRow();
					row.Tag = col;
					row.RowHeaderText = headText;

					// One empty cell per column; the loop below leaves cells blank when their
					// column has no Tag, a NaN Tag or no analysis point.
					for (int i = 0; i < panel.Columns.Count; i++)
						row.Cells.Add(new GridCell());

					panel.Rows.Add(row);

					foreach (GridCell cRow in row.Cells)
					{
						List<String> texts = new List<String>();

						if (cRow == null || cRow.GridColumn == null || cRow.GridColumn.Tag == null)
							continue;

						GridColumn column = cRow.GridColumn;

						if (!columnWidths.ContainsKey(column))
							columnWidths.Add(column, 0);

						// The column Tag is the second coordinate; together with the row's range
						// value it selects the analysis point.
						Double rowValue = Convert.ToDouble(column.Tag);

						if (Double.IsNaN(rowValue))
							continue;

						if (!(this.BuildAnalysisPoint(points, pMeasureBasis, pBasis, col, rowValue) is AnalysisPointData output))
							continue;

						if (this.MeasureTypes != null)
						{
							// Iterate by the analysis measures shown in each cell.
							foreach (AnalysisMeasureType pOutput in this.MeasureTypes)
							{
								String description = String.Empty;
								Boolean showDesc = pOutput != AnalysisMeasureType.Probability;

								// The description is used only to measure the column width; the
								// returned line is what the cell shows.
								texts.Add(this.FormatMeasure(output, pOutput, displayCurrency, showDesc, out description));

								// Measure the column width using TextRenderer then store the result in the dictionary.
								Size size = TextRenderer.MeasureText(description, this.Font);

								Int32 width = columnWidths[column];
								width = Math.Max(width, size.Width);
								columnWidths[column] = width;
							}
						}

						cRow.Value = String.Join(PortfolioWorkspaceControl.LookupString(2016743246, 8, null, 'q'), texts);
					}

					this.chartHost.ProgressBar.Value++;
					// DoEvents lets the progress bar repaint during the fill.
					Application.DoEvents();
				} // Iterate by the points of the main payoff range (column points).

				foreach (GridColumn column in this.superGrid.PrimaryGrid.Columns)
				{
					if (column == null)
						continue;

					if (!columnWidths.TryGetValue(column, out Int32 columnWidth))
						columnWidth = -1;

					// Columns with no measured text keep their current width; the others get 16
					// pixels of padding.
					if (columnWidth > 0)
						column.Width = columnWidth + 16;
				}

				#endregion Filling the data in the Grid.
			}
			catch (Exception ex)
			{
				// The error is only logged, and the finally block still sets the header width and
				// ends the data update.
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				// Stop the table updating.
				this.superGrid.PrimaryGrid.RowHeaderWidth = treeIndentWidth + 16;
				this.superGrid.PrimaryGrid.EndDataUpdate();
			}
			#endregion Begin the data updating.
		}

		/// <summary>
		/// Returns the cell line for one measure and, through description, a text used for width
		/// measuring. Both are empty when the point is null or the value is NaN. When setDesc is
		/// true, a nonzero value gets a currency-based suffix, and a positive value uses
		/// fallbackText where zero or a negative value uses the host's SelectedName.
		/// </summary>
		private String FormatMeasure(AnalysisPointData pPointData, AnalysisMeasureType pMeasure, String displayCurrency, Boolean setDesc, out String description)
		{
			description = String.Empty;

			if (pPointData == null)
				return String.Empty;

			Double measureValue = pPointData[pMeasure];

			if (Double.IsNaN(measureValue))
				return String.Empty;

			description = String.Format(ctlViewHistoryMesh.ResolveCachedText(1, 1365469624, typeof(PortfolioChartPanel.BorderColorHolder)), AnalysisPointData.GetAnalysisMeasureString(pMeasure), measureValue.ToCurrencyString(displayCurrency));

			String foreCurrency = String.Empty;
			String suffix = String.Empty;

			if (setDesc)
			{
				// Comparing against Double.Epsilon works as a nonzero test here, and against a
				// positive value on the later line.
				if (Math.Abs(measureValue) > Double.Epsilon)
					suffix = Simulation.DecodeText(17, 692730280, displayCurrency, 3);

				foreCurrency = measureValue > Double.Epsilon ? this.fallbackText : this.chartHost.SelectedName;
			}

			return String.Format(Simulation.DecodeText(11, 692730279, null, 6), this.chartHost.Title, AnalysisPointData.GetAnalysisMeasureString(pMeasure), foreCurrency, measureValue.ToCurrencyString(displayCurrency), suffix);
		}
	} // PayoffAnalysisControl
} // PortfolioCharts
