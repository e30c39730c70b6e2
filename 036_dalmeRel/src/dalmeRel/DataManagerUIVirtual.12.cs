/*
 * Saves the grid's column layout to an XML file in a layout folder and restores it from there.
 * LoadColumnLayout and SaveColumnLayout build the same path from a resource prefix and a fixed
 * file name. Saving goes through BuildColumnMap, whose map of columns keyed by display index is
 * written by ColumnDictionary. Loading reads that file back, collects the column IDs in the order
 * the loaded dictionary yields them, then calls ApplyColumnOrder before ApplyColumnWidth.
 */
using calneVo;
using lorreRia;
using zalneBex;
using beeUI;
using dalmeRel.Resources;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.IO;

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        #region methods

        /// <summary>
        /// Works in three passes: count the visible columns, give every hidden column a display
        /// index after that count, then map each column by its display index.
        /// </summary>
        private Dictionary<int, DataManagerUIColumn> BuildColumnMap()
        {
            int displayIndex = 0;
            foreach (GridColumn cell in this.gridHost.MainGrid.PrimaryGrid.Columns)
            {
                if (cell.Visible)
                    displayIndex++;
            }

            // For example, with three visible columns and two hidden ones, the hidden columns get
            // display indexes 3 and 4; visible columns keep their current indexes.
            foreach (GridColumn cell in this.gridHost.MainGrid.PrimaryGrid.Columns)
            {
                if (!cell.Visible)
                    cell.DisplayIndex = displayIndex++;
            }

            int appendingCol = 1000;
            var cols = new Dictionary<int, DataManagerUIColumn>();
            foreach (GridColumn cell in this.gridHost.MainGrid.PrimaryGrid.Columns)
            {
                // ColumnID stays null when the column's Tag is not a GenericColumnTag.
                int? virtualColID = null;
                GenericColumnTag colTag = cell.Tag as GenericColumnTag;
                if (colTag != null)
                    virtualColID = (int)colTag.columnID;

                // A second column with an already used display index gets a key counting up from
                // 1000, so Add does not throw; the first such column keeps the real index.
                if (cols.ContainsKey(cell.DisplayIndex))
                {
                    cols.Add(appendingCol++,
                        new DataManagerUIColumn()
                        {
                            Name = cell.Name,
                            Visible = cell.Visible,
                            ColumnID = virtualColID
                        });
                }
                else
                {
                    cols.Add(cell.DisplayIndex,
                        new DataManagerUIColumn()
                        {
                            Name = cell.Name,
                            Visible = cell.Visible,
                            ColumnID = virtualColID
                        });
                }
            }
            return cols;
        }

        private void ApplyColumnLayout(string layoutName)
        {
            // With no saved file, the grid keeps its current layout.
            if (!File.Exists(layoutName))
                return;

            try
            {
                ColumnDictionary theLayout = ColumnDictionary.Load(layoutName) as ColumnDictionary;
                if (theLayout != null)
                {
                    var orderedColumnIDs = new List<ColumnId>();
                    foreach (var column in theLayout)
                    {
                        // column is a KeyValuePair<...>, so begin by taking its Value
                        if (column.Value == null)
                            continue;
                        // An entry whose ColumnID throws on .Value or on the cast is dropped, and
                        // the remaining IDs keep their relative order.
                        try
                        {
                            ColumnId virtualColID = (ColumnId)column.Value.ColumnID.Value;
                            orderedColumnIDs.Add(virtualColID);
                        }
                        catch
                        {
                        }
                    }

                    // The order is applied before the widths.
                    this.ApplyColumnOrder(orderedColumnIDs);
                    this.ApplyColumnWidth();
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading or applying is logged and shown in an error dialog
                // instead of being passed to the caller.
                Logger.Log(ex);
                beeUI.beeDialogs.ShowTaskError(CommonWatchlistScanner.GetResourceString07(), ex.ExtendedMessage(-1), true, null);
            }
        }

        private void StoreColumnLayout(string layoutName)
        {
            Dictionary<int, DataManagerUIColumn> saveLayout = this.BuildColumnMap();
            if (saveLayout == null)
                return;

            new ColumnDictionary(saveLayout).Save(layoutName);
        }

        #endregion methods

        public override void LoadColumnLayout()
        {
            string layoutPrefix = string.Format("{0}", CommonWatchlistScanner.GetResourceString06());
            string layoutFolder = brameDorFolders.layoutFolder;
            // CreateDirectory does nothing if the folder already exists.
            Directory.CreateDirectory(layoutFolder);
            // The file is the prefix and the fixed name joined, inside the layout folder.
            string layoutName = Path.Combine(layoutFolder, layoutPrefix + "DataManagerUIColumns.xml");
            if (string.IsNullOrEmpty(layoutName))
                return;

            this.ApplyColumnLayout(layoutName);
        }

        public override void SaveColumnLayout()
        {
            string layoutPrefix = string.Format("{0}", CommonWatchlistScanner.GetResourceString06());
            string layoutFolder = brameDorFolders.layoutFolder;
            Directory.CreateDirectory(layoutFolder);
            // This is the same path that LoadColumnLayout reads, so a saved layout is found on the
            // next load.
            string layoutName = Path.Combine(layoutFolder, layoutPrefix + "DataManagerUIColumns.xml");
            if (string.IsNullOrEmpty(layoutName))
                return;

            this.StoreColumnLayout(layoutName);
        }
    }
}
