/*
 * Builds and refreshes the what-if planner grid, one row per underlying in the current strategy. A
 * full redraw clears the grid and adds a row for each underlying that is neither expired nor
 * untradable, then fills, formats and binds that row's cells. A partial redraw leaves the rows as
 * they are and refills only their position values. Both wrap their grid changes in
 * BeginDataUpdate/EndDataUpdate and log exceptions instead of rethrowing them.
 */
using System;
using galdaLio;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Chain.Controls;
using IxroLio.Chain.Forms;
using IxroLio.Chain.Resources;
using IxroLio.UI;

namespace OptionChainGrid
{
    internal sealed partial class WhatIfPlannerPanel : AbstractPartControl
    {

        #region Content rendering methods


        /// <summary>
        /// Called when we want to completely redraw the part control.
        /// </summary>
        protected override void INT_FullRedraw()
        {

            // With no strategy or no securities, the method returns and any rows already in the
            // grid stay as they are.
            if (strategy == null || strategy.Securities == null)
                return;

            try
            {
                // The finally block pairs this with EndDataUpdate, so the grid resumes updating
                // even if building a row throws.
                settings.Grid.PrimaryGrid.BeginDataUpdate();
                // Clearing first means a repeated full redraw never duplicates rows.
                settings.Grid.PrimaryGrid.Rows.Clear();

                foreach (Security security in strategy.Securities)
                {
                    // Securities that are not underlyings get no row.
                    galdaLio.Underlyings.Underlying underlying = security as galdaLio.Underlyings.Underlying;
                    if (underlying == null)
                        continue;
                    // Expired and untradable underlyings are skipped before a row is created, so
                    // no empty rows are left behind.
                    if (CtlSimpleChain.IsSecurityExpired(underlying, 808, 'Ͱ')) continue;
                    if (!FrmExtendedChain.CanTradeSecurity(underlying, 765, 737)) continue;

                    GridRow gr = new GridRow();

                    // The row is added to the grid before its cells are created, and AddRowCells
                    // also receives the grid.
                    settings.Grid.PrimaryGrid.Rows.Add(gr);
                    PropertyGridCell.AddRowCells(gr, settings.Grid.PrimaryGrid, 'Ϗ', 941);
                    // The row's tag is an identifier derived from the underlying's symbol.
                    CtlSimpleChain.AssignElementTag(gr, FrmExtendedChain.GetSymbolIdentifier(frmQuickComparison.GetSymbolSelection(underlying, 'ϫ', 947), 1009, 'ν'), 996, 987);

                    // Values are filled, then each column kind gets its format string, and only
                    // then are cell values bound.
                    FillPositionRow(gr);
                    FormatRowCells(gr, ColumnKind.PositionMinimum, WhatIfSettings.DecodeString(7L, 1052198172, 5));
                    FormatRowCells(gr, ColumnKind.PositionStep, WhatIfSettings.DecodeString(1L, 1052198168, 1));
                    FormatRowCells(gr, ColumnKind.PositionMaximum, WhatIfSettings.DecodeString(9L, 1052198173, 4));
                    FormatRowCells(gr, ColumnKind.PositionReference, WhatIfSettings.DecodeString(9L, 1052198168, 1));
                    FormatRowCells(gr, ColumnKind.VolatilityMinimum, ctlQuickComparison.DecodeString(966056606, null, 6));
                    FormatRowCells(gr, ColumnKind.VolatilityStep, ctlQuickComparison.DecodeString(966056604, null, 4));
                    FormatRowCells(gr, ColumnKind.VolatilityMaximum, ctlQuickComparison.DecodeString(966056600, null, 0));
                    FormatRowCells(gr, ColumnKind.VolatilityReference, ctlQuickComparison.DecodeString(966056600, null, 0));
                    BindCellValues(gr);
                }

                // Height is adjusted once, after every row has been added.
                AdjustHeight(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // An exception ends the loop early; rows already added stay in the grid.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                settings.Grid.PrimaryGrid.EndDataUpdate();
            }

            // This runs outside the try block, so columns are resized even after a logged error.
            GridStyle.AutoSizeColumns(settings.Grid.PrimaryGrid, Font, settings.Columns);

        }

        /// <summary>
        /// Called when we want do partially update the part control.
        /// </summary>
        protected override void INT_Redraw()
        {

            // This guard checks Underlyings, while the full redraw checks Securities.
            if (strategy == null || strategy.Underlyings == null)
                return;

            try
            {
                settings.Grid.PrimaryGrid.BeginDataUpdate();
                // No rows are added or removed here, so a change in which underlyings qualify
                // shows only after a full redraw.
                foreach (GridRow gr in settings.Grid.PrimaryGrid.Rows)
                {
                    if (gr != null)
                        FillPositionRow(gr);
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                settings.Grid.PrimaryGrid.EndDataUpdate();
            }

        }

        #endregion

    }
}
