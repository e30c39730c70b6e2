/*
 * Fills one grid row from a pair-settings snapshot, and sets up the numeric editor before a cell
 * in that grid is edited. PopulateAssetRow walks the row's cells. For each cell it reads the
 * column's GenericColumnTag to learn which ColumnId the cell shows, copies the matching snapshot
 * or source-pair value in, and then passes the row to ApplyRowValues. ValidateAssetEdit handles an
 * edit event: it cancels by default and allows the edit only once the cell's column is identified,
 * setting the double editor's range by column.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using lorriTix;
using lorriTix.Resources.Controls;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using DataFeed;

namespace App.Grids
{
    internal sealed partial class AssetActionsGridView : UserControl
    {
        /// <summary>
        /// The row is left untouched unless the row, the snapshot, SourcePair and its AssetsActions
        /// are all non-null. The nested checks form that guard, and ApplyRowValues runs only after
        /// all of them pass.
        /// </summary>
        private static void PopulateAssetRow(GridRow c, PairSettingsSnapshot e)
        {
            if (c != null)
            {
                if (e != null)
                {
                    if (e.SourcePair != null)
                    {
                        if (e.SourcePair.AssetsActions != null)
                        {
                            // Cells are matched by their column tag rather than by position, so
                            // reordering columns does not change which value lands where. Cells
                            // with no column, or whose tag is not a GenericColumnTag, are skipped.
                            using (IEnumerator<GridCell> cells = c.Cells.GetEnumerator())
                            {
                                while (cells.MoveNext())
                                {
                                    GridCell gridCell = cells.Current;
                                    if (gridCell == null || gridCell.GridColumn == null)
                                    {
                                        continue;
                                    }
                                    GenericColumnTag columnTag = gridCell.GridColumn.Tag as GenericColumnTag;
                                    if (columnTag == null)
                                    {
                                        continue;
                                    }
                                    // columnID is cast to ColumnId. Any value not listed falls to
                                    // default and leaves the cell unchanged.
                                    switch ((ColumnId)columnTag.columnID)
                                    {
                                        case ColumnId.IsActive:
                                            gridCell.Value = e.IsActive;
                                            break;
                                        case ColumnId.RealMarketEnabled:
                                            gridCell.Value = e.RealMarketEnabled;
                                            break;
                                        case ColumnId.AssetAName:
                                            gridCell.Value = e.SourcePair.AssetAName;
                                            break;
                                        case ColumnId.AssetBName:
                                            gridCell.Value = e.SourcePair.AssetBName;
                                            break;
                                        case ColumnId.CurrentPosition:
                                            // CurrentPosition is stored as its ToString form, not
                                            // the raw value. Reaching AssetsActions here relies on
                                            // the outer non-null guard.
                                            gridCell.Value = e.SourcePair.AssetsActions.CurrentPosition.ToString();
                                            break;
                                        case ColumnId.BuyLevel:
                                            gridCell.Value = e.BuyLevel;
                                            break;
                                        case ColumnId.SellLevel:
                                            gridCell.Value = e.SellLevel;
                                            break;
                                        case ColumnId.FlatLevel:
                                            gridCell.Value = e.FlatLevel;
                                            break;
                                        case ColumnId.RebalancePercent:
                                            gridCell.Value = e.RebalancePercent;
                                            break;
                                        case ColumnId.RealMarketNextOrderAmount:
                                            {
                                                // The currency symbol is set only when the cell is a
                                                // CurrencyGridCell. The amount is assigned to Value
                                                // either way.
                                                CurrencyGridCell amountCell = gridCell as CurrencyGridCell;
                                                if (amountCell != null)
                                                {
                                                    amountCell.CurrencySymbol = ctlCointegrationResult_it.Ⴜ(null, 4, typeof(ComboBoxFiller.ႳႥႭႥ), 1981062140);
                                                }
                                                gridCell.Value = e.RealMarketNextOrderAmount;
                                                break;
                                            }
                                        case ColumnId.AssetACurrency:
                                            {
                                                // Symbol precedence for asset A: OrdersSymbol from
                                                // AssetAOrdersSettings wins when both the settings
                                                // and the symbol exist. Otherwise AssetASymbol is
                                                // used, and if that is also null the string from the
                                                // helper call is shown. Example: settings null and
                                                // AssetASymbol set gives
                                                // AssetASymbol.UserfriendlySymbol.
                                                bool assetAOrdersSettingsNotNull = e.SourcePair.AssetAOrdersSettings != null;
                                                bool assetAsymbolIsValid = assetAOrdersSettingsNotNull && e.SourcePair.AssetAOrdersSettings.OrdersSymbol != null;
                                                SymbolSelection valueForACell = assetAsymbolIsValid ? e.SourcePair.AssetAOrdersSettings.OrdersSymbol : e.SourcePair.AssetASymbol;
                                                string userFriendlySymbol = valueForACell != null ? valueForACell.UserfriendlySymbol : ctlCointegrationResult_it.Ⴜ(null, 8, typeof(ColumnCollectionHelper), 1981062128);
                                                CurrencyGridCell cell = gridCell as CurrencyGridCell;
                                                if (cell != null)
                                                {
                                                    cell.CurrencySymbol = userFriendlySymbol;
                                                }
                                                // Only the cell's currency symbol is updated for
                                                // this column; its Value is not assigned.
                                                break;
                                            }
                                        case ColumnId.AssetBCurrency:
                                            {
                                                // Same precedence as asset A: orders settings
                                                // symbol, then AssetBSymbol, then the helper string.
                                                // This branch reads the selection's CurrencySymbol
                                                // rather than UserfriendlySymbol.
                                                bool assetBOrdersSettingsNotNull = e.SourcePair.AssetBOrdersSettings != null;
                                                bool assetBsymbolIsValid = assetBOrdersSettingsNotNull && e.SourcePair.AssetBOrdersSettings.OrdersSymbol != null;
                                                SymbolSelection valueForBCell = assetBsymbolIsValid ? e.SourcePair.AssetBOrdersSettings.OrdersSymbol : e.SourcePair.AssetBSymbol;
                                                string currencySymbol = valueForBCell != null ? valueForBCell.CurrencySymbol : ctlCointegrationResult_it.Ⴜ(null, 1, typeof(ctlCointegrationResult.OnCalculateCompleteDelegate), 1981062137);
                                                CurrencyGridCell cell = gridCell as CurrencyGridCell;
                                                if (cell != null)
                                                {
                                                    cell.CurrencySymbol = currencySymbol;
                                                }
                                                // As with asset A, only the symbol changes and the
                                                // cell's Value is not assigned.
                                                break;
                                            }
                                        case ColumnId.StopLoss:
                                            {
                                                // A NaN or infinite stop-loss is replaced by 0 so
                                                // the cell holds a finite number. For example,
                                                // double.PositiveInfinity is shown as 0, while -2.5
                                                // passes through unchanged.
                                                double stopLoss = e.StopLoss;
                                                if (double.IsNaN(e.StopLoss) || double.IsInfinity(e.StopLoss))
                                                {
                                                    stopLoss = 0d;
                                                }
                                                CurrencyGridCell stopLossCell = gridCell as CurrencyGridCell;
                                                if (stopLossCell != null)
                                                {
                                                    stopLossCell.CurrencySymbol = ctlCointegrationResult_it.Ⴜ(null, 0, typeof(CaptionHelper), 1981062136);
                                                }
                                                gridCell.Value = stopLoss;
                                                break;
                                            }
                                        case ColumnId.EmailEnabled:
                                            gridCell.Value = e.EmailEnabled;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            // Runs once after every cell has been visited, and only when the guard
                            // above passed.
                            ApplyRowValues(c);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Edit handler. e.Cancel is set to true first, so every early return below leaves the edit
        /// blocked.
        /// </summary>
        private void ValidateAssetEdit(object c, GridEditEventArgs e)
        {
            if (e != null)
            {
                e.Cancel = true;
                // A missing cell, column or row keeps the edit cancelled.
                if (e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridRow == null)
                {
                    return;
                }
                GenericColumnTag gridColumn = e.GridCell.GridColumn.Tag as GenericColumnTag;
                // A column whose tag is not a GenericColumnTag also keeps the edit cancelled.
                if (gridColumn != null)
                {
                    ColumnId columnId = (ColumnId)gridColumn.columnID;
                    // Limits are set only when the editor is a beeGridDoubleInputEditControl. Any
                    // other editor skips the range setup but still has the edit allowed below.
                    GridDoubleInputEditControl editControl = e.EditControl as beeGridDoubleInputEditControl;
                    if (editControl != null)
                    {
                        switch (columnId)
                        {
                            // Level columns accept any double, including negatives and both
                            // infinities.
                            case ColumnId.BuyLevel:
                            case ColumnId.SellLevel:
                            case ColumnId.FlatLevel:
                                editControl.MinValue = double.NegativeInfinity;
                                editControl.MaxValue = double.PositiveInfinity;
                                break;
                            // Currency columns keep whatever limits the editor already had.
                            case ColumnId.AssetACurrency:
                            case ColumnId.AssetBCurrency:
                                break;
                            // Every other column is limited to non-negative values. For example,
                            // -5 is below the MinValue of 0.
                            default:
                                editControl.MinValue = 0.0;
                                editControl.MaxValue = double.PositiveInfinity;
                                break;
                        }
                    }
                    // Reached for any cell whose column carries a GenericColumnTag, whether or not
                    // the editor type matched.
                    e.Cancel = false;
                }
            }
        }
    }
}
