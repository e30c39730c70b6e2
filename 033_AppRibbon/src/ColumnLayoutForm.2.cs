/*
 * Sets up the columns of two SuperGrid grids and of nested row panels for this form. BuildColumns
 * clears and refills the scanner's grid and the form's own grid from lists of
 * beeUI.GenericColumnTag entries. It numbers display positions in insertion order, freezes the
 * first column and auto-sizes widths with the form's font. BuildRowPanel adds a child GridPanel
 * with three columns of its own beneath a given grid row. Header texts come from DecodeString
 * resource calls, and column IDs come from the form's column enums.
 */
using System;
using System.Collections.Generic;

namespace App.Ribbon
{
    internal sealed partial class ColumnLayoutForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Both column collections are cleared first, so a second call replaces the columns rather
        /// than adding duplicates.
        /// </summary>
        private void BuildColumns()
        {
            // Holds the three tag-built columns of the scanner grid, keyed by ColumnId2; the same
            // list object is reused later for the second grid.
            var columnTags = new List<beeUI.GenericColumnTag>();
            columnTags.Add(new beeUI.GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                columnID = ColumnLayoutForm.ColumnId2._com_kind,
                HeaderText = PowerSavingsPanel.DecodeString(25443234, 10, 13, 0),
            });
            columnTags.Add(new beeUI.GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                columnID = ColumnLayoutForm.ColumnId2._com_symbol,
                HeaderText = brameDor.Resources.Forms.frmMainImages.DecodeString(1, 1137877232, (object)null),
            });
            columnTags.Add(new beeUI.GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                columnID = ColumnLayoutForm.ColumnId2._com_right,
                HeaderText = brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeString(typeof(MainRibbonForm.ButtonImageKey), 2043845839, 1),
            });

            // Counter that hands out consecutive display positions; after the hand-built column
            // and the three tags, the scanner grid holds positions 0 to 3.
            Int32 displayIndex = 0;
            scanner.Grid.PrimaryGrid.Columns.Clear();

            // Leading column built by hand rather than from a tag: a fixed 40-pixel width
            // (auto-size mode None plus an equal minimum width), read-only, not sortable, no Tag
            // and its own RGB header text colour.
            DevComponents.DotNetBar.SuperGrid.GridColumn column = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            column.DisplayIndex = displayIndex++;
            column.HeaderText = brameDor.Resources.Forms.frmMainImages.DecodeString(4, 1137877899, (object)null);
            column.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
            column.Width = 40;
            column.MinimumWidth = 40;
            column.ReadOnly = true;
            column.Tag = null;
            column.SortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            column.HeaderStyles.Default.TextColor = System.Drawing.Color.FromArgb(255, 223, 127);
            scanner.Grid.PrimaryGrid.Columns.Add(column);

            // Each tag yields a GridColumn through GetColum; AutoSize is forced off on the tag
            // first and sorting is disabled on the column, so no column of this grid sorts by
            // header click.
            foreach (beeUI.GenericColumnTag columnTag in columnTags)
            {
                columnTag.AutoSize = false;
                column = columnTag.GetColum();
                column.DisplayIndex = displayIndex++;
                column.SortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
                scanner.Grid.PrimaryGrid.Columns.Add(column);
            }

            // Freezing one column keeps the hand-built leading column in view while the others
            // scroll horizontally.
            scanner.Grid.PrimaryGrid.FrozenColumnCount = 1;
            // Pins the frozen columns to the first display positions; with a frozen count of 1
            // this sets column 0 to DisplayIndex 0.
            for (Int32 i = 0; i < scanner.Grid.PrimaryGrid.FrozenColumnCount; i++)
            {
                scanner.Grid.PrimaryGrid.Columns[i].DisplayIndex = i;
            }
            // Widths are measured only after every column has been added, using the form's font.
            beeUI.GridStyle.AutoSizeColumns(scanner.Grid.PrimaryGrid, this.Font);

            // The list is emptied and refilled with five CellColumn tags for the second grid,
            // whose first column comes from a tag instead of being built by hand.
            columnTags.Clear();
            columnTags.Add(new beeUI.GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                columnID = ColumnLayoutForm.CellColumn._com_item,
                HeaderText = brameDor.Resources.UserControls.ctlWelcome.DecodeString(844014176, (object)null, 0, 11),
            });
            columnTags.Add(new beeUI.GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                columnID = ColumnLayoutForm.CellColumn._com_description,
                HeaderText = brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeString(typeof(MainRibbonForm.ButtonsSyncHandler), 2043845832, 6),
            });
            columnTags.Add(new beeUI.GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                columnID = ColumnLayoutForm.CellColumn._com_value1,
                HeaderText = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.DecodeString(493964281, 0, 'Ô'),
            });
            columnTags.Add(new beeUI.GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                columnID = ColumnLayoutForm.CellColumn._com_value2,
                HeaderText = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(265561398, (object)null, 5),
            });
            columnTags.Add(new beeUI.GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                columnID = ColumnLayoutForm.CellColumn._com_value3,
                HeaderText = PowerSavingsPanel.DecodeString(25443246, 1, 9, 7),
            });

            // The counter restarts, so the second grid's columns take positions 0 to 4 in list
            // order; unlike the scanner grid, SortMode is left as GetColum returns it.
            displayIndex = 0;
            grid.PrimaryGrid.Columns.Clear();
            foreach (beeUI.GenericColumnTag columnTag in columnTags)
            {
                columnTag.AutoSize = false;
                column = columnTag.GetColum();
                column.DisplayIndex = displayIndex++;
                grid.PrimaryGrid.Columns.Add(column);
            }

            // The first tag column, keyed by _com_item, stays frozen while the other columns
            // scroll.
            grid.PrimaryGrid.FrozenColumnCount = 1;
            for (Int32 i = 0; i < scanner.Grid.PrimaryGrid.FrozenColumnCount; i++)
            {
                grid.PrimaryGrid.Columns[i].DisplayIndex = i;
            }
            // Auto-sizing runs last here too, so it sees all five columns.
            beeUI.GridStyle.AutoSizeColumns(grid.PrimaryGrid, this.Font);
        }

        /// <summary>
        /// Builds a nested panel marked with TabKind.Feed and attaches it beneath row p.
        /// </summary>
        private void BuildRowPanel(DevComponents.DotNetBar.SuperGrid.GridRow p, DataFeed.IDataFeed dataFeed)
        {
            // The non-short-circuit | evaluates both null checks; if either argument is null, the
            // row is left unchanged.
            if (p == null | dataFeed == null)
                return;

            // Rows of the child panel can collapse, a click clears the selection, and its first
            // column is frozen like those of the top-level grids.
            DevComponents.DotNetBar.SuperGrid.GridPanel panel = new DevComponents.DotNetBar.SuperGrid.GridPanel();
            panel.AllowRowCollapse = true;
            panel.ClearSelectionOnClick = true;
            panel.FrozenColumnCount = 1;
            panel.Tag = ColumnLayoutForm.TabKind.Feed;

            // Three left-aligned columns keyed by ColumnId, all with auto-size off.
            List<beeUI.GenericColumnTag> columnTags = new List<beeUI.GenericColumnTag>();
            columnTags.Add(new beeUI.GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                columnID = ColumnLayoutForm.ColumnId._com_contract,
                HeaderText = ResourceLookup.DecodeString(3, typeof(MainRibbonForm.DockItemHolder), 0, 1178899335),
            });
            columnTags.Add(new beeUI.GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                columnID = ColumnLayoutForm.ColumnId._com_description,
                HeaderText = ResourceLookup.DecodeString(11, typeof(MainRibbonForm.ReportPanel), 6, 1178899356),
            });
            columnTags.Add(new beeUI.GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                columnID = ColumnLayoutForm.ColumnId._com_mandatory,
                HeaderText = brameDor.Resources.UserControls.ctlWelcome.DecodeString(844014184, (object)null, 8, 8),
            });

            // Display positions run 0 to 2 in list order; no auto-sizing pass runs for this panel.
            panel.Columns.Clear();
            Int32 displayIndex = 0;
            DevComponents.DotNetBar.SuperGrid.GridColumn column;
            foreach (beeUI.GenericColumnTag columnTag in columnTags)
            {
                column = columnTag.GetColum();
                column.DisplayIndex = displayIndex++;
                panel.Columns.Add(column);
            }

            // The panel becomes a nested child of p; each call adds another panel, so calling
            // twice for the same row gives two child panels.
            p.Rows.Add(panel);
        }
    }
}
