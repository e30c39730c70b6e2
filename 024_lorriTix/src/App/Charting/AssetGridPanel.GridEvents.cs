/*
 * Handles events of a grid whose rows are tagged with StrategySnapshot objects and whose columns
 * are tagged with GenericColumnTag, where the tag's columnID is cast to ColumnKind to decide what
 * each cell means. Edits to the Active, RealMarketEnabled and SendEmail cells are written back to
 * the row's snapshot, and the first two also rebuild the total shown in settings.statusLabel. A
 * right click picks a context menu by column kind and records the clicked snapshot and row before
 * showing it. Formatting gives a range of numeric columns fixed text, and ApplyRowBinding fills a
 * row's two quantity cells from its pair's leg sizes.
 */
using calneVo;
using zalneBex;
using lorriTix;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace App.Charting
{
    internal sealed partial class AssetGridPanel : UserControl
    {
        /// <summary>
        /// Reads the new cell value with a direct bool unboxing cast, so a null or non-bool value
        /// throws; the exception is caught and logged per column, and the snapshot is left
        /// unchanged. Column kinds other than the three handled here are ignored.
        /// </summary>
        private void GridCellValueChanged(object c, GridCellValueChangedEventArgs e)
        {
            object t = null;
            AssetGridPanel.ColumnKind v = default;
            bool x = default;
            // If the cell, its column or its row is missing, the event does nothing.
            if (e != null && e.GridCell != null && e.GridCell.GridColumn != null && e.GridCell.GridRow != null)
            {
                // Rows not tagged with a StrategySnapshot, such as rows added for other purposes,
                // are skipped.
                object p = e.GridCell.GridRow.Tag as StrategySnapshot;
                if (p != null)
                {
                    t = e.GridCell.GridColumn.Tag as GenericColumnTag;
                    if (t != null)
                    {
                        v = (AssetGridPanel.ColumnKind)(t as GenericColumnTag).columnID;
                        if (v == AssetGridPanel.ColumnKind.Active)
                        {
                            try
                            {
                                x = (bool)e.GridCell.Value;
                                (p as StrategySnapshot).Active = x;
                                // The total is recomputed after the flag is set because
                                // UpdateTotalsText filters rows on Active and RealMarketEnabled.
                                UpdateTotalsText();
                            }
                            catch (Exception exception)
                            {
                                Logger.Overspread.Error(exception);
                            }
                        }
                        else
                        {
                            if (v == AssetGridPanel.ColumnKind.RealMarketEnabled)
                            {
                                try
                                {
                                    (p as StrategySnapshot).RealMarketEnabled = (bool)e.GridCell.Value;
                                    UpdateTotalsText();
                                }
                                catch (Exception exception2)
                                {
                                    Logger.Overspread.Error(exception2);
                                }
                            }
                            else
                            {
                                // SendEmail does not feed the total, so no refresh follows this
                                // assignment.
                                if (v == AssetGridPanel.ColumnKind.SendEmail)
                                {
                                    try
                                    {
                                        (p as StrategySnapshot).SendEmail = (bool)e.GridCell.Value;
                                    }
                                    catch (Exception exception3)
                                    {
                                        Logger.Overspread.Error(exception3);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on the right mouse button and only on cells whose row has a snapshot and whose
        /// column has a GenericColumnTag.
        /// </summary>
        private void GridCellMouseDown(object c, GridCellMouseEventArgs e)
        {
            object p = null;
            object t = null;
            object v = null;
            AssetGridPanel.ColumnKind x;
            if (e != null && e.GridCell != null && e.GridCell.GridColumn != null && e.GridCell.GridRow != null)
            {
                if (e.Button == MouseButtons.Right)
                {
                    p = e.GridCell.GridRow.Tag as StrategySnapshot;
                    if (p is StrategySnapshot)
                    {
                        t = e.GridCell.GridColumn.Tag as GenericColumnTag;
                        if (t is GenericColumnTag)
                        {
                            v = null;
                            x = (AssetGridPanel.ColumnKind)(t as GenericColumnTag).columnID;
                            // Several kinds share a menu; Status and any kind not listed leave v
                            // null, so no menu opens for them.
                            switch (x)
                            {
                                case AssetGridPanel.ColumnKind.Active:
                                    v = contextMenu;
                                    break;
                                case AssetGridPanel.ColumnKind.RealMarketEnabled:
                                    v = this.settings.seriesMenu;
                                    break;
                                case AssetGridPanel.ColumnKind.FirstSymbol:
                                    v = headerContextMenu;
                                    break;
                                case AssetGridPanel.ColumnKind.SecondSymbol:
                                    v = headerContextMenu;
                                    break;
                                case AssetGridPanel.ColumnKind.Status:
                                    v = null;
                                    break;
                                case AssetGridPanel.ColumnKind.BuyLevel:
                                    v = this.settings.chartMenu;
                                    break;
                                case AssetGridPanel.ColumnKind.FlatLevel:
                                    v = this.settings.axisMenu;
                                    break;
                                case AssetGridPanel.ColumnKind.StopLoss:
                                    v = this.settings.chartMenu;
                                    break;
                                case AssetGridPanel.ColumnKind.RebalancePercent:
                                    v = this.settings.axisMenu;
                                    break;
                                case AssetGridPanel.ColumnKind.NextOrderAmount:
                                    v = this.settings.gridMenu;
                                    break;
                                case AssetGridPanel.ColumnKind.FirstQuantity:
                                    v = this.settings.gridMenu;
                                    break;
                                case AssetGridPanel.ColumnKind.SecondQuantity:
                                    v = this.settings.gridMenu;
                                    break;
                                case AssetGridPanel.ColumnKind.Position:
                                    v = this.settings.gridMenu;
                                    break;
                                case AssetGridPanel.ColumnKind.SendEmail:
                                    v = contextMenu;
                                    break;
                            }
                            // The snapshot goes into settings.ownerCharts and the row into
                            // currentRow before the menu is shown, and both stay set after it
                            // closes, until the next right click replaces them.
                            if (v != null)
                            {
                                this.settings.ownerCharts = (p as StrategySnapshot);
                                currentRow = e.GridCell.GridRow;
                                (v as ContextMenuStrip).Show(Cursor.Position);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only cells whose column kind falls numerically between BuyLevel and RebalancePercent,
        /// inclusive, are formatted, so the declared order of the ColumnKind members decides which
        /// columns this covers.
        /// </summary>
        private void GridCellFormatting(object c, GridGetCellFormattedValueEventArgs e)
        {
            double v = default;
            if (e != null && e.GridCell != null && e.GridCell.GridRow != null && e.GridCell.GridColumn != null)
            {
                object p = e.GridCell.GridColumn.Tag as GenericColumnTag;
                if (p is GenericColumnTag)
                {
                    AssetGridPanel.ColumnKind t = (AssetGridPanel.ColumnKind)(p as GenericColumnTag).columnID;
                    if (t >= AssetGridPanel.ColumnKind.BuyLevel && t <= AssetGridPanel.ColumnKind.RebalancePercent)
                    {
                        v = e.GridCell.Value.ConvertToDouble();
                        // A NaN result leaves the grid's own text in place; otherwise the number
                        // is formatted with the invariant culture, so the decimal separator is a
                        // period whatever the user's locale.
                        if (!double.IsNaN(v))
                        {
                            e.FormattedValue = v.ToString(PairChartControl.DecodeString(5, 34843585, 0, typeof(PairSpreadForm)), CultureInfo.InvariantCulture);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Splits the row snapshot's RealMarketNextOrderAmount into two leg sizes through
        /// Pair.ComputeLegSizes and writes them into the row's FirstQuantity and SecondQuantity
        /// cells. Nothing happens for a null row, a row without a snapshot or pair, or a grid that
        /// is not a beeSuperGrid.
        /// </summary>
        private static void ApplyRowBinding(GridRow c)
        {
            if (c == null)
                return;

            var e = c.Tag as StrategySnapshot;
            if (e != null && e.Pair != null)
            {
                var grid = c.SuperGrid as beeUI.beeSuperGrid;
                if (grid != null)
                {
                    double p;
                    double t;

                    e.Pair.ComputeLegSizes(e.RealMarketNextOrderAmount, out p, out t);

                    var v = ctlSpreadViewTechnical_it.FindGridCell<beeUI.beeSuperGrid, object, GridRow>(grid, c,
                                                                              AssetGridPanel.ColumnKind.FirstQuantity, 226, 'È') as GridCell;

                    var x = ctlSpreadViewTechnical_it.FindGridCell<beeUI.beeSuperGrid, object, GridRow>(grid, c,
                                                                              AssetGridPanel.ColumnKind.SecondQuantity, 981, 'Ͽ') as GridCell;

                    // Each cell is checked on its own, so if only one quantity cell is found, that
                    // one is still updated.
                    if (v != null) v.Value = p;

                    if (x != null) x.Value = t;
                }
            }
        }

        /// <summary>
        /// Sums RealMarketNextOrderAmount over the qualifying rows and shows the sum, formatted as
        /// currency, as the first argument of the message text. For example, rows with 100
        /// (active), 250 (real market only) and 400 (neither) give 350.
        /// </summary>
        private void UpdateTotalsText()
        {
            GridRow p = null;
            StrategySnapshot t = null;
            double c = 0;
            // Every row tagged with a snapshot that is active or trades in the real market is
            // summed, the rows a split amount goes to. Other rows add nothing, and an empty grid
            // gives a total of 0.
            foreach (GridElement element in superGrid.PrimaryGrid.Rows)
            {
                // Grid elements that are not GridRow instances are passed over.
                p = element as GridRow;
                if (p != null)
                {
                    t = p.Tag as StrategySnapshot;
                    if (t != null && (t.Active || t.RealMarketEnabled))
                    {
                        c = c + t.RealMarketNextOrderAmount;
                    }
                }
            }
            // The label is overwritten on every call, so it reflects only the grid's state at the
            // time of the last edit.
            this.settings.statusLabel.Text = string.Format(FrmRealMarketSettings.GetMessageText(), c.ToCurrencyString(lorriTix.ctlSpreadViewTechnical.DecodeString(1, 0, 1381633395, null)));
        }
    }
}
