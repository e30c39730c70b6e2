/*
 * Handles a cell edit in a SuperGrid and writes the typed value back to the strategy object behind
 * that row. A chain of lookups finds the edited cell, its column, its row and the edit control,
 * and stops quietly as soon as any of them is null. The row's tag must be a StrategySnapshot and
 * the column's tag a GenericColumnTag. The column ID then picks which snapshot field gets the
 * parsed value, and some columns also refresh the totals text or rebind the row. An EditClosure
 * carries this instance, the event args and the parsed amount into a callback that runs later.
 */
using System;
using System.ComponentModel;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Charting
{
    sealed partial class AssetGridPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Every failed guard returns before the switch, so an edit on a row or column without the
        /// expected tag changes nothing in any snapshot.
        /// </summary>
        void HandleCellEdit(object c, DevComponents.DotNetBar.SuperGrid.GridEditEventArgs e)
        {
            // The closure holds the owner, the event args and, later, Amount, so the delayed
            // MarshalToUi callback in the next-order-amount case can still reach them after this
            // method has returned.
            var closure = new EditClosure();
            closure.Owner = this;
            closure.EditArgs = e;

            // EditArgs is e, so this is a null check on the event args, done before any helper is
            // handed e.
            if (closure.EditArgs == null)
                return;

            // This passes true before any check runs. Successful branches later pass false here or
            // set e.Cancel to false directly, so a guard return, a rejected value or a caught
            // exception skips that second step.
            lorriTix.Resources.Forms.MainForm.Scanner.ApplyCancel<CancelEventArgs>(e, true, 644, 756);

            // The guards run in dependency order: the cell, then its column, then its row, then
            // the edit control, and finally the control's EditorValue.
            if (lorriTix.Resources.Controls.Common.GetGridCell<GridEditEventArgs>(e, '\u00B8', 135) == null)
                return;
            if (SpreadPanel.CellColumn<GridCell>(lorriTix.Resources.Controls.Common.GetGridCell<GridEditEventArgs>(e, '\u0090', 175), '\u013B', 304) == null)
                return;
            if (lorriTix.Resources.Forms.frmInvalidData.GetCellRow<GridCell>(lorriTix.Resources.Controls.Common.GetGridCell<GridEditEventArgs>(e, '\u030E', 817), '\u01C4', '\u01BE') == null)
                return;
            if (lorriTix.Resources.Controls.Columns_it.GetEditControl<GridEditEventArgs>(e, 441, '\u01A4') == null)
                return;
            if (lorriTix.Resources.Controls.Columns_it.GetEditControl<GridEditEventArgs>(e, 253, '\u00E0').EditorValue == null)
                return;

            // The as cast yields null for a row tag of any other type, which ends the handling
            // without touching the grid.
            var snapshot = lorriTix.Resources.Forms.MainForm.Common.GetElementTag<GridElement>(lorriTix.Resources.Forms.frmInvalidData.GetCellRow<GridCell>(lorriTix.Resources.Controls.Common.GetGridCell<GridEditEventArgs>(e, '\u020E', 561), '\u0124', '\u015E'), '`', 57) as StrategySnapshot;
            if (snapshot == null)
                return;

            // The column tag supplies columnID, which is cast to ColumnKind to choose the branch
            // below.
            var tag = lorriTix.Resources.Forms.MainForm.Common.GetElementTag<GridElement>(SpreadPanel.CellColumn<GridCell>(lorriTix.Resources.Controls.Common.GetGridCell<GridEditEventArgs>(e, 'P', 111), '\u02C3', 712), 'd', 61) as GenericColumnTag;
            if (tag == null)
                return;

            // Each case has its own try/catch that logs the exception, so a failed cast or
            // conversion is logged and does not propagate out of the event handler.
            switch ((ColumnKind)tag.columnID)
            {
                case ColumnKind.Active:
                    try
                    {
                        // This is a direct unboxing cast. An EditorValue that is not a bool throws
                        // InvalidCastException, which the catch below logs.
                        bool active = (bool)lorriTix.Resources.Controls.Columns_it.GetEditControl<GridEditEventArgs>(e, 1021, '\u03E0').EditorValue;
                        snapshot.Active = active;
                        lorriTix.Resources.Controls.Columns_it.SetCellValue<object, GridCell>(lorriTix.Resources.Controls.Common.GetGridCell<GridEditEventArgs>(e, '\u0099', 166), active, 1005, 964);
                        lorriTix.Resources.Forms.MainForm.Scanner.ApplyCancel<CancelEventArgs>(e, false, 866, 786);
                        // The totals text is refreshed only by the Active, RealMarketEnabled and
                        // SendEmail cases.
                        UpdateTotalsText();
                    }
                    catch (Exception ex)
                    {
                        lorriTix.Resources.Forms.FrmRealMarketSettings_it.LogError<Logger, Exception>(CointegrationMonitorForm.GetOverspreadLogger(204, 215), ex, 300, 339);
                    }
                    break;
                case ColumnKind.RealMarketEnabled:
                    try
                    {
                        bool enabled = (bool)lorriTix.Resources.Controls.Columns_it.GetEditControl<GridEditEventArgs>(e, 3, '\u001E').EditorValue;
                        snapshot.RealMarketEnabled = enabled;
                        lorriTix.Resources.Controls.Columns_it.SetCellValue<object, GridCell>(lorriTix.Resources.Controls.Common.GetGridCell<GridEditEventArgs>(e, '\u03CA', 1013), enabled, 563, 538);
                        lorriTix.Resources.Forms.MainForm.Scanner.ApplyCancel<CancelEventArgs>(e, false, 592, 544);
                        UpdateTotalsText();
                    }
                    catch (Exception ex)
                    {
                        lorriTix.Resources.Forms.FrmRealMarketSettings_it.LogError<Logger, Exception>(CointegrationMonitorForm.GetOverspreadLogger(570, 545), ex, 4, 123);
                    }
                    break;
                case ColumnKind.RealMarketNextOrderAmount:
                    try
                    {
                        // The value is kept on the closure rather than in a local, so the delayed
                        // MarshalToUi callback can reach it.
                        closure.Amount = CointegrationMonitorForm.ToDoubleValue<object>(lorriTix.Resources.Controls.Columns_it.GetEditControl<GridEditEventArgs>(e, 450, '\u01DF').EditorValue, '\u012F', 376);
                        // Zero is accepted here, unlike StopLoss. A value that fails IsPriceValid
                        // or is negative is not stored and gets no second cancel call.
                        if (SpreadUtilities.IsPriceValid(closure.Amount, 320, '\u015D') && closure.Amount >= 0d)
                        {
                            snapshot.RealMarketNextOrderAmount = closure.Amount;
                            // This branch sets no cell value directly. It reapplies the row
                            // binding from the updated snapshot instead.
                            ApplyRowBinding(lorriTix.Resources.Forms.frmInvalidData.GetCellRow<GridCell>(lorriTix.Resources.Controls.Common.GetGridCell<GridEditEventArgs>(e, '\u0125', 282), '{', '\u0001'));
                            // MarshalToUi is scheduled with 100 as the first argument, so it runs
                            // after this handler has finished.
                            lorriTix.Resources.Forms.frmNotifyOutOfMemory.RunDelayed<Action>(100, new Action(closure.MarshalToUi), '\u0002', 'd');
                            lorriTix.Resources.Forms.MainForm.Scanner.ApplyCancel<CancelEventArgs>(e, false, 389, 501);
                        }
                    }
                    catch (Exception ex)
                    {
                        lorriTix.Resources.Forms.FrmRealMarketSettings_it.LogError<Logger, Exception>(CointegrationMonitorForm.GetOverspreadLogger(595, 584), ex, 486, 409);
                    }
                    break;
                case ColumnKind.BuyLevel:
                    try
                    {
                        double buyLevel = CointegrationMonitorForm.ToDoubleValue<object>(lorriTix.Resources.Controls.Columns_it.GetEditControl<GridEditEventArgs>(e, 1013, '\u03E8').EditorValue, 'C', 20);
                        // This returns from the whole handler, not just the case, leaving both the
                        // snapshot and the cell unchanged.
                        if (lorriTix.frmOverspreadNotification.IsNotNumber(buyLevel, 695, '\u02C3'))
                            return;
                        snapshot.BuyLevel = buyLevel;
                        lorriTix.Resources.Controls.Columns_it.SetCellValue<object, GridCell>(lorriTix.Resources.Controls.Common.GetGridCell<GridEditEventArgs>(e, '\u03CE', 1009), buyLevel, 279, 318);
                        lorriTix.Resources.Forms.MainForm.Scanner.ApplyCancel<CancelEventArgs>(e, false, 789, 869);
                    }
                    catch (Exception ex)
                    {
                        lorriTix.Resources.Forms.FrmRealMarketSettings_it.LogError<Logger, Exception>(CointegrationMonitorForm.GetOverspreadLogger(765, 742), ex, 709, 698);
                    }
                    break;
                case ColumnKind.SellLevel:
                    try
                    {
                        double sellLevel = CointegrationMonitorForm.ToDoubleValue<object>(lorriTix.Resources.Controls.Columns_it.GetEditControl<GridEditEventArgs>(e, 258, '\u011F').EditorValue, '\u0229', 638);
                        if (lorriTix.frmOverspreadNotification.IsNotNumber(sellLevel, 936, '\u03DC'))
                            return;
                        snapshot.SellLevel = sellLevel;
                        // From this case on, the cell value and e.Cancel are set directly on the
                        // event args instead of through the helper calls used above.
                        lorriTix.Resources.Controls.Common.GetGridCell<GridEditEventArgs>(e, '\u036B', 852).Value = sellLevel;
                        e.Cancel = false;
                    }
                    catch (Exception ex)
                    {
                        zalneBex.Logger.Overspread.Error(ex);
                    }
                    break;
                case ColumnKind.FlatLevel:
                    try
                    {
                        // ConvertToDouble is expected to give NaN for input it cannot parse, and
                        // the next check turns that into a silent return.
                        double flatLevel = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
                        if (double.IsNaN(flatLevel))
                            return;
                        snapshot.FlatLevel = flatLevel;
                        // Both the snapshot and the displayed cell get the parsed double.
                        e.GridCell.Value = flatLevel;
                        e.Cancel = false;
                    }
                    catch (Exception ex)
                    {
                        zalneBex.Logger.Overspread.Error(ex);
                    }
                    break;
                case ColumnKind.RebalancePercent:
                    try
                    {
                        // This follows the same parse, NaN check and write pattern as FlatLevel.
                        double rebalance = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
                        if (double.IsNaN(rebalance))
                            return;
                        snapshot.RebalancePercent = rebalance;
                        e.GridCell.Value = rebalance;
                        e.Cancel = false;
                    }
                    catch (Exception ex)
                    {
                        zalneBex.Logger.Overspread.Error(ex);
                    }
                    break;
                case ColumnKind.StopLoss:
                    try
                    {
                        double stopLoss = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
                        if (double.IsNaN(stopLoss))
                            return;
                        // Only a strictly positive stop loss is kept. Zero and negative values
                        // fall through to the else branch.
                        if (stopLoss > double.Epsilon)
                        {
                            snapshot.StopLoss = stopLoss;
                            // With 2.5, the value passes the Epsilon test, is stored and the row
                            // binding is reapplied. Because double.Epsilon is the smallest
                            // positive double, even 0.0001 is kept.
                            ApplyRowBinding(e.GridCell.GridRow);
                            e.Cancel = false;
                        }
                        else
                        {
                            // With 0 or -2, the stored stop loss becomes NaN with no rebinding,
                            // yet the edit is still released by the next line.
                            snapshot.StopLoss = double.NaN;
                            e.Cancel = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        zalneBex.Logger.Overspread.Error(ex);
                    }
                    break;
                case ColumnKind.SendEmail:
                    try
                    {
                        // The same unboxing cast as the Active case; a value that is not a bool is
                        // caught and logged.
                        bool sendEmail = (bool)e.EditControl.EditorValue;
                        snapshot.SendEmail = sendEmail;
                        e.GridCell.Value = sendEmail;
                        e.Cancel = false;
                        UpdateTotalsText();
                    }
                    catch (Exception ex)
                    {
                        zalneBex.Logger.Overspread.Error(ex);
                    }
                    break;
                default:
                    // Columns with no case of their own only get the edit released, and their
                    // snapshot stays unchanged.
                    e.Cancel = false;
                    break;
            }
        }
    }
}
