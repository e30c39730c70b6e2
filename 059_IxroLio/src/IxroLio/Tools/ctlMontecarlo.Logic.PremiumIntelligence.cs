/*
 * Builds a virtual result grid from the simulator's output and handles several small events of the
 * control. InitializeGrid clears the grid, adds one read-only, unsortable column per X size and
 * sets the virtual row count to the Y size. The grid then calls FillVirtualRow for each row it
 * shows, and that method reads the flat result array and rounds each cell. The other handlers
 * reset the slider, switch the value input's display format, open a help target, toggle the label
 * font and set simulationState.RowCount and isRunning.
 */
using IxroLio.Tools.Forms;
using calneVo;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace IxroLio.Tools
{
	public partial class ctlMontecarlo : UserControl
	{
		private void InitializeGrid()
		{
			// The nested Begin/End update pairs batch all changes, and the finally blocks close
			// them even on the early returns when the simulator is null or a size is below one.
			simulationState.ResultGrid.BeginUpdate();
			try
			{
				simulationState.ResultGrid.PrimaryGrid.BeginDataUpdate();
				try
				{
					try
					{
						// The row count is zeroed first and set again only after every column is
						// added, so an early return leaves an empty grid with no rows.
						simulationState.ResultGrid.PrimaryGrid.VirtualRowCount = 0;
						simulationState.ResultGrid.PrimaryGrid.Columns.Clear();
						if (simulator == null)
							return;
						int columnCount = GetXSize(simulator, 781, 816);
						int rowCount = SerializationSupport.GetYSize(simulator, 'Û', 168);
						if (columnCount < 1)
							return;
						if (rowCount < 1)
							return;
						for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
						{
							var column = new GridColumn();
							string headerPrefix = frmVolatilityCalculator.LookupString(typeof(LongShortPremiumIntelligence.CtlPremiumIntelligence.DateSetPassthrough), 8, 518044634);
							// Headers are numbered from 1; column index 2 gets the prefix followed
							// by "3".
							int columnNumber = columnIndex + 1;
							column.HeaderText = headerPrefix + columnNumber.ToString();
							column.AutoSizeMode = ColumnAutoSizeMode.Fill;
							column.AllowEdit = false;
							column.AllowSelection = true;
							column.DisplayIndex = columnIndex;
							column.ColumnSortMode = ColumnSortMode.None;
							column.MinimumWidth = 20;
							column.ReadOnly = true;
							column.SortCycle = SortCycle.NotSet;
							column.SortIndicator = SortIndicator.None;
							column.SortDirection = SortDirection.None;
							simulationState.ResultGrid.PrimaryGrid.Columns.Add(column);
						}
						simulationState.ResultGrid.PrimaryGrid.VirtualRowCount = rowCount;
					}
					catch (Exception ex)
					{
						zalneBex.Logger.Iceberg.Error(ex);
					}
				}
				finally
				{
					simulationState.ResultGrid.PrimaryGrid.EndDataUpdate();
				}
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Iceberg.Error(ex);
			}
			finally
			{
				simulationState.ResultGrid.EndUpdate();
			}
		}

		private void FillVirtualRow(object sender, GridVirtualRowEventArgs e)
		{
			if (simulator == null)
				return;
			int columnCount = GetXSize(simulator, 885, 840);
			int rowCount = SerializationSupport.GetYSize(simulator, '³', 192);
			if (columnCount < 1)
				return;
			if (rowCount < 1)
				return;
			var values = ctlVolatilityCalculator.GetSimulationResults(simulator, 'Ǔ', 493) as double[];
			if (values == null)
				return;
			// The array must hold exactly columnCount * rowCount entries, for example 40 for 4
			// columns and 10 rows; any other length leaves the row unfilled.
			if (values.Length != columnCount * rowCount)
				return;
			if (e.GridRow == null)
				return;
			if (e.GridRow.RowIndex < 0)
				return;
			if (e.GridRow.RowIndex >= rowCount)
				return;
			if (e.GridPanel == null)
				return;
			// The row is left blank when the grid's columns no longer match the simulator's X
			// size.
			if (e.GridPanel.Columns.Count != columnCount)
				return;
			for (var columnIndex = 0; columnIndex < columnCount; columnIndex++)
			{
				// CalcIndex maps the column and row to a position in the flat array, and
				// simulationState.ColumnCount sets the number of decimal places kept.
				var valueIndex = simulator.CalcIndex(columnIndex, e.GridRow.RowIndex);
				e.GridRow.Cells[columnIndex].Value = Math.Round(values[valueIndex], simulationState.ColumnCount);
			}
		}

		private void OnHelpClicked(object sender, EventArgs e)
		{
			// Any language other than Italiano opens the first cached string, and Italiano opens
			// the second.
			if (ProbabilityMapCalculator.GetCurrentLanguage(304, 299) != LanguageSettings.Language.Italiano)
			{
				Process.Start(GetCachedString(5, 5, 300327976));
				return;
			}
			Process.Start(GetCachedString(7, 4, 300328046));
		}

		private void RefreshValueInput(object sender, EventArgs e)
		{
			// Index 0 shows MaximumValue with the cached format, or with a prefix plus ColumnCount
			// zeros when ColumnCount is positive; a count of 3 adds "000". Other indexes show
			// Volatility.
			if (simulationState.ResultComboBox.SelectedIndex != 0)
			{
				SetAutoDisplayFormat(StdDevInput, false, 862, 844);
				StdDevInput.DisplayFormat = frmVolatilityCalculator.LookupString(typeof(ctlMarketStrategy), 6, 518044637);
				StdDevInput.Value = Volatility;
				return;
			}
			string displayFormat = GetCachedString(8, 10, 300327521);
			if (simulationState.ColumnCount > 0)
				displayFormat = frmVolatilityCalculator.LookupString(typeof(PremiumIntelligenceUi.SymbolGridControl.DoubleClickColorPicker), 1, 518045610) + new string('0', simulationState.ColumnCount);
			SetAutoDisplayFormat(StdDevInput, false, 249, 235);
			StdDevInput.DisplayFormat = displayFormat;
			StdDevInput.Value = simulationState.MaximumValue;
		}

		private void OnSliderChanged(object sender, EventArgs e)
		{
			// Both slider handlers set the value back to 500 on every change or move.
			volatilitySlider.Value = 500;
		}

		private void ToggleHeaderFont(object sender, EventArgs e)
		{
			simulationState.ProgressLabel1.Text = GetCachedString(6, 29, 300328467);
			// The font is replaced only when it is bold; OnTrendChanged is what makes it bold.
			if (simulationState.ProgressLabel1.Font.Style.HasFlag(FontStyle.Bold))
				simulationState.ProgressLabel1.Font = new Font(Font, FontStyle.Regular);
		}

		private void OnSliderMoved(object sender, EventArgs e)
		{
			volatilitySlider.Value = 500;
		}

		private void OnTrendChanged(object sender, EventArgs e)
		{
			// When upperBound is NaN, Trend and the label stay unchanged.
			if (double.IsNaN(upperBound))
				return;
			Trend = upperBound;
			simulationState.ProgressLabel1.Text = GetCachedString(4, 28, 300328189);
			simulationState.ProgressLabel1.Font = new Font(Font, FontStyle.Bold);
		}

		private void OnMenuOpening(object sender, CancelEventArgs e)
		{
			// Export is enabled only while upperBound holds a number.
			exportMenuItem.Enabled = !double.IsNaN(upperBound);
		}

		private void OnMouseDownTrend(object sender, MouseEventArgs e)
		{
			// The mouse X position goes into RowCount, while reset stores -1; both then set
			// isRunning to true.
			simulationState.RowCount = e.X;
			isRunning.Value = true;
		}

		private void OnResetClicked(object sender, EventArgs e)
		{
			simulationState.RowCount = -1;
			isRunning.Value = true;
		}
	}
}
