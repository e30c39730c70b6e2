/*
 * Event handlers for the watchlist grid's toolbar and context-menu items. Most read the current
 * row tag or grid row first, call ClearSelection, and then pass what they read to panel builders,
 * dialogs or grid refresh methods. Quick alert creation is the longest path. It resolves a symbol
 * name from the row's chart selection and a value item chosen by the clicked column. It then shows
 * the alert editor and wires a confirmed alert to the row and the alert list. A modeless row
 * selector form hands control back through its FormClosed handler, which repopulates child rows
 * and resizes the grid columns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lorreRia;
using beeUI;
using jallaLix;
using veltaNix;
using DevComponents.DotNetBar.SuperGrid;
using Support;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist
    {
        #region Toolbar actions
        /// <summary>
        /// Builds a quick alert for the clicked row and column, and returns without any message
        /// when a step finds nothing to use.
        /// </summary>
        private void AddQuickAlert2(Object sender, EventArgs e)
        {
            // Row and column are read before ClearSelection, so the later steps use the values
            // that were current when the menu was opened.
            RowTag row = this.rowTag;
            GridColumn column = this.indicatorColumn;
            this.ClearSelection();
            if (row == null) return;

            // Both the chart selection and its SymbolSelection must be non-null before the symbol
            // name is read below.
            if (frmDataManagerIndicatorParameters2.GetChartSelection(row, 442, 497) == null) return;
            if (frmDataManagerIndicatorParameters2.GetChartSelection(row, 222, 149).SymbolSelection == null) return;

            String symbolName = ChartSelectionForm.GetSymbolNameOrSector(frmDataManagerIndicatorParameters2.GetChartSelection(row, 421, 494).SymbolSelection, 396, 'ǂ');
            Object valueItem = null;
            GenericColumnTag columnTag = column.Tag as GenericColumnTag;
            if (columnTag == null) return;

            // Only six column ids produce a value item. For example, a click in the Ask column
            // reads it through DataManager.GetValueItem, while a column such as ProfitLoss matches
            // no case, leaves valueItem null and ends the method.
            switch ((ColumnId)columnTag.columnID)
            {
                case ColumnId.Bid:
                    valueItem = Resources.frmWatchlistLoadFromPortfolio.GetBidValueItem(row, 'ͺ', 'ͪ');
                    break;
                case ColumnId.Ask:
                    valueItem = Resources.DataManager.GetValueItem(row, 243, '\u009E');
                    break;
                case ColumnId.Change:
                    valueItem = SettingsForm.GetValueItem(row, 'ȥ', 607);
                    break;
                case ColumnId.Trade:
                    valueItem = Resources.DataManager.GetValueItem(row, 274, 'ż');
                    break;
                case ColumnId.Position:
                    valueItem = SettingsForm.GetValueItem(row, '͗', 812);
                    break;
                case ColumnId.Last:
                    valueItem = SettingsForm.GetValueItem(row, ' ', 90);
                    break;
            }

            if (valueItem == null) return;

            // The value item is cast with as, so an object of any other type reaches the editor as
            // null. The using block disposes the dialog whichever way it closes.
            using (FrmAlertEditor frmQuickAlert = new FrmAlertEditor(symbolName, valueItem as ValueItem))
            {
                // The alert is kept only when the dialog returns OK and its Alert is an AlertBase;
                // Cancel discards it.
                if (frmQuickAlert.ShowDialog() == DialogResult.OK)
                {
                    if (frmQuickAlert.Alert is AlertBase alert)
                    {
                        // Handlers are attached before the alert is stored and announced, so the
                        // row and the alert list receive every later edit, removal, list request
                        // or pause.
                        alert.OnEdited += row.OnEditQuickAlert;
                        alert.OnRemove += row.OnRemoveQuickAlert;
                        alert.OnShowList += row.OnQuickAlertsShowList;
                        alert.OnPaused += frmAlertList.NotifyAlertPaused;
                        row.QuickAlerts.Add(alert);
                        frmAlertList.NotifyAlertAdded(alert, this.ID);
                    }
                }
            }
        }

        private void HandleShowQuickAlerts(Object sender, EventArgs e)
        {
            this.ClearSelection();
            this.ShowQuickAlerts();
        }

        private void ReloadSelectedRow(Object sender, EventArgs e)
        {
            Object row = this.rowTag;
            this.ClearSelection();
            this.BuildOrderPanel((RowTag)row);
        }

        private void HandleRowDelete(Object sender, EventArgs e)
        {
            Object row = this.rowTag;
            this.ClearSelection();
            this.RebuildOrderPanel(row as RowTag);
        }

        /// <summary>
        /// Reads the menu item's Tag as the show-all flag. A sender that is not a menu item, a null
        /// tag, or a tag that is not a Boolean all give false; the failed unboxing is caught.
        /// </summary>
        private void ApplyQuickAlertMenuState(Object sender, EventArgs e)
        {
            Boolean showAll = false;
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem != null)
            {
                if (menuItem.Tag != null)
                {
                    try { showAll = (Boolean)menuItem.Tag; }
                    catch { showAll = false; }
                }
            }

            Object row = this.rowTag;
            this.ClearSelection();
            this.BuildChartPanel(row as RowTag, showAll);
        }

        /// <summary>
        /// Uses the same flag parsing as the quick-alert variant, but passes the flag to
        /// BuildOrderPanel instead of BuildChartPanel.
        /// </summary>
        private void ApplyScriptMenuState(Object sender, EventArgs e)
        {
            Boolean showAll = false;
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem is ToolStripMenuItem)
            {
                if (menuItem.Tag != null)
                {
                    try { showAll = (Boolean)menuItem.Tag; }
                    catch { showAll = false; }
                }
            }

            Object row = this.rowTag;
            this.ClearSelection();
            this.BuildOrderPanel(row as RowTag, showAll);
        }

        /// <summary>
        /// The layout's current visibility decides the direction, so the layout, the Trade column
        /// and the menu text flip together and cannot drift apart.
        /// </summary>
        private void ToggleColumnVisibility(Object sender, EventArgs e)
        {
            this.ClearSelection();
            if (this.mainTableLayout.Visible)
            {
                this.dataManagerState.ItemAddIndicator.Text = Resources.CommonWatchlistScanner.GetResourceString27();
                this.mainTableLayout.Visible = false;
                this.SetColumnVisible(ColumnId.Trade, false);
            } else
            {
                this.dataManagerState.ItemAddIndicator.Text = Resources.CommonWatchlistScanner.GetResourceString17();
                this.mainTableLayout.Visible = true;
                this.SetColumnVisible(ColumnId.Trade, true);
            }
        }

        /// <summary>
        /// These three handlers update the grid first and clear the selection afterwards, because
        /// they do not depend on the selected row.
        /// </summary>
        private void HandleRefreshClick(Object sender, EventArgs e)
        {
            this.RebuildGridRows();
            this.ClearSelection();
        }

        private void HandleReloadClick(Object sender, EventArgs e)
        {
            this.MoveChildRows();
            this.ClearSelection();
        }

        private void HandleAutoRefreshToggle(Object sender, EventArgs e)
        {
            this.ApplyToGridRows(true);
            this.ClearSelection();
        }

        private void EditScriptedIndicator(Object sender, EventArgs e)
        {
            // The selected indicator is captured before the clear; with none selected, nothing
            // opens.
            DataManagerScriptedIndicator indicator = this.dataManagerState.SelectedIndicator;
            this.ClearSelection();
            if (indicator == null) return;
            EditorFileList.EditIndicator(Resources.DataManager.GetIndicatorName(indicator.Script, 'İ', 'Ų'));
        }

        private void CaptureSelectedRow(Object sender, EventArgs e)
        {
            RowTag row = this.rowTag;
            this.ClearSelection();
            if (row == null) return;
            // Stores the row's chart selection in a field for later use; nothing happens when no
            // row is selected.
            this.chartSelection = frmDataManagerIndicatorParameters2.GetChartSelection(row, 724, 671);
        }

        private void OpenRowSelector(Object sender, EventArgs e)
        {
            this.ClearSelection();

            List<RowTag> selectedRows = new List<RowTag>();
            // The empty list is filled by reference. The form is shown modeless, so the grid is
            // refreshed in HandleSelectorClosed rather than here.
            this.CollectNestedRowTags(null, ref selectedRows);
            WatchlistGridForm gridForm = new WatchlistGridForm(selectedRows);
            gridForm.FormClosed += this.HandleSelectorClosed;
            gridForm.Show();
        }

        private void HandleSelectorClosed(Object sender, FormClosedEventArgs e)
        {
            // Only GridRow elements are repopulated and other element kinds are skipped. Columns
            // are sized once, after every row has been filled.
            foreach (GridElement element in ((SuperGridControl)this.symbolGrid).PrimaryGrid.Rows)
            {
                if (element is GridRow gridRow)
                {
                    this.PopulateChildRows(gridRow);
                }
            }

            GridStyle.AutoSizeColumns(((SuperGridControl)this.symbolGrid).PrimaryGrid, this.Font);
        }

        private void HandleClearOrders(Object sender, EventArgs e)
        {
            // Does not clear the selection first, unlike most handlers here.
            this.ClearOrders(null, true, true);
        }

        private void UpdateRowValues(Object sender, EventArgs e)
        {
            GridRow gridRow = this.selectedRow2;
            RowTag row = this.rowTag;
            this.ClearSelection();
            if (row == null) return;

            // The row's manual-open state is cleared even when no grid row is selected; the cell
            // resets below need the grid row.
            Resources.ctlChart.ClearManualOpen(row, '̔', 774);
            if (gridRow == null) return;

            // Position receives an int zero and ProfitLoss a double zero, so each cell keeps its
            // value type. Profit/loss updates are then subscribed again for the row.
            this.FindCell(gridRow, ColumnId.Position).Value = 0;
            this.FindCell(gridRow, ColumnId.ProfitLoss).Value = 0d;
            this.SubscribeProfitLoss(gridRow, true);
        }

        private void OpenChartSettings(Object sender, EventArgs e)
        {
            // The state object carries the owner, grid row and row tag, so OnFieldChanged still
            // has that context when the settings form completes after this method has returned.
            ButtonResources state = new ButtonResources();
            state.Owner = this;
            state.TargetGridRow = this.selectedRow2;
            state.Tag = this.rowTag;
            this.ClearSelection();
            if (state.TargetGridRow == null) return;
            if (state.Tag == null) return;
            if (frmDataManagerIndicatorParameters2.GetChartSelection(state.Tag, 953, 1010) == null) return;
            if (frmDataManagerIndicatorParameters2.GetChartSelection(state.Tag, 693, 766).SymbolSelection == null) return;

            // The settings form is opened for the symbol's name and shown modeless; it reports
            // back through the completed handler.
            state.Source = new SettingsForm(frmDataManagerIndicatorParameters2.GetChartSelection(state.Tag, 974, 901).SymbolSelection.Name);
            state.Source.AddCompletedHandler(state.OnFieldChanged);
            state.Source.Show();
        }

        private void HandleAddSymbolsClick(Object sender, EventArgs e)
        {
            this.ClearSelection();
            this.AddSymbols();
        }
        #endregion

        #region open correlation
        /// <summary>
        /// Opens the correlation view directly and leaves the current selection untouched.
        /// </summary>
        private void HandleOpenCorrelationClick(Object sender, EventArgs e)
        {
            this.OpenCorrelation();
        }
        #endregion
    }
}
