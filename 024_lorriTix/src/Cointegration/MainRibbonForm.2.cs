/*
 * Saves and restores the grid's list of symbol selections, adds symbols to the grid without
 * duplicates, and keeps the navigation buttons in step. SaveSelectionsClick turns each grid row
 * tagged with a SymbolSelection into a daily chart selection and writes the list to a chosen file.
 * LoadSelections clears the grid and refills it through AddSelectionRow. Both add methods compare
 * symbols by the string from SettingsForm.GetSymbolIdentifier and cap the row count at
 * DefaultBarsCount. SelectMenuItem checks the chosen button and clears the others.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using beeUI;
using lorriTix.Resources.Forms;
using lorriTix.Resources.Controls;

namespace Cointegration
{
	internal sealed partial class MainRibbonForm : RibbonForm {

		#region Open and Save Pairs
		
		void SaveSelectionsClick(object sender, EventArgs e)
		{
			var pairsSelection = new ChartSelectionList();
			// Rows that are not a GridRow, or that lack a SymbolSelection tag, are skipped, so
			// only tagged rows reach the file.
			foreach(GridElement item in DataGrid.PrimaryGrid.Rows)
			{
				var row = item as GridRow;
				if(row == null)
					continue;
				
				var symbol = row.Tag as SymbolSelection;
				if(symbol == null)
					continue;
				
				var chartselection = new ChartSelection(){
					SymbolSelection = symbol,
					Periodicity = Periodicity.Daily,
					Interval = 1,
					UseVolume = false
				};
				
				pairsSelection.Selections.Add(chartselection);
			}
			
			var result = "Pairs Portfolio" + "\\" + frmSpreadSymbols.PairsPortfolioFolder();
			string cointegrationmethod = ChartStyleOptions.SelectionName as string;
			string file = CointegrationMonitorForm.ShowSaveDialog(result, cointegrationmethod, ctlSpreadViewStatistical_it.GetString(
				24, 1, 14L, 1467884502), 'ʻ', 745);
			// A null or empty path, as from a cancelled dialog, leaves the file, caption and
			// AutoSave untouched.
			if (string.IsNullOrEmpty(file))
				return;
			pairsSelection.SaveToFile(file);

			// After saving, the caption shows the file name without its extension, and auto-save
			// is switched off.
			Caption = System.IO.Path.GetFileNameWithoutExtension(file);
			ChartStyleOptions.AutoSave = false;
		}

		void LoadSelections(ChartSelectionList settings, bool update = true)
		{
			if (settings == null)
				return;
			
			DataGrid.PrimaryGrid.BeginDataUpdate ();
			DataGrid.PrimaryGrid.Rows.Clear ();
			
			bool result = true;
			foreach(var item in settings.Selections) {
				// The &= together with the break stops at the first row that fails, and rows added
				// before it stay in the grid.
				result &= AddSelectionRow(item);
				if (!result)
					break;
			}
			
			DataGrid.PrimaryGrid.EndDataUpdate ();
			
			// Returns when every row was added, or when ValidateSymbolSelections returns false;
			// otherwise the load retries with a raised cap.
			if (result || !ValidateSymbolSelections())
				return;
			
			var oldMax = DefaultBarsCount;
			// The grid is not cleared before the second pass, so rows already present match as
			// duplicates and are skipped, and only the rest are added; the old cap is restored
			// afterward.
			DefaultBarsCount = 1000000;
			
			DataGrid.PrimaryGrid.BeginDataUpdate ();
			
			foreach(var item in settings.Selections)
				AddSelectionRow(item);
			
			DataGrid.PrimaryGrid.EndDataUpdate ();
			
			DefaultBarsCount = oldMax;
		}
		#endregion
		
		#region Add Pairs to grid

		bool AddSelectionRow(ChartSelection calc)
		{
			if (calc == null)
				return false;

			if (calc.SymbolSelection == null)
				return false;

			// The cap is checked before the duplicate search, unlike in AddSymbolRow: with
			// DefaultBarsCount 3 and 3 rows, a duplicate returns false here but true there.
			if (DataGrid.PrimaryGrid.Rows.Count >= DefaultBarsCount)
				return false;

			var comparer = SettingsForm.GetSymbolIdentifier(calc.SymbolSelection, 655, 745) as string;

			foreach (var item in DataGrid.PrimaryGrid.Rows) {
				var row = item as GridRow;
				if (row == null)
					continue;

				var chart = row.Tag as SymbolSelection;
				if (chart == null)
					continue;

				// A matching identifier counts as success without adding a row.
				if ((SettingsForm.GetSymbolIdentifier(chart, 857, 831) as string) == comparer)
					return true;
			}
			// Create Row;

			var row1 = new GridRow(new object[] { calc.SymbolSelection.Name });
			row1.Tag = calc.SymbolSelection;

			DataGrid.PrimaryGrid.Rows.Add(row1);

			return true;
		}

		bool AddSymbolRow(SymbolSelection symbol)
		{
			if (symbol == null)
				return false;

			var comparer = SettingsForm.GetSymbolIdentifier(symbol, 908, 1002) as string;

			foreach (var item in DataGrid.PrimaryGrid.Rows) {
				var row = item as GridRow;
				if (row == null)
					continue;

				var chart = row.Tag as SymbolSelection;
				if (chart == null)
					continue;

				if ((SettingsForm.GetSymbolIdentifier(chart, 793, 895) as string) == comparer)
					return true;
			}

			if (DataGrid.PrimaryGrid.Rows.Count >= DefaultBarsCount)
				return false;

			// Create Row;
			var row1 = new GridRow(new object[] { symbol.Name });
			row1.Tag = symbol;

			DataGrid.PrimaryGrid.Rows.Add(row1);

			return true;
		}
		#endregion

		#region Button Navigation sheets (1 / 2 / 3)
		void SelectMenuItem(DevComponents.DotNetBar.ButtonItem e)
		{
			// Only the passed button ends up checked among these ten; a button not listed here
			// leaves all ten unchecked.
			ChartStyleOptions.PairsButton.Checked = (e == ChartStyleOptions.PairsButton);
			OptionOneButton.Checked = (e == OptionOneButton);
			OptionTwoButton.Checked = (e == OptionTwoButton);
			ChartStyleOptions.SpreadButton.Checked = (e == ChartStyleOptions.SpreadButton);
			OptionThreeButton.Checked = (e == OptionThreeButton);
			LoadButtonItem.Checked = (e == LoadButtonItem);
			ChartStyleOptions.TechnicalButton.Checked = (e == ChartStyleOptions.TechnicalButton);
			DefaultButton.Checked = (e == DefaultButton);
			ChartStyleOptions.StatisticalButton.Checked = (e == ChartStyleOptions.StatisticalButton);
			ChartStyleOptions.TradeVariablesButton.Checked = (e == ChartStyleOptions.TradeVariablesButton);
		}
		#endregion
	}
}
