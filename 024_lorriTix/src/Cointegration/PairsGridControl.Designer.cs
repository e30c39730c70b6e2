using System;
using System.Windows.Forms;

using DevComponents.DotNetBar.SuperGrid;

using calneVo;
using zalneBex;
using lorriTix.Resources.Controls;
using beeUI;

namespace Cointegration
{
    internal sealed partial class PairsGridControl : UserControl
    {
        private void HandleGridEdit(object c, GridEditEventArgs e)
        {
            var closure = new EditClosure();
            closure.Owner = this;
            closure.EditArgs = e;

            if (e == null)
            {
                return;
            }

            e.Cancel = true;

            if (e.GridCell == null)
            {
                return;
            }
            if (e.GridCell.GridColumn == null)
            {
                return;
            }
            if (e.GridCell.GridRow == null)
            {
                return;
            }
            if (e.EditControl == null)
            {
                return;
            }
            if (e.EditControl.EditorValue == null)
            {
                return;
            }

            var t = e.GridCell.GridRow.Tag as PairSettings;
            if (t == null)
            {
                return;
            }

            var v = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (v == null)
            {
                return;
            }

            switch ((ColumnId)v.columnID)
            {
                case ColumnId.Active:
                    try
                    {
                        var y = (Boolean)e.EditControl.EditorValue;
                        t.IsActive = y;
                        e.GridCell.Value = y;
                        e.Cancel = false;
                        UpdateTotalLabel();
                    }
                    catch (Exception ex)
                    {
                        Logger.Overspread.Error(ex);
                    }
                    break;
                case ColumnId.RealMarket:
                    try
                    {
                        var br = (Boolean)e.EditControl.EditorValue;
                        t.RealMarketEnabled = br;
                        e.GridCell.Value = br;
                        e.Cancel = false;
                        UpdateTotalLabel();
                    }
                    catch (Exception ex)
                    {
                        Logger.Overspread.Error(ex);
                    }
                    break;
                case ColumnId.NextOrderAmount:
                    try
                    {
                        closure.Value = Extensions.ConvertToDouble(e.EditControl.EditorValue);

                        if (PairOrder.IsValidPriceCheck(closure.Value) && closure.Value >= 0d)
                        {
                            t.NextOrderAmount = closure.Value;
                            UpdateRowValues(e.GridCell.GridRow);
                            ctlSpreadViewComplete.RunDelayed(100, new Action(closure.InvokeOnUi));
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
                        var et = Extensions.ConvertToDouble(e.EditControl.EditorValue);

                        if (NumberChecks.IsInvalid(et))
                        {
                            return;
                        }

                        t.BuyLevel = et;
                        e.GridCell.Value = et;
                        e.Cancel = false;
                    }
                    catch (Exception ex)
                    {
                        Logger.Overspread.Error(ex);
                    }
                    break;
                case ColumnId.SellLevel:
                    try
                    {
                        var et = Extensions.ConvertToDouble(e.EditControl.EditorValue);

                        if (NumberChecks.IsInvalid(et))
                        {
                            return;
                        }

                        t.SellLevel = et;
                        e.GridCell.Value = et;
                        e.Cancel = false;
                    }
                    catch (Exception ex)
                    {
                        Logger.Overspread.Error(ex);
                    }
                    break;
                case ColumnId.FlatLevel:
                    try
                    {
                        var dbl_CtlValue = Extensions.ConvertToDouble(e.EditControl.EditorValue);

                        if (Double.IsNaN(dbl_CtlValue))
                        {
                            return;
                        }

                        t.FlatLevel = dbl_CtlValue;
                        e.GridCell.Value = dbl_CtlValue;
                        e.Cancel = false;
                    }
                    catch (Exception ex)
                    {
                        Logger.Overspread.Error(ex);
                    }
                    break;
                case ColumnId.RebalancePercent:
                    try
                    {
                        var dbl_CtlValue = Extensions.ConvertToDouble(e.EditControl.EditorValue);

                        if (Double.IsNaN(dbl_CtlValue))
                        {
                            return;
                        }

                        t.RebalancePercent = dbl_CtlValue;
                        e.GridCell.Value = dbl_CtlValue;
                        e.Cancel = false;
                    }
                    catch (Exception ex)
                    {
                        Logger.Overspread.Error(ex);
                    }
                    break;
                case ColumnId.StopLoss:
                    try
                    {
                        var dbl_CtlValue = Extensions.ConvertToDouble(e.EditControl.EditorValue);

                        if (Double.IsNaN(dbl_CtlValue))
                        {
                            return;
                        }

                        if (dbl_CtlValue > Double.Epsilon)
                        {
                            t.StopLoss = dbl_CtlValue;
                            UpdateRowValues(e.GridCell.GridRow);
                            e.Cancel = false;
                        }
                        else
                        {
                            t.StopLoss = Double.NaN;
                            e.Cancel = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Overspread.Error(ex);
                    }
                    break;
                case ColumnId.SendEmail:
                    try
                    {
                        var Similar = (Boolean)e.EditControl.EditorValue;

                        t.SendEmail = Similar;

                        e.GridCell.Value = Similar;
                        e.Cancel = false;
                        UpdateTotalLabel();
                    }
                    catch (Exception ex)
                    {
                        Logger.Overspread.Error(ex);
                    }
                    break;
                default:
                    e.Cancel = false;
                    break;
            }
        }
    }
}
