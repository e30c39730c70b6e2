/*
 * Builds an SQLite query for the symbol grid from the grid's sort columns, the selected group, the
 * selected symbol and the search box, then starts it in the background. Each sorted, tagged grid
 * column maps by its column ID to a sort term, and these terms are joined into an order clause. A
 * selected group or symbol is first looked up on the open connection, and the value found is bound
 * as a parameter on a DatabaseLoadClosure. The filter fragments and the order clause fill one
 * format string, the grid is emptied, and the closure's ExecuteQuery runs on a task.
 */
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Threading.Tasks;

namespace App.Feed
{
    internal sealed partial class GridSymbolWindow : DataFeed.SymbolSelectionWindow
    {
        /// <summary>
        /// Reads the current UI state on the calling thread and hands the query off; nothing runs
        /// when the config or its connection is missing or not open.
        /// </summary>
        private void RunSearch()
        {
            // The closure carries the SQL and up to three parameters to the background task; an
            // early return below simply discards it.
            var closure = new DatabaseLoadClosure();
            closure.Owner = this;

            if (this.config is null || this.config.Connection is null || this.config.Connection.State != ConnectionState.Open)
                return;

            // All three parameters start null, so a filter that is not chosen below leaves its
            // parameter unset.
            closure.DateParameter = null;
            closure.SymbolParameter = null;
            closure.LimitParameter = null;

            var sortColumns = new List<string>();
            if (this.resultGrid.PrimaryGrid.SortColumns != null)
            {
                foreach (var column in this.resultGrid.PrimaryGrid.SortColumns)
                {
                    // Columns that are not GridColumn, are unsorted, or lack a GenericColumnTag
                    // add no sort term.
                    if (!(column is GridColumn cell))
                        continue;

                    if (cell.SortDirection == SortDirection.None)
                        continue;

                    if (!(cell.Tag is beeUI.GenericColumnTag genericTag))
                        continue;

                    string sortColumn = string.Empty;

                    // Only column IDs 0 to 7 give a sort term; any other ID moves on to the next
                    // column without adding an entry.
                    switch (genericTag.columnID)
                    {
                        case 0:
                            sortColumn = IQFeed.Resources.IQFeed.GetString(557963547, 1, null, 0);
                            break;
                        case 1:
                            sortColumn = IQFeed.Resources.IQFeed.GetString(557962950, 4, null, 1);
                            break;
                        case 2:
                            sortColumn = IQFeed.Resources.IQFeed.GetString(557963558, 8, null, 7);
                            break;
                        case 3:
                            sortColumn = IQFeed.Resources.IQFeed.GetString(557963527, 0, null, 8);
                            break;
                        case 4:
                            sortColumn = IQFeed.Resources.IQFeed.GetString(557962964, 6, null, 15);
                            break;
                        case 5:
                            sortColumn = IQFeed.Resources.IQFeed.GetString(557963538, 0, null, 4);
                            break;
                        case 6:
                            sortColumn = IQFeed.Resources.IQFeed.GetString(557962969, 4, null, 12);
                            break;
                        case 7:
                            sortColumn = IQFeed.Resources.IQFeed.GetString(557963581, 4, null, 15);
                            break;
                        default:
                            continue;
                    }

                    // A descending column gets a suffix appended. For example, with two sorted
                    // columns where the second is descending, the list holds two entries and only
                    // the second carries the suffix.
                    if (cell.SortDirection == SortDirection.Descending)
                        sortColumn = string.Concat(sortColumn, IQFeed.Resources.IQFeed.GetString(557963623, 0, null, 2));

                    sortColumns.Add(sortColumn);
                }
            }
            // When no column gave a term, one default entry keeps the order clause from being
            // empty.
            if (sortColumns.Count < 1)
                sortColumns.Add(IQFeed.Resources.IQFeed.GetString(557962945, 3, null, 9));

            string separator = IQFeed.Resources.IQFeed.GetString(557963624, 7, null, 8);
            // For entries A and B, this gives the fixed prefix, then A, then the separator, then
            // B.
            var orderBy = string.Concat(this.DecodeString(747022418, 7, 13), string.Join(separator, sortColumns));

            string groupFilter = string.Empty;
            if (!string.IsNullOrEmpty(this.controls.SelectedGroup))
            {
                string groupName = this.controls.SelectedGroup;
                // Only the first column of the first row is read; with no row, groupName keeps the
                // selected group's own text.
                using (var command = new SQLiteCommand(IQFeed.Resources.IQFeed.GetString(557963639, 5, null, 15), this.config.Connection))
                {
                    var groupParameter = new SQLiteParameter(this.DecodeString(747020658, 3, 15), DbType.String);
                    groupParameter.Value = this.controls.SelectedGroup;
                    command.Parameters.Add(groupParameter);
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                            groupName = reader.GetString(0);
                        reader.Close();
                    }
                }

                // With no group selected, groupFilter stays empty, so its place in the final SQL
                // is empty too.
                groupFilter = IQFeed.Resources.IQFeed.GetString(557963698, 5, null, 13);
                var symbolParameter = new SQLiteParameter(this.DecodeString(747022400, 1, 7), DbType.String);
                symbolParameter.Value = groupName;
                closure.SymbolParameter = symbolParameter;
            }

            string symbolFilter = string.Empty;
            if (!string.IsNullOrEmpty(this.selectedSymbol))
            {
                string symbolValue = this.selectedSymbol;
                // This follows the same lookup pattern as the group, but its result is bound to
                // DateParameter.
                using (SQLiteCommand symbolCommand = new SQLiteCommand(IQFeed.Resources.IQFeed.GetString(557963672, 0, null, 1), this.config.Connection))
                {
                    var tickerParameter = new SQLiteParameter(this.DecodeString(747020663, 6, 10), DbType.String);
                    tickerParameter.Value = this.selectedSymbol;
                    symbolCommand.Parameters.Add(tickerParameter);
                    using (DbDataReader reader = symbolCommand.ExecuteReader())
                    {
                        if (reader.Read())
                            symbolValue = reader.GetString(0);
                        reader.Close();
                    }
                }

                symbolFilter = IQFeed.Resources.IQFeed.GetString(557963741, 0, null, 9);
                var dateParameter = new SQLiteParameter(this.DecodeString(747022449, 2, 15), DbType.String);
                dateParameter.Value = symbolValue;
                closure.DateParameter = dateParameter;
            }

            string searchFilter = string.Empty;
            if (!string.IsNullOrEmpty(this.controls.SearchBox.Text))
            {
                // exchangeCombo index 0 picks one search fragment, and any other index picks the
                // other.
                if (this.exchangeCombo.SelectedIndex == 0)
                    searchFilter = this.DecodeString(747022434, 1, 8);
                else
                    searchFilter = this.DecodeString(747022476, 3, 8);

                var limitParameter = new SQLiteParameter(IQFeed.Resources.IQFeed.GetString(557963271, 7, null, 12), DbType.String);
                // The search text is lowercased before it is formatted into the parameter value.
                limitParameter.Value = string.Format(IQFeed.Resources.IQFeed.GetString(557963283, 3, null, 14), this.controls.SearchBox.Text.ToLower());
                closure.LimitParameter = limitParameter;
            }

            // The fragments fill placeholders 0 to 3 in this order: group, symbol, search, order
            // clause. A replacement is then applied across the whole SQL.
            closure.Sql = string.Format(this.DecodeString(747022545, 7, 1), groupFilter, symbolFilter, searchFilter, orderBy);
            closure.Sql = closure.Sql.Replace(this.DecodeString(747022705, 0, 3), IQFeed.Resources.IQFeed.GetString(557963290, 2, null, 4));

            // The controls are disposed and the virtual row count is set to 0 before the task
            // starts, so the grid is emptied first; statusLabel is made visible.
            this.DisposeControls(false);
            this.resultGrid.PrimaryGrid.VirtualRowCount = 0;
            this.statusLabel.Visible = true;
            // StartNew runs ExecuteQuery on the thread pool, and RunSearch returns without
            // waiting, so any handling of the results happens off this thread.
            Task.Factory.StartNew(closure.ExecuteQuery);
        }
    }
}
