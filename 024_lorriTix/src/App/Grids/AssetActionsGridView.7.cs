/*
 * Copies a captured pair's stop-loss value into the grid's stop-loss column and releases form
 * resources on disposal. The handler takes the pending snapshot from rowState, clears it, then
 * walks the grid rows and updates the row whose tag matches that snapshot.
 */
using System;
using zalneBex;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;
using lorriTix;
using beeUI;
using Exception = System.Exception;

namespace App.Grids
{
    internal sealed partial class AssetActionsGridView
    {
        private void ApplyValuesToGrid(object c, EventArgs e)
        {
            // The snapshot is read and the field cleared before any check, so an early return
            // still leaves nothing pending for the next call.
            var current = rowState.monitor;
            rowState.monitor = null;
            selectedRow = null;
            var cell = SpreadStatisticsPanel.FindColumnById<GridPanel, beeSuperGrid, object>(grid, (object) ColumnId.StopLoss,
                ctlSpreadViewStategy.ႨႳ<SuperGridControl>(grid, 280, 'ź'), '̨', 852);
            // Work proceeds only when the lookup yields a GridColumn and the captured value is a
            // PairSettingsSnapshot.
            if (cell is GridColumn column && current is PairSettingsSnapshot oz)
            {
                double cv = oz.StopLoss;
                if (TALNOTIXResult.Ⴈ(cv, 140, 195))
                {
                    return;
                }
                // A stop loss of zero or below, for example 0.0, returns here without touching the
                // grid.
                if (cv <= double.Epsilon)
                {
                    return;
                }
                BorderHelper.ႤႨ<GridPanel>(ctlSpreadViewStategy.ႨႳ<SuperGridControl>(grid, 63, ']'), 366, 363);
                try
                {
                    foreach (GridRow row in (CustomCollection<GridElement>) CustomCollectionHelper.ႣႷ<GridContainer>(
                                 ctlSpreadViewStategy.ႨႳ<SuperGridControl>(grid, 462, 'Ƭ'), 547, 'Ȟ'))
                    {
                        if (null != row)
                        {
                            if (PairsSpreadView.GetTag<GridElement>(row, 'ͤ', '̑') is PairSettingsSnapshot dataRow && dataRow == oz)
                            {
                                // The snapshot tag and the visible cell both receive cv, so the
                                // two stay equal.
                                dataRow.StopLoss = cv;
                                ctlSpreadViewAssetsZScore.ႭႥ<GridRow>(row, 186, 178)[column].Value = cv;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and swallowed, so the handler never throws.
                    Logger.Overspread.Error(ex);
                }
                finally
                {
                    // Runs whether the loop completed or threw.
                    grid.PrimaryGrid.EndDataUpdate();
                }
            }
        }

        protected override void Dispose(bool c)
        {
            // Owned components are disposed only on an explicit dispose, not during finalization.
            if (c)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(c);
        }
    }
}
