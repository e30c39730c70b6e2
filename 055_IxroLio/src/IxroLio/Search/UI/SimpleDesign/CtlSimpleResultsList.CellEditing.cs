/*
 * Keeps a grid of filter rows in step with the ResultItem objects stored in each row's Tag, using
 * the ResultColumn value stored in each column's Tag to decide what a cell means. Checkbox edits
 * are copied back onto the item and schedule a delayed filter reload. Enum values are shown as the
 * text of the matching combo item, and threshold numbers are shown without trailing zeros. A
 * double-click either adds a filter or opens the threshold cell for editing. Loading a file
 * replaces every row and then schedules a reload.
 */
using calneVo;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.DesignControls;
using SearchPanels;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace IxroLio.Search.UI.SimpleDesign
{
    public partial class CtlSimpleResultsList : UserControl
    {
        void OnResultCellValueChanged(object sender, GridCellValueChangedEventArgs e)
        {
            // Changes with no cell, column or row are ignored, as are cleared values, so the casts
            // below always have data.
            if (e == null || e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridRow == null) return;

            if (e.GridCell.Value == null) return;

            ResultItem frw = e.GridCell.GridRow.Tag as ResultItem;

            if (frw == null) return;

            ResultColumn tag;

            // The cast is guarded here, so a column whose Tag is not a ResultColumn ends the
            // handler quietly instead of throwing.
            try
            {
                tag = (ResultColumn)e.GridCell.GridColumn.Tag;
            }
            catch
            {
                return;
            }

            switch (tag)
            {
                case ResultColumn.Exact:
                    {
                        frw.IsExact = (bool)e.GridCell.Value;
                        // On an inactive row, changing the exact flag updates the item but
                        // schedules no reload.
                        if (frw.IsActive) DelayedActions.AddAction(100, ReloadFiltersOnGroup);
                    }
                    break;
                case ResultColumn.Active:
                    {
                        frw.IsActive = (bool)e.GridCell.Value;
                        // Both switching a row on and switching it off schedule the same reload.
                        DelayedActions.AddAction(100, ReloadFiltersOnAdd);
                    }
                    break;
            }
        }
        void OnResultCellFormatting(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.Value == null || e.GridCell.GridColumn == null) return;

            ResultColumn tag = (ResultColumn)e.GridCell.GridColumn.Tag;

            switch (tag)
            {
                case ResultColumn.Operator:
                    {
                        SearchOperator foperator = (SearchOperator)e.GridCell.Value;

                        // This is a linear scan in which the first combo item holding the same
                        // operator supplies the text. If none matches, FormattedValue stays as the
                        // grid set it.
                        foreach (KeyValuePair<int, ComboItem> a in viewState.Operators)
                        {
                            if ((SearchOperator)a.Value.Value == foperator)
                            {
                                e.FormattedValue = a.Value.Text;
                                break;
                            }
                        }
                    }
                    break;
                case ResultColumn.Property:
                    {
                        StrategyContext.Properties prop = (StrategyContext.Properties)e.GridCell.Value;

                        foreach (KeyValuePair<string, ComboItem> a in comboItems)
                        {
                            if ((StrategyContext.Properties)a.Value.Value == prop)
                            {
                                e.FormattedValue = a.Value.Text;
                                break;
                            }
                        }
                    }
                    break;
                case ResultColumn.Threshold:
                    {
                        // A value that converts to NaN is shown as an empty cell rather than as
                        // the text "NaN".
                        double val = e.GridCell.Value.ConvertToDouble();

                        if (double.IsNaN(val))
                        {
                            e.FormattedValue = string.Empty;
                        }
                        else
                        {
                            int ndigits = val.GetDecimalDigits();

                            // For example, if GetDecimalDigits gives 2 for 0.25, the format "0.##"
                            // prints "0.25". A count of 0 or less gives "0", which prints 3 as
                            // "3". The invariant culture keeps the decimal point as '.'.
                            string zeroes = ndigits <= 0 ? "0" : ("0." + new string('#', ndigits));

                            e.FormattedValue = val.ToString(zeroes, CultureInfo.InvariantCulture);
                        }
                    }
                    break;
            }
        }
        
        void OnResultCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null) return;

            if ((e.GridCell.GridRow.Tag as ResultItem) == null) return;

            ResultColumn tag = (ResultColumn)e.GridCell.GridColumn.Tag;

            // Property and operator cells start a new filter, threshold cells open their editor,
            // and any other column does nothing.
            if (tag == ResultColumn.Property || tag == ResultColumn.Operator)
            {
                AddFilter();
            }
            else if (tag == ResultColumn.Threshold)
            {
                e.GridCell.BeginEdit(true);
            }
        }

        void RebuildFilterRows(object sender, EventArgs e)
        {
            string fileName = (string)ExpiryOptionsPanel.ShowOpenDialog(
                StrategyEditorControl2.DecodeStringEntry(4, typeof(LegEditorControl3.LegIndexFilter), null, 1048178574),
                IxroLio.UI.Global.filtersFolder,
                CtlDesigner.DecodeStringTable(9L, typeof(SearchLegEditor), 192676828, 3),
                941, 'Χ');

            // A cancelled dialog ends the method with the grid unchanged.
            if (string.IsNullOrEmpty(fileName)) return;

            Exception error;
            // The load error is not read. A null result leaves the existing rows untouched.
            LookupTables tables = LookupTables.Load(fileName, false, out error);

            if (tables == null) return;

            GridPanel panel = viewState.FiltersGrid.PrimaryGrid;

            // Rows are cleared and refilled inside one data update. The cell order must follow the
            // column order: property, operator, exact, threshold, active.
            panel.BeginDataUpdate();
            panel.Rows.Clear();

            foreach (ResultItem item in tables.Items)
            {
                // Null entries in the loaded items are skipped, so every added row has a
                // ResultItem in its Tag.
                if (item == null) continue;

                GridRow row = new GridRow(item.StrategyProperties, item.Operator, item.IsExact, item.Threshold, item.IsActive);
                row.Tag = item;
                panel.Rows.Add(row);
            }

            panel.EndDataUpdate();
            // The reload is scheduled only after EndDataUpdate, when the new rows are in place.
            DelayedActions.AddAction(100, ReloadFiltersOnRemove);
        }
    }
}
