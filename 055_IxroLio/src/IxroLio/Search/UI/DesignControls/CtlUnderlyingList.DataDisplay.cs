/*
 * Fills the underlying-symbol grid. DisplayData clears the grid, opens one SQLite connection and
 * passes it to AddSymbolRow for each non-null entry of Underlyings. It then drops from
 * SelectedSymbols any entry whose Identifier and DataFeed match no underlying. AddSymbolRow reads
 * three dates for the symbol and adds a row with its checked state, base quantity and
 * trading-class filter. The grid stays in a data update throughout, and the connection is closed
 * and the columns resized even after a logged error.
 */
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.Resources;
using SearchPanels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

namespace IxroLio.Search.UI.DesignControls
{
    public partial class CtlUnderlyingList : UserControl
    {
        public void DisplayData()
        {
            SQLiteConnection conn = null;

            // Paired with EndDataUpdate in the finally block, so the grid leaves update mode on
            // every path, including the early return and exceptions.
            this.designControls.grid.PrimaryGrid.BeginDataUpdate();

            try
            {
                this.designControls.grid.PrimaryGrid.Rows.Clear();

                if (this.Underlyings != null)
                {
                    string message = null;
                    conn = SearchMainForm.OpenDatabase(ref message) as SQLiteConnection;

                    // If the database cannot be opened, the grid is left empty and message is not
                    // shown; the finally block still ends the update.
                    if (conn == null)
                        return;

                    foreach (var sym in this.Underlyings)
                    {
                        if (sym == null)
                            continue;

                        this.AddSymbolRow(sym, conn);
                    }

                    if (this.SelectedSymbols != null)
                    {
                        // Removals are gathered into a separate list so SelectedSymbols is not
                        // modified while it is being enumerated.
                        var toDelete = new List<SymbolSelection>();

                        foreach (var toRemove in this.SelectedSymbols)
                        {
                            if (!this.Underlyings.Any(s => s.Identifier == toRemove.Identifier &&
                                                        s.DataFeed == toRemove.DataFeed))
                            {
                                toDelete.Add(toRemove);
                            }
                        }

                        foreach (var toRemove in toDelete)
                            this.SelectedSymbols.Remove(toRemove);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so a failure partway through leaves the rows
                // added so far in the grid.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                    conn = null;
                }

                this.designControls.grid.PrimaryGrid.EndDataUpdate();

                GridStyle.AutoSizeColumns(this.designControls.grid.PrimaryGrid, this.Font);
            }
        }

        private void AddSymbolRow(SymbolSelection fs, SQLiteConnection conn)
        {
            if (fs == null)
                return;

            if (conn == null)
                return;

            var firstDate = DateTime.MinValue;
            var lastDate = DateTime.MinValue;
            var lastUpdate = DateTime.MinValue;

            using (var cmd = new SQLiteCommand(CtlDesigner.DecodeStringTable(1L, typeof(StrategyEditorControl.EditorRemover), 192676507, 8), conn))
            {
                var param = new SQLiteParameter(SearchResultsGrid.LookupString(8, null, 231281505));
                param.DbType = DbType.String;
                param.Value = fs.Identifier;
                cmd.Parameters.Add(param);

                // Only the first result row is read, with columns 0, 1 and 2 as first date, last
                // date and last update; each date stays DateTime.MinValue when no row comes back
                // or its column is DBNull.
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                            firstDate = reader.GetDateTime(0);

                        if (!reader.IsDBNull(1))
                            lastDate = reader.GetDateTime(1);

                        if (!reader.IsDBNull(2))
                            lastUpdate = reader.GetDateTime(2);
                    }

                    reader.Close();
                }
            }

            // With no SelectedSymbols collection every row starts checked; otherwise only symbols
            // contained in it are checked.
            var checkSym = true;

            if (this.SelectedSymbols != null)
                checkSym = this.SelectedSymbols.Contains(fs);

            var base_qty = 1.00;

            if (this.BaseQuantity != null)
            {
                // TryGetValue sets base_qty to 0 on a miss, so it is reset to the default of 1.0.
                if (!this.BaseQuantity.TryGetValue(fs.Identifier, out base_qty))
                    base_qty = 1.00;
            }

            // filter stays null when there is no map or no entry, and the row then shows
            // AllTradingClasses with an empty custom class.
            var filter = default(TradingClassFilter);

            if (this.TradingClassFilters != null)
                this.TradingClassFilters.TryGetValue(fs.Identifier, out filter);

            var r = new GridRow(
                checkSym,
                fs.Identifier,
                AvailableDataFeeds.GetBySymbolSelection(fs) is IDataFeed feed ? feed.DataFeedName : "--None selected--",
                fs.EffectiveExpiry,
                firstDate,
                lastDate,
                lastUpdate,
                "Base Quantity",
                base_qty,
                filter?.FilterType ?? TradingClassFilterType.AllTradingClasses,
                filter?.CustomTradingClass ?? String.Empty);

            // Keeps the SymbolSelection with its grid row.
            r.Tag = fs;

            this.designControls.grid.PrimaryGrid.Rows.Add(r);

            // A real expiry more than a week in the past marks the row as expired. For example, an
            // expiry of 1 March counts as expired once the current time is later than 8 March at
            // the same time of day. MinValue, MaxValue and years up to 1970 count as no expiry.
            if (fs.EffectiveExpiry != DateTime.MinValue &&
                fs.EffectiveExpiry != DateTime.MaxValue &&
                fs.EffectiveExpiry.Year > 1970 &&
                fs.EffectiveExpiry.AddDays(7) < DateTime.Now)
            {
                GridStyle.SetAsExpired(r);
            }
        }
    }
}
