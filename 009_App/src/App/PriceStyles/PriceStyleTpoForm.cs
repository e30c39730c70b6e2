/*
 * Edits TPO price-style parameters in an options panel. Three checkboxes and a color picker map to
 * the flags and chart color, and an editable three-column grid lists reference lines, with each
 * row holding its TPOOptionsReferenceLine object in its Tag. SetParameters keeps the parameter
 * object in the grid context and fills the controls and rows. Grid events then write edits
 * straight into the tagged objects. GetPriceStyle copies the controls back onto that same object
 * and rebuilds its ReferenceLines from the live rows.
 */
using calneVo;

using beeUI;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using miraFen.Resources;

namespace App.PriceStyles
{
    // *** TPO ****
    internal sealed partial class PriceStyleTpoForm : PriceStyleOptionsPanel
    {
        /// <summary>
        /// Columns are built before any handler is attached. RowAdded gives a user-inserted row a
        /// fresh reference line, and EndEdit and CellValueChanged push cell edits into the row's
        /// tagged object.
        /// </summary>
        public PriceStyleTpoForm() {
            gridContext = new CandlesPriceStyleForm.GridContext();
            InitializeComponent();
            SetDefaultCols();

            gridContext.grid.Font = Font;
            gridContext.grid.PrimaryGrid.AllowEdit = true;
            gridContext.grid.PrimaryGrid.GroupByRow.Visible = false;
            gridContext.grid.PrimaryGrid.AllowRowDelete = true;
            gridContext.grid.PrimaryGrid.AllowRowInsert = true;
            gridContext.grid.PrimaryGrid.ShowInsertRow = true;
            gridContext.grid.PrimaryGrid.ShowRowDirtyMarker = false;
            gridContext.grid.RowAdded += sgECondition_RowAdded;
            gridContext.grid.EndEdit += sgECondition_EndEdit;
            gridContext.grid.CellValueChanged += sgECondition_CellValueChanged;
            // Attached to the whole grid, so the comma and period rewrite applies to every column,
            // the Label text included.
            gridContext.grid.KeyPress += NumericValue_KeyPress;
        }

        public override StockChartDX.PriceStyleParameters GetParameters() {
            return GetPriceStyle();
        }

        /// <summary>
        /// Rows are appended for each non-null line. Each row's Tag is the list item itself, so
        /// later grid edits change that object in place.
        /// </summary>
        void SetReferenceLines(StockChartDX.TPOParameters parameters) {
            if (parameters.ReferenceLines == null) return;
            if (parameters.ReferenceLines.Count < 1) return;

            foreach (StockChartDX.TPOOptionsReferenceLine l in parameters.ReferenceLines) {
                if (l == null)
                    continue;

                var condRow = new GridRow();
                GenericColumnTag.CreateRowCells(condRow, gridContext.grid);

                condRow.Tag = l;

                gridContext.grid.PrimaryGrid.Rows.Add(condRow);

                // Runs after the row is added, because the row's cells are looked up by the grid's
                // columns.
                SetRowValues(condRow);
            }
        }

        public override void SetParameters(StockChartDX.PriceStyleParameters parameters) {
            // Anything that is not a TPOParameters is ignored, so the previous parameter object
            // and controls stay as they were.
            if (!(parameters is StockChartDX.TPOParameters)) return;
            gridContext.parameters = parameters as StockChartDX.TPOParameters;            
            ApplyParameters(parameters as StockChartDX.TPOParameters);
        }

        public override void ApplyParameters(StockChartDX.PriceStyleParameters parameters) {
            var o = parameters as StockChartDX.TPOParameters;

            if (o is StockChartDX.TPOParameters) {
                firstCheckBox.Checked = o.ReverseChart;
                checkFixedChart.Checked = o.FixedChart;
                secondCheckBox.Checked = o.ShowVolume;

                colorChart.SelectedColor = o.ChartColor;
                SetReferenceLines(o);
            }
        }
        /// <summary>
        /// Returns null until SetParameters has stored a TPO object. Otherwise it mutates and
        /// returns that stored object rather than a new one.
        /// </summary>
        internal StockChartDX.TPOParameters GetPriceStyle() {
            StockChartDX.TPOParameters o = gridContext.parameters;

            if (o == null)
                return null;

            if (o.ReferenceLines == null)
                o.ReferenceLines = new List<StockChartDX.TPOOptionsReferenceLine>();
            
            o.ReverseChart = firstCheckBox.Checked;
            o.FixedChart = checkFixedChart.Checked;
            o.ShowVolume = secondCheckBox.Checked;
            o.ChartColor = colorChart.SelectedColor;
            
            // Clearing is harmless because the line objects live on in the row Tags. The list is
            // refilled in grid row order.
            o.ReferenceLines.Clear();

            foreach (var gridRow in gridContext.grid.PrimaryGrid.Rows) {
                var item = gridRow as GridRow;
                // Rows marked deleted are still in the collection and must be skipped. For
                // example, with three rows and one deleted, two lines are returned.
                if (item == null || item.IsDeleted)
                    continue;

                var o1 = item.Tag as StockChartDX.TPOOptionsReferenceLine;
                if (o1 == null)
                    continue;

                o.ReferenceLines.Add(o1);
            }

            return o;
        }
        /// <summary>
        /// Each tag's columnID is what the switch statements in SetRowValues, EndEdit and
        /// CellValueChanged key on. DisplayIndex follows list order: Active 0, Label 1, Price 2.
        /// Label sets no editor type, so it uses the column's default editor.
        /// </summary>
        void SetDefaultCols() {
            gridContext.grid.PrimaryGrid.Columns.Clear();
            List<GenericColumnTag> tags = new List<GenericColumnTag>();

            tags.Add(new GenericColumnTag() {
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                columnID = Cols.Active,
                HeaderText = CtlPriceSyleTPOOther.col_Enabled,
                ReadOnly = false,
                RenderType = typeof(GridCheckBoxEditControl),
                EditorType = typeof(GridCheckBoxEditControl),
                AutoSize = true
            });
            tags.Add(new GenericColumnTag()
            {
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                columnID = Cols.Label,
                HeaderText = CtlPriceSyleTPOOther.col_Label,
                ReadOnly = false,
                AutoSize = true,
            });
            tags.Add(new GenericColumnTag() {
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                columnID = Cols.Price,
                HeaderText = CtlPriceSyleTPOOther.col_Price,
                ReadOnly = false,
                EditorType = typeof(beeGridDoubleInputEditControl),
                AutoSize = true
            });

            gridContext.grid.PrimaryGrid.Columns.Clear();

            int i = 0;

            foreach (GenericColumnTag tag in tags) {
                GridColumn col = tag.getDefaultColumn();

                col.DisplayIndex = i++;

                gridContext.grid.PrimaryGrid.Columns.Add(col);
            }

            // Sizes the columns to the header text and any values already in the cells.
            GridStyle.AutoSizeColumns(gridContext.grid.PrimaryGrid, gridContext.grid.Font);
        }

        /// <summary>
        /// Set coloums to the current row
        /// </summary>
        void SetRowValues(GridRow e) {
            // Copies a row's tagged reference line into its cells. Rows without a
            // TPOOptionsReferenceLine tag are left untouched.
            if (e == null)
                return;

            var l = (e.Tag as StockChartDX.TPOOptionsReferenceLine);
            if (l == null)
                return;

            foreach (GridColumn col in gridContext.grid.PrimaryGrid.Columns) {
                if (col == null)
                    continue;
                var genCol = col.Tag as GenericColumnTag;
                if (genCol == null)
                    continue;
                GridCell gridCell = e.Cells[col] as GridCell;
                if (gridCell == null)
                    continue;
                // Only the three known column IDs are written. A column with any other ID keeps
                // its cell value.
                switch ((Cols)genCol.columnID) {
                    case Cols.Active:
                        gridCell.Value = l.IsEnabled;
                        break;
                    case Cols.Label:
                        gridCell.Value = l.Label;
                        break;
                    case Cols.Price:
                        gridCell.Value = l.Price;
                        break;
                }

            }
        }

        /// <summary>
        /// Every row the user inserts gets a new default reference line. Without one, the edit
        /// handlers and GetPriceStyle would skip the row.
        /// </summary>
        void sgECondition_RowAdded(object sender, GridRowAddedEventArgs e) {
            GridRow row = e.GridPanel.Rows[e.Index] as GridRow;
            if (row == null) return;
            row.Tag = new StockChartDX.TPOOptionsReferenceLine();
            
            SetRowValues(row);
        }

        void sgECondition_EndEdit(object sender, GridEditEventArgs e) {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                return;

            // The value comes from the edit control rather than the cell, so it is current even
            // before the cell commits it.
            var editorValue = e.EditControl.EditorValue;

            var l = e.GridCell.GridRow.Tag as StockChartDX.TPOOptionsReferenceLine;
            if (l == null)
                return;
            var tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null)
                return;

            switch ((Cols)tag.columnID) {
                case Cols.Active:
                    // A null editor value writes nothing, so the line keeps its previous value.
                    if (editorValue != null)
                        l.IsEnabled = (bool)editorValue;
                    break;
                case Cols.Label:
                    if (editorValue != null)
                        l.Label = editorValue.ToString();
                    break;
                case Cols.Price:
                    if (editorValue != null)
                        l.Price = editorValue.ConvertToDouble();
                    break;
                default:
                    break;
            }
            // Re-sizes after every edit, so a longer label or price widens its column at once.
            GridStyle.AutoSizeColumns(gridContext.grid.PrimaryGrid, gridContext.grid.Font);
        }

        /// <summary>
        /// Only the Active column is handled here, so toggling a checkbox updates IsEnabled without
        /// waiting for EndEdit. Label and Price rely on EndEdit alone.
        /// </summary>
        void sgECondition_CellValueChanged(object sender, GridCellValueChangedEventArgs e) {
            if (e != null && e.GridCell != null && e.GridCell.GridRow != null && e.GridCell.GridColumn != null)
            {
                var l = e.GridCell.GridRow as GridRow;
                if (l == null)
                    return;
                var o = l.Tag as StockChartDX.TPOOptionsReferenceLine;
                if (o == null)
                    return;
                var tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
                if (tag == null)
                    return;
                if (tag.columnID == null)
                    return;

                switch ((Cols)tag.columnID) {
                    case Cols.Active:
                        // The cell value is cast straight to bool.
                        o.IsEnabled = (bool)e.GridCell.Value;
                        break;
                    default:
                        break;
                }
            }
        }

        void NumericValue_KeyPress(object sender, KeyPressEventArgs e) {
            // Typing either ',' or '.' becomes the first character of the current culture's
            // decimal separator. For example, in a culture whose separator is ",", a typed '.'
            // arrives as ','. All other keys pass through unchanged.
            switch (e.KeyChar) {
                case ',':
                    {
                        e.KeyChar = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
                        break;
                    }
                case '.':
                    {
                        e.KeyChar = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
                        break;
                    }
                        
                default:
                    break;
            }
        }
    }    
}
