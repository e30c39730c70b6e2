/*
 * Commits in-place edits on the asset actions grid to the per-row PairSettingsSnapshot. The
 * SuperGrid edit handler cancels each edit first and accepts it again only when the row and column
 * tags are present and the converted editor value passes that column's check. An accepted value is
 * written to the snapshot and usually to the cell. Checkbox columns then call RecalculateTotal,
 * while the next order amount and a positive stop loss pass the row to ApplyRowValues. Exceptions
 * thrown before acceptance are logged and leave the edit cancelled.
 */
using System;
using System.Windows.Forms;
using zalneBex;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Grids
{
    internal sealed partial class AssetActionsGridView : UserControl
    {
        /// <summary>
        /// Routes an edit by the column's ColumnId to a per-column branch, with e.Cancel as the
        /// accept or reject result returned to the grid.
        /// </summary>
        private void HandleGridEdit(object sender, GridEditEventArgs e)
        {
            // The closure holds this control, the event args and, for the amount column, the
            // parsed amount, so that closure.Dispatch can use them when the scanner runs it later.
            var closure = new ActionClosure();
            closure.host = this;
            closure.editArgs = e;
            // The null check must come before e.Cancel is set, because a null e would throw there.
            if (closure.editArgs == null)
            {
                return;
            }

            // Starting from a cancelled edit makes every early return below a rejection; only
            // branches whose value passes their check set Cancel back to false.
            e.Cancel = true;

            if (e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridRow == null)
            {
                return;
            }

            if (e.EditControl == null || e.EditControl.EditorValue == null)
            {
                return;
            }

            // Rows without a snapshot tag or columns without a GenericColumnTag cannot be edited
            // at all.
            if (!(e.GridCell.GridRow.Tag is PairSettingsSnapshot settings)
                || !(e.GridCell.GridColumn.Tag is GenericColumnTag tag))
            {
                return;
            }

            // A columnID that matches no case falls through with the edit still cancelled.
            switch ((ColumnId)tag.columnID)
            {
                case ColumnId.Active:
                    try
                    {
                        // The direct cast throws if the editor value is not a boxed bool, and that
                        // exception is logged. Cancel is still true at that point, so the edit is
                        // rejected.
                        var value = (bool)e.EditControl.EditorValue;
                        settings.IsActive = value;
                        e.GridCell.Value = value;
                        e.Cancel = false;
                        // RecalculateTotal runs after Cancel is cleared, so an exception from it
                        // is logged but the edit stays accepted.
                        RecalculateTotal();
                    }
                    catch (Exception ex)
                    {
                        Logger.Overspread.Error(ex);
                    }

                    break;
                case ColumnId.RealMarket:
                    try
                    {
                        var value = (bool)e.EditControl.EditorValue;
                        settings.RealMarketEnabled = value;
                        e.GridCell.Value = value;
                        e.Cancel = false;
                        RecalculateTotal();
                    }
                    catch (Exception ex)
                    {
                        Logger.Overspread.Error(ex);
                    }

                    break;
                case ColumnId.NextOrderAmount:
                    try
                    {
                        // Zero is accepted and negatives are rejected, so 0 is stored while -5
                        // leaves the snapshot unchanged and the edit cancelled.
                        closure.amount = MainForm.Scanner.Convert<double>(e.EditControl.EditorValue);
                        if (Common.IsValid(closure.amount) && closure.amount >= 0d)
                        {
                            settings.RealMarketNextOrderAmount = closure.amount;
                            // The cell is not assigned directly here; the row is passed to
                            // ApplyRowValues after the snapshot holds the new amount.
                            ApplyRowValues(e.GridCell.GridRow);
                            // Dispatch is not called inline but handed to the scanner's RunDelayed
                            // with 100 as its first argument.
                            MainForm.Scanner.RunDelayed(100, closure.Dispatch);
                            e.Cancel = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Overspread.Error(ex);
                    }

                    break;
                case ColumnId.BuyLevel:
                    try
                    {
                        // Unlike the amount column, the buy level has no sign check, so any value
                        // that Common.IsValid accepts is stored, negatives included.
                        var d = MainForm.Scanner.Convert<double>(e.EditControl.EditorValue);
                        if (Common.IsValid(d))
                        {
                            settings.BuyLevel = d;
                            e.GridCell.Value = d;
                            e.Cancel = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Overspread.Error(ex);
                    }

                    break;
                case ColumnId.SellLevel:
                    try
                    {
                        var d = MainForm.Scanner.Convert<double>(e.EditControl.EditorValue);
                        if (Common.IsValid(d))
                        {
                            settings.SellLevel = d;
                            e.GridCell.Value = d;
                            e.Cancel = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Overspread.Error(ex);
                    }

                    break;
                case ColumnId.FlatLevel:
                    try
                    {
                        // This column uses a different converter and rejects only NaN, so any
                        // other double it returns is stored.
                        var value = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
                        if (!double.IsNaN(value))
                        {
                            settings.FlatLevel = value;
                            e.GridCell.Value = value;
                            e.Cancel = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Overspread.Error(ex);
                    }

                    break;
                case ColumnId.RebalancePercent:
                    try
                    {
                        var value = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
                        if (!double.IsNaN(value))
                        {
                            settings.RebalancePercent = value;
                            e.GridCell.Value = value;
                            e.Cancel = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Overspread.Error(ex);
                    }

                    break;
                case ColumnId.StopLoss:
                    try
                    {
                        var value = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
                        if (double.IsNaN(value))
                        {
                            // A NaN result returns with the edit cancelled and the stop loss
                            // unchanged.
                            return;
                        }

                        // Zero and negative values fail this test and clear the stop loss to NaN
                        // instead of rejecting the edit. The edit is accepted in both cases.
                        if (value > double.Epsilon)
                        {
                            settings.StopLoss = value;
                            ApplyRowValues(e.GridCell.GridRow);
                        }
                        else
                        {
                            // ApplyRowValues is not called on this clearing path.
                            settings.StopLoss = double.NaN;
                        }

                        e.Cancel = false;
                    }
                    catch (Exception ex)
                    {
                        Logger.Overspread.Error(ex);
                    }

                    break;
                case ColumnId.Email:
                    try
                    {
                        var value = (bool)e.EditControl.EditorValue;
                        settings.EmailEnabled = value;
                        e.GridCell.Value = value;
                        e.Cancel = false;
                        RecalculateTotal();
                    }
                    catch (Exception ex)
                    {
                        Logger.Overspread.Error(ex);
                    }

                    break;
                // These columns accept the edit without writing anything to the snapshot or the
                // cell in this handler.
                case ColumnId.Pair:
                case ColumnId.Feed:
                case ColumnId.Position:
                case ColumnId.Profit:
                case ColumnId.Status:
                    e.Cancel = false;
                    break;
            }
        }
    }
}
