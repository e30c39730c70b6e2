/*
 * Sets one boolean setting on every row of the asset actions grid at once. Three private helpers
 * cover the Active, RealMarket and Email columns, and each has a public check and uncheck wrapper.
 * Each helper writes the value into the row's PairSettingsSnapshot and into the matching cell, so
 * the model and the display stay in step. It then recalculates the total once, inside a
 * BeginDataUpdate/EndDataUpdate batch.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using zalneBex;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Grids
{
    using beeUI;

    internal sealed partial class AssetActionsGridView : UserControl
    {
        #region Methods

        private void SetCheckedCells(bool c)
        {
            GridColumn column = grid.PrimaryGrid.Columns
                 [(int)ColumnId.Active];

            // If the column lookup yields null, nothing changes: no snapshot, no cell and no
            // total.
            if (column == null)
            {
                return;
            }

            // The finally block always pairs this with EndDataUpdate, so the grid leaves batch
            // mode even when a row update throws.
            grid.PrimaryGrid.BeginDataUpdate();
            try
            {
                foreach (GridRow row2 in grid.PrimaryGrid.Rows.Cast<GridRow>().Where<GridRow>(row1 => row1 is GridRow))
                {
                    PairSettingsSnapshot settings = row2.Tag as PairSettingsSnapshot;
                    // Rows whose Tag is not a PairSettingsSnapshot are skipped and keep their old
                    // cell value.
                    if (settings == null)
                    {
                        continue;
                    }

                    settings.IsActive = c;
                    row2.Cells[column].Value = (c);
                }
                // The total is recomputed once after the whole loop rather than per row. It is
                // skipped if the loop throws.
                RecalculateTotal();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed. Rows changed before the failure keep their
                // new value, and the total is not recalculated.
                Logger.Overspread.Error(ex);
            }
            finally
            {
                grid.PrimaryGrid.EndDataUpdate();
            }
        }

        public void CheckAllCells()
        {
            SetCheckedCells(true);
        }

        public void UncheckAllCells()
        {
            SetCheckedCells(false);
        }

        /// <summary>
        /// Same pattern as SetCheckedCells, but it targets the RealMarket column and sets
        /// RealMarketEnabled.
        /// </summary>
        private void SetCheckedCellsByColumn(bool c)
        {
            GridColumn column = grid.PrimaryGrid.Columns
                [(int)ColumnId.RealMarket];

            if (column == null)
            {
                return;
            }

            grid.PrimaryGrid.BeginDataUpdate();
            try
            {
                foreach (GridRow row2 in grid.PrimaryGrid.Rows.Cast<GridRow>().Where<GridRow>(row1 => row1 is GridRow))
                {
                    PairSettingsSnapshot settings = row2.Tag as PairSettingsSnapshot;
                    if (settings == null)
                    {
                        continue;
                    }

                    settings.RealMarketEnabled = c;
                    row2.Cells[column].Value = (c);
                }
                RecalculateTotal();
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
            finally
            {
                grid.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Sets RealMarketEnabled to true on every row that has a snapshot.
        /// </summary>
        public void CheckAllCellsByColumn()
        {
            SetCheckedCellsByColumn(true);
        }

        public void UncheckAllCellsByColumn()
        {
            SetCheckedCellsByColumn(false);
        }

        /// <summary>
        /// Despite its name, this works on the Email column of every row and sets EmailEnabled, not
        /// the cells of one row.
        /// </summary>
        private void SetCheckedRowCells(bool c)
        {
            GridColumn column = grid.PrimaryGrid.Columns
                 [(int)ColumnId.Email];

            if (column == null)
            {
                return;
            }

            grid.PrimaryGrid.BeginDataUpdate();
            try
            {
                foreach (GridRow row2 in grid.PrimaryGrid.Rows.Cast<GridRow>().Where<GridRow>(row1 => row1 is GridRow))
                {
                    PairSettingsSnapshot settings = row2.Tag as PairSettingsSnapshot;
                    if (settings == null)
                    {
                        continue;
                    }

                    settings.EmailEnabled = c;
                    row2.Cells[column].Value = (c);
                }
                RecalculateTotal();
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
            finally
            {
                grid.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Sets EmailEnabled to true on every row that has a snapshot.
        /// </summary>
        public void CheckAllRowCells()
        {
            SetCheckedRowCells(true);
        }

        public void UncheckAllRowCells()
        {
            SetCheckedRowCells(false);
        }

        #endregion
    }
}
