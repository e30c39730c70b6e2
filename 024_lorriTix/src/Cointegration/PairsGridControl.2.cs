/*
 * Fills one grid row from a pair's settings and sets input limits on numeric editors when a cell
 * edit begins. FormatGridRow goes through the row's cells, reads each cell's GenericColumnTag to
 * find its ColumnId, and writes the matching PairSettings value or currency symbol into that cell.
 * It then passes the row to UpdateRowValues. ValidateGridEdit works from the edit event alone: it
 * finds the edited cell's column and sets the minimum and maximum on a
 * beeGridDoubleInputEditControl for level and amount columns.
 */
using lorriTix.Resources.Classes;
using lorriTix.Resources.Controls;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;
using DevComponents.Editors;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Cointegration
{
    internal sealed partial class PairsGridControl : UserControl
    {
        /// <summary>
        /// Does nothing unless gridRow, pairSettings, pairSettings.Pair and Pair.AssetsActions are
        /// all non-null. If any one is null, no cell is written and UpdateRowValues is not called.
        /// This guard lets the cases below read Pair members and AssetsActions.CurrentPosition
        /// without further null checks.
        /// </summary>
        private static void FormatGridRow(GridRow gridRow, PairSettings pairSettings)
        {
            if (gridRow != null && pairSettings != null && pairSettings.Pair != null && pairSettings.Pair.AssetsActions != null)
            {
                // Only non-null cells are visited, and only those whose AssetInternalPosition.Ⴅ
                // result is non-null. That same result is what the column tag is read from on the
                // next line.
                foreach (GridCell item in from cell in (CustomCollection<GridCell>)lorriTix.Resources.Forms.frmSpreadGridView_it.ႣႣ(gridRow, '\u0005', 45)
                                          where cell != null && lorriTix.Resources.Classes.AssetInternalPosition.Ⴅ(cell, 290, 374) != null
                                          select cell)
                {
                    GenericColumnTag value = BinarySerializers.GetElementTag<GridElement>(lorriTix.Resources.Classes.AssetInternalPosition.Ⴅ(item, 52, 96), 24, '\u007F') as GenericColumnTag;
                    // Cells without a GenericColumnTag are left unchanged and skipped.
                    if (value == null)
                    {
                        continue;
                    }
                    // columnID is cast straight to ColumnId. Any value not listed below reaches
                    // the default case, which writes nothing.
                    switch ((ColumnId)value.columnID)
                    {
                        case ColumnId.Active:
                            lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.ႭႭ<GridCell, object>(item, pairSettings.IsActive, '}', 40);
                            break;

                        case ColumnId.RealMarket:
                            lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.ႭႭ<GridCell, object>(item, pairSettings.RealMarketEnabled, 'Ά', 979);
                            break;

                        case ColumnId.AssetA:
                            lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.ႭႭ<GridCell, object>(item, pairSettings.Pair.AssetAName, '\u00A0', 245);
                            break;

                        case ColumnId.AssetB:
                            lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.ႭႭ<GridCell, object>(item, pairSettings.Pair.AssetBName, '\u001A', 79);
                            break;

                        case ColumnId.Position:
                            // The position is written as its ToString() text, not as the raw
                            // value.
                            lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.ႭႭ<GridCell, object>(item, pairSettings.Pair.AssetsActions.CurrentPosition.ToString(), '\u0082', 215);
                            break;

                        case ColumnId.BuyLevel:
                            lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.ႭႭ<GridCell, object>(item, pairSettings.BuyLevel, 'ά', 1017);
                            break;

                        case ColumnId.SellLevel:
                            lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.ႭႭ<GridCell, object>(item, pairSettings.SellLevel, '˾', 683);
                            break;

                        case ColumnId.FlatLevel:
                            lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.ႭႭ<GridCell, object>(item, pairSettings.FlatLevel, 'Ȍ', 601);
                            break;

                        case ColumnId.Rebalance:
                            lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.ႭႭ<GridCell, object>(item, pairSettings.RebalancePercent, '3', 102);
                            break;

                        case ColumnId.NextOrderAmount:
                            // The symbol is set only when the cell is a CurrencyGridCell. The
                            // amount on the next line is written for any cell type.
                            if (item is CurrencyGridCell)
                            {
                                SettingsForm.SetCurrencySymbol((CurrencyGridCell)item, DateMath.ႭႰ(594285676, 2, null, 3), 724, 669);
                            }
                            lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.ႭႭ<GridCell, object>(item, pairSettings.NextOrderAmount, 'Π', 1013);
                            break;

                        case ColumnId.AssetACurrency:
                            {
                                SymbolSelection symbol;
                                // The orders symbol is preferred. It is used only when
                                // AssetAOrdersSettings exists and the ctlSpreadViewControl.Ⴅ test
                                // of OrdersSymbol against null passes. Otherwise the pair's own
                                // AssetASymbol is used. For example, with AssetAOrdersSettings
                                // null, AssetASymbol is chosen.
                                if (pairSettings.Pair.AssetAOrdersSettings != null && lorriTix.Resources.Controls.ctlSpreadViewControl.Ⴅ<SymbolSelection, SymbolSelection>(pairSettings.Pair.AssetAOrdersSettings.OrdersSymbol, null, 448, 421))
                                {
                                    symbol = pairSettings.Pair.AssetAOrdersSettings.OrdersSymbol;
                                }
                                else
                                {
                                    symbol = pairSettings.Pair.AssetASymbol;
                                }
                                string currencySymbol;
                                // When the chosen symbol passes the same test, the text comes from
                                // ctlSpreadViewStrategy.Ⴓ. Otherwise the fallback returned by
                                // DateMath.ႭႰ is used.
                                if (lorriTix.Resources.Controls.ctlSpreadViewControl.Ⴅ<SymbolSelection, SymbolSelection>(symbol, null, 875, 782))
                                {
                                    currencySymbol = lorriTix.Resources.Controls.ctlSpreadViewStrategy.Ⴓ(symbol, 690, 665);
                                }
                                else
                                {
                                    currencySymbol = DateMath.ႭႰ(594285674, 13, null, 5);
                                }
                                // Only the currency symbol is set for this column, and only on
                                // CurrencyGridCell cells. No value is written, and other cell
                                // types are left as they are.
                                CurrencyGridCell currencyCell = item as CurrencyGridCell;
                                if (currencyCell != null)
                                {
                                    SettingsForm.SetCurrencySymbol(currencyCell, currencySymbol, 363, 290);
                                }
                                break;
                            }

                        // Same selection as AssetACurrency: the orders symbol first, then
                        // AssetBSymbol. Here the text is read from symbol.CurrencySymbol, and the
                        // cell property is assigned directly.
                        case ColumnId.AssetBCurrency:
                            {
                                SymbolSelection symbol;
                                if (pairSettings.Pair.AssetBOrdersSettings != null && lorriTix.Resources.Controls.ctlSpreadViewControl.Ⴅ<SymbolSelection, SymbolSelection>(pairSettings.Pair.AssetBOrdersSettings.OrdersSymbol, null, 357, 256))
                                {
                                    symbol = pairSettings.Pair.AssetBOrdersSettings.OrdersSymbol;
                                }
                                else
                                {
                                    symbol = pairSettings.Pair.AssetBSymbol;
                                }
                                string currencySymbol;
                                if (lorriTix.Resources.Controls.ctlSpreadViewControl.Ⴅ<SymbolSelection, SymbolSelection>(symbol, null, 16, 117))
                                {
                                    currencySymbol = symbol.CurrencySymbol;
                                }
                                else
                                {
                                    currencySymbol = DateMath.ႭႰ(594285675, 14, null, 4);
                                }
                                CurrencyGridCell currencyCell = item as CurrencyGridCell;
                                if (currencyCell != null)
                                {
                                    currencyCell.CurrencySymbol = currencySymbol;
                                }
                                break;
                            }

                        case ColumnId.StopLoss:
                            {
                                double stopLoss = pairSettings.StopLoss;
                                // NaN and infinite stop losses are shown as 0. For example, a
                                // StopLoss of double.PositiveInfinity puts 0 in the cell, while
                                // 12.5 is shown unchanged.
                                if (double.IsNaN(pairSettings.StopLoss) || double.IsInfinity(pairSettings.StopLoss))
                                {
                                    stopLoss = 0d;
                                }
                                if (item is CurrencyGridCell)
                                {
                                    (item as CurrencyGridCell).CurrencySymbol = DateMath.ႭႰ(594285679, 1, null, 0);
                                }
                                // StopLoss and SendEmail are written through the cell's Value
                                // property directly, not through the ႭႭ call used by the other
                                // columns.
                                item.Value = stopLoss;
                                break;
                            }

                        case ColumnId.SendEmail:
                            item.Value = pairSettings.SendEmail;
                            break;

                        default:
                            break;
                    }
                }
                // Runs once, after every cell has been written, so it sees the whole row's new
                // values.
                UpdateRowValues(gridRow);
            }
        }

        /// <summary>
        /// Runs when a grid cell edit starts. The call on the first line after the null check
        /// passes e with true. The last line of the method sets Cancel to false, but only when
        /// every lookup below succeeds. Any early return skips that last line.
        /// </summary>
        private void ValidateGridEdit(object sender, GridEditEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            lorriTix.Resources.Classes.CointegrationPair.Ⴐ<CancelEventArgs>(e, true, 272, 'Ř');
            // The following checks return early if the edit's cell, its Ⴅ result or its row is
            // missing. Each of these early returns leaves Cancel as the earlier call set it.
            if (lorriTix.Resources.Classes.AssetInternalPosition.Ⴄ(e, 898, 906) == null)
            {
                return;
            }
            if (lorriTix.Resources.Classes.AssetInternalPosition.Ⴅ(lorriTix.Resources.Classes.AssetInternalPosition.Ⴄ(e, 190, 182), 789, 833) == null)
            {
                return;
            }
            if (SpreadGridPanel.GetCellRow(lorriTix.Resources.Classes.AssetInternalPosition.Ⴄ(e, 403, 411), 'D', 'p') == null)
            {
                return;
            }
            GenericColumnTag columnTag = BinarySerializers.GetElementTag<GridElement>(lorriTix.Resources.Classes.AssetInternalPosition.Ⴅ(lorriTix.Resources.Classes.AssetInternalPosition.Ⴄ(e, 987, 979), 639, 555), 949, 'ϒ') as GenericColumnTag;
            // Columns without a GenericColumnTag get no limits and keep their Cancel state.
            if (columnTag == null)
            {
                return;
            }
            ColumnId columnId = (ColumnId)columnTag.columnID;
            // Only double input editors get limits. For any other editor the method still reaches
            // the final line and clears Cancel.
            beeGridDoubleInputEditControl value = e.EditControl as beeGridDoubleInputEditControl;
            if (value != null)
            {
                switch (columnId)
                {
                    // Level columns accept any value, including negatives. For example, a buy
                    // level of -2.5 is allowed.
                    case ColumnId.BuyLevel:
                    case ColumnId.SellLevel:
                    case ColumnId.FlatLevel:
                        value.MinValue = double.NegativeInfinity;
                        value.MaxValue = double.PositiveInfinity;
                        break;

                    // Stop loss, rebalance and next order amount cannot go below 0 and have no
                    // upper bound.
                    case ColumnId.StopLoss:
                    case ColumnId.Rebalance:
                    case ColumnId.NextOrderAmount:
                        value.MinValue = 0d;
                        value.MaxValue = double.PositiveInfinity;
                        break;

                    // Double editors on any other column keep whatever limits they already had.
                    default:
                        break;
                }
            }
            ((CancelEventArgs)e).Cancel = false;
        }
    }
}
