/*
 * Shows a two-row grid for a CointegrationPair, with one parent row per side of the pair (TradesA
 * and TradesB) and a SpreadPanel child under each. The constructor builds six read-only columns
 * with InitializeColumns, and BindPair then clears the grid, adds both rows, fills them and loads
 * each child panel. RebuildRows refreshes those same two rows in place, so BindPair must have run
 * first. Both binding methods write cells through SetRowValues, which picks each cell's value from
 * the ColumnId stored in its column's tag.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar.SuperGrid;

using lorriTix;
using lorriTix.Resources.Forms;

using beeUI;


namespace App.Charting
{
    internal sealed partial class CointegrationGridPanel : GridPanel
    {
        /// <summary>
        /// Identifies each column; SetRowValues casts a tag's columnID to this enum to choose which
        /// value goes into that cell.
        /// </summary>
        internal enum ColumnId
        {
            Text,
            Violation,
            Symbol,
            Date,
            Price,
            Spread,
        }

        /// <summary>
        /// Holds the pair last passed to BindPair, including null when the grid was cleared.
        /// </summary>
        private CointegrationPair AssetA;

        /// <summary>
        /// The columns are created before any display options are set; the tree settings let each
        /// parent row expand to show its SpreadPanel child.
        /// </summary>
        public CointegrationGridPanel(GridElement element = null)
        {
            InitializeColumns(element);

            ShowRowHeaders = true;
            frmManualPair_it.ApplyGridPanelOptions(this, false, 414, 410);
            ReadOnly = true;
            MultiSelect = false;
            GroupByRow.Visible = false;

            ExpandButtonType = ExpandButtonType.Circle;
            ShowTreeButton = true;
            ShowTreeButtons = true;
            ShowTreeLines = true;
        }

        /// <summary>
        /// Builds one GenericColumnTag per ColumnId, in the enum's order, and then applies either
        /// the owning form's font or a fallback font.
        /// </summary>
        private void InitializeColumns(GridElement element)
        {
            List<GenericColumnTag> columns = new List<GenericColumnTag>()
            {
                new GenericColumnTag
                {
                    // Only the Text column is frozen, so it stays in view while the other columns
                    // scroll horizontally.
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                    AutoSize = true,
                    columnID = ColumnId.Text,
                    HeaderText = "Text",
                    ReadOnly = true,
                    Frozen = true,
                },
                new GenericColumnTag
                {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnId.Violation,
                    HeaderText = "Violation",
                    ReadOnly = true,
                },
                new GenericColumnTag
                {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnId.Symbol,
                    HeaderText = "Symbol",
                    ReadOnly = true,
                },
                new GenericColumnTag
                {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnId.Date,
                    HeaderText = "Date (utc)",
                    ReadOnly = true,
                },
                new GenericColumnTag
                {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnId.Price,
                    HeaderText = "Price",
                    ReadOnly = true,
                    CellType = typeof(CurrencyGridCell),
                },
                new GenericColumnTag
                {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnId.Spread,
                    HeaderText = "Spread",
                    ReadOnly = true,
                    CellType = typeof(CurrencyGridCell),
                },
            };

            // The font stays null when no element or SuperGrid is given, or when the grid is not
            // yet on a form.
            Font font = null;

            if (element != null && element.SuperGrid != null)
            {
                if (element.SuperGrid.FindForm() is Form form) font = form.Font;
            }

            // This branch also runs when font is null, because an "is" test on null is false.
            if (!(font is Font))
            {
                // This font is not disposed here, since the grid style keeps using it for
                // painting.
                font = new Font("Segoe UI", 9f, FontStyle.Regular);

                {
                    // With the fallback font, the columns are created and then
                    // MarketOrderGrid.ApplyGridFont is applied.
                    GenericColumnTag.CreateColumns(this, columns, font);

                    MarketOrderGrid.ApplyGridFont<Font, GridPanel>(this, font, '\u0091', 171);
                }
            }
            else
            {
                // With the form's font, the columns are created and then the panel style is set
                // through GridStyle.SetGridPanelStyle.
                GenericColumnTag.CreateColumns(this, columns, font);

                GridStyle.SetGridPanelStyle(this, font);
            }
        }

        /// <summary>
        /// Replaces the grid's contents with two rows: row A for TradesA and row B for TradesB, in
        /// that order. RebuildRows relies on that count and order.
        /// </summary>
        public void BindPair(CointegrationPair pair)
        {
            AssetA = pair;

            // The row changes are wrapped in Begin and EndDataUpdate, and the finally block ends
            // the update even after an early return.
            BeginDataUpdate();

            try
            {
                // The rows are cleared before the data check, so a null pair, or one missing
                // either trade set, leaves the grid empty.
                Rows.Clear();

                if (pair == null || pair.AssetsActions == null
                    || pair.AssetsActions.TradesA == null
                    || pair.AssetsActions.TradesB == null)
                    return;

                GridRow rowA = new GridRow();
                // The row's Tag holds the trade set it shows.
                rowA.Tag = pair.AssetsActions.TradesA;

                QQResult.FillRowCells(rowA, this, 814, '\u034B');
                // The row is added before its values are set, since SetRowValues reads cells
                // through row.GridPanel and skips a row that has none.
                Rows.Add(rowA);

                SetRowValues(rowA,
                    pair.AssetsActions.TradesA.Gain(),
                    pair.AssetsActions.TradesA.Notional(),
                    pair.AssetsActions.TradesA.Threshold(),
                    pair.AssetsActions.TradesA.UnrealizedPnl(),
                    pair.AssetsActions.TradesA.Mean(),
                    pair.AssetAName,
                    pair.AssetASymbol.CurrencySymbol);

                // The SpreadPanel is a nested panel under row A, loaded with the same TradesA that
                // filled the parent row.
                SpreadPanel panelA = new SpreadPanel(rowA);
                rowA.Rows.Add(panelA);
                panelA.LoadRows(pair.AssetsActions.TradesA);

                // Row B is built the same way as row A, from TradesB and the B name and currency
                // symbol.
                GridRow rowB = new GridRow();
                rowB.Tag = pair.AssetsActions.TradesB;

                QQResult.FillRowCells(rowB, this, 701, '\u02D8');
                Rows.Add(rowB);

                SetRowValues(rowB,
                    pair.AssetsActions.TradesB.Gain(),
                    pair.AssetsActions.TradesB.Notional(),
                    pair.AssetsActions.TradesB.Threshold(),
                    pair.AssetsActions.TradesB.UnrealizedPnl(),
                    pair.AssetsActions.TradesB.Mean(),
                    pair.AssetBName,
                    pair.AssetBSymbol.CurrencySymbol);

                SpreadPanel panelB = new SpreadPanel(rowB);
                rowB.Rows.Add(panelB);
                panelB.LoadRows(pair.AssetsActions.TradesB);
            }
            finally
            {
                EndDataUpdate();
            }
        }

        /// <summary>
        /// Updates the values of the two rows left by BindPair without rebuilding them. It does
        /// nothing if the data is missing, or if the grid does not hold exactly two GridRows.
        /// </summary>
        public void RebuildRows(CointegrationPair pair)
        {
            BeginDataUpdate();

            try
            {
                if (pair == null || pair.AssetsActions == null
                    || pair.AssetsActions.TradesA == null
                    || pair.AssetsActions.TradesB == null)
                    return;

                // The check for exactly two rows guards the fixed Rows[0] and Rows[1] lookups
                // below.
                if (Rows.Count != 2) return;

                GridRow rowA = Rows[0] as GridRow;
                if (rowA == null) return;

                GridRow rowB = Rows[1] as GridRow;
                if (rowB == null) return;

                // Row 0 is always treated as side A and row 1 as side B, matching the order used
                // by BindPair.
                SetRowValues(rowA,
                    pair.AssetsActions.TradesA.Gain(),
                    pair.AssetsActions.TradesA.Notional(),
                    pair.AssetsActions.TradesA.Threshold(),
                    pair.AssetsActions.TradesA.UnrealizedPnl(),
                    pair.AssetsActions.TradesA.Mean(),
                    pair.AssetAName,
                    pair.AssetASymbol.CurrencySymbol);

                SetRowValues(rowB,
                    pair.AssetsActions.TradesB.Gain(),
                    pair.AssetsActions.TradesB.Notional(),
                    pair.AssetsActions.TradesB.Threshold(),
                    pair.AssetsActions.TradesB.UnrealizedPnl(),
                    pair.AssetsActions.TradesB.Mean(),
                    pair.AssetBName,
                    pair.AssetBSymbol.CurrencySymbol);

                // Only expanded rows have their child SpreadPanel refreshed, so a collapsed row's
                // panel keeps the trades it last loaded.
                if (rowA.Expanded && rowA.Rows.Count > 0)
                {
                    SpreadPanel panelA = rowA.Rows[0] as SpreadPanel;

                    if (panelA != null) panelA.RefreshRows(pair.AssetsActions.TradesA);
                }

                if (rowB.Expanded && rowB.Rows.Count > 0)
                {
                    SpreadPanel panelB = rowB.Rows[0] as SpreadPanel;

                    if (panelB != null) panelB.RefreshRows(pair.AssetsActions.TradesB);
                }
            }
            finally
            {
                EndDataUpdate();
            }
        }

        /// <summary>
        /// Fills each tagged cell of one row, choosing its value by ColumnId, and gives any
        /// CurrencyGridCell the currency symbol.
        /// </summary>
        private static void SetRowValues(GridRow row, double gain, double notional, double threshold,
            double unrealizedPnl, double mean, string name, string currencySymbol)
        {
            // The function returns without writing anything if the row is null or not yet attached
            // to a panel.
            if (row == null || row.GridPanel == null) return;

            foreach (GridColumn column in row.GridPanel.Columns)
            {
                if (column == null) continue;

                // Columns without a GenericColumnTag, and rows without a cell for a column, are
                // skipped.
                GenericColumnTag tag = column.Tag as GenericColumnTag;
                if (tag == null) continue;

                GridCell cell = row.Cells[column];
                if (cell == null) continue;

                // The currency symbol is set before the value, so the Price and Spread cells (the
                // CurrencyGridCell columns) get it even when the value write fails.
                if (cell is CurrencyGridCell currencyCell)
                    currencyCell.CurrencySymbol = currencySymbol;

                // Any exception from a single cell write is swallowed, so the remaining columns
                // are still filled.
                try
                {
                    // The mapping is fixed here. Text gets the name, Violation gets gain, Symbol
                    // gets mean, Date gets threshold, Price gets unrealizedPnl and Spread gets
                    // notional. For example, the cell in the column tagged Price receives the
                    // value from UnrealizedPnl().
                    switch ((ColumnId)tag.columnID)
                    {
                        case ColumnId.Text:
                            cell.Value = name;
                            break;
                        case ColumnId.Violation:
                            cell.Value = gain;
                            break;
                        case ColumnId.Symbol:
                            cell.Value = mean;
                            break;
                        case ColumnId.Date:
                            cell.Value = threshold;
                            break;
                        case ColumnId.Price:
                            cell.Value = unrealizedPnl;
                            break;
                        case ColumnId.Spread:
                            cell.Value = notional;
                            break;
                    }
                }
                catch
                {
                }
            }
        }
    }
}
