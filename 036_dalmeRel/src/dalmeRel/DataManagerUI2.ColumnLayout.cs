/*
 * Saves and restores the watchlist grid's column layout, and can also apply a built-in default
 * column order. LoadColumnLayout and SaveColumnLayout show a file dialog in the layout folder and
 * pass the chosen path to LoadColumnState or SaveColumnState. Those methods read or write a
 * ColumnDictionary that maps each display index to a column's name and visibility.
 * ApplyColumnOrder hides every non-frozen column, then shows a fixed list of columns after the
 * frozen ones, followed by the indicator columns and then the alert columns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using calneVo;
using lorreRia;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;

namespace dalmeRel
{
    /// <summary>
    /// Watchlist
    /// </summary>
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        /// <summary>
        /// A missing file is ignored. Saved entries are matched to grid columns by name, and names
        /// the grid lacks are skipped, so a layout saved from a different column set is only partly
        /// applied. Any exception is logged and reported in a dialog instead of being thrown to the
        /// caller.
        /// </summary>
        void LoadColumnState(string path)
        {
            if (!File.Exists(path)) return;
            try
            {
                var columns = ColumnDictionary.LoadFromFile(path);
                if (columns == null) return;
                foreach (KeyValuePair<int, DataManagerUIColumn> entry in columns)
                {
                    GridColumn column = symbolGrid.PrimaryGrid.Columns[entry.Value.Name];
                    if (column == null) continue;
                    column.DisplayIndex = entry.Key;
                    column.Visible = entry.Value.Visible;
                }
                // This is reached only after every entry has been applied without error. It moves
                // lastRefresh five seconds past the current time.
                lastRefresh = DateTime.Now.AddSeconds(5d);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
                beeDialogs.ShowTaskError(Resources.CommonWatchlistScanner.GetResourceString07(), ex.ExtendedMessage(-1), true, null);
            }
        }

        /// <summary>
        /// If BuildColumnMap returns null, no file is written. There is no try/catch here, so a
        /// failed write propagates to the caller.
        /// </summary>
        void SaveColumnState(string path)
        {
            var columns = BuildColumnMap();
            if (columns == null) return;
            var dictionary = new ColumnDictionary(columns);
            dictionary.SaveToFile2(path);
        }

        /// <summary>
        /// Loads the previously saved the grid column layout.
        /// </summary>
        public override void LoadColumnLayout()
        {
            string title = Resources.ctlChart.FormatString<string, object>(Support.SettingsForm.DecodeString(124040106, 1L, 6), Resources.CommonWatchlistScanner.GetResourceString06(), 902, '\u039E');
            string folder = brameDorFolders.layoutFolder;
            // Creating the folder makes sure the dialog's starting folder exists. The call does
            // nothing if the folder is already there.
            Directory.CreateDirectory(folder);
            string fileName = Resources.frmWatchlistLoadFromPortfolio.ShowOpenOrSaveDialog<string, string, string>(title, folder, Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(ctlWatchlist.OnGetWatchlistTitleDelegate), 4, 1935499198), 42, '>');
            // An empty or null name returns without touching the grid.
            if (string.IsNullOrEmpty(fileName)) return;
            LoadColumnState(fileName);
        }
        /// <summary>
        /// Saves the current grid column layout.
        /// </summary>
        public override void SaveColumnLayout()
        {
            string title = Resources.ctlChart.FormatString<string, object>(Support.SettingsForm.DecodeString(124040111, 10L, 3), Resources.CommonWatchlistScanner.GetResourceString06(), 762, '\u02E2');
            string folder = brameDorFolders.layoutFolder;
            Directory.CreateDirectory(folder);
            string fileName = Resources.frmWatchlistLoadFromPortfolio.ShowOpenOrSaveDialog<string, string, string>(title, folder, Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 8, 1935499186), 635, '\u026E');
            if (string.IsNullOrEmpty(fileName)) return;
            SaveColumnState(fileName);
        }

        /// <summary>
        /// Columns that match neither the fixed list, an indicator Tag nor an alert Tag stay hidden
        /// after this runs.
        /// </summary>
        void ApplyColumnOrder()
        {
            // Frozen columns keep their visibility and positions. Their count becomes the first
            // display index for the columns placed below.
            int frozenCount = 0;
            foreach (GridColumn x in symbolGrid.PrimaryGrid.Columns)
            {
                if (Resources.DataManagerUI2.IsColumnFrozen<GridColumn>(x, 245, 245))
                    frozenCount++;
                else
                    x.Visible = false;
            }

            List<GridColumn> insertControls = new List<GridColumn>
            {
                Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, ColumnId.RiskLevel, null, 861, '\u0304'),
                Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, ColumnId.Score, null, 138, '\u00D3'),
                Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, ColumnId.Last, null, 923, '\u03C2'),
                Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, ColumnId.DLY_WR, null, 384, '\u01D9'),
                Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, ColumnId.CH_LY_PCT, null, 823, '\u036E'),
                Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, ColumnId.LY_WR, null, 384, '\u01D9'),
                Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, ColumnId.CandleVolume, null, 117, ','),
                Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, ColumnId.AdjClose, null, 249, '\u00A0'),
                Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, ColumnId.PERF, null, 239, '\u00B6'),
                Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, ColumnId.BarCount, null, 200, '\u0091'),
                Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, ColumnId.Sector, null, 980, '\u038D'),
                Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, ColumnId.Portfolio, null, 128, '\u00D9'),
                Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, ColumnId.Account, null, 757, '\u02AC'),
                Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, ColumnId.Position, null, 794, '\u0313'),
                Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, ColumnId.Notes, null, 129, '\u00D8')
            };
            if (addButton.Checked)
            {
                // Position 2 puts Description after RiskLevel and Score and before Last. With two
                // frozen columns, Description gets display index 4.
                insertControls.Insert(2, Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, ColumnId.Description, null, 553, '\u0270'));
            }

            // For example, with two frozen columns, RiskLevel gets index 2, Score gets 3, and so
            // on down the list.
            int startIndex = frozenCount;
            foreach (var x in insertControls)
            {
                // A column that was not found uses no index, so the next column fills the gap.
                if (x == null) continue;
                x.Visible = true;
                x.DisplayIndex = startIndex++;
            }
            foreach (GridColumn x in symbolGrid.PrimaryGrid.Columns)
            {
                if (x == null) continue;
                // Indicator columns are recognised by a Tag tuple whose first item is not null.
                // They are numbered in collection order, after the fixed list.
                if (x.Tag is Tuple<DataManagerScriptedIndicator, int> indicator && indicator.Item1 != null)
                {
                    x.Visible = true;
                    x.DisplayIndex = startIndex++;
                }
            }
            foreach (GridColumn x in symbolGrid.PrimaryGrid.Columns)
            {
                if (x == null) continue;
                // Alert columns, recognised by their Tag type, come last and continue the same
                // index sequence.
                if (x.Tag is DataManagerAlert == false) continue;
                x.Visible = true;
                x.DisplayIndex = startIndex++;

            }
        }

    }

}
