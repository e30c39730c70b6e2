/*
 * Shows the trades of one pair position as rows of a SuperGrid panel, one row per order, with
 * columns described by GenericColumnTag entries. The constructor builds the columns and styles the
 * panel once. Callers then use RebuildOrderRows to clear and refill the grid, or RefreshOrderRows
 * to update rows in place. Both send each order through ModifyRows, which fills the visible cells,
 * and RefreshOrderRows matches existing rows with SearchRow by OrderId. Each row's Tag holds its
 * PairOrder, which is how rows are found again later.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace Cointegration
{
    internal sealed class SpreadGridPanel : GridPanel
    {
        /// <summary>
        /// Columns are created before the view flags are set. The parent is used only to borrow a
        /// font from its form; with no parent, a fallback font is built.
        /// </summary>
        public SpreadGridPanel(GridElement parent = null)
        {
            this.InitializeGridView(parent);
            this.UseAlternateRowStyle = true;
            this.ShowRowHeaders = false;
            this.Expanded = true;
            this.MultiSelect = false;
            this.GroupByRow.Visible = false;
            this.ExpandButtonType = ExpandButtonType.Square;
            this.ShowTreeButton = false;
            this.ShowTreeButtons = false;
            this.ShowTreeLines = false;
        }

        /// <summary>
        /// Each column's tag carries one of these values as columnID. ModifyRows casts it back to
        /// pick the order property that fills that column's cell.
        /// </summary>
        private enum ColumnId
        {
            BaseTime,
            LastPrice,
            Target,
            Profit,
            CurrentValue,
            Status,
            Comment,
            LimitType,
            ExitPrice,
            ExpiryTime,
            BasePrice
        }

        #region Grid Initialize

        /// <summary>
        /// Column order in the list sets the display order. The first five columns are visible, and
        /// the last six are created with IsVisible false.
        /// </summary>
        private void InitializeGridView(GridElement parent)
        {
            var columns = new List<GenericColumnTag>
      {
        new GenericColumnTag
        {
          columnID = ColumnId.BaseTime,
          Alignment = Alignment.MiddleLeft,
          AutoSize = true,
          HeaderText = lorriTix.frmOverspreadNotification.LocalizeString(
            typeof(lorriTix.Resources.Controls.ctlSpreadViewStrategy_it), null, 4, 989391154),
          ReadOnly = true
        },
        new GenericColumnTag
        {
          columnID = ColumnId.LastPrice,
          Alignment = Alignment.MiddleRight,
          AutoSize = true,
          HeaderText = lorriTix.Resources.Forms.frmInvalidData_it.Get(5, 'B', 1877233243),
          ReadOnly = true
        },
        new GenericColumnTag
        {
          columnID = ColumnId.Target,
          Alignment = Alignment.MiddleRight,
          AutoSize = true,
          HeaderText = lorriTix.frmOverspreadNotification.LocalizeString(
            typeof(lorriTix.Resources.Controls.Columns), null, 8, 989391125),
          ReadOnly = true
        },
        new GenericColumnTag
        {
          columnID = ColumnId.Profit,
          Alignment = Alignment.MiddleRight,
          AutoSize = true,
          HeaderText = lorriTix.Resources.Forms.frmInvalidData_it.Get(0, 'Ô', 1877233252),
          ReadOnly = true,
          CellType = typeof (CurrencyGridCell)
        },
        new GenericColumnTag
        {
          columnID = ColumnId.CurrentValue,
          Alignment = Alignment.MiddleRight,
          AutoSize = true,
          HeaderText = DateMath.Get(0, '\u007F', 751132204),
          ReadOnly = true,
          CellType = typeof(CurrencyGridCell),
        },
        new GenericColumnTag
        {
          columnID = ColumnId.Status,
          Alignment = Alignment.MiddleLeft,
          AutoSize = true,
          HeaderText = lorriTix.frmSpreadGridView.LocalizeString(3,  0, 10L, 1198448316),
          ReadOnly = true,
          IsVisible = false,
        },
        new GenericColumnTag
        {
          columnID = ColumnId.Comment,
          Alignment = Alignment.MiddleLeft,
          AutoSize = true,
          HeaderText = lorriTix.Resources.Forms.frmSpreadGridView_it.GetLocalizedText(null, 'Ï', 1133978878, 6),
          IsVisible = false,
        },
        new GenericColumnTag
        {
          columnID = ColumnId.LimitType,
          Alignment = Alignment.MiddleLeft,
          AutoSize = true,
          HeaderText = lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.Get(2, 21, 1861652195,
            typeof(lorriTix.ctlCointegrationMonitor.ResourceAnchor)),
          ReadOnly = true,
          IsVisible = false,
            },
        new GenericColumnTag
        {
          columnID = ColumnId.ExitPrice,
          Alignment = Alignment.MiddleRight,
          AutoSize = true,
          HeaderText = DateMath.Get(1, 'C', 751132170),
          ReadOnly = true,
          IsVisible = false,
        },
        new GenericColumnTag
        {
          columnID = ColumnId.ExpiryTime,
          Alignment = Alignment.MiddleLeft,
          AutoSize = true,
          HeaderText = lorriTix.Resources.Forms.frmSpreadGridView_it.GetLocalizedText(null, '³', 1133978868, 4),
          ReadOnly = true,
          IsVisible = false,
        },
        new GenericColumnTag
        {
          columnID = ColumnId.BasePrice,
          Alignment = Alignment.MiddleRight,
          AutoSize = true,
          HeaderText = DateMath.GetText(226609360, 2, null),
          ReadOnly = true,
          IsVisible = false,
        }
      };
            // Uses the font of the form that hosts the parent grid, if each link in the chain
            // exists. A panel created without a parent therefore always takes the fallback branch.
            Font font = parent?.SuperGrid?.FindForm()?.Font;
            if (font == null)
            {
                // The fallback font is 9 points, and its family name comes from the localized text
                // lookup. The using block disposes this font once the columns are created and the
                // panel is styled.
                font =
                  new Font(lorriTix.frmSpreadGridView.LocalizeString(8, 30, 8L, 1198448405), 9f, FontStyle.Regular);
                using (font)
                {
                    GenericColumnTag.CreateColumns((GridPanel)this, columns, (Font)font);
                    GridStyle.SetGridPanelStyle((GridPanel)this, font);
                }
            }
            else
            {
                // Here the form's font is passed in but not disposed, because the form still owns
                // it.
                GenericColumnTag.CreateColumns((GridPanel)this, (List<GenericColumnTag>)columns, (Font)font);
                GridStyle.SetGridPanelStyle((GridPanel)this, font);
            }
        }

        #endregion Grid Initialize

        /// <summary>
        /// Throws away all rows and recreates one row per non-null order. On a null position, or on
        /// trades that are not an IList&lt;PairOrder&gt; or are empty, the grid is left empty.
        /// </summary>
        public void RebuildOrderRows(PairPosition position)
        {
            // Holds off grid redraw until the finally block. EndDataUpdate then runs even on the
            // early returns or after an exception.
            this.BeginDataUpdate();
            try
            {
                this.Rows.Clear();
                if (position == null)
                    return;

                System.Collections.IEnumerable trades = position.Trades;

                if (!(trades is IList<PairOrder>) ||
                (trades as IList<PairOrder>).Count < 1)
                    return;

                // Orders are sorted by ExpiryTime, latest first. For example, orders expiring at
                // 12:00 and 10:00 produce the 12:00 row above the 10:00 row.
                foreach (PairOrder order in (trades as IList<PairOrder>)
                .Where(a => a != null).OrderByDescending(a => a.ExpiryTime))
                {
                    if (order == null)
                        continue;

                    GridRow row = new GridRow();
                    // The Tag must hold the order before cells are filled. SearchRow relies on it
                    // to find this row again during a refresh.
                    row.Tag = order;
                    GenericColumnTag.CreateCells(row, this);
                    this.Rows.Add((GridElement)row);
                    ModifyRows(row, order);
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop, keeps the rows already added, and is only logged.
                Logger.Overspread.Error(ex as Exception);
            }
            finally
            {
                this.EndDataUpdate();
            }
        }

        /// <summary>
        /// Updates matching rows in place and appends rows for orders not yet shown. Rows are never
        /// removed here, so rows for orders that have left the position stay until RebuildOrderRows
        /// runs. A null or empty position leaves the grid unchanged.
        /// </summary>
        public void RefreshOrderRows(PairPosition position)
        {
            this.BeginDataUpdate();
            try
            {
                if (position == null)
                    return;

                System.Collections.IEnumerable trades = position.Trades;

                if (!(trades is IList<PairOrder>) ||
                (trades as IList<PairOrder>).Count < 1)
                    return;

                foreach (PairOrder order in (trades as IList<PairOrder>)
                .Where(a => a != null).OrderByDescending(a => a.ExpiryTime))
                {
                    if (order == null)
                        continue;

                    // A linear scan by OrderId, so the cost grows with rows times orders.
                    GridRow gridRow = this.SearchRow(order);
                    if (gridRow is GridRow)
                    {
                        ModifyRows((GridRow)gridRow, order);
                        continue;
                    }
                    // New rows go to the end, so after a refresh the descending expiry order holds
                    // only for rows that were added by a rebuild.
                    GridRow row = new GridRow();
                    row.Tag = order;
                    GenericColumnTag.CreateCells(row, this);
                    this.Rows.Add((GridElement)(GridRow)row);
                    ModifyRows((GridRow)row, order);
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex as Exception);
            }
            finally
            {
                this.EndDataUpdate();
            }
        }

        /// <summary>
        /// Writes order values into the row's cells column by column. Hidden columns are skipped,
        /// so values for columns such as Status or ExitPrice are filled only if that column is
        /// Visible when this runs.
        /// </summary>
        private void ModifyRows(GridRow row, PairOrder order)
        {
            if (row == null || order == null)
                return;
            foreach (GridColumn column in this.Columns)
            {
                if (!column.Visible)
                    continue;

                DevComponents.DotNetBar.SuperGrid.GridCell searchCell
                  = (object)row.Cells[column.Name] as DevComponents.DotNetBar.SuperGrid.GridCell;
                if (searchCell == null)
                    continue;

                CurrencyGridCell currencyCell = searchCell as CurrencyGridCell;
                // The symbol is set only when the order has one. Otherwise the cell keeps whatever
                // symbol it had before, for example from an earlier refresh of the same row.
                if (currencyCell != null)
                {
                    string currencySymbol = order.CurrencySymbol;
                    if (!string.IsNullOrEmpty(currencySymbol))
                        currencyCell.CurrencySymbol = currencySymbol;
                }
                object tag = column.Tag;
                GenericColumnTag genericColumn = tag as GenericColumnTag;
                // Columns without a GenericColumnTag have no ColumnId, so their cells are left as
                // they are.
                if (genericColumn == null)
                    continue;
                // Each cell is filled inside its own try, so a failing getter or formatter leaves
                // just that cell unchanged, and the remaining columns are still filled.
                try
                {
                    // Inside the switch, continue moves on to the next column in the foreach; it
                    // does not leave the switch only.
                    switch ((ColumnId)genericColumn.columnID)
                    {
                        case ColumnId.BaseTime:
                            // The time is stored as formatted text rather than as a DateTime, so
                            // the cell holds a string.
                            searchCell.Value = order.BaseTime.ToString(DateMath.Get(6, '\u0012', 751132404));
                            continue;
                        case ColumnId.LastPrice:
                            searchCell.Value = order.LastPrice;
                            continue;
                        case ColumnId.Target:
                            searchCell.Value = order.Target;
                            continue;
                        case ColumnId.Profit:
                            searchCell.Value = order.Profit;
                            continue;
                        case ColumnId.CurrentValue:
                            searchCell.Value = order.CurrentValue;
                            continue;
                        case ColumnId.Status:
                            // Status and limit type go through PairOrder's text helpers, so the
                            // cells show text rather than the raw values.
                            searchCell.Value = PairOrder.StatusText(order.Status);
                            continue;
                        case ColumnId.Comment:
                            searchCell.Value = order.Comment;
                            continue;
                        case ColumnId.LimitType:
                            searchCell.Value = PairOrder.LimitTypeText(order.LimitType);
                            continue;
                        case ColumnId.ExitPrice:
                            // The exit price comes from a method call, unlike the other numeric
                            // cells, which are read from properties.
                            searchCell.Value = order.GetExitPrice();
                            continue;
                        case ColumnId.ExpiryTime:
                            searchCell.Value = order.ExpiryTime.ToString(DateMath.Get(2, '|', 751132400));
                            continue;
                        case ColumnId.BasePrice:
                            searchCell.Value = order.BasePrice;
                            continue;
                        default:
                            continue;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns the first row whose Tag is a PairOrder with the same OrderId, or null when there
        /// is none. If two rows share an OrderId, only the first is ever updated.
        /// </summary>
        private DevComponents.DotNetBar.SuperGrid.GridRow SearchRow(PairOrder order)
        {
            if (order == null)
                return null;

            foreach (GridElement element in this.Rows)
            {
                GridRow gridRow = element as GridRow;
                if (gridRow == null)
                    continue;
                PairOrder tag = gridRow.Tag as PairOrder;
                // Rows with no PairOrder in their Tag are passed over, not treated as a match.
                if (tag == null || tag.OrderId != order.OrderId)
                    continue;
                return gridRow;
            }
            return null;
        }
    }
}
