/*
 * Rearranges rows within the symbol grid's hierarchy in three ways: moving one row into a panel,
 * gathering the rows named by collected tags under a newly built group row, and lifting all rows
 * of the selected row's group one level up. A row's owning collection is always found the same
 * way: its GridRow parent's Rows if it has one, otherwise the primary grid's top-level Rows.
 * MoveRowToPanel and MoveChildRows treat an emptied parent whose Tag is not a RowTag as a pure
 * grouping row and remove it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using calneVo;

using beeCorrelation;

using lorreRia;

using beeHistoricalData;

using veltaNix;

using beeScripts;

using beeSettings;
using beeUI;
using zalneBex;
using dalmeRel.Resources;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        /// <summary>
        /// Moves a row into the given panel and removes its former parent row once that group is empty
        /// </summary>
        private void MoveRowToPanel(GridRow e, GridPanel m)
        {
            if (e == null || m == null)
                return;

            GridItemsCollection source = this.symbolGrid.PrimaryGrid.Rows;
            GridRow parent = e.Parent as GridRow;
            if (parent != null)
                source = parent.Rows;

            // Skips the move when the row's current collection is already the panel's own, so its
            // position is kept.
            if (source == m.Rows)
                return;

            source.Remove(e);
            m.Rows.Add(e);

            // Stops unless the former parent is a row that is now empty and carries no RowTag;
            // such a group is removed from its own owner, found by the same parent-or-top-level
            // rule one level up.
            if (parent == null || parent.Rows.Count != 0 || parent.Tag is RowTag)
                return;

            source = this.symbolGrid.PrimaryGrid.Rows;
            GridRow grandParent = parent.Parent as GridRow;
            if (grandParent != null)
                source = grandParent.Rows;

            source.Remove(parent);
        }

        /// <summary>
        /// Checks whether row m is row e or lies below it
        /// </summary>
        private bool ContainsRow(GridRow e, GridRow m)
        {
            if (e == null || m == null)
                return false;

            if (m == e)
                return true;

            GridRow parent = m.Parent as GridRow;
            if (parent == null)
                return false;

            // Climbs one parent per call until it reaches e or a row with no GridRow parent, so
            // the recursion depth equals how deeply m is nested.
            return this.ContainsRow(e, parent);
        }

        /// <summary>
        /// Puts the collected rows under a new group row
        /// </summary>
        private void RebuildGridRows()
        {
            this.ClearSelection();

            List<RowTag> tags = null;
            // The list starts null and is filled through ref; a null or empty result means there
            // is nothing to group.
            this.CollectRowTags(null, ref tags);
            if (tags == null || tags.Count < 1)
                return;

            GridItemsCollection target = this.symbolGrid.PrimaryGrid.Rows;
            // The new group row goes into the collection holding the first tagged row, so it
            // becomes that row's sibling.
            GridRow firstRow = this.FindGridRow(tags[0], null) as GridRow;
            if (firstRow != null)
            {
                GridRow firstParent = firstRow.Parent as GridRow;
                if (firstParent != null)
                    target = firstParent.Rows;
            }

            this.symbolGrid.BeginUpdate();

            try
            {
                GridRow groupRow = this.BuildGridRow() as GridRow;
                target.Add(groupRow);

                foreach (RowTag tag in tags)
                {
                    GridRow row = this.FindGridRow(tag, null) as GridRow;
                    // Tags whose row can no longer be found are skipped rather than failing the
                    // whole grouping.
                    if (row == null)
                        continue;

                    GridRow parent = row.Parent as GridRow;
                    if (parent != null)
                        parent.Rows.Remove(row);
                    else
                        this.symbolGrid.PrimaryGrid.Rows.Remove(row);

                    groupRow.Rows.Add(row);
                }

                groupRow.ExpandItemTree();
                groupRow.ExpandAll();
            }
            catch (Exception ex)
            {
                beeUI.beeDialogs.ShowTaskError(CommonWatchlistScanner.GetResourceString07(), ex.ExtendedMessage(-1), true);
            }

            // Column sizing and EndUpdate run after the try/catch, so the grid leaves update mode
            // even when a move throws.
            GridStyle.AutoSizeColumns(this.symbolGrid.PrimaryGrid, this.Font);
            this.symbolGrid.EndUpdate();
        }

        /// <summary>
        /// Moves the rows of the selected row's group one level up and removes the emptied group
        /// </summary>
        private void MoveChildRows()
        {
            GridRow selected = this.selectedRow2;
            this.ClearSelection();
            if (selected == null)
                return;

            GridRow parent = selected.Parent as GridRow;
            if (parent == null)
                return;

            GridItemsCollection target = this.symbolGrid.PrimaryGrid.Rows;
            GridRow grandParent = parent.Parent as GridRow;
            if (grandParent != null)
                target = grandParent.Rows;

            // Children are copied to a separate list first, because removing from parent.Rows
            // while enumerating it would break the enumeration.
            List<GridRow> children = new List<GridRow>();
            foreach (GridRow child in parent.Rows)
            {
                children.Add(child);
            }

            foreach (GridRow child in children)
            {
                parent.Rows.Remove(child);
                target.Add(child);
            }

            // Only an emptied parent without a RowTag is removed; a parent tagged with a RowTag
            // stays as an empty row.
            if (parent.Rows.Count != 0 || parent.Tag is RowTag)
                return;

            target.Remove(parent);
        }
    }
}
