// Members of the symbols dialog (App.Charting.MainRibbonForm) that its designer and pieces name and that no file of this version
// holds, written after the same dialog's other versions (Cointegration/MainRibbonForm.2/.3.cs: OnPeriodicityItemClick,
// OnZScoreToggled, OnSymbolsSelectClick, LoadSelections, AddSelectionRow, AddSymbolRow; SpreadGridViews/MainRibbonForm.2.cs).
using System;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using lorriTix.Resources.Forms;

namespace App.Charting
{
    internal sealed partial class MainRibbonForm
    {
        // A period button takes its periodicity and interval from its Tag, becomes the one checked period and enables the
        // trading-hours option (OptionsCheckItem, which GetChartSelections reads).
        private void OnPeriodicityItemClick(object sender, EventArgs e)
        {
            ButtonItem item = sender as ButtonItem;
            if (item == null)
                return;
            PeriodicityPair pair = item.Tag as PeriodicityPair;
            if (pair == null)
                return;
            periodicity = pair.Periodicity;
            ChartInterval = pair.Interval;
            foreach (BaseItem period in FourHourItem.SubItems)
            {
                ButtonItem button = period as ButtonItem;
                if (button != null)
                    button.Checked = button == item;
            }
            SpreadView.OptionsCheckItem.Enabled = true;
        }

        // The preview toggle ShouldNotify reads.
        private void OnNotificationItemClick(object sender, EventArgs e)
        {
            PreviewItem.Checked = !PreviewItem.Checked;
        }

        private void OnSymbolsItemClick(object sender, EventArgs e)
        {
            beeUI.beeDialogs.ShowTaskMessage(frmSpreadSymbols.SymbolsHelpCaption(), frmSpreadSymbols.SymbolsHelpText(), true, this);
        }

        // Fills the grid with a loaded list's symbols; when a row does not fit and the user agrees, the list is loaded again with
        // the row limit lifted (rows already listed count as added).
        private void PopulateGrid(ChartSelectionList settings, bool update)
        {
            if (settings == null)
                return;
            GridPanel grid = SpreadView.SymbolGrid.PrimaryGrid;
            grid.BeginDataUpdate();
            grid.Rows.Clear();
            bool result = true;
            foreach (ChartSelection item in settings.Selections)
            {
                result &= AddSelectionRow(item);
                if (!result)
                    break;
            }
            grid.EndDataUpdate();
            if (result || !ConfirmSymbolChoice())
                return;
            int previousMaxBars = MaxBars;
            MaxBars = 1000000;
            grid.BeginDataUpdate();
            foreach (ChartSelection item in settings.Selections)
                AddSelectionRow(item);
            grid.EndDataUpdate();
            MaxBars = previousMaxBars;
        }

        private bool AddSelectionRow(ChartSelection selection)
        {
            if (selection == null || selection.SymbolSelection == null)
                return false;
            if (SpreadView.SymbolGrid.PrimaryGrid.Rows.Count >= MaxBars)
                return false;
            return TryAddSymbolRow(selection.SymbolSelection);
        }

        // Adds a row for the symbol unless it is listed already (a repeat counts as added); false once the grid holds MaxBars rows.
        private bool TryAddSymbolRow(SymbolSelection symbol)
        {
            if (symbol == null)
                return false;
            GridPanel grid = SpreadView.SymbolGrid.PrimaryGrid;
            string identifier = symbol.Identifier;
            foreach (GridElement element in grid.Rows)
            {
                GridRow row = element as GridRow;
                SymbolSelection listed = row == null ? null : row.Tag as SymbolSelection;
                if (listed != null && listed.Identifier == identifier)
                    return true;
            }
            if (grid.Rows.Count >= MaxBars)
                return false;
            GridRow newRow = new GridRow(new object[] { symbol.Name });
            newRow.Tag = symbol;
            grid.Rows.Add(newRow);
            return true;
        }
    }
}
