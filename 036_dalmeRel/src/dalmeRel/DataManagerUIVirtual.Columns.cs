namespace dalmeRel
{
    using calneVo;
    using lorreRia;
    using zalneBex;
    using beeUI;
    using DevComponents.DotNetBar.MicroCharts;
    using DevComponents.DotNetBar.SuperGrid;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Support;

    /// <summary>Provides the BrabeNo form.</summary>
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        /// <summary>Adds the columns of the grid.</summary>
        /// <param name="priGrid">The grid panel of the main grid.</param>
        private void BuildColumns(GridPanel priGrid)
        {
            // verify that the grid control instance is not a null reference
            if (priGrid == null)
                return;

            // remove the existing columns
            priGrid.Columns.Clear();
            int numFrozen = 0;
            int displayIndex = 0;

            GridColumn col;

            // add a column for each column tag
            foreach (GenericColumnTag currentColumn in columnTags)
            {
                var currentViewModel = (ColumnId)currentColumn.columnID;

                col = ProgressForm.GetGridColumn(currentColumn, 351, 257) as GridColumn;
                if (col == null)
                    continue;

                // DisplayIndex is taken only by columns that were actually added, so skipped tags
                // leave no gaps; for example, tags A, (skipped), C get display indexes 0 and 1.
                col.DisplayIndex = displayIndex++;
                priGrid.Columns.Add(col);

                // The chart column is still added but hidden while the layout panel is hidden, so
                // it keeps its slot in the column order and counts toward the frozen total.
                if (!layoutPanel.Visible && currentViewModel == ColumnId.Chart)
                {
                    col.Visible = false;
                }

                if (currentColumn.Frozen)
                {
                    numFrozen++;
                }

                var control = col.EditControl as GridMicroChartEditControl;
                if (control is GridMicroChartEditControl && currentViewModel == ColumnId.MicroChart)
                {
                    control.ChartType = DevComponents.DotNetBar.eMicroChartType.LineChart;
                    dalmeRel.Properties.Resources.SetLineChartOptions(control.LineChartStyle, false, 425, 400);
                    control.LineChartStyle.DrawControlLine1 = false;
                    SettingsForm.SetDrawControlLine(control.LineChartStyle, false, 285, 'ē');
                    dalmeRel.Properties.Resources.SetLineChartOptions(control.LineChartStyle, false, 346, 352);
                    control.LineChartStyle.HighPointColor = SettingsForm.PickColor(779, 'ͱ');
                    control.LineChartStyle.LastPointColor = Color.White;
                    control.LineChartStyle.LineColor = Color.White;
                    control.LineChartStyle.LowPointColor = Color.Red;

                    // A row height of zero or less leaves the control's height unchanged;
                    // otherwise the sparkline is 11 pixels shorter than the row, so a 30-pixel row
                    // gives a 19-pixel chart.
                    if (((SuperGridControl)gridHost.MainGrid).PrimaryGrid.DefaultRowHeight > 0)
                    {
                        control.Height = ((SuperGridControl)gridHost.MainGrid).PrimaryGrid.DefaultRowHeight - 11;
                    }
                }

                if (currentViewModel == ColumnId.Description)
                {
                    // Auto-sizing is switched off first, because otherwise the fixed width of 80
                    // would be replaced by the automatic size.
                    col.AutoSizeMode = ColumnAutoSizeMode.None;
                    col.Width = 80;
                }
            }

            // Filtering and the frozen count are set only once all columns have been added, so the
            // count refers to the finished column set.
            priGrid.EnableRowFiltering = true;
            // FrozenColumnCount counts columns from the left, so frozen tags only stay pinned if
            // they come first in columnTags; a frozen tag placed after an unfrozen one freezes the
            // earlier unfrozen column instead.
            priGrid.FrozenColumnCount = numFrozen;
            UIExtensions.PostMessage(gridHost.WindowHandle, 1041u, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>Prompts the user to choose the columns to be shown.</summary>
        public override void ChooseColumns()
        {
            try
            {
                SortedDictionary<int, ColumnId> selectedColsIndex = new SortedDictionary<int, ColumnId>();

                var cols = new List<GridColumn>();
                foreach (var col in ((SuperGridControl)gridHost.MainGrid).PrimaryGrid.Columns)
                {
                    if (col is GridColumn && ((GridColumn)col).Visible)
                        cols.Add((GridColumn)col);
                }

                // Ordering by DisplayIndex gives the chooser the columns in their display
                // order, including any arrangement the user has made by dragging them.
                foreach (GridColumn col in cols.OrderBy(c => c.DisplayIndex))
                {
                    if (!col.Visible)
                        continue;

                    GenericColumnTag gct = col.Tag as GenericColumnTag;
                    if (gct == null)
                        continue;

                    var viewModelItem = (ColumnId)gct.columnID;
                    // The name column is never offered in the chooser, so its placement stays
                    // outside the user's selection.
                    if (viewModelItem == ColumnId.Name)
                        continue;

                    // Keys are consecutive from zero, so the sorted dictionary keeps the insertion
                    // order and Add can never meet a duplicate key.
                    selectedColsIndex.Add(selectedColsIndex.Count, viewModelItem);
                }

                // verify whether the user lacks the permission for the column index settings
                if (!ControlHelpers.HasPermission(UserPermissions.WatchlistColumnStates, 'Ȱ', 545))
                {
                    // identify the column index property
                    PropertyCategory<ColumnId> catColumnIndexSettings = ColumnCategories.SubItems.FirstOrDefault(cat => cat.Text == "Column states");

                    // verify whether there is a column index setting property category
                    if (catColumnIndexSettings != null)
                    {
                        // remove the column index settings property category
                        ColumnCategories.SubItems.Remove(catColumnIndexSettings);
                    }
                }

                // prompt the user to choose the columns
                frmChoosePropertiesCategory<ColumnId> frmChooseCategory = new frmChoosePropertiesCategory<ColumnId>(selectedColsIndex.Values.ToList(), ColumnCategories, columnTitles, null);

                try
                {
                    List<ColumnId> lNewList = null;

                    // Cancelling returns before anything is applied, and the finally block still
                    // disposes the dialog.
                    if (frmChooseCategory.ShowDialog() != DialogResult.OK)
                        return;

                    lNewList = new List<ColumnId>();

                    // iterate through results
                    foreach (var item in frmChooseCategory.result)
                    {
                        try
                        {
                            // An entry that throws is dropped, and the remaining columns are still
                            // applied.
                            lNewList.Add(item.Item1);
                        }
                        catch { }
                    }

                    // verify whether a new list is defined
                    if (lNewList is List<ColumnId>)
                    {
                        // update the watchlist's column list
                        ApplyColumnOrder(lNewList);

                        // apply the column widths
                        ApplyColumnWidth();
                    }
                }
                finally
                {
                    // verify whether the form's instance is not a null reference
                    if (frmChooseCategory is frmChoosePropertiesCategory<ColumnId>)
                        // dispose the form
                        frmChooseCategory.Dispose();
                }
            }
            catch (Exception exc)
            {
                // Any failure is only logged, so a failed column choice leaves the grid as it was
                // and is not passed on to the caller.
                Logger.Main.Error(exc);
            }
        }
    }
}
