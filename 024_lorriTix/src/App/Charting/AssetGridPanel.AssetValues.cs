/*
 * Copies the values of a strategy snapshot into the cells of one grid row, and sets numeric limits
 * on cell editors before an edit starts. ApplyAssetValues walks the row's cells. It reads each
 * column's GenericColumnTag to choose which snapshot field goes into the cell, sets currency
 * symbols on currency cells, and then calls ApplyRowBinding for the row. ConfigureEditor runs as
 * an edit-begin handler. It allows the edit only when the cell, column, row and tag are all
 * present, and it bounds double-input editors according to the column kind.
 */
using System;
using System.Windows.Forms;

using DataFeed;
using beeSettings;
using calneVo;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Controls;
using DevComponents.AdvTree;
using DevComponents.Editors;

using beeUI;
using System.Drawing.Drawing2D;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace App.Charting
{
    internal sealed partial class AssetGridPanel: UserControl
    {
        /// <summary>
        /// Returns without touching the row when the row, the snapshot, its Pair or the Pair's
        /// AssetsActions is null. In that case ApplyRowBinding is not called either. The
        /// AssetsActions check is what keeps the later CurrentPosition read from failing.
        /// </summary>
        private static void ApplyAssetValues(GridRow c, StrategySnapshot e)
        {
            if (c == null
                || e == null
                || e.Pair == null
                || e.Pair.AssetsActions == null)
            {
                return;
            }
            foreach (GridCell a in c.Cells)
            {
                // A cell with no column cannot be mapped to a field, so it is skipped.
                if (a == null
                    || a.GridColumn == null)
                {
                    continue;
                }

                // Columns without a GenericColumnTag are skipped. Tags whose kind matches no case
                // below fall out of the switch, and their cells keep their old value.
                GenericColumnTag t = a.GridColumn.Tag as GenericColumnTag;
                if (t == null)
                {
                    continue;
                }

                // Each case ends with continue instead of break. Inside the foreach loop this
                // simply moves on to the next cell, so the effect is the same.
                switch ((ColumnKind)t.columnID)
                {
                    case ColumnKind.Active:
                        {
                            a.Value = e.Active;
                        }
                        continue;

                    case ColumnKind.RealMarket:
                        {
                            a.Value = e.RealMarketEnabled;
                        }
                        continue;

                    case ColumnKind.AssetA:
                        {
                            a.Value = e.Pair.AssetAName;
                        }
                        continue;

                    case ColumnKind.AssetB:
                        {
                            a.Value = e.Pair.AssetBName;
                        }
                        continue;

                    case ColumnKind.Position:
                        {
                            // The position is stored as its string form, not as the raw value.
                            a.Value = e.Pair.AssetsActions.CurrentPosition.ToString();
                        }
                        continue;

                    case ColumnKind.BuyLevel:
                        {
                            a.Value = e.BuyLevel;
                        }
                        continue;

                    case ColumnKind.SellLevel:
                        {
                            a.Value = e.SellLevel;
                        }
                        continue;

                    case ColumnKind.FlatLevel:
                        {
                            a.Value = e.FlatLevel;
                        }
                        continue;

                    case ColumnKind.Rebalance:
                        {
                            a.Value = e.RebalancePercent;
                        }
                        continue;

                    case ColumnKind.NextOrderAmount:
                        {
                            // The symbol is set only when the cell really is a CurrencyGridCell.
                            // The value is assigned in every case.
                            var s = a as GridCell as CurrencyGridCell;
                            if (s is CurrencyGridCell)
                            {
                                s.CurrencySymbol = lorriTix.Resources.Strings.SpreadLotDefaultSize;
                            }

                            a.Value = e.RealMarketNextOrderAmount;
                        }
                        continue;

                    case ColumnKind.AssetACurrency:
                        {
                            // Picks the symbol source. The orders settings' OrdersSymbol is used
                            // when the settings and that symbol are both non-null; otherwise the
                            // pair's AssetASymbol is used. If both are missing, the default suffix
                            // string takes the place of a currency symbol. This case sets only the
                            // symbol and never the cell's Value.
                            var b = (e.Pair.AssetAOrdersSettings == null || e.Pair.AssetAOrdersSettings.OrdersSymbol == null ?
                                e.Pair.AssetASymbol :
                                e.Pair.AssetAOrdersSettings.OrdersSymbol);

                            object s = (b == null ?
                                lorriTix.Resources.Strings.SpreadCurrencyDefaultSuffix :
                                b.CurrencySymbol);

                            var v = (a as GridCell as CurrencyGridCell);
                            if (v is CurrencyGridCell)
                            {
                                v.CurrencySymbol = (string)s;
                            }
                        }
                        continue;

                    case ColumnKind.AssetBCurrency:
                        {
                            // Follows the same fallback order as the AssetACurrency case, using
                            // the B-side settings and symbol.
                            var b = (e.Pair.AssetBOrdersSettings == null || e.Pair.AssetBOrdersSettings.OrdersSymbol == null ?
                                e.Pair.AssetBSymbol :
                                e.Pair.AssetBOrdersSettings.OrdersSymbol);

                            object s = (b == null ?
                                lorriTix.Resources.Strings.SpreadCurrencyDefaultSuffix :
                                b.CurrencySymbol);

                            var v = (a as GridCell as CurrencyGridCell);
                            if (v is CurrencyGridCell)
                            {
                                v.CurrencySymbol = (string)s;
                            }
                        }
                        continue;

                    case ColumnKind.StopLoss:
                        {
                            double stopLoss = e.StopLoss;
                            // NaN or an infinite stop loss is shown as 0. For example,
                            // PositiveInfinity from the snapshot is written into the cell as 0.
                            if (double.IsNaN(stopLoss)
                                || double.IsInfinity(stopLoss))
                            {
                                stopLoss = 0;
                            }

                            var v = (a as GridCell as CurrencyGridCell);
                            if (v is CurrencyGridCell)
                            {
                                v.CurrencySymbol = lorriTix.Resources.Strings.SpreadStopLossSymbol;
                            }

                            a.Value = stopLoss;
                        }
                        continue;

                    case ColumnKind.SendEmail:
                        {
                            a.Value = e.SendEmail;
                        }
                        continue;
                }
            }

            // Runs after every cell has been filled, so the binding sees the whole updated row.
            ApplyRowBinding(c);
        }

        /// <summary>
        /// Decides whether an edit may proceed and sets the range the editor accepts.
        /// </summary>
        private void ConfigureEditor(object c, GridEditEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            // The edit is cancelled up front so that every early return below blocks it. Only
            // reaching the last line clears the cancel flag.
            e.Cancel = true;

            if (e.GridCell == null
                || e.GridCell.GridColumn == null
                || e.GridCell.GridRow == null)
            {
                return;
            }

            GenericColumnTag tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null)
            {
                return;
            }

            ColumnKind n =
                (ColumnKind)tag.columnID;

            // q is non-null only for a beeGridDoubleInputEditControl. Other editor types get no
            // limits here, but their edit is still allowed.
            Control q =
                e.EditControl as beeGridDoubleInputEditControl;

            if (q is beeGridDoubleInputEditControl)
            {
                switch (n)
                {
                    // Rebalance, next order amount and stop loss must not be negative and have no
                    // upper bound.
                    case ColumnKind.Rebalance:
                    case ColumnKind.NextOrderAmount:
                    case ColumnKind.StopLoss:
                        {
                            (q as beeGridDoubleInputEditControl).MinValue = 0;
                            (q as beeGridDoubleInputEditControl).MaxValue = Double.PositiveInfinity;
                        }
                        break;

                    // Buy, sell and flat levels are unbounded in both directions, so negative
                    // levels are accepted.
                    case ColumnKind.BuyLevel:
                    case ColumnKind.SellLevel:
                    case ColumnKind.FlatLevel:
                        {
                            (q as beeGridDoubleInputEditControl).MinValue = Double.NegativeInfinity;
                            (q as beeGridDoubleInputEditControl).MaxValue = Double.PositiveInfinity;
                        }
                        break;

                    // Any other column kind leaves the editor's existing limits unchanged.
                    default:
                        {
                            break;
                        }
                }
            }

            // Reached only when the cell, column, row and tag were all present, so the edit goes
            // ahead.
            e.Cancel = false;
        }
    }
}
