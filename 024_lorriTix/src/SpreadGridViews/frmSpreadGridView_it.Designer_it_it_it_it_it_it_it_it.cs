/*
 * Sets one boolean setting on every row of the grid's primary level at once. Each of the three
 * private helpers finds one column and walks the rows. For each row it writes the flag onto the
 * row's PairSettingsSnapshot tag and into that row's cell, then raises OnPairsChanged once. The
 * public methods only pass true or false to a helper. Each loop sits between BeginDataUpdate and
 * EndDataUpdate, and any exception is logged instead of rethrown.
 */
namespace SpreadGridViews {
    using System;
    using DevComponents.DotNetBar.SuperGrid;
    using zalneBex;

    internal sealed partial class AssetGridPanel
    {
        private void ApplyCheckState(bool c)
        {
            GridElement gridElement = superGrid.GetColumn(ColumnId.Active, superGrid.PrimaryGrid);
            // If the column is not found, nothing is changed and no change event is raised.
            if (!(gridElement is GridColumn)) return;

            superGrid.PrimaryGrid.BeginDataUpdate();
            try
            {
                // Only the rows held directly in PrimaryGrid.Rows are visited.
                foreach (GridContainer gc in this.superGrid.PrimaryGrid.Rows)
                {
                    object expdata;
                    if (!(gc is GridRow)) continue;
                    expdata = (gc as GridRow).Tag;
                    // Rows whose Tag is not a snapshot are skipped, so cell values change only
                    // where the model changes too.
                    if (!(expdata is PairSettingsSnapshot)) continue;
                    (expdata as PairSettingsSnapshot).IsActive = c;
                    ((GridRow)gc).Cells[gridElement as GridColumn].Value = c;
                }
                // This is raised once after the loop, inside the try. An exception partway through
                // skips it, yet rows already handled keep their new values.
                OnPairsChanged();
            }
            catch (Exception x)
            {
                Logger.Overspread.Error(x as Exception);
            }
            finally
            {
                // Being in finally, EndDataUpdate always pairs with BeginDataUpdate, even when the
                // loop throws.
                this.superGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        public void CheckAll()
        {
            ApplyCheckState(true);
        }

        public void UncheckAll()
        {
            ApplyCheckState(false);
        }

        private void ApplyFlagState(bool c)
        {
            // Works like ApplyCheckState, but on the RealMarket column and the RealMarketEnabled
            // flag.
            GridElement gridElement = superGrid.GetColumn(ColumnId.RealMarket, superGrid.PrimaryGrid);
            if (!(gridElement is GridColumn)) return;

            superGrid.PrimaryGrid.BeginDataUpdate();
            try
            {
                foreach (GridContainer gc in this.superGrid.PrimaryGrid.Rows)
                {
                    object expdata;
                    if (!(gc is GridRow)) continue;
                    expdata = (gc as GridRow).Tag;
                    if (!(expdata is PairSettingsSnapshot)) continue;
                    (expdata as PairSettingsSnapshot).RealMarketEnabled = c;
                    ((GridRow)gc).Cells[gridElement as GridColumn].Value = c;
                }
                OnPairsChanged();
            }
            catch (Exception x)
            {
                Logger.Overspread.Error(x as Exception);
            }
            finally
            {
                this.superGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        public void SetFlagOn()
        {
            ApplyFlagState(true);
        }

        public void SetFlagOff()
        {
            ApplyFlagState(false);
        }

        private void ApplyMarkState(bool c)
        {
            // Works like ApplyCheckState, but on the EMail column and the EMailEnabled flag.
            object gridElement = superGrid.GetColumn(ColumnId.EMail, superGrid.PrimaryGrid);
            if (!(gridElement is GridColumn)) return;

            superGrid.PrimaryGrid.BeginDataUpdate();
            try
            {
                foreach (GridContainer gc in this.superGrid.PrimaryGrid.Rows)
                {
                    object expdata;
                    if (!(gc is GridRow)) continue;
                    expdata = (gc as GridRow).Tag;
                    if (!(expdata is PairSettingsSnapshot)) continue;
                    (expdata as PairSettingsSnapshot).EMailEnabled = c;
                    ((GridRow)gc).Cells[gridElement as GridColumn].Value = c;
                }
                OnPairsChanged();
            }
            catch (Exception x)
            {
                Logger.Overspread.Error(x as Exception);
            }
            finally
            {
                this.superGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        public void MarkAll()
        {
            ApplyMarkState(true);
        }

        public void UnmarkAll()
        {
            ApplyMarkState(false);
        }
    }
}
