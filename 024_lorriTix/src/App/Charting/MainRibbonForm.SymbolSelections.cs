/*
 * Manages the symbol grid of the spread view: it adds symbols picked from a data feed, removes
 * selected rows, loads a chart selection list from file into the grid and writes the grid's
 * symbols back to file. Each grid edit sits between BeginDataUpdate and EndDataUpdate and is
 * followed by UpdateCountLabel. When some symbols fail to add, ReloadSymbolSelections asks the
 * user through ConfirmSymbolChoice and retries with a raised MaxBars. SpreadView.HasChanges and
 * Caption record whether the grid matches a file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using lorriTix.Resources.Classes;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Metro.ColorTables;
using lorriTix.Resources.Forms;
using lorriTix.Resources.Controls;
using Logger = zalneBex.Logger;
using beeUI;
using DataFeed;

namespace App.Charting
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Asks the user whether a large amount of data may be loaded
		/// </summary>
		private bool ConfirmSymbolChoice()
		{
			string message = frmSpreadSymbols.GetSymbolText17();
			MetroColorGeneratorParameters parameters = lorriTix.ctlSpreadViewStategy.GetMetroColorParameters(552, 638);

			// The second message is shown instead of the first when the computed luminance is
			// greater than 127.
			if (Common.GetLuminance(ctlSpreadViewComplete_it.GetCanvasColor(ref parameters, 14, 31), 'ɀ', 539) > 127)
			{
				message = frmSpreadSymbols.GetSymbolText18();
			}

			string[] buttons = new string[] { frmSpreadSymbols.GetSymbolText21(), frmSpreadSymbols.GetSymbolText19() };
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, frmSpreadSymbols.DecodeSymbolKeyAlt(null, 7, null, 868755593), frmSpreadSymbols.DecodeSymbolKey(typeof(lorriTix.Resources.Forms.MainForm.Views_it), 54064638, null, 6));

			// Only a dialog result of 101 counts as consent; any other result returns false.
			return beeDialogs.ShowTaskDialog(frmSpreadSymbols.GetSymbolText20(), message, buttons, this, string.Empty, iconPath, false, Filters.DecodeCachedString(6, 12, null, 1323793332)) == 101;
		}

		/// <summary>
		/// Lets the user pick symbols from the configured data feed and adds them to the grid
		/// </summary>
		private void ReloadSymbolSelections(object c, EventArgs e)
		{
			object feed = Common.GetDataFeed<string>(Filters.DecodeCachedString(6, 7, null, 1323793332), 'ɰ', 576);
			IDataFeed dataFeed = feed as IDataFeed;

			// A missing feed, or one that does not implement IDataFeed, ends the handler without
			// touching the grid.
			if (dataFeed == null)
			{
				return;
			}

			List<SymbolSelection> symbols = dataFeed.SelectSymbols(SymbolSelectionFlags.MultiSelect, null, null);

			// A null or empty pick also leaves HasChanges unchanged.
			if (symbols == null || symbols.Count < 1)
			{
				return;
			}

			GridPanel grid = SpreadView.SymbolGrid.PrimaryGrid;
			grid.BeginDataUpdate();

			// The compound & does not short-circuit, so every symbol is still attempted after a
			// failure, and allAdded stays false once any add fails.
			bool allAdded = true;
			foreach (SymbolSelection symbol in symbols)
			{
				allAdded &= TryAddSymbolRow(symbol);
			}

			grid.EndDataUpdate();
			UpdateCountLabel();

			// The && means the user is asked only when the first pass had a failure.
			if (!allAdded && ConfirmSymbolChoice())
			{
				// The second pass runs over the full list with MaxBars at 1000000, and the old
				// value is put back afterwards.
				int previousMaxBars = MaxBars;
				MaxBars = 1000000;
				grid.BeginDataUpdate();

				foreach (SymbolSelection symbol in symbols)
				{
					TryAddSymbolRow(symbol);
				}

				grid.EndDataUpdate();
				UpdateCountLabel();
				MaxBars = previousMaxBars;
			}

			// Set whenever the feed returned symbols, whatever the two passes achieved.
			SpreadView.HasChanges = true;
		}

		/// <summary>
		/// Removes the selected rows from the grid
		/// </summary>
		private void RemoveSelectedGridRows(object c, EventArgs e)
		{
			// Selected rows are copied into a list first, so the grid's rows are not removed while
			// the selection is being enumerated; non-row elements are skipped.
			List<GridRow> rows = new List<GridRow>();
			GridPanel grid = SpreadView.SymbolGrid.PrimaryGrid;

			foreach (GridElement element in grid.GetSelectedRows())
			{
				GridRow row = element as GridRow;
				if (row != null)
				{
					rows.Add(row);
				}
			}

			grid.BeginDataUpdate();

			foreach (GridRow row in rows)
			{
				grid.Rows.Remove(row);
			}

			grid.EndDataUpdate();
			rows.Clear();
			UpdateCountLabel();
		}

		/// <summary>
		/// Loads a chart selection list from file and shows it in the grid
		/// </summary>
		private void SaveChartSelectionFile(object c, EventArgs e)
		{
			string filter = ctlSpreadViewStatistical.FormatText<object, string>(ctlSpreadViewComplete.DecodeString(null, 5, null, 542937202), frmSpreadSymbols.GetSymbolText16(), '\u034C', 841);
			ctlSpreadViewTechnical.EnsureDirectory<string>(FileSpec, 'Ź', 289);
			string fileName = AssetGridPanel.BuildFilePath<string, string, string>(filter, FileSpec, Filters.DecodeCachedString(0, 26, null, 1323793330), 138, '\u0094');

			// A cancelled choice or a path that does not exist ends silently.
			if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
			{
				return;
			}

			try
			{
				ChartSelectionList selectionList = lorriTix.Resources.Forms.MainForm.Scanner.LoadSelectionList<string>(fileName, 'Δ', 'Ϙ');

				// An unreadable list shows an error form naming the file, and the grid is left as
				// it was.
				if (selectionList == null)
				{
					PairChartControl.CreateForm<string, string, IWin32Window>(frmSpreadSymbols.GetSymbolText11(), ctlSpreadViewStatistical.FormatText<object, string>(frmSpreadSymbols.GetSymbolText10(), fileName, '\u009E', 155), true, null, 221, 131);
					return;
				}

				List<string> feedNames = selectionList.GetDataFeedNames();

				// If any feed named in the list is not connected, a message listing those feeds is
				// shown and nothing is loaded.
				if (!DataManager.CheckAllDataFeedsConnected(feedNames))
				{
					string message = AssetInternalPosition.FormatText<object, object, string>(frmSpreadSymbols.GetSymbolText22(), calneVo.Extensions.StringListJoin(feedNames, lorriTix.ctlSpreadViewTechnical.DecodeString(13, 1, 1381633430, null)), Common_it.GetConnectedFeedsLabel(591, 616), '˾', 678);
					PairChartControl.CreateForm<string, string, IWin32Window>(frmSpreadSymbols.GetSymbolText23(), message, true, null, 1008, 942);
					return;
				}

				List<ChartSelection> selections = new List<ChartSelection>();

				foreach (ChartSelection selection in selectionList.Selections)
				{
					// Selections without their own feed inherit the list's feed name, so each row
					// carries a feed.
					if (string.IsNullOrEmpty(selection.SymbolSelection.DataFeed))
					{
						selection.SymbolSelection.DataFeed = selectionList.DataFeedName;
					}
					selections.Add(selection);
				}

				selectionList.Selections = selections;
				PopulateGrid(selectionList, true);
				UpdateCountLabel();
				// The caption shows the bare file name, for example "pairs.lst" becomes "pairs".
				Caption = Path.GetFileNameWithoutExtension(fileName);
				// The grid now matches the file, so it is marked unchanged.
				SpreadView.HasChanges = false;
			}
			catch (Exception ex)
			{
				// Exceptions are logged and not rethrown.
				Logger.Overspread.Error(ex);
			}
		}

		/// <summary>
		/// Saves the symbols of the grid as a chart selection list to file
		/// </summary>
		private void ExportChartSelections(object c, EventArgs e)
		{
			ChartSelectionList selectionList = new ChartSelectionList();

			foreach (GridElement element in SpreadView.SymbolGrid.PrimaryGrid.Rows)
			{
				GridRow row = element as GridRow;
				if (row == null)
				{
					continue;
				}

				SymbolSelection symbol = lorriTix.Resources.Forms.MainForm.Common.GetElementTag<GridElement>(row, 'ν', 996) as SymbolSelection;

				// Rows whose tag is not a SymbolSelection are left out of the saved list.
				if (symbol == null)
				{
					continue;
				}

				// Each saved entry gets fixed values: daily periodicity, interval 1 and no volume.
				ChartSelection selection = new ChartSelection
				{
					SymbolSelection = symbol,
					Periodicity = Periodicity.Daily,
					Interval = 1,
					UseVolume = false
				};

				selectionList.Selections.Add(selection);
			}

			string filter = ctlSpreadViewStatistical.FormatText<object, string>(ctlSpreadViewComplete.DecodeString(null, 4, null, 542937203), frmSpreadSymbols.GetSymbolText16(), 'Ŕ', 337);
			ctlSpreadViewTechnical.EnsureDirectory<string>(FileSpec, '˔', 652);
			string fileName = CointegrationResultForm.ShowSaveDialog<string, string, string>(filter, FileSpec, Filters.DecodeCachedString(1, 5, null, 1323793331), 244, 202);

			// Cancelling the dialog discards the list that was built and changes nothing.
			if (string.IsNullOrEmpty(fileName))
			{
				return;
			}

			selectionList.SaveToFile(fileName);
			Caption = Path.GetFileNameWithoutExtension(fileName);
			// After a save, the caption follows the new file and the grid counts as unchanged.
			SpreadView.HasChanges = false;
		}
	}
}
