/*
 * Validates and applies in-place edits to a grid of pair settings. The handler first marks the
 * edit as cancelled, then checks in order that the edited cell, two objects reached from it, the
 * edit control and its value are all present. The pair comes from one object's tag and the column
 * identity from the other's. The column identity picks which pair property receives the edited
 * value, and the cancel flag is cleared only after that write succeeds, so the grid commits only
 * edits the handler accepted. Any early return or caught exception leaves the edit cancelled.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

using lorriTix;
using lorriTix.Resources.Classes;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;

using beeUI;

namespace SpreadGridViews
{
    internal sealed partial class AssetGridPanel : UserControl
    {
        /// <summary>
        /// Grid edit handler: each column case converts the editor value, writes it to the pair,
        /// usually mirrors it into the cell, and only then allows the edit.
        /// </summary>
        private void HandleCellEdit(object c, GridEditEventArgs e)
        {
            // The context carries the edit args and, for the total amount column, the parsed
            // value, and it supplies the ShowNotification callback that is handed off later.
            var context = new EditContext();
            context.Owner = this;
            context.EditArgs = e;

            if (context.EditArgs == null)
                return;

            // Cancelling first makes rejection the default, so every return or caught exception
            // below discards the user's edit.
            SpreadPairsView.SetCancel(context.EditArgs, true, 894, 816);

            // The guards run in this order because later lines dereference what earlier ones
            // checked, for example EditorValue is read only after the edit control is known to be
            // non-null.
            if (BinaryExtensions.GetGridCell(context.EditArgs, 'ɧ', 614) == null)
                return;

            if (frmOverspreadNotification.ႷႷ(BinaryExtensions.GetGridCell(context.EditArgs, 'ŵ', 372), 'ǝ', 498) == null)
                return;

            if (ctlSpreadViewStrategy.Ⴅ(BinaryExtensions.GetGridCell(context.EditArgs, '˅', 708), 411, 474) == null)
                return;

            if (PairSettingsSnapshot.GetGridEditControl(context.EditArgs, 'ø', '¢') == null)
                return;

            if (PairSettingsSnapshot.GetGridEditControl(context.EditArgs, 'Ϗ', 'Ε').EditorValue == null)
                return;

            // The `as` cast yields null when the tag is missing or is not a PairSettingsSnapshot,
            // and the edit is then rejected.
            var pair = PairEditDialog.GetGridElementTag<GridElement>(ctlSpreadViewStrategy.Ⴅ(BinaryExtensions.GetGridCell(context.EditArgs, 'å', 228), 108, 45), 'ɘ', 617) as PairSettingsSnapshot;
            if (pair == null)
                return;

            var columnTag = PairEditDialog.GetGridElementTag<GridElement>(frmOverspreadNotification.ႷႷ(BinaryExtensions.GetGridCell(context.EditArgs, '9', 56), 'ʊ', 677), '̌', 829) as GenericColumnTag;
            if (columnTag == null)
                return;

            // The column id is cast to ColumnId, and any id without a case below falls to the
            // default branch.
            switch ((ColumnId)columnTag.columnID)
            {
                case ColumnId.IsActive:
                    try
                    {
                        // A non-bool editor value throws InvalidCastException, which is caught and
                        // logged below, so the edit stays cancelled.
                        bool isActive = (bool)PairSettingsSnapshot.GetGridEditControl(context.EditArgs, 'ş', 'ą').EditorValue;

                        pair.IsActive = isActive;
                        lorriTix.ctlSpreadViewStatistical.ႭႭ<GridCell, object>(BinaryExtensions.GetGridCell(context.EditArgs, 'ʌ', 653), isActive, 1003, 'η');

                        // Cancel is cleared only after both the pair and the cell hold the new
                        // value.
                        SpreadPairsView.SetCancel(context.EditArgs, false, 18, 92);
                        ႠႳ();
                    }
                    catch (Exception ex)
                    {
                        // If an exception is thrown after pair.IsActive is assigned, the pair
                        // keeps the new value while the grid edit stays cancelled.
                        SpreadPosition.LogException(CointegrationView.SelectLogger(724, 659), ex, 755, 759);
                    }
                    break;

                case ColumnId.RealMarketEnabled:
                    try
                    {
                        bool realMarket = (bool)PairSettingsSnapshot.GetGridEditControl(context.EditArgs, 'ʟ', '˅').EditorValue;

                        pair.RealMarketEnabled = realMarket;
                        lorriTix.ctlSpreadViewStatistical.ႭႭ<GridCell, object>(BinaryExtensions.GetGridCell(context.EditArgs, 'Ϥ', 997), realMarket, 941, 'ϱ');

                        SpreadPairsView.SetCancel(context.EditArgs, false, 951, 1017);
                        ႠႳ();
                    }
                    catch (Exception ex)
                    {
                        SpreadPosition.LogException(CointegrationView.SelectLogger(410, 477), ex, 655, 651);
                    }
                    break;

                case ColumnId.RealMarketTotalAmount:
                    try
                    {
                        // The parsed value is stored on the context rather than in a local, so the
                        // context holds it alongside the notification callback.
                        context.SpreadValue = frmNotifyOutOfMemory.Ⴈ<object>(PairSettingsSnapshot.GetGridEditControl(context.EditArgs, 'υ', 'Ο').EditorValue, 235, 'Ç');

                        // Zero is accepted and negatives are rejected: entering -5 fails the
                        // second test, so the pair is untouched and the edit stays cancelled.
                        if (CtlPairsPortfolio_it.ႥႰ(context.SpreadValue, 'ʹ', '˜') && context.SpreadValue >= 0d)
                        {
                            pair.RealMarketTotalAmount = context.SpreadValue;
                            ႠႨ(ctlSpreadViewStrategy.Ⴅ(BinaryExtensions.GetGridCell(context.EditArgs, 'Q', 80), 839, 774));

                            // ShowNotification is wrapped in an Action and passed on together with
                            // the value 100, after the pair has been updated.
                            TALNOTIXResult.Ⴍ<Action>(100, new Action(context.ShowNotification), 'Ƌ', 403);

                            SpreadPairsView.SetCancel(context.EditArgs, false, 282, 340);
                        }
                    }
                    catch (Exception ex)
                    {
                        SpreadPosition.LogException(CointegrationView.SelectLogger(835, 772), ex, 984, 988);
                    }
                    break;

                case ColumnId.BuyLevel:
                    try
                    {
                        // The same conversion and validation pattern is used for SellLevel, and a
                        // value rejected by IsInvalidValue returns with the edit still cancelled.
                        double buyLevel = frmNotifyOutOfMemory.Ⴈ<object>(PairSettingsSnapshot.GetGridEditControl(context.EditArgs, 'ʍ', '˗').EditorValue, 866, '͎');

                        // sanitize data
                        if (CointegrationPair_it.IsInvalidValue(buyLevel, 284, 372))
                            return;

                        pair.BuyLevel = buyLevel;
                        lorriTix.ctlSpreadViewStatistical.ႭႭ<GridCell, object>(BinaryExtensions.GetGridCell(context.EditArgs, 'β', 947), buyLevel, 847, '̓');

                        SpreadPairsView.SetCancel(context.EditArgs, false, 392, 454);
                    }
                    catch (Exception ex)
                    {
                        SpreadPosition.LogException(CointegrationView.SelectLogger(574, 633), ex, 461, 457);
                    }
                    break;

                case ColumnId.SellLevel:
                    try
                    {
                        double sellLevel = frmNotifyOutOfMemory.Ⴈ<object>(PairSettingsSnapshot.GetGridEditControl(context.EditArgs, '\u0088', 'Ò').EditorValue, 753, '˝');

                        // sanitize data
                        if (CointegrationPair_it.IsInvalidValue(sellLevel, 524, 612))
                            return;

                        pair.SellLevel = sellLevel;
                        // Here the cell value and Cancel are set directly on the args, rather than
                        // through the helper calls used in the cases above.
                        BinaryExtensions.GetGridCell(context.EditArgs, 'ȴ', 565).Value = sellLevel;

                        context.EditArgs.Cancel = false;
                    }
                    catch (Exception ex)
                    {
                        zalneBex.Logger.Overspread.Error(ex);
                    }
                    break;

                case ColumnId.FlatLevel:
                    try
                    {
                        // NaN is the only value rejected here, so infinities pass this check and
                        // are stored on the pair.
                        double flatLevel = calneVo.Extensions.ConvertToDouble(context.EditArgs.EditControl.EditorValue);

                        if (double.IsNaN(flatLevel))
                            return;

                        pair.FlatLevel = flatLevel;
                        context.EditArgs.GridCell.Value = flatLevel;

                        context.EditArgs.Cancel = false;
                    }
                    catch (Exception ex)
                    {
                        zalneBex.Logger.Overspread.Error(ex);
                    }
                    break;

                case ColumnId.RebalancePercent:
                    try
                    {
                        // Same flow as FlatLevel: a NaN conversion rejects the edit, and any other
                        // double is written to both the pair and the cell.
                        double rebalancePercent = calneVo.Extensions.ConvertToDouble(context.EditArgs.EditControl.EditorValue);

                        if (double.IsNaN(rebalancePercent))
                            return;

                        pair.RebalancePercent = rebalancePercent;
                        context.EditArgs.GridCell.Value = rebalancePercent;

                        context.EditArgs.Cancel = false;
                    }
                    catch (Exception ex)
                    {
                        zalneBex.Logger.Overspread.Error(ex);
                    }
                    break;

                case ColumnId.StopLoss:
                    try
                    {
                        double stopLoss = calneVo.Extensions.ConvertToDouble(context.EditArgs.EditControl.EditorValue);

                        if (double.IsNaN(stopLoss))
                            return;

                        // Only a strictly positive stop loss is kept. Zero or a negative entry
                        // such as -2 clears the pair's stop loss to NaN, and the grid still
                        // commits the edit because Cancel is cleared.
                        if (stopLoss > double.Epsilon)
                        {
                            pair.StopLoss = stopLoss;
                            // The positive branch alone passes the edited cell's row to ႠႨ. The
                            // else branch does not assign the cell value.
                            ႠႨ(context.EditArgs.GridCell.GridRow);
                            context.EditArgs.Cancel = false;
                        }
                        else
                        {
                            pair.StopLoss = double.NaN;
                            context.EditArgs.Cancel = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        zalneBex.Logger.Overspread.Error(ex);
                    }
                    break;

                case ColumnId.EMailEnabled:
                    try
                    {
                        // EditorValue was checked for null above, but a non-bool value still
                        // throws here and leaves the edit cancelled.
                        bool eMailEnabled = (bool)context.EditArgs.EditControl.EditorValue;
                        pair.EMailEnabled = eMailEnabled;

                        context.EditArgs.GridCell.Value = eMailEnabled;
                        context.EditArgs.Cancel = false;

                        // The three toggle columns (IsActive, RealMarketEnabled and EMailEnabled)
                        // each end with this parameterless ႠႳ call.
                        ႠႳ();
                    }
                    catch (Exception ex)
                    {
                        zalneBex.Logger.Overspread.Error(ex);
                    }
                    break;

                default:
                    // Columns not handled above are allowed through unchanged, so the grid commits
                    // its own value without touching the pair.
                    context.EditArgs.Cancel = false;
                    break;
            }
        }
    }
}
