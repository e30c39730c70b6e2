/*
 * Colors numeric portfolio grid cells by the sign of their value, and lets the user choose which
 * data columns appear and in what order. ApplyCellStyle acts as a per-cell style callback.
 * ChooseColumns reads the grid's current columns through CollectColumns and shows them in a
 * chooser dialog. It then applies the chosen list, or the default list from BuildColumnChoices,
 * through ApplyColumnLayout and saves the layout. OnColumnChanged saves the layout too, so column
 * edits persist without the dialog.
 */
namespace garraTra
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Metro;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;
    using DevComponents.Editors;
    using DevComponents.Instrumentation;
    using ralriTia;
    using calneVo;
    using lorreRia;
    using zalneBex;
    using DataFeed;
    using beeUI;

    public partial class ctlPortfolio : ctlBasePortfolio
    {
        #region cell styles
        void ApplyCellStyle(object sender, GridGetCellStyleEventArgs e)
        {
            if (e == null) return;

            if (e.GridCell == null) return;

            if (e.GridCell.GridRow == null) return;

            if (e.GridCell.GridColumn == null) return;

            if (e.Style == null) return;

            // Selected and mouse-over-selected styles return early and keep their selection look
            // instead of the sign color.
            switch (e.StyleType)
            {
                case StyleType.Selected:
                case StyleType.SelectedMouseOver:
                    return;
            }

            if (e.GridCell.GridColumn.Tag is GenericColumnTag gct)
            {
                var columnTag = (ColumnKey)gct.columnID;

                Holding portfolioItem = e.GridCell.GridRow.Tag as Holding;

                if (portfolioItem == null) return;

                // Hidden columns are skipped, so their values are never read.
                if (!IsColumnVisible(columnTag)) return;

                var tst = portfolioItem.GetCellValue(columnTag).ConvertToDouble();

                // A NaN value leaves the style untouched.
                if(double.IsNaN(tst)) return;

                // Values within double.Epsilon of zero use AlertColor; otherwise the sign decides,
                // e.g. 2.5 gives ColorPositive and -1 gives ColorNegative.
                if (Math.Abs(tst) < double.Epsilon)
                {
                    ((VisualStyle)e.Style).TextColor = AlertColor;
                    return;
                }

                ((VisualStyle)e.Style).TextColor = (tst > double.Epsilon ? ColorPositive : ColorNegative);
            }
        }

        #endregion

        #region columns


        void OnColumnChanged(object e, GridColumnEventArgs m)
        {
            // Persists the whole layout on any column change, passing StatusText.
            SaveColumnLayout(StatusText);
        }

        List<Tuple<object, string>> BuildColumnChoices()
        {
            // Default column set in default display order, used when the dialog returns Retry.
            return new List<Tuple<object, string>>
                {
                        new Tuple<object, string>(ColumnKey.ticker, "Ticker"),
                        new Tuple<object, string>(ColumnKey.close, "Last" ),
                        new Tuple<object, string>(ColumnKey.changeValue, "Change" ),
                        new Tuple<object, string>(ColumnKey.changePercentage, "Change%" ),
                        new Tuple<object, string>(ColumnKey.volume, "Volume" ),
                        new Tuple<object, string>(ColumnKey.netAdv, "NetAdv" ),
                        new Tuple<object, string>(ColumnKey.netDec, "NetDec" ),
                        new Tuple<object, string>(ColumnKey.quantity, "Quantity" ),
                        new Tuple<object, string>(ColumnKey.entryPrice, "Entry" ),
                        new Tuple<object, string>(ColumnKey.profitLoss, "P/L" ),
                        new Tuple<object, string>(ColumnKey.dailyProfit, "Daily P/L" ),
                        new Tuple<object, string>(ColumnKey.commission, "Commission" ),
                        new Tuple<object, string>(ColumnKey.duration, "Duration" )
                };
        }

        public void ChooseColumns()
        {
            var result = DialogResult.Cancel;
            var source = new List<Tuple<object, string>>();

            // CollectColumns fills source with every taggable data column and returns only the
            // visible ones keyed by DisplayIndex, so the first argument lists visible columns in
            // on-screen order.
            using (MetroForm form = new frmChooseProperties(CollectColumns(ref source).Values.ToList(), source))
            {
                form.TopMost = true;
                ((frmChooseProperties)form).ShowDialog();
                result = ((frmChooseProperties)form).DialogResult;

                // OK applies the dialog's own list, Retry restores the defaults, and any other
                // result returns without saving.
                if (result == DialogResult.OK)
                {
                    ApplyColumnLayout(grid.PrimaryGrid, ((frmChooseProperties)form).result);
                }
                else if (result == DialogResult.Retry)
                {
                    ApplyColumnLayout(grid.PrimaryGrid, BuildColumnChoices());
                }
                else
                {
                    return;
                }
            }

            SaveColumnLayout(StatusText);
        }

        void ApplyColumnLayout(GridPanel grid, List<Tuple<object, string>> columns)
        {
            if (grid == null) return;

            if (columns == null) return;

            if (columns.Count < 1) return;

            // i counts the columns that VisualesColumn marks, which always stay visible, so chosen
            // columns get display indexes after them. For example, with two such columns the first
            // chosen column gets index 2.
            var i = 0;
            foreach (GridColumn col in grid.Columns)
            {
                if (col.VisualesColumn())
                {
                    i++;
                    col.Visible = true;
                    continue;
                }

                // Every other column is hidden until the list names it.
                col.Visible = false;
            }

            foreach (var column in columns)
            {
                {
                    // Columns are looked up by the key's ToString name; only a lookup that yields
                    // a GridColumn is shown and numbered, so unknown names are skipped.
                    var col = grid.Columns[column.Item1.ToString()];

                    if (col is GridColumn)
                    {
                        col.Visible = true;
                        col.DisplayIndex = i;
                        i++;
                    }
                }
            }

            // Hidden columns are numbered after all visible ones so they never share an index with
            // a shown column.
            foreach (GridColumn col in grid.Columns)
            {
                if (col.Visible)
                {
                    continue;
                }

                col.DisplayIndex = i++;
            }
            GridStyle.AutoSizeColumns(grid, Font);
        }
        SortedDictionary<int, Tuple<object, string>> CollectColumns(ref List<Tuple<object, string>> columns)
        {
            var allColumns = new SortedDictionary<int, Tuple<object, string>>();

            foreach (GridColumn column in grid.PrimaryGrid.Columns)
            {
                // Columns marked by VisualesColumn, and columns without a GenericColumnTag, are
                // never offered in the chooser.
                if (column.VisualesColumn()) continue;

                var tst = column.Tag as GenericColumnTag;

                if (!(tst is GenericColumnTag)) continue;

                var tag = (ColumnKey)tst.columnID;

                // Multi-line headers are flattened to one line for display in the chooser.
                var current = new Tuple<object, string>(tag, column.HeaderText.Replace("\r\n", " ").Replace("\n", " ").Trim());

                if (column.Visible)
                {
                    // SortedDictionary.Add throws if two visible columns share a DisplayIndex.
                    allColumns.Add(column.DisplayIndex, current);
                }

                // With a null list, only the visible-column dictionary is built.
                if (columns == null) continue;

                columns.Add(current);
            }

            return allColumns;
        }

        #endregion
    }
}
