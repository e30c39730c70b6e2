/*
 * Applies a saved column layout to the chain grid, supplies the default layout, handles two menu
 * clicks that change a filter count, and walks the child rows under a parent row
 * nearest-strike-first. SetLayout hides the movable columns, shows the listed ones in list order,
 * and then moves the rest to the end. It does not redraw the grid itself; it only sets
 * m_fullRedrawRequired, and m_autoSizeAfterFullRedraw when asked. Both menu handlers reset the
 * cached row, read an int from the clicked item's Tag, and raise the filter-changed notification.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using galdaLio.Options;

using DataFeed;

using beeUI;
using IxroLio.UI;

using calneVo;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : AbstractPartControl
    {
        public void SetLayout(List<int> layout, bool withFullRedraw = true)
        {
            // A null or empty layout leaves every column's visibility and order unchanged.
            if (layout == null || layout.Count < 1) { return; }

            int index;
            index = 0;

            // Columns whose tag has a null columnID, and frozen columns, keep their visibility and
            // reserve the leading display slots. For example, two such columns make index 2, so
            // the first listed column gets DisplayIndex 2. Every other column, including one with
            // no tag, is hidden here and is shown again only if the layout lists it.
            foreach (GridColumn gridColumn in this.superGrid.PrimaryGrid.Columns)
            {
                if (gridColumn == null)
                {
                    continue;
                }

                GenericColumnTag columnTag = gridColumn.Tag as GenericColumnTag;

                if (columnTag != null && columnTag.columnID == null)
                {
                    index++;
                    continue;
                }

                if (gridColumn.IsHFrozen)
                {
                    index++;
                    continue;
                }

                gridColumn.Visible = false;
            }

            bool allowUb;

            // allowUb is false whenever the planner is not loaded or WhatIf is set; otherwise the
            // permission check decides.
            if (!this.planner.IsLoaded || this.WhatIf)
            {
                allowUb = false;
            }
            else
            {
                allowUb = WhatIfSettings.HasPermission(UserPermissions.Unbundle);
            }

            foreach (int columnI in layout)
            {
                ChainColumns column = default(ChainColumns);

                try
                {
                    column = (ChainColumns)columnI;
                }
                catch
                {
                    continue;
                }

                GridColumn col;

                try
                {
                    col = this.superGrid.GetColumn(column, null);
                }
                catch
                {
                    col = null;
                }

                // if we don't have the col number on the predefined set of columns
                if (col == null)
                {
                    // Unknown values in the layout are skipped, and they do not use up a display
                    // index.
                    continue;
                }

                // Columns 63 through 68 stay hidden unless allowUb is true, even when the layout
                // lists them.
                if (columnI >= 63 && columnI <= 68 && !allowUb)
                {
                    continue;
                }

                col.Visible = true;
                col.DisplayIndex = index++;
            }

            // Hidden columns are numbered after all the visible ones, so display indices stay
            // unique and the shown columns come first.
            foreach (GridColumn col in this.superGrid.PrimaryGrid.Columns)
            {
                if (col.Visible)
                {
                    continue;
                }
                col.DisplayIndex = index++;
            }


            // Auto-sizing is requested only when withFullRedraw is true, but a full redraw is
            // always flagged.
            if (withFullRedraw)
            {
                this.m_autoSizeAfterFullRedraw = true;
            }
            this.m_fullRedrawRequired = true;            
        }

        /// <summary>
        /// Gets the default columns layout.
        /// </summary>
        public static List<int> GetDefaultColumnsLayout()
        {
            // The 43 values here are ChainColumns numbers in display order. None falls in the
            // 63–68 range.
            return new List<int>()
			{
				3, 4, 0, 6, 10, 5, 9, 18, 19, 20,
				21, 22, 23, 26, 25, 27, 28, 2, 29, 1,
				30, 31, 32, 60, 33, 61, 35, 34, 36, 37,
				39, 40, 41, 42, 43, 44, 53, 57, 51, 56,
				62, 58, 59
			};
        }

        private void OnExpiriesMenuItemClicked(object sender, EventArgs e)
        {
            this.ResetCachedRow();

            ToolStripMenuItem menu = sender as ToolStripMenuItem;

            if (menu == null)
            {
                return;
            }

            // Tag must hold a boxed int, or the unboxing cast throws.
            this.NumExpiries = (int)menu.Tag;
            
            this.FireOnFiltersChanged();
        }

        private void OnStrikesMenuItemClicked(object sender, EventArgs e)
        {
            this.ResetCachedRow();

            ToolStripMenuItem menu = sender as ToolStripMenuItem;

            if (menu == null)
            {
                return;
            }

            NumStrikesFromATM = (int)menu.Tag;
            
            this.FireOnFiltersChanged();
        }

        private void RebuildStrikeRows(object sender, EventArgs e)
        {
            // The parent row is looked up from selectedRow before the cached row is reset.
            GridRow parentRow = this.FindNextRow(this.selectedRow);

            this.ResetCachedRow();

            if (parentRow == null || this.underlying == null)
            {
                return;
            }

            SortedDictionary<double, GridRow> rowsByDistance = new SortedDictionary<double, GridRow>();
            double underlyingPrice = this.underlying.GetProfitLossPrice(ProfitLossPrice.LAST);

            foreach (GridRow row in parentRow.Rows)
            {
                if (row == null)
                {
                    continue;
                }

                GridCell strikeCell = this.superGrid.GetCell(row, ChainColumns.STRIKE);

                if (strikeCell == null || strikeCell.Tag == null)
                {
                    continue;
                }

                // Strike cell tags must hold boxed doubles. For example, with a last price of 100,
                // strikes 105 and 95 both give a distance of 5.
                double distance = Math.Abs((double)strikeCell.Tag - underlyingPrice);

                // Equal distances would collide as dictionary keys, so later rows are nudged just
                // above the earlier key. In the example, 5 becomes about 5.00000005, and a
                // distance of 0 becomes double.Epsilon.
                while (rowsByDistance.ContainsKey(distance))
                {
                    distance = distance * 1.00000001 + double.Epsilon;
                }

                rowsByDistance.Add(distance, row);
            }

            // SortedDictionary enumerates keys in ascending order, so the rows are processed from
            // the strike nearest the price outward.
            foreach (KeyValuePair<double, GridRow> pair in rowsByDistance)
            {
                if (pair.Value == null)
                {
                    continue;
                }

                this.ProcessLeftRow(pair.Value);
                this.ProcessUnderlyingRow(pair.Value);
            }
        }
    }
}
