/*
 * Fills one grid row's cells from a pair-settings snapshot and decides which cells of the spread
 * grid may be edited. The row filler walks every cell and reads the column id from the column's
 * GenericColumnTag. It writes the matching setting, mostly through
 * spreadMonitorCommon.fFillGridCellWithValueIfNeed, and refreshes the row once at the end. The
 * editing handler starts by cancelling the edit. It lifts the cancel only for known numeric
 * columns, after setting the editor's allowed range, so any column it does not list stays
 * read-only.
 */
using System.Windows.Forms;

using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using DevComponents.Editors;

using beeUI;

using DataFeed;

using calneVo;

using zalneBex;

using lorriTix;

namespace SpreadGridViews
{
    //-------------------------------------------------------------------------------------	
    internal sealed partial class AssetGridPanel : UserControl
    {
        //-------------------------------------------------------------------------------------
        private static void fmGridRows(GridRow rowParent, PairSettingsSnapshot cPairSettings)
        {
            // Returns with nothing written when any of these is null, because the cases below
            // dereference Pair and AssetsActions without further checks.
            if (rowParent == null || cPairSettings == null || cPairSettings.Pair == null || cPairSettings.Pair.AssetsActions == null)
            {
                return;
            }

            foreach (GridCell oGridCell in rowParent.Cells)
            {
                if (oGridCell == null || oGridCell.GridColumn == null)
                {
                    continue;
                }

                // A column without a GenericColumnTag is skipped; otherwise the tag's columnID
                // picks a case below, and an id with no case leaves its cell untouched.
                GenericColumnTag oColumn = oGridCell.GridColumn.Tag as GenericColumnTag;

                if (oColumn == null)
                {
                    continue;
                }

                switch ((ColumnId)oColumn.columnID)
                {
                    case ColumnId.IsActive:
                        spreadMonitorCommon.fFillGridCellWithValueIfNeed(oGridCell, cPairSettings.IsActive);
                        break;
                    case ColumnId.RealMarketEnabled:
                        spreadMonitorCommon.fFillGridCellWithValueIfNeed(oGridCell, cPairSettings.RealMarketEnabled);
                        break;
                    case ColumnId.AssetAName:
                        spreadMonitorCommon.fFillGridCellWithValueIfNeed(oGridCell, cPairSettings.Pair.AssetAName);
                        break;
                    case ColumnId.AssetBName:
                        spreadMonitorCommon.fFillGridCellWithValueIfNeed(oGridCell, cPairSettings.Pair.AssetBName);
                        break;
                    case ColumnId.CurrentPosition:
                        // The position is passed as its string form, not as the raw value.
                        spreadMonitorCommon.fFillGridCellWithValueIfNeed(oGridCell, cPairSettings.Pair.AssetsActions.CurrentPosition.ToString());
                        break;
                    case ColumnId.BuyLevel:
                        spreadMonitorCommon.fFillGridCellWithValueIfNeed(oGridCell, cPairSettings.BuyLevel);
                        break;
                    case ColumnId.SellLevel:
                        spreadMonitorCommon.fFillGridCellWithValueIfNeed(oGridCell, cPairSettings.SellLevel);
                        break;
                    case ColumnId.FlatLevel:
                        spreadMonitorCommon.fFillGridCellWithValueIfNeed(oGridCell, cPairSettings.FlatLevel);
                        break;
                    case ColumnId.StopLoss:
                        // A NaN or infinite stop loss is shown as 0.0, so NaN becomes 0.0 in the
                        // cell; this value is written straight to Value rather than through the
                        // fill helper.
                        double stopLoss = cPairSettings.StopLoss;

                        if (double.IsNaN(cPairSettings.StopLoss) || double.IsInfinity(cPairSettings.StopLoss))
                        {
                            stopLoss = 0.0;
                        }

                        // Only a CurrencyGridCell gets the symbol set; any other cell type still
                        // receives the value below.
                        CurrencyGridCell oStopLossCell = oGridCell as CurrencyGridCell;

                        if (oStopLossCell != null)
                        {
                            oStopLossCell.CurrencySymbol = lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906807, 6);
                        }

                        oGridCell.Value = stopLoss;
                        break;
                    case ColumnId.RebalancePercent:
                        spreadMonitorCommon.fFillGridCellWithValueIfNeed(oGridCell, cPairSettings.RebalancePercent);
                        break;
                    case ColumnId.AssetAAmount:
                        // Picks the orders symbol when both AssetAOrdersSettings and its
                        // OrdersSymbol exist, else the pair's AssetASymbol; if that is null too, a
                        // fixed resource string stands in. This case sets only the currency symbol
                        // and never the cell value.
                        SymbolSelection oAssetASymbol = null;

                        if (cPairSettings.Pair.AssetAOrdersSettings != null && cPairSettings.Pair.AssetAOrdersSettings.OrdersSymbol != null)
                        {
                            oAssetASymbol = cPairSettings.Pair.AssetAOrdersSettings.OrdersSymbol;
                        }
                        else
                        {
                            oAssetASymbol = cPairSettings.Pair.AssetASymbol;
                        }

                        string Symbol = (oAssetASymbol != null) ? oAssetASymbol.CurrencySymbol : lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906803, 2);

                        CurrencyGridCell oCurrency = oGridCell as CurrencyGridCell;

                        if (oCurrency != null)
                        {
                            oCurrency.CurrencySymbol = Symbol;
                        }
                        break;
                    case ColumnId.AssetBAmount:
                        SymbolSelection oAssetBSymbol = null;

                        // Same choice as for asset A, using the B-side orders settings and
                        // AssetBSymbol.
                        if (cPairSettings.Pair.AssetBOrdersSettings != null && cPairSettings.Pair.AssetBOrdersSettings.OrdersSymbol != null)
                        {
                            oAssetBSymbol = cPairSettings.Pair.AssetBOrdersSettings.OrdersSymbol;
                        }
                        else
                        {
                            oAssetBSymbol = cPairSettings.Pair.AssetBSymbol;
                        }

                        // Despite its name, Quantity holds a currency symbol string, not an
                        // amount.
                        string Quantity = (oAssetBSymbol != null) ? oAssetBSymbol.CurrencySymbol : lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906802, 3);

                        CurrencyGridCell oCurrencyB = oGridCell as CurrencyGridCell;

                        if (oCurrencyB != null)
                        {
                            oCurrencyB.CurrencySymbol = Quantity;
                        }
                        break;
                    case ColumnId.RealMarketTotalAmount:
                        // The symbol is set before the value is filled, so the cell shows the new
                        // symbol together with the total amount.
                        CurrencyGridCell oTotalCell = oGridCell as CurrencyGridCell;

                        if (oTotalCell != null)
                        {
                            oTotalCell.CurrencySymbol = lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906807, 6);
                        }

                        spreadMonitorCommon.fFillGridCellWithValueIfNeed(oGridCell, cPairSettings.RealMarketTotalAmount);
                        break;
                    case ColumnId.EMailEnabled:
                        // The e-mail flag is assigned directly to Value rather than through the
                        // fill helper.
                        oGridCell.Value = cPairSettings.EMailEnabled;
                        break;
                }
            }

            // Runs once after every cell has been visited, including when no case matched any
            // cell.
            RefreshRow(rowParent);
        }

        //-------------------------------------------------------------------------------------
        private void datagridviewSpreadView_EditingNeeded(object sender, GridEditEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            // Cancel is set first, so each early return below leaves the edit refused; only the
            // last line of the method allows it.
            e.Cancel = true;

            if (e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridRow == null)
            {
                return;
            }

            GenericColumnTag oColumn = e.GridCell.GridColumn.Tag as GenericColumnTag;

            if (oColumn == null)
            {
                return;
            }

            ColumnId columnId = (ColumnId)oColumn.columnID;
            // Editors other than beeGridDoubleInputEditControl are refused, so only numeric input
            // can be edited here.
            beeGridDoubleInputEditControl oEditor = e.EditControl as beeGridDoubleInputEditControl;

            if (oEditor == null)
            {
                return;
            }

            switch (columnId)
            {
                case ColumnId.BuyLevel:
                case ColumnId.SellLevel:
                case ColumnId.FlatLevel:
                    // Level columns accept any value, negative ones included.
                    oEditor.MinValue = double.NegativeInfinity;
                    oEditor.MaxValue = double.PositiveInfinity;
                    break;
                case ColumnId.StopLoss:
                case ColumnId.RebalancePercent:
                case ColumnId.RealMarketTotalAmount:
                    // Stop loss, rebalance percent and total amount take a minimum of 0 and no
                    // upper bound, so an entry of -1 is below the range.
                    oEditor.MinValue = 0.0;
                    oEditor.MaxValue = double.PositiveInfinity;
                    break;
                // The amount columns allow editing but keep whatever range the editor already has.
                case ColumnId.AssetAAmount:
                case ColumnId.AssetBAmount:
                    break;
                default:
                    // Any other column, for example IsActive or AssetAName, stays cancelled and
                    // cannot be edited.
                    return;
            }

            // Reached only for the columns listed above, after their range has been set.
            e.Cancel = false;
        }
    }
}
