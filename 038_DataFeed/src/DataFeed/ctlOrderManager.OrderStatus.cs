/*
 * Cancels the editable orders selected in the order grid and handles order-status notifications
 * for this manager. CancelAllSelectedOrders gathers the selected, editable orders and may ask the
 * user to confirm. It then asks each order's data feed to cancel it and shows any messages that
 * come back. Orders whose cancel failed are marked NoExec and passed to
 * ctlBaseOrderManager.OnOrderStatusNotification. InternalOnOrderStatusNotification adds the
 * account at once on the GUI thread, and from any other thread hands it to the login control
 * through a posted message.
 */
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using Newtonsoft.Json;
using DataFeed.Resources.Forms;
using DataFeed.Selections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace DataFeed
{
    public partial class ctlOrderManager : ctlBaseOrderManager
    {
        public override void CancelAllSelectedOrders()
        {
            try
            {
                List<string> orderIDs = new List<string>();
                List<SingleRealMarketOrder> editorders = new List<SingleRealMarketOrder>();
                List<SingleRealMarketOrder> cancelorders = new List<SingleRealMarketOrder>();

                // The loop walks every virtual row and skips rows that are not GridRow, are not
                // selected, have no SingleRealMarketOrder tag, or fail CanEdit.
                int CNT = loginControl.Grid.PrimaryGrid.VirtualRowCount;
                SingleRealMarketOrder editorder;
                GridRow rw;
                for (int i = 0; i < CNT; i++)
                {
                    rw = loginControl.Grid.PrimaryGrid.VirtualRows[i] as GridRow;
                    if (rw is null) continue;
                    if (!rw.IsSelected) continue;
                    editorder = rw.Tag as SingleRealMarketOrder;
                    if (editorder is null) continue;
                    if (!CanEdit(editorder)) continue;

                    editorders.Add(editorder);
                }

                // With nothing editable selected, the method returns before any dialog opens or
                // any cancel is sent.
                if (editorders.Count < 1) return;

                // m_askCancelConfirm outlives this call, so ticking the dialog checkbox stops
                // later calls from asking. Several orders use the list dialog and one order uses
                // the single-order dialog. Any result other than OK aborts before a cancel is
                // sent.
                if (m_askCancelConfirm)
                {
                    if (editorders.Count > 1)
                    {
                        using (FrmConfirmCancelOrders fcc = new FrmConfirmCancelOrders(editorders))
                        {
                            if (fcc.ShowDialog() != DialogResult.OK) return;
                            m_askCancelConfirm = !fcc.confirmCheckBox.Checked;
                        }
                    }
                    else
                    {
                        using (FrmCancelOrderConfirmation fco = new FrmCancelOrderConfirmation(editorders[0]))
                        {
                            if (fco.ShowDialog() != DialogResult.OK) return;
                            m_askCancelConfirm = !fco.acknowledgeCheckBox.Checked;
                        }
                    }
                }

                foreach (var e in editorders)
                {
                    if (!(e is SingleRealMarketOrder)) continue;
                    IDataFeed df = e.DataFeed;
                    if (df is null) continue;

                    string cancelSt = string.Empty;
                    // Non-empty text from CancelOrder is reported whether or not the cancel
                    // succeeded. A failure also adds a line formatted with the order's OrderID and
                    // keeps the order for the status update.
                    var cancelres = df.CancelOrder(e.ID, out cancelSt);
                    if (!String.IsNullOrEmpty(cancelSt)) orderIDs.Add(cancelSt);
                    if (!cancelres) orderIDs.Add(string.Format(DataFeed.Resources.BaseOrderManager.ChartLabelText(), e.OrderID));
                    if (!cancelres) cancelorders.Add(e);
                }

                // For example, two successful cancels that return empty text leave orderIDs empty,
                // so no message is shown.
                if (orderIDs.Count < 1) return;

                string msg = string.Empty;
                // A single message is shown in full, while two or more are summarised by their
                // count, for example 3.
                if (orderIDs.Count < 2) msg = string.Format(DataFeed.Resources.BaseOrderManager.ChartFooterText(), orderIDs.StringListJoin(DataFeed.Resources.Forms.Common.ႥႰ()));
                if (orderIDs.Count > 1) msg = string.Format(DataFeed.Resources.BaseOrderManager.ChartSelectionText(), orderIDs.Count.ToString());
                // If Show returns anything other than 101, every failed order is first set to
                // NoExec and then sent through the status notification, so its new status is set
                // before any listener sees it.
                if (FrmConfirmCancelOrders.Show(DataFeed.Resources.BaseOrderManager.OrderConfirmText(), msg, new string[] { DataFeed.Resources.BaseOrderManager.OrderErrorText(), DataFeed.Resources.BaseOrderManager.ChartDataSourceText() }, null, DataFeed.Resources.Forms.BaseOrderManager.ctlOrderManager.ႠႤ(), @"cancelsends.ini", false, DataFeed.Resources.Forms.BaseOrderManager.ctlOrderManager.ႨႡ()) != 101)
                {
                    foreach (var cancelorder in cancelorders)
                    {
                        (cancelorder).Status = OrderStatus.NoExec;
                    }

                    IDataFeed canceldf;
                    foreach (var cancelorder in cancelorders)
                    {
                        IDataFeed df = (cancelorder).DataFeed;
                        if (df is null) continue;
                        canceldf = df;
                        ctlBaseOrderManager.OnOrderStatusNotification(canceldf, cancelorder);
                    }


                }
            }
            catch (Exception ex)
            {
                // Any exception from selection, the dialogs or the cancel calls is shown in an
                // error dialog rather than passed on.
                beeUI.beeDialogs.ShowTaskError(DataFeed.Resources.BaseOrderManager.OrderRejectText(), ex.ExtendedMessage(), true);
            }
        }

        protected override void InternalOnOrderStatusNotification(IDataFeed df, SingleRealMarketOrder notification, string accountAdded)
        {
            // The method returns quietly when the control is disposed or has no window handle,
            // since both paths below use the control, and also when either argument is null.
            if (this.IsDisposed)
            {
                return;
            }
            else if (!this.IsHandleCreated)
            {
                return;
            }
            else if ((df is null))
            {
                return;
            }
            else if (notification is null)
            {
                return;
            }
            else if (Thread.CurrentThread.ManagedThreadId == this.m_guiThreadID)
            {
                AddAccount(accountAdded);
                return;
            }

            // Off the GUI thread, the account travels through StatusText, because message 1027 is
            // posted with both parameters zero.
            loginControl.StatusText.Value = accountAdded;
            beeUI.UIExtensions.PostMessage(loginControl.Handle, 1027u, IntPtr.Zero, IntPtr.Zero);
        }

        private void AddAccount(string account)
        {
            try
            {
                if (!string.IsNullOrEmpty(account))
                {
                    // Monitor.Enter with lockTaken ensures Exit runs only if the lock was taken.
                    // The Contains check keeps each account once in both m_accounts and the combo
                    // box.
                    var locker = m_accounts;
                    bool lockTaken = false;
                    try
                    {
                        ; Monitor.Enter(locker, ref lockTaken);
                        if (!m_accounts.Contains(account))
                        {
                            m_accounts.Add(account);
                            this.symbolComboBox.Items.Add(account);
                        }
                    }
                    finally
                    {
                        if (lockTaken)
                            Monitor.Exit(locker);
                    }
                }
                // The grid is refreshed even when the account is empty, and any exception is
                // logged instead of thrown.
                GridRefresh();
            }
            catch (Exception ex) { zalneBex.Logger.Main.Error(ex); }
        }
    }
}
