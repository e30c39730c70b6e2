/*
 * Fills virtual rows of a SuperGrid panel on demand by copying cell values and tags from a backing
 * list of rows, styles the grid and its panel, and reacts to row selection. Grid_LoadVirtualRow
 * orders m.ႳႤ by the panel's first sort column and caches the result in AccumuloSelezioneRiga. The
 * cache is keyed by the column index in ႰႥႤ and the direction in m.ႣႳ, so later loads with the
 * same sort reuse it. Grid_SelectionChanged shows an equity chart for the first selected row when
 * its tag is a BackTestResultsOptimizzer, and returns at once while m.flagChart is set.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using fenviLin;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace beeOptimizer;

public partial class ResultAnalyzer
{
    private void Grid_LoadVirtualRow(object sender, GridVirtualRowEventArgs e)
    {
        GridRow obj = e.GridRow;
        GridPanel gridPanel = e.GridPanel;

        int index2 = obj.Index;
        var sortedRows = new List<GridRow>();

        // Only the first sort column is used; with no sort columns the rows come straight from
        // m.ႳႤ in their stored order.
        if (gridPanel.SortColumns.Count > 0)
        {
            GridColumn found = gridPanel.SortColumns[0];
            int column = found.ColumnIndex;

            // Same column and direction as the last ordering, so the list sorted earlier is reused
            // without sorting again.
            if (column == ႰႥႤ && m.ႣႳ == found.SortDirection)
            {
                sortedRows = AccumuloSelezioneRiga;
            }
            else
            {
                // The new key is stored before sorting so that the next load with this sort takes
                // the cached branch.
                ႰႥႤ = column;
                m.ႣႳ = found.SortDirection;

                if (found.SortDirection == SortDirection.Ascending)
                {
                    // LINQ OrderBy is stable, so rows with equal values keep their m.ႳႤ order; the
                    // list is built once and then cached.
                    AccumuloSelezioneRiga = m.ႳႤ.OrderBy((o) => o.Cells[column].Value).ToList<GridRow>();
                    sortedRows = AccumuloSelezioneRiga;
                }
                else if (found.SortDirection == SortDirection.Descending)
                {
                    AccumuloSelezioneRiga = m.ႳႤ.OrderByDescending((o) => o.Cells[column].Value).ToList<GridRow>();
                    sortedRows = AccumuloSelezioneRiga;
                }
                else
                    sortedRows = m.ႳႤ;
            }
        }
        else
            sortedRows = m.ႳႤ;

        int count = sortedRows.Count;

        // A virtual row index at or beyond the list's count leaves the row untouched.
        if (index2 < count)
        {
            GridRow source = sortedRows[index2];
            obj.Tag = source.Tag;

            // With zero columns num is -1 and the loop body never runs.
            int num = checked(gridPanel.Columns.Count - 1);

            for (int i = 0; i <= num; i++)
            {
                if (gridPanel.Columns[i].EditorType == typeof(GaugeCellEditControl))
                {
                    // A gauge cell keeps its previous value when the source value is null instead
                    // of being cleared.
                    object gaugeValue = source.Cells[i].Value;
                    if (gaugeValue != null)
                        obj.Cells[i].Value = gaugeValue;
                }
                else
                {
                    object value = source.Cells[i].Value;
                    obj.Cells[i].Value = value;

                    GridColumn gridColumn = gridPanel.Columns[i];
                    // Columns tagged with a beeScripts.Param keep their text colour; other cells
                    // get a colour from Tools.GetColorByValue applied to their value.
                    if (!(gridColumn.Tag is beeScripts.Param))
                        obj.Cells[i].CellStyles.Default.TextColor = Tools.GetColorByValue(value, Color.Empty, Color.Empty, Color.Empty);
                }
            }
        }
    }

    private void gridSetterProperty(SuperGridControl value)
    {
        value.HScrollBar.Appearance = DevComponents.DotNetBar.eScrollBarAppearance.ApplicationScroll;

        value.VScrollBar.Appearance = DevComponents.DotNetBar.eScrollBarAppearance.ApplicationScroll;
    }

    /// <summary>
    /// Sets scroll bar appearance, turns off the panel border and line patterns, and fixes row
    /// header width 40, column header height 40 and virtual row height 30, then gives every column
    /// a 9-point regular font for cells and headers.
    /// </summary>
    private void customGetRowCellValue(SuperGridControl intexcvalue, GridPanel ex)
    {
        intexcvalue.HScrollBar.Appearance = DevComponents.DotNetBar.eScrollBarAppearance.ApplicationScroll;
        intexcvalue.VScrollBar.Appearance = DevComponents.DotNetBar.eScrollBarAppearance.ApplicationScroll;

        ex.DefaultVisualStyles.GridPanelStyle.BorderPattern.All = LinePattern.None;

        ex.GridLines = GridLines.Both;
        intexcvalue.DefaultVisualStyles.GridPanelStyle.HorizontalLinePattern = LinePattern.None;
        intexcvalue.DefaultVisualStyles.GridPanelStyle.VerticalLinePattern = LinePattern.None;
        intexcvalue.DefaultVisualStyles.GridPanelStyle.HeaderHLinePattern = LinePattern.None;

        ex.RowHeaderWidth = 40;
        ex.ColumnHeader.RowHeight = 40;
        ex.VirtualRowHeight = 30;

        foreach (GridColumn gridColumn in ex.Columns)
        {
            gridColumn.CellStyles.Default.Font = new Font("FONT_NAME", 9f, FontStyle.Regular);
            gridColumn.HeaderStyles.Default.Font = new Font("FONT_NAME", 9f, FontStyle.Regular);
        }
    }

    private void Grid_SelectionChanged(object s, GridEventArgs a)
    {
        if (m.flagChart)
        {
            return;
        }

        // The counter lets only the first selected row drive the chart.
        int innit_search = 0;

        foreach (GridRow sch in a.GridPanel.GetSelectedRows())
        {
            innit_search = checked(innit_search + 1);

            if (innit_search == 1)
            {
                // An untagged first row is skipped completely and is never passed to selectRow.
                if (sch.Tag == null)
                {
                    continue;
                }

                if (sch.Tag is BackTestResultsOptimizzer)
                {
                    var result = (BackTestResultsOptimizzer)sch.Tag;

                    ShowEquityChart(result._001_1_TotalNetProfit_COMPLETE_FOR_CHART, m.ChartOptions);
                    selectRow(sch);
                    // The continue keeps selectRow from running a second time for the charted row.
                    continue;
                }
            }

            // Later rows, and a first row whose tag is some other type, are selected only while
            // ႰႣႳ is false.
            if (!ႰႣႳ)
            {
                selectRow(sch);
            }
        }
    }
}
